using System.Windows.Forms;
using Xunit;

namespace MagicKeypad01.Tests
{
    public class FormTests
    {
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
            Assert.Equal("待つ|8|250|3|0|0|0|_|_|_", f.Action.WriteAction());

            f = new Form_EditAction();
            f.Action.LoadAction("A|3|65|3|0|0|0|_|_|_");
            f.Show();
            Find<ComboBox>(f, "comboBox_Function").SelectedItem = "一定時間待機";
            Find<Button>(f, "button_Cancel").PerformClick();
            Assert.Equal(DialogResult.Cancel, f.DialogResult);
            Assert.Equal("A|3|65|3|0|0|0|_|_|_", f.Action.WriteAction());
        }
    }
}
