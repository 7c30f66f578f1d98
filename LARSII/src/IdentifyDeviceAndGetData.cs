/*
 * A fixed-size dialog whose filling panel takes the wizard's pages, above a strip of four buttons
 * with translated captions. The Previous, Next and Finish buttons are handed out for the wizard to
 * wire up, while Cancel is handled here and closes with a Cancel result. Setting Display to false
 * ends the dialog with OK when it is modal, or closes it otherwise.
 */
namespace LARSII
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;
	using LARSII.Wizard;

	/// <summary>
	/// Dialog hosting a wizard: the caller's WizardController shows its panels (switch mode,
	/// identify device, get data) in UIRoot one after the other. The dialog closes when the wizard
	/// finishes; closing it ends the running panel's service.
	/// </summary>
	public class IdentifyDeviceAndGetData : XtraForm, IWizardForm
	{
		private PanelControl panelRoot;
		private PanelControl panelCommands;
		private SimpleButton buttonPrevious;
		private SimpleButton buttonNext;
		private SimpleButton buttonFinish;
		private SimpleButton buttonCancel;

		public IdentifyDeviceAndGetData()
		{
			this.InitializeComponent();
		}

		public SimpleButton NavigatePrevious
		{
			get { return this.buttonPrevious; }
		}

		public SimpleButton NavigateNext
		{
			get { return this.buttonNext; }
		}

		public SimpleButton NavigateFinish
		{
			get { return this.buttonFinish; }
		}

		public Control UIRoot
		{
			get { return this.panelRoot; }
		}

		/// <summary>
		/// The wizard sets false when it is finished or cancelled by a panel: the dialog closes.
		/// </summary>
		public bool Display
		{
			get { return this.Visible; }
			set
			{
				// Display may be set from another thread, so the set is posted again to the UI
				// thread and returns at once; the caller does not wait for it.
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new Action(() => this.Display = value));
					return;
				}
				if (value)
				{
					this.Show();
				}
				else if (this.Modal)
				{
					// In a modal dialog, setting DialogResult ends ShowDialog, so Close is not
					// called.
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					this.Close();
				}
			}
		}

		/// <summary>
		/// Lays UIRoot out again after the controller has put a panel in.
		/// </summary>
		public void OnNext()
		{
			this.panelRoot.ResumeLayout(true);
		}

		private void IdentifyDeviceAndGetData_Shown(object sender, EventArgs e)
		{
			this.panelRoot.ResumeLayout(true);
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void InitializeComponent()
		{
			this.panelRoot = new PanelControl();
			this.panelCommands = new PanelControl();
			this.buttonPrevious = new SimpleButton();
			this.buttonNext = new SimpleButton();
			this.buttonFinish = new SimpleButton();
			this.buttonCancel = new SimpleButton();
			this.panelCommands.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelRoot
			// 
			this.panelRoot.Dock = DockStyle.Fill;
			this.panelRoot.Name = "panelRoot";
			this.panelRoot.Size = new Size(384, 237);
			// 
			// panelCommands
			// 
			this.panelCommands.Controls.Add(this.buttonPrevious);
			this.panelCommands.Controls.Add(this.buttonNext);
			this.panelCommands.Controls.Add(this.buttonFinish);
			this.panelCommands.Controls.Add(this.buttonCancel);
			this.panelCommands.Dock = DockStyle.Bottom;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Size = new Size(384, 40);
			// 
			// buttons
			// 
			this.buttonPrevious.Location = new Point(16, 8);
			this.buttonPrevious.Name = "buttonPrevious";
			this.buttonPrevious.Size = new Size(80, 24);
			this.buttonPrevious.Text = LanguageHelper.GetCaption("buttonBack");
			this.buttonNext.Location = new Point(104, 8);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new Size(80, 24);
			this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
			this.buttonFinish.Location = new Point(192, 8);
			this.buttonFinish.Name = "buttonFinish";
			this.buttonFinish.Size = new Size(80, 24);
			this.buttonFinish.Text = LanguageHelper.GetCaption("buttonDone");
			this.buttonCancel.Location = new Point(288, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(80, 24);
			this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
			this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
			// 
			// IdentifyDeviceAndGetData
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(384, 277);
			this.Controls.Add(this.panelRoot);
			this.Controls.Add(this.panelCommands);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IdentifyDeviceAndGetData";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = LanguageHelper.LarsII;
			this.Shown += new EventHandler(this.IdentifyDeviceAndGetData_Shown);
			this.panelCommands.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
