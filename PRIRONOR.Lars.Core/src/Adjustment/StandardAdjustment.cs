using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using System;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Runs a standard adjustment with a reference weight. The first Execute loads the proposed
    /// weight and maximum, later calls set or send the weight, and device replies update the state
    /// and prompt.
    /// </summary>
    public class StandardAdjustment : AdjustmentBase
    {
        /// <summary>
        /// Stores the calibration result for the operation.
        /// </summary>
        private Rainbow2Result calibrationResult;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public StandardAdjustment()
        {

        }

        /// <summary>
        /// Standard method for calling an operation.
        /// <example>
        /// Running operation for first time.
        /// <code>
        /// Execute();
        /// </code>
        /// </example>
        /// <example>
        /// Sending information to operation when it requires it.
        /// <code>
        /// Execute("430.274 g");
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="args">Any arguments to pass along to the operation.</param>
        /// <returns>Whether the step of the operation was accepted.</returns>
        public override bool Execute(params object[] args)
        {
            //Check to see if the operation is initialized.
            if (!Result.Initialized)
            {
                //If the device context instance is not null, then reset
                //the protocol's flags.
                if (DeviceContext.Protocol != null)
                    DeviceContext.Protocol.ResetFlags();

                AdjustmentResult = calibrationResult = new Rainbow2Result();
                calibrationResult.AdjustmentType = AdjustmentTypes.Standard;
                calibrationResult.StartTime = DateTime.Now;


                // An optional first argument turns on the global-workflow check. Without it,
                // workflowactive keeps its current value.
                if (args.Length > 0)
                {
                    workflowactive = (bool)args[0];
                }

                DataItem di = null;
                if (DeviceContext.BasePlatform == Platforms.CCE || DeviceContext.BasePlatform == Platforms.CCM)
                {
                    if (workflowactive)
                    {
                        di = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.isLinear);

                        // On CCE or CCM inside a workflow, the device must report isLinear as
                        // non-zero. Otherwise the run fails before it is initialized.
                        if ((di.Data == null) || (di.Data != null && (int)di.Data == 0))
                        {
                            Result.State = ActivityEventState.Error;
                            Result.Error = DevicePackageError.NotInGlobalWorkflow;
                            Update();

                            return false;
                        }
                    }
                }

                di = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.AdjustmentWeight);
                // A Valid item of a type other than the three handled below leaves
                // AdjustmentWeight unchanged.
                switch (di.Status)
                {
                    case DataItemState.Invalid:
                        calibrationResult.Prompt = "No Proposal";
                        calibrationResult.AdjustmentWeightIsEditable = false;
                        break;

                    //ICPS starts using the far location instead of a location which corresponds to max capacity of the balance
                    //If we don't do that, then the cal vaal returned from iLoad is converted in such a way that, for example, for BCA2601 adjustmenWeight (A) 
                    //becomes 50 kg while it's supposed to be 45 kg. Corresponding cal vaal is 49999450 g[=50 kg] (the same value is both for weighing chamber and valid range -
                    // nonvalid range does't matter). There can be floating number rounding error as well. A has to be more that 45 000 000. The DE script returns
                    // cal val + 0.5   (45000000+0.5) and then this additional .5 g is causing the wait message (and 0) so we are getting 45 000 001 g guess it this way.
                    // It might be better if we required to set this additional 0.5 g.
                    case DataItemState.Valid:
                        if (di.Data.GetType() == typeof(VariCal))
                        {
                            calibrationResult.AdjustmentWeight = ((VariCal)di.Data).Maximum;
                        }
                        if (di.Data.GetType() == typeof(string))
                            calibrationResult.AdjustmentWeight = double.Parse((string)di.Data, Utilities.NumberFormat);

                        if (di.Data.GetType() == typeof(double))
                            calibrationResult.AdjustmentWeight = (double)Convert.ChangeType(di.Data, typeof(double));
                        break;
                }

                //24021
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.XPU)
                {
                    var MaxWeightdi = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.MaximumCapacity);
                    if (MaxWeightdi.Data != null)
                    {
                        calibrationResult.MaxWeight = (Weight)MaxWeightdi.Data;
                    }
                    else
                    {
                        // XPU always gets a MaxWeight. A missing capacity becomes 0 g rather than
                        // null.
                        calibrationResult.MaxWeight = Weight.Parse("0 g");
                    }
                }

                Result.Data = calibrationResult;
                Result.State = ActivityEventState.Updated;
                Update();

                Result.Initialized = true;
                return true;
            }

            //User provided an adjustment weight.
            bool result;
            // Exactly two arguments with SetValue sends the value to the device. If the text
            // cannot be parsed, the command is still sent, without arguments.
            if (args.Length == 2)
            {
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.SetValue)
                {
                    try
                    {
                        double value = double.Parse((string)args[1], Utilities.NumberFormat);

                        result = ExecuteCommand(CommandID.AlibiSetValue, new CommandArgs(value));
                    }
                    catch
                    {
                        result = ExecuteCommand(CommandID.AlibiSetValue, null);
                    }
                    return result;
                }
            }
            else if (args.Length > 0)
            {
                // Any other non-empty call treats args[0] as the reference-weight text. Parsing
                // failures only clear AdjustmentWeightIsValid.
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

            if (DeviceContext.BasePlatform == Platforms.Platinum)
            {
                calibrationResult.State = (int)AdjustmentStates.None;
                calibrationResult.Prompt = string.Empty;

                Result.State = ActivityEventState.Updating;
                Update();
            }

            // The start time and cell temperature are captured once per run, on the first call
            // after initialization.
            if (!startTimeRecorded)
            {
                //Record start time before starting
                calibrationResult.StartTime = DateTime.Now;
                GetCellTemperature(true);
                startTimeRecorded = true;
            }
            return true;
        }

        /// <summary>
        /// Initiates host request to receive definition unit from device.
        /// </summary>
        private void GetDefinitionUnit()
        {
            ExecuteCommand(CommandID.QuerySingleConfiguration, null);
        }

        /// <summary>
        /// Handle the reponse event for executed commands.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Data pertaining to the result of the operation in progress.</param>
        protected override void OnExecuteCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            var result = (CommandResult)e.Result.Data;
            calibrationResult.EndTime = DateTime.Now;

            // The configuration reply ends with "<value> <unit>"; the last two space-separated
            // fields form MaxWeight, with quotes stripped from the unit. Example: ... 220.0 "g"
            // becomes 220.0 g.
            if (result.ID == (int)CommandID.QuerySingleConfiguration)
            {
                string[] separator = result.RawData.Split(' ');
                calibrationResult.MaxWeight = Weight.Parse(separator[separator.Length-2] + " " + separator[separator.Length-1].Trim('\"')); 
                
                Result.Data = calibrationResult;
                Result.State = ActivityEventState.Updated;
                Update();

                return;
            }

            if (result.Status == ResponseStatus.Timeout)
            {
                // On Platinum a timeout is reported as a command failure rather than a device
                // timeout.
                if (DeviceContext.BasePlatform == Platforms.Platinum)
                    Result.Error = DevicePackageError.CommandFailure;
                else
                    Result.Error = DevicePackageError.DeviceTimedout;

                Result.State = ActivityEventState.Error;
                Update();
                return;
            }

            if (result.Status == ResponseStatus.Paused)
            {
                // On CCM and Platinum, item 2 replaces the custom error code. If it does not
                // parse, TryParse sets the value to 0, which is reported as an adjustment failure.
                int value = -1;
                if (result.CustomError > -1)
                {
                    value = result.CustomError;
                }
                if (DeviceContext.BasePlatform == Platforms.CCM || DeviceContext.BasePlatform == Platforms.Platinum)  //GMP 3.5
                {
                    int.TryParse(result.Items[2].Item, out value);
                }
                // The state is set to Error before the switch. Unknown codes change the state
                // without calling Update.
                Result.State = ActivityEventState.Error;
                switch (value)
                {
                    case 0:
                        calibrationResult.State = (int)AdjustmentStates.AdjustmentFailed;
                        Result.Error = DevicePackageError.CalibrationFailure;
                        Update();
                        break;
                    case 1:
                        calibrationResult.State = (int)AdjustmentStates.LoadValidationFailed;
                        Result.Error = DevicePackageError.UnableToCalibrateWithoutWeight;
                        Update();
                        break;
                    case 2:
                        Result.Error = DevicePackageError.CanNotAdjustWithoutExCWeight;
                        Update();
                        break;

                }
                return;
            }

            Result.Data = calibrationResult;

            // The device's "A" end (Success) and its abort reply both end the adjustment; it is
            // reported as succeeded and Complete.
            if (result.Status == ResponseStatus.Aborted || result.Status == ResponseStatus.Success)
            {
                calibrationResult.State = (int)AdjustmentStates.AdjustmentSucceeded;
                calibrationResult.Prompt = string.Empty;
                Update(ActivityEventState.Complete);
                return;
            }

            if (result.Status == ResponseStatus.Inaction)
            {
                // Inaction completes only if the state was already set to succeeded, on Platinum
                // by the "StdCal ok" text. In that case "D" is sent to the device before Complete
                // is reported.
                if (calibrationResult.State == (int)AdjustmentStates.AdjustmentSucceeded)
                {
                    DeviceContext.SendThroughInterface("D"); //PL adjustment has a different condition.
                    Update(ActivityEventState.Complete);
                }
                else
                {
                    Update(ActivityEventState.Error);
                }
                return;
            }

            if (result.Status == ResponseStatus.Processing || result.Status == ResponseStatus.Held)
            {
                if (DeviceContext.BasePlatform == Platforms.CCM || DeviceContext.BasePlatform == Platforms.CCE)
                {

                    // A "D" in item 3 is left to the device handler and produces no update.
                    if (result.Items[3].Item == "D")
                        return;//let the device handler do it

                    if (result.Items[2].Status == DataItemState.Valid)
                    {
                        calibrationResult.State = (int)Enum.Parse(typeof(AdjustmentStates), result.Items[2].Item);

                        // Old extbutton style scripts return prompt in Item[3]
                        // New sick button style scripts return Align -> step1 & confirm -> step2 but has a field in Item[3] to distinguish ExtCal status--Item.is empty
                        // A new device added which has Sick keys as well as its traditional keys, in that case Item 6 has the value.
                        calibrationResult.Prompt = (result.Items.Count == 7) ? result.Items[6].Item : result.Items[3].Item;

                        // Remove extraneous double quotes from prompt string
                        calibrationResult.Prompt = calibrationResult.Prompt.Replace("\"", string.Empty);

                        Update(ActivityEventState.Updating);
                        // A Held reply first publishes the new state and then a pause event, in
                        // that order.
                        if (result.Status == ResponseStatus.Held)
                            Update(ActivityEventState.PauseEvent);
                    }
                    else
                    {
                        calibrationResult.State = (int)AdjustmentStates.None;
                        calibrationResult.Prompt = string.Empty;

                        Update(ActivityEventState.Updating);
                    }
                }

                //BCE: device receives ExtCal and immediately responds ExtCal OK. Script messages are shown in the popup. Missing FIRST zero weight req.
                //-iload has been changed , no changes are needed from ICPS
                //QTest:BCP, BCS, LA215: pressing the Cal button - electronic calibration stays active and changes to manual one.

                else if (DeviceContext.BasePlatform == Platforms.Platinum)  //GMP 3.5
                {
                    // Platinum sends no state item, so success is detected from the raw text. The
                    // later Inaction reply then completes the run.
                    if (result.RawData.IndexOf("StdCal ok") > -1)
                    {
                        calibrationResult.State = (int)AdjustmentStates.AdjustmentSucceeded;
                    }
                }
            }
            if (result.Status == ResponseStatus.NoResponse)
            {
                Result.Error = DevicePackageError.DeviceNotResponding;
                Result.State = ActivityEventState.Error;
                Update();
            }
        }

        /// <summary>
        /// Overriden to perform standard adjustment start command.
        /// </summary>
        /// <returns>Return false, allows set speed command to be canceled.  Returning true allows
        /// parent to continue processing and send command.</returns>
        protected override bool OnContinueAfterTryingXD11()
        {
            base.OnContinueAfterTryingXD11();

            adjustmentStarted = true;

            // A missing definition unit becomes an empty string, which matches no prefix and falls
            // through to the standard start command.
            string platform = (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DefinitionUnit).Data ?? string.Empty).ToString();

            if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.CCE || DeviceManager.Instance.CurrentDevice.Platform == Platforms.Excellence || DeviceManager.Instance.CurrentDevice.Platform == Platforms.XPU)
            {
                // On CCE, Excellence and XPU, definition units with these prefixes start with XW11
                // and mode 1 instead of the standard adjustment command.
                if ( platform.StartsWith("WP.") || platform.StartsWith("WF.") || platform.StartsWith("WC.") || platform.StartsWith("DV."))
                {
                    return ExecuteCommand(CommandID.XW11Start, new CommandArgs(1, calibrationResult.AdjustmentWeight));
                }
            }
            return ExecuteCommand(CommandID.StartStandardAdjustment, new CommandArgs(calibrationResult.AdjustmentWeight));
        }
    }
}
