namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// Comparator sensitivity steps.
    /// </summary>
    public enum ComparatorSensitivityState
    {
        Zeroing,
        WaitingForWithoutWeights,
        WaitingForWithWeights,
        // Other spellings the callers use, with the values of the members they name.
        SensitivityTestStepCollectEmptyReading = WaitingForWithoutWeights,
        SensitivityTestStepCollectLoadedReading = WaitingForWithWeights,
    }
}
