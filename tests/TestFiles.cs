using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program keeps its files beside the exe and its devices in process-wide state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MagicKeypad01.Tests
{
    /// <summary>
    /// The program's files beside the exe (the test runner's folder) and the stand-in devices.
    /// </summary>
    static class TestFiles
    {
        public static readonly string Fifo = Path.Combine(Path.GetTempPath(), "mkp-test-keypad.fifo");
        public static readonly string Pedal = Path.Combine(Path.GetTempPath(), "mkp-test-pedal.txt");

        /// <summary>Removes setting.ini, AutoSetChange.ini, the set files and both devices.</summary>
        public static void Clean()
        {
            File.Delete(StartupFile("setting.ini"));
            File.Delete(StartupFile("AutoSetChange.ini"));
            if (Directory.Exists(StartupFile("sequenceset"))) { Directory.Delete(StartupFile("sequenceset"), true); }
            File.Delete(Fifo);
            File.Delete(Pedal);
            Environment.SetEnvironmentVariable("UUSBD_STUB_FIFO", Fifo);
            Environment.SetEnvironmentVariable("USBIO_STUB_FILE", Pedal);
        }

        public static string StartupFile(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        public static void MakeFifo()
        {
            Run("mkfifo", Fifo);
        }

        /// <summary>Sends one 8-byte keyboard report holding the given key codes.</summary>
        public static void SendKeys(params byte[] keys)
        {
            byte[] report = new byte[8];
            keys.CopyTo(report, 2);
            using (FileStream f = new FileStream(Fifo, FileMode.Open, FileAccess.Write))
            {
                f.Write(report, 0, 8);
            }
        }

        /// <summary>Waits up to 3 s, handling the open forms' messages (their timers) meanwhile.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static string Run(string file, string args)
        {
            Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }
    }
}
