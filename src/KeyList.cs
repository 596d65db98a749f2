/*
 * Growable int array of key codes with bounds-checked access, duplicate lookup and sorting. It is
 * saved and restored as comma-separated uppercase hex values.
 */
using System;

namespace MagicKeypad01
{
    public class KeyList
    {
        public int GetLength()
        {
            return data.Length;
        }
        /// <summary>
        /// An out-of-range index returns -1 instead of throwing; SetData likewise returns -1 and
        /// leaves the array unchanged.
        /// </summary>
        public int GetData(int i)
        {
            if (i < 0 || i > (data.Length - 1))
            {
                return -1;
            }
            return data[i];
        }
        public int SetData(int i, int value)
        {
            if (i < 0 || i > (data.Length - 1))
            {
                return -1;
            }
            data[i] = value;
            return 0;
        }
        /// <summary>
        /// Each add resizes the array by one, copying all existing elements every time.
        /// </summary>
        public int AddData(int value)
        {
            Array.Resize(ref data, data.Length + 1);
            data[data.Length - 1] = value;
            return 0;
        }
        public int DelAllData()
        {
            Array.Resize(ref data, 0);
            return 0;
        }
        public int SearchData(int value)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == value)
                {
                    return 1;
                }
            }
            return 0;
        }
        public int Soat()
        {
            Array.Sort(data);
            return 0;
        }
        /// <summary>
        /// An empty string leaves the current contents as they are. Otherwise the array is
        /// replaced, so "1E,20" gives {30,32}. A part that is not hex makes Convert.ToInt32 throw.
        /// </summary>
        public int Load(string KeyString)
        {
            if (KeyString != "")
            {
                string[] splitString = new string[0];
                splitString = KeyString.Split(",".ToCharArray());

                Array.Resize(ref data, splitString.Length);
                for (int i = 0; i < splitString.Length; i++)
                {
                    data[i] = Convert.ToInt32(splitString[i], 16);
                }
            }
            return 0;
        }
        /// <summary>
        /// {30,32} gives "1E,20". X2 pads to at least two digits, so 300 gives "12C"; an empty list
        /// gives "".
        /// </summary>
        public string Write()
        {
            string tmp = "";

            if (data.Length > 0)
            {
                for (int i = 0; i < (data.Length - 1); i++)
                {
                    tmp += data[i].ToString("X2") + ",";
                }
                tmp += data[data.Length - 1].ToString("X2");
            }
            return tmp;
        }
        
        private int[] data = new int[0];

    }
}
