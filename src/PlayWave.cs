using System;
using System.Runtime.InteropServices;

namespace MagicKeypad01
{
    /// <summary>
    /// winmm の PlaySound で Wave ファイルを再生するクラス。file が null なら再生を止める
    /// </summary>
    class PlayWave
    {
        [DllImport("winmm.dll")]
        public static extern bool PlaySound(string file, int hmod, int flags);
    }
}
