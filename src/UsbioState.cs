/*
 * Tracks one input pin of the USB I/O device and turns its level changes into key or switch
 * events. Pin readings, per-port input masks and the last device status are static and shared by
 * all instances. RefreshState must be called to update PinState before each round of GetChange
 * calls.
 */
using System;

namespace MagicKeypad01
{
    class UsbioState    // ステート更新用クラス
    {
        private static int USBIOState = -1;
        private static Byte[] PinState = new Byte[2];
        private static Byte[] PinMask = new Byte[2];   // 外部入力用チェック有る場合1
        
        private int Mask;
        private int Port;       // ポート0又は1
        private int Device;     // 0キー無し、1キー、2スイッチ、他キー無し
        private int LastState;  // 前回の状態

        public UsbioState() { }
        public UsbioState(int Pin, int Type) { Init(Pin, Type); }

        public static string dbgGetInfo()
        {
            RefreshState();
            return "USBIOState : " + USBIOState.ToString()
                + "\r\nPinState\r\n" + PinState[0].ToString("X2") + "\r\n" + PinState[1].ToString("X2")
                + "\r\nPinMask\r\n" + PinMask[0].ToString("X2") + "\r\n" + PinMask[1].ToString("X2");
        }

        public int Init(int Pin, int Type)
        {
            // A switch starts as on, so an open switch makes its first GetChange return 1.
            if (Type == 2) { LastState = 1; }
            else { LastState = 0; }

            if (Pin < 0 || Pin > 11) { Device = 0; System.Windows.Forms.MessageBox.Show("ERROR\r\nIOState.Init\r\nint Pin out of range"); return -1; }
            // Pins 0–7 are bits of port 0 and 8–11 of port 1, e.g. pin 10 gives Port 1, Mask 4.
            if (Pin < 8) { Port = 0; Mask = 1 << Pin; } else { Port = 1; Mask = 1 << (Pin - 8); }
            if (Type < 0 || Type > 3) { Device = 0; System.Windows.Forms.MessageBox.Show("ERROR\r\nIOState.Init\r\nint Type out of range"); return -1; }
            Device = Type;

            // Types 1 and 2 set this pin's bit in the shared mask and other types clear it; both
            // ports are then written.
            if( (Type == 1 || Type == 2) )  { PinMask[Port] = (Byte)(PinMask[Port] | Mask); } else { PinMask[Port] = (Byte)(PinMask[Port] & ~ Mask); }

            USBIOState = Usbio.uio_out(0, PinMask[0], 0);
            USBIOState = Usbio.uio_out(1, PinMask[1], 0);
            return 0;
        }



        static public bool IsDisconnect()
        {
            // 非接続 ID無し
            if (USBIOState != 0 || Usbio.uio_find() != 0) { return true; }
            else { return false; }
        }
        static public void RefreshState() { USBIOState = Usbio.uio_inp(ref PinState[0], 0, 0); USBIOState = Usbio.uio_inp(ref PinState[1], 1, 0); }

        /// <summary>
        /// A cleared bit means closed.
        /// </summary>
        public bool IsClose() { if ((PinState[Port] & Mask) == 0) { return true; } else { return false; } }
        /// <summary>
        /// Returns 0 when nothing changed since the last call. On a change to closed, a key gives 1
        /// and a switch 2; on a change to open, a key gives 2 and a switch 1. Other device types
        /// give -1, and LastState is updated either way.
        /// </summary>
        public int GetChange()
        {
            if ( (LastState ==0 && IsClose() == true) || (LastState == 1 && IsClose() == false) )
            {
                if (IsClose() == true)
                {
                    LastState = 1;      // オンである
                    if (Device == 1) { return 1; }      // キー
                    else if (Device == 2) { return 2; } // スイッチ
                    else { return -1; }
                }
                else
                {
                    LastState = 0;      // オフである
                    if (Device == 1) { return 2; }      // キー
                    else if (Device == 2) { return 1; } // スイッチ
                    else { return -1; }
                }
            }
            return 0;
        }


    }
}
