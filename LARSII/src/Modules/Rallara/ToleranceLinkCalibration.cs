/*
 * LarsEventArgs wraps one untyped value. ToleranceLinkCalibration builds its radio group in code,
 * with calibration IDs as item values, and passes the selected value through
 * LinkedCalibrationIdChanged.
 */
namespace LARSII.Modules.Rallara
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using PRIRONOR.Lars.Core.Data;

    /// <summary>
    /// Event data carrying one value, e.g. the ID of the calibration a tolerance profile is linked to.
    /// </summary>
    public class LarsEventArgs : EventArgs
    {
        public LarsEventArgs(object data)
        {
            this.Data = data;
        }

        public object Data { get; private set; }
    }

    /// <summary>
    /// Link Calibration tab of a tolerance profile: lists the calibrations of the balance and
    /// "none"; choosing one reports its ID (0 for none) through LinkedCalibrationIdChanged.
    /// </summary>
    public class ToleranceLinkCalibration : XtraUserControl
    {
        private readonly List<CalibrationData> calibrations;
        private RadioGroup radioGroupCalibrations;

        public ToleranceLinkCalibration(List<CalibrationData> calibrationDataList, int linkedCalibrationId)
        {
            // A null list is treated as empty, which leaves only the "-" item.
            this.calibrations = calibrationDataList ?? new List<CalibrationData>();
            this.radioGroupCalibrations = new RadioGroup();
            this.radioGroupCalibrations.Dock = DockStyle.Fill;
            this.radioGroupCalibrations.Name = "radioGroupCalibrations";
            // The value 0 stands for no linked calibration.
            this.radioGroupCalibrations.Properties.Items.Add(new RadioGroupItem(0, "-"));
            foreach (CalibrationData calibration in this.calibrations)
            {
                // The caption joins the ID, the certificate ID and the description with two spaces
                // each. For example, ID 5 with certificate C1 and description Main gives "5  C1
                // Main".
                this.radioGroupCalibrations.Properties.Items.Add(new RadioGroupItem(calibration.CalibrationID,
                    calibration.CalibrationID + "  " + calibration.CertificateID + "  " + calibration.Description));
            }
            // The initial value is set before the handler is attached, so the preset selection
            // raises no event.
            this.radioGroupCalibrations.EditValue = linkedCalibrationId;
            this.radioGroupCalibrations.SelectedIndexChanged += new EventHandler(this.RadioGroupCalibrations_SelectedIndexChanged);
            this.Controls.Add(this.radioGroupCalibrations);
            this.Name = "ToleranceLinkCalibration";
        }

        public event EventHandler<LarsEventArgs> LinkedCalibrationIdChanged;

        private void RadioGroupCalibrations_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no subscribers the change is ignored. Data holds the selected EditValue as an
            // object, not a typed int.
            if (this.LinkedCalibrationIdChanged != null)
            {
                this.LinkedCalibrationIdChanged(this, new LarsEventArgs(this.radioGroupCalibrations.EditValue));
            }
        }
    }
}
