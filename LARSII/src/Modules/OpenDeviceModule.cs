namespace LARSII.Modules
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;
	using LARSII.Properties;
	using LARSII.Wizard;
	using PRIRONOR.DevicePackage.Devices;
	using PRIRONOR.DevicePackage.Devices.Lotus;
	using PRIRONOR.DevicePackage.Kernel;
	using PRIRONOR.DevicePackage.Task;
	using PRIRONOR.Lars.Core;

	/// <summary>
	/// Wizard step after IdentifyDeviceModule: opens the identified device (the OpenDevice
	/// activity): reads its type, has its EAROM cleared where the technician agrees, unlocks its
	/// service commands and reads its mode. Then on to SwitchModeModule where the mode must change
	/// (Settings.ConnectServiceMode), else to GetDataModule; an aborted opening ends the wizard.
	/// </summary>
	public class OpenDeviceModule : WizardPanelWithNavigation
	{
		private Activity activity;
		private LabelControl messageToUser;
		private ProgressBar progressBar1;

		public OpenDeviceModule(WizardController context)
			: base(context)
		{
			this.InitializeComponent();
			this.MyName = "OpenDeviceModule";
			this.NextPanelName = "GetDataModule";
		}

		private void OpenDeviceModule_Load(object sender, EventArgs e)
		{
			this.messageToUser.Text = LanguageHelper.GetCaption("IDS_UI_CONNECTINGTODEVICE");
			this.progressBar1.Style = ProgressBarStyle.Marquee;
			// OpenDevice opens the SICS balances of the Lotus and Tigris bases; the others are in the
			// mode identification left them in and go on to read their data.
			Platforms basePlatform = DeviceManager.Instance.CurrentDevice.BasePlatform;
			if (basePlatform != Platforms.Lotus && basePlatform != Platforms.Tigris)
			{
				this.Controller.MoveNext();
				return;
			}
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(this.OnServiceNotification);
			this.activity = LarsApplication.Instance.StartService(this, LarsServiceId.OpenDevice);
			this.activity.Execute(Settings.Default.ConnectServiceMode);
		}

		private bool OnServiceNotification(object sender, UpdatedEventArgs e)
		{
			OpenDeviceResult result = e.Result.Data as OpenDeviceResult;
			// The device's tech version and type name come as text while it is read.
			string text = e.Result.UserData as string;
			if (text != null)
			{
				this.messageToUser.Text = text.Trim('"');
			}
			if (result == null)
			{
				return true;
			}

			LotusCheckEaromResult earom = result.Data as LotusCheckEaromResult;
			if (earom != null && (earom.State == ClearEaromStates.EaromClearStatus_WaitForUserConfirmCellData
				|| earom.State == ClearEaromStates.EaromClearStatus_WaitForUserConfirmBridge
				|| earom.State == ClearEaromStates.EaromClearStatus_WaitForUserConfirmTerminal))
			{
				int part = earom.State == ClearEaromStates.EaromClearStatus_WaitForUserConfirmCellData ? 1
					: earom.State == ClearEaromStates.EaromClearStatus_WaitForUserConfirmBridge ? 2 : 3;
				result.UserResponse = this.Ask(LanguageHelper.UseItemInCaption("IDS_EAROMCLEARCONFIRM", part));
			}

			switch (result.State)
			{
				case OpenDeviceState.WaitForUserReplyToContinueWithUserMode:
					// An approved scale does not open its service commands.
					result.UserResponse = this.Ask(LanguageHelper.GetCaption("IDS_APPROVEDSCALEUSERMODE"));
					break;
				case OpenDeviceState.CheckServiceMode:
					// UserData 1 has the mode switched to the one the settings ask for.
					if (result.InServiceMode && !Settings.Default.ConnectServiceMode)
					{
						e.Result.UserData = this.Ask(LanguageHelper.GetCaption("IDP_LEAVESERVICEMODE")) ? 1 : 0;
					}
					else if (!result.InServiceMode && Settings.Default.ConnectServiceMode)
					{
						e.Result.UserData = 1;
					}
					break;
				case OpenDeviceState.Finished:
					this.EndService();
					if (result.Abort)
					{
						this.Controller.MoveFinish();
					}
					else
					{
						this.NextTargetName = result.PerformSwitchMode ? "SwitchModeModule" : "GetDataModule";
						this.Controller.MoveNext();
					}
					break;
			}
			return true;
		}

		private bool Ask(string question)
		{
			return XtraMessageBox.Show(this.ParentForm, question, LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		private void EndService()
		{
			LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
			if (this.activity != null && LarsApplication.Instance.Activity == this.activity)
			{
				LarsApplication.Instance.EndCurrentService();
			}
			this.activity = null;
			this.progressBar1.Style = ProgressBarStyle.Blocks;
		}

		/// <summary>
		/// Leaving the step, also by closing the dialog, stops the opening.
		/// </summary>
		public override void OnPanelKillActive()
		{
			this.EndService();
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
			// OpenDeviceModule
			// 
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.messageToUser);
			this.Name = "OpenDeviceModule";
			this.Size = new Size(384, 140);
			this.Load += new EventHandler(this.OpenDeviceModule_Load);
			this.ResumeLayout(false);
		}
	}
}
