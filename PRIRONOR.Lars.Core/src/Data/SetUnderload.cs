/*
 * Sends the SetLowBreaking command through an ExecuteCommand and turns the command's outcome into
 * a Completed or Failed event. The first Execute call sets things up and refuses the
 * LarsPlusHeater platform. A later call with Handshake runs the command, and CommandUpdatedHandler
 * reports the result.
 */
namespace PRIRONOR.Lars.Core.Data
{
    #region Import declarations
    using System;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.Task;
    using PRIRONOR.DevicePackage.IO;
    using PRIRONOR.DevicePackage.Devices;
    #endregion

    /// <summary>
    /// Implementes the logic for setting low breaking
    /// </summary>
    public class SetUnderload : Activity
    {
        #region Private member variables
        private SetUnderloadResult activityResult;
        private ExecuteCommand command;

        #endregion

        #region Constructors                
        public SetUnderload()
        {
            this.activityResult = new SetUnderloadResult();
            this.Result.Data = activityResult;
        }
        #endregion

        #region Public methods
        [Traceable(TraceOption.IDWithMessage)]
        public override void End()
        {
            // command is null when the platform was refused, so it is ended only if it was
            // created.
            if (this.command != null)
            {
                this.command.End();
            }
            base.End();
        }

        [Traceable(ExecuteOption.ActivityFilter)]
        public override Boolean Execute(params Object[] args)
        {
            if (!this.Result.Initialized)
            {
                if (this.DeviceContext.Protocol != null)
                {
                    // Clears the protocol flags before the command is created.
                    this.DeviceContext.Protocol.ResetFlags();
                }

                Platforms platform = DeviceContext.Platform;
                // LarsPlusHeater fails at once with NoError and the HBErrorMessage status, so the
                // reason is in Status rather than Result.Error. Result.Initialized stays false, so
                // each later call repeats this check.
                if (platform == Platforms.LarsPlusHeater)
                {
                    //Not implemented for Lars+Heater
                    this.Result.Error = DevicePackageError.NoError;
                    this.activityResult.Status = SetUnderloadStatus.HBErrorMessage;
                    Update(ActivityEventState.Failed);
                    return false;
                }
                else
                {
                    command = new ExecuteCommand();
                    command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedHandler);
                }

                this.Result.Initialized = true;
                this.Update(ActivityEventState.Initialized);
            }

            if (args.Length > 0)
            {
                DevicePackageFunction function = (DevicePackageFunction)args[0];
                // Only Handshake runs the command; other functions, and calls without arguments,
                // just return true.
                if (function == DevicePackageFunction.Handshake)
                {
                    this.command.Execute(CommandID.SetLowBreaking, null);
                };
            }
            return true;
        }
        #endregion

        #region Private methods
        [Traceable(TraceOption.IDWithMessage)]
        private void CommandUpdatedHandler(Object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;

            // Only Success and Failure raise an event; any other status is ignored and the
            // activity stays open.
            switch (commandResult.Status)
            {
                case    ResponseStatus.Success:
                    Update(ActivityEventState.Completed);
                    break;

                case    ResponseStatus.Failure:
                    this.Result.Error = DevicePackageError.FileFormatError;
                    this.Update(ActivityEventState.Failed);
                    break;
            }
        }
        #endregion
    }
}
