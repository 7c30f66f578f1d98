/*
 * Same list as LoadMinWeighSettingsStatus, plus FetchUnitsSelection at 17, which moves Startup
 * from 17 to 18, so values match only below 17.
 */
namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public enum USP41LoadMinWeighSettingsStatus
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
        FetchUnitsSelection,
        Startup,
    }
}
