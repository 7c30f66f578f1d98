namespace LARSII
{
	using LARSII.Language;
	using LARSII.Modules;
	using LARSII.Properties;
	using LARSII.Wizard;
	using PRIRONOR.Lars.Core;

	/// <summary>
	/// The Connect wizard: finds the devices on the network (Ethernet only), identifies the
	/// connected device, which DeviceManager then holds as CurrentDevice, opens it, switches it to
	/// the mode the settings ask for where needed and reads its data. The dialog closes when the
	/// wizard is done.
	/// </summary>
	public class ConnectWizardForm : IdentifyDeviceAndGetData
	{
		private readonly WizardController wizard = new WizardController();

		public ConnectWizardForm()
		{
			this.Name = "ConnectWizardForm";
			this.Text = LanguageHelper.GetCaption("homeConnect");
			this.wizard.SetForm(this);
			this.wizard.AddPanel(new IdentifyMultipleDeviceModule(this.wizard));
			this.wizard.AddPanel(new IdentifyDeviceModule(this.wizard));
			this.wizard.AddPanel(new OpenDeviceModule(this.wizard));
			this.wizard.AddPanel(new SwitchModeModule(this.wizard, Settings.Default.ConnectServiceMode ? LarsServiceId.ServiceMode : LarsServiceId.UserMode));
			this.wizard.AddPanel(new GetDataModule(this.wizard));
			this.wizard.StartWizard();
		}
	}
}
