/*
 * Measures elapsed wall-clock time against a millisecond limit, either polled through HasElapsed
 * or watched by shared background timers. CreateTimeout adds each new instance to a static list.
 * Its first call starts one System.Threading.Timer that calls CheckTimeouts every 100 ms to raise
 * TimeoutHandler on elapsed instances. It also starts another timer that, from 150 ms onward,
 * drops instances marked by DeleteTimeout every 100 ms. Every shown access to the list holds the
 * static lockThis. A registered instance does not fire until StartTimeout is called, because
 * HasElapsed returns -1 until then.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace PRIRONOR.DevicePackage.Kernel
{
    public class Timeout
    {
        private long ticksAtTheStart;
        private bool destruct;
        private String name;
        
        private static object lockThis = new object();

        private static List<Timeout> timeoutObjects;
        private static Timer timerToUpdate;
        private static Timer timerToDelete;

        private Timeout(long timeout)
        {
            this.TimeOutInMilliseconds = timeout;
            // -1 in ticksAtTheStart marks a timeout that has not been started or was stopped.
            this.ticksAtTheStart = -1;
        }

        public Timeout()
        {
            // The public constructor does not add the instance to the static list, so only direct
            // HasElapsed calls observe it. With the limit left at -1, the first poll after
            // StartTimeout already reports elapsed, because any difference is greater than -1.
            TimeOutInMilliseconds = -1;
            this.ticksAtTheStart = -1;
        }

        public void StartTimeout()
        {
            this.ticksAtTheStart = DateTime.Now.Ticks;
        }

        public void StartTimeout(long timeoutInMilliseconds)
        {
            this.TimeOutInMilliseconds = timeoutInMilliseconds;
            this.ticksAtTheStart = DateTime.Now.Ticks;
        }

        public void StopTimeOut()
        {
            this.ticksAtTheStart = -1;
        }

        // -1: timeout not started!
        //  0: timeout time yet not elapsed!
        //  1: timeout time elapsed!
        public int HasElapsed()
        {
            if (ticksAtTheStart == -1)
            {
                return -1;
            }

            // Milliseconds since the start, taken from DateTime.Now ticks. With a 500 ms limit, a
            // poll 600 ms after StartTimeout returns 1 and restarts the count, so the next 1 needs
            // more than another 500 ms. Exactly 500 ms still returns 0.
            long ticksDifference = (DateTime.Now.Ticks - this.ticksAtTheStart) / TimeSpan.TicksPerMillisecond;
            if (ticksDifference > TimeOutInMilliseconds)
            {
                // re-start now (auto cycle)
                ticksAtTheStart = DateTime.Now.Ticks;
                return 1;
            }
            
            return 0;
        }

        public long TimeOutInMilliseconds { get; set; }

        public event TimeoutEventHandler TimeoutHandler;

        public static Timeout CreateTimeout(long timeoutInMilliSeconds)
        {
            return CreateTimeout(timeoutInMilliSeconds, String.Empty);
        }

        public static Timeout CreateTimeout(long timeoutInMilliSeconds, String name)
        {
            lock (lockThis)
            {
                Timeout singleton = new Timeout(timeoutInMilliSeconds);
                singleton.name = name;

                if (timeoutObjects == null)
                {
                    timeoutObjects = new List<Timeout>();

                    // The update timer is created once, together with the list, and is given that
                    // list as its state, so CheckTimeouts walks the same static list that later
                    // calls add to.
                    timerToUpdate = new Timer(new TimerCallback(CheckTimeouts), timeoutObjects, 100, 100);
                }
                
                timeoutObjects.Add(singleton);

                if (timerToDelete == null)
                {
                    // Its first run is 50 ms after the update timer's first run; both then repeat
                    // every 100 ms.
                    timerToDelete = new Timer(new TimerCallback(DeleteTimeouts), timeoutObjects, 150, 100);
                }

                return singleton;
            }
        }

        public void DeleteTimeout()
        {
            // Only marks the instance. It stays in the list, and can still fire, until the next
            // DeleteTimeouts run removes it.
            this.destruct = true;
        }

        public static void CheckTimeouts(Object subject)
        {
            lock (lockThis)
            {
                if (subject != null)
                {
                    foreach (Timeout timeout in (List<Timeout>) subject)
                    {
                        if (timeout.HasElapsed() == 1)
                        {
                            if (timeout.TimeoutHandler != null)
                            {
                                // Handlers run on a timer thread while lockThis is held, so a slow
                                // handler delays the remaining checks and the deletion pass.
                                timeout.TimeoutHandler(timeout, new TimeoutEventArgs());
                            }
                        }
                    }
                }
            }
        }

        public static void DeleteTimeouts(Object subject)
        {
            lock (lockThis)
            {
                // Marked items are collected first and removed afterwards, because removing from a
                // List<T> inside its own foreach throws InvalidOperationException.
                List<Timeout> deleteList = new List<Timeout>();

                foreach (Timeout timeout in (List<Timeout>)subject)
                {
                    if (timeout.destruct == true)
                    {
                        deleteList.Add(timeout);
                    }
                }

                foreach (Timeout item in deleteList)
                {
                    ((List<Timeout>)subject).Remove(item);
                }
            }
        }
    }
}
