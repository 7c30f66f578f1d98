/*
 * Collects the autosampler's different error encodings into one mutable record: a numeric code, a
 * message for the user, a source and a detail, all kept in public fields that callers read after
 * an error. Each entry point overwrites the code and the message. It then fills the source and
 * detail as far as its input allows: an error code alone, a code with caller text, a code with a
 * message id, a fatal-error record, or an exception message parsed for a command result. Five
 * private static switch tables turn values into text, and each returns a fixed "unknown" string
 * for any value it does not list. isSet() is the only query, and it treats codes 0 and 1 as no
 * error.
 */
using System;
using DeviceAdapter;

namespace inMotionService
{
    /// <summary>
    /// Callers reuse one instance, and whichever setter runs last decides what the fields hold.
    /// Nothing in this class sets them back to the empty state the constructor produces. To clear a
    /// record, assign the fields directly or create a new instance.
    /// </summary>
    public class InMotionError
    {
        /// <summary>
        /// Holds one of four things: an EInMotionErrorCode value, a fatal reason shifted by
        /// OFFSET_FATAL_ERROR_CODES, a command-result number parsed from exception text, or 500
        /// when exception text yields no number. isSet() looks only at this field, so the string
        /// fields play no part in whether an error counts as present.
        /// </summary>
        public uint errorCode;
        /// <summary>
        /// Holds one of: the caller's text, the shortened name of a message id, the name of a
        /// fatal-error source, or the literal "InMotion" written by handleException.
        /// </summary>
        public string errorSource;
        /// <summary>
        /// Holds one of: the caller's text, the empty string set by the message-id overload, a
        /// fatal-error detail text, or one of the two fixed texts written by handleException.
        /// </summary>
        public string errorDetail;
        /// <summary>
        /// Usually text from one of the lookup tables. For exception text that is not recognised,
        /// or that has nothing after "Code:", it holds the whole raw exception message instead.
        /// </summary>
        public string errorMessage;
        /// <summary>
        /// Added to the fatal reason value in setFatalError. For example, a reason whose underlying
        /// value is 12 is stored as errorCode 412. It is static, so every instance uses the same
        /// offset.
        /// </summary>
        private static uint OFFSET_FATAL_ERROR_CODES = 400;

        /// <summary>
        /// Code 0 makes isSet() return false for a new instance. Empty strings keep all three text
        /// fields non-null until a setter stores a null argument.
        /// </summary>
        public InMotionError()
        {
            this.errorCode = 0;
            this.errorSource = "";
            this.errorDetail = "";
            this.errorMessage = "";
        }

        /// <summary>
        /// Writes only the code and the message. The source and detail keep whatever an earlier
        /// call stored, so on a reused instance they can still describe a previous error. The enum
        /// is cast straight to its underlying number, so a member with value 3 is stored as 3.
        /// </summary>
        public void setError(EInMotionErrorCode errCode)
        {
            this.errorCode = (uint)errCode;
            // The message comes from the enum value, not from the stored uint. Both come from the
            // same errCode, so they always match.
            this.errorMessage = convertInMotionErrorCodeToString(errCode);
        }

        /// <summary>
        /// Overwrites all four fields. The source and detail are stored exactly as passed, so a
        /// null argument leaves a null field, and any earlier text is replaced.
        /// </summary>
        public void setError(EInMotionErrorCode errCode, String source, String detail)
        {
            this.errorCode = (uint)errCode;
            this.errorMessage = convertInMotionErrorCodeToString(errCode);
            this.errorSource = source;
            this.errorDetail = detail;
        }

        /// <summary>
        /// The source is the message id's enum name after convertMessageIdToString has shortened
        /// it. The detail is cleared to the empty string so that no detail from an earlier error
        /// remains beside the new code.
        /// </summary>
        public void setError(EInMotionErrorCode errCode, EModernTimes_MsgIdCode msgId)
        {
            this.errorCode = (uint)errCode;
            this.errorMessage = convertInMotionErrorCodeToString(errCode);
            this.errorSource = convertMessageIdToString(msgId);
            this.errorDetail = "";
        }
        
        /// <summary>
        /// Turns a fatal-error record into the four fields. The reason, source and detail each go
        /// through their own table, so an unknown reason still yields readable source and detail
        /// text. The stored code is shifted by the offset, but the message is looked up with the
        /// unshifted reason value.
        /// </summary>
        public void setFatalError(InMotionFatalError fatError)
        {
            // The reason is cast to uint before the offset is added, so the addition is done in
            // uint. A reason with value 0 gives 400, which isSet() reports as set. A plain error
            // code 0 would be reported as not set.
            this.errorCode = (uint)fatError.code + OFFSET_FATAL_ERROR_CODES;
            this.errorMessage = convertErrorReasonIdToString(fatError.code);
            // An unlisted source value gives "unknown error source". Each of the three lookups
            // falls back on its own, so one unknown part does not affect the other two.
            this.errorSource = convertErrorSourceIdToString(fatError.source);
            this.errorDetail = convertErrorDetailIdToString(fatError.detail);
        }


        /// <summary>
        /// Returns false only for codes 0 and 1. Every other value counts as set, including every
        /// shifted fatal code and 500 from handleException. handleException stores a parsed
        /// command-result number without any shift, so a parsed 0 or 1 leaves isSet() false.
        /// </summary>
        public bool isSet()
        {
            if ((this.errorCode == 0) || (this.errorCode == 1))
                return false;

            return true;
        }

        /// <summary>
        /// Classifies an exception message by a command-denied marker at its start. With the
        /// marker, the number after the last "Code:" is used as a command result. Without it, the
        /// message gets the generic code 500. Example: "eErrorCode_Autosampler_CommandDenied, x,
        /// Code:5" stores errorCode 5 and the command-result text for value 5. msg must not be
        /// null, because calling Split on null throws NullReferenceException.
        /// </summary>
        public void handleException(String msg)
        {
            // Split always returns at least one element. MsgSplit[0] therefore exists even when
            // msg has no comma, and in that case it is the whole message.
            String[] MsgSplit = msg.Split(',');
            // Only the first comma-separated piece is tested, and only as a prefix. Text may
            // follow the marker before the first comma, but the marker placed after a comma is not
            // recognised.
            if (MsgSplit[0].StartsWith("eErrorCode_Autosampler_CommandDenied"))
            {
                // LastIndexOf finds the final "Code:" if the text has several, and adding 5 skips
                // the five characters of "Code:". Everything after that point becomes the code
                // text, so "…Code:12" gives "12". Convert.ToUInt32 accepts leading and trailing
                // whitespace, so "Code: 12" also gives 12.
                String code = msg.Substring(msg.LastIndexOf("Code:") + 5);
                // Empty code text means "Code:" ends the message. This falls back to code 500 and
                // the raw message, but still marks the detail as a command that was not accepted.
                if (code == "")
                {
                    this.errorCode = 500;
                    this.errorMessage = msg;
                    this.errorSource = "InMotion";
                    this.errorDetail = "Command not accepted";
                }
                else
                {
                    // Convert.ToUInt32 parses decimal digits. Text such as "5x" throws
                    // FormatException, and a number above uint's maximum throws OverflowException.
                    // Either exception leaves this method before any field changes in this branch.
                    this.errorCode = Convert.ToUInt32(code);
                    // The same parsed number is both the stored code and the command-result value
                    // used for the lookup. A number that no case lists gives "unknown cmd
                    // rejection", while errorCode still holds that number.
                    this.errorMessage = convertCmdResultToString((EModernTimes_CmdResult)Convert.ToUInt32(code));
                    this.errorSource = "InMotion";
                    this.errorDetail = "Command not accepted";
                }
            }
            else
            {
                // Any message whose first piece lacks the marker ends up here. It gets code 500,
                // the raw text as the message, "InMotion" as the source and "unknown" as the
                // detail, whatever the message says.
                this.errorCode = 500;
                this.errorMessage = msg;
                this.errorSource = "InMotion";
                this.errorDetail = "unknown";
            }
        }

        /// <summary>
        /// Maps each general error code to a user-facing hint. The switch has no default label, so
        /// any unlisted value, including a number cast to the enum, returns the initial text.
        /// </summary>
        private static string convertInMotionErrorCodeToString(EInMotionErrorCode id)
        {
            // This initial value acts as the default for all values the cases below do not list.
            String res = "unknown error code.";
            switch (id)
            {
                case EInMotionErrorCode.eInMotionErrorCode_Internal: res = "Internal software error. Check PC connection and try again."; break;
                case EInMotionErrorCode.eInMotionErrorCode_Timeout: res = "InMotion timeout occurred. Check mechanics and cables."; break;
                case EInMotionErrorCode.eInMotionErrorCode_InvalidParam: res = "Parameter is not valid."; break;
                case EInMotionErrorCode.eInMotionErrorCode_NotPresent: res = "Device/Channel is not present. Check cables to pumps, stirrers, option boards and tower."; break;
                case EInMotionErrorCode.eInMotionErrorCode_SensorValue: res = "Wrong sensor value. Check connection to sensors."; break;
                case EInMotionErrorCode.eInMotionErrorCode_RackPosition: res = "Rack position error. Check Rack mechanics and Rack sensor board."; break;
                case EInMotionErrorCode.eInMotionErrorCode_DataMismatch: res = "Data mismatch. Check Rack and connections to RFID and Barcode Reader."; break;
                case EInMotionErrorCode.eInMotionErrorCode_NoConnection: res = "No connection to the autosampler. Check PC connection."; break;
                case EInMotionErrorCode.eInMotionErrorCode_FwUpdateError: res = "Error during Firmware Update."; break;
                case EInMotionErrorCode.eInMotionErrorCode_NotExecuted: res = "Test not executed yet."; break;
                case EInMotionErrorCode.eInMotionErrorCode_RackPresent: res = "Rack must not be present for this test. Remove Rack."; break;
                case EInMotionErrorCode.eInMotionErrorCode_LongtermTest: res = "Longterm test error. Check mechanics and restart Longterm test."; break;
                case EInMotionErrorCode.eInMotionErrorCode_RackType: res = "Wrong Rack Type detected. Mount correct Rack Type."; break;
                case EInMotionErrorCode.eInMotionErrorCode_AdjustmentValue: res = "Adjustment Value out of Range. Repeat Adjustment."; break;
                // The KF oven and gas-flow codes map to short texts. The fatal-reason table below
                // has its own, more detailed KF texts.
                case EInMotionErrorCode.eInMotionErrorCode_KFOven: res = "KF Oven Error."; break;
                case EInMotionErrorCode.eInMotionErrorCode_KFGasFlow: res = "KF Gas Flow Error."; break;
                case EInMotionErrorCode.eInMotionErrorCode_UserCancel: res = "User Abort."; break;
            }

            return res;
        }


        /// <summary>
        /// Builds the source text from the enum name that ToString() returns. For a value with no
        /// named member, ToString() returns the decimal number instead. Such a string is usually no
        /// longer than 13 characters and so comes back unchanged.
        /// </summary>
        private static String convertMessageIdToString(EModernTimes_MsgIdCode id)
        {
            String res = id.ToString();

            // A name of 13 characters or fewer is returned unchanged. A longer name loses exactly
            // its first 13 characters, so a 20-character name yields its last 7. The strict ">"
            // also keeps a name of exactly 13 characters from becoming empty, and keeps shorter
            // names from making Substring throw ArgumentOutOfRangeException.
            if (res.Length > 13)
                res = res.Substring(13);

            return res;
        }

        /// <summary>
        /// Maps a fatal reason to message text. Several reasons share a text. The motor-controller
        /// text is used for the control-failure, lost-home-position and driver-board-defect
        /// reasons, so errorMessage alone cannot tell these reasons apart; the shifted errorCode
        /// still can.
        /// </summary>
        private static String convertErrorReasonIdToString(EModernTimes_ErrorReason id)
        {
            String res = "unknown error reason";
            switch (id)
            {
                case EModernTimes_ErrorReason.eModernTimes_ErrorInternalError: res = "InternalError (software failure)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorMotorControlFailure: res = "Motor controller error. Check MotorDriver board."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorMotorHardwareFailure: res = "Motor hardware error. Check MotorDriver board, motor, Sensor board, cables."; break;
                // Returns the same text as the hardware-failure case above, so the message does
                // not separate a timeout from a hardware fault.
                case EModernTimes_ErrorReason.eModernTimes_ErrorMotorTimeoutFailure: res = "Motor hardware error. Check MotorDriver board, motor, Sensor board, cables."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorRackBlocked: res = "Rack drive blocked. Check mechanics, electronics, sensors and cables."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorRackMovedInStopped: res = "Rack has been improperly moved."; break;
                // Shares the motor-controller text with the control-failure and
                // driver-board-defect cases.
                case EModernTimes_ErrorReason.eModernTimes_ErrorMotorLostHomePosition: res = "Motor controller error. Check MotorDriver board."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorMotorLostRotationPosition: res = "Tower lift is not in rotation position. Possibly moved by operator."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorMotorMissedRotationPosition: res = "Tower lift has not reached the rotation position. Check mechanics and electronics."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorHomingFailed: res = "Home position not reached. Check mechanics, sensor and sensor board."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorConnectionLost: res = "Communication error.  Life sign missing."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorIOExpander: res = "IO expander error. Check FunctionOption board, DataOption board, MotorDriver boards. "; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorStopInHoming: res = "StopInHoming (stop in homing not allowed)"; break;
                // This text starts with a space, and the space is stored in errorMessage as it is.
                case EModernTimes_ErrorReason.eModernTimes_ErrorI2CEepromFailure: res = " EEProm access error. Check InMotion Main board and SensorTower board."; break;
                case EModernTimes_ErrorReason.eModerntimes_ErrorRackParameterFailure: res = "Rack data is inconsistent. Re-install or exchange rack. "; break;
                case EModernTimes_ErrorReason.eModerntimes_ErrorOverCurrent: res = "Over current detected. Possibly too many devices used simultaneously. Check electronics."; break;
                case EModernTimes_ErrorReason.eModerntimes_ErrorRfidReaderFailure: res = "RFID reading/writing error."; break;
                // This text contains the enum member's own name, followed by a description in
                // parentheses.
                case EModernTimes_ErrorReason.eModerntimes_ErrorLongTermTestFailure: res = "eModerntimes_ErrorLongTermTestFailure (Long Term Test Stop with Failure)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorLowVoltage: res = "Supply voltage is too low."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorConfigurationError: res = "Autosampler not correctly assembled."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorBarcodeReaderError: res = "Barcode reader error."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorWrongPnPDevice: res = "Device not correctly connected. Ensure that the devices are connected to the correct ports."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorWrongOneWireDevice: res = "Unknown device detected. Check pump, stirrer and cables."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorTooManyOneWireDevices: res = "Too many devices at pump or stirrer output detected."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorNotTypification: res = "The type of the InMotion is not set. Define instrument type first."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorCalibrationData: res = "SPR 200: Adjustment data missing or invalid. Replace pump."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorMotorDriverBoardDefect: res = "Motor controller error. Check MotorDriver board."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorMotorMoveFailed: res = "Positioning error."; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorTooManyOptionBoards: res = "Too many option boards detected. Remove one board."; break;
                // From here on, the KF reason texts start with a short name followed by a
                // description in parentheses, not with a hint for the user.
                case EModernTimes_ErrorReason.eModernTimes_ErrorKF_BoardFailure: res = "KF_BoardFailure (KF Function board defect failure)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorKF_OvenTemperature: res = "KF_OvenTemperature (Temperature control failure)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorKF_TemperatureSensorFailure: res = "KF_TemperatureSensorFailure (PT100 defect)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorKF_MainsVoltageInstable: res = "KF_MainsVoltageInstable (Mains voltage detection instable)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorKF_MainsVoltageRelayFailure: res = "KF_MainsVoltageRelayFailure (Mains voltage relay setting failure)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorFirmwareUpdateNeededForHardware: res = "FirmwareUpdateNeededForHardware (Firmware update demanded for new boards)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorKF_GasFlowSensorFailure: res = "KF_GasFlowSensorFailure (Gas flow control sensor reading failure)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorKF_GasFlowSensorOverFlow: res = "KF_GasFlowSensorOverFlow (Gas flow control sensor over flow failure)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorKF_GasFlowWrongDirection: res = "KF_GasFlowWrongDirection (Gas flow is negative)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorKF_GasFlowStaysAtZero: res = "KF_GasFlowStaysAtZero (Gas flow stays at zero)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorKF_GasFlowPressureTooLow: res = "KF_GasFlowPressureTooLow (Gas flow pressure too low)"; break;
                case EModernTimes_ErrorReason.eModernTimes_ErrorKF_WatchDogFailure: res = "KF_WatchDogFailure (Watchdog has been triggered)"; break;
            }
            // Unlisted reasons return "unknown error reason". setFatalError still stores the
            // shifted code, so the number stays available.
            return res;
        }


        /// <summary>
        /// Maps a fatal-error source to a short component name. Each case returns a name only, with
        /// no hint for the user, and unlisted values give "unknown error source".
        /// </summary>
        private static String convertErrorSourceIdToString(EModernTimes_ErrorSource id)
        {
            String res = "unknown error source";
            switch (id)
            {
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceMainBoard: res = "MainBoard"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceRack: res = "Rack"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceTowerA: res = "TowerA"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceTowerB: res = "TowerB"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceXYZLogic: res = "XYZLogic"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceFunctionOptionBoard: res = "FunctionOptionBoard"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceDataOptionBoard: res = "DataOptionBoard"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceKFBoard: res = "KF-FunctionBard"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePressureBoard: res = "PressureBoard"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceUSB: res = "USB"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceMotorX: res = "MotorX"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceMotorY1: res = "MotorY1"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceMotorZ1: res = "MotorZ1"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceMotorY2: res = "MotorY2"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceMotorZ2: res = "MotorZ2"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePump1b: res = "Pump1b"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePump2a: res = "Pump2a"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePump2b: res = "Pump2b"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePump3a: res = "Pump3a"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePump3b: res = "Pump3b"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePump4a: res = "Pump4a"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePump4b: res = "Pump4b"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePump5a: res = "Pump5a"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePump5b: res = "Pump5b"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePump6a: res = "Pump6a"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourcePump6b: res = "Pump6b"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceStirrer1: res = "Stirrer1"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceStirrer2: res = "Stirrer2"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceStirrer3: res = "Stirrer3"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceStirrer4: res = "Stirrer4"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceStirrer5: res = "Stirrer5"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceStirrer6: res = "Stirrer6"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceLedGreenTowerA: res = "LedGreenTowerA"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceLedRedTowerA: res = "LedRedTowerA"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceLedGreenTowerB: res = "LedGreenTowerB"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceLedRedTowerB: res = "LedRedTowerB"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceBuzzerTowerA: res = "BuzzerTowerA"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceBuzzerTowerB: res = "BuzzerTowerB"; break;
                // The "//" is part of the string literal, not a comment, so it appears in
                // errorSource.
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceCoverUp: res = "CoverUp (//row at handling station)"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceCoverUp1: res = "CoverUp1"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceCoverUp2: res = "CoverUp2"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceCoverUp3: res = "CoverUp3"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceCoverUp4: res = "CoverUp4"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceCoverUp5: res = "CoverUp5"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceRFID1: res = "RFID1"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceRFID2: res = "RFID2"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceBarcode1: res = "Barcode1"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceBarcode2: res = "Barcode2"; break;
                // This text ends with a space, and the space is kept in errorSource.
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceKF_TemperatureSensor: res = "KF_TemperatureSensor "; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceKF_OvenPowerBoard: res = "KF_OvenPowerBoard"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceKF_RackSensorBoard: res = "KF_RackSensorBoard"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceKF_AirPump: res = "KF_AirPump"; break;
                case EModernTimes_ErrorSource.eModernTimes_ErrorSourceKF_StopValve: res = "KF_StopValve"; break;
            }

            return res;
        }


        /// <summary>
        /// Maps a fatal-error detail to text. The None value maps to the word "None", so a fatal
        /// error without a detail shows "None" rather than an empty field. Unlisted values give
        /// "unknown error detail".
        /// </summary>
        private static String convertErrorDetailIdToString(EModernTimes_ErrorDetail id)
        {
            String res = "unknown error detail";

            switch (id)
            {
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailNone: res = "None"; break;
                // The motor-step detail texts give the failing driver command in parentheses after
                // the member-style name.
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailSteppermotor: res = "Steppermotor (L6470 sent Motor error)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailGoUntil: res = "GoUntil (L6470 GoUntil failed)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailGetParameter: res = "GetParameter (L6470 GetParameter(x) failed)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailGetPosition: res = "GetPosition (L6470 GetParameter(Position) failed)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailRun: res = "Run (L6470 Run failed)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailSetParameter: res = "SetParameter (L6470 SetParameter failed)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailQeiAtStart: res = "QeiAtStart (QEI failed at start)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailQeiAtStopped: res = "QeiAtStopped (QEI failed at stopped)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailQeiAtMoving: res = "QeiAtMoving (QEI failed at moving)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailGoto: res = "Goto (L6470 GoTo failed)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailStop: res = "Stop (L6470 stop failed)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailReleaseSW: res = "ReleaseSW (release home sensor failed)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailHomeSensorIntrDuringReleaseSW: res = "HomeSensorIntrDuringReleaseSW (home sensor interrupt when leaving home sensor (ReleaseSW))"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailHomeSensorIntrGoto: res = "HomeSensorIntrGoto (home sensor interrupt when moving)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailHomingMove: res = "HomingMove (homing failed)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailStopRack: res = "StopRack (stop rack failed)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailStopLift: res = "StopLift (stop lift failed)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailUserManipulation: res = "UserManipulation (the user has probably lifted the titration head during homing)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailBeakerDetectionTooEarly: res = "BeakerDetectionTooEarly (may be the beaker is too high)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailFlash: res = "Flash (internal flash failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailOneWire: res = "OneWire (internal one wire failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailIOExpanderError: res = "IOExpanderError (external io-expander failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailIOExpanderParam: res = "IOExpanderParam (external io-expander software failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailIOExpanderNotPresent: res = "IOExpanderNotPresent (external io-expander not present)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailIOExpanderPlausibilityFailure: res = "IOExpanderPlausibilityFailure (external io-expander and L6470 have different home sensor values)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailIOExpanderNotSupported: res = "IOExpanderNotSupported (external too many io-expander)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailPWMExpanderError: res = "PWMExpanderError (external PWM-expander software failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailMoveLiftUp: res = "MoveLiftUp (go to next sample)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailMoveRack: res = "MoveRack (go to next sample)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailMoveLiftDown: res = "MoveLiftDown (go to next sample)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailYwithoutZ: res = "YwithoutZ (Motor Control Y present without Z)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailYwithoutX: res = "YwithoutX (Motor Control Y present without X (not used now))"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailNoMotorDetected: res = "NoMotorDetected (No Motor Control present)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailNoI2CEepromDetected: res = "NoI2CEepromDetected (No I2C Eeprom present)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailRackPlatformWrong: res = "RackPlatformWrong (Rack Platform does not fit to the Device Platform)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailRfidInventaryFailure: res = "RfidInventaryFailure (RFID Failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailRfidPollingFailure: res = "RfidPollingFailure (RFID polling read Failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailRfidReadFailure: res = "RfidReadFailure (RFID read Failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailRfidWriteFailure: res = "RfidWriteFailure (RFID write Failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailRfidComFailure: res = "RfidComFailure (RFID SPI communication Failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailRfidIntFailure: res = "RfidIntFailure (RFID internal Failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailLifeSignMissing: res = "LifeSignMissing (Life sign response from instrument missing)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailUSBConnectionLost: res = "USBConnectionLost (USB connection lost)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailUserFailure: res = "UserFailure (the user plugged the wrong device at the Autosampler)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailTypificationChecksum: res = "TypificationChecksum (Typification Checksum not valid)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailTypificationDeviceType: res = "TypificationDeviceType (Typification Device Type not valid)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailTypificationHWRevision: res = "TypificationHWRevision (Typification Hardware Revision not valid)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailTypificationPlatform: res = "TypificationPlatform (Typification Platform not valid)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailTypificationMissing: res = "TypificationMissing"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailTowerBwithoutA: res = "TowerBwithoutA (Tower B)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailWithoutTowerA: res = "WithoutTowerA (No tower A)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailWithoutX: res = "WithoutX (No Rack MotorControl)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailWithoutRFIDreader: res = "WithoutRFIDreader (No TRF796x detected)"; break;
                // This case and the next two end with the same text in parentheses, so only the
                // leading name tells them apart.
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailNoTowerTypification: res = "NoTowerTypification (Tower is not typified)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailTowerTypificationWrong: res = "TowerTypificationWrong (Tower is not typified)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailTowerOrientationWrong: res = "TowerOrientationWrong (Tower is not typified)"; break;
                // This case and the next one share the text in parentheses. The leading name is
                // what differs.
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailFlexWithY: res = "FlexWithY (Flex Tower with Y)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailProMaxWithoutY: res = "ProMaxWithoutY (Flex Tower with Y)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_OvenTemperatureADC: res = "KF_OvenTemperatureADC (ADC Failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_OvenTemperatureSensor: res = "KF_OvenTemperatureSensor (ADC PT100 failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_BoardMissing: res = "KF_BoardMissing (KF board missing)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_ConfigurationFailed: res = "KF_ConfigurationFailed (ADC PT100 configuration failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_MainsVoltageTooLow: res = "KF_MainsVoltageTooLow (Mains voltage changed from 230V to 110V)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_MainsVoltageTooHigh: res = "KF_MainsVoltageTooHigh (Mains voltage changed from 110V to 230V)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_BoardRevisionTooHigh: res = "KF_BoardRevisionTooHigh (Revision of KF board too high for Firmware)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_OvenTemperatureTooHigh: res = "KF_OvenTemperatureTooHigh (ADC PT100 failure or Oven control failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_OvenTemperatureTooLow: res = "KF_OvenTemperatureTooLow (ADC PT100 failure or Oven control failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_OvenTemperatureSensorMissing: res = "KF_OvenTemperatureSensorMissing (Temperature Sensor Resistor out of range)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_TypificationDongleFailure: res = "KF_TypificationDongleFailure (Typification dongle found in standard device)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_GasFlowUserFailure: res = "KF_GasFlowUserFailure (Gas flow user failure)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_HeatingTubeFailure: res = "KF_HeatingTubeFailure (Heating tube wrong connected)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_RangeRelayNotOpen: res = "KF_RangeRelayNotOpen (Range Relay not open)"; break;
                case EModernTimes_ErrorDetail.eModernTimes_ErrorDetailKF_RangeRelayNotClosed: res = "KF_RangeRelayNotClosed (Range Relay not closed)"; break;
            }

            // Returns the mapped text, or the default when no case matched.
            return res;
        }


        /// <summary>
        /// Maps a command-result number to text. Within this class, only handleException calls it.
        /// The table also lists the two acceptance results, so a denial message carrying an
        /// acceptance value gets acceptance text as its errorMessage.
        /// </summary>
        private static String convertCmdResultToString(EModernTimes_CmdResult id)
        {
            String res = "unknown cmd rejection";
            switch (id)
            {
                // Acceptance results are mapped like rejections. Their underlying values decide
                // whether isSet() treats a parsed code as an error.
                case EModernTimes_CmdResult.eModernTimes_CmdAccepted: res = "command successful accepted"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdAcceptedAndExecuted: res = "command already executed at the same time as reply is sent"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionUnknownCmd: res = "command id unknown"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionNotImplemented: res = "command not accepted in this Version"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionInternalError: res = "Software failure"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionParameterRange: res = "parameter values outside range"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionWrongCmd: res = "Wrong command parameters"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionDeviceNotPresent: res = "device not present."; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionWrongConfig: res = "wrong configuration data"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionWrongState: res = "device is not ready."; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionInvalidFwImage: res = "Firmware update image is invalid"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionCrcError: res = "CRC error"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionInternalFlashError: res = "Internal error at writing to internal flash"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionExternalFlashError: res = "External error at writing to internal flash"; break;
                // The rack-not-ready and RFID-write-error results return the same rack-data text,
                // so errorMessage does not tell them apart.
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionRackNotReady: res = "Error when writing InMotion rack data. Install rack correctly and reconfigure the rack again in the InMotion titration stand setup."; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionLiftNotReady: res = "Action not possible, while tower lift is moving."; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionXYZNotReady: res = "Not ready for this command"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionLiftInWrongPosition: res = "Lift in wrong position for this command"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionRackInWrongPosition: res = "Rack in wrong position for this command"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionCalcTargetLiftFailed: res = "Calculation of Lift Target failed"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionCalcTargetRackFailed: res = "Calculation of Rack Target failed"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionWrongMotorState: res = "Command not possible in actual motor state"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionGetPresentCallDenied: res = "Get Channel Present can't be called when channel is active"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionOneWireNotPresent: res = "No One wire Eeprom"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionOneWireAccessError: res = "One wire file open failed"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionOneWireReadError: res = "One wire file read failed"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionOneWireWriteError: res = "One wire file write failed"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionOneWireTypeWrong: res = "One wire typification failure"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionChannelNotPresent: res = "Channel is not available"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionChannelInUse: res = "Channel is already on by other command"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionChannelLocked: res = "Channel is used by neighbor channel"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionAliquotationDenied: res = "The aliquoting beaker is configured but not supported by this InMotion type. Change the configuration in the titration stand setup."; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionRackAtAliquotation: res = "Lift Position not possible at Aliquotation"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionRfidUnknownReader: res = "Unknown RFID reader device"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionRfidBadBlockAlign: res = "RFID reader bad memory block alignment"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionRfidReaderError: res = "RFID reader does not work"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionRfidNoContactlessDevice: res = "No contactless device in RFID reader range"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionRfidReaderComm: res = "RFID reader communication error"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionRfidTooManyContactlessDev: res = "RFID reader too many contactless devices"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionRfidNoRespFromContactlessDev: res = "RFID reader no response from contactless device"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionRfidBadRespFromContactlessDev: res = "RFID reader bad response from contactless device"; break;
                // This case and the next two all return the bare text "RFID reader". Only
                // errorCode tells the three results apart.
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionRfidViccCommandError: res = "RFID reader"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionRfidViccBlockOutOfRange: res = "RFID reader"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionRfidViccGeneralError: res = "RFID reader"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionRfidWriteError: res = "Error when writing InMotion rack data. Install rack correctly and reconfigure the rack again in the InMotion titration stand setup."; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionSampleReaderDeviceBusy: res = "RFID/Barcode reader is busy (reading or writing)"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionSampleReaderIsReadOnly: res = "Barcode reader can't write data)"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionRackTypeNotValid: res = "No or incompatible rack in position on InMotion."; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionRackTypeHasNoCoverUp: res = "No CoverUp available for actual rack type"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionRackTypeHasNoHandlingStation: res = "No Handling Station available for actual rack type"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionLiftBlockedByBeaker: res = "Move lift down command when beaker detected"; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionNoDataAvailable: res = "No data available from barcode reader"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionArmNotAtAliquotation: res = "Lift Position not possible if Y not at Aliquotation"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionWrongDirection: res = "The pump direction is not supported by the connected pump."; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionWrongRate: res = "The pump rate is not supported by the connected pump."; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionWrongRowForSampleData: res = "Actual beaker is at wrong row for RFID or barcode reader"; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionCOD_Denied: res = "COD kit is configured but not supported by this InMotion type. Change the configuration in the titration stand setup."; break;
                case EModernTimes_CmdResult.eModernTimes_CmdRejectionMoveToAliquotationBeakerDenied: res = "Moving to Aliquotation beaker not possible."; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionPumpOutputUsedByKF_GasFlowControl: res = "Pump output is used by air pump or stop valve."; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionNotSupportedByKF_Type: res = "Command not supported by InMotionKF type."; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionWrongKF_GasFlowControl: res = "Wrong air pump or stop valve at pump output."; break;
                case EModernTimes_CmdResult.eModerntimes_CmdRejectionPumpOutputUsedByKF_HeatingTube: res = "Pump output is used by heating tube."; break;
            }

            // Returns the mapped text, or "unknown cmd rejection" for any number no case lists.
            return res;
        }
    };
}
