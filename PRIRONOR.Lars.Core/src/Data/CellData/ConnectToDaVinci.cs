/*
 * Reopens a device's service session by polling over the shared device interface. Execute
 * subscribes to incoming strings and starts a repeating timer but sends nothing itself. Each tick
 * either reopens the link or sends XM1070, and replies move State from the request step to the
 * authentication step. Finish is the one place that reports: it marks State Finished, stops the
 * timer and detaches the reply handler, while End later deletes the timer.
 */
using System;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using Timeout = PRIRONOR.DevicePackage.Kernel.Timeout;

namespace PRIRONOR.Lars.Core.Data.CellData
{
    /// <summary>
    /// Opens the service session of a DaVinci device again, e.g. after it restarted: asks XM1070
    /// until the device answers, answers its challenge, and reports CompleteUpdating, or Error
    /// when the device does not come back or refuses the session.
    /// </summary>
    public class ConnectToDaVinci : Activity
    {
        private const int RetryInterval = 1000;
        /// <summary>
        /// Checked after the increment, so ticks 1 to 40 reopen the link or send the request, and
        /// tick 41 fails with Err_Timeout.
        /// </summary>
        private const int MaxTries = 40;

        private ICommunicationsInterface myInterface;
        private Timeout timeout;
        private int tries;

        public ConnectToDaVinciState State { get; private set; }

        public override bool Execute(params object[] args)
        {
            myInterface = DeviceManager.Instance.Interface;
            myInterface.StringReceived += StringReceivedHandler;
            timeout = Timeout.CreateTimeout(RetryInterval);
            timeout.TimeoutHandler += TimeoutHandler;
            tries = 0;
            State = ConnectToDaVinciState.RequestServiceSessionConnection;
            // The first XM1070 goes out on the first timer tick, not here.
            timeout.StartTimeout();
            return true;
        }

        public override void End()
        {
            if (myInterface != null)
            {
                myInterface.StringReceived -= StringReceivedHandler;
            }
            if (timeout != null)
            {
                timeout.DeleteTimeout();
                timeout = null;
            }
            base.End();
        }

        private void TimeoutHandler(object sender, TimeoutEventArgs e)
        {
            // A tick that was already queued when Finish ran returns here instead of sending
            // again.
            if (State == ConnectToDaVinciState.Finished)
            {
                return;
            }
            // Ticks spent reopening a disconnected link count toward the limit too.
            if (++tries > MaxTries)
            {
                Finish(DevicePackageError.Err_Timeout);
                return;
            }
            // The device may still be restarting: the link is opened again and the request repeated.
            if (!myInterface.Connected)
            {
                myInterface.OpenSerialPortConnectionSilently();
                return;
            }
            // Resetting the state means an authentication that got no answer before this tick is
            // started over with a fresh challenge request.
            State = ConnectToDaVinciState.RequestServiceSessionConnection;
            myInterface.Send("XM1070");
        }

        private void StringReceivedHandler(object sender, StringReceivedEventArgs e)
        {
            string reply = e.ReceivedString.Trim();
            switch (State)
            {
                case ConnectToDaVinciState.RequestServiceSessionConnection:
                    if (reply == "ES")
                    {
                        // No service session control on this device: nothing to open.
                        Finish(DevicePackageError.Err_None);
                    }
                    else if (reply.StartsWith("XM1070 A "))
                    {
                        // The challenge is the text after "XM1070 A " with its quotes removed; an
                        // empty ReplyCode means no answer could be formed from it.
                        string replyCode = new AuthenticationToken(reply.Substring("XM1070 A ".Length).Trim('"')).ReplyCode;
                        if (replyCode == String.Empty)
                        {
                            Finish(DevicePackageError.Err_CannotExecute);
                            return;
                        }
                        State = ConnectToDaVinciState.SendServiceSessionAuthentication;
                        myInterface.Send(String.Format("XM1070 \"{0}\"", replyCode));
                    }
                    else if (reply.StartsWith("XM1070"))
                    {
                        // The session is already open.
                        Finish(DevicePackageError.Err_None);
                    }
                    break;
                case ConnectToDaVinciState.SendServiceSessionAuthentication:
                    // Any XM1070 reply not starting with "XM1070 A" is a refusal; replies starting
                    // with neither XM1070 nor E are ignored and the ticks continue.
                    if (reply.StartsWith("XM1070"))
                    {
                        Finish(reply.StartsWith("XM1070 A") ? DevicePackageError.Err_None : DevicePackageError.Err_CannotExecute);
                    }
                    else if (reply.StartsWith("E"))
                    {
                        Finish(DevicePackageError.Err_CannotExecute);
                    }
                    break;
            }
        }

        private void Finish(DevicePackageError error)
        {
            // State is set first so that later ticks and replies are ignored; the timer is only
            // stopped here and stays allocated until End deletes it.
            State = ConnectToDaVinciState.Finished;
            timeout.StopTimeOut();
            myInterface.StringReceived -= StringReceivedHandler;
            Result.Error = error;
            Result.Success = error == DevicePackageError.Err_None;
            Update(Result.Success ? ActivityEventState.CompleteUpdating : ActivityEventState.Error);
        }
    }
}
