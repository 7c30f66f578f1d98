using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using LARSII.Modules;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using Xunit;

namespace LARSII.Tests.LarsIIMaintenance
{
    /// <summary>Maintenance ▸ Show Histories in the main window, against the simulated balance.</summary>
    [Collection("DSM agent")]
    public class ShowHistoriesTests
    {
        public ShowHistoriesTests(DsmAgentFixture agent)
        {
        }

        /// <summary>
        /// Service Calibration shows the balance's service history; Close, answered Yes to "Append the
        /// history to the service report?", puts it with its rows into the report under its caption.
        /// </summary>
        [Fact]
        public void HistoryClosedWithYesGoesIntoTheReport()
        {
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                session.ConnectToTestParameters();
                MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();
                session.Click("homeShowHistService");
                DeviceHistory history = Assert.IsType<DeviceHistory>(session.Module);
                ListView rows = MainFormSession.Find<ListView>(history, "listView1");
                Assert.True(session.Pump(() => rows.Items.Count == 2, 20000));

                session.Answer = dialog =>
                {
                    dialog.DialogResult = DialogResult.Yes;   // Append the history to the service report?
                    return true;
                };
                MainFormSession.Find<SimpleButton>(history, "buttonClose").PerformClick();

                XmlDocument report = (XmlDocument)typeof(ServiceReport).GetField("myDoc", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(ServiceReport.Instance);
                XmlNode shown = report.SelectSingleNode("//histories//history[@text='Service History']");
                Assert.NotNull(shown);
                Assert.Equal(new[] { "2024-03-14 2025-03-14 J. Smith", "2025-06-01 2026-06-01 Jane Tech" },
                    shown.SelectNodes("entry").Cast<XmlNode>().Select(e => string.Join(" ", e.ChildNodes.Cast<XmlNode>().Select(c => c.InnerText))));
            }
        }
    }
}
