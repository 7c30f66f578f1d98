using System;
using System.Threading;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data.Godot;
using PRIRONOR.Lars.Core.Tests;
using Xunit;

namespace LARSII.Tests.LarsIIHome
{
    /// <summary>
    /// A simulated balance connected as Home > Connect does it, and a way to run the services its
    /// screens start step by step, waiting on the program's service notifications.
    /// </summary>
    internal sealed class DeviceSession : IDisposable
    {
        private readonly Control context = new Control();
        private readonly AutoResetEvent notified = new AutoResetEvent(false);
        private readonly bool ownsDevice;
        private UpdatedEventArgs lastOfActivity;
        private ActivityEventState[] awaited;
        private UpdatedEventArgs reached;

        public SimulatedDevice Device { get; private set; }

        public Activity Activity { get; private set; }

        /// <summary>Answers a notification as the service's screen would, before the session sees it.</summary>
        public Action<object, UpdatedEventArgs> Answer { get; set; }

        /// <summary>Starts a device of the family, connects and loads the tolerances of its model.</summary>
        public DeviceSession(string family)
            : this(new SimulatedDevice(family), false)
        {
            ownsDevice = true;
            GodotTolerances tolerances = new GodotTolerances("XS204DR");
            tolerances.Capacity = 220m;
            tolerances.Resolution = 0.0001m;
            tolerances.RangeType = RangeType.SingleRange;
            tolerances.SensitivityReferenceWeight = 100m;
            tolerances.SensitivityTolerance = 0.002m;
            tolerances.EccentricityReferenceWeight = 100m;
            tolerances.EccentricityTolerance = 0.002m;
            tolerances.EccentricityPlatterShape = PRIRONOR.Lars.Core.Data.Godot.PlatterShape.Round;
            tolerances.RepeatabilityReferenceWeight = 100m;
            tolerances.RepeatabilityTolerance = 0.001m;
            tolerances.RepeatabilityPoints = 3;
            tolerances.LinearityReferenceWeight = 20m;
            tolerances.LinearityTolerance = 0.001m;
            tolerances.LinearityIncrement = 20m;
            tolerances.LinearityMaxCapacity = 50m;
            tolerances.LinearityType = LinearityType.Absolute;
            ToleranceTable.Instance.TriggerUpdate = false;   // tolerances given by hand are not looked up
            ToleranceTable.Instance.SetModelParams(tolerances);
        }

        /// <summary>Connects to the device; with readData its data is read as after Connect.</summary>
        public DeviceSession(SimulatedDevice device, bool readData = true)
        {
            Device = device;
            SerialInterfaceParams p = new SerialInterfaceParams();
            p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
            p.EthernetIPAddress = "127.0.0.1";
            p.EthernetPort = device.Port;
            DeviceManager.Instance.InitInterface(p);
            LarsApplication.Instance.ServiceNotify += Notify;
            IdentifyDevice identify = (IdentifyDevice)Start(LarsServiceId.IDDevice);
            identify.DeviceType = DeviceType.Ethernet;
            identify.TryUserModeSICS = true;
            Assert.Equal(ActivityEventState.Done, Run(() => identify.Execute(), ActivityEventState.Done).Result.State);
            LarsApplication.Instance.EndCurrentService();
            if (readData)
            {
                Assert.Equal(ActivityEventState.Done, RunWithMessageLoop(() => Start(LarsServiceId.GetDeviceInformation).Execute(), ActivityEventState.Done).Result.State);
                LarsApplication.Instance.EndCurrentService();
            }
        }

        /// <summary>Starts a service as its screen does, the one before it ended.</summary>
        public Activity Start(LarsServiceId service)
        {
            LarsApplication.Instance.EndCurrentService();
            Activity = LarsApplication.Instance.StartService(context, service);
            return Activity;
        }

        private bool Notify(object sender, UpdatedEventArgs e)
        {
            if (Answer != null)
            {
                Answer(sender, e);
            }
            if (sender == Activity)
            {
                lastOfActivity = e;
            }
            if (reached == null && awaited != null && Ends(e, awaited))
            {
                reached = e;   // kept: a status poll may notify again before Run looks
            }
            notified.Set();
            return true;
        }

        private static bool Ends(UpdatedEventArgs e, ActivityEventState[] until)
        {
            return e != null && (Array.IndexOf(until, e.Result.State) >= 0
                || e.Result.State == ActivityEventState.Error || e.Result.State == ActivityEventState.Failed);
        }

        /// <summary>Runs a step and waits for one of the states it ends in (or an error).</summary>
        public UpdatedEventArgs Run(Func<bool> step, params ActivityEventState[] until)
        {
            notified.Reset();
            reached = null;
            awaited = until;
            step();
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < deadline)
            {
                UpdatedEventArgs e = reached;
                if (e != null)
                {
                    awaited = null;
                    return e;
                }
                notified.WaitOne(100);
            }
            awaited = null;
            throw new TimeoutException("no " + string.Join("/", until));
        }

        public UpdatedEventArgs RunWithMessageLoop(Func<bool> step, params ActivityEventState[] until)
        {
            return RunWithMessageLoop(step, e => Array.IndexOf(until, e.Result.State) >= 0);
        }

        /// <summary>
        /// Runs a step with the message loop running as in the program (services that do their work
        /// in its idle time need it), until a notification of the service itself is the one awaited (or an error).
        /// </summary>
        public UpdatedEventArgs RunWithMessageLoop(Func<bool> step, Func<UpdatedEventArgs, bool> awaited)
        {
            UpdatedEventArgs found = null;
            DateTime deadline = DateTime.Now.AddSeconds(60);
            lastOfActivity = null;
            step();
            using (ApplicationContext loop = new ApplicationContext())
            using (System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 50 })
            {
                poll.Tick += (sender, e) =>
                {
                    UpdatedEventArgs seen = lastOfActivity;
                    if (seen != null && (awaited(seen) || Ends(seen, new ActivityEventState[0])))
                    {
                        found = seen;
                    }
                    if (found != null || DateTime.Now > deadline)
                    {
                        loop.ExitThread();
                    }
                };
                poll.Start();
                Application.Run(loop);
            }
            if (found == null)
            {
                throw new TimeoutException();
            }
            return found;
        }

        /// <summary>Puts the load on the pan and sends the service the step that takes the next reading.</summary>
        public UpdatedEventArgs Weigh(double grams, object[] step, params ActivityEventState[] until)
        {
            Device.SetLoad(grams);
            return Run(() => Activity.Execute(step), until);
        }

        public void Dispose()
        {
            LarsApplication.Instance.ServiceNotify -= Notify;
            LarsApplication.Instance.EndCurrentService();
            DeviceManager.Instance.ServiceModeStatus = false;
            DeviceManager.Instance.CloseInterface();
            DeviceManager.Instance.Reset();
            ToleranceTable.Instance.Reset();
            if (ownsDevice)
            {
                Device.Dispose();
            }
            context.Dispose();
        }
    }
}
