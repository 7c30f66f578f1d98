/*
 * Checks the minimum weighing settings: the dual-range limit per tare group, the USP41 accuracy
 * factor, parsing of typed tare text and cloning of the USP41 settings. Each test builds its
 * settings in code and needs no device.
 */
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using Xunit;

namespace LARSII.Tests.LarsCore
{
    public class MinWeighSettingsTests
    {
        [Fact]
        public void DualRangeLimitIsFourTenthsOfTheRangeTheLoadFallsIn()
        {
            // Both tare groups share the same dual-range balance data; only the tare differs.
            MinWeighSettings settings = new MinWeighSettings(true);
            settings.Unit = Unit.Gram;
            settings.MinWeighBalanceData.RangeType = RangeType.DualRange;
            settings.MinWeighBalanceData.MaxCapacity2 = 50m;
            settings.MinWeighBalanceData.Repeatability1 = 0.01m;
            settings.MinWeighBalanceData.Repeatability2 = 0.001m;
            settings.SetMinWeighValue(TareGroup.Tare1, 15);
            settings.SetTareValue(TareGroup.Tare1, 40);
            settings.SetMinWeighValue(TareGroup.Tare2, 15);
            settings.SetTareValue(TareGroup.Tare2, 10);

            // 40 g + 15 g is above MaxCapacity2: the first range, 0.4 x 0.01 g.
            Assert.Equal(0.004, settings.GetPoint4dBasedOnRangeType(TareGroup.Tare1), 10);
            Assert.Equal(2, settings.GetResolutionForTareAndMinWeight(TareGroup.Tare1));
            // 10 g + 15 g = 25 g stays within MaxCapacity2 of 50 g, so the second range applies:
            // 0.4 x 0.001 g = 0.0004 g.
            Assert.Equal(0.0004, settings.GetPoint4dBasedOnRangeType(TareGroup.Tare2), 10);
            // The decimals follow the chosen range's repeatability: 2 for 0.01 g, 3 for 0.001 g.
            Assert.Equal(3, settings.GetResolutionForTareAndMinWeight(TareGroup.Tare2));
        }

        [Fact]
        public void Usp41FactorIsZeroWhenOnlyTheSmallestNetWeightIsSet()
        {
            USP41TareStatistics statistics = new USP41TareStatistics();
            statistics.SmallestNetWeight = 10;

            // The certificate writes this value as the USP accuracy.
            Assert.Equal(0d, statistics.GetUSPFactor());
        }

        [Fact]
        public void Usp41TareTextWithoutIntegerPartIsStored()
        {
            USP41MinWeighSettings settings = new USP41MinWeighSettings(true);

            // Typed into the tare field of the settings page.
            settings.TareValue1AsString = ".5";
            Assert.Equal(0.5, settings.TareValue1);
            settings.TareValue1AsString = ",5";
            // A comma-led text sets the tare to 0 rather than keeping the earlier 0.5.
            Assert.Equal(0d, settings.TareValue1);
        }

        [Fact]
        public void Usp41CloneKeepsTheNotesTerminalAndTestSettings()
        {
            // Each tare test takes a clone of the settings as they were when it started.
            USP41MinWeighSettings settings = new USP41MinWeighSettings(true);
            settings.Notes = "Lab 2";
            settings.TerminalSerial = "T-100";
            settings.DoEccentricity = true;
            settings.EccentricityTestWeight = "100 g";
            settings.LinearityPoints = 5;

            // The clone must carry all five values set above.
            USP41MinWeighSettings clone = settings.Clone();
            Assert.Equal("Lab 2", clone.Notes);
            Assert.Equal("T-100", clone.TerminalSerial);
            Assert.True(clone.DoEccentricity);
            Assert.Equal("100 g", clone.EccentricityTestWeight);
            Assert.Equal(5, clone.LinearityPoints);
        }
    }
}
