/*
 * Next first sends the eight parameter texts behind SET_TEST_PARAMETERS once, then sends
 * OPERATOR_CONFIRMATION; after that, each click only confirms. ShowResult lists one line of three
 * standard deviations per sample. On started events it opens countdown prompts: the start delay
 * before confirming, and the stabilization time before CLOSE once the weight is lifted or lowered.
 * A done result on a succeeded event disables Next. Reset sends RESET in place of the base reset
 * function.
 */
namespace LARSII.Modules
{
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Tests;

    /// <summary>
    /// Repeatability with the built-in weights of a comparator (core RepeatabilityInternalTest):
    /// after the entered start delay and preweighings, the device lifts and lowers its internal
    /// weight for each series of measurements; the standard deviations of each series are shown.
    /// </summary>
    public class TestInternalRepeatability : ActivityModuleBase
    {
        private readonly MainForm mainForm;
        /// <summary>
        /// OnNext sends these texts in this array order right after the function code, so the field
        /// at index i becomes argument i + 1.
        /// </summary>
        private TextEdit[] parameters;
        private bool parametersSent;

        /// <summary>
        /// This constructor leaves mainForm null, so the prompts fall back to the parent form as
        /// their owner.
        /// </summary>
        public TestInternalRepeatability() : this(null)
        {
        }

        public TestInternalRepeatability(MainForm mainForm)
        {
            this.mainForm = mainForm;
            this.parameters = new TextEdit[]
            {
                this.AddParameter("IDS_UI_STARTDELAY", "textEditStartDelay"),
                this.AddParameter("IDS_UI_PREWEIGHINGS", "textEditPreweighings"),
                this.AddParameter("IDS_UI_INTERNALWEIGHT", "textEditInternalWeight"),
                this.AddParameter("ID_MSG_ENTERNUMSAMPLES", "textEditMeasurements"),
                this.AddParameter("IDS_UI_SERIES", "textEditSeries"),
                this.AddParameter("IDS_UI_STABTIME", "textEditStabilizationTime"),
                this.AddParameter("IDS_UI_CUSTOMER", "textEditCustomer"),
                this.AddParameter("IDS_UI_REMARKS", "textEditRemarks"),
            };
            this.buttonUndo.Visible = false;
        }

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.RepeatabilityInternalTest; }
        }

        protected override DataID ReportID
        {
            get { return DataID.RepeatabilityInternalsStd; }
        }

        protected override bool OnNext()
        {
            if (!this.parametersSent)
            {
                // With eight fields the array has nine elements: args[0] is the function, and
                // args[1] to args[8] hold the start delay through the remarks text.
                object[] args = new object[this.parameters.Length + 1];
                args[0] = DevicePackageFunction.SET_TEST_PARAMETERS;
                for (int i = 0; i < this.parameters.Length; i++)
                {
                    args[i + 1] = this.parameters[i].Text;
                }
                // If the parameters are refused, parametersSent stays false and the panel stays
                // enabled, so the next click sends them again.
                if (!this.Activity.Execute(args))
                {
                    return false;
                }
                this.parametersSent = true;
                this.panelParameters.Enabled = false;
            }
            // This also runs on the first click, right after the parameters are accepted.
            return this.Activity.Execute(DevicePackageFunction.OPERATOR_CONFIRMATION);
        }

        protected override void OnResetButtonClick(object sender, System.EventArgs e)
        {
            this.Activity.Execute(DevicePackageFunction.RESET);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            RepeatabilityInternalTestResult result = this.ResultData as RepeatabilityInternalTestResult;
            if (result == null)
            {
                return;
            }
            this.labelPrompt.Text = result.State.ToString();
            // One line per sample index; when NumberOfSamples is zero, the list is empty.
            string[] lines = new string[result.NumberOfSamples];
            for (int i = 0; i < result.NumberOfSamples; i++)
            {
                lines[i] = (i + 1) + "  s(A) " + result.GetStdDeviationWithoutWeight(i) + "  s(B) " + result.GetStdDeviationWithWeight(i)
                    + "  s(B-A) " + result.GetStdDeviationOfDifference(i);
            }
            this.SetLines(lines);
            if (e.Result.State == ActivityEventState.STARTED && result.State == RepeatabilityInternalState.WaitingForStartDelay)
            {
                // The series starts once the start delay (in minutes) has counted down.
                using (InternalRepeatabilityPrompt prompt = new InternalRepeatabilityPrompt(true))
                {
                    // The start delay is in minutes while the prompt counts seconds, so a delay of
                    // 2 gives 120.
                    prompt.StabilizationTime = result.StartDelay * 60;
                    prompt.SetPrompt(LanguageHelper.GetCaption("IDS_UI_STARTDELAY"));
                    // The cast lets ?? choose an owner between a MainForm and a Form; only OK
                    // sends the confirmation, and any other result sends nothing.
                    if (prompt.ShowDialog((System.Windows.Forms.IWin32Window)this.mainForm ?? this.ParentForm) == System.Windows.Forms.DialogResult.OK)
                    {
                        this.Activity.Execute(DevicePackageFunction.OPERATOR_CONFIRMATION);
                    }
                }
            }
            if (e.Result.State == ActivityEventState.STARTED
                && (result.State == RepeatabilityInternalState.LiftWeight || result.State == RepeatabilityInternalState.LowerWeight))
            {
                // The balance has moved its weight: the reading is taken once the stabilization time
                // (in seconds) has counted down.
                if (result.StabilizationTime > 0)
                {
                    using (InternalRepeatabilityPrompt prompt = new InternalRepeatabilityPrompt(true))
                    {
                        prompt.StabilizationTime = result.StabilizationTime;
                        prompt.SetPrompt(LanguageHelper.GetCaption("IDS_UI_STABTIME"));
                        if (prompt.ShowDialog((System.Windows.Forms.IWin32Window)this.mainForm ?? this.ParentForm) != System.Windows.Forms.DialogResult.OK)
                        {
                            // A prompt closed without OK returns before CLOSE and before the done
                            // check below.
                            return;
                        }
                    }
                }
                this.Activity.Execute(DevicePackageFunction.CLOSE);
            }
            // Both the event state and the result flag must agree before Next is turned off and
            // the removal prompt is shown.
            if (e.Result.State == ActivityEventState.SUCCEEDED && result.IsDone)
            {
                this.buttonNext.Enabled = false;
                this.labelPrompt.Text = LanguageHelper.GetCaption("IDS_UI_WEIGHTSAREREMOVED");
            }
        }
    }
}
