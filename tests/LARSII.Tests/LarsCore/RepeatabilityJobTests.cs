/*
 * Runs the repeatability service against a loopback balance that answers weight requests from a
 * fixed list, with the pan alternating empty and loaded. The service's own notices pace the test:
 * an Idle notice shows it is ready, and each Started or Ended notice lets the next weight request
 * go. After six requests the result holds one loaded-minus-empty difference per point, their
 * standard deviation and a verdict against the model's tolerance.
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
    public class RepeatabilityJobTests
    {
        [Fact]
        public void RepeatabilityIsTheSpreadOfLoadedMinusEmptyReadings()
        {
            // Three points: the pan alternates empty and loaded; the loaded readings differ by a few mg.
            string[] readings = { "0.000", "100.001", "0.000", "100.003", "0.000", "100.002" };
            using (LoopbackDevice device = new LoopbackDevice(TestBalance.Answering(readings)))
            {
                TestBalance.Connect(device);

                // Three points around a 100 g reference on a 220 g, 0.001 g balance; the run
                // passes while the spread of the differences stays within 0.002.
                GodotTolerances tolerances = new GodotTolerances("Balance");
                tolerances.RangeType = RangeType.SingleRange;
                tolerances.Capacity = 220m;
                tolerances.Resolution = 0.001m;
                tolerances.RepeatabilityPoints = 3;
                tolerances.RepeatabilityReferenceWeight = 100m;
                tolerances.RepeatabilityTolerance = 0.002m;
                ToleranceTable.Instance.TriggerUpdate = false;
                ToleranceTable.Instance.SetModelParams(tolerances);

                // Each Started or Ended notice releases exactly one waiting request through the
                // AutoResetEvent, while Idle only has to be seen once.
                AutoResetEvent reading = new AutoResetEvent(false);
                ManualResetEvent prepared = new ManualResetEvent(false);
                ServiceNotification notify = (s, e) =>
                {
                    if (e.Result.State == ActivityEventState.Idle)
                        prepared.Set();
                    if (e.Result.State == ActivityEventState.Started || e.Result.State == ActivityEventState.Ended)
                        reading.Set();
                    return true;
                };
                LarsApplication.Instance.ServiceNotify += notify;
                try
                {
                    Activity test = LarsApplication.Instance.StartService(new Control(), LarsServiceId.RepeatabilityTest);
                    Assert.True(test.Execute());
                    // The result is taken before any reading and checked after the loop, so the
                    // assertions rely on the service filling this same object.
                    RepeatabilityTestResult result = (RepeatabilityTestResult)test.Result.Data;
                    Assert.True(prepared.WaitOne(10000));
                    Thread.Sleep(300);
                    for (int i = 0; i < readings.Length; i++)
                    {
                        Assert.True(test.Execute(DevicePackageFunction.GetWeight));
                        Assert.True(reading.WaitOne(10000));
                        // The notice comes before the test has moved on; a user reacts later.
                        Thread.Sleep(300);
                    }
                    Assert.Equal(RepeatabilityTestState.Done, result.State);
                    Assert.Equal(new[] { 100.001, 100.003, 100.002 }, result.Difference.ToArray());
                    // Mean 100.002, deviations −0.001, +0.001 and 0: the squares sum to 2e-6, and
                    // dividing by n − 1 = 2 gives 0.001, whereas dividing by 3 would give about
                    // 0.000816, so this pins the sample form.
                    Assert.Equal(0.001, result.StdDeviation, 6);
                    Assert.True(result.Passed);
                }
                finally
                {
                    // LarsApplication and DeviceManager are shared singletons; ending the service,
                    // dropping the handler and closing the link leave them free for the next test.
                    LarsApplication.Instance.EndCurrentService();
                    LarsApplication.Instance.ServiceNotify -= notify;
                    DeviceManager.Instance.CloseInterface();
                }
            }
        }
    }
}
