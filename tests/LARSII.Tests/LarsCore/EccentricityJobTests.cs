/*
 * Runs the eccentricity test on a loopback balance with tolerances built in code and checks that
 * the largest corner deviation decides the pass. The device answers the six readings in order.
 * Once the test has signalled Waiting, each UpdateWeight request makes it take the next reading,
 * and an InProgress or Passed notice confirms the step. The same readings pass at a tolerance of
 * 0.003 and fail at 0.001.
 */
using System.Threading;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data.Godot;
using PRIRONOR.Lars.Core.Tests;
using LARSII.Tests.DevicePackage;
using Xunit;

namespace LARSII.Tests.LarsCore
{
    public class EccentricityJobTests
    {
        // Centre, the four corners, centre again; the largest corner deviation is 2 mg (left front).
        [Theory]
        [InlineData("0.003", true)]
        [InlineData("0.001", false)]
        public void TheLargestCornerDeviationDecidesThePass(string tolerance, bool passed)
        {
            // Against the first centre reading of 100.000, the corners differ by +0.002, -0.001,
            // +0.001 and 0, so the largest deviation is 0.002 g.
            string[] readings = { "100.000", "100.002", "99.999", "100.001", "100.000", "100.000" };
            using (LoopbackDevice device = new LoopbackDevice(TestBalance.Answering(readings)))
            {
                TestBalance.Connect(device);

                GodotTolerances tolerances = new GodotTolerances("Balance");
                tolerances.RangeType = RangeType.SingleRange;
                tolerances.Capacity = 220m;
                tolerances.Resolution = 0.001m;
                tolerances.EccentricityReferenceWeight = 100m;
                // InvariantCulture keeps the dot as the decimal separator whatever the test
                // machine's culture.
                tolerances.EccentricityTolerance = decimal.Parse(tolerance, System.Globalization.CultureInfo.InvariantCulture);
                ToleranceTable.Instance.TriggerUpdate = false;
                ToleranceTable.Instance.SetModelParams(tolerances);

                // AutoResetEvent clears on each wait, so every step waits for its own notice; the
                // ManualResetEvent stays set once the test is waiting.
                AutoResetEvent reading = new AutoResetEvent(false);
                ManualResetEvent prepared = new ManualResetEvent(false);
                ServiceNotification notify = (s, e) =>
                {
                    if (e.Result.State == ActivityEventState.Waiting)
                        prepared.Set();
                    if (e.Result.State == ActivityEventState.InProgress || e.Result.State == ActivityEventState.Passed)
                        reading.Set();
                    return true;
                };
                LarsApplication.Instance.ServiceNotify += notify;
                try
                {
                    Activity test = LarsApplication.Instance.StartService(new Control(), LarsServiceId.EccentricityTest);
                    Assert.True(test.Execute());
                    // Fetched once here and read after the loop, so the activity fills this same
                    // result object.
                    EccentricityTestResult result = (EccentricityTestResult)test.Result.Data;
                    Assert.True(prepared.WaitOne(10000));
                    Thread.Sleep(300);
                    for (int i = 0; i < readings.Length; i++)
                    {
                        Assert.True(test.Execute(DevicePackageFunction.UpdateWeight));
                        Assert.True(reading.WaitOne(10000));
                        // The notice comes before the test has moved on; a user reacts later.
                        Thread.Sleep(300);
                    }
                    // The 0.002 g deviation is reported as 2; it is within the 0.003 tolerance and
                    // beyond 0.001.
                    Assert.Equal(2, result.MaxDeviationValue, 6);
                    Assert.Equal(passed, result.Passed);
                }
                finally
                {
                    // The service is ended before the handler is removed and the interface closed.
                    LarsApplication.Instance.EndCurrentService();
                    LarsApplication.Instance.ServiceNotify -= notify;
                    DeviceManager.Instance.CloseInterface();
                }
            }
        }
    }
}
