namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Load errors use negative values.
    /// </summary>
    public enum LoadMinWeighSettingsError
    {
        DefinitionUnitNotGramOrMilligram = -1,
        MinWeighNotSupported = -2
    }
}
