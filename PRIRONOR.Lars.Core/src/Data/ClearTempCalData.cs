using System;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// temperature calibration data reset AC1
    /// </summary>
    public class ClearTempCalData : Activity
    {
        /// <summary>
        /// actual result 
        /// </summary> 
        private ClearTempCalDataResult activityResult;

        /// <summary>
        /// actual running command
        /// </summary>
        private ExecuteCommand command;

        /// <summary>
        /// constructor
        /// </summary>
        public ClearTempCalData()
        {
            activityResult = new ClearTempCalDataResult();
            // The result object is published once here, and the status updates below mutate the
            // same instance.
            this.Result.Data = activityResult;
        }

        /// <summary>
        /// end of activity
        /// </summary>
        public override void End()
        {
            if (this.command != null)
            {
                // Ends any command in flight before the base activity ends, so a late reply does
                // not drive a finished activity.
                this.command.End();
            }
            base.End();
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

                // Cleared before the Initializing notification. A listener must set it to true to
                // let the activity go on; otherwise Execute returns false and no command is
                // created.
                this.Result.UserData = false;
                // notification about activity begin
                this.Update(ActivityEventState.Initializing);
                // The unboxing cast throws if a listener leaves a non-bool value here.
                if ((bool)this.Result.UserData == false)
                {
                    // acting object is not ready to activity or an error was declared be caller
                    return false;
                }

                this.command = new ExecuteCommand();
                this.command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedHandler);
                // Setup runs only once, but each call to Execute restarts the write sequence from
                // the first line.
                this.Result.Initialized = true;
            }

            // Set before the command starts, so the accepted-reply handler knows which line was
            // written.
            this.activityResult.Status = ClearTempCalDataStatus.WriteFirstLine;

            if (this.DeviceContext.BasePlatform == Platforms.Hardy)
            {
                this.command.Execute(CommandID.ClearCalTempData, null);
            }
            else
            {
                // The data-block map is read twice; only a map whose text starts with "BF." uses 0
                // as the first-line value, otherwise -1 is used.
                if (this.DeviceContext.GetDataFromDataBlock(DataID.DataBlockMap).Data != null &&
                    this.DeviceContext.GetDataFromDataBlock(DataID.DataBlockMap).Data.ToString().StartsWith("BF."))
                {
                    this.command.Execute(CommandID.ClearRange, new CommandArgs(0, 0d));
                }
                else
                {
                    this.command.Execute(CommandID.ClearRange, new CommandArgs(0, -1d));
                }
            }

            // command is initiated, wait it response 
            return true;
        }

        /// <summary>
        /// activity stopping - action for command updating event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandUpdatedHandler(object sender, UpdatedEventArgs e)
        {
            // A null or non-CommandResult payload throws on the Status read below.
            CommandResult commandResult = e.Result.Data as CommandResult;

            switch (commandResult.Status)
            {
                case ResponseStatus.Success:
                    this.Update(ActivityEventState.Done);
                    break;

                // Each accepted reply moves one line ahead, giving at most three writes: line 0,
                // then 1, then 2. An accept after the third line is ignored, so the activity then
                // waits for another reply.
                case ResponseStatus.Accepted:
                    // command clear range was accepted, but not all device methods were updated
                    // second, or third line write is needed otherways
                    switch (activityResult.Status)
                    {
                        case ClearTempCalDataStatus.WriteFirstLine:
                            activityResult.Status = ClearTempCalDataStatus.WriteSecondLine;
                            this.command.Execute(CommandID.ClearRange, new CommandArgs(1, 0d));
                            break;
                        case ClearTempCalDataStatus.WriteSecondLine:
                            activityResult.Status = ClearTempCalDataStatus.WriteThirdLine;
                            this.command.Execute(CommandID.ClearRange, new CommandArgs(2, 0d));
                            break;
                        default:
                            break;
                    }
                    break;

                case ResponseStatus.Error:
                case ResponseStatus.Timeout:
                case ResponseStatus.LockedMenu:
                    // Timeout and locked-menu results pass on the command's own error rather than
                    // a fixed code.
                    this.Result.Error = e.Result.Error;
                    this.Update(ActivityEventState.Error);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// reset temperature data activity
    /// </summary>
    public class ClearTempCalDataResult : ActivityResult
    {
        /// <summary>
        /// activity status
        /// </summary>
        public ClearTempCalDataStatus Status { get; set; }
    }
}
