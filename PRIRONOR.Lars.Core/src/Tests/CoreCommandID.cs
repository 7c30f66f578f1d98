using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Weight unit commands, as the CommandID numbers that a CommandResult carries in its ID.
    /// </summary>
    public static class CoreCommandID
    {
        public const int GET_UNIT = (int)CommandID.InquireActiveWeightUnit;
        public const int SET_UNIT = (int)CommandID.SetActiveWeightUnit;
    }
}
