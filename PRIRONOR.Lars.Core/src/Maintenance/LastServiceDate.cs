/*
 * Picks the data id for the shared date activity from the current device platform: the eight
 * listed platforms use LastServiceDate, and every other platform falls back to ServiceDate.
 */
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class LastServiceDate : DateActivityBase
    {
        public LastServiceDate()
        {
            switch (DeviceManager.Instance.GetDevicePlatform())
            {
                case Platforms.Tcs3:
                case Platforms.LpuM:
                case Platforms.FlashUnit:
                case Platforms.FlashAdapter:
                case Platforms.HandUnit:
                case Platforms.CarFlash:
                case Platforms.DistributorCompact:
                case Platforms.DistributorHitAdapter:
                    DataID = DataID.LastServiceDate;
                    break;
                default:
                    DataID = DataID.ServiceDate;
                    break;
            }
        }
    }
}
