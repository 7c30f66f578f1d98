/*
 * Sends one device command through the current device's interface as an Activity and turns the
 * device's reply into the activity's Result. Execute builds the command string from the protocol
 * and may send a prerequisite command first. It then attaches StringReceivedHandler to the
 * interface and arms the reply timer. HandleReply lets the protocol classify each reply, maps its
 * status to a state and an error, and calls Update. The reply handler and the timer callback share
 * replyLock and isReplyPending, so whichever runs first settles the outcome. GetWeight re-maps the
 * reply in its Update override into a Weight and picks a timeout for each weight command.
 */
using System;
using System.Timers;

using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Generic;

namespace PRIRONOR.DevicePackage.Task
{
    #region ExecuteCommand
    /// <summary>
    /// Holds the command being run and its built string between Execute and the reply callbacks, so
    /// one instance tracks one command exchange at a time.
    /// </summary>
    public class ExecuteCommand : Activity
    {
        #region Private Attributes
        /// <summary>
        /// When set, receives every received string in place of HandleReply, so no lock, timeout
        /// check or result mapping happens for it.
        /// </summary>
        private DeviceResponseHandler customResponseHandler;
        /// <summary>
        /// The command the caller asked for; while a prerequisite is being sent, command holds the
        /// prerequisite and this keeps the id to run once the prerequisite succeeds.
        /// </summary>
        private CommandID commandId = CommandID.None;
        private CommandArgs commandArgs = null;
        private Device myDeviceContext = null;
        /// <summary>
        /// True between sending a prerequisite and handling its reply; HandleReply uses it to
        /// decide whether to resend the requested command.
        /// </summary>
        private bool isUnlocking = false;
        /// <summary>
        /// Created only by ExecuteWithTimeout; while null, Execute sends without any timeout and
        /// waits for a reply indefinitely.
        /// </summary>
        private Timer replyTimer = null;
        private string commandString = null;
        private Command command = null;
        private readonly object replyLock = new object();
        /// <summary>
        /// Set by StartReplyTimer even when there is no timer and cleared by StopReplyTimer;
        /// replies and timeouts are acted on only while it is true. Volatile because the timer
        /// callback reads it on another thread.
        /// </summary>
        private volatile bool isReplyPending = false;

        /// <summary>
        /// True while StringReceivedHandler is attached for this command; SubscribeToInterface
        /// reads it to detach first, and HandleReply maps a result only while it is set.
        /// </summary>
        private bool isWaitingForSingleReply = false;
        /// <summary>
        /// Set once the protocol reports MoreResponsesPending, keeping the subscription open
        /// through a stream of replies until a final status arrives.
        /// </summary>
        private bool isWaitingForMultipleReply = false;
        #endregion

        #region Public Properties
        public CommandID CommandID { get { return commandId; } }
        public Device Device { get { return myDeviceContext; } set { myDeviceContext = value; } }
        public Command Command { get { return command; } }
        #endregion

        #region Constructor
        /// <summary>
        /// Uses the device manager's current device and falls back to the generic device when none
        /// is selected. No command is created here, so Execute must be given a CommandID before
        /// anything can be sent.
        /// </summary>
        public ExecuteCommand()
        {
            if (DeviceManager.Instance.CurrentDevice != null)
            {
                myDeviceContext = DeviceManager.Instance.CurrentDevice;
            }
            else
            {
                myDeviceContext = GenericDevice.Instance;
            }
        }

        /// <summary>
        /// The handler runs only once a command exists, because StringReceivedHandler returns early
        /// while command is null. With this constructor that means after Execute has been called
        /// with a CommandID.
        /// </summary>
        public ExecuteCommand(DeviceResponseHandler responseHandler)
        {
            customResponseHandler = new DeviceResponseHandler(responseHandler);

            if (DeviceManager.Instance.CurrentDevice != null)
            {
                myDeviceContext = DeviceManager.Instance.CurrentDevice;
            }
            else
            {
                myDeviceContext = GenericDevice.Instance;
            }
        }

        /// <summary>
        /// Builds the command string up front so that Execute() with no arguments can send it
        /// directly. Because CreateCommand and BuildCommandString run here, an exception from
        /// either one, such as BuildCommandString's ArgumentException for a wrongly typed argument,
        /// comes out of the constructor.
        /// </summary>
        public ExecuteCommand(
            CommandID id,
            CommandArgs args)
        {
            if (DeviceManager.Instance.CurrentDevice != null)
            {
                myDeviceContext = DeviceManager.Instance.CurrentDevice;
            }
            else
            {
                myDeviceContext = GenericDevice.Instance;
            }

            commandId = id;
            commandArgs = args;

            command = myDeviceContext.Protocol.CreateCommand(commandId);
            commandString = command.BuildCommandString(command, commandArgs);
        }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Detaches the reply handler and the timer callback before the base activity ends, so no
        /// later reply or timeout updates the result.
        /// </summary>
        public override void End()
        {
            myDeviceContext.Interface.StringReceived -= new StringReceivedHandler(StringReceivedHandler);
            EndReplyTimer();

            base.End();
        }

        /// <summary>
        /// Arms a one-shot timer and then runs Execute. The timer is created on first use and
        /// reused afterwards; only its interval changes. timeoutInSeconds must be positive, because
        /// System.Timers.Timer rejects an interval of zero or less.
        /// </summary>
        public bool ExecuteWithTimeout(int timeoutInSeconds, params object[] args)
        {
            if (replyTimer == null)
            {
                replyTimer = new Timer();
                replyTimer.AutoReset = false;
                replyTimer.Elapsed += new ElapsedEventHandler(ReplyTimer_Elapsed);
                replyTimer.Stop();
            }

            // Converts seconds to milliseconds: for example, 5 becomes 5000 and 60 becomes 60000.
            double newTimeout = timeoutInSeconds * 1000;

            if (replyTimer.Interval != newTimeout)
            {
                replyTimer.Interval = newTimeout;
            }

            return Execute(args);
        }

        /// <summary>
        /// Chooses one of three forms by its arguments. No arguments sends the string already
        /// built. A single CommandArgs rebuilds the current command's string with the new
        /// arguments. A CommandID, optionally followed by CommandArgs, creates a new command,
        /// possibly preceded by its prerequisite. Returns whether the send succeeded, not whether
        /// the device replied; the reply arrives later through HandleReply.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            bool result = true;

            // The first version of the Execute() - used for fast protocol-specific commands
            // (like the Filter, which only frequently changes the resolution}
            // The command was created when the constructor was called.

            if (args.Length == 0)
            {
                // Subscribing and arming before sending means a quick reply still finds the
                // handler attached and isReplyPending set; otherwise that reply would be ignored.
                SubscribeToInterface();
                StartReplyTimer();

                // Sends through the device rather than directly through the interface. HandleReply
                // also takes this path to resend the requested command after its prerequisite
                // succeeds.
                result = myDeviceContext.SendThroughInterface(commandString);
            }

            else if (args.Length == 1 && !(args[0] is CommandID))
            {
                // These command is always a grammar command, and even if it returns many results, it is saved inside the device strategy

                commandArgs = (CommandArgs)args[0];

                // Needs command from the id constructor or from an earlier CommandID call; args[0]
                // must be a CommandArgs or the cast throws.
                commandString = command.BuildCommandString(command, commandArgs);

                SubscribeToInterface();
                StartReplyTimer();

                // Send returns a count; anything above zero counts as sent.
                result = (myDeviceContext.Interface.Send(commandString) > 0);
            }

            else
            {
                // args[0] must be a CommandID and args[1], when present, a CommandArgs; a lone
                // CommandID runs the command with no arguments.
                commandId = (CommandID)args[0];
                commandArgs = args.Length > 1 ? (CommandArgs)args[1] : null;

                isUnlocking = false;

                //
                // Check if there's any prerequisite by the device for the given command
                //
                CommandID prerequisite = myDeviceContext.Protocol.GetPrerequisiteCommand(commandId);

                // A command listed as its own prerequisite is sent directly instead of unlocking
                // first.
                if ((prerequisite != CommandID.None) && (prerequisite != commandId))
                {
                    //
                    // The prerequisite is unlocked only if the Execute() methods were called before, and the device returned busy
                    //
                    isUnlocking = true;

                    // The prerequisite is built without arguments; the requested arguments stay in
                    // commandArgs for the resend in HandleReply.
                    command = myDeviceContext.Protocol.CreateCommand(prerequisite);
                    commandString = command.BuildCommandString(command, null);
                }
                else
                {
                    try
                    {
                        command = myDeviceContext.Protocol.CreateCommand(commandId);

                        if (command != null)
                        {
                            commandString = command.BuildCommandString(command, commandArgs);
                        }
                    }
                    catch (NotSupportedException)
                    {
                        // A command the protocol does not support is reported through the activity
                        // as Err_CannotExecute, without subscribing or sending.
                        Result.Error = DevicePackageError.Err_CannotExecute;
                        Update(ActivityEventState.Error);

                        return (false);
                    }
                }

                // Without an interface, nothing is subscribed or sent, and false is returned
                // without updating the result.
                if (myDeviceContext.Interface != null)
                {
                    SubscribeToInterface();
                    StartReplyTimer();

                    result = (myDeviceContext.Interface.Send(commandString) > 0);
                }
                else
                {
                    return (false);
                }
            }

            return (result);
        }

        /// <summary>
        /// Attaches StringReceivedHandler for the current command, detaching it first when a
        /// subscription is already recorded, so repeated Execute calls leave one handler. Removing
        /// with a new delegate works because delegates to the same method on the same instance
        /// compare equal.
        /// </summary>
        private void SubscribeToInterface()
        {
     
            // This check and the next one skip subscription for the listed platform and command
            // pairs, so no reply to those commands is processed here; Execute still sends them and
            // arms the reply timer.
            if(this.Device.BasePlatform == Platforms.Vulkan)
            {
                if (this.commandId == CommandID.WeightDisplay || this.commandId == CommandID.BalanceDisplay)
                {
                    return;
                }
            }

            if (this.Device.BasePlatform == Platforms.Taurus)
            {
                if (this.commandId == CommandID.SetAutoDoorSetting
                    || this.commandId == CommandID.SetActiveWeightUnit
                    || this.commandId == CommandID.SetWeightUnitDefinition)
                {
                    return;
                }
            }

            if (myDeviceContext.Interface != null)
            {
                if (isWaitingForSingleReply)
                {
                    //
                    // Erases any previous subscription
                    //
                    myDeviceContext.Interface.StringReceived -= new StringReceivedHandler(StringReceivedHandler);
                }

                myDeviceContext.Interface.StringReceived += new StringReceivedHandler(StringReceivedHandler);
                isWaitingForSingleReply = true;
            }
        }
        #endregion

        #region Callback Methods
        /// <summary>
        /// Runs for each string the interface raises while subscribed. It does nothing until a
        /// command exists and hands everything to the custom handler when one is set. Otherwise it
        /// handles the reply under replyLock, and only while a reply is pending.
        /// </summary>
        private void StringReceivedHandler(object sender, StringReceivedEventArgs e)
        {
            if (command == null)
            {
                return;
            }

            if (customResponseHandler != null)
            {
                customResponseHandler(sender, e);
                return;
            }

            // The reply timer's handler takes the same lock, so a reply and a timeout are
            // never both reported.
            lock (replyLock)
            {
                if (isReplyPending)
                {
                    HandleReply(e);
                }
            }
        }

        private void HandleReply(StringReceivedEventArgs e)
        {
            string responseString = e.ReceivedString;

            // The protocol parses the reply against the command and classifies it; the status it
            // returns drives everything below.
            CommandResult cmdResult = myDeviceContext.Protocol.ProcessResponse(command, responseString);

            // A None status leaves the subscription, the timer and isReplyPending untouched, so
            // the activity keeps waiting for a matching reply. The two special cases below report
            // a result without ending that wait.
            if (cmdResult.Status == ResponseStatus.None)
            {
                //
                // Command status "None" means that the response was not what was expected.
                // - This should only consider the logic (e.g. waiting for a "I1" and i got a "I4"), not the syntax of the response.
                //
                if (e.ReceivedString.StartsWith("----") && command.ID == CommandID.SetServiceApplicationStatus)
                {
                    // A reply beginning with ---- counts as success for
                    // SetServiceApplicationStatus.
                    cmdResult.Status = ResponseStatus.Success;
                    this.Result.Data = cmdResult;

                    this.Update(ActivityEventState.Done);
                }
                   
                // For GetServiceStatus on the listed platform, a reply containing I4 A is reported
                // with status Unknown and state Retry.
                if(e.ReceivedString.Contains("I4 A") && this.commandId == CommandID.GetServiceStatus && DeviceContext.Platform == Platforms.FireFox)
                {
                    cmdResult.Status = ResponseStatus.Unknown;
                    this.Result.Data = cmdResult;

                    this.Update(ActivityEventState.Retry);
                }
                return;
            }

            // This reply belongs to the prerequisite, so listening stops first. On success, the
            // requested command is rebuilt with its saved arguments and sent; a syntax error ends
            // the activity. Any other status falls through with isWaitingForSingleReply set again,
            // so it is mapped below as this command's result.
            if (isUnlocking)
            {
                isWaitingForSingleReply = false;
                isWaitingForMultipleReply = false;
                myDeviceContext.Interface.StringReceived -= new StringReceivedHandler(StringReceivedHandler);
                StopReplyTimer();
                isUnlocking = false;

                if (cmdResult.Status == ResponseStatus.Success)
                {
                    command = myDeviceContext.Protocol.CreateCommand(commandId);
                    commandString = command.BuildCommandString(command, commandArgs);

                    // Execute() with no arguments re-subscribes, re-arms the timer and sends the
                    // rebuilt string; isUnlocking is already false, so the reply to it is handled
                    // as the final one.
                    Execute();
                    return;
                }

                if (cmdResult.Status == ResponseStatus.SyntaxError)
                {
                    Result.Data = cmdResult;
                    Result.State = ActivityEventState.Error;
                    Result.Error = DevicePackageError.Err_SICS_ES;
                    Update();
                    return;
                }

                // Any other status is mapped to the result below.
                isWaitingForSingleReply = true;
            }

            //
            // If we are waiting for a continuous stream of responses (e.g. pressing ON:CLASS several times)
            // we should not unsubscribe after the first response arrives. And of course, the
            // terminal responses must be processed also
            //
            if (cmdResult.Status == ResponseStatus.MoreResponsesPending)
            {
                // Once set, this stays true until a final status clears it. For example, replies
                // of MoreResponsesPending, MoreResponsesPending and Success give Busy, Busy and
                // then Done, with the handler removed after the third.
                isWaitingForMultipleReply = true;
            }

            if (isWaitingForSingleReply)
            {
                // During a stream of replies, a SyntaxError is skipped without unsubscribing or
                // updating, and the activity waits for the next reply.
                if (!isWaitingForMultipleReply || cmdResult.Status != ResponseStatus.SyntaxError)
                {
                    // MoreResponsesPending and EndFunction keep the handler attached and the timer
                    // running; every other status ends the wait. Stopping the timer under
                    // replyLock keeps a later timeout from overwriting this result.
                    if (cmdResult.Status != ResponseStatus.MoreResponsesPending && cmdResult.Status != ResponseStatus.EndFunction)
                    {
                        //
                        // No need to listen to the interface events from here up
                        //
                        isWaitingForSingleReply = false;
                        isWaitingForMultipleReply = false;
                        myDeviceContext.Interface.StringReceived -= new StringReceivedHandler(StringReceivedHandler);
                        StopReplyTimer();
                    }

                    // Statuses not listed here, such as the weight statuses, leave State and Error
                    // as they were; a subclass Update such as GetWeight's maps them.
                    switch (cmdResult.Status)
                    {
                        case ResponseStatus.Success:
                        case ResponseStatus.EndFunction:
                            {
                                Result.State = ActivityEventState.Done;
                                break;
                            }
                        case ResponseStatus.MoreResponsesPending:
                        case ResponseStatus.WaitingForNextCommand:
                            {
                                Result.State = ActivityEventState.Busy;
                                break;
                            }
                        case ResponseStatus.SyntaxError:
                            {
                                Result.State = ActivityEventState.Error;
                                Result.Error = DevicePackageError.Err_SICS_ES;
                                break;
                            }
                        case ResponseStatus.LogicalError:
                        {
                            Result.State = ActivityEventState.Error;
                            Result.Error = DevicePackageError.Err_SICS_EL;
                            break;
                        }
                        case ResponseStatus.TimeoutError:
                            {
                                Result.State = ActivityEventState.Error;
                                Result.Error = DevicePackageError.Err_SICS_ET;
                                break;
                            }
                        case ResponseStatus.Inaccessible:
                            {
                                Result.State = ActivityEventState.Error;
                                Result.Error = DevicePackageError.Err_SICS_I;
                                break;
                            }
                    }

                    // Update is virtual, so for a GetWeight this runs its override, which turns
                    // Data into a Weight.
                    Result.Data = cmdResult;
                    Update();
                }
            }
        }

        /// <summary>
        /// Sets the held command's ID to CommandID.None; the CommandID property of this activity
        /// keeps the requested id. A command must exist when this is called.
        /// </summary>
        public void ClearCommand()
        {
            command.ID = CommandID.None;
        }
        #endregion

        #region Timeout logic
        /// <summary>
        /// Sets isReplyPending before starting the timer; even without a timer, this opens the
        /// window in which replies are handled.
        /// </summary>
        private void StartReplyTimer()
        {
            isReplyPending = true;
            if (replyTimer != null)
            {
                replyTimer.Start();    
            }
        }

        /// <summary>
        /// Clearing isReplyPending makes a timer callback that is already waiting on replyLock
        /// return without reporting anything.
        /// </summary>
        private void StopReplyTimer()
        {
            isReplyPending = false;
            if (replyTimer != null)
            {
                replyTimer.Stop();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it shares a lock with the reply handler and does
        /// nothing once the reply has already been handled.
        /// </summary>
        private void ReplyTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (replyLock)
            {
                if (!isReplyPending)
                {
                    return;
                }

                myDeviceContext.Interface.StringReceived -= new StringReceivedHandler(StringReceivedHandler);
                StopReplyTimer();

                Result.State = ActivityEventState.Error;
                Result.Error = DevicePackageError.Err_Timeout;
                // A timeout is reported with an empty reply and TimeoutError status, so a
                // GetWeight override reaches its TimeoutError case.
                Result.Data = new CommandResult(string.Empty) {Status = ResponseStatus.TimeoutError};
                Update();
            }
        }

        /// <summary>
        /// Runs only when a timer was created; besides stopping the timer, it detaches
        /// ReplyTimer_Elapsed so the callback no longer fires.
        /// </summary>
        private void EndReplyTimer()
        {
            if (replyTimer != null)
            {
                StopReplyTimer();
                replyTimer.Elapsed -= new ElapsedEventHandler(ReplyTimer_Elapsed);
            }
        }
        #endregion
    }
    #endregion

    #region GetWeight
    // GetWeight
    // This command is used to request the weight from the device. It supports any of 
    // the SICS command that return an 'S' or 'D' status.
    // Internal to this is the ExecuteCommand which uses the Send through Interface
    // API to send the command string and return the result.
    // The resultant parsing is done inside the ExecuteCommand itself. 
    // On return, the list of weight values is parsed to extract the weight
    // and the unit and the status and send the appropriate Device Package Errors.
    public class GetWeight : ExecuteCommand
    {
        #region Private Attributes
        /// <summary>
        /// Whether a reply with Dynamic status completes the activity with its weight, rather than
        /// ending as Err_UnableToGetStableWeight.
        /// </summary>
        private bool acceptDynamicWeight;
        #endregion

        #region Constructor
        /// <summary>
        /// Derives acceptDynamicWeight from the enum name. SendWeightValueImmediately contains
        /// Immediately and accepts dynamic weights, while SendStableWeight starts with SendStable
        /// and does not; any other name does not either. The base constructor has already built the
        /// command string with no arguments.
        /// </summary>
        public GetWeight(CommandID command)
            : base(command, null)
        {
            if (command.ToString().StartsWith("SendStable"))
            {
                acceptDynamicWeight = false;
            }
            else if (command.ToString().Contains("Immediately"))
            {
                acceptDynamicWeight = true;
            }
            else
            {
                acceptDynamicWeight = false;
            }

        }

        /// <summary>
        /// Chooses between the immediate and the stable weight command; acceptDynamicWeight follows
        /// immediate.
        /// </summary>
        public GetWeight(bool immediate)
            : base(immediate ? CommandID.SendWeightValueImmediately : CommandID.SendStableWeight, null)
        {
            if (immediate)
            {
                acceptDynamicWeight = true;
            }
            else
            {
                acceptDynamicWeight = false;
            }

        }

        public GetWeight()
            : base(CommandID.SendStableWeight, null)
        {
            acceptDynamicWeight = false;
        }
        #endregion
        
        #region Instance Methods
        /// <summary>
        /// Maps the parsed reply to a Weight or an error, then hands it to the base Update. A reply
        /// with too few items is reported as an unknown error.
        /// </summary>
        public override void Update()
        {
            // Data holds the CommandResult set by HandleReply or by the timeout handler; on
            // success, the parsed Weight replaces it before the base Update runs.
            CommandResult cmdResult = (CommandResult)Result.Data;

            Weight w = null;

            switch (cmdResult.Status)
            {
                case ResponseStatus.Overload:
                    {
                        Result.State = ActivityEventState.Error;
                        Result.Error = DevicePackageError.Err_BalanceOverload;
                        break;
                    }
                case ResponseStatus.Underload:
                    {
                        Result.State = ActivityEventState.Error;
                        Result.Error = DevicePackageError.Err_BalanceUnderload;
                        break;
                    }
                case ResponseStatus.Dynamic:
                    {
                        w = new Weight();
                       
                      // Four items take the value and unit from items 2 and 3: for example, S S
                      // 41.3016 g parses 41.3016 g. With three items or more than four, items 1
                      // and 2 are used and the weight is marked Stable. Fewer than three items end
                      // as Err_Unknown.
                      if (cmdResult.Items.Count == 4)
                      {
                        w = Weight.Parse(cmdResult.Items[2].Item + " "
                                         + cmdResult.Items[3].Item);
                      }
                        else if (cmdResult.Items.Count > 2)
                        {
                            w = Weight.Parse(cmdResult.Items[1].Item + " "
                                        + cmdResult.Items[2].Item);

                            w.Status = WeightStatus.Stable;
                        }

                        else
                        {
                            Result.State = ActivityEventState.Error;
                            Result.Error = DevicePackageError.Err_Unknown;
                            break;
                        }

                        // An accepted dynamic weight ends in Done, with the Weight as Data and the
                        // error cleared.
                        if (acceptDynamicWeight)
                        {
                            Result.Data = w;
                            Result.State = ActivityEventState.Done;
                            Result.Error = DevicePackageError.Err_None;
                        }
                        else
                        {
                            // The Weight is marked Unstable, but Result.Data keeps the
                            // CommandResult because w is not stored in this branch.
                            w.Status = WeightStatus.Unstable;
                            Result.State = ActivityEventState.Error;
                            Result.Error = DevicePackageError.Err_UnableToGetStableWeight;
                        }

                        break;
                    }
                case ResponseStatus.Stable:
                    {
                        w = new Weight();

                        if (cmdResult.Items.Count == 4)
                        {
                            w = Weight.Parse(cmdResult.Items[2].Item + " "
                                             + cmdResult.Items[3].Item);
                        }
                        else if (cmdResult.Items.Count > 2)
                        {

                            w = Weight.Parse(cmdResult.Items[1].Item + " "
                                        + cmdResult.Items[2].Item);

                            w.Status = WeightStatus.Stable;
                        }
                        else
                        {
                            Result.State = ActivityEventState.Error;
                            Result.Error = DevicePackageError.Err_Unknown;
                            break;
                        }

                        if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Vulkan && this.CommandID == CommandID.SendStableWeight && cmdResult.Status == ResponseStatus.Dynamic)
                        {
                            Result.State = ActivityEventState.Error;
                            Result.Error = DevicePackageError.Err_UnableToGetStableWeight;
                        }
                        else
                        {
                            // Item 1 refines the status: + marks overload, - underload and S
                            // stable. Any other token keeps the status from parsing or the Stable
                            // set above.
                            switch (cmdResult.Items[1].Item)
                            {
                                case "+":
                                    w.Status = WeightStatus.Overload;
                                    break;
                                case "-":
                                    w.Status = WeightStatus.Underload;
                                    break;
                                case "S":
                                    w.Status = WeightStatus.Stable;
                                    break;
                            }

                            Result.Data = w;
                            Result.State = ActivityEventState.Done;
                            Result.Error = DevicePackageError.Err_None;
                        }
                        break;
                    }
                case ResponseStatus.SyntaxError:
                    {
                        Result.State = ActivityEventState.Error;
                        Result.Error = DevicePackageError.Err_SICS_ES;
                        break;
                    }
                case ResponseStatus.Inaccessible:
                    {
                        Result.State = ActivityEventState.Error;
                        Result.Error = DevicePackageError.Err_UnableToGetStableWeight;
                        break;
                    }
                case ResponseStatus.TimeoutError:
                    {
                        Result.State = ActivityEventState.Error;

                        // The error depends on the command: the immediate commands report
                        // Err_UnableToGetWeight and the stable ones Err_UnableToGetStableWeight.
                        // For any other id, Error keeps its earlier value.
                        if (this.CommandID == CommandID.SendWeightImmediatelyInDisplayUnit
                            || this.CommandID == CommandID.SendWeightValueImmediately)
                        {
                            Result.Error = DevicePackageError.Err_UnableToGetWeight;
                        }

                        if (this.CommandID == CommandID.SendStableWeightInDisplayUnit
                            || this.CommandID == CommandID.SendStableWeight)
                        {
                            Result.Error = DevicePackageError.Err_UnableToGetStableWeight;
                        }
                        break;
                    }
                case ResponseStatus.LogicalError:
                    {
                        Result.State = ActivityEventState.Error;
                        Result.Error = DevicePackageError.Err_SICS_EL;
                        break;
                    }
                // EndFunction keeps the state and error that HandleReply set, which is Done.
                case ResponseStatus.EndFunction:
                    {
                        break;
                    }
                // Any other status, including Success and MoreResponsesPending, is reported as
                // Err_Unknown.
                default:
                    {
                        Result.State = ActivityEventState.Error;
                        Result.Error = DevicePackageError.Err_Unknown;
                        break;
                    }
            }

            // Calls the inherited Update with the mapped result, as ExecuteCommand defines no
            // Update of its own.
            base.Update();
        }

        /// <summary>
        /// Asks the device to give the current weight, including weighbycode 
        /// value. With a timeout it can raise a timeout error if the device does not return any 
        /// weight.
        /// </summary>
        /// <returns>True if the command was sent successfully, false otherwise</returns>
        /// <example> 
        /// GetWeight command = new GetWeight(CommandID.SendWeightValueImmediately);
        /// command.Execute(true);
        /// </example>
        public bool Execute(bool withTimeout = false)
        {
            // Timeouts are fixed per command: 5 seconds for the immediate commands and 60 for the
            // stable ones. Any other id returns false without sending anything.
            if (withTimeout)
            {
                if (this.CommandID == CommandID.SendWeightImmediatelyInDisplayUnit
                    || this.CommandID == CommandID.SendWeightValueImmediately)
                {
                    // hard-coded due to the current weigh-by-code capabilities
                    // they have returned the weight after a couple of seconds since it was sent to the balance
                    return base.ExecuteWithTimeout(5);
                }

                if (this.CommandID == CommandID.SendStableWeightInDisplayUnit
                    || this.CommandID == CommandID.SendStableWeight)
                {
                    return base.ExecuteWithTimeout(60);
                }

                return (false);
            }

            // Without a timeout, sends the string built in the constructor and waits with no time
            // limit.
            return (base.Execute());
        }
        #endregion
    }
    #endregion
}
