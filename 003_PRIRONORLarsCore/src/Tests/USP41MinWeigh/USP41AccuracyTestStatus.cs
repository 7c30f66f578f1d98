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
    }
}
