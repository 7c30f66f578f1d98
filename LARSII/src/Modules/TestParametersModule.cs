/*
 * Shows one device's test tolerances in a property grid, lets the user edit them, and on OK writes
 * them to an XML file under the application data folder and hands them to the ToleranceTable
 * singleton. The load handler builds a TolerancesDefinition from the master device type and that
 * file, then copies model values over it when ToleranceTable has model data. The grid edits that
 * object in place, so the tolerances field is the state the load and OK handlers share. Cancel
 * closes the module without writing anything.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LARSII.ToleranceEditor;
using LARSII.Properties;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data.Godot;

namespace LARSII.Modules
{

    /// <summary>
    /// Edits one device's test tolerances and saves them as the active set.
    /// </summary>
    public class TestParametersModule : LarsModuleBase
    {
        string masterDeviceType;
        string deviceType;
        /// <summary>
        /// Null until the load handler runs; both the Tolerances property and the OK handler read
        /// it.
        /// </summary>
        TolerancesDefinition tolerances;

        private System.ComponentModel.IContainer components;
        private PanelControl panelCommands;
        private SimpleButton buttonOK;
        private SimpleButton buttonCancel;
        private XtraScrollableControl xtraScrollableControl1;
        private LabelControl teDeviceType;
        private PropertyGrid propertyGrid1;

        /// <summary>
        /// Returns the same instance the grid edits, so callers also see changes the user has not
        /// saved.
        /// </summary>
        public TolerancesDefinition Tolerances => tolerances;

        /// <summary>
        /// masterDeviceType selects the tolerance definition; deviceType is only shown in the
        /// label.
        /// </summary>
        public TestParametersModule(string deviceType, string masterDeviceType)
        {
            this.masterDeviceType = masterDeviceType;
            this.deviceType = deviceType;

            InitializeComponent();
        }

        private void TestParameters_Load(object sender, System.EventArgs e)
        {
            // Appends to the designer text, so a deviceType of "A1" makes the label read "Device:
            // A1".
            teDeviceType.Text += " " + deviceType;
            var folder = LarsApplication.DataFolderRoot;
            var toleranceFilePath = System.IO.Path.Combine(folder, "Data", "General", "GodotTolerances.xml");
            // Built from the master type, not deviceType, and from the same path the OK handler
            // later saves to.
            tolerances = new TolerancesDefinition(masterDeviceType, toleranceFilePath);

            // Without model data, the grid shows the tolerances exactly as the constructor built
            // them.
            if (ToleranceTable.Instance.IsGODOTDataAvailable)
            {
                // Once model data exists, range type, first capacity and first resolution are
                // always copied, whatever the sections below hold.
                tolerances.RangeType = ToleranceTable.Instance.ModelParams.RangeType;
                tolerances.Capacity = ToleranceTable.Instance.ModelParams.Capacity1;
                tolerances.Resolution = ToleranceTable.Instance.ModelParams.Resolution1;
                //if dual range
                if (tolerances.RangeType != RangeType.SingleRange)
                {
                    // For a single-range model, Capacity2 and Resolution2 keep the values the
                    // constructor gave them.
                    tolerances.Capacity2 = ToleranceTable.Instance.ModelParams.Capacity2;
                    tolerances.Resolution2 = ToleranceTable.Instance.ModelParams.Resolution2;
                }
                // Each test section is optional; a null section leaves its properties as
                // constructed.
                if (ToleranceTable.Instance.ModelParams.Eccentricity != null)
                {
                    // Enum.Parse is case-sensitive here and throws if the stored shape text is
                    // null or names no PlatterShape member, so the load handler fails.
                    tolerances.EccentricityPlatterShape = (PlatterShape)
                        System.Enum.Parse(typeof(PlatterShape), ToleranceTable.Instance.ModelParams.Eccentricity.PlatterShape);
                    tolerances.EccentricityReferenceWeight = ToleranceTable.Instance.ModelParams.Eccentricity.ReferenceWeight;
                    tolerances.EccentricityTolerance = ToleranceTable.Instance.ModelParams.Eccentricity.Tolerance;
                }
                if (ToleranceTable.Instance.ModelParams.Linearity != null)
                {
                    // A true Absolute flag selects Absolute and false selects Relative; no other
                    // linearity type is chosen here.
                    tolerances.LinearityType = ToleranceTable.Instance.ModelParams.Linearity.Absolute ?
                        LinearityType.Absolute : LinearityType.Relative;
                    tolerances.LinearityIncrement = ToleranceTable.Instance.ModelParams.Linearity.Increment;
                    tolerances.LinearityMaxCapacity = ToleranceTable.Instance.ModelParams.Linearity.MaxCap;
                    tolerances.LinearityReferenceWeight = ToleranceTable.Instance.ModelParams.Linearity.ReferenceWeight;
                    tolerances.LinearityTolerance = ToleranceTable.Instance.ModelParams.Linearity.Tolerance;
                }
                if (ToleranceTable.Instance.ModelParams.Sensitivity != null)
                {
                    tolerances.SensitivityReferenceWeight = ToleranceTable.Instance.ModelParams.Sensitivity.ReferenceWeight;
                    tolerances.SensitivityTolerance = ToleranceTable.Instance.ModelParams.Sensitivity.Tolerance;
                    tolerances.SensitivityWeightClass = ToleranceTable.Instance.ModelParams.Sensitivity.WeightClass;
                }
                if (ToleranceTable.Instance.ModelParams.Repeatability != null)
                {
                    tolerances.RepeatabilityPoints = ToleranceTable.Instance.ModelParams.Repeatability.Points;
                    tolerances.RepeatabilityReferenceWeight = ToleranceTable.Instance.ModelParams.Repeatability.ReferenceWeight;
                    tolerances.RepeatabilityTolerance = ToleranceTable.Instance.ModelParams.Repeatability.Tolerance;
                }

            }
            // The grid edits this same object in place, so the OK handler saves whatever the user
            // changed here.
            propertyGrid1.SelectedObject = tolerances;
        }


        /// <summary>
        /// Saves the object the grid has been editing, not a fresh copy read back from disk.
        /// </summary>
        private void ButtonOK_Click(object sender, System.EventArgs e)
        {
            var folder = LarsApplication.DataFolderRoot;
            // Must stay the same path the load handler reads, or edits go to a different file.
            var toleranceFilePath = System.IO.Path.Combine(folder, "Data", "General", "GodotTolerances.xml");
            // The file is written before the set is made active; if saving throws, ToleranceTable
            // keeps its old values and the module stays open. Relies on the load handler having
            // created tolerances.
            Tolerances.GodotTolerances.SaveToFile(toleranceFilePath);
            // Passes the same GodotTolerances object that was just written, so the saved file and
            // the active set match.
            ToleranceTable.Instance.SetModelParams(Tolerances.GodotTolerances);
            // Reached only when both the save and the update complete without throwing.
            Close(ModuleCloseMethod.Ok);
        }

        /// <summary>
        /// Edits made in the grid stay on the Tolerances object, but they are not written to the
        /// file or handed to ToleranceTable.
        /// </summary>
        private void ButtonCancel_Click(object sender, System.EventArgs e)
        {
            // Nothing is saved, and the active ToleranceTable values stay as they were.
            Close(ModuleCloseMethod.Cancel);
        }

        #region Designer generated code


        /// <summary>
        /// The components container is disposed only on explicit disposal; base.Dispose then
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a left command panel holding OK and Cancel, and a filling scroll area with the
        /// device label and a categorized property grid, then wires the Load and Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.teDeviceType = new DevExpress.XtraEditors.LabelControl();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonOK);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 464);
            this.panelCommands.TabIndex = 17;
            // 
            // buttonOK
            // 
            this.buttonOK.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonOK.Location = new System.Drawing.Point(11, 11);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 48);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.teDeviceType);
            this.xtraScrollableControl1.Controls.Add(this.propertyGrid1);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(420, 464);
            this.xtraScrollableControl1.TabIndex = 18;
            // 
            // teDeviceType
            // 
            this.teDeviceType.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teDeviceType.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.teDeviceType.Appearance.Options.UseFont = true;
            this.teDeviceType.Appearance.Options.UseForeColor = true;
            this.teDeviceType.Location = new System.Drawing.Point(8, 6);
            this.teDeviceType.Name = "teDeviceType";
            this.teDeviceType.Size = new System.Drawing.Size(58, 19);
            this.teDeviceType.TabIndex = 4;
            this.teDeviceType.Text = "Device:";
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid1.Location = new System.Drawing.Point(0, 96);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid1.Size = new System.Drawing.Size(420, 368);
            this.propertyGrid1.TabIndex = 3;
            // 
            // TestParametersModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "TestParametersModule";
            this.Size = new System.Drawing.Size(521, 464);
            this.Load += new System.EventHandler(this.TestParameters_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
