/*
 * Checks that ExecuteCommand looks up a command in the SICS table, sends its string to the device
 * and parses the reply. The loopback device records each received line in a BlockingCollection, so
 * the test can check the wire text after the Updated event has delivered the parsed CommandResult.
 */
using System.Collections.Concurrent;
using System.Threading;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using Xunit;

namespace LARSII.Tests.DevicePackage
{
    public class ExecuteCommandTests
    {
        [Fact]
        public void WeightCommandFromTheSicsTableIsSentAndItsReplyParsed()
        {
            BlockingCollection<string> sent = new BlockingCollection<string>();
            // Only the bare "S" line gets a stable-weight reply; anything else gets "ES" and would
            // fail the status check.
            using (LoopbackDevice device = new LoopbackDevice(line => { sent.Add(line); return line == "S" ? "S S      100.00 g" : "ES"; }))
            {
                SerialInterfaceParams p = new SerialInterfaceParams();
                p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
                p.EthernetIPAddress = "127.0.0.1";
                p.EthernetPort = device.Port;
                DeviceManager.Instance.InitInterface(p);
                Assert.True(DeviceManager.Instance.Interface.OpenConnection());
                DeviceManager.Instance.CreateDevice(Platforms.SICSBalance, DeviceManager.Instance.Interface);

                ExecuteCommand command = new ExecuteCommand();
                CommandResult result = null;
                ManualResetEvent replied = new ManualResetEvent(false);
                command.Updated += (s, e) =>
                {
                    result = e.Result.Data as CommandResult;
                    replied.Set();
                };
                // Execute returns true when the command is accepted; SendStableWeight takes no
                // arguments, hence null.
                Assert.True(command.Execute(CommandID.SendStableWeight, null));

                Assert.True(replied.WaitOne(5000));
                string line;
                Assert.True(sent.TryTake(out line, 1000));
                Assert.Equal("S", line);
                Assert.Equal(ResponseStatus.Stable, result.Status);
                // The reply splits into "S", "S", "100.00", "g", so index 2 is the weight without
                // its unit.
                Assert.Equal("100.00", result.Items[2].Item);
                command.End();
                DeviceManager.Instance.CloseInterface();
            }
        }
    }
}
