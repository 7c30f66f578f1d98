/*
 * Shows the autosampler's self-diagnostics as a two-column name/value grid and, on OK, copies them
 * into the service report. RunDiagnostics asks ModernTimesTest to run them, walks the stored
 * result object by reflection to fill the grid, and sets a pass or error caption. It runs once
 * from the constructor when the device is connected and again on each start click. OK reads the
 * same stored result, so the report gets the findings of the latest run.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LARSII.Language;
using PRIRONOR.ModernTimes;

namespace LARSII.Modules
{
    /// <summary>
    /// Runs the autosampler's diagnostics through ModernTimesTest and lists what it found (motor
    /// drivers, port expanders, rack, towers, option boards, stirrers, pumps, cover-ups). OK writes
    /// the findings into the service report.
    /// </summary>
    public class ModernTimesDiagnostics : LarsModuleBase
    {
        private PanelControl panelCommands;
        private SimpleButton buttonOK;
        private SimpleButton buttonCancelMT;
        private SimpleButton buttonStartTest;
        private LabelControl labelResult;
        private DataGridView gridResult;

        public ModernTimesDiagnostics()
        {
            // InitializeComponent comes first because the button assignments and the diagnostics
            // run use the controls it creates.
            InitializeComponent();
            OKButton = buttonOK;
            CancelButton = buttonCancelMT;
            Initialize();
            // With no connection the grid stays empty until start is clicked.
            if (ModernTimesTest.Instance.Connected)
                RunDiagnostics();
        }

        /// <summary>Runs the diagnostics and shows one row a finding; true when they ran without error.</summary>
        public bool RunDiagnostics()
        {
            bool success = ModernTimesTest.Instance.RunDiagnostics();
            // Restores the normal cursor once the device call has returned.
            Cursor.Current = Cursors.Default;
            object diagnostics = ModernTimesTest.Instance.DiagnosticsResult;
            DataTable table = new DataTable("Diagnostics");
            table.Columns.Add("colName");
            table.Columns.Add("colValue");
            // Each public field becomes a row, except the success and error fields and null
            // values. A non-primitive, non-enum value-type field is split one level into its own
            // fields; for instance, if rackType is such a struct, its field type is listed as
            // "rackType.type".
            foreach (FieldInfo field in diagnostics.GetType().GetFields())
            {
                object value = field.GetValue(diagnostics);
                if (field.Name == "success" || field.Name == "error" || value == null) continue;
                FieldInfo[] parts = value.GetType().IsValueType && !value.GetType().IsPrimitive && !value.GetType().IsEnum ? value.GetType().GetFields() : null;
                if (parts == null)
                    table.Rows.Add(field.Name, value);
                else
                    foreach (FieldInfo part in parts)
                        table.Rows.Add(field.Name + "." + part.Name, part.GetValue(value));
            }
            gridResult.DataSource = table;
            // The caption shows the passed prompt only when both the call's return value and the
            // result's own success flag are true.
            success &= ModernTimesTest.Instance.DiagnosticsResult.success;
            labelResult.Text = success ? ModernTimesFunction.messages[15]
                : LanguageHelper.GetCaption("ID_MSG_ERRORDIAGNOSTICS") + "\r\n" + ModernTimesTest.Instance.FormatInMotionError(ModernTimesTest.Instance.DiagnosticsResult.error);
            return success;
        }

        private void buttonStartTest_Click(object sender, EventArgs e)
        {
            RunDiagnostics();
        }

        protected override void OnOKButtonClick(object sender, EventArgs e)
        {
            // A failed run adds nothing to the report, but the base handler still runs.
            if (ModernTimesTest.Instance.DiagnosticsResult.success)
                ModernTimesFunction.AddDiagnosticsResultToServiceReport();
            base.OnOKButtonClick(sender, e);
        }

        private void InitializeComponent()
        {
            panelCommands = new PanelControl();
            buttonOK = new SimpleButton();
            buttonCancelMT = new SimpleButton();
            buttonStartTest = new SimpleButton();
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
            buttonStartTest.Image = global::LARSII.Properties.Resources.Indicator_Green_24x24;
            buttonStartTest.Location = new Point(120, 12);
            buttonStartTest.Size = new Size(80, 35);
            buttonStartTest.Text = "start";
            buttonStartTest.Click += new EventHandler(buttonStartTest_Click);
            labelResult.Location = new Point(220, 23);
            gridResult.Location = new Point(120, 60);
            gridResult.Size = new Size(600, 360);
            gridResult.ReadOnly = true;
            gridResult.AllowUserToAddRows = false;
            gridResult.RowHeadersVisible = false;
            gridResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(gridResult);
            Controls.Add(labelResult);
            Controls.Add(buttonStartTest);
            Controls.Add(panelCommands);
            Name = "ModernTimesDiagnostics";
            Size = new Size(740, 441);
            ResumeLayout(false);
        }
    }
}
