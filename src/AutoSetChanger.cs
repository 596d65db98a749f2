/*
 * Chooses a sequence set name from a list of rules according to the foreground window.
 * GetSettingByProcess polls the held ActiveProcessDetector and, only when the window's process
 * name or title has changed, walks the rules in order. The first rule whose name condition and
 * title condition both pass supplies its TargetSequenceSet. The rule list is loaded from and saved
 * to a file through AutoSetFileIO, or replaced wholesale through ProcessInfoArray.
 */
using System;

namespace MagicKeypad01
{
    class AutoSetChanger
    {
        ////変数////
        ActiveProcessDetector processDetector = new ActiveProcessDetector();
        /// <summary>
        /// Starts empty, so no rule can match until LoadSetting or the setter runs.
        /// </summary>
        ProcessInfo[] processInfoArray = new ProcessInfo[0];

        //////メンバ関数////
        public ProcessInfo[] ProcessInfoArray
        {
            get { return processInfoArray; }
            set { processInfoArray = value; }
        }

        ////***初期化***////
        public AutoSetChanger()
        {

        }

        ////***ファイル関連処理***////

        ////***設定をファイルから読み込み***////
        public int LoadSetting()
        {
            return AutoSetFileIO.LoadSetting(ref processInfoArray);
        }//end of function

        ////***設定をファイルに保存***////
        public int SaveSetting()
        {
            return AutoSetFileIO.SaveSetting(processInfoArray);
        }//end of function

        ////***プロセス情報を取得***////
        public bool GetSettingByProcess(ref string sequenceSet)
        {
            // Returns true only when the window changed and a matching rule has a non-empty
            // TargetSequenceSet. If the window changed but nothing matched, sequenceSet is
            // overwritten with an empty string. If nothing changed, it is left as it was.
            string processName = "";
            string processTitle = "";
            bool found = false;

            //設定取得
            if (processDetector.GetProcessInfo(ref processName, ref processTitle))
            {
                //検査
                sequenceSet = CheckProcessInfo(processName, processTitle);

                if (sequenceSet != "") { found = true; }

            }//end of if

            return found;
        }//end of function

        ////***検査関数***////
        private string CheckProcessInfo(string targetName,string targetTitle)
        {
            // Array order is priority. For example, if the first rule has both condition codes 0,
            // it wins on every call and every later rule is never reached.
            string targetSequenceSet = "";

            //前から順に当てはまる物を探す
            for (int i = 0; i < processInfoArray.Length; i++)
            {
                if(CheckProcessName(processInfoArray[i],targetName)&&CheckProcessTitle(processInfoArray[i],targetTitle))
                {
                    targetSequenceSet = processInfoArray[i].TargetSequenceSet;
                    break;
                }

            }//end of for

            //得られた値を返す
            return targetSequenceSet;

        }//end of function

        ////***プロセス名の検査***////
        private bool CheckProcessName(ProcessInfo info, string targetName)
        {
            // Codes: 0 passes anything, 1 needs exact equality, 2 needs the rule text inside the
            // name, and 3 needs it absent. Any other code leaves the result false, so that rule
            // can never match. Comparisons are case-sensitive, and an empty rule text makes code 2
            // always pass and code 3 always fail.
            bool result = false;

            switch (info.ConditionName)
            {
                case 0: result = true;
                    break;
                case 1: 
                    //プロセス名がまったく一致のとき
                    if (info.ProcessName == targetName) { result = true; } else { result = false; }
                    break;
                case 2: 
                    //プロセス名の一部がが含まれているとき
                    if (targetName.Contains(info.ProcessName)) { result = true; } else { result = false; }
                    break;
                case 3: 
                    //プロセス名の一部が含まれていないとき
                    if (!(targetName.Contains(info.ProcessName))) { result = true; } else { result = false; }
                    break;
            }//end of switch

            return result;
        }//enfd of function

        ////***タイトルの検査***////
        private bool CheckProcessTitle(ProcessInfo info, string targetTitle)
        {
            // Same codes and empty-text behaviour as CheckProcessName, applied to the window
            // title.
            bool result = false;

            switch (info.ConditionTitle)
            {
                case 0: result = true;
                    break;
                case 1: 
                    //タイトルの一致のとき
                    if (info.ProcessTitle == targetTitle) { result = true; } else { result = false; }
                    break;
                case 2: 
                    //タイトルの含有
                    if (targetTitle.Contains(info.ProcessTitle)) { result = true; } else { result = false; }
                    break;
                case 3:
                    //タイトルの非含有
                    if (!targetTitle.Contains(info.ProcessTitle)) { result = true; } else { result = false; }
                    break;
            }

            return result;

        }//end of function


    }//end of class
}
