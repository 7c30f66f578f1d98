/*
 * Runs a zero adjustment, chooses the command from the prefix of the device technology code, and
 * turns the responses into a Rainbow2Result. The first Execute call creates the result with the
 * prompt "No Proposal", reports it as begun and returns. A later call with exactly two arguments
 * and GetData sends WM_AD_ZERO for "WP." or "WC." codes, or WC_CALIB for "WF." codes. Calls with a
 * different argument count instead parse args[0] as the adjustment weight.
 * OnExecuteCommandUpdatedEvent handles parameter reads, platform-specific and item-coded errors,
 * and progress states. OnContinueAfterTryingXD11 picks a follow-up print or read command by the
 * same prefixes.
 */
using System;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Runs a zero adjustment and sends the zero command that matches the technology code's prefix.
    /// </summary>
    public class ZeroAdjustment : AdjustmentBase
    {
        /// <summary>
        /// Created on the first Execute call and shared with AdjustmentResult; the event handler
        /// relies on Execute having created it.
        /// </summary>
        private Rainbow2Result calibrationResult = null;

        public ZeroAdjustment()
            : base()
        {
            
        }
       
        public override bool Execute(params object[] args)
        {
            // Args are ignored on this first call; setting Initialized routes every later call to
            // the argument handling.
            if (Result.Initialized == false)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                AdjustmentResult = calibrationResult = new Rainbow2Result();

                calibrationResult.AdjustmentType = AdjustmentTypes.ZeroAdjustment;
                calibrationResult.StartTime = DateTime.Now;
                calibrationResult.Prompt = "No Proposal";

                Result.Initialized = true;
                Result.Data = calibrationResult;
                Result.State = ActivityEventState.ActionBegan;

                Update();

                return true;
            }

            // When a command is sent, its return value is returned at once, so the start-time
            // block below is skipped. Two arguments with any other function fall through to that
            // block.
            if (args.Length == 2)
            {
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.GetData)
                {
                    object techVersion = PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.TechVersion).Data;

                    // A missing technology code becomes an empty string, so none of the prefixes match
                    // and no command is sent.
                    string deviceType = (techVersion != null ? techVersion : String.Empty).ToString();

                    // "WP." and "WC." share the zero command and are tested before "WF.".
                    if (deviceType.StartsWith("WP.") || deviceType.StartsWith("WC."))
                    {
                        return ExecuteCommand(CommandID.WM_AD_ZERO, null);
                    }
                    else if (deviceType.StartsWith("WF."))
                    {
                        return ExecuteCommand(CommandID.WC_CALIB, null);
                    }
                }
            }
            else
            {
                // With one argument, or three or more, args[0] is read as a number string in
                // Utilities.NumberFormat. Any exception, whether from the cast or the parse, only
                // clears the valid flag and keeps the previous weight. With no arguments nothing
                // is parsed.
                if (args.Length > 0)
                {
                    try
                    {
                        calibrationResult.AdjustmentWeight = double.Parse((string)args[0], Utilities.NumberFormat);
                        calibrationResult.AdjustmentWeightIsValid = true;
                    }
                    catch
                    {
                        calibrationResult.AdjustmentWeightIsValid = false;
                    }
                }
            }

            // The startTimeRecorded flag makes this run once. It overwrites the start time set
            // during initialization and requests the cell temperature a single time.
            if (startTimeRecorded == false)
            {
                calibrationResult.StartTime = DateTime.Now;
                GetCellTemperature(true);
                startTimeRecorded = true;
            }

            return true;
        }

        protected override void OnExecuteCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            CommandResult methodResult = (CommandResult)e.Result.Data;

            calibrationResult.EndTime = DateTime.Now;

            // The last two space-separated tokens of the raw reply form the maximum weight, with
            // quotes trimmed from the unit token. For example, tokens 6200 and "g" with quotes
            // become "6200 g". This reply returns before any status handling.
            if (methodResult.ID == (int)CommandID.READ_PARA)
            {
                string[] stringParameters = methodResult.RawData.Split(' ');
                calibrationResult.MaxWeight = Weight.Parse(stringParameters[stringParameters.Length - 2] + " " + stringParameters[stringParameters.Length -1].Trim('"'));
                Result.Data = calibrationResult;
                Result.State = ActivityEventState.ActionBegan;
                Update();
                return;
            }

            if (methodResult.Status == ResponseStatus.NoAnswer)
            {
                Result.Error = DevicePackageError.MethodExecutingTimeout;
                Result.State = ActivityEventState.ActionFailed;
                Update();
            }
            else if (methodResult.Status == ResponseStatus.BadRequest)
            {                                                         
                // On these platforms the raw reply text alone selects the error. Unrecognized text
                // becomes LarsFunctionNotPossible, and the method returns before any response
                // items are read.
                if(DeviceManager.Instance.CurrentDevice.Platform == Platforms.MagnaRanger2 || 
                    DeviceManager.Instance.CurrentDevice.Platform == Platforms.MagnaRanger3 ||
                    DeviceManager.Instance.CurrentDevice.Platform == Platforms.MagnaRanger3 ||
                    DeviceManager.Instance.CurrentDevice.Platform == Platforms.MagnaRanger3)
                {
                    if(methodResult.RawData == "D Serv. calibration not ok")
                    {
                        Result.Error = DevicePackageError.LarsIndicatorServiceCalibrationError;
                    }
                    else if(methodResult.RawData == "D weight out of range +")
                    {
                        Result.Error = DevicePackageError.LarsOutOfRangeHigh;
                    }
                    else if(methodResult.RawData == "D weight out of range -")
                    {
                        Result.Error = DevicePackageError.LarsOutOfRangeLow;
                    }
                    else if(methodResult.RawData == "D unstable")
                    {
                        Result.Error = DevicePackageError.LarsNotPermittedWhileInmotion;
                    }                    
                    else
                    {
                        Result.Error = DevicePackageError.LarsFunctionNotPossible;
                    }

                    Result.State = ActivityEventState.ActionFailed;
                    Update();
                    return;
                }

                // Display Cal Error Message defined by the manufacturer
                string rid0State = methodResult.Items[2].Item;

                // The states -10 and -11 record which error code was received; any other value
                // leaves the state unchanged and raises no Update.
                switch (rid0State)
                {
                    case "0":
                        calibrationResult.State = -10;
                        Result.Error = DevicePackageError.LarsErrorStateZero;

                        Result.State = ActivityEventState.ActionFailed;
                        Update();

                        break;
                    case "1":
                        calibrationResult.State = -11;
                        Result.Error = DevicePackageError.LarsErrorStateOne;

                        Result.State = ActivityEventState.ActionFailed;
                        Update();
                        break;
                }
            }
            else
            {
                // InProgress returns early as the tare stage; every other status is first marked
                // ActionUpdated.
                if (methodResult.Status == ResponseStatus.InProgress)
                {
                    calibrationResult.State = (int)CalDocConstants.CalibStates.CalibTare;
                    calibrationResult.Prompt = String.Empty;

                    Result.State = ActivityEventState.ActionInProgress;
                    Update();
                    return;
                }
                else
                {
                    Result.State = ActivityEventState.ActionUpdated;
                }

                // Done and InMovement share this handling; InMovement is later reported as
                // Rainbow2UnstableEvent instead of ActionUpdated.
                if (methodResult.Status == ResponseStatus.Done || methodResult.Status == ResponseStatus.InMovement)
                {
                    if (methodResult.Items[2].Status == DataItemState.Acceptable)
                    {
                        int ststeps = int.Parse(methodResult.Items[2].Item);
                        // Values 0 and 2 both count as finished and 1 as a wrong load; any other
                        // value keeps the previous state.
                        switch (ststeps)
                        {
                            case 0: 
                                calibrationResult.State = (int)CalDocConstants.CalibStates.CalibFinished;
                                break;
                            case 1: 
                                calibrationResult.State = (int)CalDocConstants.CalibStates.CalibWrongLoad;
                                break;
                            case 2: 
                                calibrationResult.State = (int)CalDocConstants.CalibStates.CalibFinished;
                                break;
                            default:
                                break;
                        }

                        // A seven-item response carries its prompt in the last item; otherwise the
                        // fourth item is used. In both cases double quotes are removed.
                        if (methodResult.Items.Count == 7)
                        {
                            calibrationResult.Prompt = methodResult.Items[6].Item;
                            calibrationResult.Prompt = calibrationResult.Prompt.Replace("\"", String.Empty);                           
                        }
                        else
                        {
                            calibrationResult.Prompt = methodResult.Items[3].Item;
                            calibrationResult.Prompt = calibrationResult.Prompt.Replace("\"", String.Empty);   
                        }

                        // For "C" or "D" the prompt and state set above are kept, but the method
                        // returns without Update, so nothing is raised for this response.
                        if (methodResult.Items[3].Item == "C" || methodResult.Items[3].Item == "D")
                        {
                            return;
                        }

                        // The fourth and sixth items are stored as the adjustment state and load
                        // instruction, so the response needs at least six items here.
                        calibrationResult.Rainbow2AdjState = methodResult.Items[3].Item;
                        calibrationResult.LoadInstruction = methodResult.Items[5].Item;

                        if (methodResult.Status == ResponseStatus.InMovement)
                        {
                            Result.State = ActivityEventState.Rainbow2UnstableEvent;
                        }
                        else
                        {
                            Result.State = ActivityEventState.ActionUpdated;
                        }
                        Update();
                    }
                    else
                    {                        
                        // -1 marks a third item that was not Acceptable.
                        calibrationResult.State = -1;
                        calibrationResult.Prompt = String.Empty;

                        Update();
                    }
                }
                else if (methodResult.Status == ResponseStatus.ConditionNotMet)
                {
                    // Statuses other than those handled above stay marked ActionUpdated but raise
                    // no Update.
                    Result.Error = DevicePackageError.LarsMotionNotAccepted;

                    Result.State = ActivityEventState.ActionFailed;
                    Update();
                }
            }
        }

        /// <summary>
        /// Called when trying with method XD11 returns acknowledge (LARS2)
        /// or when trying with method XD11 is not successfuly (LARS1) to determinate which flow should
        /// be execute.
        /// </summary>
        protected override Boolean OnContinueAfterTryingXD11()
        {
            // Chooses the follow-up read command from the technology code; an unknown code skips it
            // and still returns true.
            object techVersion = PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.TechVersion).Data;

            string deviceType = (techVersion != null ? techVersion : String.Empty).ToString();

            // "WP." and "WC." both use WM_PRINT, with 2 and 1 respectively, and "WF." uses XM_READ
            // with 1. The result of ExecuteCommand is passed back to the caller.
            if (deviceType.StartsWith("WP."))
            {
                return ExecuteCommand(CommandID.WM_PRINT, new CommandArgs(2, null));//KWP 2
            }
            else if (deviceType.StartsWith("WF."))
            {
                return ExecuteCommand(CommandID.XM_READ, new CommandArgs(1, null));//KDW 1 (KWT 1)
            }
            else if (deviceType.StartsWith("WC."))
            {
                return ExecuteCommand(CommandID.WM_PRINT, new CommandArgs(1, null)); //KWP 1
            }

            return true;
        }
    }
}
