/*
 * Runs calibration-related device tests as activities that send commands through an ExecuteCommand
 * and react to its replies in the Updated handler. PrepareCalibrationTest and WeighingSettingsTest
 * first run GetServiceWeighingSettingsSelectableItems on device types whose name contains "/A" or
 * "/M". Only after that activity reports do they list calibrations or report Start.
 * ToleranceProfileManagerTest chains a delete, a profile define and one define command per
 * min-weigh entry, taking each step from the previous reply. In every class, Result.Initialized
 * separates the first Execute call, which sets up, from later calls that carry a function code in
 * args[0].
 */
using System.Collections.Generic;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core.Data;
using ValueRelease = PRIRONOR.Lars.Core.Data.ValueRelease;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Lists the device's calibrations with their linked tolerance profiles into a
    /// DaVinciManagerTestResult and reports Start when the listing ends. A later call writes
    /// weighing settings and reports Completed when that write succeeds.
    /// </summary>
    public class PrepareCalibrationTest : CalibrationManagerTest
    {
        #region Felder
        /// <summary>
        /// Set only while the selectable-items activity runs. Its Updated handler and End both
        /// unsubscribe, end it and null it, and End checks for null, so it is not ended twice.
        /// </summary>
        Activity getServiceWeighingSettingsSelectableItems;
        #endregion

        public PrepareCalibrationTest()
        {
            // The result object is made before any Execute, so the calibration list of each new
            // instance starts empty.
            testresult = new DaVinciManagerTestResult();
        }

        /// <summary>
        /// Tears down the selectable-items activity only if End comes before that activity's
        /// Updated event. The handler is detached first, so a late event cannot start the
        /// calibration request.
        /// </summary>
        public override void End()
        {
            if (getServiceWeighingSettingsSelectableItems != null)
            {
                getServiceWeighingSettingsSelectableItems.Updated -= GetServiceWeighingSettingsSelectableItems_Updated;
                getServiceWeighingSettingsSelectableItems.End();
                getServiceWeighingSettingsSelectableItems = null;
            }

            base.End();
        }
        public override bool Execute(params object[] args)
        {
            if (!this.Result.Initialized)
            {
                // The first call makes a fresh map and command. Command_Updated is hooked before
                // any command is sent, so no reply arrives unhandled.
                toleranceProfilesWithLinkedCalibrations = new Dictionary<int, int>();
                command = new ExecuteCommand();
                command.Updated += Command_Updated;
                string device = DeviceManager.Instance.GetDeviceTypeName();
                // On device types whose name contains "/A" or "/M", the GetCalibration request
                // waits for the selectable-items activity to report. Other devices ask for
                // calibrations at once.
                if (device.Contains("/A") || device.Contains("/M"))
                {
                    getServiceWeighingSettingsSelectableItems = new GetServiceWeighingSettingsSelectableItems();
                    getServiceWeighingSettingsSelectableItems.Updated += GetServiceWeighingSettingsSelectableItems_Updated;
                    getServiceWeighingSettingsSelectableItems.Execute();
                }
                else
                {
                    command.Execute(CommandID.GetCalibration);
                }
            }
            else
            {
                // Later calls expect a DevicePackageFunction in args[0]. Only
                // LOAD_CALIBRATION_WEIGHING_SETTINGS is acted on, with args[1] as the
                // WeighingSettings to send.
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.LOAD_CALIBRATION_WEIGHING_SETTINGS)
                {
                    WeighingSettings settings = args[1] as WeighingSettings;
                    CommandArgs cmdArgs;

                    // The five settings go as integers in the order mode, environment, value
                    // release, auto-zero, readability, the same order
                    // WeighingSettingsTest.SetToDevice uses.
                    cmdArgs = new CommandArgs((int)settings.WeighingMode, (int)settings.WeighingEnvironment, (int)settings.ValueRelease, (int)settings.AutoZero, (int)settings.Readability);
                    // The set command's ID is read from the current device's data block rather
                    // than fixed. For that reason, the Success case accepts either
                    // SetServiceWeighingSettings or SetServiceWeighingSettingsXM1084.
                    DataItem commandDataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceWeighingSettingsSetCommand);
                    CommandID command2Execute = (CommandID)commandDataItem.Data;

                    command.Execute(command2Execute, cmdArgs);
                }
            }

            // Returns true on every path; outcomes are reported only through Update events.
            return true;
        }

        /// <summary>
        /// Handles every reply of the shared command, and the reply ID tells which request it
        /// answers. On the four error statuses, the failing command ID goes into Result.Data and
        /// the status is mapped to a DevicePackageError.
        /// </summary>
        protected override void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;

            switch (commandResult.Status)
            {
                case ResponseStatus.MoreResponsesPending:
                    // Each reply line before the last for GetCalibration is one calibration,
                    // collected with the tolerance profiles linked to it.
                    if (commandResult.ID == (int)CommandID.GetCalibration)
                    {
                        CalibrationData calibrationData = new CalibrationData(commandResult.Items);
                        calibrationData.ListLinkedToleranceProfiles.AddRange(GetToleranceProfileIDsLinkedToCalibraion(calibrationData.CalibrationID));
                        testresult.ListCalibrationData.Add(calibrationData);
                    }
                    break;
                // The final reply ends the GetCalibration listing; only then is the test
                // initialized and Start reported.
                case ResponseStatus.Success:
                    if (commandResult.ID == (int)CommandID.GetCalibration)
                    {
                        Result.Initialized = true;
                        Result.Data = testresult;
                        Update(ActivityEventState.Start);
                    }
                    // A successful settings write ends the test with Completed. Result.Data is set
                    // to the calibration listing here as well.
                    if (commandResult.ID == (int)CommandID.SetServiceWeighingSettings || commandResult.ID == (int)CommandID.SetServiceWeighingSettingsXM1084)
                    {
                        Result.Initialized = true;
                        Result.Data = testresult;
                        Update(ActivityEventState.Completed);
                    }
                    break;
                // Each error status stores the command ID as Result.Data, so a listener can tell
                // whether the listing or the settings write failed.
                case ResponseStatus.Canceled:
                    Result.Data = commandResult.ID;
                    Result.Error = DevicePackageError.CommandCancelled; 
                    Update(ActivityEventState.Error);
                    break;
                case ResponseStatus.Invalid:
                    Result.Data = commandResult.ID;
                    Result.Error = DevicePackageError.CommunicationLogicalErrorsCommandInvalid;
                    Update(ActivityEventState.Error);
                    break;
                case ResponseStatus.Timeout:
                    Result.Data = commandResult.ID;
                    Result.Error = DevicePackageError.CommunicationReceiveTimeout;
                    Update(ActivityEventState.Error);
                    break;
                case ResponseStatus.Failure:
                    Result.Data = commandResult.ID;
                    Result.Error = DevicePackageError.CommunicationLogicalErrorsCommandFailed;
                    Update(ActivityEventState.Error);
                    break;
                // Any other status passes without an event.
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs on the first update from the selectable-items activity, whatever its state, since e
        /// is not read. The activity is detached and ended, and then calibrations are requested,
        /// continuing the path begun in Execute.
        /// </summary>
        private void GetServiceWeighingSettingsSelectableItems_Updated(object sender, UpdatedEventArgs e)
        {
            getServiceWeighingSettingsSelectableItems.Updated -= GetServiceWeighingSettingsSelectableItems_Updated;
            getServiceWeighingSettingsSelectableItems.End();
            getServiceWeighingSettingsSelectableItems = null;
            command.Execute(CommandID.GetCalibration);
        }
    }

    /// <summary>
    /// Reads and writes the device's weighing settings. The first Execute prepares and reports
    /// Start. A later call with no arguments reads the settings and reports them as Updated, and a
    /// call with one WeighingSettings argument writes them and reports Completed.
    /// </summary>
    public class WeighingSettingsTest : Activity
    {
        #region Felder
        private WeighingSettingsTestResult testresult;
        /// <summary>
        /// Holds the last settings passed in for writing.
        /// </summary>
        private WeighingSettings settings;
        private ExecuteCommand command;
        private Activity getServiceWeighingSettingsSelectableItems;
        #endregion

        public WeighingSettingsTest()
        {
            testresult = new WeighingSettingsTestResult();
        }

        /// <summary>
        /// Ends the command if one was made, and then tears down a selectable-items activity that
        /// has not yet reported.
        /// </summary>
        public override void  End() 
        {
            if (command != null)
                command.End();

            if (getServiceWeighingSettingsSelectableItems != null)
            {
                getServiceWeighingSettingsSelectableItems.Updated -= GetServiceWeighingSettingsSelectableItems_Updated;
                getServiceWeighingSettingsSelectableItems.End();
                getServiceWeighingSettingsSelectableItems = null;
            }

            base.End();
        }

        public override bool Execute(params object[] args)
        {
            if (!this.Result.Initialized)
            {
                // Initialized is set before any command is sent, so a second Execute that arrives
                // before Start already takes the read/write branch.
                Result.Initialized = true;
                command = new ExecuteCommand();
                command.Updated += Command_Updated;
                string device = DeviceManager.Instance.GetDeviceTypeName();
                // Uses the same device-name split as PrepareCalibrationTest. Other devices get
                // Start at once, without any query.
                if (device.Contains("/A") || device.Contains("/M"))
                {
                    getServiceWeighingSettingsSelectableItems = new GetServiceWeighingSettingsSelectableItems();
                    getServiceWeighingSettingsSelectableItems.Updated += GetServiceWeighingSettingsSelectableItems_Updated;
                    getServiceWeighingSettingsSelectableItems.Execute();
                }
                else
                {
                    Update(ActivityEventState.Start);
                }
            }
            else
            {
                // With no arguments, the get command's ID comes from the device data block; one
                // argument means a write; any other count does nothing.
                if (args.Length == 0)
                {
                    DataItem commandDataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceWeighingSettingsGetCommand);
                    CommandID commandID = (CommandID)commandDataItem.Data;
                    command.Execute(commandID);
                }
                else if (args.Length == 1)
                {
                    settings = (WeighingSettings)args[0];
                    SetToDevice(settings);
                }
            }

            return true;
        }

        private void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;

            switch (commandResult.Status)
            {
                case ResponseStatus.Success:
                    // Both weighing-settings answers are parsed into WeighingSettings.
                    if (commandResult.ID == (int)CommandID.GetServiceWeighingSettings || commandResult.ID == (int)CommandID.GetServiceWeighingSettingsXM1084)
                    {
                        WeighingSettings weighingSettings = new WeighingSettings(commandResult);
                        Result.Data = weighingSettings;
                        // The parsed settings go out as Result.Data with Updated, and the test
                        // stays open for a write.
                        Update(ActivityEventState.Updated);
                    }
                    // A successful write reports Completed without touching Result.Data, which
                    // keeps the last read settings or its earlier value.
                    if (commandResult.ID == (int)CommandID.SetServiceWeighingSettings || commandResult.ID == (int)CommandID.SetServiceWeighingSettingsXM1084)
                    {
                        Update(ActivityEventState.Completed);
                    }
                    break;
                case ResponseStatus.Canceled:
                    // Errors set only Result.Error, and Result.Data keeps its previous value.
                    Result.Error = DevicePackageError.CommandCancelled; 
                    Update(ActivityEventState.Error);
                    break;
                case ResponseStatus.Invalid:
                    Result.Error = DevicePackageError.CommunicationLogicalErrorsCommandInvalid;
                    Update(ActivityEventState.Error);
                    break;
                case ResponseStatus.Failure:
                    Result.Error = DevicePackageError.CommunicationLogicalErrorsCommandFailed;
                    Update(ActivityEventState.Error);
                    break;
                // Reply lines before the last are partial and are ignored; any unlisted status,
                // Timeout among them, ends the test.
                case ResponseStatus.MoreResponsesPending:
                    break;
                default:
                    Update(ActivityEventState.End);
                    break;
            }
        }
        /// <summary>
        /// Sends the five settings as integers with the set command whose ID is read from the data
        /// block. The reply comes back to Command_Updated either as Success for one of the two
        /// set-command IDs or as an error status.
        /// </summary>
        private void SetToDevice(WeighingSettings weighingSettings)
        {
            WeighingMode weighingMode = weighingSettings.WeighingMode;
            WeighingEnvironment weighingEnvironment = weighingSettings.WeighingEnvironment;
            ValueRelease valueRelease = weighingSettings.ValueRelease;
            AutoZero autoZero = weighingSettings.AutoZero;
            Readability readability = weighingSettings.Readability;
            DataItem commandDataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ServiceWeighingSettingsSetCommand);
            CommandID commandId = (CommandID)commandDataItem.Data;
            command.Execute(commandId, new CommandArgs((int)weighingMode, (int)weighingEnvironment, (int)valueRelease, (int)autoZero, (int)readability));
        }

        /// <summary>
        /// Any update from the selectable-items activity ends that activity and reports Start; its
        /// result is not read.
        /// </summary>
        private void GetServiceWeighingSettingsSelectableItems_Updated(object sender, UpdatedEventArgs e)
        {
            getServiceWeighingSettingsSelectableItems.Updated -= GetServiceWeighingSettingsSelectableItems_Updated;
            getServiceWeighingSettingsSelectableItems.End();
            getServiceWeighingSettingsSelectableItems = null;
            Update(ActivityEventState.Start);
        }
    }

    /// <summary>
    /// Result holder with four string lists. Each list is made empty in the constructor, so callers
    /// can add to it without a null check.
    /// </summary>
    public class WeighingSettingsTestResult : TestResult
    {
        #region Properties
        public List<string> AutoZeroSelection { get; set; }
        public List<string> WeighingModeSelection { get; set; }
        public List<string> EnvironmentSelection { get; set; }
        public List<string> ValueReleaseSelection { get; set; }
        #endregion

        public WeighingSettingsTestResult()
        {
            AutoZeroSelection = new List<string>();
            WeighingModeSelection = new List<string>();
            EnvironmentSelection = new List<string>();
            ValueReleaseSelection = new List<string>();
        }
    }

    /// <summary>
    /// Manages tolerance profiles on the device. Loading a profile deletes any existing profile
    /// with that ID, defines it anew and then defines each min-weigh entry in turn. It can also
    /// delete a profile on its own or read a profile by number.
    /// </summary>
    public class ToleranceProfileManagerTest : CalibrationManagerTest
    {
        #region Felder
        /// <summary>
        /// Entries defined after the profile header, indexed by minWeighIndexCounter and numbered
        /// from 1 on the device.
        /// </summary>
        List<MinWeighData> minweighDataList;
        /// <summary>
        /// Null means no load is in progress, so a DeleteTolerance reply ends the task instead of
        /// leading to a define.
        /// </summary>
        ToleranceProfileData toleranceProfileDataToLoad;
        int minWeighIndexCounter;
        /// <summary>
        /// Target profile ID. A value of 0 sends the define with ID 0, and the real ID is then
        /// taken from the reloaded profile list.
        /// </summary>
        int toleranceProfileID;
        /// <summary>
        /// Set when the profile header fails to define. The min-weigh entries are still sent, and
        /// the last one reports Error instead of End.
        /// </summary>
        bool loadFailed;
        #endregion

        public ToleranceProfileManagerTest()
        {

        }
        public override bool Execute(params object[] args)
        {
            if (!this.Result.Initialized)
            {
                // The first call is handled by the base class's setup.
                return base.Execute(args);
            }
            else
            {
                // args[1] is the profile and args[2] its min-weigh list. The counter and the
                // failure flag are reset for this load.
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.XM_LoadToleranceProfile) // load tolerance profile
                {
                    toleranceProfileDataToLoad = (ToleranceProfileData)args[1];
                    toleranceProfileID = toleranceProfileDataToLoad.ProfileID;
                    minweighDataList = (List<MinWeighData>)args[2];

                    minWeighIndexCounter = 0;
                    loadFailed = false;

                    // A nonzero ID is deleted first, and the define follows from the delete's
                    // reply; ID 0 is defined directly. Example: profile 3 sends DeleteTolerance(3,
                    // 1) and then DefBeginToleranceProfile(3, ...).
                    if (toleranceProfileID != 0)
                    {
                      command.Execute(CommandID.DeleteTolerance, new CommandArgs(toleranceProfileID, 1));
                    }
                    else
                    {
                        LoadToleranceProfileData();
                    }
                }

                if ((DevicePackageFunction)args[0] == DevicePackageFunction.XM_DeleteToleranceProfile) // delete tolerance profile
                {
                    // Nothing is defined again once the delete answers.
                    toleranceProfileDataToLoad = null;
                    command.Execute(CommandID.DeleteTolerance, new CommandArgs((int)args[1], 1));
                }

                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Custom_5) // use tolerance profile
                {
                    // args[1] is the profile number to read; its Success reply is passed back as
                    // Result.Data with End.
                    int nr = (int)args[1];
                    command.Execute(CommandID.GetTolerance, new CommandArgs(nr));
                }
            }

            return true;
        }

        /// <summary>
        /// Defines the profile header: the name is wrapped in double quotes, IsDefault goes as 0 or
        /// 1, and the units and the five weighing settings go as integers. Example: name Lab with
        /// IsDefault true gives "Lab" and 1.
        /// </summary>
        private void LoadToleranceProfileData()
        {
            command.Execute(CommandID.DefBeginToleranceProfile
                , new CommandArgs(toleranceProfileDataToLoad.ProfileID
                    , "\"" + toleranceProfileDataToLoad.Name.ToString() + "\""
                    , toleranceProfileDataToLoad.CalibrationID
                    , System.Convert.ToInt32(toleranceProfileDataToLoad.IsDefault)
                    , (int)toleranceProfileDataToLoad.Units
                    , (int)toleranceProfileDataToLoad.WeighingSettings.WeighingMode
                    , (int)toleranceProfileDataToLoad.WeighingSettings.WeighingEnvironment
                    , (int)toleranceProfileDataToLoad.WeighingSettings.ValueRelease
                    , (int)toleranceProfileDataToLoad.WeighingSettings.AutoZero
                    , (int)toleranceProfileDataToLoad.WeighingSettings.Readability)
                );
        }

        /// <summary>
        /// Advances the load sequence by reply ID. Replies that are not handled here fall through
        /// to the base handler.
        /// </summary>
        protected override void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;
            // Every DeleteTolerance answer, failed ones too, goes on to define the profile being
            // loaded; a delete on its own ends with its answer.
            if (commandResult.ID == (int)CommandID.DeleteTolerance)
            {
                if (toleranceProfileDataToLoad == null)
                {
                    Result.Data = commandResult;
                    Update(commandResult.Status == ResponseStatus.Success ? ActivityEventState.End : ActivityEventState.Error);
                    return;
                }
                // reload after deleting the tolerance profile
                LoadToleranceProfileData();
            }
            else
            {
                switch (commandResult.Status)
                {
                    case ResponseStatus.Success:
                        if (commandResult.ID == (int)CommandID.GetToleranceProfileNameList)
                        {
                            // After setup, a list reload means a profile with ID 0 was just
                            // defined. The ProfileID of the list's last entry becomes the target
                            // of the min-weigh entries, which start at the current counter.
                            if (Result.Initialized)
                            {
                                toleranceProfileID = testresult.ListToleranceProfileData[testresult.ListToleranceProfileData.Count - 1].ProfileID;
                                LoadMinWeighSettings(minWeighIndexCounter);
                                return;
                            }
                        }
                        if (commandResult.ID == (int)CommandID.DefBeginToleranceProfile)
                        {
                            // When there are min-weigh entries, ID 0 forces the profile list and
                            // the link map to be cleared and reloaded to learn the new ID, while a
                            // known ID starts the entries at once. With no entries, the task ends
                            // on the header reply.
                            if (minweighDataList.Count > 0)
                            {
                                if (toleranceProfileID == 0)
                                {
                                    testresult.ListToleranceProfileData.Clear();
                                    toleranceProfilesWithLinkedCalibrations.Clear();

                                    // reload tolerance profile list
                                    command.Execute(CommandID.GetToleranceProfileNameList);
                                }
                                else
                                {
                                    // Loading finished, now load new min weigh data.
                                    LoadMinWeighSettings(minWeighIndexCounter);
                                }
                            }
                            else
                            {
                                // This is a dummy profile
                                Result.Data = commandResult;
                                Update(ActivityEventState.End);
                            }
                            return;
                        }
                        if (commandResult.ID == (int)CommandID.DefAppWeighingTolerances)
                        {
                            // The counter is the index just sent, so Count-1 means the last entry.
                            // Example: with 3 entries, the replies at counter 0 and 1 send entries
                            // 2 and 3, and the reply at counter 2 ends the load.
                            if (minWeighIndexCounter + 1 == minweighDataList.Count)
                            {
                                // After a failed header, the stored failure result is given the
                                // DefBeginToleranceProfile ID and reported as Error once all
                                // entries are sent.
                                if (loadFailed)
                                {
                                    ((CommandResult)Result.Data).ID = (int)CommandID.DefBeginToleranceProfile;
                                    Update(ActivityEventState.Error);
                                }
                                else
                                {
                                    Result.Data = commandResult;
                                    Update(ActivityEventState.End);
                                }
                            }
                            else
                            {
                                minWeighIndexCounter++;
                                LoadMinWeighSettings(minWeighIndexCounter);
                            }
                            return;
                        }
                        // A successful profile read is passed back whole with End.
                        if (commandResult.ID == (int)CommandID.GetTolerance)
                        {
                            Result.Data = commandResult;
                            Update(ActivityEventState.End);
                            return;
                        }
                        base.Command_Updated(sender, e);
                        break;
                    case ResponseStatus.Failure:
                    case ResponseStatus.Timeout:
                    case ResponseStatus.Invalid:
                    case ResponseStatus.Canceled:
                        // If the header fails, the entries are replaced by the min-weigh data the
                        // result already holds for this profile ID and sent from the current
                        // counter. If there are none, the load fails at once.
                        if (commandResult.ID == (int)CommandID.DefBeginToleranceProfile)
                        {
                            minweighDataList = testresult.GetMinWeighDataOfToleranceProfile(toleranceProfileID);
                            loadFailed = true;

                            Result.Data = commandResult;
                            if (minweighDataList.Count == 0)
                            {
                                // This is a dummy profile that failed to load
                                Update(ActivityEventState.Error);
                            }
                            else
                            {
                                LoadMinWeighSettings(minWeighIndexCounter);
                            }
                        }
                        else
                        {
                            // Failures of other commands go to the base handler.
                            base.Command_Updated(sender, e);
                        }
                        break;
                    default:
                        base.Command_Updated(sender, e);
                        break;
                }
            }
            
        }

        /// <summary>
        /// Defines entry counter+1 of the target profile; example: counter 0 sends entry 1. The
        /// certificate ID is quoted, accuracy is rounded to 2 places, the safety and expansion
        /// factors to 1, and the tare and smallest net weight to the precision of
        /// sampleWeightReply.
        /// </summary>
        private void LoadMinWeighSettings(int counter)
        {
            command.Execute(CommandID.DefAppWeighingTolerances
                , new CommandArgs(toleranceProfileID
                    , counter + 1
                    , (int)minweighDataList[counter].Type
                    , "\"" + minweighDataList[counter].CertificateID + "\""
                    , Utilities.Round(minweighDataList[counter].Accuracy, 2)
                    , Utilities.Round(minweighDataList[counter].SafetyFactor, 1)
                    , Utilities.Round(minweighDataList[counter].ExpansionFactor,1)
                    , Utilities.Round(minweighDataList[counter].TareValue, sampleWeightReply.Precision)
                    , minweighDataList[counter].TareUnit.Code
                    , Utilities.Round(minweighDataList[counter].SmallestNetWeight, sampleWeightReply.Precision)
                    , minweighDataList[counter].SmallestNetWeightUnit.Code)
                );
        }
    }

    public class ToleranceProfileManagerTestResult : DaVinciManagerTestResult
    {

    }
}
