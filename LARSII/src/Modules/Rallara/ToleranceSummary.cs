/*
 * Shows a read-only list of tolerance profiles, one row per profile, filled once in the
 * constructor. Each row shows ID, name, default flag, the five weighing settings as descriptions,
 * the linked calibration ID and whether MinWeigh is defined. A zero-width padding column is the
 * first column in the list view, and its DisplayIndex places it among the visible ones.
 */
namespace LARSII.Modules.Rallara
{
    using DevExpress.XtraEditors;
    using PRIRONOR.Lars.Core.Data;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Form to manage the ToleranceProfileSummary
    /// </summary>
    public class ToleranceSummary : XtraUserControl
    {
        /// <summary>
        /// ToleranceProfileList
        /// </summary>
        private List<ToleranceProfileData> toleranceProfileList;

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private ListView listToleranceProfileSummary;
        /// <summary>
        /// Kept at width 0 both in the designer and after the columns are resized.
        /// </summary>
        private ColumnHeader columnPadding;
        private ColumnHeader columnTolerance;
        private ColumnHeader columnTolName;
        private ColumnHeader columnTolIsDefault;
        private ColumnHeader columnTolWeighMode;
        private ColumnHeader columnTolEnvCondition;
        private ColumnHeader columnTolWeighValRelease;
        private ColumnHeader columnTolAutoZero;
        private ColumnHeader columnTolReadability;
        private ColumnHeader columnTolCalibID;
        private ColumnHeader columnTolDefMinWeigh;

        /// <summary>
        /// Constructor to fill the values of the tolerance profile from parent form
        /// </summary>
        public ToleranceSummary(List<ToleranceProfileData> inToleranceProfileList)
        {
            this.InitializeComponent();

            // Rows are built only once, from this list. Later changes to the list do not appear. A
            // null list makes the foreach in Initialize throw NullReferenceException.
            this.toleranceProfileList = inToleranceProfileList;

            this.Initialize();
        }

        /// <summary>
        /// Method to initialise the controls of the form
        /// </summary>
        private bool Initialize()
        {
            foreach (ToleranceProfileData toleranceProfileData in this.toleranceProfileList)
            {
                // The item's own text is empty, so it fills the padding column. The sub-items fill
                // the remaining columns in the order they were added to Columns.
                ListViewItem item = new ListViewItem();
                
                item.SubItems.Add(toleranceProfileData.ProfileID.ToString());
                item.SubItems.Add(toleranceProfileData.Name);
                item.SubItems.Add(toleranceProfileData.IsDefault.ToString());
                item.SubItems.Add(toleranceProfileData.WeighingSettings.WeighingMode.GetDescription());
                item.SubItems.Add(toleranceProfileData.WeighingSettings.WeighingEnvironment.GetDescription());
                item.SubItems.Add(toleranceProfileData.WeighingSettings.ValueRelease.GetDescription());
                item.SubItems.Add(toleranceProfileData.WeighingSettings.AutoZero.GetDescription());
                item.SubItems.Add(toleranceProfileData.WeighingSettings.Readability.GetDescription());
                item.SubItems.Add(toleranceProfileData.CalibrationID.ToString());
                // Shown as the literal "Yes" or "No", unlike IsDefault, which uses bool.ToString.
                item.SubItems.Add(toleranceProfileData.HasMinWeigh ? "Yes" : "No");

                this.listToleranceProfileSummary.Items.Add(item);
            }

            // Resizing to header width would also widen the padding column, so its width is set
            // back to 0 afterwards.
            listToleranceProfileSummary.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            this.columnPadding.Width = 0;
            // Always returns true. The constructor ignores the result.
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.listToleranceProfileSummary = new ListView();
            this.columnPadding = new ColumnHeader();
            this.columnTolerance = new ColumnHeader();
            this.columnTolName = new ColumnHeader();
            this.columnTolIsDefault = new ColumnHeader();
            this.columnTolWeighMode = new ColumnHeader();
            this.columnTolEnvCondition = new ColumnHeader();
            this.columnTolWeighValRelease = new ColumnHeader();
            this.columnTolAutoZero = new ColumnHeader();
            this.columnTolReadability = new ColumnHeader();
            this.columnTolCalibID = new ColumnHeader();
            this.columnTolDefMinWeigh = new ColumnHeader();
            this.SuspendLayout();
            //
            // listToleranceProfileSummary
            //
            this.listToleranceProfileSummary.Columns.AddRange(new ColumnHeader[]
            {
                this.columnPadding,
                this.columnTolerance,
                this.columnTolName,
                this.columnTolIsDefault,
                this.columnTolWeighMode,
                this.columnTolEnvCondition,
                this.columnTolWeighValRelease,
                this.columnTolAutoZero,
                this.columnTolReadability,
                this.columnTolCalibID,
                this.columnTolDefMinWeigh
            });
            this.listToleranceProfileSummary.Dock = DockStyle.Fill;
            this.listToleranceProfileSummary.FullRowSelect = true;
            this.listToleranceProfileSummary.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listToleranceProfileSummary.Location = new Point(3, 3);
            this.listToleranceProfileSummary.Name = "listToleranceProfileSummary";
            this.listToleranceProfileSummary.Size = new Size(949, 244);
            this.listToleranceProfileSummary.TabIndex = 0;
            this.listToleranceProfileSummary.UseCompatibleStateImageBehavior = false;
            this.listToleranceProfileSummary.View = View.Details;
            //
            // columnPadding
            //
            this.columnPadding.DisplayIndex = 5;
            this.columnPadding.Width = 0;
            //
            // columnTolerance
            //
            this.columnTolerance.DisplayIndex = 0;
            this.columnTolerance.Text = "Profile ID";
            this.columnTolerance.TextAlign = HorizontalAlignment.Center;
            //
            // columnTolName
            //
            this.columnTolName.DisplayIndex = 1;
            this.columnTolName.Text = "Profile Name";
            this.columnTolName.TextAlign = HorizontalAlignment.Center;
            this.columnTolName.Width = 80;
            //
            // columnTolIsDefault
            //
            this.columnTolIsDefault.DisplayIndex = 2;
            this.columnTolIsDefault.Text = "Is Default";
            this.columnTolIsDefault.TextAlign = HorizontalAlignment.Center;
            this.columnTolIsDefault.Width = 70;
            //
            // columnTolWeighMode
            //
            this.columnTolWeighMode.DisplayIndex = 3;
            this.columnTolWeighMode.Text = "Weighing Mode";
            this.columnTolWeighMode.TextAlign = HorizontalAlignment.Center;
            this.columnTolWeighMode.Width = 100;
            //
            // columnTolEnvCondition
            //
            this.columnTolEnvCondition.DisplayIndex = 4;
            this.columnTolEnvCondition.Text = "Environmental Condition";
            this.columnTolEnvCondition.TextAlign = HorizontalAlignment.Center;
            this.columnTolEnvCondition.Width = 135;
            //
            // columnTolWeighValRelease
            //
            this.columnTolWeighValRelease.Text = "Weighing Value Release";
            this.columnTolWeighValRelease.TextAlign = HorizontalAlignment.Center;
            this.columnTolWeighValRelease.Width = 135;
            //
            // columnTolAutoZero
            //
            this.columnTolAutoZero.Text = "Auto Zero";
            this.columnTolAutoZero.TextAlign = HorizontalAlignment.Center;
            //
            // columnTolReadability
            //
            this.columnTolReadability.Text = "Readability";
            this.columnTolReadability.TextAlign = HorizontalAlignment.Center;
            this.columnTolReadability.Width = 70;
            //
            // columnTolCalibID
            //
            this.columnTolCalibID.Text = "Linked Calibration ID";
            this.columnTolCalibID.TextAlign = HorizontalAlignment.Center;
            this.columnTolCalibID.Width = 110;
            //
            // columnTolDefMinWeigh
            //
            this.columnTolDefMinWeigh.Text = "Defined MinWeigh";
            this.columnTolDefMinWeigh.TextAlign = HorizontalAlignment.Center;
            this.columnTolDefMinWeigh.Width = 100;
            //
            // ToleranceSummary
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listToleranceProfileSummary);
            this.Name = "ToleranceSummary";
            this.Padding = new Padding(3);
            this.Size = new Size(955, 250);
            this.ResumeLayout(false);
        }
    }
}
