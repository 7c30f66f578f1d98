using System;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Class that contains all the calibration tasks needed for External Calibration
    /// in Rainbow2 and all other platforms.
    /// Created this class to make the code more visible.
    /// It used to be embedded in CalibrationBase.
    /// </summary>
    public class ExternalAdjustment : AdjustmentBase
    {
        private Rainbow2Result calibrationResult;
        private bool isRainbow2 = false;

        /// <summary>
        /// New in Rainbow. This is the TechVersion of the device.
        /// This is a string with important version info such as wccd version, Embedded SW, Application SW version and more.
        /// </summary>
        private string techVersion = string.Empty;


        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalAdjustment"/> class.
        /// </summary>
        public ExternalAdjustment() : base() { }

        /// <summary>
        /// Run the CAL task.
        /// </summary>
        /// <param name="args">Reserved for future use.</param>
        /// <returns>
        /// True indicates that the command should send the results
        /// to the UI.
        /// </returns>
        public override bool Execute(params object[] args)
        {
            // The first call only initializes the result and reports whether the weight may be
            // edited. Every later call changes the weight or starts the adjustment.
            if (!this.Result.Initialized)
            {
                if (this.DeviceContext.Protocol != null)
                {
                    this.DeviceContext.Protocol.ResetFlags();
                }

                // AdjustmentResult and calibrationResult refer to the same object. The event
                // handler relies on it existing, so Execute must run before any reply arrives.
                this.AdjustmentResult = calibrationResult = new Rainbow2Result();
                calibrationResult.AdjustmentType = AdjustmentTypes.External;
                calibrationResult.StartTime = DateTime.Now;
                //RDT107420

                DataItem calibWeight = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.CALIB_LOAD);
                // Any status other than Error or Ok leaves the weight and its editability at their
                // defaults.
                switch (calibWeight.Status)
                {
                    case DataItemState.Error:
                        calibrationResult.Prompt = "No Proposal";
                        calibrationResult.AdjustmentWeightIsEditable = false;
                        break;

                    case DataItemState.Ok:
                        calibrationResult.AdjustmentWeight = ((VariCal)calibWeight.Data).Maximum;
                        break;
                }

                // Set before the remaining setup, so any later call skips this block.
                this.Result.Initialized = true;

                //
                // Rainbow2. Get the Techversion. If it has the following prefixes,
                // set the isRainbow2 flag and get the Max Weight which in this
                // case is PLU12.
                //
                techVersion = (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.TECH_VERSION).Data ?? string.Empty).ToString();
                // isRainbow2 needs both one of these platforms and one of these prefixes. It
                // decides whether AdjustData replies and state letters are read.
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.Rainbow2 ||
                    DeviceManager.Instance.CurrentDevice.Platform == Platforms.Rainbow2Plus ||
                    DeviceManager.Instance.CurrentDevice.Platform == Platforms.Rainbow3)
                {
                    if (techVersion.StartsWith("WP.") ||
                        techVersion.StartsWith("WF.") ||
                        techVersion.StartsWith("WC.") ||
                        techVersion.StartsWith("DV."))
                    {
                        isRainbow2 = true;
                        DataItem maxAdjustWeight = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.TAC_KEY_ST_PLU1);
                        if (maxAdjustWeight.Data != null)
                        {
                            calibrationResult.MaxWeight = (Weight)maxAdjustWeight.Data;
                        }
                        else
                        {
                            // Zero grams is used so that MaxWeight is always set on this path.
                            calibrationResult.MaxWeight = Weight.Parse("0 g");
                        }
                    }
                }

                this.Result.Data = calibrationResult;
                this.Result.State = ActivityEventState.Pending;
                Update();

                if (calibrationResult.AdjustmentWeightIsEditable)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // Start external cal.
            bool retVal;

            // Two arguments mean a function plus a weight string. If the weight cannot be used,
            // the change command is sent without arguments.
            if (args.Length == 2)
            {
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Adjust)
                {
                    try
                    {
                        // Utilities.NumberFormat is used so the result does not depend on the
                        // current thread culture.
                        double adjustmentWeight = double.Parse((string)args[1], Utilities.NumberFormat);
                        retVal = ExecuteCommand(CommandID.AdjustmentChangeWeight, new CommandArgs(adjustmentWeight));
                    }
                    catch
                    {
                        retVal = ExecuteCommand(CommandID.AdjustmentChangeWeight, null);
                    }
                    return retVal;
                }
            }
            else
            {
                // A single weight argument marks the entry as valid or invalid. An invalid entry
                // keeps the previous weight.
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

            // The start time from initialization is replaced once, at the first start call, and
            // the cell temperature is read at that same moment.
            if (!this.startTimeRecorded)
            {
                calibrationResult.StartTime = DateTime.Now;
                GetCellTemperature(true);
                this.startTimeRecorded = true;
            }
            return true;
        }

        /// <summary>
        /// Called when command messages are completed and UI update is needed.
        /// </summary>
        /// <param name="sender">the sender.</param>
        /// <param name="e">The <see cref="UpdatedEventArgs"/> instance containing the event data.</param>
        protected override void OnExecuteCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            CommandResult result = (CommandResult)e.Result.Data;
            // Overwritten on every reply, so it holds the time of the last reply.
            calibrationResult.EndTime = DateTime.Now;
            string[] maxarr;
            int state;
            if (result.ID == (int)CommandID.AdjustmentGetAdjustData && isRainbow2)
            {
                maxarr = result.RawData.Split(' ');
                // The last two space-separated tokens are taken as value and unit, with quotes
                // stripped from the unit. For example, a reply ending in 210.0 "g" is parsed as
                // "210.0 g". This reply is not a status, so the method returns here.
                calibrationResult.MaxWeight = Weight.Parse(maxarr[maxarr.Length - 2] + " " + maxarr[maxarr.Length - 1].Trim(new char[] { '\"' }));
                this.Result.Data = calibrationResult;
                this.Result.State = ActivityEventState.Pending;
                Update();
                return;
            }

            // The device's "A" end (Success) ends the adjustment; it is reported as succeeded and
            // Complete, as in the standard adjustment.
            if (result.Status == ResponseStatus.Success)
            {
                calibrationResult.State = (int)AdjustmentStates.AdjustmentSucceeded;
                calibrationResult.Prompt = string.Empty;
                this.Result.Data = calibrationResult;
                Update(ActivityEventState.Complete);
                return;
            }

            if (result.Status == ResponseStatus.DispatcherError)
            {
                this.Result.Error = DevicePackageError.Busy;
                this.Result.State = ActivityEventState.Rejected;
                this.Update();
            }
            else if (result.Status == ResponseStatus.Unready)
            {
                if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.MP2003)
                {
                    // MP2003 replies are matched as exact strings. A service-calibration failure
                    // is mapped to UnKnown and the activity is Rejected. Any unlisted text
                    // becomes ZeroCalibrationFailed.
                    if (result.RawData == "D Serv. calibration not ok")
                    {
                        this.Result.Error = DevicePackageError.UnKnown;
                    }
                    else if (result.RawData == "D weight out of range +")
                    {
                        this.Result.Error = DevicePackageError.WeightOutOfRangePlusSide;
                    }
                    else if (result.RawData == "D weight out of range -")
                    {
                        this.Result.Error = DevicePackageError.WeightOutOfRangeMinusSide;
                    }
                    else if (result.RawData == "D unstable")
                    {
                        this.Result.Error = DevicePackageError.UnStableWeight;
                    }
                    else if (result.RawData == "D not ok")
                    {
                        this.Result.Error = DevicePackageError.UnKnown;
                    }
                    else
                    {
                        this.Result.Error = DevicePackageError.ZeroCalibrationFailed;
                    }
                    this.Result.State = ActivityEventState.Rejected;
                    this.Update();
                }
                else
                {
                    // The third item "0" gives state -10 and "1" gives -11. Any other value leaves
                    // the state unchanged and sends no update.
                    switch (result.Items[2].Item)
                    {
                        case "0":
                            calibrationResult.State = -10;
                            this.Result.Error = DevicePackageError.UnKnown;
                            this.Result.State = ActivityEventState.Rejected;
                            this.Update();
                            break;

                        case "1":
                            calibrationResult.State = -11;
                            this.Result.Error = DevicePackageError.NoStateCalAfterCalibration;
                            this.Result.State = ActivityEventState.Rejected;
                            this.Update();
                            break;
                    }
                }
            }
            else if (result.Status == ResponseStatus.MtBreakAndRepeat)
            {
                // BreakAndRepeat uses state 7 and clears the prompt.
                calibrationResult.State = 7;
                calibrationResult.Prompt = string.Empty;
                this.Result.State = ActivityEventState.BreakAndRepeat;
                this.Update();
            }
            else
            {
                this.Result.State = ActivityEventState.Processing;

                if (result.Status == ResponseStatus.Accepted ||
                    result.Status == ResponseStatus.Bussy)
                {
                    if ((result.Items[2].Status == DataItemState.Ok))
                    {
                        state = Int32.Parse(result.Items[2].Item);
                        // Device states 0 and 2 both map to 4, and 1 maps to 3. Any other value
                        // keeps the previous State but still updates the prompt.
                        switch (state)
                        {
                            case 0:
                                {
                                    calibrationResult.State = 4;
                                }
                                break;

                            case 1:
                                {
                                    calibrationResult.State = 3;
                                }
                                break;

                            case 2:
                                {
                                    calibrationResult.State = 4;
                                }
                                break;
                        }
                        // The prompt comes from the seventh item only when the reply has exactly
                        // seven items; otherwise it comes from the fourth.
                        calibrationResult.Prompt = (result.Items.Count == 7) ? result.Items[6].Item : result.Items[3].Item;
                        calibrationResult.Prompt = calibrationResult.Prompt.Replace("\"", string.Empty);
                        if (isRainbow2)
                        {
                            // For Rainbow2 a fourth item of "C" or "D" returns without Update, so
                            // the UI gets no refresh for that reply, although State and Prompt
                            // have already been changed above.
                            if ((result.Items[3].Item != "C") && (result.Items[3].Item != "D"))
                            {
                                calibrationResult.Rainbow2AdjState = result.Items[3].Item;
                                calibrationResult.LoadInstruction = result.Items[5].Item;
                            }
                            else
                            {
                                return;
                            }
                        }
                        // RDT73550: If mode index is 1 then the calibration will start done automatically
                        // Send a AdjustmentState.STARTING so that the progress bar status won't jump
                        if (result.Status == ResponseStatus.Bussy)
                        {
                            this.Result.State = ActivityEventState.StepCompleted; // ********* Important Hack to make the progress bar work. Don't change ***********.
                        }
                        else
                        {
                            this.Result.State = ActivityEventState.Processing;
                        }

                        Update();
                        // *** End RDT73550.
                    }
                    else
                    {
                        // When the state item cannot be read, the state is -1 and the prompt is
                        // cleared, while the activity stays Processing.
                        calibrationResult.State = -1;
                        calibrationResult.Prompt = string.Empty;
                        Update();
                    }
                }
                else if (result.Status == ResponseStatus.Busy)
                {
                    this.Result.Error = DevicePackageError.NeedCalLoadOnPlatform;
                    this.Result.State = ActivityEventState.Rejected;
                    Update();
                }
            }
        }

        /// <summary>
        /// Called after TryXD11.  Override to continue Cal or send other comands after a successful XD11.
        /// </summary>
        /// <returns>True to continue. False to Wait.</returns>
        protected override bool OnContinueAfterTryingXD11()
        {
            // Don't start Rainbow2 cal going until XD11 passed.
            // Make this happen when XD10 occurred inside CalibrationBase via TryXD11
            // Rainbow2 changes below. Calibration weight is only entered once here.
            if (techVersion.StartsWith("MP.004"))
            {
                adjustmentStarted = true;
            }
            // The start command is chosen by tech version prefix alone, whatever the platform.
            // Other versions, including MP.004, get AdjustmentStart with only the weight.
            if (techVersion.StartsWith("WP.") || 
                techVersion.StartsWith("WC."))
            {
                ExecuteCommand(CommandID.AdjustmentStart2, new CommandArgs(2, calibrationResult.AdjustmentWeight));
            }
            else
            {
                if (techVersion.StartsWith("WF.") || 
                    techVersion.StartsWith("DV."))
                {
                    ExecuteCommand(CommandID.AdjustmentStart3, new CommandArgs(2, calibrationResult.AdjustmentWeight));
                }
                else
                {
                    ExecuteCommand(CommandID.AdjustmentStart, new CommandArgs(calibrationResult.AdjustmentWeight));
                }
            }
            
            // Now update the state.
            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.MP2003)
            {
                // Only MP2003 gets an immediate Processing update with state -1. Other platforms
                // wait for the first reply.
                calibrationResult.State = -1;
                this.Result.Data = calibrationResult;
                this.Result.State = ActivityEventState.Processing;
                this.Update();
            }
            // Always continues. There is no waiting path here.
            return true;
        }
    }
}
