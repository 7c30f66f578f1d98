using System.Diagnostics;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
	/// <summary>
	/// Runs the special device test commands on the connected device.
	/// </summary>
	public class FireFoxDeviceTest : Activity
	{
        private ExecuteCommand command;

		#region Class Methods

		/// <summary>
		/// Create an instance of FireFoxDeviceTest.
		/// </summary>
		public FireFoxDeviceTest()
		{
		}

        public override bool Execute(params object[] args)
        {
            // Initialize this task
            if (!this.Result.Initialized)
            {
                // The protocol flags are cleared once, before the first command is created, and
                // only when a protocol exists.
                if (this.DeviceContext.Protocol != null)
                {
                    this.DeviceContext.Protocol.ResetFlags();
                }

                this.command = new ExecuteCommand();
                // Updated events from the command are turned into this activity's state changes
                // and errors.
                this.command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedEventHandler);
                this.Result.Initialized = true;
            }

            // args[0] must be a DevicePackageFunction and args[1] an int; other types throw on the
            // casts. Any other function, or fewer than two arguments, returns false.
            if ((args.Length > 1) && (((DevicePackageFunction)args[0]) == DevicePackageFunction.Special))
            {
                // Function numbers outside 0–4 leave the id at None, and that id is still sent.
                CommandID commandID = CommandID.None;
                int function = (int)args[1];
                switch (function)
                {
                    case 0:
                        commandID = CommandID.SpecialFireFoxDeviceTest1;
                        break;
                    case 1:
                        commandID = CommandID.SpecialFireFoxDeviceTest2;
                        break;
                    case 2:
                        commandID = CommandID.SpecialFireFoxDeviceTest3;
                        break;
                    case 3:
                        commandID = CommandID.SpecialFireFoxDeviceTest4;
                        break;
                    case 4:
                        commandID = CommandID.SpecialFireFoxDeviceTest5;
                        break;
                }
                return this.command.Execute(commandID, null);
            }

            return false;
        }

        /// <summary>
        /// Ends and frees resources used by this task.
        /// </summary>
        public override void End()
        {
            // The command is only created on the first call to Execute, so it may not exist yet.
            if (this.command != null)
            {
                this.command.End();
            }
            this.command = null;
            base.End();
        }

        #endregion

        #region Event Handling

        /// <summary>
        ///		Information sent by the command task about it's execution process.
        /// </summary>
        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // A null or non-CommandResult payload fails on the Status read.
            CommandResult commandResult = e.Result.Data as CommandResult;
            switch (commandResult.Status)
            {
                case ResponseStatus.Executed:
                    Update(ActivityEventState.Executed);
                    break;
                case ResponseStatus.Completed:
                    Update(ActivityEventState.Completed);
                    break;
                case ResponseStatus.UserBreak:
                    this.Result.Error = DevicePackageError.UserBreak;
                    // A user break keeps the command's custom error alongside the UserBreak code.
                    this.Result.CustomError = commandResult.CustomError;
                    Update(ActivityEventState.Abort);
                    break;
                case ResponseStatus.Error:
                    this.Result.Error = e.Result.Error;
                    Update(ActivityEventState.Abort);
                    break;
                default:
                    this.Result.Error = DevicePackageError.Unknown;
                    Update(ActivityEventState.Abort);
                    break;
            }
        }

        #endregion
    }
}
