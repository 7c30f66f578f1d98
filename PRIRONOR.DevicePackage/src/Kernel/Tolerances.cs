using System;

namespace PRIRONOR.DevicePackage.Kernel
{
    public class Tolerances
    {
        private string unit;
        /// <summary>
        /// Gets or sets the range.
        /// </summary>
        /// <value>The range.</value>
        public float Range { get; set; }
        /// <summary>
        /// Gets or sets the nominal.
        /// </summary>
        /// <value>The nominal.</value>
        public float Nominal { get; set; }
        /// <summary>
        /// Gets or sets the negative tolerance.
        /// </summary>
        /// <value>The negative tolerance.</value>
        public float NegativeTolerance { get; set; }
        /// <summary>
        /// Gets or sets the positive tolerance.
        /// </summary>
        /// <value>The positive tolerance.</value>
        public float PositiveTolerance { get; set; }
        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>The unit.</value>
        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                // Trim strips every leading and trailing double quote, so a quoted unit "g" is
                // stored as g. Null passes through unchanged.
                unit = value;
                if( unit != null )
                    unit = unit.Trim("\"".ToCharArray());
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Tolerances"/> class.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="nominal">The nominal.</param>
        /// <param name="negativeTol">The negative tolerance.</param>
        /// <param name="positiveTol">The positive tolerance.</param>
        /// <param name="unit">The unit.</param>
        public Tolerances( float range, float nominal, float negativeTol, float positiveTol, string unit)
        {
            Range = range;
            Nominal = nominal;
            NegativeTolerance = negativeTol;
            PositiveTolerance = positiveTol;
            Unit = unit;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Gives range, nominal, negative and positive tolerance separated by spaces, with the
            // unit quoted again, e.g. 200 100 -0.1 0.1 "g". The floats use the current culture, so
            // the decimal separator follows the machine locale.
            string result = "";

            result += Range.ToString() + " ";
            result += Nominal.ToString() + " ";
            result += NegativeTolerance.ToString() + " ";
            result += PositiveTolerance.ToString() + " ";
            result += "\"" + Unit + "\"";

            return result;
        }
    }
}
