/*
 * Status values for loading min weigh settings, implicitly numbered from No at 0 to Startup at 17;
 * inserting a member shifts every later value.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public enum LoadMinWeighSettingsStatus
    {
        No,
        FirstTimeActive,
        SwitchToUserMode,
        UnlockXM,
        FetchDefinitionUnit,
        CheckWSDoorDrive,
        FetchOpenDoorPosition,
        FetchWeighingModeSelection,
        FetchEnvironmentSelection,
        FetchValueReleaseSelection,
        FetchAutoZeroSelection,
        FetchFilterEx,
        FetchFilter,
        FetchResolution,
        FetchParams,
        FetchValues,
        FetchMaxCapacitiy,
        Startup,
    }
}
