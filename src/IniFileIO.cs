/*
 * Wraps the Win32 profile functions so that one INI file path, given to the constructor, can be
 * read and written by section and entry name. The static CheckFileExists separately makes sure a
 * file or folder exists and creates it when it is absent.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MagicKeypad01
{
	/// <summary>
	/// iniファイルのセクションを読み取るクラス
	/// </summary>
	class IniFileIO
	{
		/// <summary>
		/// Size of the read buffer in characters; longer values come back truncated.
		/// </summary>
		private const int BUFF_LEN = 65536;
		private string m_strIniFileName;

		[DllImport("kernel32.dll")]
		private static extern uint GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpDefault, StringBuilder StringBuilder, uint nSize, string lpFileName);
		[DllImport("kernel32.dll")]
		private static extern uint WritePrivateProfileString(string lpApplicationName, string lpEntryName, string lpEntryString, string lpFileName);

		public IniFileIO(string strIniFileName)
		{
			m_strIniFileName = strIniFileName;
		}

		// 読み込み
		public string GetIniString(string lpszSection, string lpszEntry, string lpszDefault)
		{
			StringBuilder strTemp = new StringBuilder(BUFF_LEN);

			GetPrivateProfileString(lpszSection, lpszEntry, lpszDefault, strTemp, Convert.ToUInt32(strTemp.Capacity), m_strIniFileName);
			return strTemp.ToString();
		}

		public string GetIniString(string lpszSection, string lpszEntry)
		{
			string strDefault = null;
			StringBuilder strTemp = new StringBuilder(BUFF_LEN);

			// With a null default, a missing entry reads as an empty string.
			GetPrivateProfileString(lpszSection, lpszEntry, strDefault, strTemp, Convert.ToUInt32(strTemp.Capacity), m_strIniFileName);
			return strTemp.ToString();
		}																							

		public bool SetIniString(string lpszSection, string lpszEntry, string lpszString)
		{			
			uint intRet = WritePrivateProfileString(lpszSection, lpszEntry, lpszString, m_strIniFileName);
			// WritePrivateProfileString returns zero on failure, so any nonzero result counts as
			// success.
			if (intRet > 0)	 
			{
				return (true);
			}
			else
			{
				return (false);
			}
		}


		/// <summary>
		/// Returns 0 when the path exists or was created, 1 for a bad file name and 2 when the
		/// folder cannot be made. Only NotSupportedException becomes 1 or 2, and any directory
		/// value other than 0 or 1 only checks. Example: for a missing a.ini in mode 0 the folder
		/// is ".", CreateDirectory on it succeeds, so an empty a.ini is written in code page 932.
		/// </summary>
		public static int CheckFileExists( string filename, int directory )
		{
			if (System.IO.File.Exists(filename) == false)
			{
				if (directory == 0)
				{
					// A bare file name has an empty folder part; "." makes it the current folder.
					if (CheckFileExists(System.IO.Path.GetDirectoryName(System.IO.Path.Combine(".", filename)), 1) == 0)
					{
						try 
						{
							System.IO.StreamWriter f = 
								new System.IO.StreamWriter(filename, false, System.Text.Encoding.GetEncoding(932));
							f.Write("");
							f.Close();
						} 
						catch (NotSupportedException)
						{
							System.Windows.Forms.MessageBox.Show("ファイル名が不正です");
							return(1);
						}
	
					}
					else
					{
						return(2);
					}
				}
				else if (directory == 1)
				{
					try 
					{
						System.IO.Directory.CreateDirectory(filename);
					} 
					catch (NotSupportedException)
					{
						System.Windows.Forms.MessageBox.Show("ディレクトリ名が不正です");
						return(2);
					}
				}
			}
			return(0);
		}

	}
}
