using System;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// A class containing a technician's comment.
    /// </summary>
    public class TechnicianComment
    {
        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the service date.
        /// </summary>
        /// <value>The service date.</value>
        public DateTime DateEntered { get; set; }

        public TechnicianComment()
        {
            // New comments default to today's date without a time of day; callers may overwrite
            // it.
            DateEntered = DateTime.Today;
        }
    }
}
