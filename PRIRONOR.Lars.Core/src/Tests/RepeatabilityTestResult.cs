/*
 * Holds the result of a repeatability test with ten fixed slots of empty and load weighings and a
 * list of differences. Mean, minimum, maximum, standard deviation and the pass verdict are all
 * derived from the Difference list. The constructor fills every slot and ten timestamps up front,
 * so slots are reused by index rather than appended, and SampleIndex finds the next one to fill by
 * the Valid flag of EmptyWeight. Difference must be filled before Mean, StdDeviation or Passed are
 * read. The string getters format these values with NER or NER - 1 decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Provides all status information about a Repeatability activity
    /// </summary>
    public class RepeatabilityTestResult : TestResult
    {
        /// <summary>
        /// Initializes a new instance of the RepeatabilityTestResult class.
        /// </summary>
        public RepeatabilityTestResult()
        {
            // Uses the repeatability-specific parameter type; Passed and the specification strings
            // read Tolerance from it.
            TestParameters = new RepeatabilityTestParameters();

            int index = 0;
            // The arrays have ten slots and nothing here grows them, so more than ten pairs cannot
            // be stored.
            emptyWeight = new Weight[10];
            for (index = 0; index < 10; ++index)
            {
                emptyWeight[index] = new Weight();
            }
            loadWeight = new Weight[10];
            for (index = 0; index < 10; ++index)
            {
                loadWeight[index] = new Weight();
            }
            difference = new List<double>();

            // Pre-filled with ten default DateTime values, so TimeStamps[i] can be assigned for
            // any slot without adding.
            TimeStamps = new List<DateTime>(10);
            for (index = 0; index < 10; ++index)
            {
                TimeStamps.Add(new DateTime());
            }
        }

        /// <summary>
        /// Provides an array of Weight references for measured empty weight.
        /// </summary>
        private Weight[] emptyWeight;

        /// <summary>
        /// Provides an array of Weight references for measured load weight.
        /// </summary>
        private Weight[] loadWeight;

        /// <summary>
        /// Provides a list of double for measured differences.
        /// </summary>
        private List<double> difference;

        /// <summary>
        /// Gets an array of Weight references for measured empty weight.
        /// </summary>
        public Weight[] EmptyWeight
        {
            get
            {
                return emptyWeight;
            }
        }

        /// <summary>
        /// Gets an array of Weight references for measured load weight.
        /// </summary>
        public Weight[] LoadWeight
        {
            get
            {
                return loadWeight;
            }
        }

        /// <summary>
        /// Gets a list of double for measured differences.
        /// </summary>
        public List<double> Difference
        {
            get
            {
                return difference;
            }
        }

        /// <summary>
        /// Gets or sets the test weight.
        /// </summary>
        public Weight TestWeight { get; set; }

        /// <summary>
        /// Rounded to NER, while Minimum and Maximum are returned unrounded.
        /// </summary>
        public override double Mean 
        {
            get
            {
                return RoundToNER(Statistics.Average(Difference.ToArray(), Difference.Count));
            }
        }
        public override double Minimum 
        {
            get
            {
                return PRIRONOR.DevicePackage.Kernel.Utilities.GetMinimum(Difference.ToArray(), false);
            }
        }
        
        public override double Maximum 
        { 
            get
            {
                return PRIRONOR.DevicePackage.Kernel.Utilities.GetMaximum(Difference.ToArray(), false);
            }
        }

        /// <summary>
        /// Returns 0 when there are fewer than two differences rather than calling Stdev on one
        /// value or none.
        /// </summary>
        public double StdDeviation
        {
            get
            {
                if (Difference.Count > 1)
                {
                    return RoundToNER(Statistics.Stdev(Difference.ToArray(), Difference.Count));
                }

                return 0;
            }
        }

        /// <summary>
        /// Passes when the rounded tolerance is at least the rounded absolute deviation, so a
        /// deviation that equals the tolerance after rounding still passes. The Weight built here
        /// only carries the value; its unit, taken from emptyWeight[0], plays no part in the
        /// comparison.
        /// </summary>
        public override bool Passed
        {
            get          
            {
                Weight weight = new Weight(StdDeviation, emptyWeight[0].Unit);
                return RoundToNER(TestParameters.Tolerance) >= RoundToNER(Math.Abs(weight.Value));
            }
        }

        /// <summary>
        /// Gets or sets a RepeatabilityState.
        /// </summary>
        public RepeatabilityTestState State { get; set; }

        /// <summary>
        /// Uses one more decimal place than GetNumberOfDecimalPlaces reports for the tolerance; if
        /// it reports 2, the tolerance is shown with 3.
        /// </summary>
        public string GetSpecificationAsString()
        {
            return Statistics.Format(TestParameters.Tolerance, (PRIRONOR.DevicePackage.Kernel.Utilities.GetNumberOfDecimalPlaces(TestParameters.Tolerance) + 1));
        }

        /// <summary>
        /// Appends Unit.Text here, whereas the other getters append Unit itself.
        /// </summary>
        public string GetSpecificationAsString(bool withUnit)
        {
            string message = GetSpecificationAsString();
            if (withUnit)
            {
                message += " " + Unit.Text;            
            }
            return message;
        }
        
        public string GetMeanAsString()
        {
            return GetMeanAsString(true);
        }

        public string GetMeanAsString(bool withUnit)
        {            
            string message = Statistics.Format(Mean, NER);
            if (withUnit)
            {
                message += " " + Unit;
            }
            return message;
        }

        public string GetMinimumAsString()
        {
            return GetMinimumAsString(true);
        }
        
        /// <summary>
        /// Minimum, Maximum and single differences are shown with NER - 1 decimals, one fewer than
        /// Mean and StdDeviation.
        /// </summary>
        public string GetMinimumAsString(bool withUnit)
        {
            string message = Statistics.Format(Minimum, (NER-1));
            if (withUnit)
            {
                message += " " + Unit;
            }
            return message;
        }

        public string GetMaximumAsString()
        {
            return GetMaximumAsString(true);
        }

        public string GetMaximumAsString(bool withUnit)
        {
            string message = Statistics.Format(Maximum, (NER-1));
            if (withUnit)
            {
                message += " " + Unit;
            }
            return message;
        }

        public string GetStdDeviationAsString(bool withUnit)
        {
            string message = Statistics.Format(StdDeviation, NER);
            if (withUnit)
            {
                message += " " + Unit;
            }
            return message;
        }

        /// <summary>
        /// No unit is appended, and an out-of-range index throws from the List indexer.
        /// </summary>
        public string GetDifferenceAsString(int index)
        {
            return Statistics.Format(Difference[index], (NER - 1));
        }

        /// <summary>
        /// Gets the index of the next sample to take.
        /// </summary>
        public int SampleIndex
        {
            // Counts the leading slots whose EmptyWeight is Valid and stops at the first invalid
            // one. It returns 10 when all ten are valid, which is one past the last slot.
            get
            {
                int i = 0;
                for (; i < EmptyWeight.Length; i++)
                {
                    if (!EmptyWeight[i].Valid)
                    {
                        break;
                    }
                }
                return i;
            }
        }
    }
}
