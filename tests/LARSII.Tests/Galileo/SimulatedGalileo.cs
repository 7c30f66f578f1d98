/*
 * Links COM9 to a simulated density instrument through a pair of socat pseudo-terminals. The
 * constructor creates two pty links in a temp folder. It starts GalileoInstrument.exe under mono
 * on one link with InstrumentFolder as its data, waits for its first output line and maps COM9 to
 * the other link. Dispose stops the instrument, then socat, and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using PRIRONOR.Sequoia.ServiceModel.Channels;

namespace LARSII.Tests.Galileo
{
    /// <summary>
    /// A socat pty pair with the simulated instrument (stubs/Galileo) on one end; the other end is
    /// the program's COM9.
    /// </summary>
    public sealed class SimulatedGalileo : IDisposable
    {
        /// <summary>
        /// Holds only the two pty links.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "larsii-galileo-" + Guid.NewGuid().ToString("N"));
        private readonly Process _socat, _instrument;

        /// <summary>
        /// Lies in the test output directory and is left in place by Dispose.
        /// </summary>
        public string InstrumentFolder { get; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "instrument");

        public SimulatedGalileo()
        {
            Directory.CreateDirectory(_folder);
            string lars = Path.Combine(_folder, "lars"), instrument = Path.Combine(_folder, "instrument");
            _socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={lars} pty,raw,echo=0,link={instrument}") { UseShellExecute = false });
            // Polls up to 100 times at 50 ms, about 5 s, for both links; if they never appear, the
            // constructor goes on regardless.
            for (int i = 0; i < 100 && !(File.Exists(lars) && File.Exists(instrument)); i++) { Thread.Sleep(50); }
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalileoInstrument.exe");
            _instrument = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {instrument} \"{InstrumentFolder}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Waits for the instrument's first output line before COM9 is handed to tests.
            _instrument.StandardOutput.ReadLine();
            ComPort.DevicePaths["COM9"] = lars;
        }

        public void Dispose()
        {
            foreach (Process process in new[] { _instrument, _socat })
            {
                // Kill is skipped for a process that has already exited, since Process.Kill throws
                // in that case.
                if (!process.HasExited) { process.Kill(); }
                process.WaitForExit();
            }
            Directory.Delete(_folder, true);
        }
    }
}
