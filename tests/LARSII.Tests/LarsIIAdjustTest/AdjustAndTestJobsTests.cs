/*
 * Drives the sensitivity, eccentricity, repeatability and linearity tests and two adjustments
 * through a DeviceSession on the simulated "Lotus" balance. Each test starts its service with Run
 * and the state the first notice should reach, then feeds loads one Weigh at a time; each Weigh
 * names the load, the device function to execute with its arguments, and the states expected next.
 * The theories pair a load inside the tolerance with one outside it. The internal adjustment's
 * result is then filed into a fresh service report and read back from the saved file.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using LARSII;
using LARSII.Language;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Adjustment;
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

        /// <summary>
        /// Packs a device function and its arguments into one array, so that each Weigh call reads
        /// as a single step.
        /// </summary>
        private static object[] Step(params object[] args)
        {
            return args;
        }

        [Theory]
        [InlineData(100.0010, true)]
        [InlineData(100.0050, false)]
        public void SensitivityTestJudgesTheLoadAgainstTheReferenceWeight(double load, bool passed)
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                // Execute starts the service, and Run returns once a notice reaches Waiting,
                // before any load is placed.
                session.Run(() => session.Start(LarsServiceId.SensitivityTest).Execute(), ActivityEventState.Waiting);
                session.Weigh(0, Step(DevicePackageFunction.UpdateWeight), ActivityEventState.InProgress);
                // An empty pan first and then the load: with 100 g as the reference, 100.0010 is
                // 0.0010 off and passes, while 100.0050 is 0.0050 off and fails.
                UpdatedEventArgs end = session.Weigh(load, Step(DevicePackageFunction.UpdateWeight), ActivityEventState.Passed);

                SensitivityTestResult result = (SensitivityTestResult)end.Result.Data;
                // The notice state is Passed whatever the verdict; the judgement is only in
                // result.Passed.
                Assert.Equal(ActivityEventState.Passed, end.Result.State);
                // With a zero reading first, the difference equals the load to four decimals.
                Assert.Equal(load, result.Difference, 4);
                Assert.Equal(passed, result.Passed);
            }
        }

        [Theory]
        [InlineData(100.0010, true)]
        [InlineData(100.0040, false)]
        public void EccentricityTestTakesTheLargestCornerDeviation(double corner, bool passed)
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                session.Run(() => session.Start(LarsServiceId.EccentricityTest).Execute(), ActivityEventState.Waiting);
                session.Weigh(100, Step(DevicePackageFunction.UpdateWeight), ActivityEventState.InProgress);
                // The deviating load is the second of six readings and every other one is 100, so
                // it alone sets the largest deviation: 0.0010 passes and 0.0040 fails.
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
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                session.Run(() => session.Start(LarsServiceId.RepeatabilityTest).Execute(), ActivityEventState.Idle);
                // The three loaded samples have mean 100 and squared deviations summing to
                // 2·spread²; dividing by n − 1 = 2 makes the standard deviation equal the spread
                // itself, so 0.0002 lies inside the tolerance and 0.0030 outside it.
                double[] loads = { 100, 100 + spread, 100 - spread };
                // PrepareTest takes its values as strings, here 100, 0.001 and 3; the 3 matches
                // the three loads below.
                UpdatedEventArgs e = session.Weigh(0, Step(DevicePackageFunction.PrepareTest, "100", "0.001", "3"), ActivityEventState.Started);
                for (int i = 0; i < loads.Length; i++)
                {
                    // A loaded reading may be answered with Started or Ended; after the third one
                    // the test requires Ended.
                    e = session.Weigh(loads[i], Step(DevicePackageFunction.GetWeight), ActivityEventState.Started, ActivityEventState.Ended);
                    // No empty reading follows the last load, because the third loaded reading
                    // completes the points.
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
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                // The service is ready once a notice reaches UpdatedByRequest; its result object
                // is read from the activity and filled in as the steps run.
                session.Run(() => session.Start(LarsServiceId.LinearityDifferentialTest).Execute(), ActivityEventState.UpdatedByRequest);
                LinearityDifferentialTestResult result = (LinearityDifferentialTestResult)session.Activity.Result.Data;
                // Two samples, matching the two steps weighed below.
                Assert.Equal(2, result.MaxSamples);
                // Each step: the preload alone, then with the 20 g reference weight on it.
                session.Weigh(0, Step(DevicePackageFunction.ReadWeight), ActivityEventState.UpdatedByEvent);
                session.Weigh(20, Step(DevicePackageFunction.ReadWeight), ActivityEventState.UpdatedByEvent);
                session.Weigh(20, Step(DevicePackageFunction.ReadWeight), ActivityEventState.UpdatedByEvent);
                // Step two goes from 20 to 40 + offset, a difference of 20 + offset against step
                // one's 20, so the summed deviation equals the offset: 0 passes and 0.0040 fails.
                session.Weigh(40 + offsetAtSecondStep, Step(DevicePackageFunction.ReadWeight), ActivityEventState.UpdatedByEvent);
                // DoMore closes the run after the last step, and Run waits for Finished.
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
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                session.Run(() => session.Start(LarsServiceId.EccentricityAdjustment).Execute(), ActivityEventState.Completed);
                // As in the eccentricity test, the deviating load is second among six, all others
                // at 100.
                double[] loads = { 100, corner, 100, 100, 100, 100 };
                foreach (double load in loads)
                {
                    session.Weigh(load, Step(DevicePackageFunction.GET_WEIGHT), ActivityEventState.InProgress);
                }

                EccentricityAdjustmentResult result = (EccentricityAdjustmentResult)session.Activity.Result.Data;
                // The verdict of the round just weighed is held in CurrentSample.
                Assert.Equal(passed, result.CurrentSample.Passed);
            }
        }

        [Fact]
        public void InternalAdjustmentIsBracketedByTheCellTemperatureAndGoesIntoTheServiceReport()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                // Reading the device data leaves the program in service mode, where the internal
                // adjustment of the standard adjustment screen runs the service command.
                DeviceManager.Instance.ServiceModeStatus = true;
                UpdatedEventArgs end = session.Run(() => session.Start(LarsServiceId.InternalAdjustment).Execute(), ActivityEventState.Finished);

                CalibrationResult result = (CalibrationResult)end.Result.Data;
                Assert.Equal(ActivityEventState.Finished, end.Result.State);
                // Start and end come out equal because the simulated cell stays at one
                // temperature, formatted with two decimals and the unit.
                Assert.Equal("22.50 °C", result.StartTemperature);
                Assert.Equal("22.50 °C", result.EndTemperature);

                // OK on the screen files the result in the report's adjustment block.
                LanguageHelper.LoadLanguageXML("English");
                // Unlike NewReport in ServiceReportTests, no virtual device is created here, so
                // the session's device stays in place while the report is prepared in the same
                // order.
                ServiceReport report = ServiceReport.Instance;
                report.WebBrowser = new WebBrowser();
                ServiceReport.Reset();
                ServiceReport.AppendeNewReport();
                // The whole CalibrationResult is the item's value; saving writes it under
                // adjustmentsdone as an adjustment element typed Internal.
                report.Update(new DataItem(DataID.AdjustmentsDone, result, DataItemState.Test));
                string file = Path.Combine(Path.GetTempPath(), "LarsAdjustmentReportTest.xml");
                report.FileName = file;
                report.Save(false);
                XmlDocument saved = new XmlDocument();
                saved.Load(file);
                // The file is deleted before the assertion, so a failing check leaves no report
                // behind in the temporary folder.
                File.Delete(file);
                Assert.Equal("22.50 °C", saved.SelectSingleNode("mainreport/servicereport1/adjustmentsdone/adjustment[@type='Internal']/starttemp").InnerText);
            }
        }
    }
}
