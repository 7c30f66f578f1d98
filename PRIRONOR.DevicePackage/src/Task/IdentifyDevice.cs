/*
 * Works out which platform a device is by sending one probe string per state over the shared
 * communications interface and stepping through a chain of states. The first Execute resets the
 * flags, opens the connection and starts a timeout; later Execute calls send the probe for the
 * current state. StringReceivedHandler records what each reply shows (flags such as knowsXP0000,
 * the Detected platform, a service session reply code), then either finishes the activity or
 * re-arms a short delay. TimeoutHandler counts ticks for that delay and for missing replies, and
 * calls SetNextState and then Execute to advance. Progress is published in Result.Data as an
 * IdentifyDeviceResult, and a finish as Done with Result.Success set.
 */
namespace PRIRONOR.DevicePackage.Task
{
    using System;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.IO;
    using PRIRONOR.DevicePackage.Devices;

    public class IdentifyDevice : Activity
    {
        #region Constants
        /// <summary>
        /// Passed to Timeout.CreateTimeout when the first Execute creates the timer whose ticks
        /// drive TimeoutHandler.
        /// </summary>
        const long DefaultTimeout = 1000;
        /// <summary>
        /// Sentinel meaning a tick counter is stopped; TimeoutHandler only advances counters that
        /// are greater than this value.
        /// </summary>
        const int INFINITE = -1;
        #endregion


        #region Member variables
        Timeout timeout;
        SerialInterfaceParams currentParams;
        ICommunicationsInterface myInterface;
        IdentifyDeviceResult identifyDeviceResult;
        IdentifyDeviceState identifyDeviceState;
        /// <summary>
        /// Counts non-XM1070 replies in InitialState; the first one is only counted, and the second
        /// ends the XM1070 exchange.
        /// </summary>
        int numberOfTimesEsReceived;
        /// <summary>
        /// Each flag records that the device gave a matching reply to the probe of the same name;
        /// SetNextState uses them to choose the next state.
        /// </summary>
        bool knowsXP0000, knowsXM0000, knowsCOPT, knowsI, knowsXP0314;
        bool commEstablished;
        /// <summary>
        /// SmartMode counter for how often SetNextState has run in InitialState without a finished
        /// XM1070 exchange; it is cleared whenever the state becomes SetNextParams.
        /// </summary>
        int passInitialState;
        /// <summary>
        /// Ticks since the last probe was sent, or INFINITE while no reply is awaited;
        /// SendToInterface sets it to 0 and every received string stops it.
        /// </summary>
        int responseTimeoutCounter;
        /// <summary>
        /// Ticks of delay before the next state's probe, or INFINITE while stopped; it fires on the
        /// second tick after being set to 0.
        /// </summary>
        int nextCommandCounter;
        /// <summary>
        /// Number of response timeouts in InitialState; the third one lets SetNextState run before
        /// XM1070 is sent again.
        /// </summary>
        int trySendingXM1070;
        bool doneSendingXM1070;
        /// <summary>
        /// Set by a reply starting with "XP0000" and cleared by any reply in SwitchServiceMode;
        /// while false, GetTypeDataDesignation sends "XP0000 4712" before "XP0314".
        /// </summary>
        bool xpCommandsUnlocked;
        int serviceModeStatus = 0;
        String serviceSessionReplyCode; 
        #endregion

        #region Properties
        public bool TryUserModeSICS { get; set; }
        public bool SmartMode { get; set; }
        public Platforms Detected { get; set; }
        public int NumberOfTimesToRun { get; set; }
        public int TimeoutInMilliSeconds { get; set; }
        public DeviceType DeviceType { get; set; }
        #endregion

        private void SetCurrentState(IdentifyDeviceState state)
        {

            // When a specific device type is set (anything but None, Ethernet or SerialAuto), the
            // state is pinned to TryUSB and identifyDeviceResult.State is left as it was; the
            // result is published either way.
            if (DeviceType != DeviceType.None && DeviceType != DeviceType.Ethernet && DeviceType != DeviceType.SerialAuto)
            {
                identifyDeviceState = IdentifyDeviceState.TryUSB;
            }
            else
            {
                identifyDeviceState = identifyDeviceResult.State = state;
                if (state == IdentifyDeviceState.SetNextParams)
                    passInitialState = 0;
            }
            
            Result.Data = identifyDeviceResult;
            Update();
        }

        public IdentifyDevice()
        {
            Initialize();
        }

        public IdentifyDevice(bool allowUserMode)
        {
            TryUserModeSICS = allowUserMode;
            Initialize();
        }

        private void Initialize()
        {
            myInterface = DeviceManager.Instance.Interface;
            // Replies are handled for this activity's whole life; End removes the same handler,
            // since C# delegate equality compares target and method, so a new delegate instance
            // still unsubscribes.
            myInterface.StringReceived += new StringReceivedHandler(StringReceivedHandler);
            NumberOfTimesToRun = INFINITE;
            identifyDeviceState = IdentifyDeviceState.TryUSB;
            identifyDeviceResult = new IdentifyDeviceResult();
        }

        public override void End()
        {
            // Ending the timeout first stops further ticks from calling SetNextState and Execute
            // while the interface is being released.
            timeout.TimeoutHandler -= new TimeoutEventHandler(TimeoutHandler);
            timeout.DeleteTimeout();
            myInterface.StringReceived -= new StringReceivedHandler(StringReceivedHandler);
            // Blocks, calling WaitForEthernet repeatedly until it returns false, before the base
            // activity ends.
            do
            {
            } while (myInterface.WaitForEthernet());
            base.End();
        }

        public override bool Execute(params System.Object[] args)
        {
            System.Console.WriteLine("Execute: {0}", identifyDeviceState.ToString());
            // Result.Initialized separates the first call, which sets everything up, from later
            // calls, which only send the probe for the current state.
            if (!Result.Initialized)
            {
                identifyDeviceResult.Prompt = String.Empty;
                identifyDeviceResult.State = IdentifyDeviceState.TryUSB;
                identifyDeviceResult.Type = Platforms.Unknown;
                identifyDeviceState = IdentifyDeviceState.TryUSB;
                knowsXP0000 = false;
                knowsCOPT = false;
                knowsI = false;
                knowsXM0000 = false;
                knowsXP0314 = false;
                commEstablished = false;
                responseTimeoutCounter = INFINITE;
                nextCommandCounter = INFINITE;
                doneSendingXM1070 = false;
                xpCommandsUnlocked = false;
                myInterface = DeviceManager.Instance.Interface;
                // Flushing before any probe keeps data left in the interface from being read as a
                // reply to XM1070.
                myInterface.Flush();

                currentParams = InterfaceParamsManager.Instance.ActiveParams;

                // Called before Ethernet mode and the connection are set up, so listeners see
                // InitialState (or TryUSB for a fixed device type) before any probe goes out.
                SetCurrentState(IdentifyDeviceState.InitialState);
                
                //If we are using TcpClient nothing works unless mode is EthernetPort
                if (DeviceType == DeviceType.Ethernet && currentParams.SerialInterfaceMode != SerialInterfaceMode.EthernetPort)
                {
                    // The connection is closed before it is reconfigured, so the Ethernet mode
                    // takes effect when it is opened again just below.
                    currentParams.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
                    myInterface.CloseConnection();
                    myInterface.ConfigureInterface(currentParams);
                }

                try
                {
                    // A failed open is swallowed. InitialState then sends nothing while Connected
                    // is false, so the 2-tick delay keeps calling SetNextState; only SmartMode
                    // moves on to SetNextParams after its third pass, and that state reopens the
                    // connection with other parameters.
                    myInterface.OpenConnection();
                }
                catch
                {
                }
                timeout = Timeout.CreateTimeout(DefaultTimeout, "identifydevice");
                timeout.TimeoutHandler += new TimeoutEventHandler(TimeoutHandler);
                // From here on, ticks of this timeout drive the state machine through
                // TimeoutHandler.
                timeout.StartTimeout(200);
                // With nextCommandCounter at 0, the second tick calls SetNextState and Execute,
                // which sends the first XM1070 once the connection is open.
                nextCommandCounter = 0;
                passInitialState = 0;
                Result.Initialized = true;
            }
            else
            {
                switch (identifyDeviceState)
                {
                    case IdentifyDeviceState.SetNextParams:
                        // SetNextParams needs two calls. The first closes an open connection and
                        // re-arms the delay; two ticks later SetNextState leaves the state
                        // unchanged because nothing is connected, and this block runs again to
                        // apply new parameters and reopen the connection.
                        if (myInterface.Connected)
                        {
                            myInterface.CloseConnection();
                            nextCommandCounter = 0;
                            return true;
                        }
                        // Only serial port mode steps through the manager's parameter sets; the
                        // other modes simply reopen with the current parameters.
                        if (currentParams.SerialInterfaceMode == SerialInterfaceMode.Port)
                        {
                            SerialInterfaceParams rcvParams;
                            rcvParams = InterfaceParamsManager.Instance.GetNextParamsSet();
                            currentParams.BaudRate = rcvParams.BaudRate;
                            currentParams.DataBits = rcvParams.DataBits;
                            currentParams.Parity = rcvParams.Parity;
                            currentParams.StopBits = rcvParams.StopBits;
                            currentParams.HandShake = rcvParams.HandShake;
                            currentParams.Mode = rcvParams.Mode;
                            currentParams.DtrEnable = rcvParams.DtrEnable;
                            myInterface.ConfigureInterface(currentParams);
                        }
                        Boolean connected = myInterface.OpenConnection();
                        // An Ethernet device that cannot be reached ends the activity as TimedOut,
                        // and Execute returns false.
                        if (!connected && DeviceType == DeviceType.Ethernet)
                        {
                            Update(ActivityEventState.TimedOut);
                            return false;
                        }
                        // Once the connection is open, SetNextState returns to InitialState and
                        // starts the XM1070 exchange again on the new parameters.
                        SetNextState();
                        break;
                    case IdentifyDeviceState.InitialState:
                        if (myInterface.Connected)
                        {
                            SendToInterface("XM1070");
                        }
                        break;
                    case IdentifyDeviceState.CheckForTigrisOrLotus:
                        SendToInterface("XP0000 4712");
                        break;
                    case IdentifyDeviceState.CheckForWeighingModule:
                        SendToInterface("COPT");
                        break;
                    case IdentifyDeviceState.TryXMCommand:
                        SendToInterface("XM0000 4713");
                        break;
                    case IdentifyDeviceState.GetLastServiceDate:
                        SendToInterface("XM1001");
                        break;
                    case IdentifyDeviceState.GetTypeDataDesignation:
                        // Until a reply has unlocked the XP commands, this state sends the unlock
                        // probe first; an "XP0000 A" reply then calls Execute again, which sends
                        // "XP0314".
                        if (!xpCommandsUnlocked)
                        {
                            SendToInterface("XP0000 4712");
                            break;
                        }
                        SendToInterface("XP0314");
                        break;
                    case IdentifyDeviceState.TryGobi:
                        SendToInterface("GV");
                        break;
                    case IdentifyDeviceState.TryGobiBoost:
                        SendToInterface("GB");
                        break;
                    case IdentifyDeviceState.TryTaurus:
                        SendToInterface("%X?");
                        break;
                    case IdentifyDeviceState.TryEisberg:
                        SendToInterface("PST");
                        break;
                    case IdentifyDeviceState.TryVulkan:
                        SendToInterface("I");
                        break;
                    case IdentifyDeviceState.VulkanServiceMode:
                        SendToInterface("SR4");
                        break;
                    case IdentifyDeviceState.SwitchServiceMode:
                        SendToInterface("XP0600 1");
                        break;
                    case IdentifyDeviceState.TryGenericSICS:
                        SendToInterface("I2");
                        break;
                    case IdentifyDeviceState.GetServiceModeStatus:
                        SendToInterface("XP0600");
                        break;
                    case IdentifyDeviceState.GetBalanceType:
                        SendToInterface("I11");
                        break;
                    case IdentifyDeviceState.CheckServiceSessionContol:
                        SendToInterface("XM1070");
                        break;
                    case IdentifyDeviceState.RequestServiceSessionConnection:
                                // Only a reply code taken from an earlier XM1070 reply is sent
                                // back, quoted, as the argument of XM1070.
                                if (serviceSessionReplyCode != String.Empty)
                                {
                                    SendToInterface(String.Format("XM1070 \"{0}\"", serviceSessionReplyCode));
                                }
                        break;
                }
            }
            return true;
        }

        private void StringReceivedHandler(object sender, StringReceivedEventArgs e)
        {

            // Any received string stops the response timeout, so the current state only advances
            // through the delay, a direct SetNextState, or the end of the activity.
            responseTimeoutCounter = INFINITE;
            // Once the activity has finished as a success, later strings from the interface are
            // ignored.
            if (Result.Success)
                return;

            // Set to 1 by a reply that settles the platform; the end of the method then reports
            // Success and Done instead of a progress update.
            int doneSending = 0;
            String resp = e.ReceivedString;
            switch (identifyDeviceState)
            {
                case IdentifyDeviceState.InitialState:
                    commEstablished = true;
                    if (resp.StartsWith("XM1070"))
                    {
                        doneSendingXM1070 = true;
                    }
                    else
                    {
                        // A non-XM1070 reply ends the exchange only the second time one arrives,
                        // so a single stray reply does not do so.
                        if (numberOfTimesEsReceived < 1)
                            numberOfTimesEsReceived++;
                        else
                        {
                            doneSendingXM1070 = true;
                        }
                    }
                    if (resp.StartsWith("XM1070 A"))
                    {
                        // The reply text after "XM1070 A" and one more character is used. For
                        // example, XM1070 A "abc" becomes "abc" and then abc after trimming
                        // quotes, and is given to AuthenticationToken, whose ReplyCode is kept.
                        String reply = resp.Substring("XM1070 A".Length+1);
                        String reply2 = reply.Trim('"');
                        AuthenticationToken token = new AuthenticationToken(reply2);
                        serviceSessionReplyCode = token.ReplyCode;
                    }
                    else
                    {
                        // An empty reply code makes SetNextState go on to CheckForTigrisOrLotus
                        // instead of RequestServiceSessionConnection.
                        serviceSessionReplyCode = String.Empty;
                    }
                    nextCommandCounter = 0;
                    break;
                case IdentifyDeviceState.CheckForTigrisOrLotus:
                    if (resp.StartsWith("XP0000"))
                    {
                        knowsXP0000 = true;
                        xpCommandsUnlocked = true;
                    }
                    nextCommandCounter = 0;
                    break;
                case IdentifyDeviceState.SwitchServiceMode:
                    nextCommandCounter = 0;
                    // Clearing the unlock here makes the following GetTypeDataDesignation state
                    // send "XP0000 4712" again before "XP0314".
                    xpCommandsUnlocked = false;
                    break;
                case IdentifyDeviceState.CheckForWeighingModule:
                    String[] pieces = resp.Split(' ');
                    if (pieces.Length > 0)
                    {
                        // Only an exact first token "COPT" counts; SetNextState then goes to
                        // GetServiceModeStatus instead of TryXMCommand.
                        if (pieces[0] == "COPT")
                        {
                            knowsCOPT = true;
                        }
                    }
                    nextCommandCounter = 0;
                    break;
                case IdentifyDeviceState.TryXMCommand:
                    if (resp.StartsWith("XM0000"))
                    {
                        knowsXM0000 = true;
                    }
                    // Any reply in this state sets Tigris, whether or not it starts with XM0000; a
                    // later XM1001 reply can still change it to Lotus.
                    Detected = Platforms.Tigris;
                    nextCommandCounter = 0;
                    break;
                case IdentifyDeviceState.GetLastServiceDate:
                    if (resp.StartsWith("XM1001"))
                    {
                        Detected = Platforms.Lotus;
                    }
                    else if (resp == "ES")
                    {
                        Detected = Platforms.Tigris;
                    }
                    nextCommandCounter = 0;
                    break;
                case IdentifyDeviceState.GetTypeDataDesignation:
                case IdentifyDeviceState.GetBalanceType:
                    if (resp.StartsWith("I11"))
                    {
                        // An I11 reply is rewritten as an XP0314 reply so it goes through the same
                        // classification below. For example, a lookup result of LO.001 becomes
                        // XP0314 A "LO.001", and with Detected at Lotus this yields RealLotus. An
                        // empty lookup result finishes with Detected unchanged.
                        String techVersion = DeviceManager.GetTechVersionByTypeName(resp);
                        if (techVersion != String.Empty)
                        {
                            resp = "XP0314 A \"" + techVersion + "\"";
                        }
                        else
                        {
                            doneSending = 1;
                        }
                    }
                    if (resp.StartsWith("XP0314"))
                    {
                        knowsXP0314 = true;
                        String[] xp0314Parts;
                        xp0314Parts = resp.Split(' ');
                        if (xp0314Parts.Length > 2)
                        {
                            // The third space-separated field holds the quoted tech version; an
                            // empty pair of quotes finishes with the platform detected so far.
                            if (xp0314Parts[2] == "\"\"")
                            {
                                doneSending = 1;
                            }
                            else
                            {
                                String techVersion = xp0314Parts[2];
                                techVersion = techVersion.Replace("\"", String.Empty);
                                // Lotus is refined by exact versions or two-letter prefixes; a
                                // version that matches none of them leaves Detected as Lotus, and
                                // the activity still finishes below.
                                if (Detected == Platforms.Lotus)
                                {
                                    if (techVersion == "MA.000" || techVersion == "MA.001" || techVersion == "MA.002" || techVersion == "MA.003")
                                    {
                                        Detected = Platforms.Magellan;
                                        doneSending = 1;
                                    }
                                    if (techVersion == "PL.R00" || techVersion == "PL.R01")
                                    {
                                        Detected = Platforms.PLL;
                                        doneSending = 1;
                                    }
                                    if (techVersion == "LO.000" || techVersion == "LO.001" || techVersion == "LO.003")
                                    {
                                        Detected = Platforms.RealLotus;
                                        doneSending = 1;
                                    }
                                    if (techVersion.StartsWith("MP.") ||
                                        techVersion.StartsWith("KP.") ||
                                        techVersion.StartsWith("WF.") ||
                                        techVersion.StartsWith("WP.") ||
                                        techVersion.StartsWith("WC."))
                                    {
                                        Detected = Platforms.Rainbow;
                                        doneSending = 1;
                                    }
                                    if (techVersion.StartsWith("DV."))
                                    {
                                        Detected = Platforms.DaVinci;
                                        doneSending = 1;
                                    }
                                    if (techVersion.StartsWith("TF."))
                                    {
                                        Detected = Platforms.PHMeter;
                                        doneSending = 1;
                                    }
                                    if (techVersion.StartsWith("FF."))
                                    {
                                        Detected = Platforms.FireFox;
                                        doneSending = 1;
                                    }
                                    if (techVersion.StartsWith("FB."))
                                    {
                                        Detected = Platforms.FireFox;
                                        doneSending = 1;
                                    }
                                }
                                // Runs only when the platform was Tigris from the start, because
                                // any Lotus match above has already changed Detected; an unmatched
                                // version leaves it as Tigris.
                                if (Detected == Platforms.Tigris)
                                {
                                    if (techVersion == "AB.T00")
                                    {
                                        Detected = Platforms.Take5;
                                    }
                                    if (techVersion == "PB.H00" || techVersion == "PB.H01")
                                    {
                                        Detected = Platforms.Dragon;
                                    }
                                    if (techVersion == "AT.T00")
                                    {
                                        Detected = Platforms.Duplo;
                                    }
                                    if (techVersion == "PL.H00")
                                    {
                                        Detected = Platforms.Viking;
                                    }
                                    if (techVersion == "CB.H00")
                                    {
                                        Detected = Platforms.JLC;
                                    }
                                    if (techVersion == "PB.T00")
                                    {
                                        Detected = Platforms.Piranha;
                                    }
                                    if (techVersion == "HB.T00")
                                    {
                                        Detected = Platforms.Phoenix;
                                    }
                                    if (techVersion[0] == 'W' && techVersion[1] == 'M')
                                    {
                                        Detected = Platforms.Modulo;
                                    }
                                }
                                // Any XP0314 reply with a non-empty third field ends detection,
                                // whether or not a table above matched.
                                doneSending = 1;
                            }
                        }
                    }
                    else
                    {
                        // A reply that is not XP0314 either finishes the unlock, sending XP0314 at
                        // once through Execute, or, on "ES", moves on through SetNextState, which
                        // goes to CheckForWeighingModule or TryEisberg.
                        if (resp == "XP0000 A")
                        {
                            xpCommandsUnlocked = true;
                            Execute();
                        }
                        if (resp == "ES")
                        {
                            SetNextState();
                        }
                    }
                    break;
                case IdentifyDeviceState.TryVulkan:
                    if (resp.StartsWith("T "))
                    {
                        knowsI = true;
                        Detected = Platforms.Vulkan;
                    }
                    nextCommandCounter = 0;
                    break;
                case IdentifyDeviceState.VulkanServiceMode:
                    nextCommandCounter = 0;
                    break;
                case IdentifyDeviceState.TryGobi:
                    if (resp.StartsWith("HG"))
                    {
                        Detected = Platforms.Gobi;
                    }
                    nextCommandCounter = 0;
                    break;
                case IdentifyDeviceState.TryGobiBoost:
                    // A reply containing HR83 or HG63 anywhere gives GobiBoost, and exactly "HG-F"
                    // gives GobiF; any reply here ends detection, because this is the last probe
                    // in the Vulkan and Gobi chain.
                    if (resp.IndexOf("HR83") > -1 || resp.IndexOf("HG63") > -1)
                    {
                        Detected = Platforms.GobiBoost;
                    }
                    if (resp == "HG-F")
                    {
                        Detected = Platforms.GobiF;
                    }
                    doneSending = 1;
                    break;
                case IdentifyDeviceState.TryEisberg:
                    // These probes finish detection on a matching prefix; any other reply re-arms
                    // the delay so SetNextState moves on to the next probe.
                    if (resp.StartsWith("PST"))
                    {
                        Detected = Platforms.Eisberg;
                        doneSending = 1;
                    }
                    else
                    {
                        nextCommandCounter = 0;
                    }
                    break;
                case IdentifyDeviceState.TryTaurus:
                    if (resp.StartsWith("X="))
                    {
                        Detected = Platforms.Taurus;
                        doneSending = 1;
                    }
                    else nextCommandCounter = 0;
                    break;
                case IdentifyDeviceState.TryGenericSICS:
                    if (resp.StartsWith("I2"))
                    {
                        Detected = Platforms.SICSBalance;
                        doneSending = 1;
                    }
                    else nextCommandCounter = 0;
                    break;
                case IdentifyDeviceState.GetServiceModeStatus:
                    if (resp.StartsWith("XP0600 A"))
                    {
                        // The number after "XP0600 A" and a space is parsed; for example, XP0600 A
                        // 1 gives 1. Int32.Parse throws FormatException on text that is not a
                        // number.
                        String replyCode = resp.Substring("XP0600 A".Length + 1);
                        serviceModeStatus = Int32.Parse(replyCode);

                    }
                    nextCommandCounter = 0;
                    break;

                case IdentifyDeviceState.CheckServiceSessionContol:
                    if (resp.StartsWith("XM1070 A"))
                    {
                        String reply = resp.Substring("XM1070 A".Length + 1);
                        String reply2 = reply.Trim('"');
                        AuthenticationToken token = new AuthenticationToken(reply2);
                        serviceSessionReplyCode = token.ReplyCode;
                    }
                    else if (resp.StartsWith("ES"))
                    {
                        serviceSessionReplyCode = String.Empty;
                    }
                    nextCommandCounter = 0;
                    break;
                case IdentifyDeviceState.RequestServiceSessionConnection:
                    // An accepted request re-arms the delay toward CheckForTigrisOrLotus. An "E"
                    // reply reports its quoted message as an Error, skipping the space and two
                    // more characters after "XM1070 E". An "I" reply reports a fixed
                    // authentication message.
                    if (resp.StartsWith("XM1070 A"))
                    {
                        nextCommandCounter = 0;
                    }
                    else if (resp.StartsWith("XM1070 E"))
                    {
                        String errMsg = resp.Substring("XM1070 E".Length + 3);
                        String errMsg2 = errMsg.Trim('"');
                        Result.Data = errMsg2;
                        Result.Success = false;
                        Update(ActivityEventState.Error);
                        return;
                    }
                    else if (resp.StartsWith("XM1070 I"))
                    {
                        
                        String errMsg = "Failed to connect:\n"+"Incorrect Authentication Token";

                        Result.Data = errMsg;
                        Result.Success = false;
                        Update(ActivityEventState.Error);
                        return;
                    }

                    break;
            }
            if (doneSending == 1)
            {
                Result.Success = true;
                Update(ActivityEventState.Done);
                return;
            }
            // When detection has not finished, the platform found so far and the current state are
            // published as progress.
            identifyDeviceResult.Type = Detected;
            identifyDeviceResult.State = identifyDeviceState;
            Update();
        }


        private void SetNextState()
        {
            // This re-arms the delay so the next tick counts toward sending the probe for the new
            // state. A probe sent from inside this method stops it again until a reply arrives.
            nextCommandCounter = 0;
            switch (identifyDeviceState)
            {
                // SetNextParams only returns to InitialState once the connection is open;
                // otherwise the state stays, and the next Execute applies new parameters.
                case IdentifyDeviceState.SetNextParams:
                    if (myInterface.Connected)
                        identifyDeviceState = IdentifyDeviceState.InitialState;
                    break;
                case IdentifyDeviceState.InitialState:
                    // The service session is requested only when the XM1070 exchange produced a
                    // reply code; otherwise probing starts with CheckForTigrisOrLotus.
                    if (commEstablished && doneSendingXM1070)
                    {
                        if (serviceSessionReplyCode != String.Empty)
                        {
                            identifyDeviceState = IdentifyDeviceState.RequestServiceSessionConnection;
                        }
                        else
                        {
                            identifyDeviceState = IdentifyDeviceState.CheckForTigrisOrLotus;
                        }
                    }
                    else if (SmartMode)
                        if (passInitialState++ > 1)
                        {
                            // The test reads the counter before incrementing it, so passes 0 and 1
                            // stay in InitialState and the third pass switches to SetNextParams.
                            passInitialState = 0;
                            identifyDeviceState = IdentifyDeviceState.SetNextParams;
                        }

                    break;
                case IdentifyDeviceState.CheckForTigrisOrLotus:
                    identifyDeviceState = IdentifyDeviceState.TryXMCommand;
                    break;
                case IdentifyDeviceState.SwitchServiceMode:
                    identifyDeviceState = IdentifyDeviceState.GetTypeDataDesignation;
                    break;
                case IdentifyDeviceState.CheckForWeighingModule:
                    if (knowsCOPT)
                    {
                        identifyDeviceState = IdentifyDeviceState.GetServiceModeStatus;
                    }
                    else
                    {
                        identifyDeviceState = IdentifyDeviceState.TryXMCommand;
                    }
                    break;
                case IdentifyDeviceState.GetServiceModeStatus:

                        identifyDeviceState = IdentifyDeviceState.SwitchServiceMode;

                    break;
                // A device that answered XM0000 is asked for its last service date; one that
                // answered only XP0000 goes straight to the type data, and one that answered
                // neither goes on to the Vulkan probe.
                case IdentifyDeviceState.TryXMCommand:
                    if (knowsXM0000)
                    {
                        identifyDeviceState = IdentifyDeviceState.GetLastServiceDate;
                    }
                    else if (knowsXP0000)
                    {
                        identifyDeviceState = IdentifyDeviceState.GetTypeDataDesignation;
                    }
                    else
                    {
                        identifyDeviceState = IdentifyDeviceState.TryVulkan;
                    }
                    break;
                case IdentifyDeviceState.GetLastServiceDate:
                    if (knowsXP0000)
                    {
                        identifyDeviceState = IdentifyDeviceState.GetTypeDataDesignation;
                    }
                    else
                    {
                        identifyDeviceState = IdentifyDeviceState.GetBalanceType;
                    }
                    break;
                case IdentifyDeviceState.GetTypeDataDesignation:
                    // Once an XP0314 reply has been seen the state does not change here. Otherwise
                    // the COPT probe is sent at once through Execute instead of waiting for the
                    // delay.
                    if (!knowsXP0314)
                    {
                        if (knowsXP0000)
                        {
                            identifyDeviceState = IdentifyDeviceState.CheckForWeighingModule;
                            Execute();
                        }
                        else
                            identifyDeviceState = IdentifyDeviceState.TryEisberg;
                    };
                    break;
                case IdentifyDeviceState.TryVulkan:
                    if (knowsI)
                    {
                        identifyDeviceState = IdentifyDeviceState.VulkanServiceMode;
                    }
                    else
                    {
                        identifyDeviceState = IdentifyDeviceState.TryEisberg;
                    }
                    break;
                case IdentifyDeviceState.VulkanServiceMode:
                    identifyDeviceState = IdentifyDeviceState.TryGobi;
                    break;
                case IdentifyDeviceState.TryGobi:
                    identifyDeviceState = IdentifyDeviceState.TryGobiBoost;
                    break;
                case IdentifyDeviceState.TryEisberg:
                    identifyDeviceState = IdentifyDeviceState.TryTaurus;
                    break;
                // Generic SICS is tried only when TryUserModeSICS is set; either way the chain
                // then wraps round to CheckForTigrisOrLotus.
                case IdentifyDeviceState.TryTaurus:
                    if (TryUserModeSICS)
                        identifyDeviceState = IdentifyDeviceState.TryGenericSICS;
                    else
                        identifyDeviceState = IdentifyDeviceState.CheckForTigrisOrLotus;
                    break;
                case IdentifyDeviceState.TryGenericSICS:
                     identifyDeviceState = IdentifyDeviceState.CheckForTigrisOrLotus;
                    break;
                case IdentifyDeviceState.CheckServiceSessionContol:
                     if (serviceSessionReplyCode != String.Empty)
                     {
                         identifyDeviceState = IdentifyDeviceState.RequestServiceSessionConnection;
                     }
                     else
                     {
                         identifyDeviceState = IdentifyDeviceState.CheckForTigrisOrLotus;
                     }
                    break;
                case IdentifyDeviceState.RequestServiceSessionConnection:
                     identifyDeviceState = IdentifyDeviceState.CheckForTigrisOrLotus;
                    break;
            }
            // The new state is published on every call, even when the state did not change.
            identifyDeviceResult.State = identifyDeviceState;
            if (identifyDeviceResult.State == IdentifyDeviceState.SetNextParams)
                passInitialState = 0;
            Result.Data = identifyDeviceResult;
            Update();
        }

        private void SendToInterface(String output)
        {
            // This starts the response timeout and stops the next-command delay until a reply
            // arrives; armed before the send, so that a quick reply's restart isn't overwritten.
            responseTimeoutCounter = 0;
            nextCommandCounter = INFINITE;
            myInterface.Send(output);
        }

        private void TimeoutHandler(object sender, TimeoutEventArgs e)
        {
            // Same test as SetCurrentState: for a fixed device type the first tick finishes the
            // activity as a success without probing.
            if (DeviceType != DeviceType.None && DeviceType != DeviceType.Ethernet && DeviceType != DeviceType.SerialAuto)
            {
                Result.Success = true;
                Update(ActivityEventState.Done);
                return;
            }
            if (responseTimeoutCounter > INFINITE)
            {
                int count;
                // InitialState waits 5 ticks for a reply to XM1070, and every other probe waits
                // 30; for example, a probe sent at tick 0 with no reply times out on tick 30.
                if (identifyDeviceState == IdentifyDeviceState.InitialState)
                {
                    count = 5;
                }
                else
                {
                    count = 30;
                }
                if (++responseTimeoutCounter == count)
                {
                    responseTimeoutCounter = INFINITE;
                    switch (identifyDeviceState)
                    {
                        // After a timeout, most states move on and send the next probe at once,
                        // without the 2-tick delay.
                        default:
                            SetNextState();
                            Execute();
                            return;
                        // Silence after the last probe of the Gobi chain finishes the activity as
                        // a success with whatever Detected already holds.
                        case IdentifyDeviceState.TryGobiBoost:
                            Result.Success = true;
                            Update(ActivityEventState.Done);
                            return;
                        case IdentifyDeviceState.SetNextParams:
                                Execute();
                                return;
                        case IdentifyDeviceState.InitialState:
                        // The counter is incremented before the test: the first two timeouts
                        // resend XM1070, and the third clears it and runs SetNextState before
                        // sending. Without a finished exchange that stays in InitialState, unless
                        // the SmartMode pass count moves on.
                        if (++trySendingXM1070 > 2)
                            {
                                trySendingXM1070 = 0;
                                SetNextState();
                                Execute();
                                return;
                            }
                            Execute();
                            return;
                    }
                }
            }
            if (nextCommandCounter > INFINITE)
            {
                // Set to 0 by a reply or by SetNextState, the counter reaches 2 on the second
                // tick; it is stopped again before SetNextState and Execute so that they can
                // re-arm it.
                if (++nextCommandCounter == 2)
                {
                    nextCommandCounter = INFINITE;
                    SetNextState();
                    Execute();
                }
            }
        }
    }
}
