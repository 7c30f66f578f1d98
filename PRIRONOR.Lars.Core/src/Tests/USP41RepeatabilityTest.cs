/*
 * Runs a repeatability test as alternating empty and loaded weighings for up to MaxSamples
 * samples. The first Execute loads reference weight, tolerance, resolution and point count from
 * ToleranceTable, or reports ParameterOutOfRange. Later calls dispatch on args[0]: Start parses
 * new parameters from string arguments and requests a weight, GetWeight requests another while
 * measuring, and Undo and Cancel step back or reset. Each valid weight fills the current sample's
 * empty or load slot, and each load reading adds a rounded difference. CurrentSampleIndex holds
 * the number of points, while CurrentSample is the position being measured.
 */
using System;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests
{
	public class USP41RepeatabilityTest : TestBase
	{
		#region Declaration Section

		private USP41RepeatabilityTestResult testResult;
		/// <summary>
		/// Sets the size of the result arrays and the upper limit for the point count.
		/// </summary>
		public const int MaxSamples = 10;

		#endregion Declaration Section

		#region Constructor and Destructor
		/// <summary>
		/// Constructor
		/// </summary>
        public USP41RepeatabilityTest()
			: base(GetWeightMode.StableInDisplayUnit, false)
		{
            TestResult = new USP41RepeatabilityTestResult();			
			testResult = TestResult as USP41RepeatabilityTestResult;
		}
		#endregion Constructor and Destructor

		#region Local Function
		private void Recalculate(int sample)
		{
		}

		#endregion Local Function

		#region Virtual Function
		/// <summary>
		/// This function is called to undo an existing test
		/// </summary>
		/// <returns></returns>
		protected void Undo()
		{
			// While waiting for the load weight, only the current empty weight is discarded.
			// Otherwise the test steps back one sample (or stays on it when Done) and discards
			// that sample's load and newest difference.
			if(testResult.State == USP41RepeatabilityTestState.WaitingForLoadWeight)
			{
				testResult.EmptyWeight[testResult.CurrentSample].Value = 0;
				testResult.EmptyWeight[testResult.CurrentSample].Valid = false;
				testResult.State = USP41RepeatabilityTestState.WaitingForEmptyWeight;
			}
			else if (testResult.CurrentSample > 0)
			{
                if (testResult.State != USP41RepeatabilityTestState.Done)
				    testResult.CurrentSample--;

				testResult.LoadWeight[testResult.CurrentSample].Value = 0;
				testResult.LoadWeight[testResult.CurrentSample].Valid = false;

				if(testResult.Difference.Count > 0)
					testResult.Difference.RemoveAt(testResult.Difference.Count - 1);
				
				testResult.State = USP41RepeatabilityTestState.WaitingForLoadWeight;
				Recalculate(testResult.CurrentSample - 1);
			}
		}
		/// <summary>
		/// 
		/// </summary>
		protected void Reset()
		{
			testResult.State = USP41RepeatabilityTestState.WaitingForEmptyWeight;

			// Clears all ten slots, not just the configured points.
			for(int index = 0; index < MaxSamples; index++)
			{
                testResult.EmptyWeight[index].Value = 0;
                testResult.LoadWeight[index].Value = 0;
                testResult.EmptyWeight[index].Valid = false;
                testResult.LoadWeight[index].Valid = false;
				testResult.Difference.Clear();
			}
			
			testResult.CurrentSample = 0;
		}
		/// <summary>
		/// This function is called to execute a test
		/// </summary>
		/// <returns></returns>
		public override bool Execute(params object[] args)
		{
			if(!Result.Initialized)
			{
                // Missing model or repeatability data is an error that leaves Result.Data null and
                // Initialized false, so the next call retries setup.
                if (ToleranceTable.Instance.ModelParams != null && ToleranceTable.Instance.ModelParams.Repeatability != null)
                {

                    testResult.TestParameters.ReferenceWeight = new Weight((double)ToleranceTable.Instance.ModelParams.Repeatability.ReferenceWeight, ToleranceTable.Instance.ModelParams.Unit, ToleranceTable.Instance.ModelParams.Resolution1);
                    testResult.TestParameters.Tolerance = (double)ToleranceTable.Instance.ModelParams.Repeatability.Tolerance;
                    testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
                    testResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit;
                    testResult.TestParameters.Resolution1 = ToleranceTable.Instance.ModelParams.Resolution1;
                    // Holds the point count, which the load handling compares against
                    // CurrentSample to detect the last sample.
                    testResult.CurrentSampleIndex = ToleranceTable.Instance.ModelParams.Repeatability.Points;
                    // NER is one more than Utilities.GetNumberOfDecimalsFromPrecision returns for
                    // Resolution1.
                    testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1) + 1;
                }
                else
                {
                    Result.Data = null;
                    Result.State = ActivityEventState.Error;
                    Result.Error = DevicePackageError.ParameterOutOfRange;
                    Update();
                    return false;
                }

				testResult.Unit = testResult.TestParameters.ReferenceWeight.Unit;
				testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
				Result.Data = testResult;
				base.Execute();
                

				Result.Initialized = true;
			}
			else
			{
				Result.Data = testResult;
				// After setup at least one argument is required, or indexing args throws.
				DevicePackageFunction function = (DevicePackageFunction)args[0];

				switch(function)
				{
					case DevicePackageFunction.Start:
						try
						{
							// args[1] is a number that gets " g" appended, so "200" is parsed as
							// "200 g"; args[2] is the tolerance and args[3] the point count. Any
							// missing argument, bad cast or parse failure lands in the catch and
							// returns false.
							string aString = (string)args[1];
							aString += " g";
							Weight referenceWeight = Weight.Parse(aString);
							aString = (string)args[2];
							testResult.TestParameters.Tolerance = double.Parse(aString,Utilities.NumberFormat);
							testResult.TestParameters.ReferenceWeight = referenceWeight;
							testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
							testResult.TestParameters.Unit = testResult.TestParameters.ReferenceWeight.Unit;
							// Derived only when unset: a precision of 4 gives 10^-4 = 0.0001.
							if(testResult.TestParameters.Resolution1 == 0)
								testResult.TestParameters.Resolution1 = (decimal)Math.Pow(10, (-1 * testResult.TestParameters.ReferenceWeight.Precision));
							aString = (string)args[3];
							int points = int.Parse(aString , Utilities.NumberFormat);
							// Values outside 1 to 10 return false, but tolerance and reference
							// weight were already replaced above.
							if(points < 1 || points > MaxSamples)
								return false;
							testResult.CurrentSampleIndex = points;
							testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(testResult.TestParameters.Resolution1) + 1;
						}
						catch
						{
							return false;
						}
						return GetWeight();

					case DevicePackageFunction.GetWeight:
						// Requests are ignored once the state is Done.
						switch(testResult.State)
						{
							case USP41RepeatabilityTestState.WaitingForEmptyWeight:
							case USP41RepeatabilityTestState.WaitingForLoadWeight:
								return GetWeight();
						}
						break;

					case DevicePackageFunction.Undo:
						Undo();
						Result.State = ActivityEventState.OperationCompleted;;
						Update();
						break;

					case DevicePackageFunction.Cancel:
						Reset();
						Result.State = ActivityEventState.Cancelled;
						Update();
						break;
				}
			}
			return true;
		}

		#endregion Virtual Function

		protected override void OnPrepareTestEnd()
		{
			// oldUnit is the result's unit and newUnit the reference weight's; the reference
			// weight is converted to the result's unit when they differ.
			Unit oldUnit = testResult.Unit;
			Unit newUnit = testResult.TestParameters.ReferenceWeight.Unit;
			
			if(oldUnit != newUnit)
			{
                testResult.TestParameters.ReferenceWeight.ChangeToUnit(testResult.Unit);
				// The chained assignment gives the reference weight the result's precision; NER
				// then becomes that precision plus one.
				testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision = testResult.Precision;
				testResult.NER = (testResult.Precision + 1);

				// Tolerance is divided by the factor of the reference weight's unit, multiplied by
				// the factor of the result's unit, then rounded to NER.
				testResult.TestParameters.Tolerance /= Unit.UnitConversionFactor[newUnit.Code];
				testResult.TestParameters.Tolerance *= Unit.UnitConversionFactor[oldUnit.Code];
				testResult.TestParameters.Tolerance = Utilities.Round(testResult.TestParameters.Tolerance, testResult.NER);
			}
			// Clears all samples before reporting state None, so measuring starts from sample 0.
			Reset();
            Update(ActivityEventState.None);
		}

		protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
		{
			Weight weight = e.Result.Data as Weight;

			// Null or invalid weights go only to the base handler; valid ones are handled here and
			// never reach it.
			if(weight == null || !weight.Valid)
			{
				base.OnGetWeightUpdatedEvent(sender, e);
				return;
			}
			
			if(!Started) Started = true;
			Result.Data = testResult;
                
            if (weight.Valid)
			{
				Result.State = ActivityEventState.DataProvided;
				Result.Data = testResult;
				
				switch(testResult.State)
				{
					case USP41RepeatabilityTestState.WaitingForEmptyWeight:
						testResult.EmptyWeight[testResult.CurrentSample] = weight;
						// Update runs while State is still WaitingForEmptyWeight; only then does
						// the test wait for the load and tell the balance display "Load".
						Update();
						testResult.State = USP41RepeatabilityTestState.WaitingForLoadWeight;
						BalanceDisplay(new CommandArgs("Load"));
						break;

					case USP41RepeatabilityTestState.WaitingForLoadWeight:
						testResult.LoadWeight[testResult.CurrentSample] = weight;
						if(testResult.LoadWeight[testResult.CurrentSample].Valid &&
							testResult.EmptyWeight[testResult.CurrentSample].Valid)
						{
							// Both readings are rounded by RoundToNERMinusOne before subtracting,
							// and the difference is rounded again.
							double emptyValue = testResult.RoundToNERMinusOne(testResult.EmptyWeight[testResult.CurrentSample].Value);
							double loadValue = testResult.RoundToNERMinusOne(testResult.LoadWeight[testResult.CurrentSample].Value);
							testResult.Difference.Add(testResult.RoundToNERMinusOne(loadValue - emptyValue));
						}
						ActivityEventState resultState = ActivityEventState.None;
						// With three points the test is done after the load weighing of sample 2.
						if(testResult.CurrentSample == testResult.CurrentSampleIndex - 1) 
						{
							testResult.State = USP41RepeatabilityTestState.Done;
							resultState = ActivityEventState.OperationDone;
						}
						else resultState = ActivityEventState.DataProvided;
						Update(resultState);
						// CurrentSample advances only after Update, so listeners see the index of
						// the sample just finished.
						if(resultState == ActivityEventState.DataProvided)
						{
							testResult.CurrentSample++;
							testResult.State = USP41RepeatabilityTestState.WaitingForEmptyWeight;
							BalanceDisplay(new CommandArgs("Unload"));
						}
						break;
				}
			}
		}
}
}
