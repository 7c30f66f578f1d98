/*
 * Holds the data of one ABA repeatability run: readings stored interleaved in WeightValues (A at
 * even indices, B at odd), the B-minus-mean-of-A differences, and the running standard deviations
 * the test rebuilds after each change. Statistics and string forms are computed on demand from
 * these lists, so they always reflect the latest rebuild.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using System;
using System.Collections.Generic;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    public class ComparatorRepeatabilityABATestResult : TestResult
    {
        #region Declarations

        /// <summary>
        /// One entry per completed A-B-A weighing, rounded to NER digits by the test.
        /// </summary>
        private List<Double> difference;
        /// <summary>
        /// Entry k is the standard deviation of the first k+2 differences, so only the last one
        /// describes the whole run.
        /// </summary>
        private List<Double> stddevDifference;

        #endregion

        #region Properties
        public List<Double> Difference
        {
            get
            {
                return difference;
            }
        }
        public String Balance { get; set; }
        /// <summary>
        /// Average of the differences, rounded through RoundToPrecisionPlusOne; no readings are
        /// read directly.
        /// </summary>
        public override Double Mean
        {
            get
            {
                return this.RoundToPrecisionPlusOne(Statistics.Average(this.Difference.ToArray(), this.Difference.Count));
            }
        }
        public override Double Minimum
        {
            get
            {
                return Utilities.GetMinimum(this.Difference.ToArray(), false);
            }
        }
        public override Double Maximum
        {
            get
            {
                return Utilities.GetMaximum(this.Difference.ToArray(), false);
            }
        }
        /// <summary>
        /// Latest running standard deviation, or 0.0 while fewer than two differences exist.
        /// </summary>
        public Double StdDeviation
        {
            get
            {
                if (this.stddevDifference.Count > 0)
                {
                    return this.stddevDifference[this.stddevDifference.Count - 1];
                }

                return 0.0;
            }
        }
        public Weight ReferenceWeight { get; set; }
        public ComparatorRepeatabilityABAState State { get; set; }
        public List<Double> StdDevDifference
        {
            get
            {
                return this.stddevDifference;
            }
        }
        public String DisplayUnit { get; set; }

        public Int32 AsFoundAsLeft { get; set; }

        public Int32 StabilizationTime { get; set; }

        public Double TargetRepeatabilityDifferential { get; set; }

        public Double TargetRepeatabilityAbsolute { get; set; }

        public Int32 NumberOfWeighings { get; set; }

        #endregion

        #region Constructor

        public ComparatorRepeatabilityABATestResult() : base()
        {
            this.difference = new List<Double>();
            this.stddevDifference = new List<Double>();
            this.TestParameters = new TestParameters();
            // -1 marks precision as unknown until the first valid reading sets it.
            this.Precision = -1;
            TimeStamps = new List<DateTime>();
        }

        #endregion

        #region Public

        /// <summary>
        /// Clears only the derived lists; readings and timestamps stay, so the test can rebuild
        /// from them.
        /// </summary>
        public void PrepForRecalculation()
        {
            this.difference.Clear();
            this.stddevDifference.Clear();
        }

        /// <summary>
        /// Reading A of weighing index is WeightValues[2 * index], e.g. index 2 gives element 4; a
        /// negative index or one past the stored readings returns null.
        /// </summary>
        public Weight GetReadingA(Int32 index)
        {
            if (index > -1)
            {
                index *= 2;

                if (this.WeightValues.Count > index)
                {
                    return this.WeightValues[index];
                }


            }
            return null;
        }

        /// <summary>
        /// Reading B of weighing index is WeightValues[2 * index + 1], e.g. index 2 gives element
        /// 5; null when negative or not yet taken.
        /// </summary>
        public Weight GetReadingB(Int32 index)
        {
            if (index > -1)
            {
                index *= 2;
                index += 1;

                if (this.WeightValues.Count > index)
                {
                    return this.WeightValues[index];
                }

            }

            return null;
        }

        public String GetMeanAsString()
        {
            return this.GetMeanAsString(true);
        }

        /// <summary>
        /// Mean and standard deviation use NER + 1 decimals, one more than minimum and maximum; the
        /// unit is appended only when asked and when one is set.
        /// </summary>
        public String GetMeanAsString(Boolean withUnit)
        {
            String mean = Statistics.Format(this.Mean, this.NER + 1);

            if (withUnit && this.TestParameters.Unit != null)
            {
                mean += " " + this.TestParameters.Unit.ToString();
            }

            return mean;
        }

        public String GetMinimumAsString()
        {
            return this.GetMinimumAsString(true);
        }

        /// <summary>
        /// Minimum and maximum use NER decimals, the same rounding as the stored differences.
        /// </summary>
        public String GetMinimumAsString(Boolean withUnit)
        {
            String min = Statistics.Format(this.Minimum, this.NER);

            if (withUnit && this.TestParameters.Unit != null)
            {
                min += " " + this.TestParameters.Unit.ToString();
            }

            return min;
        }

        public String GetMaximumAsString()
        {
            return this.GetMaximumAsString(true);
        }

        public String GetMaximumAsString(Boolean withUnit)
        {
            String max = Statistics.Format(this.Maximum, this.NER);

            if (withUnit && this.TestParameters.Unit != null)
            {
                max += " " + this.TestParameters.Unit.ToString();
            }

            return max;
        }
        public String GetStdDeviationAsString()
        {
            return this.GetStdDeviationAsString(true);
        }
        public String GetStdDeviationAsString(Boolean withUnit)
        {
            String stdDev = Statistics.Format(this.StdDeviation, this.NER + 1);

            if (withUnit && this.TestParameters.Unit != null)
            {
                stdDev += " " + this.TestParameters.Unit.ToString();
            }

            return stdDev;
        }

        /// <summary>
        /// The target keeps as many decimals as it was entered with rather than following the
        /// reading precision.
        /// </summary>
        public String GetTargetAsString(Boolean withUnit)
        {
            String target = Statistics.Format(this.TargetRepeatabilityDifferential, Utilities.GetNumberOfDecimalPlaces(this.TargetRepeatabilityDifferential));

            if (withUnit && this.TestParameters.Unit != null)
            {
                target += " " + this.TestParameters.Unit.ToString();
            }

            return target;
        }        

        #endregion
    }
}
