/*
 * Runs a three-point linearization adjustment as a short state machine. The first Execute call
 * creates the CalibrationResult, resets the protocol flags and reports Started. Later EnterWeight
 * calls record the start time and cell temperature once. OnContinueAfterTryingXD11 sends the
 * device command, and each response arrives in OnExecuteCommandUpdatedEvent, which turns the
 * response status into an event state or error. For a prompt, that handler also stores the prompt
 * text and the weight number it begins with. The calibrationResult field is shared by all of
 * these, so Execute must run its first call before any response is handled.
 */
using System;
using System.Linq;

using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Adjustment
{
    public class Linearization3Pt : AdjustmentBase
    {
        /// <summary>
        /// Null until the first Execute call creates it; the response handler and the EnterWeight
        /// branch write into it.
        /// </summary>
        private CalibrationResult calibrationResult;

        public Linearization3Pt()
            : base()
        {
        }

        /// <summary>
        /// The first call only initializes and returns true without reading args; every later call
        /// needs args[0] to be a DevicePackageFunction.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                // The chained assignment makes the base AdjustmentResult and this field refer to
                // the same object, so later writes are visible through both.
                AdjustmentResult = calibrationResult = new CalibrationResult();
                
                calibrationResult.AdjustmentType = AdjustmentTypes.ThreePointLinearization;
                calibrationResult.StartTime = DateTime.Now;

                Result.Data = calibrationResult;
                Result.State = ActivityEventState.Started;
                Update();

                // Set after Update, so a listener reacting to Started still sees Initialized as
                // false.
                Result.Initialized = true;
                return true;
            }

            if ((DevicePackageFunction)args[0] == DevicePackageFunction.EnterWeight)
            {
                // On Harold the result is moved to Paused with state -1 and an empty prompt before
                // any command is sent.
                if (DeviceContext.BasePlatform == Platforms.Harold)
                {
                    calibrationResult.State = -1;
                    calibrationResult.Prompt = string.Empty;
                    Result.State = ActivityEventState.Paused;
                    Update();
                }
                
                // startTimeRecorded makes the start time and temperature capture happen only once
                // per instance, however often EnterWeight arrives.
                if (!startTimeRecorded)
                {
                    // Record start time
                    calibrationResult.StartTime = System.DateTime.Now;
                    // Gather cell temperature (if supported)
                    GetCellTemperature(true);

                    this.startTimeRecorded = true;
                }

                return true;
            }

            // Any other function is accepted and ignored.
            return true;
        }

        /// <summary>
        /// Keeps the leading run of digits, '.' and ',' after trimming and stops at the first other
        /// character: "200 g" gives "200" and "g 200" gives "", which makes Double.Parse throw in
        /// the caller.
        /// </summary>
        private string GetNumericPortion(string input)
        {
            string output = string.Empty;
            int index = 0;
            input = input.Trim();

            while (index < input.Length)
            {
                if (char.IsDigit(input[index]) || input[index] == '.' || input[index] == ',')
                {
                    output += input[index++];
                }
                else
                {
                    break;
                }
            }
            return output;
        }

        protected override void OnExecuteCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            CommandResult cmdresult = (CommandResult)e.Result.Data;
            // EndTime is overwritten by every response, so it holds the time of the most recent
            // one.
            calibrationResult.EndTime = DateTime.Now;

            if (cmdresult.Status == ResponseStatus.Error)
            {
                // This raw-text match is checked before the state item is read, and it wins over
                // the state-item switch.
                if (cmdresult.RawData.Contains("No valid weight"))
                {
                    Result.Error = DevicePackageError.InvalidCalWtEntered;
                    Result.CustomError = -100;
                    Update(ActivityEventState.Error);
                    return;
                }

                // Item values "0" and "1" map to distinct errors; other values report an
                // internal device error.
                switch (cmdresult.Items[(int)AdjustmentResponseItemIndex.State].Item)
                {
                    case "0":
                        // Hysteresis Divert failed
                        calibrationResult.State = -10;
                        Result.Error = DevicePackageError.CommandNAK;
                        Result.State = ActivityEventState.Error;
                        Update();
                        return;
                    case "1":
                        // No Hysteresis Divert
                        calibrationResult.State = -11;
                        Result.Error = DevicePackageError.ReplaceOrMoveLead;
                        Result.State = ActivityEventState.Error;
                        Update();
                        return;
                    default:
                        Result.Error = DevicePackageError.InternalDeviceError;
                        Result.State = ActivityEventState.Error;
                        Update();
                        return;
                }

                return;
            }

            // Update overall result
            Result.Data = calibrationResult;

            // Completed sets state 7 and clears the prompt before reporting completion.
            if (cmdresult.Status == ResponseStatus.Completed) // Sometimes called "Done"
            {
                calibrationResult.State = 7;
                calibrationResult.Prompt = string.Empty;
                Result.State = ActivityEventState.Completed;
                Update();
                return;
            }

            if (cmdresult.Status == ResponseStatus.Prompt)
            {
                if (cmdresult.Items[(int)AdjustmentResponseItemIndex.State].Status == DataItemState.OK)
                {
                    // Enum.Parse accepts a member name or a numeric string; any other text throws
                    // here, outside the try below.
                    calibrationResult.State = (int)Enum.Parse(
                        typeof(AdjustmentStates), cmdresult.Items[(int)AdjustmentResponseItemIndex.State].Item);

                    calibrationResult.Prompt = cmdresult.Items[3].Item;
                    calibrationResult.Prompt = calibrationResult.Prompt.Replace("\"", string.Empty);

                    try
                    {
                        // Traced with '.' as the decimal separator: a prompt of "200.000 g" gives
                        // "200.000", so AdjustmentWeight becomes 200.0 and is flagged valid.
                        calibrationResult.AdjustmentWeight = Double.Parse(GetNumericPortion(calibrationResult.Prompt), Utilities.NumberFormat);
                        calibrationResult.AdjustmentWeightIsValid = true;

                    } catch
                    {
                        // Weight prompt could not be parsed
                        calibrationResult.AdjustmentWeightIsValid = false;
                    }
                }
                else
                {
                    // AdjustmentWeight keeps its earlier value when the state item is not OK.
                    calibrationResult.State = -1;
                    calibrationResult.Prompt = string.Empty;
                }

                Result.State = ActivityEventState.Paused;
                Update();
            }

            // Statuses not handled here or above, such as Warning or Aborted, update Result.Data
            // but raise no event.
            if (cmdresult.Status == ResponseStatus.Failed)
            {
                Result.State = ActivityEventState.Error;
                Result.Error = DevicePackageError.InternalDeviceError;
                Update();
            }

            if (cmdresult.Status == ResponseStatus.NotProcessed)
            {
                Result.Error = DevicePackageError.CommandNotProcessed;
                Result.State = ActivityEventState.Error;
                Update();
            }
        }

        protected override bool OnContinueAfterTryingXD11()
        {
            base.OnContinueAfterTryingXD11();

            // YKA3Generic gets Cal3Pt and every other platform gets Linearization3Pt;
            // adjustmentStarted is set before the command is sent in both cases.
            if (DeviceContext.Platform == Platforms.YKA3Generic)
            {
                adjustmentStarted = true;
                return ExecuteCommand(CommandID.Cal3Pt, null);
            }
            
            adjustmentStarted = true;
            return ExecuteCommand(CommandID.Linearization3Pt, null);
        }
    }
}
