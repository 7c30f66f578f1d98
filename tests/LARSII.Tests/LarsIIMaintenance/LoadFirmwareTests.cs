using System.IO;
using System.Windows.Forms;
using LARSII.Language;
using LARSII.Modules;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using Xunit;

namespace LARSII.Tests.LarsIIMaintenance
{
    /// <summary>
    /// Maintenance ▸ Load Firmware ▸ Balance in the main window: the flash loader wakes the simulated
    /// balance's boot monitor, sends it an application file's S-records and waits for its restart.
    /// </summary>
    [Collection("DSM agent")]
    public class LoadFirmwareTests
    {
        public LoadFirmwareTests(DsmAgentFixture agent)
        {
        }

        [Fact]
        public void LoadBalanceFirmwareSendsTheFileAndTheBalanceRestarts()
        {
            // The software ident the simulated balance takes, a header, four data records and the end record.
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[]
            {
                "$$ 11671015",
                "S00B0000746573742E6D6F74B6",
                "S1131000000102030405060708090A0B0C0D0E0F64",
                "S1131010101112131415161718191A1B1C1D1E1F54",
                "S1131020202122232425262728292A2B2C2D2E2F44",
                "S1131030303132333435363738393A3B3C3D3E3F34",
                "S9031000EC",
            });
            try
            {
                using (MainFormSession session = new MainFormSession("Lotus"))
                {
                    session.Connect();
                    SerialInterfaceParams connected = ((SerialInterface)DeviceManager.Instance.Interface).SerialParams;
                    ((IButtonControl)session.Module.Controls.Find("buttonCancel", true)[0]).PerformClick();

                    session.Click("maintainLoadBalanceSoftware");
                    FlashLoaderModule screen = Assert.IsType<FlashLoaderModule>(session.Module);
                    Control fileName = screen.Controls.Find("motFileName", true)[0];
                    Button load = (Button)screen.Controls.Find("buttonLoad", true)[0];

                    fileName.Text = file + ".missing";
                    load.PerformClick();
                    Assert.True(session.Pump(() => session.Boxes.Count == 1, 10000));
                    Assert.Equal(LanguageHelper.GetCaption("IDP_FILECANNOTOPEN"), session.Boxes[0]);

                    fileName.Text = file;
                    load.PerformClick();
                    Assert.True(session.Pump(() => session.Boxes.Count == 2, 60000));
                    Assert.Equal(LanguageHelper.GetCaption("IDP_LOADAPPOK"), session.Boxes[1]);
                    Assert.False(screen.Visible);
                    Assert.True(DeviceManager.Instance.Interface.Connected);
                    // The link is back on the settings it had before the boot monitor's.
                    SerialInterfaceParams restored = ((SerialInterface)DeviceManager.Instance.Interface).SerialParams;
                    Assert.Equal(connected.Mode, restored.Mode);
                    Assert.Equal(connected.HandShake, restored.HandShake);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
