using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using System;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Drives a linearization on the device: the first Execute sets up the result, a SetPoints call
    /// turns cumulative reference weights into four step weights, and Continue either uploads those
    /// weights (Platinum) or only records the start. Later progress arrives through
    /// OnExecuteCommandUpdatedEvent.
    /// </summary>
    public class Linearization5Pt : AdjustmentBase
    {
        /// <summary>
        /// Stores the calibration result for the operation.
        /// </summary>
        private Linearization5PtResult calibrationResult;

        /// <summary>
        /// Makes sure that the program knows when its setting the linearization weights.
        /// </summary>
        private bool settingLinWeights;

        /// <summary>
        /// Ensures that the program knows which weight to set per call to comamnd Action.
        /// </summary>
        private int linWeightCounter;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public Linearization5Pt()
        {
            // Both fields drive the Platinum weight upload. The counter is the index of the next
            // LinWeight entry to send and is reset to 0 once four have been sent.
            linWeightCounter = 0;
            settingLinWeights = false;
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

                // The same object is assigned to AdjustmentResult and to calibrationResult, so
                // later changes to one are seen through the other.
                AdjustmentResult = calibrationResult = new Linearization5PtResult();
                calibrationResult.AdjustmentType = AdjustmentTypes.FivePointLinearization;

                // On CCE the data block can report a three-point device. Then only the reported
                // type changes and the rest of the flow stays the same.
                if (DeviceContext.BasePlatform == Platforms.CCE)
                {
                    DataItem di = DeviceContext.GetDataBlock().GetData(DataID.Type);
                    if (di != null && di.Data != null && di.Data.ToString() == "3-Pt")
                        calibrationResult.AdjustmentType = AdjustmentTypes.ThreePointLinearization;
                }
                // This is a provisional start time. It is overwritten when the adjustment actually
                // begins, because startTimeRecorded is still false at that point.
                calibrationResult.StartTime = DateTime.Now;

                // Polaris is rejected before Result.Initialized is set, so every later Execute
                // call re-enters this branch and fails again.
                var devPlatform = DeviceManager.Instance.GetDevicePlatform();
                if (devPlatform == Platforms.Polaris)
                {
                    Result.State = ActivityEventState.Error;
                    Result.Error = DevicePackageError.OperationNotSupported;
                    Update();
                    return false;
                }

                Result.Data = calibrationResult;
                Result.State = ActivityEventState.Updated;

                Update();
                // Initialized is set only after Update, so listeners notified by this first update
                // still see an uninitialized result.
                Result.Initialized = true;

                return true;
            }

            // Every call after initialization must pass a DevicePackageFunction in args[0]. An
            // empty args array throws here.
            if ((DevicePackageFunction)args[0] == DevicePackageFunction.SetPoints)
            {
                var wwd = args[1] as WeightWithDeviation;
                if (wwd != null)
                {
                    // The point values are cumulative, each weight plus its deviation. LinWeight
                    // stores the difference between neighbours. Example: points 100+0.1, 200+0.3,
                    // 300-0.2 give steps 100.1, 100.2 and 99.5. Only entries 0 to 3 are filled,
                    // and entry 4 of the five-slot array is left unset.
                    calibrationResult.LinWeight[0].Value = wwd.Weights[0].Value + wwd.Deviations[0].Value;
                    calibrationResult.LinWeight[0].Valid = true;
                    calibrationResult.LinWeight[0].Unit = Unit.Gram;
                    calibrationResult.LinWeight[0].Precision = wwd.Deviations[0].Precision;

                    calibrationResult.LinWeight[1].Value = wwd.Weights[1].Value + wwd.Deviations[1].Value - (wwd.Weights[0].Value + wwd.Deviations[0].Value);
                    calibrationResult.LinWeight[1].Valid = true;
                    calibrationResult.LinWeight[1].Unit = Unit.Gram;
                    // Each step depends on two points, so it takes the larger precision of the two
                    // deviations.
                    calibrationResult.LinWeight[1].Precision = Math.Max(wwd.Deviations[0].Precision,wwd.Deviations[1].Precision);

                    calibrationResult.LinWeight[2].Value = wwd.Weights[2].Value + wwd.Deviations[2].Value - (wwd.Weights[1].Value + wwd.Deviations[1].Value);
                    calibrationResult.LinWeight[2].Valid = true;
                    calibrationResult.LinWeight[2].Unit = Unit.Gram;
                    calibrationResult.LinWeight[2].Precision = Math.Max(wwd.Deviations[1].Precision, wwd.Deviations[2].Precision);

                    calibrationResult.LinWeight[3].Value = wwd.Weights[3].Value + wwd.Deviations[3].Value - (wwd.Weights[2].Value + wwd.Deviations[2].Value);
                    calibrationResult.LinWeight[3].Valid = true;
                    calibrationResult.LinWeight[3].Unit = Unit.Gram;
                    calibrationResult.LinWeight[3].Precision = Math.Max(wwd.Deviations[2].Precision, wwd.Deviations[3].Precision);

                    // All four Valid flags were just set to true, so this check always passes once
                    // wwd is not null.
                    if (calibrationResult.LinWeight[0].Valid && calibrationResult.LinWeight[1].Valid && calibrationResult.LinWeight[2].Valid && calibrationResult.LinWeight[3].Valid)
                    {
                        DeviceContext.SetDataToDataBlock(DataID.Linearization1Weight, calibrationResult.LinWeight[0]);
                        DeviceContext.SetDataToDataBlock(DataID.Linearization2Weight, calibrationResult.LinWeight[1]);
                        DeviceContext.SetDataToDataBlock(DataID.Linearization3Weight, calibrationResult.LinWeight[2]);
                        DeviceContext.SetDataToDataBlock(DataID.Linearization4Weight, calibrationResult.LinWeight[3]);

                        return true;
                    }
                }
                // Returning false means args[1] was not a WeightWithDeviation, and nothing was
                // stored.
                return false;
            }

            if ((DevicePackageFunction)args[0] == DevicePackageFunction.Continue)
            {
                if (DeviceContext.BasePlatform == Platforms.Platinum)
                {
                    settingLinWeights = true;
                    // The post-increment sends index 0 with LinWeight[0] and leaves the counter at
                    // 1. The command replies then send indices 1 to 3.
                    ExecuteCommand(CommandID.SetLinearizationWeights, new CommandArgs(linWeightCounter, calibrationResult.LinWeight[linWeightCounter++]));
                    adjustmentStarted = true;
                }
                else
                {
                    // Other platforms send no weights here. This only records the real start time
                    // and cell temperature once.
                    if (!startTimeRecorded)
                    {
                        //Record start time before starting
                        calibrationResult.StartTime = DateTime.Now;
                        GetCellTemperature(true);
                        startTimeRecorded = true;
                    }
                }
            }
            // Any other function value is accepted and does nothing.
            return true;
        }
        
        /// <summary>
        /// Returns the leading digits of the trimmed input.
        /// </summary>
        /// <param name="input">Text to read the digits from.</param>
        /// <returns>The leading digits, or an empty string.</returns>
        private string GetNumericPortion(string input)
        {
            // Only digits and decimal points are taken, with no sign, so "430.274 g" gives "430.274". An
            // empty result makes double.Parse throw, which the caller catches.
            string result = string.Empty;  int loc = 0;  input = input.Trim();
            while (loc < input.Length)
            {
                if (!char.IsDigit(input[loc]) && input[loc] != '.') break; 
                result += input[loc++];
            }
            return result;
        }

        /// <summary>
        /// Handle the reponse event for executed commands.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Data pertaining to the result of the operation in progress.</param>
        protected override void OnExecuteCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {

            // The end time is overwritten on every reply, so after the last reply it holds the
            // time of that reply.
            var result = (CommandResult)e.Result.Data;
            calibrationResult.EndTime = DateTime.Now;
            // While the weights are being uploaded, replies only move the upload forward. None of
            // the progress, pause or abort handling below runs.
            if (settingLinWeights)
            {
                if (e.Result.State == ActivityEventState.Complete)
                {
                    // After index 3 has been sent the counter is 4, so each Complete reply sends
                    // the next of LinWeight[1..3], and the fourth reply ends the upload.
                    if (linWeightCounter < 4)
                    {
                        ExecuteCommand(CommandID.SetLinearizationWeights, new CommandArgs(linWeightCounter, calibrationResult.LinWeight[linWeightCounter++]));
                    }
                    else
                    {
                        if (!startTimeRecorded)
                        {
                            //Record start time before starting
                            calibrationResult.StartTime = DateTime.Now;
                            GetCellTemperature(true);
                            startTimeRecorded = true;
                        }
                        settingLinWeights = false;
                        linWeightCounter = 0;
                        calibrationResult.State = (int)AdjustmentStates.None;
                    }
                }
                // This is checked independently of the Complete branch, so a failed reply reports
                // an error without resetting the counter or the flag.
                if (result.Status == ResponseStatus.Failed)
                {
                    Result.State = ActivityEventState.Error;
                    Result.Error = DevicePackageError.CommandFailure;
                    Update();
                }
                return;
            }

            //Check to see if operation was paused.
            if (result.Status == ResponseStatus.Paused)
            {

                // In a paused reply, item 2 holds the failure code: "0" is an adjustment failure
                // and "1" means no load was present. Other codes are ignored but still end the
                // handling here.
                switch(result.Items[2].Item)
                {
                    case "0":
                      
                       // When adjustment failed because of low temp. the iLoad doesn't send correct info.
                            calibrationResult.State = (int)AdjustmentStates.AdjustmentFailed;
                            Result.Error = DevicePackageError.CalibrationFailure;
                            Result.State = ActivityEventState.Error;
                            Update();  
                        break;
                    case "1":
                        
                       //When adjustment failed because of no weight present on the pan. the iLoad doesn't send correct info.
                            calibrationResult.State = (int)AdjustmentStates.LoadValidationFailed;
                            Result.Error = DevicePackageError.UnableToCalibrateWithoutWeight;
                            Result.State = ActivityEventState.Error;
                            Update();
                        break; 
                }
                return;
            }

            // This assignment is placed after the pause check, so paused replies do not refresh
            // Result.Data.
            Result.Data = calibrationResult;

            //Check to see if operation was aborted.
            if (result.Status == ResponseStatus.Aborted || result.Status == ResponseStatus.Success)
            {
                // The device's "A" end (Success) and its abort reply both end the adjustment; it
                // is reported as succeeded and Complete.
                calibrationResult.State = (int)AdjustmentStates.AdjustmentSucceeded;
                calibrationResult.Prompt = string.Empty;

                Result.State = ActivityEventState.Complete;
                Update();
                return;
            }

            //Check to see if operation has busy status.
            if (result.Status == ResponseStatus.Processing)
            {
                if (result.Items[2].Status == DataItemState.Valid)
                {
                    // Item 2 must be the numeric or named value of an AdjustmentStates member.
                    // Enum.Parse throws otherwise.
                    calibrationResult.State = (int)Enum.Parse(typeof(AdjustmentStates), result.Items[2].Item);
                    calibrationResult.Prompt = result.Items[3].Item;

                    // Remove extraneous double quotes from prompt string
                    calibrationResult.Prompt = calibrationResult.Prompt.Replace("\"", string.Empty);

                    try
                    {
                        // The adjustment weight is read from the leading digits of the prompt. A
                        // prompt without leading digits marks the weight invalid and keeps the
                        // previous value.
                        calibrationResult.AdjustmentWeight = double.Parse(GetNumericPortion(calibrationResult.Prompt), Utilities.NumberFormat);
                        calibrationResult.AdjustmentWeightIsValid = true;
                    }
                    catch
                    {
                        calibrationResult.AdjustmentWeightIsValid = false;
                    }

                }
                else
                {
                    calibrationResult.State = (int)AdjustmentStates.None;
                    calibrationResult.Prompt = string.Empty;
                }
                Result.State = ActivityEventState.Updating;
                Update();
            }

            //Check to see if command failed.
            if (result.Status == ResponseStatus.Failed)
            {
                Result.State = ActivityEventState.Error;
                Result.Error = DevicePackageError.CommandFailure;
                Update();
            }

            //Check to see if device timed out while waiting for host to resume operation.
            if (result.Status == ResponseStatus.Timeout)
            {
                Result.State = ActivityEventState.Error;
                Result.Error = DevicePackageError.DeviceTimedout;
                Update();
            }
        }

        /// <summary>
        /// Overriden to perform five point linearization start command.
        /// </summary>
        /// <returns>Return false, allows set speed command to be canceled.  Returning true allows
        /// parent to continue processing and send command.</returns>
        protected override bool OnContinueAfterTryingXD11()
        {
            base.OnContinueAfterTryingXD11();
            
            adjustmentStarted = true;
            return ExecuteCommand(CommandID.StartFivePointLinearization, null);
        }
    }
}
