/*
 * Dialog that edits one Action so that it turns automatic set changing off, turns it on, or
 * toggles it. On load the action is stamped with function 13 and the combo box is filled and set
 * to match Flag01. OK copies the chosen index back into Flag01, derives a display name from it and
 * closes with DialogResult.OK. Cancel closes with DialogResult.Cancel and leaves Flag01 as it was.
 * The caller sets Action before showing the form and reads it after an OK result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MagicKeypad01
{
	/// <summary>
	/// Form_DetailSwitchAutoSetChange の概要の説明です。
	/// </summary>
	public class Form_DetailSwitchAutoSetChange : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_Flag01;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ){
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_Flag01 = new System.Windows.Forms.ComboBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "自動切替の設定";
			// 
			// comboBox_Flag01
			// 
			this.comboBox_Flag01.FormattingEnabled = true;
			this.comboBox_Flag01.Location = new System.Drawing.Point(105, 12);
			this.comboBox_Flag01.Name = "comboBox_Flag01";
			this.comboBox_Flag01.Size = new System.Drawing.Size(104, 20);
			this.comboBox_Flag01.TabIndex = 1;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(74, 50);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 2;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(155, 50);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 3;
			this.button_Cancel.Text = "キャンセル";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// Form_DetailSwitchAutoSetChange
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(237, 80);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.comboBox_Flag01);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_DetailSwitchAutoSetChange";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "詳細 - セット自動切替の設定変更";
			this.Load += new System.EventHandler(this.Form_DetailSwitchAutoSetChange_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.Container components = null;

		public Action Action = new Action();

		public Form_DetailSwitchAutoSetChange() : base()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		private void Form_DetailSwitchAutoSetChange_Load(object sender, System.EventArgs e)
		{
			// Function is overwritten with 13 on every load, whatever the incoming Action held.
			Action.Function = 13;
			RefreshDisplay();
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			ApplySetting();
			// Flag01 has just been copied from the selection, so each of the three combo entries
			// maps to one named case.
			switch(Action.Flag01){
				case 0:
					Action.Name = "セット自動切替(無効)";
					break;
				case 1:
					Action.Name = "セット自動切替(有効)";
					break;
				case 2:
					Action.Name = "セット自動切替(トグル動作)";
					break;
				default:
					Action.Name = "セット自動切替(error)";
					break;
			}
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		private void RefreshDisplay()
		{
			InitComboBox();
		}

		private void ApplySetting()
		{
			// Entries are added in the order 0, 1, 2, so the selected index is stored directly as
			// the flag value.
			Action.Flag01 = comboBox_Flag01.SelectedIndex;
		}

		private void InitComboBox()
		{
			comboBox_Flag01.Items.Clear();
			comboBox_Flag01.Items.Add("無効にする");
			comboBox_Flag01.Items.Add("有効にする");
			comboBox_Flag01.Items.Add("トグル動作");

			comboBox_Flag01.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			
			// An out-of-range flag, for example -1, shows the third entry (index 2).
			if(Action.Flag01 < 0 || Action.Flag01 > 2){
				comboBox_Flag01.SelectedIndex = 2;
			}
			else{
				comboBox_Flag01.SelectedIndex = Action.Flag01;
			}
		}

	}
}
