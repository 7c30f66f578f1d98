/*
 * Reads and changes a device's service icon setting, sending one ExecuteCommand at a time and
 * guarding each with a timeout. The first Execute queries the current status; later calls with
 * Activate send a new setting. The mode field tells the shared reply handler which request it is
 * answering.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Holds the enabled flag, parsed from the device after a query or taken from the caller before
    /// a change.
    /// </summary>
    public class ServiceIconStatusResult
    {        
        public bool EnabledStatus { get; set; }

        public ServiceIconStatusResult(){}

        public ServiceIconStatusResult(bool status)
        {
            EnabledStatus = status;
        }

    }

    public class ServiceIconSetting : Activity
    {
        private ServiceIconStatusResult activityResult;
        private ExecuteCommand command;

        /// <summary>
        /// Deactivate marks a status query and ResetCounter a change request; the reply handler
        /// branches on this value.
        /// </summary>
        private DevicePackageFunction mode;

        /// <summary>
        /// Started with every command and stopped by any reply; if it fires first, the activity
        /// ends in error.
        /// </summary>
        private Timeout timeout;

        /// <summary>
        /// Uses timeout and command without null checks, so it expects Execute to have run first.
        /// </summary>
        public override void End()
        {
            timeout.TimeoutHandler -= OnTimeout;
            timeout.DeleteTimeout();
            command.End();
            base.End();
        }

        private void OnTimeout(object sender, TimeoutEventArgs e)
        {
            timeout.StopTimeOut();
            Result.State = ActivityEventState.Error;
            Result.Error = DevicePackageError.NoErrorMessageOnPanelW;
            Update();
        }

        public override bool Execute(params object[] args)
        {
            bool result = true;

            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                    DeviceContext.Protocol.ResetFlags();

                activityResult = new ServiceIconStatusResult();

                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(ExecuteCommandUpdatedEventHandler);

                timeout = Timeout.CreateTimeout(1000, "serviceiconsetting");
                timeout.TimeoutHandler += OnTimeout;

                mode = DevicePackageFunction.Deactivate;
                result = command.Execute(CommandID.ServicePictureStatus, null);
                Result.Initialized = true;

                timeout.StartTimeout();
            }
            else
            {
                //we have a call to change the setting
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Activate)
                {
                    activityResult.EnabledStatus = (bool)args[1];
                    mode = DevicePackageFunction.ResetCounter;
                    // The sent value is inverted: enabled sends 0 and disabled sends 1, matching
                    // the query, where a reply item of "0" reads as enabled.
                    result = command.Execute(CommandID.SetServiceLogo,
                                new CommandArgs(activityResult.EnabledStatus ? 0 : 1));

                    timeout.StartTimeout();
                }

            }

            return result;
        }

        private void ExecuteCommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            CommandResult result = (CommandResult) e.Result.Data;

            // Any reply stops the timer, so a status other than the two handled below leaves the
            // state unchanged and raises no timeout error.
            timeout.StopTimeOut();

            switch (result.Status)
            {
                case ResponseStatus.ErrorUnknownCommand:
                    {
                        Result.State = ActivityEventState.Error;
                        Result.Error = DevicePackageError.NoErrorCommandOnDeviceOnlyKeying;
                        Update();
                    }
                    break;

                case ResponseStatus.Success:
                    {
                        Result.Data = activityResult;

                        switch (mode)
                        {
                            case DevicePackageFunction.Deactivate:
                                {
                                    // The status is taken from the third reply item.
                                    activityResult.EnabledStatus = result.Items[2].Item == "0";
                                    Result.State = ActivityEventState.Completed;
                                }
                                break;

                            case DevicePackageFunction.ResetCounter:
                                {
                                    Result.State = ActivityEventState.Successfull;
                                }
                                break;
                        }

                        Update();
                    }
                    break;
            }
        }
    }
}
