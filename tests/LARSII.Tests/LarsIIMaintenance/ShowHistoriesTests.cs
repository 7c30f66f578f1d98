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
            using (MainFormSession session = Connected())
            {
                Assert.Equal(new[] { "2024-03-14 2025-03-14 J. Smith", "2025-06-01 2026-06-01 Jane Tech" },
                    CloseWithYes(session, "homeShowHistService", "Service Calibration History").Select(row => string.Join(" ", row)));
            }
        }

        /// <summary>
        /// The user calibration history (its last entry in the end line) and the terminal's software
        /// history (a bare end line) go into the report the same way, each in its own columns under
        /// the captions of its headings.
        /// </summary>
        [Fact]
        public void CalibrationAndSoftwareHistoriesClosedWithYesGoIntoTheReport()
        {
            using (MainFormSession session = Connected())
            {
                Assert.Equal(new[] { "Internal user calibration User 200.00000 Universal Standard Fast 7200",
                        "Internal user calibration Day and time FACT 200.00000 Sensor mode Very unstable Reliable 7420" },
                    CloseWithYes(session, "homeShowHistUser", "User Calibration History")
                        .Select(row => string.Join(" ", row[0], row[1], row[5], row[7], row[8], row[9], row[11])));
                Assert.Equal("Method|Trigger|Date/Time|Sensor 1|Sensor 2|Reference Weight|Deviation Factor|Weighing Mode|"
                    + "Weighing Speed|Value Release|Auto Zero|Running Time|Justification",
                    string.Join("|", Shown("User Calibration History").SelectNodes("header/col").Cast<XmlNode>().Select(c => c.InnerText)));
                Assert.Equal(new[] { "Terminal 11780301 3.20 Factory", "Terminal 11780302 3.21 Service" },
                    CloseWithYes(session, "homeShowHistTerminal", "Terminal Firmware History").Where(row => row.Length > 0)
                        .Select(row => string.Join(" ", row[0], row[1], row[2], row[4])));
            }
        }

        /// <summary>
        /// On a FireFox the temperature histories go into the report the same way (the service one
        /// from the SICS table, the user one from the FireFox table), each under its caption with the
        /// captions of its headings, and File ▸ Save writes them to the report file.
        /// </summary>
        [Fact]
        public void FireFoxTemperatureHistoriesClosedWithYesAreInTheSavedReport()
        {
            using (MainFormSession session = Connected("FireFox"))
            {
                CloseWithYes(session, "servicetempAdjusmentHistory", "Service Temp. Adjustment History");
                CloseWithYes(session, "userTempAdjustHistoryment", "User Temp. Adjustment History");
                XmlDocument saved = session.SaveReport();
                XmlNode service = saved.SelectSingleNode("//histories//history[@text='Service Temp. Adjustment History']");
                Assert.Equal("Date|Time|Target Temp. 1|Time 1|Target Temp. 2|Time 2|Value MP1|Value MP2|Value MP3|Value MP4|User Name",
                    string.Join("|", service.SelectNodes("header/col").Cast<XmlNode>().Select(c => c.InnerText)));
                Assert.Equal(new[] { "15 60 30 90 15.02 29.96 \"J. Smith\"", "15 60 30 90 15.01 29.98 \"Jane Tech\"" }, Rows(service));
                Assert.Equal(new[] { "20 45 28 75 20.12 28.03 \"Admin\"", "20 45 28 75 20.05 27.99 \"Lab\"" },
                    Rows(saved.SelectSingleNode("//histories//history[@text='User Temp. Adjustment History']")));
            }
        }

        /// <summary>Targets, times, the first and last measuring point and the user of each entry of a temperature history.</summary>
        private static string[] Rows(XmlNode history)
        {
            return history.SelectNodes("entry").Cast<XmlNode>()
                .Select(e => e.ChildNodes.Cast<XmlNode>().Select(c => c.InnerText).ToArray())
                .Select(row => string.Join(" ", row.Skip(2).Take(5).Concat(new[] { row[9], row[10] }))).ToArray();
        }

        private static MainFormSession Connected(string family = "Lotus")
        {
            MainFormSession session = new MainFormSession(family);
            session.ConnectToTestParameters();
            MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();
            return session;
        }

        /// <summary>Opens the history, waits for its two rows, closes it with Yes; the columns of the report's rows under the caption.</summary>
        private static string[][] CloseWithYes(MainFormSession session, string item, string caption)
        {
            session.Click(item);
            DeviceHistory history = Assert.IsType<DeviceHistory>(session.Module);
            ListView rows = MainFormSession.Find<ListView>(history, "listView1");
            Assert.True(session.Pump(() => rows.Items.Count == 2, 20000));

            session.Answer = dialog =>
            {
                dialog.DialogResult = DialogResult.Yes;   // Append the history to the service report?
                return true;
            };
            MainFormSession.Find<SimpleButton>(history, "buttonClose").PerformClick();

            return Shown(caption).SelectNodes("entry").Cast<XmlNode>()
                .Select(e => e.ChildNodes.Cast<XmlNode>().Select(c => c.InnerText).ToArray()).ToArray();
        }

        /// <summary>The service report's history under the caption.</summary>
        private static XmlNode Shown(string caption)
        {
            XmlDocument report = (XmlDocument)typeof(ServiceReport).GetField("myDoc", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(ServiceReport.Instance);
            XmlNode shown = report.SelectSingleNode("//histories//history[@text='" + caption + "']");
            Assert.NotNull(shown);
            return shown;
        }
    }
}
