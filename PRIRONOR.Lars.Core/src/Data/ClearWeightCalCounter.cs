using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// clear date of calibration AC1
    /// </summary>
    public class ClearWeightCalCounter : Activity
    {
        /// <summary>
        /// actual result 
        /// </summary> 
        private ClearWeightCalCounterResult activityResult;

        /// <summary>
        /// actual running command
        /// </summary>
        private ExecuteCommand command;

        /// <summary>
        /// constructor
        /// </summary>
        public ClearWeightCalCounter()
        {
            activityResult = new ClearWeightCalCounterResult();
            this.Result.Data = activityResult;
        }

        /// <summary>
        /// execute activity
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public override bool Execute(params object[] args)
        {
            if (!this.Result.Initialized)
            {
                if (this.DeviceContext.Protocol != null)
                {
                    this.DeviceContext.Protocol.ResetFlags();
                }
                // Recorded before the Initializing notification so listeners can already read the
                // platform mode.
                this.activityResult.PhoenixMode = (this.DeviceContext.Platform == Platforms.Phoenix);

                this.Result.UserData = false;
                // notification about activity begin
                this.Update(ActivityEventState.Initializing);
                // A listener must set UserData to true during Initializing, or no command is sent.
                if ((bool)this.Result.UserData == false)
                {
                    // acting object is not ready to activity or an error was declared be caller
                    return false;
                }

                this.command = new ExecuteCommand();
                this.command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedHandler);
                // Unlike ClearTempCalData, the command is sent only on the first call; later calls
                // to Execute return true without resending.
                if (this.DeviceContext.BasePlatform == Platforms.Hardy)
                {
                    this.command.Execute(CommandID.DoAutosensFORCETC, null);
                }
                else
                {
                    this.command.Execute(CommandID.ResetTempCounter, null);
                }

                this.Result.Initialized = true;
            }

            return true;
        }

        /// <summary>
        /// activity stopping - action for command updating event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandUpdatedHandler(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;

            switch (commandResult.Status)
            {
                case ResponseStatus.Success:
                    this.Update(ActivityEventState.Done);
                    break;
                case ResponseStatus.LockedMenu:
                    this.Result.Error = DevicePackageError.MenuLocked;
                    this.Update(ActivityEventState.Error);
                    break;
                // An accepted reply is only interim; the activity waits for a later success or
                // failure.
                case ResponseStatus.Accept:
                    break;
                // Any status not handled above, including timeout, is reported as a generic
                // activity failure.
                default:
                    this.Result.Error = CoreError.ActivityFailed;
                    this.Update(ActivityEventState.Error);
                    break;
            }
        }
    }

    /// <summary>
    /// clear the counter activity
    /// </summary>
    public class ClearWeightCalCounterResult : ActivityResult
    {
        /// <summary>
        /// phoenix platform mode
        /// </summary>
        public bool PhoenixMode { get; set; }
    }
}
