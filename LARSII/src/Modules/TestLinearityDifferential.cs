namespace LARSII.Modules
{
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Tests;

    /// <summary>
    /// Differential linearity test (core LinearityDifferentialTest): on each preload step up to
    /// the capacity, the preload alone and with the reference weight; the largest cumulated
    /// deviation must stay within the tolerance of the model. The test ends after the last step
    /// the capacity allows.
    /// </summary>
    public class TestLinearityDifferential : ActivityModuleBase
    {
        public TestLinearityDifferential()
        {
            this.buttonReset.Visible = false;
        }

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.LinearityDifferentialTest; }
        }

        protected override DataID ReportID
        {
            get { return DataID.LinearityDifferential; }
        }

        protected override string ReportQuestion
        {
            get { return "IDS_MSG_LINTESTCOMPLETECONFIRM"; }
        }

        protected override bool OnNext()
        {
            LinearityDifferentialTestResult result = this.ResultData as LinearityDifferentialTestResult;
            if (result == null || result.State == LinearityDifferentialTestState.Done)
            {
                return false;
            }
            if (result.Difference.Count >= result.MaxSamples)
            {
                // All steps the capacity allows are weighed: the test is complete.
                return this.Activity.Execute(DevicePackageFunction.DoMore);
            }
            return this.Activity.Execute(DevicePackageFunction.ReadWeight);
        }

        protected override void OnUndoButtonClick(object sender, System.EventArgs e)
        {
            this.Activity.Execute(DevicePackageFunction.StepBack);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            LinearityDifferentialTestResult result = this.ResultData as LinearityDifferentialTestResult;
            if (result == null)
            {
                return;
            }
            // The service moves on to the next reading after it reported the last one.
            bool nextIsLoad = e.Result.State == ActivityEventState.UpdatedByEvent
                ? result.State == LinearityDifferentialTestState.WaitingForEmptyWeight : result.State == LinearityDifferentialTestState.WaitingForLoadWeight;
            this.labelPrompt.Text = LanguageHelper.GetCaption(nextIsLoad ? "IDS_LOADTESTWEIGHT" : "IDS_REMOVEWEIGHT")
                + " (" + (result.CurrentSampleIndex + 1) + "/" + result.MaxSamples + ")";
            string[] lines = new string[result.Difference.Count + 1];
            for (int i = 0; i < result.Difference.Count; i++)
            {
                lines[i] = (i + 1).ToString().PadLeft(2) + result.Preload[i].ToString(false).PadLeft(12)
                    + result.TestWeights[i].ToString(false).PadLeft(12) + result.GetDeviationAsString(i).PadLeft(12);
            }
            lines[result.Difference.Count] = LanguageHelper.GetCaption("IDS_UI_LINDEVIATION") + ": " + result.GetLinearityDeviationAsString()
                + "  (" + LanguageHelper.GetCaption("IDS_UI_SPECIFICATION") + ": " + result.GetSpecificationAsString(result.Unit != null) + ")";
            this.SetLines(lines);
            if (result.Difference.Count >= result.MaxSamples)
            {
                // Every step is weighed; Next evaluates the test (Undo can still take a reading back).
                this.labelPrompt.Text = LanguageHelper.GetCaption("IDS_MSG_TESTCOMPLETED") + " (" + this.buttonNext.Text + ")";
            }
            if (e.Result.State == ActivityEventState.Finished)
            {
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
