using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Steps of the comparator linearity test, with the DevicePackageFunction values it handles.
    /// </summary>
    public enum SupportedFunction
    {
        Start = DevicePackageFunction.SetParameter,
        Continue = DevicePackageFunction.GetParameter,
        Cancel = DevicePackageFunction.SetResult
    }
}
