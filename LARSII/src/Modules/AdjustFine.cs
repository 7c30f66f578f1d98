namespace LARSII.Modules
{
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;

    /// <summary>
    /// Fine adjustment (core FineAdjustment): the automatic linearity and hysteresis adjustment of
    /// the device. Next runs the adjustment step; once it waits, the second Next accepts the
    /// result on the device.
    /// </summary>
    public class AdjustFine : AdjustModuleBase
    {
        private bool stepDone;

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.FineAdjustment; }
        }

        protected override bool OnNext()
        {
            bool sent = this.Activity.Execute(this.stepDone ? DevicePackageFunction.OK : DevicePackageFunction.Done);
            this.stepDone = true;
            return sent;
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            this.labelPrompt.Text = LanguageHelper.GetCaption("IDS_ADJFINE") + ": " + e.Result.State;
            if (e.Result.State == ActivityEventState.Finished)
            {
                this.buttonNext.Enabled = false;
                this.ShowPassed(e.Result.Error == DevicePackageError.None);
            }
        }
    }
}
