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
        // Names the callers use, numbered on from the members above.
        Front,
        Initialize,
        Left,
        Rear,
        Right,
    }
}
