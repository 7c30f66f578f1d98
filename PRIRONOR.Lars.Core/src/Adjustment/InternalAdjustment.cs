/*
 * Runs an internal adjustment with the balance's built-in weights. Execute sets up a
 * CalibrationResult, rejects PowerCell platforms, reports a Ready state and then waits for an OEM
 * balance display to answer before it records the start time and cell temperature and marks Result
 * as initialized. The waiting polls on a one-shot 500 ms timer. OnContinueAfterTryingXD11 picks
 * the adjustment command from service mode, platform and the XS prefix. Device replies arrive in
 * OnExecuteCommandUpdatedEvent, which turns status and raw text into errors or adjustment states
 * on the shared calibrationResult. End releases the timer before base cleanup.
 */
using System;
using System.Threading;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;

namespace PRIRONOR.Lars.Core.Adjustment
{
    public class InternalAdjustment : AdjustmentBase
    {
        /// <summary>
        /// The same object is also assigned to AdjustmentResult and Result.Data, so the response
        /// handler's changes to it reach listeners on each Update.
        /// </summary>
        private CalibrationResult calibrationResult = null;
        /// <summary>
        /// One-shot timer for re-checking the balance display. It is null before the first Execute
        /// and after End.
        /// </summary>
        private System.Timers.Timer BalanceDisplayCheckTimer = null;
        /// <summary>
        /// Counts failed display checks. The cap of 10 in IsBalanceDisplayReady, at 500 ms each,
        /// gives a wait of about 5 seconds.
        /// </summary>
        private int waitForBalanceDisplayCounter = 0;

        public InternalAdjustment()
            : base()
        { }

        /// <summary>
        /// Returns true while it is still waiting for the display. It returns false only for
        /// unsupported platforms. Setup repeats on any call made before Result.Initialized becomes
        /// true.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                // Protocol flags are reset only in service mode.
                if (DeviceContext.Protocol != null && DeviceManager.Instance.ServiceModeStatus)
                    DeviceContext.Protocol.ResetFlags();

                AdjustmentResult = calibrationResult = new CalibrationResult();
                calibrationResult.AdjustmentType = AdjustmentTypes.Internal;
                calibrationResult.StartTime = DateTime.Now;

                // PowerCell platforms get an immediate Unsuccessful result with
                // InternalAdjustmentNotSupported, and no timer or temperature reading is started.
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.PowerCellPelnoTro || DeviceManager.Instance.CurrentDevice.Platform == Platforms.PowerCellKern || DeviceManager.Instance.CurrentDevice.Platform == Platforms.HBnHBfhPowerCell || DeviceManager.Instance.CurrentDevice.Platform == Platforms.HCBpHCCnHCNPowerCell)
                {
                    Result.Data = calibrationResult;
                    Result.State = ActivityEventState.Unsuccessful;
                    Result.Error = DevicePackageError.InternalAdjustmentNotSupported;

                    Update();
                    return false;
                }


                // Set state for Calibration Result before start internal adjusment command
                Result.State = ActivityEventState.Ready;
                calibrationResult.Prompt = "Internal";

                calibrationResult.AdjustmentWeightIsEditable = false;
                Result.Data = calibrationResult;

                Update();

                // Start initial delay to standardize time for ISTAT and setcellvalue to have a stable temperature
                InitializeBalanceDisplayCheckTimer();

                // If the display is not ready yet, this starts the timer. The timer's Elapsed
                // handler calls this method again until it succeeds.
                GetStartTimeAndTemperature();
            }

            return true;
        }

        /// <summary>
        /// Every device reply stamps EndTime first, so EndTime always holds the time of the latest
        /// reply, even for failures.
        /// </summary>
        protected override void OnExecuteCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            CommandResult result = (CommandResult)e.Result.Data;
            calibrationResult.EndTime = DateTime.Now;

            // A raw reply of "C3 I" is reported as a wrong password. Any other unsuccessful reply
            // becomes InternalAdjustmentFailed. The event is marked handled only on this path.
            if (result.Status == ResponseStatus.Unsuccessful)
            {
                // China: No Error Code @ Adjustment
                if (result.RawData == "C3 I")
                    Result.Error = DevicePackageError.AuthenticationErrorWrongPassword;
                else
                    Result.Error = DevicePackageError.InternalAdjustmentFailed;
                Update(ActivityEventState.Unsuccessful);
                e.Handled = true;
                return;
            }
            else if (result.Status == ResponseStatus.Busy || result.Status == ResponseStatus.ParameterError)
            {
                // Outside service mode, some Busy or ParameterError replies are terminal. "ES"
                // from a master type starting with "HB" maps to InternationalBalanceTest. "C3 L",
                // or "ES" from other types, maps to the overload error. Any other text falls
                // through to the checks below.
                if (!DeviceManager.Instance.ServiceModeStatus)
                {
                    // Adjustment busy: HBU balances report "ES" when the adjustment is started again
                    string adjType = DeviceManager.Instance.CurrentDevice.MasterDeviceType;
                    if (adjType.StartsWith("HB") && result.RawData == "ES")
                    {
                        Result.Error = DevicePackageError.InternationalBalanceTest;
                        Update(ActivityEventState.Unsuccessful);
                        return;
                    }
                    else if (result.RawData == "C3 L" || result.RawData == "ES")
                    {
                        Result.Error = DevicePackageError.InternalAdjustmentNotSupportedOverload;
                        Update(ActivityEventState.Unsuccessful);
                        return;
                    }
                }
            }

            // Items[2] carries the authentication code. Codes other than "0", "1" or "2" leave the
            // state Unsuccessful without calling Update.
            if (result.Status == ResponseStatus.Authentication)
            {
                Result.State = ActivityEventState.Unsuccessful;

                // At error C0 = masterpassword error, C1 = service password error, C2 = security locked
                switch (result.Items[2].Item)
                {
                    case "0":
                        calibrationResult.State = (int)AdjustmentState.MasterPasswordError;
                        Result.Error = DevicePackageError.AuthenticationErrorWrongPassword;
                        Update();
                        break;
                    case "1":
                        calibrationResult.State = (int)AdjustmentState.ServicePasswordError;
                        Result.Error = DevicePackageError.ServicePasswordNotEnabled;
                        Update();
                        break;
                    case "2":
                        Result.Error = DevicePackageError.InternalAdjustmentNotSupportedOverload;
                        Update();
                        break;
                }
            }
            else if (result.Status == ResponseStatus.Invalid)
            {
                calibrationResult.State = (int)AdjustmentState.Done;
                calibrationResult.Prompt = string.Empty;
                Result.State = ActivityEventState.Successful;
                Update();
            }
            else
            {
                // Busy is set before the branches below. Only the Busy status overrides it, with
                // Unsuccessful.
                Result.State = ActivityEventState.Busy;
                if (result.Status == ResponseStatus.Error || result.Status == ResponseStatus.Completed)
                {
                    // In service mode, Items[2] is the device's progress code, 0 to 4. For
                    // example, "3" becomes Waiting. Other numbers leave the previous state
                    // unchanged.
                    if (DeviceManager.Instance.ServiceModeStatus)
                    {
                        if (result.Items[2].Status == DataItemState.Defined)
                        {
                            int state = int.Parse(result.Items[2].Item);
                            switch (state)
                            {
                                case 0:
                                    calibrationResult.State = (int)AdjustmentState.Idle;
                                    break;
                                case 1:
                                    calibrationResult.State = (int)AdjustmentState.Motorizing;
                                    break;
                                case 2:
                                    calibrationResult.State = (int)AdjustmentState.Measure;
                                    break;
                                case 3:
                                    calibrationResult.State = (int)AdjustmentState.Waiting;
                                    break;
                                case 4:
                                    calibrationResult.State = (int)AdjustmentState.Heating;
                                    break;
                            }

                            // A 7-item reply carries its prompt in Items[6]; any other length uses
                            // Items[3]. Quote characters are stripped, so "\"text\"" becomes text.
                            if (result.Items.Count == 7)
                                calibrationResult.Prompt = result.Items[6].Item;
                            else
                                calibrationResult.Prompt = result.Items[3].Item;
                            // Remove any " from the prompt
                            calibrationResult.Prompt = calibrationResult.Prompt.Replace("\"", string.Empty);

                        }
                        // Adjustment _timeout, Calibration_Timeout, ERROR C4 { 208 }
                        else
                            calibrationResult.State = (int)AdjustmentState.Error;


                        // Every service-mode Error or Completed reply publishes progress first.
                        // Completed then also sends a Finished update.
                        Update();

                        if (result.Status == ResponseStatus.Completed)
                        {
                            Update(ActivityEventState.Finished);
                        }
                    }
                    else
                    {
                        // Outside service mode, both Error and Completed are reported as the Error
                        // state with no prompt.
                        int state = (int)AdjustmentState.Error;

                        calibrationResult.State = state;
                        calibrationResult.Prompt = string.Empty;
                        Update();
                    }
                }
                else
                {
                    if (result.Status == ResponseStatus.Busy)
                    {
                        Result.Error = DevicePackageError.AdjustmentBusy;
                        Result.State = ActivityEventState.Unsuccessful;
                        Update();
                    }
                }
            }
        }

        /// <summary>
        /// Calls base first, then sends exactly one command. adjType is the XS value as text, or
        /// empty when it is null. Service mode: on the two DaVinci platforms, "WP." sends IP(1);
        /// "WF." or "DV." sends EX(1); "WC." sends IC(1); anything else sends IV with no arguments.
        /// Normal mode on DaVinci: "WP." sends ER(1), "WF." or "WC." sends EQ(1), otherwise EP.
        /// Every other platform sends EP.
        /// </summary>
        protected override bool OnContinueAfterTryingXD11()
        {
            base.OnContinueAfterTryingXD11();
            string adjType = (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.XS).Data ?? string.Empty).ToString();

            if (DeviceManager.Instance.ServiceModeStatus)
            {
                adjustmentStarted = true;
                // V1.34 Use internal adjustment command with parameter 1 for INText
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.InternalDavinciPrecision || DeviceManager.Instance.CurrentDevice.Platform == Platforms.InternalDavinciAnalytical)
                {
                    if (adjType.StartsWith("WP."))
                        return ExecuteCommand(CommandID.IP, new CommandArgs(1, null));
                }

                // XF/XC only works with a parameter of 1: EX comamnd
                if (adjType.StartsWith("WF."))
                    return ExecuteCommand(CommandID.EX, new CommandArgs(1, null));
                else if (adjType.StartsWith("WC."))
                    return ExecuteCommand(CommandID.IC, new CommandArgs(1, null));
                else if (adjType.StartsWith("DV."))
                    return ExecuteCommand(CommandID.EX, new CommandArgs(1, null));

                return ExecuteCommand(CommandID.IV, null);
            }
            else
            {
                // In Exit service mode
                adjustmentStarted = true;
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.InternalDavinciPrecision || DeviceManager.Instance.CurrentDevice.Platform == Platforms.InternalDavinciAnalytical)
                {
                    if (adjType.StartsWith("WP."))
                        return ExecuteCommand(CommandID.ER, new CommandArgs(1));
                    else if (adjType.StartsWith("WF.") || adjType.StartsWith("WC."))
                        return ExecuteCommand(CommandID.EQ, new CommandArgs(1));
                    else
                        return ExecuteCommand(CommandID.EP, null);
                }

                // Verified for everything else than INT DaVinci
                return ExecuteCommand(CommandID.EP, null);
            }
        }

        /// <summary>
        /// Use this function if you need to do some cleanup after this command has ended
        /// </summary>
        public override void End()
        {
            // Stopping the timer first keeps a pending tick from calling
            // GetStartTimeAndTemperature after teardown.
            EndBalanceDisplayCheckTimer();

            base.End();
        }

        /// <summary>
        /// Resets the retry count on every call but creates the timer only once. AutoReset false
        /// means each Start produces a single Elapsed. The timer stays stopped until
        /// IsBalanceDisplayReady starts it.
        /// </summary>
        private void InitializeBalanceDisplayCheckTimer()
        {
            waitForBalanceDisplayCounter = 0;
            if (BalanceDisplayCheckTimer == null)
            {
                BalanceDisplayCheckTimer = new System.Timers.Timer();
                BalanceDisplayCheckTimer.AutoReset = false;
                BalanceDisplayCheckTimer.Interval = 500;
                BalanceDisplayCheckTimer.Elapsed += BalanceDisplayCheckTimer_Elapsed;
                BalanceDisplayCheckTimer.Stop();
            }
        }

        /// <summary>
        /// Unsubscribing and clearing the field lets the Elapsed handler detect teardown through
        /// its null check.
        /// </summary>
        private void EndBalanceDisplayCheckTimer()
        {
            if (BalanceDisplayCheckTimer != null)
            {
                BalanceDisplayCheckTimer.Stop();
                BalanceDisplayCheckTimer.Elapsed -= BalanceDisplayCheckTimer_Elapsed;
                BalanceDisplayCheckTimer = null;
            }
        }

        /// <summary>
        /// Reads the field once into a local, so End clearing it during the handler cannot cause a
        /// null dereference.
        /// </summary>
        private void BalanceDisplayCheckTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            System.Timers.Timer timer = BalanceDisplayCheckTimer;
            if (timer == null)
                return;
            timer.Stop();
            GetStartTimeAndTemperature();
        }

        /// <summary>
        /// Records the start time and the initial cell temperature only once, replacing the
        /// StartTime set in Execute. It sets Result.Initialized on every ready call, which makes
        /// later Execute calls skip setup.
        /// </summary>
        private void GetStartTimeAndTemperature()
        {
            // Wait some time to make sure our balance display is up and running.
            if (!IsBalanceDisplayReady())
            {
                return;
            }
            if(!startTimeRecorded)
            {
                calibrationResult.StartTime = DateTime.Now;
                GetCellTemperature(true);
                startTimeRecorded = true;
            }
            Result.Initialized = true;
        }

        /// <summary>
        /// Non-OEM devices are ready at once. An OEM device counts as not ready while its display
        /// is missing or has no successful reply. Each miss increments the counter and restarts the
        /// timer. If the display never replies, calls 1 to 10 return false and the 11th returns
        /// true, so the adjustment proceeds anyway.
        /// </summary>
        private bool IsBalanceDisplayReady() 
        {
            if (DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice())
            {
                if (waitForBalanceDisplayCounter < 10 && (LarsApplication.Instance.BalanceDisplay == null || LarsApplication.Instance.BalanceDisplay.SuccessfullyReceivedReply == false))
                {
                    waitForBalanceDisplayCounter++;
                    System.Timers.Timer timer = BalanceDisplayCheckTimer;
                    if (timer != null)
                        timer.Start();
                    return false;
                }
            }
            return true;
        }

    }
}
