/*
 * Tests that EAROM contents and a Vulkan data request travel over a loopback TCP link posing as
 * the device. Each test starts a LoopbackDevice and points the DeviceManager singleton's interface
 * at its port in Ethernet mode. It opens the connection and creates the Vulkan device before
 * building the task, since the tasks get no interface argument and run over that shared setup.
 * Completion arrives through the task's Updated event, which sets a ManualResetEvent the test
 * waits on before checking the result. The test then ends the task and closes the interface so the
 * next test starts from a closed singleton.
 */
using System.Text;
using System.Threading;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Vulkan;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using Xunit;

namespace LARSII.Tests.DevicePackage
{
    public class EaromControllerTests
    {
        [Fact]
        public void EaromIsReadFromTheIntelHexRecordsTheDeviceSends()
        {
            // The device's EAROM, dumped as Intel-HEX records the way LoadThisEarom writes them.
            VulkanEarom stored = new VulkanEarom();
            // Two bytes far apart in the EAROM, read back at the end, show that both the first
            // record and a later one were parsed.
            stored.SetByte(0x20, 0x5A);
            stored.SetByte(0xFF, 0x01);
            IntelHexBuffer hex = new IntelHexBuffer(stored.StartAddress, stored.Length);
            hex.Attach(stored);
            StringBuilder dump = new StringBuilder();
            string record = null;
            // GetIHexLine fills record with the 16 bytes at offset i*16 and returns 0 while it
            // succeeds; the loop stops at the first non-zero return.
            for (int i = 0; hex.GetIHexLine(ref record, i * 16, 16, 0) == 0; i++)
            {
                dump.Append(record).Append("\r\n");
            }
            // The record left by the call that ended the loop is still appended, so the dump
            // carries the last chunk as well.
            dump.Append(record).Append("\r\n");
            // With length 0 and the last argument 1, the call gives the record that closes the
            // dump; it gets no CRLF here because LoopbackDevice adds one to every reply.
            hex.GetIHexLine(ref record, 0, 0, 1);
            dump.Append(record);

            // The whole dump goes back as one reply to "PER"; every other line is refused with
            // "ES".
            using (LoopbackDevice device = new LoopbackDevice(line => line == "PER" ? dump.ToString() : "ES"))
            {
                SerialInterfaceParams p = new SerialInterfaceParams();
                p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
                p.EthernetIPAddress = "127.0.0.1";
                p.EthernetPort = device.Port;
                DeviceManager.Instance.InitInterface(p);
                Assert.True(DeviceManager.Instance.Interface.OpenConnection());
                DeviceManager.Instance.CreateDevice(Platforms.Vulkan, DeviceManager.Instance.Interface);

                EaromController reader = new EaromController();
                ManualResetEvent finished = new ManualResetEvent(false);
                reader.Updated += (s, e) =>
                {
                    // Error also releases the wait, so a failed read fails the Done assertion at
                    // once instead of running out the 10 s wait.
                    if (e.Result.State == ActivityEventState.Done || e.Result.State == ActivityEventState.Error)
                    {
                        finished.Set();
                    }
                };
                reader.Execute(DevicePackageFunction.Function_Read);

                Assert.True(finished.WaitOne(10000));
                Assert.Equal(ActivityEventState.Done, reader.Result.State);
                Assert.Equal(0x5A, reader.Earom.GetByte(0x20));
                Assert.Equal(0x01, reader.Earom.GetByte(0xFF));
                reader.End();
                DeviceManager.Instance.CloseInterface();
            }
        }

        [Fact]
        public void VulkanGetDataEndsTheRequestWhenTheEaromReadFails()
        {
            // The device rejects the EAROM read, so the controller gives up after its 30 s timeout.
            using (LoopbackDevice device = new LoopbackDevice(line => "ES"))
            {
                SerialInterfaceParams p = new SerialInterfaceParams();
                p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
                p.EthernetIPAddress = "127.0.0.1";
                p.EthernetPort = device.Port;
                DeviceManager.Instance.InitInterface(p);
                Assert.True(DeviceManager.Instance.Interface.OpenConnection());
                DeviceManager.Instance.CreateDevice(Platforms.Vulkan, DeviceManager.Instance.Interface);

                // TDNR is requested as it stands; what matters here is only how the request ends
                // when every line is refused.
                VulkanGetData getter = new VulkanGetData(DataID.TDNR);
                ManualResetEvent finished = new ManualResetEvent(false);
                getter.Updated += (s, e) =>
                {
                    DataResult d = e.Result.Data as DataResult;
                    // Only the update flagging that no more responses will come for the last
                    // command ends the wait; earlier updates are ignored.
                    if (d != null && d.NoMoreResponseForLastCommand)
                    {
                        finished.Set();
                    }
                };
                getter.Execute();

                // 40 s leaves room past the controller's 30 s timeout.
                Assert.True(finished.WaitOne(40000));
                // After the refused read, the requested item is left Absent rather than holding a
                // value.
                Assert.Equal(DataItemState.Absent, ((DataResult)getter.Result.Data).DataItem.Status);
                getter.End();
                DeviceManager.Instance.CloseInterface();
            }
        }
    }
}
