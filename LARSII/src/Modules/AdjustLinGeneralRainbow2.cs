/*
 * Runs one of seven linearization services, chosen by the LinearizationTypes value passed to the
 * constructor. The first Next sends AdvanceStep and every later one sends EnterWeight, each with
 * the weight field's text when that text is not empty. After each update, ResultLines copies the
 * weight the device asks for into that field, so the following Next confirms that value unless the
 * technician types another.
 */
namespace LARSII.Modules
{
    using System.Globalization;
    using DevExpress.XtraEditors;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Adjustment;

    /// <summary>
    /// Linearization with calibration and hysteresis, and the 3- and 5-point linearizations with
    /// internal or external weights (core LinearizationCalibrationHysteresisAdjustment). The
    /// device prompts each weight; Next starts the adjustment and then confirms each weight,
    /// with the value entered where it differs from the proposal.
    /// </summary>
    public class AdjustLinGeneralRainbow2 : AdjustModuleBase
    {
        private readonly LinearizationTypes type;
        private TextEdit textEditWeight;
        /// <summary>
        /// False until the first Next, which sets it whatever Execute returns, so AdvanceStep is
        /// sent at most once per instance.
        /// </summary>
        private bool advanced;

        public AdjustLinGeneralRainbow2(LinearizationTypes type)
        {
            this.type = type;
            this.textEditWeight = this.AddParameter("IDS_REFWEIGHTS", "textEditWeight");
        }

        protected override LarsServiceId ServiceId
        {
            get
            {
                switch (this.type)
                {
                    case LinearizationTypes.CALHYST3PT:
                        return LarsServiceId.LinearizationCalibrationHysteresis3PtAdjustment;
                    case LinearizationTypes.CALHYST5PT:
                        return LarsServiceId.LinearizationCalibrationHysteresis5PtAdjustment;
                    case LinearizationTypes.CAL3PT:
                        return LarsServiceId.LinearizationCalibration3PtAdjustment;
                    case LinearizationTypes.CAL5PT:
                        return LarsServiceId.LinearizationCalibration5PtAdjustment;
                    case LinearizationTypes.INT_FS3PT:
                        return LarsServiceId.Linearization3PtInternal;
                    case LinearizationTypes.EXT_FS3PT:
                        return LarsServiceId.Linearization3PtExternal;
                    // Every LinearizationTypes value not listed above falls here and runs the
                    // 5-point external linearization.
                    default:
                        return LarsServiceId.Linearization5PtExternal;
                }
            }
        }

        protected override bool OnNext()
        {
            DevicePackageFunction step = this.advanced ? DevicePackageFunction.EnterWeight : DevicePackageFunction.AdvanceStep;
            this.advanced = true;
            // An empty field sends the step with no weight argument.
            if (this.textEditWeight.Text.Length == 0)
            {
                return this.Activity.Execute(step);
            }
            return this.Activity.Execute(step, this.textEditWeight.Text);
        }

        protected override string[] ResultLines(AdjustmentResult result)
        {
            CalibrationResult calibration = result as CalibrationResult;
            // A result that is not a CalibrationResult, or that reports a zero weight, leaves the
            // field as it is; either way no lines are added to the common result display.
            if (calibration != null && calibration.AdjustmentWeight != 0)
            {
                // The weight the device asks for next.
                this.textEditWeight.Text = calibration.AdjustmentWeight.ToString(CultureInfo.InvariantCulture);
            }
            return new string[0];
        }
    }
}
