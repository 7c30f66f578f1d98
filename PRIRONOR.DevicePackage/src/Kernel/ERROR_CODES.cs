namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Data item errors, as DevicePackageError values.
    /// </summary>
    public static class ERROR_CODES
    {
        public const DevicePackageError ERROR_NOT_SET = DevicePackageError.Err_Data_NotAvailable;
    }
}
