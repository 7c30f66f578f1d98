using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LARSII.Modules
{
	public partial class USP41MinWeighModule : LarsModuleBase, ILarsModule
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.panelCommands = new DevExpress.XtraEditors.PanelControl();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.tabMinWeigh = new DevExpress.XtraTab.XtraTabControl();
			this.pageActivate = new DevExpress.XtraTab.XtraTabPage();
			this.pageSettings = new DevExpress.XtraTab.XtraTabPage();
			this.pageTare1 = new DevExpress.XtraTab.XtraTabPage();
			this.pageTare2 = new DevExpress.XtraTab.XtraTabPage();
			this.pageTare3 = new DevExpress.XtraTab.XtraTabPage();
			this.pageEccentricity = new DevExpress.XtraTab.XtraTabPage();
			this.pageLinearity = new DevExpress.XtraTab.XtraTabPage();
			this.pageSensitivity = new DevExpress.XtraTab.XtraTabPage();
			this.pageCertificate = new DevExpress.XtraTab.XtraTabPage();
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
			this.panelCommands.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabMinWeigh)).BeginInit();
			this.tabMinWeigh.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCommands
			// 
			this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
			this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
			this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelCommands.Appearance.Options.UseBackColor = true;
			this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCommands.Controls.Add(this.buttonCancel);
			this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelCommands.Location = new System.Drawing.Point(8, 8);
			this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
			this.panelCommands.Size = new System.Drawing.Size(101, 534);
			this.panelCommands.TabIndex = 18;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
			this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.buttonCancel.Location = new System.Drawing.Point(11, 16);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 48);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// tabMinWeigh
			// 
			this.tabMinWeigh.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMinWeigh.Location = new System.Drawing.Point(109, 8);
			this.tabMinWeigh.Name = "tabMinWeigh";
			this.tabMinWeigh.SelectedTabPage = this.pageActivate;
			this.tabMinWeigh.Size = new System.Drawing.Size(563, 534);
			this.tabMinWeigh.TabIndex = 19;
			this.tabMinWeigh.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				this.pageActivate,
				this.pageSettings,
				this.pageTare1,
				this.pageTare2,
				this.pageTare3,
				this.pageEccentricity,
				this.pageLinearity,
				this.pageSensitivity,
				this.pageCertificate});
			this.tabMinWeigh.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.TabMinWeigh_SelectedPageChanging);
			this.tabMinWeigh.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabMinWeigh_SelectedPageChanged);
			// 
			// pageActivate
			// 
			this.pageActivate.Name = "pageActivate";
			this.pageActivate.Padding = new System.Windows.Forms.Padding(8);
			this.pageActivate.Size = new System.Drawing.Size(556, 505);
			this.pageActivate.Text = "Activate";
			// 
			// pageSettings
			// 
			this.pageSettings.Name = "pageSettings";
			this.pageSettings.Padding = new System.Windows.Forms.Padding(8);
			this.pageSettings.Size = new System.Drawing.Size(556, 505);
			this.pageSettings.Text = "Settings";
			// 
			// pageTare1
			// 
			this.pageTare1.Name = "pageTare1";
			this.pageTare1.Padding = new System.Windows.Forms.Padding(8);
			this.pageTare1.Size = new System.Drawing.Size(556, 505);
			this.pageTare1.Text = "Tare 1";
			// 
			// pageTare2
			// 
			this.pageTare2.Name = "pageTare2";
			this.pageTare2.Padding = new System.Windows.Forms.Padding(8);
			this.pageTare2.Size = new System.Drawing.Size(556, 505);
			this.pageTare2.Text = "Tare 2";
			// 
			// pageTare3
			// 
			this.pageTare3.Name = "pageTare3";
			this.pageTare3.Padding = new System.Windows.Forms.Padding(8);
			this.pageTare3.Size = new System.Drawing.Size(556, 505);
			this.pageTare3.Text = "Tare 3";
			// 
			// pageEccentricity
			// 
			this.pageEccentricity.AutoScroll = true;
			this.pageEccentricity.Name = "pageEccentricity";
			this.pageEccentricity.Padding = new System.Windows.Forms.Padding(8);
			this.pageEccentricity.Size = new System.Drawing.Size(556, 505);
			this.pageEccentricity.Text = "Eccentricity";
			// 
			// pageLinearity
			// 
			this.pageLinearity.AutoScroll = true;
			this.pageLinearity.Name = "pageLinearity";
			this.pageLinearity.Padding = new System.Windows.Forms.Padding(8);
			this.pageLinearity.Size = new System.Drawing.Size(556, 505);
			this.pageLinearity.Text = "Linearity";
			// 
			// pageSensitivity
			// 
			this.pageSensitivity.AutoScroll = true;
			this.pageSensitivity.Name = "pageSensitivity";
			this.pageSensitivity.Padding = new System.Windows.Forms.Padding(8);
			this.pageSensitivity.Size = new System.Drawing.Size(556, 505);
			this.pageSensitivity.Text = "Sensitivity";
			// 
			// pageCertificate
			// 
			this.pageCertificate.Name = "pageCertificate";
			this.pageCertificate.Padding = new System.Windows.Forms.Padding(8);
			this.pageCertificate.Size = new System.Drawing.Size(556, 505);
			this.pageCertificate.Text = "Certificate";
			// 
			// USP41MinWeighModule
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabMinWeigh);
			this.Controls.Add(this.panelCommands);
			this.Name = "USP41MinWeighModule";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(680, 550);
			this.Load += new System.EventHandler(this.USP41MinWeighModule_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
			this.panelCommands.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabMinWeigh)).EndInit();
			this.tabMinWeigh.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		// buttons
		private DevExpress.XtraEditors.PanelControl panelCommands;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;

		private DevExpress.XtraTab.XtraTabControl tabMinWeigh;
		protected DevExpress.XtraTab.XtraTabPage pageActivate;
		protected DevExpress.XtraTab.XtraTabPage pageTare1;
		protected DevExpress.XtraTab.XtraTabPage pageSettings;
		protected DevExpress.XtraTab.XtraTabPage pageTare2;
		protected DevExpress.XtraTab.XtraTabPage pageTare3;
		protected DevExpress.XtraTab.XtraTabPage pageCertificate;
		private DevExpress.XtraTab.XtraTabPage pageEccentricity;
		private DevExpress.XtraTab.XtraTabPage pageLinearity;
		private DevExpress.XtraTab.XtraTabPage pageSensitivity;
	}
}
