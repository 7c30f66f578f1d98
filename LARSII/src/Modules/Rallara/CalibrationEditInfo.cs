/*
 * Shows a calibration record's current values in a read-only "old" column beside editable "new"
 * values. The constructor stores the record and a list of other certificate IDs. Initialize copies
 * the record into the old editors, resets its two dates and fills the new editors.
 * StartDataBinding then ties the new editors to the record, so edits are written into Data.
 * Validity is not bound; its combo pushes the choice through SelectedIndexChanged.
 * ValidateCalibrationInfo collects localized messages, and the clipboard commands forward to the
 * focused control.
 */
using LARSII.Language;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace LARSII.Modules.Rallara
{
    public class CalibrationEditInfo : LarsModuleBase
    {
        #region " Fields "

        /// <summary>
        /// The record being edited: Initialize overwrites its dates, and the bindings and validity
        /// handler write user edits into it.
        /// </summary>
        private CalibrationData Data;
        /// <summary>
        /// Certificate IDs that the new certificate ID must not equal, used only by
        /// ValidateCalibrationInfo.
        /// </summary>
        private List<string> listOtherCertificateIDs;

        #endregion " Fields "

        #region " Designer "

        private System.ComponentModel.IContainer components;

        protected DevExpress.XtraEditors.LabelControl lblNewData_CalInfo;
        protected DevExpress.XtraEditors.LabelControl lblOldData_CalInfo;
        protected DevExpress.XtraEditors.TextEdit txtEditDescNew;
        protected DevExpress.XtraEditors.ComboBoxEdit comboEditValidityNew;
        protected DevExpress.XtraEditors.DateEdit dateEditNextCalibNew;
        protected DevExpress.XtraEditors.DateEdit dateEditCalibNew;
        protected DevExpress.XtraEditors.TextEdit txtEditCertIDNew;
        protected DevExpress.XtraEditors.TextEdit txtEditCalibIDNew;
        protected DevExpress.XtraEditors.TextEdit txtEditDescOld;
        protected DevExpress.XtraEditors.LabelControl lblDescription;
        protected DevExpress.XtraEditors.ComboBoxEdit comboEditValidityOld;
        protected DevExpress.XtraEditors.LabelControl lblValidity;
        protected DevExpress.XtraEditors.DateEdit dateEditNextCalibOld;
        protected DevExpress.XtraEditors.LabelControl lblNextCalibDate;
        protected DevExpress.XtraEditors.DateEdit dateEditCalibOld;
        protected DevExpress.XtraEditors.LabelControl lblCalibDate;
        protected DevExpress.XtraEditors.TextEdit txtEditCertIDOld;
        protected DevExpress.XtraEditors.LabelControl lblCertID;
        protected DevExpress.XtraEditors.TextEdit txtEditCalibIDOld;
        protected DevExpress.XtraEditors.LabelControl lblCalibID;
        #endregion " Designer "

        /// <summary>
        /// Order matters: the editors must exist before Initialize fills them, and the bindings are
        /// added only after Initialize has reset the record's dates.
        /// </summary>
        public CalibrationEditInfo(ref CalibrationData inData, List<string> inCertificateIDList)
        {
            InitializeComponent();

            this.Data = inData;
            this.listOtherCertificateIDs = inCertificateIDList;

            this.Initialize();
            this.StartDataBinding();
        }

        #region " Private "

        private void Initialize()
        {
            // The same item instances go into both combos; the handler and GetSelectedComboBoxItem
            // read each item's DisplayValue as the Validity value.
            ComboBoxItem[] valueList = new ComboBoxItem[]{
                new ComboBoxItem(Validity.Unknown, Validity.Unknown.GetDescription()),
                new ComboBoxItem(Validity.Valid, Validity.Valid.GetDescription()),
                new ComboBoxItem(Validity.Invalid, Validity.Invalid.GetDescription())
            };

            this.comboEditValidityNew.Properties.Items.AddRange(valueList);
            this.comboEditValidityOld.Properties.Items.AddRange(valueList);

            this.txtEditCalibIDOld.Text = Data.CalibrationID.ToString();
            this.txtEditCertIDOld.Text = Data.CertificateID;
            this.txtEditDescOld.Text = Data.Description;
            this.dateEditCalibOld.EditValue = Data.CalibrationDate;
            this.dateEditNextCalibOld.EditValue = Data.NextCalibrationDate;
            // If no item matches the stored validity, null is selected and the old combo shows
            // nothing.
            this.comboEditValidityOld.SelectedItem = this.GetSelectedComboBoxItem(this.comboEditValidityOld, Data.Validity);

            // The old column has already been filled, so it keeps the stored dates while the new
            // calibration starts now and falls due one year later.
            Data.CalibrationDate = DateTime.Now;
            Data.NextCalibrationDate = Data.CalibrationDate.AddYears(1);

            this.txtEditCalibIDNew.Text = Data.CalibrationID.ToString();
            this.txtEditCertIDNew.Text = Data.CertificateID;
            this.txtEditDescNew.Text = Data.Description;
            this.dateEditCalibNew.EditValue = Data.CalibrationDate;
            this.dateEditNextCalibNew.EditValue = Data.NextCalibrationDate;
            this.comboEditValidityNew.SelectedItem = this.GetSelectedComboBoxItem(this.comboEditValidityNew,Data.Validity);
        }
        #endregion

        #region " Methods "

       

        /// <summary>
        /// Binds by property name, so a renamed CalibrationData property makes Add throw. With the
        /// default update mode, Data receives an editor's value when that editor validates.
        /// Validity is absent here because its combo is handled by its event.
        /// </summary>
        private void StartDataBinding()
        {
            // This editor is read-only, so the binding only displays the ID.
            this.txtEditCalibIDNew.DataBindings.Add("Text", Data, "CalibrationID");
            this.txtEditCertIDNew.DataBindings.Add("Text", Data, "CertificateID");
            this.txtEditDescNew.DataBindings.Add("Text", Data, "Description");
            this.dateEditCalibNew.DataBindings.Add("EditValue", Data, "CalibrationDate");
            this.dateEditNextCalibNew.DataBindings.Add("EditValue", Data, "NextCalibrationDate");
        }
        #endregion

        #region " Events "
       
        private void comboEditValidityNew_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen item's DisplayValue is cast back to Validity and written into the record.
            Data.Validity = (Validity)((ComboBoxItem)this.comboEditValidityNew.SelectedItem).DisplayValue;
        }

        /// <summary>
        /// Linear search comparing each item's DisplayValue with value via Equals; a boxed enum
        /// equals another only when both type and value match. Returns the first match or null.
        /// </summary>
        private ComboBoxItem GetSelectedComboBoxItem(ComboBoxEdit comboBoxEdit, object value)
        {
            ComboBoxItem selectedItem = null;
            foreach (ComboBoxItem item in comboBoxEdit.Properties.Items)
            {
                if (item.DisplayValue.Equals(value))
                {
                    selectedItem = item;
                    break;
                }
            }
            return selectedItem;
        }
        #endregion

        /// <summary>
        /// Returns an empty list when every check passes; otherwise a header caption comes first,
        /// followed by one message per failed check.
        /// </summary>
        public List<string> ValidateCalibrationInfo()
        {
            List<string> validationMessages = new List<string>();

            //check for empty fields
            foreach (Control edit in Controls)
            {
                // Only direct children are scanned, in the order InitializeComponent added them.
                // This includes the read-only old editors, so an empty stored value also fails.
                if (edit is TextEdit || edit is ComboBoxEdit)
                {
                    if (string.IsNullOrEmpty(edit.Text))
                    {
                        validationMessages.Add(LanguageHelper.GetCaption("ValidationMessagesNullEmpty"));
                        edit.Focus();
                        // Stops at the first empty editor, giving at most one empty-field message,
                        // and moves focus to that editor.
                        break;
                    }
                }
            }

            //for unique cert ID
            if (listOtherCertificateIDs.Contains(txtEditCertIDNew.Text))
            {
                // Compares the new editor's text, not Data, using the list's default exact,
                // case-sensitive string match.
                validationMessages.Add(LanguageHelper.GetCaption("ValidationMessagesCalibrationIDUnique"));
            }

            //for 32 chars max
            if (Data.CertificateID.Length > 32)
            {
                // Reads Data as last written by the bindings; a length of 32 passes and 33 fails.
                validationMessages.Add(LanguageHelper.GetCaption("CalibCertID32CharsMax"));
            }
            if (Data.Description.Length > 32)
            {
                validationMessages.Add(LanguageHelper.GetCaption("CalibDescription32CharsMax"));
            }

            if (validationMessages.Count > 0)
            {
                // Inserted at index 0 only when a check failed, so callers can test Count for
                // success.
                validationMessages.Insert(0, LanguageHelper.GetCaption("ValidationMessagesCalibrationInfo"));
            }

            return validationMessages;
        }

        #region ILarsModuleControl implementation

        /// <summary>
        /// Copy the content of the active control to the clipboard.
        /// </summary>
        public override void ApplyCopyToActiveControl()
        {
            // A nested module handles the copy itself; otherwise only a WinForms TextBox is
            // served, and any other active control is ignored.
            LarsModuleBase larsModuleBase = this.ActiveControl as LarsModuleBase;
            if (larsModuleBase != null)
            {
                larsModuleBase.ApplyCopyToActiveControl();
            }
            else
            {
                TextBox textBox = this.ActiveControl as TextBox;
                if (textBox != null)
                {
                    textBox.Copy();
                }
            }
        }

        /// <summary>
        /// Paste content from the clipboard to the active control.
        /// </summary>
        public override void ApplyPasteToActiveControl()
        {
            // Same dispatch as copy: nested module first, then a plain TextBox.
            LarsModuleBase larsModuleBase = this.ActiveControl as LarsModuleBase;
            if (larsModuleBase != null)
            {
                larsModuleBase.ApplyPasteToActiveControl();
            }
            else
            {
                TextBox textBox = this.ActiveControl as TextBox;
                if (textBox != null)
                {
                    textBox.Paste();
                }
            }
        }

        /// <summary>
        /// Cut the content of the active control to the clipboard.
        /// </summary>
        public override void ApplyCutToActiveControl()
        {
            // Same dispatch as copy, ending in TextBox.Cut.
            LarsModuleBase larsModuleBase = this.ActiveControl as LarsModuleBase;
            if (larsModuleBase != null)
            {
                larsModuleBase.ApplyCutToActiveControl();
            }
            else
            {
                TextBox textBox = this.ActiveControl as TextBox;
                if (textBox != null)
                {
                    textBox.Cut();
                }
            }
        }

        #endregion

        #region " Designer "

        /// <summary>
        /// Releases the designer component container before the base disposal.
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
        /// Lays out the old column at x=184 and the new column at x=445. The old editors are
        /// read-only with a grey background. Both validity combos disable typing, so a value can
        /// only be picked from the list. The EditValues fixed here are replaced by Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNewData_CalInfo = new DevExpress.XtraEditors.LabelControl();
            this.lblOldData_CalInfo = new DevExpress.XtraEditors.LabelControl();
            this.txtEditDescNew = new DevExpress.XtraEditors.TextEdit();
            this.comboEditValidityNew = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateEditNextCalibNew = new DevExpress.XtraEditors.DateEdit();
            this.dateEditCalibNew = new DevExpress.XtraEditors.DateEdit();
            this.txtEditCertIDNew = new DevExpress.XtraEditors.TextEdit();
            this.txtEditCalibIDNew = new DevExpress.XtraEditors.TextEdit();
            this.txtEditDescOld = new DevExpress.XtraEditors.TextEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.comboEditValidityOld = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblValidity = new DevExpress.XtraEditors.LabelControl();
            this.dateEditNextCalibOld = new DevExpress.XtraEditors.DateEdit();
            this.lblNextCalibDate = new DevExpress.XtraEditors.LabelControl();
            this.dateEditCalibOld = new DevExpress.XtraEditors.DateEdit();
            this.lblCalibDate = new DevExpress.XtraEditors.LabelControl();
            this.txtEditCertIDOld = new DevExpress.XtraEditors.TextEdit();
            this.lblCertID = new DevExpress.XtraEditors.LabelControl();
            this.txtEditCalibIDOld = new DevExpress.XtraEditors.TextEdit();
            this.lblCalibID = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditDescNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEditValidityNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextCalibNew.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextCalibNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCalibNew.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCalibNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditCertIDNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditCalibIDNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditDescOld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEditValidityOld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextCalibOld.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextCalibOld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCalibOld.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCalibOld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditCertIDOld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditCalibIDOld.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNewData_CalInfo
            // 
            this.lblNewData_CalInfo.Location = new System.Drawing.Point(519, 12);
            this.lblNewData_CalInfo.Name = "lblNewData_CalInfo";
            this.lblNewData_CalInfo.Size = new System.Drawing.Size(47, 13);
            this.lblNewData_CalInfo.TabIndex = 13;
            this.lblNewData_CalInfo.Text = "New Data";
            // 
            // lblOldData_CalInfo
            // 
            this.lblOldData_CalInfo.Location = new System.Drawing.Point(260, 12);
            this.lblOldData_CalInfo.Name = "lblOldData_CalInfo";
            this.lblOldData_CalInfo.Size = new System.Drawing.Size(42, 13);
            this.lblOldData_CalInfo.TabIndex = 6;
            this.lblOldData_CalInfo.Text = "Old Data";
            // 
            // txtEditDescNew
            // 
            this.txtEditDescNew.EditValue = "";
            this.txtEditDescNew.Location = new System.Drawing.Point(445, 89);
            this.txtEditDescNew.Name = "txtEditDescNew";
            this.txtEditDescNew.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditDescNew.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtEditDescNew.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditDescNew.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditDescNew.Size = new System.Drawing.Size(195, 20);
            this.txtEditDescNew.TabIndex = 16;
            // 
            // comboEditValidityNew
            // 
            this.comboEditValidityNew.EditValue = "";
            this.comboEditValidityNew.Location = new System.Drawing.Point(445, 167);
            this.comboEditValidityNew.Name = "comboEditValidityNew";
            this.comboEditValidityNew.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditValidityNew.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditValidityNew.Size = new System.Drawing.Size(195, 20);
            this.comboEditValidityNew.TabIndex = 19;
            this.comboEditValidityNew.SelectedIndexChanged += new System.EventHandler(this.comboEditValidityNew_SelectedIndexChanged);
            // 
            // dateEditNextCalibNew
            // 
            this.dateEditNextCalibNew.EditValue = new System.DateTime(2017, 1, 28, 0, 0, 0, 0);
            this.dateEditNextCalibNew.Location = new System.Drawing.Point(445, 141);
            this.dateEditNextCalibNew.Name = "dateEditNextCalibNew";
            this.dateEditNextCalibNew.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.dateEditNextCalibNew.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditNextCalibNew.Size = new System.Drawing.Size(195, 20);
            this.dateEditNextCalibNew.TabIndex = 18;
            // 
            // dateEditCalibNew
            // 
            this.dateEditCalibNew.EditValue = new System.DateTime(2016, 1, 28, 16, 26, 0, 0);
            this.dateEditCalibNew.Location = new System.Drawing.Point(445, 115);
            this.dateEditCalibNew.Name = "dateEditCalibNew";
            this.dateEditCalibNew.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.dateEditCalibNew.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditCalibNew.Size = new System.Drawing.Size(195, 20);
            this.dateEditCalibNew.TabIndex = 17;
            // 
            // txtEditCertIDNew
            // 
            this.txtEditCertIDNew.EditValue = "";
            this.txtEditCertIDNew.Location = new System.Drawing.Point(445, 63);
            this.txtEditCertIDNew.Name = "txtEditCertIDNew";
            this.txtEditCertIDNew.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditCertIDNew.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtEditCertIDNew.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditCertIDNew.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditCertIDNew.Size = new System.Drawing.Size(195, 20);
            this.txtEditCertIDNew.TabIndex = 15;
            // 
            // txtEditCalibIDNew
            // 
            this.txtEditCalibIDNew.EditValue = "";
            this.txtEditCalibIDNew.Location = new System.Drawing.Point(445, 37);
            this.txtEditCalibIDNew.Name = "txtEditCalibIDNew";
            this.txtEditCalibIDNew.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditCalibIDNew.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtEditCalibIDNew.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditCalibIDNew.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditCalibIDNew.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditCalibIDNew.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditCalibIDNew.Properties.ReadOnly = true;
            this.txtEditCalibIDNew.Size = new System.Drawing.Size(195, 20);
            this.txtEditCalibIDNew.TabIndex = 14;
            // 
            // txtEditDescOld
            // 
            this.txtEditDescOld.EditValue = "";
            this.txtEditDescOld.Location = new System.Drawing.Point(184, 89);
            this.txtEditDescOld.Name = "txtEditDescOld";
            this.txtEditDescOld.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditDescOld.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtEditDescOld.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditDescOld.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditDescOld.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditDescOld.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditDescOld.Properties.ReadOnly = true;
            this.txtEditDescOld.Size = new System.Drawing.Size(195, 20);
            this.txtEditDescOld.TabIndex = 9;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(22, 92);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(80, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Certificate Name";
            // 
            // comboEditValidityOld
            // 
            this.comboEditValidityOld.EditValue = "";
            this.comboEditValidityOld.Location = new System.Drawing.Point(184, 167);
            this.comboEditValidityOld.Name = "comboEditValidityOld";
            this.comboEditValidityOld.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboEditValidityOld.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboEditValidityOld.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditValidityOld.Properties.ReadOnly = true;
            this.comboEditValidityOld.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditValidityOld.Size = new System.Drawing.Size(195, 20);
            this.comboEditValidityOld.TabIndex = 12;
            // 
            // lblValidity
            // 
            this.lblValidity.Location = new System.Drawing.Point(22, 170);
            this.lblValidity.Name = "lblValidity";
            this.lblValidity.Size = new System.Drawing.Size(34, 13);
            this.lblValidity.TabIndex = 5;
            this.lblValidity.Text = "Validity";
            // 
            // dateEditNextCalibOld
            // 
            this.dateEditNextCalibOld.EditValue = new System.DateTime(2017, 1, 27, 0, 0, 0, 0);
            this.dateEditNextCalibOld.Location = new System.Drawing.Point(184, 141);
            this.dateEditNextCalibOld.Name = "dateEditNextCalibOld";
            this.dateEditNextCalibOld.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dateEditNextCalibOld.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.dateEditNextCalibOld.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.dateEditNextCalibOld.Properties.ReadOnly = true;
            this.dateEditNextCalibOld.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditNextCalibOld.Size = new System.Drawing.Size(195, 20);
            this.dateEditNextCalibOld.TabIndex = 11;
            // 
            // lblNextCalibDate
            // 
            this.lblNextCalibDate.Location = new System.Drawing.Point(22, 144);
            this.lblNextCalibDate.Name = "lblNextCalibDate";
            this.lblNextCalibDate.Size = new System.Drawing.Size(103, 13);
            this.lblNextCalibDate.TabIndex = 4;
            this.lblNextCalibDate.Text = "Next Calibration Date";
            // 
            // dateEditCalibOld
            // 
            this.dateEditCalibOld.EditValue = new System.DateTime(2016, 1, 27, 16, 26, 20, 0);
            this.dateEditCalibOld.Location = new System.Drawing.Point(184, 115);
            this.dateEditCalibOld.Name = "dateEditCalibOld";
            this.dateEditCalibOld.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dateEditCalibOld.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.dateEditCalibOld.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.dateEditCalibOld.Properties.ReadOnly = true;
            this.dateEditCalibOld.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditCalibOld.Size = new System.Drawing.Size(195, 20);
            this.dateEditCalibOld.TabIndex = 10;
            // 
            // lblCalibDate
            // 
            this.lblCalibDate.Location = new System.Drawing.Point(22, 118);
            this.lblCalibDate.Name = "lblCalibDate";
            this.lblCalibDate.Size = new System.Drawing.Size(77, 13);
            this.lblCalibDate.TabIndex = 3;
            this.lblCalibDate.Text = "Calibration Date";
            // 
            // txtEditCertIDOld
            // 
            this.txtEditCertIDOld.EditValue = "";
            this.txtEditCertIDOld.Location = new System.Drawing.Point(184, 63);
            this.txtEditCertIDOld.Name = "txtEditCertIDOld";
            this.txtEditCertIDOld.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditCertIDOld.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtEditCertIDOld.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditCertIDOld.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditCertIDOld.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditCertIDOld.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditCertIDOld.Properties.ReadOnly = true;
            this.txtEditCertIDOld.Size = new System.Drawing.Size(195, 20);
            this.txtEditCertIDOld.TabIndex = 8;
            // 
            // lblCertID
            // 
            this.lblCertID.Location = new System.Drawing.Point(22, 66);
            this.lblCertID.Name = "lblCertID";
            this.lblCertID.Size = new System.Drawing.Size(64, 13);
            this.lblCertID.TabIndex = 1;
            this.lblCertID.Text = "Certificate ID";
            // 
            // txtEditCalibIDOld
            // 
            this.txtEditCalibIDOld.EditValue = "";
            this.txtEditCalibIDOld.Location = new System.Drawing.Point(184, 37);
            this.txtEditCalibIDOld.Name = "txtEditCalibIDOld";
            this.txtEditCalibIDOld.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditCalibIDOld.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtEditCalibIDOld.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditCalibIDOld.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditCalibIDOld.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditCalibIDOld.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtEditCalibIDOld.Properties.ReadOnly = true;
            this.txtEditCalibIDOld.Size = new System.Drawing.Size(195, 20);
            this.txtEditCalibIDOld.TabIndex = 7;
            // 
            // lblCalibID
            // 
            this.lblCalibID.Location = new System.Drawing.Point(22, 40);
            this.lblCalibID.Name = "lblCalibID";
            this.lblCalibID.Size = new System.Drawing.Size(65, 13);
            this.lblCalibID.TabIndex = 0;
            this.lblCalibID.Text = "Calibration ID";
            // 
            // CalibrationEditInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(750, 250);
            this.Controls.Add(this.lblNewData_CalInfo);
            this.Controls.Add(this.lblOldData_CalInfo);
            this.Controls.Add(this.txtEditDescNew);
            this.Controls.Add(this.comboEditValidityNew);
            this.Controls.Add(this.dateEditNextCalibNew);
            this.Controls.Add(this.dateEditCalibNew);
            this.Controls.Add(this.txtEditCertIDNew);
            this.Controls.Add(this.txtEditCalibIDNew);
            this.Controls.Add(this.txtEditDescOld);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.comboEditValidityOld);
            this.Controls.Add(this.lblValidity);
            this.Controls.Add(this.dateEditNextCalibOld);
            this.Controls.Add(this.lblNextCalibDate);
            this.Controls.Add(this.dateEditCalibOld);
            this.Controls.Add(this.lblCalibDate);
            this.Controls.Add(this.txtEditCertIDOld);
            this.Controls.Add(this.lblCertID);
            this.Controls.Add(this.txtEditCalibIDOld);
            this.Controls.Add(this.lblCalibID);
            this.Name = "CalibrationEditInfo";
            this.Size = new System.Drawing.Size(750, 250);
            ((System.ComponentModel.ISupportInitialize)(this.txtEditDescNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEditValidityNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextCalibNew.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextCalibNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCalibNew.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCalibNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditCertIDNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditCalibIDNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditDescOld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEditValidityOld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextCalibOld.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextCalibOld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCalibOld.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditCalibOld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditCertIDOld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditCalibIDOld.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
