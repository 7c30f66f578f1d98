namespace LARSII.Modules
{
    using System.Globalization;
    using DevExpress.XtraEditors;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Adjustment;

    /// <summary>
    /// Sensitivity and zero adjustment. Mode picks the core service: the standard adjustment
    /// (StandardAdjustment), the internal or external sensitivity adjustment, or the zero
    /// adjustment (ZeroAdjustment). The adjustment weight the device proposes can be changed
    /// where the device allows it; Next starts the adjustment with it.
    /// </summary>
    public class AdjustStandard : AdjustModuleBase
    {
        private readonly bool workflowActive;
        private TextEdit textEditWeight;

        public AdjustStandard() : this(false)
        {
        }

        /// <param name="workflowActive">true when a workflow runs the adjustment.</param>
        public AdjustStandard(bool workflowActive)
        {
            this.workflowActive = workflowActive;
            this.textEditWeight = this.AddParameter("IDS_REFWEIGHTS", "textEditWeight");
        }

        public AdjustmentTypes Mode { get; set; }

        protected override LarsServiceId ServiceId
        {
            get
            {
                switch (this.Mode)
                {
                    case AdjustmentTypes.Internal:
                    case AdjustmentTypes.SensitivityInternal:
                        return LarsServiceId.InternalAdjustment;
                    case AdjustmentTypes.External:
                    case AdjustmentTypes.SensitivityExternal:
                        return LarsServiceId.ExternalAdjustment;
                    case AdjustmentTypes.AdjustZero:
                        return LarsServiceId.ZeroAdjustment;
                    default:
                        return LarsServiceId.StandardAdjustment;
                }
            }
        }

        protected override object[] StartArguments
        {
            get
            {
                // Only the standard adjustment asks whether a workflow runs it.
                return this.ServiceId == LarsServiceId.StandardAdjustment && this.workflowActive ? new object[] { true } : new object[0];
            }
        }

        protected override bool OnNext()
        {
            // The zero adjustment sends its command when asked for the device's data.
            if (this.Mode == AdjustmentTypes.AdjustZero)
            {
                return this.Activity.Execute(DevicePackageFunction.GetData, this.textEditWeight.Text);
            }
            return this.Activity.Execute(this.textEditWeight.Text);
        }

        protected override string[] ResultLines(AdjustmentResult result)
        {
            CalibrationResult calibration = result as CalibrationResult;
            if (calibration == null)
            {
                return new string[0];
            }
            if (this.textEditWeight.Text.Length == 0 && calibration.AdjustmentWeight != 0)
            {
                this.textEditWeight.Text = calibration.AdjustmentWeight.ToString(CultureInfo.InvariantCulture);
            }
            this.textEditWeight.Enabled = calibration.AdjustmentWeightIsEditable;
            return new string[0];
        }
    }
}
