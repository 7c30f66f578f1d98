/*
 * Base activity for tests that drive the draft shield door. Execute reads the door settings and
 * then writes them with argument 0, tracking the two steps in m07State, and calls OnPrepareTestEnd
 * when that sequence finishes or the read is stopped. The SetPositionOfDraftShield overloads send
 * a door-movement command when the protocol names one. A movement reply stopped with a programming
 * error is reported as NO_DOOR_AVAILABLE. All door commands share one ExecuteCommand object and
 * one reply handler.
 */
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests
{
    public class TestWithDoorControl : Activity, ISupportManualDoor
    {
        private ExecuteCommand doorCommand;
        private bool waitingForDoorAck = false;
		protected bool WaitingForDoorAck { get { return waitingForDoorAck; } }
        private string autoDoorSetting;
        /// <summary>
        /// -1 means no settings sequence is running, 0 waits for the get reply, and 1 waits for the
        /// set reply.
        /// </summary>
        private int m07State = -1;
        private bool initialized = false;

        public TestWithDoorControl()
        {
            this.m07State = -1;
            this.autoDoorSetting = string.Empty;
        }
        public override bool Execute(params object[] args)
        {
            if (!initialized || this.doorCommand == null)
            {
				this.doorCommand = new ExecuteCommand();
                doorCommand.Updated += this.DoorCommandUpdatedEventHandler;
                initialized = true;
            }
			this.m07State = 0;
            doorCommand.Execute(BuildInCommandID.GET_DOOR_SETTINGS, null);
            return true;
        }

        protected virtual void OnPrepareTestEnd()
        {
        }
        public override void End()
        {
			if (this.doorCommand != null)
			{
				doorCommand.End();
				doorCommand = null;
			}
            base.End();
        }

        public bool SetPositionOfDraftShield(bool open)
        {
            return this.SetPositionOfDraftShield(open, false);

		}

		private void NotifyContext_NoDoorError()
		{
			Result.Error = DevicePackageError.COMMAND_NAK;
			Result.CustomError = (int)AppError.NO_DOOR_AVAILABLE;
			base.Update(ActivityEventState.WORK_STOPPED);
		}

		private void DoorCommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			CommandResult resultData = e.Result.Data as CommandResult;
			if (this.m07State > -1)
			{
				// State 1 is checked before state 0, so a reply that moves the state from 0 to 1
				// is not also taken as the set reply in the same call.
				if (this.m07State == 1)
				{
					this.m07State = -1;
					this.OnPrepareTestEnd();
				}
				if (this.m07State == 0)
				{
					if (e.Result.State != ActivityEventState.WORK_STOPPED)
					{
						// The third item of the get reply is kept as the auto-door setting before
						// the write with argument 0 is sent.
						this.autoDoorSetting = resultData.Items[2].Item;
						this.m07State = 1;
						this.doorCommand.Execute(BuildInCommandID.SET_DOOR_SETTINGS, new CommandArgs(0));
						this.m07State = 1;
					}
					else
					{
						this.m07State = -1;
						this.OnPrepareTestEnd();
					}
				}
			}
			// Only a movement reply flagged through waitingForDoorAck can raise the no-door error.
			// The flag is cleared after every reply of any kind.
			if (this.waitingForDoorAck && e.Result.State == ActivityEventState.WORK_STOPPED && e.Result.Error == DevicePackageError.PROGRAMMING_ERROR)
			{
				Result.Error = DevicePackageError.COMMAND_NAK;
				Result.CustomError = (int)AppError.NO_DOOR_AVAILABLE;
				base.Update(ActivityEventState.WORK_STOPPED);
			}
			this.waitingForDoorAck = false;
		}

		public bool SetPositionOfDraftShield(bool open, bool manual)
        {
            // An empty command name means the protocol has no door-movement command, and then only
            // a manual request reports the no-door error. With manual false neither branch acts,
            // so the one-argument overload always returns false.
            if (!string.IsNullOrEmpty(DeviceContext.Protocol.GetCommandName((CommandID)BuildInCommandID.SET_DOOR_MOVEMENT)))
            {
				if (manual)
				{
					CommandArgs args = null;
					// On SARTO the open and close codes are swapped: opening sends 0 there and 1
					// on other platforms.
					if (DeviceContext.BasePlatform == Platforms.SARTO)
					{
						args = new CommandArgs(open ? 0 : 1);
					}
					else
					{
						args = new CommandArgs(open ? 1 : 0);
					}
					this.waitingForDoorAck = true;
					if (this.doorCommand == null)
					{
						this.doorCommand = new ExecuteCommand();
						doorCommand.Updated += this.DoorCommandUpdatedEventHandler;
					}
					this.doorCommand.Execute(BuildInCommandID.SET_DOOR_MOVEMENT, args);
					return true;
				}
			}
			else
			{
				if (manual)
					NotifyContext_NoDoorError();
			}
			return false;
        }

		public bool SetPositionOfDraftShield(bool open, int position)
		{
			if (!string.IsNullOrEmpty(DeviceContext.Protocol.GetCommandName((CommandID)BuildInCommandID.SET_DOOR_MOVEMENT)))
			{
				CommandArgs args = null;

				args = new CommandArgs(position);
				this.waitingForDoorAck = true;
				if (this.doorCommand == null)
				{
					this.doorCommand = new ExecuteCommand();
					doorCommand.Updated += this.DoorCommandUpdatedEventHandler;
				}
				this.doorCommand.Execute(BuildInCommandID.SET_DOOR_MOVEMENT, args);
				return true;
			}
			return false;
		}
	}
}
