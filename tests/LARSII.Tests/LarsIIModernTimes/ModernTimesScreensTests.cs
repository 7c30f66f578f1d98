/*
 * Drives the autosampler service screens (ModernTimesModule for the tower test,
 * ModernTimesAdjustGasFlow for gas flow) and the rack adjustment calls of the shared
 * ModernTimesTest.Instance against the simulated autosampler. The constructor connects and runs
 * diagnostics before every test, and Dispose disconnects and restores Module1.RackPresent, because
 * the singleton and Module1 are static and outlive each test. The "DSM agent" collection keeps
 * xUnit from running these tests in parallel with the other classes that use that state.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using inMotionService;
using LARSII.Language;
using LARSII.Modules;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.ModernTimes;
using Xunit;

namespace LARSII.Tests.LarsIIModernTimes
{
    /// <summary>
    /// The autosampler screens against the simulated autosampler (stubs/Autosampler) on COM7,
    /// connected and diagnosed as Read data does it.
    /// </summary>
    [Collection("DSM agent")]
    public class ModernTimesScreensTests : IDisposable
    {
        public ModernTimesScreensTests()
        {
            Module1.ComPort = "COM7";
            // Diagnostics need the open connection, so this order matters; a failure here fails
            // every test in the class before its body runs.
            Assert.True(ModernTimesTest.Instance.ConnectUSB("COM7"));
            Assert.True(ModernTimesTest.Instance.RunDiagnostics());
        }

        public void Dispose()
        {
            // Restored first so that a tower test that failed cannot leave the rack marked absent
            // for later tests.
            Module1.RackPresent = true;
            ModernTimesTest.Instance.DisconnectUSB();
        }

        [Fact]
        public void TowerTestWithTheRackRemovedShowsItsTableAndGoesIntoTheServiceReport()
        {
            ServiceReport report = LARSII.Tests.LarsII.ServiceReportTests.NewReport();

            Module1.RackPresent = false;
            ModernTimesModule module = new ModernTimesModule(ModernTimesTestType.Tower);
            ModernTimesTestResult result = module.RunTest(0);

            // The failure message formats the error of the first tower, so a failed run says why
            // the simulator refused.
            Assert.True(result.passed, ModernTimesTest.Instance.FormatInMotionError(ModernTimesTest.Instance.TowerResult[0].error));
            // Only the first four rows of the table are checked.
            Assert.Equal(new[] { "Yes", "Yes", "Yes", "Yes" }, result.table.Rows.Cast<DataRow>().Take(4).Select(row => (string)row["colPassed"]));

            ModernTimesFunction.AddTestResultToServiceReport(module.TestType, 0, result);
            string file = Path.Combine(Path.GetTempPath(), "LarsModernTimesReportTest.xml");
            report.FileName = file;
            report.Save(false);
            XmlDocument document = new XmlDocument();
            document.Load(file);
            // The file is deleted before the assertion, so it is removed even when the check
            // fails; "//value" matches a value element at any depth below EXT1TestTowerA.
            File.Delete(file);
            Assert.Equal("OK", document.SelectSingleNode("mainreport/servicereport1/moderntimesdrivestest/EXT1TestTowerA//value").InnerText);
        }

        [Fact]
        public void RackAdjustmentJoggedFromBeakerOneSavesTheStepsMoved()
        {
            // StartXYAdjustment must return an unset error before any jog is accepted.
            Assert.False(ModernTimesTest.Instance.StartXYAdjustment().isSet());
            for (int i = 0; i < 4; i++)
                Assert.False(ModernTimesTest.Instance.RackAdjustmentStep(false).error.isSet());

            InMotionError error = ModernTimesTest.Instance.SaveXYAdjustments();
            Assert.False(error.isSet(), ModernTimesTest.Instance.FormatInMotionError(error));
            // Four jogs from beaker one are expected to save 12 for RACK_CW.
            Assert.Equal(12, ModernTimesTest.Instance.GetMotorAdjustmentValue((uint)MTMechMotors.RACK_CW));
        }

        [Fact]
        public void GasFlowAdjustmentRefusesAWrongMeterReadingAndSavesTheGainOfBothPoints()
        {
            ModernTimesAdjustGasFlow module = new ModernTimesAdjustGasFlow();
            Assert.False(module.Start().isSet());

            // The meter must read close to the flow set (50 mL/min) before the point is taken.
            Assert.True(module.Apply(120f).isSet());
            // The refused reading leaves the module on step 1, so the next Apply retakes the first
            // point.
            Assert.Equal(1, module.Step);

            // The meter shows 48 and 209 where the autosampler's sensor reads 50 and 200: gain 161/150.
            Assert.False(module.Apply(48f).isSet());
            Assert.False(module.Apply(209f).isSet());
            Assert.False(module.Save().isSet());
            // Gain (209 − 48) / (200 − 50) = 161/150 ≈ 1.0733; the stored 1073 matches that times
            // 1000 with the fraction dropped.
            Assert.Equal(1073, ModernTimesTest.Instance.GetMotorAdjustmentValue((uint)EInMotionMotorId.eInMotionMotorId_GasAdjGain));
        }
    }
}
