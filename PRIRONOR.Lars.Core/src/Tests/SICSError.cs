using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Configuration errors a balance reports, with their DevicePackageError values.
    /// </summary>
    public enum SICSError
    {
        ModelNotConfigured = DevicePackageError.ModelNotConfigured,
        WeighingUnitNotConfigured = DevicePackageError.WeighingUnitNotConfigured
    }
}
