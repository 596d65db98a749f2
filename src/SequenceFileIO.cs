using System;
using System.Collections;
using System.Windows.Forms;

namespace MagicKeypad01
{
    /// <summary>
    /// シーケンスセットを sequenceset\&lt;名前&gt;.ini に読み書きするクラス
    /// キーごとのセクション [KeyXX] (XX = 行番号の16進) に、押したとき (Push) と離したとき
    /// (Release) のシーケンス名、アクション数、アクション (Action.WriteAction の形式) を持つ
    /// </summary>
    class SequenceFileIO
    {
        private static readonly string[] phase = { "Push", "Release" };

        private static string GetFileName(string name)
        {
            return Application.StartupPath + "\\sequenceset\\" + name + ".ini";
        }

        // deviceType 0 はキーリストのキーコード、-1 はコネクター 0～11 が行番号
        private static int[] GetRows(int deviceType, KeyList key)
        {
            int[] rows = new int[0];
            if (deviceType == 0)
            {
                rows = new int[key.GetLength()];
                for (int i = 0; i < rows.Length; i++) { rows[i] = key.GetData(i); }
            }
            else if (deviceType == -1)
            {
                rows = new int[MyConstants.MaxConnector];
                for (int i = 0; i < rows.Length; i++) { rows[i] = i; }
            }
            return rows;
        }

        public static int LoadSequenceSetting(string name, ref Sequence[,] seq, int deviceType, KeyList key)
        {
            IniFileIO.CheckFileExists(GetFileName(name), 0);
            IniFileIO datafile = new IniFileIO(GetFileName(name));

            for (int i = 0; i < seq.GetLength(0); i++)
            {
                for (int j = 0; j < seq.GetLength(1); j++) { seq[i, j] = new Sequence(); }
            }

            foreach (int row in GetRows(deviceType, key))
            {
                string section = "Key" + row.ToString("X2");
                for (int j = 0; j < 2; j++)
                {
                    seq[row, j].SetName(datafile.GetIniString(section, phase[j] + "Name", ""));
                    int count = Convert.ToInt32(datafile.GetIniString(section, phase[j] + "Count", "0"));
                    for (int k = 0; k < count; k++)
                    {
                        seq[row, j].AddAction();
                        seq[row, j].SetActionString(k, datafile.GetIniString(section, phase[j] + k.ToString("D3"), ""));
                    }
                }
            }
            return 0;
        }

        public static int SaveSequenceSetting(string name, ref Sequence[,] seq, int deviceType, KeyList key)
        {
            IniFileIO.CheckFileExists(GetFileName(name), 0);
            IniFileIO datafile = new IniFileIO(GetFileName(name));

            foreach (int row in GetRows(deviceType, key))
            {
                string section = "Key" + row.ToString("X2");
                for (int j = 0; j < 2; j++)
                {
                    datafile.SetIniString(section, phase[j] + "Name", seq[row, j].GetName());
                    datafile.SetIniString(section, phase[j] + "Count", seq[row, j].GetActionLength().ToString());
                    for (int k = 0; k < seq[row, j].GetActionLength(); k++)
                    {
                        datafile.SetIniString(section, phase[j] + k.ToString("D3"), seq[row, j].GetActionString(k));
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// sequenceset フォルダ (サブフォルダ含む) にあるシーケンスセット名の一覧
        /// </summary>
        public static object[] GetSequenceSetNames()
        {
            ArrayList files = new ArrayList();
            Form_EditProcessInfo.GetAllFiles(Application.StartupPath + "\\sequenceset", "*.ini", ref files);
            for (int i = 0; i < files.Count; i++)
            {
                string str = ((string)files[i]).Substring((Application.StartupPath + "\\sequenceset").Length + 1);
                files[i] = str.Remove(str.Length - 4);
            }
            return files.ToArray();
        }
    }
}
