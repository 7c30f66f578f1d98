namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Load errors use negative values.
    /// </summary>
    public enum LoadMinWeighSettingsError
    {
        DefinitionUnitNotGramOrMilligram = -1,
        MinWeighNotSupported = -2,
        // Names the callers use, numbered on from the members above.
        DefaultUnitError = 0,
        // Other spellings the callers use, with the values of the members they name.
        Notsupported = MinWeighNotSupported,
    }
}
