/*
 * Switches a scale's min-weigh application on or off and clears method descriptions, by sending
 * serial text commands and handling each reply in a state machine keyed on a status value. The
 * first Execute call subscribes the reply handler and sends the opening query. Later calls pass on
 * Activate, Deactivate and Delete requests. Each reply advances the Tigris, Lotus or Marco Polo
 * Plus branch according to the current Status in the shared result object. Update publishes that
 * object's messages, method names and bit flags. End must run to detach the handler.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Holds all progress in activityResult.Status and the fields below. Each incoming string is
    /// read by the branch for the current status, which usually sends the next command and sets the
    /// status that will read its reply.
    /// </summary>
    public class USP41MinWeighActivate : TestWithDoorControl
    {
        /// <summary>
        /// Answer token that marks an accepted reply. The Tigris branch requires it, and the Lotus
        /// and Marco Polo Plus M34 checks also accept "I".
        /// </summary>
        private const string MINW_XP_STATUS_ANSWER = "A";
        /// <summary>
        /// Bit position of the min-weigh flag in the application mask. 1 &lt;&lt; 8 is 256, so a
        /// mask of 261 has the flag set and a mask of 5 does not.
        /// </summary>
        private const int MINW_APPLICATION_NUMBER = 8;

        /// <summary>
        /// Handed to the base class as Result.Data in the constructor, so every Update call exposes
        /// the Status, Message, names and flags set on it.
        /// </summary>
        private USP41MinWeighActivateResult activityResult;
        /// <summary>
        /// Number of the description last requested in the Lotus GetMet step. It is set to 1 when
        /// the read starts and raised before each further request until it reaches 3.
        /// </summary>
        private int mGetMetDescriptNumber;
        /// <summary>
        /// Application bit mask from the third part of a Tigris "XP0322 A ..." reply, or -1 when
        /// that reply has no third part. While it is negative, activate and deactivate do nothing.
        /// </summary>
        private int mApplications;
        /// <summary>
        /// Fourth part of the same reply. It is sent back unchanged with every new mask.
        /// </summary>
        private int mFactory;
        /// <summary>
        /// Number from the first accepted M34 reply, or -1 if that reply had only two parts. Once
        /// the methods are probed it is sent back as "M34 n".
        /// </summary>
        private int mMethode;
        /// <summary>
        /// Cleared when the first query is answered with "ES", and set again when the UnlockXP step
        /// completes.
        /// </summary>
        private bool bMinWeighSupported;

        /// <summary>
        /// Description names from XM1004 replies, with surrounding quotes trimmed. Each is copied
        /// to the matching MetNName of the result.
        /// </summary>
        private string mMet1Name;
        private string mMet2Name;
        private string mMet3Name;
        private string mMet4Name;
        private string mMet5Name;

        /// <summary>
        /// Fifth part of each XM1004 reply, quotes trimmed. The delete writes send it back as the
        /// second quoted value.
        /// </summary>
        private string mMet1TestPar;
        private string mMet2TestPar;
        private string mMet3TestPar;
        private string mMet4TestPar;
        private string mMet5TestPar;

        /// <summary>
        /// When true, replies go to the Marco Polo Plus handler ahead of any base platform check.
        /// </summary>
        private bool isMarcoPoloPlus;
        private SerialInterface myInterface;
        /// <summary>
        /// In the Lotus branch an OEM device starts in CheckSwitchOff, so it skips the M34 method
        /// probe, reports all three methods as checked and active, and ends a delete at UnlockXM
        /// without a restart.
        /// </summary>
        private bool isOEMDevice;

        public USP41MinWeighActivate()
        {
            // The result object is created before any platform check, so the mode flags below are
            // written straight into what Update will publish.
            activityResult = new USP41MinWeighActivateResult();
            Result.Data = activityResult;

            // The cast throws InvalidCastException if the device manager's interface is not a
            // SerialInterface. The reference is kept so End can unsubscribe from the same
            // instance.
            this.myInterface = (SerialInterface)DeviceManager.Instance.Interface;

            // Check if we're a Lotus device
            if (DeviceContext.BasePlatform == Platforms.Lotus)
                activityResult.LotusMode = true;

            // Check if we're a Marco Polo Plus
            if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.Lotus ||
                DeviceManager.Instance.CurrentDevice.Platform == Platforms.Triumph ||
                DeviceManager.Instance.CurrentDevice.Platform == Platforms.Sagittarius)
            {
                // A missing model number becomes an empty string, so StartsWith returns false
                // instead of throwing on null.
                string modelNumber = (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DataBlockModelNumber).Data ?? string.Empty).ToString();
                // A device counts as Marco Polo Plus only when it runs on one of the three listed
                // platforms and its model number has this prefix. Every other case sets both flags
                // to false.
                if (modelNumber.StartsWith("MP.004"))
                {
                    isMarcoPoloPlus = true;
                    activityResult.MarcoPoloPlusMode = true;
                }
                else
                {
                    isMarcoPoloPlus = false;
                    activityResult.MarcoPoloPlusMode = false;
                }
            }
            else
            {
                isMarcoPoloPlus = false;
                activityResult.MarcoPoloPlusMode = false;
            }

            // Read once here and never refreshed. It fixes the starting status and the end of the
            // delete chain for the life of the activity.
            isOEMDevice = DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice();
        }

        /// <summary>
        /// Removes the reply handler before the base ends. Otherwise the serial interface would
        /// keep raising replies into this finished instance.
        /// </summary>
        public override void End()
        {
            // make sure to release the string received reference
            myInterface.StringReceived -= Interface_StringReceived;
            base.End();
        }

        /// <summary>
        /// The first call only does setup and returns true without reading args. Later calls need
        /// args[0] to be a DevicePackageFunction, and for Custom also args[1] as a
        /// USP41MinWeighActivateFunction.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            // Result.Initialized makes this block run once. That keeps the handler from being
            // added twice and the opening query from being resent.
            if (!Result.Initialized)
            {
                // we only want to add our handler once
                myInterface.StringReceived += Interface_StringReceived;

                if (DeviceContext != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                Update();

                // The starting status decides how the first reply is read. With CheckSwitchOff any
                // reply starts the description read. With No the reply is expected to answer the
                // query sent below.
                if (isOEMDevice)
                    activityResult.Status = USP41MinWeighActivateStatus.CheckSwitchOff;
                else
                    activityResult.Status = USP41MinWeighActivateStatus.No;

                // attempt a first scale contact to see if the device is available
                if (activityResult.LotusMode)
                    myInterface.Send("M34");
                else
                    myInterface.Send("XP0322");

                // From here on, every further step is driven by replies in
                // Interface_StringReceived rather than by Execute.
                Result.Initialized = true;
                return true;
            }

            DevicePackageFunction function = (DevicePackageFunction)args[0];

            switch (function)
            {
                // Activate and Deactivate only change local state, plus a command on Tigris. The
                // call then still falls through to base.Execute.
                case DevicePackageFunction.Custom:
                    USP41MinWeighActivateFunction minweighFunction = (USP41MinWeighActivateFunction)args[1];

                    switch (minweighFunction)
                    {
                        case USP41MinWeighActivateFunction.Activate:
                            OnBnMinweighActivateActivate();
                            break;

                        case USP41MinWeighActivateFunction.Deactivate:
                            OnBnMinweighActivateDeactivate();
                            break;
                    }
                    break;

                // Delete returns its own result and skips base.Execute. It is true only when a
                // Lotus delete found a positive selection.
                case DevicePackageFunction.Delete:
                    return OnBnClickedBnDelete();
            }
            return base.Execute(args);
        }

        /// <summary>
        /// Replies are dropped while the inherited WaitingForDoorAck is true, so they cannot
        /// advance the status during a door wait. A Marco Polo Plus model is routed ahead of its
        /// base platform. A base platform other than Tigris or Lotus has no branch, and its replies
        /// are ignored.
        /// </summary>
        private void Interface_StringReceived(object sender, StringReceivedEventArgs e)
        {
            if (WaitingForDoorAck)
            {
                return;
            }

            if (isMarcoPoloPlus)
            {
                UpdateMarcoPoloPlus(sender, e);
            }
            else if (DeviceContext.BasePlatform == Platforms.Tigris)
            {
                UpdateTigris(sender, e);
            }
            else if (DeviceContext.BasePlatform == Platforms.Lotus)
            {
                UpdateLotus(sender, e);
            }
        }

        /// <summary>
        /// Works only when the base platform is Lotus. It sets ConfirmDelete and calls Update, then
        /// reads Result.UserData as a mask of MethodDescription flags. For zero or less, nothing is
        /// sent and false is returned.
        /// </summary>
        private bool OnBnClickedBnDelete()
        {
            if (DeviceContext.BasePlatform == Platforms.Lotus)
            {
                activityResult.Status = USP41MinWeighActivateStatus.ConfirmDelete;
                Update(ActivityEventState.ContinueWithCustomStateHandling);
                // If UserData is positive but holds none of the four tested flags, no command is
                // sent, the status stays No and true is still returned.
                activityResult.Status = USP41MinWeighActivateStatus.No;               
                
                if ((int)Result.UserData > 0)
                {
                    activityResult.Status = USP41MinWeighActivateStatus.No;

                    // Each selected description is overwritten with an empty name and its saved
                    // test parameter. Only the lowest selected index is written here, so if
                    // several are selected, the DeActivateN handlers drive the following writes
                    // after each reply.
                    if (((int)Result.UserData & (int)USP41MinWeighActivateMethodType.MethodDescription1) != 0)
                    {
                        // Example: with the flags for descriptions 2 and 5 set, this branch is
                        // skipped. "XM1004 2 ..." is sent, the status becomes DeActivate2, and its
                        // reply handler decides whether 5 follows.
                        myInterface.Send(String.Format("XM1004 1 \"\" \"{0}\"", mMet1TestPar));
                        activityResult.Status = USP41MinWeighActivateStatus.DeActivate1;
                    }

                    else if (((int)Result.UserData & (int)USP41MinWeighActivateMethodType.MethodDescription2) != 0)
                    {
                        myInterface.Send(String.Format("XM1004 2 \"\" \"{0}\"", mMet2TestPar));
                        activityResult.Status = USP41MinWeighActivateStatus.DeActivate2;
                    }

                    else if (((int)Result.UserData & (int)USP41MinWeighActivateMethodType.MethodDescription3) != 0)
                    {
                        myInterface.Send(String.Format("XM1004 3 \"\" \"{0}\"", mMet3TestPar));
                        activityResult.Status = USP41MinWeighActivateStatus.DeActivate3;
                    }

                    else if (((int)Result.UserData & (int)USP41MinWeighActivateMethodType.MethodDescription5) != 0)
                    {
                        myInterface.Send(String.Format("XM1004 5 \"\" \"{0}\"", mMet5TestPar));
                        activityResult.Status = USP41MinWeighActivateStatus.DeActivate5;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The bit and the status change on every platform, but only a Tigris base platform sends
        /// the new mask. For example, mask 5 with factory 2 sends "XP0322 261 2". Setting a bit
        /// that is already set leaves the mask unchanged.
        /// </summary>
        private void OnBnMinweighActivateActivate()
        {
            string szXPDataString = String.Empty;

            if (mApplications >= 0)
            {
                // OR with 256 sets only the min-weigh bit and keeps every other application bit
                // from the last status read.
                mApplications |= 1 << MINW_APPLICATION_NUMBER;

                // The status is set before sending, so the reply to the XP0322 write is read by
                // the ActivateApp case.
                activityResult.Status = USP41MinWeighActivateStatus.ActivateApp;

                if (DeviceContext != null && DeviceContext.BasePlatform == Platforms.Tigris)
                {
                    // The start message is published before the command goes out, so it is shown
                    // while the scale reply is pending.
                    activityResult.Message = USP41MinWeighMessage.MinWeighStartActivate;
                    Update(ActivityEventState.UpdateStatusOnly);
                    szXPDataString = String.Format("XP0322 {0} {1}", mApplications, mFactory);
                    myInterface.Send(szXPDataString);
                }
            }
        }

        /// <summary>
        /// Mirrors activation, but clears the bit with an AND against its complement: 261 becomes
        /// 5, and a mask that is already clear stays the same. The command is again sent only on
        /// Tigris.
        /// </summary>
        private void OnBnMinweighActivateDeactivate()
        {
            string szXPDataString = String.Empty;

            if (mApplications >= 0)
            {
                mApplications &= ~(1 << MINW_APPLICATION_NUMBER);

                activityResult.Status = USP41MinWeighActivateStatus.DeActivateApp;

                if (DeviceContext != null && DeviceContext.BasePlatform == Platforms.Tigris)
                {
                    activityResult.Message = USP41MinWeighMessage.MinWeighStartDeactivate;
                    Update(ActivityEventState.UpdateStatusOnly);
                    szXPDataString = String.Format("XP0322 {0} {1}", mApplications, mFactory);
                    myInterface.Send(szXPDataString);
                }
            }
        }

        /// <summary>
        /// Replies that do not start with XP0322 only drive the startup exchange. XP0322 replies
        /// are split into answer, mask and factory and then read according to Status.
        /// </summary>
        private void UpdateTigris(object sender, StringReceivedEventArgs e)
        {
            string receivedData = e.ReceivedString;

            if (!receivedData.StartsWith("XP0322"))
            {
                // "ES" while idle starts the exchange: the status becomes Startup and "XP0000
                // 4712" is sent. Only the exact reply "XP0000 A" then returns to No and repeats
                // the XP0322 query. Any other such string is ignored.
                if (activityResult.Status == USP41MinWeighActivateStatus.No && receivedData == "ES")
                {
                    activityResult.Status = USP41MinWeighActivateStatus.Startup;
                    myInterface.Send("XP0000 4712");
                }
                if ((activityResult.Status == USP41MinWeighActivateStatus.Startup) && (receivedData == "XP0000 A"))
                {
                    activityResult.Status = USP41MinWeighActivateStatus.No;
                    myInterface.Send("XP0322");
                }
                return;
            }
            else
            {
                // Example: "XP0322 A 261 2" gives Answer "A", nResultData 261 and mFactory 2.
                // Missing parts leave Answer empty and nResultData at -1.
                string[] ReceiveParts = Utilities.ParseIntoParts(receivedData);
                string Answer = string.Empty;
                int nResultData = -1;
                if (ReceiveParts.Length > 1)
                    Answer = ReceiveParts[1];
                if (ReceiveParts.Length > 2)
                    nResultData = int.Parse(ReceiveParts[2]);

                switch (activityResult.Status)
                {
                    case USP41MinWeighActivateStatus.No:
                        // The mask and factory are cached only for an "A" answer. With 261 the
                        // test 261 & 256 is non-zero, so the active message is sent. With 5 the
                        // inactive one is.
                        if (Answer == MINW_XP_STATUS_ANSWER)
                        {
                            mApplications = nResultData;
                            if (ReceiveParts.Length > 3)
                                mFactory = int.Parse(ReceiveParts[3]);

                            if ((nResultData & (1 << MINW_APPLICATION_NUMBER)) != 0)
                            {
                                activityResult.Message = USP41MinWeighMessage.MinWeighStatusActive;
                                Update(ActivityEventState.UpdateStatusOnly);
                            }
                            else
                            {
                                activityResult.Message = USP41MinWeighMessage.MinWeighStatusNotActive;
                                Update(ActivityEventState.UpdateStatusOnly);
                            }
                        }
                        break;

                    case USP41MinWeighActivateStatus.ActivateApp:
                        if (Answer == MINW_XP_STATUS_ANSWER)
                        {
                            // Success is reported only when the reply has no data part. Either way
                            // the status returns to No, and a fresh XP0322 query refreshes the
                            // cached mask and the active or inactive message. Answers other than
                            // "A" leave the status waiting.
                            if (nResultData == -1)
                            {
                                activityResult.Message = USP41MinWeighMessage.MinWeighActivateSuccess;
                                Update(ActivityEventState.UpdateStatusOnly);
                            }
                            activityResult.Status = USP41MinWeighActivateStatus.No;
                            myInterface.Send("XP0322");
                        }
                        break;

                    case USP41MinWeighActivateStatus.DeActivateApp:
                        if (Answer == MINW_XP_STATUS_ANSWER)
                        {
                            // Same pattern as activation: a data-less "A" reply reports success,
                            // and the follow-up query re-reads the mask.
                            if (nResultData == -1)
                            {
                                activityResult.Message = USP41MinWeighMessage.MinWeighDeactivateSuccess;
                                Update(ActivityEventState.UpdateStatusOnly);
                            }
                            activityResult.Status = USP41MinWeighActivateStatus.No;
                            myInterface.Send("XP0322");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// For a non-OEM device, the reply to the first M34 starts probes "M34 1", "M34 2" and "M34
        /// 3". Then mMethode is sent back and descriptions 1 to 3 are read with XM1004 before going
        /// idle. Delete replies walk the DeActivate states, then Restart, UnlockXM and UnlockXP,
        /// after which "M34" is sent and the chain starts again.
        /// </summary>
        private void UpdateLotus(object sender, StringReceivedEventArgs e)
        {
            string receivedData = e.ReceivedString;
            string[] ReceiveParts = Utilities.ParseIntoParts(receivedData);
            string Answer = string.Empty;
            int nResultData = -1;

            // Chek to turn off minweigh on a Lotus device
            switch (activityResult.Status)
            {
                case USP41MinWeighActivateStatus.No:
                    // An "ES" answer to the first M34 reports a platform error with a custom code.
                    // The status stays No, so a later M34 reply can still start the chain.
                    if (receivedData == "ES")
                    {
                        // The scale does not have the application support
                        bMinWeighSupported = false;
                        Result.Error = DevicePackageError.DevicePackagePlatformError;
                        Result.CustomError = (int)PlatformCustomError.MinWeighActivateError;
                        Update(ActivityEventState.UpdateStatusHandlerOnly);
                    }
                    else if (receivedData.StartsWith("M34"))
                    {
                        if (ReceiveParts.Length > 1)
                            Answer = ReceiveParts[1];

                        // Example: "M34 A 2" stores 2 in mMethode, moves to CheckM1 and sends "M34
                        // 1". Other answers leave the status at No.
                        if ((Answer == MINW_XP_STATUS_ANSWER) || (Answer == "I"))
                        {
                            if (ReceiveParts.Length > 2)
                                nResultData = int.Parse(ReceiveParts[2]);

                            mMethode = nResultData;
                            activityResult.Status = USP41MinWeighActivateStatus.CheckM1;
                            myInterface.Send("M34 1");
                        }
                    }
                    break;

                // Bit 8 records that method 1 was probed, and bit 1 that it answered A or I. This
                // step assigns rather than ORs, so bits left from an earlier pass are cleared.
                case USP41MinWeighActivateStatus.CheckM1:
                    if (receivedData.StartsWith("M34"))
                    {
                        if (ReceiveParts.Length > 1)
                            Answer = ReceiveParts[1];

                        switch (Answer[0])
                        {
                            case 'A':
                            case 'I':
                                activityResult.EnableDisableMethod = 9;
                                break;
                            default:
                                activityResult.EnableDisableMethod = 8;
                                break;
                        }

                        activityResult.Message = USP41MinWeighMessage.EnableDisableMethod;
                        Update(ActivityEventState.UpdateStatusOnly);

                        activityResult.Status = USP41MinWeighActivateStatus.CheckM2;
                        myInterface.Send("M34 2");
                    }
                    break;

                // Method 2 adds its probed bit 16, plus 2 when it answered A or I. The result is
                // published again, so the flags show up one method at a time.
                case USP41MinWeighActivateStatus.CheckM2:
                    if (receivedData.StartsWith("M34"))
                    {
                        if (ReceiveParts.Length > 1)
                            Answer = ReceiveParts[1];

                        switch (Answer[0])
                        {
                            case 'A':
                            case 'I':
                                activityResult.EnableDisableMethod |= 18;
                                break;
                            default:
                                // A method that is not active adds only its checked bit, so the
                                // bits from earlier methods are kept.
                                activityResult.EnableDisableMethod |= 16;
                                break;
                        }

                        activityResult.Message = USP41MinWeighMessage.EnableDisableMethod;
                        Update(ActivityEventState.UpdateStatusOnly);

                        activityResult.Status = USP41MinWeighActivateStatus.CheckM3;
                        myInterface.Send("M34 3");
                    }
                    break;

                // Method 3 adds 32, plus 4 when active. Example: methods 1 and 3 active and method
                // 2 not gives 9 | 16 | 36 = 61. The status is set to CheckSwitchOff after this
                // switch in every case, before mMethode is sent back.
                case USP41MinWeighActivateStatus.CheckM3:
                    if (receivedData.StartsWith("M34"))
                    {
                        if (ReceiveParts.Length > 1)
                            Answer = ReceiveParts[1];
                        switch (Answer[0])
                        {
                            case 'A':
                            case 'I':
                                activityResult.EnableDisableMethod |= 36;
                                break;
                            default:
                                activityResult.EnableDisableMethod |= 32;
                                activityResult.Status = USP41MinWeighActivateStatus.No;
                                break;
                        }

                        activityResult.Message = USP41MinWeighMessage.EnableDisableMethod;
                        Update(ActivityEventState.UpdateStatusOnly);

                        activityResult.Status = USP41MinWeighActivateStatus.CheckSwitchOff;
                        myInterface.Send(String.Format("M34 {0}", mMethode));
                    }
                    break;

                // Reacts to any reply, whatever its text. So the reply to "M34 n", or for an OEM
                // device the reply to the first M34, starts the description read at number 1.
                case USP41MinWeighActivateStatus.CheckSwitchOff:
                    myInterface.Send(String.Format("XM1004 1"));
                    mGetMetDescriptNumber = 1;
                    activityResult.Status = USP41MinWeighActivateStatus.GetMet;
                    break;

                // The expected reply is "XM1004 A n name par": parts 2 to 4 give number, name and
                // test parameter. Numbers other than 1 to 3 are ignored here. A reply with another
                // answer stores nothing but still advances the counter, so descriptions 1, 2 and 3
                // are each requested once.
                case USP41MinWeighActivateStatus.GetMet:
                    if (receivedData.StartsWith("XM1004"))
                    {
                        if (ReceiveParts.Length > 1)
                            Answer = ReceiveParts[1];

                        if (Answer == "A")
                        {
                            int nDescriptNumber = int.Parse(ReceiveParts[2]);
                            string szMetName = ReceiveParts[3];
                            switch (nDescriptNumber)
                            {
                                case 1:
                                    this.mMet1Name = szMetName.Trim(new char[] { '\"' });
                                    activityResult.Met1Name = mMet1Name;
                                    break;
                                case 2:
                                    this.mMet2Name = szMetName.Trim(new char[] { '\"' });
                                    activityResult.Met2Name = mMet2Name;
                                    break;
                                case 3:
                                    this.mMet3Name = szMetName.Trim(new char[] { '\"' });
                                    activityResult.Met3Name = mMet3Name;
                                    break;
                            }

                            string szMetPar = ReceiveParts[4];
                            switch (nDescriptNumber)
                            {
                                case 1:
                                    this.mMet1TestPar = szMetPar.Trim(new char[] { '\"' });
                                    break;
                                case 2:
                                    this.mMet2TestPar = szMetPar.Trim(new char[] { '\"' });
                                    break;
                                case 3:
                                    this.mMet3TestPar = szMetPar.Trim(new char[] { '\"' });
                                    break;
                            }
                        }
                        if (mGetMetDescriptNumber < 3)
                            myInterface.Send(String.Format("XM1004 {0}", ++mGetMetDescriptNumber));
                        else
                        {
                            // An OEM device reports all three methods as probed and active: 9 | 18
                            // | 36 = 63. This replaces whatever an earlier probe published.
                            if (isOEMDevice)
                            {
                                activityResult.EnableDisableMethod = 9;
                                activityResult.EnableDisableMethod |= 18;
                                activityResult.EnableDisableMethod |= 36;
                                activityResult.Message = USP41MinWeighMessage.EnableDisableMethod;
                                Update(ActivityEventState.UpdateStatusOnly);
                            }
                            // UpdateMethods is published after the names are stored, and the
                            // status returns to No so later replies are read as idle.
                            activityResult.Message = USP41MinWeighMessage.UpdateMethods;
                            Update(ActivityEventState.UpdateStatusOnly);
                            activityResult.Status = USP41MinWeighActivateStatus.No;
                        }
                    }
                    break;

                // Reached when Status is DeActivateApp, which the deactivate request sets on every
                // platform. An XM1004 reply with answer "A" goes to Restart. Any other answer sets
                // error Unknown and goes idle.
                case USP41MinWeighActivateStatus.DeActivateApp:
                    if (receivedData.StartsWith("XM1004"))
                    {
                        if (ReceiveParts.Length > 1)
                            Answer = ReceiveParts[1];

                        if (Answer == "A")
                        {
                            activityResult.Status = USP41MinWeighActivateStatus.Restart;
                            myInterface.Send("XM0014");
                        }
                        else
                        {
                            activityResult.Status = USP41MinWeighActivateStatus.No;
                            Result.Error = DevicePackageError.Unknown;
                            Update(ActivityEventState.UpdateStatusHandlerOnly);
                        }
                    }
                    break;

                // After each description write, the operator is asked again, and the remaining
                // selected descriptions are written in order 2, then 3, then 5.
                case USP41MinWeighActivateStatus.DeActivate1:
                    if (receivedData.StartsWith("XM1004"))
                    {
                        // InquireChecks plus this Update lets the operator's selection change
                        // before the next write. The UserData tests below read it afresh.
                        activityResult.Status = USP41MinWeighActivateStatus.InquireChecks;
                        Update(ActivityEventState.ContinueWithCustomStateHandling);
                        activityResult.Status = USP41MinWeighActivateStatus.No;

                        if (((int)Result.UserData & (int)USP41MinWeighActivateMethodType.MethodDescription2) != 0)
                        {
                            myInterface.Send(String.Format("XM1004 2 \"\" \"{0}\"", mMet2TestPar));
                            activityResult.Status = USP41MinWeighActivateStatus.DeActivate2;
                        }
                        else if (((int)Result.UserData & (int)USP41MinWeighActivateMethodType.MethodDescription3) != 0)
                        {
                            myInterface.Send(String.Format("XM1004 3 \"\" \"{0}\"", mMet3TestPar));
                            activityResult.Status = USP41MinWeighActivateStatus.DeActivate3;
                        }
                        else if (((int)Result.UserData & (int)USP41MinWeighActivateMethodType.MethodDescription5) != 0)
                        {
                            myInterface.Send(String.Format("XM1004 5 \"\" \"{0}\"", mMet5TestPar));
                            activityResult.Status = USP41MinWeighActivateStatus.DeActivate5;
                        }
                        else
                        {
                            // With no later description selected, an OEM device goes straight to
                            // UnlockXM. Others first send XM0014 and wait in Restart.
                            if (isOEMDevice)
                            {
                                activityResult.Status = USP41MinWeighActivateStatus.UnlockXM;
                                myInterface.Send("XM0000 4713");
                            }
                            else
                            {
                                activityResult.Status = USP41MinWeighActivateStatus.Restart;
                                myInterface.Send("XM0014");
                            }
                        }
                    }
                    break;

                case USP41MinWeighActivateStatus.DeActivate2:
                    if (receivedData.StartsWith("XM1004"))
                    {
                        activityResult.Status = USP41MinWeighActivateStatus.InquireChecks;
                        Update(ActivityEventState.ContinueWithCustomStateHandling);
                        activityResult.Status = USP41MinWeighActivateStatus.No;
                        if (((int)Result.UserData & (int)USP41MinWeighActivateMethodType.MethodDescription3) != 0)
                        {
                            myInterface.Send(String.Format("XM1004 3 \"\" \"{0}\"", mMet3TestPar));
                            activityResult.Status = USP41MinWeighActivateStatus.DeActivate3;
                        }
                        else if (((int)Result.UserData & (int)USP41MinWeighActivateMethodType.MethodDescription5) != 0)
                        {
                            myInterface.Send(String.Format("XM1004 5 \"\" \"{0}\"", mMet5TestPar));
                            activityResult.Status = USP41MinWeighActivateStatus.DeActivate5;
                        }
                        else
                        {
                            if (isOEMDevice)
                            {
                                activityResult.Status = USP41MinWeighActivateStatus.UnlockXM;
                                myInterface.Send("XM0000 4713");
                            }
                            else
                            {
                                activityResult.Status = USP41MinWeighActivateStatus.Restart;
                                myInterface.Send("XM0014");
                            }
                        }
                    }
                    break;

                // After DeActivate3, description 5 still follows when its flag is set, and the
                // operator is not asked again here. DeActivate5, and DeActivate3 with no flag for
                // 5, end in the same OEM or non-OEM split as above.
                case USP41MinWeighActivateStatus.DeActivate5:
                case USP41MinWeighActivateStatus.DeActivate3:
                    if (receivedData.StartsWith("XM1004"))
                    {
                        if (activityResult.Status == USP41MinWeighActivateStatus.DeActivate3 && ((int)Result.UserData & (int)USP41MinWeighActivateMethodType.MethodDescription5) != 0)
                        {
                            myInterface.Send(String.Format("XM1004 5 \"\" \"{0}\"", mMet5TestPar));
                            activityResult.Status = USP41MinWeighActivateStatus.DeActivate5;
                        }
                        else if (isOEMDevice)
                        {
                            activityResult.Status = USP41MinWeighActivateStatus.UnlockXM;
                            myInterface.Send("XM0000 4713");
                        }
                        else
                        {
                            activityResult.Status = USP41MinWeighActivateStatus.Restart;
                            myInterface.Send("XM0014");
                        }
                    }
                    break;

                // Waits for a reply starting with "I4" or "----" before sending XM0000 4713. Every
                // other reply is ignored while in this state.
                case USP41MinWeighActivateStatus.Restart:
                    if (receivedData.StartsWith("I4") || receivedData.StartsWith("----"))
                    {
                        activityResult.Status = USP41MinWeighActivateStatus.UnlockXM;
                        myInterface.Send("XM0000 4713");
                    }
                    break;

                // Only a reply starting with XM0000 moves on to UnlockXP. Other replies leave the
                // status unchanged.
                case USP41MinWeighActivateStatus.UnlockXM:
                    if (receivedData.StartsWith("XM0000"))
                    {
                        activityResult.Status = USP41MinWeighActivateStatus.UnlockXP;
                        myInterface.Send("XP0000 4712");
                    }
                    break;

                case USP41MinWeighActivateStatus.UnlockXP:
                    if (receivedData.StartsWith("XP0000") || receivedData == "ES")
                    {
                        // An OEM device goes back to CheckSwitchOff, so the reply to the M34 below
                        // goes straight to the description read. Others return to No and run the
                        // method probe again.
                        if (isOEMDevice)
                            activityResult.Status = USP41MinWeighActivateStatus.CheckSwitchOff;
                        else
                            activityResult.Status = USP41MinWeighActivateStatus.No;
                        activityResult.Message = USP41MinWeighMessage.MinWeighDeactivateSuccess;
                        Update(ActivityEventState.UpdateStatusOnly);
                        // "ES" also ends this step, so the flag is set and the chain restarts even
                        // when the XP0000 command is not accepted.
                        bMinWeighSupported = true;

                        myInterface.Send("M34");
                    }
                    break;
            }
        }

        /// <summary>
        /// Has the same shape as the Lotus branch, but probes only method 1 and reads a single
        /// description. For deletes, a reply in DeActivate1 or DeActivate5 goes directly to Restart
        /// whatever the OEM flag, and the last step always returns to No.
        /// </summary>
        private void UpdateMarcoPoloPlus(object sender, StringReceivedEventArgs e)
        {
            string receivedData = e.ReceivedString;
            string[] ReceiveParts = Utilities.ParseIntoParts(receivedData);
            string Answer = string.Empty;
            int nResultData = -1;

            switch (activityResult.Status)
            {
                case USP41MinWeighActivateStatus.No:
                    if (receivedData == "ES")
                    {
                        // The scale does not have the application support
                        bMinWeighSupported = false;
                        Result.Error = DevicePackageError.DevicePackagePlatformError;
                        Result.CustomError = (int)PlatformCustomError.MinWeighActivateError;
                        Update(ActivityEventState.UpdateStatusHandlerOnly);
                    }
                    else if (receivedData.StartsWith("M34"))
                    {
                        if (ReceiveParts.Length > 1)
                            Answer = ReceiveParts[1];

                        if ((Answer == MINW_XP_STATUS_ANSWER) || (Answer == "I"))
                        {
                            if (ReceiveParts.Length > 2)
                                nResultData = int.Parse(ReceiveParts[2]);

                            mMethode = nResultData;
                            activityResult.Status = USP41MinWeighActivateStatus.CheckM1;
                            myInterface.Send("M34 1");
                        }
                    }
                    break;

                // Only method 1 is probed, so EnableDisableMethod is 9 or 8. mMethode is then sent
                // back and the status moves to CheckSwitchOff.
                case USP41MinWeighActivateStatus.CheckM1:
                    if (receivedData.StartsWith("M34"))
                    {
                        if (ReceiveParts.Length > 1)
                            Answer = ReceiveParts[1];

                        switch (Answer[0])
                        {
                            case 'A':
                            case 'I':
                                activityResult.EnableDisableMethod = 9;
                                break;
                            default:
                                activityResult.EnableDisableMethod = 8;
                                break;
                        }

                        activityResult.Message = USP41MinWeighMessage.EnableDisableMethod;
                        Update(ActivityEventState.UpdateStatusOnly);

                        activityResult.Status = USP41MinWeighActivateStatus.CheckSwitchOff;
                        myInterface.Send(String.Format("M34 {0}", mMethode));
                    }
                    break;

                case USP41MinWeighActivateStatus.CheckSwitchOff:
                    myInterface.Send(String.Format("XM1004 1"));
                    mGetMetDescriptNumber = 1;
                    activityResult.Status = USP41MinWeighActivateStatus.GetMet;
                    break;

                // Only "XM1004 1" is sent, so the first XM1004 reply ends this step whatever its
                // answer. The number switch also accepts 5 when the reply carries that number.
                case USP41MinWeighActivateStatus.GetMet:
                    if (receivedData.StartsWith("XM1004"))
                    {
                        if (ReceiveParts.Length > 1)
                            Answer = ReceiveParts[1];

                        if (Answer == "A")
                        {
                            int nDescriptNumber = int.Parse(ReceiveParts[2]);
                            string szMetName = ReceiveParts[3];
                            switch (nDescriptNumber)
                            {
                                case 1:
                                    this.mMet1Name = szMetName.Trim(new char[] { '\"' });
                                    activityResult.Met1Name = mMet1Name;
                                    break;
                                case 2:
                                    this.mMet2Name = szMetName.Trim(new char[] { '\"' });
                                    activityResult.Met2Name = mMet2Name;
                                    break;
                                case 3:
                                    this.mMet3Name = szMetName.Trim(new char[] { '\"' });
                                    activityResult.Met3Name = mMet3Name;
                                    break;
                                case 5:
                                    this.mMet5Name = szMetName.Trim(new char[] { '\"' });
                                    activityResult.Met5Name = mMet5Name;
                                    break;
                            }

                            string szMetPar = ReceiveParts[4];
                            switch (nDescriptNumber)
                            {
                                case 1:
                                    this.mMet1TestPar = szMetPar.Trim(new char[] { '\"' });
                                    break;
                                case 2:
                                    this.mMet2TestPar = szMetPar.Trim(new char[] { '\"' });
                                    break;
                                case 3:
                                    this.mMet3TestPar = szMetPar.Trim(new char[] { '\"' });
                                    break;
                                case 5:
                                    this.mMet5TestPar = szMetPar.Trim(new char[] { '\"' });
                                    break;
                            }
                        }
                        activityResult.Message = USP41MinWeighMessage.UpdateMethods;
                        Update(ActivityEventState.UpdateStatusOnly);
                        activityResult.Status = USP41MinWeighActivateStatus.No;
                    }
                    break;

                case USP41MinWeighActivateStatus.DeActivateApp:
                    if (receivedData.StartsWith("XM1004"))
                    {
                        if (ReceiveParts.Length > 1)
                            Answer = ReceiveParts[1];

                        if (Answer == "A")
                        {
                            activityResult.Status = USP41MinWeighActivateStatus.Restart;
                            myInterface.Send("XM0014");
                        }
                        else
                        {
                            activityResult.Status = USP41MinWeighActivateStatus.No;
                            Result.Error = DevicePackageError.Unknown;
                            Update(ActivityEventState.UpdateStatusHandlerOnly);
                        }
                    }
                    break;

                // No OEM branch here: both states send XM0014 and wait in Restart for the reply
                // that starts the UnlockXM and UnlockXP steps.
                case USP41MinWeighActivateStatus.DeActivate5:
                case USP41MinWeighActivateStatus.DeActivate1:
                    if (receivedData.StartsWith("XM1004"))
                    {
                        activityResult.Status = USP41MinWeighActivateStatus.Restart;
                        myInterface.Send("XM0014");
                    }                        
                    break;

                case USP41MinWeighActivateStatus.Restart:
                    if (receivedData.StartsWith("I4") || receivedData.StartsWith("----"))
                    {
                        activityResult.Status = USP41MinWeighActivateStatus.UnlockXM;
                        myInterface.Send("XM0000 4713");
                    }
                    break;

                case USP41MinWeighActivateStatus.UnlockXM:
                    if (receivedData.StartsWith("XM0000"))
                    {
                        activityResult.Status = USP41MinWeighActivateStatus.UnlockXP;
                        myInterface.Send("XP0000 4712");
                    }
                    break;

                // Unlike the Lotus branch, the status always returns to No. The M34 sent below
                // therefore runs the method 1 probe again.
                case USP41MinWeighActivateStatus.UnlockXP:
                    if (receivedData.StartsWith("XP0000") || receivedData == "ES")
                    {
                        activityResult.Status = USP41MinWeighActivateStatus.No;
                        activityResult.Message = USP41MinWeighMessage.MinWeighDeactivateSuccess;
                        Update(ActivityEventState.UpdateStatusOnly);
                        bMinWeighSupported = true;

                        myInterface.Send("M34");
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// The state object published through Result.Data. Its Status also decides how the activity
    /// reads the next reply.
    /// </summary>
    public class USP41MinWeighActivateResult
    {
        /// <summary>
        /// Bit flags: 8, 16 and 32 mark that methods 1, 2 and 3 were probed; 1, 2 and 4 mark that
        /// the same method answered A or I.
        /// </summary>
        public int EnableDisableMethod
        {
            get;
            set;
        }
        public bool LotusMode
        {
            get;
            set;
        }
        public bool MarcoPoloPlusMode
        {
            get;
            set;
        }
        private USP41MinWeighActivateStatus status;
        public USP41MinWeighActivateStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        public USP41MinWeighMessage Message
        {
            get;
            set;
        }
        public string Met1Name
        {
            get;
            set;
        }
        public string Met2Name
        {
            get;
            set;
        }
        public string Met3Name
        {
            get;
            set;
        }
        public string Met4Name
        {
            get;
            set;
        }
        public string Met5Name
        {
            get;
            set;
        }
    }

    /// <summary>
    /// USP41-specific info.
    /// </summary>
    public class USP41MinWeighBalanceData
    {
        public string ModelName { get; set; }
        public string Manufacturer { get; set; }

        public decimal Repeatability1 { get; set; }
        public decimal MaxCapacity1 { get; set; }

        public decimal Repeatability2 { get; set; }
        public decimal MaxCapacity2 { get; set; }

        public decimal MaxCapacity3 { get; set; }
        public decimal Repeatability3 { get; set; }

        public decimal MaxCapacity4 { get; set; }
        public decimal Repeatability4 { get; set; }

        public RangeType RangeType { get; set; }

        public bool Valid { get; set; }


        /// <summary>
        /// Clear sets both strings to empty, all four capacities and repeatabilities to zero,
        /// RangeType to Unknown and Valid to false.
        /// </summary>
        public void Clear()
        {
            ModelName = string.Empty;
            Manufacturer = String.Empty;
            MaxCapacity1 = 0.0M;
            MaxCapacity2 = 0.0M;
            MaxCapacity3 = 0.0M;
            MaxCapacity4 = 0.0M;
            Repeatability1 = 0.0M;
            Repeatability2 = 0.0M;
            Repeatability3 = 0.0M;
            Repeatability4 = 0.0M;
            RangeType = RangeType.Unknown;
            Valid = false;
        }
    }
}
