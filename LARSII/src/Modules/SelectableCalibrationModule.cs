/*
 * Shows eight calibration options as check boxes and sends them to the device as one bit mask.
 * When the control loads, Initialize starts the SelectableCalibration service and runs it once.
 * Notifications then fill the boxes on Complete, show an error on NotExecuted and close the module
 * with Ok on Successful. The Load button packs the boxes into a value and runs the same Activity
 * again with LoadValue, so Initialize must have set Activity before the button is used.
 */
using System;
using System.Windows.Forms;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using LARSII.Language;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;

namespace LARSII.Modules
{
    public partial class SelectableCalibrationModule : LarsModuleBase
    {
        public SelectableCalibrationModule()
        {
            InitializeComponent();

            CancelButton = buttonCancel;
        }

        public override bool Initialize()
        {
            // The service is started only when the base initialization succeeds; otherwise none is
            // started and false is returned.
            if (base.Initialize())
            {
                // start activity
                Activity = LarsApplication.Instance.StartService(this, LarsServiceId.SelectableCalibration);
                Activity.Execute();
                return (true);
            }
            else
                return (false);
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            SelectableCalibrationResult result = (e.Result.Data as SelectableCalibrationResult);

            switch (e.Result.State)
            {
                case ActivityEventState.NotExecuted:
                    ShowError(LanguageHelper.GetCaption("msgErrorNotExecute"));
                    break;
                case ActivityEventState.Complete:
                    // Each box matches the bit that LoadButton_Click gives it, from box 1 at 0x01
                    // up to box 8 at 0x80.
                    csSelection1.Checked = result.ExternalCalibrationPermissible;
                    csSelection2.Checked = result.InternalCalibrationPermissible;
                    csSelection3.Checked = result.FACTPermissible;
                    csSelection4.Checked = result.FACTSwitchOnOff;
                    csSelection5.Checked = result.FACTStatusActive;
                    csSelection6.Checked = result.CalibrationStatusExternal;
                    csSelection7.Checked = result.PowerOnFactActive;
                    csSelection8.Checked = result.TimeCalibrationPermissible;
                    break;
                case ActivityEventState.Successful:
                    Close(ModuleCloseMethod.Ok);
                    break;
            }    
            return true;
        }

        private void LoadButton_Click(object sender, EventArgs e)
        {
            // load parameter
            int value = 0;
            // Each checked box sets its own bit; for example, boxes 1 and 3 checked give 0x01 |
            // 0x04 = 0x05, and no box checked sends 0.
            if (csSelection1.Checked)
                value |= 0x01;
            if (csSelection2.Checked)
                value |= 0x02;
            if (csSelection3.Checked)
                value |= 0x04;
            if (csSelection4.Checked)
                value |= 0x08;
            if (csSelection5.Checked)
                value |= 0x10;
            if (csSelection6.Checked)
                value |= 0x20;
            if (csSelection7.Checked)
                value |= 0x40;
            if (csSelection8.Checked)
                value |= 0x80;

            Activity.Execute(DevicePackageFunction.LoadValue, value);
        }

        private void SelectableCalibration_Load(object sender, EventArgs e)
        {
            Initialize();
        }
    }
}
