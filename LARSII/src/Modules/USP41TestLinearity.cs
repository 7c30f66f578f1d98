/*
 * Runs a balance linearity test over a grid of test loads, or a single full-capacity sensitivity
 * point when Settings.DoLinearity is off, and writes the results to a USP41 certificate object. In
 * online mode a device service drives the test: Initialize starts a one-tick timer that starts the
 * service, and OnServiceNotification then advances through the rows on Start, Done, Cancel, Reset,
 * Error and Finish notifications. In offline mode the Next button steps PerformOfflineTask through
 * Initialize, GetCMV and Done while the operator types readings. Both modes build their rows in
 * TestStepInitialize, check loads and reference values in TestStepCheckLimitAndCMV, and share
 * testResult.ListOfMeasurements (bound to the grid), the per-row CmvIncomplete flags,
 * DecimalPlaces and TestStatus. On completion the loads are stored in grams in an XML file under
 * the serial and balance, so the next run can start from them.
 */
using LARSII.DataGridViewElements;
using LARSII.Language;
using PRIRONOR.DevicePackage.Kernel;
using DevExpress.XtraEditors;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using USP41MinWeigh = PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using PRIRONOR.Lars.Usp41Certificate;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace LARSII.Modules
{
    /// <summary>
    /// Test module for the USP41 linearity and sensitivity test
    /// </summary>
    public partial class USP41TestLinearity : TestModuleBase, IUSP41Function
    {
        /// <summary>
        /// Phases held in TestStatus. Offline runs go Initialize, GetCMV, Done. Online runs enter
        /// GetCMV on the service's Start notification, move to GetReading after an
        /// OfflineLinearTestEnter notification finds every row valid, return to GetReading on
        /// Cancel, and reach Done once the last row has a reading.
        /// </summary>
        public enum USP41LinearityStatus
        {
            Initialize,
            GetCMV,
            GetReading,
            Done
        }


        /// <summary>
        /// Default value to reset any test method variables to 
        /// </summary>
        private const double DefaultValue = 0.0;

        #region Private Fields

        /// <summary>
        /// Measurement rows bound to the grid. Supplied by the constructor, and replaced in online
        /// mode by the data carried with each service notification.
        /// </summary>
        private USP41LinearityAbsoluteTestResult testResult;

        /// <summary>
        /// Test configuration from the constructor. StartFunction swaps it for the settings held by
        /// onlineTestResult when Settings.OnlineMode is set.
        /// </summary>
        private USP41MinWeigh.USP41MinWeighSettings Settings;

        /// <summary>
        /// Optional sixth constructor argument; StartFunction reads only its MinWeighSettings.
        /// </summary>
        private USP41MinWeigh.USP41MinWeighOnlineTestResult onlineTestResult;

        /// <summary>
        /// Current phase of the test; it decides what the Next button does in both modes.
        /// </summary>
        private USP41LinearityStatus TestStatus;

        /// <summary>
        /// Decimal places of the first tare group, read on the online Start notification or on the
        /// first offline Next click. It must be set before TestStepInitialize runs, because that
        /// method rounds CMVs and sets the reading cells' precision with it.
        /// </summary>
        private int DecimalPlaces;

        /// <summary>
        /// Online only: the row that the next Done notification fills. It is set to 0 on Start and
        /// Reset, incremented on Done and decremented on Cancel.
        /// </summary>
        private int currentRowIndex = 0;

        /// <summary>
        /// Fourth constructor argument.
        /// </summary>
        private BindingList<TestWeightSet> weightSet;

        /// <summary>
        /// Grid columns are created afresh by InitializeDataGridView; only the subset matching
        /// UseCMV, OnlineMode and DoLinearity is added to the grid.
        /// </summary>
        private DataGridViewColumn columnArrow;

        private DataGridViewColumn columnNr;

        private DataGridViewColumn columnTestLoad;

        private DataGridViewColumn columnCMV;

        /// <summary>
        /// Offline-only button column that removes one decimal place from the row's reading cell.
        /// </summary>
        private DataGridViewButtonColumn columnRangeUp;

        /// <summary>
        /// Offline editable reading cell whose decimal places and increment are changed per row by
        /// the Up and Down buttons.
        /// </summary>
        private DataGridViewNumericUpDownColumn columnReading;

        /// <summary>
        /// Online read-only reading column. It carries the same Name as the offline reading column,
        /// so lookups of "columnReading" by name work in both modes.
        /// </summary>
        private DataGridViewColumn columnReadingOnline;

        /// <summary>
        /// Offline-only button column that adds one decimal place to the row's reading cell, up to
        /// a limit that depends on the unit.
        /// </summary>
        private DataGridViewButtonColumn columnRangeDown;

        private DataGridViewColumn columnDeviation;

        private DataGridViewColumn columnTolerance;

        private DataGridViewColumn columnPassed;

        /// <summary>
        /// True when stored loads need no unit conversion before they are saved. TestStepInitialize
        /// sets it from Settings.Unit, and the online Finish step reads it.
        /// </summary>
        private bool UnitIsGrams = true;

        /// <summary>
        /// Set to true by the PreviewKeyDown handler when Enter or key value 13 is pressed.
        /// </summary>
        private bool cellEditEndedWithEnterKey = false;

        private object lastEditControl;

        private DataGridViewNumericUpDownCell lastEditCell;

        /// <summary>
        /// One flag per grid row, true when no CMV could be found for the row's load or the lookup
        /// reported the value as incomplete. It starts with one element and is resized to the row
        /// count in TestStepInitialize; CellValidating and TestStepCheckLimitAndCMV index it by
        /// row.
        /// </summary>
        private bool[] CmvIncomplete = new bool[1];

        /// <summary>
        /// First constructor argument; chooses between the service-driven workflow and manual
        /// entry.
        /// </summary>
        private bool OnlineMode = false;

        /// <summary>
        /// Certificate that receives the linearity or sensitivity results when the test is
        /// finished.
        /// </summary>
        private UspCertificate uspCertificate;

        #endregion

        #region Designer Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Button to undo last entry
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton buttonUndo;

        /// <summary>
        /// Button to reset test
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton buttonReset;

        /// <summary>
        /// Starts the test, advances to the next point and finally finishes it; its caption changes
        /// between Start, Next and Done.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton buttonNext;

        /// <summary>
        /// Online only: offers to append the result to the service report.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton buttonOK;

        private DevExpress.XtraEditors.SimpleButton buttonCancel;

        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;

        /// <summary>
        /// Used once per Initialize, so the service is started by the first tick after the page is
        /// shown rather than inside Initialize.
        /// </summary>
        private Timer timer1;

        /// <summary>
        /// Grid that shows one row per test point, bound to testResult.ListOfMeasurements.
        /// </summary>
        protected TareTestDataGridView LinearityTestDataGridView;

        private DevExpress.XtraEditors.LabelControl labelArrow;

        private DevExpress.XtraEditors.LabelControl labelNote;

        private DevExpress.XtraEditors.LabelControl labelControlInfo;

        #endregion

        #region Designer Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USP41TestLinearity));
            this.buttonUndo = new DevExpress.XtraEditors.SimpleButton();
            this.buttonReset = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNext = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.labelControlInfo = new DevExpress.XtraEditors.LabelControl();
            this.labelNote = new DevExpress.XtraEditors.LabelControl();
            this.labelArrow = new DevExpress.XtraEditors.LabelControl();
            this.LinearityTestDataGridView = new TareTestDataGridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LinearityTestDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonUndo
            // 
            this.buttonUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonUndo.Location = new System.Drawing.Point(96, 15);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(75, 21);
            this.buttonUndo.TabIndex = 10;
            this.buttonUndo.Text = "Undo";
            // 
            // buttonReset
            // 
            this.buttonReset.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonReset.Location = new System.Drawing.Point(177, 15);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 21);
            this.buttonReset.TabIndex = 9;
            this.buttonReset.Text = "Reset";
            // 
            // buttonNext
            // 
            this.buttonNext.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonNext.Location = new System.Drawing.Point(15, 15);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 21);
            this.buttonNext.TabIndex = 8;
            this.buttonNext.Text = "Next";
            // 
            // buttonOK
            // 
            this.buttonOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonOK.Location = new System.Drawing.Point(258, 15);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 21);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCancel.Location = new System.Drawing.Point(339, 15);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 21);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.labelControlInfo);
            this.xtraScrollableControl1.Controls.Add(this.labelNote);
            this.xtraScrollableControl1.Controls.Add(this.labelArrow);
            this.xtraScrollableControl1.Controls.Add(this.LinearityTestDataGridView);
            this.xtraScrollableControl1.Controls.Add(this.buttonCancel);
            this.xtraScrollableControl1.Controls.Add(this.buttonOK);
            this.xtraScrollableControl1.Controls.Add(this.buttonReset);
            this.xtraScrollableControl1.Controls.Add(this.buttonUndo);
            this.xtraScrollableControl1.Controls.Add(this.buttonNext);
            this.xtraScrollableControl1.Dock = DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new Padding(8);
            this.xtraScrollableControl1.Size = new System.Drawing.Size(785, 409);
            this.xtraScrollableControl1.TabIndex = 17;
            // 
            // labelControlInfo
            // 
            this.labelControlInfo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControlInfo.Appearance.Options.UseForeColor = true;
            this.labelControlInfo.Location = new System.Drawing.Point(11, 350);
            this.labelControlInfo.Name = "labelControlInfo";
            this.labelControlInfo.Size = new System.Drawing.Size(556, 26);
            this.labelControlInfo.TabIndex = 70;
            this.labelControlInfo.Text = resources.GetString("labelControlInfo.Text");
            // 
            // labelNote
            // 
            this.labelNote.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelNote.Appearance.Options.UseForeColor = true;
            this.labelNote.Location = new System.Drawing.Point(40, 317);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(240, 13);
            this.labelNote.TabIndex = 69;
            this.labelNote.Text = "This test point is also used for the Sensitivity test.";
            // 
            // labelArrow
            // 
            this.labelArrow.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelArrow.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelArrow.Appearance.Options.UseFont = true;
            this.labelArrow.Appearance.Options.UseForeColor = true;
            this.labelArrow.Location = new System.Drawing.Point(11, 311);
            this.labelArrow.Name = "labelArrow";
            this.labelArrow.Size = new System.Drawing.Size(19, 22);
            this.labelArrow.TabIndex = 68;
            this.labelArrow.Text = "→";
            // 
            // LinearityTestDataGridView
            // 
            this.LinearityTestDataGridView.AllowUserToAddRows = false;
            this.LinearityTestDataGridView.AllowUserToDeleteRows = false;
            this.LinearityTestDataGridView.AllowUserToResizeColumns = false;
            this.LinearityTestDataGridView.AllowUserToResizeRows = false;
            this.LinearityTestDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.LinearityTestDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.LinearityTestDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.LinearityTestDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.LinearityTestDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LinearityTestDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.LinearityTestDataGridView.Location = new System.Drawing.Point(11, 56);
            this.LinearityTestDataGridView.MultiSelect = false;
            this.LinearityTestDataGridView.Name = "LinearityTestDataGridView";
            this.LinearityTestDataGridView.RowHeadersVisible = false;
            this.LinearityTestDataGridView.RowHeadersWidth = 20;
            this.LinearityTestDataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LinearityTestDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.LinearityTestDataGridView.ShowEditingIcon = false;
            this.LinearityTestDataGridView.Size = new System.Drawing.Size(750, 245);
            this.LinearityTestDataGridView.StandardTab = true;
            this.LinearityTestDataGridView.TabIndex = 64;
            this.LinearityTestDataGridView.TabStop = false;
            this.LinearityTestDataGridView.CellValidated += new DataGridViewCellEventHandler(this.LinearityTestDataGridView_CellValidated);
            this.LinearityTestDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.LinearityTestDataGridView_CellFormatting);
            this.LinearityTestDataGridView.CellValidating += new DataGridViewCellValidatingEventHandler(this.LinearityTestDataGridView_CellValidating);
            this.LinearityTestDataGridView.CellEndEdit += new DataGridViewCellEventHandler(this.LinearityTestDataGridView_CellEndEdit);
            this.LinearityTestDataGridView.CellContentClick += new DataGridViewCellEventHandler(this.LinearityTestDataGridView_CellContentClick);
            // 
            // USP41TestLinearity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "USP41TestLinearity";
            this.Size = new System.Drawing.Size(785, 409);
            this.Load += new System.EventHandler(this.USP41TestLinearity_Load);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LinearityTestDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public USP41TestLinearity(params object[] args)
        {
            // The designer controls must exist before the arguments are read, because the column
            // setup below uses the grid.
            InitializeComponent();

            // Argument layout: [0] online flag, [1] settings, [2] result object, [3] weight set
            // list, [4] certificate and, optionally, [5] the online test result.
            if (args.Length > 0)
            {
                OnlineMode = (bool)args[0];
                Settings = (USP41MinWeigh.USP41MinWeighSettings)args[1];
                testResult = (USP41LinearityAbsoluteTestResult)args[2];
                weightSet = (BindingList<TestWeightSet>)args[3];
                uspCertificate = (UspCertificate)args[4];

                if (args.Length > 5)
                {
                    onlineTestResult = (USP41MinWeigh.USP41MinWeighOnlineTestResult)args[5];
                }
            }

            // Hands the concrete buttons to the base-class button properties.
            this.NextButton = buttonNext;
            this.UndoButton = buttonUndo;
            this.ResetButton = buttonReset;
            this.CancelButton = buttonCancel;
            this.OKButton = buttonOK;

            buttonNext.Visible = true;

            // Undo and Reset exist only in the service-driven workflow; Cancel and OK start
            // hidden.
            buttonUndo.Visible = OnlineMode;
            buttonReset.Visible = OnlineMode;
            buttonCancel.Visible = false;
            buttonOK.Visible = false;

            // Builds the columns for the current settings, then sets the Next caption to Start.
            this.PrepareDisplayTable();
            this.Reset();
            LinearityTestDataGridView.AutoGenerateColumns = false;

            // Undo and Reset stay disabled until the first online reading has been stored.
            buttonUndo.Enabled = false;
            buttonReset.Enabled = false;
        }


        #endregion

        #region Methods

        /// <summary>
        /// Shows and enables the grid, fixes its position and rebuilds its columns.
        /// </summary>
        private void PrepareDisplayTable()
        {
            LinearityTestDataGridView.Visible = true;
            LinearityTestDataGridView.Enabled = true;

            LinearityTestDataGridView.Location = new System.Drawing.Point(12, 60);

            InitializeDataGridView();
        }

        /// <summary>
        /// Recreates every column object and removes all columns from the grid before adding one of
        /// four column sets. Online sets have the read-only reading column; offline sets have the
        /// Dn button, the editable reading and the Up button; the CMV column is present only when
        /// Settings.UseCMV is set.
        /// </summary>
        private void InitializeDataGridView()
        {
            columnArrow = new DataGridViewTextBoxColumn();
            columnNr = new DataGridViewTextBoxColumn();
            columnTestLoad = new DataGridViewTextBoxColumn();
            columnCMV = new DataGridViewTextBoxColumn();
            columnRangeUp = new DataGridViewButtonColumn();
            columnReading = new DataGridViewNumericUpDownColumn();
            columnReadingOnline = new DataGridViewTextBoxColumn();
            columnRangeDown = new DataGridViewButtonColumn();
            columnDeviation = new DataGridViewTextBoxColumn();
            columnTolerance = new DataGridViewTextBoxColumn();
            columnPassed = new DataGridViewTextBoxColumn();

            // Removing one column at a time clears the columns of an earlier call, so
            // StartFunction can rebuild the grid for changed settings.
            while (LinearityTestDataGridView.Columns.Count > 0)
            {
                LinearityTestDataGridView.Columns.RemoveAt(0);
            }

            if (Settings.UseCMV)
            {
                if (OnlineMode)
                {
                    LinearityTestDataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnArrow,this.columnNr, this.columnTestLoad, this.columnCMV, this.columnReadingOnline, this.columnDeviation, this.columnTolerance,this.columnPassed });
                }
                else
                {
                    LinearityTestDataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnArrow, this.columnNr, this.columnTestLoad, this.columnCMV, this.columnRangeDown, this.columnReading, this.columnRangeUp, this.columnDeviation, this.columnTolerance, this.columnPassed});
                }
            }
            else
            {
                if (OnlineMode)
                {
                    LinearityTestDataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnArrow, this.columnNr, this.columnTestLoad, this.columnReadingOnline, this.columnDeviation, this.columnTolerance, this.columnPassed});
                }
                else
                {
                    LinearityTestDataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnArrow,this.columnNr, this.columnTestLoad, this.columnRangeDown, this.columnReading, this.columnRangeUp, this.columnDeviation, this.columnTolerance, this.columnPassed });
                }
            }

            // A sensitivity-only test has a single row, so the arrow and number columns, which are
            // always the first two, are dropped.
            if (!Settings.DoLinearity)
            {
                LinearityTestDataGridView.Columns.RemoveAt(0);
                LinearityTestDataGridView.Columns.RemoveAt(0);
            }

            // The columns are configured after they are added; the arrow and number objects are
            // still configured when they were removed, but they are no longer shown.
            columnArrow.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            columnArrow.DataPropertyName = "Arrow";
            columnArrow.HeaderText = string.Empty;
            columnArrow.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnArrow.Name = "columnArrow";
            columnArrow.ReadOnly = true;
            columnArrow.Resizable = DataGridViewTriState.False;
            columnArrow.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnArrow.Width = 45;
            columnArrow.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;


            columnNr.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            columnNr.DataPropertyName = "Number";
            columnNr.HeaderText = "Nr";
            columnNr.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnNr.Name = "columnNr";
            columnNr.ReadOnly = true;
            columnNr.Resizable = DataGridViewTriState.False;
            columnNr.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnNr.Width = 50;
            columnNr.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Test loads stay editable until the online check of all loads succeeds. Because the
            // grid's EditMode is programmatic, editing starts only through BeginEdit calls in this
            // class.
            columnTestLoad.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnTestLoad.DataPropertyName = "Load";
            columnTestLoad.HeaderText = "Test Load";
            columnTestLoad.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnTestLoad.Name = "columnTestLoad";
            columnTestLoad.ReadOnly = false;
            columnTestLoad.Resizable = DataGridViewTriState.False;
            columnTestLoad.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnTestLoad.FillWeight = 100f;
            columnTestLoad.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            columnCMV.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnCMV.DataPropertyName = "CMV";
            columnCMV.HeaderText = "CMV";
            columnCMV.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnCMV.Name = "columnCMV";
            columnCMV.ReadOnly = true;
            columnCMV.Resizable = DataGridViewTriState.False;
            columnCMV.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnCMV.FillWeight = 100f;
            columnCMV.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Clicking "<" in this column adds a decimal place to the row's reading cell (see
            // CellContentClick).
            columnRangeDown.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            columnRangeDown.HeaderText = "Dn";
            columnRangeDown.Text = "<";
            columnRangeDown.UseColumnTextForButtonValue = true;
            columnRangeDown.FlatStyle = FlatStyle.Flat;
            columnRangeDown.Name = "columnRangeDown";
            columnRangeDown.ReadOnly = true;
            columnRangeDown.Resizable = DataGridViewTriState.False;
            columnRangeDown.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnRangeDown.Width = 23;
            columnRangeDown.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            columnReading.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnReading.DataPropertyName = "Reading";
            columnReading.HeaderText = "Reading";
            columnReading.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnReading.Name = "columnReading";
            columnReading.ReadOnly = false;
            columnReading.Resizable = DataGridViewTriState.False;
            columnReading.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnReading.FillWeight = 100f;
            columnReading.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;

            // Online readings arrive from the balance, so this column is read-only. Its N format
            // is replaced with an F format in CellFormatting.
            columnReadingOnline.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnReadingOnline.DataPropertyName = "Reading";
            columnReadingOnline.HeaderText = "Reading";
            columnReadingOnline.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Shares the offline column's Name, so CellFormatting, CellValidated and the
            // certificate code can address the reading cell the same way in both modes.
            columnReadingOnline.Name = "columnReading";
            columnReadingOnline.ReadOnly = true;
            columnReadingOnline.Resizable = DataGridViewTriState.False;
            columnReadingOnline.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnReadingOnline.FillWeight = 100f;
            columnReadingOnline.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Clicking ">" in this column removes a decimal place from the row's reading cell.
            columnRangeUp.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            columnRangeUp.HeaderText = "Up";
            columnRangeUp.Text = ">";
            columnRangeUp.UseColumnTextForButtonValue = true;
            columnRangeUp.FlatStyle = FlatStyle.Flat;
            columnRangeUp.Name = "columnRangeUp";
            columnRangeUp.ReadOnly = true;
            columnRangeUp.Resizable = DataGridViewTriState.False;
            columnRangeUp.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnRangeUp.Width = 23;
            columnRangeUp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            columnDeviation.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnDeviation.DataPropertyName = "Difference";
            columnDeviation.HeaderText = "Deviation";
            columnDeviation.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnDeviation.Name = "columnDeviation";
            columnDeviation.ReadOnly = true;
            columnDeviation.Resizable = DataGridViewTriState.False;
            columnDeviation.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnDeviation.FillWeight = 100f;
            columnDeviation.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            columnTolerance.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnTolerance.DataPropertyName = "Tolerance";
            columnTolerance.HeaderText = "Tolerance";
            columnTolerance.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnTolerance.Name = "columnTolerance";
            columnTolerance.ReadOnly = true;
            columnTolerance.Resizable = DataGridViewTriState.False;
            columnTolerance.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnTolerance.FillWeight = 100f;
            columnTolerance.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            columnPassed.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            // Shows the row's pass state as text; CellFormatting colours it green or red from the
            // Passed value.
            columnPassed.DataPropertyName = "PassedAsString";
            columnPassed.HeaderText = "Result";
            columnPassed.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnPassed.Name = "columnPassed";
            columnPassed.ReadOnly = true;
            columnPassed.Resizable = DataGridViewTriState.False;
            columnPassed.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnPassed.Width = 60;
            columnPassed.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Puts the Next button back to its Start caption and enables it; the base-class reset of
        /// activity state is not called here.
        /// </summary>
        protected override void Reset()
        {
            this.buttonNext.Text = LanguageHelper.GetCaption("buttonStart");
            this.buttonNext.Enabled = true;
        }

        /// <summary>
        /// Online, after a successful base initialisation, marks the linearity test NotStarted and
        /// arms the start timer; only this path returns true. Offline, it detaches
        /// OnServiceNotification from the application's ServiceNotify event, empties the
        /// measurement list and enables the grid, then falls through to return false.
        /// </summary>
        public override bool Initialize()
        {
            if (OnlineMode == true)
            {
                if (base.Initialize() == true)
                {
                    Settings.LinearityTestStatus = USP41MinWeigh.USP41AccuracyTestStatus.NotStarted;
                    this.timer1.Interval = 100;
                    // Removing the handler before adding it keeps a single subscription when
                    // Initialize runs again, for example from the Reset notification.
                    this.timer1.Tick -= Timer_Tick;
                    this.timer1.Tick += Timer_Tick;
                    this.timer1.Start();

                    return true;
                }
            }
            else
            {
                if (base.Initialize() == true)
                {
                    // Without this detach, offline edits could be overwritten by notifications
                    // from a service started on an earlier visit.
                    PRIRONOR.Lars.Core.LarsApplication.Instance.ServiceNotify -= this.OnServiceNotification;

                    testResult.ListOfMeasurements.Clear();
                    LinearityTestDataGridView.Enabled = true;
                }
            }

            return false;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // One tick only: the service starts once the page is shown.
            this.timer1.Stop();
            // The started activity is kept in Activity, which OnStart, OnNextButtonClick and
            // OnOKButtonClick later use to send device functions.
            Activity = LarsApplication.Instance.StartService(this, LarsServiceId.USP41LinearityAbsoluteTest);
            Activity.Execute();
        }

        /// <summary>
        /// First online Next click. When ManualEntry is set the balance is tared first, and a
        /// failed tare aborts before the linearity function is sent. On success the caption becomes
        /// Next and both the base Started flag and the linearity status become Started.
        /// </summary>
        private bool OnStart()
        {
            bool success = false;

            // After Taring if enabled
            if (ManualEntry == true)
            {
                success = Activity.Execute(DevicePackageFunction.Tare);
                if (!success)
                {
                    return false;
                }
            }

            success = Activity.Execute(DevicePackageFunction.PerformLinearityTest);
            if (success)
            {
                this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
                Started = true;
                Settings.LinearityTestStatus = USP41MinWeigh.USP41AccuracyTestStatus.Started;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Binds the grid to the current measurement list. In online mode this must happen before
        /// TestStepInitialize, which addresses grid rows by index.
        /// </summary>
        private void DisplayOutput()
        {
                LinearityTestDataGridView.DataSource = testResult.ListOfMeasurements;
        }

        /// <summary>
        /// Handles every service notification. testResult is first replaced by the notification's
        /// data (null when the data is of another type), and Next is re-enabled whatever the state.
        /// Cases that need no special handling fall through to the base implementation at the end.
        /// </summary>
        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            testResult = e.Result.Data as USP41LinearityAbsoluteTestResult;
            this.buttonNext.Enabled = true;

            switch (e.Result.State)
            {
                // The service has started: the row counter and phase are reset, the grid is bound,
                // the rows are built, and editing opens on the first load so the operator can
                // change the test points before the check.
                case ActivityEventState.Start:             
                    Settings.LinearityTestStatus = USP41MinWeigh.USP41AccuracyTestStatus.NotStarted;
                    DecimalPlaces = Settings.GetDecimalPlaces(USP41MinWeigh.USP41TareGroup.Group1);
                    // Format "N" plus the decimal count, for example "N4", shows four decimals
                    // with group separators. CellFormatting overrides it with the matching F
                    // format.
                    columnReadingOnline.DefaultCellStyle.Format = "N"+ DecimalPlaces;

                    currentRowIndex = 0;
                    Started = true;
                    TestStatus = USP41LinearityStatus.GetCMV;

                    DisplayOutput();
                    TestStepInitialize();

                    LinearityTestDataGridView["columnTestLoad", 0].Selected = true;
                    LinearityTestDataGridView.BeginEdit(true);

                    break;

                // The service reports that the operator confirmed the loads. A return of 0 means
                // every load is at least 5 % of capacity and has a CMV, so loads are locked and
                // readings are collected; any other return leaves the phase at GetCMV with the
                // offending cell in edit.
                case ActivityEventState.OfflineLinearTestEnter:
                    int rowId = TestStepCheckLimitAndCMV();
                    if (rowId == 0)
                    {
                        LinearityTestDataGridView.Columns["columnTestLoad"].ReadOnly = true;
                        buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
                        TestStatus = USP41LinearityStatus.GetReading;
                    }

                    break;
                // A weighing has finished: the first weight value becomes the reading of the
                // current row, and the deviation is recalculated before the row counter advances.
                case ActivityEventState.Done:
                    this.buttonOK.Enabled = true;
                    Started = true;
                    Settings.LinearityTestStatus = USP41MinWeigh.USP41AccuracyTestStatus.Started;

                    if (testResult != null)
                    {
                        //Update Reading
                        testResult.ListOfMeasurements[currentRowIndex].Reading = testResult.WeightValues[0].Value;

                        //Update Diff
                        testResult.ListOfMeasurements[currentRowIndex].UpdateDifferenceLinearity();

                        if (currentRowIndex > 1)
                        {
                            buttonUndo.Enabled = true;
                            buttonReset.Enabled = true;
                        }

                        // With five linearity points the fifth Done notification raises the
                        // counter to 5, which meets LinearityPoints and switches the button to
                        // Done. A sensitivity-only test reaches Done after its single reading.
                        currentRowIndex++;

                        //if did not do linearity, 99.9 case
                        if (!Settings.DoLinearity || currentRowIndex >= Settings.LinearityPoints)
                        {
                            buttonNext.Text = LanguageHelper.GetCaption("buttonDone");
                            TestStatus = USP41LinearityStatus.Done;
                        }

                        buttonReset.Enabled = true;
                        buttonUndo.Enabled = true;

                        LinearityTestDataGridView.Refresh();
                    }

                    break;

                // Restart of the whole online run: the counter and buttons are cleared, loads
                // become editable, and Initialize re-arms the timer, so the service is started
                // again on the next tick.
                case ActivityEventState.Reset:
                    currentRowIndex = 0;
                    buttonUndo.Enabled = false;
                    buttonReset.Enabled = false;
                    LinearityTestDataGridView.Columns["columnTestLoad"].ReadOnly = false;

                    TestStatus = USP41LinearityStatus.Initialize;

                    this.Reset();
                    this.Initialize();
                    LinearityTestDataGridView.Refresh();

                    break;


                // Undo of the last reading: steps back one row, clears its reading and recomputes
                // its deviation; Undo and Reset are disabled again once the first row is reached.
                case ActivityEventState.Cancel:
                    
                    currentRowIndex--;

                    testResult.ListOfMeasurements[currentRowIndex].Reading = null;

                    //Update Diff
                    testResult.ListOfMeasurements[currentRowIndex].UpdateDifferenceLinearity();

                    if (currentRowIndex < 1)
                    {
                        buttonUndo.Enabled = false;
                        buttonReset.Enabled = false;
                    }

                    TestStatus = USP41LinearityStatus.GetReading;  // Next test phase is back to enter Reading


                    buttonNext.Text = LanguageHelper.GetCaption("buttonNext");  // Change button text to Next


                    LinearityTestDataGridView.Refresh();

                    break;

                // Service read errors carry a custom code. -1 asks the operator to enter the
                // specification, -2 reports that the balance is not at zero and restores the Start
                // caption so the run can be started again; other codes go to the base error
                // handler, as do all other device errors.
                case ActivityEventState.Error:
                    DevicePackageError dpError = e.Result.Error;

                    if (dpError == DevicePackageError.SERVICEREADERROR)
                    {
                        switch (e.Result.CustomError)
                        {
                            case -1:
                                XtraMessageBox.Show(ParentForm,
                                            LanguageHelper.GetCaption("ID_MSG_ENTERSPECIFICATION"), LanguageHelper.LarsII);
                                break;

                            case -2:

                                XtraMessageBox.Show(ParentForm,
                                           LanguageHelper.GetCaption("ID_MSG_BALANCENOTZERO"), LanguageHelper.LarsII);

                               buttonNext.Text = LanguageHelper.GetCaption("buttonStart");
                                break;

                            default:
                                base.HandleErrorEvent(e);
                                break;
                        }
                    }
                    else
                    {
                        HandleErrorEvent(e);
                        if (e.Result.Error == DevicePackageError.BALANCEINSTABLE)
                        {
                           break;
                        }
                    }

                    break;
                // The service finished. The base handler runs first, then the results are saved,
                // the test status is set to Completed and the page is locked; this case returns at
                // once, so the base handler is not called a second time.
                case ActivityEventState.Finish:
                    // First call to base OnServiceNotification to do general work
                    base.OnServiceNotification(sender, e);

                    // Get the list of weights to use
                    if (Settings.DoLinearity)
                    {
                        // Update the Linearity row arrow
                        LinearityTestDataGridView.Rows[LinearityTestDataGridView.Rows.Count - 1].Cells["columnArrow"].Style.ForeColor = System.Drawing.Color.Blue;
                        LinearityTestDataGridView.Rows[LinearityTestDataGridView.Rows.Count - 1].Cells["columnArrow"].Style.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
                        LinearityTestDataGridView.Rows[LinearityTestDataGridView.Rows.Count - 1].Cells["columnArrow"].Value = "→";
                        //Update the displayed info
                        labelArrow.Visible = true;
                        labelNote.Visible = true;

                        // Loads are collected in grams so the stored test points do not depend on
                        // the unit in use. When UnitIsGrams is true the grid values are copied
                        // unchanged; otherwise each is converted from Settings.Unit.
                        ArrayList loadValues = new ArrayList();

                        if (UnitIsGrams)
                        {
                            for (int row = 0; row < LinearityTestDataGridView.Rows.Count; row++)
                            {
                                loadValues.Add(LinearityTestDataGridView["columnTestLoad", row].Value);
                            }
                        }
                        else
                        {
                            for (int row = 0; row < LinearityTestDataGridView.Rows.Count; row++)
                            {
                                PRIRONOR.DevicePackage.DataTypes.Weight load = new PRIRONOR.DevicePackage.DataTypes.Weight((double)(LinearityTestDataGridView["columnTestLoad", row].Value), Settings.Unit);
                                load.ChangeToUnit(PRIRONOR.DevicePackage.DataTypes.Unit.Gram);
                                loadValues.Add(load.Value);
                            }
                        }

                        // Reads the current XML contents into the shared configuration, records
                        // this serial and balance's load list, and writes the file back.
                        LinearityTestConfig.Instance.ReadXmlFile(System.IO.Path.Combine(LarsApplication.DataFolderRoot, "Data", "Usp41LinTestConfig.xml"));
                        LinearityTestConfig.Instance.SaveTestPoints(Settings.Serial, Settings.Balance, loadValues);
                        LinearityTestConfig.Instance.WriteXmlFile(System.IO.Path.Combine(LarsApplication.DataFolderRoot, "Data", "Usp41LinTestConfig.xml"));

                        SaveLinearityTestToUspCertificate();

                        Settings.LinearityTestStatus = USP41MinWeigh.USP41AccuracyTestStatus.Completed;

                    }
                    else
                    {
                        // Without linearity only the single sensitivity row is saved, and no load
                        // points are stored.
                        SaveSensitivityTestToUspCertificate();
                        Settings.SensitivityTestStatus = USP41MinWeigh.USP41AccuracyTestStatus.Completed;
                    }

                    //Lock some parameters
                    buttonNext.Enabled = false;
                    buttonUndo.Enabled = false;
                    buttonReset.Enabled = false;
                    // Assumes the grid still has a current cell when the test ends.
                    LinearityTestDataGridView.CurrentCell.Selected = false;
                    LinearityTestDataGridView.Enabled = false;


                    return true;


            }

            // States without a case above, and cases that break, are left to the base
            // implementation.
            return base.OnServiceNotification(sender, e);
        }

        /// <summary>
        /// Online, the first click starts the test; later clicks tare in GetCMV, finish in Done and
        /// otherwise enter the current test point. Offline, the first click creates and binds an
        /// empty measurement list and reads the decimal places, then every click runs one step of
        /// PerformOfflineTask.
        /// </summary>
        protected override void OnNextButtonClick(object sender, EventArgs e)
        {
            bool success = false;
            if (OnlineMode == true)
            {
                if (Started == false)
                {
                    success = OnStart();
                    if (!success)
                    {
                        // No action if failure
                        return;
                    }
                }
                else
                {
                    if (TestStatus == USP41LinearityStatus.Done)
                    {
                        Activity.Execute(DevicePackageFunction.FinishLinearity);
                    }
                    else if(TestStatus == USP41LinearityStatus.GetCMV)
                    {
                        Activity.Execute(DevicePackageFunction.Tare);
                    }
                    else
                    {
                        success = Activity.Execute(DevicePackageFunction.EnterLinearityTestPoint);
                    }


                    // Only the EnterLinearityTestPoint branch stores its result in success, so the
                    // caption change and the base handler run only after a point was entered
                    // successfully.
                    if (success == true)
                    {
                        this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
                        base.OnNextButtonClick(sender, e);
                        return;
                    }
                }
            }
            else
            {
                //Init
                if (testResult.ListOfMeasurements.Count < 1)
                {
                    // A fresh list replaces the emptied one and is bound at once, so
                    // TestStepInitialize finds grid rows for every measurement it adds.
                    testResult.ListOfMeasurements = new BindingList<PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41MeasurementData>();
                    this.LinearityTestDataGridView.AutoGenerateColumns = false;
                    LinearityTestDataGridView.DataSource = testResult.ListOfMeasurements;

                    Settings.LinearityTestStatus = USP41MinWeigh.USP41AccuracyTestStatus.NotStarted;
                    DecimalPlaces = Settings.GetDecimalPlaces(USP41MinWeigh.USP41TareGroup.Group1);
                }

                PerformOfflineTask();
            }
        }

        /// <summary>
        /// Only for a started online run: Yes wraps testResult as a modified
        /// LinearityAbsoluteStandard data item and hands it to the service report; No and Cancel
        /// change nothing.
        /// </summary>
        protected override void OnOKButtonClick(object sender, EventArgs e)
        {
            if (OnlineMode == true && Activity.Started == true)
            {
                DialogResult result = XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_APPENDOUTPUT"), LanguageHelper.LarsII, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    PRIRONOR.DevicePackage.Kernel.DataItem resultDataItem = new PRIRONOR.DevicePackage.Kernel.DataItem(PRIRONOR.DevicePackage.Kernel.DataID.LinearityAbsoluteStandard, testResult, PRIRONOR.DevicePackage.Kernel.DataItemState.Modified);
                    ServiceReport.Instance.Update(resultDataItem);
                }
            }
        }

        /// <summary>
        /// Online, Cancel is turned into a Reset button click, so it ends in the reset path;
        /// offline it does nothing.
        /// </summary>
        protected override void OnCancelButtonClick(object sender, EventArgs e)
        {
            if (OnlineMode)
            {
                this.ResetButton.PerformClick();
            }
        }

        /// <summary>
        /// Online resets are left to the base class and arrive back as a Reset notification.
        /// Offline the grid is detached and the list emptied, and the phase goes back to
        /// Initialize; the next Next click then finds an empty list and binds a new one.
        /// </summary>
        protected override void OnResetButtonClick(object sender, EventArgs e)
        {
            if (OnlineMode)
            {
                base.OnResetButtonClick(sender, e);
            }
            else
            {
                this.Reset();

                LinearityTestDataGridView.DataSource = null;
                testResult.ListOfMeasurements.Clear();
                TestStatus = USP41LinearityStatus.Initialize;
            }
        }

        /// <summary>
        /// Prompt the user to discard measurements and repeat the test
        /// </summary>
        protected DialogResult PromptRepeatTest()
        {
            return XtraMessageBox.Show(this.ParentForm,
                LanguageHelper.GetCaption("ID_MSG_LINEARITYDISCARDCONFIRM"),
                LanguageHelper.LarsII,
                MessageBoxButtons.YesNo);
        }

        private void USP41TestLinearity_Load(object sender, EventArgs e)
        {

        }

        #endregion

        #region Overridden Base Methods


        /// <summary>
        /// Sets localized captions; Next always gets its Start caption here, whatever the test
        /// phase.
        /// </summary>
        protected override void TranslateControls()
        {
            this.buttonUndo.Text = LanguageHelper.GetCaption("buttonUndo");
            this.buttonReset.Text = LanguageHelper.GetCaption("buttonReset");
            this.buttonNext.Text = LanguageHelper.GetCaption("buttonStart");
            this.buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        #endregion

        #region DataGridView

        /// <summary>
        /// Chooses display formats per column. CMV, reading and deviation use F plus DecimalPlaces
        /// online, and offline the decimal places of that row's reading cell, so all three follow
        /// the row's Up and Down buttons: with 3 places, 12.5 is shown as "12.500". Tolerance
        /// always uses the first tare group's decimals.
        /// </summary>
        private void LinearityTestDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (LinearityTestDataGridView.Columns[e.ColumnIndex].Name == "columnCMV")
            {
                if (OnlineMode)
                {
                    // In online mode the column named "columnReading" is the read-only one, so
                    // this also replaces its N format, and readings show without group separators.
                    e.CellStyle.Format = "F" + DecimalPlaces;
                }
                else
                {
                    int readingDecimalPlaces = ((DataGridViewNumericUpDownCell)LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnReading"]).DecimalPlaces;
                    e.CellStyle.Format = "F" + readingDecimalPlaces.ToString();
                }
            }

            if (LinearityTestDataGridView.Columns[e.ColumnIndex].Name == "columnReading")
            {
                if (OnlineMode)
                {
                    e.CellStyle.Format = "F" + DecimalPlaces;
                }
                else
                {
                    int readingDecimalPlaces = ((DataGridViewNumericUpDownCell)LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnReading"]).DecimalPlaces;
                    e.CellStyle.Format = "F" + readingDecimalPlaces.ToString();
                }
            }

            if (LinearityTestDataGridView.Columns[e.ColumnIndex].Name == "columnDeviation")
            {
                if (OnlineMode)
                {
                    e.CellStyle.Format = "F" + DecimalPlaces;
                }
                else
                {
                    int readingDecimalPlaces = ((DataGridViewNumericUpDownCell)LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnReading"]).DecimalPlaces;
                    e.CellStyle.Format = "F" + readingDecimalPlaces.ToString();
                }
            }

            if (LinearityTestDataGridView.Columns[e.ColumnIndex].Name == "columnTolerance")
            {
                int count = Settings.GetDecimalPlaces(USP41MinWeigh.USP41TareGroup.Group1);
                e.CellStyle.Format = "F" + count;

            }

            // Rows whose pass state is still null keep the default colour.
            if (LinearityTestDataGridView.Columns[e.ColumnIndex].Name == "columnPassed")
            {
                if (testResult.ListOfMeasurements[e.RowIndex].Passed != null)
                {
                    if (testResult.ListOfMeasurements[e.RowIndex].Passed == true)
                    {
                        LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnPassed"].Style.ForeColor = System.Drawing.Color.Green;
                    }
                    else
                    {
                        LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnPassed"].Style.ForeColor = System.Drawing.Color.Red;
                    }
                }
            }

        }

        /// <summary>
        /// Handles clicks on the load, reading and decimal buttons. The upper decimal limit depends
        /// on the unit: 7 for grams, 4 for milligrams, 1 for micrograms and 3 for any other unit.
        /// Any exception thrown while handling the click is discarded.
        /// </summary>
        private void LinearityTestDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                int decimalMax = 0;

                if (Settings.Unit == PRIRONOR.DevicePackage.DataTypes.Unit.Gram)
                {
                    decimalMax = 7;
                }
                else if (Settings.Unit == PRIRONOR.DevicePackage.DataTypes.Unit.Milligram)
                {
                    decimalMax = 4;
                }
                else if (Settings.Unit == PRIRONOR.DevicePackage.DataTypes.Unit.Microgram)
                {
                    decimalMax = 1;
                }
                else
                {
                    decimalMax = 3;
                }


                // The grid is in programmatic edit mode, so a click on a load opens the editor
                // explicitly.
                if (LinearityTestDataGridView.Columns[e.ColumnIndex].Name == "columnTestLoad")
                {
                    LinearityTestDataGridView.CurrentCell = LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnTestLoad"];
                    LinearityTestDataGridView.BeginEdit(true);
                }


                // Example: a cell with 4 decimals and increment 0.0001 becomes 3 decimals and
                // increment 0.001; a cell already at 0 decimals is left as it is.
                if (LinearityTestDataGridView.Columns[e.ColumnIndex].Name == "columnRangeUp")
                {
                    if (!OnlineMode)
                    {
                        LinearityTestDataGridView.CurrentCell = LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnReading"];

                        // decimal place adjustments
                        if (((DataGridViewNumericUpDownCell)(LinearityTestDataGridView.CurrentCell)).DecimalPlaces > 0)
                        {
                            ((DataGridViewNumericUpDownCell)(LinearityTestDataGridView.CurrentCell)).DecimalPlaces -= 1;

                            ((DataGridViewNumericUpDownCell)(LinearityTestDataGridView.CurrentCell)).Increment *= 10;
                            LinearityTestDataGridView.Refresh();
                        }
                    }
                }



                // Example: 3 decimals and increment 0.001 become 4 decimals and 0.0001, but only
                // while the count is below the unit's limit, so a gram reading stops at 7 places.
                if (LinearityTestDataGridView.Columns[e.ColumnIndex].Name == "columnRangeDown")
                {
                    if (!OnlineMode)
                    {
                        LinearityTestDataGridView.CurrentCell = LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnReading"];
                        if (((DataGridViewNumericUpDownCell)(LinearityTestDataGridView.CurrentCell)).DecimalPlaces < decimalMax)
                        {
                            ((DataGridViewNumericUpDownCell)(LinearityTestDataGridView.CurrentCell)).DecimalPlaces += 1;
                            ((DataGridViewNumericUpDownCell)(LinearityTestDataGridView.CurrentCell)).Increment /= 10;

                            LinearityTestDataGridView.Refresh();
                        }
                    }
                }

                if (LinearityTestDataGridView.Columns[e.ColumnIndex].Name == "columnReading")
                {
                    if (!OnlineMode)
                    {
                        LinearityTestDataGridView.CurrentCell = LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnReading"];
                        LinearityTestDataGridView.BeginEdit(true);
                    }
                }
            }
            catch
            {
            }


        }

        private void LinearityTestDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Mono raises CellValidated before the typed value reaches the row, so the deviation is
            // recomputed once the edit has ended.
            LinearityTestDataGridView_CellValidated(sender, e);
        }


        /// <summary>
        /// Accepts a typed load only between 5 % of maximum capacity and the maximum itself; with a
        /// 200 g capacity the allowed range is 10 to 200. An accepted load gets its CMV from the
        /// weight set, and the row's load, CMV and starting reading are updated before the
        /// deviation is recalculated.
        /// </summary>
        private void LinearityTestDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            //Check if LinearityTestDataGridView column is exist
            if (LinearityTestDataGridView.Columns["columnTestLoad"] == null) return;

            if (LinearityTestDataGridView.Columns[e.ColumnIndex].Name == "columnTestLoad")
            {
                LinearityTestDataGridView.CurrentCell = LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnTestLoad"];

                var maxCapacity = Settings.GetMaximumCapacity();
                decimal begincapacity = maxCapacity * (decimal).050;


                decimal newLoadvalue = 0;     
                // Parsing uses the current culture; text that does not parse leaves e.Cancel set
                // at the end, so the cell keeps focus.
                if (Decimal.TryParse(e.FormattedValue.ToString(), out newLoadvalue))
                {
                    if (newLoadvalue < begincapacity || newLoadvalue > maxCapacity)
                    {
                        // Cancelling keeps the operator in the cell, and CancelEdit restores the
                        // previous value after the message.
                        e.Cancel = true;

                        string message = string.Empty;

                        if (newLoadvalue < begincapacity)
                        {
                            message = string.Format(LanguageHelper.GetCaption("ID_MSG_VALUENOTACCEPTEDBELOW5PERCENT") + "\n\n" + LanguageHelper.GetCaption("ID_MSG_MINIMUMLOADIS"), begincapacity, Settings.Unit.ToString());
                        }
                        if (newLoadvalue > maxCapacity)
                        {
                            message = string.Format(LanguageHelper.GetCaption("ID_MSG_VALUENOTACCEPTEDEXCEEDMAX") + "\n\n" + LanguageHelper.GetCaption("ID_MSG_MAXIMUMLOADIS"), maxCapacity, Settings.Unit.ToString());
                        }

                        XtraMessageBox.Show(this.ParentForm, message, LanguageHelper.LarsII, MessageBoxButtons.OK);
                        LinearityTestDataGridView.CancelEdit();
                        return;
                    }
                    else
                    {
                        double testPoint = (double)(newLoadvalue);

                        double cmv = 0;
                        bool incomplete = false;

                        System.Console.WriteLine("\n**** Change Load:{0} ********", testPoint);
                        // The result is true in CmvIncomplete only when no value or only an
                        // incomplete value is available. Unlike TestStepInitialize, the CMV is not
                        // rounded here.
                        double? tempCmv = TestWeight.GetCMV(Settings.WeightSetNumber, new PRIRONOR.DevicePackage.DataTypes.Weight(testPoint, Settings.Unit), false, out incomplete);
                        if (tempCmv == null)
                        {
                            // With no CMV the edit is cancelled and the row is flagged, so the
                            // later check of all rows reports this row by its 1-based number.
                            LinearityTestDataGridView.CancelEdit();
                            CmvIncomplete[e.RowIndex] = true;
                            return;
                        }
                        else
                        {
                            cmv = (double)tempCmv;

                            CmvIncomplete[e.RowIndex] = incomplete;
                            testResult.ListOfMeasurements[e.RowIndex].CMV = cmv;
                            testResult.ListOfMeasurements[e.RowIndex].Load = testPoint;

                            // Online the reading comes from the balance, so only the CMV flag is
                            // set. Offline the reading is prefilled with the CMV, or with the load
                            // when no CMV is used, as a starting value for the operator.
                            if (OnlineMode)
                            {
                                if (Settings.UseCMV)
                                {
                                    testResult.ListOfMeasurements[e.RowIndex].useCMV = (true);                                
                                }
                            }
                            else
                            {
                                if (Settings.UseCMV)
                                {
                                    testResult.ListOfMeasurements[e.RowIndex].Reading = cmv;

                                    testResult.ListOfMeasurements[e.RowIndex].useCMV = (true);
                                }
                                else
                                {
                                    testResult.ListOfMeasurements[e.RowIndex].Reading = testPoint;
                                }
                            }
                            testResult.ListOfMeasurements[e.RowIndex].UpdateDifferenceLinearity();

                        }
                        
                    }

                    return;
                }

                e.Cancel = true;
            }
        }

      
        /// <summary>
        /// Recalculates the edited row's deviation and recolours its result cell; CellEndEdit calls
        /// it too. Exceptions, such as a row index outside the list, are discarded.
        /// </summary>
        private void LinearityTestDataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                
                //Calculate Difference
                testResult.ListOfMeasurements[e.RowIndex].UpdateDifferenceLinearity();

                    if (testResult.ListOfMeasurements[e.RowIndex].Passed != null)
                    {
                        if (testResult.ListOfMeasurements[e.RowIndex].Passed == true)
                        {
                            LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnPassed"].Style.ForeColor = System.Drawing.Color.Green;
                        }
                        else
                        {
                            LinearityTestDataGridView.Rows[e.RowIndex].Cells["columnPassed"].Style.ForeColor = System.Drawing.Color.Red;
                        }
                    }

            }
            catch
            {
            }

        }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the same discard confirmation as PromptRepeatTest but ignores the answer.
        /// </summary>
        private void DisplayMessage()
        {
            XtraMessageBox.Show(this.ParentForm,
                LanguageHelper.GetCaption("ID_MSG_LINEARITYDISCARDCONFIRM"),
                LanguageHelper.LarsII,
                MessageBoxButtons.YesNo);
        }

        /// <summary>
        /// One offline step per Next click. Initialize marks the chosen test Started, builds the
        /// rows and moves to GetCMV; GetCMV moves to Done only when every load and CMV passes the
        /// check; Done saves the certificate, stores the loads in grams and locks the page.
        /// GetReading has no offline step and is only logged.
        /// </summary>
        protected virtual void PerformOfflineTask()
        {
            switch (TestStatus)
            {
                case USP41LinearityStatus.Initialize:
                    
                    //Switch to Next test
                    if (Settings.DoLinearity)
                    {
                        Settings.LinearityTestStatus = USP41MinWeigh.USP41AccuracyTestStatus.Started;
                    }
                    else
                    {
                        Settings.SensitivityTestStatus = USP41MinWeigh.USP41AccuracyTestStatus.Started;
                    }

                    TestStepInitialize();
                    
                    buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
                    TestStatus = USP41LinearityStatus.GetCMV;


                    break;
                case USP41LinearityStatus.GetCMV:
                    int rowId = TestStepCheckLimitAndCMV();

                    // A non-zero result has already shown a message and opened the failing load
                    // cell, so the phase stays GetCMV and the next click checks again.
                    if (rowId == 0)
                    {
                        buttonNext.Text = LanguageHelper.GetCaption("buttonDone");

                        TestStatus = USP41LinearityStatus.Done;
                    }

                    break;

                case USP41LinearityStatus.Done:

                    if (Settings.DoLinearity)
                    {
                        Settings.LinearityTestStatus = USP41MinWeigh.USP41AccuracyTestStatus.Completed;
                        SaveLinearityTestToUspCertificate();
                    }
                    else
                    {
                        Settings.SensitivityTestStatus = USP41MinWeigh.USP41AccuracyTestStatus.Completed;
                        SaveSensitivityTestToUspCertificate();
                    }

                    ArrayList loadValues = new ArrayList();
                    // Every load is converted from Settings.Unit to grams here, even when
                    // Settings.Unit is already grams.
                    for (int row = 0; row < LinearityTestDataGridView.Rows.Count; row++)
                    {
                        PRIRONOR.DevicePackage.DataTypes.Weight load = new PRIRONOR.DevicePackage.DataTypes.Weight((double)(LinearityTestDataGridView["columnTestLoad", row].Value), Settings.Unit);
                        load.ChangeToUnit(PRIRONOR.DevicePackage.DataTypes.Unit.Gram);
                        loadValues.Add(load.Value);
                    }

                    LinearityTestConfig.Instance.ReadXmlFile(System.IO.Path.Combine(LarsApplication.DataFolderRoot, "Data", "Usp41LinTestConfig.xml"));
                    LinearityTestConfig.Instance.SaveTestPoints(Settings.Serial, Settings.Balance, loadValues);
                    LinearityTestConfig.Instance.WriteXmlFile(System.IO.Path.Combine(LarsApplication.DataFolderRoot, "Data", "Usp41LinTestConfig.xml"));

                    //Lock some parameters
                    buttonNext.Enabled = false;
                    LinearityTestDataGridView.CurrentCell.Selected = false;
                    LinearityTestDataGridView.Enabled = false;

                    break;

                default:
                    System.Console.WriteLine("{0}",TestStatus);
                    break;
            }
        }

        /// <summary>
        /// Adds one measurement row per test point to testResult.ListOfMeasurements and prepares
        /// the grid for input. The list must already be bound, because rows are then addressed
        /// through the grid, and DecimalPlaces must already be set. With linearity, the last row is
        /// marked with the arrow that shows it also serves the sensitivity test.
        /// </summary>
        private void TestStepInitialize()
        {
            System.Console.WriteLine("{0}", TestStatus);

            int rowCnt = 0;
            decimal step = 0;
            decimal capacity = 0;           

            // Prepare UI according to test type
            if (Settings.DoLinearity)
            {
                // Default loads are evenly spaced up to capacity: 220 g with 5 points gives a step
                // of 44 and loads 44, 88, 132, 176 and 220.
                rowCnt = Settings.LinearityPoints;

                capacity = Settings.GetMaximumCapacity();

                step = capacity / rowCnt;
            }
            else
            {
                // A sensitivity-only test has one row at the full maximum capacity.
                rowCnt = 1;

                capacity = Settings.GetMaximumCapacity();

                step = capacity;
            }

            // Replaces the flag array so it has exactly one entry per row.
            CmvIncomplete = new bool[rowCnt];
            UnitIsGrams = (Settings.Unit == PRIRONOR.DevicePackage.DataTypes.Unit.Gram);

            // Check if there are saved load points

            bool foundLoadPoints = false;
            List<double> loadValues = new List<double>();
            List<double> fixValues = new List<double>();

            // Loads saved for this serial and balance are used instead of the computed ones. They
            // are stored in grams and converted to Settings.Unit when that is not grams;
            // UnitIsGrams records which case applied.
            if (LinearityTestConfig.Instance.ReadXmlFile(System.IO.Path.Combine(LarsApplication.DataFolderRoot, "Data", "Usp41LinTestConfig.xml")))
            {
                if (LinearityTestConfig.Instance.LoadTestPoints(Settings.Serial, Settings.Balance, loadValues, rowCnt))
                {
                    foundLoadPoints = true;

                    UnitIsGrams = true;
                    if (Settings.Unit != PRIRONOR.DevicePackage.DataTypes.Unit.Gram)
                    {
                        UnitIsGrams = false;

                        // Convert to correct load unit
                        if (loadValues.Count > 0)
                        {
                            for (int row = 0; row < loadValues.Count; row++)
                            {
                                PRIRONOR.DevicePackage.DataTypes.Weight load = new PRIRONOR.DevicePackage.DataTypes.Weight((double)(loadValues[row]),PRIRONOR.DevicePackage.DataTypes.Unit.Gram);
                                load.ChangeToUnit(Settings.Unit);
                                fixValues.Add(load.Value); 
                            }
                        }
                    }
                    else
                    {
                        fixValues.AddRange(loadValues);
                    }
                }
            }

            for (int row = 0; row < rowCnt; row++)
            {
                bool incomplete = false;
                double testPoint=0;

                if (foundLoadPoints)
                {
                    testPoint = fixValues[row];
                }
                else
                {
                    // Rounded to whole units with the default even rounding of Math.Round: 210
                    // with 4 points gives steps of 52.5, so the loads are 52, 105, 158 and 210.
                    testPoint = Math.Round((double)(step * (row + 1)),0);
                }

                System.Console.WriteLine("\n**** Load:{0:F6} ********",testPoint);



                double? tempCmv = null;

                // Without CMV use the row has no reference value and its CMV stays null.
                if (Settings.UseCMV)
                {
                    tempCmv = TestWeight.GetCMV(Settings.WeightSetNumber, new PRIRONOR.DevicePackage.DataTypes.Weight(testPoint, Settings.Unit), false,out incomplete);
                    if (tempCmv == null)
                    {
                        CmvIncomplete[row] = true;
                    }
                    else
                    {
                        // CMVs are rounded to the display precision: 49.99987 with 4 decimals
                        // becomes 49.9999.
                        tempCmv = Math.Round((double)tempCmv, DecimalPlaces);
                        CmvIncomplete[row] = incomplete; 
                    }
                }
                else
                {
                    tempCmv = null;
                }

                // The row number is 1-based, so it matches the Nr column and the certificate's
                // test point numbers.
                USP41MinWeigh.USP41MeasurementData data = new USP41MinWeigh.USP41MeasurementData(row + 1, testPoint, tempCmv);

                if (OnlineMode)
                {
                    // Online rows start without a reading, which the Done notification fills.
                    data.Reading = null;
                }
                testResult.ListOfMeasurements.Add(data);
                    
            }


            // Prepare UI according to test type
            if (Settings.DoLinearity)
            {
                    // Enable the linearity test, last phase
                    LinearityTestDataGridView.Rows[rowCnt - 1].Cells["columnArrow"].Style.ForeColor = System.Drawing.Color.Blue;
                    LinearityTestDataGridView.Rows[rowCnt - 1].Cells["columnArrow"].Style.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
                    LinearityTestDataGridView.Rows[rowCnt - 1].Cells["columnArrow"].Value = "→";

                    //Update the displayed info
                    labelArrow.Visible = true;
                    labelNote.Visible = true;
            }
            else
            {
                labelArrow.Visible = false;
                labelNote.Visible = false;
            }

            //Allow change result
            if (OnlineMode == false)
            {
                // Each offline reading cell gets the current precision and a matching step: 4
                // decimals give an increment of 0.0001.
                for (int row = 0; row < LinearityTestDataGridView.Rows.Count; row++)
                {
                    LinearityTestDataGridView.CurrentCell = LinearityTestDataGridView.Rows[row].Cells["columnReading"];

                    ((DataGridViewNumericUpDownCell)(LinearityTestDataGridView.CurrentCell)).DecimalPlaces = DecimalPlaces;
                    ((DataGridViewNumericUpDownCell)(LinearityTestDataGridView.CurrentCell)).Increment =(decimal)(1 / Math.Pow(10, DecimalPlaces));
                    LinearityTestDataGridView.BeginEdit(true);
                }
            }


            // Computes the initial deviation and result colour of every row, so prefilled offline
            // readings show their state before any edit.
            for (int row = 0; row < LinearityTestDataGridView.Rows.Count; row++)
            {
                //Calculate Difference
                testResult.ListOfMeasurements[row].UpdateDifferenceLinearity();

                    if (testResult.ListOfMeasurements[row].Passed != null)
                    {
                        if (testResult.ListOfMeasurements[row].Passed == true)
                        {
                            LinearityTestDataGridView.Rows[row].Cells["columnPassed"].Style.ForeColor = System.Drawing.Color.Green;
                        }
                        else
                        {
                            LinearityTestDataGridView.Rows[row].Cells["columnPassed"].Style.ForeColor = System.Drawing.Color.Red;
                        }
                    }
            }

            // Offline input starts in the first reading cell.
            if (OnlineMode == false)
            {
                LinearityTestDataGridView.CurrentCell = LinearityTestDataGridView.Rows[0].Cells["columnReading"];
                LinearityTestDataGridView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Check the test loads against the lower limit and the availability of a CMV.
        /// </summary>
        /// <returns>0 if all rows are fine, 1 if a CMV is missing, 2 if a load is too low</returns>
        private int TestStepCheckLimitAndCMV()
        {
            // Scans the rows in order and stops at the first row with a load below 5 % of maximum
            // capacity or a flagged CMV; if both apply to that row, the low load is reported. With
            // a 200 g capacity, a 9 g load yields 2 and opens that load for editing.
            int rowIdCMV = -1;
            int rowIdLoad = -1;

            var maxCapacity = Settings.GetMaximumCapacity() ;
            var capacity = maxCapacity * (decimal).050;

            for (int ix=0;ix<LinearityTestDataGridView.Rows.Count;ix++)
            {
                if (Convert.ToDecimal(LinearityTestDataGridView["columnTestLoad", ix].Value) < capacity)
                {
                    rowIdLoad = ix;
                }

                // Reads CmvIncomplete by row, which relies on TestStepInitialize having sized it
                // to the grid's row count.
                if (CmvIncomplete[ix])
                {
                    rowIdCMV = ix;
                }

                if ((rowIdCMV >= 0) || (rowIdLoad >= 0))
                {
                    break;
                }
            }

            if (rowIdLoad >= 0)
            {
                string message = string.Format(LanguageHelper.GetCaption("ID_MSG_VALUENOTACCEPTEDBELOW5PERCENT") + "\n\n" + LanguageHelper.GetCaption("ID_MSG_MINIMUMLOADIS"), capacity, Settings.Unit.ToString()); 
                XtraMessageBox.Show(this.ParentForm, message, LanguageHelper.LarsII, MessageBoxButtons.OK);
                LinearityTestDataGridView["columnTestLoad", rowIdLoad].Selected = true;
                LinearityTestDataGridView.BeginEdit(true);

                return 2;
            }

            if (rowIdCMV >= 0)
            {
                // The message receives the 1-based row number.
                string message = string.Format(LanguageHelper.GetCaption("ID_MSG_NOSUITABLEWEIGHTINSET") + "\r\n" + LanguageHelper.GetCaption("ID_MSG_CHANGEWEIGHTNUM"), rowIdCMV + 1);
                XtraMessageBox.Show(message, LanguageHelper.LarsII, MessageBoxButtons.OK);
                LinearityTestDataGridView["columnTestLoad", rowIdCMV].Selected = true;
                LinearityTestDataGridView.BeginEdit(true);

                return 1;
            }

            // Offline, a clean check moves input to the first reading; online the reading column
            // is read-only, so nothing is opened.
            if (OnlineMode == false)
            {
                LinearityTestDataGridView["columnReading", 0].Selected = true;
                LinearityTestDataGridView.BeginEdit(true);
            }

            return 0;
        }

        /// <summary>
        /// Formats a value with as many decimals as the repeatability that applies to it. When a
        /// second capacity is set, values above it use Repeatability1 and others Repeatability2;
        /// otherwise Repeatability1 applies. The decimals are counted after the '.' up to and
        /// including the first non-zero digit: 0.0002 gives 4, so 1.23456 becomes "1.2346". A
        /// repeatability of 0 gives 0 decimals.
        /// </summary>
        private string FormatValueToReadability(double value)
        {
            string result = string.Empty;


            double tempDouble;

            if (Settings.MinWeighBalanceData.MaxCapacity2 != 0.0m) // Capacity2
            {

                if (value > (double)Settings.MinWeighBalanceData.MaxCapacity2)
                {
                    tempDouble=(double)Settings.MinWeighBalanceData.Repeatability1;
                }
                else
                {
                    tempDouble = (double)Settings.MinWeighBalanceData.Repeatability2;
                }
            }
            else
            {
                tempDouble = (double)Settings.MinWeighBalanceData.Repeatability1;
            }

            string tempDoubleAsString = tempDouble.ToString("F15");
            int readability = 0;

            // determine readability needed
            bool foundFirstDot = false;
            for (int index = 0; index < tempDoubleAsString.Length; index++)
            {
                if (foundFirstDot)
                {
                    readability++;

                    if (tempDoubleAsString[index]!='0')
                    {
                        break;
                    }
                }

                if (tempDoubleAsString[index] == '.')
                {
                    foundFirstDot = true;
                }
            }

            // no repeatability given, no decimal places
            if (tempDouble == 0)
            {
                readability = 0;
            }

            // Midpoints are rounded away from zero, so 2.5 with 0 decimals becomes 3.
            double valueInReadabilityUnits = Math.Round(value, readability, MidpointRounding.AwayFromZero);
            result = string.Format("{0:F" + readability.ToString() + "}",valueInReadabilityUnits); 

            return result;
        }

        #endregion

        #region USP41 Certificate - private methods

        /// <summary>
        /// Builds one certificate reading per measurement row, stores it in the as-found slot when
        /// AsFoundAsLeft is 0 and in the as-left slot otherwise, and sets the linearity and
        /// sensitivity entries of the accuracy summary. The overall result fails only when some
        /// row's Passed is false, so rows whose result is still null count as passed.
        /// </summary>
        private void SaveLinearityTestToUspCertificate()
        {
            PRIRONOR.Lars.Usp41Certificate.ErrorOfIndicationTestBase accuracyTest = new PRIRONOR.Lars.Usp41Certificate.ErrorOfIndicationTestBase();

            bool asFound = Settings.AsFoundAsLeft == 0;

            List<PRIRONOR.Lars.Usp41Certificate.ErrorOfIndicationReadingBase> linearityReadings = new List<PRIRONOR.Lars.Usp41Certificate.ErrorOfIndicationReadingBase>();

            int pointCnt = Settings.LinearityPoints;
            decimal capacity = Settings.GetMaximumCapacity();
            decimal step = capacity / pointCnt;

            bool testPass = true;
            for (int ix = 0; ix < testResult.ListOfMeasurements.Count; ix++)
            {
                PRIRONOR.Lars.Usp41Certificate.ErrorOfIndicationReadingBase reading = new ErrorOfIndicationReadingBase();
                PRIRONOR.Lars.Usp41Certificate.ErrorOfIndicationReadingPoint accuracyTestResult = new ErrorOfIndicationReadingPoint();

                reading.TestPoint = ix + 1;

                // Force online reading to match the visible result grid format 

                DataGridViewRow row = LinearityTestDataGridView.Rows[ix];
                DataGridViewNumericUpDownCell cell = null;
                int digits = 0;

                // Values use the precision shown in the grid: DecimalPlaces online, the row's own
                // reading cell decimals offline.
                if (OnlineMode)
                {
                    digits = DecimalPlaces;
                }
                else 
                {
                    cell = (DataGridViewNumericUpDownCell)row.Cells["columnReading"];
                    digits = cell.DecimalPlaces;
                }

                string format = "F" + digits.ToString(); // only used for message window
                // string.Format writes an empty string for a row whose reading is null.
                accuracyTestResult.Value = string.Format("{0:F" + digits.ToString() + "}", testResult.ListOfMeasurements[ix].Reading);
                accuracyTestResult.Deviation = string.Format("{0:F" + digits.ToString() + "}", testResult.ListOfMeasurements[ix].Difference);

                if (testResult.ListOfMeasurements[ix].Passed != null)
                {
                    accuracyTestResult.ToleranceResult = ((bool)testResult.ListOfMeasurements[ix].Passed) ? ResultValuesType.Pass : ResultValuesType.Fail;
                }
                else
                {
                    accuracyTestResult.ToleranceResult = ResultValuesType.NotApplicable;
                }

                accuracyTestResult.ToleranceResultSpecified = true;

                bool passed = testResult.ListOfMeasurements[ix].Passed != false;

                if (passed == false)
                {
                    testPass = false;
                }

                if (asFound)
                {
                    reading.ErrorOfIndicationAsFound = accuracyTestResult;
                }
                else
                {
                    reading.ErrorOfIndicationAsLeft = accuracyTestResult;
                }

                double calculatedTestLoad = (double)(step * (ix + 1));
                // The certificate takes the stored load in its default text form, not the computed
                // even step.
                reading.TestLoad = testResult.ListOfMeasurements[ix].Load.ToString();

                // The CMV is rounded to the same digits as the reading before formatting; without
                // CMV use the certificate shows "-".
                if (Settings.UseCMV)
                {
                    double cmv = Math.Round(testResult.ListOfMeasurements[ix].CMV.Value, digits);
                    reading.Cmv = string.Format("{0:F"+digits.ToString()+"}", cmv);
                }
                else
                {
                    reading.Cmv = "-";
                }
                reading.Tolerance = string.Format("{0:F" + this.Settings.GetDecimalPlaces(PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41TareGroup.Group1).ToString() + "}", testResult.ListOfMeasurements[ix].Tolerance);

                linearityReadings.Add(reading);
            }

            accuracyTest.Order = 1;
            // The last row is the point also used for sensitivity, so its result becomes the
            // summary's sensitivity result.
            int sensitivityIndex = testResult.ListOfMeasurements.Count - 1;

            if (asFound)
            {
                accuracyTest.AsFoundToleranceResult = testPass ? ResultValuesType.Pass : ResultValuesType.Fail;
                accuracyTest.AsFoundToleranceResultSpecified = true;

                uspCertificate.AccuracySummary.AsFoundErrorOfIndicationResult = accuracyTest.AsFoundToleranceResult;
                // note test result can be NULL
                uspCertificate.AccuracySummary.AsFoundSensitivityResult = ((bool)testResult.ListOfMeasurements[sensitivityIndex].Passed) ? ResultValuesType.Pass : ResultValuesType.Fail;
            }
            else
            {
                accuracyTest.AsLeftToleranceResult = testPass ? ResultValuesType.Pass : ResultValuesType.Fail;
                accuracyTest.AsLeftToleranceResultSpecified = true;

                uspCertificate.AccuracySummary.AsLeftErrorOfIndicationResult = accuracyTest.AsLeftToleranceResult;
                // note test result can be NULL
                uspCertificate.AccuracySummary.AsLeftSensitivityResult = ((bool)testResult.ListOfMeasurements[sensitivityIndex].Passed) ? ResultValuesType.Pass : ResultValuesType.Fail;
            }

            accuracyTest.ErrorOfIndicationReadings = linearityReadings.ToArray();
            uspCertificate.SetLinearityTest(accuracyTest);
        }

        /// <summary>
        /// Writes the single sensitivity row, which is always row 0, to the certificate. Load,
        /// tolerance and CMV use the first tare group's decimals; reading and deviation use
        /// DecimalPlaces online and the reading cell's decimals offline. A null pass state is
        /// recorded as NotApplicable, and the record goes to the as-found or as-left slot as for
        /// linearity.
        /// </summary>
        private void SaveSensitivityTestToUspCertificate()
        {
            PRIRONOR.Lars.Usp41Certificate.SensitivityTest accuracyTest = new PRIRONOR.Lars.Usp41Certificate.SensitivityTest();

            DataGridViewRow row = LinearityTestDataGridView.Rows[0];

            DataGridViewNumericUpDownCell cell = new DataGridViewNumericUpDownCell();
            string format = string.Empty;

            if (OnlineMode)
            {
                format = "F" + DecimalPlaces;
            }
            else  
            {
                cell = (DataGridViewNumericUpDownCell)row.Cells["columnReading"];
                format = "F" + cell.DecimalPlaces;
            }

            accuracyTest.TestLoad = string.Format("{0:F"+this.Settings.GetDecimalPlaces(PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41TareGroup.Group1).ToString()+"}",testResult.ListOfMeasurements[0].Load);
            accuracyTest.Tolerance = string.Format("{0:F" + this.Settings.GetDecimalPlaces(PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41TareGroup.Group1).ToString() + "}", testResult.ListOfMeasurements[0].Tolerance); 
            // Without CMV use the certificate's CMV field is not set.
            if (Settings.UseCMV)
            {
                accuracyTest.Cmv = string.Format("{0:F" + this.Settings.GetDecimalPlaces(PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41TareGroup.Group1).ToString() + "}", testResult.ListOfMeasurements[0].CMV);
            }
            PRIRONOR.Lars.Usp41Certificate.SensitivityReadingBase resultRecord = new PRIRONOR.Lars.Usp41Certificate.SensitivityReadingBase();

            string formatWithDigits = "{0:" + format + "}";
            resultRecord.Value = string.Format(formatWithDigits, testResult.ListOfMeasurements[0].Reading);
            resultRecord.Deviation = string.Format(formatWithDigits, testResult.ListOfMeasurements[0].Difference);
            
            if (testResult.ListOfMeasurements[0].Passed!=null)
            {
                resultRecord.DeviationResult = ((bool)testResult.ListOfMeasurements[0].Passed) ? PRIRONOR.Lars.Usp41Certificate.ResultValuesType.Pass : PRIRONOR.Lars.Usp41Certificate.ResultValuesType.Fail;
            }
            else
            {
                resultRecord.DeviationResult = ResultValuesType.NotApplicable;
            }

            if (Settings.AsFoundAsLeft == 0)
            {
                accuracyTest.SensitivityAsFound = resultRecord;
            }
            else
            {
                accuracyTest.SensitivityAsLeft = resultRecord;
            }

            uspCertificate.SetSensitivity(accuracyTest);
        }

        #endregion

        #region Binding_Editing_Focus_Validating

        /// <summary>
        /// Keeps the numeric editor usable while its text is being typed. It resets the current
        /// cell's decimals and increment to DecimalPlaces, replaces empty text with "0" and sets
        /// the value to 0 for empty or "-0" text, so the control never holds an empty value.
        /// </summary>
        private void CellEdit_TextChanged(object sender, EventArgs e)
        {
            // replace NumericUpDown cell with zero text
            DataGridViewNumericUpDownEditingControl editingCell = LinearityTestDataGridView.EditingControl as DataGridViewNumericUpDownEditingControl;
            if (editingCell == null)
            {
                return;
            }

            // load cell decimal place properties
            int numDecimal = DecimalPlaces;
            ((DataGridViewNumericUpDownCell)(LinearityTestDataGridView.CurrentCell)).DecimalPlaces = numDecimal;
            ((DataGridViewNumericUpDownCell)(LinearityTestDataGridView.CurrentCell)).Increment = (decimal)(1 / Math.Pow(10, numDecimal));

            // Update edit value to "0"
            if ((editingCell.Text == string.Empty) || (editingCell.Text == "-0"))
            {
                // replace "" by "0"
                if (editingCell.Text == string.Empty)
                {
                    editingCell.Text = "0";
                }

                // cursor at end of zero string 
                editingCell.Select(editingCell.Text.Length - 1, editingCell.Text.Length);

                // show 0 in cell
                editingCell.Value = 0;
            }
        }

        /// <summary>
        /// Records that the edit ended with Enter; key value 13 is the Enter key code.
        /// </summary>
        private void CellEdit_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if ((e.KeyCode == Keys.Enter) || (e.KeyValue == 13))
            {
                cellEditEndedWithEnterKey = true;
            }
        }

        /// <summary>
        /// Filters typed characters in the reading's text box. Once 15 characters other than the
        /// decimal separator and '-' are present, further keys are rejected. A '-' toggles the sign
        /// of existing text instead of being inserted, and typing the separator or '-' over a fully
        /// selected text first resets it to "0". The remaining keys are passed to
        /// IsDecimalCharInputValid.
        /// </summary>
        private void CellEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (textBox != null)
            {
                //allow only 15 digits. 16th character starts exponential representation (1E-16)
                int acceptedLength = 15;

                // The decimal separator comes from the device package number format, not from the
                // current culture.
                char decimalSeparator = PRIRONOR.DevicePackage.Kernel.Utilities.NumberFormat.NumberDecimalSeparator[0];
                string testLength = textBox.Text.Replace(decimalSeparator.ToString(), string.Empty);
                testLength = testLength.Replace("-", string.Empty);
                if (testLength.Length >= acceptedLength)
                {
                    e.Handled = true;
                    return;
                }


                if (e.KeyChar == '-' && textBox.Text != string.Empty)
                {
                    if (textBox.Text[0] == '-')
                    {
                        textBox.Text = textBox.Text.Remove(0, 1);
                    }
                    else
                    {
                        textBox.Text = "-" + textBox.Text;
                    }

                    e.Handled = true;
                    return;
                }

                //if number already has minus sign: e.g -0|,  cusros stays after minus sign. Insert decimal point after minus.
                if (textBox.Text == "-0")
                {
                    // In "-0" the caret is moved to the end, so a separator gives "-0." rather
                    // than being inserted before the zero.
                    if (e.KeyChar == decimalSeparator)
                    {
                        textBox.SelectionStart = textBox.Text.Length;
                        textBox.SelectionLength = 0;
                    }
                }


                //if number is 0 and whole text is selected: remove it: if e.KeyChar is not decimal separator or minus sign
                if ((textBox.SelectionStart == 0) && (textBox.SelectionLength == textBox.Text.Length))
                {
                    // With "5" fully selected, typing the separator turns the text into "0" with
                    // the caret after it, so the result is "0.".
                    if ((e.KeyChar == decimalSeparator) | (e.KeyChar == '-'))
                    {
                        textBox.Text = "0";
                        textBox.SelectionLength = 0;

                        if (e.KeyChar == decimalSeparator)
                        {
                            textBox.SelectionStart = 1;
                        }
                    }
                }

                e.Handled = !IsDecimalCharInputValid(e.KeyChar, textBox.Text, textBox.SelectionStart, textBox.SelectionLength, textBox.SelectedText);
            }
        }

        /// <summary>
        /// Counts the decimals in a number's text. Without an exponent it is the number of
        /// characters after the last decimal separator: "1.25" gives 2. With an 'E' the exponent's
        /// digits are read from two characters after the E, skipping its sign, and subtracted. A
        /// separator at the first position, or none, gives 0, and negative results are clamped to
        /// 0.
        /// </summary>
        private int GetDecimalPlacesFromText(string text)
        {
            text = text.ToUpper();          // "1.1E-002"
            int decimalPointDigit = text.LastIndexOf(PRIRONOR.DevicePackage.Kernel.Utilities.NumberFormat.NumberDecimalSeparator); //5
            int exponentDigit = text.LastIndexOf('E');   //7
            int numberOfDecimalPlaces = 0;

            if (decimalPointDigit > 0)
            {
                if (exponentDigit > 0)
                {
                    int exponent = Convert.ToInt32(text.Substring(exponentDigit + 2));
                    numberOfDecimalPlaces = exponentDigit - decimalPointDigit - 1 - exponent;
                }
                else
                {
                    numberOfDecimalPlaces = text.Length - decimalPointDigit - 1;
                }
            }

            if (numberOfDecimalPlaces < 0)
            {
                numberOfDecimalPlaces = 0;
            }

            return numberOfDecimalPlaces;
        }

        /// <summary>
        /// Backspace is always allowed. Otherwise only digits, the decimal separator and '-' are
        /// accepted, and '-' only at the first position. The text the key would produce is parsed
        /// with the device package number format and accepted only if it converts to decimal. Group
        /// separators are removed from it first.
        /// </summary>
        private bool IsDecimalCharInputValid(char charInput, string currentText, int selectionStart, int selectionLength, string selectedText)
        {
            // Builds the text the key would produce, replacing any selection first, and tests it.
            // Example: "12" with the caret at the end and the separator key gives "12." which
            // converts, so it is accepted; '-' with the caret at position 1 is rejected before any
            // parsing.
            char decimalSeparator = PRIRONOR.DevicePackage.Kernel.Utilities.NumberFormat.NumberDecimalSeparator[0];


            // The group separator removed before parsing is the device format's currency group
            // separator.
            char numberGroupSeparator = PRIRONOR.DevicePackage.Kernel.Utilities.NumberFormat.CurrencyGroupSeparator[0];

            //backspace
            if (charInput == '\b')
            {
                return true;
            }

            //allow digits, decimalSeparator, '-'
            if (charInput >= '0' && charInput <= '9' || (charInput == decimalSeparator) || (charInput == '-'))
            {
                if ((charInput == '-') && (selectionStart != 0))
                {
                    return false;
                }

                if (selectionLength > 0)
                {
                    currentText = currentText.Remove(selectionStart, selectionLength);
                }

                currentText = currentText.Insert(selectionStart, charInput.ToString());
                currentText = currentText.Replace(numberGroupSeparator.ToString(), string.Empty);

                //allow . , -
                //if first symbol is '.'  insert zero before it
                if (currentText[0] == decimalSeparator && currentText.Length < 2)
                {
                    currentText = "0" + currentText;
                }

                if (currentText[0] == '-' && currentText.Length < 2)
                {
                    currentText += "0";
                }

                //check if value fits decimal type
                try
                {
                    // Any conversion failure, including overflow of the decimal range, rejects the
                    // key.
                    Convert.ToDecimal(currentText, PRIRONOR.DevicePackage.Kernel.Utilities.NumberFormat);
                }
                catch
                {
                    return false;
                }

                return true;
            }

            return false;
        }


        #endregion //Binding_Editing_Focus_Validating

        #region IUSP41Function Members

        /// <summary>
        /// Called when the page becomes active. Online, the settings are taken from the online
        /// result first. The columns are rebuilt and the test reinitialised only while the chosen
        /// test (linearity or sensitivity) is still NotStarted, so returning to a started or
        /// completed test keeps its grid.
        /// </summary>
        public void StartFunction()
        {
            if (Settings.OnlineMode == true)
            {
                Settings = onlineTestResult.MinWeighSettings;
            }

            // Initialize controls only if the test has not been started
            if (((Settings.DoLinearity == true) && (Settings.LinearityTestStatus == USP41MinWeigh.USP41AccuracyTestStatus.NotStarted)) ||
                ((Settings.DoLinearity == false) && (Settings.SensitivityTestStatus == USP41MinWeigh.USP41AccuracyTestStatus.NotStarted)))
            {
                // Color label only if doLinearity
                if (Settings.DoLinearity == true)
                {
                    labelArrow.Visible = true;
                    labelNote.Visible = true;
                }
                else
                {
                    labelArrow.Visible = false;
                    labelNote.Visible = false;
                }

                this.PrepareDisplayTable();
                this.Reset();

                this.Initialize();
                TestStatus = USP41LinearityStatus.Initialize;
                // Detaching the grid leaves offline rows to be bound on the first Next click;
                // online, the Start notification binds them.
                LinearityTestDataGridView.DataSource = null;
            }
        }

        /// <summary>
        /// Leaves the page: a running service is ended and its notifications detached, and the
        /// validation handlers are removed whether or not a service ran, so later edits no longer
        /// recalculate rows.
        /// </summary>
        public void EndFunction()
        {
            if (Activity != null)
            {
                LarsApplication.Instance.EndCurrentService();
                LarsApplication.Instance.ServiceNotify -= this.OnServiceNotification;
                Activity = null;
            }

            LinearityTestDataGridView.CellValidating -= LinearityTestDataGridView_CellValidating;
            LinearityTestDataGridView.CellValidated -= LinearityTestDataGridView_CellValidated;
        }
        #endregion

        #region Editing
        /// <summary>
        /// Copies from the numeric cell editor through its second child control, which is cast to
        /// TextBox, or from a plain text box that has focus.
        /// </summary>
        public override void ApplyCopyToActiveControl()
        {
            DataGridViewNumericUpDownEditingControl dgvControl = ActiveControl as DataGridViewNumericUpDownEditingControl;
            if (dgvControl != null)
            {
                ((TextBox)(dgvControl.Controls)[1]).Copy();
            }
            else
            {
                TextBox tb = ActiveControl as TextBox;
                if (tb != null)
                {
                    tb.Copy();
                }
            }
        }

        public override void ApplyPasteToActiveControl()
        {
            DataGridViewNumericUpDownEditingControl dgvControl = ActiveControl as DataGridViewNumericUpDownEditingControl;
            if (dgvControl != null)
            {
                // The paste goes into the inner text box, and its text is copied to the editing
                // control so the control's Text matches what was pasted.
                TextBox tb = (dgvControl.Controls)[1] as TextBox;
                tb.Paste();
                dgvControl.Text = tb.Text;
            }
            else
            {
                TextBox tb = ActiveControl as TextBox;
                if (tb != null)
                {
                    tb.Paste();
                }
            }
        }

        public override void ApplyCutToActiveControl()
        {
            DataGridViewNumericUpDownEditingControl dgvControl = ActiveControl as DataGridViewNumericUpDownEditingControl;
            if (dgvControl != null)
            {
                // Cutting from the inner text box is followed by copying its remaining text back
                // to the editing control.
                TextBox tb = (dgvControl.Controls)[1] as TextBox;
                tb.Cut();
                dgvControl.Text = tb.Text;
            }
            else
            {
                TextBox tb = ActiveControl as TextBox;
                if (tb != null)
                {
                    tb.Cut();
                }
            }
        }
        #endregion
    }
}
