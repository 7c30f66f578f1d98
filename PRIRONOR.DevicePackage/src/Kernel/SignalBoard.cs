namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Positions of the fields in a project status reply, after the command name (0) and status (1).
    /// </summary>
    public enum SignalBoard
    {
        C4I_GET_PROJCT_STATUS_CMD_RESP_SERVICE_MODE = 2
    }
}
