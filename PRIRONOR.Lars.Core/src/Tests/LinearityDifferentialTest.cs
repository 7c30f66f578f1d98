/*
 * Runs a differential linearity test in which each step is measured against its own preload. For
 * every sample a preload reading and a loaded reading are taken, and their difference is one step.
 * Execute loads tolerance and reference weight from ToleranceTable on its first call and
 * afterwards dispatches command codes. OnPrepareTestEnd reads the maximum capacity, converts units
 * when needed and lays out the planned preloads, while readings arriving in
 * OnGetWeightUpdatedEvent drive the preload/loaded state machine and rebuild the mean-corrected
 * and cumulative deviation lists that Undo and Reset rewind.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using System.Windows.Forms;
using PRIRONOR.DevicePackage;
using System;

namespace PRIRONOR.Lars.Core.Tests
{
    public class LinearityDifferentialTest : TestBase
    {
        /// <summary>
        /// Typed alias of base.TestResult, giving direct access to the differential result's arrays
        /// and lists.
        /// </summary>
        LinearityDifferentialTestResult testResult;

        /// <summary>
        /// Constructor
        /// </summary>
        public LinearityDifferentialTest() : base(TestBase.GetWeightMode.StableInDisplayUnit, false)
        {
            base.TestResult = new LinearityDifferentialTestResult();
            this.testResult = base.TestResult as LinearityDifferentialTestResult;

            // Data points at the result from construction, so even the missing-parameter path in
            // Execute reports this result object.
            base.Result.Data = testResult;
        }
        /// <summary>
        /// Subtracts the mean of all differences from each difference, rounded to NER+1, then
        /// builds a running sum into Deviation. Differences of 50.02, 49.98 and 50.00 give a mean
        /// of 50.00, corrected values of 0.02, -0.02 and 0.00, and deviations of 0.02, 0.00 and
        /// 0.00.
        /// </summary>
        protected void Recalculate()
        {
            int i = 0;

            /* Add new mean corrected difference */
            // Clear lists, loop over and and add each elem
            testResult.MeanCorrectedDifference.Clear(); // Metod för listor av klassen List
            testResult.Deviation.Clear();
            for (i = 0; i < testResult.Difference.Count; i++)
            {
                testResult.MeanCorrectedDifference.Add(testResult.RoundToNERPlusOne(testResult.Difference[i] - testResult.MeanOfDifference));

                if (i > 0)
                {
                    testResult.Deviation.Add(testResult.RoundToNERPlusOne(testResult.Deviation[i - 1] + testResult.MeanCorrectedDifference[i]));
                }
                else
                {
                    testResult.Deviation.Add(testResult.RoundToNERPlusOne(0 + testResult.MeanCorrectedDifference[i]));
                }
            }
        }

        /// <summary>
        /// Steps back one reading. A pending preload reading is discarded at the current index;
        /// otherwise the last completed sample loses its loaded reading and difference while its
        /// preload reading is kept. Recalculate then recomputes both derived lists from the
        /// shortened Difference list.
        /// </summary>
        private void Undo()
        {
            if (testResult.State == LinearityDifferentialTestState.WaitingForLoadWeight) //1
            {
                testResult.Preload[testResult.CurrentSampleIndex].Value = 0;
                testResult.Preload[testResult.CurrentSampleIndex].Valid = false;
                testResult.State = LinearityDifferentialTestState.WaitingForEmptyWeight; // 0
            }
            else if (testResult.CurrentSampleIndex > 0)
            {
                // In WaitingForEmptyWeight the index has already moved one past the sample being
                // undone. After the final sample the index stays on it, so Done skips the
                // decrement.
                if (testResult.State != LinearityDifferentialTestState.Done)    //2
                {
                    testResult.CurrentSampleIndex--;
                }
                testResult.TestWeights[testResult.CurrentSampleIndex].Value = 0;
                testResult.TestWeights[testResult.CurrentSampleIndex].Valid = false;

                if (testResult.Difference.Count > 0)
                {
                    testResult.Difference.RemoveAt(testResult.Difference.Count - 1);
                }

                if (testResult.Deviation.Count > 0)
                {
                    testResult.Deviation.RemoveAt(testResult.Deviation.Count - 1);
                }

                if (testResult.MeanCorrectedDifference.Count > 0)
                {
                    testResult.MeanCorrectedDifference.RemoveAt(testResult.MeanCorrectedDifference.Count - 1);
                }

                testResult.State = LinearityDifferentialTestState.WaitingForLoadWeight; //1
                Recalculate();
            }
        }

        /// <summary>
        /// Reset/erase all variables used
        /// </summary>
        public void Reset()
        {
            // Clears the ten preload and test-weight slots, the three lists and startTimeRecorded,
            // and returns to index 0, awaiting a preload reading. The planned PreloadWeight values
            // and MaxSamples are left unchanged.
            testResult.State = LinearityDifferentialTestState.WaitingForEmptyWeight; //0
            for (int i = 0; i < 10; i++)
            {
                testResult.Preload[i].Value = 0;
                testResult.TestWeights[i].Value = 0;
                testResult.Preload[i].Valid = false;
                testResult.TestWeights[i].Valid = false;

                testResult.TimeStamps[i] = DateTime.MinValue;
            }

            testResult.Difference.Clear();
            testResult.Deviation.Clear();
            testResult.MeanCorrectedDifference.Clear();

            startTimeRecorded = false;

            testResult.CurrentSampleIndex = 0;
        }

        /// <summary>
        /// Execute linearity test
        /// </summary>
        /// <param name="args">First argument defines operation. Remaining arguments can be parameters for the operation</param>
        /// <returns>True if OK, otherwise false</returns>
        public override bool Execute(params object[] args)
        {
            // Initialized is set only after the parameters load, so a failure for missing
            // parameters is retried on the next call.
            if (!base.Result.Initialized)
            {

                if (ToleranceTable.Instance.ModelParams != null && ToleranceTable.Instance.ModelParams.Linearity != null)
                {
                    // The flags are the reverse of the absolute test. A model marked Absolute gets
                    // ParameterFlag 1 and no valid tolerance, while any other model gets flag 2
                    // with the table tolerance.
                    if (ToleranceTable.Instance.ModelParams.Linearity.Absolute)
                    {
                        testResult.ParameterFlag = 1;
                        testResult.TestParameters.ToleranceIsValid = false;
                    }
                    else
                    {
                        testResult.ParameterFlag = 2;
                        testResult.TestParameters.Tolerance = (double)ToleranceTable.Instance.ModelParams.Linearity.Tolerance;
                        testResult.TestParameters.ToleranceIsValid = true;
                    }

                    // MaxCapacity is not loaded here; OnPrepareTestEnd reads it from the table
                    // each time it runs.
                    testResult.TestParameters.ReferenceWeight = new Weight((double)ToleranceTable.Instance.ModelParams.Linearity.ReferenceWeight, ToleranceTable.Instance.ModelParams.Unit, ToleranceTable.Instance.ModelParams.Resolution1);
                    testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
                    testResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit; ;
                    testResult.TestParameters.Resolution1 = ToleranceTable.Instance.ModelParams.Resolution1;
                    testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                }
                else
                {
                    base.Result.State = ActivityEventState.Idle; // "idle"
                    base.Result.Error = DevicePackageError.ErrorNonStandardTestMissingParameters;
                    Update();
                    return false;                    
                }
                this.TestResult.Unit = testResult.TestParameters.ReferenceWeight.Unit;
                this.TestResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;

                base.Execute();
                base.Result.Initialized = true;
            }
            else
            {                                 
                // Without a command code the call does nothing and returns true.
                if (args.Length > 0)
                {
                    // Version 2.32
                    // Start time recorded here

                    if (!startTimeRecorded)
                    {
                        // Start time and cell temperature are recorded on the first command after
                        // initialization or after Reset.
                        testResult.StartDateTime = DateTime.Now;
                        GetCellTemperature(true);
                        startTimeRecorded = true;
                    }

                    switch ((DevicePackageFunction)args[0])
                    {
                        // Get weights: empty or loaded
                        case DevicePackageFunction.ReadZero:
                            // ReadZero is accepted without any action.
                            break;

                        // args[1] is a number without unit text, read as grams because " g" is
                        // appended, and args[2] is the tolerance in Utilities.NumberFormat. Any
                        // exception in the block returns false.
                        case DevicePackageFunction.WriteMode:
                            try
                            {
                                string v = (string)args[1];
                                v += " g";
                                Weight referenceWeight = Weight.Parse(v);

                                v = (string)args[2];
                                testResult.TestParameters.Tolerance = double.Parse(v, Utilities.NumberFormat);
                                testResult.TestParameters.ReferenceWeight = referenceWeight;

                                testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
                                testResult.TestParameters.Unit = testResult.TestParameters.ReferenceWeight.Unit;

                                if (testResult.TestParameters.Resolution1 == 0)
                                {
                                    // When no resolution is set, it is derived from the reference
                                    // weight's precision, so a precision of 1 gives 0.1.
                                    testResult.TestParameters.Resolution1 = (decimal)Math.Pow(10, -1 * testResult.TestParameters.ReferenceWeight.Precision);
                                }

                                testResult.TestParameters.ToleranceIsValid = true;
                                testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(testResult.TestParameters.Resolution1);
                            }
                            catch
                            {
                                return false;
                            }
                            break;

                        // Get weight      
                        case DevicePackageFunction.ReadWeight:
                            return GetWeight();

                        // Step functionality
                        case DevicePackageFunction.StepBack:
                            Undo();
                            base.Result.State = ActivityEventState.UpdatedByStepBack;
                            Update();
                            break;
                        case DevicePackageFunction.StepReset:
                            Reset();
                            base.Result.State = ActivityEventState.UpdatedByStepReset;
                            Update();
                            break;

                        // Reports Finished to listeners without changing testResult.State. Because
                        // the sample loop itself only stops at index 9, this is how a run ends
                        // before the tenth sample.
                        case DevicePackageFunction.DoMore:
                            base.Result.State = ActivityEventState.Finished;
                            Update();
                            break;
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// MaxCapacity is read from the table on every call before any conversion, so it always
        /// starts from the model value rather than from a previously converted one.
        /// </summary>
        protected override void OnPrepareTestEnd()
        {
            Unit unit = this.TestResult.Unit;
            Unit unitTestStep = testResult.TestParameters.ReferenceWeight.Unit;

            LinearityTestParameters linTestParams = null;
            linTestParams = testResult.TestParameters as LinearityTestParameters;

            linTestParams.MaxCapacity = (double)ToleranceTable.Instance.ModelParams.Linearity.MaxCap;
                        
            if (unit != unitTestStep)
            {
                // Tolerance and capacity are divided by the old unit's factor, multiplied by the
                // new unit's factor and rounded to NER.
                testResult.TestParameters.ReferenceWeight.ChangeToUnit(this.TestResult.Unit);
                testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision = this.TestResult.Precision;
                testResult.NER = testResult.Precision;

                testResult.TestParameters.Tolerance = testResult.TestParameters.Tolerance / Unit.UnitConversionFactor[unitTestStep.Code];
                testResult.TestParameters.Tolerance = testResult.TestParameters.Tolerance * Unit.UnitConversionFactor[unit.Code];
                testResult.TestParameters.Tolerance = Utilities.Round(testResult.TestParameters.Tolerance, testResult.NER);

                linTestParams.MaxCapacity = linTestParams.MaxCapacity / Unit.UnitConversionFactor[unitTestStep.Code];
                linTestParams.MaxCapacity = linTestParams.MaxCapacity * Unit.UnitConversionFactor[unit.Code];
                linTestParams.MaxCapacity = Utilities.Round(linTestParams.MaxCapacity, testResult.NER);
            }

            // Clears all readings before the new preload plan is written, so old samples never mix
            // with the new plan.
            Reset(); // Version 3.26
            int i;
            Double Load, Max;
            testResult.MaxSamples = 0;
            // Preload i is i reference weights, starting at zero. The loop stops before the first
            // preload whose added reference weight would exceed MaxCapacity. With a reference of
            // 50 and a capacity of 200 the preloads are 0, 50, 100 and 150 and MaxSamples is 4,
            // while a reference weight above capacity gives no preloads at all.
            for (i = 0; i < 10; i++)
            {
                Load = i * testResult.TestParameters.ReferenceWeight.Value;
                Max = linTestParams.MaxCapacity;
                if(Load + testResult.TestParameters.ReferenceWeight.Value > Max) 
                {
                    break;
                }

                testResult.PreloadWeight[i].Value = Load;
                testResult.PreloadWeight[i].Status = WeightStatus.Stable;
                // The preload is labelled in the reference weight's unit, which the values above
                // are computed in.
                testResult.PreloadWeight[i].Unit = testResult.TestParameters.ReferenceWeight.Unit;
                // Precision here is the decimal count of the model's first resolution, taken from
                // the table rather than from the converted reference weight.
                testResult.PreloadWeight[i].Precision = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                testResult.PreloadWeight[i].Valid = true;
                testResult.MaxSamples++;
            }

            base.Result.Data = testResult;
            Update(ActivityEventState.UpdatedByRequest);
        }

        /// <summary>
        /// Processes valid readings only; other events go straight to the base handler at the end.
        /// </summary>
        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            Weight w = e.Result.Data as Weight;
            testResult.State = testResult.State;

            if (w != null && w.Valid)
            {
                // Version 2.32
                // Remember it's started
                if (!base.Started)
                {
                    base.Started = true;
                }

                base.Result.State = ActivityEventState.UpdatedByEvent;

                switch (testResult.State)
                {
                    case LinearityDifferentialTestState.WaitingForEmptyWeight:                                                
                        // The preload reading for the current step is stored and published, then
                        // the state moves on to await the loaded reading.
                        testResult.Preload[testResult.CurrentSampleIndex] = w;
                        Update();
                        testResult.State = LinearityDifferentialTestState.WaitingForLoadWeight;
                        break;

                    case LinearityDifferentialTestState.WaitingForLoadWeight:                                                                        
                        testResult.TestWeights[testResult.CurrentSampleIndex] = w;
                        testResult.TimeStamps[testResult.CurrentSampleIndex] = DateTime.Now;

                        /* Create difference, mean, deviations */
                        testResult.Difference.Add(testResult.RoundToNER(testResult.RoundToNER(testResult.TestWeights[testResult.CurrentSampleIndex].Value) - testResult.RoundToNER(testResult.Preload[testResult.CurrentSampleIndex].Value)));

                        // Each difference is the loaded reading minus the preload reading of the
                        // same step, both rounded to NER first, with no reference to earlier
                        // steps; a preload of 100.00 and a loaded reading of 150.02 give 50.02.
                        // Recalculate then refreshes the derived lists.
                        Recalculate();
                                                

                        ActivityEventState state;
                        /* Determine if to do more samples */
                        if (testResult.CurrentSampleIndex < 9)
                        {
                            // Only the index is checked, not MaxSamples, so the state machine runs
                            // to ten samples unless a DoMore command reports Finished first.
                            state = ActivityEventState.UpdatedByEvent;
                        }
                        else
                        {
                            state = ActivityEventState.Finished;
                            testResult.State = LinearityDifferentialTestState.Done;
                        }

                        // Listeners get the completed sample before the index advances and the
                        // state returns to WaitingForEmptyWeight.
                        Update();

                        if (state == ActivityEventState.UpdatedByEvent)
                        {
                            testResult.CurrentSampleIndex++;
                            testResult.State = LinearityDifferentialTestState.WaitingForEmptyWeight; //0 
                        }
                        else
                        {
                            /* When all are done, we are in "test done" state, but still in "waiting" state*/
                            Update(state);
                        }
                        break;
                }

                /* Version 2.32
                 * Last end time recorded
                 * 
                 * 2.10
                 * Always collect last time stamp
                 */
                testResult.EndDateTime = DateTime.Now;
                GetCellTemperature(false);
            }
            // The base handler runs for every event after this class has processed it.
            base.OnGetWeightUpdatedEvent(sender, e);            
        }
    }
}
