using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LARSII.Language;
using LARSII.Modules;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Usp41Certificate;
using Xunit;

namespace LARSII.Tests.LarsIIAdjustTest
{
    /// <summary>
    /// The Test page's other jobs (low-load repeatability, device temperature, the comparator tests and
    /// certificate, the min-weigh and USP41 certificates), run through the services and pages their
    /// screens start, against the simulated balance. Results go into the service report and
    /// certificates to the DSM agent.
    /// </summary>
    [Collection("DSM agent")]
    public class TestPageTests
    {
        readonly DsmAgentFixture agent;

        public TestPageTests(DsmAgentFixture agent)
        {
            this.agent = agent;
        }

        /// <summary>Clicks the button and closes the message boxes the click opens; returns their captions.</summary>
        private static List<string> Click(Control button)
        {
            List<string> boxes = new List<string>();
            using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                answer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        boxes.Add(box.Text);
                        box.Close();
                    }
                };
                answer.Start();
                ((IButtonControl)button).PerformClick();
            }
            return boxes;
        }


        private static object[] Step(params object[] args)
        {
            return args;
        }

        /// <summary>The service report with one item filed, as saved.</summary>
        private static XmlDocument Report(DataID id, object data)
        {
            LanguageHelper.LoadLanguageXML("English");
            ServiceReport report = ServiceReport.Instance;
            report.WebBrowser = new WebBrowser();
            ServiceReport.Reset();
            ServiceReport.AppendeNewReport();
            report.Update(new DataItem(id, data, DataItemState.Test));
            string file = Path.Combine(Path.GetTempPath(), "LarsTestPageReport.xml");
            report.FileName = file;
            report.Save(false);
            XmlDocument saved = new XmlDocument();
            saved.Load(file);
            File.Delete(file);
            return saved;
        }

        [Theory]
        [InlineData(0.0002, true)]
        [InlineData(0.0030, false)]
        public void LowLoadRepeatabilityTakesTheEnteredParametersAndGoesIntoTheReport(double spread, bool passed)
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                // The screen's start: a reading of the empty pan gives the precision, then the service prepares.
                session.Device.SetLoad(0);
                session.Run(() => session.Start(LarsServiceId.RepeatabilityLowLoadTest).Execute(), ActivityEventState.Idle);
                double[] loads = { 10, 10 + spread, 10 - spread };
                UpdatedEventArgs e = session.Weigh(0, Step(DevicePackageFunction.PrepareTest, "10", "0.001", "3"), ActivityEventState.Started);
                for (int i = 0; i < loads.Length; i++)
                {
                    e = session.Weigh(loads[i], Step(DevicePackageFunction.GetWeight), ActivityEventState.Started, ActivityEventState.Ended);
                    if (i < loads.Length - 1)
                    {
                        e = session.Weigh(0, Step(DevicePackageFunction.GetWeight), ActivityEventState.Started);
                    }
                }

                RepeatabilityTestResult result = (RepeatabilityTestResult)e.Result.Data;
                Assert.Equal(ActivityEventState.Ended, e.Result.State);
                Assert.Equal(passed, result.Passed);
                XmlNode test = Report(DataID.RepeatabilityLowLoad, result).SelectSingleNode("//test[@repeatabilitytestlowload='yes']");
                Assert.NotNull(test);
            }
        }
    
        [Theory]
        [InlineData(0.0001, true)]
        [InlineData(0.0030, false)]
        public void WeighComRepeatabilityAbaTaresAndJudgesTheDifferencesOfTheTestWeight(double spread, bool passed)
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                session.Device.SetLoad(0);
                session.Run(() => session.Start(LarsServiceId.WeighComRepeatabilityABATest).Execute(), ActivityEventState.Ready);
                WeighComRepeatabilityABATest test = (WeighComRepeatabilityABATest)session.Activity;
                // Nominal weight, stabilization time, target and number of weighings, then the tare.
                Assert.True(test.Execute(DevicePackageFunction.SetValue, "100", "1", "0.001", "5"));
                session.Run(() => test.Execute(DevicePackageFunction.PerformAction), ActivityEventState.Incomplete);
                UpdatedEventArgs e = null;
                for (int i = 0; i < 11; i++)
                {
                    // A B A ... A, as Next on the screen takes each reading.
                    double load = i % 2 == 0 ? 50 : 100 + (i % 4 == 1 ? spread : -spread);
                    session.Device.SetLoad(load);
                    // The reading is immediate: the operator waits out the stabilization time.
                    Thread.Sleep(1300);
                    e = session.Run(() => { test.SetStateToNextValue(); return test.Execute(DevicePackageFunction.Measure, true); },
                        ActivityEventState.Incomplete, ActivityEventState.Finished);
                }

                WeighComRepeatabilityABATestResult result = (WeighComRepeatabilityABATestResult)e.Result.Data;
                Assert.Equal(ActivityEventState.Finished, e.Result.State);
                Assert.Equal(5, result.Difference.Count);
                Assert.Equal(passed, result.Passed);
                Assert.NotNull(Report(DataID.RepeatabilityComparator, result).SelectSingleNode("//testreports/*"));
            }
        }

        /// <summary>
        /// The comparator linearity page: its service reports the start (the page fills its settings), each
        /// step (the page prompts for the next load), the end after three readings a load step, and the reset.
        /// </summary>
        [Fact]
        public void ComparatorLinearityRunsThroughItsStepsToTheEnd()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTest test =
                    (PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTest)session.Start(LarsServiceId.CC_Linearity);
                Assert.Equal(ActivityEventState.Init, session.Run(() => test.Execute(), ActivityEventState.Init).Result.State);
                // As CCLinearity's Next (20 g steps up to the model's 50 g: preloads 0 g and 20 g), then its
                // prompt's Continue for each weighing.
                Assert.True(test.Execute((DevicePackageFunction)SupportedFunction.Start, "20", "1", "0.1"));
                UpdatedEventArgs e = session.Run(() => test.Execute((DevicePackageFunction)SupportedFunction.Continue), ActivityEventState.Busy);
                for (int step = 0; step < 6; step++)
                {
                    Assert.Equal(ActivityEventState.Busy, e.Result.State);
                    test.SetStateToNextValue();
                    e = session.Run(() => test.Execute((DevicePackageFunction)SupportedFunction.Cancel, true), ActivityEventState.Busy, ActivityEventState.Done);
                }
                Assert.Equal(ActivityEventState.Done, e.Result.State);
                Assert.True(test.Done);
                Assert.Equal(ActivityEventState.OnReset, session.Run(() => test.Execute(DevicePackageFunction.Reset), ActivityEventState.OnReset).Result.State);
            }
        }

        /// <summary>
        /// The comparator sensitivity service, driven as its page (CCSensitivity) drives it: the start that fills the page's
        /// fields (Settings), Next's Config (a refused setting first) and Start (the tare, then the first prompt), each prompt's
        /// Continue (Stop, true) without, with and without the weight, to the end (Completed), then Undo and Reset.
        /// </summary>
        [Fact]
        public void ComparatorSensitivityRunsThroughItsTareAndReadingsToTheEnd()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorSensitivityTest test =
                    (PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorSensitivityTest)session.Start(LarsServiceId.ServiceSensitivityTest);
                Assert.Equal(ActivityEventState.Settings, session.Run(() => test.Execute(), ActivityEventState.Settings).Result.State);
                UpdatedEventArgs e = session.Run(() => test.Execute(DevicePackageFunction.Config, "100", "100", "0", "0.002"), ActivityEventState.Error);
                Assert.Equal(DevicePackageError.InvalidSetting, e.Result.Error);
                Assert.Equal((int)PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorSensitivityTest.FunctionError.StabilizationTimeIsEmpty, e.Result.CustomError);
                Assert.True(test.Execute(DevicePackageFunction.Config, "100", "100", "1", "0.002"));
                e = session.Run(() => test.Execute(DevicePackageFunction.Start), ActivityEventState.InProgress);
                foreach (double load in new[] { 0, 100.0015, 0 })
                {
                    Assert.Equal(ActivityEventState.InProgress, e.Result.State);
                    session.Device.SetLoad(load);
                    Thread.Sleep(1300);   // the prompt's stabilization time
                    test.SetStateToNextValue();
                    e = session.Run(() => test.Execute(DevicePackageFunction.Stop, true), ActivityEventState.InProgress, ActivityEventState.Completed);
                }
                Assert.Equal(ActivityEventState.Completed, e.Result.State);
                Assert.True(test.Done);
                PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorSensitivityTestResult result =
                    (PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorSensitivityTestResult)e.Result.Data;
                Assert.Equal(0.0015, result.SensitivityOffset, 5);
                Assert.True(result.Passed);
                Assert.Equal(ActivityEventState.Cancel, session.Run(() => test.Execute(DevicePackageFunction.Undo), ActivityEventState.Cancel).Result.State);
                Assert.Equal(2, result.WeightValues.Count);
                Assert.Equal(ActivityEventState.Terminated, session.Run(() => test.Execute(DevicePackageFunction.Reset), ActivityEventState.Terminated).Result.State);
            }
        }

        /// <summary>
        /// The comparator eccentricity service, driven as its page (CCEccentricity) drives it: the start from the calibration
        /// certificate that fills the page's fields (Initialize), Next's Initialize with the stabilization time, test weight,
        /// specification and pan shape, each prompt's Continue (Cancel, true) for the centre and the four positions, to the
        /// last position's end (StableCapture), then Undo (Data) and Reset.
        /// </summary>
        [Fact]
        public void ComparatorEccentricityTakesEachPositionToItsEnd()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                Activity test = session.Start(LarsServiceId.ComparatorEccentricityTest);
                Assert.Equal(ActivityEventState.Initialize, session.Run(() => test.Execute(true), ActivityEventState.Initialize).Result.State);
                UpdatedEventArgs e = session.Run(() => test.Execute(DevicePackageFunction.Initialize, "1", "100", "0.002",
                    PRIRONOR.Lars.Core.Tests.ComparatorCalibration.PanShapeEnum.Round), ActivityEventState.Capture);
                for (int i = 0; i < 9; i++)
                {
                    Assert.Equal(ActivityEventState.Capture, e.Result.State);
                    session.Device.SetLoad(i == 5 ? 100.003 : 100);
                    Thread.Sleep(1300);
                    e = session.Run(() => test.Execute(DevicePackageFunction.Cancel, true), ActivityEventState.Capture, ActivityEventState.StableCapture);
                }
                PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityTestResult result =
                    (PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityTestResult)e.Result.Data;
                Assert.Equal(ActivityEventState.StableCapture, e.Result.State);
                Assert.Equal(9, result.WeightValues.Count);
                Assert.False(result.Passed);
                Assert.Equal(ActivityEventState.Data, session.Run(() => test.Execute(DevicePackageFunction.Undo), ActivityEventState.Data).Result.State);
                Assert.Equal(8, result.WeightValues.Count);
                Assert.Equal(ActivityEventState.Retry, session.Run(() => test.Execute(DevicePackageFunction.Reset), ActivityEventState.Retry).Result.State);
            }
        }

        [Theory]
        [InlineData(0.0010, true)]
        [InlineData(0.0040, false)]
        public void ComparatorCornerLoadComparesEachCornerWithTheCentreReadingsAroundIt(double corner, bool passed)
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                session.Run(() => session.Start(LarsServiceId.ComparatorEccentricityTest).Execute(), ActivityEventState.New);
                // The stabilization time starts the test.
                session.Run(() => session.Activity.Execute(DevicePackageFunction.DirectCommand, "1"), ActivityEventState.Busy);
                UpdatedEventArgs e = null;
                for (int i = 0; i < 9; i++)
                {
                    // Centre, front, centre, left, centre, rear, centre, right, centre.
                    session.Device.SetLoad(i == 3 ? 100 + corner : 100);
                    Thread.Sleep(1300);
                    e = session.Run(() => session.Activity.Execute(DevicePackageFunction.GetSample, true), ActivityEventState.Busy, ActivityEventState.WaitingForInteraction);
                }

                PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityTestResult result =
                    (PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityTestResult)e.Result.Data;
                Assert.Equal(ActivityEventState.WaitingForInteraction, e.Result.State);
                Assert.Equal(corner, result.MaxDifference, 4);
                Assert.Equal(passed, result.Passed);
                Assert.NotNull(Report(DataID.EccentricityComparator, result).SelectSingleNode("//testreports/*"));
            }
        }

        [Fact]
        public void DeviceTemperatureIsReadAtTheIntervalAndRefusesOneOutOfRange()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                UpdatedEventArgs e = session.Run(() => session.Start(LarsServiceId.TemperatureTestService).Execute(), ActivityEventState.Completed);
                Assert.Equal(22.5, ((DeviceTemperatureResult)e.Result.Data).Temperature);
                // Set on the screen: 0 to 32000 ms; the screen shows its range message for this error.
                e = session.Run(() => session.Activity.Execute(DevicePackageFunction.SET, 40000), ActivityEventState.Error);
                Assert.Equal(ErrorCodes.E_OUTOFRANGE, e.Result.Error);
                Assert.True(session.Activity.Execute(DevicePackageFunction.SET, 500));
                Assert.Equal(500, ((DeviceTemperatureResult)session.Activity.Result.Data).TimeoutInMilliseconds);
            }
        }

        /// <summary>
        /// Test ▸ Terminal ▸ Backlight on the DaVinci: Start runs the test, the balance passes it, and
        /// Done puts it into the saved report.
        /// </summary>
        [Fact]
        public void TerminalTestRunToItsEndIsInTheSavedReport()
        {
            using (MainFormSession session = new MainFormSession("DaVinci"))
            {
                session.ConnectToTestParameters();
                MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();
                session.Click("testTerminalDisplayBacklight");
                Control module = session.Module;
                MainFormSession.Find<SimpleButton>(module, "buttonStart").PerformClick();
                SimpleButton done = MainFormSession.Find<SimpleButton>(module, "buttonCancel");
                Assert.True(session.Pump(() => done.Text == LanguageHelper.GetCaption("buttonDone"), 10000));
                done.PerformClick();

                XmlNode test = session.SaveReport().SelectSingleNode("mainreport/*/testreports/test[@davinciterminaltest='yes']");
                Assert.Equal(LanguageHelper.GetCaption("testTerminalReportLabel") + LanguageHelper.GetCaption("testTerminalDisplayBacklight"), test.Attributes["text"].Value);
                Assert.Equal(LanguageHelper.GetCaption("ttPassed"), test.SelectSingleNode("testresult").InnerText);
            }
        }

        /// <summary>
        /// Test ▸ Buzzer Test on the FireFox: the balance runs it to its end, the program says so and the
        /// saved report keeps the test among its activities.
        /// </summary>
        [Fact]
        public void FireFoxDeviceTestRunToItsEndIsInTheSavedReport()
        {
            using (MainFormSession session = new MainFormSession("FireFox"))
            {
                session.ConnectToTestParameters();
                MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();
                session.Click("buzzerTest");
                Assert.True(session.Pump(() => session.Boxes.Count == 1, 10000));
                Assert.Equal(LanguageHelper.GetCaption("IDS_MSG_BUZZERTESTSUCCESS"), session.Boxes[0]);

                Assert.Equal("Buzzer Test",
                    session.SaveReport().SelectSingleNode("mainreport/*/activities/FFTestExecuted/message/@text").Value);
            }
        }

        [Fact]
        public void MinWeighCertificateIsWrittenToItsFolderAndSentToTheDsm()
        {
            // The program's start keeps its culture; the certificate page of Test > MinWeigh-Offline, as the module builds it.
            LarsApplication.SavedCultureInfo = Application.CurrentCulture;
            MinWeighOfflineTestResult testResult = new MinWeighOfflineTestResult();
            MinWeighSettings settings = testResult.MinWeighSettings;
            settings.Serial = "1234567890";
            settings.Balance = "XS204DR";
            settings.TestType = 2;
            settings.Unit = PRIRONOR.DevicePackage.DataTypes.Unit.Gram;
            settings.MinWeighBalanceData.CustomerName = "C-0001";
            TareCertificate page = new TareCertificate(settings, new TestDataCollection());
            using (Form host = new Form())
            {
                host.Controls.Add(page.TareCertificatePage);
                host.Show();
                Control button = host.Controls.Find("simpleButtonCertificate", true)[0];
                button.Enabled = true;
                List<string> boxes = Click(button);

                string folder = Path.Combine(agent.Folder, "servicefiles", "1234567890");
                string[] sent = Directory.GetFiles(folder, "MWL1234567890_XS204DR_*").Where(f => !f.EndsWith(".documenttype.xml")).ToArray();
                Assert.Single(sent);
                Assert.Equal("LARSMW", new XmlDocument { InnerXml = File.ReadAllText(sent[0] + ".documenttype.xml") }.GetElementsByTagName("Code")[0].InnerText);
                string written = Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport", "MinWeigh", Path.GetFileName(sent[0]));
                Assert.Equal("XS204DR", new XmlDocument { InnerXml = File.ReadAllText(written).TrimStart('\uFEFF') }.SelectSingleNode("minweighdata/settings/BalanceType").InnerText);
                Assert.Single(boxes);
                File.Delete(written);
            }
        }
    
        [Fact]
        public void Usp41CertificateOfTheRepeatabilityResultsIsWrittenAndSentToTheDsm()
        {
            // The certificate page of Test > USP41-Offline, as the module builds it; the settings page
            // takes the device from the DSM and each tare test adds its repeatability result.
            USP41MinWeighSettings settings = new USP41MinWeighOfflineTestResult().MinWeighSettings;
            settings.Serial = "1234567890";
            settings.Balance = "XS204DR";
            settings.Device = DsmService.Instance.ArmClient.GetDevices("1234567890")[0];
            UspCertificate certificate = new UspCertificate();
            certificate.SetDevice(settings.Device, "", "", "");
            certificate.AddRepeatabilityTest(true, new RepeatabilityTestBase());
            USP41Certificate page = new USP41Certificate(settings, new USP41TestDataCollection(), certificate);
            bool closed = false;
            page.CertificateOfflineClosed += (sender, e) => closed = e.Method == ModuleCloseMethod.Ok;
            using (Form host = new Form())
            {
                host.Controls.Add(page.TareCertificatePage);
                host.Show();
                page.Start();
                Click(host.Controls.Find("simpleButtonCertificate", true)[0]);

                string[] sent = Directory.GetFiles(Path.Combine(agent.Folder, "servicefiles", "1234567890"), "USPL1234567890_XS204DR_*")
                    .Where(f => !f.EndsWith(".documenttype.xml")).ToArray();
                Assert.Single(sent);
                Assert.Contains("<Code>USPL</Code>", File.ReadAllText(sent[0] + ".documenttype.xml"));
                Assert.Equal("UspCertificate", new XmlDocument { InnerXml = File.ReadAllText(sent[0]).TrimStart('\uFEFF') }.DocumentElement.Name);
                Assert.True(closed);
                Assert.True(settings.USP41CertificateCreated);
                File.Delete(Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport", "MinWeigh", Path.GetFileName(sent[0])));
            }
        }
    
        [Fact]
        public void ComparatorCertificateIsWrittenToItsFolderAndSentToTheDsm()
        {
            // The certificate page of Test > Comparator calibration certificate, as CCModule builds it;
            // the settings page fills in the comparator.
            CCSettings settings = new CCSettings();
            settings.CCOnlineTestResult.ComparatorWeighSettings.Serial = "1234567890";
            settings.CCOnlineTestResult.ComparatorWeighSettings.Balance = "XP26003L";
            settings.CCOnlineTestResult.ComparatorWeighSettings.Device = DsmService.Instance.ArmClient.GetDevices("1234567890")[0];
            settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.CustomerName = settings.CCOnlineTestResult.ComparatorWeighSettings.Device.CustomerId;
            settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.ModelName = "XP26003L";
            settings.WeightSet = new TestWeightSet { WeightSetNumber = "WS-1", Class = "E2", DateOfIssue = "2026-01-05", CalibrationDueDate = "2027-01-05" };
            CCCertificate page = new CCCertificate(settings);
            using (Form host = new Form())
            {
                host.Controls.Add(page);
                host.Show();
                // Entering the certificate tab starts the page.
                page.Start();
                List<string> boxes = Click(host.Controls.Find("simpleButtonCertificate", true)[0]);

                string[] sent = Directory.GetFiles(Path.Combine(agent.Folder, "servicefiles", "1234567890"), "MCL1234567890_XP26003L_*")
                    .Where(f => !f.EndsWith(".documenttype.xml")).ToArray();
                Assert.Single(sent);
                Assert.Contains("<Code>MassComparator</Code>", File.ReadAllText(sent[0] + ".documenttype.xml"));
                Assert.Equal("MassComparatorCertificate", new XmlDocument { InnerXml = File.ReadAllText(sent[0]).TrimStart('\uFEFF') }.DocumentElement.Name);
                Assert.Single(boxes);
                File.Delete(Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport", "MassComparator", Path.GetFileName(sent[0])));
            }
        }

        /// <summary>
        /// Test > Comparator > Calibration Report on a DA.000 balance that the DSM lists: Balance Configuration reads its serial,
        /// Get Data its model and unit; with the family's settings, a weight set, the repeatability and sensitivity values
        /// filled in, Lock opens the sensitivity tab, whose selection starts its service with the settings' reference weight.
        /// </summary>
        [Fact]
        public void ComparatorCalibrationStartsTheTestOfTheSelectedTab()
        {
            RunComparatorCalibration(tolerances =>
            {
                tolerances.SensitivityReferenceWeight = 200m;
                tolerances.SensitivityTolerance = 0.002m;
            }, "Sensitivity", (session, module, enter) =>
            {
                enter("SenStabilizationValue", c => c.Text = "5");
                MainFormSession.Find<CheckButton>(module, "checkButtonSettingsUnlock").PerformClick();   // Lock
                Assert.Empty(session.Boxes);

                MainFormSession.Find<XtraTabControl>(module, "tabControl").SelectedTabPage = MainFormSession.Find<XtraTabPage>(module, "tabSensitivity");
                TextEdit nominal = MainFormSession.Find<TextEdit>(module, "senNominalWeightValue");
                Assert.True(session.Pump(() => nominal.Text == "200", 30000));
                Assert.IsType<PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorSensitivityTest>(LarsApplication.Instance.Activity);
                Assert.Empty(session.Boxes);
            });
        }

        /// <summary>
        /// Test > Comparator > Calibration Report with eccentricity: a test pan said to be used but no pan shape picked keeps
        /// the settings unlocked and says so.
        /// </summary>
        [Fact]
        public void ComparatorCalibrationWithATestPanAndNoPanShapeStaysUnlocked()
        {
            RunComparatorCalibration(tolerances =>
            {
                tolerances.EccentricityReferenceWeight = 100m;
                tolerances.EccentricityTolerance = 0.002m;
            }, "Eccentricity", (session, module, enter) =>
            {
                enter("EccStabilizationValue", c => c.Text = "5");
                enter("radioGroupTestPanUsed", c => ((RadioGroup)c).SelectedIndex = 0);   // Yes
                enter("comboBoxEditPanShape", c => ((ComboBoxEdit)c).SelectedIndex = -1);   // no shape
                CheckButton lockButton = MainFormSession.Find<CheckButton>(module, "checkButtonSettingsUnlock");
                lockButton.PerformClick();   // Lock

                Assert.Equal(new[] { "Eccentricity - Please select the Pan shape used." }, session.Boxes);
                Assert.False(lockButton.Checked);
            });
        }

        /// <summary>
        /// Test > Comparator > Calibration Report on the simulated balance, listed in the DSM: after Connect the test parameters
        /// take the repeatability values and those <paramref name="tolerances"/> sets; Balance Configuration reads the serial,
        /// Get Data the model and unit; the family's settings, a weight set and the repeatability's stabilization time are
        /// filled in, and of eccentricity, sensitivity and linearity only <paramref name="test"/> is checked. Its settings tab
        /// is then selected and <paramref name="run"/> goes on with the module and the way an editor's value is entered.
        /// </summary>
        private void RunComparatorCalibration(Action<LARSII.ToleranceEditor.TolerancesDefinition> tolerances, string test,
            Action<MainFormSession, CCModule, Action<string, Action<Control>>> run)
        {
            string[] dsm = ListInDsm("B123456789", "XP26003L", "XS/XP Analytical");   // the simulated balance
            string weights = Path.Combine(LarsApplication.DataFolderRoot, "Data", "WeightSet.xml");
            string toleranceFile = Path.Combine(LarsApplication.DataFolderRoot, "Data", "General", "GodotTolerances.xml");
            try
            {
                using (MainFormSession session = new MainFormSession("Lotus/DA"))
                {
                    session.ConnectToTestParameters();
                    TestParametersModule parameters = (TestParametersModule)session.Module;
                    parameters.Tolerances.RepeatabilityReferenceWeight = 100m;
                    parameters.Tolerances.RepeatabilityTolerance = 0.001m;
                    tolerances(parameters.Tolerances);
                    MainFormSession.Find<SimpleButton>(parameters, "buttonOK").PerformClick();
                    TestWeight.SaveAllWeightSets(new List<TestWeightSet> { new TestWeightSet { WeightSetNumber = "WS-44", Class = "E2" } }, weights);

                    session.Click("testButtonComparatorCalibrationCertificate");
                    CCModule module = Assert.IsType<CCModule>(session.Module);
                    XtraTabPage page = MainFormSession.Find<XtraTabPage>(module, "tabSettings");
                    Action<string, Action<Control>> enter = (name, value) =>
                    {
                        Control editor = MainFormSession.Find<Control>(page, name);
                        value(editor);
                        foreach (Binding binding in editor.DataBindings)
                            binding.WriteValue();   // as leaving the editor does
                    };
                    XtraTabControl settingsTabs = MainFormSession.Find<XtraTabControl>(module, "xtraTabSettings");
                    settingsTabs.SelectedTabPage = MainFormSession.Find<XtraTabPage>(module, "settingsTabBalanceConfiguration");   // reads the balance's serial
                    MainFormSession.Find<SimpleButton>(module, "btnGetData").PerformClick();   // then the balance's weighing unit is read
                    ComboBoxEdit unit = MainFormSession.Find<ComboBoxEdit>(module, "comboBoxEditUnit");
                    Assert.True(session.Pump(() => unit.SelectedIndex == 0, 30000));
                    foreach (string name in new[] { "comboBoxEditWeighingMode", "comboBoxEditEnvironment", "comboBoxEditAutoZero", "comboBoxEditDoorway" })
                        enter(name, c => ((ComboBoxEdit)c).SelectedIndex = 0);
                    settingsTabs.SelectedTabPage = MainFormSession.Find<XtraTabPage>(module, "settingsTabTestParameters");
                    enter("comboBoxEditWeightSet", c => ((ComboBoxEdit)c).SelectedIndex = 0);
                    foreach (string name in new[] { "Eccentricity", "Sensitivity", "Linearity" })
                        enter("checkEdit" + name + "Value", c => ((CheckEdit)c).Checked = name == test);
                    settingsTabs.SelectedTabPage = MainFormSession.Find<XtraTabPage>(module, "settingsTabRepeatability");
                    enter("wcStabTimeValue", c => c.Text = "5");
                    settingsTabs.SelectedTabPage = MainFormSession.Find<XtraTabPage>(module, "settingsTab" + test);
                    run(session, module, enter);
                }
            }
            finally
            {
                File.Delete(toleranceFile);
                File.Delete(weights);
                Array.ForEach(dsm, File.Delete);
            }
        }

        /// <summary>
        /// Test > Comparator > Calibration Report on a DA.000 balance: Get Data for a balance whose model the DSM
        /// lists in the family "AT/MT/UMT" picks that family in the Balance Configuration's selector.
        /// </summary>
        [Fact]
        public void ComparatorCalibrationGetDataPicksTheFamilyTheDsmListsForTheModel()
        {
            // The DSM lists a second balance, an AT201 of that family.
            string[] dsm = ListInDsm("2345678901", "AT201", "AT/MT/UMT");
            string tolerances = Path.Combine(LarsApplication.DataFolderRoot, "Data", "General", "GodotTolerances.xml");
            try
            {
                using (MainFormSession session = new MainFormSession("Lotus/DA"))
                {
                    session.ConnectToTestParameters();
                    TestParametersModule parameters = (TestParametersModule)session.Module;
                    parameters.Tolerances.RepeatabilityReferenceWeight = 100m;
                    parameters.Tolerances.RepeatabilityTolerance = 0.001m;
                    parameters.Tolerances.EccentricityReferenceWeight = 100m;
                    parameters.Tolerances.EccentricityTolerance = 0.002m;
                    parameters.Tolerances.SensitivityReferenceWeight = 200m;
                    parameters.Tolerances.SensitivityTolerance = 0.002m;
                    parameters.Tolerances.LinearityReferenceWeight = 200m;
                    parameters.Tolerances.LinearityTolerance = 0.003m;
                    MainFormSession.Find<SimpleButton>(parameters, "buttonOK").PerformClick();

                    session.Click("testButtonComparatorCalibrationCertificate");
                    CCModule module = Assert.IsType<CCModule>(session.Module);
                    MainFormSession.Find<XtraTabControl>(module, "xtraTabSettings").SelectedTabPage =
                        MainFormSession.Find<XtraTabPage>(module, "settingsTabBalanceConfiguration");
                    MainFormSession.Find<TextEdit>(module, "textEditSerialNumber").Text = "2345678901";
                    MainFormSession.Find<SimpleButton>(module, "btnGetData").PerformClick();
                    Assert.Equal("AT/MT/UMT", ((ObjectCollection)MainFormSession.Find<ComboBoxEdit>(module, "comboBoxEditBalanceFamily").SelectedItem).Text);
                    Assert.Empty(session.Boxes);
                }
            }
            finally
            {
                File.Delete(tolerances); // the other tests connect without tolerances
                Array.ForEach(dsm, File.Delete);
            }
        }

        /// <summary>Lists a balance in the DSM agent's data, as its XS205 under that serial, model and family; returns the files.</summary>
        private string[] ListInDsm(string serial, string model, string family)
        {
            string[] files = { Path.Combine(agent.Folder, "devices", "{0}.xml"), Path.Combine(agent.Folder, "models", "SYNEREX ALNOLOR", "{1}.xml"),
                Path.Combine(agent.Folder, "configurations", "SYNEREX ALNOLOR", "{1}.xml") };
            foreach (string file in files)
                File.WriteAllText(string.Format(file, serial, model), File.ReadAllText(string.Format(file, "1234567890", "XS205"))
                    .Replace("1234567890", serial).Replace("XS205", model).Replace("Analytical balances", family));
            return files.Select(file => string.Format(file, serial, model)).ToArray();
        }
    }
}
