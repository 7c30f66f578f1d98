using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// Comparator linearity TestResult.
    /// </summary>
    public class ComparatorLinearityTestResult : TestResult
    {
        #region Instance Variables

        /// <summary>
        /// Preload steps.
        /// </summary>
        private Weight[] preloadstep;

        /// <summary>
        /// Reference Weights.
        /// </summary>
        private Weight[] testWeight;

        #endregion

        #region Properties

        /// <summary>
        /// Preload steps.
        /// </summary>
        public Weight[] PreloadStep
        {
            get { return preloadstep; }
        }

        /// <summary>
        /// Reference Weights.
        /// </summary>
        public Weight[] TestWeights
        {
            get { return testWeight; }
        }

        /// <summary>
        /// Holds one entry per complete triple, in load-step order.
        /// </summary>
        private List<Double> difference;

        /// <summary>
        /// Difference values.
        /// </summary>
        public List<Double> Difference
        {
            get { return difference; }
        }

        /// <summary>
        /// Holds the cumulative sum of MeanCorrectedDifference, index for index.
        /// </summary>
        private List<Double> deviation;

        /// <summary>
        /// Deviation values.
        /// </summary>
        public List<Double> Deviation
        {
            get { return deviation; }
        }

        private List<Double> meanCorrectedDifference;

        /// <summary>
        /// Mean corrected difference values.
        /// </summary>
        public List<Double> MeanCorrectedDifference
        {
            get { return meanCorrectedDifference; }
        }

        /// <summary>
        /// Mean of difference values.
        /// </summary>
        public Double MeanOfDifference
        { 
            get
            {
                // This is recalculated on every access from the current Difference list.
                return RoundToNERPlusOne(Utilities.Average(Difference.ToArray(), NER + 1));
            }
        }

        /// <summary>
        /// Determines the deviation within the parameters of linearity.
        /// For example, the deviation should always be between plus and minus specification (e.g. 0.6 mg).
        /// </summary>
        public Double LinearityDeviation
        {
            get
            {
                // The absolute value of the maximum Deviation returned by Utilities.GetMaximum.
                // Recalculate compares this against ManufacturerSpecification.
                return Math.Abs(Utilities.GetMaximum(Deviation.ToArray(), true));
            }
        }

        #endregion

        #region TestResult Overrides

        /// <summary>
        /// Gets or sets whether the linearity test has passed.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the linearity deviation is within the specification; otherwise, <c>false</c>.
        /// </returns>
        public override Boolean Passed { get; set; }

        #endregion

        /// <summary>
        /// Gets or sets the balance.
        /// </summary>
        /// <value>
        /// The balance.
        /// </value>
        public String Balance { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public ComparatorLinearityState State { get; set; }

        /// <summary>
        /// Gets or sets the display unit.
        /// </summary>
        /// <value>
        /// The display unit.
        /// </value>
        public String DisplayUnit { get; set; }


        public Double ManufacturerSpecification { get; set; }

        /// <summary>
        /// Number Of Test Weighings
        /// </summary>
        public Int32 NumberOfWeighings { get; set; }

        // Stabilization time in seconds
        public Int32 StabilizationTime { get; set; }

        /// <summary>
        /// Reading displayed - also this determines if view is from 
        /// editor or reading the test.
        /// </summary>
        public Int32 AsFoundAsLeft { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        public ComparatorLinearityTestResult()
        {
            difference = new List<Double>();
            deviation = new List<double>();
            meanCorrectedDifference = new List<double>();
            // There is room for at most 10 load steps. SetParameter writes into these arrays
            // without a bounds check.
            testWeight = new Weight[10];
            preloadstep = new Weight[10];
            
            this.TestParameters = new TestParameters();
            // -1 marks precision as unset until the first valid weighing.
            Precision = -1;
            TimeStamps = new List<System.DateTime>();
        }

        /// <summary>
        /// Preps for recalculation.
        /// </summary>
        /// <returns></returns>
        public void PrepForRecalculation()
        {
            difference.Clear();
            deviation.Clear();
            meanCorrectedDifference.Clear();
        }

        public Weight GetReadingA(Int32 index)
        {
            if (index > -1)
            {
                index = (index * 2);

                if (WeightValues.Count > index)
                {
                    return WeightValues[index];
                }
            }

            return null;
        }

        /// <summary>
        /// The index maps to entry 2·index+1 of WeightValues, and null is returned when it is out
        /// of range.
        /// </summary>
        public Weight GetReadingB(Int32 index)
        {
            if (index > -1)
            {
                index = (index * 2) + 1;

                if (WeightValues.Count > index)
                {
                    return WeightValues[index];
                }
            }

            return null;
        }

        public String GetSpecificationAsString()
        {
            return Statistics.Format(ManufacturerSpecification, Utilities.GetNumberOfDecimalPlaces(ManufacturerSpecification));
        }

        public String GetMeanOfDifferenceAsString()
        {
            // This uses Statistics.Average, while MeanOfDifference uses Utilities.Average, so the
            // two are computed separately.
            return Statistics.Format(Statistics.Average(Difference.ToArray(), Difference.Count), NER + 1);
        }

        public String GetDeviationAsString(Int32 index)
        {
            // The index must be less than Deviation.Count, or the list throws.
            return Statistics.Format(deviation[index], NER + 1);
        }

        public String GetLinearityDeviationAsString(Boolean withUnit)
        {
            String sResult = Statistics.Format(LinearityDeviation, NER + 1);
            if (withUnit)
                sResult = sResult + " " + TestParameters.Unit.ToString();

            return sResult;
        }
    }
}
