namespace LARSII.Modules
{
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Adjustment;

    /// <summary>
    /// Level sensitivity adjustment (core LevelSensitivityAdjustment): the device is zeroed and
    /// the weight loaded and unloaded with the leveling screws turned step by step; from the five
    /// weights the screen shows how to turn the left and right screw. Each Next takes the next
    /// step; after the deviation check it ends the adjustment.
    /// </summary>
    public class LevelSensitivity : AdjustModuleBase
    {
        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.LevelSensitivityAdjustment; }
        }

        protected override bool OnNext()
        {
            LevelSensitivityAdjustmentResult result = this.ResultData as LevelSensitivityAdjustmentResult;
            if (result != null && result.TestState == LevelSensitivityAdjustmentState.CheckDeviation)
            {
                return this.Activity.Execute(DevicePackageFunction.TestEnd);
            }
            this.Activity.Execute(DevicePackageFunction.Execute);
            return this.Activity.Execute(DevicePackageFunction.Init);
        }

        protected override string[] ResultLines(AdjustmentResult adjustment)
        {
            LevelSensitivityAdjustmentResult result = (LevelSensitivityAdjustmentResult)adjustment;
            this.labelPrompt.Text = result.TestState.ToString();
            Weight[] weights = { result.CenterWeight1, result.LeftWeight2, result.LeftWeight3, result.RightWeight4, result.RightWeight5 };
            string[] lines = new string[weights.Length + 1];
            for (int i = 0; i < weights.Length; i++)
            {
                lines[i] = (i + 1) + "  " + (weights[i] != null && weights[i].Valid ? weights[i].ToString() : string.Empty);
            }
            lines[weights.Length] = "Left: " + result.LeftScrew + "  Right: " + result.RightScrew;
            return lines;
        }
    }
}
