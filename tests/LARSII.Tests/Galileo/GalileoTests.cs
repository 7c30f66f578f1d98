/*
 * Exercises the density instrument client against SimulatedGalileo, which links COM9 to a
 * simulated instrument, while the shared DSM agent receives uploads. Three tests drive the
 * GalileoClient singleton directly: a full service session, a missing report and a port with no
 * device. One drives the same flow through the main form's Service page and checks the saved
 * files, the agent's upload and the service report XML. The last uses LarsComClient over the SOAP
 * protocol. Each test disconnects its client in a finally block, so the next test finds the client
 * and COM9 free.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LARSII.Language;
using LARSII.Properties;
using LARSII.Tests.LarsII;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.Lance.Platform.Services;
using PRIRONOR.Lars.Core;
using Xunit;
using GalileoClient = PRIRONOR.Lars.Core.Tests.Galileo;

namespace LARSII.Tests.Galileo
{
    /// <summary>
    /// The class fixture starts the simulated instrument once for these tests; the collection
    /// fixture is the same DSM agent the DSM tests use.
    /// </summary>
    [Collection("DSM agent")]
    public class GalileoTests : IClassFixture<SimulatedGalileo>
    {
        private readonly SimulatedGalileo _instrument;
        private readonly Dsm.DsmAgentFixture _agent;

        public GalileoTests(SimulatedGalileo instrument, Dsm.DsmAgentFixture agent)
        {
            _instrument = instrument;
            _agent = agent;
        }

        /// <summary>
        /// Reads the instrument's own copy of a report, the bytes that every fetched or saved
        /// report is compared with.
        /// </summary>
        private byte[] InstrumentFile(string name)
        {
            return File.ReadAllBytes(Path.Combine(_instrument.InstrumentFolder, "SD Card", "application", "lars", name));
        }

        [Fact]
        public void ServiceSessionEntersServiceAndFetchesAReport()
        {
            GalileoClient galileo = GalileoClient.Instance;
            // The verbatim string keeps both backslashes; COM9 resolves to the pty link set up by
            // SimulatedGalileo.
            Assert.True(galileo.Connect(@"com:\\COM9"));
            try
            {
                galileo.StartSession();
                Assert.False(string.IsNullOrEmpty(galileo.Session));
                // The state advances from Ready, to Active after EnterService, to ServicePerformed
                // after LeaveService.
                Assert.Equal(ServiceState.Ready, galileo.GetServiceState());
                Assert.Equal("Density Excellence", galileo.GetInstrumentInfo().instrumentFamily);
                Assert.Equal("B012345678", galileo.InstrumentInfo.modules[0].moduleSerialNumber);

                galileo.EnterService("Technician");
                Assert.Equal(ServiceState.Active, galileo.GetServiceState());
                // The order matters, since Assert.Equal compares the sequences element by element.
                Assert.Equal(new[] { "Adjustment.csv", "ServiceReport.txt" }, galileo.GetListOfReports());
                Assert.Equal(InstrumentFile("ServiceReport.txt"), galileo.GetReport(DeviceType.USBDensity, "ServiceReport.txt"));
                // ReportPath holds the instrument-side path of the report just fetched.
                Assert.Equal("/SD Card/application/lars/ServiceReport.txt", galileo.ReportPath);

                Assert.True(galileo.LeaveService());
                Assert.Equal(ServiceState.ServicePerformed, galileo.GetServiceState());
                Assert.True(galileo.CloseSession());
                // No step of the session above may have set the client's error flag.
                Assert.False(galileo.ErrorSet);
            }
            finally
            {
                galileo.Disconnect();
            }
        }

        /// <summary>
        /// Home ▸ Connect to the density instrument on its COM port, then its Service page: Next with the
        /// technician's name enters service, the page lists the instrument's reports, Save Reports saves
        /// them into the instrument's folder and uploads them to the DSM agent, and the saved service report
        /// holds the technician, the list and the saved reports.
        /// </summary>
        [Fact]
        public void ServicePageListsAndSavesTheInstrumentsReportsIntoTheServiceReport()
        {
            using (MainFormSession session = new MainFormSession("Lotus")) // its balance stays unused
            {
                // The current port is kept so the finally block can restore it.
                string port = Settings.Default.Comm_Port;
                Settings.Default.DeviceType = DeviceType.DensisGalileo;
                Settings.Default.Comm_Port = "COM9";
                // The settings are saved before session.Connect, which then connects to the
                // density instrument on COM9 rather than to a balance.
                Settings.Default.Save();
                session.Connect();
                // The message box texts become the failure message, which shows why a connection
                // failed.
                Assert.True(GalileoClient.Instance.Connected, string.Join(" | ", session.Boxes));
                try
                {
                    session.Click("GalileoTest");
                    Control page = session.Module;
                    MainFormSession.Find<TextEdit>(page, "teTechnicianName").Text = "Technician";
                    SimpleButton next = MainFormSession.Find<SimpleButton>(page, "buttonNext");
                    next.PerformClick();
                    XtraTabControl tabs = MainFormSession.Find<XtraTabControl>(page, "xtraTabControl1");
                    // Pump waits up to 20 s for the tab control to reach its third page, index 2;
                    // the reports list is read only after that.
                    Assert.True(session.Pump(() => tabs.SelectedTabPageIndex == 2, 20000), string.Join(" | ", session.Boxes));
                    Assert.Equal(new[] { "Adjustment.csv", "ServiceReport.txt" }, MainFormSession.Find<ListBoxControl>(page, "listBoxReports").Items.Cast<string>());

                    // The second Next saves the reports; success is recognised by the localized
                    // ID_MSG_ALLREPORTSAVED caption among the message boxes.
                    next.PerformClick();
                    Assert.True(session.Pump(() => session.Boxes.Contains(LanguageHelper.GetCaption("ID_MSG_ALLREPORTSAVED")), 10000), string.Join(" | ", session.Boxes));
                    // The folder name joins the module serial number, the family with its space
                    // replaced by a hyphen, the type DR40 and today's date as two-digit day,
                    // two-digit month and four-digit year.
                    string folder = Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport",
                        "B012345678_Density-Excellence_DR40_" + DateTime.Now.ToString("ddMMyyyy"));
                    Assert.Equal(InstrumentFile("ServiceReport.txt"), File.ReadAllBytes(Path.Combine(folder, "ServiceReport.txt")));
                    Assert.Equal(InstrumentFile("Adjustment.csv"), File.ReadAllBytes(Path.Combine(folder, "Adjustment.csv")));
                    // The agent's copy sits under DeviceReports/DERE_Excellence/SP01, SP01 being
                    // the service provider the agent reports for the technician.
                    Assert.Equal(InstrumentFile("ServiceReport.txt"), File.ReadAllBytes(
                        Path.Combine(_agent.Folder, "uploads", "Lars2", "DeviceReports", "DERE_Excellence", "SP01", "ServiceReport.txt")));

                    // SaveReport returns the report document; the first element under mainreport
                    // holds the page's entries.
                    XmlNode report = session.SaveReport().SelectSingleNode("mainreport/*");
                    Assert.Equal("Technician", report.SelectSingleNode("GalileoTechnician/GalileoTechnician/data/value").InnerText);
                    Assert.Equal(new[] { "Adjustment.csv", "ServiceReport.txt" },
                        report.SelectNodes("GalileoListOfReports/GalileoListOfReports/data/value").Cast<XmlNode>().Select(n => n.InnerText));
                    // Yes records that the reports were saved.
                    Assert.Equal("Yes", report.SelectSingleNode("GalileoReports/GalileoReports/data/value").InnerText);
                    MainFormSession.Find<SimpleButton>(page, "buttonCancel").PerformClick();
                }
                finally
                {
                    GalileoClient.Instance.Disconnect();
                    Settings.Default.Comm_Port = port;
                }
            }
        }

        [Fact]
        public void AReportTheInstrumentDoesNotHoldComesBackEmpty()
        {
            GalileoClient galileo = GalileoClient.Instance;
            Assert.True(galileo.Connect(@"com:\\COM9"));
            try
            {
                galileo.StartSession();
                // A report the instrument lacks gives an empty array rather than an exception.
                Assert.Empty(galileo.GetReport(DeviceType.USBDensity, "Missing.txt"));
                Assert.True(galileo.CloseSession());
            }
            finally
            {
                galileo.Disconnect();
            }
        }

        [Fact]
        public void ConnectingToAPortWithoutDeviceFails()
        {
            // Nothing is attached to COM8, so Connect returns false and leaves the client
            // disconnected.
            Assert.False(GalileoClient.Instance.Connect(@"com:\\COM8"));
            Assert.False(GalileoClient.Instance.Connected);
        }

        [Fact]
        public void SoapClientRunsASessionOverTheComTransport()
        {
            // A new LarsComClient talks to the instrument directly, bypassing the GalileoClient
            // singleton.
            LarsComClient client = new LarsComClient();
            client.start(new Uri(@"com:\\COM9"), LarsComClient.LarsProtocol.soap);
            try
            {
                Assert.False(string.IsNullOrEmpty(client.openSession()));
                Assert.Equal("DR40", client.getInstrumentInfo().instrumentType);
                Assert.True(client.enterService("Technician"));
                // Through this client the state after enterService reads SessionRunning, not the
                // Active that GalileoClient reports.
                Assert.Equal(ServiceState.SessionRunning, client.getServiceState());
                // The file path is the instrument's applicationfolder.lars property followed
                // directly by the file name.
                Assert.Equal(InstrumentFile("Adjustment.csv"), client.getFile(client.getProperty("applicationfolder.lars") + "Adjustment.csv"));
                Assert.True(client.closeSession());
            }
            finally
            {
                client.stop();
            }
        }
    }
}
