/*
 * Main ribbon window of the application. The constructor sets up the designer controls, applies
 * stored settings and language, builds the workflow page, and creates the terminal module with its
 * separate host window. The terminal module is shown either docked on the pageTerminal tab or
 * inside terminalForm, and FloatTerminal is the single place that moves it between the two. The
 * constructor must create terminalModule and terminalForm before it calls FloatTerminal, because
 * that method uses both without null checks. RestoreWindow reapplies the saved window state, size
 * and position, and IsOnScreen tests a form's top-left corner against every screen's working area.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Remoting;
using System.Security.Policy;
using System.Security.Principal;
using System.Timers;
using System.Windows.Forms;
using System.Xml.XPath;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;


// DevPackage
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Task;

// Using Lars Core
using PRIRONOR.Lars.Core.Tests;

// Using Workflow
using PRIRONOR.Workflow;

// Using LARSII
using LARSII.Modules;
using System.Threading;
using System.Windows.Forms.VisualStyles;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using inMotionService;
using LARSII.Language;

namespace LARSII
{
	public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
	{

		#region General Members

		/// <summary>
		/// Serial port name held as a compile-time constant, so any code that uses it gets the same
		/// value and cannot change it at run time.
		/// </summary>
		private const string DefaultCOMPort = "COM1";
		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread unless SynchronizingObject is
		/// set, so a handler that touches form controls has to marshal to the UI thread with Invoke
		/// or BeginInvoke.
		/// </summary>
		private System.Timers.Timer reconnectTimer = new System.Timers.Timer();
		private bool reconnectDeviceRequired = false;
		private bool readOnlyMode;
		private bool resetServiceReport;
		private bool restartAfterESD;
		private string origHeader;
		private string origFooter;
		/// <summary>
		/// Flags keyed by string. Dictionary.Add throws on a duplicate key, while the indexer
		/// setter overwrites the existing entry, so code that records the same key twice must use
		/// the indexer.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, bool> availableModule = new System.Collections.Generic.Dictionary<string, bool>();
		/// <summary>
		/// Starts as an empty string rather than null, so comparisons and string methods on it need
		/// no null check before the first real value is stored.
		/// </summary>
		private string lastGroup = string.Empty;

		/// <summary>
		/// Cleared to null in the constructor before the terminal is first placed, so code reading
		/// it must allow for no module having been shown yet.
		/// </summary>
		private System.Windows.Forms.Control lastModuleShown;
		#endregion General members

		#region Device interface module

		private LARSII.Modules.DeviceInterface deviceInterfaceModule;

		#endregion Device interface module

		#region Terminal module

		private LARSII.Modules.Terminal terminalModule;
		private TerminalForm terminalForm;

		#endregion Terminal module

		#region Balancedisaply members

		private LARSII.Modules.BalanceDisplay balanceDisplayModule;

		#endregion Balancedisaply members

		#region Workflow members
		/// <summary>
		/// Created at construction, so the list is never null, even before the workflow page is
		/// filled.
		/// </summary>
		private System.Collections.Generic.List<PRIRONOR.Workflow.WorkflowItem> workflowItems = new System.Collections.Generic.List<PRIRONOR.Workflow.WorkflowItem>();
		/// <summary>
		/// Filled in the constructor from LanguageHelper.GetLanguagesXML before FillLanguageItems
		/// runs, so the language menu entries can be built from it.
		/// </summary>
		private System.Collections.ArrayList languageXMLs;
		private string moduleTitle;
		private PRIRONOR.Workflow.WorkflowList workflowList;
		private PRIRONOR.Workflow.WorkflowTask currentTask;
		private bool workflowaddedtoservicereport = false;
		private bool workflowCallEloader = false;
		private bool workflowIsActive = false;
		private bool allowTerminalSpy = false;
		private bool allowEditTolerances = false;
		/// <summary>
		/// Same threading rule as the other System.Timers.Timer fields: Elapsed handlers run off
		/// the UI thread unless a SynchronizingObject is assigned.
		/// </summary>
		private System.Timers.Timer minweighstarttimer = new System.Timers.Timer();
		private string SelectedFunction = string.Empty;
		private PRIRONOR.DevicePackage.Task.ExecuteCommand command;
		private bool MinWeighOrUSPAvailable = false;
		#endregion Workflow members

		// Galileo members

		private PRIRONOR.Lars.Core.Tests.Galileo GalileoInstance = PRIRONOR.Lars.Core.Tests.Galileo.Instance;

		/// <summary>
		/// Another System.Timers.Timer, created at field initialisation, so it exists before the
		/// constructor body runs. Whatever interval and handler it gets are set elsewhere.
		/// </summary>
		private System.Timers.Timer screenshottimer = new System.Timers.Timer(); 

		private System.Timers.Timer galileoTimer;

		private PRIRONOR.DevicePackage.Task.ExecuteCommand daVinciServiceModeCheck;
		private System.Timers.Timer switchModeTimer;
		private bool calMotorDownIsRunning = false;
		/// <summary>
		/// Win32 user32 call that brings the window with the given handle to the foreground. The
		/// second argument states whether the switch behaves like an Alt+Tab switch.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

		private bool writeonce = false;
		private System.Timers.Timer balanceDisplayStartTimer;

		#region Designer members

		/// <summary>
		/// Container for designer-created components. Every designer field below stays null until
		/// InitializeComponent runs, which is why the constructor calls it before touching any
		/// control.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbonMain;
		private DevExpress.XtraBars.Ribbon.RibbonPage homePage;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup homePageClipboard;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
		private DevExpress.XtraBars.BarButtonItem homePaste;
		private DevExpress.XtraBars.BarButtonItem homeCopy;
		private DevExpress.Utils.ImageCollection smallIconCollection;
		private DevExpress.Utils.ImageCollection largeIconCollection;
		private DevExpress.XtraBars.BarButtonItem homeConnect;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup homePageDevice;
		private DevExpress.XtraBars.BarButtonItem homeReadData;
		private DevExpress.XtraBars.BarButtonItem homeProtectMode;
		private DevExpress.XtraBars.BarButtonItem homeTerminal;
		private DevExpress.XtraBars.BarButtonItem homeBalanceDisplay;
		private DevExpress.XtraBars.Ribbon.RibbonPage workflowPage;
		private DevExpress.XtraBars.Ribbon.RibbonPage maintainPage;
		private DevExpress.XtraBars.Ribbon.RibbonPage dataPage;
		private DevExpress.XtraBars.Ribbon.RibbonPage adjustPage;
		private DevExpress.XtraBars.Ribbon.RibbonPage testPage;
		private DevExpress.XtraBars.BarButtonItem headerAbout;
		private DevExpress.XtraBars.BarButtonItem headerHelp;
		private DevExpress.XtraBars.BarButtonItem fileNew;
		private DevExpress.XtraBars.BarButtonItem fileSave;
		private DevExpress.XtraBars.BarButtonItem filePrint;
		private DevExpress.XtraBars.BarButtonItem maintainBatteryExpDate;
		private DevExpress.XtraBars.BarButtonItem maintainDefaultLanguage;
		private DevExpress.XtraBars.BarButtonItem maintainLastServiceDate;
		private DevExpress.XtraBars.BarButtonItem maintainNextServiceDate;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup maintainPageModify;
		private DevExpress.XtraBars.BarButtonItem maintainServiceProvider;
		private DevExpress.XtraBars.BarButtonItem dataClearTempCount;
		private DevExpress.XtraBars.BarButtonItem dataClearWeightCount;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup maintainPageAddOns;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraBars.BarButtonItem dataSerialNumber;
		private DevExpress.XtraBars.BarButtonItem dataINR;
		private DevExpress.XtraBars.BarButtonItem dataSystemNumbers;
		private DevExpress.XtraBars.BarButtonItem dataCell;
		private DevExpress.XtraBars.BarButtonItem dataTypeDefinition;
		private DevExpress.XtraBars.BarButtonItem dataThermalOverload;
		private DevExpress.XtraBars.BarButtonItem dataUnderloadLimit;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup dataPageModify;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup dataPageAnalyzer;
		private DevExpress.XtraBars.BarButtonItem adjustEccentricity;
		private DevExpress.XtraBars.BarButtonItem adjustStandard;
		private DevExpress.XtraBars.BarButtonItem adjustSensitivityInternal;
		private DevExpress.XtraBars.BarButtonItem adjustSensitivityExternal;
		private DevExpress.XtraBars.BarButtonItem adjustSensor;
		private DevExpress.XtraBars.BarButtonItem adjustFine;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup adjustPageTasks;
		private DevExpress.XtraBars.BarButtonItem adjustCombi;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup testPageTasks;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup testPageMinWeigh;
		private DevExpress.XtraBars.BarButtonItem testSensitivity;
		private DevExpress.XtraBars.BarButtonItem testLinearityAbsolute;
		private DevExpress.XtraBars.BarButtonItem testLinearityDifferential;
		private DevExpress.XtraBars.BarButtonItem testDeviceTemp;
		private DevExpress.XtraBars.BarButtonItem testComparator;
		private DevExpress.XtraBars.BarButtonItem testCalibrationMotorDown;
		private DevExpress.XtraBars.BarButtonItem testDoorOpen;
		private DevExpress.XtraBars.BarButtonItem testDoorOpenLeft;
		private DevExpress.XtraBars.BarButtonItem testDoorOpenRight;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup testPageCommands;
		private DevExpress.XtraBars.BarButtonItem testMinWeighOffline;
		private DevExpress.XtraBars.BarButtonItem testMinWeighOnline;
		private DevExpress.XtraBars.BarButtonItem testTempCalibration;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup testPageFireFox;
		private DevExpress.XtraBars.BarButtonItem dataClearTempData;
		private DevExpress.XtraBars.Ribbon.RibbonPage toolsPage;
		private DevExpress.XtraBars.BarButtonItem toolsDeviceInterface;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup toolsPageConfiguration;
		private DevExpress.XtraBars.BarButtonItem toolsLiveUpdate;
		private DevExpress.XtraBars.BarButtonItem toolsHistory;
		private DevExpress.XtraBars.BarButtonItem toolsTestEquipment;
		private DevExpress.XtraBars.BarStaticItem statusLink;
		private DevExpress.XtraBars.BarStaticItem statusBalanceType;
		private DevExpress.XtraBars.BarStaticItem statusMode;
		private DevExpress.XtraBars.BarStaticItem statusUserLevel;
		private DevExpress.XtraBars.BarButtonItem statusConnect;
		private DevExpress.XtraBars.Ribbon.ApplicationMenu mainMenu;
		private DevExpress.XtraBars.BarButtonItem fileSaveAs;
		private DevExpress.XtraBars.BarButtonItem filePrintSetup;
		private DevExpress.XtraBars.BarButtonItem fileExit;
		private DevExpress.XtraBars.BarButtonItem homeSwitchMode;
		private DevExpress.XtraBars.BarButtonItem homeCut;
		private DevExpress.XtraBars.BarSubItem testLinearity;
		private DevExpress.XtraBars.BarSubItem testMinWeigh;
		private DevExpress.XtraBars.BarSubItem adjustSensitivity;
		private DevExpress.XtraBars.BarButtonItem dataClearCounters;
		private DevExpress.XtraBars.BarButtonItem levelUIBasic;
		private DevExpress.XtraBars.BarButtonItem levelUIStandard;
		private DevExpress.XtraBars.BarButtonItem levelUIExpert;
		private DevExpress.XtraBars.BarButtonItem workflowMainPCBExchange;
		private DevExpress.XtraBars.BarButtonItem workflowTerminalPCBExchange;
		private DevExpress.XtraBars.BarButtonItem workflowCellExchange;
		private DevExpress.XtraBars.BarButtonItem workflowBatteryExchange;
		private DevExpress.XtraBars.BarButtonItem workflowFirmwareUpdate;
		private DevExpress.XtraBars.BarButtonItem workflowPerformCheck;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup workflowPageTasks;
		private DevExpress.XtraBars.BarButtonItem workflowWriteServiceData;
		private DevExpress.XtraBars.BarButtonItem workflowLevelSensorExchange;
		private DevExpress.XtraBars.BarButtonItem workflowBugFix;
		private DevExpress.XtraBars.BarButtonItem workflowDeviceRestoration;
		private DevExpress.XtraBars.BarButtonItem workflowSaveConfig;
		private DevExpress.XtraBars.BarButtonItem workflowDiagnostics;
		private DevExpress.XtraBars.BarSubItem maintainPasswordReset;
		private DevExpress.XtraBars.BarButtonItem maintainPassResetAdmin;
		private DevExpress.XtraBars.BarButtonItem maintainPassResetTerminal;
		private DevExpress.XtraBars.BarButtonItem maintainPassResetBridge;
		private DevExpress.XtraBars.BarSubItem homeShowHistories;
		private DevExpress.XtraBars.BarButtonItem homeShowHistService;
		private DevExpress.XtraBars.BarButtonItem homeShowHistUser;
		private DevExpress.XtraBars.BarButtonItem homeShowHistTerminal;
		private DevExpress.XtraBars.BarButtonItem homeShowHistBridge;
		private DevExpress.XtraBars.BarButtonItem homeShowHistAdmin;
		private DevExpress.XtraBars.BarSubItem maintainUserData;
		private DevExpress.XtraBars.BarButtonItem maintainUserDataRestore;
		private DevExpress.XtraBars.BarButtonItem maintainUserDataBackup;
		private DevExpress.XtraBars.BarSubItem toolsLanguage;
		private DevExpress.XtraBars.BarButtonItem toolsLanguageEnglish;
		private DevExpress.XtraBars.BarButtonItem toolsLanguageDeutsch;
		private DevExpress.XtraBars.BarButtonItem toolsLanguageFrancais;
		private DevExpress.XtraBars.BarButtonItem toolsLanguageEspanol;
		private DevExpress.XtraBars.BarButtonItem statusCalibrationMotorDown;
		private DevExpress.XtraBars.BarButtonItem statusDoorOpen;
		private DevExpress.XtraBars.BarButtonItem statusDoorOpenLeft;
		private DevExpress.XtraBars.BarButtonItem statusDoorOpenRight;
		private DevExpress.XtraBars.BarButtonItem statusDeviceInterface;
		private DevExpress.XtraBars.BarButtonItem statusDownloadData;
		private DevExpress.XtraBars.BarSubItem headerChangeUILevel;
		private DevExpress.XtraTab.XtraTabControl tabContent;
		private DevExpress.XtraTab.XtraTabPage pageOutput;
		private DevExpress.XtraTab.XtraTabPage pageTerminal;
		private DevExpress.XtraEditors.PanelControl panelTerminal;
		private DevExpress.XtraTab.XtraTabPage pageModule;
		private DevExpress.XtraEditors.PanelControl panelModule;
		private System.Windows.Forms.Panel panelTitle;
		private DevExpress.XtraEditors.LabelControl labelTitle;
		private DevExpress.XtraEditors.PictureEdit pictureTitle;
		private DevExpress.XtraBars.BarStaticItem statusConnection;
		private DevExpress.XtraBars.BarButtonItem dataSelectableCalibration;
		private DevExpress.XtraBars.BarSubItem dataUnits;
		private DevExpress.XtraBars.BarButtonItem dataUnit1;
		private DevExpress.XtraBars.BarButtonItem dataUnit2;
		private System.Windows.Forms.WebBrowser webBrowser1;
		private DevExpress.XtraBars.BarSubItem adjustLinearity;
		private DevExpress.XtraBars.BarButtonItem linearization3Pt;
		private DevExpress.XtraBars.BarButtonItem linearization5Pt;
		private DevExpress.XtraBars.BarButtonItem generalLinearization;
		private DevExpress.XtraBars.BarButtonItem dataServiceIcon;
		private DevExpress.XtraBars.BarButtonItem testInternalWeightDialog;
		private DevExpress.XtraBars.BarButtonItem maintainServiceInterval;
		private DevExpress.XtraBars.BarButtonItem toolsDownloadData;
		private DevExpress.XtraBars.Docking.DockManager mainDockManager;
		private DevExpress.XtraBars.Docking.DockPanel workflowPanel;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
		private DevExpress.XtraEditors.XtraScrollableControl panelWorkflowList;
		private DevExpress.XtraBars.BarButtonItem dataProductConfiguration;
		private DevExpress.XtraBars.BarButtonItem dataTolerances;
		private DevExpress.XtraBars.BarButtonItem maintainEnterComment;
		private DevExpress.XtraBars.BarButtonItem writeServiceData;
		private DevExpress.XtraBars.BarSubItem maintainLoadFirmware;
		private DevExpress.XtraBars.BarButtonItem maintainLoadBalanceSoftware;
		private DevExpress.XtraBars.BarButtonItem maintainLoadTerminalSoftware;
		private DevExpress.XtraBars.BarButtonItem maintainLoadLV12Software;
		private DevExpress.XtraBars.BarButtonItem maintainLaunchELoader;
		private DevExpress.XtraBars.BarButtonItem maintainPassUserReset;
		private DevExpress.XtraTab.XtraTabPage pageDeviceInterface;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.PictureEdit pictureEdit1;
		private DevExpress.XtraEditors.PanelControl panelDeviceInterface;
		private System.Windows.Forms.Panel panelDeviceInterfaceTitle;
		private DevExpress.XtraEditors.LabelControl labelDeviceInterfaceTitle;
		private DevExpress.XtraEditors.PictureEdit pictureDeviceInterfaceTitle;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.PictureEdit pictureEdit2;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.PictureEdit pictureEdit3;
		private DevExpress.XtraBars.BarButtonItem testCalibrationMotorUp;
		private DevExpress.XtraBars.BarButtonItem statusCalibrationMotorUp;
		private DevExpress.XtraBars.BarButtonItem testDoorClose;
		private DevExpress.XtraBars.BarButtonItem statusDoorClose;
		private DevExpress.XtraBars.BarButtonItem fileOpen;
		private DevExpress.XtraBars.BarButtonItem statusConnectBalance;
		private DevExpress.XtraBars.BarButtonItem testStandardEccentricity;
		private DevExpress.XtraBars.BarButtonItem testWeighComRepeatability;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageComparators;
		private DevExpress.XtraBars.BarButtonItem testButtonComparatorRepeatabilityABA;
		private DevExpress.XtraBars.BarButtonItem testComparatorEccentricity;
		private DevExpress.XtraBars.BarButtonItem testButtonEccentricity;
		private DevExpress.XtraBars.BarButtonItem internalRepeatability;
		private DevExpress.XtraBars.BarButtonItem testRepeatability;
		private DevExpress.XtraBars.BarButtonItem adjustTemperatureCalibration;
		private DevExpress.XtraBars.BarButtonItem userTempAdjustHistoryment;
		private DevExpress.XtraBars.BarButtonItem servicetempAdjusmentHistory;
		private DevExpress.XtraBars.BarButtonItem userTempTestHistory;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
		private DevExpress.XtraBars.BarSubItem internalCalibration;
		private DevExpress.XtraBars.BarSubItem testDoors;
		private DevExpress.XtraBars.BarSubItem testFFSensor;
		private DevExpress.XtraBars.BarSubItem testFFTerminal;
		private DevExpress.XtraBars.BarButtonItem testHeaterTest;
		private DevExpress.XtraBars.BarButtonItem fanTest;
		private DevExpress.XtraBars.BarButtonItem touchCalibration;
		private DevExpress.XtraBars.BarButtonItem buzzerTest;
		private DevExpress.XtraBars.BarButtonItem screenTest;
		private DevExpress.XtraBars.BarButtonItem backlightTest;
		private DevExpress.XtraBars.BarButtonItem massStorageTest;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup testPageUSP41;
		private DevExpress.XtraBars.BarButtonItem toolsTestWeightSet;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup toolsWeightSet;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup toolsPageAutoUpdate;
		private DevExpress.XtraBars.BarSubItem testUSP41;
		private DevExpress.XtraBars.BarButtonItem testUspOnline;
		private DevExpress.XtraBars.BarButtonItem testUspOffline;
		private DevExpress.XtraBars.BarButtonItem ModernTimesPowerSupply;
		private DevExpress.XtraBars.BarButtonItem ModernTimesUSB;
		private DevExpress.XtraBars.BarButtonItem ModernTimesLEDStatusIndicator;
		private DevExpress.XtraBars.BarButtonItem ModernTimesRackDrive;
		private DevExpress.XtraBars.BarButtonItem barButtonItem5;
		private DevExpress.XtraBars.BarButtonItem barButtonItem6;
		private DevExpress.XtraBars.BarButtonItem ModernTimesTower;
		private DevExpress.XtraBars.BarButtonItem ModernTimesArm;
		private DevExpress.XtraBars.BarButtonItem ModernTimesRackDetection;
		private DevExpress.XtraBars.BarButtonItem ModernTimesBeakerDetection;
		private DevExpress.XtraBars.BarButtonItem ModernTimesSmartSensTowerLift;
		private DevExpress.XtraBars.BarButtonItem ModernTimesStirrer;
		private DevExpress.XtraBars.BarButtonItem ModernTimesPump;
		private DevExpress.XtraBars.BarButtonItem ModernTimesCoverUp;
		private DevExpress.XtraBars.BarButtonItem ModernTimesBarCodeReader;
		private DevExpress.XtraBars.BarButtonItem ModernTimesRFIDReader;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ModernTimesBase;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ModernTimesDrives;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ModernTimesSensors;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ModernTimesPeripherals;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ModernTimesOptions;
		private DevExpress.XtraBars.BarButtonItem ModernTimesDiagnostics;
		private DevExpress.XtraEditors.PanelControl panelDiagnosticIcon;
		private DevExpress.XtraEditors.LabelControl labelDiagnosticDevice;
		private System.Windows.Forms.PictureBox pbIcon;
		private DevExpress.XtraBars.Ribbon.RibbonPage manualOperationsPage;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup manualOps;
		private DevExpress.XtraBars.BarButtonItem manualOpsPumpStir;
		private DevExpress.XtraBars.BarButtonItem manualOpsMechanics;
		private DevExpress.XtraBars.BarButtonItem manualOpsResetMechs;
		private DevExpress.XtraBars.BarButtonItem dataEraseData;
		private DevExpress.XtraBars.BarSubItem dataBalanceFilterSettings;
		private DevExpress.XtraBars.BarButtonItem dataBalanceFilterSettingsOnline;
		private DevExpress.XtraBars.BarButtonItem dataBalanceFilterSettingsOffline;
		private DevExpress.XtraBars.Ribbon.RibbonPage manualAdjustmentPage;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup AxisAdjustment;
		private DevExpress.XtraBars.BarButtonItem AxisAdjustRackDriveArm;
		private DevExpress.XtraBars.BarButtonItem AxisAdjustTower;
		private DevExpress.XtraBars.BarButtonItem testButtonComparatorCalibrationCertificate;
		private DevExpress.XtraBars.BarSubItem adjustLinCalHyst;
		private DevExpress.XtraBars.BarButtonItem adjustLinCalHyst3Pt;
		private DevExpress.XtraBars.BarButtonItem adjustLinCalHyst5Pt;
		private DevExpress.XtraBars.BarSubItem adjustLinCal;
		private DevExpress.XtraBars.BarButtonItem adjustLinCal3Pt;
		private DevExpress.XtraBars.BarButtonItem adjustLinCal5Pt;
		private DevExpress.XtraBars.BarButtonItem dataESD;
		private DevExpress.XtraBars.BarButtonItem adjustZero;
		private DevExpress.XtraBars.BarButtonItem toolsScreenshot;
		private System.Messaging.MessageQueue messageQueue1;
		private DevExpress.XtraBars.BarButtonItem GalileoTest;
		private DevExpress.XtraBars.BarSubItem adjustSensitivityCopy;
		private DevExpress.XtraBars.BarButtonItem adjustSensitivityInternalCopy;
		private DevExpress.XtraBars.BarButtonItem adjustSensitivityExternalCopy;
		private DevExpress.XtraBars.BarButtonItem homeDisconnect;
		private DevExpress.XtraBars.BarButtonItem maintainEnableGWP;
		private DevExpress.XtraBars.BarButtonItem adjustLin3PtInternal;
		private DevExpress.XtraBars.BarButtonItem adjustLin3PtExternal;
		private DevExpress.XtraBars.BarButtonItem adjustLin5PtExternal;
		private DevExpress.XtraBars.BarButtonItem dataManageCalibration;
		private DevExpress.XtraBars.BarButtonItem dataManageToleranceProfile;
		private DevExpress.XtraBars.BarButtonItem serviceHistory;
		private DevExpress.XtraBars.BarButtonItem MaintainCreatePasswordKey;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup dataToleranceProfileBlock;
		private DevExpress.XtraBars.BarSubItem dataServiceProfile;
		private DevExpress.XtraBars.BarButtonItem dataPrepareForCalibration;
		private DevExpress.XtraBars.BarButtonItem dataSetWeighingSettings;
		private DevExpress.XtraBars.BarButtonItem adjustLevelSensitivity;
		private DevExpress.XtraBars.BarButtonItem ModernTimesOven;
		private DevExpress.XtraBars.BarButtonItem ModernTimesGasFlow;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ModernTimesKF;
		private DevExpress.XtraBars.BarButtonItem ManualOpsOvenFan;
		private DevExpress.XtraBars.BarButtonItem ManualOpsStopValve;
		private DevExpress.XtraBars.BarButtonItem ManualOpsAirPump;
		private DevExpress.XtraBars.BarButtonItem ManualOpsHeatingTube;
		private DevExpress.XtraBars.BarButtonItem testTerminalDisplayBacklight;
		private DevExpress.XtraBars.BarButtonItem testTerminalDisplayTestImage;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup testPageTerminal;
		private DevExpress.XtraBars.BarButtonItem testTerminalSound;
		private DevExpress.XtraBars.BarButtonItem testTerminalHardkeyLEDs;
		private DevExpress.XtraBars.BarButtonItem testTerminalStatusLEDs;
		private DevExpress.XtraBars.BarSubItem testDaVinciTerminal;
		private DevExpress.XtraBars.BarButtonItem AdjustRotationPosition;
		private DevExpress.XtraBars.BarButtonItem AdjustGasFlow;
		private DevExpress.XtraBars.BarButtonItem DSMtest;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup DebugDSMTest;
		private DevExpress.XtraBars.BarButtonItem maintainAutoUpdatePkg;
		private DevExpress.XtraBars.BarSubItem testRepeatabilityMenu;
		private DevExpress.XtraBars.BarButtonItem testRepeatabilityStandard;
		private DevExpress.XtraBars.BarButtonItem testRepeatabilityLowLoad;
		private DevExpress.XtraBars.BarButtonItem dataBalanceSettingsReport;
		private DevExpress.XtraBars.BarButtonItem toolAutoUpdatePackage;
		private DevExpress.XtraBars.BarButtonItem testButtonItem1;
		private DevExpress.XtraBars.BarButtonItem adjustHeightStop;
		private DevExpress.XtraBars.BarButtonItem toolsHoover;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup toolsPageHoover;
		private DevExpress.XtraBars.BarButtonItem statusDoorOpenTop;
		private DevExpress.XtraBars.BarButtonItem testDoorOpenTop;

		#endregion Designer members

		/// <summary>
		/// The steps run in a fixed order. InitializeComponent comes first, then settings upgrade
		/// and language, then workflows, then the terminal module and its host window, then page
		/// visibility, the level-based item visibility and the status bar.
		/// </summary>
		public MainForm()
		{
			

			// Must come first: each later step reads or changes designer controls such as
			// panelTerminal, pageTerminal, ribbonMain and DebugDSMTest, which are null until this
			// call creates them.
			this.InitializeComponent();

			// Upgrade from previous version
			if (LARSII.Properties.Settings.Default.CallUpgrade)
			{
				// ApplicationSettingsBase.Upgrade copies setting values stored for an earlier
				// application version into the current settings. It runs only while the
				// CallUpgrade flag is true.
				LARSII.Properties.Settings.Default.Upgrade();
				// The flag is cleared in memory so this step is skipped on later starts once the
				// settings are saved.
				LARSII.Properties.Settings.Default.CallUpgrade = false;
			}

			// Initialize
			this.moduleTitle = string.Empty;
			// Load languages
			this.languageXMLs = LARSII.Language.LanguageHelper.GetLanguagesXML();
			// Set current language
			if (false == LARSII.Language.LanguageHelper.LoadLanguageXML(LARSII.Properties.Settings.Default.Language))
			{
				// Reached when the stored language cannot be loaded. The language LanguageHelper
				// reports as current is written back and saved, so the setting matches the
				// language in effect. For example, a stored name with no matching language file is
				// replaced by that current language.
				LARSII.Properties.Settings.Default.Language = LARSII.Language.LanguageHelper.CurrentLanguage;
				LARSII.Properties.Settings.Default.Save();
			}
			// Fill language items
			this.FillLanguageItems();
			// Fill the Workflow page from the workflow files
			this.InitializeWorkflows();

			// Init terminal module
				terminalModule = new Modules.Terminal(PRIRONOR.Lars.Core.LarsApplication.Instance, this);
			

				// Created right after terminalModule because FloatTerminal, called a few lines
				// below, needs both the module and this host window.
				terminalForm = new TerminalForm(this);
			

			// Layout is suspended while the module is added and set to fill the panel, so the
			// panel lays out once on ResumeLayout instead of after each change.
			this.panelTerminal.SuspendLayout();
			this.panelTerminal.Controls.Add(this.terminalModule);
			this.terminalModule.Dock = DockStyle.Fill;
			this.panelTerminal.ResumeLayout();

			// Set link to module
			this.lastModuleShown = null;
			// Docked and hidden: with floatIt false and hideIt true, terminalForm and pageTerminal
			// both end up invisible, the module sits in panelTerminal, and the pin button is set
			// to the docked state.
			this.FloatTerminal(false, true);

			// Hide pages
			this.pageTerminal.PageVisible = false;
			// pageTerminal was already hidden by FloatTerminal. These lines make sure the module
			// and device interface pages also start hidden until something shows them.
			this.pageModule.PageVisible = false;
			this.pageDeviceInterface.PageVisible = false;

			//Readonly Mode
			this.readOnlyMode = false;

			// Set selected page
			this.ribbonMain.SelectedPage = this.homePage;

			// Init configuration
			ShowItemsOnLevel();

			// Init statusbar
			UpdateStatusBarStrings();
			// Set after ShowItemsOnLevel, so this group is hidden at start-up whatever visibility
			// that call gave it.
			DebugDSMTest.Visible = false;
		}

		
		#region Methods


		/// <summary>
		/// Applies the saved window state, then the saved size and position. The state string is
		/// parsed by name, so "Maximized" gives FormWindowState.Maximized. A null, empty or unknown
		/// value, or a number outside the enum when assigned to WindowState, throws inside the try
		/// and leads to the fallback.
		/// </summary>
		private void RestoreWindow()
		{
			// The try covers both Enum.Parse and the WindowState assignment, so an exception from
			// either the parse or the property setter ends in the catch block.
			try
			{
				this.WindowState = (System.Windows.Forms.FormWindowState)System.Enum.Parse(typeof(System.Windows.Forms.FormWindowState), LARSII.Properties.Settings.Default.WindowState);
			}
			catch
			{
				// Fallback: the window is maximized and the current width and height are stored
				// with location (0,0) and saved. This replaces a broken set of stored values with
				// one that can be applied next time.
				this.WindowState = FormWindowState.Maximized;
				LARSII.Properties.Settings.Default.WindowWidth = this.Width;
				LARSII.Properties.Settings.Default.WindowHeight = this.Height;
				LARSII.Properties.Settings.Default.WindowLocationX = 0;
				LARSII.Properties.Settings.Default.WindowLocationY = 0;
				LARSII.Properties.Settings.Default.Save();
				// The early return skips applying the saved size and location below, because those
				// values were just overwritten with the current ones.
				return;
			}
			// Reached only when the state parsed and was accepted. Size and position are taken
			// from settings as they are, with no check here that they fall on a current screen.
			this.Width = LARSII.Properties.Settings.Default.WindowWidth;
			this.Height = LARSII.Properties.Settings.Default.WindowHeight;
			Point pt = new Point(LARSII.Properties.Settings.Default.WindowLocationX, LARSII.Properties.Settings.Default.WindowLocationY);
			this.Location = pt;
		}

		/// <summary>
		/// Returns true when the form's top-left corner lies inside the working area of any
		/// attached screen. The working area excludes the taskbar and docked toolbars. If
		/// Screen.AllScreens held no screens, the loop would not run and the result would be false.
		/// </summary>
		public bool IsOnScreen(Form form)
		{
			Screen[] screens = Screen.AllScreens;
			foreach (Screen screen in screens)
			{
				// Only the top-left corner is tested. A form whose corner is visible counts as on
				// screen even if most of it hangs off the edge, and a form whose corner is one
				// pixel off the left edge counts as off screen. Left and Top are screen
				// coordinates for a top-level form.
				Point formTopLeft = new Point(form.Left, form.Top);
				Rectangle formRectangle = new Rectangle(form.Location, form.Size);
				Rectangle rect = screen.WorkingArea;
				rect.Intersect(form.RectangleToScreen(formRectangle));
				// Rectangle.Contains includes the left and top edges and excludes the right and
				// bottom ones. With a working area of (0,0,1920,1040), a corner at (1919,0) gives
				// true and a corner at (1920,0) gives false.
				if (screen.WorkingArea.Contains(formTopLeft))
				{
					return true;
				}
			}
			return false;

		}

		// Float the terminal
		public void FloatTerminal(bool floatIt, bool hideIt)
		{
			// Layout is suspended on the panel, the floating form and the module, so the
			// reparenting below triggers one layout pass per control at the end instead of one per
			// change.
			this.panelTerminal.SuspendLayout();
			this.terminalForm.SuspendLayout();
			this.terminalModule.SuspendLayout();
			// The module is set to fill its parent in both branches, so it sizes to whichever host
			// it ends up in.
			this.terminalModule.Dock = DockStyle.Fill;
			// The pin button state is the opposite of floatIt, so it reflects whether the module
			// is currently docked.
			this.terminalModule.SetPinButton(!floatIt);
			// Both hosts are hidden before the branch. Only the branch taken may make one of them
			// visible again, and only when hideIt is false.
			this.terminalForm.Visible = false;
			this.pageTerminal.PageVisible = false;

			if (floatIt)
			{
				// The module is removed from the panel only when the panel holds controls.
				// ControlCollection.Remove does nothing for a control that is not in the
				// collection.
				if (this.panelTerminal.Controls.Count > 0)
				{
					this.panelTerminal.Controls.Remove(this.terminalModule);
				}

				// Hands the module to the floating window. A WinForms control has one parent at a
				// time, which is why it is taken out of the panel first.
				this.terminalForm.AddTerminal(this.terminalModule);
				if (!hideIt)
				{
					this.terminalForm.Visible = true;
				}
				// Set whether or not the form is shown, so the floating terminal appears in the
				// taskbar whenever it is visible.
				this.terminalForm.ShowInTaskbar = true;
			}
			else
			{
				// The floating window gives up the module before it is added back to the panel.
				// Adding a control to a new parent also reparents it.
				this.terminalForm.RemoveTerminal();
				this.panelTerminal.Controls.Add(this.terminalModule);
				if (!hideIt)
				{
					// Shows the tab and selects it, so the docked terminal is brought into view
					// straight away. With hideIt true the tab stays hidden, as in the
					// constructor's start-up call.
					this.pageTerminal.PageVisible = true;
					this.tabContent.SelectedTabPage = this.pageTerminal;
				}
			}

			// Resumes layout on all three controls suspended at the start. A missing resume would
			// leave that control's layout suspended and later size changes unapplied.
			this.panelTerminal.ResumeLayout();
			this.terminalForm.ResumeLayout();
			this.terminalModule.ResumeLayout();
		}

		#endregion Methods
	}
}
