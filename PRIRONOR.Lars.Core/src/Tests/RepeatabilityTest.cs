/*
 * Runs a balance repeatability check. For each sample the user weighs the balance empty and then
 * loaded, and the test records both readings, a timestamp and their rounded difference in a shared
 * RepeatabilityTestResult. Execute initializes the parameters from the tolerance table on its
 * first call, and on later calls dispatches the function code in args[0] to prepare, weigh, undo
 * or stop. Weight readings arrive through OnGetWeightUpdatedEvent, which moves a small state
 * machine from WaitingForEmptyWeight to WaitingForLoadWeight and then on to the next sample or to
 * Done, prompting Load and Unload on the balance display. RepeatabilityLowLoadTest first takes one
 * extra weight reading, whose precision overrides the resolution settings before the normal
 * initialization runs.
 */
using System;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests
{
    #region "Class RepeatabilityTest"
    public class RepeatabilityTest : TestBase
    {
        /// <summary>
        /// Upper bound on the points a user may request in PrepareTest and the number of slots that
        /// Reset clears; the result arrays are indexed from 0 to MaxSamples - 1.
        /// </summary>
        public const int MaxSamples = 10;

        #region "Variables"
        /// <summary>
        /// A typed alias of the base TestResult property; both refer to the same object, so a write
        /// through either one is seen by the other and by Update listeners.
        /// </summary>
        protected RepeatabilityTestResult testResult;
        #endregion

        #region "Constructors:"
        /// <summary>
        /// Weights are requested as stable readings in the display unit. The result object is
        /// created before the alias is taken, so the cast never sees a null.
        /// </summary>
        public RepeatabilityTest()
            : base(TestBase.GetWeightMode.StableInDisplayUnit, false)
        {
            TestResult = new RepeatabilityTestResult();
            this.testResult = this.TestResult as RepeatabilityTestResult;
        }
        #endregion

        #region "States:"
        private void Recalculate(int sample)
        {

        }

        /// <summary>
        /// Rolls back one step. While waiting for a load weight, only the current sample's empty
        /// reading is discarded. Otherwise the previous sample's load reading, timestamp and
        /// difference are dropped, and the state returns to waiting for a load weight, so the user
        /// re-weighs only the loaded pan.
        /// </summary>
        protected void Undo()
        {
            if (testResult.State == RepeatabilityTestState.WaitingForLoadWeight)
            {
                // If current iteration was rejected and has not been added, then reset the data
                testResult.EmptyWeight[testResult.CurrentSample].Value = 0;
                testResult.EmptyWeight[testResult.CurrentSample].Valid = false;
                testResult.State = RepeatabilityTestState.WaitingForEmptyWeight;
            }
            else
            {
                // Outside WaitingForLoadWeight, nothing is undone when CurrentSample is 0. For
                // example, with samples 0 and 1 complete and CurrentSample 2 waiting for an empty
                // weight, CurrentSample drops to 1 and load[1] and the last difference are
                // cleared.
                if (testResult.CurrentSample > 0)
                {
                    // If in "Done" state, then undo is still allowed, but some differnt steps needed
                    if (testResult.State != RepeatabilityTestState.Done)
                        testResult.CurrentSample--;
                    // In the Done state CurrentSample still points at the last sample, because the
                    // final reading does not advance it; that is why the decrement is skipped
                    // there.
                    testResult.LoadWeight[testResult.CurrentSample].Value = 0;
                    testResult.LoadWeight[testResult.CurrentSample].Valid = false;
                    testResult.TimeStamps[testResult.CurrentSample] = DateTime.MinValue;
                    // A difference is only appended when both readings of a sample were valid, so
                    // the list can be shorter than the sample count and may be empty.
                    if (testResult.Difference.Count > 0)
                        testResult.Difference.RemoveAt(testResult.Difference.Count - 1);

                    testResult.State = RepeatabilityTestState.WaitingForLoadWeight;

                    Recalculate(testResult.CurrentSample - 1);
                }
            }
        }

        /// <summary>
        /// Returns every slot to an invalid zero reading and starts again at sample 0 waiting for
        /// an empty weight. OnPrepareTestEnd and StopTest both call this.
        /// </summary>
        protected void Reset()
        {
            testResult.State = RepeatabilityTestState.WaitingForEmptyWeight;
            for (int i = 0; i < MaxSamples; i++)
            {
                testResult.EmptyWeight[i].Value = 0;
                testResult.LoadWeight[i].Value = 0;
                testResult.EmptyWeight[i].Valid = false;
                testResult.LoadWeight[i].Valid = false;
                testResult.Difference.Clear();
                testResult.TimeStamps[i] = DateTime.MinValue;
            }
            // Clearing the flag makes the next Execute record a fresh start time and cell
            // temperature.
            startTimeRecorded = false;
            testResult.CurrentSample = 0;
        }
        #endregion

        #region "Execution:"
        //! Executes the test
        /*!
        \param[in] args Variable argument list, see above for parameter definitions with the actual function to execute
        \return \e true If successful (m_result contains balance info), <br/>A return value of false means that it 
        isn't possible to even start executing the test. If this happens, check the activity Error property for error code
        \remarks If the object is in error state, all calls to Execute() will fail
        */
        public override bool Execute(params object[] args)
        {

            // The first call only loads parameters and starts the base activity.
            // Result.Initialized is set only after success, so a failed first call is retried in
            // full on the next call.
            if (!Result.Initialized)
            {
                if (ToleranceTable.Instance.ModelParams != null && ToleranceTable.Instance.ModelParams.Repeatability != null)
                {
                    // The reference weight takes the model's unit and Resolution1, so the
                    // precision read on the next lines comes from that resolution.
                    testResult.TestParameters.ReferenceWeight = new DevicePackage.DataTypes.Weight((double)ToleranceTable.Instance.ModelParams.Repeatability.ReferenceWeight, 
                        ToleranceTable.Instance.ModelParams.Unit, ToleranceTable.Instance.ModelParams.Resolution1);
                    testResult.TestParameters.Tolerance = (double)ToleranceTable.Instance.ModelParams.Repeatability.Tolerance;
                    testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
                    testResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit;
                    testResult.TestParameters.Resolution1 = ToleranceTable.Instance.ModelParams.Resolution1;
                    // CurrentSampleIndex holds the number of points, not an index; the last sample
                    // is reached when CurrentSample equals CurrentSampleIndex - 1.
                    testResult.CurrentSampleIndex = ToleranceTable.Instance.ModelParams.Repeatability.Points;
                    // NER is one more than the decimal count derived from Resolution1; differences
                    // are later rounded with RoundToNERMinusOne.
                    testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1) + 1;
                }
                else
                {
                    // With no repeatability parameters for the model, the activity fails with
                    // TestHasNotBeenPrepared and listeners are told before false is returned.
                    Result.Data = null;
                    Result.State = ActivityEventState.Failed;
                    Result.Error = DevicePackageError.TestHasNotBeenPrepared;
                    Update();
                    return false;
                }

                testResult.Unit = testResult.TestParameters.ReferenceWeight.Unit;
                testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
                Result.Data = testResult;
                // Result.Data is set before base.Execute, so the base activity starts with the
                // populated result attached.
                base.Execute();
                Result.Initialized = true;
            }
            else
            {
                // On each execution step the user interface gets updated with new result retrieved by user from test sequence
                Result.Data = testResult;

                // The start time and the starting cell temperature are captured once per run, on
                // the first dispatched call after initialization or after a Reset.
                if (!startTimeRecorded)
                {
                    testResult.StartDateTime = DateTime.Now;
                    GetCellTemperature(true);
                    startTimeRecorded = true;
                }

                // args[0] must be a DevicePackageFunction. Codes not handled below fall through
                // and return true without doing anything.
                switch ((DevicePackageFunction)args[0])
                {
                    case DevicePackageFunction.PrepareTest:
                        #region "Prepare test:"
                        // Values entered by user for test parameters arrive here: ReferenceWeight, Tolerance, number of samples
                        try
                        {
                            // args[1] to args[3] are strings. The reference weight text gets " g"
                            // appended so Weight.Parse reads it in grams; a missing argument, a
                            // wrong type or an unparsable value is caught and returns false.
                            string val = (string)args[1];
                            val += " g";
                            testResult.TestParameters.ReferenceWeight = DevicePackage.DataTypes.Weight.Parse(val);
                            val = (string)args[2];
                            testResult.TestParameters.Tolerance = double.Parse(val, Utilities.NumberFormat);
                            testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
                            testResult.TestParameters.Unit = testResult.TestParameters.ReferenceWeight.Unit;
                            // Resolution1 is derived only when nothing set it earlier; for
                            // example, a precision of 2 gives 10^-2, which is 0.01.
                            if (testResult.TestParameters.Resolution1 == 0.0M)
                                testResult.TestParameters.Resolution1 = Convert.ToDecimal(Math.Pow(10, -1 * testResult.TestParameters.ReferenceWeight.Precision));
                            val = (string)args[3];
                            int points = int.Parse(val, Utilities.NumberFormat);
                            // Points must be in the range 1 to MaxSamples. A value out of range
                            // returns false, but the reference weight, tolerance, precision, unit
                            // and resolution assigned above are kept.
                            if (points < 1 || points > MaxSamples)
                                return false;
                            testResult.CurrentSampleIndex = points;
                            testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(testResult.TestParameters.Resolution1) + 1;
                        }
                        catch
                        {
                            return false;
                        }
                        // After valid parameters, the first weighing is requested at once, and its
                        // success becomes the return value.
                        return GetWeight();
                    #endregion
                    case DevicePackageFunction.GetWeight:
                        // A weight is requested only while one of the two readings is awaited; in
                        // the Done state the call does nothing and Execute returns true.
                        switch (testResult.State)
                        {
                            case RepeatabilityTestState.WaitingForLoadWeight:
                            case RepeatabilityTestState.WaitingForEmptyWeight:
                                #region "GetWeight:"
                                return GetWeight();
                            #endregion
                            default: break;
                        } // switch
                        break;

                    #region "Undo and Reset test:"
                    case DevicePackageFunction.Undo:
                        Undo();
                        // After an undo, listeners receive the rolled-back data with the Canceled
                        // state.
                        Result.State = ActivityEventState.Canceled;
                        Update();
                        break;
                    case DevicePackageFunction.StopTest:
                        Reset();
                        Result.State = ActivityEventState.StopTest;
                        Update();
                        break;
                        #endregion
                } // switch
            } // else
            return true;
        }
        #endregion

        #region "Response Handlers:"
        /// <summary>
        /// Runs when preparation finishes. If the unit in the result differs from the reference
        /// weight's unit, the reference weight and the tolerance are converted before all samples
        /// are cleared.
        /// </summary>
        protected override void OnPrepareTestEnd()
        {
            Unit newUnit = testResult.Unit;
            Unit oldUnit = testResult.TestParameters.ReferenceWeight.Unit;
            if (newUnit != oldUnit)
            {
                testResult.TestParameters.ReferenceWeight.ChangeToUnit(testResult.Unit);
                // The chained assignment gives the reference weight the result's existing
                // precision; testResult.Precision itself keeps its value.
                testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision = testResult.Precision;
                testResult.NER = testResult.Precision + 1;
                // The tolerance is divided by the old unit's factor and multiplied by the new one;
                // with factors 1 and 1000, for example, 0.02 becomes 20 before rounding with NER.
                testResult.TestParameters.Tolerance = testResult.TestParameters.Tolerance / Unit.UnitConversionFactor[oldUnit.Code];
                testResult.TestParameters.Tolerance = testResult.TestParameters.Tolerance * Unit.UnitConversionFactor[newUnit.Code];
                testResult.TestParameters.Tolerance = Utilities.Round(testResult.TestParameters.Tolerance, testResult.NER);
            }
            // Reset runs after the conversion, so the new unit is in place before the first sample
            // is taken.
            Reset();
            Update(ActivityEventState.Idle);//default idle.
        }

        /// <summary>
        /// Receives each weight reading. Readings that are missing or invalid go to the base
        /// handler unchanged and do not touch the sample data.
        /// </summary>
        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            Weight w = e.Result.Data as Weight;

            if (w == null || !w.Valid)
            {
                base.OnGetWeightUpdatedEvent(sender, e);
                return;
            }
            // If test has just been started
            if (!Started)
            {
                Started = true;
            }

            Result.Data = testResult;
            // Only valid weight will update entries
            if (w.Valid)
            {
                Result.State = ActivityEventState.Started;
                Result.Data = testResult;
                switch (testResult.State)
                {
                    #region "WaitingForEmptyWeight:"
                    // Update runs before the state changes, so listeners see the empty reading
                    // while the state is still WaitingForEmptyWeight; the balance then asks for
                    // the load.
                    case RepeatabilityTestState.WaitingForEmptyWeight:
                        testResult.EmptyWeight[testResult.CurrentSample] = w;
                        Update();
                        testResult.State = RepeatabilityTestState.WaitingForLoadWeight;
                        BalanceDisplay(new CommandArgs("Load"));
                        break;
                    #endregion
                    #region "WaitingForLoadWeight:"
                    case RepeatabilityTestState.WaitingForLoadWeight:
                        testResult.LoadWeight[testResult.CurrentSample] = w;
                        testResult.TimeStamps[testResult.CurrentSample] = DateTime.Now;
                        double lowVal;
                        double highVal;
                        // Both readings and their difference go through RoundToNERMinusOne, so the
                        // difference is rounded from already-rounded values rather than from raw
                        // ones.
                        if (testResult.LoadWeight[testResult.CurrentSample].Valid && testResult.EmptyWeight[testResult.CurrentSample].Valid)
                        {
                            lowVal = this.TestResult.RoundToNERMinusOne(testResult.EmptyWeight[testResult.CurrentSample].Value);
                            highVal = this.TestResult.RoundToNERMinusOne(testResult.LoadWeight[testResult.CurrentSample].Value);
                            testResult.Difference.Add(this.TestResult.RoundToNERMinusOne(highVal - lowVal));
                        }
                        ActivityEventState state;
                        // With 5 points, for example, the reading for sample 4 ends the test; the
                        // state becomes Done and the activity reports Ended.
                        if (testResult.CurrentSample == testResult.CurrentSampleIndex - 1)
                        {
                            testResult.State = RepeatabilityTestState.Done;
                            state = ActivityEventState.Ended;
                        }
                        else
                        {
                            state = ActivityEventState.Started;
                        }
                        // All data ready to update
                        Update(state);
                        // If test is done it will be halted in main enclosure
                        if (state == ActivityEventState.Started)
                        {
                            // The index advances only after Update, so listeners see the sample
                            // that was just completed; the balance then asks for the unload.
                            testResult.CurrentSample++;
                            testResult.State = RepeatabilityTestState.WaitingForEmptyWeight;
                            BalanceDisplay(new CommandArgs("Unload"));
                        }
                        break;
                    #endregion
                }
            }
            // Refreshed on every valid reading, so the end time and the closing temperature
            // reflect the most recent weighing.
            testResult.EndDateTime = DateTime.Now;
            GetCellTemperature(false);
        }
        #endregion
    }
    #endregion


    /// <summary>
    /// A variant that takes one separate weight reading before the normal start and uses that
    /// reading's precision for NER and Resolution1 instead of the tolerance table values.
    /// </summary>
    internal class RepeatabilityLowLoadTest : RepeatabilityTest
    {
        /// <summary>
        /// Stays null until the separate weighing returns data; once it is set, later updates of
        /// that task are ignored.
        /// </summary>
        private DevicePackage.DataTypes.Weight sampleWeightReply = null;
        private PRIRONOR.DevicePackage.Task.GetWeight getSampleWeight;

        public RepeatabilityLowLoadTest()
        {
            this.getSampleWeight = new PRIRONOR.DevicePackage.Task.GetWeight(true);
            this.getSampleWeight.Updated += new ActivityUpdatedEventHandler(this.GetSampleWeight_Updated);
        }

        #region "Execution:"
        //! Executes the test
        /*!
        \param[in] args Variable argument list, see above for parameter definitions with the actual function to execute
        \return \e true If successful (m_result contains balance info), <br/>A return value of false means that it 
        isn't possible to even start executing the test. If this happens, check the activity Error property for error code
        \remarks If the object is in error state, all calls to Execute() will fail
        */
        public override bool Execute(params object[] args)
        {
            // The first call only starts the preliminary weighing and returns true. The handler
            // then calls Execute again once a valid reading has arrived.
            if (this.sampleWeightReply == null)
            {
                this.getSampleWeight.Execute(false);
            }
            else if (!this.Result.Initialized)
            {
                // Call base class method
                if (!base.Execute(args))
                    return false;

                // These assignments run after the base initialization, so they override the values
                // the base took from the tolerance table.
                this.testResult.NER = this.sampleWeightReply.Precision + 1;
                testResult.TestParameters.Resolution1 = Utilities.ConvertToDecimal(sampleWeightReply.Precision);
            }
            else
            {
                // Call base class method
                return base.Execute(args);
            }
            return true;
        }
        #endregion

        #region "Response Handlers:"

        /// <summary>
        /// Detaches the handler, ends the preliminary weighing task and drops it, so a repeated End
        /// skips this block.
        /// </summary>
        public override void End()
        {
            if (this.getSampleWeight != null)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the subscription added in the constructor.
                this.getSampleWeight.Updated -= new ActivityUpdatedEventHandler(this.GetSampleWeight_Updated);
                this.getSampleWeight.End();
                this.getSampleWeight = null;
            }

            // This call must be last, because Execute is blocked until all sub tasks are completetd
            base.End();
        }

        /// <summary>
        /// Only the first reply is used. A model or weighing-unit configuration error fails the
        /// activity; otherwise the reply is stored, and a valid weight restarts Execute with no
        /// arguments, which the base uses only on its initialization path.
        /// </summary>
        private void GetSampleWeight_Updated(object sender, UpdatedEventArgs e)
        {
            if (this.sampleWeightReply == null)
            {
                if ((SICSError)e.Result.Error == SICSError.ModelNotConfigured ||
                    (SICSError)e.Result.Error == SICSError.WeighingUnitNotConfigured)
                {
                    base.Result.Error = DevicePackageError.ModelNotConfigured;
                    // CustomError is set to -1000 together with ModelNotConfigured, and both reach
                    // listeners through Update(Failed).
                    base.Result.CustomError = -1000;
                    base.Result.State = ActivityEventState.Failed;
                    this.Update(ActivityEventState.Failed);
                }
                else
                {
                    // A non-null but invalid reply is still stored, so later updates are ignored,
                    // and the next external Execute call goes straight to initialization.
                    this.sampleWeightReply = e.Result.Data as PRIRONOR.DevicePackage.DataTypes.Weight;
                    if (this.sampleWeightReply != null && this.sampleWeightReply.Valid)
                    {
                        // Start the actual test execution
                        this.Execute();
                    }
                }
            }
        }
        #endregion
    }
}
