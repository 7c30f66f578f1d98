namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// Comparator sensitivity steps.
    /// </summary>
    public enum ComparatorSensitivityState
    {
        Zeroing,
        WaitingForWithoutWeights,
        WaitingForWithWeights
    }
}
