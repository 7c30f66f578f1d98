using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Functions of the USP41 minimum weighing settings, as the DevicePackageFunction values that
    /// USP41LoadMinWeighSettings handles.
    /// </summary>
    public static class USP41MinWeighFunction
    {
        public const DevicePackageFunction LoadSetting = DevicePackageFunction.Extended;
        public const DevicePackageFunction ChangeMethod = DevicePackageFunction.Update;
    }
}
