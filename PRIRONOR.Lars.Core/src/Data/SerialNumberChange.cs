/*
 * Reads, switches and writes the terminal, balance and bridge serial numbers on a
 * StringDataChangeActivity base class. The first Execute fills a SerialNumberChangeActivityResult
 * from the device data block, chooses the active number, points DataID at it and reports Complete.
 * Later calls with Create move the active target through ChangeActiveSNR. Calls with Update check
 * the platform, cassette and number, then send the number through DataWriter to the DataID of the
 * active mode. Writer outcomes return through OnDataWriterUpdatedEventHandler; on Eisberg2, a
 * timer started after the write caches the number and reports Timeout, and End deletes that timer.
 */
using System;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices.Taurus;
using Devices = PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// The first Execute collects the terminal, balance and bridge serial numbers and picks the
    /// active one. Later calls switch the active target or write a new number.
    /// </summary>
    public class SerialNumberChangeActivity : StringDataChangeActivity
    {        
        /// <summary>
        /// Created on the first Execute and shared with ChangeActiveSNR and the write path. Both of
        /// those must run after that first Execute, because the field is null until then.
        /// </summary>
        SerialNumberChangeActivityResult snrResult;
        /// <summary>
        /// Holds the number from the last Update call, after any Eisberg2 prefix rewrite. The
        /// timeout handler caches this value.
        /// </summary>
        string serialNumber = string.Empty;

        /// <summary>
        /// Set only on Eisberg2, after DataWriter.Execute returns true. End deletes it and clears
        /// the reference.
        /// </summary>
        Timeout timeout;


        public SerialNumberChangeActivity() : base()
        {            
        }

        public override void End()
        {         
            // Stays null when no Eisberg2 write has started a timer.
            if (timeout != null)
            {                
                timeout.DeleteTimeout();
                timeout = null;
            }
            base.End();
        }

        /// <summary>
        /// On Eisberg2 no write confirmation is awaited. When the timer fires, the cache is updated
        /// and Timeout is reported.
        /// </summary>
        private void Timeout_Timeout(object sender, TimeoutEventArgs e)
        {
            // The timer is stopped before anything else happens. The cache is written under
            // SERIAL_NUMBER whatever the active mode, so a bridge or terminal write is cached as
            // the balance number.
            timeout.StopTimeOut();

            DataItem dataItem = DeviceContext.SetDataToDataBlock(DataID.SERIAL_NUMBER, serialNumber);
            Result.Data = dataItem;
            // Subscribers receive Timeout with the cached DataItem as Result.Data, not the result
            // object.
            Update(ActivityEventState.Timeout);
        }

        public override bool Execute(params object[] args)
        {
            bool executeOK = true;
           
            if (!Result.Initialized)
            {
                if(DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();   
                }
              
                snrResult = new SerialNumberChangeActivityResult();
                Result.Data = snrResult;

                // Bits follow SNRMode: Balance 1, Bridge 2 and Terminal 4. For example, a balance
                // plus a bridge gives 3.
                snrResult.SNRModeFlag = 0;

                // A number counts as present only when the item exists and its status is not
                // NoData. Otherwise its flag stays clear and its string stays null.
                DataItem dataItem = DeviceContext.GetDataFromDataBlock(DataID.INR_SERIAL_NUMBER);
                
                if ((dataItem != null) && (dataItem.Status != DataItemState.NoData))
                {
                    snrResult.SNRModeFlag |= (int)SerialNumberChangeActivityResult.SNRMode.Terminal;
                    snrResult.TerminalSNR = (string)dataItem.Data;
                }

                dataItem = DeviceContext.GetDataFromDataBlock(DataID.SERIAL_NUMBER);
                if ((dataItem != null)&&(dataItem.Status != DataItemState.NoData))
                {
                    snrResult.SNRModeFlag |= (int)SerialNumberChangeActivityResult.SNRMode.Balance;                    
                    snrResult.BalanceSNR = (string)dataItem.Data;
                }

                dataItem = DeviceContext.GetDataFromDataBlock(DataID.BRIDGE_SERIAL_NUMBER);
                if ((dataItem != null) && (dataItem.Status != DataItemState.NoData))
                {
                    snrResult.SNRModeFlag |= (int)SerialNumberChangeActivityResult.SNRMode.Bridge;
                    snrResult.BridgeSNR = (string)dataItem.Data;
                }

                // Default priority is bridge, then terminal, then balance. With none present,
                // DataID keeps whatever the base had.
                if((snrResult.SNRModeFlag & (int)SerialNumberChangeActivityResult.SNRMode.Bridge) > 0)
                {
                    snrResult.ActiveSNRMode = SerialNumberChangeActivityResult.SNRMode.Bridge;
                    snrResult.ActiveSNR = snrResult.BridgeSNR;
                    DataID = DataID.BRIDGE_SERIAL_NUMBER;
                }
                else if((snrResult.SNRModeFlag & (int)SerialNumberChangeActivityResult.SNRMode.Terminal) > 0)
                {
                    snrResult.ActiveSNRMode = SerialNumberChangeActivityResult.SNRMode.Terminal;
                    snrResult.ActiveSNR = snrResult.TerminalSNR;
                    DataID = DataID.INR_SERIAL_NUMBER;
                }
                else if ((snrResult.SNRModeFlag & (int)SerialNumberChangeActivityResult.SNRMode.Balance) > 0)
                {
                    snrResult.ActiveSNRMode = SerialNumberChangeActivityResult.SNRMode.Balance;
                    snrResult.ActiveSNR = snrResult.BalanceSNR;
                    DataID = DataID.SERIAL_NUMBER;
                }


                // base.Execute runs with DataID already pointing at the chosen target and with the
                // caller's args unchanged.
                executeOK = base.Execute(args);

                // Complete is raised here whatever the base returned, and executeOK still carries
                // that result.
                Result.Data = snrResult;
                Result.State = ActivityEventState.Complete;
                Update();
            }
            else
            {
                // Create and Update are tested separately. Create only moves the target and raises
                // Partial, and args[1] must then be an int.
                if((DevicePackageFunction)args[0] == DevicePackageFunction.Create)
                {
                    ChangeActiveSNR((int)args[1]);
                }

                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Update)
                {
                    // Eisberg2 writes are allowed only when an Eisberg or newLars cassette is
                    // active.
                    if (DeviceContext.BasePlatform == Devices.Platforms.Eisberg2)
                    {
                        // The data block is cast to TaurusData without a check, so on Eisberg2 it
                        // must be one.
                        TaurusData data = (TaurusData)DeviceContext.GetDataBlock();
                        if ((data.ActiveCassette != CassetteType.Eisberg) && (data.ActiveCassette != CassetteType.newLars))
                        {
                            Result.Error = DevicePackageError.TAURUS_CASSETTE_PRESENT;
                            Update(ActivityEventState.Error);
                            return false;
                        }
                    }

                    // args[1] must be a string. The prompt below compares against string.Empty, so
                    // a null number is not prompted for.
                    serialNumber = (string)args[1];
                    // Off Eisberg2, an empty number needs confirmation. A subscriber must set
                    // Result.UserData to true during the UserRequest update, or the write is
                    // cancelled.
                    if ((DeviceContext.Platform != Devices.Platforms.Eisberg2) && (serialNumber == string.Empty))
                    {
                        Result.UserData = false;
                        Update(ActivityEventState.UserRequest);
                        // The cast throws if a subscriber stores a non-bool in UserData.
                        if ((bool)Result.UserData == false)
                        {
                            return false;
                        }
                    }

                    // The target is reselected here because ChangeActiveSNR may have moved it
                    // after the first call.
                    switch (snrResult.ActiveSNRMode)
                    {
                        case SerialNumberChangeActivityResult.SNRMode.Balance:
                            DataID = DataID.SERIAL_NUMBER;
                            break;
                        case SerialNumberChangeActivityResult.SNRMode.Bridge:
                            DataID = DataID.BRIDGE_SERIAL_NUMBER;
                            break;
                        case SerialNumberChangeActivityResult.SNRMode.Terminal:
                            DataID = DataID.INR_SERIAL_NUMBER;
                            break;
                    }

                    // This test and the empty-number test use DeviceContext.Platform, while the
                    // cassette test above uses BasePlatform.
                    if (DeviceContext.Platform == Devices.Platforms.Eisberg2)
                    {
                        // args[2] is optional. When present it must be a bool, and true applies
                        // the prefix rewrite.
                        if (args.Length > 2)
                        {
                            // Replaces the first four characters with "A". For example, "ABCD123"
                            // becomes "A123". Substring throws on numbers shorter than four
                            // characters.
                            if ((bool)args[2])
                            {
                                string tempStr = "A";
                                tempStr += serialNumber.Substring(4);
                                serialNumber = tempStr;
                            }
                        }

                        // Validation runs on the number after any rewrite, so the rewritten form
                        // is what must pass.
                        DevicePackageError retVal = Devices.DeviceDataBlock.CheckSNRINRTaurusEisberg(serialNumber);
                        switch (retVal)
                        {
                            case DevicePackageError.OK:
                                { }
                                break;
                            case DevicePackageError.TAURUS_SNR_INTERNAL_ONLY:
                                {
                                    // A number valid only internally is accepted just when an INR
                                    // device is present.
                                    if (((TaurusData)DeviceContext.GetDataBlock()).INRAvailable)
                                    {
                                        retVal = DevicePackageError.OK;
                                    }
                                    else
                                    {
                                        Result.Error = DevicePackageError.TAURUS_INR_NOT_FOUND;
                                        Update(ActivityEventState.Error);
                                        return false;
                                    }
                                }
                                break;
                            // Every other code from the check is reported as
                            // TAURUS_INVALID_REG_EXP, not the specific value.
                            default:
                                {
                                    Result.Error = DevicePackageError.TAURUS_INVALID_REG_EXP;
                                    Update(ActivityEventState.Error);
                                    return false;
                                }
                        }
                    }

                    // When DataWriter.Execute returns false, no timer starts. The method still
                    // returns executeOK, which is true on this path.
                    if (DataWriter.Execute(DataID, serialNumber))
                    {
                        if (DeviceContext.Platform == Devices.Platforms.Eisberg2)
                        {
                            // Replaces any earlier timer without deleting it. Only the last one is
                            // cleaned up in End.
                            timeout = Timeout.CreateTimeout(1000);
                            timeout.TimeoutHandler += new TimeoutEventHandler(Timeout_Timeout);
                            timeout.StartTimeout();
                        }
                    }
                }
            }

            return executeOK;
        }

        /// <summary>
        /// Index 0, 1 or 2 maps to 2^index: Balance, Bridge or Terminal. Other values are ignored
        /// without any update.
        /// </summary>
        public void ChangeActiveSNR(int index)
        {
            if(index >= 0 && index <= 2)
            {
                // For example, index 2 gives Math.Pow(2, 2) = 4.0, cast to 4, which is Terminal.
                // ActiveSNR keeps the earlier number. Switching to a mode whose number was not
                // found is allowed, and CurrentSetting then returns null.
                snrResult.ActiveSNRMode = (SerialNumberChangeActivityResult.SNRMode)(int)Math.Pow(2, index);
                Result.State = ActivityEventState.Partial;

                Result.Data = snrResult;
                Update();
            }
        }

        protected override void OnDataWriterUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // A payload that is not a DataResult leaves Result.Data as it was before the write.
            DataResult dataResult = e.Result.Data as DataResult;
            if (dataResult != null)
            {
                Result.Data = dataResult.DataItem;
            }

            switch (e.Result.State)
            {
                case ActivityEventState.Done:
                    {
                        // Done is reported as Successful. Unlike the Eisberg2 timer path, nothing
                        // is written to the data block cache here.
                        Result.State = ActivityEventState.Successful;
                        break;
                    }
                case ActivityEventState.Error:
                    {
                        Result.State = ActivityEventState.Error;
                        Result.Error = e.Result.Error;
                        break;
                    }
                // Any other writer state, such as Timeout or Partial, becomes Error with UNKOWN.
                default:
                    {
                        Result.State = ActivityEventState.Error;
                        Result.Error = DevicePackageError.UNKOWN;
                        break;
                    }
            }

            Update();
        }
    }

    /// <summary>
    /// Plain holder: CurrentSetting, Status and Data are auto-properties, and the DataItem
    /// constructor fills only Data.
    /// </summary>
    public class StringChangeActivityResult
    {                
        public virtual string CurrentSetting
        {
            get; 
            set;
        }

        public ResponseStatus Status
        {
            get;
            set;
        }

        public DataItem Data
        {
            get;
            set;
        }

        public StringChangeActivityResult()
        { }

        public StringChangeActivityResult(DataItem dataItem)
        {
            this.Data = dataItem;
        }
    }

    /// <summary>
    /// Holds all three numbers even when only one is active. SNRModeFlag records which were found,
    /// and ActiveSNRMode records which one is targeted.
    /// </summary>
    public class SerialNumberChangeActivityResult : StringChangeActivityResult
    {
        /// <summary>
        /// Returns null when the active number cannot be decoded or no mode is set.
        /// </summary>
        public DecodedSerialNumber DecodedSerialNumber
        {
            get
            {
                try
                {
                    // Any exception thrown while constructing DecodedSerialNumber is swallowed. A
                    // new instance is built on every get.
                    switch (ActiveSNRMode)
                    {
                        case SNRMode.Balance:
                            return new DecodedSerialNumber(BalanceSNR);
                        case SNRMode.Bridge:
                            return new DecodedSerialNumber(BridgeSNR);
                        case SNRMode.Terminal:
                            return new DecodedSerialNumber(TerminalSNR);
                    }
                }
                catch 
                {
                    //in this case we do not have to do anything
                }               
                return null;
            }
        }

        public string BalanceSNR
        {
            get;
            set;
        }

        public string BridgeSNR
        {
            get;
            set;
        }

        public string TerminalSNR
        {
            get;
            set;
        }

        /// <summary>
        /// Bitwise OR of the SNRMode values found on the first Execute: 0 means none were found and
        /// 7 means all three.
        /// </summary>
        public int SNRModeFlag
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to 0, which matches no member. Until a mode is chosen, CurrentSetting returns
        /// string.Empty and DecodedSerialNumber returns null.
        /// </summary>
        public SNRMode ActiveSNRMode
        {
            get;
            set;
        }

        /// <summary>
        /// Set only on the first Execute, and ChangeActiveSNR does not update it. CurrentSetting is
        /// the value that follows the active mode.
        /// </summary>
        public string ActiveSNR
        {
            get;
            set;
        }

        /// <summary>
        /// Each value is a single bit, so they combine in SNRModeFlag and equal 2^index in
        /// ChangeActiveSNR.
        /// </summary>
        public enum SNRMode
        {
            Balance = 0x01,
            Bridge = 0x02,
            Terminal = 0x04		
        }

        /// <summary>
        /// Only readable here. Reports the number for the active mode, or an empty string when no
        /// mode is set.
        /// </summary>
        public override string CurrentSetting
        {
            get
            {
                switch(ActiveSNRMode)
                {
                    case SNRMode.Balance:
                        return BalanceSNR;
                    case SNRMode.Bridge:
                        return BridgeSNR;
                    case SNRMode.Terminal:
                        return TerminalSNR;
                    default:
                        return string.Empty;
                }
            }
        }
    }        
}
