using System;
using System.Text.RegularExpressions;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using Timeout = PRIRONOR.DevicePackage.Kernel.Timeout;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// The live balance display. It polls the current device for what its display shows (XD11, or
    /// SI where the device answers XD11 with ES) and reports each reading as BalanceDisplayData
    /// through Updated.
    /// </summary>
    public class BalanceDisplayActivity : Activity
    {
        private const int PollInterval = 200;
        // Ticks without a reply after which the poll is sent again.
        private const int ReplyTicks = 10;
        // Splits on whitespace outside double quotes, as the XD11 fields are quoted.
        private static readonly Regex FieldDelimiter = new Regex(@"\s+(?!([^""]*""[^""]*"")*[^""]*""[^""]*$)");
        private static readonly char[] Trimmed = { ' ', '\"' };

        private readonly BalanceDisplayData displayData = new BalanceDisplayData();
        private ICommunicationsInterface myInterface;
        private Timeout timeout;
        private string pollCommand = "XD11";
        private int ticksWaiting = -1;

        public bool IsRunning { get; private set; }

        public bool SuccessfullyReceivedReply { get; private set; }

        public BalanceDisplayActivity()
        {
            Result.Data = displayData;
        }

        /// <summary>
        /// Starts the polling. ExecuteAfterProcess lets the pending reply arrive but sends no
        /// further poll; SuspendProcess and StopDisplay stop at once.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            DevicePackageFunction function = args.Length > 0 ? (DevicePackageFunction)args[0] : DevicePackageFunction.Function_Start;
            switch (function)
            {
                case DevicePackageFunction.ExecuteAfterProcess:
                    IsRunning = false;
                    return true;
                case DevicePackageFunction.SuspendProcess:
                case DevicePackageFunction.StopDisplay:
                    Stop();
                    return true;
                default:
                    return StartBalanceDisplayAfterInterrupt();
            }
        }

        /// <summary>
        /// (Re)starts the polling, e.g. after a service that suspended the display has ended.
        /// </summary>
        public bool StartBalanceDisplayAfterInterrupt()
        {
            Stop();
            myInterface = DeviceContext != null ? DeviceContext.Interface : DeviceManager.Instance.Interface;
            if (myInterface == null || !myInterface.Connected)
            {
                Result.Error = DevicePackageError.Err_InterfaceClosed;
                Update(ActivityEventState.Error);
                return false;
            }
            myInterface.StringReceived += StringReceivedHandler;
            if (timeout == null)
            {
                timeout = Timeout.CreateTimeout(PollInterval);
                timeout.TimeoutHandler += OnTimeoutEventHandler;
            }
            IsRunning = true;
            ticksWaiting = -1;
            timeout.StartTimeout();
            Poll();
            return true;
        }

        /// <summary>
        /// The service that suspended the display has ended: the display stops with it.
        /// </summary>
        public void CurrentService_Terminated(object sender, TerminatedEventArgs e)
        {
            Stop();
        }

        public override void End()
        {
            Stop();
            if (timeout != null)
            {
                timeout.DeleteTimeout();
                timeout = null;
            }
            base.End();
        }

        private void Stop()
        {
            IsRunning = false;
            if (timeout != null)
                timeout.StopTimeOut();
            if (myInterface != null)
                myInterface.StringReceived -= StringReceivedHandler;
        }

        private void Poll()
        {
            ticksWaiting = 0;
            myInterface.Send(pollCommand, true, false);
        }

        private void OnTimeoutEventHandler(object sender, TimeoutEventArgs e)
        {
            if (!IsRunning || !myInterface.Connected)
                return;
            if (ticksWaiting < 0 || ++ticksWaiting > ReplyTicks)
                Poll();
        }

        private void StringReceivedHandler(object sender, StringReceivedEventArgs e)
        {
            string reply = e.ReceivedString.Trim();
            if (reply == "ES" && pollCommand == "XD11")
            {
                // The device has no XD11: its weight is shown instead.
                pollCommand = "SI";
                ticksWaiting = -1;
                return;
            }
            string[] fields = FieldDelimiter.Split(reply);
            if (reply.StartsWith("XD11") && fields.Length > 5)
                ReadDisplay(fields);
            else if ((reply.StartsWith("S ") || reply.StartsWith("SI ")) && fields.Length > 1)
                ReadWeight(fields);
            else
                return;

            ticksWaiting = -1;
            SuccessfullyReceivedReply = true;
            Update(ActivityEventState.Busy);
        }

        // XD11 "status" "mode" "weight state" "display" "unit" ... "info"
        private void ReadDisplay(string[] fields)
        {
            string weightState = fields[3].Trim(Trimmed);
            displayData.MainDisplay = fields[4].Trim(Trimmed);
            displayData.Unit = fields[5].Trim(Trimmed);
            displayData.WeightInfo = fields.Length > 7 ? fields[7].Trim(Trimmed) : string.Empty;
            displayData.WeightState = weightState == "D" ? "O" : string.Empty;
            if (weightState == "+" || weightState == "-" || weightState == "I")
            {
                displayData.MainDisplay = weightState == "+" ? "Overload" : weightState == "-" ? "Underload" : "-------";
                displayData.Unit = string.Empty;
                displayData.WeightInfo = string.Empty;
            }
        }

        // S S|D value unit, S +, S -, S I
        private void ReadWeight(string[] fields)
        {
            string weightState = fields[1];
            displayData.WeightInfo = string.Empty;
            displayData.WeightState = weightState == "D" ? "O" : string.Empty;
            if ((weightState == "S" || weightState == "D") && fields.Length > 3)
            {
                displayData.MainDisplay = fields[2];
                displayData.Unit = fields[3];
            }
            else
            {
                displayData.MainDisplay = weightState == "+" ? "Overload" : weightState == "-" ? "Underload" : "-------";
                displayData.Unit = string.Empty;
            }
        }
    }
}
