/*
 * Fakes a device on the loopback interface: it listens on a port chosen by the system, accepts one
 * client on a background thread and answers each received line through the Answer callback. Write
 * lets a test push raw text at any time, including partial lines. Dispose stops the listener and
 * closes the client, which ends the serving thread through the exceptions it ignores.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LARSII.Tests.DevicePackage
{
    /// <summary>
    /// A device on 127.0.0.1 for the tests: accepts one connection and answers each CRLF line
    /// with what Answer returns (null: no answer).
    /// </summary>
    internal sealed class LoopbackDevice : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; tests read it back through Port.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private TcpClient client;

        public Func<string, string> Answer { get; set; }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>
        /// Valid only after a client has connected; before that client is null.
        /// </summary>
        public NetworkStream Stream { get { return client.GetStream(); } }

        public LoopbackDevice(Func<string, string> answer)
        {
            Answer = answer;
            listener.Start();
            // A background thread does not keep the test process alive if Dispose is never
            // reached.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                // Only one connection is ever accepted; after the reader reaches end of stream the
                // thread exits.
                client = listener.AcceptTcpClient();
                StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Answer runs on the serving thread, so callbacks that record lines use
                    // thread-safe collections.
                    string reply = Answer(line);
                    if (reply != null)
                    {
                        Write(reply + "\r\n");
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
            }
        }

        public void Write(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            client.GetStream().Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            listener.Stop();
            if (client != null)
            {
                client.Close();
            }
        }
    }
}
