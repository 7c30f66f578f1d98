/*
 * Runs an A-B-A comparator repeatability test as a state machine driven by Execute calls and by
 * device callbacks. The first Execute call only creates two stopped timers and a command. Later
 * calls handle SetValue (validates and stores the parameters once), PerformAction (tares in the
 * Zeroing state, prompts otherwise), Measure (arms a timer whose OnTimeout requests a weight),
 * Undo and Reset. Command and weight callbacks move the state from Zeroing to WaitingForWeightA
 * and append each valid reading, and Recalculate rebuilds the differences and their running
 * standard deviation after every change. The test is done after NumberOfWeighings * 2 + 1
 * readings, and End releases the timers and the command.
 */
using System;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Tests
{
    public class WeighComRepeatabilityABATest : TestBase
    {
        /// <summary>
        /// Stored in Result.CustomError next to InvalidInformationProvided, so the caller can tell
        /// which SetValue argument failed validation.
        /// </summary>
        public enum FunctionError {
          InvalidNominalWeight = 0,
          InvalidStabilizationTime = 1,
          InvalidTargetDiff = 2,
          InvalidTargetAbs = 3,
          InvalidNumbeOfWeighings = 4,
        };

        /// <summary>
        /// The same object is assigned to TestResult in the constructor, so this typed field and
        /// the base result refer to one instance.
        /// </summary>
        WeighComRepeatabilityABATestResult weighComResult;
        
        /// <summary>
        /// Set only after all SetValue arguments pass validation; any later SetValue call returns
        /// true and changes nothing.
        /// </summary>
        bool parametersHaveBeenSet;

		/// <summary>
		/// Shared timer: after Measure it fires to request a weight, and on Cubis2Embedded during
		/// Zeroing it ends the wait for the zeroing response.
		/// </summary>
		Timeout timeout;
		ExecuteCommand command;
		/// <summary>
		/// True from sending the zeroing command until its response or the timeout arrives; it
		/// decides whether the draft shield is set back and whether OnTimeout leaves Zeroing.
		/// </summary>
		bool waitingForTareResponse;
        /// <summary>
        /// Delays the tare for devices whose version text matches the checked prefix; its handler
        /// sends the tare command.
        /// </summary>
        Timeout zeroCommandDelayTimeout;

        public WeighComRepeatabilityABATest() : base(GetWeightMode.ImmediateInDisplayUnit, false) {
            this.TestResult = weighComResult = new WeighComRepeatabilityABATestResult();
            parametersHaveBeenSet = false;
        }

		/// <summary>
		/// Stops and deletes both timers and ends the command before the base cleanup; only
		/// zeroCommandDelayTimeout and command are set to null here.
		/// </summary>
		public override void End() {
			if (timeout != null) {
				timeout.StopTimeOut();
				timeout.DeleteTimeout();
			}
            if (zeroCommandDelayTimeout != null)
            {
                zeroCommandDelayTimeout.DeleteTimeout();
                zeroCommandDelayTimeout = null;
            }

            if (command != null)
            {
                command.End();
                command = null;
            }

            base.End();
        }

		#region "Test Computation Logic"
		/// <summary>
		/// Rebuilds every difference from WeightValues, which holds readings in the order
		/// A,B,A,B,...,A. For pair k the difference is B[k] minus the mean of A[k] and A[k+1]; e.g.
		/// readings 100.0, 100.2, 100.1 give 100.2 - 100.05 = 0.15. A negative sample leaves all
		/// lists unchanged.
		/// </summary>
		void Recalculate(int sample) {
            if (sample > -1) {
                weighComResult.PrepForRecalculation();
                // At i = 0 the index -1 makes GetReadingA and GetReadingB return null, so only i =
                // 1..10 can add a difference, at most ten, which matches the largest allowed
                // NumberOfWeighings.
                for (int i = 0; i < 11; i++) {
                    Weight readingA = weighComResult.GetReadingA(i - 1);
                    Weight readingB = weighComResult.GetReadingB(i - 1);
                    Weight readingA2 = weighComResult.GetReadingA(i);
                    // A pair counts only once its closing A reading exists, so a trailing A-B
                    // without the second A adds nothing.
                    if (readingA != null && readingB != null && readingA2 != null) {
                        weighComResult.Difference.Add(Math.Round(readingB.Value - ((readingA2.Value + readingA.Value) / 2.0), weighComResult.Precision + 1));
                        // A standard deviation needs two values; each later difference appends the
                        // running value, so StdDevDifference[n] covers the first n + 2
                        // differences.
                        if (weighComResult.Difference.Count > 1) {
                            weighComResult.StdDevDifference.Add(Math.Round(PRIRONOR.DevicePackage.Kernel.Statistics.Stdev(weighComResult.Difference.ToArray(), weighComResult.Difference.Count), weighComResult.Precision + 1));
                        }
                    }
                }
                // Pass/fail compares the latest running standard deviation, which is 0 while fewer
                // than two differences exist, with the target set through SetValue.
                weighComResult.Passed = weighComResult.StdDeviation <= weighComResult.TargetRepeatabilityDifferential;
            }
		}
		#endregion "Test Computation Logic"

		/// <summary>
		/// Drops the last reading and derives the state from how many remain: an even count means
		/// an A reading is next, an odd count a B reading. CurrentSample is decremented and the
		/// differences are then rebuilt from the remaining readings.
		/// </summary>
		protected void Undo() {
			if (weighComResult.WeightValues.Count > 0) {
				weighComResult.WeightValues.RemoveAt(weighComResult.WeightValues.Count - 1);
				if (weighComResult.State == WeighComRepeatabilityABAState.WaitingForWeightA && weighComResult.Difference.Count > 0) {
					weighComResult.Difference.RemoveAt(weighComResult.Difference.Count - 1);
				}
				if (weighComResult.WeightValues.Count % 2 == 0) {
					weighComResult.State = WeighComRepeatabilityABAState.WaitingForWeightA;
				} else {
					weighComResult.State = WeighComRepeatabilityABAState.WaitingForWeightB;
				}
				weighComResult.CurrentSampleIndex = weighComResult.WeightValues.Count / 3;
				Recalculate(--weighComResult.CurrentSample);
			}
		}

		/// <summary>
		/// Clears readings and timestamps and returns to waiting for an A reading, not to Zeroing.
		/// Recalculate(-1) changes nothing, so PrepForRecalculation is what empties the derived
		/// lists.
		/// </summary>
		protected void Reset() {
			weighComResult.WeightValues.Clear();
			weighComResult.CurrentSample = 0;
			weighComResult.State = WeighComRepeatabilityABAState.WaitingForWeightA;
			weighComResult.CurrentSampleIndex = 0;
            weighComResult.TimeStamps.Clear();
			Recalculate(-1);
            weighComResult.PrepForRecalculation();
			Done = false;
		}

		/// <summary>
		/// The first call only sets up. Each later call expects args[0] to be a
		/// DevicePackageFunction, and the further arguments depend on it.
		/// </summary>
		public override bool Execute(params object[] args)
		{
            if (!base.Result.Initialized) {
			    // Both timers are created stopped and are started only on demand: this one by
			    // Measure or by the Cubis2Embedded zeroing path.
			    this.timeout = Timeout.CreateTimeout(1000);
			    this.timeout.TimeoutHandler += new TimeoutEventHandler(OnTimeout);
                this.timeout.StopTimeOut();

                this.zeroCommandDelayTimeout = Timeout.CreateTimeout(1000);
                this.zeroCommandDelayTimeout.TimeoutHandler += new TimeoutEventHandler(ZeroCommandDelayTimeoutHandler);
                this.zeroCommandDelayTimeout.StopTimeOut();

                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedEventHandler);

                // for this test, we're using the grams for graphing and reporting.
                this.TestResult.Unit = PRIRONOR.DevicePackage.DataTypes.Unit.Gram;

                // invoke the inherited method.
                base.Execute();

                // set this flag to true, so we won't execute this code again.
                base.Result.Initialized = true;
            } else {
				base.Result.Data = weighComResult;
				string strValue;
				double nominalWeight;
                int value;
                // The start time and starting cell temperature are taken once, on the first call
                // after setup.
                if (!startTimeRecorded) {
                    weighComResult.StartDateTime = DateTime.Now;
                    GetCellTemperature(true);
                    startTimeRecorded = true;
                }
				switch ((DevicePackageFunction)args[0]) {
					case DevicePackageFunction.SetValue:
						if (parametersHaveBeenSet == true) return true;
						strValue = (string)args[1];
						bool validNumber = double.TryParse(strValue, out nominalWeight);
						if (validNumber == false) {
							base.Result.Error = DevicePackageError.InvalidInformationProvided;
                            base.Result.CustomError = (int)FunctionError.InvalidNominalWeight;
							this.Update(ActivityEventState.Failed); return false;
						}
                        // Zero and negative values are rejected, as is anything below the 1e-12
                        // threshold.
                        if (nominalWeight < 1e-12)
                        {
                            base.Result.Error = DevicePackageError.InvalidInformationProvided;
                            base.Result.CustomError = (int)FunctionError.InvalidNominalWeight;
                            this.Update(ActivityEventState.Failed); return false;
                        }
                        // -1 marks the precision as unknown; OnGetWeightUpdatedEvent replaces it
                        // with the first valid reading's precision for both the result and the
                        // reference weight.
                        weighComResult.Precision = -1;
                        weighComResult.ReferenceWeight = new Weight(nominalWeight, Unit.Gram, Utilities.ConvertToDecimal(weighComResult.Precision));
                        // args[2] is the stabilization time; only whole numbers from 1 to 90 are
                        // accepted.
                        strValue = (string)args[2];
						if (int.TryParse(strValue, out value)) {
                            if ( value < 1
                              || value > 90) {
                                base.Result.Error = DevicePackageError.InvalidInformationProvided;
                                base.Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
                                this.Update(ActivityEventState.Failed); return false;
                            }
                            weighComResult.StabilizationTime = value;
						} else {
							base.Result.Error = DevicePackageError.InvalidInformationProvided;
                            base.Result.CustomError = (int)FunctionError.InvalidStabilizationTime;
							this.Update(ActivityEventState.Failed); return false;
						}
						// args[3] is the target for the differential standard deviation, parsed
						// into nominalWeight as a scratch variable; it must be positive.
						strValue = (string)args[3];
						bool ok = double.TryParse(strValue, out nominalWeight);
						if (ok == false) {
							base.Result.Error = DevicePackageError.InvalidInformationProvided;
                            base.Result.CustomError = (int)FunctionError.InvalidTargetAbs;
							this.Update(ActivityEventState.Failed); return false;
						}
                        if (nominalWeight < 1e-12)
                        {
                            base.Result.Error = DevicePackageError.InvalidInformationProvided;
                            base.Result.CustomError = (int)FunctionError.InvalidTargetAbs;
                            this.Update(ActivityEventState.Failed); return false;
                        }
						weighComResult.TargetRepeatabilityDifferential = nominalWeight;
						// args[4] is the number of A-B-A weighings, 5 to 10. When an argument
						// fails, the ones before it stay stored but parametersHaveBeenSet stays
						// false, so SetValue can be sent again.
						strValue = (string)args[4];
						ok = int.TryParse(strValue, out value);
						if (ok == false) {
							base.Result.Error = DevicePackageError.InvalidInformationProvided;
                            base.Result.CustomError = (int)FunctionError.InvalidNumbeOfWeighings;
							this.Update(ActivityEventState.Failed); return false;
						}
                        if (value < 5 || value > 10) {
							base.Result.Error = DevicePackageError.InvalidInformationProvided;
                            base.Result.CustomError = (int)FunctionError.InvalidNumbeOfWeighings;
							this.Update(ActivityEventState.Failed); return false;
						}
                        weighComResult.NumberOfWeighings = value;
						parametersHaveBeenSet = true;
						break;
					case DevicePackageFunction.PerformAction:
						// Cancels any pending weight request before acting on the current state.
						timeout.StopTimeOut();
						switch (weighComResult.State) {
							case WeighComRepeatabilityABAState.Zeroing:
							{
                                // The shield is set back with true once the command response
                                // arrives in CommandUpdatedEventHandler.
                                SetPositionOfDraftShield(false);
								waitingForTareResponse = true;
                                // On Cubis2Embedded, zeroing sends GetWeight instead of Tare and
                                // arms the timer; either the command response or OnTimeout then
                                // moves the test to WaitingForWeightA.
                                if (base.DeviceContext.BasePlatform == Platforms.Cubis2Embedded)
                                {
                                    command.Execute(CommandID.GetWeight, null);
                                    timeout.StartTimeout();
                                }
                                else
                                {
                                    DataItem item = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DeviceVersion);
                                    // For devices whose version text starts with the checked
                                    // prefix, the tare is not sent here but by
                                    // ZeroCommandDelayTimeoutHandler once the delay timer expires.
                                    if (item.Data != null && item.Data.ToString().StartsWith("LO.003"))
                                    {
                                        zeroCommandDelayTimeout.StartTimeout();

                                    }
                                    else
                                    {
                                        // OK to use a timeout value of 60 sec, since we're using a large prism balance.
                                        if (LarsApplication.Instance.BalanceDisplay != null)
                                            command.ExecuteWithTimeout(60, CommandID.Tare, null);
                                        else
                                            command.Execute(CommandID.Tare, null);
                                    }
                                }
								break;
							}
							// In the weighing states PerformAction only issues the prompt again;
							// the reading itself is requested through Measure.
							case WeighComRepeatabilityABAState.WaitingForWeightA:
							case WeighComRepeatabilityABAState.WaitingForWeightB:
                                ShowPromptAndGetWeight();
								break;
						}	
						break;
					case DevicePackageFunction.Undo:
						Undo();
						Update(ActivityEventState.Undone);
						break;
					case DevicePackageFunction.Reset:
						Reset();
						Update(ActivityEventState.Reset);
						break;
					// args[1] tells whether the caller processed the measure command; in Zeroing
					// and the weighing states an unprocessed one returns false without arming the
					// timer.
					case DevicePackageFunction.Measure:
						bool measureCommandProcessed = (bool)args[1];

						switch (weighComResult.State) {
                            case WeighComRepeatabilityABAState.Zeroing:
                            case WeighComRepeatabilityABAState.WaitingForWeightA:
                            case WeighComRepeatabilityABAState.WaitingForWeightB:
								if (measureCommandProcessed == false) return false;
								break;
						}
						// Arms the timer so that OnTimeout, not this call, requests the weight.
						timeout.StartTimeout(1);
						break;
					default:
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Prepares a fresh run: Reset empties the data, then the state becomes Zeroing so the
		/// first PerformAction zeroes the balance before any reading.
		/// </summary>
		protected override void OnPrepareTestEnd() {
			Reset();
            weighComResult.DisplayUnit = this.TestResult.Unit.Text;
            weighComResult.Balance = DeviceManager.Instance.GetDeviceTypeName();
			weighComResult.State = WeighComRepeatabilityABAState.Zeroing;
			base.Result.Data = weighComResult;
			this.Update(ActivityEventState.Ready);
		}

		/// <summary>
		/// Any failed command fails the whole test. In Zeroing, any successful update (the tare, or
		/// GetWeight on Cubis2Embedded) ends zeroing and prompts for the first A reading; in other
		/// states it has no effect.
		/// </summary>
		void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e) {
			if (e.Result.State == ActivityEventState.Failed) {
				base.Result.State = ActivityEventState.Failed;
				base.Result.Error = e.Result.Error;
				Update();
				return;
			}

			switch (weighComResult.State) {
				case WeighComRepeatabilityABAState.Zeroing:
					if (waitingForTareResponse) {
						SetPositionOfDraftShield(true); 
					}
					waitingForTareResponse = false;
					timeout.StopTimeOut();
					weighComResult.State = WeighComRepeatabilityABAState.WaitingForWeightA;
					ShowPromptAndGetWeight();
					break;
			}
		}

		/// <summary>
		/// A valid reading in a weighing state is appended with a timestamp, CurrentSample is
		/// incremented and the statistics are rebuilt. An invalid reading fails the test with
		/// NoValidWeightFound and puts the reading in Result.Data. The A/B state is not switched
		/// here.
		/// </summary>
		protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e) {
			if (e.Result.State == ActivityEventState.Failed) {
				base.Result.State = ActivityEventState.Failed;
				base.Result.Error = e.Result.Error;
				Update();
				return;
			}
			Weight readWeight = (Weight)e.Result.Data;
			base.Result.Data = weighComResult;
			if (readWeight.Valid) {
				if (base.Started == false) base.Started = true;
                if (weighComResult.Precision == -1) {
                    weighComResult.Precision = readWeight.Precision;
                    weighComResult.ReferenceWeight.Precision = readWeight.Precision;
                }
                base.Result.State = ActivityEventState.Completed;
				base.Result.Data = weighComResult;
                // The end time and cell temperature are refreshed on every valid reading, so they
                // always describe the latest one.
                weighComResult.EndDateTime = DateTime.Now;
                GetCellTemperature(false);
                switch (weighComResult.State) {
                    case WeighComRepeatabilityABAState.WaitingForWeightA: 
                    case WeighComRepeatabilityABAState.WaitingForWeightB: 
						{
							weighComResult.WeightValues.Add(readWeight);
							weighComResult.TimeStamps.Add(DateTime.Now);
							Recalculate(++weighComResult.CurrentSample);
						}
						// Finished after NumberOfWeighings * 2 + 1 readings: 5 weighings need 11
						// readings (A,B,...,A) and yield 5 differences, and 10 weighings need 21
						// readings and yield 10.
						if (weighComResult.CurrentSample == weighComResult.NumberOfWeighings * 2 + 1) {
							Done = true;
							Update(ActivityEventState.Finished);
						} else {
							Update(ActivityEventState.Incomplete);
						}
						break;
				}
			} else {
				base.Result.State = ActivityEventState.Failed;
				base.Result.Error = DevicePackageError.NoValidWeightFound;
				base.Result.Data = readWeight;
				Update();
			}
		}

		/// <summary>
		/// In Zeroing with a pending response, the timeout stands in for that response and moves on
		/// to WaitingForWeightA without setting the draft shield back; in every other state it
		/// requests a weight.
		/// </summary>
		void OnTimeout(object sender, PRIRONOR.DevicePackage.Kernel.TimeoutEventArgs e) {
			timeout.StopTimeOut();
			switch (weighComResult.State) {
				case WeighComRepeatabilityABAState.Zeroing:
					if (waitingForTareResponse) {
						weighComResult.State = WeighComRepeatabilityABAState.WaitingForWeightA;
						waitingForTareResponse = false;
						base.Result.UserData = null;
						Update(ActivityEventState.Incomplete);
					}
					break;
				default:
					GetWeight(false);
					break;
			}
		}

        /// <summary>
        /// Switches between waiting for A and waiting for B; any state other than
        /// WaitingForWeightA, Zeroing included, becomes WaitingForWeightA. Nothing changes while
        /// Result.UserData equals "Cancelled".
        /// </summary>
        public void SetStateToNextValue()
        {
            if (base.Result.UserData != null) {
                if (base.Result.UserData.Equals("Cancelled")) return;
            }
            switch (weighComResult.State)
            {
                case WeighComRepeatabilityABAState.WaitingForWeightA:
                    weighComResult.State = WeighComRepeatabilityABAState.WaitingForWeightB;
                    break;
                default:
                    weighComResult.State = WeighComRepeatabilityABAState.WaitingForWeightA;
                    break;
            }
        }

		/// <summary>
		/// Clearing UserData and reporting Incomplete is how the test signals that the next reading
		/// is expected.
		/// </summary>
		void ShowPromptAndGetWeight() {
			base.Result.UserData = null;
			Update(ActivityEventState.Incomplete);
		}

		/// <summary>
		/// Applies the same A/B toggle as SetStateToNextValue, but without the "Cancelled" check,
		/// and returns true.
		/// </summary>
		protected override bool OnGetWeightError() {
            switch (weighComResult.State) {
                case WeighComRepeatabilityABAState.WaitingForWeightA:
                    weighComResult.State = WeighComRepeatabilityABAState.WaitingForWeightB;
                    break;
                default:
                    weighComResult.State = WeighComRepeatabilityABAState.WaitingForWeightA;
                    break;
            }
			return true;
		}
        /// <summary>
        /// Runs on the delayed-device path of zeroing and sends Tare the same way as the immediate
        /// path in Execute, with a timeout of 60 only when a BalanceDisplay exists.
        /// </summary>
        public void ZeroCommandDelayTimeoutHandler(object sender, PRIRONOR.DevicePackage.Kernel.TimeoutEventArgs e)
        {
            zeroCommandDelayTimeout.StopTimeOut();
            if (LarsApplication.Instance.BalanceDisplay != null)
                command.ExecuteWithTimeout(60, CommandID.Tare, null);
            else
                command.Execute(CommandID.Tare, null);
        }
	}
}
