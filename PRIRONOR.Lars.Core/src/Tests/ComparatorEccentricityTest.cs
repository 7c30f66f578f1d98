/*
 * Runs an eccentricity test as nine weighings that alternate between the centre and four
 * off-centre positions. The first Execute loads the reference weight, tolerance and rounding from
 * the tolerance table. Later calls are dispatched by the function code in args[0]: measure, undo,
 * cancel or take a weighing. Each valid weight from the base class's weighing event is appended to
 * the shared result, which then recomputes every off-centre deviation against the mean of its
 * neighbouring centre readings. Until the ninth reading ends the test, the result's State names
 * the position whose reading is expected next.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests
{
    public class ComparatorEccentricityTest : TestBase
    {
        public enum FunctionError
        {
            InvalidNominalWeight = 0,
            InvalidStabilizationTime = 1,
            InvalidTargetDiff = 2,
            InvalidTargetAbs = 3
        }

        /// <summary>
        /// Typed reference to the same object the constructor assigns to the base TestResult, so
        /// readings and deviations written here are what the base reports.
        /// </summary>
        private ComparatorEccentricityTestResult testResult;

        /// <summary>
        /// Created by the first Execute; End ends it once and then nulls it, so a repeated End
        /// skips it.
        /// </summary>
        private ExecuteCommand command;

        public ComparatorEccentricityTest()
            : base(GetWeightMode.Immediate, false)
        {
            TestResult = testResult = new ComparatorEccentricityTestResult();
        }

        public override void End()
        {
            if (command != null)
            {
                command.End();
                command = null;
            }
            // The base End runs only after the command has been released.
            base.End();
        }

        /// <summary>
        /// Rebuilds the whole deviation list from the stored readings when the sample count is
        /// positive; zero or negative, as Reset passes, leaves it untouched. Each off-centre
        /// reading at index 2i-1 is compared with the mean of the centre readings on either side,
        /// at 2i-2 and 2i. Example with NER 2: Center1 100.00, First 100.04 and Center2 100.02 give
        /// 100.04 - 100.01 = 0.03.
        /// </summary>
        private void Recalculate(int sample)
        {
            if (sample > 0)
            {
                testResult.PrepForRecalculation();
                if (testResult.Difference != null)
                {
                    testResult.Difference.Clear();
                }
                // At i = 0 the index -1 returns null and is skipped, so the first deviation comes
                // from i = 1. A pair counts only once the centre reading after it exists, so nine
                // readings give four deviations.
                for (int i = 0; i < 11; i++)
                {
                    Weight readingA = testResult.GetReadingA(i - 1);
                    Weight readingB = testResult.GetReadingB(i - 1);
                    Weight readingA2 = testResult.GetReadingA(i);
                    if (readingA != null && readingB != null && readingA2 != null)
                    {
                        testResult.AddDeviationValue(Math.Round(readingB.Value - (readingA2.Value + readingA.Value) / 2.0, testResult.NER));
                    }
                }
                // The test passes when the largest deviation magnitude is within the tolerance,
                // which comes from the table or from the measure arguments.
                testResult.Passed = (Math.Abs(testResult.MaxDifference) <= testResult.TestParameters.Tolerance);
            }
        }

        /// <summary>
        /// Drops the latest reading and rewinds. With n readings left, State becomes the n-th enum
        /// value and CurrentSample drops by one before the deviations are rebuilt. Example: undoing
        /// the third reading leaves two readings, State Center2, and an empty deviation list,
        /// because no centre reading follows First yet. Does nothing when there are no readings.
        /// </summary>
        protected void Undo()
        {
            if (testResult.WeightValues.Count > 0)
            {
                testResult.WeightValues.RemoveAt(testResult.WeightValues.Count - 1);
                testResult.State = (ComparatorEccentricityState)testResult.WeightValues.Count;
                // Integer division: for example, 7 remaining readings give index 2.
                testResult.CurrentSampleIndex = testResult.WeightValues.Count / 3;
                Recalculate(--testResult.CurrentSample);
            }
        }

        /// <summary>
        /// Returns the result to an empty test awaiting Center1. Recalculate(-1) does no work, so
        /// the explicit Difference.Clear is what empties the deviations.
        /// </summary>
        protected void Reset()
        {
            testResult.WeightValues.Clear();
            testResult.CurrentSample = 0;
            testResult.State = ComparatorEccentricityState.Center1;
            testResult.CurrentSampleIndex = 0;
            testResult.Difference.Clear();
            Recalculate(-1);
        }

        /// <summary>
        /// The first call initializes. If the eccentricity tolerance table is missing, it reports
        /// the error and returns false with Initialized still unset, so the next call tries to
        /// initialize again. Later calls read a DevicePackageFunction from args[0].
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (!base.Result.Initialized)
            {
                Reset();
                command = new ExecuteCommand();
                command.Updated += ExecuteCommandUpdatedEventHandler;
                if (ToleranceTable.Instance.ModelParams == null || ToleranceTable.Instance.ModelParams.Eccentricity == null)
                {
                    base.Result.Data = null;
                    base.Result.State = ActivityEventState.Error;
                    base.Result.Error = DevicePackageError.EccentricityToleranceTableMissing;
                    Update();
                    return false;
                }
                // The reference weight uses the table's unit and Resolution1, and its precision
                // becomes the result's precision.
                testResult.TestParameters.ReferenceWeight = new Weight((double)ToleranceTable.Instance.ModelParams.Eccentricity.ReferenceWeight, ToleranceTable.Instance.ModelParams.Unit, ToleranceTable.Instance.ModelParams.Resolution1);
                testResult.TestParameters.Tolerance = (double)ToleranceTable.Instance.ModelParams.Eccentricity.Tolerance;
                testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
                testResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit;
                testResult.TestParameters.Resolution1 = ToleranceTable.Instance.ModelParams.Resolution1;
                // NER, the number of decimals used to round deviations, comes from the resolution
                // that applies at the reference weight. Single range uses Resolution1 and delta
                // range uses Resolution2. Dual range uses Resolution1 only when the reference
                // weight exceeds Capacity2. Other range types leave NER as it was.
                switch (ToleranceTable.Instance.ModelParams.RangeType)
                {
                case RangeType.SingleRange:
                    testResult.NER = PRIRONOR.DevicePackage.Kernel.Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                    break;
                case RangeType.DeltaRange:
                    testResult.NER = PRIRONOR.DevicePackage.Kernel.Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution2);
                    break;
                case RangeType.DualRange:
                    if (testResult.TestParameters.ReferenceWeight.Value > (double)ToleranceTable.Instance.ModelParams.Capacity2)
                    {
                        testResult.NER = PRIRONOR.DevicePackage.Kernel.Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                    }
                    else
                    {
                        testResult.NER = PRIRONOR.DevicePackage.Kernel.Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution2);
                    }
                    break;
                }
                TestResult.Unit = testResult.TestParameters.ReferenceWeight.Unit;
                TestResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
                base.Result.Data = testResult;
                base.Execute();
                testResult.Balance = DeviceManager.Instance.GetDeviceTypeName();
                // Marks initialization as done so later calls take the dispatch branch.
                base.Result.Initialized = true;
            }
            else
            {
                base.Result.Data = testResult;
                // Function codes not listed here do nothing, and the call still returns true.
                switch ((DevicePackageFunction)args[0])
                {
                case DevicePackageFunction.ExecuteTestMeasure:
                    // args[1] is the stabilization time as a string. Without it, measuring starts
                    // with the parameters already set.
                    if (args.Length > 1)
                    {
                        testResult.StabilizationTime = 0;
                        try
                        {
                            // A non-numeric or non-string value is swallowed and leaves 0, which
                            // rejects the call with false before the reference weight or tolerance
                            // change.
                            testResult.StabilizationTime = int.Parse((string)args[1]);
                        }
                        catch
                        {
                        }
                        if (testResult.StabilizationTime == 0)
                        {
                            return false;
                        }
                        // args[2] is the reference weight, read as grams, and args[3] is the
                        // tolerance, parsed with the package number format. A failure at either,
                        // including a missing args[3], returns false. Because the weight is parsed
                        // into a local first, a bad tolerance leaves every parameter unchanged.
                        if (args.Length > 2)
                        {
                            try
                            {
                                string text = (string)args[2];
                                text += " g";
                                Weight referenceWeight = Weight.Parse(text);
                                text = (string)args[3];
                                testResult.TestParameters.Tolerance = double.Parse(text, DevicePackage.Kernel.Utilities.NumberFormat);
                                testResult.TestParameters.ReferenceWeight = referenceWeight;
                                testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
                                testResult.TestParameters.Unit = testResult.TestParameters.ReferenceWeight.Unit;
                                // When no resolution came from the table, one is derived from the
                                // parsed weight's precision: precision 3 gives 10^-3 = 0.001, and
                                // NER then becomes the decimal count of that resolution.
                                if (testResult.TestParameters.Resolution1 == 0m)
                                {
                                    testResult.TestParameters.Resolution1 = (decimal)Math.Pow(10.0, -1 * testResult.TestParameters.ReferenceWeight.Precision);
                                }
                                testResult.NER = PRIRONOR.DevicePackage.Kernel.Utilities.GetNumberOfDecimalsFromPrecision(testResult.TestParameters.Resolution1);
                            }
                            catch
                            {
                                return false;
                            }
                        }
                    }
                    // Start is signalled whether or not measure arguments were given.
                    Update(ActivityEventState.Start);
                    break;
                case DevicePackageFunction.ExecuteTestUndo:
                    Undo();
                    Update(ActivityEventState.ExecutingCancel);
                    break;
                case DevicePackageFunction.ExecuteCancelTest:
                    Reset();
                    Update(ActivityEventState.Cancel);
                    break;
                case DevicePackageFunction.ExecuteTestGetWeight_ImpactMode:
                    // A weighing is requested only when args[1] is true.
                    if ((bool)args[1])
                    {
                        GetWeight(false);
                    }
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles each weighing. Scale errors are passed on unchanged. An invalid weight is
        /// reported as out of capacity, with the weight itself as data, and is not recorded.
        /// </summary>
        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            if (e.Result.State == ActivityEventState.Error)
            {
                base.Result.State = ActivityEventState.Error;
                base.Result.Error = e.Result.Error;
                Update();
                return;
            }
            Weight weight = (Weight)e.Result.Data;
            base.Result.Data = testResult;
            if (weight.Valid)
            {
                if (!base.Started)
                {
                    base.Started = true;
                }
                // Precision -1 means none has been set yet, so the first valid reading supplies
                // it. testResult.ReferenceWeight is the result's own property, separate from
                // TestParameters.ReferenceWeight.
                if (testResult.Precision == -1)
                {
                    testResult.Precision = weight.Precision;
                    testResult.ReferenceWeight.Precision = weight.Precision;
                }
                base.Result.State = ActivityEventState.Start;
                base.Result.Data = testResult;
                // The reading is appended before Recalculate so that the new pair's deviation is
                // included, and CurrentSample rises to match the new reading count.
                testResult.WeightValues.Add(weight);
                Recalculate(++testResult.CurrentSample);
                // State still names the position this reading filled, so Center5 here means the
                // ninth reading has just arrived. The test ends as Final without advancing State.
                if (testResult.State == ComparatorEccentricityState.Center5)
                {
                    Update(ActivityEventState.Final);
                    return;
                }
                Update(ActivityEventState.Start);
                // After notifying, State moves to the next expected position. For example, after
                // the first reading CurrentSample is 1 and State becomes First.
                testResult.State = (ComparatorEccentricityState)testResult.CurrentSample;
            }
            else
            {
                base.Result.State = ActivityEventState.Error;
                base.Result.Error = DevicePackageError.WeightOutOfCapacityRange;
                base.Result.Data = weight;
                Update();
            }
        }

        /// <summary>
        /// Uses the enum value as the index into the readings, so Center1 is 0 and Fourth is 7. The
        /// position must already have been weighed.
        /// </summary>
        public Weight GetReading(ComparatorEccentricityState pos)
        {
            return TestResult.WeightValues[(int)pos];
        }

        /// <summary>
        /// Before the test ends, converts the reference weight and tolerance if the result's
        /// display unit differs from the reference weight's unit. The tolerance is divided by the
        /// old unit's conversion factor, multiplied by the new one's, and rounded to the new NER,
        /// which here is taken from the result's precision.
        /// </summary>
        protected override void OnPrepareTestEnd()
        {
            Unit unit = TestResult.Unit;
            Unit unit2 = testResult.TestParameters.ReferenceWeight.Unit;
            if (unit != unit2)
            {
                testResult.TestParameters.ReferenceWeight.ChangeToUnit(TestResult.Unit);
                testResult.Precision = (testResult.TestParameters.ReferenceWeight.Precision = TestResult.Precision);
                testResult.NER = testResult.Precision;
                testResult.TestParameters.Tolerance /= Unit.UnitConversionFactor[unit2.Code];
                testResult.TestParameters.Tolerance *= Unit.UnitConversionFactor[unit.Code];
                testResult.TestParameters.Tolerance = PRIRONOR.DevicePackage.Kernel.Utilities.Round(testResult.TestParameters.Tolerance, testResult.NER);
            }
            // Clears the readings, reports Idle and puts State back to Center1.
            Reset();
            Update(ActivityEventState.Idle);
            testResult.State = ComparatorEccentricityState.Center1;
        }

        private void ExecuteCommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
        }
    }
}
