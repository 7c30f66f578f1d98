/*
 * Prepares the device and then runs a hoovering sequence as a child activity, relaying its events.
 * While Result is not initialized, Execute only starts a command chain handled in Command_Updated:
 * internal-weight info, balance parameters, install information list and software info, each
 * result triggering the next request. A software-info status of 0 to 3 raises Initialized, 9 makes
 * a timeout poll software info again, and other values raise nothing. Once initialized, Execute
 * takes an action and, for Start, user input that selects HooverStandardSequence or
 * HooverInternalRepeatability. The child's updates come back through OnActivityUpdatedEventHandler
 * and are raised as this activity's own.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using System;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Defines the Hoover Tool activity action types.
    /// </summary>
    public enum HooverActivityAction
    {
        /// <summary>
        /// Tool action start.
        /// </summary>
        Start,

        /// <summary>
        /// Tool action stop.
        /// </summary>
        Stop,

        /// <summary>
        /// Tool action end.
        /// </summary>
        End,
    }

    /// <summary>
    /// Defines the Hoover Tool Mode.
    /// </summary>
    public enum HooverMode
    {
        /// <summary>
        /// Standard Sequence
        /// </summary>
        [PRIRONOR.Lars.Core.Data.EnumDescription("Standard Sequence")]
        Standard_Sequence = 0x00,

        /// <summary>
        /// Inernal Repeatability
        /// </summary>
        [PRIRONOR.Lars.Core.Data.EnumDescription("Internal Repeatability")]
        Internal_Repeatability = 0x01,
    }

    /// <summary>
    /// Activity for the Hoover Tool.
    /// </summary>
    public class HooverTool : Activity
    {
        #region Private/Protected Members

        /// <summary>
        /// A single command object carries every step of the setup chain. All its results arrive in
        /// Command_Updated, which dispatches them by command ID.
        /// </summary>
        private ExecuteCommand command;
        /// <summary>
        /// Polling timer for software info. It is created stopped and started only when the status
        /// reads 9.
        /// </summary>
        private Timeout getInternalWeightStatusTimeout;
        private DateTime startTime;
        /// <summary>
        /// Current child sequence. It is null before the first Start and after the child is
        /// disposed.
        /// </summary>
        private HooverBase hooverActivity;
        /// <summary>
        /// Given to callers as Result.Data. Its Status holds the last action passed to Execute.
        /// </summary>
        private HooverToolActivityResult hooverToolResult;
        private int internalWeightsCount;
        /// <summary>
        /// Status code from the software-info reply that decides whether setup finishes.
        /// </summary>
        private int internalWeightsStatus;
        /// <summary>
        /// Holds defaults until the balance-parameter reply arrives. It is handed to each child
        /// sequence when that sequence is created.
        /// </summary>
        private HooverBalanceParams balanceParams;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        ///  Constructor for HooverTool Activity to provide initialization of Internal Objects
        /// </summary>
        public HooverTool()
        {
            hooverToolResult = new HooverToolActivityResult(HooverMode.Standard_Sequence);

            balanceParams = new HooverBalanceParams();
            hooverActivity = null;
            command = new ExecuteCommand(); 
            command.Updated += new ActivityUpdatedEventHandler(Command_Updated);

            // The timer is built and stopped at once, so it fires only after StartTimeout at
            // status 9. The value 100 is the delay passed to Timeout.CreateTimeout.
            getInternalWeightStatusTimeout = Timeout.CreateTimeout(100L, "HooverTool-InternalWeightStatusTimeout");
            getInternalWeightStatusTimeout.TimeoutHandler +=
                new TimeoutEventHandler(GetInternalWeightStatusTimeout_EventHandler);
            getInternalWeightStatusTimeout.StopTimeOut();

        }
        #endregion

        #region Overwrited methods from Activity
        /// <summary>
        /// End activity method that releases all resources.
        /// </summary>
        public override void End()
        {
            // The child is ended before the timer and command and then set to null. After that, a
            // later Stop or End takes the no-child path in Execute.
            if (hooverActivity != null)
            {
                hooverActivity.End();
                hooverActivity = null;
            }

            // Setting the field to null after deleting the timer lets a repeated End skip this
            // block.
            if (getInternalWeightStatusTimeout!=null)
            {
                getInternalWeightStatusTimeout.StopTimeOut();
                getInternalWeightStatusTimeout.TimeoutHandler -=
                    new TimeoutEventHandler(GetInternalWeightStatusTimeout_EventHandler);
                getInternalWeightStatusTimeout.DeleteTimeout();
                getInternalWeightStatusTimeout = null;
            }

            if (command != null)
            {
                command.End();
            }

            base.End();
        }

        /// <summary>
        /// This is the main method which executes the action.
        /// It must be implemented for every activity.
        /// </summary>
        /// <param name="args">Arguments to pass to the method.</param>
        /// <returns>True if the operation completed OK.</returns>
        public override bool Execute(params object[] args)
        {
            // Until setup completes, args are ignored and the call only begins the chain. The
            // caller has to call Execute again after Initialized to run an action.
            if (!Result.Initialized)
            {
                command.Execute(CommandID.GetInternalWeightInfo, null);
                return true;
            }
            
            // args[0] must be a HooverActivityAction, and for Start args[1] a HooverUserInput.
            // Other types make these casts throw.
            hooverToolResult.Status = (HooverActivityAction)args[0];

            // inform client that tool action has started
            Result.Data = hooverToolResult;
            Update(ActivityEventState.Started);

            if (hooverToolResult.Status == HooverActivityAction.Start)
            {
                // A new Start ends any existing child, so the field never holds two sequences.
                if (hooverActivity!=null)
                {
                    hooverActivity.End();
                    hooverActivity = null;
                }
                HooverUserInput userInput = (HooverUserInput)args[1];
                switch (userInput.Mode)
                {
                    case HooverMode.Standard_Sequence:
                        hooverActivity = new HooverStandardSequence(userInput, balanceParams);
                        break;
                    case HooverMode.Internal_Repeatability:
                        hooverActivity = new HooverInternalRepeatability(userInput, balanceParams);
                        break;
                }
                hooverActivity.Updated += OnActivityUpdatedEventHandler;
            }

            // Execute activity only if it was created
            if (hooverActivity != null)
            {
                hooverActivity.Execute(hooverToolResult.Status);
            }
            else
            {
                // With no child, for example on a Stop before any Start, Ended is raised here with
                // the current result so the caller still gets a closing event.
                Result.Data = hooverToolResult;
                Update(ActivityEventState.Ended);
            }

            return true;
        }


        #endregion

        #region Event Handler

        private void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult result = e.Result.Data as CommandResult;

            switch ((CommandID)result.ID)
            {
                case CommandID.GetInternalWeightInfo:

                    // Any status other than Completed fails setup with CommunicationFailure.
                    // Balance parameters and software info follow the same rule.
                    if (result.Status == ResponseStatus.Completed)
                    {
                        command.Execute(CommandID.GetBalParams, null);
                    }
                    else
                    {
                        Result.Data = hooverToolResult;
                        Result.Error = DevicePackageError.CommunicationFailure;
                        Update(ActivityEventState.Failed);
                    }
                    break;

                case CommandID.GetBalParams:

                    if (result.Status == ResponseStatus.Completed)
                    {
                        // The balance parameters are rebuilt from the reply items, and then
                        // install information is requested with argument 0.
                        balanceParams = new HooverBalanceParams(result.Items);
                        command.Execute(CommandID.GetInstallInformationList, 
                                new CommandArgs(0));
                    }
                    else
                    {
                        Result.Data = hooverToolResult;
                        Result.Error = DevicePackageError.CommunicationFailure;
                        Update(ActivityEventState.Failed);
                    }
                    break;

                case CommandID.GetInstallInformationList:

                    // The install-information result is not checked, so any update for it moves on
                    // to software info.
                    command.Execute(CommandID.GetSWInfo, null);
                    break;

                case CommandID.GetSWInfo:

                    // Software info must have exactly 4 items: item 2 gives internalWeightsCount
                    // and item 3 the status. int.Parse throws on text that is not a number.
                    if (result.Status == ResponseStatus.Completed
                        && result.Items.Count == 4)
                    {
                        internalWeightsCount = int.Parse(result.Items[2].Item);
                        internalWeightsStatus = int.Parse(result.Items[3].Item);
                        switch (internalWeightsStatus)
                        {
                            // Statuses 4 to 8 do nothing, and values outside 0 to 9 match no case
                            // either, so no event is raised and no poll is scheduled.
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                                // Do nothing.
                                break;
                            case 0:
                            case 1:
                            case 2: 
                            case 3:
                                hooverToolResult.Initialized = true;
                                Result.Initialized = true;
                                Result.Data = hooverToolResult;
                                Update(ActivityEventState.Initialized);
                                break;
                            case 9:
                                // Status 9 starts the timeout, whose handler asks for software
                                // info again. This repeats for as long as replies keep reporting
                                // 9.
                                getInternalWeightStatusTimeout.StartTimeout();                                
                                break;
                        }
                    }
                    else
                    {
                        Result.Data = hooverToolResult;
                        Result.Error = DevicePackageError.CommunicationFailure;
                        Update(ActivityEventState.Failed);
                    }

                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// The child's data and state are raised as this activity's own update, and only then is
        /// Result.State checked for disposal.
        /// </summary>
        private void OnActivityUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            Result.Data = e.Result.Data;
            Update(e.Result.State);

            // The child sequence is disposed once it reports ActivityEnded after a Stop or End
            // action; res is null if the data is another type.
            HooverToolActivityResult res = e.Result.Data as HooverToolActivityResult;
            // Dispose activity at end of hoovering
            if(Result.State == ActivityEventState.ActivityEnded
                && (res.Status == HooverActivityAction.End || res.Status == HooverActivityAction.Stop))
            {
                hooverActivity.End();
                hooverActivity = null;
            } 
        }

        /// <summary>
        /// Stopping the timer first means each firing sends one software-info request. A reply of 9
        /// starts the timer again.
        /// </summary>
        private void GetInternalWeightStatusTimeout_EventHandler(object sender, TimeoutEventArgs e)
        {
            getInternalWeightStatusTimeout.StopTimeOut();
            command.Execute(CommandID.GetSWInfo, null);
        }
        #endregion
    }
}
