/*
 * Internal repeatability states, implicitly 0 to 12; LowerLiftWeightNext, at 12, comes after Done
 * at 11, so a test such as state >= Done also matches it.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum RepeatabilityInternalState
    {
        Idle,
        CloseDoors,
        DetermineNumberOfBuiltInweights,
        WaitingForStartDelay,
        SampleStarted,
        LiftWeight,
        Taring,
        LowerWeight,
        WaitingForWeightA,
        WaitingForWeightB,
        WaitingForNextSeries,
        Done,
        LowerLiftWeightNext
    }
}
