namespace MagicKeypad01
{
    partial class Form_UsbioShowDeviceInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBox_Info = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label_DeviceNumber = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox_Info
            // 
            this.textBox_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Info.Location = new System.Drawing.Point(7, 43);
            this.textBox_Info.Multiline = true;
            this.textBox_Info.Name = "textBox_Info";
            this.textBox_Info.ReadOnly = true;
            this.textBox_Info.Size = new System.Drawing.Size(165, 124);
            this.textBox_Info.TabIndex = 0;
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(179, 145);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "ペダルの状態が以下に表示されます";
            // 
            // label_DeviceNumber
            // 
            this.label_DeviceNumber.AutoSize = true;
            this.label_DeviceNumber.Location = new System.Drawing.Point(5, 25);
            this.label_DeviceNumber.Name = "label_DeviceNumber";
            this.label_DeviceNumber.Size = new System.Drawing.Size(83, 12);
            this.label_DeviceNumber.TabIndex = 3;
            this.label_DeviceNumber.Text = "デバイス番号 : ";
            // 
            // Form_UsbioShowDeviceInfo
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 173);
            this.Controls.Add(this.label_DeviceNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_Info);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_UsbioShowDeviceInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "デバイス情報";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_UsbioShowDeviceInfo_FormClosing);
            this.Load += new System.EventHandler(this.Form_UsbioShowDeviceInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBox_Info;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_DeviceNumber;
    }
}
