/*
 * Tests connecting, reading data, protecting the service menu and using the terminal against a
 * simulated device over a loopback Ethernet link that InitInterface sets up. The connect test runs
 * services through LarsApplication in a fixed order: identify, then get data, then protect. It
 * listens on ServiceNotify, collecting data items from Busy results and signalling an event on
 * Done, Error or TimedOut, which Wait awaits while a message loop runs. The current service is
 * ended before the next one starts, and the link is closed and DeviceManager reset at the end. The
 * terminal test opens the connection directly and polls the output box for the reply.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using LARSII.Modules;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using Xunit;

namespace LARSII.Tests.LarsIIHome
{
    /// <summary>
    /// Both tests act on the shared DeviceManager.Instance and LarsApplication.Instance, so each
    /// closes the interface it opened before it returns.
    /// </summary>
    public class ConnectAndTerminalTests
    {
        /// <summary>
        /// The link as the program sets it up from the Ethernet settings, pointed at the device.
        /// </summary>
        private static void InitInterface(SimulatedDevice device)
        {
            SerialInterfaceParams p = new SerialInterfaceParams();
            p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
            p.EthernetIPAddress = "127.0.0.1";
            // The simulated device's own port on the loopback address, so the link reaches only
            // the device this test created.
            p.EthernetPort = device.Port;
            DeviceManager.Instance.InitInterface(p);
        }

        /// <summary>
        /// Waits for the event with the message loop running, as in the program, whose idle time
        /// drives the reading of the device data.
        /// </summary>
        private static bool Wait(AutoResetEvent ended, int milliseconds)
        {
            bool set = false;
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            using (ApplicationContext loop = new ApplicationContext())
            using (System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // WaitOne(0) only checks the event without blocking, which keeps the message loop
                // turning; polling every 50 ms means a 60000 ms limit ends somewhere between 60000
                // and about 60050 ms.
                poll.Tick += (sender, e) => { set = ended.WaitOne(0); if (set || DateTime.Now > until) loop.ExitThread(); };
                poll.Start();
                Application.Run(loop);
            }
            // False when the limit passed before a tick saw the event set.
            return set;
        }

        [Theory]
        [InlineData("Lotus", Platforms.Lotus)]
        [InlineData("Tigris", Platforms.Tigris)]
        public void ConnectIdentifiesTheDeviceAndReadDataReadsItUntilDisconnect(string family, Platforms platform)
        {
            using (SimulatedDevice device = new SimulatedDevice(family))
            using (Control context = new Control())
            {
                InitInterface(device);
                List<DataItem> items = new List<DataItem>();
                ActivityEventState end = ActivityEventState.None;
                // An AutoResetEvent clears itself when a WaitOne sees it, so the same event serves
                // each service in turn.
                AutoResetEvent ended = new AutoResetEvent(false);
                ServiceNotification notify = (sender, e) =>
                {
                    DataResult data = e.Result.Data as DataResult;
                    // Only Busy results that carry a data item are collected; all others pass
                    // through here unrecorded.
                    if (e.Result.State == ActivityEventState.Busy && data != null && data.DataItem != null)
                    {
                        items.Add(data.DataItem);
                    }
                    if (e.Result.State == ActivityEventState.Done || e.Result.State == ActivityEventState.Error || e.Result.State == ActivityEventState.TimedOut)
                    {
                        // Error and TimedOut also set the event, so the asserts on end below
                        // separate success from a failed or timed-out service.
                        end = e.Result.State;
                        ended.Set();
                    }
                    return true;
                };
                LarsApplication.Instance.ServiceNotify += notify;
                try
                {
                    // Connect: the identification IdentifyDeviceModule starts.
                    IdentifyDevice identify = (IdentifyDevice)LarsApplication.Instance.StartService(context, LarsServiceId.IDDevice);
                    identify.DeviceType = DeviceType.Ethernet;
                    identify.TryUserModeSICS = true;
                    identify.Execute();
                    Assert.True(Wait(ended, 60000));
                    Assert.Equal(ActivityEventState.Done, end);
                    // The identification service is ended before the next StartService.
                    LarsApplication.Instance.EndCurrentService();
                    Assert.Equal(platform, DeviceManager.Instance.GetDevicePlatform());

                    // Read data: the service GetDataModule starts; its items go into the report.
                    LarsApplication.Instance.StartService(context, LarsServiceId.GetData).Execute();
                    Assert.True(Wait(ended, 60000));
                    Assert.Equal(ActivityEventState.Done, end);
                    LarsApplication.Instance.EndCurrentService();
                    // The device type must appear both among the reported items and in what
                    // DeviceManager keeps afterwards.
                    Assert.Contains(items, item => item.ID == DataID.DeviceType && (string)item.Data == "XS204DR");
                    Assert.Equal("XS204DR", DeviceManager.Instance.GetDeviceTypeName());

                    // Protect service menu: the device's lock is switched on.
                    LarsApplication.Instance.StartService(context, LarsServiceId.ProtectServiceMenu).Execute();
                    Assert.True(Wait(ended, 20000));
                    Assert.Equal(ActivityEventState.Done, end);
                }
                finally
                {
                    // Unsubscribing first keeps the singleton from calling this test's handler
                    // after the test ends.
                    LarsApplication.Instance.ServiceNotify -= notify;
                    LarsApplication.Instance.EndCurrentService();
                    // Disconnect, as the status bar's Connect button closes the link.
                    DeviceManager.Instance.CloseInterface();
                    DeviceManager.Instance.Reset();
                }
                // After CloseInterface and Reset, the link must report itself as disconnected.
                Assert.False(DeviceManager.Instance.Interface.Connected);
            }
        }

        [Fact]
        public void TerminalSendsTheTypedLineAndShowsTheReply()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (Form form = new Form())
            {
                InitInterface(device);
                // Unlike the connect test, no identification service runs; the connection is
                // opened directly.
                Assert.True(DeviceManager.Instance.Interface.OpenConnection());
                try
                {
                    Terminal terminal = new Terminal(LarsApplication.Instance, null);
                    form.Controls.Add(terminal);
                    form.Show();
                    terminal.Controls.Find("editCommand", true)[0].Text = "I4";
                    ((Button)terminal.Controls.Find("terminalSend", true)[0]).PerformClick();

                    Control output = terminal.Controls.Find("editOutput", true)[0];
                    DateTime until = DateTime.Now.AddSeconds(10);
                    // DoEvents every 20 ms lets the terminal receive and show the reply; after 10
                    // seconds the loop gives up and the asserts below decide.
                    while (!output.Text.Contains("B123456789") && DateTime.Now < until)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    // ">>" marks the sent line and "<<" the device's reply, which must echo the
                    // command with status A and the quoted value.
                    Assert.Contains(">> I4", output.Text);
                    Assert.Contains("<< I4 A \"B123456789\"", output.Text);
                }
                finally
                {
                    DeviceManager.Instance.CloseInterface();
                }
            }
        }
    }
}
