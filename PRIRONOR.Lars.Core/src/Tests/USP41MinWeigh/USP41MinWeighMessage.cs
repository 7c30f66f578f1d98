namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// USP41 minimum-weight messages; None means no message.
    /// </summary>
    public enum USP41MinWeighMessage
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
        Usp41CommandSent,
    }
}
