using System;
using System.Collections.Generic;
using System.IO.Ports;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using Timeout = PRIRONOR.DevicePackage.Kernel.Timeout;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Looks for devices on the configured Ethernet link and
    /// reports each one that answers I2 with an Updated notice (Data: its name; the active
    /// params name its port). Execute(port) then takes the chosen port and reports Finished.
    /// </summary>
    public class IdentifyMultipleDevices : Activity
    {
        private const int ReplyTimeout = 1000;

        private readonly Queue<string> ports = new Queue<string>();
        private ICommunicationsInterface myInterface;
        private SerialInterfaceParams activeParams;
        private Timeout timeout;

        public override bool Execute(params object[] args)
        {
            activeParams = InterfaceParamsManager.Instance.ActiveParams;
            if (args.Length > 0)
            {
                // The chosen device: its port becomes the active one.
                Stop();
                activeParams.PortName = (string)args[0];
                InterfaceParamsManager.Instance.ActiveParams = activeParams;
                Update(ActivityEventState.Finished);
                return true;
            }
            myInterface = DeviceManager.Instance.Interface;
            // The connect wizard starts this for an Ethernet link only; as IdentifyDevice does,
            // the link is put in Ethernet mode first (the program configures it for serial).
            activeParams.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
            ports.Enqueue(activeParams.PortName);
            myInterface.StringReceived += StringReceivedHandler;
            timeout = Timeout.CreateTimeout(ReplyTimeout);
            timeout.TimeoutHandler += TimeoutHandler;
            TryNextPort();
            return true;
        }

        public override void End()
        {
            Stop();
            base.End();
        }

        private void Stop()
        {
            ports.Clear();
            if (myInterface != null)
                myInterface.StringReceived -= StringReceivedHandler;
            if (timeout != null)
            {
                timeout.DeleteTimeout();
                timeout = null;
            }
        }

        private void TryNextPort()
        {
            // A device chosen meanwhile (Stop, on the UI thread) ends the search: its link is left alone.
            Timeout current = timeout;
            if (current == null)
                return;
            if (myInterface.Connected)
                myInterface.CloseConnection();
            if (ports.Count == 0)
            {
                current.StopTimeOut();
                return;
            }
            activeParams.PortName = ports.Dequeue();
            myInterface.ConfigureInterface(activeParams);
            bool opened;
            try
            {
                opened = myInterface.OpenConnection();
            }
            catch
            {
                opened = false;
            }
            current.StartTimeout();
            if (opened)
                myInterface.Send("I2");
        }

        private void TimeoutHandler(object sender, TimeoutEventArgs e)
        {
            TryNextPort();
        }

        private void StringReceivedHandler(object sender, StringReceivedEventArgs e)
        {
            // I2 A "<type> <capacity> <unit>"
            string reply = e.ReceivedString.Trim();
            if (!reply.StartsWith("I2 A"))
                return;
            Result.Data = reply.Substring("I2 A".Length).Trim().Trim('"');
            Update(ActivityEventState.Updated);
            TryNextPort();
        }
    }
}
