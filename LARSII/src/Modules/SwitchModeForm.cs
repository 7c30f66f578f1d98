namespace LARSII.Modules
{
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;

	/// <summary>
	/// Window shown while the device switches its mode or restarts; the module that opened it
	/// closes it once the device answers again. It has no buttons: the user waits.
	/// </summary>
	public class SwitchModeForm : XtraForm
	{
		private LabelControl labelMessage;
		private ProgressBar progressBar;

		public SwitchModeForm()
			: this(LanguageHelper.GetCaption("IDS_ST_WAIT"))
		{
		}

		public SwitchModeForm(string message)
		{
			this.labelMessage = new LabelControl();
			this.progressBar = new ProgressBar();
			this.labelMessage.Location = new Point(16, 16);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Text = message;
			this.progressBar.Location = new Point(16, 44);
			this.progressBar.Size = new Size(300, 20);
			this.progressBar.Style = ProgressBarStyle.Marquee;
			this.ClientSize = new Size(332, 80);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.progressBar);
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "SwitchModeForm";
			this.ShowInTaskbar = false;
			this.Text = LanguageHelper.GetCaption("homeSwitchMode");
		}
	}
}
