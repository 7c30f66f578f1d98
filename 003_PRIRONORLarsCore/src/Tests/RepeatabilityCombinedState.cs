namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Combined repeatability test steps: zeroing first, then the A and B cycles.
    /// </summary>
    public enum RepeatabilityCombinedState
    {
        Zeroing,
        WaitingForEmptyA,
        WaitingForWeightA,
        WaitingForEmptyB,
        WaitingForWeightB,
        // Names the callers use, numbered on from the members above.
        PrepareReadingA,
        PrepareReadingB,
        ReadingA,
        ReadingB,
    }
}
