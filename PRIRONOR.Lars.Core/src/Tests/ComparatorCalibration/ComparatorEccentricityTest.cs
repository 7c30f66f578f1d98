/*
 * Runs a comparator eccentricity test on a balance: the first Execute call loads the reference
 * weight, tolerance and number of decimals from ToleranceTable, and later calls act on the
 * DevicePackageFunction passed in args[0]. Weights come back through OnGetWeightUpdatedEvent and
 * are appended to WeightValues, and after each one Recalculate rebuilds every deviation from the
 * full list. Each deviation is a B reading minus the mean of the A readings on either side of it,
 * and the test passes when the largest absolute deviation is within tolerance. The State field
 * advances with the number of readings taken, and Undo and Reset rewind it together with the list.
 * A Timeout started by Initialize or GetWeight stops itself on expiry and reports Busy.
 */
using System;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core.Tests;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    //-------------------------------------------------------------------------------
    /// <summary>
    /// ComparatorEccentricity
    /// </summary>
    public class ComparatorEccentricityTest : TestBase
    {
        #region Definitions

        /// <summary>
        /// Functional error
        /// </summary>
        public enum FunctionError
        {
            /// <summary>InvalidNominalWeight</summary>
            InvalidNominalWeight = 0,
            /// <summary>InvalidStabilizationTime</summary>
            InvalidStabilizationTime,
            /// <summary>InvalidTargetDiff</summary>
            InvalidTargetDiff,
            /// <summary>InvalidTargetAbs</summary>
            InvalidTargetAbs
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Holds the same object as the base TestResult property, because the constructor assigns
        /// both, but typed so that the eccentricity-specific members can be reached.
        /// </summary>
        private ComparatorEccentricityTestResult testResult;
        private ExecuteCommand command;
        /// <summary>
        /// Created on the first Execute call and removed in End.
        /// </summary>
        private Timeout timeout;
        /// <summary>
        /// Taken from the only argument of the initializing Execute call, when exactly one argument
        /// is given.
        /// </summary>
        private bool startFromCCC;
        #endregion

        #region Constructor
        //-------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="ComparatorEccentricityTest"/> class.
        /// </summary>
        public ComparatorEccentricityTest() : base (GetWeightMode.ImmediateInDisplayUnit, false)
        {
            // Assigns one instance to both the base property and the typed field, so a write
            // through either one is seen by the other.
            this.TestResult = this.testResult = new ComparatorEccentricityTestResult();
        }
        #endregion

        #region Methods
        //---------------------------------------------------------
        /// <summary>
        /// End
        /// </summary>
        public override void End()
        {
            // The timeout is stopped before it is deleted, so OnTimeout cannot fire while the test
            // is being torn down.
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
        // --------------------------------------------------------------
        /// <summary>
        /// Recalculates the specified sample.
        /// </summary>
        private void Recalculate(int sample)
        {
            // Reset passes -1, so nothing is rebuilt on a reset. After Undo, a count that drops to
            // zero also leaves the list as it is.
            if (sample > 0)
            {
                testResult.PrepForRecalculation();
                if (testResult.Difference != null)
                    testResult.Difference.Clear();
                // i = -1 always yields a null A reading, so the first triple to count is the one
                // at i = 0. A triple is WeightValues[2i], [2i+1] and [2i+2], and the loop stops at
                // i = 9.
                for (int i = -1; i <= 9; i++)
                {
                    Weight readingA = testResult.GetReadingA(i);
                    Weight readingB = testResult.GetReadingB(i);
                    Weight readingC = testResult.GetReadingA(i + 1);
                    // A triple is used only when all three readings exist. Five readings give two
                    // deviations, from i = 0 and i = 1.
                    if (readingA != null && readingB != null && readingC != null)
                    {
                        // For example, A = 100.000, B = 100.004 and C = 100.002 give 100.004 -
                        // 100.001 = 0.003, rounded to NER+1 decimals.
                        testResult.AddDeviationValue(
                         (Math.Round(readingB.Value - (readingC.Value + readingA.Value) / 2, testResult.NER + 1)));
                    }
                }
                testResult.Passed = (Math.Abs(testResult.MaxDifference) <= testResult.TestParameters.Tolerance);
            }
        }

        /// <summary>
        /// Undo
        /// </summary>
        protected void Undo()
        {
            // Undo does nothing on an empty list.
            if (testResult.WeightValues.Count > 0)
            {
                testResult.WeightValues.RemoveAt(testResult.WeightValues.Count - 1);
                // The state is set back to the count of readings that remain, in the same way
                // OnGetWeightUpdatedEvent moves it forward.
                testResult.State = (ComparatorEccentricityState)(testResult.WeightValues.Count);
                testResult.CurrentSampleIndex = testResult.WeightValues.Count / 3;
                // CurrentSample is decremented before the deviations are rebuilt from the
                // shortened list.
                Recalculate(--testResult.CurrentSample);
            }
        }
        /// <summary>
        /// Resets this instance.
        /// </summary>
        protected void Reset()
        {
            testResult.WeightValues.Clear();
            testResult.CurrentSample = 0;
            testResult.State = ComparatorEccentricityState.Center1;
            testResult.CurrentSampleIndex = 0;
            testResult.Difference.Clear();
            testResult.TimeStamps.Clear();
            // With -1 this call leaves the deviations untouched, since they were already cleared
            // above.
            Recalculate(-1);
        }
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Executes the specified args.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                // Initial the test
                Reset();
                // The timeout is created only once per initialization. Initialize and GetWeight
                // start it, and OnTimeout stops it.
                timeout = Timeout.CreateTimeout(10);
                timeout.TimeoutHandler += OnTimeout;
                if (args.Length == 1)
                    this.startFromCCC = (bool)args[0];
                if (ToleranceTable.Instance.ModelParams != null && ToleranceTable.Instance.ModelParams.Eccentricity != null)
                {
                    this.testResult.TestParameters.ReferenceWeight = new Weight((double)ToleranceTable.Instance.ModelParams.Eccentricity.ReferenceWeight,
                        ToleranceTable.Instance.ModelParams.Unit,
                        ToleranceTable.Instance.ModelParams.Resolution1);
                    this.testResult.TestParameters.Tolerance = (double)ToleranceTable.Instance.ModelParams.Eccentricity.Tolerance;
                    this.testResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision;
                    this.testResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit;
                    this.testResult.TestParameters.Resolution1 = ToleranceTable.Instance.ModelParams.Resolution1;
                    // NER is the number of decimals used to round deviations. DualRange uses
                    // Resolution1 only when the reference weight is above Capacity2, and uses
                    // Resolution2 otherwise.
                    switch (ToleranceTable.Instance.ModelParams.RangeType)
                    {
                        case RangeType.SingleRange:
                            this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                            break;
                        case RangeType.DeltaRange:
                            this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution2);
                            break;
                        case RangeType.DualRange:
                            if (this.testResult.TestParameters.ReferenceWeight.Value > (double)ToleranceTable.Instance.ModelParams.Capacity2)
                                this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                            else
                                this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution2);
                            break;
                    }
                }
                else
                {
                    // Initialized stays false on this path, so the next Execute call runs the
                    // whole initialization again.
                    this.Result.Data = null;
                    this.Result.State = ActivityEventState.HaltedWithError;
                    this.Result.Error = DevicePackageError.UnableToLoadWeightCalibrationModel;
                    Update();
                    return false;
                }
                // Persist our new values in the super class
                this.TestResult.Unit = testResult.TestParameters.ReferenceWeight.Unit;
                this.Result.Data = this.testResult;
                base.Execute();
                this.testResult.Balance = DeviceManager.Instance.GetDeviceTypeName();
                this.Result.Initialized = true;
            }
            else
            {
                this.Result.Data = this.testResult;
                // Start time and start temperature are captured only on the first call after
                // initialization.
                if (!this.startTimeRecorded)
                {
                    this.testResult.StartDateTime = DateTime.Now;
                    // Capture Temperature
                    GetCellTemperature(true);
                    this.startTimeRecorded = true;
                }
                switch ((DevicePackageFunction)args[0])
                {
                    case DevicePackageFunction.DirectCommand:
                    // The comparator calibration page (LARSII CCEccentricity) starts the test with Initialize.
                    case DevicePackageFunction.Initialize:
                        if (args.Length > 1)
                        {
                            int tmpStabilizationTime = 0;
                            testResult.StabilizationTime = 0;
                            // StabilizationTime was zeroed just above, so a rejected value leaves
                            // it at 0. Only whole numbers from 1 to 90 are accepted.
                            if (int.TryParse((string)args[1], out tmpStabilizationTime))
                            {
                                if (tmpStabilizationTime <= 0 || tmpStabilizationTime > 90)
                                    return false;
                                else
                                    testResult.StabilizationTime = tmpStabilizationTime;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        if (args.Length > 2)
                        {
                            try
                            {
                                // New nominal value
                                double tmpNominal = double.Parse((string)args[2], Utilities.NumberFormat);
                                this.testResult.TestParameters.ReferenceWeight = new Weight(tmpNominal, this.testResult.Unit, this.testResult.Precision);
                                // New tolerance value
                                string tolString = (string)args[3];
                                this.testResult.TestParameters.Tolerance = double.Parse(tolString, Utilities.NumberFormat);
                                this.testResult.TestParameters.Unit = this.testResult.TestParameters.ReferenceWeight.Unit;
                                if (this.testResult.TestParameters.Resolution1 == 0)
                                {
                                    // Derives the resolution from the precision when none was
                                    // loaded. For example, precision 3 gives 10^-3 = 0.001.
                                    this.testResult.TestParameters.Resolution1 = (decimal)Math.Pow(10.0, -this.testResult.TestParameters.ReferenceWeight.Precision);
                                }
                            }
                            catch
                            {
                                return false;
                            }
                        }
                        if (args.Length > 4)
                        {
                            try
                            {
                                PanShapeEnum panShape = (PanShapeEnum)args[4];
                                // PanShapeEnum.None means no test pan was used. A value that
                                // cannot be cast makes Execute return false.
                                this.testResult.TestPanUsed = (panShape != PanShapeEnum.None);
                                this.testResult.PanShapeUsed = panShape;
                            }
                            catch
                            {
                                return false;
                            }
                        }
                        timeout.StartTimeout();
                        break;
                    case DevicePackage.Kernel.DevicePackageFunction.GetWeight:
                        timeout.StartTimeout();
                        break;
                    case DevicePackage.Kernel.DevicePackageFunction.Undo:
                        Undo();
                        Update(ActivityEventState.UpdatingDataOK);
                        break;
                    case DevicePackage.Kernel.DevicePackageFunction.Reset:
                        Reset();
                        Update(ActivityEventState.Retry);
                        break;
                    case DevicePackage.Kernel.DevicePackageFunction.GetSample:
                    // The comparator calibration page (LARSII CCEccentricity) answers each prompt with Cancel.
                    case DevicePackage.Kernel.DevicePackageFunction.Cancel:
                        // A weighing is requested only when args[1] is true. Otherwise the call
                        // does nothing apart from the start-time capture above.
                        if ((bool)args[1] && (bool)args[1])
                            GetWeight(false);
                        break;
                }
            }
            return true;
        }
        void Command_Updated(object sender, UpdatedEventArgs e)
        {
            // The handler unsubscribes itself, so it runs once for each subscription.
            this.command.Updated -= this.Command_Updated;
            if (e.Result.Data is CommandResult)
            {
                ResponseStatus status = ((CommandResult)e.Result.Data).Status;

                GetWeight(false);
            }
        }
        //------------------------------------------------------------------------
        /// <summary>
        /// Processes the OnGetWeightUpdated event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatedEventArgs"/> instance containing the event data.</param>
        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            // A device error is passed on as it is, and no reading is recorded.
            if (e.Result.State == ActivityEventState.HaltedWithError)
            {
                Result.State = ActivityEventState.HaltedWithError;
                Result.Error = e.Result.Error;
                Update();
                return;
            }
            Weight weightResult = (Weight)e.Result.Data;
            Result.Data = this.testResult;
            if (weightResult.Valid)
            {
                if (!this.Started)
                    this.Started = true;
                // Precision starts at -1 in the TestResult constructor, so the first valid reading
                // sets the precision when the configuration did not.
                if (testResult.Precision == -1)
                {
                    this.testResult.Precision = weightResult.Precision;
                    this.testResult.ReferenceWeight.Precision = weightResult.Precision;
                }
                this.Result.State = ActivityEventState.Busy;
                this.Result.Data = this.testResult;
                this.testResult.WeightValues.Add(weightResult);
                // CurrentSample is incremented before the rebuild, so the deviations include the
                // reading just added.
                Recalculate(++testResult.CurrentSample);
                testResult.TimeStamps.Add(DateTime.Now);
                // Capture Temperature
                GetCellTemperature(false);
                this.testResult.EndDateTime = DateTime.Now;
                // This is the state from before this reading. Once the reading for Center5 has
                // been taken, the test waits for interaction and the state stays at Center5.
                if (testResult.State == ComparatorEccentricityState.Center5)
                    Update(ActivityEventState.WaitingForInteraction);
                else
                {
                    Update(ActivityEventState.Busy);
                    // The state is set to the number of readings taken so far, which names the
                    // position of the next reading.
                    testResult.State = (ComparatorEccentricityState)testResult.CurrentSample;
                }
            }
            else
            {
                Result.State = ActivityEventState.HaltedWithError;
                Result.Error = DevicePackageError.InvalidWeightResult;
                // The invalid weight is returned as the result data so the caller can inspect it.
                Result.Data = weightResult;
                Update();
            }
        }
        /// <summary>
        /// Get Weight Value
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public Weight GetReading(ComparatorEccentricityState pos)
        {
            // The enum's integer value is used directly as the list index, so a position with no
            // reading yet makes the List indexer throw.
            int index = (int)pos;
            return TestResult.WeightValues[index];
        }
        #endregion

        protected override void OnPrepareTestEnd()
        {
            // newUnit is the reference weight's current unit, and prevUnit is the unit that values
            // are converted to.
            Unit prevUnit = TestResult.Unit;
            Unit newUnit = testResult.TestParameters.ReferenceWeight.Unit;
            testResult.DisplayUnit = TestResult.Unit.ToString();
            if (prevUnit != newUnit)
            {
                testResult.TestParameters.ReferenceWeight.ChangeToUnit(TestResult.Unit);
                testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision = TestResult.Precision;
                testResult.NER = testResult.Precision;
                // Rescales the tolerance by the ratio of the two unit factors. For example, 0.002
                // with factors 1 for newUnit and 1000 for prevUnit becomes 0.002 / 1 * 1000 = 2,
                // which is then rounded to NER decimals.
                testResult.TestParameters.Tolerance = testResult.TestParameters.Tolerance / Unit.UnitConversionFactor[newUnit.Code] * Unit.UnitConversionFactor[prevUnit.Code];
                testResult.TestParameters.Tolerance = Utilities.Round(testResult.TestParameters.Tolerance, testResult.NER);
            }
            // Clears every reading after any conversion, so a new run starts from Center1 in the
            // new unit.
            Reset();
            Update(ActivityEventState.New);
            testResult.State = ComparatorEccentricityState.Center1;
        }
        void OnTimeout(object sender, TimeoutEventArgs e)
        {
            // The timer is stopped on expiry, so each start produces at most one Busy update.
            timeout.StopTimeOut();
            Update(ActivityEventState.Busy);
        }
    }
}
