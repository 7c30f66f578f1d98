namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Value errors, as DevicePackageError values.
    /// </summary>
    public static class ErrorCodes
    {
        // The device temperature screen (LARSII Temperature) reads the update rate its service (PRIRONOR.Lars.Core
        // Tests.DeviceTemperature) refuses so.
        public const DevicePackageError E_OUTOFRANGE = DevicePackageError.ERR_INVALID_PARAMETER;
    }
}
