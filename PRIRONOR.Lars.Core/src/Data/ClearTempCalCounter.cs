/*
 * Sends one device command that clears a temperature calibration counter, but only after the
 * activity's listener confirms. On the first Execute the class resets protocol flags, records
 * PhoenixMode in its result and raises INPUT_REQUIRED. It continues only if the listener has set
 * Result.UserData to true. It then sends the command that fits the platform and marks itself
 * initialized. CommandUpdatedHandler turns the command's status replies into COMPLETED or FAILED
 * for this activity.
 */
using System;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Activity class for ClearTempCalCounter.
    /// </summary>
    public class ClearTempCalCounter : Activity
    {
        /// <summary>
        /// ClearTempCalCounter result.
        /// </summary>
        private ClearTempCalCounterResult activityResult;

        /// <summary>
        /// Command
        /// </summary>
        private ExecuteCommand command;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClearTempCalCounter"/> class.
        /// </summary>
        public ClearTempCalCounter()
                        : base()
        {
            // Result.Data holds this same object, so the PhoenixMode value written later in
            // Execute is what listeners read through Result.Data.
            this.activityResult = new ClearTempCalCounterResult();
            this.Result.Data = this.activityResult;
        }

        /// <summary>
        /// Execute command.
        /// </summary>
        /// <param name="args">arguments</param>
        /// <returns>true on success</returns>
        public override bool Execute(params Object[] args)
        {
            // All of the work runs once: after Initialized is set, later calls return true without
            // sending again. A declined prompt leaves Initialized false, so the next call asks the
            // listener again.
            if (this.Result.Initialized == false)
            {
                if (this.DeviceContext.Protocol != null)
                {
                    this.DeviceContext.Protocol.ResetFlags();
                }
                
                this.activityResult.PhoenixMode = this.DeviceContext.Platform == Platforms.Phoenix;

                // Do not send to firmware yet...
                this.Result.UserData = false;
                // The listener must answer during this Update call by leaving a bool in UserData,
                // because the cast below needs one. True lets the command go out; false, or no
                // change, ends Execute with false.
                this.Update(ActivityEventState.INPUT_REQUIRED);

                // exit cmd
                if ((bool)this.Result.UserData == false)
                {
                    return false;
                }

                this.command = new ExecuteCommand();
                this.command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedHandler);

                // The command ID is chosen by BasePlatform, while PhoenixMode above is taken from
                // Platform.
                if (this.DeviceContext.BasePlatform == Platforms.ApolloTSw)
                {
                    this.command.Execute(CommandID.CommandClearTempCalCtr, null);
                }
                else
                {
                    this.command.Execute(CommandID.CommandClearTempCalCounter, null);
                }

                this.Result.Initialized = true;
            }

            return true;
        }

        /// <summary>
        /// Command handler.
        /// </summary>
        /// <param name="sender">caller</param>
        /// <param name="e">event data</param>
        private void CommandUpdatedHandler(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;

            switch (commandResult.Status)
            {
                case ResponseStatus.Success:
                case ResponseStatus.ACCEPTED:
                    this.Update(ActivityEventState.COMPLETED);
                    break;
                // A rejection from the device is reported as a user cancel rather than as an
                // undefined error.
                case ResponseStatus.REJECTED:
                    this.Result.Error = DevicePackageError.USER_CANCEL;
                    this.Update(ActivityEventState.FAILED);
                    break;
                // INITIALIZED is an interim status and leaves the activity state as it is. Any
                // status not listed fails with UNDEFINED.
                case ResponseStatus.INITIALIZED:
                    break;
                default:
                    this.Result.Error = DevicePackageError.UNDEFINED;
                    this.Update(ActivityEventState.FAILED);
                    break;
            }
        }
    }
}
