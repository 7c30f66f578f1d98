/*
 * Translates data-item requests into device commands and parses the device's reply lines back into
 * the shared DeviceDataBlock. A read starts in GetCommandToReadData, and each reply line then goes
 * through GetData_ProcessResponse, which stores the value and tells the caller whether more lines
 * belong to the same request. Adjust-block reads take two stages: AdjustBlocks first collects
 * block numbers, then AdjustBlocksStates queries them one at a time by advancing
 * specialBlockNumber and asking for the last command to be resent. Writes build a single command
 * from one argument. LoadTDNR sends a type-definition file to the device line by line, with each
 * received reply triggering the next line until the file ends and listeners are told the load is
 * done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.Tigris
{
    public partial class TigrisDataController : DeviceDataController
    {
        #region DeviceDataController implementation

        /// <summary>
        /// Maps a data item to the command that reads it. Ids with no case here leave commandID at
        /// None and make the method throw. Most commands carry no arguments, so commandArgs stays
        /// null for them.
        /// </summary>
        public override PendingCommand GetCommandToReadData(DataID id)
        {
            var commandID = CommandID.None;
            CommandArgs commandArgs = null;

            switch (id)
            {
                case DataID.Class:
                    commandID = CommandID.GetQualityCode;
                    break;
                case DataID.Block43:
                    commandID = CommandID.GetInfoFromSignalProcessingBlock;
                    // Block43 always queries signal-processing block 43, unlike the adjust-block
                    // cases, which take the block number from the stored list.
                    commandArgs = new CommandArgs(43);
                    break;
                case DataID.TechVersion:
                    commandID = CommandID.GetTypeDataClusterDesignation;
                    break;
                case DataID.Type:
                    commandID = CommandID.GetDeviceType;
                    break;
                case DataID.TDNR:
                    commandID = CommandID.GetTDNR;
                    break;
                case DataID.SNRBalance:
                    commandID = CommandID.GetBridgeSerialNumber;
                    break;
                case DataID.SNRBridge:
                    commandID = CommandID.GetBridgeSerialNumber;
                    break;
                case DataID.SoftwareVersionBalance:
                    commandID = CommandID.InquireDeviceSWVersionAndTDNR;
                    break;
                case DataID.ServiceCounter:
                    commandID = CommandID.GetServiceCounter;
                    break;
                case DataID.ExternalCalibrationWeight:
                    commandID = CommandID.GetAdjustmentLoads;
                    break;
                case DataID.BatteryExpirationDate:
                    commandID = CommandID.GetNextBatteryChangeDate;
                    break;
                // Both system-number items share one command; the reply handler decides from the
                // reply itself which item each line belongs to.
                case DataID.SystemNumberTerminal:
                case DataID.SystemNumberBalance:
                    commandID = CommandID.GetSystemNumbers;
                    break;
                case DataID.ServiceDate:
                    commandID = CommandID.GetServiceDate;
                    break;
                // Both adjust-block items query the block at position specialBlockNumber in the
                // stored AdjustBlocks list, so that item must already hold a List<int> long enough
                // for the index, or the cast or the indexer throws. A resend after a reply
                // re-enters here with the advanced index: with the list [12, 30] and index 1,
                // block 30 is requested.
                case DataID.AdjustBlocks:
                case DataID.AdjustBlocksStates:
                    var adjustBlocks = DeviceDataBlock.GetData(DataID.AdjustBlocks);
                    var blockNumber = ((List<int>)adjustBlocks.Data)[specialBlockNumber];
                    commandArgs = new CommandArgs(blockNumber);
                    commandID = CommandID.GetInfoFromSignalProcessingBlock;
                    break;
                case DataID.ServiceMode:
                    commandID = CommandID.GetServiceApplicationStatus;
                    break;
                case DataID.InternalWeightStatus:
                    commandID = CommandID.GetStatusOfInternalLoads;
                    break;
                case DataID.CellID:
                    // Only the first CellID read on this instance, while the counter is still
                    // zero, sends the load-cell identification command. The counter is then 1, so
                    // later CellID reads send the compact identification command instead.
                    if (getCellIdCounter == 0)
                    {
                        commandID = CommandID.GetLoadCellIdentification;
                        getCellIdCounter++;
                    }
                    else
                    {
                        commandID = CommandID.GetCompactDeviceIdentificationNumber;
                    }
                    break;
                case DataID.NumberOfBuiltInWeights:
                    commandID = CommandID.GetNumberOfBuiltinWeights;
                    break;
                case DataID.NumberOfBuiltInWeightsXP2300:
                    commandID = CommandID.GetNumberOfBuiltinWeightsXP2300;
                    break;
                case DataID.InquireWeighingMode:
                    commandID = CommandID.InquireWeighingMode;
                    break;
                case DataID.InquireEnvironmentSettings:
                    commandID = CommandID.InquireEnvironmentSetting;
                    break;
                case DataID.GetDefinitionUnit:
                    commandID = CommandID.InquireDeviceData;
                    break;
                case DataID.InquirePowerUpTime:
                    commandID = CommandID.InquirePowerUpTime;
                    break;
                case DataID.ProductionDate:
                    commandID = CommandID.GetProductionDate;
                    break;
            }
            if (commandID != CommandID.None)
            {
                return new PendingCommand(commandID, commandArgs);
            }
            // Reached for ids with no case above; the exception carries no message.
            throw new Exception();
        }

        /// <summary>
        /// Parses one reply line for the item being read, stores the result in DeviceDataBlock and
        /// puts the stored item into dataResult. Returns FinalData when the item is complete,
        /// IntermediateData when more lines of the same reply are expected, and NotProcessed when
        /// the line was skipped or the device reported a failure. Values are taken by position from
        /// result.Items, starting at index 2.
        /// </summary>
        public override ResponseType GetData_ProcessResponse(DataID id, CommandResult result, ref DataResult dataResult)
        {
            // This check runs before CurrentDataItem is assigned, so such lines change neither the
            // current item nor any stored status.
            if (result.RawData.StartsWith("XP0000") || result.RawData.StartsWith("XM0000")) // no interim values
            {
                return ResponseType.NotProcessed;
            }
            CurrentDataItem = id;
            // Statuses other than MoreResponsesPending and Success mark the item NotAvailable. The
            // one exception is a SyntaxError while reading AdjustBlocksStates, which falls through
            // so that branch can move on to the next block.
            if (result.Status != ResponseStatus.MoreResponsesPending && result.Status != ResponseStatus.Success)
            {
                if (result.Status != ResponseStatus.SyntaxError || id != DataID.AdjustBlocksStates)
                {
                    DeviceDataBlock.SetStatus(CurrentDataItem, DataItemState.NotAvailable);
                    return ResponseType.NotProcessed;
                }
            }
            // Shared by the AdjustBlocks and AdjustBlocksStates cases, both of which build or
            // reuse the list stored under their item.
            List<int> adjustBlocks;
            switch (id)
            {
                case DataID.Class:
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
                    break;
                // Every TechVersion reply rebuilds the interest and current block lists on
                // TigrisData after storing the value.
                case DataID.TechVersion:
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
                    ((TigrisData)DeviceDataBlock).InitCurrentInterestBlockList();
                    ((TigrisData)DeviceDataBlock).InitCurrentBlockList();
                    break;
                case DataID.Type:
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
                    // A type reply rebuilds those lists only when AdjustBlocksInterest is missing
                    // or not Present, so a list already marked Present is kept.
                    var interestBlocks = DeviceDataBlock.GetData(DataID.AdjustBlocksInterest);
                    if (interestBlocks == null || interestBlocks.Status != DataItemState.Present)
                    {
                        ((TigrisData)DeviceDataBlock).InitCurrentInterestBlockList();
                        ((TigrisData)DeviceDataBlock).InitCurrentBlockList();
                    }
                    break;

                case DataID.TDNR:
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
                    break;
                case DataID.SNRBalance:
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
                    break;
                case DataID.SNRBridge:
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
                    break;
                case DataID.SoftwareVersion:
                case DataID.SoftwareVersionBalance:
                    // Only the first space-separated token is kept; for example, "1.23 4.56"
                    // stores "1.23".
                    var versions = result.Items[2].Item.Split(new[] { ' ' });
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, versions[0]);
                    break;
                case DataID.ServiceCounter:
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
                    break;
                case DataID.ExternalCalibrationWeight:
                    // The three values at indexes 2 to 4 are parsed with Utilities.NumberFormat; a
                    // non-numeric field throws FormatException out of this method.
                    var cal = new VariCal(
                        double.Parse(result.Items[2].Item, Utilities.NumberFormat),
                        double.Parse(result.Items[3].Item, Utilities.NumberFormat),
                        double.Parse(result.Items[4].Item, Utilities.NumberFormat));
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, cal);
                    break;
                case DataID.SystemNumberTerminal:
                case DataID.SystemNumberBalance:
                    // Index 2 carries the subsystem number. "2" stores the value at index 3 under
                    // SystemNumberBalance, and any other value stores it under
                    // SystemNumberTerminal, matching the 1 and 2 that the write side sends. With
                    // MoreResponsesPending the method returns IntermediateData, so further lines
                    // of the reply still come here.
                    if (result.Items[2].Item == "2")
                        CurrentDataItem = DataID.SystemNumberBalance;
                    else
                        CurrentDataItem = DataID.SystemNumberTerminal;
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[3].Item);
                    if (result.Status == ResponseStatus.MoreResponsesPending)
                        return ResponseType.IntermediateData;
                    break;
                case DataID.ServiceDate:
                case DataID.BatteryExpirationDate:
                    try
                    {
                        // DateTime takes year, month, day, so the fields are day at index 2, month
                        // at index 3 and year at index 4.
                        var date = new DateTime(Convert.ToInt16(result.Items[4].Item), Convert.ToInt16(result.Items[3].Item), Convert.ToInt16(result.Items[2].Item));
                        dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, date);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // An impossible date such as 31 02 2020 makes DateTime throw; the raw
                        // numbers are then kept as a SimpleDate wrapped in a DataItem marked
                        // Invalid. Non-numeric fields throw FormatException, which is not caught
                        // here.
                        var date = new SimpleDate(int.Parse(result.Items[2].Item), int.Parse(result.Items[3].Item), int.Parse(result.Items[4].Item));
                        var item = new DataItem(CurrentDataItem, date, DataItemState.Invalid);
                        dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, item);
                    }
                    break;
                case DataID.AdjustBlocks:
                    {
                        // Each reply line carries one block number, which is appended to the list
                        // stored under AdjustBlocks; the list is created on the first line. The
                        // stored item must be non-null because its Data is read. maxSpecialBlocks
                        // counts the lines received.
                        var number = int.Parse(result.Items[2].Item);
                        dataResult.DataItem = DeviceDataBlock.GetData(CurrentDataItem);
                        if (dataResult.DataItem.Data == null)
                            adjustBlocks = new List<int>();
                        else
                            adjustBlocks = (List<int>)dataResult.DataItem.Data;
                        adjustBlocks.Add(number);
                        dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, adjustBlocks);
                        maxSpecialBlocks++;
                        // Any status other than Success means more lines follow, so the partial
                        // list is reported as intermediate data.
                        if (result.Status != ResponseStatus.Success)
                            return ResponseType.IntermediateData;
                    }
                    break;
                case DataID.AdjustBlocksStates:
                    // A syntax error for the current block stores nothing. If blocks remain, the
                    // index moves on and the last command is resent, and GetCommandToReadData
                    // rebuilds it with the next block number.
                    if (result.Status == ResponseStatus.SyntaxError)
                    {
                        dataResult.DataItem = DeviceDataBlock.GetData(CurrentDataItem);
                        if (specialBlockNumber < maxSpecialBlocks - 1)
                        {
                            specialBlockNumber++;
                            dataResult.ResendLastCommand = true;
                        }
                    }
                    else
                    {
                        // Only replies whose index-2 field starts with '0' are used; any other
                        // reply ends the walk with FinalData and stores no state.
                        if (result.Items[2].Item[0] != '0')
                        {
                            break;
                        }
                        // The block number echoed at index 4 must match the block requested at
                        // specialBlockNumber, and AdjustBlocks must be Present; otherwise the
                        // reply is ignored and the walk ends. maxSpecialBlocks is taken from the
                        // list length here, not from the count built while collecting.
                        var currentSpecialBlock = int.Parse(result.Items[4].Item);
                        var adjustBlocksItem = DeviceDataBlock.GetData(DataID.AdjustBlocks);
                        if (adjustBlocksItem.Status != DataItemState.Present)
                            break;
                        maxSpecialBlocks = ((List<int>)adjustBlocksItem.Data).Count;
                        if (currentSpecialBlock != ((List<int>)adjustBlocksItem.Data)[specialBlockNumber])
                        {
                            break;
                        }
                        dataResult.DataItem = DeviceDataBlock.GetData(CurrentDataItem);
                        // The states list is created on the first accepted reply with one
                        // placeholder per block, so blocks not yet answered hold the placeholder
                        // rather than 0 or 1.
                        if (dataResult.DataItem.Data == null)
                        {
                            adjustBlocks = new List<int>(maxSpecialBlocks);
                            for (int i = 0; i < maxSpecialBlocks; i++)
                            {
                                adjustBlocks.Add(0x45); // 'E'
                            }
                        }
                        else
                        {
                            adjustBlocks = (List<int>)dataResult.DataItem.Data;
                        }
                        // Only a leading '1' counts as on; any other first character stores 0.
                        if (result.Items[3].Item[0] == '1') // means ON
                            adjustBlocks[specialBlockNumber] = 1;
                        else // 0 means OFF
                            adjustBlocks[specialBlockNumber] = 0;
                        dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, adjustBlocks);
                        // Worked trace with AdjustBlocks [12, 30] and index 0: a reply for block
                        // 12 with '1' gives [1, placeholder], moves the index to 1 and resends.
                        // The reply for block 30 with '0' then gives [1, 0], and because index 1
                        // equals maxSpecialBlocks - 1, no resend is made and FinalData is
                        // returned.
                        if (specialBlockNumber < maxSpecialBlocks - 1)
                        {
                            specialBlockNumber++;
                            dataResult.ResendLastCommand = true;
                        }
                    }
                    break;
                case DataID.ServiceMode:
                    // True only when the field is exactly "1".
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, (result.Items[2].Item == "1"));
                    break;
                case DataID.InternalWeightStatus:
                    // This reads index 3 rather than 2; any value other than exactly "0" counts as
                    // true.
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, (result.Items[3].Item != "0"));
                    break;
                case DataID.NumberOfBuiltInWeights:
                    // Int32.Parse throws when the field is not an integer.
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, Int32.Parse(result.Items[2].Item));
                    break;
                case DataID.NumberOfBuiltInWeightsXP2300:
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, Int32.Parse(result.Items[2].Item));
                    break;
                case DataID.CellID:
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
                    break;
                case DataID.InquireWeighingMode:
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
                    break;
                case DataID.InquireEnvironmentSettings:
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
                    break;
                case DataID.GetDefinitionUnit:
                    // The index-2 field is stripped of surrounding double quotes, and its last
                    // space-separated word is kept as the unit.
                    var unitString = result.Items[2].Item;
                    unitString = unitString.Trim(new[] { '\"' });
                    var units = unitString.Split(new[] { ' ' });
                    unitString = units[units.Length - 1];
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, unitString);
                    // The maximum weight is rebuilt from the raw line: its last two
                    // space-separated tokens are joined, with quotes trimmed from the final one,
                    // and then parsed. For example, a line ending in 220.0 g" gives "220.0 g". The
                    // result is stored under MaxWeight but is not returned in dataResult.
                    var rawData = result.RawData;
                    var rawDataArray = rawData.Split(new[] { ' ' });
                    var rawMaxWeight = rawDataArray[rawDataArray.Length - 2] + " " + rawDataArray[rawDataArray.Length - 1].Trim(new[] { '\"' });
                    var maxWeight = Weight.Parse(rawMaxWeight);
                    DeviceDataBlock.SetData(DataID.MaxWeight, maxWeight);
                    break;
                case DataID.InquirePowerUpTime:
                    // Four integers at indexes 2 to 5, in that order, form the OperatingTime; a
                    // non-numeric field throws.
                    dataResult.DataItem = DeviceDataBlock.SetData(
                        CurrentDataItem,
                        new OperatingTime(int.Parse(result.Items[2].Item), int.Parse(result.Items[3].Item), int.Parse(result.Items[4].Item), int.Parse(result.Items[5].Item)));
                    break;
                case DataID.ProductionDate:
                    // The fields at indexes 2, 3 and 4 are passed in order, and IsValid is set
                    // without checking the values.
                    var productionDate = new ProductionDate(int.Parse(result.Items[2].Item), int.Parse(result.Items[3].Item), int.Parse(result.Items[4].Item));
                    productionDate.IsValid = true;
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, productionDate);
                    break;
                // These items are accepted and return FinalData without storing anything or
                // changing dataResult.
                case DataID.ModExtCalibrationWeight:
                case DataID.Block43:
                case DataID.BootNumber:
                case DataID.StartUpVersion:
                case DataID.MonitorVersion:
                case DataID.AdjustBlocksInterest:
                    break;
                default:
                    // Any other item id reaching the parser throws an exception without a message.
                    throw new Exception();
            }
            return ResponseType.FinalData;
        }

        /// <summary>
        /// Builds the command that writes one item, taking the new value from args[0]. That
        /// argument must have the type each case casts to (bool, string or DateTime), and an empty
        /// args array throws IndexOutOfRangeException. CurrentDataItem is set first, even for ids
        /// that then throw.
        /// </summary>
        public override PendingCommand GetCommandToWriteData(DataID id, params object[] args)
        {
            var commandID = CommandID.None;
            CommandArgs commandArgs = null;

            CurrentDataItem = id;

            switch (id)
            {
                case DataID.ServiceMenuLockStatus:
                    commandID = CommandID.SetServiceMenuLock;
                    // The lock state is sent as 1 for true and 0 for false.
                    commandArgs = new CommandArgs((bool)args[0] ? 1 : 0);
                    break;
                case DataID.Type:
                case DataID.TypeBalance:
                case DataID.TypeBridge:
                    commandID = CommandID.SetDeviceType;
                    commandArgs = new CommandArgs((string)args[0]);
                    break;
                case DataID.TypeTerminal:
                    commandID = CommandID.SetTerminalTypeDesignation;
                    commandArgs = new CommandArgs((string)args[0]);
                    break;
                case DataID.TDNR:
                case DataID.TDNRBalance:
                case DataID.TDNRBridge:
                    commandID = CommandID.SetTDNR;
                    commandArgs = new CommandArgs((string)args[0]);
                    break;
                case DataID.TDNRTerminal:
                    commandID = CommandID.SetTerminalTDNR;
                    commandArgs = new CommandArgs((string)args[0]);
                    break;
                case DataID.SNRBalance:
                    commandID = CommandID.SetBridgeSerialNumber;
                    commandArgs = new CommandArgs((string)args[0]);
                    break;
                case DataID.SNRBridge:
                    commandID = CommandID.SetBridgeSerialNumber;
                    commandArgs = new CommandArgs((string)args[0]);
                    break;
                case DataID.ServiceCounter:
                    commandID = CommandID.SetServiceCounter;
                    commandArgs = new CommandArgs(args[0]);
                    break;
                case DataID.BatteryExpirationDate:
                    commandID = CommandID.SetNextBatteryChangeDate;
                    commandArgs = new CommandArgs((DateTime)args[0]);
                    break;
                case DataID.LastServiceDate:
                    commandID = CommandID.SetLastServiceDate;
                    commandArgs = new CommandArgs((DateTime)args[0]);
                    break;
                case DataID.NextServiceDate:
                    commandID = CommandID.SetNextServiceDate;
                    commandArgs = new CommandArgs((DateTime)args[0]);
                    break;
                case DataID.ServiceTechnician:
                    commandID = CommandID.SetServiceTechnicianName;
                    commandArgs = new CommandArgs(args[0]);
                    break;
                case DataID.SystemNumberTerminal:
                case DataID.SystemNumberBalance:
                    commandID = CommandID.SetSystemNumbers;
                    commandArgs = new CommandArgs();
                    // Subsystem index sent to the device counts from SystemNumberTerminal as 1, so
                    // SystemNumberBalance sends 2; this depends on the two items being adjacent.
                    commandArgs.Parameters.Add((int)CurrentDataItem - (int)DataID.SystemNumberTerminal + 1);
                    commandArgs.Parameters.Add(args[0]);
                    break;
                case DataID.ServiceDate:
                    commandID = CommandID.SetServiceDate;
                    commandArgs = new CommandArgs((DateTime)args[0]);
                    break;
                // These items are recognized but have no write command, so commandID stays None
                // and the method throws below, the same as for ids with no case at all.
                case DataID.SoftwareVersionOS:
                case DataID.ExternalCalibrationWeight:
                case DataID.ModExtCalibrationWeight:
                case DataID.Class:
                case DataID.Block43:
                case DataID.TechVersion:
                case DataID.TerminalType:
                case DataID.BootNumber:
                case DataID.StartUpVersion:
                case DataID.MonitorVersion:
                case DataID.AdjustBlocks:
                case DataID.AdjustBlocksStates:
                case DataID.AdjustBlocksInterest:
                case DataID.LinWeight1:
                case DataID.LinWeight2:
                case DataID.LinWeight3:
                case DataID.LinWeight4:
                case DataID.LinWeight5:
                case DataID.Lin5Flag:
                case DataID.TypeOption:
                case DataID.Subsystem0:
                case DataID.Subsystem1:
                case DataID.Subsystem2:
                case DataID.Subsystem3:
                case DataID.Subsystem4:
                case DataID.Subsystem5:
                case DataID.INR:
                case DataID.SNR:
                case DataID.SNRTerminal:
                case DataID.SoftwareVersion:
                case DataID.SoftwareVersionBalance:
                case DataID.SoftwareVersionBridge:
                case DataID.SoftwareVersionTerminal:
                case DataID.SoftwareVersionOption:
                case DataID.CellID:
                case DataID.RevisionCellProductTolerance:
                case DataID.RevisionBridgeProductTolerance:
                case DataID.RevisionAssortmentTolerance:
                case DataID.InclinoState:
                    break;
            }
            if (commandID != CommandID.None)
            {
                return new PendingCommand(commandID, commandArgs);
            }
            throw new Exception("DeviceDataID(" + CurrentDataItem + " not supported.");
        }

        #endregion

        #region ActivityFactory implementation

        /// <summary>
        /// Each call returns a new GetDataActivity for the id; no state of this controller is used.
        /// </summary>
        public override PRIRONOR.DevicePackage.Task.GetDataActivity CreateDataGetter(DataID dataID)
        {
            return new PRIRONOR.DevicePackage.Task.GetDataActivity(dataID);
        }

        /// <summary>
        /// Starts sending the type definition held by TigrisData and returns true at once. Progress
        /// and completion arrive later through updatedEventHandler, raised from
        /// StringReceivedHandler.
        /// </summary>
        public override bool LoadTDNR(PRIRONOR.DevicePackage.TypeDefinition.TD typeDef, EventHandler<PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs> updatedEventHandler)
        {
            ((TigrisData)DeviceDataBlock).UnknownCommands = 0;
            // The base stream is rewound before any read, so each load starts at the first line
            // even if an earlier load read the stream to its end, and the new reader has nothing
            // buffered yet.
            TypeDefStream = new StreamReader(((TigrisData)DeviceDataBlock).TypeDef.Stream);
            TypeDefStream.BaseStream.Position = 0;
            // A null handler is allowed; the transfer then runs without notifications.
            if (updatedEventHandler != null)
            {
                TdnrUpdatedEventHandler += updatedEventHandler;
            }

            var stringToSend = TypeDefStream.ReadLine();
            // The reply handler is attached before the first line goes out, so it receives the
            // reply to that line.
            DeviceManager.Instance.CurrentDevice.Interface.StringReceived += StringReceivedHandler;
            DeviceManager.Instance.CurrentDevice.Interface.Send(stringToSend);
            return true;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Handles each reply during a type-definition load. Every received string sends the next
        /// line of the file, so the device gets one line per reply, and the reply to the last line
        /// ends the transfer.
        /// </summary>
        private void StringReceivedHandler(object sender, StringReceivedEventArgs e)
        {
            var commandResult = new CommandResult(e.ReceivedString);
            var activityResult = new ActivityResult();
            // Replies with Unknown status that are exactly "ES" or end with " I" are counted in
            // UnknownCommands; the transfer continues either way.
            if (commandResult.Status == ResponseStatus.Unknown)
            {
                if (commandResult.RawData == "ES" || commandResult.RawData.EndsWith(" I"))
                {
                    ((TigrisData)DeviceDataBlock).UnknownCommands++;
                }
            }
            // Done is reported after the reply to the last line arrives. Listeners are invoked,
            // then every listener is removed so a later LoadTDNR starts with only its own, and
            // this handler is detached from the interface.
            if (TypeDefStream.EndOfStream)
            {
                activityResult.State = ActivityEventState.Done;
                if (TdnrUpdatedEventHandler != null)
                {
                    TdnrUpdatedEventHandler(this, new UpdatedEventArgs(activityResult));
                    // Checked again because a listener may have unsubscribed itself during the
                    // call above.
                    if (TdnrUpdatedEventHandler != null)
                    {
                        // GetInvocationList returns an array, so removing handlers inside the loop
                        // does not disturb the iteration.
                        foreach (var handler in TdnrUpdatedEventHandler.GetInvocationList())
                        {
                            TdnrUpdatedEventHandler -= handler as EventHandler<UpdatedEventArgs>;
                        }
                    }
                }
                DeviceManager.Instance.CurrentDevice.Interface.StringReceived -= StringReceivedHandler;
                return;
            }

            // While lines remain, the next one is sent and listeners are told the load is still
            // Busy.
            var stringToSend = TypeDefStream.ReadLine();
            DeviceManager.Instance.CurrentDevice.Interface.Send(stringToSend);
            activityResult.State = ActivityEventState.Busy;
            if (TdnrUpdatedEventHandler != null)
            {
                TdnrUpdatedEventHandler(this, new UpdatedEventArgs(activityResult));
            }
        }

        #endregion
    }
}
