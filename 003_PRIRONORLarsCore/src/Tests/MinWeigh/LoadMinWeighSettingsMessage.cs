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
        HideDoorway
    }
}
