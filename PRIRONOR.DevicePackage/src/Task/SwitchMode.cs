/*
 * Switches the balance into or out of service mode by sending SetServiceApplicationStatus with 1
 * or 0, then drives a chain of timers whose handlers each stop their own timer and start the next.
 * Execute builds every timer stopped and starts only a 100 ms start timer, which sends the command
 * and arms a watch timer. If no final reply arrives, a PLL platform first gets an "@" reset, then
 * up to eight serial parameter sets are tried by sending "SI"; on Ethernet the connection is
 * reopened and "SI" resent up to ten times. Any received string, or a Success reply, starts a
 * readiness poll through GetWeight that falls through to a ServiceMode query. End must be called
 * to end the child activities and detach every timer handler and the string listener.
 */
using System.IO.Ports;
using System.Windows.Forms;

using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Lotus;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;


namespace PRIRONOR.DevicePackage.Task
{
	/// <summary>
	/// Switch between the "normal" mode and the "applications mode".
	/// </summary>
	public class SwitchMode : Activity
	{
		#region Members

		/// <summary>
		/// True sends the argument 1, false sends 0; it also decides whether serial settings are
		/// switched to fixed values or restored from the saved ones.
		/// </summary>
		private bool serviceMode;
		/// <summary>
		/// All timers are created in Execute, except the serial-params timer, which exists only
		/// after a settings mismatch or an intermediate command reply.
		/// </summary>
		private Timeout timeoutToStartSwitch;
		private Timeout timeoutToSwitchMode;
		private Timeout timeoutToRetryCommand;
		private Timeout timeoutToQueryMode;
		private Timeout timeToSwitchSerialParams;
		private Timeout timeoutToEthernetSwitchMode;
		private Timeout timeoutToRetryCheckIfBalanceIsReady;
		private Timeout timeoutCheckIfTgaDevice;
		private GetWeight getWeight;
		private ExecuteCommand command;
		private GetDataActivity getData;
		/// <summary>
		/// Number of parameter sets already tried; probing reports a timeout once it reaches 8.
		/// </summary>
		private int tryAllSerialConfigurations;
		private int numberOfTimesI4Received;
		/// <summary>
		/// Ethernet reconnect attempts made so far; after 10 the activity reports a timeout.
		/// </summary>
		private int ethernetReconnectCounter;
		/// <summary>
		/// SmartMode value from before probing, put back when probing ends either way.
		/// </summary>
		private bool serialInterfaceSmartModeCopy;
		/// <summary>
		/// Lets the PLL "@" reset be sent at most once per Execute.
		/// </summary>
		private bool resetCommandSent = false;
		/// <summary>
		/// Set once probing starts, so syntax-error replies to the switch command are then ignored
		/// instead of ending the activity.
		/// </summary>
		private bool checkingConnection;

		#endregion Members


		#region Methods

		public SwitchMode(bool serviceMode)
		{
			this.serviceMode = serviceMode;
			this.tryAllSerialConfigurations = 0;
			this.checkingConnection = false;
			this.ethernetReconnectCounter = 0;
		}

		/// <summary>
		/// The null checks are needed because the child activities and timers exist only after
		/// Execute or a handler created them; each handler is detached before its timer is deleted,
		/// so a deleted timer cannot call back into this activity.
		/// </summary>
		public override void End()
		{
			if (command != null)
			{
				command.End();
				command = null;
			}

			if (getData != null)
			{
				getData.End();
				getData = null;
			}

			if (getWeight != null)
			{
				getWeight.End();
				getWeight = null;
			}

			if (this.timeoutToSwitchMode != null)
			{
				this.timeoutToSwitchMode.TimeoutHandler -= new TimeoutEventHandler(SwitchModeTimeoutEventHandler);
				this.timeoutToSwitchMode.DeleteTimeout();
			}

			if (this.timeoutToRetryCommand != null)
			{
				this.timeoutToRetryCommand.TimeoutHandler -= new TimeoutEventHandler(RetryCommandTimeoutEventHandler);
				this.timeoutToRetryCommand.DeleteTimeout();
			}

			if (this.timeoutToQueryMode != null)
			{
				this.timeoutToQueryMode.TimeoutHandler -= new TimeoutEventHandler(QueryModeTimeoutEventHandler);
				this.timeoutToQueryMode.DeleteTimeout();
			}

			if (this.timeToSwitchSerialParams != null)
			{
				this.timeToSwitchSerialParams.TimeoutHandler -= new TimeoutEventHandler(SwitchSerialParamsTimeoutEventHandler);
				this.timeToSwitchSerialParams.DeleteTimeout();
			}

			if (this.timeoutToStartSwitch != null)
			{
				this.timeoutToStartSwitch.TimeoutHandler -= new TimeoutEventHandler(StartSwitchTimeoutHandler);
				this.timeoutToStartSwitch.DeleteTimeout();
			}
			if (this.timeoutToEthernetSwitchMode != null)
			{
				this.timeoutToEthernetSwitchMode.TimeoutHandler -= new TimeoutEventHandler(EthernetSwitchModeEventHandler);
				this.timeoutToEthernetSwitchMode.DeleteTimeout();
			}

			if (this.timeoutToRetryCheckIfBalanceIsReady != null)
			{
				this.timeoutToRetryCheckIfBalanceIsReady.TimeoutHandler -= new TimeoutEventHandler(CheckIfBalanceIsReadyEventHandler);
				this.timeoutToRetryCheckIfBalanceIsReady.DeleteTimeout();
			}

			if (this.timeoutCheckIfTgaDevice != null)
			{
				this.timeoutCheckIfTgaDevice.TimeoutHandler -= new TimeoutEventHandler(CheckIfTgaDeviceEventHandler);
				this.timeoutCheckIfTgaDevice.DeleteTimeout();
			}

			// Removed unconditionally because the listener may still be attached by probing or by
			// the Ethernet retries.
			DeviceContext.Interface.StringReceived -= new StringReceivedHandler(OnStringReceived);

			base.End();
		}


		/// <summary>
		/// Fires 100 ms after Execute. It sends the switch command, starts the 100 ms TGA check,
		/// and arms the 5 s Ethernet timer or the 70 s switch timer depending on the interface
		/// mode.
		/// </summary>
		private void StartSwitchTimeoutHandler(object sender, TimeoutEventArgs e)
		{
			this.timeoutToStartSwitch.StopTimeOut();
			command.Execute(CommandID.SetServiceApplicationStatus, new CommandArgs(this.serviceMode ? 1 : 0));
			this.timeoutCheckIfTgaDevice.StartTimeout();
			if (((SerialInterface)PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface).SerialParams.SerialInterfaceMode == SerialInterfaceMode.EthernetPort)
			{
				this.timeoutToEthernetSwitchMode.StartTimeout();
			}
			else
			{
				this.timeoutToSwitchMode.StartTimeout();
			}
		}

		/// <summary>
		/// Setup runs only on the first call, guarded by Result.Initialized; later calls only
		/// return true.
		/// </summary>
		public override bool Execute(params object[] args)
		{
			if (!Result.Initialized)
			{
				resetCommandSent = false;
				DeviceContext.Protocol.ResetFlags();
				// start timout because some devices require time to start after power is switched on
				this.timeoutToStartSwitch = Timeout.CreateTimeout(100);
				this.timeoutToStartSwitch.TimeoutHandler += new TimeoutEventHandler(StartSwitchTimeoutHandler);
				this.timeoutToStartSwitch.StopTimeOut(); // important


				// send command
				this.command = new ExecuteCommand();
				this.command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);


				// Compare saved serial params with current params
				if (SerialInterface.SavedParams != null)
				{
					SerialInterface serialInterface = (SerialInterface)DeviceContext.Interface;
					// A mismatch means the port is not running on the saved settings, so a serial
					// params timeout is prepared here; the command's intermediate reply starts it.
					if (SerialInterface.SavedParams.BaudRate != serialInterface.SerialParams.BaudRate || 
						SerialInterface.SavedParams.DataBits != serialInterface.SerialParams.DataBits || 
						SerialInterface.SavedParams.Parity != serialInterface.SerialParams.Parity || 
						SerialInterface.SavedParams.StopBits != serialInterface.SerialParams.StopBits || 
						SerialInterface.SavedParams.HandShake != serialInterface.SerialParams.HandShake)
					{
						this.timeToSwitchSerialParams = Timeout.CreateTimeout(100,"serial-params");
						this.timeToSwitchSerialParams.TimeoutHandler += new TimeoutEventHandler(SwitchSerialParamsTimeoutEventHandler);
						this.timeToSwitchSerialParams.StopTimeOut();
					}
				}


				// Create resend switch mode command timout
				this.timeoutToRetryCommand = Timeout.CreateTimeout(1000,"resend-switchmode");
				this.timeoutToRetryCommand.TimeoutHandler += new TimeoutEventHandler(RetryCommandTimeoutEventHandler);
				this.timeoutToRetryCommand.StopTimeOut();


				// Overall wait of 70 s for a final reply before the reset and probing path takes
				// over.
				this.timeoutToSwitchMode = Timeout.CreateTimeout(70000,"switchmode");
				this.timeoutToSwitchMode.TimeoutHandler += new TimeoutEventHandler(SwitchModeTimeoutEventHandler);
				this.timeoutToSwitchMode.StopTimeOut();


				// Delay of 1 s before the ServiceMode query that follows an unstable or failed
				// weight.
				this.timeoutToQueryMode = Timeout.CreateTimeout(1000,"querymode");
				this.timeoutToQueryMode.TimeoutHandler += new TimeoutEventHandler(QueryModeTimeoutEventHandler);
				this.timeoutToQueryMode.StopTimeOut();

				this.timeoutToEthernetSwitchMode = Timeout.CreateTimeout(5000, "ethernet-switchmode");
				this.timeoutToEthernetSwitchMode.TimeoutHandler += new TimeoutEventHandler(EthernetSwitchModeEventHandler);
				this.timeoutToEthernetSwitchMode.StopTimeOut();

				// Create check if balance is ready timout
				this.timeoutToRetryCheckIfBalanceIsReady = Timeout.CreateTimeout(5 * 1000, "checkIfBalanceIsReady");
				this.timeoutToRetryCheckIfBalanceIsReady.TimeoutHandler += new TimeoutEventHandler(CheckIfBalanceIsReadyEventHandler);
				this.timeoutToRetryCheckIfBalanceIsReady.StopTimeOut();


				// Create check if tga device timout
				this.timeoutCheckIfTgaDevice = Timeout.CreateTimeout(100, "checkIfTgaDevice");
				this.timeoutCheckIfTgaDevice.TimeoutHandler += new TimeoutEventHandler(CheckIfTgaDeviceEventHandler);
				this.timeoutCheckIfTgaDevice.StopTimeOut();

				// Started last because its handler uses the command and the TGA, Ethernet and
				// switch timers, which all exist by now.
				this.timeoutToStartSwitch.StartTimeout();
				numberOfTimesI4Received = 0;
				Result.Initialized = true;
			}
			return true;
		}
		/// <summary>
		/// Toggles between the two TGA parameter sets: settings equal to the service set in all
		/// five values are switched to the user set, and settings equal to the user set are
		/// switched to the service set. Settings matching neither are left alone.
		/// </summary>
		private void CheckIfTgaDeviceEventHandler(object sender, TimeoutEventArgs e)
        {
			this.timeoutCheckIfTgaDevice.StopTimeOut();
			var TGAService = InterfaceParamsManager.Instance.GetParamsSet(InterfaceParamsMode.SerialInterfaceTGAService);
			var TGAUser = InterfaceParamsManager.Instance.GetParamsSet(InterfaceParamsMode.SerialInterfaceTGAUser);
			var CurrentParams = ((SerialInterface)PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.Interface).SerialParams;
			//setting verification
			if ((CurrentParams.BaudRate == TGAService.BaudRate) &&
				(CurrentParams.DataBits == TGAService.DataBits) &&
				(CurrentParams.Parity == TGAService.Parity) &&
				(CurrentParams.StopBits == TGAService.StopBits) &&
				(CurrentParams.HandShake == TGAService.HandShake))
            {
				// The return keeps the second check from running and switching straight back.
				PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.ConfigureInterface(TGAUser);
				PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.OpenConnection();
				return;
			}
			if ((CurrentParams.BaudRate == TGAUser.BaudRate) &&
				(CurrentParams.DataBits == TGAUser.DataBits) &&
				(CurrentParams.Parity == TGAUser.Parity) &&
				(CurrentParams.StopBits == TGAUser.StopBits) &&
				(CurrentParams.HandShake == TGAUser.HandShake))
            {
				PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.ConfigureInterface(TGAService);
				PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.OpenConnection();
			}

		}
		/// <summary>
		/// Ends the switch command activity, reuses one GetWeight across runs, requests a weight
		/// and restarts itself, so polling repeats every 5 s until GetWeightUpdatedEventHandler
		/// stops it.
		/// </summary>
		private void CheckIfBalanceIsReadyEventHandler(object sender, TimeoutEventArgs e)
		{
			this.timeoutToRetryCheckIfBalanceIsReady.StopTimeOut();

			if (this.command != null)
			{
				this.command.End();
				this.command = null;
			}
			if (getWeight == null)
			{
				getWeight = new GetWeight(true);
				getWeight.Updated += new ActivityUpdatedEventHandler(GetWeightUpdatedEventHandler);
			}
			getWeight.Execute(false);

			this.timeoutToRetryCheckIfBalanceIsReady.StartTimeout();
		}
		/// <summary>
		/// Each firing reopens the connection and resends "SI". With the counter going from 0 to 9
		/// that is ten attempts 5 s apart; the next firing reports an Err_Timeout error.
		/// </summary>
		private void EthernetSwitchModeEventHandler(object sender, TimeoutEventArgs e)
		{
			this.timeoutToEthernetSwitchMode.StopTimeOut();
			this.timeoutToRetryCommand.StopTimeOut();

			DeviceManager.Instance.Interface.CloseConnection();
			DeviceManager.Instance.Interface.OpenConnection();


			if (this.ethernetReconnectCounter < 10)
			{
				if (ethernetReconnectCounter == 0)
				{
					// Attached only on the first attempt, so repeated retries do not subscribe the
					// listener more than once.
					DeviceContext.Interface.StringReceived += new StringReceivedHandler(OnStringReceived);
				}

				DeviceContext.Interface.Send("SI");

				this.timeoutToEthernetSwitchMode.StartTimeout(5000);
				this.ethernetReconnectCounter++;
			}
			else // stop after some retries
			{
				DeviceContext.Interface.StringReceived -= new StringReceivedHandler(OnStringReceived);

				Result.State = ActivityEventState.Error;
				Result.Error = DevicePackageError.Err_Timeout;
				Result.Success = false;


				this.Update();
			}
		}


		#region Event Packages PRIRONOR Group

		/// <summary>
		/// The outcome of this query becomes this activity's own outcome through
		/// GetDataUpdatedEventHandler.
		/// </summary>
		private void QueryModeTimeoutEventHandler(object sender, TimeoutEventArgs e)
		{
			this.timeoutToQueryMode.StopTimeOut();

			// try 'ServiceMode' command 
			getData = new GetDataActivity(DataID.ServiceMode);
			getData.Updated += new ActivityUpdatedEventHandler(GetDataUpdatedEventHandler);
			getData.Execute();
		}

		/// <summary>
		/// Acts only on the Lotus base platform. Entering service mode saves the current settings
		/// and applies 9600 baud, 8 data bits, no parity, one stop bit and XOnXOff. Leaving it
		/// restores the five saved values; the port is not closed in either case.
		/// </summary>
		private void SwitchSerialParamsTimeoutEventHandler(object sender, TimeoutEventArgs e)
		{
			this.timeToSwitchSerialParams.StopTimeOut();
			if (DeviceContext.BasePlatform == Platforms.Lotus)
			{
				// Switch params
				if (serviceMode)
				{
					SerialInterface.SaveSerialSettings((SerialInterface)DeviceContext.Interface);
					SerialInterfaceParams newMandatoryParams = new SerialInterfaceParams(((SerialInterface)DeviceContext.Interface).SerialParams);
					newMandatoryParams.BaudRate = 9600;
					newMandatoryParams.DataBits = 8;
					newMandatoryParams.Parity = Parity.None;
					newMandatoryParams.HandShake = Handshake.XOnXOff;
					newMandatoryParams.StopBits = StopBits.One;
					((SerialInterface)DeviceContext.Interface).SetParamsWithoutClosing(newMandatoryParams);
				}
				else
				{
					// SavedParams is non-null here, because in normal mode this timer can only
					// have been created by Execute after it found SavedParams set.
					SerialInterfaceParams restoreParams = new SerialInterfaceParams(((SerialInterface)DeviceContext.Interface).SerialParams);
					restoreParams.BaudRate = SerialInterface.SavedParams.BaudRate;
					restoreParams.DataBits = SerialInterface.SavedParams.DataBits;
					restoreParams.Parity = SerialInterface.SavedParams.Parity;
					restoreParams.HandShake = SerialInterface.SavedParams.HandShake;
					restoreParams.StopBits = SerialInterface.SavedParams.StopBits;
					((SerialInterface)DeviceContext.Interface).SetParamsWithoutClosing(restoreParams);
				}
			}
		}

		/// <summary>
		/// Next marks an intermediate reply, Inaccessible schedules a resend 1 s later, and any
		/// other reply is final: it stops the 70 s timer, then a missing or syntax-error result
		/// asks the user through a Query update, and Success starts the readiness poll.
		/// </summary>
		private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			CommandResult cmdResult = (CommandResult)e.Result.Data;

			if (ActivityEventState.Next == e.Result.State)
			{
				// Back to normal mode, the timeout that Execute prepared restores the saved settings.
				if ((this.serviceMode || this.timeToSwitchSerialParams != null) && DeviceContext.Platform != Platforms.PHMeter )
				{
					// Create switch params timout
					if (this.timeToSwitchSerialParams == null)
					{
						this.timeToSwitchSerialParams = Timeout.CreateTimeout(100, "serial-params");
						this.timeToSwitchSerialParams.TimeoutHandler += new TimeoutEventHandler(SwitchSerialParamsTimeoutEventHandler);
					}
					this.timeToSwitchSerialParams.StartTimeout();

					// do not update for intermediate results here
				}
			}
			else if (cmdResult != null && cmdResult.Status == ResponseStatus.Inaccessible) // Try to resend switch mode command
			{
				this.timeoutToRetryCommand.StartTimeout();
			}
			else
			{
				this.timeoutToSwitchMode.StopTimeOut();

				if (cmdResult == null || cmdResult.Status == ResponseStatus.SyntaxError)
				{

					if (cmdResult != null && cmdResult.Status == ResponseStatus.SyntaxError && checkingConnection) // ignore if it's not correct because we are checking connection
					{
						return;
					}

					// Preset to false so a listener that does not answer the query counts as
					// declined.
					Result.UserData = false;//Dialog result
					this.Update(ActivityEventState.Query);
					if ((bool)Result.UserData)
					{
						Result.Success = true;
					}
					else
					{
						Result.Success = false;
					}


					Result.Data = cmdResult;
					Result.State = ActivityEventState.Done;


					this.Update();
				}
				else if (cmdResult.Status == ResponseStatus.Success)
				{
					// Busy reports progress only; the activity stays running while the readiness
					// poll decides what happens next.
					this.numberOfTimesI4Received++;
					Result.State = ActivityEventState.Busy;
					this.Update();


					// Stopping before starting restarts the full 5 s period even if the poll was
					// already running.
					this.timeoutToRetryCheckIfBalanceIsReady.StopTimeOut();
					this.timeoutToRetryCheckIfBalanceIsReady.StartTimeout();



				}
			}
		}

		private void GetDataUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			Result.State = e.Result.State;
			// Success is true only when the query ended in Done; any other state is forwarded as a
			// failure.
			Result.Success = (Result.State == ActivityEventState.Done);

			Update();
		}

		/// <summary>
		/// A stable weight, or the Err_UnableToGetStableWeight error, keeps the 5 s poll going. Any
		/// other error, or a weight that is not stable such as a dynamic one, stops the poll and
		/// starts the 1 s ServiceMode query. Data that is not a Weight with no error changes
		/// nothing.
		/// </summary>
		private void GetWeightUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			DataTypes.Weight weight = e.Result.Data as DataTypes.Weight;
			if (((ActivityEventState.Error == e.Result.State) && (DevicePackageError.Err_UnableToGetStableWeight != e.Result.Error)) ||
				((null != weight) && (WeightStatus.Stable != weight.Status)))
			{
				this.timeoutToRetryCheckIfBalanceIsReady.StopTimeOut();
				this.timeoutToQueryMode.StartTimeout();
			}
		}		


		#endregion Event Package PRIRONOR Group
		#region Event Package Taurus group
		/// <summary>
		/// Resends the same switch command with the same argument 1 s after an Inaccessible reply.
		/// </summary>
		private void RetryCommandTimeoutEventHandler(object sender, TimeoutEventArgs e)
		{
			this.timeoutToRetryCommand.StopTimeOut();
			command.Execute(CommandID.SetServiceApplicationStatus, new CommandArgs(this.serviceMode ? 1 : 0));
		}

		/// <summary>
		/// Fires after 70 s without a final reply, and again after each probe. On PLL the first
		/// firing only sends "@" and waits again. Later firings each enable SmartMode, configure
		/// the next parameter set, reopen the port, send "SI" and wait 500 ms; after 8 sets
		/// SmartMode is restored and a timeout is reported.
		/// </summary>
		private void SwitchModeTimeoutEventHandler(object sender, TimeoutEventArgs e)
		{
			this.timeoutToSwitchMode.StopTimeOut();
			this.timeoutToRetryCommand.StopTimeOut();

            if (DeviceContext.Platform == Platforms.PLL && !resetCommandSent)
            {
				DeviceContext.Interface.StringReceived += new StringReceivedHandler(OnStringReceived);
				serialInterfaceSmartModeCopy = InterfaceParamsManager.Instance.SmartMode;
				DeviceContext.Interface.Send("@");
				resetCommandSent = true;
				timeoutToSwitchMode.StartTimeout();
			}
            else
            {
				if (this.tryAllSerialConfigurations < 8) // not all serial setting combinations were tested yet
				{
					if (this.tryAllSerialConfigurations == 0)
					{
						// Removing before adding leaves exactly one subscription, even if the PLL
						// branch already attached the listener.
						DeviceContext.Interface.StringReceived -= new StringReceivedHandler(OnStringReceived);
						DeviceContext.Interface.StringReceived += new StringReceivedHandler(OnStringReceived);

						// "Smart Mode": saving current state of setting
						serialInterfaceSmartModeCopy = InterfaceParamsManager.Instance.SmartMode;
					}

					// "Smart Mode"
					InterfaceParamsManager.Instance.SmartMode = true;

					SerialInterface serialInterface = (SerialInterface)DeviceContext.Interface;

					
					serialInterface.ConfigureInterface(InterfaceParamsManager.Instance.GetNextParamsSet());
					serialInterface.OpenConnection();

					checkingConnection = true;
					serialInterface.Send("SI");

					this.tryAllSerialConfigurations++;
					this.timeoutToSwitchMode.StartTimeout(500 /* ms */);
				}
				else
				{
					DeviceContext.Interface.StringReceived -= new StringReceivedHandler(OnStringReceived);
					InterfaceParamsManager.Instance.SmartMode = serialInterfaceSmartModeCopy;


					Result.State = ActivityEventState.Error;
					Result.Error = DevicePackageError.Err_Timeout;
					Result.Success = false;


					this.Update();
				}
			}

		}
		#endregion Event Package Taurus group

		/// <summary>
		/// Any received string counts as proof that the current settings work. Stopping the three
		/// timers ends all retries and probes, and SmartMode is restored only in serial mode
		/// because only the serial probing path changed it. The activity then reports Busy and
		/// starts the 5 s readiness poll.
		/// </summary>
		private void OnStringReceived(object sender, StringReceivedEventArgs e)
		{
			this.timeoutToSwitchMode.StopTimeOut();
			this.timeoutToRetryCommand.StopTimeOut();
			this.timeoutToEthernetSwitchMode.StopTimeOut();


			// recognized correct serial setting
			DeviceContext.Interface.StringReceived -= new StringReceivedHandler(OnStringReceived);

			if (((SerialInterface)DeviceContext.Interface).SerialParams.SerialInterfaceMode == SerialInterfaceMode.Serial)
			{
				// "Smart Mode": restoring settings
				InterfaceParamsManager.Instance.SmartMode = serialInterfaceSmartModeCopy;
			}

			Result.State = ActivityEventState.Busy;
			this.Update();
			this.timeoutToRetryCheckIfBalanceIsReady.StopTimeOut();
			this.timeoutToRetryCheckIfBalanceIsReady.StartTimeout();

		}


		#endregion Methods
	}
}
