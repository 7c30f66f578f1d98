/*
 * Determines which weighing modes the current device accepts. It cycles the mode field of its
 * weighing settings through every consecutive WeighingMode value from 0 and collects the
 * successful writes in a bit mask. The settings are read first, through the command ID stored in
 * the device data block. Each later write reuses the environment, value release, auto zero and
 * readability from that read. Execute and Command_Updated alternate until the original mode has
 * been restored, and that reply publishes the mask under SELECTABLE_WEIGHING_MODE and signals
 * completion through Update.
 */
using System;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
    public class GetSelectableWeighingMode: Activity
    {
        private WeighingSettings originalWeighingSettings;
        private int selectableWeighingModeAsInt;
        /// <summary>
        /// Serves as the bit index of the mode under test. By the time the reply handler reads it,
        /// Execute has already advanced it for that write.
        /// </summary>
        private int weighingModeID = -1;
        private bool taskFinished;
        protected ExecuteCommand command;

        #region Constructor / Destructor ...

        public GetSelectableWeighingMode()
        {
            Result = new ActivityResult();
        }
        public override void End()
        {
            if (command != null)
                command.End();
            base.End();
        }
        #endregion

        #region Public Methods...
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                command = new ExecuteCommand();
                command.Updated += Command_Updated;
                DataItem actualWeighingMode = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(SmartDataID.WEIGHING_SETTINGS_GETTING_COMMAND);
                CommandID getWeighingSettingsCommand = (CommandID)actualWeighingMode.Data;
                command.Execute(getWeighingSettingsCommand, null);
            }
            else
            {
                int idToEdit = ++weighingModeID;    // um eins erhoehen
                // If the next integer after the last tried mode is not a WeighingMode member, the
                // original mode is sent instead and no further mode is probed.
                if (!Enum.IsDefined(typeof(WeighingMode), idToEdit))
                {
                    // prewogrammierte Ableseart wiederherstellen
                    idToEdit = (int)originalWeighingSettings.WeighingMode;

                    // Task fertig
                    taskFinished = true;
                }  

                // Mode is the first argument. The write command ID is looked up in the data block
                // on every step.
                CommandArgs weighingSettings = new CommandArgs(idToEdit, (int)originalWeighingSettings.WeighingEnvironment, (int)originalWeighingSettings.ValueRelease, (int)originalWeighingSettings.AutoZero, (int)originalWeighingSettings.Readability);

                DataItem setCommandID = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(SmartDataID.WEIGHING_SETTINGS_EDITING_COMMAND);
                CommandID setWeighingSettingsCommand = (CommandID)setCommandID.Data;
                command.Execute(setWeighingSettingsCommand, weighingSettings);
            }
            return true;
        }
        #endregion

        protected virtual void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult resultData = e.Result.Data as CommandResult;

            if (taskFinished)
            {
                string[] currentWeighingSetting = new string[4];
                currentWeighingSetting[0] = "XP0348";
                currentWeighingSetting[1] = "A";
                currentWeighingSetting[2] = this.selectableWeighingModeAsInt.ToString();
                currentWeighingSetting[3] = "0";
                DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(SmartDataID.SELECTABLE_WEIGHING_MODE, currentWeighingSetting);

                Update();
                return;
            }

            // Both the current and the _OLD command IDs are matched, so either form of the
            // settings command is handled.
            if (resultData.ID == BuildInCommandID.GET_WEIGHING_SETTINGS || resultData.ID == BuildInCommandID.GET_WEIGHING_SETTINGS_OLD)
            {
                originalWeighingSettings = new WeighingSettings(resultData);
                Result.Initialized = true;
            }
            else
            {
                if (resultData.ID == BuildInCommandID.SET_WEIGHING_SETTINGS || resultData.ID == BuildInCommandID.SET_WEIGHING_SETTINGS_OLD)
                {
                    // Probing continues past a rejected mode while values stay defined. For
                    // example, if 0, 1 and 3 are accepted and 2 is rejected, the mask is 1 + 2 + 8
                    // = 11.
                    if (resultData.Status == ResponseStatus.SUCCESS)
                        selectableWeighingModeAsInt += (1 << weighingModeID);   // Fas schiebung nach links
                }
            }

            Execute();
        }
    }
}
