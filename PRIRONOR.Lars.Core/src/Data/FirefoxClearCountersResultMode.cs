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
        NumberofWeighings,
        // Other spellings the callers use, with the values of the members they name.
        WorkingHours = LampWorkingHours,
        CalibrationWeightMovements = NumberOfCalibrationWeightMovements,
        NoOfWeighings = NumberofWeighings,
    }
}
