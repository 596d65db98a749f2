/*
 * Main window of the keypad program. It owns the MagicKeypad instance and shares it and itself
 * through Global. Its menus stop the keypad's worker threads, run a settings dialog modally, then
 * start the threads again. Load refuses a second instance, loads settings, initializes the device,
 * restores the window geometry and starts the main loop; closing stops the loop, frees the sound
 * objects and saves the geometry. A 30 ms timer shows the connection state or the active sequence
 * set in the status bar. PlaySound is reached from other threads through the static PlaySoundTest
 * delegate and plays one sound file at a time with DirectSound on the UI thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Microsoft.DirectX.DirectSound;


namespace MagicKeypad01
{
	/// <summary>
	/// Form_Main の概要の説明です。
	/// </summary>
	public class Form_Main : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.MenuItem menuItem_Tool;
		private System.Windows.Forms.MenuItem menuItem_SequenceSetting;
		private System.Windows.Forms.MenuItem menuItem_DeviceSetting;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem_ShowDeviceInfo;
		private System.Windows.Forms.MenuItem menuItem_AutoSetChangeSetting;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem_GeneralSetting;
		
		/// <summary>
		/// Kept in a static field so the Mutex object stays reachable, and its ownership held, for
		/// the whole life of the process.
		/// </summary>
		private static System.Threading.Mutex _mutex;		// mutexを追加

		/// <summary>
		/// Signature shared by PlaySound and PlaySoundTest: flag 1 stops the current sound, 2 loops
		/// it, and any other value plays it once; volume and pan go unchanged to the DirectSound
		/// buffer.
		/// </summary>
		public delegate void MyDelegate(string filename, int flag, int volume, int pan);
		/// <summary>
		/// Assigned in Load, so callers on other threads can request a sound without a reference to
		/// the form; it is null until then.
		/// </summary>
		public static MyDelegate PlaySoundTest;
		/// <summary>
		/// Only one device and one buffer exist at a time; each new sound replaces both, so
		/// starting a sound ends the previous one.
		/// </summary>
		private Device device;
		private SecondaryBuffer buffer;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
			this.menuItem_Tool = new System.Windows.Forms.MenuItem();
			this.menuItem_SequenceSetting = new System.Windows.Forms.MenuItem();
			this.menuItem_AutoSetChangeSetting = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_GeneralSetting = new System.Windows.Forms.MenuItem();
			this.menuItem_DeviceSetting = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem_ShowDeviceInfo = new System.Windows.Forms.MenuItem();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			System.Windows.Forms.MainMenu mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_Tool,
            this.menuItem1});
			// 
			// menuItem_Tool
			// 
			this.menuItem_Tool.Index = 0;
			this.menuItem_Tool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_SequenceSetting,
            this.menuItem_AutoSetChangeSetting});
			this.menuItem_Tool.Text = "シーケンス(&S)";
			// 
			// menuItem_SequenceSetting
			// 
			this.menuItem_SequenceSetting.Index = 0;
			this.menuItem_SequenceSetting.Text = "シーケンス設定(&S)";
			this.menuItem_SequenceSetting.Click += new System.EventHandler(this.MenuItem_SequenceSetting_Click);
			// 
			// menuItem_AutoSetChangeSetting
			// 
			this.menuItem_AutoSetChangeSetting.Index = 1;
			this.menuItem_AutoSetChangeSetting.Text = "セット自動切替設定(&A)";
			this.menuItem_AutoSetChangeSetting.Click += new System.EventHandler(this.menuItem_AutoSetChangeSetting_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_GeneralSetting,
            this.menuItem_DeviceSetting,
            this.menuItem4,
            this.menuItem_ShowDeviceInfo});
			this.menuItem1.Text = "ツール(&T)";
			// 
			// menuItem_GeneralSetting
			// 
			this.menuItem_GeneralSetting.Index = 0;
			this.menuItem_GeneralSetting.Text = "基本設定(&S)";
			this.menuItem_GeneralSetting.Click += new System.EventHandler(this.menuItem_GeneralSetting_Click);
			// 
			// menuItem_DeviceSetting
			// 
			this.menuItem_DeviceSetting.Index = 1;
			this.menuItem_DeviceSetting.Text = "デバイス設定(&D)";
			this.menuItem_DeviceSetting.Click += new System.EventHandler(this.MenuItem_DeviceSetting_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// menuItem_ShowDeviceInfo
			// 
			this.menuItem_ShowDeviceInfo.Index = 3;
			this.menuItem_ShowDeviceInfo.Text = "デバイス情報の表示(&I)";
			this.menuItem_ShowDeviceInfo.Click += new System.EventHandler(this.MenuItem_ShowDeviceInfo_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 30;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(65, 5);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(20, 20);
			this.button1.TabIndex = 1;
			this.button1.Tag = "0";
			this.button1.Text = "1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 123);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(292, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 5;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(101, 17);
			this.toolStripStatusLabel1.Text = "Active Sequence : ";
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "PedalController";
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// Form_Main
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 145);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = mainMenu;
			this.MinimumSize = new System.Drawing.Size(200, 100);
			this.Name = "Form_Main";
			this.Text = "MPK";
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The single keypad engine for this window; the constructor shares it through Global.mkp.
		/// </summary>
		MagicKeypad keypad = new MagicKeypad();

		public Form_Main()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Set before Load runs, so other classes can reach the engine and this window through
			// Global.
			Global.mkp = keypad;
			Global.mainWindow = this;
		}

		/// <summary>
		/// Let other classes open the sequence dialog or restore the window as if the menu item or
		/// the tray icon had been used.
		/// </summary>
		public void openSequenceSetting() { MenuItem_SequenceSetting_Click(this, EventArgs.Empty); }
		public void ShowMainForm() { notifyIcon1_DoubleClick(this, EventArgs.Empty); }



		///////////////////////////////////////////////////////////////////////////////////////////
		// ここからイベント処理
		/////////////////////////////////////////////////////////////////////////////////////////// 

		///////////////////////////////////////////////////////////////////////////////////////////
		// テスト用ボタン
		///////////////////////////////////////////////////////////////////////////////////////////

		private void button1_Click(object sender, System.EventArgs e)
		{

		}


		///////////////////////////////////////////////////////////////////////////////////////////
		// フォーム
		///////////////////////////////////////////////////////////////////////////////////////////

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// スレッド間通信用デリゲート
			PlaySoundTest = new MyDelegate(PlaySound);
			
			// 多重起動を禁止
			CheckMutex();
			
			// 設定を読み込む
			keypad.LoadSetting();

			// デバイスを初期化する
			keypad.DeviceInitialize();

			// フォームのタイトルを設定する
			this.Text = "MagicKeyPad 0.273 " + keypad.GetDeviceName();		// beta
			this.Text = "MKP debug 0.273 08021501 " + keypad.GetDeviceName();	// debug
			notifyIcon1.Text = this.Text;

			keypad.ResetPreviousSequenceSet();

			// 表示位置、サイズを復元する
			this.Left = Global.Setting.WindowPosX;
			this.Top = Global.Setting.WindowPosY;
			this.Width = Global.Setting.WindowWidth;
			this.Height = Global.Setting.WindowHeight;
			// Settings are loaded above, so these values come from the saved settings; FormClosing
			// stores them only while the window is Normal.
			if (Global.Setting.MinimizedAtStartup == 1) 
			{	// 起動時に最小化
				WindowState = FormWindowState.Minimized;
			}

			// The status timer starts only after the device is initialized, since each tick
			// queries the keypad's connection and active set.
			timer1.Enabled = true;
			label1.Text = "";

			// The keypad's main loop starts last, once settings, device and window are ready.
			keypad.StartMain();
		}


		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// スレッド停止
			keypad.StopMain();

			// The sound objects are released here because Dispose frees only the designer
			// components.
			if( buffer != null )
			{
				buffer.Dispose();
			}
			if( device != null )
			{
				device.Dispose();
			}

			// ウィンドウの表示位置とサイズを保存する
			if (WindowState == FormWindowState.Normal)
			{
				// Geometry is saved only in the Normal state, so a minimized or maximized window
				// does not overwrite the restored size and position.
				Global.Setting.WindowPosX = this.Left;
				Global.Setting.WindowPosY = this.Top;
				Global.Setting.WindowWidth = this.Size.Width;
				Global.Setting.WindowHeight = this.Size.Height;
				Global.Setting.Save();
			}

		}


		/// <summary>
		/// Runs every 30 ms on the UI thread. A connection value of 1 shows the no-USB-device
		/// error; any other value shows the active sequence set number.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// ステータスバー
			if (keypad.GetDeviceConnection() == 1)
			{	// 接続されていない
				toolStripStatusLabel1.Text = "エラー : USBデバイスが見つかりません ";
			} 
			else
			{	// スレッド実行中
				toolStripStatusLabel1.Text = "シーケンスセット : " + keypad.GetActiveSequenceSet().ToString();
			}
		}



		///////////////////////////////////////////////////////////////////////////////////////////
		// ウィンドウサイズ変更
		///////////////////////////////////////////////////////////////////////////////////////////

		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
		{
			// Show undoes the Hide that RefreshDisplay performs when minimizing without a taskbar
			// button; the two settings below match RefreshDisplay's normal-state branch.
			this.Show();
			WindowState = FormWindowState.Normal;

			// 設定に応じてタスクバーの表示を切り替える
			if (Global.Setting.ShowInTaskbar == 1) 
			{	// On
				ShowInTaskbar = true; //タスクバーに表示
			}
			else
			{	// Off
				ShowInTaskbar = false;	//タスクバーに表示しない
			}

			// 設定に応じてタスクトレイの表示を切り替える
			if (Global.Setting.ShowInTasktray == 1)
			{	// On
				notifyIcon1.Visible = true;	//通知領域に表示
			} 
			else 
			{	// Off
				notifyIcon1.Visible = false;	//通知領域に表示しない
			}
		}


		private void Form1_Resize(object sender, System.EventArgs e)
		{
			//ウィンドウの表示状態に応じて表示を切替える
			RefreshDisplay();
		}



		///////////////////////////////////////////////////////////////////////////////////////////
		// メニュー
		///////////////////////////////////////////////////////////////////////////////////////////

		private void MenuItem_SequenceSetting_Click(object sender, System.EventArgs e)
		{
			// スレッド停止
			keypad.StopMain();

			// The main loop is stopped above while the dialog edits sequences, and it is restarted
			// after the result is applied.
			Form_SequenceSetting f = new Form_SequenceSetting();
			f.ActiveSequenceSet = keypad.GetActiveSequenceSet();
			// Device type 0 supplies its own key list; type -1 always gets twelve fixed keys
			// labelled 0 to B; any other type leaves the dialog's list as created.
			if (keypad.GetDeviceType() == 0)
			{
				f.key.Load(keypad.GetKeylist());
			}
			else if (keypad.GetDeviceType() == -1)
			{
				f.key.Load("0,1,2,3,4,5,6,7,8,9,A,B");
			} 
			f.DeviceType = keypad.GetDeviceType();
			f.ShowDialog(this);

			// The set chosen in the dialog is applied whichever button closed it, and the
			// previous-set record is reset first.
			keypad.ResetPreviousSequenceSet();
			keypad.SetActiveSequenceSet(f.ActiveSequenceSet);
			f.Dispose();

			// スレッド開始
			keypad.StartMain();
		}


		private void menuItem_AutoSetChangeSetting_Click(object sender, System.EventArgs e)
		{
			// スレッド停止
			keypad.StopMisc();
			// Clearing this flag is paired with StopMisc, and both are restored only after the
			// dialog closes.
			Global.UusbdRunning = false;

			Form_AutoSetChangeSetting f = new Form_AutoSetChangeSetting();
			f.ShowDialog(this);
			f.Dispose();

			// スレッド開始
			Global.UusbdRunning = true;
			keypad.StartMisc();
		}


		private void menuItem_GeneralSetting_Click(object sender, System.EventArgs e)
		{
			Form_GeneralSetting f = new Form_GeneralSetting();
			f.ShowDialog(this);
			f.Dispose();

			//ウィンドウの表示状態に応じて表示を切替える
			RefreshDisplay();
		}


		private void MenuItem_DeviceSetting_Click(object sender, System.EventArgs e)
		{
			// For type 0 devices the key list is edited with shared device polling paused. Changes
			// are applied and saved only on OK, and the active sequence set is then loaded again
			// so it uses the new list.
			if (keypad.GetDeviceType() == 0)
			{
				Form_UusbdDeviceSetting f = new Form_UusbdDeviceSetting();
				Global.UusbdRunning = false;

				f.SetKeylist(keypad.GetKeylist());
				f.ShowDialog(this);
				if (f.DialogResult == DialogResult.OK)
				{
					keypad.SetKeylist(f.GetKeylist());
					keypad.SaveGeneralSetting();
					keypad.LoadSequenceSet(keypad.GetActiveSequenceSet());
				}
				f.Dispose();

				Global.UusbdRunning = true;
			}
			else if(keypad.GetDeviceType() == -1)
			{
				// Type -1 devices have twelve channels; each channel's device type is copied into
				// the dialog and copied back only on OK.
				Form_UsbioDeviceSetting f = new Form_UsbioDeviceSetting();

				for (int i=0; i<12; i++)
				{
					f.DeviceType[i] = keypad.GetUsbioDeviceType(i);
				}

				f.ShowDialog(this);
				if (f.DialogResult == DialogResult.OK)
				{
					for (int i=0; i<12; i++)
					{
						keypad.SetUsbioDeviceType(i, f.DeviceType[i]);
					}
					keypad.SaveGeneralSetting();
				}
				f.Dispose();
			}
		}


		private void MenuItem_ShowDeviceInfo_Click(object sender, System.EventArgs e)
		{

			// Type 0 only pauses polling through the flag, because the info dialog reads the same
			// Global device on its own thread. Type -1 stops the main loop instead and initializes
			// the device again before restarting it.
			if (keypad.GetDeviceType() == 0)
			{
				Form_UusbdShowDeviceInfo f = new Form_UusbdShowDeviceInfo();
				Global.UusbdRunning = false;

				f.ShowDialog(this);
				f.Dispose();

				Global.UusbdRunning = true;
			}
			else if (keypad.GetDeviceType() == -1)
			{
				keypad.StopMain();
				
				Form_UsbioShowDeviceInfo f = new Form_UsbioShowDeviceInfo();
				f.DeviceNumber = keypad.GetUsbioDeviceNum();
					
				f.ShowDialog(this);

				f.Dispose();

				keypad.DeviceInitialize();	// 2008/08/20 ボタン連動出来るよう変更
				keypad.StartMain();
			}
		}


		/// <summary>
		/// Called from Resize and after the general settings dialog. A minimized window uses the
		/// Min settings, and if it gets no taskbar button it is also hidden;
		/// notifyIcon1_DoubleClick shows it again.
		/// </summary>
		private void RefreshDisplay()
		{
			// ウィンドウの最小化、通常化に応じてアイコンの位置を切り替える
			if (WindowState == FormWindowState.Minimized)
			{
				//最小化
				if (Global.Setting.MinShowInTaskbar == 1) 
				{
					ShowInTaskbar = true; //タスクバーに表示
				}
				else
				{
					ShowInTaskbar = false;	//タスクバーに表示しない
					this.Hide();
				}

				if (Global.Setting.MinShowInTasktray == 1) 
				{
					notifyIcon1.Visible = true;	//通知領域に表示
				} 
				else 
				{
					notifyIcon1.Visible = false;	//通知領域に表示しない
				}
			} 
			else 
			{
				//通常(最大化も)
				// 設定に応じてタスクバーの表示を切り替える
				if (Global.Setting.ShowInTaskbar == 1) 
				{	// On
					ShowInTaskbar = true; //タスクバーに表示
				} 
				else 
				{	// Off
					ShowInTaskbar = false;	//タスクバーに表示しない
				}

				// 設定に応じてタスクトレイの表示を切り替える
				if (Global.Setting.ShowInTasktray == 1)
				{	// On
					notifyIcon1.Visible = true;	//通知領域に表示
				} 
				else 
				{	// Off
					notifyIcon1.Visible = false;	//通知領域に表示しない
				}
			}
		}



		///////////////////////////////////////////////////////////////////////////////////////////
		// 多重起動防止
		//   Mutexクラスコンストラクタの2引数に自分のEXEのパスの\を|に置き換えたものを渡す
		///////////////////////////////////////////////////////////////////////////////////////////

		private void CheckMutex()
		{
			// The name is the program folder with each backslash turned into '|', since a
			// backslash in a kernel object name acts as a namespace separator; copies started from
			// different folders therefore do not block each other.
			_mutex = new Mutex(false,Application.StartupPath.Replace('\\','|'));
			// A zero timeout tests without waiting; false means another instance owns the mutex.
			// The process ends here, before Load reads the settings, starts the device or saves
			// anything on closing.
			if(!_mutex.WaitOne(0,false))
			{
				Environment.Exit(0);
			}
		}

		///////////////////////////////////////////////////////////////////////////////////////////
		// 再生処理
		///////////////////////////////////////////////////////////////////////////////////////////

		public void PlaySound(string filename, int flag, int volume, int pan)
		{
			// Calls from other threads are passed to the UI thread with Invoke, which waits until
			// the sound has been started or stopped; the device's cooperative level is set against
			// this form.
			if( this.InvokeRequired ) 
			{
				MyDelegate d = new MyDelegate(PlaySound);
				this.Invoke(d, new object[]{filename, flag, volume, pan} );
				return;
			}

			if ( flag == 1 ) 
			{
		   	    // ストップ
				if ( buffer != null ) {
					buffer.Stop();
				}
		    } 
			else 
			{
				// The previous sound's buffer and device are released before they are replaced.
				if( buffer != null )
				{
					buffer.Dispose();
					buffer = null;
				}
				if( device != null )
				{
					device.Dispose();
				}
   		        // A fresh device is made for every sound. The buffer has volume and pan control
   		        // and global focus, so it stays audible while another window has focus.
   		        device = new Device();
        		device.SetCooperativeLevel( this, CooperativeLevel.Normal );
		        BufferDescription desc = new BufferDescription();
        		desc.GlobalFocus = true;
        		desc.ControlEffects = false;
				desc.ControlVolume = true;
				desc.ControlPan = true;

				try 
				{
			        // If the file cannot be loaded, this constructor throws and buffer stays null,
			        // so a later stop request does nothing; the exception is discarded.
			        buffer = new SecondaryBuffer( filename, desc, device );
					buffer.SetCurrentPosition(0);

					buffer.Volume = volume;
					buffer.Pan = pan;

					// Example: flag 2 loops until a call with flag 1 or a new sound arrives, while
					// flag 0 or 3 plays the file once.
					if ( flag == 2 ) 
					{
						// ループ再生
						buffer.Play(0, BufferPlayFlags.Looping);
					} 
					else 
					{
						// 1回のみ
						buffer.Play(0, BufferPlayFlags.Default);
					}
				}
				catch (Exception)
				{	// 不正なファイルが指定されたとき
				}
			}
		}
	}
}
