/*
 * Runs the absolute linearity test on a loopback balance and checks a USP41 linearity point's pass
 * mark. The first test builds twenty readings, a zero and a load for each of ten 20 g steps. Its
 * tolerances have a reference, increment and maximum that give exactly those ten steps. Once the
 * test has signalled UpdatedByRequest, one reading is fed per ReadWeight request, each followed by
 * a wait for an UpdatedByEvent notice. The second test fills a result object by hand.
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
    public class LinearityJobTests
    {
        [Fact]
        public void LinearityIsTheLargestRunningDeviationFromTheMeanStep()
        {
            // Ten 20 g steps on an empty pan; the fifth step reads 2 mg heavy, the sixth comes back.
            string[] readings = new string[20];
            for (int i = 0; i < 10; i++)
            {
                readings[2 * i] = "0.000";
                // F3 with InvariantCulture gives "20.000" up to "200.000", with "100.002" for the
                // fifth step, whatever the culture.
                readings[2 * i + 1] = (20 * (i + 1) + (i == 4 ? 0.002 : 0)).ToString("F3", System.Globalization.CultureInfo.InvariantCulture);
            }
            using (LoopbackDevice device = new LoopbackDevice(TestBalance.Answering(readings)))
            {
                TestBalance.Connect(device);

                GodotTolerances tolerances = new GodotTolerances("Balance");
                tolerances.RangeType = RangeType.SingleRange;
                tolerances.Capacity = 220m;
                tolerances.Resolution = 0.001m;
                tolerances.LinearityType = LinearityType.Absolute;
                tolerances.LinearityReferenceWeight = 20m;
                tolerances.LinearityIncrement = 20m;
                // A 200 g maximum over a 20 g increment from a 20 g reference makes ten steps,
                // matching the twenty readings.
                tolerances.LinearityMaxCapacity = 200m;
                tolerances.LinearityTolerance = 0.003m;
                ToleranceTable.Instance.TriggerUpdate = false;
                ToleranceTable.Instance.SetModelParams(tolerances);

                AutoResetEvent reading = new AutoResetEvent(false);
                ManualResetEvent prepared = new ManualResetEvent(false);
                ServiceNotification notify = (s, e) =>
                {
                    // This test signals on UpdatedByRequest and UpdatedByEvent, where the
                    // eccentricity test uses Waiting and InProgress or Passed.
                    if (e.Result.State == ActivityEventState.UpdatedByRequest)
                        prepared.Set();
                    if (e.Result.State == ActivityEventState.UpdatedByEvent)
                        reading.Set();
                    return true;
                };
                LarsApplication.Instance.ServiceNotify += notify;
                try
                {
                    Activity test = LarsApplication.Instance.StartService(new Control(), LarsServiceId.LinearityAbsoluteTest);
                    Assert.True(test.Execute());
                    LinearityAbsoluteTestResult result = (LinearityAbsoluteTestResult)test.Result.Data;
                    Assert.True(prepared.WaitOne(10000));
                    Thread.Sleep(300);
                    for (int i = 0; i < readings.Length; i++)
                    {
                        Assert.True(test.Execute(DevicePackageFunction.ReadWeight));
                        Assert.True(reading.WaitOne(10000));
                        // The notice comes before the test has moved on; a user reacts later.
                        Thread.Sleep(300);
                    }
                    Assert.Equal(LinearityAbsoluteTestState.Done, result.State);
                    // The mean step is 200 / 10 = 20; after five steps the load is 100.002 against
                    // 5 x 20 = 100, a running deviation of 0.002, and every other step is exact,
                    // so 0.002 is the largest and lies within 0.003.
                    Assert.Equal(0.002, result.LinearityDeviation, 6);
                    Assert.True(result.Passed);
                }
                finally
                {
                    LarsApplication.Instance.EndCurrentService();
                    LarsApplication.Instance.ServiceNotify -= notify;
                    DeviceManager.Instance.CloseInterface();
                }
            }
        }

        [Fact]
        public void Usp41LinearityPointFailsWhenItsDifferenceExceedsTheToleranceBelowZero()
        {
            USP41LinearityAbsoluteTestResult result = new USP41LinearityAbsoluteTestResult();
            result.TestParameters.Tolerance = 0.001;
            // -0.005 lies further below zero than the 0.001 tolerance allows; 0.0005 is within it.
            result.Difference.Add(-0.005);
            result.Difference.Add(0.0005);

            // The service report shows this text as the point's pass mark.
            Assert.Equal("False", result.GetPassedAsString(0));
            Assert.Equal("True", result.GetPassedAsString(1));
        }
    }
}
