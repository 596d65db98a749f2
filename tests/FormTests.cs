/*
 * Drives the program's dialogs in this process by setting controls found by name and clicking
 * their buttons, then checks what each dialog hands back or saves. The two Uusbd forms read the
 * FIFO device through Global.UusbdDevice while their timers redraw a key list. BrokenRedraws
 * streams reports at such a form to catch partial redraws, and WaitForRows polls the list until it
 * holds the expected rows.
 */
using System.Windows.Forms;
using Xunit;

namespace MagicKeypad01.Tests
{
    public class FormTests
    {
        /// <summary>
        /// Searches nested containers too and takes the first match, so a missing name throws an
        /// index error and a wrong type an invalid cast.
        /// </summary>
        static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        [Fact]
        public void EditActionWritesTheChosenFunctionOnOkOnly()
        {
            Form_EditAction f = new Form_EditAction();
            f.Action.LoadAction("A|3|65|3|0|0|0|_|_|_");
            f.Show();
            Assert.Equal("A", Find<ComboBox>(f, "comboBox_Key").Text);
            Find<TextBox>(f, "textBox_Name").Text = "待つ";
            Find<ComboBox>(f, "comboBox_Function").SelectedItem = "一定時間待機";
            Find<NumericUpDown>(f, "numericUpDown_WaitTime").Value = 250;
            Find<Button>(f, "button_OK").PerformClick();
            Assert.Equal(DialogResult.OK, f.DialogResult);
            // Choosing the wait function makes the second field 8 and the third the wait time 250,
            // while the fourth field, 3, is carried over from the loaded action.
            Assert.Equal("待つ|8|250|3|0|0|0|_|_|_", f.Action.WriteAction());

            f = new Form_EditAction();
            f.Action.LoadAction("A|3|65|3|0|0|0|_|_|_");
            f.Show();
            Find<ComboBox>(f, "comboBox_Function").SelectedItem = "一定時間待機";
            Find<Button>(f, "button_Cancel").PerformClick();
            Assert.Equal(DialogResult.Cancel, f.DialogResult);
            // The function combo was changed before Cancel, yet the action reads as loaded: edits
            // reach Action only on OK.
            Assert.Equal("A|3|65|3|0|0|0|_|_|_", f.Action.WriteAction());
        }

        [Fact]
        public void SequenceSettingEditsTheSelectedKeyOfEachSet()
        {
            TestFiles.Clean();
            KeyList key = new KeyList();
            key.Load("1E,1F");
            Sequence[,] seq = new Sequence[256, 2];
            // seq holds only nulls here; LoadSequenceSetting fills the array through ref before
            // SetName is called on it.
            SequenceFileIO.LoadSequenceSetting("default", ref seq, 0, key);
            seq[0x1F, 0].SetName("二番目");
            SequenceFileIO.SaveSequenceSetting("default", ref seq, 0, key);
            SequenceFileIO.LoadSequenceSetting("work", ref seq, 0, key);
            seq[0x1E, 0].SetName("仕事");
            SequenceFileIO.SaveSequenceSetting("work", ref seq, 0, key);

            Form_SequenceSetting f = new Form_SequenceSetting();
            f.ActiveSequenceSet = "default";
            f.DeviceType = 0;
            f.key.Load("1E,1F");
            f.Show();
            DataGridView grid = Find<DataGridView>(f, "dataGridView_KeyList");
            // Row 1 is the second key of the list, 0x1F.
            grid.CurrentCell = grid[0, 1];
            TextBox name = Find<TextBox>(f, "textBox_SequenceName");
            Assert.Equal("二番目", name.Text);
            name.Text = "変更";

            // 別のセットに切り替えると、選ばれている行のキーのシーケンスが表示される
            Find<ComboBox>(f, "comboBox_Sequenceset").SelectedItem = "work";
            // After the switch the selection is back on row 0, key 0x1E.
            Assert.Equal(0, grid.CurrentRow.Index);
            Assert.Equal("仕事", name.Text);
            Find<Button>(f, "button_OK").PerformClick();

            SequenceFileIO.LoadSequenceSetting("default", ref seq, 0, key);
            // The rename made in default before switching sets is kept and saved on OK, and work's
            // name for 0x1E has not leaked into default.
            Assert.Equal("変更", seq[0x1F, 0].GetName());
            Assert.Equal("", seq[0x1E, 0].GetName());
        }

        [Fact]
        public void SequenceSettingShowsPedalNamesAndLeavesNoKeyUnedited()
        {
            TestFiles.Clean();
            // For device type -1 the set has 12 rows, one per connector, and the key list is
            // empty.
            Sequence[,] seq = new Sequence[12, 2];
            SequenceFileIO.LoadSequenceSetting("default", ref seq, -1, new KeyList());
            seq[1, 0].SetName("右ペダル");
            SequenceFileIO.SaveSequenceSetting("default", ref seq, -1, new KeyList());

            Form_SequenceSetting f = new Form_SequenceSetting();
            f.ActiveSequenceSet = "default";
            f.DeviceType = -1;
            f.key.Load("0,1,2,3,4,5,6,7,8,9,A,B");
            f.Show();
            // Column 2 of the grid holds the sequence name; row 1 is connector index 1.
            Assert.Equal("右ペダル", Find<DataGridView>(f, "dataGridView_KeyList")[2, 1].Value);
            f.Close();

            // キーがひとつもなければ編集するシーケンスもない
            f = new Form_SequenceSetting();
            f.ActiveSequenceSet = "default";
            f.DeviceType = 0;
            f.Show();
            Find<Button>(f, "button_AddPush").PerformClick();
            Find<Button>(f, "button_EditRelease").PerformClick();
            Assert.Equal(0, Find<ListBox>(f, "listBox_ActionPush").Items.Count);
            f.Close();
        }

        [Fact]
        public void NewSequenceOpensWithoutSetsAndReportsANameItCannotCreate()
        {
            TestFiles.Clean();
            // The set folder exists but holds no set file, so the copy-source list stays empty.
            System.IO.Directory.CreateDirectory(TestFiles.StartupFile("sequenceset"));
            Form_NewSequence f = new Form_NewSequence();
            f.Show();
            Assert.Equal(0, Find<ComboBox>(f, "comboBox_copySource").Items.Count);
            f.Close();

            // 長すぎる名前は作成も複製もできない: メッセージを出してダイアログに残る
            System.IO.File.WriteAllText(TestFiles.StartupFile("sequenceset/default.ini"), "");
            foreach (bool copy in new bool[] { false, true })
            {
                f = new Form_NewSequence();
                f.Show();
                Find<TextBox>(f, "textBox_sequenceName").Text = new string('a', 300);
                Find<CheckBox>(f, "checkBox_copy").Checked = copy;
                int messages = 0;
                // The message box is modal and runs inside PerformClick; this Forms timer still
                // ticks there, closes at most one form other than f per tick, and counts it as the
                // message.
                Timer closer = new Timer();
                closer.Interval = 100;
                closer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open != f) { messages++; open.Close(); break; }
                    }
                };
                closer.Start();
                Find<Button>(f, "button_OK").PerformClick();
                closer.Stop();
                Assert.Equal(1, messages);
                // The dialog does not end with OK, for copy off and copy on alike.
                Assert.NotEqual(DialogResult.OK, f.DialogResult);
                f.Close();
            }
        }

        [Fact]
        public void UsbioDeviceSettingWritesOnlyTheChangedConnectors()
        {
            Form_UsbioDeviceSetting f = new Form_UsbioDeviceSetting();
            // Connector 1 starts at 3, which shows as キー無し, and connector 2 at 1.
            f.DeviceType[0] = 3;
            f.DeviceType[1] = 1;
            f.Show();
            Assert.Equal("キー無し", Find<ComboBox>(f, "comboBox_Connector01").Text);
            Find<ComboBox>(f, "comboBox_Connector02").SelectedIndex = 2;
            Find<ComboBox>(f, "comboBox_Connector03").SelectedIndex = 1;
            Find<Button>(f, "button_OK").PerformClick();
            Assert.Equal(DialogResult.OK, f.DialogResult);
            // Connector 1 keeps its 3 because its combo was never touched; connectors 2 and 3 take
            // their selected indexes, 2 and 1, and the other nine stay 0.
            Assert.Equal(new int[] { 3, 2, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, f.DeviceType);
        }

        [Fact]
        public void UusbdDeviceSettingRecordsEachPressedKeyOnce()
        {
            TestFiles.Clean();
            TestFiles.MakeFifo();
            // The form reads through the shared Global.UusbdDevice, so that device is opened on
            // the fresh FIFO first.
            Global.UusbdDevice.Init();
            Form_UusbdDeviceSetting f = new Form_UusbdDeviceSetting();
            f.Show();
            try
            {
                Button clear = Find<Button>(f, "button_clear");
                // No redraw may show a partial or unordered list, even with clear clicked between
                // redraws.
                Assert.Equal(0, BrokenRedraws(f, clear));

                clear.PerformClick();
                // 0x1F is sent before 0x1E and 0x1E is held over two reports, yet each is listed
                // once, ascending, beside its key name.
                TestFiles.SendKeys(0x1F, 0x1E);
                TestFiles.SendKeys(0x1E);
                TestFiles.SendKeys();
                WaitForRows(f, "0x1E\t1", "0x1F\t2");
                // Waits until the device has taken the empty report, so nothing is still being
                // recorded when the form closes.
                TestFiles.WaitFor(() => Global.UusbdDevice.GetKeyCode().Length == 0);
            }
            finally
            {
                f.Close();
            }
            // GetKeylist still answers after Close, in the comma form that KeyList.Load reads.
            Assert.Equal("1E,1F", f.GetKeylist());
        }

        [Fact]
        public void UusbdShowDeviceInfoListsTheHeldKeys()
        {
            TestFiles.Clean();
            TestFiles.MakeFifo();
            Global.UusbdDevice.Init();
            Form_UusbdShowDeviceInfo f = new Form_UusbdShowDeviceInfo();
            f.Show();
            try
            {
                // This form has no clear button, so null is passed.
                Assert.Equal(0, BrokenRedraws(f, null));

                TestFiles.SendKeys(0x1F, 0x1E);
                // Held keys are listed ascending, whatever their order in the report.
                WaitForRows(f, "0x1E\t1", "0x1F\t2");
                TestFiles.SendKeys();
                // An empty report empties the list.
                WaitForRows(f);
            }
            finally
            {
                // 失敗しても読み取りスレッドを止める
                f.Close();
            }
        }

        /// <summary>
        /// Sends reports of six keys each (04-09, 0A-0F, ... 22-27 in turn, each once the form has
        /// read the one before) for a second while the form's timer redraws its key list (and
        /// clear, if given, is clicked), and counts the redraws that are not whole reports in
        /// ascending order. Returns once the form has shown the last report, key 0x65 alone.
        /// </summary>
        static int BrokenRedraws(Form f, Button clear)
        {
            ListBox list = Find<ListBox>(f, "listBox_KeyList");
            bool stop = false;
            System.Threading.Thread writer = new System.Threading.Thread(delegate ()
            {
                // k runs 4, 10, 16, 22, 28, 34 and back to 4, so the six reports cover codes 0x04
                // to 0x27 in turn.
                for (byte k = 4; !stop; k = (byte)(k == 34 ? 4 : k + 6))
                {
                    TestFiles.SendKeys(k, (byte)(k + 1), (byte)(k + 2), (byte)(k + 3), (byte)(k + 4), (byte)(k + 5));
                    // 読まれるまで待つ: 次の報告は前の報告のあとに届く
                    while (!stop && System.Array.IndexOf(Global.UusbdDevice.GetKeyCode(), (int)k) < 0)
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                }
                // Sent after stop, as the marker that the form has read every report before it.
                TestFiles.SendKeys(0x65);
            });
            writer.Start();
            int broken = 0;
            for (System.DateTime end = System.DateTime.Now.AddSeconds(1); System.DateTime.Now < end; System.Threading.Thread.Sleep(1))
            {
                if (clear != null) { clear.PerformClick(); }
                Application.DoEvents();
                // A redraw is whole when it has a multiple of six rows in strictly ascending
                // ordinal order; an empty list counts as whole. Rows such as 0x0A and 0x1F use
                // fixed-width upper-case hex, so ordinal order matches numeric order.
                bool whole = list.Items.Count % 6 == 0;
                for (int i = 1; i < list.Items.Count; i++)
                {
                    whole &= string.CompareOrdinal((string)list.Items[i - 1], (string)list.Items[i]) < 0;
                }
                if (!whole) { broken++; }
            }
            stop = true;
            writer.Join();
            // 0x65 is above every other code sent, so it is the last row both in an accumulated
            // list and in a list of held keys alone.
            TestFiles.WaitFor(() => list.Items.Count > 0 && (string)list.Items[list.Items.Count - 1] == "0x65\tApplication");
            return broken;
        }

        static void WaitForRows(Form f, params string[] rows)
        {
            ListBox list = Find<ListBox>(f, "listBox_KeyList");
            // WaitFor gives up silently after 3 s; the assertion below then reports the rows
            // actually shown.
            TestFiles.WaitFor(() => list.Items.Count == rows.Length);
            Assert.Equal(rows, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<string>(list.Items)));
        }
    }
}
