using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Errors of the program's services: a DevicePackageError value, or the door custom error code.
    /// </summary>
    public enum LarsError
    {
        ServiceOutOfWorkflow = DevicePackageError.NotInGlobalWorkflow,
        SetDoorSwitchSettings = CommandCustomError.OpenDoorFirst
    }
}
