/*
 * Runs a linearity test on a balance: the first Execute call sets up a command object and a fresh
 * measurement list, and later calls dispatch on a DevicePackageFunction passed as args[0].
 * PrepareTest sends a zero command whose reply is handled once by Command_Updated. Each valid
 * stable weight replaces the single entry in the shared result's WeightValues and reports
 * DataProvided. Undo walks back the per-sample state held in the result (CMV, Reading,
 * Difference), and Recalculate then rebuilds the mean-corrected differences and cumulative
 * deviations. Reference weights are copied into and out of the result's ten-slot TestLoad array.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests
{
	public class USP41LinearityAbsoluteTest : TestBase
	{
		#region Declaration Section

		/// <summary>
		/// Typed view of the same object the base class holds as TestResult, so changes through
		/// either reference are seen by both.
		/// </summary>
		private USP41LinearityAbsoluteTestResult testResult;
		private ExecuteCommand myCommand;

		#endregion Declaration Section

		#region Constructor and Destructor

		/// <summary>
        /// Constructor
        /// </summary>
        public USP41LinearityAbsoluteTest()
            : base(GetWeightMode.StableInDisplayUnit, false)
		{
			this.TestResult = new USP41LinearityAbsoluteTestResult();
			
            // An 'as' cast returns the same instance, so testResult and TestResult share state
            // from here on.
            testResult = this.TestResult as USP41LinearityAbsoluteTestResult;
		}
		#endregion Constructor and Destructor

		#region Virtual Function
		/// <summary>
		/// This function is called to start a test
		/// </summary>
		/// <returns></returns>
		public override bool Execute(params object[] args)
		{ 
			// The first call only performs setup, and later calls act on the function code in
			// args[0].
			if(!Result.Initialized)
			{
				myCommand = new ExecuteCommand();
				// Command_Updated removes itself on its first update, so it reacts to only one
				// command reply per subscription.
				myCommand.Updated += new ActivityUpdatedEventHandler(Command_Updated);

				Result.Data = testResult;

				base.Execute();
				Result.Initialized = true;
                // Assigning a new list goes through the property setter, which moves the
                // ListChanged subscription onto it; the list is empty, so no Update fires.
                testResult.ListOfMeasurements = new BindingList<USP41MinWeigh.USP41MeasurementData>();
			}

			else
			{
				// A call with no arguments after setup does nothing and returns true.
				if(args.Length > 0)
				{
					Result.Data = testResult;
					DevicePackageFunction function = (DevicePackageFunction)args[0];

					switch(function)
					{
						case DevicePackageFunction.PrepareTest:
							// The reply to this zero command arrives asynchronously in
							// Command_Updated.
							myCommand.Execute(CommandID.ActivateZeroETalon, null);
							return true;

						case DevicePackageFunction.Undo:
							Undo();
							Result.State = ActivityEventState.OperationCompleted;
							Update();
							return true;

						case DevicePackageFunction.GetWeight:
							return GetWeight();

						case DevicePackageFunction.Done:
							Result.State = ActivityEventState.OperationDone;
							Update();
							return true;

						case DevicePackageFunction.Cancel:
							// Clearing Initialized makes the next Execute run the full setup
							// again, including a new ExecuteCommand.
							Result.Initialized = false;
							Reset();
							Result.State = ActivityEventState.Cancelled;
							Update();
							return true;

						case DevicePackageFunction.Start:
							Result.State = ActivityEventState.WaitingForInput;
							Update();
							return true;
					}
				}
			}
			return true;
		}

		#endregion Virtual Function

		#region Local Function

		/// <summary>
		/// Rebuilds both derived lists from Difference: each entry minus MeanOfDifference, then a
		/// running sum of those. For example, differences 0.2, 0.4, 0.6 (mean 0.4) give corrected
		/// values -0.2, 0, 0.2 and deviations -0.2, -0.2, 0, each rounded by RoundToNERPlusOne.
		/// </summary>
		protected void Recalculate()
		{
			double prevDeviation = 0.0;

			testResult.MeanCorrectedDifference.Clear();
			testResult.Deviation.Clear();
			for(int index = 0; index < testResult.Difference.Count; index++)
			{
				testResult.MeanCorrectedDifference.Add(testResult.RoundToNERPlusOne(testResult.Difference[index] - testResult.MeanOfDifference));
				// Deviation[index - 1] was added in the previous pass, so the sum stays
				// cumulative; the first entry starts from zero.
				if(index > 0) prevDeviation = testResult.Deviation[index - 1];
				else prevDeviation = 0.0;
				testResult.Deviation.Add(testResult.RoundToNERPlusOne(prevDeviation + testResult.MeanCorrectedDifference[index]));
			}
		}

		#endregion Local Function

		/// <summary>
		/// An error from the weighing is copied into Result and returned without calling the base
		/// handler.
		/// </summary>
		protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
		{
			if(e.Result.State == ActivityEventState.Error)
			{
				Result.State = ActivityEventState.Error;
				Result.Error = e.Result.Error;
				Update();
				return;
			}

			Weight weight = e.Result.Data as Weight;
			if(weight != null && weight.Valid)
			{
				if(!Started) Started = true;

				Result.Data = testResult;

				// Only the latest weight is kept, so WeightValues holds at most one entry after
				// this.
				testResult.WeightValues.Clear();
				testResult.WeightValues.Add(weight);
				Result.State = ActivityEventState.DataProvided;
				Update();
			}
			// Reached for valid and invalid weights alike, but not for errors.
			base.OnGetWeightUpdatedEvent(sender, e);
		}

		/// <summary>
		/// While waiting for a load weight, only the current sample's CMV is cleared. Otherwise the
		/// test steps back one sample (or stays on the last one when Done), clears that Reading,
		/// drops the newest Difference and recomputes.
		/// </summary>
		private void Undo()
		{
			if(testResult.State == USP41LinearityAbsoluteTestState.WaitingForLoadWeight)
			{
				testResult.CMV[testResult.CurrentSampleIndex].Value = 0;
				testResult.CMV[testResult.CurrentSampleIndex].Valid = false;
				testResult.State = USP41LinearityAbsoluteTestState.WaitingForEmptyWeight;
			}
			else if (testResult.CurrentSampleIndex > 0)
			{
				if(testResult.State != USP41LinearityAbsoluteTestState.Done)
					testResult.CurrentSampleIndex--;

				testResult.Reading[testResult.CurrentSampleIndex].Value = 0;
				testResult.Reading[testResult.CurrentSampleIndex].Valid = false;

				if (testResult.Difference.Count > 0)
					testResult.Difference.RemoveAt(testResult.Difference.Count - 1);

				testResult.State = USP41LinearityAbsoluteTestState.WaitingForLoadWeight;
				Recalculate();
			}
		}

		private void Reset()
		{
			testResult.State = USP41LinearityAbsoluteTestState.WaitingForEmptyWeight;

            testResult.ListOfMeasurements.Clear();
			testResult.CurrentSampleIndex = 0;
		}

        /// <summary>
        /// Copies at most ten weights; slots beyond the input length are cleared and extra input
        /// entries are ignored.
        /// </summary>
        public void SetReferenceWeight(Weight[] referenceWeight)
        {
            for(int n = 0; n < 10; n++)
            {
                if (n < referenceWeight.Length)
                    testResult.TestLoad[n].Copy(referenceWeight[n]);
                else
                    testResult.TestLoad[n].Clear();
            }
        }

        /// <summary>
        /// The caller's array needs at least ten non-null elements, and each copy is converted to
        /// grams.
        /// </summary>
        public void GetReferenceWeight(Weight[] referenceWeight)
        {
            for (int n = 0; n < 10; n++)
            {
                referenceWeight[n].Copy(testResult.TestLoad[n]);
                referenceWeight[n].ChangeToUnit(Unit.Gram);
            }
        }

		protected override void OnPrepareTestEnd()
		{
        }

		private void Command_Updated(object sender, UpdatedEventArgs e)
		{
			myCommand.Updated -= new ActivityUpdatedEventHandler(Command_Updated);

			CommandResult result = e.Result.Data as CommandResult;
			// Only a reply whose trimmed raw text starts with "Z" triggers an update with state
			// None.
			if(result != null && result.RawData != null && result.RawData.Trim().StartsWith("Z"))
			{
				Update(ActivityEventState.None);
			}
		}
	}
}
