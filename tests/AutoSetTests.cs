/*
 * Checks that AutoSetChanger picks a sequence set from the focused window's process. An xterm
 * titled mkp-test matches the xterm rule with title condition 2 on mkp, and a form of this test's
 * own process matches the other rule. Windows are focused through xdotool.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace MagicKeypad01.Tests
{
    public class AutoSetTests
    {
        [Fact]
        public void FocusedProgramPicksItsSet()
        {
            ProcessInfo other = new ProcessInfo();
            other.ProcessName = Process.GetCurrentProcess().ProcessName;
            other.TargetSequenceSet = "other";
            ProcessInfo rule = new ProcessInfo();
            rule.ProcessName = "xterm";
            rule.ConditionTitle = 2;
            rule.ProcessTitle = "mkp";
            rule.TargetSequenceSet = "work";
            AutoSetChanger changer = new AutoSetChanger();
            changer.ProcessInfoArray = new ProcessInfo[] { other, rule };

            Process xterm = Process.Start("xterm", "-T mkp-test");
            try
            {
                // search --sync waits until a window of the xterm's pid exists, and the first id
                // it prints is the one focused.
                string window = TestFiles.Run("xdotool", "search --sync --pid " + xterm.Id).Split('\n')[0];
                TestFiles.Run("xdotool", "windowfocus --sync " + window);
                string set = "";
                // GetSettingByProcess returns true and writes the set only when the choice
                // changes, so this polls until the new focus is seen.
                TestFiles.WaitFor(() => changer.GetSettingByProcess(ref set));
                Assert.Equal("work", set);
                // 変化がなければ false
                Assert.False(changer.GetSettingByProcess(ref set));

                // _NET_WM_PID のないウィンドウ (Mono のフォーム) もプロセスがわかる
                Form form = new Form();
                form.Show();
                TestFiles.Run("xdotool", "windowfocus --sync " + form.Handle);
                TestFiles.WaitFor(() => changer.GetSettingByProcess(ref set));
                form.Close();
                Assert.Equal("other", set);
            }
            finally
            {
                // Runs even when an assertion fails, so no xterm is left open.
                xterm.Kill();
            }
        }
    }
}
