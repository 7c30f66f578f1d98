/*
 * Drives a minimum-weigh data download to a connected balance as a reply-driven state machine over
 * the serial interface. Execute first wires two timeouts and the string handler and stores the
 * test result; a later Execute with the Test function calls OnBnLoad, which sets the status and
 * sends the opening command for Tigris or MarcoPolo_T64. Each received string is then matched
 * against Sts: the expiry date is sent, then the parameter text, then one tare/minimum-weight line
 * per tare group, and MarcoPolo_T64 finishes with a restart wait. Message and Sts carry progress
 * to listeners through Update, and End unhooks the handler and deletes both timeouts.
 */
using System;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Tigris;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Schreiben von Mindestlastdaten in die Waage
    /// </summary>
    public class LoadDataIntoBalance : TestWithDoorControl
    {
        /// <summary>
        /// Number of tare groups sent; once actualTara passes this value, the group loop in
        /// LoadParameter finishes.
        /// </summary>
        private const int MINW_TARA_NUM = 3;

        private SerialInterface myInterface;
        /// <summary>
        /// One-based counter of the next tare group to send; it selects array entry actualTara - 1
        /// and the group number actualTara - 1 in the command.
        /// </summary>
        private int actualTara;
        private Timeout myTimer;
        private Timeout timerWatchdog;

        private TestData[] mpTaraEx;
        private TestData[] mpTaraMessCerti;
        MinWeighOnlineTestResult testResult;
        /// <summary>
        /// mbLoadEx chooses which array supplies tare and minimum weight and is set true by
        /// OnBnLoad; loadSuccessShown keeps LoadSuccess from being raised twice in one run and is
        /// cleared in Execute.
        /// </summary>
        private bool mbLoadEx, loadSuccessShown;
        /// <summary>
        /// Set by the constructor and read only when the first tare group is built for
        /// MarcoPolo_T64.
        /// </summary>
        private bool isMarcoPoloPlus;

        public enum LoadDataIntoBalanceStatus { No, UnlockXP, LoadStart, LoadParameter, LoadMinWeigh, Restart, End }

        public enum LoadDataMessage {
          SwitchToServiceMode,
          LoadSuccess,
          WaitForRestart,
          EndRestart,
          // Other spellings the callers use, with the values of the members they name.
          MESSAGE_LOAD_START = WaitForRestart,
          MESSAGE_END = EndRestart,
          MESSAGE_LOAD_SUCC = LoadSuccess,
          MESSAGE_LOAD_UNLOCK = SwitchToServiceMode,
        }

        public LoadDataMessage Message { get; set; }
        public LoadDataIntoBalanceStatus Sts { get; set; }

        public LoadDataIntoBalance()
        {
            // The cast requires the current interface to be a SerialInterface; any other type
            // throws InvalidCastException here.
            this.myInterface = (SerialInterface)DeviceManager.Instance.Interface;

            if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.MarcoPolo_FT30 ||
                DeviceManager.Instance.CurrentDevice.Platform == Platforms.MarcoPolo_FT60 ||
                DeviceManager.Instance.CurrentDevice.Platform == Platforms.MarcoPolo_T64)
            {
                // A null Data value is replaced by an empty string, so ToString always has an
                // object to call and the prefix check simply fails.
                object swver = 
                  DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.CPU_SoftwareVersion).Data ?? string.Empty;
                
                // Only the three listed MarcoPolo platforms whose software version text starts
                // with this prefix set the flag; every other case falls through to false.
                if (swver.ToString().StartsWith("MP.004")) {
                  isMarcoPoloPlus = true; return;
                }
            }
            isMarcoPoloPlus = false;
        }

        public override void End()
        {
            // Removing a newly created delegate works because delegate equality compares target
            // and method, so it matches the one added in Execute.
            myInterface.StringReceived -= new StringReceivedHandler(Interface_StringReceived);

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
        /// Ausführen
        /// </summary>
        /// <returns>true - ausgeführt, false - nicht ausgeführt</returns>
        public override bool Execute(params object[] args)
        {
            // The first call only sets things up; every later call is treated as a command whose
            // first argument is a DevicePackageFunction.
            if (!Result.Initialized)
            {
                myTimer = Timeout.CreateTimeout(1000);
                myTimer.TimeoutHandler += new TimeoutEventHandler(MyTimer_Timeout);

                timerWatchdog = Timeout.CreateTimeout(1000);
                timerWatchdog.TimeoutHandler += new TimeoutEventHandler(Timer_Watchdog_Timeout);

                myInterface.StringReceived += new StringReceivedHandler(Interface_StringReceived);

                // On this first call args[0] must be the MinWeighOnlineTestResult; later calls
                // pass a different type in the same slot.
                testResult = (MinWeighOnlineTestResult)args[0];
                mpTaraEx = new TestData[MINW_TARA_NUM];
                for(int i=0; i<MINW_TARA_NUM; i++){
                    // Each entry is built from the tare group with index i (0 to 2) and the test's
                    // settings; these are the values read in LoadParameter while mbLoadEx is true.
                    mpTaraEx[i] = new TestData((TareGroup)i, 0, testResult.MinWeighSettings);
                }

                Result.Initialized = true;
            }
            else
            {
                // Any function other than Test is ignored, and the method still returns true.
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Test)
                {
                    loadSuccessShown = false;
                    OnBnLoad();
                }

            }

            return true;
        }

        /// <summary>
        /// Timerbehandlung von Watchdog-Timer
        /// </summary>
        /// <param name="sender">Das auslösende Objekt</param>
        /// <param name="e">Event-Parameter</param>
        private void Timer_Watchdog_Timeout(object sender, TimeoutEventArgs e)
        {
        }

        /// <summary>
        /// Timerbehandlung für myTimer
        /// </summary>
        /// <param name="sender">Das auslösende Objekt</param>
        /// <param name="e">Event-Parameter</param>
        private void MyTimer_Timeout(object sender, TimeoutEventArgs e)
        {
        }

        /// <summary>
        /// Behandlung BnLoad
        /// </summary>
        private void OnBnLoad()
        {
            this.Sts = LoadDataIntoBalanceStatus.UnlockXP;
            mbLoadEx = true;
            // A Tigris sends only when its data block reports IsDuplo; otherwise nothing is sent
            // and Sts stays UnlockXP until a reply arrives.
            if (base.DeviceContext.BasePlatform == Platforms.Tigris && ((TigrisData)base.DeviceContext.GetDataBlock()).IsDuplo())
            {
              this.myInterface.Send("XP0000 4712");
              myTimer.StartTimeout(1000);
            }
            if (base.DeviceContext.BasePlatform == Platforms.MarcoPolo_T64)
            {
              this.myInterface.Send("XM0000 4713");
              this.myTimer.StartTimeout(1000);
            }
        }

        /// <summary>
        /// StringReceived-Handler
        /// </summary>
        /// <param name="sender">Das auslösende Objekt</param>
        /// <param name="e">Event-Parameter</param>
        private void Interface_StringReceived(object sender, StringReceivedEventArgs e)
        {
            // Replies that arrive while a door acknowledgement is pending are dropped without
            // changing state.
            if (WaitingForDoorAck) { return; }

            MinWeighSettings pSettings = null;
            string s = string.Empty;
            char c;
            double d1 = 0;
            double d2 = 0;
            DateTime dt;
            string receivedString = e.ReceivedString;
            // entries[0] is read as the echoed command name, and the first character of entries[1]
            // as the reply status, where 'A' means accepted.
            string[] entries = Utilities.ParseIntoParts(e.ReceivedString);

            switch (Sts)
            {
                #region XP0000

                case LoadDataIntoBalanceStatus.UnlockXP:

                    // TIGRIS
                    if (base.DeviceContext.BasePlatform == Platforms.Tigris && receivedString.Length > 0)
                    {
                        myTimer.StopTimeOut();

                        // A reply to XP0000 whose status starts with 'A' moves on to sending the
                        // expiry date as day, month and year separated by spaces.
                        if (entries[0] == "XP0000")
                        {
                            c = entries[1][0];
                            if (c == 'A')
                            {
                                actualTara = 1;
                                Sts = LoadDataIntoBalanceStatus.LoadStart;
                                dt = testResult.MinWeighSettings.ValidityExpiryDate;
                                s = "XP0350 " + dt.Day.ToString(Utilities.NumberFormat) + " " + dt.Month.ToString(Utilities.NumberFormat) + " " + dt.Year.ToString(Utilities.NumberFormat);
                                myInterface.Send(s);
                            }
                            else
                            {
                                // Any other reply reports SwitchToServiceMode and resends the
                                // opening command, so a Tigris keeps retrying with no limit and
                                // never enters an error state here.
                                Message = LoadDataMessage.SwitchToServiceMode;
                                Update(ActivityEventState.Action);
                                this.myInterface.Send("XP0000 4712");
                                this.myTimer.StartTimeout(1000);
                            }
                        }
                        else
                        {
                            Message = LoadDataMessage.SwitchToServiceMode;
                            Update(ActivityEventState.Action);
                            this.myInterface.Send("XP0000 4712");
                            this.myTimer.StartTimeout(1000);
                        }
                    }

                    // MarcoPolo
                    if ((base.DeviceContext.BasePlatform == Platforms.MarcoPolo_T64) && receivedString.Length > 0)
                    {
                        myTimer.StopTimeOut();
                      
                        if (entries[0] == "XM0000")
                        {
                            c = entries[1][0];
                            if (c == 'A')
                            {
                                actualTara = 1;
                                Sts = LoadDataIntoBalanceStatus.LoadStart;
                                dt = testResult.MinWeighSettings.ValidityExpiryDate;
                                s = "XM1007 " + dt.Day.ToString(Utilities.NumberFormat) + " " + dt.Month.ToString(Utilities.NumberFormat) + " " + dt.Year.ToString(Utilities.NumberFormat);
                                myInterface.Send(s);
                            }
                            else
                            {
                                // Unlike Tigris, MarcoPolo_T64 does not retry: an unexpected reply
                                // sets an interface error and parks the machine in No, where later
                                // strings are ignored.
                                this.Result.Error = DevicePackageError.Interface;
                                Update(ActivityEventState.Error);
                                Sts = LoadDataIntoBalanceStatus.No;
                            }
                        }
                        else
                        {
                            this.Result.Error = DevicePackageError.Interface;
                            Update(ActivityEventState.Error);
                            Sts = LoadDataIntoBalanceStatus.No;
                        }
                    }

                    break;

                #endregion

                #region XP0350/XM1007

                // Only an accepted reply advances; a rejected or unknown reply leaves Sts at
                // LoadStart and sends nothing, so the run waits for another string.
                case LoadDataIntoBalanceStatus.LoadStart:

                    if (base.DeviceContext.BasePlatform == Platforms.Tigris)
                    {
                        if (receivedString.Length > 0)
                        {
                            if (entries[0] == "XP0350")
                            {
                                c = entries[1][0];
                                if (c == 'A')
                                {
                                    actualTara = 1;
                                    Sts = LoadDataIntoBalanceStatus.LoadParameter;
                                    pSettings = testResult.MinWeighSettings;
                                    // The parameter text is ExpansionFactor + 1 followed by "sd",
                                    // then the relative error with as many decimals as it needs
                                    // followed by "%"; an ExpansionFactor of 2 gives "3sd, ...".
                                    s = string.Format("{0}sd, {1}%", pSettings.ExpansionFactor + 1, Statistics.Format(pSettings.RelativeError, Utilities.GetNumberOfDecimalPlaces(pSettings.RelativeError)));
                                    s = "XP0351 \"" + s + "\"";
                                    this.myInterface.Send(s);
                                }
                            }
                        }
                    }

                    // MarcoPolo
                    if (base.DeviceContext.BasePlatform == Platforms.MarcoPolo_T64)
                    {
                        if (receivedString.Length > 0)
                        {
                            if (entries[0] == "XM1007")
                            {
                                c = entries[1][0];
                                if (c == 'A')
                                {
                                    actualTara = 1;
                                    Sts = LoadDataIntoBalanceStatus.LoadParameter;
                                    pSettings = testResult.MinWeighSettings;
                                    s = string.Format("{0}sd, {1}%", pSettings.ExpansionFactor + 1, Statistics.Format(pSettings.RelativeError, Utilities.GetNumberOfDecimalPlaces(pSettings.RelativeError)));
                                    // The method number is one-based, so a CurrentIndex of 0 is
                                    // sent as 1, followed by the quoted method name and the
                                    // parameter text.
                                    s = string.Format("XM1004 {0} \"{1}\" \"{2}\"", testResult.CurrentIndex + 1, pSettings.MethodName, s);
                                    myInterface.Send(s);
                                }
                            }
                        }
                    }

                    break;

                #endregion

                #region XP0351/_XM1005_/_XM1004_

                case LoadDataIntoBalanceStatus.LoadParameter:

                    // The parameter acknowledgement (XP0351 or XM1004) is accepted only while
                    // actualTara is 1, and a tare-group acknowledgement (XP0349 or XM1005) only
                    // after at least one group has been sent; the command name is not checked
                    // against the platform.
                    if ((receivedString.Length > 0) &&
                        ((((entries[0] == "XP0351") && (actualTara == 1)) || ((entries[0] == "XP0349") && (actualTara > 1))) ||
                        (((entries[0] == "XM1004") && (actualTara == 1)) || ((entries[0] == "XM1005") && (actualTara > 1)))))
                    {
                        c = entries[1][0];
                        if (c == 'A')
                        {
                            // With three groups, actualTara goes 1, 2, 3 while groups 0, 1 and 2
                            // are sent and then reaches 4, so the fourth accepted reply ends the
                            // loop.
                            if (actualTara > MINW_TARA_NUM)
                            {
                                if (base.DeviceContext.BasePlatform == Platforms.Tigris)
                                {
                                    Sts = LoadDataIntoBalanceStatus.End;

                                    if (!loadSuccessShown)
                                    {
                                      Message = LoadDataMessage.LoadSuccess;
                                      loadSuccessShown = true;
                                      Update(ActivityEventState.Action);
                                    }
                                }

                                if (base.DeviceContext.BasePlatform == Platforms.MarcoPolo_T64)
                                {
                                  // MarcoPolo_T64 sends a restart and arms the 6000 ms watchdog,
                                  // and the Restart case then waits for the balance to report
                                  // back.
                                  Sts = LoadDataIntoBalanceStatus.Restart;
                                  myInterface.Send("XM0014");
                                  timerWatchdog.StartTimeout(6000);

                                  Message = LoadDataMessage.WaitForRestart;
                                  Update(ActivityEventState.Action);
                                }
                            }
                            else
                            {
                              // A null array entry sends zero for both tare and minimum weight
                              // instead of stopping the loop.
                              if (!mbLoadEx)
                              {
                                if (mpTaraMessCerti[actualTara - 1] != null)
                                {
                                  d2 = mpTaraMessCerti[actualTara - 1].Tare;
                                  d1 = mpTaraMessCerti[actualTara - 1].MinWeight;
                                }
                                else
                                {
                                  d2 = 0; d1 = 0;
                                }
                              }
                              else
                              {
                                if (mpTaraEx[actualTara - 1] != null)
                                {
                                  d2 = mpTaraEx[actualTara - 1].Tare;
                                  d1 = mpTaraEx[actualTara - 1].MinWeight;
                                }
                                else
                                {
                                  d2 = 0; d1 = 0;
                                }
                              }


                              // Both values are built in the settings' Unit and converted to
                              // DefinitionUnit before being formatted with six decimals.
                              pSettings = testResult.MinWeighSettings;
                              Weight tareWeight = new Weight(d2, pSettings.Unit);
                              tareWeight.ChangeToUnit(pSettings.DefinitionUnit);
                              Weight minWeight = new Weight(d1, pSettings.Unit);
                              minWeight.ChangeToUnit(pSettings.DefinitionUnit);

                              if (base.DeviceContext.BasePlatform == Platforms.Tigris)
                              {
                                s = string.Format("XP0349 {0} {1} {2}", actualTara - 1,
                                  tareWeight.Value.ToString("F6", Utilities.NumberFormat),
                                  minWeight.Value.ToString("F6", Utilities.NumberFormat));
                              }

                              if (base.DeviceContext.BasePlatform == Platforms.MarcoPolo_T64)
                              {
                                int currentMethod = 1;

                                if (pSettings != null)
                                {
                                  // pSettings has just been assigned, so this takes CurrentIndex
                                  // whenever MinWeighSettings is not null; the default of 1
                                  // remains only otherwise.
                                  currentMethod = testResult.CurrentIndex;
                                }

                                // For the first group on a Plus device, the tare sent is the
                                // parsed MaximumCapacity, and no conversion to DefinitionUnit is
                                // applied to it.
                                if (actualTara == 1 && this.isMarcoPoloPlus == true)
                                {
                                    tareWeight = PRIRONOR.DevicePackage.DataTypes.Weight.Parse(pSettings.MaximumCapacity);
                                }

                                // The method number is sent one-based and the group number
                                // zero-based, so with CurrentIndex 0 the first line starts "XM1005
                                // 1 0".
                                s = string.Format("XM1005 {0} {1} {2} {3}", currentMethod + 1, actualTara - 1, tareWeight.Value.ToString("F6", Utilities.NumberFormat), minWeight.Value.ToString("F6", Utilities.NumberFormat));

                              }

                              this.myInterface.Send(s);
                              // The counter is advanced only after sending, so the next accepted
                              // acknowledgement picks the following array entry.
                              actualTara++;
                            }
                        }
                    }

                    break;

                #endregion

                #region M34/XM0014

                // Entered only from the MarcoPolo_T64 branch of LoadParameter; a Tigris finishes
                // directly in End.
                case LoadDataIntoBalanceStatus.Restart:

                    if (receivedString.Length == 0)
                    {
                        break;
                    }
                    // M34/XM0014
                    if (entries[0].IndexOf("I4") > -1 || entries[0].IndexOf("----") > -1)
                    {
                        timerWatchdog.StopTimeOut();

                        Message = LoadDataMessage.EndRestart;
                        Update(ActivityEventState.Action);
                        this.Sts = LoadDataIntoBalanceStatus.End;

                        if (!loadSuccessShown)
                        {
                          Message = LoadDataMessage.LoadSuccess;
                          loadSuccessShown = true;
                          Update(ActivityEventState.Action);
                        }

                        // Seriennummer an Waage schicken und sperren
                        if (base.DeviceContext.BasePlatform == Platforms.MarcoPolo_T64)
                        {
                          myInterface.Send("XM0000 4713");
                          // The follow-up M34 command, with the one-based method number, is sent
                          // only when the data block does not report an OEM device.
                          if (!PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice())
                          {
                            myInterface.Send(String.Format("M34 {0}", testResult.CurrentIndex + 1));
                          }
                        }
                    }
                    // ES
                    else if (entries[0].IndexOf("ES") > -1)
                    {
                        // An "ES" reply ends the run with an interface error and parks the machine
                        // in No.
                        this.Result.Error = DevicePackageError.Interface;
                        Update(ActivityEventState.Error);
                        Sts = LoadDataIntoBalanceStatus.No;
                    }

                    // The states No, LoadMinWeigh and End have no case, so strings received in
                    // them do nothing.
                    break;

                #endregion
            }
        }
    }
}
