/*
 * A page that runs one tare group's test as a step machine driven by the Status of a
 * TareStatistics object. Every press of the Start/Next/Accept button calls PerformTareTestTask. On
 * the first press it builds a data set and binds the grid to its measurement list; on later
 * presses it opens the tare or load cell of the last row, locks the process, or closes the test.
 * Typed values reach the statistics through CellEndEdit, and the statistics' RelativeError change
 * notification drives the pass/fail display. TestData, TareTestStatistics and WaitingToStartNew
 * hold the test's state, and the grid falls back to DummyData whenever no data set exists.
 */
namespace LARSII.Modules
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.DataGridViewElements;
    using LARSII.Language;
    using LARSII.Properties;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core.Tests.MinWeigh;

    /// <summary>
    /// Tare test page of one tare group of the MinWeigh test. Offline, the technician weighs on
    /// the balance and types each tare and load into the grid: Start creates the data set of the
    /// test, each Next moves to the next reading, and once all samples are in, Accept stores the
    /// result. The online test derives from this page and takes the readings from the balance.
    /// </summary>
    public class TareTest : XtraUserControl
    {
        /// <summary>Rows the grid shows while no test data set exists.</summary>
        public static readonly BindingList<MeasurementData> DummyData = new BindingList<MeasurementData>();

        /// <summary>Settings properties of the tare (index = tare group) and of the min weight (index = tare group + 3).</summary>
        protected static readonly string[] TareMinWeighPropertyNames =
            { "TareValue1", "TareValue2", "TareValue3", "MinWeighValue1", "MinWeighValue2", "MinWeighValue3" };

        /// <summary>
        /// Guide captions, loaded once on the first InitTareTest. They are indexed by the
        /// TareStatus value, by 5 when the test is complete, and by the last entry after Accept.
        /// </summary>
        private ArrayList testGuide;
        /// <summary>
        /// Backing field of DecimalPlaces; set it through the property so the grid formats follow.
        /// </summary>
        private int decimalPlaces;

        protected XtraScrollableControl xtraScrollableControlTareTest;
        protected LabelControl labelTareWeight;
        protected LabelControl labelControlTestTareWeight;
        protected LabelControl labelMinWeight;
        protected LabelControl labelControlTestMinWeight;
        protected LabelControl labelExpansionFactor;
        protected LabelControl labelControlExpansionFactor;
        protected LabelControl labelMaxPermissibleRelErr;
        protected LabelControl labelControlMaxPermissibleRelErr;
        protected LabelControl labelControlTestStatus;
        protected PictureEdit pictureEditTestStatus;
        protected PictureEdit pictureEditStatusOfTest;
        protected LabelControl ttControlTestGuide;
        protected TareTestDataGridView dataGridViewTare;
        protected LabelControl labelControlStatistics;
        protected SimpleButton buttonStartNextAccept;
        protected SimpleButton buttonUndo;
        protected SimpleButton buttonReset;
        protected SimpleButton buttonAbort;
        protected CheckEdit checkBoxQuantos;
        protected LabelControl labelObservations;
        protected TextEdit textEditObservations;
        protected LabelControl labelActionsTaken;
        protected TextEdit textEditActionsTaken;
        protected LabelControl labelRemarks;
        protected TextEdit textEditRemarks;

        /// <summary>
        /// Statistics must exist and be subscribed before InitTareTest, which clears them.
        /// InitTareTest also needs the controls, so it must run after InitializeComponent.
        /// </summary>
        public TareTest(TareGroup tareGroup, MinWeighSettings settings, TestDataCollection testDataCollection)
        {
            this.TareGroup = tareGroup;
            this.Settings = settings;
            this.TestDataCollection = testDataCollection;
            this.TareTestStatistics = new TareStatistics();
            this.TareTestStatistics.PropertyChanged += new PropertyChangedEventHandler(this.TareTestStatistics_PropertyChanged);
            // With 1, Undo becomes available as soon as one sample row exists (Count >= 1).
            this.LastUndoableTest = 1;
            this.InitializeComponent();
            this.InitTareTest();
        }

        /// <summary>
        /// Exposes the scroll container holding every control, so a host can place the page.
        /// </summary>
        public XtraScrollableControl TareTestPage
        {
            get { return this.xtraScrollableControlTareTest; }
        }

        protected MinWeighSettings Settings { get; set; }

        /// <summary>
        /// Collection in which new data sets are created and whose dirty and cycle-complete flags
        /// this page sets.
        /// </summary>
        protected TestDataCollection TestDataCollection { get; set; }

        /// <summary>
        /// Null whenever no test is running: before Start, after Reset or InvalidateTest, and after
        /// a new test begins.
        /// </summary>
        protected TestData TestData { get; set; }

        protected TareGroup TareGroup { get; private set; }

        protected TareStatistics TareTestStatistics { get; private set; }

        /// <summary>
        /// Set by each button handler and reset to None by InitTareTest.
        /// </summary>
        protected TestButton LastButtonPressed { get; set; }

        /// <summary>Undo stays possible while at least this many samples are taken.</summary>
        protected int LastUndoableTest { get; set; }

        /// <summary>Result of the running test, from its relative error against the permitted one.</summary>
        protected TestStatus TestStatus { get; set; }

        /// <summary>
        /// Cleared on Undo and on each InitTareTest.
        /// </summary>
        protected bool ToleranceLimitReached { get; set; }

        /// <summary>
        /// True from AcceptResult until the next test starts. It makes the Questions step begin a
        /// new test instead of asking again.
        /// </summary>
        protected bool WaitingToStartNew { get; set; }

        /// <summary>Decimal places of the readings; the grid shows tare and load with them.</summary>
        protected int DecimalPlaces
        {
            get { return this.decimalPlaces; }
            set
            {
                this.decimalPlaces = value;
                // The read-only Difference column gets the numeric format "F" + places; for
                // example, 3 gives "F3", so 0.1254 shows as 0.125.
                this.dataGridViewTare.Columns["ColumnDifference"].DefaultCellStyle.Format = "F" + value;
                foreach (string column in new[] { "ColumnTare", "ColumnLoad" })
                {
                    ((DataGridViewNumericUpDownCell)this.dataGridViewTare.Columns[column].CellTemplate).DecimalPlaces = value;
                    // Changing a column's CellTemplate does not alter cells already created, so
                    // both the template (for future rows) and every existing row are updated.
                    foreach (DataGridViewRow row in this.dataGridViewTare.Rows)
                    {
                        ((DataGridViewNumericUpDownCell)row.Cells[column]).DecimalPlaces = value;
                    }
                }
            }
        }

        protected int GetDecimalPlacesFromTestData()
        {
            // Prefers the places stored with the running data set and falls back to the settings
            // of this tare group when no set exists.
            return this.TestData != null ? this.TestData.DecimalPlaces : this.Settings.GetDecimalPlaces(this.TareGroup);
        }

        protected void CreateControlBinding(Control control, string propertyName, object dataSource, string dataMember)
        {
            // Binding the same property twice throws, so old bindings are removed first.
            control.DataBindings.Clear();
            // Formatting is on, and DataSourceUpdateMode.Never makes the binding display-only, so
            // edits in the control are never written back.
            control.DataBindings.Add(propertyName, dataSource, dataMember, true, DataSourceUpdateMode.Never);
        }

        /// <summary>Discards the running test, e.g. when the settings were unlocked.</summary>
        public void InvalidateTest()
        {
            // Unlike Reset, this also clears the overall status icon and WaitingToStartNew.
            this.TestData = null;
            this.WaitingToStartNew = false;
            this.TareTestStatistics.StartNewProcess();
            this.dataGridViewTare.DataSource = TareTest.DummyData;
            this.pictureEditStatusOfTest.EditValue = null;
            this.InitTareTest();
        }

        /// <summary>Sets the page up for a new test.</summary>
        public virtual void InitTareTest()
        {
            if (this.testGuide == null)
            {
                this.testGuide = LanguageHelper.GetItemsInCaption("ttTestGuideOnline");
            }
            // The first caption is the guide shown before Start.
            this.ttControlTestGuide.Text = this.testGuide[0].ToString();
            this.labelControlTestStatus.Appearance.ForeColor = Color.Blue;
            this.labelControlTestStatus.Text = LanguageHelper.GetCaption("IDS_MINW_TARA_TESTSTS_R");
            this.pictureEditTestStatus.Image = null;
            this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonStart");
            this.buttonStartNextAccept.Enabled = true;
            this.buttonUndo.Enabled = false;
            this.buttonAbort.Enabled = false;
            this.LastButtonPressed = TestButton.None;
            this.TareTestStatistics.Clear();
            this.ToleranceLimitReached = false;
            this.TestStatus = TestStatus.Unknown;
        }

        /// <summary>Takes the next step of the test; offline the reading is typed into the grid.</summary>
        protected virtual void PerformTareTestTask()
        {
            // Cleared at every step; only AcceptResult sets it back to true.
            this.TestDataCollection.IsTareTestCycleComplete = false;
            // A null measurement list means no test is running, so this press acts as Start.
            if (this.TareTestStatistics.ListOfMeasurements == null)
            {
                // Start: a new data set of this tare group; offline the test starts without a pre-tare, and the
                // header shows the locked settings it runs with.
                this.labelControlTestTareWeight.Text = string.Format(">= {0:F" + this.Settings.GetMinWeightDecimalPlaces(this.TareGroup) + "} {1}",
                    this.Settings.GetTareValue(this.TareGroup), this.Settings.Unit);
                // The min weight uses the same min-weight decimal places as the tare label.
                this.labelControlTestMinWeight.Text = string.Format("{0:F" + this.Settings.GetMinWeightDecimalPlaces(this.TareGroup) + "} {1}",
                    this.Settings.GetMinWeighValue(this.TareGroup), this.Settings.Unit);
                // The factor is shown one higher than the setting; for example, a setting of 2
                // shows "3-s". The same +1 is handed to the statistics below.
                this.labelControlExpansionFactor.Text = (this.Settings.ExpansionFactor + 1) + "-s";
                this.labelControlMaxPermissibleRelErr.Text = Statistics.Format(this.Settings.RelativeError, this.Settings.RelativeErrorDP) + " %";
                // The collection is marked changed before the new set is added to it.
                this.TestDataCollection.IsCollectionDirty = true;
                this.TestData = this.TestDataCollection.CreateNewSetOfData(this.TareGroup, this.Settings);
                // Stored with the set so Undo and Accept can restore it through
                // GetDecimalPlacesFromTestData.
                this.TestData.DecimalPlaces = this.Settings.GetDecimalPlaces(this.TareGroup);
                this.TestStatus = this.TestData.TestStatus;
                // One sample more than the configured cycles; for example, 10 cycles allow 11
                // samples.
                this.TareTestStatistics.MaxSampleCount = this.Settings.TestCycles + 1;
                this.TareTestStatistics.ExpansionFactor = this.Settings.ExpansionFactor + 1;
                this.TareTestStatistics.TestType = this.Settings.TestType;
                this.TareTestStatistics.ReferenceWeight = this.Settings.GetMinWeighValue(this.TareGroup);
                // The statistics work on the data set's own measurement list; the grid is bound to
                // that same list below.
                this.TareTestStatistics.ListOfMeasurements = this.TestData.MeasurementData;
                this.TareTestStatistics.SetPoint4dOfBalance(this.Settings.GetPoint4dBasedOnRangeType(this.TareGroup));
                this.TareTestStatistics.PreTareCanBeZero = true;
                this.TareTestStatistics.PreTare = 0;
                this.dataGridViewTare.DataSource = this.TareTestStatistics.ListOfMeasurements;
                // Applied after the DataSource is set, so the bound rows exist and receive the
                // numeric decimal places.
                this.DecimalPlaces = this.TestData.DecimalPlaces;
                this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonNext");
            }

            // Index into testGuide for the caption shown after this step.
            int guide;
            switch (this.TareTestStatistics.Status)
            {
                case TareStatus.SampleTare:
                    // A new row is added only when there are no rows or the last row already has
                    // its load. Otherwise the last row's tare is edited again; for example, Count
                    // 0 adds row 0, and a row left without a load after Undo is reused.
                    if (this.TareTestStatistics.Count == 0 || this.TareTestStatistics.GetLoad(this.TareTestStatistics.Count - 1).HasValue)
                    {
                        this.TareTestStatistics.New();
                    }
                    // EditCell targets row Count - 1, so it must run after New.
                    this.EditCell("ColumnTare");
                    guide = (int)TareStatus.SampleTare;
                    break;
                case TareStatus.SampleLoad:
                    // The load goes into the same last row whose tare was just entered.
                    this.EditCell("ColumnLoad");
                    guide = (int)TareStatus.SampleLoad;
                    break;
                case TareStatus.Complete:
                    // All samples are in: the process is locked and the button turns into Accept.
                    this.TareTestStatistics.LockProcess();
                    this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonAccept");
                    guide = 5;
                    break;
                case TareStatus.Questions:
                    // First time at this step: the user confirms. Cancel leaves everything
                    // unchanged so the press can be repeated, and OK stores the result.
                    if (!this.WaitingToStartNew)
                    {
                        if (XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgAskContinue"), LanguageHelper.LarsII,
                            MessageBoxButtons.OKCancel) != DialogResult.OK)
                        {
                            return;
                        }
                        this.AcceptResult();
                        return;
                    }
                    // New test: the accepted data stays in the collection.
                    this.TestData = null;
                    // Same reset as the Reset button, and it also re-enables the note fields that
                    // AcceptResult disabled.
                    this.TareTestStatistics.StartNewProcess();
                    this.dataGridViewTare.DataSource = TareTest.DummyData;
                    this.InitTareTest();
                    this.textEditObservations.Enabled = true;
                    this.textEditActionsTaken.Enabled = true;
                    this.textEditRemarks.Enabled = true;
                    return;
                default:
                    guide = 0;
                    break;
            }
            // The index is clamped; for example, guide 5 with only four captions shows the last
            // one.
            this.ttControlTestGuide.Text = this.testGuide[Math.Min(guide, this.testGuide.Count - 1)].ToString();
            // With LastUndoableTest at 1, Undo is enabled once any row exists.
            this.buttonUndo.Enabled = this.TareTestStatistics.Count >= this.LastUndoableTest;
        }

        /// <summary>Takes back the last reading.</summary>
        protected virtual void OnButtonUndo()
        {
            this.ToleranceLimitReached = false;
            // Any open cell edit is discarded before the statistics drop the last reading.
            this.dataGridViewTare.CancelEdit();
            this.TareTestStatistics.Undo();
            // The decimal places are reapplied to the rows that remain after Undo.
            this.DecimalPlaces = this.GetDecimalPlacesFromTestData();
            this.LastButtonPressed = TestButton.UndoButton;
            // Re-runs the step logic so the cell matching the new status is opened again.
            this.PerformTareTestTask();
        }

        /// <summary>Stores the result of the finished test in its data set.</summary>
        private void AcceptResult()
        {
            // The status stored is the one last set by the RelativeError handler.
            this.TareTestStatistics.AcceptResult();
            this.TestData.TestStatus = this.TestStatus;
            this.TestData.Observation = this.textEditObservations.Text;
            this.TestData.ActionTaken = this.textEditActionsTaken.Text;
            this.TestData.Remarks = this.textEditRemarks.Text;
            this.TestData.Settings.Notes = this.Settings.Notes;
            this.TestData.DecimalPlaces = this.DecimalPlaces;
            this.textEditObservations.Enabled = false;
            this.textEditActionsTaken.Enabled = false;
            this.textEditRemarks.Enabled = false;
            // The icon shows the collection's verdict for this tare group, not this run's
            // TestStatus alone.
            bool passed = this.TestDataCollection.GetStatusOfTest(this.TareGroup);
            this.pictureEditStatusOfTest.EditValue = passed ? Resources.Passed_16x16 : Resources.Failed_16x16;
            this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonNewTest");
            this.buttonUndo.Enabled = false;
            // While the statistics stay at Questions, the next press starts a new test instead of
            // asking again.
            this.WaitingToStartNew = true;
            this.TestDataCollection.IsTareTestCycleComplete = true;
            // After Accept the last guide caption is shown.
            this.ttControlTestGuide.Text = this.testGuide[this.testGuide.Count - 1].ToString();
        }

        /// <summary>
        /// The grid uses EditProgrammatically, so cells enter editing only here. BeginEdit(true)
        /// selects the cell contents, and at least one row must exist.
        /// </summary>
        private void EditCell(string column)
        {
            this.dataGridViewTare.CurrentCell = this.dataGridViewTare.Rows[this.TareTestStatistics.Count - 1].Cells[column];
            this.dataGridViewTare.BeginEdit(true);
        }

        private void TareTestStatistics_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored, and so are fewer than two samples, which give no
            // spread.
            if (e.PropertyName != "RelativeError" || this.TareTestStatistics.Count < 2)
            {
                return;
            }
            // The test passes while the relative error stays within the permitted one.
            this.TestStatus = this.TareTestStatistics.RelativeError <= this.Settings.RelativeError ? TestStatus.Passed : TestStatus.Failed;
            bool passed = this.TestStatus == TestStatus.Passed;
            this.labelControlTestStatus.Appearance.ForeColor = passed ? Color.Green : Color.Red;
            this.labelControlTestStatus.Text = LanguageHelper.GetCaption(passed ? "ttPassed" : "ttFailed");
            this.pictureEditTestStatus.Image = passed ? Resources.Passed_16x16 : Resources.Failed_16x16;
            // Mean and standard deviation are shown with one decimal more than the readings, for
            // example 5 places for 4, and the relative error with RelativeErrorDP + 1.
            this.labelControlStatistics.Text = string.Format("x = {0}   s = {1}   {2} %",
                Statistics.Format(this.TareTestStatistics.Mean, this.DecimalPlaces + 1),
                Statistics.Format(this.TareTestStatistics.StandardDeviation, this.DecimalPlaces + 1),
                Statistics.Format(this.TareTestStatistics.RelativeError, this.Settings.RelativeErrorDP + 1));
        }

        /// <summary>
        /// A typed tare or load is stored in the statistics; the next Next takes the following reading.
        /// </summary>
        private void DataGridViewTare_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only the last row of a running test is stored; edits to earlier rows or to dummy
            // rows are ignored.
            if (this.TareTestStatistics.ListOfMeasurements == null || e.RowIndex != this.TareTestStatistics.Count - 1)
            {
                return;
            }
            object value = this.dataGridViewTare.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            double? reading = value == null || value == DBNull.Value ? (double?)null : Convert.ToDouble(value);
            string column = this.dataGridViewTare.Columns[e.ColumnIndex].Name;
            if (column == "ColumnTare")
            {
                this.TareTestStatistics.SetTare(e.RowIndex, reading);
            }
            else if (column == "ColumnLoad")
            {
                this.TareTestStatistics.SetLoad(e.RowIndex, reading);
                // The difference is recomputed only when the load is set; a tare change alone does
                // not update it.
                this.TareTestStatistics.ListOfMeasurements[e.RowIndex].UpdateDifference();
            }
        }

        private void ButtonStartNextAccept_Click(object sender, EventArgs e)
        {
            // EndEdit commits the open cell first, raising CellEndEdit so the reading is stored
            // before the status is evaluated.
            this.dataGridViewTare.EndEdit();
            this.LastButtonPressed = TestButton.StartNextAcceptButton;
            this.PerformTareTestTask();
        }

        private void ButtonUndo_Click(object sender, EventArgs e)
        {
            this.OnButtonUndo();
        }

        private void ButtonReset_Click(object sender, EventArgs e)
        {
            // The running test starts over; its data set is dropped from the statistics.
            this.TestData = null;
            this.TareTestStatistics.StartNewProcess();
            this.dataGridViewTare.DataSource = TareTest.DummyData;
            this.InitTareTest();
            this.LastButtonPressed = TestButton.ResetButton;
        }

        private void ButtonAbort_Click(object sender, EventArgs e)
        {
            // Stops the automatic weighing; the test stays where it is.
            this.checkBoxQuantos.Checked = false;
            // Stores the same button value that Reset stores.
            this.LastButtonPressed = TestButton.ResetButton;
        }

        /// <summary>
        /// Builds a label at an absolute position in the scroll container.
        /// </summary>
        private static LabelControl Label(string name, string text, int x, int y)
        {
            LabelControl label = new LabelControl();
            label.Location = new Point(x, y);
            label.Name = name;
            label.Text = text;
            return label;
        }

        private static SimpleButton Button(string name, int x, int y, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Location = new Point(x, y);
            button.Name = name;
            // 0x5a by 0x17 is 90 by 23 pixels, shared by all four buttons.
            button.Size = new Size(0x5a, 0x17);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// The layout is built in code. Columns are not generated: the Number, Tare, Load and
        /// Difference properties map to fixed columns, and only Tare and Load are editable numeric
        /// cells. All controls go into the docked scroll container that TareTestPage exposes.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraScrollableControlTareTest = new XtraScrollableControl();
            this.xtraScrollableControlTareTest.SuspendLayout();
            this.SuspendLayout();
            this.labelTareWeight = Label("labelTareWeight", LanguageHelper.GetCaption("labelTareWeight"), 8, 8);
            this.labelControlTestTareWeight = Label("labelControlTestTareWeight", string.Empty, 200, 8);
            this.labelMinWeight = Label("labelMinWeight", LanguageHelper.GetCaption("labelMinWeight"), 8, 28);
            this.labelControlTestMinWeight = Label("labelControlTestMinWeight", string.Empty, 200, 28);
            this.labelExpansionFactor = Label("labelExpansionFactor", LanguageHelper.GetCaption("labelExpansionFactor"), 8, 48);
            this.labelControlExpansionFactor = Label("labelControlExpansionFactor", string.Empty, 200, 48);
            this.labelMaxPermissibleRelErr = Label("labelMaxPermissibleRelErr", LanguageHelper.GetCaption("labelMaxPermissibleRelErr"), 8, 68);
            this.labelControlMaxPermissibleRelErr = Label("labelControlMaxPermissibleRelErr", string.Empty, 200, 68);
            this.labelControlTestStatus = Label("labelControlTestStatus", string.Empty, 330, 8);
            this.pictureEditTestStatus = new PictureEdit();
            this.pictureEditTestStatus.Location = new Point(420, 6);
            this.pictureEditTestStatus.Name = "pictureEditTestStatus";
            this.pictureEditTestStatus.Size = new Size(20, 20);
            this.pictureEditStatusOfTest = new PictureEdit();
            this.pictureEditStatusOfTest.Location = new Point(450, 6);
            this.pictureEditStatusOfTest.Name = "pictureEditStatusOfTest";
            this.pictureEditStatusOfTest.Size = new Size(20, 20);
            this.ttControlTestGuide = Label("ttControlTestGuide", string.Empty, 8, 92);
            this.ttControlTestGuide.Appearance.ForeColor = Color.SteelBlue;
            this.dataGridViewTare = new TareTestDataGridView();
            ((ISupportInitialize)this.dataGridViewTare).BeginInit();
            this.dataGridViewTare.AllowUserToAddRows = false;
            this.dataGridViewTare.AllowUserToDeleteRows = false;
            this.dataGridViewTare.AutoGenerateColumns = false;
            this.dataGridViewTare.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewTare.Location = new Point(8, 116);
            this.dataGridViewTare.Name = "dataGridViewTare";
            this.dataGridViewTare.RowHeadersVisible = false;
            this.dataGridViewTare.Size = new Size(460, 240);
            DataGridViewTextBoxColumn columnNumber = new DataGridViewTextBoxColumn();
            columnNumber.DataPropertyName = "Number";
            columnNumber.HeaderText = "#";
            columnNumber.Name = "ColumnNumber";
            columnNumber.ReadOnly = true;
            columnNumber.Width = 40;
            DataGridViewNumericUpDownColumn columnTare = new DataGridViewNumericUpDownColumn();
            columnTare.DataPropertyName = "Tare";
            columnTare.HeaderText = LanguageHelper.GetCaption("ColumnTare");
            columnTare.Name = "ColumnTare";
            columnTare.Width = 130;
            DataGridViewNumericUpDownColumn columnLoad = new DataGridViewNumericUpDownColumn();
            columnLoad.DataPropertyName = "Load";
            columnLoad.HeaderText = LanguageHelper.GetCaption("ColumnLoad");
            columnLoad.Name = "ColumnLoad";
            columnLoad.Width = 130;
            DataGridViewTextBoxColumn columnDifference = new DataGridViewTextBoxColumn();
            columnDifference.DataPropertyName = "Difference";
            columnDifference.HeaderText = LanguageHelper.GetCaption("IDS_DIFFERENCE");
            columnDifference.Name = "ColumnDifference";
            columnDifference.ReadOnly = true;
            columnDifference.Width = 130;
            this.dataGridViewTare.Columns.AddRange(new DataGridViewColumn[] { columnNumber, columnTare, columnLoad, columnDifference });
            this.dataGridViewTare.DataSource = TareTest.DummyData;
            this.dataGridViewTare.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridViewTare_CellEndEdit);
            ((ISupportInitialize)this.dataGridViewTare).EndInit();
            this.labelControlStatistics = Label("labelControlStatistics", string.Empty, 8, 362);
            this.buttonStartNextAccept = Button("buttonStartNextAccept", 480, 116, new EventHandler(this.ButtonStartNextAccept_Click));
            this.buttonUndo = Button("buttonUndo", 480, 144, new EventHandler(this.ButtonUndo_Click));
            this.buttonReset = Button("buttonReset", 480, 172, new EventHandler(this.ButtonReset_Click));
            this.buttonAbort = Button("buttonAbort", 480, 200, new EventHandler(this.ButtonAbort_Click));
            this.buttonUndo.Text = LanguageHelper.GetCaption("buttonUndo");
            this.buttonReset.Text = LanguageHelper.GetCaption("buttonReset");
            this.buttonAbort.Text = LanguageHelper.GetCaption("buttonAbort");
            this.checkBoxQuantos = new CheckEdit();
            this.checkBoxQuantos.Location = new Point(480, 230);
            this.checkBoxQuantos.Name = "checkBoxQuantos";
            this.checkBoxQuantos.Size = new Size(100, 19);
            this.checkBoxQuantos.Text = "Quantos";
            this.labelObservations = Label("labelObservations", LanguageHelper.GetCaption("labelObservations"), 8, 386);
            this.textEditObservations = new TextEdit();
            this.textEditObservations.Location = new Point(150, 383);
            this.textEditObservations.Name = "textEditObservations";
            this.textEditObservations.Size = new Size(318, 20);
            this.labelActionsTaken = Label("labelActionsTaken", LanguageHelper.GetCaption("labelActionsTaken"), 8, 410);
            this.textEditActionsTaken = new TextEdit();
            this.textEditActionsTaken.Location = new Point(150, 407);
            this.textEditActionsTaken.Name = "textEditActionsTaken";
            this.textEditActionsTaken.Size = new Size(318, 20);
            this.labelRemarks = Label("labelRemarks", LanguageHelper.GetCaption("labelRemarks"), 8, 434);
            this.textEditRemarks = new TextEdit();
            this.textEditRemarks.Location = new Point(150, 431);
            this.textEditRemarks.Name = "textEditRemarks";
            this.textEditRemarks.Size = new Size(318, 20);
            this.xtraScrollableControlTareTest.Controls.AddRange(new Control[] {
                this.labelTareWeight, this.labelControlTestTareWeight, this.labelMinWeight, this.labelControlTestMinWeight,
                this.labelExpansionFactor, this.labelControlExpansionFactor, this.labelMaxPermissibleRelErr, this.labelControlMaxPermissibleRelErr,
                this.labelControlTestStatus, this.pictureEditTestStatus, this.pictureEditStatusOfTest, this.ttControlTestGuide,
                this.dataGridViewTare, this.labelControlStatistics, this.buttonStartNextAccept, this.buttonUndo, this.buttonReset,
                this.buttonAbort, this.checkBoxQuantos, this.labelObservations, this.textEditObservations, this.labelActionsTaken,
                this.textEditActionsTaken, this.labelRemarks, this.textEditRemarks });
            this.xtraScrollableControlTareTest.Dock = DockStyle.Fill;
            this.xtraScrollableControlTareTest.Name = "xtraScrollableControlTareTest";
            this.Controls.Add(this.xtraScrollableControlTareTest);
            this.Name = "TareTest";
            this.Size = new Size(600, 470);
            this.xtraScrollableControlTareTest.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
