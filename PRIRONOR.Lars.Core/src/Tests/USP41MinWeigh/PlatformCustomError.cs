namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Custom error codes of the minimum weighing activation.
    /// </summary>
    public enum PlatformCustomError
    {
        MinWeighActivateError = 1
    }
}
