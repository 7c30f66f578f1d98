namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Custom error codes of the device, as found in an activity result's CustomError.
    /// </summary>
    public static class DeviceCustomError
    {
        public const int ERROR_LARSII_CANT_LOCK_DOORS = CommandCustomError.OpenDoorFirst;
    }
}
