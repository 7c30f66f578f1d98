/*
 * Runs a temperature adjustment as a state machine over device commands. Each Execute call acts on
 * the current State of the shared TemperatureAdjustmentResult, and command replies come back
 * through OnExecuteCommandUpdatedEvent, which reads the reply and sets the next State. Execute is
 * called once to initialize, then with arguments carrying the reference temperature in args[1] and
 * the manual-door flag in args[2]. Reference checks compare the temperature the device returns
 * against that reference or a fixed range, while the adjustment steps branch on the reply status
 * and error code. A separate door command moves the draft shield through I28 when the protocol
 * names that command, and door replies are polled in the WaitDoor state.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Adjustment
{
    public class TemperatureAdjustment : AdjustmentBase, ISupportManualDoor
    {
        /// <summary>
        /// Also set as AdjustmentResult and Result.Data, so states and check verdicts written here
        /// are visible through both.
        /// </summary>
        TemperatureAdjustmentResult calibrationResult;
        /// <summary>
        /// Reference temperature from args[1]; reference-resistor checks pass within 0.2 of it, and
        /// the Custom7 step sends it to the device.
        /// </summary>
        double resistorReferenceTemp;
        /// <summary>
        /// Separate command object used only for I28 draft-shield moves; its updates go to
        /// DoorCommandUpdatedEventHandler.
        /// </summary>
        ExecuteCommand doorCommand;
        /// <summary>
        /// True while a door move started with manual set has not updated;
        /// OnExecuteCommandUpdatedEvent ignores every reply in the meantime.
        /// </summary>
        bool waitingForDoorAck;
        /// <summary>
        /// From args[2]. When true, the one-argument SetPositionOfDraftShield sends nothing, and
        /// WaitDoor only raises DataChanged instead of polling.
        /// </summary>
        bool doorManuallyOpened;

        /// <summary>
        /// Construct a temperature adjustment.
        /// </summary>
        public TemperatureAdjustment()
        {
            // The door command exists from construction, so the SetPositionOfDraftShield overloads
            // can be used before Execute.
            InitAutoDoor();

            calibrationResult = new TemperatureAdjustmentResult();
            calibrationResult.AdjustmentType = AdjustmentTypes.TemperatureAdjustment;
            AdjustmentResult = calibrationResult;
            Result.Data = calibrationResult;
            // KnowsI28Command starts false on the result; SetPositionOfDraftShield checks the
            // protocol for an I28 name on its own.
            AdjustmentResult.KnowsI28Command = false;
        }

        /// <summary>
        /// End handling.
        /// </summary>
        public override void End()
        {
            // The door command is ended and dropped before the base end runs.
            if (doorCommand != null)
            {
                doorCommand.End();
                doorCommand = null;
            }

            base.End();
        }

        /// <summary>
        /// Execute the temperature adjustment.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public override bool Execute(params object[] args)
        {
            // The first call only resets the protocol flags, when a protocol exists, and marks the
            // result initialized; no state step runs until the next call.
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }
                Result.Initialized = true;
                return true;
            }

            // args[1] is parsed with double.TryParse in the current culture, unlike device
            // replies, which use Utilities.NumberFormat; a bad value fails with CustomError 1 and
            // returns false.
            if (args.Length > 0)
            {                
                if (!double.TryParse((string)args[1], out resistorReferenceTemp))
                {
                    Result.CustomError = 1;
                    Result.Error = DevicePackageError.Invalid_Parameter_Value;
                    Update(ActivityEventState.Failed);
                    return false;
                }

                // args[2] must be a boxed bool, and StartTime is stamped only on a call that
                // carries arguments.
                doorManuallyOpened = (bool) args[2];
                calibrationResult.StartTime = DateTime.Now;            
            }

            // Steps that change state call Execute again at once with no args, so the new state
            // runs in the same call without re-reading the arguments.
            TemperatureAdjustmentState state = (TemperatureAdjustmentState)calibrationResult.State;
            switch (state)
            {
                case TemperatureAdjustmentState.Idle:
                    GetCellTemperature(true);
                    break;

                // Both door steps move the shield, then enter WaitDoor and recurse, so polling, or
                // with a manual door a DataChanged, starts immediately.
                case TemperatureAdjustmentState.OpenDoor:
                    SetPositionOfDraftShield(true);
                    calibrationResult.State = (int)TemperatureAdjustmentState.WaitDoor;
                    Execute();
                    break;

                case TemperatureAdjustmentState.CloseDoor:
                    SetPositionOfDraftShield(false);
                    calibrationResult.State = (int)TemperatureAdjustmentState.WaitDoor;
                    Execute();
                    break;

                // With an automatic door this sends Custom1, and the WS reply handled in
                // OnExecuteCommandUpdatedEvent decides whether to resume, go back to Idle or poll
                // again.
                case TemperatureAdjustmentState.WaitDoor:
                    if (doorManuallyOpened)
                    {
                        Update(ActivityEventState.DataChanged);
                    }
                    else
                    {
                        ExecuteCommand(CommandID.Custom1, null);
                    }
                    break;

                case TemperatureAdjustmentState.GetCellTemperature:
                    // Both branches end in Done with DataChanged; only the automatic-door branch
                    // closes the shield first.
                    if (doorManuallyOpened)
                    {
                        calibrationResult.State = (int)TemperatureAdjustmentState.Done;
                        Update(ActivityEventState.DataChanged);
                    }
                    else
                    {
                        SetPositionOfDraftShield(false);
                        calibrationResult.State = (int)TemperatureAdjustmentState.Done;
                        Update(ActivityEventState.DataChanged);
                    }
                    break;                

                case TemperatureAdjustmentState.CheckReference1:
                    // Each command step records its own state in ServiceAdjustmentState, which a
                    // WS reply ending in 0 restores in order to resume.
                    calibrationResult.ServiceAdjustmentState = calibrationResult.State;
                    // CheckReference1 alone waits 100 ms before sending and restarts StartTime.
                    Thread.Sleep(100);
                    calibrationResult.StartTime = DateTime.Now;
                    Command.Execute(CommandID.Custom6, null);
                    break;
                case TemperatureAdjustmentState.CheckReference2:
                    calibrationResult.ServiceAdjustmentState = calibrationResult.State;
                    Command.Execute(CommandID.Custom6, null);
                    break;
                case TemperatureAdjustmentState.CheckReference3:
                    calibrationResult.ServiceAdjustmentState = calibrationResult.State;
                    Command.Execute(CommandID.Custom6, null);
                    break;
                case TemperatureAdjustmentState.AdjustmentWithReferenceResistor:
                    calibrationResult.ServiceAdjustmentState = calibrationResult.State;
                    // Only this step sends the reference temperature, via Custom7; CheckReference2
                    // afterwards reads the resulting temperature with Custom6.
                    Command.Execute(CommandID.Custom7, new CommandArgs(resistorReferenceTemp));
                    break;
                case TemperatureAdjustmentState.GetResistorTemperatureForReferenceResistorError:
                    calibrationResult.ServiceAdjustmentState = calibrationResult.State;
                    Command.Execute(CommandID.Custom6, null);
                    break;                
                case TemperatureAdjustmentState.AdjustmentWithAdjustmentKit:
                    calibrationResult.ServiceAdjustmentState = calibrationResult.State;
                    // The Ok reply to Custom8 leads to CheckReference3, and an Error reply reports
                    // its code.
                    Command.Execute(CommandID.Custom8, null);
                    break;
            }

            return true;
        }

        protected override void OnExecuteCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            if (waitingForDoorAck)
            {
                // This may be a pass from a door action so ignore it.
                return;
            }

            // Every reply is cast to a CommandResult, and EndTime is updated on each one, whatever
            // the state.
            CommandResult commandResult = (CommandResult)e.Result.Data;
            calibrationResult.EndTime = DateTime.Now;

            Console.WriteLine("\t\t\t** ExecuteUpdate:[{0} {1}]", calibrationResult.State.ToString(), ((TemperatureAdjustmentState)calibrationResult.State).ToString());
            switch ((TemperatureAdjustmentState)calibrationResult.State)
            {
                case TemperatureAdjustmentState.WaitDoor:
                    // Replies not starting with WS are ignored here. The reply must split into
                    // exactly three space-separated parts: WS x 0 resumes the recorded step after
                    // 200 ms, WS x 1 returns to Idle, and anything else raises DataChanged and,
                    // after 200 ms, polls again through Execute.
                    if (commandResult.RawData.StartsWith("WS"))
                    {
                        string[] parts = commandResult.RawData.Split(' ');
                        if (parts.Length == 3 && parts[2] == "0")
                        {
                            Thread.Sleep(200);

                            calibrationResult.State = calibrationResult.ServiceAdjustmentState;
                            Execute();
                        }
                        else if (parts.Length == 3 && parts[2] == "1")
                        {
                            calibrationResult.State = (int)TemperatureAdjustmentState.Idle;
                            Update(ActivityEventState.DataChanged);
                        }
                        else
                        {
                            Update(ActivityEventState.DataChanged);
                            Thread.Sleep(200);
                            Execute();
                        }

                    }
                    break;

                // A reply received while still in GetCellTemperature moves straight on to
                // CheckReference1 and runs it.
                case TemperatureAdjustmentState.GetCellTemperature:
                    calibrationResult.State = (int)TemperatureAdjustmentState.CheckReference1;
                    Execute();
                    break;
                case TemperatureAdjustmentState.CheckReference1:
                    // Items[2] holds the temperature, parsed with Utilities.NumberFormat. A value
                    // above 1000.0 fails with CustomError -1. Otherwise PASS means within 0.2 of
                    // the reference, inclusive: with a reference of 25.0, 25.15 passes and 25.3
                    // fails. UserData becomes the PASS or FAIL text followed by the temperature.
                    if (commandResult.Status == ResponseStatus.Ok)
                    {
                        double temp = double.Parse(commandResult.Items[2].Item, Utilities.NumberFormat);
                        if (temp > 1000.0)
                        {
                            Result.CustomError = -1;
                            Result.Error = DevicePackageError.Invalid_Parameter_Value;
                            Update(ActivityEventState.Failed);
                        }
                        else
                        {
                            List<object> lBuffer = new List<object>();
                            if ((temp > (resistorReferenceTemp + 0.2)) || (temp < (resistorReferenceTemp - 0.2)))
                            {
                                lBuffer.Add("FAIL");
                                // This first check stores its verdict in
                                // CalibrationWithRefResistorResult, and State is left unchanged
                                // here.
                                calibrationResult.CalibrationWithRefResistorResult = (int)CheckAdjustmentResult.Failed;
                            }
                            else
                            {
                                lBuffer.Add("PASS");
                                calibrationResult.CalibrationWithRefResistorResult = (int)CheckAdjustmentResult.Passed;
                            }
                            lBuffer.Add(temp);
                            Result.UserData = lBuffer;
                            Update(ActivityEventState.DataChanged);
                        }                        
                    }
                    else
                    {
                        Result.Error = DevicePackageError.Error;
                        Update(ActivityEventState.Failed);
                    }
                    break;
                // Same test as CheckReference1, reached after an Ok reply to the
                // reference-resistor adjustment; the verdict goes to
                // AdjustmentWithRefResistorResult.
                case TemperatureAdjustmentState.CheckReference2:
                    if (commandResult.Status == ResponseStatus.Ok)
                    {
                        double temp = double.Parse(commandResult.Items[2].Item, Utilities.NumberFormat);
                        if (temp > 1000.0)
                        {
                            Result.CustomError = -1;
                            Result.Error = DevicePackageError.Invalid_Parameter_Value;
                            Update(ActivityEventState.Failed);
                        }
                        else
                        {
                            List<object> lBuffer = new List<object>();
                            if ((temp > (resistorReferenceTemp + 0.2)) || (temp < (resistorReferenceTemp - 0.2)))
                            {
                                lBuffer.Add("FAIL");
                                calibrationResult.AdjustmentWithRefResistorResult = (int)CheckAdjustmentResult.Failed;
                            }
                            else
                            {
                                lBuffer.Add("PASS");
                                calibrationResult.AdjustmentWithRefResistorResult = (int)CheckAdjustmentResult.Passed;
                            }
                            lBuffer.Add(temp);
                            Result.UserData = lBuffer;
                            Update(ActivityEventState.DataChanged);
                        }
                    }
                    else
                    {
                        Result.Error = DevicePackageError.Error;
                        Update(ActivityEventState.Failed);
                    }
                    break;
                case TemperatureAdjustmentState.CheckReference3:
                    {
                        // As in the two steps above, a non-Ok Status fails. Pass means 5.0
                        // to 45.0 inclusive, and UserData then holds a bool instead of the PASS or
                        // FAIL text.
                        if (commandResult.Status != ResponseStatus.Ok)
                        {
                            Result.Error = DevicePackageError.Error;
                            Update(ActivityEventState.Failed);
                            break;
                        }
                        double temp = double.Parse(commandResult.Items[2].Item, Utilities.NumberFormat);
                        // Readings above 1000.0 fail with CustomError -1 before the range is
                        // tested.
                        if (temp > 1000.0)
                        {
                            Result.CustomError = -1;
                            Result.Error = DevicePackageError.Invalid_Parameter_Value;
                            Update(ActivityEventState.Failed);
                        }
                        else
                        {
                            List<object> lBuffer = new List<object>();                            
                            if ((temp > 45.0) || (temp < 5.0))
                            {
                                lBuffer.Add(false);
                                // The verdict goes to AdjustmentWithAdjKitResult, and State is
                                // left unchanged.
                                calibrationResult.AdjustmentWithAdjKitResult = (int)CheckAdjustmentResult.Failed;
                            }
                            else
                            {
                                lBuffer.Add(true);
                                calibrationResult.AdjustmentWithAdjKitResult = (int)CheckAdjustmentResult.Passed;
                            }
                            lBuffer.Add(temp);
                            Result.UserData = lBuffer;
                            Update(ActivityEventState.DataChanged);
                        }
                    }
                    break;
                case TemperatureAdjustmentState.AdjustmentWithReferenceResistor:
                    // Only Ok and Error are handled; any other status leaves State and Result
                    // untouched.
                    switch (commandResult.Status)
                    {
                        case ResponseStatus.Ok:
                            calibrationResult.State = (int)TemperatureAdjustmentState.CheckReference2;
                            Execute();
                            break;
                        case ResponseStatus.Error:
                            // Error code 4 in Items[2] is not reported at once: the resistor
                            // temperature is read first so it can go into UserData. Any other code
                            // becomes CustomError, so a reply code of 7 gives CustomError 7.
                            if (commandResult.Items[2].Item == "4") // X=4
                            {
                                calibrationResult.State = (int)TemperatureAdjustmentState.GetResistorTemperatureForReferenceResistorError;
                                Execute();
                            }
                            else
                            {
                                Result.Error = DevicePackageError.Invalid_Parameter_Value;
                                Result.CustomError = int.Parse(commandResult.Items[2].Item);
                                Update(ActivityEventState.Failed);
                            }
                            break;
                    }
                    break;
                case TemperatureAdjustmentState.GetResistorTemperatureForReferenceResistorError:                    
                    {                                      
                        // Items[2] is taken as the temperature without a status check. State goes
                        // back to AdjustmentWithReferenceResistor, so another Execute retries the
                        // adjustment, and the failure carries CustomError 4 with the temperature
                        // in UserData.
                        List<object> lBuffer = new List<object>();
                        lBuffer.Add(double.Parse(commandResult.Items[2].Item, Utilities.NumberFormat));
                        Result.UserData = lBuffer;
                    }                    
                    calibrationResult.State = (int)TemperatureAdjustmentState.AdjustmentWithReferenceResistor;
                    Result.Error = DevicePackageError.Invalid_Parameter_Value;
                    Result.CustomError = 4; // X=4
                    Update(ActivityEventState.Failed);
                    break;
                case TemperatureAdjustmentState.AdjustmentWithAdjustmentKit:
                    // Like the reference-resistor step, except that any Error code is reported
                    // directly as CustomError, and Ok leads to CheckReference3.
                    switch (commandResult.Status)
                    {
                        case ResponseStatus.Ok:
                            calibrationResult.State = (int)TemperatureAdjustmentState.CheckReference3;
                            Execute();
                            break;
                        case ResponseStatus.Error:
                            Result.Error = DevicePackageError.Invalid_Parameter_Value;
                            Result.CustomError = int.Parse(commandResult.Items[2].Item);
                            Update(ActivityEventState.Failed);
                            break;
                    }
                    break;                
            }
        }

        
        #region Automatic Door

        /// <summary>
        /// Create auto door
        /// </summary>
        void InitAutoDoor()
        {
            doorCommand = new ExecuteCommand();
            doorCommand.Updated += new ActivityUpdatedEventHandler(DoorCommandUpdatedEventHandler);
        }

        /// <summary>
        /// Door Command Updated Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoorCommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Any update from the door command ends the wait, so replies to the main commands are
            // processed again.
            waitingForDoorAck = false;
        }

        /// <summary>
        /// Send command to set the draftshield position to open or close. True if the device supports door handling.
        /// </summary>
        /// <param name="open">a bool</param>
        /// <returns>a bool</returns>
        public bool SetPositionOfDraftShield(bool open)
        {
            // With a manual door nothing is sent and true is returned, as if the move succeeded.
            if (doorManuallyOpened)
            {
                return true;
            }

            return SetPositionOfDraftShield(open, false);
        }

        /// <summary>
        /// Send command to set the draftshield position to open or close. True if the device supports door handling.
        /// </summary>
        /// <param name="open">a bool</param>
        /// <param name="manual">manual passed to ack on or off.</param>
        /// <returns>a bool</returns>
        public bool SetPositionOfDraftShield(bool open, bool manual)
        {
            // Returns false without sending when the protocol has no name for I28; otherwise sends
            // 1 to open or 0 to close.
            if (!string.IsNullOrEmpty(DeviceContext.Protocol.GetCommandName(CommandID.I28)))
            {
                // manual decides whether replies to the main commands are ignored until the door
                // command updates.
                waitingForDoorAck = manual;
                doorCommand.Execute(CommandID.I28, new CommandArgs(open ? 1 : 0));
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool SetPositionOfDraftShield(bool open, int position)
        {
            // Does not support setting a door to a particular position.
            return true;
        }

        #endregion

        protected override bool OnContinueAfterTryingXD11()
        {
            // Returns Execute's result. Called without args, Execute runs the GetCellTemperature
            // step only once Result.Initialized is set; before that it just initializes.
            base.OnContinueAfterTryingXD11();

            calibrationResult.State = (int)TemperatureAdjustmentState.GetCellTemperature;
            return Execute();
        }
    }
}
