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
        UnexpectedStatusValue
    }
}
