namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Unknown is -1, so Initialize gets 0 and the rest follow in order.
    /// </summary>
    public enum USP41AccuracyTestStatus
    {
        Unknown = -1,
        Initialize,
        Busy,
        Done,
        Aborted,
        // Other spellings the callers use, with the values of the members they name.
        Passed = Done,
        None = Initialize,
        NotTested = Initialize,
        NotDone = Busy,
        Complete = Done,
        Completed = Done,
        NotStarted = Initialize,
        Started = Busy,
    }
}
