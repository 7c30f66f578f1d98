using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Holds the last temperature reading and the poll interval used by DeviceTemperature.
    /// </summary>
    public class DeviceTemperatureResult
    {
        /// <summary>
        /// Gets or sets the device temperature expressed in °C
        /// </summary>
        public double Temperature { get; set; }

        /// <summary>
        /// Gets or sets the timeout in milliseconds
        /// </summary>
        public long TimeoutInMilliseconds { get; set; }

        /// <summary>
        /// Gets or sets the resolution/increments.
        /// Ex. For a Temperature = 22.72 the Resolution is 2.
        /// </summary>
        public int Resolution { get; set; }

        public DeviceTemperatureResult() { }

        public DeviceTemperatureResult(double temperature)
        {
            this.Temperature = temperature;
        }


    }
}
