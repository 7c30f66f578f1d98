/*
 * Drives one component test type for the user. When the device is connected and the type is a real
 * test, the constructor fills the part list and shows the part-0 result table. Each start click
 * runs RunTest on the chosen part, stores the outcome in results by part index, and shows its
 * table with a pass or fail caption. OK writes every stored outcome into the service report
 * through ModernTimesFunction. A repeated test on a part overwrites its entry, so only the latest
 * outcome per part is written, and parts never tested add nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using inMotionService;
using LARSII.Language;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.ModernTimes;

namespace LARSII.Modules
{
    /// <summary>
    /// One component test of the autosampler (power supply, USB, LED, drives, sensors, stirrers,
    /// pumps, cover-ups, readers): picks the part, runs the test through ModernTimesTest, shows its
    /// result table and on OK writes the outcome into the service report.
    /// </summary>
    public class ModernTimesModule : LarsModuleBase
    {
        public ModernTimesTestType TestType { get; private set; }

        /// <summary>The last result of each part tested, by part index.</summary>
        private readonly Dictionary<int, ModernTimesTestResult> results = new Dictionary<int, ModernTimesTestResult>();

        private PanelControl panelCommands;
        private SimpleButton buttonOK;
        private SimpleButton buttonCancelMT;
        private SimpleButton buttonStartTest;
        private ComboBoxEdit comboBoxEditPart;
        private LabelControl labelResult;
        private DataGridView gridResult;

        public ModernTimesModule(ModernTimesTestType test)
        {
            TestType = test;
            InitializeComponent();
            OKButton = buttonOK;
            CancelButton = buttonCancelMT;
            Initialize();
            // Error and notInMotion are not tests, so for them, or without a connection, the list
            // stays empty and the grid blank.
            if (TestType != ModernTimesTestType.Error && TestType != ModernTimesTestType.notInMotion && ModernTimesTest.Instance.Connected)
            {
                FillParts();
                // Before any test the caption stays empty because results is still empty.
                ShowResult(ModernTimesTest.Instance.GetResultTableForTest(TestType, true, Argument(0)));
            }
        }

        /// <summary>The parts the test runs on: towers, arms, stirrers, pumps, cover-ups or readers; one part otherwise.</summary>
        private void FillParts()
        {
            ModernTimesTest mt = ModernTimesTest.Instance;
            switch (TestType)
            {
                case ModernTimesTestType.Tower:
                case ModernTimesTestType.BeakerDetection:
                    // If neither tower is present, or for arms neither arm, the list is empty and
                    // SelectedPart falls back to 0.
                    if (mt.IsTowerAPresent()) comboBoxEditPart.Properties.Items.Add(new PartItem("Tower A", 0));
                    if (mt.IsTowerBPresent()) comboBoxEditPart.Properties.Items.Add(new PartItem("Tower B", 1));
                    break;
                case ModernTimesTestType.Arm:
                case ModernTimesTestType.SmartSensTowerLift:
                    if (mt.IsArmAPresent()) comboBoxEditPart.Properties.Items.Add(new PartItem("Tower A", 0));
                    if (mt.IsArmBPresent()) comboBoxEditPart.Properties.Items.Add(new PartItem("Tower B", 1));
                    break;
                case ModernTimesTestType.Stirrer:
                    for (int i = 0; i < Math.Min(6u, mt.GetNrOfStirrers()); i++) comboBoxEditPart.Properties.Items.Add(new PartItem("Stirrer " + (i + 1), i));
                    break;
                case ModernTimesTestType.Pump:
                    // Each pump has two channels (a and b), and the autosampler counts channels.
                    for (int i = 0; i < Math.Min(6u, mt.GetNrOfPumps() / 2); i++) comboBoxEditPart.Properties.Items.Add(new PartItem("Pump " + (i + 1), i));
                    break;
                case ModernTimesTestType.CoverUp:
                    for (int i = 0; i < Math.Min(4u, mt.GetNrOfCoverUps()); i++) comboBoxEditPart.Properties.Items.Add(new PartItem("CoverUp " + (i + 1), i));
                    break;
                case ModernTimesTestType.BarCodeReader:
                case ModernTimesTestType.RFIDReader:
                    // Both readers are always offered, whatever is fitted.
                    comboBoxEditPart.Properties.Items.Add(new PartItem("Reader 1", 0));
                    comboBoxEditPart.Properties.Items.Add(new PartItem("Reader 2", 1));
                    break;
                default:
                    // Single-unit tests hide the list, and SelectedPart then returns 0.
                    comboBoxEditPart.Visible = false;
                    break;
            }
            if (comboBoxEditPart.Properties.Items.Count > 0)
                comboBoxEditPart.SelectedIndex = 0;
        }

        private int SelectedPart
        {
            // Returns 0 whenever nothing is selected, for example when the list is hidden or
            // empty.
            get { return comboBoxEditPart.SelectedItem is PartItem ? ((PartItem)comboBoxEditPart.SelectedItem).Index : 0; }
        }

        /// <summary>The argument the result table of the test takes: the operator's answer for the LED test, the part otherwise.</summary>
        private object Argument(int part)
        {
            // For the LED test the table takes the user's answer rather than a part, and
            // DialogResult.No is passed before any answer exists.
            return TestType == ModernTimesTestType.LEDStatusIndicator ? (object)DialogResult.No : part;
        }

        /// <summary>
        /// Runs the test on one part and returns its result table. The tower and arm tests need the
        /// rack removed: while the autosampler reports a rack, the user is asked to remove it and
        /// the test runs again, until the user cancels.
        /// </summary>
        public ModernTimesTestResult RunTest(int part)
        {
            ModernTimesTest mt = ModernTimesTest.Instance;
            ModernTimesTestResult result;
            try
            {
                if (TestType == ModernTimesTestType.LEDStatusIndicator)
                {
                    // The LED test takes no part and its outcome rests on the user's answer, yet
                    // it is still stored under the part passed in.
                    mt.DoTest(TestType);
                    DialogResult answer = XtraMessageBox.Show(this, ModernTimesFunction.messages[4], LanguageHelper.LarsII, MessageBoxButtons.YesNo);
                    result = mt.GetResultTableForTest(TestType, false, answer);
                }
                else
                {
                    // The SmartSens lift test first asks the user to touch the tower sensor within
                    // 5 seconds after OK.
                    if (TestType == ModernTimesTestType.SmartSensTowerLift)
                        XtraMessageBox.Show(this, ModernTimesFunction.messages[11], LanguageHelper.LarsII, MessageBoxButtons.OK);
                    while (true)
                    {
                        // Each pass reruns the test and fetches its table again. The loop ends
                        // when no rack blocks the test or the user answers anything but OK, and
                        // the last result is kept.
                        mt.DoTest(TestType, part);
                        result = mt.GetResultTableForTest(TestType, false, part);
                        if (!RackInTheWay(part) ||
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_REMOVERACK"), LanguageHelper.LarsII, MessageBoxButtons.OKCancel) != DialogResult.OK)
                            break;
                    }
                }
            }
            finally
            {
                // Runs even when a device call throws; results then stays unchanged and the
                // exception reaches buttonStartTest_Click.
                Cursor.Current = Cursors.Default;
            }
            results[part] = result;
            return result;
        }

        private bool RackInTheWay(int part)
        {
            InMotionError error;
            if (TestType == ModernTimesTestType.Tower) error = ModernTimesTest.Instance.TowerResult[part].error;
            else if (TestType == ModernTimesTestType.Arm) error = ModernTimesTest.Instance.ArmResult[part].error;
            else return false;
            // A null error means no rack is reported; only the RackPresent code counts, so any
            // other error ends the retry loop.
            return error != null && error.errorCode == (uint)EInMotionErrorCode.eInMotionErrorCode_RackPresent;
        }

        private void ShowResult(ModernTimesTestResult result)
        {
            gridResult.DataSource = result.table;
            // The caption stays empty until this screen has run a test; indexes 15 and 16 are the
            // passed and failed prompts.
            labelResult.Text = results.Count == 0 ? string.Empty : ModernTimesFunction.messages[result.passed ? 15 : 16];
        }

        private void buttonStartTest_Click(object sender, EventArgs e)
        {
            try
            {
                ShowResult(RunTest(SelectedPart));
            }
            catch (Exception ex)
            {
                // Failures are logged with their stack trace and shown to the user, and the grid
                // and results keep their previous state.
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                XtraMessageBox.Show(this, "Error:\r\n" + ex.Message, LanguageHelper.LarsII, MessageBoxButtons.OK);
            }
        }

        /// <summary>Writes the result of every part tested into the service report, then closes.</summary>
        protected override void OnOKButtonClick(object sender, EventArgs e)
        {
            // Every part tested is written, passed or not; types without a report item are skipped
            // inside ModernTimesFunction.
            foreach (KeyValuePair<int, ModernTimesTestResult> tested in results)
                ModernTimesFunction.AddTestResultToServiceReport(TestType, tested.Key, tested.Value);
            base.OnOKButtonClick(sender, e);
        }

        /// <summary>A part in the list: its name and its 0-based index.</summary>
        private class PartItem
        {
            public readonly string Name;
            public readonly int Index;

            public PartItem(string name, int index)
            {
                Name = name;
                Index = index;
            }

            public override string ToString()
            {
                // The combo box shows this name, while SelectedPart reads Index.
                return Name;
            }
        }

        private void InitializeComponent()
        {
            panelCommands = new PanelControl();
            buttonOK = new SimpleButton();
            buttonCancelMT = new SimpleButton();
            buttonStartTest = new SimpleButton();
            comboBoxEditPart = new ComboBoxEdit();
            labelResult = new LabelControl();
            gridResult = new DataGridView();
            SuspendLayout();
            panelCommands.Dock = DockStyle.Left;
            panelCommands.Size = new Size(101, 441);
            panelCommands.Controls.Add(buttonOK);
            panelCommands.Controls.Add(buttonCancelMT);
            buttonOK.Image = global::LARSII.Properties.Resources.Passed_16x16;
            buttonOK.Location = new Point(11, 11);
            buttonOK.Size = new Size(75, 48);
            buttonOK.Text = "OK";
            buttonCancelMT.Image = global::LARSII.Properties.Resources.Failed_16x16;
            buttonCancelMT.Location = new Point(11, 65);
            buttonCancelMT.Size = new Size(75, 48);
            buttonCancelMT.Text = "Close";
            comboBoxEditPart.Location = new Point(120, 20);
            comboBoxEditPart.Size = new Size(150, 20);
            buttonStartTest.Image = global::LARSII.Properties.Resources.Indicator_Green_24x24;
            buttonStartTest.Location = new Point(290, 12);
            buttonStartTest.Size = new Size(80, 35);
            buttonStartTest.Text = "start";
            buttonStartTest.Click += new EventHandler(buttonStartTest_Click);
            labelResult.Location = new Point(390, 23);
            gridResult.Location = new Point(120, 60);
            gridResult.Size = new Size(600, 300);
            gridResult.ReadOnly = true;
            gridResult.AllowUserToAddRows = false;
            gridResult.RowHeadersVisible = false;
            gridResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(gridResult);
            Controls.Add(labelResult);
            Controls.Add(buttonStartTest);
            Controls.Add(comboBoxEditPart);
            Controls.Add(panelCommands);
            Name = "ModernTimesModule";
            Size = new Size(740, 441);
            ResumeLayout(false);
        }
    }
}
