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
        // Names the callers use, numbered on from the members above.
        Passed,
        None,
        NotTested,
        NotDone,
        // Other spellings the callers use, with the values of the members they name.
        Complete = Done,
        Completed = Done,
        NotStarted = Initialize,
        Started = Busy,
    }
}
