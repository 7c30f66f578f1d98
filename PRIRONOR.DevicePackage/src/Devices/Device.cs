/*
 * Device wraps one instrument. It holds the instrument's platform, a Protocol that turns command
 * IDs into strings and parses replies, a communications interface that sends the strings, and a
 * DeviceDataController that owns the data block of values read from the instrument.
 * Initialize(protocol, dataController) connects these pieces: the controller receives the same
 * Protocol and the current Interface, so Interface must be assigned before that call. Reads and
 * writes go through the data block, and DeviceDataChanged is raised whenever an item comes back
 * with status Present. Platform is grouped into a base family, and ResetDataBlock picks the
 * controller class from it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using PRIRONOR.DevicePackage.Devices.FireFox;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.DevicePackage.Devices
{
    public class Device
    {
        /// <summary>
        /// Backing delegates for the three custom events; the event accessors add and remove
        /// subscribers here, and the methods below invoke the fields directly.
        /// </summary>
        private DeviceDataArrivedHandler deviceDataArrivedHandler;
        private ResultReadyEventHandler resultReadyEventHandler;        
        private EventHandler<DeviceDataChangedEventArgs> deviceDataChangedEventHandler;

        /// <summary>
        /// Each Initialize overload creates a new queue, so DeviceInformation returns null before
        /// the first Initialize call and loses any queued IDs on re-initialization.
        /// </summary>
        private Queue<DataID> deviceData;
        private ICommunicationsInterface myInterface;
        /// <summary>
        /// Set by the constructors and SetDeviceType, and read through Platform; changing it does
        /// not replace an existing DataController.
        /// </summary>
        private Platforms deviceType;

        /// <summary>
        /// XmlSerializer skips members marked XmlIgnore; Protocol is supplied at run time by
        /// Initialize.
        /// </summary>
        [XmlIgnore]
        public Protocol Protocol { get; set; }

        public event DeviceDataArrivedHandler DeviceDataArrived
        {
            add { deviceDataArrivedHandler += value; }
            remove { deviceDataArrivedHandler -= value; }
        }

        public event ResultReadyEventHandler ResultReady
        {
            add { resultReadyEventHandler += value; }
            remove { resultReadyEventHandler -= value; }
        }

        [XmlIgnore]        
        public Platforms Platform
        {
            get { return deviceType; }
        }

        [XmlIgnore]
        public Platforms BasePlatform
        {
            get
            {
                switch (deviceType)
                {
                    case Platforms.Lotus:
                    case Platforms.RealLotus:
                    case Platforms.Magellan:
                    case Platforms.PLL:
                    case Platforms.Rainbow:
                    case Platforms.DaVinci:
                    case Platforms.PHMeter:
                    case Platforms.FireFox:
                        return Platforms.Lotus;
                    case Platforms.Tigris:
                    case Platforms.Duplo:
                    case Platforms.Dragon:
                    case Platforms.JLC:
                    case Platforms.Modulo:
                    case Platforms.ModuloWMH:
                    case Platforms.Phoenix:
                    case Platforms.Piranha:
                    case Platforms.Take5:
                    case Platforms.Viking:
                        return Platforms.Tigris;
                    case Platforms.Vulkan:
                    case Platforms.Gobi:
                    case Platforms.GobiBoost:
                    case Platforms.GobiF:
                        return Platforms.Vulkan;
                    case Platforms.Taurus:
                        return Platforms.Taurus;
                    case Platforms.SICSBalance:
                        return Platforms.SICSBalance;
                }

                return Platforms.Unknown;
            }
        }

        [XmlIgnore]
        public string Name { get; set; }

        [XmlIgnore]
        public string MasterDeviceType { get; set; }
       
        public event EventHandler<DeviceDataChangedEventArgs> DeviceDataChanged
        {
            // Delegate.Combine on a null field returns value itself, so the first subscriber needs
            // no special case; the result matches += on the other events.
            add { deviceDataChangedEventHandler = (EventHandler<DeviceDataChangedEventArgs>)Delegate.Combine(deviceDataChangedEventHandler, value); }
            remove { deviceDataChangedEventHandler = (EventHandler<DeviceDataChangedEventArgs>)Delegate.Remove(deviceDataChangedEventHandler, value); }
        }


        /// <summary>
        /// Initialize(protocol, dataController) copies this value into the controller once, so a
        /// later assignment here does not reach the controller.
        /// </summary>
        public ICommunicationsInterface Interface
        {
            get { return myInterface; }
            set { myInterface = value; }
        }

        [XmlIgnore]
        public DeviceDataController DataController { get; set; }

        [XmlIgnore]
        public Queue<DataID> DeviceInformation
        {
            get
            {
                return deviceData;
            }
        }

        [XmlIgnore]
        public bool Virtual { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        public Device()
        {
            deviceType = Platforms.Unknown;
        }

        public Device(Platforms type)
        {
            deviceType = type;
        }

        /// <summary>
        /// Only creates the queue; Protocol and DataController keep whatever values they already
        /// have.
        /// </summary>
        public virtual void Initialize()
        {
            deviceData = new Queue<DataID>();
        }

        /// <summary>
        /// protocol and dataController must not be null. The protocol is initialised before the
        /// controller is given it, and the controller receives the Interface property's value at
        /// this moment.
        /// </summary>
        public virtual void Initialize(Protocol protocol, DeviceDataController dataController)
        {
            deviceData = new Queue<DataID>();

            Protocol = protocol;
            Protocol.Initialize();
            
            DataController = dataController;
            DataController.Protocol = Protocol;
            DataController.Interface = Interface;
        }

        /// <summary>
        /// e.Result must be a CommandResult, or the cast throws InvalidCastException; the result is
        /// wrapped and passed to ResultReady subscribers.
        /// </summary>
        private void Activity_ActivityEvent(object sender, ActivityEventArgs e)
        {
            ResultReadyEventArgs eventArgs = new ResultReadyEventArgs((CommandResult)e.Result);
            resultReadyEventHandler(this, eventArgs);
        }

        /// <summary>
        /// Sends a command to the device.
        /// </summary>
        /// <param name="cmdID">The Command ID</param>
        /// <param name="args">Additional arguments</param>
        /// <returns>Indicates whether the command was added to the processor buffer</returns>
        public bool ExecuteCommand(CommandID cmdID, CommandArgs args)
        {
            return true;
        }

        public void GetDeviceData()
        {

        }

        /// <summary>
        /// Does nothing for null args or when no one subscribes to DeviceDataArrived. e.Result is
        /// cast to DataResult; dataPresent is false only for status NotAvailable, so Present gives
        /// true, and the final flag is true when the activity status is Done.
        /// </summary>
        protected void OnDeviceDataEvent(object sender, ActivityEventArgs e)
        {
            if (e != null)
            {
                if (deviceDataArrivedHandler != null)
                {
                    DataResult result = (DataResult)e.Result;
                    bool dataPresent = result.DataItem.Status != DataItemState.NotAvailable;
                    DeviceDataReadEventArgs args = new DeviceDataReadEventArgs(result.DataItem.ID, dataPresent, result.DataItem.Data, e.Status == ActivityEventState.Done);

                    deviceDataArrivedHandler(this, args);
                }
            }
        }

        /// <summary>
        /// The Protocol gets the string before it is sent; returns true only when Interface.Send
        /// reports a positive count.
        /// </summary>
        public bool SendThroughInterface(string output)
        {
            Protocol.ProcessBeforeSending(output);
            return (Interface.Send(output) > 0);
        }

        /// <summary>
        /// Compares the exact Platform, not BasePlatform; for a Gobi device,
        /// IsSubType(Platforms.Vulkan) returns false.
        /// </summary>
        public bool IsSubType(Platforms subtype)
        {
            if (Platform == subtype)
            {
                return true;
            }

            return false;
        }

        public void OnDeviceDataChanged(DataItem dataItem)
        {
            // Items that are null or not Present are dropped silently, matching the check in
            // SetDataToDataBlock and ProcessResponseFromGetDataCommand.
            if (deviceDataChangedEventHandler != null && dataItem != null && dataItem.Status == DataItemState.Present)
                deviceDataChangedEventHandler(this, new DeviceDataChangedEventArgs(dataItem));
        }

        public virtual DataItem SetDataToDataBlock(DataID dataID, Object value)
        {
            DataItem Item = null;

            // The exact-type test means only an instance of DataItem itself uses the DataItem
            // overload; a null value or a subclass instance goes to the object overload.
            // GetDataBlock() must return a block here.
            if (value != null && value.GetType() == typeof(DataItem))
            {
                Item = GetDataBlock().SetData(dataID, (DataItem)value);
            }
            else
            {
                Item = GetDataBlock().SetData(dataID, value);
            }

            if (deviceDataChangedEventHandler != null && Item != null && Item.Status == DataItemState.Present)
                deviceDataChangedEventHandler(this, new DeviceDataChangedEventArgs(Item));

            return Item;
        }

        /// <summary>
        /// With no data block this returns a NotAvailable item with null Data instead of null, so
        /// IsGobi and similar checks return false rather than failing.
        /// </summary>
        public virtual DataItem GetDataFromDataBlock(DataID dataID)
        {
            if (GetDataBlock() != null)
            {
                return GetDataBlock().GetData(dataID);
            }
            else
            {
                return new DataItem(dataID, null, DataItemState.NotAvailable);
            }
        }


        /// <summary>
        /// Needs DataController to be set, as does GetCommandToWriteData.
        /// </summary>
        public virtual PendingCommand GetCommandToReadData(DataID dataID)
        {
            return DataController.GetCommandToReadData(dataID);
        }

        public virtual PendingCommand GetCommandToWriteData(DataID dataID, params Object[] args)
        {
            return DataController.GetCommandToWriteData(dataID, args);
        }
        
        public virtual ResponseType ProcessResponseFromGetDataCommand(DataID dataID, CommandResult result, ref DataResult dataResult)
        {
            // The controller fills dataResult by reference; the event below reads the filled item,
            // so dataResult must be non-null after the call.
            ResponseType responseType = DataController.GetData_ProcessResponse(dataID, result, ref dataResult);

            // Send event here if data is present.
            if (deviceDataChangedEventHandler != null && dataResult.DataItem != null && dataResult.DataItem.Status == DataItemState.Present)
                deviceDataChangedEventHandler(this, new DeviceDataChangedEventArgs(dataResult.DataItem));

            return responseType;
        }

        /// <summary>
        /// Returns null until a controller exists, for example after construction and before
        /// Initialize, or after ResetDataBlock on an unlisted platform. GenericDevice overrides
        /// this to return its own block.
        /// </summary>
        public virtual DeviceDataBlock GetDataBlock()
        {
            if (DataController != null)
            {
                return DataController.DeviceDataBlock;
            }

            return null;
        }

        public T GetDataBlock<T>() where T : DeviceDataBlock
        {
            // The as cast gives null both when there is no block and when the block is not a T.
            return GetDataBlock() as T;
        }

        public GetDataActivity CreateDataGetter(DataID dataID)
        {
            return DataController.CreateDataGetter(dataID);
        }

        public virtual void Close()
        {
            // Only DeviceDataChanged subscribers are removed; DeviceDataArrived and ResultReady
            // keep theirs. The invocation list is copied first, so removing through the event
            // accessor while looping over it is allowed.
            if(deviceDataChangedEventHandler != null)
            {
                Delegate[] delegateList = deviceDataChangedEventHandler.GetInvocationList();

                foreach(Delegate delegateToRemove in delegateList)
                    DeviceDataChanged -= delegateToRemove as EventHandler<DeviceDataChangedEventArgs>;
            }
        }

        /// <summary>
        /// Checks for the type of device and then assigns the correct data controller to the device.
        /// </summary>
        public virtual void ResetDataBlock()
        {
            // Clearing first means Unknown or any unlisted platform ends with no controller. The
            // new controller is not given Protocol or Interface here; that happens only in
            // Initialize(protocol, dataController).
            DataController = null;

            switch (Platform)
            {
                // PHMeter gets its own controller even though BasePlatform groups it with Lotus,
                // and FireFox below does the same.
                case Platforms.PHMeter:
                    DataController = new PHMeter.PHMeterDataController();
                    break;
                case Platforms.Lotus:
                case Platforms.RealLotus:
                case Platforms.Magellan:
                case Platforms.PLL:
				case Platforms.Rainbow:
                case Platforms.DaVinci:
                    DataController = new Lotus.LotusDataController();
                    break;

                case Platforms.FireFox:
                    DataController = new FireFox.FireFoxDataController();
                    break;
                case Platforms.Tigris:
                case Platforms.Duplo:
                case Platforms.Dragon:
                case Platforms.JLC:
                case Platforms.Modulo:
                case Platforms.ModuloWMH:
                case Platforms.Phoenix:
                case Platforms.Piranha:
                case Platforms.Take5:
                case Platforms.Viking:
                    DataController = new Tigris.TigrisDataController();
                    break;
                case Platforms.Vulkan:
                case Platforms.Gobi:
                case Platforms.GobiBoost:
                case Platforms.GobiF:
                    DataController = new Vulkan.VulkanDataController();
                    break;
                case Platforms.Taurus:
                    DataController = new Taurus.TaurusDataController();
                    break;
                case Platforms.SICSBalance:
                    DataController = new SICSBalance.SICSBalanceDataController();
                    break;
            }
        }

        /// <summary>
        /// Determines if the device is a GobiBoost.
        /// </summary>
        /// <returns>Returns true if it is a GobiBoost otherwise it returns false</returns>
        public bool IsGobiBoost()
        {
            // Get the DataID for the model
            DataItem dataItem = this.GetDataFromDataBlock(DataID.Type);
            // Data must be a string, or the cast throws; the comparison is exact and
            // case-sensitive against the two model strings.
            if (dataItem != null && dataItem.Data != null)
            {
                string model = (string)dataItem.Data;

                if (model == "HR83" || model == "HG63")
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Determines if the device is a GobiF.
        /// </summary>
        /// <returns>Returns true if it is a GobiF otherwise it returns false</returns>
        public bool IsGobiF()
        {
            // Get the DataID for the model
            DataItem dataItem = this.GetDataFromDataBlock(DataID.Type);
            // Same Type lookup as IsGobiBoost, with an exact match against a single model string.
            if (dataItem != null && dataItem.Data != null)
            {
                string model = (string)dataItem.Data;

                if (model == "HG-F")
                    return true;
            }

            return false;
        }

        public bool IsGobi()
        {
            // Get the DataID for the software version
            DataItem dataItem = this.GetDataFromDataBlock(DataID.SoftwareVersion);
            // Reads SoftwareVersion rather than Type; e.g. "HG1.0" returns true, while "H" fails
            // the length check and returns false.
            if (dataItem != null && dataItem.Data != null)
            {
                string verison = (string)dataItem.Data;

                if (verison.Length > 1 && verison[0]=='H' && verison[1]=='G')
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the platform for the device.
        /// </summary>
        /// <param name="platform">The Platform to set</param>
        public void SetDeviceType(Platforms platform)
        {
            // Only changes Platform; call ResetDataBlock afterwards to get the matching
            // controller.
            deviceType = platform;
        }

        public void SendQuickCommand(CommandID command, CommandArgs args)
        {
            // Unlike SendThroughInterface, this skips ProcessBeforeSending and ignores the count
            // returned by Send.
            string commandString = Protocol.GetCommandString(command, args);
            Interface.Send(commandString);
        }

    }
}
