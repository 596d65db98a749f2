namespace MagicKeypad01
{
    partial class Form_EditAction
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
            this.label_Name = new System.Windows.Forms.Label();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.label_Function = new System.Windows.Forms.Label();
            this.comboBox_Function = new System.Windows.Forms.ComboBox();
            this.panel_Key = new System.Windows.Forms.Panel();
            this.label_Key = new System.Windows.Forms.Label();
            this.comboBox_Key = new System.Windows.Forms.ComboBox();
            this.label_KeyMode = new System.Windows.Forms.Label();
            this.comboBox_KeyMode = new System.Windows.Forms.ComboBox();
            this.panel_SequenceSet = new System.Windows.Forms.Panel();
            this.label_SequenceSet = new System.Windows.Forms.Label();
            this.comboBox_SequenceSet = new System.Windows.Forms.ComboBox();
            this.panel_WaveFile = new System.Windows.Forms.Panel();
            this.label_WaveFile = new System.Windows.Forms.Label();
            this.textBox_WaveFile = new System.Windows.Forms.TextBox();
            this.button_WaveFile = new System.Windows.Forms.Button();
            this.label_WavePlay = new System.Windows.Forms.Label();
            this.comboBox_WavePlay = new System.Windows.Forms.ComboBox();
            this.label_WaveVolume = new System.Windows.Forms.Label();
            this.numericUpDown_WaveVolume = new System.Windows.Forms.NumericUpDown();
            this.label_WavePan = new System.Windows.Forms.Label();
            this.numericUpDown_WavePan = new System.Windows.Forms.NumericUpDown();
            this.panel_Clipboard = new System.Windows.Forms.Panel();
            this.label_ClipboardText = new System.Windows.Forms.Label();
            this.textBox_ClipboardText = new System.Windows.Forms.TextBox();
            this.panel_Wait = new System.Windows.Forms.Panel();
            this.label_WaitTime = new System.Windows.Forms.Label();
            this.numericUpDown_WaitTime = new System.Windows.Forms.NumericUpDown();
            this.panel_Mouse = new System.Windows.Forms.Panel();
            this.label_MouseMode = new System.Windows.Forms.Label();
            this.comboBox_MouseMode = new System.Windows.Forms.ComboBox();
            this.label_MouseX = new System.Windows.Forms.Label();
            this.numericUpDown_MouseX = new System.Windows.Forms.NumericUpDown();
            this.label_MouseY = new System.Windows.Forms.Label();
            this.numericUpDown_MouseY = new System.Windows.Forms.NumericUpDown();
            this.panel_Beep = new System.Windows.Forms.Panel();
            this.label_BeepFrequency = new System.Windows.Forms.Label();
            this.numericUpDown_BeepFrequency = new System.Windows.Forms.NumericUpDown();
            this.label_BeepTime = new System.Windows.Forms.Label();
            this.numericUpDown_BeepTime = new System.Windows.Forms.NumericUpDown();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.openFileDialog_WaveFile = new System.Windows.Forms.OpenFileDialog();
            this.panel_Key.SuspendLayout();
            this.panel_SequenceSet.SuspendLayout();
            this.panel_WaveFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_WaveVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_WavePan)).BeginInit();
            this.panel_Clipboard.SuspendLayout();
            this.panel_Wait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_WaitTime)).BeginInit();
            this.panel_Mouse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MouseX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MouseY)).BeginInit();
            this.panel_Beep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BeepFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BeepTime)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(10, 15);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(29, 12);
            this.label_Name.TabIndex = 0;
            this.label_Name.Text = "名前";
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(96, 12);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(238, 19);
            this.textBox_Name.TabIndex = 1;
            // 
            // label_Function
            // 
            this.label_Function.AutoSize = true;
            this.label_Function.Location = new System.Drawing.Point(10, 41);
            this.label_Function.Name = "label_Function";
            this.label_Function.Size = new System.Drawing.Size(29, 12);
            this.label_Function.TabIndex = 2;
            this.label_Function.Text = "機能";
            // 
            // comboBox_Function
            // 
            this.comboBox_Function.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Function.FormattingEnabled = true;
            this.comboBox_Function.Location = new System.Drawing.Point(96, 38);
            this.comboBox_Function.Name = "comboBox_Function";
            this.comboBox_Function.Size = new System.Drawing.Size(238, 20);
            this.comboBox_Function.TabIndex = 3;
            this.comboBox_Function.SelectedIndexChanged += new System.EventHandler(this.comboBox_Function_SelectedIndexChanged);
            // 
            // panel_Key
            // 
            this.panel_Key.Controls.Add(this.comboBox_KeyMode);
            this.panel_Key.Controls.Add(this.label_KeyMode);
            this.panel_Key.Controls.Add(this.comboBox_Key);
            this.panel_Key.Controls.Add(this.label_Key);
            this.panel_Key.Location = new System.Drawing.Point(0, 64);
            this.panel_Key.Name = "panel_Key";
            this.panel_Key.Size = new System.Drawing.Size(346, 112);
            this.panel_Key.TabIndex = 4;
            this.panel_Key.Visible = false;
            // 
            // label_Key
            // 
            this.label_Key.AutoSize = true;
            this.label_Key.Location = new System.Drawing.Point(10, 9);
            this.label_Key.Name = "label_Key";
            this.label_Key.Size = new System.Drawing.Size(20, 12);
            this.label_Key.TabIndex = 0;
            this.label_Key.Text = "キー";
            // 
            // comboBox_Key
            // 
            this.comboBox_Key.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Key.FormattingEnabled = true;
            this.comboBox_Key.Location = new System.Drawing.Point(96, 6);
            this.comboBox_Key.Name = "comboBox_Key";
            this.comboBox_Key.Size = new System.Drawing.Size(150, 20);
            this.comboBox_Key.TabIndex = 1;
            // 
            // label_KeyMode
            // 
            this.label_KeyMode.AutoSize = true;
            this.label_KeyMode.Location = new System.Drawing.Point(10, 35);
            this.label_KeyMode.Name = "label_KeyMode";
            this.label_KeyMode.Size = new System.Drawing.Size(29, 12);
            this.label_KeyMode.TabIndex = 2;
            this.label_KeyMode.Text = "動作";
            // 
            // comboBox_KeyMode
            // 
            this.comboBox_KeyMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_KeyMode.FormattingEnabled = true;
            this.comboBox_KeyMode.Items.AddRange(new object[] {
            "押す",
            "離す",
            "押して離す"});
            this.comboBox_KeyMode.Location = new System.Drawing.Point(96, 32);
            this.comboBox_KeyMode.Name = "comboBox_KeyMode";
            this.comboBox_KeyMode.Size = new System.Drawing.Size(150, 20);
            this.comboBox_KeyMode.TabIndex = 3;
            // 
            // panel_SequenceSet
            // 
            this.panel_SequenceSet.Controls.Add(this.comboBox_SequenceSet);
            this.panel_SequenceSet.Controls.Add(this.label_SequenceSet);
            this.panel_SequenceSet.Location = new System.Drawing.Point(0, 64);
            this.panel_SequenceSet.Name = "panel_SequenceSet";
            this.panel_SequenceSet.Size = new System.Drawing.Size(346, 112);
            this.panel_SequenceSet.TabIndex = 5;
            this.panel_SequenceSet.Visible = false;
            // 
            // label_SequenceSet
            // 
            this.label_SequenceSet.AutoSize = true;
            this.label_SequenceSet.Location = new System.Drawing.Point(10, 9);
            this.label_SequenceSet.Name = "label_SequenceSet";
            this.label_SequenceSet.Size = new System.Drawing.Size(77, 12);
            this.label_SequenceSet.TabIndex = 0;
            this.label_SequenceSet.Text = "シーケンスセット";
            // 
            // comboBox_SequenceSet
            // 
            this.comboBox_SequenceSet.FormattingEnabled = true;
            this.comboBox_SequenceSet.Location = new System.Drawing.Point(96, 6);
            this.comboBox_SequenceSet.Name = "comboBox_SequenceSet";
            this.comboBox_SequenceSet.Size = new System.Drawing.Size(238, 20);
            this.comboBox_SequenceSet.TabIndex = 1;
            // 
            // panel_WaveFile
            // 
            this.panel_WaveFile.Controls.Add(this.numericUpDown_WavePan);
            this.panel_WaveFile.Controls.Add(this.label_WavePan);
            this.panel_WaveFile.Controls.Add(this.numericUpDown_WaveVolume);
            this.panel_WaveFile.Controls.Add(this.label_WaveVolume);
            this.panel_WaveFile.Controls.Add(this.comboBox_WavePlay);
            this.panel_WaveFile.Controls.Add(this.label_WavePlay);
            this.panel_WaveFile.Controls.Add(this.button_WaveFile);
            this.panel_WaveFile.Controls.Add(this.textBox_WaveFile);
            this.panel_WaveFile.Controls.Add(this.label_WaveFile);
            this.panel_WaveFile.Location = new System.Drawing.Point(0, 64);
            this.panel_WaveFile.Name = "panel_WaveFile";
            this.panel_WaveFile.Size = new System.Drawing.Size(346, 112);
            this.panel_WaveFile.TabIndex = 6;
            this.panel_WaveFile.Visible = false;
            // 
            // label_WaveFile
            // 
            this.label_WaveFile.AutoSize = true;
            this.label_WaveFile.Location = new System.Drawing.Point(10, 9);
            this.label_WaveFile.Name = "label_WaveFile";
            this.label_WaveFile.Size = new System.Drawing.Size(41, 12);
            this.label_WaveFile.TabIndex = 0;
            this.label_WaveFile.Text = "ファイル";
            // 
            // textBox_WaveFile
            // 
            this.textBox_WaveFile.Location = new System.Drawing.Point(96, 6);
            this.textBox_WaveFile.Name = "textBox_WaveFile";
            this.textBox_WaveFile.Size = new System.Drawing.Size(157, 19);
            this.textBox_WaveFile.TabIndex = 1;
            // 
            // button_WaveFile
            // 
            this.button_WaveFile.Location = new System.Drawing.Point(259, 4);
            this.button_WaveFile.Name = "button_WaveFile";
            this.button_WaveFile.Size = new System.Drawing.Size(75, 23);
            this.button_WaveFile.TabIndex = 2;
            this.button_WaveFile.Text = "参照";
            this.button_WaveFile.UseVisualStyleBackColor = true;
            this.button_WaveFile.Click += new System.EventHandler(this.button_WaveFile_Click);
            // 
            // label_WavePlay
            // 
            this.label_WavePlay.AutoSize = true;
            this.label_WavePlay.Location = new System.Drawing.Point(10, 35);
            this.label_WavePlay.Name = "label_WavePlay";
            this.label_WavePlay.Size = new System.Drawing.Size(53, 12);
            this.label_WavePlay.TabIndex = 3;
            this.label_WavePlay.Text = "再生方法";
            // 
            // comboBox_WavePlay
            // 
            this.comboBox_WavePlay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_WavePlay.FormattingEnabled = true;
            this.comboBox_WavePlay.Items.AddRange(new object[] {
            "一回再生",
            "停止",
            "ループ再生"});
            this.comboBox_WavePlay.Location = new System.Drawing.Point(96, 32);
            this.comboBox_WavePlay.Name = "comboBox_WavePlay";
            this.comboBox_WavePlay.Size = new System.Drawing.Size(121, 20);
            this.comboBox_WavePlay.TabIndex = 4;
            // 
            // label_WaveVolume
            // 
            this.label_WaveVolume.AutoSize = true;
            this.label_WaveVolume.Location = new System.Drawing.Point(10, 61);
            this.label_WaveVolume.Name = "label_WaveVolume";
            this.label_WaveVolume.Size = new System.Drawing.Size(29, 12);
            this.label_WaveVolume.TabIndex = 5;
            this.label_WaveVolume.Text = "音量";
            // 
            // numericUpDown_WaveVolume
            // 
            this.numericUpDown_WaveVolume.Location = new System.Drawing.Point(96, 59);
            this.numericUpDown_WaveVolume.Name = "numericUpDown_WaveVolume";
            this.numericUpDown_WaveVolume.Size = new System.Drawing.Size(60, 19);
            this.numericUpDown_WaveVolume.TabIndex = 6;
            // 
            // label_WavePan
            // 
            this.label_WavePan.AutoSize = true;
            this.label_WavePan.Location = new System.Drawing.Point(10, 87);
            this.label_WavePan.Name = "label_WavePan";
            this.label_WavePan.Size = new System.Drawing.Size(21, 12);
            this.label_WavePan.TabIndex = 7;
            this.label_WavePan.Text = "パン";
            // 
            // numericUpDown_WavePan
            // 
            this.numericUpDown_WavePan.Location = new System.Drawing.Point(96, 85);
            this.numericUpDown_WavePan.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDown_WavePan.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.numericUpDown_WavePan.Name = "numericUpDown_WavePan";
            this.numericUpDown_WavePan.Size = new System.Drawing.Size(60, 19);
            this.numericUpDown_WavePan.TabIndex = 8;
            // 
            // panel_Clipboard
            // 
            this.panel_Clipboard.Controls.Add(this.textBox_ClipboardText);
            this.panel_Clipboard.Controls.Add(this.label_ClipboardText);
            this.panel_Clipboard.Location = new System.Drawing.Point(0, 64);
            this.panel_Clipboard.Name = "panel_Clipboard";
            this.panel_Clipboard.Size = new System.Drawing.Size(346, 112);
            this.panel_Clipboard.TabIndex = 7;
            this.panel_Clipboard.Visible = false;
            // 
            // label_ClipboardText
            // 
            this.label_ClipboardText.AutoSize = true;
            this.label_ClipboardText.Location = new System.Drawing.Point(10, 9);
            this.label_ClipboardText.Name = "label_ClipboardText";
            this.label_ClipboardText.Size = new System.Drawing.Size(41, 12);
            this.label_ClipboardText.TabIndex = 0;
            this.label_ClipboardText.Text = "文字列";
            // 
            // textBox_ClipboardText
            // 
            this.textBox_ClipboardText.Location = new System.Drawing.Point(96, 6);
            this.textBox_ClipboardText.Name = "textBox_ClipboardText";
            this.textBox_ClipboardText.Size = new System.Drawing.Size(238, 19);
            this.textBox_ClipboardText.TabIndex = 1;
            // 
            // panel_Wait
            // 
            this.panel_Wait.Controls.Add(this.numericUpDown_WaitTime);
            this.panel_Wait.Controls.Add(this.label_WaitTime);
            this.panel_Wait.Location = new System.Drawing.Point(0, 64);
            this.panel_Wait.Name = "panel_Wait";
            this.panel_Wait.Size = new System.Drawing.Size(346, 112);
            this.panel_Wait.TabIndex = 8;
            this.panel_Wait.Visible = false;
            // 
            // label_WaitTime
            // 
            this.label_WaitTime.AutoSize = true;
            this.label_WaitTime.Location = new System.Drawing.Point(10, 9);
            this.label_WaitTime.Name = "label_WaitTime";
            this.label_WaitTime.Size = new System.Drawing.Size(73, 12);
            this.label_WaitTime.TabIndex = 0;
            this.label_WaitTime.Text = "待機時間(ms)";
            // 
            // numericUpDown_WaitTime
            // 
            this.numericUpDown_WaitTime.Location = new System.Drawing.Point(96, 7);
            this.numericUpDown_WaitTime.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDown_WaitTime.Name = "numericUpDown_WaitTime";
            this.numericUpDown_WaitTime.Size = new System.Drawing.Size(100, 19);
            this.numericUpDown_WaitTime.TabIndex = 1;
            // 
            // panel_Mouse
            // 
            this.panel_Mouse.Controls.Add(this.numericUpDown_MouseY);
            this.panel_Mouse.Controls.Add(this.label_MouseY);
            this.panel_Mouse.Controls.Add(this.numericUpDown_MouseX);
            this.panel_Mouse.Controls.Add(this.label_MouseX);
            this.panel_Mouse.Controls.Add(this.comboBox_MouseMode);
            this.panel_Mouse.Controls.Add(this.label_MouseMode);
            this.panel_Mouse.Location = new System.Drawing.Point(0, 64);
            this.panel_Mouse.Name = "panel_Mouse";
            this.panel_Mouse.Size = new System.Drawing.Size(346, 112);
            this.panel_Mouse.TabIndex = 9;
            this.panel_Mouse.Visible = false;
            // 
            // label_MouseMode
            // 
            this.label_MouseMode.AutoSize = true;
            this.label_MouseMode.Location = new System.Drawing.Point(10, 9);
            this.label_MouseMode.Name = "label_MouseMode";
            this.label_MouseMode.Size = new System.Drawing.Size(65, 12);
            this.label_MouseMode.TabIndex = 0;
            this.label_MouseMode.Text = "座標の指定";
            // 
            // comboBox_MouseMode
            // 
            this.comboBox_MouseMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MouseMode.FormattingEnabled = true;
            this.comboBox_MouseMode.Items.AddRange(new object[] {
            "絶対座標",
            "相対座標"});
            this.comboBox_MouseMode.Location = new System.Drawing.Point(96, 6);
            this.comboBox_MouseMode.Name = "comboBox_MouseMode";
            this.comboBox_MouseMode.Size = new System.Drawing.Size(121, 20);
            this.comboBox_MouseMode.TabIndex = 1;
            // 
            // label_MouseX
            // 
            this.label_MouseX.AutoSize = true;
            this.label_MouseX.Location = new System.Drawing.Point(10, 35);
            this.label_MouseX.Name = "label_MouseX";
            this.label_MouseX.Size = new System.Drawing.Size(12, 12);
            this.label_MouseX.TabIndex = 2;
            this.label_MouseX.Text = "X";
            // 
            // numericUpDown_MouseX
            // 
            this.numericUpDown_MouseX.Location = new System.Drawing.Point(96, 33);
            this.numericUpDown_MouseX.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDown_MouseX.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numericUpDown_MouseX.Name = "numericUpDown_MouseX";
            this.numericUpDown_MouseX.Size = new System.Drawing.Size(100, 19);
            this.numericUpDown_MouseX.TabIndex = 3;
            // 
            // label_MouseY
            // 
            this.label_MouseY.AutoSize = true;
            this.label_MouseY.Location = new System.Drawing.Point(10, 61);
            this.label_MouseY.Name = "label_MouseY";
            this.label_MouseY.Size = new System.Drawing.Size(12, 12);
            this.label_MouseY.TabIndex = 4;
            this.label_MouseY.Text = "Y";
            // 
            // numericUpDown_MouseY
            // 
            this.numericUpDown_MouseY.Location = new System.Drawing.Point(96, 59);
            this.numericUpDown_MouseY.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDown_MouseY.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numericUpDown_MouseY.Name = "numericUpDown_MouseY";
            this.numericUpDown_MouseY.Size = new System.Drawing.Size(100, 19);
            this.numericUpDown_MouseY.TabIndex = 5;
            // 
            // panel_Beep
            // 
            this.panel_Beep.Controls.Add(this.numericUpDown_BeepTime);
            this.panel_Beep.Controls.Add(this.label_BeepTime);
            this.panel_Beep.Controls.Add(this.numericUpDown_BeepFrequency);
            this.panel_Beep.Controls.Add(this.label_BeepFrequency);
            this.panel_Beep.Location = new System.Drawing.Point(0, 64);
            this.panel_Beep.Name = "panel_Beep";
            this.panel_Beep.Size = new System.Drawing.Size(346, 112);
            this.panel_Beep.TabIndex = 10;
            this.panel_Beep.Visible = false;
            // 
            // label_BeepFrequency
            // 
            this.label_BeepFrequency.AutoSize = true;
            this.label_BeepFrequency.Location = new System.Drawing.Point(10, 9);
            this.label_BeepFrequency.Name = "label_BeepFrequency";
            this.label_BeepFrequency.Size = new System.Drawing.Size(63, 12);
            this.label_BeepFrequency.TabIndex = 0;
            this.label_BeepFrequency.Text = "周波数(Hz)";
            // 
            // numericUpDown_BeepFrequency
            // 
            this.numericUpDown_BeepFrequency.Location = new System.Drawing.Point(96, 7);
            this.numericUpDown_BeepFrequency.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDown_BeepFrequency.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numericUpDown_BeepFrequency.Name = "numericUpDown_BeepFrequency";
            this.numericUpDown_BeepFrequency.Size = new System.Drawing.Size(100, 19);
            this.numericUpDown_BeepFrequency.TabIndex = 1;
            // 
            // label_BeepTime
            // 
            this.label_BeepTime.AutoSize = true;
            this.label_BeepTime.Location = new System.Drawing.Point(10, 35);
            this.label_BeepTime.Name = "label_BeepTime";
            this.label_BeepTime.Size = new System.Drawing.Size(73, 12);
            this.label_BeepTime.TabIndex = 2;
            this.label_BeepTime.Text = "再生時間(ms)";
            // 
            // numericUpDown_BeepTime
            // 
            this.numericUpDown_BeepTime.Location = new System.Drawing.Point(96, 33);
            this.numericUpDown_BeepTime.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDown_BeepTime.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numericUpDown_BeepTime.Name = "numericUpDown_BeepTime";
            this.numericUpDown_BeepTime.Size = new System.Drawing.Size(100, 19);
            this.numericUpDown_BeepTime.TabIndex = 3;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(178, 182);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 11;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(259, 182);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 12;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // openFileDialog_WaveFile
            // 
            this.openFileDialog_WaveFile.Filter = "Waveファイル (*.wav)|*.wav|すべてのファイル (*.*)|*.*";
            // 
            // Form_EditAction
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(346, 214);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.panel_Beep);
            this.Controls.Add(this.panel_Mouse);
            this.Controls.Add(this.panel_Wait);
            this.Controls.Add(this.panel_Clipboard);
            this.Controls.Add(this.panel_WaveFile);
            this.Controls.Add(this.panel_SequenceSet);
            this.Controls.Add(this.panel_Key);
            this.Controls.Add(this.comboBox_Function);
            this.Controls.Add(this.label_Function);
            this.Controls.Add(this.textBox_Name);
            this.Controls.Add(this.label_Name);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_EditAction";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "アクションの編集";
            this.Load += new System.EventHandler(this.Form_EditAction_Load);
            this.panel_Key.ResumeLayout(false);
            this.panel_Key.PerformLayout();
            this.panel_SequenceSet.ResumeLayout(false);
            this.panel_SequenceSet.PerformLayout();
            this.panel_WaveFile.ResumeLayout(false);
            this.panel_WaveFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_WaveVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_WavePan)).EndInit();
            this.panel_Clipboard.ResumeLayout(false);
            this.panel_Clipboard.PerformLayout();
            this.panel_Wait.ResumeLayout(false);
            this.panel_Wait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_WaitTime)).EndInit();
            this.panel_Mouse.ResumeLayout(false);
            this.panel_Mouse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MouseX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MouseY)).EndInit();
            this.panel_Beep.ResumeLayout(false);
            this.panel_Beep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BeepFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BeepTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.TextBox textBox_Name;
        private System.Windows.Forms.Label label_Function;
        private System.Windows.Forms.ComboBox comboBox_Function;
        private System.Windows.Forms.Panel panel_Key;
        private System.Windows.Forms.Label label_Key;
        private System.Windows.Forms.ComboBox comboBox_Key;
        private System.Windows.Forms.Label label_KeyMode;
        private System.Windows.Forms.ComboBox comboBox_KeyMode;
        private System.Windows.Forms.Panel panel_SequenceSet;
        private System.Windows.Forms.Label label_SequenceSet;
        private System.Windows.Forms.ComboBox comboBox_SequenceSet;
        private System.Windows.Forms.Panel panel_WaveFile;
        private System.Windows.Forms.Label label_WaveFile;
        private System.Windows.Forms.TextBox textBox_WaveFile;
        private System.Windows.Forms.Button button_WaveFile;
        private System.Windows.Forms.Label label_WavePlay;
        private System.Windows.Forms.ComboBox comboBox_WavePlay;
        private System.Windows.Forms.Label label_WaveVolume;
        private System.Windows.Forms.NumericUpDown numericUpDown_WaveVolume;
        private System.Windows.Forms.Label label_WavePan;
        private System.Windows.Forms.NumericUpDown numericUpDown_WavePan;
        private System.Windows.Forms.Panel panel_Clipboard;
        private System.Windows.Forms.Label label_ClipboardText;
        private System.Windows.Forms.TextBox textBox_ClipboardText;
        private System.Windows.Forms.Panel panel_Wait;
        private System.Windows.Forms.Label label_WaitTime;
        private System.Windows.Forms.NumericUpDown numericUpDown_WaitTime;
        private System.Windows.Forms.Panel panel_Mouse;
        private System.Windows.Forms.Label label_MouseMode;
        private System.Windows.Forms.ComboBox comboBox_MouseMode;
        private System.Windows.Forms.Label label_MouseX;
        private System.Windows.Forms.NumericUpDown numericUpDown_MouseX;
        private System.Windows.Forms.Label label_MouseY;
        private System.Windows.Forms.NumericUpDown numericUpDown_MouseY;
        private System.Windows.Forms.Panel panel_Beep;
        private System.Windows.Forms.Label label_BeepFrequency;
        private System.Windows.Forms.NumericUpDown numericUpDown_BeepFrequency;
        private System.Windows.Forms.Label label_BeepTime;
        private System.Windows.Forms.NumericUpDown numericUpDown_BeepTime;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog_WaveFile;
    }
}
