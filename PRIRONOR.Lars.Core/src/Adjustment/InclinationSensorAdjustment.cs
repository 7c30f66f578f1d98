/*
 * Runs the inclinometer adjustment as a state machine held in
 * InclinationSensorAdjustmentResult.InclinometerState, fed from two directions. Ticks of one
 * shared timeout reach OnTimeout, which polls GetInclinometerState, counts ticks in timerCount and
 * fails the run when a state's tick limit is hit. Command replies reach
 * OnExecuteCommandUpdatedEvent, which reads a state code from the reply and moves the state on.
 * The caller drives the rest through Execute: the first call sets everything up, Execute with
 * Adjust starts the path PreAdjust, Start1, Start2, Incline, Wait1, Level, Wait2,
 * Restart_PostAdjust, Success, and Init is needed at Incline and Level to send the next command.
 * TestEnd turns the outcome into a pass or fail verdict. End stops the timeout and sends Restart
 * if the run is left mid-adjustment.
 */
using System;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Keeps one result object per run; its InclinometerState is the single state variable read by
    /// Execute, OnTimeout, the reply handler and End, so changing it in one handler changes which
    /// branch the others take.
    /// </summary>
    public class InclinationSensorAdjustment : AdjustmentBase
    {
        /// <summary>
        /// Compared with timerCount, which grows by one per timeout tick, in the polling, Start2
        /// and PreAdjust states.
        /// </summary>
        private const int TIMEOUT = 5;//The timeout in seconds.
        /// <summary>
        /// Tick limit for Wait1; it is also reused as the upper bound on the numeric
        /// InclinometerState in TestEnd and End.
        /// </summary>
        private const int AdjustTimeout1 = 12;
        /// <summary>
        /// Tick limit for Wait2, after which the run moves to Error_Adjust and reports failure.
        /// </summary>
        private const int AdjustTimeout2 = 18;

        /// <summary>
        /// Counts timeout ticks in the current state; most state changes reset it to 0, and the
        /// polling states park it at -100 once TIMEOUT is reached, which an Invalid reply clamps
        /// back to 0.
        /// </summary>
        private int timerCount;
        private Timeout timeout;
        private int inaccessibleCounter;

        /// <summary>
        /// Counts GetInclinometerState polls sent while in None; the reply handler resets it to 0
        /// once a reply moves the state away from None.
        /// </summary>
        private int numberOfTimesCommandSent;
        /// <summary>
        /// Read once from reply item 7; -1 means not yet read, and TestEnd compares it with
        /// MinimumSwVersion only when it is 0 or more.
        /// </summary>
        private int balanceSoftwareVersion;
        private InclinationSensorAdjustmentResult inclinationSensorResult;
        /// <summary>
        /// Default minimum version for a passing TestEnd; Execute lowers it to 80 on the three
        /// listed platforms when the ROM version starts with MP.004.
        /// </summary>
        private int MinimumSwVersion = 103;

        public InclinationSensorAdjustment()
        {
        }

        /// <summary>
        /// The first call builds the result, the timeout and the start state; each later call
        /// dispatches on args[0] as a DevicePackageFunction, and for TestEnd and Execute also on
        /// args[1].
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                {
                    // Clears protocol flags before the first poll; this is skipped when there is
                    // no protocol.
                    DeviceContext.Protocol.ResetFlags();
                }
                AdjustmentResult = inclinationSensorResult = new InclinationSensorAdjustmentResult();
                inclinationSensorResult.AdjustmentType = AdjustmentTypes.Inclinometer;
                inclinationSensorResult.StartTime = DateTime.Now;
                this.numberOfTimesCommandSent = 0;
                // One shared timeout drives OnTimeout for the whole run; its interval is changed
                // in Start1, after PreAdjust replies and after Restart_PostAdjust replies, so each
                // restart keeps whichever interval was set last.
                this.timeout = Timeout.CreateTimeout(1000L, "inclinationsensor");//1 second
                this.timeout.TimeoutHandler += new TimeoutEventHandler(OnTimeout);
                // Marks the firmware version as unknown until the first Success reply supplies it.
                balanceSoftwareVersion = -1;
                Result.Data = inclinationSensorResult;
                Result.State = ActivityEventState.Initial;
                Update();
                // The first tick lands in OnTimeout with the state still None, which begins
                // polling GetInclinometerState.
                timeout.StartTimeout();

                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND131 ||
                    DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND237 ||
                    DeviceManager.Instance.CurrentDevice.Platform == Platforms.IND226)
                {
                    // A null data item becomes an empty string, which matches no prefix and keeps
                    // the default minimum of 103.
                    string romVersion = (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.RomVersion).Data ?? string.Empty).ToString();
                    
                    if (romVersion.StartsWith("MP.004"))
                    {
                        this.MinimumSwVersion = 80;
                    }
                }
                // Set only after setup, so every later Execute call takes the dispatch branch.
                Result.Initialized = true;
            }
            else
            {
                switch ((DevicePackageFunction)args[0])
                {
                    case DevicePackageFunction.TestEnd:
                        // args[1] is the end code and args[2] is the ActivityResult whose Data
                        // receives the verdict.
                        switch ((int)args[1])
                        {
                            case 0://PassedEnd
                                this.timeout.StopTimeOut();
                                ((ActivityResult)args[2]).Data = true;

                                // Example: version 95 with the default minimum 103 turns the
                                // verdict to false; with the MP.004 minimum of 80 it stays true,
                                // and an unread version of -1 never fails the run here.
                                if (this.balanceSoftwareVersion < this.MinimumSwVersion && this.balanceSoftwareVersion >= 0)
                                {
                                    ((ActivityResult)args[2]).Data = false;
                                }
                                
                                return true;
                            case 1://FailedEnd
                                this.timeout.StopTimeOut();
                                ((ActivityResult)args[2]).Data = false;

                                // A failed end is still reported as passed when the numeric
                                // InclinometerState lies from 9 to 11, the values strictly between
                                // 8 and AdjustTimeout1.
                                if ((int)inclinationSensorResult.InclinometerState > 8 &&
                                    (int)inclinationSensorResult.InclinometerState < AdjustTimeout1)
                                {
                                    ((ActivityResult)args[2]).Data = true;
                                }
                                
                                return true;
                        }
                        break;
                    case DevicePackageFunction.Init:
                        // Init moves the adjustment on after the caller confirms a step: Incline
                        // sends utility command 162 and enters Wait1, Level sends the same command
                        // and enters Wait2, and both start timerCount at 0 for the wait limit.
                        switch (inclinationSensorResult.InclinometerState)
                        {
                            case InclinometerState.Incline:
                                this.ExecuteCommand(CommandID.UtilityCommnand,
                                    new PRIRONOR.DevicePackage.Kernel.CommandArgs(162));
                                this.timerCount = 0;
                                inclinationSensorResult.InclinometerState = InclinometerState.Wait1;
                                break;
                            case InclinometerState.Level:
                                this.ExecuteCommand(CommandID.UtilityCommnand,
                                    new PRIRONOR.DevicePackage.Kernel.CommandArgs(162));
                                this.timerCount = 0;
                                inclinationSensorResult.InclinometerState = InclinometerState.Wait2;
                                break;
                        }
                        // Restarted on every Init, even when the state is neither Incline nor
                        // Level.
                        timeout.StartTimeout();
                        break;

                    case DevicePackageFunction.Timeout:
                        // Re-arms the shared timeout, since OnTimeout itself restarts it only in
                        // some states.
                        timeout.StartTimeout();
                        break;
                    case DevicePackageFunction.Execute:
                        switch ((InclinometerFunction)args[1])
                        {
                            case InclinometerFunction.LightOn:
                                this.ExecuteCommand(CommandID.UtilityCommnand,
                                    new PRIRONOR.DevicePackage.Kernel.CommandArgs(16));
                                inclinationSensorResult.Function = InclinometerFunction.LightOn;
                                break;
                            case InclinometerFunction.LightOff:
                                this.ExecuteCommand(CommandID.UtilityCommnand,
                                    new PRIRONOR.DevicePackage.Kernel.CommandArgs((int)InclinometerFunction.LightOff));
                                inclinationSensorResult.Function = InclinometerFunction.LightOff;
                                break;
                            // Starts the adjustment: the result is marked Failed until
                            // Restart_PostAdjust sets Passed, and PreAdjust ticks poll the device
                            // until a Success reply comes in at timerCount 2 or more.
                            case InclinometerFunction.Adjust:
                                this.timerCount = 0;
                                inclinationSensorResult.State = (int)AdjustmentTest.ResultState.Failed;
                                inclinationSensorResult.InclinometerState = InclinometerState.PreAdjust;
                                timeout.StartTimeout();
                                break;
                            case InclinometerFunction.GetStatus:
                                this.ExecuteCommand(CommandID.GetInclinometerState, null);
                                timeout.StartTimeout();
                                break;
                            case InclinometerFunction.Restart:
                                this.ExecuteCommand(CommandID.UtilityCommnand,
                                    new PRIRONOR.DevicePackage.Kernel.CommandArgs((int)InclinometerFunction.Restart));
                                timeout.StartTimeout();
                                // Returns before the Update below, so a Restart request raises no
                                // Executing event.
                                return true;
                        }
                        // Every other Execute function reports the current result as Executing.
                        this.Result.Data = inclinationSensorResult;
                        this.Result.State = ActivityEventState.Executing;
                        this.Update();
                        break;
                }
            }
            
            // Runs once per instance after the first pass through Execute, so on the first call
            // StartTime is set twice and the cell temperature is read once.
            if (!this.startTimeRecorded)
            {
                inclinationSensorResult.StartTime = DateTime.Now;
                this.GetCellTemperature(true);
                this.startTimeRecorded = true;
            }

            return true;
        }

        /// <summary>
        /// Handles each tick of the shared timeout: in polling and waiting states it sends
        /// GetInclinometerState and counts ticks, and when a state's tick limit is reached it fails
        /// the run or changes state; the replies to these polls are judged in
        /// OnExecuteCommandUpdatedEvent.
        /// </summary>
        private void OnTimeout(object sender, TimeoutEventArgs e)
        {
            this.Result.Data = inclinationSensorResult;
            inclinationSensorResult.EndTime = DateTime.Now;

            switch (inclinationSensorResult.InclinometerState)
            {
                default:
                    break;
                case InclinometerState.None:
                    timerCount++;
                    // After TIMEOUT ticks the counter is parked at -100, so unless an Invalid
                    // reply clamps it to 0 it needs 105 more ticks to reach the limit again.
                    if (timerCount >= TIMEOUT)
                    {
                        timerCount = -100;
                    }
                    this.ExecuteCommand(CommandID.GetInclinometerState, null);
                    this.numberOfTimesCommandSent++;
                    // After more than 8 polls in None, the firmware is treated as unsupported. The
                    // counter is reset once a reply moves the state out of None.
                    if (this.numberOfTimesCommandSent > 8)
                    {
                        this.Result.Error = DevicePackageError.AnyFirmwareNotSupportError_StaticMessage;
                        this.Result.CustomError = -1;
                        this.Update(ActivityEventState.Failed);
                    }
                    break;
                case InclinometerState.Normal_Levelled:
                case InclinometerState.Normal_Inclined:
                case InclinometerState.Busy:
                    timerCount++;
                    // Reaching the limit drops back to None so polling starts over, with the same
                    // -100 parking as in None.
                    if (timerCount >= TIMEOUT)
                    {
                        inclinationSensorResult.InclinometerState = InclinometerState.None;// restart the polling
                        timerCount = -100;
                    }
                    this.ExecuteCommand(CommandID.GetInclinometerState, null);
                    break;
                case InclinometerState.Start1:

                    // Entered from a PreAdjust reply; it sends the Start utility command once,
                    // goes back to a 1000 ms interval and hands over to Start2 with the counter at
                    // 0.
                    this.ExecuteCommand(CommandID.UtilityCommnand,
                        new PRIRONOR.DevicePackage.Kernel.CommandArgs((int)InclinometerFunction.Start));
                    this.timeout.StopTimeOut();
                    this.timeout.TimeOutInMilliseconds = 1000L;
                    this.timeout.StartTimeout();
                    this.timerCount = 0;
                    inclinationSensorResult.InclinometerState = InclinometerState.Start2;
                    break;
                case InclinometerState.Start2:
                    // The limit is checked before the increment, so the failure comes on the sixth
                    // tick in Start2 (timerCount 5); the counter then restarts and polling goes
                    // on.
                    if (timerCount >= TIMEOUT)
                    {
                        this.timeout.StopTimeOut();
                        this.Result.State = ActivityEventState.Failed;
                        this.Result.Error = DevicePackageError.BaseError;
                        this.Update();
                        this.timeout.TimeOutInMilliseconds = 1000L;
                        this.timeout.StartTimeout();
                        this.timerCount = 0;
                    }
                    this.ExecuteCommand(CommandID.GetInclinometerState, null);
                    timerCount++;
                    break;
                case InclinometerState.PreAdjust:
                    // Incremented before the check, so the fifth PreAdjust tick fails the run
                    // instead of polling; the counter then restarts, so later ticks poll again.
                    timerCount++;
                    if (timerCount >= TIMEOUT)
                    {
                        this.Result.State = ActivityEventState.Failed;
                        this.Result.Error = DevicePackageError.BaseError;
                        this.Update();
                        this.timerCount = 0;
                        break;
                    }
                    this.ExecuteCommand(CommandID.GetInclinometerState, null);
                    break;
                case InclinometerState.Restart_PostAdjust:
                    // Polls with no limit of its own; the reply handler judges the outcome once
                    // timerCount is 3 or more.
                    this.ExecuteCommand(CommandID.GetInclinometerState, null);
                    timerCount++;
                    break;
                case InclinometerState.Success:
                    // Entered from the reply handler after a pass with a 5000 ms interval; on that
                    // tick polling restarts from None at 1000 ms.
                    timeout.StopTimeOut();
                    this.timerCount = 0;
                    this.timeout.TimeOutInMilliseconds = 1000L;
                    this.timeout.StartTimeout();
                    inclinationSensorResult.InclinometerState = InclinometerState.None; // restart the polling
                    break;
                case InclinometerState.Error_Adjust:
                    timeout.StopTimeOut();
                    // Briefly set to Error for the failure Update, then returned to None so the
                    // device is polled again after AdjustmentError is reported.
                    inclinationSensorResult.InclinometerState = InclinometerState.Error;
                    this.Result.State = ActivityEventState.Failed;
                    this.Result.Error = DevicePackageError.AdjustmentError;
                    this.Update();
                    this.timeout.TimeOutInMilliseconds = 1000L;
                    this.timeout.StartTimeout();
                    inclinationSensorResult.InclinometerState = InclinometerState.None; // restart the polling
                    break;
                case InclinometerState.Wait1:
                    timerCount++;
                    // Init starts timerCount at 0, so the twelfth tick sets Error and stops the
                    // timeout without restarting it, which ends polling in this state.
                    if (timerCount >= AdjustTimeout1)
                    {
                        inclinationSensorResult.InclinometerState = InclinometerState.Error;
                        this.timeout.StopTimeOut();
                        this.Update();
                        return;
                    }
                    else
                    {
                        this.ExecuteCommand(CommandID.GetInclinometerState, null);
                        break;
                    }
                case InclinometerState.Wait2:
                    timerCount++;
                    // The eighteenth tick moves to Error_Adjust and restarts the timeout, so the
                    // next tick reports AdjustmentError through the Error_Adjust branch.
                    if (timerCount >= AdjustTimeout2)
                    {
                        this.timeout.StopTimeOut();
                        inclinationSensorResult.InclinometerState = InclinometerState.Error_Adjust;
                        this.timerCount = 0;
                        this.Result.State = ActivityEventState.Failed;
                        this.Update();
                        this.timeout.StartTimeout();
                    }
                    else
                    {
                        this.ExecuteCommand(CommandID.GetInclinometerState, null);
                        this.timeout.StartTimeout();
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles each command reply: failed events are sorted by error first, then item 2 of a
        /// Success reply is read as the state code and compared against the current
        /// InclinometerState to choose the next state.
        /// </summary>
        protected override void OnExecuteCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = (CommandResult)e.Result.Data;

            if (e.Result.State == ActivityEventState.Failed)
            {
                e.Handled = true;
                // Any error other than the two below ends the run with that error.
                switch (e.Result.Error)
                {
                    default:
                        this.Result.Error = e.Result.Error;
                        this.Update(ActivityEventState.Failed);
                        return;
                    // The break leaves only this switch, so the reply is still processed below
                    // like a non-failed one.
                    case DevicePackageError.AnyFirmwareNotSupportError_DynamicMessage://-996:
                        //Do not fail, just keep sending command until we get non-failed event.
                        break;
                    case DevicePackageError.DataParseError:// -994
                        timeout.StopTimeOut();
                        // A parse error on a state poll is ignored and polling resumes; on any
                        // other command it fails the run.
                        if (commandResult.ID != (int)CommandID.GetInclinometerState)
                        {
                            this.Result.Error = DevicePackageError.DataParseError;
                            this.Result.State = ActivityEventState.Failed;
                            this.Update();
                        }
                        this.timeout.StartTimeout();
                        return;
                }
            }
            inclinationSensorResult.EndTime = DateTime.Now;
            int inclinometerState = 0;
            if (commandResult.Status == ResponseStatus.Success)
            {
                // Item 2 carries the state code and item 7 the firmware version; the version is
                // taken from the first Success reply only.
                inclinometerState = Int32.Parse(commandResult.Items[2].Item);
                if (this.balanceSoftwareVersion == -1)
                {
                    this.balanceSoftwareVersion = Int32.Parse(commandResult.Items[7].Item);
                }
            }
            else if (commandResult.Status == ResponseStatus.DataParseError)
            {
                timeout.StopTimeOut();
                Result.State = ActivityEventState.Failed;
                Result.Error = DevicePackageError.DataParseError;
                this.Update();                
                return;
            }
            else if (commandResult.Status == ResponseStatus.Invalid)
            {
                // An Invalid reply undoes the -100 parking so the polling states can reach their
                // tick limit again, and it changes no state.
                if (timerCount < 0)
                {
                    timerCount = 0;
                }
                if (inaccessibleCounter++ >= 5)
                {
                    inaccessibleCounter = 0;
                }
                return;
            }

            this.Result.State = ActivityEventState.Executing;

            this.Result.Data = inclinationSensorResult;

            switch (inclinationSensorResult.InclinometerState)
            {
                case InclinometerState.None:
                case InclinometerState.Normal_Levelled:
                case InclinometerState.Normal_Inclined:
                case InclinometerState.Busy:
                    if (commandResult.Status == ResponseStatus.Success)
                    {
                        // Code map: 1 or 5 gives Normal_Inclined, 3 or 7 gives Normal_Levelled,
                        // 0x40 or more gives Error, and any other code keeps the current state.
                        switch (inclinometerState)
                        {
                            case 0x01:
                            case 0x05:
                                inclinationSensorResult.InclinometerState = InclinometerState.Normal_Inclined;
                                break;
                            case 0x03:
                            case 0x07:
                                inclinationSensorResult.InclinometerState = InclinometerState.Normal_Levelled;
                                break;
                            default:
                                if (inclinometerState >= 0x40)
                                {
                                    inclinationSensorResult.InclinometerState = InclinometerState.Error;
                                }
                                break;
                        }
                        // Leaving None shows that the firmware answers, so the poll count behind
                        // the unsupported-firmware check in OnTimeout starts over.
                        if (inclinationSensorResult.InclinometerState != InclinometerState.None)
                        {
                            this.numberOfTimesCommandSent = 0;
                        }
                    }
                    break;
                case InclinometerState.PreAdjust:
                    // Waits for at least two PreAdjust ticks before acting on a reply.
                    if (this.timerCount >= 2)
                    {
                        switch (commandResult.Status)
                        {
                            case ResponseStatus.Invalid:
                                break;
                            case ResponseStatus.Success:
                                // ForcedLightOff goes out first and the interval becomes 5000 ms,
                                // so the Start command in Start1 follows one long tick later.
                                this.ExecuteCommand(CommandID.UtilityCommnand,
                                        new PRIRONOR.DevicePackage.Kernel.CommandArgs((int)InclinometerFunction.ForcedLightOff));                                
                                this.timeout.StopTimeOut();
                                this.timeout.TimeOutInMilliseconds = 5000L;
                                this.timeout.StartTimeout();
                                inclinationSensorResult.InclinometerState = InclinometerState.Start1;
                                break;
                    }
                    }
                    break;
                case InclinometerState.Start2:
                    if (commandResult.Status == ResponseStatus.Success)
                    {
                        // Only code 0x42 moves on to Incline, and the timeout stops until the
                        // caller's Init restarts it; any other code fails the run once timerCount
                        // reaches 5.
                        if (inclinometerState == 0x42)
                        {
                            this.timeout.StopTimeOut();
                            inclinationSensorResult.InclinometerState = InclinometerState.Incline;
                        }
                        else if (this.timerCount >= 5)
                        {
                            this.timeout.StopTimeOut();
                            inclinationSensorResult.InclinometerState = InclinometerState.Error;
                            this.Result.Data = inclinationSensorResult;
                            this.Result.State = ActivityEventState.Failed;
                            this.Update();
                            return;
                        }
                    }
                    break;
                case InclinometerState.Wait1:
                    // Code 0x4A ends Wait1 at Level and stops the timeout until the next Init
                    // sends the second command.
                    if (commandResult.Status == ResponseStatus.Success &&
                        inclinometerState == 0x4A )
                    {
                        this.timeout.StopTimeOut();
                        inclinationSensorResult.InclinometerState = InclinometerState.Level;
                    }
                    break;
                case InclinometerState.Wait2:
                    // Code 0x5A completes Wait2: Restart is sent and Restart_PostAdjust polls from
                    // timerCount 0.
                    if (commandResult.Status == ResponseStatus.Success &&
                        inclinometerState == 0x5A )
                    {
                        this.timeout.StopTimeOut();
                        this.ExecuteCommand(CommandID.UtilityCommnand,
                             new PRIRONOR.DevicePackage.Kernel.CommandArgs((int)InclinometerFunction.Restart));
                        this.timerCount = 0;
                        inclinationSensorResult.InclinometerState = InclinometerState.Restart_PostAdjust;
                        this.timeout.StartTimeout();
                    }
                    break;
                case InclinometerState.Restart_PostAdjust:
                    // From the third tick on, a code of 0x40 or more becomes Error_Adjust, which
                    // OnTimeout reports, and any lower code passes the adjustment and enters
                    // Success with a 5000 ms interval.
                    if (this.timerCount >= 3)
                    {
                        if (inclinometerState >= 0x40)
                        {
                            inclinationSensorResult.InclinometerState = InclinometerState.Error_Adjust;
                            break;
                        }
                        else
                        {
                            inclinationSensorResult.State = (int)AdjustmentTest.ResultState.Passed;
                            this.timeout.StopTimeOut();
                            this.timeout.TimeOutInMilliseconds = 5000L;
                            this.timeout.StartTimeout();
                            this.timerCount = 0;
                            inclinationSensorResult.InclinometerState = InclinometerState.Success;
                            break;
                        }
                    }
                    break;
            }
            // Every reply that gets this far publishes the result and clears the pending command.
            this.Result.State = ActivityEventState.Executing;
            this.Result.Data = inclinationSensorResult;
            this.Update();
            this.Command.ClearCommand();
        }

        public override void End()
        {
            // The range covers the numeric states 4 to 11.
            if ((int)inclinationSensorResult.InclinometerState >= 4 &&
                (int)inclinationSensorResult.InclinometerState < AdjustTimeout1)
            {
                //timed out in the middle of the inclinometer adjustment, so
                //force turn off inclinometer.
                this.ExecuteCommand(CommandID.UtilityCommnand,
                     new PRIRONOR.DevicePackage.Kernel.CommandArgs((int)InclinometerFunction.Restart));
            }
            // Stops and deletes the timeout before handing over to base.End, so no further tick
            // reaches OnTimeout.
            if(this.timeout != null)
            {
                this.timeout.StopTimeOut();
                this.timeout.DeleteTimeout();
            }
            base.End();
        }
    }

    /// <summary>
    /// Carries the state machine position and the last light function to listeners through
    /// Result.Data; a new instance starts in None, so the first tick starts polling.
    /// </summary>
    public class InclinationSensorAdjustmentResult : AdjustmentResult
    {
        public InclinometerState InclinometerState { get; set; }
        public InclinometerFunction Function { get; set; }

        public InclinationSensorAdjustmentResult()
        {
            InclinometerState = InclinometerState.None;
            this.Function = InclinometerFunction.None;
        }
    }
}
