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
        // Names the callers use, numbered on from the members above.
        ErrorCallingBalance,
        UnexpectedError,
        // Other spellings the callers use, with the values of the members they name.
        NoInternalWeightsFound = NoInternalWeights,
        StatusIsRead = StatusRead,
        UnexpectedNumberOfInternalWeightsFound = UnexpectedNumberOfInternalWeights,
    }
}
