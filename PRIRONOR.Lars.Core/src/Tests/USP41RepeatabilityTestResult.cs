/*
 * Holds the data of the repeatability test: MaxSamples pre-created empty and load weights and a
 * list of load-minus-empty differences. Mean, minimum, maximum and standard deviation are
 * recomputed from Difference on every read. Passed compares the rounded tolerance with the rounded
 * absolute standard deviation. The string helpers format differences, minimum and maximum with NER
 * - 1 decimals, and mean and standard deviation with NER.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests
{
    public class USP41RepeatabilityTestResult : TestResult
	{
        Weight[] emptyWeight;
        Weight[] loadWeight;
        System.Collections.Generic.List<double> difference;
		
        public Weight[] EmptyWeight
		{
			get { return emptyWeight; }
		}
        public Weight[] LoadWeight
		{
			get { return loadWeight; }
		}
        public System.Collections.Generic.List<double> Difference
        {
			get { return difference; }
		}
		#region Mean, Standard Deviation, Max and Min
		public override double Mean
		{
			get 
            { 
                // Statistics.Average is given the list count along with a fresh copy of the
                // values.
                return RoundToNER(Statistics.Average(Difference.ToArray(), Difference.Count));
			}
		}
		public override double Minimum
		{
			get 
            {
				return Utilities.GetMinimum(Difference.ToArray(), false);
            }
		}
		public override double Maximum
		{
			get 
            {
				return Utilities.GetMaximum(Difference.ToArray(), false);
            }
		}
		public double StdDeviation
		{
			get 
			{
                // With fewer than two differences the value is 0, so Passed then needs only a
                // rounded tolerance of at least zero.
                if (Difference.Count > 1)
                {
                    return RoundToNER(Statistics.Stdev(Difference.ToArray(), Difference.Count));
                }
                else
                    return 0.0;
			}
		}
		#endregion Mean, Standard Deviation, Max and Min

        public Weight TestWeight { get; set; }

		public override bool Passed
		{
			get 
			{
                // StdDeviation is wrapped in a Weight with the first empty weight's unit, and its
                // absolute Value is compared.
                Weight unsignedSTDev = new Weight(StdDeviation, emptyWeight[0].Unit);
                return (RoundToNER(TestParameters.Tolerance) >= RoundToNER(Math.Abs(unsignedSTDev.Value)));
			}
		}

        public USP41RepeatabilityTestState State { get; set; }

		#region String representation functions

		public string GetSpecificationAsString()
		{
			return Statistics.Format(TestParameters.Tolerance, TestParameters.Tolerance.GetNumberOfDecimalPlaces()) + " " + Unit.ToString();
		}
		public string GetMeanAsString()
		{
			return GetMeanAsString(true);
		}
		public string GetMeanAsString(bool withUnit)
		{
			string s = Statistics.Format(Mean, NER);
			if (withUnit) s += " " + Unit.ToString();
			return s;
		}
		public string GetMinimumAsString()
		{
			return GetMinimumAsString(true);
		}
		public string GetMinimumAsString(bool withUnit)
		{
			// NER - 1 matches the rounding used when the differences were stored.
			string s = Statistics.Format(Minimum, NER - 1);
            if (withUnit) s += " " + Unit.ToString();
			return s;
		}
		public string GetMaximumAsString()
		{
			return GetMaximumAsString(true);
		}
		public string GetMaximumAsString(bool withUnit)
		{
			string s = Statistics.Format(Maximum, NER - 1);
			if (withUnit) s += " " + Unit.ToString();
			return s;
		}
		public string GetStdDeviationAsString()
		{
			return GetStdDeviationAsString(true);
		}
		public string GetStdDeviationAsString(bool withUnit)
		{
			string s = Statistics.Format(StdDeviation, NER);
			if (withUnit) s += " " + Unit.ToString();
			return s;
		}
        public string GetDifferenceAsString(int index)
        {
            return Statistics.Format(Difference[index], NER - 1);
        }

		#endregion String representation functions

		#region Derived Value Functions

		public int SampleIndex
		{
			get
			{
				// Counts leading valid empty weights and stops at the first invalid one: valid,
				// valid, invalid gives 2, and ten valid gives 10.
				int i = 0;
				for(;i < EmptyWeight.Length;i++)
				{
					if(!EmptyWeight[i].Valid)
						break;
				}
				return i;
			}
		}

		#endregion Derived Value Functions

		#region Constructor and Destructor
		/// <summary>
		/// Constructor
		/// </summary>
        public USP41RepeatabilityTestResult()
		{
			this.TestParameters = new RepeatabilityTestParameters();

			int index = 0;
			// Every slot is filled with a Weight up front, so the test can set Value and Valid
			// without null checks.
			emptyWeight = new Weight[USP41RepeatabilityTest.MaxSamples];
			for(index = 0;index < USP41RepeatabilityTest.MaxSamples;index++)
			{
				emptyWeight[index] = new Weight();
			}
			loadWeight = new Weight[USP41RepeatabilityTest.MaxSamples];
			for(index = 0;index < USP41RepeatabilityTest.MaxSamples;index++)
			{
				loadWeight[index] = new Weight();
			}
            difference = new System.Collections.Generic.List<double>();
		}
		#endregion Constructor and Destructor
	}
}
