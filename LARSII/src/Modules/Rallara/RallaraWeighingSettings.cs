/*
 * Two WinForms user controls used by the Rallara module. RallaraWeighingSettings fills five
 * comboboxes from enum types and selects the items that match a WeighingSettings object. Its one
 * SelectedIndexChanged handler copies each new choice back into the stored settings.
 * UpdateWeighingSettings later re-selects the items and locks or unlocks the comboboxes by linked
 * calibration id. RallaraLoadDelete shows a Load or Delete button that raises its own event, plus
 * a warning label whose colour depends on a localized caption.
 */
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LARSII.Language;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using ComboBoxItem = PRIRONOR.Lars.Core.Data.ComboBoxItem;
using ValueRelease = PRIRONOR.Lars.Core.Data.ValueRelease;

namespace LARSII.Modules.Rallara
{
    /// <summary>
    /// Edits the five weighing settings of one WeighingSettings object. Every combobox change is
    /// written straight into that object.
    /// </summary>
    public class RallaraWeighingSettings : XtraUserControl
    {
        /// <summary>
        /// The one settings object the change handler writes into. Only the constructors assign it;
        /// UpdateWeighingSettings never replaces it.
        /// </summary>
        WeighingSettings weighingSettingsData;

        private System.ComponentModel.IContainer components = null;

        protected ComboBoxEdit cbReadability;
        protected ComboBoxEdit cbAutoZero;
        protected ComboBoxEdit cbValueRelease;
        protected ComboBoxEdit cbEnvironment;
        protected ComboBoxEdit cbWeighingMode;
        protected LabelControl lblRallaraReadability;
        protected LabelControl lblRallaraAutoZero;
        protected LabelControl lblRallaraValueRelease;
        protected LabelControl lblRallaraEnvironment;
        protected LabelControl lblRallaraWeighMode;
        private System.Windows.Forms.Label lblCalibrationNotice;
        private SimpleButton buttonLoadSettings;

        /// <summary>
        /// The order matters: the settings are captured, the controls are built, the items are
        /// loaded, and only then are the selections made. Each step needs the one before it.
        /// </summary>
        public RallaraWeighingSettings(ref CalibrationData data)
        {
            this.weighingSettingsData = data.WeighingSettings;
            InitializeComponent();
            InitializeItems();
            // Items must already be loaded by InitializeItems, or no selection can match. Setting
            // each selection raises SelectedIndexChanged, which writes the same values back into
            // weighingSettingsData.
            UpdateSelections(this.weighingSettingsData);
            // Clears the designer's placeholder notice. It stays blank until
            // UpdateWeighingSettings fills it in for a linked calibration.
            this.lblCalibrationNotice.Text = string.Empty;
            this.buttonLoadSettings.Visible = false;

            // object.Equals compares the returned data with the command id. A null Data or any
            // other mode returns false and leaves readability editable.
            DataItem dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.WeighInModeSettings);
            // In high-resolution mode only readability is locked.
            if (Equals(dataItem.Data, CommandID.MODE_HighResolution))
                this.cbReadability.Properties.ReadOnly = true;
        }

        /// <summary>
        /// This constructor keeps the designer's notice text and never checks the device mode for a
        /// readability lock.
        /// </summary>
        public RallaraWeighingSettings(ref ToleranceProfileData tpdata)
        {
            this.weighingSettingsData = tpdata.WeighingSettings;
            InitializeComponent();
            InitializeItems();
            UpdateSelections(this.weighingSettingsData);
            this.buttonLoadSettings.Visible = false;
        }

        /// <summary>
        /// Unlike the other two constructors, this one leaves buttonLoadSettings visible, so its
        /// click can hand the settings on.
        /// </summary>
        public RallaraWeighingSettings(WeighingSettings weighingsettings)
        {
            this.weighingSettingsData = weighingsettings;
            InitializeComponent();
            InitializeItems();
            UpdateSelections(this.weighingSettingsData);
            this.lblCalibrationNotice.Text = string.Empty;

            DataItem dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.WeighInModeSettings);
            if (Equals(dataItem.Data, CommandID.MODE_HighResolution))
                this.cbReadability.Properties.ReadOnly = true;
        }

        /// <summary>
        /// Example: id 42 makes all five comboboxes read-only and the notice reads "Showing
        /// Weighing Settings of CalibrationID: 42". Id 0 makes them all editable and blanks the
        /// notice. A null weighingSettings keeps the current selections but still applies the lock
        /// state.
        /// </summary>
        public void UpdateWeighingSettings(WeighingSettings weighingSettings, int linkedCalibrationId)
        {
            //Update settings only if given valid settings
            if (weighingSettings != null)
            {
                // The selections are looked up from the given object, but the change handler
                // writes into weighingSettingsData. Each selection that changes therefore copies
                // its value into the stored settings, not into the object passed here.
                UpdateSelections(weighingSettings);
            }

            // Any id above zero means a linked calibration owns these settings, so every field is
            // locked; zero or a negative id unlocks them all.
            this.cbWeighingMode.Properties.ReadOnly = linkedCalibrationId > 0;
            this.cbEnvironment.Properties.ReadOnly = linkedCalibrationId > 0;
            this.cbValueRelease.Properties.ReadOnly = linkedCalibrationId > 0;
            this.cbAutoZero.Properties.ReadOnly = linkedCalibrationId > 0;
            // When no calibration is linked this sets readability editable too, which clears the
            // high-resolution lock the constructor may have set.
            this.cbReadability.Properties.ReadOnly = linkedCalibrationId > 0;

            if (linkedCalibrationId > 0)
            {
                // This text is fixed English and is not looked up through LanguageHelper.
                this.lblCalibrationNotice.Text = string.Format("Showing Weighing Settings of CalibrationID: {0}", linkedCalibrationId);
            }
            else
            {
                this.lblCalibrationNotice.Text = string.Empty;
            }
        }

        /// <summary>
        /// Update the combobox selection
        /// </summary>
        /// <param name="newWeighingSettings">WeighingSettings to use for the combobox selections</param>
        private void UpdateSelections(WeighingSettings newWeighingSettings)
        {
            // Each combobox is matched against the enum value of the same kind. The five lookups
            // are independent, so their order does not affect the result.
            ComboBoxItem selectedComboBoxItem = GetSelectedComboBoxItem(cbWeighingMode, newWeighingSettings.WeighingMode);
            cbWeighingMode.SelectedItem = selectedComboBoxItem;

            selectedComboBoxItem = GetSelectedComboBoxItem(cbEnvironment, newWeighingSettings.WeighingEnvironment);
            cbEnvironment.SelectedItem = selectedComboBoxItem;

            selectedComboBoxItem = GetSelectedComboBoxItem(cbValueRelease, newWeighingSettings.ValueRelease);
            cbValueRelease.SelectedItem = selectedComboBoxItem;

            selectedComboBoxItem = GetSelectedComboBoxItem(cbAutoZero, newWeighingSettings.AutoZero);
            cbAutoZero.SelectedItem = selectedComboBoxItem;

            selectedComboBoxItem = GetSelectedComboBoxItem(cbReadability, newWeighingSettings.Readability);
            cbReadability.SelectedItem = selectedComboBoxItem;

        }

        /// <summary>
        /// AddRange appends to the list. Each constructor calls this once; a second call would list
        /// every enum value twice.
        /// </summary>
        private void InitializeItems()
        {
            cbWeighingMode.Properties.Items.AddRange(typeof(WeighingMode).GetComboBoxItemsForEnum());
            cbEnvironment.Properties.Items.AddRange(typeof(WeighingEnvironment).GetComboBoxItemsForEnum());
            cbValueRelease.Properties.Items.AddRange(typeof(ValueRelease).GetComboBoxItemsForEnum());
            cbAutoZero.Properties.Items.AddRange(typeof(AutoZero).GetComboBoxItemsForEnum());
            cbReadability.Properties.Items.AddRange(typeof(Readability).GetComboBoxItemsForEnum());
        }

        private void Combobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast holds because InitializeComponent wires this handler only to the five
            // ComboBoxEdit controls.
            ComboBoxEdit editor = (ComboBoxEdit)sender;

            // Dispatch relies on the Name strings given in InitializeComponent; renaming a
            // combobox there stops its edits from reaching weighingSettingsData.
            if (editor.Name == "cbWeighingMode")
            {
                // DisplayValue carries the enum value itself, so the cast needs the items built
                // from the matching enum type in InitializeItems.
                this.weighingSettingsData.WeighingMode = (WeighingMode)((ComboBoxItem)editor.SelectedItem).DisplayValue;
            }
            if (editor.Name == "cbEnvironment")
            {
                this.weighingSettingsData.WeighingEnvironment = (WeighingEnvironment)((ComboBoxItem)editor.SelectedItem).DisplayValue;
            }
            if (editor.Name == "cbValueRelease")
            {
                this.weighingSettingsData.ValueRelease = (ValueRelease)((ComboBoxItem)editor.SelectedItem).DisplayValue;
            }
            if (editor.Name == "cbAutoZero")
            {
                this.weighingSettingsData.AutoZero = (AutoZero)((ComboBoxItem)editor.SelectedItem).DisplayValue;
            }
            if (editor.Name == "cbReadability")
            {
                this.weighingSettingsData.Readability = (Readability)((ComboBoxItem)editor.SelectedItem).DisplayValue;
            }
        }

        /// <summary>
        /// Returns the first item whose DisplayValue equals the value, or null when none does.
        /// Equals on a boxed enum needs the same enum type, so an int of the same number does not
        /// match.
        /// </summary>
        private ComboBoxItem GetSelectedComboBoxItem(ComboBoxEdit comboBoxEdit, object value)
        {
            // Stays null when no item matches the value.
            ComboBoxItem selectedItem = null;

            //Search the available combobox items and get one matching the current setting values
            foreach (ComboBoxItem item in comboBoxEdit.Properties.Items)
            {
                if (item.DisplayValue.Equals(value))
                {
                    selectedItem = item;
                    // Stopping at the first hit means that if two items carried equal values, the
                    // earlier one would win.
                    break;
                }
            }
            return selectedItem;
        }

        /// <summary>
        /// Only the constructor that takes a WeighingSettings leaves this button visible, so only
        /// that form of the control can raise this click.
        /// </summary>
        private void buttonLoadSettings_Click(object sender, EventArgs e)
        {
            // The settings object is passed as the single element of the argument array.
            LarsApplication.Instance.Activity.Execute(new object[] { weighingSettingsData });
        }

        #region Custom code END

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing is true. base.Dispose runs in either case
            // so the control's own handle and children are freed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbReadability = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbAutoZero = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbValueRelease = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEnvironment = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbWeighingMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblRallaraReadability = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraAutoZero = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraValueRelease = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraEnvironment = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraWeighMode = new DevExpress.XtraEditors.LabelControl();
            this.lblCalibrationNotice = new System.Windows.Forms.Label();
            this.buttonLoadSettings = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbReadability.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoZero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbValueRelease.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnvironment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWeighingMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbReadability
            // 
            this.cbReadability.EditValue = "";
            this.cbReadability.Location = new System.Drawing.Point(163, 150);
            this.cbReadability.Name = "cbReadability";
            this.cbReadability.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbReadability.Properties.NullText = "Unknown";
            this.cbReadability.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbReadability.Size = new System.Drawing.Size(195, 20);
            this.cbReadability.TabIndex = 10;
            this.cbReadability.SelectedIndexChanged += new System.EventHandler(this.Combobox_SelectedIndexChanged);
            // 
            // cbAutoZero
            // 
            this.cbAutoZero.EditValue = "";
            this.cbAutoZero.Location = new System.Drawing.Point(163, 124);
            this.cbAutoZero.Name = "cbAutoZero";
            this.cbAutoZero.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbAutoZero.Properties.NullText = "Unknown";
            this.cbAutoZero.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbAutoZero.Size = new System.Drawing.Size(195, 20);
            this.cbAutoZero.TabIndex = 9;
            this.cbAutoZero.SelectedIndexChanged += new System.EventHandler(this.Combobox_SelectedIndexChanged);
            // 
            // cbValueRelease
            // 
            this.cbValueRelease.EditValue = "";
            this.cbValueRelease.Location = new System.Drawing.Point(163, 98);
            this.cbValueRelease.Name = "cbValueRelease";
            this.cbValueRelease.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbValueRelease.Properties.NullText = "Unknown";
            this.cbValueRelease.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbValueRelease.Size = new System.Drawing.Size(195, 20);
            this.cbValueRelease.TabIndex = 8;
            this.cbValueRelease.SelectedIndexChanged += new System.EventHandler(this.Combobox_SelectedIndexChanged);
            // 
            // cbEnvironment
            // 
            this.cbEnvironment.EditValue = "";
            this.cbEnvironment.Location = new System.Drawing.Point(163, 72);
            this.cbEnvironment.Name = "cbEnvironment";
            this.cbEnvironment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbEnvironment.Properties.NullText = "Unknown";
            this.cbEnvironment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEnvironment.Size = new System.Drawing.Size(195, 20);
            this.cbEnvironment.TabIndex = 7;
            this.cbEnvironment.SelectedIndexChanged += new System.EventHandler(this.Combobox_SelectedIndexChanged);
            // 
            // cbWeighingMode
            // 
            this.cbWeighingMode.EditValue = "";
            this.cbWeighingMode.Location = new System.Drawing.Point(163, 46);
            this.cbWeighingMode.Name = "cbWeighingMode";
            this.cbWeighingMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbWeighingMode.Properties.NullText = "Unknown";
            this.cbWeighingMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbWeighingMode.Size = new System.Drawing.Size(195, 20);
            this.cbWeighingMode.TabIndex = 6;
            this.cbWeighingMode.SelectedIndexChanged += new System.EventHandler(this.Combobox_SelectedIndexChanged);
            // 
            // lblRallaraReadability
            // 
            this.lblRallaraReadability.Location = new System.Drawing.Point(34, 153);
            this.lblRallaraReadability.Name = "lblRallaraReadability";
            this.lblRallaraReadability.Size = new System.Drawing.Size(53, 13);
            this.lblRallaraReadability.TabIndex = 5;
            this.lblRallaraReadability.Text = "Readability";
            // 
            // lblRallaraAutoZero
            // 
            this.lblRallaraAutoZero.Location = new System.Drawing.Point(34, 127);
            this.lblRallaraAutoZero.Name = "lblRallaraAutoZero";
            this.lblRallaraAutoZero.Size = new System.Drawing.Size(48, 13);
            this.lblRallaraAutoZero.TabIndex = 4;
            this.lblRallaraAutoZero.Text = "Auto Zero";
            // 
            // lblRallaraValueRelease
            // 
            this.lblRallaraValueRelease.Location = new System.Drawing.Point(34, 101);
            this.lblRallaraValueRelease.Name = "lblRallaraValueRelease";
            this.lblRallaraValueRelease.Size = new System.Drawing.Size(67, 13);
            this.lblRallaraValueRelease.TabIndex = 3;
            this.lblRallaraValueRelease.Text = "Value Release";
            // 
            // lblRallaraEnvironment
            // 
            this.lblRallaraEnvironment.Location = new System.Drawing.Point(34, 75);
            this.lblRallaraEnvironment.Name = "lblRallaraEnvironment";
            this.lblRallaraEnvironment.Size = new System.Drawing.Size(60, 13);
            this.lblRallaraEnvironment.TabIndex = 2;
            this.lblRallaraEnvironment.Text = "Environment";
            // 
            // lblRallaraWeighMode
            // 
            this.lblRallaraWeighMode.Location = new System.Drawing.Point(34, 49);
            this.lblRallaraWeighMode.Name = "lblRallaraWeighMode";
            this.lblRallaraWeighMode.Size = new System.Drawing.Size(73, 13);
            this.lblRallaraWeighMode.TabIndex = 1;
            this.lblRallaraWeighMode.Text = "Weighing Mode";
            // 
            // lblCalibrationNotice
            // 
            this.lblCalibrationNotice.AutoSize = true;
            this.lblCalibrationNotice.Location = new System.Drawing.Point(77, 17);
            this.lblCalibrationNotice.Name = "lblCalibrationNotice";
            this.lblCalibrationNotice.Size = new System.Drawing.Size(218, 13);
            this.lblCalibrationNotice.TabIndex = 0;
            this.lblCalibrationNotice.Text = "Showing Weighing Settings of CalibrationID:";
            // 
            // buttonLoadSettings
            // 
            this.buttonLoadSettings.Location = new System.Drawing.Point(256, 191);
            this.buttonLoadSettings.Name = "buttonLoadSettings";
            this.buttonLoadSettings.Size = new System.Drawing.Size(102, 23);
            this.buttonLoadSettings.TabIndex = 18;
            this.buttonLoadSettings.Text = "Load";
            this.buttonLoadSettings.Click += new System.EventHandler(this.buttonLoadSettings_Click);
            // 
            // RallaraWeighingSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(394, 189);
            this.Controls.Add(this.buttonLoadSettings);
            this.Controls.Add(this.lblCalibrationNotice);
            this.Controls.Add(this.cbReadability);
            this.Controls.Add(this.lblRallaraReadability);
            this.Controls.Add(this.cbAutoZero);
            this.Controls.Add(this.lblRallaraAutoZero);
            this.Controls.Add(this.cbValueRelease);
            this.Controls.Add(this.lblRallaraValueRelease);
            this.Controls.Add(this.cbEnvironment);
            this.Controls.Add(this.lblRallaraEnvironment);
            this.Controls.Add(this.cbWeighingMode);
            this.Controls.Add(this.lblRallaraWeighMode);
            this.Name = "RallaraWeighingSettings";
            this.Size = new System.Drawing.Size(394, 243);
            ((System.ComponentModel.ISupportInitialize)(this.cbReadability.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoZero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbValueRelease.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnvironment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWeighingMode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion
}

#region Custom added code
namespace LARSII.Modules.Rallara
{
    /// <summary>
    /// Shows a Load or Delete button and a list of warnings. The button starts disabled until
    /// UpdateButtonAndMessage enables it.
    /// </summary>
    public class RallaraLoadDelete : XtraUserControl
    {
        private System.ComponentModel.IContainer components = null;

        private SimpleButton btnRallaraLoadDelete;
        private LabelControl labelWarnings;

        /// <summary>
        /// The two modes differ only in the button caption. Both raise the same
        /// BtnLoadDeleteClicked event, so subscribers decide what Load or Delete means.
        /// </summary>
        public RallaraLoadDelete(bool deleteModule)
        {
            InitializeComponent();

            if (deleteModule == true)
            {
                btnRallaraLoadDelete.Text = "Delete";
            }
        }

        /// <summary>
        /// Raised from the button click, with the button as sender.
        /// </summary>
        public event EventHandler BtnLoadDeleteClicked;

        public void UpdateButtonAndMessage(bool enableButton, List<string> messages)
        {
            string message = string.Empty;

            // Set before the null check, so the enabled state changes even when messages is null.
            btnRallaraLoadDelete.Enabled = enableButton;

            // A null list keeps the previous warning text, while an empty list clears the label to
            // an empty string.
            if (messages == null)
                return;

            // Each message ends with a newline, so ["A", "B"] becomes "A\nB\n".
            foreach (string msg in messages)
            {
                message = message + msg + "\n";
            }
            labelWarnings.Text = message;

            // Looks up the current language's caption by key on every call, so a language switch
            // takes effect the next time messages are shown.
            string validationMessagesToleranceProfileWarningDelete = LARSII.Language.LanguageHelper.GetCaption("ValidationMessagesToleranceProfileWarningDelete");

            // Substring match against the localized caption, so the check follows the current
            // language as long as the caption appears verbatim.
            if (message.Contains(validationMessagesToleranceProfileWarningDelete))
            {
                // Black marks a message set that contains the delete caption. Anything else is
                // red; for example, ["Profile in use"] without that caption turns the label red.
                labelWarnings.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                labelWarnings.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void BtnRallaraLoadDelete_Click(object sender, EventArgs e)
        {
            // With no subscribers the click does nothing. The sender passed on is the button, not
            // this control.
            if (BtnLoadDeleteClicked != null)
            {
                BtnLoadDeleteClicked(sender, e);
            }
        }

        #region Custom code END

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Mirrors the weighing-settings control: components is disposed only when disposing is
            // true, and the base class always cleans up afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRallaraLoadDelete = new DevExpress.XtraEditors.SimpleButton();
            this.labelWarnings = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // btnRallaraLoadDelete
            // 
            this.btnRallaraLoadDelete.Enabled = false;
            this.btnRallaraLoadDelete.Location = new System.Drawing.Point(19, 32);
            this.btnRallaraLoadDelete.Name = "btnRallaraLoadDelete";
            this.btnRallaraLoadDelete.Size = new System.Drawing.Size(100, 23);
            this.btnRallaraLoadDelete.TabIndex = 0;
            this.btnRallaraLoadDelete.Text = "Load";
            this.btnRallaraLoadDelete.Click += new System.EventHandler(this.BtnRallaraLoadDelete_Click);
            // 
            // labelWarnings
            // 
            this.labelWarnings.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelWarnings.Appearance.Options.UseForeColor = true;
            this.labelWarnings.Location = new System.Drawing.Point(19, 78);
            this.labelWarnings.Name = "labelWarnings";
            this.labelWarnings.Size = new System.Drawing.Size(106, 13);
            this.labelWarnings.TabIndex = 1;
            this.labelWarnings.Text = "Warnings here if any*";
            // 
            // RallaraLoadDelete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(344, 150);
            this.Controls.Add(this.labelWarnings);
            this.Controls.Add(this.btnRallaraLoadDelete);
            this.Name = "RallaraLoadDelete";
            this.Size = new System.Drawing.Size(344, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion
}
#endregion
