namespace LARSII.Modules
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using LARSII.Language;
	using PRIRONOR.DevicePackage.Kernel;
	using PRIRONOR.Lars.Core.DSMTools;

	/// <summary>
	/// Asks for a device type name, offering the models that have tolerance data (the DSM model
	/// list). For a virtual device (no device connected) the type must be one of that list, since
	/// tests need its tolerances; for a connected device that reports no type any name may be typed
	/// in. OK only with a name; DeviceType holds it.
	/// </summary>
	public class EnterDeviceTypeForm : XtraForm
	{
		private readonly bool virtualDevice;

		private LabelControl labelDeviceType;
		private ComboBoxEdit comboDeviceType;
		private SimpleButton buttonOK;
		private SimpleButton buttonCancel;

		public EnterDeviceTypeForm(bool virtualDevice)
		{
			this.virtualDevice = virtualDevice;
			this.InitializeComponent();
			this.comboDeviceType.Properties.TextEditStyle = virtualDevice ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard;
		}

		public string DeviceType
		{
			get { return this.comboDeviceType.Text.Trim(); }
		}

		private void EnterDeviceTypeForm_Load(object sender, EventArgs e)
		{
			try
			{
				this.comboDeviceType.Properties.Items.AddRange(DsmService.Instance.ArmClient.GetModelListByGodot());
			}
			catch (Exception ex)
			{
				// Without the list a type can still be typed in for a connected device.
				ErrorLogger.Instance.LogError("EnterDeviceTypeForm: " + ex.Message);
				if (this.virtualDevice)
				{
					XtraMessageBox.Show(this, ex.Message, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			this.UpdateButtons(sender, e);
		}

		private void UpdateButtons(object sender, EventArgs e)
		{
			this.buttonOK.Enabled = this.DeviceType.Length > 0;
		}

		private void InitializeComponent()
		{
			this.labelDeviceType = new LabelControl();
			this.comboDeviceType = new ComboBoxEdit();
			this.buttonOK = new SimpleButton();
			this.buttonCancel = new SimpleButton();
			this.SuspendLayout();
			// 
			// labelDeviceType
			// 
			this.labelDeviceType.Location = new Point(12, 15);
			this.labelDeviceType.Name = "labelDeviceType";
			this.labelDeviceType.Text = LanguageHelper.GetCaption("statusBalanceType");
			// 
			// comboDeviceType
			// 
			this.comboDeviceType.Location = new Point(12, 36);
			this.comboDeviceType.Name = "comboDeviceType";
			this.comboDeviceType.Size = new Size(300, 20);
			this.comboDeviceType.Properties.DropDownRows = 15;
			this.comboDeviceType.TextChanged += new EventHandler(this.UpdateButtons);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(156, 72);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 24);
			this.buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(237, 72);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 24);
			this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
			// 
			// EnterDeviceTypeForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(324, 108);
			this.Controls.Add(this.labelDeviceType);
			this.Controls.Add(this.comboDeviceType);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EnterDeviceTypeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = LanguageHelper.LarsII;
			this.Load += new EventHandler(this.EnterDeviceTypeForm_Load);
			this.ResumeLayout(false);
		}
	}
}
