/*
 * Module page with OK and Cancel buttons docked on the left and a BalanceFilterSettings control
 * filling the rest. The constructor assigns the buttons to the OKButton and CancelButton
 * properties. An OK click is passed on to the base handler only when the settings control reports
 * that it added its settings to the service report; otherwise the page stays as it is.
 */
namespace LARSII.Modules
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;

    /// <summary>
    /// Balance filter settings without a device: the technician types the serial number, gets the
    /// balance's data from DSM, chooses the filter settings, and OK adds them to the service
    /// report.
    /// </summary>
    public class BalanceFilterOffline : LarsModuleBase
    {
        protected SimpleButton buttonOK;
        protected SimpleButton buttonCancel;
        protected PanelControl panelCommands;
        /// <summary>
        /// Protected so BalanceFilterModule can switch it to online mode and fill it from the
        /// device's serial number.
        /// </summary>
        protected BalanceFilterSettings filterSettings;

        public BalanceFilterOffline()
        {
            this.InitializeComponent();
            this.OKButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
        }

        protected override void OnOKButtonClick(object sender, EventArgs e)
        {
            // The settings control warns itself when data or a setting is missing.
            if (this.filterSettings.AddSettingsToServiceReport())
            {
                base.OnOKButtonClick(sender, e);
            }
        }

        private void BalanceFilter_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }

        protected override void TranslateControls()
        {
            this.buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void InitializeComponent()
        {
            this.buttonOK = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.filterSettings = new BalanceFilterSettings();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonOK.Location = new System.Drawing.Point(11, 11);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 48);
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.Text = "Cancel";
            // 
            // panelCommands
            // 
            this.panelCommands.Controls.Add(this.buttonOK);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new System.Drawing.Size(101, 400);
            // 
            // filterSettings
            // 
            this.filterSettings.Dock = DockStyle.Fill;
            this.filterSettings.Name = "filterSettings";
            // 
            // BalanceFilterOffline
            // 
            this.Controls.Add(this.filterSettings);
            this.Controls.Add(this.panelCommands);
            this.Name = "BalanceFilterOffline";
            this.Size = new System.Drawing.Size(620, 400);
            this.Load += new EventHandler(this.BalanceFilter_Load);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
