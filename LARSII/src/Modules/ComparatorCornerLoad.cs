/*
 * Runs the comparator corner-load test screen. The first Next sends the stabilization time to the
 * device activity as a direct command and locks that field. Every later Next asks the activity for
 * one sample. measureStarted carries that switch between calls, so the start step runs at most
 * once per module instance. ShowResult draws each result update as one line per weighed position
 * plus a maximum-deviation line. The pass/fail mark shows only while the activity waits for
 * interaction.
 */
namespace LARSII.Modules
{
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;

    /// <summary>
    /// Corner load test of a comparator (core ComparatorCalibration.ComparatorEccentricityTest): the reference weight
    /// is weighed in the center and at each corner in turn, center again after every corner; the
    /// largest difference to the centers must stay within the tolerance of the model.
    /// </summary>
    public class ComparatorCornerLoad : ActivityModuleBase
    {
        /// <summary>
        /// Created through AddParameter under the stabilization-time caption key. Its text goes to
        /// the device unparsed, so the device decides whether the value is valid.
        /// </summary>
        private TextEdit textEditStabilizationTime;
        /// <summary>
        /// Stays false until the device accepts the stabilization time. Nothing here resets it, so
        /// the start command is sent at most once per instance.
        /// </summary>
        private bool measureStarted;

        public ComparatorCornerLoad()
        {
            this.textEditStabilizationTime = this.AddParameter("IDS_UI_STABTIME", "textEditStabilizationTime");
            // Reset is hidden, so Undo is the only correction this module offers during the test.
            this.buttonReset.Visible = false;
        }

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.ComparatorEccentricityTest; }
        }

        protected override DataID ReportID
        {
            get { return DataID.EccentricityComparator; }
        }

        protected override string ReportQuestion
        {
            get { return "IDS_MSG_ECCTESTCOMPLETECONFIRM"; }
        }

        protected override bool OnNext()
        {
            if (!this.measureStarted)
            {
                // The stabilization time starts the test; the device then reports it is ready to weigh.
                if (!this.Activity.Execute(DevicePackageFunction.DirectCommand, this.textEditStabilizationTime.Text))
                {
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDP_INVALIDSTABTIME"), LanguageHelper.LarsII);
                    // measureStarted stays false, so the next Next retries the start command with
                    // whatever the field then holds.
                    return false;
                }
                this.measureStarted = true;
                // Locked so the value already sent to the device cannot be edited while the test
                // runs.
                this.textEditStabilizationTime.Enabled = false;
                return true;
            }
            // Each later Next requests one weighing, and the activity's answer is passed back
            // unchanged.
            return this.Activity.Execute(DevicePackageFunction.GetSample, true);
        }

        protected override void OnUndoButtonClick(object sender, System.EventArgs e)
        {
            // The activity's return value is ignored, so a rejected undo gives no feedback here.
            this.Activity.Execute(DevicePackageFunction.Undo);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            ComparatorEccentricityTestResult result = this.ResultData as ComparatorEccentricityTestResult;
            // Result data of another type, or none, leaves the display as it was.
            if (result == null)
            {
                return;
            }
            this.labelPrompt.Text = LanguageHelper.GetCaption("IDS_LOADTESTWEIGHT") + " " + result.State;
            // One slot per weighed value, plus one for the summary line.
            string[] lines = new string[result.WeightValues.Count + 1];
            for (int i = 0; i < result.WeightValues.Count; i++)
            {
                // The index is cast to ComparatorEccentricityState, so value i is labelled with
                // the enum member whose value is i. PadRight(9) lines up the numbers, for example
                // a 6-character name gets 3 spaces. A name of 9 or more characters gets no padding
                // and no separator.
                lines[i] = ((ComparatorEccentricityState)i).ToString().PadRight(9) + result.WeightValues[i].ToString();
            }
            // The model tolerance is shown in parentheses after the largest difference, so the two
            // can be compared at a glance.
            lines[result.WeightValues.Count] = LanguageHelper.GetCaption("IDS_MAXDEVIATION") + ": " + result.MaxDifference
                + "  (" + result.TestParameters.Tolerance + ")";
            this.SetLines(lines);
            // A verdict appears only while the activity waits for interaction. Every other state
            // clears it, so a test still in progress shows none.
            if (e.Result.State == ActivityEventState.WaitingForInteraction)
            {
                this.ShowPassed(result.Passed);
            }
            else
            {
                this.ClearPassed();
            }
        }
    }
}
