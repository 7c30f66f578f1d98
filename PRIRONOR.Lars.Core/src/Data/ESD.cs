/*
 * Drives a multi-step serial dialogue with a device through the shared SerialInterface, as an
 * Activity that reports its progress through Update. The first Execute call subscribes to received
 * strings, creates a Timeout and sends the opening command. Every later step happens in
 * Interface_StringReceived, which matches each reply against the awaited state, sends the next
 * command, moves the state on and stores version, identifier and algorithm values in ESDResult.
 * After the GetESDAlgo reply reports Succeeded, the caller picks the next branch by calling
 * Execute again with an ESDState. A restart branch ends by polling on a repeating timer, and End
 * removes the subscriptions and deletes the Timeout.
 */
using System;
using System.Threading;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Devices;
using System.Timers;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Progress is kept in the state pair and in replyCounter; the set-up in Execute runs only
    /// while Result.Initialized is not true, and every later step is driven by replies or by
    /// further Execute calls.
    /// </summary>
    public class ESD : Activity
    {
        #region Membervariables
        /// <summary>
        /// Same object as Result.Data (assigned in the constructor), so the values stored here
        /// during the dialogue are what the activity's result carries.
        /// </summary>
        private ESDResult ESDResult;

        private PRIRONOR.DevicePackage.Task.ExecuteCommand command;
        
        // internal state machine states:
        // next state and present state
        private ESDState presentInternalState;
        /// <summary>
        /// nextState is the state whose reply is awaited and the one Interface_StringReceived
        /// switches on; presentInternalState is the one before it, which MyTimer_Timeout switches
        /// on.
        /// </summary>
        private ESDState nextState;
        
        // private reference to interface, for easy access.
        private PRIRONOR.DevicePackage.IO.SerialInterface myInterface;
        
        // counters for replies, timeouts, balance timeouts etc.
        private int replyCounter;
        /// <summary>
        /// Counts WaitTimer_Elapsed ticks since the RestartBalance step reset it to zero; the 31st
        /// tick gives up.
        /// </summary>
        private int timeoutCounter;

        // timeout body
        private PRIRONOR.DevicePackage.Kernel.Timeout myTimer;
        #endregion
        
        #region Timers
        /// <summary>
        /// Repeating poll used only after the balance restart; System.Timers.Timer raises Elapsed
        /// on a thread-pool thread, so WaitTimer_Elapsed can run while a received string is being
        /// handled.
        /// </summary>
        private System.Timers.Timer waitTimer = new System.Timers.Timer();
        private System.Timers.Timer responseTimeout = new System.Timers.Timer();
        #endregion

        #region Properties
        // own implementation of the internal state set.
        private ESDState NextInternalState
        {
            get { return nextState; }
            // Each assignment shifts the old next state into presentInternalState, so the pair
            // always holds the last two states set. Example: in the RequestSWVersion case,
            // assigning RequestSWID leaves present = RequestSWVersion, and that is what a timeout
            // then sees. Assigning the same state twice, as each wait-timer tick does with
            // WaitingToConnect, makes both equal.
            set
            {
                presentInternalState = nextState;
                nextState = value;
            }
        }
        #endregion
        


        #region Constructor
        public ESD()
        {
            // The device manager's interface is cast to SerialInterface; the cast throws if it is
            // some other kind.
            myInterface = (SerialInterface)DeviceManager.Instance.Interface;
            ESDResult = new ESDResult();
            Result.Data = ESDResult;

            // initialize internal state machine states
            NextInternalState = ESDState.Initial;
        }
        #endregion


        #region implementation of Activity methods
        /// <summary>
        /// Method which fires off the events for the checks
        /// </summary>
        /// <param name="args">arguments for the function the steps within this function, 
        /// arguments are optional</param>
        /// <returns>true when succesful execution: Means the reset is triggered</returns>
        public override bool Execute(params object[] args)
        {
            // Only on the first call: Result.Initialized is not set until the end of this branch,
            // so the subscription, the Timeout and the opening command happen once, and any args
            // passed on that call are ignored.
            if(Result.Initialized != true)
            {
                myInterface.StringReceived += Interface_StringReceived;
                // Created with 0 and later started with 2000 only around the two identification
                // requests; the handler attached here is detached in End or when the identifier
                // reply arrives.
                myTimer = PRIRONOR.DevicePackage.Kernel.Timeout.CreateTimeout(0);
                myTimer.TimeoutHandler += MyTimer_Timeout;
                // The opening command; its reply is handled by the Initial case of
                // Interface_StringReceived, the state the constructor set.
                myInterface.Send("XP0314");
                Result.Initialized = true;
            }
            else
            {                
                // A later call without arguments does nothing and still returns true.
                if (args.Length < 1)
                {
                    return true;
                }

                // args[0] must be a boxed ESDState; a state with no branch below is ignored.
                ESDState state = (ESDState)args[0];

                if(state == ESDState.PrepSetting)
                {
                    // PrepSetting sends nothing; it only reports Resumed.
                    Update(PRIRONOR.DevicePackage.Kernel.ActivityEventState.Resumed);
                } 
                else if(state == ESDState.SetESDAlgo)
                {
                    // args[1] must be a boxed int; a mode other than 1 or 2 sends nothing and
                    // leaves the state unchanged, so no reply follows.
                    int mode = (int) args[1];
                    if (mode == 1 || mode == 2)
                    {
                        NextInternalState = ESDState.SetESDAlgo;
                        // replyCounter 1 means the plain acknowledgement "ZZ13 A" is awaited next;
                        // the handler then sets it to 2 for the data reply that follows. Every
                        // request wrapped in "ZZ13 2" uses this two-reply pattern.
                        replyCounter = 1;
                        // Example: mode 2 sends "ZZ13 2 EsdAlgo 2"; the SetESDAlgo case then maps
                        // the data reply to Finished or to a custom error code.
                        myInterface.Send("ZZ13 2 EsdAlgo " + mode.ToString());
                    }
                }
                else if(state == ESDState.RestartESDKit)
                {
                    // args[1] must be a boxed bool; UnlockXPCommands reads it to stop before the
                    // balance restart.
                    ESDResult.IsCancelled = (bool)args[1];
                    NextInternalState = ESDState.RestartESDKit;
                    replyCounter = 1;
                    myInterface.Send("ZZ13 2 R01");
                }
                else if(state == ESDState.CloseESDTunnel)
                { // Close ESD Tunnel and set to EU2 for ZZ13-tunnel communication
                    // Done has no case in the handler, so later replies are ignored.
                    NextInternalState = ESDState.Done;
                    myInterface.Send("ZZ13 0");                    
                }
            }

            // Always true, even when a branch sent nothing.
            return true;
        }


        /// <summary>
        /// End function. Does any cleanup after a reset action has been completed
        /// </summary>
        public override void End()
        {
            // Stopping the poll first keeps further "SI" requests from going out after the
            // subscriptions are removed.
            waitTimer.Stop();
            myInterface.StringReceived -= Interface_StringReceived;
            myTimer.TimeoutHandler -= MyTimer_Timeout;
            if (myTimer != null)
            {
                myTimer.DeleteTimeout();
                myTimer = null;
            }
            base.End();
        }
        #endregion


        #region Eventhandlers

        /// <summary>
        /// Event handler, fires when a timeout occurs when we are sending a command
        /// and awaiting a response of the weighing device.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">PRIRONOR.DevicePackage.Kernel.TimeoutEventArgs</param>
        private void MyTimer_Timeout(object sender, PRIRONOR.DevicePackage.Kernel.TimeoutEventArgs e)
        {
            // Stops the Timeout so it does not fire again while the failure is reported. The
            // switch uses presentInternalState, the state before the latest transition: after the
            // RequestSWVersion acknowledgement the pair is RequestSWVersion/RequestSWID, and after
            // the version reply it is RequestSWID/UnlockTunnel. Both waits therefore report the
            // same data error with custom code 2, and any state without a case reports nothing.
            myTimer.StopTimeOut();
            switch(presentInternalState)
            {
                case ESDState.PrepSetting:
                    {
                        break;
                    }
                case ESDState.RequestSWVersion:
                case ESDState.RequestSWID:
                    {
                        Result.Error = DevicePackageError.EsdDataError;
                        Result.CustomError = 2;
                        Update(ActivityEventState.Failed);
                        break;
                    }
                case ESDState.UnlockTunnel:
                    {
                        // Reports EsdUnlockFailed without setting a custom code.
                        Result.Error = DevicePackageError.EsdUnlockFailed;
                        Update(ActivityEventState.Failed);
                        break;
                    }
            }
        }

        /// <summary>
        /// Event handler which fires on an event of the interface containing a command for us,
        /// such as a command or a response
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">PRIRONOR.DevicePackage.IO.StringReceivedEventArgs</param>
        void Interface_StringReceived(object sender, PRIRONOR.DevicePackage.IO.StringReceivedEventArgs e)
        {
            string responseString = e.ReceivedString; 
            // make an array of words
            string[] splitResponseString = PRIRONOR.DevicePackage.Kernel.Utilities.ParseIntoParts(e.ReceivedString);
            // Every received string is written to the console before any check.
            Console.WriteLine("***** Interface_StringReceived: {0}", responseString);
            
            // Checked before the switch, so an "ES" reply always reports Failed here and the state
            // cases are skipped for that string.
            if(responseString == "ES")
            {
                Result.Error = DevicePackageError.EsdEsdFailed;
                Update(ActivityEventState.Failed);
                return;
            }
            // Switches on the awaited state; a reply that matches no branch of its case is ignored
            // and the state stays as it is, so the dialogue waits for the next string.
            switch(NextInternalState)
            {
                case ESDState.Initial:
                    {
                        // The third part of the reply, with double quotes removed, must equal
                        // "DA.000" or the activity fails.
                        string type = splitResponseString[2].Replace("\"", string.Empty);
                        if( type != "DA.000")
                        {
                            Result.Error = DevicePackageError.EsdEsdFailed;
                            Update(ActivityEventState.Failed);
                            break;
                        }
                        // On a match the dialogue goes on with "ZZ00 4799", and the CloseESDTunnel
                        // case waits for "ZZ00 A".
                        NextInternalState = ESDState.CloseESDTunnel;
                        myInterface.Send("ZZ00 4799");
                        break;
                    }
                case ESDState.CloseESDTunnel:
                    {
                        if (responseString == "ES")
                        {
                            Result.Error = DevicePackageError.EsdEsdFailed;
                            Update(ActivityEventState.Failed);
                            break;
                        }
                        if (responseString == "ZZ00 A")
                        {
                            NextInternalState = ESDState.OpenESDTunnel;
                            myInterface.Send("ZZ13 0");
                        }
                        break;
                    }
                case ESDState.OpenESDTunnel:
                    {
                        if (responseString == "ES")
                        {
                            Result.Error = DevicePackageError.EsdEsdFailed;
                            Update(ActivityEventState.Failed);
                            break;
                        }
                        // Either "ZZ13 A" or "ZZ13 I" lets the dialogue go on to "ZZ13 1".
                        if (responseString == "ZZ13 A" ||
                            responseString == "ZZ13 I" )
                        {
                            NextInternalState = ESDState.RequestSWVersion;
                            myInterface.Send("ZZ13 1");
                        }
                        break;
                    }
                case ESDState.RequestSWVersion:
                    {
                        if (responseString == "ES")
                        {
                            Result.Error = DevicePackageError.EsdEsdFailed;
                            Update(ActivityEventState.Failed);
                            break;
                        }
                        if (responseString == "ZZ13 A")
                        { // requeset SW Version
                            NextInternalState = ESDState.RequestSWID;
                            replyCounter = 1;
                            myInterface.Send("ZZ13 2 I3");
                            // The Timeout covers both replies to "ZZ13 2 I3"; if they are late,
                            // MyTimer_Timeout reports a data error.
                            myTimer.StartTimeout(2000);
                        }
                        break;
                    }
                case ESDState.RequestSWID:
                    {
                        // Acknowledgement phase: a reply other than "ZZ13 A" reports Failed, yet
                        // the counter still moves to 2 and the state stays, so the next string is
                        // read as the data reply.
                        if (replyCounter == 1)
                        {//waiting on ACK                          
                            if (responseString != "ZZ13 A")
                            {
                                Result.Error = DevicePackageError.EsdEsdFailed;
                                Update(ActivityEventState.Failed);
                            }
                            replyCounter = 2;
                            break;
                        }
                        else //(replyCounter == 2) waiting on answer
                        {                            
                            // Data phase: the version is read from this reply, and the Timeout is
                            // stopped and then restarted for the next request, "ZZ13 2 I5".
                            if (responseString.StartsWith("ZZ13 C D I3 A"))
                            {
                                myTimer.StopTimeOut();
                                // Part 5 of the split reply with double quotes removed; if
                                // ParseIntoParts splits on spaces, "ZZ13 C D I3 A \"x\"" gives
                                // ZZ13, C, D, I3, A and then the stored value x.
                                ESDResult.SWVersion = splitResponseString[5].Replace("\"", string.Empty);
                                NextInternalState = ESDState.UnlockTunnel;
                                replyCounter = 1;
                                myInterface.Send("ZZ13 2 I5");
                                myTimer.StartTimeout(2000);
                                break;
                            }
                            else
                            {
                                // Any other string in this phase fails with custom code 2, the
                                // same code the timeout gives.
                                Result.Error = DevicePackageError.EsdDataError;
                                Result.CustomError = 2;
                                Update(ActivityEventState.Failed);
                            }
                        }
                        break;
                    }
                case ESDState.UnlockTunnel:
                    {
                        if (replyCounter == 1)
                        {//waiting on ACK                          
                            if (responseString != "ZZ13 A")
                            {
                                Result.Error = DevicePackageError.EsdEsdFailed;
                                Update(ActivityEventState.Failed);
                            }
                            replyCounter = 2;
                            break;
                        }
                        else //(replyCounter == 2) waiting on answer
                        {
                            if (responseString.StartsWith("ZZ13 C D I5 A"))
                            {
                                ESDResult.SWIDNumber = splitResponseString[5].Replace("\"", string.Empty);
                                // From here on no timeout is used: the handler is detached and the
                                // Timeout deleted before the remaining requests go out.
                                myTimer.TimeoutHandler -= MyTimer_Timeout;
                                myTimer.DeleteTimeout();
                                NextInternalState = ESDState.UnlockTunnelCommands;
                                replyCounter = 1;
                                // The same "ZZ00 4799" as the opening step, now wrapped in a "ZZ13
                                // 2" request.
                                myInterface.Send("ZZ13 2 ZZ00 4799");
                                break;
                            }
                            else
                            {
                                Result.Error = DevicePackageError.EsdDataError;
                                Result.CustomError = 2;
                                Update(ActivityEventState.Failed);
                                break;
                            }
                        }
                        
                    }
                case ESDState.UnlockTunnelCommands:
                    {
                        if (replyCounter == 1)
                        {//waiting on ACK                          
                            if (responseString != "ZZ13 A")
                            {
                                Result.Error = DevicePackageError.EsdEsdFailed;
                                Update(ActivityEventState.Failed);
                            }
                            replyCounter = 2;
                            break;
                        }
                        else //(replyCounter == 2) waiting on answer
                        {
                            // Needs an exact match; "ZZ13 C D ES" fails with custom code 3, and
                            // any other string leaves the counter at 2 and keeps waiting.
                            if (responseString == "ZZ13 C D ZZ00 A")
                            {
                                NextInternalState = ESDState.GetESDAlgo;
                                replyCounter = 1;
                                // Asks for the current algorithm mode; the GetESDAlgo case closes
                                // the automatic chain.
                                myInterface.Send("ZZ13 2 EsdAlgo");
                            }
                            else
                            {
                                if (responseString == "ZZ13 C D ES")
                                {
                                    Result.Error = DevicePackageError.EsdDataError;
                                    Result.CustomError = 3;
                                    Update(ActivityEventState.Failed);
                                }
                            }
                        }
                        break;
                    }
                case ESDState.RestartESDKit:
                    {
                        // This acknowledgement branch has no break of its own and falls through to
                        // the final break, with the same effect as in the other cases.
                        if (replyCounter == 1)
                        {//waiting on ACK                          
                            if (responseString != "ZZ13 A")
                            {
                                Result.Error = DevicePackageError.EsdEsdFailed;
                                Update(ActivityEventState.Failed);
                            }
                            replyCounter = 2;
                        }
                        else
                        {//waiting on answer
                            // Replies starting with "ZZ13 C D I4 A" or "ZZ13 C D I3 A" both move
                            // on to UnlockXPCommands with "ZZ13 0"; a reply starting with "ZZ13 C
                            // S", or any other, leaves the state as it is to wait for a further
                            // string.
                            if (responseString.StartsWith("ZZ13 C D I4 A"))
                            {
                                NextInternalState = ESDState.UnlockXPCommands;
                                myInterface.Send("ZZ13 0");
                                break;
                            }
                            else if (responseString.StartsWith("ZZ13 C D I3 A"))
                            {
                                NextInternalState = ESDState.UnlockXPCommands;
                                myInterface.Send("ZZ13 0");
                                break;
                            }
                            else if (responseString.StartsWith("ZZ13 C S"))
                            {
                                break;
                            }
                        }
                        break;
                    }
                case ESDState.GetESDAlgo:
                    {
                        if (replyCounter == 1)
                        {//waiting on ACK                          
                            if (responseString != "ZZ13 A")
                            {
                                Result.Error = DevicePackageError.EsdEsdFailed;
                                Update(ActivityEventState.Failed);
                            }
                            replyCounter = 2;
                            break;
                        }
                        else //(replyCounter == 2) waiting on answer
                        {
                            if (responseString.StartsWith("ZZ13 C D EsdAlgo A"))
                            {
                                // The sixth part is stored as received, quotes included, unlike
                                // the version and identifier.
                                ESDResult.ESDAlgoMode = splitResponseString[5];
                                // Succeeded ends the automatic chain; further steps come from
                                // Execute calls with SetESDAlgo, RestartESDKit or CloseESDTunnel.
                                Update(ActivityEventState.Succeeded);
                            }
                            else
                            {
                                Result.Error = DevicePackageError.EsdDataError;
                                Result.CustomError = 3;
                                Update(ActivityEventState.Failed);
                            }
                        }
                        break;
                    }
                case ESDState.SetESDAlgo:
                    {                        
                        if (replyCounter == 1)
                        {
                            if (responseString != "ZZ13 A")
                            {
                                Result.Error = DevicePackageError.EsdEsdFailed;
                                Update(ActivityEventState.Failed);
                            }
                            replyCounter = 2;
                            break;
                        }
                        else //(replyCounter == 2) waiting on answer
                        {
                            if (responseString == "ZZ13 C D EsdAlgo A")
                            {
                                Update(ActivityEventState.Finished);
                            }
                            else if (responseString == "ZZ13 C D EsdAlgo L")
                            {
                                Result.Error = DevicePackageError.EsdDataError;
                                Result.CustomError = 5;
                                Update(ActivityEventState.Failed);
                            }
                            else if (responseString == "ZZ13 C D EsdAlgo I")
                            {
                                Result.Error = DevicePackageError.EsdDataError;
                                Result.CustomError = 3;
                                Update(ActivityEventState.Failed);
                            }
                            else if (responseString == "ZZ13 C D ES")
                            {
                                Result.Error = DevicePackageError.EsdDataError;
                                Result.CustomError = 3;
                                Update(ActivityEventState.Failed);
                            }
                        }
                        break;
                    }
                case ESDState.UnlockXPCommands:
                    {
                        if (responseString == "ES")
                        {
                            Result.Error = DevicePackageError.EsdEsdFailed;
                            Update(ActivityEventState.Failed);
                        }
                        else if (responseString == "ZZ13 A")
                        {
                            // The flag was set from args[1] of the RestartESDKit call.
                            if (ESDResult.IsCancelled == true)
                            {
                                // i.e. the user clicked "Cancel": then we answered false to for the restart
                                NextInternalState = ESDState.Done;
                                Update(ActivityEventState.IsCancelled);
                                break;
                            }
                            NextInternalState = ESDState.RestartBalance;
                            // Sent only when not cancelled; the RestartBalance case waits for
                            // "XP0000 A".
                            myInterface.Send("XP0000 4712");
                            break;
                        }
                        break;
                    }
                case ESDState.RestartBalance:
                    {
                        if (responseString == "ES")
                        {
                            Result.Error = DevicePackageError.EsdEsdFailed;
                            Update(ActivityEventState.Failed);
                        }
                        else if (responseString == "XP0000 A")
                        {
                            // After "XP0400" the counter is reset and polling starts; the state
                            // stays RestartBalance until the first tick sets WaitingToConnect.
                            myInterface.Send("XP0400");
                            timeoutCounter = 0;
                            StartWaitTimer();
                        }
                        break;
                    }
                case ESDState.WaitingToConnect:
                    {
                        // Only a reply whose first part is "S" ends the poll; it stops the timer
                        // and reports IsCancelled.
                        if (splitResponseString[0] == "S")
                        {
                            waitTimer.Stop();
                            Update(ActivityEventState.IsCancelled);
                            break;
                        }
                        break;
                    }           
            }
        }


        private void StartWaitTimer()
        {
            // AutoReset keeps Elapsed firing every 2000 ms until Stop is called.
            waitTimer.AutoReset = true;
            waitTimer.Interval = 2000.0; // 2 seconds
            // Removing the handler before adding it keeps a single subscription if this runs more
            // than once.
            waitTimer.Elapsed -= WaitTimer_Elapsed;
            waitTimer.Elapsed += WaitTimer_Elapsed;
            waitTimer.Start();
        }


        void WaitTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // only wait for 30 attempts
            timeoutCounter++;
            // Ticks 1 to 30 each send "SI", at 2, 4, … 60 seconds after the start; tick 31, about
            // 62 seconds in, stops the timer and fails with TimeOut.
            if (timeoutCounter <= 30)
            {
                // send a request and wait for the balance to respond
                NextInternalState = ESDState.WaitingToConnect;
                myInterface.Send("SI");
            }
            else
            {
                // 30 attempts have passed, give up
                waitTimer.Stop();
                Result.Error = DevicePackageError.TimeOut;
                Update(ActivityEventState.Failed);
            }
        }
        #endregion
    }
}
