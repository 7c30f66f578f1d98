using System;
using System.Threading;
using System.Windows.Forms;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using Xunit;

namespace LARSII.Tests.LarsIIMaintenance
{
    /// <summary>
    /// Maintenance and Data page jobs, run through the services their screens start, against the
    /// simulated balance: what is written is read back from the device on the next connection.
    /// </summary>
    public class MaintenanceJobsTests
    {
        private sealed class Session : IDisposable
        {
            private readonly Control context = new Control();
            private readonly AutoResetEvent notified = new AutoResetEvent(false);
            private UpdatedEventArgs last;

            public Activity Activity { get; private set; }

            public Session(SimulatedDevice device)
            {
                SerialInterfaceParams p = new SerialInterfaceParams();
                p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
                p.EthernetIPAddress = "127.0.0.1";
                p.EthernetPort = device.Port;
                DeviceManager.Instance.InitInterface(p);
                LarsApplication.Instance.ServiceNotify += Notify;
                // Connect and read the device's data, as Home > Connect does.
                IdentifyDevice identify = (IdentifyDevice)Start(LarsServiceId.IDDevice);
                identify.DeviceType = DeviceType.Ethernet;
                identify.TryUserModeSICS = true;
                Assert.Equal(ActivityEventState.Done, Run(() => identify.Execute(), ActivityEventState.Done).Result.State);
                LarsApplication.Instance.EndCurrentService();
                Run(() => Start(LarsServiceId.GetDeviceInformation).Execute(), ActivityEventState.Done);
                LarsApplication.Instance.EndCurrentService();
            }

            public Activity Start(LarsServiceId service)
            {
                Activity = LarsApplication.Instance.StartService(context, service);
                return Activity;
            }

            private bool Notify(object sender, UpdatedEventArgs e)
            {
                last = e;
                notified.Set();
                return true;
            }

            /// <summary>Runs a step and waits for one of the states it ends in.</summary>
            public UpdatedEventArgs Run(Func<bool> step, params ActivityEventState[] until)
            {
                notified.Reset();
                last = null;
                step();
                DateTime deadline = DateTime.Now.AddSeconds(60);
                while (DateTime.Now < deadline)
                {
                    UpdatedEventArgs e = last;
                    if (e != null && (Array.IndexOf(until, e.Result.State) >= 0 || e.Result.State == ActivityEventState.Error))
                    {
                        return e;
                    }
                    notified.WaitOne(200);
                }
                throw new TimeoutException("no " + string.Join("/", until));
            }

            public void Dispose()
            {
                LarsApplication.Instance.ServiceNotify -= Notify;
                LarsApplication.Instance.EndCurrentService();
                DeviceManager.Instance.CloseInterface();
                DeviceManager.Instance.Reset();
                context.Dispose();
            }
        }

        [Fact]
        public void NextServiceDateIsWrittenAndReadBack()
        {
            DateTime date = new DateTime(2031, 3, 14);
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            {
                using (Session session = new Session(device))
                {
                    UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.NextServiceDate).Execute(), ActivityEventState.Complete);
                    Assert.Equal(ActivityEventState.Complete, read.Result.State);
                    UpdatedEventArgs written = session.Run(() => session.Activity.Execute(DevicePackageFunction.SetServiceDate, date), ActivityEventState.Successful);
                    Assert.Equal(ActivityEventState.Successful, written.Result.State);
                }
                using (Session session = new Session(device))
                {
                    UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.NextServiceDate).Execute(), ActivityEventState.Complete);
                    Assert.Equal(date, ((DateDataResult)read.Result.Data).Date);
                }
            }
        }

        [Fact]
        public void SerialNumberIsWrittenAndReadBack()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (Session session = new Session(device))
            {
                UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.SerialNumber).Execute(), ActivityEventState.Complete);
                Assert.Equal("B123456789", ((SerialNumberChangeActivityResult)read.Result.Data).BalanceSNR);
                UpdatedEventArgs written = session.Run(() => session.Activity.Execute(DevicePackageFunction.Update, "B555000111"), ActivityEventState.Successful);
                Assert.Equal(ActivityEventState.Successful, written.Result.State);
                // The screen opened again shows the number the device took.
                read = session.Run(() => session.Start(LarsServiceId.SerialNumber).Execute(), ActivityEventState.Complete);
                Assert.Equal("B555000111", ((SerialNumberChangeActivityResult)read.Result.Data).BalanceSNR);
            }
        }

        [Fact]
        public void HistoryResetClearsTheTickedCounters()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (Session session = new Session(device))
            {
                // The held values come at once; the reset waits for the counters read from the device.
                session.Run(() => session.Start(LarsServiceId.HistoryReset).Execute(), ActivityEventState.Completed);
                session.Run(() => true, ActivityEventState.Completed);
                UpdatedEventArgs reset = session.Run(() => session.Activity.Execute(DevicePackageFunction.Activate, 0x01 | 0x10), ActivityEventState.Successfull);
                Assert.Equal(ActivityEventState.Successfull, reset.Result.State);
                // What the device answers after the reset: the ticked counters are cleared, the others kept.
                Device balance = DeviceManager.Instance.CurrentDevice;
                Assert.Equal(0, balance.GetDataFromDataBlock(DataID.NumberOfKeyPresses).Data);
                Assert.Equal(0, balance.GetDataFromDataBlock(DataID.Weighings).Data);
                Assert.Equal(56, balance.GetDataFromDataBlock(DataID.CalibrationWeightMovements).Data);
            }
        }
    }
}
