namespace LARSII.Modules
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Tests;

    /// <summary>
    /// External repeatability test (core RepeatabilityTest): the reference weight is loaded and
    /// unloaded for the number of samples; the standard deviation of the differences must stay
    /// within the specification. Reference weight, specification and number of samples come from
    /// the tolerances of the model and can be changed before the first weighing. Base of the
    /// low-load test, which runs the low-load service and checks its entries itself.
    /// </summary>
    public class TestRepeatability : ActivityModuleBase
    {
        protected TextEdit textEditRefWeight;
        protected TextEdit textEditSpecification;
        protected TextEdit textEditNumberOfSamples;
        protected LabelControl labelControl18;
        protected PictureBox pictureBox2;

        public TestRepeatability()
        {
            this.textEditRefWeight = this.AddParameter("IDS_REFWEIGHTS", "textEditRefWeight");
            this.textEditSpecification = this.AddParameter("IDS_UI_SPECIFICATION", "textEditSpecification");
            this.textEditNumberOfSamples = this.AddParameter("ID_MSG_ENTERNUMSAMPLES", "textEditNumberOfSamples");
            this.labelControl18 = this.labelResult;
            this.pictureBox2 = this.pictureResult;
            this.buttonReset.Visible = false;
        }

        protected override LarsServiceId ServiceId
        {
            get { return this is TestRepeatabilityLowLoad ? LarsServiceId.RepeatabilityLowLoadTest : LarsServiceId.RepeatabilityTest; }
        }

        protected override DataID ReportID
        {
            get { return DataID.RepeatabilityStandard; }
        }

        protected override string ReportQuestion
        {
            get { return "ID_MSG_REPCOMBCOMPLETECONFIRM"; }
        }

        /// <summary>
        /// Hands the entered test parameters to the service, which then takes the first weighing.
        /// </summary>
        protected virtual bool OnStart(object sender, EventArgs e)
        {
            if (this.textEditRefWeight.Text.Length == 0 || this.textEditNumberOfSamples.Text.Length == 0)
            {
                XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption(this.textEditRefWeight.Text.Length == 0 ? "IDS_MSG_ENTERREFWEIGHT" : "ID_MSG_ENTERNUMSAMPLES"), LanguageHelper.LarsII);
                return false;
            }
            string spec = this.textEditSpecification.Text.Length == 0 ? "0" : this.textEditSpecification.Text;
            bool started = this.Activity.Execute(DevicePackageFunction.PrepareTest, this.textEditRefWeight.Text, spec, this.textEditNumberOfSamples.Text);
            if (started)
            {
                this.textEditRefWeight.Enabled = false;
                this.textEditSpecification.Enabled = false;
                this.textEditNumberOfSamples.Enabled = false;
            }
            return started;
        }

        protected override bool OnNext()
        {
            RepeatabilityTestResult result = this.ResultData as RepeatabilityTestResult;
            if (result == null || result.State == RepeatabilityTestState.Done)
            {
                return false;
            }
            if (!this.Activity.Started)
            {
                return this.OnStart(this.buttonNext, EventArgs.Empty);
            }
            return this.Activity.Execute(DevicePackageFunction.GetWeight);
        }

        protected override void OnUndoButtonClick(object sender, EventArgs e)
        {
            // Undo clears the last sample; the entries stay locked while the test runs.
            this.Activity.Execute(DevicePackageFunction.Undo);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            RepeatabilityTestResult result = this.ResultData as RepeatabilityTestResult;
            if (result == null)
            {
                return;
            }
            if (e.Result.State == ActivityEventState.Idle)
            {
                // The service has prepared the test: the parameters of the model are proposed.
                this.textEditRefWeight.Text = result.TestParameters.ReferenceWeight.ToString(false);
                this.textEditSpecification.Text = result.GetSpecificationAsString(false);
                this.textEditNumberOfSamples.Text = result.CurrentSampleIndex.ToString();
            }
            // The service moves on to the next reading after it reported the last one.
            bool nextIsLoad = e.Result.State == ActivityEventState.Started
                ? result.State == RepeatabilityTestState.WaitingForEmptyWeight : result.State == RepeatabilityTestState.WaitingForLoadWeight;
            this.labelPrompt.Text = LanguageHelper.GetCaption(nextIsLoad ? "IDS_LOADTESTWEIGHT" : "IDS_MSG_UNLOADWEIGHT")
                + " (" + (result.CurrentSample + 1) + "/" + result.CurrentSampleIndex + ")";
            string[] lines = new string[result.Difference.Count + 1];
            for (int i = 0; i < result.Difference.Count; i++)
            {
                lines[i] = (i + 1).ToString().PadLeft(2) + "  " + result.EmptyWeight[i].ToString(false).PadLeft(12)
                    + result.LoadWeight[i].ToString(false).PadLeft(12) + result.GetDifferenceAsString(i).PadLeft(12);
            }
            lines[result.Difference.Count] = "s = " + result.GetStdDeviationAsString(result.Unit != null) + "  (" + LanguageHelper.GetCaption("IDS_UI_SPECIFICATION") + ": " + result.GetSpecificationAsString(result.Unit != null) + ")";
            this.SetLines(lines);
            if (e.Result.State == ActivityEventState.Ended)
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
