/*
 * Runs the balance dialogue shared by weighing tests. It covers a weighing task built from the
 * requested mode, a chain of setup commands started by Execute, draft shield door moves around
 * each weighing, cell temperature and level sensor reads, and teardown in End. Execute asks for
 * the display unit and precision, then either reads and zeroes the auto door setting or falls back
 * to a cell temperature read, and finally calls the OnPrepareTestEnd hook. Most setup commands
 * share CommandUpdatedEventHandler, which branches on myInternalState, so each reply is read by
 * the step that sent it. A weighing with door control closes the door, waits a number of timer
 * ticks, weighs, and reopens the door on the reply. End restores the saved auto door value and
 * ends each command and timer that is still set.
 */
using System;
using System.Globalization;

using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Adjustment;
using PRIRONOR.Lars.Core.Tests;

using System.Windows.Forms;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// This is the base class of all tests that perform a reading and have a main sample weighting.
    /// </summary>
    public class TestBase : Activity, ISupportManualDoor
    {
        /// <summary>Positions of the test parameters in the arguments of a Prepare call, after the function</summary>
        public enum TestPrepIndexes
        {
            Reference = 1,
            ConventionalReference = 2,
            StabilizationTime = 3,
            TargetError = 4
        }

        /// <summary>Indicates the way the weight is retreived from the balance</summary>
        public enum GetWeightMode
        {
            /// <summary>The weight is received stable </summary>
            Stable = 0,
            /// <summary>The weight is received immediate</summary>
            Immediate,
            /// <summary>The weight is received stable in display unit</summary>
            StableInDisplayUnit,
            /// <summary>The weight is received immediate in display unit</summary>
            ImmediateInDisplayUnit,
        }

        /// <summary>
        /// Steps of the setup sequence started by Execute, read by CommandUpdatedEventHandler to
        /// decide what a reply means. The order is GettingDisplayUnit first. GettingM7Value and
        /// SettingM7Value follow when the I07 inquiry is on, or GettingCellTemperature follows when
        /// that inquiry fails. End comes last, and in End only door acknowledgements are handled.
        /// </summary>
        private enum TestBaseInternalState
        {
            Idle = 0,
            GettingDisplayUnit,
            GettingM7Value,
            SettingM7Value,
            GettingCellTemperature,
            End,
        }

        /// <summary>
        /// The test result will be support my Subclasses. The instance will be asigned in the parent DeviceProcess class
        /// right after its construction and before Execution.This instance will be copied into the Data result structure after
        /// the test finished.
        /// </summary>
        public TestResult TestResult { get; set; }

        /// <summary>
        /// Weighing task whose replies go to GetWeightUpdatedEventHandler. It is replaced by the
        /// display unit fallback, and it is null after End or when the parameterless constructor
        /// was used.
        /// </summary>
        private PRIRONOR.DevicePackage.Task.GetWeight    getWeight;               // command to perform a weighing
        /// <summary>
        /// Created on the first BalanceDisplay call and used only while hasDisplay is 1.
        /// </summary>
        private PRIRONOR.DevicePackage.Task.ExecuteCommand   display;                 // command to clear balance display
        /// <summary>
        /// Single tick source for both counters below. GetWeight starts it once, guarded by
        /// timeoutStarted, and BalanceDisplay starts it on every call.
        /// </summary>
        private PRIRONOR.DevicePackage.Kernel.Timeout            timeOut;
        private bool                        timeoutStarted;

        /// <summary>
        /// Tri-state flag: -1 means not probed yet, 1 means the CLD command object was created, and
        /// 0 means the command is not supported because its constructor threw or the balance
        /// answered UnknownCommand.
        /// </summary>
        private int                         hasDisplay            = -1;
        /// <summary>
        /// Tick counters for TimeoutHandler: -1 means idle, and any value of 0 or more means
        /// counting toward the matching limit below.
        /// </summary>
        private int                         getWeightTimeoutCounter     = -1;
        private int                         clearDisplayTimeoutCounter  = -1;
        /// <summary>
        /// Limits counted in ticks of timeOut.
        /// </summary>
        private const int                   clearDisplayTimeout         = 25;
        private const int                   getWeightTimeout            = 15;

        /// <summary>
        /// Created in Execute with the shared handler attached and ended in End.
        /// </summary>
        private ExecuteCommand              command;
        private ExecuteCommand              draftShieldDoorCommand;
        private ExecuteCommand              temperatureCommand;
        private ExecuteCommand              autoDoorCommand;
        private ExecuteCommand              getDisplayUnitCommand;
        private ExecuteCommand              unlockCommand;
        private ExecuteCommand              levelSensorExecuteCommand;

        /// <summary>
        /// Set whenever an IDO door command is sent; the End branch of CommandUpdatedEventHandler
        /// checks the reply and clears both door flags.
        /// </summary>
        private bool                        waitingForDoorAck;
        private bool                        autoDoorEnabled;
        private bool                        doorManuallyOpened;

        /// <summary>
        /// Gate for GetWeightUpdatedEventHandler: weight replies that arrive while this is false
        /// are ignored.
        /// </summary>
        private bool                        waitingForWeight;
        /// <summary>
        /// Set when GetWeight is called without door control, so the weight reply does not reopen
        /// the door.
        /// </summary>
        private bool                        disableAutoDoor;
        /// <summary>
        /// Auto door value read from the I07 reply; while it is empty, End has nothing to restore.
        /// </summary>
        private string                      autoDoorSetting;
        /// <summary>
        /// Decided in Execute; chooses between the I07 inquiry and ending setup right after the
        /// display unit reply.
        /// </summary>
        private bool                        performInquireM07;
        protected bool                      ConvertWeightToGram { get; set;}

        /// <summary>
        /// Set when the display unit query answered UnknownCommand and the weighing task was
        /// swapped for its fallback.
        /// </summary>
        private bool                        hasSIUFailed;
        private TestBaseInternalState       myInternalState;
        /// <summary>
        /// When true, waitingForWeight stays set after a weight reply, so later weight replies keep
        /// being processed.
        /// </summary>
        protected bool                      quantosAutoMode;
        protected bool                      startTimeRecorded;
        protected bool                      celltemperaturestart;             // For logging temperature of cell, M45 will be send twice

        /// <summary>
        /// These two flags limit the unlock path in GettingCellTemperature to one IVU command and
        /// one repeated temperature request.
        /// </summary>
        private bool                        unlockXPCommandSent;
        private bool                        secondTemperatureRequested;
        /// <summary>
        /// Start delay for balances whose DD item matches the prefixes in GetWeight.
        /// getWeightDelayDone marks the second pass, and getWeightDoorControl carries the door
        /// choice of the delayed call.
        /// </summary>
        private Timeout                     getWeightDelayTimeout;
        private bool                        getWeightDelayDone       = false;
        private bool                        getWeightDoorControl;


        /// <summary>
        /// Builds the weighing task from the requested mode and the auto door choice. It also
        /// creates the level sensor command up front, while the other constructors leave that to
        /// GetLevelState.
        /// </summary>
        public TestBase(GetWeightMode getWeightMode, bool autoDoor)
        {
            InitializeAttributes();

            // OEM devices get the plain Stable or Immediate mode in place of the display unit
            // variants.
            if (DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice())
            {
                if (getWeightMode == GetWeightMode.ImmediateInDisplayUnit)
                    getWeightMode = GetWeightMode.Immediate;
                else if (getWeightMode == GetWeightMode.StableInDisplayUnit)
                    getWeightMode = GetWeightMode.Stable;
            }

            InitGetWeight(getWeightMode);
            InitAutoDoor(autoDoor);

            levelSensorExecuteCommand = new ExecuteCommand();
            levelSensorExecuteCommand.Updated += LevelSensorExecuteCommandUpdatedEventHandler;

            if (timeOut == null)
                InitializeTimeOut();

            // The start delay timer is only started by GetWeightWithStartDelay; its handler
            // repeats the held weighing request.
            if (getWeightDelayTimeout == null)
            {
                getWeightDelayTimeout = Timeout.CreateTimeout(1000);
                getWeightDelayTimeout.TimeoutHandler += new TimeoutEventHandler(GetWeightDelayTimeoutHandler);
            }
        }

        /// <summary>
        /// Weighs in Stable mode with no OEM check and creates no level sensor command here.
        /// </summary>
        public TestBase(bool autoDoor)
        {
            InitializeAttributes();
            InitGetWeight(GetWeightMode.Stable);
            InitAutoDoor(autoDoor);


            if (timeOut == null)
                InitializeTimeOut();

            if (getWeightDelayTimeout == null)
            {
                getWeightDelayTimeout = Timeout.CreateTimeout(1000);
                getWeightDelayTimeout.TimeoutHandler += new TimeoutEventHandler(GetWeightDelayTimeoutHandler);
            }
        }

        /// <summary>
        /// Creates no weighing task and leaves auto door off. GetWeight therefore returns false
        /// once it gets past the start delay check, because no door command goes out and there is
        /// nothing to execute.
        /// </summary>
        public TestBase()
        {
            InitializeAttributes();

            if (timeOut == null)
                InitializeTimeOut();

            if (getWeightDelayTimeout == null)
            {
                getWeightDelayTimeout = Timeout.CreateTimeout(1000);
                getWeightDelayTimeout.TimeoutHandler += GetWeightDelayTimeoutHandler;
            }
        }

        private void InitializeAttributes()
        {
            myInternalState = TestBaseInternalState.Idle;
            autoDoorSetting = String.Empty;
        }

        /// <summary>
        /// Display unit modes fall back to the matching plain mode if constructing the GWU or GWSU
        /// task throws. The Immediate fallback keeps the immediate flag and the Stable fallback
        /// uses the default task.
        /// </summary>
        private void InitGetWeight(GetWeightMode getWeightMode)
        {
            switch (getWeightMode)
            {                    
                case GetWeightMode.Immediate:
                    getWeight = new GetWeight(true);
                    break;

                case GetWeightMode.ImmediateInDisplayUnit:
                    try
                    {
                        getWeight = new GetWeight(CommandID.GWU);
                    }
                    catch
                    {
                        if (getWeight != null)
                        {
                            getWeight.End();
                        }
                        getWeight = new GetWeight(true);
                    }
                    break;

                case GetWeightMode.StableInDisplayUnit:
                    try
                    {
                        getWeight = new GetWeight(CommandID.GWSU);
                    }
                    catch
                    {
                        if (getWeight != null)
                            getWeight.End();

                        getWeight = new GetWeight();
                    }
                    break;

                default:
                    getWeight = new GetWeight();
                    break;
            }

            // Subscribed once per task; the fallback in CommandUpdatedEventHandler unsubscribes
            // before replacing the task and subscribes the new one.
            getWeight.Updated += GetWeightUpdatedEventHandler;
        }

        private void InitAutoDoor(bool autoDoorEnabled)
        {
            this.autoDoorEnabled = autoDoorEnabled;
        }

        private void InitializeTimeOut()
        {
            timeOut = Timeout.CreateTimeout(100);
            timeOut.TimeoutHandler += TimeoutHandler;
        }

        /// <summary>
        /// Probes the CLD command once, then sends it with the given arguments each time and arms
        /// the counter, so that TimeoutHandler later sends CLW to switch the display back to
        /// weight.
        /// </summary>
        protected void BalanceDisplay(CommandArgs args)
        {
            if (hasDisplay < 0)
            {
                try
                {
                    this.display = new ExecuteCommand(CommandID.CLD, null);
                    this.display.Updated += BalanceDisplayCommandUpdatedEventHandler;
                    hasDisplay = 1;
                }
                catch
                {
                    hasDisplay = 0;
                }
            }

            if (hasDisplay > 0)
            {
                this.display.Execute(CommandID.CLD, args);
                this.timeOut.StartTimeout();
                // The counter ends at 1 here. TimeoutHandler fires when the value before its
                // increment reaches 25, which happens on the 25th tick after this call.
                this.clearDisplayTimeoutCounter = 0;
                clearDisplayTimeoutCounter++;
            }
        }

        protected void WeightDisplay()
        {
            if (hasDisplay > 0)
            {
                display.Execute(CommandID.CLW);
            }
        }

        /// <summary>
        /// An UnknownCommand reply marks the display as unsupported, so later BalanceDisplay and
        /// WeightDisplay calls send nothing.
        /// </summary>
        private void BalanceDisplayCommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            CommandResult res = e.Result.Data as CommandResult;
            if (res.Status == ResponseStatus.UnknownCommand)
            {
                hasDisplay = 0;
            }
        }

        /// <summary>
        /// This internal method is used to update tracking Time based commands</summary>
        public void TimeoutHandler(object sender, TimeoutEventArgs e)
        {
            // After a door close, GetWeight leaves this counter at 0. The post-increment compares
            // the old value, so with getWeightTimeout at 15 the weighing runs on the 16th tick,
            // when the old value is 15. The counter then returns to idle, and waitingForWeight is
            // set so the reply is accepted. The display is not cleared on this path.
            if (this.getWeightTimeoutCounter > -1)
            {
                if (this.getWeightTimeoutCounter++ == getWeightTimeout)
                {
                    this.getWeightTimeoutCounter = -1;
                    waitingForWeight = true;
                    if (getWeight != null)
                        getWeight.Execute(false);
                }
            }

            if (this.clearDisplayTimeoutCounter > -1)
            {
                // Same post-increment pattern; the >= comparison means a counter pushed past the
                // limit still fires once and then goes idle.
                if (this.clearDisplayTimeoutCounter++ >= clearDisplayTimeout)
                {
                    WeightDisplay();
                    this.clearDisplayTimeoutCounter = -1;
                }
            }
        }

        /// <summary>
        /// Sends a request to the balance display to receive a stable weight value</summary>
        public bool GetWeight()
        {
            return GetWeight(true);
        }


        /// <summary>
        /// Sends a request to the balance display to receive a stable weight value</summary>
        public bool GetWeight(bool doorControl)
        {
            // When the DD data item text starts with either prefix, the first call only starts the
            // start delay timer and returns true. The handler calls back in with
            // getWeightDelayDone set, so the second pass goes past this check.
            DataItem delayItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DD);
            if (delayItem.Data != null)
            {
                if (delayItem.Data.ToString().StartsWith("LO.003") || delayItem.Data.ToString().StartsWith("CU.000"))
                {
                    if (getWeightDelayDone == false)
                    {
                        return GetWeightWithStartDelay(doorControl);
                    }
                }
            }

            if (this.Started == false)
                this.Started = true;

            disableAutoDoor = false;
            // With door control the weighing may be deferred. If the close command was sent, the
            // counter goes from -1 to 0, TimeoutHandler runs the weighing later, and true is
            // returned now. If no door command went out because auto door is off or IDO is
            // missing, the weighing runs right away below.
            if (doorControl==true)
            {
                if (SetPositionOfDraftShield(false))
                {
                    if (!timeoutStarted)
                    {
                        timeOut.StartTimeout();
                        timeoutStarted = true;
                    }
                    getWeightTimeoutCounter++;
                    return true;
                }
            }
            else
            {
                // Without door control the reply handler must not reopen the door.
                disableAutoDoor = true;
            }

              waitingForWeight = true;
            if (getWeight != null)
            {
                // The display is cleared with the weighing only when the application has a balance
                // display object. The result is the task's own return value, or false when there
                // is no task.
                bool clearDisplay = LarsApplication.Instance.BalanceDisplay != null ? true: false;
                return getWeight.Execute(clearDisplay);
            }

            return false;
        }

        private bool GetWeightWithStartDelay(bool doorControl)
        {
            getWeightDoorControl = doorControl;
            getWeightDelayTimeout.StartTimeout();
            return true;
        }

        /// <summary>
        /// Runs once per held request. It stops the timer, re-enters GetWeight with the flag set so
        /// the delay is skipped, and then clears the flag so the next GetWeight call is delayed
        /// again.
        /// </summary>
        public void GetWeightDelayTimeoutHandler(object sender, TimeoutEventArgs e)
        {
            getWeightDelayTimeout.StopTimeOut();
            getWeightDelayDone = true;
            GetWeight(getWeightDoorControl);
            getWeightDelayDone = false;
        }

        /// <summary>
        /// Override method to perform test clean up operations that require a balance command before finishing the process</summary>
        public override void End()
        {
            // The weighing task is ended and cleared first; WeightDisplay then sends CLW only if
            // the display was found to be supported.
            if (this.getWeight != null)
            {
                this.getWeight.End();
                this.getWeight = null;
            }

            WeightDisplay();

            // Restores the auto door value saved from the I07 reply by sending it with ASDR.
            // Int32.Parse throws if the saved text is not an integer.
            if (autoDoorSetting != null && autoDoorSetting.Length > 0)
            {
                if (this.autoDoorCommand == null)
                {
                    this.autoDoorCommand = new ExecuteCommand();
                    autoDoorCommand.Updated += CommandUpdatedEventHandler;
                }

                this.autoDoorCommand.Execute(CommandID.ASDR, new CommandArgs(Int32.Parse(autoDoorSetting)));
            }

            // Each handler is detached before its timer is deleted, so no further tick reaches
            // this object through it.
            if (timeOut != null)
            {
                timeOut.TimeoutHandler -= TimeoutHandler;
                timeOut.DeleteTimeout();
                timeOut = null;
            }

            if (getWeightDelayTimeout != null)
            {
                getWeightDelayTimeout.TimeoutHandler -= GetWeightDelayTimeoutHandler;
                getWeightDelayTimeout.DeleteTimeout();
                getWeightDelayTimeout = null;
            }

            // Each command that is still set is ended and released; base.End runs last.
            if (command != null)
            {
                command.End();
                command = null;
            }

            if (display != null)
            {
                display.End();
                display = null;
            }

            if (draftShieldDoorCommand != null)
            {
                draftShieldDoorCommand.End();
                draftShieldDoorCommand = null;
            }

            if (temperatureCommand != null)
            {
                temperatureCommand.End();
                temperatureCommand = null;
            }

            if (autoDoorCommand != null)
            {
                autoDoorCommand.End();
                autoDoorCommand = null;
            }


            if (getDisplayUnitCommand != null)
            {
                getDisplayUnitCommand.End();
                getDisplayUnitCommand = null;
            }

            if (unlockCommand != null)
            {
                unlockCommand.End();
                unlockCommand = null;
            }

            if (levelSensorExecuteCommand!=null)
            {
                levelSensorExecuteCommand.End();
                levelSensorExecuteCommand = null;
            }

            base.End();
        }

        /// <summary>
        /// Decides whether to run the I07 auto door inquiry. It is on when the protocol supports
        /// I07 or the platform is MesuroGo, and off when the first argument is the boolean false.
        /// The method then starts the setup sequence by asking for the display unit and returns
        /// true without waiting; the replies continue in CommandUpdatedEventHandler.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (DeviceContext.Protocol.SupportsCommand(CommandID.I07))
                performInquireM07 = true;
            else
                performInquireM07 = false;

            if (DeviceContext.Platform == Platforms.MesuroGo)
                performInquireM07 = true;

            // Only a bool first argument counts; any other type, or an empty argument list, keeps
            // the choice made above.
            if( args.Length > 0 && args[0].GetType() == typeof(bool) && !(bool)args[0])
                performInquireM07 = false;

            command = new ExecuteCommand();
            command.Updated += CommandUpdatedEventHandler;

            GetDisplayUnitOfBalance();

            return true;
        }

        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {


            // Temperature replies are recognised by their raw text and stored before the state
            // switch, whatever state is current, because the D and IVU commands share this handler
            // with the setup steps.
            CommandResult res = e.Result.Data as CommandResult;
            if(res.RawData.StartsWith("XP0126") || res.RawData.EndsWith(" xC") || res.RawData.StartsWith("D t "))
                ReadTemperature(res);

            switch (myInternalState)
            {
                case TestBaseInternalState.GettingDisplayUnit:
                    {
                        if (res != null)
                        {
                            // UnknownCommand means the display unit weighing is not supported, so
                            // GWSU is replaced by GW and GWU by SI. The display unit is then
                            // requested again, and that request now uses SI because the new task
                            // is neither GWSU nor GWU.
                            if (res.Status == ResponseStatus.UnknownCommand)
                            {
                                hasSIUFailed = true;
                                getWeight.Updated -= GetWeightUpdatedEventHandler;// Remove this Event Handler..somebody else can takeover

                                if (getWeight.CommandID == CommandID.GWSU)
                                {
                                    getWeight.End();
                                    getWeight = new GetWeight(CommandID.GW);            // Fallback - does not apply SIU


                                }
                                else if (getWeight.CommandID == CommandID.GWU)
                                {
                                    getWeight.End();
                                    getWeight = new GetWeight(CommandID.SI);            // Fallback - does not apply SIU
                                }
                                getWeight.Updated += GetWeightUpdatedEventHandler;
                                GetDisplayUnitOfBalance();                                      // this will cause the task to repeat
                                return;
                            }
                            else if (res.Status == ResponseStatus.NotFunctional)
                            {
                                return;
                            }

                            else if (res.Status == ResponseStatus.WrongFormat || res.Status == ResponseStatus.WrongValue)
                            {
                                base.Result.Error = DevicePackageError.InternalError;
                                base.Result.CustomError = (int)AdjustmentErrorCode.BalanceResponseFormatError;
                                base.Result.State = ActivityEventState.Error;

                                this.Update(ActivityEventState.Error);
                                
                                return;
                            }

                            // The unit is the last space-separated token of the raw reply. The
                            // precision is the number of digits after the '.' in the token before
                            // it. Example: the raw reply "S S 12.345 g" gives unit "g", and the
                            // last token of the rest is "12.345" with '.' at index 2 and length 6,
                            // so the precision is 6 - 1 - 2 = 3. A value with no '.' gives
                            // precision 0.
                            if (this.TestResult != null)
                            {
                                int lastIndex = res.RawData.LastIndexOf(' ');
                                String displayUnitStr = res.RawData.Substring(lastIndex + 1);
                                this.TestResult.Unit = Unit.Parse(displayUnitStr);
                                this.TestResult.Precision = -1;
                                if (TestResult.Precision == -1)
                                {
                                    TestResult.Precision = 0;
                                    String weight = res.RawData.Substring(0, lastIndex).Trim();
                                    lastIndex = weight.LastIndexOf(' ');
                                    weight = weight.Substring(lastIndex + 1);
                                    int commaInd = weight.IndexOf('.');
                                    if (commaInd > 0)
                                    {
                                        TestResult.Precision = weight.Length - 1 - commaInd;
                                    }
                                }
                            }
                        }

                        // Next step: with the inquiry on, I07 goes out on autoDoorCommand and the
                        // state becomes GettingM7Value; otherwise setup finishes at once.
                        if (performInquireM07)
                        {
                            this.myInternalState = TestBaseInternalState.GettingM7Value;

                            if (this.autoDoorCommand == null)
                            {
                                this.autoDoorCommand = new ExecuteCommand();
                                this.autoDoorCommand.Updated += CommandUpdatedEventHandler;
                            }

                            this.autoDoorCommand.Execute(CommandID.I07);
                        }
                        else
                        {
                            this.PrepareTestEnd();
                        }
                    }
                    break;


                case TestBaseInternalState.GettingM7Value:
                    {

                        // A successful I07 reply is saved for End to restore, and then ASDR 0 is
                        // sent. On MesuroGo the value is the text after the first '=' of the raw
                        // reply, and setup ends without waiting for the ASDR reply. Elsewhere it
                        // is the third response item, and the ASDR reply ends setup in
                        // SettingM7Value.
                        if (e.Result.State != ActivityEventState.Error)
                        {
                            if(base.DeviceContext.Platform == Platforms.MesuroGo)
                            {
                                this.autoDoorSetting = res.RawData.ToString().Split('=')[1];
                            }
                            else
                            {
                                this.autoDoorSetting = res.Items[2].Item;
                            }
                            this.myInternalState = TestBaseInternalState.SettingM7Value;
                            this.autoDoorCommand.Execute(CommandID.ASDR, new CommandArgs(0));
                            if (DeviceContext.Platform == Platforms.MesuroGo)
                            {
                                this.PrepareTestEnd();
                            }
                        }
                        else
                        {
                            // A failed I07 inquiry switches to reading the cell temperature as the
                            // start value.
                            this.myInternalState = TestBaseInternalState.GettingCellTemperature;
                            this.GetCellTemperature(true);
                        }
                    }
                    break;

                case TestBaseInternalState.GettingCellTemperature:
                    {
                        // An "ES" reply, on a device type name without "/A" or "/M", triggers one
                        // IVU unlock. The IVU reply then triggers one more temperature request.
                        // Any other reply ends setup, including that second temperature reply and
                        // a first reply that is not "ES".
                        if ((res.RawData == "ES") && !DeviceManager.Instance.GetDeviceTypeName().Contains("/A") && !DeviceManager.Instance.GetDeviceTypeName().Contains("/M") && (unlockXPCommandSent == false))
                        {
                            if (this.unlockCommand == null)
                            {
                                this.unlockCommand = new ExecuteCommand();
                                this.unlockCommand.Updated += CommandUpdatedEventHandler;
                            }

                            this.unlockCommand.Execute(CommandID.IVU);
                            unlockXPCommandSent = true;
                        }
                        else if (unlockXPCommandSent == true && secondTemperatureRequested == false)
                        {
                            secondTemperatureRequested = true;
                            this.GetCellTemperature(true);
                        }
                        else
                        {
                            this.PrepareTestEnd();
                        }
                    }
                    break;

                 // The ASDR reply ends setup; its content is not checked.
                 case TestBaseInternalState.SettingM7Value:
                    {
                        this.PrepareTestEnd();
                    }
                    break;

                case TestBaseInternalState.End:
                    {

                        // In End state only door acknowledgements matter. An unsupported command
                        // error fails the test only when the move was manual, and a failed
                        // automatic move is ignored. Both flags are cleared on any reply that
                        // arrives while an acknowledgement is awaited.
                        if (waitingForDoorAck)
                        {
                            if (e.Result.State == ActivityEventState.Error)
                            {
                                if (e.Result.Error == DevicePackageError.UnknownCommand || e.Result.Error == DevicePackageError.ProtocolCommandNotSupported)
                                {
                                    if (doorManuallyOpened == true)
                                    {
                                        base.Result.Error = DevicePackageError.InternalError;
                                        base.Result.CustomError = (int)AdjustmentErrorCode.SetDraftShieldDoorManualFailed;
                                        Update(ActivityEventState.Error);
                                    }
                                }
                            }
                            doorManuallyOpened = false;
                            waitingForDoorAck = false;

                        }
                    }
                    break;
            }
        }

        private void ReadTemperature(CommandResult result)
        {
            // M45 response with 1 field instead of 2
            int tempitem = 0;
            // The index of the temperature value depends on the reply format: item 2 for replies
            // that start with "XP0126" or "D t ", and item 0 for replies that end with " xC".
            if(result.RawData.StartsWith("XP0126"))
            {
                tempitem = 2;
            }
            else if(result.RawData.EndsWith(" xC"))
            {
                tempitem = 0;
            }
            else if (result.RawData.StartsWith("D t "))
            {
                tempitem = 2;
            }

            // Values go into the AdjustmentResult when Result.Data is one, otherwise into
            // TestResult. A start read fills both the start and end temperature, so the end value
            // is set even if no end read follows; an end read changes only the end value.
            var res = base.Result.Data as AdjustmentResult;

            if (result.Status == ResponseStatus.UnknownCommand)
            {
                if (celltemperaturestart)
                {
                    if (res != null)
                    {
                        res.StartTemperature = "n/a";
                        res.EndTemperature = "n/a";
                    }
                    else
                    {
                        this.TestResult.StartTemperature = "n/a";
                        this.TestResult.EndTemperature = "n/a";
                    }
                }
                else
                {
                    if (res != null)
                    {
                        res.EndTemperature = "n/a";
                    }
                    else
                    {
                        this.TestResult.EndTemperature = "n/a";
                    }
                }
            }

            if (result.Status == ResponseStatus.Defined)
            {
                decimal tempDecimalValue = 0m;
                // Parsed with the invariant culture. If parsing fails the value stays 0 and is
                // stored as "0.00 °C". Example: the item "23.456" is stored as "23.46 °C".
                decimal.TryParse(result.Items[tempitem].Item, NumberStyles.Any, CultureInfo.InvariantCulture, out tempDecimalValue);

                if (celltemperaturestart)
                {
                    if (res != null)
                    {
                        res.StartTemperature = tempDecimalValue.ToString("N2", CultureInfo.InvariantCulture) + " °C";
                        res.EndTemperature = tempDecimalValue.ToString("N2", CultureInfo.InvariantCulture) + " °C";
                    }
                    else
                    {
                        this.TestResult.StartTemperature = tempDecimalValue.ToString("N2", CultureInfo.InvariantCulture) + " °C";
                        this.TestResult.EndTemperature = tempDecimalValue.ToString("N2", CultureInfo.InvariantCulture) + " °C";
                    }
                }
                else
                {
                    if (res != null)
                    {
                        res.EndTemperature = tempDecimalValue.ToString("N2", CultureInfo.InvariantCulture) + " °C";
                    }
                    else
                    {
                        this.TestResult.EndTemperature = tempDecimalValue.ToString("N2", CultureInfo.InvariantCulture) + " °C";
                    }
                }
            }
        }

        /// <summary>
        /// The state is set before the hook runs, so any reply that arrives during or after the
        /// hook is handled by the End branch.
        /// </summary>
        private void PrepareTestEnd()
        {
            myInternalState = TestBaseInternalState.End;
            OnPrepareTestEnd();
        }

        /// <summary>
        /// Hook for subclasses, called when the setup sequence reaches its end; it is empty here.
        /// </summary>
        virtual protected void OnPrepareTestEnd()
        {
            // Do nothing at this point as this class is a shell
        }

        /// <summary>
        /// There's no base action needed in this class for this event. Subclasses may override the behaviour if required</summary>
        virtual protected void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            // Publishes TestResult as the activity data on every weight reply. It turns
            // AdditionalWeightingDone into SequenceIncomplete and UnstableWeightingTimeout into
            // MeasurementTimeOut; other statuses raise nothing here.
            if (this.Started == false)
                this.Started = true;

            Weight res = e.Result.Data as Weight;
            base.Result.Data = this.TestResult;
            if (res != null)
            {
                switch (res.Status)
                {
                    case WeightStatus.AdditionalWeightingDone:
                        base.Result.Error = DevicePackageError.SequenceIncomplete;
                        this.Update(ActivityEventState.Error);
                        break;

                    case WeightStatus.UnstableWeightingTimeout:
                        base.Result.Error = DevicePackageError.MeasurementTimeOut;
                        this.Update(ActivityEventState.Error);
                        break;
                }
            }
        }

        private void GetWeightUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Replies are dropped unless a weighing was requested and has not been answered yet.
            if (this.waitingForWeight == false)
                return;

            Weight res = e.Result.Data as Weight;
            if (res != null)
            {
                // Precision and unit from the weighing fill in only values that are still unknown,
                // meaning precision -1 or a null unit. A precision already parsed from the display
                // unit reply is kept.
                if (this.TestResult != null)
                {
                    if (this.TestResult.Precision == -1)
                        this.TestResult.Precision = res.Precision;

                    if (this.TestResult.TestParameters.Unit == null)
                        this.TestResult.TestParameters.Unit = res.Unit;
                } 
                
                OnGetWeightUpdatedEvent(sender, e);

                // Outside the quantos auto mode one weighing consumes one reply. The door is
                // reopened unless the request was made without door control.
                if(quantosAutoMode == false)
                    waitingForWeight = false;

           

                if(disableAutoDoor == false)
                    SetPositionOfDraftShield(true);
            }
            else if (e.Result.State == ActivityEventState.Error && e.Result.Error != DevicePackageError.UnknownCommand)
            {
                base.Result.Error = e.Result.Error;
                // Support for custom macro error codes - errors while getting weights e.g. will have a custom code
                base.Result.CustomError = e.Result.CustomError;
                base.Result.SetCustomErrorArgs(e.Result.CustomErrorArgs);
                this.Update(ActivityEventState.Error);

                // Allowing custom handling of GW error
                OnGetWeightError();
                SetPositionOfDraftShield(true);

                this.waitingForWeight = false;
            }
        }

        protected void GetDisplayUnitOfBalance()
        {
            // The state is set first so the reply lands in the GettingDisplayUnit branch. GWU is
            // sent whenever the weighing task is a display unit variant, GWSU included, and SI
            // otherwise. The command object is reused across calls.
            this.myInternalState = TestBaseInternalState.GettingDisplayUnit;

            CommandID cmdId;
            if (getWeight != null && (getWeight.CommandID == CommandID.GWSU || getWeight.CommandID == CommandID.GWU))
            {
                cmdId = CommandID.GWU;                      // We always need GWU for the first run to determine the displayed unit
            }
            else
            {
                cmdId = CommandID.SI;
            }

            if (this.getDisplayUnitCommand == null)
            {
                this.getDisplayUnitCommand = new ExecuteCommand();
                this.getDisplayUnitCommand.Updated += CommandUpdatedEventHandler;
            }

            this.getDisplayUnitCommand.Execute(cmdId);
        }

        private void EndPrepareTest()
        {
            myInternalState = TestBaseInternalState.End;
            OnPrepareTestEnd();
        }

        /// <summary>
        /// Automatic move: does nothing unless auto door is enabled.
        /// </summary>
        public bool SetPositionOfDraftShield(bool open)
        {
            return SetPositionOfDraftShield(open, false);
        }

        /// <summary>
        /// Reports that a manual door move was asked for on a balance whose protocol has no IDO
        /// command.
        /// </summary>
        private void NotifyContext_NoDoorError()
        {
            base.Result.Error = DevicePackageError.InternalError;
            base.Result.CustomError = (int)AdjustmentErrorCode.SetDraftShieldDoorDisabled;
            this.Update(ActivityEventState.Error);
        }

        /// <summary>
        /// Opens or closes the draft shield door</summary>
        public bool SetPositionOfDraftShield(bool open, bool manual)
        {
            // A door counts as present when the protocol has a name for IDO. The argument is
            // inverted on the MesuroGo base platform, where open sends 0 and close sends 1;
            // elsewhere open sends 1 and close sends 0. The method returns true only when IDO was
            // sent, and a manual request without IDO also reports an error.
            if (!String.IsNullOrEmpty(base.DeviceContext.Protocol.GetCommandName(CommandID.IDO)))
            {
                if (autoDoorEnabled || manual)
                {
                    CommandArgs args = null;
                    if(base.DeviceContext.BasePlatform == Platforms.MesuroGo)
                    {
                        args = new CommandArgs(open ? 0 : 1);
                    }
                    else
                    {
                        args = new CommandArgs(open ? 1 : 0);
                    }
                    waitingForDoorAck = true;
                    doorManuallyOpened = manual;

                    if (this.draftShieldDoorCommand == null)
                    {
                        this.draftShieldDoorCommand = new ExecuteCommand();
                        this.draftShieldDoorCommand.Updated += CommandUpdatedEventHandler;
                    }
                    
                    this.draftShieldDoorCommand.Execute(CommandID.IDO, args);
                    return true;
                }
            }
            else if(manual == true)
            {
                this.NotifyContext_NoDoorError();
            }
            return false;
        }

        /// <summary>
        /// Opens or closes the draft shield door according to the position, if Platform Global
        /// supports movement to any position between open and close.</summary> 
        public bool SetPositionOfDraftShield(bool open, int position)
        {
            // This overload counts as manual and ignores autoDoorEnabled. The position is passed
            // only on the Global platform; other platforms send IDO with no arguments.
            if (!String.IsNullOrEmpty(base.DeviceContext.Protocol.GetCommandName(CommandID.IDO)))
            {
                CommandArgs args = null;
                if (base.DeviceContext.Platform == Platforms.Global)
                {
                    args = new CommandArgs(position);
                }

                waitingForDoorAck = true;
                doorManuallyOpened = true;

                if (this.draftShieldDoorCommand == null)
                {
                    this.draftShieldDoorCommand = new ExecuteCommand();
                    this.draftShieldDoorCommand.Updated += CommandUpdatedEventHandler;
                }

                this.draftShieldDoorCommand.Execute(CommandID.IDO, args);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hook called after a weighing error has been reported and before the door is asked to
        /// open; the base version returns true and does nothing else.
        /// </summary>
        virtual protected bool OnGetWeightError()
        {
            return true;
        }
        
        public void GetCellTemperature(bool start)
        {
            // TestResult must be set before this call because KnowsI28Command is read from it.
            // With I28 support the level sensor is read as well, under the same start flag.
            if (this.TestResult.KnowsI28Command)
            {
                this.celltemperaturestart = start;
                this.GetLevelState();
            }

            // The D command's reply reaches ReadTemperature through the shared handler. If
            // creating or sending the command throws, the temperatures become "n/a", and the
            // current time is stored as the start or end time in TestResult and also in the
            // AdjustmentResult when one is present.
            try
            {
                this.celltemperaturestart = start;
                if (this.temperatureCommand == null)
                {
                    this.temperatureCommand = new ExecuteCommand();
                    this.temperatureCommand.Updated += CommandUpdatedEventHandler;
                }

                this.temperatureCommand.Execute(CommandID.D);
            }
            catch
            {
                var res = base.Result.Data as AdjustmentResult;
                if (res != null)
                {
                    if (celltemperaturestart)
                    {
                        res.StartTemperature = "n/a";
                        res.EndTemperature = "n/a";
                        res.StartTime = DateTime.Now;
                    }
                    else
                    {
                        res.EndTemperature = "n/a";
                        res.EndTime = DateTime.Now;
                    }
                }

                if (celltemperaturestart)
                {
                    this.TestResult.StartTemperature = "n/a";
                    this.TestResult.EndTemperature = "n/a";
                    this.TestResult.StartDateTime = DateTime.Now;
                }
                else
                {
                    this.TestResult.EndTemperature = "n/a";
                    this.TestResult.EndDateTime = DateTime.Now;
                }
            }
        }

        virtual protected void LevelSensorExecuteCommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Forwards only I28 replies to TestResult, tagged with the start flag of the latest
            // GetCellTemperature call.
            CommandResult res = (CommandResult)e.Result.Data;
            if (res.ID == (int)CommandID.I28)
            {
                this.TestResult.ReadLevelSensorStatus(celltemperaturestart, res);
            }
        }

        virtual protected Boolean GetLevelState()
        {
            // Returns true once I28 has been sent. If that throws, a made-up "ES" result with
            // UnknownCommand is handed to ReadLevelSensorStatus in place of a reply, and false is
            // returned.
            try
            {
                if (this.levelSensorExecuteCommand == null)
                {
                    this.levelSensorExecuteCommand = new ExecuteCommand();
                    this.levelSensorExecuteCommand.Updated += LevelSensorExecuteCommandUpdatedEventHandler;
                }
                this.levelSensorExecuteCommand.Execute(CommandID.I28);
            }
            catch
            {
                // send CommandResult with status UnknownCommand
                CommandResult cr = new CommandResult("ES");
                cr.Status = ResponseStatus.UnknownCommand;
                this.TestResult.ReadLevelSensorStatus(celltemperaturestart, cr);
                return false;
            }
            return true;
        }
    }
}
