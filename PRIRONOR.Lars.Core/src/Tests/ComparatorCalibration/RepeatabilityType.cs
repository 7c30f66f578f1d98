namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// Repeatability test of a comparator calibration, in the order of the settings' choices.
    /// </summary>
    public enum RepeatabilityType
    {
        ABA = 0,
        Combined = 1
    }
}
