using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;

using System.Linq.Expressions;

namespace PRIRONOR.Lars.Core.Tests
{
    //-------------------------------------------------------------------------------
    /// <summary>
    /// Represents the result of a balance function
    /// </summary>
    [Serializable]
    public class TestResult : Result
    {
        #region Properties

        /// <summary>
        /// OperatingMode
        /// </summary>
        public enum OperatingMode
        {
            /// <summary>
            /// Unknown comes first so it is the default value of a new OperatingMode field.
            /// </summary>
            Unknown,
            Service,
            User,
        }

        /// <summary>
        /// StartDateTime
        /// </summary>
        public DateTime StartDateTime { get; set; }

        // --------------------------------------------------------------
        /// <summary>
        /// EndDateTime
        /// </summary>
        public DateTime EndDateTime { get; set; }

        // --------------------------------------------------------------
        /// <summary>
        /// Passed
        /// </summary>
        public virtual bool Passed { get; set; }

        // --------------------------------------------------------------
        /// <summary>
        /// Sets or gets the unit.
        /// </summary>
        public Unit Unit { get; set; }


        // --------------------------------------------------------------
        /// <summary>
        /// WeightValues
        /// </summary>
        public List<Weight> WeightValues { get { return this.weightValues; } }

        // --------------------------------------------------------------
        /// <summary>
        /// StartTemperature
        /// </summary>
        public string StartTemperature { get; set; }

        // --------------------------------------------------------------
        /// <summary>
        /// EndTemperature
        /// </summary>
        public string EndTemperature { get; set; }

        // --------------------------------------------------------------
        /// <summary>
        /// TimeStamps
        /// </summary>
        public List<DateTime> TimeStamps { get; set; }

        // --------------------------------------------------------------
        /// <summary>
        /// CurrentSampleIndex
        /// </summary>
        public int CurrentSampleIndex { get; set; }


        // --------------------------------------------------------------
        /// <summary>
        /// Sets or gets the number of samples.
        /// </summary>
        public int CurrentSample { get; set; }

        // --------------------------------------------------------------
        /// <summary>
        /// Precison
        /// </summary>
        private int precision;

        /// <summary>
        /// Precision starts at -1, meaning it is not yet known until a reading or a setting
        /// supplies it.
        /// </summary>
        public int Precision
        {
            get { return precision; }
            set { precision = value; }
        }

        // --------------------------------------------------------------
        /// <summary>
        /// NER
        /// </summary>
        public int NER { get; set; }

        // --------------------------------------------------------------
        /// <summary>
        /// TestParameters
        /// </summary>
        public TestParameters TestParameters { get; set; }


        // --------------------------------------------------------------
        /// <summary>
        /// Maximum
        /// </summary>
        public virtual double Maximum { get { return Utilities.GetMaximum(weightValues.ToArray(), false); } }

        // --------------------------------------------------------------
        /// <summary>
        /// Minimum
        /// </summary>
        public virtual double Minimum { get { return Utilities.GetMinimum(this.weightValues.ToArray(), false); } }

        // --------------------------------------------------------------
        /// <summary>
        /// Mean
        /// </summary>
        public virtual double Mean
        {
            get
            {
                double sum = 0;
                // Plain arithmetic mean of the stored readings; derived classes may override it.
                for (int index = 0; index < weightValues.Count; index++)
                {
                    sum += weightValues[index].Value;
                }
                // An empty list returns 0 rather than dividing by zero.
                if (weightValues.Count > 0)
                    return sum / weightValues.Count;
                else
                    return 0;
            }
        }

        // --------------------------------------------------------------
        /// <summary>
        /// Sets or gets a value indicating whether [test aborted].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [test aborted]; otherwise, <c>false</c>.
        /// </value>
        public bool TestAborted { get; set; }

        #endregion

        #region Attributes
        /// <summary>
        /// Created in the constructor and exposed without a setter, so callers change its contents
        /// but never replace the list.
        /// </summary>
        private List<Weight> weightValues = null;

        #endregion

        #region Methods

        // --------------------------------------------------------------
        /// <summary>
        /// Rounds to PrecisionPlusOne 
        /// </summary>
        /// <param name="input">input value</param>
        /// <returns>returns the rounded value based on the instrument
        /// resolution e.g., 1 kg at 0.01 g, will return 1.xyzw</returns>
        public double RoundToPrecisionPlusOne(double input)
        {
            // With precision 3 this rounds to 4 decimals, e.g. 1.23456 becomes 1.2346.
            return Utilities.Round(input, this.Precision + 1);
        }

        // --------------------------------------------------------------
        /// <summary>
        /// Rounds to Precision
        /// </summary>
        /// <param name="input">input value</param>
        /// <returns>returns the rounded value based on the instrument
        /// resolution e.g., 1 kg at 0.01 g, will return 1.xyz</returns>
        public double RoundToPrecision(double input)
        {
            // While Precision is still -1 this rounds to -1 decimals.
            return Utilities.Round(input, this.Precision);
        }

        // --------------------------------------------------------------
        /// <summary>
        /// RoundToNER 
        /// </summary>
        /// <param name="input">input value</param>
        /// <returns>returns the rounded value based on the instrument NER value
        /// e.g., 1 kg at 0.01 g, will return 1.xy</returns>
        public double RoundToNER(double input)
        {
            // NER may differ from Precision, e.g. on delta or dual-range models.
            return Utilities.Round(input, this.NER);
        }

        // --------------------------------------------------------------
        /// <summary>
        /// RoundToNERMinusOne 
        /// </summary>
        /// <param name="input">input value</param>
        /// <returns>returns the rounded value based on the instrument NER value
        /// e.g., 1 kg at 0.01 g, will return 1.x</returns>
        public double RoundToNERMinusOne(double input)
        {
            // With NER 2 this rounds to 1 decimal, e.g. 1.26 becomes 1.3.
            return Utilities.Round(input, this.NER - 1);
        }

        // --------------------------------------------------------------
        /// <summary>
        /// RoundToNERPlusOne 
        /// </summary>
        /// <param name="input">input value</param>
        /// <returns>returns the rounded value based on the instrument NER value
        /// e.g., 1 kg at 0.01 g, will return 1.xyzw</returns>
        public double RoundToNERPlusOne(double input)
        {
            // Deviations in the comparator eccentricity test are stored at this same NER + 1
            // rounding.
            return Utilities.Round(input, this.NER + 1);
        }

        // --------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public TestResult()
        {
            // Precision -1 marks it as not yet known; the comparator test replaces it from the
            // first valid reading.
            this.weightValues = new List<Weight>();
            this.precision = -1;
            // A derived constructor may assign TimeStamps again after this one has run.
            this.TimeStamps = new List<DateTime>();
        }
        #endregion

    }
}
