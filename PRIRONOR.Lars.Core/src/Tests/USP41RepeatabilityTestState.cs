/*
 * Empty, loaded and Done at 0 to 2; unlike RepeatabilityTestState, there is no Cancelled.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum USP41RepeatabilityTestState
    {
        WaitingForEmptyWeight,
        WaitingForLoadWeight,
        Done,
    }
}
