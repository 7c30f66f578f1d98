using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace LARSII.Tests.LarsIIHome
{
    /// <summary>
    /// The simulated device of stubs/SimDevice, started for one test on a free port of 127.0.0.1
    /// as a device of the given family, and ended with it.
    /// </summary>
    internal sealed class SimulatedDevice : IDisposable
    {
        private readonly Process process;

        public int Port { get; private set; }

        /// <summary>The platform the device is, by the start of its name (a Lotus identifies as LotusMp2000).</summary>
        private readonly string family;

        public SimulatedDevice(string family)
        {
            this.family = family.Split('/')[0];   // a variant ("Lotus/DA") is a device of its family
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string exe = Path.Combine(root, "stubs", "SimDevice", "bin", "Debug", "SimDevice.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} {2}", exe, Port, family));
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            // Its first line says that it listens; the rest is read away.
            process.StandardOutput.ReadLine();
            ReadAway(process.StandardOutput);
        }

        /// <summary>Reads a stand-in's console to its end in the background, so that a full pipe never stops it.</summary>
        public static void ReadAway(StreamReader output)
        {
            new System.Threading.Thread(() =>
            {
                try { while (output.ReadLine() != null) { } }
                catch (Exception) { }   // the stand-in has ended
            }) { IsBackground = true }.Start();
        }

        /// <summary>Whether the program's current device is this one, as identification named it.</summary>
        public bool IsCurrentDevice()
        {
            PRIRONOR.DevicePackage.Devices.Device current = PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice;
            // By value: of the names a value has, ToString gives any one.
            return current != null && Enum.GetNames(typeof(PRIRONOR.DevicePackage.Devices.Platforms)).Any(name => name.StartsWith(family)
                && current.Platform == (PRIRONOR.DevicePackage.Devices.Platforms)Enum.Parse(typeof(PRIRONOR.DevicePackage.Devices.Platforms), name));
        }

        /// <summary>Puts a load (in grams) on the pan, as typed on the device's console.</summary>
        public void SetLoad(double grams)
        {
            process.StandardInput.WriteLine(grams.ToString(System.Globalization.CultureInfo.InvariantCulture));
            process.StandardInput.Flush();
            // The device reads its console in its own time; a reading asked for at once could still see the old load.
            System.Threading.Thread.Sleep(300);
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
