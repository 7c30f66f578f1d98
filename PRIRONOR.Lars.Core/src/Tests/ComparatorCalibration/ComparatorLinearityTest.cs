/*
 * Runs a comparator linearity test as a state machine driven by Execute calls and device
 * callbacks: first a tare in the Zeroing state, then repeated triples of readings in the state
 * order first preload, reference weight, second preload. SetParameter validates the nominal
 * weight, stabilization time and manufacturer specification and builds the load steps that fit
 * within the balance capacity. GetParameter and SetResult start the tare or a weighing, and each
 * finished weighing arrives in OnGetWeightUpdatedEvent, which stores it and calls Recalculate to
 * rebuild every derived list and the pass flag from all stored readings. All progress lives in the
 * shared ComparatorLinearityTestResult. Its State moves forward through SetStateToNextValue and
 * backward through Undo and OnGetWeightError. One timeout serves both as the tare fallback on the
 * flame ionization platform and as a short delay before a weighing is requested.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    public class ComparatorLinearityTest : TestBase
    {
        /// <summary>
        /// Codes written to Result.CustomError when SetParameter rejects an argument. Members
        /// without initializers take 0, 1, 2 and so on in order, and the aliases below share those
        /// numbers, so casting either spelling to int gives the same code.
        /// </summary>
        public enum FunctionError
        {
            InvalidNominalWeight,
            InvalidConventionalWeight,
            InvalidStabilizationTime,
            InvalidTargetDiff,
            InvalidTargetAbs,
            InvalidNumbeOfWeighings,
            // Other spellings the callers use, with the values of the members they name.
            INVALID_STAB_TIME = InvalidStabilizationTime,
            INVALID_TARGET = InvalidTargetAbs,
            TEST_WEIGHT_INVALID = InvalidNominalWeight,
        }

        #region Event Handlers

        /// <summary>
        /// Holds the same object as TestResult, assigned in the constructor, so the base class and
        /// this class read and write one shared result.
        /// </summary>
        private ComparatorLinearityTestResult CompLinResult;
        /// <summary>
        /// Once true, later SetParameter calls return true without reading their arguments. Reset
        /// does not clear this flag.
        /// </summary>
        private bool parametersHaveBeenSet;

        /// <summary>
        /// Created on the first Execute call. Expiry runs OnTimeout, which either finishes a
        /// pending tare or requests a weight, depending on State.
        /// </summary>
        private Timeout timeout;

        /// <summary>
        /// Execute command to query for every parameter before first reading
        /// </summary>
        private ExecuteCommand command;

        /// <summary>
        /// True from the moment a tare is sent until either the tare response or the timeout
        /// handles it. Whichever arrives first clears it, so the later one does not repeat the move
        /// to WaitingForPreload1.
        /// </summary>
        private bool waitingForTareResponse;

        /// <summary>
        /// Constructor
        /// </summary>
        public ComparatorLinearityTest()
            : base(GetWeightMode.ImmediateInDisplayUnit, false)
        {
            TestResult = CompLinResult = new ComparatorLinearityTestResult();
            parametersHaveBeenSet = false;
        }

        /// <summary>
        /// Stops and deletes the timeout and ends the command before base.End. Each one is null
        /// until the first Execute call, so End is also safe to call before initialization.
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
        /// Rebuilds Difference, MeanCorrectedDifference, Deviation and Passed from scratch out of
        /// WeightValues. It does this on each new reading and on each Undo, so removing a reading
        /// changes every later value correctly. Reset passes -1, which skips the whole rebuild.
        /// </summary>
        private void Recalculate(Int32 sample)
        {
            try
            {
                if (sample > -1)
                {
                    CompLinResult.PrepForRecalculation();

                    List<Weight> readings = new List<Weight>(3);
                    
                    // Weighing i uses readings i*3, i*3+1 and i*3+2. For example, i = 2 reads
                    // entries 6, 7 and 8, which are taken in the order first preload, reference,
                    // second preload.
                    for (int i = 0; i < CompLinResult.NumberOfWeighings; i++)
                    {
                        readings.Clear();

                        if (CompLinResult.WeightValues.Count > (i * 3))
                        {
                            readings.Add(CompLinResult.WeightValues[i * 3]);
                        }

                        if (CompLinResult.WeightValues.Count > ((i * 3) + 1))
                        {
                        readings.Add(CompLinResult.WeightValues[(i * 3) + 1]);
                        }

                        if (CompLinResult.WeightValues.Count > ((i * 3) + 2))
                        {
                            readings.Add(CompLinResult.WeightValues[(i * 3) + 2]);
                        }

                        // Readings are stored in order, so once a triple has no readings, no later
                        // triple can have any.
                        if (readings.Count < 1)
                        {
                            break;
                        }

                        Weight readingA = readings.Count > 0 ? readings[0] : null;
                        Weight readingB = readings.Count > 1 ? readings[1] : null;
                        Weight readingC = readings.Count > 2 ? readings[2] : null;

                        // Only complete triples produce a difference. While a triple is still
                        // being weighed, its partial readings add nothing to the lists.
                        if (readingA != null & readingB != null & readingC != null)
                        {
                            // Subtracts the average of the two preload readings from the reference
                            // reading and rounds the result to NER places. For example, A =
                            // 10.000, B = 12.003 and C = 10.002 give the average (10.002 + 10.000)
                            // / 2 = 10.001, so the difference is 12.003 - 10.001 = 2.002.
                            CompLinResult.Difference.Add(Math.Round((readingB.Value - (readingC.Value + readingA.Value) / 2), CompLinResult.NER));
                        }
                    }

                    for (int i = 0; i < CompLinResult.Difference.Count; i++)
                    {
                        // MeanOfDifference is recomputed from the whole Difference list on every
                        // access. For example, differences 2.002 and 2.004 have a mean of 2.003,
                        // which gives corrected values -0.001 and +0.001.
                        CompLinResult.MeanCorrectedDifference.Add(CompLinResult.RoundToNERPlusOne(CompLinResult.Difference[i] - CompLinResult.MeanOfDifference));

                        if (i > 0)
                        { 
                            // Deviation is a running sum of the mean-corrected differences.
                            // Continuing the example, -0.001 followed by +0.001 gives deviations
                            // -0.001 and 0.000.
                            CompLinResult.Deviation.Add(CompLinResult.RoundToNERPlusOne(CompLinResult.Deviation[i - 1] + (CompLinResult.MeanCorrectedDifference[i])));
                        }
                        else
                        {
                            CompLinResult.Deviation.Add(CompLinResult.RoundToNERPlusOne(0 + CompLinResult.MeanCorrectedDifference[i]));
                        }
                    }

                    // With no complete triple, Passed keeps whatever value it had before.
                    if (CompLinResult.Difference.Count > 0)
                    {
                        // LinearityDeviation is the absolute value of GetMaximum over Deviation.
                        // The test passes when that value does not exceed the manufacturer
                        // specification, and both sides are converted to decimal before they are
                        // compared.
                        CompLinResult.Passed = (Convert.ToDecimal(CompLinResult.LinearityDeviation) <= Convert.ToDecimal(CompLinResult.ManufacturerSpecification) ? true : false);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the most recent reading and steps State backward, the reverse of
        /// SetStateToNextValue. It then decrements CurrentSample and rebuilds every derived value.
        /// It does nothing when there are no readings.
        /// </summary>
        protected void Undo()
        {
            if (CompLinResult.WeightValues.Count > 0)
            {
                CompLinResult.WeightValues.RemoveAt(CompLinResult.WeightValues.Count - 1);

                // In WaitingForPreload2 the removed reading is a reference reading, and its
                // difference and deviation are dropped here. Recalculate then rebuilds all lists
                // from the remaining readings in any case.
                if (CompLinResult.State == ComparatorLinearityState.WaitingForPreload2)
                {
                    if (CompLinResult.Difference.Count > 0)
                    {
                        CompLinResult.Difference.RemoveAt(CompLinResult.Difference.Count - 1);
                    }

                    if (CompLinResult.Deviation.Count > 0)
                    {
                        CompLinResult.Deviation.RemoveAt(CompLinResult.Deviation.Count - 1);
                    }
                }

                if (CompLinResult.State == ComparatorLinearityState.WaitingForPreload1)
                {
                    CompLinResult.State = ComparatorLinearityState.WaitingForPreload2;
                }
                else if (CompLinResult.State == ComparatorLinearityState.WaitingForPreload2)
                {
                    CompLinResult.State = ComparatorLinearityState.WaitingForRefWeight;
                }
                else
                {
                    CompLinResult.State = ComparatorLinearityState.WaitingForPreload1;
                }

                // Integer division gives the index of the triple now in progress. For example, 7
                // remaining readings give index 2.
                CompLinResult.CurrentSampleIndex = CompLinResult.WeightValues.Count / 3;

                Recalculate(--CompLinResult.CurrentSample);
            }
        }

        /// <summary>
        /// Clears all readings, timestamps and derived lists and sets State to WaitingForPreload1.
        /// The -1 passed to Recalculate skips the rebuild, because there is nothing left to
        /// rebuild.
        /// </summary>
        protected void Reset()
        {
            CompLinResult.WeightValues.Clear();
            CompLinResult.CurrentSample = 0;
            CompLinResult.Difference.Clear();
            CompLinResult.Deviation.Clear();
            CompLinResult.MeanCorrectedDifference.Clear();
            CompLinResult.State = ComparatorLinearityState.WaitingForPreload1;
            CompLinResult.CurrentSampleIndex = 0;
            CompLinResult.TimeStamps.Clear();

            Recalculate(-1);
        }

        /// <summary>
        /// Execute the Linearity Test.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public override Boolean Execute(params object[] args)
        {
            //do initialization if needed
            if (Result.Initialized == false)
            {
                // The first call only sets up the timeout and the command and then runs
                // base.Execute. Every later call dispatches on args[0] as a DevicePackageFunction.
                timeout = Timeout.CreateTimeout(1000);
                timeout.TimeoutHandler += OnTimeout;
                // The timeout is created and then stopped at once, so it does not fire until a
                // branch below starts it.
                timeout.StopTimeOut();

                command = new ExecuteCommand();
                command.Updated += CommandUpdatedEventHandler;

                TestResult.Unit = Unit.Gram;

                base.Execute();

                Result.Initialized = true;
            }
            else  //resume with function previousely called
            {
                Result.Data = CompLinResult;

                string weightStrings = string.Empty;
                double weightValue = 0.0;
                int iValue = 0;

                // The start time and the first cell temperature are recorded once, on the first
                // call after initialization, whatever function that call carries.
                if (startTimeRecorded == false)
                {
                    CompLinResult.StartDateTime = DateTime.Now;
                    GetCellTemperature(true);
                    startTimeRecorded = true;
                }

                switch ((DevicePackageFunction)args[0])
                {
                    case DevicePackageFunction.SetParameter:
                        if (parametersHaveBeenSet == true)
                            return true;

                        // Nominal Weight
                        weightStrings = (string)args[1];
                        if (double.TryParse(weightStrings, out weightValue) == false)
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidNominalWeight;
                            Update(ActivityEventState.Error);
                            return false;
                        }
                        // Rejects zero and negative values as well as values too small to build
                        // load steps from.
                        if (weightValue < 1e-12)
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidNominalWeight;
                            Update(ActivityEventState.Error);
                            return false;
                        }

                        // Precision -1 tells OnGetWeightUpdatedEvent to adopt the precision of the
                        // first valid weight. The steps built below therefore carry -1 as their
                        // precision.
                        CompLinResult.Precision = -1;

                        int i = 0;
                        double targetValue = weightValue;
                        double OImValue = 0.0d;

                        // MaxCap from the tolerance table is taken as grams and then converted to
                        // the result unit, so that it can be compared with the nominal weight.
                        double MaxCap = Convert.ToDouble(ToleranceTable.Instance.ModelParams.Linearity.MaxCap);
                        Weight Capacity = new Weight(MaxCap, Unit.Gram);
                        Capacity.ChangeToUnit(CompLinResult.Unit);

                        // Builds the load steps while preload plus reference fits within capacity.
                        // For example, 2 g steps with a 10 g capacity give preloads 0, 2, 4, 6, 8
                        // and NumberOfWeighings = 5. The arrays hold only 10 entries, so at most
                        // that many steps are built.
                        while (targetValue + OImValue <= Capacity.Value && i < CompLinResult.TestWeights.Length && i < CompLinResult.PreloadStep.Length)
                        {
                            CompLinResult.TestWeights[i] = new Weight(targetValue, CompLinResult.Unit, Utilities.ConvertToDecimal(CompLinResult.Precision));
                            CompLinResult.PreloadStep[i++] = new Weight(OImValue, CompLinResult.Unit, Utilities.ConvertToDecimal(CompLinResult.Precision));

                            OImValue = targetValue * (i);
                            CompLinResult.NumberOfWeighings = i;
                        }

                        // No step fits when the nominal weight alone exceeds the capacity. That
                        // case reports the same error as an invalid nominal weight.
                        if (i == 0)
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidNominalWeight;
                            Update(ActivityEventState.Error);
                            return false;
                        }

                        weightStrings = (string)args[2];
                        if (int.TryParse(weightStrings, out iValue))
                        {
                            // The stabilization time must be a whole number from 1 to 90. Both a
                            // value out of range and text that cannot be parsed report
                            // InvalidStabilizationTime.
                            if (iValue < 1 || iValue > 90)
                            {
                                Result.Error = DevicePackageError.CustomError;
                                Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
                                Update(ActivityEventState.Error);
                                return false;
                            }
                        }
                        else
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
                            Update(ActivityEventState.Error);
                            return false;
                        }

                        CompLinResult.StabilizationTime = int.Parse(weightStrings);

                        // Manufacturer's specification
                        weightStrings = (string)args[3];
                        if (double.TryParse(weightStrings, out weightValue) == false)
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidTargetAbs;
                            Update(ActivityEventState.Error);
                            return false;
                        }
                        if (weightValue < 1e-12)
                        {
                            Result.Error = DevicePackageError.CustomError;
                            Result.CustomError = (int)FunctionError.InvalidTargetAbs;
                            Update(ActivityEventState.Error);
                            return false;
                        }

                        CompLinResult.ManufacturerSpecification = weightValue;
                        // Sets the rounding places from the decimal places of the specification.
                        // Each valid weight later overwrites this with the weight's precision plus
                        // one.
                        CompLinResult.NER = Utilities.GetNumberOfDecimalPlaces(CompLinResult.ManufacturerSpecification);
                        parametersHaveBeenSet = true;

                        break;

                    case DevicePackageFunction.GetParameter:
                        // Stops any delay left over from SetResult so that this request is not
                        // followed by a second weight request.
                        timeout.StopTimeOut();

                        switch (CompLinResult.State)
                        {
                            case ComparatorLinearityState.Zeroing:

                                // The draft shield is opened before taring and closed again when
                                // the tare completes or the timeout expires.
                                SetPositionOfDraftShield(false);

                                waitingForTareResponse = true;

                                // On this platform only, a plain tare command is sent and the
                                // timeout is started. If no response arrives, OnTimeout moves the
                                // test on.
                                if (DeviceContext.BasePlatform == Platforms.FlameIonizationDetector)
                                {
                                    this.command.Execute(CommandID.TareDevice, null);
                                    timeout.StartTimeout();
                                    break;
                                }  

                                // Don't need Zero Deviation from this stand-alone test
                                if (LarsApplication.Instance.BalanceDisplay != null)
                                    this.command.ExecuteWithTimeout(60, CommandID.PerformTareOnly, null);
                                else
                                    this.command.Execute(CommandID.PerformTareOnly, null);

                                break;

                            case ComparatorLinearityState.WaitingForPreload1:
                            case ComparatorLinearityState.WaitingForRefWeight:
                            case ComparatorLinearityState.WaitingForPreload2:


                                // Does not weigh anything. It clears UserData and reports
                                // Continue, so the caller can prompt for the next load.
                                ShowPromptAndGetWeight();
                                break;
                        }
                        break;

                    case DevicePackageFunction.Undo:
                        Undo();
                        Update(ActivityEventState.Done);
                        break;

                    case DevicePackageFunction.Reset:
                        Reset();
                        Update(ActivityEventState.Clear);
                        break;

                    case DevicePackageFunction.SetResult:

                        // args[1] must be a Boolean. In the tare and weighing states, false
                        // returns false without starting anything.
                        Boolean general = (Boolean)args[1];

                        switch (CompLinResult.State)
                        {
                            case ComparatorLinearityState.Zeroing:
                            case ComparatorLinearityState.WaitingForPreload1:
                            case ComparatorLinearityState.WaitingForRefWeight:
                            case ComparatorLinearityState.WaitingForPreload2:

                                if (general == false)
                                    return false;

                                break;
                        }

                        // The short timeout defers the weighing. OnTimeout then calls GetWeight
                        // for every state except Zeroing.
                        timeout.StartTimeout(1);
                        break;
                }
            }

            return true;
        }

        #endregion

        protected override void OnPrepareTestEnd()
        {
            // Reset sets State to WaitingForPreload1, so the assignment to Zeroing must come after
            // it for the test to start with the tare.
            Reset();
            CompLinResult.DisplayUnit = TestResult.Unit.Text;
            CompLinResult.Balance = DeviceManager.Instance.GetDeviceTypeName();
            CompLinResult.State = ComparatorLinearityState.Zeroing;
            Result.Data = CompLinResult;
            Update(ActivityEventState.Beginning);
        }

        /// <summary>
        /// Handles the tare command's response. On error, State stays Zeroing so that the tare can
        /// be tried again.
        /// </summary>
        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Interrupted -> Don't continue with this getweight and let user retry

            if (e.Result.State == ActivityEventState.Error)
            {
                Result.State = ActivityEventState.Error;
                Result.Error = e.Result.Error;
                Update();
                return;
            }

            Object tempData = e.Result.Data;// Tarevalue
            
            // Zero Deviation
            switch (CompLinResult.State)
            {
                case ComparatorLinearityState.Zeroing:

                    // The shield is closed only when this class sent the tare. The move to
                    // WaitingForPreload1 happens in every case while State is Zeroing.
                    if (waitingForTareResponse)
                    {
                        // Order is important.  It's better to reset the door to closed before iterating.
                        SetPositionOfDraftShield(true);
                    }

                    waitingForTareResponse = false;

                    timeout.StopTimeOut();
                    CompLinResult.State = ComparatorLinearityState.WaitingForPreload1;
                    ShowPromptAndGetWeight();
                    break;
            }
        }

        /// <summary>
        /// Receives each weighing. A valid weight in one of the three weighing states is stored
        /// with a timestamp, and then the derived values are rebuilt.
        /// </summary>
        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            // Interrupted -> Don't continue with this getweight and let user retry
            
            if (e.Result.State == ActivityEventState.Error)
            {
                Result.State = ActivityEventState.Error;
                Result.Error = e.Result.Error;
                Update();
                return;
            }

           
            Weight weight = (Weight)e.Result.Data;
            Result.Data = CompLinResult;

            if (weight.Valid)
            {
                if (Started == false)
                {
                    Started = true;
                }

                // Only the first valid weight sets the precision. NER is then recomputed from it
                // on every valid weight.
                if (CompLinResult.Precision == -1)
                { 
                    CompLinResult.Precision = weight.Precision;
                }

                CompLinResult.NER = CompLinResult.Precision + 1;

                Result.State = ActivityEventState.Continue;
                Result.Data = CompLinResult;

                // Linearity
                switch (CompLinResult.State)
                {
                    case ComparatorLinearityState.WaitingForPreload1:
                    case ComparatorLinearityState.WaitingForRefWeight:
                    case ComparatorLinearityState.WaitingForPreload2:

                        CompLinResult.WeightValues.Add(weight);
                        CompLinResult.TimeStamps.Add(DateTime.Now);   //detect time stamp for each data point

                        // CurrentSample is incremented before the call, so it equals the number of
                        // stored readings.
                        Recalculate(++CompLinResult.CurrentSample);

                        // The test finishes after three readings per load step. For example, 5
                        // weighings need 15 readings.
                        if (CompLinResult.CurrentSample == (CompLinResult.NumberOfWeighings * 3))
                        {
                            CompLinResult.EndDateTime = DateTime.Now;
                            GetCellTemperature(false);
                            Done = true;
                            Update(ActivityEventState.Done);
                        }
                        else
                        {
                            Update(ActivityEventState.Continue);
                        }
                        break;
                }
            }
            else
            {
                // An invalid weight is reported as an unstable-weight error together with that
                // weight, and nothing is stored.
                Result.State = ActivityEventState.Error;
                Result.Error = DevicePackageError.TestErrorUnstableWeight;
                Result.Data = weight;
                Update();
            }
        }

        /// <summary>
        /// Called when the OnTimeout value has expired.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TimeoutEventArgs"/> instance containing the event data.</param>
        private void OnTimeout(object sender, TimeoutEventArgs e)
        {
            // In Zeroing with a pending tare, the test moves on as if the tare had answered. In
            // Zeroing without a pending tare, nothing happens.
            timeout.StopTimeOut();

            switch (CompLinResult.State)
            {
                case ComparatorLinearityState.Zeroing:

                    if (waitingForTareResponse == true)
                    {
                        waitingForTareResponse = false;
                        SetPositionOfDraftShield(true);
                        CompLinResult.State = ComparatorLinearityState.WaitingForPreload1;
                        Result.UserData = null;
                        Update(ActivityEventState.Continue);
                        return;
                    }

                    break;

                default:
                    GetWeight(false);
                    break;
            }
        }

        /// <summary>
        /// Sets result error state, and the state to be searched to next value when testing.
        /// </summary>
        public void SetStateToNextValue()
        {
            // The state advances unless UserData is the string "Cancelled". Any state other than
            // the first two, Zeroing included, moves to WaitingForPreload1.
            if (Result.UserData == null || (Result.UserData != null && Result.UserData.Equals("Cancelled") == false))
            {
                if (CompLinResult.State == ComparatorLinearityState.WaitingForPreload1)
                {
                    CompLinResult.State = ComparatorLinearityState.WaitingForRefWeight;
                }
                else if (CompLinResult.State == ComparatorLinearityState.WaitingForRefWeight)
                {
                    CompLinResult.State = ComparatorLinearityState.WaitingForPreload2;
                }
                else
                {
                    CompLinResult.State = ComparatorLinearityState.WaitingForPreload1;
                }
            }
        }

        private void ShowPromptAndGetWeight()
        {
            Result.UserData = null;
            Update(ActivityEventState.Continue);
        }

        /// <summary>
        /// Steps State backward in the same order Undo uses and then returns true. No reading is
        /// removed here.
        /// </summary>
        protected override bool OnGetWeightError()
        {
            if (CompLinResult.State == ComparatorLinearityState.WaitingForPreload1)
            {
                CompLinResult.State = ComparatorLinearityState.WaitingForPreload2;
            }
            else if (CompLinResult.State == ComparatorLinearityState.WaitingForPreload2)
            {
                CompLinResult.State = ComparatorLinearityState.WaitingForRefWeight;
            }
            else
            {
                CompLinResult.State = ComparatorLinearityState.WaitingForPreload1;
            }

            return true;
        }
    }
}
