/*
 * Adds the selected calibration function and the current protocol wait status to
 * CalibrationResult.
 */
namespace PRIRONOR.Lars.Core.Adjustment
{
    using PRIRONOR.DevicePackage.Kernel;

    public class TaurusCalibrationResult : CalibrationResult
    {
        public AdjustmentTypes Function { get; set; }
        public TaurusCalibrationStatus Status { get; set; }
    }
}
