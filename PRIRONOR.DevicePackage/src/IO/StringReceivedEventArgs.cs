using System;

namespace PRIRONOR.DevicePackage.IO
{
    public class StringReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the received string.
        /// </summary>
        /// <value>The received string.</value>
        public string ReceivedString { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="StringReceivedEventArgs"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public StringReceivedEventArgs(string value)
        {
            // Stores the received text as passed, without trimming or removing a terminator.
            ReceivedString = value;
        }
    }
}
