/*
 * Runs a comparator repeatability test in the ABA pattern: readings alternate A, B, A, and each B
 * is compared with the mean of the A readings on either side of it. The first Execute call only
 * creates the timer and command and initializes the base test. Later calls set parameters, tare in
 * the Zeroing state, prompt for readings, undo or reset. A tare response moves the state to
 * waiting for A, and each valid weight event appends a reading and rebuilds the differences and
 * running standard deviations in the shared result object. Which reading is expected next (A or B)
 * is flipped by SetStateToNextValue or OnGetWeightError, not by the weight event, and the test is
 * done after 2N+1 readings for N weighings.
 */
using System;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    public class ComparatorRepeatabilityABATest : TestBase
    {
        #region Declarations

        /// <summary>
        /// Same object as TestResult, typed so the ABA-specific lists and state can be used
        /// directly.
        /// </summary>
        private ComparatorRepeatabilityABATestResult RepABAResult;
        /// <summary>
        /// Set only after every SetParameter value has passed validation; once true, later
        /// SetParameter calls return true without reading their arguments.
        /// </summary>
        private Boolean parametersHaveBeenSet;
        /// <summary>
        /// Created on the first Execute call; in Zeroing it bounds the wait for a tare reply,
        /// otherwise its expiry triggers a weight reading.
        /// </summary>
        private Timeout timeout;
        private ExecuteCommand command;
        /// <summary>
        /// True from sending the tare until the command reply or the timeout, whichever comes
        /// first, handles it.
        /// </summary>
        private Boolean waitingForTareResponse;

        /// <summary>
        /// Values are stored in Result.CustomError beside DevicePackageError.NumericError to tell
        /// which SetParameter argument was rejected.
        /// </summary>
        public enum FunctionError
        {
            InvalidNominalWeight = 0,
            InvalidStabilizationTime = 1,
            InvalidTargetDiff = 2,
            InvalidTargetAbs = 3,
            InvalidNumbeOfWeighings = 4,
        }

        #endregion Declarations

        #region Constructor/Destructor

        /// <summary>
        /// Both TestResult and RepABAResult point at one result object, so base-class reporting and
        /// this class's calculations see the same data.
        /// </summary>
        public ComparatorRepeatabilityABATest()
            : base(GetWeightMode.ImmediateInDisplayUnit, false)
        {
            this.TestResult = RepABAResult = new ComparatorRepeatabilityABATestResult();
            this.parametersHaveBeenSet = false;
        }

        #endregion Constructor/Destructor

        #region Methods

        /// <summary>
        /// Stops and deletes the timer and ends the command before base cleanup; both may be null
        /// if Execute never ran its first call.
        /// </summary>
        public override void End()
        {
            if (this.timeout != null)
            {
                this.timeout.StopTimeOut();
                this.timeout.DeleteTimeout();
            }

            if (this.command != null)
            {
                this.command.End();
                this.command = null;
            }

            base.End();
        }

        /// <summary>
        /// Clears and rebuilds every difference and running standard deviation from all stored
        /// readings, so the result does not depend on earlier calls; sample only gates the work,
        /// and -1 skips it.
        /// </summary>
        private void Recalculate(int sample)
        {
            if (sample > -1)
            {
                RepABAResult.PrepForRecalculation();

                // The bound of 11 covers the maximum of 10 weighings: weighing i uses readings
                // 2i-2, 2i-1 and 2i, so 10 weighings need readings up to index 20. At i = 0,
                // GetReadingA(-1) returns null and the iteration is skipped.
                for (Int32 i = 0; i < 11; i++)
                {
                    Weight weightA = RepABAResult.GetReadingA(i - 1);
                    Weight weightB = RepABAResult.GetReadingB(i - 1);
                    Weight weightC = RepABAResult.GetReadingA(i);

                    // A weighing is counted only once its closing A reading exists, so a trailing
                    // A-B pair without the next A adds nothing.
                    if ((weightA != null) && (weightB != null) && (weightC != null))
                    {
                        // Example with NER = 4: A = 100.0002, B = 100.0010, next A = 100.0004
                        // gives 100.0010 - 100.0003 = 0.0007.
                        RepABAResult.Difference.Add(Math.Round(weightB.Value - ((weightC.Value + weightA.Value) / 2),
                            RepABAResult.NER));

                        // A standard deviation needs at least two differences; each entry is the
                        // deviation of all differences so far, so the last entry covers the whole
                        // run.
                        if (RepABAResult.Difference.Count > 1)
                        {
                            RepABAResult.StdDevDifference.Add(Math.Round(Statistics.Stdev(RepABAResult.Difference.ToArray(),
                                RepABAResult.Difference.Count), RepABAResult.NER + 1));
                        }
                    }
                }
                // Pass means the latest running standard deviation (0.0 while there are fewer than
                // two differences) does not exceed the target entered in SetParameter.
                RepABAResult.Passed = RepABAResult.StdDeviation <= RepABAResult.TargetRepeatabilityDifferential;
            }
        }

        /// <summary>
        /// Removes the latest reading and derives the expected next reading from how many remain:
        /// an even count means an A is next, an odd count a B.
        /// </summary>
        protected void Undo()
        {
            if (RepABAResult.WeightValues.Count > 0)
            {
                RepABAResult.WeightValues.RemoveAt(RepABAResult.WeightValues.Count - 1);

                // Only checked against the state before this undo changes it.
                if (RepABAResult.State == ComparatorRepeatabilityABAState.WaitingForWeightA && RepABAResult.Difference.Count > 0)
                {
                    RepABAResult.Difference.RemoveAt(RepABAResult.Difference.Count - 1);
                }

                if (RepABAResult.WeightValues.Count % 2 == 0)
                {
                    RepABAResult.State = ComparatorRepeatabilityABAState.WaitingForWeightA;
                }
                else
                {
                    RepABAResult.State = ComparatorRepeatabilityABAState.WaitingForWeightB;
                }

                // Example: 7 readings left give 7 / 3 = 2.
                RepABAResult.CurrentSampleIndex = RepABAResult.WeightValues.Count / 3;
                // The counter is decremented before the call; Recalculate then rebuilds from the
                // remaining readings.
                Recalculate(--RepABAResult.CurrentSample);
            }
        }

        /// <summary>
        /// Returns the result to an empty run expecting an A reading; the -1 passed to Recalculate
        /// skips the rebuild, since the lists were already cleared by PrepForRecalculation.
        /// </summary>
        protected void Reset()
        {
            RepABAResult.WeightValues.Clear();
            this.RepABAResult.CurrentSample = 0;
            RepABAResult.PrepForRecalculation();
            RepABAResult.State = ComparatorRepeatabilityABAState.WaitingForWeightA;
            RepABAResult.CurrentSampleIndex = 0;
            RepABAResult.TimeStamps.Clear();
            Recalculate(-1);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// args[0] selects the action and the remaining args depend on it; the very first call
        /// ignores args and only sets up, so every later call is handled by the else branch.
        /// </summary>
        public override Boolean Execute(params Object[] args)
        {
            if (base.Result.Initialized == false)
            {
                // The timer is stopped right after creation so it only runs when a later step
                // starts it.
                this.timeout = Timeout.CreateTimeout(1000);
                this.timeout.TimeoutHandler += new TimeoutEventHandler(OnTimeout);
                this.timeout.StopTimeOut();

                this.command = new ExecuteCommand();
                this.command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);

                this.TestResult.Unit = Unit.Gram;
                base.Execute(new Object[0]);

                base.Result.Initialized = true;
            }
            else
            {
                base.Result.Data = this.RepABAResult;

                String number = String.Empty;
                Double weight = 0.0;
                int iNumber = 0;

                // Start time and opening cell temperature are taken once, on the first call after
                // setup, whatever action that call asks for.
                if (!this.startTimeRecorded)
                {
                    // establish start date/time
                    this.RepABAResult.StartDateTime = DateTime.Now;
                    this.startTimeRecorded = true;

                    base.GetCellTemperature(true);
                }

                switch ((DevicePackageFunction)args[0])
                {
                    case DevicePackageFunction.SetParameter:
                        {
                            // Parameters are accepted only once per test; a Reset does not clear
                            // this flag.
                            if (this.parametersHaveBeenSet)
                            {
                                return true;
                            }

                            // args[1] is the nominal weight and must parse as a number of at least
                            // 1e-12; the error code and the Failed update are set before returning
                            // false.
                            number = (String)args[1];
                            if (!Double.TryParse(number, out weight))
                            {
                                base.Result.Error = DevicePackageError.NumericError;
                                base.Result.CustomError = (int)FunctionError.InvalidNominalWeight;
                                base.Update(ActivityEventState.Failed);
                                return false;
                            }

                            if (weight < 0.000000000001)
                            {
                                base.Result.Error = DevicePackageError.NumericError;
                                base.Result.CustomError = (int)FunctionError.InvalidNominalWeight;
                                base.Update(ActivityEventState.Failed);
                                return false;
                            }

                            // Precision -1 marks it unknown until the first valid reading supplies
                            // it in OnGetWeightUpdatedEvent.
                            this.RepABAResult.Precision = -1;
                            this.RepABAResult.ReferenceWeight = new Weight(weight, this.RepABAResult.Unit,
                                Utilities.ConvertToDecimal(this.RepABAResult.Precision));

                            // args[2] is the stabilization time, an integer from 1 to 90
                            // inclusive.
                            number = (String)args[2];
                            if (int.TryParse(number, out iNumber))
                            {
                                if (iNumber < 1 || iNumber > 90)
                                {
                                    base.Result.Error = DevicePackageError.NumericError;
                                    base.Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
                                    base.Update(ActivityEventState.Failed);
                                    return false;
                                }

                                this.RepABAResult.StabilizationTime = iNumber;
                            }
                            else
                            {
                                base.Result.Error = DevicePackageError.NumericError;
                                base.Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
                                base.Update(ActivityEventState.Failed);
                                return false;
                            }

                            // args[3] must be at least 1e-12 and becomes the target that the
                            // running standard deviation is compared with.
                            number = (String)args[3];
                            if (!Double.TryParse(number, out weight))
                            {
                                base.Result.Error = DevicePackageError.NumericError;
                                base.Result.CustomError = (int)FunctionError.InvalidTargetAbs;
                                base.Update(ActivityEventState.Failed);
                                return false;
                            }

                            if (weight < 0.000000000001)
                            {
                                base.Result.Error = DevicePackageError.NumericError;
                                base.Result.CustomError = (int)FunctionError.InvalidTargetAbs;
                                base.Update(ActivityEventState.Failed);
                                return false;
                            }

                            this.RepABAResult.TargetRepeatabilityDifferential = weight;

                            // Number of Weighings
                            number = (String)args[4];
                            if (!Int32.TryParse(number, out iNumber))
                            {
                                base.Result.Error = DevicePackageError.NumericError;
                                base.Result.CustomError = (int)FunctionError.InvalidNumbeOfWeighings;
                                base.Update(ActivityEventState.Failed);
                                return false;
                            }

                            // 5 to 10 weighings keep the reading count, 2N+1, within the 21
                            // readings that Recalculate walks through.
                            if (iNumber < 5 || iNumber > 10)
                            {
                                base.Result.Error = DevicePackageError.NumericError;
                                base.Result.CustomError = (int)FunctionError.InvalidNumbeOfWeighings;
                                base.Update(ActivityEventState.Failed);
                                return false;
                            }

                            this.RepABAResult.NumberOfWeighings = iNumber;

                            this.parametersHaveBeenSet = true;
                            break;
                        }
                    case DevicePackageFunction.Execute:
                        {
                            // Any pending timer is stopped so a stale expiry cannot trigger an
                            // extra reading or end a tare wait.
                            this.timeout.StopTimeOut();
                            switch (this.RepABAResult.State)
                            {
                                case ComparatorRepeatabilityABAState.Zeroing:
                                    {
                                        // The draft shield is set with false before taring; the
                                        // tare reply handler sets it with true.
                                        SetPositionOfDraftShield(false);
                                        waitingForTareResponse = true;
                                        // On SDI the timer bounds the wait for the ZeroTare reply;
                                        // with a balance display the command carries its own 60
                                        // argument; otherwise the plain tare has no bound here.
                                        if(base.DeviceContext.BasePlatform == Platforms.SDI)
                                        {
                                            command.Execute(new Object[] { CommandID.ZeroTare, null });
                                            timeout.StartTimeout();
                                        }
                                        else if (LarsApplication.Instance.BalanceDisplay != null)
                                        {
                                            command.ExecuteWithTimeout(60, new Object[] { CommandID.Tare, null });
                                        }
                                        else
                                        {
                                            command.Execute(new Object[] { CommandID.Tare, null });
                                        }
                                    }
                                    break;
                                case ComparatorRepeatabilityABAState.WaitingForWeightA:
                                case ComparatorRepeatabilityABAState.WaitingForWeightB:
                                    {
                                        // No weight is taken yet: the test reports
                                        // WaitingForInput, and a reading follows from a later
                                        // OnGetWeightUpdatedEvent call through the timer.
                                        ShowPromptAndGetWeight();
                                        break;
                                    }
                            }
                            break;
                        }

                    case DevicePackageFunction.Undo:
                        {
                            Undo();
                            base.Update(ActivityEventState.UndoCompleted);
                            break;
                        }

                    case DevicePackageFunction.Redo:
                        {
                            Reset();
                            base.Update(ActivityEventState.ResetCompleted);
                            break;
                        }

                    case DevicePackageFunction.OnGetWeightUpdatedEvent:
                        {

                            // args[1] flags a display update; in the three working states other
                            // updates return false and the timer is not started.
                            Boolean display = (Boolean)args[1];
                            switch (this.RepABAResult.State)
                            {
                                case ComparatorRepeatabilityABAState.Zeroing:
                                case ComparatorRepeatabilityABAState.WaitingForWeightA:
                                case ComparatorRepeatabilityABAState.WaitingForWeightB:
                                    {
                                        // only handle certain updates
                                        if (display == false)
                                        {
                                            return false;
                                        }
                                    }
                                    break;
                            }

                            // When it expires, OnTimeout requests a weight unless the state is
                            // Zeroing.
                            this.timeout.StartTimeout(1);
                            break;
                        }
                }
            }

            return true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Clears any readings, records the display unit and device name, and puts the test back in
        /// Zeroing so the next Execute action tares first.
        /// </summary>
        protected override void OnPrepareTestEnd()
        {
            this.Reset();
            RepABAResult.DisplayUnit = TestResult.Unit.Text;
            RepABAResult.Balance = DeviceManager.Instance.GetDeviceTypeName();
            RepABAResult.State = ComparatorRepeatabilityABAState.Zeroing;

            base.Result.Data = RepABAResult;
            base.Update(ActivityEventState.Completed);
        }

        /// <summary>
        /// Only a reply in Zeroing is acted on: a tare reply moves the test to waiting for A;
        /// replies in other states are ignored unless they report failure.
        /// </summary>
        private void CommandUpdatedEventHandler(Object sender, UpdatedEventArgs e)
        {
            if (e.Result.State == ActivityEventState.Failed)
            {
                base.Result.State = ActivityEventState.Failed;
                base.Result.Error = e.Result.Error;
                Update();
            }
            else
            {
                Object response = e.Result.Data;

                switch (RepABAResult.State)
                {
                    case ComparatorRepeatabilityABAState.Zeroing:
                        {
                            // The shield is set only when this reply answers a pending tare, not
                            // when the timeout already cleared the flag.
                            if(waitingForTareResponse)
                            {
                                 SetPositionOfDraftShield(true);
                            }

                            waitingForTareResponse = false;
                            timeout.StopTimeOut();
                            RepABAResult.State = ComparatorRepeatabilityABAState.WaitingForWeightA;
                            ShowPromptAndGetWeight();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Appends each valid reading taken in an A or B state and checks for the end of the run;
        /// an invalid reading fails the test with the reading attached.
        /// </summary>
        protected override void OnGetWeightUpdatedEvent(Object sender, UpdatedEventArgs e)
        {
            if (e.Result.State == ActivityEventState.Failed)
            {
                base.Result.State = ActivityEventState.Failed;
                base.Result.Error = e.Result.Error;
                Update();
            }
            else
            {
                Weight w = (Weight)e.Result.Data;

                base.Result.Data = RepABAResult;

                if (w.Valid)
                {
                    if (Started == false)
                    {
                        Started = true;
                    }

                    // The first valid reading fixes the precision for the whole run, and NER is
                    // one digit finer, e.g. precision 3 gives NER 4.
                    if (RepABAResult.Precision == -1)
                    {
                        RepABAResult.Precision = w.Precision;
                        RepABAResult.ReferenceWeight.Precision = w.Precision;
                    }

                    RepABAResult.NER = RepABAResult.Precision + 1;

                    base.Result.State = ActivityEventState.WaitingForInput;
                    base.Result.Data = RepABAResult;

                    switch (RepABAResult.State)
                    {
                        case ComparatorRepeatabilityABAState.WaitingForWeightA:
                        case ComparatorRepeatabilityABAState.WaitingForWeightB:
                            {
                                RepABAResult.WeightValues.Add(w);
                                RepABAResult.TimeStamps.Add(DateTime.Now);
                                // The counter is incremented before the call, so it equals the
                                // number of stored readings.
                                Recalculate(++RepABAResult.CurrentSample);

                                // Example: 5 weighings end after 11 readings, A B A B A B A B A B
                                // A, giving 5 differences.
                                if (RepABAResult.CurrentSample == ((RepABAResult.NumberOfWeighings * 2) + 1))
                                {
                                    // establish end date/time
                                    RepABAResult.EndDateTime = DateTime.Now;

                                    base.GetCellTemperature(false);
                                    base.Done = true;
                                    base.Update(ActivityEventState.Done);
                                }
                                else
                                {
                                    base.Update(ActivityEventState.WaitingForInput);
                                }
                                break;
                            }
                    }
                }
                else
                {
                    base.Result.State = ActivityEventState.Failed;
                    base.Result.Error = DevicePackageError.GetWeightFailed;
                    base.Result.Data = w;
                    base.Update();
                }
            }
        }

        /// <summary>
        /// In Zeroing with a pending tare, expiry gives up waiting and asks for input; in any other
        /// state it triggers the weight reading whose event fills the result.
        /// </summary>
        private void OnTimeout(Object sender, TimeoutEventArgs e)
        {
            timeout.StopTimeOut();

            // State 0 is Zeroing; in any other state the timeout triggers a weight reading.
            if (RepABAResult.State == ComparatorRepeatabilityABAState.Zeroing)
            {
                if (waitingForTareResponse)
                {
                    waitingForTareResponse = false;
                    Result.UserData = null;
                    Update(ActivityEventState.WaitingForInput);
                }
            }
            else
            {
                base.GetWeight(false);
            }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Flips the expected reading between A and B unless UserData holds "Cancelled"; from
        /// Zeroing it also leads to A, since any state other than A goes to A.
        /// </summary>
        public void SetStateToNextValue()
        {
            if ((base.Result.UserData == null) ||
                ((base.Result.UserData != null) && (base.Result.UserData.Equals("Cancelled") == false)))
            {
                if (RepABAResult.State == ComparatorRepeatabilityABAState.WaitingForWeightA)
                {
                    RepABAResult.State = ComparatorRepeatabilityABAState.WaitingForWeightB;
                }
                else
                {
                    RepABAResult.State = ComparatorRepeatabilityABAState.WaitingForWeightA;
                }
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Clears UserData before reporting WaitingForInput, so a value left from an earlier
        /// prompt, such as "Cancelled", is not seen again.
        /// </summary>
        private void ShowPromptAndGetWeight()
        {
            base.Result.UserData = null;
            base.Update(ActivityEventState.WaitingForInput);
        }

        /// <summary>
        /// Flips the expected reading the same way as SetStateToNextValue and returns true to the
        /// base class.
        /// </summary>
        protected override Boolean OnGetWeightError()
        {
            if (RepABAResult.State == ComparatorRepeatabilityABAState.WaitingForWeightA)
            {
                RepABAResult.State = ComparatorRepeatabilityABAState.WaitingForWeightB;
            }
            else
            {
                RepABAResult.State = ComparatorRepeatabilityABAState.WaitingForWeightA;
            }

            return true;
        }

        #endregion
    }
}
