/*
 * Borderless floating window that shows the active sequence set's name and can be dragged with the
 * left mouse button. Its right-click menu lets the user switch sets, toggle automatic set
 * changing, restore the main window, close itself or exit. Size, position, topmost flag and colors
 * come from Global.Setting on load, and the color setters write their values back into the same
 * settings as "R,G,B" strings. The menu is rebuilt every time it pops up, so it reflects the
 * current set list and settings. SetText and SetTopMost re-invoke themselves on the UI thread, so
 * the background threads in MagicKeypadOld can call them.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MagicKeypad01
{
	public class Form_InfoWindow : System.Windows.Forms.Form
	{
		#region Win32 API定義

		// メッセージ
		private const uint WM_SYSCOMMAND    = 0x112;

		// メッセージの引数
		private const uint SC_MOVE          = 0xF010;

		// API
		[DllImport("user32.dll")]
		private static extern bool ReleaseCapture();
		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		#endregion

		public delegate void SetTextDelegate(string str);
		public delegate void SetTopMostDelegate();

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.ContextMenu contextMenu_Info;
		private System.Windows.Forms.Label label_Info;
		private System.Windows.Forms.Panel panel1;

		public Form_InfoWindow()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		#region マウスでフォームを動かす

		private void Control_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only the left button drags; the right button is left to open the context menu.
			if(e.Button != MouseButtons.Left){ return; }
			ReleaseCapture();
			// ReleaseCapture frees the mouse, and WM_SYSCOMMAND with SC_MOVE|0x02 (0xF012) starts
			// the system move loop, so dragging the label or the form moves the borderless window.
			SendMessage(Handle, WM_SYSCOMMAND, (IntPtr) (SC_MOVE | 0x02), IntPtr.Zero);
		}

		#endregion

		private void Form_InfoWindow_Load(object sender, System.EventArgs e)
		{
			this.Width = Global.Setting.InfoWindowWidth;
			this.Height = Global.Setting.InfoWindowHeight;
			this.Left = Global.Setting.InfoWindowPosX;
			this.Top = Global.Setting.InfoWindowPosY;

			ContextMenu = contextMenu_Info;
			if(Global.Setting.InfoWinTopMost == 1){
				TopMost = true;
			}
			// The colors are parsed from settings and passed through the setters, which store the
			// same values back.
			SetBackColor(GetColorFromString(Global.Setting.InfoWinBackColor));
			SetForeColor(GetColorFromString(Global.Setting.InfoWinForeColor));
			// Shows the name held by the engine at load; later changes arrive through SetText.
			SetText(Global.mkp.GetActiveSequenceSet());
		}

		private void contextMenu_Info_Popup(object sender, System.EventArgs e)
		{
			RefreshContextMenu();
		}

		private void RefreshContextMenu()
		{
			// Cleared first so each popup builds the items anew from the current set names and
			// settings.
			contextMenu_Info.MenuItems.Clear();
			// Sequence setting name
			object[] sequenceSetName = SequenceFileIO.GetSequenceSetNames();
			foreach(string name in sequenceSetName){
				MenuItem temp = new MenuItem(name, new System.EventHandler(menuItem_SequenceName_Click));
				temp.RadioCheck = true;
				// The active set is found by name comparison; RadioCheck draws its check as a
				// radio dot.
				if(name == Global.mkp.GetActiveSequenceSet()){
					temp.Checked = true;
				}
				contextMenu_Info.MenuItems.Add(temp);
			}
			contextMenu_Info.MenuItems.Add(new MenuItem("-"));
			contextMenu_Info.MenuItems.Add(new MenuItem("シーケンス設定", new System.EventHandler(menuItem_SequenceSetting_Click)));
			contextMenu_Info.MenuItems.Add(new MenuItem("セット自動切替を使用", new System.EventHandler(menuItem_EnableAutoChange_Click)));
			if(Global.Setting.EnableAutoSetChange == 1){
				// Count-1 addresses the item added just above.
				contextMenu_Info.MenuItems[contextMenu_Info.MenuItems.Count-1].Checked = true;
			}
			contextMenu_Info.MenuItems.Add(new MenuItem("タスクトレイから出す", new System.EventHandler(menuItem_ShowMainForm)));
			// Restoring the main form is only offered while the main window is minimized.
			if(!(Global.mainWindow.WindowState == System.Windows.Forms.FormWindowState.Minimized)){
				contextMenu_Info.MenuItems[contextMenu_Info.MenuItems.Count-1].Enabled = false;
			}
			contextMenu_Info.MenuItems.Add(new MenuItem("-"));
			contextMenu_Info.MenuItems.Add(new MenuItem("情報ウィンドウを閉じる"));
				// Close and exit each sit in a submenu, so a single click on the top-level item
				// does not trigger them.
				contextMenu_Info.MenuItems[contextMenu_Info.MenuItems.Count-1].MenuItems.Add(new MenuItem("閉じる", menuItem_Close_click));
			contextMenu_Info.MenuItems.Add(new MenuItem("MagicKeypadを終了"));
				contextMenu_Info.MenuItems[contextMenu_Info.MenuItems.Count-1].MenuItems.Add(new MenuItem("終了", menuItem_Exit_Click));
		}

		private void menuItem_SequenceSetting_Click(object sender, System.EventArgs e)
		{
			Global.mainWindow.openSequenceSetting();
		}

		private void menuItem_EnableAutoChange_Click(object sender, System.EventArgs e)
		{
			if(Global.Setting.EnableAutoSetChange == 1){
				Global.Setting.EnableAutoSetChange = 0;
			}
			else{
				Global.Setting.EnableAutoSetChange = 1;
			}
		}

		private void menuItem_SequenceName_Click(object sender, System.EventArgs e)
		{
			// Items were built from the set names, so the clicked item's text is the set to
			// activate.
			Global.mkp.SetActiveSequenceSet(((MenuItem)sender).Text);
		}

		private void menuItem_ShowMainForm(object sender, System.EventArgs e)
		{
			Global.mainWindow.ShowMainForm();
		}

		private void menuItem_Close_click(object sender, System.EventArgs e)
		{
			// EnableInfoWindow is cleared before closing, so the setting matches the closed
			// window.
			Global.Setting.EnableInfoWindow = 0;
			Close();
		}

		private void menuItem_Exit_Click(object sender, System.EventArgs e)
		{
			Global.mainWindow.Close();
		}

		#region 他スレッドからの情報ウィンドウ操作のためのpublic method

		public void SetText(string str)
		{
			// When called off the UI thread, it re-enters itself through a synchronous Invoke and
			// then takes the else branch on the UI thread.
			if(InvokeRequired){
				Invoke(new SetTextDelegate(SetText), new object[] {str});
			}
			else{
				label_Info.Text = str;
			}
		}

		public void SetTopMost()
		{
			if(InvokeRequired){
				Invoke(new SetTopMostDelegate(SetTopMost));
			}
			else{
				TopMost = true;
			}
		}

		public void SetForeColor(System.Drawing.Color color)
		{
			panel1.ForeColor = color;
			label_Info.ForeColor = color;
			// Stored as decimal components, for example "255,255,225", the format
			// GetColorFromString reads back.
			Global.Setting.InfoWinForeColor = color.R.ToString()+","+color.G.ToString()+","+color.B.ToString();
		}

		public void SetBackColor(System.Drawing.Color color)
		{
			panel1.BackColor = color;
			label_Info.BackColor = color;
			Global.Setting.InfoWinBackColor = color.R.ToString()+","+color.G.ToString()+","+color.B.ToString();
		}

		public System.Drawing.Color GetColorFromString(string str)
		{
			// Reads the first three comma-separated integers; "0,128,255" gives R=0, G=128, B=255
			// with full alpha.
			string[] pReturnArray = str.Split(',');
			return Color.FromArgb(System.Convert.ToInt32(pReturnArray[0]), Convert.ToInt32(pReturnArray[1]), System.Convert.ToInt32(pReturnArray[2]));
		}
		#endregion

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.contextMenu_Info = new System.Windows.Forms.ContextMenu();
			this.label_Info = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// contextMenu_Info
			// 
			this.contextMenu_Info.Popup += new System.EventHandler(this.contextMenu_Info_Popup);
			// 
			// label_Info
			// 
			this.label_Info.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
			this.label_Info.BackColor = System.Drawing.SystemColors.Info;
			this.label_Info.Location = new System.Drawing.Point(3, 3);
			this.label_Info.Name = "label_Info";
			this.label_Info.Size = new System.Drawing.Size(94, 19);
			this.label_Info.TabIndex = 0;
			this.label_Info.Text = "label1";
			this.label_Info.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
			// 
			// panel1
			// 
			this.panel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right);
			this.panel1.BackColor = System.Drawing.SystemColors.Info;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(100, 25);
			this.panel1.TabIndex = 1;
			// 
			// Form_InfoWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(100, 25);
			this.Controls.Add(this.label_Info);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_InfoWindow";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MKP_InfoWindow";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
			this.Load += new System.EventHandler(this.Form_InfoWindow_Load);
			this.ResumeLayout(false);

		}
	}
}
