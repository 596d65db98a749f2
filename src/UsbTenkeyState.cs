using System;
using System.Collections;
using System.Threading;

namespace MagicKeypad01
{
	/// <summary>
	/// USBテンキー・クラス
	/// </summary>
	class UsbTenkeyState : DeviceState
	{
		// usb device and read pipe handler
		private IntPtr husb = IntPtr.Zero;

		private const int UusbdBufSize = 8;

		private byte uusbdIf = (byte)(0);
		private byte uusbdPipe = (byte)(0);
		private UInt32 uusbdFlag = (uint)(0);
		private UInt16 uusbdVendor = 0;
		private UInt16 uusbdProduct = 0;

		private int deviceState = -1;

		private byte[] currentData = new byte[UusbdBufSize];
		private byte[] lastData = new byte[UusbdBufSize];
		private Thread readDataThread = null;

		private IntPtr h;

		public byte UusbdIf
		{
			get
			{
				return (uusbdIf);
			}
			set
			{
				uusbdIf = value;
			}
		}
		public byte UusbdPipe
		{
			get
			{
				return (uusbdPipe);
			}
			set
			{
				uusbdPipe = value;
			}
		}
		public UInt32 UusbdFlag
		{
			get
			{
				return (uusbdFlag);
			}
			set
			{
				uusbdFlag = value;
			}
		}
		public UInt16 UusbdVendor
		{
			get
			{
				return (uusbdVendor);
			}
			set
			{
				uusbdVendor = value;
			}
		}
		public UInt16 UusbdProduct
		{
			get
			{
				return (uusbdProduct);
			}
			set
			{
				uusbdProduct = value;
			}
		}

		// デストラクタ
		~UsbTenkeyState()
		{
			// 開いているハンドルだけを閉じる
			if (husb != IntPtr.Zero && husb != (System.IntPtr)(-1))
			{
				Uusbd.Uusbd_Close(husb);
			}
		}

		/// <summary>
		/// 初期化するメソッド
		/// </summary>
		/// <returns>エラー番号</returns>
		override public int Init()
		{
			// check session is used or not
			if (used == 0)
			{
				// open usb device
				used = 1;
				// A flag of 0 opens the default device; any other value opens by mask with the
				// configured vendor and product.
				if (uusbdFlag == 0)
				{
					// specific default device
					husb = Uusbd.Uusbd_Open();
				}
				else
				{
					// specific device mask
					husb = Uusbd.Uusbd_Open_mask(uusbdFlag, 0, 0, uusbdVendor, uusbdProduct, 0);
				}
			}
			
			// check session is exist or not
			if (husb == (System.IntPtr)(-1))
			{
				// Clearing used lets a later Init try to open again instead of skipping the open.
				used = 0;
				return (1);
			}

			// check active state
			if (Uusbd.Uusbd_Check(husb) != 0)
			{
				Uusbd.Uusbd_Close(husb);
				husb = IntPtr.Zero;
				used = 0;
				return (1);
			}

			// open read pipe
			h = Uusbd.Uusbd_OpenPipe(husb, uusbdIf, uusbdPipe);
			// reset device
			Uusbd.Uusbd_ResetDevice(husb);

			// clear previous data
			for (int i = 0; i < UusbdBufSize; i++)
			{
				// A zeroed lastData makes every key read as not held before, so the first report
				// can show new presses; RefreshState first copies currentData into lastData, so
				// both are zeroed.
				lastData[i] = 0;
				currentData[i] = 0;
			}

			// 0 means connected; the read thread sets -1 on a failed read and back to 0 on the
			// next good one.
			deviceState = 0;

			return (0);
		}

		/// <summary>
		/// デバイスが切断されているか確認するメソッド
		/// </summary>
		public override bool IsDisconnect()
		{
			if (deviceState != 0)
			{
				return (true);
			}
			return (false);
		}

		/// <summary>
		/// デバイスの情報をリフレッシュするメソッド
		/// </summary>
		public override int RefreshState()
		{
			// 更新前の共有値を退避
			for (int i = 0; i < UusbdBufSize; i++)
			{
				lastData[i] = currentData[i];
			}

			// データが空であれば、あらかじめ用意しておいたデータを入れる
			if (dataQueue.Count < 1)
			{
				// The read thread writes lastQueueData under the same lock.
				lock (lastQueueData)
				{
					for (int i = 0; i < UusbdBufSize; i++)
					{
						// With no new report the last one read is repeated, so a held key stays held
						// instead of looking released.
						currentData[i] = lastQueueData[i];
					}
				}
			}
			// データがあれば、現在の状態に格納しておく
			else
			{
				byte[] data = (byte[])dataQueue.Dequeue();
				for (int i = 0; i < UusbdBufSize; i++)
				{
					currentData[i] = data[i];
				}
			}

			// 切断されているならリフレッシュを放棄して、後でスタンバイモードにする
			if (deviceState == -1)
			{
				// Returns 1 only when disconnected and no queued reports remain, so reports
				// already read are still used first.
				if (dataQueue.Count == 0)
				{
					return (1);
				}
			}

			return (0);
		}

		/// <summary>
		/// キーの状態が変化していれば、その変化情報を返すメソッド
		/// </summary>
		/// <param name="key">キー・コード</param>
		/// <returns>キーの変化情報</returns>
		public override int GetChange(int key)
		{
			int previousState;
			int currentState;
			previousState = RefreshPreviousState(key);
			currentState = RefreshCurrentState(key);

			// 0 up, 1 newly pressed, 2 released, 3 held; -1 cannot come from these helpers, which
			// only return 0 or 1.
			if (previousState == 0)
			{
				if (currentState == 0)
				{
					return (0);
				}
				else if (currentState == 1)
				{
					return (1);
				}
			}
			else if (previousState == 1)
			{
				if (currentState == 0)
				{
					return (2);
				}
				else if (currentState == 1)
				{
					return (3);
				}
			}

			return (-1);
		}

		/// <summary>
		/// キーが押されているか確認する情報を返すメソッド
		/// </summary>
		/// <returns>キー・コード</returns>
		public override int[] GetPushedKeyCode()
		{
			int[] key = new int[0];

			// Bytes 2 to 7 of the 8-byte report hold key codes; 0 and 1 are skipped as not being
			// key codes.
			for (int i = 2; i < 8; i++)
			{
				if (currentData[i] != 0)
				{
					if (currentData[i] != 1)
					{
						Array.Resize<int>(ref key, key.Length + 1);
						key[key.Length - 1] = currentData[i];
					}
				}
			}

			return (key);
		}

		/// <summary>
		/// 一つ前にキーが押されているか確認するメソッド
		/// </summary>
		/// <param name="key">キー・コード</param>
		/// <returns>キー状態</returns>
		public int RefreshPreviousState(int key)
		{
			// Returns 1 if the key code is in bytes 2 to 7 of the previous report.
			for (int i = 2; i < 8; i++)
			{
				if (lastData[i] == key)
				{
					return (1);
				}
			}
			return (0);
		}

		/// <summary>
		/// 現在キーが押されているか確認するメソッド
		/// </summary>
		/// <param name="key">キー・コード</param>
		/// <returns>キー状態</returns>
		public int RefreshCurrentState(int key)
		{
			// Same test as RefreshPreviousState, against the current report.
			for (int i = 2; i < 8; i++)
			{
				if (currentData[i] == key)
				{
					return (1);
				}
			}
			return (0);
		}

		public int CloseUsbDevice()
		{
			// USBハンドルをクローズ
			Uusbd.Uusbd_ResetPipe(h);
			// Stop runs before this in ReadyForStandby and aborts the read thread; the pipe reset
			// ends its pending read, and the handles are closed only after the thread has ended.
			if (readDataThread != null)
			{
				readDataThread.Join();
			}
			Uusbd.Uusbd_ResetDevice(husb);
			Uusbd.Uusbd_Close(husb);
			husb = IntPtr.Zero;
			// 次の Init でデバイスを開き直す
			used = 0;
			return (0);
		}

		/// <summary>
		/// スレッドの処理を開始するメソッド
		/// </summary>
		/// <returns>エラー番号</returns>
		public int Start()
		{
			//スレッド オブジェクトを作成
			readDataThread = new Thread(new ThreadStart(this.ReadDataThread));
			//アパートメントの状態を設定
			readDataThread.SetApartmentState(ApartmentState.STA);
			//バックグランドで実行する
			readDataThread.IsBackground = true;
			//スレッドの優先度
			readDataThread.Priority = System.Threading.ThreadPriority.AboveNormal;
			//スレッドを開始
			readDataThread.Start();
  
			return (0);
		}

		/// <summary>
		/// スレッドの処理を中断するメソッド
		/// </summary>
		/// <returns>エラー番号</returns>
		public int Stop()
		{
			if (readDataThread != null)
			{
				//スレッドの終了
				readDataThread.Abort();
			}

			return (0);
		}

		/// <summary>
		/// スレッドの処理内容
		/// </summary>
		private void ReadDataThread()
		{
			// arguments of uusbd read
			UInt32 readedNum = 0;
			bool success = false;
			byte[] uusbdBuf = new byte[UusbdBufSize];

			// usb device data queue
			dataQueue = Queue.Synchronized(new Queue());

			for (int i = 0; i < UusbdBufSize; i++)
			{
				lastQueueData[i] = 0;
			}

			// read loop
			while (true)
			{
				// Reads one 8-byte report from the pipe opened in Init.
				success = Uusbd.ReadFile(h, uusbdBuf, UusbdBufSize, out readedNum, System.IntPtr.Zero);
				if ((success == false) || (readedNum == 0))
				{
					// failed to read
					deviceState = -1;
					// After a failed or empty read the thread waits, checks the device and resets
					// the pipe, then tries again.
					System.Threading.Thread.Sleep(1000);
					// check device state
					Uusbd.Uusbd_Check(husb);
					Uusbd.Uusbd_ResetPipe(h);
					System.Threading.Thread.Sleep(100);
				}
				else
				{
					// success to read

					// キューにデータを格納
					deviceState = 0;
					// A clone is queued because uusbdBuf is reused by the next read.
					dataQueue.Enqueue(uusbdBuf.Clone());

					lock (lastQueueData)
					{
						for (int i = 0; i < UusbdBufSize; i++)
						{
							// Keeps the newest report so RefreshState can repeat it when the queue is
							// empty.
							lastQueueData[i] = uusbdBuf[i];
						}
					}
				}

				System.Threading.Thread.Sleep(1);
			}
		}

		private byte[] lastQueueData = new byte[UusbdBufSize];

		// 受信データのキュー (RefreshState may run before the read thread replaces it)
		private Queue dataQueue = Queue.Synchronized(new Queue());
		/// <summary>
		/// Static, so used is shared by every instance; while it is 1 no instance opens a new
		/// handle.
		/// </summary>
		private static int used = 0;
	}
}
