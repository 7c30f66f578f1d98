/*
 * Keeps one process-wide manager that owns the current device and the communication interface, and
 * passes their events on to the application. CreateDevice closes any previous device and builds a
 * Device for the requested platform. It pairs that device with a protocol and a data controller,
 * and fills its DeviceInformation queue with the data IDs to read for that platform. The device's
 * results then go to Client, and its data changes go to DeviceDataChanged subscribers.
 * InitInterface creates and configures a serial interface, and OpenSerialInterface then opens it
 * with the parameter set chosen by ActiveParamsSet, so Interface must be set before
 * OpenSerialInterface, CloseInterface or ClearInterfaceBuffers is called. The lookup helpers read
 * the current device's data block and fall back through several related IDs, because the platform
 * groups store type and serial number under different IDs.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.Devices.FireFox;
using PRIRONOR.DevicePackage.Events;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Devices.Generic;
using PRIRONOR.DevicePackage.Devices.Lotus;
using PRIRONOR.DevicePackage.Devices.PHMeter;
using PRIRONOR.DevicePackage.Devices.SICSBalance;
using PRIRONOR.DevicePackage.Devices.Taurus;
using PRIRONOR.DevicePackage.Devices.Tigris;
using PRIRONOR.DevicePackage.Devices.Vulkan;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.DevicePackage.Devices
{
    /// <summary>
    /// Singleton class represents a locical hierarchy's root
    /// </summary>
    public class DeviceManager
    {
        /// <summary>
        /// Positive true, if tower is in service mode.
        /// </summary>
        private bool serviceModeStatus;

        #region Properties

        /// <summary>
        /// Occurs when [device data changed].
        /// </summary>
        public event EventHandler<DeviceDataChangedEventArgs> DeviceDataChanged;

        /// <summary>
        /// Gets or sets the active params set type.
        /// </summary>
        /// <value>The active params set.</value>
        public InterfaceParamsMode ActiveParamsSet { get; set; }

        /// <summary>
        /// Gets or sets the client.
        /// </summary>
        /// <value>The client.</value>
        public IDeviceManagerClient Client { get; set; }

        /// <summary>
        /// Gets or sets the interface.
        /// </summary>
        /// <value>The interface.</value>
        public ICommunicationsInterface Interface { get; set; }

        /// <summary>
        /// Gets or sets the current device.
        /// </summary>
        /// <value>The current device.</value>
        public Device CurrentDevice { get; set; }

        /// <summary>
        /// Gets or sets the last error occured during package execution.
        /// </summary>
        /// <value>The last error.</value>
        public static DevicePackageError LastError { get; set; }

        #endregion Properties

        #region Singleton

        /// <summary>
        /// singleton instance
        /// </summary>
        private static DeviceManager instance = null;

        /// <summary>
        /// Prevents a default instance of the <see cref="DeviceManager"/> class from being created.
        /// </summary>
        private DeviceManager()
        {
            // The constructor is private so that the only instance is the one created through
            // Instance; currentParams stays null until OpenSerialInterface fetches a parameter
            // set.
            currentParams = null;
        }

        /// <summary>
        /// Gets singleton instance of DeviceManager class
        /// </summary>
        public static DeviceManager Instance
        {
            // Creates the manager lazily on first access, using double-checked locking: the outer
            // null test skips the lock once the instance exists, and the lock serializes the
            // threads that saw null at the same time.
            get
            {
                // only one instance allowed
                if (instance == null)
                {
                    // syncLock is a static field initialized with the type, so it already exists
                    // when the first caller reaches this lock.
                    lock (syncLock)
                    {
                        // Tested again under the lock because another thread may have created the
                        // instance between the first test and this thread acquiring the lock.
                        if (instance == null)
                        {
                            // Only this line ever creates a manager, so it runs at most once per
                            // process.
                            instance = new DeviceManager();
                        }
                    }
                }
                // Every caller gets the same object, so CurrentDevice, Interface, Client and the
                // event subscriptions are shared by all code that uses Instance.
                return instance;
            }
        }

        #endregion Singleton

        /// <summary>
        /// Initializes the device package. Recomended to call before any further function calls!
        /// </summary>
        /// <returns>
        /// True, iff the function executed successfully
        /// </returns>
        public bool Initialize()
        {
            // No setup happens here and the result is always true, so calling Initialize or
            // skipping it changes nothing in the shown code.
            return true;
        }

        /// <summary>
        /// Deinitializes the device package.This shouldrelease allsystem resources,
        /// done during <see cref="Initialize"/>.
        /// </summary>
        public void Reset()
        {
            // destroy old device
            if (CurrentDevice == GenericDevice.Instance)
            {
                // The shared generic device is detached without Close; with CurrentDevice now
                // null, the check below is skipped for it.
                CurrentDevice = null; // let garbage collector kill the generic device
            }

            // Reached with a non-null device only when the current device is not the generic
            // singleton.
            if (CurrentDevice != null)
            {
                // Any other device is closed before the reference is cleared, so a later
                // CreateDevice finds nothing left to close.
                CurrentDevice.Close();
                CurrentDevice = null;
            }
        }

        /// <summary>
        /// Executes the command specified by command ID.
        /// </summary>
        /// <param name="cmdID">The cmd ID.</param>
        public void ExecuteCommand(CommandID cmdID)
        {
            // With no current device the command is silently ignored; the method reports neither
            // success nor failure.
            if (CurrentDevice != null)
            {
                // The command is passed with a null second argument. CreateDevice subscribes
                // CurrentDevice_ResultReady to this device's ResultReady event, and that
                // subscription is the path by which results reach Client.
                CurrentDevice.ExecuteCommand(cmdID, null);
            }
        }

        /// <summary>
        /// called when a result from a device is ready
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="args">event args</param>
        protected void CurrentDevice_ResultReady(object sender, ResultReadyEventArgs args)
        {
            // Client is typed only as IDeviceManagerClient. A client that does not also implement
            // IResultClient, or a null Client, gives null here, and the result is dropped.
            IResultClient client = Client as IResultClient;
            if (client != null)
            {
                // The result object from the event args is handed to the client unchanged.
                client.HandleCommandResult(args.Result);
            }
        }

        /// <summary>
        /// Creates the device.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="commInterface">The communication interface.</param>
        /// <returns>created device</returns>
        public Device CreateDevice(Platforms type, ICommunicationsInterface commInterface)
        {
            // destroy old device
            if (CurrentDevice != null)
            {
                // The previous device is closed here before it is replaced, including the generic
                // device if CreateVirtualDevice set it; Reset, by contrast, detaches the generic
                // device without closing it.
                CurrentDevice.Close();
                // Cleared before the new device is assigned, so CurrentDevice is null if the
                // Device constructor throws.
                CurrentDevice = null;
            }

            // create new device
            CurrentDevice = new Device(type);
            // Every new Device gets this handler, so results from whichever device is current are
            // routed to Client through CurrentDevice_ResultReady.
            CurrentDevice.ResultReady += new ResultReadyEventHandler(this.CurrentDevice_ResultReady);
            // The communication interface is attached to the device before Initialize hands it a
            // protocol and a data controller.
            CurrentDevice.Interface = commInterface;

            // Each platform group picks a protocol and data-controller pair and then queues the
            // data IDs to collect. DeviceInformation is a queue, so the order of the Enqueue calls
            // is the order in which the IDs come back out.
            switch (type)
            {
                // The pH meter reuses the Lotus protocol with its own data controller and queues a
                // short list of nine IDs.
                case Platforms.PHMeter:
                    // PH
                    CurrentDevice.Initialize(new LotusProtocol(), new PHMeterDataController());

                    CurrentDevice.DeviceInformation.Enqueue(DataID.Type);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TypeOption);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SNRTerminal);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SNROption);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SoftwareVersionTerminal);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TechVersion);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.LastServiceDate);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.NextServiceDate);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquirePowerUpTime);
                    break;
                // DaVinci uses the same Lotus protocol and controller as the Lotus group but has
                // its own list. That list includes IDs this method queues for no other group, such
                // as AnalogPCBACIdentification, the Selectable settings IDs and
                // GetFactAdjustmentProcedure.
                case Platforms.DaVinci:
                    CurrentDevice.Initialize(new LotusProtocol(), new LotusDataController());
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TechVersion);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceMode);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Subsystem1);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TDNRBridge);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SNRBridge);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SNRTerminal);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SNROption);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ProductionDate);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SoftwareVersionBridge);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquireSoftwareVersionList);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.RevisionCellProductTolerance);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.RevisionBridgeProductTolerance);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.RevisionAssortmentTolerance);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.CellID);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.AnalogPCBACIdentification);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquirePowerUpTime);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquireHardwareIdentificationNumber);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceCounter);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TotalDoorCycles);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceMenuLockStatus);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Class);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Type);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TypeBridge);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TypeTerminal);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TypeOption);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InclinoState);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.LastServiceDate);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.NextServiceDate);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.BatteryExpirationDate);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceTechnician);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceProviderAddress1);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ProductRevision);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.NumberOfBuiltInWeights);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.AdjustBlocks);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.AdjustBlocksStates);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InternalWeightStatus);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.GetDefinitionUnit);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ExternalCalibrationWeight);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceWeighingSettingsGetCommand);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.AutoZeroFunctionSettingsSelectable);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.WeighingModesSelectable);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.EnvironmentConditionsSelectable);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ValueReleaseSelectable);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ReadabilitySelectable);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.GetFactAdjustmentProcedure);
                    break;
                // Six platforms share one list here; the type and Platform checks inside add or
                // leave out entries per platform.
                case Platforms.Lotus:
                case Platforms.RealLotus:
                case Platforms.Magellan:
                case Platforms.PLL:
                case Platforms.Rainbow:
                case Platforms.FireFox:
                    // FireFox is the only member of this group with its own protocol and data
                    // controller; the other five get the Lotus pair.
                    if (type == Platforms.FireFox)
                    {
                        CurrentDevice.Initialize(new FireFoxProtocol(), new FireFoxDataController());
                    }
                    else
                    {
                        // Lotus, RealLotus, Magellan, PLL and Rainbow all take this branch.
                        CurrentDevice.Initialize(new LotusProtocol(), new LotusDataController());
                    }
                    #region Lotus type information
                    // general
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TechVersion);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceMode);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Subsystem1);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.RevisionCellProductTolerance);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.RevisionBridgeProductTolerance);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.RevisionAssortmentTolerance);
                    // pfSG2: TechnicianLock
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceMenuLockStatus);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Class);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Type);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TypeBridge);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TypeTerminal);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TypeOption);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TDNRBridge);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SNRBridge);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TerminalType);

                    // production date and cell ID
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ProductionDate);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.CellID);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.SoftwareVersionBridge);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquireSoftwareVersionList);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquireHardwareIdentificationNumber);

                    // This command is used to query the three dates relevant for service, expiration of batteries and hardware changes.
                    CurrentDevice.DeviceInformation.Enqueue(DataID.LastServiceDate);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.NextServiceDate);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.BatteryExpirationDate);
                    // MemoryBlocks follows the three service dates in this group only; DaVinci and
                    // the other groups do not queue it.
                    CurrentDevice.DeviceInformation.Enqueue(DataID.MemoryBlocks);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceCounter);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.NumberOfBuiltInWeights);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceTechnician);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceProviderAddress1);

                    // Rainbow gets usage counters, operating times and CSA values. FireFox gets
                    // three of those counters. Lotus, RealLotus, Magellan and PLL get neither
                    // block.
                    if (type == Platforms.Rainbow)
                    {
                        CurrentDevice.DeviceInformation.Enqueue(DataID.NumberOfKeyPresses);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.CalibrationWeightMovements);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.LoadWeighed);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.Weighings);

                        CurrentDevice.DeviceInformation.Enqueue(DataID.OperatingTime);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.BacklightOperatingTime);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceInterval);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.OperatingHoursSinceLastService);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.GetCsaActiveStatus);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.GetCsaCorrectionFactor);
                    }
                    else if (type == Platforms.FireFox)
                    {
                        // FireFox takes the same three counters as Rainbow, but skips
                        // NumberOfKeyPresses and the time and CSA entries.
                        CurrentDevice.DeviceInformation.Enqueue(DataID.CalibrationWeightMovements);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.LoadWeighed);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.Weighings);
                    }
                    #endregion

                    // ASIC version info & Uptime
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquirePowerUpTime);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SystemNumberBalance);

                    // MVB info
                    CurrentDevice.DeviceInformation.Enqueue(DataID.GetDefinitionUnit);
                    // From here on the checks read the device's Platform rather than the type
                    // argument. ExternalCalibrationWeight is queued for every platform in this
                    // group, but for FireFox it comes later, after LampWorkingHours and
                    // MAC_Address. ApplicationActivationCounters is left out for FireFox.
                    if (CurrentDevice.Platform != Platforms.FireFox)
                    {
                        CurrentDevice.DeviceInformation.Enqueue(DataID.ExternalCalibrationWeight);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.ApplicationActivationCounters);
                    }

                    // FireFox-only entries for door cycles, lamp hours and the MAC address,
                    // followed by its ExternalCalibrationWeight entry.
                    if (CurrentDevice.Platform == Platforms.FireFox)
                    {
                        CurrentDevice.DeviceInformation.Enqueue(DataID.TotalDoorCycles);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.LampWorkingHours);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.MAC_Address);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.ExternalCalibrationWeight);
                    }

                    // Adjustment, inclination and internal-weight state are queued for all six
                    // platforms of this group.
                    CurrentDevice.DeviceInformation.Enqueue(DataID.AdjustBlocks);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.AdjustBlocksStates);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InclinoState);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InternalWeightStatus);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.Report_CellParametersFixed);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquireWeighingMode);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquireEnvironmentSettings);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.PasswordResetAdminCommand);

                    // Three FireFox-only history and SmartCal entries are placed before
                    // InquireESD, so InquireESD is the last entry in the queue for every platform
                    // of this group.
                    if (CurrentDevice.Platform == Platforms.FireFox)
                    {
                        CurrentDevice.DeviceInformation.Enqueue(DataID.Report_InitialUserTempAdjustmentHistory);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.Report_InitialUserTempTestHistory);
                        CurrentDevice.DeviceInformation.Enqueue(DataID.GetSmartCalAdjustmentData);
                    }

                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquireESD);
                    break;
                // Ten platforms share the Tigris protocol, controller and list. They read TDNR,
                // SNRBalance and SoftwareVersionBalance instead of the bridge and terminal
                // variants used by the Lotus group.
                case Platforms.Tigris:
                case Platforms.Dragon:
                case Platforms.Duplo:
                case Platforms.JLC:
                case Platforms.Modulo:
                case Platforms.ModuloWMH:
                case Platforms.Phoenix:
                case Platforms.Piranha:
                case Platforms.Take5:
                case Platforms.Viking:
                    // One protocol and controller pair serves all ten of these platform values.
                    CurrentDevice.Initialize(new TigrisProtocol(), new TigrisDataController());

                    CurrentDevice.DeviceInformation.Enqueue(DataID.TechVersion);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceMode);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Class);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Type);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TDNR);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SNRBalance);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ProductionDate);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.CellID);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SoftwareVersionBalance);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceDate);

                    // Report
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceCounter);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.BatteryExpirationDate);

                    // ASIC version info & Uptime
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SystemNumberBalance);

                    // MVB info
                    CurrentDevice.DeviceInformation.Enqueue(DataID.GetDefinitionUnit);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ExternalCalibrationWeight);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.AdjustBlocks);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.AdjustBlocksStates);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InternalWeightStatus);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.NumberOfBuiltInWeights);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.Report_CellParametersFixed);

                    // ASIC version info & Uptime
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquirePowerUpTime);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquireWeighingMode);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquireEnvironmentSettings);
                    break;
                // The four Vulkan-family platforms share one protocol and controller. Their list
                // includes flag and layout IDs such as Lin5Flag and G_EaLayout, which no other
                // group queues.
                case Platforms.Vulkan:
                case Platforms.Gobi:
                case Platforms.GobiBoost:
                case Platforms.GobiF:
                    // A Vulkan-family device stores its serial number under SNRBalance, the second
                    // ID that GetDeviceSerialNumber tries.
                    CurrentDevice.Initialize(new VulkanProtocol(), new VulkanDataController());
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Type);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TDNR);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TDNR);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SoftwareVersion);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SNRBalance);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ProductionDate);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.ServiceDate);

                    // MVB info
                    CurrentDevice.DeviceInformation.Enqueue(DataID.StandardCalibrationWeight);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.AutoZeroFlag);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Lin5Flag);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ConfirmFlags);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.G_TCalValid);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.G_EaLayout);

                    CurrentDevice.DeviceInformation.Enqueue(DataID.Sticker_All); // PSCN requirement
                    CurrentDevice.DeviceInformation.Enqueue(DataID.AdjustBlocksStates);

                    // ASIC version info & Uptime
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquirePowerUpTime);
                    break;
                // Taurus queues a short list: identity, two service-mode reports and the power-up
                // time.
                case Platforms.Taurus:
                    // The data block this controller produces is the one the ServiceModeStatus
                    // getter casts to TaurusData.
                    CurrentDevice.Initialize(new TaurusProtocol(), new TaurusDataController());
                    // general information
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TypeBalance);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SNRBalance);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ProductionDate);
                    // service mode reports
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Report_NoAdjustmentInfoAvailable);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.Report_CellParametersManual);
                    // ASIC version info & Uptime
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquirePowerUpTime);
                    break;
                // SICS balances queue six entries and use the plain SNR and SoftwareVersion IDs.
                // SNR is the first ID that GetDeviceSerialNumber tries, so it is found without
                // fallback.
                case Platforms.SICSBalance:
                    CurrentDevice.Initialize(new SICSProtocol(), new SICSBalanceDataController());
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TypeBalance);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SNR);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.ProductionDate);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.SoftwareVersion);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.TDNR);
                    CurrentDevice.DeviceInformation.Enqueue(DataID.InquirePowerUpTime);
                    break;
                // Any other platform, including Unknown, gets a Device with no Initialize call and
                // an empty information queue, yet it is still wired up below and returned.
                default:
                    break;
            }


            // Attached after the switch, so the device's data-change events are passed on for
            // every platform, including those in the default case.
            CurrentDevice.DeviceDataChanged += DeviceDataChangedEventHandler;

            // The same object is also stored in CurrentDevice, so callers can use either
            // reference.
            return CurrentDevice;
        }


        private void DeviceDataChangedEventHandler(object sender, DeviceDataChangedEventArgs e)
        {
            // The null test avoids a NullReferenceException when nobody has subscribed to
            // DeviceDataChanged.
            if (DeviceDataChanged != null)
            {
                // The manager, not the device, is passed as sender, so subscribers need no
                // reference to the current device; the event args are passed through unchanged.
                DeviceDataChanged(this, e);
            }
        }

        /// <summary>
        /// Opens the serial interface.
        /// </summary>
        /// <param name="comPort">using data from the configuration, opens serial interface on the specified COM port.</param>
        /// <returns>Returns true, iff serial interface was successfuly opened on the specified COM port.</returns>
        public bool OpenSerialInterface(string comPort)
        {
            // assume not serial interface mode
            InterfaceParamsManager.Instance.SerialCOMPort = comPort;
            // The COM port is stored on the parameter manager first; then the set chosen by
            // ActiveParamsSet is fetched and kept in currentParams, which is used to configure the
            // interface.
            currentParams = InterfaceParamsManager.Instance.GetParamsSet(ActiveParamsSet);

            // passing interface parameters
            Interface.ConfigureInterface(currentParams);

            // Interface must already be set, by InitInterface or through the property; otherwise
            // this method throws NullReferenceException before it opens anything.
            bool openResult = Interface.OpenConnection();

            // hook the event driver
            EventDriver.Instance.SetInterface(Interface);
            // The event driver is pointed at the interface even when opening failed, so the
            // returned flag is the only sign of failure.
            return openResult;
        }

        /// <summary>
        /// Initializes the interface.
        /// </summary>
        /// <param name="interfaceParams">The interface params.</param>
        public void InitInterface(SerialInterfaceParams interfaceParams)
        {
            // The given parameters become the active set before the interface is touched, so the
            // mode test below reads exactly these values.
            InterfaceParamsManager.Instance.ActiveParams = interfaceParams;

            // A SerialInterface is created only when none exists, and ConnectionCompleted is
            // subscribed only at that moment, so repeated calls do not subscribe twice. An
            // Interface assigned directly through the property does not get this handler.
            if (Interface == null)
            {
                Interface = new SerialInterface();
                Interface.ConnectionCompleted += new ConnectionCompletedHandler(OnInterfaceConnectionCompleted);
            }

            // Any open connection is closed before reconfiguring. This method does not reopen it;
            // OpenSerialInterface does that.
            Interface.CloseConnection();

            Interface.ConfigureInterface(interfaceParams);
            // The port name from the given parameters is copied to the parameter manager, which is
            // the same store OpenSerialInterface writes its comPort argument to.
            InterfaceParamsManager.Instance.SerialCOMPort = interfaceParams.PortName;
            // SetInterface on the event driver is called only in CommunicationInterface mode; for
            // any other mode it is not called here.
            if (InterfaceParamsManager.Instance.ActiveParams.SerialInterfaceMode == SerialInterfaceMode.CommunicationInterface)
            {
                // hook the event driver
                EventDriver.Instance.SetInterface(Interface);
            }

            // Listeners receive Interface.Connected as read right after CloseConnection, not the
            // state after a later open.
            if (InterfaceConnectionStateChanged != null)
            {
                InterfaceConnectionStateChanged(this, new InterfaceConnectionStateChangedArgs(Interface.Connected));
            }
        }

        /// <summary>
        /// Closes the interface.
        /// </summary>
        public void CloseInterface()
        {
            // Interface must be set. The state event that follows reports Connected as read after
            // the close.
            Interface.CloseConnection();
            if (InterfaceConnectionStateChanged != null)
            {
                InterfaceConnectionStateChanged(this, new InterfaceConnectionStateChangedArgs(Interface.Connected));
            }
        }

        #region Interface Connection Events

        /// <summary>
        /// Occurs when [interface connection state changed].
        /// </summary>
        public event EventHandler<InterfaceConnectionStateChangedArgs> InterfaceConnectionStateChanged;

        /// <summary>
        /// Occurs when [device data arrived].
        /// </summary>
        public event DeviceDataArrivedHandler DeviceDataArrived;

        /// <summary>
        /// Handles the ActivityEvent event of the GetData control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PRIRONOR.DevicePackage.Kernel.ActivityEventArgs"/> instance containing the event data.</param>
        private void GetData_ActivityEvent(object sender, ActivityEventArgs e)
        {
            // The event args are built only when someone listens, so the cast below runs only
            // then.
            if (DeviceDataArrived != null)
            {
                // e.Result must be a DataResult; any other type makes this cast throw
                // InvalidCastException.
                DataResult result = (DataResult)e.Result;
                // The second flag is true only when the item's status is Present. The last flag is
                // true when the activity state is Done, so listeners can tell a finished activity
                // from one that is still reporting.
                DeviceDataReadEventArgs newEvent = new DeviceDataReadEventArgs(result.DataItem.ID, result.DataItem.Status == DataItemState.Present, result.DataItem.Data, e.Status == ActivityEventState.Done);
                DeviceDataArrived(this, newEvent);
            }
        }


        #endregion

        /// <summary>
        /// Clears the interface buffers.
        /// </summary>
        public void ClearInterfaceBuffers()
        {
            // Delegates to the interface's Flush; Interface must be set before this is called.
            Interface.Flush();
        }


        /// <summary>
        /// Gets the device platform.
        /// </summary>
        /// <returns></returns>
        public Platforms GetDevicePlatform()
        {
            // When no device exists this returns Unknown, which sends ServiceModeStatus to its
            // default branch.
            if (CurrentDevice != null)
            {
                return CurrentDevice.Platform;
            }
            return Platforms.Unknown;
        }

        /// <summary>
        /// Sets the name of the device type.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        public DataItem SetDeviceTypeName(string deviceType)
        {
            // Tries Type, TypeBalance, TypeBridge and TypeTerminal in that order and writes to the
            // first ID whose status is not Empty, so only one ID is updated. For example, if Type
            // is Empty and TypeBalance is not, the name goes to TypeBalance. A current device must
            // exist.
            DataItem data = CurrentDevice.GetDataFromDataBlock(DataID.Type);
            if (data.Status != DataItemState.Empty)
            {
                return CurrentDevice.SetDataToDataBlock(DataID.Type, deviceType);
            }
            data = CurrentDevice.GetDataFromDataBlock(DataID.TypeBalance);
            if (data.Status != DataItemState.Empty)
            {
                return CurrentDevice.SetDataToDataBlock(DataID.TypeBalance, deviceType);
            }
            data = CurrentDevice.GetDataFromDataBlock(DataID.TypeBridge);
            if (data.Status != DataItemState.Empty)
            {
                return CurrentDevice.SetDataToDataBlock(DataID.TypeBridge, deviceType);
            }
            data = CurrentDevice.GetDataFromDataBlock(DataID.TypeTerminal);
            if (data.Status != DataItemState.Empty)
            {
                return CurrentDevice.SetDataToDataBlock(DataID.TypeTerminal, deviceType);
            }
            // Returned when all four type IDs are Empty; nothing is written in that case.
            return null;

        }


        /// <summary>
        /// Gets the device serial number.
        /// </summary>
        /// <returns>String that represents the device serial number or empty if there is no serial number</returns>
        public string GetDeviceSerialNumber()
        {
            // A current device must exist before this is called; it is read through the singleton
            // rather than this.
            Device device = Instance.CurrentDevice;
            // Falls back from SNR to SNRBalance, then SNRBridge, then SNRTerminal, and stops at
            // the first item that is Present. This follows the IDs queued in CreateDevice: SICS
            // uses SNR; Tigris, Vulkan and Taurus use SNRBalance; the Lotus group uses SNRBridge;
            // the pH meter uses SNRTerminal.
            DataItem data = Instance.CurrentDevice.GetDataFromDataBlock(DataID.SNR);
            
            if (data.Status != DataItemState.Present)
            {
                data = device.GetDataFromDataBlock(DataID.SNRBalance);
            }
            
            if (data.Status != DataItemState.Present)
            {
                data = device.GetDataFromDataBlock(DataID.SNRBridge);
            }

            if (data.Status != DataItemState.Present)
            {
                data = device.GetDataFromDataBlock(DataID.SNRTerminal);
            }

            if (data.Status != DataItemState.Present)
            {
                // Returns an empty string, not null, when none of the four IDs is Present.
                return string.Empty;
            }

            // The stored value must be a string, because the data is cast directly.
            return (string)data.Data;
        }

        /// <summary>
        /// Gets the name of the device type.
        /// </summary>
        /// <returns></returns>
        public string GetDeviceTypeName()
        {
            // Without a device this returns an empty string instead of reading a data block.
            if (CurrentDevice == null)
            {
                return string.Empty;
            }

            // Uses the same fallback order as SetDeviceTypeName, but here each step requires
            // status Present rather than just not Empty, and a null item at any step also moves on
            // to the next ID.
            DataItem data = CurrentDevice.GetDataFromDataBlock(DataID.Type);
            if (data == null || data.Status != DataItemState.Present)
            {
                data = Instance.CurrentDevice.GetDataFromDataBlock(DataID.TypeBalance);
            }

            if (data == null || data.Status != DataItemState.Present)
            {
                data = Instance.CurrentDevice.GetDataFromDataBlock(DataID.TypeBridge);
            }

            if (data == null || data.Status != DataItemState.Present)
            {
                data = Instance.CurrentDevice.GetDataFromDataBlock(DataID.TypeTerminal);
            }

            if (data == null || data.Status != DataItemState.Present)
            {
                return string.Empty;
            }

            return (string)data.Data;
        }

        /// <summary>
        /// convert to new version
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public static string GetTechVersionByTypeName(string typeName)
        {
            // typeName must not be null. A leading I11 A" prefix of six characters is removed and
            // any remaining quotes are stripped, so I11 A"WMH1" becomes WMH1. WMH1 then matches
            // none of the prefixes below, and the method returns an empty string.
            if (typeName.StartsWith("I11 A"))
            {
                //Z.B. I11 A"WMH1"
                typeName = typeName.Remove(0, 6);
                typeName = typeName.Replace("\"", string.Empty);
            }

            bool isVersionBuild = false;
            string versionString = string.Empty;
            // These prefixes map to the MP. family. A name containing T/, TE/, TS/ or TSDR/, or
            // starting with JET, gives MP.004; any other name gives MP.xxx. For example, ME204T/00
            // contains T/ and returns MP.004, while ML204 returns MP.xxx.
            if (typeName.StartsWith("ME") || typeName.StartsWith("ML") || typeName.StartsWith("MS") 
                || typeName.StartsWith("JE") || typeName.StartsWith("JP") || typeName.StartsWith("PH") || typeName.StartsWith("TLE")) 
                // Market fork changed first characters
            {
                // MP.
                versionString += "MP.";
                if (typeName.Contains("T/A")
                    || typeName.Contains("T/M")
                    || typeName.Contains("T/")
                    || typeName.Contains("TE/")
                    || typeName.Contains("TS/")
                    || typeName.Contains("TSDR/")
                    || typeName.StartsWith("JET"))
                {
                    //MP.004
                    versionString += "004";
                    isVersionBuild = true;
                }
                else
                {
                    //MP.XXX
                    versionString += "xxx";
                    isVersionBuild = true;
                }
            }
            // The remaining tests are separate if statements. Their prefixes differ from each
            // other and from the MP. prefixes in the first letters, so at most one branch appends
            // and versionString never joins two codes. For example, XPR205 returns DV.000.
            if (typeName.StartsWith("XPR"))
            {
                //DV.000
                versionString += "DV.000";
                isVersionBuild = true;
            }
            if (typeName.StartsWith("XSR"))
            {
                //DV.100
                versionString += "DV.100";
                isVersionBuild = true;
            }
            if (typeName.StartsWith("WMF"))
            {
                //WF.000
                versionString += "WF.000";
                isVersionBuild = true;
            }
            // Every branch that appends also sets the flag, so versionString is returned whenever
            // a prefix matched; otherwise the method returns an empty string.
            if (isVersionBuild)
            {
                return versionString;
            }
            return string.Empty;
        }

        /// <summary>
        /// Determines whether the specified target is available.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>True, if specified dataitem is available</returns>
        public bool IsDataItemAvailable(DataID id)
        {
            // Any status other than Empty counts as available, which is a looser test than the
            // Present checks in the getters. The result is false when there is no device or the
            // item is null.
            if (CurrentDevice != null)
            {
                DataItem data = CurrentDevice.GetDataFromDataBlock(id);
                if (data != null && data.Status != DataItemState.Empty)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates the virtual device.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        public void CreateVirtualDevice(string deviceType)
        {
            // The previous CurrentDevice is replaced without Close. The shared generic device
            // becomes current and is marked virtual, and Reset later detaches it without closing
            // it.
            CurrentDevice = GenericDevice.Instance;
            CurrentDevice.Virtual = true;
            // The type is stored under TypeBalance, one of the IDs that GetDeviceTypeName,
            // SetDeviceTypeName and IsDataItemAvailable look at.
            CurrentDevice.SetDataToDataBlock(DataID.TypeBalance, deviceType);
        }


        /// <summary>
        /// Gets or sets a value indicating whether [service mode status].
        /// </summary>
        /// <value>
        ///     <c>true</c> if [service mode status]; otherwise, <c>false</c>.
        ///     Taurus:
        ///         If Cassette is set to Service, then setting this to true will switch to the SER cassette
        /// </value>
        public bool ServiceModeStatus
        {
            // For Taurus the status comes from the data block's active cassette, true only for
            // Cassette_SER, and the stored field is ignored. Every other platform returns the
            // field, including Unknown when no device exists.
            get
            {
                // status will be set to false if the <stop to back door> command is accepted
                switch (this.GetDevicePlatform())
                {
                    case Platforms.Tigris:
                    case Platforms.Dragon:
                    case Platforms.Duplo:
                    case Platforms.JLC:
                    case Platforms.Modulo:
                    case Platforms.ModuloWMH:
                    case Platforms.Phoenix:
                    case Platforms.Piranha:
                    case Platforms.Take5:
                    case Platforms.Viking:
                    case Platforms.Lotus:
                    case Platforms.RealLotus:
                    case Platforms.Magellan:
                    case Platforms.PLL:
                    case Platforms.Rainbow:
                    case Platforms.PHMeter:
                    case Platforms.FireFox:
                        return serviceModeStatus;
                    case Platforms.Taurus:
                        // Casts the data block to TaurusData, so this branch needs a current
                        // device whose data block has that type.
                        TaurusData taurusData = (TaurusData)Instance.CurrentDevice.GetDataBlock();
                        if (taurusData.ActiveCassette == CassetteType.Cassette_SER)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    default:
                        // Platforms not listed above, and Unknown, read the same field as the
                        // listed ones.
                        return serviceModeStatus;

                }
            }
            // Every platform, listed or not, stores the value in the field. On Taurus the getter
            // does not read the field back, so setting the value there does not change what the
            // getter returns.
            set
            {
                // status will be set to false if the <stop to back door> command is accepted
                switch (this.GetDevicePlatform())
                {
                    case Platforms.Tigris:
                    case Platforms.Dragon:
                    case Platforms.Duplo:
                    case Platforms.JLC:
                    case Platforms.Modulo:
                    case Platforms.ModuloWMH:
                    case Platforms.Phoenix:
                    case Platforms.Piranha:
                    case Platforms.Take5:
                    case Platforms.Viking:
                    case Platforms.Lotus:
                    case Platforms.RealLotus:
                    case Platforms.Magellan:
                    case Platforms.PLL:
                    case Platforms.Rainbow:
                    case Platforms.PHMeter:
                    case Platforms.FireFox:
                        serviceModeStatus = value;
                        break;
                    default:
                        serviceModeStatus = value;
                        break;

                }
            }
        }

        #region events


        /// <summary>
        /// Called when [interface connection completed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PRIRONOR.DevicePackage.IO.ConnectionCompletedEventArgs"/> instance containing the event data.</param>
        private void OnInterfaceConnectionCompleted(object sender, ConnectionCompletedEventArgs e)
        {
            // Passes on the interface's own Connected flag, so listeners get the same
            // InterfaceConnectionStateChanged event here as from InitInterface and CloseInterface.
            if (InterfaceConnectionStateChanged != null)
            {
                InterfaceConnectionStateChanged(this, new InterfaceConnectionStateChangedArgs(e.Connected));
            }
        }


        #endregion  //events


        /// <summary>
        /// Syncronization lock object
        /// </summary>
        private static Object syncLock = new Object();

        /// <summary>
        /// Gets or sets the current serial interface params.
        /// </summary>
        /// <value>The current params.</value>
        private SerialInterfaceParams currentParams;
    }

}
