/*
 * Edits one ProcessInfo as an automatic-switch condition: on load it fills the condition and
 * sequence-set combo boxes, shows the current values and starts a background thread that polls
 * Global.UusbdDevice. When the device reports any key, the thread captures the active process name
 * and title into shared fields under a lock on the form and raises the update flag. A UI timer
 * copies those fields into the text boxes and clears the flag. OK writes every control back into
 * the same ProcessInfo instance; closing the form aborts the polling thread.
 */
using System;
using System.Threading;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace MagicKeypad01
{
	public class Form_EditProcessInfo : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_ProcessName;
		private System.Windows.Forms.ComboBox comboBox_ConditionName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_ProcessTitle;
		private System.Windows.Forms.ComboBox comboBox_ConditionTitle;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_InfoName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBox_TargetSequenceSet;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label5;

		//自動切替え条件情報
		private	ProcessInfo	targetInfo			= new ProcessInfo();

		//スレッド
		private Thread			thread01;
		/// <summary>
		/// Written by the polling thread and read by the UI timer, both under a lock on the form,
		/// so the timer only copies a completed pair.
		/// </summary>
		private string			processName			= "";
		private string			processTitle		= "";
		/// <summary>
		/// Set by the polling thread on each capture and cleared by the timer after copying;
		/// several captures between two ticks overwrite each other, so only the latest pair is
		/// shown.
		/// </summary>
		private bool			update				= false;

		//フォームが破棄される時に、使われているリソースを全て破棄します。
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

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_ProcessName = new System.Windows.Forms.TextBox();
			this.comboBox_ConditionName = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_ProcessTitle = new System.Windows.Forms.TextBox();
			this.comboBox_ConditionTitle = new System.Windows.Forms.ComboBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_InfoName = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBox_TargetSequenceSet = new System.Windows.Forms.ComboBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(31, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "プロセス名";
			// 
			// textBox_ProcessName
			// 
			this.textBox_ProcessName.Location = new System.Drawing.Point(90, 31);
			this.textBox_ProcessName.Name = "textBox_ProcessName";
			this.textBox_ProcessName.Size = new System.Drawing.Size(103, 19);
			this.textBox_ProcessName.TabIndex = 2;
			// 
			// comboBox_ConditionName
			// 
			this.comboBox_ConditionName.FormattingEnabled = true;
			this.comboBox_ConditionName.Location = new System.Drawing.Point(199, 30);
			this.comboBox_ConditionName.Name = "comboBox_ConditionName";
			this.comboBox_ConditionName.Size = new System.Drawing.Size(98, 20);
			this.comboBox_ConditionName.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(45, 59);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "タイトル";
			// 
			// textBox_ProcessTitle
			// 
			this.textBox_ProcessTitle.Location = new System.Drawing.Point(90, 56);
			this.textBox_ProcessTitle.Name = "textBox_ProcessTitle";
			this.textBox_ProcessTitle.Size = new System.Drawing.Size(103, 19);
			this.textBox_ProcessTitle.TabIndex = 4;
			// 
			// comboBox_ConditionTitle
			// 
			this.comboBox_ConditionTitle.FormattingEnabled = true;
			this.comboBox_ConditionTitle.Location = new System.Drawing.Point(199, 55);
			this.comboBox_ConditionTitle.Name = "comboBox_ConditionTitle";
			this.comboBox_ConditionTitle.Size = new System.Drawing.Size(98, 20);
			this.comboBox_ConditionTitle.TabIndex = 5;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(141, 140);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 6;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(222, 140);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 7;
			this.button_Cancel.Text = "キャンセル";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(31, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 8;
			this.label3.Text = "設定名称";
			// 
			// textBox_InfoName
			// 
			this.textBox_InfoName.Location = new System.Drawing.Point(90, 6);
			this.textBox_InfoName.Name = "textBox_InfoName";
			this.textBox_InfoName.Size = new System.Drawing.Size(163, 19);
			this.textBox_InfoName.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(7, 84);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(77, 12);
			this.label4.TabIndex = 9;
			this.label4.Text = "シーケンスセット";
			// 
			// comboBox_TargetSequenceSet
			// 
			this.comboBox_TargetSequenceSet.FormattingEnabled = true;
			this.comboBox_TargetSequenceSet.Location = new System.Drawing.Point(90, 81);
			this.comboBox_TargetSequenceSet.Name = "comboBox_TargetSequenceSet";
			this.comboBox_TargetSequenceSet.Size = new System.Drawing.Size(207, 20);
			this.comboBox_TargetSequenceSet.TabIndex = 10;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(13, 113);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(203, 24);
			this.label5.TabIndex = 11;
			this.label5.Text = "USBデバイスのいずれかのキーを押すと\r\nアクティブなプロセスの情報がコピーされます";
			// 
			// Form_EditProcessInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(307, 170);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboBox_TargetSequenceSet);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox_InfoName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.comboBox_ConditionTitle);
			this.Controls.Add(this.textBox_ProcessTitle);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBox_ConditionName);
			this.Controls.Add(this.textBox_ProcessName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_EditProcessInfo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "自動切替条件の編集";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_EditProcessInfo_FormClosing);
			this.Load += new System.EventHandler(this.Form_EditProcessInfo_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region プロパティ
		/// <summary>
		/// The dialog edits this instance in place: OK overwrites its fields, while Cancel leaves
		/// it as it was. Set it before the form loads, because Load reads it to fill the controls.
		/// </summary>
		public ProcessInfo TargetInfo
		{
			get
			{
				return targetInfo;
			}
			set
			{
				targetInfo		= value;
			}
		}
		#endregion

		#region フォーム制御
		//コンストラクタ
		public Form_EditProcessInfo()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
	
		//フォームをロード
		private void Form_EditProcessInfo_Load(object sender, System.EventArgs e)
		{
			//コンボボックスの初期化
			InitComboBox();

			//リターンキーでOKボタンを押せるようにする
			this.AcceptButton				= button_OK;

			//情報を表示(更新)
			textBox_InfoName.Text			= targetInfo.InfoName;
			textBox_ProcessName.Text		= targetInfo.ProcessName;
			textBox_ProcessTitle.Text		= targetInfo.ProcessTitle;

			// Indices 0 to 3 match the four items InitComboBox adds, which must already exist
			// before SelectedIndex is set. Out-of-range values fall back to item 1 for the name
			// and to item 0 for the title.
			if(targetInfo.ConditionName >= 0 && targetInfo.ConditionName <= 3){
				comboBox_ConditionName.SelectedIndex = targetInfo.ConditionName;
			}
			else{
				comboBox_ConditionName.SelectedIndex = 1;
			}
			if(targetInfo.ConditionTitle >= 0 && targetInfo.ConditionTitle <= 3){
				comboBox_ConditionTitle.SelectedIndex = targetInfo.ConditionTitle;
			}
			else{
				comboBox_ConditionTitle.SelectedIndex = 0;
			}

			// This combo keeps the default editable style, so a name not found among the files
			// still shows and is saved as typed.
			comboBox_TargetSequenceSet.Text = targetInfo.TargetSequenceSet;

			//スレッド開始
			StartThread();
			//更新タイマーON
			timer1.Enabled = true;
		}

		//フォームが閉じる時
		private void Form_EditProcessInfo_FormClosing(object sender, FormClosingEventArgs e)
		{
			//スレッド停止
			StopThread();
		}

		//OKボタンが押された
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// Only OK copies values back; the combo indices are stored as 0 to 3 in the order
			// InitComboBox adds the items.
			targetInfo.InfoName				= textBox_InfoName.Text;
			targetInfo.ProcessName			= textBox_ProcessName.Text;
			targetInfo.ProcessTitle			= textBox_ProcessTitle.Text;
			targetInfo.ConditionName		= comboBox_ConditionName.SelectedIndex;
			targetInfo.ConditionTitle		= comboBox_ConditionTitle.SelectedIndex;
			targetInfo.TargetSequenceSet	= comboBox_TargetSequenceSet.Text;

			this.DialogResult				= DialogResult.OK;
			this.Close();
		}

		//キャンセルボタンが押された
		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult				= DialogResult.Cancel;
			this.Close();
		}
		#endregion

		#region タイマー

		//更新タイマー
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			//表示更新
			// The lock keeps a capture by the polling thread from landing between these lines.
			lock(this){
				if(update){
					textBox_ProcessName.Text		= processName;
					textBox_ProcessTitle.Text		= processTitle;
					update							= false;
				}
			}
		}
		#endregion

		#region スレッド制御
		public int StartThread()
		{
			//スレッドを作成
			thread01 = new Thread(
				new ThreadStart(MainThread));
			//スレッドを開始
			thread01.IsBackground = true;
			thread01.Start();
			return 0;
		}
		public int StopThread()
		{
			// Runs from FormClosing; the thread is also a background thread, so it would not keep
			// the process alive.
			if(thread01 != null){
				thread01.Abort();
			}
			return 0;
		}

		#region メインスレッド
		/// <summary>
		/// Loops until aborted. While connected, each successful read that reports a key triggers a
		/// capture, so a key still held on later reads captures again. While disconnected, it
		/// retries Init on every pass.
		/// </summary>
		private void MainThread()
		{
			while(true)
			{
				//USB抜けなければ
				if(Global.UusbdDevice.IsDisconnect()==false)
				{
					//デバイスの状態を取得
					if(Global.UusbdDevice.RefreshState()==0){

						//キーが押されたら
						if(Global.UusbdDevice.GetKeyCode().Length!=0){
							// Holding the lock across both ref writes and the flag lets the timer
							// see a name and title from the same capture.
							lock(this){
								ActiveProcessDetector.GetActiveProcessInfo(
									ref processName,
									ref processTitle);
								update		= true;
							}
						}
					}
				}
				//USB抜けていれば
				else
				{
					//USBの再認識
					Global.UusbdDevice.Init();
				}
				// Sleeps briefly between polls so the loop does not spin at full speed.
				Thread.Sleep(1);
			}
		}
		#endregion
		#endregion

		#region その他メソッド
		//コンボボックスの初期化
		private int InitComboBox()
		{
			//条件1
			comboBox_ConditionName.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_ConditionName.Items.Add("無条件");
			comboBox_ConditionName.Items.Add("と完全に一致");
			comboBox_ConditionName.Items.Add("を含む");
			comboBox_ConditionName.Items.Add("を含まない");
			//条件2
			comboBox_ConditionTitle.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_ConditionTitle.Items.Add("無条件");
			comboBox_ConditionTitle.Items.Add("と完全に一致");
			comboBox_ConditionTitle.Items.Add("を含む");
			comboBox_ConditionTitle.Items.Add("を含まない");
			//sequencesetディレクトリにあるファイルを一覧から探しだす
			ArrayList	files		= new ArrayList();
			// The search recurses into subfolders, so nested sets are listed with their relative
			// path.
			GetAllFiles(Application.StartupPath + "\\sequenceset", "*.ini", ref files);
			int i;
			string	str;
			for(i=0; i<files.Count; i++){
				str						= (string)files[i];
				// Strips the folder prefix plus its separator, then the last four characters,
				// which is the ".ini" extension. For example, "<startup>\sequenceset\sub\abc.ini"
				// becomes "sub\abc".
				str						= str.Substring((Application.StartupPath + "\\sequenceset").Length+1);
				files[i]				= str.Remove(str.Length-4);
			}
			comboBox_TargetSequenceSet.Items.Clear();
			comboBox_TargetSequenceSet.Items.AddRange(files.ToArray());
			//成功
			return 0;
		}

		//指定したフォルダ以下に存在するファイルを全て取得する
		internal static void GetAllFiles(string folder, string searchPattern, ref ArrayList files) 
		{
			//フォルダ内のファイル一覧を取得する
			string[] fs		= System.IO.Directory.GetFiles(folder, searchPattern);
			//ArrayListに追加する
			files.AddRange(fs);

			//フォルダ内のフォルダ一覧を取得する
			string[] ds		= System.IO.Directory.GetDirectories(folder);
			//ArrayListに追加する
			foreach (string d in ds){
				//フォルダにあるファイルを探す
				GetAllFiles(d, searchPattern, ref files);
			}
		}
		#endregion
	}

}
