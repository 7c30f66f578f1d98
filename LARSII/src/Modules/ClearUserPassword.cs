/*
 * Clears the device's user password and ID through the ClearPasswordAndId service. Start calls
 * Initialize, disables itself and runs the activity with no arguments. The activity's questions
 * and outcome come back through OnServiceNotification. The Start state is answered by setting
 * Result.Data to true, with no prompt shown here. Done tells the user about the restart and closes
 * the screen, while Error shows a message and leaves the screen open.
 */
namespace LARSII.Modules
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;

    /// <summary>
    /// Clears the user password and ID of the device, through the core ClearPasswordAndId
    /// activity, once the technician confirms.
    /// </summary>
    public class ClearUserPassword : LarsModuleBase
    {
        private SimpleButton buttonStart;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        protected LabelControl labelInfo;

        public ClearUserPassword()
        {
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            switch (e.Result.State)
            {
                // The activity asks whether the command is really to be sent: true sends it.
                case ActivityEventState.Start:
                    ((Activity)sender).Result.Data = true;
                    // Handled states return true so the base handler is skipped; all other states
                    // fall through to it.
                    return true;

                case ActivityEventState.Done:
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_RESTARTBALANCE"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close(ModuleCloseMethod.Ok);
                    return true;

                case ActivityEventState.Error:
                    this.ShowError(LanguageHelper.GetCaption("IDP_PWDCLEARERROR"));
                    // Unlike Done, an error does not close the screen.
                    return true;
            }
            return base.OnServiceNotification(sender, e);
        }

        private void ButtonStart_Click(object sender, EventArgs e)
        {
            // If Initialize fails, Start stays enabled and no service is started.
            if (this.Initialize())
            {
                this.buttonStart.Enabled = false;
                // Once the activity is stored, the Cancel handler no longer closes the screen.
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.ClearPasswordAndId);
                this.Activity.Execute();
            }
        }

        protected override void TranslateControls()
        {
            // The info label's caption comes from the language table and replaces the design-time
            // text.
            this.labelInfo.Text = LanguageHelper.GetCaption("maintainPassUserReset");
            this.buttonStart.Text = LanguageHelper.GetCaption("buttonStart");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        /// <summary>
        /// A Start and a Cancel button sit in a panel docked left, with the info label to its
        /// right.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonStart = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.labelInfo = new LabelControl();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonStart
            // 
            this.buttonStart.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonStart.Location = new System.Drawing.Point(11, 11);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 48);
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new EventHandler(this.ButtonStart_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            // 
            // panelCommands
            // 
            this.panelCommands.Controls.Add(this.buttonStart);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new System.Drawing.Size(101, 281);
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(115, 14);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(360, 19);
            this.labelInfo.Text = "User password";
            // 
            // ClearUserPassword
            // 
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.panelCommands);
            this.Name = "ClearUserPassword";
            this.Size = new System.Drawing.Size(526, 281);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Before Start nothing is hooked to the Cancel button, so it closes the screen here.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // The check is against the stored activity, so after Start a click has no effect here.
            if (this.Activity == null)
            {
                this.Close(ModuleCloseMethod.Cancel);
            }
        }
    }
}
