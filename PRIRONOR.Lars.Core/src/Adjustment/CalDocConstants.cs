namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Constants of the calibration documentation.
    /// </summary>
    public static class CalDocConstants
    {
        /// <summary>
        /// Steps of a calibration as the result reports them; 0 to 3 are the device's own step
        /// numbers (one load present, bad load, empty, goods needed).
        /// </summary>
        public enum CalibStates
        {
            CalibWeightLoad1 = 0,
            CalibWrongLoad = 1,
            CalibEmpty = 2,
            CalibAddLoad = 3,
            // Finished is the adjustments' success state (AdjustmentStates.Completed), the one the
            // service report files as successful.
            CalibFinished = 7,
            CalibTare = 5
        }
    }
}
