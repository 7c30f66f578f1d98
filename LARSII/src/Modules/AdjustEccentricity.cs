namespace LARSII.Modules
{
    using LARSII.Language;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Adjustment;

    /// <summary>
    /// Eccentricity adjustment (core EccentricityAdjustment): the reference weight is weighed in
    /// the center, left, rear, right, front and center again. The technician corrects the load
    /// cell between rounds; each round is a new sample, until the deviations are within the
    /// tolerance of the model.
    /// </summary>
    public class AdjustEccentricity : AdjustModuleBase
    {
        private static readonly string[] Positions = { "Center", "Left", "Rear", "Right", "Front", "Center" };

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.EccentricityAdjustment; }
        }

        protected override bool OnNext()
        {
            return this.Activity.Execute(DevicePackageFunction.GET_WEIGHT);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            EccentricityAdjustmentResult result = this.ResultData as EccentricityAdjustmentResult;
            if (result == null || result.CurrentSample == null)
            {
                return;
            }
            // The service reports a weighing before it moves its state on, so the state still
            // names the position just weighed; the next one is the following entry.
            int step = (int)result.TestState % Positions.Length;
            this.labelPrompt.Text = LanguageHelper.GetCaption("IDS_LOADTESTWEIGHT") + " " + Positions[step]
                + " (" + (result.SampleIndex + 1) + ")";
            Weight[] weights = { result.CenterValue, result.LeftWeight, result.RearWeight, result.RightWeight, result.FrontWeight, result.CenterWeight };
            string[] lines = new string[Positions.Length + 1];
            for (int i = 0; i < Positions.Length; i++)
            {
                lines[i] = Positions[i].PadRight(8) + (weights[i] != null && weights[i].Valid ? weights[i].ToString(false) : string.Empty);
            }
            lines[Positions.Length] = LanguageHelper.GetCaption("IDS_MAXDEVIATION") + ": " + result.GetEccentricLoadDeviation(result.CenterValue != null && result.CenterValue.Unit != null)
                + "  (" + LanguageHelper.GetCaption("IDS_UI_SPECIFICATION") + ": " + result.TestParameters.Tolerance + ")";
            this.SetLines(lines);
            if (result.CurrentSample.CenterWeight != null && result.CurrentSample.CenterWeight.Valid)
            {
                this.ShowPassed(result.CurrentSample.Passed);
            }
            else
            {
                this.ClearPassed();
            }
        }
    }
}
