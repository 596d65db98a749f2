/*
 * Runs the keypad's resident processing. Device and sequence settings are loaded from setting.ini,
 * then a background thread polls either a Usbio device (deviceType -1) or a Uusbd device
 * (deviceType 0) and runs the sequence bound to each input change. A second misc thread switches
 * the active set according to the foreground process when automatic changing is enabled, and keeps
 * the info window on top. Set switches from both threads happen inside a lock on
 * previousSequenceSet, which also guards the history stack. deviceType is read by LoadSetting, so
 * it decides which polling thread StartMain creates.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MagicKeypad01
{
	/// <summary>
	/// MagicKeypad本体ルーチン
	/// </summary>
	public class MagicKeypadOld
	{
		private UsbioState[] usbioDevice = new UsbioState[12];
		private UusbdState	uusbdDevice = new UusbdState();
		/// <summary>
		/// Indexed [input, state-1]: column 0 runs on state 1 and column 1 on state 2. Usbio rows
		/// are connector numbers 0-11; Uusbd rows are key codes up to 255.
		/// </summary>
		private Sequence[,] usbioSequence = new Sequence[12, 2];
		private Sequence[,] uusbdSequence = new Sequence[256, 2];

		/// <summary>
		/// -1 selects Usbio and 0 selects Uusbd; any other value starts no polling thread.
		/// </summary>
		private int deviceType = 0;
		/// <summary>
		/// 0 while the device answers and 1 when it is disconnected; written by the polling thread
		/// and read through GetDeviceConnection.
		/// </summary>
		private int deviceConnection = 1;

		/// <summary>
		/// Per-connector type 0-3; connectors of type 0 or 3 are skipped when polling.
		/// </summary>
		private int[] usbioDeviceType = new int[12];
		private int usbioDeviceNumber = 0;

		private KeyList key = new KeyList();

		private string sequenceSet = "default";
		private string activeSequenceSet = "";
		/// <summary>
		/// History for the 'go back' action; the same object is the lock for set switching.
		/// </summary>
		private Stack<string> previousSequenceSet = new Stack<string>();
		private AutoSetChanger setChanger = new AutoSetChanger();

		private Thread mainThread = null;
		private Thread miscThread = null;

		// 常駐処理開始
		// 戻り値：0=正常終了 1=エラー
		public int StartMain()
		{
			// Any deviceType other than -1 or 0 has no polling thread; only the misc thread runs.
			if(deviceType == -1){
				mainThread = new Thread(new ThreadStart(UsbioThread));
			}
			else if(deviceType == 0){
				mainThread = new Thread(new ThreadStart(UusbdThread));
				// Set before the thread starts, so UusbdThread does work on its first pass.
				Global.UusbdRunning = true;
			}
			if(mainThread != null){
				mainThread.SetApartmentState(ApartmentState.STA);
				// Background, so the thread does not keep the process alive; raised priority suits
				// the 1 ms polling loop.
				mainThread.IsBackground = true;
				mainThread.Priority = System.Threading.ThreadPriority.AboveNormal;
				mainThread.Start();
			}
			
			StartMisc();
			return 0;
		}

		// 常駐処理終了
		// 戻り値：0=正常終了 1=エラー
		public int StopMain()
		{
			if(mainThread != null){
				// mainThread stays null when deviceType started no polling thread.
				mainThread.Abort();
			}
			StopMisc();
			return 0;
		}

		// スレッド:Usbioデのバイス動作確認
		private void UsbioThread()
		{
			while(true){
				// While connected, refresh the shared state and run sequences for changed
				// connectors; otherwise mark the device disconnected and re-initialize, retrying
				// every 1 ms.
				if(!UsbioState.IsDisconnect()){
					deviceConnection = 0;
					// 各装置のReady状態を確認する処理
					UsbioState.RefreshState();
					for(int i = 0; i < 12; i++){
						if(usbioDeviceType[i] == 0 || usbioDeviceType[i] == 3){
							continue;
						}
						ExecuteSequence(usbioDevice[i].GetChange(), i, ref usbioSequence);
					}
				}
				else{
					deviceConnection = 1;
					DeviceInitialize();
				}
				Thread.Sleep(1);
			}
		}

		// スレッド:Uusbdデバイス動作確認
		private void UusbdThread()
		{
			while(true){
				if(!Global.UusbdDevice.IsDisconnect()){
					deviceConnection = 0;

					// 各装置のReady状態を確認する処理
					if(Global.UusbdRunning){
						// A nonzero refresh result only marks the device disconnected;
						// re-initialization happens only when IsDisconnect reports it.
						if(Global.UusbdDevice.RefreshState() == 0){
							// Only key codes in the configured key list are checked, and each key
							// code indexes uusbdSequence directly.
							for(int i = 0; i < key.GetLength(); i++){
								ExecuteSequence(Global.UusbdDevice.GetChange(key.GetData(i)), key.GetData(i), ref uusbdSequence);
							}
						}
						else{
							deviceConnection = 1;
						}
					}
				}
				else{
					// While UusbdRunning is false, the loop only sleeps.
					if(Global.UusbdRunning){
						deviceConnection = 1;
						DeviceInitialize();
					}
				}
				Thread.Sleep(1);
			}
		}

		// 各入力装置初期化処理
		// 戻り地：0=正常終了 1=エラー
		public int DeviceInitialize()
		{
			if(deviceType == -1){
				// UsbioDeviceの初期化
				int result = 0;
				Usbio.uio_find();
				result = Usbio.uio_getdevs();
				// With more than one device, usbioDeviceNumber selects one before uio_find runs
				// again.
				if(result > 1){
					// 2つ以上のデバイスがあった場合はUsbioDeviceNumberで指定された物を選択する
					Usbio.uio_seldev(usbioDeviceNumber);
				}
				Usbio.uio_find();

				// 各Usbioデバイスの初期化
				for(int i = 0; i < 12; i++){
					usbioDevice[i] = new UsbioState();
					// Each call replaces all 12 state objects with new ones.
					usbioDevice[i].Init(i, usbioDeviceType[i]);
				}
			}
			else if(deviceType == 0){
				// UusbdDeviceの初期化
				if(Global.UusbdDevice.Init() != 0){
					deviceConnection = 1;
				}
				else{
					deviceConnection = 0;
				}
			}
			// Always 0; the outcome is reported through deviceConnection.
			return 0;
		}


		// 事項型処理実行
		// state: 1 = free, 2 = hold
		private int ExecuteSequence(int state, int index, ref Sequence[,] TargetSequence)
		{
			string tempParam = "";
			int result = 0;

			// Only states 1 and 2 run a sequence, using column state-1; for example, state 2 runs
			// TargetSequence[index, 1]. Other values do nothing.
			if(state == 1 || state == 2){
				// The misc thread switches sets too: only one thread at a time runs a sequence, moves
				// the history and reloads the sequences.
				lock(previousSequenceSet){
					// Execute returns a code and may fill tempParam with its argument, such as the
					// target set name for 101.
					result = TargetSequence[index, state-1].Execute(ref tempParam);

					switch(result){
						case 101:	// セット切り替え
							// The current set is pushed before switching, so code 102 can return
							// to it; A→B→C leaves B on top of A.
							previousSequenceSet.Push(activeSequenceSet);
							SetActiveSequenceSet(tempParam);
							break;
						case 102:	// 切り替えセットを戻す
							// With an empty history, code 102 is ignored.
							if(previousSequenceSet.Count > 0){
								SetActiveSequenceSet(previousSequenceSet.Pop());
							}
							break;
						case 103:	// 自動切り替え機能の有効化/無効化/トグル
							// A parameter that is not a number, or any number other than 0-2, is
							// ignored.
							int mode;
							switch(int.TryParse(tempParam, out mode) ? mode : -1){
								case 0:
									Global.Setting.EnableAutoSetChange = 0;
									break;
								case 1:
									Global.Setting.EnableAutoSetChange = 1;
									break;
								case 2:
									// The toggle treats any value other than 0 as on.
									if(Global.Setting.EnableAutoSetChange == 0){
										Global.Setting.EnableAutoSetChange = 1;
									}
									else{
										Global.Setting.EnableAutoSetChange = 0;
									}
									break;
							}
							break;
						default:
							break;
					}
				}
			}
			return 0;
		}


		// 補助処理開始
		// 戻り値：0=正常終了 1=エラー
		public int StartMisc()
		{
			// Auto-change rules are reloaded each time the misc thread starts.
			setChanger.LoadSetting();
			miscThread = new Thread(new ThreadStart(MiscThread));
			miscThread.SetApartmentState(ApartmentState.STA);
			miscThread.IsBackground = true;
			miscThread.Start();	
			return 0;
		}

		// 補助処理終了
		// 戻り値：0=正常終了 1=エラー
		public int StopMisc()
		{
			if(miscThread != null){
				miscThread.Abort();
			}
			return 0;
		}

		// スレッド:補助作業項目
		private void MiscThread()
		{
			string tempProName = "";
			string tempWindowTitle = "";
			string tempSetName = "";
			while(true){
				// Polled every 50 ms; a set is changed only when the rule's set differs from the
				// active one.
				if(Global.Setting.EnableAutoSetChange == 1){
					if(setChanger.GetSettingByProcess(ref tempSetName)){
						lock(previousSequenceSet){
							if(tempSetName != activeSequenceSet){
								// Clearing the history means a later 'go back' cannot return past
								// an automatic switch.
								ResetPreviousSequenceSet();
								SetActiveSequenceSet(tempSetName);
							}
						}
					}
				}

				if(Global.infoWindow != null){
					if((Global.Setting.InfoWinTopMost == 1) && (Global.Setting.InfoWinForceTopMost == 1)){
						ActiveProcessDetector.GetActiveProcessInfo(ref tempProName, ref tempWindowTitle);
						// Re-asserts topmost when the foreground process is explorer with an empty
						// window title.
						if(tempProName == "explorer" && tempWindowTitle == ""){
							Global.infoWindow.SetTopMost();
						}
					}
				}

				Thread.Sleep(50);
			}
		}

		// ファイルが存在するかどうかを調べる
		// 引数：filename ファイル名 directory 0=ファイル名 1=フォルダ名
		// 戻り値：0 = 正常終了 1 = NotSupportedException 2 = 空フォルダ作成不可
		public int CheckFileExists(string filename, int directory)
		{
			if(System.IO.File.Exists(filename)){	// ファイルが存在するか
			}
			else{	// 存在しなかったら作成する
				if(directory == 0){
					// Creates the parent folder first through the directory branch, then writes an
					// empty file in code page 932 (Shift_JIS).
					if(CheckFileExists(Path.GetDirectoryName(filename), 1) == 0){
						// ファイル名を作る
						try{
							StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.GetEncoding(932));
							sw.Write("");
							sw.Close();
						}
						catch(NotSupportedException){
							MessageBox.Show("ファイル名が不正です");
							// Only NotSupportedException is caught here.
							return 1;
						}
					}
					else{
						return 2;
					}
				}
				else if(directory == 1){
					try{
						Directory.CreateDirectory(filename);
					}
					catch(NotSupportedException){
						MessageBox.Show("ディレクトリ名が不正です");
						return 2;
					}
				}
			}
			// Also reached when the file already exists.
			return 0;
		}

		// セット切り替え履歴を削除
		// 戻り地：0=正常終了 1=エラー
		public int ResetPreviousSequenceSet()
		{
			// Takes no lock itself; MiscThread calls it inside the lock.
			previousSequenceSet.Clear();
			return 0;
		}


		// 設定ファイルに記録してあるパターンファイルを開き、配列に定義する
		// 戻り地：0=正常終了 1=エラー
		public int LoadStartupSequenceSet()
		{
			if(Global.Setting.RestoreLastSequenceSet == 1){
				LoadSequenceSet(Global.Setting.LastSequenceSet);
				// Sets the name without updating the info window, unlike SetActiveSequenceSet.
				activeSequenceSet = Global.Setting.LastSequenceSet;
			}
			else{
				LoadSequenceSet(Global.Setting.SequenceSet);
				activeSequenceSet = Global.Setting.SequenceSet;
			}
			return 0;
		}

		// 設定ロード処理
		// 戻り値：0=正常終了 1=エラー
		public int LoadSetting()
		{
			LoadGeneralSetting();
			Global.Setting.Load();
			return 0;
		}

		// 一般設定ファイルの読み込み
		public int LoadGeneralSetting()
		{
			// 一般設定ファイルのチェック
			CheckFileExists(Application.StartupPath + "\\setting.ini", 0);

			// 一般設定ファイルの読み込み
			IniFileIO FileSetting = new IniFileIO(Application.StartupPath + "\\setting.ini");
			// Missing keys fall back to their default strings, so an empty file gives deviceType 0
			// (Uusbd).
			deviceType = Convert.ToInt32(FileSetting.GetIniString("Device", "DeviceType", "0"));
			usbioDeviceNumber = Convert.ToInt32(FileSetting.GetIniString("Device", "UsbioDeviceNumber", "0"));
			for(int i = 0; i < 12; i++){
				// Keys run Type00 to Type11 through the "d2" format.
				usbioDeviceType[i] = System.Convert.ToInt32(FileSetting.GetIniString("Device", "Type"+i.ToString("d2"), "0"));
				// デバイスの型番が不適切だった場合、強制的に0にする
				if(usbioDeviceType[i] < 0 || usbioDeviceType[i] > 3){
					usbioDeviceType[i] = 0;
				}
			}
			key.Load(FileSetting.GetIniString("Device", "KeyList", ""));
			Global.UusbdDevice.SetIf(Convert.ToByte(FileSetting.GetIniString("Device", "UusbdIf", "0")));
			Global.UusbdDevice.SetPipe(Convert.ToByte(FileSetting.GetIniString("Device", "UusbdPipe", "0")));
			Global.UusbdDevice.SetFlag(Convert.ToUInt32(FileSetting.GetIniString("Device", "UusbdFlag", "0")));
			// Parsed as hexadecimal; base-16 Convert accepts the 0x prefix that SaveGeneralSetting
			// writes.
			Global.UusbdDevice.SetVendor(Convert.ToUInt16(FileSetting.GetIniString("Device", "UusbdVendor", "0"), 16));
			Global.UusbdDevice.SetProduct(Convert.ToUInt16(FileSetting.GetIniString("Device", "UusbdProduct", "0"), 16));
			return 0;
		}

		// 指定されたセットを読み込み、各連装置に定義する
		// 戻り値：0=正常終了 1=エラー
		public int LoadSequenceSet(string str)
		{
			// Loads into the array for the current device type; other types load nothing.
			if(deviceType == 0){
				SequenceFileIO.LoadSequenceSetting(str, ref uusbdSequence, key);
			}
			else if(deviceType == -1){
				SequenceFileIO.LoadSequenceSetting(str, ref usbioSequence, -1, key);
			}
			return 0;
		}

		// 設定セーブ処理
		// 戻り値：0=正常終了 1=エラー
		public int SaveSetting()
		{
			SaveGeneralSetting();
			Global.Setting.Save();
			return 0;
		}

		// 一般設定ファイルの書き込み
		// 戻り地：0=正常終了 1=エラー
		public int SaveGeneralSetting()
		{
			// 一般設定ファイルのチェック
			CheckFileExists(Application.StartupPath + "\\setting.ini", 0);
			
			// 一般設定ファイルのセーブ
			IniFileIO FileSetting = new IniFileIO(Application.StartupPath + "\\setting.ini");
			FileSetting.SetIniString("Device", "DeviceType", deviceType.ToString());
			// Only keys for the current device type are written; the other type's entries keep
			// their earlier values in the file.
			if(deviceType == -1){
				FileSetting.SetIniString("Device", "UsbioDeviceNumber", usbioDeviceNumber.ToString());
				for(int i = 0; i < 12; i++){
					FileSetting.SetIniString("Device", "Type"+i.ToString("d2"), usbioDeviceType[i].ToString());
				}
			}
			if(deviceType == 0){
				FileSetting.SetIniString("Device", "KeyList", key.Write());
				FileSetting.SetIniString("Device", "UusbdIf", Global.UusbdDevice.GetIf().ToString());
				FileSetting.SetIniString("Device", "UusbdPipe", Global.UusbdDevice.GetPipe().ToString());
				FileSetting.SetIniString("Device", "UusbdFlag", Global.UusbdDevice.GetFlag().ToString());
				// Written as 0x plus four hex digits, for example 0x1234.
				FileSetting.SetIniString("Device", "UusbdVendor", "0x" + Global.UusbdDevice.GetVendor().ToString("X4"));
				FileSetting.SetIniString("Device", "UusbdProduct", "0x" + Global.UusbdDevice.GetProduct().ToString("X4"));
			}
			return 0;
		}

		// 各連装置のセットを指定された名前で保存する
		// 戻り値：0=正常終了 1=エラー
		public int SaveSequenceSet(string str)
		{
			if(deviceType == 0){
				SequenceFileIO.SaveSequenceSetting(str, ref uusbdSequence, key);
			}
			else if(deviceType == -1){
				SequenceFileIO.SaveSequenceSetting(str, ref usbioSequence, -1, key);
			}
			return 0;
		}

		// 指定されたUsbioデバイスの設定値を取得する
		// 戻り地：デバイス設定値，指定が不正な場合は-1
		public int GetUsbioDeviceType(int i)
		{
			// Connector indices run from 0 to 11.
			if(i < 0 || i > 11){
				return -1;
			}
			else{
				return usbioDeviceType[i];
			}
		}

		// 指定されたUsbioデバイスの設定値を設定する
		// 戻り地：0=正常終了 1=不正な指定
		public int SetUsbioDeviceType(int i, int value)
		{
			// Valid types are 0-3, the same range that loading and UsbioState.Init accept.
			if(i < 0 || i > 11 || value < 0 || value > 3){
				return 1;
			}
			else{
				usbioDeviceType[i] = value;
				return 0;
			}
		}

		// activeなsequence setの名前を取得する
		public string GetActiveSequenceSet()
		{
			return activeSequenceSet;
		}

		// activeなsequence setを変更する
		// 戻り値：0=正常終了 1=エラー
		public int SetActiveSequenceSet(string str)
		{
			// Updates the label through SetText, which is safe across threads, then reloads the
			// arrays and records the name.
			if(Global.infoWindow != null){
				Global.infoWindow.SetText(str);
			}
			LoadSequenceSet(str);
			activeSequenceSet = str;
			return 0;
		}

		public string GetKeylist()
		{
			return key.Write();	
		}

		public int SetKeylist(string str)
		{
			key.Load(str);
			return 0;
		}

		public int GetUsbioDeviceNum()
		{
			return usbioDeviceNumber;
		}

		public int GetStackCount()
		{
			return previousSequenceSet.Count;
		}

		public int GetDeviceConnection()
		{
			return deviceConnection;
		}

		public int GetDeviceType()
		{
			return deviceType;
		}
		
		public string GetDeviceName()
		{
			if(deviceType == -1){
				return "Pedal";
			}
			else if(deviceType == 0){
				return "";
			}
			else if(deviceType == 1){
				return "Mouse test";
			}
			return "Unknown Device";
		}
	}
}
