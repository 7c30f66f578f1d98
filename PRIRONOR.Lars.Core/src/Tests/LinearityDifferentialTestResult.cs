/*
 * Stores the data and derived figures of a differential linearity test: preload and test weights
 * per position, and growing lists of differences and deviations. The constructor sizes the three
 * weight arrays and the timestamp list to ten entries, while the result lists start empty.
 * Pass/fail, means and formatted strings are computed on demand from those lists and the tolerance
 * in TestParameters.
 */
using System;
using System.Collections.Generic;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests {
	public class LinearityDifferentialTestResult : TestResult {
		private Weight[]	preloadWeight = null;
		private Weight[]	preload = null;
		private Weight[]	testWeight = null;
		
		private List<double>	difference = null;
		private List<double>	deviation = null;
		private List<double>	meanCorrectedDifference = null;

		public Weight[] PreloadWeight
		{
			get { return preloadWeight; }
		}
		public Weight[] Preload
		{
			get { return preload; }
		}
		
		public Weight[] TestWeights
		{
			get { return testWeight; }
		}

		public List<double> Difference
		{
			get { return difference; }
		}

		public List<double> Deviation
		{
			get { return deviation; }
		}

		public List<double>	MeanCorrectedDifference
		{
			get { return meanCorrectedDifference; }
		}

		public double LinearityDeviation
		{
			// Makes the value picked by Utilities.GetMaximum non-negative, so a picked -0.3 is
			// reported and judged as 0.3.
			get { return Math.Abs(Utilities.GetMaximum(Deviation.ToArray(), true)); }
		}

		public override bool Passed
		{
			// Both sides are rounded to NER before comparing, and equality passes: a tolerance of
			// 0.5 against a deviation that rounds to 0.5 is a pass.
			get { return (RoundToNER(TestParameters.Tolerance) >= RoundToNER(LinearityDeviation)); }
		}

		public int ParameterFlag
		{
			get;
			set;
		}

		public override double Mean
		{
			get { return RoundToNER(Statistics.Average(Deviation.ToArray(), Deviation.Count)); }
		}

		public double MeanOfDifference
		{
			// Uses one decimal more than Mean, matching the NER + 1 places used when it is
			// formatted.
			get { return RoundToNERPlusOne(Utilities.Average(Difference.ToArray(), NER + 1)); }
		}

		public int ActualNumberOfSamples
		{
			get {
				// Counts only recorded deviations; the weight arrays keep their ten entries
				// however many samples were taken.
				if (deviation != null) {
					return deviation.Count;
				} else {
					return 0;
				}
			}
		}

		public LinearityDifferentialTestState State
		{
			get;
			set;
		}

		public int MaxSamples
		{
			get;
			set;
		}

		public string GetSpecificationAsString()
		{
			// Shows the tolerance with its own number of decimals rather than with NER.
			return Statistics.Format(TestParameters.Tolerance, Utilities.GetNumberOfDecimalPlaces(TestParameters.Tolerance));
		}

		public string GetSpecificationAsString(bool withUnit)
		{
			string result = GetSpecificationAsString();
			if (withUnit) result += " " + Unit.Text;
			return result;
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
			return Statistics.Format(deviation[index], NER + 1);
		}

		public string GetLinearityDeviationAsString()
		{
			return Statistics.Format(LinearityDeviation, NER + 1) + " " + Unit.ToString();
		}

		public LinearityDifferentialTestResult()
		{
			TestParameters = new LinearityTestParameters();
			
			preloadWeight = new Weight[10];
			for (int i = 0; i < 10; i++) {
				preloadWeight[i] = new Weight();
			}
			preload = new Weight[10];
			for (int i = 0; i < 10; i++) {
				preload[i] = new Weight();
			}
			testWeight = new Weight[10];
			for (int i = 0; i < 10; i++) {
				testWeight[i] = new Weight();
			}
			
			difference = new List<double>();
			deviation = new List<double>();
			meanCorrectedDifference = new List<double>();

			TimeStamps = new List<DateTime>(10);
			// Ten default DateTime entries let TimeStamps be indexed by position before any sample
			// sets them.
			for (int i = 0; i < 10; i++) {
				TimeStamps.Add(new DateTime());
			}
		}
	}
}
