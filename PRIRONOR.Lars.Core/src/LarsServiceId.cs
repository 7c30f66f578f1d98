using System;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Enum of Lars ids for service activities
    /// </summary>
    public enum LarsServiceId
    {
        /// <summary>
        /// Empty id
        /// </summary>
        None = 0,
         
        /// <summary>
        /// Eccentricity test id
        /// </summary>
        EccentricityTest = 1,

        /// <summary>
        /// Repeatibility test id
        /// </summary>
        RepeatabilityTest = 2,

        /// <summary>
        /// Linearity absolute test id
        /// </summary>
        LinearityAbsoluteTest = 3,

        /// <summary>
        /// Linearity differential test id
        /// </summary>
        LinearityDifferentialTest = 4,

        /// <summary>
        /// Sensitivity test id
        /// </summary>
        SensitivityTest = 5,

        /// <summary>
        /// Battery Change id of service activity
        /// </summary>
        BatteryChange = 6,

        /// <summary>
        /// NextServiceDate id of service activity
        /// </summary>
        NextServiceDate = 7,

        /// <summary>
        /// LastServiceDate id of service activity
        /// </summary>
        LastServiceDate = 8,

        /// <summary>
        /// Serial Number id of service activity
        /// </summary>
        SerialNumber = 9,

        /// <summary>
        /// EccentricityAdjustment id of service activity
        /// </summary>
        EccentricityAdjustment = 10,

        /// <summary>
        /// Standard Adjustment id of service activity
        /// </summary>
        StandardAdjustment = 11,

        /// <summary>
        /// Internal Adjustment id of service activity
        /// </summary>
        InternalAdjustment = 12,

        /// <summary>
        /// External Adjustment id of service activity
        /// </summary>
        ExternalAdjustment = 13,

        /// <summary>
        /// Linearization3PtAdjustment id of service activity
        /// </summary>
        Linearization3PtAdjustment = 14,

        /// <summary>
        /// Linearization5PtAdjustment id of service activity
        /// </summary>
        Linearization5PtAdjustment = 15,

        /// <summary>
        /// Inclination Sensor Adjustment id of service activity
        /// </summary>
        InclinationSensorAdjustment = 16,

        /// <summary>
        /// DefaultLanguage id of service activity
        /// </summary>
        DefaultLanguage = 17,

        /// <summary>
        /// ServiceCalibrationHistory id of service activity
        /// </summary>
        ServiceCalibrationHistory = 18,

        /// <summary>
        /// UserCalibrationHistory id of service activity
        /// </summary>
        UserCalibrationHistory = 19,

        /// <summary>
        /// TerminalSoftwareHistory id of service activity
        /// </summary>
        TerminalSoftwareHistory = 20,

        /// <summary>
        /// BridgeSoftwareHistory id of service activity
        /// </summary>
        BridgeSoftwareHistory = 21,

        /// <summary>
        /// DeviceTemperature id of service activity
        /// </summary>
        DeviceTemperature = 22,

        /// <summary>
        /// ServiceProvider id of service activity
        /// </summary>
        ServiceProvider = 23,

        /// <summary>
        /// SystemNumbers id of service activity
        /// </summary>
        SystemNumbers = 24,

        /// <summary>
        /// SelectableUnits1 id of service activity
        /// </summary>
        SelectableUnits1 = 25,

        /// <summary>
        /// SelectableUnits2 id of service activity
        /// </summary>
        SelectableUnits2 = 26,

        /// <summary>
        /// SelectableCalibration id of service activity
        /// </summary>
        SelectableCalibration = 27,

        /// <summary>
        /// SwitchToServiceMode id of service activity
        /// </summary>
        SwitchToServiceMode = 28,

        /// <summary>
        /// SwitchToUserMode id of service activity
        /// </summary>
        SwitchToUserMode = 29,

        /// <summary>
        /// GetDeviceInformation id of service activity
        /// </summary>
        GetDeviceInformation = 30,

        /// <summary>
        /// IdentifyDevice id of service activity
        /// </summary>
        IdentifyDevice = 31,

        /// <summary>
        /// OpenDevice id of service activity
        /// </summary>
        OpenDevice = 32,

        /// <summary>
        /// Protect Service Menu id of service activity
        /// </summary>
        ProtectServiceMenu = 33,

        /// <summary>
        /// ClearBridge Password id of service activity
        /// </summary>
        ClearBridgePassword = 34,

        /// <summary>
        /// ClearTerminal Password id of service activity
        /// </summary>
        ClearTerminalPassword = 35,

        /// <summary>
        /// ClearPassword And Id id of service activity
        /// </summary>
        ClearPasswordAndId = 36,

        /// <summary>
        /// SwitchToOtherMode id of service activity
        /// </summary>
        SwitchToOtherMode = 37,

        /// <summary>
        /// Balance Display id of service activity
        /// </summary>
        BalanceDisplay = 38,

        /// <summary>
        /// Calibration Motor Up id of service activity
        /// </summary>
        CalibrationMotorUp = 39,

        /// <summary>
        /// Calibration Motor Down id of service activity
        /// </summary>
        CalibrationMotorDown = 40,

        /// <summary>
        /// Admin History id of service activity
        /// </summary>
        AdminHistory = 41,

        /// <summary>
        /// WeighComRepeatabilityABATest id of service activity
        /// </summary>
        WeighComRepeatabilityABATest = 42,

        /// <summary>
        /// TestDraftShieldOpen id of service activity
        /// </summary>
        TestDraftShieldOpen = 43,

        /// <summary>
        /// TestDraftShieldClose id of service activity
        /// </summary>
        TestDraftShieldClose = 44,

        /// <summary>
        /// UserConfigurationBackup id of service activity
        /// </summary>
        UserConfigurationBackup = 45,

        /// <summary>
        /// UserConfigurationRestore id of service activity
        /// </summary>
        UserConfigurationRestore = 46,

        /// <summary>
        /// HistoryReset id of service activity
        /// </summary>
        HistoryReset = 47,

        /// <summary>
        /// Service Icon id of service activity
        /// </summary>
        ServiceIcon = 48,

        /// <summary>
        /// Internal Weight Test id of service activity
        /// </summary>
        InternalWeightTest = 49,

        /// <summary>
        /// ServiceInterval id of service activity
        /// </summary>
        ServiceInterval = 50,

        /// <summary>
        /// WeighingModuleCombiAdjustment id of service activity
        /// </summary>
        WeighingModuleCombiAdjustment = 51,

        /// <summary>
        /// LoadTDNR id of service activity
        /// </summary>
        LoadTDNR = 52,

        /// <summary>
        /// Load Cell Data id of service activity
        /// </summary>
        LoadCellData = 53,

        /// <summary>
        /// Dryer Underload id of service activity
        /// </summary>
        SetDryerUnderload = 54,

        /// <summary>
        /// Test ThermalOverload id of service activity
        /// </summary>
        TestThermalOverload = 55,

        /// <summary>
        /// Clear Temperature Cal Data id of service activity
        /// </summary>
        ClearTempCalData = 56,

        /// <summary>
        /// Clear Temperature calibration Counter id of service activity
        /// </summary>
        ClearTempCalCounter = 57,

        /// <summary>
        /// Clear WeightCalCounter id of service activity
        /// </summary>
        ClearWeightCalCounter = 58,

        /// <summary>
        /// Vulkan Cell Data id of service activity
        /// </summary>
        VulkanCellData = 59,

        /// <summary>
        /// Fine Adjustment id of service activity
        /// </summary>
        FineAdjustment = 60,

        /// <summary>
        /// Download Data id of service activity
        /// </summary>
        DownloadData = 61,

        /// <summary>
        /// Load Product Configuration id of service activity
        /// </summary>
        LoadProductConfiguration = 62,

        /// <summary>
        /// WriteServiceData id of service activity
        /// </summary>
        WriteServiceData = 63,

        /// <summary>
        /// Flash Loader id of service activity
        /// </summary>
        FlashLoader = 64,

        /// <summary>
        /// TaurusCellData Taurus id of service activity
        /// </summary>
        TaurusCellData = 65,

        /// <summary>
        /// ClearUserPassword id of service activity
        /// </summary>
        ClearUserPassword = 66,

        /// <summary>
        /// MinWeighActivate id of service activity
        /// </summary>
        MinWeighActivate = 67,

        /// <summary>
        /// LoadMinWeighSettings id of service activity
        /// </summary>
        LoadMinWeighSettings = 68,

        /// <summary>
        /// TareTestOnline id of service activity
        /// </summary>
        TareTestOnline = 69,

        /// <summary>
        /// TareCertificateOnline id of service activity
        /// </summary>
        TareCertificateOnline = 70,

        /// <summary>
        /// ComparatorEccentricityTest id of service activity
        /// </summary>
        ComparatorEccentricityTest = 71,

        /// <summary>
        /// Internal Repeatability Test id of service activity
        /// </summary>
        RepeatabilityInternalTest = 72,

        /// <summary>
        /// Temperature Adjustment id of service activity
        /// </summary>
        TemperatureAdjustment = 73,

        /// <summary>
        /// User Temperature Adjustment History id of service activity
        /// </summary>
        UserTempAdjustmentHistory = 74,

        /// <summary>
        /// User Temperature Test History id of service activity
        /// </summary>
        UserTempTestHistory = 75,

        /// <summary>
        /// Service Temperature Adjustment History id of service activity
        /// </summary>
        ServiceTempAdjustmentHistory = 76,

        /// <summary>
        /// Fire Fox Heater Test id of service activity
        /// </summary>
        FireFoxHeaterTest = 77,


        /// <summary>
        /// Fire Fox Fan Test id of service activity
        /// </summary>
        FireFoxFanTest = 78,

        /// <summary>
        /// Fire Fox Device Test id of service activity
        /// </summary>
        FireFoxDeviceTest = 79,

        /// <summary>
        /// USP41 Eccentricity Test id of service activity
        /// </summary>
        USP41EccentricityTest = 80,

        /// <summary>
        /// USP41 Repeatability Test id of service activity
        /// </summary>
        USP41RepeatabilityTest = 81,

        /// <summary>
        /// USP41 Linearity Absolute Test id of service activity
        /// </summary>
        USP41LinearityAbsoluteTest = 82,

        /// <summary>
        /// USP41 Sensitivity Test id of service activity
        /// </summary>
        USP41SensitivityTest = 83,

        /// <summary>
        /// USP41 Tare Certificate Online id of service activity
        /// </summary>
        USP41TareCertificateOnline = 84,

        /// <summary>
        /// USP41 Minimum Weigh Activation id of service activity
        /// </summary>
        USP41MinWeighActivate = 85,

        /// <summary>
        /// USP41 Minimum Weigh Settings load id of service activity
        /// </summary>
        USP41LoadMinWeighSettings = 86,

        /// <summary>
        /// USP41 Tare Test Online id of service activity
        /// </summary>
        USP41TareTestOnline = 87,

        /// <summary>
        /// Format Application Param Storage id of service activity
        /// </summary>
        FormatApplicationParamStorage = 88,

        /// <summary>
        /// Read Balance Filter Settings id of service activity
        /// </summary>
        ReadBalanceFilterSettings = 89,

        /// <summary>
        /// Repeatability Combined Test id of service activity
        /// </summary>
        RepeatabilityCombinedTest = 90,

        /// <summary>
        /// Comparator Sensitivity Test id of service activity
        /// </summary>
        ComparatorSensitivityTest = 91,

        /// <summary>
        /// Comparator Linearity Test id of service activity
        /// </summary>
        ComparatorLinearityTest = 92,

        /// <summary>
        /// Comparator Repeatability AB A Test id of service activity
        /// </summary>
        ComparatorRepeatabilityABATest = 93,

        /// <summary>
        /// Linearization calibration Hysteresis 3 points adjustment id of service activity
        /// </summary>
        LinearizationCalibrationHysteresis3PtAdjustment = 94,

        /// <summary>
        /// Linearization calibration Hysteresis 5 points adjustment id of service activity
        /// </summary>
        LinearizationCalibrationHysteresis5PtAdjustment = 95,

        /// <summary>
        /// Linearization calibration 3 points adjustment id of service activity
        /// </summary>
        LinearizationCalibration3PtAdjustment = 96,

        /// <summary>
        /// Linearization calibration 5 points adjustment id of service activity
        /// </summary>
        LinearizationCalibration5PtAdjustment = 97,

        /// <summary>
        /// ESDTest id of service activity
        /// </summary>
        ESDTest = 98,

        /// <summary>
        /// ZeroAdjustment id of service activity
        /// </summary>
        ZeroAdjustment = 99,

        /// <summary>
        /// GalileoTest id of service activity
        /// </summary>
        GalileoTest = 100,

        /// <summary>
        /// Enable GWP Approved id of service activity
        /// </summary>
        EnableGWPApproved = 101,

        /// <summary>
        /// Linearization 3 points Internal id of service activity
        /// </summary>
        Linearization3PtInternal = 102,

        /// <summary>
        /// Linearization 3 points External id of service activity
        /// </summary>
        Linearization3PtExternal = 103,

        /// <summary>
        /// Linearization 5 points external id of service activity
        /// </summary>
        Linearization5PtExternal = 104,

        /// <summary>
        /// ServiceHistory id of service activity
        /// </summary>
        ServiceHistory = 105,

        /// <summary>
        /// RallaraCalibration id of service activity
        /// </summary>
        RallaraCalibration = 106,

        /// <summary>
        /// Rallara Tolerance Profile id of service activity
        /// </summary>
        RallaraToleranceProfile = 107,

        /// <summary>
        /// Rallara Prep Calibration id of service activity
        /// </summary>
        RallaraPrepCalibration = 108,

        /// <summary>
        /// Rallara Weighing Settings id of service activity
        /// </summary>
        RallaraWeighingSettings = 109,

        /// <summary>
        /// RallaraUSP41 Load Min Weigh Settings id of service activity
        /// </summary>
        RallaraUSP41LoadMinWeighSettings = 110,

        /// <summary>
        /// Rallara Load Min Weigh Settings id of service activity
        /// </summary>
        RallaraLoadMinWeighSettings = 111,

        /// <summary>
        /// RallaraUSP41 Tare Test Online id of service activity
        /// </summary>
        RallaraUSP41TareTestOnline = 112,

        /// <summary>
        /// RallaraTareTestOnline id of service activity
        /// </summary>
        RallaraTareTestOnline = 113,

        /// <summary>
        /// Firefox Clear Counters id of service activity
        /// </summary>
        FirefoxClearCounters = 114,

        /// <summary>
        /// LevelSensitivityAdjustment id of service activity
        /// </summary>
        LevelSensitivityAdjustment = 115,

        /// <summary>
        /// Terminal Test id of service activity
        /// </summary>
        TerminalTest = 116,

        /// <summary>
        /// Identify Multiple Devices id of service activity
        /// </summary>
        IdentifyMultipleDevices = 117,

        /// <summary>
        /// RepeatabilityLowLoadTest id of service activity
        /// </summary>
        RepeatabilityLowLoadTest = 118,

        /// <summary>
        /// HeightStopAdjustment id of service activity
        /// </summary>
        HeightStopAdjustment = 119,

        /// <summary>
        /// Hoover Tool id of service activity
        /// </summary>
        HooverTool = 120,
        // Names the callers use, numbered on from the members above.
        ADVANCED_MAINTENANCE,
        CounterReset,
        DECODE_ADVANCED_MAINTENANCE,
        DECODE_SERVICE_PREADJUSTMENT,
        DECODE_SERVICE_REPORT,
        DaVinciManager,
        DaVinciToleranceManagerService,
        EXTEND_FUNCTIONS_ACTIVATE_GWP,
        LarsCalibrationSettingsGetterService,
        SERVICE_PREADJUSTMENT,
        SERVICE_REPORT,
        Tests,
        WeighingSettings,
        // Other spellings the callers use, with the values of the members they name.
        MinimumWeighLoadTolerances = RallaraLoadMinWeighSettings,
        CC_Linearity = ComparatorLinearityTest,
        DevicePackage = FireFoxDeviceTest,
        IDL_BBTERMINALTEST = TerminalTest,
        InternalWeightService = InternalWeightTest,
        LinearizationGeneral3Pt = Linearization3PtAdjustment,
        LinearizationGeneral5Pt = Linearization5PtAdjustment,
        MINWEIGH_LOAD_EXEC = TareCertificateOnline,
        MinimumWeightVerification = LoadMinWeighSettings,
        ServiceSensitivityTest = ComparatorSensitivityTest,
        Tare = TareTestOnline,
        TemperatureTestService = DeviceTemperature,
        USP41MinWeigh = USP41LoadMinWeighSettings,
        CalMotorDown = CalibrationMotorDown,
        CalMotorUp = CalibrationMotorUp,
        DoorClose = TestDraftShieldClose,
        DoorOpen = TestDraftShieldOpen,
        Download = DownloadData,
        GalileoService = GalileoTest,
        GetData = GetDeviceInformation,
        GetESD = ESDTest,
        HeaterTest = FireFoxHeaterTest,
        IDDevice = IdentifyDevice,
        IDENTIFY_MULTIPLEDEVICE = IdentifyMultipleDevices,
        LARS_SERVICE_REQ_SET_SERVICE_MODE = SwitchToServiceMode,
        LARS_SERVICE_REQ_SET_USER_MODE = SwitchToUserMode,
        NATIVE_FEATURE = EnableGWPApproved,
        NULLID = None,
        OnlineTestTare = TareTestOnline,
        QuerryServiceIcon = ServiceIcon,
        ReadAdminHistory = AdminHistory,
        ReadServiceHistory = ServiceHistory,
        ServiceMode = SwitchToServiceMode,
        USP41TareTest = USP41TareTestOnline,
        USP41TareTestOnlineRallara = RallaraUSP41TareTestOnline,
        UserMode = SwitchToUserMode,
        ReadCalibrationHistory = ServiceCalibrationHistory,
        ReadZeroPointAdjustmentHistory = UserCalibrationHistory,
        ReadSoftwareHistory = TerminalSoftwareHistory,
        ReadHardwareHistory = BridgeSoftwareHistory,
        TaurusStickerController = TaurusCellData,
        ReadZeroTogetherHistory = ServiceTempAdjustmentHistory,
        ReadAdjustTogetherOffsetHistory = UserTempAdjustmentHistory,
        ReadAdjustTogetherCombinedHistory = UserTempTestHistory,
        PasswordResetTerminal = ClearTerminalPassword,
        PasswordResetBridge = ClearBridgePassword,
        PasswordResetAdmin = ClearPasswordAndId,
    }
}
