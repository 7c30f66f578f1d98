/*
 * Runs one process-wide driver, created lazily under a lock, that fans out two kinds of events to
 * clients. A thread-pool timer started at creation raises UpdateEvent every UpdateRate
 * milliseconds, with a null sender and null arguments, unless Stopped is set. Strings received
 * from a communications interface are forwarded to EventDriverEvent under the same lock, so these
 * dispatches never overlap with each other or with creation.
 */
using System;
using System.Threading;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.IO;
using Timeout = PRIRONOR.DevicePackage.Kernel.Timeout;

namespace PRIRONOR.DevicePackage.Events
{
    public class EventDriver
    {
        public int UpdateRate
        {
            get;
            set;
        }

        private EventDriver()
        {
            waitHandle = new AutoResetEvent(false);
            starter = new AutoResetEvent(false);
            stopper = new AutoResetEvent(false);
        }

        static object syncLock = new object();
        private static EventDriver instance;
        private Timer timer;
        private AutoResetEvent waitHandle;
        private AutoResetEvent stopper;
        private AutoResetEvent starter;
        private Timeout timeout;

        private static void Initialize()
        {
            Instance.UpdateRate = 10;
            // The timer reads UpdateRate only here; with a due time of 0 the first tick comes at
            // once, and setting UpdateRate later does not change the period.
            Instance.timer = new Timer(new TimerCallback(Instance.OnTimer), null, 0, Instance.UpdateRate);
        }
        public Boolean Stopped
        {
            get;
            set;
        }
        /// <summary>
        /// Stopped only silences the handlers while the timer keeps ticking. Copying the event to a
        /// local first means a handler removed on another thread cannot leave a null to be called.
        /// </summary>
        private void OnTimer(object stateInfo)
        {
            if (Stopped)
            {
                return;
            }
            EventHandler handler = UpdateEvent;
            if (handler != null)
            {
                handler(null, null);
            }
        }
        public void AttachToUpdater(IEventDriverClient target)
        {
            Instance.UpdateEvent += target.UpdateEvent;
        }
        public void AttachToDispatcher(IEventDriverClient target)
        {
            Instance.EventDriverEvent += target.DispatchEvent;
        }

        public void Detach(IEventDriverClient target)
        {
            Instance.UpdateEvent -= target.UpdateEvent;
            Instance.EventDriverEvent -= target.DispatchEvent;
        }

        public static EventDriver Instance
        {
            get
            {
                lock (syncLock)
                {
                    if (instance == null)
                    {
                        // instance is assigned before Initialize runs, and the lock is re-entrant
                        // on the same thread, so Initialize reading Instance gets this object
                        // rather than creating another.
                        instance = new EventDriver();
                        Initialize();
                    }
                    return instance;
                }
            }
        }
        public event EventHandler EventDriverEvent;

        public void OnStringReceived(object sender, StringReceivedEventArgs e)
        {
            lock (syncLock)
            {
                EventHandler handler = EventDriverEvent;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
        }
        public void SetInterface(ICommunicationsInterface comm)
        {
            // Removing before adding keeps a single subscription even when the same interface is
            // passed more than once.
            comm.StringReceived -= OnStringReceived;
            comm.StringReceived += OnStringReceived;
        }
        // UpdateEvent constantly triggered.
        public event EventHandler UpdateEvent;
        public void Start()
        {
            starter.Set();
        }

        public void Stop()
        {
            stopper.Set();
        }

        public void CreateTimeout(long timeoutMilliseconds)
        {
            timeout = new Timeout();
            timeout.TimeOutInMilliseconds = timeoutMilliseconds;
        }
    }
}
