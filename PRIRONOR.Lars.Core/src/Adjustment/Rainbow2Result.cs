using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// This is the result used by StandardAdjustment. It adds the load text, the device state
    /// string and the balance maximum.
    /// </summary>
    public class Rainbow2Result : CalibrationResult
    {
        /// <summary>
        /// Stores the load instruction to be displayed for the operation.
        /// </summary>
        public string LoadInstruction;

        /// <summary>
        /// Stores the Rainbow2 adjustment state.
        /// </summary>
        public string Rainbow2AdjState;

        /// <summary>
        /// Stores the weight value of the maximum.
        /// </summary>
        public Weight MaxWeight;
    }
}
