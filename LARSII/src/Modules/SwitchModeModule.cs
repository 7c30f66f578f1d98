namespace LARSII.Modules
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;
	using LARSII.Wizard;
	using PRIRONOR.DevicePackage.Devices;
	using PRIRONOR.DevicePackage.Kernel;
	using PRIRONOR.Lars.Core;

	/// <summary>
	/// Wizard step that switches the connected device between user and service mode (the
	/// SwitchMode activity of the device package) and then goes on to GetDataModule, which reads
	/// the device again. A failed switch finishes the wizard.
	/// </summary>
	public class SwitchModeModule : WizardPanelWithNavigation
	{
		private readonly LarsServiceId service;
		private Activity activity;

		private LabelControl messageToUser;
		private ProgressBar progressBar1;

		/// <summary>
		/// toggle true: into the other mode; false: into the mode the device is in now, which
		/// restarts it there. appendReport tells whether the data read after the switch is
		/// appended to the report kept so far; the report itself is handled by the caller.
		/// </summary>
		public SwitchModeModule(WizardController context, bool toggle, bool appendReport)
			: this(context, toggle ? LarsServiceId.SwitchToOtherMode
				: DeviceManager.Instance.ServiceModeStatus ? LarsServiceId.SwitchToServiceMode : LarsServiceId.SwitchToUserMode)
		{
		}

		/// <summary>
		/// Switches into the given mode, LarsServiceId.UserMode or LarsServiceId.ServiceMode.
		/// </summary>
		public SwitchModeModule(WizardController context, LarsServiceId mode)
			: base(context)
		{
			this.service = mode;
			this.InitializeComponent();
			this.MyName = "SwitchModeModule";
			this.NextPanelName = "GetDataModule";
		}

		private void SwitchModeModule_Load(object sender, EventArgs e)
		{
			this.Context.SetFormTitle(LanguageHelper.GetCaption("homeSwitchMode"));
			this.messageToUser.Text = LanguageHelper.GetCaption("IDS_ST_WAIT");
			this.progressBar1.Style = ProgressBarStyle.Marquee;
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(this.OnServiceNotification);
			this.activity = LarsApplication.Instance.StartService(this, this.service);
			this.activity.Execute();
		}

		private bool OnServiceNotification(object sender, UpdatedEventArgs e)
		{
			switch (e.Result.State)
			{
				case ActivityEventState.Busy:
					this.messageToUser.Text = LanguageHelper.GetCaption("IDS_WAITFORRESTART");
					break;
				case ActivityEventState.Query:
					// The device did not confirm the command; the technician sees the device
					// and tells whether it is in the wanted mode now.
					e.Result.UserData = XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_SWITCHMODEQUERY"),
						LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
					break;
				case ActivityEventState.Done:
					this.EndService();
					if (e.Result.Success)
					{
						this.Controller.MoveNext();
					}
					else
					{
						XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("msgErrorNotExecute"), LanguageHelper.LarsII);
						this.Controller.MoveFinish();
					}
					break;
				case ActivityEventState.Error:
					this.EndService();
					XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDP_ERRORTIMEOUT"), LanguageHelper.LarsII);
					this.Controller.MoveFinish();
					break;
			}
			return true;
		}

		private void EndService()
		{
			LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
			LarsApplication.Instance.EndCurrentService();
			this.progressBar1.Style = ProgressBarStyle.Blocks;
		}

		/// <summary>
		/// Leaving the step, also by closing the dialog, stops a switch still running.
		/// </summary>
		public override void OnPanelKillActive()
		{
			LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
			if (LarsApplication.Instance.Activity == this.activity)
			{
				LarsApplication.Instance.EndCurrentService();
			}
			base.OnPanelKillActive();
		}

		private void InitializeComponent()
		{
			this.messageToUser = new LabelControl();
			this.progressBar1 = new ProgressBar();
			this.SuspendLayout();
			// 
			// messageToUser
			// 
			this.messageToUser.Location = new Point(64, 12);
			this.messageToUser.Name = "messageToUser";
			this.messageToUser.Size = new Size(260, 13);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new Point(61, 56);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(262, 23);
			// 
			// SwitchModeModule
			// 
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.messageToUser);
			this.Name = "SwitchModeModule";
			this.Size = new Size(384, 140);
			this.Load += new EventHandler(this.SwitchModeModule_Load);
			this.ResumeLayout(false);
		}
	}
}
