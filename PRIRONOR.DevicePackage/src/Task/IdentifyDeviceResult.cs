using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Task
{
    /// <summary>
    /// Represents the results returned by Device.Identify
    /// </summary>
    public class IdentifyDeviceResult
    {
        /// <summary>
        /// The type of device identified by Device.Identify
        /// </summary>
        public Platforms Type { get; set; }

        /// <summary>
        /// A device prompt that was retrieved by the Device.Identify command
        /// </summary>
        public string Prompt { get; set; }

        /// <summary>
        /// The state of the identity result as returned by Device.Identify
        /// </summary>
        public IdentifyDeviceState State { get; set; }
        /// <summary>
        /// Error code accompanying State; it keeps the enum's default value until assigned.
        /// </summary>
        public DevicePackageError Error { get; set; }
        /// <summary>
        /// Constructor
        /// </summary>
        public IdentifyDeviceResult()
        {
        }
    }
}
