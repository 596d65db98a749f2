/*
 * Edits one Action in a modal dialog. On load, the function and key combo boxes are filled from
 * the shared tables, and every Action field is copied into every parameter panel, because the same
 * Flag01–Flag03 and Message01 fields mean different things for each function. Selecting the
 * function then lets RefreshParameter show only that function's panel. On OK, the name and
 * function are written back, followed by only the fields the chosen function uses. keyCode maps
 * each key item to its VkeyTable row, and the sequence set names are loaded on demand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MagicKeypad01
{
    /// <summary>
    /// アクションの編集
    /// </summary>
    public partial class Form_EditAction : Form
    {
        /// <summary>
        /// 編集するアクション。呼び出し側が LoadAction してから表示し、OK のときだけ書き換わる
        /// </summary>
        public Action Action = new Action();

        // キーのコンボボックスの項目ごとの仮想キーコード (VkeyTable.Table の行番号)
        private List<int> keyCode = new List<int>();
        // シーケンスセットの一覧は必要になったときに一度だけ読み込む
        private bool sequenceSetListed = false;

        public Form_EditAction()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caller must assign Action before showing the form. InitComboBox runs first so that
        /// keyCode is filled before IndexOf looks up Flag01; a key with no listed row gives -1,
        /// which leaves the combo empty.
        /// </summary>
        private void Form_EditAction_Load(object sender, EventArgs e)
        {
            InitComboBox();

            // アクションの内容を表示する
            textBox_Name.Text = Action.Name;

            // キーストローク
            comboBox_Key.SelectedIndex = keyCode.IndexOf(Action.Flag01);
            if (Action.Flag02 >= 1 && Action.Flag02 <= 3)
            {
                // Stored modes 1–3 become item indexes 0–2, so a Flag02 of 3 selects the third
                // item.
                comboBox_KeyMode.SelectedIndex = Action.Flag02 - 1;
            }
            else
            {
                comboBox_KeyMode.SelectedIndex = -1;
            }
            // シーケンスセット
            comboBox_SequenceSet.Text = Action.Message01;
            // Waveファイル
            textBox_WaveFile.Text = Action.Message01;
            if (Action.Flag01 >= 0 && Action.Flag01 <= 2)
            {
                // Flag01 values 0–2 are used directly as the play-method index.
                comboBox_WavePlay.SelectedIndex = Action.Flag01;
            }
            else
            {
                comboBox_WavePlay.SelectedIndex = -1;
            }
            // Values left over from another function may lie outside this control's range, so they
            // are clamped: a pan of 80 shows as 50, and a negative volume shows as the
            // NumericUpDown default minimum of 0.
            SetNumericValue(numericUpDown_WaveVolume, Action.Flag02);
            SetNumericValue(numericUpDown_WavePan, Action.Flag03);
            // クリップボード
            textBox_ClipboardText.Text = Action.Message01;
            // 待機
            SetNumericValue(numericUpDown_WaitTime, Action.Flag01);
            // マウスポインタ
            if (Action.Flag01 == 0 || Action.Flag01 == 1)
            {
                comboBox_MouseMode.SelectedIndex = Action.Flag01;
            }
            else
            {
                comboBox_MouseMode.SelectedIndex = -1;
            }
            SetNumericValue(numericUpDown_MouseX, Action.Flag02);
            SetNumericValue(numericUpDown_MouseY, Action.Flag03);
            // ビープ音
            SetNumericValue(numericUpDown_BeepFrequency, Action.Flag01);
            SetNumericValue(numericUpDown_BeepTime, Action.Flag02);

            // 値を表示してから機能を選ぶ (選ばれた機能のパラメーターが表示される)
            comboBox_Function.SelectedIndex = GetFunctionIndex(Action.Function);
            // Called explicitly because assigning an unchanged SelectedIndex, such as -1 to an
            // empty combo, raises no SelectedIndexChanged, and the panels would otherwise stay
            // hidden.
            RefreshParameter();
        }

        private void comboBox_Function_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshParameter();
        }

        private void button_WaveFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog_WaveFile.ShowDialog(this) == DialogResult.OK)
            {
                textBox_WaveFile.Text = openFileDialog_WaveFile.FileName;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            Action.Name = textBox_Name.Text;
            // 機能が選ばれていなければ読み込んだときの機能のまま
            if (comboBox_Function.SelectedIndex >= 0)
            {
                Action.Function = GetSelectedFunction();
            }

            // 選ばれている機能が使うパラメーターだけを書き込む
            // 何も選ばれていないコンボボックスの値は読み込んだときのまま
            switch (Action.Function)
            {
                // Codes 1, 2 and 3 all use the key panel and write the same fields.
                case 1:     // キーストローク
                case 2:
                case 3:
                    if (comboBox_Key.SelectedIndex >= 0)
                    {
                        // Flag01 holds the VkeyTable row, not the combo index; Flag03 is then
                        // taken from column 5 of that same row.
                        Action.Flag01 = keyCode[comboBox_Key.SelectedIndex];
                        // 拡張キーなら1
                        Action.Flag03 = Convert.ToInt32(VkeyTable.Table[Action.Flag01, 5]);
                    }
                    if (comboBox_KeyMode.SelectedIndex >= 0)
                    {
                        // Reverses the load mapping: index 0–2 is stored as 1–3.
                        Action.Flag02 = comboBox_KeyMode.SelectedIndex + 1;
                    }
                    break;
                case 4:     // シーケンスセットの読み込み
                    // This combo box is editable, so a name typed by hand is kept even if it is
                    // not in the list.
                    Action.Message01 = comboBox_SequenceSet.Text;
                    break;
                case 5:     // Waveファイルの再生
                    Action.Message01 = textBox_WaveFile.Text;
                    if (comboBox_WavePlay.SelectedIndex >= 0)
                    {
                        Action.Flag01 = comboBox_WavePlay.SelectedIndex;
                    }
                    // A NumericUpDown always has a value, so these fields are overwritten even if
                    // the user never touched them; the decimal-to-int cast stays in range because
                    // of the designer limits.
                    Action.Flag02 = (int)numericUpDown_WaveVolume.Value;
                    Action.Flag03 = (int)numericUpDown_WavePan.Value;
                    break;
                case 6:     // クリップボードにコピー
                    Action.Message01 = textBox_ClipboardText.Text;
                    break;
                // Codes without a case, such as 7 or 0, write no parameters and keep the loaded
                // values.
                case 8:     // 待機
                    Action.Flag01 = (int)numericUpDown_WaitTime.Value;
                    break;
                case 9:     // マウスポインタを移動
                    if (comboBox_MouseMode.SelectedIndex >= 0)
                    {
                        Action.Flag01 = comboBox_MouseMode.SelectedIndex;
                    }
                    Action.Flag02 = (int)numericUpDown_MouseX.Value;
                    Action.Flag03 = (int)numericUpDown_MouseY.Value;
                    break;
                case 10:    // ビープ音
                    Action.Flag01 = (int)numericUpDown_BeepFrequency.Value;
                    Action.Flag02 = (int)numericUpDown_BeepTime.Value;
                    break;
            }

            // Setting DialogResult marks the result for the caller, so ShowDialog returns OK only
            // on this path.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitComboBox()
        {
            // 機能 (functionStringTable の行の順)
            comboBox_Function.Items.Clear();
            // Item i of comboBox_Function is row i of functionStringTable; GetFunctionIndex and
            // GetSelectedFunction both depend on this order.
            for (int i = 0; i < Action.functionStringTable.GetLength(0); i++)
            {
                comboBox_Function.Items.Add(Action.functionStringTable[i, 2]);
            }

            // キー (ラベルのあるキーだけ)
            comboBox_Key.Items.Clear();
            keyCode.Clear();
            for (int i = 0; i < VkeyTable.Table.GetLength(0); i++)
            {
                // Rows with no label are skipped, so combo indexes drift from row numbers; keyCode
                // keeps the row number for each item so the two can be translated both ways.
                if (VkeyTable.Table[i, 2] != "")
                {
                    comboBox_Key.Items.Add(VkeyTable.Table[i, 2]);
                    keyCode.Add(i);
                }
            }
        }

        private void InitSequenceSetList()
        {
            object[] names = SequenceFileIO.GetSequenceSetNames();
            // 項目を追加しても表示中の名前が変わらないようにする
            string text = comboBox_SequenceSet.Text;
            comboBox_SequenceSet.Items.AddRange(names);
            comboBox_SequenceSet.Text = text;
            // The flag keeps later calls from adding the names a second time.
            sequenceSetListed = true;
        }

        // 選ばれている機能が使うパラメーターだけを表示する
        private void RefreshParameter()
        {
            int function = GetSelectedFunction();

            // The list is read the first time function 4 is shown, whether that happens on load or
            // after the user changes the function.
            if (function == 4 && sequenceSetListed == false)
            {
                InitSequenceSetList();
            }

            // All seven panels share the same bounds at (0, 64), so at most one is visible; for
            // code 7 or for no selection, none is.
            panel_Key.Visible = (function == 1 || function == 2 || function == 3);
            panel_SequenceSet.Visible = (function == 4);
            panel_WaveFile.Visible = (function == 5);
            panel_Clipboard.Visible = (function == 6);
            panel_Wait.Visible = (function == 8);
            panel_Mouse.Visible = (function == 9);
            panel_Beep.Visible = (function == 10);
        }

        // 機能コードから functionStringTable の行を探す (無ければ -1)
        private int GetFunctionIndex(int function)
        {
            for (int i = 0; i < Action.functionStringTable.GetLength(0); i++)
            {
                // Column 0 holds the code as text, so the number is compared through ToString;
                // returning -1 leaves the function combo empty.
                if (Action.functionStringTable[i, 0] == function.ToString())
                {
                    return i;
                }
            }
            return -1;
        }

        // 選ばれている機能のコード (選ばれていなければ 0)
        private int GetSelectedFunction()
        {
            if (comboBox_Function.SelectedIndex < 0)
            {
                return 0;
            }
            // This is the inverse of GetFunctionIndex and relies on the combo index equalling the
            // table row.
            return Convert.ToInt32(Action.functionStringTable[comboBox_Function.SelectedIndex, 0]);
        }

        // 範囲外の値は範囲内に収めて表示する
        private static void SetNumericValue(NumericUpDown control, int value)
        {
            // The comparisons use decimal, so any int can be tested against ranges such as -50 to
            // 50 without overflow.
            if (value < control.Minimum)
            {
                control.Value = control.Minimum;
            }
            else if (value > control.Maximum)
            {
                control.Value = control.Maximum;
            }
            else
            {
                control.Value = value;
            }
        }
    }
}
