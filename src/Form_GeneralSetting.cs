/*
 * Shows five integer flags from Global.Setting as checkboxes when the dialog loads; OK writes them
 * back as 1 or 0 and saves them, while Cancel leaves the settings untouched.
 */
using System;
using System.Windows.Forms;

namespace MagicKeypad01
{
    /// <summary>
    /// 基本設定
    /// </summary>
    public partial class Form_GeneralSetting : Form
    {
        public Form_GeneralSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a stored value of exactly 1 shows as checked, so a value like 2 appears unchecked
        /// and becomes 0 if OK is pressed.
        /// </summary>
        private void Form_GeneralSetting_Load(object sender, EventArgs e)
        {
            // 現在の設定を表示する (1 = オン)
            checkBox_ShowInTaskbar.Checked = (Global.Setting.ShowInTaskbar == 1);
            checkBox_ShowInTasktray.Checked = (Global.Setting.ShowInTasktray == 1);
            checkBox_MinShowInTaskbar.Checked = (Global.Setting.MinShowInTaskbar == 1);
            checkBox_MinShowInTasktray.Checked = (Global.Setting.MinShowInTasktray == 1);
            checkBox_MinimizedAtStartup.Checked = (Global.Setting.MinimizedAtStartup == 1);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // All five flags are written before Save, so the file receives them together.
            Global.Setting.ShowInTaskbar = checkBox_ShowInTaskbar.Checked ? 1 : 0;
            Global.Setting.ShowInTasktray = checkBox_ShowInTasktray.Checked ? 1 : 0;
            Global.Setting.MinShowInTaskbar = checkBox_MinShowInTaskbar.Checked ? 1 : 0;
            Global.Setting.MinShowInTasktray = checkBox_MinShowInTasktray.Checked ? 1 : 0;
            Global.Setting.MinimizedAtStartup = checkBox_MinimizedAtStartup.Checked ? 1 : 0;
            // 設定ファイルに保存する
            Global.Setting.Save();

            // The caller of ShowDialog reads this result to tell OK from Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Global.Setting is not touched here, so checkbox changes are discarded.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
