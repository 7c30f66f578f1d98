namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Outcome of the test that follows an adjustment.
    /// </summary>
    public static class AdjustmentTest
    {
        public enum ResultState
        {
            NoTest,
            // A result's State is read as an AdjustmentStates value (the service report: 7 successful, else failed).
            Passed = (int)AdjustmentStates.Completed,
            Failed = (int)AdjustmentStates.Failed
        }
    }
}
