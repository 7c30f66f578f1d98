/*
 * The constructor reads the ProtectServiceMenu item from the device's data block and shows the
 * state and the button caption from it. Apply subscribes to ServiceNotify and starts the service.
 * On Done or Error, OnServiceNotification ends the service through EndService and sets
 * DialogResult, which closes the modal dialog. FormClosing also calls EndService, so closing
 * mid-run unsubscribes and stops the activity.
 */
namespace LARSII.Modules
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;
	using PRIRONOR.DevicePackage.Devices;
	using PRIRONOR.DevicePackage.Kernel;
	using PRIRONOR.Lars.Core;

	/// <summary>
	/// Dialog that switches the protection of the device's service menu: it shows the current
	/// state and writes the other one through the ProtectServiceMenu service. It closes with OK
	/// once the device has taken the new state, which Protected then holds.
	/// </summary>
	public class ProtectMenuModule : XtraForm
	{
		private LabelControl labelState;
		private SimpleButton buttonApply;
		private SimpleButton buttonCancel;
		private Activity activity;

		public ProtectMenuModule()
		{
			this.InitializeComponent();
			DataItem protect = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ProtectServiceMenu);
			// A status other than Ok counts as unprotected, and Data is then not read.
			this.Protected = protect.Status == DataItemState.Ok && (bool)protect.Data;
			// The service always writes the opposite of the stored state.
			this.labelState.Text = LanguageHelper.UseItemInCaption("protectMenuState", this.Protected ? 1 : 2);
			this.buttonApply.Text = LanguageHelper.GetCaption("homeProtectMode", this.Protected ? 1 : 0);
		}

		/// <summary>
		/// Whether the service menu is protected.
		/// </summary>
		public bool Protected { get; private set; }

		private void ButtonApply_Click(object sender, EventArgs e)
		{
			// The button stays disabled, so a second click cannot start a second service while the
			// dialog is open.
			this.buttonApply.Enabled = false;
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(this.OnServiceNotification);
			this.activity = LarsApplication.Instance.StartService(this, LarsServiceId.ProtectServiceMenu);
			this.activity.Execute();
		}

		private bool OnServiceNotification(object sender, UpdatedEventArgs e)
		{
			if (e.Result.State == ActivityEventState.Done)
			{
				this.EndService();
				// Protected is taken from the value the device reports back, not toggled locally.
				this.Protected = (bool)((DataResult)e.Result.Data).DataItem.Data;
				this.DialogResult = DialogResult.OK;
			}
			else if (e.Result.State == ActivityEventState.Error)
			{
				this.EndService();
				XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgErrorNotExecute"), LanguageHelper.LarsII);
				this.DialogResult = DialogResult.Cancel;
			}
			return true;
		}

		private void EndService()
		{
			LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
			// The current service is ended only while it is still this dialog's activity, so a
			// service started elsewhere keeps running.
			if (this.activity != null && LarsApplication.Instance.Activity == this.activity)
			{
				LarsApplication.Instance.EndCurrentService();
			}
			this.activity = null;
		}

		private void ProtectMenuModule_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.EndService();
		}

		private void InitializeComponent()
		{
			this.labelState = new LabelControl();
			this.buttonApply = new SimpleButton();
			this.buttonCancel = new SimpleButton();
			this.SuspendLayout();
			// 
			// labelState
			// 
			this.labelState.Location = new Point(12, 16);
			this.labelState.Name = "labelState";
			// 
			// buttonApply
			// 
			this.buttonApply.Image = global::LARSII.Properties.Resources.Protect_16x16;
			this.buttonApply.Location = new Point(12, 48);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new Size(180, 28);
			this.buttonApply.Click += new EventHandler(this.ButtonApply_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(200, 48);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(90, 28);
			this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
			// 
			// ProtectMenuModule
			// 
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(302, 90);
			this.Controls.Add(this.labelState);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProtectMenuModule";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = LanguageHelper.GetCaption("homeProtectMode");
			this.FormClosing += new FormClosingEventHandler(this.ProtectMenuModule_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
