/*
 * Turns device enumeration values (adjustment method, adjustment type, adjustment trigger, weigh
 * mode, weigh speed, value release, level state) and a raw auto-zero integer into display text for
 * reports. Each static method is independent and stateless: a single switch maps each known value
 * to a fixed label, and a default branch catches anything else. Most methods build their default
 * text by appending the numeric value to "Unknown", so a value the switch does not list still
 * shows which number arrived. The two level-state methods instead return the fixed text "Unknown
 * status", and only the adjustment-test variant gets its labels through LanguageHelper captions.
 */
namespace LARSII.Reports
{
    /// <summary>
    /// Holds no fields or instance state; every member is static, so callers use the methods
    /// directly on the type and no instance is needed.
    /// </summary>
    public class ReportUtil
    {
        /// <summary>
        /// Maps an AdjustmentMethod to an English label. Cases are grouped by external methods,
        /// internal user methods and internal factory methods, and each label names where the
        /// method runs (External/Internal), who performs it (user/factory) and the point count.
        /// </summary>
        public static string GetCalibrationMethodText(PRIRONOR.DevicePackage.Kernel.AdjustmentMethod method)
        {
            // This starting value is always overwritten, because every branch of the switch below,
            // including default, assigns methodText.
            string methodText = string.Empty;

            switch (method)
            {
                // External methods cover user verification and calibration plus coarse and fine
                // factory linearisations; Linear5ptFineFacExternal is the only five-point method
                // in this switch.
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.UserVerificationExternal:
                    methodText = "External user verification";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.UserCalibraExternal:
                    methodText = "External user calibration";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.Linear3ptCoarseExternal:
                    methodText = "External 3 pt coarse user linearisation including user calibration";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.FactoryCalibraExternal:
                    methodText = "External factory calibration";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.Linear3ptCoarseFacExternal:
                    methodText = "External 3 pt coarse factory linearisation";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.Linear3ptFineFacExternal:
                    methodText = "External 3 pt fine factory linearisation";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.Linear5ptFineFacExternal:
                    methodText = "External 5 pt fine factory linearisation";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.Linear3x3ptFineFacExternal:
                    methodText = "External 2x3 pt fine factory linearisation";
                    break;

                // Internal user methods; the linearisation labels state that user calibration is
                // included, matching the wording of the external coarse user method.
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.UserVerificationInternal:
                    methodText = "Internal user verification";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.UserCalibraInternal:
                    methodText = "Internal user calibration";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.Linear3ptCoarseInternal:
                    methodText = "Internal 3 pt coarse user linearisation including user calibration";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.Linear3ptFineInternal:
                    methodText = "Internal 3 pt fine user linearisation including user calibration";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.Linear3x3ptFineInternal:
                    methodText = "Internal 2x3 pt fine user linearisation including user calibration";
                    break;
                // UserStandardCalibration sits in the internal user group, but its label has no
                // "Internal" prefix.
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.UserStandardCalibration:
                    methodText = "User standard calibration";
                    break;

                // Internal factory methods; FactoryStandardCalibration here likewise carries no
                // "Internal" prefix.
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.FactoryCalibraInternal:
                    methodText = "Internal factory calibration";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.Linear3ptCoarseFacInternal:
                    methodText = "Internal 3 pt coarse factory linearisation";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.Linear3ptFineFacInternal:
                    methodText = "Internal 3 pt fine factory linearisation";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.Linear3x3ptFineFacInternal:
                    methodText = "Internal 2x3 pt fine factory linearisation";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentMethod.FactoryStandardCalibration:
                    methodText = "Factory standard calibration";
                    break;

                default:
                    // Any value not listed yields "Unknown " plus its integer value, e.g. an
                    // undefined member cast from 99 gives "Unknown 99", so the report shows the
                    // raw code rather than failing.
                    methodText = string.Format("Unknown {0}", (int)method);
                    break;
            }

            return methodText;
        }

        /// <summary>
        /// Maps a RainbowAdjustmentType to a label; the parameter is named method even though it
        /// carries an adjustment type. Labels use title case, unlike the sentence case of
        /// GetCalibrationMethodText.
        /// </summary>
        public static string GetCalibrationTypeText(PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType method)
        {
            string methodText = string.Empty;

            switch (method)
            {
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.PreScalerAndOffsetAdjustment:
                    methodText = "Prescaler and Offset Adjustment";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.FactoryLinearization:
                    methodText = "Factory Linearization";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.FactoryStandardCalibration:
                    methodText = "Factory Standard Calibration";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.FactoryOffsetAndSensitivityAdjustment:
                    methodText = "Factory Offset and Sensitivity Adjustment";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.FactoryZeroAdjustment:
                    methodText = "Factory Zero Adjustment";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.CustomerLinearizationAndSensitivityAdjustment:
                    methodText = "Customer Linearization and Sensitivity Adjustment";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.CustomerStandardCalibration:
                    methodText = "Customer Standard Calibration";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.CustomerSensitivityAdjustment:
                    methodText = "Customer Sensitivity Adjustment";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.CustomerZeroAdjustment:
                    methodText = "Customer Zero Adjustment";
                    break;
                // Assembly members are shown as "Scale Production" steps rather than with the word
                // Assembly.
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.AssemblyLinearization:
                    methodText = "Scale Production Linearization";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.AssemblyOffsetAndSensitivityAdjustment:
                    methodText = "Scale Production Offset and Sensitivity Adjustment";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.AssemblyZeroAdjustment:
                    methodText = "Scale Production Zero Adjustment";
                    break;
                // Placement members are shown as "Scale Placement" adjustments, including the GEO
                // variant further down.
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.PlacementSensitivityAdjustment:
                    methodText = "Scale Placement Sensitivity Adjustment";
                    break;
                // CustomerCalibrationCheck is labelled as a test rather than a check.
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.CustomerCalibrationCheck:
                    methodText = "Customer Calibration Test";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.PlacementGeoSensitivityAdjustment:
                    methodText = "Scale Placement GEO Sensitivity Adjustment";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.ResetScalingParameter:
                    methodText = "Reset Scaling Parameter";
                    break;
                case PRIRONOR.DevicePackage.Kernel.RainbowAdjustmentType.AssemblyHysteresisAdjustment:
                    methodText = "Scale Production Load Hysteresis Adjustment";
                    break;
                default:
                    // Unlisted type values fall back to "Unknown " plus the integer value, in the
                    // same way as the method mapping.
                    methodText = string.Format("Unknown {0}", (int)method);
                    break;
            }

            return methodText;
        }

        /// <summary>
        /// Maps an AdjustmentTrigger to a label. Only User has a plain label; Temperature, Time,
        /// DayTime and Power each carry the FACT suffix, and Power is shown as "Startup FACT".
        /// </summary>
        public static string GetCalibrationTriggerText(PRIRONOR.DevicePackage.Kernel.AdjustmentTrigger trigger)
        {
            string triggerText = string.Empty;

            switch (trigger)
            {
                case PRIRONOR.DevicePackage.Kernel.AdjustmentTrigger.User:
                    triggerText = "User";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentTrigger.Temperature:
                    triggerText = "Temperature FACT";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentTrigger.Time:
                    triggerText = "Time interval FACT";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentTrigger.DayTime:
                    triggerText = "Day and time FACT";
                    break;
                case PRIRONOR.DevicePackage.Kernel.AdjustmentTrigger.Power:
                    triggerText = "Startup FACT";
                    break;
                default:
                    // An unlisted trigger, e.g. value 7, gives "Unknown 7".
                    triggerText = string.Format("Unknown {0}", (int)trigger);
                    break;
            }

            return triggerText;
        }

        /// <summary>
        /// Maps a WeighMode to a label; Sensor and Check get longer names ("Sensor mode",
        /// "Checkweighing") than their member names.
        /// </summary>
        public static string GetWeighModeText(PRIRONOR.DevicePackage.Kernel.WeighMode weighMode)
        {
            string weighModeText = string.Empty;

            switch (weighMode)
            {
                case PRIRONOR.DevicePackage.Kernel.WeighMode.Universal:
                    weighModeText = "Universal";
                    break;
                case PRIRONOR.DevicePackage.Kernel.WeighMode.Dosing:
                    weighModeText = "Dosing";
                    break;
                case PRIRONOR.DevicePackage.Kernel.WeighMode.Sensor:
                    weighModeText = "Sensor mode";
                    break;
                case PRIRONOR.DevicePackage.Kernel.WeighMode.Check:
                    weighModeText = "Checkweighing";
                    break;
                default:
                    // Unlisted weigh modes fall back to "Unknown " plus the integer value.
                    weighModeText = string.Format("Unknown {0}", (int)weighMode);
                    break;
            }

            return weighModeText;
        }

        /// <summary>
        /// Maps a WeighSpeed to a label across five steps from VeryStable to VeryUnstable; the
        /// label order follows the member names.
        /// </summary>
        public static string GetWeighSpeedText(PRIRONOR.DevicePackage.Kernel.WeighSpeed weighSpeed)
        {
            string weighSpeedText = string.Empty;

            switch (weighSpeed)
            {
                case PRIRONOR.DevicePackage.Kernel.WeighSpeed.VeryStable:
                    weighSpeedText = "Very stable";
                    break;
                case PRIRONOR.DevicePackage.Kernel.WeighSpeed.Stable:
                    weighSpeedText = "Stable";
                    break;
                case PRIRONOR.DevicePackage.Kernel.WeighSpeed.Standard:
                    weighSpeedText = "Standard";
                    break;
                case PRIRONOR.DevicePackage.Kernel.WeighSpeed.Unstable:
                    weighSpeedText = "Unstable";
                    break;
                case PRIRONOR.DevicePackage.Kernel.WeighSpeed.VeryUnstable:
                    weighSpeedText = "Very unstable";
                    break;
                default:
                    // Unlisted speeds fall back to "Unknown " plus the integer value.
                    weighSpeedText = string.Format("Unknown {0}", (int)weighSpeed);
                    break;
            }

            return weighSpeedText;
        }

        /// <summary>
        /// Maps a ValueRelease to a label across five steps from VeryFast to VeryReliable;
        /// ReliableFast is written as "Reliable+fast".
        /// </summary>
        public static string GetValueReleaseText(PRIRONOR.DevicePackage.Kernel.ValueRelease valueRelease)
        {
            string valueReleaseText = string.Empty;

            switch (valueRelease)
            {
                case PRIRONOR.DevicePackage.Kernel.ValueRelease.VeryFast:
                    valueReleaseText = "Very fast";
                    break;
                case PRIRONOR.DevicePackage.Kernel.ValueRelease.Fast:
                    valueReleaseText = "Fast";
                    break;
                case PRIRONOR.DevicePackage.Kernel.ValueRelease.ReliableFast:
                    valueReleaseText = "Reliable+fast";
                    break;
                case PRIRONOR.DevicePackage.Kernel.ValueRelease.Reliable:
                    valueReleaseText = "Reliable";
                    break;
                case PRIRONOR.DevicePackage.Kernel.ValueRelease.VeryReliable:
                    valueReleaseText = "Very reliable";
                    break;
                default:
                    // Unlisted release values fall back to "Unknown " plus the integer value.
                    valueReleaseText = string.Format("Unknown {0}", (int)valueRelease);
                    break;
            }

            return valueReleaseText;
        }

        /// <summary>
        /// Takes the auto-zero mode as a plain int rather than an enumeration, so only 0 ("Off")
        /// and 1 ("On") are recognised. Any other number goes to default, e.g. 2 gives "Unknown 2"
        /// and -1 gives "Unknown -1".
        /// </summary>
        public static string GetAutoZeroModeText(int autoZeroMode)
        {
            string autoZeroModeText = string.Empty;

            switch (autoZeroMode)
            {
                case 0:
                    autoZeroModeText = "Off";
                    break;
                case 1:
                    autoZeroModeText = "On";
                    break;
                default:
                    autoZeroModeText = string.Format("Unknown {0}", autoZeroMode);
                    break;
            }

            return autoZeroModeText;
        }

        /// <summary>
        /// Maps a LevelState to an English label for general reports. No case handles
        /// LevelState.Unknown, so that member falls through to default together with any undefined
        /// value.
        /// </summary>
        public static string GetLevelStateText(PRIRONOR.DevicePackage.Kernel.LevelState levelState)
        {
            string result = string.Empty;

            switch (levelState)
            {
                case PRIRONOR.DevicePackage.Kernel.LevelState.NotAvailable:
                    result = "Not equipped";
                    break;
                case PRIRONOR.DevicePackage.Kernel.LevelState.OK:
                    result = "Levelled";
                    break;
                case PRIRONOR.DevicePackage.Kernel.LevelState.NotOK:
                    result = "Inclined";
                    break;
                case PRIRONOR.DevicePackage.Kernel.LevelState.Error:
                    result = "Sensor defect";
                    break;
                default:
                    // Unlike the other methods here, the fallback adds no numeric value, so an
                    // unlisted level state cannot be told apart from LevelState.Unknown in the
                    // output.
                    result = "Unknown status";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Adjustment-test counterpart of GetLevelStateText. Each case looks up a caption by key
        /// through LanguageHelper instead of using hard-coded text, and LevelState.Unknown gets its
        /// own caption key here.
        /// </summary>
        public static string GetLevelStateTextForAdjTest(PRIRONOR.DevicePackage.Kernel.LevelState levelState)
        {
            string result = string.Empty;

            switch (levelState)
            {
                case PRIRONOR.DevicePackage.Kernel.LevelState.Unknown:
                    result = LARSII.Language.LanguageHelper.GetCaption("LevelStateForReportAdjTest_UnknownStatus");
                    break;
                case PRIRONOR.DevicePackage.Kernel.LevelState.NotAvailable:
                    result = LARSII.Language.LanguageHelper.GetCaption("LevelStateForReportAdjTest_SensorNotAvailable");
                    break;
                case PRIRONOR.DevicePackage.Kernel.LevelState.OK:
                    result = LARSII.Language.LanguageHelper.GetCaption("LevelStateForReportAdjTest_LevelOk");
                    break;
                case PRIRONOR.DevicePackage.Kernel.LevelState.NotOK:
                    result = LARSII.Language.LanguageHelper.GetCaption("LevelStateForReportAdjTest_LevelNotOk");
                    break;
                case PRIRONOR.DevicePackage.Kernel.LevelState.Error:
                    result = LARSII.Language.LanguageHelper.GetCaption("LevelStateForReportAdjTest_SensorError");
                    break;
                default:
                    // Only values outside the listed members reach this branch; it returns the
                    // hard-coded English text, not a caption from LanguageHelper.
                    result = "Unknown status";
                    break;
            }

            return result;
        }
    }
}
