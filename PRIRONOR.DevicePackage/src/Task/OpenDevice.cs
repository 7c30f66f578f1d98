using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Lotus;
using PRIRONOR.DevicePackage.Kernel;
using System;

namespace PRIRONOR.DevicePackage.Task
{
	// ********************************************************
	//
	public class OpenDevice : Activity
	{
		public OpenDevice()
		{
			openDeviceResult = new OpenDeviceResult();
		}
		public override bool Execute(params object[] args)
		{
			bool retValue = true;

			// First call only: args[0] must be the service-mode flag as a bool, and later calls
			// pass no args.
			if (!Result.Initialized)
			{
				Result.Data = openDeviceResult;
				connectInServiceMode = (bool)args[0];
				command = new ExecuteCommand();
				command.Updated += CommandUpdatedEventHandler;
				// The 3000 ms timer is created stopped; it is started only once the device has
				// answered SetOperatingModeAfterRestart.
				timeoutToSignalEnd = Timeout.CreateTimeout(3000);
				timeoutToSignalEnd.TimeoutHandler += TimeoutToSignalEndHandler;
				timeoutToSignalEnd.StopTimeOut();
				Result.Initialized = true;
			}
			// Each call advances one step of the open sequence; the command and earom handlers
			// change State and call Execute again, so this method runs once per step, not once per
			// open.
			switch (openDeviceResult.State)
			{
				// Try to open and determine the device type...
				//
				case OpenDeviceState.Initialize:
					// State moves on before the command is sent, so the answer is handled under
					// CheckTechVersion and not under Initialize.
					openDeviceResult.State = OpenDeviceState.CheckTechVersion;
					command.Execute(CommandID.GetTypeDataClusterDesignation, null);
					break;
				case OpenDeviceState.CheckType:
				case OpenDeviceState.InquireType:
					command.Execute(CommandID.InquireDeviceType, null);
					break;
				// Unlock XP commands if device is not XP (stay in Xtreme User Mode)...
				// Other devices are authorized if earom check is OK.
				//
				case OpenDeviceState.AfterCheckingIfAuthorized:
					// Platforms not listed here send nothing and stay in
					// AfterCheckingIfAuthorized, so nothing further happens for them.
					switch (DeviceContext.Platform)
					{
						case Platforms.Lotus:
						case Platforms.RealLotus:
						case Platforms.Magellan:
						case Platforms.PLL:
						case Platforms.Rainbow:
						case Platforms.PHMeter:
						case Platforms.FireFox:
						case Platforms.DaVinci:
							lotusCheckEarom = new LotusCheckEarom();
							lotusCheckEarom.Updated += LotusCheckEaromUpdatedEventHandler;
							retValue = lotusCheckEarom.Execute();
							openDeviceResult.State = OpenDeviceState.CheckEarom;
							break;
						case Platforms.Tigris:
						case Platforms.Dragon:
						case Platforms.Take5:
						case Platforms.Phoenix:
						case Platforms.Duplo:
						case Platforms.Modulo:
						case Platforms.ModuloWMH:
						case Platforms.Piranha:
						case Platforms.Viking:
						case Platforms.JLC:
							openDeviceResult.State = OpenDeviceState.WaitForXpUnlockAnswer;
							command.Execute(CommandID.UnlockXPCommands, null);
							break;
						default:
							break;
					}
					// Returns true even when lotusCheckEarom.Execute returned false, because State
					// has already moved to CheckEarom.
					return true;
				// Wait for user confirmation on scale ((Bridge) Earom is new) or cell data (fresh Pulsar?)
				//
				case OpenDeviceState.CheckEarom:
					switch (DeviceContext.Platform)
					{
						case Platforms.Lotus:
						case Platforms.RealLotus:
						case Platforms.Magellan:
						case Platforms.PLL:
						case Platforms.Rainbow:
						case Platforms.PHMeter:
						case Platforms.FireFox:
						case Platforms.DaVinci:
							// Runs the earom check again to pass on the user's answer; its handler
							// sends the following command.
							retValue = lotusCheckEarom.Execute();
							break;
						default:
							break;
					}
					break;
				// Check for service applications authorization on Lotus devices...
				//
				case OpenDeviceState.CheckServiceMode:
					switch (DeviceContext.Platform)
					{
						case Platforms.Lotus:
						case Platforms.RealLotus:
						case Platforms.Magellan:
						case Platforms.PLL:
						case Platforms.Rainbow:
						case Platforms.PHMeter:
						case Platforms.FireFox:
						case Platforms.DaVinci:
							retValue = command.Execute(CommandID.GetServiceStatus, null);
							break;
						case Platforms.Tigris:
						case Platforms.Viking:
						case Platforms.Dragon:
						case Platforms.Take5:
						case Platforms.Phoenix:
						case Platforms.Duplo:
						case Platforms.Modulo:
						case Platforms.ModuloWMH:
						case Platforms.Piranha:
						case Platforms.JLC:
							retValue = command.Execute(CommandID.GetServiceApplicationStatus, null);
							break;
					}
					break;
			}
			return retValue;
		}
		// ****************************************************
		//
		public override void End()
		{
			if (command != null)
			{
				command.End();
				command = null;
			}
			if (timeoutToSignalEnd != null)
			{
				timeoutToSignalEnd.TimeoutHandler -= TimeoutToSignalEndHandler;
				timeoutToSignalEnd.DeleteTimeout();
			}
		}
		// ****************************************************
		//
		private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			// Every answer to any command sent by this activity arrives here, and what it means
			// depends on the current State.
			CommandResult commandResult = (CommandResult)e.Result.Data;
			switch (openDeviceResult.State)
			{
				// Old firmware... Does not understand KN-- command. Just wait for the answer to command to know that
				// all is OK...
				//
				case OpenDeviceState.CheckTechVersion:
					if (commandResult.Status == ResponseStatus.Success)
					{
						// Items[2] holds the quoted designation; trimming the quotes gives a plain
						// tech version.
						Result.UserData = commandResult.Items[2].Item.Trim('\"');
						Update();
						// Not an old device - do a regular open...
						//
						openDeviceResult.State = OpenDeviceState.InquireType;
						Execute();
					}
					else
					{
						// A failed answer means the firmware does not know the command, so the
						// type is requested with InquireDeviceType.
						openDeviceResult.State = OpenDeviceState.CheckType;
						Execute();
					}
					break;
				case OpenDeviceState.CheckType:
					if (commandResult.Status == ResponseStatus.Success)
					{
						Result.UserData = DeviceManager.GetTechVersionByTypeName(commandResult.RawData);
						Update();
					}
					// back to InquireType
					//
					openDeviceResult.State = OpenDeviceState.InquireType;
					Execute();
					break;
				case OpenDeviceState.InquireType:
					if (commandResult.Status == ResponseStatus.Success)
					{
						// Just in case an old firmware is loaded into a device that was loaded with new firmware and turned off w/o pressing ESC...
						//
						string typeName = commandResult.Items[2].Item.Trim('\"');
						Result.UserData = commandResult.Items[2].Item;
						Update();
						// && binds tighter than ||, so the /A or /M test applies only to XPR; any
						// WMF or WKF name goes straight to the service-mode check.
						if (typeName.StartsWith("WMF") || typeName.StartsWith("WKF") || typeName.StartsWith("XPR") && (typeName.Contains("/A") || typeName.Contains("/M")))
						{
							openDeviceResult.State = OpenDeviceState.CheckServiceMode;
							Execute();
						}
						else
						{
							// The command is rebuilt in LotusCheckEaromUpdatedEventHandler; Tigris
							// keeps the same instance because its next step is the XP unlock.
							if (DeviceContext.BasePlatform != Platforms.Tigris)
							{
								command.End(); // Needed because of "?" command - to avoid the syntax error...
								command = null;
							}
							openDeviceResult.State = OpenDeviceState.AfterCheckingIfAuthorized;
							Execute();
						}
					}
					// ...otherwise, old firmware... Get the type using the old way :)
					//
					else
					{
						// Sent without calling Execute, so the answer comes back here under
						// GetDeviceType.
						openDeviceResult.State = OpenDeviceState.GetDeviceType;
						command.Execute(CommandID.GetDeviceType, null);
					}
					break;
				case OpenDeviceState.GetDeviceType:
					// An item of "XP0000" or a failed answer leaves State at GetDeviceType, and
					// the sequence stops without reporting.
					if (commandResult.Status == ResponseStatus.Success && commandResult.Items[0].Item != "XP0000")
					{
						string typeName = commandResult.Items[2].Item;
						Result.UserData = commandResult.Items[2].Item;
						Update();
						if (typeName.StartsWith("WMF") || typeName.StartsWith("WKF") || typeName.StartsWith("XPR") && (typeName.Contains("/A") || typeName.Contains("/M")))
						{
							openDeviceResult.State = OpenDeviceState.CheckServiceMode;
							Execute();
						}
						else
						{
							openDeviceResult.State = OpenDeviceState.AfterCheckingIfAuthorized;
							Execute();
						}
					}
					break;
				// Will never happen....
				//
				case OpenDeviceState.CheckEarom:
					throw new InvalidOperationException();
				// Keeping this case align with the case above (OpenDeviceState.CheckEarom),
				// since it is similar to the last part of a LotusCheckEarom.
				//
				case OpenDeviceState.WaitForXaUnlockAnswer:
					{
						// The XA answer is not checked; the XP unlock is always sent after it.
						openDeviceResult.State = OpenDeviceState.WaitForXpUnlockAnswer;
						command.Execute(CommandID.UnlockXPCommands, null);
					}
					break;
				case OpenDeviceState.WaitForXpUnlockAnswer:
					if (commandResult.Status == ResponseStatus.Success)
					{
						openDeviceResult.State = OpenDeviceState.CheckServiceMode;
						Execute();
					}
					// SyntaxError means the device refused the XP unlock; the open then goes on in
					// user mode, after asking the user if a service-mode connection was requested.
					if (commandResult.Status == ResponseStatus.SyntaxError)
					{
						openDeviceResult.ApprovedScale = true;
						// If connect in user mode with a Magellan device that isn't yet in user mode
						// the user need to be warned that the device will be accessed in a new mode. For Lotus/RealLotus/PLL devices
						// a new data block will show up.
						if (!connectInServiceMode)
						{
							openDeviceResult.UserResponse = true;
						}
						else
						{
							openDeviceResult.State = OpenDeviceState.WaitForUserReplyToContinueWithUserMode;
							// Listeners must set UserResponse during this Update, because it is
							// cast to bool right after it returns.
							Update();
						}
						if ((bool)openDeviceResult.UserResponse)
						{
							// For a non-service device, simulate that service mode is off (but still unlock!).
							//
							var dataitem = new DataItem(DataID.ServiceMode, false, DataItemState.Present);
							// Reports service mode as off, so the device data matches the
							// user-mode connection.
							DeviceContext.OnDeviceDataChanged(dataitem);
							openDeviceResult.State = OpenDeviceState.Finished;
							openDeviceResult.PerformSwitchMode = false;
							Update();
						}
						else
						{
							openDeviceResult.Abort = true;
							openDeviceResult.State = OpenDeviceState.Finished;
							// End releases the command and the timer before the manager is reset,
							// so no later answer can re-enter this handler.
							End();
							// Don't know if this is what happens when a device is opened second
							// time in USER mode... Behavior needs to be confirmed!
							DeviceManager.Instance.Reset();
							Update();
						}
					}
					break;
				case OpenDeviceState.CheckServiceMode:
					if (commandResult.Status == ResponseStatus.Success)
					{
						var dataResult = new DataResult();
						DeviceContext.ProcessResponseFromGetDataCommand(DataID.ServiceMode, commandResult, ref dataResult);
						openDeviceResult.InServiceMode = (bool)dataResult.DataItem.Data;
						Result.Data = openDeviceResult;
						// Result.UserData is reset to 0 before Update; a listener sets it to 1 to
						// ask for a mode switch.
						Result.UserData = 0;
						Update();
						if ((int)Result.UserData == 1)
						{
							openDeviceResult.PerformSwitchMode = true;
						}
						if (DeviceContext.BasePlatform == Platforms.Lotus)
						{
							openDeviceResult.State = OpenDeviceState.SetOperatingModeAfterRestart;
							if (connectInServiceMode)
							{
								// The argument is 2 for service mode and 0 for user mode.
								command.Execute(CommandID.SetOperatingModeAfterRestart, new CommandArgs(2));
							}
							else
							{
								command.Execute(CommandID.SetOperatingModeAfterRestart, new CommandArgs(0));
							}
						}
						else
						{
							openDeviceResult.State = OpenDeviceState.Finished;
							Result.Success = true;
							Result.State = ActivityEventState.Done;
							Update();
						}
					}
					break;
				case OpenDeviceState.SetOperatingModeAfterRestart:
					// For some devices the firmware takes long time to restart here... 
					timeoutToSignalEnd.StartTimeout();
					break;
			}
		}
		// ****************************************************
		//
		private void LotusCheckEaromUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			var earomResult = (LotusCheckEaromResult)e.Result.Data;
			openDeviceResult.Data = earomResult;
			Result.Data = openDeviceResult;
			Update();
			// Needed because command is set to null after InquireType on platforms other than
			// Tigris.
			if (command == null)
			{
				command = new ExecuteCommand();
				command.Updated += CommandUpdatedEventHandler;
			}
			if (earomResult.State == ClearEaromStates.EaromClearStatus_WaitForUserConfirmCellData ||
				earomResult.State == ClearEaromStates.EaromClearStatus_WaitForUserConfirmBridge ||
				earomResult.State == ClearEaromStates.EaromClearStatus_WaitForUserConfirmTerminal)
			{
				// Forwards the user's answer to the earom check; UserResponse must already be set
				// by a listener.
				lotusCheckEarom.Execute((bool)openDeviceResult.UserResponse ? EaromUserFunctions.EaromUserConfirmOrOpenScale : EaromUserFunctions.EaromUserCancelClearingNow);
			}
			if (earomResult.Done)
			{
				if (earomResult.Success)
				{
					openDeviceResult.State = OpenDeviceState.WaitForXaUnlockAnswer;
					command.Execute(CommandID.UnlockXACommands, null);
				}
				else
				{
					openDeviceResult.Abort = true;
					openDeviceResult.State = OpenDeviceState.Finished;
					Result.Data = openDeviceResult;
					Update();
				}
				lotusCheckEarom.End();
			}
		}
		// ****************************************************
		//
		private void TimeoutToSignalEndHandler(object sender, TimeoutEventArgs e)
		{
			// Stops the timer so it fires once and Done is reported only once.
			timeoutToSignalEnd.StopTimeOut();
			openDeviceResult.State = OpenDeviceState.Finished;
			Result.Success = true;
			Result.State = ActivityEventState.Done;
			Update();
		}
		// ****************************************************
		//
		private Timeout timeoutToSignalEnd;
		//
		private ExecuteCommand command;
		private OpenDeviceResult openDeviceResult;
		private LotusCheckEarom lotusCheckEarom;
		private bool connectInServiceMode;
	}
}
