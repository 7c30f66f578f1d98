using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PRIRONOR.Lars.Core;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.Tests;


namespace LARSII.Modules.Rallara
{
    public partial class CalibrationSummary : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Contains all calibrations the summary is based on.
        /// Each calibration has a reference to the corresponding
        /// tolerance profiles
        /// </summary>
        private List<CalibrationData> calibrationList;

        /// <summary>
        /// Get or Set the weighing settings to load from this summary
        /// </summary>
        public WeighingSettings WeighingSettingsToLoad { get; internal set; }
        /// <summary>
        /// Set if a calibration has been selected
        /// </summary>
        public bool CalibrationSelected { get; internal set; }

        /// <summary>
        /// Conrols the visualization of calibrations
        /// </summary>
        /// <param name="inCalibrationList">List with calibrations to visualize</param>
        public CalibrationSummary(List<CalibrationData> inCalibrationList)
        {
            InitializeComponent();
            this.calibrationList = inCalibrationList;
            // Initialize reads calibrationList, so the list must be assigned first.
            Initialize();
            this.WeighingSettingsToLoad = new WeighingSettings();
            this.CalibrationSelected = false;
        }

        /// <summary>
        /// Initializes the general view of the summary
        /// </summary>
        /// <returns>True, when the initialization was successfull<para/>
        /// otherwise False</returns>
        private bool Initialize()
        {
            ListViewItem item;

            foreach (CalibrationData listItem in this.calibrationList)
            {
                // The item text belongs to the hidden padding column at index 0. The sub items
                // must follow the designer's column order, because the selected ID is read back by
                // columnCalibrationID.Index.
                item = new ListViewItem();
                item.SubItems.Add(listItem.CalibrationID.ToString());
                item.SubItems.Add(listItem.CertificateID);
                item.SubItems.Add(listItem.Description);
                item.SubItems.Add(listItem.CalibrationDate.ToShortDateString());
                item.SubItems.Add(listItem.NextCalibrationDate.ToShortDateString());

                this.listCalibraionSummary.Items.Add(item);
            }
            // Auto-resizing also widens the padding column, so its width is set back to 0 to keep
            // it hidden.
            this.listCalibraionSummary.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            this.columnPadding.Width = 0;
            return true;
        }

        /// <summary>
        /// Indicates that another calibration in the list was marked or clicked
        /// and the weighing settings to load have to be renewed
        /// </summary>
        /// <param name="sender">The sender control</param>
        /// <param name="e">The event arguments</param>
        private void listCalibrationSummary_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This event also fires when the selection is cleared. Returning early keeps the
            // previous settings and leaves CalibrationSelected true.
            if (this.listCalibraionSummary.SelectedItems.Count == 0)
                return;
            this.WeighingSettingsToLoad = new WeighingSettings(GetWeighingSettingsOfSelectedCalibration());
            this.CalibrationSelected = true;
        }

        /// <summary>
        /// Get the weighing setting of the clicked calibration
        /// </summary>
        /// <returns>The corresponding weighing settings of the calibration</returns>
        private WeighingSettings GetWeighingSettingsOfSelectedCalibration()
        {
            // Get the ID of the calibration that is selected
            int selectedCalibID = 0;
            WeighingSettings weighingSettings = null;
            // MultiSelect is off, so at most one item is selected. With more, the last would win.
            foreach (ListViewItem item in this.listCalibraionSummary.SelectedItems)
            {
                // Parses the text written by CalibrationID.ToString() in Initialize. Both use the
                // current culture.
                selectedCalibID = int.Parse(item.SubItems[columnCalibrationID.Index].Text);
            }
           
           // Get the weighing settings of the selected calibration
            foreach (CalibrationData calibData in this.calibrationList)
            {
                // If several calibrations share the ID, the last one wins. With no match, null is
                // returned.
                if (calibData.CalibrationID == selectedCalibID)
                {
                    weighingSettings = this.calibrationList[calibrationList.IndexOf(calibData)].WeighingSettings;
                }
            }
            return weighingSettings;
        }
    }
}
