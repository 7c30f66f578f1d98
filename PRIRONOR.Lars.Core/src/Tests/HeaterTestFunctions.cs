using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Functions of the heater test, with the DevicePackageFunction values it handles.
    /// </summary>
    public enum HeaterTestFunctions
    {
        SetActive = DevicePackageFunction.UserPressedKey
    }
}
