using System;
using System.Windows.Forms;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;

using DevExpress.XtraEditors;

namespace LARSII.Modules.Rallara
{
    /// <summary>
    /// WeighingSettings manages data download to the consoles to control various behavior 
    /// and calibration parameters.
    /// </summary>
    public partial class WeighingSettingsServiceProfile : LarsModuleBase
    {
        WeighingSettings settings;
        RallaraWeighingSettings WeighingSettingsCtrl;


        public WeighingSettingsServiceProfile()
        {
            this.InitializeComponent();

            // Set close button
            this.CancelButton = this.buttonCancel;
            this.CancelButton.Text = "Close";
        }

        /// <summary>
        /// This is called from Load. The WeighingSettings service replies with Started, which
        /// triggers a further Execute whose Updated result carries the device's current
        /// settings.
        /// </summary>
        public override bool Initialize()
        {
            bool ok = base.Initialize();

            if (ok)
            {
                // Start the service
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.RallaraWeighingSettings); 
                this.Activity.Execute();
            }

            return ok;
        }


        /// <summary>
        /// This sends the same object that was handed to the control back through the running
        /// activity. Completed is answered with a "Done" message.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            this.Activity.Execute(this.settings);
        }

        public override void Close(ModuleCloseMethod method)
        {
            base.Close(method);
        }

        protected override bool OnServiceNotification(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
        {
            bool handled = true;
            ActivityResult result = e.Result;
            object data = result.Data;

            switch (result.State)
            {
                // The argument-less Execute here leads to the Updated notification that builds
                // the UI.
                case ActivityEventState.Started:
                    // Service should update the class it created
                    this.Activity.Execute();
                    break;

                case ActivityEventState.Updated:
                    WeighingSettings settings = result.Data as WeighingSettings;
                    this.InitializeUI(settings);
                    break;

                case ActivityEventState.Completed:
                    XtraMessageBox.Show(this, "Done", Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;

                case ActivityEventState.Progress:
                    break;

                default:
                    handled = base.OnServiceNotification(sender, e);
                    break;
            }

            return handled;
        }

        /// <summary>
        /// Each call creates a new control and adds it to the scroll area. The field and the
        /// control share one settings reference.
        /// </summary>
        private void InitializeUI(WeighingSettings settings)
        {
            this.settings = new WeighingSettings();
            this.settings = settings;

            this.WeighingSettingsCtrl = new RallaraWeighingSettings(settings);
            this.WeighingSettingsCtrl.Anchor = ((AnchorStyles.Top
               | AnchorStyles.Bottom)
               | AnchorStyles.Left)
               | AnchorStyles.Right;
            this.WeighingSettingsCtrl.Dock = DockStyle.Fill;
            this.xtraScrollableControl1.Controls.Add(this.WeighingSettingsCtrl);
            
        }

        private void ModuleWeighingSettings_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }
    }
}
