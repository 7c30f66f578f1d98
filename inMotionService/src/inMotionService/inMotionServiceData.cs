using System;
using DeviceAdapter;
using System.Collections.Generic;

namespace inMotionService
{
    /// <summary>
    /// Result of identifying the connected instrument; the descriptive fields are only meaningful
    /// when success is set, otherwise error holds the cause.
    /// </summary>
    public struct InMotionInstrumentInfo
    {
        public bool success;
        public InMotionError error;

        public string instrumentType;
        public string serialNumber;
        public string softwareVersion;
        public string hardwareVersion;

        public string deviceId;
        public EModernTimes_DevicePlatform devicePlatform;
        public EModernTimes_DeviceType deviceType;
        public EModernTimes_DeviceSize deviceSize;
        /// <summary>
        /// Kept alongside deviceType as a second classification; its values jump from 8 to 100, so
        /// code must not treat it as a contiguous range.
        /// </summary>
        public EInMotionDeviceTypesLars deviceTypeLars;
    }

    public struct InMotionProductionInfo
    {
        public string productionSite;
        public int year;
        public int calendarWeek;
    }    

    /// <summary>
    /// Motor step positions read from the device, all as signed step counts.
    /// </summary>
    public struct InMotionPositions
    {
        public int armMax;
        public int towerBlock;
        public int rackZero;
        public int moveTowerUpBeforeRackDrive;
        public int rackZero250;
    }

    public struct InMotionFatalError
    {
    ///ErrorReason
    public EModernTimes_ErrorReason code;
    /// Error Source
    public EModernTimes_ErrorSource source;
    public EModernTimes_ErrorDetail detail; ///< Further details of an error (if applicable)
        
    }

    /// <summary>
    /// Position the motor was adjusted to; compare its distance from the stored value against the
    /// matching max*Adjustment tolerance.
    /// </summary>
    public struct FinalInspectionMotorAdjustmentResults
    {
        public InMotionError error;
        public int pos;
    }

        public struct FinalInspectionTowerDownResults
    {
        public bool success;				///< Flags if the action was executed successfully
        public InMotionError error;

        public bool rotationPositionSensor;	///< Flag if the rotation position sensor has been touched
        public bool positioning;				///< Flag if positioning is as expected
        public bool slowSpeed;				///< Flag if motor runs in slow mode
        public bool beakerDetection;         ///< Flag if beaker detected

        public int downPos;
    }

    public struct FinalInspectionMagneticStirrerResults
    {
        public InMotionError error;

        public EModernTimes_ChannelType chType;
        /// <summary>
        /// Stirrer readings at 0, 50 and 100 percent power, checked against stirrer0, stirrer50 and
        /// stirrer100 limits.
        /// </summary>
        public int magStirrer0, magStirrer50, magStirrer100;
    }

    public struct InMotionArmResults
    {
        public bool success;				///< Flags if the action was executed successfully
        public InMotionError error;

        public bool homeSensor;				///< Flag if the home sensor has been touched
        public bool positioning;				///< Flag if positioning is as expected
    }

    /// <summary>
    /// Each voltage has its own success flag, so one reading can fail while the others pass;
    /// success alone does not say which.
    /// </summary>
    public struct InMotionCoverUpResults
    {
        public bool success;				///< Flags if the action was executed successfully
        public InMotionError error;

        public bool detection;				///< Flag if the cover up sensor can be triggered
        public int voltageHMon;				///< Voltage while my is enabled
        public int voltageHMoff;				///< Voltage while my is disabled
        public int voltageEMon;				///< Voltage while emy is enabled
        public int voltageEMoff;             ///< Voltage while emy is disabled

        public bool voltageHMon_success;
        public bool voltageHMoff_success;
        public bool voltageEMon_success;
        public bool voltageEMoff_success;

    }

    public struct InMotionDataOptionResults
    {
        public bool success;				///< Flags if the action was executed successfully
        public InMotionError error;

        public bool detection;				///< Flag if an unknown can be detected
        public string dataRead;				///< Data read
    }

    /// <summary>
    /// One availability flag per driver and port expander on each axis, so a missing chip can be
    /// reported per axis.
    /// </summary>
    public struct InMotionDiagnosticsResults
    {
        public bool success;				///< Flags if the action was executed successfully
        public InMotionError error;

        public bool L6470_X_available;
        public bool L6470_Y1_available;
        public bool L6470_Y2_available;
        public bool L6470_Z1_available;
        public bool L6470_Z2_available;
        public bool PCA9575_X_available;
        public bool PCA9575_Y1_available;
        public bool PCA9575_Y2_available;
        public bool PCA9575_Z1_available;
        public bool PCA9575_Z2_available;
        public InMotionRackType	rackType;               ///< Supported type of rack holder
        public InMotionTowerType	towerAType;				///< Supported type of first  tower
        public InMotionTowerType	towerBType;				///< Supported type of second tower
        public bool functionOptionBoard1_available; ///< Availability of function option board 1
        public bool functionOptionBoard2_available; ///< Availability of function option board 2
        public bool dataOptionBoard_available;      ///< Availability of data option board
        /// <summary>
        /// Counts come back unsigned, so zero means none fitted and never a negative error value.
        /// </summary>
        public uint nrOfStirrers;
        public uint nrOfPumps;
        public uint nrOfCoverUps;
        public uint hardwareRevisionSlot0;       ///< Hardwareversion of the board on slot 0
        public uint hardwareRevisionSlot1;       ///< Hardwareversion of the board on slot 1
        public EModernTimes_BoardInSlot boardInSlot0;           ///< Board in slot 0
        public EModernTimes_BoardInSlot boardInSlot1;           ///< Board in slot 1
        public bool kfBoard_available;         ///< Availability of KF boards
        public bool ovenPowerBoard_available;  ///< Availability of oven power board
    }

    /// <summary>
    /// nrOfCycles is signed because -1 marks an endless test; every other counter here is unsigned.
    /// </summary>
    public struct InMotionLongtermResults
    {
        public bool success;				///< Flags if the action was executed successfully
        public InMotionError error;

        public int result;					///< State of long term test
        public int nrOfCycles;				///< Number of cycles that should be executed in total (-1 for ENDLESS)
        /// <summary>
        /// Given in seconds; the counters add up over the whole test, not per cycle.
        /// </summary>
        public uint time;					///< Time in seconds to complete the total test
        public uint nrOfStarts;				///< Total number of executed device actions until this one
        public uint nrOfOvenCycles;			///< Total number of executed device actions on KF devices including ovens
    }

    /// <summary>
    /// Voltage in mV and current in mA, compared with the supplyVoltage and supplyCurrent limits in
    /// the same units.
    /// </summary>
    public struct InMotionPowerSupplyResults
    {
        public bool success;				///< Flags if the action was executed successfully
        public InMotionError error;

        public int voltage;					///< Measured voltage in mV
        public bool voltage_success;

        public int current;					///< Measured current in mA
        public bool current_success;
    }

    /// <summary>
    /// pos1 to pos4 hold raw rack positions recorded during the drive test; the flags give the pass
    /// or fail of each check.
    /// </summary>
    public struct InMotionRackDriveResults
    {
        public bool success;				///< Flags if the action was executed successfully
        public InMotionError error;

        public bool homeSensor;				///< Flag if the home sensor has been touched
        public bool positioningCW;			///< Flag if CW positioning is as expected
        public bool positioningCCW;			///< Flag if CCW positioning is as expected
        public bool fullTurn;				///< Flag if the motor reached a full turn
        public bool slowSpeed;				///< Flag if the motor is able to run with slow speed

        public int pos1;
        public int pos2;
        public int pos3;
        public int pos4;
    }

    public struct InMotionRackResults
    {
        public bool success;						///< Flags if the action was executed successfully
        public InMotionError error;

        public InMotionRackType rackType;			///< Detected type of rack
        public bool readwrite;						///< Flag if read and write operations were successful
    }

    public struct InMotionStirrerResults
    {
        public bool success;         ///< Flags if the action was executed successfully
        public InMotionError error;

        public bool present;				///< Flags if the stirrer can be detected
        public bool detection;				///< Flag if the beaker can be detected

        public int voltage0;				///< Voltage measured at 0% power
        public bool voltage0_success;

        public int voltage50;				///< Voltage measured at 50% power
        public bool voltage50_success;

        public int voltage100;				///< Voltage measured at 100% power
        public bool voltage100_success;
    }

    /// <summary>
    /// Inclusive min and max pairs for each measured value, in the same units as the results they
    /// bound; min must not exceed max.
    /// </summary>
    public struct InMotionTolerances
    {
        public int stirrer0_min;
        public int stirrer0_max;
        public int stirrer50_min;
        public int stirrer50_max;
        public int stirrer100_min;
        public int stirrer100_max;
        public int pumpa0_min;
        public int pumpa0_max;
        public int pumpa50_min;
        public int pumpa50_max;
        public int pumpa100_min;
        public int pumpa100_max;
        public int pumpb0_min;
        public int pumpb0_max;
        /// <summary>
        /// Pump B has no 50 percent pair, unlike pump A and the spray pump, so a 50 percent check
        /// for pump B has no limit here.
        /// </summary>
        public int pumpb100_min;
        public int pumpb100_max;
        public int pumpspr0_min;
        public int pumpspr0_max;
        public int pumpspr50_min;
        public int pumpspr50_max;
        public int pumpspr100_min;
        public int pumpspr100_max;
        public int supplyVoltage_min;
        public int supplyVoltage_max;
        public int supplyCurrent_min;
        public int supplyCurrent_max;
        public int coverUpHm_min;        
        public int coverUpHm_max;        
        public int coverUpEm_min;        
        public int coverUpEm_max;        
        public int coverUpOff_min;       
        public int coverUpOff_max;       
        /// <summary>
        /// Single maximums rather than ranges: they bound how far an adjustment or control reading
        /// may deviate, so they should not be negative.
        /// </summary>
        public int maxRackAdjustment;    
        public int maxTowerAdjustment;   
        public int maxArmAdjustment;     
        public int maxTemperatureDeviation;
        public int maxGasFlowDeviation;
        public int maxRotationAdjustment;
    }

    public struct InMotionTowerResults
    {
        public bool success;				///< Flags if the action was executed successfully
        public InMotionError error;

        public InMotionTowerType towerType;		///< Detected type of tower
        public bool homeSensor;				///< Flag if the home sensor has been touched
        public bool rotationPositionSensor;	///< Flag if the rotation position sensor has been touched
        public bool positioning;				///< Flag if positioning is as expected
        public bool slowSpeed;				///< Flag if motor runs in slow mode
    }

    public struct InMotionUpdateState
    {
        public uint state;	///< Executed command 
        public uint percent;	///< Percentage of transfered data (only indicated, if auto restart-option is enabled)
    }

    /// <summary>
    /// driveLetter and result are reference fields, so a default instance holds null lists; both
    /// lists are indexed per tested drive, up to nrOfDrivesTested.
    /// </summary>
    public struct InMotionUsbResults
    {
        public bool success;							///< Flag, if call was sucsessfull
        public InMotionError error;

        public uint nrOfDrivesTested;					///< Number of rack positions that have been tested
        public List<char> driveLetter;		///< Drive letter of the USB slot
        public List<uint> result;			///< Found test data per rack position
    }

    #region Rack Parameter Im- and Export

    /// <summary>
    /// Tower heights are stored once and shared by all rack layouts below; the array holds the
    /// general layouts and the named fields hold the special ones.
    /// </summary>
    public struct SRackParametersImportExport
    {
        public int TOWER_HEIGHT_100ML;
        public int TOWER_HEIGHT_80ML;
        public int TOWER_HEIGHT_25ML;
        public int TOWER_HEIGHT_ALIQUOTATION;

        /// <summary>
        /// An array field, so a default instance holds null until it is filled.
        /// </summary>
        public SRackParameters[] rackParameters;

        public SRackParameters rackParameters_RackSegment_100mL_250mL_B;
        public SRackParameters rackParameters_RackAliquotation_5_185_25mL;
        public SRackParameters rackParameters_Rack_2_23_180mL_OneTower;
        public SRackParameters rackParameters_Rack_4_69_80mL_OneTower;
        public SRackParameters rackParameters_RackMax_2_43_180mL_OneTower;
        public SRackParameters rackParameters_RackMax_4_113_80mL_OneTower;
        public SRackParameters rackParameters_RackMax_2_24_250mL_OneTower;
        public SRackParameters rackParameters_Water_Rack_3_61_80mL_OneTower;

    }

    #endregion

    /// <summary>
    /// Values start at 500 and user cancel sits at 600, so any code stored or sent as a number must
    /// keep these exact values.
    /// </summary>
    public enum EInMotionErrorCode
    {
        eInMotionErrorCode_Internal = 500,	///< internal error, e.g. communication problem
        eInMotionErrorCode_Timeout = 501,		///< timeout of device, e.g. tower didn't lower the needle before rotate
        eInMotionErrorCode_InvalidParam = 502,///< invalid parameter value, e.g. unsupported testtype
        eInMotionErrorCode_NotPresent = 503,  ///< can not detect the requested device, e.g. stirrer
        eInMotionErrorCode_SensorValue = 504,	///< some value of the sensor is out of tolerance, e.g. power output
        eInMotionErrorCode_RackPosition = 505,///< rack can not be moved in expected position,, e.g. rotate to the next beaker
        eInMotionErrorCode_DataMismatch = 506,///< some data mismatch is occured, e.g. device src and test result id
        eInMotionErrorCode_NoConnection = 507,///< no connection the device, e.g. device not connected
        eInMotionErrorCode_FwUpdateError = 508,///< error while performing firmware update, e.g. update was aborted
        eInMotionErrorCode_NotExecuted = 509,///< the test was not executed, e.g. maintenance mode is not enabled
        eInMotionErrorCode_RackPresent = 510,///< A rack was present on start, e.g. rack check on start failed
        eInMotionErrorCode_LongtermTest = 511,///< Long term test aborted or rack was not installed
        eInMotionErrorCode_RackType = 512,	///< Rack type check returned not suppported rack or rack didn't work (e.g. required revision of x37)
        eInMotionErrorCode_AdjustmentValue = 513,///< Adjustment value too large, maybe sensor error
        eInMotionErrorCode_KFOven = 514,		///< Oven control error
        eInMotionErrorCode_KFGasFlow = 515,  ///< Gas flow control error
        eInMotionErrorCode_UserCancel = 600, ///< user abort test procedure
        EInMotionErrorCode_InternalError = eInMotionErrorCode_Internal,
        eInMotionErrorCode_RackInventoryMACTimeout = 516
    };

    /// <summary>
    /// Numbered to match the device, with gaps; do not renumber or add members in between.
    /// </summary>
    public enum EInMotionDeviceTypesLars
    {
        Untypified = 0,
        Flex = 2,
        Pro = 3,
        Max = 4,
        KF_250 = 5,
        KF_250_Pro = 6,
        KF_420 = 7,
        GT_250 = 8,
        KF_250_Pro_5 = 100,
        KF_250_Pro_10 = 101,
        KF_250_Pro_20 = 102
    };

    /// <summary>
    /// The MAX member closes each of these enums and counts the members before it, so new members
    /// go before MAX and MAX grows with them.
    /// </summary>
    public enum EInMotionDataOptionReader
    {
        eInMotionDataOptionReader_None = 0,
        eInMotionDataOptionReader_Barcode1 = 1,
        eInMotionDataOptionReader_Barcode2 = 2,
        eInMotionDataOptionReader_Rfid1 = 3,
        eInMotionDataOptionReader_Rfid2 = 4,
        eInMotionDataOptionReader_Rack = 5,
        eInMotionDataOptionReader_MAX = 6
    };

    public enum EInMotionPump
    {
        eInMotionPump_None = 0,
        eInMotionPump_Pump1 = 1,
        eInMotionPump_Pump2 = 2,
        eInMotionPump_Pump3 = 3,
        eInMotionPump_Pump4 = 4,
        eInMotionPump_Pump5 = 5,
        eInMotionPump_Pump6 = 6,
        eInMotionPump_MAX = 7
    };

    public enum EInMotionPumpTestMode
    {
        eInMotionPumpTestMode_None = 0,
        eInMotionPumpTestMode_modeA = 1,
        eInMotionPumpTestMode_modeB = 2,
        eInMotionPumpTestMode_modeExtended = 3,
        eInMotionPumpTestMode_all = 4,
        eInMotionPumpTestMode_MAX = 5,
        EInMotionPumpTestMode_OneWire = eInMotionPumpTestMode_all
    };

    public enum EInMotionStirrer
    {
        eInMotionStirrer_None = 0,
        eInMotionStirrer_Stirrer1 = 1,
        eInMotionStirrer_Stirrer2 = 2,
        eInMotionStirrer_Stirrer3 = 3,
        eInMotionStirrer_Stirrer4 = 4,
        eInMotionStirrer_Stirrer5 = 5,
        eInMotionStirrer_Stirrer6 = 6,
        eInMotionStirrer_MAX = 7,
        eInmotionStirrer_None = eInMotionStirrer_None,
        eInMotionStirrer_Last = eInMotionStirrer_MAX
    };

    /// <summary>
    /// Towers are numbered from zero, unlike pumps, stirrers and cover-ups, whose zero stands for
    /// none.
    /// </summary>
    public enum EInMotionTower
    {
        eInMotionTower_TowerA = 0,
        eInMotionTower_TowerB = 1,
        eTowerA = eInMotionTower_TowerA,
        eTowerB = eInMotionTower_TowerB,
        TowerA = eInMotionTower_TowerA,
        TowerB = eInMotionTower_TowerB
    };

    public enum EInMotionCoverUp
    {
        eInMotionCoverUp_None = 0,
        eInMotionCoverUp_coverUp1 = 1,
        eInMotionCoverUp_coverUp2 = 2,
        eInMotionCoverUp_coverUp3 = 3,
        eInMotionCoverUp_coverUp4 = 4,
        eInMotionCoverUp_MAX = 5
    };

}
