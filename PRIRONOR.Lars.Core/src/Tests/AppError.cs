using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Custom error codes of the tests.
    /// </summary>
    public enum AppError
    {
        NO_DOOR_AVAILABLE = CommandCustomError.OpenDoorFirst
    }
}
