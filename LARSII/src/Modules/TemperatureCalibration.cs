/*
 * The first Next sends the Execute function with the entered reference temperature and the
 * manual-door flag, and it locks the entry field. Every later Next calls Execute with no arguments
 * to carry on the running adjustment. ShowResult first lets the base class display the update. A
 * Done result then disables Next and shows a pass, while a failed activity event clears
 * parametersSent so that the next click sends the parameters again.
 */
namespace LARSII.Modules
{
    using DevExpress.XtraEditors;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Adjustment;

    /// <summary>
    /// Temperature adjustment (core TemperatureAdjustment): the temperature of the reference
    /// resistor is entered, then the device checks its references and adjusts. Where the door is
    /// opened by hand, the device waits until Next confirms it.
    /// </summary>
    public class TemperatureCalibration : AdjustModuleBase
    {
        private TextEdit textEditReferenceTemperature;
        private CheckEdit checkEditDoorManual;
        /// <summary>
        /// Chooses which of the two Execute calls OnNext makes; it is set just before the first
        /// call and cleared only in the failed branch of ShowResult.
        /// </summary>
        private bool parametersSent;

        public TemperatureCalibration()
        {
            // AddParameter returns the entry field; the check box is built by hand and added to
            // the same parameter panel at a fixed position beside it.
            this.textEditReferenceTemperature = this.AddParameter("IDS_VOLTAGEREFERENCETEMPERATURE", "textEditReferenceTemperature");
            this.checkEditDoorManual = new CheckEdit();
            this.checkEditDoorManual.Location = new System.Drawing.Point(330, 4);
            this.checkEditDoorManual.Name = "checkEditDoorManual";
            this.checkEditDoorManual.Text = "Door opened manually";
            this.checkEditDoorManual.Size = new System.Drawing.Size(160, 20);
            this.panelParameters.Controls.Add(this.checkEditDoorManual);
        }

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.TemperatureAdjustment; }
        }

        protected override bool OnNext()
        {
            if (this.parametersSent)
            {
                return this.Activity.Execute();
            }
            this.parametersSent = true;
            this.textEditReferenceTemperature.Enabled = false;
            return this.Activity.Execute(DevicePackageFunction.Execute, this.textEditReferenceTemperature.Text, this.checkEditDoorManual.Checked);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            base.ShowResult(e);
            // The cast gives null when ResultData holds another type, and then only the
            // failed-event branch below can apply.
            TemperatureAdjustmentResult result = this.ResultData as TemperatureAdjustmentResult;
            if (result != null && result.State == (int)TemperatureAdjustmentState.Done)
            {
                this.buttonNext.Enabled = false;
                this.ShowPassed(true);
            }
            else if (e.Result.State == ActivityEventState.Failed)
            {
                // A refused reference temperature can be entered again.
                this.parametersSent = false;
                this.textEditReferenceTemperature.Enabled = true;
                this.buttonNext.Enabled = true;
            }
        }
    }
}
