/*
 * Runs maintenance services on a simulated Lotus balance through DeviceSession and checks the
 * device side after each write. The next service date is checked across two sessions on one
 * device, and the serial number within one session. The history reset is checked by reading
 * counters straight from the current device. Each test starts the service, takes the update with
 * the expected state, then calls Execute on that same activity with a function and a value.
 */
using System;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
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


        /// <summary>
        /// Two sessions on one device make the date come back over a new connection.
        /// </summary>
        [Fact]
        public void NextServiceDateIsWrittenAndReadBack()
        {
            DateTime date = new DateTime(2031, 3, 14);
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            {
                using (DeviceSession session = new DeviceSession(device))
                {
                    // The service is started and read once first, because SetServiceDate goes
                    // through the activity that read started.
                    UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.NextServiceDate).Execute(), ActivityEventState.Complete);
                    Assert.Equal(ActivityEventState.Complete, read.Result.State);
                    UpdatedEventArgs written = session.Run(() => session.Activity.Execute(DevicePackageFunction.SetServiceDate, date), ActivityEventState.Successful);
                    Assert.Equal(ActivityEventState.Successful, written.Result.State);
                }
                using (DeviceSession session = new DeviceSession(device))
                {
                    UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.NextServiceDate).Execute(), ActivityEventState.Complete);
                    // Equality with the written date shows the device kept it, not the first
                    // session.
                    Assert.Equal(date, ((DateDataResult)read.Result.Data).Date);
                }
            }
        }

        [Fact]
        public void SerialNumberIsWrittenAndReadBack()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (DeviceSession session = new DeviceSession(device))
            {
                // The simulated Lotus starts with serial number B123456789.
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
            using (DeviceSession session = new DeviceSession(device))
            {
                // The held values come at once; the reset waits for the counters read from the device.
                session.Run(() => session.Start(LarsServiceId.HistoryReset).Execute(), ActivityEventState.Completed);
                // The action returns true without starting anything, so this call only waits for a
                // second Completed update, the one after the counters are read.
                session.Run(() => true, ActivityEventState.Completed);
                // Activate receives the mask 0x01 | 0x10 (0x11), and the reset is awaited on the
                // Successfull state this service reports.
                UpdatedEventArgs reset = session.Run(() => session.Activity.Execute(DevicePackageFunction.Activate, 0x01 | 0x10), ActivityEventState.Successfull);
                Assert.Equal(ActivityEventState.Successfull, reset.Result.State);
                // What the device answers after the reset: the ticked counters are cleared, the others kept.
                Device balance = DeviceManager.Instance.CurrentDevice;
                Assert.Equal(0, balance.GetDataFromDataBlock(DataID.NumberOfKeyPresses).Data);
                Assert.Equal(0, balance.GetDataFromDataBlock(DataID.Weighings).Data);
                // CalibrationWeightMovements keeps its value of 56, so the reset cleared only the
                // two counters checked above.
                Assert.Equal(56, balance.GetDataFromDataBlock(DataID.CalibrationWeightMovements).Data);
            }
        }
    }
}
