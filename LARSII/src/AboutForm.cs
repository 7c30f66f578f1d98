/*
 * Builds a fixed-size about dialog. Its title is the localized program name followed by the
 * executing assembly's version. Below it, a headerless two-column list gives the name and version
 * of the selected loaded assemblies.
 */
namespace LARSII
{
	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;

	/// <summary>
	/// About box: the program's name and version and the versions of its parts as loaded.
	/// </summary>
	public class AboutForm : XtraForm
	{
		private LabelControl labelTitle;
		private ListView listParts;
		private SimpleButton buttonOK;

		public AboutForm()
		{
			this.InitializeComponent();
			this.labelTitle.Text = LanguageHelper.LarsII + " " + Assembly.GetExecutingAssembly().GetName().Version;
			// This is a snapshot: assemblies loaded after the form is built do not appear in the
			// list.
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				AssemblyName name = assembly.GetName();
				if (name.Name.StartsWith("PRIRONOR") || name.Name.StartsWith("DSMInterface") || name.Name == "DeviceAdapter" || name.Name == "inMotionService")
				{
					this.listParts.Items.Add(new ListViewItem(new string[] { name.Name, name.Version.ToString() }));
				}
			}
		}

		private void InitializeComponent()
		{
			this.labelTitle = new LabelControl();
			this.listParts = new ListView();
			this.buttonOK = new SimpleButton();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Appearance.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
			this.labelTitle.Location = new Point(12, 12);
			this.labelTitle.Name = "labelTitle";
			// 
			// listParts
			// 
			this.listParts.Columns.Add(string.Empty, 260);
			this.listParts.Columns.Add(string.Empty, 100);
			this.listParts.HeaderStyle = ColumnHeaderStyle.None;
			this.listParts.Location = new Point(12, 44);
			this.listParts.Name = "listParts";
			this.listParts.Size = new Size(380, 160);
			this.listParts.View = View.Details;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(317, 214);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 24);
			this.buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
			// 
			// AboutForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new Size(404, 250);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.listParts);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = LanguageHelper.GetCaption("headerAbout");
			this.ResumeLayout(false);
		}
	}
}
