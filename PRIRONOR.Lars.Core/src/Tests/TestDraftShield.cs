using System.Diagnostics;
using PRIRONOR.DevicePackage.Kernel;
using System.Timers;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Tests
{
    #region Draft Shield Close

    
    /// <summary>
    /// Closes the draft shield by sending a device command. WM platforms are refused with an error.
    /// </summary>
    public class DraftShieldClose : Activity
    {
        private ExecuteCommand command;
        private PRIRONOR.DevicePackage.Kernel.Timeout timeOut;
        
        /// <summary>
        /// Initializes a new instance of the DraftShieldClose class.
        /// </summary>
        public DraftShieldClose()
        {
        }

        /// <summary>
        /// Setup runs once per instance; later calls reuse the command but create the timeout
        /// again.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            // Do this section only the first time after a new instance of this activity object was created
            if (!Result.Initialized)
            {
                //Remove any previous flags.
                if (DeviceContext.Protocol != null)
                    DeviceContext.Protocol.ResetFlags();

                // check if device supports this command
                if (DeviceContext.BasePlatform == Platforms.WM)
                { //WM devices are not supporting open/close of the draft shield
                    // Fails before any command is created, so End has nothing to release.
                    Result.Error = DevicePackageError.DRAFT_SHIELD_NOT_SUPPORTED;
                    this.Update(ActivityEventState.FAILED);
                    return false;
                }



                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
                Result.Initialized = true;
            }
            
            //start to time out 
            if (DeviceContext.BasePlatform == Platforms.Jaguar) // for all Jaguar runability units we need this solution
            {
                // Start Timeout in case connection is lost or no signal at all is received
                ReleaseTimeout();
                timeOut = PRIRONOR.DevicePackage.Kernel.Timeout.CreateTimeout(100);
                // Completion on Jaguar may come from this timeout instead of the device answer; it
                // is stopped here and only started after the command is sent.
                timeOut.TimeoutHandler += new TimeoutEventHandler(TimeOut_TimeoutHandler);
                timeOut.StopTimeOut();
            }

            // The argument is 1 on Jaguar and 0 elsewhere; DraftShieldOpen sends the same command
            // with the opposite values.
            bool lastState = command.Execute(CommandID.CLOSE_SHIELD, new CommandArgs((DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.Jaguar) ? 1 : 0));
            if (timeOut != null)
            {
                timeOut.StartTimeout();
            }

            return lastState;
        }

        void TimeOut_TimeoutHandler(object sender, TimeoutEventArgs e)
        {
            // On timeout the activity reports success, not failure.
            ReleaseTimeout();
            Result.State = ActivityEventState.COMPLETED;
            Update();
        }

        public override void End()
        {
            ReleaseTimeout();
            if (command != null)
            {
                command.End();
                command = null;
            }

            base.End();
        }

        private void ReleaseTimeout()
        {
            if (timeOut != null)
            {
                timeOut.StopTimeOut();
                timeOut.TimeoutHandler -= new TimeoutEventHandler(TimeOut_TimeoutHandler);
                timeOut.DeleteTimeout();
                timeOut = null;
            }
        }

        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            ReleaseTimeout();
            switch (e.Result.State)
            {
                case ActivityEventState.COMPLETED:
                    //  removes the subscription on the instace host channel
                    command.End();
                    // Cleared after ending so End does not end it a second time.
                    command = null;

                    CommandResult x = e.Result.Data as CommandResult;
                    // Completion is reported only for a CLOSE_SHIELD answer; other ids are
                    // ignored, though the command has already been ended.
                    if (x.ID == (int)CommandID.CLOSE_SHIELD)
                    {
                        Result.State = ActivityEventState.COMPLETED;
                        Update();
                    }


                    break;
                case ActivityEventState.FAILED:
                    Result.State = ActivityEventState.FAILED;
                    Result.Error = e.Result.Error;
                    Update();
                    break;
                default:                    
                    // Any state other than completed or failed is treated as a failure with an
                    // unknown error.
                    Result.State = ActivityEventState.FAILED;
                    Result.Error = DevicePackageError.UNKNOWN;
                    Update();
                    break;
            }
        }
    }

    #endregion

    #region Draft Shield Open


    /// <summary>
    /// Opens the draft shield with the same command id as closing; only the argument differs.
    /// </summary>
    public class DraftShieldOpen : Activity
    {
        private ExecuteCommand command;
        private PRIRONOR.DevicePackage.Kernel.Timeout timeOut;

        /// <summary>
        /// Initializes a new instance of the DraftShieldOpen class.
        /// </summary>
        public DraftShieldOpen()
        {
        }

        public override bool Execute(params object[] args)
        {           
            // Do this section only the first time after a new instance of this activity object was created
            if (!Result.Initialized)
            {
                //Remove any previous flags.
                if (DeviceContext.Protocol != null)
                    DeviceContext.Protocol.ResetFlags();

                // check if device supports this command
                if (DeviceContext.BasePlatform == Platforms.WM)
                { //WM devices are not supporting open/close of the draft shield
                    Result.Error = DevicePackageError.DRAFT_SHIELD_NOT_SUPPORTED;
                    this.Update(ActivityEventState.FAILED);
                    return false;
                }
               

                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
                Result.Initialized = true;
            }

            //start to time out 
            if (DeviceContext.BasePlatform == Platforms.Jaguar) // for all Jaguar runability units we need this solution
            {
                // Start Timeout in case connection is lost or no signal at all is received
                ReleaseTimeout();
                timeOut = PRIRONOR.DevicePackage.Kernel.Timeout.CreateTimeout(100);
                timeOut.TimeoutHandler += new TimeoutEventHandler(TimeOut_TimeoutHandler);
                timeOut.StopTimeOut();
            }

            bool ret = false;
            // A caller-given first argument overrides the platform default.
            if (args.Length > 0)
            {
                ret = command.Execute(CommandID.CLOSE_SHIELD, new CommandArgs(args[0]));
            }
            else
            {
                // 0 on Jaguar and 1 elsewhere, the reverse of DraftShieldClose.
                ret = command.Execute(CommandID.CLOSE_SHIELD, new CommandArgs((DeviceContext.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.Jaguar) ? 0 : 1));
            }
            if (timeOut != null)
            {
                timeOut.StartTimeout();
            }
            return ret;
        }

        void TimeOut_TimeoutHandler(object sender, TimeoutEventArgs e)
        {
            // Timeout is treated as successful completion, as in DraftShieldClose.
            ReleaseTimeout();
            Result.State = ActivityEventState.COMPLETED;
            Update();
        }

        public override void End()
        {
            ReleaseTimeout();
            if (command != null)
            {
                command.End();
                command = null;
            }

            base.End();
        }

        private void ReleaseTimeout()
        {
            if (timeOut != null)
            {
                timeOut.StopTimeOut();
                timeOut.TimeoutHandler -= new TimeoutEventHandler(TimeOut_TimeoutHandler);
                timeOut.DeleteTimeout();
                timeOut = null;
            }
        }

        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            ReleaseTimeout();
            switch (e.Result.State)
            {
                case ActivityEventState.COMPLETED:
                    //  removes the subscription on the instace host channel
                    command.End();
                    command = null;

                    CommandResult x = e.Result.Data as CommandResult;
                    // Answers are matched on CLOSE_SHIELD because that is the id this activity
                    // sends.
                    if (x.ID == (int)CommandID.CLOSE_SHIELD)
                    {   
                        Result.State = ActivityEventState.COMPLETED;
                        Update();
                    }

                    break;
                case ActivityEventState.FAILED:
                    Result.State = ActivityEventState.FAILED;
                    Result.Error = e.Result.Error;
                    Update();
                    break;
                default:
                    Result.State = ActivityEventState.FAILED;
                    Result.Error = DevicePackageError.UNKNOWN;
                    Update();
                    break;
            }
        }
    }

    #endregion
}
