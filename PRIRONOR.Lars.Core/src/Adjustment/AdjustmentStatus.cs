namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// States defined during for the adjustment process.
    /// </summary>
    public enum AdjustmentStates
    {
        // Cancelled flow
        /// <summary>
        /// User has cancelled the adjustment process.
        /// </summary>
        Cancelled = -11,

        // Timeout states
        /// <summary>
        /// The timeout state.
        /// </summary>
        Timeout = -10,
        
        // Failed states
        /// <summary>
        /// Failure
        /// </summary>
        Failed = -9,

        // Initial state
        /// <summary>
        /// None
        /// </summary>
        None = -2,

        /// <summary>
        /// Started
        /// </summary>
        Started = -1,

        /// <summary>
        /// The unload internal and external
        /// </summary>
        UnloadInternalAndExternal = 0x00,

        /// <summary>
        /// Load internal
        /// </summary>
        LoadInternal = 0x01,

        /// <summary>
        /// Unload internal
        /// </summary>
        UnloadInternal = 0x02,

        /// <summary>
        /// Load external
        /// </summary>
        LoadExternal = 0x03,

        /// <summary>
        /// Unload external
        /// </summary>
        UnloadExternal = 0x04,

        /// <summary>
        /// Load internal 2
        /// </summary>
        LoadInternal2 = 0x05,

        /// <summary>
        /// Unload internal 2
        /// </summary>
        UnloadInternal2 = 0x06,

        /// <summary>
        /// Complete
        /// </summary>
        Completed = 0x07,

        /// <summary>
        /// Internal push
        /// </summary>
        InternalPush = 0x08,

        /// <summary>
        /// Load external2
        /// </summary>
        LoadExternal2 = 0x09,

        /// <summary>
        /// Unload external 2
        /// </summary>
        UnloadExternal2 = 0x0A,
        // Names the callers use, numbered on from the members above.
        LoadValidationFailed,
        // Other spellings the callers use, with the values of the members they name.
        AdjustmentSucceeded = Completed,
        AdjustmentFailed = Failed,
    }

    /// <summary>
    /// Defines the available adjustment types.
    /// </summary>
    public enum AdjustmentTypes
    {
        /// <summary>
        /// Standard adjustment
        /// </summary>
        Standard = 0x00,

        /// <summary>
        /// Internal adjustment.
        /// </summary>
        Internal = 0x01,

        /// <summary>
        /// External adjustment.
        /// </summary>
        External = 0x02,

        /// <summary>
        /// Eccentricity adjustment.
        /// </summary>
        Eccentricity = 0x03,

        /// <summary>
        /// Three Point linearity adjustment.
        /// </summary>
        ThreePointLinearization = 0x04,

        /// <summary>
        /// Five Point linearity adjustment.
        /// </summary>
        FivePointLinearization = 0x05,

        /// <summary>
        /// Combination Adjustment
        /// </summary>
        Combination = 0x06,

        /// <summary>
        /// Inclinometer Adjustment
        /// </summary>
        Inclinometer = 0x07,

        /// <summary>
        /// Temperature Adjustment
        /// </summary>
        TemperatureAdjustment = 0x08,

        /// <summary>
        /// Three Point Linearity Hysteresis Calibration
        /// </summary>
        ThreePointLinCalHyst = 0x09,

        /// <summary>
        /// Five Point Linearity Hysteresis Calibration
        /// </summary>
        FivePointLinCalHyst = 0x0A,

        /// <summary>
        /// Three Point Linearity Calibration
        /// </summary>
        ThreePointLinCal = 0x0B,

        /// <summary>
        /// Five Point Linearity Calibration
        /// </summary>
        FivePointLinCal = 0x0C,

        /// <summary>
        /// Zero Adjustment
        /// </summary>
        ZeroAdjustment = 0x0D,

        /// <summary>
        /// Three Point Linearity Internal
        /// </summary>
        Lin3PtInternal = 0x0E,

        /// <summary>
        /// Three Point Linearity External
        /// </summary>
        Lin3PtExternal = 0x0F,

        /// <summary>
        /// Five Point Linearity External
        /// </summary>
        Lin5PtExternal = 0x10,

        /// <summary>
        /// Level Sensitivity Adjustment
        /// </summary>
        LevelSensitivity = 0x11,
        // Names the callers use, numbered on from the members above.
        SensitivityExternal,
        SensitivityInternal,
        StandardWeight,
        // Other spellings the callers use, with the values of the members they name.
        Temperature = TemperatureAdjustment,
        AdjustZero = ZeroAdjustment,
        Combi = Combination,
        EccentricityAdjustment = Eccentricity,
        ExternalAdjustment = External,
        InternalAdjustment = Internal,
        Lin3 = ThreePointLinearization,
        Lin3_CW = ThreePointLinCal,
        Lin3_CW_Hys = ThreePointLinCalHyst,
        Lin5 = FivePointLinearization,
        Lin5_CW = FivePointLinCal,
        Lin5_CW_Hys = FivePointLinCalHyst,
        Linearization_3Pt_external = Lin3PtExternal,
        Linearization_3Pt_internal = Lin3PtInternal,
        Linearization_5Pt_external = Lin5PtExternal,
        StdAdjustment = Standard,

    }
}
