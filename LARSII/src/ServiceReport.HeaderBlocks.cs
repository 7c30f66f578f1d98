/*
 * Routes service-report data items into sections of the report's XML document, and uploads the
 * device report files that belong to the current report. Update sends each item to adjustment
 * processing, sticker processing or XML insertion, then refreshes the window. GetReportHeaderBlock
 * groups each DataID into a ReportHeaderBlock, GetHeaderForHeaderBlock turns that block into an
 * element name, and GetXPath joins the root name, the current report node name and that element
 * name into a path. UploadDeviceReports picks a target folder from the device type, uploads every
 * file in a folder derived from SuggestedFileName, and logs one line per file. Reset and
 * AppendeNewReport act on the static instance.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.ModernTimes;

namespace LARSII
{
    public partial class ServiceReport
    {
        /// <summary>
        /// Uploads every top-level file in the device report folder of the current report. The
        /// target folder depends only on the device type and, for Density, on the instrument family
        /// reported by Galileo. Types other than UVVis, Titrator and Density get no target, so
        /// their files are not uploaded and each gets an ERROR line in the log.
        /// </summary>
        public void UploadDeviceReports(DeviceType type)
        {
            string fileNameWithoutExt = System.IO.Path.GetFileNameWithoutExtension(this.SuggestedFileName);
            string deviceReportFolder = System.IO.Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport", fileNameWithoutExt);
            // Cuts the path at its last '_' to drop the trailing part of the file name. For
            // example, SuggestedFileName "Report_ABC_01.xml" becomes "Report_ABC_01", and the
            // folder becomes ...\ServiceReport\Report_ABC. The combined path must contain a '_',
            // because LastIndexOf returns -1 otherwise and Substring(0, -1) throws.
            deviceReportFolder = deviceReportFolder.Substring(0, deviceReportFolder.LastIndexOf('_'));

            // With no report folder nothing is uploaded and nothing is logged.
            if (!System.IO.Directory.Exists(deviceReportFolder))
                return;

            // GetFiles is not recursive, so files in subfolders are not uploaded.
            string[] files = System.IO.Directory.GetFiles(deviceReportFolder);
            // Collects one line per file, for both uploads and skipped files, and writes them all
            // in a single LogError call at the end.
            string errLog = string.Empty;
            foreach (var filePath in files)
            {
                Console.WriteLine("uploding file: {0}", filePath);

                // Recomputed for every file, but the result is the same for all files in one call
                // because it depends only on type and the instrument family.
                string targetFolder = string.Empty;
                if (type == DeviceType.UVVis)
                    targetFolder = @"DeviceReports\UV-Vis\" + DSMInfo.ServiceProviderID;
                else if (type == DeviceType.Titrator)
                    targetFolder = @"DeviceReports\Titrator\" + DSMInfo.ServiceProviderID;
                else if (type == DeviceType.Density)
                {
                    // The family checks run in this order, so a family name containing more than
                    // one of these markers goes to the first one that matches. A family matching
                    // none of them falls back to the plain Density folder.
                    if (Galileo.Instance.InstrumentFamily.Contains("Excellence"))
                        targetFolder = @"DeviceReports\DERE_Excellence\" + DSMInfo.ServiceProviderID;
                    else if (Galileo.Instance.InstrumentFamily.Contains("2Go"))
                        targetFolder = @"DeviceReports\Density2Go\" + DSMInfo.ServiceProviderID;
                    else if (Galileo.Instance.InstrumentFamily.Contains("EasyPlus"))
                        targetFolder = @"DeviceReports\EasyPlus_DERE\" + DSMInfo.ServiceProviderID;
                    else
                        targetFolder = @"DeviceReports\Density\" + DSMInfo.ServiceProviderID;
                }

                // An empty target only happens when type is none of the three handled types. The
                // file is skipped, and the log line shows empty brackets for the target.
                if (targetFolder.Length < 1)
                    errLog += String.Format("ERROR: Uploading [{0}] to [{1}]", filePath, targetFolder) + Environment.NewLine;
                else
                {
                    // The success line below is appended after UploadFile returns, and no result
                    // from the upload is checked here, so the log records an attempt and not a
                    // confirmed upload.
                    FileUploader.UploadFile(filePath, targetFolder, "device report");
                    errLog += String.Format("Uploading [{0}] to [{1}]", filePath, targetFolder) + Environment.NewLine;
                }
            }

            // Runs even when the folder holds no files, in which case an empty string is logged.
            ErrorLogger.Instance.LogError(errLog);
        }
        
        private void CreateComparatorCalibrationCertificate()
        {
        }
        /// <summary>
        /// Clears the Modified flag, rebuilds the XML document through InitializeDocument and
        /// blanks the browser view. Acts on the static instance, which must already be set.
        /// </summary>
        public static void Reset()
        {
            instance.Modified = false;
            instance.InitializeDocument();
            instance.WebBrowser.DocumentText = string.Empty;
        }
        /// <summary>
        /// Delegates to CreateNewReportNode on the static instance.
        /// </summary>
        public static void AppendeNewReport()
        {
            instance.CreateNewReportNode();
        }
        #region Processing XML Document
        /// <summary>
        /// Returns the XML element name that GetXPath appends for a section. Names are
        /// case-sensitive in XML, so the mixed-case names such as "GalileoType" and "ProdDate" must
        /// be kept exactly as written for paths to match.
        /// </summary>
        private string GetHeaderForHeaderBlock(ReportHeaderBlock block)
        {
            switch (block)
            {
                case ReportHeaderBlock.ModernTimesAdjustment:
                    return "moderntimesadjustment";
                case ReportHeaderBlock.ModernTimesHWConfig:
                    return "moderntimeshwconfig";
                // Type and ModernTimesType share the element "type", so classic device type data
                // and ModernTimes type data land in the same section.
                case ReportHeaderBlock.Type:
                case ReportHeaderBlock.ModernTimesType:
                    return "type";
                case ReportHeaderBlock.ModernTimesBasicTest:
                    return "moderntimesbasictest";
                case ReportHeaderBlock.ModernTimesDrivesTest:
                    return "moderntimesdrivestest";
                case ReportHeaderBlock.ModernTimesPeripheralTest:
                    return "moderntimesperipheraltest";
                case ReportHeaderBlock.ModernTimesSensorTest:
                    return "moderntimessensortest";
                case ReportHeaderBlock.ModernTimesOptionTest:
                    return "moderntimesoptiontest";
                case ReportHeaderBlock.ModernTimesServiceInfo:
                    return "moderntimesserviceinfo";
                case ReportHeaderBlock.ModernTimesKFTest:
                    return "moderntimeskftest";  
                case ReportHeaderBlock.TDNR:
                    return "tdnr";
                case ReportHeaderBlock.SNR:
                    return "snr";
                case ReportHeaderBlock.SoftwareVersion:
                    return "swv";
                case ReportHeaderBlock.SystemNumber:
                    return "sysnum";
                case ReportHeaderBlock.AdjustWeight:
                    return "adjweight";
                case ReportHeaderBlock.ServiceDate:
                    return "servicedate";
                case ReportHeaderBlock.ServiceData:
                    return "servicedata";
                case ReportHeaderBlock.HistoryData:
                    return "historydata";
                case ReportHeaderBlock.VulkanAdjustFlag:
                    return "vulkanadjustflag";
                case ReportHeaderBlock.Adjustments:
                    return "adjustments";
                case ReportHeaderBlock.Statistics:
                    return "statistics";
                case ReportHeaderBlock.NoAdjustmentInfo:
                    return "noadjustments";
                case ReportHeaderBlock.CellID:
                    return "cellid";
                case ReportHeaderBlock.AnalogPCBACIdentification:
                    return "analogpcbacid";
                case ReportHeaderBlock.TestReports:
                    return "testreports";
                case ReportHeaderBlock.History:
                    return "histories";
                case ReportHeaderBlock.AdjustmentsDone:
                    return "adjustmentsdone";
                case ReportHeaderBlock.Activities:
                    return "activities";
                case ReportHeaderBlock.CellParameters:
                    return "celldata";
                case ReportHeaderBlock.CellDataFixedInfo:
                    return "cellparamfixed";
                case ReportHeaderBlock.CellDataManualInfo:
                    return "cellparammanual";
                case ReportHeaderBlock.Comment:
                    return "comment";
                case ReportHeaderBlock.MAC_Address:
                    return "macaddress";
                case ReportHeaderBlock.TotalDoorCycles:
                    return "totaldoorcycles";
                case ReportHeaderBlock.ApplicationActivationCounters:
                    return "applicationactivationcounters";
                case ReportHeaderBlock.SwitchMode:
                    return "switchmode";
                case ReportHeaderBlock.BalanceFilterSettings:
                    return "balancefiltersettings";
                case ReportHeaderBlock.ComparatorMeasurementTest:
                    return "comparatormeasurementtest";
                // WeighingMode and EnvironmentSetting both map to "balancesettings", so
                // LimitWeighingMode and WeighingROPeriEnvironmentOptions items share one element.
                case ReportHeaderBlock.WeighingMode:
                case ReportHeaderBlock.EnvironmentSetting:
                    return "balancesettings";
                case ReportHeaderBlock.ESD:
                    return "ESD";
                case ReportHeaderBlock.GalileoType:
                    return "GalileoType";
                case ReportHeaderBlock.GalileoModules:
                    return "GalileoModules";
                case ReportHeaderBlock.GalileoTechnician:
                    return "GalileoTechnician";
                case ReportHeaderBlock.GalileoListOfReports:
                    return "GalileoListOfReports";
                case ReportHeaderBlock.GalileoReports:
                    return "GalileoReports";
                case ReportHeaderBlock.SoftwareVersionList:
                    return "SoftwareVersionList";
                case ReportHeaderBlock.HardwareIdentificationNumber:
                    return "HardwareIdentificationNumber";
                case ReportHeaderBlock.TechVersion:
                    return "TechVersion";
                case ReportHeaderBlock.InclinoState:
                    return "InclinoState";
                case ReportHeaderBlock.ServiceProviderAddress:
                    return "ServiceProviderAddress";
                case ReportHeaderBlock.ProductRevision:
                    return "ProductRevision";
                case ReportHeaderBlock.MinimumWeight:
                    return "MinimumWeight";
                case ReportHeaderBlock.LampWorkingHours:
                    return "LampWorkingHours";
                case ReportHeaderBlock.ProductionDate:
                    return "ProdDate";

                // Any block not listed gets no name, including None and the Flags and Title blocks
                // that GetReportHeaderBlock can return.
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Builds the path root/currentReport/section for a DataID. For example, with a root named
        /// "servicereport", a current report node named "report" and DataID.SerialNumber (block
        /// SNR), the result is "servicereport/report/snr". A DataID with no block returns an empty
        /// string. A block with no element name, such as Flags, gives a path that ends in "/".
        /// </summary>
        private string GetXPath(DataID id)
        {
            // xmlRoot and xmlCurrentReportNode must both be set. The current report node decides
            // which report within the document the path points into.
            string result = xmlRoot.Name + "/" + xmlCurrentReportNode.Name;

            ReportHeaderBlock block = GetReportHeaderBlock(id);
            if (block != ReportHeaderBlock.None)
            {
                result += "/" + GetHeaderForHeaderBlock(block);
                return result;
            }

            return string.Empty;
        }
        /// <summary>
        /// Entry point for one data item. A null item is ignored and leaves Modified unchanged.
        /// </summary>
        public void Update(DataItem item)
        {
            if (item == null)
                return;

            // Set before routing, so even an item that only reaches ProcessStickers marks the
            // report as changed.
            this.Modified = true;
            // These adjustment IDs go only to ProcessAdjustment and are never passed to
            // InsertToXmlDoc from here, even though AdjustmentNeeded also has a section in
            // GetReportHeaderBlock.
            if (item.ID == DataID.AdjustmentNeeded || item.ID == DataID.ModernTimesAdjustCalibrate ||
                item.ID == DataID.ModernTimesAdjustCalibrateFO || item.ID == DataID.ModernTimesAdjustCalibrateSLT ||
                item.ID == DataID.ModernTimesAdjustCalibrateKF || item.ID == DataID.ModernTimesAdjustCalibrateRP)
            {
                ProcessAdjustment(item);
            }
            else
            {
                // CellUsage is written to the document only when its status is OK. In any other
                // state, only ProcessStickers is called, and the item itself is not inserted.
                if (item.ID == DataID.CellUsage)
                {
                    if (item.Status == DataItemState.OK)
                        InsertToXmlDoc(item);
                    else
                        ProcessStickers(item.ID);
                }
                else
                {
                    InsertToXmlDoc(item);
                }
            }
            // Refreshes the displayed report after every non-null item, whichever branch handled
            // it.
            OutputToWindow();
        }
        /// <summary>
        /// Always returns an empty string. Its only effect is to set myHeaders.ReportHeader to true
        /// on the first call.
        /// </summary>
        private string GetHeader(DataItem item)
        {
            string header = string.Empty;
            if (!myHeaders.ReportHeader)
            {
                myHeaders.ReportHeader = true;
            }

            return header;
        }
        /// <summary>
        /// Groups each DataID into the report section it belongs to. Two cases depend on live
        /// device state rather than the ID alone: ModernTimesCoolingPeriTest and VulkanAdjustFlag.
        /// IDs not listed return None, for which GetXPath gives an empty path.
        /// </summary>
        private ReportHeaderBlock GetReportHeaderBlock(DataID id)
        {
            switch (id)
            {
                case DataID.ModernTimesDeviceType:
                case DataID.ModernTimesDevicePlatform:
                case DataID.ModernTimesDeviceModel:
                case DataID.ModernTimesAdjuLabLink:
                case DataID.ModernTimesCalibrationStatus:
                    return ReportHeaderBlock.ModernTimesType;

                case DataID.ModernTimesCPUModuleVersions:
                case DataID.ModernTimesCPUModuleFirmwareVersions:
                case DataID.ModernTimesMEModuleSerialNumber:
                case DataID.ModernTimesMEModuleVersions:
                case DataID.ModernTimesMEModuleFirmwareVersions:
                case DataID.ModernTimesPowerModuleVersions:
                case DataID.ModernTimesPowerModuleFirmwareVersions:
                case DataID.ModernTimesLogicModule:
                case DataID.ModernTimesLogicFirmwareVersions:
                case DataID.ModernTimesCommModuleVersion:
                case DataID.ModernTimesCommModuleFirmwareVersion:
                    return ReportHeaderBlock.ModernTimesHWConfig;

                case DataID.ModernTimesCPUTest:
                case DataID.ModernTimesMEMTest:
                case DataID.ModernTimesPowerTest:
                    return ReportHeaderBlock.ModernTimesBasicTest;

                case DataID.ModernTimesDoorDriveTest:
                case DataID.ModernTimesPrintDriveTest:
                case DataID.ModernTimesLeadScrewDriveTest:
                case DataID.ModernTimesStirrerDriveTest:
                case DataID.ModernTimesPistonDriveTest:
                    return ReportHeaderBlock.ModernTimesDrivesTest;

                case DataID.ModernTimesRFIDReaderTest:
                case DataID.ModernTimesBarcodeScannerTest:
                case DataID.ModernTimesViscosityTest:
                case DataID.ModernTimesFOViscosityTest:
                case DataID.ModernTimesOpticSensorTest:
                    return ReportHeaderBlock.ModernTimesSensorTest;

                case DataID.ModernTimesKFPeristalticTest:
                case DataID.ModernTimesKeyboardTest:
                case DataID.ModernTimesDisplayTest:
                case DataID.ModernTimesParkingStandTest:
                case DataID.ModernTimesCommModuleTest:
                case DataID.ModernTimesTouchTest:
                case DataID.ModernTimesBeeperTest:
                case DataID.ModernTimesLedTest:
                case DataID.ModernTimesUSB1Test:
                case DataID.ModernTimesUSB4Test:
                case DataID.ModernTimesRS232Test:
                case DataID.ModernTimesPowerSupplyTest:
                    return ReportHeaderBlock.ModernTimesPeripheralTest;

                // The same ID lands in different sections depending on whether ModernTimesTest
                // detects a KF function board at the time of the call. The result can therefore
                // change if the board state changes between calls.
                case DataID.ModernTimesCoolingPeriTest:
                    if (ModernTimesTest.Instance.IsKfFunctionBoardPresent())
                        return ReportHeaderBlock.ModernTimesPeripheralTest;
                    else
                        return ReportHeaderBlock.ModernTimesOptionTest;
                case DataID.ModernTimesBalanceTest:
                case DataID.ModernTimesUSB13Test:
                case DataID.ModernTimesNetworkTest:
                case DataID.ModernTimesPrintModuleTest:
                case DataID.ModernTimesUSB2Test:
                case DataID.ModernTimesUSB3Test:
                case DataID.ModernTimesUSB5Test:
                    return ReportHeaderBlock.ModernTimesOptionTest;
                    
                case DataID.ModernTimesKFPrintModuleTest:
                case DataID.ModernTimesKFTemperSensorTest:
                case DataID.ModernTimesKfFillPeristalticTest:
                case DataID.ModernTimesKFDrainPeristalticTest:
                    return ReportHeaderBlock.ModernTimesKFTest;
                    
                case DataID.ModernTimesMEModuleResetCounter:
                case DataID.ModernTimesMEModuleRunningTime:
                case DataID.ModernTimesMEModuleDoorCounterSlot1:
                    return ReportHeaderBlock.ModernTimesServiceInfo;

                case DataID.ModernTimesAdjustment:
                    return ReportHeaderBlock.ModernTimesAdjustment;

                // The autosampler's identity and what its diagnostics found, then its component
                // tests by ribbon group.
                case DataID.EXT1Type: case DataID.EXT1SerialNr: case DataID.EXT1SWVersion: case DataID.EXT1HWVersion:
                // Autosampler IDs reuse the ModernTimes blocks, so their data shares the
                // ModernTimes XML elements, such as "type" and "moderntimesbasictest", with the
                // titrator's own entries.
                case DataID.EXT1RackDetected: case DataID.EXT1SlotATowerDetected: case DataID.EXT1SlotBTowerDetected:
                case DataID.EXT1SlotAArmDetected: case DataID.EXT1SlotBArmDetected: case DataID.EXT1BoardinOptionSlot0:
                case DataID.EXT1BoardinOptionSlot1: case DataID.EXT1KFFunctionBoardDetected: case DataID.EXT1OvenPowerBoardDetected:
                    return ReportHeaderBlock.ModernTimesType;
                case DataID.EXT1PowerSupplyTest: case DataID.EXT1USBTest: case DataID.EXT1LEDStatusIndicatorAndBeeperTest:
                    return ReportHeaderBlock.ModernTimesBasicTest;
                case DataID.EXT1TestRackDetected: case DataID.EXT1TestTowerA: case DataID.EXT1TestTowerB: case DataID.EXT1TestArmA: case DataID.EXT1TestArmB:
                    return ReportHeaderBlock.ModernTimesDrivesTest;
                case DataID.EXT1TestRackPosition: case DataID.EXT1TestBeakerDetectionTowerA: case DataID.EXT1TestBeakerDetectionTowerB:
                case DataID.EXT1TestSmartSensTowerA: case DataID.EXT1TestSmartSensTowerB:
                    return ReportHeaderBlock.ModernTimesSensorTest;
                case DataID.EXT1TestStirrer1: case DataID.EXT1TestStirrer2: case DataID.EXT1TestStirrer3: case DataID.EXT1TestStirrer4:
                case DataID.EXT1TestStirrer5: case DataID.EXT1TestStirrer6: case DataID.EXT1TestPump1: case DataID.EXT1TestPump2:
                case DataID.EXT1TestPump3: case DataID.EXT1TestPump4: case DataID.EXT1TestPump5: case DataID.EXT1TestPump6:
                    return ReportHeaderBlock.ModernTimesPeripheralTest;
                case DataID.EXT1TestCoverUp1: case DataID.EXT1TestCoverUp2: case DataID.EXT1TestCoverUp3: case DataID.EXT1TestCoverUp4:
                case DataID.EXT1TestBarcodeReader1: case DataID.EXT1TestBarcodeReader2: case DataID.EXT1TestSmartSample1: case DataID.EXT1TestSmartSample2:
                    return ReportHeaderBlock.ModernTimesOptionTest;
                // Temperature and flow rate readings are grouped with the KF tests and go to
                // "moderntimeskftest".
                case DataID.EXT1TempMeasured: case DataID.EXT1FlowRate:
                    return ReportHeaderBlock.ModernTimesKFTest;

                // This block also resolves to "type", the same element as the ModernTimes type
                // data above.
                case DataID.DeviceType:
                case DataID.EtalonCertificateNumbers:
                case DataID.EtalonsSerialNumber:
                case DataID.ComparatorType:
                case DataID.ModuleVersion:
                case DataID.DisplayVersion:
                    return ReportHeaderBlock.Type;

                case DataID.SerialNumber:
                case DataID.SerialNumberMemoryBoard:
                case DataID.SerialNumberMainPCBA:
                case DataID.SerialNumberAnalogModule:
                case DataID.SerialNumberBalancesModule:
                    return ReportHeaderBlock.SNR;

                case DataID.TDNumber:
                case DataID.LCDNumber:
                case DataID.LCDWithNumber:
                case DataID.LCDType:
                    return ReportHeaderBlock.TDNR;

                // The status flag IDs are filed under the service date section, "servicedate",
                // rather than under statistics.
                case DataID.ServiceDate:
                case DataID.NextServiceDate:
                case DataID.VodooStatusFlags:
                case DataID.VodooSStatusFlags:
                    return ReportHeaderBlock.ServiceDate;

                case DataID.NumberOfServices:
                case DataID.NumberOfSelfcalib:
                case DataID.NumberOfCalibration:
                case DataID.NumberOfFactoryCalibration:
                case DataID.NumberOfLinearization:
                    return ReportHeaderBlock.ServiceData;

                case DataID.CurrentClock:
                case DataID.LastAdjusment:
                case DataID.LastPlumbLineAdj:
                case DataID.LastFactoryAdj:
                case DataID.LastLinearization:
                case DataID.LastShippingActivity:
                case DataID.Last_Env_Change:
                    return ReportHeaderBlock.HistoryData;

                case DataID.CellID:
                    return ReportHeaderBlock.CellID;
                case DataID.AnalogPCBAC_Identification:
                    return ReportHeaderBlock.AnalogPCBACIdentification;

                case DataID.DisMaxWeighCap:
                case DataID.LastWeightingFirmware:
                    return ReportHeaderBlock.AdjustWeight;

                case DataID.LabelWEEENumber:
                case DataID.LabelGTINNumber:
                    return ReportHeaderBlock.SystemNumber;

                // Flags has no element name in GetHeaderForHeaderBlock, so the path for Title and
                // Preadjust ends in "/".
                case DataID.Title:
                case DataID.Preadjust:
                    return ReportHeaderBlock.Flags;

                case DataID.FactoryAdjustOK:
                case DataID.FactoryAdjustNG:
                case DataID.RangeCountA:
                case DataID.EEPROMBytesWritten:
                case DataID.SystemClockUnset:
                case DataID.BatteryEmpty:
                case DataID.CPUErrorCommunication:
                case DataID.CPUErrorParityError:
                case DataID.OverloadShutOffWarning:
                case DataID.UnderloadExceededWarning:
                case DataID.HoldingForceRefusalNumber:
                    return ReportHeaderBlock.Statistics;

                case DataID.SoftwareTDMS:
                case DataID.SoftwareBoot:
                case DataID.SoftwareLinearization:
                case DataID.FirmwareVersion:
                case DataID.FactoryData:
                case DataID.FactoryDataIOQHisto:
                    return ReportHeaderBlock.SoftwareVersion;

                // Both IDs share this case, but only VulkanAdjustFlag on a Vulcan platform goes to
                // InclinoState ("InclinoState"). AdjustmentNeeded, and VulkanAdjustFlag on any
                // other platform, go to Adjustments ("adjustments").
                case DataID.AdjustmentNeeded:
                case DataID.VulkanAdjustFlag:
                    if (id == DataID.VulkanAdjustFlag && DeviceManager.Instance.GetDevicePlatform() == Platforms.Vulcan)
                        return ReportHeaderBlock.InclinoState;
                    else
                        return ReportHeaderBlock.Adjustments;

                // DataID.History maps to NoAdjustmentInfo ("noadjustments"), not to
                // ReportHeaderBlock.History, which holds the calibration and NMI reports below
                // under "histories".
                case DataID.History:
                    return ReportHeaderBlock.NoAdjustmentInfo;

                case DataID.OilerModuleTestReport:
                case DataID.DozingModuleTestReport:
                case DataID.DosingModuleTestReport:
                case DataID.LeadCrewBaseFrameTestReport:
                case DataID.ReagentRefillingModuleTestReport:
                case DataID.CleaningModuleTestReport:
                case DataID.ReferenceBoardTestReport:
                case DataID.CuvetteExchangeTestReport:
                case DataID.SampleExchangeTestReport:
                case DataID.StirrerTestReport:
                case DataID.ElectrodeCarriageTestReport:
                case DataID.SensorDetectTestReport:
                case DataID.PumpModuleTestReport:
                // Weighing test results such as eccentricity, repeatability and linearity share
                // "testreports" with the module test reports above.
                case DataID.EccentricityStandard:
                case DataID.RepeatabilityStandard:
                case DataID.RepeatabilityLowLoad:
                case DataID.RepeatabilityComparator:
                case DataID.RepeatabilityInternalsStd:
                case DataID.EccentricityComparator:
                case DataID.LinearityDifferential:
                case DataID.LinearityAbsoluteStandard:
                case DataID.Sensitivity:
                case DataID.LinearityAbsoluteTest:
                case DataID.TerminalTest:
                case DataID.DaVinciTerminalTest:
                    return ReportHeaderBlock.TestReports;

                // The comparator-specific (ComWW) variants and the ModernTimes comparator tests go
                // to "comparatormeasurementtest", separate from the standard test reports.
                case DataID.RepeatabilityComWW:
                case DataID.RepeatabilityCombined:
                case DataID.EccentricityComWW:
                case DataID.SensitivityComWW:
                case DataID.LinearityDifferentialComWw:
                case DataID.ModernTimesComparatorReferenceApplicationTest:
                case DataID.ModernTimesComparatorFluidRecognitionTest:
                case DataID.ModernTimesComparatorIntensityMeasurementTest:
                case DataID.ModernTimesComparatorTemperatureSensorTest:
                case DataID.ModernTimesComparatorFluidicSystemTest:
                    return ReportHeaderBlock.ComparatorMeasurementTest;

                // These calibration, NMI and external history lists all resolve to
                // ReportHeaderBlock.History, whose element is "histories".
                case DataID.CalibrationReports:
                case DataID.NMIValidationWeights:
                case DataID.NMICertificates:
                case DataID.NMIStandardWeights:
                case DataID.NMIMaintenanceWeights:
                case DataID.NMILinearityReports:
                case DataID.ListAdjustCalibration:
                case DataID.NMIRepeatabilityReports:
                case DataID.NMIEccentricityReports:
                case DataID.EXTCalHistService:
                case DataID.EXTCalHistUser:
                case DataID.EXTFirmwareHistory:
                case DataID.EXTFirmwareHistoryBridge:
                case DataID.EXTAdminHistory:
                case DataID.EXTHistoryResult:
                    return ReportHeaderBlock.History;

                case DataID.AdjustmentsDone:
                case DataID.InclinationSensorAdjustmentResult:
                    return ReportHeaderBlock.AdjustmentsDone;

                case DataID.Actions:
                case DataID.Report_PasswordReset:
                case DataID.FFTestExecuted:
                    return ReportHeaderBlock.Activities;

                // All cell condition IDs go to "celldata". CellUsage only reaches the document
                // when its status is OK, as decided in Update.
                case DataID.CellUsage:
                case DataID.CellWindowRisk:
                case DataID.CellAdheringDeposit:
                case DataID.CellScratches:
                case DataID.CellExposureToAggressiveMedia:
                    return ReportHeaderBlock.CellParameters;

                case DataID.CellInstallationDate:
                    return ReportHeaderBlock.CellDataFixedInfo;

                case DataID.CellReplacementDate:
                    return ReportHeaderBlock.CellDataManualInfo;

                case DataID.Comment:
                    return ReportHeaderBlock.Comment;

                case DataID.DoorCounter:
                    return ReportHeaderBlock.TotalDoorCycles;

                case DataID.BluetoothAddress:
                    return ReportHeaderBlock.MAC_Address;

                case DataID.ModernTimesAppCounter:
                    return ReportHeaderBlock.ApplicationActivationCounters;

                // These pre-environment-change adjustment values join AdjustmentNeeded in the
                // "adjustments" element.
                case DataID.LastInternalAdjDateTimeBeforeEnvChange:
                case DataID.LastInternalAdjDeviationBeforeEnvChange:
                    return ReportHeaderBlock.Adjustments;

                // Title has no element name, so the path built for Etalon4 ends in "/".
                case DataID.Etalon4:
                    return ReportHeaderBlock.Title;

                case DataID.DeviceSwitchMode:
                    return ReportHeaderBlock.SwitchMode;
                case DataID.BalanceFilterSettings:
                    return ReportHeaderBlock.BalanceFilterSettings;
                case DataID.LimitWeighingMode:
                    return ReportHeaderBlock.WeighingMode;
                case DataID.WeighingROPeriEnvironmentOptions:
                    return ReportHeaderBlock.EnvironmentSetting;

                case DataID.ServicesESD:
                    return ReportHeaderBlock.ESD;
                case DataID.GalileoDeviceType:
                    return ReportHeaderBlock.GalileoType;
                case DataID.GalileoModules:
                    return ReportHeaderBlock.GalileoModules;
                case DataID.GalileoTechnicianInfo:
                    return ReportHeaderBlock.GalileoTechnician;
                case DataID.GalileoListReportsInfo:
                    return ReportHeaderBlock.GalileoListOfReports;
                case DataID.GalileoReports:
                    return ReportHeaderBlock.GalileoReports;
                case DataID.GalileoSWVersionList:
                    return ReportHeaderBlock.SoftwareVersionList;
                case DataID.GalileoHWIdentfictionNumbers:
                    return ReportHeaderBlock.HardwareIdentificationNumber;
                case DataID.TechnologyVersion:
                    return ReportHeaderBlock.TechVersion;

                // All address IDs for every model share the single "ServiceProviderAddress"
                // element.
                case DataID.GenericAddrInfo:
                case DataID.DR150_FlangeAddress:
                case DataID.DR150_SelfCalibAddress:
                case DataID.DR150_CertificateAddress:
                case DataID.DE45_MaintenanceAddress:
                case DataID.DE45_SelfCalibAddress:
                case DataID.DE45_CertificateAddress:
                case DataID.DE45_LinearityAddress:
                    return ReportHeaderBlock.ServiceProviderAddress;

                case DataID.DeviceRevision:
                    return ReportHeaderBlock.ProductRevision;

                // The lower and upper minimum weights, with and without uncertainty, share
                // "MinimumWeight".
                case DataID.MinimumWeight_Lower:
                case DataID.MinimumWeight_LowerWithUncertainty:
                case DataID.MinimumWeight_Upper:
                case DataID.MinimumWeight_UpperWithUncertainty:
                    return ReportHeaderBlock.MinimumWeight;

                case DataID.LampWorkingHours:
                    return ReportHeaderBlock.LampWorkingHours;

                // Resolves to the element "ProdDate", whose name differs from both the block name
                // and the ID name.
                case DataID.DateOfManufacturing:
                    return ReportHeaderBlock.ProductionDate;
                // None makes GetXPath return an empty string for the ID.
                default:
                    return ReportHeaderBlock.None;
            }
        }
        #endregion
    }
}
