/*
 * Extends AdjustmentResult with what TemperatureAdjustment records: the step state to resume after
 * a door wait, the verdicts of the three temperature checks stored as CheckAdjustmentResult values
 * cast to int, a time field for each, and a user-data list that starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace PRIRONOR.Lars.Core.Adjustment
{
    public class TemperatureAdjustmentResult : AdjustmentResult
    {
        public int ServiceAdjustmentState { get; set; }
        public int CalibrationWithRefResistorResult { get; set; }
        public DateTime CalibrationWithRefResistorTime { get; set; }
        public int AdjustmentWithRefResistorResult { get; set; }
        public DateTime AdjustmentWithRefResistorTime { get; set; }
        public int AdjustmentWithAdjKitResult { get; set; }
        public DateTime AdjustmentWithAdjKitTime { get; set; }
        public List<object> CopyOfUserData { get; set; } 

        public TemperatureAdjustmentResult()
        {
            CopyOfUserData = new List<object>();
        }
    }
}
