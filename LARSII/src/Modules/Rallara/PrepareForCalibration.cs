using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.Tests;


namespace LARSII.Modules.Rallara
{
    /// <summary>
    /// The PrepareForCalibration module presents the service technician with: 
    ///             1. Summary info about completed calibrations.
    ///             2. Controls to load weighing settings.
    /// </summary>
    public partial class PrepareForCalibration : LarsModuleBase
    {
        /// <summary>
        /// The signature matches InitializeTabPages, so Invoke can re-enter that method on the UI
        /// thread.
        /// </summary>
        private delegate void DelInitializeTabPages(List<CalibrationData> inCalibrationList, List<MinWeighData> inMinWeighData, Weight inMaxWeight);

        /// <summary>
        /// Null means no calibration is selected, and the page-changing handler then blocks the tab
        /// switch.
        /// </summary>
        WeighingSettings SettingsToLoad;
        private CalibrationSummary moduleCalibrationSummary;
        private CalibrationEditWeighingSettings WeighingSettingsCtrl;

        public PrepareForCalibration()
        {
            this.InitializeComponent();

            // Set close button
            this.CancelButton = this.buttonCancel;
            this.CancelButton.Text = "Close";
        }

        /// <summary>
        /// This is called from Load. The DaVinciManager service answers with a Started notification
        /// carrying the calibration list, the min weigh data and the max weight.
        /// </summary>
        public override bool Initialize()
        {
            bool ok = base.Initialize();

            if (ok)
            {
                // Start the service to gether Calibration list and min weigh data collected for 350 requirement
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.RallaraPrepCalibration);
                this.Activity.Execute();
            }

            return ok;
        }

        public override void Close(ModuleCloseMethod method)
        {
            base.Close(method);
        }

        protected override bool OnServiceNotification(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
        {
            bool handled = true;
            ActivityResult result = e.Result;
            DaVinciManagerTestResult testResult = result.Data as DaVinciManagerTestResult;
            Weight inMaxWeight = new Weight(testResult.MaxWeight, testResult.MaxWeightUnit) ;

            switch (result.State)
            {
                case ActivityEventState.Started:
                    //Invoke callback to Initialize Tab pages and Controls
                    this.InitializeTabPages(testResult.ListCalibrationData, testResult.ListMinWeighData, inMaxWeight);
                    break;

                // Completed means the chosen settings reached the service profile. The modal
                // message box returns before the module closes with Ok.
                case ActivityEventState.Completed:
                    XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("WeighingSettingsLoadedSuccessfullyToServiceProfile"),
                                        Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Close(ModuleCloseMethod.Ok);
                    break;

                // Successful and Progress are consumed without action. Any other state goes to the
                // base handler.
                case ActivityEventState.Successful:
                case ActivityEventState.Progress:
                    break;

                default:
                    handled = base.OnServiceNotification(sender, e);
                    break;
            }

            return handled;
        }

        private void ModuleWeighingSettings_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }

        /// <summary>
        /// Member function that initializes Tab pages and controls on the tab pages
        /// </summary>
        /// <param name="inCalibrationList">List of calibration data</param>
        /// <param name="inAllMinWeighData">List of all min weigh data</param>
        /// <param name="inMaxWeight">Max weight limit</param>
        private void InitializeTabPages(List<CalibrationData> inCalibrationList, List<MinWeighData> inAllMinWeighData, Weight inMaxWeight)
        {
            // Service notifications may arrive off the UI thread. Invoke marshals the call, and
            // the return keeps the body from also running on the calling thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new DelInitializeTabPages(this.InitializeTabPages), inCalibrationList, inAllMinWeighData, inMaxWeight);
                return;
            }

            // Initialize page 1, indxes are zero based
            moduleCalibrationSummary = new CalibrationSummary(inCalibrationList);            

            moduleCalibrationSummary.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right;
            moduleCalibrationSummary.Dock = DockStyle.Fill;
            this.pageSelectCalibration.Controls.Add(moduleCalibrationSummary);

            // Initialize page 2, indxes are zero based        
            SettingsToLoad = new WeighingSettings();

            // The edit control starts with an empty WeighingSettings. The selected calibration's
            // values are loaded only when the page switch completes.
            this.WeighingSettingsCtrl = new CalibrationEditWeighingSettings(this.SettingsToLoad);            
            this.WeighingSettingsCtrl.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right;
            this.WeighingSettingsCtrl.Dock = DockStyle.Fill; 
            this.pageLoadWeighingSettings.Controls.Add(this.WeighingSettingsCtrl);

        }

        /// <summary>
        /// This runs before every page switch, in either direction. Once the summary exists, the
        /// selection is re-read each time. Without a selected calibration the switch is cancelled,
        /// so SettingsToLoad is never null after a switch.
        /// </summary>
        private void tabCalibrationManager_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            if (this.moduleCalibrationSummary != null)
                this.SettingsToLoad = (moduleCalibrationSummary.CalibrationSelected == true) ? moduleCalibrationSummary.WeighingSettingsToLoad : null;

            // Verify that there is a selected calibration
            if (this.SettingsToLoad == null)
            {
                XtraMessageBox.Show(this, "Please select a calibration.", Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Question);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// This also runs when returning to the first page, reloading the same settings into the
        /// control.
        /// </summary>
        private void tabCalibrationManager_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Load calibration settings to last tab page
            this.WeighingSettingsCtrl.LoadSettings(this.SettingsToLoad);
        }
    }
}
