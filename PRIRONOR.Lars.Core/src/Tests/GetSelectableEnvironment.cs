/*
 * Finds which weighing environments the balance accepts by setting each one in turn and then
 * restoring the original. The first Execute reads the current settings, and each reply calls
 * Execute again, which sends the next environment with the other settings unchanged. Every set
 * reply ending in EndOfDialog adds that environment's bit to a mask, and after the restoring
 * command the mask is written as text into the device data block before Update.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    using System;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.Task;
    using PRIRONOR.DevicePackage.Devices;

    public class GetSelectableEnvironment : Activity
    {
        /// <summary>
        /// Starts at -1 so the first pre-increment tries 0.
        /// </summary>
        private int environmentID = -1;

        protected ExecuteCommand command;

        private Data.WeighingSettings originalWeighingSettings;

        private int selectableEnvironmentAsInt;

        private bool taskFinished;

        public GetSelectableEnvironment()
        {
            this.Result = new ActivityResult();
        }

        public override void End()
        {
            if (command != null)
            {
                command.End();
            }

            base.End();
        }

        /// <summary>
        /// Executes this activity
        /// </summary>
        /// <param name="args">arguments</param>
        /// <returns>success</returns>
        public override bool Execute(params Object[] args)
        {
            if (!Result.Initialized)
            {
                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(Command_Updated);

                DataItem property = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceWeighingSettingsGetCommand);
                CommandID id = (CommandID)property.Data;
                command.Execute(id, null);
            }
            else {
                //Check if we have reached the end of the enum
                var environmentID = ++this.environmentID;
                // The walk stops at the first integer that is not a WeighingEnvironment member;
                // that step sends the original environment and marks the task finished instead of
                // trying a new value.
                if (!Enum.IsDefined(typeof(PRIRONOR.Lars.Core.Data.WeighingEnvironment), environmentID))
                {
                    environmentID = (int)originalWeighingSettings.WeighingEnvironment;
                    this.taskFinished = true;
                }

                CommandArgs commadArguemnt = new CommandArgs((int)originalWeighingSettings.WeighingMode, environmentID, (int)originalWeighingSettings.ValueRelease, (int)originalWeighingSettings.AutoZero, (int)originalWeighingSettings.Readability);

                DataItem property = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceWeighingSettingsSetCommand);
                CommandID id = (CommandID)property.Data;
                command.Execute(id, commadArguemnt);
            }
            return true;
        }

        protected virtual void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult response = e.Result.Data as CommandResult;

            if (taskFinished)
            {
                // The mask goes in as decimal text; for example, with environments 0, 1 and 3
                // accepted it is 1 + 2 + 8 = 11, written as "11".
                string[] weighingEnvCommandArguments = { "XP0371", "A", selectableEnvironmentAsInt.ToString(), "0" };
                DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(DataID.GetSelWeighingEnvi, weighingEnvCommandArguments);

                Update();
            }
            else {
                if (response.ID == (int)CommandID.GetServiceWeighingSettings || response.ID == (int)CommandID.GetServiceWeighingSettingsXM1084)
                {
                    originalWeighingSettings = new Data.WeighingSettings(response);

                    this.Result.Initialized = true;
                    //We are interested in capturing only the result values, not the result data (updated in the Update() method due to EndOfDialog)
                }
                else if (response.ID == (int)CommandID.SetServiceWeighingSettings || response.ID == (int)CommandID.SetServiceWeighingSettingsXM1084)
                {
                    if (response.Status == ResponseStatus.EndOfDialog)
                    {
                        // Only EndOfDialog counts as accepted; the field, not the local copy,
                        // gives the bit position.
                        selectableEnvironmentAsInt += 1 << this.environmentID;
                    }
                }

                // Also called after the get reply, where it starts the walk because Initialized is
                // now true.
                this.Execute();
            }
        }
    }
}
