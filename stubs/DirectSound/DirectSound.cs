// Stand-in for Managed DirectX's Microsoft.DirectX.DirectSound (not to be had on Linux/Mono).
// It stands for a sound device: it plays nothing, checks that the file is a RIFF/WAVE file, and
// writes one line to standard output for each Play and Stop. Only the members that
// Form_Main.PlaySound uses are here.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectSound
{
    public enum CooperativeLevel
    {
        Normal = 1
    }

    public enum BufferPlayFlags
    {
        Default = 0,
        Looping = 1
    }

    public class Device : IDisposable
    {
        public void SetCooperativeLevel(Control owner, CooperativeLevel level) { }

        public void Dispose() { }
    }

    public class BufferDescription
    {
        public bool GlobalFocus { get; set; }
        public bool ControlEffects { get; set; }
        public bool ControlVolume { get; set; }
        public bool ControlPan { get; set; }
    }

    public class SecondaryBuffer : IDisposable
    {
        private readonly string fileName;

        /// <summary>Hundredths of a decibel, -10000 (silent) to 0.</summary>
        public int Volume { get; set; }

        /// <summary>-10000 (left) to 10000 (right).</summary>
        public int Pan { get; set; }

        /// <summary>Reads the file; throws when it is missing or not a RIFF/WAVE file.</summary>
        public SecondaryBuffer(string fileName, BufferDescription desc, Device parent)
        {
            byte[] data = File.ReadAllBytes(fileName);
            if (data.Length < 12
                || System.Text.Encoding.ASCII.GetString(data, 0, 4) != "RIFF"
                || System.Text.Encoding.ASCII.GetString(data, 8, 4) != "WAVE")
            {
                throw new InvalidDataException("not a RIFF/WAVE file: " + fileName);
            }
            this.fileName = fileName;
        }

        public void SetCurrentPosition(int newPosition) { }

        public void Play(int priority, BufferPlayFlags flags)
        {
            Console.WriteLine("DirectSound Play: {0} volume={1} pan={2} looping={3}",
                fileName, Volume, Pan, flags == BufferPlayFlags.Looping);
        }

        public void Stop()
        {
            Console.WriteLine("DirectSound Stop: {0}", fileName);
        }

        public void Dispose() { }
    }
}
