/*
 * ESD sequence states, from Initial at 0 to Done at 14, with four aliases that reuse earlier
 * values.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum ESDState
    {
        Initial = 0,
        CloseESDTunnel = 1,
        OpenESDTunnel = 2,
        UnlockTunnel = 3,
        UnlockTunnelCommands = 4,
        RestartESDKit = 5,
        RestartBalance = 6,
        RequestSWVersion = 7,
        RequestSWID = 8,
        GetESDAlgo = 9,
        PrepSetting = 10,
        SetESDAlgo = 11,
        UnlockXPCommands = 12,
        WaitingToConnect = 13,
        Done = 14,
        // The ESD screen (LARSII ESDTest) names the steps it asks for so.
        Cancel = RestartESDKit,
        /// <summary>
        /// Aliases share values, so a switch can't have cases for both an alias and the member it
        /// names.
        /// </summary>
        EDSState = CloseESDTunnel,
        ExecuteESD = SetESDAlgo,
        SetESD = PrepSetting,
    }
}
