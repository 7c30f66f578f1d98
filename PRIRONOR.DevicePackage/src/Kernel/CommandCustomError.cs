namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Custom error codes of the commands an activity sends, as found in its result's CustomError.
    /// </summary>
    public static class CommandCustomError
    {
        /// <summary>The draft shield doors could not be controlled.</summary>
        public const int OpenDoorFirst = 1;
        public const int BalanceNotStarted = 2;
    }
}
