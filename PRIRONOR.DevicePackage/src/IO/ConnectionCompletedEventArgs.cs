using System;

namespace PRIRONOR.DevicePackage.IO
{
    /// <summary>
    /// Class ConnectionCompletedEventArgs.
    /// </summary>
    public class ConnectionCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ConnectionCompletedEventArgs" /> is connected.
        /// </summary>
        /// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
        public bool Connected { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="connected">if set to <c>true</c> [connected].</param>
        public ConnectionCompletedEventArgs(bool connected)
        {
            // Carries the outcome of a connection attempt; false means no connection was
            // established.
            Connected = connected;
        }
    }
}
