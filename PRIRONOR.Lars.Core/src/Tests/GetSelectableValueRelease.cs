/*
 * Probes which value-release settings the current device accepts. It reads the weighing settings
 * once, then writes them back repeatedly with only the value-release field changed, recording each
 * successful write as one bit. Execute issues one command per step, and Command_Updated handles
 * the reply before calling Execute again. When the candidates run out, the original value release
 * is written back, and the reply to that write stores the mask under SELECTABLE_VALUE_RELEASE and
 * calls Update.
 */
using System;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.Lars.Core.Data;
using ValueRelease = PRIRONOR.Lars.Core.Data.ValueRelease;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
    public class GetSelectableValueRelease: Activity
    {
        private WeighingSettings originalWeighingSettings;
        private int selectableValueReleaseAsInt;
        /// <summary>
        /// Starts at -1 so the first pre-increment probes 0. While a write is pending, it holds the
        /// value being tried, which becomes the bit index.
        /// </summary>
        private int valueReleaseID = -1;
        private bool taskFinished;
        protected ExecuteCommand command;

        #region Constructor / Destructor ...

        public GetSelectableValueRelease()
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
                int idToEdit = ++valueReleaseID;    // um eins erhoehen
                // IsDefined checks against the Data.ValueRelease alias, and the scan ends at the
                // first integer with no member. A gap in the enum values therefore cuts off any
                // values after it.
                if (!Enum.IsDefined(typeof(ValueRelease), idToEdit))
                {
                    // prewogrammierte Ableseart wiederherstellen
                    idToEdit = (int)originalWeighingSettings.ValueRelease;

                    // Task fertig
                    taskFinished = true;
                }  

                // Value release is the third argument. The other four come unchanged from the
                // settings read at start, in the order mode, environment, value release, auto
                // zero, readability.
                CommandArgs weighingSettings = new CommandArgs((int)originalWeighingSettings.WeighingMode, (int)originalWeighingSettings.WeighingEnvironment, idToEdit, (int)originalWeighingSettings.AutoZero, (int)originalWeighingSettings.Readability);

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

            // taskFinished was set when the restoring write was sent, so that write's reply is
            // never counted as a probe result.
            if (taskFinished)
            {
                string[] currentWeighingSetting = new string[4];
                currentWeighingSetting[0] = "XP0372";
                currentWeighingSetting[1] = "A";
                currentWeighingSetting[2] = this.selectableValueReleaseAsInt.ToString();
                currentWeighingSetting[3] = "0";
                DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(SmartDataID.SELECTABLE_VALUE_RELEASE, currentWeighingSetting);

                Update();
                return;
            }

            if (resultData.ID == BuildInCommandID.GET_WEIGHING_SETTINGS || resultData.ID == BuildInCommandID.GET_WEIGHING_SETTINGS_OLD)
            {
                originalWeighingSettings = new WeighingSettings(resultData);
                Result.Initialized = true;
            }
            else
            {
                if (resultData.ID == BuildInCommandID.SET_WEIGHING_SETTINGS || resultData.ID == BuildInCommandID.SET_WEIGHING_SETTINGS_OLD)
                {
                    // A rejected write leaves its bit clear. For example, if values 0 and 1 are
                    // accepted, the mask is 1 + 2 = 3.
                    if (resultData.Status == ResponseStatus.SUCCESS)
                        selectableValueReleaseAsInt += (1 << valueReleaseID);   // Fas schiebung nach links
                }
            }

            Execute();
        }

    }
}
