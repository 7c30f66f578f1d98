using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Level states of a LevelSensorStateResult, as LevelState values.
    /// </summary>
    public static class LevelSensorState
    {
        public const LevelState Unknown = LevelState.UnknownStatus;
    }
}
