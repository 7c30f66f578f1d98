using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// The result holds five linearization weight slots. Each slot is created in the constructor,
    /// so the entries are never null.
    /// </summary>
    public class Linearization5PtResult : CalibrationResult
    {
        /// <summary>
        /// Stores the linearization weight values.
        /// </summary>
        private Weight[] weightValues;
        /// <summary>
        /// Exposes weightValues, an array of all the linearization weights.
        /// </summary>
        public Weight[] LinWeight { get { return weightValues; } }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public Linearization5PtResult()
        {
            weightValues = new Weight[5];
            for (int i = 0; i < 5; i++)
            {
                weightValues[i] = new Weight();
            }
        }
    }
}
