/*
 * Runs the shared groundwork for balance adjustment activities. It sends device commands through
 * two ExecuteCommand wrappers, one for general commands and one for the level sensor. Before
 * results reach subclasses it records cell temperatures and filters device errors and warnings. It
 * also runs an XD11 display-polling loop over the raw interface, driven by a 100 ms Timeout, and
 * republishes the balance display as subactivity updates. When the XD11 handshake settles,
 * subclasses continue through the OnContinueAfterTryingXD11 hook and receive forwarded command
 * results through OnExecuteCommandUpdatedEvent. End writes the GLP and adjustment marks and then
 * tears everything down.
 */
using System;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Kernel;
using Timeout = PRIRONOR.DevicePackage.Kernel.Timeout;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Task;
using System.Text.RegularExpressions;
using System.Threading;
using System.Globalization;
using System.Linq;

namespace PRIRONOR.Lars.Core.Adjustment
{
    //PRQA S 3050 EOF

    public class AdjustmentBase : Activity
    {
        /// <summary>
        /// Set only from a derived class, since this class never assigns it. ReadTemperature,
        /// CancelAdjustment and GetCellTemperature dereference it without a check, so it must be
        /// set before any of them runs. End skips its whole GLP block when it is null.
        /// </summary>
        protected AdjustmentResult AdjustmentResult { get; set; }

        /// <summary>
        /// Exposes the general command wrapper so the DeviceError branch, and subclasses, can
        /// inspect which command is currently running.
        /// </summary>
        protected ExecuteCommand Command { get { return executeCommand; } }

        /// <summary>
        /// Counts "ES" replies to XD11 since the last PrepareDisplayForAdjustment. It allows
        /// exactly one resend before giving up on the display loop.
        /// </summary>
        int counterES = 0;
        private ICommunicationsInterface myInterface;
        private bool balanceHasXD11;
        /// <summary>
        /// The query sent at the start of display preparation and again on every poll tick.
        /// </summary>
        private string commandSent = "XD11";
        /// <summary>
        /// Shared by the display poll. PrepareDisplayForAdjustment creates it with 100 ms; each
        /// XD11 reply with status "A" restarts it.
        /// </summary>
        private Timeout timeout;
        /// <summary>
        /// Reset to false on the first Execute, and set true once a full XD11 reply is parsed on
        /// the non-MP.004 path.
        /// </summary>
        public bool KnowsXD11 { get; set; }
        /// <summary>
        /// True between a poll send and the next received string, so a timeout tick never sends a
        /// second XD11 while one is still outstanding.
        /// </summary>
        private bool waitingForResponse;
        private BalanceDisplayData balanceDisplayData;
        protected bool workflowactive;
        protected bool startTimeRecorded;
        /// <summary>
        /// Tells whether the pending cell temperature read is the start reading (true) or the end
        /// reading (false). ReadTemperature and the level sensor handler branch on it.
        /// </summary>
        private bool celltemperaturestart;
        private ExecuteCommand executeCommand;
        /// <summary>
        /// Kept separate so I28 replies reach their own handler instead of the main result filter.
        /// End nulls it after ending it.
        /// </summary>
        private ExecuteCommand levelSensorExecuteCommand;
        /// <summary>
        /// Set true by the first timeout tick. After that, device errors on any command fail the
        /// activity, and MP.004 "A" or "I" replies no longer trigger the continuation.
        /// </summary>
        protected bool adjustmentStarted = false;
        private bool adjustmentCancelled = false;
        /// <summary>
        /// Set after a temperature reply or a reported device error. It makes the next Warning
        /// result be swallowed once.
        /// </summary>
        private bool bEFnotImportant;
        /// <summary>
        /// Holds a result that is held back until the end temperature has been read; it is then
        /// forwarded and cleared.
        /// </summary>
        private object resultData;
        /// <summary>
        /// Remembers that the previous warning was forwarded, so consecutive warnings alternate
        /// between forwarded and swallowed.
        /// </summary>
        private ResponseStatus lastResponse;

        #region Constructor
        /// <summary>
        /// Takes the interface from the DeviceManager singleton at construction time. Each
        /// wrapper's Updated event is wired to its own handler, so general results and level sensor
        /// results are processed separately.
        /// </summary>
        public AdjustmentBase()
        {
            myInterface = DeviceManager.Instance.Interface;

            executeCommand = new ExecuteCommand();

            executeCommand.Updated += ExecuteCommandUpdatedEventHandler;

            levelSensorExecuteCommand = new ExecuteCommand();

            levelSensorExecuteCommand.Updated += LevelSensorExecuteCommandUpdatedEventHandler;
        }
        #endregion

        /// <summary>
        /// Subscribes the raw string handler, sends "XP2300" and creates a 200 ms timeout without a
        /// handler. Any reply goes through StringReceivedHandler like XD11 traffic.
        /// </summary>
        private void CheckInternalWeights()
        {
            myInterface.StringReceived += new StringReceivedHandler(StringReceivedHandler);
            myInterface.Send("XP2300");
            timeout = Timeout.CreateTimeout(200);
        }

        /// <summary>
        /// Deletes the poll timeout, conditionally sends the GLP time or counter command and the
        /// adjustment mark, ends both command wrappers, detaches the raw string handler and finally
        /// ends the base activity.
        /// </summary>
        public override void End()
        {
            #region Timeout
            if (timeout != null)
                timeout.DeleteTimeout();
            #endregion

            if (AdjustmentResult != null)
            {
                #region set GLP RW
                // The GLP block runs when the activity finished, or when it aborted with an
                // adjustment state whose integer value is above -2 or equal to NoInternalWeights.
                // For multipoint linearity, zero and external adjustments it also runs on Error or
                // whenever Result is initialized, and Execute sets that flag.
                if ((this.Result.State == ActivityEventState.Finished || (this.Result.State == ActivityEventState.Aborted && ((int)this.AdjustmentResult.State > -2 || this.AdjustmentResult.State == AdjustmentState.NoInternalWeights)) ||
                    ((this.AdjustmentResult.AdjustmentType == AdjustmentTypes.ThreePointLinCalHyst || this.AdjustmentResult.AdjustmentType == AdjustmentTypes.FivePointLinCalHyst || this.AdjustmentResult.AdjustmentType == AdjustmentTypes.ThreePointLinCal || this.AdjustmentResult.AdjustmentType == AdjustmentTypes.FivePointLinCal || this.AdjustmentResult.AdjustmentType == AdjustmentTypes.ZeroAdjustment || this.AdjustmentResult.AdjustmentType == AdjustmentTypes.External) &&
                    (this.Result.State == ActivityEventState.Error || this.Result.Initialized))))
                {
                    // These platforms get no GLP commands at all.
                    if (DeviceManager.Instance.CurrentDevice.Platform != Platforms.OceanusPro && DeviceManager.Instance.CurrentDevice.Platform != Platforms.OceanusBase2 && DeviceManager.Instance.CurrentDevice.Platform != Platforms.Oceanus_Basic && DeviceManager.Instance.CurrentDevice.Platform != Platforms.OceanusBase220 && DeviceManager.Instance.CurrentDevice.Platform != Platforms.Dummy)
                    {
                        // Temperature adjustment results only reset the GLP min/max values, and
                        // only when no internal weights were found.
                        if (this.AdjustmentResult is TemperatureAdjustmentResult)
                        {
                            if (this.AdjustmentResult.State == AdjustmentState.NoInternalWeights)
                                executeCommand.Execute(CommandID.ResetGLPMinMaxValues, null);
                        }
                        else
                        {
                            if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.MarylandAdventurer || DeviceManager.Instance.CurrentDevice.Platform == Platforms.Explorer)
                            {
                                // A missing type string is treated as empty. Type strings
                                // beginning with "WP" get the counter command "C"; every other
                                // device gets "@".
                                if ((DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.TypeString).Data ?? string.Empty).ToString().StartsWith("WP"))
                                    DeviceContext.SendThroughInterface("C"); // load time counter
                                else
                                    DeviceContext.SendThroughInterface("@"); // set time start
                            }
                            else
                                DeviceContext.SendThroughInterface("@"); // set time start

                            // The adjustment mark is written only while the device is in service
                            // mode.
                            if (DeviceManager.Instance.ServiceModeStatus)
                                DeviceContext.SendThroughInterface("XP0000 4712"); // set adjustment mark
                        }
                    }
                }
                #endregion

                // The general wrapper is ended only when an adjustment result exists.
                executeCommand.End();
            }
            // Nulling the wrapper after ending it makes a repeated End skip this step.
            if (levelSensorExecuteCommand != null)
            {
                levelSensorExecuteCommand.End();
                levelSensorExecuteCommand = null;
            }
            #region Disconnect interface
            // These are the same platforms for which PrepareDisplayForAdjustment never subscribes
            // the handler.
            if(DeviceContext.BasePlatform != Platforms.OceanusBase220 && DeviceContext.BasePlatform != Platforms.Dummy)
                myInterface.StringReceived -= StringReceivedHandler;

            #endregion
            base.End();
        }

        #region PrepareDisplay for adjustment
        /// <summary>
        /// On real platforms it clears the display state and the ES counter, sends XD11 and starts
        /// a 100 ms timeout. The rest continues asynchronously in StringReceivedHandler and
        /// OnTimeoutEventHandler. It returns true in both branches.
        /// </summary>
        protected bool PrepareDisplayForAdjustment()
        {
            if (DeviceContext.BasePlatform != Platforms.OceanusBase220 && DeviceContext.BasePlatform != Platforms.Dummy)
            {
                balanceDisplayData = new BalanceDisplayData();

                waitingForResponse = false;
                counterES = 0;

                myInterface.StringReceived += new StringReceivedHandler(StringReceivedHandler);
                myInterface.Send(commandSent, true, false);
                timeout = Timeout.CreateTimeout(100);
                timeout.TimeoutHandler += new TimeoutEventHandler(OnTimeoutEventHandler);
            }
            else
            {
                // These platforms have no XD11 exchange, so the continuation hook runs
                // synchronously.
                OnContinueAfterTryingXD11(); 
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Runs the one-time initialisation only on the first call, because Result.Initialized
        /// stays set afterwards. It always returns true.
        /// </summary>
        public override bool Execute(params object[] args)
        {

            //PRQA S 3267 ++
            if (!this.Result.Initialized)
            {
                KnowsXD11 = false;
                Result.Initialized = true;
            }
            //PRQA S 3267 --

            return true;
        }

        /// <summary>
        /// Subclass hook that receives the command results this class lets through. Results held
        /// back for the end temperature arrive here only after that reading.
        /// </summary>
        protected virtual void OnExecuteCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {

        }

        /// <summary>
        /// Subclass hook that runs once the display handshake settles. It fires on the first XD11
        /// "A" reply, on the second ES, on an MP.004 "A" or "I" reply before the adjustment starts,
        /// or immediately on platforms without XD11.
        /// </summary>
        protected virtual bool OnContinueAfterTryingXD11()
        {
            return true;
        }

        /// <summary>
        /// Filters every general command result by status before it reaches the subclass. Errors
        /// may fail the activity, temperature replies are consumed, and some results are held back
        /// until the cell temperature is read.
        /// </summary>
        private void ExecuteCommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // A result without CommandResult data is ignored.
            CommandResult commandResult = (CommandResult)e.Result.Data;
         
            if (commandResult != null)
            {
                switch (commandResult.Status)
                {
                    #region Device Error

                    case ResponseStatus.DeviceError:
                        // Once the adjustment has started, any unhandled device error on a real
                        // command fails the activity. The following warning is then suppressed.
                        if (adjustmentStarted)
                        {
                            if (e.Handled || commandResult.ID == (int)CommandID.NONE)
                                break;
                            this.Result.Error = DevicePackageError.DevicePackageErrMwbOrSpb1;
                            this.Result.State = ActivityEventState.Error;
                            this.Update();
                            bEFnotImportant = true;
                        }
                        else
                        {
                            // Before the adjustment starts, a device error counts only while the
                            // malfunction flags are read inside the cell temperature command on
                            // device types containing "/A" or "/M". Other early device errors are
                            // dropped.
                            if (Command.CommandID == CommandID.ReadCellTemperature && Command.Command.ID == CommandID.ReadDeviceMalfunctionFlags && (DeviceManager.Instance.GetDeviceTypeName().Contains("/A") || DeviceManager.Instance.GetDeviceTypeName().Contains("/M")))
                            {
                                this.Result.Error = DevicePackageError.DevicePackageErrMwbOrSpb1;
                                this.Result.State = ActivityEventState.Error;
                                this.Update();
                                bEFnotImportant = true;
                                break;
                            }
                        }
                        break;

                    #endregion

                    #region Procedure In Progress

                    case ResponseStatus.ProcedureInProgress:
                        // These prefixes and suffixes mark cell temperature replies. They are
                        // parsed here and never forwarded themselves.
                        if (commandResult.RawData.StartsWith("XP0126") || commandResult.RawData.EndsWith(" xC") || commandResult.RawData.StartsWith("D t "))
                        {
                            ReadTemperature(commandResult);
                            bEFnotImportant = true;
                            // After an end reading, a held-back result is forwarded in place of
                            // the temperature reply and then cleared. A start reading forwards
                            // nothing.
                            if (!celltemperaturestart && resultData != null)
                            {
                                e.Result.Data = resultData;
                                OnExecuteCommandUpdatedEvent(sender, e);
                                resultData = null;
                            }
                        }
                        else if (commandResult.RawData.StartsWith("XP0620"))
                        {
                            //skip
                            OnExecuteCommandUpdatedEvent(sender, e);
                        }
                        else if(commandResult.RawData.StartsWith("WS"))
                        {
                            OnExecuteCommandUpdatedEvent(sender, e);
                        }
                        else
                        {
                            // Any other in-progress result is parked and an end temperature read
                            // is requested. The parked result reaches the subclass once the
                            // temperature reply arrives.
                            bEFnotImportant = false;
                            resultData = e.Result.Data;
                            GetCellTemperature(false);
                        }
                        break;

                    #endregion

                    #region Warning

                    // Example for a command other than ReadLoadCellData: the first warning is
                    // forwarded, a second consecutive warning is swallowed and resets
                    // lastResponse, and a third is forwarded again. A warning right after a
                    // temperature reply or device error is swallowed regardless.
                    case ResponseStatus.Warning:
                        if (bEFnotImportant)
                        {
                            bEFnotImportant = false;
                        }
                        else if (executeCommand.CommandID != CommandID.ReadLoadCellData && lastResponse == ResponseStatus.Warning)
                        {
                            lastResponse = ResponseStatus.NONE;
                        }
                        else
                        {
                            if (!e.Handled)
                            {
                                OnExecuteCommandUpdatedEvent(sender, e);
                            }

                            lastResponse = ResponseStatus.Warning;
                        }
                        break;

                    #endregion

                    #region Other responses

                    // "XP0000 A" is dropped. Error and not-selectable results are parked for an
                    // end temperature read like in-progress results. Everything else goes straight
                    // to the subclass.
                    default:
                        if (commandResult.RawData == "XP0000 A")
                        {
                            //skip
                        }
                        else if (commandResult.Status == ResponseStatus.Error || commandResult.Status == ResponseStatus.NotSelectableMenuItemInThisConfig)
                        {
                            resultData = e.Result.Data;
                            GetCellTemperature(false);
                        }
                        else
                        {
                            OnExecuteCommandUpdatedEvent(sender, e);
                        }
                        break;
                    #endregion
                }
            }
        }

        /// <summary>
        /// Takes the first run of digits around a point from the raw reply and parses it with the
        /// invariant culture; a failed parse leaves 0. Example: "XP0126 23.456" gives "23.46 °C". A
        /// start reading sets both start and end temperature and then begins display preparation.
        /// </summary>
        private void ReadTemperature(CommandResult result)
        {
            #region Temperature from Device

            string result_string = string.Empty;
            Match result_filter = Regex.Match(result.RawData, @"\d*\.\d*");

            if (result_filter.Success)
            {
                // Return first Match
                result_string = result_filter.Groups[0].ToString();
            }

            decimal temperature = 0.0M;
            decimal.TryParse(result_string, NumberStyles.Any, CultureInfo.InvariantCulture, out temperature);

            if (celltemperaturestart)
            {
                AdjustmentResult.StartTemperature = temperature.ToString("N2", CultureInfo.InvariantCulture) + " °C";
                AdjustmentResult.EndTemperature = temperature.ToString("N2", CultureInfo.InvariantCulture) + " °C";
                PrepareDisplayForAdjustment();
            }
            else
            {
                AdjustmentResult.EndTemperature = temperature.ToString("N2", CultureInfo.InvariantCulture) + " °C";
            }

            #endregion
        }

        /// <summary>
        /// Thin pass-through so subclasses send commands through the wrapper whose results this
        /// class filters.
        /// </summary>
        protected bool ExecuteCommand(CommandID id, CommandArgs args)
        {
            return executeCommand.Execute(id, args);
        }

        /// <summary>
        /// Handles raw interface strings for the XD11 display loop: the handshake, ES retries, and
        /// parsing display fields into balanceDisplayData.
        /// </summary>
        private void StringReceivedHandler(object sender, StringReceivedEventArgs e)
        {
            string receivedString = e.ReceivedString;
            // Splits on whitespace outside double quotes, so a quoted field containing a space,
            // such as "1 2", stays one token.
            string delimiter = @"\s+(?!([^""]*""[^""]*"")*[^""]*""[^""]*$)";
            Regex r = new Regex(delimiter);
            string[] delimitedStr = r.Split(receivedString);
            // Any received string ends the wait, so the next timeout tick may poll again.
            waitingForResponse = false;
            object savedData;

            //if interface XD11 for new allready here
            if (receivedString.StartsWith("XD11"))
            {
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.MarylandAdventurer
                    || DeviceManager.Instance.CurrentDevice.Platform == Platforms.Explorer
                    || DeviceManager.Instance.CurrentDevice.Platform == Platforms.SPB)
                {
                    // On these platforms with an "MP.004" type string, the reply is used only to
                    // detect adjustment or dialog mode. The handler returns here without parsing
                    // any display data.
                    if ((DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.TypeString).Data ?? string.Empty).ToString().StartsWith("MP.004"))
                    {
                        string temp = delimitedStr[1];
                        char[] charsToTrim = { ' ', '\"' };
                        string balanceStatus = temp.Trim(charsToTrim);
                        if (balanceStatus == "A" || balanceStatus == "I")   // in adjustment or dialog mode only, counting their own XD11 
                        {
                            // The continuation runs only before the first timeout tick, because
                            // deleting the timeout stops further polling.
                            if (timeout != null && !adjustmentStarted)
                            {
                                timeout.DeleteTimeout();
                                OnContinueAfterTryingXD11();
                            }
                        }
                        return;
                    }
                }
            }

            // The first ES resends XD11 once. A second ES, if a timeout exists, deletes the
            // timeout and continues without the display loop.
            if (receivedString == "ES")
            {
                if (counterES < 1)
                {
                    counterES++;
                    myInterface.Send("XD11", true, false);
                }
                else
                {
                    if (timeout != null)
                    {
                        timeout.DeleteTimeout();
                        OnContinueAfterTryingXD11();
                    }
                }
            }
            else if (receivedString.StartsWith("XD11"))
            {
                // A full reply must have at least eight tokens, indexed 1 to 7. Token 6 is read
                // but discarded.
                KnowsXD11 = true;
                timeout.StopTimeOut();

                string temp = delimitedStr[1];
                char[] charsToTrim = { ' ', '\"' };
                string balanceStatus = temp.Trim(charsToTrim);
                temp = delimitedStr[2];
                string operationMode = temp.Trim(charsToTrim);
                temp = delimitedStr[3];
                string weightState = temp.Trim(charsToTrim);
                temp = delimitedStr[4];
                string mainDisplay = temp.Trim(charsToTrim);
                temp = delimitedStr[5];
                string unit = temp.Trim(charsToTrim);
                temp = delimitedStr[6];
                temp = temp.Trim(charsToTrim);
                temp = delimitedStr[7];
                string weightInfo = temp.Trim(charsToTrim);

                // Display data is updated only in states "B" and "A". Only operation modes "0" and
                // "3" change it; any other mode leaves the previous values.
                if (balanceStatus == "B" || balanceStatus == "A")
                {
                    switch (operationMode)
                    {
                        case "0": // lamp test
                            {
                                this.balanceDisplayData.WeightState = string.Empty;
                                this.balanceDisplayData.MainDisplay = "Lamp test";
                                this.balanceDisplayData.Unit = string.Empty;
                                this.balanceDisplayData.WeightInfo = string.Empty;
                            }
                            break;
                        case "3": // weighing mode, display display data
                            {
                                switch (weightState)
                                {
                                    case "S": // stable value
                                        {
                                            this.balanceDisplayData.WeightState = string.Empty;
                                            this.balanceDisplayData.MainDisplay = mainDisplay;
                                            this.balanceDisplayData.Unit = unit;
                                            this.balanceDisplayData.WeightInfo = weightInfo;
                                        }
                                        break;
                                    case "D": // unstable value
                                        {
                                            // "O" marks the value as unstable for the display.
                                            this.balanceDisplayData.WeightState = "O";
                                            this.balanceDisplayData.MainDisplay = mainDisplay;
                                            this.balanceDisplayData.Unit = unit;
                                            this.balanceDisplayData.WeightInfo = weightInfo;
                                        }
                                        break;
                                    case "+": // overload condition
                                        {
                                            this.balanceDisplayData.WeightState = string.Empty;
                                            this.balanceDisplayData.MainDisplay = "Overload";
                                            this.balanceDisplayData.Unit = string.Empty;
                                            this.balanceDisplayData.WeightInfo = string.Empty;
                                        }
                                        break;
                                    case "-": // underload condition
                                        {
                                            this.balanceDisplayData.WeightState = string.Empty;
                                            this.balanceDisplayData.MainDisplay = "Underload";
                                            this.balanceDisplayData.Unit = string.Empty;
                                            this.balanceDisplayData.WeightInfo = string.Empty;
                                        }
                                        break;
                                    case "I": // no data or symbol
                                        {
                                            this.balanceDisplayData.WeightState = string.Empty;
                                            this.balanceDisplayData.MainDisplay = "-------";
                                            this.balanceDisplayData.Unit = string.Empty;
                                            this.balanceDisplayData.WeightInfo = string.Empty;
                                        }
                                        break;
                                    case "T": // non-numeric display data in mainDisplay
                                        {
                                            this.balanceDisplayData.WeightState = string.Empty;
                                            this.balanceDisplayData.MainDisplay = mainDisplay;
                                            this.balanceDisplayData.Unit = string.Empty;
                                            this.balanceDisplayData.WeightInfo = string.Empty;
                                        }
                                        break;
                                }
                            }
                            break;
                    }
                }
                // The first "A" reply only records that XD11 works and continues. Later ones
                // publish the display, and balanceHasXD11 is never reset afterwards.
                if (balanceStatus == "A")
                {
                    if (balanceHasXD11 == true)
                    {
                        // Result.Data is swapped only for the duration of this Update, so the
                        // display data does not replace the activity's own result.
                        savedData = Result.Data;
                        Result.Data = this.balanceDisplayData;
                        Update(ActivityEventState.InsideSubactivity);
                        Result.Data = savedData;
                    }
                    else
                    {
                        balanceHasXD11 = true;
                        OnContinueAfterTryingXD11();
                    }
                    // Restarting the timeout keeps the poll loop running for as long as the
                    // balance reports "A".
                    timeout.StartTimeout();
                }
            }
        }

        /// <summary>
        /// Each tick marks the adjustment as started and sends the next XD11 poll if the handshake
        /// succeeded, no reply is pending and the interface is connected.
        /// </summary>
        private void OnTimeoutEventHandler(object sender, TimeoutEventArgs e)
        {
            adjustmentStarted = true;
            timeout.StopTimeOut();
            if (balanceHasXD11 && !waitingForResponse && myInterface.Connected)
            {
                myInterface.Send(commandSent, true, false);
                waitingForResponse = true;
            }
        }

        /// <summary>
        /// Records the end time now and, unless no internal weights were found, requests an end
        /// temperature read.
        /// </summary>
        public void CancelAdjustment()
        {
            adjustmentCancelled = true;
            AdjustmentResult.EndTime = DateTime.Now;
            if (AdjustmentResult.State != AdjustmentState.NoInternalWeights)
                GetCellTemperature(false);
        }

        /// <summary>
        /// Requests a cell temperature read. Its reply is handled in the ProcedureInProgress
        /// branch, and a thrown exception fills "n/a" and the current time instead. Devices that
        /// know I28 also get a level sensor query first.
        /// </summary>
        protected void GetCellTemperature(bool start)
        {
            //Subkonzept
            if (AdjustmentResult.KnowsI28Command)
            {
                GetLevelState(); // more reliable as command
                celltemperaturestart = start;
            }

            try
            {
                // The flag must be set before the command is sent, because the reply handler
                // decides start versus end from it.
                celltemperaturestart = start;
                executeCommand.Execute(CommandID.ReadCellTemperature, null);
            }
            catch  //PRQA S 2003
            {
                //Subkonzept
                if (celltemperaturestart)
                {
                    // A failed start read marks both temperatures as unknown and still stamps the
                    // start time.
                    this.AdjustmentResult.EndTemperature = "n/a";
                    this.AdjustmentResult.StartTemperature = "n/a";
               
                    this.AdjustmentResult.StartTime = DateTime.Now;
                }
                else
                {
                    this.AdjustmentResult.EndTemperature = "n/a";
                    this.AdjustmentResult.EndTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Only System (I28) replies are passed on to the adjustment result, together with the
        /// start or end flag.
        /// </summary>
        private void LevelSensorExecuteCommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = (CommandResult)e.Result.Data;
            if (commandResult.ID == (int)CommandID.System)
                AdjustmentResult.ReadLevelSensorStatus(celltemperaturestart, commandResult);
        }

        private void GetLevelState()
        {
            try
            {
                // The comment marks this System command as the I28 level query.
                levelSensorExecuteCommand.Execute(CommandID.System, null);  // I28
            }
            catch //PRQA S 2003
            {
                // A failed send is recorded as a synthetic "ES" device error, so the result still
                // receives a level sensor status.
                CommandResult commandResult = new CommandResult("ES");
                commandResult.Status = ResponseStatus.DeviceError;
                AdjustmentResult.ReadLevelSensorStatus(celltemperaturestart, commandResult);
            }
        }
    }
}
