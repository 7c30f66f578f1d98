/*
 * Absolute linearity states, implicitly 0 to 2: empty, loaded, then Done.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum LinearityAbsoluteTestState
    {
        WaitingForEmptyWeight,
        WaitingForLoadWeight,
        Done
    }
}
