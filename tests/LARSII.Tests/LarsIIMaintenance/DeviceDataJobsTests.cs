using System.Collections.Generic;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using Xunit;

namespace LARSII.Tests.LarsIIMaintenance
{
    /// <summary>
    /// Data page > Initialize PCB (EraseData) and Maintenance > Enable GWP Approved, run through the
    /// services their screens start and the calls the screens make, against the simulated balance.
    /// </summary>
    public class DeviceDataJobsTests
    {
        /// <summary>EraseData: the terminal the balance reports is offered, Delete formats its application data, or the terminal's and the bridge's in turn.</summary>
        [Fact]
        public void TerminalApplicationDataIsErased()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (DeviceSession session = new DeviceSession(device))
            {
                UpdatedEventArgs found = session.Run(() => session.Start(LarsServiceId.FormatApplicationParamStorage).Execute(), ActivityEventState.Updated);
                EraseDataTestResult devices = (EraseDataTestResult)found.Result.Data;
                Assert.True(devices.TerminalPresent);
                Assert.Equal("C987654321", devices.TerminalSNR);
                UpdatedEventArgs erased = session.Run(() => session.Activity.Execute(DataID.EraseDataTerminal), ActivityEventState.Success);
                Assert.Equal(ActivityEventState.Success, erased.Result.State);
                Assert.Equal(DataID.EraseDataTerminal, (DataID)erased.Result.UserData);
                // Both checked: the terminal is reported done on the way, the bridge at the end.
                List<ActivityEventState> states = new List<ActivityEventState>();
                session.Answer = (sender, e) => states.Add(e.Result.State);
                erased = session.Run(() => session.Activity.Execute(DataID.EraseDataTerminal, DataID.EraseDataBridge), ActivityEventState.Success);
                Assert.Equal(new[] { ActivityEventState.Completed, ActivityEventState.Success }, states.ToArray());
                Assert.Equal(DataID.EraseDataBridge, (DataID)erased.Result.UserData);
            }
        }

        /// <summary>EnableGWP: the screen reads the mode, then sets it with the value it sends (a uint).</summary>
        [Fact]
        public void GwpApprovedModeIsReadAndSet()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.NATIVE_FEATURE).Execute(), ActivityEventState.RUNNING);
                Assert.Equal(ActivityEventState.RUNNING, read.Result.State);
                Assert.Equal("0", read.Result.Data.ToString());
                UpdatedEventArgs set = session.Run(() => session.Activity.Execute(DevicePackageFunction.NATIVE_FEATURE_SET, 2u), ActivityEventState.RUNNING);
                Assert.Equal(ActivityEventState.RUNNING, set.Result.State);
                Assert.Equal("2", set.Result.Data.ToString());
            }
        }
    }
}
