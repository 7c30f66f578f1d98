/*
 * Runs an internal weight test on a balance. The first Execute call checks the platform and sends
 * a status request, and the command handler reads the number of internal weights and the balance
 * status from the reply. A user key press sends a start command with the chosen setting. Once that
 * is accepted, the test switches back to status requests and repeats them on a timer while the
 * balance reports status 9, ending with Completed when the status returns to 0 to 3. The function
 * field tells the handler which reply to expect, and commandAccepted separates errors on a fresh
 * command from later ones.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Tests
{
    public class InternalWeightTest : Activity
    {

        #region Construction and Finalization

        public InternalWeightTest() 
            : base()
        {

        }

        #endregion

        #region Methods

        public override void End()
        {
            if (command != null)
            {
                command.End();
                command = null;
            }

            base.End();
        }

        public override bool Execute(params object[] args)
        {
            bool result = true;

            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                    DeviceContext.Protocol.ResetFlags();

                // Any platform other than Platform17 fails at once with ParserNotFound, and no
                // command is sent.
                if (DeviceContext.BasePlatform != Platforms.Platform17)
                {
                    Result.Error = DevicePackageError.ParserNotFound;
                    Update(ActivityEventState.Failure);
                    return false;
                }

                activityResult = new InternalWeightTestResult();
                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);

                // Marks the coming replies as answers to a status request for
                // CommandUpdatedEventHandler.
                function = DevicePackageFunction.WeObtainInternalWeightRequest;

                result = command.Execute(CommandID.ExtIntWeightReq);

                // The timeout is only created here; it is started when the balance answers with
                // status 9, and it fires TimeOutEventHandler to ask again.
                timeout = Timeout.CreateTimeout(100, "internalweighttest");
                timeout.TimeoutHandler +=new TimeoutEventHandler(TimeOutEventHandler);

                commandAccepted = false;

                // Initialization is finished by the handler, not here: Result.Initialized is set
                // only when a reply with status 0 to 3 arrives.
                return result;
            }
            else //not first execute
            {
                // For a key press, args[1] must be a boxed int, the value sent with the start
                // command.
                if (args.Length > 0)
                {
                    DevicePackageFunction function = (DevicePackageFunction)args[0];
                    if (function == DevicePackageFunction.UserPressedKey)
                    {
                        // Switching function makes the handler treat the next reply as the answer
                        // to the start command; commandAccepted is cleared so that an error before
                        // acceptance fails the test.
                        this.function = DevicePackageFunction.WeInternalWeightStart;
                            
                        commandAccepted = false;
                        command.Execute(CommandID.ExtIntWeightStart, new CommandArgs((int)args[1]));
                    }
                }
            }
            return result;
        }

        private void TimeOutEventHandler(object sender, TimeoutEventArgs e)
        {            
            // Stopping first makes each timeout a single re-request; the timer restarts only if
            // the next reply again reports status 9.
            timeout.StopTimeOut();
            if (command != null)
                command.Execute(CommandID.ExtIntWeightReq);
        }

        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;

            if (function == DevicePackageFunction.WeObtainInternalWeightRequest)
            {
                switch (commandResult.Status)
                {
                    case ResponseStatus.Accepted:
                        commandAccepted = true;

                        int numberOfWeights = 0;
                        int statusFromBalance = 0;
                        try
                        {
                            // The reply's third item is the weight count and the fourth the
                            // balance status; for example, items '2' and '0' give StatusRead with
                            // two weights. A parse failure or too few items returns with no
                            // update, and that return also skips ClearCommand at the end.
                            numberOfWeights = int.Parse(commandResult.Items[2].Item);
                            statusFromBalance = int.Parse(commandResult.Items[3].Item);
                        }
                        catch
                        {
                            return;
                        }

                        switch (statusFromBalance)
                        {
                            case 0://Idle
                            case 1://Executing a weight test
                            case 2://Performing an activation
                            case 3://Performing a deactivation
                                switch (numberOfWeights)
                                {
                                     //0: Weights not present
                                     //1: One weight present
                                     //2: Two weights present
                                    case 0:
                                        activityResult.Status = InternalWeightTestStatus.NoInternalWeights;
                                        break;
                                    case 1:
                                    case 2:
                                        activityResult.Status = InternalWeightTestStatus.StatusRead;
                                        break;
                                    default:
                                        activityResult.Status = InternalWeightTestStatus.UnexpectedNumberOfInternalWeights;
                                        break;
                                }

                                // The first good reply initializes the test and publishes Idle
                                // with the balance's current setting; any later one, such as after
                                // a start, reports Completed and returns before ClearCommand.
                                if (Result.Initialized == false)
                                {
                                    activityResult.CurrentSetting = statusFromBalance;
                                    Result.Initialized = true;
                                    activityResult.NumberOfInternalWeights = numberOfWeights;
                                    Result.Data = activityResult;
                                    Result.State = ActivityEventState.Idle;
                                    Update();
                                }
                                else
                                {
                                    Result.State = ActivityEventState.Completed;
                                    Update();
                                    return;
                                }
                                break;
                        case 8://Calibration mechanism error
                                activityResult.Status = InternalWeightTestStatus.CalibrationMechanismError;
                                Result.Data = activityResult;
                                Result.State = ActivityEventState.Failure;
                                Result.Error = DevicePackageError.CalibrationMechanismError;
                                Update();
                                break;
                            case 9://Polling state
                                // For status 9 nothing is reported: Result.Data and the state stay
                                // unchanged, and the status is requested again after the timeout.
                                timeout.StartTimeout();
                                break;
                            default:
                                activityResult.Status = InternalWeightTestStatus.UnexpectedStatusValue;
                                // The raw status is kept so that the unexpected value can be
                                // shown.
                                activityResult.StatusFromBalance = statusFromBalance;
                                Result.Data = activityResult;
                                Result.State = ActivityEventState.Failure;
                                Result.Error = DevicePackageError.CalibrationMechanismError;
                                Update();
                                break;
                        }
                        break;
                case ResponseStatus.Error:
                        // An error is reported only before this command was accepted and when the
                        // reply carries a non-zero ID; otherwise it is ignored.
                        if (!commandAccepted && commandResult.ID != 0)
                        {
                            Result.Error = DevicePackageError.CommandNotAccepted;
                            Result.State = ActivityEventState.Failure;
                            Update();
                        }
                        break;
                    case ResponseStatus.PollCIPresp:
                        activityResult.Status = InternalWeightTestStatus.UnexpectedStatusValue;
                        activityResult.StatusFromBalance = -1;
                        Result.Data = activityResult;
                        Result.State = ActivityEventState.Failure;
                        Result.Error = DevicePackageError.CalibrationMechanismError;
                        Update();
                        break;
                    default:
                        Result.Error = DevicePackageError.HardwareFault;
                        Result.State = ActivityEventState.Failure;
                        Update();
                        break;
                }
            }
            else
            {
                switch (commandResult.Status)
                {
                    case ResponseStatus.Accepted:
                        // Switching back to request mode and sending ExtIntWeightReq at once sends
                        // the following replies through the status branch above, which, now that
                        // the test is initialized, ends with Completed or keeps polling on status
                        // 9.
                        function = DevicePackageFunction.WeObtainInternalWeightRequest;
                        commandAccepted = true;
                        activityResult.Status = InternalWeightTestStatus.PollingPosition;
                        Result.Data = activityResult;
                        Result.State = ActivityEventState.Success;
                        Update();
                        command.Execute(CommandID.ExtIntWeightReq);
                        break;
                    case ResponseStatus.Error:
                        if (!commandAccepted)
                        {
                            Result.Error = DevicePackageError.CommandNotAccepted;
                            Result.State = ActivityEventState.Failure;
                            Update();
                        }
                        break;
                    default:
                        Result.Error = DevicePackageError.HardwareFault;
                        Result.State = ActivityEventState.Failure;
                        Update();
                        break;
                }
            }
            // Runs after every reply except the early returns above.
            command.ClearCommand();
        }
        #endregion

        #region Variables
        private ExecuteCommand command;

        InternalWeightTestResult activityResult;

        /// <summary>
        /// Which command the next reply answers: WeObtainInternalWeightRequest for status requests,
        /// WeInternalWeightStart after a key press.
        /// </summary>
        DevicePackageFunction function;

        Timeout timeout;

        /// <summary>
        /// Set true by any accepted reply and cleared before each new command from Execute; errors
        /// count as failures only while it is false.
        /// </summary>
        private bool commandAccepted = true;

        #endregion
    }
}
