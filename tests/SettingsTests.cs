/*
 * Saves window and tray settings to setting.ini, loads them into a fresh Settings, and checks that
 * the round trip keeps them and leaves the Device section's DeviceType untouched.
 */
using Xunit;

namespace MagicKeypad01.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void RoundTripThroughSettingIniKeepsDeviceKeys()
        {
            TestFiles.Clean();
            IniFileIO ini = new IniFileIO(TestFiles.StartupFile("setting.ini"));
            ini.SetIniString("Device", "DeviceType", "-1");

            Settings saved = new Settings();
            saved.WindowPosX = 120;
            saved.WindowHeight = 333;
            saved.MinShowInTaskbar = 0;
            saved.InfoWinBackColor = "1,2,3";
            Assert.Equal(0, saved.Save());

            Settings loaded = new Settings();
            Assert.Equal(0, loaded.Load());
            Assert.Equal(120, loaded.WindowPosX);
            Assert.Equal(333, loaded.WindowHeight);
            Assert.Equal(0, loaded.MinShowInTaskbar);
            // MinShowInTasktray was never set on saved, yet loads as 1.
            Assert.Equal(1, loaded.MinShowInTasktray);
            Assert.Equal("1,2,3", loaded.InfoWinBackColor);
            Assert.Equal("-1", ini.GetIniString("Device", "DeviceType", ""));
        }
    }
}
