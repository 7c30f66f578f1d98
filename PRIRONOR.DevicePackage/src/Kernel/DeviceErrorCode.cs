namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Device access errors, as DevicePackageError values.
    /// </summary>
    public static class DeviceErrorCode
    {
        public const DevicePackageError DeviceIsNotWritable = DevicePackageError.ERR_READ_ONLY;
    }
}
