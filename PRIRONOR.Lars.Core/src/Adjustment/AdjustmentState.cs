namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Values of AdjustmentResult.State. The names shared with AdjustmentStates take its values:
    /// the device's load and unload steps run from Reset to Finished. The internal adjustment's own
    /// steps follow them.
    /// </summary>
    public static class AdjustmentState
    {
        public const int Canceled = (int)AdjustmentStates.Cancelled;
        public const int Error = (int)AdjustmentStates.Failed;
        public const int Idle = (int)AdjustmentStates.None;
        public const int Started = (int)AdjustmentStates.Started;
        public const int Reset = (int)AdjustmentStates.UnloadInternalAndExternal;
        public const int Complete = (int)AdjustmentStates.Completed;
        public const int Done = (int)AdjustmentStates.Completed;
        // The general linearization page (LARSII AdjustLinGeneral) takes the end its services set so.
        public const int Confirm = (int)AdjustmentStates.Completed;
        public const int Finished = (int)AdjustmentStates.UnloadExternal2;
        public const int Motorizing = 11;
        public const int Measure = 12;
        public const int Waiting = 13;
        public const int Heating = 14;
        public const int NoInternalWeights = 16;
        public const int MasterPasswordError = 17;
        public const int ServicePasswordError = 18;
    }
}
