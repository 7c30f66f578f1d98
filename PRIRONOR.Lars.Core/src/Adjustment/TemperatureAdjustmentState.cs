/*
 * Temperature adjustment steps with explicit codes from door handling to Done and Quit; Idle and
 * OpenDoor are negative, so CloseDoor is the default.
 */
namespace PRIRONOR.Lars.Core.Adjustment
{
    public enum TemperatureAdjustmentState
    {
        Idle = -2,
        OpenDoor = -1,
        CloseDoor = 0,
        WaitDoor = 1,
        GetCellTemperature = 2,
        CheckReference1 = 3,
        CheckReference2 = 4,
        CheckReference3 = 5,
        AdjustmentWithReferenceResistor = 6,
        AdjustmentWithAdjustmentKit = 7,
        Done = 8,
        Quit = 9,
        GetResistorTemperatureForReferenceResistorError = 10
    }
}
