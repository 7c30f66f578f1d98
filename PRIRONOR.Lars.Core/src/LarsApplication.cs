/*
 * Starts and ends device service activities for a WinForms front end, and passes their progress
 * updates to UI subscribers on the right thread. A single shared instance holds the current
 * activity, the service id it was started for, and the control whose thread gets its
 * notifications. StartService may first suspend a running balance display. It then builds the
 * activity from a switch on the service id and connects the activity's Updated event to the
 * ServiceNotify subscribers. The balance display is a separate activity with its own control and
 * its own BalanceDisplayNotify event. EndCurrentService and EndBalanceDisplay end those activities
 * and clear their controls, so later notifications are dropped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Taurus;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core.Adjustment;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.Data.BackupRestore;
using PRIRONOR.Lars.Core.Maintenance;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;

namespace PRIRONOR.Lars.Core
{
	public class LarsApplication
	{
      //Folder on C:, where data files on PC are saved (under Mono: LARS_II in the home folder):
      public static string DataFolderRoot = System.IO.Path.DirectorySeparatorChar == '\\' ? @"C:\LARS_II" : System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "LARS_II");        

		/// <summary>
		/// Instanzvariable
		/// </summary>
		private static LarsApplication instance;

		/// <summary>
		/// Static so it exists before any instance does; Instance locks on it to make the null
		/// check and the creation one atomic step.
		/// </summary>
		private static object syncLock = new Object();

		#region Properties

		/// <summary>
		/// Null until StartBalanceDisplay creates it. Set back to null by EndBalanceDisplay, or by
		/// EndCurrentService when the current service is BalanceDisplay.
		/// </summary>
		private BalanceDisplayActivity balanceDisplay;

		/// <summary>
		/// BalanceDisplay
		/// </summary>
		public BalanceDisplayActivity BalanceDisplay
		{
			get { return balanceDisplay; }
		}

		/// <summary>
		/// Control whose UI thread runs balance display notifications; while it is null those
		/// notifications are dropped.
		/// </summary>
		private Control balanceDisplayContext = null;

		/// <summary>
		/// Control passed to StartService; service notifications are marshalled to its thread, and
		/// EndCurrentService sets it back to null.
		/// </summary>
		private Control context;

		/// <summary>
		/// Activity built by the most recent StartService call; it is replaced, not ended, when
		/// StartService builds a new one.
		/// </summary>
		private Activity activity;

		/// <summary>
		/// CurrentActivity
		/// </summary>
		public Activity Activity
		{
			get { return activity; }
		}


	    public static CultureInfo SavedCultureInfo { get; set; }

		/// <summary>
		/// Singleton-Pattern
		/// </summary>
		public static LarsApplication Instance
		{
			get
			{
				// The lock is taken on every read, even after creation, so two threads calling at
				// the same time both get the one instance.
				lock (syncLock)
				{
					if (instance == null)
					{
						instance = new LarsApplication();
					}
				}
				return instance;
			}
		}

		/// <summary>
		/// Private so that Instance is the only way to get an object. It does no setup; the error
		/// log and tables are prepared in Initialize.
		/// </summary>
		private LarsApplication()
		{
		}

		/// <summary>
		/// Set by StartService before the activity is built, and reset to None by
		/// EndCurrentService. EndCurrentService checks it for BalanceDisplay to decide whether to
		/// end the display or the activity.
		/// </summary>
		public LarsServiceId CurrentService { get; set; }

		#endregion

		#region ProgressTrace

		#region TraceClient

		/// <summary>
		/// Calls DeviceManagers Interface to add a trace client
		/// </summary>
		/// <param name="client"></param>
		public void SetTraceClient(ITrace client)
		{
			// Registers the client on the device manager's interface; this class keeps no
			// reference to it.
			DeviceManager.Instance.Interface.AddTraceClient(client);
		}
		#endregion

		#endregion

		/// <summary>
		/// Delegate for thread safe method invocation
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private delegate void InvokeEventHandler(object sender, UpdatedEventArgs e);

		/// <summary>
		/// Invoke org
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InvokeServiceNotification(object sender, UpdatedEventArgs e)
		{
			// With no subscribers the call returns here, before any cross-thread marshalling.
			if (serviceNotifyOrg != null)
			{
				// Reads the field into a local once, so a concurrent EndCurrentService that nulls
				// the field cannot change the control between the null check and the Invoke call.
				Control ctx = context;
				if (ctx == null) return;
				if (ctx.InvokeRequired)
				{
					// Invoke blocks the calling thread until the UI thread has run the handler. It
					// re-enters this method, which then takes the else branch on the UI thread.
					// Notifications that arrive after EndCurrentService has cleared the context
					// are dropped.
					ctx.Invoke(new InvokeEventHandler(InvokeServiceNotification), new object[] { sender, e });
				}
				else
				{
					// Checked again on the UI thread, because subscribers may have been removed
					// while the call was being marshalled.
					if (serviceNotifyOrg != null)
					{
						// Runs each subscribed handler synchronously on the UI thread, in the
						// order they were added.
						serviceNotifyOrg(sender, e);
					}
				}
			}

		}

		/// <summary>
		/// Works like InvokeServiceNotification for the balance display, but reads the
		/// balanceDisplayContext field directly instead of a local copy.
		/// </summary>
		private void InvokeBalanceDisplayNotification(object sender, UpdatedEventArgs e)
		{
			if (balanceDisplayNotify != null)
			{
				if (balanceDisplayContext == null) return;
				if (balanceDisplayContext.InvokeRequired)
				{
					// Invoke blocks the calling thread until the UI thread has re-entered this
					// method and taken the else branch.
					balanceDisplayContext.Invoke(new InvokeEventHandler(InvokeBalanceDisplayNotification), new object[] { sender, e });
				}
				else
				{
					if (balanceDisplayNotify != null)
					{
						balanceDisplayNotify(sender, e);
					}
				}
			}

		}

		/// <summary>
		/// Returns null, not an empty array, when nobody is subscribed, so callers must check for
		/// null.
		/// </summary>
		public Delegate[] GetServiceNotifyInvocationList()
		{
			if(serviceNotifyOrg != null)
				return serviceNotifyOrg.GetInvocationList();
			
			return null;
		}

		/// <summary>
		/// Attached to every activity's Updated event by StartService; it only forwards to the
		/// thread-marshalling code.
		/// </summary>
		private void OnActivityUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			InvokeServiceNotification(sender, e);

		}

		private void OnBalanceDisplayUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			InvokeBalanceDisplayNotification(sender, e);
		}

		/// <summary>
		/// Detaches the handlers StartService attached. The identify handler is removed only for an
		/// exact IdentifyDevice type, matching the only case where it was added; subclasses do not
		/// match this check.
		/// </summary>
		private void ActivityTerminatedEventHandler(object sender, TerminatedEventArgs e)
		{
			activity.Updated -= OnActivityUpdatedEventHandler;
			if (activity.GetType() == typeof(IdentifyDevice))
			{
				activity.Updated -= IdentifyUpdatedEventHandler;
			}
			this.activity = null;
		}

		/// <summary>
		/// Called when the IdentifyDevice Activity has updated state
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void IdentifyUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{			
			// On success the sender is cast to IdentifyDevice, and a device for its Detected value
			// is created on the current interface. A failed result creates nothing.
			if (e.Result.Success)
			{
				//Create an instance of the connected device
				DeviceManager.Instance.CreateDevice(((IdentifyDevice)sender).Detected, DeviceManager.Instance.Interface);
			}
		}



		/// <summary>
		/// The context is cast to Control, so any other non-null type throws InvalidCastException;
		/// null is accepted. Returns the activity field, which is only built and wired here and is
		/// not executed by this method.
		/// </summary>
		public Activity StartService(object context, LarsServiceId service)
		{			
		    // True when a display exists and the service is in the list below, even if the display
		    // was not running; it decides whether the display's Terminated handler is attached
		    // further down.
		    bool wasBalanceDisplayRunning = false;
			if (LarsApplication.Instance.BalanceDisplay != null)
			{
				// Only for these services is the balance display suspended before the new activity
				// is built; other services leave it as it is.
				if (service == LarsServiceId.IdentifyDevice
					|| service == LarsServiceId.DeviceTemperature
					|| service == LarsServiceId.GetDeviceInformation
					|| service == LarsServiceId.SwitchToOtherMode
              || service == LarsServiceId.ProtectServiceMenu
              || service == LarsServiceId.InclinationSensorAdjustment
              || service == LarsServiceId.HooverTool
				)
				{
					if (BalanceDisplay.IsRunning)
					{
						// A running display is first asked to run its after-process step; the 50
						// ms sleep then blocks the calling thread before the suspend call.
						BalanceDisplay.Execute(DevicePackageFunction.ExecuteAfterProcess);
						System.Threading.Thread.Sleep(50);
					}
					wasBalanceDisplayRunning = true;
					BalanceDisplay.Execute(DevicePackageFunction.SuspendProcess, true);
				}
			}

			//Save the current service
			CurrentService = service;
			//Save the context
			this.context = (Control)context;
			// Each case builds a fresh activity. A few cases first read device state, and some
			// pass a mode or index into the constructor.
			switch (service)
			{
				case LarsServiceId.IdentifyDevice:
					// Returns early, so none of the common wiring below runs for this service;
					// even a suspended display gets no Terminated hook. The identify handler is
					// added first, so the device is created before the UI sees the same update.
					this.activity = new IdentifyDevice();
					//Special event handling
					this.activity.Updated += IdentifyUpdatedEventHandler;					
					this.activity.Updated += OnActivityUpdatedEventHandler;
					return this.activity;
				
				case LarsServiceId.IdentifyMultipleDevices:
					this.activity = new IdentifyMultipleDevices();
					break;
				/************************Tests******************/
				case LarsServiceId.EccentricityTest:
					this.activity = new EccentricityTest();
					break;
				case LarsServiceId.RepeatabilityTest:
					this.activity = new RepeatabilityTest();
					break;
				case LarsServiceId.RepeatabilityLowLoadTest:
					this.activity = new RepeatabilityLowLoadTest();
					break;
				case LarsServiceId.LinearityAbsoluteTest:
					this.activity = new LinearityAbsoluteTest();
					break;
				case LarsServiceId.LinearityDifferentialTest:
					this.activity = new LinearityDifferentialTest();
					break;
				case LarsServiceId.SensitivityTest:
					this.activity = new SensitivityTest();
					break;
			    case LarsServiceId.WeighComRepeatabilityABATest:
			        this.activity = new WeighComRepeatabilityABATest();
			        break;
			    case LarsServiceId.BatteryChange:
					this.activity = new BatteryExpirationDate();
					break;
				case LarsServiceId.NextServiceDate:
					this.activity = new NextServiceDate();
					break;
				case LarsServiceId.LastServiceDate:
					this.activity = new LastServiceDate();
					break;
				case LarsServiceId.SerialNumber:
					this.activity = new SerialNumberChangeActivity();
					break;
				/************************Adjustments******************/
				case LarsServiceId.Linearization3PtAdjustment:
					this.activity = new Linearization3Pt();
					break;
				case LarsServiceId.Linearization5PtAdjustment:
					this.activity = new Linearization5Pt();
					break;
				case LarsServiceId.EccentricityAdjustment:
					this.activity = new EccentricityAdjustment();
					break;
				case LarsServiceId.StandardAdjustment:
				    // Reads CurrentDevice.Platform, so a current device must exist before this
				    // service is started. Taurus devices get a Taurus calibration in Standard
				    // mode.
				    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.Taurus)
				    {
				        this.activity = new TaurusCalibration(AdjustmentTypes.Standard);
				        
				    }
                    else this.activity = new StandardAdjustment();
					break;
				case LarsServiceId.ExternalAdjustment:
					this.activity = new ExternalAdjustment();
					break;
				case LarsServiceId.InternalAdjustment:
				    // Taurus is tested through CurrentDevice.Platform and ForceOne through
				    // GetDevicePlatform(); any other platform gets the generic internal
				    // adjustment.
				    if(DeviceManager.Instance.CurrentDevice.Platform == Platforms.Taurus)
				        this.activity = new TaurusCalibration(AdjustmentTypes.Internal);
				    else if(DeviceManager.Instance.GetDevicePlatform() == Platforms.ForceOne)
					    this.activity = new DaVinciInternalAdjustment();
				    else
				        this.activity = new InternalAdjustment();
					break;
			    case LarsServiceId.InclinationSensorAdjustment:
			        this.activity = new InclinationSensorAdjustment();
			        break;
				/************************Maintenance******************/
				case LarsServiceId.DefaultLanguage:
					this.activity = new DefaultLanguageSetting(); break;
				case LarsServiceId.ServiceCalibrationHistory:
				// Both ids build the same activity without arguments, so they differ only in the
				// CurrentService value saved above.
				case LarsServiceId.UserCalibrationHistory:
					this.activity = new CalibrationHistory();
					break;
				case LarsServiceId.TerminalSoftwareHistory:
				case LarsServiceId.BridgeSoftwareHistory:
					this.activity = new SoftwareHistory();
					break;
				case LarsServiceId.AdminHistory:
					this.activity = new AdminHistory();
					break;
				case LarsServiceId.ServiceHistory:
					this.activity = new ServiceHistory();
					break;
				case LarsServiceId.UserTempAdjustmentHistory:
				case LarsServiceId.UserTempTestHistory:
				// Three ids share one activity type and pass no argument to tell them apart.
				case LarsServiceId.ServiceTempAdjustmentHistory:
					this.activity = new TempAdjustmentHistory();
					break;
				case LarsServiceId.DeviceTemperature:
					this.activity = new DeviceTemperature();
					break;
				case LarsServiceId.ServiceProvider:
					this.activity = new ServiceProviderActivity();
					break;
				case LarsServiceId.SystemNumbers:
					this.activity = new SystemNumbers();
					break;
			    case LarsServiceId.SelectableUnits1:
			        // Index 0 and 1 select which of the two selectable-unit sets the activity
			        // handles.
			        this.activity = new SelectableUnitsActivity(0);
			        break;
                case LarsServiceId.SelectableUnits2:
			        this.activity = new SelectableUnitsActivity(1);
			        break;
			    case LarsServiceId.SelectableCalibration:
			        this.activity = new SelectableCalibration();
			        break;
				case LarsServiceId.SwitchToOtherMode:
					{
						// Toggles the mode: if the device is in service mode now, the activity
						// switches to user mode (false), otherwise to service mode (true).
						bool serviceMode = true;
						if(DeviceManager.Instance.ServiceModeStatus)
						{
							serviceMode = false;
						}
						this.activity = new SwitchMode(serviceMode);
					}
					break;
				case LarsServiceId.SwitchToUserMode:
					this.activity = new SwitchMode(false);
					break;
				case LarsServiceId.SwitchToServiceMode:
					this.activity = new SwitchMode(true);
					break;
				case LarsServiceId.GetDeviceInformation:
					//Make sure we save our data in "dataBlock"
					DeviceManager.Instance.CurrentDevice.ResetDataBlock(); 
					this.activity = new FillDeviceData();
					break;
				case LarsServiceId.OpenDevice:
					this.activity = new PRIRONOR.DevicePackage.Task.OpenDevice();
					break;
				case LarsServiceId.ProtectServiceMenu:
			        // Reads the current protection flag from the data block. Selection becomes
			        // false only when the status is Ok and the data is true; a missing or not-Ok
			        // item, or false, gives true. The cast to bool throws if Data holds another
			        // type.
			        DataItem protect = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ProtectServiceMenu);
				    var selection = true;
				    if (protect.Status == DataItemState.Ok)
				    {
				        if ((bool)protect.Data) selection = false;
				    }

					this.activity = new ProtectServiceMenu(selection);
					break;
				case LarsServiceId.ClearBridgePassword:
					this.activity = new ClearELoaderBridgePassword(); 
					break;
				case LarsServiceId.ClearPasswordAndId:
					this.activity = new ClearPasswordAndId();
					break;
				case LarsServiceId.ClearTerminalPassword:
					this.activity = new ClearELoaderTerminalPassword(); 
					break;
				case LarsServiceId.CalibrationMotorDown:
					this.activity = new CalibrationMotorDown();
					break;
				case LarsServiceId.CalibrationMotorUp:
					this.activity = new CalibrationMotorUp();
					break;
				case LarsServiceId.TestDraftShieldOpen:
					this.activity = new DraftShieldOpen();
					break;
				case LarsServiceId.TestDraftShieldClose:
					this.activity = new DraftShieldClose();
					break;
				case LarsServiceId.UserConfigurationBackup:
					// True asks for a backup and false for a restore of the user configuration.
					this.activity = new Data.BackupRestore.BackupRestoreUserData(true);
					break;
				case LarsServiceId.UserConfigurationRestore:
					this.activity = new Data.BackupRestore.BackupRestoreUserData(false);
					break;
			    case LarsServiceId.HistoryReset:
			        this.activity = new HistoryReset();
			        break;
			    case LarsServiceId.ServiceIcon:
			        this.activity = new ServiceIconSetting();
			        break;
			    case LarsServiceId.InternalWeightTest:
			        this.activity = new InternalWeightTest();
			        break;
                 case LarsServiceId.ServiceInterval:
			        this.activity = new ServiceInterval();
			        break;
			    case LarsServiceId.WeighingModuleCombiAdjustment:
			        this.activity = new WeighingModuleCombiAdjustment();
			        break;
			    case LarsServiceId.LoadTDNR:
			        this.activity = new PRIRONOR.Lars.Core.Data.TDNRUtils.TDLoader();
			        break;
			    case LarsServiceId.LoadCellData:
			        this.activity = new PRIRONOR.Lars.Core.Data.CellData.CellDataLoader();
			        break;
			    case LarsServiceId.SetDryerUnderload:
			        this.activity = new SetUnderload();
			        break;
			    case LarsServiceId.TestThermalOverload:
			        this.activity = new ThermalOverloadTest();
			        break;
			    case LarsServiceId.ClearTempCalData:
			        this.activity = new ClearTempCalData();
			        break;
			    case LarsServiceId.ClearTempCalCounter:
			        this.activity = new ClearTempCalCounter();
			        break;
			    case LarsServiceId.ClearWeightCalCounter:
			        this.activity = new ClearWeightCalCounter();
			        break;
			    case LarsServiceId.VulkanCellData:
			        this.activity = new PRIRONOR.Lars.Core.Data.CellData.VulkanCellData();
			        break;
			    case LarsServiceId.FineAdjustment:
			        this.activity = new FineAdjustment();
			        break;
			    case LarsServiceId.DownloadData:
			        this.activity = new Lars.Core.DSMTools.DownloadData();
			        break;
			    case LarsServiceId.LoadProductConfiguration:
			        this.activity = new Lars.Core.Data.ProductConfigurationLoader();
			        break;
			    case LarsServiceId.WriteServiceData:
			        this.activity = new Lars.Core.Maintenance.WriteServiceData();
			        break;
                case LarsServiceId.FlashLoader:
			        this.activity = new Lars.Core.Maintenance.FlashLoader();
			        break;
                case LarsServiceId.TaurusCellData:
			        this.activity = new TaurusStickerController();
			        break;
                case LarsServiceId.ClearUserPassword:
			        this.activity = new ClearGobiPassword();
			        break;
                case LarsServiceId.MinWeighActivate:
			        this.activity = new MinWeighActivate();
			        break;
                case LarsServiceId.LoadMinWeighSettings:
			        this.activity = new LoadMinWeighSettings();
			        break;
                case LarsServiceId.TareTestOnline:
			        this.activity = new TareTestOnline();
			        break;
                case LarsServiceId.TareCertificateOnline:
			        this.activity = new LoadDataIntoBalance();
			        break;
                case LarsServiceId.ComparatorEccentricityTest:
			        this.activity = new ComparatorEccentricityTest();
			        break;
                case LarsServiceId.RepeatabilityInternalTest:
			        this.activity = new RepeatabilityInternalTest();
			        break;
			    case LarsServiceId.TemperatureAdjustment:
			        this.activity = new TemperatureAdjustment();
			        break;
			    case LarsServiceId.FireFoxHeaterTest:
			        this.activity = new HeaterTest();
			        break;
			    case LarsServiceId.FireFoxFanTest:
			        this.activity = new FanTest();
			        break;
			    case LarsServiceId.FireFoxDeviceTest:
			        this.activity = new FireFoxDeviceTest();
			        break;
			    case LarsServiceId.USP41EccentricityTest:
			        this.activity = new USP41EccentricityTest();
			        break;
			    case LarsServiceId.USP41RepeatabilityTest:
			        this.activity = new USP41RepeatabilityTest();
			        break;
			    case LarsServiceId.USP41LinearityAbsoluteTest:
			        this.activity = new USP41LinearityAbsoluteTest();
			        break;
			    case LarsServiceId.USP41SensitivityTest:
			        this.activity = new USP41SensitivityTest();
			        break;
			    case LarsServiceId.USP41TareCertificateOnline:
			        this.activity = new USP41LoadDataIntoBalance();
			        break;
			    case LarsServiceId.USP41MinWeighActivate:
			        this.activity = new USP41MinWeighActivate();
			        break;
			    case LarsServiceId.USP41LoadMinWeighSettings:
			        this.activity = new USP41LoadMinWeighSettings();
			        break;
			    case LarsServiceId.USP41TareTestOnline:
			        this.activity = new USP41TareTestOnline();
			        break;
			    case LarsServiceId.FormatApplicationParamStorage:
			        this.activity = new EraseDataTest();
			        break;
			    case LarsServiceId.ReadBalanceFilterSettings:
			        this.activity = new ReadBalanceFilterSettings();
			        break;
			    case LarsServiceId.RepeatabilityCombinedTest:
			        this.activity = new RepeatabilityCombinedTest();
			        break;
			    case LarsServiceId.ComparatorSensitivityTest:
			        this.activity = new ComparatorSensitivityTest();
			        break;
			    case LarsServiceId.ComparatorLinearityTest:
			        this.activity = new ComparatorLinearityTest();
			        break;
			    case LarsServiceId.ComparatorRepeatabilityABATest:
			        this.activity = new ComparatorRepeatabilityABATest();
			        break;
			    case LarsServiceId.LinearizationCalibrationHysteresis3PtAdjustment:
			        // One adjustment class covers all the linearization variants; only the
			        // LinearizationTypes argument differs between these cases.
			        this.activity = new LinearizationCalibrationHysteresisAdjustment(LinearizationTypes.ThreePointGain);
			        break;
			    case LarsServiceId.LinearizationCalibrationHysteresis5PtAdjustment:
			        this.activity = new LinearizationCalibrationHysteresisAdjustment(LinearizationTypes.FivePointGain);
			        break;
			    case LarsServiceId.LinearizationCalibration3PtAdjustment:
			        this.activity = new LinearizationCalibrationHysteresisAdjustment(LinearizationTypes.ThreePointLinear);
			        break;
			    case LarsServiceId.LinearizationCalibration5PtAdjustment:
			        this.activity = new LinearizationCalibrationHysteresisAdjustment(LinearizationTypes.FivePointLinear);
			        break;
			    case LarsServiceId.ESDTest:
			        this.activity = new ESD();
			        break;
			    case LarsServiceId.ZeroAdjustment:
			        this.activity = new ZeroAdjustment();
			        break;
			    case LarsServiceId.GalileoTest:
			        this.activity = new GalileoTest();
			        break;
			    case LarsServiceId.EnableGWPApproved:
			        this.activity = new EnableGWPTest();
			        break;
			    case LarsServiceId.Linearization3PtInternal:
			        this.activity = new LinearizationCalibrationHysteresisAdjustment(LinearizationTypes.ThreePoint);
			        break;
			    case LarsServiceId.Linearization3PtExternal:
			        this.activity = new LinearizationCalibrationHysteresisAdjustment(LinearizationTypes.ThreePointExtern);
			        break;
			    case LarsServiceId.Linearization5PtExternal:
			        this.activity = new LinearizationCalibrationHysteresisAdjustment(LinearizationTypes.FivePointExtern);
			        break;
			    case LarsServiceId.RallaraCalibration:
			        this.activity = new CalibrationManagerTest();
			        break;
			    case LarsServiceId.RallaraToleranceProfile:
			        this.activity = new ToleranceProfileManagerTest();
			        break;
			    case LarsServiceId.RallaraWeighingSettings:
			        this.activity = new WeighingSettingsTest();
			        break;
			    case LarsServiceId.RallaraPrepCalibration:
			        this.activity = new PrepareCalibrationTest();
			        break;
			    case LarsServiceId.RallaraUSP41LoadMinWeighSettings:
			        this.activity = new RallaraUSP41LoadMinWeighSettings();
			        break;
			    case LarsServiceId.RallaraLoadMinWeighSettings:
			        this.activity = new RallaraLoadMinWeighSettings();
			        break;
			    case LarsServiceId.RallaraUSP41TareTestOnline:
			        this.activity = new RallaraUSP41TareTestOnline();
			        break;
			    case LarsServiceId.RallaraTareTestOnline:
			        this.activity = new RallaraTareTestOnline();
			        break;
                case LarsServiceId.FirefoxClearCounters:
			        this.activity = new FirefoxClearCounters();
			        break;
			    case LarsServiceId.LevelSensitivityAdjustment:
			        this.activity = new LevelSensitivityAdjustment();
			        break;
			    case LarsServiceId.TerminalTest:
			        this.activity = new TerminalTest();
			        break;
			    case LarsServiceId.HeightStopAdjustment:
			        this.activity = new PRIRONOR.Lars.Core.Adjustment.HeightStopAdjustment();
			        break;
			    case LarsServiceId.HooverTool:
			        this.activity = new HooverTool();
			        break;
			}
			// Common wiring for every case except IdentifyDevice, which has already returned.
			if (this.activity != null)
			{
				//Event handling
				this.activity.Updated += OnActivityUpdatedEventHandler;
				if (balanceDisplay != null)
				{

                       // The Terminated hook is added only when this call suspended the display.
                       // StartBalanceDisplay adds the same hook for an activity that already
                       // exists when the display starts.
                       if (wasBalanceDisplayRunning)
                       {
						//Close the BalanceDisplay when exiting
						this.activity.Terminated += balanceDisplay.CurrentService_Terminated;
					}
				}
			}
			return this.activity;

		}

		/// <summary>
		/// Ends and drops the display if there is one. The context is cleared in either case, so
		/// later balance display notifications are dropped.
		/// </summary>
		public void EndBalanceDisplay()
		{
			if (balanceDisplay != null)
			{
				balanceDisplay.End();
				balanceDisplay = null;
			}
			balanceDisplayContext = null;
		}

		/// <summary>
		/// The context is set before the display is built, so its notifications have a target from
		/// the start. Its Updated event is connected before the display is returned.
		/// </summary>
		public BalanceDisplayActivity StartBalanceDisplay(Control context)
		{
			balanceDisplayContext = context;
			this.balanceDisplay = new BalanceDisplayActivity();
			this.balanceDisplay.Updated += OnBalanceDisplayUpdatedEventHandler;
			// If a service activity is already current, its termination is passed to the new
			// display.
			if (this.activity != null)
			{
				this.activity.Terminated += balanceDisplay.CurrentService_Terminated;
			}
			return this.balanceDisplay;
		}

		/// <summary>
		/// For BalanceDisplay only the display is ended and the service activity is left alone; for
		/// any other service the activity is ended and dropped. In both paths CurrentService
		/// becomes None and the context is cleared.
		/// </summary>
		public void EndCurrentService()
		{
			if (CurrentService == LarsServiceId.BalanceDisplay)
			{
				if (balanceDisplay != null)
				{
					balanceDisplay.End();
					balanceDisplay = null;
				}
				balanceDisplayContext = null;
				
			}
			else if(this.activity != null)
			{
				this.activity.End();
				this.activity = null;
			}
			// The context is cleared, so later service notifications are dropped until a new
			// StartService call sets it again.
			CurrentService = LarsServiceId.None;
			context = null;
		}

        /// <summary>
        /// Initialization for the platform (in case of USB initialization)
        /// </summary>
        /// <param name="type"></param>
		public void InitDevice(Platforms type)
		{
			// Creates the device for the given platform on the device manager's current interface,
			// without running device identification.
			DeviceManager.Instance.CreateDevice(type, DeviceManager.Instance.Interface);
		}

        /// <summary>
        /// Initialization of LarsCore
        /// </summary>
        /// <returns></returns>
		public bool Initialize()
		{
			// The log goes under DataFolderRoot: C:\LARS_II\error.log when the path separator is a
			// backslash, otherwise LARS_II/error.log in the personal folder. After that the three
			// tables are set up. The method always returns true; exceptions from these calls
			// propagate.
			ErrorLogger.Instance.Initialize(System.IO.Path.Combine(DataFolderRoot, "error.log"));
			ToleranceTable.Instance.Initialize();
            WeighComDataTable.Instance.Initialize();
		    SlaveMasterToleranceTable.Instance.Initialize();
			return true;
		}

        /// <summary>
        /// Reset LarsCore
        /// </summary>
		public void Reset()
		{
			// Only the tolerance table is reset; the other tables set up in Initialize are left as
			// they are.
			ToleranceTable.Instance.Reset();
		}

        /// <summary>
        /// Eventhandling for serviceNotify
        /// </summary>
        public event ServiceNotification ServiceNotify
        {
            // Lock-free add. Combine builds a new delegate chain from a snapshot of the field, and
            // CompareExchange stores it only if the field still holds that snapshot; otherwise
            // another thread changed it and the loop retries with a fresh read.
            add
            {
                ServiceNotification orgV;
                ServiceNotification newV;
                do
                {
                    orgV = serviceNotifyOrg;
                    newV = (ServiceNotification)
                       Delegate.Combine(orgV, value);
                } while (orgV != System.Threading.Interlocked.CompareExchange
                    <ServiceNotification>(ref serviceNotifyOrg, newV, orgV));
            }

            // Same retry loop as add. Removing a handler that is not subscribed leaves the chain
            // unchanged, and removing the last one sets the field to null.
            remove
            {

                ServiceNotification orgV;
                ServiceNotification newV;
                do
                {
                    orgV = serviceNotifyOrg;
                    newV = (ServiceNotification)
                       Delegate.Remove(orgV, value);
                } while (orgV != System.Threading.Interlocked.CompareExchange
                    <ServiceNotification>(ref serviceNotifyOrg, newV, orgV));
            }
        }
        /// <summary>
        /// Eventhandling for balanceDisplayNotify
        /// </summary>
        public event ServiceNotification BalanceDisplayNotify
        {
           // Same compare-and-swap pattern as ServiceNotify, applied to the balance display
           // subscribers.
           add
           {
              ServiceNotification orgV;
              ServiceNotification newV;
              do
              {
                 orgV = balanceDisplayNotify;
                 newV = (ServiceNotification)
                    Delegate.Combine(orgV, value);
              } while (orgV != System.Threading.Interlocked.CompareExchange
                  <ServiceNotification>(ref balanceDisplayNotify, newV, orgV));
           }

           remove
           {

              ServiceNotification orgV;
              ServiceNotification newV;
              do
              {
                 orgV = balanceDisplayNotify;
                 newV = (ServiceNotification)
                    Delegate.Remove(orgV, value);
              } while (orgV != System.Threading.Interlocked.CompareExchange
                  <ServiceNotification>(ref balanceDisplayNotify, newV, orgV));
           }
        }

	    /// <summary>
	    /// Backing delegates for the two events; each is null when it has no subscribers, which the
	    /// notification methods test before doing any work.
	    /// </summary>
	    private ServiceNotification serviceNotifyOrg;
	    private ServiceNotification balanceDisplayNotify;

	}
}
