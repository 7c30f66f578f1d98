/*
 * Runs an eccentricity check as a state machine driven by stable weight readings. Each valid
 * reading is stored for the current position (center, left, rear, right, front, then center
 * again), and its deviation from the first center reading is computed. The balance display is then
 * told which position to load next. Execute must be called first to load the reference weight,
 * tolerance and resolution from the tolerance table; after that it handles START_NEW_TEST,
 * GET_WEIGHT and GO_TO_TEST_STEP requests. All methods share one EccentricityAdjustmentResult,
 * which holds the samples, deviations, state and pass flag and is put into Result.Data for
 * updates. After the second center reading the state wraps back to the first center, so further
 * rounds can be added as new samples.
 */
using System;

using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Eccentricity Adjustment class manages the adjustment of the eccentricity loads on the scale.
    /// </summary>
    public class EccentricityAdjustment : Tests.TestBase
    {
        /// <summary>
        /// Shared result record holding the current state, the per-position weights of each sample,
        /// the deviation array and the pass flag; it is the progress payload for every update.
        /// </summary>
        private EccentricityAdjustmentResult adjustmentResult;

        /// <summary>
        /// Set once a GET_WEIGHT request arrives while the second center reading is awaited; from
        /// then on, a GET_WEIGHT at the first-center step appends a new sample instead of reusing
        /// the last one.
        /// </summary>
        private bool firstSampleDone = false;

        /// <summary>
        /// One-shot timer started on first initialization; one second later it records the start
        /// time and starting cell temperature.
        /// </summary>
        private System.Timers.Timer starter;

        /// <summary>
        /// Asks the base class for stable readings in the display unit; those readings arrive
        /// through OnGetWeightUpdatedEvent.
        /// </summary>
        public EccentricityAdjustment() : base(GetWeightMode.StableInDisplayUnit, false)
        {
            this.adjustmentResult = new EccentricityAdjustmentResult();
            adjustmentResult.AdjustmentType = AdjustmentTypes.Eccentricity;
            this.TestResult = new Tests.TestResult();
            this.TestResult.TestParameters = adjustmentResult.TestParameters;
        }

        /// <summary>
        /// Event handler for the new reading weight event from the GetWeight class.
        /// </summary>
        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            // A null or invalid reading goes to the base handler and does not advance the
            // sequence, so the same position is awaited again.
            Weight weightData = e.Result.Data as Weight;
            if (weightData == null || !weightData.Valid)
            {
                base.OnGetWeightUpdatedEvent(sender, e);
                return;
            }

            if (!Started)
            {
                Started = true;
            }

            // Result is set to InProgress with the shared result before the state-specific step
            // runs.
            this.Result.Data = this.adjustmentResult;
            this.Result.State = ActivityEventState.InProgress;

            // Each case stores the reading for its position, refreshes the deviations, publishes,
            // moves to the next state and prompts the display for the next load position; Initial
            // has no case, so readings that arrive in that state change nothing here.
            switch (adjustmentResult.TestState)
            {
                case EccentricityAdjustmentState.WaitingFirstCenterWeight:
                    {
                        // Precision is taken from the live reading, replacing the value derived
                        // from the reference weight, so deviation scaling uses the decimals of the
                        // reading.
                        adjustmentResult.Precision = weightData.Precision;
                        adjustmentResult.SetSampleWeight(EccentricityAdjustmentPosition.CenterValue, weightData);
                        // No deviation exists yet for this round, so the maximum and its position
                        // are cleared.
                        adjustmentResult.MaxDeviationValue = 0.0;
                        adjustmentResult.MaxDeviationPosition = EccentricityAdjustmentPosition.None;
                        this.Update();
                        this.adjustmentResult.SetState(EccentricityAdjustmentState.WaitingForLeftWeight);
                        this.BalanceDisplay(new CommandArgs("Left"));

                    }
                    break;
                case EccentricityAdjustmentState.WaitingForLeftWeight:
                    {
                        adjustmentResult.SetSampleWeight(EccentricityAdjustmentPosition.LeftWeight, weightData);
                        // Deviation slots are fixed by position: 0 left, 1 rear, 2 right, 3 front,
                        // 4 second center.
                        this.SetDeviation(0, weightData);
                        this.Update();
                        this.adjustmentResult.SetState(EccentricityAdjustmentState.WaitingForRearWeight);
                        this.BalanceDisplay(new CommandArgs("Rear"));
                    }
                    break;
                case EccentricityAdjustmentState.WaitingForRearWeight:
                    {
                        adjustmentResult.SetSampleWeight(EccentricityAdjustmentPosition.RearWeight, weightData);
                        this.SetDeviation(1, weightData);
                        this.Update();
                        this.adjustmentResult.SetState(EccentricityAdjustmentState.WaitingForRightWeight);
                        this.BalanceDisplay(new CommandArgs("Right"));
                    }
                    break;
                case EccentricityAdjustmentState.WaitingForRightWeight:
                    {
                        adjustmentResult.SetSampleWeight(EccentricityAdjustmentPosition.RightWeight, weightData);
                        this.SetDeviation(2, weightData);
                        this.Update();
                        this.adjustmentResult.SetState(EccentricityAdjustmentState.WaitingForFrontWeight);
                        this.BalanceDisplay(new CommandArgs("Front"));
                    }
                    break;
                case EccentricityAdjustmentState.WaitingForFrontWeight:
                    {
                        adjustmentResult.SetSampleWeight(EccentricityAdjustmentPosition.FrontWeight, weightData);
                        this.SetDeviation(3, weightData);
                        this.Update();
                        this.adjustmentResult.SetState(EccentricityAdjustmentState.WaitingForSecondCenterWeight);
                        this.BalanceDisplay(new CommandArgs("Center"));
                    }
                    break;
                case EccentricityAdjustmentState.WaitingForSecondCenterWeight:
                    {
                        this.adjustmentResult.SetSampleWeight(EccentricityAdjustmentPosition.CenterWeight, weightData);
                        this.SetDeviation(4, weightData);
                        // A tolerance of zero leaves Passed unchanged.
                        if (this.adjustmentResult.TestParameters.Tolerance != 0.0)
                        {
                            // MaxDeviationValue is in digits, so dividing by 10^Precision returns
                            // it to weight units before it is compared with the tolerance. For
                            // example, 3 digits at Precision 2 gives 0.03; with a tolerance of
                            // 0.05 the difference of -0.02 is below 1e-10, so Passed is true. The
                            // 1e-10 margin lets a deviation equal to the tolerance pass despite
                            // floating-point error.
                            double tmpDeviation = Math.Abs(this.adjustmentResult.MaxDeviationValue / Math.Pow(10, this.adjustmentResult.Precision));
                            tmpDeviation -= this.adjustmentResult.TestParameters.Tolerance;
                            this.adjustmentResult.Passed = tmpDeviation < 1e-10;
                        }
                        this.Update(ActivityEventState.InProgress);
                        // Wraps back to the first center so the next reading starts another round;
                        // no display prompt is sent at this point.
                        this.adjustmentResult.SetState(EccentricityAdjustmentState.WaitingFirstCenterWeight);

                    }
                    break;                
            }
        }

        /// <summary>
        /// Clears the per-position weights; deviations, maximum and pass flag are only cleared when
        /// at least one sample exists.
        /// </summary>
        protected void Reset()
        {
            this.adjustmentResult.CenterValue.Clear();
            this.adjustmentResult.CenterWeight.Clear();

            this.adjustmentResult.LeftWeight.Clear();
            this.adjustmentResult.RearWeight.Clear();
            this.adjustmentResult.RightWeight.Clear();
            this.adjustmentResult.FrontWeight.Clear();

            if (this.adjustmentResult.NumberOfSamples > 0)
            {
                this.adjustmentResult.MaxDeviationValue = 0.0;
                this.adjustmentResult.Passed = false;
                this.adjustmentResult.MaxDeviationPosition = EccentricityAdjustmentPosition.None;
                for (int i = 0; i < this.adjustmentResult.Deviation.Length; i++)
                {
                    this.adjustmentResult.Deviation[i] = 0.0;
                }
            }
        }

        /// <summary>
        /// On the first call, loads the test parameters from the tolerance table, publishes the
        /// result and starts the start-time timer. Every call then handles args[0] as a
        /// DevicePackageFunction, with its operands in args[1] and args[2]. Returns false when
        /// START_NEW_TEST operands fail to parse or GetWeight returns false, and true otherwise,
        /// including when model data is missing.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                // Both the model parameters and their eccentricity section are needed; without
                // them the test reports DSM_NO_MODEL_DEFINITION and returns true without setting
                // Initialized, so the next call tries again.
                if (ToleranceTable.Instance.ModelParams != null && ToleranceTable.Instance.ModelParams.Eccentricity != null)
                {
                    this.adjustmentResult.TestParameters.ReferenceWeight = new Weight((double)ToleranceTable.Instance.ModelParams.Eccentricity.ReferenceWeight, ToleranceTable.Instance.ModelParams.Unit, ToleranceTable.Instance.ModelParams.Resolution1);
                    this.adjustmentResult.TestParameters.Tolerance = (double)ToleranceTable.Instance.ModelParams.Eccentricity.Tolerance;
                    this.adjustmentResult.Precision = this.adjustmentResult.TestParameters.ReferenceWeight.Precision;
                    this.adjustmentResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit;
                    adjustmentResult.TestParameters.Resolution1 = ToleranceTable.Instance.ModelParams.Resolution1;

                    // NER is the number of decimals of the resolution that applies to the
                    // reference weight. Single range uses Resolution1 and delta range uses
                    // Resolution2. Dual range uses Resolution1 only when the reference weight
                    // exceeds Capacity2, otherwise Resolution2. Any other range type leaves NER
                    // unchanged.
                    switch (ToleranceTable.Instance.ModelParams.RangeType)
                    {
                        case RangeType.SingleRange:
                            this.adjustmentResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                            break;
                        case RangeType.DeltaRange:
                            this.adjustmentResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution2);
                            break;
                        case RangeType.DualRange:                            
                            if (this.adjustmentResult.TestParameters.ReferenceWeight.Value > (double)ToleranceTable.Instance.ModelParams.Capacity2)
                            {
                                this.adjustmentResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                            }
                            else
                            {
                                this.adjustmentResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution2);
                            }
                            break;
                    }
                }
                else
                {
                    Result.Data = "No DSM data available. Test cannot continue.";
                    Result.State = ActivityEventState.Incorrect;
                    Result.Error = DevicePackageError.DSM_NO_MODEL_DEFINITION;
                    Update();
                    return true;
                }
                this.TestResult.Unit = this.adjustmentResult.TestParameters.ReferenceWeight.Unit;
                this.TestResult.Precision = this.adjustmentResult.TestParameters.ReferenceWeight.Precision;
                Result.Data = this.adjustmentResult;
                base.Execute();
                Result.Initialized = true;
                // The start time and starting cell temperature are captured one second after
                // initialization, by Starter_Elapsed.
                starter = new System.Timers.Timer(1000);
                starter.Elapsed += this.Starter_Elapsed;
                starter.AutoReset = false;
                starter.Start();
            }
            if (args.Length > 0)
            {
                String valueStr;
                switch ((DevicePackageFunction)args[0])
                {
                    case DevicePackageFunction.START_NEW_TEST:
                        try
                        {
                            // The reference weight operand is a bare number, read as grams by
                            // appending the unit before parsing; the tolerance operand is parsed
                            // with Utilities.NumberFormat. A missing operand, wrong type or parse
                            // failure is caught and returns false.
                            valueStr = (String)args[1];
                            valueStr += " g";
                            Weight referenceWeight = Weight.Parse(valueStr);
                            valueStr = (String)args[2];
                            this.adjustmentResult.TestParameters.Tolerance = double.Parse(valueStr, Utilities.NumberFormat);
                            this.adjustmentResult.TestParameters.ReferenceWeight = referenceWeight;
                            this.adjustmentResult.Precision = this.adjustmentResult.TestParameters.ReferenceWeight.Precision;

                            this.adjustmentResult.TestParameters.Unit = this.adjustmentResult.TestParameters.ReferenceWeight.Unit;
                            // Without a resolution from the tolerance table, one step in the
                            // reference weight's last decimal is used; for example, Precision 2
                            // gives 0.01.
                            if(this.adjustmentResult.TestParameters.Resolution1 == 0)
                            {
                                this.adjustmentResult.TestParameters.Resolution1 = (decimal)Math.Pow(10, -1 * this.adjustmentResult.TestParameters.ReferenceWeight.Precision);
                            }
                            this.adjustmentResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(this.adjustmentResult.TestParameters.Resolution1);
                        }
                        catch
                        {
                            return false;
                        }

                        return GetWeight();
                    case DevicePackageFunction.GET_WEIGHT:
                        // In Initial, GET_WEIGHT only prompts for the center load and arms the
                        // first state, without requesting a reading; in every waiting state it
                        // requests the next reading.
                        switch (this.adjustmentResult.TestState)
                        {
                            case EccentricityAdjustmentState.Initial:
                                this.BalanceDisplay(new CommandArgs("Center"));
                                this.adjustmentResult.SetState(EccentricityAdjustmentState.WaitingFirstCenterWeight);
                                break;
                            case EccentricityAdjustmentState.WaitingFirstCenterWeight:
                            case EccentricityAdjustmentState.WaitingForLeftWeight:
                            case EccentricityAdjustmentState.WaitingForRearWeight:
                            case EccentricityAdjustmentState.WaitingForRightWeight:
                            case EccentricityAdjustmentState.WaitingForFrontWeight:
                            case EccentricityAdjustmentState.WaitingForSecondCenterWeight:
                                // At the first-center step after a full round, the last sample is
                                // selected and, if its center reading is valid, a new sample is
                                // appended so the next round does not overwrite it.
                                if (this.adjustmentResult.TestState == EccentricityAdjustmentState.WaitingFirstCenterWeight &&
                                    this.firstSampleDone)
                                {
                                    this.adjustmentResult.GoToSample(this.adjustmentResult.NumberOfSamples - 1);
                                    if (this.adjustmentResult.CurrentSample.CenterValue.Valid)
                                    {
                                        this.adjustmentResult.AddNewSample();
                                    }
                                }
                                if (this.adjustmentResult.TestState == EccentricityAdjustmentState.WaitingForSecondCenterWeight)
                                {
                                    this.firstSampleDone = true;
                                }
                                // When GoToActualSample returns true, the state is reset to first
                                // center and a Completed update is published before the reading is
                                // requested.
                                if (this.adjustmentResult.GoToActualSample())
                                {
                                    this.Result.Data = this.adjustmentResult;
                                    this.adjustmentResult.SetState(EccentricityAdjustmentState.WaitingFirstCenterWeight);
                                    this.Result.State = ActivityEventState.Completed;
                                    this.Update();
                                }
                                // Each request also refreshes the cell temperature and end time,
                                // so EndTime reflects the latest request.
                                this.GetCellTemperature(false);
                                adjustmentResult.EndTime = DateTime.Now;
                                this.GetWeight();
                                break;
                        }
                        break;
                    case DevicePackageFunction.GO_TO_TEST_STEP:
                        // args[1] must be an int sample index; the selected sample is published as
                        // Completed.
                        int pozInList = (int)args[1];
                        this.adjustmentResult.GoToSample(pozInList);
                        this.Result.Data = this.adjustmentResult;
                        this.Result.State = ActivityEventState.Completed;
                        this.Update();

                        break;
                }
            }
            return true;
        }

        private void Starter_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // startTimeRecorded, from the base class, ensures the start time and starting
            // temperature are only taken once.
            if (!this.startTimeRecorded)
            {
                adjustmentResult.StartTime = DateTime.Now;

                this.GetCellTemperature(true);
                this.startTimeRecorded = true;
            }
        }

        /// <summary>
        /// Stores a reading's deviation from the first center reading in digits of the current
        /// precision. It then recomputes the largest absolute deviation over slots 0 to index and
        /// marks every slot that reaches it. For example, at Precision 2 a reading of 100.03
        /// against a center of 100.00 gives 0.03 × 100 = 3.
        /// </summary>
        private void SetDeviation(int index, Weight weight)
        {
            this.adjustmentResult.Deviation[index] = Math.Pow(10, this.adjustmentResult.Precision) *
                (weight - this.adjustmentResult.CenterValue).Value;
            this.adjustmentResult.Deviation[index] = Math.Round(this.adjustmentResult.Deviation[index], this.adjustmentResult.Precision);
            Boolean found = false;
            // The maximum is rebuilt from scratch on each call, and only slots up to index are
            // considered.
            this.adjustmentResult.MaxDeviationValue = 0.0;
            this.adjustmentResult.MaxDeviationPosition = EccentricityAdjustmentPosition.None;
            int i = 0;
            for (i = 0; i <= index; i++)
            {
                // The strict comparison keeps the first slot that reaches the largest magnitude,
                // along with the sign of its deviation.
                if (Math.Abs(this.adjustmentResult.MaxDeviationValue) < Math.Abs(this.adjustmentResult.Deviation[i]))
                {
                    this.adjustmentResult.MaxDeviationValue = this.adjustmentResult.Deviation[i];
                    found = true;
                }
            }
            for (i = 0; i <= index; i++)
            {
                // If every deviation is zero, found stays false and the position stays None.
                if (found)
                {
                    if (Math.Abs(this.adjustmentResult.MaxDeviationValue) == Math.Abs(this.adjustmentResult.Deviation[i]))
                    {
                        int tmpI = (int)this.adjustmentResult.MaxDeviationPosition;
                        // Slot i sets bit i+1, so ties are combined; equal magnitudes of 3 at
                        // slots 0 and 2 set bits 2 and 8, giving the value 10.
                        tmpI = tmpI | 1 << (i + 1);
                        this.adjustmentResult.MaxDeviationPosition = (EccentricityAdjustmentPosition)tmpI;
                    }
                }
            }
        }

        /// <summary>
        /// If the result unit differs from the reference weight's unit, converts the reference
        /// weight and tolerance into the result unit and aligns precision and NER with the result
        /// precision. It then clears the samples, publishes Completed and rearms the first center
        /// step.
        /// </summary>
        protected override void OnPrepareTestEnd()
        {
            Unit tmpUnit = this.TestResult.Unit;
            Unit refUnit = this.adjustmentResult.TestParameters.ReferenceWeight.Unit;
            if (tmpUnit != refUnit)
            {
                this.adjustmentResult.TestParameters.ReferenceWeight.ChangeToUnit(this.TestResult.Unit);
                this.adjustmentResult.Precision = this.adjustmentResult.TestParameters.ReferenceWeight.Precision = this.TestResult.Precision;
                this.adjustmentResult.NER = this.adjustmentResult.Precision;
                
                // The tolerance is divided by the reference unit's conversion factor and
                // multiplied by the target unit's, then rounded to NER decimals.
                this.adjustmentResult.TestParameters.Tolerance /= Unit.UnitConversionFactor[refUnit.Code];
                this.adjustmentResult.TestParameters.Tolerance *= Unit.UnitConversionFactor[tmpUnit.Code];
                this.adjustmentResult.TestParameters.Tolerance = Utilities.Round(this.adjustmentResult.TestParameters.Tolerance, this.adjustmentResult.NER);

            }
            this.Reset();

            this.Update(ActivityEventState.Completed);
            this.BalanceDisplay(new CommandArgs("Center"));
            this.adjustmentResult.SetState(EccentricityAdjustmentState.WaitingFirstCenterWeight);
        }

        protected override void LevelSensorExecuteCommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Only level-sensor status replies are recorded, into both the adjustment result and
            // TestResult together with the starting cell temperature; other command results are
            // ignored.
            CommandResult cmdr = (CommandResult)e.Result.Data;
            if (cmdr.ID == (int)CommandID.READ_LEVEL_SENSOR_STATUS)
            {
                this.adjustmentResult.ReadLevelSensorStatus(this.celltemperaturestart, cmdr);
                this.TestResult.ReadLevelSensorStatus(this.celltemperaturestart, cmdr);
            }
        }

        protected override bool GetLevelState()
        {
            // When the base level check fails, an error reply is built and recorded in the
            // adjustment result as a sensor answer, so the result still carries a level status;
            // TestResult is not updated on this path.
            if (!base.GetLevelState())
            {
                CommandResult cmdr = new CommandResult("ES");
                cmdr.Status = ResponseStatus.ERROR;
                this.adjustmentResult.ReadLevelSensorStatus(this.celltemperaturestart, cmdr);
                return false;
            }
            return true;
        }


    }
}
