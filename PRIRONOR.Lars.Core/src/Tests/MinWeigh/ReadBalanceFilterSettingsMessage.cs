/*
 * Messages while reading filter settings, implicitly 0 to 8; they are the same first nine as in
 * LoadMinWeighSettingsMessage, so the values match.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public enum ReadBalanceFilterSettingsMessage
    {
        DisableMethodsForXSAndXJ,
        Restart,
        ChangeUnitToGram,
        SettingsLock,
        FetchedValues,
        StartSwitchMode,
        EndSwitchMode,
        SetupFilters,
        HideDoorway
    }
}
