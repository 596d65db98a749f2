/*
 * Wraps a UsbTenkeyState, which opens and reads the USB device, behind the InputDevice operations.
 * DeviceInitialize and ReadyForComeback both call Init and start the read thread only when it
 * returns 0. They store 0 or 1 in deviceConnection and return it. The settings methods keep the
 * key list and the USB open parameters in section "Device<n>" of setting.ini. Init reads these
 * parameters when it opens the device, so a change takes effect on the next Init. ReadyForStandby
 * stops the read thread before closing the device.
 */
using System;
using System.Windows.Forms;

namespace MagicKeypad01
{
	class UsbTenkey : InputDevice
	{
		public UsbTenkey(int deviceNumber)
		{
			deviceNum = deviceNumber;
			deviceType = 0;
			state = new UsbTenkeyState();
		}

		/// <summary>
		/// 接続された入力装置登録するメソッド
		/// </summary>
		public override int DeviceInitialize()
		{
			// Init returns nonzero when the device cannot be opened or fails its check, and in
			// that case the read thread is never started.
			if (state.Init() != 0)
			{
				// connection fail
				deviceConnection = 1;
			}
			else
			{
				((UsbTenkeyState)state).Start();

				// connection success
				deviceConnection = 0;
			}
			return (deviceConnection);
		}

		/// <summary>
		/// キー・コード等を設定ファイルから読み込むメソッド
		/// </summary>
		/// <param name="deviceNum">設定ファイルにアクセスする為のキー</param>
		/// <returns>エラー番号</returns>
		public override int LoadDeviceSetting(int deviceNum)
		{
			IniFileIO.CheckFileExists(Application.StartupPath + @"\setting.ini", 0);
			IniFileIO ini = new IniFileIO(Application.StartupPath + @"\setting.ini");
			// The section name comes from the parameter, not the stored device number; for
			// example, 3 gives "Device3".
			string section = "Device" + deviceNum.ToString();

			// A missing KeyList entry passes an empty string to key.Load.
			key.Load(ini.GetIniString(section, "KeyList", ""));

			((UsbTenkeyState)state).UusbdIf = Convert.ToByte(ini.GetIniString(section, "UusbdIf", "0"));
			((UsbTenkeyState)state).UusbdPipe = Convert.ToByte(ini.GetIniString(section, "UusbdPipe", "0"));
			((UsbTenkeyState)state).UusbdFlag = Convert.ToUInt32(ini.GetIniString(section, "UusbdFlag", "0"));
			((UsbTenkeyState)state).UusbdVendor = Convert.ToUInt16(ini.GetIniString(section, "UusbdVendor", "0"), 16);
			((UsbTenkeyState)state).UusbdProduct = Convert.ToUInt16(ini.GetIniString(section, "UusbdProduct", "0"), 16);
			
			return (0);
		}

		/// <summary>
		/// キー・コード等を設定ファイルに書き込むメソッド
		/// </summary>
		/// <param name="deviceNum">設定ファイルにアクセスする為のキー</param>
		/// <returns>エラー番号</returns>
		public override int SaveDeviceSetting(int deviceNum)
		{
			IniFileIO.CheckFileExists(Application.StartupPath + @"\setting.ini", 0);
			IniFileIO ini = new IniFileIO(Application.StartupPath + @"\setting.ini");
			string section = "Device" + deviceNum.ToString();
			ini.SetIniString(section, "KeyList", key.Write());

			// If, pipe and flag are saved in decimal, matching the plain decimal Convert calls in
			// LoadDeviceSetting.
			ini.SetIniString(section, "UusbdIf", ((UsbTenkeyState)state).UusbdIf.ToString());
			ini.SetIniString(section, "UusbdPipe", ((UsbTenkeyState)state).UusbdPipe.ToString());
			ini.SetIniString(section, "UusbdFlag", ((UsbTenkeyState)state).UusbdFlag.ToString());
			// Saved as "0x" plus four hex digits, for example 0x04D9. Convert.ToUInt16 with base
			// 16 accepts the "0x" prefix on load.
			ini.SetIniString(section, "UusbdVendor", "0x" + ((UsbTenkeyState)state).UusbdVendor.ToString("X4"));
			ini.SetIniString(section, "UusbdProduct", "0x" + ((UsbTenkeyState)state).UusbdProduct.ToString("X4"));
			return (0);
		}

		#region スタンバイするメソッド
		/// <summary>
		/// スタンバイする前に呼び出されるメソッド
		/// </summary>
		public override int ReadyForStandby()
		{
			((UsbTenkeyState)state).Stop();
			((UsbTenkeyState)state).CloseUsbDevice();

			return (0);
		}
		#endregion

		#region レジュームするメソッド
		/// <summary>
		/// レジュームした後に呼び出されるメソッド
		/// </summary>
		public override int ReadyForComeback()
		{
			// As in DeviceInitialize, the read thread starts only on a device that opened.
			if (((UsbTenkeyState)state).Init() != 0)
			{
				// connection fail
				deviceConnection = 1;
			}
			else
			{
				((UsbTenkeyState)state).Start();

				// connection success
				deviceConnection = 0;
			}

			return (deviceConnection);
		}
		#endregion
	}
}
