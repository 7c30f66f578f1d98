using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using System;

namespace PRIRONOR.DevicePackage.Devices.Taurus
{
    public class TaurusStickerController : Activity
    {
        /// <summary>
        /// One object reused for every wait: it is created in Execute and then stopped and
        /// restarted with a new length in each state. Timeout_Handler reads ActiveFunction and
        /// Status to decide what an expiry means.
        /// </summary>
        private Timeout timeout;
        /// <summary>
        /// Position in CurrentDigit of the character being sent. It is reset to 0 at the start of
        /// each line and advanced once per confirmed digit.
        /// </summary>
        private int indexToCurrentDigit;

        public DevicePackageFunction ActiveFunction { get; set; }

        public TaurusStickerControllerStatus Status { get; set; }

        /// <summary>
        /// 1-based number of the line being written. It is reset to 1 when "X=16" arrives and
        /// advanced up to 18 as each line is confirmed.
        /// </summary>
        public int CurrentLine { get; set; }

        /// <summary>
        /// Holds the whole text of the current line as returned by Sticker.GetLine, not a single
        /// digit.
        /// </summary>
        public string CurrentDigit { get; set; }

        /// <summary>
        /// Value of the last digit mapped by StrTox, or -1 before any digit is mapped. The confirm
        /// step accepts an echo only when its number belongs to this value.
        /// </summary>
        public int LastDigitSent { get; set; }

        public TaurusSticker Sticker { get; set; }

        public TaurusStickerController()
        {
            ActiveFunction = DevicePackageFunction.Function_None;
            Status = TaurusStickerControllerStatus.Status_Nil;
            CurrentLine = 1;
            CurrentDigit = string.Empty;
            LastDigitSent = -1;
            indexToCurrentDigit = 0;
        }

        /// <summary>
        /// Deletes and clears the shared timeout and removes the reply handler added in Execute. It
        /// then sends "%X4" on every call, whatever Status is, before the base End runs.
        /// </summary>
        public override void End()
        {
            if (timeout != null)
            {
                timeout.DeleteTimeout();
                timeout = null;
            }

            DeviceContext.Interface.StringReceived -= new StringReceivedHandler(InterfaceString_Received);
            DeviceContext.Interface.Send("%X4");
            base.End();
        }

        /// <summary>
        /// The first call (Result not yet Initialized) only hooks the reply handler and makes sure
        /// the data block holds a TAU sticker. Later calls take the function from args[0] and, for
        /// write or load, the lines from args[1]. Returns true only when a read or write has been
        /// started.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            int index = 0;

            if (!Result.Initialized)
            {
                // Subscribed once here and removed in End; without it no reply reaches the state
                // machine.
                DeviceContext.Interface.StringReceived += new StringReceivedHandler(InterfaceString_Received);

                Sticker = (TaurusSticker)((TaurusData)DeviceContext.GetDataBlock()).GetSticker(StickerType.Sticker_TAU);

                // If the data block has no TAU sticker yet, a new empty one is created and stored,
                // so later calls and Result.Data share the same object.
                if (Sticker == null)
                {
                    Sticker = new TaurusSticker();
                    ((TaurusData)DeviceContext.GetDataBlock()).Sticker = Sticker;
                }

                Result.Data = Sticker;

                Update(ActivityEventState.Initialize);

                Result.Initialized = true;
            }
            else
            {
                ActiveFunction = (DevicePackageFunction)args[0];

                switch (ActiveFunction)
                {
                    case DevicePackageFunction.Function_Write:
                    case DevicePackageFunction.Function_LoadEditData:
                        // args[1] must be a string array of line texts for write and load.
                        string[] sLines = (string[])args[1];
                        Sticker = (TaurusSticker)((TaurusData)DeviceContext.GetDataBlock()).GetSticker(StickerType.Sticker_TAU);
                        Sticker.ErrorLine = -1;

                        foreach (string s in sLines)
                        {
                            if (index + Sticker.LineBase > Sticker.LineCount)
                                break;

                            // The first line rejected by SetLine is reported and the write does
                            // not start, but lines stored before it stay in the sticker.
                            DevicePackageError error = Sticker.SetLine(index + Sticker.LineBase, sLines[index]);

                            if (error != DevicePackageError.Err_None)
                            {
                                Result.Error = error;
                                Update(ActivityEventState.Error);
                                return false;
                            }

                            index++;
                        }

                        // Nothing is sent to the device here. The 100 ms wait expires into
                        // Timeout_Handler, which, seeing Status_StartedForWriting, sends "%X16".
                        Status = TaurusStickerControllerStatus.Status_StartedForWriting;
                        timeout = Timeout.CreateTimeout(100);
                        timeout.TimeoutHandler += new TimeoutEventHandler(Timeout_Handler);
                        timeout.StartTimeout();
                        return true;

                    case DevicePackageFunction.Function_Read:

                        DataItem dataItem = DeviceContext.GetDataFromDataBlock(DataID.Sticker_TAU);

                        // A read needs sticker data already in the data block; otherwise it fails
                        // at once with Err_CellPar and custom code -2.
                        if (dataItem.Status == DataItemStatus.DataStructure_NoData)
                        {
                            Result.Error = DevicePackageError.Err_CellPar;
                            Result.CustomError = -2;
                            Update(ActivityEventState.Error);
                            return false;
                        }

                        // Timeout_Handler reports a timeout for a read started here.
                        timeout = Timeout.CreateTimeout(600000);
                        timeout.TimeoutHandler += new TimeoutEventHandler(Timeout_Handler);
                        Status = TaurusStickerControllerStatus.Status_WaitForX12;
                        // The "X=12" reply restarts the wait at 50 s in InterfaceString_Received
                        // before the sticker lines arrive.
                        DeviceContext.Interface.Send("%X12");
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Handles expiry only for read, write and load. Each of these branches stops the timeout
        /// first, and for write and load the outcome depends on Status.
        /// </summary>
        private void Timeout_Handler(object sender, TimeoutEventArgs e)
        {
            if (ActiveFunction == DevicePackageFunction.Function_Read)
            {
                timeout.StopTimeOut();
                Result.Error = DevicePackageError.Err_Timeout;
                Update(ActivityEventState.Error);
            }

            else if (ActiveFunction == DevicePackageFunction.Function_Write || ActiveFunction == DevicePackageFunction.Function_LoadEditData)
            {
                timeout.StopTimeOut();

                switch (Status)
                {
                    case TaurusStickerControllerStatus.Status_StartedForWriting:

                        // Reloads the sticker from the data block so the lines just stored by
                        // Execute are the ones checked and sent.
                        Sticker = (TaurusSticker)((TaurusData)DeviceContext.GetDataBlock()).GetSticker(StickerType.Sticker_TAU);

                        // Starts the 4 s wait and sets the state before sending "%X16", so both
                        // are in place when the echo arrives (on the link's own thread).
                        timeout.StartTimeout(4000);
                        Status = TaurusStickerControllerStatus.Status_WaitForX16;
                        DeviceContext.Interface.Send("%X16");
                        break;

                    // No "X=16" echo arrived within the 4 s wait, so the write fails with
                    // Err_Timeout.
                    case TaurusStickerControllerStatus.Status_WaitForX16:
                        Result.Error = DevicePackageError.Err_Timeout;
                        Update(ActivityEventState.Error);
                        break;

                    // The line's number was not echoed in time. The line is marked as the error
                    // line, the state parks in WaitForUserInput where replies are ignored, and
                    // CurrentLine is returned as the custom error.
                    case TaurusStickerControllerStatus.Status_WaitForLineConfirm:
                        ((TaurusData)DeviceContext.DataController.DeviceDataBlock).Sticker.SetErrorLine(CurrentLine);
                        Status = TaurusStickerControllerStatus.Status_WaitForUserInput;

                        Result.Error = DevicePackageError.Err_CustomError;
                        Result.CustomError = CurrentLine;
                        Update(ActivityEventState.Error);
                        break;

                    case TaurusStickerControllerStatus.Status_WaitForErrorsAtEnd:
                        Result.Error = DevicePackageError.Err_Unknown;
                        Update(ActivityEventState.Error);
                        break;
                }
            }
        }

        private void InterfaceString_Received(object sender, StringReceivedEventArgs e)
        {
            string taustring = string.Empty;
            string receivedString = e.ReceivedString;
            string[] strArray = receivedString.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            var cwLines = 0;
            Boolean bKeyCheck = false;

            if (ActiveFunction == DevicePackageFunction.Function_Read)
            {
                // The device answers "%X12" with "X=12", and the wait is then reset to 50 s for
                // the sticker lines.
                if (e.ReceivedString == "X=12")
                {
                    timeout.StopTimeOut();
                    timeout.StartTimeout(50000);
                }
                else if (strArray.Length > 1)
                {
                    taustring = e.ReceivedString;

                    if (taustring.StartsWith("1:"))
                    {
                        Sticker.SetTaurusLine(taustring);
                        Status = TaurusStickerControllerStatus.Status_WaitForNextStickerLine;
                    }
                    
                    if (Status == TaurusStickerControllerStatus.Status_WaitForNextStickerLine)
                    {
                        if (strArray.Length > 0)
                        {
                            // Reports progress as {line number, 18}. int.Parse throws if the first
                            // word has no ':' or no number before it.
                            Result.Data = new int[] { int.Parse(strArray[0].Substring(0, strArray[0].IndexOf(':'))), 18 };
                            this.Update(ActivityEventState.Busy);
                        }

                        if (strArray[0].StartsWith("18:"))
                        {
                            timeout.StopTimeOut();
                            Sticker.SetTaurusLine(e.ReceivedString);

                            if (Sticker.CheckFormat() >= 1)
                            {
                                Result.Error = DevicePackageError.Err_Sticker_Format;
                                Update(ActivityEventState.Error);
                            }

                            ((TaurusData)DeviceContext.GetDataBlock()).Sticker = Sticker;
                            Result.Data = Sticker;

                            Update(ActivityEventState.Done);
                            return;
                        }
                        else
                            Sticker.SetTaurusLine(e.ReceivedString);
                    }
                }

            }
            
            if (ActiveFunction == DevicePackageFunction.Function_Write || ActiveFunction == DevicePackageFunction.Function_LoadEditData)
            {
                switch (Status)
                {
                    // Replies in these states are ignored; WaitForUserInput is where a failed
                    // write parks.
                    case TaurusStickerControllerStatus.Status_WaitForX12:
                    case TaurusStickerControllerStatus.Status_WaitForUserInput:
                        break;

                    // Each digit command is echoed as "X=" with the same number, and an echo
                    // counts only when it belongs to LastDigitSent. For example, digit '3' is sent
                    // as "%X10", and only "X=10" with LastDigitSent 3 confirms it. Any other
                    // string leaves the 4 s wait running.
                    case TaurusStickerControllerStatus.Status_WaitForDigitConfirm:

                        bKeyCheck = false;
                        switch (e.ReceivedString)
                        {
                            case "X=8":
                                if (LastDigitSent != 9) break;
                                bKeyCheck = true;
                                break;

                            case "X=9":
                                if (LastDigitSent != 6) break;
                                bKeyCheck = true;
                                break;

                            case "X=10":
                                if (LastDigitSent != 3) break;
                                bKeyCheck = true;
                                break;

                            case "X=12":
                                if (LastDigitSent != 8) break;
                                bKeyCheck = true;
                                break;

                            case "X=13":
                                if (LastDigitSent != 5) break;
                                bKeyCheck = true;
                                break;

                            case "X=14":
                                if (LastDigitSent != 2) break;
                                bKeyCheck = true;
                                break;

                            case "X=16":
                                if (LastDigitSent != 7) break;
                                bKeyCheck = true;
                                break;

                            case "X=17":
                                if (LastDigitSent != 4) break;
                                bKeyCheck = true;
                                break;

                            case "X=18":
                                if (LastDigitSent != 1) break;
                                bKeyCheck = true;
                                break;

                            case "X=19":
                                if (LastDigitSent == 0)
                                {
                                    bKeyCheck = true;
                                }
                                break;
                        }

                        if (!bKeyCheck) break;

                        timeout.StopTimeOut();
                        indexToCurrentDigit++;

                        // After the last digit of the line, "%X11" is sent instead of another
                        // digit.
                        if (indexToCurrentDigit < CurrentDigit.Length)
                        {
                            SendDigit(CurrentDigit[indexToCurrentDigit]);
                        }
                        else
                        {
                            DeviceContext.Interface.Send("%X11");
                            Status = TaurusStickerControllerStatus.Status_WaitForX11;
                        }

                        break;

                    case TaurusStickerControllerStatus.Status_WaitForX16:
                        if (e.ReceivedString != "X=16") break;

                        timeout.StopTimeOut();
                        CurrentLine = 1;

                        if (Sticker.CheckFormat() >= 0)
                        {
                            Status = TaurusStickerControllerStatus.Status_WaitForUserInput;
                            Result.Error = DevicePackageError.Err_CustomError;
                            Result.CustomError = ((TaurusData)DeviceContext.DataController.DeviceDataBlock).Sticker.ErrorLine;
                            Update(ActivityEventState.Error);
                        }
                        else
                        {
                            CurrentDigit = Sticker.GetLine(CurrentLine);
                            indexToCurrentDigit = 0;
                            SendDigit(CurrentDigit[indexToCurrentDigit]);
                            Status = TaurusStickerControllerStatus.Status_WaitForDigitConfirm;
                        }

                        break;

                    case TaurusStickerControllerStatus.Status_WaitForX11:

                        // After "X=11" the device gets 3 s to echo the line number.
                        if (e.ReceivedString != "X=11") break;

                        timeout.StopTimeOut();
                        timeout.StartTimeout(3000);
                        Status = TaurusStickerControllerStatus.Status_WaitForLineConfirm;
                        break;

                    case TaurusStickerControllerStatus.Status_WaitForLineConfirm:
                        taustring = e.ReceivedString;

                        // Replies with no ':', or whose number fails to parse (TryParse leaves 0),
                        // are dropped. A number other than CurrentLine is ignored, so the 3 s wait
                        // keeps running.
                        if (taustring.IndexOf(':') < 0) return;

                        cwLines = 0;
                        int.TryParse(strArray[0].Substring(0, strArray[0].IndexOf(':')), out cwLines);

                        if (cwLines == 0) return;

                        if (cwLines != CurrentLine) break;

                        timeout.StopTimeOut();
                        Result.Data = new int[] { cwLines, 18 };
                        this.Update(ActivityEventState.Busy);

                        if (CurrentLine == 18)
                        {
                            timeout.StartTimeout(6000);
                            Status = TaurusStickerControllerStatus.Status_WaitForErrorsAtEnd;
                        }
                        else
                        {
                            CurrentDigit = Sticker.GetLine(++CurrentLine);
                            indexToCurrentDigit = 0;
                            SendDigit(CurrentDigit[indexToCurrentDigit]);
                        }

                        break;

                    case TaurusStickerControllerStatus.Status_WaitForErrorsAtEnd:

                        // Any reply here stops the wait. An "ERROR" reply picks the custom code:
                        // "TYPE" gives -3, "INPUT" gives -4, and anything else gives -1. "DATA OK"
                        // marks the activity Done.
                        timeout.StopTimeOut();

                        if (e.ReceivedString.IndexOf("ERROR") > -1)
                        {
                            timeout.StopTimeOut();
                            Result.Error = DevicePackageError.Err_CellPar;

                            if (e.ReceivedString.IndexOf("TYPE") > -1)
                                Result.CustomError = -3;
                            else if (e.ReceivedString.IndexOf("INPUT") > -1)
                                Result.CustomError = -4;
                            else
                                Result.CustomError = -1;

                            Update(ActivityEventState.Error);
                        }
                        else if (e.ReceivedString.IndexOf("DATA OK") > -1)
                        {
                            Done = true;
                            timeout.StopTimeOut();
                            this.Update(ActivityEventState.Done);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sends the command for one digit and waits 4 s for its echo. A non-digit character
        /// produces no command, so the line is treated as finished without "%X11": the state moves
        /// to WaitForLineConfirm with a 200 ms wait.
        /// </summary>
        public void SendDigit(char digit)
        {
            string text = string.Empty;

            if (StrTox(ref text, digit).Length > 0)
            {
                DeviceContext.Interface.Send(text);
                timeout.StartTimeout(4000);
                Status = TaurusStickerControllerStatus.Status_WaitForDigitConfirm;
            }
            else
            {
                Status = TaurusStickerControllerStatus.Status_WaitForLineConfirm;
                timeout.StartTimeout(200);
            }
        }

        /// <summary>
        /// Maps '0' to '9' to its device command, stores the command in the ref buffer, records the
        /// digit in LastDigitSent and returns the same string. char.IsDigit also accepts other
        /// Unicode digits, but their value minus '0' falls outside 0 to 9 and reaches default,
        /// which returns an empty string and leaves LastDigitSent unchanged.
        /// </summary>
        private string StrTox(ref string lpszBuffer6, char lpszDigit)
        {
            int digitValue = -1;

            if (char.IsDigit(lpszDigit))
                digitValue = lpszDigit - '0';
            else
                digitValue = -1;

            switch (digitValue)
            {
                case 0:
                    lpszBuffer6 = "%X19";
                    LastDigitSent = 0;
                    break;

                case 1:
                    lpszBuffer6 = "%X18";
                    LastDigitSent = 1;
                    break;

                case 2:
                    lpszBuffer6 = "%X14";
                    LastDigitSent = 2;
                    break;

                case 3:
                    lpszBuffer6 = "%X10";
                    LastDigitSent = 3;
                    break;

                case 4:
                    lpszBuffer6 = "%X17";
                    LastDigitSent = 4;
                    break;

                case 5:
                    lpszBuffer6 = "%X13";
                    LastDigitSent = 5;
                    break;

                case 6:
                    lpszBuffer6 = "%X9";
                    LastDigitSent = 6;
                    break;

                case 7:
                    lpszBuffer6 = "%X16";
                    LastDigitSent = 7;
                    break;

                case 8:
                    lpszBuffer6 = "%X12";
                    LastDigitSent = 8;
                    break;

                case 9:
                    lpszBuffer6 = "%X8";
                    LastDigitSent = 9;
                    break;

                default:
                    lpszBuffer6 = string.Empty;
                    break;
            }

            return lpszBuffer6;
        }
    }
}
