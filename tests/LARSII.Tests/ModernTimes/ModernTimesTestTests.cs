/*
 * Runs ModernTimesTest.Instance, and in one test the lower CInMotionService directly, against the
 * simulated autosampler on COM7, checking diagnostics, the rack drive test and the one-wire pump
 * test, and against COM3, where no autosampler answers. Each test opens its own connection;
 * Dispose disconnects after every test, including the one whose connect failed, so the singleton
 * starts the next test closed.
 */
using System;
using System.Data;
using System.Linq;
using DeviceAdapter;
using inMotionService;
using PRIRONOR.ModernTimes;
using Xunit;

namespace LARSII.Tests.ModernTimes
{
    /// <summary>Runs ModernTimesTest against the simulated autosampler (stubs/Autosampler) on COM7.</summary>
    [Collection("DSM agent")]
    public class ModernTimesTestTests : IDisposable
    {
        public ModernTimesTestTests()
        {
            Module1.ComPort = "COM7";
        }

        public void Dispose()
        {
            ModernTimesTest.Instance.DisconnectUSB();
        }

        [Fact]
        public void DiagnosticsReportTheDriversAndOptionsOfTheConnectedAutosampler()
        {
            Assert.True(ModernTimesTest.Instance.ConnectUSB("COM7"));
            // Connecting records the port it opened in COMPort.
            Assert.Equal("COM7", ModernTimesTest.Instance.COMPort);

            Assert.True(ModernTimesTest.Instance.RunDiagnostics());
            InMotionDiagnosticsResults result = ModernTimesTest.Instance.DiagnosticsResult;
            // These drivers, boards and counts are what the simulated autosampler reports once
            // diagnostics have run.
            Assert.True(result.L6470_X_available && result.L6470_Z2_available && result.PCA9575_Y1_available);
            Assert.True(result.functionOptionBoard1_available);
            Assert.True(result.dataOptionBoard_available);
            Assert.Equal(2u, result.nrOfPumps);
            Assert.Equal(2u, result.nrOfStirrers);
            Assert.True(result.towerAType.towerAvailable);
        }

        [Fact]
        public void RackDriveTestPassesWhenTheRackReachesEachPositionAndTheHomeSensorSwitches()
        {
            // The Win32 device path form of the port name must connect as well; no diagnostics run
            // before DoTest in this test.
            Assert.True(ModernTimesTest.Instance.ConnectUSB(@"\\.\COM7"));

            Assert.True(ModernTimesTest.Instance.DoTest(ModernTimesTestType.RackDrive));
            ModernTimesTestResult result = ModernTimesTest.Instance.GetResultTableForTest(ModernTimesTestType.RackDrive, false, 0);

            Assert.True(result.passed, ModernTimesTest.Instance.FormatInMotionError(ModernTimesTest.Instance.RackDriveResult.error));
            // Five rows are expected, each with "Yes" in its fourth column (index 3).
            Assert.Equal(5, result.table.Rows.Count);
            Assert.All(result.table.Rows.Cast<DataRow>(), row => Assert.Equal("Yes", row[3]));
            // The rack drive result must also record 1000 as pos2.
            Assert.Equal(1000, ModernTimesTest.Instance.RackDriveResult.pos2);
        }

        [Fact]
        public void PumpTestPutsTheOneWireTypesOfThePumpAndItsStirrerBack()
        {
            // A separate CInMotionService rather than the singleton, so this test owns its
            // connection and the finally block closes it even when an assertion throws.
            CInMotionService inMotion = new CInMotionService();
            Assert.True(inMotion.connect("COM7"));
            try
            {
                inMotion.pumpTestSingle(EInMotionPumpTestMode.EInMotionPumpTestMode_OneWire, EInMotionPump.eInMotionPump_Pump1);

                // After the one-wire test of pump 1, its channel must report the SPR type and
                // stirrer 1 the magnetic stirrer type again.
                Assert.Equal(EModernTimes_ChannelType.eModernTimes_ChannelTypeSpr, inMotion.getChannelType(EModernTimes_Channel.eModernTimes_ChannelPump1a));
                Assert.Equal(EModernTimes_ChannelType.eModernTimes_ChannelTypeMagneticStirrer, inMotion.getChannelType(EModernTimes_Channel.eModernTimes_ChannelStirrer1));
            }
            finally
            {
                inMotion.disconnect();
            }
        }

        [Fact]
        public void WithoutAnAutosamplerOnThePortNothingConnectsAndTheTestsFail()
        {
            // COM3 has no autosampler, so connecting fails and diagnostics cannot run.
            Assert.False(ModernTimesTest.Instance.ConnectUSB("COM3"));

            Assert.False(ModernTimesTest.Instance.RunDiagnostics());
            // The return of DoTest is ignored; the failure is read from the result table and from
            // RackDriveResult.error, which must carry NoConnection.
            ModernTimesTest.Instance.DoTest(ModernTimesTestType.RackDrive);
            Assert.False(ModernTimesTest.Instance.GetResultTableForTest(ModernTimesTestType.RackDrive, false, 0).passed);
            Assert.Equal((uint) EInMotionErrorCode.eInMotionErrorCode_NoConnection, ModernTimesTest.Instance.RackDriveResult.error.errorCode);
        }
    }
}
