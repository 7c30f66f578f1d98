using System.Linq;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// Class to execute activity of getting temperature adjusment history
    /// from the PRIRONOR device.
    /// </summary>
    public class TempAdjustmentHistory : Activity
    {
        private ExecuteCommand command;
        private HistoryResult result;
        /// <summary>
        /// Initializes a new instance of the TempAdjustmentHistory.
        /// </summary>
        public TempAdjustmentHistory() : base()
        {
            
        }

        /// <summary>
        /// Executes GetTempAdjustmentHistory
        /// 
        /// Parameters:
        /// 0: the history to read (1: service temperature adjustment,
        ///    2: user temperature adjustment, 3: user temperature test)
        /// 
        /// Optional Parameters:
        /// none
        /// </summary>
        /// <param name="args">Optional arguments</param>
        /// <returns>True, if device has been updated</returns>
        public override bool Execute(params object[] args)
        {
            bool success = true;

            // Command and protocol flags are set up only on the first call; later calls reuse the
            // same command and its event subscription.
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                command = new ExecuteCommand();
                command.Updated += CommandUpdatedEventHandler;
                Result.Initialized = true;
            }

            // A new result is made on each call, so entries from an earlier history are not mixed
            // in.
            result = new TempAdjustmentHistoryResult();
            // args[0] must be a boxed int; any value other than 1, 2 or 3 sends no command and
            // returns true.
            if ((int)args[0] == 1)
            {
                // Service temperature adjustment entries
                success = command.Execute(CommandID.GetTempAdjustmentHistoryFromServiceMode, null);
                result.HistoryMode = DeviceHistoryMode.ServiceTempAdjustmentHistory;
            }
            else if ((int)args[0] == 2)
            {
                // User temperature adjustment entries
                success = command.Execute (CommandID.GetTempAdjustmentHistoryFromUserMode, null);
                result.HistoryMode = DeviceHistoryMode.UserTempAdjusmentHistory;
            }
            else if ((int)args[0] == 3)
            {
                // User temperature test entries
                success = command.Execute (CommandID.GetTempAdjustmentHistoryFromUserModeAfterTest, null);
                result.HistoryMode = DeviceHistoryMode.UserTempTestHistory;
            }
            return success;
        }

        public override void End()
        {
            command.End();
            base.End();
        }

        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Updates arriving after completion or after a cancel are ignored.
            if (Done || e.Result.State == ActivityEventState.Cancelled)
            {
                return;
            }

            CommandResult cmdResult = (CommandResult)e.Result.Data;
            Result.Data = result;

            Result.State = ActivityEventState.InProgress;
            switch (cmdResult.Status)
            {
                // Both statuses carry one raw entry; only EndOfHistory ends the activity as
                // Finished.
                case ResponseStatus.IncorrectData:
                case ResponseStatus.EndOfHistory:
                    result.HistoryEntry = cmdResult.RawData;
                    result.GoToNextHistoryEntry();

                    if (cmdResult.Status == ResponseStatus.EndOfHistory)
                    {
                        Done = true;
                        Result.State = ActivityEventState.Finished;
                    }
                    break;

                case ResponseStatus.TimeoutExpired:
                    Result.Error = DevicePackageError.TimeoutExpiredError;
                    Result.State = ActivityEventState.Failed;
                    break;

                case ResponseStatus.DeviceBusy:
                    Result.State = ActivityEventState.Failed;
                    Result.Error = DevicePackageError.PreviousDataPending;
                    break;
            }
            
            // Listeners are told on every update, even for statuses not handled above, which leave
            // the state InProgress.
            Update();
        }
    }
}
