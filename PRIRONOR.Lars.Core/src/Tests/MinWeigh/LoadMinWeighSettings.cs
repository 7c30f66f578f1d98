/*
 * Reads the minimum-weighing configuration from a connected balance over its serial interface, and
 * on request writes chosen settings back before a tare test. The first Execute hooks
 * Interface_StringReceived and a 2 s watchdog, stores the MinWeighSettings and MinWeighInfo
 * objects and, unless told to wait, calls Init, which sends the first query. From then on each
 * received line is handled according to Sts: the handler parses the answer, fills settings and
 * mInfo, sets the next state and sends the next command, until a FetchedValues info update or an
 * error with Finished. The chain goes through display unit, capacity, door, weighing mode,
 * environment, value release, auto zero, filters, resolution, method parameters and stored tare
 * and minimum-weight values, with different commands per platform. A later Restart with
 * SettingsLock sends the preparation sequence, after an unlock step on non-Tigris balances, and
 * End must be called to detach the handler and the timers.
 */
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Tigris;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using System;
using System.Collections.Generic;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// A test activity built on TestWithDoorControl; WaitingForDoorAck, Result, Update and
    /// DeviceContext used throughout come from that base chain.
    /// </summary>
    public class LoadMinWeighSettings : TestWithDoorControl
    {
        /// <summary>
        /// Format string with three placeholders, filled only in PrepareTigrisForTareTest with the
        /// values 1, 1 and 2000.
        /// </summary>
        private const string MINW_TIGRIS_EXPDATE_SET_COMMAND = "XP0350 {0} {1} {2}";
        /// <summary>
        /// Number of tare slots; both preparation methods loop over indices 0, 1 and 2 with it, the
        /// same slot indices FetchValues reads back.
        /// </summary>
        private const int MINW_TARA_NUM = 3;

        /// <summary>
        /// Balance type and serial number, filled by Init on Tigris and Lotus; on other platforms
        /// they stay null.
        /// </summary>
        private string mEdStrBalance = null;
        private string mEdStrSNR = null;
        /// <summary>
        /// Bridge type and number are read only on Lotus, and only when their data items have the
        /// Answered status; otherwise they keep their earlier value.
        /// </summary>
        protected string mEdStrBridgeType;
        protected string mEdStrBridgeSNR;
        /// <summary>
        /// Terminal type and number, read on Lotus only.
        /// </summary>
        private string mEdStrTermType;
        private string mEdStrTermSNR;

        /// <summary>
        /// Each of the six unit strings gets the same unit text from the SIU answer in
        /// FetchDefinitionUnit.
        /// </summary>
        private string mLaUnit_1 = null;
        private string mLaUnit_2 = null;
        private string mLaUnit_3 = null;
        private string mLaUnit_4 = null;
        private string mLaUnit_5 = null;
        private string mLaUnit_6 = null;
        /// <summary>
        /// Capacity text as "value unit", built by ExtractMaxCapAndReadability; it stays null until
        /// an I2 answer with code 'A' and at least two spaces arrives.
        /// </summary>
        private string mMaxCapacity = null;
        /// <summary>
        /// Readability text as "0.0001 g"-style value plus unit, built together with mMaxCapacity.
        /// </summary>
        private string mReadabilityUnit = null;

        /// <summary>
        /// Number of decimals of the weight reading, set in FetchResolution; FetchValues formats
        /// stored values with one decimal more.
        /// </summary>
        private int iNKS;

        /// <summary>
        /// Zero-based method index set by Execute; the Lotus preparation addresses method mMethod +
        /// 1.
        /// </summary>
        private int mMethod = 0;

        /// <summary>
        /// Set to true only when the M37 answer reports a door position; it decides whether
        /// PrepareLotusForTareTest sends M37.
        /// </summary>
        private bool hasDoor = false;

        /// <summary>
        /// 2 s watchdog created in the first Execute and started by Init.
        /// </summary>
        private Timeout timeout;
        /// <summary>
        /// One-shot 100 ms timer created by OnSettingsLocked when the port parameters differ from
        /// the saved ones.
        /// </summary>
        private Timeout timeToSwitchSerialParams;
        /// <summary>
        /// One-shot 1 s delay before Init after an Execute call; it is null whenever no delay is
        /// pending.
        /// </summary>
        private Timeout initTimeout = null;

        /// <summary>
        /// True only after Init on Lotus found one of the two LCDID strings it checks; it shortens
        /// the fetch chain straight to the filters.
        /// </summary>
        public bool MarcoPoloPlusMode { get { return isMarcoPoloPlus; } }
        /// <summary>
        /// Set in the first Execute from the base platform; OnSettingsLocked and
        /// FetchValueReleaseSelection branch on it.
        /// </summary>
        public bool TigrisMode { get; set; }


        /// <summary>
        /// Refreshed by Init on Lotus only; OEM devices are queried with SI instead of SIU.
        /// </summary>
        public bool IsOEMDevice { get { return isOEMDevice; } }


        /// <summary>
        /// Set by OnSettingsLocked before XM0000 is sent and cleared by the UnlockXM handler, so
        /// one unlock answer leads to one preparation run.
        /// </summary>
        private bool doPreparationAfterUnlockXM = false;

        private bool isMarcoPoloPlus = false;

        private bool isOEMDevice = false;

        /// <summary>
        /// X5
        /// </summary>
        public int Resolution
        {
            // 0 until the FetchResolution state has handled an S answer.
            get { return iNKS; }
        }

        /// <summary>
        /// Set in CheckWSDoorDrive to 10, 11 or 12, the values of XS_XP_Analytical, XS_XP_Precision
        /// and Marco_Polo_Plus in the BalanceFamily enum; it stays 0 on other paths.
        /// </summary>
        public int BalanceFamily { get; set; }

        /// <summary>
        /// X3
        /// </summary>
        public string MaxCapacity
        {
            // Null until a usable I2 answer has been parsed.
            get { return mMaxCapacity; }
        }

        /// <summary>
        /// X4
        /// </summary>
        public string ReadabilityUnit
        {
            // Null until a usable I2 answer has been parsed.
            get { return mReadabilityUnit; }
        }

        public int MethodIndex
        {
            // Zero-based, as passed in the Execute call.
            get { return mMethod; }
        }


        /// <summary>
        /// Tells listeners of an ActivityInfo update what happened: HideDoorway, SetupFilters or
        /// FetchedValues.
        /// </summary>
        public LoadMinWeighSettingsMessage Message { get; set; }

        /// <summary>
        /// The balance type read by Init; null before Init or on platforms other than Tigris and
        /// Lotus.
        /// </summary>
        public string BalanceType { get { return mEdStrBalance; } }

        /// <summary>
        /// On Lotus this ends up as the terminal EEPROM ID, not the placeholder "---" first
        /// assigned.
        /// </summary>
        public string BalanceSerialNumber { get { return mEdStrSNR; } }

        /// <summary>
        /// Read on Lotus only.
        /// </summary>
        public string BridgeType { get { return mEdStrBridgeType; } }

        /// <summary>
        /// Read on Lotus only.
        /// </summary>
        public string BridgeSNR { get { return mEdStrBridgeSNR; } }


        /// <summary>
        /// Read on Lotus only.
        /// </summary>
        public string TerminalType { get { return mEdStrTermType; } }

        /// <summary>
        /// Read on Lotus only.
        /// </summary>
        public string TerminalSNR { get { return mEdStrTermSNR; } }


        /// <summary>
        /// Set to true by Init on Lotus; other platforms leave it as it was.
        /// </summary>
        public bool XSXJMode { get; set; }

        private bool waitingForUserMOdeRestart = false;


        /// <summary>
        /// Current step of the query chain; the receive handler switches on it and the watchdog
        /// stops acting once it is No.
        /// </summary>
        public LoadMinWeighSettingsStatus Sts { get; set; }

        /// <summary>
        /// Serial port used for every command and answer of this activity; taken from DeviceManager
        /// in the constructor.
        /// </summary>
        protected SerialInterface myInterface;

        /// <summary>
        /// The settings object passed in by the caller; this activity writes the fetched unit,
        /// door, tare and minimum-weight values into it.
        /// </summary>
        protected MinWeighSettings settings = null;
        /// <summary>
        /// Caller-supplied holder for the per-method and per-slot strings collected during the
        /// fetch.
        /// </summary>
        protected MinWeighInfo mInfo = null;

        /// <summary>
        /// The same object that was passed in, exposed after it has been filled.
        /// </summary>
        public MinWeighInfo MinWeighInfo { get { return mInfo; } }


        /// <summary>
        /// The base constructor runs first; Result is then pointed at this object so listeners
        /// reach the activity and its properties through the result.
        /// </summary>
        public LoadMinWeighSettings()
            : base()
        {
            // Listeners read the fetched properties through Result.Data.
            Result.Data = this;
            doPreparationAfterUnlockXM = false;
            // The cast throws InvalidCastException if the current interface is not a
            // SerialInterface.
            myInterface = (SerialInterface)DeviceManager.Instance.Interface;
        }

        /// <summary>
        /// Unhooks the receive handler and timers so that no answer or tick reaches this object
        /// after the activity has ended.
        /// </summary>
        public override void End()
        {
            // settings is dereferenced without a null check, so End expects the first Execute to
            // have run.
            settings.NotifyOnPropertyChanged = false;
            // Detached first so that no late answer reaches the state machine while the timers are
            // torn down.
            myInterface.StringReceived -= Interface_StringReceived;
            if (timeout != null)
            {
                // The handler is removed before DeleteTimeout so a tick racing the deletion does
                // not call back into this object.
                timeout.TimeoutHandler -= Timeout_Timeout;
                timeout.DeleteTimeout();
            }

            if (timeToSwitchSerialParams != null)
            {
                // The port-parameter timer is detached the same way; a pending switch is dropped.
                timeToSwitchSerialParams.TimeoutHandler -= SwitchSerialParamsTimeoutEventHandler;
                timeToSwitchSerialParams.DeleteTimeout();
            }

            if (initTimeout != null)
            {
                // The delayed Init is cancelled here, and the field is cleared like OnInitTimeout
                // does.
                initTimeout.TimeoutHandler -= OnInitTimeout;
                initTimeout.DeleteTimeout();
                initTimeout = null;
            }

            // base.End runs last, after every handler of this class is detached.
            base.End();
        }

        /// <summary>
        /// Ticks since the last answer or since Init; both reset it to 0.
        /// </summary>
        private int iTimerCnt = 0;
        /// <summary>
        /// Init starts the timer with the fetch; once the fetch or the activity is over it stays
        /// stopped. On Tigris the timer only serves the switch-to-user-mode step. On other platforms
        /// every 2 s tick counts; at the fifth tick I4 is sent once as a probe, and after ten ticks
        /// (about 20 s) with no answer the activity ends with ActivityNoAnswerReceived.
        /// </summary>
        private void Timeout_Timeout(object sender, TimeoutEventArgs e)
        {
            // Stopped at once; only the non-Tigris branch below starts it again, so on Tigris each
            // start gives at most one tick.
            timeout.StopTimeOut();
            // Once the chain is done or the activity has finished, the watchdog stays stopped.
            if (Sts == LoadMinWeighSettingsStatus.No || Result.State == ActivityEventState.Finished)
            {
                return;
            }

            // On Tigris the tick never ends the activity; it only sends XP0600 0 while waiting to
            // switch to user mode.
            if (DeviceContext.BasePlatform == Platforms.Tigris)
            {
                if (Sts == LoadMinWeighSettingsStatus.SwitchToUserMode)
                {
                    myInterface.Send("XP0600 0");
                }
            }
            else
            {
                // Traced from 0: each tick below the limit adds one, so the tick that finds 5 (the
                // sixth since the last answer) sends I4, and the tick that finds 10 (the eleventh)
                // ends the activity.
                if (iTimerCnt >= 10)
                {
                    // Reset so a later Init starts counting afresh.
                    iTimerCnt = 0;
                    // With state No, later answers fall into the empty No case and further ticks
                    // return early.
                    Sts = LoadMinWeighSettingsStatus.No;
                    // The error is set before Update so listeners of the Finished event see it.
                    Result.Error = DevicePackageError.ActivityNoAnswerReceived;
                    Update(ActivityEventState.Finished);
                }
                else
                {
                    if (iTimerCnt == 5)
                    {
                        // The probe is sent only on that one tick; later ticks just count.
                        myInterface.Send("I4");
                        iTimerCnt++;
                    }
                    else
                    {
                        iTimerCnt++;
                    }

                    // Restarted only below the limit, so the timer stays stopped after the
                    // activity ends.
                    timeout.StartTimeout();
                }
            }
        }

        /// <summary>
        /// The first call takes (settings, info[, flag]) and starts the fetch unless a third
        /// argument is given. Later calls take a function code: Restart with SettingsLock or
        /// Restart, or Execute with (method, settings, info).
        /// </summary>
        public override bool Execute(params object[] args)
        {
            DevicePackageFunction function;

            // The first call is recognised by Result.Initialized, which is set only at the end of
            // this branch.
            if (!Result.Initialized)
            {
                // Subscribed once here; End unsubscribes.
                myInterface.StringReceived += Interface_StringReceived;
                // The timer is created stopped; Init starts it when the fetch begins.
                timeout = Timeout.CreateTimeout(2000);
                timeout.TimeoutHandler += Timeout_Timeout;
                timeout.StopTimeOut();
                if (DeviceContext != null)
                {
                    // Protocol flags are reset before this activity sends its first command.
                    DeviceContext.Protocol.ResetFlags();
                }

                // args[0] and args[1] must be MinWeighSettings and MinWeighInfo; a wrong type
                // throws InvalidCastException.
                settings = (MinWeighSettings)args[0];
                settings.NotifyOnPropertyChanged = false;
                mInfo = (MinWeighInfo)args[1];

                // DeviceContext is used here without the null check made above.
                TigrisMode = DeviceContext.BasePlatform == Platforms.Tigris;
                // With a third argument the fetch is not started now and waits for a later Execute
                // or Restart.
                if (args.Length < 3)
                {
                    Init();
                }

                // Result.Initialized becomes true only after Init, so Init on this first run still
                // sees false and reports Start.
                hasDoor = false;
                // From now on Execute treats args[0] as a DevicePackageFunction.
                Result.Initialized = true;

                return true;
            }

            // args[0] must be a boxed DevicePackageFunction; other types throw
            // InvalidCastException.
            function = (DevicePackageFunction)args[0];

            // A Restart with a message other than SettingsLock or Restart falls through to
            // base.Execute below.
            if (function == DevicePackageFunction.Restart)
            {
                // args[1] must be a LoadMinWeighSettingsMessage.
                LoadMinWeighSettingsMessage msg = (LoadMinWeighSettingsMessage)args[1];

                if (msg == LoadMinWeighSettingsMessage.SettingsLock)
                {
                    // Returns without calling base.Execute.
                    return OnSettingsLocked();
                }
                else if (msg == LoadMinWeighSettingsMessage.Restart)
                {
                    // Init runs with Result.Initialized already true, so no Start update is sent
                    // and the chain restarts at the definition unit.
                    Init();
                    return true;
                }
            }

            // Every other function, Execute included, goes to the base class first.
            base.Execute(args);

            if (function == DevicePackageFunction.Execute)
            {
                // args[1] must be a boxed int; another numeric type throws InvalidCastException on
                // unboxing.
                mMethod = (int)args[1];

                // The new settings and info objects replace the earlier ones before the delayed
                // Init uses them.
                settings = (MinWeighSettings)args[2];
                settings.NotifyOnPropertyChanged = false;
                mInfo = (MinWeighInfo)args[3];

                // The fetch starts after a 1 s delay instead of immediately.
                initTimeout = Timeout.CreateTimeout(1000);
                // OnInitTimeout tears this timer down and runs Init.
                initTimeout.TimeoutHandler += OnInitTimeout;
                initTimeout.StartTimeout();
            }
            return true;
        }

        /// <summary>
        /// The one-shot timer is detached, stopped, deleted and cleared before Init, so End finds
        /// no pending delay.
        /// </summary>
        private void OnInitTimeout(object sender, TimeoutEventArgs e)
        {
            initTimeout.TimeoutHandler -= OnInitTimeout;
            initTimeout.StopTimeOut();
            initTimeout.DeleteTimeout();
            initTimeout = null;
            Init();
        }

        /// <summary>
        /// Collects device identity on Tigris and Lotus, then starts the query chain with the
        /// definition unit request. OEM devices get SI instead of SIU.
        /// </summary>
        private void Init()
        {
            // On Tigris only the type and serial number are collected; the other identity fields
            // keep their values.
            if (DeviceContext.BasePlatform == Platforms.Tigris)
            {
                mEdStrBalance = DeviceManager.Instance.GetDeviceTypeName();
                mEdStrSNR = DeviceManager.Instance.GetDeviceSerialNumber();
            }

            if (DeviceContext.BasePlatform == Platforms.Lotus)
            {
                mEdStrBalance = DeviceManager.Instance.GetDeviceTypeName();
                // Placeholder, replaced a few lines below by the terminal EEPROM ID.
                mEdStrSNR = "---";

                // Each data item is read from the context's data block.
                DataItem dataItem = DeviceContext.GetDataFromDataBlock(DataID.BridgeType);

                // Only an Answered item replaces the bridge type; otherwise the earlier value
                // stays.
                if (dataItem.Status == DataItemState.Answered)
                {
                    mEdStrBridgeType = (string)dataItem.Data;
                }

                dataItem = DeviceContext.GetDataFromDataBlock(DataID.BridgeNumber);

                if (dataItem.Status == DataItemState.Answered)
                {
                    mEdStrBridgeSNR = (string)dataItem.Data;
                }

                // Unlike the bridge items, the terminal items are taken without checking Status.
                dataItem = DeviceContext.GetDataFromDataBlock(DataID.TerminalType);
                mEdStrTermType = (string)(dataItem.Data);

                dataItem = DeviceContext.GetDataFromDataBlock(DataID.TerminalNumber);
                mEdStrTermSNR = (string)(dataItem.Data);

                dataItem = DeviceContext.GetDataFromDataBlock(DataID.TerminalEEPROMID);
                // The serial number reported for Lotus is the terminal EEPROM ID.
                mEdStrSNR = (string)(dataItem.Data);

                XSXJMode = true;
                // XSXJMode is already true before this check, so the check changes nothing.
                if (mEdStrBalance.Length > 1 && 
                    (mEdStrBalance[1] == 'S' || mEdStrBalance[1] == 'J'))
                {
                    XSXJMode = true;
                }

                // Reset on every Init, so the flag reflects the current device only.
                isMarcoPoloPlus = false;
                // This check uses CurrentDevice.Platform, the concrete platform, while the
                // surrounding block is selected by the base platform.
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.Lotus ||
                    DeviceManager.Instance.CurrentDevice.Platform == Platforms.Excellence ||
                    DeviceManager.Instance.CurrentDevice.Platform == Platforms.ExcellencePlus)

                {
                    // A null Data becomes an empty string, which matches neither ID and leaves the
                    // flag false.
                    string strLCDID = ( DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.LCDID).Data ?? string.Empty).ToString();
                    if (strLCDID == "MP.004" || strLCDID == "MP.005")
                    {
                        isMarcoPoloPlus = true;
                    }
                }

                // isOEMDevice is refreshed only on Lotus; on other platforms it keeps its earlier
                // value.
                isOEMDevice = DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice();
            }

            // Start is reported only on the first run; a restart continues the same activity
            // silently.
            if (!Result.Initialized)
            {
                Update(ActivityEventState.Start);
            }

            // The state is set and the watchdog restarted before the query is sent, so the answer
            // is handled as a definition-unit answer.
            Sts = LoadMinWeighSettingsStatus.FetchDefinitionUnit;
            // Init starts a fresh no-answer count.
            iTimerCnt = 0;
            timeout.StartTimeout();

            // isOEMDevice is read after the Lotus block may have refreshed it.
            if (isOEMDevice)
            {
                // get definition unit
                myInterface.Send("SI");
            }
            else
            {
                // get definition unit
                myInterface.Send("SIU");
            }
        }

        /// <summary>
        /// Each received line is parsed and handled according to Sts; the handler may send the next
        /// command, so each answer drives one step of the chain.
        /// </summary>
        protected virtual void Interface_StringReceived(object sender, StringReceivedEventArgs e)
        {
            // Answers belonging to the door handshake of the base class are not processed by this
            // state machine.
            if (WaitingForDoorAck)
            {
                return;
            }
            // An answer starts the no-answer count again.
            iTimerCnt = 0;

            // 'X' matches no success code, so a state that does not read a code from the answer
            // treats it as failed.
            char cErr = 'X';
            string strBuf = string.Empty;
            string strSpan = string.Empty;
            string strML = string.Empty;
            // Working values for the different states; each state uses only a few of them.
            int iWay = 0;
            int iForceTst = 0;
            Weight zFact = null;
            string strVal1 = string.Empty;
            string strVal2 = string.Empty;
            int iMethod = 0;
            int iCCnt = 0;
            float fValue = 0f;
            float fMValue = 0f;
            // Fields are split and quotes are stripped, so quoted names such as method names
            // compare and store without quotes.
            string[] strAnswer = Utilities.ParseIntoParts(e.ReceivedString);

            // The loop rewrites each field of the array in place.
            for (int i = 0; i < strAnswer.Length; i++)
            {
                strAnswer[i] = strAnswer[i].Trim('"');
            }

            // Trace output of the state each received line is handled in.
            Console.WriteLine("      interface_stringreceived  Sts = {0}", Sts.ToString());

            switch (Sts)
            {
                // Entered only from OnSettingsLocked on non-Tigris balances.
                case LoadMinWeighSettingsStatus.UnlockXM:
                    {
                        switch (strAnswer[0])
                        {
                            case "XM0000":
                                {
                                    // The answer code is the first character of the second field;
                                    // an answer with fewer fields throws IndexOutOfRangeException.
                                    cErr = strAnswer[1][0];
                                    if (cErr == 'A')
                                    {
                                        // The flag is cleared before preparing so a repeated 'A'
                                        // does not send the preparation twice.
                                        if (doPreparationAfterUnlockXM)
                                        {
                                            doPreparationAfterUnlockXM = false;
                                            PrepareLotusForTareTest();
                                        }
                                        else
                                        {
                                            // Without a pending preparation, Lotus goes to state
                                            // No; other platforms stay in UnlockXM.
                                            if (DeviceContext.BasePlatform == Platforms.Lotus)
                                            {
                                                Sts = LoadMinWeighSettingsStatus.No;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A refused unlock ends the activity with Failed.
                                        Result.Error = DevicePackageError.Failed;
                                        Update(ActivityEventState.Finished);
                                        Sts = LoadMinWeighSettingsStatus.No;
                                    }
                                    break;
                                }
                            // Unlike the fetch states, any unrelated answer here ends the
                            // activity.
                            default:
                                {
                                    Result.Error = DevicePackageError.Failed;
                                    Update(ActivityEventState.Finished);

                                    Sts = LoadMinWeighSettingsStatus.No;
                                    break;
                                }
                        }
                        break;
                    }
                // Entered on Tigris after an ES answer to SIU; the unit query is repeated once
                // XP0000 answers 'A', and other answers are ignored.
                case LoadMinWeighSettingsStatus.Startup:
                    {
                        if (strAnswer[0] == "XP0000" && strAnswer[1] == "A")
                        {
                            // get definition unit
                            Sts = LoadMinWeighSettingsStatus.FetchDefinitionUnit;
                            myInterface.Send("SIU");
                        }

                        break;
                    }
                case LoadMinWeighSettingsStatus.FetchDefinitionUnit:
                    {
                        // The Tigris and Lotus branches differ only in how unrelated answers are
                        // treated: Tigris answers ES by going to Startup, Lotus returns early.
                        if (DeviceContext.BasePlatform == Platforms.Tigris)
                        {
                            if (strAnswer[0] == "S")
                            {
                                // 'S' and 'D' both carry a weight and unit; any other code is an
                                // error code.
                                cErr = strAnswer[1][0];

                                if (cErr == 'S' ||
                                    cErr == 'D')
                                {
                                    // Field 3 is the unit of the weight reading, field 2 its
                                    // value.
                                    strBuf = strAnswer[3];

                                    // All six unit fields get the same display unit text.
                                    mLaUnit_1 = strBuf;
                                    mLaUnit_2 = strBuf;
                                    mLaUnit_3 = strBuf;
                                    mLaUnit_4 = strBuf;
                                    mLaUnit_5 = strBuf;
                                    mLaUnit_6 = strBuf;

                                    // settings.Unit is the display unit later used to convert
                                    // stored values.
                                    settings.Unit = Unit.Parse(strBuf);

                                    // Only gram and milligram display units are accepted; anything
                                    // else ends the activity with the unit string as an error
                                    // argument.
                                    if ((settings.Unit != Unit.Gram && settings.Unit != Unit.Milligram) || settings.Unit == Unit.Unknown)
                                    {
                                        // The activity ends here; the state is left as it was.
                                        Result.Error = DevicePackageError.DisplayUnitMismatches;
                                        Result.CustomError = -1;
                                        Result.SetCustomErrorArgs(new object[] { strBuf });
                                        // Listeners get the unit text as the argument of the
                                        // custom error.
                                        Update(ActivityEventState.Finished);
                                    }
                                    else
                                    {
                                        // get max capacity
                                        Sts = LoadMinWeighSettingsStatus.FetchMaxCapacitiy;
                                        // The state changes before the capacity query is sent.
                                        myInterface.Send("I2");
                                    }
                                }
                                else
                                {
                                    // Error codes from the SIU answer map to specific errors: '+'
                                    // and '-' for unsupported display units, 'I' for
                                    // indicator-type devices.
                                    switch (cErr)
                                    {
                                        case '+':
                                            Result.Error = DevicePackageError.TB3DisplayUnitNotSupported;
                                            break;
                                        case '-':
                                            Result.Error = DevicePackageError.TB2DisplayUnitNotSupported;
                                            break;
                                        case 'I':
                                            Result.Error = DevicePackageError.NotForIndicators;
                                            break;
                                        default:
                                            Result.Error = DevicePackageError.Failed;
                                            break;
                                    }
                                    Update(ActivityEventState.Finished);
                                }
                            }
                            else if (strAnswer[0] == "ES")
                            {
                                // The Startup state repeats SIU after XP0000 answers 'A'.
                                Sts = LoadMinWeighSettingsStatus.Startup;
                                // get definition unit
                                myInterface.Send("SIU");
                            }
                        }
                        else if (DeviceContext.BasePlatform == Platforms.Lotus)
                        {
                            // Answers from other commands arriving in this state are ignored.
                            if (strAnswer[0] != "S")
                            {
                                // An early return instead of break; nothing follows the switch, so
                                // both have the same effect.
                                return;
                            }

                            cErr = strAnswer[1][0];

                            if (cErr == 'S' ||
                                cErr == 'D')
                            {
                                // From here on the Lotus handling is the same as in the Tigris
                                // branch.
                                strBuf = strAnswer[3];

                                mLaUnit_1 = strBuf;
                                mLaUnit_2 = strBuf;
                                mLaUnit_3 = strBuf;
                                mLaUnit_4 = strBuf;
                                mLaUnit_5 = strBuf;
                                mLaUnit_6 = strBuf;
   
                                settings.Unit = Unit.Parse(strBuf);

                                // gram and milligram pass; Unknown and every other unit end the
                                // activity.
                                if ((settings.Unit != Unit.Gram && settings.Unit != Unit.Milligram) || settings.Unit == Unit.Unknown)
                                {
                                    Result.Error = DevicePackageError.DisplayUnitMismatches;
                                    Result.CustomError = -1;
                                    Result.SetCustomErrorArgs(new object[] { strBuf });
                                    Update(ActivityEventState.Finished);
                                }
                                else
                                {
                                    // get max capacity
                                    Sts = LoadMinWeighSettingsStatus.FetchMaxCapacitiy;
                                    // Next step: the capacity query, as on Tigris.
                                    myInterface.Send("I2");
                                }
                            }
                            else
                            {
                                // Same error mapping as on Tigris.
                                switch (cErr)
                                {
                                    case '+':
                                        Result.Error = DevicePackageError.TB3DisplayUnitNotSupported;
                                        break;
                                    case '-':
                                        Result.Error = DevicePackageError.TB2DisplayUnitNotSupported;
                                        break;
                                    case 'I':
                                        Result.Error = DevicePackageError.NotForIndicators;
                                        break;
                                    default:
                                        Result.Error = DevicePackageError.Failed;
                                        break;
                                }
                                Update(ActivityEventState.Finished);
                            }
                        }

                        break;
                    }
                case LoadMinWeighSettingsStatus.FetchMaxCapacitiy:
                    {
                        // Other answers leave the state unchanged.
                        if (strAnswer[0] != "I2")
                        {
                            break;
                        }

                        // A non-'A' answer skips the parse and keeps the earlier capacity, if any.
                        cErr = strAnswer[1][0];

                        if (cErr == 'A')
                        {
                            // Field 2 holds the capacity text whose last two words are value and
                            // unit.
                            strBuf = strAnswer[2];

                            // get max capacity and Readability
                            ExtractMaxCapAndReadability(strBuf);
                        }

                        // fill settings.DefinitionUnit
                        iCCnt = mMaxCapacity == null ? -1 : mMaxCapacity.LastIndexOf(' ');
                        // Without a unit suffix the definition unit falls back to gram.
                        if (iCCnt < 0)
                        {
                            settings.DefinitionUnit = Unit.Gram;
                        }
                        else
                        {
                            // Unit.Parse gets only the text after the last space.
                            settings.DefinitionUnit = Unit.Parse(mMaxCapacity.Remove(0, iCCnt + 1));
                        }

                        // Only Duplo Tigris balances go on; other Tigris balances stop here with
                        // state No and get no FetchedValues report.
                        if (DeviceContext.BasePlatform == Platforms.Tigris)
                        {
                            TigrisData td = (TigrisData)DeviceContext.GetDataBlock();
                            if (td.IsDuplo())
                            {
                                Sts = LoadMinWeighSettingsStatus.FetchWeighingModeSelection;
                                // Duplo balances read weighing mode with XP0348, then value
                                // release with XP0357, skipping the environment query.
                                myInterface.Send("XP0348");
                            }
                            else
                            {
                                Sts = LoadMinWeighSettingsStatus.No;
                            }
                        }

                        // Every non-Tigris platform queries the door drive next.
                        if (DeviceContext.BasePlatform != Platforms.Tigris)
                        {
                            // check door drive
                            Sts = LoadMinWeighSettingsStatus.CheckWSDoorDrive;
                            // The WS answer is handled in CheckWSDoorDrive.
                            myInterface.Send("WS");
                        }
                        break;
                    }
                case LoadMinWeighSettingsStatus.CheckWSDoorDrive:
                    {
                        // This state is reached only from non-Tigris balances, and only Lotus is
                        // handled; any other platform ends the activity with Failed.
                        if (DeviceContext.BasePlatform != Platforms.Lotus)
                        {
                            Result.Error = DevicePackageError.Failed;
                            Update(ActivityEventState.Finished);

                            Sts = LoadMinWeighSettingsStatus.No;
                            break;
                        }

                        // A non-WS answer is treated like 'I': no door step, the chain continues.
                        if (strAnswer[0] == "WS")
                        {
                            cErr = strAnswer[1][0];
                            // A WS answer other than 'I' means a door drive is present, so the
                            // door position is read first; otherwise the door step is skipped.
                            if (cErr != 'I')
                            {
                                //lotus

                                BalanceFamily = 10;

                                // The Marco polo case overrides the family set just above.
                                if (isMarcoPoloPlus)
                                {
                                    BalanceFamily = 12;
                                }

                                Sts = LoadMinWeighSettingsStatus.FetchOpenDoorPosition;
                                // The door position answer comes back as M37 with the percentage
                                // in field 2.
                                myInterface.Send("M37");
                                break;
                            }
                        }

                        // Reached without a door drive; family 12 goes straight to the filters,
                        // any other balance gets family 11 and the weighing-mode query.
                        if (isMarcoPoloPlus)
                        {
                            Sts = LoadMinWeighSettingsStatus.FetchFilter;
                            BalanceFamily = 12;
                            myInterface.Send("XM1006");
                        }
                        else
                        {
                            Sts = LoadMinWeighSettingsStatus.FetchWeighingModeSelection;
                            BalanceFamily = 11;
                            myInterface.Send("XM0010");
                        }
                        break;
                    }
                case LoadMinWeighSettingsStatus.FetchOpenDoorPosition:
                    {
                        // A different answer leaves cErr at 'X', which is handled below as "no
                        // door".
                        if (strAnswer[0] == "M37")
                        {
                            cErr = strAnswer[1][0];
                        }

                        if (cErr == 'A')
                        {
                            // A non-numeric field makes int.Parse throw from the handler.
                            iWay = int.Parse(strAnswer[2]);
                            // The open-door positions in percent map to indices 0..3; any other
                            // value maps to 4.
                            switch (iWay)// 25, 50, 75, 100
                            {
                                case 25:
                                case 50:
                                case 75:
                                case 100:
                                    // 75 / 25 - 1 gives 2; 25 gives 0 and 100 gives 3.
                                    settings.DoorWay = iWay / 25 - 1;
                                    break;
                                default:
                                    settings.DoorWay = 4;
                                    break;
                            }

                            // hasDoor gates whether PrepareLotusForTareTest later sends the door
                            // position back with M37.
                            hasDoor = true;
                        }
                        else
                        {
                            // -2 marks "no door drive", and the UI is told to hide the doorway
                            // setting.
                            settings.DoorWay = -2;
                            Message = LoadMinWeighSettingsMessage.HideDoorway;

                            // The HideDoorway info is sent before the next query.
                            Update(ActivityEventState.ActivityInfo);
                        }

                        // Marco polo balances skip weighing mode, environment, value release and
                        // auto zero and go straight to the filters.
                        if (isMarcoPoloPlus)
                        {
                            Sts = LoadMinWeighSettingsStatus.FetchFilter;
                            myInterface.Send("XM1006");
                        }
                        else
                        {
                            Sts = LoadMinWeighSettingsStatus.FetchWeighingModeSelection;

                            // CurrentDevice.Platform separates Winter from other balances of the
                            // Lotus base platform.
                            if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.Winter)
                            {
                                myInterface.Send("XP0348");
                            }
                            else
                            {
                                // Lotus Style
                                myInterface.Send("XM0010");
                            }
                        }
                        break;
                    }
                case LoadMinWeighSettingsStatus.FetchWeighingModeSelection:
                    {
                        // On Tigris both XP0348 and ES advance; ES sets weighing mode 0, and any
                        // other answer advances with the mode unset.
                        if (DeviceContext.BasePlatform == Platforms.Tigris)
                        {
                            switch (strAnswer[0])
                            {
                                case "XP0348":
                                    cErr = strAnswer[1][0];
                                    if (cErr == 'A')
                                    {
                                        iForceTst = int.Parse(strAnswer[2]);
                                        mInfo.SetWeighingMode(iForceTst);
                                    }
                                    break;
                                case "ES":
                                    mInfo.SetWeighingMode(0);
                                    break;
                            }

                            // Tigris goes on to value release next, not to the environment.
                            Sts = LoadMinWeighSettingsStatus.FetchValueReleaseSelection;
                            myInterface.Send("XP0357");
                        }

                        // On Lotus any answer, matching or not, advances the chain; a non-matching
                        // one leaves the weighing mode unset.
                        if (DeviceContext.BasePlatform == Platforms.Lotus)
                        {
                            switch (strAnswer[0])
                            {
                                case "XM0010":
                                case "XP0348":

                                    {
                                        cErr = strAnswer[1][0];

                                        if (cErr == 'A')
                                        {
                                            iForceTst = int.Parse(strAnswer[2]);
                                            mInfo.SetWeighingMode(iForceTst);
                                        }
                                    }
                                    break;
                            }

                            // The state changes even if the answer was unrelated.
                            Sts = LoadMinWeighSettingsStatus.FetchEnvironmentSelection;

                            // Winter and Marco polo balances use XP0371; other balances use
                            // XM0011.
                            if (isMarcoPoloPlus 
                                || DeviceContext.Platform == Platforms.Winter)
                            {
                                myInterface.Send("XP0371");
                            }
                            else
                            {
                                myInterface.Send("XM0011");
                            }
                        }

                        break;
                    }
                // Any answer advances this state; only XM0011 or XP0371 with 'A' sets the
                // environment.
                case LoadMinWeighSettingsStatus.FetchEnvironmentSelection:
                    {
                        switch (strAnswer[0])
                        {
                            case "XM0011":
                            case "XP0371":
                                {
                                    cErr = strAnswer[1][0];

                                    if (cErr == 'A')
                                    {
                                        iForceTst = int.Parse(strAnswer[2]);
                                        mInfo.SetEnvironment(iForceTst);
                                    }
                                }
                                break;
                        }

                        // The next query follows the same platform split as the previous one.
                        Sts = LoadMinWeighSettingsStatus.FetchValueReleaseSelection;
                        if (isMarcoPoloPlus || DeviceContext.Platform == Platforms.Winter)
                        {
                            myInterface.Send("XP0372");
                        }
                        else
                        {
                            myInterface.Send("XM0012");
                        }

                        break;
                    }
                case LoadMinWeighSettingsStatus.FetchValueReleaseSelection:
                    {
                        // The Tigris value-release step is reached only on Duplo devices; there an
                        // ES answer is reported as a unit mismatch with custom error -2.
                        if (TigrisMode && ((TigrisData)DeviceContext.GetDataBlock()).IsDuplo())
                        {
                            switch (strAnswer[0])
                            {
                                case "XP0357":
                                    cErr = strAnswer[1][0];
                                    if (cErr == 'A')
                                    {
                                        // Field 2 is the value-release setting.
                                        iForceTst = int.Parse(strAnswer[2]);
                                        mInfo.SetValueRelease(iForceTst);
                                    }

                                    // Tigris reads the filter lines with XP0353, handled in
                                    // FetchFilter.
                                    Sts = LoadMinWeighSettingsStatus.FetchFilter;
                                    myInterface.Send("XP0353");
                                    break;

                                case "ES":
                                    Result.Error = DevicePackageError.DisplayUnitMismatches;
                                    Result.CustomError = -2;
                                    Update(ActivityEventState.Finished);

                                    // The activity ends here; later answers fall into the No case.
                                    Sts = LoadMinWeighSettingsStatus.No;
                                    break;
                            }
                        }
                        else if (DeviceContext.BasePlatform == Platforms.Lotus)
                        {
                            switch (strAnswer[0])
                            {
                                case "XM0012":
                                case "XP0372":

                                    {
                                        cErr = strAnswer[1][0];

                                        if (cErr == 'A')
                                        {
                                            iForceTst = int.Parse(strAnswer[2]);
                                            mInfo.SetValueRelease(iForceTst);
                                        }
                                    }
                                    break;
                            }

                            // Auto zero is the last single-value query before the filters.
                            Sts = LoadMinWeighSettingsStatus.FetchAutoZeroSelection;
                            // Winter and Marco polo balances use XP0330; other balances use
                            // XM0013.
                            if (isMarcoPoloPlus || DeviceContext.Platform == Platforms.Winter)
                            {
                                myInterface.Send("XP0330");
                            }
                            else
                            {
                                myInterface.Send("XM0013");
                            }
                        }
                        break;
                    }
                // Any answer advances this state to the filter query.
                case LoadMinWeighSettingsStatus.FetchAutoZeroSelection:
                    {
                        switch (strAnswer[0])
                        {
                            case "XM0013":
                            case "XP0330":
                                {
                                    cErr = strAnswer[1][0];

                                    if (cErr == 'A')
                                    {
                                        // The auto-zero value is the fifth field of the answer,
                                        // not the third as for the other selections.
                                        iForceTst = int.Parse(strAnswer[4]);
                                        mInfo.SetAutoZero(iForceTst);
                                    }
                                }
                                break;
                        }
                        // XM1006 is sent for every balance that reaches this state, Winter
                        // included.
                        Sts = LoadMinWeighSettingsStatus.FetchFilter;
                        myInterface.Send("XM1006");
                        break;
                    }
                // Reached from Tigris with XP0353 and from Lotus with XM1006.
                case LoadMinWeighSettingsStatus.FetchFilter:
                    {
                        // Unrelated answers are ignored so that the state waits for the filter
                        // answer.
                        if (strAnswer[0] != "XP0353" && strAnswer[0] != "XM1006")
                        {
                            break;
                        }

                        cErr = strAnswer[1][0];

                        // Lines with other codes are dropped and the state keeps waiting.
                        if (cErr != 'B' && cErr != 'A')
                        {
                            break;
                        }

                        switch (strAnswer[0])
                        {
                            case "XP0353":
                                {
                                    // XP0353 reports one filter per line, indexed 0..2; only index
                                    // 2 (auto zero) advances to the resolution fetch.
                                    iCCnt = int.Parse(strAnswer[2]);
                                    switch (iCCnt)
                                    {
                                        case 0:
                                            {
                                                iForceTst = int.Parse(strAnswer[3]);
                                                mInfo.SetWeighingMode(iForceTst);
                                                break;
                                            }
                                        case 1:
                                            {
                                                iForceTst = int.Parse(strAnswer[3]);
                                                mInfo.SetEnvironment(iForceTst);
                                                break;
                                            }
                                        case 2:
                                            {
                                                iForceTst = int.Parse(strAnswer[3]);
                                                mInfo.SetAutoZero(iForceTst);

                                                // Filter values are complete once index 2 has
                                                // arrived, so listeners are told to set them up now.
                                                Message = LoadMinWeighSettingsMessage.SetupFilters;
                                                Update(ActivityEventState.ActivityInfo);

                                                // get resolution
                                                Sts = LoadMinWeighSettingsStatus.FetchResolution;
                                                // On this path SIU is sent regardless of
                                                // isOEMDevice.
                                                myInterface.Send("SIU");
                                                break;
                                            }
                                    }

                                    break;
                                }
                            case "XM1006":
                                {
                                    // Read again from the same field, so the value equals the one
                                    // checked above.
                                    cErr = strAnswer[1][0];
                                    // 'B' lines and the final 'A' line both carry filter values;
                                    // only 'A' moves on.
                                    if (cErr == 'B' || cErr == 'A')
                                    {
                                        // Fields 2, 3 and 4 must be integers; a non-numeric field
                                        // throws from int.Parse.
                                        mInfo.FillFilters(int.Parse(strAnswer[2]), int.Parse(strAnswer[3]), int.Parse(strAnswer[4]));
                                    }

                                    if (cErr == 'A')
                                    {
                                        Message = LoadMinWeighSettingsMessage.SetupFilters;
                                        Update(ActivityEventState.ActivityInfo);

                                        // get resolution
                                        Sts = LoadMinWeighSettingsStatus.FetchResolution;

                                        // OEM devices are again queried with SI.
                                        if (isOEMDevice)
                                        {
                                            myInterface.Send("SI");
                                        }
                                        else
                                        {
                                            myInterface.Send("SIU");
                                        }
                                    }
                                }
                                break;
                        }

                        break;
                    }
                case LoadMinWeighSettingsStatus.FetchResolution:
                    {
                        // Only S answers are handled; others leave the state unchanged.
                        if (strAnswer[0] != "S")
                        {
                            break;
                        }

                        // The answer code is not checked in this state; any S answer gives a
                        // resolution.
                        cErr = strAnswer[1][0];

                        // Field 2 is the value and field 3 the unit, joined with a space for
                        // Weight.Parse.
                        strVal1 = strAnswer[2];
                        strVal2 = strAnswer[3];

                        // The resolution is taken from the number of decimals of the current
                        // weight reading, e.g. "12.3456 g" gives 4.
                        zFact = Weight.Parse(strVal1 + " " + strVal2);

                        // Precision gives the number of decimals of the reading.
                        iNKS = zFact.Precision;

                        // On the Winter platform the fetch ends here and method parameters and
                        // stored values are not read.
                        if (DeviceContext.Platform == Platforms.Winter)
                        {
                            Message = LoadMinWeighSettingsMessage.FetchedValues;
                            Update(ActivityEventState.ActivityInfo);
                            break;
                        }

                        // Tigris reads a single method's parameters with XP0351.
                        if (DeviceContext.BasePlatform == Platforms.Tigris)
                        {
                            Sts = LoadMinWeighSettingsStatus.FetchParams;
                            myInterface.Send("XP0351");
                        }

                        // Lotus reads every method's parameters with XM1004, line by line.
                        if (DeviceContext.BasePlatform == Platforms.Lotus)
                        {
                            Sts = LoadMinWeighSettingsStatus.FetchParams;
                            myInterface.Send("XM1004");
                        }

                        break;
                    }
                case LoadMinWeighSettingsStatus.FetchParams:
                    {
                        // Other answers leave the state unchanged.
                        if (strAnswer[0] != "XP0351"
                            && strAnswer[0] != "XM1004")
                        {
                            break;
                        }

                        if (strAnswer[0] == "XP0351")
                        {
                            cErr = strAnswer[1][0];
                            strBuf = strAnswer[2];

                            // The single Tigris method is stored as method 1 with an empty name.
                            iMethod = 1;
                            strML = string.Empty;
                        }

                        if (strAnswer[0] == "XM1004")
                        {
                            cErr = strAnswer[1][0];
                            // XM1004 answers carry method number, method name and parameter string
                            // at fields 2, 3 and 4; XP0351 has a single method and no name.
                            iMethod = int.Parse(strAnswer[2]);
                            strML = strAnswer[3];
                            strBuf = strAnswer[4];
                        }

                        // Reset for every answer, so a line whose parameter string is empty stores
                        // SDF 0.
                        string strSDF = string.Empty;
                        int iSDF = 0;
                        int idx = 0;

                        // The parameter string starts with a single digit (the SDF), then a comma,
                        // then the relative error; for "2, 0.10 %" this gives iSDF = 2, strBuf =
                        // "0.10 %" and strSpan = "0.10".
                        if (strBuf.Length > 0)
                        {
                            // A first character that is not a digit throws in int.Parse, and the
                            // catch clears all three values.
                            try
                            {
                                // If no comma is present IndexOf returns -1 and Remove(0, 0) keeps
                                // the whole string.
                                strSDF = strBuf.Substring(0, 1);
                                iSDF = int.Parse(strSDF);

                                idx = strBuf.IndexOf(',');
                                strBuf = strBuf.Remove(0, idx + 1);
                                // Leading spaces after the comma are removed before the number is
                                // taken.
                                strBuf = strBuf.TrimStart(' ');

                                strSpan = Utilities.SpanInluding(strBuf, "-.0123456789");
                            }
                            catch
                            {
                                // On a parse failure the slot is still written below, with SDF 0
                                // and empty strings.
                                iSDF = 0;
                                strBuf = string.Empty;
                                strSpan = string.Empty;
                            }
                        }
                        else
                        {
                            strSpan = string.Empty;
                        }

                        // The parse above runs for every answer, but values are stored only for
                        // 'A' or 'B' answers.
                        if (cErr != 'B' && cErr != 'A')
                        {
                            break;
                        }

                        // Method numbers outside 1..5 are parsed but stored nowhere.
                        switch (iMethod)
                        {
                            case 1:
                                mInfo.mMethodeName1 = strML;
                                mInfo.mParams1 = strBuf;
                                mInfo.mSDF1 = iSDF;
                                mInfo.mRelErr1 = strSpan;
                                break;
                            case 2:
                                mInfo.mMethodeName2 = strML;
                                mInfo.mParams2 = strBuf;
                                mInfo.mSDF2 = iSDF;
                                mInfo.mRelErr2 = strSpan;
                                break;
                            case 3:
                                mInfo.mMethodeName3 = strML;
                                mInfo.mParams3 = strBuf;
                                mInfo.mSDF3 = iSDF;
                                mInfo.mRelErr3 = strSpan;
                                break;
                            case 4:
                                mInfo.mMethodeName4 = strML;
                                mInfo.mParams4 = strBuf;
                                mInfo.mSDF4 = iSDF;
                                mInfo.mRelErr4 = strSpan;
                                break;
                            case 5:
                                mInfo.mMethodeName5 = strML;
                                mInfo.mParams5 = strBuf;
                                mInfo.mSDF5 = iSDF;
                                mInfo.mRelErr5 = strSpan;
                                break;
                        }

                        // 'B' lines are stored and the state waits for more lines.
                        if (cErr != 'A')
                        {
                            break;
                        }

                        // Tigris reads the stored values with XP0349, Lotus with XM1005.
                        if (DeviceContext.BasePlatform == Platforms.Tigris)
                        {
                            Sts = LoadMinWeighSettingsStatus.FetchValues;
                            myInterface.Send("XP0349");
                        }

                        if (DeviceContext.BasePlatform == Platforms.Lotus)
                        {
                            Sts = LoadMinWeighSettingsStatus.FetchValues;
                            myInterface.Send("XM1005");
                        }

                        break;
                    }
                case LoadMinWeighSettingsStatus.FetchValues:
                    {
                        // Other answers leave the state unchanged.
                        if (strAnswer[0] != "XP0349"
                            && strAnswer[0] != "XM1005")
                        {
                            break;
                        }

                        // Field positions differ between the two answers and are chosen below.
                        int tareAnswIndex = 0;
                        int tareIndex = 0;
                        int minWeightIndex = 0;
                        int minWeightAnswIndex = 0;

                        // XP0349 carries one method, stored as method 1.
                        if (strAnswer[0] == "XP0349")
                        {
                            tareAnswIndex = 1;
                            tareIndex = 2;
                            minWeightIndex = 3;
                            minWeightAnswIndex = 4;
                            iMethod = 1;
                        }

                        if (strAnswer[0] == "XM1005")
                        {
                            tareAnswIndex = 1;
                            tareIndex = 3;
                            minWeightIndex = 4;
                            minWeightAnswIndex = 5;
                            // XM1005 carries the method number in field 2; a non-numeric field
                            // throws.
                            iMethod = int.Parse(strAnswer[2]);
                        }

                        // The line code of field 1 decides below whether the line is stored and
                        // whether it is the last.
                        cErr = strAnswer[tareAnswIndex][0];
                        // Slot index 0..2; other indices are parsed but stored nowhere.
                        iCCnt = int.Parse(strAnswer[tareIndex]);
                        // On XP0349 the fields are: answer code at 1, tare slot 0..2 at 2, tare
                        // value at 3, minimum weight at 4; XM1005 inserts the method number at 2
                        // and shifts the rest by one. Note that the value parsed here comes from
                        // the index named minWeightIndex and is used as the tare.
                        Weight tareWeight = new Weight(double.Parse(strAnswer[minWeightIndex], Utilities.NumberFormat), settings.DefinitionUnit);
                        // The stored values arrive in the definition unit and are converted to the
                        // display unit, so tare and minimum weight show in g or mg as the user
                        // sees them.
                        tareWeight.ChangeToUnit(settings.Unit);
                        // The converted double goes through text in Utilities.NumberFormat and
                        // back into a float, the type used for the zero check and
                        // Statistics.Format.
                        fValue = float.Parse(tareWeight.Value.ToString(Utilities.NumberFormat), Utilities.NumberFormat);
                        // The minimum weight is converted from the definition unit to the display
                        // unit the same way.
                        Weight minWeight = new Weight(double.Parse(strAnswer[minWeightAnswIndex], Utilities.NumberFormat), settings.DefinitionUnit);
                        minWeight.ChangeToUnit(settings.Unit);
                        fMValue = float.Parse(minWeight.Value.ToString(Utilities.NumberFormat), Utilities.NumberFormat);

                        // A zero value is stored as an empty string, and the later Length checks
                        // then leave the matching settings value untouched instead of writing 0.
                        if (fValue == 0.0f)
                        {
                            strBuf = string.Empty;
                        }
                        else
                        {
                            // One more decimal than the balance resolution, so with iNKS = 4 a
                            // tare of 0.25 is formatted with 5 decimals.
                            strBuf = Statistics.Format(fValue, iNKS + 1);
                        }

                        // A zero minimum weight is also stored as an empty string.
                        if (fMValue == 0.0f)
                        {
                            strSpan = string.Empty;
                        }
                        else
                        {
                            strSpan = Statistics.Format(fMValue, iNKS + 1);
                        }

                        // 'B' marks an intermediate line of a multi-line answer and 'A' the last
                        // one, so every line is stored but only 'A' ends the fetch.
                        if (cErr == 'B' || cErr == 'A')
                        {
                            // A method number outside 1..5 leaves the line unstored.
                            switch (iMethod)
                            {
                                case 1:
                                    switch (iCCnt)
                                    {
                                        case 0:
                                            mInfo.mTare11 = strBuf;
                                            mInfo.mMinWeight11 = strSpan;
                                            break;
                                        case 1:
                                            mInfo.mTare12 = strBuf;
                                            mInfo.mMinWeight12 = strSpan;
                                            break;
                                        case 2:
                                            mInfo.mTare13 = strBuf;
                                            mInfo.mMinWeight13 = strSpan;
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (iCCnt)
                                    {
                                        case 0:
                                            mInfo.mTare21 = strBuf;
                                            mInfo.mMinWeight21 = strSpan;
                                            break;
                                        case 1:
                                            mInfo.mTare22 = strBuf;
                                            mInfo.mMinWeight22 = strSpan;
                                            break;
                                        case 2:
                                            mInfo.mTare23 = strBuf;
                                            mInfo.mMinWeight23 = strSpan;
                                            break;
                                    }
                                    break;
                                case 3:
                                    switch (iCCnt)
                                    {
                                        case 0:
                                            mInfo.mTare31 = strBuf;
                                            mInfo.mMinWeight31 = strSpan;
                                            break;
                                        case 1:
                                            mInfo.mTare32 = strBuf;
                                            mInfo.mMinWeight32 = strSpan;
                                            break;
                                        case 2:
                                            mInfo.mTare33 = strBuf;
                                            mInfo.mMinWeight33 = strSpan;
                                            break;
                                    }
                                    break;
                                case 4:
                                    switch (iCCnt)
                                    {
                                        case 0:
                                            mInfo.mTare41 = strBuf;
                                            mInfo.mMinWeight41 = strSpan;
                                            break;
                                        case 1:
                                            mInfo.mTare42 = strBuf;
                                            mInfo.mMinWeight42 = strSpan;
                                            break;
                                        case 2:
                                            mInfo.mTare43 = strBuf;
                                            mInfo.mMinWeight43 = strSpan;
                                            break;
                                    }
                                    break;
                                case 5:
                                    switch (iCCnt)
                                    {
                                        case 0:
                                            mInfo.mTare51 = strBuf;
                                            mInfo.mMinWeight51 = strSpan;
                                            break;
                                        case 1:
                                            mInfo.mTare52 = strBuf;
                                            mInfo.mMinWeight52 = strSpan;
                                            break;
                                        case 2:
                                            mInfo.mTare53 = strBuf;
                                            mInfo.mMinWeight53 = strSpan;
                                            break;
                                    }
                                    break;
                            }
                        }

                        // Only the final 'A' line copies the collected per-slot strings into
                        // settings and reports FetchedValues; until then more XP0349/XM1005 lines
                        // are expected.
                        if (cErr == 'A')
                        {
                            // settings are ready to check
                            Sts = LoadMinWeighSettingsStatus.No;

                            // Each value is parsed with Utilities.NumberFormat, the format it was
                            // written in, so the decimal separator matches.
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

                            // The method name comes from mInfo as collected by FetchParams.
                            settings.MethodName = mInfo.GetMethodName();

                            // This info update is the normal end of the fetch; with state No the
                            // watchdog stops acting.
                            Message = LoadMinWeighSettingsMessage.FetchedValues;
                            Update(ActivityEventState.ActivityInfo);
                        }
                    }

                    break;
                // No states of this handler act on answers; lines received in them are dropped.
                case LoadMinWeighSettingsStatus.No:
                    break;
                // No handling in this handler.
                case LoadMinWeighSettingsStatus.FirstTimeActive:
                    break;
                // No handling here; on Tigris the watchdog sends XP0600 0 while in this state.
                case LoadMinWeighSettingsStatus.SwitchToUserMode:
                    break;
                // No handling in this handler.
                case LoadMinWeighSettingsStatus.FetchFilterEx:
                    break;
            }
        }

        /// <summary>
        /// Splits an I2 answer whose last two space-separated fields are capacity and unit. For
        /// "... 220.0000 g" this gives MaxCapacity "220.0000 g" and ReadabilityUnit "0.0001 g".
        /// Fewer than two spaces leaves both fields unchanged.
        /// </summary>
        private void ExtractMaxCapAndReadability(string answerI2)
        {
            // Works on a copy; the caller's string is not changed.
            string strBuf = answerI2;

            // For "T 220.0000 g" the last space is at 10, so the unit is "g" and the rest is "T
            // 220.0000".
            int idx = strBuf.LastIndexOf(' ');
            if (idx < 0)
            {
                return;
            }
            // Everything after the last space is the unit.
            string strReadabilityUnit = strBuf;
            strReadabilityUnit = strReadabilityUnit.Remove(0, idx + 1);

            strBuf = strBuf.Substring(0, idx);
            // The second-to-last space separates the capacity value from the words before it.
            idx = strBuf.LastIndexOf(' ');
            if (idx < 0)
            {
                return;
            }

            strBuf = strBuf.Remove(0, idx + 1);

            // Capacity and unit are joined again with one space, e.g. "220.0000 g".
            mMaxCapacity = strBuf;
            mMaxCapacity += " ";
            mMaxCapacity += strReadabilityUnit;

            int iL, k, iCCnt;
            iL = strBuf.Length;
            // Either '.' or ',' counts as the decimal separator, but the readability text built
            // below always uses '.'.
            k = strBuf.IndexOfAny(new char[2] { '.', ','});
            if (k >= 0)
            {
                strBuf = "0.";
                // Number of decimals of the capacity; the loop writes decimals - 1 zeros before
                // the closing 1, so 4 decimals give "0.0001".
                iCCnt = iL - k - 1;

                // For "12,5" the count is 1, no zero is added, and the readability is "0.1 ".
                while (iCCnt-- > 1)
                {
                    strBuf += "0";
                }

                strBuf += "1 ";
            }
            else
            {
                // A capacity without a decimal separator has readability 1 in its unit.
                strBuf = "1 ";
            }

            // The readability gets the same unit as the capacity.
            strBuf += strReadabilityUnit;
            mReadabilityUnit = strBuf;
        }

        /// <summary>
        /// Applies the chosen settings: on Tigris directly, otherwise the XM settings are unlocked
        /// first and PrepareLotusForTareTest runs after XM0000 returns 'A'. If the port parameters
        /// differ from the saved ones, they are restored 100 ms later.
        /// </summary>
        private bool OnSettingsLocked()
        {
            // Tigris needs no unlock step and is prepared at once.
            if (TigrisMode)
            {
                PrepareTigrisForTareTest();
            }
            else
            {
                Sts = LoadMinWeighSettingsStatus.UnlockXM;
                // The flag is set before sending; the answer handler reads it, so it must be set
                // before the answer arrives.
                doPreparationAfterUnlockXM = true;
                // The answer is handled in the UnlockXM state, which then calls
                // PrepareLotusForTareTest.
                myInterface.Send("XM0000 4713");
            }

            // SavedParams is static on SerialInterface; without it the port is left as it is.
            if (SerialInterface.SavedParams != null)
            {
                // The comparison uses DeviceContext's interface, not myInterface.
                SerialInterface myExtInterface = (SerialInterface)DeviceContext.Interface;
                // Any one of the five differing fields is enough to schedule the switch.
                if (SerialInterface.SavedParams.BaudRate != myExtInterface.SerialParams.BaudRate
                    || SerialInterface.SavedParams.DataBits != myExtInterface.SerialParams.DataBits
                    || SerialInterface.SavedParams.Parity != myExtInterface.SerialParams.Parity
                    || SerialInterface.SavedParams.StopBits != myExtInterface.SerialParams.StopBits
                    || SerialInterface.SavedParams.HandShake != myExtInterface.SerialParams.HandShake)
                {
                    // The 100 ms delay runs after the commands above were sent; the field is
                    // replaced on each call.
                    this.timeToSwitchSerialParams = Timeout.CreateTimeout(100, "serial-params");
                    this.timeToSwitchSerialParams.TimeoutHandler += SwitchSerialParamsTimeoutEventHandler;
                    this.timeToSwitchSerialParams.StartTimeout();
                }
            }

            return true;
        }

        /// <summary>
        /// Writes each selection both as a parameter-set entry and as the matching M command, then
        /// clears the method name and all three tare/minimum-weight slots to zero.
        /// </summary>
        private void PrepareTigrisForTareTest()
        {
            string strGB = string.Empty;
            string buffer = string.Empty;

            // Sent first, before any parameter is written.
            myInterface.Send("M34 0");

            // Indices 0, 1 and 2 below match the filter indices FetchFilter reads back from
            // XP0353.
            string strS = "XP0353"; // Param set

            // weighingmode
            buffer = " 0";
            // With WeighingMode 2 the line becomes "XP0353 0 2".
            strGB = string.Format(" {0}", settings.WeighingMode);
            buffer += strGB;
            strGB = string.Format("{0}{1}", strS, buffer);
            myInterface.Send(strGB);
            // Each setting is also sent as its own M command, right after the parameter-set entry.
            myInterface.Send(string.Format("M01 {0}", settings.WeighingMode));

            // environment
            buffer = " 1";
            strGB = string.Format(" {0}", settings.Environment);
            buffer += strGB;
            strGB = string.Format("{0}{1}", strS, buffer);
            myInterface.Send(strGB);
            myInterface.Send(string.Format("M02 {0}", settings.Environment));

            // autoZero
            buffer = " 2";
            strGB = string.Format(" {0}", settings.AutoZero);
            buffer += strGB;
            strGB = string.Format("{0}{1}", strS, buffer);
            myInterface.Send(strGB);
            myInterface.Send(string.Format("M03 {0}", settings.AutoZero));

            // Value release has no index, matching the single value read back with XP0357.
            strS = "XP0357"; // valuerelease

            strGB = string.Format(" {0}", settings.ValueRelease);
            buffer = strGB;
            strGB = string.Format("{0}{1}", strS, buffer);
            myInterface.Send(strGB);
            myInterface.Send(string.Format("M29 {0}", settings.ValueRelease));

            // The result is "XP0350 1 1 2000".
            strGB = string.Format(MINW_TIGRIS_EXPDATE_SET_COMMAND, 1, 1, 2000);
            myInterface.Send(strGB);

            // Methode Name
            myInterface.Send("XP0351 \"\"");

            // Tare
            for (int i = 0; i < MINW_TARA_NUM; ++i)
            {
                // Each slot 0..2 gets zero tare and zero minimum weight, which a later fetch reads
                // back as empty strings.
                myInterface.Send(string.Format("XP0349 {0} 0.000000 0.000000", i));
            }
        }

        /// <summary>
        /// Same as the Tigris preparation, but every XM1006/XM1004/XM1005 entry is addressed to
        /// method mMethod + 1 (MethodIndex is zero-based). On this path value release is item 2 and
        /// auto zero is item 3.
        /// </summary>
        private void PrepareLotusForTareTest()
        {
            // Built the same way as on Tigris, but with a method number in front of each index.
            string strGB = string.Empty;
            string buffer = string.Empty;
            string strS = string.Empty;

            myInterface.Send("M34 0");

            strS = "XM1006"; // Param set

            // weighingmode
            buffer = "0";
            strGB = string.Format(" {0}", settings.WeighingMode);
            buffer += strGB;
            // With mMethod 0 and WeighingMode 2 the line becomes "XM1006 1 0 2".
            strGB = string.Format("{0} {1} {2}", strS, mMethod + 1, buffer);
            myInterface.Send(strGB);
            myInterface.Send(string.Format("M01 {0}", settings.WeighingMode));

            // environment
            buffer = "1";
            strGB = string.Format(" {0}", settings.Environment);
            buffer += strGB;
            strGB = string.Format("{0} {1} {2}", strS, mMethod + 1, buffer);
            myInterface.Send(strGB);
            myInterface.Send(string.Format("M02 {0}", settings.Environment));

            // valuerelease
            buffer = "2";
            strGB = string.Format(" {0}", settings.ValueRelease);
            buffer += strGB;
            strGB = string.Format("{0} {1} {2}", strS, mMethod + 1, buffer);
            myInterface.Send(strGB);
            myInterface.Send(string.Format("M29 {0}", settings.ValueRelease));

            // autoZero
            buffer = "3";
            strGB = string.Format(" {0}", settings.AutoZero);
            buffer += strGB;
            strGB = string.Format("{0} {1} {2}", strS, mMethod + 1, buffer);
            myInterface.Send(strGB);
            myInterface.Send(string.Format("M03 {0}", settings.AutoZero));

            // Only when FetchOpenDoorPosition found a door position.
            if (hasDoor)
            {
                strS = "M37";
                // The door way is sent as stored in settings, the 0..4 index form, not as a
                // percentage.
                strGB = string.Format("{0} {1}", strS, settings.DoorWay);
                myInterface.Send(strGB);
            }

            // Unlike the other XM10xx lines, this one carries no method number.
            strGB = string.Format("XM1007 {0} {1} {2}", 1, 1, 2000);
            myInterface.Send(strGB);

            // The method gets the name "----" and an empty parameter string.
            strGB = string.Format("XM1004 {0} \"----\" \"\"", mMethod + 1);
            myInterface.Send(strGB);

            // MINW_TARA_NUM matches the three tare slots (0..2) read back in FetchValues.
            for (int i = 0; i < MINW_TARA_NUM; ++i)
            {
                // With mMethod 0 and slot 2 the line becomes "XM1005 1 2 0.000000 0.000000".
                strGB = string.Format("XM1005 {0} {1} {2} {3}", mMethod + 1, i, "0.000000", "0.000000");
                myInterface.Send(strGB);
            }
        }

        /// <summary>
        /// Only Lotus gets its port reset to the saved parameters. This is done without closing the
        /// port, so the running session is kept.
        /// </summary>
        private void SwitchSerialParamsTimeoutEventHandler(object sender, TimeoutEventArgs e)
        {
            // Stopped but not deleted; End deletes it.
            this.timeToSwitchSerialParams.StopTimeOut();

            // On other platforms the tick changes nothing.
            if (DeviceContext.BasePlatform == Platforms.Lotus)
            {
                // A copy of the current parameters is made, so fields other than the five
                // overwritten keep their current values.
                SerialInterfaceParams prms = new SerialInterfaceParams(((SerialInterface)DeviceContext.Interface).SerialParams);
                prms.BaudRate = SerialInterface.SavedParams.BaudRate;
                prms.DataBits = SerialInterface.SavedParams.DataBits;
                prms.Parity = SerialInterface.SavedParams.Parity;
                prms.HandShake = SerialInterface.SavedParams.HandShake;
                prms.StopBits = SerialInterface.SavedParams.StopBits;
                ((SerialInterface)DeviceContext.Interface).SetParamsWithoutClosing(prms);
            }
        }
    }
}
