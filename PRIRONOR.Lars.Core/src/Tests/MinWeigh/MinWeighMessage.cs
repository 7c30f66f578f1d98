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
        UpdateMethods,
        // Names the callers use, numbered on from the members above.
        MinWeighCommandSent,
    }
}
