/*
 * Runs an EAROM check and clear on a Lotus device as a state machine held in myResult.State. The
 * first Execute call sends UnlockXPCommands and creates the timeout. After that, each command
 * reply arrives in CommandUpdatedEventHandler, which stops the timer, reads the reply for the
 * current state, sends the next command and restarts the timer. When an inquiry reports bad bytes,
 * the machine publishes a WaitForUserConfirm state and stays idle until Execute is called again
 * with the user's choice in args[0]. Every path ends in JobDone, which sets the final flags and
 * raises Update.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.DevicePackage.Devices.Lotus
{
	public class LotusCheckEarom : Activity
	{
		/// <summary>
		/// Created on the first Execute call, so End and the reply handler need Execute to have run
		/// first.
		/// </summary>
		private Timeout timeout;
		/// <summary>
		/// One command object is reused for every step, and its Updated event drives the whole
		/// sequence.
		/// </summary>
		private ExecuteCommand command;
		/// <summary>
		/// Holds the machine's position, the pages to format and the running TermStatus between
		/// calls, and is also published as Result.Data.
		/// </summary>
		private LotusCheckEaromResult myResult;
		
		public LotusCheckEarom()
		{
			myResult = new LotusCheckEaromResult();
			myResult.State = ClearEaromStates.EaromClearStatus_Nil;
			command = new ExecuteCommand();
			// Subscribed once here, so every reply from any step reaches the same handler.
			command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
		}
		
		/// <summary>
		/// The success flag and TermStatus are set independently: a cancel reports false together
		/// with StillDefect, and a command failure reports false with -1 cast to
		/// ClearEaromResultType.
		/// </summary>
		public void JobDone(bool result, int error)
		{
			myResult.TermStatus = (ClearEaromResultType)error;
			myResult.Done = true;			
			myResult.Success = result;
			Result.Data = myResult;
			Update();
		}

		/// <summary>
		/// Stops the pending command before it detaches and deletes the timer, then ends the base
		/// activity.
		/// </summary>
		public override void End()
		{
			command.End();
			timeout.TimeoutHandler -= new TimeoutEventHandler(TimeoutHandler);
			timeout.DeleteTimeout();
			base.End();
		}

		/// <summary>
		/// The first call starts the sequence and returns the result of sending the unlock. Later
		/// calls act only in the three waiting states; in any other state they do nothing and
		/// return true.
		/// </summary>
		public override bool Execute(params object[] args)
		{
			bool ret = true;
			if(!Result.Initialized)
			{
				// step 1: unlock XP
				myResult.State = ClearEaromStates.EaromClearStatus_UnlockXPFirst;
				ret = command.Execute(CommandID.UnlockXPCommands, null);
				// The timer is created after the unlock is sent and is given 1000 ms.
				timeout = Timeout.CreateTimeout(1000, "lotuscheckearom");
				timeout.TimeoutHandler += new TimeoutEventHandler(TimeoutHandler);
				Result.Initialized = true;
			}
			else
			{
				// In the waiting states, args[0] must hold an EaromUserFunctions value. Any other
				// value throws.
				switch(myResult.State)
				{
					case ClearEaromStates.EaromClearStatus_WaitForUserConfirmBridge:
					case ClearEaromStates.EaromClearStatus_WaitForUserConfirmCellData:
						//Handle user function
						EaromUserFunctions useroption = (EaromUserFunctions)args[0];
						switch(useroption)
						{
							case EaromUserFunctions.Function_Continue:
								// First, reset bad matrix area
								myResult.State = ClearEaromStates.EaromClearStatus_WaitRestart0700;
								// PagesToClear comes from the first inquiry; on the bridge path
								// its bit 0 has already been cleared.
								ret = command.Execute(CommandID.FormattingOfParameterStorageAreas, new CommandArgs(myResult.PagesToClear));
								timeout.StartTimeout(20000);
								break;
							
							// Cancelling here marks the result StillDefect and skips the format,
							// going straight to the factory storage check.
							case EaromUserFunctions.Function_ContinueWithCancel:
								myResult.TermStatus = ClearEaromResultType.EaromClearResult_StillDefect;
								myResult.State = ClearEaromStates.EaromClearStatus_UnlockXAFirst;
								ret = command.Execute(CommandID.UnlockXACommands, null);
								timeout.StartTimeout(1000);
								break;
							default:
								throw new InvalidOperationException("Should not come to here, because Reset message is handled above");
						}
						break;
					
					case ClearEaromStates.EaromClearStatus_WaitForUserConfirmTerminal:
						//Handle user function
						EaromUserFunctions useroption2 = (EaromUserFunctions)args[0];
						switch(useroption2)
						{
							case EaromUserFunctions.Function_Continue:
								// First, reset bad matrix area
								myResult.State = ClearEaromStates.EaromClearStatus_WaitRestart0001;
								ret = command.Execute(CommandID.FormatFactoryParameterStorage, new CommandArgs(myResult.PagesToClear));
								timeout.StartTimeout(20000);
								break;
							
							case EaromUserFunctions.Function_ContinueWithCancel:
								// Cancelling at the terminal stage always reports failure. AllOk
								// is turned into StillDefect, and any other TermStatus is passed
								// on unchanged.
								switch(myResult.TermStatus)
							{
								case ClearEaromResultType.EaromClearResult_AllOk:
									myResult.State = ClearEaromStates.EaromClearStatus_Nil;
									JobDone(false, (int)ClearEaromResultType.EaromClearResult_StillDefect);	//Cancel the eROM check
									break;
								default:
									myResult.State = ClearEaromStates.EaromClearStatus_Nil;
									JobDone(false, (int)myResult.TermStatus); //cancel the eROM check, return fail
									break;
							}
								break;
							default:
								throw new InvalidOperationException("Should not come to here, because Reset message is handled above");
						}
						break;
				}
			}
			return ret;
		}
		private void TimeoutHandler(object sender, TimeoutEventArgs e)
		{
		}

		private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
		{
			// Assumes every reply from command carries a CommandResult in its data.
			CommandResult cmdResult = (CommandResult)e.Result.Data;
			// The timer is stopped for every reply, including those that the default branch then
			// ignores.
			timeout.StopTimeOut();
			
			int failblock = 0;
			int badbyte = 0;
			switch(myResult.State)
			{
				// Replies that arrive in Nil or in a waiting state change nothing.
				default:
					return;
					
				// A failed first unlock skips the first storage area entirely and goes on to the
				// factory check with TermStatus untouched.
				case ClearEaromStates.EaromClearStatus_UnlockXPFirst:
			
					if(cmdResult.Status == ResponseStatus.Success)
					{
						myResult.State = ClearEaromStates.EaromClearStatus_Check0700;
						command.Execute(CommandID.InquiryOfParameterStorageAreas, null);
						timeout.StartTimeout(20000);
					}
					else
					{
						myResult.State = ClearEaromStates.EaromClearStatus_UnlockXAFirst;
						command.Execute(CommandID.UnlockXACommands, null);
						timeout.StartTimeout(1000);
					}
					break;
					
				case ClearEaromStates.EaromClearStatus_Check0700:
					if(cmdResult.Status == ResponseStatus.Success)
					{
						// Items[2] holds the failing block and Items[3] the bad-byte flags.
						// int.Parse throws if either is not numeric.
						failblock = int.Parse(cmdResult.Items[2].Item);
						badbyte = int.Parse(cmdResult.Items[3].Item);
						// A zero bad byte means the area is clean, so the sequence moves on to the
						// factory storage check.
						if(badbyte != 0)
						{			
							// When bit 0 of the bad byte is set, all of failblock is formatted.
							// Otherwise bit 0 is masked off, so a failblock of 7 gives
							// PagesToClear 6.
							if((badbyte & 0x1) != 0)	//cell data bad
							{
								myResult.PagesToClear = failblock;
								myResult.TermStatus = ClearEaromResultType.EaromClearResult_BridgeAndCellCleared;
								//Wait for use input
								myResult.State = ClearEaromStates.EaromClearStatus_WaitForUserConfirmCellData;
							}
							else	//bridge data bad
							{
								myResult.PagesToClear = failblock & unchecked((int)0xFFFFFFFE);
								//Wait for use input
								myResult.TermStatus = ClearEaromResultType.EaromClearResult_BridgeCleared;
								myResult.State = ClearEaromStates.EaromClearStatus_WaitForUserConfirmBridge;
							}
							
							// Publishing a waiting state pauses the machine: no command is
							// pending, and only the next Execute call moves it on.
							Result.Data = myResult;
							Update();
						}
						else
						{
							myResult.State = ClearEaromStates.EaromClearStatus_UnlockXAFirst;
							command.Execute(CommandID.UnlockXACommands, null);
							timeout.StartTimeout(1000);
						}
					}
					else
					{
						myResult.State = ClearEaromStates.EaromClearStatus_UnlockXAFirst;
						command.Execute(CommandID.UnlockXACommands, null);
						timeout.StartTimeout(1000);
					}
					break;

				// A failed format reply marks the result still defective and goes on to the
				// factory storage check.
				case ClearEaromStates.EaromClearStatus_WaitRestart0700:
					if(cmdResult.Status == ResponseStatus.Success)
					{
						myResult.State = ClearEaromStates.EaromClearStatus_UnlockXPSecond;
						command.Execute(CommandID.UnlockXPCommands, null);
						timeout.StartTimeout(1000);
					}
					else
					{
						myResult.TermStatus = ClearEaromResultType.EaromClearResult_StillDefect;
						myResult.State = ClearEaromStates.EaromClearStatus_UnlockXAFirst;
						command.Execute(CommandID.UnlockXACommands, null);
						timeout.StartTimeout(1000);
					}
					break;
					
				case ClearEaromStates.EaromClearStatus_UnlockXPSecond:
					if(cmdResult.Status == ResponseStatus.Success)
					{
						myResult.State = ClearEaromStates.EaromClearStatus_WaitRestart0701;
						// This format is given 2000 ms, while the other formats get 20000 ms.
						command.Execute(CommandID.FormatApplicationParameterStorageAreas, null);
						timeout.StartTimeout(2000);
					}
					else
					{
						myResult.State = ClearEaromStates.EaromClearStatus_UnlockXAFirst;
						command.Execute(CommandID.UnlockXACommands, null);
						timeout.StartTimeout(1000);
					}
					break;
				
				// A failed format reply goes on to the factory storage check as well.
				case ClearEaromStates.EaromClearStatus_WaitRestart0701:
					myResult.State = ClearEaromStates.EaromClearStatus_UnlockXAFirst;
					command.Execute(CommandID.UnlockXACommands, null);
					timeout.StartTimeout(1000);
					break;
				
					//After a factory storage clear completed, in order to keep function consistency with others,  
					//unlock xa first, then execute a one time Inquiry_FactoryParameterStorage command
				case ClearEaromStates.EaromClearStatus_UnlockXAFirst:
					// A failed XA unlock ends the job here with -1, because the factory check
					// cannot run without it.
					if(cmdResult.Status == ResponseStatus.Success)
					{
						myResult.State = ClearEaromStates.EaromClearStatus_Check0001;
						command.Execute(CommandID.InquiryOfFactoryParameterStorage, null);
						timeout.StartTimeout(20000);
					}
					else
					{
						myResult.State = ClearEaromStates.EaromClearStatus_Nil;
						//Report job failed
						JobDone(false, -1);
					}
					break;
				
				case ClearEaromStates.EaromClearStatus_Check0001:
					if(cmdResult.Status == ResponseStatus.Success)
					{
						failblock = int.Parse(cmdResult.Items[2].Item);
						badbyte = int.Parse(cmdResult.Items[3].Item);
						// Bad bytes in factory storage wait for the user's terminal confirmation,
						// which then formats PagesToClear.
						if(badbyte != 0)
						{
							myResult.PagesToClear = failblock;
							//Wait for use input
							myResult.State = ClearEaromStates.EaromClearStatus_WaitForUserConfirmTerminal;
							Result.Data = myResult;
							Update();
						}
						else	//Normal terminal, report job done
						{
							myResult.State = ClearEaromStates.EaromClearStatus_Nil;
							// A StillDefect set by an earlier step makes the job fail even when
							// factory storage is clean. Otherwise TermStatus, for example
							// BridgeCleared, is reported as success.
							if(myResult.TermStatus == ClearEaromResultType.EaromClearResult_StillDefect)
							{
								// Only this branch marks Result.State Done before calling JobDone;
								// the other JobDone calls leave Result.State as it was.
								Result.State = ActivityEventState.Done;
								JobDone(false, (int)ClearEaromResultType.EaromClearResult_StillDefect);
							}
							else
							{
								Result.State = ActivityEventState.Done;
								JobDone(true, (int)myResult.TermStatus);
							}
						}
					}
					else
					{
						myResult.State = ClearEaromStates.EaromClearStatus_Nil;
						//Report job failed
						JobDone(false, -1);
					}
					break;
				
				case ClearEaromStates.EaromClearStatus_WaitRestart0001:
					if(cmdResult.Status == ResponseStatus.Success)
					{
						myResult.State = ClearEaromStates.EaromClearStatus_UnlockXASecond;
						command.Execute(CommandID.UnlockXACommands, null);
						timeout.StartTimeout(1000);
					}
					else
					{
						myResult.State = ClearEaromStates.EaromClearStatus_Nil;
						// A failed factory format always ends the job as StillDefect, whatever
						// TermStatus held before.
						JobDone(false, (int)ClearEaromResultType.EaromClearResult_StillDefect);
					}
					break;
					
				case ClearEaromStates.EaromClearStatus_UnlockXASecond:
					if(cmdResult.Status == ResponseStatus.Success)
					{						
						myResult.State = ClearEaromStates.EaromClearStatus_WaitRestart0002;
						command.Execute(CommandID.FormatApplicationParameterStorageAreas, null);
						timeout.StartTimeout(20000);
					}
					else //Failed to reAquire the PlatForm registry
					{
						myResult.State = ClearEaromStates.EaromClearStatus_Nil;
						// The failure is reported with whatever TermStatus has built up so far.
						JobDone(false, (int)myResult.TermStatus);
					}
					break;					
					
				case ClearEaromStates.EaromClearStatus_WaitRestart0002:
					if(cmdResult.Status == ResponseStatus.Success)
					{
						myResult.State = ClearEaromStates.EaromClearStatus_Nil;
						// AllOk, BridgeCleared and BridgeAndCellCleared finish with success,
						// StillDefect finishes with failure, and any other value throws.
						switch(myResult.TermStatus)
						{
							case ClearEaromResultType.EaromClearResult_AllOk:
								JobDone(true, (int)ClearEaromResultType.EaromClearResult_AllOk);
								break;
							case ClearEaromResultType.EaromClearResult_BridgeCleared:
								JobDone(true, (int)ClearEaromResultType.EaromClearResult_BridgeCleared);
								break;
							case ClearEaromResultType.EaromClearResult_BridgeAndCellCleared:
								JobDone(true, (int)ClearEaromResultType.EaromClearResult_BridgeAndCellCleared);
								break;
							case ClearEaromResultType.EaromClearResult_StillDefect:
								JobDone(false, (int)ClearEaromResultType.EaromClearResult_StillDefect);
								break;
							default:
								throw new InvalidOperationException();
						}
					}
					else //Failed to reAquire the application registry
					{
						myResult.State = ClearEaromStates.EaromClearStatus_Nil;
						//Althouht the second formatting of application parameter storage area did not finish, 
						//but still follow the SPECS flows
							JobDone(false, -1);
					}
					break;
			}
		}
	}
}
