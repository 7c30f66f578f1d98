namespace LARSII.Modules
{
    using System.Drawing;
    using System.Windows.Forms;

    partial class ServiceIntervalCombo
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelCommands = new DevExpress.XtraEditors.PanelControl();
			this.buttonStart = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.groupNextServiceDate = new System.Windows.Forms.GroupBox();
			this.checkStartNextServiceDate = new DevExpress.XtraEditors.CheckEdit();
			this.panelNextServiceDate = new System.Windows.Forms.Panel();
			this.groupLastServiceDate = new System.Windows.Forms.GroupBox();
			this.checkStartLastServiceDate = new DevExpress.XtraEditors.CheckEdit();
			this.panelLastServiceDate = new System.Windows.Forms.Panel();
			this.groupWorkingHours = new System.Windows.Forms.GroupBox();
			this.checkStartWorkingHours = new DevExpress.XtraEditors.CheckEdit();
			this.LabelWorkingHours = new DevExpress.XtraEditors.LabelControl();
			this.panelServiceInterval = new System.Windows.Forms.Panel();
			this.groupServiceIcon = new System.Windows.Forms.GroupBox();
			this.checkStartShowIcon = new DevExpress.XtraEditors.CheckEdit();
			this.LabelShowIcon = new DevExpress.XtraEditors.LabelControl();
			this.panelServiceIcon = new System.Windows.Forms.Panel();
			this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
			this.panelCommands.SuspendLayout();
			this.groupNextServiceDate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkStartNextServiceDate.Properties)).BeginInit();
			this.groupLastServiceDate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkStartLastServiceDate.Properties)).BeginInit();
			this.groupWorkingHours.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkStartWorkingHours.Properties)).BeginInit();
			this.groupServiceIcon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkStartShowIcon.Properties)).BeginInit();
			this.xtraScrollableControl1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCommands
			// 
			this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
			this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
			this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelCommands.Appearance.Options.UseBackColor = true;
			this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCommands.Controls.Add(this.buttonStart);
			this.panelCommands.Controls.Add(this.buttonCancel);
			this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelCommands.Location = new System.Drawing.Point(0, 0);
			this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
			this.panelCommands.Size = new System.Drawing.Size(101, 649);
			this.panelCommands.TabIndex = 12;
			// 
			// buttonStart
			// 
			this.buttonStart.Image = global::LARSII.Properties.Resources.Passed_16x16;
			this.buttonStart.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.buttonStart.Location = new System.Drawing.Point(11, 11);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(75, 48);
			this.buttonStart.TabIndex = 8;
			this.buttonStart.Text = "Load";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
			this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.buttonCancel.Location = new System.Drawing.Point(11, 65);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 48);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Close";
			// 
			// groupNextServiceDate
			// 
			this.groupNextServiceDate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupNextServiceDate.Controls.Add(this.checkStartNextServiceDate);
			this.groupNextServiceDate.Controls.Add(this.panelNextServiceDate);
			this.groupNextServiceDate.Location = new System.Drawing.Point(3, 3);
			this.groupNextServiceDate.Name = "groupNextServiceDate";
			this.groupNextServiceDate.Size = new System.Drawing.Size(568, 291);
			this.groupNextServiceDate.TabIndex = 1;
			this.groupNextServiceDate.TabStop = false;
			// 
			// checkStartNextServiceDate
			// 
			this.checkStartNextServiceDate.Location = new System.Drawing.Point(6, 20);
			this.checkStartNextServiceDate.Name = "checkStartNextServiceDate";
			this.checkStartNextServiceDate.Properties.Appearance.BackColor = System.Drawing.Color.RoyalBlue;
			this.checkStartNextServiceDate.Properties.Appearance.Options.UseBackColor = true;
			this.checkStartNextServiceDate.Properties.Caption = "";
			this.checkStartNextServiceDate.Size = new System.Drawing.Size(17, 19);
			this.checkStartNextServiceDate.TabIndex = 5;
			this.checkStartNextServiceDate.CheckedChanged += new System.EventHandler(this.CheckStartModule_CheckedChanged);
			// 
			// panelNextServiceDate
			// 
			this.panelNextServiceDate.Location = new System.Drawing.Point(6, 50);
			this.panelNextServiceDate.Name = "panelNextServiceDate";
			this.panelNextServiceDate.Size = new System.Drawing.Size(556, 234);
			this.panelNextServiceDate.TabIndex = 0;
			// 
			// groupLastServiceDate
			// 
			this.groupLastServiceDate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupLastServiceDate.Controls.Add(this.checkStartLastServiceDate);
			this.groupLastServiceDate.Controls.Add(this.panelLastServiceDate);
			this.groupLastServiceDate.Location = new System.Drawing.Point(3, 300);
			this.groupLastServiceDate.Name = "groupLastServiceDate";
			this.groupLastServiceDate.Size = new System.Drawing.Size(568, 292);
			this.groupLastServiceDate.TabIndex = 6;
			this.groupLastServiceDate.TabStop = false;
			// 
			// checkStartLastServiceDate
			// 
			this.checkStartLastServiceDate.Location = new System.Drawing.Point(6, 20);
			this.checkStartLastServiceDate.Name = "checkStartLastServiceDate";
			this.checkStartLastServiceDate.Properties.Appearance.BackColor = System.Drawing.Color.RoyalBlue;
			this.checkStartLastServiceDate.Properties.Appearance.Options.UseBackColor = true;
			this.checkStartLastServiceDate.Properties.Caption = "";
			this.checkStartLastServiceDate.Size = new System.Drawing.Size(17, 19);
			this.checkStartLastServiceDate.TabIndex = 5;
			this.checkStartLastServiceDate.CheckedChanged += new System.EventHandler(this.CheckStartModule_CheckedChanged);
			// 
			// panelLastServiceDate
			// 
			this.panelLastServiceDate.Location = new System.Drawing.Point(6, 50);
			this.panelLastServiceDate.Name = "panelLastServiceDate";
			this.panelLastServiceDate.Size = new System.Drawing.Size(556, 234);
			this.panelLastServiceDate.TabIndex = 1;
			// 
			// groupWorkingHours
			// 
			this.groupWorkingHours.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupWorkingHours.Controls.Add(this.checkStartWorkingHours);
			this.groupWorkingHours.Controls.Add(this.LabelWorkingHours);
			this.groupWorkingHours.Controls.Add(this.panelServiceInterval);
			this.groupWorkingHours.Location = new System.Drawing.Point(577, 3);
			this.groupWorkingHours.Name = "groupWorkingHours";
			this.groupWorkingHours.Size = new System.Drawing.Size(569, 291);
			this.groupWorkingHours.TabIndex = 2;
			this.groupWorkingHours.TabStop = false;
			// 
			// checkStartWorkingHours
			// 
			this.checkStartWorkingHours.Location = new System.Drawing.Point(6, 20);
			this.checkStartWorkingHours.Name = "checkStartWorkingHours";
			this.checkStartWorkingHours.Properties.Appearance.BackColor = System.Drawing.Color.RoyalBlue;
			this.checkStartWorkingHours.Properties.Appearance.Options.UseBackColor = true;
			this.checkStartWorkingHours.Properties.Caption = "";
			this.checkStartWorkingHours.Size = new System.Drawing.Size(17, 19);
			this.checkStartWorkingHours.TabIndex = 4;
			this.checkStartWorkingHours.CheckedChanged += new System.EventHandler(this.CheckStartModule_CheckedChanged);
			// 
			// LabelWorkingHours
			// 
			this.LabelWorkingHours.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelWorkingHours.Appearance.ForeColor = Color.SteelBlue;
			this.LabelWorkingHours.Appearance.Options.UseFont = true;
			this.LabelWorkingHours.Appearance.Options.UseForeColor = true;
			this.LabelWorkingHours.Location = new System.Drawing.Point(27, 50);
			this.LabelWorkingHours.Name = "LabelWorkingHours";
			this.LabelWorkingHours.Size = new System.Drawing.Size(140, 19);
			this.LabelWorkingHours.TabIndex = 2;
			this.LabelWorkingHours.Text = "By Working Hours";
			// 
			// panelServiceInterval
			// 
			this.panelServiceInterval.Location = new System.Drawing.Point(6, 75);
			this.panelServiceInterval.Name = "panelServiceInterval";
			this.panelServiceInterval.Size = new System.Drawing.Size(557, 209);
			this.panelServiceInterval.TabIndex = 0;
			// 
			// groupServiceIcon
			// 
			this.groupServiceIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupServiceIcon.Controls.Add(this.checkStartShowIcon);
			this.groupServiceIcon.Controls.Add(this.LabelShowIcon);
			this.groupServiceIcon.Controls.Add(this.panelServiceIcon);
			this.groupServiceIcon.Location = new System.Drawing.Point(577, 300);
			this.groupServiceIcon.Name = "groupServiceIcon";
			this.groupServiceIcon.Size = new System.Drawing.Size(569, 292);
			this.groupServiceIcon.TabIndex = 3;
			this.groupServiceIcon.TabStop = false;
			// 
			// checkStartShowIcon
			// 
			this.checkStartShowIcon.Location = new System.Drawing.Point(6, 20);
			this.checkStartShowIcon.Name = "checkStartShowIcon";
			this.checkStartShowIcon.Properties.Appearance.BackColor = System.Drawing.Color.RoyalBlue;
			this.checkStartShowIcon.Properties.Appearance.Options.UseBackColor = true;
			this.checkStartShowIcon.Properties.Caption = "";
			this.checkStartShowIcon.Size = new System.Drawing.Size(17, 19);
			this.checkStartShowIcon.TabIndex = 5;
			this.checkStartShowIcon.CheckedChanged += new System.EventHandler(this.CheckStartModule_CheckedChanged);
			// 
			// LabelShowIcon
			// 
			this.LabelShowIcon.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelShowIcon.Appearance.ForeColor = Color.SteelBlue;
			this.LabelShowIcon.Appearance.Options.UseFont = true;
			this.LabelShowIcon.Appearance.Options.UseForeColor = true;
			this.LabelShowIcon.Location = new System.Drawing.Point(27, 50);
			this.LabelShowIcon.Name = "LabelShowIcon";
			this.LabelShowIcon.Size = new System.Drawing.Size(234, 19);
			this.LabelShowIcon.TabIndex = 3;
			this.LabelShowIcon.Text = "Show Icon On Balance Display";
			// 
			// panelServiceIcon
			// 
			this.panelServiceIcon.Location = new System.Drawing.Point(6, 75);
			this.panelServiceIcon.Name = "panelServiceIcon";
			this.panelServiceIcon.Size = new System.Drawing.Size(557, 209);
			this.panelServiceIcon.TabIndex = 0;
			// 
			// xtraScrollableControl1
			// 
			this.xtraScrollableControl1.AutoScrollMinSize = new System.Drawing.Size(271, 291);
			this.xtraScrollableControl1.Controls.Add(this.tableLayoutPanel1);
			this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
			this.xtraScrollableControl1.Size = new System.Drawing.Size(1171, 649);
			this.xtraScrollableControl1.TabIndex = 14;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.groupServiceIcon, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.groupLastServiceDate, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.groupWorkingHours, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupNextServiceDate, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(11, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(1149, 595);
			this.tableLayoutPanel1.TabIndex = 7;
			// 
			// ServiceIntervalCombo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraScrollableControl1);
			this.Controls.Add(this.panelCommands);
			this.Name = "ServiceIntervalCombo";
			this.Size = new System.Drawing.Size(1272, 649);
			this.Load += new System.EventHandler(this.ServiceInterval_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
			this.panelCommands.ResumeLayout(false);
			this.groupNextServiceDate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkStartNextServiceDate.Properties)).EndInit();
			this.groupLastServiceDate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkStartLastServiceDate.Properties)).EndInit();
			this.groupWorkingHours.ResumeLayout(false);
			this.groupWorkingHours.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkStartWorkingHours.Properties)).EndInit();
			this.groupServiceIcon.ResumeLayout(false);
			this.groupServiceIcon.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkStartShowIcon.Properties)).EndInit();
			this.xtraScrollableControl1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

        private DevExpress.XtraEditors.PanelControl panelCommands;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;
		private DevExpress.XtraEditors.SimpleButton buttonStart;
		private GroupBox groupNextServiceDate;
		private DevExpress.XtraEditors.CheckEdit checkStartNextServiceDate;
		private Panel panelNextServiceDate;
		private GroupBox groupLastServiceDate;
		private GroupBox groupWorkingHours;
		private DevExpress.XtraEditors.CheckEdit checkStartWorkingHours;
		private DevExpress.XtraEditors.LabelControl LabelWorkingHours;
		private Panel panelServiceInterval;
		private Panel panelLastServiceDate;
		private GroupBox groupServiceIcon;
		private DevExpress.XtraEditors.CheckEdit checkStartShowIcon;
		private DevExpress.XtraEditors.LabelControl LabelShowIcon;
		private Panel panelServiceIcon;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.CheckEdit checkStartLastServiceDate;
        private TableLayoutPanel tableLayoutPanel1;
	}
}
