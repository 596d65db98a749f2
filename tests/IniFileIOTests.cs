/*
 * Checks IniFileIO on a missing file and on an existing one: defaults come back when nothing
 * matches, and writes change or add only their own lines while comments, blank lines and other
 * sections stay as they were.
 */
using System.IO;
using Xunit;

namespace MagicKeypad01.Tests
{
    public class IniFileIOTests
    {
        [Fact]
        public void ReadsDefaultsAndKeepsOtherLinesOnWrite()
        {
            TestFiles.Clean();
            string file = TestFiles.StartupFile("setting.ini");
            // 存在しないファイル: 既定値、既定値 null は空文字列
            IniFileIO ini = new IniFileIO(file);
            Assert.Equal("def", ini.GetIniString("Device", "KeyList", "def"));
            Assert.Equal("", ini.GetIniString("Device", "KeyList"));

            File.WriteAllText(file, "; comment\n[Device]\nDeviceType=0\nKeyList=1E\n\n[Other]\nA=1\n");
            // The instance was made before the file existed, yet these writes merge into the text
            // written since.
            Assert.True(ini.SetIniString("Device", "KeyList", "1E,1F"));
            Assert.True(ini.SetIniString("Device", "UusbdIf", "2"));
            Assert.True(ini.SetIniString("新しい", "名前", "シーケンス 日本語"));

            // Section and key names match regardless of case.
            Assert.Equal("1E,1F", ini.GetIniString("device", "keylist", ""));
            Assert.Equal("2", ini.GetIniString("Device", "UusbdIf", ""));
            Assert.Equal("シーケンス 日本語", ini.GetIniString("新しい", "名前", ""));
            Assert.Equal("x", ini.GetIniString("Other", "Missing", "x"));
            // The new key goes at the end of its section, before the blank line, and the new
            // section is appended at the end of the file.
            Assert.Equal("; comment\n[Device]\nDeviceType=0\nKeyList=1E,1F\nUusbdIf=2\n\n[Other]\nA=1\n[新しい]\n名前=シーケンス 日本語\n",
                File.ReadAllText(file));

            // フォルダのない名前はカレントフォルダに作られる
            string current = Directory.GetCurrentDirectory();
            // Moves the current folder to the exe folder, where Clean removes the file; finally
            // restores it for later tests.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(file));
            try
            {
                Assert.Equal(0, IniFileIO.CheckFileExists("AutoSetChange.ini", 0));
                Assert.True(File.Exists(TestFiles.StartupFile("AutoSetChange.ini")));
            }
            finally
            {
                Directory.SetCurrentDirectory(current);
            }
        }
    }
}
