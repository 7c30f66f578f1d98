/*
 * History counter to reset: None at 0, then seven counters at 1 to 7.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum HistoryResetMode
    {
        None = 0,
        KeyPress = 1,
        CalibrationWeightMovements = 2,
        OperatingTime = 3,
        LoadWeighed = 4,
        Weighings = 5,
        BacklightOperatingTime = 6,
        OperatingHoursSinceLastService = 7,
    }
}
