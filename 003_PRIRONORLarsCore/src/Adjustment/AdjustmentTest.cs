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
            Passed,
            Failed
        }
    }
}
