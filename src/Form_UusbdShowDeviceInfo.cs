/*
 * Device-info dialog for the type 0 USB device. A background thread polls Global.UusbdDevice about
 * every millisecond, calls Init while the device is disconnected, and after each good read
 * rebuilds the list of held key codes. A 50 ms timer redraws the list box from that list on the UI
 * thread, and closing the form aborts the thread.
 */
using System;  
using System.Drawing;  
using System.Windows.Forms;
using System.Threading;
  
namespace MagicKeypad01
{
	/// <summary>
	/// Form_UusbdShowDeviceInfo の概要の説明です。
	/// </summary>
	public class Form_UusbdShowDeviceInfo : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox listBox_KeyList;
		private System.Windows.Forms.Button button_Ok;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Created in Load and aborted in FormClosing; because it is a background thread, it cannot
		/// keep the process alive.
		/// </summary>
		private Thread thread01;

		/// <summary>
		/// 使用されているリソースに後始末をします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナ生成のコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listBox_KeyList = new System.Windows.Forms.ListBox();
			this.button_Ok = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listBox_KeyList
			// 
			this.listBox_KeyList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
																			| System.Windows.Forms.AnchorStyles.Left) 
																			| System.Windows.Forms.AnchorStyles.Right);
			this.listBox_KeyList.FormattingEnabled = true;
			this.listBox_KeyList.ItemHeight = 12;
			this.listBox_KeyList.Location = new System.Drawing.Point(7, 43);
			this.listBox_KeyList.Name = "listBox_KeyList";
			this.listBox_KeyList.Size = new System.Drawing.Size(165, 124);
			this.listBox_KeyList.TabIndex = 0;
			// 
			// button_Ok
			// 
			this.button_Ok.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button_Ok.Location = new System.Drawing.Point(179, 145);
			this.button_Ok.Name = "button_Ok";
			this.button_Ok.Size = new System.Drawing.Size(75, 23);
			this.button_Ok.TabIndex = 1;
			this.button_Ok.Text = "OK";
			this.button_Ok.UseVisualStyleBackColor = true;
			this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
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
			this.label1.Size = new System.Drawing.Size(250, 24);
			this.label1.TabIndex = 2;
			this.label1.Text = "押されているキーが以下にリストされます\r\n同時押しの上限数はUSBテンキーによって決まります";
			// 
			// Form_UusbdShowDeviceInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(259, 173);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_Ok);
			this.Controls.Add(this.listBox_KeyList);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_UusbdShowDeviceInfo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "デバイス設定";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_UusbdShowDeviceInfo_FormClosing);
			this.Load += new System.EventHandler(this.Form_UusbdShowDeviceInfo_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Replaced, not edited, by the polling thread and read by RefreshListbox, both under the
		/// form's lock.
		/// </summary>
		KeyList key = new KeyList();

		public Form_UusbdShowDeviceInfo()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}


		private void Form_UusbdShowDeviceInfo_Load(object sender, System.EventArgs e)
		{
			// データを表示する
			RefreshListbox();
			// The first refresh runs before the thread starts, so the list box opens empty.
			StartThread();
			timer1.Enabled = true;
		}


		private void timer1_Tick(object sender, System.EventArgs e)
		{
		
			// データを表示する
			RefreshListbox();
		}


		private void Form_UusbdShowDeviceInfo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			StopThread();
		}


		private void button_Ok_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}


		///////////////////////////////////////////////////////////////////////////////////////////
		// メインスレッド処理
		///////////////////////////////////////////////////////////////////////////////////////////

		public int StartThread()
		{
			thread01 = new Thread(new ThreadStart(MainThread));
			thread01.IsBackground = true;
			thread01.Start();
			return(0);
		}


		public int StopThread()
		{
			thread01.Abort();
			return(0);
		}


		private void MainThread()
		{
			int[] data;

			while(true)
			{
				if (Global.UusbdDevice.IsDisconnect() == false) 
				{	// 接続済み
					if ( Global.UusbdDevice.RefreshState() == 0 )
					{	// 状態読み取り OK
						data = Global.UusbdDevice.GetKeyCode();
						AddAllKey(data);
					}
				}
				else
				{
					// 未接続
					Global.UusbdDevice.Init();
				}

				// The one-millisecond sleep keeps the loop from spinning at full speed.
				Thread.Sleep(1);
			}
		}


		// 発生したキーコードをすべて登録する
		private int AddAllKey(int[] data)
		{
			// The list is rebuilt on every good read, so it shows only the keys held in the latest
			// poll, not a history. The timer draws it on the UI thread: both hold the lock.
			lock (this)
			{
				key = new KeyList();
				for (int d=0; d<data.Length; d++) 
				{
					key.AddData(data[d]);
				}
				key.Soat();
			}

			return(0);
		}


		private void RefreshListbox()
		{
			listBox_KeyList.Items.Clear();
			lock (this)
			{
				for (int d=0; d<key.GetLength(); d++)
				{
					// Each key code is a row index into UsbkeyTable.Table; columns 0 and 1 of that
					// row are joined with a tab.
					listBox_KeyList.Items.Add( UsbkeyTable.Table[key.GetData(d),0] + "\t" + UsbkeyTable.Table[key.GetData(d),1] ) ;
				}
			}
		}


	}
}
