using System;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// This activity reads the administration history from the device.
    /// </summary>
    public class AdminHistory : Activity
    {
        /// <summary>
        /// Updated event handler for the DevicePackage ExecuteCommand object that was used to process the GetAdminHistory command.
        /// </summary>
        void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Events that arrive after completion are ignored so a finished result is not
            // overwritten.
            if (this.Done == true)
            {
                return;
            }

            CommandResult Result = (CommandResult)e.Result.Data;

            // AdminHistory activity Result.Data is an AdminHistoryResult object that contains data
            // retrieved from the device.
            this.Result.Data = result;

            // AdminHistory activity initializes the activity's state to Busy.
            this.Result.State = ActivityEventState.Busy;
            // The state is set to Busy first and is only changed to Done or Error below.
            switch (Result.Status)
            {
                case ResponseStatus.Responding:
                case ResponseStatus.Success:
                    // Only lines with at least three items carry an entry; shorter lines are not
                    // stored.
                    if (Result.Items.Count > 2)
                    {
                        if (Result.Items[2].Item != null) //in case the last history entry is not empty
                        {
                            result.HistoryEntry = Result.RawData;
                            // Advancing after each stored line keeps the parsed fields in step
                            // with the newest entry.
                            result.GoToNextHistoryEntry();
                            Update();
                        }
                    }

                    if (Result.Status == ResponseStatus.Success)
                    {
                        // A Success line whose third item is null is the closing line that ends
                        // the history.
                        if (Result.Items[2].Item == null) //Number == null means that the device sent the last responseline "AdminHistory" and all history entries are returned
                        {
                            // The header line is always stored, so fewer than two entries means
                            // the history is empty and Data is cleared to null.
                            if (result.AllEntries.Count < 2) //only the header line has been returned, so we have no results in the history
                                this.Result.Data = null;

                            this.Done = true;                           

                            this.Result.State = ActivityEventState.Done;

                            Update();
                        }
                    }

                    // The Responding and Success paths return here, so the Update call at the end
                    // of the method runs only for the error states.
                    return;

                case ResponseStatus.UserInterrupt:
                case ResponseStatus.CommandNotAvail:
                    this.Result.State = ActivityEventState.Error;
                    this.Result.Error = DevicePackageError.CommandNotAvailableError_AdminHistory;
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
        private AdminHistoryResult result;
        #endregion

        #region Activity
        /// <summary>
        /// Executes an AdminHistory activity.
        /// </summary>
        /// <param name="args">AdminHistory does not use any arguments.</param>
        /// <returns>True if the activity executed properly; false otherwise.</returns>
        public override bool Execute(params object[] args)
        {
            // Setup runs once; a repeated Execute sends the command again through the same
            // ExecuteCommand and keeps the collected entries.
            if (!this.Result.Initialized)
            {
                if (this.DeviceContext.Protocol != null)
                {
                    this.DeviceContext.Protocol.ResetFlags();
                }

                result = new AdminHistoryResult()
                {
                    HistoryMode = DeviceHistoryMode.AdminHistory
                };

                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedEventHandler);
                this.Result.Initialized = true;
            }

            return command.Execute(CommandID.GetAdminHistory, null);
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
