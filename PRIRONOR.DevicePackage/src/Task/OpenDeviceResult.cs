namespace PRIRONOR.DevicePackage.Task
{
    /// <summary>
    /// Represents the results of the Device.Open method
    /// </summary>
    public class OpenDeviceResult
    {
        /// <summary>
        /// The state of open returned from the Device.Open command
        /// </summary>
        public OpenDeviceState State { get; set; }

        /// <summary>
        /// Indicates that the user needs to be told that the device mode must be switched
        /// </summary>
        public bool PerformSwitchMode { get; set; }
        /// <summary>
        /// Plain values filled in while opening; booleans default to false and objects to null
        /// until set.
        /// </summary>
        public object Data { get; set; }
        public bool ApprovedScale { get; set; }
        public object UserResponse { get; set; }
        public bool Abort { get; set; }
        public bool InServiceMode { get; set; }

        public OpenDeviceResult()
        {
        }
    }
}
