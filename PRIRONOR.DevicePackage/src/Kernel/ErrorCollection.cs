namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Errors of an instrument that is reached over the LarsCom protocol, as DevicePackageError values.
    /// </summary>
    public static class ErrorCollection
    {
        public const DevicePackageError ERROR_LARSCOMPROTOCOL_AbortSequence = DevicePackageError.CommandAborted;
        public const DevicePackageError ERROR_LARSCOMPROTOCOL_UnsupportedCommand = DevicePackageError.ProtocolCommandNotSupported;
        public const DevicePackageError ERROR_LARSCOMPROTOCOL_UnsupportedByDevice = DevicePackageError.OperationNotSupported;
        public const DevicePackageError ERROR_LARSCOMPROTOCOL_NotReadyOrBusy = DevicePackageError.NotReady;
        public const DevicePackageError ERROR_NOT_IMPLEMENTED = DevicePackageError.NoImplementation;
    }
}
