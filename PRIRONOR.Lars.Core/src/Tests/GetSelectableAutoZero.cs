/*
 * Finds which auto-zero values the balance accepts by trying each one and then restoring the
 * original. The first Execute reads the current weighing settings. Every reply then calls Execute
 * again, which sends the next auto-zero value with the other four settings unchanged, and each set
 * reply ending in EndOfDialog adds that value's bit to a mask. When the next value is not an
 * AutoZero member, the original value is sent back, and its reply writes a derived value into the
 * device data block and finishes with Update.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    using System;
    using System.Linq;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.Task;
    using PRIRONOR.DevicePackage.Devices;

    public class GetSelectableAutoZero : Activity
    {
        /// <summary>
        /// Starts at -1 so the first pre-increment tries 0.
        /// </summary>
        private int autoZeroID = -1;

        protected ExecuteCommand command;

        private Data.WeighingSettings originalWeighingSettings;

        /// <summary>
        /// Bit n is set when value n was accepted.
        /// </summary>
        private int selectableAutoZeroAsInt;

        private bool taskFinished;

        public GetSelectableAutoZero()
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
                var autoZeroID = ++this.autoZeroID;
                // The walk stops at the first integer that is not a member, so only values
                // contiguous from 0 are tried; the local copy is then replaced by the original
                // value while the field keeps the out-of-range number.
                if (!Enum.IsDefined(typeof(PRIRONOR.Lars.Core.Data.AutoZero), autoZeroID))
                {
                    autoZeroID = (int)originalWeighingSettings.AutoZero;
                    this.taskFinished = true;
                }
                
                CommandArgs commadArguemnt = new CommandArgs((int)originalWeighingSettings.WeighingMode, (int)originalWeighingSettings.WeighingEnvironment, (int)originalWeighingSettings.ValueRelease, autoZeroID, (int)originalWeighingSettings.Readability);

                DataItem property = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceWeighingSettingsSetCommand);
                CommandID id = (CommandID)property.Data;
                command.Execute(id, commadArguemnt);
            }
            return true;
        }

        protected virtual void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult response = e.Result.Data as CommandResult;

            // This branch answers the restoring set command; its reply status is not checked.
            if (taskFinished)
            {
                int val = (int)originalWeighingSettings.AutoZero;

                //For compatibility with LFT, we have to check if we only have 3 selectable options
                //so we can append the values correctly
                if (selectableAutoZeroAsInt > 2)
                {
                    // A mask above 2 means value 2 or higher was accepted, or both 0 and 1 were;
                    // for example, with 0 and 2 accepted the mask is 1 + 4 = 5, so an original
                    // value of 1 is written as 3.
                    val += 2;
                }

                //For compatibility with RB-2, Target Auto-Zero is shown as active for this IDM
                string deviceType = DeviceManager.Instance.GetDeviceTypeName();
                // Outside service mode, device type names with the checked prefix and either
                // marker get 1, whatever the device reported.
                if (!DeviceManager.Instance.ServiceModeStatus)
                {
                    if (deviceType.StartsWith("XPR"))
                    {
                        if (deviceType.Contains("/A") || deviceType.Contains("/M"))
                        {
                            val = 1;
                        }
                    }
                }

                // Only the last element varies, carrying val as decimal text; the array is written
                // to the GetSelAutoZero data entry.
                string[] autoZeroCommandArguments = { "XP0330", "A", "0.0", "0.0", val.ToString() };
                DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(DataID.GetSelAutoZero, autoZeroCommandArguments);

                Update();
            }
            else {

                if (response.ID == (int)CommandID.GetServiceWeighingSettings || response.ID == (int)CommandID.GetServiceWeighingSettingsXM1084)
                {
                    originalWeighingSettings = new Data.WeighingSettings(response);

                    // Setting Initialized here makes the Execute call below start the trial loop
                    // instead of reading the settings again.
                    this.Result.Initialized = true;
                    //We are interested in capturing only the result values, not the result data (updated in the Update() method due to EndOfDialog)
                }
                else if (response.ID == (int)CommandID.SetServiceWeighingSettings || response.ID == (int)CommandID.SetServiceWeighingSettingsXM1084)
                {
                    if (response.Status == ResponseStatus.EndOfDialog)
                    {
                        // Any status other than EndOfDialog leaves the bit clear, and the walk
                        // continues.
                        selectableAutoZeroAsInt += 1 << this.autoZeroID;
                    }
                }

                this.Execute();
            }
        }
    }
}
