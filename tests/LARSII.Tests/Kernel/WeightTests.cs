/*
 * Checks how Weight parses a balance reply, converts units and subtracts, and how Statistics
 * averages, takes the standard deviation and formats.
 */
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using Xunit;

namespace LARSII.Tests.Kernel
{
    public class WeightTests
    {
        [Fact]
        public void ParseTakesValueUnitAndPrecisionFromTheReply()
        {
            Weight w = Weight.Parse("12.50 kg");

            Assert.Equal(12.5, w.Value);
            Assert.Same(Unit.Kilogram, w.Unit);
            // Precision counts the decimals in the reply, 2 for 12.50, and ToString keeps the
            // trailing zero.
            Assert.Equal(2, w.Precision);
            Assert.Equal("12.50 kg", w.ToString());
        }

        [Fact]
        public void ChangeToGramKeepsTheDecimalsOfTheReading()
        {
            Weight w = Weight.Parse("123.4 mg");

            Assert.True(w.ChangeToUnit(Unit.Gram));
            // Going from mg to g shifts three places, so one decimal becomes four: 123.4 mg is
            // 0.1234 g.
            Assert.Equal("0.1234 g", w.ToString());
        }

        [Fact]
        public void DifferenceKeepsTheLeftUnit()
        {
            Weight d = new Weight(100.02, Unit.Gram) - new Weight(99.98, Unit.Gram);

            // Compared to 10 places because 100.02 - 99.98 in double is not exactly 0.04.
            Assert.Equal(0.04, d.Value, 10);
            Assert.Same(Unit.Gram, d.Unit);
        }

        [Fact]
        public void StandardDeviationUsesTheSampleForm()
        {
            double[] readings = { 10.0, 10.2, 9.8, 10.0 };

            Assert.Equal(10.0, Statistics.Average(readings, 4), 10);
            // The deviations 0, 0.2, -0.2 and 0 square to a sum of 0.08; 0.08 / (4 - 1) =
            // 0.026667, whose root is 0.163299, whereas dividing by 4 would give 0.141421.
            Assert.Equal(0.163299, Statistics.Stdev(readings, 4), 5);
            Assert.Equal("10.000", Statistics.Format(10.0, 3));
        }
    }
}
