/*
 * Backs up a device's user configuration to a text file or restores it from one, as an Activity
 * driven by Execute. The first Execute picks a command table and progress range by platform. A
 * later Execute with LoadFile and a path runs OnLoadSave, which first copies or pastes the data
 * block's user configuration. On Gobi backups the rest is gathered either by stepping
 * ExecuteCommand through the table or, on Gobi-F, by the A11 line protocol; restores load EAROM
 * through an EaromController and then, on Gobi, replay the file's H or A11 lines one per device
 * reply. Progress goes out through activityResult in Result.Data, and End releases files, helpers
 * and the event subscription.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Vulkan;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Data.BackupRestore
{
	/// <summary>
	/// Each instance handles one direction, fixed by the constructor flag, and its fields hold the
	/// position of whichever sequence is running.
	/// </summary>
	public class BackupRestoreUserData : PRIRONOR.DevicePackage.Kernel.Activity
	{
		/// <summary>
		/// Progress payload published by assigning it to Result.Data; ProgressRange comes from
		/// Initialize or from an A11 length header.
		/// </summary>
		BackupRestoreUserDataResult activityResult;
		
		/// <summary>
		/// Command table picked in Initialize by platform and level; it stays null on Gobi-F and on
		/// non-Gobi devices, where the list path is not used.
		/// </summary>
		UserDataEntry [] entryList;
		/// <summary>
		/// Position in entryList of the command being requested; reaching entryList.Length ends a
		/// list backup.
		/// </summary>
		int listIndex;

		//Values and variables specific of A11 Procedure
		int mA11OverallDataLengthExpected;
		/// <summary>
		/// True writes a backup file, false restores from one; it also routes replies in
		/// Interface_StringReceived.
		/// </summary>
		bool backupMode;

		/// <summary>
		/// Runs each table command during a list backup; its replies arrive in
		/// CommandUpdatedEventHandler.
		/// </summary>
		ExecuteCommand command;
		/// <summary>
		/// Set once the first H line is sent; afterwards SendProcedures ignores any reply that is
		/// not one of the listed HA acknowledgements.
		/// </summary>
		bool bHAStarted;
		/// <summary>
		/// Argument passed to table entries with a numeric repeat count; starts at 1 and is reset
		/// to 1 when such an entry is finished.
		/// </summary>
		int methodCounter;

		UserConfigurationStatus userConfigurationStatus;
		StreamWriter myBackupFile;
		StreamReader myRestoreFile;
		/// <summary>
		/// Counts retries of unexpected replies; it is only set to 0 in the constructor, so one
		/// retry is allowed per run, not per entry.
		/// </summary>
		int retries;
		/// <summary>
		/// When true, OnLoadSave swaps the given path for a fixed file path.
		/// </summary>
		bool clearingPassword;

		/// <summary>
		/// Step counter shown as CurrentStep for list backups and H-line restores.
		/// </summary>
		int progressCounter;

		/// <summary>
		/// EAROM loader used during restore; non-null only while the load runs.
		/// </summary>
		EaromController slave;

		/// <summary>
		/// State of the A11 exchange, shared by A11ReceiveData and A11SendData.
		/// </summary>
		UserConfStatus mUCSts;
		/// <summary>
		/// Sum of the per-line checksums of accepted A11 G lines, compared with the total carried
		/// by the H line.
		/// </summary>
		int mA11OverallChecksum;
		/// <summary>
		/// Sum of accepted payload lengths, compared with the length from the F header.
		/// </summary>
		int mA11OverallDataLength;

		/// <summary>
		/// True while Interface_StringReceived is subscribed, so End knows to unsubscribe.
		/// </summary>
		bool capturedInterface;
		/// <summary>
		/// Last H line sent, resent when the device reports EAROM received or EF; cleared on each
		/// recognised HA acknowledgement.
		/// </summary>
		string lastProcedureSent;

		#region Public Methods
		public BackupRestoreUserData(bool backupMode)
		{
			this.backupMode = backupMode;
			retries = 0;
			listIndex = 0;
			bHAStarted = false;
			mUCSts = UserConfStatus.None;
			clearingPassword = false;

			capturedInterface = false;			
		}

		/// <summary>
		/// Releases whatever the run may have opened, in any state: both files, the command, the
		/// EAROM loader and the interface subscription. The A11 backup path relies on this to close
		/// its file after Ready.
		/// </summary>
		public override void End()
		{
			if (myBackupFile != null)
				myBackupFile.Close();

			if (myRestoreFile != null)
				myRestoreFile.Close();

			if (command != null)
			{
				command.End();
				command = null;
			}

			if (slave != null)
			{
				slave.End();
				slave = null;
			}

			if (capturedInterface)
				this.DeviceContext.Interface.StringReceived -= new StringReceivedHandler(Interface_StringReceived);
			
			base.End();
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Returns the second character of the device type name on the three Gobi platforms, else
		/// '-'. Initialize matches it against 'G' and 'R', so inside the Gobi branches a name
		/// shorter than two characters takes the failure branch.
		/// </summary>
		private char GetGobiLevel()
		{
			if (DeviceManager.Instance.GetDevicePlatform() == Platforms.Gobi ||
					DeviceManager.Instance.GetDevicePlatform() == Platforms.GobiBoost ||
					DeviceManager.Instance.GetDevicePlatform() == Platforms.GobiF)
			{
				string pn = DeviceManager.Instance.GetDeviceTypeName();
				if (pn.Length > 1) return pn[1];
			}
			return '-';
		}

		/// <summary>
		/// Chooses entryList and ProgressRange by platform and level: GobiBoost uses HG63_LIST or
		/// HR83_LIST and plain Gobi uses HG53_LIST or HR73_LIST, each with backup and restore
		/// ranges, while an unknown level marks the activity failed. Gobi-F and non-Gobi devices
		/// return with ProgressRange left at 0, which Execute turns into 100.
		/// </summary>
		private void Initialize()
		{
			activityResult = new BackupRestoreUserDataResult();

			if (DeviceContext.IsGobi() || DeviceContext.IsGobiBoost() || DeviceContext.IsGobiF())
			{
				methodCounter = 1;

				if (DeviceContext.IsGobiBoost())
				{
					switch (GetGobiLevel())
					{
						case 'G':
							if (backupMode)
								activityResult.ProgressRange = 134;
							else
								activityResult.ProgressRange = 134;
							entryList = UserDataEntryList.HG63_LIST;
							return;
						case 'R':
							if (backupMode)
								activityResult.ProgressRange = 698;
							else
								activityResult.ProgressRange = 702;

							entryList = UserDataEntryList.HR83_LIST;
							return;
						default:
							Result.State = ActivityEventState.Failed;
							Result.Error = DevicePackageError.GobiF;
							Update();
							return;
					}
				}
				else if (DeviceContext.IsGobiF())
				{
					return;
				}
				else
				{
					switch (GetGobiLevel())
					{
						case 'G':
							if (backupMode)
								activityResult.ProgressRange = 4;
							else
								activityResult.ProgressRange = 9;
							entryList = UserDataEntryList.HG53_LIST;
							return;
						case 'R':
							if (backupMode)
								activityResult.ProgressRange = 47;
							else
								activityResult.ProgressRange = 47;
							entryList = UserDataEntryList.HR73_LIST;
							return;
						default:
							Result.State = ActivityEventState.Failed;
							Result.Error = DevicePackageError.GobiF;
							Update();
							return;
					}
				}
			}
		}

		/// <summary>
		/// Starts the run once the file path is known. For a backup, the data block's user
		/// configuration is copied to the file first; Gobi devices then continue over the interface
		/// (A11 on Gobi-F, the command table otherwise), and other devices finish at once with
		/// UserData false. For a restore, the file's first part is pasted into the data block, SR1
		/// is sent and the EAROM load begins.
		/// </summary>
		private void OnLoadSave(string lpszFileName)
		{			
			if (clearingPassword)
				lpszFileName = @"C:\EXAMPLE VENDOR\LARS\tempHR83data.txt";

			if (backupMode)
			{
				try
				{
					myBackupFile = new StreamWriter(lpszFileName);
				}
				catch
				{
					Result.Error = DevicePackageError.FileAccess;
					Update(ActivityEventState.Failed);
					return;
				}

				VulkanData vd = this.DeviceContext.GetDataBlock() as VulkanData;
				DevicePackageError err = vd.CopyUserConf(myBackupFile);
				if (err != DevicePackageError.Success)
				{
					Result.State = ActivityEventState.Failed;					
					Result.Error = err;
					Update();
					return;
				}

				// Blank line separating the copied block from the lines gathered below; on restore
				// SendProcedures skips it because it does not start with 'H'.
				myBackupFile.Write("\r\n");
				if (DeviceContext.IsGobi() || DeviceContext.IsGobiBoost() || DeviceContext.IsGobiF())
				{
					// Wait tells listeners the device exchange is under way; the input buffer is
					// flushed so that earlier data is not read as a reply.
					Result.State = ActivityEventState.Wait;
					Update();

					DeviceManager.Instance.Interface.Flush();
					if (DeviceContext.IsGobiF())
					{
						userConfigurationStatus = UserConfigurationStatus.A11_StartReceivingData;
						mUCSts = UserConfStatus.A11_StartReceivingData;
						capturedInterface = true;
						this.DeviceContext.Interface.StringReceived += new StringReceivedHandler(Interface_StringReceived);
						// Called with an empty string while the state is A11_StartReceivingData,
						// so it only sends the opening A11 request.
						A11ReceiveData(string.Empty);
						return;
					}
					else
						userConfigurationStatus = UserConfigurationStatus.ProcessingList;

					// Only the first command is sent here; each reply handled in
					// CommandUpdatedEventHandler sends the next.
					listIndex = 0;
					SendListCmd(listIndex);
				}
				else
				{
					myBackupFile.Flush();
					myBackupFile.Close();
					this.Result.UserData = false;
					this.Result.State = ActivityEventState.Ready;
					Update();
				}
			}
			else
			{
				try
				{
					myRestoreFile = new StreamReader(lpszFileName);
				}
				catch
				{
					Result.Error = DevicePackageError.FileAccess;
					Update(ActivityEventState.Failed);
					return;
				}


				VulkanData vd = this.DeviceContext.GetDataBlock() as VulkanData;
				DevicePackageError err = vd.PasteUserConf(myRestoreFile);
				if (err != DevicePackageError.Success)
				{
					Result.State = ActivityEventState.Failed;					
					Result.Error = err;
					Update();
					return;
				}

				userConfigurationStatus = UserConfigurationStatus.WritingEarom;
				// The event is never signalled, so WaitOne simply pauses for 1000 ms after SR1
				// before the EAROM load starts.
				DeviceContext.Interface.Send("SR1");
				AutoResetEvent zambelkr9 = new AutoResetEvent(false);
				zambelkr9.WaitOne(1000, false);
				ActivateEaromController();
			}
		}

		/// <summary>
		/// Loads the pasted EAROM image through an EaromController when the data block has one,
		/// returning the controller's Execute result; without an image the activity fails with
		/// CopyPasteEarom.
		/// </summary>
		private bool ActivateEaromController()
		{
			bool retval = true;

			if ((this.DeviceContext.GetDataBlock() as VulkanData).EaromSet)
			{
				slave = new EaromController();
				slave.Updated += new ActivityUpdatedEventHandler(EaromControllerUpdatedEventHandler);
				retval = slave.Execute(DevicePackageFunction.Load, (this.DeviceContext.GetDataBlock() as VulkanData).Earom);
			}
			else
			{
				Result.State = ActivityEventState.Failed;				
				Result.Error = DevicePackageError.CopyPasteEarom;
				Update();
				return false;
			}
			return retval;
		}

		/// <summary>
		/// Follows the EAROM load. SimpleFailImage counts as success, ConnectionLost is ignored,
		/// and other errors fail the activity. On completion it sends D and SR4 and waits 1.5 s,
		/// then either finishes (when IsGobi is false) or subscribes to the interface and replays
		/// the rest of the file, through A11SendData on Gobi-F or SendProcedures otherwise.
		/// </summary>
		private void EaromControllerUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			if (slave != null)
			{
				ActivityResult result = e.Result;
				switch (result.State)
				{
					case ActivityEventState.Running:
						break;
					case ActivityEventState.Failed:
					case ActivityEventState.Error:
						if (e.Result.Error == DevicePackageError.SimpleFailImage)
							goto case ActivityEventState.Ready;

						if (e.Result.Error == DevicePackageError.ConnectionLost)
							break;
						else
						{
							Result.State = ActivityEventState.Failed;							
							Result.Error = result.Error;
							Update();
							return;
						}
					case ActivityEventState.Ready:
					case ActivityEventState.Done:
						slave.End();
						slave = null;
						DeviceContext.Interface.Send("D");
						DeviceContext.Interface.Send("SR4");
						Thread.Sleep(1500);
						if (!DeviceContext.IsGobi())
						{
							Result.State = ActivityEventState.Ready;							
							Result.Success = true;
							Result.UserData = false;
							Update();
						}
						else
						{
							Result.State = ActivityEventState.Wait;
							Update();

							if (DeviceContext.IsGobiF())
							{
								mUCSts = UserConfStatus.A11_StartSendingData;
								capturedInterface = true;
								this.DeviceContext.Interface.StringReceived += new StringReceivedHandler(Interface_StringReceived);
								// An empty string with state A11_StartSendingData makes
								// A11SendData send the file's first A11 line.
								A11SendData(string.Empty);
							}
							else
							{
								capturedInterface = true;
								this.DeviceContext.Interface.StringReceived += new StringReceivedHandler(Interface_StringReceived);
								// An empty string while bHAStarted is false makes SendProcedures
								// send the file's first H line.
								SendProcedures(string.Empty);
							}
						}
						return;
					default:
						Result.State = ActivityEventState.Failed;						
						Result.Error = DevicePackageError.UserConfUnknown;
						Update();
						return;
				}
			}

		}

		/// <summary>
		/// Two-phase entry point. The first call runs Initialize, creates the command and, unless
		/// Initialize failed, publishes activityResult and queues the activity, without looking at
		/// args. Later calls act only when args[0] is LoadFile, taking args[1] as the file path.
		/// </summary>
		public override bool Execute(params object[] args)
		{
			if (!this.Result.Initialized)
			{
				Initialize();				
					
				command = new ExecuteCommand();					
				command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);

				// Checked after the command is created, so a failed Initialize still leaves a
				// command for End to release.
				if (Result.State == ActivityEventState.Failed)
					return false;

				if (activityResult.ProgressRange == 0)
					activityResult.ProgressRange = 100;


				Result.Data = activityResult;
				Update(ActivityEventState.Queued);

				Result.Initialized = true;

				return true;
			}

			if (args.Length > 0)
			{
				// This local hides the command field; it holds only the requested function.
				DevicePackageFunction command = (DevicePackageFunction)args[0];
				if (command == DevicePackageFunction.LoadFile)
				{					
					OnLoadSave((string)args[1]);
				}				
			}

			return true;
		}


		/// <summary>
		/// On GobiBoost, rewrites HA62 lines so that an empty quoted field followed by a space
		/// becomes a quoted single space, e.g. HA62 1 "" 2 becomes HA62 1 " " 2. Other lines pass
		/// unchanged, and a "" at the very end of a line is kept because no space follows it.
		/// </summary>
		private string CorrectEmptyStringProblem(string szLine)
		{
			string szRetval = szLine;

			if ((DeviceContext.IsGobiBoost()) && (szRetval.IndexOf("HA62 ") == 0))
				szRetval = szRetval.Replace("\"\" ", "\" \" ");

			return szRetval;
		}


		/// <summary>
		/// Replays the restore file's H lines, one per device reply. A reply starting with a listed
		/// HA prefix must carry A as its second token, or the activity fails; other replies are
		/// ignored once sending has begun. Each call reads ahead to the next line starting with 'H'
		/// and sends it, but the line whose read reaches end of stream is held back. Example: with
		/// lines H1 and H2, the first call sends H1; its A reply reads H2, hits end of stream, and
		/// H2 is sent after 2 s as the final step.
		/// </summary>
		private void SendProcedures(string eventString)
		{
			string receivedString = eventString;
			string[] chkArguments = receivedString.Split(' ');

			//At the end of the procedure re-send last HA62 sent command!
			if ((eventString == "EAROM received") || (eventString == "EF"))
			{
				//This control is necessary 'cause an error occurs when GobiBoost Homologation BalUserConf button is pressed, because lastProcedureSent field is empty, and an invalid format command is built!!
				if (!string.IsNullOrEmpty(lastProcedureSent))
				{
					Thread.Sleep(100);
					DeviceContext.Interface.Send(lastProcedureSent);
				}
				return;
			}

			if (eventString.Length > 0)
			{
				if (
					(eventString.StartsWith("HA40")) ||
					(eventString.StartsWith("HA41")) ||
					(eventString.StartsWith("HA60")) ||
					(eventString.StartsWith("HA61")) ||					
					(eventString.StartsWith("HA62")) ||
					(eventString.StartsWith("HA621")) ||
					(eventString.StartsWith("HA622")) ||
					(eventString.StartsWith("HA623")) ||
					(eventString.StartsWith("HA624")) ||
					(eventString.StartsWith("HA631")) || 
					(eventString.StartsWith("HA632")) ||
					(eventString.StartsWith("HA633")) ||
					(eventString.StartsWith("HA634")) ||				
					(eventString.StartsWith("HA635")) ||
					(eventString.StartsWith("HA636")) ||
					(eventString.StartsWith("HA637")) ||
					(eventString.StartsWith("HA638")) ||
					(eventString.StartsWith("HA639")) ||
					(eventString.StartsWith("HA650")) ||
					(eventString.StartsWith("HA651")) ||
					(eventString.StartsWith("HA402")) ||
					(eventString.StartsWith("HA403")) ||
					(eventString.StartsWith("HA411")) ||
					(eventString.StartsWith("HA412")) ||
					(eventString.StartsWith("HA413")) ||
					(eventString.StartsWith("HA414")) ||
					(eventString.StartsWith("HA415")) ||
					(eventString.StartsWith("HA416")) ||
					(eventString.StartsWith("HA417")) ||
					(eventString.StartsWith("HA418")) ||
					(eventString.StartsWith("HA419")) ||
					(eventString.StartsWith("HA421")) ||
					(eventString.StartsWith("HA422")) ||
					(eventString.StartsWith("HA423")) ||
					(eventString.StartsWith("HA424")) ||
					//To test Goldeneye
					(eventString.StartsWith("HA401")) ||
					(eventString.StartsWith("HA420"))
					)
				{
					// Cleared so that a later EAROM received or EF notice does not resend a line
					// that has already been acknowledged.
					lastProcedureSent = string.Empty;
					if (chkArguments[1] != "A")
					{
						Result.Error = DevicePackageError.UserConfUnknown;
						Update(ActivityEventState.Failed);
						return;
					}
				}
				else if (bHAStarted)
				{
					return;
				}
			}
			else if (bHAStarted)
			{
				return;
			}

			string line;

			if (myRestoreFile.EndOfStream == false)
			{
				line = myRestoreFile.ReadLine();

				// Skips lines that do not start with 'H', such as the header block written by
				// CopyUserConf. Empty lines are skipped as well.
				while ((myRestoreFile.EndOfStream == false) && (line.Length == 0 || line[0] != 'H'))
				{
					line = myRestoreFile.ReadLine();
				}

				line = CorrectEmptyStringProblem(line);
				// If this read reached end of stream, line is the file's last line and is kept for
				// the final step below.
				if (myRestoreFile.EndOfStream == false)
				{
					lastProcedureSent = line;
					DeviceContext.Interface.Send(lastProcedureSent);

					bHAStarted = true;

					// progressCounter++ yields the value before the increment, so the first line
					// sent reports step 0.
					activityResult.CurrentStep = progressCounter++;
					Result.Data = activityResult;
					Result.State = ActivityEventState.Running;

					Update();
				}
				else
				{
					if ((eventString.Length > 0) && (chkArguments[1] == "A"))
					{
						Thread.Sleep(2000);
						DeviceContext.Interface.Send(line);

						Result.UserData = true;							
						Update(ActivityEventState.Ready);
						capturedInterface = false;
						this.DeviceContext.Interface.StringReceived -= new StringReceivedHandler(Interface_StringReceived);				
					}
					else
					{							
						Result.Error = DevicePackageError.UserConfUnknown;
						Update(ActivityEventState.Failed);
					}
				}
			}
		}

		/// <summary>
		/// Handles each reply during a list backup. A reply for a different command than
		/// entryList[listIndex] either skips the entry (NoCommand) or resends it once. A matching
		/// reply with E or A as its second item is written to the file as the entry's CommandString
		/// plus the reply minus its first two tokens, and listIndex advances by the entry's Repeat
		/// rule. The handler then sends the next command or, past the last entry, closes the file
		/// and reports Ready with UserData true.
		/// </summary>
		void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			CommandResult result = e.Result.Data as CommandResult;

			if (result == null)
			{
				return;
			}

			if (result.Status == ResponseStatus.ConnectionFailed)
			{
				Result.Error = DevicePackageError.ConnectionLost;
				Update(ActivityEventState.Failed);
				return;
			}

			if (result.ID != (int)entryList[listIndex].BalanceCommand)
			{
				if (result.Status == ResponseStatus.NoCommand)
				{
					listIndex++;
					if (listIndex >= entryList.Length)
					{
						userConfigurationStatus = UserConfigurationStatus.FinishedList;
						myBackupFile.Flush();
						myBackupFile.Close();
						Result.UserData = true;
						Result.State = ActivityEventState.Ready;
						Update();						
					}
					else
					{
						SendListCmd(listIndex);
					}
				}
				else
				{
					// Because retries is only reset by the constructor, after one retry anywhere
					// in the list any further mismatch fails the run.
					if (retries < 1)
					{
						retries++;
						SendListCmd(listIndex);
					}
					else
					{
						Result.State = ActivityEventState.Failed;						
						Result.Error = DevicePackageError.UserConfUnknown;
						Update();
					}
				}
				return;
			}

			switch (result.Items[1].Item[0])
			{
				case 'E':						
				case 'A':
					// An A reply whose third item is £ writes nothing and leaves listIndex
					// unchanged, so the same entry is requested again below.
					if ((result.Items[1].Item == "A") && (result.Items.Count > 2) && (result.Items[2].Item == "£"))
					{
					}
					else
					{
						string msg = result.RawData;
						// Two cuts drop the first two space-separated tokens: a raw reply CMD A 12
						// 7 becomes 12 7, and the stored line is CommandString followed by " 12
						// 7".
						msg = msg.Substring(msg.IndexOf(' ') + 1);
						msg = msg.Substring(msg.IndexOf(' ') + 1);

						string commandLine = entryList[listIndex].CommandString + " " + msg;
						myBackupFile.WriteLine(commandLine);
						activityResult.CommandLine = commandLine;						
						activityResult.CurrentStep = progressCounter++;						
						Result.Data = activityResult;						
						Result.State = ActivityEventState.Running;
						
						Update();

						switch (entryList[listIndex].Repeat)
						{
							// For SpecialRequestStatus1, an A reply returns before the completion
							// check, so no new command is sent from here and the entry stays
							// current; an E reply moves on.
							case (int)RepeatList.SpecialRequestStatus1:
								switch (result.Items[1].Item[0])
								{
									case 'A':
										return;
									case 'E':
										listIndex++;
										break;
								}
								break;
							case (int)RepeatList.ToDo:
							case (int)RepeatList.Normal:
								listIndex++;
								break;
							default:
								// For numeric Repeat counts SendListCmd has already incremented
								// methodCounter: with Repeat 3 the entry is sent with 1, 2 and 3,
								// and after the third reply methodCounter is 4 > 3, which advances
								// the index and resets the counter.
								if (methodCounter > entryList[listIndex].Repeat)
								{
									listIndex++;
									methodCounter = 1;
								}
								break;
						}
					}
					break;
				default:
					Result.State = ActivityEventState.Failed;					
					Result.Error = DevicePackageError.UserConfUnknown;
					Update();
					return;
			}

			if (listIndex >= entryList.Length)
			{
				userConfigurationStatus = UserConfigurationStatus.FinishedList;
				myBackupFile.Flush();
				myBackupFile.Close();
				Result.UserData = true;
				Result.State = ActivityEventState.Ready;
				Update();
			}
			else
			{
				SendListCmd(listIndex);
			}
		}

		private void SendListCmd(int index)
		{
			int rep = entryList[index].Repeat;
			switch (rep)
			{
				case (int)RepeatList.ToDo:
					command.Execute(entryList[listIndex].BalanceCommand, null);
					break;
				case (int)RepeatList.SpecialRequestStatus1:
				case (int)RepeatList.Normal:
					command.Execute(entryList[listIndex].BalanceCommand, new CommandArgs(0));
					break;
				case 0:
					break;
				default:
					command.Execute(entryList[listIndex].BalanceCommand, new CommandArgs(methodCounter));
					methodCounter++;
					break;
			}
		}

		//Serial communication only as Gobi-F
		private void A11ReceiveData(string eventString)
		{
			string receivedString = eventString;
			string[] splitString = receivedString.Split(' ');

			if (mUCSts == UserConfStatus.A11_StartReceivingData)
			{
				this.DeviceContext.Interface.Send("A11");
				mUCSts = UserConfStatus.A11_ReceivingData;
				return;
			}

			// Empty strings after the opening request carry nothing to check.
			if (eventString.Length == 0)
				return;

			if (!eventString.StartsWith("A11"))
			{
				mUCSts = UserConfStatus.None;
				
				Result.Error = DevicePackageError.UserConfUnknown;
				Update(ActivityEventState.Failed);
				return;
			}

			if (splitString.Length > 1)
			{
				switch (splitString[1])
				{
					case "F"://Start of user configuration data!
						uint msgChecksum;
						string payload;
						if ((splitString.Length < 3 ||
							splitString.Length >= 3 && !int.TryParse(splitString[2], out mA11OverallDataLengthExpected)))
						{
							mUCSts = UserConfStatus.None;							
							Result.Error = DevicePackageError.UserConfUnknown;
							Update(ActivityEventState.Failed);
							return;
						}
						mA11OverallDataLengthExpected = int.Parse(splitString[2]);
						activityResult.ProgressRange = mA11OverallDataLengthExpected;		
						Result.Data = activityResult;
						Update(ActivityEventState.Queued);

						// The header is stored as received, so that A11SendData can find it later
						// by its A11 F prefix.
						if (myBackupFile.BaseStream.CanWrite) myBackupFile.WriteLine(eventString);
						this.DeviceContext.Interface.Send("A11 C");
						break;
					case "G"://Payload of user configuration data
						msgChecksum = 0;
						if ((splitString.Length < 3 ||
							splitString.Length >= 3 && !uint.TryParse(splitString[2], out msgChecksum)))
						{
							mUCSts = UserConfStatus.None;
							
							Result.Error = DevicePackageError.UserConfUnknown;
							Update(ActivityEventState.Failed);
							return;
						}
						msgChecksum = uint.Parse(splitString[2]);
						payload = splitString[3];
						// Example: payload AB sums to 65 + 66 = 131, so A11 G 131 AB is accepted.
						if (A11CheckLineChecksum(msgChecksum, payload))
						{
							mA11OverallChecksum += (int)msgChecksum;
							mA11OverallDataLength += payload.Length;

							activityResult.CurrentStep += payload.Length;
							Result.Data = activityResult;
							Result.State = ActivityEventState.Running;
							Update();

							if (myBackupFile.BaseStream.CanWrite) myBackupFile.WriteLine(eventString);
							this.DeviceContext.Interface.Send("A11 C");
						}
						else
						{
							this.DeviceContext.Interface.Send("A11 E 0");
						}
						break;
					case "H"://End of user configuration data!
						int chkDef = 0;
						if ((splitString.Length < 3 ||
							splitString.Length >= 3 && !int.TryParse(splitString[2], out chkDef)))
						{
							mUCSts = UserConfStatus.None;
							
							Result.Error = DevicePackageError.UserConfUnknown;
							Update(ActivityEventState.Failed);
							return;
						}
						chkDef = int.Parse(splitString[2]);
						// Accepted lines with checksums 131 and 200 need an H total of 331; the
						// length check then compares the summed payload lengths with the F header
						// value.
						if (chkDef == mA11OverallChecksum)
						{
							if (myBackupFile.BaseStream.CanWrite) myBackupFile.WriteLine(eventString);
							if (mA11OverallDataLength == mA11OverallDataLengthExpected)
							{
								// The backup file is left open here; End closes it.
								mUCSts = UserConfStatus.A11_FinishedSuccess;
								Update(ActivityEventState.Ready);
							}
							else
							{
								this.DeviceContext.Interface.Send("A11 E 2");
							}
						}
						else
						{
							this.DeviceContext.Interface.Send("A11 E 1");
						}
						break;
					case "I"://Cancel!
						mUCSts = UserConfStatus.A11_FinishedError;
						
						Result.Error = DevicePackageError.InvalidTicket;
						Update(ActivityEventState.Failed);
						break;
					case "A"://Show error
						mUCSts = UserConfStatus.A11_FinishedError;
						
						Result.Error = DevicePackageError.EndCancelSelect;
						Result.CustomError = 4;
						Update(ActivityEventState.Failed);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Adds the character code of every payload character into an unsigned sum and compares it
		/// with the checksum sent; an empty payload matches only 0.
		/// </summary>
		private bool A11CheckLineChecksum(uint checksum, string line)
		{
			uint chkDef = 0;
			int length = line.Length;

			for (int i = 0; i < length; i++)
				chkDef += (uint)line[i];

			return chkDef == checksum;
		}

		/// <summary>
		/// Routes each interface line by platform and direction: Gobi-F backups go to
		/// A11ReceiveData, Gobi-F restores to A11SendData, and every other subscription, the plain
		/// Gobi restore, goes to SendProcedures.
		/// </summary>
		void Interface_StringReceived(object sender, StringReceivedEventArgs e)
		{
			if (DeviceContext.IsGobiF() && backupMode)
				A11ReceiveData(e.ReceivedString);
			else if (DeviceContext.IsGobiF())
				A11SendData(e.ReceivedString);
			else
				SendProcedures(e.ReceivedString);
		}

		//Serial communication only as Gobi-F
		private void A11SendData(string eventString)
		{
			string receivedString = eventString;
			string[] splitString = receivedString.Split(' ');
			string line;


			//Search for begin of user configuration writing...
			if (mUCSts == UserConfStatus.A11_StartSendingData)
			{
				//Search begin of A11 procedure ("F" command)...
				if (myRestoreFile.EndOfStream == false)
				{
					line = myRestoreFile.ReadLine();
					while (myRestoreFile.EndOfStream == false && !line.StartsWith("A11"))
						line = myRestoreFile.ReadLine();

					if (line.StartsWith("A11 F "))
					{
						string overallLength = string.Empty;
						int start = "A11 F ".Length;
						// Collects only the digits directly after A11 F, so A11 F 120 gives 120;
						// if there are no digits, TryParse fails and the range is left unchanged.
						while (start < line.Length && char.IsNumber(line[start]))
							overallLength += line[start++];

						if (int.TryParse(overallLength, out mA11OverallDataLengthExpected))
						{
							activityResult.ProgressRange = mA11OverallDataLengthExpected;												
							Update(ActivityEventState.Queued);
						}
					}

					if (myRestoreFile.EndOfStream == false)
					{
						this.DeviceContext.Interface.Send(line);
						mUCSts = UserConfStatus.A11_SendingData;
					}
				}
				return;
			}
			else if (mUCSts == UserConfStatus.A11_SendingData)
			{
				if ((eventString.Length > 0) && (eventString.StartsWith("A11")))
				{
					if ((splitString.Length > 1) && (splitString[1] != "A") && (splitString[1] != "C"))
					{
						//Something not fine happened...
						mUCSts = UserConfStatus.None;	
						// Any other token has already reset the state to None, so it ends here
						// without a result, and the next reply reaches the failure branch at the
						// end.
						switch (splitString[1])
						{
							case "E":
								Result.Error = DevicePackageError.EndCancelSelect;
								Result.CustomError = int.Parse(splitString[2]);
								Update(ActivityEventState.Failed);
								break;
							case "I":
								Result.Error = DevicePackageError.EndCancelSelect;
								Result.CustomError = -2;
								Update(ActivityEventState.Failed);
								break;
							case "L":
								Result.Error = DevicePackageError.EndCancelSelect;
								Result.CustomError = -1;
								Update(ActivityEventState.Failed);
								break;
							default:
								break;
						}
						return;
					}
				}
				else
				{
					// Empty or non-A11 replies are ignored while sending.
					return;
				}
			}

			if (mUCSts == UserConfStatus.A11_SendingData)
			{
				//Starts data sending...
				if (myRestoreFile.EndOfStream == false)
				{
					line = myRestoreFile.ReadLine();
					while (myRestoreFile.EndOfStream == false && !line.StartsWith("A11"))
						line = myRestoreFile.ReadLine();

					if (myRestoreFile.EndOfStream == false)
					{
						this.DeviceContext.Interface.Send(line);
						mUCSts = UserConfStatus.A11_SendingData;

						if (line.StartsWith("A11 G"))
						{
							//Compute increment of output line between double quotes ""...
							int start = line.IndexOf('"');
							if (start > 0)
							{
								// Example: for A11 G 131 "AB", start moves past the opening quote
								// and end is the closing one, so end - start = 2 is added to
								// CurrentStep.
								int end = line.IndexOf('"', ++start);

								if (end > 0)
								{
									activityResult.CurrentStep += (end - start);							
									Update(ActivityEventState.Running);
								}
							}
						}
					}
					else
					{
						// Only an A as the second token completes the restore; any other reply at
						// this point fails it.
						if ((eventString.Length > 0) && (splitString[1] == "A"))
						{
							Thread.Sleep(2000);
							this.DeviceContext.Interface.Send(line);
							
							Result.UserData = true;							
							Update(ActivityEventState.Ready);
							this.DeviceContext.Interface.StringReceived -= new StringReceivedHandler(Interface_StringReceived);
						}
						else
						{							
							Result.Error = DevicePackageError.UserConfUnknown;
							Update(ActivityEventState.Failed);
						}
					}

				}
			}
			else
			{
				//Something not foreseen happened...
				
				Result.Error = DevicePackageError.UserConfUnknown;
				Update(ActivityEventState.Failed);
			}
		}
	}
	#endregion

	/// <summary>
	/// Progress data published through Result.Data: ProgressRange is the total, CurrentStep the
	/// position reached, and CommandLine the last line written in a list backup.
	/// </summary>
	public class BackupRestoreUserDataResult
	{
		public int ProgressRange { get; set; }
		public int CurrentStep { get; set; }
		public string CommandLine { get; set; }
	}
}
