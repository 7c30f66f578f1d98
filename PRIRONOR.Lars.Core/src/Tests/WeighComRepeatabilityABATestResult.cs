/*
 * Holds the data and statistics of an A-B-A repeatability run: the raw readings in the inherited
 * WeightValues, one difference per completed A-B-A triple, and the running standard deviation of
 * those differences. GetReadingA and GetReadingB map a triple index onto the alternating reading
 * list. Mean, Minimum, Maximum and StdDeviation summarize the differences, and the string methods
 * format them with one decimal more than the balance precision. The test empties the derived lists
 * with PrepForRecalculation before refilling them.
 */
using System;
using System.Collections.Generic;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests
{
    public class WeighComRepeatabilityABATestResult : TestResult {
        List<double> difference;
        List<double> stddevDifference;
        List<double> stddevAbsolute;

        /// <summary>
        /// One entry per completed A-B-A triple, each rounded by the test to Precision + 1
        /// decimals.
        /// </summary>
        public List<double> Difference {
            get {
                return difference;
            }
        }

        public string Balance {
            get;
            set;
        }

        /// <summary>
        /// Mean, Minimum and Maximum describe the differences, not the raw readings.
        /// </summary>
        public override double Mean {
            get {
                return RoundToPrecisionPlusOne(PRIRONOR.DevicePackage.Kernel.Statistics.Average(Difference.ToArray(), Difference.Count));
            }
        }

        public override double Minimum {
            get {
                return Utilities.GetMinimum(Difference.ToArray(), false);
            }
        }

        public override double Maximum {
            get {
                return Utilities.GetMaximum(Difference.ToArray(), false);
            }
        }

        /// <summary>
        /// Returns the last running value, which is the standard deviation of all differences so
        /// far; it stays 0 until two differences exist.
        /// </summary>
        public double StdDeviation {
            get {
                if (stddevDifference.Count > 0)
                    return stddevDifference[stddevDifference.Count - 1];
                else
                    return 0;
            }
        }

        public Weight ReferenceWeight {
            get;
            set;
        }

        public WeighComRepeatabilityABAState State {
            get;
            set;
        }

        public List<double> StdDevDifference {
            get {
                return stddevDifference;
            }
        }

        public List<double> StdDevAbsolute {
            get {
                return stddevAbsolute;
            }
        }

        public string DisplayUnit {
            get;
            set;
        }

        public WeighComRepeatabilityABATestResult() {
            this.difference = new List<double>();
            this.stddevDifference = new List<double>();
            this.stddevAbsolute = new List<double>();
            this.TestParameters = new TestParameters();
            // -1 means the precision is not yet known; the test replaces it with the first valid
            // reading's precision.
            this.Precision = -1;
            this.TimeStamps = new List<DateTime>();
        }

        public void PrepForRecalculation() {
            this.difference.Clear();
            this.stddevDifference.Clear();
            this.stddevAbsolute.Clear();
        }

        /// <summary>
        /// Readings alternate A,B,A,B,..., so the A of triple n sits at 2n; e.g. index 2 gives
        /// position 4. A negative index or a position past the end returns null, which the test
        /// uses to skip incomplete triples.
        /// </summary>
        public Weight GetReadingA(int index) {
            if (index > -1) {
                index *= 2;
                if (WeightValues.Count > index) {
                    return WeightValues[index];
                }
            }
            return null;
        }

        /// <summary>
        /// The B of triple n sits at 2n + 1; e.g. index 2 gives position 5.
        /// </summary>
        public Weight GetReadingB(int index) {
            if (index > -1) {
                index = (index * 2) + 1;
                if (WeightValues.Count > index) {
                    return WeightValues[index];
                }
            }
            return null;
        }

        public int StabilizationTime {
            get;
            set;
        }

        public double TargetRepeatabilityDifferential {
            get;
            set;
        }

        public double TargetRepeatabilityAbsolute {
            get;
            set;
        }

        public double NominalWeight {
            get;
            set;
        }

        public int NumberOfWeighings {
            get;
            set;
        }

        public string GetMeanAsString() {
            return GetMeanAsString(true);
        }

        /// <summary>
        /// Formats to Precision + 1 decimals; the unit is appended only when requested and
        /// TestParameters.Unit is set.
        /// </summary>
        public string GetMeanAsString(bool withUnit) {
            string ret = PRIRONOR.DevicePackage.Kernel.Statistics.Format(Mean, Precision + 1);
            if (withUnit && TestParameters.Unit != null)
                ret += " " + TestParameters.Unit.ToString();
            return ret;
        }

        public string GetMinimumAsString() {
            return GetMinimumAsString(true);
        }

        public string GetMinimumAsString(bool withUnit) {
            string ret = PRIRONOR.DevicePackage.Kernel.Statistics.Format(Minimum, Precision + 1);
            if (withUnit && TestParameters.Unit != null)
                ret += " " + TestParameters.Unit.ToString();
            return ret;
        }

        /// <summary>
        /// Unlike the other parameterless overloads it formats directly, but it also appends the
        /// unit whenever one is set.
        /// </summary>
        public string GetMaximumAsString() {
            if (TestParameters.Unit != null) {
                return PRIRONOR.DevicePackage.Kernel.Statistics.Format(Maximum, Precision + 1) + " " + TestParameters.Unit.ToString();
            }
            return PRIRONOR.DevicePackage.Kernel.Statistics.Format(Maximum, Precision + 1);
        }

        public string GetMaximumAsString(bool withUnit) {
            string ret = PRIRONOR.DevicePackage.Kernel.Statistics.Format(Maximum, Precision + 1);
            if (withUnit && TestParameters.Unit != null)
                ret += " " + TestParameters.Unit.ToString();
            return ret;
        }

        public string GetStdDeviationAsString() {
            return GetStdDeviationAsString(true);
        }

        public string GetStdDeviationAsString(bool withUnit) {
            string ret = PRIRONOR.DevicePackage.Kernel.Statistics.Format(StdDeviation, Precision + 1);
            if (withUnit && TestParameters.Unit != null)
                ret += " " + TestParameters.Unit.ToString();
            return ret;
        }

        /// <summary>
        /// The index must lie within Difference, since the list indexer throws otherwise.
        /// </summary>
        public string GetDifferenceAsString(int index) {
            return PRIRONOR.DevicePackage.Kernel.Statistics.Format(Difference[index], Precision + 1);
        }

        /// <summary>
        /// Uses the target's own number of decimal places instead of the balance precision.
        /// </summary>
        public string GetTargetAsString(bool withUnit) {
            string ret = PRIRONOR.DevicePackage.Kernel.Statistics.Format(TargetRepeatabilityDifferential, Utilities.GetNumberOfDecimalPlaces(TargetRepeatabilityDifferential));
            if (withUnit && TestParameters.Unit != null)
                ret += " " + TestParameters.Unit.ToString();
            return ret;
        }
    }
}
