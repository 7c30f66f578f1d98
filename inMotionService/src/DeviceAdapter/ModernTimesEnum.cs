/*
 * Holds only enum declarations for the DeviceAdapter namespace. They cover device presence and
 * state, error reasons and sources, rack types, lift positions, message identifiers, and test,
 * oven and logging selectors. There is no logic here, so each enum's behaviour lies entirely in
 * its numeric values. Many members carry explicit values with deliberate gaps, several enums
 * declare aliases that share a value with another member, and some end with a NOF member equal to
 * the count of the contiguous members before it. Changing a value or inserting a member between
 * implicitly numbered ones renumbers everything after it.
 */
namespace DeviceAdapter
{
	#region TBASE
	public enum EModernTimes_PresentState
	{
		eModernTimesPresentState_NotInstalled = 0,
  		eModernTimesPresentState_Installed = 1,
  		eModernTimesPresentState_WrongInstalled = 2,
  		eModernTimesPresentState_FlowControlInstalled = 3,
  		eModernTimesPresentState_HeatingTubeInstalled = 4,
  		/// <summary>
  		/// Equals the count of the five states 0 to 4, so it can serve as an exclusive upper bound
  		/// or an array size; a new state must go before it, and this value must then be raised.
  		/// </summary>
  		eModernTimesPresentState_NOF_PRESENT_STATES = 5,
	};

	public enum EModernTimes_SampleReader
	{
		eModernTimesSampleReader_RFID = 0,
  		eModernTimesSampleReader_Barcode = 1,
  		/// <summary>
  		/// Count of the two reader kinds (0 and 1), kept last so it can bound loops over readers.
  		/// </summary>
  		eModernTimesSampleReader_NOF_SAMPLE_READER = 2
	};

	public enum EModernTimes_SampleReaderResult
	{
		eModernTimesSampleReader_Busy = 0,
  		eModernTimesSampleReader_Success = 1,
  		/// <summary>
  		/// Values are explicit, so source order does not matter: Failure is 3 and NoData is 2 even
  		/// though Failure is listed first. Casting an integer picks the member by value, not by
  		/// position.
  		/// </summary>
  		eModernTimesSampleReader_Failure = 3,
  		eModernTimesSampleReader_NoData = 2,
  		eModernTimesSampleReader_TooManyDevices = 4,
  		eModernTimesSampleReader_LayoutFailure = 5,
  		eModernTimesSampleReader_DeviceTypeWrong = 6,
  		eModernTimesSampleReader_ChecksumFailure = 7
	};


	public enum EModernTimes_OvenState
	{
		/// <summary>
		/// Contiguous from 0 to 9, so an integer is a named oven state exactly when it lies in that
		/// range.
		/// </summary>
		eModernTimesOvenState_StateUnitialized = 0,
  		eModernTimesOvenState_StateStopped = 1,
  		eModernTimesOvenState_StateHeating = 2,
  		eModernTimesOvenState_StateHeatingSlope = 3,
  		eModernTimesOvenState_StateHeatingComplete = 4,
  		eModernTimesOvenState_StateRunning = 5,
  		eModernTimesOvenState_StateCooling = 6,
  		eModernTimesOvenState_StateStabilisation = 7,
  		eModernTimesOvenState_TestEmergencyStop = 8,
  		eModernTimesOvenState_TestMainsVoltageRelay = 9
	};


	#endregion TBASE

	#region TINFO
	public enum EModernTimes_State
	{
		/// <summary>
		/// Members without an initializer count up from here: Uninitilized is 1, Ready is 3,
		/// UnrecoverableError is 5 and UninitilizedIdle is 8.
		/// </summary>
		NotAvailable = 0,
		Uninitilized,
		Initilizing,
		Ready,
		Error,
		UnrecoverableError,
		PowerOff,
		FirmwareUpdate,
		UninitilizedIdle,
		/// <summary>
		/// Explicit 11 leaves 9 and 10 unnamed, so casting either gives a value for which
		/// Enum.IsDefined returns false.
		/// </summary>
		Moving = 11,
		/// <summary>
		/// Alias with the value 5, the same as UnrecoverableError. Both names compare equal, and
		/// .NET does not specify which of them ToString returns for 5.
		/// </summary>
		eModernTimes_DeviceStateFatalError = UnrecoverableError,
		eModernTimes_DeviceStateCpuException = 12
	};

	/// <summary>
	/// Values run without gaps from 0 to 40. The four members 14 to 17 are spelled with the prefix
	/// eModerntimes (lower-case t), and references must match that exact spelling.
	/// </summary>
	public enum EModernTimes_ErrorReason
	{
		eModernTimes_ErrorInternalError = 0,
		eModernTimes_ErrorMotorControlFailure = 1,
		eModernTimes_ErrorMotorHardwareFailure = 2,
		eModernTimes_ErrorMotorTimeoutFailure = 3,
		eModernTimes_ErrorRackBlocked = 4,
		eModernTimes_ErrorRackMovedInStopped = 5,
		eModernTimes_ErrorMotorLostHomePosition = 6,
		eModernTimes_ErrorMotorLostRotationPosition = 7,
		eModernTimes_ErrorMotorMissedRotationPosition = 8,
		eModernTimes_ErrorHomingFailed = 9,
		eModernTimes_ErrorConnectionLost = 10,
		eModernTimes_ErrorIOExpander = 11,
		eModernTimes_ErrorStopInHoming = 12,
		eModernTimes_ErrorI2CEepromFailure = 13,
		eModerntimes_ErrorRackParameterFailure = 14,
		eModerntimes_ErrorOverCurrent = 15,
		eModerntimes_ErrorRfidReaderFailure = 16,
		eModerntimes_ErrorLongTermTestFailure = 17,
		eModernTimes_ErrorLowVoltage = 18,
		eModernTimes_ErrorConfigurationError = 19,
		eModernTimes_ErrorBarcodeReaderError =20,
		eModernTimes_ErrorWrongPnPDevice = 21,
		eModernTimes_ErrorWrongOneWireDevice = 22,
		eModernTimes_ErrorTooManyOneWireDevices = 23,
		eModernTimes_ErrorNotTypification = 24,
		eModernTimes_ErrorCalibrationData = 25,
		eModernTimes_ErrorMotorDriverBoardDefect = 26,
		eModernTimes_ErrorMotorMoveFailed = 27,
		eModernTimes_ErrorTooManyOptionBoards = 28,
		eModernTimes_ErrorKF_BoardFailure = 29,
		eModernTimes_ErrorKF_OvenTemperature = 30,
		eModernTimes_ErrorKF_TemperatureSensorFailure = 31,
		eModernTimes_ErrorKF_MainsVoltageInstable = 32,
		eModernTimes_ErrorKF_MainsVoltageRelayFailure = 33,
		eModernTimes_ErrorFirmwareUpdateNeededForHardware = 34,
		eModernTimes_ErrorKF_GasFlowSensorFailure = 35,
		eModernTimes_ErrorKF_GasFlowSensorOverFlow = 36,
		eModernTimes_ErrorKF_GasFlowWrongDirection = 37,
		eModernTimes_ErrorKF_GasFlowStaysAtZero = 38,
		eModernTimes_ErrorKF_GasFlowPressureTooLow = 39,
		eModernTimes_ErrorKF_WatchDogFailure = 40
	};

	/// <summary>
	/// Values are grouped in numbered blocks with gaps: boards and links 0 to 9, motors 20 to 24,
	/// pumps 31 to 42, stirrers 46 to 51, tower lights and buzzers 54 to 59, cover-up 61 to 66,
	/// readers 70 to 73, and KF parts from 74 upward. Values in the gaps are undefined.
	/// </summary>
	public enum EModernTimes_ErrorSource
	{
		eModernTimes_ErrorSourceMainBoard = 0,
		eModernTimes_ErrorSourceRack = 1,
		eModernTimes_ErrorSourceTowerA = 2,
		eModernTimes_ErrorSourceTowerB = 3,
		eModernTimes_ErrorSourceXYZLogic = 4,
		eModernTimes_ErrorSourceFunctionOptionBoard = 5,
		eModernTimes_ErrorSourceDataOptionBoard =6,
		eModernTimes_ErrorSourceKFBoard = 7,
		eModernTimes_ErrorSourcePressureBoard = 8,
		eModernTimes_ErrorSourceUSB = 9,
		/// <summary>
		/// Motor members follow the order X, Y1, Z1, Y2, Z2, which matches the per-axis members in
		/// EModernTimes_SensorStateTest.
		/// </summary>
		eModernTimes_ErrorSourceMotorX = 20,
		eModernTimes_ErrorSourceMotorY1 = 21,
		eModernTimes_ErrorSourceMotorZ1 = 22,
		eModernTimes_ErrorSourceMotorY2 = 23,
		eModernTimes_ErrorSourceMotorZ2 = 24,
		/// <summary>
		/// Pump n channel a has value 29 + 2n and channel b has 30 + 2n; for example, pump 3a is 29
		/// + 6 = 35 and pump 3b is 36.
		/// </summary>
		eModernTimes_ErrorSourcePump1a = 31,
		eModernTimes_ErrorSourcePump1b = 32,
		eModernTimes_ErrorSourcePump2a = 33,
		eModernTimes_ErrorSourcePump2b = 34,
		eModernTimes_ErrorSourcePump3a = 35,
		eModernTimes_ErrorSourcePump3b = 36,
		eModernTimes_ErrorSourcePump4a = 37,
		eModernTimes_ErrorSourcePump4b = 38,
		eModernTimes_ErrorSourcePump5a = 39,
		eModernTimes_ErrorSourcePump5b = 40,
		eModernTimes_ErrorSourcePump6a = 41,
		eModernTimes_ErrorSourcePump6b = 42,
		/// <summary>
		/// Stirrer n has value 45 + n, so Stirrer4 is 49.
		/// </summary>
		eModernTimes_ErrorSourceStirrer1 = 46,
		eModernTimes_ErrorSourceStirrer2 = 47,
		eModernTimes_ErrorSourceStirrer3 = 48,
		eModernTimes_ErrorSourceStirrer4 = 49,
		eModernTimes_ErrorSourceStirrer5 = 50,
		eModernTimes_ErrorSourceStirrer6 = 51,
		eModernTimes_ErrorSourceLedGreenTowerA = 54,
		eModernTimes_ErrorSourceLedRedTowerA = 55,
		eModernTimes_ErrorSourceLedGreenTowerB = 56,
		eModernTimes_ErrorSourceLedRedTowerB = 57,
		eModernTimes_ErrorSourceBuzzerTowerA = 58,
		eModernTimes_ErrorSourceBuzzerTowerB = 59,
		eModernTimes_ErrorSourceCoverUp = 61,
		eModernTimes_ErrorSourceCoverUp1 = 62,
		eModernTimes_ErrorSourceCoverUp2 = 63,
		eModernTimes_ErrorSourceCoverUp3 = 64,
		eModernTimes_ErrorSourceCoverUp4 = 65,
		eModernTimes_ErrorSourceCoverUp5 = 66,
		eModernTimes_ErrorSourceRFID1 = 70,
		eModernTimes_ErrorSourceRFID2 = 71,
		eModernTimes_ErrorSourceBarcode1 = 72,
		eModernTimes_ErrorSourceBarcode2 = 73,
		/// <summary>
		/// The KF members are 74 to 76, then 81 and 83; 77 to 80 and 82 have no name.
		/// </summary>
		eModernTimes_ErrorSourceKF_TemperatureSensor = 74,
		eModernTimes_ErrorSourceKF_OvenPowerBoard = 75,
		eModernTimes_ErrorSourceKF_RackSensorBoard = 76,
		eModernTimes_ErrorSourceKF_AirPump = 81,
		eModernTimes_ErrorSourceKF_StopValve = 83
	};


	/// <summary>
	/// No initializers, so None is 0 and is also the default value of a field of this type.
	/// </summary>
	public enum EModernTimes_TowerOrientation
	{
		None,
		Left,
		Right
	};

	/// <summary>
	/// Untypified is 0, so an unset field of this type reads as Untypified. Flex is 1, Pro_Max is 2
	/// and KF is 3.
	/// </summary>
	public enum EModernTimes_TowerType
	{
		Untypified,
		Flex,
		Pro_Max,
		KF
	};

	#endregion TINFO

	#region TRACK
	public enum EModernTimes_RackType
	{
		/// <summary>
		/// Every member up to NOF is numbered implicitly by position: None 0, Rack_3_34_100mL 1,
		/// Rack_5_182_25mL 10, RackMax_2_24_250mL 11 and KF_Rack_Compact_5mL 15. Inserting a member
		/// anywhere shifts every later value.
		/// </summary>
		eModernTimes_RackType_None,
		// 100 mL tubes (Rack layout 3-34)
		eModernTimes_Rack_3_34_100mL,
		// 80 mL tubes (Rack layout 4-69)
		eModernTimes_Rack_4_69_80mL,
		// special rack (Rack layout 1-18) 100 mL
		eModernTimes_Rack_1_18_100mL,
		// 100 mL tubes (rack layout 3-55)
		eModernTimes_RackMax_3_55_100mL,
		// 250 mL beaker (rack layout 1-11)
		eModernTimes_Rack_1_11_250mL,
		// 180 mL beaker (rack layout 1-15)
		eModernTimes_Rack_1_15_180mL,
		// 80 mL beakers (based on 1-27)
		eModernTimes_Rack_1_27_80mL,
		// 25 mL beakers and reference test (based on 1-50)
		eModernTimes_Rack_1_50_25mL,
		// 180 mL beakers (based on 2-23)
		eModernTimes_Rack_2_23_180mL,
		// 25 mL beakers (based on 5-182)
		eModernTimes_Rack_5_182_25mL,
		
		eModernTimes_RackMax_2_24_250mL,
		eModernTimes_RackMax_2_43_180mL,
		eModernTimes_RackMax_4_113_80mL,
		eModernTimes_RackMax_6_303_25mL,
		
		/// <summary>
		/// The KF compact racks take 15, 16, 17 and 18 (Future) by position.
		/// </summary>
		eModernTimes_KF_Rack_Compact_5mL,
		eModernTimes_KF_Rack_Compact_10mL,
		eModernTimes_KF_Rack_Compact_20mL,
		eModernTimes_KF_Rack_Compact_Future,
		
		//general layouts
		eModernTimes_RackSegment_100mL_250mL,

		// water
		eModernTimes_Water_Rack_1_18_100mL,
		eModernTimes_Water_Rack_2_29_100mL,
		eModernTimes_Water_Rack_3_61_80mL,
		
    	/// <summary>
    	/// Evaluates to 23, the count of the members 0 to 22 above it.
    	/// </summary>
    	eModernTimes_RackType_NOF_RACK_TYPES,
		/// <summary>
		/// Alias of None, so both compare equal at 0; the next member is initialized explicitly, so
		/// this alias does not disturb the numbering that follows.
		/// </summary>
		RACK_TYPE_UNKNOWN = eModernTimes_RackType_None,
		/// <summary>
		/// Computed from NOF as 23 + 1 = 24, and the next member is 25. Adding a rack type before
		/// NOF moves both Titan values up by one and leaves no gap.
		/// </summary>
		eModernTimes_MT_Rack_10_15mL_Titan = eModernTimes_RackType_NOF_RACK_TYPES + 1,
		eModernTimes_MT_Rack_20_35mL_Titan
	};

	/// <summary>
	/// Implicit values 0 to 5. None is 0 and Ok is 1, so a default-initialized field reads None
	/// rather than Ok.
	/// </summary>
	public enum EModernTimes_RackPresentState
	{
		eModernTimesRackPresentState_None,
		eModernTimesRackPresentState_Ok,
		eModernTimesRackPresentState_Failure,
		eModernTimesRackPresentState_TypeUnknown,
		eModernTimesRackPresentState_LayoutUnknown,
		eModernTimesRackPresentState_CalibrationDataFailure
	};


	/// <summary>
	/// Explicit values 0 to 3.
	/// </summary>
	public enum EModernTimes_RackFamily
	{
		eModernTimesRackFamily_Standard = 0,
		eModernTimesRackFamily_Dual = 1,
		eModernTimesRackFamily_Water = 2,
		eModernTimesRackFamily_KF = 3
	};

	/// <summary>
	/// Ok is 0, so the default value of a field of this type is Ok.
	/// </summary>
	public enum EModernTimes_RackDataStatus
	{
		eModernTimesRackDataStatus_Ok = 0,
		eModernTimesRackDataStatus_DataFailure = 1,
		eModernTimesRackDataStatus_ParameterFailure = 2
	};
	#endregion TRACK

	#region TTITRATIONHEAD
	
	public enum EModernTimes_TitrationHead
	{
		eModernTimesTitrationHead_Standard = 0,
		eModernTimesTitrationHead_Aliquotation = 1,
		eModernTimesTitrationHead_COD = 2,
		/// <summary>
		/// Count of the three head kinds 0 to 2.
		/// </summary>
		eModernTimesTitrationHead_NOF = 3
	};
	
	public enum EModernTimes_RackValid
	{
		/// <summary>
		/// RackWrong is 0, so the default value of a field of this type is RackWrong, not Ok.
		/// </summary>
		eModernTimesRackValid_RackWrong = 0,
		eModernTimesRackValid_Ok = 1,
		eModernTimesRackValid_AliquotationWrong = 2,
		eModernTimesRackValid_COD_Wrong = 3,
		/// <summary>
		/// Alias with the value 1, the same as Ok. Note the capital E in the prefix, which differs
		/// from the other members.
		/// </summary>
		EModernTimesRackValid_valid = eModernTimesRackValid_Ok
	};

	public enum EModernTimes_LiftSpeed
	{
  		/// <summary>
  		/// Standard is 0 and is not part of the VeryLow to VeryHigh scale of 1 to 5, so a numeric
  		/// comparison ranks it below VeryLow. Range checks on the scale need to treat Standard on
  		/// its own.
  		/// </summary>
  		eModernTimes_LiftSpeedStandard = 0,
  		eModernTimes_LiftSpeedVeryLow = 1,
  		eModernTimes_LiftSpeedLow = 2,
  		eModernTimes_LiftSpeedMedium = 3,
  		eModernTimes_LiftSpeedHigh = 4,
  		eModernTimes_LiftSpeedVeryHigh = 5,
  		/// <summary>
  		/// Count of the six values 0 to 5.
  		/// </summary>
  		eModernTimes_NOF_LIFT_SPEEDS = 6
	};


	public enum EModernTimes_LiftPositionId
	{
		/// <summary>
		/// The members 0 to 14 are contiguous; NOF is 15.
		/// </summary>
		eModernTimes_LiftPositionUndefined = 0,
		eModernTimes_LiftPositionSample = 1,
		eModernTimes_LiftPositionCondMeas = 2,
		eModernTimes_LiftPositionRotate = 3,
		eModernTimes_LiftPositionRinse = 4,
		eModernTimes_LiftPositionReleaseAirPressure = 5,
		eModernTimes_LiftPositionHome = 6,
		eModernTimes_LiftPositionDownTest = 7,
		eModernTimes_LiftPositionRotationCheck = 8,
		eModernTimes_LiftPositionAliquotation = 9,
		eModernTimes_LiftPositionBlockedByBeaker = 10,
		eModernTimes_LiftPositionLowSpeedTest = 11,
		eModernTimes_LiftPositionKF_Oven = 12,
		eModernTimes_LiftPositionKF_Vial = 13,
		eModernTimes_LiftPositionKF_Blocked = 14,
		/// <summary>
		/// Only bounds the first fifteen positions. The members 16 to 19 declared below lie above
		/// it, so a check against NOF rejects them.
		/// </summary>
		eModernTimes_NOF_LIFT_POSITIONS = 15,
		/// <summary>
		/// LiftUpPos and LiftReadyPos both equal LiftPositionHome (6), so the three names are one
		/// value.
		/// </summary>
		eModernTimes_LiftUpPos = eModernTimes_LiftPositionHome,
		eModernTimes_LiftReadyPos = eModernTimes_LiftPositionHome,
		/// <summary>
		/// Aliases: LiftPos_KF is 12, LiftPostitionKFLoad is 13, LiftPositionLoad is 1 (Sample) and
		/// LiftPos_Beaker is 10 (BlockedByBeaker).
		/// </summary>
		eModernTimes_LiftPos_KF = eModernTimes_LiftPositionKF_Oven,
		eModernTimes_LiftPostitionKFLoad = eModernTimes_LiftPositionKF_Vial,
		eModernTimes_LiftPositionLoad = eModernTimes_LiftPositionSample,
		eModernTimes_LiftPos_Beaker = eModernTimes_LiftPositionBlockedByBeaker,
		/// <summary>
		/// Resumes above NOF with explicit values 16 to 19.
		/// </summary>
		eModernTimes_LiftBarcode = 16,
		eModernTimes_LiftPos_MachinePart = 17,
		eModernTimes_LiftMMTestPos = 18,
		eModernTimes_LiftAxisOfCircularBarcode = 19
	};

	#endregion TTITRATIONHEAD

	#region TDMS
	/// <summary>
	/// Identifiers are grouped in numbered blocks with gaps: device basics 1 to 9, errors 16 to 18,
	/// power 32 and 33, firmware 48 to 50, logging 254 and 255, options and tower 256 to 263, axis
	/// motion 288 to 297, channels, one-wire and rack setup 320 to 342, sample positions and data
	/// 352 to 371, direct reader access 384 to 388, tests 394 to 399, production data 400 to 411,
	/// oven and gas flow 416 to 423, completions 464 to 479, notifications 496 to 504, and life
	/// sign 511.
	/// </summary>
	public enum EModernTimes_MsgIdCode
	{
 		eModernTimes_MsgIdNone = 0,
		eModernTimes_MsgIdGetInstrumentType = 1,
  		eModernTimes_MsgIdGetDeviceType = 2,
  		eModernTimes_MsgIdGetSoftwareVersion = 3,
  		eModernTimes_MsgIdGetHardwareRevision = 4,
  		eModernTimes_MsgIdGetSerialNumber = 5,
  		eModernTimes_MsgIdGetDeviceId = 6,
  		eModernTimes_MsgIdInitDevice = 7,
  		eModernTimes_MsgIdReady = 8,
  		eModernTimes_MsgIdGetState = 9,
  		eModernTimes_MsgIdFatalError = 16,
  		eModernTimes_MsgIdCommandRejection = 17,
  		eModernTimes_MsgIdGetLastError = 18,
  		eModernTimes_MsgIdShutdown = 32,
  		eModernTimes_MsgIdReboot = 33,
  		eModernTimes_MsgIdInitiateFirmwareUpdate = 48,
  		eModernTimes_MsgIdSendFirmwareUpdateData = 49,
  		eModernTimes_MsgIdVerifyFirmwareUpdate = 50,
  		/// <summary>
  		/// Values from 256 on do not fit in a byte; an unchecked cast to byte keeps only the low
  		/// eight bits, so GetOptions (256) would become 0 and LifeSign (511) would become 255.
  		/// </summary>
  		eModernTimes_MsgIdLogLevel = 254,
  		eModernTimes_MsgIdLogMessage = 255,
  		eModernTimes_MsgIdGetOptions = 256,
  		eModernTimes_MsgIdSetBeakerHeight = 258,
  		eModernTimes_MsgIdSetBeakerCondMeasOffset = 259,
  		eModernTimes_MsgIdGetTowerType = 261,
  		eModernTimes_MsgIdGetSubStates = 262,
  		eModernTimes_MsgIdSetConnectedInstrumentType = 263,
  		eModernTimes_MsgIdGetRackPosition = 288,
  		eModernTimes_MsgIdMoveRackToPosition = 289,
  		eModernTimes_MsgIdMoveRackToRelPosition = 290,
  		eModernTimes_MsgIdStopRack = 291,
  		eModernTimes_MsgIdGetLiftPosition = 292,
  		eModernTimes_MsgIdMoveLiftToPosition = 293,
  		eModernTimes_MsgIdStopLift = 294,
  		eModernTimes_MsgIdStopAllAxis = 295,
  		eModernTimes_MsgIdStopAll = 296,
  		eModernTimes_MsgIdSetMaxLiftSpeed = 297,
  		eModernTimes_MsgIdSetChannelState = 320,
  		eModernTimes_MsgIdSetChannelOnWithTime = 321,
  		eModernTimes_MsgIdSetChannelSpeed = 322,
  		eModernTimes_MsgIdGetChannelPresent = 323,
  		eModernTimes_MsgIdSetChannelStateWithNotif = 324,
  		eModernTimes_MsgIdGetChannelOneWireType = 330,
  		eModernTimes_MsgIdGetChannelOneWireUid = 331,
  		eModernTimes_MsgIdReadChannelOneWireData = 332,
  		eModernTimes_MsgIdWriteChannelOneWireData = 333,
  		eModernTimes_MsgIdGetBeakerPresent = 336,
  		eModernTimes_MsgIdGetRackPresent = 337,
  		eModernTimes_MsgIdGetRackConfiguration = 338,
  		eModernTimes_MsgIdSetRackConfiguration = 339,
  		eModernTimes_MsgIdSetTitrationHead = 340,
  		eModernTimes_MsgIdGetTitrationHead = 341,
  		eModernTimes_MsgIdSetDefaultRackConfiguration = 342,
  		eModernTimes_MsgIdMoveToNextSamplePosition = 352,
  		eModernTimes_MsgIdMoveToFirstSamplePosition = 353,
  		eModernTimes_MsgIdReadSampleData = 368,
  		eModernTimes_MsgIdWriteSampleData = 369,
  		eModernTimes_MsgIdGetRackType = 370,
  		eModernTimes_MsgIdGetRackInfo = 371,
  		eModernTimes_MsgIdRfidGetInventory = 384,
  		eModernTimes_MsgIdRfidReadDirect = 385,
  		eModernTimes_MsgIdRfidWriteDirect = 386,
  		eModernTimes_MsgIdRS232ReadDirect = 387,
  		eModernTimes_MsgIdRS232WriteDirect = 388,
  		eModernTimes_MsgIdGotoAbsPosition = 394,
  		eModernTimes_MsgIdGetAbsPosition = 395,
  		eModernTimes_MsgIdMotorTestCommand = 396,
  		eModernTimes_MsgIdSensorTestCommand = 397,
  		eModernTimes_MsgIdSimulationTestCommand = 398,
  		eModernTimes_MsgIdOvenTestCommand = 399,
		eModernTimes_MsgIdSetDeviceType = 400,
  		eModernTimes_MsgIdSetSerialNumber = 401,
		eModernTimes_MsgIdSaveMotorAdjustment = 402,
  		eModernTimes_MsgIdGetMotorAdjustment = 403,
  		eModernTimes_MsgIdSetChannelOneWireType = 404,
  		eModernTimes_MsgIdSetRackType = 405,
  		eModernTimes_MsgIdSetTowerType = 406,
  		eModernTimes_MsgIdSetHardwareRevision = 407,
  		eModernTimes_MsgIdSetProductionInfo = 408,
  		eModernTimes_MsgIdGetProductionInfo = 409,
  		eModernTimes_MsgIdSetServiceDate = 410,
  		eModernTimes_MsgIdGetServiceDate = 411,
  		eModernTimes_MsgIdGetCurrentTemperature = 416,
  		eModernTimes_MsgIdGetKF_OptionState = 417,
  		eModernTimes_MsgIdSetTargetTemperatureAndSlope = 418,
  		eModernTimes_MsgIdGetOvenState = 419,
  		eModernTimes_MsgIdStopOven = 420,
  		eModernTimes_MsgIdSetPIDControlParameter = 421,
  		eModernTimes_MsgIdGetPIDControlParameter = 422,
  		eModernTimes_MsgIdGetGasFlowRate = 423,
  		/// <summary>
  		/// Names in this block echo earlier commands, but the numeric distance is not constant:
  		/// MoveRackToPosition 289 against RackPositionReached 464 is 175 apart, while StopRack 291
  		/// against RackStopped 465 is 174. No fixed offset maps a command to its completion.
  		/// </summary>
  		eModernTimes_MsgIdRackPositionReached = 464,
  		eModernTimes_MsgIdRackStopped = 465,
  		eModernTimes_MsgIdLiftPositionReached = 466,
  		eModernTimes_MsgIdLiftStopped = 467,
  		eModernTimes_MsgIdAllAxisStopped = 468,
  		eModernTimes_MsgIdAllStopped = 469,
  		eModernTimes_MsgIdAbsPositionReached = 470,
  		eModernTimes_MsgIdNextSamplePositionReached = 471,
  		eModernTimes_MsgIdFirstSamplePositionReached = 472,
  		eModernTimes_MsgIdReadSampleDataDone = 473,
  		eModernTimes_MsgIdWriteSampleDataDone = 474,
  		/// <summary>
  		/// The values 475 and 476 are unnamed.
  		/// </summary>
  		eModernTimes_MsgIdSetChannelOnWithTimeDone = 477,
  		eModernTimes_MsgIdSetChannelStateDoneNotif = 478,
  		eModernTimes_MsgIdRemainingChannelTime = 479,
  		eModernTimes_MsgIdEmergencyStopPressed = 496,
  		eModernTimes_MsgIdShuttingDown = 497,
  		eModernTimes_MsgIdNotifChannelPresent = 498,
  		eModernTimes_MsgIdNotifRackPresent = 499,
  		eModernTimes_MsgIdNotifSmartSensTriggered = 500,
  		eModernTimes_MsgIdNotifOvenTemperature = 501,
  		eModernTimes_MsgIdNotifKFGasFlow = 502,
  		eModernTimes_MsgIdNotifOvenTemperatureReached = 503,
		eModernTimes_MsgIdLifeSign = 511,
		/// <summary>
		/// These three are aliases of FatalError (16), LogMessage (255) and
		/// NotifOvenTemperatureReached (503), so each pair compares equal.
		/// </summary>
		eModernTimes_MsgIdCode_FatalError = eModernTimes_MsgIdFatalError,
		eModernTimes_MsgIdCode_LogMessage = eModernTimes_MsgIdLogMessage,
		eModernTimes_MsgIdCode_OvenTemperatureReached = eModernTimes_MsgIdNotifOvenTemperatureReached,
		/// <summary>
		/// A separate explicit value that fills 504, between 503 and LifeSign at 511.
		/// </summary>
		eModernTimes_MsgIdCode_CoulometerData = 504
	};
	#endregion TDMS

	#region TAXIS
	public enum EModernTimes_MotorTestCommands
	{
  		/// <summary>
  		/// Contiguous from 0 to 14; the trailing comma after the last member is allowed by C#.
  		/// </summary>
  		GetParameter = 0,
  		SetParameter = 1,
  		SoftStop = 2,
  		HardStop = 3,
  		SoftHiZ = 4,
  		HardHiZ = 5,
  		GoUntil = 6,
  		ReleaseSW = 7,
  		GoHome = 8,
  		Move = 9,
  		GoTo = 10,
  		Run = 11,
  		ResetDevice = 12,
  		GetStatus = 13,
  		GetQEIPosition = 14,
	};
	#endregion TAXIS

	#region TCommonIO
	public enum EModernTimes_SensorStateTest
	{
		// Values for 'Sensors test'
		RotationPositionTowerA = 0,
		RotationPositionTowerB = 1,
		BeakerDetectionTowerA = 2,
		BeakerDetectionTowerB = 3,
		HomeSensorX,
		HomeSensorY1,
		HomeSensorZ1,
		HomeSensorY2,
		HomeSensorZ2,
		PowerTaste,
		QEI,
		QEI_PHA,
		QEI_PHB,
		ADC_Voltage,
		ADC_Current,
		ADC_Temperature,
		ADC_EXB2,
		FunctionOptionRev0,
		FunctionOptionRev1,
		RS232_BRC1_DET,
		RS232_BRC2_DET,
		IOEXP_NDET_RFID1,
		IOEXP_NDET_RFID2,
		IOEXP_CTS1_IO,
		IOEXP_CTS2_IO,
		DataOptionRev0,
		DataOptionRev1,
		CTS1_RS232_EXB,
		/// <summary>
		/// Each five-member axis group repeats the order X, Y1, Z1, Y2, Z2; for example,
		/// IsAvailable_L6470_Z1 is 30 and IsAvailable_PCA9575_Z1 is 35.
		/// </summary>
		IsAvailable_L6470_X,
		IsAvailable_L6470_Y1,
		IsAvailable_L6470_Z1,
		IsAvailable_L6470_Y2,
		IsAvailable_L6470_Z2,
		IsAvailable_PCA9575_X,
		IsAvailable_PCA9575_Y1,
		IsAvailable_PCA9575_Z1,
		IsAvailable_PCA9575_Y2,
		IsAvailable_PCA9575_Z2,
		GetMotorAdjustmentX,
		GetMotorAdjustmentY1,
		GetMotorAdjustmentZ1,
		GetMotorAdjustmentY2,
		GetMotorAdjustmentZ2,

		SmartSensY1,
		SmartSensY2,
		LongtermTest_Result,
		LongtermTest_NrOfCycles,
		LongtermTest_Time,
		OperatingHours,
		OperatingMin,
		OperatingSec,
		/// <summary>
		/// Takes 51, between OperatingSec (50) and Sel_C1NC2 (52). Code that treats 51 as a divider
		/// relies on this position, so a member inserted above it moves the divider.
		/// </summary>
		SENSOR_ACTOR_SEPARATOR,
		Sel_C1NC2,
		NSEL_EXB,
		CoverUp_EN_EM1,
		CoverUp_EN_EM2,
		CoverUp_EN_EM3,
		CoverUp_EN_EM4,
		CoverUp_EN_HM1,
		CoverUp_EN_HM2,
		CoverUp_EN_HM3,
		CoverUp_EN_HM4,
		CoverUp_24V_CU_EN,
		CoverUp_Sel1,
		CoverUp_Sel2,
		CoverUp_Sel3,
		CoverUp_Sel4,
		RS232_NEN_BCR1,
		RS232_NEN_BCR2,
		RS232_ON_NOFF,
		RS232_RX_NEN,
		IOEXP_NEN_RFID1,
		IOEXP_NEN_RFID2,
		IOEXP_NLED,
		ConfigEXBGpiosAsOutputs,
		SetEXBGpio1,
		SetEXBGpio2,
		RTS1_RS232_EXB,
		/// <summary>
		/// ResetL6470_X to Z2 take 78 to 82, the status lights and buzzers take 83 to 88, and
		/// SuppressHomeSensorError takes 89.
		/// </summary>
		ResetL6470_X,
		ResetL6470_Y1,
		ResetL6470_Z1,
		ResetL6470_Y2,
		ResetL6470_Z2,
		StatusLedGreenA,
		StatusLedRedA,
		BuzzerA,
		StatusLedGreenB,
		StatusLedRedB,
		BuzzerB,
		
		SuppressHomeSensorError,
		
		/// <summary>
		/// Evaluates to 90, directly below the explicit 91 that follows. One more implicit member
		/// before MAX would make MAX 91, the same value as ADCDET_PUMP_1A, and C# accepts the
		/// duplicate without an error.
		/// </summary>
		MAX,
		/// <summary>
		/// Pump n channel A is 89 + 2n and channel B is 90 + 2n, so ADCDET_PUMP_4A is 97 and
		/// ADCDET_PUMP_4B is 98.
		/// </summary>
		ADCDET_PUMP_1A = 91,
		ADCDET_PUMP_1B =92,
		ADCDET_PUMP_2A =93,
		ADCDET_PUMP_2B =94,
		ADCDET_PUMP_3A =95,
		ADCDET_PUMP_3B =96,
		ADCDET_PUMP_4A =97,
		ADCDET_PUMP_4B =98,
		ADCDET_PUMP_5A =99,
		ADCDET_PUMP_5B =100,
		ADCDET_PUMP_6A =101,
		ADCDET_PUMP_6B =102,
		/// <summary>
		/// Stirrer n is 102 + n and cover-up n is 108 + n, so ADCDET_STIRRER_6 is 108 and
		/// ADCDET_COVERUP_2 is 110.
		/// </summary>
		ADCDET_STIRRER_1 =103,
		ADCDET_STIRRER_2 =104,
		ADCDET_STIRRER_3 =105,
		ADCDET_STIRRER_4 =106,
		ADCDET_STIRRER_5 =107,
		ADCDET_STIRRER_6 =108,
		ADCDET_COVERUP_1 =109,
		ADCDET_COVERUP_2 =110,
		ADCDET_COVERUP_3 =111,
		ADCDET_COVERUP_4 =112,
		/// <summary>
		/// Restarts at 113; BeakerDetectionPositionTowerB follows at 114.
		/// </summary>
		BeakerDetectionPositionTowerA=113,
		BeakerDetectionPositionTowerB,
		
		/// <summary>
		/// The six timer members take 115 to 120, which fills the range up to KF_MIN at 121. Adding
		/// a member here would collide with KF_MIN.
		/// </summary>
		getLedTimerInitMs,
		getLedTimerOnMs,
		getLedTimerOffMs,
		setLedTimerInitMs,
		setLedTimerOnMs,
		setLedTimerOffMs,
		
		/// <summary>
		/// KF_MIN (121) and KF_MAX (145) enclose the KF block, and KF_SENSOR_ACTOR_SEPARATOR sits
		/// at 134 inside it, in the same role as SENSOR_ACTOR_SEPARATOR in the general block.
		/// </summary>
		KF_MIN = 121,
		KF_N_DET_110V_RELAY = 122,
		KF_CHK_EN_MAIN_PWR = 123,
		KF_CHK_N_DET_OVERTEMP = 124,
		KF_DET_110V_RANGE = 125,
		KF_CTS_UART = 126,
		KF_DET_FAN = 127,
		KF_BOARD_REV0 = 128,
		KF_BOARD_REV1 = 129,
		KF_BOARD_REV2 = 130,
		KF_GetNrOfLiftCycles = 131,
		KF_GetNrOfOvenCyclesInLongtermTest = 132,
		KF_Reserve2 = 133,
		KF_SENSOR_ACTOR_SEPARATOR = 134,
		KF_EN_1WIRE = 135,
		KF_EN_110V_RELAY = 136,
		KF_EN_MAIN_PWR = 137,
		KF_N_EN_BARCODE = 138,
		KF_RTS_UART = 139,
		KF_PWM_FAN = 140,
		KF_PWM_GFU_at_P1A = 141,
		KF_EXT_WDI_HEAT_PWR = 142,
		KF_EXT_WDI_HEAT_PWR_TEST = 143,
		/// <summary>
		/// X_GPIO3_EN_1WIRE (144) lies between KF_MIN and KF_MAX even though its name lacks the KF_
		/// prefix, so a range check on those bounds includes it.
		/// </summary>
		X_GPIO3_EN_1WIRE = 144,
		KF_MAX = 145,
		/// <summary>
		/// The members 146 to 150 lie above KF_MAX, so a check bounded by KF_MIN and KF_MAX
		/// excludes them.
		/// </summary>
		X6_PIN1_SIMULATED_POSITION_CONTACT = 146,
		IN_Rack_PowerDisable = 147,
		IN_Rack_1Wire_Config_Enable = 148,
		DRV_DBL_VPREC_PUMPS = 149,
		CoverUp_ADDET_Config_EN = 150
		
	};

	public enum EModernTimes_OvenTest
	{
		/// <summary>
		/// Values run from 0 to 31 without gaps, apart from the two aliases at the end.
		/// </summary>
		eModernTimesOvenTest_SetTargetTemperature = 0,
  		eModernTimesOvenTest_GetCurrentTemperature = 1,
  		/// <summary>
  		/// The getters mirror the setters at an offset of 7: SetControlParameterP is 2 and
  		/// GetControlParameterP is 9, and SetControlParameterTaw is 8 and GetControlParameterTaw is
  		/// 15.
  		/// </summary>
  		eModernTimesOvenTest_SetControlParameterP = 2,
  		eModernTimesOvenTest_SetControlParameterI = 3,
  		eModernTimesOvenTest_SetControlParameterD = 4,
  		eModernTimesOvenTest_SetControlParameterIFixGradient = 5,
  		eModernTimesOvenTest_SetControlParameterIFixOffset = 6,
  		eModernTimesOvenTest_SetControlParameterDLimit = 7,
  		eModernTimesOvenTest_SetControlParameterTaw = 8,
  		eModernTimesOvenTest_GetControlParameterP = 9,
  		eModernTimesOvenTest_GetControlParameterI = 10,
  		eModernTimesOvenTest_GetControlParameterD = 11,
  		eModernTimesOvenTest_GetControlParameterIFixGradient = 12,
  		eModernTimesOvenTest_GetControlParameterIFixOffset = 13,
  		eModernTimesOvenTest_GetControlParameterDLimit = 14,
  		eModernTimesOvenTest_GetControlParameterTaw = 15,
  		eModernTimesOvenTest_GetNextHeatingPWM = 16,
  		eModernTimesOvenTest_GetState = 17,
  		eModernTimesOvenTest_SetHeatingPWM = 18,
  		eModernTimesOvenTest_StopOven = 19,
  		eModernTimesOvenTest_SetKF_NotificationEnabled = 20,
		eModernTimesOvenTest_SetKF_PWM_RampTest = 21,
  		eModernTimesOvenTest_GetKF_FlowControlPWM = 22,
  		eModernTimesOvenTest_NotifControlInformation = 23,
  		eModernTimesOvenTest_SetHeatingSlope = 24,
  		eModernTimesOvenTest_GetADC_Temperature = 25,
  		eModernTimesOvenTest_SimulateStopValve = 26,
  		eModernTimesOvenTest_EnableGasFlowNotificationAndMeasurement = 27,
  		eModernTimesOvenTest_SetFlowControlSweepingForDRV10866 = 28,
  		eModernTimesOvenTest_ForceEmergencyStop = 29,
		eModernTimesOvenTest_MeasureHeatingTube1 = 30,
  		eModernTimesOvenTest_MeasureHeatingTube2 = 31,
		/// <summary>
		/// off is an alias of StopOven (19) and getTemperature is an alias of GetCurrentTemperature
		/// (1).
		/// </summary>
		eModernTimesOvenTest_off = eModernTimesOvenTest_StopOven,
		eModernTimesOvenTest_getTemperature = eModernTimesOvenTest_GetCurrentTemperature
	};
	
	public enum EModernTimes_PIDControlParam
	{	
		/// <summary>
		/// The oven parameters 0 to 6 use the same order as the OvenTest set and get members, but
		/// with different numbers (OvenP is 0, SetControlParameterP is 2), so a direct cast between
		/// the two enums does not line up.
		/// </summary>
		eModernTimesPIDControlParam_OvenP = 0,
  		eModernTimesPIDControlParam_OvenI = 1,
  		eModernTimesPIDControlParam_OvenD = 2,
  		eModernTimesPIDControlParam_OvenIFixGradient = 3,
  		eModernTimesPIDControlParam_OvenIFixOffset = 4,
  		eModernTimesPIDControlParam_OvenDLimit = 5,
  		eModernTimesPIDControlParam_OvenTaw = 6,
  		/// <summary>
  		/// Each gas-flow parameter is its oven counterpart plus 7; for example, OvenDLimit 5
  		/// corresponds to GasFlowDLimit 12.
  		/// </summary>
  		eModernTimesPIDControlParam_GasFlowP = 7,
  		eModernTimesPIDControlParam_GasFlowI = 8,
  		eModernTimesPIDControlParam_GasFlowD = 9,
  		eModernTimesPIDControlParam_GasFlowIFixGradient = 10,
  		eModernTimesPIDControlParam_GasFlowIFixOffset = 11,
  		eModernTimesPIDControlParam_GasFlowDLimit = 12,
  		eModernTimesPIDControlParam_GasFlowTaw = 13,
  		/// <summary>
  		/// Has no oven counterpart; 14 is the highest value.
  		/// </summary>
  		eModernTimesPIDControlParam_GasFlowIminRamp = 14
	};

	public enum EModernTimes_SimulationTest
	{
  		/// <summary>
  		/// Explicit values 0 to 7; 1 and 2 are named as reserves.
  		/// </summary>
  		eModernTimesSimulationTest_SetRackType = 0,
  		eModernTimesSimulationTest_Reserve1 = 1,
  		eModernTimesSimulationTest_Reserve2 = 2,
  		eModernTimesSimulationTest_TogglePnPDetection = 3,
  		eModernTimesSimulationTest_LongtermTest = 4,
  		eModernTimesSimulationTest_SPR200_ConversionForDERE = 5,
  		eModernTimesSimulationTest_Test_KF_Watchdog = 6,
  		eModernTimesSimulationTest_TemporaryTestDevice = 7
	};

	public enum EModernTimes_KFBeakerVolume
	{
  		/// <summary>
  		/// 0 to 2 here, while the matching KF compact racks in EModernTimes_RackType are 15 to 17.
  		/// For example, 10 mL is 1 here and 16 there, so converting between the two needs an offset
  		/// or a table rather than a cast.
  		/// </summary>
  		eModernTimes_KFBeakerVolume_5mL = 0,
  		eModernTimes_KFBeakerVolume_10mL = 1,
  		eModernTimes_KFBeakerVolume_20mL = 2
	};

	public enum EModernTimes_LogSource
	{
  		/// <summary>
  		/// Contiguous from 0 to 17; NOF_LOG_SOURCES is the count, 18.
  		/// </summary>
  		LS_UNKNOWN = 0,
  		LS_INTERNAL = 1,
  		LS_PROTOCOL = 2,
  		LS_XYZ = 3,
  		LS_L6470 = 4,
  		LS_MCL = 5,
  		LS_MOTOR = 6,
  		LS_CHANNEL = 7,
  		LS_ONE_WIRE = 8,
  		LS_IO = 9,
  		LS_OPTIONS = 10,
  		LS_RACK = 11,
  		LS_FLASH = 12,
  		LS_RFID = 13,
  		LS_COVER_UP = 14,
  		LS_KF = 15,
  		LS_BARCODE = 16,
  		LS_TEST = 17,
  		NOF_LOG_SOURCES = 18
	};

	public enum EModernTimes_LogZone
	{
  		/// <summary>
  		/// LZ_ERROR is 0, so it is the default value of a field of this type. The numbers rise from
  		/// error to UART debug.
  		/// </summary>
  		LZ_ERROR = 0,
  		LZ_WARN = 1,
  		LZ_INFO = 2,
  		LZ_UART_DEBUG = 3
	};

	public enum EModernTimes_SpecialBeakerNumbers
	{
  		/// <summary>
  		/// Adjacent values, with the index one below the number. Both are far above 65535, so they
  		/// need at least 32-bit storage, which the default int underlying type provides.
  		/// </summary>
  		eModernTimes_AliquotationBeakerIndex = 999998,
  		eModernTimes_AliquotationBeakerNr = 999999
	};

	#endregion TCommonIO

} /* namespace DeviceAdapter */
