using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace LARSII
{
    public partial class MainForm : RibbonForm
    {
        #region InitializeComponent

        /// <summary>
        /// Only configures existing fields; run it before they are created and it throws
        /// NullReferenceException.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();

            #region Form designer stuff
            // 
            // ManualOpsStopValve
            // 
            this.ManualOpsStopValve.LargeImageIndex = 143;
            this.ManualOpsStopValve.Name = "ManualOpsStopValve";
            this.ManualOpsStopValve.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ManualOpsStopValve_ItemClick);
            // 
            // ManualOpsAirPump
            // 
            this.ManualOpsAirPump.Caption = "Air Pump";
            this.ManualOpsAirPump.Id = 324;
            this.ManualOpsAirPump.ImageIndex = 148;
            this.ManualOpsAirPump.LargeImageIndex = 138;
            this.ManualOpsAirPump.Name = "ManualOpsAirPump";
            this.ManualOpsAirPump.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ManualOpsAirPump_ItemClick);
            // 
            // ManualOpsHeatingTube
            // 
            this.ManualOpsHeatingTube.Caption = "Heating Tube";
            this.ManualOpsHeatingTube.Id = 325;
            this.ManualOpsHeatingTube.ImageIndex = 151;
            this.ManualOpsHeatingTube.LargeImageIndex = 141;
            this.ManualOpsHeatingTube.Name = "ManualOpsHeatingTube";
            this.ManualOpsHeatingTube.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ManualOpsHeatingTube_ItemClick);
            // 
            // testTerminalDisplayBacklight
            // 
            this.testTerminalDisplayBacklight.Caption = "Display Backlight";
            this.testTerminalDisplayBacklight.Id = 326;
            this.testTerminalDisplayBacklight.ImageIndex = 109;
            this.testTerminalDisplayBacklight.LargeImageIndex = 103;
            this.testTerminalDisplayBacklight.Name = "testTerminalDisplayBacklight";
            this.testTerminalDisplayBacklight.ItemClick += new ItemClickEventHandler(this.TestTerminal_ItemClick);
            // 
            // testTerminalDisplayTestImage
            // 
            this.testTerminalDisplayTestImage.Caption = "Display Test Image";
            this.testTerminalDisplayTestImage.Id = 328;
            this.testTerminalDisplayTestImage.ImageIndex = 111;
            this.testTerminalDisplayTestImage.LargeImageIndex = 102;
            this.testTerminalDisplayTestImage.Name = "testTerminalDisplayTestImage";
            this.testTerminalDisplayTestImage.ItemClick += new ItemClickEventHandler(this.TestTerminal_ItemClick);
            // 
            // testTerminalSound
            // 
            this.testTerminalSound.Caption = "Sound";
            this.testTerminalSound.Id = 329;
            this.testTerminalSound.ImageIndex = 107;
            this.testTerminalSound.LargeImageIndex = 100;
            this.testTerminalSound.Name = "testTerminalSound";
            this.testTerminalSound.ItemClick += new ItemClickEventHandler(this.TestTerminal_ItemClick);
            // 
            // testTerminalHardkeyLEDs
            // 
            this.testTerminalHardkeyLEDs.Caption = "Hard Key LEDs";
            this.testTerminalHardkeyLEDs.Id = 331;
            this.testTerminalHardkeyLEDs.ImageIndex = 77;
            this.testTerminalHardkeyLEDs.LargeImageIndex = 143;
            this.testTerminalHardkeyLEDs.Name = "testTerminalHardkeyLEDs";
            this.testTerminalHardkeyLEDs.ItemClick += new ItemClickEventHandler(this.TestTerminal_ItemClick);
            // 
            // testTerminalStatusLEDs
            // 
            this.testTerminalStatusLEDs.Caption = "Status LEDs";
            this.testTerminalStatusLEDs.Id = 332;
            this.testTerminalStatusLEDs.ImageIndex = 120;
            this.testTerminalStatusLEDs.LargeImageIndex = 111;
            this.testTerminalStatusLEDs.Name = "testTerminalStatusLEDs";
            this.testTerminalStatusLEDs.ItemClick += new ItemClickEventHandler(this.TestTerminal_ItemClick);
            // 
            // testDaVinciTerminal
            // 
            this.testDaVinciTerminal.Caption = "Terminal Test";
            this.testDaVinciTerminal.Id = 334;
            this.testDaVinciTerminal.ImageIndex = 116;
            this.testDaVinciTerminal.LargeImageIndex = 107;
            this.testDaVinciTerminal.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.testTerminalDisplayBacklight),
            new DevExpress.XtraBars.LinkPersistInfo(this.testTerminalDisplayTestImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.testTerminalSound),
            new DevExpress.XtraBars.LinkPersistInfo(this.testTerminalHardkeyLEDs),
            new DevExpress.XtraBars.LinkPersistInfo(this.testTerminalStatusLEDs)});
            this.testDaVinciTerminal.Name = "testDaVinciTerminal";
            // 
            // AdjustRotationPosition
            // 
            this.AdjustRotationPosition.Caption = "Rotation Position";
            this.AdjustRotationPosition.Id = 344;
            this.AdjustRotationPosition.ImageIndex = 155;
            this.AdjustRotationPosition.LargeImageIndex = 145;
            this.AdjustRotationPosition.Name = "AdjustRotationPosition";
            this.AdjustRotationPosition.ItemClick += new ItemClickEventHandler(this.AdjustRotationPosition_ItemClick);
            // 
            // AdjustGasFlow
            // 
            this.AdjustGasFlow.Caption = "Gas Flow";
            this.AdjustGasFlow.Id = 345;
            this.AdjustGasFlow.ImageIndex = 154;
            this.AdjustGasFlow.LargeImageIndex = 144;
            this.AdjustGasFlow.Name = "AdjustGasFlow";
            this.AdjustGasFlow.ItemClick += new ItemClickEventHandler(this.AdjustGasFlow_ItemClick);
            // 
            // DSMtest
            // 
            this.DSMtest.Caption = "DSM Test";
            this.DSMtest.Id = 347;
            this.DSMtest.ImageIndex = 22;
            this.DSMtest.LargeImageIndex = 22;
            this.DSMtest.Name = "DSMtest";
            this.DSMtest.ItemClick += new ItemClickEventHandler(this.DSMtest_ItemClick);
            // 
            // maintainAutoUpdatePkg
            // 
            this.maintainAutoUpdatePkg.Id = 354;
            this.maintainAutoUpdatePkg.Name = "maintainAutoUpdatePkg";
            // 
            // testRepeatabilityMenu
            // 
            this.testRepeatabilityMenu.Caption = "Repeatability";
            this.testRepeatabilityMenu.Id = 349;
            this.testRepeatabilityMenu.LargeImageIndex = 58;
            this.testRepeatabilityMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.testRepeatabilityStandard, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.testRepeatabilityLowLoad)});
            this.testRepeatabilityMenu.Name = "testRepeatabilityMenu";
            // 
            // testRepeatabilityStandard
            // 
            this.testRepeatabilityStandard.Caption = "Standard";
            this.testRepeatabilityStandard.Id = 350;
            this.testRepeatabilityStandard.ImageIndex = 156;
            this.testRepeatabilityStandard.LargeImageIndex = 146;
            this.testRepeatabilityStandard.Name = "testRepeatabilityStandard";
            this.testRepeatabilityStandard.ItemClick += new ItemClickEventHandler(this.TestRepeatability_ItemClick);
            // 
            // testRepeatabilityLowLoad
            // 
            this.testRepeatabilityLowLoad.Caption = "Low Load";
            this.testRepeatabilityLowLoad.Id = 351;
            this.testRepeatabilityLowLoad.ImageIndex = 85;
            this.testRepeatabilityLowLoad.LargeImageIndex = 86;
            this.testRepeatabilityLowLoad.Name = "testRepeatabilityLowLoad";
            this.testRepeatabilityLowLoad.ItemClick += new ItemClickEventHandler(this.TestRepeatability_ItemClick);
            // 
            // dataBalanceSettingsReport
            // 
            this.dataBalanceSettingsReport.Caption = "Balance Settings Report";
            this.dataBalanceSettingsReport.Id = 352;
            this.dataBalanceSettingsReport.ImageIndex = 22;
            this.dataBalanceSettingsReport.LargeImageIndex = 22;
            this.dataBalanceSettingsReport.Name = "dataBalanceSettingsReport";
            this.dataBalanceSettingsReport.ItemClick += new ItemClickEventHandler(this.DataBalanceSettingsReport_ItemClick);
            // 
            // toolAutoUpdatePackage
            // 
            this.toolAutoUpdatePackage.Caption = "Auto Update Package";
            this.toolAutoUpdatePackage.Id = 353;
            this.toolAutoUpdatePackage.ImageIndex = 125;
            this.toolAutoUpdatePackage.LargeImageIndex = 116;
            this.toolAutoUpdatePackage.Name = "toolAutoUpdatePackage";
            this.toolAutoUpdatePackage.ItemClick += new ItemClickEventHandler(this.toolAutoUpdatePackage_ItemClick);
            // 
            // testButtonItem1
            // 
            this.testButtonItem1.Caption = "Test Button";
            this.testButtonItem1.Id = 355;
            this.testButtonItem1.ImageIndex = 22;
            this.testButtonItem1.LargeImageIndex = 22;
            this.testButtonItem1.Name = "testButtonItem1";
            this.testButtonItem1.ItemClick += new ItemClickEventHandler(barButtonItem1_ItemClick);
            // 
            // adjustHeightStop
            // 
            this.adjustHeightStop.Caption = "Height Stop Adjustment";
            this.adjustHeightStop.Id = 374;
            this.adjustHeightStop.ImageIndex = 22;
            this.adjustHeightStop.LargeImageIndex = 22;
            this.adjustHeightStop.Name = "adjustHeightStop";
            this.adjustHeightStop.ItemClick += new ItemClickEventHandler(this.adjustHeightStop_ItemClick);
            // 
            // toolsHoover
            // 
            this.toolsHoover.Caption = "Hoover";
            this.toolsHoover.Id = 375;
            this.toolsHoover.ImageIndex = 72;
            this.toolsHoover.LargeImageIndex = 72;
            this.toolsHoover.Name = "toolsHoover";
            this.toolsHoover.ItemClick += new ItemClickEventHandler(this.toolsHoover_ItemClick);
            // 
            // statusDoorOpenTop
            // 
            this.statusDoorOpenTop.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.statusDoorOpenTop.Caption = "Door Open Top";
            this.statusDoorOpenTop.Id = 376;
            this.statusDoorOpenTop.ImageIndex = 157;
            this.statusDoorOpenTop.LargeImageIndex = 147;
            this.statusDoorOpenTop.Name = "statusDoorOpenTop";
            this.statusDoorOpenTop.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem23.Text = "Door Open Top";
            superToolTip19.Items.Add(toolTipTitleItem23);
            this.statusDoorOpenTop.SuperTip = superToolTip19;
            this.statusDoorOpenTop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.testDoorOpenTop_ItemClick);
            // 
            // largeIconCollection
            // 
            this.largeIconCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.largeIconCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("largeIconCollection.ImageStream")));
            this.largeIconCollection.Images.SetKeyName(108, "IM_Barcode_32x32.png");
            this.largeIconCollection.Images.SetKeyName(109, "IM_RackDetection_32x32.png");
            this.largeIconCollection.Images.SetKeyName(110, "IM_Diagnostics_32x32.png");
            this.largeIconCollection.Images.SetKeyName(111, "IM_LED_32x32.png");
            this.largeIconCollection.Images.SetKeyName(112, "IM_PowerSupply_32x32.png");
            this.largeIconCollection.Images.SetKeyName(113, "IM_Rfid_32x32.png");
            this.largeIconCollection.Images.SetKeyName(114, "IM_Smartsens_32x32.png");
            this.largeIconCollection.Images.SetKeyName(115, "IM_Stirrer_32x32.png");
            this.largeIconCollection.Images.SetKeyName(116, "IM_USB_32x32.png");
            this.largeIconCollection.Images.SetKeyName(117, "IM_Tower_32x32.png");
            this.largeIconCollection.Images.SetKeyName(118, "IM_Arm_32x32.png");
            this.largeIconCollection.Images.SetKeyName(119, "IM_CoverUp_32x32.png");
            this.largeIconCollection.Images.SetKeyName(120, "IM_Pump_32x32.png");
            this.largeIconCollection.Images.SetKeyName(121, "IM_RackDrive_32x32.png");
            this.largeIconCollection.Images.SetKeyName(122, "IM_BeakerDetection_32x32.png");
            this.largeIconCollection.Images.SetKeyName(123, "Data_Delete_32x32.png");
            this.largeIconCollection.Images.SetKeyName(124, "IM_RackDriveAdj_32x32.png");
            this.largeIconCollection.Images.SetKeyName(125, "IM_TowerAdj_32x32.png");
            this.largeIconCollection.Images.SetKeyName(126, "Document_Certificate_32x32.png");
            this.largeIconCollection.Images.SetKeyName(127, "window_warning_32x32.png");
            this.largeIconCollection.Images.SetKeyName(128, "EsdSettings_32x32a.png");
            this.largeIconCollection.Images.SetKeyName(129, "galileo_service_32.png");
            this.largeIconCollection.Images.SetKeyName(130, "branch_delete.ico");
            this.largeIconCollection.Images.SetKeyName(131, "Calibration.png");
            this.largeIconCollection.Images.SetKeyName(132, "Calibration_1.png");
            this.largeIconCollection.Images.SetKeyName(133, "GWP Approved.png");
            this.largeIconCollection.Images.SetKeyName(134, "Tolerance Profile.png");
            this.largeIconCollection.Images.SetKeyName(135, "Tolerance Profile_1.png");
            this.largeIconCollection.Images.SetKeyName(137, "Test_Door_Open_Right_32x32.png");
            this.largeIconCollection.Images.SetKeyName(138, "air-pump-32.png");
            this.largeIconCollection.Images.SetKeyName(139, "fan-32.png");
            this.largeIconCollection.Images.SetKeyName(140, "gas-flow-32.png");
            this.largeIconCollection.Images.SetKeyName(141, "heating-tube-32.png");
            this.largeIconCollection.Images.SetKeyName(142, "oven-32.png");
            this.largeIconCollection.Images.SetKeyName(143, "stop-valve-32.png");
            this.largeIconCollection.Images.SetKeyName(144, "gas-flow-adjust-32.png");
            this.largeIconCollection.Images.SetKeyName(145, "RotationPosition_32.png");
            this.largeIconCollection.Images.SetKeyName(146, "AutoUpdatePackage_32x32.png");
            this.largeIconCollection.Images.SetKeyName(147, "top-door-32.png");
            this.largeIconCollection.Images.SetKeyName(148, "PasswordCreate_32x32.png");
            // 
            // homePage
            // 
            this.homePage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.homePageClipboard,
            this.homePageDevice,
            this.DebugDSMTest});
            this.homePage.Name = "homePage";
            this.homePage.Text = "Home";
            // 
            // homePageClipboard
            // 
            this.homePageClipboard.ItemLinks.Add(this.homePaste);
            this.homePageClipboard.ItemLinks.Add(this.homeCut);
            this.homePageClipboard.ItemLinks.Add(this.homeCopy);
            this.homePageClipboard.Name = "homePageClipboard";
            this.homePageClipboard.ShowCaptionButton = false;
            this.homePageClipboard.Text = "Clipboard";
            // 
            // homePageDevice
            // 
            this.homePageDevice.ItemLinks.Add(this.homeConnect);
            this.homePageDevice.ItemLinks.Add(this.homeDisconnect);
            this.homePageDevice.ItemLinks.Add(this.homeReadData);
            this.homePageDevice.ItemLinks.Add(this.homeSwitchMode, true);
            this.homePageDevice.ItemLinks.Add(this.homeProtectMode);
            this.homePageDevice.ItemLinks.Add(this.homeTerminal, true);
            this.homePageDevice.ItemLinks.Add(this.homeBalanceDisplay);
            this.homePageDevice.ItemLinks.Add(this.ModernTimesDiagnostics, true);
            this.homePageDevice.ItemLinks.Add(this.GalileoTest);
            this.homePageDevice.Name = "homePageDevice";
            this.homePageDevice.ShowCaptionButton = false;
            this.homePageDevice.Text = "Device";
            this.homePageDevice.CaptionButtonClick += new DevExpress.XtraBars.Ribbon.RibbonPageGroupEventHandler(this.HomePageDevice_CaptionButtonClick);
            // 
            // DebugDSMTest
            // 
            this.DebugDSMTest.ItemLinks.Add(this.DSMtest);
            this.DebugDSMTest.ItemLinks.Add(this.testButtonItem1);
            this.DebugDSMTest.Name = "DebugDSMTest";
            this.DebugDSMTest.Text = "DSM Test";
            // 
            // workflowPage
            // 
            this.workflowPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.workflowPageTasks});
            this.workflowPage.Name = "workflowPage";
            this.workflowPage.Text = "Workflow";
            this.workflowPage.Visible = false;
            // 
            // workflowPageTasks
            // 
            this.workflowPageTasks.Name = "workflowPageTasks";
            this.workflowPageTasks.ShowCaptionButton = false;
            this.workflowPageTasks.Text = "Tasks";
            // 
            // maintainPage
            // 
            this.maintainPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.maintainPageModify,
            this.maintainPageAddOns});
            this.maintainPage.Name = "maintainPage";
            this.maintainPage.Text = "Maintenance";
            // 
            // maintainPageModify
            // 
            this.maintainPageModify.ItemLinks.Add(this.maintainLastServiceDate);
            this.maintainPageModify.ItemLinks.Add(this.maintainNextServiceDate);
            this.maintainPageModify.ItemLinks.Add(this.maintainBatteryExpDate);
            this.maintainPageModify.ItemLinks.Add(this.maintainDefaultLanguage);
            this.maintainPageModify.ItemLinks.Add(this.maintainServiceProvider);
            this.maintainPageModify.ItemLinks.Add(this.maintainPasswordReset);
            this.maintainPageModify.ItemLinks.Add(this.writeServiceData);
            this.maintainPageModify.ItemLinks.Add(this.maintainEnableGWP);
            this.maintainPageModify.ItemLinks.Add(this.MaintainCreatePasswordKey);
            this.maintainPageModify.ItemLinks.Add(this.maintainServiceInterval);
            this.maintainPageModify.Name = "maintainPageModify";
            this.maintainPageModify.ShowCaptionButton = false;
            this.maintainPageModify.Text = "Modify";
            // 
            // maintainPageAddOns
            // 
            this.maintainPageAddOns.ItemLinks.Add(this.homeShowHistories);
            this.maintainPageAddOns.ItemLinks.Add(this.maintainUserData);
            this.maintainPageAddOns.ItemLinks.Add(this.maintainLoadFirmware);
            this.maintainPageAddOns.ItemLinks.Add(this.maintainEnterComment);
            this.maintainPageAddOns.Name = "maintainPageAddOns";
            this.maintainPageAddOns.ShowCaptionButton = false;
            this.maintainPageAddOns.Text = "Add-ons";
            // 
            // dataPage
            // 
            this.dataPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.dataPageModify,
            this.dataPageAnalyzer,
            this.dataToleranceProfileBlock});
            this.dataPage.Name = "dataPage";
            this.dataPage.Text = "Data";
            // 
            // dataPageModify
            // 
            this.dataPageModify.ItemLinks.Add(this.dataSerialNumber);
            this.dataPageModify.ItemLinks.Add(this.dataTypeDefinition);
            this.dataPageModify.ItemLinks.Add(this.dataCell);
            this.dataPageModify.ItemLinks.Add(this.dataSystemNumbers);
            this.dataPageModify.ItemLinks.Add(this.dataINR);
            this.dataPageModify.ItemLinks.Add(this.dataClearCounters);
            this.dataPageModify.ItemLinks.Add(this.dataSelectableCalibration);
            this.dataPageModify.ItemLinks.Add(this.dataUnits);
            this.dataPageModify.ItemLinks.Add(this.dataServiceIcon);
            this.dataPageModify.ItemLinks.Add(this.dataProductConfiguration);
            this.dataPageModify.ItemLinks.Add(this.dataTolerances);
            this.dataPageModify.ItemLinks.Add(this.dataEraseData);
            this.dataPageModify.ItemLinks.Add(this.dataBalanceFilterSettings);
            this.dataPageModify.ItemLinks.Add(this.dataBalanceSettingsReport);
            this.dataPageModify.ItemLinks.Add(this.dataESD);
            this.dataPageModify.Name = "dataPageModify";
            this.dataPageModify.ShowCaptionButton = false;
            this.dataPageModify.Text = "Modify";
            // 
            // dataPageAnalyzer
            // 
            this.dataPageAnalyzer.ItemLinks.Add(this.dataUnderloadLimit);
            this.dataPageAnalyzer.ItemLinks.Add(this.dataThermalOverload);
            this.dataPageAnalyzer.ItemLinks.Add(this.dataClearTempData, true);
            this.dataPageAnalyzer.ItemLinks.Add(this.dataClearTempCount);
            this.dataPageAnalyzer.ItemLinks.Add(this.dataClearWeightCount);
            this.dataPageAnalyzer.Name = "dataPageAnalyzer";
            this.dataPageAnalyzer.ShowCaptionButton = false;
            this.dataPageAnalyzer.Text = "Moisture Analyzer";
            // 
            // dataToleranceProfileBlock
            // 
            this.dataToleranceProfileBlock.ItemLinks.Add(this.dataServiceProfile);
            this.dataToleranceProfileBlock.ItemLinks.Add(this.dataManageCalibration);
            this.dataToleranceProfileBlock.ItemLinks.Add(this.dataManageToleranceProfile);
            this.dataToleranceProfileBlock.Name = "dataToleranceProfileBlock";
            this.dataToleranceProfileBlock.Text = "Tolerance Profile";
            // 
            // adjustPage
            // 
            this.adjustPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.adjustPageTasks});
            this.adjustPage.Name = "adjustPage";
            this.adjustPage.Text = "Adjustment";
            // 
            // adjustPageTasks
            // 
            this.adjustPageTasks.ItemLinks.Add(this.adjustHeightStop);
            this.adjustPageTasks.ItemLinks.Add(this.adjustLevelSensitivity);
            this.adjustPageTasks.ItemLinks.Add(this.adjustEccentricity);
            this.adjustPageTasks.ItemLinks.Add(this.adjustLinearity);
            this.adjustPageTasks.ItemLinks.Add(this.adjustSensitivity);
            this.adjustPageTasks.ItemLinks.Add(this.adjustLinCal);
            this.adjustPageTasks.ItemLinks.Add(this.adjustLinCalHyst);
            this.adjustPageTasks.ItemLinks.Add(this.adjustZero);
            this.adjustPageTasks.ItemLinks.Add(this.adjustStandard);
            this.adjustPageTasks.ItemLinks.Add(this.adjustSensitivityCopy);
            this.adjustPageTasks.ItemLinks.Add(this.adjustFine);
            this.adjustPageTasks.ItemLinks.Add(this.adjustSensor);
            this.adjustPageTasks.ItemLinks.Add(this.adjustCombi);
            this.adjustPageTasks.ItemLinks.Add(this.adjustTemperatureCalibration);
            this.adjustPageTasks.Name = "adjustPageTasks";
            this.adjustPageTasks.ShowCaptionButton = false;
            this.adjustPageTasks.Text = "Tasks";
            // 
            // testPage
            // 
            this.testPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.testPageTasks,
            this.testPageMinWeigh,
            this.testPageUSP41,
            this.ribbonPageComparators,
            this.testPageCommands,
            this.testPageFireFox,
            this.ModernTimesBase,
            this.ModernTimesDrives,
            this.ModernTimesSensors,
            this.ModernTimesPeripherals,
            this.ModernTimesOptions,
            this.ModernTimesKF,
            this.testPageTerminal});
            this.testPage.Name = "testPage";
            this.testPage.Text = "Test";
            // 
            // testPageTasks
            // 
            this.testPageTasks.ItemLinks.Add(this.testButtonEccentricity);
            this.testPageTasks.ItemLinks.Add(this.testRepeatability, true);
            this.testPageTasks.ItemLinks.Add(this.testRepeatabilityMenu);
            this.testPageTasks.ItemLinks.Add(this.testLinearity);
            this.testPageTasks.ItemLinks.Add(this.testSensitivity);
            this.testPageTasks.Name = "testPageTasks";
            this.testPageTasks.ShowCaptionButton = false;
            this.testPageTasks.Text = "Tasks";
            // 
            // testPageMinWeigh
            // 
            this.testPageMinWeigh.ItemLinks.Add(this.testMinWeigh);
            this.testPageMinWeigh.Name = "testPageMinWeigh";
            this.testPageMinWeigh.ShowCaptionButton = false;
            // 
            // testPageUSP41
            // 
            this.testPageUSP41.ItemLinks.Add(this.testUSP41);
            this.testPageUSP41.Name = "testPageUSP41";
            // 
            // ribbonPageComparators
            // 
            this.ribbonPageComparators.ItemLinks.Add(this.testComparatorEccentricity);
            this.ribbonPageComparators.ItemLinks.Add(this.testButtonComparatorRepeatabilityABA);
            this.ribbonPageComparators.ItemLinks.Add(this.testButtonComparatorCalibrationCertificate);
            this.ribbonPageComparators.Name = "ribbonPageComparators";
            this.ribbonPageComparators.ShowCaptionButton = false;
            this.ribbonPageComparators.Text = "Comparator";

            // 
            // testPageCommands
            // 
            this.testPageCommands.ItemLinks.Add(this.internalCalibration);
            this.testPageCommands.ItemLinks.Add(this.testDoors);
            this.testPageCommands.ItemLinks.Add(this.testDeviceTemp);
            this.testPageCommands.Name = "testPageCommands";
            this.testPageCommands.ShowCaptionButton = false;
            this.testPageCommands.Text = "Commands";
            // 
            // testPageFireFox
            // 
            this.testPageFireFox.ItemLinks.Add(this.testFFSensor);
            this.testPageFireFox.ItemLinks.Add(this.testFFTerminal);
            this.testPageFireFox.Name = "testPageFireFox";
            this.testPageFireFox.ShowCaptionButton = false;
            this.testPageFireFox.Text = "Moisture Analyzer";
            // 
            // ModernTimesBase
            // 
            this.ModernTimesBase.ItemLinks.Add(this.ModernTimesPowerSupply);
            this.ModernTimesBase.ItemLinks.Add(this.ModernTimesUSB);
            this.ModernTimesBase.ItemLinks.Add(this.ModernTimesLEDStatusIndicator);
            this.ModernTimesBase.Name = "ModernTimesBase";
            this.ModernTimesBase.Text = "Base";
            // 
            // ModernTimesDrives
            // 
            this.ModernTimesDrives.ItemLinks.Add(this.ModernTimesRackDrive);
            this.ModernTimesDrives.ItemLinks.Add(this.ModernTimesTower);
            this.ModernTimesDrives.ItemLinks.Add(this.ModernTimesArm);
            this.ModernTimesDrives.Name = "ModernTimesDrives";
            this.ModernTimesDrives.Text = "Drives";
            // 
            // ModernTimesSensors
            // 
            this.ModernTimesSensors.ItemLinks.Add(this.ModernTimesRackDetection);
            this.ModernTimesSensors.ItemLinks.Add(this.ModernTimesBeakerDetection);
            this.ModernTimesSensors.ItemLinks.Add(this.ModernTimesSmartSensTowerLift);
            this.ModernTimesSensors.Name = "ModernTimesSensors";
            this.ModernTimesSensors.Text = "Sensors";
            // 
            // ModernTimesPeripherals
            // 
            this.ModernTimesPeripherals.ItemLinks.Add(this.ModernTimesStirrer);
            this.ModernTimesPeripherals.ItemLinks.Add(this.ModernTimesPump);
            this.ModernTimesPeripherals.Name = "ModernTimesPeripherals";
            this.ModernTimesPeripherals.Text = "Peripherals";
            // 
            // ModernTimesOptions
            // 
            this.ModernTimesOptions.ItemLinks.Add(this.ModernTimesCoverUp);
            this.ModernTimesOptions.ItemLinks.Add(this.ModernTimesBarCodeReader);
            this.ModernTimesOptions.ItemLinks.Add(this.ModernTimesRFIDReader);
            this.ModernTimesOptions.Name = "ModernTimesOptions";
            this.ModernTimesOptions.Text = "Options";
            // 
            // ModernTimesKF
            // 
            this.ModernTimesKF.ItemLinks.Add(this.ModernTimesOven);
            this.ModernTimesKF.ItemLinks.Add(this.ModernTimesGasFlow);
            this.ModernTimesKF.Name = "ModernTimesKF";
            this.ModernTimesKF.Text = "KF";
            // 
            // testPageTerminal
            // 
            this.testPageTerminal.ItemLinks.Add(this.testDaVinciTerminal);
            this.testPageTerminal.Name = "testPageTerminal";
            this.testPageTerminal.ShowCaptionButton = false;
            // 
            // toolsPage
            // 
            this.toolsPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.toolsPageConfiguration,
            this.toolsWeightSet,
            this.toolsPageAutoUpdate,
            this.toolsPageHoover
            });
            this.toolsPage.Name = "toolsPage";
            this.toolsPage.Text = "Tools";
            // 
            // toolsPageConfiguration
            // 
            this.toolsPageConfiguration.ItemLinks.Add(this.toolsDeviceInterface);
            this.toolsPageConfiguration.ItemLinks.Add(this.toolsDownloadData);
            this.toolsPageConfiguration.ItemLinks.Add(this.toolsLiveUpdate);
            this.toolsPageConfiguration.ItemLinks.Add(this.toolsLanguage);
            this.toolsPageConfiguration.ItemLinks.Add(this.toolsHistory);
            this.toolsPageConfiguration.ItemLinks.Add(this.toolsTestEquipment);
            this.toolsPageConfiguration.Name = "toolsPageConfiguration";
            this.toolsPageConfiguration.ShowCaptionButton = false;
            this.toolsPageConfiguration.Text = "Configuration";
            // 
            // toolsWeightSet
            // 
            this.toolsWeightSet.ItemLinks.Add(this.toolsTestWeightSet);
            this.toolsWeightSet.Name = "toolsWeightSet";
            // 
            // toolsPageAutoUpdate
            // 
            this.toolsPageAutoUpdate.ItemLinks.Add(this.toolAutoUpdatePackage);
            this.toolsPageAutoUpdate.Name = "toolsPageAutoUpdate";
            // 
            // toolsPageHoover
            // 
            this.toolsPageHoover.ItemLinks.Add(this.toolsHoover);
            this.toolsPageHoover.Name = "toolsPageHoover";

            // 
            // manualOperationsPage
            // 
            this.manualOperationsPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.manualOps});
            this.manualOperationsPage.Name = "manualOperationsPage";
            this.manualOperationsPage.Text = "Manual Operations";
            // 
            // manualOps
            // 
            this.manualOps.ItemLinks.Add(this.manualOpsPumpStir);
            this.manualOps.ItemLinks.Add(this.manualOpsMechanics);
            this.manualOps.ItemLinks.Add(this.manualOpsResetMechs);
            this.manualOps.ItemLinks.Add(this.ManualOpsOvenFan);
            this.manualOps.ItemLinks.Add(this.ManualOpsStopValve);
            this.manualOps.ItemLinks.Add(this.ManualOpsAirPump);
            this.manualOps.ItemLinks.Add(this.ManualOpsHeatingTube);
            this.manualOps.Name = "manualOps";
            this.manualOps.Text = "Manual Operations";
            // 
            // manualAdjustmentPage
            // 
            this.manualAdjustmentPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.AxisAdjustment});
            this.manualAdjustmentPage.Name = "manualAdjustmentPage";
            this.manualAdjustmentPage.Text = "Adjustment";
            // 
            // AxisAdjustment
            // 
            this.AxisAdjustment.ItemLinks.Add(this.AxisAdjustRackDriveArm);
            this.AxisAdjustment.ItemLinks.Add(this.AxisAdjustTower);
            this.AxisAdjustment.ItemLinks.Add(this.AdjustRotationPosition);
            this.AxisAdjustment.ItemLinks.Add(this.AdjustGasFlow);
            this.AxisAdjustment.Name = "AxisAdjustment";
            this.AxisAdjustment.Text = "Axis Adjustment";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.statusConnectBalance);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusLink);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusBalanceType, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusMode, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusUserLevel, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusConnect);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusConnection, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusCalibrationMotorDown);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusCalibrationMotorUp);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusDoorOpen);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusDoorOpenLeft);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusDoorOpenTop);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusDoorOpenRight);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusDoorClose);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusDeviceInterface, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusDownloadData);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 717);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonMain;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1712, 23);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(248, 96);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 13);
            this.labelControl1.TabIndex = 23;
            this.labelControl1.Text = "Command History";
            // 
            // tabContent
            // 
            this.tabContent.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InActiveTabPageHeader;
            this.tabContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabContent.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
            this.tabContent.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
            this.tabContent.Location = new System.Drawing.Point(0, 147);
            this.tabContent.Name = "tabContent";
            this.tabContent.SelectedTabPage = this.pageOutput;
            this.tabContent.Size = new System.Drawing.Size(1712, 570);
            this.tabContent.TabIndex = 3;
            this.tabContent.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageOutput,
            this.pageTerminal,
            this.pageModule,
            this.pageDeviceInterface});
            this.tabContent.CloseButtonClick += new EventHandler(this.TabContent_CloseButtonClick);
            // 
            // pageOutput
            // 
            this.pageOutput.Controls.Add(this.webBrowser1);
            this.pageOutput.Name = "pageOutput";
            this.pageOutput.ShowCloseButton = DevExpress.Utils.DefaultBoolean.False;
            this.pageOutput.Size = new System.Drawing.Size(1707, 545);
            this.pageOutput.Text = "Service Report";
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(1707, 545);
            this.webBrowser1.TabIndex = 1;
            // 
            // pageTerminal
            // 
            this.pageTerminal.Controls.Add(this.panelTerminal);
            this.pageTerminal.Name = "pageTerminal";
            this.pageTerminal.Size = new System.Drawing.Size(1707, 545);
            this.pageTerminal.Text = "Terminal";
            // 
            // panelTerminal
            // 
            this.panelTerminal.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelTerminal.Appearance.Options.UseBackColor = true;
            this.panelTerminal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTerminal.Location = new System.Drawing.Point(0, 0);
            this.panelTerminal.Name = "panelTerminal";
            this.panelTerminal.Size = new System.Drawing.Size(1707, 545);
            this.panelTerminal.TabIndex = 1;
            // 
            // pageModule
            // 
            this.pageModule.Controls.Add(this.panelModule);
            this.pageModule.Controls.Add(this.panelTitle);
            this.pageModule.Name = "pageModule";
            this.pageModule.Size = new System.Drawing.Size(1707, 545);
            this.pageModule.Text = "Module";
            // 
            // panelModule
            // 
            this.panelModule.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelModule.Appearance.Options.UseBackColor = true;
            this.panelModule.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelModule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelModule.Location = new System.Drawing.Point(0, 72);
            this.panelModule.Name = "panelModule";
            this.panelModule.Size = new System.Drawing.Size(1707, 473);
            this.panelModule.TabIndex = 0;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.panelTitle.Controls.Add(this.panelDiagnosticIcon);
            this.panelTitle.Controls.Add(this.labelTitle);

            this.panelTitle.Controls.Add(this.pictureTitle);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Padding = new System.Windows.Forms.Padding(8);
            this.panelTitle.Size = new System.Drawing.Size(1707, 72);
            this.panelTitle.TabIndex = 1;
            // 
            // panelDiagnosticIcon
            // 
            this.panelDiagnosticIcon.Appearance.BackColor = System.Drawing.Color.White;
            this.panelDiagnosticIcon.Appearance.BackColor2 = System.Drawing.Color.Silver;
            this.panelDiagnosticIcon.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelDiagnosticIcon.Appearance.Options.UseBackColor = true;
            this.panelDiagnosticIcon.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.panelDiagnosticIcon.Controls.Add(this.labelDiagnosticDevice);
            this.panelDiagnosticIcon.Controls.Add(this.pbIcon);
            this.panelDiagnosticIcon.Location = new System.Drawing.Point(440, 0);
            this.panelDiagnosticIcon.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelDiagnosticIcon.LookAndFeel.UseWindowsXPTheme = true;
            this.panelDiagnosticIcon.Name = "panelDiagnosticIcon";
            this.panelDiagnosticIcon.Padding = new System.Windows.Forms.Padding(4);
            this.panelDiagnosticIcon.Size = new System.Drawing.Size(125, 71);
            this.panelDiagnosticIcon.TabIndex = 56;
            this.panelDiagnosticIcon.Visible = false;
            // 
            // labelDiagnosticDevice
            // 
            this.labelDiagnosticDevice.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDiagnosticDevice.Appearance.Options.UseFont = true;
            this.labelDiagnosticDevice.Appearance.Options.UseTextOptions = true;
            this.labelDiagnosticDevice.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelDiagnosticDevice.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelDiagnosticDevice.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelDiagnosticDevice.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelDiagnosticDevice.Location = new System.Drawing.Point(12, 46);
            this.labelDiagnosticDevice.Name = "labelDiagnosticDevice";
            this.labelDiagnosticDevice.Size = new System.Drawing.Size(100, 18);
            this.labelDiagnosticDevice.TabIndex = 48;
            this.labelDiagnosticDevice.Text = "Tower A";
            // 
            // pbIcon
            // 
            this.pbIcon.BackColor = System.Drawing.Color.Transparent;
            this.pbIcon.Image = global::LARSII.Properties.Resources.Indicator_Gray_32x32;
            this.pbIcon.Location = new System.Drawing.Point(45, 7);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(32, 32);
            this.pbIcon.TabIndex = 47;
            this.pbIcon.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Appearance.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelTitle.Appearance.Options.UseFont = true;
            this.labelTitle.Appearance.Options.UseForeColor = true;
            this.labelTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelTitle.Location = new System.Drawing.Point(65, 17);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(1630, 37);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Module";
            // 
            // pictureTitle
            // 
            this.pictureTitle.EditValue = global::LARSII.Properties.Resources.Module_48x48;
            this.pictureTitle.Location = new System.Drawing.Point(11, 11);
            this.pictureTitle.Name = "pictureTitle";
            this.pictureTitle.Properties.AllowFocused = false;
            this.pictureTitle.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureTitle.Properties.Appearance.Options.UseBackColor = true;
            this.pictureTitle.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureTitle.Properties.ShowMenu = false;
            this.pictureTitle.Properties.ZoomAccelerationFactor = 1D;
            this.pictureTitle.Size = new System.Drawing.Size(48, 48);
            this.pictureTitle.TabIndex = 0;
            // 
            // pageDeviceInterface
            // 
            this.pageDeviceInterface.Controls.Add(this.panelDeviceInterface);
            this.pageDeviceInterface.Controls.Add(this.panelDeviceInterfaceTitle);
            this.pageDeviceInterface.Name = "pageDeviceInterface";
            this.pageDeviceInterface.Size = new System.Drawing.Size(1707, 545);
            this.pageDeviceInterface.Text = "Device Interface";
            // 
            // panelDeviceInterface
            // 
            this.panelDeviceInterface.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelDeviceInterface.Appearance.Options.UseBackColor = true;
            this.panelDeviceInterface.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDeviceInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDeviceInterface.Location = new System.Drawing.Point(0, 72);
            this.panelDeviceInterface.Name = "panelDeviceInterface";
            this.panelDeviceInterface.Size = new System.Drawing.Size(1707, 473);
            this.panelDeviceInterface.TabIndex = 3;
            // 
            // panelDeviceInterfaceTitle
            // 
            this.panelDeviceInterfaceTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.panelDeviceInterfaceTitle.Controls.Add(this.labelDeviceInterfaceTitle);
            this.panelDeviceInterfaceTitle.Controls.Add(this.pictureDeviceInterfaceTitle);
            this.panelDeviceInterfaceTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDeviceInterfaceTitle.Location = new System.Drawing.Point(0, 0);
            this.panelDeviceInterfaceTitle.Name = "panelDeviceInterfaceTitle";
            this.panelDeviceInterfaceTitle.Padding = new System.Windows.Forms.Padding(8);
            this.panelDeviceInterfaceTitle.Size = new System.Drawing.Size(1707, 72);
            this.panelDeviceInterfaceTitle.TabIndex = 2;
            // 
            // labelDeviceInterfaceTitle
            // 
            this.labelDeviceInterfaceTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDeviceInterfaceTitle.Appearance.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.labelDeviceInterfaceTitle.Appearance.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelDeviceInterfaceTitle.Appearance.Options.UseFont = true;
            this.labelDeviceInterfaceTitle.Appearance.Options.UseForeColor = true;
            this.labelDeviceInterfaceTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelDeviceInterfaceTitle.Location = new System.Drawing.Point(65, 17);
            this.labelDeviceInterfaceTitle.Name = "labelDeviceInterfaceTitle";
            this.labelDeviceInterfaceTitle.Size = new System.Drawing.Size(1630, 37);
            this.labelDeviceInterfaceTitle.TabIndex = 1;
            this.labelDeviceInterfaceTitle.Text = "Device Interface";
            // 
            // pictureDeviceInterfaceTitle
            // 
            this.pictureDeviceInterfaceTitle.EditValue = global::LARSII.Properties.Resources.Module_48x48;
            this.pictureDeviceInterfaceTitle.Location = new System.Drawing.Point(11, 11);
            this.pictureDeviceInterfaceTitle.Name = "pictureDeviceInterfaceTitle";
            this.pictureDeviceInterfaceTitle.Properties.AllowFocused = false;
            this.pictureDeviceInterfaceTitle.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureDeviceInterfaceTitle.Properties.Appearance.Options.UseBackColor = true;
            this.pictureDeviceInterfaceTitle.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureDeviceInterfaceTitle.Properties.ShowMenu = false;
            #endregion
        }

        #endregion
    }
}
