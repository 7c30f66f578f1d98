using System;
using System.IO.Ports;

namespace PRIRONOR.DevicePackage.IO
{
    /// <summary>
    /// Class describing the physical interface connection
    /// </summary>
    public class SerialInterfaceParams : InterfaceParams
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SerialInterfaceParams()
        {
            // Defaults are 9600 baud, 8 data bits, one stop bit, no parity, XOn/XOff handshake and
            // a CRLF terminator. PortName is the first port the system reports, or null when no
            // serial port exists, so check it before opening.
            this.Mode = InterfaceParamsMode.Unknown;
            this.BaudRate = 9600;
            this.DataBits = 8;
            this.HandShake = Handshake.XOnXOff;
            string[] ports = SerialPort.GetPortNames();
            if( ports.Length > 0 )
                this.PortName = ports[0];
            else
                this.PortName = null; 
            this.StopBits = StopBits.One;
            this.Parity = Parity.None;
            this.LineTerminator = "\r\n";
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="src">The source to copy</param>
        public SerialInterfaceParams(SerialInterfaceParams src)
        {
            // Copies every setting, Mode, LineTerminator and DtrEnable included.
            this.Mode = src.Mode;
            this.BaudRate = src.BaudRate;
            this.DataBits = src.DataBits;
            this.DtrEnable = src.DtrEnable;
            this.HandShake = src.HandShake;
            this.PortName = src.PortName;
            this.StopBits = src.StopBits;
            this.Parity = src.Parity;
            this.LineTerminator = src.LineTerminator;
            this.EthernetIPAddress = src.EthernetIPAddress;
            this.EthernetPort = src.EthernetPort;
            this.EthernetSourceIP = src.EthernetSourceIP;
            this.EthernetEndOfLine = src.EthernetEndOfLine;
            this.SerialInterfaceMode = src.SerialInterfaceMode;
        }

        /// <summary>
        /// Baud rate of serial connection
        /// </summary>
        public Int32 BaudRate { get; set; }

        /// <summary>
        /// Data bits of serial connection, usually 7 or 8
        /// </summary>
        public Int32 DataBits { get; set; }

        /// <summary>
        /// Hand shake of serial connection
        /// </summary>
        public Handshake HandShake { get; set; }

        /// <summary>
        /// Port name of serial connection.  Needs to be used by SerialInterface.Open( SerialInterfaceParams )
        /// </summary>
        public string PortName { get; set; }

        /// <summary>
        /// Stop bits of serial connection.
        /// </summary>
        public StopBits StopBits { get; set; }

        /// <summary>
        /// Parity of serial connection
        /// </summary>
        public Parity Parity { get; set; }

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        public InterfaceParamsMode Mode { get; set; }

        public bool DtrEnable { get; set; }

        public string LineTerminator { get; set; }

        public override void Copy(InterfaceParams source)
        {
            // A source of another InterfaceParams type leaves this instance unchanged. Unlike the
            // copy constructor, Mode and LineTerminator keep their current values.
            SerialInterfaceParams sip = source as SerialInterfaceParams;
            if (sip != null)
            {
                BaudRate = sip.BaudRate;
                DataBits = sip.DataBits;
                DtrEnable = sip.DtrEnable;
                HandShake = sip.HandShake;
                Parity = sip.Parity;
                StopBits = sip.StopBits;
                PortName = sip.PortName;
                EthernetIPAddress = sip.EthernetIPAddress;
                EthernetPort = sip.EthernetPort;
                EthernetSourceIP = sip.EthernetSourceIP;
                EthernetEndOfLine = sip.EthernetEndOfLine;
                SerialInterfaceMode = sip.SerialInterfaceMode;
            }
        }
        public string EthernetIPAddress { get; set; }
        public Int32 EthernetPort { get; set; }
        public string EthernetSourceIP { get; set; }
        public string EthernetEndOfLine { get; set; }

        public SerialInterfaceMode SerialInterfaceMode { get; set; }
    }
}
