using System;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Activity result class for ClearTempCalCounter.
    /// </summary>
    public class ClearTempCalCounterResult : PRIRONOR.DevicePackage.Kernel.ActivityResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether the command is executed in the PHOENIX mode 
        /// (a debug version of the firmware which is not for the shipment).
        /// </summary>
        public Boolean PhoenixMode { get; set; }
    }
}
