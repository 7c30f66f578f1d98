namespace LARSII.Modules
{
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Tests;

    /// <summary>
    /// Eccentricity test (core EccentricityTest): the reference weight is weighed in the center,
    /// at the four corners and in the center again; the largest deviation from the first center
    /// value must stay within the tolerance of the model.
    /// </summary>
    public class TestEccentricity : ActivityModuleBase
    {
        private static readonly string[] Positions = { "Center", "Left front", "Left rear", "Right rear", "Right front", "Center" };

        public TestEccentricity()
        {
            this.buttonUndo.Visible = false;
            this.buttonReset.Visible = false;
        }

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.EccentricityTest; }
        }

        protected override DataID ReportID
        {
            get { return DataID.EccentricityStandard; }
        }

        protected override string ReportQuestion
        {
            get { return "IDS_MSG_ECCTESTCOMPLETECONFIRM"; }
        }

        protected override bool OnNext()
        {
            return this.Activity.Execute(DevicePackageFunction.UpdateWeight);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            EccentricityTestResult result = this.ResultData as EccentricityTestResult;
            if (result == null)
            {
                return;
            }
            // The service moves on to the next position after it reported the last one.
            int step = (int)result.State;
            this.labelPrompt.Text = step < Positions.Length ? LanguageHelper.GetCaption("IDS_LOADTESTWEIGHT") + " " + Positions[step] : string.Empty;
            string[] lines = new string[Positions.Length + 2];
            lines[0] = "Reference: " + result.TestParameters.ReferenceWeight;
            for (int i = 0; i < Positions.Length; i++)
            {
                lines[i + 1] = Positions[i].PadRight(12) + (i == 0 ? (result.CenterValue != null ? result.CenterValue.ToString(false) : string.Empty) : result.GetWeight(i - 1));
            }
            lines[Positions.Length + 1] = LanguageHelper.GetCaption("IDS_MAXDEVIATION") + ": " + result.GetEccentricLoadDeviation(result.CenterValue != null && result.CenterValue.Unit != null)
                + "  (" + LanguageHelper.GetCaption("IDS_UI_SPECIFICATION") + ": " + result.GetSpecificationAsString(result.CenterValue != null && result.CenterValue.Unit != null) + ")";
            this.SetLines(lines);
            if (e.Result.State == ActivityEventState.Passed)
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
