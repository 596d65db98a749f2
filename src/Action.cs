/*
 * Holds one configurable step of a key sequence: a name, a function number, five integer flags and
 * three text messages, stored in the ini file as one line of ten '|'-separated fields. LoadAction
 * parses such a line and WriteAction builds it after CheckString has cleaned the text fields, so
 * both use the same field order. Execute dispatches on Function to one helper, which reads only
 * the flags and messages it needs, and tells the caller through its return value whether to switch
 * sequence sets.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MagicKeypad01
{
    public class Action
    {
        /// <summary>
        /// Each row holds the function number as text, a "0"/"1" column this class does not read,
        /// and a display label; the first column matches Execute's cases, and rows are not in
        /// numeric order (7 sits between 4 and 5).
        /// </summary>
        public static string[,] functionStringTable =
        {
            { "1", "0", "キーストロークの送信(SendInput)" },
            { "2", "0", "キーストロークの送信(keybd_event)" },
            { "3", "1", "キーストロークの送信" },
            { "4", "1", "シーケンスセットの読み込み" },
            { "7", "1", "一つ前のシーケンスセットを読み込み" },
            { "5", "1", "Waveファイルの再生" },
            { "6", "0", "文字列をクリップボードにコピー" },
            { "8", "1", "一定時間待機" },
            { "9", "1", "マウスポインタを移動" },
            { "10", "1", "ビープ音の再生" }
        };


        public string Name = "New Action";
        public int Function;
        public string Message01 = "_";
        public string Message02 = "_";
        public string Message03 = "_";
        public int Flag01;
        public int Flag02;
        public int Flag03;
        public int Flag04;
        public int Flag05;

        /// <summary>
        /// Fields are read in the order Name, Function, Flag01–Flag05, Message01–Message03; any
        /// other field count returns 1 and leaves every field unchanged, while a non-numeric flag
        /// makes Convert.ToInt32 throw after Name and earlier fields are already assigned.
        /// </summary>
        public int LoadAction(string str) // iniファイルからのロード
        {
            string[] ary = str.Split(new Char[] { '|' });
            if (ary.Length == 10)
            {
                this.Name = ary[0];
                this.Function = Convert.ToInt32(ary[1]);
                this.Flag01 = Convert.ToInt32(ary[2]);
                this.Flag02 = Convert.ToInt32(ary[3]);
                this.Flag03 = Convert.ToInt32(ary[4]);
                this.Flag04 = Convert.ToInt32(ary[5]);
                this.Flag05 = Convert.ToInt32(ary[6]);
                this.Message01 = ary[7];
                this.Message02 = ary[8];
                this.Message03 = ary[9];
            }
            else
            {
                return 1;
            }

            return 0;
        }
        public string WriteAction() // iniへの書き込み
        {
            string str = "";

            // CheckString changes the fields themselves, so a name "a|b" becomes "a_b" in this
            // object too; without it the extra separator would give LoadAction 11 fields and the
            // line would be rejected.
            CheckString();
            str += Name;
            str += "|";
            str += Function.ToString();
            str += "|";
            str += Flag01.ToString();
            str += "|";
            str += Flag02.ToString();
            str += "|";
            str += Flag03.ToString();
            str += "|";
            str += Flag04.ToString();
            str += "|";
            str += Flag05.ToString();
            str += "|";
            str += Message01;
            str += "|";
            str += Message02;
            str += "|";
            str += Message03;

            return str;
        }

        /// <summary>
        /// Also turns every empty text field into "_", so WriteAction never emits an empty field
        /// between separators.
        /// </summary>
        public int CheckString() // プロパティ内の'|'禁止文字を'_'に置換　これをしないとiniに書き込めない
        {
            if (Name.Contains("|")) { Name = Name.Replace('|', '_'); }
            if (Message01.Contains("|")) { Message01 = Message01.Replace('|', '_'); }
            if (Message02.Contains("|")) { Message02 = Message02.Replace('|', '_'); }
            if (Message03.Contains("|")) { Message03 = Message03.Replace('|', '_'); }
            if (Name == "") { Name = "_"; }
            if (Message01 == "") { Message01 = "_"; }
            if (Message02 == "") { Message02 = "_"; }
            if (Message03 == "") { Message03 = "_"; }

            return 0;
        }

        public string GetName() // ToString の代わりに
        {
            return Name;
        }
        /// <summary>
        /// Returns 0 when the function ran, and 1 for Function 0, an unknown number or a key
        /// function whose Flag02 is not 1–3. It returns 101 after case 4 puts Message01 into str
        /// for the caller to load, and 102 for case 7, which leaves str untouched.
        /// </summary>
        public int Execute(ref string str)
        {
            // シーケンスセットをロードする場合、strに食わせる

            switch (Function)
            {
                case 0:
                    return 1;
                case 1:     // SendInputの送信
                    if (KeyInputSI() == 1)
                    {
                        return 1;
                    }
                    break;
                case 2:     // keybd_eventの送信
                    if (KeyInputKE() == 1)
                    {
                        return 1;
                    }
                    break;
                case 3:     // SendKeyの送信
                    if (KeyInputSC() == 1)
                    {
                        return 1;
                    }
                    break;
                case 4:
                    LoadSequenceSet(ref str);
                    return 101;
                case 5:
                    PlayWaveDSound();
                    break;
                case 6:
                    CopyToClipboard();
                    break;
                case 7:
                    LoadPreviousSequenceSet();
                    return 102;
                case 8:
                    Wait();
                    break;
                case 9:
                    SetMousePosition();
                    break;
                case 10:
                    PlayBeepSound();
                    break;
                case 501:
                    PlayWaveFile();
                    break;
                default:
                    return 1;
            }

            return 0;
        }

        /// <summary>
        /// Flag02 picks hold (1), release (2) or press without holding (3); Flag01 and Flag03 go to
        /// KeyInput unchanged, and any other Flag02 returns 1 without sending. KeyInputKE and
        /// KeyInputSC use the same mapping.
        /// </summary>
        public int KeyInputSI()
        {
            switch (this.Flag02)
            {
                case 1:   // 押す
                    KeyInput.HoldKeySI(Flag01, Flag03);
                    break;
                case 2:   // 離す
                    KeyInput.ReleaseKeySI(Flag01, Flag03);
                    break;
                case 3:   // 押しっぱにしない
                    KeyInput.PressKeySI(Flag01, Flag03);
                    break;
                default:
                    return 1;
            }
            return 0;
        }
        public int KeyInputKE()
        {
            switch (this.Flag02)
            {
                case 1:   // 押す
                    KeyInput.HoldKeyKE(Flag01, Flag03);
                    break;
                case 2:   // 離す
                    KeyInput.ReleaseKeyKE(Flag01, Flag03);
                    break;
                case 3:   // 押しっぱにしない
                    KeyInput.PressKeyKE(Flag01, Flag03);
                    break;
                default:
                    return 1;
            }
            return 0;
        }
        public int KeyInputSC()
        {
            switch (this.Flag02)
            {
                case 1:   // 押す
                    KeyInput.HoldKeySC(Flag01, Flag03);
                    break;
                case 2:   // 離す
                    KeyInput.ReleaseKeySC(Flag01, Flag03);
                    break;
                case 3:   // 押しっぱにしない
                    KeyInput.PressKeySC(Flag01, Flag03);
                    break;
                default:
                    return 1;
            }
            return 0;
        }

        public int LoadSequenceSet(ref string str)
        {
            str = Message01;
            return 0;
        }
        /// <summary>
        /// Each of Flag01, Flag02 and Flag03 that equals 1 adds one bit (1, 8, 16) to the options;
        /// Flag04 equal to 1 passes a null name and zero options instead of Message01.
        /// </summary>
        public int PlayWaveFile()
        {
            int config = 0;

            if (Flag01 == 1) { config |= 1; }
            if (Flag02 == 1) { config |= 8; }
            if (Flag03 == 1) { config |= 16; }

            if (Flag04 == 1)
            {
                PlayWave.PlaySound(null, 0, 0);
            }
            else
            {
                PlayWave.PlaySound(Message01, 0, config);
            }

            return 0;
        }
        /// <summary>
        /// Clamped values are written back to the fields. Volume Flag02 0–100 becomes
        /// Flag02*100-10000, e.g. 80 gives -2000; pan Flag03 -50–50 becomes Flag03*200, e.g. -50
        /// gives -10000.
        /// </summary>
        public int PlayWaveDSound()
        {
            // 範囲外の値はデフォルトの値に置き換える
            if (Flag01 < 0 || Flag01 > 2) { this.Flag01 = 0; }
            if (Flag02 < 0) { this.Flag02 = 0; }
            if (Flag02 > 100) { this.Flag02 = 100; }
            if (Flag03 < -50) { this.Flag03 = -50; }
            if (Flag03 > +50) { this.Flag03 = +50; }  
            // 再生
            Form_Main.PlaySoundTest(Message01, Flag01, Flag02 * 100 - 10000, Flag03 * 200);

            return 0;
        }

        /// <summary>
        /// Leaves the loop on the first call that does not throw; if all 100 attempts throw, the
        /// failure is swallowed and 0 is still returned.
        /// </summary>
        public int CopyToClipboard()
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    Clipboard.SetDataObject(Message01);
                    break;
                }
                catch
                {
                    continue;   // 失敗したら成功するまで食い下がる
                }
            }

            return 0;
        }
        public int LoadPreviousSequenceSet()
        {
            return 0;
        }
        /// <summary>
        /// Flag01 is a delay in milliseconds and blocks the calling thread; zero or negative skips
        /// the wait.
        /// </summary>
        public int Wait()
        {
            if (Flag01 > 0) { System.Threading.Thread.Sleep(Flag01); }
            return 0;
        }
        /// <summary>
        /// Mode 0 moves to the screen point (Flag02, Flag03); mode 1 moves by that offset, e.g.
        /// (100,100) with (5,-10) gives (105,90); other modes do nothing.
        /// </summary>
        public int SetMousePosition()
        {
            if (Flag01 == 0)
            {
                Cursor.Position = new System.Drawing.Point(Flag02, Flag03);
            }
            else if (Flag01 == 1)
            {
                Cursor.Position = new System.Drawing.Point(Cursor.Position.X + Flag02, Cursor.Position.Y + Flag03);
            }
            return 0;
        }

        /// <summary>
        /// A negative Flag01 is replaced by PlayBeep.pitch[4,0] and a Flag02 outside 0–10000 by
        /// 500, both stored back before the uint casts.
        /// </summary>
        public int PlayBeepSound()
        {
            // 範囲外の値はデフォルトの値に置き換える
            if (Flag01 < 0) { this.Flag01 = (int)MagicKeypad01.PlayBeep.pitch[4, 0]; }
            if (Flag02 < 0 || Flag02 > 10000) { Flag02 = 500; }
            // 再生
            PlayBeep.Beep((uint)Flag01, (uint)Flag02);

            return 0;
        }
    }
}
