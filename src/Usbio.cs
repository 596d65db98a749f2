using System;
using System.Runtime.InteropServices;

namespace MagicKeypad01
{
    /// <summary>
    /// USB-IO のDLLを呼び出すクラス。戻り値は 0 = 成功 (uio_getdevs はデバイス数)
    /// </summary>
    class Usbio
    {
        [DllImport("usbio.dll")]
        public static extern int uio_find();

        [DllImport("usbio.dll")]
        public static extern int uio_getdevs();

        [DllImport("usbio.dll")]
        public static extern int uio_seldev(int dev);

        [DllImport("usbio.dll")]
        public static extern int uio_out(int port, byte value, int flag);

        [DllImport("usbio.dll")]
        public static extern int uio_inp(ref byte value, int port, int flag);
    }
}
