namespace LARSII.Modules.Rallara
{
    partial class CalibrationEdit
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
            this.tabpageDelete = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageLoad = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageWeighSettings = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageCalInfo = new DevExpress.XtraTab.XtraTabPage();
            this.CalibrationEditTab = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.CalibrationEditTab)).BeginInit();
            this.CalibrationEditTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabpageDelete
            // 
            this.tabpageDelete.Name = "tabpageDelete";
            this.tabpageDelete.Size = new System.Drawing.Size(924, 443);
            this.tabpageDelete.Text = "Delete";
            // 
            // tabPageLoad
            // 
            this.tabPageLoad.Name = "tabPageLoad";
            this.tabPageLoad.Size = new System.Drawing.Size(924, 443);
            this.tabPageLoad.Text = "Load";
            // 
            // tabPageWeighSettings
            // 
            this.tabPageWeighSettings.Name = "tabPageWeighSettings";
            this.tabPageWeighSettings.Size = new System.Drawing.Size(924, 443);
            this.tabPageWeighSettings.Text = "Weighing Settings";
            // 
            // tabPageCalInfo
            // 
            this.tabPageCalInfo.Name = "tabPageCalInfo";
            this.tabPageCalInfo.Size = new System.Drawing.Size(924, 443);
            this.tabPageCalInfo.Text = "Calibration Info";
            // 
            // CalibrationEditTab
            // 
            this.CalibrationEditTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CalibrationEditTab.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.CalibrationEditTab.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.CalibrationEditTab.Location = new System.Drawing.Point(0, 0);
            this.CalibrationEditTab.Name = "CalibrationEditTab";
            this.CalibrationEditTab.SelectedTabPage = this.tabPageCalInfo;
            this.CalibrationEditTab.Size = new System.Drawing.Size(1030, 450);
            this.CalibrationEditTab.TabIndex = 0;
            this.CalibrationEditTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageCalInfo,
            this.tabPageWeighSettings,
            this.tabPageLoad,
            this.tabpageDelete});
            this.CalibrationEditTab.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.CalibrationEditTab_SelectedPageChanged);
            // 
            // CalibrationEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CalibrationEditTab);
            this.Name = "CalibrationEdit";
            this.Size = new System.Drawing.Size(1030, 450);
            ((System.ComponentModel.ISupportInitialize)(this.CalibrationEditTab)).EndInit();
            this.CalibrationEditTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraTab.XtraTabPage tabpageDelete;
        private DevExpress.XtraTab.XtraTabPage tabPageLoad;
        private DevExpress.XtraTab.XtraTabPage tabPageWeighSettings;
        private DevExpress.XtraTab.XtraTabPage tabPageCalInfo;
        private DevExpress.XtraTab.XtraTabControl CalibrationEditTab;
    }
}
