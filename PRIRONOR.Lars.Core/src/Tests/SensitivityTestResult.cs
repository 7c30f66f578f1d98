namespace PRIRONOR.Lars.Core.Tests
{
    using System;
    using System.Collections.Generic;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Kernel;

    /// <summary>
    /// Sensitivity test result.
    /// </summary>
    public class SensitivityTestResult : TestResult
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the reference weight.
        /// </summary>
        public Weight RefWeight { get; set; }

        /// <summary>
        /// Gets or sets the conventional reference weight.
        /// </summary>
        public Weight ConventionalRefWeight { get; set; }

        /// <summary>
        /// Gets or sets the empty.
        /// </summary>
        public Weight Empty { get; set; }

        /// <summary>
        /// Gets or sets the with load.
        /// </summary>
        public Weight WithLoad { get; set; }

        /// <summary>
        /// Gets or sets the difference.
        /// </summary>
        public double Difference { get; set; }

        /// <summary>
        /// Gets the deviation.
        /// </summary>
        public double Deviation
        {
            get
            {
                // Deviation is the measured difference minus the reference weight, e.g. 100.003 -
                // 100.000 = 0.003 with NER 3.
                return this.RoundToNER(this.Difference - this.RefWeight.Value);
            }
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public SensitivityTestState State { get; set; }

        /// <summary>
        /// Gets the sensitivity offset.
        /// </summary>
        public double SensitivityOffset
        {
            get
            {
                return this.RoundToNER(Math.Abs(this.Deviation));
            }
        }

        /// <inheritdoc />
        public override bool Passed
        {
            get
            {
                // Passes when the absolute offset does not exceed the tolerance; both sides are
                // rounded to NER so equal displayed values pass.
                return this.RoundToNER(this.TestParameters.Tolerance) >= this.RoundToNER(this.SensitivityOffset);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether weight class star.
        /// </summary>
        public bool WeightClassStar { get; set; }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public SensitivityTestResult()
        {
            this.TestParameters = new TestParameters();
            this.RefWeight = new Weight();
            this.WithLoad = new Weight();
            this.Empty = new Weight();
            // One timestamp slot exists; the test writes index 0 when the loaded reading arrives.
            this.TimeStamps = new List<DateTime>(1);
            this.TimeStamps.Add(new DateTime());
        }

        #endregion

        #region Public Methods and Operators

        /// <inheritdoc />
        public string GetSpecificationAsString()
        {
            // The tolerance is shown with its own number of decimals, not NER, so the
            // specification keeps the value as configured.
            return Statistics.Format(this.TestParameters.Tolerance, Utilities.GetNumberOfDecimalPlaces(this.TestParameters.Tolerance));
        }

        /// <inheritdoc />
        public string GetSpecificationAsString(bool withUnit)
        {
            var s = this.GetSpecificationAsString();
            if (withUnit)
            {
                s += " " + this.Unit.Text;
            }

            return s;
        }

        /// <inheritdoc />
        public string GetSensitivityOffsetAsString()
        {
            return Statistics.Format(this.SensitivityOffset, this.NER);
        }

        /// <inheritdoc />
        public string GetSensitivityOffsetAsString(bool withUnit)
        {
            var s = this.GetSensitivityOffsetAsString();
            if (withUnit)
            {
                s += " " + this.Unit.Text;
            }

            return s;
        }

        /// <summary>
        /// Gets the deviation as string.
        /// </summary>
        /// <returns>
        /// The System.String.
        /// </returns>
        public string GetDeviationAsString()
        {
            return Statistics.Format(this.Deviation, this.NER);
        }

        /// <summary>
        /// Gets the difference as string.
        /// </summary>
        /// <returns>
        /// The System.String.
        /// </returns>
        public string GetDifferenceAsString()
        {
            return Statistics.Format(this.Difference, this.NER);
        }
        #endregion
    }
}
