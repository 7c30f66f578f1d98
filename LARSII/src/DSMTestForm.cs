/*
 * A debug dialog whose Test button clears the memo and then queries the DSM service in a fixed
 * order, adding one line per call. The device list is queried only when a serial number has been
 * entered. Each call runs through Run, so a failing call is logged and does not stop the calls
 * after it.
 */
namespace LARSII
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;
	using PRIRONOR.Lars.Core.DSMTools;

	/// <summary>
	/// Debug window for the link to the DSM agent: calls its services one after the other and
	/// lists what each returned or the error it gave.
	/// </summary>
	public class DSMTestForm : XtraForm
	{
		private MemoEdit memoResults;
		private TextEdit editSerialNumber;
		private SimpleButton buttonTest;
		private SimpleButton buttonClose;

		public DSMTestForm()
		{
			this.InitializeComponent();
		}

		private void ButtonTest_Click(object sender, EventArgs e)
		{
			this.memoResults.Text = string.Empty;
			this.Run("Installation path", () => DsmService.GetDSMInstallationPath());
			this.Run("User name", () => DsmService.Instance.UtilitiesClient.GetDsmUserName());
			this.Run("Technician", () => DsmService.TechnicianID);
			this.Run("User information", () => DsmService.GetUserInformation());
			this.Run("Service provider", () => DsmService.GetServiceProvider());
			this.Run("Skill set", () => DsmService.GetSkillset());
			this.Run("Skill set ANA", () => DsmService.GetSkillsetANA());
			this.Run("STM path", () => DsmService.STMPath);
			// Shows only the number of models returned, not the list itself.
			this.Run("Models with tolerances", () => DsmService.Instance.ArmClient.GetModelListByGodot().Length);
			if (this.editSerialNumber.Text.Length > 0)
			{
				this.Run("Devices " + this.editSerialNumber.Text, () => DsmService.GetListOfDevices(this.editSerialNumber.Text).Count);
			}
		}

		/// <summary>
		/// Runs one call and appends "label: result". Any exception is caught and written as its
		/// type name and message. Convert.ToString turns a null result into an empty string.
		/// </summary>
		private void Run(string call, Func<object> service)
		{
			string result;
			try
			{
				result = Convert.ToString(service());
			}
			catch (Exception ex)
			{
				result = "ERROR " + ex.GetType().Name + ": " + ex.Message;
			}
			this.memoResults.Text += call + ": " + result + Environment.NewLine;
		}

		private void InitializeComponent()
		{
			this.memoResults = new MemoEdit();
			this.editSerialNumber = new TextEdit();
			this.buttonTest = new SimpleButton();
			this.buttonClose = new SimpleButton();
			this.SuspendLayout();
			// 
			// editSerialNumber
			// 
			this.editSerialNumber.Location = new Point(12, 12);
			this.editSerialNumber.Name = "editSerialNumber";
			this.editSerialNumber.Size = new Size(200, 20);
			this.editSerialNumber.Properties.NullText = LanguageHelper.GetCaption("IDS_UI_ENTERSNR");
			// 
			// buttonTest
			// 
			this.buttonTest.Location = new Point(220, 10);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Size = new Size(90, 24);
			this.buttonTest.Text = LanguageHelper.GetCaption("DSMtest");
			this.buttonTest.Click += new EventHandler(this.ButtonTest_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = DialogResult.Cancel;
			this.buttonClose.Location = new Point(318, 10);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new Size(90, 24);
			this.buttonClose.Text = LanguageHelper.GetCaption("buttonCancel");
			// 
			// memoResults
			// 
			this.memoResults.Location = new Point(12, 44);
			this.memoResults.Name = "memoResults";
			this.memoResults.Properties.ReadOnly = true;
			this.memoResults.Size = new Size(396, 240);
			// 
			// DSMTestForm
			// 
			this.CancelButton = this.buttonClose;
			this.ClientSize = new Size(420, 296);
			this.Controls.Add(this.editSerialNumber);
			this.Controls.Add(this.buttonTest);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.memoResults);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DSMTestForm";
			this.ShowInTaskbar = false;
			this.Text = LanguageHelper.GetCaption("DSMtest");
			this.ResumeLayout(false);
		}
	}
}
