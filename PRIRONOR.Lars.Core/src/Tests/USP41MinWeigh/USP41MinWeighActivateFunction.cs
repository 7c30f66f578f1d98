/*
 * Whether to activate or deactivate, implicitly 0 and 1.
 */
namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public enum USP41MinWeighActivateFunction
    {
        Activate,
        Deactivate
    }
}
