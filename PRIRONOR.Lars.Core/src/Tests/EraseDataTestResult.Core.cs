using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
    public class EraseDataTestResult : TestResult
    {
        public EraseDataTestResult() { }

        /// <summary>
        /// Gets or sets if the Weighing unit (bridge) data has been resetted.
        /// When true no need to reset Terminal data, because for legacy terminals the data doesn't change
        /// </summary>
        public bool BridgePresent { get; set; }

        /// <summary>
        /// Gets or sets if the Terminal data has been resetted
        /// </summary>
        public bool TerminalPresent { get; set; }

        /// <summary>
        /// Gets or sets if the Bridge serial number after reseting it.
        /// </summary>
        public string BridgeSNR { get; set; }

        /// <summary>
        /// Gets or sets the Terminal serial number after reseting it.
        /// </summary>
        public string TerminalSNR { get; set; }
    }
}
