namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// History types; Unknown is -1, so the valid types start at 0.
    /// </summary>
    public enum DeviceHistoryMode
    {
        Unknown = -1,
        ServiceCalibrationHistory = 0,
        UserCalibrationHistory = 1,
        TerminalSoftwareHistory = 2,
        BridgeSoftwareHistory = 3,
        AdminHistory = 4,
        UserTempAdjusmentHistory = 5,
        ServiceTempAdjustmentHistory = 6,
        UserTempTestHistory = 7,
        ServiceHistory = 8
    }
}
