/*
 * Tests SerialInterface in Ethernet mode against a LoopbackDevice and against a port with no
 * listener. A successful connection must send CRLF-terminated lines and raise one StringReceived
 * event per received line, however the lines are split across TCP packets. A refused connection
 * must make OpenConnection return false, report false through ConnectionCompleted and make Send
 * return 0.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using PRIRONOR.DevicePackage.IO;
using Xunit;

namespace LARSII.Tests.DevicePackage
{
    public class SerialInterfaceTests
    {
        private static SerialInterfaceParams EthernetParams(int port)
        {
            SerialInterfaceParams p = new SerialInterfaceParams();
            p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
            p.EthernetIPAddress = "127.0.0.1";
            p.EthernetPort = port;
            return p;
        }

        [Fact]
        public void EthernetModeSendsTerminatedLinesAndRaisesOneEventPerReplyLine()
        {
            BlockingCollection<string> sent = new BlockingCollection<string>();
            BlockingCollection<string> received = new BlockingCollection<string>();
            using (LoopbackDevice device = new LoopbackDevice(line => { sent.Add(line); return null; }))
            {
                SerialInterface link = new SerialInterface();
                link.StringReceived += (s, e) => received.Add(e.ReceivedString);

                Assert.True(link.OpenConnection(EthernetParams(device.Port)));
                Assert.True(link.Connected);
                // Send returns the bytes written: "SI" plus CR and LF gives 4.
                Assert.Equal(4, link.Send("SI"));
                string line;
                Assert.True(sent.TryTake(out line, 5000));
                Assert.Equal("SI", line);

                // Two replies in one packet, and one split over two packets.
                device.Write("S S      1.00 g\r\nZ A\r\nT S   ");
                device.Write("  2.5 g\r\n");
                // The third line is split across the two writes: "T S   " and "  2.5 g" are joined
                // before the event fires.
                foreach (string expected in new[] { "S S      1.00 g", "Z A", "T S     2.5 g" })
                {
                    Assert.True(received.TryTake(out line, 5000));
                    Assert.Equal(expected, line);
                }
                // No fourth event appears within 300 ms, so the trailing CRLF did not produce an
                // empty line.
                Assert.False(received.TryTake(out line, 300));
                link.CloseConnection();
                Assert.False(link.Connected);
            }
        }

        [Fact]
        public void EthernetModeReportsAFailedConnection()
        {
            // Binding to port 0 and stopping at once gives a port that is free but refuses
            // connections.
            TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            int port = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();

            SerialInterface link = new SerialInterface();
            bool? reported = null;
            link.ConnectionCompleted += (s, e) => reported = e.Connected;

            Assert.False(link.OpenConnection(EthernetParams(port)));
            Assert.False(reported);
            // With no connection, Send writes nothing and returns 0.
            Assert.Equal(0, link.Send("SI"));
        }
    }
}
