/*
 * Holds the readings and derived deviations of a comparator eccentricity test and turns them into
 * statistics, a pass verdict and formatted strings. Readings sit in the base WeightValues, with
 * centre readings at even indexes and off-centre readings at odd ones. The test fills Difference
 * through PrepForRecalculation and AddDeviationValue, and each statistic is computed from
 * Difference whenever it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests
{
    public class ComparatorEccentricityTestResult : TestResult
    {
        /// <summary>
        /// Deviations of each off-centre reading from its neighbouring centre readings, in position
        /// order. The list is recreated only when it is found null.
        /// </summary>
        private List<double> difference;
        public List<double> Difference
        {
            get
            {
                return difference;
            }
        }

        /// <summary>
        /// Absolute value of what Utilities.GetMaximum returns with its flag set; Passed compares
        /// this against the tolerance.
        /// </summary>
        public double MaxDifference
        {
            get
            {
                return Math.Abs(Utilities.GetMaximum(Difference.ToArray(),true));
            }
        }

        public override double Maximum
        {
            get
            {
                return Utilities.GetMaximum(Difference.ToArray(), false);
            }
        }

        public override double Minimum
        {
            get
            {
                return Utilities.GetMinimum(Difference.ToArray(), false);
            }
        }

        public string Balance { get; set; }
        public override double Mean
        {
            get
            {
                // Averaged over Difference.Count entries and rounded to one decimal beyond NER,
                // matching GetMeanAsString.
                return RoundToNERPlusOne(Statistics.Average(Difference.ToArray(), Difference.Count));
            }
        }

        public override bool Passed
        {
            get
            {
                // Recomputed on every read from the current deviations and tolerance.
                return TestParameters.Tolerance >= MaxDifference;
            }
        }

        public Weight ReferenceWeight { get; set; }

        public ComparatorEccentricityState State { get; set; }

        public ComparatorEccentricityTestResult()
        {
            base.TestParameters = new TestParameters();
            difference = new List<double>();
        }

        /// <summary>
        /// Empties Difference before a rebuild, creating the list if it is null.
        /// </summary>
        public void PrepForRecalculation()
        {
            if (difference == null)
            {
                difference = new List<double>();
            }
            else
            {
                difference.Clear();
            }
        }

        /// <summary>
        /// Maps a centre index to the reading at twice that index, so 0 is Center1 and 1 is
        /// Center2. A negative index, or one not yet recorded, yields null.
        /// </summary>
        public Weight GetReadingA(int index)
        {
            if (index > -1)
            {
                index *= 2;
                if (base.WeightValues.Count > index)
                {
                    return base.WeightValues[index];
                }
            }
            return null;
        }

        /// <summary>
        /// Maps a pair index to the off-centre reading at 2 * index + 1, so 0 is First and 3 is
        /// Fourth. A negative index, or one not yet recorded, gives null.
        /// </summary>
        public Weight GetReadingB(int index)
        {
            if (index > -1)
            {
                index = index * 2 + 1;
                if (base.WeightValues.Count > index)
                {
                    return base.WeightValues[index];
                }
            }
            return null;
        }

        public int StabilizationTime { get; set; }

        public string GetMeanAsString()
        {
            return Statistics.Format(this.Mean, this.NER + 1) + " " + base.Unit.ToString();
        }

        public string GetMinimumAsString()
        {
            return Statistics.Format(this.Minimum, this.NER) + " " + base.Unit.ToString();
        }

        public string GetMaximumAsString()
        {
            return Statistics.Format(this.Maximum, this.NER) + " " + base.Unit.ToString();
        }

        public string GetDifferenceAsString(int index)
        {
            // The list indexer throws if index is past the deviations computed so far.
            return Statistics.Format(this.Difference[index], this.NER);
        }

        public string GetSpecificationAsString()
        {
            // The tolerance is shown with its own number of decimal places rather than NER.
            return Statistics.Format(this.TestParameters.Tolerance, PRIRONOR.DevicePackage.Kernel.Utilities.GetNumberOfDecimalPlaces(TestParameters.Tolerance));
        }

        public string GetMaxDifferenceAsString()
        {
            return Statistics.Format(this.MaxDifference, NER) + " " + base.Unit.ToString();
        }

        public void AddDeviationValue(double value)
        {
            if (difference == null)
            {
                difference = new List<double>();
            }
            difference.Add(value);
        }
    }
}
