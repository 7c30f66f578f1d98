namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Messages reported while loading USP41 minimum-weight settings.
    /// </summary>
    public enum USP41LoadMinWeighSettingsMessage
    {
        DisableMethodsForXSAndXJ,
        Restart,
        ChangeUnitToGram,
        SettingsLock,
        FetchedValues,
        StartSwitchMode,
        EndSwitchMode,
        SetupFilters,
        HideDoorway,
        // Names the callers use, numbered on from the members above.
        Start,
        UpdateBalanceInfo,
        // Other spellings the callers use, with the values of the members they name.
        LoadedSettings = FetchedValues,
        UpdateAfterLoadPreSettings = SetupFilters,
        UpdaterelErrorDP = SettingsLock,

    }
}
