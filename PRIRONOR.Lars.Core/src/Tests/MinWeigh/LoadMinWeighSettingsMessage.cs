namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Messages reported while loading minimum-weight settings.
    /// </summary>
    public enum LoadMinWeighSettingsMessage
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
        CalculatedNominalInfo,
        CloseDialog,
        UpdateBalanceConfigurationPage,
        UpdateLoadCellData,
        // Other spellings the callers use, with the values of the members they name.
        LockSetting = SettingsLock,
        UpdateFilters = SetupFilters,
        SettingsLoaded = FetchedValues,
    }
}
