using System;
using System.Runtime.InteropServices;

namespace MagicKeypad01
{
    /// <summary>
    /// kernel32 の Beep でビープ音を鳴らすクラス
    /// </summary>
    class PlayBeep
    {
        [DllImport("kernel32.dll")]
        public static extern bool Beep(uint frequency, uint milliseconds);

        /// <summary>
        /// 音階の周波数表 [オクターブ, 音 (0 = ド ～ 11 = シ)]。[4, 0] は中央のド (261.6Hz)
        /// </summary>
        public static double[,] pitch = new double[9, 12];

        static PlayBeep()
        {
            // 平均律: ラ (オクターブ4, 音9) = 440Hz
            for (int octave = 0; octave < 9; octave++)
            {
                for (int note = 0; note < 12; note++)
                {
                    pitch[octave, note] = 440.0 * Math.Pow(2.0, (octave * 12 + note - 57) / 12.0);
                }
            }
        }
    }
}
