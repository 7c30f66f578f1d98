using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using System.Timers;
using PRIRONOR.Lars.Core;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Failed is 0, so a default value of this enum means failure rather than not started.
    /// </summary>
    public enum HeightStopAdjustmentState
    {
        Failed = 0,
        NotStarted = 1,
        Initialized = 2,
        CollectingSampleData = 3,
        ResultAvailable = 4
    }

    public class HeightStopAdjustmentResult : AdjustmentResult
    {
        public bool Started { get; set; }
        public HeightStopAdjustmentState HeightStopState { get; internal set; }

        public decimal UpperLimit { get; set; }
        public decimal LowerLimit { get; set; }
        public decimal FinalResult { get; set; }

        /// <summary>
        /// Null means no adjustment direction has been set yet.
        /// </summary>
        public bool? DirectionAdjust { get; set; }
        public HeightStopAdjustmentResult()
        {
            Started = false;
            UpperLimit = 0;
            LowerLimit = 0;
            FinalResult = 0;
            DirectionAdjust = null;
        }
    }
}
