/*
 * Mirrors the balance's display in a tool window. On Load it subscribes to the application's
 * BalanceDisplayNotify event and starts the balance display activity; on FormClosed it
 * unsubscribes and ends that activity. Each notification either blanks weight and unit and shows a
 * closed-communication caption in the info line, on Error, or copies the BalanceDisplayData fields
 * into the labels.
 */
namespace LARSII.Modules
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;
	using PRIRONOR.DevicePackage.Kernel;
	using PRIRONOR.Lars.Core;

	/// <summary>
	/// Window showing live what the balance's display shows (weight, unit, stability and info
	/// line), polled by the core's BalanceDisplayActivity while the window is open. Services that
	/// use the device themselves suspend the polling; closing the window ends it.
	/// </summary>
	public class BalanceDisplay : XtraForm
	{
		private LabelControl labelWeight;
		private LabelControl labelUnit;
		private LabelControl labelStability;
		private LabelControl labelInfo;

		public BalanceDisplay()
		{
			this.InitializeComponent();
		}

		private void BalanceDisplay_Load(object sender, EventArgs e)
		{
			LarsApplication.Instance.BalanceDisplayNotify += new ServiceNotification(this.OnBalanceDisplayNotification);
			LarsApplication.Instance.StartBalanceDisplay(this).Execute();
		}

		private void BalanceDisplay_FormClosed(object sender, FormClosedEventArgs e)
		{
			// A new delegate for the same target and method compares equal, so this detaches the
			// handler added in Load.
			LarsApplication.Instance.BalanceDisplayNotify -= new ServiceNotification(this.OnBalanceDisplayNotification);
			LarsApplication.Instance.EndBalanceDisplay();
		}

		private bool OnBalanceDisplayNotification(object sender, UpdatedEventArgs e)
		{
			BalanceDisplayData data = e.Result.Data as BalanceDisplayData;
			// The error state is checked first, so it wins even when data is present; the
			// stability label keeps its last text.
			if (e.Result.State == ActivityEventState.Error)
			{
				this.labelWeight.Text = string.Empty;
				this.labelUnit.Text = string.Empty;
				this.labelInfo.Text = LanguageHelper.GetCaption("IDP_SERIALCOMMCLOSED");
			}
			else if (data != null)
			{
				this.labelWeight.Text = data.MainDisplay;
				this.labelUnit.Text = data.Unit;
				// "O" marks a value that is not stable yet.
				this.labelStability.Text = data.WeightState == "O" ? "o" : string.Empty;
				this.labelInfo.Text = data.WeightInfo;
			}
			// Every notification, error or not, is answered with true.
			return true;
		}

		private void InitializeComponent()
		{
			this.labelWeight = new LabelControl();
			this.labelUnit = new LabelControl();
			this.labelStability = new LabelControl();
			this.labelInfo = new LabelControl();
			this.SuspendLayout();
			Font displayFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
			// 
			// labelStability
			// 
			this.labelStability.Appearance.Font = displayFont;
			this.labelStability.Location = new Point(12, 12);
			this.labelStability.Name = "labelStability";
			this.labelStability.Size = new Size(30, 48);
			// 
			// labelWeight
			// 
			this.labelWeight.Appearance.Font = displayFont;
			this.labelWeight.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelWeight.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelWeight.Location = new Point(44, 12);
			this.labelWeight.Name = "labelWeight";
			this.labelWeight.Size = new Size(260, 48);
			// 
			// labelUnit
			// 
			this.labelUnit.Appearance.Font = displayFont;
			this.labelUnit.Location = new Point(312, 12);
			this.labelUnit.Name = "labelUnit";
			this.labelUnit.Size = new Size(80, 48);
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new Point(44, 68);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new Size(340, 16);
			// 
			// BalanceDisplay
			// 
			this.ClientSize = new Size(400, 96);
			this.Controls.Add(this.labelStability);
			this.Controls.Add(this.labelWeight);
			this.Controls.Add(this.labelUnit);
			this.Controls.Add(this.labelInfo);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "BalanceDisplay";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = LanguageHelper.GetCaption("homeBalanceDisplay");
			this.Load += new EventHandler(this.BalanceDisplay_Load);
			this.FormClosed += new FormClosedEventHandler(this.BalanceDisplay_FormClosed);
			this.ResumeLayout(false);
		}
	}
}
