using System;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using Xunit;

namespace LARSII.Tests.LarsIIHome
{
    /// <summary>
    /// Home ▸ Connect in the main window, with the synchronization context the program's own
    /// window installs on its thread.
    /// </summary>
    [Collection("DSM agent")]
    public class MainFormConnectTests
    {
        public MainFormConnectTests(DsmAgentFixture agent)
        {
        }

        [Fact]
        public void ConnectReadsTheBalanceAndOpensItsTestParameters()
        {
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                Assert.IsType<WindowsFormsSynchronizationContext>(SynchronizationContext.Current);

                session.ConnectToTestParameters();
            }
        }

        /// <summary>Connect to a mass comparator (a Magellan, technology MA.000) shows the Comparators group.</summary>
        [Fact]
        public void ConnectToAMassComparatorShowsTheComparatorsGroup()
        {
            using (MainFormSession session = new MainFormSession("Magellan"))
            {
                session.ConnectToTestParameters();
                Assert.True(((DevExpress.XtraBars.Ribbon.RibbonPageGroup)session.Field("ribbonPageComparators")).Visible);
            }
        }

        /// <summary>
        /// Home ▸ Switch Mode, Yes to appending the report, over the Ethernet link as the program's settings
        /// make it: the balance restarts in user mode, the program finds it again on the same link, reads
        /// it and closes the wizard; a Connect after that still finds the balance on that link.
        /// </summary>
        [Fact]
        public void SwitchModeBringsTheBalanceBackInUserModeOverEthernet()
        {
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                session.ConnectToTestParameters();
                MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();
                Assert.Equal(true, DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceMode).Data);

                DialogResult? reply = DialogResult.Yes;   // append the service report
                DateTime until = DateTime.Now.AddSeconds(90);
                session.Answer = dialog =>
                {
                    if (dialog is IdentifyDeviceAndGetData)
                    {
                        if (DateTime.Now < until)
                            return !(dialog is ConnectWizardForm);   // Connect's wizard is the session's to answer
                        dialog.Close();   // a wizard that waits for good fails the test instead
                        return true;
                    }
                    if (reply == null)
                        return false;
                    dialog.DialogResult = reply.Value;
                    reply = null;
                    return true;
                };
                session.Click("homeSwitchMode");

                Assert.Null(reply);
                Assert.True(DateTime.Now < until, "the wizard waited for good");
                Assert.Empty(session.Boxes);
                Assert.True(session.Device.IsCurrentDevice());
                Assert.Equal(false, DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceMode).Data);   // read again after the restart
                Assert.Equal(SerialInterfaceMode.EthernetPort, ((SerialInterface)DeviceManager.Instance.Interface).SerialParams.SerialInterfaceMode);

                reply = DialogResult.No;   // Connect again, the report not saved: the link is still the settings' one
                until = DateTime.Now.AddSeconds(90);
                session.Connect();
                Assert.True(DateTime.Now < until, "the wizard waited for good");
                Assert.True(session.Device.IsCurrentDevice());
            }
        }
    }
}
