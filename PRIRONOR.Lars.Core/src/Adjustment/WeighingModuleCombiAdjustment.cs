/*
 * Runs a two-load combination calibration through a series of Execute calls and turns each command
 * response into the shared CalibrationResult. The first Execute call, made while Result is not yet
 * initialized, resets the protocol flags, creates the result, reports it as begun and returns
 * without reading any arguments. Later calls take a function code in args[0]. SetData stores both
 * loads in the device data block. GetData reads them back and sends the combination calibration
 * command with their values. Responses arrive in OnExecuteCommandUpdatedEvent, which maps the
 * response status and the third response item to a calibration state and prompt before calling
 * Update.
 */
using System;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// This class represents the combination adjustment of a WeighingModule
    /// which is using the LARS protocol.
    /// </summary>
    public class WeighingModuleCombiAdjustment : AdjustmentBase
    {
        /// <summary>
        /// The current device
        /// </summary>
        PRIRONOR.DevicePackage.Devices.Device myDevice = null;
        /// <summary>
        /// First Calibration load
        /// </summary>
        private Weight load1 = null;
        /// <summary>
        /// Second Calibration load
        /// </summary>
        private Weight load2 = null;
        /// <summary>
        /// Calibration result
        /// </summary>
        private CalibrationResult calibrationResult = null;
        /// <summary>
        /// Initializes a new instance of the WeighingModuleCombiAdjustment class
        /// </summary>
        public WeighingModuleCombiAdjustment()
        {
            myDevice = PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice;
        }

        /// <summary>
        /// This method will be called when this Method class will be executed
        /// </summary>
        /// <returns>true if the method is executed successfully; otherwise, false</returns>
        public override bool Execute(params object[] args)
        {
            // Only the first call takes this branch; setting Initialized sends every later call on
            // to the argument handling below.
            if (Result.Initialized == false)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                // AdjustmentResult and the field refer to the same object, so changes made in the
                // event handler are visible through both.
                AdjustmentResult = calibrationResult = new CalibrationResult();

                calibrationResult.AdjustmentType = AdjustmentTypes.Combination;
                calibrationResult.StartTime = DateTime.Now;

                Result.Data = calibrationResult;
                Result.State = ActivityEventState.ActionBegan;
                Result.Initialized = true;

                Update();

                return true;
            }

            // SetData expects Weight values in args[1] and args[2]; a missing or mistyped argument
            // throws from the index or the cast. Function codes other than SetData and GetData do
            // nothing and still return true.
            if (args.Length > 0)
            {
                DevicePackageFunction function = (DevicePackageFunction)args[0];
                switch (function)
                {
                    case DevicePackageFunction.SetData:
                        load1 = (Weight)args[1];
                        load2 = (Weight)args[2];
                        // Both loads go into the data block so that a later GetData call can read
                        // them back from there.
                        DeviceContext.SetDataToDataBlock(DataID.CalibrationLoad1, load1);
                        DeviceContext.SetDataToDataBlock(DataID.CalibrationLoad2, load2);
                        break;
                    case DevicePackageFunction.GetData:
                        DataItem dataItem;
                        // GetData takes the loads from the data block rather than from the fields,
                        // so it uses whatever the block currently holds.
                        dataItem = DeviceContext.GetDataFromDataBlock(DataID.CalibrationLoad1);
                        load1 = (Weight)dataItem.Data;
                        dataItem = DeviceContext.GetDataFromDataBlock(DataID.CalibrationLoad2);
                        load2 = (Weight)dataItem.Data;

                        // Only the numeric values of the two loads are sent; the device's answers
                        // come back through OnExecuteCommandUpdatedEvent.
                        ExecuteCommand(CommandID.WM_COMBI_CALIB, new CommandArgs(load1.Value, load2.Value));
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Event called when an updated event is received from the UpdatedEventArgs class
        /// </summary>
        /// <param name="sender">Source of the event, LarsCore raise this event</param>
        /// <param name="e">UpdatedEventArgs contains LarsCore data returned </param>
        /// <remarks>Read Lars commands response</remarks>
        protected override void OnExecuteCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            CommandResult methodResult = (CommandResult)e.Result.Data;

            // EndTime is overwritten on every response, including intermediate ones, so it ends up
            // holding the time of the last response.
            calibrationResult.EndTime = DateTime.Now;

            if (methodResult.Status == ResponseStatus.NoAnswer)
            {
                Result.Error = DevicePackageError.MethodExecutingTimeout;
                Result.State = ActivityEventState.ActionFailed;
                Update();
            }
            else if (methodResult.Status == ResponseStatus.BadRequest)
            {
                // Display Cal Error Message defined by the manufacturer
                string rid0State = methodResult.Items[2].Item;
                // Only "0" and "1" are mapped to errors; any other value leaves Result unchanged
                // and raises no Update. The response must contain at least three items.
                switch (rid0State)
                {
                    case "0":
                        Result.Error = DevicePackageError.LarsErrorStateZero;
                        Result.State = ActivityEventState.ActionFailed;
                        Update();
                        break;
                    case "1":
                        Result.Error = DevicePackageError.LarsErrorStateOne;
                        Result.State = ActivityEventState.ActionFailed;
                        Update();
                        break;
                }
            }
            else
            {
                Result.Data = calibrationResult;

                if (methodResult.Status == ResponseStatus.InProgress)
                {                    
                    // While the device reports InProgress, the step is shown as the tare stage
                    // with an empty prompt.
                    calibrationResult.State = (int)CalDocConstants.CalibStates.CalibTare;
                    calibrationResult.Prompt = String.Empty;

                    Result.State = ActivityEventState.ActionInProgress;
                    Update();

                }
                else if (methodResult.Status == ResponseStatus.ConditionNotMet)
                {
                    Result.Error = DevicePackageError.DeviceConditionsNotMetBefore;

                    Result.State = ActivityEventState.ActionFailed;
                    
                    Update();
                }
                else
                {
                    // Every remaining status is marked ActionUpdated, but only Done goes on to
                    // raise an Update.
                    Result.State = ActivityEventState.ActionUpdated;

                    if (methodResult.Status == ResponseStatus.Done)
                    {

                        // The third item is parsed only when it is Acceptable; int.Parse throws if
                        // it is not numeric.
                        if (methodResult.Items[2].Status == DataItemState.Acceptable)
                        {
                                // 0 = one load present
                                // 1 = bad load present                            
                                // 2 = empty
                                // 3 = goods needed
                                // 4 = Calibration process started and finished with success 

                                int ststeps = int.Parse(methodResult.Items[2].Item);
                                // For example, an item of "3" gives CalibAddLoad. A value outside
                                // 0 to 4 keeps the previous state.
                                switch (ststeps)
                                {
                                    case 0:
                                        calibrationResult.State = (int)CalDocConstants.CalibStates.CalibWeightLoad1;
                                        break;
                                    case 1:
                                        calibrationResult.State = (int)CalDocConstants.CalibStates.CalibWrongLoad;
                                        break;
                                    case 2:
                                        calibrationResult.State = (int)CalDocConstants.CalibStates.CalibEmpty;
                                        break;
                                    case 3:
                                        calibrationResult.State = (int)CalDocConstants.CalibStates.CalibAddLoad;
                                        break;
                                    case 4:
                                        calibrationResult.State = (int)CalDocConstants.CalibStates.CalibFinished;
                                        break;
                                    default:
                                        break;
                                }
                            // A fourth item takes priority as the prompt, with its double quotes
                            // removed, so text sent in quotes is shown without them.
                            if (methodResult.Items.Count > 3)
                            {
                                calibrationResult.Prompt = methodResult.Items[3].Item;
                                calibrationResult.Prompt = calibrationResult.Prompt.Replace("\"", String.Empty);
                            }
                            else
                            {
                                // When no prompt item is present, step 1 shows the first load and
                                // step 2 shows the second, both formatted with ToString(false).
                                if (ststeps == 1)
                                {
                                    calibrationResult.Prompt = load1.ToString(false);
                                }

                                if (ststeps == 2)
                                {
                                    calibrationResult.Prompt = load2.ToString(false);
                                }
                            }

                            Update();
                        }
                        else
                        {
                            // -1 marks a step value that was not Acceptable.
                            calibrationResult.State = -1;
                            calibrationResult.Prompt = String.Empty;

                            Update();
                        }
                    }
                }
            }
        }
    }
}
