/*
 * Whether to activate or deactivate, implicitly 0 and 1.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public enum MinWeighActivateFunction
    {
        Activate,
        Deactivate
    }
}
