namespace LARSII.Modules.Rallara
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using PRIRONOR.Lars.Core.Tests;

    /// <summary>
    /// Module for displaying the tolerance profile manager
    /// </summary>
    partial class ToleranceProfileManager
    {
        #region methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources are to be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.tabToleranceProfileManager = new DevExpress.XtraTab.XtraTabControl();
            this.pageSummary = new DevExpress.XtraTab.XtraTabPage();
            this.pageAddToleranceProfile = new DevExpress.XtraTab.XtraTabPage();
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabToleranceProfileManager)).BeginInit();
            this.tabToleranceProfileManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabToleranceProfileManager
            // 
            this.tabToleranceProfileManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabToleranceProfileManager.Location = new System.Drawing.Point(109, 8);
            this.tabToleranceProfileManager.Name = "tabToleranceProfileManager";
            this.tabToleranceProfileManager.SelectedTabPage = this.pageSummary;
            this.tabToleranceProfileManager.Size = new System.Drawing.Size(1044, 531);
            this.tabToleranceProfileManager.TabIndex = 1;
            this.tabToleranceProfileManager.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageSummary,
            this.pageAddToleranceProfile});
            this.tabToleranceProfileManager.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.TabToleranceProfileManager_SelectedPageChanging);
            // 
            // pageSummary
            // 
            this.pageSummary.FireScrollEventOnMouseWheel = true;
            this.pageSummary.Name = "pageSummary";
            this.pageSummary.Size = new System.Drawing.Size(1039, 506);
            this.pageSummary.Text = "Summary";
            // 
            // pageAddToleranceProfile
            // 
            this.pageAddToleranceProfile.Name = "pageAddToleranceProfile";
            this.pageAddToleranceProfile.Size = new System.Drawing.Size(1039, 506);
            this.pageAddToleranceProfile.Text = "Add New Tolerance Profile";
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
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleBottom;
            this.buttonCancel.Location = new System.Drawing.Point(11, 16);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ToleranceProfileManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabToleranceProfileManager);
            this.Controls.Add(this.panelCommands);
            this.Name = "ToleranceProfileManager";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(1161, 547);
            this.Load += new System.EventHandler(this.ToleranceProfileManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabToleranceProfileManager)).EndInit();
            this.tabToleranceProfileManager.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Method to refresh all tolerance profiles
        /// </summary>
        /// <param name="result">List on SummaryInformaiton</param>
        private delegate void DelInitializeTabPages(DaVinciManagerTestResult result);

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        #endregion

        /// <summary>
        /// provide the tab window
        /// </summary>
        private XtraTabControl tabToleranceProfileManager;

        /// <summary>
        /// provide the tab summary window
        /// </summary>
        private XtraTabPage pageSummary;
        
        /// <summary>
        /// panel for control button
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelCommands;

        /// <summary>
        /// Btn Cancel
        /// </summary>
        private SimpleButton buttonCancel;

        /// <summary>
        /// Page to create new tolerance profiles
        /// </summary>
        private XtraTabPage pageAddToleranceProfile;
    }
}
