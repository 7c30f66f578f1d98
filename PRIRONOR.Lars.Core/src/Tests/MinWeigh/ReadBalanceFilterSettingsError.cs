/*
 * Negative error codes: -1 when the unit isn't gram or milligram, -2 when min weigh isn't
 * supported.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public enum ReadBalanceFilterSettingsError
    {
        DefinitionUnitNotGramOrMilligram = -1,
        MinWeighNotSupported = -2
    }
}
