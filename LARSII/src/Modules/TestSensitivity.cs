/*
 * Drives the sensitivity test service from one screen. OnNext first hands the entered conventional
 * mass to the service, but only for a star weight class whose reference weight is not yet valid,
 * and then asks the service for a weight. ShowResult redraws the prompt and the result lines on
 * every service notification. It also keeps the entry editable only for star classes and shows or
 * clears the verdict according to the notification state.
 */
namespace LARSII.Modules
{
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Tests;

    /// <summary>
    /// Sensitivity test (core SensitivityTest): an empty and a loaded weighing, the difference
    /// against the reference weight within the tolerance of the model. Where the weight class ends
    /// with "*", the technician enters the conventional mass of the reference weight.
    /// </summary>
    public class TestSensitivity : ActivityModuleBase
    {
        private TextEdit textEditRefWeight;

        public TestSensitivity()
        {
            this.textEditRefWeight = this.AddParameter("IDS_UI_REFWEIGHTCONVENTIONALSTAR", "textEditRefWeight");
        }

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.SensitivityTest; }
        }

        protected override DataID ReportID
        {
            get { return DataID.Sensitivity; }
        }

        protected override string ReportQuestion
        {
            get { return "IDS_MSG_SENSTESTCOMPLETECONFIRM"; }
        }

        protected override bool OnNext()
        {
            SensitivityTestResult result = this.ResultData as SensitivityTestResult;
            // If there is no result, or the class has no star, or the service already holds a
            // valid reference weight, this block is skipped and the click goes straight to a
            // weighing. After an accepted entry, later Next clicks therefore no longer resend it.
            if (result != null && result.WeightClassStar && !result.RefWeight.Valid)
            {
                if (this.textEditRefWeight.Text.Length == 0)
                {
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_MSG_ENTERREFWEIGHT"), LanguageHelper.LarsII);
                    return false;
                }
                // If the service rejects the entered value, no weighing is requested and the
                // technician stays on the same step.
                if (!this.Activity.Execute(DevicePackageFunction.SetParameter, this.textEditRefWeight.Text, true))
                {
                    return false;
                }
            }
            // The empty and the loaded reading both go through this call; the service decides
            // which reading it takes.
            return this.Activity.Execute(DevicePackageFunction.UpdateWeight);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            SensitivityTestResult result = this.ResultData as SensitivityTestResult;
            if (result == null)
            {
                return;
            }
            this.textEditRefWeight.Enabled = result.WeightClassStar;
            // The service moves on to the next reading after it reported the last one.
            bool nextIsLoad = e.Result.State == ActivityEventState.InProgress
                || (e.Result.State == ActivityEventState.Undo && result.State == SensitivityTestState.WaitingForLoadWeight);
            // For example, InProgress gives the load prompt, and Undo while waiting for the load
            // weight also gives the load prompt. Undo in any other test state, or any other
            // notification such as Passed or Reset, gives the remove prompt.
            this.labelPrompt.Text = LanguageHelper.GetCaption(nextIsLoad ? "IDS_LOADTESTWEIGHT" : "IDS_REMOVEWEIGHT");
            this.SetLines(
                "Reference: " + result.TestParameters.ReferenceWeight,
                "Empty:     " + result.Empty,
                "Load:      " + result.WithLoad,
                LanguageHelper.GetCaption("IDS_DIFFERENCE") + ": " + result.GetDifferenceAsString(),
                LanguageHelper.GetCaption("IDS_DEVIATION") + ": " + result.GetDeviationAsString(),
                LanguageHelper.GetCaption("IDS_UI_SPECIFICATION") + ": " + result.GetSpecificationAsString(result.Unit != null));
            // Passed shows the verdict, and Reset or Undo clear it. Any other state leaves the
            // verdict display as it was.
            if (e.Result.State == ActivityEventState.Passed)
            {
                this.ShowPassed(result.Passed);
            }
            else if (e.Result.State == ActivityEventState.Reset || e.Result.State == ActivityEventState.Undo)
            {
                this.ClearPassed();
            }
        }
    }
}
