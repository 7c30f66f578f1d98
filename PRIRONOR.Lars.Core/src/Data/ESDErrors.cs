namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Custom error codes of the ESD activity.
    /// </summary>
    public enum ESDErrors
    {
        ESD_LightsOut = 1,
        ESD_EDSNotDetected = 2,
        ESD_ConfigNotSupported = 3,
        ESD_ReadStatusFailedOrCancelled = 4,
        ESD_SetStatusFailedOrCancelled = 5,
        ESD_SW_Not_Updated = 6
    }
}
