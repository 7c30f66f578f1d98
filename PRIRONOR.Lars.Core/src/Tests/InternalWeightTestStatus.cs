namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Internal weight test status; the named error states follow StatusRead.
    /// </summary>
    public enum InternalWeightTestStatus
    {
        None,
        StatusRead,
        NoInternalWeights,
        UnexpectedNumberOfInternalWeights,
        CalibrationMechanismError,
        PollingPosition,
        UnexpectedStatusValue,
        // Other spellings the callers use, with the values of the members they name.
        // The internal weight screen (LARSII InternalWeight) names the balance's mechanism error and
        // an unknown status so.
        ErrorCallingBalance = CalibrationMechanismError,
        UnexpectedError = UnexpectedStatusValue,
        NoInternalWeightsFound = NoInternalWeights,
        StatusIsRead = StatusRead,
        UnexpectedNumberOfInternalWeightsFound = UnexpectedNumberOfInternalWeights,
    }
}
