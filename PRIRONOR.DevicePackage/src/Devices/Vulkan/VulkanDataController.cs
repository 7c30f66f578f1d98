/*
 * Maps data requests for a Vulkan device to device commands, turns the device's text replies into
 * values in the data block, and writes a stored EAROM image back through an EaromController.
 * GetCommandToReadData picks one command per data item. GetData_ProcessResponse then handles each
 * reply line of that command: it redirects the requested id to the item the line actually carries
 * and stores the value in DeviceDataBlock. LoadTDNR adds a client handler and starts a write of
 * VulkanData.Earom; the outcome is passed to the handlers, which are then all detached. The slave
 * field holds one EaromController, which is replaced on each load and ended by
 * CloseDataController.
 */
using System;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.TypeDefinition;

namespace PRIRONOR.DevicePackage.Devices.Vulkan
{
    /// <summary>
    /// Replies are read by their leading text rather than by the requested id, because one command
    /// such as GetStatistics answers many items, each on its own line.
    /// </summary>
    public class VulkanDataController : DeviceDataController
    {
        #region [Constants]

        /// <summary>
        /// Prefix of a GetVulkanFlags line that carries the applied-adjustment flags; this many
        /// characters are cut off before the value is stored.
        /// </summary>
        private const string AppliedAdjHeader = "Applied adj. ";

        /// <summary>
        /// Prefix of the confirm-flags line. A line starting with the applied-adjustment header
        /// cannot also start with this one, so at most one of the two headers applies.
        /// </summary>
        private const string ConfirmFlagsHeader = "D ";

        #endregion

        #region [Variables]

        /// <summary>
        /// Controller of the current EAROM write. ActivateEaromController sets it and
        /// CloseDataController clears it; the update handler ignores events once it is null.
        /// </summary>
        private EaromController slave;

        #endregion

        #region [Construction]

        /// <summary>
        /// The block is created as VulkanData so that ActivateEaromController can cast
        /// DeviceDataBlock to that type.
        /// </summary>
        public VulkanDataController()
        {
            DeviceDataBlock = new VulkanData();
        }

        #endregion

        #region [Command Handling]

        /// <summary>
        /// Returns the single command whose replies contain the requested item, and several items
        /// share one command; all six EAROM fields map to GetEarom, for example. The items listed
        /// beside default, such as TotalDoorCycles, leave cid at None and so end in a
        /// NotSupportedException, as does any unlisted id.
        /// </summary>
        public override PendingCommand GetCommandToReadData(DataID id)
        {
            CommandID cid = CommandID.None;
            // No command chosen here takes arguments, so args stays null.
            CommandArgs args = null;

            switch (id)
            {
                case DataID.Type:
                    {
                        cid = CommandID.InquireDeviceType;
                        break;
                    }
                case DataID.TDNR:
                case DataID.ServiceDate:
                case DataID.Lin5Flag:
                case DataID.SNRBalance:
                case DataID.StandardCalibrationWeight:
                case DataID.AutoZeroFlag:
                    {
                        cid = CommandID.GetEarom;
                        break;
                    }
                case DataID.SoftwareVersion:
                    {
                        cid = CommandID.GetSoftwareVersion;
                        break;
                    }
                case DataID.ApplyFlags:
                case DataID.ConfirmFlags:
                case DataID.G_TKComp:
                case DataID.G_Lin:
                case DataID.G_FieldCal:
                    {
                        cid = CommandID.GetVulkanFlags;
                        break;
                    }
                case DataID.G_TCalValid:
                case DataID.G_TCalDate:
                    {
                        cid = CommandID.GetTempCalibrationStatus;
                        break;
                    }
                case DataID.G_EaLayout:
                case DataID.G_WCal:
                case DataID.G_TCal:
                case DataID.G_PressedKeys:
                case DataID.G_EaRomWrite:
                case DataID.G_TruckMoves:
                case DataID.G_PrtLine:
                case DataID.G_Series:
                case DataID.G_SerieTimes:
                case DataID.G_CellCableFailW:
                case DataID.G_CellCableFailT:
                    {
                        cid = CommandID.GetStatistics;
                        break;
                    }
                case DataID.InquirePowerUpTime:
                    {
                        cid = CommandID.InquirePowerUpTime;
                        break;
                    }
                case DataID.ProductionDate:
                    {
                        cid = CommandID.GetProductionDate;
                        break;
                    }
                case DataID.TotalDoorCycles:
                case DataID.NumberOfBuiltInWeights:
                case DataID.NumberOfBuiltInWeightsXP2300:
                case DataID.NumberOfKeyPresses:
                case DataID.CalibrationWeightMovements:
                case DataID.OperatingTime:
                case DataID.LoadWeighed:
                case DataID.Weighings:
                case DataID.BacklightOperatingTime:
                case DataID.ServiceInterval:
                case DataID.OperatingHoursSinceLastService:
                case DataID.GetCsaActiveStatus:
                case DataID.GetCsaCorrectionFactor:
                case DataID.InternalWeightStatus:
                case DataID.ModStdCalWeight:
                case DataID.MemoryBlocks:
                case DataID.ApplicationActivationCounters:
                default:
                    {
                        break;
                    }
            }

            if (cid != CommandID.None)
            {
                return new PendingCommand(cid, args);
            }

            throw new NotSupportedException("No command for the DataID." + id.ToString() + ".");
        }

        /// <summary>
        /// Returns NotProcessed for blank or unusable lines and IntermediateData after storing a
        /// value that may be followed by more lines. It returns FinalData when the item is complete
        /// or the end marker arrives. id is a by-value parameter, so redirecting it changes what is
        /// stored but not the caller's DataID; CurrentDataItem records the item the line was mapped
        /// to.
        /// </summary>
        public override ResponseType GetData_ProcessResponse(DataID id, CommandResult result, ref DataResult dataResult)
        {
            // String comparisons.
            string headerString = string.Empty;
            bool isCalibrated = false;

            // Blank or whitespace-only replies carry no item.
            if (result.RawData.Trim().Length < 1)
            {
                return ResponseType.NotProcessed;
            }

            // A reply of exactly EF is treated as final data before any item is inspected, and
            // nothing is stored.
            if (result.RawData == "EF")
            {
                return ResponseType.FinalData;
            }

            // On statistics lines the first item is a label and the value is the second item,
            // which the G_ cases below read. The header, type and SNR label lines are skipped, and
            // a label not listed here leaves id as requested.
            if (result.ID == (int)CommandID.GetStatistics)
            {
                // This guard keeps Items[0] from being read on a reply with no items.
                if (result.Items.Count < 1)
                {
                    return ResponseType.NotProcessed;
                }

                switch (result.Items[0].Item)
                {
                    case "79:Statistics":
                    case "Type:":
                    case "SNR:":
                        {
                            return ResponseType.NotProcessed;
                        }
                    case "EaLayout:":
                        {
                            id = DataID.G_EaLayout; break;
                        }
                    case "W.Cal:":
                        {
                            id = DataID.G_WCal; break;
                        }
                    case "T.Cal:":
                        {
                            id = DataID.G_TCal; break;
                        }
                    case "PressedKeys:":
                        {
                            id = DataID.G_PressedKeys; break;
                        }
                    case "EaRomWrite:":
                        {
                            id = DataID.G_EaRomWrite; break;
                        }
                    case "TruckMoves:":
                        {
                            id = DataID.G_TruckMoves; break;
                        }
                    case "PrtLine:":
                        {
                            id = DataID.G_PrtLine; break;
                        }
                    case "Series:":
                        {
                            id = DataID.G_Series; break;
                        }
                    case "SerieTimes(h):":
                        {
                            id = DataID.G_SerieTimes; break;
                        }
                    case "Cell cable fail W":
                        {
                            id = DataID.G_CellCableFailW; break;
                        }
                    case "Cell cable fail T":
                        {
                            id = DataID.G_CellCableFailT; break;
                        }
                }
            }

            // Vulkan flags.
            if (result.ID == (int)CommandID.GetVulkanFlags)
            {
                // id is reset so that a flag line matching no prefix is rejected rather than
                // stored under the requested id. This branch reads Items[0] without a count check.
                id = DataID.None;

                if (result.Items[0].Item.StartsWith(AppliedAdjHeader))
                {
                    id = DataID.ApplyFlags;
                    // headerString is kept for the ApplyFlags/ConfirmFlags case, which strips that
                    // many characters; for example, "Applied adj. 1 0" stores "1 0".
                    headerString = AppliedAdjHeader;
                }

                if (result.Items[0].Item.StartsWith(ConfirmFlagsHeader))
                {
                    id = DataID.ConfirmFlags;
                    headerString = ConfirmFlagsHeader;
                }

                // The three on-flags take their value from RawData rather than from the items; see
                // the case below.
                if (result.Items[0].Item.StartsWith("TkCompOn:"))
                {
                    id = DataID.G_TKComp;
                }

                if (result.Items[0].Item.StartsWith("LinOn:"))
                {
                    id = DataID.G_Lin;
                }

                if (result.Items[0].Item.StartsWith("FieldCalOn:"))
                {
                    id = DataID.G_FieldCal;
                }

                if (id == DataID.None)
                {
                    return ResponseType.NotProcessed;
                }
            }

            // Temperature calibrated status.
            if (result.ID == (int)CommandID.GetTempCalibrationStatus)
            {
                // A line starting with 72 is passed over as intermediate data. "Calibrated" and
                // "Calibration missing" select G_TCalValid, and a line longer than four characters
                // that begins with four dashes selects G_TCalDate. Any other line keeps the
                // requested id.
                if (result.Items[0].Item.StartsWith("72"))
                {
                    return ResponseType.IntermediateData;
                }

                if (result.Items[0].Item == "Calibrated" || result.Items[0].Item == "Calibration missing")
                {
                    id = DataID.G_TCalValid;
                }

                if (result.Items[0].Item.Length > 4 && result.Items[0].Item.Substring(0, 4) == "----")
                {
                    id = DataID.G_TCalDate;
                }
            }

            // This is set before the status check so that a failed line marks the redirected item
            // as NotAvailable, not the requested one.
            CurrentDataItem = id;

            // Status handling.
            if (result.Status != ResponseStatus.MoreResponsesPending && result.Status != ResponseStatus.Success)
            {
                // Any status other than MoreResponsesPending or Success marks the item
                // NotAvailable and stores nothing.
                DeviceDataBlock.SetStatus(CurrentDataItem, DataItemState.NotAvailable);
                return ResponseType.NotProcessed;
            }

            // Data processing.
            if (result.Items.Count > 0)
            {
                switch (id)
                {
                    case DataID.G_TCalDate:
                        {
                            // The date line is stored as received, leading dashes included.
                            dataResult.DataItem = new DataItem(CurrentDataItem, result.Items[0].Item);
                            DeviceDataBlock.SetData(CurrentDataItem, dataResult.DataItem.Data);
                            return ResponseType.FinalData;
                        }
                    case DataID.G_TCalValid:
                        {
                            // Any line that matched no other text also reaches this case when
                            // G_TCalValid was requested; only a line starting with "Calibrated"
                            // counts as calibrated.
                            if (result.Items[0].Item.StartsWith("Calibrated"))
                            {
                                isCalibrated = true;
                            }
                            else
                            {
                                isCalibrated = false;
                            }

                            // The value is stored as "1" or "0". A missing calibration ends the
                            // request; when calibrated, the method falls through to
                            // IntermediateData so that later lines can still be handled.
                            dataResult.DataItem = new DataItem(CurrentDataItem, isCalibrated ? "1" : "0");
                            DeviceDataBlock.SetData(CurrentDataItem, dataResult.DataItem.Data);

                            if (isCalibrated == false)
                            {
                                return ResponseType.FinalData;
                            }

                            break;
                        }
                    case DataID.Type:
                        {
                            dataResult.DataItem = new DataItem(CurrentDataItem, result.Items[0].Item);
                            DeviceDataBlock.SetData(CurrentDataItem, dataResult.DataItem.Data);
                            return ResponseType.FinalData;
                        }
                    case DataID.SoftwareVersion:
                        {
                            string ver = result.Items[0].Item;
                            // A BAL prefix is dropped, so "BAL 1.23" is stored as "1.23".
                            if (ver.StartsWith("BAL"))
                            {
                                ver = ver.Substring(3).Trim();
                            }

                            dataResult.DataItem = new DataItem(CurrentDataItem, ver);
                            DeviceDataBlock.SetData(CurrentDataItem, dataResult.DataItem.Data);
                            break;
                        }

                    case DataID.G_EaLayout:
                    case DataID.G_WCal:
                    case DataID.G_TCal:
                    case DataID.G_PressedKeys:
                    case DataID.G_EaRomWrite:
                    case DataID.G_TruckMoves:
                    case DataID.G_PrtLine:
                    case DataID.G_Series:
                    case DataID.G_SerieTimes:
                    case DataID.G_CellCableFailW:
                    case DataID.G_CellCableFailT:
                        {
                            // The value is the second item of the label line, and Items[1] is read
                            // without a count check.
                            dataResult.DataItem = new DataItem(CurrentDataItem, result.Items[1].Item);
                            DeviceDataBlock.SetData(CurrentDataItem, dataResult.DataItem.Data);
                            break;
                        }
                    case DataID.G_TKComp:
                    case DataID.G_Lin:
                    case DataID.G_FieldCal:
                        {
                            // The raw line is split on spaces and the second word is kept, so
                            // "LinOn: 1" stores "1".
                            var strings = result.RawData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            dataResult.DataItem = new DataItem(CurrentDataItem, strings[1]);
                            DeviceDataBlock.SetData(CurrentDataItem, dataResult.DataItem.Data);
                            break;
                        }
                    case DataID.ApplyFlags:
                    case DataID.ConfirmFlags:
                        {
                            // Here id and CurrentDataItem hold the same value.
                            dataResult.DataItem = new DataItem(id, result.Items[0].Item.Substring(headerString.Length).Trim());
                            DeviceDataBlock.SetData(id, dataResult.DataItem.Data);
                            break;
                        }
                    case DataID.InquirePowerUpTime:
                        {
                            // Items 2 to 5 are parsed as the four integers of an OperatingTime;
                            // int.Parse throws a FormatException on non-numeric text.
                            dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem,
                            new OperatingTime(int.Parse(result.Items[2].Item), int.Parse(result.Items[3].Item),
                            int.Parse(result.Items[4].Item), int.Parse(result.Items[5].Item)));
                            break;
                        }
                    case DataID.ProductionDate:
                        {
                            // Items 2 to 4 form the date, and the result is marked valid without
                            // any range check here.
                            ProductionDate productionDate = new ProductionDate(int.Parse(result.Items[2].Item), int.Parse(result.Items[3].Item), int.Parse(result.Items[4].Item));
                            productionDate.IsValid = true;
                            dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, productionDate);
                            break;
                        }
                }

                // Each stored value returns IntermediateData, and so does any id without a case
                // here, such as TDNR. VulkanGetData ends the request from the reply status or from
                // a FinalData result.
                return ResponseType.IntermediateData;
            }

            // A successful reply with no items is not processed.
            return ResponseType.NotProcessed;
        }

        /// <summary>
        /// Each request gets its own VulkanGetData, which reads EAROM items through an
        /// EaromController and sends the other items through the commands chosen above.
        /// </summary>
        public override GetDataActivity CreateDataGetter(DataID devicedataID)
        {
            return new VulkanGetData(devicedataID);
        }

        /// <summary>
        /// Loads from eeprom the complete type defined by TDNR or key or calibration block.
        /// </summary>
        public override bool LoadTDNR(TD typeDef, EventHandler<UpdatedEventArgs> updatedEventHandler)
        {
            // The handler is added, not assigned. It is removed again once a result has been
            // delivered to it.
            if (updatedEventHandler != null)
            {
                TdnrUpdatedEventHandler += updatedEventHandler;
            }

            // The result only says whether the write could be started. The outcome reaches the
            // handlers later through the update event, or at once when no EAROM image is set.
            return ActivateEaromController();
        }

        /// <summary>
        /// Ends a pending EAROM write and drops the controller. Events that arrive after slave is
        /// null are ignored by EaromControllerUpdatedEventHandler.
        /// </summary>
        public void CloseDataController()
        {
            if (this.slave != null)
            {
                this.slave.End();
                this.slave = null;
            }
        }

        #endregion

        #region [Implementation]

        /// <summary>
        /// The write requires VulkanData.EaromSet. Any previous controller is detached and ended
        /// before a new one writes the image, so only the newest write reports back.
        /// </summary>
        private bool ActivateEaromController()
        {
            bool bSuccess = true;

            if (((VulkanData)DeviceDataBlock).EaromSet)
            {
                if (this.slave != null)
                {
                    this.slave.Updated -= new ActivityUpdatedEventHandler(this.EaromControllerUpdatedEventHandler);
                    this.slave.End();
                }
                this.slave = new EaromController();
                this.slave.Updated += new ActivityUpdatedEventHandler(this.EaromControllerUpdatedEventHandler);
                bSuccess = slave.Execute(DevicePackageFunction.Function_Write, ((VulkanData)DeviceDataBlock).Earom);
            }
            else
            {
                // Without an image, the error is delivered to the handlers at once, which also
                // detaches them, and false is returned.
                ActivityResult res = new ActivityResult();
                res.State = ActivityEventState.Error;
                res.Error = DevicePackageError.Err_Earom_NotSet;
                DeliverTdnrResult(res);
                return false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Translates the controller's state. Done becomes a success carrying an empty
        /// CommandResult with Success status. Error keeps the controller's error code, and TimedOut
        /// or any other state becomes Err_Unknown.
        /// </summary>
        private void EaromControllerUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            if (slave != null)
            {
                ActivityResult controllerResult = e.Result;

                ActivityResult tr = new ActivityResult();

                switch (controllerResult.State)
                {
                    case ActivityEventState.Done:
                        {
                            CommandResult doneResult = new CommandResult(string.Empty);
                            doneResult.Status = ResponseStatus.Success;
                            tr.Data = doneResult;

                            tr.State = ActivityEventState.Done;
                            tr.Success = true;
                            break;
                        }
                    case ActivityEventState.Error:
                        {
                            tr.State = ActivityEventState.Error;
                            tr.Error = controllerResult.Error;
                            break;
                        }
                    case ActivityEventState.TimedOut:
                    default:
                        {
                            tr.State = ActivityEventState.Error;
                            tr.Error = DevicePackageError.Err_Unknown;
                            break;
                        }
                }

                // Once detached, later events from this controller are not passed on; slave itself
                // stays set until the next load or CloseDataController.
                this.slave.Updated -= new ActivityUpdatedEventHandler(this.EaromControllerUpdatedEventHandler);

                DeliverTdnrResult(tr);
            }
        }

        /// <summary>
        /// Invokes the subscribed handlers once, then removes each handler that is still
        /// subscribed, so a handler added by LoadTDNR hears about one load only. The second null
        /// check covers the case where every handler unsubscribed during the call.
        /// </summary>
        private void DeliverTdnrResult(ActivityResult tr)
        {
            if (TdnrUpdatedEventHandler != null)
            {
                TdnrUpdatedEventHandler.Invoke(this, new UpdatedEventArgs(tr));
                if (TdnrUpdatedEventHandler != null)
                {
                    // The invocation list is taken as an array so that each entry can be removed
                    // in turn.
                    Delegate[] clientList = this.TdnrUpdatedEventHandler.GetInvocationList();
                    foreach (var d in clientList)
                    {
                        TdnrUpdatedEventHandler -= (d as EventHandler<UpdatedEventArgs>);
                    }
                }
            }
        }

        #endregion

    }
}
