namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Minimum-weight messages; None means no message.
    /// </summary>
    public enum MinWeighMessage
    {
        None,
        MinWeighStatusActive,
        MinWeighStatusNotActive,
        MinWeighActivateSuccess,
        MinWeighDeactivateSuccess,
        MinWeighStartActivate,
        MinWeighStartDeactivate,
        EnableDisableMethod,
        UpdateMethods
    }
}
