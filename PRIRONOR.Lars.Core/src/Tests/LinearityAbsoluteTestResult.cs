/*
 * Holds the data of one absolute linearity run: ten reference-weight steps, ten empty and ten
 * loaded readings, the step differences, and the mean-corrected differences and cumulative
 * deviations built from them. The summary values are computed on each read from the Deviation and
 * Difference lists, so they reflect the current samples.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests
{
    public class LinearityAbsoluteTestResult : TestResult
    {

        #region << Lowconnect Resources >>

        /// <summary>
        /// Each per-sample array has a fixed size of ten and is filled with Weight objects in the
        /// constructor, so callers can index any slot directly.
        /// </summary>
        Weight[] referenceWeight = new Weight[10];

        public Weight[] ReferenceWeight
        {
            get { return referenceWeight; }
        }

        #endregion

        Weight[] withoutRefWeight = new Weight[10];
        public Weight[] WithoutRefWeight
        {
            get { return withoutRefWeight; }
        }

        Weight[] withRefWeight = new Weight[10];
        public Weight[] WithRefWeight
        {
            get { return withRefWeight; }
        }

        List<double> difference = new List<double>();
        public List<double> Difference
        {
            get { return difference; }
        }

        List<double> deviation = new List<double>();
        public List<double> Deviation
        {
            get { return deviation; }
        }

        List<double> meanCorrectedDifference = new List<double>();
        public List<double> MeanCorrectedDifference
        {
            get { return meanCorrectedDifference; }
        }

        /// <summary>
        /// Absolute value of what Utilities.GetMaximum returns for the deviations, and the figure
        /// Passed compares the tolerance against.
        /// </summary>
        public double LinearityDeviation
        {
            get
            {
                return Math.Abs(Utilities.GetMaximum(Deviation.ToArray(), true));
            }
        }

        public double StdDeviation { get; set; }

        public override double Mean
        {
            get
            {
                // Averages the deviations with one more decimal than NER.
                return RoundToNERPlusOne( Utilities.Average (Deviation.ToArray(), NER + 1 ) );
            }
        }

        public double MeanOfDifference
        {
            get
            {
                return RoundToNERPlusOne(Utilities.Average(Difference.ToArray(), NER + 1));
            }
        }

        /// <summary>
        /// Counts completed samples, since the tests add one deviation per loaded reading.
        /// </summary>
        public int ActualNumberOfSamples
        {
            get
            {
                return deviation != null ? deviation.Count : 0;
            }
        }

        public LinearityAbsoluteTestState State { get; set; } // Logisk test state

        public int ParameterFlag { get; set; }

        public int MaxSamples { get; set; }

        public override bool Passed
        {
            get 
            {
                // A deviation equal to the tolerance still passes.
                return TestParameters.Tolerance >= LinearityDeviation;
            }
        }

        public string GetSpecificationAsString() // Specifikationen (Tolerance)
        {

            return Statistics.Format(TestParameters.Tolerance, Utilities.GetNumberOfDecimalPlaces(TestParameters.Tolerance));
            
        }

        public string GetSpecificationAsString(bool withUnit)
        {
            string s = GetSpecificationAsString();
            if (withUnit)
            {
                s += " " + Unit.Text;
            }

            return s;
        }

        public string GetMeanAsString()
        {
            return Statistics.Format(this.Mean, NER + 1) + " " + this.Unit.ToString(); 
        }

        public string GetMeanOfDifferenceAsString()
        {
            return Statistics.Format(this.MeanOfDifference, NER + 1) + " " + this.Unit.ToString(); 
        }

        /// <summary>
        /// index must be below ActualNumberOfSamples, or the list indexer throws.
        /// </summary>
        public string GetDeviationAsString(int index)
        {
            return Statistics.Format(deviation[index], NER + 1);
        }

        public string GetLinearityDeviationAsString()
        {
            return Statistics.Format(LinearityDeviation, NER + 1) + " " + this.Unit.ToString(); 
        }

        public LinearityAbsoluteTestResult()
        {
            // The linearity tests cast TestParameters to LinearityTestParameters, and that cast
            // holds because the object is created here.
            base.TestParameters = new LinearityTestParameters();
                
            for (int i = 0; i < 10; i++ )
            {
                referenceWeight[i] = new Weight();
            }

            for (int i = 0; i < 10; i++)
            {
                withoutRefWeight[i] = new Weight();
            }

            for (int i = 0; i < 10; i++)
            {
                withRefWeight[i] = new Weight();
            }

            // TimeStamps gets ten placeholder entries because the tests assign by index, which a
            // List allows only for existing elements.
            base.TimeStamps = new List<DateTime>(10);
            for (int i = 0; i < 10; i++)
            {
                base.TimeStamps.Add(new DateTime());
            }
        }
    }
}
