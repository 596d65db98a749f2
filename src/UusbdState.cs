/*
 * Wraps one USB key device reached through the Uusbd native calls. Init opens the driver (filtered
 * by vendor and product when a flag is set), checks it, opens the configured pipe, resets the
 * device and clears both report buffers. Each RefreshState saves the previous 8-byte report and
 * reads a new one; bytes 2 to 7 carry key codes, which GetKeyCode lists and GetChange compares
 * across the two reports. Any read failure marks the device disconnected so the caller calls Init
 * again. The setters only take effect on the next Init.
 */
using System;
using System.Windows.Forms;

namespace MagicKeypad01
{
	//--------------------------------------------
	//UUSBDの状態クラス
	//--------------------------------------------
	//使用法
	//１．Init()を実行
	//２．RefreshState()を実行
	//３．GetChange(key)で変化をキャッチ
	public class UusbdState
	{
		//---------------
		//変数
		//---------------
		private IntPtr					husb		= new IntPtr();
		private IntPtr					h			= new IntPtr();
		/// <summary>
		/// Starts at -1, so IsDisconnect reports true until an Init reaches its end; an Init that
		/// fails early leaves the value unchanged.
		/// </summary>
		private int						deviceState	= -1;
		private byte[]					currentData	= new byte[8];
		private byte[]					lastData	= new byte[8];

		//プラグイン固有の変数
		private byte					uusbdIf		= 0;
		private byte					uusbdPipe	= 0;
		private uint					uusbdFlag	= 0;
		private ushort					uusbdVendor	= 0;
		private ushort					uusbdProduct= 0;

		#region 初期化
		//初期化
		public int Init()
		{
			//前回のドライバハンドルを解放する
			if(husb != IntPtr.Zero && husb.ToInt32() != -1){
				// Skips closing when the handle is zero or -1, the value a failed open returns.
				Uusbd.Uusbd_Close(husb);
			}
			//UUSBDドライバハンドルを初期化する
			if(uusbdFlag == 0){
				// A flag of zero opens without filtering; otherwise the stored flag, vendor and
				// product select the device.
				husb = Uusbd.Uusbd_Open();
			}
			else
			{
				husb = Uusbd.Uusbd_Open_mask(
					uusbdFlag,
					0,
					0,
					uusbdVendor,
					uusbdProduct,
					0);
			}
			if(husb.ToInt32() == -1){
				//エラー：接続できない
				return 1;
			}

			//UUSBDドライバの状態を確認する
			if(Uusbd.Uusbd_Check(husb) != 0){
				//エラー：状態がおかしい
				return 1;
			}

			//パイプハンドルを取得
			h				= Uusbd.Uusbd_OpenPipe(
				husb,
				uusbdIf,
				uusbdPipe);

    		//デバイスリセット
    		Uusbd.Uusbd_ResetDevice(husb);

			//データを初期化
			for(int i=0; i<8; i++){
				// Clearing the previous state makes a key already held at reconnect read as a
				// fresh press; RefreshState first copies currentData into lastData, so both go.
				lastData[i]	= 0;
				currentData[i]	= 0;
			}

			deviceState		= 0;

			//成功
			return 0;
		}

		//デストラクタ
		~UusbdState()
		{
			//ハンドル解放
			Uusbd.Uusbd_Close(husb);
		}
		#endregion
		#region USB切断認識状態
		//USB切断認識？
		public bool IsDisconnect()
		{
			if(deviceState!=0){
				return true;
			}else{
				return false;
			}
		}
		#endregion
		#region デ−タ制御
		//状態を更新
		public int RefreshState()
		{
			//直前に押されていたキーを記憶
			for(int i=0; i<8; i++){
				lastData[i]	= currentData[i];
			}
			uint nDump;
			// A false result or a zero-byte read counts as a lost connection.
			bool flag		= Uusbd.ReadFile(h, currentData, 8, out nDump, IntPtr.Zero);
			if(flag==false || nDump==0)
			{
				// Marking the device -1 makes IsDisconnect true, so the caller's next pass goes to
				// Init.
				deviceState	= -1;
				//切れていた場合の抜けた時のリトライ処理
				System.Threading.Thread.Sleep(1000);
				//状態を確認
				if(Uusbd.Uusbd_Check(husb)!=0)
				{
					//エラー
					return 1;
				}
				// After the pipe reset it still returns 1, so no key data from this call is used.
				Uusbd.Uusbd_ResetPipe(h);
				System.Threading.Thread.Sleep(100);
				return 1;
			}
			deviceState		= 0;

			//成功
			return 0;
		}

		//直前にキーが押されていたか確認
		public int RefreshPreviousState(int key)
		{
			// Scans only bytes 2 to 7; a key above 255 can never equal a byte, so it always reads
			// as not held.
			for(int i=2; i<8; i++){
				if(lastData[i]==key){
					return 1;
				}
			}
			return 0;
		}

		//現在キーが押されているか確認
		public int RefreshCurrentState(int key)
		{
			for(int i=2; i<8; i++){
				if(currentData[i]==key){
					return 1;
				}
			}
			return 0;
		}

		//更新状態の変化を取得
		//-1	状態取得エラー
		// 0	変化なし
		// 1	押された
		// 2	離された
		public int GetChange(int key)
		{
			// Examples: previous 0 and current 1 return 1 (pressed); previous 1 and current 0
			// return 2 (released); equal states return 0.
			int previous		= RefreshPreviousState(key);
			int current			= RefreshCurrentState(key);
			//押されていない
			if(previous==0){
				if(current==0){
					return 0;
				}else if(current==1){
					return 1;
				}
			}
			//押されている
			else if(previous==1){
				if(current==0){
					return 2;
				}else if(current==1){
					return 0;
				}
			}
			return -1;
		}


		//キーの取得用関数
		//c[2~7]からキーの配列を作る(種類が不明なので、配列を利用する)
		public int[] GetKeyCode()
		{
			// The array grows by one per valid code. For example, bytes 2 to 7 of 4,0,5,0,0,0 give
			// {4,5}, and no keys give an empty array.
			int[] array = new int[0];
			int i;
			for(i=2; i<8; i++){
				//ここで不要なキーコードを除去している。0はno_data、1はエラー。
				if(currentData[i]!=0 && currentData[i]!=1){
					Array.Resize(ref array, array.Length+1);
					array[array.Length-1]	= currentData[i];
				}
			}
			return array;
		}
		#endregion
		#region データの格納と取得
		//プラグイン固有の値の設定と取得
		public int SetIf(byte value){
			uusbdIf = value;
			return 0;
		}
		public byte GetIf(){
			return uusbdIf;
		}
		public int SetPipe(byte value){
			uusbdPipe = value;
			return 0;
		}
		public byte GetPipe(){
			return uusbdPipe;
		}
		public int SetFlag(uint value){
			uusbdFlag = value;
			return 0;
		}
		public uint GetFlag(){
			return uusbdFlag;
		}
		public int SetVendor(ushort value){
			uusbdVendor = value;
			return 0;
		}
		public ushort GetVendor(){
			return uusbdVendor;
		}
		public int SetProduct(ushort value){
			uusbdProduct = value;
			return 0;
		}
		public ushort GetProduct(){
			return uusbdProduct;
		}
		#endregion
	}
}
