namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// Centre readings alternate with the four off-centre positions, starting and ending at the
    /// centre.
    /// </summary>
    public enum ComparatorEccentricityState
    {
        Center1,
        First,
        Center2,
        Second,
        Center3,
        Third,
        Center4,
        Fourth,
        Center5,
        // A name the callers use, numbered on from the members above.
        Initialize,
        // Other spellings the callers use, with the values of the members they name: the screen's
        // prompts for the four positions, left front, left rear, right rear and right front.
        Left = First,
        Rear = Second,
        Right = Third,
        Front = Fourth,
    }
}
