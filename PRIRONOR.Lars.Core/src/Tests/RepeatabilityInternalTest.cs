/*
 * Runs a balance repeatability test that uses the built-in weights. It is a state machine in
 * testResult.State, driven by Execute calls, command responses, weight readings and two timers.
 * OnPrepareTestEnd opens a command channel and asks how many internal weights exist. Execute then
 * takes the parameters once and reacts to operator confirmation, CLOSE, undo and reset. Each step
 * sets the switch to lift or lower the weight, waits for CLOSE, then starts a timer whose expiry
 * requests a weight. Each reading either advances the optional preweighings, with a single tare,
 * or is stored in the current series of 2n+1 alternating A and B readings.
 */
using System;
using System.Threading;

using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using Timeout = PRIRONOR.DevicePackage.Kernel.Timeout;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
  /// <summary>
  /// testResult is the same object as the base TestResult. Handlers change it in place and publish
  /// it through Result.Data.
  /// </summary>
  public class RepeatabilityInternalTest : TestBase
  {
    /// <summary>
    /// Reported in Result.CustomError with TOO_MANY_DIGITS_ENTERED to name the parameter that
    /// failed. Each value equals the args index of that parameter minus one, so args[4]
    /// (measurements) gives 3.
    /// </summary>
    public enum FunctionError
    {
      InvalidStartDelay = 0,
      InvalidNumberOfPreweighings = 1,
      InvalidNumberOfWeights = 2,
      InvalidNumberOfMeasurements = 3,
      InvalidNumberOfSeries = 4,
      InvalidStabilizationTime = 5,
    }

    private RepeatabilityInternalTestResult testResult;
    /// <summary>
    /// Once true, further SET_TEST_PARAMETERS calls return true and change nothing. Only a failed
    /// tare clears it again.
    /// </summary>
    private bool parametersHaveBeenSet;

    /// <summary>
    /// Created stopped in OnPrepareTestEnd and restarted after a weight request ends with an error.
    /// Its expiry publishes a STARTED update.
    /// </summary>
    private Timeout myTimeout;
    /// <summary>
    /// Started when the test enters WaitingForWeightA or WaitingForWeightB, so weights are read
    /// only after this delay. Its expiry calls GetWeight.
    /// </summary>
    private Timeout timeoutToGetWeight;
    /// <summary>
    /// Null until OnPrepareTestEnd runs. Responses to every command it sends arrive in
    /// CommandUpdatedEventHandler.
    /// </summary>
    private ExecuteCommand myCommand;

    /// <summary>
    /// Makes sure the Zero command is sent only once, at the first A reading of the preweighings.
    /// It is cleared only when taring fails.
    /// </summary>
    private bool hasBeenTared;
    /// <summary>
    /// Counts completed preweighing pairs. It rises on each B reading, so one preweighing needs one
    /// A and one B reading.
    /// </summary>
    private int preweighingIndex;
    /// <summary>
    /// Set to -1 at initialization and raised by StartSeries, so the first series is 0.
    /// </summary>
    private int seriesIndex;
    /// <summary>
    /// Number of readings that closes a series. With 5 measurements that is 11 readings: A B A B A
    /// B A B A B A.
    /// </summary>
    private int maxNumberOfWeightsPerSeries;

    private string autoDoorSetting;
    /// <summary>
    /// Set when CLOSE arrives in WaitingForStartDelay, so the start delay is entered only once.
    /// </summary>
    private bool startDelayDone;

    public int PreWeighingIndex
    {
      get { return preweighingIndex; }
    }
    public int SeriesIndex
    {
      get { return seriesIndex; }
    }

    /// <summary>
    /// False from the start when NumberOfPreweighings is 0. Once preweighingIndex reaches the
    /// count, readings go to ProcessSeries instead.
    /// </summary>
    public bool PerformingPreWeighing
    {
      get
      {
        return this.preweighingIndex < this.testResult.NumberOfPreweighings;
      }
    }

    /// <summary>
    /// Passes ImmediateInDisplayUnit and autoDoor false to the base. Parameters start unset, so the
    /// first SET_TEST_PARAMETERS is accepted.
    /// </summary>
    public RepeatabilityInternalTest()
      : base(GetWeightMode.ImmediateInDisplayUnit, autoDoor: false)
    {
      this.TestResult = this.testResult = new RepeatabilityInternalTestResult();
      this.parametersHaveBeenSet = false;
    }

    /// <summary>
    /// Both timers are stopped and deleted, and the command channel is ended and dropped, before
    /// base.End. The null checks cover timers or a channel that were never created.
    /// </summary>
    public override void End()
    {
      if (this.myTimeout != null)
      {
        this.myTimeout.StopTimeOut();
        this.myTimeout.DeleteTimeout();
      }
      if (this.timeoutToGetWeight != null)
      {
        this.timeoutToGetWeight.StopTimeOut();
        this.timeoutToGetWeight.DeleteTimeout();
      }
      if (this.autoDoorSetting == "1")
      {
        this.myCommand.Execute(CommandID.AutoDoor, new CommandArgs(1));
      }
      if (this.myCommand != null)
      {
        // Sends switch position 0, the same argument used whenever the test enters LiftWeight.
        this.myCommand.Execute(CommandID.Select_Switch, new CommandArgs(0));
        this.myCommand.End();
        this.myCommand = null;
      }
      base.End();
    }

    /// <summary>
    /// Rebuilds the current series' Difference and AverageDifference from its readings, after
    /// PrepForRecalculation. Undo and Reset call it so the derived values follow the shortened
    /// list.
    /// </summary>
    private void Recalculate()
    {
      if (this.testResult.CurrentSample.WeightValues.Count > 0)
      {
        this.testResult.PrepForRecalculation();
        int k = 0;
        for (int i = 1; i < this.testResult.CurrentSample.WeightValues.Count; i++)
        {
          var weightA = this.testResult.CurrentSample.WeightValues[i - 1];
          var weightB = this.testResult.CurrentSample.WeightValues[i];
          // A null reading adds no difference for this pair.
          if (weightA != null && weightB != null)
          {
            this.testResult.CurrentSample.Difference.Add(Math.Round(Math.Abs(weightB.Value - weightA.Value), this.testResult.Precision));
          }
          // Each even i closes an A-B-A triple and averages its two differences. With readings
          // 0.0000, 10.0002, 0.0001 and Precision 4, the differences are 10.0002 and 10.0001 and
          // the average at i=2 is 10.00015, one decimal finer.
          if (i % 2 == 0)
          {
            this.testResult.CurrentSample.AverageDifference.Add(Math.Round((this.testResult.CurrentSample.Difference[k++] + this.testResult.CurrentSample.Difference[k++]) / 2, this.testResult.Precision + 1));
          }
        }
      }
    }

    /// <summary>
    /// Removes the last reading and its timestamp together, keeping both lists the same length.
    /// </summary>
    protected void Undo()
    {
      // Undo before the first series or on an empty series does nothing.
      if (this.testResult.CurrentSample != null && this.testResult.CurrentSample.WeightValues.Count > 0)
      {
        this.testResult.CurrentSample.WeightValues.RemoveAt(this.testResult.CurrentSample.WeightValues.Count - 1);
        this.testResult.CurrentSample.SampleTimestamps.RemoveAt(this.testResult.CurrentSample.SampleTimestamps.Count - 1);
        // State is derived from the readings left in the current series, so it follows the list
        // rather than the last action. Example: 7 readings left means a B reading is expected next.
        this.testResult.State = (this.testResult.CurrentSample.WeightValues.Count % 2 == 0) ? RepeatabilityInternalState.WaitingForWeightA : RepeatabilityInternalState.WaitingForWeightB;
        // Points the result back at the series in progress.
        this.testResult.CurrentSampleIndex = this.seriesIndex;
        this.Recalculate();
      }
    }

    /// <summary>
    /// Applied on the first Execute, before any parameters arrive. NumberOfInternalWeights is later
    /// replaced by the count from the Internal_Weights response.
    /// </summary>
    protected void SetDefaults()
    {
      this.testResult.StartDelay = 0;
      this.testResult.NumberOfPreweighings = 1;
      this.testResult.NumberOfInternalWeights = 3;
      this.testResult.NumberOfMeasurements = 5;
      this.testResult.NumberOfSeries = 2;
      this.testResult.StabilizationTime = 20;
      this.testResult.Customer = "Example Customer";
      this.testResult.Remarks = string.Empty;
    }

    /// <summary>
    /// Clears the result-level WeightValues, not the CurrentSample list, and restarts the
    /// preweighing count. seriesIndex, hasBeenTared and startDelayDone are left as they are.
    /// </summary>
    protected void Reset()
    {
      this.preweighingIndex = 0;
      this.testResult.WeightValues.Clear();
      this.testResult.State = RepeatabilityInternalState.WaitingForWeightA;
      this.testResult.CurrentSampleIndex = 0;
      this.Recalculate();
    }

    /// <summary>
    /// The first call initializes and returns. Each later call handles one function named by
    /// args[0]. It returns false only when initialization or a parameter fails.
    /// </summary>
    public override bool Execute(params object[] args)
    {
      if (this.Result.Initialized == false)
      {
        SetDefaults();

        // Without repeatability model parameters the test ends at once with an error. Initialized
        // stays false, so the next call runs this check again.
        if ((ToleranceTable.Instance.ModelParams != null) &&
            (ToleranceTable.Instance.ModelParams.Repeatability != null))
        {
          // NER is one more than the decimal count that Utilities derives from Resolution1.
          this.testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1) + 1;
          this.testResult.TestParameters.ReferenceWeight = new Weight((double)ToleranceTable.Instance.ModelParams.Repeatability.ReferenceWeight, ToleranceTable.Instance.ModelParams.Unit);
          this.testResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit;
        }
        else
        {
          this.Result.Data = null;
          this.Result.State = ActivityEventState.ENDED;
          this.Result.Error = DevicePackageError.UNDERLOAD_REPEATABILITY_WITH_INTERNAL_WEIGHTS_FORBIDDEN;
          this.Update();
          return false;
        }

        base.Execute();

        // Starts at -1 so the first StartSeries makes it 0.
        this.seriesIndex = -1;
        this.Result.Initialized = true;
        this.startDelayDone = false;
      }
      else
      {
        this.Result.Data = this.testResult;

        // The start time and the starting cell temperature are taken on the first call after
        // initialization, whatever function it carries.
        if (!this.startTimeRecorded)
        {
          this.testResult.StartDateTime = DateTime.Now;
          this.startTimeRecorded = true;
          this.GetCellTemperature(true);
        }

        switch ((DevicePackageFunction)args[0])
        {
          case DevicePackageFunction.SET_TEST_PARAMETERS:
            {
              if (this.parametersHaveBeenSet) return true;

              // args[1] to args[8] are strings in a fixed order. Each invalid value ends the
              // activity, but fields already stored by this call keep their new values.
              string parameter = (string)args[1];
              int value;
              if (int.TryParse(parameter, out value) == false)
              {
                this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                this.Result.CustomError = (int)FunctionError.InvalidStartDelay;
                this.Update(ActivityEventState.ENDED);

                return false;
              }

              // Only the upper limit is checked for the start delay.
              if (value > 999)
              {
                this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                this.Result.CustomError = (int)FunctionError.InvalidStartDelay;
                this.Update(ActivityEventState.ENDED);
                return false;
              }
              this.testResult.StartDelay = value;

              parameter = (string)args[2];
              if (int.TryParse(parameter, out value) == false)
              {
                this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                this.Result.CustomError = (int)FunctionError.InvalidNumberOfPreweighings;
                this.Update(ActivityEventState.ENDED);
                this.Result.Data = this.testResult;
                return false;
              }
              if ((value < 0) || (value > 100))
              {
                this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                this.Result.CustomError = (int)FunctionError.InvalidNumberOfPreweighings;
                this.Update(ActivityEventState.ENDED);
                this.Result.Data = this.testResult;
                return false;
              }
              this.testResult.NumberOfPreweighings = value;

              parameter = (string)args[3];
              // "Both" selects index 1. A count of 1 selects 1 when the balance has one internal
              // weight, otherwise 2. A count of 2 selects 3. Any other count leaves IndexOfWeight
              // unchanged.
              if (parameter == "Both")
              {
                this.testResult.IndexOfWeight = 1;
              }
              else
              {
                if (int.TryParse(parameter, out value) == false)
                {
                  this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                  this.Result.CustomError = (int)FunctionError.InvalidNumberOfWeights;
                  this.Update(ActivityEventState.ENDED);
                  return false;
                }
                if (value < 0)
                {
                  this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                  this.Result.CustomError = (int)FunctionError.InvalidNumberOfWeights;
                  this.Update(ActivityEventState.ENDED);
                  return false;
                }
                if (value == 1)
                {
                  if (this.testResult.NumberOfInternalWeights == 1)
                  {
                    this.testResult.IndexOfWeight = 1;
                  }
                  else
                  {
                    this.testResult.IndexOfWeight = 2;
                  }
                }
                if (value == 2)
                {
                  this.testResult.IndexOfWeight = 3;
                }
              }

              parameter = (string)args[4];
              if (int.TryParse(parameter, out value) == false)
              {
                this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                this.Result.CustomError = (int)FunctionError.InvalidNumberOfMeasurements;
                this.Update(ActivityEventState.ENDED);
                return false;
              }
              // 0 to 20 measurements are accepted.
              if ((value < 0) || (value > 20))
              {
                this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                this.Result.CustomError = (int)FunctionError.InvalidNumberOfMeasurements;
                this.Update(ActivityEventState.ENDED);
                return false;
              }
              this.testResult.NumberOfMeasurements = value;

              parameter = (string)args[5];
              if (int.TryParse(parameter, out value) == false)
              {
                this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                this.Result.CustomError = (int)FunctionError.InvalidNumberOfSeries;
                this.Update(ActivityEventState.ENDED);
                return false;
              }
              // At least one series is needed.
              if ((value < 1) || (value > 100))
              {
                this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                this.Result.CustomError = (int)FunctionError.InvalidNumberOfSeries;
                this.Update(ActivityEventState.ENDED);
                return false;
              }
              this.testResult.NumberOfSeries = value;

              parameter = (string)args[6];
              if (int.TryParse(parameter, out value) == false)
              {
                this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                this.Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
                this.Update(ActivityEventState.ENDED);
                return false;
              }
              // Stabilization time must be 0 to 90.
              if ((value < 0) || (value > 90))
              {
                this.Result.Error = DevicePackageError.TOO_MANY_DIGITS_ENTERED;
                this.Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
                this.Update(ActivityEventState.ENDED);
                return false;
              }
              this.testResult.StabilizationTime = value;

              parameter = (string)args[7];
              this.testResult.Customer = parameter;

              parameter = (string)args[8];
              this.testResult.Remarks = parameter;

              // Two readings per measurement plus the closing A reading. For example, 5
              // measurements give 11.
              this.maxNumberOfWeightsPerSeries = (this.testResult.NumberOfMeasurements * 2) + 1;

              // Idle waits for OPERATOR_CONFIRMATION to begin preweighing or the first series.
              this.testResult.State = RepeatabilityInternalState.Idle;
              this.parametersHaveBeenSet = true;
            }
            break;

          case DevicePackageFunction.OPERATOR_CONFIRMATION:
            {
              switch (this.testResult.State)
              {
                // Preweighings come first, then the start delay, then the first series. The delay
                // is not entered twice.
                case RepeatabilityInternalState.Idle:
                  if (this.testResult.NumberOfPreweighings > 0)
                  {
                    this.StartPreweighing();
                  }
                  else
                  {
                    if ((this.testResult.StartDelay > 0) && (this.startDelayDone == false))
                    {
                      this.testResult.State = RepeatabilityInternalState.WaitingForStartDelay;
                      this.Update(ActivityEventState.STARTED);
                    }
                    else
                    {
                      // Before OnPrepareTestEnd there is no command channel, and the confirmation
                      // does nothing.
                      if (this.myCommand != null)
                      {
                        this.StartSeries();
                      }
                    }
                  }
                  break;

                // Confirming during the start delay starts the series without setting
                // startDelayDone.
                case RepeatabilityInternalState.WaitingForStartDelay:
                  this.StartSeries();
                  break;

                // Confirmation while a reading is expected restarts the delay before GetWeight.
                case RepeatabilityInternalState.WaitingForWeightA:
                case RepeatabilityInternalState.WaitingForWeightB:
                  this.timeoutToGetWeight.StartTimeout();
                  break;

                case RepeatabilityInternalState.WaitingForNextSeries:
                  this.StartSeries();
                  break;
              }
            }
            break;

          case DevicePackageFunction.UNDO_OPERATOR_CONFIRMATION:
            this.Undo();
            this.Update(ActivityEventState.SERVICE_PERFORMED);
            break;

          case DevicePackageFunction.RESET:
            this.Reset();
            this.Update(ActivityEventState.REPEATED);
            break;

          // CLOSE moves a pending LiftWeight to WaitingForWeightA, or LowerWeight to
          // WaitingForWeightB, and starts the reading timer. In any other state except the start
          // delay it is ignored.
          case DevicePackageFunction.CLOSE:
            switch (this.testResult.State)
            {
              case RepeatabilityInternalState.LiftWeight:
                this.testResult.State = RepeatabilityInternalState.WaitingForWeightA;
                this.timeoutToGetWeight.StartTimeout();
                break;
              case RepeatabilityInternalState.LowerWeight:
                this.testResult.State = RepeatabilityInternalState.WaitingForWeightB;
                this.timeoutToGetWeight.StartTimeout();
                break;
              case RepeatabilityInternalState.WaitingForStartDelay:
                this.startDelayDone = true;

                if (this.myCommand != null)
                {
                  this.StartSeries();
                }
                break;
            }
            break;
        }
      }

      return true;
    }

    /// <summary>
    /// Handles each GetWeight result. A valid weight is routed by state to the preweighing or
    /// series logic.
    /// </summary>
    protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
    {
      this.myTimeout.StopTimeOut();

      if (e.Result.State == ActivityEventState.ENDED)
      {
        this.Result.Error = e.Result.Error;
        this.Update(ActivityEventState.ENDED);
        // The restarted timer later publishes a STARTED update through OnTimeout.
        this.myTimeout.StartTimeout();
      }
      else
      {
        Weight weight = (Weight)e.Result.Data;
        this.Result.Data = this.testResult;
        if (weight.Valid)
        {
          if (!this.Started)
          {
            this.Started = true;
          }

          // -1 means unset. The first valid reading fixes the precision that Recalculate rounds
          // to.
          if (this.testResult.Precision == -1)
          {
            this.testResult.Precision = weight.Precision;
          }

          this.Result.State = ActivityEventState.STARTED;
          this.Result.Data = this.testResult;

          // Readings that arrive in any other state change nothing but the updates above.
          switch (this.testResult.State)
          {
            case RepeatabilityInternalState.WaitingForWeightA:
            case RepeatabilityInternalState.WaitingForWeightB:
              if (this.PerformingPreWeighing)
              {
                this.ProcessPreweighing();
              }
              else
              {
                this.ProcessSeries(weight);
              }
              break;
          }
        }
        else
        {
          // An invalid weight ends the test and publishes the weight itself as data, not
          // testResult.
          this.Result.State = ActivityEventState.ENDED;
          this.Result.Error = DevicePackageError.INVALID_WEIGHT;
          this.Result.Data = weight;
          this.Update();
        }
      }
    }

    /// <summary>
    /// Fires once: the timer stops itself and publishes a STARTED update.
    /// </summary>
    private void OnTimeout(object sender, TimeoutEventArgs e)
    {
      this.myTimeout.StopTimeOut();
      this.Update(ActivityEventState.STARTED);
    }

    /// <summary>
    /// The timer stops itself before requesting the weight. The answer comes back through
    /// OnGetWeightUpdatedEvent.
    /// </summary>
    private void OnTimeoutToGetWeight(object sender, TimeoutEventArgs e)
    {
      this.timeoutToGetWeight.StopTimeOut();
      this.GetWeight();
    }

    /// <summary>
    /// Each response is interpreted by the state that was set when its command was sent. The
    /// command is cleared after every response.
    /// </summary>
    private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
    {
      var result = e.Result.Data as CommandResult;

      switch (testResult.State)
      {
        case RepeatabilityInternalState.DetermineNumberOfBuiltInweights:
          if (e.Result.State != ActivityEventState.ENDED)
          {
            CommandResult finalCommandResult = result;
            // The internal weight count is read from the third item of the response.
            testResult.NumberOfInternalWeights = int.Parse(finalCommandResult.Items[2].Item);
          }
          else
          {
            this.Result.Error = DevicePackageError.COMMUNICATION_ERROR;
            this.Update(ActivityEventState.ENDED);
            break;
          }

          // A balance reporting no internal weights cannot run this test and ends with
          // INTERNALWEIGHTS_N_R.
          if (testResult.NumberOfInternalWeights == 0)
          {
            this.Result.Error = DevicePackageError.INTERNALWEIGHTS_N_R;
            this.Update(ActivityEventState.ENDED);
          }
          else
          {
            this.Result.Data = this.testResult;
            this.Update(ActivityEventState.EXECUTING);
          }
          break;
        // Only CMD_EXECUTED continues. It publishes STARTED, and the test then waits for CLOSE.
        case RepeatabilityInternalState.LiftWeight:
          switch (result.Status)
          {
            case ResponseStatus.CMD_EXECUTED:
              this.Update(ActivityEventState.STARTED);
              break;
            case ResponseStatus.CMD_NOT_AVAILABLE:
              this.Result.Error = DevicePackageError.COMMUNICATION_ERROR;
              this.Result.State = ActivityEventState.ENDED;
              this.Update();
              break;
            default:
              this.Result.Error = DevicePackageError.INTERNAL_ERROR;
              this.Result.State = ActivityEventState.ENDED;
              this.Update();
              break;
          }
          break;

        case RepeatabilityInternalState.Taring:
          if (result.Status != ResponseStatus.CMD_EXECUTED)
          {
            this.Result.Error = DevicePackageError.BALANCE_NOT_TARED;
            this.Result.State = ActivityEventState.ENDED;
            this.Update();
            // Initialized stays true but parameters, start time, tare flag and preweighing
            // progress are cleared. The test can then be configured and started again from Idle.
            this.Result.Initialized = true;
            this.parametersHaveBeenSet = false;
            this.startTimeRecorded = false;
            this.testResult.State = RepeatabilityInternalState.Idle;
            this.hasBeenTared = false;
            this.preweighingIndex = 0;
            this.testResult.WeightValues.Clear();
            this.testResult.CurrentSampleIndex = 0;
          }
          else
          {
            // A successful tare continues the first preweighing by lowering the selected weight.
            this.testResult.State = RepeatabilityInternalState.LowerWeight;
            this.myCommand.Execute(CommandID.Select_Switch, new CommandArgs(this.testResult.IndexOfWeight));
          }
          break;

        case RepeatabilityInternalState.LowerWeight:
          switch (result.Status)
          {
            case ResponseStatus.CMD_EXECUTED:
              this.Update(ActivityEventState.STARTED);
              break;
            case ResponseStatus.CMD_NOT_AVAILABLE:
              this.Result.Error = DevicePackageError.COMMUNICATION_ERROR;
              this.Result.State = ActivityEventState.ENDED;
              this.Update();
              break;
            default:
              this.Result.Error = DevicePackageError.INTERNAL_ERROR;
              this.Result.State = ActivityEventState.ENDED;
              this.Update();
              break;
          }
          break;
      }

      if (this.myCommand != null)
      {
        this.myCommand.ClearCommand();
      }
    }

    /// <summary>
    /// For one preweighing: the A reading triggers the tare, whose success lowers the weight. The B
    /// reading raises the index to 1, which then starts the delay or the first series. Preweighing
    /// readings are not stored.
    /// </summary>
    private void ProcessPreweighing()
    {
      if (this.preweighingIndex < this.testResult.NumberOfPreweighings)
      {
        if (this.testResult.State == RepeatabilityInternalState.WaitingForWeightB)
        {
          this.preweighingIndex++;
        }

        // With all pairs done, preweighingIndex equals the count and later readings go to
        // ProcessSeries.
        if (this.preweighingIndex == this.testResult.NumberOfPreweighings)
        {
          if ((this.testResult.StartDelay > 0) && (this.startDelayDone == false))
          {
            this.testResult.State = RepeatabilityInternalState.WaitingForStartDelay;
            this.Update(ActivityEventState.STARTED);
          }
          else
          {
            this.StartSeries();
          }
        }
        else
        {
          // The first A reading tares instead of lowering. After that, B lifts and A lowers.
          if (!this.hasBeenTared)
          {
            this.hasBeenTared = true;
            this.testResult.State = RepeatabilityInternalState.Taring;
            this.myCommand.Execute(CommandID.Zero);
          }
          else if (this.testResult.State == RepeatabilityInternalState.WaitingForWeightB)
          {
            this.testResult.State = RepeatabilityInternalState.LiftWeight;
            this.myCommand.Execute(CommandID.Select_Switch, new CommandArgs(0));
          }
          else if (this.testResult.State == RepeatabilityInternalState.WaitingForWeightA)
          {
            this.testResult.State = RepeatabilityInternalState.LowerWeight;
            this.myCommand.Execute(CommandID.Select_Switch, new CommandArgs(this.testResult.IndexOfWeight));
          }
        }
      }
    }

    /// <summary>
    /// Stores the reading with a timestamp and recalculates. It closes the series at the reading
    /// limit, or otherwise moves the switch for the next reading.
    /// </summary>
    private void ProcessSeries(Weight weight)
    {
      // Readings are ignored once the base reports Done.
      if (!this.Done)
      {
        this.testResult.CurrentSample.WeightValues.Add(weight);
        this.testResult.CurrentSample.SampleTimestamps.Add(DateTime.Now);

        this.Recalculate();

        if (this.testResult.CurrentSample.WeightValues.Count == this.maxNumberOfWeightsPerSeries)
        {
          this.testResult.State = RepeatabilityInternalState.WaitingForNextSeries;

          // The last series records the end time and the closing cell temperature, then reports
          // SUCCEEDED. Otherwise STARTED is published and the test waits for OPERATOR_CONFIRMATION
          // to start the next series.
          if (this.testResult.IsDone)
          {
            this.testResult.EndDateTime = DateTime.Now;

            this.GetCellTemperature(false);

            this.Update(ActivityEventState.SUCCEEDED);
          }
          else
          {
            this.Update(ActivityEventState.STARTED);
          }
        }
        else
        {
          // Publishes the new reading first, then switches: after an A reading the weight is
          // lowered, after a B reading it is lifted.
          this.Update();

          if (this.testResult.State == RepeatabilityInternalState.WaitingForWeightA)
          {
            this.testResult.State = RepeatabilityInternalState.LowerWeight;
            this.myCommand.Execute(CommandID.Select_Switch, new CommandArgs(this.testResult.IndexOfWeight));
          }
          else
          {
            this.testResult.State = RepeatabilityInternalState.LiftWeight;
            this.myCommand.Execute(CommandID.Select_Switch, new CommandArgs(0));
          }
        }
      }
    }

    /// <summary>
    /// Restarts the preweighing count and moves to LiftWeight. The first preweighing reading is
    /// therefore an A reading.
    /// </summary>
    private void StartPreweighing()
    {
      this.preweighingIndex = 0;
      this.testResult.State = RepeatabilityInternalState.LiftWeight;
      this.myCommand.Execute(CommandID.Select_Switch, new CommandArgs(0));
    }

    /// <summary>
    /// Opens a new sample, raises seriesIndex and begins each series by lifting, so its first
    /// reading is A.
    /// </summary>
    private void StartSeries()
    {
      this.testResult.AddNewSample();
      this.seriesIndex++;

      this.testResult.CurrentSample.StartDateTime = DateTime.Now;

      // SampleStarted is published before the state moves to LiftWeight, so listeners see the new
      // series begin.
      this.testResult.State = RepeatabilityInternalState.SampleStarted;
      this.Update(ActivityEventState.STARTED);

      this.testResult.State = RepeatabilityInternalState.LiftWeight;
      this.myCommand.Execute(CommandID.Select_Switch, new CommandArgs(0));
    }

    /// <summary>
    /// Brings the reference weight and tolerance into the result unit, then creates the timers and
    /// command channel that the other handlers need. Finally it asks for the internal weight count.
    /// </summary>
    protected override void OnPrepareTestEnd()
    {
      Unit unitFromDevice = this.testResult.Unit;
      var unitFromSettings = this.testResult.TestParameters.ReferenceWeight.Unit;

      // The reference weight, tolerance and result unit should agree
      if (unitFromDevice != unitFromSettings)
      {
        this.testResult.TestParameters.ReferenceWeight.ChangeToUnit(this.testResult.Unit);
        this.testResult.TestParameters.ReferenceWeight.Precision = this.testResult.Precision;
        this.testResult.NER = this.testResult.Precision + 1;

        // The tolerance is divided by the settings unit factor and multiplied by the device unit
        // factor. With factors 1 and 1000, a tolerance of 0.002 becomes 2, then is rounded to NER
        // decimals.
        this.testResult.TestParameters.Tolerance /= Unit.UnitConversionFactor[unitFromSettings.Code];
        this.testResult.TestParameters.Tolerance *= Unit.UnitConversionFactor[unitFromDevice.Code];
        this.testResult.TestParameters.Tolerance = Utilities.Round(this.testResult.TestParameters.Tolerance, this.testResult.NER);
      }

      // Both timers are created stopped. Only state transitions start them.
      this.myTimeout = Timeout.CreateTimeout(50);
      this.myTimeout.TimeoutHandler += this.OnTimeout;
      this.myTimeout.StopTimeOut();

      this.timeoutToGetWeight = Timeout.CreateTimeout(50);
      this.timeoutToGetWeight.TimeoutHandler += this.OnTimeoutToGetWeight;
      this.timeoutToGetWeight.StopTimeOut();

      this.myCommand = new ExecuteCommand();
      this.myCommand.Updated += this.CommandUpdatedEventHandler;

      // The state is set before the command is sent, so the response is handled by the
      // DetermineNumberOfBuiltInweights branch.
      this.testResult.State = RepeatabilityInternalState.DetermineNumberOfBuiltInweights;
      this.myCommand.Execute(CommandID.Internal_Weights);
    }
  }
}
