namespace LARSII.Modules
{
    partial class MinWeighModule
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
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tabMinWeigh = new DevExpress.XtraTab.XtraTabControl();
            this.pageActivate = new DevExpress.XtraTab.XtraTabPage();
            this.pageSettings = new DevExpress.XtraTab.XtraTabPage();
            this.pageTare1 = new DevExpress.XtraTab.XtraTabPage();
            this.pageTare2 = new DevExpress.XtraTab.XtraTabPage();
            this.pageTare3 = new DevExpress.XtraTab.XtraTabPage();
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
            this.panelCommands.Size = new System.Drawing.Size(101, 531);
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
            this.tabMinWeigh.Size = new System.Drawing.Size(533, 531);
            this.tabMinWeigh.TabIndex = 19;
            this.tabMinWeigh.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageActivate,
            this.pageSettings,
            this.pageTare1,
            this.pageTare2,
            this.pageTare3,
            this.pageCertificate});
            this.tabMinWeigh.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.TabMinWeigh_SelectedPageChanging);
            this.tabMinWeigh.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabMinWeigh_SelectedPageChanged);
            // 
            // pageActivate
            // 
            this.pageActivate.Name = "pageActivate";
            this.pageActivate.Padding = new System.Windows.Forms.Padding(8);
            this.pageActivate.Size = new System.Drawing.Size(526, 503);
            this.pageActivate.Text = "Activate";
            // 
            // pageSettings
            // 
            this.pageSettings.Name = "pageSettings";
            this.pageSettings.Padding = new System.Windows.Forms.Padding(8);
            this.pageSettings.Size = new System.Drawing.Size(526, 503);
            this.pageSettings.Text = "Settings";
            // 
            // pageTare1
            // 
            this.pageTare1.Name = "pageTare1";
            this.pageTare1.Padding = new System.Windows.Forms.Padding(8);
            this.pageTare1.Size = new System.Drawing.Size(526, 503);
            this.pageTare1.Text = "Tare 1";
            // 
            // pageTare2
            // 
            this.pageTare2.Name = "pageTare2";
            this.pageTare2.Padding = new System.Windows.Forms.Padding(8);
            this.pageTare2.Size = new System.Drawing.Size(526, 503);
            this.pageTare2.Text = "Tare 2";
            // 
            // pageTare3
            // 
            this.pageTare3.Name = "pageTare3";
            this.pageTare3.Padding = new System.Windows.Forms.Padding(8);
            this.pageTare3.Size = new System.Drawing.Size(526, 503);
            this.pageTare3.Text = "Tare 3";
            // 
            // pageCertificate
            // 
            this.pageCertificate.Name = "pageCertificate";
            this.pageCertificate.Padding = new System.Windows.Forms.Padding(8);
            this.pageCertificate.Size = new System.Drawing.Size(526, 503);
            this.pageCertificate.Text = "Certificate";
            // 
            // MinWeighModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tabMinWeigh);
            this.Controls.Add(this.panelCommands);
            this.Name = "MinWeighModule";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(650, 547);
            this.Load += new System.EventHandler(this.MinWeighModule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMinWeigh)).EndInit();
            this.tabMinWeigh.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        protected DevExpress.XtraTab.XtraTabControl tabMinWeigh;
        protected DevExpress.XtraTab.XtraTabPage pageActivate;
        protected DevExpress.XtraTab.XtraTabPage pageTare1;
        protected DevExpress.XtraTab.XtraTabPage pageSettings;
        protected DevExpress.XtraTab.XtraTabPage pageTare2;
        protected DevExpress.XtraTab.XtraTabPage pageTare3;
        protected DevExpress.XtraTab.XtraTabPage pageCertificate;
    }
}
