/*
 * Pairs the comparator weigh settings with the minimum-weigh info. The constructor builds the
 * settings once and exposes them read-only, while MinWeighInfo can be replaced only from within
 * the same assembly.
 */
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    public class ComparatorOnlineTestResult
    {
        private ComparatorWeighSettings CompWeighSettings;
        public ComparatorWeighSettings ComparatorWeighSettings => CompWeighSettings;

        public ComparatorWeighInfo MinWeighInfo { get; internal set; }

        public ComparatorOnlineTestResult()
        {
            CompWeighSettings = new ComparatorWeighSettings(true);
            MinWeighInfo = new ComparatorWeighInfo();
        }
    }
}
