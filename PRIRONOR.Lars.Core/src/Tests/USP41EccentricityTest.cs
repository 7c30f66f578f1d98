/*
 * Runs a balance eccentricity test as a state machine that weighs a reference load at the center
 * and then at up to four off-center positions, recording each position's deviation in one shared
 * result object. The first Execute call loads the reference weight, tolerance and rounding
 * decimals from ToleranceTable and starts the test. Each later call passes a DevicePackageFunction
 * code; a TareCommand usually requests one stable weight, and OnGetWeightUpdatedEvent stores that
 * weight against the current state and advances the state. The platter shape decides how many
 * positions are weighed, and with tare enabled the balance is tared at the center instead of the
 * center being weighed. GoBack steps the state back so a position can be weighed again.
 */
using System;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;

namespace PRIRONOR.Lars.Core.Tests
{
    public class USP41EccentricityTest : TestBase
    {
        /// <summary>
        /// Same object as the inherited TestResult, kept with its concrete type so state, samples
        /// and the deviation array are reached without casting; Result.Data points at it whenever
        /// an update is raised.
        /// </summary>
        private USP41EccentricityTestResult testResult;
        /// <summary>
        /// Set to true when a TareCommand arrives while the fourth weight is awaited; Reset leaves
        /// it unchanged.
        /// </summary>
        private bool firstSampleDone;
        /// <summary>
        /// Filled only by the first Execute call when it gets exactly one argument; SetDeviation,
        /// the TareCommand and GoBack branches and Command_Updated read it without a null check, so
        /// that call must supply it.
        /// </summary>
        private USP41MinWeighSettings minweiSettings;
        /// <summary>
        /// Kept so Command_Updated can detach itself from the same tare command that raised it.
        /// </summary>
        private ExecuteCommand myCommand;

        /// <summary>
        /// Weights are requested in stable display-unit mode; the result object is created here so
        /// Execute and the weight handler can fill it.
        /// </summary>
        public USP41EccentricityTest() : base(GetWeightMode.StableInDisplayUnit, false)
        {
            this.TestResult = new USP41EccentricityTestResult();
            this.testResult = this.TestResult as USP41EccentricityTestResult;
        }

        /// <summary>
        /// Each stable weight moves the test one step: the reading is stored for the position the
        /// state names, its deviation is computed, listeners are told, then the state advances and
        /// the balance is asked to prompt for the next position.
        /// </summary>
        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            // A failed weighing ends in a failed result carrying the device error, and the test
            // state does not advance.
            if (e.Result.State == ActivityEventState.Failed)
            {
                this.Result.State = ActivityEventState.Failed;
                this.Result.Error = e.Result.Error;
                this.Update();
            }
            else
            {
                Weight weight = e.Result.Data as Weight;
                // Missing or invalid readings go to the base handler and are not stored as
                // samples.
                if (weight == null || !weight.Valid)
                {
                    base.OnGetWeightUpdatedEvent(sender, e);
                }
                else
                {
                    if (!this.Started)
                    {
                        this.Started = true;
                    }

                    // In Initial or Done no case matches, so the result is only marked
                    // DataAvailable here and no update is raised.
                    this.Result.Data = this.testResult;
                    this.Result.State = ActivityEventState.DataAvailable;

                    switch (this.testResult.State)
                    {
                        // The center reading sets the precision for the later samples and clears
                        // any earlier maximum before the first off-center position.
                        case USP41EccentricityTestState.WaitingFirstCenterWeight:
                            this.testResult.Precision = weight.Precision;
                            this.testResult.SetSampleWeight(USP41EccentricityTestPosition.CenterWeight, weight);
                            this.testResult.MaxDeviationValue = 0;
                            this.testResult.MaxDeviationPosition = USP41EccentricityTestPosition.None;
                            // Update runs before the state changes, so listeners see the new
                            // sample together with the state it was taken in.
                            this.Update();
                            this.testResult.State = USP41EccentricityTestState.WaitingFor1stWeight;
                            this.BalanceDisplay(new CommandArgs("First"));
                            break;

                        case USP41EccentricityTestState.WaitingFor1stWeight:
                            this.testResult.SetSampleWeight(USP41EccentricityTestPosition.FirstWeight, weight);
                            this.SetDeviation(0, weight);
                            this.Update();
                            this.testResult.State = USP41EccentricityTestState.WaitingFor2ndWeight;
                            this.BalanceDisplay(new CommandArgs("Second"));
                            break;

                        case USP41EccentricityTestState.WaitingFor2ndWeight:
                            this.testResult.SetSampleWeight(USP41EccentricityTestPosition.SecondWeight, weight);
                            this.SetDeviation(1, weight);
                            this.Update();
                            // A long platter has only two off-center positions, so the test ends
                            // after the second.
                            if (this.minweiSettings.EccentricityPlatterShape == PlatterShape.Long)
                            {
                                this.testResult.State = USP41EccentricityTestState.Done;
                            }
                            else
                            {
                                this.testResult.State = USP41EccentricityTestState.WaitingFor3rdWeight;
                                this.BalanceDisplay(new CommandArgs("Third"));
                            }
                            break;

                        case USP41EccentricityTestState.WaitingFor3rdWeight:
                            this.testResult.SetSampleWeight(USP41EccentricityTestPosition.ThirdWeight, weight);
                            this.SetDeviation(2, weight);
                            this.Update();
                            // A triangular platter has three positions; any other shape goes on to
                            // a fourth.
                            if (this.minweiSettings.EccentricityPlatterShape == PlatterShape.Triangular)
                            {
                                this.testResult.State = USP41EccentricityTestState.Done;
                            }
                            else
                            {
                                this.testResult.State = USP41EccentricityTestState.WaitingFor4thWeight;
                                this.BalanceDisplay(new CommandArgs("Fourth"));
                            }
                            break;

                        case USP41EccentricityTestState.WaitingFor4thWeight:
                            this.testResult.SetSampleWeight(USP41EccentricityTestPosition.FourthWeight, weight);
                            this.SetDeviation(3, weight);
                            this.Update();
                            this.testResult.State = USP41EccentricityTestState.Done;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the result to Initial and empties every sample list; deviations, maximum and
        /// pass flag are cleared only when the result reports at least one sample.
        /// </summary>
        protected void Reset()
        {
            this.testResult.State = USP41EccentricityTestState.Initial;
            this.testResult.CenterValue.Clear();
            this.testResult.CenterWeight.Clear();
            this.testResult.FirstWeight.Clear();
            this.testResult.SecondWeight.Clear();
            this.testResult.FourthWeight.Clear();
            this.testResult.ThirdWeight.Clear();
            if (testResult.NumberOfSamples > 0)
            {
                this.testResult.MaxDeviationValue = 0;
                this.testResult.Passed = false;
                this.testResult.MaxDeviationPosition = USP41EccentricityTestPosition.None;
                for (int i = 0; i < this.testResult.Deviation.Length; i++)
                {
                    this.testResult.Deviation[i] = 0;
                }
            }
        }

        protected override void OnPrepareTestEnd()
        {
        }

        /// <summary>
        /// The first call sets the test up and starts it through base.Execute; every later call
        /// takes args[0] as a DevicePackageFunction and, for some functions, reads further
        /// arguments.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            // Initialized stays false when setup fails, so the next call tries setup again instead
            // of being read as a function code.
            if (!this.Result.Initialized)
            {
                if (args.Length == 1)
                {
                    this.minweiSettings = (USP41MinWeighSettings)args[0];

                }
                // Without model eccentricity parameters there is no reference weight or tolerance,
                // so setup fails with TaskInvalidParameter and returns false.
                if (ToleranceTable.Instance.ModelParams != null && ToleranceTable.Instance.ModelParams.Eccentricity != null)
                {
                    this.testResult.TestParameters.ReferenceWeight = new Weight((double)ToleranceTable.Instance.ModelParams.Eccentricity.ReferenceWeight, ToleranceTable.Instance.ModelParams.Unit, ToleranceTable.Instance.ModelParams.Resolution1);
                    this.testResult.TestParameters.Tolerance = (double)ToleranceTable.Instance.ModelParams.Eccentricity.Tolerance;
                    this.testResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision;

                    this.testResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit;
                    this.testResult.TestParameters.Resolution1 = ToleranceTable.Instance.ModelParams.Resolution1;
                    // NER is the number of decimals that SetDeviation rounds deviations to; it
                    // comes from whichever resolution applies to the reference weight.
                    switch (ToleranceTable.Instance.ModelParams.RangeType)
                    {
                        case RangeType.SingleRange:
                            testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                            break;
                        case RangeType.DeltaRange:
                            testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution2);
                            break;
                        // For a dual range, a reference weight above Capacity2 uses Resolution1,
                        // otherwise Resolution2; with Capacity2 of 100, a reference of 200 takes
                        // Resolution1.
                        case RangeType.DualRange:
                            if (testResult.TestParameters.ReferenceWeight.Value > (double)ToleranceTable.Instance.ModelParams.Capacity2)
                            {
                                testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
                            }
                            else
                            {
                                testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution2);
                            }
                            break;
                    }
                }
                else
                {
                    this.Result.Data = null;
                    this.Result.State = ActivityEventState.Failed;
                    this.Result.Error = DevicePackageError.TaskInvalidParameter;
                    this.Update();
                    return false;
                }

                // The base TestResult reports values in the reference weight's unit and precision.
                this.TestResult.Unit = this.testResult.TestParameters.ReferenceWeight.Unit;
                this.TestResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision;
                this.Result.Data = this.testResult;
                this.Result.Initialized = true;
                base.Execute();
                return true;
            }

            // Calls with no arguments after setup do nothing and return true.
            if (args.Length > 0)
            {
                switch ((DevicePackageFunction)args[0])
                {
                    case DevicePackageFunction.BalanceDisplayTared:
                        this.BalanceDisplay(new CommandArgs("Center"));
                        break;

                    // Replaces the model parameters with a reference weight from args[1], a number
                    // read as grams by appending " g", and a tolerance from args[2], parsed with
                    // Utilities.NumberFormat, then requests a weight.
                    case DevicePackageFunction.TestParameters:
                        try
                        {
                            String argumentText = (String)args[1];
                            argumentText += " g";
                            Weight referenceWeight = Weight.Parse(argumentText);

                            argumentText = (String)args[2];
                            // Both strings are parsed before either value is stored, so a bad
                            // string leaves the previous reference weight and tolerance in place.
                            this.testResult.TestParameters.Tolerance = double.Parse(argumentText, Utilities.NumberFormat);
                            this.testResult.TestParameters.ReferenceWeight = referenceWeight;
                            this.testResult.Precision = this.testResult.TestParameters.ReferenceWeight.Precision;
                            this.testResult.TestParameters.Unit = this.testResult.TestParameters.ReferenceWeight.Unit;
                            // With no resolution yet, one is derived from the reference weight's
                            // precision: precision 2 gives 10^-2 = 0.01, and NER then follows that
                            // resolution rather than the range type.
                            if (this.testResult.TestParameters.Resolution1 == 0.0m)
                            {
                                this.testResult.TestParameters.Resolution1 = (decimal)Math.Pow(10, -1 * this.testResult.TestParameters.ReferenceWeight.Precision);
                            }
                            testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(this.testResult.TestParameters.Resolution1);
                        }
                        catch
                        {
                            // Any parse, cast or missing-argument failure lands here and returns
                            // false without requesting a weight.
                            return false;
                        }
                        return this.GetWeight();

                    // Serves as the operator's next step: it starts the test, requests the reading
                    // for the current position, or finishes the test.
                    case DevicePackageFunction.TareCommand:

                        if (this.testResult.State == USP41EccentricityTestState.Initial)
                        {
                            // With tare in use the center is not weighed; the balance is tared and
                            // Command_Updated moves on once the reply is accepted. The break
                            // returns true without requesting a weight, so the next TareCommand
                            // requests it.
                            if (this.minweiSettings.EccentricityUseTare)
                            {
                                this.myCommand = new ExecuteCommand();
                                this.myCommand.Updated += new ActivityUpdatedEventHandler(this.Command_Updated);
                                this.myCommand.Execute(CommandID.Tare, null);
                                break;
                            }
                            // Without tare, the center reading is requested first.
                            this.testResult.State = USP41EccentricityTestState.WaitingFirstCenterWeight;
                            return this.GetWeight();
                        }

                        if ((this.testResult.State == USP41EccentricityTestState.WaitingFirstCenterWeight) ||
                            (this.testResult.State == USP41EccentricityTestState.WaitingFor1stWeight) ||
                            (this.testResult.State == USP41EccentricityTestState.WaitingFor2ndWeight) ||
                            (this.testResult.State == USP41EccentricityTestState.WaitingFor3rdWeight) ||
                            (this.testResult.State == USP41EccentricityTestState.WaitingFor4thWeight))
                        {
                            if (this.testResult.State == USP41EccentricityTestState.WaitingFor4thWeight)
                            { firstSampleDone = true; }

                            // When GoToActualSample returns true, the caller receives the result
                            // as partial data before the next weight is requested.
                            if (this.testResult.GoToActualSample())
                            {
                                this.Result.Data = this.testResult;
                                this.Result.State = ActivityEventState.PartialDataAvailable;
                                this.Update();
                            }
                            return this.GetWeight();
                        }

                        // Done only reports completion; no further weight is requested.
                        if (this.testResult.State == USP41EccentricityTestState.Done)
                        {
                            this.Update(ActivityEventState.Done);
                        }

                        break;



                    // args[1] must be an Int32 index; the result object moves to that sample and
                    // the caller receives it as partial data.
                    case DevicePackageFunction.GoToSample:
                        Int32 index = (Int32)args[1];
                        this.testResult.GoToSample(index);
                        this.Result.Data = this.testResult;
                        this.Result.State = ActivityEventState.PartialDataAvailable;
                        this.Update();
                        break;

                    case DevicePackageFunction.GoBack:
                        // Nothing happens while Initial or waiting for the center weight; the
                        // comparison and the decrement below rely on the state enum listing
                        // Initial, the center and the four positions in that order.
                        if (this.testResult.State > USP41EccentricityTestState.WaitingFirstCenterWeight)
                        {
                            // From Done the state returns to the last position the platter shape
                            // uses: second for Long, third for Triangular, fourth otherwise.
                            if (this.testResult.State == USP41EccentricityTestState.Done)
                            {
                                this.testResult.State = USP41EccentricityTestState.WaitingFor4thWeight;
                                if (this.minweiSettings.EccentricityPlatterShape == PlatterShape.Triangular)
                                {
                                    this.testResult.State = USP41EccentricityTestState.WaitingFor3rdWeight;
                                }
                                else if (this.minweiSettings.EccentricityPlatterShape == PlatterShape.Long)
                                {
                                    this.testResult.State = USP41EccentricityTestState.WaitingFor2ndWeight;
                                }
                            }
                            else
                            {
                                this.testResult.State--;
                            }
                            this.RecalculateDeviation();
                            this.Result.State = ActivityEventState.NewDataAvailable;
                            this.Update();
                            // After stepping back the balance is asked to show the position now
                            // awaited, so the next TareCommand weighs it again.
                            switch (this.testResult.State)
                            {
                                case USP41EccentricityTestState.Done:
                                    break;
                                case USP41EccentricityTestState.Initial:
                                case USP41EccentricityTestState.WaitingFirstCenterWeight:
                                    this.BalanceDisplay(new CommandArgs("Center"));
                                    break;

                                case USP41EccentricityTestState.WaitingFor1stWeight:
                                    this.BalanceDisplay(new CommandArgs("First"));
                                    break;

                                case USP41EccentricityTestState.WaitingFor2ndWeight:
                                    this.BalanceDisplay(new CommandArgs("Second"));
                                    break;

                                case USP41EccentricityTestState.WaitingFor3rdWeight:
                                    this.BalanceDisplay(new CommandArgs("Third"));
                                    break;

                                case USP41EccentricityTestState.WaitingFor4thWeight:
                                    this.BalanceDisplay(new CommandArgs("Fourth"));
                                    break;
                            }
                        }
                        break;
                    // Abort only reports Stopped; the test state is left as it is.
                    case DevicePackageFunction.Abort:
                        this.Result.State = ActivityEventState.Stopped;
                        this.Update();
                        break;
                }
            }
            return true;
        }
        private void RecalculateDeviation()
        {
        }
        /// <summary>
        /// Stores the deviation of position index (0 to 3), rounded to NER, then rebuilds the
        /// maximum and its position flags over positions 0 to index.
        /// </summary>
        private void SetDeviation(int index, Weight weight)
        {
            // After taring at the center the reading itself is the offset from the center;
            // otherwise the center weight is subtracted, e.g. 100.03 minus 100.00 gives 0.03
            // before rounding.
            if (this.minweiSettings.EccentricityUseTare)
            {
                this.testResult.Deviation[index] = weight.Value;
                this.testResult.Deviation[index] = testResult.RoundToNER(testResult.Deviation[index]);

            }
            else
            {
                this.testResult.Deviation[index] = (weight - this.testResult.CenterWeight).Value;
                this.testResult.Deviation[index] = testResult.RoundToNER(testResult.Deviation[index]);
            }

            Boolean firstValue = false;
            this.testResult.MaxDeviationValue = 0;
            this.testResult.MaxDeviationPosition = USP41EccentricityTestPosition.None;

            // The maximum is searched from zero on every call, so a position that was weighed
            // again replaces its old value in the search.
            for (int i = 0; i < index + 1; i++)
            {
                if (this.testResult.MaxDeviationValue < Math.Abs(this.testResult.Deviation[i]))
                {
                    this.testResult.MaxDeviationValue = this.testResult.Deviation[i];
                    firstValue = true;
                }
            }
            // firstValue stays false when every deviation so far is zero, which leaves the maximum
            // at 0 and the position at None.
            if (firstValue)
            {
                // Every position whose deviation equals the maximum gets a flag, so ties set
                // several bits; position i maps to 2 << i, so deviations 0.01, 0.03, 0.03 give a
                // maximum of 0.03 and flags 4 | 8 = 12.
                for (int i = 0; i < index + 1; i++)
                {
                    if (this.testResult.MaxDeviationValue == Math.Abs(this.testResult.Deviation[i]))
                    {
                        int positionBits = (int)this.testResult.MaxDeviationPosition;
                        positionBits |= 2 << i;
                        this.testResult.MaxDeviationPosition = (USP41EccentricityTestPosition)positionBits;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the single reply to the tare started by TareCommand; it detaches first, so a
        /// later tare creates and subscribes a fresh command.
        /// </summary>
        private void Command_Updated(object sender, UpdatedEventArgs e)
        {
            this.myCommand.Updated -= new ActivityUpdatedEventHandler(this.Command_Updated);
            CommandResult commandResult = e.Result.Data as CommandResult;
            // Only a reply whose trimmed text starts with "Z" moves the test on; any other reply
            // leaves the state at Initial, so another TareCommand tries the tare again.
            if (commandResult != null && commandResult.RawData.Trim().StartsWith("Z") && minweiSettings.EccentricityUseTare)
            {
                // The center position is skipped and the test goes straight to waiting for the
                // first off-center weight, with the update raised before the state changes.
                Update(ActivityEventState.PartialDataAvailable);
                this.testResult.State = USP41EccentricityTestState.WaitingFor1stWeight;
                this.BalanceDisplay(new CommandArgs("First"));
            }
        }


    }
}
