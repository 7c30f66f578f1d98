using System;

namespace PRIRONOR.DevicePackage.IO
{
    /// <summary>
    /// Raw bytes as they came from the link, while hoover replies are monitored.
    /// </summary>
    public class ByteArrayReceivedEventArgs : EventArgs
    {
        public byte[] ReceivedByteArray { get; set; }

        public ByteArrayReceivedEventArgs(byte[] value)
        {
            ReceivedByteArray = value;
        }
    }
}
