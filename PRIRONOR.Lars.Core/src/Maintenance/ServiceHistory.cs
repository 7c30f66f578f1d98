/*
 * Reads the device's service history, one entry for each Execute call, through a HistoryEntry
 * command. The command's update handler adds each returned entry to a shared ServiceHistoryResult.
 * It reports InProgress while the device signals more entries and Finished on the final one.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class ServiceHistory : Activity
    {
        ExecuteCommand command;
        /// <summary>
        /// Created on the first Execute and kept for the whole run, so entries build up across
        /// calls.
        /// </summary>
        ServiceHistoryResult result;

        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                result = new ServiceHistoryResult();
                result.HistoryMode = DeviceHistoryMode.ServiceHistory;

                command = new ExecuteCommand();
                command.Updated += CommandUpdatedEventHandler;
                Result.Initialized = true;
            }

            return command.Execute(CommandID.HistoryEntry, null);
        }

        public override void End()
        {
            command.End();
            base.End();
        }

        void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Position in the response items that holds the entry; the entry is taken only when
            // this item is non-null.
            const int entryItemIndex = 2;
            // Once the final entry has been handled, any later command reports are ignored.
            if (Done)
            {
                return;
            }

            var commandResult = (CommandResult)e.Result.Data;
            Result.State = ActivityEventState.InProgress;
            Result.Data = result;
            // A null command result produces no update at all.
            if (commandResult != null)
            {
                switch (commandResult.Status)
                {
                    case ResponseStatus.SuccessContinued:
                    case ResponseStatus.Success:
                        // Success marks the last entry; SuccessContinued leaves the state
                        // InProgress so another Execute can fetch the next one.
                        if (commandResult.Status == ResponseStatus.Success)
                        {
                            Done = true;
                            Result.State = ActivityEventState.Finished;
                        }

                        if (commandResult.Items[entryItemIndex].Item != null)
                        {
                            result.HistoryEntry = commandResult.RawData;
                            result.GoToNextHistoryEntry();
                            Result.Data = result;
                        }

                        break;
                    case ResponseStatus.Error:
                    case ResponseStatus.NotAvailableInThisMode:
                        Result.State = ActivityEventState.Error;
                        Result.Error = DevicePackageError.GenericError;
                        break;
                }

                Update();
            }
        }
    }
}
