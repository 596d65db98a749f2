/*
 * Reads the foreground window's owning process name and title through user32 calls and
 * Process.GetProcessById. The instance method GetProcessInfo calls Refresh, which stores the
 * latest reading in fields. It then compares that reading with the last reported pair, so a caller
 * polling it repeatedly only receives values when the window changes. GetActiveProcessInfo is a
 * static variant that reads the current pair without remembering earlier calls.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;

namespace MagicKeypad01
{
    class ActiveProcessDetector
    {
        [DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(IntPtr hWnd, out UInt32 lpdwProcessId);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern int GetWindowText(IntPtr hWnd, System.Text.StringBuilder lpStr, int nMaxCount);

        [DllImport("user32.dll")]
        private static extern Boolean IsWindowVisible(IntPtr hWnd);

        /// <summary>
        /// Refresh overwrites these only when a visible foreground window is found. Otherwise they
        /// keep the previous reading, which GetProcessInfo then sees as no change.
        /// </summary>
        private IntPtr handleActiveWindow;

        private UInt32 processId;

        private String currentProcessName = "";

        /// <summary>
        /// Reused buffer whose capacity is passed to GetWindowText, so a title longer than 255
        /// characters comes back cut short.
        /// </summary>
        private System.Text.StringBuilder currentProcessTitle = new System.Text.StringBuilder(256);

        /// <summary>
        /// Last pair reported as changed. Both start empty, so the first reading that has any name
        /// or title counts as a change.
        /// </summary>
        private String previousProcessName = "";

        private String previousProcessTitle = "";

        private Boolean changed;

        /// <summary>
        /// Returns true and fills both arguments only when the name or title differs from the last
        /// reported pair. With no difference both arguments are set to empty. When Refresh fails,
        /// the arguments are left untouched and false is returned.
        /// </summary>
        public bool GetProcessInfo(ref string processName, ref string processTitle)
        {
            //変化変数を初期化
            changed = false;

            //設定の更新
            if (Refresh() == 0)
            {
                //変化があれば値を代入
                if (currentProcessName != previousProcessName || currentProcessTitle.ToString() != previousProcessTitle)
                {
                    processName = currentProcessName;
                    previousProcessName = currentProcessName;
                    processTitle = currentProcessTitle.ToString();
                    previousProcessTitle = currentProcessTitle.ToString();
                    changed = true;
                }
                else { processName = ""; processTitle = ""; }
            }

            return changed;
            
        }//end of function

        //******更新関数******//
        private int Refresh()
        {
            handleActiveWindow = GetForegroundWindow();

            if (handleActiveWindow != IntPtr.Zero)
            {
                try
                {
                    if (IsWindowVisible(handleActiveWindow))
                    {
                        GetWindowThreadProcessId(handleActiveWindow, out processId);
                        // GetProcessById throws if the process has already exited. The catch turns
                        // that into a return of 1 and leaves the stored name and title as they
                        // were.
                        currentProcessName = Process.GetProcessById((int)processId).ProcessName;
                        GetWindowText(handleActiveWindow, currentProcessTitle, currentProcessTitle.Capacity);
                    }
                }
                catch
                {
                    return 1;
                }
            }

            return 0;
        }

        ////******アクティブウィンドウの情報を取得******////
        public static int GetActiveProcessInfo(ref string processName, ref string processTitle)
        {
            //ローカル変数
            System.Text.StringBuilder title = new System.Text.StringBuilder(256);
            UInt32 processId = 0;

            //アクティブウインドウを取得
            IntPtr activeHandle = GetForegroundWindow();

            // A zero handle or an invisible window skips the lookup and returns 0 without writing
            // either argument.
            if (activeHandle != IntPtr.Zero)
            {
                try
                {
                    if (IsWindowVisible(activeHandle))
                    {
                        //プロセス名、タイトル取得
                        GetWindowThreadProcessId(activeHandle, out processId);
                        processName = Process.GetProcessById((int)processId).ProcessName;
                        GetWindowText(activeHandle, title, title.Capacity);

                        //値を戻す
                        processTitle = title.ToString();
                    }
                }
                catch
                {
                    processName = "";
                    processTitle = "";
                    return 1;
                }
            }

            return 0;

        }//end of function



    }//end of class
}//end of module
