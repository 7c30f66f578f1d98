/*
 * Runs Test page services against simulated balances through DeviceSession. Each test starts a
 * service, calls Execute with the functions and arguments its screen would pass, and uses
 * session.Run with the states to wait for, checking the UpdatedEventArgs that Run returns.
 * session.Answer is handed the notifications, so tests can record states or answer steps the way
 * the screen does. The FireFox family serves the device and heater tests, DaVinci the terminal
 * test and Lotus the internal weight and repeatability tests.
 */
using System.Collections.Generic;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using Xunit;

namespace LARSII.Tests.LarsIIAdjustTest
{
    /// <summary>
    /// The Test page's jobs that wait for the balance's "B" (accepted, under way) and "A" (done)
    /// replies: the moisture analyser's device tests and heater test, and the comparator's
    /// repeatability with its built-in weights, run through the services their screens start.
    /// </summary>
    public class DeviceTestsTests
    {
        [Fact]
        public void FireFoxDeviceTestIsInProgressWhileTheDeviceRunsItAndCompletesAtItsEnd()
        {
            using (DeviceSession session = new DeviceSession("FireFox"))
            {
                List<ActivityEventState> states = new List<ActivityEventState>();
                // Only notifications from the session's own activity are recorded, so the list
                // holds this service's sequence.
                session.Answer = (sender, e) => { if (sender == session.Activity) states.Add(e.Result.State); };
                Activity test = session.Start(LarsServiceId.DevicePackage);

                session.Run(() => test.Execute(DevicePackageFunction.TestsService, (int)FFProcess.BuzzerTest), ActivityEventState.Completed, ActivityEventState.Abort);

                // Exactly two states, InProgress and then Completed, for the buzzer test.
                Assert.Equal(new[] { ActivityEventState.InProgress, ActivityEventState.Completed }, states.ToArray());
            }
        }

        [Fact]
        public void HeaterTestReadsTheTemperatureAndSwitchesTheHeaterOnAndOff()
        {
            using (DeviceSession session = new DeviceSession("FireFox"))
            {
                Activity test = session.Start(LarsServiceId.FireFoxHeaterTest);
                // Execute without arguments reads the temperature; the result must carry it.
                UpdatedEventArgs e = session.Run(() => test.Execute(), ActivityEventState.Success);
                Assert.NotNull(((HeaterTestResult)e.Result.Data).DeviceTemperatureResult);

                // The heater function is cast into DevicePackageFunction; true with 80.0 switches
                // the heater on, false alone switches it off.
                e = session.Run(() => test.Execute((DevicePackageFunction)HeaterTestFunctions.SetActive, true, 80.0), ActivityEventState.Updated);
                Assert.True(((HeaterTestResult)e.Result.Data).Activated);
                e = session.Run(() => test.Execute((DevicePackageFunction)HeaterTestFunctions.SetActive, false), ActivityEventState.Updated);
                Assert.False(((HeaterTestResult)e.Result.Data).Activated);
            }
        }

        [Fact]
        public void TerminalTestPassesOnTheDevicesEndReply()
        {
            using (DeviceSession session = new DeviceSession("DaVinci"))
            {
                Activity test = session.Start(LarsServiceId.IDL_BBTERMINALTEST);
                // Called first with no arguments, then with the name of the single test to run.
                test.Execute(new object[] { });
                UpdatedEventArgs e = session.Run(() => test.Execute(new object[] { "testTerminalDisplayBacklight" }), ActivityEventState.Passed);
                Assert.Equal(ActivityEventState.Passed, e.Result.State);
            }
        }

        [Fact]
        public void InternalWeightTestRefusesABalanceOfAnotherPlatform()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                // On a Lotus the service fails with ParserNotFound.
                UpdatedEventArgs e = session.Run(() => session.Start(LarsServiceId.InternalWeightService).Execute(), ActivityEventState.Failed);
                Assert.Equal(DevicePackageError.ParserNotFound, e.Result.Error);
            }
        }

        [Fact]
        public void InternalRepeatabilityTaresThenLiftsAndLowersTheBuiltInWeightForEachReading()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                Activity test = session.Start(LarsServiceId.RepeatabilityInternalTest);
                // As the screen does: once the balance has moved its weight, the reading is taken.
                session.Answer = (sender, e) =>
                {
                    RepeatabilityInternalTestResult moved = e.Result.Data as RepeatabilityInternalTestResult;
                    // Only STARTED notifications of this test in a lift or lower step are answered
                    // with CLOSE.
                    if (sender == test && e.Result.State == ActivityEventState.STARTED && moved != null
                        && (moved.State == RepeatabilityInternalState.LiftWeight || moved.State == RepeatabilityInternalState.LowerWeight))
                    {
                        test.Execute(DevicePackageFunction.CLOSE);
                    }
                };
                session.Run(() => test.Execute(), ActivityEventState.EXECUTING, ActivityEventState.ENDED);
                // Start delay, preweighings, weight, measurements, series, stabilization time, customer, remarks.
                test.Execute(DevicePackageFunction.SET_TEST_PARAMETERS, "0", "1", "1", "1", "1", "0", "Customer", "");

                UpdatedEventArgs end = session.Run(() => test.Execute(DevicePackageFunction.OPERATOR_CONFIRMATION), ActivityEventState.SUCCEEDED, ActivityEventState.ENDED);

                RepeatabilityInternalTestResult result = (RepeatabilityInternalTestResult)end.Result.Data;
                Assert.Equal(ActivityEventState.SUCCEEDED, end.Result.State);
                Assert.True(result.IsDone);
                // With the parameters set above, the finished sample holds three weight values.
                Assert.Equal(3, result.CurrentSample.WeightValues.Count);
            }
        }
    }
}
