/*
 * Collects the readings of an eccentricity adjustment as a list of samples. Each sample holds five
 * position weights, a center value, five deviations, the largest deviation with its position, a
 * pass flag and a test state. New readings always go into the last sample through SetSampleWeight
 * and SetState, while the read-side properties show whichever sample SampleIndex selects, so a
 * caller can browse older samples while the newest one fills. Writing the center value moves
 * SampleIndex back to the newest sample. The string helpers turn the selected sample into display
 * and service-report text, indexing positions as 0 left, 1 rear, 2 right, 3 front and 4 center.
 */
#region Using

using System;
using System.Collections.Generic;

using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using Kernel = PRIRONOR.DevicePackage.Kernel;

using PRIRONOR.DevicePackage.Devices.Taurus;

#endregion

namespace PRIRONOR.Lars.Core.Adjustment
{
    public class EccentricityAdjustmentResult : AdjustmentResult
    {
        /// <summary>
        /// One set of readings. Every weight starts Invalid, so the text helpers show it as empty
        /// or as a placeholder until a real weight is stored.
        /// </summary>
        public class EccentricityAdjustmentSample
        {
            #region Declaration

            public Weight CenterWeight { get; set; }
            public Weight LeftWeight { get; set; }
            public Weight RearWeight { get; set; }
            public Weight RightWeight { get; set; }
            public Weight FrontWeight { get; set; }
            public Weight CenterValue { get; set; }
            /// <summary>
            /// Five slots, indexed like GetWeight: 0 left, 1 rear, 2 right, 3 front, 4 center.
            /// Nothing in this class writes them. The Deviation getter hands out the array itself,
            /// so callers fill it through that reference.
            /// </summary>
            private double[] deviation = new double[5];

            #endregion

            #region Public Methods

            public EccentricityAdjustmentSample()
            {
                CenterWeight = new Weight();
                CenterWeight.Status = WeightStatus.Invalid;
                LeftWeight = new Weight();
                LeftWeight.Status = WeightStatus.Invalid;
                RearWeight = new Weight();
                RearWeight.Status = WeightStatus.Invalid;
                RightWeight = new Weight();
                RightWeight.Status = WeightStatus.Invalid;
                FrontWeight = new Weight();
                FrontWeight.Status = WeightStatus.Invalid;
                CenterValue = new Weight();
                CenterValue.Status = WeightStatus.Invalid;
                TestState = EccentricityAdjustmentState.Initial;
            }

            public double[] Deviation { get { return deviation; } }
            public double MaxDeviationValue { get; set; }
            public bool Passed { get; set; }
            public EccentricityAdjustmentPosition MaxDeviationPosition { get; set; }
            public EccentricityAdjustmentState TestState { get; set; }

            #endregion
        }

        #region Declaration

        /// <summary>
        /// The constructor adds one sample, so a fresh result has a current sample at index 0.
        /// Clear empties the list, and AddNewSample must then run before SetSampleWeight or
        /// SetState, because both index Count - 1.
        /// </summary>
        List<EccentricityAdjustmentSample> samples;

        #endregion

        #region Current sample properties

        /// <summary>
        /// With no current sample (an empty list or an out-of-range SampleIndex), the weight
        /// properties return a fresh zero weight with an unknown unit instead of failing, so
        /// display code can read them at any time.
        /// </summary>
        public Weight CenterWeight { get { return CurrentSample == null ? new Weight(0, Unit.Unknown) : CurrentSample.CenterWeight; } }
        public Weight LeftWeight { get { return CurrentSample == null ? new Weight(0, Unit.Unknown) : CurrentSample.LeftWeight; } }
        public Weight RearWeight { get { return CurrentSample == null ? new Weight(0, Unit.Unknown) : CurrentSample.RearWeight; } }
        public Weight RightWeight { get { return CurrentSample == null ? new Weight(0, Unit.Unknown) : CurrentSample.RightWeight; } }
        public Weight FrontWeight { get { return CurrentSample == null ? new Weight(0, Unit.Unknown) : CurrentSample.FrontWeight; } }
        public Weight CenterValue { get { return CurrentSample == null ? new Weight(0, Unit.Unknown) : CurrentSample.CenterValue; } }
        public TestParameters TestParameters { get; set; }
        /// <summary>
        /// Unlike the weight properties, this property and Passed, Deviation and TestState read
        /// CurrentSample directly, so they need a valid SampleIndex.
        /// </summary>
        public double MaxDeviationValue
        {
            get
            {
                return CurrentSample.MaxDeviationValue;
            }
            set
            {
                // Stored rounded to Precision decimals and as a magnitude, so with Precision 0 a
                // value of -12.6 stores 13. Math.Round here rounds midpoints to even, so 2.5
                // becomes 2.
                CurrentSample.MaxDeviationValue = Math.Abs(Math.Round(value, Precision));
            }
        }
        public bool Passed
        {
            get
            {
                return CurrentSample.Passed;
            }
            set
            {
                CurrentSample.Passed = value;
            }
        }
        public double[] Deviation { get { return CurrentSample.Deviation; } }
        public EccentricityAdjustmentState TestState { get { return CurrentSample.TestState; } }
        /// <summary>
        /// Reading falls back to None when no sample is selected, but setting still needs one.
        /// </summary>
        public EccentricityAdjustmentPosition MaxDeviationPosition
        {
            get
            {
                if (CurrentSample != null) return CurrentSample.MaxDeviationPosition;
                return EccentricityAdjustmentPosition.None;
            }
            set
            {
                CurrentSample.MaxDeviationPosition = value;
            }
        }
        public int Precision { get; set; }
        /// <summary>
        /// Indicate that at least one weight was set
        /// </summary>
        public bool Started { get; set; }

        #endregion

        #region Samples

        /// <summary>
        /// Returns null rather than throwing when SampleIndex is negative or past the end, because
        /// List indexing raises ArgumentOutOfRangeException in both cases.
        /// </summary>
        public EccentricityAdjustmentSample CurrentSample
        {
            get
            {
                if (samples != null && samples.Count > 0) 
                { 
                    try
                    {
                        return samples[SampleIndex];
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        return null;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Not checked when set; an invalid index just makes CurrentSample null.
        /// </summary>
        public int SampleIndex { get; set; }
        public int NumberOfSamples { get { return samples == null ? 0 : samples.Count; } }

        #endregion

        #region Public Methods

        public EccentricityAdjustmentResult()
        {
            Started = false;
            samples = new List<EccentricityAdjustmentSample>();
            TestParameters = new TestParameters();
            AddNewSample();
        }

        public void GoToSample(int index)
        {
            SampleIndex = index;
        }
        /// <summary>
        /// Moves the view to the newest sample and reports whether it actually moved. With three
        /// samples, index 0 becomes 2 and the call returns true; at index 2 it returns false.
        /// </summary>
        public bool GoToActualSample()
        {
            if (samples != null)
            {
                if (SampleIndex != (samples.Count - 1))
                {
                    SampleIndex = samples.Count - 1;
                    return true;
                }
            }
            return false;
        }
        public void AddNewSample()
        {
            samples.Add(new EccentricityAdjustmentSample());
        }
        /// <summary>
        /// Always writes into the newest sample, not the one SampleIndex shows. A position outside
        /// the six cases changes nothing except Started. Only CenterValue moves SampleIndex to the
        /// newest sample, so the view follows once the center value arrives.
        /// </summary>
        public void SetSampleWeight(EccentricityAdjustmentPosition position, Weight weight)
        {
            Started = true;
            switch (position)
            {
                case EccentricityAdjustmentPosition.CenterWeight:
                    samples[samples.Count - 1].CenterWeight = weight;
                    break;
                case EccentricityAdjustmentPosition.LeftWeight:
                    samples[samples.Count - 1].LeftWeight = weight;
                    break;
                case EccentricityAdjustmentPosition.RearWeight:
                    samples[samples.Count - 1].RearWeight = weight;
                    break;
                case EccentricityAdjustmentPosition.RightWeight:
                    samples[samples.Count - 1].RightWeight = weight;
                    break;
                case EccentricityAdjustmentPosition.FrontWeight:
                    samples[samples.Count - 1].FrontWeight = weight;
                    break;
                case EccentricityAdjustmentPosition.CenterValue:
                    SampleIndex = samples.Count - 1;
                    samples[samples.Count - 1].CenterValue = weight;
                    break;
            }
        }
        /// <summary>
        /// Also targets the newest sample. With an empty list, Count - 1 is -1 and the indexer
        /// throws.
        /// </summary>
        public void SetState(EccentricityAdjustmentState state)
        {
            samples[samples.Count - 1].TestState = state;
        }
        /// <summary>
        /// Removes every sample, including the one the constructor added.
        /// </summary>
        public void Clear()
        {
            if (samples != null) samples.Clear();
        }
        public string GetEccentricLoadDeviation()
        {
            // Divides by 10 to the power Precision before formatting with Precision decimals, so
            // MaxDeviationValue 125 with Precision 2 is passed on as 1.25.
            return Kernel.Statistics.Format(this.MaxDeviationValue / Math.Pow(10, this.Precision), this.Precision);
        }
        public string GetEccentricLoadDeviation(bool withUnit)
        {
            string deviationAsString = GetEccentricLoadDeviation();
            // The unit comes from the selected sample's center value, which is Unit.Unknown when
            // no sample is selected.
            if (withUnit) deviationAsString += " " + CenterValue.Unit.Text;
            return deviationAsString;
        }
        /// <summary>
        /// Returns an empty string both for an index outside 0 to 4 and for a position whose weight
        /// is still Invalid.
        /// </summary>
        public string GetWeight(int index)
        {
            switch (index)
            {
                case 0:
                    return LeftWeight.Status == WeightStatus.Invalid ? string.Empty : LeftWeight.ToString(false);
                case 1:
                    return RearWeight.Status == WeightStatus.Invalid ? string.Empty : RearWeight.ToString(false);
                case 2:
                    return RightWeight.Status == WeightStatus.Invalid ? string.Empty : RightWeight.ToString(false);
                case 3:
                    return FrontWeight.Status == WeightStatus.Invalid ? string.Empty : FrontWeight.ToString(false);
                case 4:
                    return CenterWeight.Status == WeightStatus.Invalid ? string.Empty : CenterWeight.ToString(false);
                default:
                    return string.Empty;
            }
        }
        public string GetSpecificationAsString()
        {
            // The tolerance is shown with as many decimals as it carries, independent of
            // Precision.
            return Kernel.Statistics.Format(TestParameters.Tolerance, Kernel.Utilities.GetNumberOfDecimalPlaces(TestParameters.Tolerance));
        }
        public string GetSpecificationAsString(bool withUnit)
        {
            string specificationAsString = GetSpecificationAsString();
            if (withUnit) specificationAsString += " " + CenterValue.Unit.Text;
            return specificationAsString;
        }
        /// <summary>
        /// For each position, a valid weight gives its deviation with no decimals. An Invalid
        /// weight gives "?" if the test is waiting for that position and "." otherwise. Index 4
        /// checks for WaitingForSecondCenterWeight, not the first center reading.
        /// </summary>
        public string GetDeviationForServiceReport(int index)
        {
            switch (index)
            {
                case 0:
                    if (LeftWeight.Status == WeightStatus.Invalid)
                    {
                        if (TestState == EccentricityAdjustmentState.WaitingForLeftWeight) return "?";
                        return ".";
                    }
                    return Deviation[index].ToString("F0");
                case 1:
                    if (RearWeight.Status == WeightStatus.Invalid)
                    {
                        if (TestState == EccentricityAdjustmentState.WaitingForRearWeight) return "?";
                        return ".";
                    }
                    return Deviation[index].ToString("F0");
                case 2:
                    if (RightWeight.Status == WeightStatus.Invalid)
                    {
                        if (TestState == EccentricityAdjustmentState.WaitingForRightWeight) return "?";
                        return ".";
                    }
                    return Deviation[index].ToString("F0");
                case 3:
                    if (FrontWeight.Status == WeightStatus.Invalid)
                    {
                        if (TestState == EccentricityAdjustmentState.WaitingForFrontWeight) return "?";
                        return ".";
                    }
                    return Deviation[index].ToString("F0");
                case 4:
                    if (CenterWeight.Status == WeightStatus.Invalid)
                    {
                        if (TestState == EccentricityAdjustmentState.WaitingForSecondCenterWeight) return "?";
                        return ".";
                    }
                    return Deviation[index].ToString("F0");
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region More (unused) Properties

        public int NER { get; set; }

        #endregion
    }
}
