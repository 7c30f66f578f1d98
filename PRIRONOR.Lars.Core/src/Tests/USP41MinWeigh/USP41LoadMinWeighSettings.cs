/*
 * Reads a balance's minimum-weighing configuration over the serial interface, and can later write
 * the chosen settings back with zeroed tare and minimum-weight entries. Execute attaches the reply
 * handler and a 2000 ms no-answer timer, and Init sends the first query. Each reply reaches
 * Interface_StringReceived, which runs a state machine keyed on Sts: it checks the reply, stores
 * its fields in mInfo or settings, moves Sts on and sends the next query, with separate command
 * sets for the Tigris and Taurus platforms. The chain ends either with Sts set to No and a
 * FetchedValues event, or with an error and ActivityCompleted. An Extended SettingsLock call sends
 * the write sequence, and End detaches the handlers and timers.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Tigris;
using PRIRONOR.DevicePackage.Devices.Taurus;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
	/// <summary>
	/// Activity built on TestWithDoorControl, whose door-acknowledge flag makes the reply handler
	/// ignore input. Its read-only properties expose what the fetch found to callers that receive
	/// this object through Result.Data.
	/// </summary>
	public class USP41LoadMinWeighSettings : TestWithDoorControl
	{

		/// <summary>
		/// True only on Taurus when the data block's colour-count text reads MP.004 or MP.005. It
		/// sends the fetch to XM1006 straight after the door check and sets BalanceFamily to 12.
		/// </summary>
		public bool MarcoPoloPlusMode
		{
			get { return isMarcoPoloPlus; }
		}
		/// <summary>
		/// PrepareTigrisForTareTest fills this with 1, 1, 2000, which gives XP0350 1 1 2000.
		/// </summary>
		private const string MINW_TIGRIS_EXPDATE_SET_COMMAND = "XP0350 {0} {1} {2}";
		/// <summary>
		/// Number of tare and minimum-weight pairs per method. It matches reply indices 0 to 2 in
		/// FetchValues and is the count of zeroed entries both prepare methods send.
		/// </summary>
		private const int MINW_TARA_NUM = 3;

		/// <summary>
		/// Set in Init on Taurus from the device data block. When true, the unit queries use SI
		/// instead of SIU.
		/// </summary>
		public bool IsOEMDevice
		{
			get { return isOEMDevice; }
		}
		/// <summary>
		/// On Tigris both values come from DeviceManager. On Taurus the serial number starts as ---
		/// and is then replaced by the DATA_WAAGE_SERNR entry.
		/// </summary>
		private string mEdStrBalance;
		private string mEdStrSNR;
		/// <summary>
		/// Filled only on Taurus and only when the data item status is Ok, so these can stay null.
		/// </summary>
		protected string mEdStrBridgeType;
		protected string mEdStrBridgeSNR;
		/// <summary>
		/// Read on Taurus without any status check.
		/// </summary>
		private string mEdStrTermType;
		private string mEdStrTermSNR;

		/// <summary>
		/// Six copies of the unit from the S reply. Each gets the same string, and nothing in this
		/// class reads them back.
		/// </summary>
		private string mLaUnit_1;
		private string mLaUnit_2;
		private string mLaUnit_3;
		private string mLaUnit_4;
		private string mLaUnit_5;
		private string mLaUnit_6;
		/// <summary>
		/// Set only by ExtractMaxCapAndReadability, as capacity plus unit, for example 220.0000 g.
		/// </summary>
		private string mMaxCapacity;
		/// <summary>
		/// Smallest step built from the capacity's decimals, for example 0.0001 g.
		/// </summary>
		private string mReadabilityUnit;
		private int iNKS; /* Number of decimal digits */
		/// <summary>
		/// Zero-based method index taken from an Update call. The write commands send it plus one.
		/// </summary>
		private int mMethod;
		/// <summary>
		/// Set only when an M37 reply with status A arrives during the fetch, and cleared on the
		/// first Execute. PrepareLotusForTareTest sends M37 only when it is set.
		/// </summary>
		private bool hasDoor;
		/// <summary>
		/// No-answer timer of 2000 ms. It is created stopped in Execute, started by Init, and
		/// restarted by its own handler.
		/// </summary>
		private Timeout timeout;
		/// <summary>
		/// One-shot 100 ms timer that OnSettingsLocked creates when the saved serial parameters
		/// differ from the current ones.
		/// </summary>
		private Timeout timeToSwitchSerialParams;
		/// <summary>
		/// One-shot 1000 ms timer that delays Init after an Update call. OnInitTimeout deletes it.
		/// </summary>
		private Timeout initTimeout;
		/// <summary>
		/// Tells the UnlockXM step to run PrepareLotusForTareTest once the unlock reply arrives.
		/// OnSettingsLocked sets it, and it is cleared when used.
		/// </summary>
		private bool doPreparationAfterUnlockXM = false;

		private bool isMarcoPoloPlus;
		private bool isOEMDevice;

		public int Resolution
		{
			get { return iNKS; }
		}

		/// <summary>
		/// This class sets it only in the CheckWSDoorDrive step, to 10, 11 or 12, so it stays 0 on
		/// Tigris.
		/// </summary>
		public int BalanceFamily { get; set; }

		public string MaxCapacity
		{
			get { return mMaxCapacity; }
		}
		public string ReadabilityUnit
		{
			get { return mReadabilityUnit; }
		}

		public int MethodIndex
		{
			get
			{
				return mMethod;
			}
		}
		/// <summary>
		/// This class sets it to HideDoorway, SetupFilters or FetchedValues before raising an Event
		/// update.
		/// </summary>
		public USP41LoadMinWeighSettingsMessage Message
		{
			get;
			set;
		}

		public string BalanceType
		{
			get
			{
				return mEdStrBalance;
			}
		}

		public string BalanceSerialNumber
		{
			get
			{
				return mEdStrSNR;
			}
		}

		public string BridgeType
		{
			get
			{
				return mEdStrBridgeType;
			}
		}

		public string BridgeSNR
		{
			get
			{
				return mEdStrBridgeSNR;
			}
		}

		public string TerminalType
		{
			get
			{
				return mEdStrTermType;
			}
		}

		public string TerminalSNR
		{
			get
			{
				return mEdStrTermSNR;
			}
		}

		public bool XSXJMode { get; set; }

		/// <summary>
		/// Set on the first Execute from the base platform. OnSettingsLocked and the value-release
		/// step test it instead of checking the platform again.
		/// </summary>
		public bool TigrisMode { get; set; }

		/// <summary>
		/// Current step of the exchange, which decides how the next reply is read. No means nothing
		/// is awaited, and the timeout handler then does nothing.
		/// </summary>
		public USP41LoadMinWeighSettingsStatus Sts { get; set; }

		/// <summary>
		/// Every command goes out through this port, and its StringReceived event drives the state
		/// machine.
		/// </summary>
		protected SerialInterface myInterface;
		/// <summary>
		/// Caller's settings object, replaced on Update. Property-change notices are switched off
		/// while this activity fills it, and End switches them off again.
		/// </summary>
		protected USP41MinWeighSettings settings;
		/// <summary>
		/// Caller's info object, which collects the raw reply values per method and per tare index.
		/// </summary>
		protected USP41MinWeighInfo mInfo;
		public USP41MinWeighInfo MinWeighInfo
		{
			get
			{
				return mInfo;
			}
		}
		/// <summary>
		/// Counts consecutive timeouts. Init and every received string reset it to 0.
		/// </summary>
		private int iTimerCnt;
		private bool waitingForUserMOdeRestart;

		public USP41LoadMinWeighSettings()
		{
			// Callers receive this instance, with its public properties, through the activity
			// result.
			Result.Data = this;

			doPreparationAfterUnlockXM = false;
			// The cast throws at construction if the device manager's interface is not a
			// SerialInterface.
			myInterface = (SerialInterface)DeviceManager.Instance.Interface;
		}

		public override void End()
		{
			// Each -= builds a new delegate instance. C# removes a subscription with the same
			// target and method, so these lines undo the += in Execute, OnSettingsLocked and
			// Update.
			settings.NotifyOnPropertyChanged = false;
			myInterface.StringReceived -= new StringReceivedHandler(Interface_StringReceived);
			if (timeout != null)
			{
				timeout.TimeoutHandler -= new TimeoutEventHandler(Timeout_Timeout);
				timeout.DeleteTimeout();
			}
			if (timeToSwitchSerialParams != null)
			{
				timeToSwitchSerialParams.TimeoutHandler -= new TimeoutEventHandler(SwitchSerialParamsTimeoutEventHandler);
				timeToSwitchSerialParams.DeleteTimeout();
			}
			if (initTimeout != null)
			{
				initTimeout.TimeoutHandler -= new TimeoutEventHandler(OnInitTimeout);
				initTimeout.DeleteTimeout();
				initTimeout = null;
			}

			base.End();
		}

		/// <summary>
		/// Init starts the timer with the fetch; once the fetch or the activity is over it stays
		/// stopped. While the state is SwitchToUserMode, each Tigris timeout resends XP0600 0 without
		/// limit. On other platforms, I4 is sent once after 5 timeouts and the activity fails after
		/// 10, which is about 20 s at 2000 ms each.
		/// </summary>
		private void Timeout_Timeout(object sender, TimeoutEventArgs e)
		{
			// Stopped first, so each branch decides whether another 2000 ms period starts.
			timeout.StopTimeOut();
			if (Sts == USP41LoadMinWeighSettingsStatus.No || Result.State == ActivityEventState.ActivityCompleted)
			{
				return;
			}

			// On Tigris only the SwitchToUserMode state acts. In any other state the timer stays
			// stopped and no count is kept.
			if (DeviceContext.BasePlatform == Platforms.Tigris)
			{
				if (Sts == USP41LoadMinWeighSettingsStatus.SwitchToUserMode)
				{
					myInterface.Send("XP0600 0");
					return;
				}
			}
			else if (iTimerCnt >= 10)
			{
				// After ten silent periods the fetch ends with ParameterNotReadable and Sts No, so
				// later timeouts return at once.
				iTimerCnt = 0;
				Sts = USP41LoadMinWeighSettingsStatus.No;
				this.Result.Error = DevicePackageError.ParameterNotReadable;
				Update(ActivityEventState.ActivityCompleted);
			}
			else if (iTimerCnt == 5)
			{
				myInterface.Send("I4");
				iTimerCnt++;
				timeout.StartTimeout();
			}
			else
			{

				iTimerCnt++;
				timeout.StartTimeout();
			}
		}

		public override bool Execute(params object[] args)
		{
			// First call only: attaches the reply handler and creates the timer in the stopped
			// state, so it runs only once Init starts it.
			if (!Result.Initialized)
			{
				myInterface.StringReceived += new StringReceivedHandler(Interface_StringReceived);
				timeout = Timeout.CreateTimeout(2000);
				timeout.TimeoutHandler += new TimeoutEventHandler(Timeout_Timeout);
				timeout.StopTimeOut();

				if (DeviceContext != null)
				{
					DeviceContext.Protocol.ResetFlags();
				}


				// args[0] must be the settings object and args[1] the info object, or the casts
				// throw.
				settings = (USP41MinWeighSettings)args[0];
				settings.NotifyOnPropertyChanged = false;
				mInfo = (USP41MinWeighInfo)args[1];

				TigrisMode = DeviceContext.BasePlatform == Platforms.Tigris;

				// UDP 2.1 change to minweigh. Do not initialize on startup to keep
				// the device in user mode.
				if (args.Length < 3)
				{
					Init();
				}
				hasDoor = false;
				// Set after Init, so Init still sees Initialized as false on this path and raises
				// Run. Init called later from Restart or OnInitTimeout raises no Run event.
				Result.Initialized = true;

				return true;
			}

			// Later calls carry a DevicePackageFunction in args[0]. Extended messages are handled
			// here and return before base.Execute runs.
			if (((DevicePackageFunction)args[0]) == DevicePackageFunction.Extended)
			{
				switch ((USP41LoadMinWeighSettingsMessage)args[1])
				{
					case USP41LoadMinWeighSettingsMessage.SettingsLock:
						return OnSettingsLocked();

					case USP41LoadMinWeighSettingsMessage.Restart:
						Init();
						return true;
				}
			}

			base.Execute(args);

			if (((DevicePackageFunction)args[0]) == DevicePackageFunction.Update)
			{
				// Called from USP41LoadMethodDt	
				mMethod = (int)args[1];
				settings = (USP41MinWeighSettings)args[2];
				settings.NotifyOnPropertyChanged = false;
				mInfo = (USP41MinWeighInfo)args[3];
				// Update expects the method index in args[1], settings in args[2] and info in
				// args[3]. Init then runs from a one-shot timer 1000 ms later, not inside this
				// call.
				initTimeout = Timeout.CreateTimeout(1000);
				initTimeout.TimeoutHandler += new TimeoutEventHandler(OnInitTimeout);
				initTimeout.StartTimeout();
			}

			return true;
		}

		private void OnInitTimeout(object sender, TimeoutEventArgs e)
		{
			// The timer fires only once: it is detached and deleted before Init, and the field is
			// cleared so End skips it.
			this.initTimeout.TimeoutHandler -= new TimeoutEventHandler(OnInitTimeout);
			this.initTimeout.StopTimeOut();
			this.initTimeout.DeleteTimeout();
			this.initTimeout = null;
			Init();
		}

		private void Init()
		{
			if (DeviceContext.BasePlatform == Platforms.Tigris)
			{
				mEdStrBalance = DeviceManager.Instance.GetDeviceTypeName();
				mEdStrSNR = DeviceManager.Instance.GetDeviceSerialNumber();
			}

			if (DeviceContext.BasePlatform == Platforms.Taurus)
			{
				mEdStrBalance = DeviceManager.Instance.GetDeviceTypeName();
				mEdStrSNR = "---";
				DataItem t;

				// Bridge type and serial number are taken only when the item is Ok; otherwise the
				// previous values stay.
				t = DeviceContext.GetDataFromDataBlock(DataID.DATA_WAEGEZEHLE);
				if (t.Status == DataItemState.Ok)
				{
					mEdStrBridgeType = (string)t.Data;
				}

				t = DeviceContext.GetDataFromDataBlock(DataID.DATA_WAEGEZEHLE_SERNR);
				if (t.Status == DataItemState.Ok)
				{
					mEdStrBridgeSNR = (string)t.Data;
				}

				// Terminal and balance serial values are cast from the data items without checking
				// their status.
				t = DeviceContext.GetDataFromDataBlock(DataID.DATA_TERMINAL);
				mEdStrTermType = (string)t.Data;
				t = DeviceContext.GetDataFromDataBlock(DataID.DATA_TERMINAL_SERNR);
				mEdStrTermSNR = (string)t.Data;
				t = DeviceContext.GetDataFromDataBlock(DataID.DATA_WAAGE_SERNR);
				mEdStrSNR = (string)t.Data;

				XSXJMode = true;
				if (mEdStrBalance.Length > 1)
				{
					switch(mEdStrBalance[1])
					{
						case 'S':
						case 'J':
							XSXJMode = true;
							break;
					}
				}

				this.isMarcoPoloPlus = false;
				// The MarcoPoloPlus test uses the current device's platform, not DeviceContext. A
				// null colour-count value becomes an empty string, which gives false.
				if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.Taurus ||
				    DeviceManager.Instance.CurrentDevice.Platform == Platforms.Chronos ||
				    DeviceManager.Instance.CurrentDevice.Platform == Platforms.Pyxis)
				{
					var ptColorCount = (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DATA_PT_COLOUR_COUNT).Data ?? string.Empty).ToString();
					if (ptColorCount == "MP.004" || ptColorCount == "MP.005")
					{
						this.isMarcoPoloPlus = true;
					}
				}
				isOEMDevice = DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice();

			}
			// Run is raised only when Init is called before Execute marks the activity
			// initialized, which happens only on the first Execute.
			if (Result.Initialized == false)
			{
				Update(ActivityEventState.Run);
			}

			// Every fetch restarts at FetchDefinitionUnit, with the count at 0 and the timer
			// running.
			Sts = USP41LoadMinWeighSettingsStatus.FetchDefinitionUnit;
			iTimerCnt = 0;
			timeout.StartTimeout();
			if (isOEMDevice)
			{
				myInterface.Send("SI");
			}
			else
			{
				myInterface.Send("SIU");
			}
		}

		protected virtual void Interface_StringReceived(object sender, StringReceivedEventArgs e)
		{
			// While the base class waits for a door acknowledge, replies are dropped and do not
			// reset the timeout count.
			if (WaitingForDoorAck)
			{
				return;
			}
			// An answer starts the no-answer count again.
			iTimerCnt = 0;

			// ext starts as X, which fails every A or B test, so a step that never reads it takes
			// its failure path.
			char ext = 'X';
			string defUnit = string.Empty;
			string weight = string.Empty;
			string unit = string.Empty;
			int iTemp1 = 0;
			int iTemp2 = 0;
			Weight w = null;
			string weightVal;
			string weightUnitVal;
			int iTemp;
			float tare;
			float minWeight;

			// Each reply is split into fields and surrounding quotes are removed. cmd[0] is the
			// echoed command, cmd[1] its status character, and the later fields are values.
			string[] cmd = Utilities.ParseIntoParts(e.ReceivedString);
			for (int i = 0; i < cmd.Length; i++)
			{
				cmd[i] = cmd[i].Trim(new Char[] { '"' });
			}
			System.Console.WriteLine("      interface_stringreceived  Sts = {0}", Sts.ToString());

			// Steps that test cmd[0] and return ignore stray replies and keep waiting. Steps built
			// on a switch move on even when the reply belongs to another command.
			switch (Sts)
			{
				case USP41LoadMinWeighSettingsStatus.UnlockXM:
					switch (cmd[0])
					{
						// Status A after the unlock either runs the pending write sequence or, on
						// Taurus with nothing pending, ends with Sts No. Any other status or reply
						// completes the activity with GeneralUserError.
						case "XM0000":
							ext = cmd[1][0];
							if (ext == 'A')
							{
								if (doPreparationAfterUnlockXM)
								{
									doPreparationAfterUnlockXM = false;
									PrepareLotusForTareTest();
								}
								else
								{
									if (DeviceContext.BasePlatform == Platforms.Taurus)
									{
										Sts = USP41LoadMinWeighSettingsStatus.No;
										return;
									}
								}
							}
							else
							{
								Result.Error = DevicePackageError.GeneralUserError;
								Update(ActivityEventState.ActivityCompleted);
								Sts = USP41LoadMinWeighSettingsStatus.No;
							}
							break;
						default:
							Result.Error = DevicePackageError.GeneralUserError;
							Update(ActivityEventState.ActivityCompleted);
							Sts = USP41LoadMinWeighSettingsStatus.No;
							break;
					}
					break;

				case USP41LoadMinWeighSettingsStatus.Startup:
					// Entered after an ES reply on Tigris. Only XP0000 with status A sends SIU
					// again and returns to the unit step.
					if (cmd[0] == "XP0000")
					{
						if (cmd[1] == "A")
						{
							Sts = USP41LoadMinWeighSettingsStatus.FetchDefinitionUnit;
							myInterface.Send("SIU");
						}
					}
					break;

				case USP41LoadMinWeighSettingsStatus.FetchDefinitionUnit:
					if (DeviceContext.BasePlatform == Platforms.Tigris)
					{
						// An S reply with status S or D carries the unit in cmd[3], which becomes
						// settings.Unit. The statuses +, - and I, and any other status, end the
						// activity with the matching error and leave Sts unchanged.
						if (cmd[0] == "S")
						{
							ext = cmd[1][0];
							switch (ext)
							{
								case 'S':
								case 'D':
									unit = cmd[3];
									mLaUnit_1 = unit;
									mLaUnit_2 = unit;
									mLaUnit_3 = unit;
									mLaUnit_4 = unit;
									mLaUnit_5 = unit;
									mLaUnit_6 = unit;
									this.settings.Unit = Unit.Parse(unit);
									Sts = USP41LoadMinWeighSettingsStatus.FetchMaxCapacitiy;
									myInterface.Send("I2");
									break;
								case '+':
									this.Result.Error = DevicePackageError.ParamUpperLimit;
									Update(ActivityEventState.ActivityCompleted);
									break;
								case '-':
									this.Result.Error = DevicePackageError.ParamLowerLimit;
									Update(ActivityEventState.ActivityCompleted);
									break;
								case 'I':
									this.Result.Error = DevicePackageError.BalanceIsInWeighingMode;
									Update(ActivityEventState.ActivityCompleted);
									break;
								default:
									this.Result.Error = DevicePackageError.GeneralUserError;
									Update(ActivityEventState.ActivityCompleted);
									break;
							}
						}
						else if (cmd[0] == "ES")
						{
							// ES moves to Startup and resends SIU.
							Sts = USP41LoadMinWeighSettingsStatus.Startup;
							myInterface.Send("SIU");
						}
					}
					else if (DeviceContext.BasePlatform == Platforms.Taurus)
					{
						// Taurus reads the S reply the same way as Tigris but has no ES branch.
						if (cmd[0] == "S")
						{
							ext = cmd[1][0];
							switch (ext)
							{
								case 'S':
								case 'D':
									unit = cmd[3];
									mLaUnit_1 = unit;
									mLaUnit_2 = unit;
									mLaUnit_3 = unit;
									mLaUnit_4 = unit;
									mLaUnit_5 = unit;
									mLaUnit_6 = unit;
									this.settings.Unit = Unit.Parse(unit);
									Sts = USP41LoadMinWeighSettingsStatus.FetchMaxCapacitiy;
									myInterface.Send("I2");
									break;
								case '+':
									this.Result.Error = DevicePackageError.ParamUpperLimit;
									Update(ActivityEventState.ActivityCompleted);
									break;
								case '-':
									this.Result.Error = DevicePackageError.ParamLowerLimit;
									Update(ActivityEventState.ActivityCompleted);
									break;
								case 'I':
									this.Result.Error = DevicePackageError.BalanceIsInWeighingMode;
									Update(ActivityEventState.ActivityCompleted);
									break;
								default:
									this.Result.Error = DevicePackageError.GeneralUserError;
									Update(ActivityEventState.ActivityCompleted);
									break;
							}
						}
					}
					break;

				case USP41LoadMinWeighSettingsStatus.FetchMaxCapacitiy:
					// Any reply other than I2 is ignored, and the step keeps waiting.
					if (cmd[0] != "I2")
					{
						return;
					}
					ext = cmd[1][0];
					if (ext == 'A')
					{
						string maxCapacityAndReadability = cmd[2];
						// Example: fields ending in 220.0000 g give mMaxCapacity 220.0000 g and a
						// readability of 0.0001 g.
						ExtractMaxCapAndReadability(maxCapacityAndReadability);
					}

					// mMaxCapacity is set only by ExtractMaxCapAndReadability. If it is still null
					// here because the answer was not 'A' or had too few fields, the definition
					// unit defaults to grams.
					iTemp = mMaxCapacity == null ? -1 : mMaxCapacity.LastIndexOf(' ');
					// Example: in 220.0000 g the last space is at 8, so Remove(0, 9) leaves g,
					// which becomes DefinitionUnit.
					if (iTemp < 0)
					{
						settings.DefinitionUnit = Unit.Gram;
					}
					else
					{
						settings.DefinitionUnit = Unit.Parse(mMaxCapacity.Remove(0, iTemp + 1));
					}

					if (DeviceContext.BasePlatform == Platforms.Tigris)
					{
						// Sirius 2.2 ServiceBig
						if (((TigrisData)DeviceContext.GetDataBlock()).IsDuplo())
						{
							// Only Duplo Tigris data blocks go on to XP0348. Other Tigris blocks
							// stop with Sts No and send no further query or event.
							Sts = USP41LoadMinWeighSettingsStatus.FetchWeighingModeSelection;
							myInterface.Send("XP0348");
						}
						else
						{
							Sts = USP41LoadMinWeighSettingsStatus.No;
						}
					}

					// Tigris always stops here, because the WS door-drive check below is only for
					// Taurus.
					if (DeviceContext.BasePlatform == Platforms.Tigris)
					{
						break;
					}

					Sts = USP41LoadMinWeighSettingsStatus.CheckWSDoorDrive;
					myInterface.Send("WS");

					break;

				case USP41LoadMinWeighSettingsStatus.CheckWSDoorDrive:
					// Any platform other than Taurus ends here with GeneralUserError.
					if (DeviceContext.BasePlatform != Platforms.Taurus)
					{
						Result.Error = DevicePackageError.GeneralUserError;
						Update(ActivityEventState.ActivityCompleted);
						Sts = USP41LoadMinWeighSettingsStatus.No;
						return;
					}

					switch (cmd[0])
					{
						case "WS":
							ext = cmd[1][0];
							if (ext != 'I')
							{
								BalanceFamily = 10;
								if (isMarcoPoloPlus)
								{
									BalanceFamily = 12;
								}
								Sts = USP41LoadMinWeighSettingsStatus.FetchOpenDoorPosition;
								myInterface.Send("M37");
								return;
							}
							break;
					}
					// Status I, or a reply to another command, skips the door position.
					// MarcoPoloPlus goes to the filter query, and every other balance goes to
					// XM0010 with family 11.
					if (isMarcoPoloPlus)
					{
						Sts = USP41LoadMinWeighSettingsStatus.FetchFilter;
						BalanceFamily = 12;
						myInterface.Send("XM1006");
					}
					else
					{
						Sts = USP41LoadMinWeighSettingsStatus.FetchWeighingModeSelection;
						BalanceFamily = 11;
						myInterface.Send("XM0010");
					}
					break;

				case USP41LoadMinWeighSettingsStatus.FetchOpenDoorPosition:
					if (cmd[0] == "M37")
					{
						ext = cmd[1][0];
					}
					// If the reply is not M37, ext stays X and the no-door branch is taken.
					if (ext == 'A')
					{
						iTemp1 = int.Parse(cmd[2]);
						switch (iTemp1)
						{
							case 25:
							case 50:
							case 75:
							case 100:
								// Percentages map to indices: 25 gives 0, 50 gives 1, 75 gives 2
								// and 100 gives 3. Any other number gives 4, and int.Parse throws
								// on a non-numeric field.
								settings.DoorWay = (iTemp1 / 25) - 1;
								break;
							default:
								settings.DoorWay = 4;
								break;
						}
						hasDoor = true;
					}
					else
					{
						// -2 marks that no door was found, and listeners receive HideDoorway.
						settings.DoorWay = -2;
						this.Message = USP41LoadMinWeighSettingsMessage.HideDoorway;
						Update(ActivityEventState.Event);
					}
					if (isMarcoPoloPlus)
					{
						Sts = USP41LoadMinWeighSettingsStatus.FetchFilter;
						myInterface.Send("XM1006");
					}
					else
					{
						Sts = USP41LoadMinWeighSettingsStatus.FetchWeighingModeSelection;
						myInterface.Send("XM0010");
					}
					break;

				case USP41LoadMinWeighSettingsStatus.FetchWeighingModeSelection:
					if (DeviceContext.BasePlatform == Platforms.Tigris)
					{
						// Tigris stores XP0348 A as the weighing mode, or ES as mode 0, and moves
						// to XP0357 whatever the reply was.
						switch (cmd[0])
						{
							case "XP0348":
								ext = cmd[1][0];
								if (ext == 'A')
								{
									iTemp1 = Int32.Parse(cmd[2]);
									mInfo.SetWeighingMode(iTemp1);
								}
								break;

							// Sirius 2.2
							case "ES":
								mInfo.SetWeighingMode(0);
								break;
						}
						Sts = USP41LoadMinWeighSettingsStatus.FetchValueReleaseSelection;
						myInterface.Send("XP0357");
						return;
					}

					if (DeviceContext.BasePlatform != Platforms.Taurus)
					{
						break;
					}

					// Taurus stores the XM0010 mode on status A, then asks XM0011 for the
					// environment whatever the reply was.
					switch (cmd[0])
					{
						case "XM0010":
							ext = cmd[1][0];
							if (ext == 'A')
							{
								iTemp2 = int.Parse(cmd[2]);
								mInfo.SetWeighingMode(iTemp2);
							}
							break;
					}
					Sts = USP41LoadMinWeighSettingsStatus.FetchEnvironmentSelection;
					myInterface.Send("XM0011");
					break;

				case USP41LoadMinWeighSettingsStatus.FetchEnvironmentSelection:
					switch (cmd[0])
					{
						case "XM0011":
							ext = cmd[1][0];
							if (ext == 'A')
							{
								iTemp2 = int.Parse(cmd[2]);
								mInfo.SetEnvironment(iTemp2);
							}
							break;
					}
					// The environment step always advances to XM0012.
					Sts = USP41LoadMinWeighSettingsStatus.FetchValueReleaseSelection;
					myInterface.Send("XM0012");
					break;

				case USP41LoadMinWeighSettingsStatus.FetchValueReleaseSelection:
					// "DuploService and XSXJ" for TAURUS and "Duplo" for TIGRIS
					if (TigrisMode &&
						((TigrisData)DeviceContext.GetDataBlock()).IsDuplo())
					{
						// On Duplo Tigris, an XP0357 reply advances to the filter query XP0353,
						// and ES ends the activity with CustomError -2. Other replies leave this
						// step waiting.
						switch (cmd[0])
						{
							case "XP0357":
								ext = cmd[1][0];
								if (ext == 'A')
								{
									iTemp2 = int.Parse(cmd[2]);
									mInfo.SetValueRelease(iTemp2);
								}
								Sts = USP41LoadMinWeighSettingsStatus.FetchFilter;
								myInterface.Send("XP0353");
								break;

							// Sirius 2.2 ServiceBig or 24K Poppins
							case "ES":
								this.Result.Error = DevicePackageError.GeneralGLPError_24KPoppins;
								this.Result.CustomError = -2;
								Update(ActivityEventState.ActivityCompleted);
								Sts = USP41LoadMinWeighSettingsStatus.No;
								break;
						}
					}

					else
					{
						// Non-Duplo Tigris replies are ignored here; only Taurus goes on to XM0012
						// parsing and the auto-zero query.
						if (DeviceContext.BasePlatform != Platforms.Taurus)
						{
							break;
						}

						switch (cmd[0])
						{
							case "XM0012":
								ext = cmd[1][0];
								if (ext == 'A')
								{
									iTemp2 = int.Parse(cmd[2]);
									mInfo.SetValueRelease(iTemp2);
								}
								break;
						}
						Sts = USP41LoadMinWeighSettingsStatus.FetchAutoZeroSelection;
						myInterface.Send("XM0013");
					}
					break;

				case USP41LoadMinWeighSettingsStatus.FetchAutoZeroSelection:
					switch (cmd[0])
					{
						case "XM0013":
							ext = cmd[1][0];
							if (ext == 'A')
							{
								// Auto-zero is read from the fifth field, cmd[4], not from cmd[2]
								// as in the earlier XM00 replies.
								iTemp2 = int.Parse(cmd[4]);
								mInfo.SetAutoZero(iTemp2);
							}
							break;
					}
					Sts = USP41LoadMinWeighSettingsStatus.FetchFilter;
					myInterface.Send("XM1006");
					break;

				case USP41LoadMinWeighSettingsStatus.FetchFilter:
					// Only filter replies count here; all others are ignored.
					if (cmd[0] != "XP0353" && cmd[0] != "XM1006")
					{
						return;
					}

					ext = cmd[1][0];
					// Only status B or A carries data; any other status is dropped without
					// advancing.
					if ((ext == 'B') || (ext == 'A'))
					{
						switch (cmd[0])
						{
							case "XP0353":
								iTemp1 = Int32.Parse(cmd[2]);
								// XP0353 answers arrive per index: 0 is weighing mode, 1
								// environment and 2 auto-zero. Only index 2 raises SetupFilters
								// and moves on to the resolution query.
								switch (iTemp1)
								{
									case 0:
										iTemp2 = Int32.Parse(cmd[3]);
										mInfo.SetWeighingMode(iTemp2);
										break;

									case 1:
										iTemp2 = Int32.Parse(cmd[3]);
										mInfo.SetEnvironment(iTemp2);
										break;

									case 2:
										iTemp2 = Int32.Parse(cmd[3]);
										mInfo.SetAutoZero(iTemp2);
										this.Message = USP41LoadMinWeighSettingsMessage.SetupFilters;
										Update(ActivityEventState.Event);
										Sts = USP41LoadMinWeighSettingsStatus.FetchResolution;
										myInterface.Send("SIU");
										break;
								}
								break;

							case "XM1006":
								if ((ext == 'B') || (ext == 'A'))
								{
									// Both B and A lines fill the filters. Only A raises
									// SetupFilters and sends the resolution query, which is SI on
									// OEM devices.
									mInfo.FillFilters(
										Int32.Parse(cmd[2]),
										Int32.Parse(cmd[3]),
										Int32.Parse(cmd[4])
										);
								}

								if (ext == 'A')
								{
									this.Message = USP41LoadMinWeighSettingsMessage.SetupFilters;
									Update(ActivityEventState.Event);
									Sts = USP41LoadMinWeighSettingsStatus.FetchResolution;
									if (isOEMDevice)
									{
										myInterface.Send("SI");
									}
									else
									{
										myInterface.Send("SIU");
									}
								}
								break;
						}
					}
					break;

				case USP41LoadMinWeighSettingsStatus.FetchResolution:
					// Waits for an S reply. Its value and unit text are parsed into a Weight to
					// get the precision.
					if (cmd[0] != "S")
					{
						return;
					}

					ext = cmd[1][0];

					weightVal = cmd[2];
					weightUnitVal = cmd[3];
					w = Weight.Parse(weightVal + " " + weightUnitVal);
					// iNKS takes Weight.Precision, and the values step formats with iNKS + 1.
					iNKS = w.Precision;
					if (DeviceContext.BasePlatform == Platforms.Tigris)
					{
						Sts = USP41LoadMinWeighSettingsStatus.FetchParams;
						myInterface.Send("XP0351");
					}

					// Tigris has already sent XP0351 and stops here; only Taurus goes on to
					// XM1004.
					if (DeviceContext.BasePlatform != Platforms.Taurus)
					{
						break;
					}
					Sts = USP41LoadMinWeighSettingsStatus.FetchParams;
					myInterface.Send("XM1004");
					break;

				case USP41LoadMinWeighSettingsStatus.FetchParams:
					if (cmd[0] != "XP0351" && cmd[0] != "XM1004")
					{
						return;
					}

					// XP0351 carries no method number or name, so it counts as method 1 with an
					// empty name. XM1004 gives number, name and parameter text in cmd[2] to
					// cmd[4].
					if (cmd[0] == "XP0351")
					{
						ext = cmd[1][0];
						weight = cmd[2];
						iTemp1 = 1;
						defUnit = String.Empty;

					}

					if (cmd[0] == "XM1004")
					{
						ext = cmd[1][0];
						iTemp1 = int.Parse(cmd[2]);
						defUnit = cmd[3];
						weight = cmd[4];
					}

					string sdfValue = string.Empty;
					int ch_temp = 0;
					int i_temp = 0;
					// The first character is parsed as the SDF digit, and the value follows the
					// first comma and any leading spaces. Example: 3,0.10 gives SDF 3 and weight
					// 0.10. A non-digit first character throws, and the catch clears all three
					// results.
					if (weight.Length > 0)
					{
						try
						{
							sdfValue = weight.Substring(0, 1);
							ch_temp = Int32.Parse(sdfValue);
							i_temp = weight.IndexOf(',');
							weight = weight.Remove(0, i_temp + 1);
							weight = weight.TrimStart(' ');
							// unit receives what Utilities.SpanInluding returns for the value and
							// the set -.0123456789, and is stored as the relative error.
							unit = Utilities.SpanInluding(weight, "-.0123456789");
						}
						catch
						{
							ch_temp = 0;
							weight = string.Empty;
							unit = string.Empty;
						}
					}
					else
					{
						unit = string.Empty;
					}

					if ((ext == 'B') || (ext == 'A'))
					{
						// Method numbers 1 to 5 fill the matching mInfo slots; any other number
						// stores nothing.
						switch (iTemp1)
						{
							case 1:
								mInfo.mMethodeName1 = defUnit;
								mInfo.mParams1 = weight;
								mInfo.mSDF1 = ch_temp;
								mInfo.mRelErr1 = unit;
								break;
							case 2:
								mInfo.mMethodeName2 = defUnit;
								mInfo.mParams2 = weight;
								mInfo.mSDF2 = ch_temp;
								mInfo.mRelErr2 = unit;
								break;
							case 3:
								mInfo.mMethodeName3 = defUnit;
								mInfo.mParams3 = weight;
								mInfo.mSDF3 = ch_temp;
								mInfo.mRelErr3 = unit;
								break;
							case 4:
								mInfo.mMethodeName4 = defUnit;
								mInfo.mParams4 = weight;
								mInfo.mSDF4 = ch_temp;
								mInfo.mRelErr4 = unit;
								break;
							case 5:
								mInfo.mMethodeName5 = defUnit;
								mInfo.mParams5 = weight;
								mInfo.mSDF5 = ch_temp;
								mInfo.mRelErr5 = unit;
								break;
						}

						// Only the A line moves on to the tare and minimum-weight values: XP0349
						// on Tigris, XM1005 on Taurus.
						if (ext == 'A')
						{
							if (DeviceContext.BasePlatform == Platforms.Tigris)
							{
								Sts = USP41LoadMinWeighSettingsStatus.FetchValues;
								myInterface.Send("XP0349");
							}

							if (DeviceContext.BasePlatform != Platforms.Taurus)
							{
								break;
							}

							Sts = USP41LoadMinWeighSettingsStatus.FetchValues;
							myInterface.Send("XM1005");

						}
					}
					break;

				case USP41LoadMinWeighSettingsStatus.FetchValues:
					if (cmd[0] != "XP0349" && cmd[0] != "XM1005")
					{
						return;
					}

					// XP0349 holds ext, tare index, tare and minimum weight in cmd[1] to cmd[4]
					// and counts as method 1. XM1005 adds the method in cmd[2] and shifts the rest
					// by one. The local minWeightIndex points at the tare field and method at the
					// minimum-weight field.
					int extIndex = 0;
					int method = 0;
					int indexIndex = 0;
					int minWeightIndex = 0;

					if (cmd[0] == "XP0349")
					{
						extIndex = 1;
						indexIndex = 2;
						minWeightIndex = 3;
						method = 4;
						iTemp1 = 1;
					}

					if (cmd[0] == "XM1005")
					{
						extIndex = 1;
						indexIndex = 3;
						minWeightIndex = 4;
						method = 5;
						iTemp1 = int.Parse(cmd[2]);
					}

					ext = cmd[extIndex][0];
					iTemp2 = int.Parse(cmd[indexIndex]);
					// Both numbers are read in DefinitionUnit, converted to settings.Unit, then
					// round-tripped through text into floats.
					Weight w1 = new Weight(double.Parse(cmd[minWeightIndex], Utilities.NumberFormat), settings.DefinitionUnit);
					w1.ChangeToUnit(settings.Unit);
					tare = float.Parse(w1.Value.ToString(Utilities.NumberFormat), Utilities.NumberFormat);
					Weight w2 = new Weight(double.Parse(cmd[method], Utilities.NumberFormat), settings.DefinitionUnit);
					w2.ChangeToUnit(settings.Unit);
					minWeight = float.Parse(w2.Value.ToString(Utilities.NumberFormat), Utilities.NumberFormat);

					// A zero becomes an empty string; any other value goes through
					// Statistics.Format with iNKS + 1. Here the locals unit and weight hold the
					// tare text and the minimum-weight text.
					if (tare == 0.0)
					{
						unit = string.Empty;
					}
					else
					{
						unit = Statistics.Format(tare, iNKS + 1);
					}

					if (minWeight == 0.0)
					{
						weight = string.Empty;
					}
					else
					{
						weight = Statistics.Format(minWeight, iNKS + 1);
					}

					if ((ext == 'B') || (ext == 'A'))
					{
						// Method 1 to 5 and tare index 0 to 2 pick one of fifteen mInfo slot
						// pairs; out-of-range numbers store nothing.
						switch (iTemp1)
						{
							case 1:
								switch (iTemp2)
								{
									case 0:
										mInfo.mTare11 = unit;
										mInfo.mMinWeight11 = weight;
										break;
									case 1:
										mInfo.mTare12 = unit;
										mInfo.mMinWeight12 = weight;
										break;
									case 2:
										mInfo.mTare13 = unit;
										mInfo.mMinWeight13 = weight;
										break;
								}
								break;
							case 2:
								switch (iTemp2)
								{
									case 0:
										mInfo.mTare21 = unit;
										mInfo.mMinWeight21 = weight;
										break;
									case 1:
										mInfo.mTare22 = unit;
										mInfo.mMinWeight22 = weight;
										break;
									case 2:
										mInfo.mTare23 = unit;
										mInfo.mMinWeight23 = weight;
										break;
								}
								break;
							case 3:
								switch (iTemp2)
								{
									case 0:
										mInfo.mTare31 = unit;
										mInfo.mMinWeight31 = weight;
										break;
									case 1:
										mInfo.mTare32 = unit;
										mInfo.mMinWeight32 = weight;
										break;
									case 2:
										mInfo.mTare33 = unit;
										mInfo.mMinWeight33 = weight;
										break;
								}
								break;
							case 4:
								switch (iTemp2)
								{
									case 0:
										mInfo.mTare41 = unit;
										mInfo.mMinWeight41 = weight;
										break;
									case 1:
										mInfo.mTare42 = unit;
										mInfo.mMinWeight42 = weight;
										break;
									case 2:
										mInfo.mTare43 = unit;
										mInfo.mMinWeight43 = weight;
										break;
								}
								break;
							case 5:
								switch (iTemp2)
								{
									case 0:
										mInfo.mTare51 = unit;
										mInfo.mMinWeight51 = weight;
										break;
									case 1:
										mInfo.mTare52 = unit;
										mInfo.mMinWeight52 = weight;
										break;
									case 2:
										mInfo.mTare53 = unit;
										mInfo.mMinWeight53 = weight;
										break;
								}
								break;
						}

						// The A line ends the fetch with Sts No. Non-empty tare and minimum-weight
						// texts from mInfo are parsed into settings, empty ones leave settings
						// unchanged, and FetchedValues is raised.
						if (ext == 'A')
						{
							Sts = USP41LoadMinWeighSettingsStatus.No;
							if (mInfo.GetTare1().Length > 0)
							{
								settings.TareValue1 = float.Parse(mInfo.GetTare1(), Utilities.NumberFormat);
							}
							if (mInfo.GetTare2().Length > 0)
							{
								settings.TareValue2 = float.Parse(mInfo.GetTare2(), Utilities.NumberFormat);
							}
							if (mInfo.GetTare3().Length > 0)
							{
								settings.TareValue3 = float.Parse(mInfo.GetTare3(), Utilities.NumberFormat);
							}

							if (mInfo.GetMinWeight1().Length > 0)
							{
								settings.MinWeighValue1 = float.Parse(mInfo.GetMinWeight1(), Utilities.NumberFormat);
							}
							if (mInfo.GetMinWeight2().Length > 0)
							{
								settings.MinWeighValue2 = float.Parse(mInfo.GetMinWeight2(), Utilities.NumberFormat);
							}
							if (mInfo.GetMinWeight3().Length > 0)
							{
								settings.MinWeighValue3 = float.Parse(mInfo.GetMinWeight3(), Utilities.NumberFormat);
							}
							settings.MethodName = mInfo.GetMethodName();

							Message = USP41LoadMinWeighSettingsMessage.FetchedValues;
							Update(ActivityEventState.Event);
						}
					}
					break;
			}

		}

		/// <summary>
		/// Takes the last two space-separated fields as capacity and unit, so the text needs at
		/// least two spaces; otherwise it returns and leaves both fields unchanged. Example: with X
		/// 220.0000 g the unit is g, the capacity 220.0000, and mMaxCapacity becomes 220.0000 g.
		/// </summary>
		private void ExtractMaxCapAndReadability(string answerI2)
		{
			int index;
			string readText = answerI2;
			index = readText.LastIndexOf(' ');
			if (index < 0)
			{
				return;
			}

			string readabilityUnit = readText;
			readabilityUnit = readabilityUnit.Remove(0, index + 1);
			readText = readText.Substring(0, index);

			index = readText.LastIndexOf(' ');
			if (index < 0)
			{
				return;
			}

			readText = readText.Remove(0, index + 1);
			mMaxCapacity = readText;
			mMaxCapacity += " ";
			mMaxCapacity += readabilityUnit;

			int length = readText.Length;
			// The readability is a single 1 at the capacity's last decimal place. For 220.0000 the
			// length is 8 and the point at 3, so the loop starts at 4 and adds a zero for 3, 2 and
			// 1, giving 0.0001. 220.0 gives 0.1, and no point or comma gives 1.
			int point = readText.IndexOfAny(new char[] { '.', ',' });
			if (point >= 0)
			{
				readText = "0.";
				for (int i = length - point - 1; --i > 0; )
				{
					readText += "0";
				}
				readText += "1 ";
			}
			else
			{
				readText = "1 ";
			}
			readText += readabilityUnit;
			mReadabilityUnit = readText;
		}


		private bool OnSettingsLocked()
		{
			// Tigris writes at once. Other platforms send the unlock first and write only after
			// the A reply in the UnlockXM step.
			if (TigrisMode)
			{
				// Sirius 2.2 ServiceBig or 24K Poppins
				PrepareTigrisForTareTest();
			}
			else
			{
				Sts = USP41LoadMinWeighSettingsStatus.UnlockXM;
				doPreparationAfterUnlockXM = true;
				myInterface.Send("XM0000 4713");
			}

			// If saved serial parameters exist and differ in any of the five fields,
			// SwitchSerialParamsTimeoutEventHandler restores them 100 ms later.
			if (SerialInterface.SavedParams != null)
			{
				SerialInterface currentInterface = (SerialInterface)DeviceContext.Interface;
				if (SerialInterface.SavedParams.BaudRate != currentInterface.SerialParams.BaudRate ||
					SerialInterface.SavedParams.DataBits != currentInterface.SerialParams.DataBits ||
					SerialInterface.SavedParams.Parity != currentInterface.SerialParams.Parity ||
					SerialInterface.SavedParams.StopBits != currentInterface.SerialParams.StopBits ||
					SerialInterface.SavedParams.HandShake != currentInterface.SerialParams.HandShake)
				{
					timeToSwitchSerialParams = Timeout.CreateTimeout(100, "serial-params");
					timeToSwitchSerialParams.TimeoutHandler += new TimeoutEventHandler(SwitchSerialParamsTimeoutEventHandler);
					timeToSwitchSerialParams.StartTimeout();
				}
			}
			return true;
		}

		private void PrepareTigrisForTareTest()
		{
			string line = string.Empty;
			string val = string.Empty;

			// Each value goes out twice, as an XP0353 or XP0357 write and as the matching M
			// command. All commands are sent back to back without waiting for replies.
			myInterface.Send("M34 0");

			string cmd = "XP0353";
			val = " 0";
			// Example: WeighingMode 2 gives XP0353 0 2, then M01 2. Index 1 carries the
			// environment with M02, and index 2 auto-zero with M03.
			line = string.Format(" {0}", settings.WeighingMode);
			val += line;
			line = string.Format("{0}{1}", cmd, val);
			myInterface.Send(line);
			myInterface.Send(string.Format("M01 {0}", settings.WeighingMode));

			val = " 1";
			line = string.Format(" {0}", settings.Environment);
			val += line;
			line = string.Format("{0}{1}", cmd, val);
			myInterface.Send(line);
			myInterface.Send(string.Format("M02 {0}", settings.Environment));

			val = " 2";
			line = string.Format(" {0}", settings.AutoZero);
			val += line;
			line = string.Format("{0}{1}", cmd, val);
			myInterface.Send(line);
			myInterface.Send(string.Format("M03 {0}", settings.AutoZero));

			cmd = "XP0357";
			line = string.Format(" {0}", settings.ValueRelease);
			val = line;
			line = string.Format("{0}{1}", cmd, val);
			myInterface.Send(line);
			myInterface.Send(string.Format("M29 {0}", settings.ValueRelease));

			line = string.Format(MINW_TIGRIS_EXPDATE_SET_COMMAND, 1, 1, 2000);
			myInterface.Send(line);
			// Empties the method name, then zeroes tares 0 to 2 with XP0349 i 0.000000 0.000000.
			myInterface.Send("XP0351 \"\"");
			for (int i = 0; i < MINW_TARA_NUM; i++)
			{
				myInterface.Send(string.Format("XP0349 {0} 0.000000 0.000000", i));
			}
		}
		private void PrepareLotusForTareTest()
		{
			string line = string.Empty;
			string val = string.Empty;
			string cmd = string.Empty;

			// Uses the same pattern through XM1006 with method number mMethod + 1. Here index 2 is
			// value release (M29) and 3 is auto-zero (M03), unlike the Tigris XP0353 order.
			// Example: mMethod 0 and WeighingMode 1 give XM1006 1 0 1.
			myInterface.Send("M34 0");

			val = "XM1006";
			cmd = "0";
			line = string.Format(" {0}", settings.WeighingMode);
			cmd += line;
			line = string.Format("{0} {1} {2}", val, mMethod + 1, cmd);
			myInterface.Send(line);
			myInterface.Send(string.Format("M01 {0}", settings.WeighingMode));

			cmd = "1";
			line = string.Format(" {0}", settings.Environment);
			cmd += line;
			line = string.Format("{0} {1} {2}", val, mMethod + 1, cmd);
			myInterface.Send(line);
			myInterface.Send(string.Format("M02 {0}", settings.Environment));

			cmd = "2";
			line = string.Format(" {0}", settings.ValueRelease);
			cmd += line;
			line = string.Format("{0} {1} {2}", val, mMethod + 1, cmd);
			myInterface.Send(line);
			myInterface.Send(string.Format("M29 {0}", settings.ValueRelease));

			cmd = "3";
			line = string.Format(" {0}", settings.AutoZero);
			cmd += line;
			line = string.Format("{0} {1} {2}", val, mMethod + 1, cmd);
			myInterface.Send(line);
			myInterface.Send(string.Format("M03 {0}", settings.AutoZero));

			// The door position is sent only if the fetch found one, as the index built in the M37
			// step.
			if (hasDoor)
			{
				val = "M37";
				line = string.Format("{0} {1}", val, settings.DoorWay);
				myInterface.Send(line);
			}

			line = string.Format("XM1007 {0} {1} {2}", 1, 1, 2000);
			myInterface.Send(line);

			// Sets the name to ---- and empties the parameter text, then zeroes three tare pairs,
			// all for method mMethod + 1.
			line = string.Format("XM1004 {0} \"----\" \"\"", mMethod + 1);
			myInterface.Send(line);

			for (int i = 0; i < MINW_TARA_NUM; i++)
			{
				line = "XM1005 {0} {1} {2} {3}";
				line = string.Format(line, mMethod + 1, i, "0.000000", "0.000000");
				myInterface.Send(line);
			}
		}

		private void SwitchSerialParamsTimeoutEventHandler(object sender, TimeoutEventArgs e)
		{
			// Stopped but not deleted; End deletes it. Only Taurus applies the change: the current
			// parameters are copied, the five saved fields are written over them, and the result
			// is set without closing the port.
			timeToSwitchSerialParams.StopTimeOut();
			if (DeviceContext.BasePlatform == Platforms.Taurus)
			{
				SerialInterfaceParams _newParams = new SerialInterfaceParams(((SerialInterface)DeviceContext.Interface).SerialParams);
				_newParams.BaudRate = SerialInterface.SavedParams.BaudRate;
				_newParams.DataBits = SerialInterface.SavedParams.DataBits;
				_newParams.Parity = SerialInterface.SavedParams.Parity;
				_newParams.HandShake = SerialInterface.SavedParams.HandShake;
				_newParams.StopBits = SerialInterface.SavedParams.StopBits;
				((SerialInterface)DeviceContext.Interface).SetParamsWithoutClosing(_newParams);
			}
		}
	}
}
