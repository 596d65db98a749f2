/*
 * Edits the ordered list of ProcessInfo entries used for automatic sequence-set switching. The
 * list is loaded from AutoSetFileIO when the form opens and kept in processInfoArray. It is
 * written back only by the OK button, so Cancel or closing the window discards edits. Every change
 * to the array is followed by RefreshProcessInfo, which adds one row per element in order, so
 * list-box row i is array element i and the buttons can use SelectedIndex directly as an array
 * index.
 */
using System;
using System.Windows.Forms;

namespace MagicKeypad01
{
    /// <summary>
    /// シーケンスセットの自動切替条件設定
    /// </summary>
    public partial class Form_AutoSetChangeSetting : Form
    {
        private ProcessInfo[] processInfoArray = new ProcessInfo[0];

        public Form_AutoSetChangeSetting()
        {
            InitializeComponent();
        }

        private void Form_AutoSetChangeSetting_Load(object sender, EventArgs e)
        {
            AutoSetFileIO.LoadSetting(ref processInfoArray);

            RefreshProcessInfo();
        }

        private void listBox_ProcessInfo_DoubleClick(object sender, EventArgs e)
        {
            ShowEditProcessInfo(false);
        }

        // プロセス情報の追加
        private void button_Add_Click(object sender, EventArgs e)
        {
            ShowEditProcessInfo(true);
        }
        // プロセス情報の編集
        private void button_Edit_Click(object sender, EventArgs e)
        {
            ShowEditProcessInfo(false);
        }
        // プロセス情報の削除
        private void button_Delete_Click(object sender, EventArgs e)
        {
            // After deleting, the previous row is selected, or row 0 when the first row went, e.g.
            // deleting row 2 of 4 selects row 1; an emptied list keeps no selection.
            int index = listBox_ProcessInfo.SelectedIndex;
            if (index >= 0)
            {
                DeleteData(listBox_ProcessInfo.SelectedIndex);
                RefreshProcessInfo();
                if (listBox_ProcessInfo.Items.Count >= 1)
                {
                    if (index == 0)
                    {
                        listBox_ProcessInfo.SelectedIndex = 0;
                    }
                    else
                    {
                        listBox_ProcessInfo.SelectedIndex = index - 1;
                    }
                }
            }
        }
        // 上へボタン
        private void button_Up_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 with nothing selected, so both guards are needed: the outer one
            // excludes the top row, the inner one excludes no selection. The selection then
            // follows the moved entry.
            int i = listBox_ProcessInfo.SelectedIndex;
            if (i != 0)
            {
                if (listBox_ProcessInfo.SelectedIndex >= 0)
                {
                    SwapData(i - 1, i);
                    RefreshProcessInfo();
                    listBox_ProcessInfo.SelectedIndex = i - 1;
                }
            }
        }
        // 下へ
        private void button_Down_Click(object sender, EventArgs e)
        {
            // With nothing selected i is -1, which equals Count-1 only for an empty list; the
            // inner check handles every other unselected case.
            int i = listBox_ProcessInfo.SelectedIndex;
            if (i != listBox_ProcessInfo.Items.Count - 1)
            {
                if (listBox_ProcessInfo.SelectedIndex >= 0)
                {
                    SwapData(i, i + 1);
                    RefreshProcessInfo();
                    listBox_ProcessInfo.SelectedIndex = i + 1;
                }
            }
        }

        // OKボタン
        private void button_OK_Click(object sender, EventArgs e)
        {
            AutoSetFileIO.SaveSetting(this.processInfoArray);
            DialogResult = DialogResult.OK;
            Close();
        }
        // キャンセルボタン
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // リストボックスにプロセス情報を追加する
        private int RefreshProcessInfo()
        {
            listBox_ProcessInfo.Items.Clear();
            foreach (ProcessInfo i in processInfoArray)
            {
                if (i.InfoName != "")
                {
                    listBox_ProcessInfo.Items.Add(i.InfoName);
                }
                else
                {
                    listBox_ProcessInfo.Items.Add(i.GetShortDescription());
                }
            }
            return 0;
        }

        /// <summary>
        /// ProcessInfoを追加・編集する
        /// </summary>
        /// <param name="add">追加(true)か編集(false)か</param>
        private int ShowEditProcessInfo(bool add)
        {
            // Editing needs a selected row and returns -1 without one. Add opens a new
            // ProcessInfo, edit passes the selected array element itself; on OK the dialog's
            // TargetInfo is appended for add or stored back at the same index for edit.
            if (add == false && listBox_ProcessInfo.SelectedIndex < 0)
            {
                return -1;
            }

            Form_EditProcessInfo dialog = new Form_EditProcessInfo();
            if (add == true)
            {
                dialog.TargetInfo = new ProcessInfo();
            }
            else
            {
                dialog.TargetInfo = processInfoArray[listBox_ProcessInfo.SelectedIndex];
            }
            dialog.ShowDialog(this);

            if (dialog.DialogResult == DialogResult.OK)
            {
                if (add == true)
                {
                    Array.Resize(ref processInfoArray, processInfoArray.Length + 1);
                    processInfoArray[processInfoArray.Length - 1] = dialog.TargetInfo;
                }
                else
                {
                    processInfoArray[listBox_ProcessInfo.SelectedIndex] = dialog.TargetInfo;
                }
                RefreshProcessInfo();
            }
            dialog.Dispose();

            return 0;
        }

        // 配列要素を削除する
        private int DeleteData(int n)
        {
            // Shifts later elements left by one and then drops the last slot: [A,B,C] with n 0
            // becomes [B,C,C], then [B,C]. n must be a valid index.
            for (int i = n; i < processInfoArray.Length - 1; i++)
            {
                processInfoArray[i] = processInfoArray[i + 1];
            }
            Array.Resize(ref processInfoArray, processInfoArray.Length - 1);
            return 0;
        }

        // 配列要素を交換する
        private int SwapData(int n, int m)
        {
            ProcessInfo temp;
            temp = processInfoArray[n];
            processInfoArray[n] = processInfoArray[m];
            processInfoArray[m] = temp;
            return 0;
        }
    }
}
