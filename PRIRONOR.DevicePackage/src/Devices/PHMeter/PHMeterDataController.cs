/*
 * Maps pH-meter data ids to device commands and turns the replies into stored values. Every id not
 * handled here falls back to the Lotus controller. Reads go out as PendingCommand objects, and
 * some of them carry an info-type parameter. Replies come back through GetData_ProcessResponse,
 * which writes into the PHMeterData block created in the constructor. Multi-reply inquiries build
 * lists across calls: each reply adds one entry to the list already held in the block, and the
 * method reports IntermediateData until the device stops signalling further replies.
 */
using System;
using System.Collections.Generic;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices.Lotus;
using PRIRONOR.DevicePackage.TypeDefinition;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.DevicePackage.Devices.PHMeter
{
    public class PHMeterDataController : LotusDataController
    {
        public PHMeterDataController()
            : base()
        {
            DeviceDataBlock = new PHMeterData();
        }

        /// <summary>
        /// The parameter picks what InquireDeviceInfo reports: 1 for the option type, 4 for option
        /// serial numbers and 3 for software versions. Ids without a case here go to the base
        /// controller.
        /// </summary>
        public override PendingCommand GetCommandToReadData(DataID id)
        {
            CommandID command = CommandID.None;
            CommandArgs cmdArgs = null;

            switch (id)
            {
                case DataID.SNRTerminal: command = CommandID.InquireSerialNumber; break;
                case DataID.TypeOption:
                    command = CommandID.InquireDeviceInfo;
                    cmdArgs = new CommandArgs();
                    cmdArgs.Parameters.Add(1);
                    break;
                case DataID.SNROption:
                    command = CommandID.InquireDeviceInfo;
                    cmdArgs = new CommandArgs();
                    cmdArgs.Parameters.Add(4);
                    break;
                // Both software-version ids send the same inquiry with parameter 3.
                // GetData_ProcessResponse sorts the replies into terminal and option versions
                // under SoftwareVersionTerminal.
                case DataID.SoftwareVersionTerminal:
                case DataID.SoftwareVersionOption:
                    command = CommandID.InquireDeviceInfo;
                    cmdArgs = new CommandArgs();
                    cmdArgs.Parameters.Add(3);
                    break;
                case DataID.ProductionDate:
                    command = CommandID.GetProductionDate;
                    break;
                default: return base.GetCommandToReadData(id);
            }

            if (command != CommandID.None)
                return new PendingCommand(command, cmdArgs);
            throw new System.NotImplementedException("No command to read data.");
        }

        // This function returns the command to write data
        public override PendingCommand GetCommandToWriteData(DataID id, params object[] args)
        {
            CommandID command = CommandID.None;
            CommandArgs cmdArgs = null;

            // CurrentDataItem is recorded before the switch, so it also holds this id when the
            // base controller builds the command.
            CurrentDataItem = id;
            switch (id)
            {
                case DataID.SNRTerminal:
                    command = CommandID.SetBridgeSerialNumber;
                    // args[0] must be the serial number as a string. A missing or non-string
                    // argument throws before any command is built.
                    cmdArgs = new CommandArgs((string)args[0]);
                    break;
                default:
                    return base.GetCommandToWriteData(id, args);
            }

            if (command != CommandID.None)
                return new PendingCommand(command, cmdArgs);
            throw new System.NotImplementedException("No command to write the data.");
        }

        // This function processes the response from the device.
        public override ResponseType GetData_ProcessResponse(DataID id, CommandResult result, ref DataResult dataResult)
        {
            // A production-date reply that did not succeed is returned unprocessed before any
            // parsing, so it never reaches Int32.Parse. Other ids are processed whatever the
            // status.
            if ((id == DataID.ProductionDate) && (result.Status != ResponseStatus.Success))
                return (ResponseType.NotProcessed);
 
            int GetInfoType = 0;
            CurrentDataItem = id;

            switch (id)
            {
                case DataID.SNRTerminal:
                    // The serial number is stored from item 2 unchanged.
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
                    return ResponseType.FinalData;

                case DataID.TypeOption:
                    // Item 3 gives the info type of this reply and item 4 its value. Type 1 stores
                    // nothing, type 2 starts a new list and higher types append. Example: replies
                    // typed 1, 2 and 3 leave a two-entry list holding the values of the second and
                    // third replies.
                    GetInfoType = Int32.Parse(result.Items[3].Item);
                    if (GetInfoType > 1)
                    {
                        List<string> typeList = (List<string>)DeviceDataBlock.GetData(DataID.TypeOption).Data;
                        // A null list starts fresh. A type-2 reply clears an existing list, so a
                        // repeated inquiry does not keep entries from an earlier one.
                        if (typeList == null) typeList = new List<string>();
                        else if (GetInfoType == 2) typeList.Clear();

                        typeList.Add(result.Items[4].Item.Trim('\"'));

                        dataResult.DataItem = DeviceDataBlock.SetData(DataID.TypeOption, typeList);
                        // Any status other than Success, including MoreResponsesPending, marks the
                        // item Invalid. Only the final successful reply leaves it Present.
                        if (result.Status == ResponseStatus.Success)
                        {
                            dataResult.DataItem.Status = DataItemState.Present;
                        }
                        else
                        {
                            dataResult.DataItem.Status = DataItemState.Invalid;
                        }
                    }
                    // IntermediateData asks the caller to pass the next reply. Any other status
                    // ends the read with FinalData.
                    if (result.Status == ResponseStatus.MoreResponsesPending)
                        return ResponseType.IntermediateData;
                    return (ResponseType.FinalData);

                case DataID.SNROption:
                    // Same pattern as TypeOption, collecting option serial numbers in the
                    // SNROption list.
                    GetInfoType = Int32.Parse(result.Items[3].Item);
                    if (GetInfoType > 1)
                    {
                        List<string> SNRList = (List<string>)DeviceDataBlock.GetData(DataID.SNROption).Data;
                        if (SNRList == null) SNRList = new List<string>();
                        else if (GetInfoType == 2) SNRList.Clear();

                        SNRList.Add(result.Items[4].Item.Trim('\"'));

                        dataResult.DataItem = DeviceDataBlock.SetData(DataID.SNROption, SNRList);
                        if (result.Status == ResponseStatus.Success)
                        {
                            dataResult.DataItem.Status = DataItemState.Present;
                        }
                        else 
                        {
                            dataResult.DataItem.Status = DataItemState.Invalid;
                        }
                    }
                    if (result.Status == ResponseStatus.MoreResponsesPending)
                        return ResponseType.IntermediateData;
                    return (ResponseType.FinalData);
 
                case DataID.SoftwareVersionTerminal:
                    // Replies with type above 1 are option versions and go into the
                    // SoftwareVersionOption list. A reply of type 1 or lower stores item 4 as the
                    // terminal version, with its quotes kept.
                    GetInfoType = Int32.Parse(result.Items[3].Item);
                    if (GetInfoType > 1)
                    {
                        List<string> SWList = (List<string>)DeviceDataBlock.GetData(DataID.SoftwareVersionOption).Data;
                        if (SWList == null) SWList = new List<string>();
                        else if (GetInfoType == 2) SWList.Clear();

                        SWList.Add(result.Items[4].Item.Trim('\"'));

                        dataResult.DataItem = DeviceDataBlock.SetData(DataID.SoftwareVersionOption, SWList);
                        if (result.Status == ResponseStatus.Success)
                        {
                            dataResult.DataItem.Status = DataItemState.Present;
                        }
                        else 
                        {
                            dataResult.DataItem.Status = DataItemState.Invalid;
                        }
                    }
                    else 
                    {
                        dataResult.DataItem = DeviceDataBlock.SetData(DataID.SoftwareVersionTerminal, result.Items[4].Item);
                    }
                    if (result.Status == ResponseStatus.MoreResponsesPending)
                        return ResponseType.IntermediateData;
                    return (ResponseType.FinalData);

                case DataID.TechVersion:
                    // IsPHMeter later tests this stored value for the "TF." prefix.
                    dataResult.DataItem = DeviceDataBlock.SetData(DataID.TechVersion, result.Items[2].Item);
                    return (ResponseType.FinalData);

                case DataID.ProductionDate:
                    // Items 2, 3 and 4 are parsed as integers in that order. A non-numeric item
                    // throws FormatException.
                    ProductionDate pdate = new ProductionDate(Int32.Parse(result.Items[2].Item),
                                                              Int32.Parse(result.Items[3].Item),
                                                              Int32.Parse(result.Items[4].Item));
                    pdate.IsValid = true;   // YYYY-MM-DD format is business validated.
                    dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, pdate);
                    return ResponseType.FinalData;

                default:
                    return (base.GetData_ProcessResponse(id, result, ref dataResult));
            }
        }
    }
}
