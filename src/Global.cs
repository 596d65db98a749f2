/*
 * Process-wide static state: settings, the USB device wrapper polled by the device-setting
 * dialog's thread, a run flag, and references to main objects.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.DirectX.DirectSound;

namespace MagicKeypad01
{
    class Global
    {
        public static Settings Setting = new Settings();
        public static UusbdState UusbdDevice = new UusbdState();
        public static bool UusbdRunning = false;
        public static string debugStr = "";
        public static MagicKeypad mkp;
        public static Form_Main mainWindow;
    }
}
