/*
 * Keeps eccentricity results as a list of samples, each with a centre weight, four corner weights,
 * a five-slot deviation array, and the largest deviation with the corners that reach it. The
 * constructor adds one empty sample, so SetSampleWeight always has a last sample to write into.
 * Read properties go through CurrentSample, which sampleIndex picks; when it is null they return a
 * zero weight, a fresh zero array, None or 0 instead of failing. The test class in this document
 * drives State and writes the weights and deviations. The string helpers turn the viewed sample
 * into display and report text, treating OutOfRange status as "not yet recorded".
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Holds one or more eccentricity samples. Writes always go to the newest sample, while reads
    /// go to the sample selected by sampleIndex.
    /// </summary>
    public class USP41EccentricityTestResult : TestResult
    {
        #region Helpers

        /// <summary>
        /// A single run: a centre weight, up to four corner weights, and the deviations measured
        /// against the centre.
        /// </summary>
        public class USP41EccentricityTestSample
        {
            public Weight CenterWeight { get; set; }
            public Weight FirstWeight { get; set; }
            public Weight SecondWeight { get; set; }
            public Weight ThirdWeight { get; set; }
            public Weight FourthWeight { get; set; }
            public Weight CenterValue { get; set; }
            /// <summary>
            /// Five slots, zeroed by ClearData. SetDeviation in the test writes only indices 0 to
            /// 3, one per corner.
            /// </summary>
            double[] deviation = new double[5];

            public USP41EccentricityTestSample()
            {
                CenterWeight = new Weight();
                // OutOfRange marks a position as not yet recorded. GetWeight and
                // GetWeightForServiceReport rely on this marker.
                CenterWeight.Status = WeightStatus.OutOfRange;
                FirstWeight = new Weight();
                FirstWeight.Status = WeightStatus.OutOfRange;
                SecondWeight = new Weight();
                SecondWeight.Status = WeightStatus.OutOfRange;
                ThirdWeight = new Weight();
                ThirdWeight.Status = WeightStatus.OutOfRange;
                FourthWeight = new Weight();
                FourthWeight.Status = WeightStatus.OutOfRange;
                CenterValue = new Weight();
                CenterValue.Status = WeightStatus.OutOfRange;
            }

            /// <summary>
            /// Returns the array itself rather than a copy, so SetDeviation in the test writes
            /// straight into this sample's storage.
            /// </summary>
            public double[] Deviation
            {
                get
                {
                    return deviation;
                }
            }

            public bool Passed { get; set; }
            public USP41EccentricityTestPosition MaxDeviationPosition { get; set; }

            public double MaxDeviationValue { get; set; }


            /// <summary>
            /// Each weight is replaced with a new OutOfRange Weight rather than changed in place,
            /// so a Weight reference taken earlier keeps its old value.
            /// </summary>
            public void ClearData()
            {
                CenterWeight = new Weight();
                CenterWeight.Status = WeightStatus.OutOfRange;
                FirstWeight = new Weight();
                FirstWeight.Status = WeightStatus.OutOfRange;
                SecondWeight = new Weight();
                SecondWeight.Status = WeightStatus.OutOfRange;
                ThirdWeight = new Weight();
                ThirdWeight.Status = WeightStatus.OutOfRange;
                FourthWeight = new Weight();
                FourthWeight.Status = WeightStatus.OutOfRange;
                CenterValue = new Weight();
                CenterValue.Status = WeightStatus.OutOfRange;
                for (int i = 0; i < 5; i++)
                {
                    this.Deviation[i] = 0.0;
                }
                Passed = false;
                MaxDeviationPosition = USP41EccentricityTestPosition.None;
                MaxDeviationValue = 0;
            }
        }
        #endregion

        /// <summary>
        /// Samples in the order they were added. The last entry is the only write target.
        /// </summary>
        private List<USP41EccentricityTestSample> samples;
        /// <summary>
        /// Starts at 0, the sample the constructor adds. Only GoToSample, GoToActualSample and a
        /// CenterValue write change it.
        /// </summary>
        private int sampleIndex;

        public USP41EccentricityTestSample CurrentSample
        {
            get
            {
                // An index outside the list gives null instead of an exception, so the weight
                // getters fall back to a zero weight in Unit.Unknown.
                if (this.samples != null && this.samples.Count > 0)
                {
                    try
                    {
                        return this.samples[this.sampleIndex];
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// No shown code removes samples, so a result built by the constructor reports at least 1.
        /// The test's Reset checks this before clearing the maximum and the deviations.
        /// </summary>
        public int NumberOfSamples
        {
            get
            {
                if (this.samples != null)
                {
                    return this.samples.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns the viewed sample's own Weight object, so the test's Reset clears the stored
        /// weight in place through this getter. The zero fallback is a new object on each call, so
        /// changes to it are lost.
        /// </summary>
        public Weight CenterWeight
        {
            get
            {
                if (this.CurrentSample == null)
                {
                    return new Weight(0, Unit.Unknown);
                }
                else
                {
                    return this.CurrentSample.CenterWeight;
                }
            }
        }

        public Weight FirstWeight
        {
            get
            {
                if (this.CurrentSample == null)
                {
                    return new Weight(0, Unit.Unknown);
                }
                else
                {
                    return this.CurrentSample.FirstWeight;
                }
            }
        }

        public Weight SecondWeight
        {
            get
            {
                if (this.CurrentSample == null)
                {
                    return new Weight(0, Unit.Unknown);
                }
                else
                {
                    return this.CurrentSample.SecondWeight;
                }
            }
        }

        public Weight ThirdWeight
        {
            get
            {
                if (this.CurrentSample == null)
                {
                    return new Weight(0, Unit.Unknown);
                }
                else
                {
                    return this.CurrentSample.ThirdWeight;
                }
            }
        }

        public Weight FourthWeight
        {
            get
            {
                if (this.CurrentSample == null)
                {
                    return new Weight(0, Unit.Unknown);
                }
                else
                {
                    return this.CurrentSample.FourthWeight;
                }
            }
        }

        public Weight CenterValue
        {
            get
            {
                if (this.CurrentSample == null)
                {
                    return new Weight(0, Unit.Unknown);
                }
                else
                {
                    return this.CurrentSample.CenterValue;
                }
            }
        }

        /// <summary>
        /// Gives 0 when no sample is in view, matching the starting value of a new sample.
        /// </summary>
        public double MaxDeviationValue
        {
            get
            {
                return this.CurrentSample == null ? 0 : this.CurrentSample.MaxDeviationValue;

            }
            set
            {
                // Always stored as a non-negative value rounded to Precision decimals, so
                // comparisons against Math.Abs of a deviation match.
                this.CurrentSample.MaxDeviationValue = Math.Abs(Math.Round(value, this.Precision));

            }
        }

        /// <summary>
        /// Kept on the result itself, separately from the Passed value inside each sample.
        /// </summary>
        public bool Passed { get; set; }
        /// <summary>
        /// With no sample in view, a new five-slot array of zeros is returned on each call, so
        /// values written into it are not kept.
        /// </summary>
        public double[] Deviation { get { return CurrentSample == null ? new double[5] : CurrentSample.Deviation; } }

        /// <summary>
        /// The test's state machine advances and rewinds this value. GetWeightForServiceReport
        /// reads it to decide which unrecorded corner shows "?".
        /// </summary>
        public USP41EccentricityTestState State { get; set; }

        /// <summary>
        /// A flag value built by SetDeviation: corner i sets bit 2 &lt;&lt; i, so a tie between the
        /// first and third corners gives 2 | 8 = 10.
        /// </summary>
        public USP41EccentricityTestPosition MaxDeviationPosition
        {
            get { return this.CurrentSample == null ? USP41EccentricityTestPosition.None : this.CurrentSample.MaxDeviationPosition; }
            set { this.CurrentSample.MaxDeviationPosition = value; }
        }


        public Boolean Started { get; set; }

        /// <summary>
        /// The first sample is added here, and sampleIndex 0 already points at it, so reads and
        /// writes start on the same sample.
        /// </summary>
        public USP41EccentricityTestResult()
        {
            this.Started = false;
            this.samples = new List<USP41EccentricityTestSample>();
            this.TestParameters = new TestParameters();
            this.AddNewSample();
        }

        /// <summary>
        /// The index is stored unchecked. With one sample, GoToSample(3) makes CurrentSample null,
        /// so CenterWeight then reads as zero in Unit.Unknown until GoToActualSample moves the view
        /// back.
        /// </summary>
        public void GoToSample(Int32 index)
        {
            this.sampleIndex = index;
        }

        public Boolean GoToActualSample()
        {
            if (this.samples != null)
            {
                // Returns true only when the view actually moved to the newest sample.
                if (this.sampleIndex != this.samples.Count - 1)
                {
                    this.sampleIndex = this.samples.Count - 1;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The view is not moved. With one sample viewed at index 0, a call here makes writes go to
        /// index 1 while reads stay on index 0, until GoToActualSample returns true and selects
        /// index 1.
        /// </summary>
        public void AddNewSample()
        {
            this.samples.Add(new USP41EccentricityTestSample());
        }

        /// <summary>
        /// Started is set even for a position that has no case here, such as None, which stores
        /// nothing.
        /// </summary>
        public void SetSampleWeight(USP41EccentricityTestPosition position, Weight weight)
        {
            this.Started = true;
            // Writes target the last sample whatever sample is being viewed. A CenterValue write
            // also moves the view to that sample.
            switch (position)
            {
                case USP41EccentricityTestPosition.CenterWeight:
                    this.samples[this.samples.Count - 1].CenterWeight = weight;
                    break;

                case USP41EccentricityTestPosition.FirstWeight:
                    this.samples[this.samples.Count - 1].FirstWeight = weight;
                    break;

                case USP41EccentricityTestPosition.SecondWeight:
                    this.samples[this.samples.Count - 1].SecondWeight = weight;
                    break;

                case USP41EccentricityTestPosition.ThirdWeight:
                    this.samples[this.samples.Count - 1].ThirdWeight = weight;
                    break;

                case USP41EccentricityTestPosition.FourthWeight:
                    this.samples[this.samples.Count - 1].FourthWeight = weight;
                    break;

                case USP41EccentricityTestPosition.CenterValue:
                    this.sampleIndex = this.samples.Count - 1;
                    this.samples[this.samples.Count - 1].CenterValue = weight;
                    break;
            }
        }

        /// <summary>
        /// The tolerance keeps as many decimals as its own value has, independent of NER.
        /// </summary>
        public String GetSpecificationAsString()
        {
            return Statistics.Format(this.TestParameters.Tolerance, Utilities.GetNumberOfDecimalPlaces(this.TestParameters.Tolerance));
        }

        /// <summary>
        /// Uses NER decimals for display, while the MaxDeviationValue setter rounds to Precision
        /// when storing.
        /// </summary>
        public String GetEccentricLoadDeviation()
        {
            return Statistics.Format((this.MaxDeviationValue), this.NER);
        }

        /// <summary>
        /// Index 0 is the centre and 1 to 4 are the corners. This numbering is one higher than in
        /// GetWeightForServiceReport.
        /// </summary>
        public String GetWeight(int index)
        {
            switch (index)
            {
                case 0:
                    // Positions not yet recorded are shown as empty text.
                    return this.CenterWeight.Status == WeightStatus.OutOfRange ? string.Empty : this.CenterWeight.ToString(false);

                case 1:
                    return this.FirstWeight.Status == WeightStatus.OutOfRange ? string.Empty : this.FirstWeight.ToString(false);

                case 2:
                    return this.SecondWeight.Status == WeightStatus.OutOfRange ? string.Empty : this.SecondWeight.ToString(false);

                case 3:
                    return this.ThirdWeight.Status == WeightStatus.OutOfRange ? string.Empty : this.ThirdWeight.ToString(false);

                case 4:
                    return this.FourthWeight.Status == WeightStatus.OutOfRange ? string.Empty : this.FourthWeight.ToString(false);

                // Any index outside 0 to 4 gives empty text rather than an exception.
                default:
                    return string.Empty;
            }
        }

        public string GetWeightForServiceReport(int index)
        {
            // Index 0 here is the first corner, not the centre. An unrecorded position shows "?"
            // when it is the one awaited and "." otherwise.
            switch (index)
            {
                case 0:
                    return this.FirstWeight.Status == WeightStatus.OutOfRange ? this.State == USP41EccentricityTestState.WaitingFor1stWeight ? "?" : "." : this.FirstWeight.ToString(false);

                case 1:
                    return this.SecondWeight.Status == WeightStatus.OutOfRange ? this.State == USP41EccentricityTestState.WaitingFor2ndWeight ? "?" : "." : this.SecondWeight.ToString(false);

                case 2:
                    return this.ThirdWeight.Status == WeightStatus.OutOfRange ? this.State == USP41EccentricityTestState.WaitingFor3rdWeight ? "?" : "." : this.ThirdWeight.ToString(false);

                case 3:
                    return this.FourthWeight.Status == WeightStatus.OutOfRange ? this.State == USP41EccentricityTestState.WaitingFor4thWeight ? "?" : "." : this.FourthWeight.ToString(false);

                // Indices outside 0 to 3 give empty text. The centre has no entry in this report
                // form.
                default:
                    return string.Empty;
            }
        }

    }
}
