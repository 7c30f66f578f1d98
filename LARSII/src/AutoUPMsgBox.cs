/*
 * Builds a small fixed dialog in code, with a word-wrapping message label and localized OK and
 * Cancel buttons. Pressing a button sets the form's DialogResult to that button's value. Enter
 * presses OK and Escape presses Cancel, through AcceptButton and CancelButton.
 */
namespace LARSII
{
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;

	/// <summary>
	/// Question box of the auto update package wizard: shows MessageText and returns OK to go
	/// on or Cancel.
	/// </summary>
	public class AutoUPMsgBox : XtraForm
	{
		private LabelControl labelMessage;
		private SimpleButton buttonOK;
		private SimpleButton buttonCancel;

		public AutoUPMsgBox()
		{
			this.labelMessage = new LabelControl();
			this.buttonOK = new SimpleButton();
			this.buttonCancel = new SimpleButton();
			// With auto size off, the label keeps its fixed 360x60 box. Long text then wraps
			// inside that box instead of widening the label.
			this.labelMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelMessage.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelMessage.Location = new Point(12, 12);
			this.labelMessage.Size = new Size(360, 60);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(216, 80);
			this.buttonOK.Size = new Size(75, 24);
			this.buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(297, 80);
			this.buttonCancel.Size = new Size(75, 24);
			this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(384, 116);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AutoUPMsgBox";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Reads and writes the label text directly, so the message can be set at any time before
		/// or after the form is shown.
		/// </summary>
		public string MessageText
		{
			get { return this.labelMessage.Text; }
			set { this.labelMessage.Text = value; }
		}
	}
}
