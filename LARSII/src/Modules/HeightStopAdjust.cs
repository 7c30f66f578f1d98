namespace LARSII.Modules
{
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Adjustment;

    /// <summary>
    /// Height stop adjustment (core HeightStopAdjustment): Next drives the lift to the upper
    /// stop, reads its position, to the lower stop, reads it, and to the middle position; the
    /// screen shows both limits.
    /// </summary>
    public class HeightStopAdjust : AdjustModuleBase
    {
        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.HeightStopAdjustment; }
        }

        protected override bool OnNext()
        {
            this.buttonNext.Enabled = false;
            return this.Activity.Execute(HeightStopAdjustmentState._1GotoUpperStop);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            HeightStopAdjustmentResult result = this.ResultData as HeightStopAdjustmentResult;
            if (result == null)
            {
                return;
            }
            this.labelPrompt.Text = result.HeightStopState.ToString();
            this.SetLines("Upper: " + result.UpperLimit, "Lower: " + result.LowerLimit);
            // The first notification reports Completed as well, so the end is the middle position reached.
            bool finished = e.Result.State == ActivityEventState.Finished && result.HeightStopState == HeightStopAdjustmentState._7GotoMiddlePosition;
            if (finished || e.Result.State == ActivityEventState.Incorrect)
            {
                this.ShowPassed(finished);
            }
        }
    }
}
