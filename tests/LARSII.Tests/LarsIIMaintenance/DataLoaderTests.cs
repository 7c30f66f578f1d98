/*
 * Runs the cell data and type definition loaders as services against a simulated balance, without
 * their screens. Connect points the device manager at the simulated device's local port and runs
 * the identify and get-data services. Run subscribes to the application's service notifications,
 * starts a step and spins a message loop until a wanted state or an error arrives. Each test loads
 * its file, checks the loader's result, then connects again to read back what the restarted device
 * holds.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using PRIRONOR.DevicePackage.TypeDefinition;
using PRIRONOR.Lars.Core.Data.CellData;
using PRIRONOR.Lars.Core.Data.TDNRUtils;
using Xunit;

namespace LARSII.Tests.LarsIIMaintenance
{
    /// <summary>
    /// The Data page's loaders (cell data, type definition), run through the services their screens
    /// start, against the simulated balance, to the device's restart that ends them.
    /// </summary>
    public class DataLoaderTests
    {
        private readonly Control context = new Control();

        /// <summary>Connects to the device and reads its data, as Home ▸ Connect does.</summary>
        private void Connect(SimulatedDevice device)
        {
            SerialInterfaceParams p = new SerialInterfaceParams();
            p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
            p.EthernetIPAddress = "127.0.0.1";
            p.EthernetPort = device.Port;
            DeviceManager.Instance.InitInterface(p);
            IdentifyDevice identify = (IdentifyDevice)LarsApplication.Instance.StartService(context, LarsServiceId.IDDevice);
            identify.DeviceType = DeviceType.Ethernet;
            identify.TryUserModeSICS = true;
            // Identification must end in Done. Run fails the test if neither a wanted state nor
            // Error arrives within 30 seconds.
            Assert.Equal(ActivityEventState.Done, Run(() => identify.Execute(), null, ActivityEventState.Done));
            // Here it only matters that get-data ends; its returned state is not checked.
            Run(() => LarsApplication.Instance.StartService(context, LarsServiceId.GetData).Execute(), null, ActivityEventState.Done);
        }

        /// <summary>Runs a step and waits for one of the states it ends in; asks are answered with yes.</summary>
        private ActivityEventState Run(Func<bool> step, Action<UpdatedEventArgs> seen, params ActivityEventState[] until)
        {
            // This stays None until a wanted state or Error arrives. Error is always accepted, so
            // a failing step ends the wait at once and the caller's assertion then shows it.
            ActivityEventState end = ActivityEventState.None;
            AutoResetEvent done = new AutoResetEvent(false);
            ServiceNotification notify = (sender, e) =>
            {
                // A question from the service is answered with true in its result's UserData, as a
                // user clicking yes would answer it.
                if (e.Result.State == ActivityEventState.NeedRequest)
                {
                    ((Activity)sender).Result.UserData = true;
                }
                if (seen != null)
                {
                    seen(e);
                }
                if (Array.IndexOf(until, e.Result.State) >= 0 || e.Result.State == ActivityEventState.Error)
                {
                    end = e.Result.State;
                    done.Set();
                }
                return true;
            };
            // The handler is subscribed before the step runs, so notifications raised during the
            // step itself are not missed.
            LarsApplication.Instance.ServiceNotify += notify;
            try
            {
                step();
                // The message loop runs meanwhile, as in the program: its idle time drives the reading of the device data.
                bool ended = false;
                DateTime deadline = DateTime.Now.AddSeconds(30);
                using (ApplicationContext loop = new ApplicationContext())
                using (System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    // Every 50 ms the timer checks the event without blocking. It leaves the loop
                    // once the event is set or the 30-second deadline has passed, and ExitThread
                    // makes Application.Run return.
                    poll.Tick += (sender, e) => { ended = done.WaitOne(0); if (ended || DateTime.Now > deadline) loop.ExitThread(); };
                    poll.Start();
                    Application.Run(loop);
                }
                // Error also sets ended, so this assertion fails only on a timeout; its message
                // lists the wanted states, for example "no Done".
                Assert.True(ended, "no " + string.Join("/", until));
            }
            finally
            {
                LarsApplication.Instance.ServiceNotify -= notify;
                // Ending the service here, even after a failure, lets the next Run start a new
                // one.
                LarsApplication.Instance.EndCurrentService();
            }
            return end;
        }

        [Fact]
        public void CellDataIsWrittenAndTheRestartedDeviceEndsTheLoad()
        {
            string file = Path.Combine(Path.GetTempPath(), "B123456789.txt");
            // The first line's value 5 is what the reconnect later reads back as the Class data.
            File.WriteAllLines(file, new[] { "XP0336 5", "XP0327 2 5566778800" });
            using (SimulatedDevice device = new SimulatedDevice("Tigris"))
            {
                try
                {
                    Connect(device);
                    CellDataLoaderResult result = null;
                    // The ?? operator keeps the last CellDataLoaderResult when a notification
                    // carries other data, so result ends as the final loader result seen.
                    ActivityEventState end = Run(() => LarsApplication.Instance.StartService(context, LarsServiceId.LoadCellData).Execute(file),
                        e => result = e.Result.Data as CellDataLoaderResult ?? result, ActivityEventState.CompleteUpdating);
                    Assert.Equal(ActivityEventState.CompleteUpdating, end);
                    // The loader reports that the device was reset, which is why the test connects
                    // again before reading back.
                    Assert.True(result.ResetDevice);
                    Assert.Equal(0, result.AnswerErrorCount);

                    // The file's lines are in the device: its quality code reads back as written.
                    Connect(device);
                    Assert.Equal("5", DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.Class).Data);
                }
                finally
                {
                    DeviceManager.Instance.CloseInterface();
                    // Closing and resetting happen even when an assertion fails, so the shared
                    // device manager starts fresh for the next test.
                    DeviceManager.Instance.Reset();
                    File.Delete(file);
                }
            }
        }

        [Fact]
        public void TypeDefinitionIsCutFromTheMasterFileWrittenAndTheDeviceRestarted()
        {
            // A master file: its header, then the blocks of each part of the type number (hardware,
            // cell, quality, assortment, customer), each block's lines going to the device.
            string file = Path.Combine(Path.GetTempPath(), "TypeDefinitions.tdm");
            // The number's first part, 1, selects block HW 1 and not HW 2, so HW 1's XP0327 line
            // is the first line cut out.
            File.WriteAllLines(file, new[] { "MFMT \"C1\" 15 3 2024 \"R\" \"V1\"", "HW 1", "XP0327 1 4711", "HW 2", "XP0327 1 4799",
                "ZL 2", "XP0333 3", "QL 3", "ST 4", "KD 5", "XP0327 2 4712", "END" });
            using (SimulatedDevice device = new SimulatedDevice("Tigris"))
            {
                try
                {
                    Connect(device);
                    // What the Type Definition screen does with the file and the number typed.
                    TDNRFileUtils files = new TDNRFileUtils();
                    TDNRFileUtils.TDFileHeader header = new TDNRFileUtils.TDFileHeader();
                    Assert.Equal(DevicePackageError.OK, files.CheckFileVersion(file, ref header));
                    TD definition;
                    using (FileStream stream = File.OpenRead(file))
                    {
                        definition = files.GetTD(stream, new TDNR("1.2.3.4.5"));
                    }
                    // Disposing a StreamReader would close the definition's stream, which is
                    // handed to the loader later. The position goes back to 0 because ReadLine
                    // moved it.
                    Assert.Equal("XP0327 1 4711", new StreamReader(definition.Stream).ReadLine());
                    definition.Stream.Position = 0;
                    definition.TargetDevice = TargetDevice.WorkOrder;
                    DevicePackageError error = DevicePackageError.NoError, error2 = DevicePackageError.NoError;
                    bool disconnect = false;
                    Assert.Equal(TDTrafficLight.Green, new TDCompatibilityTester().CheckTDCompatibility(definition, "XS205DU", ref error, ref error2, ref disconnect));

                    TDLoaderResult result = null;
                    ActivityEventState end = Run(() =>
                        {
                            Activity loader = LarsApplication.Instance.StartService(context, LarsServiceId.LoadTDNR);
                            // If the first Execute returns false, && skips loading the definition,
                            // and false is returned to Run.
                            return loader.Execute() && loader.Execute(definition, false);
                        },
                        e => result = e.Result.Data as TDLoaderResult ?? result, ActivityEventState.PartOK);
                    Assert.Equal(ActivityEventState.PartOK, end);
                    Assert.Equal(TDLoaderStatus.FinishedWithOK, result.State);

                    // The restarted device has the new type and type number.
                    Connect(device);
                    Assert.Equal("XS205DU", DeviceManager.Instance.GetDeviceTypeName());
                    Assert.Equal("1.2.3.4.5", DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.TDNR).Data);
                }
                finally
                {
                    DeviceManager.Instance.CloseInterface();
                    DeviceManager.Instance.Reset();
                    File.Delete(file);
                }
            }
        }
    }
}
