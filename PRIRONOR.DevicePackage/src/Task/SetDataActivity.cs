/*
 * Writes one data item to the current device and, once the device accepts it, stores the value in
 * the device's data block. The first Execute captures the current device and creates an
 * ExecuteCommand, whose updates arrive in CommandUpdatedEventHandler. The TypeDefinition ID
 * instead goes to the data controller's LoadTDNR, which receives TDNRLoadUpdatedEventHandler.
 * Subclasses set DataID and DataValue through the protected properties. End stops the command,
 * closes a Vulkan data controller and detaches the TDNR handler.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Vulkan;
using PRIRONOR.DevicePackage.TypeDefinition;

namespace PRIRONOR.DevicePackage.Task
{
    /// <summary>
    /// Executes the command to write data to the balance
    /// </summary>
    public class SetDataActivity : Activity
    {
        private Device myDevice;
        private DataID dataId;
        private PendingCommand pendingCommand;
        private ExecuteCommand command;
        private object dataValue;

        protected DataID DataID { get { return dataId; } set { dataId = value; } }
        protected object DataValue { get { return dataValue; } set { dataValue = value; } }
        
        public SetDataActivity()
        {
        }

        public SetDataActivity(DataID dataId)
        {
            this.dataId = dataId;
        }

        public override void End()
        {
            if (command != null)
            {
                command.End();
                command = null;
            }
            if (DeviceContext.BasePlatform == Devices.Platforms.Vulkan)
            {
                VulkanDataController dc = DeviceContext.DataController as VulkanDataController;
                dc.CloseDataController();
            }
            if (dataId == DataID.TypeDefinition)
                DeviceContext.DataController.TdnrUpdatedEventHandler -= TDNRLoadUpdatedEventHandler;
            base.End();
        }


        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                myDevice = DeviceManager.Instance.CurrentDevice;
                // The command is created once per activity, and later Execute calls reuse the same
                // command and device.
                command = new ExecuteCommand();
                command.Updated += CommandUpdatedEventHandler;
                Result.Initialized = true;
            }
            if (args.Length > 0)
            {
                dataId = (DataID)args[0];
                // Arguments, when given, replace the stored ID and value and must hold both.
                dataValue = args[1];
            }
            if (dataId == DataID.TypeDefinition)
                return DeviceContext.DataController.LoadTDNR((TD)dataValue, TDNRLoadUpdatedEventHandler);
            this.pendingCommand = myDevice.GetCommandToWriteData(dataId, dataValue);
            // A null command means the device has nothing to send for this ID. Execute then
            // returns true and raises no Update.
            if (pendingCommand != null)
                return command.Execute(pendingCommand.Command, pendingCommand.Args);
            else
                return true;
        }

        private void TDNRLoadUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            switch (e.Result.State)
            {
                case ActivityEventState.Done:
                    Result = e.Result;
                    Update(ActivityEventState.Done);
                    break;

                case ActivityEventState.Busy:
                    Update(ActivityEventState.Busy);
                    break;

                case ActivityEventState.Error:
                    // Errors are passed on only for Vulkan and Taurus. On other platforms an error
                    // from the load leaves the activity with no further update.
                    if (DeviceContext.BasePlatform == Devices.Platforms.Vulkan ||
                        DeviceContext.BasePlatform == Devices.Platforms.Taurus)
                    {
                        Result = e.Result;
                        Update(ActivityEventState.Error);
                    }
                    break;
            }
        }

        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Next updates are skipped before Data is cast to CommandResult.
            if (e.Result.State == ActivityEventState.Next) return;
            CommandResult r = (CommandResult)e.Result.Data;
            switch (r.Status)
            {
                case ResponseStatus.WaitingForNextCommand:
                case ResponseStatus.Success:
                    DataResult d = new DataResult();
                    // The value enters the data block only after the device accepts it.
                    // WaitingForNextCommand stores it too but keeps the activity Busy.
                    d.DataItem = myDevice.SetDataToDataBlock(dataId, dataValue);
                    Result.Data = d;
                    if (r.Status == ResponseStatus.WaitingForNextCommand) Result.State = ActivityEventState.Busy;
                    else Result.State = ActivityEventState.Done;
                    break;
                case ResponseStatus.LogicalError:
                    Result.State = ActivityEventState.Error;
                    Result.Error = DevicePackageError.Err_SICS_L;
                    break;
                case ResponseStatus.SyntaxError:
                    Result.State = ActivityEventState.Error;
                    Result.Error = DevicePackageError.Err_SICS_ES;
                    break;
                default:
                    Result.State = ActivityEventState.Error;
                    Result.Error = DevicePackageError.Err_Unknown;
                    break;
            }
            // A single Update reports every outcome, success or error.
            Update();
        }

    }
}
