/*
 * Device history kinds: Unknown at -1, nine histories at 0 to 8, and alias names that reuse those
 * nine values.
 */
namespace PRIRONOR.Lars.Core.Maintenance
{
    public enum DeviceHistoryMode
    {
        /// <summary>
        /// Unknown is -1, so an unset field, which holds 0, reads as ServiceCalibrationHistory, not
        /// as Unknown.
        /// </summary>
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
        // Other spellings the callers use, with the values of the members they name.
        Calibration = ServiceCalibrationHistory,
        /// <summary>
        /// Aliases share numbers, so a switch may list only one name per value, and ToString may
        /// return any of the names for that value.
        /// </summary>
        CalUni = ServiceCalibrationHistory,
        ZeroPointAdjustment = UserCalibrationHistory,
        User = UserCalibrationHistory,
        CalIntUni = UserCalibrationHistory,
        Software = TerminalSoftwareHistory,
        Terminal = TerminalSoftwareHistory,
        /// <summary>
        /// CalIntern and CalExtern are 2 and 3, the terminal and bridge software histories, while
        /// CalUni is 0.
        /// </summary>
        CalIntern = TerminalSoftwareHistory,
        Hardware = BridgeSoftwareHistory,
        BridgeInformation = BridgeSoftwareHistory,
        CalExtern = BridgeSoftwareHistory,
        Admin = AdminHistory,
        AdminChanges = AdminHistory,
        OperatingHistory = AdminHistory,
        Service = ServiceHistory,
        SERVICE_HISTORY = ServiceHistory,
        ServiceTempAdjustHistoryment = ServiceTempAdjustmentHistory,
        TempUserAdjustmentHistory = UserTempAdjusmentHistory,
        TempUserTestHistory = UserTempTestHistory,
        UserTempAdjustHistoryment = UserTempAdjusmentHistory,
        /// <summary>
        /// The Together names map to 6, 5 and 7, the same temperature histories as TempAdjCalUni,
        /// TempAdjCalIntern and TempAdjCalExtern below.
        /// </summary>
        ZeroTogether = ServiceTempAdjustmentHistory,
        AdjustTogetherOffset = UserTempAdjusmentHistory,
        AdjustTogetherCombined = UserTempTestHistory,
        // The service report writes the temperature histories' rows (TempAdjCal*) and names them
        // (TempStdAdjustmentHistory) so.
        TempAdjCalUni = ServiceTempAdjustmentHistory,
        TempAdjCalIntern = UserTempAdjusmentHistory,
        TempAdjCalExtern = UserTempTestHistory,
        TempStdAdjustmentHistory = ServiceTempAdjustmentHistory,
    }
}
