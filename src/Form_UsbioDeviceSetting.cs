using System;
using System.Windows.Forms;

namespace MagicKeypad01
{
    /// <summary>
    /// USB-IO (ペダル) のデバイス設定
    /// </summary>
    public partial class Form_UsbioDeviceSetting : Form
    {
        /// <summary>
        /// コネクター 1～12 の種類 (0 キー無し、1 キー、2 スイッチ、他 キー無し)
        /// 呼び出し側が表示前に入れて、OK のときに読み出す
        /// </summary>
        public int[] DeviceType = new int[12];

        private ComboBox[] comboBox_Connector;

        public Form_UsbioDeviceSetting()
        {
            InitializeComponent();

            comboBox_Connector = new ComboBox[] {
                comboBox_Connector01, comboBox_Connector02, comboBox_Connector03, comboBox_Connector04,
                comboBox_Connector05, comboBox_Connector06, comboBox_Connector07, comboBox_Connector08,
                comboBox_Connector09, comboBox_Connector10, comboBox_Connector11, comboBox_Connector12 };
        }

        private void Form_UsbioDeviceSetting_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < comboBox_Connector.Length; i++)
            {
                comboBox_Connector[i].SelectedIndex = GetDisplayIndex(DeviceType[i]);
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < comboBox_Connector.Length; i++)
            {
                // 変更されたコネクターだけ書き換える (キー無しと表示した 3 などはそのまま残す)
                if (comboBox_Connector[i].SelectedIndex != GetDisplayIndex(DeviceType[i]))
                {
                    DeviceType[i] = comboBox_Connector[i].SelectedIndex;
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // キー(1)とスイッチ(2)以外はキー無しとして表示する
        private int GetDisplayIndex(int type)
        {
            if (type == 1 || type == 2)
            {
                return type;
            }
            return 0;
        }
    }
}
