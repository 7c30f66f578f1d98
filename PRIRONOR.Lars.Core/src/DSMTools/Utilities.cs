using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.DSMTools
{
    public class Utilities
    {
        /// <summary>
        /// Determines the maximum capacitiy for a device from a device's configuration
        /// </summary>
        /// <param name="configuration">The <see cref="DeviceConfigurationWeighing"/> used to obtain the configured capacity.</param>
        /// <returns>The maximum capacity of the device.</returns>
        public static decimal GetMaxCapacityFromDeviceConfiguration(DeviceConfigurationWeighing configuration)
        {
            // Capacity1 is non-nullable and always the starting maximum; the nullable ranges 2 to
            // 4 replace it only when present and strictly larger.
            decimal maxCapacity = configuration.Capacity1;

            // A null capacity compares false, so missing ranges are skipped. Example: 220, 60,
            // null, null gives 220.
            if (configuration.Capacity2 != null && configuration.Capacity2 > maxCapacity && configuration.Capacity2 != null)
                maxCapacity = (decimal)configuration.Capacity2;

            if (configuration.Capacity3 != null && configuration.Capacity3 > maxCapacity && configuration.Capacity3 != null)
                maxCapacity = (decimal)configuration.Capacity3;

            if (configuration.Capacity4 != null && configuration.Capacity4 > maxCapacity)
                maxCapacity = (decimal)configuration.Capacity4;

            return maxCapacity;
        }
    }
}
