using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Contains parameters used to configure tests, such as ReferenceWeight and Tolerance.
    /// These parameters can be configured by users and may affect test results outcomes.
    /// </summary>
    public class TestParameters
    {
        #region Properties

        /// <summary>
        /// Gets or sets the test's reference weight for an LARS test.
        /// </summary>
        /// <value>The <see cref="Weight"/> that specifies the accepted value for a test.</value>
        public Weight ReferenceWeight
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the test's tolerance for an LARS test.
        /// </summary>
        public double Tolerance
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the test's tolerance is valid for an LARS test.
        /// True if the tolerance is valid; false otherwise.
        /// </summary>
        public bool ToleranceIsValid
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the <see cref="Unit"/> for the test's reference weight.
        /// </summary>
        public Unit Unit
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the resolution for the test.
        /// </summary>
        public decimal Resolution1
        {
            // Resolution used by the test; it is not checked against Unit here.
            get;
            set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// TestParameters constructor.
        /// </summary>
        public TestParameters()
        {
            // A new instance starts with the tolerance marked valid; callers set it to false
            // explicitly.
            this.ToleranceIsValid = true;
        }
        #endregion
    }
}
