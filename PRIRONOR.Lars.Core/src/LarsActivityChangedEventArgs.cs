using System;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// LarsActivityChangedEventArgs contains information about an LARS activity that has been started or completed.
    /// </summary>
    public class LarsActivityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Activity, which is an activity object, that was started or completed.
        /// </summary>
        public Activity Activity
        {
            get;
            set;
        }

        /// <summary>
        /// ActivityStarted, which is a Boolean that indicates whether an LARS activity started or stopped.
        /// True if the activity started; false if it stopped.
        /// </summary>
        public bool ActivityStarted
        {
            get;
            set;
        }

        /// <summary>
        /// started is true when the activity has begun and false when it has stopped.
        /// </summary>
        public LarsActivityChangedEventArgs(Activity activity, bool started)
        {
            Activity = activity;
            ActivityStarted = started;
        }
    }
}
