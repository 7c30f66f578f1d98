/*
 * Runs a balance eccentricity check in six steps: the balance display prompts the operator to
 * place the reference weight at the centre, at four corners and at the centre again. Each valid
 * reading moves a state machine forward in the weight-updated handler. On its first call, Execute
 * loads the reference weight, tolerance and rounding decimals from the tolerance table. Later
 * calls dispatch on a function code: set parameters, request the next reading and switch samples,
 * or jump to a stored sample. SetDeviation scores each reading against the first centre value and
 * tracks the largest deviation. OnPrepareTestEnd converts the parameters to the current unit and
 * rearms the test.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    using System;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Kernel;

    /// <summary>
    /// Eccentricity test.
    /// </summary>
    public class EccentricityTest : TestBase
    {
        #region Fields

        /// <summary>
        /// The eccentricity test.
        /// </summary>
        private EccentricityTestResult testResult;

        /// <summary>
        /// Flag if first sample is done.
        /// </summary>
        private bool firstSampleDone;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the EccentricityTest class.
        /// </summary>
        public EccentricityTest()
            : base(GetWeightMode.StableInDisplayUnit, false)
        {
            // The base class holds the result as TestResult, and the typed field refers to the
            // same object, so changes made through either view are seen by both.
            this.TestResult = new EccentricityTestResult();
            this.testResult = this.TestResult as EccentricityTestResult;
        }

        #endregion

        #region Methods

        /// <inheritdoc />
         protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            // A payload that is not a Weight becomes null here and is handled like an invalid
            // reading.
            var weight = e.Result.Data as Weight;
            // Invalid readings are passed to the base handler and change no state.
            if (weight == null || !weight.Valid)
            {
                base.OnGetWeightUpdatedEvent(sender, e);
                return;
            }

            // Started is set by the first valid reading and is never cleared in this class.
            if (!this.Started)
            {
                this.Started = true;
            }
            // Every valid reading republishes the result as in progress before the step-specific
            // update that follows.
            this.Result.Data = this.testResult;
            this.Result.State = ActivityEventState.InProgress;

            switch (this.testResult.State)
            {
                // Six steps: centre, four corners, centre again; each corner deviation is taken
                // against the first centre reading.
                case EccentricityTestState.WaitingFirstCenterWeight:
                    // Precision is taken from the first centre reading and scales all deviations.
                    this.testResult.Precision = weight.Precision;
                    // The first centre reading becomes CenterValue, which SetDeviation subtracts
                    // from every later reading, so it must be stored before any corner step.
                    this.testResult.SetSampleWeight(EccentricityTestPosition.CenterValue, weight, System.DateTime.Now);
                    // The maximum is cleared here so that a new pass does not carry over the
                    // largest deviation of the previous sample.
                    this.testResult.MaxDeviationValue = 0;
                    this.testResult.MaxDeviationPosition = EccentricityTestPosition.None;
                    // Update runs before the state changes, so listeners see the state in which
                    // this reading was taken.
                    this.Update();
                    this.testResult.State = EccentricityTestState.WaitingForLeftFrontWeight;
                    // This prompts the operator, through the balance display, to move the weight
                    // to the next position.
                    this.BalanceDisplay(new CommandArgs("LFront"));
                    break;

                case EccentricityTestState.WaitingForLeftFrontWeight:
                    this.testResult.SetSampleWeight(EccentricityTestPosition.LeftFrontWeight, weight, System.DateTime.Now);
                    // The index follows the SetDeviation mapping, where 0 is left front, and is
                    // scored against the first centre reading.
                    this.SetDeviation(0, weight);
                    this.Update();
                    this.testResult.State = EccentricityTestState.WaitingForLeftRearWeight;
                    this.BalanceDisplay(new CommandArgs("LRear"));
                    break;

                case EccentricityTestState.WaitingForLeftRearWeight:
                    this.testResult.SetSampleWeight(EccentricityTestPosition.LeftRearWeight, weight, System.DateTime.Now);
                    this.SetDeviation(1, weight);
                    this.Update();
                    this.testResult.State = EccentricityTestState.WaitingForRightRearWeight;
                    this.BalanceDisplay(new CommandArgs("RRear"));
                    break;

                case EccentricityTestState.WaitingForRightRearWeight:
                    this.testResult.SetSampleWeight(EccentricityTestPosition.RightRearWeight, weight, System.DateTime.Now);
                    this.SetDeviation(2, weight);
                    this.Update();
                    this.testResult.State = EccentricityTestState.WaitingForRightFrontWeight;
                    this.BalanceDisplay(new CommandArgs("RFront"));
                    break;

                case EccentricityTestState.WaitingForRightFrontWeight:
                    this.testResult.SetSampleWeight(EccentricityTestPosition.RightFrontWeight, weight, System.DateTime.Now);
                    this.SetDeviation(3, weight);
                    this.Update();
                    this.testResult.State = EccentricityTestState.WaitingForSecondCenterWeight;
                    this.BalanceDisplay(new CommandArgs("Center"));
                    break;

                case EccentricityTestState.WaitingForSecondCenterWeight:
                    this.testResult.SetSampleWeight(EccentricityTestPosition.CenterWeight, weight, System.DateTime.Now);
                    // The second centre reading is scored like the corners, so a drift on
                    // returning to the centre can become the maximum.
                    this.SetDeviation(4, weight);
                    // A zero tolerance skips the pass check, so Passed keeps its prior value.
                    if (this.testResult.TestParameters.Tolerance != 0)
                    {
                        // MaxDeviationValue is in last-digit units and is scaled back to weight
                        // units here. For example, a maximum of 4 at precision 3 gives 0.004,
                        // which passes against a tolerance of 0.005.
                        this.testResult.Passed =
                            this.testResult.RoundToNER(this.testResult.TestParameters.Tolerance) >=
                            this.testResult.RoundToNER(this.testResult.MaxDeviationValue / Math.Pow(10.0, this.testResult.Precision));
                    }

                    // The activity state is reported as Passed whatever the Passed flag holds; the
                    // flag carries the verdict.
                    this.Update(ActivityEventState.Passed);
                    break;
            }

            // Runs for every valid reading, so the end time and temperature reflect the latest
            // sample.
            this.GetCellTemperature(false);

            this.testResult.EndDateTime = DateTime.Now;
        }

        /// <summary>
        /// Reset procedure.
        /// </summary>
        protected void Reset()
        {
            // With Initial, the next UpdateWeight call only prompts for the centre and does not
            // yet request a reading.
            this.testResult.State = EccentricityTestState.Initial;
            // All six stored readings are cleared, including the first centre reference used by
            // SetDeviation.
            this.testResult.CenterValue.Clear();
            this.testResult.CenterWeight.Clear();
            this.testResult.LeftFrontWeight.Clear();
            this.testResult.LeftRearWeight.Clear();
            this.testResult.RightFrontWeight.Clear();
            this.testResult.RightRearWeight.Clear();
            // Deviation data is cleared only when at least one sample exists.
            if (this.testResult.NumberOfSamples > 0)
            {
                this.testResult.MaxDeviationValue = 0;
                this.testResult.Passed = false;
                this.testResult.MaxDeviationPosition = EccentricityTestPosition.None;
                // One slot exists per scored position, so every slot is zeroed and no earlier
                // deviation can win a later maximum.
                for (var i = 0; i < this.testResult.Deviation.Length; i++)
                {
                    this.testResult.Deviation[i] = 0;
                }
            }
        }

        /// <inheritdoc />
        protected override void OnPrepareTestEnd()
        {
            // TestResult.Unit is the current result unit. It may differ from the unit in which the
            // reference weight was set, which is what triggers the conversion below.
            var newUnit = this.TestResult.Unit;
            var oldUnit = this.testResult.TestParameters.ReferenceWeight.Unit;
            if (newUnit != oldUnit)
            {
                this.testResult.TestParameters.ReferenceWeight.ChangeToUnit(this.TestResult.Unit);
                // The chained assignment gives the result and the reference weight the same
                // precision as the result.
                this.testResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision = this.TestResult.Precision;
                this.testResult.NER = this.testResult.Precision;
                // For example, with conversion factors of 1 for the old unit and 1000 for the new
                // one, a tolerance of 0.005 becomes 5 and is then rounded to NER decimals.
                this.testResult.TestParameters.Tolerance /= Unit.UnitConversionFactor[oldUnit.Code];
                this.testResult.TestParameters.Tolerance *= Unit.UnitConversionFactor[newUnit.Code];
                this.testResult.TestParameters.Tolerance = Utilities.Round(this.testResult.TestParameters.Tolerance, this.testResult.NER);
            }

            // Reset runs after the conversion, so readings taken in the old unit are never mixed
            // with new ones.
            this.Reset();
            this.Update(ActivityEventState.Waiting);
            this.BalanceDisplay(new CommandArgs("Center"));
            // The state is set after Reset so the next reading is taken as the first centre
            // weight.
            this.testResult.State = EccentricityTestState.WaitingFirstCenterWeight;
        }

        /// <inheritdoc />
        public override bool Execute(params object[] args)
        {
            // The first call only loads parameters. Later calls carry a DevicePackageFunction in
            // args[0].
            if (!this.Result.Initialized)
            {
                if (ToleranceTable.Instance.ModelParams != null && ToleranceTable.Instance.ModelParams.Eccentricity != null)
                {
                    // The reference weight is built from the table's value, unit and Resolution1,
                    // and its precision then drives Precision below.
                    this.testResult.TestParameters.ReferenceWeight = new Weight((double)ToleranceTable.Instance.ModelParams.Eccentricity.ReferenceWeight, ToleranceTable.Instance.ModelParams.Unit, ToleranceTable.Instance.ModelParams.Resolution1);
                    this.testResult.TestParameters.Tolerance = (double)ToleranceTable.Instance.ModelParams.Eccentricity.Tolerance;
                    this.testResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision;
                    this.testResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit;
                    this.testResult.TestParameters.Resolution1 = ToleranceTable.Instance.ModelParams.Resolution1;
                    // NER sets the decimals that RoundToNER uses, and it is taken from the
                    // resolution that applies to this model's range type.
                    switch (ToleranceTable.Instance.ModelParams.RangeType)
                    {
                        case RangeType.SingleRange:
                            this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                            break;
                        case RangeType.DeltaRange:
                            this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution2);
                            break;
                        case RangeType.DualRange:
                            // In dual range a reference weight above Capacity2 uses Resolution1
                            // for rounding, otherwise Resolution2.
                            if (this.testResult.TestParameters.ReferenceWeight.Value > (double)ToleranceTable.Instance.ModelParams.Capacity2)
                            {
                                this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                            }
                            else
                            {
                                this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution2);
                            }

                            break;
                    }

                    // The result unit and precision follow the reference weight, so displayed
                    // values match its resolution.
                    this.TestResult.Unit = this.testResult.TestParameters.ReferenceWeight.Unit;
                    this.TestResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision;
                    this.Result.Data = this.testResult;
                    // Initialized is set only on success, so a later call after a missing table
                    // tries the initialization again.
                    this.Result.Initialized = true;
                }
                else
                {
                    this.Result.Data = null;
                    this.Result.State = ActivityEventState.Failed;
                    this.Result.Error = DevicePackageError.USPNotPresent;
                    this.Update();
                    return false;
                }

                // Base Execute runs only after successful initialization; a missing table returned
                // earlier.
                base.Execute();
                return true;
            }
            else
            {
                // An empty argument array does nothing and falls through to return true.
                if (args.Length > 0)
                {
                    // The start time and the cell temperature are captured once, on the first call
                    // that carries a function code.
                    if (!this.startTimeRecorded)
                    {
                        this.testResult.StartDateTime = DateTime.Now;
                        this.GetCellTemperature(true);
                        this.startTimeRecorded = true;
                    }

                    string parseValue;
                    switch ((DevicePackageFunction)args[0])
                    {
                        case DevicePackageFunction.SetParameter:
                            try
                            {
                                // args[1] and args[2] must be strings. Any failure in the casts or
                                // parsing returns false without touching the published result
                                // state.
                                parseValue = (string)args[1];
                                // The reference weight in args[1] is always parsed in grams;
                                // args[2] is the tolerance.
                                parseValue += " g";
                                Weight referenceWeight = Weight.Parse(parseValue);
                                parseValue = (string)args[2];
                                // The tolerance is assigned before the reference weight, so if the
                                // reference weight parsed but the tolerance did not, the old
                                // reference weight stays in place.
                                this.testResult.TestParameters.Tolerance = double.Parse(parseValue, Utilities.NumberFormat);
                                this.testResult.TestParameters.ReferenceWeight = referenceWeight;
                                this.testResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision;
                                this.testResult.TestParameters.Unit = this.testResult.TestParameters.ReferenceWeight.Unit;
                                // A resolution taken from the table is kept. Only a zero
                                // resolution is derived from the reference precision, so precision
                                // 3 gives 0.001.
                                if (this.testResult.TestParameters.Resolution1 == 0)
                                {
                                    this.testResult.TestParameters.Resolution1 = (decimal)Math.Pow(10.0, -1 * this.testResult.TestParameters.ReferenceWeight.Precision);
                                }

                                this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(this.testResult.TestParameters.Resolution1);
                            }
                            catch
                            {
                                return false;
                            }

                            // Once the new parameters are set, a weight request starts, and its
                            // outcome is the return value.
                            return this.GetWeight();
                        case DevicePackageFunction.UpdateWeight:
                            switch (this.testResult.State)
                            {
                                // From Initial, this call only prompts for the centre and switches
                                // state. It does not request a weight and returns true through the
                                // final return.
                                case EccentricityTestState.Initial:
                                    this.BalanceDisplay(new CommandArgs("Center"));
                                    this.testResult.State = EccentricityTestState.WaitingFirstCenterWeight;
                                    break;

                                case EccentricityTestState.WaitingFirstCenterWeight:
                                case EccentricityTestState.WaitingForLeftFrontWeight:
                                case EccentricityTestState.WaitingForLeftRearWeight:
                                case EccentricityTestState.WaitingForRightRearWeight:
                                case EccentricityTestState.WaitingForRightFrontWeight:
                                case EccentricityTestState.WaitingForSecondCenterWeight:
                                    // Returning to the first centre after a completed sample
                                    // starts a new sample instead of overwriting the previous one.
                                    if (this.testResult.State == EccentricityTestState.WaitingFirstCenterWeight && this.firstSampleDone)
                                    {
                                        this.testResult.AddNewSample();
                                    }

                                    // Reaching the second centre step marks that one full sample
                                    // has been collected.
                                    if (this.testResult.State == EccentricityTestState.WaitingForSecondCenterWeight)
                                    {
                                        this.firstSampleDone = true;
                                    }

                                    // When GoToActualSample reports true, the result is
                                    // republished as waiting before the next weight is requested.
                                    if (this.testResult.GoToActualSample())
                                    {
                                        this.Result.Data = this.testResult;
                                        this.Result.State = ActivityEventState.Waiting;
                                        this.Update();
                                    }

                                    // The reading itself arrives later in OnGetWeightUpdatedEvent;
                                    // this only returns whether the request was made.
                                    return this.GetWeight();
                            }

                            break;
                        case DevicePackageFunction.GoToSample:
                            // args[1] must be a boxed int sample position.
                            var position = (int)args[1];
                            this.testResult.GoToSample(position);
                            this.Result.Data = this.testResult;
                            this.Result.State = ActivityEventState.Waiting;
                            this.Update();
                            break;
                    }
                }
            }

            // Unlisted function codes and the Initial branch of UpdateWeight end here and report
            // true.
            return true;
        }

        /// <summary>
        /// Set the deviation between two weights.
        /// </summary>
        /// <param name="index">
        /// Index of deviation to set. Index: Deviation[0] = LeftFront Deviation[1] = LeftRear Deviation[2] = RightRear Deviation[3] = RightFront Deviation[4] = Center
        /// </param>
        /// <param name="weight">
        /// The new weight.
        /// </param>
        private void SetDeviation(int index, Weight weight)
        {
            // Deviation is stored in digits of the last place, e.g. 0.002 difference at precision
            // 3 gives 2.
            this.testResult.Deviation[index] = Math.Pow(10.0, this.testResult.Precision) * (weight - this.testResult.CenterValue).Value;
            // Rounding to NER after scaling keeps the deviations comparable for the tie check
            // below, where values are compared with ==.
            this.testResult.Deviation[index] = this.testResult.RoundToNER(this.testResult.Deviation[index]);

            bool maximumMatchFound = false;
            // The maximum is rebuilt from scratch on each call, so it reflects only the positions
            // scored so far.
            this.testResult.MaxDeviationValue = 0;
            this.testResult.MaxDeviationPosition = EccentricityTestPosition.None;
            var i = 0;
            // Only positions measured so far, up to index, are scanned for the maximum.
            for (i = 0; i < index + 1; i++)
            {
                // Because the comparison is strict and starts from zero, all-zero deviations leave
                // maximumMatchFound false and the position stays None.
                if (this.testResult.MaxDeviationValue < Math.Abs(this.testResult.Deviation[i]))
                {
                    this.testResult.MaxDeviationValue = Math.Abs(this.testResult.Deviation[i]);
                    maximumMatchFound = true;
                }
            }

            if (maximumMatchFound)
            {
                // Ties set several bits, so MaxDeviationPosition may name more than one position.
                for (i = 0; i < index + 1; i++)
                {
                    if (this.testResult.MaxDeviationValue == Math.Abs(this.testResult.Deviation[i]))
                    {
                        // For example, at index 1 with deviations 2 and -2, the maximum is 2, bits
                        // 0x02 and 0x04 are set, and the position value is 6.
                        int position = (int)this.testResult.MaxDeviationPosition;
                        // Position i maps to bit i+1, so bit 0 is never set here.
                        position |= 0x02 << i;
                        this.testResult.MaxDeviationPosition = (EccentricityTestPosition)position;
                    }
                }
            }
        }
        #endregion
    }
}
