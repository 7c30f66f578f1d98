/*
 * Runs an absolute linearity test on a scale as a state machine. Two kinds of input drive it:
 * command codes passed to Execute, and weight readings delivered to OnGetWeightUpdatedEvent. The
 * first Execute call loads tolerance, reference weight, unit and capacity from ToleranceTable and
 * marks the test initialized. OnPrepareTestEnd then lays out cumulative reference-weight steps and
 * sets MaxSamples. Each step takes an empty reading and then a loaded reading, turns the pair into
 * one step difference and rebuilds the mean-corrected and cumulative deviation lists in the shared
 * LinearityAbsoluteTestResult, while StepBack and StepReset rewind that state through Undo and
 * Reset.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using System.Windows.Forms;
using PRIRONOR.DevicePackage;
using System;

// Version 3.42 - Jan 2009
namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// At most ten samples are held, because every per-sample array in the result has ten slots and
    /// the loops here run to ten.
    /// </summary>
    public class LinearityAbsoluteTest : TestBase
    {
        /// <summary>
        /// Same object as base.TestResult, kept under its concrete type so the linearity-specific
        /// arrays and lists can be reached without casting at every use.
        /// </summary>
        LinearityAbsoluteTestResult testResult;

        /// <summary>
        /// Constructor
        /// </summary>
        public LinearityAbsoluteTest() : base(TestBase.GetWeightMode.StableInDisplayUnit, false)
        {
            base.TestResult = new LinearityAbsoluteTestResult();
            // The alias is read back from base.TestResult, so the result has to be assigned there
            // first.
            this.testResult = base.TestResult as LinearityAbsoluteTestResult;
        }

        /// <summary>
        /// Execute linearity test
        /// </summary>
        /// <param name="args">First argument defines operation. Remaining arguments can be parameters for the operation</param>
        /// <returns>True if OK, otherwise false</returns>
        public override bool Execute(params object[] args)
        {
            // Initialization happens on the first call only. Initialized is set at the end of this
            // branch, so a call that fails for missing parameters leaves it false and the next
            // call reads the table again.
            if (!base.Result.Initialized)
            {
                LinearityTestParameters linTestParams = null;

                // The cast succeeds because LinearityAbsoluteTestResult creates its TestParameters
                // as LinearityTestParameters. Increment and MaxCapacity are set only through this
                // typed view, and MaxCapacity later bounds the reference-weight steps in
                // OnPrepareTestEnd.
                linTestParams = testResult.TestParameters as LinearityTestParameters;     

                if (ToleranceTable.Instance.ModelParams != null && ToleranceTable.Instance.ModelParams.Linearity != null)
                {
                    // A model marked Absolute uses the table tolerance and gets ParameterFlag 2.
                    // Otherwise the flag is 1 and the tolerance stays invalid until WriteMode
                    // supplies one.
                    if (ToleranceTable.Instance.ModelParams.Linearity.Absolute)
                    {
                        testResult.ParameterFlag = 2;
                        testResult.TestParameters.Tolerance = (double)ToleranceTable.Instance.ModelParams.Linearity.Tolerance;
                        testResult.TestParameters.ToleranceIsValid = true;
                    }
                    else
                    {
                        testResult.ParameterFlag = 1;
                        testResult.TestParameters.ToleranceIsValid = false;
                    }

                    // The reference weight takes the model's unit and first resolution. Its
                    // precision and the NER decimal count are derived from that same resolution,
                    // so later rounding matches the scale display.
                    testResult.TestParameters.ReferenceWeight = new Weight((double)ToleranceTable.Instance.ModelParams.Linearity.ReferenceWeight, ToleranceTable.Instance.ModelParams.Unit, ToleranceTable.Instance.ModelParams.Resolution1);
                    testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
                    testResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit;
                    testResult.TestParameters.Resolution1 = ToleranceTable.Instance.ModelParams.Resolution1;
                    testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);


                    linTestParams.Increment = (double)ToleranceTable.Instance.ModelParams.Linearity.Increment;
                    linTestParams.MaxCapacity = (double)ToleranceTable.Instance.ModelParams.Linearity.MaxCap;
                }
                else
                {
                    //Due to no information from LARS dll, set data to null so that no test result will be written to xml
                    base.Result.Data = null; 

                    // Fail with "unable to perform this test - data error, missing tst params (958) from LARS dll" msg.  
                    // Signal "finish", ie. send event w/ state idle and some error msg
                    base.Result.State = ActivityEventState.Idle; 
                    base.Result.Error = DevicePackageError.ErrorNonStandardTestMissingParameters;
                    Update();
                    return false;                    
                }
                // The result's unit and precision follow the reference weight. OnPrepareTestEnd
                // later compares against this unit to decide whether values entered in another
                // unit must be converted.
                this.TestResult.Unit = testResult.TestParameters.ReferenceWeight.Unit;
                this.TestResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;


                // Data is set to the result object before base.Execute runs, so the result is
                // already in place when the base class takes over.
                base.Result.Data = testResult;
                base.Execute();
                base.Result.Initialized = true;
            }
            else
            {
                /* Version 3.23
                 * Output final scaled weights, current means and results via event,
                 * also reference weight
                 */

                // If any function code, send output
                if (args.Length > 0)
                {
                    // Every command republishes the result object as Data, so each Update below
                    // reports the test data rather than a raw reading.
                    base.Result.Data = testResult;

                    // Version 2.32
                    // Start time recorded here
                    // After all data is collected, don't record it again
                    if (!startTimeRecorded)
                    {
                        // Start time and cell temperature are captured on the first command after
                        // initialization or after Reset, since Reset clears startTimeRecorded.
                        testResult.StartDateTime = DateTime.Now;
                        GetCellTemperature(true);
                        startTimeRecorded = true;
                    }                    

                    switch ((DevicePackageFunction)args[0])
                    {
                        // Get weights: empty or loaded
                        case DevicePackageFunction.ReadZero:
                        case DevicePackageFunction.ReadReturnZero:
                        // These zero and tare codes do nothing here and fall through to the final
                        // return true.
                        case DevicePackageFunction.TareClear:
                            break;

                        // The value from GetWeight is returned directly. Readings that reach
                        // OnGetWeightUpdatedEvent are what advance the sample state.
                        case DevicePackageFunction.ReadWeight:
                            return GetWeight();
                           
                        // Set reference weight
                        case DevicePackageFunction.Write:
                            // args[1] must be a Weight array. This case has no catch, so any other
                            // type makes the cast throw out of Execute.
                            SetReferenceWeight((Weight[])args[1]);
                            Update(ActivityEventState.UpdatedByEvent); // Version 2.32
                            break;
                        // Expects args[1] as a number without unit text, because " g" is appended
                        // before parsing, so "200" becomes a 200 g reference weight. args[2] is
                        // the tolerance, written in Utilities.NumberFormat.
                        case DevicePackageFunction.WriteMode:
                            try
                            {
                                string v = (string)args[1];
                                v += " g";
                                Weight referenceWeight = Weight.Parse(v);

                                v = (string)args[2];
                                // A number that fails to parse leaves the reference weight as it
                                // was and returns false.
                                testResult.TestParameters.Tolerance = double.Parse(v, Utilities.NumberFormat);
                                testResult.TestParameters.ReferenceWeight = referenceWeight;

                                testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision; // Version 3.23
                                testResult.TestParameters.Unit = testResult.TestParameters.ReferenceWeight.Unit;

                                // A resolution already taken from the table is kept. Only when it
                                // is zero is it derived from the reference weight's precision, so
                                // a precision of 2 gives 10^-2 = 0.01.
                                if (testResult.TestParameters.Resolution1 == 0)
                                {
                                    testResult.TestParameters.Resolution1 = (decimal)Math.Pow(10, -1 * testResult.TestParameters.ReferenceWeight.Precision);
                                }

                                testResult.TestParameters.ToleranceIsValid = true;
                                testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(testResult.TestParameters.Resolution1);
                            }
                            catch
                            {
                                // Any exception in the block above makes Execute return false,
                                // including a bad cast, a missing argument or a parse failure.
                                return false;
                            }                                                                                                                          
                            break;

                        // Step functionality
                        case DevicePackageFunction.StepBack: // Version 2.32
                            // Undo rewinds one reading, and the new state is then published so
                            // listeners show the previous step.
                            Undo();
                            base.Result.State = ActivityEventState.UpdatedByStepBack;
                            Update();
                            break;
                        case DevicePackageFunction.StepReset:
                            // Reset clears readings and differences but leaves the
                            // reference-weight steps and MaxSamples built by OnPrepareTestEnd.
                            Reset();
                            base.Result.State = ActivityEventState.UpdatedByStepReset;
                            Update();
                            break;
                        case DevicePackageFunction.Read:                                 
                            // Copies all ten reference-weight steps into the caller's array, which
                            // must already hold ten Weight objects.
                            GetReferenceWeight((Weight[])args[1]);
                            break;
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Rebuilds both derived lists from Difference alone, so it can run after a sample is added
        /// or removed. Each mean-corrected value is a step difference minus the mean of all
        /// differences, and each deviation is the running sum of those values, both rounded to
        /// NER+1. For differences 10.00, 10.02 and 9.98 the mean is 10.00, the corrected values are
        /// 0.00, 0.02 and -0.02, and the deviations are 0.00, 0.02 and 0.00.
        /// </summary>
        protected void Recalculate()
        {
            double deviation = 0;
            testResult.MeanCorrectedDifference.Clear();
            testResult.Deviation.Clear();
            for (int i = 0; i < testResult.Difference.Count; i++)
            {
                testResult.MeanCorrectedDifference.Add(testResult.RoundToNERPlusOne(testResult.Difference[i] - testResult.MeanOfDifference));

                // The first deviation starts from zero and later ones add to the one just stored,
                // which is why Deviation is cleared and refilled in index order.
                if (i > 0)
                {
                    deviation = testResult.Deviation[i - 1];
                }
                else
                {
                    deviation = 0;
                }

                testResult.Deviation.Add(testResult.RoundToNERPlusOne(deviation + testResult.MeanCorrectedDifference[i]));
            }
        }

        /// <summary>
        /// Consumes each weight reading. Readings that are null or not valid change nothing here
        /// and are only passed on to the base handler at the end.
        /// </summary>
        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            Weight w = e.Result.Data as Weight;

            if (w != null && w.Valid)
            {
                // Version 2.32
                // Remember it's started
                if (!base.Started)
                {
                    base.Started = true;
                }

                // Data is switched from the raw Weight back to the result object before any
                // Update, so listeners receive test data.
                base.Result.Data = testResult; // Version 3.23
                base.Result.State = ActivityEventState.UpdatedByEvent;

                switch (testResult.State)
                {
                    case LinearityAbsoluteTestState.WaitingForEmptyWeight:
                        // The received Weight object itself is stored in the slot, replacing the
                        // object that was there.
                        testResult.WithoutRefWeight[testResult.CurrentSampleIndex] = w;
                        // Update is sent while the state is still WaitingForEmptyWeight, and only
                        // then does the state move on to expect the loaded reading.
                        Update();
                        testResult.State = LinearityAbsoluteTestState.WaitingForLoadWeight;
                        break;

                    case LinearityAbsoluteTestState.WaitingForLoadWeight:
                        testResult.WithRefWeight[testResult.CurrentSampleIndex] = w;
                        testResult.TimeStamps[testResult.CurrentSampleIndex] = DateTime.Now;

                        /* Create difference, mean, deviations */
                        if (testResult.CurrentSampleIndex == 0)
                        {
                            // On the first step the difference is simply the loaded reading minus
                            // the empty reading, each rounded to NER before subtracting.
                            testResult.Difference.Add(testResult.RoundToNER(testResult.RoundToNER(testResult.WithRefWeight[testResult.CurrentSampleIndex].Value) 
                                - testResult.RoundToNER(testResult.WithoutRefWeight[testResult.CurrentSampleIndex].Value)));
                        }
                        else
                        {
                            // Later steps subtract the previous step's net load, so each
                            // difference is the increment of one reference step. With a net of
                            // 100.00 at step 0, and an empty reading of 0.01 and a loaded reading
                            // of 200.03 at step 1, the difference is 200.02 - 100.00 = 100.02.
                            testResult.Difference.Add(testResult.RoundToNER(testResult.RoundToNER(testResult.WithRefWeight[testResult.CurrentSampleIndex].Value)
                               - testResult.RoundToNER(testResult.WithoutRefWeight[testResult.CurrentSampleIndex].Value)
                               - (testResult.RoundToNER(testResult.WithRefWeight[testResult.CurrentSampleIndex - 1].Value) - testResult.RoundToNER(testResult.WithoutRefWeight[testResult.CurrentSampleIndex - 1].Value))));
                        }

                        Recalculate();                        

                        ActivityEventState state;
                        /* Determine if to do more samples */
                        if (testResult.CurrentSampleIndex < 9 && testResult.CurrentSampleIndex < testResult.MaxSamples - 1)
                        {
                            // More samples follow while the index is below both 9 and MaxSamples -
                            // 1. With MaxSamples 4 the test finishes after the loaded reading at
                            // index 3, and a MaxSamples of 0 or 1 finishes after the first.
                            state = ActivityEventState.UpdatedByEvent;
                        }
                        else
                        {                            
                            testResult.State = LinearityAbsoluteTestState.Done;
                            state = ActivityEventState.Finished;
                        }

                        // This Update reports the completed sample before CurrentSampleIndex moves
                        // on, so listeners see the index it was stored under.
                        Update();

                        if (state == ActivityEventState.UpdatedByEvent)
                        {
                            testResult.CurrentSampleIndex++;
                            //Version 2.14
                            testResult.State = LinearityAbsoluteTestState.WaitingForEmptyWeight; //1     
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
                //Version 3.65
                GetCellTemperature(false);
            }
            // The base handler runs for every event, valid or not, after this class has processed
            // it.
            base.OnGetWeightUpdatedEvent(sender, e);    
        }

        /// <summary>
        /// Steps back exactly one reading. While a loaded reading is awaited, it discards the
        /// current empty reading. Otherwise it returns to the last completed sample, discards that
        /// sample's loaded reading and difference, keeps its empty reading and waits for a new
        /// loaded reading. At index 0 outside WaitingForLoadWeight nothing changes.
        /// </summary>
        private void Undo()
        {
            if (testResult.State == LinearityAbsoluteTestState.WaitingForLoadWeight) //1
            {
                testResult.WithoutRefWeight[testResult.CurrentSampleIndex].Value = 0;
                testResult.WithoutRefWeight[testResult.CurrentSampleIndex].Valid = false;
                testResult.State = LinearityAbsoluteTestState.WaitingForEmptyWeight; // 0                
            }
            else if (testResult.CurrentSampleIndex > 0)    
            {
                // In the Done state the index was never moved forward past the last step, so it must not be
                // moved back.
                if (testResult.State != LinearityAbsoluteTestState.Done)    //2
                {
                    testResult.CurrentSampleIndex--;
                }

                testResult.WithRefWeight[testResult.CurrentSampleIndex].Value = 0;
                testResult.WithRefWeight[testResult.CurrentSampleIndex].Valid = false;

                // The guard keeps an Undo with no recorded differences from throwing.
                if (testResult.Difference.Count > 0)
                {
                    testResult.Difference.RemoveAt(testResult.Difference.Count - 1);
                }

                testResult.State = LinearityAbsoluteTestState.WaitingForLoadWeight; // 1
                // Deviation and MeanCorrectedDifference are rebuilt from the shortened Difference
                // list.
                Recalculate();
            }
        }

        /// <summary>
        /// Reset/erase all variables used
        /// </summary>
        private void Reset()
        {
            // Clears all ten sample slots rather than only the used ones, empties the three lists
            // and returns to index 0, waiting for an empty reading. Clearing startTimeRecorded
            // makes the next command record a fresh start time and cell temperature.
            testResult.State = LinearityAbsoluteTestState.WaitingForEmptyWeight; //0
            for (int i = 0; i < 10; i++)
            {
                testResult.WithoutRefWeight[i].Value = 0;
                testResult.WithRefWeight[i].Value = 0;

                testResult.WithoutRefWeight[i].Valid = false;
                testResult.WithRefWeight[i].Valid = false;
                
                testResult.TimeStamps[i] = DateTime.MinValue;

            }

            testResult.Difference.Clear();
            testResult.Deviation.Clear();
            testResult.MeanCorrectedDifference.Clear();

            startTimeRecorded = false;

            testResult.CurrentSampleIndex = 0;
        }

        /// <summary>
        /// Set user defined reference weights
        /// </summary>
        /// <param name="referenceWeight">Uses index 0 to 9</param>
        public void SetReferenceWeight(Weight[] referenceWeight)
        {            
            // Exactly ten slots are always written. The caller's values fill the first slots by
            // Copy, the remaining slots are cleared, and entries past the tenth are ignored; a
            // null array throws.
            for (int i = 0; i < 10; i++)
            {                
                if (i < referenceWeight.Length)
                {
                    testResult.ReferenceWeight[i].Copy(referenceWeight[i]);
                }
                else
                {
                    testResult.ReferenceWeight[i].Clear();
                }
            }            
        }

        /// <summary>
        /// The caller's array must have at least ten elements, each already a Weight, because
        /// values are copied into existing objects.
        /// </summary>
        public void GetReferenceWeight(Weight[] referenceWeight)
        {
            for (int i = 0; i < 10; i++)            
            {
                referenceWeight[i].Copy(testResult.ReferenceWeight[i]);                
            }
        }

        /// <summary>
        /// Prepares the step plan. If the reference weight's unit differs from the result unit, the
        /// reference weight, tolerance and maximum capacity are converted into the result unit.
        /// Then all samples are cleared and the cumulative reference loads are laid out.
        /// </summary>
        protected override void OnPrepareTestEnd()
        {
            Unit unit = this.TestResult.Unit;
            Unit unitTestStep = testResult.TestParameters.ReferenceWeight.Unit;

            LinearityTestParameters linTestParams = null;
            linTestParams = testResult.TestParameters as LinearityTestParameters;

            if (unit != unitTestStep)
            {
                testResult.TestParameters.ReferenceWeight.ChangeToUnit(this.TestResult.Unit);
                // After conversion the precision is taken from the result, and NER is set to that
                // precision instead of being derived from a resolution.
                testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision = this.TestResult.Precision;
                testResult.NER = testResult.Precision;

                // Each converted value is divided by the old unit's factor, multiplied by the new
                // unit's factor and rounded to NER. With factors 1 and 1000, a tolerance of 0.05
                // becomes 50.
                testResult.TestParameters.Tolerance = testResult.TestParameters.Tolerance / Unit.UnitConversionFactor[unitTestStep.Code];
                testResult.TestParameters.Tolerance = testResult.TestParameters.Tolerance * Unit.UnitConversionFactor[unit.Code];
                testResult.TestParameters.Tolerance = Utilities.Round(testResult.TestParameters.Tolerance, testResult.NER);

                linTestParams.MaxCapacity = linTestParams.MaxCapacity / Unit.UnitConversionFactor[unitTestStep.Code];
                linTestParams.MaxCapacity = linTestParams.MaxCapacity * Unit.UnitConversionFactor[unit.Code];
                linTestParams.MaxCapacity = Utilities.Round(linTestParams.MaxCapacity, testResult.NER);
            }

            // Reset runs after conversion and before the step loop, so a new plan never mixes with
            // readings from an earlier run.
            Reset(); // Version 3.26
            int i = 0;
            Double Max = 0;
            testResult.MaxSamples = 0;
            // The do-while always writes at least one step. Each step is the previous total plus
            // one reference weight, and a further step is added only while it stays within
            // MaxCapacity and a slot is free. With a reference of 50 and a capacity of 200, the
            // steps are 50, 100, 150 and 200, giving MaxSamples 4.
            do
            {
                Max = testResult.TestParameters.ReferenceWeight.Value + Max;
                testResult.ReferenceWeight[i].Value = (double) Max;
                testResult.ReferenceWeight[i].Unit = testResult.TestParameters.ReferenceWeight.Unit;
                testResult.ReferenceWeight[i].Precision = testResult.TestParameters.ReferenceWeight.Precision;
                testResult.ReferenceWeight[i++].Valid = true;
                testResult.MaxSamples++;
            } 
            while (Max + testResult.TestParameters.ReferenceWeight.Value <= linTestParams.MaxCapacity && i < testResult.ReferenceWeight.Length);

            base.Result.Data = testResult;
            // The new step plan is published to listeners with the UpdatedByRequest state.
            Update(ActivityEventState.UpdatedByRequest); // Version 2.32
        }
    }
}
