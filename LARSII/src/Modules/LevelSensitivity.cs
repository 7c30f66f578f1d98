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
            LevelSensitivityAdjustmentState state = result != null ? result.TestState : LevelSensitivityAdjustmentState.Initial;
            if (state == LevelSensitivityAdjustmentState.CheckDeviation)
            {
                return this.Activity.Execute(DevicePackageFunction.TestEnd);
            }
            // Next carries out the step the screen shows. After a zero or a weighing the screen
            // moves on to the following step; unloading and turning a screw move on by themselves.
            bool sent = this.Activity.Execute(DevicePackageFunction.Init);
            switch (state)
            {
                case LevelSensitivityAdjustmentState.Initial:
                case LevelSensitivityAdjustmentState.ZeroCenter:
                case LevelSensitivityAdjustmentState.ZeroWeight2:
                case LevelSensitivityAdjustmentState.ZeroWeight3:
                case LevelSensitivityAdjustmentState.zeroWeight4:
                case LevelSensitivityAdjustmentState.ZeroWeight5:
                case LevelSensitivityAdjustmentState.LoadWeight1:
                case LevelSensitivityAdjustmentState.LoadWeight2:
                case LevelSensitivityAdjustmentState.LoadWeight3:
                case LevelSensitivityAdjustmentState.LoadWeight4:
                case LevelSensitivityAdjustmentState.LoadWeight5:
                    this.Activity.Execute(DevicePackageFunction.Execute);
                    break;
            }
            return sent;
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            base.ShowResult(e);
            if (e.Result.State == ActivityEventState.Ended)
            {
                this.buttonNext.Enabled = false;
                this.ShowPassed(true);
            }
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
