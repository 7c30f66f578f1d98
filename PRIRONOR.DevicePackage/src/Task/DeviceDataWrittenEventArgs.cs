using System;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Task
{
    public class DeviceDataWrittenEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the data ID.
        /// </summary>
        /// <value>The data ID.</value>
        public DataID DataID { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DeviceDataWrittenEventArgs"/> is success.
        /// </summary>
        /// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
        public bool Success { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDataWrittenEventArgs"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        public DeviceDataWrittenEventArgs(DataID id, bool success)
        {
            // Success tells whether the write of this DataID completed. The ID lets one handler
            // tell several writes apart.
            DataID = id;
            Success = success;
        }
    }
}
