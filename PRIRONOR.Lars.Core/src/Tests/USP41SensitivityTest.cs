/*
 * Runs a two-reading sensitivity check on a balance: an empty reading, then a loaded reading,
 * whose rounded difference is compared with a reference weight. On its first call, Execute loads
 * the tolerance, reference weight and resolution from the tolerance table. Later calls dispatch
 * Get, Start, Undo and Reset. Weight updates arrive in OnGetWeightUpdatedEvent, which fills in the
 * reference weight if needed and moves the shared result's State between waiting for the empty
 * reading and waiting for the loaded one. The result class derives Deviation, SensitivityOffset
 * and Passed from Difference and RefWeight, all rounded to NER.
 */
using System;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests
{
	public class USP41SensitivityTest : TestBase
	{
		/// <summary>
		/// Same object as TestResult, held under its concrete type so the test's own fields can be
		/// reached without casting each time.
		/// </summary>
		private USP41SensitivityTestResult testResult;

		public USP41SensitivityTest() : base(GetWeightMode.StableInDisplayUnit, false)
		{
			TestResult = new USP41SensitivityTestResult();
			testResult = TestResult as USP41SensitivityTestResult;
		}

		private void Recalculate()
		{
			// Each reading is rounded to NER before subtracting, and the difference is rounded
			// again; with NER 2, readings 100.004 and 0.006 become 100.00 and 0.01, giving 99.99.
			testResult.Difference = testResult.RoundToNER((testResult.RoundToNER(testResult.WithLoad.Value) - testResult.RoundToNER(testResult.Empty.Value)));
		}

		protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
		{
			// The reference weight is resolved only while it is not yet valid, so Undo and Reset,
			// which clear it, make the next reading resolve it again.
			if (!testResult.RefWeight.Valid)
			{
				if (testResult.WeightClassStar)
				{
					// For a starred weight class the value is taken from Result.UserData after
					// this update and read as grams; empty input cancels the test.
					Update(ActivityEventState.User);
					if ((string)Result.UserData == string.Empty)
					{
						Result.Error = DevicePackageError.InputCanceled;
						Result.CustomError = -1;
						Update(ActivityEventState.Error);
						return;
					}
					else
					{
						try
						{
							testResult.RefWeight = Weight.Parse((string)Result.UserData + " " + Unit.Gram.Text);
						}
						catch
						{
							Result.Error = DevicePackageError.TestReferenceWeightInvalid;
							Update(ActivityEventState.Error);
							return;
						}
					}
				}
				else
				{
					// Without a starred class, the reference weight from the tolerance table is
					// used.
					testResult.RefWeight.Copy(testResult.TestParameters.ReferenceWeight);
				}
			}
			Weight weight;

			// Data that is not a valid Weight skips the state machine but is still passed to the
			// base handler.
			if ((weight = e.Result.Data as Weight) != null)
			{
				if (weight.Valid)
				{
					if (!Started)
					{
						Started = true;
					}
					Result.Data = testResult;
					Result.State = ActivityEventState.Running;
					// The first valid reading is stored as Empty. The second is stored as
					// WithLoad, the difference is computed and Passed is reported, whatever the
					// result's Passed value is. The state then returns to waiting for an empty
					// reading, so a new cycle can begin.
					switch (testResult.State)
					{
						case USP41SensitivityTestState.WaitingForEmptyWeight:
							testResult.Empty = weight;
							Update();
							testResult.State = USP41SensitivityTestState.WaitingForLoadWeight;
							break;
						case USP41SensitivityTestState.WaitingForLoadWeight:
							testResult.WithLoad = weight;
							Recalculate();
							Result.State = ActivityEventState.Passed;
							Update();
							testResult.State = USP41SensitivityTestState.WaitingForEmptyWeight;
							break;
					}
				}
			}
			base.OnGetWeightUpdatedEvent(sender, e);
		}

		protected void Undo()
		{
			// Steps back one reading. While waiting for the load, it drops the empty reading and
			// the reference weight. After a finished cycle, it drops the loaded reading and the
			// difference and waits for the load again. Otherwise it does nothing.
			if (testResult.State == USP41SensitivityTestState.WaitingForLoadWeight)
			{
				testResult.Empty.Clear();
				testResult.RefWeight.Clear();
				testResult.State = USP41SensitivityTestState.WaitingForEmptyWeight;
			}
			else if (testResult.Empty.Valid)
			{
				testResult.WithLoad.Clear();
				testResult.Difference = 0;
				testResult.State = USP41SensitivityTestState.WaitingForLoadWeight;
			}
		}

		protected void Reset()
		{
			if (testResult != null)
			{
				testResult.State = USP41SensitivityTestState.WaitingForEmptyWeight;
				testResult.WithLoad.Clear();
				testResult.Empty.Clear();
				testResult.RefWeight.Clear();
				testResult.Difference = 0.0;
			}
		}
		
		/// <summary>
		/// args[0] selects the function. For Start, args[1] is the reference weight text in the
		/// result unit and args[2] is a confirmation flag. With exactly six args, args[3] is a
		/// reference weight in grams and args[5] is the tolerance.
		/// </summary>
		public override bool Execute(params object[] args)
		{
			bool result = true;

			if (!Result.Initialized)
			{
				if ((ToleranceTable.Instance.ModelParams != null) && (ToleranceTable.Instance.ModelParams.Sensitivity != null))
				{
					testResult.TestParameters.Tolerance = (double)ToleranceTable.Instance.ModelParams.Sensitivity.Tolerance;
					testResult.TestParameters.ReferenceWeight = new Weight((double)ToleranceTable.Instance.ModelParams.Sensitivity.ReferenceWeight, ToleranceTable.Instance.ModelParams.Unit, ToleranceTable.Instance.ModelParams.Resolution1);
					testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
					testResult.TestParameters.Unit = ToleranceTable.Instance.ModelParams.Unit;
					testResult.TestParameters.Resolution1 = ToleranceTable.Instance.ModelParams.Resolution1;
					// A weight class ending in "*" means the reference weight must be entered by
					// the user.
					testResult.WeightClassStar = ToleranceTable.Instance.ModelParams.Sensitivity.WeightClass.EndsWith("*");
					testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(ToleranceTable.Instance.ModelParams.Resolution1);
				}
				else
				{
					Result.Data = null;
					Result.State = ActivityEventState.Error;
					Result.Error = DevicePackageError.ToleranceTableMissingSensitivityCheck;
					Update();
					// Result.Initialized stays false, so the next call tries initialization again.
					return false;
				}

				TestResult.Unit = testResult.TestParameters.ReferenceWeight.Unit;
				TestResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
				Result.Data = testResult;

				base.Execute();
				Result.Initialized = true;
			}
			else
			{
				Result.State = ActivityEventState.Running;
				switch ((DevicePackageFunction)args[0])
				{
					case DevicePackageFunction.Get:
						result = GetWeight();
						break;
					case DevicePackageFunction.Start:
						if (args.Length < 6)
						{
							if (testResult.WeightClassStar)
							{
								if ((bool)args[2] == false)
								{
									Result.Error = DevicePackageError.InputCanceled;
									Result.CustomError = -1;
									Update(ActivityEventState.Error);
									return false;
								}
							}
						}

						try
						{
							testResult.RefWeight = Weight.Parse((string)args[1] + " " + TestResult.Unit);
							if (args.Length == 6)
							{
								string argumentText = (string)args[3];
								argumentText += " g";
								Weight referenceWeight = Weight.Parse(argumentText);
								argumentText = (string)args[5];
								testResult.TestParameters.Tolerance = double.Parse(argumentText, Utilities.NumberFormat);
								testResult.TestParameters.ReferenceWeight = referenceWeight;
								testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision;
								testResult.TestParameters.Unit = testResult.TestParameters.ReferenceWeight.Unit;
								// With no resolution set, it is derived from the precision:
								// precision 3 gives 10^-3 = 0.001, from which NER is then taken.
								if (testResult.TestParameters.Resolution1 == 0)
								{
									testResult.TestParameters.Resolution1 = (decimal)Math.Pow(10, -1 * testResult.TestParameters.ReferenceWeight.Precision);
								}
								testResult.NER = Utilities.GetNumberOfDecimalsFromPrecision(testResult.TestParameters.Resolution1);
							}
						}
						catch
						{
							Result.Error = DevicePackageError.TestReferenceWeightInvalid;
							Update(ActivityEventState.Error);
							return false;

						}
						Result.State = ActivityEventState.Initialized;
						Update();
						break;
					case DevicePackageFunction.Undo:
						Undo();
						Result.State = ActivityEventState.Undone;
						Update();
						break;
					case DevicePackageFunction.Reset:
						Reset();
						Result.State = ActivityEventState.Reset;
						Update();
						break;
				}
			}
			return result;
		}

		protected override void OnPrepareTestEnd()
		{
			Unit unit1 = TestResult.Unit;
			Unit unit2 = testResult.TestParameters.ReferenceWeight.Unit;
			// When the display unit differs from the reference weight's unit, the reference weight
			// and tolerance are converted. The tolerance is divided by the old unit's factor and
			// multiplied by the new one's; with factors 1 and 1000, 0.05 becomes 50 before
			// rounding to NER.
			if (unit1 != unit2)
			{
				testResult.TestParameters.ReferenceWeight.ChangeToUnit(TestResult.Unit);
				
				testResult.Precision = testResult.TestParameters.ReferenceWeight.Precision = TestResult.Precision;
				testResult.NER = testResult.Precision;
				testResult.TestParameters.Tolerance = testResult.TestParameters.Tolerance / Unit.UnitConversionFactor[unit2.Code];
				testResult.TestParameters.Tolerance = testResult.TestParameters.Tolerance * Unit.UnitConversionFactor[unit1.Code];
				testResult.TestParameters.Tolerance = Utilities.Round(testResult.TestParameters.Tolerance, testResult.NER);
			}
			// Clears all readings so the test restarts in the new unit.
			Reset();
			Update(ActivityEventState.Initialized);
		}
	}


	public class USP41SensitivityTestResult : TestResult
	{
		public Weight RefWeight { get; set; }
		public Weight ConventionalRefWeight { get; set; }
		public Weight Empty { get; set; }
		public Weight WithLoad { get; set; }
		public Double Difference { get; set; }
		/// <summary>
		/// With Difference 99.97 and RefWeight 100, Deviation is -0.03 and SensitivityOffset is
		/// 0.03, which passes against a tolerance of 0.05.
		/// </summary>
		public Double Deviation { get { return RoundToNER(Difference - RefWeight.Value); } }
		public USP41SensitivityTestState State { get; set; }
		public Double SensitivityOffset { get { return RoundToNER((Math.Abs(Deviation))); } }
		/// <summary>
		/// Both sides are rounded to NER first, so an offset equal to the tolerance after rounding
		/// still passes.
		/// </summary>
		public override bool Passed => RoundToNER(TestParameters.Tolerance) >= RoundToNER(SensitivityOffset);

		public bool WeightClassStar { get; set; }

		public USP41SensitivityTestResult()
		{
			TestParameters = new TestParameters();
			RefWeight = new Weight();
			WithLoad = new Weight();
			Empty = new Weight();
		}

		public string GetSpecificationAsString()
		{
			// The specification uses the tolerance's own decimal places rather than NER, unlike
			// the other formatters below.
			int nrOfDecimals = Utilities.GetNumberOfDecimalPlaces(TestParameters.Tolerance);
			return Statistics.Format(TestParameters.Tolerance, nrOfDecimals);
		}

		public string GetSensitivityOffsetAsString()
		{
			return Statistics.Format(SensitivityOffset, base.NER);
		}

		public string GetDeviationAsString()
		{
			return Statistics.Format(Deviation, base.NER);
		}

		public string GetDifferenceAsString()
		{
			return Statistics.Format(Difference, base.NER);
		}
	}
}
