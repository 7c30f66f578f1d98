/*
 * Drives data page services on a simulated balance through DeviceSession. Each test starts a
 * service and takes the update with the expected state. It then has the same activity execute a
 * write or load, and starts the service again to check the result. Values live in the
 * SimulatedDevice, so tests that dispose one session and open another on the same device show they
 * persist across connections. Tests that hook LarsApplication.Instance.ServiceNotify unhook in
 * finally, since that instance is shared by the whole application.
 */
using System;
using System.IO;
using System.Threading;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using Xunit;

namespace LARSII.Tests.LarsIIMaintenance
{
    /// <summary>
    /// Data page jobs, run through the services their screens start, against the simulated
    /// balance: what a screen writes is what the device answers when the screen opens again.
    /// </summary>
    public class DataPageTests
    {


        /// <summary>
        /// Writes both system numbers in one session and reads them in a second session on the same
        /// device, so the values must come back over a new connection.
        /// </summary>
        [Fact]
        public void SystemNumbersAreWrittenAndReadBackOnTheNextConnection()
        {
            // The device's using block encloses both sessions, so what the first session writes is
            // still there when the second connects.
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            {
                using (DeviceSession session = new DeviceSession(device))
                {
                    // Starting the service reads the current numbers; its Started update carries a
                    // SystemNumbersResult whose balance number is the simulator's initial value.
                    UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.SystemNumbers).Execute(), ActivityEventState.Started);
                    Assert.Equal("5566778899", ((SystemNumbersResult)read.Result.Data).BalanceNumber);
                    // A new result object is filled with the two numbers and handed to Write on
                    // the activity the service started.
                    SystemNumbersResult numbers = new SystemNumbersResult();
                    numbers.BalanceNumber = "BN4711";
                    numbers.EvaluationUnitNumber = "EU0815";
                    // Write goes through session.Activity, the running service's activity, and the
                    // test takes its Finished update.
                    UpdatedEventArgs written = session.Run(() => session.Activity.Execute(DevicePackageFunction.Write, numbers), ActivityEventState.Finished);
                    Assert.Equal(ActivityEventState.Finished, written.Result.State);
                }
                using (DeviceSession session = new DeviceSession(device))
                {
                    // Reading in the new session returns the values Write sent, showing they were
                    // stored in the device.
                    SystemNumbersResult read = (SystemNumbersResult)session.Run(() => session.Start(LarsServiceId.SystemNumbers).Execute(), ActivityEventState.Started).Result.Data;
                    Assert.Equal("BN4711", read.BalanceNumber);
                    Assert.Equal("EU0815", read.EvaluationUnitNumber);
                }
            }
        }

        /// <summary>
        /// Runs once per unit service; each edits its own list, and the other list must keep its
        /// starting mask.
        /// </summary>
        [Theory]
        [InlineData(LarsServiceId.SelectableUnits1)]
        [InlineData(LarsServiceId.SelectableUnits2)]
        public void EachUnitButtonEditsTheUnitsOfItsOwnUnit(LarsServiceId service)
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (DeviceSession session = new DeviceSession(device))
            {
                // Both services start with EnabledUnits 7, a bit mask, as the OR with a shifted
                // bit below shows.
                UpdatedEventArgs read = session.Run(() => session.Start(service).Execute(), ActivityEventState.Complete);
                SelectableUnitsActivityData data = (SelectableUnitsActivityData)read.Result.Data;
                Assert.Equal(7, data.EnabledUnits);
                // EnableUnit sets the ounce bit in the mask that the following Write sends.
                data.EnableUnit((int)Units.Ounce);
                session.Run(() => session.Activity.Execute(DevicePackageFunction.Write, data), ActivityEventState.Complete);

                read = session.Run(() => session.Start(service).Execute(), ActivityEventState.Complete);
                // Shift binds tighter than |, so this is 7 | (1 << Ounce); for a shift of 4 it
                // would be 7 | 16 = 23.
                Assert.Equal(7 | 1 << (int)Units.Ounce, ((SelectableUnitsActivityData)read.Result.Data).EnabledUnits);
                // The other unit's list is left as it was.
                LarsServiceId other = service == LarsServiceId.SelectableUnits1 ? LarsServiceId.SelectableUnits2 : LarsServiceId.SelectableUnits1;
                // Starting the other unit's service on the same session checks that the write
                // changed one list only.
                read = session.Run(() => session.Start(other).Execute(), ActivityEventState.Complete);
                Assert.Equal(7, ((SelectableUnitsActivityData)read.Result.Data).EnabledUnits);
            }
        }

        /// <summary>
        /// Uses GetSetSingleDataActivity directly, without a session service, so the test collects
        /// the result from its Updated event itself.
        /// </summary>
        [Fact]
        public void SingleDataReadReportsItsValueWhenDone()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (DeviceSession session = new DeviceSession(device))
            {
                GetSetSingleDataActivity read = new GetSetSingleDataActivity(DataID.SelectableUnits1);
                UpdatedEventArgs done = null;
                // The handler stores the update and signals this event, and the test blocks on it,
                // because the value arrives through Updated, not from Execute.
                ManualResetEvent finished = new ManualResetEvent(false);
                read.Updated += (sender, e) =>
                {
                    done = e;
                    finished.Set();
                };
                Assert.True(read.Execute(DevicePackageFunction.Function_Read));
                // Waits at most 20 seconds; a timeout fails here, before done, still null, would
                // be dereferenced.
                Assert.True(finished.WaitOne(20000));
                // End is called once the update has arrived, before its contents are checked.
                read.End();
                Assert.Equal(ActivityEventState.Done, done.Result.State);
                // The data item wraps a SelectableUnits value whose mask matches the 7 the
                // service-based test reads for the same unit.
                Assert.Equal(7, ((SelectableUnits)((DataResult)done.Result.Data).DataItem.Data).EnabledUnits);
            }
        }

        [Fact]
        public void SelectableCalibrationReadsThePermissionBitsAndWritesNewOnes()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (DeviceSession session = new DeviceSession(device))
            {
                UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.SelectableCalibration).Execute(), ActivityEventState.Complete);
                SelectableCalibrationResult bits = (SelectableCalibrationResult)read.Result.Data;
                Assert.True(bits.ExternalCalibrationPermissible);
                Assert.False(bits.FACTPermissible);

                // LoadValue takes the raw value 0x05 and the test waits for Successful; the
                // re-read then shows the FACT permission set.
                UpdatedEventArgs written = session.Run(() => session.Activity.Execute(DevicePackageFunction.LoadValue, 0x05), ActivityEventState.Successful);
                Assert.Equal(ActivityEventState.Successful, written.Result.State);
                read = session.Run(() => session.Start(LarsServiceId.SelectableCalibration).Execute(), ActivityEventState.Complete);
                Assert.True(((SelectableCalibrationResult)read.Result.Data).FACTPermissible);
            }
        }

        [Fact]
        public void FirefoxClearCountersReadsTheCountersAndResetsTheTickedOnes()
        {
            using (SimulatedDevice device = new SimulatedDevice("FireFox"))
            using (DeviceSession session = new DeviceSession(device))
            {
                // The five counters come one by one; Idle ends the read.
                session.Run(() => session.Start(LarsServiceId.FirefoxClearCounters).Execute(), ActivityEventState.Idle);
                // Ready receives the mask 0x01 | 0x10 (0x11) of ticked counters, and the reset is
                // awaited until Completed.
                UpdatedEventArgs reset = session.Run(() => session.Activity.Execute(DevicePackageFunction.Ready, 0x01 | 0x10), ActivityEventState.Completed);
                Assert.Equal(ActivityEventState.Completed, reset.Result.State);

                // Read again: door cycles and weighings are cleared, lamp hours kept.
                string[] answers = new string[3];
                // n counts stored answers; the n < 3 guard keeps the handler inside the three-slot
                // array if more counter updates arrive.
                int n = 0;
                ServiceNotification collect = (sender, e) =>
                {
                    // Only UsageDataChanged updates carry a counter response; other states pass
                    // through, and the handler returns true for all.
                    if (e.Result.State == ActivityEventState.UsageDataChanged && n < 3)
                    {
                        answers[n++] = ((FirefoxClearCountersResult)e.Result.Data).Response;
                    }
                    return true;
                };
                // Hooked only around the second read, so responses from the first read are not
                // collected.
                LarsApplication.Instance.ServiceNotify += collect;
                try
                {
                    session.Run(() => session.Start(LarsServiceId.FirefoxClearCounters).Execute(), ActivityEventState.Idle);
                }
                finally
                {
                    LarsApplication.Instance.ServiceNotify -= collect;
                }
                // The first response must end in 0 after the reset; the second is matched by
                // prefix only, so its later fields are not checked.
                Assert.Equal("XM1091 A 0", answers[0]);
                Assert.StartsWith("XM1092 A 10 20", answers[1]);
            }
        }

        [Fact]
        public void ClearingTheTemperatureCalibrationCounterEndsWhenTheDeviceAccepts()
        {
            using (SimulatedDevice device = new SimulatedDevice("FireFox"))
            using (DeviceSession session = new DeviceSession(device))
            {
                // Plays the user's confirmation: when the activity reports INPUT_REQUIRED, the
                // handler sets its result's UserData to true.
                ServiceNotification confirm = (sender, e) =>
                {
                    if (e.Result.State == ActivityEventState.INPUT_REQUIRED)
                    {
                        ((Activity)sender).Result.UserData = true;
                    }
                    return true;
                };
                LarsApplication.Instance.ServiceNotify += confirm;
                try
                {
                    // Both COMPLETED and FAILED end the wait, so a refusal returns too and the
                    // assertion tells the two apart.
                    UpdatedEventArgs end = session.Run(() => session.Start(LarsServiceId.ClearTempCalCounter).Execute(), ActivityEventState.COMPLETED, ActivityEventState.FAILED);
                    Assert.Equal(ActivityEventState.COMPLETED, end.Result.State);
                }
                finally
                {
                    LarsApplication.Instance.ServiceNotify -= confirm;
                }
            }
        }

        [Fact]
        public void ProductConfigurationLoadsTheFileIntoTheDevice()
        {
            // A fixed folder under the temp path holds both files; it is created first and deleted
            // recursively in finally.
            string folder = Path.Combine(Path.GetTempPath(), "LarsProductConfigurationTest");
            Directory.CreateDirectory(folder);
            string commands = Path.Combine(folder, "commands.xml");
            string product = Path.Combine(folder, "ActualProductCondition_B123456789.xml");
            File.WriteAllText(commands, "<commands/>");
            // The product file names serial number B123456789, the one the simulated Lotus
            // reports, and sets command XP0333 to 5.
            File.WriteAllText(product, "<?xml version=\"1.0\" encoding=\"utf-8\"?><file><configurations device=\"XS204DR\" serialnumber=\"B123456789\">"
                + "<configuration command=\"XP0333\"><values><value>5</value></values></configuration></configurations></file>");
            try
            {
                using (SimulatedDevice device = new SimulatedDevice("Lotus"))
                using (DeviceSession session = new DeviceSession(device))
                {
                    // Start returns the activity so the file paths can be given to it before Send.
                    Activity loader = session.Start(LarsServiceId.LoadProductConfiguration);
                    Assert.True(loader.Execute(commands, product, false, false));
                    // Send transfers the configuration; Completed or Failed ends the wait.
                    UpdatedEventArgs end = session.Run(() => loader.Execute(DevicePackageFunction.Send), ActivityEventState.Completed, ActivityEventState.Failed);
                    Assert.Equal(ActivityEventState.Completed, end.Result.State);
                    Assert.Equal(0, (int)end.Result.UserData);

                    UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.SelectableCalibration).Execute(), ActivityEventState.Complete);
                    // FACT permission, false on a new Lotus in the calibration test, reads true
                    // here, showing the loaded configuration reached the device.
                    Assert.True(((SelectableCalibrationResult)read.Result.Data).FACTPermissible);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
