/*
 * Keys a type designation into the instrument as a state machine run by two callbacks, the timer
 * expiry and the received-string handler, which share one Timeout, the state in
 * activityResult.LoaderState and the position in indexToCurrentDigit. Execute must run first: it
 * reads the type from the data block, sends the first "%X30", attaches the string handler and
 * starts the timer. Expiries send the remaining presses and then "%X29", and the "X=29" echo
 * starts keying the remaining characters one at a time. After the last character, only a reply
 * matching balanceType raises Done; timeouts while waiting for "X=29" or that reply, a device
 * error reply, or an unkeyable character raise Error.
 */
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using System;

namespace PRIRONOR.DevicePackage.Devices.Taurus
{
    /// <summary>
    /// Keys in the type designation: it selects a family with repeated "%X30" presses, enters with
    /// "%X29", keys the characters after the two-letter prefix, and waits for a type reply.
    /// </summary>
    public class TaurusTDLoader : Activity
    {
        /// <summary>
        /// A single timer serves every state. Each handler stops it and then restarts it with the
        /// wait that suits the next state.
        /// </summary>
        private Timeout timeout;
        /// <summary>
        /// Holds LoaderState, which both callbacks switch on. The constructor publishes it as
        /// Result.Data.
        /// </summary>
        private TaurusTDLoaderResult activityResult;
        /// <summary>
        /// The text being keyed. It is set only when "X=29" arrives, so it stays null until then.
        /// </summary>
        private string lpszCurrentDigit;
        private int indexToCurrentDigit;
        private string balanceType;
        /// <summary>
        /// Key code of the last character StrTox accepted, from 0 to 10. Incoming echoes are
        /// matched against it.
        /// </summary>
        private int lastDigitSent;

        /// <summary>
        /// Number of "%X30" presses still to send after the one sent in Execute.
        /// </summary>
        public int FamilyCounter { get; set; }

        public TaurusTDLoader()
        {
            activityResult = new TaurusTDLoaderResult();
            Result.Data = activityResult;
            balanceType = string.Empty;
            indexToCurrentDigit = 0;
        }

        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                balanceType = ((TaurusData)DeviceContext.GetDataBlock()).TypeDefinition.TDNR.TaurusType;

                // The error is set on Result but no Update is raised, and Initialized stays false,
                // so a later call runs this check again.
                if (!balanceType.StartsWith("AT") && !balanceType.StartsWith("PRIRONOR") && !balanceType.StartsWith("UT"))
                {
                    Result.Error = DevicePackageError.Err_TDNR_Format;
                    return false;
                }

                // AT gives one "%X30", PRIRONOR two and UT three. The first press is sent at once
                // and the counter decremented, so timeouts send the rest.
                if (balanceType.StartsWith("AT"))
                    FamilyCounter = 1;

                if (balanceType.StartsWith("PRIRONOR"))
                    FamilyCounter = 2;

                if (balanceType.StartsWith("UT"))
                    FamilyCounter = 3;

                // The state leaves Nil right before the handler is attached, which is what End
                // tests before unsubscribing.
                activityResult.LoaderState = TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForX30;
                DeviceContext.Interface.StringReceived += new StringReceivedHandler(TaurusTDLoader_StringReceived);

                DeviceContext.Interface.Send("%X30");

                FamilyCounter--;
                indexToCurrentDigit = 0;
                // The timer is created only after the first press has been sent.
                timeout = Timeout.CreateTimeout(2000);
                timeout.TimeoutHandler += new TimeoutEventHandler(Timeout_TimeoutEvent);
                timeout.StartTimeout();
                Result.Initialized = true;

                return true;
            }

            // Calls after initialization change nothing and report true.
            return true;
        }

        private void Timeout_TimeoutEvent(object sender, TimeoutEventArgs e)
        {
            // The timer is stopped first because every branch below either restarts it or ends the
            // activity.
            timeout.StopTimeOut();

            switch (activityResult.LoaderState)
            {
                // Waits of 6 s for the "X=29" echo or 12 s for the type reply end with "%X4" and a
                // timeout error.
                case TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForX29:
                case TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForTYPEOK:
                    DeviceContext.Interface.Send("%X4");
                    Result.Success = false;
                    Result.Error = DevicePackageError.Err_Timeout;
                    Update(ActivityEventState.Error);
                    break;

                // Here a 2 s timeout is the expected pacing between "%X30" presses, not a failure.
                case TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForX30:

                    // The post-decrement makes the count work out. PRIRONOR starts at 2, is 1
                    // after Execute, sends a second press here and drops to 0, and the next expiry
                    // sees 0 and sends "%X29". AT, starting at 1, goes straight to "%X29".
                    if (FamilyCounter-- > 0)
                    {
                        DeviceContext.Interface.Send("%X30");
                        timeout.StartTimeout(2000);
                        activityResult.LoaderState = TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForX30;
                    }
                    else
                    {
                        DeviceContext.Interface.Send("%X29");
                        timeout.StartTimeout(6000);
                        activityResult.LoaderState = TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForX29;
                    }

                    break;

                // An unconfirmed digit is not an error here. The timeout moves on to the next
                // character anyway, and after the last one "%X11" is sent.
                case TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForDigitConfirm:
                    // With "201", an expiry on '2' moves on to '0' and then to '1'. An expiry on
                    // '1' makes the index 3, which equals the length, so "%X11" is sent.
                    indexToCurrentDigit++;
                    if (indexToCurrentDigit < lpszCurrentDigit.Length)
                    {
                        SendDigit(lpszCurrentDigit[indexToCurrentDigit]);
                    }
                    else
                    {
                        DeviceContext.Interface.Send("%X11");
                        timeout.StartTimeout(12000);
                        activityResult.LoaderState = TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForTYPEOK;
                    }

                    break;
            }
        }

        public override void End()
        {
            // The handler is attached only when the state leaves Nil, so an activity that never
            // started is not unsubscribed.
            if (activityResult.LoaderState > TaurusTDLoaderResult.TaurusTDState.TCStatus_Nil)
            {
                DeviceContext.Interface.StringReceived -= new StringReceivedHandler(TaurusTDLoader_StringReceived);
            }

            // The timer is null when Execute stopped at the type check, because it is created only
            // after that check passes.
            if (timeout != null)
            {
                timeout.DeleteTimeout();
            }

            base.End();
        }

        private void TaurusTDLoader_StringReceived(object sender, StringReceivedEventArgs e)
        {
            string[] strArray;
            string s;
            bool bKeyCheck;

            switch (e.ReceivedString)
            {
                // Device error replies "ES" and "EL" abort in any state, before the state-specific
                // handling runs.
                case "ES":
                    Result.Error = DevicePackageError.Err_SICS_ES;
                    Update(ActivityEventState.Error);
                    return;

                case "EL":
                    Result.Error = DevicePackageError.Err_SICS_EL;
                    Update(ActivityEventState.Error);
                    return;
            }

            switch (activityResult.LoaderState)
            {
                case TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForX29:

                    // Other strings are ignored, and the 6 s wait keeps running.
                    if (e.ReceivedString != "X=29") break;

                    timeout.StopTimeOut();
                    // Skips the two-letter family prefix. For "PRIRONOR" this starts the keyed
                    // text with "NNETOR", which StrTox rejects.
                    lpszCurrentDigit = balanceType.Substring(2);
                    // indexToCurrentDigit is still 0 from Execute, so keying starts at the first
                    // character after the prefix.
                    SendDigit(lpszCurrentDigit[indexToCurrentDigit]);

                    break;

                case TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForTYPEOK:
                    // Splitting on space and ':' lets a type reply spread over two tokens be
                    // joined and compared with balanceType.
                    strArray = e.ReceivedString.Split(new char[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);

                    // A reply "T: AT 201" splits into T, AT and 201, and the last two join to
                    // "AT201". Replies with fewer than two tokens, or whose join differs from
                    // balanceType, are ignored while the 12 s wait runs. Tokens after the third
                    // are not used.
                    if (strArray.Length <= 1) break;

                    s = strArray[1];

                    if (strArray.Length > 2)
                        s += strArray[2];

                    if (s != balanceType) break;

                    timeout.StopTimeOut();
                    Result.Success = true;
                    Update(ActivityEventState.Done);

                    break;

                case TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForDigitConfirm:

                    // An echo that does not match lastDigitSent leaves bKeyCheck false and the 2 s
                    // timer running, and its expiry then advances anyway.
                    bKeyCheck = false;
                    switch (e.ReceivedString)
                    {
                        case "X=8":
                            if (lastDigitSent != 9) break;
                            bKeyCheck = true;
                            break;

                        case "X=9":
                            if (lastDigitSent != 6) break;
                            bKeyCheck = true;
                            break;

                        case "X=10":
                            if (lastDigitSent != 3) break;
                            bKeyCheck = true;
                            break;

                        case "X=12":
                            if (lastDigitSent != 8) break;
                            bKeyCheck = true;
                            break;

                        case "X=13":
                            if (lastDigitSent != 5) break;
                            bKeyCheck = true;
                            break;

                        case "X=14":
                            if (lastDigitSent != 2) break;
                            bKeyCheck = true;
                            break;

                        // "X=15" confirms the decimal separator, which StrTox codes as 10.
                        case "X=15":
                            if (lastDigitSent != 10) break;
                            bKeyCheck = true;
                            break;

                        case "X=16":
                            if (lastDigitSent != 7) break;
                            bKeyCheck = true;
                            break;

                        case "X=17":
                            if (lastDigitSent != 4) break;
                            bKeyCheck = true;
                            break;

                        case "X=18":
                            if (lastDigitSent != 1) break;
                            bKeyCheck = true;
                            break;

                        case "X=19":
                            if (lastDigitSent == 0) bKeyCheck = true;
                            break;
                    }

                    if (bKeyCheck)
                    {
                        timeout.StopTimeOut();

                        if (lpszCurrentDigit == null) return;

                        indexToCurrentDigit++;

                        // For "201", confirming '2' sends '0', and confirming '1' makes the index
                        // 3, which ends keying with "%X11".
                        if (indexToCurrentDigit < lpszCurrentDigit.Length)
                        {
                            SendDigit(lpszCurrentDigit[indexToCurrentDigit]);
                        }
                        else
                        {
                            DeviceContext.Interface.Send("%X11");
                            // Wait for the type reply, as after an unconfirmed last digit.
                            timeout.StartTimeout(12000);
                            activityResult.LoaderState = TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForTYPEOK;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Each accepted character restarts the 2 s confirmation timer. Unlike the sticker
        /// controller, an unkeyable character ends the activity instead of skipping ahead.
        /// </summary>
        public void SendDigit(char digit)
        {
            string text = string.Empty;
            int newLastDigitSent = -1;

            // lastDigitSent is updated only after StrTox succeeds, so echo checks always compare
            // against the character actually sent.
            if ((newLastDigitSent = StrTox(ref text, digit)) >= 0)
            {
                DeviceContext.Interface.Send(text);
                lastDigitSent = newLastDigitSent;
                timeout.StartTimeout(2000);
                activityResult.LoaderState = TaurusTDLoaderResult.TaurusTDState.TCStatus_WaitForDigitConfirm;
            }
            else
            {
                // No timer is restarted here, so this error is the final event of the keying.
                Result.Error = DevicePackageError.Err_Unknown;
                Update(ActivityEventState.Error);
            }
        }

        /// <summary>
        /// Returns the code that was keyed: 0-9 for digits, 10 for '.' or ',', and -1 for anything
        /// else, which has no key.
        /// </summary>
        private int StrTox(ref string lpszBuffer6, char digit)
        {
            int keyCode = -1;

            if (char.IsDigit(digit))
                keyCode = digit - '0';
            else
                keyCode = -1;

            // '.' and ',' override the -1 from the digit test, so both keys map to the same
            // separator code.
            if (digit == '.' || digit == ',')
                keyCode = 10;

            // Digits 0 to 9 use the same key commands as the sticker controller's mapping. Code 10
            // adds "%X15".
            switch (keyCode)
            {
                case 0:
                    lpszBuffer6 = "%X19";
                    break;

                case 1:
                    lpszBuffer6 = "%X18";
                    break;

                case 2:
                    lpszBuffer6 = "%X14";
                    break;

                case 3:
                    lpszBuffer6 = "%X10";
                    break;

                case 4:
                    lpszBuffer6 = "%X17";
                    break;

                case 5:
                    lpszBuffer6 = "%X13";
                    break;

                case 6:
                    lpszBuffer6 = "%X9";
                    break;

                case 7:
                    lpszBuffer6 = "%X16";
                    break;

                case 8:
                    lpszBuffer6 = "%X12";
                    break;

                case 9:
                    lpszBuffer6 = "%X8";
                    break;

                case 10:
                    lpszBuffer6 = "%X15";
                    break;

                default:
                    lpszBuffer6 = string.Empty;
                    break;
            }

            // The key code is returned instead of the buffer, so SendDigit tests for a value of 0
            // or more rather than an empty string.
            return keyCode;
        }
    }
}
