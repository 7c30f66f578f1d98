/*
 * Holds the reset flag bits, the service interval, the operating hours since service and the
 * current reset step.
 */
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class ServiceIntervalResult
    {
        public int Flags { get; set; }

        public int ServiceIntervalHours { get; set; }

        public int OperatingHoursSinceLastService { get; set; }

        public ServiceIntervalMode ServiceIntervalMode { get; set; }
    }
}
