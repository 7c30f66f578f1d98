using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// This activity reads the calibration history from the device.
    /// </summary>
    public class CalibrationHistory : Activity
    {
        /// <summary>
        /// Updated event handler for the DevicePackage ExecuteCommand object that was used to process the GetCalibrationJournal command.
        /// </summary>
        void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // A cancel event is ignored as well, so a cancelled read does not report further data.
            if (this.Done == true || e.Result.State == ActivityEventState.Cancel)
            {
                return;
            }

            CommandResult Result = (CommandResult)e.Result.Data;

            // CalibrationHistory activity Result.Data is a CalibrationHistoryResult object that contains data
            // retrieved from the device.
            this.Result.Data = result;

            // CalibrationHistory activity initializes the activity's state to Busy.
            this.Result.State = ActivityEventState.Busy;
            switch (Result.Status)
            {
                case ResponseStatus.Responding:
                case ResponseStatus.Success:
                    // The mode is fixed from the command on the first line that is received and
                    // then kept.
                    if (result.HistoryMode == DeviceHistoryMode.Unknown)
                    {
                        // Both journal command IDs, the standard one and the Rainbow one, mean the
                        // service history.
                        if (command.Command.ID == CommandID.GetCalibrationJournal || command.Command.ID == (CommandID)CommandDataNSX.GetCalibrationJournal)
                        {
                            result.HistoryMode = DeviceHistoryMode.ServiceCalibrationHistory;
                        }
                        else
                        {
                            result.HistoryMode = DeviceHistoryMode.UserCalibrationHistory;
                        }
                    }

                    // Every line is stored, including the final Success line.
                    result.HistoryEntry = Result.RawData;
                    result.GoToNextHistoryEntry();

                    if (Result.Status == ResponseStatus.Success)
                    {
                        this.Done = true;

                        this.Result.State = ActivityEventState.Done;
                    }

                    break;

                case ResponseStatus.UserInterrupt:
                    this.Result.Error = DevicePackageError.UserInterruptionError;
                    this.Result.State = ActivityEventState.Error;
                    break;

                case ResponseStatus.CommandNotAvail:
                    this.Result.State = ActivityEventState.Error;
                    this.Result.Error = DevicePackageError.CommandNotAvailableError_CalibrationHistory;
                    break;
            }
            Update();   // report that data has been updated
        }

        #region Properties

        /// <summary>
        /// Contains state information that is passed to DevicePackage when executed.
        /// </summary>
        private ExecuteCommand command;

        /// <summary>
        /// Contains the result of the history command.
        /// </summary>
        private CalibrationHistoryResult result;

        #endregion

        #region Activity
        /// <summary>
        /// Executes a CalibrationHistory activity.
        /// </summary>
        /// <param name="args">The first argument specifies whether the service calibration history is read.</param>
        /// <returns>True if the activity executed properly; false otherwise.</returns>
        public override bool Execute(params object[] args)
        {
            if (!this.Result.Initialized)
            {
                if (this.DeviceContext.Protocol != null)
                {
                    this.DeviceContext.Protocol.ResetFlags();
                }

                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedEventHandler);
                this.Result.Initialized = true;
            }

            // args[0] must be a bool; it is cast without a check.
            bool serviceCalibration = (bool)args[0];
            CommandID commandId = default(CommandID);

            // The platform chooses the parser for the entry format; this happens on every Execute,
            // so a new result object replaces the old one.
            Platforms devicePlatform = DeviceManager.Instance.GetDevicePlatform();
            if (devicePlatform == Platforms.Pegasus)
            {
                result = new FireFoxCalibrationHistoryResult(serviceCalibration);
            }
            else if (devicePlatform == Platforms.Rainbow)
            {
                result = new CalibrationHistoryXpCommandResult(serviceCalibration);
            }
            else
            {
                result = new CalibrationHistoryResult(serviceCalibration);
            }

            // Service history reads the calibration journal and user history reads the adjustment
            // history, each with the Rainbow command on that platform.
            if (serviceCalibration == true)
            {
                if (devicePlatform == Platforms.Rainbow)
                {
                    commandId = (CommandID)CommandDataNSX.GetCalibrationJournal;
                }
                else
                {
                    commandId = CommandID.GetCalibrationJournal;
                }
            }
            else
            {
                if (devicePlatform == Platforms.Rainbow)
                {
                    commandId = (CommandID)CommandDataNSX.GetAdjustmentHistory;
                }
                else
                {
                    commandId = CommandID.GetAdjustmentHistory;
                }
            }
            return command.Execute(commandId, null);
        }

        /// <summary>
        /// Ends an activity.
        /// </summary>
        public override void End()
        {
            command.End();
            base.End();
        }
        #endregion
    }
}
