/*
 * Keeps a list of eccentricity samples, each holding a weight and a timestamp for the centre, the
 * four corner positions and a centre value, plus deviation figures. Readings always go into the
 * newest sample through SetSampleWeight. The display properties read whichever sample sampleIndex
 * points at, so browsing older samples with GoToSample never changes where new readings land. When
 * no sample is selected, the weight getters fall back to a zero weight with Unit.Unknown. The
 * string helpers turn the selected sample into text for display and service reports, where unread
 * positions become empty, '?' or '.'.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests
{
    public class EccentricityTestResult: TestResult
    {
        #region Variables

        /// <summary>
        /// Samples in the order they were added; the list only grows, because the constructor adds
        /// the first one, AddNewSample appends, and nothing here removes entries.
        /// </summary>
        List<EccentricityTestSample> samples;
        /// <summary>
        /// Index of the sample the read properties show; it starts at 0 and is never checked
        /// against the list, so an out-of-range value simply makes CurrentSample null.
        /// </summary>
        private int sampleIndex;

        #endregion

        #region Properties

        /// <summary>
        /// Current sample.
        /// </summary>
        /// 
        public EccentricityTestSample CurrentSample
        {
            get
            {
                if (samples != null && samples.Count > 0)
                {
                    try
                    {
                        // A negative index or one past the end makes the List indexer throw
                        // ArgumentOutOfRangeException, which becomes null here; for example, with
                        // 3 samples, GoToSample(5) makes every weight getter below return a zero
                        // Unknown weight.
                        return samples[sampleIndex];
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Number of samples.
        /// </summary>
        /// 
        public int NumberOfSamples
        {
            get
            {
                if (samples != null)
                    return samples.Count;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Center weight.
        /// </summary>
        /// 
        public Weight CenterWeight
        {
            get
            {
                // Each call re-evaluates CurrentSample; the fallback is a fresh Weight of 0 with
                // Unit.Unknown, so callers can read its members without a null check.
                if (CurrentSample == null)
                    return new Weight(0, Unit.Unknown);
                else
                    return CurrentSample.CenterWeight;
            }
        }

        public Weight LeftFrontWeight
        {
            get
            {
                if (CurrentSample == null)
                    return new Weight(0, Unit.Unknown);
                else
                    return CurrentSample.LeftFrontWeight;
            }
        }

        public Weight LeftRearWeight
        {
            get
            {
                if (CurrentSample == null)
                    return new Weight(0, Unit.Unknown);
                else
                    return CurrentSample.LeftRearWeight;
            }
        }

        /// <summary>
        /// Right rear weight.
        /// </summary>
        /// 
        public Weight RightRearWeight
        {
            get
            {
                if (CurrentSample == null)
                    return new Weight(0, Unit.Unknown);
                else
                    return CurrentSample.RightRearWeight;
            }
        }

        public Weight RightFrontWeight
        {
            get
            {
                if (CurrentSample == null)
                    return new Weight(0, Unit.Unknown);
                else
                    return CurrentSample.RightFrontWeight;
            }
        }

        public Weight CenterValue
        {
            get
            {
                if (CurrentSample == null)
                    return new Weight(0, Unit.Unknown);
                else
                    return CurrentSample.CenterValue;
            }
        }

        /// <summary>
        /// Max deviation.
        /// </summary>
        /// 
        public double MaxDeviationValue
        {
            get
            {
                // This needs a selected sample: unlike the weight getters, there is no fallback
                // here.
                return CurrentSample.MaxDeviationValue;
            }
            set
            {
                // Stores the magnitude rounded to Precision decimal places; for example, with
                // Precision 2, setting -3.456 stores 3.46.
                CurrentSample.MaxDeviationValue = Math.Abs(Math.Round(value, Precision));
            }
        }

        /// <summary>
        /// Overall pass flag of the result, held independently of the Passed flag that each sample
        /// carries.
        /// </summary>
        public bool Passed
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the selected sample's own array, not a copy, so writes through it change that
        /// sample; like MaxDeviationValue, it needs a selected sample.
        /// </summary>
        public double[] Deviation
        {
            get
            {
                return CurrentSample.Deviation;
            }
        }

        /// <summary>
        /// Test step set by the caller; GetWeightForServiceReport compares it with the Waiting
        /// states to mark the awaited position with '?'.
        /// </summary>
        public EccentricityTestState State
        {
            get;
            set;
        }

        /// <summary>
        /// Reads and writes the selected sample, not the newest one, so after GoToSample the setter
        /// changes an older sample.
        /// </summary>
        public EccentricityTestPosition MaxDeviationPosition
        {
            get
            {
                return CurrentSample.MaxDeviationPosition;
            }
            set
            {
                CurrentSample.MaxDeviationPosition = value;
            }
        }

        /// <summary>
        /// Avoids services updating early on eccentricity test.
        /// </summary>
        public bool Started
        {
            // Becomes true on the first SetSampleWeight call, whatever position is passed, and
            // nothing here sets it back to false.
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with one empty sample selected (sampleIndex defaults to 0), so CurrentSample is
        /// non-null at once and every weight has Status Unknown; TestParameters gets fresh
        /// defaults, which the specification string is formatted from.
        /// </summary>
        public EccentricityTestResult()
            : base()
        {
            Started = false;
            samples = new List<EccentricityTestSample>();
            TestParameters = new TestParameters();
            AddNewSample();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Go directly to sample.
        /// </summary>
        /// 
        /// <param name="index">
        /// Index of sample to navigate.
        /// </param>
        /// 
        public void GoToSample(int index)
        {
            // There is no range check: the index is stored as given, and CurrentSample turns an
            // invalid one into null.
            sampleIndex = index;
        }

        /// <summary>
        /// Go to actual sample in the queue.
        /// </summary>
        ///
        /// <return>
        /// True when its the actual sample, false when already in the actual sample.
        /// </return>
        ///
        public bool GoToActualSample()
        {
            // Returns true only when the index actually moved to the last sample; for example,
            // with 4 samples and sampleIndex 1, it becomes 3 and returns true, and a second call
            // returns false.
            if (samples != null)
            {
                if (sampleIndex != samples.Count - 1)
                {
                    sampleIndex = samples.Count - 1;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends a blank sample but leaves sampleIndex where it was, so the display keeps showing
        /// the earlier sample until GoToActualSample or a CenterValue reading moves to it.
        /// </summary>
        public void AddNewSample()
        {
            samples.Add(new EccentricityTestSample());
        }

        public void SetSampleWeight(EccentricityTestPosition position, Weight weight, DateTime timestamp)
        {
            Started = true;

            // Every case writes to the newest sample whatever sampleIndex is; a position outside
            // these six still sets Started but changes nothing else.
            switch (position)
            {
                case EccentricityTestPosition.CenterWeight:
                    samples[samples.Count - 1].CenterWeight = weight;
                    samples[samples.Count - 1].CenterWeightTime = timestamp;
                    break;
                case EccentricityTestPosition.LeftFrontWeight:
                    samples[samples.Count - 1].LeftFrontWeight = weight;
                    samples[samples.Count - 1].LeftFrontWeightTime = timestamp;
                    break;
                case EccentricityTestPosition.LeftRearWeight:
                    samples[samples.Count - 1].LeftRearWeight = weight;
                    samples[samples.Count - 1].LeftRearWeightTime = timestamp;
                    break;
                case EccentricityTestPosition.RightRearWeight:
                    samples[samples.Count - 1].RightRearWeight = weight;
                    samples[samples.Count - 1].RightRearWeightTime = timestamp;
                    break;
                case EccentricityTestPosition.RightFrontWeight:
                    samples[samples.Count - 1].RightFrontWeight = weight;
                    samples[samples.Count - 1].RightFrontWeightTime = timestamp;
                    break;
                case EccentricityTestPosition.CenterValue:
                    // Only the CenterValue reading moves the selection to the newest sample, so
                    // the other readings of a sample being filled are shown only if sampleIndex
                    // already points at it.
                    sampleIndex = samples.Count - 1;
                    samples[samples.Count - 1].CenterValue = weight;
                    samples[samples.Count - 1].CenterValueTime = timestamp;
                    break;
                default:
                    break;
            }
        }

        public string GetSpecificationAsString()
        {
            // The decimal count passed to Statistics.Format is derived from the tolerance value
            // itself through Utilities.GetNumberOfDecimalPlaces.
            return Statistics.Format(TestParameters.Tolerance, Utilities.GetNumberOfDecimalPlaces(TestParameters.Tolerance));
        }

        public string GetSpecificationAsString(bool withUnit)
        {
            // The unit text comes from the selected sample's CenterValue, and from the
            // Unit.Unknown fallback weight when no sample is selected.
            var result = GetSpecificationAsString();

            if (withUnit)
                result = result + " " + CenterValue.Unit.Text;

            return result;
        }

        public string GetEccentricLoadDeviation()
        {
            // Divides the stored maximum by 10 to the power Precision before formatting with NER;
            // for example, a stored 346 with Precision 2 becomes 3.46. This needs a selected
            // sample, because MaxDeviationValue has no fallback.
            return Statistics.Format(MaxDeviationValue / Math.Pow(10, Precision), NER);
        }

        public string GetEccentricLoadDeviation(bool withUnit)
        {
            string result = GetEccentricLoadDeviation();

            if (withUnit)
                result = result + " " + CenterValue.Unit.Text;

            return result;
        }

        public string GetWeight(int index)
        {
            // Index order is left front, left rear, right rear, right front, centre, the same
            // mapping GetWeightForServiceReport uses; a position still Unknown, or any other
            // index, gives an empty string.
            switch (index)
            {
                case 0:
                    if (LeftFrontWeight.Status == WeightStatus.Unknown)
                        return string.Empty;
                    else
                        return LeftFrontWeight.ToString(false);
                case 1:
                    if (LeftRearWeight.Status == WeightStatus.Unknown)
                        return string.Empty;
                    else
                        return LeftRearWeight.ToString(false);
                case 2:
                    if (RightRearWeight.Status == WeightStatus.Unknown)
                        return string.Empty;
                    else
                        return RightRearWeight.ToString(false);
                case 3:
                    if (RightFrontWeight.Status == WeightStatus.Unknown)
                        return string.Empty;
                    else
                        return RightFrontWeight.ToString(false);
                case 4:
                    if (CenterWeight.Status == WeightStatus.Unknown)
                        return string.Empty;
                    else
                        return CenterWeight.ToString(false);
                default:
                    return string.Empty;
            }
        }

        public string GetWeightForServiceReport(int index)
        {
            // Uses the same position order as GetWeight, but an unread position becomes '?' when
            // State says that position is awaited and '.' otherwise; for example, LeftRearWeight
            // Unknown during WaitingForLeftRearWeight gives '?'.
            switch (index)
            {
                case 0:
                    if (LeftFrontWeight.Status == WeightStatus.Unknown)
                        if (State == EccentricityTestState.WaitingForLeftFrontWeight)
                            return "?";
                        else
                            return ".";
                    else
                        return LeftFrontWeight.ToString(false);
                case 1:
                    if (LeftRearWeight.Status == WeightStatus.Unknown)
                        if (State == EccentricityTestState.WaitingForLeftRearWeight)
                            return "?";
                        else
                            return ".";
                    else
                        return LeftRearWeight.ToString(false);
                case 2:
                    if (RightRearWeight.Status == WeightStatus.Unknown)
                        if (State == EccentricityTestState.WaitingForRightRearWeight)
                            return "?";
                        else
                            return ".";
                    else
                        return RightRearWeight.ToString(false);
                case 3:
                    if (RightFrontWeight.Status == WeightStatus.Unknown)
                        if (State == EccentricityTestState.WaitingForRightFrontWeight)
                            return "?";
                        else
                            return ".";
                    else
                        return RightFrontWeight.ToString(false);
                case 4:
                    // The centre slot counts as awaited only in WaitingForSecondCenterWeight.
                    if (CenterWeight.Status == WeightStatus.Unknown)
                        if (State == EccentricityTestState.WaitingForSecondCenterWeight)
                            return "?";
                        else
                            return ".";
                    else
                        return CenterWeight.ToString(false);
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region Classes
        /// <summary>
        /// One pass of readings: each position has its Weight and the DateTime it was taken, plus
        /// the deviation results for the pass.
        /// </summary>
        public class EccentricityTestSample
        {
            #region Properties

            public Weight CenterWeight
            {
                get;
                set;
            }

            public Weight LeftFrontWeight
            {
                get;
                set;
            }

            public Weight LeftRearWeight
            {
                get;
                set;
            }

            public Weight RightRearWeight
            {
                get;
                set;
            }

            public Weight RightFrontWeight
            {
                get;
                set;
            }

            public Weight CenterValue
            {
                get;
                set;
            }

            public DateTime CenterWeightTime
            {
                get;
                set;
            }

            public DateTime LeftFrontWeightTime
            {
                get;
                set;
            }

            public DateTime LeftRearWeightTime
            {
                get;
                set;
            }

            public DateTime RightRearWeightTime
            {
                get;
                set;
            }

            public DateTime RightFrontWeightTime
            {
                get;
                set;
            }

            public DateTime CenterValueTime
            {
                get;
                set;
            }

            /// <summary>
            /// Fixed at five entries per sample and exposed by reference through Deviation, so
            /// callers fill it in place.
            /// </summary>
            private double[] deviation = new double[5];

            #endregion

            #region Constructor

            public EccentricityTestSample()
            {
                // Every weight starts with Status Unknown, which the string helpers treat as not
                // yet read; each time starts as new DateTime(), that is DateTime.MinValue, until a
                // reading sets it.
                CenterWeight = new Weight();
                CenterWeight.Status = WeightStatus.Unknown;
                CenterWeightTime = new DateTime();
                LeftFrontWeight = new Weight();
                LeftFrontWeight.Status = WeightStatus.Unknown;
                LeftFrontWeightTime = new DateTime();
                LeftRearWeight = new Weight();
                LeftRearWeight.Status = WeightStatus.Unknown;
                LeftRearWeightTime = new DateTime();
                RightRearWeight = new Weight();
                RightRearWeight.Status = WeightStatus.Unknown;
                RightRearWeightTime = new DateTime();
                RightFrontWeight = new Weight();
                RightFrontWeight.Status = WeightStatus.Unknown;
                RightFrontWeightTime = new DateTime();
                CenterValue = new Weight();
                CenterValue.Status = WeightStatus.Unknown;
                CenterValueTime = new DateTime();
            }

            public double[] Deviation
            {
                get
                {
                    return deviation;
                }
            }

            public bool Passed
            {
                get;
                set;
            }

            public EccentricityTestPosition MaxDeviationPosition
            {
                get;
                set;
            }

            public double MaxDeviationValue
            {
                get;
                set;
            }

            #endregion
        }
        #endregion
    }
}
