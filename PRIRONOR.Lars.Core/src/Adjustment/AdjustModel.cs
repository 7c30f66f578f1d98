/*
 * Enums for an eccentricity adjustment: weight positions and the awaited step of its sequence,
 * plus a left/right identifier.
 */
namespace PRIRONOR.Lars.Core.Adjustment
{
    public enum Identifier { Left, Right }

    public enum EccentricityAdjustmentPosition
    {
        /// <summary>
        /// The nonzero values are distinct bits, so positions can be OR-ed together.
        /// </summary>
        None = 0,
        CenterWeight = 1,
        LeftWeight = 2,
        RearWeight = 4,
        RightWeight = 8,
        FrontWeight = 16,
        CenterValue = 32
    }

    public enum EccentricityAdjustmentState
    {
        Initial = 0,

        WaitingFirstCenterWeight,
        WaitingForLeftWeight,
        WaitingForRearWeight,
        WaitingForRightWeight,
        WaitingForFrontWeight,
        WaitingForSecondCenterWeight,
    }
}
