using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.Maintenance;
using Xunit;

namespace LARSII.Tests.LarsIIMaintenance
{
    /// <summary>
    /// The service data jobs of the Maintenance page and the service history, run through the
    /// services their screens start, against the simulated balance.
    /// </summary>
    public class ServiceDataTests
    {
        /// <summary>A connection as Home > Connect makes it (identify, then the device data), and the notifications of the running service.</summary>
        private sealed class Session : IDisposable
        {
            private readonly Control context = new Control();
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
                IdentifyDevice identify = (IdentifyDevice)Start(LarsServiceId.IDDevice);
                identify.DeviceType = DeviceType.Ethernet;
                identify.TryUserModeSICS = true;
                Assert.Equal(ActivityEventState.Done, Run(() => identify.Execute(), ActivityEventState.Done).Result.State);
                LarsApplication.Instance.EndCurrentService();
                Assert.Equal(ActivityEventState.Done, Run(() => Start(LarsServiceId.GetDeviceInformation).Execute(), ActivityEventState.Done).Result.State);
                LarsApplication.Instance.EndCurrentService();
            }

            public Activity Start(LarsServiceId service)
            {
                Activity = LarsApplication.Instance.StartService(context, service);
                return Activity;
            }

            private bool Notify(object sender, UpdatedEventArgs e)
            {
                if (sender == Activity)
                {
                    last = e;
                }
                return true;
            }

            /// <summary>Runs a step and waits for one of the states it ends in (or an error).</summary>
            public UpdatedEventArgs Run(Func<bool> step, params ActivityEventState[] until)
            {
                return Run(step, e => Array.IndexOf(until, e.Result.State) >= 0);
            }

            /// <summary>
            /// Runs a step and waits, with the message loop running as in the program (its idle
            /// time drives the reading of the device data), until a notification of the service
            /// is the one awaited or an error.
            /// </summary>
            public UpdatedEventArgs Run(Func<bool> step, Func<UpdatedEventArgs, bool> awaited)
            {
                UpdatedEventArgs found = null;
                DateTime deadline = DateTime.Now.AddSeconds(60);
                last = null;
                step();
                using (ApplicationContext loop = new ApplicationContext())
                using (System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    poll.Tick += (sender, e) =>
                    {
                        UpdatedEventArgs seen = last;
                        if (seen != null && (awaited(seen) || seen.Result.State == ActivityEventState.Error))
                        {
                            found = seen;
                        }
                        if (found != null || DateTime.Now > deadline)
                        {
                            loop.ExitThread();
                        }
                    };
                    poll.Start();
                    Application.Run(loop);
                }
                if (found == null)
                {
                    throw new TimeoutException();
                }
                return found;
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

        /// <summary>LastServiceDate on a Tigris balance: the connection reads its data, Load writes the date, the next connection reads it back.</summary>
        [Fact]
        public void TigrisLastServiceDateIsWrittenAndReadBack()
        {
            DateTime date = new DateTime(2026, 4, 17);
            using (SimulatedDevice device = new SimulatedDevice("Tigris"))
            {
                using (Session session = new Session(device))
                {
                    Assert.Equal(ActivityEventState.Complete, session.Run(() => session.Start(LarsServiceId.LastServiceDate).Execute(), ActivityEventState.Complete).Result.State);
                    UpdatedEventArgs written = session.Run(() => session.Activity.Execute(DevicePackageFunction.SetServiceDate, date), ActivityEventState.Successful);
                    Assert.Equal(ActivityEventState.Successful, written.Result.State);
                }
                using (Session session = new Session(device))
                {
                    UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.LastServiceDate).Execute(), ActivityEventState.Complete);
                    Assert.Equal(date, ((DateDataResult)read.Result.Data).Date);
                }
            }
        }

        /// <summary>DeviceHistory (service): the entries the balance sends with status B, then the last with A, all reach the history.</summary>
        [Fact]
        public void ServiceHistoryReadsEveryEntry()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (Session session = new Session(device))
            {
                UpdatedEventArgs done = session.Run(() => session.Start(LarsServiceId.ReadServiceHistory).Execute(), ActivityEventState.Finished);
                Assert.Equal(ActivityEventState.Finished, done.Result.State);
                ServiceHistoryResult history = (ServiceHistoryResult)done.Result.Data;
                Assert.Equal(new[] { "J. Smith", "Jane Tech" }, history.AllEntries.FindAll(entry => entry.EndsWith("\"")).ConvertAll(entry => entry.Substring(entry.IndexOf('"')).Trim('"')));
                Assert.Equal(new DateTime(2025, 6, 1), history.ServiceDate);
            }
        }

        /// <summary>
        /// WriteServiceDataModule: the service data are read one after another, then the chosen
        /// ones are written in turn and the last write ends the job.
        /// </summary>
        [Fact]
        public void ServiceDataAreReadAndWritten()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (Session session = new Session(device))
            {
                Func<UpdatedEventArgs, WriteServiceDataResult.WriteServiceDataState> state = e => ((WriteServiceDataResult)e.Result.Data).CurrentState;
                UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.WriteServiceData).Execute(),
                    e => e.Result.State == ActivityEventState.Preliminary && state(e) == WriteServiceDataResult.WriteServiceDataState.ReadingServiceProvider);
                WriteServiceDataResult data = (WriteServiceDataResult)read.Result.Data;
                Assert.Equal(new DateTime(2026, 6, 1), data.NextServiceDateResult.Date);
                Assert.Equal(1, data.DefaultLanguageResult.SelectedLanguage);
                Assert.Equal("J. Smith", data.ServiceProviderData.ServiceTechnician.Trim('"'));

                List<object> values = new List<object> { new DateTime(2027, 4, 17), 1, "Jane Tech" };
                WriteServiceData.WriteServiceDataTargets targets = WriteServiceData.WriteServiceDataTargets.NextServiceDate
                    | WriteServiceData.WriteServiceDataTargets.DefaultLanguage | WriteServiceData.WriteServiceDataTargets.ServiceTech;
                UpdatedEventArgs written = session.Run(() => session.Activity.Execute(DevicePackageFunction.WriteServiceData, targets, values), ActivityEventState.Terminated);
                Assert.Equal(ActivityEventState.Terminated, written.Result.State);
                Assert.Equal("Jane Tech", DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceTechnician).Data.ToString().Trim('"'));
            }
        }
    }
}
