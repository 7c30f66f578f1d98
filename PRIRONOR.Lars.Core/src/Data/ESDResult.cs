using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// ESD activity result
    /// </summary>
    public class ESDResult : ActivityResult
    {
        /// <summary>
        /// SWID number
        /// </summary>
        public string SWIDNumber { get; set; }

        /// <summary>
        /// SW version
        /// </summary>
        public string SWVersion { get; set; }

        /// <summary>
        /// ESD algo mode
        /// </summary>
        public string ESDAlgoMode { get; set; }

        /// <summary>
        /// cancelled
        /// </summary>
        public bool IsCancelled { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        public ESDResult()
        {
            // Strings start empty rather than null, so a result read before any device reply can
            // be compared or shown as is.
            SWIDNumber = string.Empty;
            SWVersion = string.Empty;
            ESDAlgoMode = string.Empty;
            IsCancelled = false;
        }

    }
}
