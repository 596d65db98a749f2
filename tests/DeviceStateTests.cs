/*
 * Drives UusbdState through a FIFO of 8-byte keyboard reports and UsbioState through a text file
 * of port bytes, checking connect, disconnect and the change codes: 1 for a new press or a switch
 * opening, 0 for no change, 2 for a release or a switch closing.
 */
using System.IO;
using Xunit;

namespace MagicKeypad01.Tests
{
    public class DeviceStateTests
    {
        [Fact]
        public void UusbdStateReportsPressHoldAndRelease()
        {
            TestFiles.Clean();
            UusbdState device = new UusbdState();
            Assert.Equal(1, device.Init());
            Assert.True(device.IsDisconnect());

            TestFiles.MakeFifo();
            Assert.Equal(0, device.Init());
            TestFiles.SendKeys(0x1E);
            // In this first report 0x1E is newly held, while 0x1F, absent from it, reports no
            // change.
            Assert.Equal(0, device.RefreshState());
            Assert.Equal(1, device.GetChange(0x1E));
            Assert.Equal(0, device.GetChange(0x1F));

            TestFiles.SendKeys(0x1E, 0x1F);
            device.RefreshState();
            Assert.Equal(0, device.GetChange(0x1E));
            Assert.Equal(1, device.GetChange(0x1F));
            // GetKeyCode lists the codes held in the latest report.
            Assert.Equal(new int[] { 0x1E, 0x1F }, device.GetKeyCode());

            TestFiles.SendKeys();
            device.RefreshState();
            Assert.Equal(2, device.GetChange(0x1E));
            Assert.Equal(2, device.GetChange(0x1F));

            // FIFO を消すと切断になる (キーは押したまま)
            TestFiles.SendKeys(0x1E);
            device.RefreshState();
            File.Delete(TestFiles.Fifo);
            Assert.Equal(1, device.RefreshState());
            Assert.True(device.IsDisconnect());

            // 再接続後の最初の報告で押されているキーは、新たに押されたことになる
            TestFiles.MakeFifo();
            Assert.Equal(0, device.Init());
            TestFiles.SendKeys(0x1E);
            device.RefreshState();
            Assert.Equal(1, device.GetChange(0x1E));
        }

        [Fact]
        public void UsbioStateKeyAndSwitchChanges()
        {
            TestFiles.Clean();
            // uio_find fails while the pedal file is missing and succeeds once it exists.
            Assert.NotEqual(0, Usbio.uio_find());
            File.WriteAllText(TestFiles.Pedal, "FF FD\n");   // ピン 9 (port 1, bit 1) が閉じている
            Assert.Equal(0, Usbio.uio_find());
            UsbioState key = new UsbioState(0, 1);
            // The arguments are the pin (9 is port 1, bit 1; 0 is port 0, bit 0) and the connector
            // type, 1 for a key and 2 for a switch.
            UsbioState sw = new UsbioState(9, 2);
            Assert.False(UsbioState.IsDisconnect());

            // RefreshState and IsDisconnect are static: one refresh updates every instance, so key
            // and sw are both read after a single call.
            UsbioState.RefreshState();
            Assert.Equal(0, key.GetChange());
            Assert.Equal(0, sw.GetChange());

            // キーは閉じると 1、スイッチは開くと 1
            File.WriteAllText(TestFiles.Pedal, "FE FF\n");
            UsbioState.RefreshState();
            Assert.Equal(1, key.GetChange());
            Assert.Equal(1, sw.GetChange());
            // Reading a change consumes it: a second GetChange with no refresh in between returns
            // 0.
            Assert.Equal(0, key.GetChange());

            File.WriteAllText(TestFiles.Pedal, "FF FD\n");
            UsbioState.RefreshState();
            Assert.Equal(2, key.GetChange());
            Assert.Equal(2, sw.GetChange());

            File.Delete(TestFiles.Pedal);
            // No refresh is needed: IsDisconnect notices the missing file directly.
            Assert.True(UsbioState.IsDisconnect());
        }
    }
}
