using System;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Test used to obtain the Cell temperature inside the device
    /// </summary>
    public class DeviceTemperature : Activity
    {
        private ExecuteCommand executeCommand;
        private Timeout timeout;

        private DeviceTemperatureResult result;
        private bool waitingForResponse;

        /// <summary>
        /// The command id sent to the device doesn't response with the correct value.
        /// Ex. NUCx doesn't respond to command SOH 134 I which X is not the master unit.
        /// This property let us to get the temperature based on one of both commands:
        /// - SOH 134 I Get weighing unit temperature
        /// - SOH 460 I Get Cell temperature
        /// By default the value is set to true.
        /// </summary>
        public bool TakeCellTemperature { get; set; }

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public DeviceTemperature()
            : base()
        {
            TakeCellTemperature = true;
            result = new DeviceTemperatureResult();
            result.TimeoutInMilliseconds = 100;
        }

        /// <summary>
        /// Requests the termination of the activity.
        /// </summary>
        /// <remarks>
        /// If this method returns false it is possible that the asynchronous on-going 
        /// activity didn't terminate yet.
        /// </remarks>
        public override void End()
        {
            timeout.TimeoutHandler -= DeviceTemperatureTimeoutEventHandler;
            timeout.DeleteTimeout();

            executeCommand.End();

            base.End();
        }

        /// <summary>
        /// Polling tick. A new temperature request is sent only when no reply is pending, so
        /// requests never overlap.
        /// </summary>
        private void DeviceTemperatureTimeoutEventHandler(object sender, TimeoutEventArgs e)
        {
            if (!waitingForResponse)
            {
                // With TakeCellTemperature true this sends Commands.TEMPERATURE, otherwise
                // Commands.CELL_TEMPERATURE.
                executeCommand.Execute(TakeCellTemperature ? Commands.TEMPERATURE : Commands.CELL_TEMPERATURE, null);
                waitingForResponse = true;
            }
        }

        /// <summary>
        /// Updated event.
        /// </summary>
        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Handles the reply to a temperature request. On success or any non-failure status the
            // timer is restarted, so the temperature keeps being polled until End.
            CommandResult commandResult = (CommandResult)e.Result.Data;

            timeout.StopTimeOut();

            if (commandResult != null)
            {
                if (commandResult.Status == ResponseStatus.success)
                {
                    string response = string.Empty;

                    // A single-item reply holds the value in item 0. Otherwise item 2 is used, so
                    // a reply with 2 items would throw here.
                    if (commandResult.Items.Count == 1)
                    {
                        response = commandResult.Items[0].Item;
                    }
                    else
                    {
                        response = commandResult.Items[2].Item;
                    }

                    result.Temperature = double.Parse(response, Utilities.NumberFormat);
                    
                    // Resolution is the count of digits after the point. For "22.72", 5 - 2 - 1 =
                    // 2. Without a point, the previous Resolution stays.
                    if(response.Contains("."))
                        result.Resolution = response.Length - response.IndexOf('.') - 1;

                    base.Result.Data = result;
                    base.Result.State = ActivityEventState.Completed;

                    waitingForResponse = false;

                    this.Update();
                }
                else if (commandResult.Status == ResponseStatus.failure)
                {
                    base.Result.State = ActivityEventState.Error;
                    base.Result.Success = false;
                    base.Result.Error = DevicePackageError.ERR_FAILURE;
                    this.Update();

                    // Returning here skips the timer restart, so polling stops after a failure.
                    return;
                }
            }            

            timeout.StartTimeout();
        }

        /// <summary>
        /// Function called whenever activity is to execute.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            // The first call sets up the timer and command and sends the first request. Later
            // calls expect args[0] to be a DevicePackageFunction. A SET also needs args[1] to be
            // an int timeout in milliseconds.
            bool success = true;
            int t;

            if (!base.Result.Initialized)
            {
                if (base.DeviceContext.Protocol != null)
                {
                    base.DeviceContext.Protocol.ResetFlags();
                }

                timeout = Timeout.CreateTimeout(result.TimeoutInMilliseconds, "devicetemperature");
                timeout.TimeoutHandler += DeviceTemperatureTimeoutEventHandler;

                executeCommand = new ExecuteCommand();
                executeCommand.Updated += CommandUpdatedEventHandler;

                base.Result.Data = result;
                base.Result.State = ActivityEventState.Updated;
                base.Update();

                timeout.StartTimeout();
                success = executeCommand.Execute(TakeCellTemperature ? Commands.TEMPERATURE : Commands.CELL_TEMPERATURE, null);

                base.Result.Initialized = true;

                return success;
            }

            if ((DevicePackageFunction)args[0] == DevicePackageFunction.SET)
            {
                t = (int)args[1];

                // Accepted range is 0..32000 ms. The timer is paused around the error report and
                // then restarted, so polling continues with the old interval.
                if (t < 0 || t > 32000)
                {
                    timeout.StopTimeOut();
                    base.Result.Error = DevicePackageError.ERR_INVALID_PARAMETER;
                    this.Update(ActivityEventState.Error);
                    timeout.StartTimeout();

                    return false;
                }

                // The timer is stopped before the interval changes, so the new value takes effect
                // on restart.
                timeout.StopTimeOut();

                result.TimeoutInMilliseconds = t;
                timeout.TimeOutInMilliseconds = result.TimeoutInMilliseconds;

                timeout.StartTimeout();
            }

            return success;
        }
    }
}
