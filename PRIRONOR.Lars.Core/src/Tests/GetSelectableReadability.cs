/*
 * Finds which readability values the current device accepts by writing each candidate into its
 * weighing settings and keeping a bit mask of the writes that succeed. Execute sends one command
 * per step, and Command_Updated records the reply and calls Execute again, so the two form a loop.
 * The first step reads the current settings. After the last candidate, the original readability is
 * written back, and the reply to that write publishes the mask and calls Update.
 */
using System;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
     /// <summary>
    /// Älle moeglichen Wägeeinstellungen durchgehen und moegliche Aufloesungen am Objekt markieren 
    /// </summary>
    public class GetSelectableReadability : Activity
    {
        /// <summary>
        /// Filled by the first read; every later write copies its other four fields from here, so
        /// only readability changes.
        /// </summary>
        private WeighingSettings originalWeighingSettings;
        private int selectableReadabilityAsInt;
        /// <summary>
        /// Starts at -1 so the first pre-increment probes value 0. When a write reply arrives it
        /// still holds the value just tried, which Command_Updated uses as the bit index.
        /// </summary>
        private int readabilityID = -1;
        /// <summary>
        /// Set when the restoring write is sent, so that write's reply publishes the mask instead
        /// of being counted as a probe.
        /// </summary>
        private bool taskFinished;
        protected ExecuteCommand command;

        #region Constructor / Destructor ...

        public GetSelectableReadability()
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
                int idToEdit = ++readabilityID;    // um eins erhoehen
                // The scan stops at the first integer that is not a Readability member, so only
                // the unbroken run of values from 0 upward is probed.
                if (!Enum.IsDefined(typeof(Readability), idToEdit))
                {
                    // prewogrammierte Ableseart wiederherstellen
                    idToEdit = (int)originalWeighingSettings.Readability;

                    // Task fertig
                    taskFinished = true;
                }

                CommandArgs weighingSettings = new CommandArgs((int)originalWeighingSettings.WeighingMode, (int)originalWeighingSettings.WeighingEnvironment, (int)originalWeighingSettings.ValueRelease, (int)originalWeighingSettings.AutoZero, idToEdit);

                DataItem setCommandID = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(SmartDataID.WEIGHING_SETTINGS_EDITING_COMMAND);
                CommandID setWeighingSettingsCommand = (CommandID)setCommandID.Data;
                command.Execute(setWeighingSettingsCommand, weighingSettings);
            }
            return true;
        }
        #endregion
        #region Events OOP

        protected virtual void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult resultData = e.Result.Data as CommandResult;

            if (taskFinished)
            {
                string[] currentWeighingSetting = new string[4];
                currentWeighingSetting[0] = "XP0959";
                currentWeighingSetting[1] = "A";
                currentWeighingSetting[2] = this.selectableReadabilityAsInt.ToString();
                currentWeighingSetting[3] = "0";
                DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(SmartDataID.SELECTABLE_READABILITY, currentWeighingSetting);

                Update();
                return;
            }

            if (resultData.ID == BuildInCommandID.GET_WEIGHING_SETTINGS || resultData.ID == BuildInCommandID.GET_WEIGHING_SETTINGS_OLD)
            {
                // Setting Initialized makes the Execute call below switch from reading to writing.
                // Any other first reply leaves it false, and the read is sent again.
                originalWeighingSettings = new WeighingSettings(resultData);
                Result.Initialized = true;
            }
            else
            {
                if (resultData.ID == BuildInCommandID.SET_WEIGHING_SETTINGS || resultData.ID == BuildInCommandID.SET_WEIGHING_SETTINGS_OLD)
                {
                    // Bit n stands for readability value n. For example, if 0 and 2 succeed and 1
                    // is rejected, the mask is 1 + 4 = 5.
                    if (resultData.Status == ResponseStatus.SUCCESS)
                        selectableReadabilityAsInt += (1 << readabilityID);   // Fas schiebung nach links
                }
            }

            Execute();
        }

        #endregion
    }
}
