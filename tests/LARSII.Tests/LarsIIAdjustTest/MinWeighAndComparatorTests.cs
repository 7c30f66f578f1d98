using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LARSII.Modules;
using LARSII.Tests.LarsII;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.DataTypes;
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
        /// serial 1234567890 the family is "Any type", the settings lock, and Tare 1's test starts with them.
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
                Assert.Equal(">= 10 g", MainFormSession.Find<LabelControl>(tare1, "labelControlTestTareWeight").Text);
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
