/*
 * Drives the main window's balance firmware load against the simulated balance. The test writes an
 * S-record file, connects, opens the flash loader screen, and first loads a missing file to get
 * the cannot-open box. It then loads the real file to get the load-ok box and checks that the link
 * is back on its earlier serial settings. With bareReadyReply set, the program connects through a
 * local TCP relay that forwards traffic both ways and rewrites the ready line, so the loader meets
 * both reply forms.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LARSII.Language;
using LARSII.Modules;
using LARSII.Properties;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using Xunit;

namespace LARSII.Tests.LarsIIMaintenance
{
    /// <summary>
    /// Maintenance ▸ Load Firmware ▸ Balance in the main window: the flash loader wakes the simulated
    /// balance's boot monitor, sends it an application file's S-records and waits for its restart.
    /// </summary>
    [Collection("DSM agent")]
    public class LoadFirmwareTests
    {
        /// <summary>
        /// Taking the fixture has xUnit supply the shared DSM agent of the collection.
        /// </summary>
        public LoadFirmwareTests(DsmAgentFixture agent)
        {
        }

        /// <param name="bareReadyReply">The boot monitor answers ready with a bare XP3100, without its mode letter.</param>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LoadBalanceFirmwareSendsTheFileAndTheBalanceRestarts(bool bareReadyReply)
        {
            // The software ident the simulated balance takes, a header, four data records and the end record.
            string file = Path.GetTempFileName();
            // GetTempFileName gives each run its own path; finally deletes the file.
            File.WriteAllLines(file, new[]
            {
                "$$ 11671015",
                "S00B0000746573742E6D6F74B6",
                "S1131000000102030405060708090A0B0C0D0E0F64",
                "S1131010101112131415161718191A1B1C1D1E1F54",
                "S1131020202122232425262728292A2B2C2D2E2F44",
                "S1131030303132333435363738393A3B3C3D3E3F34",
                "S9031000EC",
            });
            // Declared outside try so finally can stop it; it stays null when bareReadyReply is
            // false.
            TcpListener relay = null;
            try
            {
                using (MainFormSession session = new MainFormSession("Lotus"))
                {
                    if (bareReadyReply)
                    {
                        // The relay connects on to the simulated device's own port, while the
                        // program is pointed at the relay's system-chosen port.
                        relay = RelayWithBareReadyReply(session.Device.Port);
                        Settings.Default.Ethernet_Port = ((IPEndPoint)relay.LocalEndpoint).Port;
                        // The port is saved before Connect, the step that opens the link.
                        Settings.Default.Save();
                    }
                    session.Connect();
                    // Kept to compare with the serial parameters in use after the balance
                    // restarts.
                    SerialInterfaceParams connected = ((SerialInterface)DeviceManager.Instance.Interface).SerialParams;
                    ((IButtonControl)session.Module.Controls.Find("buttonCancel", true)[0]).PerformClick();

                    session.Click("maintainLoadBalanceSoftware");
                    FlashLoaderModule screen = Assert.IsType<FlashLoaderModule>(session.Module);
                    Control fileName = screen.Controls.Find("motFileName", true)[0];
                    Button load = (Button)screen.Controls.Find("buttonLoad", true)[0];

                    // A path that does not exist must give one message box, the cannot-open
                    // caption.
                    fileName.Text = file + ".missing";
                    load.PerformClick();
                    // The box count is cumulative across both loads: 1 after the failed load, 2
                    // after the successful one.
                    Assert.True(session.Pump(() => session.Boxes.Count == 1, 10000));
                    Assert.Equal(LanguageHelper.GetCaption("IDP_FILECANNOTOPEN"), session.Boxes[0]);

                    fileName.Text = file;
                    load.PerformClick();
                    // The real load gets up to 60 seconds, since it includes the balance's
                    // restart.
                    Assert.True(session.Pump(() => session.Boxes.Count == 2, 60000));
                    Assert.Equal(LanguageHelper.GetCaption("IDP_LOADAPPOK"), session.Boxes[1]);
                    // After success the flash loader screen is hidden and the interface is
                    // connected again.
                    Assert.False(screen.Visible);
                    Assert.True(DeviceManager.Instance.Interface.Connected);
                    // The link is back on the settings it had before the boot monitor's.
                    SerialInterfaceParams restored = ((SerialInterface)DeviceManager.Instance.Interface).SerialParams;
                    Assert.Equal(connected.Mode, restored.Mode);
                    Assert.Equal(connected.HandShake, restored.HandShake);
                }
            }
            finally
            {
                // Stopping the listener makes the pending AcceptTcpClient throw SocketException,
                // which ends the accept thread.
                if (relay != null)
                {
                    relay.Stop();
                }
                File.Delete(file);
            }
        }

        /// <summary>
        /// Passes each link of the program to the simulated balance on a port of its own, and its replies
        /// back, the boot monitor's ready reply (XP3100 A) as a bare XP3100.
        /// </summary>
        private static TcpListener RelayWithBareReadyReply(int devicePort)
        {
            // Port 0 lets the system pick a free loopback port, which the caller reads back
            // through LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The accept loop runs on a background thread, so it does not keep the process alive;
            // each program connection gets its own device connection.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient program = listener.AcceptTcpClient();
                        TcpClient device = new TcpClient("127.0.0.1", devicePort);
                        new Thread(() =>
                        {
                            // Program bytes go to the device unchanged; when the program side
                            // ends, the device socket is closed.
                            try { program.GetStream().CopyTo(device.GetStream()); }
                            catch (IOException) { }
                            device.Close();
                        }) { IsBackground = true }.Start();
                        new Thread(() =>
                        {
                            try
                            {
                                // Replies are handled line by line as ASCII so a whole ready line
                                // can be matched and replaced.
                                StreamReader replies = new StreamReader(device.GetStream(), Encoding.ASCII);
                                string line;
                                while ((line = replies.ReadLine()) != null)
                                {
                                    // Only the exact line "XP3100 A" becomes "XP3100"; every
                                    // forwarded line is sent with "\r\n", whatever ending it
                                    // arrived with.
                                    byte[] bytes = Encoding.ASCII.GetBytes((line == "XP3100 A" ? "XP3100" : line) + "\r\n");
                                    program.GetStream().Write(bytes, 0, bytes.Length);
                                }
                            }
                            catch (IOException) { }
                            catch (ObjectDisposedException) { }
                            // Closing the program side once the device side ends or fails lets the
                            // program see the link drop.
                            program.Close();
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }   // the listener is stopped
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}
