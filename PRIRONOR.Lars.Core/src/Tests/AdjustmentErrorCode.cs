namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Custom error codes of the test preparation.
    /// </summary>
    public enum AdjustmentErrorCode
    {
        BalanceResponseFormatError = 1,
        SetDraftShieldDoorManualFailed = 2,
        SetDraftShieldDoorDisabled = 3
    }
}
