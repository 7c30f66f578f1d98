/*
 * Resets stored serial numbers on a device as an activity. The first Execute copies the serial
 * numbers already in the device context into an EraseDataTestResult and flags an invalid setup
 * when a propulsion serial number is present. It then prepares the command and publishes the
 * result, sending nothing yet. Each later Execute takes a DataID and sends the matching reset
 * command. The reply handler reports the reset item through Result.UserData; when more than one
 * argument was given, it chains a reset of the weighing unit serial number.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
    public class EraseDataTest : Activity
    {
        EraseDataTestResult testResult;
        ExecuteCommand executeCommand;
        /// <summary>
        /// Set on each Execute call from the argument count; decides whether a successful reply
        /// chains another reset.
        /// </summary>
        bool multipleItems;
        /// <summary>
        /// The item whose reset is in flight, copied into UserData when the reply succeeds.
        /// </summary>
        DataID formattedItem;

        public EraseDataTest()
        {
            testResult = new EraseDataTestResult();
        }

        public override void End()
        {
            if (executeCommand != null)
            {
                executeCommand.End();
                // Nulled so a second End call doesn't end the command again.
                executeCommand = null;
            }

            base.End();
        }

        public override bool Execute(params object[] args)
        {
            bool success = true;

            if (!base.Result.Initialized)
            {
                if (base.DeviceContext.Protocol != null)
                {
                    base.DeviceContext.Protocol.ResetFlags();
                }

                // BRIDGE_SN fills the Terminal fields of the result and WEIGHING_UNIT_SN the
                // Bridge fields; an absent or empty item leaves them false and null.
                DataItem data = DeviceContext.GetDataFromDataBlock(DataID.BRIDGE_SN);
                if (data != null && data.Status != DataItemState.EMPTY_ITEM)
                {
                    testResult.TerminalPresent = true;
                    testResult.TerminalSNR = (string)data.Data;
                    base.Result.State = ActivityEventState.Updated;
                }

                data = DeviceContext.GetDataFromDataBlock(DataID.WEIGHING_UNIT_SN);
                if (data != null && data.Status != DataItemState.EMPTY_ITEM)
                {
                    testResult.BridgePresent = true;
                    testResult.BridgeSNR = (string)data.Data;
                    base.Result.State = ActivityEventState.Updated;
                }

                data = DeviceContext.GetDataFromDataBlock(DataID.PROPULSION_SN);
                if (data != null && data.Status != DataItemState.EMPTY_ITEM)
                {
                    // The result is still published and Initialized still set, so later Execute
                    // calls go ahead despite this error.
                    base.Result.Error = DevicePackageError.ERR_INVALID_SETUP;
                    base.Result.State = ActivityEventState.Error;
                }

                executeCommand = new ExecuteCommand();
                executeCommand.Updated += CommandUpdatedEventHandler;

                base.Result.Data = testResult;
                Update();

                base.Result.Initialized = true;

                return success;
            }

            multipleItems = args.Length > 1;

            // Any other DataID sends nothing and leaves formattedItem from the previous call.
            if ((DataID)args[0] == DataID.BRIDGE_SN)
            {
                executeCommand.Execute(Commands.RESET_BRIDGE_SN, null);
                formattedItem = DataID.BRIDGE_SN;
            }
            else if ((DataID)args[0] == DataID.WEIGHING_UNIT_SN)
            {
                executeCommand.Execute(Commands.RESET_WEIGHING_UNIT_SN, null);
                formattedItem = DataID.WEIGHING_UNIT_SN;
            }

            return success;
        }

        /// <summary>
        /// Handler updated event.
        /// </summary>
        void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;
            
            if (commandResult != null)
            {
                switch (commandResult.Status)
                {
                    case ResponseStatus.success:
                        if (multipleItems)
                        {
                            base.Result.UserData = formattedItem;
                            Update(ActivityEventState.Completed);

                            // Example: Execute(DataID.BRIDGE_SN, x) resets the bridge serial and
                            // reports BRIDGE_SN as Completed. This call then resets the weighing
                            // unit serial with one argument, so its reply reports WEIGHING_UNIT_SN
                            // as Success and the chain stops.
                            Execute(DataID.WEIGHING_UNIT_SN);
                            return;
                        }
                        else
                        {
                            base.Result.UserData = formattedItem;
                            Update(ActivityEventState.Success);
                        }
                        break;

                    case ResponseStatus.failure:
                        Result.Error = DevicePackageError.ERR_FAILURE;
                        Update(ActivityEventState.Error);
                        break;

                    // Other statuses produce no update.
                    default:
                        break;
                }
            }
        }
    }
}
