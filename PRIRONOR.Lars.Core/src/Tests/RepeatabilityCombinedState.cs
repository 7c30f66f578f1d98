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
        // Other spellings the callers use, with the values of the members they name: the screen's
        // prompts to remove the weight before A or B and to load A or B.
        PrepareReadingA = WaitingForEmptyA,
        PrepareReadingB = WaitingForEmptyB,
        ReadingA = WaitingForWeightA,
        ReadingB = WaitingForWeightB,
    }
}
