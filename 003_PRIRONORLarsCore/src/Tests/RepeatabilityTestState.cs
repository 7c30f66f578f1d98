namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Repeatability test steps.
    /// </summary>
    public enum RepeatabilityTestState
    {
        WaitingForEmptyWeight,
        WaitingForLoadWeight,
        Done
    }
}
