namespace PRIRONOR.DevicePackage.Kernel
{
    public struct Constants
    {
        /// <summary>
        /// Being const, 255 is copied into callers at compile time, so changing it requires
        /// rebuilding them.
        /// </summary>
        public const int MaxDataLength = 255;
    }
}
