using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core.ArmService;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// The model parameters to be transferred to the balance.
    /// </summary>
    public class ModelParams
    {
        /// <summary>
        /// A plain holder for the parameters sent to the balance; the setters do no checks, so null
        /// values and capacities of zero are kept as given.
        /// </summary>
        private Repeatability repeatability;
        private Eccentricity eccentricity;
        private Sensitivity sensitivity;
        private Linearity linearity;

        /// <summary>
        /// Gets or sets the Repeatability.
        /// </summary>
        public Repeatability Repeatability
        {
            get { return repeatability; }
            set { repeatability = value; }
        }

        /// <summary>
        /// Gets or sets the Eccentricity.
        /// </summary>
        public Eccentricity Eccentricity
        {
            get { return eccentricity; }
            set { eccentricity = value; }
        }

        /// <summary>
        /// Gets or sets the sensitivity.
        /// </summary>
        public Sensitivity Sensitivity
        {
            get { return sensitivity; }
            set { sensitivity = value; }
        }

        /// <summary>
        /// Gets or sets the linearity.
        /// </summary>
        public Linearity Linearity
        {
            get { return linearity; }
            set { linearity = value; }
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>The unit.</value>
        public Unit Unit { get; set; }

        /// <summary>
        /// Gets or sets the capacity 1.
        /// </summary>
        /// <value>The capacity 1.</value>
        public decimal Capacity1 { get; set; }

        /// <summary>
        /// Gets or sets the resolution 1.
        /// </summary>
        /// <value>The resolution 1.</value>
        public decimal Resolution1 { get; set; }

        /// <summary>
        /// Gets or sets the capacity 2.
        /// </summary>
        /// <value>The capacity 2.</value>
        public decimal Capacity2 { get; set; }

        /// <summary>
        /// Gets or sets the resolution 2.
        /// </summary>
        /// <value>The resolution 2.</value>
        public decimal Resolution2 { get; set; }

        /// <summary>
        /// Gets or sets the type of the range.
        /// </summary>
        /// <value>A single range or dual-ranged or multi-ranged.</value>
        public RangeType RangeType { get; set; }
    }
}
