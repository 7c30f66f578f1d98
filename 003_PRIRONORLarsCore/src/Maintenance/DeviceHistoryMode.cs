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
        ServiceHistory = 8,
        // Names the callers use, numbered on from the members above.
        Calibration,
        ZeroPointAdjustment,
        AdjustTogetherCombined,
        AdjustTogetherOffset,
        Hardware,
        Software,
        ZeroTogether,
        CalUni,
        TempAdjCalExtern,
        TempAdjCalIntern,
        CalExtern,
        CalIntUni,
        CalIntern,
        TempAdjCalUni,
        BridgeInformation,
        TempStdAdjustmentHistory,
        Terminal,
        User,
        // Other spellings the callers use, with the values of the members they name.
        Admin = AdminHistory,
        AdminChanges = AdminHistory,
        OperatingHistory = AdminHistory,
        Service = ServiceHistory,
        SERVICE_HISTORY = ServiceHistory,
        ServiceTempAdjustHistoryment = ServiceTempAdjustmentHistory,
        TempUserAdjustmentHistory = UserTempAdjusmentHistory,
        TempUserTestHistory = UserTempTestHistory,
        UserTempAdjustHistoryment = UserTempAdjusmentHistory,
    }
}
