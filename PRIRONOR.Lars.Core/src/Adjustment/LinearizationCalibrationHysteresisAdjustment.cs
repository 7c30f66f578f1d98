/*
 * Runs linearization adjustments, with or without hysteresis and with internal or external
 * weights, for several device families. It picks the device command from the adjustment type and
 * the prefix of the device's discrete platform ID. The constructor turns the LinearizationTypes
 * value into an AdjustmentTypes value. The first Execute call builds a Rainbow2Result, fills in
 * the proposed and maximum weights from the device data block, and reports Started. Later calls
 * either store an optional weight (AdvanceStep) or send a step-control command (EnterWeight);
 * OnContinueAfterTryingXD11 sends the main adjustment command with the stored weight. Device
 * responses come back through OnExecuteCommandUpdatedEvent, which updates the shared result and
 * turns each status into an event state.
 */
using System;
using System.Linq;
using System.Globalization;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Adjustment
{
    public class LinearizationCalibrationHysteresisAdjustment : AdjustmentBase
    {
        /// <summary>
        /// Null until the first Execute call; the response handler and both Execute branches write
        /// into it.
        /// </summary>
        private Rainbow2Result calibrationResult;
        /// <summary>
        /// Fixed in the constructor; a linearizationType not listed in its switch leaves it at
        /// default(AdjustmentTypes).
        /// </summary>
        private AdjustmentTypes adjustmentType;

        public LinearizationCalibrationHysteresisAdjustment(LinearizationTypes linearizationType)
            : base()
        {
            switch (linearizationType)
            {
                case LinearizationTypes.ThreePointHysteresis:
                    adjustmentType = AdjustmentTypes.ThreePointLinCalHyst;
                    break;
                case LinearizationTypes.FivePointHysteresis:
                    adjustmentType = AdjustmentTypes.FivePointLinCalHyst;
                    break;
                case LinearizationTypes.ThreePointExternal:
                    adjustmentType = AdjustmentTypes.ThreePointLinCal;
                    break;
                case LinearizationTypes.FivePointExternal:
                    adjustmentType = AdjustmentTypes.FivePointLinCal;
                    break;
                case LinearizationTypes.ThreePointInternal:
                    adjustmentType = AdjustmentTypes.Lin3PtInternal;
                    break;
                case LinearizationTypes.ThreePointExternalNew:
                    adjustmentType = AdjustmentTypes.Lin3PtExternal;
                    break;
                case LinearizationTypes.FivePointExternalNew:
                    adjustmentType = AdjustmentTypes.Lin5PtExternal;
                    break;
            }
        }

        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                // Both references point to one object, so the base class and this class see the
                // same updates.
                AdjustmentResult = calibrationResult = new Rainbow2Result();
                calibrationResult.AdjustmentType = adjustmentType;
                calibrationResult.StartTime = DateTime.Now;

                DataItem d = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.AvailableMaxWeight);

                // None means there is no proposed weight, so the prompt says so and the weight is
                // locked against editing; NotSupported and any other status leave the defaults.
                switch (d.Status)
                {
                    case DataItemState.None:
                        calibrationResult.Prompt = "No Proposal";
                        calibrationResult.AdjustmentWeightIsEditable = false;
                        break;

                    case DataItemState.NotSupported:
                        break;

                    case DataItemState.OK:
                        // The proposed weight is the Maximum of the VariCal stored in the data
                        // item.
                        calibrationResult.AdjustmentWeight = ((VariCal)d.Data).Maximum;
                        break;

                }

                // Current Max-Wt
                DataItem piData = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.LC_MaxWt);
                // When LC_MaxWt holds no data, the maximum weight falls back to 0 g.
                if (piData.Data != null)
                    calibrationResult.MaxWeight = (Weight)piData.Data;
                else
                    calibrationResult.MaxWeight = Weight.Parse("0 g");

                Result.Data = calibrationResult;
                Result.State = ActivityEventState.Started;
                Update();

                // The first call returns true without reading args.
                Result.Initialized = true;
                return true;
            }

            // Parse optional weight, if specified
            double optionalWeightValue = 0;
            bool bOptionalWeight = false;

            // args[1] is an optional weight string parsed with Utilities.NumberFormat; a bad value
            // or a non-string argument is caught here and leaves bOptionalWeight false.
            if (args.Length > 1)
            {
                try
                {
                    optionalWeightValue = Double.Parse((string)args[1], Utilities.NumberFormat);
                    bOptionalWeight = true;
                } catch
                {
                    calibrationResult.AdjustmentWeightIsValid = false;
                }
            }

            // Advance to first of adjustment step (e.g., zero/wt)
            if ((DevicePackageFunction)args[0] == DevicePackageFunction.AdvanceStep)
            {
                // No command is sent: AdjustmentWeight becomes the parsed value, or 0 when none
                // was given. AdjustmentWeightIsValid records whether parsing succeeded.
                calibrationResult.AdjustmentWeight = optionalWeightValue;
                calibrationResult.AdjustmentWeightIsValid = bOptionalWeight;
                
                // startTimeRecorded limits the start time and temperature capture to the first
                // AdvanceStep.
                if (!this.startTimeRecorded)
                {
                    // Record start time
                    calibrationResult.StartTime = System.DateTime.Now;
                    // Gather cell temperature (if supported)
                    GetCellTemperature(true);

                    this.startTimeRecorded = true;
                }

                return true;

            }

            // Sends the step-control command; the weight goes as a boxed double when one was
            // parsed, and as null otherwise.
            if ((DevicePackageFunction)args[0] == DevicePackageFunction.EnterWeight)
            {
                if (bOptionalWeight)
                {
                    return ProcessCommandToSend(true, optionalWeightValue);
                }
                else
                {
                    return ProcessCommandToSend(true, null);
                }
            }
            // Any other function returns false without sending anything.
            return false;
        }

        /// <summary>
        /// Sends DPCMD_DF; its reply is picked up by the first branch of the response handler and
        /// becomes MaxWeight.
        /// </summary>
        private void GetDefinitionUnit()
        {
            ExecuteCommand(CommandID.DPCMD_DF, null);
        }

        /// <summary>
        /// Collects only the leading digits and one decimal separator after trimming: "200 g" gives
        /// "200", "12.5 g" gives "12.5", and "g 200" gives "", which makes Double.Parse throw.
        /// </summary>
        private string GetNumericPortion(string input)
        {
            string output = string.Empty;
            int index = 0;
            input = input.Trim();
            // The separator is the first character of the culture's decimal separator. It is
            // accepted only after a digit and only once: with '.', "1.2.3" gives "1.2", ".5 g"
            // gives "", and "1,000 g" gives "1".
            char decimalSeparator = NumberFormatInfo.GetInstance(Utilities.NumberFormat).NumberDecimalSeparator[0];

            while (index < input.Length)
            {
                if (char.IsDigit(input[index])
                    || (input[index] == decimalSeparator && output.Length > 0 && output.IndexOf(decimalSeparator) < 0))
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
            // EndTime is overwritten by every response, so it holds the time of the latest one.
            calibrationResult.EndTime = System.DateTime.Now;

            // The DPCMD_DF reply is matched by command ID before its status is checked. Its last
            // two space-separated tokens form value and unit, with quotes stripped from the unit:
            // a reply ending 220 "g" gives Weight.Parse("220 g"). Fewer than two tokens throws
            // IndexOutOfRangeException.
            if (cmdresult.ID == (int)CommandID.DPCMD_DF)
            {
                string sMaxWtUnit = cmdresult.RawData;
                string[] saMaxWt = sMaxWtUnit.Split(' ');

                calibrationResult.MaxWeight = Weight.Parse(saMaxWt[saMaxWt.Length - 2] + " " + saMaxWt[saMaxWt.Length - 1].Trim('\"'));

                Result.Data = calibrationResult;
                Result.State = ActivityEventState.Started;
                Update();
                return;
            }

            if (cmdresult.Status == ResponseStatus.Error)
            {
                // This raw-text match is checked before the state item and takes priority over it.
                if (cmdresult.RawData.Contains("No valid weight"))
                {
                    Result.Error = DevicePackageError.InvalidCalWtEntered;
                    Result.CustomError = -100;
                    Update(ActivityEventState.Error);
                    return;
                }

                // State items "0" and "1" map to specific errors; any other error value is reported
                // as a rejected command.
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
                        Result.Error = DevicePackageError.CommandNAK;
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

            // Prompt and Warning are handled alike here; only the event state chosen at the end
            // differs.
            if (cmdresult.Status == ResponseStatus.Prompt || cmdresult.Status == ResponseStatus.Warning)
            {
                if (cmdresult.Items[(int)AdjustmentResponseItemIndex.State].Status == DataItemState.OK)
                {
                    // Enum.Parse accepts an AdjustmentStates name or a numeric string; any other
                    // text throws here, outside the try below.
                    calibrationResult.State = (int)Enum.Parse(
                        typeof(AdjustmentStates), cmdresult.Items[(int)AdjustmentResponseItemIndex.State].Item);

                    calibrationResult.Prompt = cmdresult.Items[(int)AdjustmentResponseItemIndex.Prompt].Item;
                    calibrationResult.Prompt = calibrationResult.Prompt.Replace("\"", string.Empty);

                    try
                    {
                        // Example: a quoted prompt "200 g" loses its quotes, gives "200", and
                        // stores 200 with the weight flagged valid.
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
                    // A state item that is not OK gives state -1 and an empty prompt;
                    // AdjustmentWeight keeps its earlier value.
                    calibrationResult.State = -1;
                    calibrationResult.Prompt = string.Empty;
                }

                // if in C or D state, there is really no adjustment to do, so do not send Rainbow2Adjust
                if ((cmdresult.Items[(int)AdjustmentResponseItemIndex.AdjustState].Item == "C")
                    || (cmdresult.Items[(int)AdjustmentResponseItemIndex.AdjustState].Item == "D" )
                    )
                {
                    // Returns before the fields below are set and before Update, so no event is
                    // raised for C or D. Rainbow2AdjState keeps its previous value, although
                    // Result.Data and the prompt fields are already updated.
                    return;
                }

                // Stores the raw AdjustState and PromptType items for listeners of the result.
                calibrationResult.Rainbow2AdjState = cmdresult.Items[(int)AdjustmentResponseItemIndex.AdjustState].Item;
                calibrationResult.LoadInstruction = cmdresult.Items[(int)AdjustmentResponseItemIndex.PromptType].Item;

                // Warning responses surface as a Warning event; Prompt responses pause the
                // activity.
                if (cmdresult.Status == ResponseStatus.Warning)
                {
                    Result.State = ActivityEventState.Warning;
                }
                else
                {
                    Result.State = ActivityEventState.Paused;
                }

                Update();
                return;
            }

            // Failed, NotProcessed and Aborted each raise an error. Statuses not handled anywhere
            // in this method update Result.Data but raise no event.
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

            if (cmdresult.Status == ResponseStatus.Aborted)
            {
                Result.Error = DevicePackageError.CommandAborted;
                Result.State = ActivityEventState.Error;
                Update();
            }
        }

        protected override bool OnContinueAfterTryingXD11()
        {
            base.OnContinueAfterTryingXD11();

            adjustmentStarted = true;

            // Sends the main adjustment command, not the step command. The weight is passed as a
            // boxed double, so it is never null even when AdjustmentWeight is 0.
            return ProcessCommandToSend(false, calibrationResult.AdjustmentWeight);
        }

        private bool ProcessCommandToSend(bool isStepControlCommand, object optionalWeight)
        {
            string x = ((DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DiscretePlatformID).Data) ?? string.Empty).ToString();

            // true selects the zero/weight step command and false selects the main adjustment
            // command.
            if (isStepControlCommand)
            {
                return SendStepControlCommand(optionalWeight);
            }
            else
            {
                return SendAdjustmentCommand(optionalWeight);
            }
        }

        private bool SendStepControlCommand(object optionalWeight)
        {
            // A missing platform ID becomes an empty string, which matches no prefix below and so
            // keeps the default command.
            string platformType = ((DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DiscretePlatformID).Data) ?? string.Empty).ToString();
            // Used whenever no case below sets another command, for example ThreePointLinCal on a
            // platform ID without a WP., WC. or WF. prefix.
            CommandID commandType = CommandID.Rainbow2Cal_ZeroOrWt;
            CommandArgs commandArgument = null;

            // A weight argument is attached only when a weight was given and the type is not
            // Lin3PtInternal.
            if (optionalWeight != null && (adjustmentType != AdjustmentTypes.Lin3PtInternal
                )
                )
            {
                commandArgument = new CommandArgs(optionalWeight);
            }

            switch (adjustmentType)
            {
                case AdjustmentTypes.ThreePointLinCalHyst:
                case AdjustmentTypes.FivePointLinCalHyst:
                    // Both hysteresis types use the same step command on every platform.
                    commandType = CommandID.RainbowCalhyst_ZeroOrWt;
                    break;

                case AdjustmentTypes.ThreePointLinCal:
                case AdjustmentTypes.FivePointLinCal:
                    // WP. and WC. platforms use Rainbow_ZeroOrWt, and WF. platforms use
                    // Flex_ZeroOrWt.
                    if (platformType.StartsWith("WP."))
                    {
                        commandType = CommandID.Rainbow_ZeroOrWt;
                    }
                    else if (platformType.StartsWith("WC."))
                    {
                        commandType = CommandID.Rainbow_ZeroOrWt;
                    }
                    else if (platformType.StartsWith("WF."))
                    {
                        commandType = CommandID.Flex_ZeroOrWt;
                    }
                    break;

                case AdjustmentTypes.Lin3PtInternal:
                case AdjustmentTypes.Lin3PtExternal:
                case AdjustmentTypes.Lin5PtExternal:
                    // Only DV. platforms switch to Flex_ZeroOrWt for these three types.
                    if (platformType.StartsWith("DV."))
                    {
                        commandType = CommandID.Flex_ZeroOrWt;
                    }
                    break;
            }

            return ExecuteCommand(commandType, commandArgument);
        }

        private bool SendAdjustmentCommand(object optionalWeight)
        {
            string platformType = ((DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DiscretePlatformID).Data) ?? string.Empty).ToString();
            // With no match below, the command stays Rainbow2Cal_ZeroOrWt and is sent with no
            // arguments at all.
            CommandID commandType = CommandID.Rainbow2Cal_ZeroOrWt;
            CommandArgs commandArgument = null;

            switch (adjustmentType)
            {
                // The first CommandArgs value depends on type and platform; for example,
                // FivePointLinCalHyst sends RainbowLinCalHyst with (4, weight).
                case AdjustmentTypes.ThreePointLinCalHyst:
                    commandType = CommandID.RainbowLinCalHyst;
                    commandArgument = new CommandArgs(3, optionalWeight);
                    break;

                case AdjustmentTypes.FivePointLinCalHyst:
                    commandType = CommandID.RainbowLinCalHyst;
                    commandArgument = new CommandArgs(4, optionalWeight);
                    break;

                case AdjustmentTypes.ThreePointLinCal:
                    // ThreePointLinCal traced: "WP." gives RainbowNewLin with (3, weight), "WF."
                    // gives RainbowLin with (2, weight), and "WC." gives RainbowNewLin with (2,
                    // weight).
                    if (platformType.StartsWith("WP."))
                    {
                        commandType = CommandID.RainbowNewLin;
                        commandArgument = new CommandArgs(3, optionalWeight);
                    }
                    else if (platformType.StartsWith("WF."))
                    {
                        commandType = CommandID.RainbowLin;
                        commandArgument = new CommandArgs(2, optionalWeight);
                    }
                    else if (platformType.StartsWith("WC."))
                    {
                        commandType = CommandID.RainbowNewLin;
                        commandArgument = new CommandArgs(2, optionalWeight);
                    }
                    break;

                case AdjustmentTypes.FivePointLinCal:
                    // FivePointLinCal sends 5 as the first value on all three platform families;
                    // only the command differs for WF.
                    if (platformType.StartsWith("WP.") ||
                        platformType.StartsWith("WC."))
                    {
                        commandType = CommandID.RainbowNewLin;
                        commandArgument = new CommandArgs(5, optionalWeight);
                    }
                    else if (platformType.StartsWith("WF."))
                    {
                        commandType = CommandID.RainbowLin;
                        commandArgument = new CommandArgs(5, optionalWeight);
                    }
                    break;

                case AdjustmentTypes.Lin3PtInternal:
                    if (platformType.StartsWith("DV."))
                    {
                        commandType = CommandID.RainbowLin;
                        // Lin3PtInternal passes null as the weight, in line with the step command,
                        // which also omits the weight for this type.
                        commandArgument = new CommandArgs(1, null);
                    }
                    break;
                case AdjustmentTypes.Lin3PtExternal:
                    if (platformType.StartsWith("DV."))
                    {
                        commandType = CommandID.RainbowLin;
                        commandArgument = new CommandArgs(2, optionalWeight);
                    }
                    break;
                case AdjustmentTypes.Lin5PtExternal:
                    if (platformType.StartsWith("DV."))
                    {
                        commandType = CommandID.RainbowLin;
                        commandArgument = new CommandArgs(4, optionalWeight);
                    }
                    break;
            }

            return ExecuteCommand(commandType, commandArgument);
        }
    }
}
