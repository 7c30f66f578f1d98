namespace LARSII
{
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;

	/// <summary>
	/// Window of the floating terminal. Closing it docks the terminal back into the main window,
	/// hidden, so the module is never disposed with the window.
	/// </summary>
	public class TerminalForm : XtraForm
	{
		private readonly MainForm mainForm;

		public TerminalForm(MainForm mainForm)
		{
			this.mainForm = mainForm;
			this.Name = "pageTerminal";
			this.Text = LanguageHelper.GetCaption("pageTerminal");
			this.Size = new Size(640, 480);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.FormClosing += new FormClosingEventHandler(this.TerminalForm_FormClosing);
		}

		/// <summary>
		/// Hosts the terminal module filling the window.
		/// </summary>
		public void AddTerminal(Control terminal)
		{
			this.Controls.Add(terminal);
			terminal.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Gives the terminal module back; the window is then empty.
		/// </summary>
		public void RemoveTerminal()
		{
			this.Controls.Clear();
		}

		private void TerminalForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.mainForm.FloatTerminal(false, true);
			}
		}
	}
}
