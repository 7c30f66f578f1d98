using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Activity errors, as DevicePackageError values.
    /// </summary>
    public static class CoreError
    {
        public const DevicePackageError ActivityFailed = DevicePackageError.Failed;
    }
}
