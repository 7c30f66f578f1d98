/*
 * Connects to a device over a serial port or, when SerialInterfaceMode is EthernetPort, over TCP,
 * and exchanges ISO-8859-1 text with it. Open picks OpenSerialPort or OpenEthernet, and each
 * starts a background reader thread that passes byte chunks to OnBytesReceived. That method cuts
 * the text at LineTerminator under receiveLock, keeps any unfinished tail in receiveBuffer, and
 * hands each whole line to OnLineReceived for the trace clients and StringReceived. Settings are
 * copied in by SetParams; ConfigureInterface closes the link first, so new settings are applied by
 * calling it and then OpenConnection. Send writes to whichever link is active, then traces, raises
 * SendCompleted and signals the static sendDone event that all instances share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PRIRONOR.DevicePackage.IO
{
    /// <summary>
    /// The physical link to a device: a serial port, or a TCP connection when the parameters
    /// select EthernetPort. Received text is cut at the line terminator and each line is raised
    /// as one StringReceived, without its terminator.
    /// </summary>
    public class SerialInterface : ICommunicationsInterface
    {
        #region Static Data
        /// <summary>
        /// Shared by all instances; SaveSerialSettings stores a copy, so later changes to the
        /// interface's settings leave it as it was.
        /// </summary>
        private static SerialInterfaceParams savedParams;
        /// <summary>
        /// Starts unsignalled and resets itself after releasing one waiter; a Send on any instance
        /// sets it.
        /// </summary>
        private static readonly AutoResetEvent sendDone = new AutoResetEvent(false);

        /// <summary>
        /// Settings stored by SaveSerialSettings, to be restored after a temporary change.
        /// </summary>
        public static SerialInterfaceParams SavedParams { get { return savedParams; } }

        /// <summary>
        /// Signalled each time a Send has finished.
        /// </summary>
        public static WaitHandle WaitHandle { get { return sendDone; } }

        /// <summary>
        /// Overwrites any copy saved before.
        /// </summary>
        public static void SaveSerialSettings(SerialInterface serialInterface)
        {
            savedParams = new SerialInterfaceParams(serialInterface.SerialParams);
        }
        #endregion

        #region Instance Data
        /// <summary>
        /// ISO-8859-1 maps each character to exactly one byte, so the character count that Send
        /// returns equals the number of bytes written.
        /// </summary>
        private static readonly Encoding encoding = Encoding.GetEncoding("iso-8859-1");
        private readonly SerialPort serialPort = new SerialPort();
        /// <summary>
        /// Holds the text after the last terminator; the reader thread appends to it while
        /// ReadData, Flush and CloseConnection clear it, hence receiveLock.
        /// </summary>
        private readonly StringBuilder receiveBuffer = new StringBuilder();
        /// <summary>
        /// Always enumerated through ToArray copies, so a client can be added or removed during a
        /// callback without breaking the loop.
        /// </summary>
        private readonly List<ITrace> traceClients = new List<ITrace>();
        private readonly object receiveLock = new object();
        private SerialInterfaceParams serialParams = new SerialInterfaceParams();
        private TcpClient tcpClient;
        private NetworkStream tcpStream;
        /// <summary>
        /// Volatile because WaitForEthernet reads it from other threads while OpenEthernet runs.
        /// </summary>
        private volatile bool connecting;
        /// <summary>
        /// When true, each received chunk is also raised raw through HooverDataReceived before line
        /// splitting.
        /// </summary>
        private bool hoovering;

        public SerialPort SerialPort { get { return serialPort; } }

        public SerialInterfaceParams SerialParams { get { return serialParams; } }

        public bool Connected
        {
            get
            {
                if (IsEthernet)
                {
                    // Local copy, because CloseConnection may clear the field from the reader
                    // thread between the null check and the use.
                    TcpClient client = tcpClient;
                    return client != null && client.Connected;
                }
                return serialPort.IsOpen;
            }
        }

        public string Name
        {
            // Address and port joined with a colon in Ethernet mode, otherwise the port name.
            get { return IsEthernet ? serialParams.EthernetIPAddress + ":" + serialParams.EthernetPort : serialParams.PortName; }
        }

        private bool IsEthernet
        {
            get { return serialParams.SerialInterfaceMode == SerialInterfaceMode.EthernetPort; }
        }

        private string LineTerminator
        {
            get
            {
                // Ethernet mode prefers EthernetEndOfLine when it is set. An empty result falls
                // back to CR LF, because an empty terminator would match at every position in
                // OnBytesReceived.
                string terminator = IsEthernet && !string.IsNullOrEmpty(serialParams.EthernetEndOfLine) ? serialParams.EthernetEndOfLine : serialParams.LineTerminator;
                return string.IsNullOrEmpty(terminator) ? "\r\n" : terminator;
            }
        }
        #endregion

        #region Events
        public event StringReceivedHandler StringReceived;
        public event ConnectionCompletedHandler ConnectionCompleted;
        public event SendCompletedHandler SendCompleted;
        public event EventHandler ConnectionClosed;
        public event EventHandler ParametersChanged;
        public event HooverDataReceivedHandler HooverDataReceived;
        #endregion

        #region Connection
        public bool OpenConnection(SerialInterfaceParams settings)
        {
            ConfigureInterface(settings);
            return OpenConnection();
        }

        /// <summary>
        /// ConnectionCompleted is raised with the result, even when the link was already open.
        /// </summary>
        public bool OpenConnection()
        {
            bool connected = Open();
            if (ConnectionCompleted != null)
            {
                ConnectionCompleted(this, new ConnectionCompletedEventArgs(connected));
            }
            return connected;
        }

        /// <summary>
        /// Opens the link without raising ConnectionCompleted.
        /// </summary>
        public bool OpenSerialPortConnectionSilently()
        {
            return Open();
        }

        private bool Open()
        {
            // An open link returns true without reapplying settings; new settings take effect only
            // after ConfigureInterface has closed it.
            if (Connected)
            {
                return true;
            }
            return IsEthernet ? OpenEthernet() : OpenSerialPort();
        }

        private bool OpenSerialPort()
        {
            try
            {
                serialPort.PortName = serialParams.PortName;
                ApplySerialSettings();
                // The 200 ms timeout makes the reader's blocking Read return regularly, so
                // ReadSerial can see that the port was closed.
                serialPort.ReadTimeout = 200;
                serialPort.Open();
                StartReader(ReadSerial, serialPort.BaseStream);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is InvalidOperationException)
            {
                // Only these exception types become false; any other exception reaches the caller.
                return false;
            }
        }

        private void ApplySerialSettings()
        {
            serialPort.BaudRate = serialParams.BaudRate;
            serialPort.DataBits = serialParams.DataBits;
            serialPort.Parity = serialParams.Parity;
            serialPort.StopBits = serialParams.StopBits;
            serialPort.Handshake = serialParams.HandShake;
            serialPort.DtrEnable = serialParams.DtrEnable;
        }

        private bool OpenEthernet()
        {
            connecting = true;
            TcpClient client = null;
            try
            {
                if (!string.IsNullOrEmpty(serialParams.EthernetSourceIP))
                {
                    // Binds the local side to the given source address; port 0 lets the system
                    // choose the local port.
                    client = new TcpClient(new IPEndPoint(IPAddress.Parse(serialParams.EthernetSourceIP), 0));
                }
                else
                {
                    client = new TcpClient();
                }
                IAsyncResult pending = client.BeginConnect(serialParams.EthernetIPAddress, serialParams.EthernetPort, null, null);
                // Waits at most 5000 ms. On a timeout or a failed connect the client is closed and
                // false is returned.
                if (!pending.AsyncWaitHandle.WaitOne(5000) || !client.Connected)
                {
                    client.Close();
                    return false;
                }
                // Completes the asynchronous connect; an error it rethrows is caught below.
                client.EndConnect(pending);
                // Disables Nagle's algorithm, so short commands are sent at once instead of being
                // held back to be merged.
                client.NoDelay = true;
                // The fields are set before the reader starts, because ReadEthernet compares
                // tcpClient with its own client when it ends.
                tcpClient = client;
                tcpStream = client.GetStream();
                StartReader(ReadEthernet, client);
                return true;
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException || ex is FormatException || ex is ArgumentException)
            {
                if (client != null)
                {
                    client.Close();
                }
                return false;
            }
            finally
            {
                // Clears the flag on every path, including the early return and the caught
                // exceptions.
                connecting = false;
            }
        }

        /// <summary>
        /// True while an Ethernet connection is being set up.
        /// </summary>
        public bool WaitForEthernet()
        {
            return connecting;
        }

        public void CloseConnection()
        {
            // Captured before closing, so ConnectionClosed is raised only if a link was actually
            // open.
            bool wasConnected = Connected;
            TcpClient client = tcpClient;
            // Cleared before Close, so when ReadEthernet's Read fails it finds tcpClient changed
            // and does not call CloseConnection a second time.
            tcpClient = null;
            tcpStream = null;
            if (client != null)
            {
                client.Close();
            }
            if (serialPort.IsOpen)
            {
                serialPort.Close();
            }
            lock (receiveLock)
            {
                // Drops any unfinished line, so stale bytes cannot prefix the first reply on the
                // next connection.
                receiveBuffer.Length = 0;
            }
            if (wasConnected && ConnectionClosed != null)
            {
                ConnectionClosed(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Settings
        /// <summary>
        /// Closes the link and takes a copy of the new settings; OpenConnection applies them.
        /// </summary>
        public void ConfigureInterface(SerialInterfaceParams param)
        {
            CloseConnection();
            SetParams(param);
        }

        /// <summary>
        /// Takes a copy of the new settings and applies them to an open serial port at once.
        /// </summary>
        public void SetParamsWithoutClosing(SerialInterfaceParams param)
        {
            SetParams(param);
            if (serialPort.IsOpen)
            {
                ApplySerialSettings();
            }
        }

        private void SetParams(SerialInterfaceParams param)
        {
            // Copied, so the caller's later changes to its object do not reach this interface.
            serialParams = new SerialInterfaceParams(param);
            // Trace clients are told before ParametersChanged is raised.
            foreach (ITrace client in traceClients.ToArray())
            {
                client.TraceSettingsChanged(serialParams);
            }
            if (ParametersChanged != null)
            {
                ParametersChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reopens the serial port at the flash baud rate, with or without RTS handshake.
        /// </summary>
        public bool StartFlashComm(long baudRate, bool withHandshake = true)
        {
            // Copies the current settings and changes only baud rate and handshake; OpenConnection
            // then closes, reconfigures and reopens the link.
            SerialInterfaceParams flashParams = new SerialInterfaceParams(serialParams);
            flashParams.BaudRate = (int)baudRate;
            flashParams.HandShake = withHandshake ? Handshake.RequestToSend : Handshake.None;
            return OpenConnection(flashParams);
        }

        public void AddTraceClient(ITrace client)
        {
            // Duplicates are ignored, so a client receives each trace only once.
            if (!traceClients.Contains(client))
            {
                traceClients.Add(client);
            }
        }

        public void RemoveTraceClient(ITrace client)
        {
            traceClients.Remove(client);
        }

        public void MonitorHooverReplies(bool isHoovering)
        {
            hoovering = isHoovering;
        }

        public override string ToString()
        {
            if (IsEthernet)
            {
                return "Ethernet " + Name;
            }
            // For example "COM1 9600,None,8,One" for a port with no parity and one stop bit.
            return string.Format("{0} {1},{2},{3},{4}", serialParams.PortName, serialParams.BaudRate, serialParams.Parity, serialParams.DataBits, serialParams.StopBits);
        }
        #endregion

        #region Sending
        public int Send(string stringToSend)
        {
            return Send(stringToSend, true, true);
        }

        public int Send(string stringToSend, bool withLineTerminator)
        {
            return Send(stringToSend, withLineTerminator, true);
        }

        /// <summary>
        /// Returns the number of characters written, or 0 when the link is closed or fails.
        /// </summary>
        public int Send(string stringToSend, bool withLineTerminator, bool trace)
        {
            // The appended terminator counts in the returned length: "S" with CR LF returns 3.
            string output = withLineTerminator ? stringToSend + LineTerminator : stringToSend;
            byte[] bytes = encoding.GetBytes(output);
            int error = 0;
            try
            {
                if (IsEthernet)
                {
                    NetworkStream stream = tcpStream;
                    // A null stream means no Ethernet connection, which is reported as an error
                    // without throwing.
                    if (stream == null)
                    {
                        error = 1;
                    }
                    else
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                else if (serialPort.IsOpen)
                {
                    serialPort.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    error = 1;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is ObjectDisposedException || ex is TimeoutException)
            {
                error = 1;
            }
            // Only successful sends are traced, and the trace holds the text without its
            // terminator.
            if (trace && error == 0)
            {
                foreach (ITrace client in traceClients.ToArray())
                {
                    client.TraceOutput(stringToSend);
                }
            }
            // SendCompleted is raised and sendDone is set after failures too, with error 1.
            if (SendCompleted != null)
            {
                SendCompleted(this, new SendCompletedEventArgs(stringToSend, error));
            }
            sendDone.Set();
            return error == 0 ? output.Length : 0;
        }

        public int Send2(string stringToSend)
        {
            return Send(stringToSend);
        }

        public int Send2(string stringToSend, bool withLineTerminator)
        {
            return Send(stringToSend, withLineTerminator);
        }

        public int Send2(string stringToSend, bool withLineTerminator, bool trace)
        {
            return Send(stringToSend, withLineTerminator, trace);
        }
        #endregion

        #region Receiving
        public void Flush()
        {
            lock (receiveLock)
            {
                receiveBuffer.Length = 0;
            }
            if (serialPort.IsOpen)
            {
                // Discards the driver buffers in both directions after the text buffer has been
                // cleared.
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
            }
        }

        /// <summary>
        /// Returns the text received so far that has no line terminator yet, and clears it.
        /// </summary>
        public string ReadData()
        {
            lock (receiveLock)
            {
                string data = receiveBuffer.ToString();
                receiveBuffer.Length = 0;
                return data;
            }
        }

        public void InsertStringIntoReceiveQueue(string receivedString)
        {
            // Acts as if one line had been received: it is traced and raised as StringReceived,
            // bypassing receiveBuffer.
            OnLineReceived(receivedString);
        }

        private static void StartReader(ParameterizedThreadStart read, object source)
        {
            Thread reader = new Thread(read);
            // A background thread does not keep the process alive once the application ends.
            reader.IsBackground = true;
            reader.Start(source);
        }

        /// <summary>
        /// Reads the port on its own thread (Mono raises no DataReceived) until it is closed.
        /// </summary>
        private void ReadSerial(object state)
        {
            Stream stream = (Stream)state;
            byte[] data = new byte[4096];
            // The loop ends when the port closes; a TimeoutException only means no data arrived
            // within 200 ms, and reading resumes.
            while (serialPort.IsOpen)
            {
                try
                {
                    int count = stream.Read(data, 0, data.Length);
                    if (count > 0)
                    {
                        OnBytesReceived(data, count);
                    }
                }
                catch (TimeoutException)
                {
                }
                catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is ObjectDisposedException || ex is OperationCanceledException)
                {
                    // Other errors end the thread without closing the port.
                    return;
                }
            }
        }

        private void ReadEthernet(object state)
        {
            TcpClient client = (TcpClient)state;
            byte[] data = new byte[4096];
            try
            {
                NetworkStream stream = client.GetStream();
                int count;
                // Read returns 0 when the device closes the connection normally, which ends the
                // loop.
                while ((count = stream.Read(data, 0, data.Length)) > 0)
                {
                    OnBytesReceived(data, count);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
            }
            // The device closed the connection, unless CloseConnection already ended it.
            if (tcpClient == client)
            {
                CloseConnection();
            }
        }

        private void OnBytesReceived(byte[] data, int count)
        {
            if (hoovering && HooverDataReceived != null)
            {
                // Only count bytes are copied, because the buffer is reused by the next read.
                byte[] raw = new byte[count];
                Array.Copy(data, raw, count);
                HooverDataReceived(this, new ByteArrayReceivedEventArgs(raw));
            }
            List<string> lines = new List<string>();
            lock (receiveLock)
            {
                // Appending before splitting lets a terminator that spans two reads be found:
                // "A\r" followed by "\n" yields one line "A".
                receiveBuffer.Append(encoding.GetString(data, 0, count));
                string terminator = LineTerminator;
                string text = receiveBuffer.ToString();
                int start = 0;
                int end;
                // For "S S 1.0 g\r\nS" with CR LF, the terminator is found at 9, giving the line
                // "S S 1.0 g"; start moves to 11, and "S" stays buffered.
                while ((end = text.IndexOf(terminator, start, StringComparison.Ordinal)) >= 0)
                {
                    lines.Add(text.Substring(start, end - start));
                    start = end + terminator.Length;
                }
                receiveBuffer.Remove(0, start);
            }
            // Events are raised after the lock is released, so handlers run without holding
            // receiveLock.
            foreach (string line in lines)
            {
                OnLineReceived(line);
            }
        }

        /// <summary>
        /// Runs on the reader thread for received data, and on the caller's thread for
        /// InsertStringIntoReceiveQueue.
        /// </summary>
        private void OnLineReceived(string line)
        {
            foreach (ITrace client in traceClients.ToArray())
            {
                client.TraceInput(line);
            }
            if (StringReceived != null)
            {
                StringReceived(this, new StringReceivedEventArgs(line));
            }
        }
        #endregion
    }
}
