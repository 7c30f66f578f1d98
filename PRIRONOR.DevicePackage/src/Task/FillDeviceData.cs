/*
 * Fetches a list of device data items one at a time and reports each result upward through Update
 * as Busy, then reports Done when the queue is empty. Execute is the single entry point. Its first
 * call builds the timeouts. On Tigris and Lotus base platforms it first primes the link with "SI"
 * commands and waits on afterPrimeTimeout before filling the queue; other platforms fill the queue
 * at once and let the idle loop start. After that, Function_Next pops the next ID, skips or
 * substitutes some IDs, and starts a getter whose Updated event reaches
 * GetDataUpdatedEventHandler, which redoes, advances, waits or finishes. DoWork, polled on
 * Application.Idle, turns elapsed timers into the next step, while a separate string-driven state
 * machine runs the InquireESD exchange that gates completion on most Lotus devices.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Taurus;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.DevicePackage.Task
{
    /// <summary>
    /// Callers drive this activity through Execute and must call End to detach the Idle, interface
    /// and timeout handlers it attaches; until End runs, the Application.Idle subscription keeps
    /// calling DoWork.
    /// </summary>
    public class FillDeviceData : Activity
    {
        #region Constructors
        /// <summary>
        /// A prime of -1 means no priming is in progress, so StringReceivedHandler ignores strings
        /// until Execute sets it to 0. The interface is read once here, so End unsubscribes from
        /// the same object Execute subscribed to.
        /// </summary>
        public FillDeviceData()
        {
            prime = -1;
            myInterface = DeviceManager.Instance.Interface;
        }

        #endregion
        //{{ Private methods
		#region Private Methods
        /// <summary>
        /// Initializes the dataIDQueue.
        /// </summary>
        private void Initialize()
        {
            // Rebuilds the queue from scratch in DeviceInformation order, discarding any IDs that
            // Function_SetValues or an earlier pass left behind; OnTimeoutAfterPrime calls this
            // just before the first Function_Next.
            dataIDQueue = new Queue<DataID>();
            foreach (DataID id in DeviceContext.DeviceInformation)
            {
                dataIDQueue.Enqueue(id);
            }
        }

        #endregion

        //{{ Protected methods
		#region Protected Methods

		public override void End()
		{
            Application.Idle -= ApplicationIdleEventHandler;
            // Resetting prime before the unsubscription means a string arriving in between is not
            // counted as a priming reply.
            prime = -1;
            myInterface.StringReceived -= StringReceivedHandler;
            // Both interface handlers are removed without checks; with an ordinary event, removing
            // a handler that is not attached has no effect, so this holds whether priming or the
            // ESD exchange was still running.
            myInterface.StringReceived -= ESD_StringReceived;

            // Ending the child getter first stops it from raising further Updated events into
            // GetDataUpdatedEventHandler.
            if (getData != null)
            {
                getData.End();
                getData = null;
            }

            if (dataIDQueue != null)
            {
                dataIDQueue.Clear();
                dataIDQueue = null;
            }
            moveNext = false;
            // Each timeout is null-checked because the two setup paths in Execute create different
            // sets: afterPrimeTimeout and nextDataDelayTimeout exist only on the Tigris/Lotus
            // path, and End may run before Execute has created any of them.
            if (timeToGetAnotherData != null)
            {
                timeToGetAnotherData.TimeoutHandler -= TimeoutHandler;
                timeToGetAnotherData.DeleteTimeout();
                timeToGetAnotherData = null;
            }
            if (responseTimeout != null)
            {
                responseTimeout.TimeoutHandler -= OnResponseTimeout;
                responseTimeout.DeleteTimeout();
                responseTimeout = null;
            }
            if (afterPrimeTimeout != null)
            {
                afterPrimeTimeout.TimeoutHandler -= OnTimeoutAfterPrime;
                afterPrimeTimeout.DeleteTimeout();
                afterPrimeTimeout = null;
            }
            if (toESDTimeout != null)
            {
                toESDTimeout.TimeoutHandler -= OnESDResponseTimeout;
                toESDTimeout.DeleteTimeout();
                toESDTimeout = null;
            }
            if (nextDataDelayTimeout != null)
            {
                nextDataDelayTimeout.TimeoutHandler -= OnNextDataDelayTimeout;
                nextDataDelayTimeout.DeleteTimeout();
                nextDataDelayTimeout = null;
            }

            // The base teardown runs last, after the child getter and every timer have been
            // released.
            base.End();
		}

        /// <summary>
        /// Expiry of timeToGetAnotherData is acted on by DoWork polling HasElapsed, not through
        /// this event.
        /// </summary>
        private void TimeoutHandler(object sender, TimeoutEventArgs e)
        {
        }

        /// <summary>
        /// Expiry of responseTimeout is likewise handled in DoWork, which marks the item absent on
        /// Vulkan and then starts the next-data delay.
        /// </summary>
        private void OnResponseTimeout(object sender, TimeoutEventArgs e)
        {
        }

        /// <summary>
        /// Called on every Application.Idle. responseTimeout is checked first: if it has elapsed,
        /// the current item got no answer, so that timer is stopped and timeToGetAnotherData
        /// started. On later idle passes, that timer's expiry issues Function_Next and rearms
        /// responseTimeout when Execute returns true. Only a HasElapsed value of exactly 1 counts
        /// as elapsed.
        /// </summary>
        private void DoWork()
        {
            if (responseTimeout != null && responseTimeout.HasElapsed() == 1)
            {
                responseTimeout.StopTimeOut();

                // Only Vulkan records the unanswered item, storing it as Absent with null data
                // before moving on.
                if (DeviceContext.BasePlatform == Platforms.Vulkan)
                {
                    var dataItem = new DataItem(dataID, null, DataItemState.Absent);
                    DeviceContext.SetDataToDataBlock(dataID, dataItem);
                }

                // The queue does not advance here; the 300 ms (Tigris/Lotus) or 1500 ms delay
                // starts, and the else branch advances on a later idle pass once it elapses.
                timeToGetAnotherData.StartTimeout();

                return;
            }
            else if (timeToGetAnotherData != null)
            {
                if (timeToGetAnotherData.HasElapsed() != 1)
                    return;

                timeToGetAnotherData.StopTimeOut();

                if (Execute(DevicePackageFunction.Function_Next))
                {
                    // Rearming here also covers Vulkan and Gobi, whose Function_Next path starts
                    // the getter without arming responseTimeout.
                    if (responseTimeout != null)
                        responseTimeout.StartTimeout();
                }
            }
        }

        private void ApplicationIdleEventHandler(object sender, EventArgs e)
        {
            DoWork();
        }

        /// <summary>
        /// Handles each getter's Updated event. Each outcome path either advances with
        /// Function_Next, resends with Function_Redo, waits on a timer, or reports Done.
        /// </summary>
        protected virtual void GetDataUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Both timers are stopped first so DoWork cannot time out or advance the queue while
            // this answer is processed.
            responseTimeout.StopTimeOut();
            timeToGetAnotherData.StopTimeOut();
            
            ActivityEventState state = e.Result.State;                                               
            // Apart from the Taurus 'E L' case, which returns before advancing, an error skips the
            // item by calling Function_Next. The balance-SNR case first publishes a placeholder
            // value.
            if (state == ActivityEventState.Error)
            {
                if (DeviceContext.BasePlatform == Platforms.Taurus)
                {
                    if (e.Result.Error == DevicePackageError.Err_SICS_EL)
                    {
                        // Ignore 'E L' as this card is not inserted
                        return;
                    }
                    else if (e.Result.Error == DevicePackageError.Err_SICS_ES && ((GetDataActivity)sender).DataID == DataID.SNRBalance)
                    {
                        // Ignore 'E S' if SNR inside the balance was requested. 
                        // This item may not be present in all Taurus balances
                        DataResult dr = new DataResult();
                        // The fixed string "A000000" is stored as the balance SNR and reported as
                        // Busy progress before the queue advances.
                        dr.DataItem = DeviceContext.SetDataToDataBlock(DataID.SNRBalance, "A000000");
                        Result.Data = dr;
                        this.Update(ActivityEventState.Busy);
                    }
                }
                
                Execute(DevicePackageFunction.Function_Next);
                return;
            }

            // A non-error result is cast to DataResult and forwarded as this activity's own result
            // data.
            DataResult dataResult = (DataResult)e.Result.Data;
            Result.Data = e.Result.Data;

            // The fallback takes the first serial-number ID whose status is Present. If none is
            // Present, di ends as the last one read (SNRTerminal), and its data is still used if
            // it is non-null.
            if (dataID == DataID.ProductionDate && dataResult.DataItem == null) // In case we are updating a device not from SICS and we can't read production date from the screen 
            {
                DataItem di = new DataItem();
                DataID[] snrIDs = { DataID.SNR, DataID.SNRBalance, DataID.SNRBridge, DataID.INR, DataID.SNRTerminal };

                foreach (DataID id in snrIDs)
                {
                    di = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(id);
                    if (di.Status == DataItemState.Present)
                    {
                        break;
                    }
                }

                if (di != null && di.Data != null)
                {
                    // The production date is built from the serial string's text; the parsing
                    // happens inside ProductionDate.
                    ProductionDate productionDate = new ProductionDate(di.Data.ToString());

                    dataResult.DataItem = DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(dataID, productionDate);
                    Result.Data = dataResult;
                }
            }

            // On DaVinci, an empty AdjustBlocks result is filled by copying the data already
            // stored under AdjustBlocksInterest.
            if (dataID == DataID.AdjustBlocks && DeviceManager.Instance.GetDevicePlatform() == Platforms.DaVinci && dataResult.DataItem == null)  // Again in case we are updating from a off-line device
            {
                DataItem newDataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.AdjustBlocksInterest);
                dataResult.DataItem = DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(dataID, newDataItem.Data); 

                Result.Data = dataResult;
            }

            // Progress is reported before the Redo and advance decisions below, so listeners see
            // the item, possibly substituted above, even when the command is then resent.
            Update(ActivityEventState.Busy);


            if (DeviceContext.BasePlatform == Platforms.Tigris && dataID == DataID.CellID &&    // We get a 'ED' after asking for 'EC p3 Q4' so here's a work-around
                dataResult.DataItem == null)
            {
                // Forcing a resend means each null CellID answer on Tigris triggers another
                // Function_Redo for the same ID.
                dataResult.ResendLastCommand = true;
            }

            if (dataResult.ResendLastCommand)
            {
                // Redo rebuilds the getter for the unchanged dataID and returns without touching
                // the queue.
                Execute(DevicePackageFunction.Function_Redo);
                return;
            }

            if (DeviceContext.BasePlatform == Platforms.Taurus)
            {
                // Sticker status is settled when the software version arrives. If a sticker is
                // available, a Present entry is kept, while NotAvailable or Absent entries get the
                // text "not available" with status Absent. If no sticker is available, the same
                // text is stored with status NotAvailable.
                if (dataResult.DataItem != null && dataResult.DataItem.ID == DataID.SoftwareVersion)
                {
                    if (((TaurusData)DeviceContext.GetDataBlock()).StickerAvailable)
                    {
                        DataItem di = DeviceContext.GetDataFromDataBlock(DataID.Sticker_TAU);
                        if (di != null)
                        {
                            switch (di.Status)
                            {
                                case DataItemState.Present:
                                    break;
                                case DataItemState.NotAvailable:
                                case DataItemState.Absent:
                                    DeviceContext.SetDataToDataBlock(DataID.Sticker_TAU, "not available");
                                    DeviceContext.GetDataBlock().SetStatus(DataID.Sticker_TAU, DataItemState.Absent);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        DeviceContext.SetDataToDataBlock(DataID.Sticker_TAU, "not available");
                        DeviceContext.GetDataBlock().SetStatus(DataID.Sticker_TAU, DataItemState.NotAvailable);
                    }
                }
            }



            // For Modulo devices, a type string starting with "WMH" switches the device type to
            // ModuloWMH; the data is cast to string, so a type item is expected to carry text.
            if (dataID == DataID.TypeScale || dataID == DataID.TypeBalance || dataID == DataID.TypeBridge)
            {
                if (DeviceContext.Platform == Platforms.Modulo)
                {
                    string moduloType = (string)dataResult.DataItem.Data;
                    if (moduloType.StartsWith("WMH"))
                    {
                        DeviceContext.SetDeviceType(Platforms.ModuloWMH);
                    }
                }
            }

            // On Lotus, a missing TechVersion is derived from the scale type name when it contains
            // "/A" or "/M". An empty lookup result leaves TechVersion as it was.
            if (dataID == DataID.TypeScale && DeviceContext.BasePlatform == Platforms.Lotus)
            {
                DataItem di = DeviceContext.GetDataFromDataBlock(DataID.TechVersion);
                if (di != null)
                {
                    if (di.Status == DataItemState.Absent)
                    {
                        string scaleTypeName = (string)dataResult.DataItem.Data;
                        if (scaleTypeName.Contains("/A") || scaleTypeName.Contains("/M"))
                        {
                            string techvers = DeviceManager.GetTechVersionByTypeName(scaleTypeName);
                            if (techvers != string.Empty)
                            {
                                DeviceContext.SetDataToDataBlock(DataID.TechVersion, techvers);
                            }
                        }
                    }
                }
            }


            // NoMoreResponseForLastCommand marks the item complete. Otherwise more lines are
            // expected, and responseTimeout is rearmed in the else branch.
            if (dataResult.NoMoreResponseForLastCommand)
            {
                if (dataIDQueue.Count > 0)
                {
                    if (dataID == DataID.Report_InitialUserTempAdjustmentHistory)
                    {
                        // After the initial user temperature adjustment history, the next item
                        // waits 1000 ms on nextDataDelayTimeout instead of starting at once.
                        nextDataDelayTimeout.StartTimeout();
                        return;
                    }
                    Execute(DevicePackageFunction.Function_Next);
                    return;
                }
                else if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Lotus && DeviceManager.Instance.CurrentDevice.Platform != Platforms.PHMeter && DeviceManager.Instance.CurrentDevice.Platform != Platforms.DaVinci)
                {
                    // On Lotus devices other than PHMeter and DaVinci, Done is reported only after
                    // the ESD exchange has finished. If it has not, the ESD step-6 reply or
                    // CancelESD sets bESDisdone, and a later Function_Next with an empty queue
                    // then reports Done.
                    if (bESDisdone)
                    {
                        Result.State = ActivityEventState.Done;
                        Result.Data = e.Result.Data;
                        Update();
                        return;
                    }
                }
                else
                {
                    Result.State = ActivityEventState.Done;
                    Result.Data = e.Result.Data;
                    Update();
                    return;
                }
            }
            else
            {
                // More response lines are still due for this command, so the response window is
                // opened again.
                responseTimeout.StartTimeout();
            }
        }

        /// <summary>
        /// Sets the dataID that the getter, the result handler and Redo all use; Queue.Dequeue
        /// throws InvalidOperationException when the queue is empty.
        /// </summary>
        private void GetNextDataID()
        {
            dataID = dataIDQueue.Dequeue();
        }

		#endregion

		//{{ Public Methods
		#region Public Methods

        public override bool Execute(params object[] args)
        {
            DevicePackageFunction function = DevicePackageFunction.Function_Next;

            // The first call only sets things up and ignores args. The first item is fetched
            // later, either by OnTimeoutAfterPrime or by DoWork once timeToGetAnotherData elapses.
            if (!Result.Initialized)
            {
                DeviceContext.Protocol.ResetFlags();

                if (DeviceContext.BasePlatform == Platforms.Tigris || DeviceContext.BasePlatform == Platforms.Lotus)
                {
                    // After priming, PHMeter waits 1000 ms and other Tigris/Lotus devices wait 200
                    // ms before the queue is built.
                    afterPrimeTimeout = Timeout.CreateTimeout(DeviceContext.Platform == Platforms.PHMeter ? 1000 : 200);
                    afterPrimeTimeout.StopTimeOut();
                    afterPrimeTimeout.TimeoutHandler += OnTimeoutAfterPrime;

                    timeToGetAnotherData = Timeout.CreateTimeout(300, "filldevicedata");
                    timeToGetAnotherData.StopTimeOut();
                    timeToGetAnotherData.TimeoutHandler += TimeoutHandler;

                    // The response window is 10000 ms on FireFox and 8000 ms on other Tigris/Lotus
                    // devices.
                    int id;
                    if (DeviceContext.Platform == Platforms.FireFox)
                        id = 10000;
                    else
                        id = 8000;
                    responseTimeout = Timeout.CreateTimeout(id, "responsetimeout"); 
                    responseTimeout.StopTimeOut();
                    responseTimeout.TimeoutHandler += OnResponseTimeout;

                    // Created with 0; each ESD step restarts it with an explicit 2000 ms.
                    toESDTimeout = Timeout.CreateTimeout(0);
                    toESDTimeout.TimeoutHandler += OnESDResponseTimeout;

                    // Used only after the temperature adjustment history report, to delay the next
                    // Function_Next by 1000 ms.
                    nextDataDelayTimeout = Timeout.CreateTimeout(1000, "nextdatadelaytimeout");
                    nextDataDelayTimeout.StopTimeOut();
                    nextDataDelayTimeout.TimeoutHandler += OnNextDataDelayTimeout;

                    Application.Idle += ApplicationIdleEventHandler;

                    // Prime the pump with SI's
                    prime = 0;
                    // Priming: Execute sends one "SI", and each received string sends another
                    // while prime counts up to 2. That makes three sends in total before
                    // afterPrimeTimeout starts.
                    myInterface.StringReceived += StringReceivedHandler;
                    myInterface.Send("SI", true, false);
                    
                }
                else
                {
                    // Other platforms need no priming: the queue is filled here, and starting the
                    // 1500 ms timer lets DoWork issue the first Function_Next.
                    dataIDQueue = new Queue<DataID>();
                    foreach (DataID id in DeviceContext.DeviceInformation)
                    {
                        dataIDQueue.Enqueue(id);
                    }

                    timeToGetAnotherData = Timeout.CreateTimeout(1500, "filldevicedata");
                    timeToGetAnotherData.StopTimeOut();
                    timeToGetAnotherData.TimeoutHandler += TimeoutHandler;

                    responseTimeout = Timeout.CreateTimeout(8000, "responsetimeout");
                    responseTimeout.StopTimeOut();
                    responseTimeout.TimeoutHandler += OnResponseTimeout;

                    toESDTimeout = Timeout.CreateTimeout(0);
                    toESDTimeout.TimeoutHandler += OnESDResponseTimeout;

                    Application.Idle += ApplicationIdleEventHandler;

                    moveNext = true;
                    timeToGetAnotherData.StartTimeout();
                }

                // Once this flag is set, later calls dispatch on args[0].
                Result.Initialized = true;

                return true;
            }

            // After setup, args[0] must be a DevicePackageFunction. Function_SetValues also needs
            // a Queue<DataID> in args[1] and replaces the queue; on Tigris/Lotus, Initialize
            // rebuilds it when priming ends, so a queue set earlier is replaced.
            function = (DevicePackageFunction)args[0];
            switch (function)
            {
                case DevicePackageFunction.Function_SetValues:
                    dataIDQueue = (Queue<DataID>)args[1];
                    break;

                case DevicePackageFunction.Function_Next:
                    {

                        if (dataIDQueue.Count > 0)
                        {

                            // Getters for Vulkan and the Gobi platforms are kept across items and
                            // called with the ID; on every other platform the previous getter is
                            // ended here and a new one built below for each item.
                            if (DeviceManager.Instance.GetDevicePlatform() != Platforms.Vulkan &&
                                DeviceManager.Instance.GetDevicePlatform() != Platforms.Gobi &&
                                DeviceManager.Instance.GetDevicePlatform() != Platforms.GobiBoost && 
                                DeviceManager.Instance.GetDevicePlatform() != Platforms.GobiF && 
                                getData != null)
                            {
                                getData.End();
                                getData = null;
                            }

                            responseTimeout.StopTimeOut();
                            timeToGetAnotherData.StopTimeOut();
                            if (DeviceContext.IsGobi())
                            {
                                // This 300 ms pause blocks the calling thread on Gobi before each
                                // item.
                                System.Threading.Thread.Sleep(300);
                            }
                            GetNextDataID();

                            // On non-Gobi devices these IDs are skipped by dequeuing once more.
                            // Only one ID is skipped, so if G_EaLayout is followed directly by
                            // G_TCalValid, the second is still fetched.
                            if (dataID == DataID.G_EaLayout || dataID == DataID.G_TCalValid)
                            {
                                if (!DeviceContext.IsGobi())
                                {
                                    // We dont need this for rat13
                                    GetNextDataID();
                                }
                            }

                            if (dataID == DataID.AdjustBlocks)
                            {
                                DataItem di = DeviceContext.GetDataFromDataBlock(DataID.AdjustBlocksInterest);
                                // Without AdjustBlocksInterest support, AdjustBlocks is replaced
                                // by a fixed report item. The AdjustBlocksStates queued after it,
                                // and a directly following InclinoState, are dropped too.
                                if (di.Status != DataItemState.Present) // Not supported then use NoAdjustmentInfoAvailable
                                {
                                    dataID = DataID.Report_NoAdjustmentInfoAvailable;
                                    if (dataIDQueue.Count > 0 && dataIDQueue.Peek() == DataID.AdjustBlocksStates)
                                        dataIDQueue.Dequeue();
                                    // remove InclinoState info case it is queued
                                    if (dataIDQueue.Count > 0 && dataIDQueue.Peek() == DataID.InclinoState)
                                        dataIDQueue.Dequeue();
                                }
                            }


                            // Report items carry a placeholder object as Present data and need no
                            // device command. After Busy progress, the timer restarts if IDs
                            // remain, or Done is reported with null data. Non-Lotus devices return
                            // here; Lotus takes the next ID and fetches it in this same call.
                            DataResult reportResult; reportResult = null;
                            if (dataID == DataID.Report_NoAdjustmentInfoAvailable ||
                                dataID == DataID.Report_CellParametersFixed ||
                                dataID == DataID.Report_CellParametersManual)
                            {
                                reportResult = new DataResult();
                                reportResult.DataItem = new DataItem(dataID, new Object(), DataItemState.Present);
                                Result.Data = reportResult;
                                Update(ActivityEventState.Busy);
                                if (dataIDQueue.Count > 0)
                                    timeToGetAnotherData.StartTimeout();
                                else
                                {
                                    Result.Data = null;
                                    Update(ActivityEventState.Done);
                                }
                                if (DeviceContext.BasePlatform != Platforms.Lotus)
                                    return true;
                                if (dataIDQueue != null)
                                    GetNextDataID();
                            }

                            // Activation counters are skipped when the terminal software version
                            // is exactly "5.20" and service mode is on.
                            if (dataID == DataID.ApplicationActivationCounters)
                            {
                                DataItem di = DeviceContext.GetDataFromDataBlock(DataID.SoftwareVersionTerminal);
                                if (di != null && (string)di.Data == "5.20" && DeviceManager.Instance.ServiceModeStatus == true)
                                {
                                    GetNextDataID();
                                }
                            }

                            // Battery expiration is skipped on Lotus when TechVersion starts with
                            // "BF.".
                            if (dataID == DataID.BatteryExpirationDate)
                            {
                                if (DeviceContext.Platform == Platforms.Lotus)
                                {
                                    DataItem di = DeviceContext.GetDataFromDataBlock(DataID.TechVersion);
                                    if (di.Data != null && di.Data.ToString().StartsWith("BF."))
                                    {
                                        GetNextDataID();
                                    }
                                }
                            }

                            if (dataID == DataID.InquireESD)
                            {
                                DataItem di = DeviceContext.GetDataFromDataBlock(DataID.TechVersion);
                                if (di.Data!=null && di.Data.ToString() == "DA.000") 
                                {
                                    // Only TechVersion "DA.000" starts the ESD exchange at step 0.
                                    // The handler is removed before it is added so that exactly
                                    // one is attached. In either branch the code falls through and
                                    // still creates and runs a getter for InquireESD.
                                    nESDStep = 0;
                                    // get esd status
                                    myInterface.StringReceived -= ESD_StringReceived;
                                    myInterface.StringReceived += ESD_StringReceived;
                                    myInterface.Send("ZZ00 4799");
                                }
                                else
                                {
                                    Result.State = ActivityEventState.Done;
                                    Update();
                                }

                            }


                            if (getData == null)
                            {
                                // The getter's Updated event is the only route by which item
                                // results reach GetDataUpdatedEventHandler.
                                getData = DeviceContext.CreateDataGetter(dataID);
                                if (DeviceContext.BasePlatform == Platforms.Tigris || DeviceContext.BasePlatform == Platforms.Lotus)
                                    getData.DoNotReportError = true;
                                getData.DoNotReportError = true;
                                getData.Updated += GetDataUpdatedEventHandler;
                            }

                            try
                            {
                                // Vulkan and Gobi getters take the ID as an argument and fall
                                // through to return true. Other platforms arm responseTimeout and
                                // return the getter's own Execute result.
                                if (DeviceManager.Instance.GetDevicePlatform() == Platforms.Vulkan ||
                                    DeviceManager.Instance.GetDevicePlatform() == Platforms.Gobi ||
                                    DeviceManager.Instance.GetDevicePlatform() == Platforms.GobiBoost ||
                                    DeviceManager.Instance.GetDevicePlatform() == Platforms.GobiF)
                                {
                                    if(getData != null)
                                        getData.Execute(dataID);
                                }
                                else
                                {
                                    if (responseTimeout != null)
                                    {
                                        responseTimeout.StartTimeout();
                                        return getData.Execute();
                                    }
                                    else
                                        return false;


                                }

                            }
                            catch (NotImplementedException)
                            {
                                // A getter that throws NotImplementedException skips its item: the
                                // timer restarts, and DoWork advances the queue when it elapses.
                                if (timeToGetAnotherData != null)
                                {
                                    timeToGetAnotherData.StartTimeout();
                                }
                            }
                        }
                        else
                        {
                            // An empty queue finishes with null data. On Lotus this waits until
                            // the ESD exchange has set bESDisdone.
                            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Lotus)
                            {
                                if (bESDisdone)
                                {
                                    Result.State = ActivityEventState.Done;
                                    Result.Data = null;
                                    Update();
                                }
                            }
                            else
                            {
                                Result.State = ActivityEventState.Done;
                                Result.Data = null;
                                Update();
                            }
                        }
                    }
                    break;

                case DevicePackageFunction.Function_Redo:
                    // Redo rebuilds the getter for the current dataID on every platform, including
                    // Vulkan and Gobi, and arms responseTimeout before running it.
                    if (getData != null)
                    {
                        getData.End();
                        getData = null;
                    }

                    getData = DeviceContext.CreateDataGetter(dataID);
                    if (DeviceContext.BasePlatform == Platforms.Tigris || DeviceContext.BasePlatform == Platforms.Lotus)
                        getData.DoNotReportError = true;
                    getData.Updated += GetDataUpdatedEventHandler;

                    responseTimeout.StartTimeout();

                    return getData.Execute();

                default:
                    break;

            }

            // Reached by Function_SetValues, the Vulkan/Gobi fetch, the empty-queue finish and
            // unknown functions.
            return true;
        }

		#endregion

        #region Private Methods

        /// <summary>
        /// Active only while prime is 0 or more. The first reply makes prime 1 and sends another
        /// "SI". The second makes it 2, sends a third "SI", detaches this handler and starts
        /// afterPrimeTimeout.
        /// </summary>
        private void StringReceivedHandler(object sender, StringReceivedEventArgs e)
        {
            if (prime > -1)
            {
                ++prime;
                myInterface.Send("SI", true);
                if (prime == 2)
                {
                    prime = -1;
                    myInterface.StringReceived -= StringReceivedHandler;
                    afterPrimeTimeout.StartTimeout();
                }
            }
        }

        /// <summary>
        /// The timer is stopped first so this runs once. The queue is then built and the first item
        /// requested.
        /// </summary>
        private void OnTimeoutAfterPrime(object sender, TimeoutEventArgs e)
        {
            afterPrimeTimeout.StopTimeOut();
            Initialize();
            Execute(DevicePackageFunction.Function_Next);
        }

        private void OnNextDataDelayTimeout(object sender, TimeoutEventArgs e)
        {
            // The handler detaches itself, so in a given run only the first use of
            // nextDataDelayTimeout calls back here.
            nextDataDelayTimeout.TimeoutHandler -= OnNextDataDelayTimeout;
            nextDataDelayTimeout.StopTimeOut();
            Execute(DevicePackageFunction.Function_Next);
        }

        /// <summary>
        /// Fires when an ESD step's 2000 ms reply window passes. It sends "ZZ13 0", detaches
        /// itself, and cancels, which reports Busy. It then reports Done, ending the activity
        /// rather than returning to the queue.
        /// </summary>
        private void OnESDResponseTimeout(object sender, TimeoutEventArgs e)
        {
            Console.WriteLine("***** OnESDResponseTimeout: state={0}", nESDStep);

            myInterface.Send("ZZ13 0");
            
            toESDTimeout.TimeoutHandler -= OnESDResponseTimeout;
            toESDTimeout.StopTimeOut();

            CancelESD(nESDStep);
                
            Update(ActivityEventState.Done);
             
        }

        private void ESD_StringReceived(object sender, StringReceivedEventArgs e)
        {
            string s = e.ReceivedString;
            string[] parts = Utilities.ParseIntoParts(e.ReceivedString);

            Console.WriteLine("ESD_StringReceived: state={0}", nESDStep);
            // nESDStep runs from 0 to 6. Steps 1 and 2 ignore unmatched lines. From step 3, each
            // command gets two replies tracked by replyCounter: first "ZZ13 A", then a "ZZ13 C D
            // ..." line carrying the value. Any other line cancels, except that steps 3 and 4
            // ignore "ZZ00 A".
            switch (nESDStep)
            {
                default:
                    break;
                case 0: // ZZ00 4799-> ZZ00 A or I 
                    if (s == "ZZ00 A")
                    {
                        nESDStep = 1;
                        myInterface.Send("ZZ13 0");
                    }
                    else
                    {
                        // A reply other than "ZZ00 A" at step 0 ends the exchange at once through
                        // CancelESD.
                        CancelESD(nESDStep);
                    }

                    break;
                case 1: // ZZ13 0 -> ZZ13 I or A  ok
                    if (s == "ZZ13 I" || s == "ZZ13 A")
                    {
                        nESDStep = 2;
                        myInterface.Send("ZZ13 1");
                    }
                    break;
                case 2: // ZZ13 1 -> ZZ13 A, ok 
                    if (s == "ZZ13 A")
                    {
                        nESDStep = 3;
                        replyCounter = 1;
                        myInterface.Send("ZZ13 2 I3");
                        // Each step from here on gets a 2000 ms window; OnESDResponseTimeout
                        // cancels the exchange if the window passes.
                        toESDTimeout.StartTimeout(2000);

                    }
                    break;
                case 3: // ZZ13 2 I3 -> ZZ13 C D I3 A value (SW version)
                    if (replyCounter == 1)
                    {
                        if (s == "ZZ13 A")
                        {
                            replyCounter = 2;
                        }
                        else
                            CancelESD(nESDStep);

                    }
                    else
                    {
                        if (s.StartsWith("ZZ13 C D I3 A"))
                        {
                            // Keeps exactly one handler attached and stops the timer. The
                            // StartTimeout below then reuses this same object.
                            toESDTimeout.TimeoutHandler -= OnESDResponseTimeout;
                            toESDTimeout.TimeoutHandler += OnESDResponseTimeout;
                            toESDTimeout.StopTimeOut();


                            // The value is the sixth token from ParseIntoParts with its double
                            // quotes removed; a line with fewer tokens would make this index
                            // throw.
                            strESDSWVersion = parts[5].Replace("\"", String.Empty);

                            nESDStep = 4;
                            replyCounter = 1;
                            myInterface.Send("ZZ13 2 I5");
                            toESDTimeout.StartTimeout(2000);
                        }
                        else if (s == "ZZ00 A")  // ignore  we may be updating a device of newer shw version
                        {
                        }
                        else
                            CancelESD(nESDStep);
                    }
                    break;
                case 4: // ZZ13 2 I5 -> ZZ13 C D I5 A value (SW ID)  ok 
                    if (replyCounter == 1)
                    {
                        if (s == "ZZ13 A")
                        {
                            replyCounter = 2;
                        }
                        else
                            CancelESD(nESDStep);

                    }
                    else
                    {
                        if (s.StartsWith("ZZ13 C D I5 A"))
                        {
                            // The software ID is stored the same way, from the sixth token with
                            // quotes removed.
                            strESDSWID = parts[5].Replace("\"", String.Empty);

                            nESDStep = 5;
                            replyCounter = 1;
                            myInterface.Send("ZZ13 2 ZZ00 4799");
                            toESDTimeout.StartTimeout(2000);
                        }
                        else if (s == "ZZ00 A")  // ignore   we may be updating a device of newer shw version
                        {
                           
                        }
                        else
                            CancelESD(nESDStep);
                    }
                    break;
                case 5: //ZZ13 2 ZZ00 4799 -> ZZ13 C D ZZ00 A  OK
                    if (replyCounter == 1)
                    {
                        if (s == "ZZ13 A")
                        {
                            replyCounter = 2;
                        }
                        else
                            CancelESD(nESDStep);

                    }
                    else
                    {
                        if (s == "ZZ13 C D ZZ00 A")
                        {
                            nESDStep = 6;
                            replyCounter = 1;
                            myInterface.Send("ZZ13 2 EsdAlgo");
                            toESDTimeout.StartTimeout(2000);
                        }
                        else
                            CancelESD(nESDStep);
                    }
                    break;
                case 6: // ZZ13 2 EsdAlgo -> ZZ13 C D EsdAlgo A value (SW ID) ok 
                    if (replyCounter == 1)
                    {
                        if (s == "ZZ13 A")
                        {
                            replyCounter = 2;
                        }
                        else
                            CancelESD(nESDStep);

                    }
                    else
                    {
                        if (s.StartsWith("ZZ13 C D EsdAlgo A"))
                        {
                            // The algorithm mode is kept as parsed, with its quotes not removed.
                            algomode = parts[5];
                            toESDTimeout.StopTimeOut();
                            // Success sets bESDisdone and detaches the handler. It then publishes
                            // the array {algomode, software ID, software version} as the
                            // InquireESD item on the DataResult already held in Result.Data.
                            bESDisdone = true;
                            myInterface.StringReceived -= ESD_StringReceived;
                            string[] values = { algomode, strESDSWID, strESDSWVersion };
                            DataItem di = new DataItem(DataID.InquireESD, values, DataItemState.Present);
                            ((DataResult)Result.Data).DataItem = di;
                            Update(ActivityEventState.Busy);

                        }
                        else if (s.StartsWith("ZZ13 C D ES"))  // ignore errors
                        {
                            ((DataResult)Result.Data).DataItem = null;
                            CancelESD(nESDStep);
                        }
                        else
                        {
                            CancelESD(nESDStep);
                        }
                        // Whatever the step-6 reply, the next-data timer restarts so DoWork
                        // returns to the queue.
                        timeToGetAnotherData.StartTimeout();
                    }
                    break;
            }

        }

        /// <summary>
        /// Sets bESDisdone even on failure so the Lotus completion checks can still report Done. It
        /// stops the reply timer, reports Busy with the current Result.Data and detaches the string
        /// handler; state is used only in the log line.
        /// </summary>
        private void CancelESD(int state)
        {
            Console.WriteLine("***** ESD CANCELLED ***** state={0}", state.ToString());

            bESDisdone = true;
            toESDTimeout.StopTimeOut();
            Update(ActivityEventState.Busy);
            myInterface.StringReceived -= ESD_StringReceived;
        }
        #endregion 


        #region Member Variables

        /// <summary>
        /// Replaced wholesale by Initialize, by the non-primed setup or by Function_SetValues; End
        /// clears and nulls it.
        /// </summary>
        private Queue<DataID>   dataIDQueue;
        /// <summary>
        /// Current child getter; it stays non-null between items only on Vulkan and the Gobi
        /// platforms.
        /// </summary>
        private GetDataActivity getData;
        /// <summary>
        /// The ID currently being fetched, shared by Function_Next, Redo and the result handler.
        /// </summary>
        private DataID          dataID;
        private bool            moveNext;
        /// <summary>
        /// -1 when idle; during priming it counts received replies from 0 up to 2.
        /// </summary>
        private int             prime;

        private ICommunicationsInterface myInterface;

        /// <summary>
        /// Current ESD exchange step, from 0 to 6.
        /// </summary>
        int nESDStep;
        /// <summary>
        /// 1 while the acknowledgement "ZZ13 A" is awaited, 2 while the value line is awaited.
        /// </summary>
        int replyCounter;

        string algomode;
        string strESDSWID;
        string strESDSWVersion;
        /// <summary>
        /// Set by a successful step 6 or by CancelESD; the Lotus completion checks wait on it.
        /// </summary>
        bool bESDisdone = false;

        private Timeout toESDTimeout;
        private Timeout timeToGetAnotherData;
        /// <summary>
        /// Armed per item; DoWork treats its expiry as an unanswered item.
        /// </summary>
        private Timeout responseTimeout;
        private Timeout afterPrimeTimeout;
        private Timeout nextDataDelayTimeout;

        #endregion Member Variables
    }
}
