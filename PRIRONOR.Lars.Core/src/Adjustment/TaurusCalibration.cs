/*
 * Drives a calibration of a device over a text interface as a state machine that advances on each
 * string the device sends. The first Execute call subscribes to incoming strings and creates a
 * timer. Later calls can carry an adjustment weight, and each sends the opening command for the
 * chosen function. For Internal, the device is then only watched for its calibration end, stop,
 * error or begin messages. For Standard, the stored weight is keyed in one character at a time,
 * each key command waiting for its echo before the next is sent. Progress is kept in the
 * TaurusCalibrationResult that is also Result.Data, and End and CancelAdjustment send %X4 unless
 * the run reached Done or Quit.
 */
namespace PRIRONOR.Lars.Core.Adjustment
{
    using System;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.IO;

    public class TaurusCalibration : Activity
    {
        /// <summary>
        /// Also set as Result.Data, so the Function, Status and State written here are what users
        /// of the activity see.
        /// </summary>
        TaurusCalibrationResult activityResult;
        /// <summary>
        /// Created on the first Execute call and deleted and set to null in End; each wait for a
        /// device reply starts it again.
        /// </summary>
        Timeout timeout;
        /// <summary>
        /// Value StrTox returned for the last key sent (0 to 9 for digits, 10 for a separator),
        /// compared with the echoed X=n reply to confirm that key.
        /// </summary>
        int lastDigitSent;
        /// <summary>
        /// The adjustment weight as text, read back from the data block when X=21 arrives; its
        /// characters are keyed in order.
        /// </summary>
        string lpszCurrentDigit;
        /// <summary>
        /// Position in lpszCurrentDigit of the digit now being keyed in; it is set to 0 each
        /// time keying of the weight starts.
        /// </summary>
        int indexToCurrentDigit;

        /// <summary>
        /// Construct a Taurus calibration instance.
        /// </summary>
        public TaurusCalibration(AdjustmentTypes type)
        {
            // Function and AdjustmentType both start as the given type; Execute and the string
            // handler branch only on Function.
            activityResult = new TaurusCalibrationResult();
            activityResult.AdjustmentType = type;
            activityResult.Function = type;
            Result.Data = activityResult;

            // Temperatures are reported as the literal n/a; nothing in this class measures them.
            activityResult.StartTemperature = "n/a";
            activityResult.EndTemperature = "n/a";
        }

        /// <summary>
        /// End the activity.
        /// </summary>
        public override void End()
        {
            // The timer exists only if Execute ran its first call, hence the null check.
            if (timeout != null)
            {
                timeout.DeleteTimeout();
                timeout = null;
            }

            // Unsubscribing keeps later device strings from moving the state machine once the
            // activity has ended.
            DeviceContext.Interface.StringReceived -= Interface_StringReceived;

            // Only a run that has not reached Done or Quit gets EndTime stamped here and %X4 sent;
            // a finished run keeps the EndTime set when it finished.
            if (activityResult.State != (int)TaurusCalibrationState.Done && activityResult.State != (int)TaurusCalibrationState.Quit)
            {
                activityResult.EndTime = DateTime.Now;
                DeviceContext.Interface.Send("%X4");
            }

            base.End();
        }

        /// <summary>
        /// Execute the Taurus calibration.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public override bool Execute(params object[] args)
        {
            // The first call only sets up: it creates the timer, subscribes to device strings and,
            // for Internal, already sends %X5; it returns true without reading args, so a weight
            // has to come on a later call.
            if (!Result.Initialized)
            {
                timeout = Timeout.CreateTimeout(100);
                timeout.TimeoutHandler += Timeout_Timeout;
                DeviceContext.Interface.StringReceived += Interface_StringReceived;
                // Standard only gets the No proposal prompt here; its %X21 is sent by a later
                // Execute call.
                switch (activityResult.Function)
                {
                    case AdjustmentTypes.Internal: 
                        activityResult.Prompt = "Internal";
                        activityResult.StartTime = DateTime.Now;
                        DeviceContext.Interface.Send("%X5");
                        timeout.StartTimeout(1000);
                        activityResult.Status = (TaurusCalibrationStatus.TCStatus_WaitForX5);
                        break;
                    default: 
                        activityResult.Prompt = "No proposal";
                        break;
                }
                // Starting is raised after the first command goes out, and Initialized is set last
                // so the next call takes the weight path below.
                Update(ActivityEventState.Starting);
                Result.Initialized = true;
                return true;
            }

            // args[0] must be a string number in Utilities.NumberFormat; a non-string or
            // unparsable value lands in the catch, and a rejected data-block write takes the else
            // branch, both marking the weight invalid and returning false without raising an
            // event.
            if (args.Length > 0)
            {
                try
                {
                    activityResult.AdjustmentWeight = Double.Parse((string)args[0], Utilities.NumberFormat);
                    // The X=21 handler reads the weight back from this data-block entry, not from
                    // AdjustmentWeight, so this write is what gets keyed in.
                    DataItem DataItem = DeviceContext.SetDataToDataBlock(DataID.INTERVAL_ADJUSTMENT_WEIGHT, activityResult.AdjustmentWeight);
                    if (DataItem.Error == DevicePackageError.Ok) activityResult.AdjustmentWeightIsValid = true;
                    else
                    {
                        activityResult.AdjustmentWeightIsValid = false; return false;
                    }
                }
                catch { activityResult.AdjustmentWeightIsValid = false; return false; }
            }

            // Calls without args skip the weight step and just start the chosen function, so a
            // Standard run keys whatever weight the data block already holds; Internal resends %X5
            // even though the first call sent it.
            switch (activityResult.Function)
            {
                case AdjustmentTypes.Internal: 
                    activityResult.StartTime = System.DateTime.Now;
                    DeviceContext.Interface.Send("%X5");
                    timeout.StartTimeout(1000);
                    activityResult.Status = (TaurusCalibrationStatus.TCStatus_WaitForX5);
                    break;
                case AdjustmentTypes.Standard:
                    activityResult.StartTime = System.DateTime.Now;
                    DeviceContext.Interface.Send("%X21");
                    timeout.StartTimeout(1000);
                    activityResult.Status = (TaurusCalibrationStatus.TCStatus_WaitForX21);
                    break;
                // Any other Function returns false here, although the first call returned true
                // with the No proposal prompt.
                default: return false;
            }

            return true;
        }

        /// <summary>
        /// Handler for Timeout events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timeout_Timeout(object sender, TimeoutEventArgs e)
        {
            // An expiry only stops and restarts the timer; it changes no status and sends nothing,
            // so the activity goes on waiting for its reply.
            if (timeout != null)
            {
                timeout.StopTimeOut();
                timeout.StartTimeout();
            }
        }

        /// <summary>
        /// Interface event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Interface_StringReceived(object sender, StringReceivedEventArgs e)
        {
            bool bRightDigit = false;

            // Strings that match nothing for the current Function and Status are ignored, so other
            // device output leaves the state alone.
            switch (activityResult.Function)
            {
                case AdjustmentTypes.Internal:
                    switch (activityResult.Status)
                    {
                        case TaurusCalibrationStatus.TCStatus_WaitForX5:
                            // Only the exact echo X=5 stops the timer and moves on; the CAL
                            // messages are accepted only after it.
                            if (e.ReceivedString == "X=5")
                            {
                                timeout.StopTimeOut();
                                activityResult.Status = TaurusCalibrationStatus.TCStatus_WaitForCalEnd;
                            }
                            break;
                        case TaurusCalibrationStatus.TCStatus_WaitForCalEnd:
                            // CAL END completes the run as Done; CAL STOP and CAL ERROR both end
                            // in Quit, told apart by the error they set.
                            if (e.ReceivedString == "CAL END")
                            {
                                activityResult.State = (int)TaurusCalibrationState.Done;
                                activityResult.EndTime = DateTime.Now;
                                Update(ActivityEventState.Completed);
                            }
                            else if (e.ReceivedString == "CAL STOP")
                            {
                                activityResult.State = (int)TaurusCalibrationState.Quit;
                                activityResult.EndTime = DateTime.Now;
                                Result.Error = DevicePackageError.User_adjustment_stopped;
                                Update(ActivityEventState.Failed);
                            }
                            else if (e.ReceivedString == "CAL ERROR")
                            {
                                activityResult.State = (int)TaurusCalibrationState.Quit;
                                activityResult.EndTime = DateTime.Now;
                                Result.Error = DevicePackageError.Calibration_error;
                                Update(ActivityEventState.Failed);
                            }
                            else if (e.ReceivedString == "CAL BEGIN")
                            {
                                // CAL BEGIN does not finish the run: it sets State to Idle and
                                // restarts StartTime, so StartTime marks the device's own start
                                // report.
                                activityResult.State = (int)TaurusCalibrationState.Idle;
                                activityResult.StartTime = DateTime.Now;
                                Update(ActivityEventState.DataChanged);
                            }
                            break;
                    }
                    break;

                case AdjustmentTypes.Standard:
                    switch (activityResult.Status)
                    {
                        case TaurusCalibrationStatus.TCStatus_WaitForX21:
                            if (e.ReceivedString == "X=21")
                            {
                                timeout.StopTimeOut();
                                // The weight saved by Execute is read back and turned into text,
                                // and keying starts at its first character; SendDigit sets Status
                                // to WaitForDigitConfirm. With no data item nothing is keyed and
                                // Status stays WaitForX21.
                                DataItem di = DeviceContext.GetDataFromDataBlock(DataID.INTERVAL_ADJUSTMENT_WEIGHT);
                                if (di != null)
                                {
                                    lpszCurrentDigit = di.Data.ToString();
                                    indexToCurrentDigit = 0;
                                    // For a weight whose text is 2.5, the first key is '2', sent
                                    // as %X14.
                                    SendDigit(lpszCurrentDigit[indexToCurrentDigit]);
                                }
                                // These steps run whether or not a data item was found.
                                activityResult.Prompt = String.Empty;
                                activityResult.State = (int)TaurusCalibrationState.Idle;
                                activityResult.StartTime = DateTime.Now;
                                Update(ActivityEventState.DataChanged);
                            }
                            break;
                        case TaurusCalibrationStatus.TCStatus_WaitForDigitConfirm:
                            // An X=n echo counts only if it matches the key last sent; a mismatch
                            // or any other string leaves bRightDigit false, and the activity keeps
                            // waiting. The table mirrors StrTox: '7' goes out as %X16 and is
                            // confirmed by X=16 with lastDigitSent 7.
                            bRightDigit = false;
                            switch (e.ReceivedString)
                            {
                                case "X=8": if (lastDigitSent == 9) bRightDigit = true; break;
                                case "X=9": if (lastDigitSent == 6) bRightDigit = true; break;
                                case "X=10": if (lastDigitSent == 3) bRightDigit = true; break;
                                case "X=12": if (lastDigitSent == 8) bRightDigit = true; break;
                                case "X=13": if (lastDigitSent == 5) bRightDigit = true; break;
                                case "X=14": if (lastDigitSent == 2) bRightDigit = true; break;
                                case "X=15": if (lastDigitSent == 10) bRightDigit = true; break;
                                case "X=16": if (lastDigitSent == 7) bRightDigit = true; break;
                                case "X=17": if (lastDigitSent == 4) bRightDigit = true; break;
                                case "X=18": if (lastDigitSent == 1) bRightDigit = true; break;
                                case "X=19": if (lastDigitSent == 0) bRightDigit = true; break;
                            }
                            if (bRightDigit)
                            {
                                timeout.StopTimeOut();

                                if (lpszCurrentDigit == null) break;
                                // Trace for text 2.5: '2' is confirmed by X=14, '.' (10) by X=15,
                                // '5' by X=13; the index then equals the length 3, so %X11 is sent
                                // instead of another key.
                                indexToCurrentDigit++;

                                if (indexToCurrentDigit < lpszCurrentDigit.Length)
                                {
                                    SendDigit(lpszCurrentDigit[indexToCurrentDigit]);
                                }
                                else
                                {
                                    // Once the last character is confirmed, the X=11 echo is
                                    // awaited before the final CAL FACT OK.
                                    DeviceContext.Interface.Send("%X11");
                                    activityResult.Status = (TaurusCalibrationStatus.TCStatus_WaitForX11);
                                }
                            }
                            break;
                        case TaurusCalibrationStatus.TCStatus_WaitForX11:
                            if (e.ReceivedString == "X=11")
                            {
                                timeout.StopTimeOut();
                                activityResult.Status = (TaurusCalibrationStatus.TCStatus_WaitForCalFactOK);
                            }
                            break;
                        case TaurusCalibrationStatus.TCStatus_WaitForCalFactOK:
                            // Any reply that begins with CAL FACT OK matches, whatever follows;
                            // other replies are ignored and the run stays open.
                            if (e.ReceivedString.StartsWith("CAL FACT OK"))
                            {
                                activityResult.State = (int)TaurusCalibrationState.Done;
                                activityResult.EndTime = DateTime.Now;
                                Update(ActivityEventState.Completed);
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Send 1 digit according to key command protocol.
        /// </summary>
        /// <param name="digit"></param>
        public void SendDigit(char digit)
        {
            // A valid key sends its command, records lastDigitSent, starts the timer with 2000 and
            // sets Status to WaitForDigitConfirm; a character StrTox rejects, such as a minus
            // sign, sends nothing and fails the activity with DevicePackageError.Error.
            string lpszBuffer = String.Empty;

            int x;

            if ((x = StrTox(ref lpszBuffer, digit)) >= 0)
            {
                DeviceContext.Interface.Send(lpszBuffer);
                lastDigitSent = x;
                timeout.StartTimeout(2000);
                activityResult.Status = (TaurusCalibrationStatus.TCStatus_WaitForDigitConfirm);
            }
            else
            {
                Result.Error = DevicePackageError.Error;
                Update(ActivityEventState.Failed); 
            }
        }

        /// <summary>
        /// Convert a digit in a string.
        /// </summary>
        /// <param name="lpszBuffer6"></param>
        /// <param name="digit"></param>
        /// <returns></returns>
        private int StrTox(ref string lpszBuffer6, char digit)
        {
            // Digits 0 to 9 map to their value and both '.' and ',' map to 10, so the weight text
            // may use either decimal separator; anything else yields -1 with an empty buffer,
            // which SendDigit treats as failure.
            int lpi = -1;

            if (Char.IsDigit(digit))
                lpi = digit - '0';
            else
                lpi = -1;

            if (digit == '.' || digit == ',')
                lpi = 10;

            // Each value has its own %X command, and the string handler expects the echo X=n with
            // the same number: 0 goes out as %X19 and is confirmed by X=19.
            switch (lpi)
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
                    lpszBuffer6 = String.Empty;
                    break;
            }

            return lpi;
        }

        /// <summary>
        /// Cancel the adjustment.
        /// </summary>
        public void CancelAdjustment()
        {
            // Unlike End, this marks the run Quit and stamps EndTime even if it had reached Done;
            // %X4 goes out only for an unfinished run, and no event is raised.
            if (activityResult.State != (int)TaurusCalibrationState.Done && activityResult.State != (int)TaurusCalibrationState.Quit)
                DeviceContext.Interface.Send("%X4");
            activityResult.State = (int)TaurusCalibrationState.Quit;
            activityResult.EndTime = DateTime.Now;
        }
    }
}
