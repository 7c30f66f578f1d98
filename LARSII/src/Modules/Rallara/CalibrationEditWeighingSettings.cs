/*
 * Shows five weighing settings in two columns of combo boxes: an Old column that is only ever set
 * from code, and a New column whose changes one shared SelectedIndexChanged handler writes into
 * the held WeighingSettings. Both columns are filled from the same enum item objects, so setup has
 * to run InitializeComponent, then InitializeItems, then InitializeSelections. One constructor
 * builds a fully locked view that compares calibration settings with in-service settings and shows
 * a red warning when they differ. The other keeps New editable, except readability after the
 * post-warmup confirmation, and its Load button sends the held settings as a device function.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core;

namespace LARSII.Modules.Rallara
{
	using PRIRONOR.DevicePackage.Devices;
	using PRIRONOR.DevicePackage.Kernel;
	using ValueRelease = PRIRONOR.Lars.Core.Data.ValueRelease;

	public class CalibrationEditWeighingSettings : DevExpress.XtraEditors.XtraUserControl
	{

		#region private members

		/// <summary>
		/// The settings that the New column edits and that buttonLoadSettings_Click sends.
		/// </summary>
		private WeighingSettings data;

		private System.ComponentModel.IContainer components;
		protected DevExpress.XtraEditors.LabelControl lblNewData_WeighSettings;
		protected DevExpress.XtraEditors.LabelControl lblOldData_WeighSettings;

		/// <summary>
		/// New column: each of these is wired to Combobox_SelectedIndexChanged and is told apart
		/// there only by its Name.
		/// </summary>
		protected DevExpress.XtraEditors.ComboBoxEdit comboEditReadabilityNew;
		protected DevExpress.XtraEditors.ComboBoxEdit comboEditAutoZeroNew;
		protected DevExpress.XtraEditors.ComboBoxEdit comboEditValReleaseNew;
		protected DevExpress.XtraEditors.ComboBoxEdit comboEditEnvironmentNew;
		protected DevExpress.XtraEditors.ComboBoxEdit comboEditWeighModeNew;

		/// <summary>
		/// Old column: the designer makes these read only and gives them no handler, so they never
		/// change data.
		/// </summary>
		protected DevExpress.XtraEditors.ComboBoxEdit comboEditReadabilityOld;
		protected DevExpress.XtraEditors.LabelControl lblReadability;
		protected DevExpress.XtraEditors.ComboBoxEdit comboEditAutoZeroOld;
		protected DevExpress.XtraEditors.LabelControl lblAutoZero;
		protected DevExpress.XtraEditors.ComboBoxEdit comboEditValReleaseOld;
		protected DevExpress.XtraEditors.LabelControl lblValueRelease;
		protected DevExpress.XtraEditors.ComboBoxEdit comboEditEnvironmentOld;
		protected DevExpress.XtraEditors.LabelControl lblEnvironment;
		protected DevExpress.XtraEditors.ComboBoxEdit comboEditWeighModeOld;
		protected DevExpress.XtraEditors.LabelControl lblWeighMode;

		/// <summary>
		/// Red label whose text is the result of ValidateWeighingSettings; it is empty until that
		/// method sets it.
		/// </summary>
		private LabelControl lblWeighingSettingsChangedWarning;
		private SimpleButton buttonLoadSettings;

		#endregion

		#region constructor

		/// <summary>
		/// Builds the locked comparison view. Example: calibration readability A, in-service
		/// readability B; the Old column shows A, the New column and data end up at B, and the
		/// warning text is set.
		/// </summary>
		public CalibrationEditWeighingSettings(ref CalibrationData data, WeighingSettings inServiceWeighingSettings)
		{
			// Unlike the other constructor and LoadSettings, this takes the calibration's own
			// WeighingSettings rather than passing it to the WeighingSettings constructor.
			this.data = data.WeighingSettings;

			// InitializeItems must fill the lists before InitializeSelections searches them; with
			// empty lists every lookup returns null and no item is selected.
			InitializeComponent();
			InitializeItems();
			InitializeSelections();

			// Hidden, so this view has no way to send settings to the device.
			this.buttonLoadSettings.Visible = false;

			// The user cannot change any New value here; the New column shows only what the code
			// below selects.
			this.comboEditWeighModeNew.Properties.ReadOnly = true;
			this.comboEditEnvironmentNew.Properties.ReadOnly = true;
			this.comboEditValReleaseNew.Properties.ReadOnly = true;
			this.comboEditAutoZeroNew.Properties.ReadOnly = true;
			this.comboEditReadabilityNew.Properties.ReadOnly = true;

			// This must come after InitializeSelections. It overwrites only the New combos with
			// the in-service values, and the SelectedIndexChanged handler writes each one into
			// data, so the Old column keeps the calibration values.
			InitializeServiceWeighingSettingsSelections(inServiceWeighingSettings);
			// Runs last so the warning compares the in-service New column against the Old column.
			ValidateWeighingSettings();
		}

		/// <summary>
		/// Editing view: both columns start at the given settings and the Load button keeps its
		/// designer visibility.
		/// </summary>
		public CalibrationEditWeighingSettings(WeighingSettings settings)
		{
			// LoadSettings builds data the same way, so both paths hold a WeighingSettings made
			// from the argument.
			this.data = new WeighingSettings(settings);

			InitializeComponent();
			InitializeItems();
			InitializeSelections();

			// The readability choice is locked only when the last calibration event received was
			// the post-warmup confirmation. The other New combos stay editable.
			var dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.EVENT_RCVCALDATA);

			// The static object.Equals is false when Data is null or boxed as a type other than
			// CommandID, so only an exact match locks readability.
			if (Equals(dataItem.Data, CommandID.CONFIRM_PARAMETERS_POSTWARMUP))
			{
				this.comboEditReadabilityNew.Properties.ReadOnly = true;
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// Resets both columns to the given settings but leaves the warning label as it was.
		/// </summary>
		public void LoadSettings(WeighingSettings settings)
		{
			this.data = new WeighingSettings(settings);
			InitializeSelections();
		}

		private void InitializeItems()
		{
			// The same item objects go into the Old and New lists, so a New selection and an Old
			// selection share an instance whenever they hold the same value, and
			// ValidateWeighingSettings can compare them with Equals.
			var items = EnumExtensions.GetComboBoxItemsForEnum(typeof(WeighingMode));
			// AddRange appends, so a second call would duplicate every entry, and
			// GetSelectedComboBoxItem would then return the first copy.
			comboEditWeighModeOld.Properties.Items.AddRange(items);
			comboEditWeighModeNew.Properties.Items.AddRange(items);

			items = EnumExtensions.GetComboBoxItemsForEnum(typeof(WeighingEnvironment));
			comboEditEnvironmentOld.Properties.Items.AddRange(items);
			comboEditEnvironmentNew.Properties.Items.AddRange(items);

			items = EnumExtensions.GetComboBoxItemsForEnum(typeof(ValueRelease));
			comboEditValReleaseOld.Properties.Items.AddRange(items);
			comboEditValReleaseNew.Properties.Items.AddRange(items);

			items = EnumExtensions.GetComboBoxItemsForEnum(typeof(AutoZero));
			comboEditAutoZeroOld.Properties.Items.AddRange(items);
			comboEditAutoZeroNew.Properties.Items.AddRange(items);

			items = EnumExtensions.GetComboBoxItemsForEnum(typeof(Readability));
			comboEditReadabilityOld.Properties.Items.AddRange(items);
			comboEditReadabilityNew.Properties.Items.AddRange(items);
		}

		/// <summary>
		/// Old and New start on the same item, so nothing differs until New is changed.
		/// </summary>
		private void InitializeSelections()
		{
			// The item is found in the Old list but also set on New, which works because both
			// lists hold the same instances.
			var comboBoxItem = GetSelectedComboBoxItem(comboEditWeighModeOld, data.WeighingMode);
			comboEditWeighModeOld.SelectedItem = comboBoxItem;
			comboEditWeighModeNew.SelectedItem = comboBoxItem;

			comboBoxItem = GetSelectedComboBoxItem(comboEditEnvironmentOld, data.WeighingEnvironment);
			comboEditEnvironmentOld.SelectedItem = comboBoxItem;
			comboEditEnvironmentNew.SelectedItem = comboBoxItem;

			comboBoxItem = GetSelectedComboBoxItem(comboEditValReleaseOld, data.ValueRelease);
			comboEditValReleaseOld.SelectedItem = comboBoxItem;
			comboEditValReleaseNew.SelectedItem = comboBoxItem;

			comboBoxItem = GetSelectedComboBoxItem(comboEditAutoZeroOld, data.AutoZero);
			comboEditAutoZeroOld.SelectedItem = comboBoxItem;
			comboEditAutoZeroNew.SelectedItem = comboBoxItem;

			comboBoxItem = GetSelectedComboBoxItem(comboEditReadabilityOld, data.Readability);
			comboEditReadabilityOld.SelectedItem = comboBoxItem;
			comboEditReadabilityNew.SelectedItem = comboBoxItem;
		}

		/// <summary>
		/// Each lookup runs on the New combo. An in-service value that matches no item gives null,
		/// and the combo then shows its NullText, "Unknown".
		/// </summary>
		private void InitializeServiceWeighingSettingsSelections(WeighingSettings inServiceWeighingSettings)
		{
			var comboBoxItem = GetSelectedComboBoxItem(comboEditWeighModeNew, inServiceWeighingSettings.WeighingMode);
			comboEditWeighModeNew.SelectedItem = comboBoxItem;

			comboBoxItem = GetSelectedComboBoxItem(comboEditEnvironmentNew, inServiceWeighingSettings.WeighingEnvironment);
			comboEditEnvironmentNew.SelectedItem = comboBoxItem;

			comboBoxItem = GetSelectedComboBoxItem(comboEditValReleaseNew, inServiceWeighingSettings.ValueRelease);
			comboEditValReleaseNew.SelectedItem = comboBoxItem;

			comboBoxItem = GetSelectedComboBoxItem(comboEditAutoZeroNew, inServiceWeighingSettings.AutoZero);
			comboEditAutoZeroNew.SelectedItem = comboBoxItem;

			comboBoxItem = GetSelectedComboBoxItem(comboEditReadabilityNew, inServiceWeighingSettings.Readability);
			comboEditReadabilityNew.SelectedItem = comboBoxItem;
		}

		#endregion

		#region private methods
		/// <summary>
		/// Only the New combos are wired to this handler, and it uses the control name to pick the
		/// field. Renaming a New combo in the designer silently stops its changes from reaching
		/// data.
		/// </summary>
		private void Combobox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The cast holds because only ComboBoxEdit controls are wired to this handler.
			var combo = (ComboBoxEdit)sender;
			switch (combo.Name)
			{
				case "comboEditWeighModeNew":
					// DisplayValue holds the enum value itself, not its caption, so the cast
					// works.
					data.WeighingMode = (WeighingMode)((ComboBoxItem)combo.SelectedItem).DisplayValue;
					break;
				case "comboEditEnvironmentNew":
					data.WeighingEnvironment = (WeighingEnvironment)((ComboBoxItem)combo.SelectedItem).DisplayValue;
					break;
				case "comboEditValReleaseNew":
					data.ValueRelease = (ValueRelease)((ComboBoxItem)combo.SelectedItem).DisplayValue;
					break;
				case "comboEditAutoZeroNew":
					data.AutoZero = (AutoZero)((ComboBoxItem)combo.SelectedItem).DisplayValue;
					break;
				case "comboEditReadabilityNew":
					data.Readability = (Readability)((ComboBoxItem)combo.SelectedItem).DisplayValue;
					break;
			}
		}

		/// <summary>
		/// Returns the first item whose DisplayValue equals the boxed enum value, or null when none
		/// matches. Boxed enums are equal only when both the type and the value match.
		/// </summary>
		private ComboBoxItem GetSelectedComboBoxItem(ComboBoxEdit comboBoxEdit, object value)
		{
			// Stays null when the list is empty or nothing matches, for example before
			// InitializeItems has run.
			ComboBoxItem item = null;

			// Linear scan in list order; the first match wins.
			foreach (ComboBoxItem comboItem in comboBoxEdit.Properties.Items)
			{
				// Only the enum the items were built from can match here.
				if (comboItem.DisplayValue.Equals(value))
				{
					item = comboItem;
					break;
				}
			}

			return item;
		}

		/// <summary>
		/// Reachable only through the second constructor, because the first hides this button.
		/// </summary>
		private void buttonLoadSettings_Click(object sender, EventArgs e)
		{
			// Sends data, which holds the New column as edited.
			LarsApplication.Instance.Activity.Execute(DevicePackageFunction.LOAD_CALIBRATION_WEIGHING_SETTINGS, data);
		}
		#endregion

		#region validation
		/// <summary>
		/// Returns the warning text. An empty string means all five New selections match the Old
		/// ones. Every combo needs a selected item here, because SelectedItem is dereferenced
		/// directly.
		/// </summary>
		public string ValidateWeighingSettings()
		{
			// Short-circuit OR: the first pair whose items differ sets the warning. Example: if
			// New weighing mode is moved to another entry, the first test is already true and the
			// remaining four are skipped.
			if (!comboEditWeighModeNew.SelectedItem.Equals(comboEditWeighModeOld.SelectedItem) ||
				!comboEditEnvironmentNew.SelectedItem.Equals(comboEditEnvironmentOld.SelectedItem) ||
				!comboEditValReleaseNew.SelectedItem.Equals(comboEditValReleaseOld.SelectedItem) ||
				!comboEditAutoZeroNew.SelectedItem.Equals(comboEditAutoZeroOld.SelectedItem) ||
				!comboEditReadabilityNew.SelectedItem.Equals(comboEditReadabilityOld.SelectedItem))
			{
				// The warning text is looked up by caption key, so what it says depends on the
				// active language.
				this.lblWeighingSettingsChangedWarning.Text = Language.LanguageHelper.GetCaption("CalibrationWeighingSettingsChanged");
			}
			else
			{
				this.lblWeighingSettingsChangedWarning.Text = string.Empty;
			}

			// The constructor discards this value; other callers can test it for an empty string
			// to learn whether anything changed.
			return this.lblWeighingSettingsChangedWarning.Text;
		}
		#endregion

		#region component stuff
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so in this class only the null check
			// runs here.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// Runs whether or not disposing is true; on the base control this also disposes the
			// child controls added in InitializeComponent.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblNewData_WeighSettings = new DevExpress.XtraEditors.LabelControl();
            this.lblOldData_WeighSettings = new DevExpress.XtraEditors.LabelControl();
            this.comboEditReadabilityNew = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboEditAutoZeroNew = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboEditValReleaseNew = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboEditEnvironmentNew = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboEditWeighModeNew = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboEditReadabilityOld = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblReadability = new DevExpress.XtraEditors.LabelControl();
            this.comboEditAutoZeroOld = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblAutoZero = new DevExpress.XtraEditors.LabelControl();
            this.comboEditValReleaseOld = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblValueRelease = new DevExpress.XtraEditors.LabelControl();
            this.comboEditEnvironmentOld = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblEnvironment = new DevExpress.XtraEditors.LabelControl();
            this.comboEditWeighModeOld = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblWeighMode = new DevExpress.XtraEditors.LabelControl();
            this.lblWeighingSettingsChangedWarning = new DevExpress.XtraEditors.LabelControl();
            this.buttonLoadSettings = new DevExpress.XtraEditors.SimpleButton();
            this.comboEditReadabilityNew.Properties.BeginInit();
            this.comboEditAutoZeroNew.Properties.BeginInit();
            this.comboEditValReleaseNew.Properties.BeginInit();
            this.comboEditEnvironmentNew.Properties.BeginInit();
            this.comboEditWeighModeNew.Properties.BeginInit();
            this.comboEditReadabilityOld.Properties.BeginInit();
            this.comboEditAutoZeroOld.Properties.BeginInit();
            this.comboEditValReleaseOld.Properties.BeginInit();
            this.comboEditEnvironmentOld.Properties.BeginInit();
            this.comboEditWeighModeOld.Properties.BeginInit();
            this.SuspendLayout();
            // 
            // lblNewData_WeighSettings
            // 
            this.lblNewData_WeighSettings.Location = new System.Drawing.Point(519, 12);
            this.lblNewData_WeighSettings.Name = "lblNewData_WeighSettings";
            this.lblNewData_WeighSettings.Size = new System.Drawing.Size(47, 13);
            this.lblNewData_WeighSettings.TabIndex = 11;
            this.lblNewData_WeighSettings.Text = "New Data";
            // 
            // lblOldData_WeighSettings
            // 
            this.lblOldData_WeighSettings.Location = new System.Drawing.Point(260, 12);
            this.lblOldData_WeighSettings.Name = "lblOldData_WeighSettings";
            this.lblOldData_WeighSettings.Size = new System.Drawing.Size(42, 13);
            this.lblOldData_WeighSettings.TabIndex = 5;
            this.lblOldData_WeighSettings.Text = "Old Data";
            // 
            // comboEditReadabilityNew
            // 
            this.comboEditReadabilityNew.EditValue = "";
            this.comboEditReadabilityNew.Location = new System.Drawing.Point(445, 141);
            this.comboEditReadabilityNew.Name = "comboEditReadabilityNew";
            this.comboEditReadabilityNew.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboEditReadabilityNew.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboEditReadabilityNew.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditReadabilityNew.Properties.NullText = "Unknown";
            this.comboEditReadabilityNew.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditReadabilityNew.Size = new System.Drawing.Size(195, 20);
            this.comboEditReadabilityNew.TabIndex = 16;
            this.comboEditReadabilityNew.SelectedIndexChanged += new System.EventHandler(this.Combobox_SelectedIndexChanged);
            // 
            // comboEditAutoZeroNew
            // 
            this.comboEditAutoZeroNew.EditValue = "";
            this.comboEditAutoZeroNew.Location = new System.Drawing.Point(445, 115);
            this.comboEditAutoZeroNew.Name = "comboEditAutoZeroNew";
            this.comboEditAutoZeroNew.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboEditAutoZeroNew.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboEditAutoZeroNew.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditAutoZeroNew.Properties.NullText = "Unknown";
            this.comboEditAutoZeroNew.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditAutoZeroNew.Size = new System.Drawing.Size(195, 20);
            this.comboEditAutoZeroNew.TabIndex = 15;
            this.comboEditAutoZeroNew.SelectedIndexChanged += new System.EventHandler(this.Combobox_SelectedIndexChanged);
            // 
            // comboEditValReleaseNew
            // 
            this.comboEditValReleaseNew.EditValue = "";
            this.comboEditValReleaseNew.Location = new System.Drawing.Point(445, 89);
            this.comboEditValReleaseNew.Name = "comboEditValReleaseNew";
            this.comboEditValReleaseNew.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboEditValReleaseNew.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboEditValReleaseNew.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditValReleaseNew.Properties.NullText = "Unknown";
            this.comboEditValReleaseNew.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditValReleaseNew.Size = new System.Drawing.Size(195, 20);
            this.comboEditValReleaseNew.TabIndex = 14;
            this.comboEditValReleaseNew.SelectedIndexChanged += new System.EventHandler(this.Combobox_SelectedIndexChanged);
            // 
            // comboEditEnvironmentNew
            // 
            this.comboEditEnvironmentNew.EditValue = "";
            this.comboEditEnvironmentNew.Location = new System.Drawing.Point(445, 63);
            this.comboEditEnvironmentNew.Name = "comboEditEnvironmentNew";
            this.comboEditEnvironmentNew.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboEditEnvironmentNew.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboEditEnvironmentNew.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditEnvironmentNew.Properties.NullText = "Unknown";
            this.comboEditEnvironmentNew.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditEnvironmentNew.Size = new System.Drawing.Size(195, 20);
            this.comboEditEnvironmentNew.TabIndex = 13;
            this.comboEditEnvironmentNew.SelectedIndexChanged += new System.EventHandler(this.Combobox_SelectedIndexChanged);
            // 
            // comboEditWeighModeNew
            // 
            this.comboEditWeighModeNew.EditValue = "";
            this.comboEditWeighModeNew.Location = new System.Drawing.Point(445, 37);
            this.comboEditWeighModeNew.Name = "comboEditWeighModeNew";
            this.comboEditWeighModeNew.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboEditWeighModeNew.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboEditWeighModeNew.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditWeighModeNew.Properties.NullText = "Unknown";
            this.comboEditWeighModeNew.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditWeighModeNew.Size = new System.Drawing.Size(195, 20);
            this.comboEditWeighModeNew.TabIndex = 12;
            this.comboEditWeighModeNew.SelectedIndexChanged += new System.EventHandler(this.Combobox_SelectedIndexChanged);
            // 
            // comboEditReadabilityOld
            // 
            this.comboEditReadabilityOld.EditValue = "";
            this.comboEditReadabilityOld.Location = new System.Drawing.Point(184, 141);
            this.comboEditReadabilityOld.Name = "comboEditReadabilityOld";
            this.comboEditReadabilityOld.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboEditReadabilityOld.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboEditReadabilityOld.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditReadabilityOld.Properties.NullText = "Unknown";
            this.comboEditReadabilityOld.Properties.ReadOnly = true;
            this.comboEditReadabilityOld.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditReadabilityOld.Size = new System.Drawing.Size(195, 20);
            this.comboEditReadabilityOld.TabIndex = 10;
            // 
            // lblReadability
            // 
            this.lblReadability.Location = new System.Drawing.Point(22, 144);
            this.lblReadability.Name = "lblReadability";
            this.lblReadability.Size = new System.Drawing.Size(53, 13);
            this.lblReadability.TabIndex = 4;
            this.lblReadability.Text = "Readability";
            // 
            // comboEditAutoZeroOld
            // 
            this.comboEditAutoZeroOld.EditValue = "";
            this.comboEditAutoZeroOld.Location = new System.Drawing.Point(184, 115);
            this.comboEditAutoZeroOld.Name = "comboEditAutoZeroOld";
            this.comboEditAutoZeroOld.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboEditAutoZeroOld.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboEditAutoZeroOld.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditAutoZeroOld.Properties.NullText = "Unknown";
            this.comboEditAutoZeroOld.Properties.ReadOnly = true;
            this.comboEditAutoZeroOld.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditAutoZeroOld.Size = new System.Drawing.Size(195, 20);
            this.comboEditAutoZeroOld.TabIndex = 9;
            // 
            // lblAutoZero
            // 
            this.lblAutoZero.Location = new System.Drawing.Point(22, 118);
            this.lblAutoZero.Name = "lblAutoZero";
            this.lblAutoZero.Size = new System.Drawing.Size(48, 13);
            this.lblAutoZero.TabIndex = 3;
            this.lblAutoZero.Text = "Auto Zero";
            // 
            // comboEditValReleaseOld
            // 
            this.comboEditValReleaseOld.EditValue = "";
            this.comboEditValReleaseOld.Location = new System.Drawing.Point(184, 89);
            this.comboEditValReleaseOld.Name = "comboEditValReleaseOld";
            this.comboEditValReleaseOld.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboEditValReleaseOld.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboEditValReleaseOld.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditValReleaseOld.Properties.NullText = "Unknown";
            this.comboEditValReleaseOld.Properties.ReadOnly = true;
            this.comboEditValReleaseOld.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditValReleaseOld.Size = new System.Drawing.Size(195, 20);
            this.comboEditValReleaseOld.TabIndex = 8;
            // 
            // lblValueRelease
            // 
            this.lblValueRelease.Location = new System.Drawing.Point(22, 92);
            this.lblValueRelease.Name = "lblValueRelease";
            this.lblValueRelease.Size = new System.Drawing.Size(67, 13);
            this.lblValueRelease.TabIndex = 2;
            this.lblValueRelease.Text = "Value Release";
            // 
            // comboEditEnvironmentOld
            // 
            this.comboEditEnvironmentOld.EditValue = "";
            this.comboEditEnvironmentOld.Location = new System.Drawing.Point(184, 63);
            this.comboEditEnvironmentOld.Name = "comboEditEnvironmentOld";
            this.comboEditEnvironmentOld.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboEditEnvironmentOld.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboEditEnvironmentOld.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditEnvironmentOld.Properties.NullText = "Unknown";
            this.comboEditEnvironmentOld.Properties.ReadOnly = true;
            this.comboEditEnvironmentOld.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditEnvironmentOld.Size = new System.Drawing.Size(195, 20);
            this.comboEditEnvironmentOld.TabIndex = 7;
            // 
            // lblEnvironment
            // 
            this.lblEnvironment.Location = new System.Drawing.Point(22, 66);
            this.lblEnvironment.Name = "lblEnvironment";
            this.lblEnvironment.Size = new System.Drawing.Size(60, 13);
            this.lblEnvironment.TabIndex = 1;
            this.lblEnvironment.Text = "Environment";
            // 
            // comboEditWeighModeOld
            // 
            this.comboEditWeighModeOld.EditValue = "";
            this.comboEditWeighModeOld.Location = new System.Drawing.Point(184, 37);
            this.comboEditWeighModeOld.Name = "comboEditWeighModeOld";
            this.comboEditWeighModeOld.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboEditWeighModeOld.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboEditWeighModeOld.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.comboEditWeighModeOld.Properties.NullText = "Unknown";
            this.comboEditWeighModeOld.Properties.ReadOnly = true;
            this.comboEditWeighModeOld.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboEditWeighModeOld.Size = new System.Drawing.Size(195, 20);
            this.comboEditWeighModeOld.TabIndex = 6;
            // 
            // lblWeighMode
            // 
            this.lblWeighMode.Location = new System.Drawing.Point(22, 40);
            this.lblWeighMode.Name = "lblWeighMode";
            this.lblWeighMode.Size = new System.Drawing.Size(73, 13);
            this.lblWeighMode.TabIndex = 0;
            this.lblWeighMode.Text = "Weighing Mode";
            // 
            // lblWeighingSettingsChangedWarning
            // 
            this.lblWeighingSettingsChangedWarning.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblWeighingSettingsChangedWarning.Appearance.Options.UseForeColor = true;
            this.lblWeighingSettingsChangedWarning.Location = new System.Drawing.Point(243, 191);
            this.lblWeighingSettingsChangedWarning.Name = "lblWeighingSettingsChangedWarning";
            this.lblWeighingSettingsChangedWarning.Size = new System.Drawing.Size(0, 13);
            this.lblWeighingSettingsChangedWarning.TabIndex = 17;
            // 
            // buttonLoadSettings
            // 
            this.buttonLoadSettings.Location = new System.Drawing.Point(538, 182);
            this.buttonLoadSettings.Name = "buttonLoadSettings";
            this.buttonLoadSettings.Size = new System.Drawing.Size(102, 23);
            this.buttonLoadSettings.TabIndex = 17;
            this.buttonLoadSettings.Text = "Load";
            this.buttonLoadSettings.Click += new System.EventHandler(this.buttonLoadSettings_Click);
            // 
            // CalibrationEditWeighingSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(770, 290);
            this.Controls.Add(this.lblWeighingSettingsChangedWarning);
            this.Controls.Add(this.buttonLoadSettings);
            this.Controls.Add(this.lblNewData_WeighSettings);
            this.Controls.Add(this.lblOldData_WeighSettings);
            this.Controls.Add(this.comboEditReadabilityNew);
            this.Controls.Add(this.comboEditAutoZeroNew);
            this.Controls.Add(this.comboEditValReleaseNew);
            this.Controls.Add(this.comboEditEnvironmentNew);
            this.Controls.Add(this.comboEditWeighModeNew);
            this.Controls.Add(this.comboEditReadabilityOld);
            this.Controls.Add(this.lblReadability);
            this.Controls.Add(this.comboEditAutoZeroOld);
            this.Controls.Add(this.lblAutoZero);
            this.Controls.Add(this.comboEditValReleaseOld);
            this.Controls.Add(this.lblValueRelease);
            this.Controls.Add(this.comboEditEnvironmentOld);
            this.Controls.Add(this.lblEnvironment);
            this.Controls.Add(this.comboEditWeighModeOld);
            this.Controls.Add(this.lblWeighMode);
            this.Name = "CalibrationEditWeighingSettings";
            this.Size = new System.Drawing.Size(780, 290);
            this.comboEditReadabilityNew.Properties.EndInit();
            this.comboEditAutoZeroNew.Properties.EndInit();
            this.comboEditValReleaseNew.Properties.EndInit();
            this.comboEditEnvironmentNew.Properties.EndInit();
            this.comboEditWeighModeNew.Properties.EndInit();
            this.comboEditReadabilityOld.Properties.EndInit();
            this.comboEditAutoZeroOld.Properties.EndInit();
            this.comboEditValReleaseOld.Properties.EndInit();
            this.comboEditEnvironmentOld.Properties.EndInit();
            this.comboEditWeighModeOld.Properties.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
		#endregion
	}
}
