using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LARSII.Language;
using LARSII.Modules;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using PRIRONOR.Lars.Usp41Certificate;
using Xunit;

namespace LARSII.Tests.LarsIIAdjustTest
{
    /// <summary>
    /// Test > MinWeigh-Online and USP41 MinWeigh-Online: the settings, tare test and certificate pages run
    /// their services with the steps and states the pages name, against the simulated balance (the USP41
    /// settings page asks the DSM agent for the technician's name). MinWeigh-Offline takes the balance's
    /// data from the DSM agent.
    /// </summary>
    [Collection("DSM agent")]
    public class MinWeighAndComparatorTests
    {
        readonly DsmAgentFixture agent;

        public MinWeighAndComparatorTests(DsmAgentFixture agent)
        {
            this.agent = agent;
        }

        /// <summary>Lets the page's service run in the message loop until the condition holds (or 30 s pass).</summary>
        private static void RunUntil(Func<bool> done)
        {
            DateTime deadline = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Sets an editor's value and writes it to the settings, as leaving the field does.</summary>
        private static void Enter(Control module, string name, Action<Control> value)
        {
            Control editor = MainFormSession.Find<Control>(module, name);
            value(editor);
            foreach (Binding binding in editor.DataBindings)
                binding.WriteValue();
        }

        /// <summary>
        /// Test > MinWeigh > Offline, as the main window opens it, shows its Settings page; after Get Data for
        /// serial 1234567890 the family is "Any type", the settings lock, and Tare 1's test starts with them, its header showing the tare,
        /// the minimum weight and the relative error as the settings hold them.
        /// </summary>
        [Fact]
        public void MinWeighOfflineOpensOnItsSettingsAndLocksThemAfterGetData()
        {
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                session.Click("testMinWeighOffline");
                MinWeighOffline module = Assert.IsType<MinWeighOffline>(session.Module);
                XtraTabControl tabs = MainFormSession.Find<XtraTabControl>(module, "tabMinWeigh");
                Assert.Equal("pageSettings", tabs.SelectedTabPage.Name);

                Enter(module, "textEditSerialNumber", c => c.Text = "1234567890");
                MainFormSession.Find<SimpleButton>(module, "btnGetData").PerformClick();
                Assert.Equal("XS205", MainFormSession.Find<TextEdit>(module, "textEditBalance").Text);
                Assert.Equal("Any type", ((ObjectCollection)MainFormSession.Find<ComboBoxEdit>(module, "comboBoxEditBalanceFamily").SelectedItem).Text);
                Enter(module, "comboBoxEditUnit", c => ((ComboBoxEdit)c).SelectedIndex = 0);   // g
                XtraTabControl settings = MainFormSession.Find<XtraTabControl>(module, "xtraTabSettings");
                settings.SelectedTabPage = MainFormSession.Find<XtraTabPage>(module, "settingsTabTestParameters");
                Enter(module, "comboBoxEditExpansionFactor", c => ((ComboBoxEdit)c).SelectedIndex = 0);   // 2-s
                settings.SelectedTabPage = MainFormSession.Find<XtraTabPage>(module, "settingsTabTare1");
                Enter(module, "textEditTare1Tare", c => c.Text = "10");
                Enter(module, "textEditTare1MinWeight", c => c.Text = "0.05");
                CheckButton lockButton = MainFormSession.Find<CheckButton>(module, "checkButtonSettingsUnlock");
                lockButton.PerformClick();
                Assert.Empty(session.Boxes);
                Assert.True(lockButton.Checked);

                XtraTabPage tare1 = MainFormSession.Find<XtraTabPage>(module, "pageTare1");
                tabs.SelectedTabPage = tare1;
                MainFormSession.Find<SimpleButton>(tare1, "buttonStartNextAccept").PerformClick();
                Assert.Equal(">= 10.00 g", MainFormSession.Find<LabelControl>(tare1, "labelControlTestTareWeight").Text);   // the minimum weight's decimals
                Assert.Equal("0.05 g", MainFormSession.Find<LabelControl>(tare1, "labelControlTestMinWeight").Text);
                Assert.Equal("0.1 %", MainFormSession.Find<LabelControl>(tare1, "labelControlMaxPermissibleRelErr").Text);
            }
        }

        /// <summary>Types the reading into the grid's cell being edited and clicks the button, as Next after typing does.</summary>
        private static void TypeAndClick(DataGridView grid, string reading, SimpleButton button)
        {
            grid.EditingControl.Text = reading;
            button.Focus();   // the click takes the focus from the grid, which keeps the reading
            button.PerformClick();
        }

        /// <summary>
        /// Test > USP<41> > Offline from Get Data to its certificate: Tare 1 with ten typed tare/load pairs, which pass the relative error its header shows,
        /// eccentricity with five typed readings within the model's tolerance, sensitivity at 220 g with a weight set of 200 g and 20 g;
        /// the certificate is written under ServiceReport and sent to the DSM agent.
        /// </summary>
        [Fact]
        public void Usp41OfflineRunsFromGetDataThroughTareEccentricityAndSensitivityToItsCertificate()
        {
            string weights = Path.Combine(LarsApplication.DataFolderRoot, "Data", "WeightSet.xml");
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                TestWeightSet set = new TestWeightSet { WeightSetNumber = "WS-41", Class = "E2", CertificateNumber = "C-41",
                    DateOfIssue = DateTime.Today.ToString("yyyy-MM-dd"), CalibrationDueDate = DateTime.Today.AddYears(1).ToString("yyyy-MM-dd") };
                set.Weights.Add(new TestWeightItem(1, "200", "200.00005", "g"));
                set.Weights.Add(new TestWeightItem(2, "20", "20.00001", "g"));
                TestWeight.SaveAllWeightSets(new List<TestWeightSet> { set }, weights);
                session.Click("testUspOffline");
                USP41MinWeighOffline module = Assert.IsType<USP41MinWeighOffline>(session.Module);
                XtraTabControl tabs = MainFormSession.Find<XtraTabControl>(module, "tabMinWeigh");

                Enter(module, "textEditSerialNumber", c => c.Text = "1234567890");
                MainFormSession.Find<SimpleButton>(module, "btnGetData").PerformClick();
                Assert.Equal("XS205", MainFormSession.Find<TextEdit>(module, "textEditBalance").Text);
                Enter(module, "comboBoxEditUnit", c => ((ComboBoxEdit)c).SelectedIndex = 0);   // g
                XtraTabControl settings = MainFormSession.Find<XtraTabControl>(module, "xtraTabSettings");
                settings.SelectedTabPage = MainFormSession.Find<XtraTabPage>(module, "settingsTabTestParameters");
                Enter(module, "comboBoxEditWeightSet", c => ((ComboBoxEdit)c).SelectedItem = "WS-41");
                Enter(module, "checkEditLinearity", c => ((CheckEdit)c).Checked = false);   // sensitivity instead
                settings.SelectedTabPage = MainFormSession.Find<XtraTabPage>(module, "settingsTabTest");
                Enter(module, "textEditTare1Tare", c => c.Text = "10");
                Enter(module, "textEditTare1TargetSmallest", c => c.Text = "0.05");
                Enter(module, "textEditTare1MinWeight", c => c.Text = "20");
                MainFormSession.Find<CheckButton>(module, "checkButtonSettingsUnlock").PerformClick();
                Assert.Empty(session.Boxes);

                XtraTabPage tare1 = MainFormSession.Find<XtraTabPage>(module, "pageTare1");
                tabs.SelectedTabPage = tare1;
                DataGridView grid = MainFormSession.Find<DataGridView>(tare1, "dataGridViewTare");
                SimpleButton next = MainFormSession.Find<SimpleButton>(tare1, "buttonStartNextAccept");
                next.PerformClick();
                for (int i = 0; i < 10; i++)
                {
                    TypeAndClick(grid, "10.00", next);
                    TypeAndClick(grid, i % 2 == 0 ? "30.00" : "30.01", next);
                }
                Assert.Equal("20.01", grid.Rows[1].Cells["ColumnDifference"].FormattedValue);   // the readings' two decimals
                // The header shows the settings' relative error (0.1 %); 2 s of the loads (0.0053 g) over 20 g is 0.053 % and passes.
                Assert.Equal("0.10 %", MainFormSession.Find<LabelControl>(tare1, "labelControlMaxPermissibleRelErr").Text);
                Assert.Equal(LanguageHelper.GetCaption("ttPassed"), MainFormSession.Find<LabelControl>(tare1, "labelControlTestStatus").Text);
                DialogResult? reply = DialogResult.OK;   // Continue? (accepts the tare test)
                session.Answer = dialog =>
                {
                    if (reply == null)
                        return false;
                    dialog.DialogResult = reply.Value;
                    reply = null;
                    return true;
                };
                next.PerformClick();   // Accept
                Assert.Null(reply);

                reply = DialogResult.Yes;   // Proceed to the accuracy test?
                XtraTabPage eccentricity = MainFormSession.Find<XtraTabPage>(module, "pageEccentricity");
                tabs.SelectedTabPage = eccentricity;
                Assert.Null(reply);
                string[] readings = { "100.00", "100.02", "99.98", "100.01", "100.09" };   // XS205's tolerance is 0.1 g
                for (int i = 0; i < readings.Length; i++)
                    MainFormSession.Find<TextEdit>(eccentricity, "textEditReading" + i).Text = readings[i];
                MainFormSession.Find<SimpleButton>(eccentricity, "buttonNext").PerformClick();
                Assert.Equal(LanguageHelper.GetCaption("ttPassed"), MainFormSession.Find<LabelControl>(eccentricity, "labelResult").Text);

                XtraTabPage sensitivity = MainFormSession.Find<XtraTabPage>(module, "pageSensitivity");
                tabs.SelectedTabPage = sensitivity;
                SimpleButton sensitivityNext = MainFormSession.Find<SimpleButton>(sensitivity, "buttonNext");
                sensitivityNext.PerformClick();   // the test point, 220 g
                sensitivityNext.PerformClick();   // its weights' CMV
                DataGridView points = MainFormSession.Find<DataGridView>(sensitivity, "LinearityTestDataGridView");
                TypeAndClick(points, "220.05", sensitivityNext);   // Done
                Assert.Empty(session.Boxes);

                tabs.SelectedTabPage = MainFormSession.Find<XtraTabPage>(module, "pageCertificate");
                Assert.Empty(session.Boxes);
                MainFormSession.Find<SimpleButton>(module, "simpleButtonCertificate").PerformClick();
                Assert.Equal(new[] { LanguageHelper.GetCaption("ID_MSG_CERTSENTTODSM") }, session.Boxes);
                string[] sent = Directory.GetFiles(Path.Combine(agent.Folder, "servicefiles", "1234567890"), "USPL1234567890_XS205_*")
                    .Where(f => !f.EndsWith(".documenttype.xml")).ToArray();
                string written = Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport", "MinWeigh", Path.GetFileName(Assert.Single(sent)));
                XmlDocument certificate = new XmlDocument { InnerXml = File.ReadAllText(written).TrimStart('\uFEFF') };
                File.Delete(written);
                File.Delete(weights);
                Assert.Equal("Pass", certificate.SelectSingleNode("UspCertificate/AccuracySummary/AsFoundEccentricityResult").InnerText);
                Assert.Equal("0.05", certificate.SelectSingleNode("UspCertificate/Sensitivity/SensitivityTest/SensitivityAsFound/Deviation").InnerText);
                Assert.Equal("Pass", certificate.SelectSingleNode("UspCertificate/AccuracySummary/AsFoundSensitivityResult").InnerText);
            }
        }

        /// <summary>
        /// Test > MinWeigh > Online before Connect: the main window says that no balance is there and opens no screen.
        /// </summary>
        [Fact]
        public void MinWeighOnlineWithoutABalanceSaysSo()
        {
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                session.Click("testMinWeighOnline");
                Assert.Single(session.Boxes);
                Assert.Null(session.Module);
            }
        }

        [Fact]
        public void MinWeighOnlineSettingsPageReadsTheMethodAndItsTareAndMinimumWeightFromTheBalance()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            using (Form form = new Form())
            {
                MinWeighOnlineTestResult result = new MinWeighOnlineTestResult();
                TareSettingsOnline page = new TareSettingsOnline(result);
                form.Controls.Add(page);
                form.Show();
                page.Start();
                RunUntil(() => result.MinWeighSettings.BalanceFamily == 11);
                page.End();
                // The balance has no door drive: the page takes the family the service found for it.
                Assert.Equal(11, result.MinWeighSettings.BalanceFamily);
                Assert.Equal("Method 1", result.MinWeighSettings.MethodName);
                Assert.Equal(10.0, result.MinWeighSettings.TareValue1, 3);
                Assert.Equal(1.0, result.MinWeighSettings.MinWeighValue1, 3);
            }
        }

        [Fact]
        public void Usp41OnlineSettingsPageReadsTheBalancesSettingsAndLimitsFromADuplo()
        {
            // The balance's data read as after Connect tell that it is a Duplo.
            using (SimulatedDevice device = new SimulatedDevice("Duplo"))
            using (DeviceSession session = new DeviceSession(device))
            using (Form form = new Form())
            {
                USP41MinWeighOnlineTestResult result = new USP41MinWeighOnlineTestResult();
                USP41TareSettingsOnline page = new USP41TareSettingsOnline(true, result, new BindingList<TestWeightSet>(), new UspCertificate());
                form.Controls.Add(page);
                form.Show();
                page.StartFunction();
                RunUntil(() => result.MinWeighSettings.ValueRelease == 2);
                page.EndFunction();
                // The value release is taken into the settings by the page when the service reports the values read.
                Assert.Equal(2, result.MinWeighSettings.ValueRelease);
                Assert.Equal(10.0, result.MinWeighSettings.TareValue1, 3);
                Assert.Equal(1.0, result.MinWeighSettings.MinWeighValue1, 3);
            }
        }

        /// <summary>
        /// The MinWeigh-Online and USP41 MinWeigh-Online settings pages on a balance that answers no query (its boot
        /// monitor runs): the page's service stops waiting and ends with its no-answer error after about 20 s.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void OnlineSettingsPageStopsWaitingForABalanceThatDoesNotAnswer(bool usp41)
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            using (Form form = new Form())
            {
                ((SerialInterface)DeviceManager.Instance.Interface).Send("XP3100");   // the boot monitor starts
                System.Threading.Thread.Sleep(500);   // its ready reply comes before the page starts
                bool ended = false;   // the page's service has told the page that it ended
                ServiceNotification listener = (sender, e) => ended |= e.Result.State == ActivityEventState.Finished;
                LarsApplication.Instance.ServiceNotify += listener;
                Activity activity;
                Action end;
                if (usp41)
                {
                    USP41TareSettingsOnline page = new USP41TareSettingsOnline(true, new USP41MinWeighOnlineTestResult(), new BindingList<TestWeightSet>(), new UspCertificate());
                    form.Controls.Add(page);
                    form.Show();
                    page.StartFunction();
                    activity = page.Activity;
                    end = page.EndFunction;
                }
                else
                {
                    TareSettingsOnline page = new TareSettingsOnline(new MinWeighOnlineTestResult());
                    form.Controls.Add(page);
                    form.Show();
                    page.Start();
                    activity = page.Activity;
                    end = page.End;
                }
                RunUntil(() => ended);
                end();
                LarsApplication.Instance.ServiceNotify -= listener;
                Assert.True(ended);
                Assert.Equal(usp41 ? DevicePackageError.ParameterNotReadable : DevicePackageError.ActivityNoAnswerReceived, activity.Result.Error);
            }
        }

        [Fact]
        public void MinWeighOnlineTareTestZeroesThenWeighsTheTareAndItsWeight()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                // As TareTestOnline.Start and PerformTareTestTask: the service, the zeroing, the pre-tare and the tare reading.
                MinWeighOnlineTestResult result = new MinWeighOnlineTestResult();
                session.Start(LarsServiceId.Tare).Execute(result.MinWeighSettings, TareGroup.Min1, result);
                Assert.Equal(ActivityEventState.Resetted, session.Run(() => session.Activity.Execute(DevicePackageFunction.ResetBalance), ActivityEventState.Resetted).Result.State);
                Assert.Equal(20.0, ((Weight)session.Weigh(20, new object[] { DevicePackageFunction.GetWeight, false }, ActivityEventState.Success).Result.Data).Value);
                Assert.Equal(25.0, ((Weight)session.Weigh(25, new object[] { DevicePackageFunction.GetTaringWeight }, ActivityEventState.Success).Result.Data).Value);
            }
        }

        [Fact]
        public void Usp41OnlineTareTestZeroesThenWeighsTheTareAndItsWeight()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                // As USP41TareTestOnline.Start and PerformTareTestTask.
                USP41MinWeighOnlineTestResult result = new USP41MinWeighOnlineTestResult();
                session.Start(LarsServiceId.USP41TareTest).Execute(result.MinWeighSettings, USP41TareGroup.Tare1, result);
                Assert.Equal(ActivityEventState.WeighingActivityInProgress, session.Run(() => session.Activity.Execute(DevicePackageFunction.ResetTare), ActivityEventState.WeighingActivityInProgress).Result.State);
                Assert.Equal(20.0, ((Weight)session.Weigh(20, new object[] { DevicePackageFunction.ReadWeightValue, false }, ActivityEventState.ValueUpdated).Result.Data).Value);
                Assert.Equal(25.0, ((Weight)session.Weigh(25, new object[] { DevicePackageFunction.Tare }, ActivityEventState.ValueUpdated).Result.Data).Value);
            }
        }

        [Fact]
        public void MinWeighOnlineCertificatePageLoadsTheLimitsIntoTheBalanceAndWaitsForItsRestart()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                // As TareCertificateOnline: Load only.
                MinWeighOnlineTestResult result = new MinWeighOnlineTestResult();
                result.MinWeighSettings.MethodName = "Method 1";
                LoadDataIntoBalance load = (LoadDataIntoBalance)session.Start(LarsServiceId.MINWEIGH_LOAD_EXEC);
                List<LoadDataIntoBalance.LoadDataMessage> messages = new List<LoadDataIntoBalance.LoadDataMessage>();
                session.Answer = (sender, e) =>
                {
                    if (sender == load && e.Result.State == ActivityEventState.Finished)
                    {
                        messages.Add(load.Message);
                    }
                };
                load.Execute(result);
                load.Execute(DevicePackageFunction.Test);
                RunUntil(() => messages.Contains(LoadDataIntoBalance.LoadDataMessage.MESSAGE_LOAD_SUCC));
                Assert.Equal(new List<LoadDataIntoBalance.LoadDataMessage> { LoadDataIntoBalance.LoadDataMessage.MESSAGE_LOAD_START,
                    LoadDataIntoBalance.LoadDataMessage.MESSAGE_END, LoadDataIntoBalance.LoadDataMessage.MESSAGE_LOAD_SUCC }, messages);
            }
        }

        [Fact]
        public void Usp41OnlineCertificatePageLoadsTheLimitsIntoADuplo()
        {
            // The balance's data read as after Connect tell that it is a Duplo.
            using (SimulatedDevice device = new SimulatedDevice("Duplo"))
            using (DeviceSession session = new DeviceSession(device))
            {
                // As USP41CertificateOnline: Load.
                USP41MinWeighOnlineTestResult result = new USP41MinWeighOnlineTestResult();
                USP41LoadDataIntoBalance load = (USP41LoadDataIntoBalance)session.Start(LarsServiceId.USP41TareCertificateOnline);
                load.Execute(result);
                Assert.Equal(ActivityEventState.Finished, session.RunWithMessageLoop(() => load.Execute(DevicePackageFunction.BnLoad), ActivityEventState.Finished).Result.State);
                Assert.Equal(USP41LoadDataIntoBalance.USP41LoadDataMessage.LoadSuccess, load.Message);
            }
        }
    }
}
