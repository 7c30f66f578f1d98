using System;

namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Class to be used when dispatching activity events to subscribers. 
    /// </summary>
    public class ActivityEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>ActivityEventState.</value>
        public ActivityEventState Status { get; set; }
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>The result.</value>
        public object Result { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityEventArgs"/> class.
        /// </summary>
        /// <param name="done">The done.</param>
        /// <param name="result">The result.</param>
        public ActivityEventArgs(ActivityEventState done, object result)
        {
            // The parameter named done supplies the state, which can be any ActivityEventState,
            // not only Done.
            Status = done;
            Result = result;
        }
    }
}
