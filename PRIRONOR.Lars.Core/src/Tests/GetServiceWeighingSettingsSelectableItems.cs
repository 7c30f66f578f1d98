/*
 * Runs, one after another, the probes for each weighing-settings list that the device data block
 * does not yet hold as configured, then signals completion. The constructor decides which of the
 * five lists are needed. Execute starts the first pending one in a fixed order and clears its
 * flag, and CurrentActivity_Updated ends that child and calls Execute for the next. When no flag
 * is left, Execute finds no child and calls Update, so this activity's own Updated event fires
 * only after every needed probe has reported.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
    public class GetServiceWeighingSettingsSelectableItems : Activity
    {
        protected ExecuteCommand command;

        /// <summary>
        /// Each flag is true while its list still has to be probed. Execute clears it as soon as
        /// the matching child is created, so no probe runs twice.
        /// </summary>
        private bool getSelectableWeighingMode;
        private bool getSelectableEnvironment;
        private bool getSelectableValueRelease;
        private bool getSelectableAutoZero;
        private bool getSelectableReadability;

        private Activity currentActivity;

        #region Constructor / Destructor ...

        public GetServiceWeighingSettingsSelectableItems()
        {
            DataItem selectableWeighingMode = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(SmartDataID.SELECTABLE_WEIGHING_MODE);
            // Any status other than CONFIGURED counts as missing, so lists already present in the
            // data block are skipped.
            if (selectableWeighingMode.Status != DataItemState.CONFIGURED)
                getSelectableWeighingMode = true;

            DataItem selectableEnvironment = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(SmartDataID.SELECTABLE_ENVIRONMENT);
            if (selectableEnvironment.Status != DataItemState.CONFIGURED)
                getSelectableEnvironment = true;

            DataItem selectableValueRelease = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(SmartDataID.SELECTABLE_VALUE_RELEASE);
            if (selectableValueRelease.Status != DataItemState.CONFIGURED)
                getSelectableValueRelease = true;

            DataItem selectableAutoZero = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(SmartDataID.SELECTABLE_AUTO_RELEASE);
            if (selectableAutoZero.Status != DataItemState.CONFIGURED)
                getSelectableAutoZero = true;

            DataItem selectableReadability = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(SmartDataID.SELECTABLE_READABILITY);
            if (selectableReadability.Status != DataItemState.CONFIGURED)
                getSelectableReadability = true;
        }
        public override void End()
        {
            // Ending during the sequence detaches and ends the running child, so its later reply
            // cannot restart Execute.
            if (currentActivity != null)
            {
                currentActivity.Updated -= CurrentActivity_Updated;
                currentActivity.End();
                currentActivity = null;
            }
            if (command != null)
                command.End();
            base.End();
        }
        #endregion

        #region Public Methods...
        public override bool Execute(params object[] args)
        {
            // The order weighing mode, environment, value release, auto zero, readability is fixed
            // by this if-else chain, and only one child runs at a time.
            if (getSelectableWeighingMode)
            {
                currentActivity = new GetSelectableWeighingMode();
                getSelectableWeighingMode = false;
            }
            else if(getSelectableEnvironment)
            {
                currentActivity = new GetSelectableEnvironment();
                getSelectableEnvironment = false;
            }
            else if(getSelectableValueRelease)
            {
                currentActivity = new GetSelectableValueRelease();
                getSelectableValueRelease = false;
            }
            else if(getSelectableAutoZero)
            {
                currentActivity = new GetSelectableAutoZero();
                getSelectableAutoZero = false;
            }
            else if(getSelectableReadability)
            {
                currentActivity = new GetSelectableReadability();
                getSelectableReadability = false;
            }


            // currentActivity is null here only when no flag was set, because the updated handler
            // nulls it before calling Execute.
            if (currentActivity != null)
            {
                currentActivity.Updated += CurrentActivity_Updated;
                currentActivity.Execute();    
            }
            else
            {
                Update();
            }
            return true;
        }

        private void CurrentActivity_Updated(object sender, UpdatedEventArgs e)
        {
            // The handler is detached before the child is ended, and the field is cleared, so the
            // following Execute sees no running child and can pick the next flag.
            currentActivity.Updated -= CurrentActivity_Updated;
            currentActivity.End();
            currentActivity = null;
            Execute();
        }
        #endregion

        protected virtual void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult resultData = e.Result.Data as CommandResult;
        }
    }
}
