/*
 * Holds the height-stop adjustment's progress: the current step, the measured upper and lower stop
 * positions, a final result and an optional direction.
 */
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using System.Timers;
using PRIRONOR.Lars.Core;

namespace PRIRONOR.Lars.Core.Adjustment
{
    public class HeightStopAdjustmentResult : AdjustmentResult
    {
        public bool Started { get; set; }
        /// <summary>
        /// The internal setter means only code in this assembly can advance the step.
        /// </summary>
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
