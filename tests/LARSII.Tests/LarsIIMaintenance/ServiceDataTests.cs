using System;
using System.Collections.Generic;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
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

        /// <summary>LastServiceDate on a Tigris balance: the connection reads its data, Load writes the date, the next connection reads it back.</summary>
        [Fact]
        public void TigrisLastServiceDateIsWrittenAndReadBack()
        {
            DateTime date = new DateTime(2026, 4, 17);
            using (SimulatedDevice device = new SimulatedDevice("Tigris"))
            {
                using (DeviceSession session = new DeviceSession(device))
                {
                    Assert.Equal(ActivityEventState.Complete, session.RunWithMessageLoop(() => session.Start(LarsServiceId.LastServiceDate).Execute(), ActivityEventState.Complete).Result.State);
                    UpdatedEventArgs written = session.RunWithMessageLoop(() => session.Activity.Execute(DevicePackageFunction.SetServiceDate, date), ActivityEventState.Successful);
                    Assert.Equal(ActivityEventState.Successful, written.Result.State);
                }
                using (DeviceSession session = new DeviceSession(device))
                {
                    UpdatedEventArgs read = session.RunWithMessageLoop(() => session.Start(LarsServiceId.LastServiceDate).Execute(), ActivityEventState.Complete);
                    Assert.Equal(date, ((DateDataResult)read.Result.Data).Date);
                }
            }
        }

        /// <summary>DeviceHistory (service): the entries the balance sends with status B, then the last with A, all reach the history.</summary>
        [Fact]
        public void ServiceHistoryReadsEveryEntry()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (DeviceSession session = new DeviceSession(device))
            {
                UpdatedEventArgs done = session.RunWithMessageLoop(() => session.Start(LarsServiceId.ReadServiceHistory).Execute(), ActivityEventState.Finished);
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
            using (DeviceSession session = new DeviceSession(device))
            {
                Func<UpdatedEventArgs, WriteServiceDataResult.WriteServiceDataState> state = e => ((WriteServiceDataResult)e.Result.Data).CurrentState;
                UpdatedEventArgs read = session.RunWithMessageLoop(() => session.Start(LarsServiceId.WriteServiceData).Execute(),
                    e => e.Result.State == ActivityEventState.Preliminary && state(e) == WriteServiceDataResult.WriteServiceDataState.ReadingServiceProvider);
                WriteServiceDataResult data = (WriteServiceDataResult)read.Result.Data;
                Assert.Equal(new DateTime(2026, 6, 1), data.NextServiceDateResult.Date);
                Assert.Equal(1, data.DefaultLanguageResult.SelectedLanguage);
                Assert.Equal("J. Smith", data.ServiceProviderData.ServiceTechnician.Trim('"'));

                List<object> values = new List<object> { new DateTime(2027, 4, 17), 1, "Jane Tech" };
                WriteServiceData.WriteServiceDataTargets targets = WriteServiceData.WriteServiceDataTargets.NextServiceDate
                    | WriteServiceData.WriteServiceDataTargets.DefaultLanguage | WriteServiceData.WriteServiceDataTargets.ServiceTech;
                UpdatedEventArgs written = session.RunWithMessageLoop(() => session.Activity.Execute(DevicePackageFunction.WriteServiceData, targets, values), ActivityEventState.Terminated);
                Assert.Equal(ActivityEventState.Terminated, written.Result.State);
                // The technician write ends in the state the screen takes to put the new name into the service report.
                Assert.Equal(WriteServiceDataResult.WriteServiceDataState.WritingServiceTech, state(written));
                Assert.Equal("Jane Tech", DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceTechnician).Data.ToString().Trim('"'));
            }
        }
    }
}
