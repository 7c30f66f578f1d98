using System;
using System.Threading;
using System.Windows.Forms;
using LARSII.Modules;
using Xunit;

namespace LARSII.Tests.LarsIIAdjustTest
{
    [Collection("DSM agent")]
    public class TriageTmp
    {
        [Theory]
        [InlineData("CCModule")]
        [InlineData("MinWeighOffline")]
        [InlineData("USP41MinWeighOffline")]
        [InlineData("MinWeighModule")]
        [InlineData("USP41MinWeighModule")]
        [InlineData("FanTest")]
        [InlineData("HeaterTest")]
        [InlineData("InternalWeight")]
        [InlineData("Temperature")]
        [InlineData("ComparatorCornerLoad")]
        [InlineData("WeighComRepeatabilityABA")]
        [InlineData("TestRepeatabilityLowLoad")]
        public void Open(string name)
        {
            LARSII.Language.LanguageHelper.LoadLanguageXML("English");
            var dev = new LARSII.Tests.LarsIIHome.SimulatedDevice("Lotus");
            var ctx = new Control();
            try
            {
                var p = new PRIRONOR.DevicePackage.IO.SerialInterfaceParams();
                p.SerialInterfaceMode = PRIRONOR.DevicePackage.IO.SerialInterfaceMode.EthernetPort;
                p.EthernetIPAddress = "127.0.0.1";
                p.EthernetPort = dev.Port;
                PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.InitInterface(p);
                var identify = (PRIRONOR.DevicePackage.Task.IdentifyDevice)PRIRONOR.Lars.Core.LarsApplication.Instance.StartService(ctx, PRIRONOR.Lars.Core.LarsServiceId.IDDevice);
                identify.DeviceType = PRIRONOR.DevicePackage.IO.DeviceType.Ethernet;
                identify.TryUserModeSICS = true;
                identify.Execute();
                Thread.Sleep(8000);
                PRIRONOR.Lars.Core.LarsApplication.Instance.EndCurrentService();
                var tolerances = new PRIRONOR.Lars.Core.Data.Godot.GodotTolerances("XS204DR");
                tolerances.Capacity = 220m; tolerances.Resolution = 0.0001m;
                tolerances.RangeType = PRIRONOR.Lars.Core.RangeType.SingleRange;
                tolerances.RepeatabilityReferenceWeight = 100m; tolerances.RepeatabilityTolerance = 0.001m; tolerances.RepeatabilityPoints = 3;
                tolerances.EccentricityReferenceWeight = 100m; tolerances.EccentricityTolerance = 0.002m;
                tolerances.SensitivityReferenceWeight = 100m; tolerances.SensitivityTolerance = 0.002m;
                tolerances.LinearityReferenceWeight = 20m; tolerances.LinearityTolerance = 0.001m; tolerances.LinearityIncrement = 20m; tolerances.LinearityMaxCapacity = 50m;
                PRIRONOR.Lars.Core.ToleranceTable.Instance.SetModelParams(tolerances);
                Type t = typeof(LarsModuleBase).Assembly.GetType("LARSII.Modules." + name);
                Control c = (Control)Activator.CreateInstance(t);
                using (Form f = new Form())
                {
                    f.Controls.Add(c);
                    f.Show();
                    Application.DoEvents();
                    Console.WriteLine("TRI opened " + name);
                }
            }
            catch (Exception ex) { Console.WriteLine("TRI EXC " + name + " " + ex.ToString().Substring(0, Math.Min(1500, ex.ToString().Length))); }
            finally
            {
                PRIRONOR.Lars.Core.LarsApplication.Instance.EndCurrentService();
                PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CloseInterface();
                PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Reset();
                PRIRONOR.Lars.Core.ToleranceTable.Instance.Reset();
                dev.Dispose();
            }
        }
    }
}
