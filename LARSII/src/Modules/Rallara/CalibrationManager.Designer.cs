namespace LARSII.Modules.Rallara
{
    partial class CalibrationManager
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
            this.tabCalibrationManger = new DevExpress.XtraTab.XtraTabControl();
            this.pageSelect = new DevExpress.XtraTab.XtraTabPage();
            this.pageLoadSettings = new DevExpress.XtraTab.XtraTabPage();
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabCalibrationManger)).BeginInit();
            this.tabCalibrationManger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCalibrationManger
            // 
            this.tabCalibrationManger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCalibrationManger.Location = new System.Drawing.Point(109, 8);
            this.tabCalibrationManger.Name = "tabCalibrationManger";
            this.tabCalibrationManger.SelectedTabPage = this.pageSelect;
            this.tabCalibrationManger.Size = new System.Drawing.Size(1044, 531);
            this.tabCalibrationManger.TabIndex = 1;
            this.tabCalibrationManger.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageSelect,
            this.pageLoadSettings});
            this.tabCalibrationManger.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tabCalibrationManger_SelectedPageChanging);
            this.tabCalibrationManger.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabCalibrationManger_SelectedPageChanged);
            // 
            // pageSelect
            // 
            this.pageSelect.FireScrollEventOnMouseWheel = true;
            this.pageSelect.Name = "pageSelect";
            this.pageSelect.Size = new System.Drawing.Size(1037, 503);
            this.pageSelect.Text = "Summary";
            // 
            // pageLoadSettings
            // 
            this.pageLoadSettings.Name = "pageLoadSettings";
            this.pageLoadSettings.Size = new System.Drawing.Size(1037, 502);
            this.pageLoadSettings.Text = "Add New Calibration";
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
            this.panelCommands.Size = new System.Drawing.Size(101, 531);
            this.panelCommands.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 16);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CalibrationManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabCalibrationManger);
            this.Controls.Add(this.panelCommands);
            this.Name = "CalibrationManager";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(1161, 547);
            this.Load += new System.EventHandler(this.CalibrationManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabCalibrationManger)).EndInit();
            this.tabCalibrationManger.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl tabCalibrationManger;
        private DevExpress.XtraTab.XtraTabPage pageSelect;
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraTab.XtraTabPage pageLoadSettings;
    }
}
