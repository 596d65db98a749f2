namespace MagicKeypad01
{
    partial class Form_GeneralSetting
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
            this.checkBox_ShowInTaskbar = new System.Windows.Forms.CheckBox();
            this.checkBox_ShowInTasktray = new System.Windows.Forms.CheckBox();
            this.checkBox_MinShowInTaskbar = new System.Windows.Forms.CheckBox();
            this.checkBox_MinShowInTasktray = new System.Windows.Forms.CheckBox();
            this.checkBox_MinimizedAtStartup = new System.Windows.Forms.CheckBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBox_ShowInTaskbar
            // 
            this.checkBox_ShowInTaskbar.AutoSize = true;
            this.checkBox_ShowInTaskbar.Location = new System.Drawing.Point(12, 12);
            this.checkBox_ShowInTaskbar.Name = "checkBox_ShowInTaskbar";
            this.checkBox_ShowInTaskbar.Size = new System.Drawing.Size(144, 16);
            this.checkBox_ShowInTaskbar.TabIndex = 0;
            this.checkBox_ShowInTaskbar.Text = "通常時タスクバーに表示";
            this.checkBox_ShowInTaskbar.UseVisualStyleBackColor = true;
            // 
            // checkBox_ShowInTasktray
            // 
            this.checkBox_ShowInTasktray.AutoSize = true;
            this.checkBox_ShowInTasktray.Location = new System.Drawing.Point(12, 34);
            this.checkBox_ShowInTasktray.Name = "checkBox_ShowInTasktray";
            this.checkBox_ShowInTasktray.Size = new System.Drawing.Size(150, 16);
            this.checkBox_ShowInTasktray.TabIndex = 1;
            this.checkBox_ShowInTasktray.Text = "通常時タスクトレイに表示";
            this.checkBox_ShowInTasktray.UseVisualStyleBackColor = true;
            // 
            // checkBox_MinShowInTaskbar
            // 
            this.checkBox_MinShowInTaskbar.AutoSize = true;
            this.checkBox_MinShowInTaskbar.Location = new System.Drawing.Point(12, 56);
            this.checkBox_MinShowInTaskbar.Name = "checkBox_MinShowInTaskbar";
            this.checkBox_MinShowInTaskbar.Size = new System.Drawing.Size(156, 16);
            this.checkBox_MinShowInTaskbar.TabIndex = 2;
            this.checkBox_MinShowInTaskbar.Text = "最小化時タスクバーに表示";
            this.checkBox_MinShowInTaskbar.UseVisualStyleBackColor = true;
            // 
            // checkBox_MinShowInTasktray
            // 
            this.checkBox_MinShowInTasktray.AutoSize = true;
            this.checkBox_MinShowInTasktray.Location = new System.Drawing.Point(12, 78);
            this.checkBox_MinShowInTasktray.Name = "checkBox_MinShowInTasktray";
            this.checkBox_MinShowInTasktray.Size = new System.Drawing.Size(162, 16);
            this.checkBox_MinShowInTasktray.TabIndex = 3;
            this.checkBox_MinShowInTasktray.Text = "最小化時タスクトレイに表示";
            this.checkBox_MinShowInTasktray.UseVisualStyleBackColor = true;
            // 
            // checkBox_MinimizedAtStartup
            // 
            this.checkBox_MinimizedAtStartup.AutoSize = true;
            this.checkBox_MinimizedAtStartup.Location = new System.Drawing.Point(12, 100);
            this.checkBox_MinimizedAtStartup.Name = "checkBox_MinimizedAtStartup";
            this.checkBox_MinimizedAtStartup.Size = new System.Drawing.Size(102, 16);
            this.checkBox_MinimizedAtStartup.TabIndex = 4;
            this.checkBox_MinimizedAtStartup.Text = "起動時に最小化";
            this.checkBox_MinimizedAtStartup.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(97, 126);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(178, 126);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // Form_GeneralSetting
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(262, 157);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_MinimizedAtStartup);
            this.Controls.Add(this.checkBox_MinShowInTasktray);
            this.Controls.Add(this.checkBox_MinShowInTaskbar);
            this.Controls.Add(this.checkBox_ShowInTasktray);
            this.Controls.Add(this.checkBox_ShowInTaskbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_GeneralSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "基本設定";
            this.Load += new System.EventHandler(this.Form_GeneralSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBox_ShowInTaskbar;
        private System.Windows.Forms.CheckBox checkBox_ShowInTasktray;
        private System.Windows.Forms.CheckBox checkBox_MinShowInTaskbar;
        private System.Windows.Forms.CheckBox checkBox_MinShowInTasktray;
        private System.Windows.Forms.CheckBox checkBox_MinimizedAtStartup;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
