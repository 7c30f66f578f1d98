/*
 * Level-sensitivity adjustment enums: five weight positions, and steps that zero, load and unload
 * each weight between turns, ending with a deviation check.
 */
namespace PRIRONOR.Lars.Core.Adjustment
{
    public enum LevelSensitivityAdjustmentPosition
    {
        None,
        CenterWeight1, LeftWeight2, LeftWeight3, RightWeight4, RightWeight5,
    }
    public enum LevelSensitivityAdjustmentState
    {
        Initial = 0,

        ZeroCenter,
        LoadWeight1,
        UnloadWeight1,
        /// <summary>
        /// Left turns go half clockwise, full counterclockwise, then half clockwise; the right
        /// turns mirror this.
        /// </summary>
        TurnLeft1stHalfCW,

        ZeroWeight2,
        LoadWeight2,
        UnloadWeight2,
        TurnLeftFullCCW,

        ZeroWeight3,
        LoadWeight3,
        UnloadWeight3,
        TurnLeft2ndHalfCW,

        TurnRight1stHalfCCW,

        zeroWeight4,
        LoadWeight4,
        UnloadWeight4,
        TurnRightFullCW,

        ZeroWeight5,
        LoadWeight5,
        UnloadWeight5,
        TurnRight2ndHalfCCW,

        CheckDeviation
    }
}
