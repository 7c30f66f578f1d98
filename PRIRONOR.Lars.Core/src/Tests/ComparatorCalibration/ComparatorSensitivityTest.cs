/*
 * Runs a comparator sensitivity test: three readings A, B and C give a difference B − (A + C) / 2,
 * and its distance from the reference weight is checked against the manufacturer specification.
 * The first Execute call creates the timeout and the command. Later calls carry a
 * DevicePackageFunction: Prepare validates the parameters, Command tares or prompts, Stop or
 * TimeOut starts a short timeout whose handler asks for a weight, and Undo or Reset roll readings
 * back. Tare replies arrive in CommandUpdatedEventHandler and readings in OnGetWeightUpdatedEvent,
 * which store everything in the shared CompSensResult. The State on that result steers the steps
 * from Zeroing through WaitingForWithoutWeights and WaitingForWithWeights.
 */
using System;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    public class ComparatorSensitivityTest : TestBase
    {
        /// <summary>
        /// Same object as TestResult, assigned in the constructor; readings, differences,
        /// parameters and the test state all live here and are published through Result.Data.
        /// </summary>
        private ComparatorSensitivityTestResult CompSensResult;
        /// <summary>
        /// Set once Prepare accepts every argument; later Prepare calls then return true without
        /// parsing, so the first accepted parameters stay in force for the test.
        /// </summary>
        private bool parametersHaveBeenSet;
        /// <summary>
        /// Created on the first Execute call and stopped at once. It is started for the internal
        /// tare on a Balance platform and after Stop or TimeOut, and OnTimeout handles its expiry.
        /// </summary>
        private Timeout timeout;
        private ExecuteCommand command;
        /// <summary>
        /// True from sending a tare until its reply or the timeout; the reply moves the draft
        /// shield back only while this is set, and a timeout in Zeroing re-prompts only while it is
        /// set.
        /// </summary>
        private bool waitingForTareResponse;

        public ComparatorSensitivityTest()
            : base(GetWeightMode.ImmediateInDisplayUnit, false)
        {
            // Both fields reference one result object, so the base class working on TestResult and
            // this class working on CompSensResult see the same data.
            TestResult = CompSensResult = new ComparatorSensitivityTestResult();
            parametersHaveBeenSet = false;
        }

        /// <summary>Custom errors of a failed stabilization and of weight settings that do not compare; the comparator screen hands them to its generic error handling.</summary>
        public const int CustomErrorStabilizationFailure = -2;
        public const int CustomErrorWeightSettingCompareFailure = -3;

        /// <summary>
        /// Values a failed Prepare writes into Result.CustomError next to
        /// ActivityInvalidFunctionDatum; callers compare these numbers, so renumbering changes what
        /// they receive.
        /// </summary>
        public enum FunctionError
        {
            InvalidNominalWeight = 0,
            InvalidConventionalWeight = 1,
            InvalidStabilizationTime = 2,
            InvalidTargetDiff = 3,
            InvalidTargetAbs = 4,
            InvalidNumbeOfWeighings = 5,
            // Other spellings the callers use, with the values of the members they name: the
            // sensitivity screen's messages for the conventional weight, the stabilization time
            // and the specification that Prepare refuses.
            NominalWeightInvalid = InvalidNominalWeight,
            ConventionalWeightIsEmpty = InvalidConventionalWeight,
            StabilizationTimeIsEmpty = InvalidStabilizationTime,
            SpecificationIsEmpty = InvalidTargetAbs,
        };

        /// <summary>
        /// Releases the timeout and the command created by the first Execute call before the base
        /// End; the null checks cover an End that comes before that call, and nulling command makes
        /// a repeated End skip it.
        /// </summary>
        public override void End()
        {
            if (timeout != null)
            {
                timeout.StopTimeOut();
                timeout.DeleteTimeout();
            }

            if (command != null)
            {
                command.End();
                command = null;
            }

            base.End();
        }

        /// <summary>
        /// Rebuilds Difference from WeightValues and updates Passed; a sample of -1, as Reset
        /// passes, returns without touching anything.
        /// </summary>
        private void Recalculate(int sample)
        {
            if (sample > -1)
            {
                CompSensResult.PrepForRecalculation();
                // The pass with index 0 always finds weightA null because GetReadingA(-1) returns
                // null, so only index 1 can add a difference, using WeightValues[0], [1] and [2]
                // as A, B and C; with fewer than three readings Difference stays empty after the
                // clear.
                for (int index = 0; index < 2; index++)
                {
                    var weightA = CompSensResult.GetReadingA(index - 1);
                    var weightB = CompSensResult.GetReadingB(index - 1);
                    var weightC = CompSensResult.GetReadingA(index);

                    if (weightA != null && weightB != null && weightC != null)
                    {
                        // Example at NER 4: A 0.0001, B 10.0005 and C 0.0003 give 10.0005 −
                        // (0.0003 + 0.0001) / 2 = 10.0003.
                        CompSensResult.Difference.Add
                            (Math.Round(weightB.Value - (weightC.Value + weightA.Value) / 2, CompSensResult.NER));
                        break;
                    }
                }

                // Passed changes only when a difference exists, and it compares the offset as
                // formatted to NER places; e.g. reference 10.0000 and difference 10.0003 give
                // offset 0.0003, which passes a specification of 0.0005.
                if (CompSensResult.Difference.Count > 0)
                {
                    CompSensResult.Passed =
                        Convert.ToDecimal(CompSensResult.GetSensitivityOffsetAsString())
                        <= Convert.ToDecimal(CompSensResult.ManufacturerSpecification);
                }
            }
        }

        /// <summary>
        /// Drops the last reading and picks the waiting state from how many remain.
        /// </summary>
        protected void Undo()
        {
            if (CompSensResult.WeightValues.Count > 0)
            {
                CompSensResult.WeightValues.RemoveAt(CompSensResult.WeightValues.Count - 1);

                // Recalculate below clears Difference and rebuilds it from the remaining readings,
                // so the list ends up matching them either way.
                if (CompSensResult.State == ComparatorSensitivityState.WaitingForWithoutWeights && CompSensResult.Difference.Count > 0)
                {
                    CompSensResult.Difference.RemoveAt(CompSensResult.Difference.Count - 1);
                }

                // Even count means the next reading is a without-weights one: undoing the third of
                // three readings leaves two and returns to WaitingForWithoutWeights, while one
                // left gives WaitingForWithWeights.
                if (CompSensResult.WeightValues.Count % 2 == 0)
                {
                    CompSensResult.State = ComparatorSensitivityState.WaitingForWithoutWeights;
                }
                else
                {
                    CompSensResult.State = ComparatorSensitivityState.WaitingForWithWeights;
                }

                // Integer division keeps this at 0 until three readings exist.
                CompSensResult.CurrentSampleIndex = CompSensResult.WeightValues.Count / 3;
                // CurrentSample counts readings, so it is decremented before recalculating; with
                // fewer than three readings left Recalculate leaves Difference empty.
                Recalculate(--CompSensResult.CurrentSample);
            }
        }

        /// <summary>
        /// Clears readings, differences, timestamps and counters and returns to
        /// WaitingForWithoutWeights; Recalculate(-1) returns at once, so nothing is rebuilt.
        /// </summary>
        protected void Reset()
        {
            CompSensResult.WeightValues.Clear();
            CompSensResult.CurrentSample = 0;
            CompSensResult.Difference.Clear();
            CompSensResult.StdDevDifference.Clear();
            CompSensResult.State = ComparatorSensitivityState.WaitingForWithoutWeights;
            CompSensResult.CurrentSampleIndex = 0;
            CompSensResult.TimeStamps.Clear();

            Recalculate(-1);
        }

        /// <summary>
        /// The first call only initializes and returns true; each later call expects args[0] to be
        /// a DevicePackageFunction and returns false only when Prepare rejects an argument or
        /// Stop/TimeOut arrives without a request for another reading.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                // Stopped straight after creation so it stays idle until Command or Stop/TimeOut
                // starts it.
                timeout = Timeout.CreateTimeout(1000);
                timeout.TimeoutHandler += OnTimeout;
                timeout.StopTimeOut();
                command = new ExecuteCommand();
                command.Updated += CommandUpdatedEventHandler;
                TestResult.Unit = Unit.Gram;
                base.Execute();
                Result.Initialized = true;
            }
            else
            {
                // Each later call republishes the shared result so the caller sees its current
                // state.
                Result.Data = CompSensResult;
                string function_datum = string.Empty;
                double temp;
                int temp_int;

                // The start time and cell temperature are recorded once, on the first call after
                // initialization, whatever function it carries.
                if (!startTimeRecorded)
                {
                    CompSensResult.StartDateTime = DateTime.Now;
                    GetCellTemperature(true);
                    startTimeRecorded = true;
                }

                switch ((DevicePackageFunction)args[0])
                {
                    case DevicePackageFunction.Prepare:
                        // Once parameters are accepted, repeated Prepare calls succeed without
                        // changing them.
                        if (parametersHaveBeenSet)
                        {
                            return true;
                        }

                        // Every Prepare failure below follows one pattern:
                        // ActivityInvalidFunctionDatum plus a FunctionError code, an Error update,
                        // and a false return.
                        function_datum = (string)args[(int)TestBase.TestPrepIndexes.Reference];
                        if (double.TryParse(function_datum, out temp))
                        {
                            // The tiny threshold rejects zero and negative reference weights.
                            if (temp < 0.000000000001)
                            {
                                Result.Error = DevicePackageError.ActivityInvalidFunctionDatum;
                                Result.CustomError = (int)FunctionError.InvalidNominalWeight;
                                Update(ActivityEventState.Error);
                                return false;
                            }
                            // Precision -1 marks it as unknown; the first valid reading supplies
                            // it and copies it into ReferenceWeight.
                            CompSensResult.Precision = -1;
                            CompSensResult.RefWeight =
                                new Weight(temp, CompSensResult.Unit, Utilities.ConvertToDecimal(CompSensResult.Precision));
                        }
                        else
                        {
                            Result.Error = DevicePackageError.ActivityInvalidFunctionDatum;
                            Result.CustomError = (int)FunctionError.InvalidNominalWeight;
                            Update(ActivityEventState.Error);
                            return false;
                        }

                        // The conventional reference must parse in all cases, but it is
                        // range-checked and stored only when the tolerance table's weight class
                        // contains "*"; otherwise the parsed value is dropped.
                        function_datum = (string)args[(int)TestBase.TestPrepIndexes.ConventionalReference];
                        if (double.TryParse(function_datum, out temp))
                        {
                            if (ToleranceTable.Instance.ModelParams.Sensitivity.WeightClass.Contains("*"))
                            {
                                if (temp < 0.000000000001)
                                {
                                    Result.Error = DevicePackageError.ActivityInvalidFunctionDatum;
                                    Result.CustomError = (int)FunctionError.InvalidConventionalWeight;
                                    Update(ActivityEventState.Error);
                                    return false;
                                }
                                CompSensResult.Precision = -1;
                                CompSensResult.ConventionalRefWeight =
                                    new Weight(temp, CompSensResult.Unit, Utilities.ConvertToDecimal(Utilities.GetNumberOfDecimalPlaces(temp)));
                            }
                        }
                        else
                        {
                            Result.Error = DevicePackageError.ActivityInvalidFunctionDatum;
                            Result.CustomError = (int)FunctionError.InvalidConventionalWeight;
                            Update(ActivityEventState.Error);
                            return false;
                        }

                        function_datum = (string)args[(int)TestBase.TestPrepIndexes.StabilizationTime];
                        if (int.TryParse(function_datum, out temp_int))
                        {
                            // Accepts 1 through 90 inclusive; 0 or 91 is rejected.
                            if (temp_int < 1 || temp_int > 90)
                            {
                                Result.Error = DevicePackageError.ActivityInvalidFunctionDatum;
                                Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
                                Update(ActivityEventState.Error);
                                return false;
                            }
                            CompSensResult.StabilizationTime = temp_int;
                        }
                        else
                        {
                            Result.Error = DevicePackageError.ActivityInvalidFunctionDatum;
                            Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
                            Update(ActivityEventState.Error);
                            return false;
                        }

                        function_datum = (string)args[(int)TestBase.TestPrepIndexes.TargetError];
                        // "N/A" is accepted unless AsFoundAsLeft is 1, and then
                        // ManufacturerSpecification keeps whatever value it already had.
                        if (function_datum == "N/A")
                        {
                            if (CompSensResult.AsFoundAsLeft == 1)
                            {
                                Result.Error = DevicePackageError.ActivityInvalidFunctionDatum;
                                Result.CustomError = (int)FunctionError.InvalidTargetAbs;
                                Update(ActivityEventState.Error);
                                return false;
                            }
                        }
                        else if (double.TryParse(function_datum, out temp))
                        {
                            if (temp < 0.000000000001)
                            {
                                Result.Error = DevicePackageError.ActivityInvalidFunctionDatum;
                                Result.CustomError = (int)FunctionError.InvalidTargetAbs;
                                Update(ActivityEventState.Error);
                                return false;
                            }
                            CompSensResult.ManufacturerSpecification = temp;
                        }
                        else
                        {
                            Result.Error = DevicePackageError.ActivityInvalidFunctionDatum;
                            Result.CustomError = (int)FunctionError.InvalidTargetAbs;
                            Update(ActivityEventState.Error);
                            return false;
                        }

                        // Uses the same weight-class test as above, so the conventional reference
                        // is chosen only when it was also validated and stored.
                        if (ToleranceTable.Instance.ModelParams.Sensitivity.WeightClass.Contains("*"))
                        {
                            CompSensResult.ReferenceWeight = CompSensResult.ConventionalRefWeight;
                        }
                        else
                        {
                            CompSensResult.ReferenceWeight = CompSensResult.RefWeight;
                        }

                        // With one weighing the test completes after 2 × 1 + 1 = 3 readings.
                        CompSensResult.NumberOfWeighings = 1;

                        // Initial NER is the specification's decimal places, e.g. 0.0005 gives 4;
                        // OnGetWeightUpdatedEvent replaces it with Precision + 1.
                        CompSensResult.NER = Utilities.GetNumberOfDecimalPlaces(CompSensResult.ManufacturerSpecification);
                        parametersHaveBeenSet = true;
                        break;
                    case DevicePackageFunction.Command:

                        // Stops an expiry left over from an earlier Stop or TimeOut so it cannot
                        // request a weight during this command.
                        timeout.StopTimeOut();

                        // In Zeroing, Command tares; CommandUpdatedEventHandler then moves to
                        // WaitingForWithoutWeights.
                        if (CompSensResult.State == ComparatorSensitivityState.Zeroing)
                        {
                            SetPositionOfDraftShield(false);
                            waitingForTareResponse = true;
                            // Only the internal tare on a Balance platform uses this class's
                            // timeout, so OnTimeout can re-prompt if no reply comes; the DoTare
                            // paths rely on the command itself.
                            if (DeviceContext.BasePlatform == Platforms.Balance)
                            {
                                command.Execute(CommandID.InternalCalTare, null);
                                timeout.StartTimeout();
                            }
                            else if (LarsApplication.Instance.BalanceDisplay != null)
                            {
                                command.ExecuteWithTimeout(60, CommandID.DoTare, null);
                            }
                            else
                            {
                                command.Execute(CommandID.DoTare, null);
                            }
                        }
                        else if (CompSensResult.State == ComparatorSensitivityState.WaitingForWithoutWeights
        || CompSensResult.State == ComparatorSensitivityState.WaitingForWithWeights)
                        {
                            // In the waiting states Command only raises the prompt; the reading is
                            // requested later through Stop and the timeout.
                            ShowPromptAndGetWeight();
                        }
                        break;
                    case DevicePackageFunction.Undo:
                        Undo();
                        Update(ActivityEventState.Cancel);
                        break;
                    case DevicePackageFunction.Reset:
                        Reset();
                        Update(ActivityEventState.ResetDone);
                        break;
                    case DevicePackageFunction.TimeOut:
                    // The page (LARSII CCSensitivity) answers each prompt with Stop.
                    case DevicePackageFunction.Stop:
                        // args[1] tells whether the page wants another reading.
                        bool sendAnother = (bool)args[1];
                        switch (CompSensResult.State)
                        {
                            case ComparatorSensitivityState.Zeroing:
                            case ComparatorSensitivityState.WaitingForWithoutWeights:
                            case ComparatorSensitivityState.WaitingForWithWeights:
                                // In Zeroing or either waiting state, a Stop or TimeOut without
                                // sendAnother returns false and requests no weight.
                                if (!sendAnother)
                                {
                                    return false;
                                }
                                break;
                        }

                        // The short timeout hands control to OnTimeout, which requests the weight
                        // outside Zeroing.
                        timeout.StartTimeout(1);
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Reset leaves WaitingForWithoutWeights, which is then replaced by Zeroing, so the first
        /// Command after preparation tares.
        /// </summary>
        protected override void OnPrepareTestEnd()
        {
            Reset();
            CompSensResult.DisplayUnit = TestResult.Unit.Text;
            CompSensResult.Balance = DeviceManager.Instance.GetDeviceTypeName();

            CompSensResult.State = ComparatorSensitivityState.Zeroing;
            Result.Data = CompSensResult;
            Update(ActivityEventState.Initialized);
        }

        /// <summary>
        /// Handles replies from the command; apart from errors, only a reply in Zeroing is acted
        /// on.
        /// </summary>
        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // An Error result from the command ends the test with the command's error code.
            if (e.Result.State == ActivityEventState.Error)
            {
                Result.State = ActivityEventState.Error;
                Result.Error = e.Result.Error;
                Update();
            }
            else
            {
                switch (CompSensResult.State)
                {
                    case ComparatorSensitivityState.Zeroing:
                        // The shield is moved back only when this test sent the tare; a reply
                        // arriving after OnTimeout cleared the flag leaves it as it is.
                        if (waitingForTareResponse)
                        {
                            SetPositionOfDraftShield(true);
                        }
                        waitingForTareResponse = false;
                        timeout.StopTimeOut();

                        // Entering WaitingForWithoutWeights and prompting starts the first
                        // reading, A.
                        CompSensResult.State = ComparatorSensitivityState.WaitingForWithoutWeights;
                        ShowPromptAndGetWeight();
                        break;
                }
            }
        }

        /// <summary>
        /// Handles each reading. Readings are stored only in the two waiting states, and the state
        /// is not toggled here; SetStateToNextValue or OnGetWeightError does that.
        /// </summary>
        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            if (e.Result.State == ActivityEventState.Error)
            {
                Result.State = ActivityEventState.Error;
                Result.Error = e.Result.Error;
                Update();
                return;
            }

            Weight weight = (Weight)e.Result.Data;
            Result.Data = CompSensResult;

            if (weight.Valid)
            {
                if (!Started)
                {
                    Started = true;
                }

                // The first valid reading fixes Precision for both the result and the reference
                // weight.
                if (CompSensResult.Precision == -1)
                {
                    CompSensResult.Precision = weight.Precision;
                    CompSensResult.ReferenceWeight.Precision = weight.Precision;
                }

                // NER is one place finer than the reading's precision, e.g. precision 4 gives NER
                // 5, replacing the value Prepare set.
                CompSensResult.NER = CompSensResult.Precision + 1;
                Result.State = ActivityEventState.InProgress;
                Result.Data = CompSensResult;

                switch (CompSensResult.State)
                {
                    case ComparatorSensitivityState.WaitingForWithoutWeights:
                    case ComparatorSensitivityState.WaitingForWithWeights:
                        CompSensResult.WeightValues.Add(weight);
                        CompSensResult.TimeStamps.Add(DateTime.Now);
                        // Pre-increment makes CurrentSample count this reading before Recalculate
                        // uses it.
                        Recalculate(++CompSensResult.CurrentSample);

                        // With NumberOfWeighings 1 this fires on the third reading, recording the
                        // end time and temperature and marking the test Completed.
                        if (CompSensResult.CurrentSample == CompSensResult.NumberOfWeighings * 2 + 1)
                        {
                            CompSensResult.EndDateTime = DateTime.Now;
                            GetCellTemperature(false);
                            Done = true;
                            Update(ActivityEventState.Completed);
                        }
                        else
                        {
                            Update(ActivityEventState.InProgress);
                        }

                        break;
                }
            }
            else
            {
                // An invalid reading ends in an error and carries the weight itself as Data.
                Result.State = ActivityEventState.Error;
                Result.Error = DevicePackageError.OperationFailedToGetPrompt;
                Result.Data = weight;
                Update();
            }
        }

        /// <summary>
        /// The timeout is single-shot here: it is stopped first, then either re-prompts a stalled
        /// tare or requests a weight.
        /// </summary>
        private void OnTimeout(object sender, TimeoutEventArgs e)
        {
            timeout.StopTimeOut();
            switch (CompSensResult.State)
            {
                case ComparatorSensitivityState.Zeroing:
                    // In Zeroing with a tare still outstanding, the wait is abandoned and the
                    // prompt is raised again; the state stays Zeroing, so the next Command sends
                    // another tare.
                    if (waitingForTareResponse)
                    {
                        waitingForTareResponse = false;
                        Result.UserData = null;
                        Update(ActivityEventState.InProgress);
                    }
                    break;
                default:
                    // Outside Zeroing the expiry, started by Stop or TimeOut, requests the
                    // reading.
                    GetWeight(false);
                    break;
            }
        }

        /// <summary>
        /// Flips between the two waiting states unless UserData equals "Cancelled"; any other state
        /// also lands in WaitingForWithoutWeights.
        /// </summary>
        public void SetStateToNextValue()
        {
            if (Result.UserData == null || (Result.UserData != null && !Result.UserData.Equals("Cancelled")))
            {
                if (CompSensResult.State == ComparatorSensitivityState.WaitingForWithoutWeights)
                {
                    CompSensResult.State = ComparatorSensitivityState.WaitingForWithWeights;
                }
                else
                {
                    CompSensResult.State = ComparatorSensitivityState.WaitingForWithoutWeights;
                }
            }
        }

        /// <summary>
        /// Clears UserData and raises InProgress so the page shows the prompt for the current
        /// state; no weight is requested here.
        /// </summary>
        private void ShowPromptAndGetWeight()
        {
            Result.UserData = null;
            Update(ActivityEventState.InProgress);
        }

        /// <summary>
        /// Flips the waiting state the way SetStateToNextValue does, but without its "Cancelled"
        /// check, and returns true.
        /// </summary>
        protected override bool OnGetWeightError()
        {
            if (CompSensResult.State == ComparatorSensitivityState.WaitingForWithoutWeights)
            {
                CompSensResult.State = ComparatorSensitivityState.WaitingForWithWeights;
            }
            else
            {
                CompSensResult.State = ComparatorSensitivityState.WaitingForWithoutWeights;
            }

            return true;
        }
    }
}
