namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Load errors use negative values; the last two apply to the remote service data.
    /// </summary>
    public enum USP41LoadMinWeighSettingsError
    {
        DefinitionUnitNotGramOrMilligram = -1,
        MinWeighNotSupported = -2,
        UnitInDSMNotGramOrMilligram = -3,
        SnrNotFoundInDSM = -4,
        // Names the callers use, numbered on from the members above.
        MinWeigh2Support = 0,
        NoPreset = 1,
        SNRNotFoundInBalanceTable = 2,
        UnitOfMeasureMismatch = 3,
    }
}
