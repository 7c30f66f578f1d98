/*
 * Two states: waiting empty at 0 and waiting loaded at 1.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum SensitivityTestState
    {
        WaitingForEmptyWeight,
        WaitingForLoadWeight
    }
}
