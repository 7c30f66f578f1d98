/*
 * States of the ABA repeatability test, implicitly numbered 0 to 2.
 */
namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    public enum ComparatorRepeatabilityABAState
    {
        Zeroing,
        WaitingForWeightA,
        WaitingForWeightB
    }
}
