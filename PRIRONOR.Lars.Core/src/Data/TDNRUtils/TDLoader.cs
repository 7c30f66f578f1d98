/*
 * Loads a type definition into the connected balance as an activity that walks a state machine
 * held in loaderResult.State. It reports each step to listeners through loaderResult flags and
 * Update calls. Execute's first call prepares the activity, and a later call with a definition and
 * a disconnect flag starts Load. Load either reads the class code and then writes the definition
 * (Tigris family), or writes it directly and starts a 200 ms timer (Galaxy, Taurus and Solarius
 * families). Replies from the data writer, data reader and command activity, and timer expiry,
 * come back through handlers that route on the current device's base platform to UpdateTigrisLotus
 * or UpdateOthers. End releases the writer, reader, command, timer and received-string
 * subscription.
 */
using System;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.TypeDefinition;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Lotus;
using PRIRONOR.DevicePackage.Devices.Tigris;
using PRIRONOR.DevicePackage.Devices.Taurus;

namespace PRIRONOR.Lars.Core.Data.TDNRUtils
{
	/// <summary>
	/// At most one data writer and one data reader exist at a time, because WriteData and ReadData
	/// end the previous one before creating the next.
	/// </summary>
	public class TDLoader : Activity
    {
        private TDLoaderResult loaderResult;
        private SetDataActivity dataWriter;
        private GetDataActivity dataGetter;
        /// <summary>
        /// Created by the first SetLoadTimer call and restarted with new durations after that; its
        /// expiry lands in OnLoadTimer.
        /// </summary>
        private Timeout loadTDNRTimer;
		/// <summary>
		/// Records whether the last child started was a writer (Write) or a reader (Read).
		/// WriteType and WriteTDNR act only while a write is current, and ReadClass only while a
		/// read is current.
		/// </summary>
		private DevicePackageFunction function;
        private ExecuteCommand command; 
        /// <summary>
        /// Counts re-reads of Vers in WriteData, so at most one re-read is made when the version
        /// comes back empty.
        /// </summary>
        private int timesTechVersionRead;
        /// <summary>
        /// I4 strings seen after the restart command on a DP6151; it is zeroed only in Execute's
        /// first phase.
        /// </summary>
        private int numberOfTimesI4ReceivedAfterFormatStorage;
        /// <summary>
        /// Set when a load has ended or has nothing left to wait for; both update paths then ignore
        /// every further event until Load clears it.
        /// </summary>
        private bool finished;
        /// <summary>
        /// Taken from the definition in Load; on Lotus it selects which type items are written.
        /// </summary>
        private TargetDevice targetDevice;
        
        /// <summary>
        /// Constructor
        /// </summary>
		public TDLoader()
		{
            this.loaderResult = new TDLoaderResult();
            // Listeners read progress, state and outcome from the activity's result, since
            // loaderResult is its data object.
            this.Result.Data = this.loaderResult;
			this.function = DevicePackageFunction.None;
            this.command = new ExecuteCommand();
            // Replies to the restart commands sent in the Tigris/Lotus states arrive through this
            // subscription.
            this.command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedEventHandler);
		}

        /// <summary>
        /// Executer of this activity
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public override bool Execute(params object[] args)
        {            
            bool result = true;
            if (!this.Result.Initialized)
            {
                // On Taurus only the Type2MR2000 cassette may load. Otherwise false is returned
                // before Initialized is set, so the next Execute call repeats this check.
                if ((this.DeviceContext != null) && (this.DeviceContext.Platform == Platforms.TaurusMp1000) &&
				    (((TaurusData)this.DeviceContext.GetDataBlock()).ActiveCassette != CassetteType.Type2MR2000))
                {
                    return false;
                }

				if (this.DeviceContext != null && this.DeviceContext.Protocol != null)
					this.DeviceContext.Protocol.ResetFlags();

                // These counters are reset only here, not in Load.
                this.timesTechVersionRead = 0;
                this.numberOfTimesI4ReceivedAfterFormatStorage = 0;
                this.Result.Initialized = true;
            }
            else
            {
                // The second phase expects args[0] to be the TD and args[1] the disconnect flag;
                // with no arguments it only returns true.
                if (args.Length > 0)
                {
                    this.Load((TD)args[0], (bool)args[1]);
                }
            }
            return result;
        }

        /// <summary>
        /// Stop the activity
        /// </summary>
        public override void End()
        {
            // Each child is ended and dropped so its events stop reaching this activity; the
            // received-string handler is removed as well, and base.End runs last.
            if (this.dataGetter != null)
            {
                this.dataGetter.End();
                this.dataGetter = null;
            }       
            
            if (this.dataWriter != null)
            {
                this.dataWriter.End();
                this.dataWriter = null;
            }

            if (this.command != null)
            {
                this.command.End();
                this.command = null;
            }
     
            if (this.loadTDNRTimer != null)
            {
                this.loadTDNRTimer.DeleteTimeout();
                this.loadTDNRTimer = null;
            }

            this.StopMonitoringI4Reply();
            base.End();
        }
                
        /// <summary>
        /// Command replies are routed like every other event, by the current device's base platform
        /// at the moment of the reply, not by the family of the definition being loaded.
        /// </summary>
        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            if ((DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.TigrisMp2000) ||
			    (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.LotusMp2000))
            {
                this.UpdateTigrisLotus(sender, e);
            }
            else
            {
                this.UpdateOthers(sender, e);
            }
        }

        /// <summary>
        /// Resets the state to Nil, clears finished and sets the progress range, then picks the
        /// write sequence from the definition's family. A family not in the switch leaves the
        /// loader at Nil with only the progress set-up reported.
        /// </summary>
        public void Load(TD typeDef, bool disconnectBalance)
        {            
            this.StateChange(TDLoaderStatus.Nil);   

			this.finished = false;
			targetDevice = typeDef.TargetDevice;

            // Kept in loaderResult so listeners and the finish steps read the same value.
            this.loaderResult.DisconnectBalance = disconnectBalance;
            this.InitProgressBar(typeDef);

            switch (typeDef.TDNR.BalFamOfTDNR)
            {
                case Platforms.TigrisMp2000:  //Tigris
                    this.LoadTigrisLotus();
                    break;
                case Platforms.GalaxyMp6000: // Galaxy 
                case Platforms.TaurusMp1000: // Taurus
                case Platforms.SolariusMp7000: // Solarius
                    // On a Taurus device the definition is also stored in its data block before
                    // writing.
                    if ((this.DeviceContext != null) && (this.DeviceContext.BasePlatform == Platforms.TaurusMp1000))
                    {
                        ((TaurusData)(this.DeviceContext.GetDataBlock())).TypeDefinition = typeDef;
                    }
                    LoadOthers();
                    break;
            }
        }

        /// <summary>
        /// Lets outside code feed an event into the same platform routing that the child activities
        /// use.
        /// </summary>
        public void Update(object sender, UpdatedEventArgs e)
        {            
            if ((DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.TigrisMp2000) ||
			    (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.LotusMp2000))
            {
                this.UpdateTigrisLotus(sender, e);
            }
            else
            {
                this.UpdateOthers(sender, e);
            }
        }

        /// <summary>
        /// Timer expiry means different things per state. While writing on Galaxy, Solarius, Taurus
        /// or Altair it is a progress step, and after a restart command it finishes the load. In
        /// any other state it stops the timer.
        /// </summary>
        public void OnLoadTimer(object sender, TimeoutEventArgs e)
        {            
            switch (this.loaderResult.State)
            {
                case TDLoaderStatus.WriteTD:
                    if ((DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.GalaxyMp6000) ||
					    (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.SolariusMp7000) ||
					    (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.TaurusMp1000) ||
					    (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.AltairMp3000))
                    {
                        // Flag 2 with an OK state reports one progress step; LoadOthers starts
                        // this timer with 200 ms.
                        this.loaderResult.Flags = 2;
                        this.Result.State = ActivityEventState.OK;
                        this.Update();
                    }
                    else
                    {
                        this.loadTDNRTimer.StopTimeOut();
                    }
                    break;
                // The balance has had its full wait, so reaching the timeout counts as a completed
                // restart and the load is finished.
                case TDLoaderStatus.RestartBalanceXP0701:
                case TDLoaderStatus.RestartBalanceXP0400:
                    this.loadTDNRTimer.StopTimeOut();
                    this.FinishTigrisLotus();
                    break;
                default:
                    // Once UpdateOthers has moved the state off WriteTD, the next expiry lands
                    // here and stops the timer.
                    if (this.loadTDNRTimer != null)
                    {
                        this.loadTDNRTimer.StopTimeOut();
                    }
                    
                    break;
            }
        }

        public TDLoaderStatus State
        {
            get { return this.loaderResult.State; }
        }

        public bool DisconnectBalance
        {
            get { return this.loaderResult.DisconnectBalance; }
        }

        private void LoadTigrisLotus()
        {
            this.LoadTigrisLotus(false);
        }

        /// <summary>
        /// With false it only asks for the class code (CLSC) and waits in ReadClass. The ReadClass
        /// branch of UpdateTigrisLotus calls back with true once the code arrives, and that call
        /// starts the definition write.
        /// </summary>
        private void LoadTigrisLotus(bool classCodeReceived)
        {
            if (classCodeReceived == false)
            {
                this.ReadData(DataID.CLSC);
                this.StateChange(TDLoaderStatus.ReadClass);
            }
            else
            {
                TDLoaderStatus oldState = this.loaderResult.State;
                // Neither update path has a case for WriteTDStarted, so events raised while the
                // write is starting are ignored; if the write does not start, the previous state
                // is restored.
                this.StateChange(TDLoaderStatus.WriteTDStarted);
                if (this.WriteData(DataID.XF5F, null))
                {
                    this.StateChange(TDLoaderStatus.WriteTD);
                }
                else
                {
                    this.StateChange(oldState);
                }
            }
        }

        /// <summary>
        /// Same write as the Tigris branch but without the class read; a 200 ms timer drives
        /// progress steps through OnLoadTimer.
        /// </summary>
        private void LoadOthers()
        {
            TDLoaderStatus oldState = this.loaderResult.State;
            this.StateChange(TDLoaderStatus.WriteTDStarted);
            if (this.WriteData(DataID.XF5F, null))
            {
                this.StateChange(TDLoaderStatus.WriteTD);
                this.SetLoadTimer(200);
            }
            else
            {
                this.StateChange(oldState);
            }
        }

        /// <summary>
        /// Advances a Tigris/Lotus load by one step per event: ReadClass, then WriteTD, WriteType,
        /// WriteTDNR and one of the restart states, ended by FinishTigrisLotus. Each state acts
        /// only on the events it expects and ignores the rest.
        /// </summary>
        private void UpdateTigrisLotus(object sender, UpdatedEventArgs e)
        {
            if (this.finished)
                return;
            
            switch (this.loaderResult.State)
            {
                case TDLoaderStatus.WriteTD:
                {
                    // The writer reports Busy for each line of the definition and Done after the last.
                    if ((e.Result.State == ActivityEventState.Busy) || (e.Result.State == ActivityEventState.Done))
                    {
                        this.loaderResult.Flags = 2;
                        this.Update(ActivityEventState.OK);
                    }
                    // Done raises flag 2 and then either moves on to write the type data or,
                    // when no type write starts, leaves finished set so every later update is
                    // ignored. Error always ends the load.
                    if ((e.Result.State == ActivityEventState.Done) || (e.Result.State == ActivityEventState.Error))
                    {
                        this.finished = true;
                        if (e.Result.State == ActivityEventState.Done)
                        {
                            //--TIGRIS---------------------//IDTN
                            if ((DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.TigrisMp2000) && (this.WriteData(DataID.IDTN, null)))
							{
								this.finished = false;
                                this.StateChange(TDLoaderStatus.WriteType);
                            }
                            //--LOTUS----------------------
                            else if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.LotusMp2000)
                            {
                                bool typeWritten = false;
                                // A target device other than these three writes nothing, so
                                // finished stays set and the load stops here.
                                switch (targetDevice)
                                {
                                    //Lotus DP6151
                                    case TargetDevice.XPLOTUS_DP6151_AHF:
                                        typeWritten = this.WriteData(DataID.XPS0, null);
                                        break;
                                    //Lotus MP6151
                                    case TargetDevice.XPLOTUS_MP6151_AHF:
                                        typeWritten = this.WriteData(DataID.XPU0, null);
                                        break;
                                    //Lotus BP48631
                                    case TargetDevice.XPLOTUSBP48631_AHF:
                                        typeWritten = this.WriteData(DataID.XPR0, null);
                                        break;
                                }

                                if (typeWritten)
                                {
                                    this.finished = false;
                                    this.StateChange(TDLoaderStatus.WriteType);
                                }
                            }
                        }
                        if (e.Result.State == ActivityEventState.Error)
                        {
                            this.StateChange(TDLoaderStatus.Nil);
                            // Progress set to Int32.MaxValue with flag 4 marks progress as
                            // complete before the error itself is reported.
                            this.loaderResult.Progress = Int32.MaxValue;
                            this.loaderResult.Flags = 4;
                            this.Update(ActivityEventState.OK);
                            this.Result.Error = e.Result.Error;
                            this.Result.State = ActivityEventState.Error;
                            this.Update();
                            this.StateChange(TDLoaderStatus.Nil);
                        }                           
                    }
                }
                    break;
				// Runs on the reply to the type write and needs a write to be current.
				case TDLoaderStatus.WriteType:
                    if (this.function == DevicePackageFunction.Write)
                    {
						// An error reply does not stop the load. It is counted in the device's
						// UnknownCommands, which FinishTigrisLotus later turns into a
						// FinishedWithError result.
						if (e.Result.State == ActivityEventState.Error)
						{
							//Nok command
							if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.TigrisMp2000)
							{
								((TigrisData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).UnknownCommands += 1;
							}
							else
							{
                                ((LotusData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).UnknownCommands += 1;
                            }
						}

                        switch (DeviceManager.Instance.CurrentDevice.BasePlatform)
                        {
                            //Tigris
                            case Platforms.TigrisMp2000:
                                this.WriteData(DataID.XFO1, null);
                                break;
                            
                            //Lotus
                            case Platforms.LotusMp2000:
                                switch (targetDevice)
                                {
                                    //Lotus DP6151
                                    case TargetDevice.XPLOTUS_DP6151_AHF:
                                        this.WriteData(DataID.XPS1, null);
                                        break;
                                    //Lotus MP6151
                                    case TargetDevice.XPLOTUS_MP6151_AHF:
                                        this.WriteData(DataID.XPU1, null);
                                        break;
                                    //Lotus BP48631
                                    case TargetDevice.XPLOTUSBP48631_AHF:
                                        // For XPR1, WriteData may first re-read Vers.
                                        // DataGetterUpdatedEventHandler then repeats this write,
                                        // and its reply still arrives in WriteTDNR.
                                        this.WriteData(DataID.XPR1, null);
                                        break;
                                }
                                break;
                        }
                        // The state moves on even if the next write did not start.
                        this.StateChange(TDLoaderStatus.WriteTDNR);
                    }
                    break;
                case TDLoaderStatus.WriteTDNR:
                    if (this.function == DevicePackageFunction.Write)
                    {
						if (e.Result.State == ActivityEventState.Error)
						{
							//Nok command
							if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.TigrisMp2000)
							{
								((TigrisData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).UnknownCommands += 1;
							}
							else
							{
                                ((LotusData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).UnknownCommands += 1;
                            }
						}
						if (this.dataWriter != null)
						{
							this.dataWriter.End();
							this.dataWriter = null;
						}
                   
                        switch (DeviceManager.Instance.CurrentDevice.BasePlatform)
                        {
                            //Tigris
                            case Platforms.TigrisMp2000:
                                // CMD0165 goes through the command activity, so its replies arrive
                                // via CommandUpdatedEventHandler. If it is not accepted, the state
                                // stays WriteTDNR with no timer set.
                                if (this.command.Execute(CommandID.CMD0165, null))
                                {
                                    this.StateChange(TDLoaderStatus.RestartBalanceXP0701);
                                    this.SetLoadTimer(4000);    
                                }
                                
                                break;
                            
                            //Lotus
                            case Platforms.LotusMp2000:
                                if (this.command.Execute(CommandID.CMD0165, null))
                                {
                                    this.StateChange(TDLoaderStatus.RestartBalanceXP0701);                                    
                                    // 90s waiting for I4 after format storage
                                    if (DeviceManager.Instance.GetDevicePlatform() == Platforms.XPlotus_DP6151)
                                    {
                                        // A DP6151 also watches the interface for I4 strings; the
                                        // second one cuts the remaining wait to 3 s.
                                        this.SetLoadTimer(90000);
                                        this.StartMonitoringI4Reply();

                                    }
                                    else
                                    {
                                        this.SetLoadTimer(26000);
                                    }
                                }
                                break;
                        }    
                    }
                    break;
                case TDLoaderStatus.RestartBalanceXP0701:
                    // Writer events are ignored here; only command and reader replies are
                    // examined.
                    if (sender.GetType() != typeof(SetDataActivity))
                    {
                            CommandResult data = e.Result.Data as CommandResult;
                            if ((data != null) && (data.ID == 5)) //Receive command CMD00005 "Restart Balance" from Balance 
                            {
                                this.FinishTigrisLotus();
                            }
                            else
                            {
								// A reply with status NUnknown switches to CMD00A4 with a 7 s
								// timer, and the state moves to RestartBalanceXP0400 only if that
								// command is accepted. Any other reply is ignored, and the timer
								// still finishes the load.
								if ((data != null) && (data.Status == ResponseStatus.NUnknown)) 
                                {
									if (this.command.Execute(CommandID.CMD00A4, null))
									{
										this.SetLoadTimer(7000);
										this.StateChange(TDLoaderStatus.RestartBalanceXP0400);
									}
                                }
                            }
                    }
                    break;

                case TDLoaderStatus.RestartBalanceXP0400:
                    if (sender.GetType() != typeof(SetDataActivity))
                    {                        
						CommandResult cmdResult = e.Result.Data as CommandResult;

                        // Only a reply whose first item is I4 counts as success; any other
                        // non-writer reply ends the load with TDOverWrite.
                        if ((cmdResult != null) && (cmdResult.Items.Count > 0) && (cmdResult.Items[0].Item == "I4"))
                        {                            
                            this.FinishTigrisLotus();
                        }
                        else
                        {
                            this.Result.State = ActivityEventState.Error;
                            this.Result.Error = DevicePackageError.TDOverWrite;
                            this.Update();
                            this.StateChange(TDLoaderStatus.Nil);                            
                        }
                    }                    
                    break;
                case TDLoaderStatus.ReadClass:
                    // A reply carrying a data item moves on to the write. An error without one
                    // abandons the load and clears the current device. Any other event is ignored
                    // while the read is still pending.
                    DataResult dataString = e.Result.Data as DataResult;
                    if (this.function == DevicePackageFunction.Read)
                    {
                        if ((dataString != null) && (dataString.DataItem != null))
                        {
                            this.StateChange(TDLoaderStatus.Nil);
                            this.LoadTigrisLotus(true);
                        }
                        else
                        {
                            if (e.Result.State == ActivityEventState.Error)
                            {
                                this.Result.Error = e.Result.Error;
                                this.Result.State = ActivityEventState.Error;
                                this.Update();
                                this.StateChange(TDLoaderStatus.Nil);
                                DeviceManager.Instance.CurrentDevice = null;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles only WriteTD: with a write current, the first event ends the load and marks
        /// progress complete. A Done command result gives flag 64 and FinishedWithOK. An error
        /// event gives FinishedWithError. Any other event leaves the state at Nil with finished
        /// set.
        /// </summary>
        private void UpdateOthers(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = null;

			if (finished)
                return;  
          
            switch (this.loaderResult.State)
            {                
				case TDLoaderStatus.WriteTD:
				{
					commandResult = e.Result.Data as CommandResult;

					if (this.function == DevicePackageFunction.Write)
					{
						this.finished = true;
						this.StateChange(TDLoaderStatus.Nil);
						this.loaderResult.Progress = Int32.MaxValue;
						this.loaderResult.Flags = 4;
						this.Update(ActivityEventState.OK);
						
						if ((commandResult != null) && (commandResult.Status == ResponseStatus.Done))
						{
							// When asked to disconnect, the flag is cleared and the current device
							// dropped before flag 64 is reported.
							if (this.loaderResult.DisconnectBalance == true) 
							{       
								this.loaderResult.DisconnectBalance = false;
								DeviceManager.Instance.CurrentDevice = null;
							}
							
							this.loaderResult.Flags = 64;
							this.Update(ActivityEventState.OK);
							this.StateChange(TDLoaderStatus.FinishedWithOK);	
						}
						if (e.Result.State == ActivityEventState.Error)
						{
							this.Result.Error = e.Result.Error;
							this.Result.State = ActivityEventState.Error;
							this.Update();
							this.StateChange(TDLoaderStatus.FinishedWithError);
						}                 
					}              
					break;
				}
            }
        }        

        /// <summary>
        /// Ends a Tigris/Lotus load, whether reached by a reply or by the timer. It stops the timer
        /// and I4 watching, reports complete progress, then sets the outcome from UnknownCommands.
        /// Example: two unknown commands give flag 8 with TigrisLotusUnkownCommands = 2 and
        /// FinishedWithError. Zero gives flag 16 on Tigris or 32 on Lotus and FinishedWithOK.
        /// </summary>
        private void FinishTigrisLotus()
        {  
            int unknownCommands = 0;
			this.loadTDNRTimer.StopTimeOut();
            this.StopMonitoringI4Reply();

            this.StateChange(TDLoaderStatus.Nil);            
            this.loaderResult.Progress = Int32.MaxValue;
            this.loaderResult.Flags = 4;
            this.Update(ActivityEventState.OK);
                        
            // DisconnectBalance is consumed here by resetting the device manager, then set back to
            // true once the outcome flags are reported.
            if (this.loaderResult.DisconnectBalance == true) 
            {
                this.loaderResult.DisconnectBalance = false;
                DeviceManager.Instance.Reset();
            }

            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.TigrisMp2000)
            {
                unknownCommands = ((TigrisData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).UnknownCommands;
            }
            else if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.LotusMp2000)
            {
                unknownCommands = ((LotusData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).UnknownCommands;
            }            

			if (unknownCommands > 0)
            {
                this.loaderResult.Flags = 8;
                this.loaderResult.TigrisLotusUnkownCommands = unknownCommands;                
                this.Update(ActivityEventState.OK);
            }
            else
            {
                if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.TigrisMp2000)
                {
                    this.loaderResult.Flags = 16;
                    this.Update(ActivityEventState.OK);
                }
                else if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.LotusMp2000)
                {
                    this.loaderResult.Flags = 32;
                    this.Update(ActivityEventState.OK);
                }
            }            
            
            // Set to true whatever value was passed to Load, before the final state change is
            // reported.
            this.loaderResult.DisconnectBalance = true;

            if (unknownCommands > 0)
            {
                this.StateChange(TDLoaderStatus.FinishedWithError);
            }
            else
            {
                this.StateChange(TDLoaderStatus.FinishedWithOK);
            }
        }  

        /// <summary>
        /// Ends the previous writer, works out the value, starts a new SetDataActivity and returns
        /// whether it was accepted. For the listed IDs, a null value is filled from the device data
        /// block when that item's Status is not None. Other IDs, such as XF5F, pass the given value
        /// through.
        /// </summary>
        private bool WriteData(DataID dataID, object data)
        {
            if (this.dataWriter != null)
            {
                this.dataWriter.End();
                this.dataWriter = null;
            }

            switch (dataID)
            {   
                case DataID.IDTN:
                case DataID.XFO1:
				case DataID.XPR0:
				case DataID.XPS0:
				case DataID.XPU0:
				case DataID.XPR1:
				case DataID.XPS1:
				case DataID.XPU1:
                    if (data == null)
                    {
                        DataItem item = this.DeviceContext.GetDataFromDataBlock(dataID);
                        if ((item != null) && (item.Status != DataItemState.None))
                        {
                            data = item.Data;
                        }
                    }

                    // Example: Vers empty on the first pass raises timesTechVersionRead to 1,
                    // starts a Vers read and returns true without writing. The reply calls
                    // WriteData(XPR1) again, and if Vers is still empty the block value is
                    // written. A version starting with MP replaces the value with the Lotus
                    // definition's TDNR.
                    if (dataID == DataID.XPR1)
                    {
                        DataItem techVersion = this.DeviceContext.GetDataFromDataBlock(DataID.Vers);
                        
                        if (techVersion != null)
                        {
                            if (((string)techVersion.Data == string.Empty) &&
                                (timesTechVersionRead == 0))
                            {
                                this.timesTechVersionRead++;
                                //Read again the TechVersion to ensure that the balance has send us the correct information
                                this.ReadData(DataID.Vers);
                                return true;
                            }
                            if (((string)techVersion.Data).StartsWith("MP"))
                            {
                                //Lotus BP48631, Lotus MP6151 or Lotus DP6151
                                TD typeDef = ((LotusData)this.DeviceContext.GetDataBlock()).TypeDef;
								data = typeDef.TDNR.GetTDNR();
							}
						}
                    }
                    break;
            }

            this.dataWriter = new SetDataActivity(dataID);
            this.dataWriter.Updated += new ActivityUpdatedEventHandler(this.DataWriterUpdatedEventHandler);
            // Set before Execute so any event raised during Execute is treated as a write reply.
            this.function = DevicePackageFunction.Write;

            return this.dataWriter.Execute(dataID, data);
        }

        /// <summary>
        /// Same pattern as WriteData for reads: one reader at a time, and function set to Read so
        /// ReadClass accepts its replies.
        /// </summary>
        private bool ReadData(DataID dataID)
        {
            if (this.dataGetter != null)
            {
                this.dataGetter.End();
                this.dataGetter = null;
            }

            this.dataGetter = new GetDataActivity(dataID);
            this.dataGetter.Updated += new ActivityUpdatedEventHandler(this.DataGetterUpdatedEventHandler);
            this.function = DevicePackageFunction.Read;

            return this.dataGetter.Execute(dataID);
        }

        /// <summary>
        /// Routes writer events, then ends the writer once it reports Done. Routing may have
        /// started a new write, so the check applies to whichever writer is current afterwards.
        /// </summary>
        private void DataWriterUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            if ((DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.TigrisMp2000) ||
			    (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.LotusMp2000))
            {
                this.UpdateTigrisLotus(sender, e);
            }
            else
            {
                this.UpdateOthers(sender, e);
            }
            
            if ((this.dataWriter != null) && (this.dataWriter.Done == true)) 
            {      
                this.dataWriter.End();
                this.dataWriter = null;                
            }
        }

        /// <summary>
        /// On Tigris/Lotus a Vers reply belongs to the XPR1 re-read and repeats that write. The
        /// early return skips the end-of-responses check, so that reader is ended only when the
        /// next ReadData replaces it or End runs.
        /// </summary>
        private void DataGetterUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {           
            if ((DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.TigrisMp2000) ||
			    (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.LotusMp2000))
            {
                DataResult dataResult = e.Result.Data as DataResult;

                if ((dataResult != null) && (dataResult.DataItem != null) && (dataResult.DataItem.ID == DataID.Vers))
                {                    
                    /*Lotus BP48631*/
                    this.WriteData(DataID.XPR1, null);
                    return;
                }
                else
                {                     
                    this.UpdateTigrisLotus(sender, e);
                }
            }
            else
            {                
                this.UpdateOthers(sender, e);
            }

            // Other replies end the reader once it reports no more responses for its command.
            if (((DataResult)e.Result.Data).NoMoreResponseForLastCommand)
            {
                this.dataGetter.End();
                this.dataGetter = null;
            }    
        }

        /// <summary>
        /// Every state change overwrites Flags with 128 and reports Error for FinishedWithError,
        /// PartOK for FinishedWithOK and OK otherwise. Callers needing another flag set it after
        /// StateChange, as the finish paths do with flag 4.
        /// </summary>
        private void StateChange(TDLoaderStatus newState)
        {
            this.loaderResult.State = newState;
            this.loaderResult.Flags = 128;

            switch (newState)
            {
                case TDLoaderStatus.FinishedWithError:
                    this.Update(ActivityEventState.Error);
                    break;
                case TDLoaderStatus.FinishedWithOK:
                    this.Update(ActivityEventState.PartOK);
                    break;
                default:
                    this.Update(ActivityEventState.OK);
                    break;
            }
        }
        
        /// <summary>
        /// The timer is created once with its handler attached, and later calls restart it with the
        /// new duration, so OnLoadTimer is subscribed only once.
        /// </summary>
        private void SetLoadTimer(int milliseconds) 
        {
            if (this.loadTDNRTimer == null)
            {
                this.loadTDNRTimer = Timeout.CreateTimeout(milliseconds, "loadtdnrdlg");
                this.loadTDNRTimer.TimeoutHandler += new TimeoutEventHandler(this.OnLoadTimer);
                this.loadTDNRTimer.StartTimeout();
            }
            else
            {
                this.loadTDNRTimer.StartTimeout(milliseconds);
            }
        }

        /// <summary>
        /// The range is one step per line of the definition stream plus 4, with 30 more for Galaxy,
        /// Solarius and Altair and 80 for Taurus. Example: a 100-line stream on Taurus gives
        /// ProgressMax 100 + 4 + 80 = 184.
        /// </summary>
        private void InitProgressBar(TD typeDef)
        {
            int Steps = 0;
            TD tempTd = new TD();
          
            if (typeDef.HasStream)
            {
                tempTd.Copy(typeDef);
                System.IO.Stream stm = tempTd.Stream;
                System.IO.StreamReader reader = new System.IO.StreamReader(stm);
                
                // Rewinds to the start so every line is counted, wherever the stream was left.
                reader.BaseStream.Position = 0;

                while (reader.EndOfStream == false)
                {                    
                    reader.ReadLine();
                    Steps++;
                }
            }
            
            Steps += 4;
            
            if ((DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.GalaxyMp6000) ||
                (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.SolariusMp7000) ||
                (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.AltairMp3000))
            {
                Steps += 30;
            }
            
            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.TaurusMp1000)
            {
                Steps += 80;
            }

            this.loaderResult.ProgressMin = 1;
            this.loaderResult.ProgressMax = Steps;
            this.loaderResult.Progress = 0;
            // Flag 1 accompanies this report of the new range with progress at 0.
            this.loaderResult.Flags = 1;
            this.Update(ActivityEventState.OK);
        }

        /// <summary>
        /// Counts I4 strings from a DP6151 after the restart command. The first is ignored; on the
        /// second, monitoring stops and the 90 s wait becomes 3 s, after which OnLoadTimer finishes
        /// the load.
        /// </summary>
        private void StringReceivedHandler_I4Reply(object sender, PRIRONOR.DevicePackage.IO.StringReceivedEventArgs e)
        {
            if ((DeviceManager.Instance.GetDevicePlatform() == Platforms.XPlotus_DP6151) &&
                (e.ReceivedString.StartsWith("I4")))
            {    
                this.numberOfTimesI4ReceivedAfterFormatStorage += 1;

                if (this.numberOfTimesI4ReceivedAfterFormatStorage > 1)
                {
                    this.StopMonitoringI4Reply();
                    this.loadTDNRTimer.StopTimeOut();
                    this.SetLoadTimer(3000);
                }
            }
        }

        /// <summary>
        /// Removing before adding keeps at most one subscription if monitoring is started twice.
        /// </summary>
        private void StartMonitoringI4Reply()
        {
            DeviceManager.Instance.Interface.StringReceived -= new PRIRONOR.DevicePackage.IO.StringReceivedHandler(StringReceivedHandler_I4Reply);
            DeviceManager.Instance.Interface.StringReceived += new PRIRONOR.DevicePackage.IO.StringReceivedHandler(StringReceivedHandler_I4Reply);
        }

        private void StopMonitoringI4Reply()
        {
            DeviceManager.Instance.Interface.StringReceived -= new PRIRONOR.DevicePackage.IO.StringReceivedHandler(StringReceivedHandler_I4Reply);
        }
    }
}
