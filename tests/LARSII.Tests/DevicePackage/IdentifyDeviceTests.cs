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
        [Fact]
        public void IdentifiesAUserModeSicsBalanceOverEthernet()
        {
            // Answers ES to every probe but I2, as a balance without service commands does.
            using (LoopbackDevice device = new LoopbackDevice(line => line == "I2" ? "I2 A \"Balance 220 g\"" : "ES"))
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
                identify.Execute();

                Assert.True(finished.WaitOne(60000));
                Assert.True(identify.Result.Success);
                Assert.Equal(Platforms.SICSBalance, identify.Detected);
                identify.End();
                DeviceManager.Instance.CloseInterface();
            }
        }
    }
}
