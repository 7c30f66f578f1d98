using System;
using System.Collections.Generic;
using System.Linq;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using System.Reflection;
using System.ComponentModel;
using PRIRONOR.Lars.Core.Tests;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// Serializable along with the base class, so added fields become part of the stored result.
    /// </summary>
    [Serializable]
    public class ComparatorEccentricityTestResult : TestResult
    {
        #region Properties
        //--------------------------------------------------------
        public List<double> Difference
        {
            get { return difference; }
        }

        //---------------------------------------------------------
        /// <summary>
        /// Gets the abs value of the max deviation.
        /// </summary>
        public double MaxDifference
        {
            // The absolute value is taken, so Passed and the pass check in the test compare a
            // magnitude with the tolerance.
            get { return Math.Abs(Utilities.GetMaximum(this.Difference.ToArray(), true)); }
        }

        //---------------------------------------------------------
        /// <summary>
        /// Maximum
        /// </summary>
        public override double Maximum { get { return Utilities.GetMaximum(Difference.ToArray(), false); } }

        // --------------------------------------------------------
        /// <summary>
        /// Minimum
        /// </summary>
        public override double Minimum { get { return Utilities.GetMinimum(Difference.ToArray(), false); } }

        /// <summary>
        /// Gets or sets the balance string.
        /// </summary>
        /// <value>
        /// The balance.
        /// </value>
        public string Balance { get; set; }

        // --------------------------------------------------------
        /// <summary>
        /// Mean
        /// </summary>
        public override double Mean 
        {
            // The average of deviations is reported at NER + 1 decimals, the same rounding as each
            // deviation.
            get { return RoundToNERPlusOne(Statistics.Average(Difference.ToArray(), Difference.Count)); }
        }

        
        // --------------------------------------------------------
        /// <summary>
        /// Passed
        /// </summary>
        public override bool Passed
        {
            get 
            {
                // Computed on every read, so a tolerance change takes effect at once; the setter
                // value is ignored.
                return TestParameters.Tolerance >= MaxDifference;
            }
        }

        //---------------------------------------------------------
        /// <summary>
        /// Gets or sets the reference load.
        /// </summary>
        public Weight ReferenceWeight { get; set; }

        //---------------------------------------------------------
        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public ComparatorEccentricityState State { get; set; }

        //--------------------------------------------------------
        /// <summary>
        /// DisplayUnit
        /// </summary>
        public string DisplayUnit { get; set; }

        //--------------------------------------
        /// <summary>
        /// Duration in seconds the balance is allowed to be stable
        /// </summary>
        public int StabilizationTime { get; set; }
        /// <summary>
        /// As found/as left flag. 0: as left, 1: as found
        /// </summary>
        public int AsFoundAsLeft { get; set; }
        /// <summary>
        /// Flag to indicate if test pan is used
        /// </summary>
        public bool TestPanUsed { get; set; }
        /// <summary>
        /// Shape of test pan used
        /// </summary>
        public PanShapeEnum PanShapeUsed { get; set; }
        #endregion

        #region Attributes
        private List<double> difference;
        #endregion

        //---------------------------------------------------------
        /// <summary>
        /// Initialize Comparator Eccentricity Test Result
        /// </summary>
        public ComparatorEccentricityTestResult()
        {
            this.TestParameters = new TestParameters();
            this.difference = new List<double>();
            this.TimeStamps = new List<DateTime>();
        }

        //------------------------------------------------
        /// <summary>
        /// Preps the object for recalculation
        /// </summary>
        public void PrepForRecalculation()
        {
            // Clears in place, so references to the list held elsewhere stay valid but become
            // empty.
            if (this.difference != null)
            {
                this.difference.Clear();
            }
            else
            {
                this.difference = new List<double>();
            }
            
        }

        /// <summary>
        /// Get WeightValue A
        /// </summary>
        public Weight GetReadingA(int index)
        {
            // A negative index yields null, which the recalculation uses to skip its first
            // iteration.
            if (index > -1)
            {
                // Center readings sit at even positions: index 2 gives reading 4.
                index *= 2;
                if (this.WeightValues.Count > index)
                    return this.WeightValues[index];
            }
            return null;
        }
        /// <summary>
        /// Get WeightValue B
        /// </summary>
        public Weight GetReadingB(int index)
        {
            if (index > -1)
            {
                index *= 2;
                // Off-center readings sit at odd positions: index 2 gives reading 5.
                index += 1;
                if (this.WeightValues.Count > index)
                    return this.WeightValues[index];
            }
            return null;
        }


        //--------------------------------------------------------
        /// <summary>
        /// Gets the minimum as string.
        /// </summary>
        /// <returns>minimum difference value as a rounded value plus one (reported to user) + the unit used in test</returns>
        public string GetMinimumAsString()
        {
            return Statistics.Format(Minimum, Precision) + " " + Unit.ToString();
        }

        // --------------------------------------------------------
        /// <summary>
        /// Gets the maximum as string.
        /// </summary>
        /// <returns>maximum difference value as a rounded value plus one (reported to user) + the unit used in test</returns>
        public string GetMaximumAsString()
        {
            return Statistics.Format(Maximum, Precision) + " " + Unit.ToString();
        }
        //-----------------------------------------------------
        /// <summary>
        /// Gets the difference as string
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>an individual difference value as a rounded value plus one (reported to user)</returns>
        public string GetDifferenceAsString(int index)
        {
            // Individual deviations are shown with one more decimal than the precision.
            return Statistics.Format(this.Difference[index], Precision + 1);
        }
        //-----------------------------------------------------
        /// <summary>
        /// Gets the specification as string
        /// </summary>
        /// <returns>tolerance specification as a rounded value (reported to user)</returns>
        public string GetSpecificationAsString()
        {
            // The tolerance is shown with as many decimals as it has, so 0.0015 is not cut to
            // fewer places.
            return Statistics.Format(TestParameters.Tolerance, Utilities.GetNumberOfDecimalPlaces(TestParameters.Tolerance));
        }

        //--------------------------------------------------------
        /// <summary>
        /// Gets the maximum difference as string.
        /// </summary>
        /// <returns>maximum difference of <see cref="ComparatorEccentricityTestResult.MaxDifference"/> 
        /// as a rounded value plus one (reported to user) + the unit used in test</returns>
        public string GetMaxDifferenceAsString()
        {
            return Statistics.Format(MaxDifference, (Precision + 1)) + " " + Unit.ToString();
        }

        //------------------------------------------------
        /// <summary>
        /// Adds the deviation.
        /// </summary>
        /// <param name="value">The value.</param>
        public void AddDeviationValue(double value)
        {
            // Creates the list if it was never set, so adding does not depend on
            // PrepForRecalculation having run.
            if (this.difference == null)
                this.difference = new List<double>();
            this.difference.Add(value);
        }

        /// <summary>
        /// Get the description tag of the enum
        /// </summary>
        /// <param name="selectedShape">enum value</param>
        /// <returns>The description tag if described.</returns>
        public string GetDescriptionOfPanShape(PanShapeEnum selectedShape)
        {
            var enumValue = selectedShape;
            string _retVal = enumValue.ToString();
            // GetField is looked up by the name of the enum value.
            FieldInfo fieldInfo = enumValue.GetType().GetField(enumValue.ToString());
            DescriptionAttribute[] attributes = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
            // Values without a Description attribute fall back to their enum name.
            if (attributes.Length > 0)
            {
                _retVal = attributes[0].Description;
            }
            return _retVal;
        }
    }
}
