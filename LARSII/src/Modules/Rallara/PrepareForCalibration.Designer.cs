namespace LARSII.Modules.Rallara
{
    partial class PrepareForCalibration
    {
        private System.ComponentModel.IContainer components;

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
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.tabCalibrationManger = new DevExpress.XtraTab.XtraTabControl();
            this.pageSelectCalibration = new DevExpress.XtraTab.XtraTabPage();
            this.pageLoadWeighingSettings = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCalibrationManger)).BeginInit();
            this.tabCalibrationManger.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 354);
            this.panelCommands.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 11);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Close";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.tabCalibrationManger);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(697, 354);
            this.xtraScrollableControl1.TabIndex = 1;
            // 
            // tabCalibrationManger
            // 
            this.tabCalibrationManger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCalibrationManger.Location = new System.Drawing.Point(0, 0);
            this.tabCalibrationManger.Name = "tabCalibrationManger";
            this.tabCalibrationManger.SelectedTabPage = this.pageSelectCalibration;
            this.tabCalibrationManger.Size = new System.Drawing.Size(697, 354);
            this.tabCalibrationManger.TabIndex = 2;
            this.tabCalibrationManger.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageSelectCalibration,
            this.pageLoadWeighingSettings});
            this.tabCalibrationManger.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tabCalibrationManager_SelectedPageChanging);
            this.tabCalibrationManger.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabCalibrationManager_SelectedPageChanged);
            // 
            // pageSelectCalibration
            // 
            this.pageSelectCalibration.FireScrollEventOnMouseWheel = true;
            this.pageSelectCalibration.Name = "pageSelectCalibration";
            this.pageSelectCalibration.Size = new System.Drawing.Size(690, 326);
            this.pageSelectCalibration.Text = "Select Calibration";
            // 
            // pageLoadWeighingSettings
            // 
            this.pageLoadWeighingSettings.Name = "pageLoadWeighingSettings";
            this.pageLoadWeighingSettings.Size = new System.Drawing.Size(690, 326);
            this.pageLoadWeighingSettings.Text = "Load";
            // 
            // PrepareForCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "PrepareForCalibration";
            this.Size = new System.Drawing.Size(798, 354);
            this.Load += new System.EventHandler(this.ModuleWeighingSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCalibrationManger)).EndInit();
            this.tabCalibrationManger.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraTab.XtraTabControl tabCalibrationManger;
        private DevExpress.XtraTab.XtraTabPage pageSelectCalibration;
        private DevExpress.XtraTab.XtraTabPage pageLoadWeighingSettings;
    }
}
