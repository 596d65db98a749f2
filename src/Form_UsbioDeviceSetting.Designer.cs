namespace MagicKeypad01
{
    partial class Form_UsbioDeviceSetting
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
            this.label_Connector01 = new System.Windows.Forms.Label();
            this.comboBox_Connector01 = new System.Windows.Forms.ComboBox();
            this.label_Connector02 = new System.Windows.Forms.Label();
            this.comboBox_Connector02 = new System.Windows.Forms.ComboBox();
            this.label_Connector03 = new System.Windows.Forms.Label();
            this.comboBox_Connector03 = new System.Windows.Forms.ComboBox();
            this.label_Connector04 = new System.Windows.Forms.Label();
            this.comboBox_Connector04 = new System.Windows.Forms.ComboBox();
            this.label_Connector05 = new System.Windows.Forms.Label();
            this.comboBox_Connector05 = new System.Windows.Forms.ComboBox();
            this.label_Connector06 = new System.Windows.Forms.Label();
            this.comboBox_Connector06 = new System.Windows.Forms.ComboBox();
            this.label_Connector07 = new System.Windows.Forms.Label();
            this.comboBox_Connector07 = new System.Windows.Forms.ComboBox();
            this.label_Connector08 = new System.Windows.Forms.Label();
            this.comboBox_Connector08 = new System.Windows.Forms.ComboBox();
            this.label_Connector09 = new System.Windows.Forms.Label();
            this.comboBox_Connector09 = new System.Windows.Forms.ComboBox();
            this.label_Connector10 = new System.Windows.Forms.Label();
            this.comboBox_Connector10 = new System.Windows.Forms.ComboBox();
            this.label_Connector11 = new System.Windows.Forms.Label();
            this.comboBox_Connector11 = new System.Windows.Forms.ComboBox();
            this.label_Connector12 = new System.Windows.Forms.Label();
            this.comboBox_Connector12 = new System.Windows.Forms.ComboBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Connector01
            // 
            this.label_Connector01.AutoSize = true;
            this.label_Connector01.Location = new System.Drawing.Point(12, 15);
            this.label_Connector01.Name = "label_Connector01";
            this.label_Connector01.Size = new System.Drawing.Size(71, 12);
            this.label_Connector01.TabIndex = 0;
            this.label_Connector01.Text = "コネクター 1";
            // 
            // comboBox_Connector01
            // 
            this.comboBox_Connector01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector01.FormattingEnabled = true;
            this.comboBox_Connector01.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector01.Location = new System.Drawing.Point(90, 12);
            this.comboBox_Connector01.Name = "comboBox_Connector01";
            this.comboBox_Connector01.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector01.TabIndex = 1;
            // 
            // label_Connector02
            // 
            this.label_Connector02.AutoSize = true;
            this.label_Connector02.Location = new System.Drawing.Point(12, 41);
            this.label_Connector02.Name = "label_Connector02";
            this.label_Connector02.Size = new System.Drawing.Size(71, 12);
            this.label_Connector02.TabIndex = 2;
            this.label_Connector02.Text = "コネクター 2";
            // 
            // comboBox_Connector02
            // 
            this.comboBox_Connector02.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector02.FormattingEnabled = true;
            this.comboBox_Connector02.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector02.Location = new System.Drawing.Point(90, 38);
            this.comboBox_Connector02.Name = "comboBox_Connector02";
            this.comboBox_Connector02.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector02.TabIndex = 3;
            // 
            // label_Connector03
            // 
            this.label_Connector03.AutoSize = true;
            this.label_Connector03.Location = new System.Drawing.Point(12, 67);
            this.label_Connector03.Name = "label_Connector03";
            this.label_Connector03.Size = new System.Drawing.Size(71, 12);
            this.label_Connector03.TabIndex = 4;
            this.label_Connector03.Text = "コネクター 3";
            // 
            // comboBox_Connector03
            // 
            this.comboBox_Connector03.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector03.FormattingEnabled = true;
            this.comboBox_Connector03.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector03.Location = new System.Drawing.Point(90, 64);
            this.comboBox_Connector03.Name = "comboBox_Connector03";
            this.comboBox_Connector03.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector03.TabIndex = 5;
            // 
            // label_Connector04
            // 
            this.label_Connector04.AutoSize = true;
            this.label_Connector04.Location = new System.Drawing.Point(12, 93);
            this.label_Connector04.Name = "label_Connector04";
            this.label_Connector04.Size = new System.Drawing.Size(71, 12);
            this.label_Connector04.TabIndex = 6;
            this.label_Connector04.Text = "コネクター 4";
            // 
            // comboBox_Connector04
            // 
            this.comboBox_Connector04.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector04.FormattingEnabled = true;
            this.comboBox_Connector04.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector04.Location = new System.Drawing.Point(90, 90);
            this.comboBox_Connector04.Name = "comboBox_Connector04";
            this.comboBox_Connector04.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector04.TabIndex = 7;
            // 
            // label_Connector05
            // 
            this.label_Connector05.AutoSize = true;
            this.label_Connector05.Location = new System.Drawing.Point(12, 119);
            this.label_Connector05.Name = "label_Connector05";
            this.label_Connector05.Size = new System.Drawing.Size(71, 12);
            this.label_Connector05.TabIndex = 8;
            this.label_Connector05.Text = "コネクター 5";
            // 
            // comboBox_Connector05
            // 
            this.comboBox_Connector05.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector05.FormattingEnabled = true;
            this.comboBox_Connector05.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector05.Location = new System.Drawing.Point(90, 116);
            this.comboBox_Connector05.Name = "comboBox_Connector05";
            this.comboBox_Connector05.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector05.TabIndex = 9;
            // 
            // label_Connector06
            // 
            this.label_Connector06.AutoSize = true;
            this.label_Connector06.Location = new System.Drawing.Point(12, 145);
            this.label_Connector06.Name = "label_Connector06";
            this.label_Connector06.Size = new System.Drawing.Size(71, 12);
            this.label_Connector06.TabIndex = 10;
            this.label_Connector06.Text = "コネクター 6";
            // 
            // comboBox_Connector06
            // 
            this.comboBox_Connector06.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector06.FormattingEnabled = true;
            this.comboBox_Connector06.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector06.Location = new System.Drawing.Point(90, 142);
            this.comboBox_Connector06.Name = "comboBox_Connector06";
            this.comboBox_Connector06.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector06.TabIndex = 11;
            // 
            // label_Connector07
            // 
            this.label_Connector07.AutoSize = true;
            this.label_Connector07.Location = new System.Drawing.Point(202, 15);
            this.label_Connector07.Name = "label_Connector07";
            this.label_Connector07.Size = new System.Drawing.Size(71, 12);
            this.label_Connector07.TabIndex = 12;
            this.label_Connector07.Text = "コネクター 7";
            // 
            // comboBox_Connector07
            // 
            this.comboBox_Connector07.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector07.FormattingEnabled = true;
            this.comboBox_Connector07.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector07.Location = new System.Drawing.Point(280, 12);
            this.comboBox_Connector07.Name = "comboBox_Connector07";
            this.comboBox_Connector07.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector07.TabIndex = 13;
            // 
            // label_Connector08
            // 
            this.label_Connector08.AutoSize = true;
            this.label_Connector08.Location = new System.Drawing.Point(202, 41);
            this.label_Connector08.Name = "label_Connector08";
            this.label_Connector08.Size = new System.Drawing.Size(71, 12);
            this.label_Connector08.TabIndex = 14;
            this.label_Connector08.Text = "コネクター 8";
            // 
            // comboBox_Connector08
            // 
            this.comboBox_Connector08.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector08.FormattingEnabled = true;
            this.comboBox_Connector08.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector08.Location = new System.Drawing.Point(280, 38);
            this.comboBox_Connector08.Name = "comboBox_Connector08";
            this.comboBox_Connector08.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector08.TabIndex = 15;
            // 
            // label_Connector09
            // 
            this.label_Connector09.AutoSize = true;
            this.label_Connector09.Location = new System.Drawing.Point(202, 67);
            this.label_Connector09.Name = "label_Connector09";
            this.label_Connector09.Size = new System.Drawing.Size(71, 12);
            this.label_Connector09.TabIndex = 16;
            this.label_Connector09.Text = "コネクター 9";
            // 
            // comboBox_Connector09
            // 
            this.comboBox_Connector09.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector09.FormattingEnabled = true;
            this.comboBox_Connector09.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector09.Location = new System.Drawing.Point(280, 64);
            this.comboBox_Connector09.Name = "comboBox_Connector09";
            this.comboBox_Connector09.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector09.TabIndex = 17;
            // 
            // label_Connector10
            // 
            this.label_Connector10.AutoSize = true;
            this.label_Connector10.Location = new System.Drawing.Point(202, 93);
            this.label_Connector10.Name = "label_Connector10";
            this.label_Connector10.Size = new System.Drawing.Size(77, 12);
            this.label_Connector10.TabIndex = 18;
            this.label_Connector10.Text = "コネクター 10";
            // 
            // comboBox_Connector10
            // 
            this.comboBox_Connector10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector10.FormattingEnabled = true;
            this.comboBox_Connector10.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector10.Location = new System.Drawing.Point(280, 90);
            this.comboBox_Connector10.Name = "comboBox_Connector10";
            this.comboBox_Connector10.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector10.TabIndex = 19;
            // 
            // label_Connector11
            // 
            this.label_Connector11.AutoSize = true;
            this.label_Connector11.Location = new System.Drawing.Point(202, 119);
            this.label_Connector11.Name = "label_Connector11";
            this.label_Connector11.Size = new System.Drawing.Size(77, 12);
            this.label_Connector11.TabIndex = 20;
            this.label_Connector11.Text = "コネクター 11";
            // 
            // comboBox_Connector11
            // 
            this.comboBox_Connector11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector11.FormattingEnabled = true;
            this.comboBox_Connector11.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector11.Location = new System.Drawing.Point(280, 116);
            this.comboBox_Connector11.Name = "comboBox_Connector11";
            this.comboBox_Connector11.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector11.TabIndex = 21;
            // 
            // label_Connector12
            // 
            this.label_Connector12.AutoSize = true;
            this.label_Connector12.Location = new System.Drawing.Point(202, 145);
            this.label_Connector12.Name = "label_Connector12";
            this.label_Connector12.Size = new System.Drawing.Size(77, 12);
            this.label_Connector12.TabIndex = 22;
            this.label_Connector12.Text = "コネクター 12";
            // 
            // comboBox_Connector12
            // 
            this.comboBox_Connector12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Connector12.FormattingEnabled = true;
            this.comboBox_Connector12.Items.AddRange(new object[] {
            "キー無し",
            "キー",
            "スイッチ"});
            this.comboBox_Connector12.Location = new System.Drawing.Point(280, 142);
            this.comboBox_Connector12.Name = "comboBox_Connector12";
            this.comboBox_Connector12.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Connector12.TabIndex = 23;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(224, 174);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 24;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(305, 174);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 25;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // Form_UsbioDeviceSetting
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(392, 209);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.comboBox_Connector12);
            this.Controls.Add(this.label_Connector12);
            this.Controls.Add(this.comboBox_Connector11);
            this.Controls.Add(this.label_Connector11);
            this.Controls.Add(this.comboBox_Connector10);
            this.Controls.Add(this.label_Connector10);
            this.Controls.Add(this.comboBox_Connector09);
            this.Controls.Add(this.label_Connector09);
            this.Controls.Add(this.comboBox_Connector08);
            this.Controls.Add(this.label_Connector08);
            this.Controls.Add(this.comboBox_Connector07);
            this.Controls.Add(this.label_Connector07);
            this.Controls.Add(this.comboBox_Connector06);
            this.Controls.Add(this.label_Connector06);
            this.Controls.Add(this.comboBox_Connector05);
            this.Controls.Add(this.label_Connector05);
            this.Controls.Add(this.comboBox_Connector04);
            this.Controls.Add(this.label_Connector04);
            this.Controls.Add(this.comboBox_Connector03);
            this.Controls.Add(this.label_Connector03);
            this.Controls.Add(this.comboBox_Connector02);
            this.Controls.Add(this.label_Connector02);
            this.Controls.Add(this.comboBox_Connector01);
            this.Controls.Add(this.label_Connector01);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_UsbioDeviceSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "デバイス設定";
            this.Load += new System.EventHandler(this.Form_UsbioDeviceSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_Connector01;
        private System.Windows.Forms.ComboBox comboBox_Connector01;
        private System.Windows.Forms.Label label_Connector02;
        private System.Windows.Forms.ComboBox comboBox_Connector02;
        private System.Windows.Forms.Label label_Connector03;
        private System.Windows.Forms.ComboBox comboBox_Connector03;
        private System.Windows.Forms.Label label_Connector04;
        private System.Windows.Forms.ComboBox comboBox_Connector04;
        private System.Windows.Forms.Label label_Connector05;
        private System.Windows.Forms.ComboBox comboBox_Connector05;
        private System.Windows.Forms.Label label_Connector06;
        private System.Windows.Forms.ComboBox comboBox_Connector06;
        private System.Windows.Forms.Label label_Connector07;
        private System.Windows.Forms.ComboBox comboBox_Connector07;
        private System.Windows.Forms.Label label_Connector08;
        private System.Windows.Forms.ComboBox comboBox_Connector08;
        private System.Windows.Forms.Label label_Connector09;
        private System.Windows.Forms.ComboBox comboBox_Connector09;
        private System.Windows.Forms.Label label_Connector10;
        private System.Windows.Forms.ComboBox comboBox_Connector10;
        private System.Windows.Forms.Label label_Connector11;
        private System.Windows.Forms.ComboBox comboBox_Connector11;
        private System.Windows.Forms.Label label_Connector12;
        private System.Windows.Forms.ComboBox comboBox_Connector12;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
