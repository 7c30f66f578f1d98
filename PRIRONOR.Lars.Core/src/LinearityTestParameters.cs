using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Inherits <see cref="TestParameters"/> and contains unique parameters for configuring a linearity test.
    /// </summary>
    public class LinearityTestParameters : TestParameters
    {
        #region Properties

        /// <summary>
        /// Gets or sets the increment value of the test.
        /// </summary>
        /// <value>A double value that indicates the percentage of "Reference Weight" unter Configuration -> Test -> Linearity.</value>
        public double Increment
        {
            // Given as a percentage of the reference weight, not as an absolute weight.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the max capacity of the test.
        /// </summary>
        /// <value>A double value that indicates the percentage of the weighing module's max capacity in <see cref="Unit"/>.</value>
        public double MaxCapacity
        {
            // A percentage of the module's maximum capacity, not a weight; for example 100 means
            // the full capacity.
            get;
            set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// LinearityTestParameters constructor.
        /// </summary>
        public LinearityTestParameters() { }
        #endregion
    }
}
