/*
 * Dialog that looks up a typed device type in ProductHierarchy and shows its product family and
 * whether it is authorized, and can also set that status. Both actions trim the input first and
 * put any exception message into the result label. A successful allow or deny reruns the check, so
 * the label shows the new state.
 */
namespace LARSII.Tools
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;
	using PRIRONOR.Lars.Core.DSMTools;

	/// <summary>
	/// Support tool (Ctrl+Shift+T): shows for a device type its product family in the product
	/// hierarchy and whether the technician's rights allow it, and sets that right.
	/// </summary>
	public class ProductHierarchyEditor : XtraForm
	{
		private TextEdit editDeviceType;
		private SimpleButton buttonCheck;
		private SimpleButton buttonAllow;
		private SimpleButton buttonDeny;
		private LabelControl labelResult;

		public ProductHierarchyEditor()
		{
			this.InitializeComponent();
		}

		private void ButtonCheck_Click(object sender, EventArgs e)
		{
			string type = this.editDeviceType.Text.Trim();
			try
			{
				string family = ProductHierarchy.GetProductRefNo(type);
				// A null family is shown as "?".
				this.labelResult.Text = string.Format("{0}: {1} - {2}", type, family ?? "?",
					ProductHierarchy.DeviceIsAuthorized(type) ? "allowed" : "not allowed");
			}
			catch (Exception ex)
			{
				this.labelResult.Text = ex.Message;
			}
		}

		private void ButtonAllowDeny_Click(object sender, EventArgs e)
		{
			string type = this.editDeviceType.Text.Trim();
			try
			{
				// One handler serves both buttons: the Allow button passes true and the Deny
				// button passes false. A false result shows the not-executed caption and skips the
				// recheck.
				if (!ProductHierarchy.SetDeviceStatus(type, sender == this.buttonAllow))
				{
					this.labelResult.Text = type + ": " + LanguageHelper.GetCaption("msgErrorNotExecute");
					return;
				}
				this.ButtonCheck_Click(sender, e);
			}
			catch (Exception ex)
			{
				this.labelResult.Text = ex.Message;
			}
		}

		private void InitializeComponent()
		{
			this.editDeviceType = new TextEdit();
			this.buttonCheck = new SimpleButton();
			this.buttonAllow = new SimpleButton();
			this.buttonDeny = new SimpleButton();
			this.labelResult = new LabelControl();
			this.SuspendLayout();
			// 
			// editDeviceType
			// 
			this.editDeviceType.Location = new Point(12, 12);
			this.editDeviceType.Name = "editDeviceType";
			this.editDeviceType.Size = new Size(240, 20);
			this.editDeviceType.Properties.NullText = LanguageHelper.GetCaption("statusBalanceType");
			// 
			// buttons
			// 
			this.buttonCheck.Location = new Point(12, 44);
			this.buttonCheck.Name = "buttonCheck";
			this.buttonCheck.Size = new Size(76, 24);
			this.buttonCheck.Text = "Check";
			this.buttonCheck.Click += new EventHandler(this.ButtonCheck_Click);
			this.buttonAllow.Location = new Point(94, 44);
			this.buttonAllow.Name = "buttonAllow";
			this.buttonAllow.Size = new Size(76, 24);
			this.buttonAllow.Text = "Allow";
			this.buttonAllow.Click += new EventHandler(this.ButtonAllowDeny_Click);
			this.buttonDeny.Location = new Point(176, 44);
			this.buttonDeny.Name = "buttonDeny";
			this.buttonDeny.Size = new Size(76, 24);
			this.buttonDeny.Text = "Deny";
			this.buttonDeny.Click += new EventHandler(this.ButtonAllowDeny_Click);
			// 
			// labelResult
			// 
			this.labelResult.Location = new Point(12, 80);
			this.labelResult.Name = "labelResult";
			// 
			// ProductHierarchyEditor
			// 
			this.AcceptButton = this.buttonCheck;
			this.ClientSize = new Size(264, 104);
			this.Controls.Add(this.editDeviceType);
			this.Controls.Add(this.buttonCheck);
			this.Controls.Add(this.buttonAllow);
			this.Controls.Add(this.buttonDeny);
			this.Controls.Add(this.labelResult);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProductHierarchyEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Product Hierarchy";
			this.ResumeLayout(false);
		}
	}
}
