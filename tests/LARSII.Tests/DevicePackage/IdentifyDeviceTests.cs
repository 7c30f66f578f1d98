/*
 * Tests that IdentifyDevice, probing over Ethernet, recognises a SICS balance that only answers
 * I2. The shared Identify helper sets up the DeviceManager interface, runs the probe and waits for
 * Done, Error or TimedOut. It always removes its optional SendCompleted handler, ends the task and
 * closes the interface, even when an assertion fails. The second test answers from inside
 * SendCompleted instead of from the device, forcing the reply to arrive before Send returns and
 * checking that it is not lost.
 */
using System.Diagnostics;
using System.Threading;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using Xunit;

namespace LARSII.Tests.DevicePackage
{
    public class IdentifyDeviceTests
    {
        /// <summary>Answers ES to every probe but I2, as a balance without service commands does.</summary>
        private static string UserModeSics(string line)
        {
            return line == "I2" ? "I2 A \"Balance 220 g\"" : "ES";
        }

        [Fact]
        public void IdentifiesAUserModeSicsBalanceOverEthernet()
        {
            using (LoopbackDevice device = new LoopbackDevice(UserModeSics))
            {
                Assert.Equal(Platforms.SICSBalance, Identify(device));
            }
        }

        [Fact]
        public void TakesAReplyThatComesBeforeTheSendReturns()
        {
            // On a fast link the reply can be handled while Send is still returning: here it is, every time.
            using (LoopbackDevice device = new LoopbackDevice(line => null))
            {
                // The device itself answers nothing; the reply is pushed straight into the
                // interface's receive queue while the send is still completing.
                SendCompletedHandler answer = (s, e) => ((ICommunicationsInterface)s).InsertStringIntoReceiveQueue(UserModeSics(e.SentString));
                Stopwatch watch = Stopwatch.StartNew();
                Assert.Equal(Platforms.SICSBalance, Identify(device, answer));
                // A reply lost so waits for its probe's timeout (5 s for the first, 30 s for the others).
                Assert.InRange(watch.Elapsed.TotalSeconds, 0, 15);
            }
        }

        /// <summary>
        /// Unlike the other tests, the helper does not open the connection itself; it only sets the
        /// parameters and leaves the connection to the identify task.
        /// </summary>
        private static Platforms Identify(LoopbackDevice device, SendCompletedHandler answer = null)
        {
            SerialInterfaceParams p = new SerialInterfaceParams();
            p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
            p.EthernetIPAddress = "127.0.0.1";
            p.EthernetPort = device.Port;
            DeviceManager.Instance.InitInterface(p);
            IdentifyDevice identify = new IdentifyDevice(true);
            identify.DeviceType = DeviceType.Ethernet;
            ManualResetEvent finished = new ManualResetEvent(false);
            identify.Updated += (s, e) =>
            {
                if (e.Result.State == ActivityEventState.Done || e.Result.State == ActivityEventState.Error || e.Result.State == ActivityEventState.TimedOut)
                {
                    finished.Set();
                }
            };
            // When answer is null, += and -= leave the event unchanged, so the first test runs
            // with only the device's replies.
            DeviceManager.Instance.Interface.SendCompleted += answer;
            try
            {
                identify.Execute();
                // 60 s covers a full probe sequence in which every probe waits out its timeout.
                Assert.True(finished.WaitOne(60000));
                Assert.True(identify.Result.Success);
                return identify.Detected;
            }
            finally
            {
                DeviceManager.Instance.Interface.SendCompleted -= answer;
                identify.End();
                DeviceManager.Instance.CloseInterface();
            }
        }
    }
}
