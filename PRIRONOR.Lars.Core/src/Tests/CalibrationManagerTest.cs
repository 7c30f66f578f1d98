/*
 * Reads a balance's calibration-related configuration in one pass, then sends calibration and
 * weighing-setting changes through the same command object. Nothing is read until GetWeight
 * reports a valid weight. GetSampleWeight_Updated then calls Execute again, which creates the
 * ExecuteCommand and starts the read chain; on some device types a helper activity runs first.
 * Command_Updated moves the chain on one command per final reply, filling the shared testresult
 * and the profile-to-calibration map, and publishes testresult as Result.Data once the
 * calibrations are in. After that, each Execute call carries a function code and a payload, and
 * the outcome comes back through Update as Finished, EndOfDialog or Error.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace PRIRONOR.Lars.Core.Tests
{
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.Task;
    using PRIRONOR.DevicePackage.Devices;
    using PRIRONOR.DevicePackage.IO;
    using PRIRONOR.DevicePackage.DataTypes;
    using Data;

    /// <summary>
    /// CalibrationManagerTests
    /// </summary>
    public class CalibrationManagerTest : Activity
    {
        /// <summary>
        /// Collects the settings, units, capacity, profiles, min-weigh sets and calibrations read
        /// during the chain; it becomes Result.Data only when the calibrations reply succeeds.
        /// </summary>
        protected DaVinciManagerTestResult testresult;

        /// <summary>
        /// Created on the first Execute after the weight arrives and reused for every read step and
        /// every later write request, so Command_Updated tells the steps apart by the reply's ID,
        /// or by CommandID for not-found replies.
        /// </summary>
        protected ExecuteCommand command;

        /// <summary>
        /// Stays null until a valid weight arrives; Execute uses it to choose between asking for
        /// the weight and doing the real work.
        /// </summary>
        protected Weight sampleWeightReply;

        protected GetWeight getSampleWeight; 

        /// <summary>
        /// Holds at most one helper activity at a time, either
        /// GetServiceWeighingSettingsSelectableItems or GetSelectableUnits;
        /// ExtraActivityForLFTDevices_Updated branches on its runtime type and clears the field
        /// before the chain continues.
        /// </summary>
        private Activity extraActivityForLFTDevices;
        
        /// <summary>
        /// Maps tolerance profile ID to calibration ID, only for profiles with a non-zero
        /// calibration ID; it is complete before calibrations are requested because the chain asks
        /// for profiles first.
        /// </summary>
        protected Dictionary<int, int> toleranceProfilesWithLinkedCalibrations;

        public CalibrationManagerTest()
        {
            // The weight request exists from construction, so the first Execute can start it at
            // once; End removes the handler and ends it.
            getSampleWeight = new GetWeight(true);
            getSampleWeight.Updated += new ActivityUpdatedEventHandler(GetSampleWeight_Updated);

            testresult = new DaVinciManagerTestResult();
        }

        /// <summary>
        /// Releases resources after the activity have finished. 
        /// </summary>
        public override void End()
        {
            if (command != null)
            {
                command.End();
            }

            if (getSampleWeight != null)
            {
                // Removing a newly created delegate works because delegates with the same target
                // and method compare equal.
                getSampleWeight.Updated -= new ActivityUpdatedEventHandler(GetSampleWeight_Updated);
                getSampleWeight.End();
                getSampleWeight = null;
            }

            // End may come in the middle of the chain while a helper is still running, so the
            // helper is detached and ended the same way.
            if (extraActivityForLFTDevices != null)
            {
                extraActivityForLFTDevices.Updated -= new ActivityUpdatedEventHandler(ExtraActivityForLFTDevices_Updated);
                extraActivityForLFTDevices.End();
                extraActivityForLFTDevices = null;
            }

            base.End();
        }

        /// <summary>
        /// Executes this activity
        /// </summary>
        /// <param name="args">arguments</param>
        /// <returns>success</returns>
        public override bool Execute(params Object[] args)
        {
            //if we havent gotten the sample weight yet, get it
            if (sampleWeightReply == null)
            {
                // The first call only requests the weight; GetSampleWeight_Updated calls Execute
                // again with no arguments once a valid weight is stored, and that call lands in
                // the branch below.
                getSampleWeight.Execute(false);
            }
            else {
                if (!Result.Initialized)
                {
                    // Reset at the start of each chain so profile links from an earlier run cannot
                    // attach to these calibrations.
                    toleranceProfilesWithLinkedCalibrations = new Dictionary<int, int>();
                    command = new ExecuteCommand();
                    command.Updated += new ActivityUpdatedEventHandler(Command_Updated);

                    string device = DeviceManager.Instance.GetDeviceTypeName();
                    // Device type names containing either marker go through
                    // GetServiceWeighingSettingsSelectableItems first. Its completion handler
                    // reads the same get-command ID from the data block and sends it, so both
                    // paths meet at the weighing-settings reply.
                    if (device.Contains("/A") || device.Contains("/M"))
                    {
                        extraActivityForLFTDevices = new GetServiceWeighingSettingsSelectableItems();
                        extraActivityForLFTDevices.Updated += new ActivityUpdatedEventHandler(ExtraActivityForLFTDevices_Updated);
                        extraActivityForLFTDevices.Execute();
                    }
                    else
                    {
                        // The get command's ID is read from the device data block, which is why
                        // Command_Updated accepts both GetServiceWeighingSettings and its XM1084
                        // variant.
                        DataItem property = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceWeighingSettingsGetCommand);
                        CommandID id = (CommandID)property.Data;
                        command.Execute(id, null);
                    }
                }
                else
                {
                    //Parse arguments
                    if ((DevicePackageFunction)args[0] == DevicePackageFunction.SetWeighingSettings)
                    {
                        // After initialization, args[0] picks the request and args[1] carries its
                        // payload, here a WeighingSettings; the set reply ends with
                        // Update(Finished) in Command_Updated.
                        WeighingSettings settings = args[1] as WeighingSettings;

                        //For compatibility with r850 and RB-2, so they filter out the settings in unavailable modes
                        CommandArgs commandArgument = new CommandArgs((int)settings.WeighingMode, (int)settings.WeighingEnvironment, (int)settings.ValueRelease, (int)settings.AutoZero, (int)settings.Readability);

                        // As with reading, the set command's ID comes from the data block, and
                        // Command_Updated treats both set IDs alike.
                        DataItem property = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceWeighingSettingsSetCommand);
                        CommandID weighingSettingsId = (CommandID)property.Data;
                        command.Execute(weighingSettingsId, commandArgument);
                    }
                    if ((DevicePackageFunction)args[0] == DevicePackageFunction.SetCalibrationData || (DevicePackageFunction)args[0] == DevicePackageFunction.LoadCalibrationFileToTerminal)
                    {
                        // SetCalibrationData and LoadCalibrationFileToTerminal both send the same
                        // ApplyCalibration command; args[1] must be a CalibrationData, and the
                        // success reply is passed back as Result.Data with EndOfDialog.
                        CalibrationData data = args[1] as CalibrationData;
                        // Text fields are wrapped in double quotes and dates are formatted as
                        // year-month-day with dashes, so a certificate ID ABC12 is sent as "ABC12"
                        // with the quotes; the five weighing-setting values follow in the same
                        // order the set-settings command uses.
                        CommandArgs commandArgument = new CommandArgs(data.CalibrationID,
                                                            (int)data.CalibrationType,
                                                            string.Format("\"{0}\"",data.CertificateID),
                                                            string.Format("\"{0}\"",data.Description),
                                                            data.CalibrationDate.ToString("yyyy-MM-dd"),
                                                            data.NextCalibrationDate.ToString("yyyy-MM-dd"),
                                                            data.CalibrationOffset,
                                                            data.CalibrationSlope,
                                                            (int)data.Validity,
                                                            (int)data.WeighingSettings.WeighingMode,
                                                            (int)data.WeighingSettings.WeighingEnvironment,
                                                            (int)data.WeighingSettings.ValueRelease,
                                                            (int)data.WeighingSettings.AutoZero,
                                                            (int)data.WeighingSettings.Readability);

                        command.Execute(CommandID.ApplyCalibration, commandArgument);
                    }
                    if ((DevicePackageFunction)args[0] == DevicePackageFunction.DeleteCalibration)
                    {
                        // args[1] must be a boxed int because the cast is an unboxing conversion;
                        // a success reply ends with EndOfDialog, as ApplyCalibration does.
                        int id = (int)args[1];
                        command.Execute(CommandID.CancelCalibration, new CommandArgs(id));
                    }
                }
            }
            // Always true; success, completion and errors are reported only through Update from
            // the event handlers.
            return true;
        }

        private void ExtraActivityForLFTDevices_Updated(object sender, UpdatedEventArgs e)
        {
            CommandID id = CommandID.None;
            // The helper's runtime type shows which step finished: the settings helper leads to
            // the get-settings command, and the units helper leads to GetMaximumCapacity.
            if (extraActivityForLFTDevices.GetType() == typeof(GetServiceWeighingSettingsSelectableItems))
            {
                DataItem property = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceWeighingSettingsGetCommand);
                id = (CommandID)property.Data;
            }
            else if (extraActivityForLFTDevices.GetType() == typeof(GetSelectableUnits))
            {
                DataItem property = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.GetSelUnitsEnabledConfig);
                // Units are copied only when the data item's status is Read; otherwise
                // BalanceSelectableUnits keeps its earlier value and the chain still goes on to
                // capacity.
                if (property.Status == DataItemState.Read) {
                    testresult.BalanceSelectableUnits = (uint)((SelectableUnits)property.Data).EnabledUnits;
                }

                id = CommandID.GetMaximumCapacity;
            }

            // The helper is detached, ended and cleared before the next command is sent, so the
            // EntryNotFound fallback can place a new helper in the field and this handler cannot
            // run twice for the same helper.
            extraActivityForLFTDevices.Updated -= new ActivityUpdatedEventHandler(ExtraActivityForLFTDevices_Updated);
            extraActivityForLFTDevices.End();
            extraActivityForLFTDevices = null;

            command.Execute(id, null);
        }

        /// <summary>
        /// The read chain runs as a state machine. Each final reply (Success) starts the next command:
        /// weighing settings, selectable units, maximum capacity, current unit, tolerance profiles,
        /// min-weigh data sets, and finally calibrations, which completes the result. An
        /// EntryNotFound on units or capacity switches to a fallback path.
        /// </summary>
        protected virtual void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult response = e.Result.Data as CommandResult;
            // Only MoreResponsesPending and Success carry data forward; the other listed statuses
            // end the activity with an error, and unlisted statuses are ignored.
            switch (response.Status) 
            {
                case ResponseStatus.MoreResponsesPending:
                    // Every reply line before the last carries one record. The records are collected
                    // until the final reply arrives for the same command.
                    if (response.ID == (int)CommandID.GetCalibrations)
                    {
                        CalibrationData calibration = new CalibrationData(response.Items);
                        // The link lookup relies on every profile record having arrived before
                        // GetCalibrations was sent, which fills
                        // toleranceProfilesWithLinkedCalibrations.
                        calibration.ListLinkedToleranceProfiles.AddRange(GetToleranceProfileIDsLinkedToCalibraion(calibration.CalibrationID));
                        testresult.ListCalibrationData.Add(calibration);
                    }
                    else if (response.ID == (int)CommandID.GetToleranceProfiles)
                    {
                        ToleranceProfileData profileData = new ToleranceProfileData(response.Items);
                        testresult.ListToleranceProfileData.Add(profileData);
                        //Link the tolerance profile with the assigned calibration
                        if (profileData.CalibrationID != 0)
                        {
                            // Profiles with calibration ID 0 count as unlinked; Dictionary.Add
                            // throws ArgumentException if the same profile ID is reported twice in
                            // one chain.
                            toleranceProfilesWithLinkedCalibrations.Add(profileData.ProfileID, profileData.CalibrationID);
                        }
                    }
                    else if (response.ID == (int)CommandID.GetAllMinWeighSettings)
                    {
                        MinWeighData measurementData = new MinWeighData(response.Items);
                        testresult.ListMinWeighData.Add(measurementData);
                    }
                    break;

                case ResponseStatus.Success:
                    if (response.ID == (int)CommandID.GetCalibrations)
                    {
                        // This is the only place Initialized becomes true, so Execute handles
                        // function codes only after the whole read chain; Accepted tells the
                        // caller that testresult is ready.
                        Result.Initialized = true;
                        Result.Data = testresult;

                        Update(ActivityEventState.Accepted);
                    }
                    else if (response.ID == (int)CommandID.GetToleranceProfiles)
                    {
                        command.Execute(CommandID.GetAllMinWeighSettings, null);
                    }
                    else if (response.ID == (int)CommandID.GetAllMinWeighSettings)
                    {
                        command.Execute(CommandID.GetCalibrations, null);
                    }
                    else if (response.ID == (int)CommandID.GetWeighingUnit)
                    {
                        // Reached only after maximum capacity was not found. The third item holds
                        // a number and a unit separated by spaces, and the last two tokens are
                        // used: for item text 220.0 "g", MaxWeight becomes 220.0 and the unit is
                        // parsed from g once the quotes are removed.
                        string systemUnitString = response.Items[2].Item.ToString();
                        char[] delimiterChars = { ' ' };
                        string[] measureUnit = systemUnitString.Split(delimiterChars);
                        testresult.MaxWeight = double.Parse(measureUnit[measureUnit.Length - 2], Utilities.NumberFormat);
                        Unit unitSymbol = Unit.Parse(measureUnit[measureUnit.Length - 1].Replace("\"",string.Empty));
                        testresult.MaxWeightUnit = unitSymbol;
                        command.Execute(CommandID.GetToleranceProfiles, null);
                    }
                    else if (response.ID == (int)CommandID.GetMaximumCapacity)
                    {
                        // The fifth item is parsed with Utilities.NumberFormat; the unit comes
                        // from the next reply, Gt_SelectedCurrentUnit.
                        testresult.MaxWeight = double.Parse(response.Items[4].Item, Utilities.NumberFormat);
                        command.Execute(CommandID.Gt_SelectedCurrentUnit, null);
                    }
                    else if (response.ID == (int)CommandID.Gt_SelectedCurrentUnit)
                    {
                        // The third item is an integer code: it is cast to UnitCode,
                        // Unit.GetSymbol maps the member name to a symbol, and that symbol is
                        // parsed into a Unit.
                        string unitSymbolCode = ((UnitCode)int.Parse(response.Items[2].Item)).ToString();

                        Unit unitSymbol = Unit.Parse(Unit.GetSymbol(unitSymbolCode));
                        testresult.MaxWeightUnit = unitSymbol;

                        command.Execute(CommandID.GetToleranceProfiles, null);
                    }
                    else if (response.ID == (int)CommandID.SetServiceWeighingSettings || response.ID == (int)CommandID.SetServiceWeighingSettingsXM1084)
                    {
                        Update(ActivityEventState.Finished);
                    }
                    else if (response.ID == (int)CommandID.ApplyCalibration)
                    {
                        Result.Data = response;
                        Update(ActivityEventState.EndOfDialog);
                    }
                    else if (response.ID == (int)CommandID.CancelCalibration)
                    {
                        Result.Data = response;
                        Update(ActivityEventState.EndOfDialog);
                    }
                    else if (response.ID == (int)CommandID.GetSelectableUnits)
                    {
                        // On this path the third item is parsed as an unsigned integer; on the
                        // helper path the value comes from SelectableUnits.EnabledUnits instead.
                        testresult.BalanceSelectableUnits = uint.Parse(response.Items[2].Item);
                        command.Execute(CommandID.GetMaximumCapacity, null);
                    }
                    else if (response.ID == (int)CommandID.GetServiceWeighingSettings || response.ID == (int)CommandID.GetServiceWeighingSettingsXM1084)
                    {
                        // Either get-settings ID is accepted because the ID sent was read from the
                        // data block.
                        testresult.ServiceWeighingSettings = new Data.WeighingSettings(response);
                        command.Execute(CommandID.GetSelectableUnits, null);
                    }
                    break;
                case ResponseStatus.EndOfPart:
                    // A partial-end reply is not collected; it ends the activity with TooMuchData
                    // and leaves the response in Result.Data.
                    Result.Data = response;
                    Result.Error = DevicePackageError.TooMuchData;

                    Update(ActivityEventState.Error);
                    break;
                case ResponseStatus.EntryNotFound:
                    // This branch checks command.CommandID, the last command sent, rather than
                    // response.ID.
                    if (command.CommandID == CommandID.GetSelectableUnits)
                    {
                        // When the units command finds nothing, the GetSelectableUnits helper
                        // runs; its handler reads the units from the data block and continues with
                        // GetMaximumCapacity, which rejoins the chain.
                        extraActivityForLFTDevices = new GetSelectableUnits();
                        extraActivityForLFTDevices.Updated += new ActivityUpdatedEventHandler(ExtraActivityForLFTDevices_Updated);
                        extraActivityForLFTDevices.Execute();
                    }
                    else if (command.CommandID == CommandID.GetMaximumCapacity)
                    {
                        // When capacity is not found, GetWeighingUnit supplies both capacity and
                        // unit, so its success goes straight to tolerance profiles and
                        // Gt_SelectedCurrentUnit is skipped.
                        command.Execute(CommandID.GetWeighingUnit, null);
                    }
                    else
                    {
                        // A not-found reply for any other command ends the activity with
                        // BadUserdataReceived.
                        Result.Data = response;
                        Result.Error = DevicePackageError.BadUserdataReceived;

                        Update(ActivityEventState.Error);
                    }
                    break;

                case ResponseStatus.ParameterError:
                    Result.Data = response;
                    Result.Error = DevicePackageError.WrongParameter;

                    Update(ActivityEventState.Error);
                    break;

                case ResponseStatus.SystemError:
                    Result.Data = response;
                    Result.Error = DevicePackageError.UnexpectedResultComException;

                    Update(ActivityEventState.Error);
                    break;

                default:
                    break;
            }
        }
        
        /// <summary>
        /// if a calibration was assigned to a tolerance profile, we will have the reference between 
        /// these 2 object, so when we delete a calibration we just have to update the tolerance profile
        /// that was linked with it and reset the value of linked tolerance profile
        /// </summary>
        protected List<int> GetToleranceProfileIDsLinkedToCalibraion(int inCalibrationID) {
            // For example, with links {3→7, 5→7, 6→2}, asking for calibration 7 returns 3 and 5; a
            // calibration with no linked profile gets an empty list.
            List<int> linkedTolerancedProfile = new List<int>();
            foreach (var row in toleranceProfilesWithLinkedCalibrations) {
                if (row.Value == inCalibrationID) {
                    linkedTolerancedProfile.Add(row.Key); 
                }
            }
            return linkedTolerancedProfile;
        }

        private void GetSampleWeight_Updated(object sender, UpdatedEventArgs e)
        {
            if (sampleWeightReply == null) {
                // An abort or a timeout ends the activity with an error and custom code -1000; the
                // weight is not requested again.
                if (e.Result.Error == DevicePackageError.UserAbort || e.Result.Error == DevicePackageError.TimeOut)
                {
                    Result.Error = DevicePackageError.UnexpectedResultComException;
                    Result.CustomError = -1000;
                    Result.State = ActivityEventState.Error;
                    Update(ActivityEventState.Error);
                }
                else {
                    // Because of the outer null check, updates that arrive after a valid weight is
                    // stored are ignored, so Execute is started from here only once.
                    sampleWeightReply = e.Result.Data as Weight;
                    if (sampleWeightReply != null)
                    {
                        // An invalid weight is discarded and the weight asked for again, so a
                        // later reply can still supply a valid weight and start Execute.
                        if (sampleWeightReply.Valid)
                        {
                            Execute();
                        }
                        else
                        {
                            sampleWeightReply = null;
                            getSampleWeight.Execute(false);
                        }
                    }
                }
           }
		}
    }
}
