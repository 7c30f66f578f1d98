/*
 * Drives the comparator ABA repeatability test from the UI. The first Next sends the four typed
 * parameters to the service once. Each later Next either triggers the pending action or, once
 * zeroing is past, advances the service to the next value and takes a reading. ShowResult turns
 * the latest result into a prompt, a numbered list of readings and a standard deviation line, and
 * judges pass or fail when the activity finishes. Undo and Reset are passed straight to the
 * activity.
 */
namespace LARSII.Modules
{
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Tests;

    /// <summary>
    /// ABA repeatability of a comparator (core WeighComRepeatabilityABATest): after zeroing, the
    /// reference (A) and the test weight (B) are weighed alternately, A B A ... A; the standard
    /// deviation of the differences is compared with the target.
    /// </summary>
    public class WeighComRepeatabilityABA : ActivityModuleBase
    {
        private TextEdit textEditNominalWeight;
        private TextEdit textEditStabilizationTime;
        private TextEdit textEditTarget;
        private TextEdit textEditNumberOfWeighings;
        /// <summary>
        /// Set once the parameters are accepted, so later Next presses skip SetValue; it stays
        /// false after a refused SetValue, so the next press retries.
        /// </summary>
        private bool parametersSent;

        public WeighComRepeatabilityABA()
        {
            this.textEditNominalWeight = this.AddParameter("IDS_REFWEIGHTS", "textEditNominalWeight");
            this.textEditStabilizationTime = this.AddParameter("IDS_UI_STABTIME", "textEditStabilizationTime");
            this.textEditTarget = this.AddParameter("IDS_UI_TESTRESULTREPABA", "textEditTarget");
            this.textEditNumberOfWeighings = this.AddParameter("ID_MSG_ENTERNUMSAMPLES", "textEditNumberOfWeighings");
        }

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.WeighComRepeatabilityABATest; }
        }

        protected override DataID ReportID
        {
            get { return DataID.RepeatabilityComparator; }
        }

        protected override bool OnNext()
        {
            if (!this.parametersSent)
            {
                if (!this.Activity.Execute(DevicePackageFunction.SetValue, this.textEditNominalWeight.Text, this.textEditStabilizationTime.Text,
                    this.textEditTarget.Text, this.textEditNumberOfWeighings.Text))
                {
                    return false;
                }
                this.parametersSent = true;
                this.panelParameters.Enabled = false;
            }
            WeighComRepeatabilityABATestResult result = this.ResultData as WeighComRepeatabilityABATestResult;
            // Before any result arrives, or while the state is Zeroing, Next performs the pending
            // action instead of measuring.
            if (result != null && result.State != WeighComRepeatabilityABAState.Zeroing)
            {
                // The weight of the prompt is on the pan: the service takes the next reading.
                ((WeighComRepeatabilityABATest)this.Activity).SetStateToNextValue();
                return this.Activity.Execute(DevicePackageFunction.Measure, true);
            }
            return this.Activity.Execute(DevicePackageFunction.PerformAction);
        }

        protected override void OnUndoButtonClick(object sender, System.EventArgs e)
        {
            this.Activity.Execute(DevicePackageFunction.Undo);
        }

        protected override void OnResetButtonClick(object sender, System.EventArgs e)
        {
            this.Activity.Execute(DevicePackageFunction.Reset);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            WeighComRepeatabilityABATestResult result = this.ResultData as WeighComRepeatabilityABATestResult;
            if (result == null)
            {
                return;
            }
            // Any state other than Zeroing and WaitingForWeightA is prompted as B.
            this.labelPrompt.Text = result.State == WeighComRepeatabilityABAState.Zeroing ? "Zero"
                : LanguageHelper.GetCaption("IDS_LOADTESTWEIGHT") + (result.State == WeighComRepeatabilityABAState.WaitingForWeightA ? " A" : " B");
            string[] lines = new string[result.WeightValues.Count + 1];
            for (int i = 0; i < result.WeightValues.Count; i++)
            {
                // Labels come from position alone: index 0 reads " 1 A ", index 1 " 2 B ", index 2
                // " 3 A "; PadLeft(2) aligns numbers up to 99.
                lines[i] = (i + 1).ToString().PadLeft(2) + (i % 2 == 0 ? " A " : " B ") + result.WeightValues[i].ToString();
            }
            lines[result.WeightValues.Count] = LanguageHelper.GetCaption("IDS_REPORT_STDEVABA") + ": " + result.StdDeviation
                + "  (" + result.TargetRepeatabilityDifferential + ")";
            this.SetLines(lines);
            if (e.Result.State == ActivityEventState.Finished)
            {
                // Passed is only set on Finished, and equality passes: 0.05 against a target of
                // 0.05 passes, while 0.06 fails.
                result.Passed = result.StdDeviation <= result.TargetRepeatabilityDifferential;
                this.ShowPassed(result.Passed);
            }
            else
            {
                // Clears the verdict for every state but Finished, so it only shows for a
                // completed run.
                this.ClearPassed();
            }
        }
    }
}
