using System;

namespace PRIRONOR.DevicePackage.Devices
{
    public class InterfaceConnectionStateChangedArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="InterfaceConnectionStateChangedArgs"/> is connected.
        /// </summary>
        /// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
        public bool Connected { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="InterfaceConnectionStateChangedArgs"/> class.
        /// </summary>
        /// <param name="connected">if set to <c>true</c> [connected].</param>
        public InterfaceConnectionStateChangedArgs(bool connected)
        {
            // Carries the new connection state; false means the interface is now disconnected.
            Connected = connected;
        }
    }
}
