/*
 * Reads a balance's minimum-weighing filter configuration over a serial line with a state machine
 * driven by replies, and after a lock report writes default values back and leaves the device's
 * service communication. On the first Execute the receive handler and a timeout are hooked up.
 * Init then records identity data and sends the first query. Each received string is split into
 * parts and handled according to Sts, which stores the answer into the shared MinWeighInfo or
 * MinWeighSettings, sets the next Sts and sends the next command. The TIG and LOTUS platforms use
 * different commands and step orders, and End unhooks every handler and timer.
 */
using System;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Devices.Tigris;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Replies are only processed while WaitingForDoorAck, inherited from TestWithDoorControl, is
    /// false; all fields persist between replies because each reply is handled by a separate event
    /// call.
    /// </summary>
    public class ReadBalanceFilterSettings : TestWithDoorControl
    {
        /// <summary>
        /// Formatted with three numbers (1, 1 and 2000 in PrepareTigrisForTareTest) into one TIG
        /// command; the LOTUS preparation sends the same three values with XM1007 instead.
        /// </summary>
        private const string MINW_TIGRIS_EXPDATE_SET_COMMAND = "XP0350 {0} {1} {2}";
        /// <summary>
        /// Count of tare and minimum-weight slots per method that both prepare methods clear,
        /// matching the index range 0 to 2 that FetchValues stores into mInfo.
        /// </summary>
        private const int MINW_TARA_NUM = 3;

        /// <summary>
        /// The identity fields are filled by Init: on TIG only the type name and serial number, on
        /// LOTUS also bridge and terminal data, so on TIG the bridge and terminal fields keep
        /// whatever a previous LOTUS Init left, or null.
        /// </summary>
        private string mEdStrBalance;                      // Recorded value
        private string mEdStrSNR;                          // Recorded value
        private string mEdStrBridgeType;                   // Recorded value
        private string mEdStrBridgeSNR;                // Recorded value
        private string mEdStrTermType;                     // Recorded value
        private string mEdStrTermSNR;              // Recorded value

        /// <summary>
        /// All six unit fields receive the same text each time a unit is parsed, from the
        /// definition unit position on TIG or from the I2 reply on LOTUS.
        /// </summary>
        private string mLaUnit_1;                          // Recorded value
        private string mLaUnit_2;                          // Recorded value
        private string mLaUnit_3;                          // Recorded value
        private string mLaUnit_4;                          // Recorded value
        private string mLaUnit_5;
        private string mLaUnit_6;
        /// <summary>
        /// Built by ExtractMaxCapAndReadability from the I2 reply, for example "220.00 g" and "0.01
        /// g"; they stay null when that reply has fewer than three space-separated tokens.
        /// </summary>
        private string mMaxCapacity;
        private string mReadabilityUnit;
        /// <summary>
        /// iNKS is the Precision of the weight in the S reply; FetchValues formats tare values with
        /// iNKS + 1 digits, which is why the resolution step runs before the values step. mMethod
        /// is the zero-based method index from APPLICATION_UI_COMMAND, sent to the device as
        /// mMethod + 1.
        /// </summary>
        private int iNKS = 0;
        private int mMethod = 0;

        /// <summary>
        /// Set only by an M37 reply with status 'A'; PrepareLotusForTareTest sends the door setting
        /// only when it is true, and the first Execute resets it to false.
        /// </summary>
        private bool hasDoor = false;

        public int Resolution
        {
            get
            {
                return iNKS;
            }
        }
        /// <summary>
        /// Set during the LOTUS reading: 10 when the WS reply's status is anything but 'I', 11 for
        /// status 'I' or for any other reply; the TIG path never sets it.
        /// </summary>
        public int BalanceFamily { get; set; }

        public String MaxCapacity
        {
            get
            {
                return mMaxCapacity;
            }
        }

        public String ReadabilityUnit
        {
            get
            {
                return mReadabilityUnit;
            }
        }

        /// <summary>
        /// Zero-based, so 0 selects method 1 in the XM1004, XM1005 and XM1006 commands.
        /// </summary>
        public int MethodIndex
        {
            get
            {
                return mMethod;
            }
        }

        /// <summary>
        /// Tells listeners which event an Update(ActivityEventState.Input) stands for; every such
        /// Update in this class is preceded by setting it.
        /// </summary>
        public ReadBalanceFilterSettingsMessage Message { get; set; }

        public String BalanceType
        {
            get
            {
                return mEdStrBalance;
            }
        }

        public String BalanceSerialNumber
        {
            get
            {
                return mEdStrSNR;
            }
        }

        public String BridgeType
        {
            get
            {
                return mEdStrBridgeType;
            }
        }

        public String BridgeSNR
        {
            get
            {
                return mEdStrBridgeSNR;
            }
        }

        public String TerminalType
        {
            get
            {
                return mEdStrTermType;
            }
        }

        public String TerminalSNR
        {
            get
            {
                return mEdStrTermSNR;
            }
        }

        /// <summary>
        /// Set to true by Init on LOTUS when the second character of the type name is 'S' or 'J';
        /// nothing in this class sets it back to false.
        /// </summary>
        public bool XSXJMode { get; set; }

        /// <summary>
        /// Computed on the first Execute from BasePlatform == TIG; it picks the prepare path in
        /// OnSettingsLocked, the first query in Init and the IsDuplo branch of
        /// FetchValueReleaseSelection.
        /// </summary>
        public bool TigrisMode { get; set; }

        /// <summary>
        /// Function performed in last/latest receive signal
        /// 
        /// This is responsible for each step in the test!
        /// </summary>
        public ReadBalanceFilterSettingsStatus Sts { get; set; }

        /// <summary>
        /// The MinWeighInfo passed in through Execute; the receive handler writes the method names,
        /// filters and tare values into it.
        /// </summary>
        public MinWeighInfo MinWeighInfo
        {
            get
            {
                return mInfo;
            }
        }

        #region -= Construction =-

        /// <summary>
        /// Setting Result.Data to this lets readers of Result reach the recorded properties. The
        /// cast throws InvalidCastException if DeviceManager.Instance.Interface is not a
        /// SerialInterface.
        /// </summary>
        public ReadBalanceFilterSettings() : base()
        {
            Result.Data = this;

            doPreparationAfterUnlockXM = false;

            myInterface = (SerialInterface)DeviceManager.Instance.Interface;
        }

        #endregion


        /// <summary>
        /// End test.
        /// </summary>
        public override void End()
        {
            // Unhooks the receive handler and deletes both timers so that no later reply or tick
            // reaches this object. A removal with a new delegate works because delegate equality
            // compares target and method. The null checks cover a test that ended before Execute
            // or OnSettingsLocked created the timers.
            settings.NotifyOnPropertyChanged = false;
            myInterface.StringReceived -= new StringReceivedHandler(Interface_StringReceived);
            if (timeout != null)
            {
                timeout.TimeoutHandler -= new TimeoutEventHandler(Timeout_Timeout);
                timeout.DeleteTimeout();
            }
            if(timeToSwitchSerialParams != null)
            {
                timeToSwitchSerialParams.TimeoutHandler -= new TimeoutEventHandler(SwitchSerialParamsTimeoutEventHandler);
                timeToSwitchSerialParams.DeleteTimeout();
            }
            base.End();
        }

        #region -= Timeout =-

        /// <summary>
        /// Drives the wait for the device to leave service communication after OnSettingsLocked
        /// started the timer; TIG gets a single resend, other platforms get a tick counter.
        /// </summary>
        private void Timeout_Timeout(object sender, TimeoutEventArgs e)
        {
            // Stopped first so that only the non-TIG branch restarts it; on TIG the timer stays
            // stopped after this one tick.
            timeout.StopTimeOut();

            if (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.TIG)
            {
                // Sends XP0600 0 again only if no reply has yet moved the state away from
                // SwitchToUserMode.
                if (this.Sts == ReadBalanceFilterSettingsStatus.SwitchToUserMode)
                {
                    myInterface.Send("XP0600 0");
                }
            }
            else
            {
                // Worked count from iTimerCnt = 0: ticks 1 to 5 raise it to 5, tick 6 sends I4 and
                // raises it to 6, ticks 7 to 10 raise it to 10, and tick 11 ends the test with a
                // Timeout error.
                if (iTimerCnt >= 10)
                {
                    iTimerCnt = 0;
                    Sts = ReadBalanceFilterSettingsStatus.No;
                    Result.Error = DevicePackageError.Timeout;

                    Update(ActivityEventState.Finish);
                    return;
                }

                // I4 is sent once, halfway through the count; the LOTUS "I4" reply in
                // SwitchToUserMode resets the counter and stops the timer.
                if (iTimerCnt == 5)
                {
                    // Exit Setup-mode
                    myInterface.Send("I4");
                    iTimerCnt++;
                }
                else
                {
                    iTimerCnt++;
                }
                timeout.StartTimeout();
            }
        }

		/// <summary>
		/// timeout is created on the first Execute with 2000 ms and kept stopped until
		/// OnSettingsLocked starts it with 5000 ms; timeToSwitchSerialParams exists only after
		/// OnSettingsLocked found saved serial parameters that differ from the current ones.
		/// </summary>
		private Timeout timeout;
		private Timeout timeToSwitchSerialParams;

        #endregion

        /// <summary>
        /// Dispatches three kinds of calls: the first call binds the handlers and arguments,
        /// USER_INPUT reacts to a lock report or a restart, and APPLICATION_UI_COMMAND swaps
        /// method, settings and info and reads again. Every path returns true except the result of
        /// OnSettingsLocked, which is also true.
        /// </summary>
        public override bool Execute(params object[ ] args)
        {
            DevicePackageFunction function = DevicePackageFunction.APPLICATION_UI_COMMAND;

            // The first call expects args[0] as MinWeighSettings and args[1] as MinWeighInfo;
            // wrong types throw InvalidCastException from the casts below.
            if (Result.Initialized == false)
            {
                myInterface.StringReceived += new StringReceivedHandler(Interface_StringReceived);
                // Created before any command is sent but kept stopped, so it only starts counting
                // when OnSettingsLocked starts it.
                timeout = Timeout.CreateTimeout(2000);
                timeout.TimeoutHandler += new TimeoutEventHandler(Timeout_Timeout);
                timeout.StopTimeOut();

                if (DeviceContext != null) DeviceContext.Protocol.ResetFlags();
                settings = (MinWeighSettings)args[0];
				// Property-change notification is turned off on each settings object bound here,
				// so the many field writes during reading raise no events; End turns it off again.
				settings.NotifyOnPropertyChanged = false;
                mInfo = (MinWeighInfo)args[1];
                TigrisMode = (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.TIG);
                // A third argument skips the initial reading; it then starts only when a later
                // Restart input or APPLICATION_UI_COMMAND calls Init.
                if (args.Length < 3) Init();

                hasDoor = false;
                // Marking Result initialized here makes later calls take the dispatch path and
                // stops Init from sending its Update(ActivityEventState.Update) again.
                Result.Initialized = true;
                return true;
            }

            // USER_INPUT with SettingsLock or Restart returns before base.Execute is called; any
            // other message falls through to the base call below.
            if ((DevicePackageFunction)args[0] == DevicePackageFunction.USER_INPUT)
            {
                switch ((ReadBalanceFilterSettingsMessage)args[1])
                {
                    case ReadBalanceFilterSettingsMessage.SettingsLock:
                        return OnSettingsLocked();
                    case ReadBalanceFilterSettingsMessage.Restart:
                        Init();
                        return true;
                }
            }

			base.Execute(args);

            // This argument layout is [function, zero-based method index, MinWeighSettings,
            // MinWeighInfo]. The new objects replace the old ones before Init restarts the whole
            // reading.
            if ((DevicePackageFunction)args[0] == function)
            {
                mMethod = (int)args[1];
				settings = (MinWeighSettings)args[2];
				settings.NotifyOnPropertyChanged = false;
                mInfo = (MinWeighInfo)args[3];
                Init();
            } 
            return true;
        }

        /// <summary>
        /// Records device identity, then sets Sts to FetchDefinitionUnit and sends the first query;
        /// the rest of the reading proceeds reply by reply in Interface_StringReceived.
        /// </summary>
        private void Init()
        {
            if (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.TIG)
            {
                mEdStrBalance = DeviceManager.Instance.GetDeviceTypeName();
                mEdStrSNR = DeviceManager.Instance.GetDeviceSerialNumber();
            }

            if (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.LOTUS)
            {
                mEdStrBalance = DeviceManager.Instance.GetDeviceTypeName();
                mEdStrSNR = "---";

                // Bridge type and serial number are copied only when the data block reports them
                // Available, so otherwise the fields keep their previous values.
                var bridgetype = DeviceContext.GetDataFromDataBlock(DataID.DC_BRIDGE_TYPE);
                if (bridgetype.Status == DataItemState.Available)
                {
                    mEdStrBridgeType = (string)bridgetype.Data;
                }
                // Read from device
                var bridgesnr = DeviceContext.GetDataFromDataBlock(DataID.DC_BRIDGE_SER_NO);
                if (bridgesnr.Status == DataItemState.Available)
                {
                    mEdStrBridgeSNR = (string)bridgesnr.Data;
                }

                // Unlike the bridge values, the terminal type and serial number are taken from
                // Data without a Status check.
                var termtype = DeviceContext.GetDataFromDataBlock(DataID.DC_TERM_TYPE);
                // Read from device
                mEdStrTermType = (string)termtype.Data;

                var termsnr = DeviceContext.GetDataFromDataBlock(DataID.DC_TERM_SER_NO);
                // Read from device
                mEdStrTermSNR = (string)termsnr.Data;

                // A name with at least two characters whose second character is 'S' or 'J' sets
                // XSXJMode; shorter names are skipped, so the [1] index cannot throw.
                if (mEdStrBalance.Length > 1)
                {
                    switch (mEdStrBalance[1])
                    {
                        case 'S':
                        case 'J':
                            XSXJMode = true;
                            break;
                    }
                }

            }

            // The Update(ActivityEventState.Update) is sent only during the first Execute, before
            // Result.Initialized is set; Restart and APPLICATION_UI_COMMAND do not send it.
            if (!Result.Initialized) Update(ActivityEventState.Update);

            Sts = ReadBalanceFilterSettingsStatus.FetchDefinitionUnit;
            // TIG first asks XP0317 for the definition unit, while LOTUS asks I2, whose reply
            // gives unit, capacity and readability at once.
            if (TigrisMode)
            {
                myInterface.Send("XP0317");
            }
            else
            {
                myInterface.Send("I2");
            }
        }


        /// <summary>
        /// Each reply is handled only by the branch of the current Sts. A branch stores what it
        /// needs, then sets the next Sts before sending the next command, so the matching reply
        /// finds the new state.
        /// </summary>
        private void Interface_StringReceived(object sender, StringReceivedEventArgs e)
        {
            // The locals are reset for each reply; status stays 'X' until a reply's second part is
            // read.
            char status = 'X';      // Error
            string unit = string.Empty;
            string mStringResult = string.Empty;
            string readability = string.Empty;
            int function = 0;
            int position = 0;

            Weight weight = null;
            string mantissa = string.Empty;
            string exponent = string.Empty;

            int index = 0;
            int param = 0;
            float mTareValue = 0;
            float mTareMinWeight = 0;

            if (WaitingForDoorAck) return;

            //
            // Split into parts...
            //
            string[ ] parts = Utilities.ParseIntoParts(e.ReceivedString);
            // Each part has surrounding double quotes trimmed, so a quoted field such as a unit
            // compares and parses as plain text.
            for (int i = 0; i < parts.Length; i++) parts[i] = parts[i].Trim('\"');

            switch (Sts)
            {
                case ReadBalanceFilterSettingsStatus.SwitchToUserMode:
                    {
                        {
                            // Only in this state, leading characters up to and including space
                            // (control characters too) are cut from the first part, so a reply
                            // like "\r\nI4" still matches "I4".
                            char[] message = parts[0].ToCharArray();
                            int start = 0;
                            for (start = 0; start < message.Length; start++)
                            {
                                if (message[start] > ' ') break;
                            }
                            if (start > 0) parts[0] = parts[0].Substring(start);
                        }

                        switch (parts[0])
                        {
                            case "ES":
                                break;
                            // On TIG an 'A' ends the switch by clearing the service-mode flag and
                            // the wait flag. On other platforms an 'A' changes nothing and the
                            // wait continues until the I4 reply, while a non-'A' status fails the
                            // test on any platform.
                            case "XP0600":      // Status Service Mode
                                status = parts[1][0];
                                if (status == 'A')
                                {
                                    if (base.DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.TIG)
                                    {
                                        DeviceManager.Instance.ServiceModeStatus = false;
                                        waitingForUserMOdeRestart = false;
                                        Sts = ReadBalanceFilterSettingsStatus.No;
                                    }
                                }
                                else
                                {
                                    waitingForUserMOdeRestart = false;
                                    Result.Error = DevicePackageError.UnknownError;
                                    Update(ActivityEventState.Finish);
                                    Sts = ReadBalanceFilterSettingsStatus.No;
                                }
                                break;
                            // On LOTUS the I4 reply ends the wait: it resets the tick counter,
                            // stops the timer, clears service mode and unlocks with XM0000 4713 in
                            // UnlockXM, whose 'A' reply runs PrepareLotusForTareTest when
                            // doPreparationAfterUnlockXM is set.
                            case "I4":
                                {
                                    if (base.DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.LOTUS)
                                    {
                                        iTimerCnt = 0;
                                        timeout.StopTimeOut();
                                        DeviceManager.Instance.ServiceModeStatus = false;
                                        waitingForUserMOdeRestart = false;
                                        Sts = ReadBalanceFilterSettingsStatus.UnlockXM;
                                        myInterface.Send("XM0000 4713");
                                    }
                                }
                                break;
                            default:
                                // While waitingForUserMOdeRestart is still true, unexpected
                                // replies such as answers to earlier commands are ignored; only
                                // once it is false does an unknown reply fail the test.
                                if (waitingForUserMOdeRestart == false)
                                {
                                    Result.Error = DevicePackageError.UnknownError;
                                    Update(ActivityEventState.Finish);
                                    Sts = ReadBalanceFilterSettingsStatus.No;
                                }
                                break;
                        }

                        // EndSwitchMode is reported after any reply once the wait flag is false,
                        // including after an error has already reported Finish.
                        if (waitingForUserMOdeRestart == false)
                        {
                            Message = ReadBalanceFilterSettingsMessage.EndSwitchMode;
                            Update(ActivityEventState.Input);
                        }
                    }
                    break;
                    
                // In this state any reply other than XM0000 fails the test. An 'A' status either
                // runs the pending LOTUS preparation or, on LOTUS without a pending preparation,
                // ends with Sts No.
                case ReadBalanceFilterSettingsStatus.UnlockXM:
                    switch (parts[0])
                    {
                        case "ES":
                        default:
                            Result.Error = DevicePackageError.UnknownError;
                            Update(ActivityEventState.Finish);
                            Sts = ReadBalanceFilterSettingsStatus.No;
                            iTimerCnt = 0;
                            break;
                        case "XM0000":
                            status = parts[1][0];
                            iTimerCnt = 0;
                            if (status == 'A')
                            {
                                // The flag is cleared before PrepareLotusForTareTest runs, so a
                                // second XM0000 'A' reply does not send the preparation commands
                                // twice.
                                if (doPreparationAfterUnlockXM == true)
                                {
                                    doPreparationAfterUnlockXM = false;
                                    PrepareLotusForTareTest();
                                }
                                else
                                {
                                    if (base.DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.LOTUS)
                                    {
                                        Sts = ReadBalanceFilterSettingsStatus.No;
                                    }
                                }
                            }
                            else
                            {
                                Result.Error = DevicePackageError.UnknownError;
                                Update(ActivityEventState.Finish);
                                Sts = ReadBalanceFilterSettingsStatus.No;
                            }
                            break;
                    }
                    break;

                // Reached only after an ES reply on TIG; other replies are ignored until "XP0000
                // A" arrives, which retries the definition-unit query.
                case ReadBalanceFilterSettingsStatus.Startup:
                    if (parts[0] == "XP0000" && parts[1] == "A")
                    {
                        Sts = ReadBalanceFilterSettingsStatus.FetchDefinitionUnit;
                        myInterface.Send("XP0317");
                    }
                    break;
                case ReadBalanceFilterSettingsStatus.FetchDefinitionUnit:
                    if (base.DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.TIG)
                    {
                        // An ES reply to XP0317 on TIG sends XP0000 4712 and waits in Startup
                        // before asking again.
                        if (parts[0] == "ES")
                        {
                            Sts = ReadBalanceFilterSettingsStatus.Startup;
                            myInterface.Send("XP0000 4712");
                        }
                        if (parts[0] == "XP0317")     // Definition unit
                        {
                            status = parts[1][0];
                            if (status != 'A') break;

                            // The number picks a unit symbol; for example position 1 gives "kg",
                            // while positions 20 to 22 and anything above 31 give "?". Int32.Parse
                            // throws on a non-numeric field.
                            position = Int32.Parse(parts[2]);

                            switch (position)
                            {
                                case 0:
                                    unit = "g";
                                    break;

                                case 1:
                                    unit += "kg";
                                    break;

                                case 2:
                                    unit += "t";
                                    break;

                                case 3:
                                    unit += "mg";
                                    break;

                                case 4:
                                    unit += "ug";
                                    break;

                                case 5:
                                    unit += "ct";
                                    break;

                                case 6:
                                    unit += "N";
                                    break;

                                case 7:
                                    unit += "lb";
                                    break;

                                case 8:
                                    unit += "oz";
                                    break;

                                case 9:
                                    unit += "ozt";
                                    break;

                                case 10:
                                    unit += "GN";
                                    break;

                                case 11:
                                    unit += "dwt";
                                    break;

                                case 12:
                                    unit += "mo";
                                    break;

                                case 13:
                                    unit += "msg";
                                    break;

                                case 14:
                                    unit += "tlH";
                                    break;

                                case 15:
                                    unit += "tlS";
                                    break;

                                case 16:
                                    unit += "tlT";
                                    break;

                                case 17:
                                    unit += "tcl";
                                    break;

                                case 18:
                                    unit += "tola";
                                    break;

                                case 19:
                                    unit += "baht";
                                    break;

                                case 23:
                                    unit += "";
                                    break;

                                case 24:
                                    unit += "?";
                                    break; // NT (OiML), internal

                                case 25:
                                    unit += "pcs";
                                    break;

                                case 26:
                                    unit += "stk";
                                    break;

                                case 27:
                                    unit += "pc";
                                    break;

                                case 28:
                                    unit += "pm";
                                    break;

                                case 29:
                                    unit += "celsius";
                                    break; // internal

                                case 30:
                                    unit += "C.M.";
                                    break; // internal

                                case 31:
                                    unit += "m";
                                    break; // internal NOT in specification!
                                default:
                                    unit += "?";
                                    break; // Unknown and default
                            }

                            mLaUnit_1 = unit;
                            mLaUnit_2 = unit;
                            mLaUnit_3 = unit;
                            mLaUnit_4 = unit;
                            mLaUnit_5 = unit;
                            mLaUnit_6 = unit;

							// The symbol text goes through Unit.Parse into the shared settings
							// before the capacity query.
							settings.Unit = Unit.Parse(unit);

                            Sts = ReadBalanceFilterSettingsStatus.FetchMaxCapacitiy;
                            myInterface.Send("I2");
                        }
                        break;
                    }
                    // A LOTUS I2 reply with status 'A' whose third part is, for example, "...
                    // 220.00 g" yields the unit "g" from after the last space. A value with no
                    // space leaves the state unchanged, so the reading waits.
                    if (base.DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.LOTUS)
                    {
                        switch (parts[0])
                        {
                            case "I2":		//Set invalid mText. Report maxCap
                                {
                                    status = parts[1][0];
                                    if (status != 'A') break;

                                    unit = parts[2];
                                    int pos = unit.LastIndexOf(' ');
                                    if (pos < 0) break;

                                    unit = unit.Remove(0, pos + 1);
                                    mLaUnit_1 = unit;
                                    mLaUnit_2 = unit;
                                    mLaUnit_3 = unit;
                                    mLaUnit_4 = unit;
                                    mLaUnit_5 = unit;
                                    mLaUnit_6 = unit;

                                    settings.Unit = Unit.Parse(unit);

                                    // The full third part is passed again because
                                    // ExtractMaxCapAndReadability does its own split of unit and
                                    // capacity.
                                    unit = parts[2];
                                    ExtractMaxCapAndReadability(unit);

                                    this.Sts = ReadBalanceFilterSettingsStatus.CheckWSDoorDrive;
                                    myInterface.Send("WS");
                                }
                                break;
                        }
                    }
                    break;
                // Reached only on TIG; another platform here fails the test. An I2 reply without
                // status 'A' still moves on, with capacity and readability left unset.
                case ReadBalanceFilterSettingsStatus.FetchMaxCapacitiy:
                    {
                        if (DeviceContext.BasePlatform != PRIRONOR.DevicePackage.Devices.Platforms.TIG)
                        {
                            Result.Error = DevicePackageError.UnknownError;
                            Update(ActivityEventState.Finish);
                            Sts = ReadBalanceFilterSettingsStatus.No;
                            break;
                        }
                        if (parts[0] != "I2") break;

                        status = parts[1][0];
                        if (status == 'A')
                        {
                            unit = parts[2];
                            ExtractMaxCapAndReadability(unit);
                        }

                        // The data block must be TigrisData or the cast throws. Without IsDuplo
                        // the reading stops at Sts No without sending any Message, so no
                        // FetchedValues event follows.
                        if (((TigrisData)DeviceContext.GetDataBlock()).IsDuplo())
                        {
                            Sts = ReadBalanceFilterSettingsStatus.FetchWeighingModeSelection;
                            myInterface.Send("XP0348");
                        }
                        else
                        {
                            Sts = ReadBalanceFilterSettingsStatus.No;
                        }
                    }
                    break;

                // The WS reply decides whether the door position is read: a status other than 'I'
                // gives family 10 and asks M37, and anything else skips straight to XM0010.
                case ReadBalanceFilterSettingsStatus.CheckWSDoorDrive:
                    {

                        if (base.DeviceContext.BasePlatform != PRIRONOR.DevicePackage.Devices.Platforms.LOTUS)
                        {
                            Result.Error = DevicePackageError.UnknownError;
                            Update(ActivityEventState.Finish);
                            Sts = ReadBalanceFilterSettingsStatus.No;
                            break;
                        }
                        switch (parts[0])
                        {
                            case "WS":
                                status = parts[1][0];
                                if (status != 'I')
                                {
                                    BalanceFamily = 10;
                                    Sts = ReadBalanceFilterSettingsStatus.FetchOpenDoorPosition;
                                    myInterface.Send("M37");
                                }
                                else
                                {
                                    BalanceFamily = 11;
                                    Sts = ReadBalanceFilterSettingsStatus.FetchWeighingModeSelection;
                                    myInterface.Send("XM0010");
                                }
                                break;
                            default:
                                BalanceFamily = 11;
                                Sts = ReadBalanceFilterSettingsStatus.FetchWeighingModeSelection;
                                myInterface.Send("XM0010");
                                break;
                        }
                        break;
                    }
                // Any reply moves on to XM0010. A valid M37 'A' maps 25, 50, 75 and 100 to DoorWay
                // 0 to 3, for example 75 / 25 - 1 = 2; other positions give 4.
                case ReadBalanceFilterSettingsStatus.FetchOpenDoorPosition:
                    {
                        bool doorFound = false;
                        switch (parts[0])
                        {
                            case "M37":
                                status = parts[1][0];
                                if (status == 'A')
                                {
                                    position = Int32.Parse(parts[2]);
                                    switch (position)
                                    {
                                        case 25:
                                        case 50:
                                        case 75:
                                        case 100:
                                            settings.DoorWay = position / 25 - 1;
                                            break;
                                        default:
                                            settings.DoorWay = 4;
                                            break;

                                    }
                                    hasDoor = true;
                                    doorFound = true;
                                }
                                break;
                        }
                        // With no valid door answer, DoorWay becomes -2, HideDoorway is reported
                        // and hasDoor stays false, so no door command is sent later.
                        if (!doorFound)
                        {
                            settings.DoorWay = -2;
                            Message = ReadBalanceFilterSettingsMessage.HideDoorway;
                            Update(ActivityEventState.Input);
                        }
                        Sts = ReadBalanceFilterSettingsStatus.FetchWeighingModeSelection;
                        myInterface.Send("XM0010");
                    }
                    break;
                // On TIG any reply moves on to XP0357: an 'A' stores the weighing mode, ES stores
                // mode 0, and any other reply stores nothing.
                case ReadBalanceFilterSettingsStatus.FetchWeighingModeSelection:
                    {
                        if (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.TIG)
                        {
                            switch (parts[0])
                            {
                                case "XP0348":
                                    status = parts[1][0];
                                    if (status != 'A') break;
                                    position = Int32.Parse(parts[2]);
                                    mInfo.SetWeighingMode(position);
                                    break;
                                case "ES":
                                    mInfo.SetWeighingMode(0);
                                    break;
                            }
                            Sts = ReadBalanceFilterSettingsStatus.FetchValueReleaseSelection;
                            myInterface.Send("XP0357");
                            break;
                        }
                        // On LOTUS any reply moves on to XM0011; only an XM0010 'A' reply stores
                        // the weighing mode.
                        if (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.LOTUS)
                        {
                            switch (parts[0])
                            {
                                case "XM0010":
                                    status = parts[1][0];
                                    if (status == 'A')
                                    {
                                        position = Int32.Parse(parts[2]);
                                        mInfo.SetWeighingMode(position);
                                    }
                                    break;
                            }
                            Sts = ReadBalanceFilterSettingsStatus.FetchEnvironmentSelection;
                            myInterface.Send("XM0011");
                        }
                    }
                    break;

                // Any reply moves on to XM0012; only an XM0011 'A' reply stores the environment
                // index.
                case ReadBalanceFilterSettingsStatus.FetchEnvironmentSelection:
                    {
                        switch (parts[0])
                        {
                            case "XM0011":
                                status = parts[1][0];
                                if (status == 'A')
                                {
                                    position = Int32.Parse(parts[2]);
                                    mInfo.SetEnvironment(position);
                                }
                                break;
                        }
                        Sts = ReadBalanceFilterSettingsStatus.FetchValueReleaseSelection;
                        myInterface.Send("XM0012");
                    }
                    break;

                case ReadBalanceFilterSettingsStatus.FetchValueReleaseSelection:
                    {
                        // The TIG IsDuplo branch waits for XP0357 or ES. Other replies are ignored
                        // without advancing, XP0357 with any status moves to the filter query, and
                        // ES ends the test with custom error -2.
                        if (TigrisMode && ((TigrisData)DeviceContext.GetDataBlock()).IsDuplo())
                        {
                            switch (parts[0])
                            {
                                case "XP0357":
                                    status = parts[1][0];
                                    if (status == 'A')
                                    {
                                        position = Int32.Parse(parts[2]);
                                        mInfo.SetValueRelease(position);
                                    }
                                    Sts = ReadBalanceFilterSettingsStatus.FetchFilter;
                                    myInterface.Send("XP0353");
                                    break;
                                case "ES":
                                    Result.Error = DevicePackageError.Specific;
                                    Result.CustomError = -2;
                                    Update(ActivityEventState.Finish);
                                    Sts = ReadBalanceFilterSettingsStatus.No;
                                    break;
                            }
                            break;
                        }
                        // On LOTUS any reply moves on to XM0013; only an XM0012 'A' reply stores
                        // the value-release index.
                        if (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.LOTUS)
                        {
                            switch (parts[0])
                            {
                                case "XM0012":
                                    status = parts[1][0];
                                    if (status == 'A')
                                    {
                                        position = Int32.Parse(parts[2]);
                                        mInfo.SetValueRelease(position);
                                    }
                                    break;
                            }
                            Sts = ReadBalanceFilterSettingsStatus.FetchAutoZeroSelection;
                            myInterface.Send("XM0013");
                        }
                    }
                    break;

                // Any reply moves on to XM1006. An XM0013 'A' reply takes the auto-zero index from
                // the fifth part, parts[4], for example 2 from "XM0013 A a b 2".
                case ReadBalanceFilterSettingsStatus.FetchAutoZeroSelection:
                    {
                        switch (parts[0])
                        {
                            case "XM0013":
                                status = parts[1][0];
                                if (status == 'A')
                                {
                                    position = Int32.Parse(parts[4]);
                                    mInfo.SetAutoZero(position);
                                }
                                break;
                            default: break;
                        }
                        Sts = ReadBalanceFilterSettingsStatus.FetchFilter;
                        myInterface.Send("XM1006");
                    }
                    break;

                //
                // Filter config
                //
                case ReadBalanceFilterSettingsStatus.FetchFilter:
                    {
                        // Replies from other commands, and statuses other than 'A' or 'B', are
                        // ignored without changing state, so the reading keeps waiting for the
                        // filter answer.
                        if (parts[0] != "XP0353" && parts[0] != "XM1006") break; // Check correct funkction

                        // Continue test
                        status = parts[1][0];
                        if (status != 'B' && status != 'A') break;

                        switch (parts[0])
                        {
                            case "XP0353":
                                // Each XP0353 reply names one field: 0 weighing mode, 1
                                // environment, 2 auto zero. Only field 2, with status 'A' or 'B',
                                // reports SetupFilters and moves on to SIU.
                                position = Int32.Parse(parts[2]);
                                switch (position)
                                {
                                    case 0:		//gwm
                                        index = Int32.Parse(parts[3]);
                                        mInfo.SetWeighingMode(index);
                                        break;
                                    case 1:		//setting
                                        index = Int32.Parse(parts[3]);
                                        mInfo.SetEnvironment(index);
                                        break;
                                    case 2:		//Auto zero
                                        index = Int32.Parse(parts[3]);
                                        mInfo.SetAutoZero(index);

                                        Message = ReadBalanceFilterSettingsMessage.SetupFilters;
                                        Update(ActivityEventState.Input);

                                        Sts = ReadBalanceFilterSettingsStatus.FetchResolution;
                                        myInterface.Send("SIU");
                                        break;
                                }
                                break;
                            // XM1006 can answer with several 'B' rows and a final 'A' row. Each
                            // row passes its three numbers to FillFilters, and only the 'A' row
                            // reports SetupFilters and moves on to SIU.
                            case "XM1006":
                                if (status == 'B')
                                {
                                    mInfo.FillFilters(Int32.Parse(parts[2]),
                                        Int32.Parse(parts[3]), Int32.Parse(parts[4]));
                                }
                                if (status != 'A') break;

                                mInfo.FillFilters(Int32.Parse(parts[2]),
                                    Int32.Parse(parts[3]), Int32.Parse(parts[4]));

                                Message = ReadBalanceFilterSettingsMessage.SetupFilters;
								Update(ActivityEventState.Input);

                                Sts = ReadBalanceFilterSettingsStatus.FetchResolution;
                                myInterface.Send("SIU");
                                break;

                            default: break;
                        }
                    }
                    break;

                case ReadBalanceFilterSettingsStatus.FetchResolution:
                    {
                        // The status of the S reply is not checked; its third and fourth parts are
                        // joined with a space for Weight.Parse, and the resulting Precision
                        // becomes iNKS.
                        if (parts[0] != "S") break;

                        status = parts[1][0];
                        mantissa = parts[2];
                        exponent = parts[3];
                        weight = Weight.Parse(mantissa + " " + exponent);

                        iNKS = weight.Precision;

                        // Both platforms move to FetchParams, with XP0351 on TIG and XM1004 on
                        // LOTUS.
                        if (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.TIG)
                        {
                            Sts = ReadBalanceFilterSettingsStatus.FetchParams;
                            myInterface.Send("XP0351");
                        }
                        if (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.LOTUS)
                        {
                            Sts = ReadBalanceFilterSettingsStatus.FetchParams;
                            myInterface.Send("XM1004");
                        }
                    }
                    break;

                case ReadBalanceFilterSettingsStatus.FetchParams:
                    {
                        if (parts[0] != "XP0351" && parts[0] != "XM1004") break; // Check correct function

                        // The TIG reply has a single readability field and always fills method
                        // slot 1 with an empty method name.
                        if (parts[0] == "XP0351")
                        {
							status = parts[1][0];
							param = 1;
							readability = parts[2];
							unit = string.Empty;
                        }
                        // The LOTUS reply carries its own slot number 1 to 3, the method name and
                        // the readability text.
                        if (parts[0] == "XM1004")
                        {
							status = parts[1][0];
							param = Int32.Parse(parts[2]);
							unit = parts[3];
							readability = parts[4];
                        }
                            
                        int sdFlag = 0;
                        int sdIndex = 0;

                        string sdString = string.Empty;
                        // Example: "1, 0.5 %" gives sdFlag 1, text "0.5 %" after the comma and
                        // leading spaces, and mStringResult from the leading run of '-', '.' and
                        // digit characters as Utilities.SpanInluding returns it. Without a comma,
                        // IndexOf returns -1, Remove(0, 0) removes nothing, and the text keeps its
                        // first character.
                        if (readability.Length > 0)
                        {
                            try
                            {
                                sdString = readability.Substring(0, 1);
                                sdFlag = Int32.Parse(sdString);
                                sdIndex = readability.IndexOf(',');
                                readability = readability.Remove(0, sdIndex + 1);
                                readability = readability.TrimStart(' ');
                                mStringResult = Utilities.SpanInluding(readability, "-.0123456789");
                            }
                            catch (Exception)
                            {
                                sdFlag = 0;
                                readability = string.Empty;
                                mStringResult = string.Empty;
                            }
                        }
                        else
                        {
                            mStringResult = string.Empty;
                        }

                        // Set if OK
                        if (status != 'B' && status != 'A') break;

                        // Slot numbers outside 1 to 3 store nothing, yet an 'A' row with such a
                        // number still moves on to the values query.
                        switch (param)
                        {
                            case 1:
                                mInfo.mMethodeName1 = unit;
                                mInfo.mParams1 = readability;
                                mInfo.mSDF1 = sdFlag;
                                mInfo.mRelErr1 = mStringResult;
                                break;
                            case 2:
                                mInfo.mMethodeName2 = unit;
                                mInfo.mParams2 = readability;
                                mInfo.mSDF2 = sdFlag;
                                mInfo.mRelErr2 = mStringResult;
                                break;
                            case 3:
                                mInfo.mMethodeName3 = unit;
                                mInfo.mParams3 = readability;
                                mInfo.mSDF3 = sdFlag;
                                mInfo.mRelErr3 = mStringResult;
                                break;
                        }

                        // 'B' rows store one slot each and wait for more rows; only the final 'A'
                        // row asks for the tare values.
                        if (status != 'A') break;
                        //
                        // Result
                        //
                        if (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.TIG)
                        {
                            Sts = ReadBalanceFilterSettingsStatus.FetchValues;
                            myInterface.Send("XP0349");
                        }
                        if (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.LOTUS)
                        {
                            Sts = ReadBalanceFilterSettingsStatus.FetchValues;
                            myInterface.Send("XM1005");
                        }
                    }
                    break;

                case ReadBalanceFilterSettingsStatus.FetchValues:
                    {
                        if (parts[0] != "XP0349" && parts[0] != "XM1005") break; // Check correct function

                        // XP0349 always fills method 1, whereas XM1005 carries the method number
                        // and the index 0 to 2; float.Parse with Utilities.NumberFormat throws on
                        // text it cannot read.
                        if (parts[0] == "XP0349")
                        {
							status = parts[1][0];
							index = Int32.Parse(parts[2]);
							mTareValue = float.Parse(parts[3], Utilities.NumberFormat);
							mTareMinWeight = float.Parse(parts[4], Utilities.NumberFormat);
							param = 1;
                        }
                        if (parts[0] == "XM1005")
                        {
							status = parts[1][0];
							param = Int32.Parse(parts[2]);
							index = Int32.Parse(parts[3]);       // index 0 - 2
							mTareValue = float.Parse(parts[4], Utilities.NumberFormat);
							mTareMinWeight = float.Parse(parts[5], Utilities.NumberFormat);
                        }

                        // A value of exactly 0 becomes an empty string, and the copy step below
                        // skips it. A non-zero value such as 12.5 with iNKS 2 is formatted by
                        // Statistics.Format with 3 as the digit argument.
                        if (mTareValue == 0)
                        {
                            mStringResult = string.Empty;
                        }
                        else
                        {
							mStringResult = Statistics.Format(mTareValue, iNKS + 1);
                        }

                        if (mTareMinWeight == 0)
                        {
                            readability = string.Empty;
                        }
                        else
                        {
                            readability = Statistics.Format(mTareMinWeight, iNKS + 1);
                        }

                        if (status == 'B' || status == 'A')
                        {
                            // The method number and index pick one of nine tare and minimum-weight
                            // pairs; combinations outside 1 to 3 and 0 to 2 are dropped.
                            switch (param)
                            {
                                case 1:
                                    switch (index)
                                    {
                                        case 0:
                                            mInfo.mTare11 = mStringResult;
                                            mInfo.mMinWeight11 = readability;
                                            break;
                                        case 1:
                                            mInfo.mTare12 = mStringResult;
                                            mInfo.mMinWeight12 = readability;
                                            break;
                                        case 2:
                                            mInfo.mTare13 = mStringResult;
                                            mInfo.mMinWeight13 = readability;
                                            break;
                                    }
                                    break;

                                case 2:
                                    switch (index)
                                    {
                                        case 0:
                                            mInfo.mTare21 = mStringResult;
                                            mInfo.mMinWeight21 = readability;
                                            break;
                                        case 1:
                                            mInfo.mTare22 = mStringResult;
                                            mInfo.mMinWeight22 = readability;
                                            break;
                                        case 2:
                                            mInfo.mTare23 = mStringResult;
                                            mInfo.mMinWeight23 = readability;
                                            break;
                                    }
                                    break;

                                case 3:
                                    switch (index)
                                    {
                                        case 0:
                                            mInfo.mTare31 = mStringResult;
                                            mInfo.mMinWeight31 = readability;
                                            break;
                                        case 1:
                                            mInfo.mTare32 = mStringResult;
                                            mInfo.mMinWeight32 = readability;
                                            break;
                                        case 2:
                                            mInfo.mTare33 = mStringResult;
                                            mInfo.mMinWeight33 = readability;
                                            break;
                                    }
                                    break;
                            }
                            // The 'A' row ends the reading: Sts becomes No, and the non-empty
                            // results returned by mInfo's getters are parsed back into the
                            // settings together with the method name before FetchedValues is
                            // reported.
                            if (status == 'A')
                            {
                                Sts = ReadBalanceFilterSettingsStatus.No;
                                // An empty getter result leaves the matching settings value
                                // unchanged, so zero values from the device do not overwrite
                                // settings.
                                if (mInfo.GetTare1().Length > 0)
                                {
                                    settings.TareValue1 = float.Parse(mInfo.GetTare1(), Utilities.NumberFormat);
                                }
                                if (mInfo.GetTare2().Length > 0)
                                {
                                    settings.TareValue2 = float.Parse(mInfo.GetTare2(), Utilities.NumberFormat);
                                }
                                if (mInfo.GetTare3().Length > 0)
                                {
                                    settings.TareValue3 = float.Parse(mInfo.GetTare3(), Utilities.NumberFormat);
                                }
                                if (mInfo.GetMinWeight1().Length > 0)
                                {
                                    settings.MinWeighValue1 = float.Parse(mInfo.GetMinWeight1(), Utilities.NumberFormat);
                                }
                                if (mInfo.GetMinWeight2().Length > 0)
                                {
                                    settings.MinWeighValue2 = float.Parse(mInfo.GetMinWeight2(), Utilities.NumberFormat);
                                }
                                if (mInfo.GetMinWeight3().Length > 0)
                                {
                                    settings.MinWeighValue3 = float.Parse(mInfo.GetMinWeight3(), Utilities.NumberFormat);
                                }
                                settings.MethodName = mInfo.GetMethodName();

                                Message = ReadBalanceFilterSettingsMessage.FetchedValues;
                                Update(ActivityEventState.Input);
                            }
                        }
                    }
                    break;

                // These states ignore every reply, so the object stays idle until Init or
                // OnSettingsLocked sets a new state.
                case ReadBalanceFilterSettingsStatus.No:
                    break;

                case ReadBalanceFilterSettingsStatus.FirstTimeActive:
                    break;

                case ReadBalanceFilterSettingsStatus.FetchFilterEx:
                    break;
            }
        }
        /// <summary>
        /// Worked example for "ABC 220.00 g": the last token "g" is the unit and the token before
        /// it, "220.00", is the capacity, giving "220.00 g". Decimal point at index 3 with length 6
        /// leaves 2 decimals, so readability is "0.01 g". With fewer than three tokens it returns
        /// without changing either field.
        /// </summary>
        private void ExtractMaxCapAndReadability(string answerI2)
        {
            string mStringResultWithUnit = answerI2;
            int pos = mStringResultWithUnit.LastIndexOf(' ');
            if (pos < 0) return;

            string unit = mStringResultWithUnit;
            unit = unit.Remove(0, pos + 1);

            mStringResultWithUnit = mStringResultWithUnit.Substring(0, pos);
            pos = mStringResultWithUnit.LastIndexOf(' ');
            if (pos < 0) return;

            mStringResultWithUnit = mStringResultWithUnit.Remove(0, pos + 1);
            mMaxCapacity = mStringResultWithUnit;
            mMaxCapacity += " ";
            mMaxCapacity += unit;

            int length = mStringResultWithUnit.Length;

            string readability = mStringResultWithUnit;
            
            // A decimal comma is accepted like a point; with no separator the readability is "1 "
            // plus the unit, for example "1 g".
            int dpPos = readability.IndexOfAny(new char[] { '.', ',' });
            if (dpPos >= 0)
            {
                // The loop appends len - 1 zeros before the final '1', so the 1 falls on the
                // capacity's last decimal place; one decimal gives "0.1".
                readability = "0.";
                int len = length - dpPos - 1;
                while (len-- > 1) readability += "0";
                readability += "1 ";
            }
            else
            {
                readability = "1 ";
            }
            readability += unit;
            mReadabilityUnit = readability;
        }

        /// <summary>
        /// Called for a SettingsLock input. It writes the preparation commands (TIG at once, LOTUS
        /// after the unlock reply), moves to SwitchToUserMode with a 5000 ms timer and, if needed,
        /// schedules the serial-parameter restore. It always returns true.
        /// </summary>
        private bool OnSettingsLocked()
        {
			//Try unlocking it
            if (TigrisMode)
            {
                // On TIG all preparation commands are sent here directly, before the service
                // communication is left.
                PrepareTigrisForTareTest();
            }
            else
            {
                // On other platforms the unlock command goes out first and
                // doPreparationAfterUnlockXM defers the LOTUS preparation until an XM0000 'A'
                // reply arrives in UnlockXM.
                Sts = ReadBalanceFilterSettingsStatus.UnlockXM;
                myInterface.Send("XM0000 4713");
                doPreparationAfterUnlockXM = true;
            }
            //
            // Should switch to user mode
            //

            Sts = ReadBalanceFilterSettingsStatus.SwitchToUserMode;

            // The state is SwitchToUserMode from here on, so the following replies are read by
            // that branch of the receive handler.
            if (TigrisMode)
            {
                myInterface.Send("XP0600 0");      // Switch out from serv. func. communication
                timeout.StartTimeout(5000);
            }
            else
            {
                // XP0600 0 is sent when the device manager reports service mode, XM0014 otherwise;
                // both paths start the same 5000 ms timer whose expiries Timeout_Timeout counts.
                if (DeviceManager.Instance.ServiceModeStatus)
                {
                    myInterface.Send("XP0600 0");      // Switch out from serv. func. communication
                }
                else
                {
                    myInterface.Send("XM0014");
                }
                timeout.StartTimeout(5000);
            }

            if (SerialInterface.SavedParams != null)
            {
                // Restoring happens only if at least one of baud rate, data bits, parity, stop
                // bits or handshake differs from the saved parameters.
                var si = ((SerialInterface)DeviceContext.Interface);
                // Only change if new params are different
                if (SerialInterface.SavedParams.BaudRate != si.SerialParams.BaudRate ||
                    SerialInterface.SavedParams.DataBits != si.SerialParams.DataBits ||
                    SerialInterface.SavedParams.Parity != si.SerialParams.Parity ||
                    SerialInterface.SavedParams.StopBits != si.SerialParams.StopBits ||
                    SerialInterface.SavedParams.HandShake != si.SerialParams.HandShake)
                {
                    // The parameters are switched 100 ms later by
                    // SwitchSerialParamsTimeoutEventHandler rather than immediately, after the
                    // command above has been handed to the interface.
                    timeToSwitchSerialParams = Timeout.CreateTimeout(100, "serial-params");
                    timeToSwitchSerialParams.TimeoutHandler +=
                        new TimeoutEventHandler(SwitchSerialParamsTimeoutEventHandler);
                    timeToSwitchSerialParams.StartTimeout();
                }
            }

            // Set after the commands so that, until a deciding reply clears it, unexpected replies
            // in SwitchToUserMode are ignored instead of failing the test.
            waitingForUserMOdeRestart = true;

            Message = ReadBalanceFilterSettingsMessage.StartSwitchMode;
            Update(ActivityEventState.Input);
            
            return true;
        }


        /// <summary>
        /// Sends the TIG default set one command after another without waiting for replies: three
        /// XP0353 fields, value release, the three-number XP0350 command, an empty XP0351 text and
        /// three zeroed XP0349 tare slots.
        /// </summary>
        private void PrepareTigrisForTareTest()
        {
            // XP0353 p1 p2 p3: 1 Field ==> WeighingMode 0 g / 1 g 
            //
            // XP0353 p1 p2 p3: 2 Field ==> Environment 0 Normal / 1 Dirty
            //
            // XP0353 p1 p2 p3: 3 Field ==> AutoZero 0 Normal / 1 Aggressive / 2 Off
            //
            // XP0357 p1 p2 p3: 1 Field ==> WeighingMode 0 g / 1 g 
            //
            // XP0357 p1 p2 p3: 2 Field ==> ValueRelease 0 Normal / 1 Fast / 2 Super
            //
            // XP0357 p1 p2 p3: 3 Field ==> AutoZero 0 Normal / 1 Aggressive / 2 Off

            string message = "XP0353";
            // Each XP0353 command is the field index plus the settings value, for example
            // WeighingMode 1 gives "XP0353 0 1", Environment 0 gives "XP0353 1 0", and AutoZero 2
            // gives "XP0353 2 2".
            string tmpParams = " 0";
            string sendString = string.Format(" {0}", settings.WeighingMode);
            tmpParams += sendString;
            sendString = String.Format("{0}{1}", message, tmpParams);
            myInterface.Send(sendString);

            tmpParams = " 1";
            sendString = string.Format(" {0}", settings.Environment);
            tmpParams += sendString;
            sendString = string.Format("{0}{1}", message, tmpParams);
            myInterface.Send(sendString);

            tmpParams = " 2";
            sendString = string.Format(" {0}", settings.AutoZero);
            tmpParams += sendString;
            sendString = string.Format("{0}{1}", message, tmpParams);
            myInterface.Send(sendString);

            // XP0357 is sent with the value-release number only, without a field index, for
            // example "XP0357 1".
            message = "XP0357";
            sendString = string.Format(" {0}", settings.ValueRelease);
            tmpParams = sendString;
            sendString = string.Format("{0}{1}", message, tmpParams);
            myInterface.Send(sendString);

            sendString = string.Format(MINW_TIGRIS_EXPDATE_SET_COMMAND, 1, 1, 2000);
            myInterface.Send(sendString);

            myInterface.Send("XP0351 \"\"");

            // XP0349 p1 p2 p3 p4
            for (int i = 0; i < MINW_TARA_NUM; i++)
            {
                // Produces "XP0349 0 0.000000 0.000000" up to index 2, clearing tare and minimum
                // weight of every slot.
                myInterface.Send(string.Format("XP0349 {0} 0.000000 0.000000", i));
            }
        }

        /// <summary>
        /// Sends the LOTUS default set for method mMethod + 1 without waiting for replies: four
        /// XM1006 fields, the door way if a door was found, XM1007, a placeholder method name with
        /// XM1004 and three zeroed XM1005 slots.
        /// </summary>
        private void PrepareLotusForTareTest()
        {
            // XM1006 p1 p2 p3:1 Field ==> Method 1 - 3
            // XM1006 p1 p2 p3:2 Field ==> WeighingMode 0 g / 1 g 
            //
            // XM1006 p1 p2 p3:3 Field ==> Environment 0 Normal / 1 Dirty
            //
            // XM1006 p1 p2 p3:4 Field ==> AutoZero 0 Normal / 1 Aggressive / 2 Off
            //
            // XM1006 p1 p2 p3:5 Field ==> ValueRelease 0 Normal / 1 Fast / 2 Super

            string message = string.Empty;
            string fieldTxt = string.Empty;
            string sendString = string.Empty;

            message = "XM1006";
            fieldTxt = "0";
            sendString = string.Format(" {0}", settings.WeighingMode);
            fieldTxt += sendString;
            // Example with mMethod 0 and WeighingMode 1: "XM1006 1 0 1". Fields 1, 2 and 3 carry
            // Environment, ValueRelease and AutoZero in that order.
            sendString = string.Format("{0} {1} {2}", message, mMethod + 1, fieldTxt);
            myInterface.Send(sendString);

            fieldTxt = "1";
            sendString = string.Format(" {0}", settings.Environment);
            fieldTxt += sendString;
            sendString = string.Format("{0} {1} {2}", message, mMethod + 1, fieldTxt);
            myInterface.Send(sendString);

            fieldTxt = "2";
            sendString = string.Format(" {0}", settings.ValueRelease);
            fieldTxt += sendString;
            sendString = string.Format("{0} {1} {2}", message, mMethod + 1, fieldTxt);
            myInterface.Send(sendString);

            fieldTxt = "3";
            sendString = string.Format(" {0}", settings.AutoZero);
            fieldTxt += sendString;
            sendString = string.Format("{0} {1} {2}", message, mMethod + 1, fieldTxt);
            myInterface.Send(sendString);

            //
            // Add door setting
            //
            if (hasDoor == true)
            {
                // DoorWay was set from the M37 reading, 0 to 3 or 4, and may have been changed
                // through settings since; it is only sent when hasDoor is true.
                message = "M37";
                sendString = string.Format("{0} {1}", message, settings.DoorWay);
                myInterface.Send(sendString);
            }

            sendString = string.Format("XM1007 {0} {1} {2}", 1, 1, 2000);
            myInterface.Send(sendString);

            // XM1004 p1 p2 p3:
            sendString = string.Format("XM1004 {0} \"----\" \"\"", mMethod + 1);
            // Resets the method name of the chosen method to "----" with an empty readability
            // text.
            myInterface.Send(sendString);

            for (int i = 0; i < MINW_TARA_NUM; i++)
            {
                // Example with mMethod 1: "XM1005 2 0 0.000000 0.000000" and likewise for indexes
                // 1 and 2.
                sendString = string.Format("XM1005 {0} {1} {2} {3}", mMethod + 1, i, "0.000000", "0.000000");
                myInterface.Send(sendString);
            }
        }

        /// <summary>
        /// doPreparationAfterUnlockXM marks a LOTUS preparation pending until the next XM0000 'A'
        /// reply. waitingForUserMOdeRestart is true between OnSettingsLocked and a deciding reply
        /// in SwitchToUserMode.
        /// </summary>
        private bool doPreparationAfterUnlockXM;
        private bool waitingForUserMOdeRestart;
        private SerialInterface myInterface;
        private MinWeighSettings settings;
		private MinWeighInfo mInfo;
		/// <summary>
		/// Counts timer expiries on non-TIG platforms; it is reset by the LOTUS I4 reply, by XM0000
		/// replies and on the final timeout.
		/// </summary>
		private int iTimerCnt;

		/// <summary>
		/// Stops its timer so it fires once, then on LOTUS applies the saved serial parameters
		/// without closing the port; on other platforms it only stops the timer.
		/// </summary>
		private void SwitchSerialParamsTimeoutEventHandler(object sender, TimeoutEventArgs e)
        {
            timeToSwitchSerialParams.StopTimeOut();

            if (DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.LOTUS)
            {
                // Starts from a copy of the current parameters so any setting not listed keeps its
                // value, then overwrites the five saved ones.
                var parameters = new SerialInterfaceParams(((SerialInterface)DeviceContext.Interface).SerialParams);
                parameters.BaudRate = SerialInterface.SavedParams.BaudRate;
                parameters.DataBits = SerialInterface.SavedParams.DataBits;
                parameters.Parity = SerialInterface.SavedParams.Parity;
                parameters.HandShake = SerialInterface.SavedParams.HandShake;
                parameters.StopBits = SerialInterface.SavedParams.StopBits;
                ((SerialInterface)DeviceContext.Interface).SetParamsWithoutClosing((parameters));
            }
        }
    }
}
