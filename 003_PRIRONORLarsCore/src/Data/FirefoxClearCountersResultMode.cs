namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Which counter a clear-counters result refers to; members take implicit values from 0.
    /// </summary>
    public enum FirefoxClearCountersResultMode
    {
        None,
        DoorCycles,
        LampWorkingHours,
        NumberOfCalibrationWeightMovements,
        LoadWeighed,
        NumberofWeighings
    }
}
