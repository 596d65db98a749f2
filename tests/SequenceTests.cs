/*
 * Checks sequence sets end to end: a set saved to file loads back the same, Execute's result
 * follows the last set-switching action it runs, and a running MagicKeypad turns reports from the
 * FIFO or the pedal file into set changes. NewSet and SaveSet build sets of two sequences per row,
 * 256 rows for key codes and 12 for pedal connectors, with the action placed in column 0.
 */
using System.IO;
using Xunit;

namespace MagicKeypad01.Tests
{
    public class SequenceTests
    {
        static Sequence[,] NewSet(int rows)
        {
            Sequence[,] seq = new Sequence[rows, 2];
            for (int i = 0; i < rows; i++) { seq[i, 0] = new Sequence(); seq[i, 1] = new Sequence(); }
            return seq;
        }

        static void SaveSet(string name, int deviceType, KeyList key, int row, string pushAction)
        {
            // Device type 0 indexes rows by key code, so 0x1E is row 30; other types get one row
            // per connector.
            Sequence[,] seq = NewSet(deviceType == 0 ? 256 : 12);
            seq[row, 0].AddAction();
            seq[row, 0].SetActionString(0, pushAction);
            SequenceFileIO.SaveSequenceSetting(name, ref seq, deviceType, key);
        }

        [Fact]
        public void SetFileRoundTrip()
        {
            TestFiles.Clean();
            KeyList key = new KeyList();
            key.Load("1E,5A");
            Sequence[,] seq = NewSet(256);
            seq[0x1E, 0].SetName("コピー");
            seq[0x1E, 0].AddAction();
            seq[0x1E, 0].SetActionString(0, "待つ|8|100|0|0|0|0|_|_|_");
            seq[0x1E, 0].AddAction();
            seq[0x1E, 0].SetActionString(1, "文字|6|0|0|0|0|0|日本語 text|_|_");
            seq[0x5A, 1].SetName("離す");
            seq[0x5A, 1].AddAction();
            seq[0x10, 0].AddAction();   // キーリストにないキーは保存されない
            // The backslash puts the set in a subfolder; GetSequenceSetNames reports it with the
            // platform's separator.
            SequenceFileIO.SaveSequenceSetting("sub\\テスト", ref seq, 0, key);

            // No entries are needed: the load fills the whole array, including rows outside the
            // key list such as 0x10.
            Sequence[,] loaded = new Sequence[256, 2];
            SequenceFileIO.LoadSequenceSetting("sub\\テスト", ref loaded, 0, key);
            Assert.Equal("コピー", loaded[0x1E, 0].GetName());
            Assert.Equal(2, loaded[0x1E, 0].GetActionLength());
            Assert.Equal("待つ|8|100|0|0|0|0|_|_|_", loaded[0x1E, 0].GetActionString(0));
            // Spaces and Japanese text in a field survive the round trip.
            Assert.Equal("文字|6|0|0|0|0|0|日本語 text|_|_", loaded[0x1E, 0].GetActionString(1));
            Assert.Equal(0, loaded[0x1E, 1].GetActionLength());
            Assert.Equal("離す", loaded[0x5A, 1].GetName());
            // An action added without SetActionString is saved and loaded with its default text.
            Assert.Equal("New Action|0|0|0|0|0|0|_|_|_", loaded[0x5A, 1].GetActionString(0));
            Assert.Equal(0, loaded[0x10, 0].GetActionLength());
            Assert.Contains("sub" + Path.DirectorySeparatorChar + "テスト", SequenceFileIO.GetSequenceSetNames());
        }

        [Fact]
        public void ExecuteReturnsTheLastSetSwitch()
        {
            Sequence seq = new Sequence();
            seq.AddAction();
            seq.AddAction(0);   // 0 の次に挿入
            seq.AddAction();
            seq.SetActionString(0, "a|4|0|0|0|0|0|work|_|_");
            seq.SetActionString(1, "b|8|0|0|0|0|0|_|_|_");
            seq.SetActionString(2, "c|7|0|0|0|0|0|_|_|_");
            string str = "";
            // Run order is a, b, c: a (type 4) switches to work, then c (type 7) runs last and
            // gives 102, while str keeps work.
            Assert.Equal(102, seq.Execute(ref str));
            Assert.Equal("work", str);

            // The swap gives c, b, a, and deleting index 1 leaves c, a.
            seq.SwapAction(0, 2);
            seq.DeleteAction(1);
            Assert.Equal("a", seq.GetAction(1).GetName());
            // Now a, type 4, runs last, so the result is 101.
            Assert.Equal(101, seq.Execute(ref str));
        }

        [Fact]
        public void KeyPressRunsItsSequenceAndSwitchesSets()
        {
            TestFiles.Clean();
            TestFiles.MakeFifo();
            IniFileIO ini = new IniFileIO(TestFiles.StartupFile("setting.ini"));
            ini.SetIniString("Device", "DeviceType", "0");
            ini.SetIniString("Device", "KeyList", "1E,1F");
            KeyList key = new KeyList();
            key.Load("1E,1F");
            // In default, 0x1E switches to work; in work, 0x1F switches back.
            SaveSet("default", 0, key, 0x1E, "load|4|0|0|0|0|0|work|_|_");
            SaveSet("work", 0, key, 0x1F, "back|7|0|0|0|0|0|_|_|_");

            MagicKeypad keypad = new MagicKeypad();
            keypad.LoadSetting();
            keypad.DeviceInitialize();
            keypad.StartMain();
            try
            {
                // WaitFor fails nothing by itself; the assertions after each wait do.
                TestFiles.WaitFor(() => keypad.GetDeviceConnection() == 0);
                TestFiles.SendKeys(0x1E);
                TestFiles.SendKeys();
                TestFiles.WaitFor(() => keypad.GetActiveSequenceSet() == "work");
                Assert.Equal("work", keypad.GetActiveSequenceSet());
                // The type-4 switch leaves one entry on the set stack; the type-7 action in work
                // later returns to default, the set it came from.
                Assert.Equal(1, keypad.GetStackCount());

                // 0x1F is only pressed, never released, and the switch still happens, so column 0
                // runs on the press.
                TestFiles.SendKeys(0x1F);
                TestFiles.WaitFor(() => keypad.GetActiveSequenceSet() == "default");
                Assert.Equal("default", keypad.GetActiveSequenceSet());
            }
            finally
            {
                // Stops the main loop even when an assertion fails, so the next test starts
                // without it.
                keypad.StopMain();
            }
        }

        [Fact]
        public void MouseDeviceTypeStartsWithoutAPollingThread()
        {
            TestFiles.Clean();
            // Only the device type is written: no DeviceInitialize call and no device files.
            new IniFileIO(TestFiles.StartupFile("setting.ini")).SetIniString("Device", "DeviceType", "1");
            MagicKeypad keypad = new MagicKeypad();
            keypad.LoadSetting();
            Assert.Equal("Mouse test", keypad.GetDeviceName());
            Assert.Equal(0, keypad.StartMain());
            // StartMain still returns 0, while the connection state reads 1, not the 0 of a
            // connected device.
            Assert.Equal(1, keypad.GetDeviceConnection());
            keypad.StopMain();
        }

        [Fact]
        public void PedalSwitchRunsItsSequenceWhenOpened()
        {
            TestFiles.Clean();
            File.WriteAllText(TestFiles.Pedal, "FD FF\n");   // コネクター 2 (port 0, bit 1) が閉じている
            IniFileIO ini = new IniFileIO(TestFiles.StartupFile("setting.ini"));
            ini.SetIniString("Device", "DeviceType", "-1");
            // Type01 is the second connector, which is row 1 of the set.
            ini.SetIniString("Device", "Type01", "2");   // コネクター 2 はスイッチ
            SaveSet("default", -1, new KeyList(), 1, "load|4|0|0|0|0|0|work|_|_");

            MagicKeypad keypad = new MagicKeypad();
            keypad.LoadSetting();
            keypad.DeviceInitialize();
            keypad.StartMain();
            try
            {
                // The switch has been closed since the start; after 200 ms the set is still
                // default, so only a change of state runs a sequence.
                System.Threading.Thread.Sleep(200);
                Assert.Equal(0, keypad.GetDeviceConnection());
                Assert.Equal("default", keypad.GetActiveSequenceSet());
                // All bits set: connector 2 opens and row 1's sequence switches to work.
                File.WriteAllText(TestFiles.Pedal, "FF FF\n");
                TestFiles.WaitFor(() => keypad.GetActiveSequenceSet() == "work");
                Assert.Equal("work", keypad.GetActiveSequenceSet());
            }
            finally
            {
                keypad.StopMain();
            }
        }
    }
}
