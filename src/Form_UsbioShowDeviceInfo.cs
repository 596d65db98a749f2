using System;
using System.Windows.Forms;

namespace MagicKeypad01
{
    /// <summary>
    /// USB-IO (ペダル) のデバイス情報の表示
    /// </summary>
    public partial class Form_UsbioShowDeviceInfo : Form
    {
        /// <summary>
        /// 表示するデバイス番号。呼び出し側が表示前に入れる
        /// </summary>
        public int DeviceNumber;

        public Form_UsbioShowDeviceInfo()
        {
            InitializeComponent();
        }

        private void Form_UsbioShowDeviceInfo_Load(object sender, EventArgs e)
        {
            label_DeviceNumber.Text = "デバイス番号 : " + DeviceNumber.ToString();
            // データを表示する
            RefreshInfo();
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // データを表示する
            RefreshInfo();
        }

        private void Form_UsbioShowDeviceInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Enabled = false;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        // ペダルの状態を読み直して表示する
        private void RefreshInfo()
        {
            textBox_Info.Text = UsbioState.dbgGetInfo();
        }
    }
}
