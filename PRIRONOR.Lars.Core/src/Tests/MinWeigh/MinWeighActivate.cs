/*
 * Runs a minimum-weigh activation and deletion dialogue with a balance over the serial interface,
 * driven entirely by the replies the balance sends back. The first Execute call subscribes to
 * StringReceived, picks a starting Status and sends one query; every later reply goes to
 * Interface_StringReceived, which hands it to one of three platform handlers that advance
 * activityResult.Status step by step and send the next command. Later Execute calls carry user
 * actions: activate or deactivate changes a bit in the stored application mask, and delete starts
 * a per-method XM1004 chain. All handlers share the fields read from earlier replies and publish
 * progress through Update with the single MinWeighActivateResult that is also Result.Data. End
 * removes the subscription.
 */
using System;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Reply-driven activity: Status in activityResult is the state variable, so each incoming
    /// string is read only in the light of the command the previous state sent.
    /// </summary>
    public class MinWeighActivate : TestWithDoorControl
    {
        /// <summary>
        /// Token compared with the second field of parsed replies; only a match moves the Tigris
        /// handler on or lets the Lotus handlers read a method entry or accept a deletion.
        /// </summary>
        const string MINW_XP_STATUS_ANSWER = "A";
        const int MINW_APPLICATION_NUMBER = 8;
        /// <summary>
        /// Shared by every handler and published as Result.Data, so each Update call exposes
        /// whatever Status, Message, mask and names it holds at that moment.
        /// </summary>
        private MinWeighActivateResult activityResult;
        /// <summary>
        /// Index of the last XM1004 entry requested in the Lotus GetMet loop; it runs from 1 to 3
        /// and stops the loop once it reaches 3.
        /// </summary>
        private int mGetMetDescriptNumber = 0;
        /// <summary>
        /// Application mask read from field 2 of an XP0322 reply in state No; it stays -1 if that
        /// reply had no field 2, which makes the activate and deactivate actions do nothing.
        /// </summary>
        private int mApplications = 0;
        /// <summary>
        /// Field 3 of the XP0322 reply, sent back unchanged as the second argument of every XP0322
        /// write.
        /// </summary>
        private int mFactory = 0;
        /// <summary>
        /// Field 2 of the first M34 reply (-1 if absent); after the per-method M34 queries it is
        /// sent back as "M34 {mMethode}".
        /// </summary>
        private int mMethode = 0;
        private bool bMinWeighSupported = false;
        /// <summary>
        /// Method names taken from XM1004 replies with their quotes trimmed; they are copied into
        /// activityResult for display.
        /// </summary>
        private string mMet1Name;
        private string mMet2Name;
        private string mMet3Name;
        private string mMet4Name;
        private string mMet5Name;
        /// <summary>
        /// Test parameters from field 4 of XM1004 replies; the delete chain sends them back as the
        /// last quoted field of "XM1004 n "" "par"".
        /// </summary>
        private string mMet1TestPar;
        private string mMet2TestPar;
        private string mMet3TestPar;
        private string mMet4TestPar;
        private string mMet5TestPar;
        /// <summary>
        /// Set once in the constructor; Interface_StringReceived checks it before the platform, so
        /// such a device always uses UpdateMarcoPoloPlus even when its base platform is Lotus.
        /// </summary>
        private bool isMarcoPoloPlus = false;
        /// <summary>
        /// The explicit cast throws InvalidCastException at construction if the device manager's
        /// interface is not a SerialInterface.
        /// </summary>
        private PRIRONOR.DevicePackage.IO.SerialInterface myInterface;
        /// <summary>
        /// Changes the starting state and the end of the delete chain on the Lotus path, and sets
        /// the full method mask after the method names are read.
        /// </summary>
        private bool isOEMDevice = false;

        public MinWeighActivate()
        {
            // Assigning Result.Data here means anyone holding Result sees the same object the
            // handlers mutate later.
            this.activityResult = new MinWeighActivateResult();
            this.Result.Data = this.activityResult;

            this.myInterface = (PRIRONOR.DevicePackage.IO.SerialInterface)DeviceManager.Instance.Interface;

            // LotusMode decides in Execute whether the first query is M34 or XP0322.
            if (this.DeviceContext.BasePlatform == Platforms.Lotus)
            {
                this.activityResult.LotusMode = true;
            }
            // Uses the current device's platform, not DeviceContext.BasePlatform, plus the model
            // text; a null model becomes an empty string, so StartsWith fails instead of throwing
            // and the flag stays false.
            if ((DeviceManager.Instance.CurrentDevice.Platform == Platforms.Lotus 
                || DeviceManager.Instance.CurrentDevice.Platform == Platforms.Solo
                || DeviceManager.Instance.CurrentDevice.Platform == Platforms.Flex)
                && (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.Model).Data ?? string.Empty).ToString().StartsWith("MP.004"))
            {
                this.isMarcoPoloPlus = true;
                this.activityResult.MarcoPoloPlusMode = true;
            }
            else 
            {
                this.isMarcoPoloPlus = false;
                this.activityResult.MarcoPoloPlusMode = false;
            }
            // Read once here; later changes to the data block are not seen by this activity.
            this.isOEMDevice = DeviceManager.Instance.CurrentDevice
                .DataController.DeviceDataBlock.IsOEMDevice();
        }

        /// <summary>
        /// Unsubscribes before base.End so that replies arriving afterwards no longer drive the
        /// state machine; removing a handler that was never added is a no-op for a C# event.
        /// </summary>
        public override void End()
        {
            this.myInterface.StringReceived -= Interface_StringReceived;
            base.End();
        }

        /// <summary>
        /// The first call, while Result.Initialized is false, only sets up and sends the opening
        /// query. Every later call expects args[0] to be a boxed int function code and, for
        /// DisplaySubmitValue, args[1] to be a MinWeighActivateFunction.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (Result.Initialized == false)
            {
                // Subscribing before the first Send ensures the reply to that query cannot arrive
                // unhandled.
                this.myInterface.StringReceived += Interface_StringReceived;

                if (this.DeviceContext != null)
                {
                    this.DeviceContext.Protocol.ResetFlags();
                }
                this.Update(ActivityEventState.Running);

                // On the Lotus path CheckSwitchOff reacts to the next incoming string, whatever it
                // is, by sending "XM1004 1", so such devices skip the per-method M34 checks and go
                // straight to reading method entries.
                if (this.isOEMDevice == true)
                {
                    //Im Ins gibt es nur UP bzw DOWN
                    this.activityResult.Status = MinWeighActivateStatus.CheckSwitchOff;
                }
                else
                {
                    this.activityResult.Status = MinWeighActivateStatus.No;
                }

                // Lotus starts with M34 and expects an M34 reply in state No; all other platforms
                // start with XP0322, which the Tigris handler reads in state No.
                if (this.activityResult.LotusMode)
                {
                    this.myInterface.Send("M34");
                }
                else 
                {
                    this.myInterface.Send("XP0322");
                }

                // Set only after the opening query is sent, so a repeated first call cannot
                // subscribe the handler twice.
                Result.Initialized = true;

                return true;
            }

            
            
            // The direct cast unboxes args[0], so it must hold an int; an enum or another numeric
            // type throws InvalidCastException.
            var functionAsInt = (int)args[0];
            var function = (DevicePackageFunction)functionAsInt;

            switch (function)
            {
                // After the activate or deactivate action, break leads to base.Execute, so the
                // base class still sees this call.
                case DevicePackageFunction.DisplaySubmitValue:
                    var functionId = (MinWeighActivateFunction)args[1];
                    switch (functionId)
                    {
                        case MinWeighActivateFunction.Activate:
                            this.OnBnMinweighActivateActivate();
                            break;
                        case MinWeighActivateFunction.Deactivate:
                            this.OnBnMinweighActivateDeactivate();
                            break;
                    }
                        break;
                // Delete returns here without calling base.Execute; false means nothing was
                // started.
                case DevicePackageFunction.Delete:
                    return OnBnClickedBnDelete();
            }
            return base.Execute(args);
        }

        /// <summary>
        /// Replies are ignored while the base class waits for a door acknowledgement; platforms
        /// other than the three tested here get no handling at all.
        /// </summary>
        private void Interface_StringReceived(object sender, StringReceivedEventArgs e)
        {
            //StringReceived darf nicht gelöscht werden, da sonst die Received Strings vor ReceivedString.invoke gelöscht werden!!!
            if (this.WaitingForDoorAck)
            {
                return;
            }

            if (isMarcoPoloPlus == true)
            {
                UpdateMarcoPoloPlus(sender, e);
            }
            else if (this.DeviceContext.BasePlatform == Platforms.Tigris)
            {
                UpdateTigris(sender, e);
            }
            else if (this.DeviceContext.BasePlatform == Platforms.Lotus)
            {
                UpdateLotus(sender, e);
            }
        }

        /// <summary>
        /// Lotus-only deletion start. It first reports ConfirmDelete with Update(Done), then reads
        /// Result.UserData as a bit set of methods (1 = method 1, 2 = method 2, 4 = method 3, 16 =
        /// method 5) and sends the first selected one. Example: UserData 5 sends "XM1004 1 ""
        /// "par1"" with status DeActivate1, and the reply to it later sends method 3. Returns true
        /// whenever UserData is positive.
        /// </summary>
        private bool OnBnClickedBnDelete()
        {
            if (this.DeviceContext.BasePlatform == Platforms.Lotus)
            {
                this.activityResult.Status = MinWeighActivateStatus.ConfirmDelete;
                this.Update(ActivityEventState.Done);
                // Status is put back to No so that, if no listed bit is set, the Lotus handler is
                // idle and waits in its starting state.
                this.activityResult.Status = MinWeighActivateStatus.No;

                if ((int)this.Result.UserData > 0)
                {
                    this.activityResult.Status = MinWeighActivateStatus.No;

                    if (((int)Result.UserData & 1) > 0)
                    {
                        // The empty quoted second field goes in the position of the method name,
                        // with the stored test parameter after it.
                        this.myInterface.Send(String.Format
                            ("XM1004 1 \"\" \"{0}\"", mMet1TestPar));
                        this.activityResult.Status = MinWeighActivateStatus.DeActivate1;
                    }

                    // Only the lowest selected method is sent here; each method's reply sends the
                    // next selected method.
                    else if (((int)Result.UserData & 2) > 0)
                    {
                        this.myInterface.Send(String.Format
                            ("XM1004 2 \"\" \"{0}\"", mMet2TestPar));
                        this.activityResult.Status = MinWeighActivateStatus.DeActivate2;
                    }
                    else if (((int)Result.UserData & 4) > 0)
                    {
                        this.myInterface.Send(String.Format
                            ("XM1004 3 \"\" \"{0}\"", mMet3TestPar));
                        this.activityResult.Status = MinWeighActivateStatus.DeActivate3;
                    }
                    else if (((int)Result.UserData & 16) > 0)
                    {
                        this.myInterface.Send(String.Format("XM1004 5 \"\" \"{0}\"", mMet5TestPar));
                        this.activityResult.Status = MinWeighActivateStatus.DeActivate5;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets bit 0x0100 in the stored mask and records ActivateApp on every platform, but sends
        /// the write only on Tigris. Example: mask 3 and factory 7 give "XP0322 259 7". The Tigris
        /// reply to that write is handled in its ActivateApp case.
        /// </summary>
        private void OnBnMinweighActivateActivate()
        {
            string sSend = string.Empty;

            if (this.mApplications >= 0)
            {
                this.mApplications |= 0x0100;
                this.activityResult.Status = MinWeighActivateStatus.ActivateApp;

                if (this.DeviceContext != null
                    && this.DeviceContext.BasePlatform == Platforms.Tigris)
                {
                    //hier das Aktivierung läuft
                    this.activityResult.Message = MinWeighMessage.MinWeighStartActivate;
                    // Update runs before the send so the start message is published before any
                    // reply can change Message.
                    this.Update(ActivityEventState.Running);
                    sSend = String.Format("XP0322 {0} {1}", mApplications, mFactory);
                    this.myInterface.Send(sSend);
                }
            }
        }

        /// <summary>
        /// Mirror of the activate action: clears bit 0x0100. Example: mask 259 and factory 7 give
        /// "XP0322 3 7", whose reply is handled in the Tigris DeActivateApp case.
        /// </summary>
        private void OnBnMinweighActivateDeactivate()
        {
            string sSend = string.Empty;

            if (this.mApplications >= 0)
            {
                this.mApplications &= ~0x0100;
                this.activityResult.Status = MinWeighActivateStatus.DeActivateApp;

                if (this.DeviceContext != null
                    && this.DeviceContext.BasePlatform == Platforms.Tigris)
                {
                    //hier das Deaktualisierung läuft
                    this.activityResult.Message = MinWeighMessage.MinWeighStartDeactivate;
                    this.Update(ActivityEventState.Running);
                    sSend = String.Format("XP0322 {0} {1}", mApplications, mFactory);
                    this.myInterface.Send(sSend);
                }
            }
        }

        #region Update

        /// <summary>
        /// Tigris handler. Lines that do not start with XP0322 only drive the retry path below;
        /// XP0322 lines are split into fields (0 command, 1 answer, 2 mask, 3 factory) and read
        /// according to the current Status.
        /// </summary>
        private void UpdateTigris(object sender, StringReceivedEventArgs e)
        {
            string sReceivedBuffer = e.ReceivedString;

            if (!sReceivedBuffer.StartsWith("XP0322"))
            {
                // Status No with an ES reply is taken as a rejected XP0322, so the XP
                // settings are unlocked first.
                if (this.activityResult.Status == MinWeighActivateStatus.No
                    && sReceivedBuffer == "ES")
                {
                    // The two ifs never both fire for one line, since the line cannot be both "ES"
                    // and "XP0000 A"; the retry therefore takes two replies: ES leads to Startup,
                    // then "XP0000 A" leads back to No with a fresh query.
                    this.activityResult.Status = MinWeighActivateStatus.Startup;
                    this.myInterface.Send("XP0000 4712");
                }

                if (this.activityResult.Status == MinWeighActivateStatus.Startup
                    && sReceivedBuffer == "XP0000 A")
                {
                    this.activityResult.Status = MinWeighActivateStatus.No;
                    this.myInterface.Send("XP0322");
                }

                //es war keine Antwort
                return;
            }

            // Field parsing depends on Utilities.ParseIntoParts; Int32.Parse throws
            // FormatException if field 2 or 3 is not numeric.
            string[] split = Utilities.ParseIntoParts(sReceivedBuffer);
            string sAnswer = string.Empty;
            // Stays -1 when the reply has no field 2, which the ActivateApp and DeActivateApp
            // cases read as the plain acknowledgement of a write.
            int iApplication = -1;
            if (split.Length > 1)
            {
                sAnswer = split[1].ToString();
            }
            if (split.Length > 2)
            {
                iApplication = Int32.Parse(split[2]);
            }
            switch (this.activityResult.Status)
            {
                // Answer to a plain XP0322 query: stores mask and factory for later writes and
                // reports active or not active from bit 0x0100. Example: "XP0322 A 259 7" stores
                // 259 and 7 and reports MinWeighStatusActive, because 259 & 0x0100 is 256.
                case MinWeighActivateStatus.No:
                    if (sAnswer == MINW_XP_STATUS_ANSWER)
                    {
                        this.mApplications = iApplication;

                        if (split.Length > 3)
                        {
                            this.mFactory = Int32.Parse(split[3]);
                        }

                        if ((iApplication & 0x0100) != 0)
                        {
                            //Minweight ist aktiviert
                            activityResult.Message = MinWeighMessage.MinWeighStatusActive;
                            Update(ActivityEventState.Running);
                        }
                        else
                        {
                            //Minweight ist nicht aktiviert
                            activityResult.Message = MinWeighMessage.MinWeighStatusNotActive;
                            Update(ActivityEventState.Running);
                        }
                    }
                    break;

                case MinWeighActivateStatus.ActivateApp:
                    if (sAnswer == MINW_XP_STATUS_ANSWER)
                    {
                        // A success message is published only for a reply without a mask field; in
                        // either case Status returns to No and a new XP0322 query runs, so the No
                        // case reports the state as the balance now holds it.
                        if (iApplication == -1)
                        {
                            this.activityResult.Message = MinWeighMessage.MinWeighActivateSuccess;
                            Update(ActivityEventState.Running);
                        }

                        // Returning to No before sending keeps the state ready for the XP0322
                        // reply that this send triggers.
                        this.activityResult.Status = MinWeighActivateStatus.No;
                        myInterface.Send("XP0322");
                    }
                    break;

                case MinWeighActivateStatus.DeActivateApp:
                    if (sAnswer == MINW_XP_STATUS_ANSWER)
                    {
                        if (iApplication == -1)
                        {
                            this.activityResult.Message = MinWeighMessage.MinWeighDeactivateSuccess;
                            Update(ActivityEventState.Running);
                        }

                        this.activityResult.Status = MinWeighActivateStatus.No;
                        this.myInterface.Send("XP0322");
                    }
                    break;
            }
        }

        /// <summary>
        /// Lotus handler, a chain of states each waiting for one reply. The first M34 reply leads
        /// to per-method M34 1..3 queries, then the stored method is sent back, then entries 1..3
        /// are read with XM1004. A deletion runs XM1004 writes, a restart and the two unlock
        /// commands, and finally sends M34 again, which starts reading from the top.
        /// </summary>
        private void UpdateLotus(object sender, StringReceivedEventArgs e)
        {
            string sReceivedBuffer = e.ReceivedString;
            string[] split = Utilities.ParseIntoParts(sReceivedBuffer);
            string sAnswer = string.Empty;
            int iApplication = -1;
            int iWahl = -1;
            string sMetBezeichnung;
            string sMetTestPar;

            switch (this.activityResult.Status)
            {
                case MinWeighActivateStatus.No:
                    // In state No an "ES" reply ends the activity as Failed with DataNotSupported
                    // and CustomError 1; no further command is sent.
                    if (sReceivedBuffer == "ES")
                    {
                        //Minweight wird nicht unterstützt
                        this.bMinWeighSupported = false;
                        this.Result.Error = DevicePackageError.DataNotSupported;
                        this.Result.CustomError = 1;
                        Update(ActivityEventState.Failed);
                        return;
                    }
                    if (sReceivedBuffer.StartsWith("M34"))
                    {
                        if (split.Length > 1)
                        {
                            sAnswer = split[1].ToString();
                        }

                        if(((sAnswer == MINW_XP_STATUS_ANSWER) 
                            || (sAnswer == "I")))
                        {
                            if (split.Length > 2)
                            {
                                iApplication = Int32.Parse(split[2]);
                            }
                            this.mMethode = iApplication;
                            this.activityResult.Status = MinWeighActivateStatus.CheckM1; ;
                            this.myInterface.Send("M34 1");
                        }
                    }
                    break;

                // Field 1 of each M34 n reply sets part of EnableDisableMethod: after method 1 it
                // is 0x09 for A or I, otherwise 0x08.
                case MinWeighActivateStatus.CheckM1:
                    if (sReceivedBuffer.StartsWith("M34"))
                    {
                        if (split.Length > 1)
                        {
                            sAnswer = split[1].ToString();
                        }

                        switch (sAnswer[0])
                        {
                            case 'A':
                            case 'I':
                                this.activityResult.EnableDisableMethod = 0x09;
                                break;
                            default:
                                this.activityResult.EnableDisableMethod = 0x08;
                                break;
                        }
                        this.activityResult.Message= MinWeighMessage.EnableDisableMethod;
                        this.Update(ActivityEventState.Running);

                        this.activityResult.Status = MinWeighActivateStatus.CheckM2;
                        this.myInterface.Send("M34 2");
                    }
                    break;

                case MinWeighActivateStatus.CheckM2:
                    if (sReceivedBuffer.StartsWith("M34"))
                    {
                        if (split.Length > 1)
                        {
                            sAnswer = split[1].ToString();
                        }

                        // A or I ORs in 0x12; any other answer assigns 0x10, which drops the bits
                        // set for method 1. Example: A then A gives 0x09 | 0x12 = 0x1B.
                        switch (sAnswer[0])
                        {
                            case 'A':
                            case 'I':
                                this.activityResult.EnableDisableMethod |= 0x12;
                                break;
                            default:
                                this.activityResult.EnableDisableMethod = 0x10;
                                break;
                        }
                        this.activityResult.Message = MinWeighMessage.EnableDisableMethod;
                        this.Update(ActivityEventState.Running);

                        this.activityResult.Status = MinWeighActivateStatus.CheckM3;
                        this.myInterface.Send("M34 3");
                    }
                    break;

                case MinWeighActivateStatus.CheckM3:
                    if (sReceivedBuffer.StartsWith("M34"))
                    {
                        if (split.Length > 1)
                        {
                            sAnswer = split[1].ToString();
                        }

                        // A or I ORs in 0x24; with all three methods answering A the mask becomes
                        // 0x3F.
                        switch (sAnswer[0])
                        {
                            case 'A':
                            case 'I':
                                this.activityResult.EnableDisableMethod |= 0x24;
                                break;
                            default:
                                this.activityResult.EnableDisableMethod = 0x20;
                                this.activityResult.Status = MinWeighActivateStatus.No;
                                break;
                        }
                        this.activityResult.Message = MinWeighMessage.EnableDisableMethod;
                        this.Update(ActivityEventState.Running);

                        // CheckSwitchOff is set before the send, so whatever reply comes back to
                        // "M34 {mMethode}" starts the entry reading.
                        this.activityResult.Status = MinWeighActivateStatus.CheckSwitchOff;
                        string message = string.Format("M34 {0}", this.mMethode);
                        this.myInterface.Send(message);
                    }
                    break;
                    
                // This case does not inspect the incoming line; any string that arrives in this
                // state triggers the first XM1004 query.
                case MinWeighActivateStatus.CheckSwitchOff:
                    this.myInterface.Send("XM1004 1");
                    this.mGetMetDescriptNumber = 1;
                    this.activityResult.Status = MinWeighActivateStatus.GetMet;
                    break;
                        
                // Reads one method entry per reply and asks for the next until entry 3 has been
                // answered; the index counter moves on even when the answer is not A, so a refused
                // entry does not stall the loop.
                case MinWeighActivateStatus.GetMet:
                    if (sReceivedBuffer.StartsWith("XM1004"))
                    {
                        if (split.Length > 1)
                        {
                            sAnswer = split[1].ToString();
                        }
                        //Met-Einträge auslesen A 1 "Ozean" "100G"
                        if (sAnswer == MINW_XP_STATUS_ANSWER)
                        {
                            // Fields 2 to 4 are read without a length check, so an A reply with
                            // fewer than five parts throws; index values other than 1 to 3 are
                            // parsed but not stored.
                            iWahl = Int32.Parse(split[2]);

                            sMetBezeichnung = split[3];
                            switch (iWahl)
                            {
                                case 1:
                                    this.mMet1Name = sMetBezeichnung.Trim(new char[] { '"' });
                                    this.activityResult.Met1Name = this.mMet1Name;
                                    break;
                                case 2:
                                    this.mMet2Name = sMetBezeichnung.Trim(new char[] { '"' });
                                    this.activityResult.Met2Name = this.mMet2Name;
                                    break;
                                case 3:
                                    this.mMet3Name = sMetBezeichnung.Trim(new char[] { '"' });
                                    this.activityResult.Met3Name = this.mMet3Name;
                                    break;
                            }
                            sMetTestPar = split[4];

                            switch (iWahl)
                            {
                                case 1:
                                    this.mMet1TestPar = sMetTestPar.Trim(new char[] { '"' });
                                    break;
                                case 2:
                                    this.mMet2TestPar = sMetTestPar.Trim(new char[] { '"' });
                                    break;
                                case 3:
                                    this.mMet3TestPar = sMetTestPar.Trim(new char[] { '"' });
                                    break;
                            }
                        }

                        if (this.mGetMetDescriptNumber < 3)
                        {
                            // The pre-increment both advances the counter and formats it: after
                            // entry 1 the counter becomes 2 and "XM1004 2" is sent.
                            string message = string.Format("XM1004 {0}", ++this.mGetMetDescriptNumber);
                            this.myInterface.Send(message);
                        }
                        else 
                        {
                            // For isOEMDevice the mask is forced to 0x3F, the same value three A
                            // answers would give, because such devices skip the M34 checks.
                            if (this.isOEMDevice == true)
                            {
                                //Im Ins gibt es nur 3 Met, die jeder separat abgewählt werden können
                                this.activityResult.EnableDisableMethod = 0x09;
                                this.activityResult.EnableDisableMethod |= 0x12;
                                this.activityResult.EnableDisableMethod |= 0x24;
                                this.activityResult.Message = MinWeighMessage.EnableDisableMethod;
                                this.Update(ActivityEventState.Running);
                            }
                            // UpdateMethods is published last, after any mask message, so the
                            // names read into activityResult are shown after the mask; Status No
                            // then waits for the next M34 reply.
                            this.activityResult.Message = MinWeighMessage.UpdateMethods;
                            this.Update(ActivityEventState.Running);
                            
                            this.activityResult.Status = MinWeighActivateStatus.No;
                        }
                    }
                    break;

                // Accepts or rejects the XM1004 write: A continues with the restart command
                // XM0014; any other answer ends the activity as Failed with InvalidSetting.
                case MinWeighActivateStatus.DeActivateApp:
                    if (sReceivedBuffer.StartsWith("XM1004"))
                    {
                        if (split.Length > 1)
                        {
                            sAnswer = split[1].ToString();
                        }

                        if (sAnswer == MINW_XP_STATUS_ANSWER)
                        {
                            this.activityResult.Status = MinWeighActivateStatus.Restart;
                            this.myInterface.Send("XM0014");
                        }
                        else
                        {
                            this.activityResult.Status = MinWeighActivateStatus.No;
                            this.Result.Error = DevicePackageError.InvalidSetting;
                            Update(ActivityEventState.Failed);
                        }
                    }
                    break;

                // Reports InquireChecks with Update(Done), then sends the next selected method
                // from UserData (bit 2, then bit 4). If none is selected the chain ends: with a
                // restart for non-OEM devices, or straight to the XM lock step for OEM devices.
                case MinWeighActivateStatus.DeActivate1:
                    if (sReceivedBuffer.StartsWith("XM1004"))
                    {
                        this.activityResult.Status = MinWeighActivateStatus.InquireChecks;
                        this.Update(ActivityEventState.Done);

                        // Status is reset to No before the branch, so every path below sets the
                        // state that matches the command it sends.
                        this.activityResult.Status = MinWeighActivateStatus.No;
                        if (((int)Result.UserData & 2) > 0)
                        {
                            this.myInterface.Send(String.Format("XM1004 2 \"\" \"{0}\"", mMet2TestPar));
                            this.activityResult.Status = MinWeighActivateStatus.DeActivate2;
                        }
                        else if (((int)Result.UserData & 4) > 0)
                        {
                            this.myInterface.Send(String.Format("XM1004 3 \"\" \"{0}\"", mMet3TestPar));
                            this.activityResult.Status = MinWeighActivateStatus.DeActivate3;
                        }
                        else if (this.isOEMDevice == false)
                        {
                            this.activityResult.Status = MinWeighActivateStatus.Restart;
                            this.myInterface.Send("XM0014");
                        }
                        else 
                        {
                            //Bei OEM-Instrument kein Reset nötig, sonst wird die Waage 
                            //nicht neu initialisiert.
                            this.activityResult.Status = MinWeighActivateStatus.UnlockXM;
                            //XM wird gesperrt
                            //XP muss wieder gesperrt werden
                            this.myInterface.Send("XM0000 4713");
                        }
                    }
                    break;
                    
                // Same pattern as DeActivate1, but only method 3 (bit 4) can follow.
                case MinWeighActivateStatus.DeActivate2:
                    if (sReceivedBuffer.StartsWith("XM1004"))
                    {
                        this.activityResult.Status = MinWeighActivateStatus.InquireChecks;
                        this.Update(ActivityEventState.Done); 

                        this.activityResult.Status = MinWeighActivateStatus.No;
                        if (((int)Result.UserData & 4) > 0)
                        {
                            this.myInterface.Send("XM1004 3 \"\" \"" + this.mMet3TestPar + "\"");
                            this.activityResult.Status = MinWeighActivateStatus.DeActivate3;
                        }
                        else
                        {
                            if (this.isOEMDevice == false)
                            {
                                this.activityResult.Status = MinWeighActivateStatus.Restart;
                                this.myInterface.Send("XM0014");
                            }
                            else 
                            {
                                //Bei OEM-Instrument kein Reset nötig, sonst wird die Waage 
                                //nicht neu initialisiert.
                                this.activityResult.Status = MinWeighActivateStatus.UnlockXM;
                                //XM wird gesperrt
                                //XP muss wieder gesperrt werden
                                this.myInterface.Send("XM0000 4713");
                            }
                        }
                    }
                    break;

                // Last link of the delete chain: no further method is checked, and the reply leads
                // either to the restart or straight to the XM step.
                case MinWeighActivateStatus.DeActivate3:
                case MinWeighActivateStatus.DeActivate5:
                    if (sReceivedBuffer.StartsWith("XM1004"))
                    {
                        if (this.isOEMDevice == false)
                        {
                            this.activityResult.Status = MinWeighActivateStatus.Restart;
                            this.myInterface.Send("XM0014");
                        }
                        else 
                        {
                            //Bei OEM-Instrument kein Reset nötig, sonst wird die Waage 
                            //nicht neu initialisiert.
                            this.activityResult.Status = MinWeighActivateStatus.UnlockXM;
                            //XM wird gesperrt
                            //XP muss wieder gesperrt werden
                            this.myInterface.Send("XM0000 4713");
                        }
                    }
                    break;
                    
                // Waits for a line starting with I4 or ---- after XM0014; other lines are ignored
                // and the state does not change.
                case MinWeighActivateStatus.Restart:
                    if (sReceivedBuffer.StartsWith("I4") || sReceivedBuffer.StartsWith("----"))
                    {
                        this.activityResult.Status = MinWeighActivateStatus.UnlockXM;
                        //XM wird gesperrt
                        //XP muss wieder gesperrt werden
                        this.myInterface.Send("XM0000 4713");
                    }
                    break;
                    
                // The XM0000 reply leads to the XP0000 command; the order of XM then XP is kept on
                // every path that reaches UnlockXM.
                case MinWeighActivateStatus.UnlockXM:
                    if (sReceivedBuffer.StartsWith("XM0000"))
                    {
                        this.activityResult.Status = MinWeighActivateStatus.UnlockXP;
                        myInterface.Send("XP0000 4712");
                    }
                    break;

                // Either reply ends the unlock step. Non-OEM devices return to No and OEM devices
                // to CheckSwitchOff, so the reply to the M34 sent below restarts the matching
                // reading cycle and refreshes the method names after the deletion.
                case MinWeighActivateStatus.UnlockXP:
                    if (sReceivedBuffer.StartsWith("XP0000") || (sReceivedBuffer == "ES"))
                    {
                        if (this.isOEMDevice == false)
                        {
                            this.activityResult.Status = MinWeighActivateStatus.No;
                        }
                        else 
                        {
                            this.activityResult.Status = MinWeighActivateStatus.CheckSwitchOff;
                        }
                        
                        this.activityResult.Message = MinWeighMessage.MinWeighDeactivateSuccess;
                        this.Update(ActivityEventState.Running);
                        this.bMinWeighSupported = true;
                        this.myInterface.Send("M34");
                    }
                    break;
            }
        }

        /// <summary>
        /// Handler used when isMarcoPoloPlus is set. It follows the Lotus states with a shorter
        /// read: only method 1 is checked with M34, and only "XM1004 1" is queried, after which
        /// Status returns to No. Its delete chain knows methods 1 and 5, always restarts with
        /// XM0014 and ends in No.
        /// </summary>
        private void UpdateMarcoPoloPlus(object sender, StringReceivedEventArgs e)
        {
            string sReceivedBuffer = e.ReceivedString;
            string[] split = Utilities.ParseIntoParts(sReceivedBuffer);
            string sAnswer = string.Empty;
            int iApplication = -1;
            int iWahl = -1;
            string sMetBezeichnung;
            string sMetTestPar;

            switch (this.activityResult.Status)
            {
                case MinWeighActivateStatus.No:
                    // Same failure path as on Lotus: "ES" in state No fails the activity with
                    // DataNotSupported and CustomError 1.
                    if (sReceivedBuffer == "ES")
                    {
                        //Minweight wird nicht unterstützt
                        this.bMinWeighSupported = false;
                        this.Result.Error = DevicePackageError.DataNotSupported;
                        this.Result.CustomError = 1;
                        Update(ActivityEventState.Failed);
                        return;
                    }
                    if (sReceivedBuffer.StartsWith("M34"))
                    {
                        if (split.Length > 1)
                        {
                            sAnswer = split[1].ToString();
                        }

                        if (
                         (sAnswer == MINW_XP_STATUS_ANSWER)
                            || (sAnswer == "I" ))
                        {
                            if (split.Length > 2)
                            {
                                iApplication = Int32.Parse(split[2]);
                            }
                            this.mMethode = iApplication;
                            this.activityResult.Status = MinWeighActivateStatus.CheckM1; ;
                            this.myInterface.Send("M34 1");
                        }
                    }
                    break;

                case MinWeighActivateStatus.CheckM1:
                    if (sReceivedBuffer.StartsWith("M34"))
                    {
                        if (split.Length > 1)
                        {
                            sAnswer = split[1].ToString();
                        }

                        // Only method 1 is checked here: its answer sets the mask to 0x09 or 0x08,
                        // and the stored method is sent back at once.
                        switch (sAnswer[0])
                        {
                            case 'A':
                            case 'I':
                                this.activityResult.EnableDisableMethod = 0x09;
                                break;
                            default:
                                this.activityResult.EnableDisableMethod = 0x08;
                                break;
                        }
                        this.activityResult.Message = MinWeighMessage.EnableDisableMethod;
                        this.Update(ActivityEventState.Running);

                        this.activityResult.Status = MinWeighActivateStatus.CheckSwitchOff;
                        string message = string.Format("M34 {0}", this.mMethode);
                        this.myInterface.Send(message);
                    }
                    break;

                // As on Lotus, any incoming line in this state triggers "XM1004 1"; the counter is
                // set to 1 but this handler never reads it.
                case MinWeighActivateStatus.CheckSwitchOff:
                    this.myInterface.Send(String.Format("XM1004 1"));
                    this.mGetMetDescriptNumber = 1;
                    this.activityResult.Status = MinWeighActivateStatus.GetMet;
                    break;

                case MinWeighActivateStatus.GetMet:
                    if (sReceivedBuffer.StartsWith("XM1004"))
                    {
                        if (split.Length > 1)
                        {
                            sAnswer = split[1].ToString();
                        }
                        //Met-Einträge auslesen A 1 "Ozean" "100G"
                        if (sAnswer == MINW_XP_STATUS_ANSWER)
                        {
                            // Fields 2 to 4 are read without a length check, so an A reply with
                            // fewer than five parts throws; only indices 1, 2, 3 and 5 are stored.
                            iWahl = Int32.Parse(split[2]);

                            sMetBezeichnung = split[3];
                            switch (iWahl)
                            {
                                case 1:
                                    this.mMet1Name = sMetBezeichnung.Trim(new char[] { '"' });
                                    this.activityResult.Met1Name = this.mMet1Name;
                                    break;
                                case 2:
                                    this.mMet2Name = sMetBezeichnung.Trim(new char[] { '"' });
                                    this.activityResult.Met2Name = this.mMet2Name;
                                    break;
                                case 3:
                                    this.mMet3Name = sMetBezeichnung.Trim(new char[] { '"' });
                                    this.activityResult.Met3Name = this.mMet3Name;
                                    break;
                                case 5:
                                    this.mMet5Name = sMetBezeichnung.Trim(new char[] { '"' });
                                    this.activityResult.Met5Name = this.mMet5Name;
                                    break;
                            }
                            sMetTestPar = split[4];

                            switch (iWahl)
                            {
                                case 1:
                                    this.mMet1TestPar = sMetTestPar.Trim(new char[] { '"' });
                                    break;
                                case 2:
                                    this.mMet2TestPar = sMetTestPar.Trim(new char[] { '"' });
                                    break;
                                case 3:
                                    this.mMet3TestPar = sMetTestPar.Trim(new char[] { '"' });
                                    break;
                                case 5:
                                    this.mMet5TestPar = sMetTestPar.Trim(new char[] { '"' });
                                    break;
                            }
                        }
                        // Runs after the first XM1004 reply whether or not it was A, and no
                        // further index is requested; Status No then waits for the next M34 reply.
                        this.activityResult.Message = MinWeighMessage.UpdateMethods;
                        this.Update(ActivityEventState.Running);

                        this.activityResult.Status = MinWeighActivateStatus.No;
                    }
                    break;

                // Same as on Lotus: A leads to the restart command XM0014, any other answer fails
                // the activity with InvalidSetting.
                case MinWeighActivateStatus.DeActivateApp:
                    if (sReceivedBuffer.StartsWith("XM1004"))
                    {
                        if (split.Length > 1)
                        {
                            sAnswer = split[1].ToString();
                        }

                        if (sAnswer == MINW_XP_STATUS_ANSWER)
                        {
                            this.activityResult.Status = MinWeighActivateStatus.Restart;
                            //Restart ist das einzig sichere
                            this.myInterface.Send("XM0014");
                        }
                        else
                        {
                            this.activityResult.Status = MinWeighActivateStatus.No;
                            this.Result.Error = DevicePackageError.InvalidSetting;
                            Update(ActivityEventState.Failed);
                        }
                    }
                    break;

                case MinWeighActivateStatus.DeActivate1:
                case MinWeighActivateStatus.DeActivate5:
                    if (sReceivedBuffer.StartsWith("XM1004"))
                    {
                        // On this path only method 5 can follow method 1; the last reply triggers
                        // the restart.
                        if (this.activityResult.Status == MinWeighActivateStatus.DeActivate1
                            && ((int)Result.UserData & 16) > 0)
                        {
                            // Example: UserData 17 first sends method 1 with status DeActivate1;
                            // its reply sends method 5 here, and the reply to that, now in
                            // DeActivate5, goes on to the restart.
                            this.myInterface.Send(String.Format("XM1004 5 \"\" \"{0}\"", mMet5TestPar));
                            this.activityResult.Status = MinWeighActivateStatus.DeActivate5;
                        }
                        else
                        {
                            // Reached after method 5, or after method 1 when bit 16 is not set;
                            // there is no OEM branch on this path, so the restart always runs.
                            this.activityResult.Status = MinWeighActivateStatus.Restart;
                            this.myInterface.Send("XM0014");
                        }
                    }
                    break;

                // Same wait as on Lotus: only a line starting with I4 or ---- moves on to the
                // XM0000 command.
                case MinWeighActivateStatus.Restart:
                    if (sReceivedBuffer.StartsWith("I4") || sReceivedBuffer.StartsWith("----"))
                    {
                        this.activityResult.Status = MinWeighActivateStatus.UnlockXM;
                        this.myInterface.Send(String.Format("XM0000 4713"));
                        //XM wird gesperrt
                        //XP muss wieder gesperrt werden
                    }
                    break;

                case MinWeighActivateStatus.UnlockXM:
                    if (sReceivedBuffer.StartsWith("XM0000"))
                    {
                        this.activityResult.Status = MinWeighActivateStatus.UnlockXP;
                        myInterface.Send("XP0000 4712");
                    }
                    break;

                // Always returns to No, so the reply to the M34 sent below runs the method-1 check
                // and the single entry read again.
                case MinWeighActivateStatus.UnlockXP:
                    if (sReceivedBuffer.StartsWith("XP0000") || (sReceivedBuffer == "ES"))
                    {
                        this.activityResult.Status = MinWeighActivateStatus.No;
                        this.activityResult.Message = MinWeighMessage.MinWeighDeactivateSuccess;
                        this.Update(ActivityEventState.Running);
                        this.bMinWeighSupported = true;
                        this.myInterface.Send("M34");
                    }
                    break;
            }
        }
        #endregion
    }

    /// <summary>
    /// State and data shared between MinWeighActivate and whoever reads Result.Data: Status is the
    /// handlers' state variable, Message names the event each Update publishes, and the other
    /// properties carry what was read from the balance.
    /// </summary>
    public class MinWeighActivateResult
    {
        /// <summary>
        /// Backing field for Status; the setter only stores the value.
        /// </summary>
        private MinWeighActivateStatus status;
        
        /// <summary>
        /// Bit mask built from the per-method M34 answers (0x3F when methods 1 to 3 all answer A or
        /// I) or forced to 0x3F for OEM devices.
        /// </summary>
        public int EnableDisableMethod { get; set; }
        /// <summary>
        /// True when DeviceContext.BasePlatform is Lotus; it decides only the opening command.
        /// </summary>
        public bool LotusMode { get; set; }
	    /// <summary>
	    /// Mirrors isMarcoPoloPlus so readers of the result can tell which handler produced it.
	    /// </summary>
	    public bool MarcoPoloPlusMode { get; set; }
        /// <summary>
        /// Read by every handler to decide how the next reply is interpreted; setting it from
        /// outside changes what the next reply triggers.
        /// </summary>
        public MinWeighActivateStatus Status
        {
            get { return this.status; }
            set 
            { 
                this.status = value;
            }
        }
        /// <summary>
        /// Overwritten before each Running update, so a reader sees only the latest message; it is
        /// not cleared when Status changes.
        /// </summary>
        public MinWeighMessage Message { get; set; }
        // fuer Gui Name der 5 MinW.-Methoden
        public string Met1Name { get; set; }
        /// <summary>
        /// Filled from XM1004 entry 2; on the MarcoPoloPlus path only if the single entry read
        /// happens to carry that index.
        /// </summary>
        public string Met2Name { get; set; }
        public string Met3Name { get; set; }
        public string Met4Name { get; set; }
        /// <summary>
        /// Set only by the MarcoPoloPlus handler, from an XM1004 entry with index 5.
        /// </summary>
        public string Met5Name { get; set; }
    }
}
