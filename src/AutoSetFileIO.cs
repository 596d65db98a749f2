/*
 * Persists the rule list to AutoSetChange.ini beside the executable, one section per rule named
 * ProcessInfo plus a four-digit index, such as ProcessInfo0007 for index 7. LoadSetting reads
 * sections upward from index 0 until one lacks a condition. SaveSetting rewrites the file from
 * scratch, so index order in the file is rule order in memory.
 */
using System;

namespace MagicKeypad01
{
    class AutoSetFileIO
    {
        ////変数////
        static string iniName = "AutoSetChange";

        ////***コンストラクタ***////
        public AutoSetFileIO()
        {

        }//end of function

        ////***設定をファイルから読み込み***////
        public static int LoadSetting(ref ProcessInfo[] infoArray)
        {
            //ファイルの存在確認
            IniFileIO.CheckFileExists(System.Windows.Forms.Application.StartupPath + "\\" + iniName + ".ini", 0);

            //Ini初期化
            IniFileIO pro = new IniFileIO(System.Windows.Forms.Application.StartupPath + "\\" + iniName + ".ini");

            //変数
            string tempString = "";

            //配列クリア
            Array.Resize<ProcessInfo>(ref infoArray,0);

            //10000個までサーチ
            for (int i = 0; i < 10000; i++)
            {
                // The scan stops at the first index whose ConditionName or ConditionTitle is
                // missing, since both then default to 100. A gap in numbering therefore drops
                // every later section, and at most 10000 rules load.
                ProcessInfo info = new ProcessInfo();

                //0埋めの番号付きで読み込む
                tempString = "ProcessInfo" + i.ToString("D4");

                //読み込み
                info.InfoName=pro.GetIniString(tempString, "InfoName", "");
                info.ProcessName=pro.GetIniString(tempString, "ProcessName", "");
                info.ProcessTitle=pro.GetIniString(tempString, "ProcessTitle", "");
                // Convert.ToInt32 throws FormatException on non-numeric text. That exception
                // leaves this method with infoArray already holding the rules read so far.
                info.ConditionName=Convert.ToInt32(pro.GetIniString(tempString, "ConditionName", "100"));
                info.ConditionTitle=Convert.ToInt32(pro.GetIniString(tempString, "ConditionTitle", "100"));
                info.TargetSequenceSet=pro.GetIniString(tempString, "TargetSequenceSet", "");

                //100だった場合は読み込まずに抜ける
                //アサインもされない
                if (info.ConditionName == 100||info.ConditionTitle==100) { break; }

                //リサイズして格納
                Array.Resize<ProcessInfo>(ref infoArray, i + 1);
                // Growing the array by one each pass keeps its length equal to the number of rules
                // accepted.
                infoArray[i] = info;

            }//end of for

            return 0;

        }//end of function

        ////***設定をファイルに保存***////
        public static int SaveSetting(ProcessInfo[] infoArray)
        {
            //ファイルを削除
            System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + "\\" + iniName + ".ini");

            // Deleting first means sections from a longer earlier list do not survive. For
            // example, saving 2 rules over a file holding 5 leaves only ProcessInfo0000 and
            // ProcessInfo0001.
            IniFileIO.CheckFileExists(System.Windows.Forms.Application.StartupPath + "\\" + iniName + ".ini", 0);

            //Ini初期化
            IniFileIO pro = new IniFileIO(System.Windows.Forms.Application.StartupPath + "\\" + iniName + ".ini");

            //変数
            string tempString = "";

            //配列分処理
            for (int i = 0; i < infoArray.Length; i++)
            {
                //0埋めの番号付きで書き込む
                tempString = "ProcessInfo" + i.ToString("D4");

                //書き込み
                pro.SetIniString(tempString, "InfoName", infoArray[i].InfoName);
                pro.SetIniString(tempString, "ProcessName", infoArray[i].ProcessName);
                pro.SetIniString(tempString, "ProcessTitle", infoArray[i].ProcessTitle);
                pro.SetIniString(tempString, "ConditionName", infoArray[i].ConditionName.ToString());
                pro.SetIniString(tempString, "ConditionTitle", infoArray[i].ConditionTitle.ToString());
                pro.SetIniString(tempString, "TargetSequenceSet", infoArray[i].TargetSequenceSet);

            }//end of for

            return 0;

        }//end of function

    }//end of class
}
