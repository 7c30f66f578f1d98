using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTab;
using LARSII.Modules;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using Xunit;

namespace LARSII.Tests.LarsIIHome
{
    /// <summary>
    /// Home ▸ Terminal in the main window: its page is closed from the close button in its tab's
    /// header, after which the Test buttons open their screens again.
    /// </summary>
    [Collection("DSM agent")]
    public class MainFormTerminalTests
    {
        public MainFormTerminalTests(DsmAgentFixture agent)
        {
        }

        /// <summary>Raises the tab control's CloseButtonClick as a click on the selected page's close button does.</summary>
        private static void ClickCloseButton(XtraTabControl tabs)
        {
            FieldInfo handlers = typeof(XtraTabControl).GetField("CloseButtonClick", BindingFlags.Instance | BindingFlags.NonPublic);
            ((EventHandler)handlers.GetValue(tabs)).Invoke(tabs, EventArgs.Empty);
        }

        [Fact]
        public void TerminalClosedFromItsTabLetsTestSensitivityOpen()
        {
            string saved = Path.Combine(LarsApplication.DataFolderRoot, "Data", "General", "GodotTolerances.xml");
            bool waiting = false;
            ServiceNotification seen = (sender, e) => { waiting |= e.Result.State == ActivityEventState.Waiting; return true; };
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                try
                {
                    session.Connect();
                    XtraTabControl tabs = (XtraTabControl)session.Field("tabContent");
                    XtraTabPage terminal = (XtraTabPage)session.Field("pageTerminal");
                    ClickCloseButton(tabs); // the tolerance page the data read ended in

                    session.Click("homeTerminal");
                    Assert.Same(terminal, tabs.SelectedTabPage);
                    ClickCloseButton(tabs);
                    Assert.False(terminal.PageVisible);

                    // Without tolerances the test asks for them first, and opens once they are confirmed.
                    session.Click("testSensitivity");
                    LarsApplication.Instance.ServiceNotify += seen;
                    ((Button)session.Module.Controls.Find("buttonOK", true)[0]).PerformClick();

                    Assert.IsType<TestSensitivity>(session.Module);
                    // It has prepared the balance and waits for the reference weight.
                    Assert.True(session.Pump(() => waiting, 15000));
                    Assert.Empty(session.Boxes);
                }
                finally
                {
                    LarsApplication.Instance.ServiceNotify -= seen;
                    // Later connects ask for the tolerances again.
                    if (File.Exists(saved)) File.Delete(saved);
                    ToleranceTable.Instance.Reset();
                }
            }
        }
    }
}
