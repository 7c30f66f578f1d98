/*
 * Runs a two-reading sensitivity check: an empty reading, then a loaded reading, whose rounded
 * difference is compared with a reference weight by the result object. The first Execute call
 * loads tolerance, reference weight and rounding from the ToleranceTable singleton. Later calls
 * are routed by the function code in args[0]. Stable weights arrive through
 * OnGetWeightUpdatedEvent, which first obtains the reference weight if it is not yet valid and
 * then steps a two-state cycle. Undo steps that cycle back one reading, and Reset clears it.
 * OnPrepareTestEnd converts the reference weight and tolerance to the result's unit before
 * resetting.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    using System;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.Task;

    /// <summary>
    /// Sensitivity test.
    /// </summary>
    public class SensitivityTest : TestBase
    {
        #region Fields

        /// <summary>
        /// The sensitivity test.
        /// </summary>
        private SensitivityTestResult testResult;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the SensitivityTest class.
        /// </summary>
        public SensitivityTest()
            : base(GetWeightMode.StableInDisplayUnit, false)
        {
            // The base TestResult property holds the result, and the typed field caches the same
            // object so that sensitivity-specific members can be used without casting each time.
            this.TestResult = new SensitivityTestResult();
            this.testResult = this.TestResult as SensitivityTestResult;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Recalculate the testResult.
        /// </summary>
        private void Recalculate()
        {
            // Purpose: To round the numbers to the appropriate precision
            this.testResult.Difference =
                this.testResult.RoundToNER(this.testResult.RoundToNER(this.testResult.WithLoad.Value) - this.testResult.RoundToNER(this.testResult.Empty.Value));
        }

        /// <inheritdoc/>
        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            // DDP Eichtest Sensibilitaet - 20210804 - Extra Masse an die Schnittstelle
            // Test verlangt die Eingabe der Referenzmasse
            if (!this.testResult.RefWeight.Valid)
            {
                // For a star weight class the reference weight comes from user input in grams;
                // otherwise it is copied from the test parameters.
                if (this.testResult.WeightClassStar)
                {
                    // WaitingForData is reported before the input is checked, so listeners know
                    // that a value is expected.
                    this.Update(ActivityEventState.WaitingForData);
                    if ((string)this.Result.UserData == string.Empty)
                    {
                        this.Result.Error = DevicePackageError.ReferenceWeightNotSpecified;
                        this.Result.CustomError = -1;
                        this.Update(ActivityEventState.Failed);
                        return;
                    }

                    try
                    {
                        // Gram unit text is appended, so the user value is always parsed as grams,
                        // whatever the display unit is; a parse failure fails the test at once.
                        this.testResult.RefWeight = Weight.Parse((string)this.Result.UserData + " " + Unit.Gram.Text);
                    }
                    catch
                    {
                        this.Result.Error = DevicePackageError.InvalidValueOfTestParameter;
                        this.Update(ActivityEventState.Failed);
                        return;
                    }
                }
                else
                {
                    // Copy fills the existing RefWeight object instead of replacing it.
                    this.testResult.RefWeight.Copy(this.testResult.TestParameters.ReferenceWeight);
                }
            }

            // Non-Weight or invalid data skips the state machine, but it is still passed to the
            // base handler below.
            var weight = e.Result.Data as Weight;
            if (weight != null && weight.Valid)
            {
                if (!this.Started)
                {
                    this.Started = true;
                }
                this.Result.Data = this.testResult;
                this.Result.State = ActivityEventState.InProgress;

                // The cycle alternates: an empty reading moves to WaitingForLoadWeight, and a
                // loaded reading completes the pair and returns to WaitingForEmptyWeight.
                switch (this.testResult.State)
                {
                    case SensitivityTestState.WaitingForEmptyWeight:
                        this.testResult.Empty = weight;
                        this.testResult.WeightValues.Add(weight);
                        // Update runs before the state advances, so listeners see the empty
                        // reading while the state still says WaitingForEmptyWeight.
                        this.Update();
                        this.testResult.State = SensitivityTestState.WaitingForLoadWeight;
                        break;
                    case SensitivityTestState.WaitingForLoadWeight:
                        this.testResult.WithLoad = weight;
                        this.testResult.WeightValues.Add(weight);
                        // TimeStamps has exactly one slot, created by the result constructor, and
                        // this slot marks when the loaded reading arrived.
                        this.testResult.TimeStamps[0] = DateTime.Now;
                        // Recalculate rounds each reading to NER decimals before subtracting and
                        // then rounds the result again. For example, with NER 2, readings of
                        // 100.004 and 0.003 give 100.00 - 0.00 = 100.00.
                        this.Recalculate();
                        // Passed here marks that the measurement is complete; the tolerance
                        // verdict itself is the result object's Passed property.
                        this.Result.State = ActivityEventState.Passed;
                        this.Update();
                        this.testResult.State = SensitivityTestState.WaitingForEmptyWeight;
                        this.testResult.EndDateTime = DateTime.Now;
                        // The argument false records the end-of-test cell temperature, which pairs
                        // with the true call made when the start time is recorded.
                        this.GetCellTemperature(false);
                        break;
                }
            }

            base.OnGetWeightUpdatedEvent(sender, e);
        }

        /// <summary>
        /// Undo procedure.
        /// </summary>
        protected void Undo()
        {
            // While waiting for the load reading, the last stored value is the empty reading.
            // Undoing it also clears RefWeight, so the next weight event obtains the reference
            // weight again.
            if (this.testResult.State == SensitivityTestState.WaitingForLoadWeight)
            {
                // The count guard keeps RemoveAt from receiving -1 when no readings are stored.
                if (this.testResult.WeightValues.Count > 0)
                {
                    this.testResult.Empty.Clear();
                    this.testResult.RefWeight.Clear();
                    this.testResult.WeightValues.RemoveAt(this.testResult.WeightValues.Count - 1);
                    this.testResult.State = SensitivityTestState.WaitingForEmptyWeight;
                }
            }
            else
            {
                // After a completed pair, undo removes the loaded reading and its difference and
                // waits for a new load reading; the empty reading is kept.
                if (this.testResult.WeightValues.Count > 0)
                {
                    this.testResult.WithLoad.Clear();
                    this.testResult.Difference = 0.0;
                    this.testResult.WeightValues.RemoveAt(this.testResult.WeightValues.Count - 1);
                    this.testResult.State = SensitivityTestState.WaitingForLoadWeight;
                }
            }
        }

        /// <summary>
        /// reset the test.
        /// </summary>
        protected void Reset()
        {
            // Reset also runs from OnPrepareTestEnd, so the null check protects that path.
            if (this.testResult != null)
            {
                this.testResult.State = SensitivityTestState.WaitingForEmptyWeight;
                this.testResult.WithLoad.Clear();
                this.testResult.Empty.Clear();
                this.testResult.RefWeight.Clear();
                this.testResult.Difference = 0.0;
                this.testResult.WeightValues.Clear();
                this.testResult.TimeStamps[0] = DateTime.MinValue;
                // Clearing this flag makes the next Execute call record a fresh start time and
                // start temperature.
                this.startTimeRecorded = false;
            }
        }

        /// <inheritdoc />
         public override bool Execute(params object[] args)
        {
            var result = true;

            // The first call only initializes; measurements and commands are handled by later
            // calls.
            if (!this.Result.Initialized)
            {
                // Without model parameters or sensitivity data the test cannot run, so it fails
                // with USPNotPresent and leaves Initialized false.
                if (ToleranceTable.Instance.ModelParams != null && ToleranceTable.Instance.ModelParams.Sensitivity != null)
                {
                    this.testResult.TestParameters.Tolerance = (double)ToleranceTable.Instance.ModelParams.Sensitivity.Tolerance;
                    this.testResult.TestParameters.ReferenceWeight = new Weight((double)ToleranceTable.Instance.ModelParams.Sensitivity.ReferenceWeight, ToleranceTable.Instance.ModelParams.Unit, ToleranceTable.Instance.ModelParams.Resolution1);
                    this.testResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision;
                    this.testResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit;
                    this.testResult.TestParameters.Resolution1 = ToleranceTable.Instance.ModelParams.Resolution1;
                    // A weight class ending in "*" means the reference weight must be supplied
                    // through UserData or SetParameter.
                    this.testResult.WeightClassStar = ToleranceTable.Instance.ModelParams.Sensitivity.WeightClass.EndsWith("*");
                    this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                }
                else
                {
                    this.Result.Data = null;
                    this.Result.State = ActivityEventState.Failed;
                    this.Result.Error = DevicePackageError.USPNotPresent;
                    this.Update();
                    return false;
                }

                // Unit and precision on the base result start equal to the reference weight's, and
                // OnPrepareTestEnd converts when they later differ.
                this.TestResult.Unit = this.testResult.TestParameters.ReferenceWeight.Unit;
                this.TestResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision;
                this.Result.Data = this.testResult;
                base.Execute();
                this.Result.Initialized = true;
            }
            else
            {
                this.Result.State = ActivityEventState.InProgress;

                // Start time and start cell temperature are recorded once per run, on the first
                // call after initialization or after Reset.
                if (!this.startTimeRecorded)
                {
                    this.testResult.StartDateTime = DateTime.Now;
                    this.GetCellTemperature(true);
                    this.startTimeRecorded = true;
                }

                switch ((DevicePackageFunction)args[0])
                {
                    case DevicePackageFunction.UpdateWeight:
                        result = this.GetWeight();
                        break;

                    // args[1] is the reference value in the result unit. The six-argument form
                    // also carries a reference weight in grams in args[3] and a tolerance in
                    // args[5].
                    case DevicePackageFunction.SetParameter:
                        // DDP Eichtest Sensibilitaet - 20210804 - Extra Masse an die Schnittstelle
                        if (args.Length < 6 && this.testResult.WeightClassStar && !(bool)args[2])
                        {
                            this.Result.Error = DevicePackageError.ReferenceWeightNotSpecified;
                            this.Result.CustomError = -1;
                            this.Update(ActivityEventState.Failed);
                            return false;
                        }

                        // Any parse failure in this block, including a malformed tolerance, ends
                        // the test with InvalidValueOfTestParameter.
                        try
                        {
                            this.testResult.RefWeight = Weight.Parse((string)args[1] + " " + this.TestResult.Unit);

                            // Check for extra parameters
                            if (args.Length == 6)
                            {
                                var parseValue = (string)args[3];
                                parseValue += " g";
                                Weight referenceWeight = Weight.Parse(parseValue);

                                parseValue = (string)args[5];
                                this.testResult.TestParameters.Tolerance = double.Parse(parseValue, Utilities.NumberFormat);
                                this.testResult.TestParameters.ReferenceWeight = referenceWeight;
                                this.testResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision;
                                this.testResult.TestParameters.Unit = this.testResult.TestParameters.ReferenceWeight.Unit;
                                // If no resolution is known, one is derived from the reference
                                // weight's precision; for example, a precision of 2 gives 10^-2 =
                                // 0.01.
                                if (this.testResult.TestParameters.Resolution1 == 0)
                                {
                                    this.testResult.TestParameters.Resolution1 = (decimal)Math.Pow(10.0, -1 * this.testResult.TestParameters.ReferenceWeight.Precision);
                                }

                                this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(this.testResult.TestParameters.Resolution1);
                            }
                        }
                        catch
                        {
                            this.Result.Error = DevicePackageError.InvalidValueOfTestParameter;
                            this.Update(ActivityEventState.Failed);
                            return false;
                        }

                        // Waiting tells listeners that the parameters are accepted and readings
                        // may follow.
                        this.Result.State = ActivityEventState.Waiting;
                        this.Update();
                        break;

                    case DevicePackageFunction.Undo:
                        this.Undo();
                        this.Result.State = ActivityEventState.Undo;
                        this.Update();
                        break;

                    case DevicePackageFunction.Reset:
                        this.Reset();
                        this.Result.State = ActivityEventState.Reset;
                        this.Update();
                        break;
                }
            }

            return result;
        }

        /// <inheritdoc />
        protected override void OnPrepareTestEnd()
        {
            // The reference weight is converted only when the result unit differs from its own
            // unit.
            var newUnit = this.TestResult.Unit;
            var oldUnit = this.testResult.TestParameters.ReferenceWeight.Unit;
            if (newUnit != oldUnit)
            {
                this.testResult.TestParameters.ReferenceWeight.ChangeToUnit(this.TestResult.Unit);
                this.testResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision = this.TestResult.Precision;
                this.testResult.NER = this.testResult.Precision;
                // The tolerance is divided by the old unit's factor and multiplied by the new
                // unit's factor. For example, with factors 1 and 2, a tolerance of 0.5 becomes
                // 1.0, and it is then rounded to NER decimals.
                this.testResult.TestParameters.Tolerance /= Unit.UnitConversionFactor[oldUnit.Code];
                this.testResult.TestParameters.Tolerance *= Unit.UnitConversionFactor[newUnit.Code];
                this.testResult.TestParameters.Tolerance = Utilities.Round(this.testResult.TestParameters.Tolerance, this.testResult.NER);
            }

            // Reset after conversion leaves the test waiting for a new empty reading, with the
            // converted parameters kept.
            this.Reset();
            this.Update(ActivityEventState.Waiting);
        }
        #endregion
    }
}
