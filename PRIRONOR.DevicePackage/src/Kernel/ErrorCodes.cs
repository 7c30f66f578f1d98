namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Value errors, as DevicePackageError values.
    /// </summary>
    public static class ErrorCodes
    {
        // The device temperature screen (006 Temperature) reads the update rate its service (003
        // Tests.DeviceTemperature) refuses so.
        public const DevicePackageError E_OUTOFRANGE = DevicePackageError.ERR_INVALID_PARAMETER;
    }
}
