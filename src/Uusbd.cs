/*
 * P/Invoke declarations for the native uusbd.dll USB library and for Win32 ReadFile, plus integer
 * constants for their arguments and results. Device handles are IntPtr values returned by the open
 * calls and passed to the other calls. The device-setting form compares its state check against
 * UU_CHECK_OK.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;


namespace MagicKeypad01
{
    class Uusbd
    {
        /// <summary>
        /// Powers of two, so several can be combined with | into one mask value.
        /// </summary>
        public const int UU_MASK_NO =0;
        public const int UU_MASK_CLASS = 1;
        public const int UU_MASK_SUBCLASS = 2;
        public const int UU_MASK_VENDOR = 4;
        public const int UU_MASK_PRODUCT = 8;
        public const int UU_MASK_BCDDEVICE = 16;

        public const int UU_CHECK_OK = 0;
        public const int UU_CHECK_NOTOPEN = 1;
        public const int UU_CHECK_NODEVICE = 2;

        /// <summary>
        /// These match the USB standard's request recipient codes for device, interface, endpoint
        /// and other, used for the recipient byte of the class and vendor requests.
        /// </summary>
        public const int UU_RECIPIENT_DEVICE = 0;
        public const int UU_RECIPIENT_INTERFACE = 1;
        public const int UU_RECIPIENT_ENDPOINT = 2;
        public const int UU_RECIPIENT_OTHER = 3;

        /// <summary>
        /// Win32 ReadFile; passing IntPtr.Zero as lpOverlapped makes a synchronous read.
        /// SetLastError lets the failure code be read with Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool ReadFile(IntPtr hFile, [Out] byte[] lpBuffer, uint nNumberOfBytesToRead, out uint nNumberOfBytesRead, IntPtr lpOverlapped);

        [DllImport("uusbd.dll")]
        public static extern IntPtr Uusbd_Open_mask(uint flag, byte Class, byte SubClass, ushort Vendor, ushort Product, byte bcdDevice);

        [DllImport("uusbd.dll")]
        public static extern IntPtr Uusbd_Open();

        [DllImport("uusbd.dll")]
        public static extern IntPtr Uusbd_Close(IntPtr husb);

        [DllImport("uusbd.dll")]
        public static extern IntPtr Uusbd_OpenPipe(IntPtr husb, byte interface_num, byte pipe_num);

        [DllImport("uusbd.dll")]
        public static extern uint Uusbd_Check(IntPtr husb);

        [DllImport("uusbd.dll")]
        public static extern bool Uusbd_ResetPipe(IntPtr handle);

        [DllImport("uusbd.dll")]
        public static extern bool Uusbd_ResetDevice(IntPtr husb);

        [DllImport("uusbd.dll")]
        public static extern bool Uusbd_ClassRequest(IntPtr husb, bool dir_in, byte recipient, byte bRequest, 
            ushort wValue, ushort wIndex, ushort wLength, StringBuilder data);

        [DllImport("uusbd.dll")]
        public static extern bool Uusbd_VendorRequest(IntPtr husb, bool dir_in, byte recipient, byte bRequest,
            ushort wValue, ushort wIndex, ushort wLength, StringBuilder data);

        [DllImport("uusbd.dll")]
        public static extern bool Uusbd_GetConfigurationDescriptor(IntPtr husb, StringBuilder buf, uint siz);
    }
}
