namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Test outcome; Unknown is 0.
    /// </summary>
    public enum TestStatus
    {
        Unknown = 0,
        Failed = 1,
        Passed = 2,
        Aborted = 3,
        // Names the callers use, numbered on from the members above.
        T4dSetTooSmall,
    }
}
