/*
 * Translates data item IDs into device commands and turns the device's reply lines back into
 * stored data items, with a LotusData instance as the shared store. A read or write starts when
 * GetCommandToReadData or GetCommandToWriteData builds a PendingCommand. Each reply line is then
 * passed to GetData_ProcessResponse, which writes values into DeviceDataBlock and returns
 * IntermediateData while more lines follow or FinalData when the item is complete. The
 * AdjustBlocks read must come before the AdjustBlocksStates reads, because the fields
 * specialBlockNumber and maxSpecialBlocks carry the block list and the loop position between those
 * calls. LoadTDNR and StringReceivedHandler separately send a type-definition stream to the
 * device, one line per received reply.
 */
using System;
using System.Collections.Generic;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.TypeDefinition;
using PRIRONOR.DevicePackage.Devices.Tigris;

namespace PRIRONOR.DevicePackage.Devices.Lotus
{
    /// <summary>
    /// Controller for the Lotus device family, built on TigrisDataController. It overrides the read
    /// and write command tables and the reply parser, and adds the type-definition upload. Members
    /// it uses but does not declare here, such as CurrentDataItem, DeviceDataBlock, TypeDefStream
    /// and TdnrUpdatedEventHandler, come from the base classes.
    /// </summary>
    public class LotusDataController : TigrisDataController
    {
        /// <summary>
        /// Zero-based position in the AdjustBlocks list of the block whose state is read next. It
        /// is reset to 0 when the AdjustBlocks read command is built and again after the last block
        /// has been handled. It goes up by one each time the state loop moves on.
        /// </summary>
        private int specialBlockNumber;
        /// <summary>
        /// Number of AdjustBlocks reply lines counted since the last AdjustBlocks read command was
        /// built. It bounds the AdjustBlocksStates loop and sets the size of the state list. On the
        /// DaVinci platform, if it is still 0 when a state reply arrives, it is taken from the
        /// stored list's Count.
        /// </summary>
        private int maxSpecialBlocks;
        /// <summary>
        /// Records whether any MemoryBlocks reply line carried a value beginning with "BAD". A
        /// dashed separator line clears it. The final Success line checks it to decide whether to
        /// store "N/A".
        /// </summary>
        private bool memoryBlocksInitialized;
        /// <summary>
        /// Holds "name;version" entries gathered from InquireSoftwareVersionList reply lines. This
        /// same list object is passed to SetData on the final line, and it is cleared when a reply
        /// line's third space-separated token is "0".
        /// </summary>
        private List<String> listSWVersion = new List<String>();


        /// <summary>
        /// Starts both task states at None and installs a LotusData block. Every
        /// ((LotusData)this.DeviceDataBlock) cast in this class relies on that object type.
        /// </summary>
        public LotusDataController() :
            base()
        {
            this.CurrentState = DataControllerTask.None;
            this.StateAfterUnlock = DataControllerTask.None;
            // Must remain a LotusData. The casts in GetData_ProcessResponse and LoadTDNR would
            // throw InvalidCastException for any other DataBlock type.
            this.DeviceDataBlock = new LotusData();
        }


        /// <summary>
        /// Get the command to read a specified data item
        /// </summary>
        /// <param name="id">Data item to read</param>
        /// <returns>Command to read the specified data item</returns>
        public override PendingCommand GetCommandToReadData(DataID id)
        {
            // Stays None for every ID with no read command, which makes the method throw
            // NotImplementedException at the end. That includes the IDs listed explicitly near the
            // bottom of the switch.
            CommandID commandToIssue = CommandID.None;
            CommandArgs args = null;
            int index;

            switch (id)
            {
                case DataID.Class: commandToIssue = CommandID.GetQualityCode; break;
                case DataID.TechVersion: commandToIssue = CommandID.GetTypeDataClusterDesignation; break;
                case DataID.Type: commandToIssue = CommandID.InquireDeviceType; break;

                // These four type items share one InquireDeviceInfo request with parameter 1. A
                // single request can return lines for several subsystems. GetData_ProcessResponse
                // reads each line's item 3 to decide which of the four items the line belongs to.
                case DataID.TypeBalance:
                case DataID.TypeBridge:
                case DataID.TypeTerminal:
                case DataID.TypeOption:
                {
                    commandToIssue = CommandID.InquireDeviceInfo;
                    args = new CommandArgs();
                    args.Parameters.Add(1);
                    break;
                }

                // Same InquireDeviceInfo command, parameter 5. The reply handler sorts the lines
                // into Balance, Bridge or Terminal by the subsystem number in item 3.
                case DataID.TDNRBalance:
                case DataID.TDNRBridge:
                case DataID.TDNRTerminal:
                {
                    commandToIssue = CommandID.InquireDeviceInfo;
                    args = new CommandArgs();
                    args.Parameters.Add(5);
                    break;
                }

                // All six subsystem items send the same request with parameter 0. Each reply line
                // is stored at an offset from the requested ID, given by its item 3.
                case DataID.Subsystem0:
                case DataID.Subsystem1:
                case DataID.Subsystem2:
                case DataID.Subsystem3:
                case DataID.Subsystem4:
                case DataID.Subsystem5:
                {
                    commandToIssue = CommandID.InquireDeviceInfo;
                    args = new CommandArgs();
                    args.Parameters.Add(0);
                    break;
                }

                // Serial numbers use InquireDeviceInfo with parameter 4. As with the type and TDNR
                // items, the target item is chosen per reply line and not by the requested ID.
                case DataID.SNRBalance:
                case DataID.SNRBridge:
                case DataID.SNRTerminal:
                {
                    commandToIssue = CommandID.InquireDeviceInfo;
                    args = new CommandArgs();
                    args.Parameters.Add(4);
                    break;
                }

                // Software versions use InquireDeviceInfo with parameter 3. A Balance line is also
                // copied into the plain SoftwareVersion item when it is parsed.
                case DataID.SoftwareVersionBalance:
                case DataID.SoftwareVersionBridge:
                case DataID.SoftwareVersionTerminal:
                case DataID.SoftwareVersionOption:
                {
                    commandToIssue = CommandID.InquireDeviceInfo;
                    args = new CommandArgs();
                    args.Parameters.Add(3);
                    break;
                }

                case DataID.ServiceCounter: commandToIssue = CommandID.GetServiceCounter; break;
                case DataID.GetDefinitionUnit: commandToIssue = CommandID.InquireDeviceData; break;
                case DataID.ExternalCalibrationWeight: commandToIssue = CommandID.GetAdjustmentLoads; break;
                case DataID.BatteryExpirationDate: commandToIssue = CommandID.GetNextBatteryChangeDate; break;
                // Both system numbers come from one GetSystemNumbers request. Each reply line's
                // item 2 decides which of the two items it updates.
                case DataID.SystemNumberTerminal:
                case DataID.SystemNumberBalance: commandToIssue = CommandID.GetSystemNumbers; break;
                case DataID.LastServiceDate: commandToIssue = CommandID.GetLastServiceDate; break;
                case DataID.NextServiceDate: commandToIssue = CommandID.GetNextServiceDate; break;
                case DataID.CellID: commandToIssue = CommandID.GetLoadCellIdentification; break;
                case DataID.AnalogPCBACIdentification: commandToIssue = CommandID.GetAnalogPCBACIdentification; break;
                case DataID.ServiceTechnician: commandToIssue = CommandID.GetServiceTechnicianName; break;
                case DataID.RevisionCellProductTolerance: commandToIssue = CommandID.GetLoadCellProductionDataRevision; break;
                case DataID.RevisionBridgeProductTolerance: commandToIssue = CommandID.GetBridgeProductionDataRevision; break;
                case DataID.RevisionAssortmentTolerance: commandToIssue = CommandID.GetAssortmentTypeTolerancesRevision; break;

                // The five ranges are told apart by a 1-based range number sent as a string. This
                // relies on Range1 to Range5 being consecutive enum values.
                case DataID.LinearizationToleranceRange1:
                case DataID.LinearizationToleranceRange2:
                case DataID.LinearizationToleranceRange3:
                case DataID.LinearizationToleranceRange4:
                case DataID.LinearizationToleranceRange5:
                    args = new CommandArgs();
                    // Worked example: for LinearizationToleranceRange3 the index is Range3 -
                    // Range1 + 1 = 3, so the parameter "3" is sent.
                    index = (int)id - (int)DataID.LinearizationToleranceRange1 + 1;
                    args.Parameters.Add(index.ToString());
                    commandToIssue = CommandID.GetLinearityTolerance;
                    break;

                // Same layout as the linearization ranges: the offset from
                // RepeatabilityToleranceRange1 plus 1 gives range numbers 1 to 5.
                case DataID.RepeatabilityToleranceRange1:
                case DataID.RepeatabilityToleranceRange2:
                case DataID.RepeatabilityToleranceRange3:
                case DataID.RepeatabilityToleranceRange4:
                case DataID.RepeatabilityToleranceRange5:
                    args = new CommandArgs();
                    index = (int)id - (int)DataID.RepeatabilityToleranceRange1 + 1;
                    args.Parameters.Add(index.ToString());
                    commandToIssue = CommandID.GetRepeatabilityTolerance;
                    break;

                // Sensitivity ranges use the same index rule, so SensitivityToleranceRange5 sends
                // "5".
                case DataID.SensitivityToleranceRange1:
                case DataID.SensitivityToleranceRange2:
                case DataID.SensitivityToleranceRange3:
                case DataID.SensitivityToleranceRange4:
                case DataID.SensitivityToleranceRange5:
                    args = new CommandArgs();
                    index = (int)id - (int)DataID.SensitivityToleranceRange1 + 1;
                    args.Parameters.Add(index.ToString());
                    commandToIssue = CommandID.GetSensitivityTolerance;
                    break;

                // Corner-load ranges follow the same rule, so CornerLoadToleranceRange1 sends "1".
                case DataID.CornerLoadToleranceRange1:
                case DataID.CornerLoadToleranceRange2:
                case DataID.CornerLoadToleranceRange3:
                case DataID.CornerLoadToleranceRange4:
                case DataID.CornerLoadToleranceRange5:
                    args = new CommandArgs();
                    index = (int)id - (int)DataID.CornerLoadToleranceRange1 + 1;
                    args.Parameters.Add(index.ToString());
                    commandToIssue = CommandID.GetCornerLoadTolerance;
                    break;

                case DataID.AdjustBlocks:
                    // A new read starts a new block list, count and index; the old list is not
                    // cleared, as it may be the AdjustBlocksInterest list.
                    this.maxSpecialBlocks = this.specialBlockNumber = 0;
                    this.DeviceDataBlock.SetData(DataID.AdjustBlocks, (object)null);
                    // Each reply line to this command appends one block number to the list, which
                    // is reset just above, and adds one to maxSpecialBlocks.
                    commandToIssue = CommandID.GetAdjustableFunctionBlocksSpecialization;
                    break;
                // Needs a completed AdjustBlocks read. If that item is not Present, no command is
                // set and the method throws NotImplementedException. Otherwise the block number at
                // specialBlockNumber is sent, so the same ID yields a different request at each
                // step of the state loop.
                case DataID.AdjustBlocksStates:
                    DataItem interestBlocks = this.DeviceDataBlock.GetData(DataID.AdjustBlocks);
                    if (interestBlocks.Status == DataItemState.Present)
                    {
                        // Worked example: with a stored list of three block numbers and
                        // specialBlockNumber 1, the second number in the list becomes the command
                        // argument.
                        index = ((List<int>)interestBlocks.Data)[this.specialBlockNumber];
                        args = new CommandArgs(index);
                        commandToIssue = CommandID.GetInfoFromSignalProcessingBlock;
                    }
                    break;

                case DataID.ServiceMenuLockStatus: commandToIssue = CommandID.GetServiceMenuLock; break;
                case DataID.InclinoState: commandToIssue = CommandID.InclinoState; break;

                case DataID.ServiceProviderAddress1:
                case DataID.ServiceProviderAddress2:
                case DataID.ServiceProviderAddress3:
                case DataID.ServiceProviderAddress4:
                case DataID.ServiceProviderAddress5:
                case DataID.ServiceProviderAddress6:
                case DataID.ServiceProviderAddress7:
                case DataID.ServiceProviderAddress8:
                    // The platform of the current device chooses between the UTF-8 and the plain
                    // address command. No address number is sent, and the reply handler routes
                    // each returned line to ServiceProviderAddress1 to 8 using its item 2.
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.DaVinci)
                    {
                        commandToIssue = CommandID.GetServiceProviderAddressUTF8;
                    }
                    else
                    {
                        commandToIssue = CommandID.GetServiceProviderAddress;
                    }
                    break;

                case DataID.SelectableCalibration: commandToIssue = CommandID.GetSelectableCalibration; break;
                case DataID.SelectableUnits1: commandToIssue = CommandID.GetSelectableUnits1; break;
                case DataID.SelectableUnits2: commandToIssue = CommandID.GetSelectableUnits2; break;
                case DataID.ServiceMode: commandToIssue = CommandID.GetServiceStatus; break;
                case DataID.InternalWeightStatus: commandToIssue = CommandID.GetStatusOfInternalLoads; break;

                case DataID.TerminalType: commandToIssue = CommandID.InquiryOfAdditionalTerminalInformation; break;
                case DataID.NumberOfKeyPresses: commandToIssue = CommandID.GetTotalNumberOfKeyPresses; break;
                case DataID.CalibrationWeightMovements: commandToIssue = CommandID.GetTotalNumberOfCalibrationWeightMovements; break;
                case DataID.OperatingTime: commandToIssue = CommandID.GetTotalOperatingTime; break;
                case DataID.LoadWeighed: commandToIssue = CommandID.GetTotalLoadWeighed; break;
                case DataID.Weighings: commandToIssue = CommandID.GetTotalNumberofWeighings; break;
                case DataID.BacklightOperatingTime: commandToIssue = CommandID.GetTotalBacklightOperatingTime; break;

                case DataID.ServiceInterval: commandToIssue = CommandID.GetServiceInterval; break;
                case DataID.OperatingHoursSinceLastService: commandToIssue = CommandID.GetOperatingHoursSinceLastService; break;
                case DataID.NumberOfBuiltInWeights: commandToIssue = CommandID.GetNumberOfBuiltinWeights; break;
                case DataID.NumberOfBuiltInWeightsXP2300: commandToIssue = CommandID.GetNumberOfBuiltinWeightsXP2300; break;
                case DataID.MemoryBlocks: commandToIssue = CommandID.ReadMemoryBlocks; break;
                case DataID.ApplicationActivationCounters: commandToIssue = CommandID.GetApplicationActivationCounters; break;
                case DataID.GetCsaActiveStatus: commandToIssue = CommandID.GetCsaActiveStatus; break;
                case DataID.GetCsaCorrectionFactor: commandToIssue = CommandID.GetCsaCorrectionFactor; break;

                case DataID.InquireWeighingMode: commandToIssue = CommandID.InquireWeighingMode; break;
                case DataID.InquireEnvironmentSettings: commandToIssue = CommandID.InquireEnvironmentSetting; break;
                case DataID.InquirePowerUpTime: commandToIssue = CommandID.InquirePowerUpTime; break;
                case DataID.InquireSoftwareVersionList: commandToIssue = CommandID.InquireSoftwareVersionList; break;
                case DataID.InquireHardwareIdentificationNumber: commandToIssue = CommandID.InquireHardwareIdentificationNumber; break;
                case DataID.GWPApproved: commandToIssue = CommandID.GWPApproved; break;
                case DataID.ProductRevision: commandToIssue = CommandID.ProductionRevision; break;

                case DataID.ServiceWeighingSettings: commandToIssue = CommandID.GetServiceWeighingSettingsXM1084; break;
                case DataID.AutoZeroFunctionSettingsSelectable: commandToIssue = CommandID.AutoZeroFunctionSettingsSelectable; break;
                case DataID.WeighingModesSelectable: commandToIssue = CommandID.WeighingModesSelectable; break;
                case DataID.EnvironmentConditionsSelectable: commandToIssue = CommandID.EnvironmentConditionsSelectable; break;
                case DataID.ValueReleaseSelectable: commandToIssue = CommandID.ValueReleaseSelectable; break;
                case DataID.ReadabilitySelectable: commandToIssue = CommandID.GetReadabilitySelectable; break;
                case DataID.GetBridgeMinWeighMethods: commandToIssue = CommandID.GetBridgeMinWeighMethods; break;
                case DataID.GetBridgeMinWeighLimit: commandToIssue = CommandID.GetBridgeMinWeighLimit; break;
                case DataID.GetAllMinWeighSettings: commandToIssue = CommandID.GetAllMinWeighSettings; break;
                case DataID.ProductionDate: commandToIssue = CommandID.GetProductionDate; break;

                case DataID.ServiceWeighingSettingsGetCommand: commandToIssue = CommandID.GetServiceWeighingSettings; break;
                case DataID.LoadDriftCompensation: commandToIssue = CommandID.GetLoadDriftCompensation; break;
                case DataID.GetFactAdjustmentProcedure: commandToIssue = CommandID.GetFactAdjustmentProcedure; break;

                case DataID.FunctionBlockInputValue: commandToIssue = CommandID.FunctionBlockInputValue; break;
                case DataID.FunctionBlockParameterValue: commandToIssue = CommandID.FunctionBlockParameterValue; break;

                case DataID.PasswordResetAdminCommand: commandToIssue = CommandID.CheckClearPasswordAndIdCommand; break;

                // Doesn't send commands to read these Data Items
                case DataID.TDNR:
                case DataID.ServiceDate:
                case DataID.SoftwareVersionOS:
                case DataID.ModExtCalibrationWeight:
                case DataID.Block43:
                case DataID.BootNumber:
                case DataID.StartUpVersion:
                case DataID.MonitorVersion:
                case DataID.AdjustBlocksInterest:
                case DataID.LinWeight1:
                case DataID.LinWeight2:
                case DataID.LinWeight3:
                case DataID.LinWeight4:
                case DataID.LinWeight5:
                case DataID.Lin5Flag:
                case DataID.INR:
                case DataID.SNR:
                case DataID.SoftwareVersion:
                case DataID.StandardCalibrationWeight:
                case DataID.TotalDoorCycles:
                case DataID.AutoZeroFlag:
                case DataID.ApplyFlags:
                case DataID.ConfirmFlags:
                case DataID.ModStdCalWeight:
                case DataID.G_EaLayout:
                case DataID.G_WCal:
                case DataID.G_TCal:
                case DataID.G_PressedKeys:
                case DataID.G_EaRomWrite:
                case DataID.G_TruckMoves:
                case DataID.G_PrtLine:
                case DataID.G_Series:
                case DataID.G_SerieTimes:
                case DataID.G_TKComp:
                case DataID.G_Lin:
                case DataID.G_FieldCal:
                case DataID.G_TCalValid:
                case DataID.G_TCalDate:
                case DataID.G_CellCableFailW:
                case DataID.G_CellCableFailT:
                case DataID.InquireESD:
                case DataID.GalileoType:
                case DataID.GalileoModules:
                case DataID.GalileoTechnician:
                case DataID.GalileoListOfReports:
                case DataID.GalileoReports:
                case DataID.ServiceWeighingSettingsSetCommand:
                case DataID.MaxWeight:
                case DataID.GetMinWeighParameters:
                case DataID.LampWorkingHours:
                    break;
            }

            // Every ID with no mapped command ends here and throws. Callers must avoid such IDs or
            // handle the exception.
            if (commandToIssue != CommandID.None)
            {
                return new PendingCommand(commandToIssue, args);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        
        /// <summary>
        /// Get the command to write a specified data item
        /// </summary>
        /// <param name="id">Data item to write</param>
        /// <param name="args">The values to write</param>
        /// <returns>Commands to write</returns>
        public override PendingCommand GetCommandToWriteData(DataID id, params object[] args)
        {
            // Stays None for IDs that cannot be written, which makes the method throw Exception
            // with the message "No command to write the data." at the end.
            CommandID commandToIssue = CommandID.None;
            CommandArgs commandArgs = null;

            // Set before the switch because the range and address cases compute their index from
            // CurrentDataItem and not from id.
            this.CurrentDataItem = id;

            switch (id)
            {
                // args[0] must be a boxed bool, which is sent as 1 or 0. Any other type throws
                // InvalidCastException.
                case DataID.ServiceMenuLockStatus: commandToIssue = CommandID.SetServiceMenuLock; commandArgs = new CommandArgs((bool)args[0] ? 1 : 0); break;
                case DataID.TypeBalance:
                // Balance and Bridge types are written with the same SetDeviceType command. The
                // terminal has its own command on the next line.
                case DataID.TypeBridge: commandToIssue = CommandID.SetDeviceType; commandArgs = new CommandArgs(args[0]); break;
                case DataID.TypeTerminal: commandToIssue = CommandID.SetTerminalTypeDesignation; commandArgs = new CommandArgs(args[0]); break;

                case DataID.TDNRBalance:
                // TDNR, serial number and terminal type writes cast args[0] to string, so passing
                // a non-string throws InvalidCastException.
                case DataID.TDNRBridge: commandToIssue = CommandID.SetTDNR; commandArgs = new CommandArgs((string)args[0]); break;
                case DataID.TDNRTerminal: commandToIssue = CommandID.SetTerminalTDNR; commandArgs = new CommandArgs((string)args[0]); break;
                case DataID.SNRBalance:
                case DataID.SNRBridge: commandToIssue = CommandID.SetBridgeSerialNumber; commandArgs = new CommandArgs((string)args[0]); break;
                case DataID.SNRTerminal: commandToIssue = CommandID.SetTerminalSNR; commandArgs = new CommandArgs((string)args[0]); break;

                // These date items require args[0] to be a DateTime. The reply parser builds the
                // same kind of value from day, month and year items.
                case DataID.ServiceCounter: commandToIssue = CommandID.SetServiceCounter; commandArgs = new CommandArgs((DateTime)args[0]); break;
                case DataID.BatteryExpirationDate: commandToIssue = CommandID.SetNextBatteryChangeDate; commandArgs = new CommandArgs((DateTime)args[0]); break;
                case DataID.LastServiceDate: commandToIssue = CommandID.SetLastServiceDate; commandArgs = new CommandArgs((DateTime)args[0]); break;
                // ServiceDate shares the NextServiceDate write command, so writing either one
                // sends SetNextServiceDate.
                case DataID.ServiceDate:
                case DataID.NextServiceDate: commandToIssue = CommandID.SetNextServiceDate; commandArgs = new CommandArgs((DateTime)args[0]); break;
                case DataID.ServiceTechnician: commandToIssue = CommandID.SetServiceTechnicianName; commandArgs = new CommandArgs(args[0]); break;

                // Parameters are the range number, followed by exactly five caller values from
                // args[0] to args[4]. Fewer than five arguments throws IndexOutOfRangeException.
                case DataID.LinearizationToleranceRange1:
                case DataID.LinearizationToleranceRange2:
                case DataID.LinearizationToleranceRange3:
                case DataID.LinearizationToleranceRange4:
                case DataID.LinearizationToleranceRange5:
                    commandToIssue = CommandID.SetLinearityTolerance;
                    commandArgs = new CommandArgs();
                    // The range number is added as a DataID-typed value from 1 to 5. Worked
                    // example: for LinearizationToleranceRange2 it is (DataID)(Range2 - Range1 +
                    // 1), which is value 2.
                    commandArgs.Parameters.Add((DataID)((int)this.CurrentDataItem - (int)DataID.LinearizationToleranceRange1 + 1));
                    commandArgs.Parameters.Add(args[0]);
                    commandArgs.Parameters.Add(args[1]);
                    commandArgs.Parameters.Add(args[2]);
                    commandArgs.Parameters.Add(args[3]);
                    commandArgs.Parameters.Add(args[4]);
                    break;

                // Same six-parameter layout as the linearization write: a range number from
                // RepeatabilityToleranceRange1, then args[0] to args[4].
                case DataID.RepeatabilityToleranceRange1:
                case DataID.RepeatabilityToleranceRange2:
                case DataID.RepeatabilityToleranceRange3:
                case DataID.RepeatabilityToleranceRange4:
                case DataID.RepeatabilityToleranceRange5:
                    commandToIssue = CommandID.SetRepeatabilityTolerance;
                    commandArgs = new CommandArgs();
                    commandArgs.Parameters.Add((DataID)((int)this.CurrentDataItem - (int)DataID.RepeatabilityToleranceRange1 + 1));
                    commandArgs.Parameters.Add(args[0]);
                    commandArgs.Parameters.Add(args[1]);
                    commandArgs.Parameters.Add(args[2]);
                    commandArgs.Parameters.Add(args[3]);
                    commandArgs.Parameters.Add(args[4]);
                    break;

                // Same six-parameter layout, using SensitivityToleranceRange1 as the base for the
                // range number.
                case DataID.SensitivityToleranceRange1:
                case DataID.SensitivityToleranceRange2:
                case DataID.SensitivityToleranceRange3:
                case DataID.SensitivityToleranceRange4:
                case DataID.SensitivityToleranceRange5:
                    commandToIssue = CommandID.SetSensitivityTolerance;
                    commandArgs = new CommandArgs();
                    commandArgs.Parameters.Add((DataID)((int)this.CurrentDataItem - (int)DataID.SensitivityToleranceRange1 + 1));
                    commandArgs.Parameters.Add(args[0]);
                    commandArgs.Parameters.Add(args[1]);
                    commandArgs.Parameters.Add(args[2]);
                    commandArgs.Parameters.Add(args[3]);
                    commandArgs.Parameters.Add(args[4]);
                    break;

                // Same six-parameter layout, using CornerLoadToleranceRange1 as the base for the
                // range number.
                case DataID.CornerLoadToleranceRange1:
                case DataID.CornerLoadToleranceRange2:
                case DataID.CornerLoadToleranceRange3:
                case DataID.CornerLoadToleranceRange4:
                case DataID.CornerLoadToleranceRange5:
                    commandToIssue = CommandID.SetCornerLoadTolerance;
                    commandArgs = new CommandArgs();
                    commandArgs.Parameters.Add((DataID)((int)this.CurrentDataItem - (int)DataID.CornerLoadToleranceRange1 + 1));
                    commandArgs.Parameters.Add(args[0]);
                    commandArgs.Parameters.Add(args[1]);
                    commandArgs.Parameters.Add(args[2]);
                    commandArgs.Parameters.Add(args[3]);
                    commandArgs.Parameters.Add(args[4]);
                    break;

                case DataID.ServiceProviderAddress1:
                case DataID.ServiceProviderAddress2:
                case DataID.ServiceProviderAddress3:
                case DataID.ServiceProviderAddress4:
                case DataID.ServiceProviderAddress5:
                case DataID.ServiceProviderAddress6:
                case DataID.ServiceProviderAddress7:
                case DataID.ServiceProviderAddress8:
                    // Uses the same platform choice as the read path, so each platform writes with
                    // the command family it reads with.
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.DaVinci)
                    {
                        commandToIssue = CommandID.SetServiceProviderAddressUTF8;
                    }
                    else
                    {
                        commandToIssue = CommandID.SetServiceProviderAddress;
                    }
                    commandArgs = new CommandArgs();
                    // The address line number is 1-based. Worked example: ServiceProviderAddress4
                    // sends 4, followed by the text in args[0].
                    commandArgs.Parameters.Add((int)this.CurrentDataItem - (int)DataID.ServiceProviderAddress1 + 1);
                    commandArgs.Parameters.Add(args[0]);
                    break;

                case DataID.SelectableCalibration: commandToIssue = CommandID.SetSelectableCalibration; commandArgs = new CommandArgs(args[0]); break;
                // args[0] must be a SelectableUnits. Its EnabledUnits and FactorySetting are sent
                // in the order that the reply parser reads them back from items 2 and 3.
                case DataID.SelectableUnits1: commandToIssue = CommandID.SetSelectableUnits1; commandArgs = new CommandArgs(((SelectableUnits)args[0]).EnabledUnits, ((SelectableUnits)args[0]).FactorySetting); break;
                case DataID.SelectableUnits2: commandToIssue = CommandID.SetSelectableUnits2; commandArgs = new CommandArgs(((SelectableUnits)args[0]).EnabledUnits, ((SelectableUnits)args[0]).FactorySetting); break;

                case DataID.TerminalType: commandToIssue = CommandID.SetAdditionalTerminalInformation; commandArgs = new CommandArgs((string)args[0]); break;

                // Writing any of these six counters sends a reset command with no arguments, and
                // any args passed in are ignored.
                case DataID.NumberOfKeyPresses: commandToIssue = CommandID.ResetTotalNumberOfKeyPresses; break;
                case DataID.CalibrationWeightMovements: commandToIssue = CommandID.ResetTotalNumberOfCalibrationWeightMovements; break;
                case DataID.OperatingTime: commandToIssue = CommandID.ResetTotalOperatingTime; break;
                case DataID.LoadWeighed: commandToIssue = CommandID.ResetTotalLoadWeighed; break;
                case DataID.Weighings: commandToIssue = CommandID.ResetTotalNumberofWeighings; break;
                case DataID.BacklightOperatingTime: commandToIssue = CommandID.ResetTotalBacklightOperatingTime; break;

                case DataID.SystemNumberTerminal:
                case DataID.SystemNumberBalance:
                    commandToIssue = CommandID.SetSystemNumbers;
                    commandArgs = new CommandArgs();
                    // The line number is the offset from SystemNumberTerminal plus 1, so
                    // SystemNumberTerminal sends 1. On read, a line whose item 2 is "2" is stored
                    // as SystemNumberBalance and any other value as SystemNumberTerminal.
                    commandArgs.Parameters.Add((int)this.CurrentDataItem - (int)DataID.SystemNumberTerminal + 1);
                    commandArgs.Parameters.Add(args[0]);
                    break;
                case DataID.ServiceInterval: commandToIssue = CommandID.SetServiceInterval; commandArgs = new CommandArgs(args[0]); break;
                case DataID.OperatingHoursSinceLastService: commandToIssue = CommandID.SetOperatingHoursSinceLastService; commandArgs = new CommandArgs(args[0]); break;
                // Uses the same ProductionRevision command as the read, but with args[0] attached
                // as the value.
                case DataID.ProductRevision: commandToIssue = CommandID.ProductionRevision; commandArgs = new CommandArgs(args[0]); break;

                // These selectable-settings writes send the command with no arguments, so any args
                // passed in are ignored.
                case DataID.ServiceWeighingSettings: commandToIssue = CommandID.SetServiceWeighingSettingsXM1084; break;
                case DataID.AutoZeroFunctionSettingsSelectable: commandToIssue = CommandID.AutoZeroFunctionSettingsSelectable; break;
                case DataID.WeighingModesSelectable: commandToIssue = CommandID.WeighingModesSelectable; break;
                case DataID.EnvironmentConditionsSelectable: commandToIssue = CommandID.EnvironmentConditionsSelectable; break;
                case DataID.ValueReleaseSelectable: commandToIssue = CommandID.ValueReleaseSelectable; break;
                case DataID.ReadabilitySelectable: commandToIssue = CommandID.SetReadabilitySelectable; break;

                case DataID.FunctionBlockInputValue: commandToIssue = CommandID.FunctionBlockInputValue; break;
                // The write sends the first three caller values, while the input-value write on
                // the line above sends none.
                case DataID.FunctionBlockParameterValue: commandToIssue = CommandID.FunctionBlockParameterValue; commandArgs = new CommandArgs(args[0], args[1], args[2]); break;

                // Doesn't send commands to write these Data Items
                case DataID.SoftwareVersionOS:
                case DataID.ExternalCalibrationWeight:
                case DataID.ModExtCalibrationWeight:
                case DataID.Class:
                case DataID.Block43:
                case DataID.TechVersion:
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
                case DataID.StandardCalibrationWeight:
                case DataID.TotalDoorCycles:
                case DataID.NumberOfBuiltInWeights:
                case DataID.NumberOfBuiltInWeightsXP2300:
                case DataID.GetCsaActiveStatus:
                case DataID.GetCsaCorrectionFactor:
                case DataID.InternalWeightStatus:
                case DataID.AutoZeroFlag:
                case DataID.ApplyFlags:
                case DataID.ConfirmFlags:
                case DataID.ModStdCalWeight:
                case DataID.MemoryBlocks:
                case DataID.ApplicationActivationCounters:
                case DataID.G_EaLayout:
                case DataID.G_WCal:
                case DataID.G_TCal:
                case DataID.G_PressedKeys:
                case DataID.G_EaRomWrite:
                case DataID.G_TruckMoves:
                case DataID.G_PrtLine:
                case DataID.G_Series:
                case DataID.G_SerieTimes:
                case DataID.G_TKComp:
                case DataID.G_Lin:
                case DataID.G_FieldCal:
                case DataID.G_TCalValid:
                case DataID.G_TCalDate:
                case DataID.G_CellCableFailW:
                case DataID.G_CellCableFailT:
                case DataID.ServiceMode:
                case DataID.ServiceWeighingSettingsGetCommand:
                case DataID.ServiceWeighingSettingsSetCommand:
                case DataID.GetDefinitionUnit:
                    break;
            }

            if (commandToIssue != CommandID.None)
            {
                // A null commandArgs is passed through for the commands that take no arguments.
                return new PendingCommand(commandToIssue, commandArgs);
            }
            else
            {
                throw new Exception("No command to write the data.");
            }
        }

        /// <summary>
        /// Runs after NumberOfBuiltInWeights is stored. When the count is 0, it removes the value
        /// 16 from the stored AdjustBlocksInterest list if that list is Present. List.Remove leaves
        /// the list unchanged when 16 is not in it. data.Data must be a boxed int, or the unboxing
        /// cast throws.
        /// </summary>
        private void CheckAdjustInterestBlock(DataItem data)
        {
            if ((data.ID == DataID.NumberOfBuiltInWeights) && ((int)data.Data == 0))
            {
                DataItem adjBlocksOfInterest = this.DeviceDataBlock.GetData(DataID.AdjustBlocksInterest);
                if (adjBlocksOfInterest != null && adjBlocksOfInterest.Status == DataItemState.Present)
                {
                    ((List<int>)adjBlocksOfInterest.Data).Remove(16);
                }
            }
        }


        /// <summary>
        /// Do most recently issued command related activities when a response to the command is received
        /// </summary>
        /// <param name="id">Data item received</param>
        /// <param name="result">Result of command</param>
        /// <param name="dataResult">Processed data item</param>
        /// <returns>The type of response received</returns>
        public override ResponseType GetData_ProcessResponse(DataID id, CommandResult result, ref DataResult dataResult)
        {
            // For some reason, when serializing591 is read (that is, sector #047),
            //   bridge returns a syntax error in response to our command. But that's
            //   not actually an error, we expect a variable number of response items
            //   to be returned based on the configuration - we just have to read
            //   all response items until no more are returned. So we cover this
            //   special case with the following conditional:
            if (result.Status == ResponseStatus.SyntaxError &&
                id != DataID.AdjustBlocksStates &&
                id != DataID.ServiceInterval &&
                id != DataID.OperatingHoursSinceLastService &&
                id != DataID.ServiceWeighingSettingsGetCommand)
            {
                // we always expect a syntax error at the end of this command when the data does
                // not indicate an unknown command
                return ResponseType.FinalData;
            }

            // apparently we get an other syntax error when reading the memory blocks of the BCU(final XP2300 bridge with MIC2)
            // in this case we simply ignore the data
            if (result.RawData.StartsWith("XP0000") || result.RawData.StartsWith("XM0000"))
            {
                // Reached only when the status is not SyntaxError or when the ID is one of the
                // four excluded above. Lines with these prefixes are dropped before
                // CurrentDataItem is touched, so the previous current item stays as it was.
                return ResponseType.NotProcessed;
            }

            // record this item as being the current item
            this.CurrentDataItem = id;

            // At this point a SyntaxError can only belong to AdjustBlocksStates, ServiceInterval,
            // OperatingHoursSinceLastService or ServiceWeighingSettingsGetCommand. The first three
            // fall through to their cases unchanged. Any other failing status is dropped except
            // for the two IDs allowed below.
            if (result.Status != ResponseStatus.MoreResponsesPending &&
                result.Status != ResponseStatus.Success)
            {
                // For some reason, when serializing591 is read (that is, sector #047),
                //   bridge returns a syntax error in response to our command. But that's
                //   not actually an error, we expect a variable number of response items
                //   to be returned based on the configuration - we just have to read
                //   all response items until no more are returned. So we cover this
                //   special case with the following conditional:
                if (result.Status == ResponseStatus.SyntaxError &&
                    id == DataID.AdjustBlocksStates)
                {
                    // we do not want to add any more items to the list
                }
                // gliss & tigris
                else if(result.Status == ResponseStatus.SyntaxError &&
                    (id == DataID.ServiceInterval || id == DataID.OperatingHoursSinceLastService))
                {
                    // we do not want to add any more items to the list
                }
                else
                {
                    // Note: if we reach here, the result status is "Unknown"
                    // We are overriding some filters/restrictions so we can add more data commands here
                    switch (id)
                    {
                        // These two IDs continue with a failing status because their cases check
                        // result.Status themselves. InclinoState stores "-1" on Inaccessible, and
                        // the settings probe switches to the alternative command pair.
                        case DataID.InclinoState:
                        case DataID.ServiceWeighingSettingsGetCommand:
                            // do nothing / pass through / process everything after this
                            break;
                        default:
                            // all other commands will set status to "NotProcessed"
                            return ResponseType.NotProcessed;
                    }
                }
            }

            // Process the data response
            List<int> blocksOfInterest;
            // Holds the subsystem that LotusData.GetSubsystem decodes from item 3 in the
            // multi-subsystem cases. Cases that map one line to one item leave it at None.
            LotusData.Subsystem subsys = LotusData.Subsystem.None;
            // Most cases store their value and then jump to the ModExtCalibrationWeight case,
            // which returns FinalData. Multi-line cases return IntermediateData while the status
            // is MoreResponsesPending, so the caller keeps feeding lines to this method.
            switch (id)
            {
                case DataID.Class:
                    // For these single-value replies the value is taken as the raw text of item 2.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.TechVersion:
                    // The tech version is stored first and the interest block list is initialised
                    // afterwards. Moving the Init call ahead of SetData would run it before the
                    // new tech version is in the block.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);

                    // Set the highest interest block
                    ((LotusData)this.DeviceDataBlock).InitCurrentInterestBlockList();

                    goto case DataID.ModExtCalibrationWeight;

                case DataID.Type:
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.TypeBalance:
                case DataID.TypeBridge:
                case DataID.TypeTerminal:
                case DataID.TypeOption:
                {
                    // Item 3 names the subsystem and item 4 holds the value. If GetSubsystem
                    // returns a subsystem not listed below, CurrentDataItem stays as the requested
                    // ID and the value is stored there.
                    subsys = ((LotusData)this.DeviceDataBlock).GetSubsystem(int.Parse(result.Items[3].Item));
                    switch (subsys)
                    {
                        case LotusData.Subsystem.Balance: this.CurrentDataItem = DataID.TypeBalance; break;
                        case LotusData.Subsystem.Bridge: this.CurrentDataItem = DataID.TypeBridge; break;
                        case LotusData.Subsystem.Terminal: this.CurrentDataItem = DataID.TypeTerminal; break;
                        case LotusData.Subsystem.Option: this.CurrentDataItem = DataID.TypeOption; break;
                    }

                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[4].Item);

                    // A multi-line reply yields one IntermediateData result per subsystem line.
                    // Only the last line, which is not MoreResponsesPending, finishes with
                    // FinalData.
                    if (result.Status == ResponseStatus.MoreResponsesPending)
                    {
                        return ResponseType.IntermediateData;
                    }
                    goto case DataID.ModExtCalibrationWeight;
                }

                case DataID.TerminalType:
                {
                    // The first item specified after this command in the interface protocol is a quoted
                    // string that will either be empty (""), or contain 2 letters. If it contains 2 letters,
                    // then the first item that is returned in the response is the 2 letters. If it is empty,
                    // though, the command does not return the first item, which causes the rest of the returned
                    // items to be off by one. Therefore, we check the first item in the return string
                    // to see if it is actually the terminal type.

                    string typeIndicator = result.Items[2].Item;
                    // Worked example: an item 2 of "AB" in quotes is non-empty after trimming the
                    // quotes and is stored as received, quotes included. A quoted empty string is
                    // replaced by "STN".
                    if (typeIndicator.Trim('"').Length > 0)
                    {
                        typeIndicator = result.Items[2].Item;
                    }
                    else
                    {
                        // bridges don't respond to inquire command
                        typeIndicator = "STN";
                    }
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, typeIndicator);
                    goto case DataID.ModExtCalibrationWeight;
                }

                // The first switch rejects any subsystem other than Balance, Bridge or Terminal
                // with NotProcessed. The second switch stores the value from item 4.
                case DataID.TDNR:
                case DataID.TDNRBalance:
                case DataID.TDNRBridge:
                case DataID.TDNRTerminal:
                    subsys = ((LotusData)this.DeviceDataBlock).GetSubsystem(int.Parse(result.Items[3].Item));
                    switch (subsys)
                    {
                        case LotusData.Subsystem.Balance:
                            this.CurrentDataItem = DataID.TDNRBalance; break;
                        case LotusData.Subsystem.Bridge:
                            this.CurrentDataItem = DataID.TDNRBridge; break;
                        case LotusData.Subsystem.Terminal:
                            this.CurrentDataItem = DataID.TDNRTerminal; break;
                        default:
                            return ResponseType.NotProcessed;
                    }

                    subsys = ((LotusData)this.DeviceDataBlock).GetSubsystem(int.Parse(result.Items[3].Item));
                    switch (subsys)
                    {
                        case LotusData.Subsystem.Balance:
                            // A Balance line writes item 4 to both TDNR and TDNRBalance.
                            // dataResult ends up holding the TDNRBalance item, while
                            // CurrentDataItem is left as TDNR.
                            this.CurrentDataItem = DataID.TDNR;
                            dataResult.DataItem = this.DeviceDataBlock.SetData(DataID.TDNR, result.Items[4].Item);
                            dataResult.DataItem = this.DeviceDataBlock.SetData(DataID.TDNRBalance, result.Items[4].Item);
                            break;
                        case LotusData.Subsystem.Bridge:
                            this.CurrentDataItem = DataID.TDNRBridge;
                            dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[4].Item);
                            break;
                        case LotusData.Subsystem.Terminal:
                            this.CurrentDataItem = DataID.TDNRTerminal;
                            dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[4].Item);
                            break;
                    }
                    if (result.Status == ResponseStatus.MoreResponsesPending)
                    {
                        return ResponseType.IntermediateData;
                    }
                    return ResponseType.FinalData;

                case DataID.Subsystem0:
                case DataID.Subsystem1:
                case DataID.Subsystem2:
                case DataID.Subsystem3:
                case DataID.Subsystem4:
                case DataID.Subsystem5:
                    // Target ID = current ID + item 3 - 1. Worked example: reading Subsystem0 with
                    // an item 3 of "3" stores item 4 into Subsystem0 + 2, which is Subsystem2.
                    // Because CurrentDataItem was set to the requested id earlier, the base is
                    // whichever subsystem ID was asked for.
                    dataResult.DataItem = this.DeviceDataBlock.SetData((DataID)((int)this.CurrentDataItem + int.Parse(result.Items[3].Item) - 1), result.Items[4].Item);

                    if (result.Status == ResponseStatus.MoreResponsesPending)
                    {
                        return ResponseType.IntermediateData;
                    }
                    return ResponseType.FinalData;

                case DataID.SNRBalance:
                case DataID.SNRBridge:
                case DataID.SNRTerminal:
                    // Serial number lines are routed by subsystem in the same way as TDNR lines.
                    // An unknown subsystem returns NotProcessed for that line without storing
                    // anything.
                    subsys = ((LotusData)this.DeviceDataBlock).GetSubsystem(int.Parse(result.Items[3].Item));
                    switch (subsys)
                    {
                        case LotusData.Subsystem.Balance: this.CurrentDataItem = DataID.SNRBalance; break;
                        case LotusData.Subsystem.Bridge: this.CurrentDataItem = DataID.SNRBridge; break;
                        case LotusData.Subsystem.Terminal: this.CurrentDataItem = DataID.SNRTerminal; break;
                        default:
                            return ResponseType.NotProcessed;
                    }
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[4].Item);

                    if (result.Status == ResponseStatus.MoreResponsesPending)
                    {
                        return ResponseType.IntermediateData;
                    }
                    return ResponseType.FinalData;

                case DataID.SoftwareVersion:
                case DataID.SoftwareVersionBalance:
                case DataID.SoftwareVersionBridge:
                case DataID.SoftwareVersionTerminal:
                case DataID.SoftwareVersionOption:
                    // The first switch validates the subsystem and rejects unknown ones. The
                    // second stores item 4 under the subsystem-specific item.
                    subsys = ((LotusData)this.DeviceDataBlock).GetSubsystem(int.Parse(result.Items[3].Item));
                    switch (subsys)
                    {
                        case LotusData.Subsystem.Balance: this.CurrentDataItem = DataID.SoftwareVersionBalance; break;
                        case LotusData.Subsystem.Bridge: this.CurrentDataItem = DataID.SoftwareVersionBridge; break;
                        case LotusData.Subsystem.Terminal: this.CurrentDataItem = DataID.SoftwareVersionTerminal; break;
                        case LotusData.Subsystem.Option: this.CurrentDataItem = DataID.SoftwareVersionOption; break;
                        default:
                            return ResponseType.NotProcessed;
                    }

                    subsys = ((LotusData)this.DeviceDataBlock).GetSubsystem(int.Parse(result.Items[3].Item));
                    switch (subsys)
                    {
                        case LotusData.Subsystem.Balance:
                            this.CurrentDataItem = DataID.SoftwareVersionBalance;
                            // A Balance line also updates the plain SoftwareVersion item. Only the
                            // Balance item is returned through dataResult.
                            dataResult.DataItem = this.DeviceDataBlock.SetData(DataID.SoftwareVersionBalance, result.Items[4].Item);
                            this.DeviceDataBlock.SetData(DataID.SoftwareVersion, result.Items[4].Item);
                            break;
                        case LotusData.Subsystem.Bridge:
                            this.CurrentDataItem = DataID.SoftwareVersionBridge;
                            dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[4].Item);
                            break;
                        case LotusData.Subsystem.Terminal:
                            this.CurrentDataItem = DataID.SoftwareVersionTerminal;
                            dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[4].Item);
                            break;
                        case LotusData.Subsystem.Option:
                            this.CurrentDataItem = DataID.SoftwareVersionOption;
                            dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[4].Item);
                            break;
                    }

                    if (result.Status == ResponseStatus.MoreResponsesPending)
                    {
                        return ResponseType.IntermediateData;
                    }
                    return ResponseType.FinalData;
                case DataID.ServiceCounter:
                    // The counter is kept as the raw text of item 2 and is not converted to a
                    // number.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.GetDefinitionUnit:
                    {
                        // the command returns exactly 2 columns
                        // 1. model name | serial number (depends on command, and defaults to the model name if unspecified)
                        // 2. maximum weight
                        string data = result.Items[2].Item;
                        // Worked example: a quoted "ABC 123" in item 2 loses its quotes, and only
                        // the last space-separated token, 123, is stored.
                        data = data.Trim('"');
                        data = data.Split(' ')[data.Split(' ').Length - 1];
                        dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, data);

                        // Max weight is built from the last two space-separated tokens of the
                        // whole raw line. Worked example: a line ending in 220.0 followed by a
                        // quoted g gives "220.0 g" for Weight.Parse. It is stored as MaxWeight,
                        // while dataResult keeps the unit item.
                        string[] maxWeightTokens = result.RawData.Split(' ');
                        string maxweight_value = maxWeightTokens[maxWeightTokens.Length - 2];
                        string maxweight_space = " ";
                        string maxweight_unit = maxWeightTokens[maxWeightTokens.Length - 1].Trim('"');
                        Weight WeightData = Weight.Parse(maxweight_value + maxweight_space + maxweight_unit);
                        this.DeviceDataBlock.SetData(DataID.MaxWeight, WeightData);
                    }
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.ExternalCalibrationWeight:
                    // Items 2, 3 and 4 are each parsed as double with Utilities.NumberFormat into
                    // one VariCal. A non-numeric item throws FormatException from double.Parse.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, new VariCal(double.Parse(result.Items[2].Item, Utilities.NumberFormat), double.Parse(result.Items[3].Item, Utilities.NumberFormat), double.Parse(result.Items[4].Item, Utilities.NumberFormat)));
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.SystemNumberTerminal:
                case DataID.SystemNumberBalance:
                    // The system number row and column indices get flipped in the sent command,
                    // so we need to parse the specifed system number
                    if (result.Items[2].Item == "2")
                    {
                        this.CurrentDataItem = DataID.SystemNumberBalance;
                    }
                    else
                    {
                        this.CurrentDataItem = DataID.SystemNumberTerminal;
                    }
                    // The value is item 3, because item 2 is used only to pick which system number
                    // the line belongs to.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[3].Item);

                    if (result.Status == ResponseStatus.MoreResponsesPending)
                    {
                        return ResponseType.IntermediateData;
                    }

                    goto case DataID.ModExtCalibrationWeight;

                case DataID.BatteryExpirationDate:
                case DataID.LastServiceDate:
                case DataID.NextServiceDate:
                    try
                    {
                        // Item 4 is the year, item 3 the month and item 2 the day. A stored day of
                        // 31 in month 2 makes the DateTime constructor throw
                        // ArgumentOutOfRangeException, which the catch handles. A non-numeric item
                        // throws FormatException from int.Parse and is not caught.
                        DateTime dateTimeData = new DateTime(int.Parse(result.Items[4].Item), int.Parse(result.Items[3].Item), int.Parse(result.Items[2].Item));
                        dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, dateTimeData);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // The device can store invalid dates in this data item, in which case
                        // the DateTime constructor will throw an exception. Ignoring the exception results in the
                        // invalid time being completely ommitted from the GUI. Instead, store it as a simple
                        // date object and flag it as invalid.
                        SimpleDate invalidData = new SimpleDate(
                            int.Parse(result.Items[2].Item),
                            int.Parse(result.Items[3].Item),
                            int.Parse(result.Items[4].Item));
                        // The SimpleDate receives items 2, 3 and 4 in that order. It is wrapped in
                        // a DataItem marked Invalid, and that whole DataItem is passed to SetData
                        // as the value.
                        DataItem dataItem = new DataItem(this.CurrentDataItem, invalidData, DataItemState.Invalid);
                        dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, dataItem);
                    }
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.ServiceTechnician:
                    // The technician name and the three revision items below are stored as the raw
                    // text of item 2.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.RevisionCellProductTolerance:
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.RevisionBridgeProductTolerance:
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.RevisionAssortmentTolerance:
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.LinearizationToleranceRange1:
                case DataID.LinearizationToleranceRange2:
                case DataID.LinearizationToleranceRange3:
                case DataID.LinearizationToleranceRange4:
                case DataID.LinearizationToleranceRange5:
                case DataID.RepeatabilityToleranceRange1:
                case DataID.RepeatabilityToleranceRange2:
                case DataID.RepeatabilityToleranceRange3:
                case DataID.RepeatabilityToleranceRange4:
                case DataID.RepeatabilityToleranceRange5:
                case DataID.SensitivityToleranceRange1:
                case DataID.SensitivityToleranceRange2:
                case DataID.SensitivityToleranceRange3:
                case DataID.SensitivityToleranceRange4:
                case DataID.SensitivityToleranceRange5:
                case DataID.CornerLoadToleranceRange1:
                case DataID.CornerLoadToleranceRange2:
                case DataID.CornerLoadToleranceRange3:
                case DataID.CornerLoadToleranceRange4:
                case DataID.CornerLoadToleranceRange5:
                    // Items 3 to 6 are parsed with float.Parse and Utilities.NumberFormat, like the
                    // other numeric fields. Item 7 is kept as
                    // text.
                    Tolerances tolerance = new Tolerances(
                        float.Parse(result.Items[3].Item, Utilities.NumberFormat),
                        float.Parse(result.Items[4].Item, Utilities.NumberFormat),
                        float.Parse(result.Items[5].Item, Utilities.NumberFormat),
                        float.Parse(result.Items[6].Item, Utilities.NumberFormat),
                        result.Items[7].Item
                        );
                    // Item 2 is not used by the tolerance parse. Range number, tolerance values
                    // and text all come from items 3 to 7.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, tolerance);
                    // Success ends the read. Any other status that reaches here, in practice
                    // MoreResponsesPending, returns IntermediateData so the following lines are
                    // parsed too.
                    if (result.Status == ResponseStatus.Success)
                    {
                        goto case DataID.ModExtCalibrationWeight;
                    }
                    else
                    {
                        return ResponseType.IntermediateData;
                    }
                case DataID.AdjustBlocks:
                    // Item 2 is the block number of this line, and each line adds one number to
                    // the stored list.
                    int blockNumber = int.Parse(result.Items[2].Item);

                    // kind of hacky way to find the number of special blocks, but it works
                    dataResult.DataItem = this.DeviceDataBlock.GetData(this.CurrentDataItem);

                    // The first line after the read command was built finds Data null, because
                    // GetCommandToReadData cleared it, and starts a new list. Later lines extend
                    // the stored list.
                    if (dataResult.DataItem.Data == null)
                    {
                        blocksOfInterest = new List<int>();
                    }
                    else
                    {
                        blocksOfInterest = (List<int>)dataResult.DataItem.Data;
                    }
                    blocksOfInterest.Add(blockNumber);

                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, blocksOfInterest);

                    // maxSpecialBlocks and the stored list are reset when the AdjustBlocks read
                    // command is built.
                    this.maxSpecialBlocks += 1;

                    // if it is the fine linearization block, set it
                    if (blockNumber == 7)
                    {
                        int numPointsFineLin = int.Parse(result.Items[3].Item);
                        string fineLinStr = string.Empty;
                        // Worked example: an item 3 of 0 stores "5-Pt", and 2 or 4 stores "3-Pt".
                        // Any other count stores string.Empty in FineLinearization.
                        switch (numPointsFineLin)
                        {
                            case 0:
                                fineLinStr = "5-Pt";
                                break;
                            case 2:
                            case 4:
                                fineLinStr = "3-Pt";
                                break;
                        }
                        this.DeviceDataBlock.SetData(DataID.FineLinearization, fineLinStr);
                    }

                    // Only the final Success line completes the read. Earlier MoreResponsesPending
                    // lines return IntermediateData.
                    if (result.Status == ResponseStatus.Success)
                    {
                        goto case DataID.ModExtCalibrationWeight;
                    }
                    return ResponseType.IntermediateData;

                case DataID.AdjustBlocksStates:
                    // Workaround - hard-coded the response to non-XM platforms
                    // For some reason the firmware does not set maxSpecialBlocks to 0 on bridge
                    // when the bridge is in XM mode.  Therefore the last special block could
                    // be left out from reading if we rely on this parameter
                    // For lotus, maxSpecialBlocks will be set below when special function blocks
                    // are read; however, tigris firmware (mod) does not implement the XM
                    // special function block yet.
                    if (DeviceManager.Instance.GetDevicePlatform() == Platforms.DaVinci
                        && this.maxSpecialBlocks == 0)
                    {
                        // Needs AdjustBlocks to have been read in the same sequence, because the
                        // count of its stored list becomes the loop bound.
                        DataItem adjustBlocksItem = this.DeviceDataBlock.GetData(DataID.AdjustBlocks);
                        this.maxSpecialBlocks = ((List<int>)adjustBlocksItem.Data).Count;
                    }

                    // For some reason, when serializing591 is read (that is, sector #047),
                    //   bridge returns a syntax error in response to our command. But that's
                    //   not actually an error, we expect a variable number of response items
                    //   to be returned based on the configuration - we just have to read
                    //   all response items until no more are returned. So we cover this
                    //   special case with the following conditional:
                    if (result.Status == ResponseStatus.SyntaxError)
                    {
                        // we do not want to add any more items to the list
                        dataResult.DataItem = this.DeviceDataBlock.GetData(this.CurrentDataItem);

                        // If we've just read the last special block, then we're done
                        if (this.specialBlockNumber >= (this.maxSpecialBlocks - 1))
                        {
                            // Worked example: with maxSpecialBlocks 3, indices 0 and 1 advance and
                            // resend, and at index 2 the test 2 >= 2 resets the index to 0 and
                            // ends the loop.
                            this.specialBlockNumber = 0;
                            goto case DataID.ModExtCalibrationWeight;
                        }

                        // Otherwise, we need to continue to read the next special block in the list
                        this.specialBlockNumber += 1;
                        // Sets ResendLastCommand so the caller sends another request while
                        // specialBlockNumber now points at the next block.
                        dataResult.ResendLastCommand = true;
                        goto case DataID.ModExtCalibrationWeight;
                    }

                    // ACTIVE (exclusive or) IN USE (documentation says IMPORTANT)
                    if (result.Items[2].Item[0] != '0')
                    {
                        // When item 2 does not start with '0', nothing is stored and FinalData is
                        // returned without advancing specialBlockNumber.
                        goto case DataID.ModExtCalibrationWeight;
                    }

                    // verify that this is indeed the special block we want
                    int actualSecCode = int.Parse(result.Items[4].Item);
                    DataItem interestBlocks = this.DeviceDataBlock.GetData(DataID.AdjustBlocks);

                    // When the AdjustBlocks list is missing, or when item 4 is not the block
                    // number expected at the current index, the line is ignored with FinalData.
                    if (interestBlocks.Status != DataItemState.Present ||
                        actualSecCode != ((List<int>)interestBlocks.Data)[this.specialBlockNumber])
                    {
                        goto case DataID.ModExtCalibrationWeight;
                    }

                    dataResult.DataItem = this.DeviceDataBlock.GetData(this.CurrentDataItem);

                    if (dataResult.DataItem.Data == null)
                    {
                        // On the first stored state, the list gets one slot per special block,
                        // each filled with 0x45. Slots already read hold 1 or 0, so any slot still
                        // holding 0x45 has not been set yet.
                        blocksOfInterest = new List<int>(this.maxSpecialBlocks);

                        for (int i = 0; i < this.maxSpecialBlocks; i++)
                        {
                            blocksOfInterest.Add(0x45);
                        }
                    }
                    else
                    {
                        blocksOfInterest = (List<int>)dataResult.DataItem.Data;
                    }

                    // Only a '1' as the first character of item 3 gives state 1. Any other
                    // character gives 0.
                    if (result.Items[3].Item[0] == '1')
                    {
                        blocksOfInterest[this.specialBlockNumber] = 1;
                    }
                    else
                    {
                        blocksOfInterest[this.specialBlockNumber] = 0;
                    }

                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, blocksOfInterest);

                    // If we've just read the last special block, then we're done
                    if (this.specialBlockNumber >= (this.maxSpecialBlocks - 1))
                    {
                        this.specialBlockNumber = 0;
                        goto case DataID.ModExtCalibrationWeight;
                    }

                    // Otherwise, we need to continue to read the next special block in the list
                    this.specialBlockNumber += 1;
                    dataResult.ResendLastCommand = true;
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.ServiceMenuLockStatus:
                    // Only an item 2 of exactly "1" is stored as true. Any other text is stored as
                    // false.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item == "1");
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.InclinoState:
                    // If the inclinometer is Inaccessible we set it to -1, otherwise we log the actual inclinometer status
                    if (result.Status == ResponseStatus.Inaccessible)
                    {
                        // Inaccessible reaches this case only because of the pass-through switch
                        // near the top of the method. Every other failing status returns
                        // NotProcessed.
                        dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, "-1");
                    }
                    else if (result.Status == ResponseStatus.Success)
                    {
                        dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);
                    }
                    else
                    {
                        return ResponseType.NotProcessed;
                    }
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.CellID:
                case DataID.AnalogPCBACIdentification:
                    // Both identification items keep the raw text of item 2.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.ServiceProviderAddress1:
                case DataID.ServiceProviderAddress2:
                case DataID.ServiceProviderAddress3:
                case DataID.ServiceProviderAddress4:
                case DataID.ServiceProviderAddress5:
                case DataID.ServiceProviderAddress6:
                case DataID.ServiceProviderAddress7:
                case DataID.ServiceProviderAddress8:
                    // The address number in item 2 (1-based, as the writer sends it) selects the
                    // target item, so each reply line is stored against its own address, whichever
                    // address was requested.
                    this.CurrentDataItem = (DataID)((int)DataID.ServiceProviderAddress1 - 1 + int.Parse(result.Items[2].Item));
                    // result.ID tells which of the two address commands produced the reply. UTF-8
                    // replies pass through Utilities.RemoveEnclosingQuotes,
                    // RemoveEscapeSequenceFromDoubleQuote and EncloseInQuotes, in that order,
                    // before being stored.
                    if (result.ID == (int)CommandID.GetServiceProviderAddressUTF8)
                    {
                        string tmp = Utilities.RemoveEnclosingQuotes(result.Items[3].Item);
                        tmp = Utilities.RemoveEscapeSequenceFromDoubleQuote(tmp);
                        tmp = Utilities.EncloseInQuotes(tmp);
                        dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, tmp);
                    }
                    else
                    {
                        dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[3].Item);
                    }

                    if (result.Status == ResponseStatus.MoreResponsesPending)
                    {
                        return ResponseType.IntermediateData;
                    }
                    return ResponseType.FinalData;
                case DataID.SelectableUnits1:
                case DataID.SelectableUnits2:
                    SelectableUnits su = new SelectableUnits();
                    // Items 2 and 3 map to EnabledUnits and FactorySetting, in the same order the
                    // write path sends them.
                    su.EnabledUnits = int.Parse(result.Items[2].Item);
                    su.FactorySetting = int.Parse(result.Items[3].Item);
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, su);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.ServiceMode:
                    // 2 == service mode
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item == "2");
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.InternalWeightStatus:
                    // The flag is stored as true unless item 3 is exactly "0". Item 2 is not used.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[3].Item != "0");
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.NumberOfBuiltInWeights:
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, int.Parse(result.Items[2].Item));
                    // Called after SetData so that the helper sees the parsed count. The XP2300
                    // variant below stores its count without this adjustment.
                    CheckAdjustInterestBlock(dataResult.DataItem);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.NumberOfBuiltInWeightsXP2300:
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, int.Parse(result.Items[2].Item));
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.NumberOfKeyPresses:
                case DataID.CalibrationWeightMovements:
                case DataID.Weighings:
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, int.Parse(result.Items[2].Item));
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.OperatingTime:
                case DataID.BacklightOperatingTime:
                    int days;
                    // A null item is treated as 0, and a non-null item is parsed with int.Parse.
                    // Worked example: item 2 of null and item 3 of "90" give OperatingTime(0, 90).
                    if (result.Items[2].Item == null)
                    {
                        days = 0;
                    }
                    else
                    {
                        days = int.Parse(result.Items[2].Item);
                    }

                    int sec;
                    if (result.Items[3].Item == null)
                    {
                        sec = 0;
                    }
                    else
                    {
                        sec = int.Parse(result.Items[3].Item);
                    }

                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, new OperatingTime(days, sec));
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.LoadWeighed:
                    // Item 2 is parsed as a double with Utilities.NumberFormat, and item 3 is
                    // parsed by Unit.Parse.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, new Weight(double.Parse(result.Items[2].Item, Utilities.NumberFormat), Unit.Parse(result.Items[3].Item)));
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.ServiceInterval:
                case DataID.OperatingHoursSinceLastService:
                    // Any status other than Success, such as the SyntaxError these two IDs are
                    // allowed to pass, stores -1 wrapped in a DataItem marked Invalid instead of
                    // leaving the item unset.
                    if (result.Status == ResponseStatus.Success)
                    {
                        dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, int.Parse(result.Items[2].Item));
                    }
                    else
                    {
                        DataItem dataItem = new DataItem(this.CurrentDataItem, -1, DataItemState.Invalid);
                        dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, dataItem);
                    }
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.ApplicationActivationCounters:
                    // Lines with two or fewer items add nothing. Each other line adds item 2 as
                    // the key and item 3 as the count to the stored dictionary. Dictionary.Add
                    // throws ArgumentException if that key is already present.
                    if (result.Items.Count > 2)
                    {
                        dataResult.DataItem = this.DeviceDataBlock.GetData(id);

                        Dictionary<int, int> appActCounters = dataResult.DataItem.Data as Dictionary<int, int>;
                        if (dataResult.DataItem.Data == null)
                        {
                            appActCounters = new Dictionary<int, int>();
                        }
                        appActCounters.Add(int.Parse(result.Items[2].Item), int.Parse(result.Items[3].Item));
                        dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, appActCounters);
                    }

                    if (result.Status == ResponseStatus.MoreResponsesPending)
                    {
                        // further processing to be done
                        return ResponseType.IntermediateData;
                    }
                    else
                    {
                        return ResponseType.FinalData;
                    }
                case DataID.MemoryBlocks:
                    if (result.Status == ResponseStatus.MoreResponsesPending)
                    {
                        // Dashed separator lines are not stored and clear memoryBlocksInitialized.
                        if (result.RawData.StartsWith("------"))
                        {
                            this.memoryBlocksInitialized = false;
                            // do nothing, do not want these lines as output
                        }
                        else
                        {
                            // Takes the text after the last space. LastIndexOf returns -1 when
                            // there is no space, so the whole line is used. Only text beginning
                            // with "BAD" is stored, and it sets the flag.
                            string respWithoutHex = result.RawData.Substring(result.RawData.LastIndexOf(' ') + 1);
                            if (respWithoutHex.StartsWith("BAD"))
                            {
                                this.memoryBlocksInitialized = true;
                                dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, respWithoutHex);
                            }
                        }
                        return ResponseType.IntermediateData;
                    }
                    else if (result.Status == ResponseStatus.Success)
                    {
                        // if memory blocks have not been intialized, this will be the only response item (status == success)
                        if (!this.memoryBlocksInitialized)
                        {
                            dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, "N/A");
                        }
                    }

                    goto case DataID.ModExtCalibrationWeight;

                case DataID.GetCsaActiveStatus:
                    // Both CSA items read item 3. The status is an int, and the factor is a double
                    // parsed with Utilities.NumberFormat.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, int.Parse(result.Items[3].Item));
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.GetCsaCorrectionFactor:
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, double.Parse(result.Items[3].Item, Utilities.NumberFormat));
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.InquireWeighingMode:
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.InquireEnvironmentSettings:
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, result.Items[2].Item);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.InquirePowerUpTime:
                    // Items 2 to 5 are parsed as four ints for OperatingTime. A missing item
                    // throws from the Items indexer.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, new OperatingTime(int.Parse(result.Items[2].Item), int.Parse(result.Items[3].Item), int.Parse(result.Items[4].Item), int.Parse(result.Items[5].Item)));
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.InquireSoftwareVersionList:
                    if (result.Status == ResponseStatus.MoreResponsesPending)
                    {
                        // Every pending line is also written to the console before it is parsed.
                        string s = string.Format("***** result={0}", result.RawData.ToString());
                        System.Console.WriteLine("{0}", s);
                        string[] arr = result.RawData.Split(' ');
                        // A third space-separated token of "0" marks the first line of a new list,
                        // so entries from an earlier read are cleared here.
                        if (arr[2] == "0") listSWVersion.Clear();

                        // Worked example: a raw line with prefix tokens followed by a quoted A and
                        // a quoted B splits on double quotes into the prefix, A, a space, B and an
                        // empty tail. Entries 1 and 3 give "A;B".
                        string[] item = result.RawData.Split('"');
                        listSWVersion.Add(item[1] + ";" + item[3]);

                        return ResponseType.IntermediateData;
                    }
                    else if (result.Status == ResponseStatus.Success)
                    {
                        // The final Success line adds its own entry and then passes the whole list
                        // to SetData.
                        string[] item = result.RawData.Split('"');
                        listSWVersion.Add(item[1] + ";" + item[3]);
                        dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, listSWVersion);
                        goto case DataID.ModExtCalibrationWeight;
                    }
                    else if (result.Status == ResponseStatus.SyntaxError)
                    {
                        // Cannot set this as an invalid data as it conflicts with
                        // the use of invalid data to track missing parameters
                        goto case DataID.ModExtCalibrationWeight;
                    }
                    // Any other status finishes without storing.
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.InquireHardwareIdentificationNumber:
                    {
                        if (result.Status == ResponseStatus.Success)
                        {
                            // Stores the third space-separated token of the raw line. A
                            // non-Success reply finishes without storing anything.
                            string[] item = result.RawData.Split(' ');
                            dataResult.DataItem = this.DeviceDataBlock.SetData(CurrentDataItem, item[2]);
                        }

                        goto case DataID.ModExtCalibrationWeight;
                    }

                case DataID.ProductRevision:
                    {
                        if (result.Status == ResponseStatus.Success)
                        {
                            // Same parse as the hardware number: the third space-separated token
                            // on Success, and nothing stored otherwise.
                            string[] item = result.RawData.Split(' ');
                            dataResult.DataItem = this.DeviceDataBlock.SetData(CurrentDataItem, item[2]);
                        }

                        goto case DataID.ModExtCalibrationWeight;
                    }

                case DataID.GetBridgeMinWeighMethods:
                case DataID.GetBridgeMinWeighLimit:
                case DataID.GetAllMinWeighSettings:
                    // This DataItem holds the current line's Items and is returned to the caller
                    // without being written to DeviceDataBlock, so each line reaches the caller
                    // separately.
                    DataItem dataitem = new DataItem(this.CurrentDataItem, result.Items);
                    dataResult.DataItem = dataitem;
                    if (result.Status != ResponseStatus.MoreResponsesPending)
                    {
                        goto case DataID.ModExtCalibrationWeight;
                    }
                    else
                    {
                        return ResponseType.IntermediateData;
                    }

                case DataID.ServiceWeighingSettings:
                case DataID.AutoZeroFunctionSettingsSelectable:
                case DataID.WeighingModesSelectable:
                case DataID.EnvironmentConditionsSelectable:
                case DataID.ValueReleaseSelectable:
                case DataID.ReadabilitySelectable:
                    {
                        // On Success the whole raw line, split on spaces, is stored as a string
                        // array. Any other status stores String.Empty.
                        string[] returnParams = result.RawData.Split(' ');
                        // if response was success, we set the data item value
                        if (result.Status == ResponseStatus.Success)
                            dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, returnParams);
                        else
                            dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, String.Empty);

                        goto case DataID.ModExtCalibrationWeight;
                    }

                case DataID.ProductionDate:
                    ProductionDate productionDate = new ProductionDate(int.Parse(result.Items[2].Item), int.Parse(result.Items[3].Item), int.Parse(result.Items[4].Item));
                    // Items 2, 3 and 4 are passed in that order to ProductionDate, and the result
                    // is always marked valid. Parse failures throw from int.Parse.
                    productionDate.IsValid = true;
                    dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, productionDate);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.ServiceWeighingSettingsGetCommand:
                    CommandID getCommandID = CommandID.None;
                    CommandID setCommandID = CommandID.None;
                    // Probes which settings commands the device accepts. A Success reply selects
                    // the plain Get/Set pair, and any other status that reaches here selects the
                    // XM1084 pair. Both chosen IDs are stored as data items.
                    if (result.Status == ResponseStatus.Success)
                    {
                        getCommandID = CommandID.GetServiceWeighingSettings;
                        setCommandID = CommandID.SetServiceWeighingSettings;
                    }
                    else
                    {
                        getCommandID = CommandID.GetServiceWeighingSettingsXM1084;
                        setCommandID = CommandID.SetServiceWeighingSettingsXM1084;
                    }
                    dataResult.DataItem = this.DeviceDataBlock.SetData(DataID.ServiceWeighingSettingsGetCommand, getCommandID);
                    this.DeviceDataBlock.SetData(DataID.ServiceWeighingSettingsSetCommand, setCommandID);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.GetFactAdjustmentProcedure:
                    // Stores the whole CommandResult object, not a parsed value.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(id, result);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.FunctionBlockInputValue:
                    // Stores the item object at index 3, not its Item text.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(DataID.FunctionBlockInputValue, result.Items[3]);
                    goto case DataID.ModExtCalibrationWeight;

                case DataID.PasswordResetAdminCommand:
                    // Stores the unparsed raw reply line.
                    dataResult.DataItem = this.DeviceDataBlock.SetData(DataID.PasswordResetAdminCommand, result.RawData);
                    goto case DataID.ModExtCalibrationWeight;

                // Cases for data that require multiple commands to get
                    // TDNR & TDNxx, Rev, Ser, Version are excluded from devices
                // Data gets processed via last case provided below default
                case DataID.ModExtCalibrationWeight:
                case DataID.Block43:
                case DataID.BootNumber:
                case DataID.StartUpVersion:
                case DataID.MonitorVersion:
                case DataID.InquireESD:
                case DataID.FunctionBlockParameterValue:
                    // Shared exit for every case that completes in one step. It is also the direct
                    // result for IDs that have no parsing of their own.
                    return ResponseType.FinalData;

                // Any ID without a case throws, including IDs that GetCommandToReadData can build
                // a command for.
                default: throw new Exception();
            }
        }

        /// <summary>
        /// Returns a new GetDataActivity for the given ID on each call, with no Lotus-specific
        /// setup.
        /// </summary>
        public override GetDataActivity CreateDataGetter(DataID dataID)
        {
            return new GetDataActivity(dataID);
        }

        /// <summary>
        /// Starts an asynchronous upload and returns true once the first line has been sent.
        /// StringReceivedHandler then sends each remaining line as a reply arrives and signals Done
        /// at the end of the stream.
        /// </summary>
        public override bool LoadTDNR(TD typeDef, EventHandler<UpdatedEventArgs> updatedEventHandler)
        {
            ((LotusData)this.DeviceDataBlock).UnknownCommands = 0;

            // Wraps the stream held by the LotusData TypeDef. The stream is rewound so that a
            // repeated load starts again from the first line.
            this.TypeDefStream = new System.IO.StreamReader(((LotusData)this.DeviceDataBlock).TypeDef.Stream);
            this.TypeDefStream.BaseStream.Position = 0;

            if (updatedEventHandler != null)
            {
                // The caller's handler is added to the shared event, and the end-of-stream step
                // removes every subscriber.
                this.TdnrUpdatedEventHandler += updatedEventHandler;
            }

            string nextCommand = this.TypeDefStream.ReadLine();
            // Subscribes before sending, so the reply to the first line is not missed.
            DeviceManager.Instance.CurrentDevice.Interface.StringReceived += StringReceivedHandler;
            DeviceManager.Instance.CurrentDevice.Interface.Send(nextCommand);
            
            return true;
        }

        /// <summary>
        /// Handles one reply per sent line. It counts errors, then either sends the next line and
        /// reports Busy, or reports Done and detaches everything.
        /// </summary>
        private void StringReceivedHandler(object sender, StringReceivedEventArgs e)
        {
            CommandResult response = new CommandResult(e.ReceivedString);
            ActivityResult result = new ActivityResult();

            // SyntaxError and Inaccessible replies are both counted in UnknownCommands, which
            // LoadTDNR resets to 0.
            if (response.Status == ResponseStatus.SyntaxError ||
                response.Status == ResponseStatus.Inaccessible)
            {
                ((LotusData)this.DeviceDataBlock).UnknownCommands += 1;
            }

            // Checked after each reply, so the reply to the last line sent is the one that ends
            // the upload.
            if (this.TypeDefStream.EndOfStream)
            {
                result.State = ActivityEventState.Done;
                if (this.TdnrUpdatedEventHandler != null)
                {
                    this.TdnrUpdatedEventHandler(this, new UpdatedEventArgs(result));
                    if (this.TdnrUpdatedEventHandler != null)
                    {
                        // Every subscriber is removed after the Done notification, so a later
                        // LoadTDNR notifies only the handlers added for it.
                        Delegate[] clientList = this.TdnrUpdatedEventHandler.GetInvocationList();
                        foreach (var d in clientList)
                            this.TdnrUpdatedEventHandler -= d as EventHandler<UpdatedEventArgs>;
                    }
                }
                // Detaching keeps later strings from the interface from being handled as upload
                // replies.
                DeviceManager.Instance.CurrentDevice.Interface.StringReceived -= StringReceivedHandler;
            }
            else
            {
                // Sends the next line and reports Busy to the subscribers, without checking the
                // reply's status first.
                string nextCommand = this.TypeDefStream.ReadLine();
                DeviceManager.Instance.CurrentDevice.Interface.Send(nextCommand);
                result.State = ActivityEventState.Busy;
                if (this.TdnrUpdatedEventHandler != null)
                {
                    this.TdnrUpdatedEventHandler(this, new UpdatedEventArgs(result));
                }
            }
        }
    }
}
