using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LARSII.Language;
using LARSII.Modules;
using LARSII.Modules.Rallara;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using PRIRONOR.Lars.Core;
using Xunit;

namespace LARSII.Tests.LarsIIMaintenance
{
    /// <summary>
    /// Data page jobs run from their ribbon buttons in the main window against the simulated balance:
    /// the ESD mode of a DA.000 balance, the delete of a Rallara tolerance profile and the test parameters.
    /// </summary>
    [Collection("DSM agent")]
    public class DataPageMainFormTests
    {
        public DataPageMainFormTests(DsmAgentFixture agent)
        {
        }

        /// <summary>Connects, and leaves the test parameters that the connect opens as a user does.</summary>
        private static void Connect(MainFormSession session)
        {
            session.Connect();
            MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();
        }

        /// <summary>
        /// Set ESD Mode shows what the balance's ESD kit holds; Load, confirmed, sets the other mode, the
        /// kit and the balance restart, and the program connects again, saving the report, which holds the mode set.
        /// </summary>
        [Fact]
        public void EsdModeIsSetAndTheBalanceConnectedAgain()
        {
            using (MainFormSession session = new MainFormSession("Lotus/DA"))
            {
                Connect(session);
                session.Click("dataESD");
                ESDTest screen = Assert.IsType<ESDTest>(session.Module);
                Assert.True(session.Pump(() => MainFormSession.Find<Label>(screen, "ESDSWIDValue").Text == "30421234", 20000));
                Assert.Equal("Standard", MainFormSession.Find<Label>(screen, "ESDModeValue").Text);

                string saved = Path.Combine(Path.GetTempPath(), "LarsEsdReport.xml");
                ServiceReport.Instance.FileName = saved;
                Form last = null;
                int answers = 0;
                session.Answer = dialog =>
                {
                    if (dialog is ConnectWizardForm)
                    {
                        // The reconnect's wizard runs inside the pump's DoEvents, where Mono raises no
                        // Application.Idle, on which the wizard reads the balance; the program's loop raises it.
                        Application.RaiseIdle(System.EventArgs.Empty);
                        return false;
                    }
                    if (answers == 2)
                        return false;
                    if (dialog != last)
                    {
                        // the new mode confirmed, then the question whether to save the report before connecting again
                        last = dialog;
                        dialog.DialogResult = ++answers == 1 ? DialogResult.OK : DialogResult.Yes;
                    }
                    return true;
                };
                MainFormSession.Find<RadioButton>(screen, "ESDSetRobust").Checked = true;
                MainFormSession.Find<SimpleButton>(screen, "buttonLoad").PerformClick();
                Assert.True(session.Pump(() => answers == 2 && !(bool)session.Field("restartAfterESD"), 60000));
                System.Xml.XmlDocument report = new System.Xml.XmlDocument();
                report.Load(saved);
                File.Delete(saved);
                Assert.Equal("Robust", report.SelectSingleNode("//ESD/ESDMode/data/value").InnerText);
                MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();   // the test parameters the connect opens
                if (!session.Device.IsCurrentDevice())
                    Connect(session);   // identification took a wrong turn

                session.Click("dataESD");
                screen = Assert.IsType<ESDTest>(session.Module);
                Assert.True(session.Pump(() => MainFormSession.Find<Label>(screen, "ESDModeValue").Text == "Robust", 20000));
            }
        }

        /// <summary>
        /// Report Balance Filter Settings ▸ Offline: Get Data for 1234567890 picks the "Any type" filter, whose
        /// settings alone are offered; chosen, OK puts them into the service report, which File ▸ Save writes.
        /// </summary>
        [Fact]
        public void BalanceFilterSettingsGoIntoTheSavedReport()
        {
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                session.Click("dataBalanceFilterSettingsOffline");
                BalanceFilterOffline screen = Assert.IsType<BalanceFilterOffline>(session.Module);
                MainFormSession.Find<TextEdit>(screen, "textEditSerialNumber").Text = "1234567890";
                MainFormSession.Find<SimpleButton>(screen, "btnGetData").PerformClick();
                Control settings = MainFormSession.Find<Control>(screen, "filterSettings");
                ComboBoxEdit[] shown = settings.Controls.OfType<ComboBoxEdit>().Where(c => c.Visible && c.Enabled).ToArray();
                Assert.Equal(new[] { "comboBoxEditAutoZero", "comboBoxEditEnvironment", "comboBoxEditUnit", "comboBoxEditValueRelease", "comboBoxEditWeighingMode" },
                    shown.Select(c => c.Name).OrderBy(n => n));
                foreach (ComboBoxEdit combo in shown)
                    combo.SelectedIndex = 1;   // mg, Dosing, Standard, Reliable, On
                MainFormSession.Find<SimpleButton>(screen, "buttonOK").PerformClick();
                Assert.Empty(session.Boxes);

                System.Xml.XmlNode block = session.SaveReport().SelectSingleNode("//balancefiltersettings");
                Assert.Equal("XS205", block.SelectSingleNode("data[@name='Balance Type']/@value").Value);
                Assert.Equal("Dosing", block.SelectSingleNode("data[@name='Weighing Mode']/@value").Value);
                Assert.Equal("On", block.SelectSingleNode("data[@name='Autozero']/@value").Value);
            }
        }

        /// <summary>Manage Tolerance Profile: Delete on a profile that is not the default one takes it off the balance.</summary>
        [Fact]
        public void ToleranceProfileIsDeletedFromTheBalance()
        {
            using (MainFormSession session = new MainFormSession("DaVinci"))
            {
                Connect(session);
                session.Click("dataManageToleranceProfile");
                XtraTabControl profiles = MainFormSession.Find<XtraTabControl>(session.Module, "tabToleranceProfileManager");
                Assert.True(session.Pump(() => profiles.TabPages.Count == 4, 30000));

                XtraTabPage second = profiles.TabPages.Cast<XtraTabPage>().Single(p => p.Name == "pageEdit2");
                profiles.SelectedTabPage = second;
                XtraTabControl steps = MainFormSession.Find<XtraTabControl>(second, "ToleranceStandardTab");
                steps.SelectedTabPage = steps.TabPages.Cast<XtraTabPage>().Single(p => p.Name == "tabPageDelete");
                SimpleButton delete = MainFormSession.Find<SimpleButton>(steps.SelectedTabPage, "btnRallaraLoadDelete");
                Assert.True(delete.Enabled);
                delete.PerformClick();
                Assert.True(session.Pump(() => session.Boxes.Contains(LanguageHelper.GetCaption("ToleranceProfileDeleted")), 20000));

                session.Click("dataManageToleranceProfile");
                profiles = MainFormSession.Find<XtraTabControl>(session.Module, "tabToleranceProfileManager");
                Assert.True(session.Pump(() => profiles.TabPages.Count == 3, 30000));
                Assert.DoesNotContain(profiles.TabPages.Cast<XtraTabPage>(), p => p.Name == "pageEdit2");
            }
        }

        /// <summary>
        /// Manage Tolerance Profile: Load writes the profile to the balance and ends with its message, one without
        /// min-weigh entries once it is defined, one with them once its last entry is.
        /// </summary>
        [Fact]
        public void ToleranceProfileLoadEndsWithItsMessage()
        {
            using (MainFormSession session = new MainFormSession("DaVinci"))
            {
                Connect(session);
                string loaded = LanguageHelper.GetCaption("ToleranceProfileLoaded");
                foreach (string profile in new[] { "pageEdit2", "pageEdit1" })
                {
                    session.Click("dataManageToleranceProfile");
                    XtraTabControl profiles = MainFormSession.Find<XtraTabControl>(session.Module, "tabToleranceProfileManager");
                    Assert.True(session.Pump(() => profiles.TabPages.Count == 4, 30000));
                    XtraTabPage page = profiles.TabPages.Cast<XtraTabPage>().Single(p => p.Name == profile);
                    profiles.SelectedTabPage = page;
                    XtraTabControl steps = MainFormSession.Find<XtraTabControl>(page, "ToleranceStandardTab");
                    if (profile == "pageEdit1")
                    {
                        // its min-weigh entry's minimum weight, which the balance doesn't list (its smallest net weight is 0.02 g)
                        steps.SelectedTabPage = steps.TabPages.Cast<XtraTabPage>().Single(p => p.Name == "tabPageDefineMinWeigh");
                        TextEdit minimumWeight = MainFormSession.Find<TextEdit>(page, "txtEditRallaraMinWeight1");
                        minimumWeight.Text = "0.005";
                        minimumWeight.DataBindings[0].WriteValue();
                    }
                    steps.SelectedTabPage = steps.TabPages.Cast<XtraTabPage>().Single(p => p.Name == "tabPageLoad");
                    int before = session.Boxes.Count(b => b == loaded);
                    MainFormSession.Find<SimpleButton>(steps.SelectedTabPage, "btnRallaraLoadDelete").PerformClick();
                    Assert.True(session.Pump(() => session.Boxes.Count(b => b == loaded) == before + 1, 20000), string.Join(" / ", session.Boxes));
                }
            }
        }

        /// <summary>
        /// Test Parameters: OK saves them in the data folder the start made; the page shows them when it opens
        /// again, and after a new start, also in another <paramref name="startCulture"/> than the one they were saved
        /// in, Connect takes them from the file instead of asking.
        /// </summary>
        [Theory]
        [InlineData("en-US", "en-US")]
        [InlineData("de-DE", "en-US")]
        public void TestParametersAreKeptInTheDataFolder(string savedCulture, string startCulture)
        {
            string saved = Path.Combine(LarsApplication.DataFolderRoot, "Data", "General", "GodotTolerances.xml");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(savedCulture);
                using (MainFormSession session = new MainFormSession("Lotus"))
                {
                    Connect(session);
                    session.Click("dataTolerances");
                    TestParametersModule page = Assert.IsType<TestParametersModule>(session.Module);
                    page.Tolerances.EccentricityReferenceWeight = 100m;
                    page.Tolerances.EccentricityTolerance = 0.02m;
                    MainFormSession.Find<SimpleButton>(page, "buttonOK").PerformClick();
                    Assert.True(File.Exists(saved));

                    session.Click("dataTolerances");
                    page = Assert.IsType<TestParametersModule>(session.Module);
                    Assert.Equal(100m, page.Tolerances.EccentricityReferenceWeight);
                    Assert.Equal(0.02m, page.Tolerances.EccentricityTolerance);
                }
                Thread.CurrentThread.CurrentCulture = new CultureInfo(startCulture);
                using (MainFormSession session = new MainFormSession("Lotus"))
                {
                    session.Connect();
                    Assert.IsNotType<TestParametersModule>(session.Module);
                    Assert.Equal(100m, ToleranceTable.Instance.ModelParams.Eccentricity.ReferenceWeight);
                    Assert.Equal(0.02m, ToleranceTable.Instance.ModelParams.Eccentricity.Tolerance);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(saved); // the other tests connect without tolerances
            }
        }
    }
}
