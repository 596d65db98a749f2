/*
 * Holds one automatic switching rule: text to compare against a process name and a window title, a
 * condition code for each, and the sequence set name to select when both pass. The description
 * methods render the two conditions as readable text, in full or short form, for display.
 */
namespace MagicKeypad01
{
    public class ProcessInfo
    {
        //変数///
        string infoName="";

        string processName="";

        string processTitle="";

        /// <summary>
        /// Condition codes are 0 any, 1 exact, 2 contains and 3 does not contain. The default 1
        /// with an empty ProcessName matches only an empty process name, while the title default 0
        /// passes any title.
        /// </summary>
        int conditionName=1;

        int conditionTitle=0;

        /// <summary>
        /// Sequence set name handed to the caller when this rule matches. An empty value makes a
        /// match count as not found.
        /// </summary>
        string targetSequenceSet="";


        //////メンバ関数////
        public string InfoName
        {
            get { return infoName; }
            set { infoName = value; }
        }

        public string ProcessName
        {
            get { return processName; }
            set { processName = value; }
        }

        public string ProcessTitle
        {
            get { return processTitle; }
            set { processTitle = value; }
        }

        public int ConditionName
        {
            get { return conditionName; }
            set { conditionName = value; }
        }

        public int ConditionTitle
        {
            get { return conditionTitle; }
            set { conditionTitle = value; }
        }

        public string TargetSequenceSet
        {
            get { return targetSequenceSet; }
            set { targetSequenceSet = value; }
        }

        //条件をわかりやすい形式で文字列にして返す
        public string GetDescription()
        {
            // Builds the name part and then appends the title part, so the result always has both
            // halves. A code outside 0 to 3 in either place produces that half's error text
            // instead of failing.
            string desString="";

            //プロセス名条件の処理
            switch (conditionName)
            {
                case 0: desString = "プロセス名無条件 ";
                    break;
                case 1: desString = "プロセス名が" + processName + "と完全に一致 ";
                    break;
                case 2: desString = "プロセス名に" + processName + "を含む ";
                    break;
                case 3: desString = "プロセス名に" + processName + "を含まない ";
                    break;
                default: desString = "プロセス名の条件にエラーがあります ";
                    break;
            }

            //タイトル条件の処理
            switch (conditionTitle)
            { 
                case 0: desString += "タイトル無条件";
                    break;
                case 1: desString += "タイトルが" + processTitle + "と完全に一致";
                    break;
                case 2: desString += "タイトルに" + processTitle + "を含む";
                    break;
                case 3: desString += "タイトルに" + processTitle + "を含まない";
                    break;
                default: desString += "タイトルの条件にエラーがあります";
                    break;
            }

            return desString;
        }//end of function

        //条件を短縮形式で文字列にして返す
        public string GetShortDescription()
        {
            // Same case structure as GetDescription with terser wording, and with the title part
            // wrapped in parentheses.
            string desString="";

            //プロセス名条件の処理
            switch (conditionName)
            {
                case 0: desString = "プロセス名無条件 ";
                    break;
                case 1: desString = processName + "と一致する ";
                    break;
                case 2: desString = processName + "を含む ";
                    break;
                case 3: desString = processName + "を含まない ";
                    break;
                default: desString = "プロセス名の条件エラー ";
                    break;
            }

            //タイトル条件の処理
            switch (conditionTitle)
            {
                case 0: desString += "(タイトル無条件)";
                    break;
                case 1: desString += "(タイトル" + processTitle + "と一致する)";
                    break;
                case 2: desString += "(タイトル" + processTitle + "を含む)";
                    break;
                case 3: desString += "(タイトル" + processTitle + "を含まない)";
                    break;
                default: desString += "(タイトルの条件エラー)";
                    break;
            }

            return desString;
        }//end of function

    }//end of class
}
