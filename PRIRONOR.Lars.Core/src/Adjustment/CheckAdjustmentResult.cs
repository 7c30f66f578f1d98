namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Outcome of a temperature adjustment check; the report reads 0 as failed and 1 as passed.
    /// </summary>
    public enum CheckAdjustmentResult
    {
        Failed = 0,
        Passed = 1
    }
}
