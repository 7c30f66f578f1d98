/*
 * Writes minimum-weighing settings into the connected balance over the serial interface: an expiry
 * date, a parameter text and three tare/min-weight rows, on either the Tigris or the MarcoPolo
 * platform. The first Execute call wires the timers and the receive handler and builds the tare
 * rows. A later BnLoad call sends the unlock command, after which Interface_StringReceived
 * advances Sts by one step per accepted reply, sending the next command each time. Progress and
 * failure reach listeners through Message or Result.Error, set just before Update. End detaches
 * the handler and deletes the timers.
 */
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Tigris;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using System;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Runs as a reply-driven state machine: after each command it waits for the echoed reply,
    /// whose first token names the command and whose second token starts with 'A' when the balance
    /// accepts it.
    /// </summary>
    public class USP41LoadDataIntoBalance : TestWithDoorControl
    {
        /// <summary>
        /// Steps of the load in protocol order. No is entered after an error, and End after
        /// success. The switch has no case for either, so later replies are ignored until the next
        /// BnLoad.
        /// </summary>
        public enum USP41LoadDataIntoBalanceStatus
        {
            No,
            UnlockXP,
            LoadStart,
            LoadParameter,
            LoadMinWeigh,
            Restart,
            End
        };

        /// <summary>
        /// Message is always set immediately before Update(ActivityEventState.Finished), so
        /// subscribers read the matching value during that update.
        /// </summary>
        public enum USP41LoadDataMessage
        {
            SwitchToServiceMode,
            LoadSuccess,
            WaitForRestart,
            EndRestart
        };

        public USP41LoadDataMessage Message { get; set; }

        public USP41LoadDataIntoBalanceStatus Sts { get; set; }

        /// <summary>
        /// Number of tare rows written. mpTaraEx is sized by it, and the LoadParameter step
        /// finishes once actualTara passes 3.
        /// </summary>
        private const int MINW_TARA_NUM = 3;

        private SerialInterface myInterface;

        /// <summary>
        /// One-based counter of the next tare row to send, set to 1 when the unlock is accepted. In
        /// LoadParameter it also tells whether an ack belongs to the parameter command (1) or to a
        /// tare-row command (above 1).
        /// </summary>
        private int actualTara;

        /// <summary>
        /// Both timers are created with 1000 ms in Execute. myTimer runs after unlock commands, and
        /// timerWatchdog runs for 6000 ms while the balance restarts. Each is stopped when its
        /// awaited reply arrives.
        /// </summary>
        private Timeout myTimer;
        private Timeout timerWatchdog;

        /// <summary>
        /// Row data per tare group. mpTaraEx is filled in Execute, and mpTaraMessCerti is read only
        /// when mbLoadEx is false.
        /// </summary>
        private USP41TestData[] mpTaraEx;
        private USP41TestData[] mpTaraMessCerti;

        private USP41MinWeighOnlineTestResult testResult;
        /// <summary>
        /// Selects mpTaraEx (true) or mpTaraMessCerti as the row source; OnBnLoad sets it to true.
        /// </summary>
        private bool mbLoadEx;

        /// <summary>
        /// Keeps LoadSuccess to at most one announcement per load; it is reset on each BnLoad.
        /// </summary>
        private bool loadSuccessShown;
        private bool isMarcoPoloPlus;

        /// <summary>
        /// isMarcoPoloPlus is true only for the three MarcoPolo platform variants whose application
        /// software ID starts with the checked prefix. A null ID is replaced by an empty string and
        /// so yields false.
        /// </summary>
        public USP41LoadDataIntoBalance()
        {
            myInterface = DeviceManager.Instance.Interface as SerialInterface;
            isMarcoPoloPlus = (DeviceManager.Instance.CurrentDevice.Platform == Platforms.MarcoPolo ||
                DeviceManager.Instance.CurrentDevice.Platform == Platforms.MarcoPoloPlus ||
                DeviceManager.Instance.CurrentDevice.Platform == Platforms.MarcoPoloBasic) &&
                (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ApplicationSoftwareID).Data ?? string.Empty).ToString().StartsWith("MP.004");
        }

        /// <summary>
        /// Both timers are nulled after deletion, so a repeated End skips them; the base clean-up
        /// runs last.
        /// </summary>
        public override void End()
        {
            myInterface.StringReceived -= Interface_StringReceived;
            if (myTimer != null)
            {
                myTimer.DeleteTimeout();
                myTimer = null;
            }
            if (timerWatchdog != null)
            {
                timerWatchdog.DeleteTimeout();
                timerWatchdog = null;
            }
            base.End();
        }

        /// <summary>
        /// Works in two phases. The first call (Result.Initialized false) expects args[0] to be the
        /// USP41MinWeighOnlineTestResult and only prepares. Later calls act only when args[0] is
        /// DevicePackageFunction.BnLoad, and both paths return true.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                myTimer = Timeout.CreateTimeout(1000);
                myTimer.TimeoutHandler += MyTimer_Timeout;

                timerWatchdog = Timeout.CreateTimeout(1000);
                timerWatchdog.TimeoutHandler += Timer_Watchdog_Timeout;

                myInterface.StringReceived += Interface_StringReceived;

                // testResult supplies the settings, expiry date, method index and method name used
                // by every later command.
                testResult = (USP41MinWeighOnlineTestResult)args[0];

                mpTaraEx = new USP41TestData[MINW_TARA_NUM];
                for (int i = 0; i < MINW_TARA_NUM; i++)
                {
                    // Each entry takes its group from the loop index cast to USP41TareGroup, with
                    // tare 0 and the current settings.
                    mpTaraEx[i] = new USP41TestData((USP41TareGroup)i, 0, testResult.MinWeighSettings);
                }

                Result.Initialized = true;
            }
            else if ((DevicePackageFunction)args[0] == DevicePackageFunction.BnLoad)
            {
                // Cleared before each load so that a repeated load can announce success again.
                loadSuccessShown = false;
                OnBnLoad();
                return true;
            }

            return true;
        }

        private void Timer_Watchdog_Timeout(object sender, TimeoutEventArgs e)
        {
        }

        private void MyTimer_Timeout(object sender, TimeoutEventArgs e)
        {
        }

        /// <summary>
        /// Starts a load: sets the first state, chooses mpTaraEx as the source and sends the
        /// platform's unlock command with a 1000 ms timer. On Tigris the command goes out only for
        /// a duplo device; otherwise nothing is sent and Sts waits in UnlockXP.
        /// </summary>
        private void OnBnLoad()
        {
            Sts = USP41LoadDataIntoBalanceStatus.UnlockXP;
            mbLoadEx = true;
            if (DeviceContext.BasePlatform == Platforms.Tigris)
            {
                if (DeviceContext.GetDataBlock<TigrisData>().IsDuplo())
                {
                    myInterface.Send("XP0000 4712");
                    myTimer.StartTimeout(1000);
                }
            }
            else if (DeviceContext.BasePlatform == Platforms.MarcoPolo)
            {
                myInterface.Send("XM0000 4713");
                myTimer.StartTimeout(1000);
            }
        }

        /// <summary>
        /// Runs for every serial reply unless a door acknowledgement is pending. Each reply is
        /// split into tokens and interpreted only for the current Sts step.
        /// </summary>
        private void Interface_StringReceived(object sender, StringReceivedEventArgs e)
        {
            if (WaitingForDoorAck) return;
            string lpCommand;
            USP41MinWeighSettings currentSettings = null;
            string cs = string.Empty;
            char res;
            double lfMinWeigh = 0d;

            string data = e.ReceivedString;
            string[] parts = Utilities.ParseIntoParts(e.ReceivedString);

            switch (Sts)
            {
                // On Tigris, an accepted unlock moves to LoadStart and sends the expiry date. Any
                // other reply announces SwitchToServiceMode and resends the unlock, so this step
                // repeats until the balance accepts. On MarcoPolo, any reply that is not an
                // accepted unlock is an error.
                case USP41LoadDataIntoBalanceStatus.UnlockXP:
                    if (DeviceContext.BasePlatform == Platforms.Tigris)
                    {
                        if (data.Length > 0)
                        {
                            myTimer.StopTimeOut();

                            //checks if xp unlock works
                            if (parts[0] == "XP0000")
                            {
                                res = parts[1][0];
                                if (res == 'A')
                                {
                                    actualTara = 1;
                                    Sts = USP41LoadDataIntoBalanceStatus.LoadStart;

                                    var date = testResult.MinWeighSettings.ValidityExpiryDate;

                                    // The date goes out as day, month and year separated by
                                    // spaces; for example, day 5 and month 3 become "5 3" followed
                                    // by the year.
                                    cs = "XP0350 " + date.Day.ToString(Utilities.NumberFormat) + " " + date.Month.ToString(Utilities.NumberFormat) + " " + date.Year.ToString(Utilities.NumberFormat);
                                    myInterface.Send(cs);
                                }
                                else//switchtoservicemode aka entering service mode
                                {
                                    Message = USP41LoadDataMessage.SwitchToServiceMode;
                                    Update(ActivityEventState.Finished);

                                    myInterface.Send("XP0000 4712"); //unlock XP
                                    myTimer.StartTimeout(1000);
                                }
                            }
                            else//switchtoservicemode aka entering service mode
                            {
                                Message = USP41LoadDataMessage.SwitchToServiceMode;
                                Update(ActivityEventState.Finished);

                                myInterface.Send("XP0000 4712");//unlock XP
                                myTimer.StartTimeout(1000);
                            }

                            // This break leaves the switch. An empty Tigris reply instead falls
                            // through to the MarcoPolo check, which does not match, and is
                            // ignored.
                            break;
                        }
                    }
                    if (DeviceContext.BasePlatform == Platforms.MarcoPolo)
                    {
                        if (data.Length > 0)
                        {
                            myTimer.StopTimeOut();

                            //checks if xp unlock works
                            if (parts[0] == "XM0000")
                            {
                                res = parts[1][0];
                                if (res == 'A')
                                {
                                    actualTara = 1;
                                    Sts = USP41LoadDataIntoBalanceStatus.LoadStart;

                                    var date = testResult.MinWeighSettings.ValidityExpiryDate;

                                    // Same date layout as on Tigris, under the MarcoPolo command.
                                    cs = "XM1007 " + date.Day.ToString(Utilities.NumberFormat) + " " + date.Month.ToString(Utilities.NumberFormat) + " " + date.Year.ToString(Utilities.NumberFormat);
                                    myInterface.Send(cs);
                                }
                                else
                                {
                                    // Sts becomes No, so later replies match no case until the
                                    // next BnLoad.
                                    Result.Error = DevicePackageError.UnexpectedReceived;
                                    Update(ActivityEventState.Error);
                                    Sts = USP41LoadDataIntoBalanceStatus.No;
                                }
                            }
                            else
                            {
                                Result.Error = DevicePackageError.UnexpectedReceived;
                                Update(ActivityEventState.Error);
                                Sts = USP41LoadDataIntoBalanceStatus.No;
                            }

                            break;
                        }
                    }

                    break;
                // Waits for the echo of the date command. Replies with another first token are
                // skipped, and a non-'A' echo leaves the state unchanged with nothing sent.
                case USP41LoadDataIntoBalanceStatus.LoadStart:
                    if (DeviceContext.BasePlatform == Platforms.Tigris)
                    {
                        if (data.Length > 0)
                        {
                            if (parts[0] != "XP0350")
                                break;

                            res = parts[1][0];
                            if (res == 'A')
                            {
                                actualTara = 1;
                                Sts = USP41LoadDataIntoBalanceStatus.LoadParameter;
                                currentSettings = testResult.MinWeighSettings;

                                // Builds the parameter text in invariant culture from
                                // ExpansionFactor + 1 and RelativeError with two decimals; for
                                // example, ExpansionFactor 2 and RelativeError 0.1 give "3sd,
                                // 0.10%".
                                lpCommand = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}sd, {1:f2}%", currentSettings.ExpansionFactor + 1, currentSettings.RelativeError);
                                cs = string.Format("XP0351 \"{0}\"", lpCommand);
                                myInterface.Send(cs);
                            }
                        }
                    }
                    if (DeviceContext.BasePlatform == Platforms.MarcoPolo)
                    {
                        if (data.Length > 0)
                        {
                            if (parts[0] != "XM1007")
                                break;

                            res = parts[1][0];
                            if (res == 'A')
                            {
                                actualTara = 1;
                                Sts = USP41LoadDataIntoBalanceStatus.LoadParameter;
                                currentSettings = testResult.MinWeighSettings;

                                lpCommand = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}sd, {1:f2}%", currentSettings.ExpansionFactor + 1, currentSettings.RelativeError);
                                // MarcoPolo also sends the one-based method slot (CurrentIndex +
                                // 1) and the method name, both text values in double quotes.
                                cs = string.Format("XM1004 {0} \"{1}\" \"{2}\"", testResult.CurrentIndex + 1, currentSettings.MethodName, lpCommand);
                                myInterface.Send(cs);
                            }
                        }
                    }

                    break;
                // Each accepted echo sends the next tare row. Trace: the parameter ack (actualTara
                // 1) sends row 0 and sets actualTara to 2, the next acks send rows 1 and 2
                // (actualTara reaches 4), and the ack at 4 exceeds 3 and ends the load.
                case USP41LoadDataIntoBalanceStatus.LoadParameter:
                    if ((data.Length > 0 && ((parts[0] == "XP0351" && actualTara == 1) ||
                        (parts[0] == "XP0349" && actualTara > 1))) ||
                        (parts[0] == "XM1004" && actualTara == 1) ||
                        (parts[0] == "XM1005" && actualTara > 1))
                    {
                        res = parts[1][0];
                        if (res == 'A')
                        {
                            if (actualTara > 3)
                            {
                                // Tigris finishes here without a restart.
                                if (DeviceContext.BasePlatform == Platforms.Tigris)
                                {
                                    Sts = USP41LoadDataIntoBalanceStatus.End;

                                    if (!loadSuccessShown)
                                    {
                                        Message = USP41LoadDataMessage.LoadSuccess;
                                        loadSuccessShown = true;
                                        Update(ActivityEventState.Finished);
                                    }
                                }
                                // MarcoPolo sends the restart command, arms a 6000 ms watchdog and
                                // waits in Restart for the balance to report back.
                                if (DeviceContext.BasePlatform == Platforms.MarcoPolo)
                                {
                                    Sts = USP41LoadDataIntoBalanceStatus.Restart;
                                    myInterface.Send("XM0014");
                                    timerWatchdog.StartTimeout(6000);
                                    Message = USP41LoadDataMessage.WaitForRestart;
                                    Update(ActivityEventState.Finished);
                                }

                                break;
                            }

                            double tara;
                            // Takes rows from mpTaraMessCerti when mbLoadEx is false and from
                            // mpTaraEx otherwise; a null entry sends zero for both tare and min
                            // weight.
                            if (!mbLoadEx)
                            {
                                if (mpTaraMessCerti[actualTara - 1] != null)
                                {
                                    tara = mpTaraMessCerti[actualTara - 1].Tare;
                                    lfMinWeigh = mpTaraMessCerti[actualTara - 1].MinWeight;
                                }
                                else
                                {
                                    tara = 0.0;
                                    lfMinWeigh = 0.0;
                                }
                            }
                            else
                            {
                                if (mpTaraEx[actualTara - 1] != null)
                                {
                                    tara = mpTaraEx[actualTara - 1].Tare;

                                    // A positive SmallestNetWeight takes precedence over
                                    // MinWeight.
                                    if (mpTaraEx[actualTara - 1].SmallestNetWeight > 0)
                                        lfMinWeigh = mpTaraEx[actualTara - 1].SmallestNetWeight;
                                    else
                                        lfMinWeigh = mpTaraEx[actualTara - 1].MinWeight;
                                }
                                else
                                {
                                    tara = 0.0;
                                    lfMinWeigh = 0.0;
                                }
                            }

                            currentSettings = testResult.MinWeighSettings;
                            // Values are held in the settings' Unit and converted to
                            // DefinitionUnit before sending.
                            Weight tareWeight = new Weight(tara, currentSettings.Unit);
                            tareWeight.ChangeToUnit(currentSettings.DefinitionUnit);
                            Weight minWeight = new Weight(lfMinWeigh, currentSettings.Unit);
                            minWeight.ChangeToUnit(currentSettings.DefinitionUnit);

                            if (DeviceContext.BasePlatform == Platforms.Tigris)
                            {
                                // The row index is zero-based (actualTara - 1), and both weights
                                // are written with six decimals.
                                cs = string.Format("XP0349 {0} {1} {2}", actualTara - 1, tareWeight.Value.ToString("F6", Utilities.NumberFormat), minWeight.Value.ToString("F6", Utilities.NumberFormat));
                            }

                            if (DeviceContext.BasePlatform == Platforms.MarcoPolo)
                            {
                                // Method slot from CurrentIndex, sent one-based as in the
                                // parameter command.
                                var index = 1;
                                if (currentSettings != null)
                                    index = testResult.CurrentIndex;

                                // On the recognised MarcoPolo software, the first row's tare is
                                // replaced by the parsed MaximumCapacity, while the min weight
                                // stays as computed.
                                if (actualTara == 1 && isMarcoPoloPlus)
                                {
                                    tareWeight = Weight.Parse(currentSettings.MaximumCapacity);
                                }

                                cs = string.Format("XM1005 {0} {1} {2} {3}", index + 1, actualTara - 1, tareWeight.Value.ToString("F6", Utilities.NumberFormat), minWeight.Value.ToString("F6", Utilities.NumberFormat));
                            }

                            myInterface.Send(cs);
                            // Advanced only after sending, so the next ack is checked against this
                            // row.
                            actualTara++;
                        }
                    }
                    break;
                case USP41LoadDataIntoBalanceStatus.LoadMinWeigh:
                    break;
                // A first token containing "I4" or "----" counts as the balance reporting back,
                // one containing "ES" is an error, and any other reply keeps the step waiting.
                case USP41LoadDataIntoBalanceStatus.Restart:
                    if (data.Length == 0)
                        break;

                    if (parts[0].IndexOf("I4") > -1 || parts[0].IndexOf("----") > -1)
                    {
                        timerWatchdog.StopTimeOut();

                        Message = USP41LoadDataMessage.EndRestart;
                        Update(ActivityEventState.Finished);
                        Sts = USP41LoadDataIntoBalanceStatus.End;

                        // Announced after EndRestart, and only if this load has not announced it
                        // yet.
                        if (!loadSuccessShown)
                        {
                            Message = USP41LoadDataMessage.LoadSuccess;
                            loadSuccessShown = true;
                            Update(ActivityEventState.Finished);
                        }

                        if (DeviceContext.BasePlatform == Platforms.MarcoPolo)
                        {
                            // After the restart, MarcoPolo resends the command that OnBnLoad sent.
                            // For non-OEM devices it also sends M34 with the one-based method
                            // slot.
                            myInterface.Send("XM0000 4713");

                            if (!DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice())
                                myInterface.Send(string.Format("M34 {0}", testResult.CurrentIndex + 1));
                        }
                    }
                    else if (parts[0].IndexOf("ES") > -1)
                    {
                        Result.Error = DevicePackageError.UnexpectedReceived;
                        Update(ActivityEventState.Error);
                        Sts = USP41LoadDataIntoBalanceStatus.No;
                    }
                    break;
            }
        }
    }
}
