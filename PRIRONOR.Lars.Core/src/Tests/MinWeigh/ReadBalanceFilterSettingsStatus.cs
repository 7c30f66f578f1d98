/*
 * Read status values, implicitly 0 to 17 from No to Startup, matching LoadMinWeighSettingsStatus
 * member for member; adding a member here alone breaks that match.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public enum ReadBalanceFilterSettingsStatus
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
