/*
 * Zeroing, weight A, then weight B, implicitly 0 to 2, like ComparatorRepeatabilityABAState.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum WeighComRepeatabilityABAState
    {
        Zeroing,
        WaitingForWeightA,
        WaitingForWeightB,
    }
}
