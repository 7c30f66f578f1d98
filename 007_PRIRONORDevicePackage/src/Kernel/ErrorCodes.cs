namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Value errors, as DevicePackageError values.
    /// </summary>
    public static class ErrorCodes
    {
        public const DevicePackageError E_OUTOFRANGE = DevicePackageError.ValueOutOfRange;
    }
}
