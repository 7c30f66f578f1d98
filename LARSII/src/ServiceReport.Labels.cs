/*
 * Turns one DataItem into the caption text that labels it, by switching on the item's DataID. Most
 * IDs map to a fixed English string. Some cases read the platform of the current device from the
 * DeviceManager singleton, so the same ID can get a different caption on IND930 or CS devices than
 * elsewhere. Other cases build the caption from the item's Data payload, which must then be of the
 * type the case casts it to. IDs not listed fall back to the payload's own text, and the method
 * keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using LARSII.Language;
using PRIRONOR.Workflow;
using PRIRONOR.ModernTimes;
using PRIRONOR.Lars.Core;using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Maintenance;
using PRIRONOR.Lars.Core.Adjustment;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;



namespace LARSII
{
    /// <summary>
    /// Class to create service report.
    /// </summary>
    public partial class ServiceReport
    {
        #region New interface for ServiceReport

        /// <summary>
        /// Creates description for an individual data item.
        /// </summary>
        /// <param name="dataItem"></param>
        /// <returns></returns>
        public string GetLabel(DataItem dataItem)
        {
            // Starts empty, so an ID whose case sets no text returns string.Empty rather than the
            // default branch's Data text. This happens, for example, with a history or adjustment
            // entry whose inner switch finds no match.
            string label = string.Empty;
            // Only dataItem.ID picks the branch. Data is read only by the cases that cast or print
            // it and by the default, so for the fixed-text IDs the payload may be anything,
            // including null.
            switch (dataItem.ID)
            {
                // EXT1 IDs get captions that never depend on the device platform. Only
                // EXT1TempMeasured and EXT1FlowRate further down read Data.
                case DataID.EXT1Type:
                    label = "Type";
                    break;
                case DataID.EXT1SerialNr:
                    label = "Serial Number";
                    break;
                case DataID.EXT1SWVersion:
                    label = "Software Version";
                    break;
                case DataID.EXT1HWVersion:
                    label = "Hardware Version";
                    break;

                case DataID.EXT1BLEChipId:
                    label = "Chip ID";
                    break;

                // The detection entries for rack, towers and arms are separate IDs from their test
                // counterparts below. Each gets its own caption, so changing one text does not
                // change the other.
                case DataID.EXT1RackDetected:
                    label = "Rack detected";
                    break;
                case DataID.EXT1SlotATowerDetected:
                    label = "Tower A Detected";
                    break;
                case DataID.EXT1SlotBTowerDetected:
                    label = "Tower B Detected";
                    break;
                case DataID.EXT1SlotAArmDetected:
                    label = "Arm A Detected";
                    break;
                case DataID.EXT1SlotBArmDetected:
                    label = "Arm B Detected";
                    break;
                case DataID.EXT1BoardinOptionSlot0:
                    label = "Board in Option Slot 0";
                    break;
                case DataID.EXT1BoardinOptionSlot1:
                    label = "Board in Option Slot 1";
                    break;
                // Both board-version IDs reuse the caption of EXT1HWVersion, so the returned
                // string alone does not distinguish these three entries.
                case DataID.EXT1PowerBoardVersion:
                case DataID.EXT1KFFunctionBoardVersion:
                    label = "Hardware Version";
                    break;
                case DataID.EXT1PowerSupplyTest:
                    label = "Power Supply";
                    break;
                case DataID.EXT1USBTest:
                    label = "USB";
                    break;
                case DataID.EXT1LEDStatusIndicatorAndBeeperTest:
                    label = "LED Status Indicator";
                    break;
                case DataID.EXT1TestRackDetected:
                    label = "Rack Drive";
                    break;
                case DataID.EXT1TestTowerA:
                    label = "Tower A";
                    break;
                case DataID.EXT1TestArmA:
                    label = "Arm A";
                    break;
                case DataID.EXT1TestTowerB:
                    label = "Tower B";
                    break;
                case DataID.EXT1TestArmB:
                    label = "Arm B";
                    break;
                case DataID.EXT1TestRackPosition:
                    label = "Rack Detection";
                    break;
                case DataID.EXT1TestBeakerDetectionTowerA:
                    label = "Beaker Detection Tower A";
                    break;
                case DataID.EXT1TestBeakerDetectionTowerB:
                    label = "Beaker Detection Tower B";
                    break;
                case DataID.EXT1TestSmartSensTowerA:
                    label = "SmartSens Tower A";
                    break;
                case DataID.EXT1TestSmartSensTowerB:
                    label = "SmartSens Tower B";
                    break;
                // Stirrers and pumps are numbered one to six, cover-ups one to four, and barcode
                // readers and SmartSample one and two. Each number has its own DataID, so another
                // unit needs both a new ID and a new case here.
                case DataID.EXT1TestStirrer1:
                    label = "Stirrer 1";
                    break;
                case DataID.EXT1TestStirrer2:
                    label = "Stirrer 2";
                    break;
                case DataID.EXT1TestStirrer3:
                    label = "Stirrer 3";
                    break;
                case DataID.EXT1TestStirrer4:
                    label = "Stirrer 4";
                    break;
                case DataID.EXT1TestStirrer5:
                    label = "Stirrer 5";
                    break;
                case DataID.EXT1TestStirrer6:
                    label = "Stirrer 6";
                    break;
                case DataID.EXT1TestPump1:
                    label = "Pump 1";
                    break;
                case DataID.EXT1TestPump2:
                    label = "Pump 2";
                    break;
                case DataID.EXT1TestPump3:
                    label = "Pump 3";
                    break;
                case DataID.EXT1TestPump4:
                    label = "Pump 4";
                    break;
                case DataID.EXT1TestPump5:
                    label = "Pump 5";
                    break;
                case DataID.EXT1TestPump6:
                    label = "Pump 6";
                    break;
                case DataID.EXT1TestCoverUp1:
                    label = "CoverUp 1";
                    break;
                case DataID.EXT1TestCoverUp2:
                    label = "CoverUp 2";
                    break;
                case DataID.EXT1TestCoverUp3:
                    label = "CoverUp 3";
                    break;
                case DataID.EXT1TestCoverUp4:
                    label = "CoverUp 4";
                    break;
                case DataID.EXT1TestBarcodeReader1:
                    label = "Barcode Reader 1";
                    break;
                case DataID.EXT1TestBarcodeReader2:
                    label = "Barcode Reader 2";
                    break;
                case DataID.EXT1TestSmartSample1:
                    label = "SmartSample 1";
                    break;
                case DataID.EXT1TestSmartSample2:
                    label = "SmartSample 2";
                    break;

                case DataID.EXT1KFFunctionBoardDetected:
                    label = "KF Function Board detected";
                    break;
                case DataID.EXT1OvenPowerBoardDetected:
                    label = "Oven Power Board detected";
                    break;
                case DataID.EXT1TestOven:
                    label = "Oven";
                    break;
                case DataID.EXT1TestAirflow:
                    label = "Gas Flow";
                    break;
                // The caption embeds the test's Target text in brackets: a Target whose ToString
                // gives 120 yields "Temperature (120)". Data must be a ModernTimesTestResult.
                // Another type makes the cast throw, and a null payload makes the Target access
                // throw.
                case DataID.EXT1TempMeasured:
                    string temperatureTarget = ((ModernTimesTestResult)dataItem.Data).Target.ToString();
                    label = string.Format("Temperature ({0})", temperatureTarget);
                    break;
                // Same pattern as the temperature case with a flow-rate prefix, so a Target
                // printing as 2.5 gives "Flow Rate (2.5)". Target's own ToString decides how the
                // number is written.
                case DataID.EXT1FlowRate:
                    string flowRateTarget = ((ModernTimesTestResult)dataItem.Data).Target.ToString();
                    label = string.Format("Flow Rate ({0})", flowRateTarget);
                    break;

                // EXT IDs without the 1 form the second group. Several of them below look at the
                // current device's platform at call time, so the same item can get a different
                // caption once the current device changes.
                case DataID.EXTType:
                    label = "Type";
                    break;
                case DataID.EXTBalanceType:
                    // These platform checks read DeviceManager.Instance.CurrentDevice, so they
                    // rely on a current device being available when the label is built. The
                    // fixed-text cases never touch DeviceManager. IND930 gets the Instrument
                    // wording; every other Platforms value gets the Balance wording.
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND930)
                    {
                        label = "Type Instrument";
                    }
                    else
                    {
                        label = "Type Balance";
                    }
                    break;
                case DataID.EXTBridgeType:
                    label = "Type-Bridge";
                    break;
                // The Term, Opt, SNROption, CHAES and SWVersion cases below follow the same rule.
                // The IND930 branch swaps Terminal, Option or Balance for Instrument or Module,
                // and every other platform keeps the original word.
                case DataID.EXTTermType:
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND930)
                    {
                        label = "Type-Instrument";
                    }
                    else
                    {
                        label = "Type-Terminal";
                    }
                    break;
                case DataID.EXTOptType:
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND930)
                    {
                        label = "Type-Module";
                    }
                    else
                    {
                        label = "Type-Option";
                    }
                    break;
                case DataID.EXTLCDType:
                    label = "LCD Type";
                    break;

                case DataID.EXTSNROption:
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND930)
                    {
                        label = "SNR-Module";
                    }
                    else
                    {
                        label = "SNR-Option";
                    }
                    break;
                // Two IDs share this branch, which asks GetDevicePlatform rather than
                // CurrentDevice.Platform. Only a CS result gives the longer "Serial Number
                // Balance" text; any other platform gives "Serial Number".
                case DataID.EXTSNRBalance:
                case DataID.EXTSNR:
                    if (DeviceManager.Instance.GetDevicePlatform() == Platforms.CS)
                    {
                        label = "Serial Number Balance";
                    }
                    else
                    {
                        label = "Serial Number";
                    }
                    break;
                case DataID.EXTSNRBridge:
                    label = "SNR-Bridge";
                    break;
                // Order matters here. IND930 is tested first through CurrentDevice.Platform, so it
                // wins even if GetDevicePlatform would report CS. The CS branch applies only when
                // that test fails, and anything else gets "SNR-Terminal".
                case DataID.EXTSNRTerm:
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND930)
                    {
                        label = "SNR-Instrument";
                    }
                    else if (DeviceManager.Instance.GetDevicePlatform() == Platforms.CS)
                    {
                        label = "Serial Number Terminal";
                    }
                    else
                    {
                        label = "SNR-Terminal";
                    }
                    break;

                // On IND930, both this ID and EXTCHAESBalance below produce "TDNR-Instrument", so
                // on that platform the caption no longer separates terminal from balance.
                case DataID.EXTCHAESTerm:
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND930)
                    {
                        label = "TDNR-Instrument";
                    }
                    else
                    {
                        label = "TDNR-Terminal";
                    }
                    break;
                case DataID.EXTCHAESBalance:
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND930)
                    {
                        label = "TDNR-Instrument";
                    }
                    else
                    {
                        label = "TDNR-Balance";
                    }
                    break;
                case DataID.EXTCHAES:
                    label = "TDNR";
                    break;

                case DataID.EXTCHAESBridge:
                    label = "TDNR-Bridge";
                    break;
                // The three last-service IDs share one caption and the two next-service IDs share
                // another, so bridge and module dates are labelled like the main ones.
                case DataID.EXTLastServiceDate:
                case DataID.EXTLastServiceDateBridge:
                case DataID.EXTLastServiceDateModule:
                    label = "Last Service";
                    break;
                case DataID.EXTNextServiceDate:
                case DataID.EXTNextServiceDateModule:
                    label = "Next Service";
                    break;
                case DataID.EXTServiceTechnician:
                    label = "Service Technician";
                    break;
                case DataID.EXTBatterieExpiration:
                    label = "Battery Exp. Date";
                    break;
                case DataID.EXTDataMemoryBadBlocks:
                    label = "Terminal Data Memory bad blocks";
                    break;
                case DataID.EXTServiceCounter:
                    label = "Service Counter";
                    break;
                // EXTServiceCompletedTerm reuses the caption of EXTServiceTechnician rather than a
                // text of its own, so the two entries read the same.
                case DataID.EXTServiceCompletedTerm:
                    label = "Service Technician";
                    break;
                case DataID.EXTServiceIntervall:
                    label = "Service Interval";
                    break;
                case DataID.EXTOperatingHoursSinceLastServiceTerm:
                    label = "Operating Hours Since Last Service";
                    break;
                case DataID.EXTCellId:
                    label = "Cell ID";
                    break;

                case DataID.EXTAnalogPCBID:
                    label = "Analog PCBAC ID";
                    break;

                case DataID.EXTCalibrationValue:
                    label = "Std. Cal. Weight";
                    break;
                case DataID.EXTSWVersion:
                    label = "SW-Version";
                    break;
                // Like EXTSWVersionTerm below, this yields "SW-Version-Instrument" on IND930, so
                // both IDs read the same on that platform.
                case DataID.EXTSWVersionBalance:
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND930)
                    {
                        label = "SW-Version-Instrument";
                    }
                    else
                    {
                        label = "SW-Version-Balance";
                    }
                    break;
                case DataID.EXTSWVersionBridge:
                    label = "SW-Version-Bridge";
                    break;
                case DataID.EXTSWVersionOption:
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND930)
                    {
                        label = "SW-Version-Module";
                    }
                    else
                    {
                        label = "SW-Version-Option";
                    }
                    break;
                case DataID.EXTSWVersionKernel:
                    label = "SW-Version-OS";
                    break;
                case DataID.EXTSWVersionTerm:
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND930)
                    {
                        label = "SW-Version-Instrument";
                    }
                    else
                    {
                        label = "SW-Version-Terminal";
                    }
                    break;
                case DataID.EXTSWVersionTermBalance:
                    label = "Sys. Nr. Balance";
                    break;
                case DataID.EXTSWVersionTermSystem:
                    label = "Sys. Nr. Evaluation Unit";
                    break;
                case DataID.EXTWeightsCalWeight:
                    label = "Standard Cal Weight";
                    break;
                case DataID.EXTAutozeroFlag:
                    label = "AutoZeroFlag";
                    break;

                case DataID.EXTLin5Flag:
                    label = "Lin5Flag";
                    break;

                case DataID.EXTEaromLayoutNr:
                    label = "Earom-Layout No.";
                    break;
                case DataID.EXTWeightCal:
                    label = "Weight-Cal.";
                    break;
                case DataID.EXTTempCal:
                    label = "Temp. Cal.";
                    break;
                case DataID.EXTPressed_keys:
                    label = "Pressed Keys";
                    break;
                case DataID.EXTEarom_writes:
                    label = "Earom-Writes";
                    break;
                case DataID.EXTWeightMovements:
                    label = "Truck-Movements";
                    break;
                case DataID.EXTPrinted_lines:
                    label = "Printed Lines";
                    break;
                case DataID.EXTSeries:
                    label = "Series";
                    break;
                case DataID.EXTSeries_duration:
                    label = "Total Time of Series";
                    break;

                case DataID.EXTCellcable_fail_W:
                    label = "Cell cable fail W";
                    break;

                case DataID.EXTCellcable_fail_T:
                    label = "Cell cable fail T";
                    break;

                case DataID.EXTInclinometerSenor:
                    label = "Inclination sensor";
                    break;

                case DataID.EXTEccentricityTest:
                    label = "Eccentricity Test";
                    break;
                case DataID.EXTRepeatabilityTestStandard:
                    label = "Repeatability Test Standard";
                    break;
                case DataID.EXTRepeatabilityTestLowLoad:
                    label = "Repeatability Test Low Load";
                    break;
                // A test ID and its result-date ID share one caption. The same pairing is used
                // below for comparator eccentricity, linearity differential and sensitivity, where
                // a maintenance ABA result is labelled like the test it belongs to.
                case DataID.EXTRepeatabilityABATest:
                case DataID.EXTAbaTestResultDate:
                    label = "Repeatability ABA Test";
                    break;
                case DataID.EXT_S3_INTERNAL_REPEATABILITY:
                    label = "Internal Repeatability Test";
                    break;
                case DataID.EXT_S3_INTERNAL_COMPARATOR_ECCENTRICITY:
                case DataID.EXTMaintenanceResult4EccentricityABATest:
                    label = "Comparator Eccentricity Test";
                    break;
                case DataID.EXTLinearityDifferentialTest:
                case DataID.EXTLinResultDate:
                    label = "Linearity Differential Test";
                    break;
                case DataID.EXTLinearityAbsoluteTest:
                    label = "Linearity Absolute Test";
                    break;
                case DataID.EXTSensitivityTest:
                case DataID.EXTMaintenanceResult4SensitivityABATest:
                    label = "Sensitivity Test";
                    break;
                case DataID.EXTRepeatabilityCombinedTest:
                    label = "Repeatability Combined Test";
                    break;

                // The whole caption comes from ExpandAdjustmentBlock, which receives an empty
                // starting string and this item. Whatever it returns, including an empty string,
                // becomes the label unchanged.
                case DataID.EXTAdjustmentResult:

                    string AdjustResult = string.Empty;
                    AdjustResult = ExpandAdjustmentBlock(AdjustResult, dataItem);
                    label = AdjustResult;
                    break;

                // Bridge and terminal firmware histories have separate fixed IDs. Only
                // EXTHistoryResult below inspects Data to choose among kinds of history.
                case DataID.EXTFirmwareHistoryBridge:
                    label = "Bridge Firmware History";
                    break;
                case DataID.EXTFirmwareHistory:
                    label = "Terminal Firmware History";
                    break;
                case DataID.EXTCalHistUser:
                    label = "User Calibration History";
                    break;
                case DataID.EXTCalHistService:
                    label = "Service Calibration History";
                    break;
                case DataID.EXTAdminHistory:
                    label = "Administrator History";
                    break;

                // Data must be a HistoryResult here. Only three HistoryMode values have captions.
                // Any other mode leaves the label empty, because the default branch belongs to the
                // outer switch and is not reached once this case matched.
                case DataID.EXTHistoryResult:
                    switch (((HistoryResult)dataItem.Data).HistoryMode)
                    {
                        case DeviceHistoryMode.TempStdAdjustmentHistory:
                            label = "Service Temp. Adjustment History";
                            break;
                        case DeviceHistoryMode.TempUserTestHistory:
                            label = "User Temp. Test History";
                            break;
                        case DeviceHistoryMode.TempUserAdjustmentHistory:
                            label = "User Temp. Adjustment History";
                            break;
                    }
                    break;

                // These dedicated IDs give the same texts as the matching HistoryResult modes
                // above, so both ways of marking a user temperature history read alike.
                case DataID.EXTTempUserAdjustmentHistory:
                    label = "User Temp. Adjustment History";
                    break;

                case DataID.EXTTempUserTestHistory:
                    label = "User Temp. Test History";
                    break;

                case DataID.EXTServiceHistory:
                    label = "Service History";
                    break;

                // Both IDs carry an AdjustmentResult in Data and are captioned by its
                // AdjustmentType; for example, Lin5_CW_Hys gives the 5-point text with calibration
                // and hysteresis. A type not listed leaves the label empty rather than falling
                // back to the payload text.
                case DataID.EXTAdjustAdjType:
                case DataID.InclinationSensorAdjustmentResult:
                    switch (((AdjustmentResult)dataItem.Data).AdjustmentType)
                    {
                        case AdjustmentTypes.StdAdjustment:
                            label = "Standard Adjustment";
                            break;
                        case AdjustmentTypes.InternalAdjustment:
                            label = "Internal Adjustment";
                            break;
                        case AdjustmentTypes.ExternalAdjustment:
                            label = "External Adjustment";
                            break;
                        case AdjustmentTypes.EccentricityAdjustment:
                            label = "Eccentricity Adjustment";
                            break;
                        case AdjustmentTypes.Lin5:
                            label = "5-Pt Linearization";
                            break;
                        case AdjustmentTypes.Lin3:
                            label = "3-Pt Linearization";
                            break;
                        case AdjustmentTypes.Combi:
                            label = "Combi Adjustment";
                            break;
                        case AdjustmentTypes.Inclinometer:
                            label = "Inclinometer";
                            break;
                        case AdjustmentTypes.Temperature:
                            label = "Temperature Adjustment";
                            break;
                        case AdjustmentTypes.Lin3_CW_Hys:
                            label = "3-Pt Linearization, Calibration and Hysteresis";
                            break;
                        case AdjustmentTypes.Lin5_CW_Hys:
                            label = "5-Pt Linearization, Calibration and Hysteresis";
                            break;
                        case AdjustmentTypes.Lin3_CW:
                            label = "3-Pt Linearization, Calibration";
                            break;
                        case AdjustmentTypes.Lin5_CW:
                            label = "5-Pt Linearization, Calibration";
                            break;
                        case AdjustmentTypes.ZeroAdjustment:
                            label = "Zero Adjustment";
                            break;
                        case AdjustmentTypes.Linearization_3Pt_internal:
                            label = "Linearization 3-Pt Internal";
                            break;
                        case AdjustmentTypes.Linearization_3Pt_external:
                            label = "Linearization 3-Pt External";
                            break;
                        case AdjustmentTypes.Linearization_5Pt_external:
                            label = "Linearization 5-Pt External";
                            break;
                    }
                    break;

                // The payload's string form is matched exactly and case-sensitively against five
                // operation keys. For example, "screenTest" becomes "Screen Test", while
                // "ScreenTest" or any other text yields an empty label. Data must be non-null,
                // since ToString is called on it directly.
                case DataID.EXTTestOperationResult:
                case DataID.FFTestExecuted:
                    switch (dataItem.Data.ToString())
                    {
                        case "touchCalibration":
                            label = "Touch Adjustment";
                            break;
                        case "buzzerTest":
                            label = "Buzzer Test";
                            break;
                        case "screenTest":
                            label = "Screen Test";
                            break;
                        case "backlightTest":
                            label = "Backlight Test";
                            break;
                        case "massStorageTest":
                            label = "Mass Storage Test";
                            break;
                    }
                    break;

                // The caption joins two LanguageHelper captions with no separator: first the one
                // for the fixed key testTerminalReportLabel, then the one keyed by
                // TestButtonPressed. Data is expected to be a TerminalTestResult. The as cast
                // gives null for any other type, and the member access that follows then throws.
                case DataID.EXTTerminalButtonPressed:
                case DataID.DaVinciTerminalTest:
                    var data = dataItem.Data as TerminalTestResult;
                    label = LanguageHelper.GetCaption("testTerminalReportLabel") + LanguageHelper.GetCaption(data.TestButtonPressed);
                    break;
                case DataID.EXTLabelWorkflow:
                    label = "Label Workflow";
                    break;
                    
                #region EXTEarom-Value Field

                // Captions in this region are fixed texts independent of Data and platform, except
                // the AdjustmentResult group further down, which takes its text from the enum
                // member name.
                case DataID.EXTKeypresses:
                    label = "No. of keypresses";
                    break;
                case DataID.EXTAmountAutozeroAction:
                    label = "No. of Cal. Weight movements";
                    break;
                case DataID.EXTOperatingHours:
                    label = "Balance Working Hours";
                    break;
                case DataID.EXTTotalLoadedWeight:
                    label = "Total Loaded Weight";
                    break;
                case DataID.EXTAmountWeighingAction:
                    label = "Total no. of Weighings";
                    break;
                case DataID.EXTOperatingHoursBacklight:
                    label = "Backlight Operating Hours";
                    break;
                case DataID.EXTMACAddress:
                    label = "MAC Address";
                    break;
                case DataID.EXT_DoorOpenCounter:
                    label = "Total Number of Door Cycles";
                    break;
                case DataID.EXTAppCounter:
                    label = "Application Activation Counters";
                    break;
                case DataID.EXT_CSA_Correction_Factor:
                    label = "CSA Correction Factor";
                    break;
                case DataID.EXT_SET_TEST_MODE:
                    label = "Switched to: ";
                    break;
                case DataID.EXT_Balance_Filter:
                    label = "Balance Filter Settings";
                    break;
                case DataID.EXT_WeightingMode:
                    label = "Weighing Mode";
                    break;
                case DataID.EXT_ENV_TEMP_USAGE:
                    label = "Environment";
                    break;
                case DataID.EXT_Power_Up_Time:
                    label = "Power Up Time";
                    break;
                case DataID.EXT_SOFTWARE_VERSION_LIST:
                    label = "Software Version List";
                    break;
                // Eight IDs share this branch; for example, AdjustmentResultType becomes Type and
                // AdjustmentResultTemp becomes Temp. Substring throws ArgumentOutOfRangeException
                // if a member name shorter than 16 characters is added to this list, and a name of
                // exactly 16 characters gives an empty caption.
                case DataID.AdjustmentResultCW:
                case DataID.AdjustmentResultFactor:
                case DataID.AdjustmentResultLin5:
                case DataID.AdjustmentResultTime:
                case DataID.AdjustmentResultEcc:
                case DataID.AdjustmentResultTemp:
                case DataID.AdjustmentResultLin3:
                case DataID.AdjustmentResultType:
                    // The caption is the enum member name after its common prefix AdjustmentResult
                    // (16 characters), not a fixed text: CW, Factor, Lin5 and so on. Renaming any
                    // of these DataID members changes the caption.
                    label = dataItem.ID.ToString().Substring(16);
                    break;
                    
                case DataID.EXT_Product_Revision:
                    label = "Product Revision";
                    break;
                
                case DataID.EXT_Production_Date:
                    label = "Production Date";
                    break;

                #endregion

                // Any ID not matched above lands here. A null payload gives string.Empty;
                // otherwise the payload's own ToString text is the caption, so a string payload
                // "abc" labels the item "abc".
                default:
                    if (dataItem.Data == null)
                    {
                        return string.Empty;
                    }
                    label = dataItem.Data.ToString();
                    break;
            }
            // The label can still be empty here when a matched case chose no text, such as an
            // unlisted HistoryMode, AdjustmentType or operation key. Callers get the empty string,
            // not null.
            return label;
        }
        #endregion
    }
}
