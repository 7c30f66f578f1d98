using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// This activity clears the Password and ID from the device.
    /// </summary>
    public class ClearPasswordAndId : Activity
    {
        #region Activity class handling

        /// <summary>
        /// Updated event handler for the DevicePackage ExecuteCommand object that was used to process the ClearPasswordAndId command.
        /// </summary>
        void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            switch (e.Result.State)
            {
                case ActivityEventState.Done:
                    CommandResult result = e.Result.Data as CommandResult;
                    // After activation the clear command is sent; any other Done result finishes
                    // the activity.
                    if (result.ID == (int)CommandID.monActivate)
                    {
                        // The monitor is now activated.
                        // Clear the password and ID.
                        command.Execute(CommandID.monClearPasswordAndId, new CommandArgs(string.Empty));
                    }
                    else
                    {
                        Result = e.Result;
                        Update();
                    }
                    break;

                case ActivityEventState.Error:
                    Result = e.Result;
                    Update();
                    break;
            }
        }
        #endregion //Event Handlers

        #region Properties

        /// <summary>
        /// Contains state information that is passed to DevicePackage when executed.
        /// </summary>
        private ExecuteCommand command;
        #endregion

        #region Activity
        /// <summary>
        /// Executes the ClearPasswordAndId Activity.
        /// </summary>
        /// <param name="args">Activity does not accept arguments.</param>
        /// <returns>True if the operation was successfully initiated; false otherwise.</returns>
        public override bool Execute(params object[] args)
        {
            if (!this.Result.Initialized)
            {
                if (this.DeviceContext.Protocol != null)
                {
                    this.DeviceContext.Protocol.ResetFlags();
                }

                Result.State = ActivityEventState.Start;
                Update();

                // If the executor requested the direct execute ...
                if ((bool)this.Result.Data == false)
                {
                    // The command shall not executed directly !
                    this.Result.State = ActivityEventState.Idle; // Report that the command has been handled properly ...
                    Update();
                    return true;
                }

                this.Result.Initialized = true;
            }

            command = new ExecuteCommand();
            command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedEventHandler);

            // Unlike the ELoader activity, there is no timeout here, so completion relies on the
            // command's own events.
            return command.Execute(CommandID.ClearPasswordAndId, null);
        }

        /// <summary>
        /// Ends the ClearPasswordAndId Activity.
        /// </summary>
        public override void End()
        {
            if (command != null)
            {
                command.End();
            }

            base.End();
        }
        #endregion
    }
}
