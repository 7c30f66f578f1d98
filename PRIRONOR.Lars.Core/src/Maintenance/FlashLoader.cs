/*
 * Drives a device's boot monitor over the shared serial interface to load an S-record (.mot) file
 * into flash. It also runs three short checks: whether the device is in flash mode, a RAM clear,
 * and an LV12 connection probe. Execute must be called twice: the first call creates the timers
 * and subscribes StringReceivedHandler, and a later call starts one function. From then on the
 * work is a state machine held in flashFunction and flashStatus. Device replies advance it in
 * StringReceivedHandler, and expiries of the shared watchdog advance it in TimeoutHandler, while
 * separate timers repeat wake-up commands. The serial settings found at the start are kept in
 * savedParams and reopened by many exit paths and by End.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using Timeout = PRIRONOR.DevicePackage.Kernel.Timeout;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// An Activity whose outcome goes out through base.Update. A completed run is mostly reported
    /// with ActivityEventState.Aborted and its outcome in Result.Success. A failed run is reported
    /// with ActivityEventState.Finished and an error in Result.Error. Started and Active report
    /// progress in between.
    /// </summary>
    public class FlashLoader : Activity
    {

        /// <summary>
        /// Enumeration representing all flash functions that can be carried out by this class
        /// </summary>
        public enum FlashFunction
        {
            /// <summary>
            /// Can be used to test if the according device is in flash mode
            /// </summary>
            IsFlash,
            /// <summary>
            /// Can be used to clear flash memory of the according device
            /// </summary>
            ClearFlash,
            /// <summary>
            /// Can be used to clear RAM memory
            /// </summary>
            ClearRam,
            /// <summary>
            /// Loads new software release into memory
            /// </summary>
            LoadBalanceFlash,
            /// <summary>
            /// Loads new indicator software release into memory
            /// </summary>
            LoadTerminalFlash,
            /// <summary>
            /// Loads LV12 .mot file into memory
            /// </summary>
            LoadLV12Flash,
            /// <summary>
            /// Probe that Execute starts only while no function is running. It sends I2 and
            /// succeeds on an I2 A or ES reply. If the 200 ms xp3100SendingTimeout expires first,
            /// it ends with CommunicationTimeout. Either way flashFunction goes back to None.
            /// </summary>
            CheckLV12Connection,
            /// <summary>
            /// Idle marker. The connection probe and several LV12 failure paths reset flashFunction
            /// to it, and Execute starts CheckLV12Connection only from this value.
            /// </summary>
            None = -1,
            // A name the callers use, numbered on from the members above.
            IDENTIFY_BALANCE = 7,
            // Other spellings the callers use, with the values of the members they name.
            CHECK_LV12_CONNECT = CheckLV12Connection,
            NONE = None,
        }

        /// <summary>
        /// Enumeration representing all possibile process states during execution of ClearRam or Flash loading method
        /// </summary>
        public enum FlashStatus
        {
            /// <summary>
            /// Undefined status
            /// </summary>
            Nil,
            /// <summary>
            /// This status is not used since TestIfFlash function was removed for compatibility reasons
            /// </summary>
            TestIfFlash,
            /// <summary>
            /// Waiting for the balance bootmonitor
            /// </summary>
            CatchBalanceBootMonitor,
            /// <summary>
            /// Waiting for the terminal bootmonitor
            /// </summary>
            CatchTerminalBootMonitor,
            /// <summary>
            /// State of clearing flash is active
            /// </summary>
            ClearFlash,
            /// <summary>
            /// Process is in baud rate test phase
            /// </summary>
            TestBaudrate,
            /// <summary>
            /// Process is paused for a short period of time so the controller can switch to new baudrate selected in TestBaudrate status
            /// </summary>
            PauseForBaudrateChange,
            /// <summary>
            /// Waiting for acknowledge from balance that flash has been cleared
            /// </summary>
            WaitForXP3103_B,
            /// <summary>
            /// Waiting for acknowledge of flash loader start from active device
            /// </summary>
            WaitForXP3103_A,
            /// <summary>
            /// Waiting for acknowledge that the LCD screen has been filled with primary background bitmap
            /// </summary>
            WaitForXP3105_B,
            /// <summary>
            /// Waiting for i4 answer to confirm end of flash loading
            /// </summary>
            WaitForI4atEnd,
            /// <summary>
            /// Sending loading data
            /// </summary>
            LoadingBalance,
            /// <summary>
            /// Detecting slave flag
            /// </summary>
            DetectingSlave,
            /// <summary>
            /// Status waiting for i4 answer following comparison of new software release with current software release
            /// </summary>
            WaitForI4ToCheckApp,
            /// <summary>
            /// Waiting for start of new application acknowledge
            /// </summary>
            WaitForXP0000_A,
            /// <summary>
            /// Waiting for acknowledge of ClearRam function start
            /// </summary>
            WaitForPM2_2000_A,
            /// <summary>
            /// During ClearRam function all RAM variables are set to 0
            /// </summary>
            ClearRam,
            /// <summary>
            /// Waiting for XP3109 A carrying the device's identifier, which is compared with the $$
            /// identifier of the mot file before flash is cleared.
            /// </summary>
            WaitForXP3109_A,
            /// <summary>
            /// Waiting for the identifier of the device behind a bridge. Its value decides whether
            /// bTigris2 is set and which path the terminal load takes next.
            /// </summary>
            WaitForXP3109_A_Bridge,
            /// <summary>
            /// First XP3100 handshake after the boot monitor answered, still at the 9600 baud of
            /// myParams. It allows resends until iSafetyWaitCount passes MAX_SAFTETY_WAIT_COUNT.
            /// </summary>
            WaitForXP3103_A_Safety,
            /// <summary>
            /// Transient state entered with a 100 ms watchdog. When that expires, TimeoutHandler
            /// picks the next step: the identifier check or the screen fill.
            /// </summary>
            Safety_OK,
            /// <summary>
            /// Handshake repeated after the port was reopened at the rate accepted through XP3104.
            /// </summary>
            WaitForXP3103_A_Safety2,
            /// <summary>
            /// Send command to switch magellan to bootmode.
            /// </summary>
            LV12UnlockXP,
            /// <summary>
            /// Waiting for response when magellan is switched to bootmode.
            /// </summary>
            LV12StartBootMon,
            // Other spellings the callers use, with the values of the members they name.
            CLEAR_FLASH = ClearFlash,
        }

        #region Private constants

        /// <summary>
        /// Argument strings appended to the XP3104 command by TrimBaudrate. Each one must match the
        /// number that TrimBaudrate stores in testBaudrate alongside it.
        /// </summary>
        private const string Baud_115200 = "115200";
        private const string Baud_57600 = "57600";
        private const string Baud_38400 = "38400";
        private const string Baud_19200 = "19200";
        private const string Baud_9600 = "9600";
        private const string Baud_4800 = "4800";
        private const string Baud_2400 = "2400";
        /// <summary>
        /// Milliseconds added to the per-line pause that SendData computes when bPLS is set.
        /// </summary>
        private const int VIKING_PROGRAMMING_DELAY = 80;    //PLS WORKAROUND: DELAY debug
        /// <summary>
        /// Upper bound for iSafetyWaitCount in both XP3100 safety states. The run fails as soon as
        /// the count goes past it.
        /// </summary>
        private const int MAX_SAFTETY_WAIT_COUNT = 4;
        private const int MAX_SAFTETY_WAIT_COUNT_HS = 2;
        /// <summary>
        /// Inclusive range of mot file identifiers. A device that confirms an identifier inside it
        /// gets bPLS set, which makes SendData pause after every line.
        /// </summary>
        private const uint VIKING_MOTFILE_IDENT_MIN = 51000000;
        private const uint VIKING_MOTFILE_IDENT_MAX = 51009999;
        /// <summary>
        /// Inclusive range checked against the identifier reported by the device behind a bridge; a
        /// value inside it sets bTigris2.
        /// </summary>
        private const uint LOTUS_MAG_BRIDGE_MOTFILE_IDENT_MIN = 10000;          // indicator flash types are stored in range 10000
        private const uint LOTUS_MAG_TERMINAL_MOTFILE_IDENT_MAX = 24999; // to 24999

        #endregion

        #region Private fields

        /// <summary>
        /// Progress and ProgressMax of the current load. SendData counts them in lines, while
        /// StartSendData and SendData2 count them in bytes.
        /// </summary>
        private FlashLoaderResult activityResult;
        /// <summary>
        /// Serial settings captured when a load starts. Each restore path reopens the port with
        /// them, and End does too unless the run ended as Aborted.
        /// </summary>
        private SerialInterfaceParams savedParams;
        /// <summary>
        /// Boot monitor settings derived from savedParams: 9600 baud, 8 data bits, no parity, one
        /// stop bit, no handshake, DTR off.
        /// </summary>
        private SerialInterfaceParams myParams;
        /// <summary>
        /// 50 ms timer created when the device answers XP3103 B. Each expiry sends the next batch
        /// of lines, and SendData restarts it only while lines remain.
        /// </summary>
        private Timeout timerToSendData;
        /// <summary>
        /// 200 ms resend timer for the LV12 load, repeating XP0000 4712 or XP3100 depending on
        /// flashStatus. The connection probe uses the same timer as its reply timeout.
        /// </summary>
        private PRIRONOR.DevicePackage.Kernel.Timeout xp3100SendingTimeout;
        /// <summary>
        /// 200 ms resend timer for the bell character sent while a balance or terminal load waits
        /// for the boot monitor.
        /// </summary>
        private PRIRONOR.DevicePackage.Kernel.Timeout bellSendingTimeout;
        /// <summary>
        /// Single watchdog shared by all states. StringReceivedHandler usually stops it on each
        /// reply, and each state restarts it with its own period. An expiry is then interpreted per
        /// state in TimeoutHandler.
        /// </summary>
        private PRIRONOR.DevicePackage.Kernel.Timeout timeout;
        /// <summary>
        /// Current step of the state machine. Both handlers read it to decide what a reply or an
        /// expiry means.
        /// </summary>
        private FlashStatus flashStatus;
        private FlashFunction flashFunction = FlashFunction.None;
        /// <summary>
        /// Reader on the file being loaded. Execute opens it, and SendData or SendData2 reads it.
        /// </summary>
        private StreamReader motFile;
        /// <summary>
        /// Watchdog expiries left while catching the boot monitor. It is set to 10, and the run
        /// fails when it reaches zero.
        /// </summary>
        private int catchBootLoaderTimeout;
        /// <summary>
        /// Marks that the IsFlash check already resent XP3100 once. Execute clears it for each
        /// load.
        /// </summary>
        private bool bSecondTry;
        /// <summary>
        /// Rate currently offered with XP3104. A value of 0 makes TrimBaudrate start from
        /// FlashBaudrateLimit; any listed rate makes it step one rate lower.
        /// </summary>
        private long testBaudrate;
        /// <summary>
        /// Identifier from the last $$ line of the mot file, written by ExtractMotFileIdent. A
        /// value of 0 means no such line was found or its number could not be parsed.
        /// </summary>
        private uint ulMotFileIdent;
        /// <summary>
        /// Counts XP3100 attempts in the safety states. It starts at 0 in the first safety state
        /// and at 1 after a baud rate change.
        /// </summary>
        private int iSafetyWaitCount;
        /// <summary>
        /// Set when XP0000 A arrives in the bridge path. The next safety handshake then skips slave
        /// detection and goes straight to the baud rate test.
        /// </summary>
        private bool bInsideTerminalBootmonitor;
        /// <summary>
        /// Set when the device confirms an identifier in the VIKING range. It makes SendData pause
        /// after each line and poll CTS.
        /// </summary>
        private bool bPLS;
        /// <summary>
        /// Per-line pause in milliseconds, computed in the first SendData batch from the current
        /// baud rate.
        /// </summary>
        private int iPLSDelay;
        private ManualResetEvent abortedEvent = new ManualResetEvent(false);    // negative signaling of thread termination
        private SerialInterfaceParams dataSendComState;
        /// <summary>
        /// Set when the bridge reports an identifier in the 10000 to 24999 range. It lifts the 9600
        /// cap in TrimBaudrate, adds a 7 s pause before XP3105 1, and lengthens the end-of-data
        /// watchdog to 180 s.
        /// </summary>
        private bool bTigris2;
        /// <summary>
        /// Path taken from the third Execute argument; ExtractMotFileIdent opens it again with a
        /// reader of its own.
        /// </summary>
        private string motFileName = string.Empty;

        #endregion

        #region Public properties and variables

        /// <summary>
        /// Gets current function of flash loader. Result is member of enumeration FlashFunction
        /// </summary>
        public FlashFunction Function
        {
            get { return flashFunction; }
        }

        /// <summary>
        /// Gets compelete status of flash loader process. Result is member of enumeration
        /// FlashStatus
        /// </summary>
        public FlashStatus Status
        {
            get { return flashStatus; }
        }

        public bool Aborted { get; set; }

        /// <summary>
        /// The same progress object that SendData and SendData2 update in place while lines are
        /// sent.
        /// </summary>
        public FlashLoaderResult ActivityResult
        {
            get
            {
                return activityResult;
            }
        }

        #endregion

        #region G3 Flash functions

        /// <summary>
        /// Only creates the result holder. Timers and the reply subscription come from the first
        /// Execute call, so no handler of this instance runs before that call.
        /// </summary>
        public FlashLoader()
        {
            activityResult = new FlashLoaderResult();

            flashFunction = FlashFunction.None;

            dataSendComState = new SerialInterfaceParams();
            dataSendComState.BaudRate = 2400;
            dataSendComState.DataBits = 7;
            dataSendComState.Parity = Parity.Even;
            dataSendComState.StopBits = StopBits.One;
            dataSendComState.HandShake = Handshake.None;
        }
        /// <summary>
        /// Stops the batch timer first. SendData starts it again only if lines remain, which gives
        /// one batch per 50 ms gap until the file ends.
        /// </summary>
        private void TimerToSendData_Timeout(object sender, TimeoutEventArgs e)
        {
            timerToSendData.StopTimeOut();
            SendData();
        }

        /// <summary>
        /// Forwards to SendBel, which reschedules the bell only during a load still catching the
        /// boot monitor; the repetition therefore ends once the state moves on.
        /// </summary>
        private void BellSendingTimeout_Timeout(object sender, TimeoutEventArgs e)
        {
            SendBel();
        }

        /// <summary>
        /// For the LV12 load this timer repeats whichever wake-up command the current state waits
        /// on, every 200 ms, until a reply changes the state. For the connection probe an expiry
        /// means no I2 reply came within 200 ms.
        /// </summary>
        private void XP3100SendingTimeout_Timeout(object sender, TimeoutEventArgs e)
        {
            FlashFunction func = flashFunction;
            if (func != FlashLoader.FlashFunction.CheckLV12Connection)
            {
                switch (flashStatus)
                {
                    case FlashStatus.LV12UnlockXP:
                        SendXPUnlock();
                        break;

                    case FlashStatus.LV12StartBootMon:
                        SendXP3100();
                        break;

                    // Any other state no longer needs a resend, so the timer is simply stopped.
                    default:
                        xp3100SendingTimeout.StopTimeOut();
                        break;
                }
            }
            else
            {
                // Resetting to None lets Execute start another probe later.
                this.xp3100SendingTimeout.StopTimeOut();
                base.Result.Error = DevicePackageError.CommunicationTimeout;
                base.Update(ActivityEventState.Finished);
                this.flashFunction = FlashFunction.None;
            }
        }

        /// <summary>
        /// Stops the watchdog and both resend timers but leaves the batch timer running. Each timer
        /// is null-checked because they exist only after the first Execute call.
        /// </summary>
        private void StopTimeouts()
        {
            if (this.timeout != null)
            {
                this.timeout.StopTimeOut();
            }
            if (this.bellSendingTimeout != null)
            {
                this.bellSendingTimeout.StopTimeOut();
            }
            if (this.xp3100SendingTimeout != null)
            {
                this.xp3100SendingTimeout.StopTimeOut();
            }
        }

        /// <summary>
        /// Restarts the watchdog with its creation period. It also restarts the resend timer that
        /// fits the function: XP resends for LV12, the bell for the other loads.
        /// </summary>
        private void StartTimeouts(FlashFunction enumFlashFunc)
        {
            if (this.timeout != null)
            {
                this.timeout.StartTimeout();
            }
            if (enumFlashFunc == FlashFunction.LoadLV12Flash)
            {
                if (this.xp3100SendingTimeout != null)
                {
                    this.xp3100SendingTimeout.StartTimeout();
                }
            }
            else if (this.bellSendingTimeout != null)
            {
                this.bellSendingTimeout.StartTimeout();
            }
        }

        /// <summary>
        /// Handles expiry of the shared watchdog. The timer is stopped first, so each branch
        /// decides whether and how long to wait again. For the loads the action depends on
        /// flashStatus: some branches retry, many end the run with an error, and several of those
        /// first reopen the port with savedParams.
        /// </summary>
        private void TimeoutHandler(object sender, TimeoutEventArgs e)
        {
            timeout.StopTimeOut();

            switch (flashFunction)
            {
                // The flash-mode check got no usable XP3100 reply before the watchdog ran out.
                case FlashLoader.FlashFunction.IsFlash:
                    {
                        StopTimeouts();
                        base.Result.Error = DevicePackageError.CommunicationTimeout;
                        base.Update(ActivityEventState.Finished);

                        break;
                    }

                case FlashLoader.FlashFunction.LoadBalanceFlash:
                case FlashLoader.FlashFunction.LoadTerminalFlash:
                case FlashLoader.FlashFunction.LoadLV12Flash:
                    switch (flashStatus)
                    {
                        // Counting starts at 1 from PauseForBaudrateChange. Expiries raise it to 2
                        // and 4 with a plain resend, and to 3 with the port reopened at
                        // testBaudrate before the resend. The next expiry raises it to 5, past
                        // MAX_SAFTETY_WAIT_COUNT, and ends the run.
                        case FlashLoader.FlashStatus.WaitForXP3103_A_Safety2:
                            iSafetyWaitCount++;
                            if(iSafetyWaitCount > MAX_SAFTETY_WAIT_COUNT)
                            {
                                DeviceManager.Instance.Interface.CloseConnection();
                                DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                base.Result.Error = DevicePackageError.CommunicationTimeout;
                                base.Update(ActivityEventState.Finished);
                                return;
                            }
                            // On the third attempt the port is reopened at the negotiated rate
                            // through StartFlashComm before XP3100 is sent again.
                            if (iSafetyWaitCount == 3)
                            {
                                DeviceManager.Instance.Interface.CloseConnection();
                                ((SerialInterface)DeviceManager.Instance.Interface).StartFlashComm(testBaudrate, false);
                            }

                            flashStatus = FlashStatus.WaitForXP3103_A_Safety2;
                            // Re-try safety command in use with 52/53.
                            DeviceManager.Instance.Interface.Send("XP3100");
                            timeout.StartTimeout(1500);
                            break;

                        // While catching the boot monitor, each expiry uses one of the tries in
                        // catchBootLoaderTimeout. The resend timers are stopped and restarted
                        // along with the watchdog, so bells or XP commands keep going between
                        // expiries.
                        case FlashLoader.FlashStatus.CatchBalanceBootMonitor:
                        case FlashLoader.FlashStatus.CatchTerminalBootMonitor:
                        case FlashLoader.FlashStatus.LV12UnlockXP:
                        case FlashLoader.FlashStatus.LV12StartBootMon:
                            StopTimeouts();
                            // Pre-decrement: starting from 10, the run fails on the tenth expiry.
                            if(--catchBootLoaderTimeout == 0)
                            {
                                base.Result.Error = DevicePackageError.CommunicationTimeout;
                                base.Update(ActivityEventState.Finished);
                                // The LV12 load returns to None so that a later probe or load can
                                // start.
                                if (flashFunction == FlashFunction.LoadLV12Flash)
                                {
                                    flashFunction = FlashFunction.None;
                                }
                                return;
                            }
                            else
                            {
                                // Start timeout again with again 1 sec
                                StartTimeouts(flashFunction);
                            }
                            break;

                        // The 300 ms pause after reopening the port at the new rate has passed.
                        // The first XP3100 at that rate goes out and the attempt count starts at
                        // 1.
                        case FlashLoader.FlashStatus.PauseForBaudrateChange:
                            flashStatus = FlashLoader.FlashStatus.WaitForXP3103_A_Safety2;
                            base.Update(ActivityEventState.Active);
                            iSafetyWaitCount = 1;
                            // First safety command at the new baudrate.
                            DeviceManager.Instance.Interface.Send("XP3100");
                            timeout.StartTimeout(1500);
                            break;

                        // First handshake after the boot monitor answered. iSafetyWaitCount starts
                        // at 0 here, so four expiries each cause a resend and the fifth ends the
                        // run.
                        case FlashLoader.FlashStatus.WaitForXP3103_A_Safety:
                            iSafetyWaitCount++;
                            if(iSafetyWaitCount > MAX_SAFTETY_WAIT_COUNT)
                            {
                                DeviceManager.Instance.Interface.CloseConnection();
                                DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                base.Result.Error = DevicePackageError.CommunicationTimeout;
                                base.Update(ActivityEventState.Finished);
                                return;
                            }
                            else
                            {
                                flashStatus = FlashStatus.WaitForXP3103_A_Safety;	// Re-try safety command in use with 52/53.
                                DeviceManager.Instance.Interface.Send("XP3100");
                                timeout.StartTimeout(1500);	// Set timeout new again.
                            }
                            break;

                        // Reached 100 ms after XP3100 A at the new rate. Balance and LV12 loads
                        // compare the mot file identifier with the device first, or clear flash at
                        // once when the file has none. A terminal load asks for its screen fill
                        // with XP3105 1 and waits up to 6 s.
                        case FlashLoader.FlashStatus.Safety_OK:
                            if (flashFunction == FlashFunction.LoadBalanceFlash ||
                                flashFunction == FlashFunction.LoadLV12Flash)
                            {
                                timeout.StopTimeOut();
                                // The identifier lands in the field ulMotFileIdent, which the next
                                // line tests.
                                ExtractMotFileIdent(ulMotFileIdent);
                                if (ulMotFileIdent > 0)
                                {
                                    flashStatus = FlashStatus.WaitForXP3109_A;
                                    DeviceManager.Instance.Interface.Send("XP3109");
                                    timeout.StartTimeout(4000);
                                }
                                else
                                {
                                    ClearFlash();
                                }
                            }
                            else if (flashFunction == FlashFunction.LoadTerminalFlash)
                            {
                                // Thread.Sleep holds this handler's thread for 7 s before the
                                // command goes out.
                                if (bTigris2)
                                {
                                    Thread.Sleep(7000);
                                }
                                flashStatus = FlashStatus.WaitForXP3105_B;
                                DeviceManager.Instance.Interface.Send("XP3105 1");
                                timeout.StartTimeout(6000);
                            }
                            break;

                        // The device did not return its identifier within the 4 s watchdog.
                        case FlashLoader.FlashStatus.WaitForXP3109_A:
                            timeout.StopTimeOut();
                            base.Result.Error = DevicePackageError.CommunicationTimeout;
                            base.Update(ActivityEventState.Finished);
                            break;

                        // No answer during flash clear, the end of the data transfer or the XP0000
                        // step. The port goes back to savedParams before the timeout is reported.
                        case FlashLoader.FlashStatus.WaitForXP3103_B:
                        case FlashLoader.FlashStatus.WaitForXP3103_A:
                        case FlashLoader.FlashStatus.ClearFlash:
                        case FlashLoader.FlashStatus.WaitForXP0000_A:
                            DeviceManager.Instance.Interface.CloseConnection();
                            DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                            base.Result.Error = DevicePackageError.CommunicationTimeout;
                            base.Update(ActivityEventState.Finished);
                            break;

                        // The data went through but no I4 arrived within 20 s, so the error is
                        // NoResponse rather than a communication timeout.
                        case FlashLoader.FlashStatus.WaitForI4atEnd:
                            base.Result.Error = DevicePackageError.NoResponse;
                            base.Update(ActivityEventState.Finished);
                            break;

                        // A missing PM2 answer within 20 s after flashing is reported as
                        // HardwareIdentifierMismatch.
                        case FlashLoader.FlashStatus.WaitForPM2_2000_A:
                            base.Result.Error = DevicePackageError.HardwareIdentifierMismatch;
                            base.Update(ActivityEventState.Finished);
                            break;

                        case FlashLoader.FlashStatus.DetectingSlave:
                        case FlashLoader.FlashStatus.WaitForXP3109_A_Bridge:
                            base.Result.Error = DevicePackageError.CommunicationTimeout;
                            base.Update(ActivityEventState.Finished);
                            break;

                        // The device behind the bridge did not report I4 A within 30 s after
                        // XP0400, so the run ends as ApplicationNotStarted after the port is
                        // restored.
                        case FlashLoader.FlashStatus.WaitForI4ToCheckApp:
                            StopTimeouts();
                            if (!bSecondTry)
                            {
                                bSecondTry = true;
                            }
                            DeviceManager.Instance.Interface.CloseConnection();
                            DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                            base.Result.Error = DevicePackageError.ApplicationNotStarted;
                            base.Update(ActivityEventState.Finished);
                            break;

                        // The terminal did not answer XP3105 B within 6 s of XP3105 1, so the boot
                        // monitor is reported as not responding.
                        case FlashLoader.FlashStatus.WaitForXP3105_B:
                            DeviceManager.Instance.Interface.CloseConnection();
                            DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                            base.Result.Error = DevicePackageError.BootmonitorNotResponding;
                            base.Update(ActivityEventState.Finished);
                            break;

                        default:
                            break;
                    }
                    break;

                default:
                    break;
            }
            return;
        }

        private void TimerToSendData_Tick(object sender, EventArgs e)
        {
            switch (flashStatus)
            {
                default:
                    break;
            }
        }

        /// <summary>
        /// Device response handler
        /// </summary>
        private void StringReceivedHandler(object sender, StringReceivedEventArgs e)
        {
            // The watchdog is stopped on every reply except while the LV12 load is waking the boot
            // monitor. In those states the watchdog counts catch attempts, and stray replies must
            // not reset that countdown.
            if (flashFunction != FlashFunction.LoadLV12Flash ||
                (flashStatus != FlashStatus.LV12UnlockXP &&
                 flashStatus != FlashStatus.LV12StartBootMon))
            {
                timeout.StopTimeOut();
            }

            switch (flashFunction)
            {
                case FlashFunction.IsFlash:

                    // Index 7 is the first character after "XP3100 ". A bare "XP3100", "XP3100 A"
                    // or "XP3100 L" confirms flash mode; any other letter ends the check with
                    // Success false.
                    if (e.ReceivedString.StartsWith("XP3100"))
                    {
                        
                        if (e.ReceivedString == "XP3100" || e.ReceivedString["XP3100".Length + 1] == 'A' || e.ReceivedString["XP3100".Length + 1] == 'L')
                        {
                            timeout.StopTimeOut();
                            base.Result.Success = true;
                            base.Update(ActivityEventState.Aborted);
                        }
                        else
                        {
                            base.Result.Success = false;
                            base.Update(ActivityEventState.Aborted);
                        }
                    }
                    else if (!bSecondTry)
                    {
                        // A first non-XP3100 reply triggers one resend with a 2 s watchdog, and
                        // bSecondTry prevents any further resend.
                        timeout.StopTimeOut();
                        DeviceManager.Instance.Interface.Send("XP3100");
                        timeout.StartTimeout(2000);
                        bSecondTry = true;
                    }
                    else
                    {
                        // After the resend, an ES reply is reported as ProtectionProblem with
                        // CustomError 1, and anything else as UnknownCommand.
                        if (e.ReceivedString == "ES")
                        {
                            base.Result.Error = DevicePackageError.ProtectionProblem;
                            base.Result.CustomError = 1;
                        }
                        else
                        {
                            base.Result.Error = DevicePackageError.UnknownCommand;
                        }
                        base.Update(ActivityEventState.Finished);
                    }
                    break;

                case FlashFunction.ClearFlash:
                    
                    if (e.ReceivedString.StartsWith("XP3102"))
                    {

                        switch (e.ReceivedString["XP3102".Length + 1])
                        {
                            case 'A':               // Command accepted for flash memory clear.
                                {
                                    timeout.StopTimeOut();
                                    DeviceManager.Instance.Interface.Send("XP3103 0");
                                    flashStatus = FlashStatus.WaitForXP3103_B;
                                }
                                break;
                            case 'B':               // Flash is being cleared. This command will take more
                                // than 2 seconds (this is the standard timeout).
                                {
                                    timeout.StopTimeOut();
                                    timeout.StartTimeout(90000);
                                }
                                break;
                            default:            // unexpected answer
                                {
                                    base.Result.Error = DevicePackageError.UnexpectedValue;
                                    base.Update(ActivityEventState.Finished);
                                }
                                break;
                        }
                    }
                    break;

                // The RAM clear succeeds on PM2 A or I4 A. Result.Success is cleared first so that
                // the ES and unexpected-reply paths report failure.
                case FlashFunction.ClearRam:
                    base.Result.Success = false;
                    
                    if (e.ReceivedString == "ES")
                    {
                        base.Result.Error = DevicePackageError.UnknownCommand;
                        base.Update(ActivityEventState.Finished);
                    }
                    else if (e.ReceivedString.StartsWith("PM2 A") || e.ReceivedString.StartsWith("I4 A"))
                    {
                        base.Result.Success = true;
                        base.Update(ActivityEventState.Aborted);
                    }
                    else
                    {
                        base.Result.Error = DevicePackageError.UnexpectedValue;
                        base.Update(ActivityEventState.Finished);
                    }
                    break;

                case FlashFunction.LoadBalanceFlash:
                case FlashFunction.LoadTerminalFlash:
                case FlashFunction.LoadLV12Flash:

                    switch (flashStatus)
                    {
                        // The unlock was accepted. The resend timer switches to XP3100, and the
                        // catch budget is reset to ten 1 s watchdog periods.
                        case FlashLoader.FlashStatus.LV12UnlockXP:
                            if (e.ReceivedString.StartsWith("XP0000 A"))
                            {
                                StopTimeouts();
                                flashStatus = FlashStatus.LV12StartBootMon;
                                base.Update(ActivityEventState.Active);
                                SendXP3100();
                                catchBootLoaderTimeout = 10;
                                timeout.StartTimeout(1000);
                            }
                            break;

                        // The boot monitor counts as caught when it answers a bare XP3100 or
                        // XP3100 A; the length check keeps the index lookup inside the string. The
                        // handshake is then repeated in WaitForXP3103_A_Safety with a 1.5 s
                        // watchdog and a fresh attempt count.
                        case FlashLoader.FlashStatus.CatchBalanceBootMonitor:
                        case FlashLoader.FlashStatus.CatchTerminalBootMonitor:
                        case FlashLoader.FlashStatus.LV12StartBootMon:
                            if (e.ReceivedString.StartsWith("XP3100"))
                            {
                                if (e.ReceivedString == "XP3100" || ((e.ReceivedString.Length > "XP3100".Length + 1) && e.ReceivedString["XP3100".Length + 1] == 'A'))
                                {
                                    StopTimeouts();
                                    flashStatus = FlashStatus.WaitForXP3103_A_Safety;
                                    base.Update(ActivityEventState.Active);
                                    iSafetyWaitCount = 0;
                                    DeviceManager.Instance.Interface.Send("XP3100");
                                    timeout.StartTimeout(1500);     // Set timeout again to make sure is bridge is still present.
                                }
                                else
                                {
                                    // Any other XP3100 letter ends the run as UnexpectedValue
                                    // after the port is restored.
                                    DeviceManager.Instance.Interface.CloseConnection();
                                    DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                    base.Result.Success = false;
                                    base.Result.Error = DevicePackageError.UnexpectedValue;
                                    base.Update(ActivityEventState.Finished);
                                }
                            }
                            else if (e.ReceivedString == "ES")
                            {
                                DeviceManager.Instance.Interface.CloseConnection();
                                DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                StopTimeouts();
                                base.Result.Success = false;
                                base.Result.Error = DevicePackageError.UnknownCommand;
                                base.Update(ActivityEventState.Finished);
                            }
                            else
                            {
                                // Any other reply is answered with another XP3100. For the LV12
                                // load the watchdog is also restarted with its default period.
                                DeviceManager.Instance.Interface.Send("XP3100");
                                if (flashFunction == FlashFunction.LoadLV12Flash)
                                {
                                    timeout.StartTimeout();
                                }
                            }
                            break;

                        // A bare XP3100 counts as mode A. Otherwise the length check makes sure a
                        // character follows "XP3100 " before index 7 is read.
                        case FlashLoader.FlashStatus.WaitForXP3103_A_Safety:
                            // Safety command in use also with 51/52.
                            if (e.ReceivedString == "XP3100" || ((e.ReceivedString.StartsWith("XP3100")) && (e.ReceivedString.Length > ("XP3100".Length + 1))))
                            {
                                char cBootMode;
                                if (e.ReceivedString == "XP3100")
                                {
                                    cBootMode = 'A';
                                }
                                else
                                {
                                    cBootMode = e.ReceivedString["XP3100".Length + 1];
                                }

                                if (cBootMode == 'A')           // bridge or terminal is in bootmonitor mode
                                {
                                    timeout.StopTimeOut();
                                    // A terminal load first asks with XP3105 whether a slave is
                                    // attached, unless it came back into the boot monitor through
                                    // the bridge path. Other loads go straight to the baud rate
                                    // test, starting from testBaudrate 0.
                                    if ((flashFunction == FlashFunction.LoadTerminalFlash) &&
                                    (bInsideTerminalBootmonitor == false))
                                    {
                                        DeviceManager.Instance.Interface.Send("XP3105");        // Acknowledge if bootmonitor is accessed via bridge or blz
                                        timeout.StartTimeout(2000);
										flashStatus = FlashStatus.DetectingSlave;
                                    }
                                    else
                                    {
                                        testBaudrate = 0;
                                        flashStatus = FlashStatus.TestBaudrate;
                                        TrimBaudrate();
                                    }
                                }
                                else
                                {
                                    // A letter other than A ends the run as CommunicationTimeout
                                    // after the port is restored.
                                    DeviceManager.Instance.Interface.CloseConnection();
                                     DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                    base.Result.Error = DevicePackageError.CommunicationTimeout;
                                    base.Update(ActivityEventState.Finished);
                                }
                            }
                            else
                            {
                                // Replies that are not a usable XP3100 answer count against the
                                // same limit as watchdog expiries.
                                iSafetyWaitCount++;
                                if (iSafetyWaitCount > MAX_SAFTETY_WAIT_COUNT)
                                {
                                    DeviceManager.Instance.Interface.CloseConnection();
                                     DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                    base.Result.Error = DevicePackageError.CommunicationTimeout;
                                    base.Update(ActivityEventState.Finished);
                                    break;
                                }
                                DeviceManager.Instance.Interface.Send("XP3100");
                                timeout.StartTimeout(1500);     // Set timeout again to make sure is bridge is still present.
                            }
                            break;
                        case FlashLoader.FlashStatus.TestBaudrate:
                            {
                                // The device answers each XP3104 offer with A to accept it; any
                                // other letter makes TrimBaudrate offer the next lower rate.
                                if (e.ReceivedString.StartsWith("XP3104"))
                                {

                                    switch (e.ReceivedString["XP3104".Length + 1])
                                    {
                                        case 'A':
                                            timeout.StopTimeOut();
                                            // The port is closed and reopened at testBaudrate. If
                                            // that fails, the original settings come back and the
                                            // run ends with UnexpectedValue.
                                            DeviceManager.Instance.Interface.CloseConnection();
                                            if (!((SerialInterface)DeviceManager.Instance.Interface).StartFlashComm(testBaudrate))
                                            {
                                                DeviceManager.Instance.Interface.CloseConnection();
                                                DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                                base.Result.Error = DevicePackageError.UnexpectedValue;
                                                base.Update(ActivityEventState.Finished);
                                                break;
                                            }
                                            // TimeoutHandler handles the end of the 300 ms wait in
                                            // PauseForBaudrateChange and then sends the first
                                            // XP3100 at the new rate.
                                            flashStatus = FlashStatus.PauseForBaudrateChange;
                                            timeout.StartTimeout(300);
                                            break;

                                        case 'B':
                                        default:
                                            timeout.StopTimeOut();
                                            TrimBaudrate();
                                            break;
                                    }
                                }
                            }
                            break;

                        case FlashLoader.FlashStatus.WaitForXP3103_A_Safety2:
                        {
                            if (e.ReceivedString.StartsWith("XP3100"))
                            {

                                // A bare XP3100 is read as A. A moves the run to Safety_OK with a
                                // 100 ms watchdog, and TimeoutHandler performs the next step when
                                // it expires.
                                switch (e.ReceivedString == "XP3100" ? 'A' : e.ReceivedString["XP3100".Length + 1])
                                {
                                    case 'A':
                                        timeout.StopTimeOut();
                                        flashStatus = FlashStatus.Safety_OK;
                                        timeout.StartTimeout(100);
                                        break;

                                    default:
                                        base.Result.Error = DevicePackageError.CommunicationTimeout;
                                        base.Update(ActivityEventState.Finished);
                                        break;
                                }
                            }
                            else
                            {
                                // Replies that are not XP3100 count toward MAX_SAFTETY_WAIT_COUNT,
                                // and each is answered with another XP3100.
                                iSafetyWaitCount++;
                                if (iSafetyWaitCount > MAX_SAFTETY_WAIT_COUNT)
                                {
                                    DeviceManager.Instance.Interface.CloseConnection();
                                    DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                    base.Result.Error = DevicePackageError.CommunicationTimeout;
                                    base.Update(ActivityEventState.Finished);
                                    break;
                                }
                                else
                                {
                                    DeviceManager.Instance.Interface.Send("XP3100");
                                }
                            }
                        }
                        break;

                    case FlashLoader.FlashStatus.WaitForXP3109_A:
                            if (e.ReceivedString.StartsWith("XP3109"))
                            {

                                if (e.ReceivedString["XP3109".Length + 1] == 'A')
                                {
                                    string[] strValues;
                                    timeout.StopTimeOut();

                                    // A reply such as "XP3109 A 51000123" splits into three
                                    // tokens. The third is compared as text with
                                    // ulMotFileIdent.ToString(), so a zero-padded number would not
                                    // match.
                                    strValues = e.ReceivedString.Split(' ');

                                    if (strValues.Length > 2)
                                    {

                                        if (strValues[2] == ulMotFileIdent.ToString())
                                        {
                                            // A confirmed identifier inside the VIKING range sets
                                            // bPLS before flash is cleared, so SendData paces each
                                            // line later.
                                            if ((ulMotFileIdent >= VIKING_MOTFILE_IDENT_MIN) &&
                                                (ulMotFileIdent <= VIKING_MOTFILE_IDENT_MAX))
                                            {
                                                bPLS = true;
                                            }
                                            ClearFlash();
                                        }
                                        else
                                        {
                                            // On a mismatch, or a reply with fewer than three
                                            // tokens, the LV12 load returns to None and the run
                                            // ends with SoftwareIdentifierMismatch.
                                            if (flashFunction == FlashFunction.LoadLV12Flash)
                                            {
                                                flashFunction = FlashFunction.None;
                                            }
                                            base.Result.Error = DevicePackageError.SoftwareIdentifierMismatch;
                                            base.Update(ActivityEventState.Finished);
                                        }
                                    }
                                    else
                                    {
                                        if (flashFunction == FlashFunction.LoadLV12Flash)
                                        {
                                            flashFunction = FlashFunction.None;
                                        }
                                        base.Result.Error = DevicePackageError.SoftwareIdentifierMismatch;
                                        base.Update(ActivityEventState.Finished);
                                    }
                                    break;

                                }
                            }
                            break;

                        case FlashLoader.FlashStatus.WaitForXP3103_B:
                        case FlashLoader.FlashStatus.WaitForXP3103_A:
                        if (e.ReceivedString.StartsWith("XP3103"))
                        {

                            // Answers to XP3103 0 after the flash clear. B asks for timed batches,
                            // C for one line per reply, and A reports the load complete. E carries
                            // an error digit, and D is ignored.
                            switch (e.ReceivedString["XP3103".Length + 1])
                            {
                                case 'D':
                                    break;

                                case 'A':
                                    {
                                        base.Result.Success = true;

                                        timeout.StopTimeOut();

                                        // The end-of-flashing commands go out one at a time, each
                                        // waiting on SerialInterface.WaitHandle before the next. A
                                        // terminal gets XP0400, @ and XP0400 again.
                                        if (flashFunction == FlashLoader.FlashFunction.LoadBalanceFlash)				// submit end of flashing
                                        {
                                            DeviceManager.Instance.Interface.Send("XP0400");
                                            SerialInterface.WaitHandle.WaitOne();
                                        }

                                        if (flashFunction == FlashLoader.FlashFunction.LoadTerminalFlash)
                                        {
                                            DeviceManager.Instance.Interface.Send("XP0400");
                                            SerialInterface.WaitHandle.WaitOne();
                                            DeviceManager.Instance.Interface.Send("@");
                                            SerialInterface.WaitHandle.WaitOne();
                                            DeviceManager.Instance.Interface.Send("XP0400");
                                            SerialInterface.WaitHandle.WaitOne();
                                        }
                                        // The state is switched before the port is closed and
                                        // reopened with savedParams, so the I4 reply at the
                                        // original settings is handled by WaitForI4atEnd.
                                        flashStatus = FlashLoader.FlashStatus.WaitForI4atEnd;
										DeviceManager.Instance.Interface.CloseConnection();

										// On timeout open connection with organized settings to continue flash loader procedure

										if (((SerialInterface)DeviceManager.Instance.Interface).OpenConnection(savedParams))
										{
											// Wait for unexpected i4 by the device after the terminating!
											timeout.StartTimeout(20000);
										}
										else
										{
											// If the port cannot be reopened, the run ends as
											// Aborted with Result.Success already set.
											this.Update(ActivityEventState.Aborted);
										}
                                    }
                                    break;

                                // Batch mode: the 50 ms timer is created here, and SendData sends
                                // the first batch at once.
                                case 'B':
                                    {
                                        flashStatus = FlashLoader.FlashStatus.LoadingBalance;
                                        base.Update(ActivityEventState.Active);
                                        timerToSendData = Timeout.CreateTimeout(50);
                                        timerToSendData.TimeoutHandler += new TimeoutEventHandler(this.TimerToSendData_Timeout);
                                        SendData();
                                    }
                                    break;

                                // Reply-paced mode: StartSendData rewinds the file and sends the
                                // first line, and each further XP3103 C in LoadingBalance sends
                                // the next one.
                                case 'C':
                                    {
                                        flashStatus = FlashLoader.FlashStatus.LoadingBalance;
                                        base.Update(ActivityEventState.Active);
                                        StartSendData();
                                    }
                                    break;

                                case 'E':		// Command error treatment. (XP3103 touched)

                                    // The error digit follows "XP3103 E " at index 9. For example,
                                    // "XP3103 E 5" maps to SerialDataChecksumError and "XP3103 E
                                    // 2" to SerialDataFramingError.
                                    switch (e.ReceivedString["XP3103 E".Length + 1])
                                    {
                                        case '4':       // Bridge -> Reset
                                            DeviceManager.Instance.Interface.CloseConnection();
                                            DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                            base.Result.Error = DevicePackageError.CommunicationTimeout;
                                            base.Update(ActivityEventState.Finished);

                                            break;

                                        case '5':       // Formatter or terminal -> no reaction
                                            DeviceManager.Instance.Interface.CloseConnection();
                                            DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                            base.Result.Error = DevicePackageError.SerialDataChecksumError;
                                            base.Update(ActivityEventState.Finished);
                                            break;

                                        case '2':       // Header error
                                            DeviceManager.Instance.Interface.CloseConnection();
                                            DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                            base.Result.Error = DevicePackageError.SerialDataFramingError;
                                            base.Update(ActivityEventState.Finished);
                                            break;

                                        case '1':
                                        case '7':       // Timeout in serial interface -> no response
                                        default:
                                            DeviceManager.Instance.Interface.CloseConnection();
                                            DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                            base.Result.Error = DevicePackageError.UnexpectedValue;
                                            base.Update(ActivityEventState.Finished);
                                            break;
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                        break;

                        // Reached through ClearFlash. A means the command was accepted and XP3103
                        // 0 is sent next. B means erasing is under way, so the watchdog is
                        // stretched to 90 s.
                        case FlashLoader.FlashStatus.ClearFlash:
                            if (e.ReceivedString.StartsWith("XP3102"))
                            {

                            switch (e.ReceivedString["XP3102".Length + 1])
                            {
                                case 'A':           // Command accepted for flash memory clear.
                                    {
                                        timeout.StopTimeOut();
                                        DeviceManager.Instance.Interface.Send("XP3103 0");
                                        flashStatus = FlashLoader.FlashStatus.WaitForXP3103_B;
                                    }
                                    break;
                                case 'B':           // Flash is being cleared. This command will take more
                                    // than 2 seconds (this is the standard timeout).
                                    {
                                        timeout.StopTimeOut();
                                        timeout.StartTimeout(90000);
                                        base.Update(ActivityEventState.Active);
                                    }

                                    break;
                                default:          // unexpected answer
                                    {
                                        timeout.StopTimeOut();
                                        base.Result.Error = DevicePackageError.UnexpectedValue;
                                        base.Update(ActivityEventState.Finished);
                                    }
                                    break;
                                }
                            }
                            break;

                        case FlashLoader.FlashStatus.LoadingBalance:
                        if (e.ReceivedString.StartsWith("XP3103"))
                        {

                            // While data is being sent, B and D change nothing, C asks SendData2
                            // for the next line, and A ends the transfer.
                            switch (e.ReceivedString["XP3103".Length + 1])
                            {

                                case 'B':
                                    break;

                                case 'D':
                                    break;

                                case 'A':
                                    {
                                        base.Result.Success = true;

                                        timeout.StopTimeOut();

                                        // Here the LV12 load also sends XP0400, unlike the
                                        // matching branch in the WaitForXP3103 states.
                                        if (flashFunction == FlashLoader.FlashFunction.LoadBalanceFlash ||
                                            flashFunction == FlashLoader.FlashFunction.LoadLV12Flash)				// submit end of flashing
                                        {
                                            DeviceManager.Instance.Interface.Send("XP0400");
                                            SerialInterface.WaitHandle.WaitOne();
                                        }
                                        if (flashFunction == FlashLoader.FlashFunction.LoadTerminalFlash)
                                        {
                                            DeviceManager.Instance.Interface.Send("XP0400");
                                            SerialInterface.WaitHandle.WaitOne();
                                            DeviceManager.Instance.Interface.Send("@");
                                            SerialInterface.WaitHandle.WaitOne();
                                            DeviceManager.Instance.Interface.Send("XP0400");
                                            SerialInterface.WaitHandle.WaitOne();
                                        }
                                        flashStatus = FlashLoader.FlashStatus.WaitForI4atEnd;
                                        DeviceManager.Instance.Interface.CloseConnection();

                                        // On timeout open connection with organized settings to continue flash loader procedure
                                        if (((SerialInterface)DeviceManager.Instance.Interface).OpenConnection(savedParams))
                                        {
                                            // The LV12 load reports success as soon as the port is
                                            // back, without waiting for I4. The other loads wait
                                            // up to 20 s for it.
                                            if (flashFunction == FlashFunction.LoadLV12Flash)
                                            {
                                                base.Result.Success = true;
                                                base.Update(ActivityEventState.Aborted);
                                            }
                                            else
                                            {
                                                // Wait for unexpected i4 by the device after the terminating!
                                                // Timeout had to be much longer for a Bridge 2, as it can take
                                                // time for a new app to start, before the 'expected' I4 is sent.
                                                timeout.StartTimeout(20000);
                                            }
                                        }
                                        else
                                        {
                                            base.Update(ActivityEventState.Aborted);
                                        }
                                    }
                                    break;

                                case 'C':
                                    {
                                        base.Update(ActivityEventState.Active);
                                        SendData2();
                                    }
                                    break;

                                case 'E':		// Command error treatment. (XP3103 touched)

                                    // Same digit mapping as in the WaitForXP3103 states, but here
                                    // the error is reported without reopening the port.
                                    switch (e.ReceivedString["XP3103 E".Length + 1])
                                    {
                                        case '4':		// Bridge -> Reset
                                            base.Result.Error = DevicePackageError.CommunicationTimeout;
                                            base.Update(ActivityEventState.Finished);
                                            break;

                                        case '5':		// Formatter or terminal -> no reaction
                                            base.Result.Error = DevicePackageError.SerialDataChecksumError;
                                            base.Update(ActivityEventState.Finished);
                                            break;

                                        case '2':		// Header error
                                            base.Result.Error = DevicePackageError.SerialDataFramingError;
                                            base.Update(ActivityEventState.Finished);
                                            break;

                                        case '1':
                                        case '7':		// Timeout in serial interface -> no response
                                        default:
                                            base.Result.Error = DevicePackageError.UnexpectedValue;
                                            base.Update(ActivityEventState.Finished);
                                            break;
                                    }
                                    break;

                                default:
                                    break;
                            }

                        }
                        // Checked after the XP3103 block, so an ES reply in this state ends the
                        // run as UnknownCommand.
                        if (e.ReceivedString == "ES")
                        {
                            base.Result.Error = DevicePackageError.UnknownCommand;
                            base.Update(ActivityEventState.Finished);
                        }
                        break;

                        case FlashLoader.FlashStatus.WaitForI4atEnd:
                        // Any reply starting with I4 shows that the device restarted after
                        // flashing.
                        if (e.ReceivedString.StartsWith("I4"))
                        {
                            timeout.StopTimeOut();
                            // Balance and LV12 loads then send PM2 2000 and wait for PM2 A. A
                            // terminal load is complete once the port is restored.
                            if (flashFunction == FlashLoader.FlashFunction.LoadBalanceFlash ||
                                flashFunction == FlashLoader.FlashFunction.LoadLV12Flash)
                            {
                                DeviceManager.Instance.Interface.Send("PM2 2000");								// restore original status
                                flashStatus = FlashLoader.FlashStatus.WaitForPM2_2000_A;
                                base.Update(ActivityEventState.Active);
                                // Reset baudrate since I4 after flashing has been received.
                                timeout.StartTimeout(20000);	// Set 20s timeout for PM2 answer- used to be 3s - too low for Slave IR Bridge that needs to reset, etc.
                            }
                            else
                            {
                                // Close connection and restore MainDisplay connection settings
                                // that were changed for flashing a Terminal
                                DeviceManager.Instance.Interface.CloseConnection();
                                DeviceManager.Instance.Interface.OpenConnection(savedParams);

                                base.Update(ActivityEventState.Aborted);
                            }
                        }
                        break;

                        case FlashLoader.FlashStatus.WaitForPM2_2000_A:
                        if (e.ReceivedString.StartsWith("PM2"))
                        {

                            // PM2 A ends the load successfully, and any other PM2 letter is
                            // reported as HardwareIdentifierMismatch. Both cases first reopen the
                            // port with savedParams.
                            if (e.ReceivedString["PM2".Length + 1] == 'A')
                            {
                                timeout.StopTimeOut();
                                                            // Close connection and restore MainDisplay connection settings
                                                            // that were changed for flashing a Terminal
                                DeviceManager.Instance.Interface.CloseConnection();
                                DeviceManager.Instance.Interface.OpenConnection(savedParams);

                                base.Update(ActivityEventState.Aborted);	// success
                            }
                            else
                            {
                                timeout.StopTimeOut();
                                                            // Close connection and restore MainDisplay connection settings
                                                            // that were changed for flashing a Terminal
                                DeviceManager.Instance.Interface.CloseConnection();
                                DeviceManager.Instance.Interface.OpenConnection(savedParams);

                                base.Result.Error = DevicePackageError.HardwareIdentifierMismatch;
                                base.Update(ActivityEventState.Finished);
                            }
                        }
                        else if (e.ReceivedString == "ES")
                        {
                            // An ES reply to PM2 2000 also ends the run as Aborted, without
                            // setting an error.
                            timeout.StopTimeOut();
                                                        // Close connection and restore MainDisplay connection settings
                                                        // that were changed for flashing a Terminal
                            DeviceManager.Instance.Interface.CloseConnection();
                            DeviceManager.Instance.Interface.OpenConnection(savedParams);

                            base.Update(ActivityEventState.Aborted);				// seems not to be supported (52/53)
                        }
                        break;

                        case FlashLoader.FlashStatus.DetectingSlave:
                        if (e.ReceivedString.StartsWith("XP3105"))
                        {

                            // XP3105 A is followed by a count read from index 9. "XP3105 A 1"
                            // gives 1, and the load continues with XP3109; a count below 1 ends
                            // the run with NoSlaveDetected.
                            if (e.ReceivedString["XP3105".Length + 1] == 'A')
                            {
                                timeout.StopTimeOut();
                                if (Int32.Parse(e.ReceivedString.Substring("XP3105 A".Length + 1)) < 1)
                                {
                                    base.Result.Error = DevicePackageError.NoSlaveDetected;
                                    base.Update(ActivityEventState.Finished);
                                    break;
                                }
                                DeviceManager.Instance.Interface.Send("XP3109");
                                timeout.StartTimeout(3000);
                                flashStatus = FlashStatus.WaitForXP3109_A_Bridge;
                            }
                            else
                            {
                                DeviceManager.Instance.Interface.CloseConnection();
                                DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                base.Result.Error = DevicePackageError.UnexpectedValue;
                                base.Update(ActivityEventState.Finished);
                            }
                        }
                        else if (e.ReceivedString == "ES")
                        {
                            // ES here means the device does not support slave detection.
                            DeviceManager.Instance.Interface.CloseConnection();
                            DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                            base.Result.Error = DevicePackageError.SlaveDetectionNotSupported;
                            base.Update(ActivityEventState.Finished);
                        }
                        break;

                        case FlashLoader.FlashStatus.WaitForXP3109_A_Bridge:
                        if (e.ReceivedString.StartsWith("XP3109"))
                        {

                            if (e.ReceivedString["XP3109".Length + 1] == 'A')
                            {
                                string[] strValues;
                                timeout.StopTimeOut();

                                strValues = e.ReceivedString.Split(' ');

                                // The third token is the identifier of the device behind the
                                // bridge. For example, 12000 lies within 10000 to 24999 and sets
                                // bTigris2.
                                uint value = UInt32.Parse(strValues[2]);
                                if ((value >= LOTUS_MAG_BRIDGE_MOTFILE_IDENT_MIN) &&
                                    (value <= LOTUS_MAG_TERMINAL_MOTFILE_IDENT_MAX))
                                {
                                    bTigris2 = true;
                                }

                                // With bTigris2 the load goes straight to the baud rate test.
                                // Otherwise XP0400 restarts the device, and the steps I4 A, XP0000
                                // 4712, XP0000 A and XP3100 bring it back to the terminal boot
                                // monitor with bInsideTerminalBootmonitor set.
                                if (bTigris2)
                                {
                                    // Magellan 52/53 Indicator SW load - slower baudrate required for all Magellans.
                                    testBaudrate = 0;
                                    flashStatus = FlashStatus.TestBaudrate;
                                    TrimBaudrate();
                                }
                                else
                                {
                                    bSecondTry = false;

                                    DeviceManager.Instance.Interface.Send("XP0400");			// force magellan to reboot
                                                                                                // Magellan needs longer to send the I4 because it has to warm boot first.
                                    timeout.StartTimeout(30000);
                                    flashStatus = FlashStatus.WaitForI4ToCheckApp;
                                }


                            }
                            else
                            {
                                DeviceManager.Instance.Interface.CloseConnection();
                                DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                                base.Result.Error = DevicePackageError.UnexpectedValue;
                                base.Update(ActivityEventState.Finished);
                            }
                        }
                        else if (e.ReceivedString == "ES")
                        {
                            DeviceManager.Instance.Interface.CloseConnection();
                            DeviceManager.Instance.Interface.OpenConnection(savedParams);        // restore original settings
                            base.Result.Error = DevicePackageError.SlaveDetectionNotSupported;
                            base.Update(ActivityEventState.Finished);
                        }
                        break;

                        case FlashLoader.FlashStatus.WaitForI4ToCheckApp:
                        // Contains rather than StartsWith, so I4 A is accepted anywhere in the
                        // reply.
                        if (e.ReceivedString.Contains("I4 A"))
                        {
                            timeout.StopTimeOut();
                            // 2 s watchdog for the XP0000 answer; if it expires, TimeoutHandler
                            // restores the port and ends the run.
                            DeviceManager.Instance.Interface.Send("XP0000 4712");
                            timeout.StartTimeout(2000); // activate watchdog
                            flashStatus = FlashLoader.FlashStatus.WaitForXP0000_A;
                            break;
                        }

                        break;

                        case FlashLoader.FlashStatus.WaitForXP0000_A:
                        if (e.ReceivedString.StartsWith("XP0000"))
                        {

                            // After XP0000 A, XP3100 is sent and the state returns to
                            // CatchTerminalBootMonitor. The next XP3100 A runs the safety
                            // handshake again, this time without XP3105 slave detection.
                            if (e.ReceivedString["XP0000".Length + 1] == 'A')
                            {
                                timeout.StopTimeOut();
                                DeviceManager.Instance.Interface.Send("XP3100");
                                timeout.StartTimeout(2000);
                                bInsideTerminalBootmonitor = true;
                                flashStatus = FlashLoader.FlashStatus.CatchTerminalBootMonitor;
                            }
                        }
                        break;

                        case FlashLoader.FlashStatus.WaitForXP3105_B:
                        if (e.ReceivedString.StartsWith("XP3105"))
                        {

                            // XP3105 B confirms the screen fill, and the identifier check then
                            // runs exactly as in Safety_OK.
                            if (e.ReceivedString["XP3105".Length + 1] == 'B')
                            {
                                timeout.StopTimeOut();
                                ExtractMotFileIdent(ulMotFileIdent);
                                if (ulMotFileIdent > 0)
                                {
                                    flashStatus = FlashStatus.WaitForXP3109_A;
                                    DeviceManager.Instance.Interface.Send("XP3109");
                                    timeout.StartTimeout(4000);
                                }
                                else
                                {
                                    ClearFlash();
                                }
                            }
                        }
                        break;

                    default:
                        break;
                }
                break;

            case FlashFunction.CheckLV12Connection:
                // I2 A or a reply starting with ES both count as a live connection. The probe
                // stops its timer and returns to idle.
                if (e.ReceivedString.StartsWith("I2 A") ||
                    (e.ReceivedString.StartsWith("ES")))
                {
                    this.xp3100SendingTimeout.StopTimeOut();
                    base.Result.Success = true;
                    base.Update(ActivityEventState.Aborted);
                    this.flashFunction = FlashFunction.None;
                }
                break;

                default:
                    break;
            }
        }

        public override void End()
        {
            // Runs that ended as Aborted, the state this class uses for completion, are left
            // alone. For any other state the port is reopened here with savedParams, if a load
            // saved them.
            if(Result.State != ActivityEventState.Aborted)
            {
                if (savedParams != null)
                {
                    DeviceManager.Instance.Interface.OpenConnection(savedParams);
                }
            }

            //	aktiv or not saved always timeout delete possible
            if (timeout != null)
            {
                // Removing through a new delegate works because delegate equality compares the
                // target and the method.
                timeout.TimeoutHandler -= new TimeoutEventHandler(this.TimeoutHandler);
                timeout.DeleteTimeout();
                timeout = null;
            }

            if (bellSendingTimeout != null)
            {
                bellSendingTimeout.TimeoutHandler -= new TimeoutEventHandler(this.BellSendingTimeout_Timeout);
                bellSendingTimeout.DeleteTimeout();
                bellSendingTimeout = null;
            }

            if (timerToSendData != null)
            {
                timerToSendData.TimeoutHandler -= new TimeoutEventHandler(this.TimerToSendData_Timeout);
                timerToSendData.DeleteTimeout();
                timerToSendData = null;
            }

            if (xp3100SendingTimeout != null)
            {
                xp3100SendingTimeout.TimeoutHandler -= new TimeoutEventHandler(this.XP3100SendingTimeout_Timeout);
                xp3100SendingTimeout.DeleteTimeout();
                xp3100SendingTimeout = null;
            }
            // remove event handlers for DeviceManager
            DeviceManager.Instance.Interface.StringReceived -= new StringReceivedHandler(StringReceivedHandler);

            base.End();
        }

        /// <summary>
        /// Two-phase entry point. The first call, while Result is not yet Initialized, creates the
        /// 1 s watchdog and two 200 ms resend timers, subscribes to replies and reports Started.
        /// Later calls read the function from args[0]. Loads also read args[1] as the starting
        /// FlashStatus and args[2] as the mot file path.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (!base.Result.Initialized)
            {
                if (base.DeviceContext != null)
                {
                    base.DeviceContext.Protocol.ResetFlags();
                }

                this.flashFunction = FlashFunction.None;

                timeout = Timeout.CreateTimeout(1000);
                timeout.TimeoutHandler += new TimeoutEventHandler(this.TimeoutHandler);
                // The watchdog already runs here; while flashFunction is None, TimeoutHandler
                // ignores its expiry.
                timeout.StartTimeout();

                this.bellSendingTimeout = Timeout.CreateTimeout(200);
                this.bellSendingTimeout.TimeoutHandler += new TimeoutEventHandler(this.BellSendingTimeout_Timeout);

                this.xp3100SendingTimeout = Timeout.CreateTimeout(200);
                this.xp3100SendingTimeout.TimeoutHandler += new TimeoutEventHandler(this.XP3100SendingTimeout_Timeout);

                // add event handlers to DeviceManager
                DeviceManager.Instance.Interface.StringReceived += new StringReceivedHandler(StringReceivedHandler);

                // With 100000, TrimBaudrate's first offer is the highest listed rate not above it:
                // 57600.
                this.FlashBaudrateLimit = 100000;


                // Listeners receive the loader itself as Result.Data and can read Status, Function
                // and ActivityResult from it.
                base.Result.Data = this;
                base.Result.Initialized = true;
				myParams = new SerialInterfaceParams();
                Update(ActivityEventState.Started);
            }
            else
            {

                // Only the three load functions are handled in this block, and every path through
                // it returns.
                if (args[0].GetType() == typeof(FlashFunction))
                {
                    if ((FlashFunction)args[0] == FlashFunction.LoadTerminalFlash || (FlashFunction)args[0] == FlashFunction.LoadBalanceFlash || (FlashFunction)args[0] == FlashFunction.LoadLV12Flash)
                    {
                        flashFunction = (FlashFunction)args[0];

                        // Without a device context, the loader raises an Attribute event and
                        // continues only if a listener set Result.UserData to true. LV12 loads
                        // skip this question.
                        if (base.DeviceContext == null && (FlashFunction)args[0] != FlashFunction.LoadLV12Flash)
                        {
                            Update(ActivityEventState.Attribute);
                            if ((bool)Result.UserData != true)
                            {
                                if (flashFunction == FlashFunction.LoadLV12Flash)
                                {
                                    flashFunction = FlashFunction.None;
                                }
                                return false;
                            }
                        }

                        motFileName = (string)args[2];
                        // A missing file ends the run as MotFileDoesNotExist before the port is
                        // touched.
                        if (!File.Exists(motFileName))
                        {
                            base.Result.Error = DevicePackageError.MotFileDoesNotExist;
                            this.Update(ActivityEventState.Finished);
                            if (flashFunction == FlashFunction.LoadLV12Flash)
                            {
                                flashFunction = FlashFunction.None;
                            }
                            return false;
                        }

                        try
                        {
                            this.motFile = new StreamReader(motFileName);
                        }
                        catch
                        {
                            base.Result.Error = DevicePackageError.MotFileCannotBeOpenend;
                            this.Update(ActivityEventState.Finished);
                            if (flashFunction == FlashFunction.LoadLV12Flash)
                            {
                                flashFunction = FlashFunction.None;
                            }
                            return false;
                        }

                        // An LV12 file must carry a $$ identifier. Without one the run ends as
                        // SoftwareIdentifierMismatch before any command is sent.
                        if (flashFunction == FlashFunction.LoadLV12Flash)
                        {
                            ExtractMotFileIdent(ulMotFileIdent);
                            if (ulMotFileIdent <= 0)
                            {
                                flashFunction = FlashFunction.None;
                                base.Result.Error = DevicePackageError.SoftwareIdentifierMismatch;
                                Update(ActivityEventState.Finished);
                                return false;
                            }
                        }

                        // Each load gets a fresh budget of ten catch attempts and a cleared retry
                        // flag.
                        catchBootLoaderTimeout = 10;
                        bSecondTry = false;

                        // Only the three catch states are accepted as a start state; any other
                        // value falls back to CatchBalanceBootMonitor.
                        switch ((FlashStatus)args[1])
                        {
                            case FlashStatus.CatchBalanceBootMonitor:
                            case FlashStatus.CatchTerminalBootMonitor:
                            case FlashStatus.LV12UnlockXP:
                                this.flashStatus = (FlashStatus)args[1];
                                break;

                            default:
                                this.flashStatus = FlashStatus.CatchBalanceBootMonitor;
                                break;
                        }

						// Save current params.
						savedParams = new SerialInterfaceParams(((SerialInterface)DeviceManager.Instance.Interface).SerialParams);
                        // The working settings start as a copy of savedParams, so any field not
                        // set below keeps the value of the current connection.
                        myParams = new SerialInterfaceParams(savedParams);
                        myParams.PortName = savedParams.PortName;
                        myParams.BaudRate = 9600;
                        myParams.DataBits = 8;
                        myParams.Parity = System.IO.Ports.Parity.None;
                        myParams.StopBits = System.IO.Ports.StopBits.One;
                        myParams.HandShake = System.IO.Ports.Handshake.None;
                        myParams.Mode = InterfaceParamsMode.Fixed;
						// Windows7 Burner PC with SCU: DTR = True caused lots of communication timeouts
						// in bootmonitor, so set it to false.
						myParams.DtrEnable = false;
                        // The interface is switched to myParams before the first bell or unlock
                        // command is sent.
                        DeviceManager.Instance.Interface.ConfigureInterface(myParams);
                        DeviceManager.Instance.Interface.OpenConnection();

                        Update(ActivityEventState.Active);

                        // LV12 is woken with XP0000 4712, repeated by xp3100SendingTimeout. The
                        // other loads are woken with the bell, repeated by bellSendingTimeout.
                        if ((FlashFunction)args[0] == FlashFunction.LoadLV12Flash)
                        {
                            SendXPUnlock();
                        }
                        else
                        {
							// Send bel character when start method has been called.
							// Bel character activates the bootmonitor.
                            SendBel();
                        }
                        if (this.timeout != null)
                        {
                            this.timeout.StartTimeout();
                        }
                        return true;
                    }
                }

                // Here args[0] is read as a DevicePackageFunction. The RAM clear and the flash
                // check both need a device context on the SevenSegment platform; otherwise they
                // end with NoUsefullStateDefined, or with ProtectionProblem and CustomError 1.
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.ClearRam)
                {
                    if (base.DeviceContext == null)
                    {
                        base.Result.Error = DevicePackageError.NoUsefullStateDefined;
                        Update(ActivityEventState.Finished);
                        return false;
                    }
                    base.DeviceContext.Protocol.ResetFlags();
                    if (base.DeviceContext.BasePlatform != Platforms.SevenSegment)
                    {
                        base.Result.Error = DevicePackageError.ProtectionProblem;
                        base.Result.CustomError = 1;
                        Update(ActivityEventState.Finished);
                        return false;
                    }
                    base.DeviceContext.Interface.Send("PM2 2000");     // Set power mode.
                    flashFunction = FlashFunction.ClearRam;
                    // 30 s watchdog for the PM2 answer, which StringReceivedHandler handles under
                    // ClearRam.
                    timeout.StartTimeout(30000);
                }
                else if ((DevicePackageFunction)args[0] == DevicePackageFunction.IsFlash)
                {
                    if (base.DeviceContext == null)
                    {
                        base.Result.Error = DevicePackageError.NoUsefullStateDefined;
                        Update(ActivityEventState.Finished);
                        return false;
                    }
                    base.DeviceContext.Protocol.ResetFlags();
                    if (base.DeviceContext.BasePlatform != Platforms.SevenSegment)
                    {
                        base.Result.Error = DevicePackageError.ProtectionProblem;
                        base.Result.CustomError = 1;
                        Update(ActivityEventState.Finished);
                        return false;
                    }
                    base.DeviceContext.Interface.Send("XP3100 0");     // Indicate flash loading is active.
                    flashFunction = FlashFunction.IsFlash;
                    // 2 s watchdog for the XP3100 answer; if it expires, TimeoutHandler ends the
                    // check with CommunicationTimeout.
                    timeout.StartTimeout(2000);
                }
                else if ((FlashLoader.FlashFunction)args[0] == FlashLoader.FlashFunction.CheckLV12Connection &&
                         flashFunction == FlashLoader.FlashFunction.None)
                {
                    // The probe starts only when nothing else runs and Send reports more than
                    // zero. Otherwise the call still returns true without starting anything.
                    if(DeviceManager.Instance.Interface.Send("I2") > 0)
                    {
                        flashFunction = FlashLoader.FlashFunction.CheckLV12Connection;
                        this.xp3100SendingTimeout.StartTimeout(200);
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Sends one bell and reschedules itself 200 ms later, but only during a load in one of the
        /// two catch states. In any other case the timer is left untouched, which ends the
        /// repetition.
        /// </summary>
        private void SendBel()
        {
            if (bellSendingTimeout != null)
            {
                if ((flashFunction == FlashFunction.LoadBalanceFlash ||
                     flashFunction == FlashFunction.LoadLV12Flash ||
                     flashFunction == FlashFunction.LoadTerminalFlash))
                {
                    if ((flashStatus == FlashStatus.CatchBalanceBootMonitor ||
                         flashStatus == FlashStatus.CatchTerminalBootMonitor))
                    {
                        bellSendingTimeout.StopTimeOut();
                        DeviceManager.Instance.Interface.Send("\a", false); // Send bel character.
                        bellSendingTimeout.StartTimeout(200);
                    }
                }
            }
        }

        /// <summary>
        /// Sends XP3100 and reschedules xp3100SendingTimeout, whose handler calls back here while
        /// the state stays LV12StartBootMon.
        /// </summary>
        private void SendXP3100()
        {
            // Send READY for LV12 (Generation XT).
            xp3100SendingTimeout.StopTimeOut();
            DeviceManager.Instance.Interface.Send("XP3100");
            xp3100SendingTimeout.StartTimeout(200);
        }

        /// <summary>
        /// Sends XP0000 4712 and reschedules the resend timer. XP3100SendingTimeout_Timeout repeats
        /// it while the state stays LV12UnlockXP, and an XP0000 A reply moves the state on.
        /// </summary>
        private void SendXPUnlock()
        {
            // Force Go_To_Slow for RS232Life.
            xp3100SendingTimeout.StopTimeOut();
            DeviceManager.Instance.Interface.Send("XP0000 4712"); // just a short answer from device
            xp3100SendingTimeout.StartTimeout(200);
        }

        /// <summary>
        /// Upper bound for the first XP3104 offer. The first Execute call sets it to 100000, and
        /// callers may change it afterwards.
        /// </summary>
        public long FlashBaudrateLimit { get; set; }

        /// <summary>
        /// Selects baudrate for serial data loading
        /// </summary>
        private void TrimBaudrate()
        {
            // Each call sends one XP3104 offer. The first picks the highest listed rate not above
            // the limit, each later call steps one rate lower, and a refusal at 2400 ends the run.
            string strBaud = "XP3104 ";

            switch (testBaudrate)
            {
                case 0:
                    testBaudrate = FlashBaudrateLimit;	// use maximum allowable speed
                    // Terminal loads without bTigris2 are capped at 9600. With the limit at
                    // 100000, a terminal is offered 9600 while a balance is offered 57600.
                    if (this.flashFunction == FlashLoader.FlashFunction.LoadTerminalFlash && this.bTigris2 == false)
                    {
                        if (testBaudrate > 9600)
                        {
                            testBaudrate = 9600;
                        }
                    }
                    if (testBaudrate >= 115200)
                    {
                        strBaud += Baud_115200;
                        testBaudrate = 115200;
                    }
                    else if (testBaudrate >= 57600)
                    {
                        strBaud += Baud_57600;
                        testBaudrate = 57600;
                    }
                    else if (testBaudrate >= 38400)
                    {
                        strBaud += Baud_38400;
                        testBaudrate = 38400;
                    }
                    else if (testBaudrate >= 19200)
                    {
                        strBaud += Baud_19200;
                        testBaudrate = 19200;
                    }
                    else if (testBaudrate >= 9600)
                    {
                        strBaud += Baud_9600;
                        testBaudrate = 9600;
                    }
                    else if (testBaudrate >= 4800)
                    {
                        strBaud += Baud_4800;
                        testBaudrate = 4800;
                    }
                    else if (testBaudrate >= 2400)
                    {
                        strBaud += Baud_2400;
                        testBaudrate = 2400;
                    }
                    else
                    {
                        // Below 2400 the limit itself stays in testBaudrate, so the recursive call
                        // takes the default branch. A limit of 1200, for example, leads to an
                        // offer of 9600.
                        TrimBaudrate();
                        return;
                    }
                    break;
                case 115200:
                    strBaud += Baud_57600;
                    testBaudrate = 57600;
                    break;
                case 57600:
                    strBaud += Baud_38400;
                    testBaudrate = 38400;
                    break;
                case 38400:
                    strBaud += Baud_19200;
                    testBaudrate = 19200;
                    break;
                case 19200:
                    strBaud += Baud_9600;
                    testBaudrate = 9600;
                    break;
                case 9600:
                    strBaud += Baud_4800;
                    testBaudrate = 4800;
                    break;
                case 4800:
                    strBaud += Baud_2400;
                    testBaudrate = 2400;
                    break;
                // Reaching 2400 again means every listed rate was refused.
                case 2400:
                    // if all baudrates fail - stop the execution
                    base.Result.Error = DevicePackageError.CannotEstablishConnection;
                    base.Update(ActivityEventState.Finished);
                    return;
                // Any value that is not a listed rate restarts the offers at 9600.
                default:
                    strBaud += Baud_9600;
                    testBaudrate = 9600;
                    break;
            }
            // 2 s watchdog for the XP3104 answer.
            DeviceManager.Instance.Interface.Send(strBaud);
            timeout.StartTimeout(2000);
        }

        /// <summary>
        /// Method retrieves current data packet and passes it to the serial interface for
        /// transmission to current device
        /// </summary>
        private void SendData()
        {
            string strString = string.Empty;
            int iCounter;
            // The first call, with Progress still 0, counts non-empty lines into ProgressMax and
            // rewinds the file. It also computes the bPLS pause from the current baud rate.
            if (activityResult.Progress == 0)
            {
                //PLS WORKAROUND: count lines
                while (!motFile.EndOfStream)
                {
                    //Count lines using ReadLine because mot file can contain
                    //some lines without \n so count can be wrong if using Peek
                    string strTemp = motFile.ReadLine();
                    if (strTemp.Length > 0)
                    {
                        activityResult.ProgressMax += 1;
                    }
                }
                Update(ActivityEventState.Started);
                motFile.BaseStream.Position = 0;

                int iBaudrate = ((SerialInterface)DeviceManager.Instance.Interface).SerialParams.BaudRate;
                //PLS WORKAROUND
                if (bPLS)
                {
                    // At 9600 baud, 1000.0 / 9600 * 9 * 45 gives 42.19, truncated to 42; adding 80
                    // makes a 122 ms pause. At 57600 the result is 7 + 80 = 87 ms.
                    iPLSDelay = (int)(1000.0 / iBaudrate * 9 * 45);
                    iPLSDelay += VIKING_PROGRAMMING_DELAY;
                }
            }

            iCounter = 0;
            // A batch ends after 21 non-empty lines, because iCounter starts at 0 and only
            // non-empty lines raise it.
            while (!motFile.EndOfStream && iCounter <= 20)
            {
                strString = motFile.ReadLine();
                if (strString.Length != 0)
                {
                    // Only lines starting with S are sent, yet every non-empty line advances
                    // Progress, matching the count made in the first call.
                    if (strString[0] == 'S')
                    {
                        DeviceManager.Instance.Interface.Send(strString);
                        // Waits until the serial interface signals the handle, so the next line is
                        // not sent before this one is done.
                        SerialInterface.WaitHandle.WaitOne();
                    }
                    iCounter++;

                    activityResult.Progress += 1;
                    Update(ActivityEventState.Active);

                    //PLS WORKAROUND: Delay to allow magellen panel to write FLASH
                    if (bPLS)
                    {
                        Thread.Sleep(iPLSDelay);
                        int i = 0;
                        // After the fixed pause, CTS is polled every 10 ms at most 20 times,
                        // adding up to about 200 ms per line.
                        if (((SerialInterface)DeviceManager.Instance.Interface).SerialPort.IsOpen)
                        {
                            for (; !((SerialInterface)DeviceManager.Instance.Interface).SerialPort.CtsHolding && (i < 20); i++)
                            {
                                Thread.Sleep(10);
                            }
                        }
                    }
                }
            }
            // If lines remain, the 50 ms timer fires TimerToSendData_Timeout for the next batch.
            // Once the file is done, the state waits for XP3103 A under a 30 s watchdog, or 180 s
            // with bTigris2.
            if (!motFile.EndOfStream)
            {
                if (this.timerToSendData != null)
                {
                    this.timerToSendData.StartTimeout();
                }
            }
            else
            {
                if (flashStatus == FlashLoader.FlashStatus.LoadingBalance)
                {
                    flashStatus = FlashLoader.FlashStatus.WaitForXP3103_A;
                }

	            if (this.bTigris2)
	            {
                    // When flashing a Tigris2 we seem to have an extremely slow comms link between
                    // the PC and the balance, and the flash loads of around 3.8Mb.
		            this.timeout.StartTimeout(180000);
	            }
	            else
	            {
		            this.timeout.StartTimeout(30000);
	            }
            }

            return;
        }

        /// <summary>
        /// Is the same as SendData but with ClearRam status
        /// </summary>
        private void StartSendData()
        {
            // Progress here is measured in bytes. ProgressMax is the file length, and SendData2
            // adds each line's length plus 2, so with two-character line ends Progress reaches
            // ProgressMax at the end.
            activityResult.Progress = 0;
            activityResult.ProgressMax = (int)motFile.BaseStream.Length;
            Update(ActivityEventState.Started);
            motFile.BaseStream.Position = 0;
            SendData2();
        }

        /// <summary>
        /// Sends at most one line per call, driven by each XP3103 C reply. When the file is
        /// exhausted, it closes the reader and moves LoadingBalance to WaitForXP3103_A.
        /// </summary>
        private void SendData2()
        {
            char x;
            if (!motFile.EndOfStream)
            {
                string strString = motFile.ReadLine();
                if (strString.Length > 0)
                {
                    if ((x = strString[0]) == 'S')
                    {
                        DeviceManager.Instance.Interface.Send2(strString);
                    }
                    this.activityResult.Progress += strString.Length + 2;
                    base.Update(ActivityEventState.Active);
                }
            }
            if (motFile.EndOfStream)
            {
                motFile.Close();
                if (this.flashStatus == FlashLoader.FlashStatus.LoadingBalance)
                {
                    this.flashStatus = FlashLoader.FlashStatus.WaitForXP3103_A;
                }
            }
        }

        private static void SendDataThread(object state)
        {
            FlashLoader objInstance = state as FlashLoader;

            string strString = string.Empty;
            int iCounter;

            if (objInstance.activityResult.Progress == 0)
            {
                //PLS WORKAROUND: count lines
                while (!objInstance.motFile.EndOfStream)
                {
                    //Count lines using ReadLine because mot file can contain
                    //some lines without \n so count can be wrong if using Peek
                    string strTemp = objInstance.motFile.ReadLine();
                    objInstance.activityResult.ProgressMax += 1;
                }
                objInstance.Update(ActivityEventState.Started);
                objInstance.motFile.BaseStream.Position = 0;

                int iBaudrate = ((SerialInterface)DeviceManager.Instance.Interface).SerialParams.BaudRate;
                //PLS WORKAROUND
                if (objInstance.bPLS)
                {
                    objInstance.iPLSDelay = (int)(1000.0 / iBaudrate * 9 * 45);
                    objInstance.iPLSDelay += VIKING_PROGRAMMING_DELAY;
                }
            }

            iCounter = 0;
            while (!objInstance.motFile.EndOfStream)
            {
                strString = objInstance.motFile.ReadLine();
                if (strString[0] == 'S')
                {
                    DeviceManager.Instance.Interface.Send(strString);
                    SerialInterface.WaitHandle.WaitOne();
                }
                iCounter++;

                objInstance.activityResult.Progress += 1;
                objInstance.Update(ActivityEventState.Active);

                //PLS WORKAROUND: Delay to allow magellen panel to write FLASH
                if (objInstance.bPLS)
                {
                    Thread.Sleep(objInstance.iPLSDelay);
                    int i;
                    for (i = 0; !((SerialInterface)DeviceManager.Instance.Interface).SerialPort.CtsHolding && (i < 20); i++)
                    {
                        Thread.Sleep(10);
                    }
                }
                if (iCounter == 20)
                {
                    Thread.Sleep(10);
                    iCounter = 0;
                }
            }
            if (!objInstance.motFile.EndOfStream)
            {
                return;
            }

            objInstance.flashStatus = FlashStatus.WaitForXP3103_A;

            if (objInstance.bTigris2)
            {
                objInstance.timeout.StartTimeout(180000);
            }
            else
            {
                objInstance.timeout.StartTimeout(30000);
            }
        }


        /// <summary>
        /// Executes flash clear action
        /// </summary>
        private void ClearFlash()                       // clear flash of active device
        {
            // Sends XP3102 0 under a 2 s watchdog. XP3102 B stretches the watchdog to 90 s while
            // the device erases, and XP3102 A moves on to XP3103 0.
            flashStatus = FlashStatus.ClearFlash;
            DeviceManager.Instance.Interface.Send("XP3102 0");
            timeout.StartTimeout(2000);
        }

        /// <summary>
        /// Extracts mot file identification - with this ditentification PLS devices will be
        /// programmed at lower speed
        /// </summary>
        /// <param name="ulNumber">Will get mot file identification number</param>
        private void ExtractMotFileIdent(uint ulNumber)	// search for gen. identifier number in mot file
        {
            // Opens its own reader on motFileName, so motFile keeps its position. It scans the
            // whole file, and the last line starting with "$$ " decides the result.
            bool bIdentFound = false;
            string strString;
            StreamReader identFile;

            try
            {
                identFile = new StreamReader(motFileName);
            }
            catch (Exception)
            {
                // If the file cannot be opened, the run ends with MotFileCannotBeOpenend and
                // ulMotFileIdent keeps its previous value.
                base.Result.Error = DevicePackageError.MotFileCannotBeOpenend;
                Update(ActivityEventState.Finished);
                return;
            }

            identFile.BaseStream.Position = 0;

            while (!identFile.EndOfStream)
            {
                strString = identFile.ReadLine();
                if (strString.StartsWith("$$ "))
                {
                    try
                    {
                        // For example, "$$ 51000123" yields 51000123; text that does not parse as
                        // an unsigned integer yields 0.
                        ulNumber = UInt32.Parse(strString.Substring(3));
                    }
                    catch (Exception)
                    {
                        ulNumber = 0;
                    }
                    ulMotFileIdent = ulNumber;
                    bIdentFound = true;
                }
            }

            // Without any $$ line the identifier becomes 0, which callers treat as no identifier.
            // Execute then rejects an LV12 load, and the other loads clear flash without the
            // XP3109 check.
            if (!bIdentFound)
            {
                ulMotFileIdent = 0;
            }

            identFile.BaseStream.Position = 0;
            identFile.Close();
        }


        #endregion

    }

}
