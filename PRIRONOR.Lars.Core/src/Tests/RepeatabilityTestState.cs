namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Repeatability test steps.
    /// </summary>
    public enum RepeatabilityTestState
    {
        WaitingForEmptyWeight,
        WaitingForLoadWeight,
        Done,
        // Names the callers use, numbered on from the members above.
        Cancelled,
    }
}
