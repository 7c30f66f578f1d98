using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System.Windows.Forms;

namespace LARSII.Modules
{
    partial class USP41MinWeighOffline
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tabMinWeigh = new DevExpress.XtraTab.XtraTabControl();
            this.pageTare1 = new DevExpress.XtraTab.XtraTabPage();
            this.pageSettings = new DevExpress.XtraTab.XtraTabPage();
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
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Location = new System.Drawing.Point(8, 8);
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
            this.tabMinWeigh.SelectedTabPage = this.pageTare1;
            this.tabMinWeigh.Size = new System.Drawing.Size(533, 531);
            this.tabMinWeigh.TabIndex = 19;
            this.tabMinWeigh.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageSettings,
            this.pageTare1,
            this.pageTare2,
            this.pageTare3,
            this.pageEccentricity,
            this.pageLinearity,
            this.pageSensitivity,
            this.pageCertificate});
            this.tabMinWeigh.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.TabMinWeigh_SelectedPageChanging);
            // 
            // pageTare1
            // 
            this.pageTare1.Name = "pageTare1";
            this.pageTare1.Padding = new System.Windows.Forms.Padding(8);
            this.pageTare1.Size = new System.Drawing.Size(526, 502);
            this.pageTare1.Text = "Tare 1";
            // 
            // pageSettings
            // 
            this.pageSettings.Name = "pageSettings";
            this.pageSettings.Padding = new System.Windows.Forms.Padding(8);
            this.pageSettings.Size = new System.Drawing.Size(526, 502);
            this.pageSettings.Text = "Settings";
            // 
            // pageTare2
            // 
            this.pageTare2.Name = "pageTare2";
            this.pageTare2.Padding = new System.Windows.Forms.Padding(8);
            this.pageTare2.Size = new System.Drawing.Size(526, 502);
            this.pageTare2.Text = "Tare 2";
            // 
            // pageTare3
            // 
            this.pageTare3.Name = "pageTare3";
            this.pageTare3.Padding = new System.Windows.Forms.Padding(8);
            this.pageTare3.Size = new System.Drawing.Size(526, 502);
            this.pageTare3.Text = "Tare 3";
            // 
            // pageEccentricity
            // 
            this.pageEccentricity.Name = "pageEccentricity";
            this.pageEccentricity.Padding = new System.Windows.Forms.Padding(8);
            this.pageEccentricity.Size = new System.Drawing.Size(526, 502);
            this.pageEccentricity.Text = "Eccentricity";
            // 
            // pageLinearity
            // 
            this.pageLinearity.Name = "pageLinearity";
            this.pageLinearity.Size = new System.Drawing.Size(526, 502);
            this.pageLinearity.Text = "Linearity";
            // 
            // pageSensitivity
            // 
            this.pageSensitivity.Name = "pageSensitivity";
            this.pageSensitivity.Size = new System.Drawing.Size(526, 502);
            this.pageSensitivity.Text = "Sensitivity";
            // 
            // pageCertificate
            // 
            this.pageCertificate.Name = "pageCertificate";
            this.pageCertificate.Padding = new System.Windows.Forms.Padding(8);
            this.pageCertificate.Size = new System.Drawing.Size(526, 502);
            this.pageCertificate.Text = "Certificate";
            // 
            // USP41MinWeighOffline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMinWeigh);
            this.Controls.Add(this.panelCommands);
            this.Name = "USP41MinWeighOffline";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(650, 547);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMinWeigh)).EndInit();
            this.tabMinWeigh.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl panelCommands;
        private SimpleButton buttonCancel;
        private XtraTabControl tabMinWeigh;
        private XtraTabPage pageTare1;
        private XtraTabPage pageSettings;
        private XtraTabPage pageTare2;
        private XtraTabPage pageTare3;
        private XtraTabPage pageCertificate;
        private XtraTabPage pageEccentricity;
        private XtraTabPage pageLinearity;
        private XtraTabPage pageSensitivity;
    }

    /// overwrite old datagridview to avoid Apply_Tab_Press.
    public class USP41TareTestDataGridView : DataGridView
    {
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }

}
