/*
 * Holds the sensitivity test's inputs, readings and outcome. Prepare fills the references,
 * specification and stabilization time, and readings accumulate in WeightValues. Recalculate
 * rebuilds Difference, from which Deviation and SensitivityOffset are derived.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    public class ComparatorSensitivityTestResult : TestResult
    {
        private List<double> difference;
        private List<double> stddevDifference;
        private List<double> stddevAbsolute;

        public List<double> Difference => difference;
        public string Balance { get; set; }
        public Weight ReferenceWeight { get; set; }
        public Weight RefWeight { get; set; }
        public Weight ConventionalRefWeight { get; set; }
        public int StabilizationTime { get; set; }
        public double ManufacturerSpecification { get; set; }
        public ComparatorSensitivityState State { get; set; }
        public List<double> StdDevDifference => stddevDifference;
        public string DisplayUnit { get; set; }
        /// <summary>
        /// Needs an entry in Difference, since indexing an empty list throws; e.g. difference
        /// 10.0003 against reference 10.0000 gives 0.0003, negative when below.
        /// </summary>
        public double Deviation => RoundToNER(Difference[0] - ReferenceWeight.Value);
        public double SensitivityOffset => RoundToNER(Math.Abs(Deviation));
        public override bool Passed { get; set; }
        public double NominalWeight { get; set; }
        public int NumberOfWeighings { get; set; }
        public int AsFoundAsLeft { get; set; }

        public ComparatorSensitivityTestResult()
        {
            difference = new List<double>();
            stddevDifference = new List<double>();
            stddevAbsolute = new List<double>();
            TestParameters = new TestParameters();
            // -1 marks precision as not yet known until the first valid reading.
            Precision = -1;
            TimeStamps = new List<DateTime>();
        }

        public void PrepForRecalculation()
        {
            difference.Clear();
            stddevDifference.Clear();
            stddevAbsolute.Clear();
        }

        public Weight GetReadingA(int index)
        {
            if (index > -1)
            {
                // Reading pairs are interleaved: index 1 maps A to WeightValues[2] and B to
                // WeightValues[3]; a negative or missing index gives null.
                index *= 2;
                if (WeightValues.Count > index)
                {
                    return WeightValues[index];
                }
            }
            return null;
        }

        public Weight GetReadingB(int index)
        {
            if (index > -1)
            {
                index = index * 2 + 1;
                if (WeightValues.Count > index)
                {
                    return WeightValues[index];
                }
            }
            return null;
        }

        /// <summary>
        /// The specification is shown with its own decimal places, while the offset below uses NER.
        /// </summary>
        public string GetSpecificationAsString() => Statistics.Format(ManufacturerSpecification, Utilities.GetNumberOfDecimalPlaces(ManufacturerSpecification));

        public string GetSensitivityOffsetAsString() => Statistics.Format(SensitivityOffset, NER);
    }
}
