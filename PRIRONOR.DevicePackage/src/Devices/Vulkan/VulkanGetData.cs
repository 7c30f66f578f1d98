using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.DevicePackage.Devices.Vulkan
{
    /// <summary>
    /// Fetches a single data item. Type-definition fields are served from the cached block, or read
    /// into it first through an EaromController. Other items go through the generic command path.
    /// </summary>
    public class VulkanGetData : GetDataActivity
    {
        #region [Fields]

        private EaromController slave;

        private VulkanData dataBlock;

        #endregion

        #region [Construction]

        public VulkanGetData(DataID deviceDataID) :
            base(deviceDataID)
        {
            this.slave = null;
            // The data block is taken from the current device when the getter is created. The cast
            // requires that device to be a Vulkan device.
            this.dataBlock = (VulkanData)Device.GetDataBlock();
        }

        #endregion

        #region [Command Handling]

        /// <summary>
        /// This updated event handler is responsible for the dealing with the common commands
        /// that is used for the elaboration of the data items in parts.
        /// </summary>
        protected override void OnCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            DataResult dataResult = new DataResult();
            Result.Data = dataResult;

            CommandResult cr = (CommandResult)e.Result.Data;
            if (cr != null)
            {
                //ProcessResponseFromGetDataCommand calls Vulkan GetData_ProcessResponse
                //This function return response type
                ResponseType responseType = Device.ProcessResponseFromGetDataCommand(DataID, cr, ref dataResult);

                //For every command we are expecting max 2 responses, but a few of then expecting
                //that response two have status MoreResponsesPending
                //For those few commands we cannot process responses here due to that some of the responses
                //with status MoreResponsesPending have response type "IntermediateData" and some have
                //"NotProcessed".
                //"responseType" will also verify if the Earom exist.
                //If not, it will return "FinalData", equal to Complete status that will remove
                //all unnecessary commands be send.
                if (cr.Status == ResponseStatus.EndFunction ||
                    cr.Status == ResponseStatus.Success ||
                    cr.Status == ResponseStatus.SyntaxError)
                {
                    // These statuses always end the command, whatever the parser returned.
                    dataResult.NoMoreResponseForLastCommand = true;
                    Update();
                    return;
                }

                // For MoreResponsesPending, only FinalData or another non-intermediate result ends
                // the command early. This covers cases such as a missing calibration date.
                switch (responseType)
                {
                    case ResponseType.IntermediateData:
                    case ResponseType.NotProcessed:
                        break;
                    default:
                        dataResult.NoMoreResponseForLastCommand = true;
                        break;
                }

                Update();
            }
        }

        public override void End()
        {
            if (slave != null)
            {
                slave.End();
            }

            base.End();
        }

        private void EaromControllerUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            DataResult dataResult = new DataResult();

            if (slave != null)
            {
                ActivityResult ares = e.Result;
                // Every outcome of the read ends the request. Errors and timeouts report the
                // item as absent.
                dataResult.NoMoreResponseForLastCommand = true;

                if (ares.State == ActivityEventState.Done)
                {
                    // The controller has filled the shared block, so the requested field is read
                    // from there.
                    dataResult.DataItem = dataBlock.GetData(DataID);
                }
                else
                {
                    dataResult.DataItem = new DataItem(DataID, string.Empty, DataItemState.Absent);
                }
                Result.Data = dataResult;
                Update();
            }
        }

        public override bool Execute(params object[] args)
        {
            bool bSuccess = true;
            DataResult res = null;

            // The first argument, if present, overrides the id passed at construction.
            if (args.Length > 0)
            {
                DataID = (DataID)args[0];
            }

            switch (DataID)
            {
                case DataID.TDNR:
                case DataID.ServiceDate:
                case DataID.Lin5Flag:
                case DataID.SNRBalance:
                case DataID.StandardCalibrationWeight:
                case DataID.AutoZeroFlag:
                    {
                        // The type-definition fields are loaded in one read and cached in the
                        // block. Later requests for any of these fields are answered from the
                        // cache without contacting the instrument.
                        if (dataBlock.EaromSet == false)
                        {
                            this.slave = new EaromController();
                            this.slave.Updated += new ActivityUpdatedEventHandler(this.EaromControllerUpdatedEventHandler);
                            bSuccess = slave.Execute(DevicePackageFunction.Function_Read);
                        }
                        else
                        {
                            res = new DataResult();
                            res.DataItem = dataBlock.GetData(DataID);
                            res.NoMoreResponseForLastCommand = true;
                            Result.Data = res;
                            Update();
                        }
                        break;
                    }
                // Answered immediately as Absent, without sending a command.
                case DataID.AdjustBlocksStates:
                    {
                        res = new DataResult();
                        res.DataItem = new DataItem(DataID.AdjustBlocksStates, string.Empty, DataItemState.Absent);
                        res.NoMoreResponseForLastCommand = true;
                        Result.Data = res;
                        Update();
                        break;
                    }
                case DataID.Sticker_All:
                    {
                        res = new DataResult();
                        res.DataItem = new DataItem(DataID.Sticker_All, string.Empty, DataItemState.Absent);
                        res.NoMoreResponseForLastCommand = true;
                        Result.Data = res;
                        Update();
                        break;
                    }
                default:
                    {
                        bSuccess = base.Execute();
                        break;
                    }
            }

            return bSuccess;
        }

        #endregion
    }
}
