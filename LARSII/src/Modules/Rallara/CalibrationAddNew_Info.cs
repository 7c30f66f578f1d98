/*
 * Edits the descriptive fields of a calibration record: ID, certificate ID, description,
 * calibration and next calibration dates, and validity. Text and date editors are bound to the
 * caller's CalibrationData and write into it only when each editor validates, while validity is
 * written by the combo's change handler. The constructor fills the validity list, binds, then
 * seeds the dates and selects the first validity. ValidateCalibrationInfo returns localized
 * messages for an empty field, a certificate ID already in the list given at construction, and a
 * certificate ID or description longer than 32 characters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using LARSII.Language;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using ComboBoxItem = PRIRONOR.Lars.Core.Data.ComboBoxItem;

namespace LARSII.Modules.Rallara
{
    /// <summary>
    /// Summary description for CalibrationAddNew_Info.
    /// </summary>
    public class CalibrationAddNew_Info : LarsModuleBase
    {
        private CalibrationData Data;
        /// <summary>
        /// Certificate IDs of other calibrations; an exact match with the entered certificate ID
        /// fails validation.
        /// </summary>
        private List<String> listOtherCertificateIDs;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region < COMPONENTS >

        protected DevExpress.XtraEditors.TextEdit teDescription;
        protected DevExpress.XtraEditors.LabelControl lblDescription;
        protected DevExpress.XtraEditors.ComboBoxEdit cbValidity;
        protected DevExpress.XtraEditors.LabelControl lblValidity;
        protected DevExpress.XtraEditors.DateEdit deNextCalibrationDate;
        protected DevExpress.XtraEditors.LabelControl lblNextCalibrationDate;
        protected DevExpress.XtraEditors.DateEdit deCalibrationDate;
        protected DevExpress.XtraEditors.LabelControl lblCalibrationDate;
        protected DevExpress.XtraEditors.TextEdit teCertificateID;
        protected DevExpress.XtraEditors.LabelControl lblCertificateID;
        protected DevExpress.XtraEditors.TextEdit teCalibrationID;
        protected DevExpress.XtraEditors.LabelControl lblCalibrationID;
        #endregion

        #region < METHODS >

        /// <summary>
        /// Creates a new CalibrationAddNew_Info
        /// </summary>
        public CalibrationAddNew_Info(ref CalibrationData data, List<String> inCertificateIDList)
        {
            InitializeComponent();

            // Only the reference is stored, so later changes the caller makes to this list are
            // seen by validation.
            listOtherCertificateIDs = inCertificateIDList;

            this.cbValidity.Properties.Items.AddRange(new ComboBoxItem[]
            {
                new ComboBoxItem(Validity.NotValid, Validity.NotValid.GetDescription()),
                new ComboBoxItem(Validity.Valid, Validity.Valid.GetDescription()),
                new ComboBoxItem(Validity.Error, Validity.Error.GetDescription())
            });

            // Data must be assigned before binding, since StartDataBinding binds the editors to
            // this field's object.
            this.Data = data;
            this.StartDataBinding();

            // Seeded after binding; the next date is one year on, e.g. a 29 February calibration
            // gives 28 February of the following year, because AddYears falls back to the month's
            // last day.
            this.Data.CalibrationDate = DateTime.Now;
            this.Data.NextCalibrationDate = this.Data.CalibrationDate.AddYears(1);
            // Sets the editor itself from the calibration editor's current value, so the displayed
            // next date shows the one-year offset without relying on the binding to refresh it.
            this.deNextCalibrationDate.EditValue = ((DateTime)this.deCalibrationDate.EditValue).AddYears(1);
            // Selects the first validity item; Data.Validity is written only by
            // cbValidity_SelectedValueChanged.
            this.cbValidity.SelectedItem = cbValidity.Properties.Items[0];
        }

        /// <summary>
        /// starts the databinding of the calibration info
        /// </summary>
        private void StartDataBinding()
        {
            // OnValidation means Data changes only after an editor validates, typically on losing
            // focus, not on every keystroke.
            teCalibrationID.DataBindings.Add("Text", Data, "CalibrationID", false, DataSourceUpdateMode.OnValidation);
            teCertificateID.DataBindings.Add("Text", Data, "CertificateID", false, DataSourceUpdateMode.OnValidation);
            teDescription.DataBindings.Add("Text", Data, "Description", false, DataSourceUpdateMode.OnValidation);
            deCalibrationDate.DataBindings.Add("EditValue", Data, "CalibrationDate", false, DataSourceUpdateMode.OnValidation);
            deNextCalibrationDate.DataBindings.Add("EditValue", Data, "NextCalibrationDate", false, DataSourceUpdateMode.OnValidation);
        }

        #region < CLIPOARD HANDLER >

        public override void ApplyCopyToActiveControl()
        {
            // Same forwarding as in the host page: a nested module handles the command, else a
            // plain TextBox, else nothing happens.
            LarsModuleBase controlToCopy = this.ActiveControl as LarsModuleBase;
            if (controlToCopy != null)
            {
                controlToCopy.ApplyCopyToActiveControl();
                return;
            }

            TextBox tempTextBox = this.ActiveControl as TextBox;
            if (tempTextBox != null)
            {
                tempTextBox.Copy();
            }
        }

        public override void ApplyPasteToActiveControl()
        {
            LarsModuleBase controlToPaste = this.ActiveControl as LarsModuleBase;
            if (controlToPaste != null)
            {
                controlToPaste.ApplyPasteToActiveControl();
                return;
            }

            TextBox tempTextBox = this.ActiveControl as TextBox;
            if (tempTextBox != null)
            {
                tempTextBox.Paste();
            }
        }

        public override void ApplyCutToActiveControl()
        {
            LarsModuleBase controlToCut = this.ActiveControl as LarsModuleBase;
            if (controlToCut != null)
            {
                controlToCut.ApplyCutToActiveControl();
                return;
            }

            TextBox tempTextBox = this.ActiveControl as TextBox;
            if (tempTextBox != null)
            {
                tempTextBox.Cut();
            }
        }

        #endregion

        #region < VALIDATING METHODS >

        private void control_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void control_Validated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Validity selection changed
        /// </summary>
        private void cbValidity_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Casts the selected item's DisplayValue back to a Validity; this handler is the only
            // path by which validity reaches Data.
            this.Data.Validity = (Validity)((ComboBoxItem)cbValidity.SelectedItem).DisplayValue;
        }

        #endregion

        #region < VALIDATING >

        public List<String> ValidateCalibrationInfo()
        {
            List<String> errorMessages = new List<string>();

            // Scans controls in collection order and stops at the first empty TextEdit or
            // ComboBoxEdit, focusing it, so at most one empty-field message is added however many
            // fields are blank; labels are skipped.
            foreach (Control control in this.Controls)
            {
                if (control is TextEdit || control is ComboBoxEdit)
                {
                    if (String.IsNullOrEmpty(control.Text))
                    {
                        errorMessages.Add(LanguageHelper.GetCaption("ValidationMessagesNullEmpty"));
                        control.Focus();
                        break;
                    }
                }
            }


            // Reads the editor text directly, so a certificate ID typed but not yet validated is
            // still checked; the match is exact and case-sensitive.
            if (listOtherCertificateIDs.Contains(teCertificateID.Text))
            {
                errorMessages.Add(LanguageHelper.GetCaption("ValidationMessagesCalibrationIDUnique"));
            }

            // These limits read Data, which holds the last validated values. Example: a validated
            // 33-character certificate ID adds the certificate-length message, while exactly 32
            // passes.
            if(Data.CertificateID.Length > 32)
            {
                errorMessages.Add(LanguageHelper.GetCaption("CalibCertID32CharsMax"));
            }

            if (Data.Description.Length > 32)
            {
                errorMessages.Add(LanguageHelper.GetCaption("CalibDescription32CharsMax"));
            }

            // The header caption goes first only when something failed, so an empty list means the
            // info is acceptable; the host page relies on Count to enable loading.
            if (errorMessages.Count > 0)
            {
                errorMessages.Insert(0, LanguageHelper.GetCaption("ValidationMessagesCalibrationInfo"));
            }

            return errorMessages;
        }

        #endregion
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only if it exists; base
            // disposal runs in every case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        #region < WINDOWS FORM DESIGNER GENERATED CODING >

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.teDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.cbValidity = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblValidity = new DevExpress.XtraEditors.LabelControl();
            this.deNextCalibrationDate = new DevExpress.XtraEditors.DateEdit();
            this.lblNextCalibrationDate = new DevExpress.XtraEditors.LabelControl();
            this.deCalibrationDate = new DevExpress.XtraEditors.DateEdit();
            this.lblCalibrationDate = new DevExpress.XtraEditors.LabelControl();
            this.teCertificateID = new DevExpress.XtraEditors.TextEdit();
            this.lblCertificateID = new DevExpress.XtraEditors.LabelControl();
            this.teCalibrationID = new DevExpress.XtraEditors.TextEdit();
            this.lblCalibrationID = new DevExpress.XtraEditors.LabelControl();

            ((System.ComponentModel.ISupportInitialize)(this.teDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbValidity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deNextCalibrationDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deNextCalibrationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deCalibrationDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deCalibrationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teCertificateID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teCalibrationID.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // teDescription
            // 
            this.teDescription.EditValue = "";
            this.teDescription.Location = new System.Drawing.Point(184, 89);
            this.teDescription.Name = "teDescription";
            this.teDescription.Properties.Appearance.Options.UseTextOptions = true;
            this.teDescription.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.teDescription.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teDescription.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teDescription.Size = new System.Drawing.Size(200, 20);
            this.teDescription.TabIndex = 8;
            this.teDescription.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            this.teDescription.Validated += new System.EventHandler(this.control_Validated);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(22, 92);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(80, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Certificate Name";
            // 
            // cbValidity
            // 
            this.cbValidity.EditValue = "";
            this.cbValidity.Location = new System.Drawing.Point(184, 167);
            this.cbValidity.Name = "cbValidity";
            this.cbValidity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbValidity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbValidity.Size = new System.Drawing.Size(200, 20);
            this.cbValidity.TabIndex = 11;
            this.cbValidity.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            this.cbValidity.SelectedValueChanged += new System.EventHandler(this.cbValidity_SelectedValueChanged);
            this.cbValidity.Validated += new System.EventHandler(this.control_Validated);
            // 
            // lblValidity
            // 
            this.lblValidity.Location = new System.Drawing.Point(22, 170);
            this.lblValidity.Name = "lblValidity";
            this.lblValidity.Size = new System.Drawing.Size(34, 13);
            this.lblValidity.TabIndex = 5;
            this.lblValidity.Text = "Validity";
            // 
            // deNextCalibrationDate
            // 
            this.deNextCalibrationDate.EditValue = new System.DateTime(2017, 1, 28, 0, 0, 0, 0);
            this.deNextCalibrationDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.deNextCalibrationDate.Location = new System.Drawing.Point(184, 141);
            this.deNextCalibrationDate.Name = "deNextCalibrationDate";
            this.deNextCalibrationDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deNextCalibrationDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deNextCalibrationDate.Size = new System.Drawing.Size(200, 20);
            this.deNextCalibrationDate.TabIndex = 10;
            this.deNextCalibrationDate.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            this.deNextCalibrationDate.Validated += new System.EventHandler(this.control_Validated);
            // 
            // lblNextCalibrationDate
            // 
            this.lblNextCalibrationDate.Location = new System.Drawing.Point(22, 144);
            this.lblNextCalibrationDate.Name = "lblNextCalibrationDate";
            this.lblNextCalibrationDate.Size = new System.Drawing.Size(103, 13);
            this.lblNextCalibrationDate.TabIndex = 4;
            this.lblNextCalibrationDate.Text = "Next Calibration Date";
            // 
            // deCalibrationDate
            // 
            this.deCalibrationDate.EditValue = new System.DateTime(2016, 1, 28, 16, 26, 0, 0);
            this.deCalibrationDate.Location = new System.Drawing.Point(184, 115);
            this.deCalibrationDate.Name = "deCalibrationDate";
            this.deCalibrationDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deCalibrationDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deCalibrationDate.Size = new System.Drawing.Size(200, 20);
            this.deCalibrationDate.TabIndex = 9;
            this.deCalibrationDate.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            this.deCalibrationDate.Validated += new System.EventHandler(this.control_Validated);
            // 
            // lblCalibrationDate
            // 
            this.lblCalibrationDate.Location = new System.Drawing.Point(22, 118);
            this.lblCalibrationDate.Name = "lblCalibrationDate";
            this.lblCalibrationDate.Size = new System.Drawing.Size(77, 13);
            this.lblCalibrationDate.TabIndex = 3;
            this.lblCalibrationDate.Text = "Calibration Date";
            // 
            // teCertificateID
            // 
            this.teCertificateID.EditValue = "";
            this.teCertificateID.Location = new System.Drawing.Point(184, 63);
            this.teCertificateID.Name = "teCertificateID";
            this.teCertificateID.Properties.Appearance.Options.UseTextOptions = true;
            this.teCertificateID.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.teCertificateID.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teCertificateID.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teCertificateID.Size = new System.Drawing.Size(200, 20);
            this.teCertificateID.TabIndex = 7;
            this.teCertificateID.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            this.teCertificateID.Validated += new System.EventHandler(this.control_Validated);
            // 
            // lblCertificateID
            // 
            this.lblCertificateID.Location = new System.Drawing.Point(22, 66);
            this.lblCertificateID.Name = "lblCertificateID";
            this.lblCertificateID.Size = new System.Drawing.Size(64, 13);
            this.lblCertificateID.TabIndex = 1;
            this.lblCertificateID.Text = "Certificate ID";
            // 
            // teCalibrationID
            // 
            this.teCalibrationID.EditValue = "3";
            this.teCalibrationID.Location = new System.Drawing.Point(184, 37);
            this.teCalibrationID.Name = "teCalibrationID";
            this.teCalibrationID.Properties.Appearance.Options.UseTextOptions = true;
            this.teCalibrationID.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.teCalibrationID.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.teCalibrationID.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.teCalibrationID.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teCalibrationID.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.teCalibrationID.Properties.ReadOnly = true;
            this.teCalibrationID.Size = new System.Drawing.Size(200, 20);
            this.teCalibrationID.TabIndex = 6;
            this.teCalibrationID.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            this.teCalibrationID.Validated += new System.EventHandler(this.control_Validated);
            // 
            // lblCalibrationID
            // 
            this.lblCalibrationID.Location = new System.Drawing.Point(22, 40);
            this.lblCalibrationID.Name = "lblCalibrationID";
            this.lblCalibrationID.Size = new System.Drawing.Size(65, 13);
            this.lblCalibrationID.TabIndex = 0;
            this.lblCalibrationID.Text = "Calibration ID";
            // 
            // CalibrationAddNew_Info
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(500, 250);
            this.Controls.Add(this.teDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.cbValidity);
            this.Controls.Add(this.lblValidity);
            this.Controls.Add(this.deNextCalibrationDate);
            this.Controls.Add(this.lblNextCalibrationDate);
            this.Controls.Add(this.deCalibrationDate);
            this.Controls.Add(this.lblCalibrationDate);
            this.Controls.Add(this.teCertificateID);
            this.Controls.Add(this.lblCertificateID);
            this.Controls.Add(this.teCalibrationID);
            this.Controls.Add(this.lblCalibrationID);
            this.Name = "CalibrationAddNew_Info";
            this.Size = new System.Drawing.Size(500, 250);
            ((System.ComponentModel.ISupportInitialize)(this.teDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbValidity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deNextCalibrationDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deNextCalibrationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deCalibrationDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deCalibrationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teCertificateID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teCalibrationID.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
