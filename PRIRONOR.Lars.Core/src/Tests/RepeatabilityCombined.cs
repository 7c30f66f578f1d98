/*
 * Runs a combined repeatability test on a balance. After zeroing, it collects readings in a
 * repeating cycle: empty, A, empty, B. From these it computes two sets of values. The first is
 * each loaded reading's deviation from the zero just before it. The second is each B reading's ABA
 * deviation from the A readings on either side. The standard deviation of each set is compared
 * with its target limit. RepeatabilityCombinedTest drives the sequence: Execute handles parameter,
 * execute, undo, reset and weight requests, and each weight event appends a reading and rebuilds
 * every result. The current step lives in RepeatabilityCombinedTestResult.State, which
 * SetStateToNextValue moves forward and OnGetWeightError moves back; the weight handler never
 * moves it.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Task;


namespace PRIRONOR.Lars.Core.Tests
{

    public class RepeatabilityCombinedTest : TestBase
    {
        #region Declarations

        /// <summary>
        /// Codes written to Result.CustomError when SetParameters rejects an argument; callers
        /// receive the integer value, so renumbering a member changes what they see.
        /// </summary>
        public enum FunctionError
        {
            InvalidNominalWeight = 0,
            InvalidStabilizationTime = 1,
            InvalidTargetDiff = 2,
            InvalidTargetABA = 3,
            InvalidTargetAbs = 4,
            InvalidNumbeOfWeighings = 5,
            // Other spellings the callers use, with the values of the members they name.
            InvalidStabTime = InvalidStabilizationTime,
            InvalidTargetRepABA = InvalidTargetABA,
            InvalidTargetRepABS = InvalidTargetAbs,
            NominalLoadInvalid = InvalidNominalWeight,
            NumberOfWeighingsInvalid = InvalidNumbeOfWeighings,
        }

        /// <summary>
        /// The same object as TestResult (both are set in the constructor), so writes through
        /// either name reach one result.
        /// </summary>
        private RepeatabilityCombinedTestResult repeatabilityResult;

        /// <summary>
        /// Lets SetParameters act only on its first call; later calls return true without
        /// validating anything. Neither Reset method clears it.
        /// </summary>
        private bool parametersHaveBeenSet;
        /// <summary>
        /// Created stopped on the first Execute. It serves as the wait for a Cubis zero response
        /// and as the trigger for a requested weight.
        /// </summary>
        private Timeout timeout;
        /// <summary>
        /// Sends the zero command; its completion arrives in CommandUpdatedEventHandler.
        /// </summary>
        private ExecuteCommand command;
        /// <summary>
        /// True from sending the zero command until the command response or the timeout arrives,
        /// whichever comes first; only that first one sets the draft shield back.
        /// </summary>
        private bool waitingForTareResponse;

        private RepeatabilityCombinedState prevStateAB;

        #endregion Declarations

        #region Constructor

        /// <summary>
        /// Passes ImmediateInDisplayUnit to the base and creates the single result object that
        /// Reset and OnPrepareTestEnd later clear and reuse.
        /// </summary>
        public RepeatabilityCombinedTest() :
            base(GetWeightMode.ImmediateInDisplayUnit, false)
        {
            TestResult = repeatabilityResult = new RepeatabilityCombinedTestResult();
            parametersHaveBeenSet = false;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// The timer and command exist only after the first Execute, hence the null checks. The
        /// command is cleared, so a second End skips it.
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

        #region Calculations

        /// <summary>
        /// Methods calculates:
        /// 1. The absolute deviations of each weighing from the preceding zero reading
        /// 2. Standard deviation for absolute deviations
        /// 3. ABA deviations
        /// 4. Standard deviation for ABA readings
        /// </summary>
        private void Recalculate(int sample)
        {
            // Calculate only for a valid sample
            if ((-1 < sample))
            {
                // The deviation lists are cleared and rebuilt from every stored reading on each
                // call, so after Undo or a new reading the results match WeightValues exactly.
                repeatabilityResult.PrepForRecalculation();

                // First all abs readings are compared to zero.
                // Even indexes are zeros (0; 2; 4..). This is a bit sloppy but this is the
                // way it has to be done.
                bool valueIsAGetReadingA = true;
                // Twenty-three zeros allow up to 46 readings, more than the 42 that the largest
                // accepted NumberOfWeighings of 10 produces.
                for (int k = 0; k < 23; k++)
                {
                    // Zero k sits at index 2k and its loaded reading at 2k+1. That reading is
                    // A(k/2) for even k and B(k/2) for odd k. For example, k=2 pairs index 4 with
                    // A(1) at index 5, and k=3 pairs index 6 with B(1) at index 7.
                    Weight w1 = repeatabilityResult.GetReadingZero(k);
                    if (w1 == null)
                    {
                        // The first missing zero ends the loop. A zero whose loaded reading is not
                        // yet stored adds nothing, because the getter returns null.
                        break;
                    }

                    // Now alternatively compare zero to next value (second value and the fourth)
                    Weight w3 = null;
                    Weight w4 = null;
                    if (valueIsAGetReadingA == true)
                    {
                        w3 = repeatabilityResult.GetReadingA(k / 2);
                    }
                    else
                    {
                        w4 = repeatabilityResult.GetReadingB(k / 2);
                    }
                    valueIsAGetReadingA = !valueIsAGetReadingA;

                    // Add difference between Zero and W3
                    if (w1 != null && w3 != null)
                    {
                        // Rounded to NER decimal places; NER is Precision + 1, taken from the
                        // first valid weight.
                        repeatabilityResult.DeviationAbsolute.Add(Math.Round(w3.Value - w1.Value, repeatabilityResult.NER));
                    }

                    // Add difference between Zero and W4
                    if (w1 != null && w4 != null)
                    {
                        repeatabilityResult.DeviationAbsolute.Add(Math.Round(w4.Value - w1.Value, repeatabilityResult.NER));
                    }
                }

                // If we have atleast two readings we can calculate stDeviation for absolute readings
                if (repeatabilityResult.DeviationAbsolute.Count > 1)
                {
                    // Needs at least two deviations; otherwise StdDevAbsolute keeps the 0 that
                    // PrepForRecalculation set.
                    repeatabilityResult.StdDevAbsolute = Math.Round(Statistics.Stdev(repeatabilityResult.DeviationAbsolute.ToArray(), repeatabilityResult.DeviationAbsolute.Count), repeatabilityResult.NER);
                }

                // Calculate ABA

                for (int k = 0; k < 11; k++)
                {
                    // Triplet k is A at index 4k+1, B at 4k+3 and the next A at 4k+5. Example: A
                    // readings 10.001 and 10.003 around B 10.004 give 10.004 - (10.001 + 10.003)/2
                    // = 0.002. Eleven triplets exceed the ten that NumberOfWeighings = 10 yields.
                    Weight w1 = repeatabilityResult.GetReadingA(k);
                    Weight w2 = repeatabilityResult.GetReadingB(k);
                    Weight w3 = repeatabilityResult.GetReadingA(k + 1);

                    // The first incomplete triplet ends the loop, so a trailing B without its
                    // following A adds nothing yet.
                    if (w1 == null || w2 == null || w3 == null)
                        break;

                    // ABA deviations are rounded to NER + 1 decimals, one more than the absolute
                    // deviations.
                    repeatabilityResult.DeviationABA.Add(Math.Round(w2.Value - ((w3.Value + w1.Value) / 2), repeatabilityResult.NER + 1));
                }

                // If we have atleast two readings for ABA we can calculate stddev for ABA
                if (repeatabilityResult.DeviationABA.Count > 1)
                {
                    repeatabilityResult.StdDevABA = Math.Round(Statistics.Stdev(repeatabilityResult.DeviationABA.ToArray(), repeatabilityResult.DeviationABA.Count), repeatabilityResult.NER + 1);
                }

                // Both verdicts are recomputed on every call. While fewer than two deviations
                // exist, the standard deviation is 0, so the comparison reports a pass.
                repeatabilityResult.PassedABA = repeatabilityResult.StdDevABA <= repeatabilityResult.TargetRepeatabilityABA;
                repeatabilityResult.PassedAbs = repeatabilityResult.StdDevAbsolute <= repeatabilityResult.TargetRepeatabilityAbsolute;
            }
        }


        #endregion Calculations

        /// <summary>
        /// Does nothing when no reading is stored. Otherwise it drops the last reading, steps State
        /// back one position through OnGetWeightError, and rebuilds all results from the remaining
        /// readings.
        /// </summary>
        protected void Undo()
        {
            if (repeatabilityResult.WeightValues.Count > 0)
            {
                repeatabilityResult.WeightValues.RemoveAt(repeatabilityResult.WeightValues.Count - 1);

                if (repeatabilityResult.State == RepeatabilityCombinedState.WaitingForWeightA && repeatabilityResult.DeviationAbsolute.Count > 0)
                {
                    repeatabilityResult.DeviationAbsolute.RemoveAt(repeatabilityResult.DeviationAbsolute.Count - 1);
                }

                OnGetWeightError();
                // Example: 7 remaining readings give 7 / 3 = 2 in integer division.
                repeatabilityResult.CurrentSampleIndex = repeatabilityResult.WeightValues.Count / 3;
                // The pre-decrement keeps CurrentSample equal to the number of stored readings. A
                // count of 0 still runs Recalculate, which leaves empty lists and zero deviations.
                Recalculate(--repeatabilityResult.CurrentSample);
            }
        }

        /// <summary>
        /// Starts again at the first empty step with no readings. State stays at WaitingForEmptyA,
        /// not Zeroing, so the next Execute prompts instead of zeroing.
        /// </summary>
        protected void Reset()
        {
            repeatabilityResult.WeightValues.Clear();
            repeatabilityResult.CurrentSample = 0;
            repeatabilityResult.State = RepeatabilityCombinedState.WaitingForEmptyA;
            repeatabilityResult.CurrentSampleIndex = 0;
            // An index of -1 makes Recalculate do nothing, so the following PrepForRecalculation
            // is what clears the computed values.
            Recalculate(-1);
            repeatabilityResult.PrepForRecalculation();
            repeatabilityResult.TimeStamps.Clear();
        }

        /// <summary>
        /// The first call ignores args and only sets up the timer, the zero command, the gram unit
        /// and the base test. Every later call switches on args[0] as a DevicePackageFunction and
        /// reads further arguments according to that function.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                timeout = Timeout.CreateTimeout(1000);
                timeout.TimeoutHandler += new TimeoutEventHandler(OnTimeout);
                timeout.StopTimeOut();

                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);

                TestResult.Unit = Unit.Gram;

                base.Execute();

                Result.Initialized = true;
            }
            else
            {
                Result.Data = repeatabilityResult;
                string t;
                double value = 0;
                int intValue = 0;

                // Start time and cell temperature are taken on the first call after
                // initialization, whatever function that call carries.
                if (!startTimeRecorded)
                {
                    // Record the start date and time of measurement
                    TestResult.StartDateTime = DateTime.Now;

                    // Get the current cell temperature of the balance
                    GetCellTemperature(true);

                    startTimeRecorded = true;
                }

                switch ((DevicePackageFunction)args[0])
                {
                    case DevicePackageFunction.SetParameters:

                        if (parametersHaveBeenSet)
                        {
                            return true;
                        }

                        // args[1] to args[5] are strings: nominal weight, stabilization time,
                        // target ABA, target absolute and number of weighings, checked in that
                        // order. The first failure returns false with its code. Values already
                        // accepted before it stay stored.
                        t = (string)args[1];

                        if (!double.TryParse(t, out value))
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidNominalWeight;
                            Update(ActivityEventState.Error);

                            return false;
                        }

                        // Zero, negative values and anything below 1e-12 are rejected; both
                        // targets use the same bound.
                        if (value < 1e-12)
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidNominalWeight;
                            Update(ActivityEventState.Error);

                            return false;
                        }

                        // Precision -1 marks it as unknown until OnGetWeightUpdatedEvent copies
                        // the first valid weight's precision into it and into the reference
                        // weight.
                        repeatabilityResult.Precision = -1;
                        repeatabilityResult.ReferenceWeight = new Weight(value, Unit.Gram, Utilities.ConvertToDecimal(repeatabilityResult.Precision));

                        t = (string)args[2];
                        if (!int.TryParse(t, out intValue))
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
                            Update(ActivityEventState.Error);

                            return false;
                        }

                        if (intValue < 1)
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
                            Update(ActivityEventState.Error);

                            return false;
                        }

                        repeatabilityResult.StabilizationTime = intValue;

                        t = (string)args[3];
                        if (!double.TryParse(t, out value))
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidTargetABA;
                            Update(ActivityEventState.Error);

                            return false;
                        }

                        if (value < 1e-12)
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidTargetABA;
                            Update(ActivityEventState.Error);

                            return false;
                        }

                        repeatabilityResult.TargetRepeatabilityABA = value;

                        t = (string)args[4];
                        if (!double.TryParse(t, out value))
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidTargetAbs;
                            Update(ActivityEventState.Error);

                            return false;
                        }

                        if (value < 1e-12)
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidTargetAbs;
                            Update(ActivityEventState.Error);

                            return false;
                        }

                        repeatabilityResult.TargetRepeatabilityAbsolute = value;

                        t = (string)args[5];
                        if (!int.TryParse(t, out intValue))
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidNumbeOfWeighings;
                            Update(ActivityEventState.Error);

                            return false;
                        }

                        // Accepts 5 to 10. The count fixes the finish point of (N*2+1)*2 readings
                        // checked in OnGetWeightUpdatedEvent.
                        if (intValue < 5 || intValue > 10)
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidNumbeOfWeighings;
                            Update(ActivityEventState.Error);

                            return false;
                        }

                        repeatabilityResult.NumberOfWeighings = intValue;

                        parametersHaveBeenSet = true;

                        // Replaces the computed deviation lists and zeroes the standard
                        // deviations; readings and State are left as they are.
                        repeatabilityResult.Reset();
                        break;

                    case DevicePackageFunction.Execute:
                        // Cancels any pending weight-request timer before acting on the current
                        // step.
                        timeout.StopTimeOut();

                        switch (repeatabilityResult.State)
                        {
                            case RepeatabilityCombinedState.Zeroing:

                                // The draft shield position is set before zeroing and set back
                                // once zeroing ends, in CommandUpdatedEventHandler or OnTimeout.
                                SetPositionOfDraftShield(false);

                                waitingForTareResponse = true;
                               
                                // On Cubis, IDZERO is paired with the timer so that OnTimeout can
                                // end zeroing without a response. Other platforms send Z, with a
                                // limit of 60 when a balance display exists, and depend on the
                                // command's own update.
                                if (DeviceContext.BasePlatform == Platforms.Cubis)
                                {
                                    command.Execute(CommandID.IDZERO, null);
                                    timeout.StartTimeout();
                                }
                                else if (LarsApplication.Instance.BalanceDisplay != null)
                                    command.ExecuteWithTimeout(60, CommandID.Z, null);
                                else
                                    command.Execute(CommandID.Z, null);
                                break;

                            // In a measuring step, Execute only reissues the prompt; the reading
                            // itself arrives through a weight request.
                            case RepeatabilityCombinedState.WaitingForEmptyA:
                            case RepeatabilityCombinedState.WaitingForWeightA:
                            case RepeatabilityCombinedState.WaitingForEmptyB:
                            case RepeatabilityCombinedState.WaitingForWeightB:
                                ShowPromptAndGetWeight();
                                break;
                        }
                        break;

                    case DevicePackageFunction.Undo:
                        Undo();
                        Update(ActivityEventState.Paused);
                        break;

                    case DevicePackageFunction.Reset:
                        Reset();
                        Update(ActivityEventState.Started);
                        break;

                    case DevicePackageFunction.GetWeight:

                        // args[1] is a bool. In each listed step, a non-single request returns
                        // false without starting the timer. A single request starts the timer with
                        // 1, and OnTimeout then calls GetWeight(false).
                        bool singleGet = (bool)args[1];

                        switch (repeatabilityResult.State)
                        {
                            case RepeatabilityCombinedState.Zeroing:
                            case RepeatabilityCombinedState.WaitingForEmptyA:
                            case RepeatabilityCombinedState.WaitingForWeightA:
                            case RepeatabilityCombinedState.WaitingForEmptyB:
                            case RepeatabilityCombinedState.WaitingForWeightB:
                                if (!singleGet)
                                {
                                    return false;
                                }
                                break;
                        }

                        timeout.StartTimeout(1);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the run, records the display unit text and device type name, and sets State to
        /// Zeroing. The next Execute therefore sends the zero command.
        /// </summary>
        protected override void OnPrepareTestEnd()
        {
            Reset();
            repeatabilityResult.DisplayUnit = TestResult.Unit.Text;
            repeatabilityResult.Balance = DeviceManager.Instance.GetDeviceTypeName();
            repeatabilityResult.State = RepeatabilityCombinedState.Zeroing;
            Result.Data = repeatabilityResult;
            Update(ActivityEventState.Updated);
        }

        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            if (e.Result.State == ActivityEventState.Error)
            {
                Result.State = ActivityEventState.Error;
                Result.Error = e.Result.Error;
                Update();

                return;
            }

            object t = e.Result.Data;
            // Only the Zeroing step reacts; command updates in other steps are ignored.
            switch (repeatabilityResult.State)
            {
                case RepeatabilityCombinedState.Zeroing:
                    if (waitingForTareResponse)
                    {
                        SetPositionOfDraftShield(true);
                    }
                    waitingForTareResponse = false;

                    // Stopping the timer keeps OnTimeout from also ending zeroing. The step then
                    // moves to the first empty reading and the prompt is raised.
                    timeout.StopTimeOut();
                    repeatabilityResult.State = RepeatabilityCombinedState.WaitingForEmptyA;
                    ShowPromptAndGetWeight();
                    break;
            }
        }

        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            if (e.Result.State == ActivityEventState.Error)
            {
                Result.State = ActivityEventState.Error;
                Result.Error = e.Result.Error;
                Update();

                return;
            }

            // The data is cast without a type check, so the base must deliver a Weight here.
            Weight weight = (Weight)e.Result.Data;
            Result.Data = repeatabilityResult;

            if (weight.Valid)
            {
                if (!Started)
                {
                    Started = true;
                }

                // Only the first valid reading sets the precision; later readings leave it
                // unchanged even if their precision differs.
                if (repeatabilityResult.Precision == -1)
                {
                    repeatabilityResult.Precision = weight.Precision;
                    repeatabilityResult.ReferenceWeight.Precision = weight.Precision;
                }

                repeatabilityResult.NER = repeatabilityResult.Precision + 1;

                Result.State = ActivityEventState.Completed;
                Result.Data = repeatabilityResult;

                switch (repeatabilityResult.State)
                {
                    case RepeatabilityCombinedState.WaitingForEmptyA:
                    case RepeatabilityCombinedState.WaitingForWeightA:
                    case RepeatabilityCombinedState.WaitingForEmptyB:
                    case RepeatabilityCombinedState.WaitingForWeightB:

                        // The reading is appended and the results rebuilt. State is not advanced
                        // here; that is left to SetStateToNextValue.
                        repeatabilityResult.WeightValues.Add(weight);
                        Recalculate(++repeatabilityResult.CurrentSample);

                        // Add timestamp
                        if (repeatabilityResult.State == RepeatabilityCombinedState.WaitingForEmptyA || repeatabilityResult.State == RepeatabilityCombinedState.WaitingForEmptyB)
                        {
                            TestResult.TimeStamps.Add(DateTime.Now);
                        }

                        // Example: N=5 gives (5*2+1)*2 = 22 readings, ending on the sixth A. That
                        // makes 11 zero-to-load deviations and 5 ABA triplets.
                        if (repeatabilityResult.CurrentSample == ((repeatabilityResult.NumberOfWeighings * 2) + 1) * 2)
                        {
                            TestResult.EndDateTime = DateTime.Now; // do this first

                            // Get the current cell temperature of the balance
                            GetCellTemperature(false);

                            Done = true;
                            Update(ActivityEventState.Stopped);
                        }
                        else
                        {
                            Update(ActivityEventState.Completed);
                        }
                        break;
                }
            }
            else
            {
                // Invalid readings are not stored; the weight itself is returned as Data with the
                // error.
                Result.State = ActivityEventState.Error;
                Result.Error = DevicePackageError.InvalidWeightValue;
                Result.Data = weight;
                Update();
            }
        }

        /// <summary>
        /// Serves two roles. During Zeroing it ends the wait for a zero response. In any other step
        /// it is the trigger set by a weight request and asks the base for a reading.
        /// </summary>
        private void OnTimeout(object sender, TimeoutEventArgs e)
        {
            timeout.StopTimeOut();

            if (repeatabilityResult.State == RepeatabilityCombinedState.Zeroing)
            {
                if (waitingForTareResponse) // time-out has expired/elapsed. So, zero operation is considered to be completed.
                {
                    waitingForTareResponse = false;
                    SetPositionOfDraftShield(true);
                    repeatabilityResult.State = RepeatabilityCombinedState.WaitingForEmptyA;

                    // Has the same effect as ShowPromptAndGetWeight: UserData is cleared and a
                    // Completed update prompts for the first empty reading.
                    Result.UserData = null;
                    Update(ActivityEventState.Completed);
                }
            }
            else
            {
                GetWeight(false);
            }
        }

        /// <summary>
        /// Moves one step along the cycle WaitingForEmptyA, WaitingForWeightA, WaitingForEmptyB,
        /// WaitingForWeightB, then back to WaitingForEmptyA. Zeroing is left unchanged, and nothing
        /// moves while UserData equals "Cancelled".
        /// </summary>
        public void SetStateToNextValue()
        {
            if (Result.UserData == null || (Result.UserData != null && !Result.UserData.Equals("Cancelled")))
            {
                if (repeatabilityResult.State == RepeatabilityCombinedState.WaitingForEmptyA)
                {
                    repeatabilityResult.State = RepeatabilityCombinedState.WaitingForWeightA;
                }
                else if (repeatabilityResult.State == RepeatabilityCombinedState.WaitingForWeightA)
                {
                    repeatabilityResult.State = RepeatabilityCombinedState.WaitingForEmptyB;
                }
                else if (repeatabilityResult.State == RepeatabilityCombinedState.WaitingForEmptyB)
                {
                    repeatabilityResult.State = RepeatabilityCombinedState.WaitingForWeightB;
                }
                else if (repeatabilityResult.State == RepeatabilityCombinedState.WaitingForWeightB)
                {
                    repeatabilityResult.State = RepeatabilityCombinedState.WaitingForEmptyA;
                }
            }
        }

        /// <summary>
        /// Clearing UserData removes any earlier "Cancelled", so the next SetStateToNextValue can
        /// advance again.
        /// </summary>
        private void ShowPromptAndGetWeight()
        {
            Result.UserData = null;

            Update(ActivityEventState.Completed);
        }

        /// <summary>
        /// The exact reverse of SetStateToNextValue; for example, WaitingForEmptyB goes back to
        /// WaitingForWeightA. Undo calls it after removing the last reading. It always returns
        /// true.
        /// </summary>
        protected override bool OnGetWeightError()
        {
            if (repeatabilityResult.State == RepeatabilityCombinedState.WaitingForWeightA)
            {
                repeatabilityResult.State = RepeatabilityCombinedState.WaitingForEmptyA;
            }
            else if (repeatabilityResult.State == RepeatabilityCombinedState.WaitingForEmptyB)
            {
                repeatabilityResult.State = RepeatabilityCombinedState.WaitingForWeightA;
            }
            else if (repeatabilityResult.State == RepeatabilityCombinedState.WaitingForWeightB)
            {
                repeatabilityResult.State = RepeatabilityCombinedState.WaitingForEmptyB;
            }
            else if (repeatabilityResult.State == RepeatabilityCombinedState.WaitingForEmptyA)
            {
                repeatabilityResult.State = RepeatabilityCombinedState.WaitingForWeightB;
            }

            return true;
        }
        #endregion Methods
    }


    /// <summary>
    /// Readings live in the inherited WeightValues in the fixed order empty, A, empty, B. The
    /// getters below translate reading numbers into positions in that list.
    /// </summary>
    public class RepeatabilityCombinedTestResult : TestResult
    {
        #region Declarations

        private List<double> deviationAbs;
        private List<double> deviationABA;
        private List<double> stddevDifference;
        private List<double> stddevAbsolute;

        #endregion Declarations

        #region Constructor

        /// <summary>
        /// Precision starts at -1, meaning not yet known.
        /// </summary>
        public RepeatabilityCombinedTestResult()
        {
            deviationAbs = new List<double>();
            deviationABA = new List<double>();
            stddevDifference = new List<double>();
            stddevAbsolute = new List<double>();
            this.TestParameters = new TestParameters();
            Precision = -1;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Returns the live list, so callers see it cleared and refilled by every Recalculate.
        /// </summary>
        public List<double> DeviationAbsolute
        {
            get { return deviationAbs; }
        }

        public List<double> DeviationABA
        {
            get { return deviationABA; }
        }

        public string Balance
        {
            get;
            set;
        }

        public bool PassedAbs
        {
            get;
            set;
        }

        public bool PassedABA
        {
            get;
            set;
        }

        public Weight ReferenceWeight
        {
            get;
            set;
        }

        public RepeatabilityCombinedState State
        {
            get;
            set;
        }

        public double StdDevABA
        {
            get;
            set;
        }

        public double StdDevAbsolute
        {
            get;
            set;
        }

        public string DisplayUnit
        {
            get;
            set;
        }

        public int AsFoundAsLeft
        {
            get;
            set;
        }


        #endregion Properties


        #region Methods

        /// <summary>
        /// Method will remove all deviation from readings that has been added/calculated
        /// </summary>
        public void PrepForRecalculation()
        {
            // Clears in place, so a reference taken earlier from DeviationAbsolute or DeviationABA
            // sees the lists empty.
            deviationAbs.Clear();
            deviationABA.Clear();
            stddevDifference.Clear();
            stddevAbsolute.Clear();
            StdDevABA = 0; // reset value
            StdDevAbsolute = 0; // reset value
        }

        public void Reset()
        {
            // Installs new lists; a reference taken earlier keeps the old values.
            deviationAbs = new List<double>();
            deviationABA = new List<double>();
            stddevDifference = new List<double>();
            stddevAbsolute = new List<double>();
            StdDevABA = 0; // reset value
            StdDevAbsolute = 0; // reset value
        }

        /// <summary>
        /// Method returns null if reading at given index doesn't exist or index is -1
        /// </summary>
        public Weight GetReadingZero(int index)
        {
            if (-1 < index)
            {
                // Zero k is at index 2k; for example, 3 maps to 6.
                index *= 2;
                if (WeightValues.Count > index)
                {
                    return WeightValues[index];
                }
            }
            return null;
        }

        /// <summary>
        /// Method returns null if reading at given index doesn't exist or index is -1
        /// </summary>
        public Weight GetReadingA(int index)
        {
            if (-1 < index)
            {
                // A k is at index 4k+1; for example, 0 maps to 1 and 2 maps to 9.
                index = (index * 4) + 1;
                if (WeightValues.Count > index)
                {
                    return WeightValues[index];
                }
            }
            return null;
        }

        /// <summary>
        /// Method returns null if reading at given index doesn't exist or index is -1
        /// </summary>
        public Weight GetReadingB(int index)
        {
            if (-1 < index)
            {
                // B k is at index 4k+3; for example, 0 maps to 3 and 2 maps to 11.
                index = (index * 4) + 3;
                if (WeightValues.Count > index)
                {
                    return WeightValues[index];
                }
            }
            return null;
        }

        public int StabilizationTime
        {
            get;
            set;
        }

        public double TargetRepeatabilityABA
        {
            get;
            set;
        }

        public double TargetRepeatabilityAbsolute
        {
            get;
            set;
        }

        public int NumberOfWeighings
        {
            get;
            set;
        }

        public string GetStdDeviationABAAsString(bool withUnit)
        {
            // Formatted with NER decimals; the unit text comes from TestParameters.Unit.
            string value = Statistics.Format(StdDevABA, NER);
            if (withUnit)
            {
                value = value + " " + TestParameters.Unit.ToString();
            }
            return value;
        }

        public string GetStdDeviationAbsAsString(bool withUnit)
        {
            string value = Statistics.Format(StdDevAbsolute, NER);
            if (withUnit)
            {
                value = value + " " + TestParameters.Unit.ToString();
            }
            return value;
        }

        public string GetSpecificationAbsAsString()
        {
            // Targets are shown with as many decimals as the entered value has, independent of the
            // balance's NER.
            return Statistics.Format(TargetRepeatabilityAbsolute, Utilities.GetNumberOfDecimalPlaces(TargetRepeatabilityAbsolute));
        }

        public string GetSpecificationABAAsString()
        {
            return Statistics.Format(TargetRepeatabilityABA, Utilities.GetNumberOfDecimalPlaces(TargetRepeatabilityABA));
        }

        #endregion Methods
    }
}
