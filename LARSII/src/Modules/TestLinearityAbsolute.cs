/*
 * Next sends ReadWeight for each reading and does nothing once the result is missing or Done. Undo
 * sends StepBack, and Reset is hidden. After each update, ShowResult redraws the prompt, one table
 * row per finished point and a summary line. It shows pass or fail only on a Finished event and
 * clears it otherwise.
 */
namespace LARSII.Modules
{
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Tests;

    /// <summary>
    /// Absolute linearity test (core LinearityAbsoluteTest): ten points, each weighed without
    /// and with the reference weight on an increasing preload; the largest cumulated deviation
    /// must stay within the tolerance of the model.
    /// </summary>
    public class TestLinearityAbsolute : ActivityModuleBase
    {
        public TestLinearityAbsolute()
        {
            this.buttonReset.Visible = false;
        }

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.LinearityAbsoluteTest; }
        }

        protected override DataID ReportID
        {
            get { return DataID.LinearityAbsoluteTest; }
        }

        protected override string ReportQuestion
        {
            get { return "IDS_MSG_LINTESTCOMPLETECONFIRM"; }
        }

        protected override bool OnNext()
        {
            LinearityAbsoluteTestResult result = this.ResultData as LinearityAbsoluteTestResult;
            // Returns false without calling the service when no result has arrived yet or the test
            // is already Done.
            if (result == null || result.State == LinearityAbsoluteTestState.Done)
            {
                return false;
            }
            return this.Activity.Execute(DevicePackageFunction.ReadWeight);
        }

        protected override void OnUndoButtonClick(object sender, System.EventArgs e)
        {
            this.Activity.Execute(DevicePackageFunction.StepBack);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            LinearityAbsoluteTestResult result = this.ResultData as LinearityAbsoluteTestResult;
            if (result == null)
            {
                return;
            }
            // The service moves on to the next reading after it reported the last one.
            bool nextIsLoad = e.Result.State == ActivityEventState.UpdatedByEvent
                ? result.State == LinearityAbsoluteTestState.WaitingForEmptyWeight : result.State == LinearityAbsoluteTestState.WaitingForLoadWeight;
            // On an UpdatedByEvent update, a WaitingForEmptyWeight state asks for the load; on any
            // other update, a WaitingForLoadWeight state does. For example, a CurrentSampleIndex
            // of 2 shows (3/10).
            this.labelPrompt.Text = LanguageHelper.GetCaption(nextIsLoad ? "IDS_LOADTESTWEIGHT" : "IDS_REMOVEWEIGHT")
                + " (" + (result.CurrentSampleIndex + 1) + "/10)";
            // The array has one slot more than the finished points, for the summary line; with no
            // points, it holds only the summary.
            string[] lines = new string[result.Difference.Count + 1];
            for (int i = 0; i < result.Difference.Count; i++)
            {
                // Columns are padded to 2, 12, 12 and 12 characters so the number, both readings
                // and the deviation line up across rows.
                lines[i] = (i + 1).ToString().PadLeft(2) + result.WithoutRefWeight[i].ToString(false).PadLeft(12)
                    + result.WithRefWeight[i].ToString(false).PadLeft(12) + result.GetDeviationAsString(i).PadLeft(12);
            }
            lines[result.Difference.Count] = LanguageHelper.GetCaption("IDS_UI_LINDEVIATION") + ": " + result.GetLinearityDeviationAsString()
                + "  (" + LanguageHelper.GetCaption("IDS_UI_SPECIFICATION") + ": " + result.GetSpecificationAsString(result.Unit != null) + ")";
            this.SetLines(lines);
            if (e.Result.State == ActivityEventState.Finished)
            {
                // The finished test needs no further reading, so the prompt is cleared before the
                // verdict is shown.
                this.labelPrompt.Text = string.Empty;
                this.ShowPassed(result.Passed);
            }
            else
            {
                this.ClearPassed();
            }
        }
    }
}
