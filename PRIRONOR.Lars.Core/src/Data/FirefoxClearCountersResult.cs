/*
 * Plain data holder with no logic and no base class; each property keeps its type's default until
 * a caller sets it.
 */
using PRIRONOR.DevicePackage.Kernel;
using System;

namespace PRIRONOR.Lars.Core.Data
{
    public class FirefoxClearCountersResult
    {
        public int Flags { get; set; }
        public int DoorCyclesCount { get; set; }
        public DateTime DoorCyclesDate { get; set; }
        public DateTime LampWorkingHours { get; set; }
        public string Response { get; set; }
        public FirefoxClearCountersResultMode Mode { get; set; }
    }
}
