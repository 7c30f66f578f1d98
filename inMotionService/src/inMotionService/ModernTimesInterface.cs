/*
 * Defines the codes exchanged with the instrument, holds rack geometry, and receives device
 * messages on a background thread. The rack geometry comes from an XML file and is turned into
 * motor step counts for the X, Y and Z axes. ReceiverThread polls a CDeviceAdapter in a loop and
 * keeps the five newest messages. It wakes a single waiter through a shared AutoResetEvent when a
 * fatal error, a log message or the awaited message code arrives. importRackParametersFromXml has
 * to succeed before the geometry helpers are used; until then the 23 table entries are default
 * structs whose arrays are null, so any helper indexing them throws.
 */
using System;
using System.Linq;
using System.Threading;
using DeviceAdapter;
using System.Xml;
using System.Xml.Serialization;


namespace DeviceAdapter
{
/// <summary>
/// Members take the values 0, 1 and 2 in declaration order, so the last member equals the number of
/// members before it.
/// </summary>
public enum EModernTimes_ConnectedInstrument
{
    eModernTimesConnectedInstrument_Titrator,
    eModernTimesConnectedInstrument_DERE,
    eModernTimesConnectedInstrument_NOF
};


public enum EModernTimes_DevicePlatform
{
    Untypified = 0,
    InMotion = 1 // X3x platform
};

/// <summary>
/// Values are fixed explicitly from 0 to 8, and NOF_TYPES gets 9 implicitly, one past GT_250.
/// </summary>
public enum EModernTimes_DeviceType
{
    Untypified = 0,
    Test = 1,      // not supplied with delivery
    Flex = 2,      // FLX  model F10 (R for FLA)
    Pro = 3,       // PRO  model P10
    Max = 4,       // MAX  model M10
    KF_250 = 5,    // KF   model KF10
    KF_250_Pro = 6,// KFP  model KF20
    KF_420 = 7,    // KF+  model KF30
    GT_250 = 8,    // GT
    NOF_TYPES
};

/// <summary>
/// Members have no explicit values and count up from 0, so SizeSingleSample is 4 and the default
/// value is SizeUntypified.
/// </summary>
public enum EModernTimes_DeviceSize
{
    SizeUntypified,
    Size250,
    Size420,
    Size570,
    SizeSingleSample      // like 'Size250', but single sample only
};

/// <summary>
/// Each value is a distinct power of two, so options can be combined with bitwise OR through
/// integer casts; for example Rack together with TowerA gives 3.
/// </summary>
public enum EModernTimes_AvailableOption
{
    eModernTimesAvailable_Rack = 1,
    eModernTimesAvailable_TowerA = 2,
    eModernTimesAvailable_TowerB = 4,
    eModernTimesAvailable_FunctionOptionBoard = 8,
    eModernTimesAvailable_DataOptionBoard = 16,
    eModernTimesAvailable_KF_FunctionBoard = 32,
    eModernTimesAvailable_KF_OvenPowerBoard = 64
};

/// <summary>
/// Only the first two values are explicit; the rest continue implicitly from 2 (Barcode_A) to 7
/// (eModernTimes_NOF_BEAKER_STATIONS).
/// </summary>
public enum EModernTimes_BeakerStationId
{
    eModernTimes_TowerA = 0,
    eModernTimes_TowerB = 1,
    eModernTimes_Barcode_A,
    eModernTimes_Barcode_B,
    eModernTimes_CoverUp,
    eModernTimes_RFID_A,
    eModernTimes_RFID_B,
    eModernTimes_NOF_BEAKER_STATIONS
};

/// <summary>
/// The five base members hold 0 to 4, and every later member is an alias of one of them. Because
/// several names share one value, ToString may return any of the aliased names for that value.
/// </summary>
public enum EModernTimes_BoardInSlot
{
    eModernTimesBoardInSlot_Empty = 0,
    eModernTimesBoardInSlot_Function,
    eModernTimesBoardInSlot_Data,
    eModernTimesBoardInSlot_KF,
    eModernTimesBoardInSlot_Pressure,
    eModernTimes_BoardInSlotEmpty = eModernTimesBoardInSlot_Empty,
    eModernTimes_BoardInSlotFunctionOption = eModernTimesBoardInSlot_Function,
    eModernTimes_BoardInSlotDataOption = eModernTimesBoardInSlot_Data,
    STIRRER_RIGHT = eModernTimesBoardInSlot_Function,
    OPTION_CONNECTOR_LEFT = eModernTimesBoardInSlot_Data
};

/// <summary>
/// Numbering has gaps, for example 13 to 15, 30 and 37 to 39, so a channel cannot be found by index
/// arithmetic over the members.
/// </summary>
public enum EModernTimes_Channel
{
    eModernTimes_ChannelNone = 0,
    eModernTimes_ChannelPump1a = 1,
    eModernTimes_ChannelPump1b = 2,
    eModernTimes_ChannelPump2a = 3,
    eModernTimes_ChannelPump2b = 4,
    eModernTimes_ChannelPump3a = 5,
    eModernTimes_ChannelPump3b = 6,
    eModernTimes_ChannelPump4a = 7,
    eModernTimes_ChannelPump4b = 8,
    eModernTimes_ChannelPump5a = 9,
    eModernTimes_ChannelPump5b = 10,
    eModernTimes_ChannelPump6a = 11,
    eModernTimes_ChannelPump6b = 12,

    eModernTimes_ChannelStirrer1 = 16,
    eModernTimes_ChannelStirrer2 = 17,

    eModernTimes_ChannelStirrer3 = 18,
    eModernTimes_ChannelStirrer4 = 19,

    eModernTimes_ChannelStirrer5 = 20,
    eModernTimes_ChannelStirrer6 = 21,

    eModernTimes_ChannelLedYellowTowerA = 22,
    eModernTimes_ChannelLedYellowTowerB = 23,

    eModernTimes_ChannelLedGreenTowerA = 24,
    eModernTimes_ChannelLedRedTowerA = 25,
    eModernTimes_ChannelLedGreenTowerB = 26,
    eModernTimes_ChannelLedRedTowerB = 27,

    eModernTimes_ChannelBuzzerTowerA = 28,
    eModernTimes_ChannelBuzzerTowerB = 29,

    eModernTimes_ChannelCoverUp = 31,
    eModernTimes_ChannelCoverUp1 = 32,
    eModernTimes_ChannelCoverUp2 = 33,
    eModernTimes_ChannelCoverUp3 = 34,
    eModernTimes_ChannelCoverUp4 = 35,
    eModernTimes_ChannelCoverUp5 = 36,

    eModernTimes_ChannelRFID1 = 40,
    eModernTimes_ChannelRFID2 = 41,

    eModernTimes_ChannelBarcode1 = 42,
    eModernTimes_ChannelBarcode2 = 43,

    eModernTimes_ChannelLedGreen = 50,
    eModernTimes_ChannelLedRed = 51,
    eModernTimes_ChannelLedYellow = 52,

    eModernTimes_ChannelLedGreenBlinking = 53,
    eModernTimes_ChannelLedRedBlinking = 54,
    eModernTimes_ChannelLedYellowBlinking = 55,

    eModernTimes_ChannelLedGreenBreathing = 56,

    eModernTimes_ChannelKF_OvenFanLevel = 59,
    eModernTimes_ChannelKF_OvenFanTest = 60,
    eModernTimes_ChannelKF_AirPump1 = 61,
    eModernTimes_ChannelKF_AirPump2 = 62,
    eModernTimes_ChannelKF_StopValve1 = 63,
    eModernTimes_ChannelKF_StopValve2 = 64,
    eModernTimes_ChannelKF_HeatingTube1 = 65,
    eModernTimes_ChannelKF_HeatingTube2 = 66,


    /// <summary>
    /// Gets the implicit value 67, one past HeatingTube2. The Heating aliases after it reuse 65 and
    /// 66, and the members from Sensor1 onward lie above 67.
    /// </summary>
    eModernTimes_ChannelNOF_CHANNELS,
    eModernTimes_ChannelHeating1 = eModernTimes_ChannelKF_HeatingTube1,
    eModernTimes_ChannelHeating2 = eModernTimes_ChannelKF_HeatingTube2,
    eModernTimes_ChannelSensor1 = 68,
    eModernTimes_ChannelSensor2 = 69,
    eModernTimes_ChannelLed1 = 70,
    eModernTimes_ChannelLed2 = 71,
    eModernTimes_ChannelHybridCooling = 72,
    eModernTimes_ChannelAirLighting = 73
};

/// <summary>
/// Error is 0, so a default-initialised value of this type reads as the error state.
/// </summary>
public enum EModernTimes_ChannelState
{
    eModernTimes_ChannelStateError,
    eModernTimes_ChannelStateOff,
    eModernTimes_ChannelStateOn
};

/// <summary>
/// Spr is an alias sharing the value 2 with SPR200. MagneticValve is declared last, but its value 8
/// sits between the KF types and 32.
/// </summary>
public enum EModernTimes_ChannelType
{
    eModernTimes_ChannelTypeUnknown = 0,
    eModernTimes_ChannelTypeMagneticStirrer = 1,	// old 
    eModernTimes_ChannelTypeSPR200 = 2,			    // old
    eGalileo_ChannelTypeFillPallMini = 3,			// old
    eGalileo_ChannelTypeLampPowerOutput = 4,		// old
    eModernTimes_ChannelTypeKF_StopValve = 5,       // KF
    eModernTimes_ChannelTypeKF_AirPump = 6,         // KF
    eModernTimes_ChannelTypeKF_HeatingTube = 7,     // KF
    eCoulometerboard_ChannelTypeGeneratorCell = 32,
    eModernTimes_ChannelTypeLongTermTestDongle = 250,
    eModernTimes_ChannelTypeNone = 256,
    eModernTimes_ChannelTypeSpr = eModernTimes_ChannelTypeSPR200,
    eModernTimes_ChannelTypeMagneticValve = 8
};

public enum EModernTimes_ComError
{
    eModernTimes_ComErrorNone = 0,
    eModernTimes_ComErrorConnect = 1,
    eModernTimes_ComErrorSend = 2,
    eModernTimes_ComErrorWrongAnswer = 3,
    eModernTimes_ComErrorNotConnected = 4
};

/// <summary>
/// Only 0 and 1 are acceptance results. From 2 upward each value names a rejection, with general
/// reasons up to 13 and a second block starting at 256.
/// </summary>
public enum EModernTimes_CmdResult
{
    eModernTimes_CmdAccepted = 0,
    eModernTimes_CmdAcceptedAndExecuted = 1,
    eModernTimes_CmdRejectionUnknownCmd = 2,
    eModernTimes_CmdRejectionNotImplemented = 3,
    eModernTimes_CmdRejectionInternalError = 4,
    eModernTimes_CmdRejectionParameterRange = 5,
    eModernTimes_CmdRejectionWrongCmd = 6,
    eModernTimes_CmdRejectionDeviceNotPresent = 7,
    eModernTimes_CmdRejectionWrongConfig = 8,
    eModernTimes_CmdRejectionWrongState = 9,
    eModernTimes_CmdRejectionInvalidFwImage = 10,
    eModernTimes_CmdRejectionCrcError = 11,
    eModernTimes_CmdRejectionInternalFlashError = 12,
    eModernTimes_CmdRejectionExternalFlashError = 13,
    eModernTimes_CmdRejectionRackNotReady = 256,
    eModernTimes_CmdRejectionLiftNotReady = 257,
    eModernTimes_CmdRejectionXYZNotReady = 258,
    eModernTimes_CmdRejectionLiftInWrongPosition = 259,
    eModernTimes_CmdRejectionRackInWrongPosition = 260,
    eModernTimes_CmdRejectionCalcTargetLiftFailed = 261,
    eModernTimes_CmdRejectionCalcTargetRackFailed = 262,
    eModernTimes_CmdRejectionWrongMotorState = 263,
    eModernTimes_CmdRejectionGetPresentCallDenied = 264,
    eModernTimes_CmdRejectionOneWireNotPresent = 265,
    eModernTimes_CmdRejectionOneWireAccessError = 266,
    eModernTimes_CmdRejectionOneWireReadError = 267,
    eModernTimes_CmdRejectionOneWireWriteError = 268,
    eModernTimes_CmdRejectionOneWireTypeWrong = 269,
    eModernTimes_CmdRejectionChannelNotPresent = 270,
    eModernTimes_CmdRejectionChannelInUse = 271,
    eModernTimes_CmdRejectionChannelLocked = 272,
    eModernTimes_CmdRejectionAliquotationDenied = 273,
    eModernTimes_CmdRejectionRackAtAliquotation = 274,
    eModernTimes_CmdRejectionRfidUnknownReader = 275,
    eModernTimes_CmdRejectionRfidBadBlockAlign = 276,
    eModernTimes_CmdRejectionRfidReaderError = 277,
    eModernTimes_CmdRejectionRfidNoContactlessDevice = 278, // no tag in reader field
    eModerntimes_CmdRejectionRfidReaderComm = 279,
    eModerntimes_CmdRejectionRfidTooManyContactlessDev = 280,
    eModerntimes_CmdRejectionRfidNoRespFromContactlessDev = 281,
    eModerntimes_CmdRejectionRfidBadRespFromContactlessDev = 282,
    eModerntimes_CmdRejectionRfidViccCommandError = 283,
    eModerntimes_CmdRejectionRfidViccBlockOutOfRange = 284,
    eModerntimes_CmdRejectionRfidViccGeneralError = 285,
    eModerntimes_CmdRejectionRfidWriteError = 286,
    eModerntimes_CmdRejectionSampleReaderDeviceBusy = 287,
    eModerntimes_CmdRejectionSampleReaderIsReadOnly = 288,
    eModerntimes_CmdRejectionRackTypeNotValid = 289,
    eModerntimes_CmdRejectionRackTypeHasNoCoverUp = 290,
    eModerntimes_CmdRejectionRackTypeHasNoHandlingStation = 291,
    eModerntimes_CmdRejectionLiftBlockedByBeaker = 292,
    eModerntimes_CmdRejectionNoDataAvailable = 293,
    eModernTimes_CmdRejectionArmNotAtAliquotation = 294,
    eModernTimes_CmdRejectionWrongDirection = 295,
    eModernTimes_CmdRejectionWrongRate = 296,
    eModernTimes_CmdRejectionWrongRowForSampleData = 297,
    eModernTimes_CmdRejectionCOD_Denied = 298,
    eModernTimes_CmdRejectionMoveToAliquotationBeakerDenied = 299,
    eModerntimes_CmdRejectionPumpOutputUsedByKF_GasFlowControl = 300,
    eModerntimes_CmdRejectionNotSupportedByKF_Type = 301,
    eModerntimes_CmdRejectionWrongKF_GasFlowControl = 302,
    eModerntimes_CmdRejectionPumpOutputUsedByKF_HeatingTube = 303,
};

/// <summary>
/// Implicit values run from 0 to 5, and the final member is 6.
/// </summary>
public enum EModernTimes_Direction
{
    eModernTimes_Forward = 0,
    eModernTimes_Backward,
    eModernTimes_ForwardDirect,
    eModernTimes_BackwardDirect,
    eModernTimes_Shortest,
    eModernTimes_ShortestDirect,
    eModernTimes_NOF_DIRECTIONS
};

/// <summary>
/// Values are grouped in blocks with gaps, for example 22 to 29 and 36 to 39. isFatalError casts a
/// raw message parameter into this type, so values that are not declared stay plain numbers.
/// </summary>
public enum EModernTimes_ErrorDetail
{
    eModernTimes_ErrorDetailNone = 0,
    eModernTimes_ErrorDetailSteppermotor = 1,
    eModernTimes_ErrorDetailGoUntil = 2,
    eModernTimes_ErrorDetailGetParameter = 3,
    eModernTimes_ErrorDetailGetPosition = 4,
    eModernTimes_ErrorDetailRun = 5,
    eModernTimes_ErrorDetailSetParameter = 6,
    eModernTimes_ErrorDetailQeiAtStart = 7,
    eModernTimes_ErrorDetailQeiAtStopped = 8,
    eModernTimes_ErrorDetailQeiAtMoving = 9,
    eModernTimes_ErrorDetailGoto = 10,
    eModernTimes_ErrorDetailStop = 11,
    eModernTimes_ErrorDetailReleaseSW = 12,
    eModernTimes_ErrorDetailHomeSensorIntrDuringReleaseSW = 13,
    eModernTimes_ErrorDetailHomeSensorIntrGoto = 14,
    eModernTimes_ErrorDetailHomingMove = 15,
    eModernTimes_ErrorDetailStopRack = 16,
    eModernTimes_ErrorDetailStopLift = 17,
    eModernTimes_ErrorDetailUserManipulation = 18,
    eModernTimes_ErrorDetailBeakerDetectionTooEarly = 19,
    eModernTimes_ErrorDetailFlash = 20,
    eModernTimes_ErrorDetailOneWire = 21,

    eModernTimes_ErrorDetailIOExpanderError = 30,
    eModernTimes_ErrorDetailIOExpanderParam = 31,
    eModernTimes_ErrorDetailIOExpanderNotPresent = 32,
    eModernTimes_ErrorDetailIOExpanderPlausibilityFailure = 33,
    eModernTimes_ErrorDetailIOExpanderNotSupported = 34,
    eModernTimes_ErrorDetailPWMExpanderError = 35,

    eModernTimes_ErrorDetailMoveLiftUp = 40,
    eModernTimes_ErrorDetailMoveRack = 41,
    eModernTimes_ErrorDetailMoveLiftDown = 42,

    eModernTimes_ErrorDetailYwithoutZ = 50,
    eModernTimes_ErrorDetailYwithoutX = 51,
    eModernTimes_ErrorDetailNoMotorDetected = 52,

    eModernTimes_ErrorDetailNoI2CEepromDetected = 53,

    eModernTimes_ErrorDetailRackPlatformWrong = 60,

    eModernTimes_ErrorDetailRfidInventaryFailure = 70,
    eModernTimes_ErrorDetailRfidPollingFailure = 71,
    eModernTimes_ErrorDetailRfidReadFailure = 72,
    eModernTimes_ErrorDetailRfidWriteFailure = 73,
    eModernTimes_ErrorDetailRfidComFailure = 74,
    eModernTimes_ErrorDetailRfidIntFailure = 75,

    eModernTimes_ErrorDetailLifeSignMissing = 76,

    eModernTimes_ErrorDetailUSBConnectionLost = 77,

    eModernTimes_ErrorDetailUserFailure = 78,

    eModernTimes_ErrorDetailTypificationChecksum = 79,
    eModernTimes_ErrorDetailTypificationDeviceType = 80,
    eModernTimes_ErrorDetailTypificationHWRevision = 81,
    eModernTimes_ErrorDetailTypificationPlatform = 82,
    eModernTimes_ErrorDetailTypificationMissing = 83,

    eModernTimes_ErrorDetailTowerBwithoutA = 84,
    eModernTimes_ErrorDetailWithoutTowerA = 85,

    eModernTimes_ErrorDetailWithoutX = 86,
    eModernTimes_ErrorDetailWithoutRFIDreader = 87,

    eModernTimes_ErrorDetailNoTowerTypification = 88,
    eModernTimes_ErrorDetailTowerTypificationWrong = 89,
    eModernTimes_ErrorDetailTowerOrientationWrong = 90,

    eModernTimes_ErrorDetailFlexWithY = 91,
    eModernTimes_ErrorDetailProMaxWithoutY = 92,

    // KF
    eModernTimes_ErrorDetailKF_OvenTemperatureADC = 93,
    eModernTimes_ErrorDetailKF_OvenTemperatureSensor = 94,
    eModernTimes_ErrorDetailKF_BoardMissing = 95,
    eModernTimes_ErrorDetailKF_ConfigurationFailed = 96,
    eModernTimes_ErrorDetailKF_MainsVoltageTooLow = 97,
    eModernTimes_ErrorDetailKF_MainsVoltageTooHigh = 98,
    eModernTimes_ErrorDetailKF_BoardRevisionTooHigh = 99,
    eModernTimes_ErrorDetailKF_OvenTemperatureTooHigh = 100,
    eModernTimes_ErrorDetailKF_OvenTemperatureTooLow = 101,
    eModernTimes_ErrorDetailKF_OvenTemperatureSensorMissing = 102,
    eModernTimes_ErrorDetailKF_TypificationDongleFailure = 103,
    eModernTimes_ErrorDetailKF_GasFlowUserFailure = 104,
    eModernTimes_ErrorDetailKF_HeatingTubeFailure = 105,
    eModernTimes_ErrorDetailKF_RangeRelayNotOpen = 106,
    eModernTimes_ErrorDetailKF_RangeRelayNotClosed = 107,
    eModernTimes_ErrorDetailKF_FanNotDetected = 108
};

/// <summary>
/// The axis indices 0 to 5 are contiguous, while the rack and KF entries start new blocks at 100,
/// 200 and 201.
/// </summary>
public enum EModernTimes_AdjustmentIndex
{
    eModernTimesAdjustmentIndex_X = 0,
    eModernTimesAdjustmentIndex_Y1 = 1,
    eModernTimesAdjustmentIndex_Z1 = 2,
    eModernTimesAdjustmentIndex_Y2 = 3,
    eModernTimesAdjustmentIndex_Z2 = 4,
    eModernTimesAdjustmentIndex_Rack_0 = 5,

    eModernTimesAdjustmentIndex_RackCenter = 100,

    eModernTimesAdjustmentIndex_RotationKF_TowerA = 200,

    eModernTimesAdjustmentIndex_KF_GasFlowFactor = 201,
    eModernTimesAdjustmentIndex_KF_GasFlowOffset = 202,
    eModernTimesAdjustmentIndex_KF_RackReturnStep = 203
};
}


namespace inMotionService
{
	/// <summary>
	/// Per-row geometry for one rack type, where each array is indexed by row. The helpers below
	/// only ever read index 0, the outer row. Copying the struct copies only the array references,
	/// so every copy shares the same arrays.
	/// </summary>
	public struct SRackParameters
	{
		public int      numerOfRows;
		public int[]    numberOfBeakers;
		public int[]    radius_dmm;                // in decimilimeter (1/10 mm)
		public int[]    anglePerBeaker_milliDegree;
		public int[]    angleOffset_milliDegree;
		public int      zHeight;
		public int      beakerTolerance;
		public uint     defaultBeakerHeight;
		public uint     defaultBeakerVolume;

		/// <summary>
		/// Stores the given arrays as they are, without copying them and without checking that
		/// their lengths match numerOfRows.
		/// </summary>
		public SRackParameters(
			int numerOfRows,
			int[] numberOfBeakers,
			int[] radius_dmm,
			int[] anglePerBeaker_milliDegree,
			int[] angleOffset_milliDegree,
			int zHeight,
			int beakerTolerance,
			uint defaultBeakerHeight,
			uint defaultBeakerVolume)
		{
			this.numerOfRows = numerOfRows;
			this.numberOfBeakers = numberOfBeakers;
			this.radius_dmm = radius_dmm;
			this.anglePerBeaker_milliDegree = anglePerBeaker_milliDegree;
			this.angleOffset_milliDegree = angleOffset_milliDegree;
			this.zHeight = zHeight;
			this.beakerTolerance = beakerTolerance;
			this.defaultBeakerHeight = defaultBeakerHeight;
			this.defaultBeakerVolume = defaultBeakerVolume;
		}
	};




	/// <summary>
	/// Static store of rack geometry together with the arithmetic that converts beaker positions,
	/// radii and heights into axis step counts.
	/// </summary>
	public static class RackParameters
	{
		/// <summary>
		/// CalcStepsX subtracts this full-perimeter step count at the end and divides it by 120 to
		/// get steps per angle unit; 12840 / 120 = 107 exactly.
		/// </summary>
		public const int RACK_PERIMETER_STEPS = 12840;		//4700 Steps eingespart am 17.09.2014 um 1-Liter Rack und Standard 250ml Rack einschwenken zu koennen.
		public const int X_HOME_POSITION_STEPS = 178;      //4992 Steps eingespart am 17.09.2014 um 1-Liter Rack und Standard 250ml Rack einschwenken zu koennen.

		/// <summary>
		/// KF counterparts used by CalcStepsX when kfType is set; 5220 / 180 = 29 exactly.
		/// </summary>
		public const int RACK_PERIMETER_STEPS_KF = 5220;		//7620 Steps eingespart am 10.12.2014 Beaker 180 ml.
		public const int X_HOME_POSITION_STEPS_KF = 72;      //7132 Steps eingespart am 10.12.2014 Beaker 180ml.

		/// <summary>
		/// Set only by importRackParametersFromXml and 0 until the import has succeeded.
		/// </summary>
		public static int TOWER_HEIGHT_100ML;
		public static int TOWER_HEIGHT_80ML;
		public static int TOWER_HEIGHT_25ML;
		public static int TOWER_HEIGHT_ALIQUOTATION;


        /// <summary>
        /// Indexed by (int)rackType. The import replaces this array reference outright, so its
        /// length afterwards is whatever the XML holds, not necessarily 23.
        /// </summary>
        public static SRackParameters[] rackParameters = new SRackParameters[23];

        public static SRackParameters rackParameters_RackSegment_100mL_250mL_B = new SRackParameters();

        public static SRackParameters rackParameters_RackAliquotation_5_185_25mL = new SRackParameters();


		/// <summary>
		/// The one-tower variants below are returned by getRackParameter instead of the table entry
		/// when tower B is absent.
		/// </summary>
		public static SRackParameters rackParameters_Rack_2_23_180mL_OneTower 	    = new SRackParameters();
		public static SRackParameters rackParameters_Rack_4_69_80mL_OneTower	    = new SRackParameters();

		public static SRackParameters rackParameters_RackMax_2_43_180mL_OneTower	= new SRackParameters();
		public static SRackParameters rackParameters_RackMax_4_113_80mL_OneTower	= new SRackParameters();
		public static SRackParameters rackParameters_RackMax_2_24_250mL_OneTower	= new SRackParameters();

		public static SRackParameters rackParameters_Water_Rack_3_61_80mL_OneTower	= new SRackParameters();





		/// <summary>
		/// Deserializes the relative file name into an SRackParametersImportExport, then copies its
		/// tower heights and rack sets into the static fields. Any exception makes it return false.
		/// The assignments only happen after deserialization succeeds, so on failure the statics
		/// keep their previous values.
		/// </summary>
		public static bool importRackParametersFromXml()
		{
			string filename = "rackparameters.xml";
			SRackParametersImportExport rackParameterImporter = new SRackParametersImportExport();
			XmlReader reader = null;

			try
			{
				XmlSerializer serializer = new XmlSerializer(rackParameterImporter.GetType());
				reader = XmlReader.Create(filename);

				rackParameterImporter = (SRackParametersImportExport)serializer.Deserialize(reader);
				reader.Close();


				TOWER_HEIGHT_100ML = rackParameterImporter.TOWER_HEIGHT_100ML;
				TOWER_HEIGHT_80ML = rackParameterImporter.TOWER_HEIGHT_80ML;
				TOWER_HEIGHT_25ML = rackParameterImporter.TOWER_HEIGHT_25ML;
				TOWER_HEIGHT_ALIQUOTATION = rackParameterImporter.TOWER_HEIGHT_ALIQUOTATION;

				// Replaces the reference rather than copying the elements, so the table shares its
				// array with the deserialized object.
				rackParameters = rackParameterImporter.rackParameters;

				rackParameters_RackSegment_100mL_250mL_B = rackParameterImporter.rackParameters_RackSegment_100mL_250mL_B;

				// Raks der Anzahl 5
				rackParameters_RackAliquotation_5_185_25mL = rackParameterImporter.rackParameters_RackAliquotation_5_185_25mL;

				// Ein Tower
				rackParameters_Rack_2_23_180mL_OneTower = rackParameterImporter.rackParameters_Rack_2_23_180mL_OneTower;
				rackParameters_Rack_4_69_80mL_OneTower = rackParameterImporter.rackParameters_Rack_4_69_80mL_OneTower;

				rackParameters_RackMax_2_43_180mL_OneTower = rackParameterImporter.rackParameters_RackMax_2_43_180mL_OneTower;
				rackParameters_RackMax_4_113_80mL_OneTower = rackParameterImporter.rackParameters_RackMax_4_113_80mL_OneTower;
				rackParameters_RackMax_2_24_250mL_OneTower = rackParameterImporter.rackParameters_RackMax_2_24_250mL_OneTower;

				rackParameters_Water_Rack_3_61_80mL_OneTower = rackParameterImporter.rackParameters_Water_Rack_3_61_80mL_OneTower;

				return (true);
			}
			catch (Exception e)
			{
				e.GetBaseException();
				// The reader is null when XmlReader.Create itself threw, so it is closed only if
				// it was created.
				if (reader != null) reader.Close();
				return (false);
			}
		}
		/// <summary>
		/// Picks the geometry for a rack: a one-tower variant when tower B is absent for the listed
		/// types, the aliquotation set for the 5_182 rack with an aliquotation head, and otherwise
		/// the table entry at (int)rackType. For example, Rack_2_23_180mL with towerB_available
		/// false returns the one-tower set, and with true it returns rackParameters[(int)rackType].
		/// The returned struct is a copy, but its arrays are shared with the stored struct.
		/// </summary>
		public static SRackParameters getRackParameter(EModernTimes_RackType rackType, bool towerB_available, bool aliquotationHead)
	    {

		    if ((rackType == EModernTimes_RackType.eModernTimes_Rack_2_23_180mL) && (towerB_available == false))
		    {
			    return rackParameters_Rack_2_23_180mL_OneTower;
		    }

		    if ((rackType == EModernTimes_RackType.eModernTimes_Rack_4_69_80mL) && (towerB_available == false))
		    {
		        return rackParameters_Rack_4_69_80mL_OneTower;
		    }

		    // The aliquotation set is chosen whatever the tower state is. Without the head this
		    // rack falls through to the table.
		    if (rackType == EModernTimes_RackType.eModernTimes_Rack_5_182_25mL) 
		    {
			    if (aliquotationHead == true) 
                {
				    return rackParameters_RackAliquotation_5_185_25mL;
			    }
		    }

			if ((rackType == EModernTimes_RackType.eModernTimes_RackMax_2_43_180mL) && (towerB_available == false))
			{
				return rackParameters_RackMax_2_43_180mL_OneTower;
			}

			if ((rackType == EModernTimes_RackType.eModernTimes_RackMax_4_113_80mL) && (towerB_available == false))
			{
				return rackParameters_RackMax_4_113_80mL_OneTower;
			}

			if ((rackType == EModernTimes_RackType.eModernTimes_RackMax_2_24_250mL) && (towerB_available == false))
			{
				return rackParameters_RackMax_2_24_250mL_OneTower;
			}


			if ((rackType == EModernTimes_RackType.eModernTimes_Water_Rack_3_61_80mL) && (towerB_available == false))
			{
				return rackParameters_Water_Rack_3_61_80mL_OneTower;
			}


	        return rackParameters[(int)rackType];
	    }

	    /// <summary>
	    /// Integer division that adds half the divisor first, rounding halves upward for
	    /// non-negative A: (7 + 1) / 2 = 4 and (5 + 1) / 3 = 2. For negative A, C# division
	    /// truncates toward zero, so -7 with 2 gives -3. B must be nonzero.
	    /// </summary>
	    public static int DIV_ROUND(int A, int B)
	    {
	        return ((((A) + ((B) >> 1)) / (B)));
	    }
		
		
	    /// <summary>
	    /// Converts a beaker angle in milli-degrees to X steps. Example without KF: anglePerBeaker
	    /// 15000, beakerIndex 2 and zero offsets give 30000 * 107 = 3210000, DIV_ROUND by 3000
	    /// gives 1070, adding 178 gives 1248, and subtracting 12840 returns -11592. The summed
	    /// angle times 107 must stay within int range, which means below about 20,069,940
	    /// milli-degrees; beyond that the unchecked multiplication wraps.
	    /// </summary>
	    public static int CalcStepsX(int beakerIndex, int referenceOffsetAngle, int anglePerBeaker, int angleOffset, bool kfType)
	    {
			int angle = kfType ? 2000 : 3000;
			int angle60 = kfType ? 180 : 120;
			int RPS = kfType ? RackParameters.RACK_PERIMETER_STEPS_KF : RackParameters.RACK_PERIMETER_STEPS;
			int XHPS = kfType ? RackParameters.X_HOME_POSITION_STEPS_KF : RackParameters.X_HOME_POSITION_STEPS;
			int tmp = DIV_ROUND((anglePerBeaker * beakerIndex + referenceOffsetAngle + angleOffset) * (RPS / angle60), angle) + XHPS;
			return (tmp - RPS);
	    }
	
	
	
	    /// <summary>
	    /// Converts a radius in tenths of a millimetre to Y steps. Example with maxNotPro false and
	    /// radius 1000: calc = 870, and (870 - 70) * 20 / 3 + 0.5 = 5333.83, which the cast
	    /// truncates to 5333. The +0.5 before truncation rounds to nearest only while the value is
	    /// non-negative.
	    /// </summary>
	    private static int CalcStepsY(int decimillimeter, bool maxNotPro)
	    {
			int m30cm = maxNotPro ? 2570 : 1870;
		    int calc = m30cm - decimillimeter;
		    double stepps_double = (calc - 70) * 20.0 / 3.0 + 0.5; // Der mechanische Walzenumfang ist so gewaehlt worden, dass 12000/57 mm als Bezugsradius rauskommen ??
		    return (int)stepps_double;
	    }

	
	    /// <summary>
	    /// Uses the last index of the outer row (numberOfBeakers[0] - 1) and passes anglePerBeaker
	    /// again as the reference angle. The total angle is therefore anglePerBeaker *
	    /// numberOfBeakers + offset; for 23 beakers of 15000 that is 345000.
	    /// </summary>
	    public static int getStepsAtBeakerOne(EModernTimes_RackType rackType, bool towerB_available, bool aliquotationHead, bool kfType)
	    {
		    SRackParameters rackParameter = getRackParameter(rackType, towerB_available, aliquotationHead);
		    return CalcStepsX(rackParameter.numberOfBeakers[0] - 1, rackParameter.anglePerBeaker_milliDegree[0], rackParameter.anglePerBeaker_milliDegree[0], rackParameter.angleOffset_milliDegree[0], kfType);
	    }
		
		
	    /// <summary>
	    /// Y steps for the outer row's radius, using the same rack selection rules as
	    /// getStepsAtBeakerOne.
	    /// </summary>
	    public static int getStepsAtRowOne(EModernTimes_RackType rackType, bool towerB_available, bool aliquotationHead, bool maxNotPro)
	    {
		    SRackParameters rackParameter = getRackParameter(rackType, towerB_available, aliquotationHead);
		    return CalcStepsY(rackParameter.radius_dmm[0], maxNotPro);
	    }
		
		
	    /// <summary>
	    /// Reads the table directly, bypassing the one-tower variants. (n + 1) / 2 gives 12 for
	    /// both 23 and 24 beakers.
	    /// </summary>
	    public static int get180degreeBeaker(EModernTimes_RackType rackType)
	    {
		    return ((rackParameters[(int)rackType].numberOfBeakers[0] + 1) / 2);
	    }
		
		
	    /// <summary>
	    /// Also reads the table entry directly, so the one-tower and aliquotation variants are
	    /// never considered here.
	    /// </summary>
	    public static int getLastBeakerOuterRow(EModernTimes_RackType rackType)
	    {
		    return rackParameters[(int)rackType].numberOfBeakers[0];
	    }
		
		
	    // referenceZHeight aktuelle nicht mehr verwendet.
	    public static int CalcStepsZatBeakerPosition(EModernTimes_RackType rackType, int beakerHeight)
	    {	
		    // Example: zHeight 1500 and beakerHeight 800 give calc 710. (710 - 70) * 20 = 12800 is
		    // computed in int, then divided as a double: 4266.67 + 0.5 is truncated to 4267.
		    int 	calc 		= (rackParameters[(int)rackType].zHeight - beakerHeight + 10);  // + 10 wegen Z achse nach oben.
		    double 	stepps_double 	= (double)((calc - 70) * 20) / 3 + 0.5; // Der mechanische Walzenumfang ist so gewaehlt worden, dass 12000/57 mm als Bezugsradius rauskommen ??
	
		    return (int)stepps_double;
	    }
	}


	/// <summary>
	/// Owns a reader thread that starts in the constructor and runs until Dispose. Callers on other
	/// threads read the message ring, wait for codes and query fatal errors and the oven flag.
	/// </summary>
	public class ReceiverThread : IDisposable
    {
        CDeviceAdapter deviceAdapter = new CDeviceAdapter();
        private bool running = true;
        /// <summary>
        /// Static, so every instance shares one event, and each constructor replaces it with a new
        /// unsignaled one. An AutoResetEvent that is set with no waiter stays set, so the next
        /// waitForMessage returns at once.
        /// </summary>
        private static AutoResetEvent msgReceived;
        private System.Threading.Thread readerThread;
        /// <summary>
        /// Ring of the five most recent messages, newest at index 0. It is written by the reader
        /// thread and by emergencyStop under a lock.
        /// </summary>
        private ModernTimesMessage[] lastMsg = new ModernTimesMessage[5];
        /// <summary>
        /// Keeps the "Connection lost!" message to one per outage. Any result other than
        /// NoMessageReceived clears it, so the next silence is reported again.
        /// </summary>
        private bool bLostConnectionMessageAlreadySent;
        /// <summary>
        /// Written by waitForMessage on the caller's thread and compared in saveLastMsg on the
        /// reader thread.
        /// </summary>
        private EModernTimes_MsgIdCode waitMsgCode;
        /// <summary>
        /// Overwritten by each isFatalError call that finds a fatal error; getFatalError returns it
        /// as is.
        /// </summary>
        private InMotionFatalError lastError;
        private bool bOvenTemperatureReached;

        /// <summary>
        /// The reader thread starts before the constructor returns, so deviceAdapter.receive is
        /// polled right away. The thread is a foreground thread by default and keeps the process
        /// alive until Dispose stops its loop.
        /// </summary>
        public ReceiverThread(CDeviceAdapter deviceAdapter)
        {
            this.deviceAdapter = deviceAdapter;
            running = true;
            bLostConnectionMessageAlreadySent = false;
            lastError = new InMotionFatalError();
            msgReceived = new AutoResetEvent(false);
            readerThread = new Thread(doRead);
            readerThread.Start();
        }

        /// <summary>
        /// Stops the loop, waits up to 500 ms, then aborts the thread. It then fills all five slots
        /// with one cmd-0 message so isFatalError reports nothing. If Join or Abort throws, the
        /// reset is skipped because it is in the same try block.
        /// </summary>
        public void Dispose()
        {
            running = false;
            try
            {
                readerThread.Join(500); // up to 101 ms for a single poll and return  ... should be enough.
                readerThread.Abort();
                ModernTimesMessage m = new ModernTimesMessage();
                m.cmd = 0;
                lastMsg[0] = lastMsg[1] = lastMsg[2] = lastMsg[3] = lastMsg[4] = m;
            }
            catch (Exception e)
            {
                Console.Out.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Can be called from any thread. It bypasses saveLastMsg's filter and pushes its message
        /// straight to slot 0, then sets the event, so a pending waitForMessage returns this
        /// message whatever code it was waiting for.
        /// </summary>
        public void emergencyStop()
        {
            ModernTimesMessage m = new ModernTimesMessage();
            m.cmd = 0x1d5; // EMERGENCY_STOP // fake message for emergency stop from other thread.
            addAndShiftLastMsg(m);
            msgReceived.Set();
        }

        /// <summary>
        /// Each pass allocates a fresh message, polls once and sleeps 1 ms. When the adapter
        /// reports a connection but delivers nothing, it sleeps a further 100 ms, giving the
        /// roughly 101 ms per pass assumed in Dispose.
        /// </summary>
        protected void doRead()
        {
            while (running)
            {
                ModernTimesMessage msg = new ModernTimesMessage();
                try
                {
                    EDeviceAdapterReceiveResult res = deviceAdapter.receive(msg);
                    if (res != EDeviceAdapterReceiveResult.EDeviceAdapterReceiveResult_NoMessageReceived)
                        bLostConnectionMessageAlreadySent = false;

                    if (res == EDeviceAdapterReceiveResult.EDeviceAdapterReceiveResult_MessageReceived)
                    {
                        // Set to true on every received message and back to false only when the
                        // first lost-connection report of an outage is made.
                        connectionstate.connected = true;
                        saveLastMsg(msg);
                    }
                    else if (res == EDeviceAdapterReceiveResult.EDeviceAdapterReceiveResult_FramingError)
                    {
                        // Converts a framing error into a FatalError message, which wakes any
                        // waiter through saveLastMsg.
                        msg.cmd = (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdCode_FatalError;
                        msg.pParmsLogMessage = "Framing Error!";
                        saveLastMsg(msg);
                    }
                    else if (res == EDeviceAdapterReceiveResult.EDeviceAdapterReceiveResult_NoMessageReceived)
                    {
                        // Only while the adapter reports a connection does a silent poll count as
                        // a lost connection; when it is disconnected the loop just keeps polling.
                        if (deviceAdapter.isConnected())
                        {
                            if (!bLostConnectionMessageAlreadySent)
                            {
                                connectionstate.connected = false;
                                msg.cmd = (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdCode_FatalError;
                                msg.pParmsLogMessage = "Connection lost!";
                                saveLastMsg(msg);
                            }
                            bLostConnectionMessageAlreadySent = true;
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Whatever the message holds at the time of the exception goes through the
                    // usual filter, so it is stored only if its cmd is not 0, 255 or coulometer
                    // data.
                    saveLastMsg(msg);
                    Type t = e.GetType();
                    Console.Out.WriteLine(e.Message);
                }
                System.Threading.Thread.Sleep(1);
            }
        }


        /// <summary>
        /// Pushes onto the five-slot ring and drops the oldest: [A,B,C,D,E] plus F becomes
        /// [F,A,B,C,D]. It locks on the array object itself.
        /// </summary>
        private void addAndShiftLastMsg(ModernTimesMessage msg)
        {
            lock (lastMsg)
            {
                lastMsg[4] = lastMsg[3];
                lastMsg[3] = lastMsg[2];
                lastMsg[2] = lastMsg[1];
                lastMsg[1] = lastMsg[0];
                lastMsg[0] = msg;
            }
        }

        /// <summary>
        /// The oven flag is set before filtering. Coulometer data and cmd values 0 and 255 are
        /// never stored and never wake a waiter. FatalError and LogMessage wake a waiter even when
        /// another code is awaited, so callers must check the cmd of the message they get back.
        /// </summary>
        private void saveLastMsg(ModernTimesMessage msg)
        {
            if (msg.cmd == (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdCode_OvenTemperatureReached)
            {
                bOvenTemperatureReached = true;
            }

            if (msg.cmd != (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdCode_CoulometerData &&
                msg.cmd != 0 && msg.cmd != 255)
            {
                addAndShiftLastMsg(msg);
                if (msg.cmd == (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdCode_FatalError ||
                    msg.cmd == (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdCode_LogMessage)
                {
                    msgReceived.Set();
                }
                else if (msg.cmd == (uint)waitMsgCode)
                {
                    msgReceived.Set();
                }
            }
        }

        /// <summary>
        /// waits for the next message with the given msg code id or timeout is reached.
        /// </summary>
        /// <param name="msgCode">msg code id</param>
        /// <param name="timeout">timeout in milisec</param>
        /// <returns></returns>
        public ModernTimesMessage waitForMessage(EModernTimes_MsgIdCode msgCode, int timeout)
        {
            // The code is stored before waiting, so a matching message that arrives during the
            // wait triggers the event. An event already set by an earlier fatal, log or emergency
            // message makes the wait return immediately.
            waitMsgCode = msgCode;
            if (!msgReceived.WaitOne(timeout))
            {
                // On timeout, a new message with cmd 0 is returned instead of null.
                ModernTimesMessage msg = new ModernTimesMessage();
                msg.cmd = 0;
                return msg;
            }
            else
            {
                // Returns the newest slot at the time the wait ends, which may be a message pushed
                // after the one that set the event.
                return getLastMsg(0);
            }
        }

        /// <summary>
        /// Slots that have not been filled yet are null. Any nr above 4 falls back to the newest
        /// message, and being unsigned, nr cannot be negative.
        /// </summary>
        public ModernTimesMessage getLastMsg(uint nr)
        {
            if (nr > 4) return lastMsg[0];
            return lastMsg[nr];
        }

        /// <summary>
        /// Looks only at the newest message and decodes it by length. Length 0 yields an internal
        /// main-board error. Lengths 1 and 2 take the reason from the first parameter. Length 3 or
        /// more reads source, reason and detail from parameters 0, 1 and 2, so [2, 5, 40] gives
        /// source 2, reason 5 and detail MoveLiftUp. It keeps returning true until another message
        /// pushes this one out of slot 0.
        /// </summary>
        public bool isFatalError()
        {
            if (lastMsg[0] != null && lastMsg[0].cmd == (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdCode_FatalError)
            {
                if (lastMsg[0].length == 0) // survice build
                {
                    lastError.code = EModernTimes_ErrorReason.eModernTimes_ErrorInternalError;
                    lastError.detail = EModernTimes_ErrorDetail.eModernTimes_ErrorDetailNone;
                    lastError.source = EModernTimes_ErrorSource.eModernTimes_ErrorSourceMainBoard;
                    return true;
                }
                if (lastMsg[0].length < 3) // old format
                {

                    lastError.code = (EModernTimes_ErrorReason)(int)(lastMsg[0].paramsList.ToArray())[0];
                    lastError.detail = EModernTimes_ErrorDetail.eModernTimes_ErrorDetailNone;
                    lastError.source = EModernTimes_ErrorSource.eModernTimes_ErrorSourceMainBoard;
                    return true;
                }
                lastError.source = (EModernTimes_ErrorSource)(int)(lastMsg[0].paramsList.ToArray())[0];
                lastError.code = (EModernTimes_ErrorReason)(int)(lastMsg[0].paramsList.ToArray())[1];
                lastError.detail = (EModernTimes_ErrorDetail)(int)(lastMsg[0].paramsList.ToArray())[2];
                return true;
            }
            return false;
        }

        public InMotionFatalError getFatalError()
        {
            return lastError;
        }

        /// <summary>
        /// Set by the reader thread when an OvenTemperatureReached message arrives, and it stays
        /// true until resetOvenTemperatureReachedFlag clears it.
        /// </summary>
        public bool isOvenTemperatureReached()
        {
            return bOvenTemperatureReached;
        }

        /// <summary>
        /// An arrival that happened before this reset is forgotten, so only messages received
        /// afterwards set the flag again.
        /// </summary>
        public void resetOvenTemperatureReachedFlag()
        {
            bOvenTemperatureReached = false;
        }
    }


}
