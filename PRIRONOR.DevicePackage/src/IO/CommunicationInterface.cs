using System;
using System.IO.Ports;

using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.IO
{
    public enum HardwareHandshakeMode
    {
        /// <summary>
        /// No hardware handshake is used
        /// </summary>
        None = 0,

        /// <summary>
        /// Use both ready to send and clear to send
        /// </summary>
        RTS_CTS = 1,

        /// <summary>
        /// Use both data terminal ready and data set ready
        /// </summary>
        DTR_DSR = 2,
    }

    // device interface requires platform specific component
    public enum DeviceType
    {
        /// <summary>
        /// Numeric values are explicit so stored settings keep their meaning. Some types also cover
        /// related links, as the notes on each member show.
        /// </summary>
        Serial = 0,     // includes USB devices with built-in com port driver
        InMotion = 1,   // includes BLE devices
        UVVIS = 2,
        Titration = 3,
        Ethernet = 4,   // includes wifi
        SerialAuto = 5,
        USBDensity = 6,
        USB = 7,        // includes USB devices with built-in com port driver and no port selection on device
        USBAuto = 8,
        /// <summary>
        /// None: no special device type chosen, the default plain serial link.
        /// </summary>
        None = Serial,
        // Names the callers use, numbered on from the members above.
        Galileo = 15,
        // Other spellings the callers use, with the values of the members they name.
        Titrator = Titration,
        UVVis = UVVIS,
        // The Galileo instruments, as the Connect wizard (LARSII GetDataModule) links them and the Galileo
        // service page (LARSII MainForm GalileoTestModule) and its report upload (ServiceReport
        // UploadDeviceReports) name them.
        UVIGalileo = UVVIS,
        TitrationGalileo = Titration,
        DensisGalileo = USBDensity,
        DandRefractometer = USBDensity,
        Density = USBDensity,
    }

    // Serial Port Interface control parameter settings
    public enum SerialInterfaceMode
    {
        SerialPort = 0,
        EthernetPort = 1,
        Port = SerialPort,
        Serial = SerialPort,
        CommunicationInterface = 2,
        // Names the callers use, numbered on from the members above.
        TEN_PORT,
        // The serial port in command and reply mode, which the program sets for a link that is not
        // Ethernet.
        CommandResponse = SerialPort,
    }

    // Serial Port Interface control parameter settings
    public enum InterfaceParamsMode
    {
        /// <summary>
        /// -1 marks a mode that has not been determined yet.
        /// </summary>
        Unknown = -1,
        SerialInterfaceSmartMode = 0,
        SerialInterfaceServiceI = 1,
        SerialInterfaceServiceII = 2,
        SerialInterfaceCustom = 3,
        SerialInterfaceFlash = 4,
        SerialInterfacePrinter = 5,
        SerialInterfacePHMeter = 6,
        SerialInterfaceTGAService = 7,
        SerialInterfaceTGAUser = 8,
        // Names the callers use, numbered on from the members above.
        ModernTimesRS232,
        FlashSI1060,
        Fixed,
        FlashRtsCts,
        IS2402LocalPortService1,
        IS2402LocalPortService2,
        Printer_Optional,
        // Other spellings the callers use, with the values of the members they name.
        Custom = SerialInterfaceCustom,
        Smart = SerialInterfaceSmartMode,
    }

    /// <summary>
    /// Link to a device over serial or network. The Send2 overloads mirror Send, with the same
    /// terminator and trace options.
    /// </summary>
    public interface ICommunicationsInterface
    {
        #region Instance Data
        bool Connected { get; }

        string Name { get; }
        #endregion
        #region Events
        // define the Serial Port events
        event StringReceivedHandler StringReceived;
        event ConnectionCompletedHandler ConnectionCompleted;
        event SendCompletedHandler SendCompleted;
        event EventHandler ConnectionClosed;
        event EventHandler ParametersChanged;
        event HooverDataReceivedHandler HooverDataReceived;
        #endregion Events

        #region Methods
        void CloseConnection();
        bool OpenConnection();
        string ReadData();
        int Send(string stringToSend);
        int Send(string stringToSend, bool withLineTerminator);
        int Send(string stringToSend, bool withLineTerminator, bool trace);
        int Send2(string stringToSend);
        int Send2(string stringToSend, bool withLineTerminator);
        int Send2(string stringToSend, bool withLineTerminator, bool trace);
        #endregion Methods

        // extended interface definitions
        bool OpenConnection(SerialInterfaceParams settings);
        void ConfigureInterface(SerialInterfaceParams param);
        void AddTraceClient(ITrace client);
        void RemoveTraceClient(ITrace client);
        void Flush();
        /// <summary>
        /// Puts a string into the receive queue as if it had come from the device.
        /// </summary>
        void InsertStringIntoReceiveQueue(string receivedString);
        bool WaitForEthernet();
        bool OpenSerialPortConnectionSilently();
        void MonitorHooverReplies(Boolean isHoovering);

    }

    // define the delegates
    public delegate void ConnectionCompletedHandler(object sender, ConnectionCompletedEventArgs e);
    public delegate void StringReceivedHandler(object sender, StringReceivedEventArgs e);
    public delegate void SendCompletedHandler(object sender, SendCompletedEventArgs e);
    public delegate void HooverDataReceivedHandler(object sender, ByteArrayReceivedEventArgs e);

}
