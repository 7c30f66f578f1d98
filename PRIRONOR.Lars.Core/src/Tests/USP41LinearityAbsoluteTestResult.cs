/*
 * Holds the data of the linearity test. Ten-slot arrays store test loads, CMV and readings, and
 * growing lists store the per-point differences and the values derived from them. Mean,
 * MeanOfDifference, LinearityDeviation and Passed are recomputed from those lists on every read. A
 * BindingList of measurements raises Update when a row's Reading property changes.
 */
using System;
using System.ComponentModel;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;

namespace PRIRONOR.Lars.Core.Tests
{
    public class USP41LinearityAbsoluteTestResult : TestResult
	{
		#region Declaration Section

		/// <summary>
		/// Ten slots, matching the loop bound in SetReferenceWeight and GetReferenceWeight.
		/// </summary>
		private Weight[] testload = new Weight[10];
		private Weight[] cmv = new Weight[10];
		private Weight[] reading = new Weight[10];
        /// <summary>
        /// Difference is the input list; Deviation and MeanCorrectedDifference are rebuilt from it
        /// by the test's Recalculate.
        /// </summary>
        private System.Collections.Generic.List<double> difference = new System.Collections.Generic.List<double>();
        private System.Collections.Generic.List<double> deviation = new System.Collections.Generic.List<double>();
        private System.Collections.Generic.List<double> meanCorrectedDifference = new System.Collections.Generic.List<double>();
        private System.Collections.Generic.List<double> tolerance = new System.Collections.Generic.List<double>();
        private System.Collections.Generic.List<bool> passed = new System.Collections.Generic.List<bool>();
        private BindingList<USP41MeasurementData> listOfMeasurements;

		#endregion Declaration Section

		public BindingList<USP41MeasurementData> ListOfMeasurements
		{
			get { return listOfMeasurements; }
			set
			{
				// Unhooking the old list before hooking the new one means only the current list
				// can trigger Update.
				if(listOfMeasurements != null)
					listOfMeasurements.ListChanged -= new ListChangedEventHandler(ListOfMeasurements_ListChanged);
				listOfMeasurements = value;
				if(listOfMeasurements != null)
				{
					// A list that already has entries triggers an Update immediately on
					// assignment.
					if(listOfMeasurements.Count > 0)
						Update();
					
					listOfMeasurements.ListChanged += new ListChangedEventHandler(ListOfMeasurements_ListChanged);
				}
			}
		}
		public Weight[] TestLoad
		{
			get { return testload; }
		}
		public Weight[] CMV
		{
			get { return cmv; }
		}
		public Weight[] Reading
		{
			get { return reading; }
		}
		public System.Collections.Generic.List<double> Difference
        {
			get { return difference; }
		}
        public System.Collections.Generic.List<double> Deviation
        { 
			get { return deviation; }
		}
        public System.Collections.Generic.List<double> MeanCorrectedDifference
        {
			get { return meanCorrectedDifference; }
		}
        public System.Collections.Generic.List<double> Tolerance
        {
			get { return tolerance; }
		}
        public System.Collections.Generic.List<bool> Pass
        {
			get { return passed; }
		}
        public double LinearityDeviation
        {
            get
            {
                // Takes the absolute value of Utilities.GetMaximum over a fresh copy of Deviation
                // on every read.
                return Math.Abs(Utilities.GetMaximum(Deviation.ToArray(), true));
            }
        }
		public double StdDeviation { get; set; }
		public override double Mean
		{
			// Averages Deviation rather than Difference.
			get { return RoundToNERPlusOne(Utilities.Average(Deviation.ToArray(), NER + 1)); }
		}
		public double MeanOfDifference
		{
			get { return RoundToNERPlusOne(Utilities.Average(Difference.ToArray(), NER + 1)); }
		}
		/// <summary>
		/// Counts the entries built by the last Recalculate.
		/// </summary>
		public int ActualNumberOfsamples
		{
			get 
			{ 
				if(deviation != null)
					return deviation.Count;
				else
					return 0;
			}
		}
		public USP41LinearityAbsoluteTestState State { get; set; }
		public int ParameterFlag { get; set; }

		/// <summary>
		/// Passes when the tolerance is at least the linearity deviation; for example, a tolerance
		/// of 0.5 against a deviation of 0.3 passes.
		/// </summary>
		public override bool Passed
		{
			get 
			{ 
				//linearity passed criteria = linearity tolerance  >= linearity deviation
				return (TestParameters.Tolerance >= LinearityDeviation);
			}
		}

		#region String representation functions

		public string GetPassedAsString(int index)
		{
            // The per-point check uses the raw difference, not the cumulative deviation.
            return (Math.Abs(difference[index]) <= TestParameters.Tolerance).ToString();
		}

		public string GetSpecificationAsString()
		{
			return Statistics.Format(TestParameters.Tolerance, TestParameters.Tolerance.GetNumberOfDecimalPlaces());
		}

		public string GetMeanAsString()
		{
			return Statistics.Format(Mean, NER + 1) + " " + Unit.ToString();
		}

		public string GetMeanOfDifferenceAsString()
		{
			return Statistics.Format(MeanOfDifference, NER + 1) + " " + Unit.ToString();
		}

		public string GetDeviationAsString(int index)
		{
			return Statistics.Format(difference[index], NER + 1);
		}

		public string GetLinearityDeviationAsString()
		{
            return Statistics.Format(LinearityDeviation, NER + 1) + " " + Unit.ToString(); //corrected LD
		}

		#endregion String representation functions
		public USP41LinearityAbsoluteTestResult()
		{
			// Tolerance and the other test parameters come from a LinearityTestParameters
			// instance.
			this.TestParameters = new LinearityTestParameters();
			listOfMeasurements = new BindingList<USP41MeasurementData>();
		}
		#region Event Handler

		/// <summary>
		/// Only an item change whose property is named "Reading" triggers Update; adds and removes
		/// do not.
		/// </summary>
		private void ListOfMeasurements_ListChanged(object sender, ListChangedEventArgs e)
		{
			if(ListChangedType.ItemChanged == e.ListChangedType &&
				e.PropertyDescriptor != null &&
				e.PropertyDescriptor.Name == "Reading")
			{
				Update();
			}
		}
		#endregion Event Handler

		private void Update()
		{
		}
	}
}
