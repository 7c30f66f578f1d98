namespace LARSII.Modules
{
    using System.Globalization;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core.Adjustment;

    /// <summary>
    /// Common screen of the adjustments: shows the prompt and the state the device reports, and
    /// the outcome once the adjustment ends. OK hands the adjustment result to the service
    /// report, which files it in its adjustment block.
    /// </summary>
    public abstract class AdjustModuleBase : ActivityModuleBase
    {
        protected AdjustModuleBase()
        {
            this.buttonUndo.Visible = false;
            this.buttonReset.Visible = false;
        }

        protected override DataID ReportID
        {
            get { return DataID.AdjustmentsDone; }
        }

        /// <summary>True once the adjustment reported its end, successful or not.</summary>
        protected bool Ended { get; private set; }

        protected static bool IsSuccess(ActivityEventState state)
        {
            return state == ActivityEventState.Complete || state == ActivityEventState.Completed || state == ActivityEventState.Successful
                || state == ActivityEventState.Finished || state == ActivityEventState.Done;
        }

        protected static bool IsFailure(ActivityEventState state)
        {
            return state == ActivityEventState.Error || state == ActivityEventState.Failed || state == ActivityEventState.Unsuccessful
                || state == ActivityEventState.Rejected || state == ActivityEventState.ActionFailed || state == ActivityEventState.Incorrect;
        }

        /// <summary>Lines of the result beside the common ones; none by default.</summary>
        protected virtual string[] ResultLines(AdjustmentResult result)
        {
            return new string[0];
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            AdjustmentResult result = this.ResultData as AdjustmentResult;
            if (result == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(result.Prompt))
            {
                this.labelPrompt.Text = result.Prompt;
            }
            string[] extra = this.ResultLines(result);
            string[] lines = new string[extra.Length + 3];
            lines[0] = LanguageHelper.GetCaption("IDS_ADJUST_MODE") + ": " + result.AdjustmentType;
            lines[1] = result.StartTime.ToString(CultureInfo.CurrentCulture) + "  " + (result.StartTemperature ?? string.Empty);
            lines[2] = e.Result.State + (result.State != 0 ? " (" + result.State + ")" : string.Empty);
            extra.CopyTo(lines, 3);
            this.SetLines(lines);
            // Methods of weigh modules report their end as an update in the finished state.
            bool finished = e.Result.State == ActivityEventState.ActionUpdated && result.State == (int)CalDocConstants.CalibStates.CalibFinished;
            if (finished || IsSuccess(e.Result.State) || IsFailure(e.Result.State))
            {
                this.Ended = true;
                result.AdjustmentAborted = IsFailure(e.Result.State);
                this.buttonNext.Enabled = false;
                this.ShowPassed(finished || IsSuccess(e.Result.State));
            }
        }
    }
}
