namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Custom error codes found in an activity result's CustomError.
    /// </summary>
    public static class CustomError
    {
        public const int CanNotControlDoors = CommandCustomError.OpenDoorFirst;
        public const int NO_FLASH_IMAGE = 3;
        public const int USER_CANCELLED = 4;
    }
}
