using System;

namespace MagicKeypad01
{
    /// <summary>
    /// 基本設定。setting.ini の [Setting] セクションに保存する (値は 1 = オン、0 = オフ)
    /// </summary>
    public class Settings
    {
        // メインウィンドウ (デザイナの ClientSize 292x145 に枠とメニューを足した大きさ)
        public int WindowPosX = 200;
        public int WindowPosY = 200;
        public int WindowWidth = 300;
        public int WindowHeight = 200;
        public int MinimizedAtStartup = 0;
        public int ShowInTaskbar = 1;
        public int ShowInTasktray = 1;
        public int MinShowInTaskbar = 1;
        public int MinShowInTasktray = 1;

        // 情報ウィンドウ (色は "R,G,B")
        public int InfoWindowPosX = 0;
        public int InfoWindowPosY = 0;
        public int InfoWindowWidth = 100;
        public int InfoWindowHeight = 25;
        public int InfoWinTopMost = 1;
        public string InfoWinBackColor = "255,255,225";
        public string InfoWinForeColor = "0,0,0";
        public int EnableAutoSetChange = 1;
        public int EnableInfoWindow = 0;

        private const string section = "Setting";

        private static string GetFileName()
        {
            return System.Windows.Forms.Application.StartupPath + "\\setting.ini";
        }

        public int Load()
        {
            IniFileIO.CheckFileExists(GetFileName(), 0);
            IniFileIO datafile = new IniFileIO(GetFileName());

            WindowPosX = GetInt(datafile, "WindowPosX", WindowPosX);
            WindowPosY = GetInt(datafile, "WindowPosY", WindowPosY);
            WindowWidth = GetInt(datafile, "WindowWidth", WindowWidth);
            WindowHeight = GetInt(datafile, "WindowHeight", WindowHeight);
            MinimizedAtStartup = GetInt(datafile, "MinimizedAtStartup", MinimizedAtStartup);
            ShowInTaskbar = GetInt(datafile, "ShowInTaskbar", ShowInTaskbar);
            ShowInTasktray = GetInt(datafile, "ShowInTasktray", ShowInTasktray);
            MinShowInTaskbar = GetInt(datafile, "MinShowInTaskbar", MinShowInTaskbar);
            MinShowInTasktray = GetInt(datafile, "MinShowInTasktray", MinShowInTasktray);
            InfoWindowPosX = GetInt(datafile, "InfoWindowPosX", InfoWindowPosX);
            InfoWindowPosY = GetInt(datafile, "InfoWindowPosY", InfoWindowPosY);
            InfoWindowWidth = GetInt(datafile, "InfoWindowWidth", InfoWindowWidth);
            InfoWindowHeight = GetInt(datafile, "InfoWindowHeight", InfoWindowHeight);
            InfoWinTopMost = GetInt(datafile, "InfoWinTopMost", InfoWinTopMost);
            InfoWinBackColor = datafile.GetIniString(section, "InfoWinBackColor", InfoWinBackColor);
            InfoWinForeColor = datafile.GetIniString(section, "InfoWinForeColor", InfoWinForeColor);
            EnableAutoSetChange = GetInt(datafile, "EnableAutoSetChange", EnableAutoSetChange);
            EnableInfoWindow = GetInt(datafile, "EnableInfoWindow", EnableInfoWindow);
            return 0;
        }

        public int Save()
        {
            IniFileIO.CheckFileExists(GetFileName(), 0);
            IniFileIO datafile = new IniFileIO(GetFileName());

            datafile.SetIniString(section, "WindowPosX", WindowPosX.ToString());
            datafile.SetIniString(section, "WindowPosY", WindowPosY.ToString());
            datafile.SetIniString(section, "WindowWidth", WindowWidth.ToString());
            datafile.SetIniString(section, "WindowHeight", WindowHeight.ToString());
            datafile.SetIniString(section, "MinimizedAtStartup", MinimizedAtStartup.ToString());
            datafile.SetIniString(section, "ShowInTaskbar", ShowInTaskbar.ToString());
            datafile.SetIniString(section, "ShowInTasktray", ShowInTasktray.ToString());
            datafile.SetIniString(section, "MinShowInTaskbar", MinShowInTaskbar.ToString());
            datafile.SetIniString(section, "MinShowInTasktray", MinShowInTasktray.ToString());
            datafile.SetIniString(section, "InfoWindowPosX", InfoWindowPosX.ToString());
            datafile.SetIniString(section, "InfoWindowPosY", InfoWindowPosY.ToString());
            datafile.SetIniString(section, "InfoWindowWidth", InfoWindowWidth.ToString());
            datafile.SetIniString(section, "InfoWindowHeight", InfoWindowHeight.ToString());
            datafile.SetIniString(section, "InfoWinTopMost", InfoWinTopMost.ToString());
            datafile.SetIniString(section, "InfoWinBackColor", InfoWinBackColor);
            datafile.SetIniString(section, "InfoWinForeColor", InfoWinForeColor);
            datafile.SetIniString(section, "EnableAutoSetChange", EnableAutoSetChange.ToString());
            datafile.SetIniString(section, "EnableInfoWindow", EnableInfoWindow.ToString());
            return 0;
        }

        private static int GetInt(IniFileIO datafile, string entry, int defaultValue)
        {
            return Convert.ToInt32(datafile.GetIniString(section, entry, defaultValue.ToString()));
        }
    }
}
