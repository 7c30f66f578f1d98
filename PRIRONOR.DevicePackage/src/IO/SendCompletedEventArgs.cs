using System;

namespace PRIRONOR.DevicePackage.IO
{
    public class SendCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the sent string.
        /// </summary>
        /// <value>The sent string.</value>
        public string SentString { get; set; }
        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        /// <value>The error.</value>
        public int Error { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="SendCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="sentString">The sent string.</param>
        /// <param name="error">The error.</param>
        public SendCompletedEventArgs(string sentString, int error)
        {
            // Error holds the code reported for the send; its meaning is defined by whatever
            // raises the event.
            SentString = sentString;
            Error = error;
        }
    }
}
