using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Management;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Ribbon;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Docking;

using PRIRONOR.Workflow;
using PRIRONOR.DevicePackage;


using DevExpress.XtraBars.Docking.Helpers;
using System.Messaging;


namespace LARSII
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LARSII.MainForm));
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.ribbonMain = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.mainMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.fileNew = new DevExpress.XtraBars.BarButtonItem();
            this.fileOpen = new DevExpress.XtraBars.BarButtonItem();
            this.fileSave = new DevExpress.XtraBars.BarButtonItem();
            this.fileSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.filePrint = new DevExpress.XtraBars.BarButtonItem();
            this.filePrintSetup = new DevExpress.XtraBars.BarButtonItem();
            this.fileExit = new DevExpress.XtraBars.BarButtonItem();
            this.smallIconCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.homePaste = new DevExpress.XtraBars.BarButtonItem();
            this.homeCopy = new DevExpress.XtraBars.BarButtonItem();
            this.homeConnect = new DevExpress.XtraBars.BarButtonItem();
            this.homeReadData = new DevExpress.XtraBars.BarButtonItem();
            this.homeProtectMode = new DevExpress.XtraBars.BarButtonItem();
            this.homeTerminal = new DevExpress.XtraBars.BarButtonItem();
            this.homeBalanceDisplay = new DevExpress.XtraBars.BarButtonItem();
            this.headerAbout = new DevExpress.XtraBars.BarButtonItem();
            this.headerHelp = new DevExpress.XtraBars.BarButtonItem();
            this.maintainBatteryExpDate = new DevExpress.XtraBars.BarButtonItem();
            this.maintainDefaultLanguage = new DevExpress.XtraBars.BarButtonItem();
            this.maintainLastServiceDate = new DevExpress.XtraBars.BarButtonItem();
            this.maintainNextServiceDate = new DevExpress.XtraBars.BarButtonItem();
            this.maintainServiceProvider = new DevExpress.XtraBars.BarButtonItem();
            this.dataClearTempCount = new DevExpress.XtraBars.BarButtonItem();
            this.dataClearWeightCount = new DevExpress.XtraBars.BarButtonItem();
            this.dataSerialNumber = new DevExpress.XtraBars.BarButtonItem();
            this.dataINR = new DevExpress.XtraBars.BarButtonItem();
            this.dataSystemNumbers = new DevExpress.XtraBars.BarButtonItem();
            this.dataCell = new DevExpress.XtraBars.BarButtonItem();
            this.dataTypeDefinition = new DevExpress.XtraBars.BarButtonItem();
            this.dataThermalOverload = new DevExpress.XtraBars.BarButtonItem();
            this.dataUnderloadLimit = new DevExpress.XtraBars.BarButtonItem();
            this.adjustEccentricity = new DevExpress.XtraBars.BarButtonItem();
            this.adjustStandard = new DevExpress.XtraBars.BarButtonItem();
            this.adjustSensitivityInternal = new DevExpress.XtraBars.BarButtonItem();
            this.adjustSensitivityExternal = new DevExpress.XtraBars.BarButtonItem();
            this.adjustSensor = new DevExpress.XtraBars.BarButtonItem();
            this.adjustFine = new DevExpress.XtraBars.BarButtonItem();
            this.adjustCombi = new DevExpress.XtraBars.BarButtonItem();
            this.testStandardEccentricity = new DevExpress.XtraBars.BarButtonItem();
            this.testSensitivity = new DevExpress.XtraBars.BarButtonItem();
            this.testLinearityAbsolute = new DevExpress.XtraBars.BarButtonItem();
            this.testLinearityDifferential = new DevExpress.XtraBars.BarButtonItem();
            this.testDeviceTemp = new DevExpress.XtraBars.BarButtonItem();
            this.testComparator = new DevExpress.XtraBars.BarButtonItem();
            this.testCalibrationMotorDown = new DevExpress.XtraBars.BarButtonItem();
            this.testDoorOpen = new DevExpress.XtraBars.BarButtonItem();
            this.testDoorOpenLeft = new DevExpress.XtraBars.BarButtonItem();
            this.testDoorOpenRight = new DevExpress.XtraBars.BarButtonItem();
            this.testMinWeighOffline = new DevExpress.XtraBars.BarButtonItem();
            this.testMinWeighOnline = new DevExpress.XtraBars.BarButtonItem();
            this.testTempCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.dataClearTempData = new DevExpress.XtraBars.BarButtonItem();
            this.toolsDeviceInterface = new DevExpress.XtraBars.BarButtonItem();
            this.toolsLiveUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.toolsHistory = new DevExpress.XtraBars.BarButtonItem();
            this.toolsTestEquipment = new DevExpress.XtraBars.BarButtonItem();
            this.statusLink = new DevExpress.XtraBars.BarStaticItem();
            this.statusBalanceType = new DevExpress.XtraBars.BarStaticItem();
            this.statusMode = new DevExpress.XtraBars.BarStaticItem();
            this.statusUserLevel = new DevExpress.XtraBars.BarStaticItem();
            this.statusConnect = new DevExpress.XtraBars.BarButtonItem();
            this.homeSwitchMode = new DevExpress.XtraBars.BarButtonItem();
            this.homeCut = new DevExpress.XtraBars.BarButtonItem();
            this.testLinearity = new DevExpress.XtraBars.BarSubItem();
            this.testMinWeigh = new DevExpress.XtraBars.BarSubItem();
            this.adjustSensitivity = new DevExpress.XtraBars.BarSubItem();
            this.dataClearCounters = new DevExpress.XtraBars.BarButtonItem();
            this.headerChangeUILevel = new DevExpress.XtraBars.BarSubItem();
            this.levelUIBasic = new DevExpress.XtraBars.BarButtonItem();
            this.levelUIStandard = new DevExpress.XtraBars.BarButtonItem();
            this.levelUIExpert = new DevExpress.XtraBars.BarButtonItem();
            this.workflowMainPCBExchange = new DevExpress.XtraBars.BarButtonItem();
            this.workflowTerminalPCBExchange = new DevExpress.XtraBars.BarButtonItem();
            this.workflowCellExchange = new DevExpress.XtraBars.BarButtonItem();
            this.workflowBatteryExchange = new DevExpress.XtraBars.BarButtonItem();
            this.workflowFirmwareUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.workflowPerformCheck = new DevExpress.XtraBars.BarButtonItem();
            this.workflowWriteServiceData = new DevExpress.XtraBars.BarButtonItem();
            this.workflowLevelSensorExchange = new DevExpress.XtraBars.BarButtonItem();
            this.workflowBugFix = new DevExpress.XtraBars.BarButtonItem();
            this.workflowDeviceRestoration = new DevExpress.XtraBars.BarButtonItem();
            this.workflowSaveConfig = new DevExpress.XtraBars.BarButtonItem();
            this.workflowDiagnostics = new DevExpress.XtraBars.BarButtonItem();
            this.maintainPasswordReset = new DevExpress.XtraBars.BarSubItem();
            this.maintainPassResetAdmin = new DevExpress.XtraBars.BarButtonItem();
            this.maintainPassResetTerminal = new DevExpress.XtraBars.BarButtonItem();
            this.maintainPassResetBridge = new DevExpress.XtraBars.BarButtonItem();
            this.maintainPassUserReset = new DevExpress.XtraBars.BarButtonItem();
            this.homeShowHistories = new DevExpress.XtraBars.BarSubItem();
            this.homeShowHistService = new DevExpress.XtraBars.BarButtonItem();
            this.homeShowHistUser = new DevExpress.XtraBars.BarButtonItem();
            this.homeShowHistTerminal = new DevExpress.XtraBars.BarButtonItem();
            this.homeShowHistBridge = new DevExpress.XtraBars.BarButtonItem();
            this.homeShowHistAdmin = new DevExpress.XtraBars.BarButtonItem();
            this.userTempAdjustHistoryment = new DevExpress.XtraBars.BarButtonItem();
            this.servicetempAdjusmentHistory = new DevExpress.XtraBars.BarButtonItem();
            this.userTempTestHistory = new DevExpress.XtraBars.BarButtonItem();
            this.serviceHistory = new DevExpress.XtraBars.BarButtonItem();
            this.maintainUserData = new DevExpress.XtraBars.BarSubItem();
            this.maintainUserDataRestore = new DevExpress.XtraBars.BarButtonItem();
            this.maintainUserDataBackup = new DevExpress.XtraBars.BarButtonItem();
            this.toolsLanguage = new DevExpress.XtraBars.BarSubItem();
            this.toolsLanguageEnglish = new DevExpress.XtraBars.BarButtonItem();
            this.toolsLanguageDeutsch = new DevExpress.XtraBars.BarButtonItem();
            this.toolsLanguageFrancais = new DevExpress.XtraBars.BarButtonItem();
            this.toolsLanguageEspanol = new DevExpress.XtraBars.BarButtonItem();
            this.statusCalibrationMotorDown = new DevExpress.XtraBars.BarButtonItem();
            this.statusDoorOpen = new DevExpress.XtraBars.BarButtonItem();
            this.statusDoorOpenLeft = new DevExpress.XtraBars.BarButtonItem();
            this.statusDoorOpenRight = new DevExpress.XtraBars.BarButtonItem();
            this.statusDeviceInterface = new DevExpress.XtraBars.BarButtonItem();
            this.statusDownloadData = new DevExpress.XtraBars.BarButtonItem();
            this.statusConnection = new DevExpress.XtraBars.BarStaticItem();
            this.dataSelectableCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.dataUnits = new DevExpress.XtraBars.BarSubItem();
            this.dataUnit1 = new DevExpress.XtraBars.BarButtonItem();
            this.dataUnit2 = new DevExpress.XtraBars.BarButtonItem();
            this.adjustLinearity = new DevExpress.XtraBars.BarSubItem();
            this.linearization3Pt = new DevExpress.XtraBars.BarButtonItem();
            this.linearization5Pt = new DevExpress.XtraBars.BarButtonItem();
            this.generalLinearization = new DevExpress.XtraBars.BarButtonItem();
            this.adjustLin3PtInternal = new DevExpress.XtraBars.BarButtonItem();
            this.adjustLin3PtExternal = new DevExpress.XtraBars.BarButtonItem();
            this.adjustLin5PtExternal = new DevExpress.XtraBars.BarButtonItem();
            this.dataServiceIcon = new DevExpress.XtraBars.BarButtonItem();
            this.testInternalWeightDialog = new DevExpress.XtraBars.BarButtonItem();
            this.maintainServiceInterval = new DevExpress.XtraBars.BarButtonItem();
            this.toolsDownloadData = new DevExpress.XtraBars.BarButtonItem();
            this.dataProductConfiguration = new DevExpress.XtraBars.BarButtonItem();
            this.dataTolerances = new DevExpress.XtraBars.BarButtonItem();
            this.maintainEnterComment = new DevExpress.XtraBars.BarButtonItem();
            this.writeServiceData = new DevExpress.XtraBars.BarButtonItem();
            this.maintainLoadFirmware = new DevExpress.XtraBars.BarSubItem();
            this.maintainLoadBalanceSoftware = new DevExpress.XtraBars.BarButtonItem();
            this.maintainLoadTerminalSoftware = new DevExpress.XtraBars.BarButtonItem();
            this.maintainLoadLV12Software = new DevExpress.XtraBars.BarButtonItem();
            this.maintainLaunchELoader = new DevExpress.XtraBars.BarButtonItem();
            this.testCalibrationMotorUp = new DevExpress.XtraBars.BarButtonItem();
            this.statusCalibrationMotorUp = new DevExpress.XtraBars.BarButtonItem();
            this.testDoorClose = new DevExpress.XtraBars.BarButtonItem();
            this.statusDoorClose = new DevExpress.XtraBars.BarButtonItem();
            this.statusConnectBalance = new DevExpress.XtraBars.BarButtonItem();
            this.testWeighComRepeatability = new DevExpress.XtraBars.BarButtonItem();
            this.testButtonComparatorRepeatabilityABA = new DevExpress.XtraBars.BarButtonItem();
            this.testComparatorEccentricity = new DevExpress.XtraBars.BarButtonItem();
            this.testButtonEccentricity = new DevExpress.XtraBars.BarButtonItem();
            this.internalRepeatability = new DevExpress.XtraBars.BarButtonItem();
            this.testRepeatability = new DevExpress.XtraBars.BarButtonItem();
            this.adjustTemperatureCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.internalCalibration = new DevExpress.XtraBars.BarSubItem();
            this.testDoors = new DevExpress.XtraBars.BarSubItem();
            this.testDoorOpenTop = new DevExpress.XtraBars.BarButtonItem();
            this.testFFSensor = new DevExpress.XtraBars.BarSubItem();
            this.testHeaterTest = new DevExpress.XtraBars.BarButtonItem();
            this.fanTest = new DevExpress.XtraBars.BarButtonItem();
            this.testFFTerminal = new DevExpress.XtraBars.BarSubItem();
            this.touchCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.buzzerTest = new DevExpress.XtraBars.BarButtonItem();
            this.screenTest = new DevExpress.XtraBars.BarButtonItem();
            this.backlightTest = new DevExpress.XtraBars.BarButtonItem();
            this.massStorageTest = new DevExpress.XtraBars.BarButtonItem();
            this.toolsTestWeightSet = new DevExpress.XtraBars.BarButtonItem();
            this.testUSP41 = new DevExpress.XtraBars.BarSubItem();
            this.testUspOnline = new DevExpress.XtraBars.BarButtonItem();
            this.testUspOffline = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesPowerSupply = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesUSB = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesLEDStatusIndicator = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesRackDrive = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesTower = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesArm = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesRackDetection = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesBeakerDetection = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesSmartSensTowerLift = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesStirrer = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesPump = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesCoverUp = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesBarCodeReader = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesRFIDReader = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesDiagnostics = new DevExpress.XtraBars.BarButtonItem();
            this.manualOpsPumpStir = new DevExpress.XtraBars.BarButtonItem();
            this.manualOpsMechanics = new DevExpress.XtraBars.BarButtonItem();
            this.manualOpsResetMechs = new DevExpress.XtraBars.BarButtonItem();
            this.dataEraseData = new DevExpress.XtraBars.BarButtonItem();
            this.dataBalanceFilterSettings = new DevExpress.XtraBars.BarSubItem();
            this.dataBalanceFilterSettingsOnline = new DevExpress.XtraBars.BarButtonItem();
            this.dataBalanceFilterSettingsOffline = new DevExpress.XtraBars.BarButtonItem();
            this.AxisAdjustRackDriveArm = new DevExpress.XtraBars.BarButtonItem();
            this.AxisAdjustTower = new DevExpress.XtraBars.BarButtonItem();
            this.testButtonComparatorCalibrationCertificate = new DevExpress.XtraBars.BarButtonItem();
            this.adjustLinCalHyst = new DevExpress.XtraBars.BarSubItem();
            this.adjustLinCalHyst3Pt = new DevExpress.XtraBars.BarButtonItem();
            this.adjustLinCalHyst5Pt = new DevExpress.XtraBars.BarButtonItem();
            this.adjustLinCal = new DevExpress.XtraBars.BarSubItem();
            this.adjustLinCal3Pt = new DevExpress.XtraBars.BarButtonItem();
            this.adjustLinCal5Pt = new DevExpress.XtraBars.BarButtonItem();
            this.dataESD = new DevExpress.XtraBars.BarButtonItem();
            this.adjustZero = new DevExpress.XtraBars.BarButtonItem();
            this.toolsScreenshot = new DevExpress.XtraBars.BarButtonItem();
            this.GalileoTest = new DevExpress.XtraBars.BarButtonItem();
            this.adjustSensitivityCopy = new DevExpress.XtraBars.BarSubItem();
            this.adjustSensitivityInternalCopy = new DevExpress.XtraBars.BarButtonItem();
            this.adjustSensitivityExternalCopy = new DevExpress.XtraBars.BarButtonItem();
            this.homeDisconnect = new DevExpress.XtraBars.BarButtonItem();
            this.maintainEnableGWP = new DevExpress.XtraBars.BarButtonItem();
            this.dataManageCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.dataManageToleranceProfile = new DevExpress.XtraBars.BarButtonItem();
            this.MaintainCreatePasswordKey = new DevExpress.XtraBars.BarButtonItem();
            this.dataServiceProfile = new DevExpress.XtraBars.BarSubItem();
            this.dataPrepareForCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.dataSetWeighingSettings = new DevExpress.XtraBars.BarButtonItem();
            this.adjustLevelSensitivity = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesOven = new DevExpress.XtraBars.BarButtonItem();
            this.ModernTimesGasFlow = new DevExpress.XtraBars.BarButtonItem();
            this.ManualOpsOvenFan = new DevExpress.XtraBars.BarButtonItem();
            this.ManualOpsStopValve = new DevExpress.XtraBars.BarButtonItem();
            this.ManualOpsAirPump = new DevExpress.XtraBars.BarButtonItem();
            this.ManualOpsHeatingTube = new DevExpress.XtraBars.BarButtonItem();
            this.testTerminalDisplayBacklight = new DevExpress.XtraBars.BarButtonItem();
            this.testTerminalDisplayTestImage = new DevExpress.XtraBars.BarButtonItem();
            this.testTerminalSound = new DevExpress.XtraBars.BarButtonItem();
            this.testTerminalHardkeyLEDs = new DevExpress.XtraBars.BarButtonItem();
            this.testTerminalStatusLEDs = new DevExpress.XtraBars.BarButtonItem();
            this.testDaVinciTerminal = new DevExpress.XtraBars.BarSubItem();
            this.AdjustRotationPosition = new DevExpress.XtraBars.BarButtonItem();
            this.AdjustGasFlow = new DevExpress.XtraBars.BarButtonItem();
            this.DSMtest = new DevExpress.XtraBars.BarButtonItem();
            this.maintainAutoUpdatePkg = new DevExpress.XtraBars.BarButtonItem();
            this.testRepeatabilityMenu = new DevExpress.XtraBars.BarSubItem();
            this.testRepeatabilityStandard = new DevExpress.XtraBars.BarButtonItem();
            this.testRepeatabilityLowLoad = new DevExpress.XtraBars.BarButtonItem();
            this.dataBalanceSettingsReport = new DevExpress.XtraBars.BarButtonItem();
            this.toolAutoUpdatePackage = new DevExpress.XtraBars.BarButtonItem();
            this.testButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.adjustHeightStop = new DevExpress.XtraBars.BarButtonItem();
            this.toolsHoover = new DevExpress.XtraBars.BarButtonItem();
            this.statusDoorOpenTop = new DevExpress.XtraBars.BarButtonItem();
            this.largeIconCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.homePage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.homePageClipboard = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.homePageDevice = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.DebugDSMTest = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.workflowPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.workflowPageTasks = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.maintainPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.maintainPageModify = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.maintainPageAddOns = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.dataPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.dataPageModify = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.dataPageAnalyzer = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.dataToleranceProfileBlock = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.adjustPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.adjustPageTasks = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.testPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.testPageTasks = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.testPageMinWeigh = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.testPageUSP41 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageComparators = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.testPageCommands = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.testPageFireFox = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ModernTimesBase = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ModernTimesDrives = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ModernTimesSensors = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ModernTimesPeripherals = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ModernTimesOptions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ModernTimesKF = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.testPageTerminal = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.toolsPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.toolsPageConfiguration = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.toolsWeightSet = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.toolsPageAutoUpdate = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.toolsPageHoover = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.manualOperationsPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.manualOps = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.manualAdjustmentPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.AxisAdjustment = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tabContent = new DevExpress.XtraTab.XtraTabControl();
            this.pageOutput = new DevExpress.XtraTab.XtraTabPage();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.pageTerminal = new DevExpress.XtraTab.XtraTabPage();
            this.panelTerminal = new DevExpress.XtraEditors.PanelControl();
            this.pageModule = new DevExpress.XtraTab.XtraTabPage();
            this.panelModule = new DevExpress.XtraEditors.PanelControl();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.panelDiagnosticIcon = new DevExpress.XtraEditors.PanelControl();
            this.labelDiagnosticDevice = new DevExpress.XtraEditors.LabelControl();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.pictureTitle = new DevExpress.XtraEditors.PictureEdit();
            this.pageDeviceInterface = new DevExpress.XtraTab.XtraTabPage();
            this.panelDeviceInterface = new DevExpress.XtraEditors.PanelControl();
            this.panelDeviceInterfaceTitle = new System.Windows.Forms.Panel();
            this.labelDeviceInterfaceTitle = new DevExpress.XtraEditors.LabelControl();
            this.pictureDeviceInterfaceTitle = new DevExpress.XtraEditors.PictureEdit();
            this.mainDockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.workflowPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.panelWorkflowList = new DevExpress.XtraEditors.XtraScrollableControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.messageQueue1 = new System.Messaging.MessageQueue();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallIconCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeIconCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabContent)).BeginInit();
            this.tabContent.SuspendLayout();
            this.pageOutput.SuspendLayout();
            this.pageTerminal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTerminal)).BeginInit();
            this.pageModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelModule)).BeginInit();
            this.panelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDiagnosticIcon)).BeginInit();
            this.panelDiagnosticIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTitle.Properties)).BeginInit();
            this.pageDeviceInterface.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDeviceInterface)).BeginInit();
            this.panelDeviceInterfaceTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDeviceInterfaceTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainDockManager)).BeginInit();
            this.workflowPanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.EnableBonusSkins = true;
            this.defaultLookAndFeel.LookAndFeel.SkinMaskColor = System.Drawing.SystemColors.Highlight;
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Office 2007 Blue";
            // 
            // ribbonMain
            // 
            this.ribbonMain.ApplicationButtonDropDownControl = this.mainMenu;
            this.ribbonMain.ApplicationIcon = global::LARSII.Properties.Resources.LARSII_Orb;
            this.ribbonMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ribbonMain.BackgroundImage")));
            this.ribbonMain.ExpandCollapseItem.Id = 0;
            this.ribbonMain.Images = this.smallIconCollection;
            this.ribbonMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonMain.ExpandCollapseItem,
            this.homePaste,
            this.homeCopy,
            this.homeConnect,
            this.homeReadData,
            this.homeProtectMode,
            this.homeTerminal,
            this.homeBalanceDisplay,
            this.headerAbout,
            this.headerHelp,
            this.fileNew,
            this.fileSave,
            this.filePrint,
            this.maintainBatteryExpDate,
            this.maintainDefaultLanguage,
            this.maintainLastServiceDate,
            this.maintainNextServiceDate,
            this.maintainServiceProvider,
            this.dataClearTempCount,
            this.dataClearWeightCount,
            this.dataSerialNumber,
            this.dataINR,
            this.dataSystemNumbers,
            this.dataCell,
            this.dataTypeDefinition,
            this.dataThermalOverload,
            this.dataUnderloadLimit,
            this.adjustEccentricity,
            this.adjustStandard,
            this.adjustSensitivityInternal,
            this.adjustSensitivityExternal,
            this.adjustSensor,
            this.adjustFine,
            this.adjustCombi,
            this.testStandardEccentricity,
            this.testSensitivity,
            this.testLinearityAbsolute,
            this.testLinearityDifferential,
            this.testDeviceTemp,
            this.testComparator,
            this.testCalibrationMotorDown,
            this.testDoorOpen,
            this.testDoorOpenLeft,
            this.testDoorOpenRight,
            this.testMinWeighOffline,
            this.testMinWeighOnline,
            this.testTempCalibration,
            this.dataClearTempData,
            this.toolsDeviceInterface,
            this.toolsLiveUpdate,
            this.toolsHistory,
            this.toolsTestEquipment,
            this.statusLink,
            this.statusBalanceType,
            this.statusMode,
            this.statusUserLevel,
            this.statusConnect,
            this.fileSaveAs,
            this.filePrintSetup,
            this.fileExit,
            this.homeSwitchMode,
            this.homeCut,
            this.testLinearity,
            this.testMinWeigh,
            this.adjustSensitivity,
            this.dataClearCounters,
            this.headerChangeUILevel,
            this.levelUIBasic,
            this.levelUIStandard,
            this.levelUIExpert,
            this.workflowMainPCBExchange,
            this.workflowTerminalPCBExchange,
            this.workflowCellExchange,
            this.workflowBatteryExchange,
            this.workflowFirmwareUpdate,
            this.workflowPerformCheck,
            this.workflowWriteServiceData,
            this.workflowLevelSensorExchange,
            this.workflowBugFix,
            this.workflowDeviceRestoration,
            this.workflowSaveConfig,
            this.workflowDiagnostics,
            this.maintainPasswordReset,
            this.maintainPassResetAdmin,
            this.maintainPassResetTerminal,
            this.maintainPassResetBridge,
            this.homeShowHistories,
            this.homeShowHistService,
            this.homeShowHistUser,
            this.homeShowHistTerminal,
            this.homeShowHistBridge,
            this.homeShowHistAdmin,
            this.maintainUserData,
            this.maintainUserDataRestore,
            this.maintainUserDataBackup,
            this.toolsLanguage,
            this.toolsLanguageEnglish,
            this.toolsLanguageDeutsch,
            this.toolsLanguageFrancais,
            this.toolsLanguageEspanol,
            this.statusCalibrationMotorDown,
            this.statusDoorOpen,
            this.statusDoorOpenLeft,
            this.statusDoorOpenRight,
            this.statusDeviceInterface,
            this.statusDownloadData,
            this.statusConnection,
            this.dataSelectableCalibration,
            this.dataUnits,
            this.dataUnit1,
            this.dataUnit2,
            this.adjustLinearity,
            this.linearization3Pt,
            this.linearization5Pt,
            this.generalLinearization,
            this.dataServiceIcon,
            this.testInternalWeightDialog,
            this.maintainServiceInterval,
            this.toolsDownloadData,
            this.dataProductConfiguration,
            this.dataTolerances,
            this.maintainEnterComment,
            this.writeServiceData,
            this.maintainLoadFirmware,
            this.maintainLoadBalanceSoftware,
            this.maintainLoadTerminalSoftware,
            this.maintainLoadLV12Software,
            this.maintainLaunchELoader,
            this.maintainPassUserReset,
            this.testCalibrationMotorUp,
            this.statusCalibrationMotorUp,
            this.testDoorClose,
            this.statusDoorClose,
            this.fileOpen,
            this.statusConnectBalance,
            this.testWeighComRepeatability,
            this.testButtonComparatorRepeatabilityABA,
            this.testComparatorEccentricity,
            this.testButtonEccentricity,
            this.internalRepeatability,
            this.testRepeatability,
            this.adjustTemperatureCalibration,
            this.userTempAdjustHistoryment,
            this.servicetempAdjusmentHistory,
            this.userTempTestHistory,
            this.internalCalibration,
            this.testDoors,
            this.testFFSensor,
            this.testFFTerminal,
            this.testHeaterTest,
            this.fanTest,
            this.touchCalibration,
            this.buzzerTest,
            this.screenTest,
            this.backlightTest,
            this.massStorageTest,
            this.toolsTestWeightSet,
            this.testUSP41,
            this.testUspOnline,
            this.testUspOffline,
            this.ModernTimesPowerSupply,
            this.ModernTimesUSB,
            this.ModernTimesLEDStatusIndicator,
            this.ModernTimesRackDrive,
            this.barButtonItem5,
            this.barButtonItem6,
            this.ModernTimesTower,
            this.ModernTimesArm,
            this.ModernTimesRackDetection,
            this.ModernTimesBeakerDetection,
            this.ModernTimesSmartSensTowerLift,
            this.ModernTimesStirrer,
            this.ModernTimesPump,
            this.ModernTimesCoverUp,
            this.ModernTimesBarCodeReader,
            this.ModernTimesRFIDReader,
            this.ModernTimesDiagnostics,
            this.manualOpsPumpStir,
            this.manualOpsMechanics,
            this.manualOpsResetMechs,
            this.dataEraseData,
            this.dataBalanceFilterSettings,
            this.dataBalanceFilterSettingsOnline,
            this.dataBalanceFilterSettingsOffline,
            this.AxisAdjustRackDriveArm,
            this.AxisAdjustTower,
            this.testButtonComparatorCalibrationCertificate,
            this.adjustLinCalHyst,
            this.adjustLinCalHyst3Pt,
            this.adjustLinCalHyst5Pt,
            this.adjustLinCal,
            this.adjustLinCal3Pt,
            this.adjustLinCal5Pt,
            this.dataESD,
            this.adjustZero,
            this.toolsScreenshot,
            this.GalileoTest,
            this.adjustSensitivityCopy,
            this.adjustSensitivityInternalCopy,
            this.adjustSensitivityExternalCopy,
            this.homeDisconnect,
            this.maintainEnableGWP,
            this.adjustLin3PtInternal,
            this.adjustLin3PtExternal,
            this.adjustLin5PtExternal,
            this.dataManageCalibration,
            this.dataManageToleranceProfile,
            this.serviceHistory,
            this.MaintainCreatePasswordKey,
            this.dataServiceProfile,
            this.dataPrepareForCalibration,
            this.dataSetWeighingSettings,
            this.adjustLevelSensitivity,
            this.ModernTimesOven,
            this.ModernTimesGasFlow,
            this.ManualOpsOvenFan,
            this.ManualOpsStopValve,
            this.ManualOpsAirPump,
            this.ManualOpsHeatingTube,
            this.testTerminalDisplayBacklight,
            this.testTerminalDisplayTestImage,
            this.testTerminalSound,
            this.testTerminalHardkeyLEDs,
            this.testTerminalStatusLEDs,
            this.testDaVinciTerminal,
            this.AdjustRotationPosition,
            this.AdjustGasFlow,
            this.DSMtest,
            this.maintainAutoUpdatePkg,
            this.testRepeatabilityMenu,
            this.testRepeatabilityStandard,
            this.testRepeatabilityLowLoad,
            this.dataBalanceSettingsReport,
            this.toolAutoUpdatePackage,
            this.testButtonItem1,
            this.adjustHeightStop,
            this.toolsHoover,
            this.statusDoorOpenTop,
            this.testDoorOpenTop});
            this.ribbonMain.LargeImages = this.largeIconCollection;
            this.ribbonMain.Location = new System.Drawing.Point(0, 0);
            this.ribbonMain.MaxItemId = 378;
            this.ribbonMain.Name = "ribbonMain";
            this.ribbonMain.PageHeaderItemLinks.Add(this.headerChangeUILevel);
            this.ribbonMain.PageHeaderItemLinks.Add(this.headerHelp);
            this.ribbonMain.PageHeaderItemLinks.Add(this.headerAbout);
            this.ribbonMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homePage,
            this.workflowPage,
            this.maintainPage,
            this.dataPage,
            this.adjustPage,
            this.testPage,
            this.toolsPage,
            this.manualOperationsPage,
            this.manualAdjustmentPage});
            this.ribbonMain.QuickToolbarItemLinks.Add(this.fileNew);
            this.ribbonMain.QuickToolbarItemLinks.Add(this.fileOpen);
            this.ribbonMain.QuickToolbarItemLinks.Add(this.fileSave);
            this.ribbonMain.QuickToolbarItemLinks.Add(this.filePrint);
            this.ribbonMain.Size = new System.Drawing.Size(1712, 147);
            this.ribbonMain.StatusBar = this.ribbonStatusBar1;
            this.ribbonMain.Paint += new System.Windows.Forms.PaintEventHandler(this.RibbonMain_Paint);
            // 
            // mainMenu
            // 
            this.mainMenu.ItemLinks.Add(this.fileNew);
            this.mainMenu.ItemLinks.Add(this.fileOpen);
            this.mainMenu.ItemLinks.Add(this.fileSave, true);
            this.mainMenu.ItemLinks.Add(this.fileSaveAs);
            this.mainMenu.ItemLinks.Add(this.filePrint, true);
            this.mainMenu.ItemLinks.Add(this.filePrintSetup);
            this.mainMenu.ItemLinks.Add(this.fileExit, true);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Ribbon = this.ribbonMain;
            // 
            // fileNew
            // 
            this.fileNew.Caption = "New";
            this.fileNew.Description = "Creates new session";
            this.fileNew.Id = 12;
            this.fileNew.ImageIndex = 14;
            this.fileNew.LargeImageIndex = 14;
            this.fileNew.Name = "fileNew";
            this.fileNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FileNew_ItemClick);
            // 
            // fileOpen
            // 
            this.fileOpen.Caption = "Open...";
            this.fileOpen.Description = "Open a saved service report";
            this.fileOpen.Id = 164;
            this.fileOpen.ImageIndex = 15;
            this.fileOpen.LargeImageIndex = 15;
            this.fileOpen.Name = "fileOpen";
            this.fileOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FileOpen_ItemClick);
            // 
            // fileSave
            // 
            this.fileSave.Caption = "Save";
            this.fileSave.Description = "Save current session";
            this.fileSave.Id = 14;
            this.fileSave.ImageIndex = 20;
            this.fileSave.LargeImageIndex = 20;
            this.fileSave.Name = "fileSave";
            this.fileSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FileSave_ItemClick);
            // 
            // fileSaveAs
            // 
            this.fileSaveAs.Caption = "Save As";
            this.fileSaveAs.Description = "Save current session using different name";
            this.fileSaveAs.Id = 68;
            this.fileSaveAs.ImageIndex = 21;
            this.fileSaveAs.LargeImageIndex = 21;
            this.fileSaveAs.Name = "fileSaveAs";
            this.fileSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FileSaveAs_ItemClick);
            // 
            // filePrint
            // 
            this.filePrint.Caption = "Print";
            this.filePrint.Description = "Print output";
            this.filePrint.Id = 15;
            this.filePrint.ImageIndex = 17;
            this.filePrint.LargeImageIndex = 17;
            this.filePrint.Name = "filePrint";
            this.filePrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FilePrint_ItemClick);
            // 
            // filePrintSetup
            // 
            this.filePrintSetup.Caption = "Print Setup";
            this.filePrintSetup.Description = "Change printer preferences";
            this.filePrintSetup.Id = 69;
            this.filePrintSetup.ImageIndex = 18;
            this.filePrintSetup.LargeImageIndex = 18;
            this.filePrintSetup.Name = "filePrintSetup";
            this.filePrintSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FilePrintSetup_ItemClick);
            // 
            // fileExit
            // 
            this.fileExit.Caption = "Exit";
            this.fileExit.Description = "Quit LARS II application";
            this.fileExit.Id = 71;
            this.fileExit.ImageIndex = 12;
            this.fileExit.LargeImageIndex = 12;
            this.fileExit.Name = "fileExit";
            this.fileExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FileExit_ItemClick);
            // 
            // smallIconCollection
            // 
            this.smallIconCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallIconCollection.ImageStream")));
            this.smallIconCollection.Images.SetKeyName(117, "IM_Barcode_16x16.png");
            this.smallIconCollection.Images.SetKeyName(118, "IM_Diagnostics_16x16.png");
            this.smallIconCollection.Images.SetKeyName(119, "IM_BeakerDetection_16x16.png");
            this.smallIconCollection.Images.SetKeyName(120, "IM_LED_16x16.png");
            this.smallIconCollection.Images.SetKeyName(121, "IM_PowerSupply_16x16.png");
            this.smallIconCollection.Images.SetKeyName(122, "IM_Rfid_16x16.png");
            this.smallIconCollection.Images.SetKeyName(123, "IM_Smartsens_16x16.png");
            this.smallIconCollection.Images.SetKeyName(124, "IM_Stirrer_16x16.png");
            this.smallIconCollection.Images.SetKeyName(125, "IM_USB_16x16.png");
            this.smallIconCollection.Images.SetKeyName(126, "IM_Tower_16x16.png");
            this.smallIconCollection.Images.SetKeyName(127, "IM_Arm_16x16.png");
            this.smallIconCollection.Images.SetKeyName(128, "IM_CoverUp_16x16.png");
            this.smallIconCollection.Images.SetKeyName(129, "IM_Pump_16x16.png");
            this.smallIconCollection.Images.SetKeyName(130, "IM_RackDetection_16x16.png");
            this.smallIconCollection.Images.SetKeyName(131, "IM_RackDrive_16x16.png");
            this.smallIconCollection.Images.SetKeyName(132, "Data_Delete_16x16.png");
            this.smallIconCollection.Images.SetKeyName(133, "IM_RackDriveAdj_16x16.png");
            this.smallIconCollection.Images.SetKeyName(134, "IM_TowerAdj_16x16.png");
            this.smallIconCollection.Images.SetKeyName(135, "Document_Certificate_16x16.png");
            this.smallIconCollection.Images.SetKeyName(136, "window_warning_16x16.png");
            this.smallIconCollection.Images.SetKeyName(137, "EsdSettings_16x16a.png");
            this.smallIconCollection.Images.SetKeyName(138, "galileo_service_16.png");
            this.smallIconCollection.Images.SetKeyName(139, "branch_delete.ico");
            this.smallIconCollection.Images.SetKeyName(140, "Calibration.png");
            this.smallIconCollection.Images.SetKeyName(141, "Calibration_1.png");
            this.smallIconCollection.Images.SetKeyName(142, "GWP Approved.png");
            this.smallIconCollection.Images.SetKeyName(143, "Tolerance Profile.png");
            this.smallIconCollection.Images.SetKeyName(144, "Tolerance Profile_1.png");
            this.smallIconCollection.Images.SetKeyName(146, "Test_Door_Open_Right_16x16.png");
            this.smallIconCollection.Images.SetKeyName(147, "LV11_16x16.png");
            this.smallIconCollection.Images.SetKeyName(148, "air-pump-16.png");
            this.smallIconCollection.Images.SetKeyName(149, "fan-16.png");
            this.smallIconCollection.Images.SetKeyName(150, "gas-flow-16.png");
            this.smallIconCollection.Images.SetKeyName(151, "heating-tube-16.png");
            this.smallIconCollection.Images.SetKeyName(152, "oven-16.png");
            this.smallIconCollection.Images.SetKeyName(153, "stop-valve-16.png");
            this.smallIconCollection.Images.SetKeyName(154, "gas-flow-adjust-16.png");
            this.smallIconCollection.Images.SetKeyName(155, "RotationPosition_16.png");
            this.smallIconCollection.Images.SetKeyName(156, "AutoUpdatePackage_16x16.png");
            this.smallIconCollection.Images.SetKeyName(157, "top-door-16.png");
            this.smallIconCollection.Images.SetKeyName(158, "PasswordCreate_16x16.png");
            // 
            // homePaste
            // 
            this.homePaste.Caption = "Paste";
            this.homePaste.Id = 0;
            this.homePaste.ImageIndex = 16;
            this.homePaste.LargeImageIndex = 16;
            this.homePaste.Name = "homePaste";
            this.homePaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomePaste_ItemClick);
            // 
            // homeCopy
            // 
            this.homeCopy.Caption = "Copy";
            this.homeCopy.Id = 2;
            this.homeCopy.ImageIndex = 4;
            this.homeCopy.LargeImageIndex = 4;
            this.homeCopy.Name = "homeCopy";
            this.homeCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeCopy_ItemClick);
            // 
            // homeConnect
            // 
            this.homeConnect.Caption = "Connect";
            this.homeConnect.Id = 3;
            this.homeConnect.ImageIndex = 0;
            this.homeConnect.LargeImageIndex = 0;
            this.homeConnect.Name = "homeConnect";
            this.homeConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeConnect_ItemClick);
            // 
            // homeReadData
            // 
            this.homeReadData.Caption = "Read Data";
            this.homeReadData.Id = 4;
            this.homeReadData.ImageIndex = 9;
            this.homeReadData.LargeImageIndex = 9;
            this.homeReadData.Name = "homeReadData";
            this.homeReadData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeReadData_ItemClick);
            // 
            // homeProtectMode
            // 
            this.homeProtectMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.homeProtectMode.Caption = "Protect Service Menu";
            this.homeProtectMode.Id = 7;
            this.homeProtectMode.ImageIndex = 25;
            this.homeProtectMode.LargeImageIndex = 25;
            this.homeProtectMode.Name = "homeProtectMode";
            this.homeProtectMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeProtectMode_ItemClick);
            // 
            // homeTerminal
            // 
            this.homeTerminal.Caption = "Terminal";
            this.homeTerminal.Id = 8;
            this.homeTerminal.ImageIndex = 27;
            this.homeTerminal.LargeImageIndex = 27;
            this.homeTerminal.Name = "homeTerminal";
            this.homeTerminal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeTerminal_ItemClick);
            // 
            // homeBalanceDisplay
            //
            this.homeBalanceDisplay.Caption = "Balance Display";
            this.homeBalanceDisplay.Id = 9;
            this.homeBalanceDisplay.ImageIndex = 28;
            this.homeBalanceDisplay.LargeImageIndex = 28;
            this.homeBalanceDisplay.Name = "homeBalanceDisplay";
            this.homeBalanceDisplay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeBalanceDisplay_ItemClick);
            // 
            // headerAbout
            // 
            this.headerAbout.Caption = "About";
            this.headerAbout.Id = 10;
            this.headerAbout.ImageIndex = 1;
            this.headerAbout.LargeImageIndex = 1;
            this.headerAbout.Name = "headerAbout";
            this.headerAbout.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.headerAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HeaderAbout_ItemClick);
            // 
            // headerHelp
            // 
            this.headerHelp.Caption = "Help";
            this.headerHelp.Id = 11;
            this.headerHelp.ImageIndex = 30;
            this.headerHelp.LargeImageIndex = 30;
            this.headerHelp.Name = "headerHelp";
            this.headerHelp.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.headerHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HeaderHelp_ItemClick);
            // 
            // maintainBatteryExpDate
            // 
            this.maintainBatteryExpDate.Caption = "Battery Exp. Date";
            this.maintainBatteryExpDate.Id = 17;
            this.maintainBatteryExpDate.ImageIndex = 34;
            this.maintainBatteryExpDate.LargeImageIndex = 34;
            this.maintainBatteryExpDate.Name = "maintainBatteryExpDate";
            this.maintainBatteryExpDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MaintainBatteryExpDate_ItemClick);
            // 
            // maintainDefaultLanguage
            // 
            this.maintainDefaultLanguage.Caption = "Default Language";
            this.maintainDefaultLanguage.Id = 18;
            this.maintainDefaultLanguage.ImageIndex = 42;
            this.maintainDefaultLanguage.LargeImageIndex = 42;
            this.maintainDefaultLanguage.Name = "maintainDefaultLanguage";
            this.maintainDefaultLanguage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MaintainDefaultLanguage_ItemClick);
            // 
            // maintainLastServiceDate
            // 
            this.maintainLastServiceDate.Caption = "Last Service Date";
            this.maintainLastServiceDate.Id = 19;
            this.maintainLastServiceDate.ImageIndex = 36;
            this.maintainLastServiceDate.LargeImageIndex = 36;
            this.maintainLastServiceDate.Name = "maintainLastServiceDate";
            this.maintainLastServiceDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MaintainLastServiceDate_ItemClick);
            // 
            // maintainNextServiceDate
            // 
            this.maintainNextServiceDate.Caption = "Next Service Date";
            this.maintainNextServiceDate.Id = 20;
            this.maintainNextServiceDate.ImageIndex = 35;
            this.maintainNextServiceDate.LargeImageIndex = 35;
            this.maintainNextServiceDate.Name = "maintainNextServiceDate";
            this.maintainNextServiceDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MaintainNextServiceDate_ItemClick);
            // 
            // maintainServiceProvider
            // 
            this.maintainServiceProvider.Caption = "Service Provider";
            this.maintainServiceProvider.Id = 21;
            this.maintainServiceProvider.ImageIndex = 38;
            this.maintainServiceProvider.LargeImageIndex = 38;
            this.maintainServiceProvider.Name = "maintainServiceProvider";
            this.maintainServiceProvider.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MaintainServiceProvider_ItemClick);
            // 
            // dataClearTempCount
            // 
            this.dataClearTempCount.Caption = "Clear Temp. Cal. Count";
            this.dataClearTempCount.Id = 25;
            this.dataClearTempCount.ImageIndex = 53;
            this.dataClearTempCount.LargeImageIndex = 53;
            this.dataClearTempCount.Name = "dataClearTempCount";
            this.dataClearTempCount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataClearTempCount_ItemClick);
            // 
            // dataClearWeightCount
            // 
            this.dataClearWeightCount.Caption = "Clear Weight Cal. Count";
            this.dataClearWeightCount.Id = 26;
            this.dataClearWeightCount.ImageIndex = 54;
            this.dataClearWeightCount.LargeImageIndex = 54;
            this.dataClearWeightCount.Name = "dataClearWeightCount";
            this.dataClearWeightCount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataClearWeightCount_ItemClick);
            // 
            // dataSerialNumber
            // 
            this.dataSerialNumber.Caption = "Serial Number";
            this.dataSerialNumber.Id = 27;
            this.dataSerialNumber.ImageIndex = 46;
            this.dataSerialNumber.LargeImageIndex = 46;
            this.dataSerialNumber.Name = "dataSerialNumber";
            this.dataSerialNumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataSerialNumber_ItemClick);
            // 
            // dataINR
            // 
            this.dataINR.Caption = "INR";
            this.dataINR.Id = 28;
            this.dataINR.ImageIndex = 51;
            this.dataINR.LargeImageIndex = 51;
            this.dataINR.Name = "dataINR";
            this.dataINR.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataINR_ItemClick);
            // 
            // dataSystemNumbers
            // 
            this.dataSystemNumbers.Caption = "System Numbers";
            this.dataSystemNumbers.Id = 29;
            this.dataSystemNumbers.ImageIndex = 50;
            this.dataSystemNumbers.LargeImageIndex = 50;
            this.dataSystemNumbers.Name = "dataSystemNumbers";
            this.dataSystemNumbers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataSystemNumbers_ItemClick);
            // 
            // dataCell
            // 
            this.dataCell.Caption = "Cell Data";
            this.dataCell.Id = 30;
            this.dataCell.ImageIndex = 48;
            this.dataCell.LargeImageIndex = 48;
            this.dataCell.Name = "dataCell";
            this.dataCell.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataCell_ItemClick);
            // 
            // dataTypeDefinition
            // 
            this.dataTypeDefinition.Caption = "Type Definition";
            this.dataTypeDefinition.Id = 31;
            this.dataTypeDefinition.ImageIndex = 47;
            this.dataTypeDefinition.LargeImageIndex = 47;
            this.dataTypeDefinition.Name = "dataTypeDefinition";
            this.dataTypeDefinition.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataTypeDefinition_ItemClick);
            // 
            // dataThermalOverload
            // 
            this.dataThermalOverload.Caption = "Thermal Overload";
            this.dataThermalOverload.Id = 32;
            this.dataThermalOverload.ImageIndex = 56;
            this.dataThermalOverload.LargeImageIndex = 56;
            this.dataThermalOverload.Name = "dataThermalOverload";
            this.dataThermalOverload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataThermalOverload_ItemClick);
            // 
            // dataUnderloadLimit
            // 
            this.dataUnderloadLimit.Caption = "Underload Limit";
            this.dataUnderloadLimit.Id = 33;
            this.dataUnderloadLimit.ImageIndex = 55;
            this.dataUnderloadLimit.LargeImageIndex = 55;
            this.dataUnderloadLimit.Name = "dataUnderloadLimit";
            this.dataUnderloadLimit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataUnderloadLimit_ItemClick);
            // 
            // adjustEccentricity
            // 
            this.adjustEccentricity.Caption = "Eccentricity";
            this.adjustEccentricity.Id = 34;
            this.adjustEccentricity.ImageIndex = 69;
            this.adjustEccentricity.LargeImageIndex = 69;
            this.adjustEccentricity.Name = "adjustEccentricity";
            this.adjustEccentricity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AdjustEccentricity_ItemClick);
            // 
            // adjustStandard
            // 
            this.adjustStandard.Caption = "Standard Adjustment";
            this.adjustStandard.Id = 36;
            this.adjustStandard.ImageIndex = 2;
            this.adjustStandard.LargeImageIndex = 2;
            this.adjustStandard.Name = "adjustStandard";
            this.adjustStandard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AdjustStandard_ItemClick);
            // 
            // adjustSensitivityInternal
            // 
            this.adjustSensitivityInternal.Caption = "Internal";
            this.adjustSensitivityInternal.Id = 37;
            this.adjustSensitivityInternal.ImageIndex = 75;
            this.adjustSensitivityInternal.LargeImageIndex = 75;
            this.adjustSensitivityInternal.Name = "adjustSensitivityInternal";
            this.adjustSensitivityInternal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AdjustSensitivityInternal_ItemClick);
            // 
            // adjustSensitivityExternal
            // 
            this.adjustSensitivityExternal.Caption = "External";
            this.adjustSensitivityExternal.Id = 38;
            this.adjustSensitivityExternal.ImageIndex = 76;
            this.adjustSensitivityExternal.LargeImageIndex = 76;
            this.adjustSensitivityExternal.Name = "adjustSensitivityExternal";
            this.adjustSensitivityExternal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AdjustSensitivityExternal_ItemClick);
            // 
            // adjustSensor
            // 
            this.adjustSensor.Caption = "Inclination Sensor";
            this.adjustSensor.Id = 39;
            this.adjustSensor.ImageIndex = 73;
            this.adjustSensor.LargeImageIndex = 73;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}
