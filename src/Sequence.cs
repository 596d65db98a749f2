using System;
using System.Collections.Generic;

namespace MagicKeypad01
{
    /// <summary>
    /// 1つのキーの押したとき、または離したときに実行するアクションの並び
    /// </summary>
    public class Sequence
    {
        private string name = "";
        private List<Action> actions = new List<Action>();

        public string GetName() { return name; }

        public int SetName(string str)
        {
            name = str;
            return 0;
        }

        // 末尾に追加
        public int AddAction()
        {
            actions.Add(new Action());
            return 0;
        }

        // index の次に挿入
        public int AddAction(int index)
        {
            actions.Insert(index + 1, new Action());
            return 0;
        }

        public int DeleteAction(int index)
        {
            actions.RemoveAt(index);
            return 0;
        }

        public int SwapAction(int index1, int index2)
        {
            Action temp = actions[index1];
            actions[index1] = actions[index2];
            actions[index2] = temp;
            return 0;
        }

        public int GetActionLength() { return actions.Count; }

        public Action GetAction(int index) { return actions[index]; }

        public string GetActionString(int index) { return actions[index].WriteAction(); }

        public int SetActionString(int index, string str) { return actions[index].LoadAction(str); }

        /// <summary>
        /// 全アクションを順に実行する。セットの切替を求めたアクションがあれば、最後のものの
        /// 101 (str にセット名) か 102 を返し、なければ 0 を返す
        /// </summary>
        public int Execute(ref string str)
        {
            int result = 0;
            for (int i = 0; i < actions.Count; i++)
            {
                int ret = actions[i].Execute(ref str);
                if (ret == 101 || ret == 102) { result = ret; }
            }
            return result;
        }
    }
}
