using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LARSII.Modules;
using LARSII.Tests.Dsm;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using Xunit;

namespace LARSII.Tests.LarsIIHome
{
    /// <summary>
    /// Home ▸ Download data against the DSM agent stand-in.
    /// </summary>
    [Collection("DSM agent")]
    public class DownloadDataTests
    {
        readonly DsmAgentFixture agent;

        public DownloadDataTests(DsmAgentFixture agent)
        {
            this.agent = agent;
        }

        /// <summary>
        /// Runs the message loop until the condition holds, closing every message box the
        /// dialog opens; returns their captions.
        /// </summary>
        internal static List<string> Pump(Func<bool> done, Form owner, int milliseconds, Action act = null)
        {
            // Collects the Text of each modal form the timer closes, in the order they were
            // closed.
            List<string> boxes = new List<string>();
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            // A WinForms timer ticks on this thread only while DoEvents below runs, so boxes are
            // closed between checks of done.
            using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                answer.Tick += (sender, e) =>
                {
                    // With a null owner, every modal form is closed. ToList takes a copy first,
                    // because Close changes OpenForms while it is being enumerated.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != owner && f.Modal).ToList())
                    {
                        boxes.Add(box.Text);
                        box.Close();
                    }
                };
                // The timer starts before act runs, so a box that act itself opens is closed too.
                answer.Start();
                if (act != null)
                    act();
                // Reaching the deadline is not an error here; the loop just ends, so callers must
                // check done themselves.
                while (!done() && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            return boxes;
        }

        /// <summary>
        /// The first serial's folder is "3456", which the test creates and fills. The second
        /// serial's characters 3 to 6 are "9999", a folder that does not exist.
        /// </summary>
        [Theory]
        [InlineData("1234567890", true)]
        [InlineData("1299990000", false)]
        public void DownloadDataFetchesTheLatestCellDataFileOfTheSerialNumber(string serialNumber, bool onServer)
        {
            // The new layout's folder is named by characters 3 to 6 of a serial that starts with a digit.
            string folder = Path.Combine(agent.Folder, "files", "Lars2", "Data", "ProductSpecificData", "CellData", "3456");
            Directory.CreateDirectory(folder);
            // The older timestamp holds "old", so the assertion below proves the latest file by
            // name is the one fetched.
            File.WriteAllText(Path.Combine(folder, "1234567890-LoadCell-20190101120000.txt"), "old");
            File.WriteAllText(Path.Combine(folder, "1234567890-LoadCell-20240301120000.txt"), "cell data");
            string local = Path.Combine(LarsApplication.DataFolderRoot, "Data", "CellData", "1234567890-LoadCell-20240301120000.txt");
            // File.Delete does not throw on a missing file; the delete keeps a copy left by an
            // earlier run from passing the assertion.
            File.Delete(local);

            PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Reset(); // no device left by another test
            // nor a screen of another test that still listens to the services
            foreach (Delegate listener in LarsApplication.Instance.GetServiceNotifyInvocationList() ?? new Delegate[0])
                LarsApplication.Instance.ServiceNotify -= (ServiceNotification)listener;
            // The try/finally is the using's body, so Close runs before Dispose.
            using (DownDataForm form = new DownDataForm())
            try
            {
                form.Show();
                // Types the serial into the edit box as a user would.
                form.Controls.Find("mDFSerialNumberEdit", true)[0].Text = serialNumber;
                Control download = form.Controls.Find("buttonDownload", true)[0];
                ((Button)download).PerformClick();
                // The button comes back when the download failed; the dialog closes when it was queued.
                List<string> boxes = Pump(() => download.Enabled || !form.Visible, form, 30000);

                // When the file exists, the download both writes it to the local CellData folder
                // and closes the dialog with OK.
                if (onServer)
                {
                    Assert.Equal("cell data", File.ReadAllText(local));
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    File.Delete(local);
                }
                else
                {
                    // A message says so, and the dialog stays open to take another serial number.
                    Assert.Single(boxes);
                    // The dialog must still be visible with Download enabled, ready for another
                    // serial number.
                    Assert.True(download.Enabled && form.Visible);
                }
            }
            finally
            {
                // Closing releases the form's service, so no later test gets its notifications.
                if (!form.IsDisposed)
                    form.Close();
            }
        }

        /// <summary>
        /// Cancel during a running download, answered No, keeps the modal dialog open: the request goes on,
        /// its file arrives and the dialog ends with OK.
        /// </summary>
        [Fact]
        public void CancelAnsweredNoKeepsTheDownloadRunning()
        {
            // Uses the same server layout as the theory above; only the newest file is needed.
            string folder = Path.Combine(agent.Folder, "files", "Lars2", "Data", "ProductSpecificData", "CellData", "3456");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "1234567890-LoadCell-20240301120000.txt"), "cell data");
            string local = Path.Combine(LarsApplication.DataFolderRoot, "Data", "CellData", "1234567890-LoadCell-20240301120000.txt");
            File.Delete(local);

            // Clears any current device and every ServiceNotify listener, as the theory does, so
            // no leftover screen reacts to this download.
            PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Reset();
            foreach (Delegate listener in LarsApplication.Instance.GetServiceNotifyInvocationList() ?? new Delegate[0])
                LarsApplication.Instance.ServiceNotify -= (ServiceNotification)listener;
            // ShowDialog blocks, so the user timer plays the user from inside the dialog's own
            // modal loop.
            using (DownDataForm form = new DownDataForm())
            using (System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 })
            {
                Button cancel = (Button)form.Controls.Find("buttonCancel", true)[0];
                // Ensures Cancel is clicked only once, and keeps the timer from starting a second
                // download after it.
                bool clicked = false;
                // While the request waits for the server's next answer, the user clicks Cancel; the
                // prompt is closed, which is not Yes.
                ServiceNotification waiting = (sender, e) =>
                {
                    // Only the first InProgress notification is acted on; later ones just return
                    // true.
                    if (!clicked && e.Result.State == ActivityEventState.InProgress)
                    {
                        clicked = true;
                        cancel.PerformClick();
                    }
                    return true;
                };
                LarsApplication.Instance.ServiceNotify += waiting;
                // On each tick the timer closes every other modal form, which answers the Cancel
                // prompt with something other than Yes. It then starts the download while the
                // dialog is up, Download is enabled and Cancel has not yet been clicked.
                user.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Modal).ToList())
                        box.Close();
                    Control download = form.Controls.Find("buttonDownload", true)[0];
                    if (form.Visible && download.Enabled && !clicked)
                    {
                        form.Controls.Find("mDFSerialNumberEdit", true)[0].Text = "1234567890";
                        ((Button)download).PerformClick();
                    }
                };
                user.Start();
                try
                {
                    // Returns only once the dialog closes; OK shows the download went on after the
                    // Cancel prompt.
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    Assert.True(clicked);
                    Assert.Equal("cell data", File.ReadAllText(local));
                }
                finally
                {
                    LarsApplication.Instance.ServiceNotify -= waiting;
                    File.Delete(local);
                }
            }
        }
    }

    /// <summary>
    /// The status bar's door and calibration motor buttons against the simulated balance.
    /// </summary>
    public class BalanceToolsTests
    {
        /// <summary>
        /// Starts the service as MainForm's handlers do and runs the message loop until it ends;
        /// returns the state it ended in.
        /// </summary>
        internal static ActivityEventState Run(Control context, LarsServiceId id, int milliseconds, params object[] args)
        {
            // None marks that no ending state has arrived yet; it is also returned if the wait
            // times out.
            ActivityEventState end = ActivityEventState.None;
            ServiceNotification notify = (sender, e) =>
            {
                // Only these three states end the wait; progress states are ignored.
                if (e.Result.State == ActivityEventState.ExecuteSuccessful || e.Result.State == ActivityEventState.ExecuteFault || e.Result.State == ActivityEventState.Error)
                    end = e.Result.State;
                return true;
            };
            LarsApplication.Instance.ServiceNotify += notify;
            try
            {
                // The args go straight to Execute; for example, DoorOpen with 2 opens the left
                // door below.
                LarsApplication.Instance.StartService(context, id).Execute(args);
                // With a null owner, every modal box the service opens is closed while waiting.
                DownloadDataTests.Pump(() => end != ActivityEventState.None, null, milliseconds);
            }
            finally
            {
                LarsApplication.Instance.ServiceNotify -= notify;
                // Ending the service in the finally lets the next Run start its own service even
                // after a failure.
                LarsApplication.Instance.EndCurrentService();
            }
            return end;
        }

        /// <summary>Connects and identifies the device, as Home ▸ Connect does.</summary>
        internal static void Connect(SimulatedDevice device, Control context)
        {
            // Points the interface at the simulated device's port on the loopback address.
            SerialInterfaceParams p = new SerialInterfaceParams();
            p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
            p.EthernetIPAddress = "127.0.0.1";
            p.EthernetPort = device.Port;
            DeviceManager.Instance.InitInterface(p);
            ActivityEventState end = ActivityEventState.None;
            ServiceNotification notify = (sender, e) =>
            {
                // Identification ends in Done or Error; any other state keeps the loop pumping.
                if (e.Result.State == ActivityEventState.Done || e.Result.State == ActivityEventState.Error)
                    end = e.Result.State;
                return true;
            };
            LarsApplication.Instance.ServiceNotify += notify;
            IdentifyDevice identify = (IdentifyDevice)LarsApplication.Instance.StartService(context, LarsServiceId.IDDevice);
            identify.DeviceType = DeviceType.Ethernet;
            identify.TryUserModeSICS = true;
            identify.Execute();
            // If 60 seconds pass with no end state, end stays None and the assertion below fails.
            DownloadDataTests.Pump(() => end != ActivityEventState.None, null, 60000);
            LarsApplication.Instance.ServiceNotify -= notify;
            LarsApplication.Instance.EndCurrentService();
            // The assertion comes after unsubscribing and ending the service, so a failed
            // identification leaves neither behind.
            Assert.Equal(ActivityEventState.Done, end);
        }

        internal static void Disconnect()
        {
            // Closing and resetting leaves no interface or current device for the next test.
            DeviceManager.Instance.CloseInterface();
            DeviceManager.Instance.Reset();
        }

        [Fact]
        public void DoorAndCalibrationMotorButtonsMoveTheBalance()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (Control context = new Control())
            {
                // Creates the control's handle before it is given to the services as their
                // context.
                context.CreateControl();
                try
                {
                    Connect(device, context);
                    // Each of the four services must report ExecuteSuccessful within 20 seconds.
                    foreach (LarsServiceId id in new[] { LarsServiceId.DoorOpen, LarsServiceId.DoorClose, LarsServiceId.CalMotorDown, LarsServiceId.CalMotorUp })
                    {
                        Assert.Equal(ActivityEventState.ExecuteSuccessful, Run(context, id, 20000));
                    }
                    // Door Open Left: the door's position goes with the command.
                    Assert.Equal(ActivityEventState.ExecuteSuccessful, Run(context, LarsServiceId.DoorOpen, 20000, 2));
                }
                finally
                {
                    // Runs even when a service fails, so a later test does not find the device
                    // still connected.
                    Disconnect();
                }
            }
        }
    }

    /// <summary>Tools ▸ Weight Set: the test weight sets the technician carries.</summary>
    [Collection("DSM agent")]
    public class WeightSetTests
    {
        public WeightSetTests(DsmAgentFixture agent)
        {
        }

        [Fact]
        public void WeightSetEditorSavesTwoSetsThatTheTestsReadBack()
        {
            string file = Path.Combine(LarsApplication.DataFolderRoot, "Data", "WeightSet.xml");
            // Any existing WeightSet.xml is kept in memory and written back in the finally.
            string kept = File.Exists(file) ? File.ReadAllText(file) : null;
            Program.Start(); // the data folder as the program's start makes it
            // Deleting the file first lets File.Exists act as the signal that Save ran.
            File.Delete(file);
            try
            {
                using (Form form = new Form())
                {
                    // Hosting the module in a shown form creates its controls and grids.
                    WeightSetModule module = new WeightSetModule();
                    form.Controls.Add(module);
                    form.Show();
                    // The editing runs as Pump's act, so any box it raises is closed. Pump returns
                    // once the file exists or after 5 seconds.
                    DownloadDataTests.Pump(() => File.Exists(file), form, 5000, () =>
                    {
                        DataGridView sets = (DataGridView)module.Controls.Find("dgvWeightSet", true)[0];
                        DataGridView weights = (DataGridView)module.Controls.Find("dgvWeightSetDetails", true)[0];
                        Button addSet = (Button)module.Controls.Find("simpleButtonAddWeightSet", true)[0];
                        Button addWeight = (Button)module.Controls.Find("simpleButtonAddWeight", true)[0];
                        foreach (string number in new[] { "WS-9", "WS-10" })
                        {
                            addSet.PerformClick();
                            // This is the row just added: 0 for WS-9 and 1 for WS-10.
                            int row = sets.Rows.Count - 1;
                            sets.EndEdit();
                            sets.Rows[row].Cells[1].Value = number;
                            // Gives the certificate numbers "C-0" and "C-1", which the asserts
                            // read back.
                            sets.Rows[row].Cells[2].Value = "C-" + row;
                            sets.Rows[row].Cells[3].Value = "Metric";
                            // Each set gets one weight; WS-9 gets a second, whose nominal is set
                            // to "2 mg". The asserts expect a new weight to read "1 mg".
                            addWeight.PerformClick();
                            if (row == 0)
                            {
                                addWeight.PerformClick();
                                weights.Rows[1].Cells[1].Value = "2 mg";
                            }
                        }
                        sets.CurrentCell = sets.Rows[0].Cells[1]; // back on WS-9
                        ((Button)module.Controls.Find("buttonSaveToXml", true)[0]).PerformClick();
                    });
                }

                // Sets come back in the order they were added: WS-9 first, then WS-10.
                IList<TestWeightSet> saved = TestWeight.ReadWeightSets(file);
                Assert.Equal(new[] { "WS-9", "WS-10" }, saved.Select(s => s.WeightSetNumber));
                Assert.Equal("C-0", TestWeight.GetCertificateNumber("WS-9"));
                Assert.Equal(new[] { "1 mg", "2 mg" }, saved[0].Weights.Select(w => w.Nominal));
                Assert.Equal("1 mg", Assert.Single(saved[1].Weights).Nominal);
            }
            finally
            {
                File.Delete(file);
                if (kept != null)
                    File.WriteAllText(file, kept);
            }
        }

        /// <summary>A set kept in kg, loads in kg: the CMV is the sum of the pieces' conventional masses, in kg.</summary>
        [Fact]
        public void AKilogramSetGivesTheConventionalMassOfAKilogramLoad()
        {
            string file = Path.Combine(Path.GetTempPath(), "larsii-kg-weightset.xml");
            // The set is built in code and saved to a temporary file, so the program's
            // WeightSet.xml is left alone.
            TestWeightSet set = new TestWeightSet { WeightSetNumber = "WS-KG", Class = "F1" };
            set.Weights.Add(new TestWeightItem(1, "1 kg", "1.00001", "kg"));
            set.Weights.Add(new TestWeightItem(2, "2 kg", "2.00002", "kg"));
            try
            {
                TestWeight.SaveAllWeightSets(new List<TestWeightSet> { set }, file);
                // The result is discarded; the read loads the saved sets before GetCMV looks up
                // WS-KG by number.
                TestWeight.ReadWeightSets(file);
                bool incomplete;
                double? cmv = TestWeight.GetCMV("WS-KG", new PRIRONOR.DevicePackage.DataTypes.Weight(3, PRIRONOR.DevicePackage.DataTypes.Unit.Kilogram), false, out incomplete);
                // A 3 kg load made of the 1 kg and 2 kg pieces gives 1.00001 + 2.00002 = 3.00003,
                // compared to 9 decimal places.
                Assert.Equal(3.00003, cmv.Value, 9);
            }
            finally
            {
                // The temporary file is removed even when an assertion fails.
                File.Delete(file);
            }
        }
    }
}
