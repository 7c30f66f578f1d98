using System;
using System.IO;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using LARSII;
using LARSII.Language;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Adjustment;
using PRIRONOR.Lars.Core.Data.Godot;
using PRIRONOR.Lars.Core.Tests;
using Xunit;

namespace LARSII.Tests.LarsIIAdjustTest
{
    /// <summary>
    /// The Test page's metrology tests and an adjustment, run through the services their screens
    /// start, against the simulated balance with a load that meets the tolerance and one that does
    /// not. The adjustment's result goes into the service report, whose header asks the DSM agent.
    /// </summary>
    [Collection("DSM agent")]
    public class AdjustAndTestJobsTests
    {
        /// <summary>The connected balance, its tolerances and a way to run a service step by step.</summary>
        private sealed class Session : IDisposable
        {
            private readonly Control context = new Control();
            private readonly AutoResetEvent notified = new AutoResetEvent(false);
            private UpdatedEventArgs last;

            public SimulatedDevice Device { get; private set; }

            public Activity Activity { get; private set; }

            public Session()
            {
                Device = new SimulatedDevice("Lotus");
                SerialInterfaceParams p = new SerialInterfaceParams();
                p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
                p.EthernetIPAddress = "127.0.0.1";
                p.EthernetPort = Device.Port;
                DeviceManager.Instance.InitInterface(p);
                LarsApplication.Instance.ServiceNotify += Notify;
                // Connect, as the Home page does before any test.
                IdentifyDevice identify = (IdentifyDevice)Start(LarsServiceId.IDDevice);
                identify.DeviceType = DeviceType.Ethernet;
                identify.TryUserModeSICS = true;
                Assert.Equal(ActivityEventState.Done, Run(() => identify.Execute(), ActivityEventState.Done).Result.State);
                LarsApplication.Instance.EndCurrentService();

                // The tolerances of the model, as loaded from the tolerance file for the virtual device.
                GodotTolerances tolerances = new GodotTolerances("XS204DR");
                tolerances.Capacity = 220m;
                tolerances.Resolution = 0.0001m;
                tolerances.RangeType = RangeType.SingleRange;
                tolerances.SensitivityReferenceWeight = 100m;
                tolerances.SensitivityTolerance = 0.002m;
                tolerances.EccentricityReferenceWeight = 100m;
                tolerances.EccentricityTolerance = 0.002m;
                tolerances.EccentricityPlatterShape = PRIRONOR.Lars.Core.Data.Godot.PlatterShape.Round;
                tolerances.RepeatabilityReferenceWeight = 100m;
                tolerances.RepeatabilityTolerance = 0.001m;
                tolerances.RepeatabilityPoints = 3;
                tolerances.LinearityReferenceWeight = 20m;
                tolerances.LinearityTolerance = 0.001m;
                tolerances.LinearityIncrement = 20m;
                tolerances.LinearityMaxCapacity = 50m;
                tolerances.LinearityType = LinearityType.Absolute;
                ToleranceTable.Instance.SetModelParams(tolerances);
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
                DateTime deadline = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < deadline)
                {
                    UpdatedEventArgs e = last;
                    if (e != null && (Array.IndexOf(until, e.Result.State) >= 0
                        || e.Result.State == ActivityEventState.Error || e.Result.State == ActivityEventState.Failed))
                    {
                        return e;
                    }
                    notified.WaitOne(200);
                }
                throw new TimeoutException("no " + string.Join("/", until));
            }

            /// <summary>Puts the load on the pan and sends the service the step that takes the next reading.</summary>
            public UpdatedEventArgs Weigh(double grams, object[] step, params ActivityEventState[] until)
            {
                Device.SetLoad(grams);
                return Run(() => Activity.Execute(step), until);
            }

            public void Dispose()
            {
                LarsApplication.Instance.ServiceNotify -= Notify;
                LarsApplication.Instance.EndCurrentService();
                DeviceManager.Instance.ServiceModeStatus = false;
                DeviceManager.Instance.CloseInterface();
                DeviceManager.Instance.Reset();
                ToleranceTable.Instance.Reset();
                Device.Dispose();
                context.Dispose();
            }
        }

        private static object[] Step(params object[] args)
        {
            return args;
        }

        [Theory]
        [InlineData(100.0010, true)]
        [InlineData(100.0050, false)]
        public void SensitivityTestJudgesTheLoadAgainstTheReferenceWeight(double load, bool passed)
        {
            using (Session session = new Session())
            {
                session.Run(() => session.Start(LarsServiceId.SensitivityTest).Execute(), ActivityEventState.Waiting);
                session.Weigh(0, Step(DevicePackageFunction.UpdateWeight), ActivityEventState.InProgress);
                UpdatedEventArgs end = session.Weigh(load, Step(DevicePackageFunction.UpdateWeight), ActivityEventState.Passed);

                SensitivityTestResult result = (SensitivityTestResult)end.Result.Data;
                Assert.Equal(ActivityEventState.Passed, end.Result.State);
                Assert.Equal(load, result.Difference, 4);
                Assert.Equal(passed, result.Passed);
            }
        }

        [Theory]
        [InlineData(100.0010, true)]
        [InlineData(100.0040, false)]
        public void EccentricityTestTakesTheLargestCornerDeviation(double corner, bool passed)
        {
            using (Session session = new Session())
            {
                session.Run(() => session.Start(LarsServiceId.EccentricityTest).Execute(), ActivityEventState.Waiting);
                session.Weigh(100, Step(DevicePackageFunction.UpdateWeight), ActivityEventState.InProgress);
                session.Weigh(corner, Step(DevicePackageFunction.UpdateWeight), ActivityEventState.InProgress);
                session.Weigh(100, Step(DevicePackageFunction.UpdateWeight), ActivityEventState.InProgress);
                session.Weigh(100, Step(DevicePackageFunction.UpdateWeight), ActivityEventState.InProgress);
                session.Weigh(100, Step(DevicePackageFunction.UpdateWeight), ActivityEventState.InProgress);
                UpdatedEventArgs end = session.Weigh(100, Step(DevicePackageFunction.UpdateWeight), ActivityEventState.Passed);

                EccentricityTestResult result = (EccentricityTestResult)end.Result.Data;
                Assert.Equal(ActivityEventState.Passed, end.Result.State);
                Assert.Equal(passed, result.Passed);
            }
        }

        [Theory]
        [InlineData(0.0002, true)]
        [InlineData(0.0030, false)]
        public void RepeatabilityTestJudgesTheStandardDeviationOfTheSamples(double spread, bool passed)
        {
            using (Session session = new Session())
            {
                session.Run(() => session.Start(LarsServiceId.RepeatabilityTest).Execute(), ActivityEventState.Idle);
                double[] loads = { 100, 100 + spread, 100 - spread };
                UpdatedEventArgs e = session.Weigh(0, Step(DevicePackageFunction.PrepareTest, "100", "0.001", "3"), ActivityEventState.Started);
                for (int i = 0; i < loads.Length; i++)
                {
                    e = session.Weigh(loads[i], Step(DevicePackageFunction.GetWeight), ActivityEventState.Started, ActivityEventState.Ended);
                    if (i < loads.Length - 1)
                    {
                        e = session.Weigh(0, Step(DevicePackageFunction.GetWeight), ActivityEventState.Started);
                    }
                }

                RepeatabilityTestResult result = (RepeatabilityTestResult)e.Result.Data;
                Assert.Equal(ActivityEventState.Ended, e.Result.State);
                Assert.Equal(3, result.Difference.Count);
                Assert.Equal(passed, result.Passed);
            }
        }

        [Theory]
        [InlineData(0.0, true)]
        [InlineData(0.0040, false)]
        public void LinearityTestSumsTheDeviationsOfTheSteps(double offsetAtSecondStep, bool passed)
        {
            using (Session session = new Session())
            {
                session.Run(() => session.Start(LarsServiceId.LinearityDifferentialTest).Execute(), ActivityEventState.UpdatedByRequest);
                LinearityDifferentialTestResult result = (LinearityDifferentialTestResult)session.Activity.Result.Data;
                Assert.Equal(2, result.MaxSamples);
                // Each step: the preload alone, then with the 20 g reference weight on it.
                session.Weigh(0, Step(DevicePackageFunction.ReadWeight), ActivityEventState.UpdatedByEvent);
                session.Weigh(20, Step(DevicePackageFunction.ReadWeight), ActivityEventState.UpdatedByEvent);
                session.Weigh(20, Step(DevicePackageFunction.ReadWeight), ActivityEventState.UpdatedByEvent);
                session.Weigh(40 + offsetAtSecondStep, Step(DevicePackageFunction.ReadWeight), ActivityEventState.UpdatedByEvent);
                UpdatedEventArgs end = session.Run(() => session.Activity.Execute(DevicePackageFunction.DoMore), ActivityEventState.Finished);

                Assert.Equal(ActivityEventState.Finished, end.Result.State);
                Assert.Equal(2, result.Difference.Count);
                Assert.Equal(passed, result.Passed);
            }
        }

        [Theory]
        [InlineData(100.0010, true)]
        [InlineData(100.0040, false)]
        public void EccentricityAdjustmentJudgesEachRoundOfTheFivePositions(double corner, bool passed)
        {
            using (Session session = new Session())
            {
                session.Run(() => session.Start(LarsServiceId.EccentricityAdjustment).Execute(), ActivityEventState.Completed);
                double[] loads = { 100, corner, 100, 100, 100, 100 };
                foreach (double load in loads)
                {
                    session.Weigh(load, Step(DevicePackageFunction.GET_WEIGHT), ActivityEventState.InProgress);
                }

                EccentricityAdjustmentResult result = (EccentricityAdjustmentResult)session.Activity.Result.Data;
                Assert.Equal(passed, result.CurrentSample.Passed);
            }
        }

        [Fact]
        public void InternalAdjustmentIsBracketedByTheCellTemperatureAndGoesIntoTheServiceReport()
        {
            using (Session session = new Session())
            {
                // Reading the device data leaves the program in service mode, where the internal
                // adjustment of the standard adjustment screen runs the service command.
                DeviceManager.Instance.ServiceModeStatus = true;
                UpdatedEventArgs end = session.Run(() => session.Start(LarsServiceId.InternalAdjustment).Execute(), ActivityEventState.Finished);

                CalibrationResult result = (CalibrationResult)end.Result.Data;
                Assert.Equal(ActivityEventState.Finished, end.Result.State);
                Assert.Equal("22.50 °C", result.StartTemperature);
                Assert.Equal("22.50 °C", result.EndTemperature);

                // OK on the screen files the result in the report's adjustment block.
                LanguageHelper.LoadLanguageXML("English");
                ServiceReport report = ServiceReport.Instance;
                report.WebBrowser = new WebBrowser();
                ServiceReport.Reset();
                ServiceReport.AppendeNewReport();
                report.Update(new DataItem(DataID.AdjustmentsDone, result, DataItemState.Test));
                string file = Path.Combine(Path.GetTempPath(), "LarsAdjustmentReportTest.xml");
                report.FileName = file;
                report.Save(false);
                XmlDocument saved = new XmlDocument();
                saved.Load(file);
                File.Delete(file);
                Assert.Equal("22.50 °C", saved.SelectSingleNode("mainreport/servicereport1/adjustmentsdone/adjustment[@type='Internal']/starttemp").InnerText);
            }
        }
    }
}
