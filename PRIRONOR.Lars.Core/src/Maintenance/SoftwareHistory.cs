/*
 * Runs a software-history command against either the terminal or the bridge, chosen by a boolean
 * first argument to Execute, and turns the command's update events into activity results. The
 * first Execute call creates the shared result and command objects and subscribes the handler, and
 * later calls reuse them. Each update is translated by its response status into a history entry, a
 * done flag or an error, then published through Update. End depends on Execute having run first,
 * because the command is only created there.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <exclude />
    public class SoftwareHistory : Activity
    {
        ExecuteCommand command;
        HistoryResult result;

        public SoftwareHistory()
        {
        }

        /// <summary>
        /// Routes the incoming execute command to its subtask where the actual execution logic happens.
        /// </summary>
        /// <param name="args">Command arguments to process.</param>
        /// <returns>Returns true or false depending on whether the ExecuteCommand task executes correctly.</returns>
        public override bool Execute(params object[] args)
        {
            bool retVal = true;

            // Setup runs only while Result is uninitialized, so repeated calls keep the same
            // command, subscription and accumulated history result.
            if ((false == Result.Initialized))
            {
                if (null != DeviceContext.Protocol)
                {
                    DeviceContext.Protocol.ResetFlags();
                }
                result = new SoftwareHistoryResult();
                command = new ExecuteCommand();

                command.Updated += CommandUpdatedEventHandler;
                Result.Initialized = true;
            }

            // args[0] must be a boolean: true selects the terminal history command and false the
            // bridge one; an empty args array throws here.
            if (true == (bool)args[0])
            {
                retVal = command.Execute(CommandID.TerminalSoftwareHistory, null);
            }
            else
            {
                retVal = command.Execute(CommandID.BridgeSoftwareHistory, null);
            }

            return retVal;
        }

        /// <summary>
        /// Ends the device command kernel execution.
        /// </summary>
        public override void End()
        {
            command.End();
            base.End();
        }
        
        void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Events arriving after completion, and the acknowledgement that commands were sent,
            // are ignored without publishing anything.
            if (Done || e.Result.State == ActivityEventState.SentCommands)
            {
                return;
            }

            CommandResult commandResult = (CommandResult)e.Result.Data;

            // Result.Data is attached before the status is checked, so listeners receive the
            // history result even when an error follows.
            Result.Data = result;

            Result.State = ActivityEventState.GotTransportResult;

            if (null != commandResult)
            {
                switch (commandResult.Status)
                {
                    case /*Response status is OK.*/ResponseStatus.Ok:
                        result.HistoryEntry = commandResult.RawData;
                        Done = true;
                        Result.State = ActivityEventState.GotProtocolResult;
                        break;
                    case /*Response status is MORE_DATA.*/ResponseStatus.MoreData:
                        // The mode is fixed from the command ID of the first MoreData response and
                        // left unchanged by later pages.
                        if (DeviceHistoryMode.Unknown == result.HistoryMode)
                        {
                            if (CommandID.TerminalSoftwareHistory == command.Command.ID)
                            {
                                result.HistoryMode = DeviceHistoryMode.TerminalSoftwareHistory;
                            }
                            else
                            {
                                result.HistoryMode = DeviceHistoryMode.BridgeSoftwareHistory;
                            }
                        }
                        result.HistoryEntry = commandResult.RawData;
                        // Advances the history result so that the next response is stored as a new
                        // entry.
                        result.GoToNextHistoryEntry();
                        break;
                    case /*Response status is BAD_CHECKSUM.*/ResponseStatus.BadChecksum:
                        Result.State = ActivityEventState.Error;
                        Result.Error = DevicePackageError.ProtocolBadChecksum;
                        break;

                    case /*Response status is FAILURE.*/ResponseStatus.Failure:
                        Result.Error = DevicePackageError.ProtocolFailure;
                        Result.State = ActivityEventState.Error;
                        break;

                    // Returns before Update, so responses that never arrived are not published.
                    case /*Response does not exist.*/ResponseStatus.NoResponse:
                    default:
                        return;
                }
            }

            // Reached for Ok, MoreData, checksum and failure statuses, and for a null command
            // result, which publishes only the transport-result state.
            Update();
        }
    }
}
