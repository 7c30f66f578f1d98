using System;
using System.Collections.Generic;

using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Holds one or more five-position samples; the constructor always creates the first, so a
    /// fresh result has exactly one sample at index 0.
    /// </summary>
    public class LevelSensitivityAdjustmentResult : AdjustmentResult
    {
        private List<LevelSensitivityAdjustmentSample> Samples;
        
        /// <summary>
        /// Gets or sets the results of the currently
        /// selected test sample
        /// </summary>
        public Weight CenterWeight1
        {
            get
            {
                // Falls back to a zero weight with an unknown unit when SampleIndex points past
                // the list or the list was cleared.
                if (CurrentSample == null)
                {
                    return new Weight(0, Unit.Unknown);
                }
                else return CurrentSample.CenterWeight1;
            }
        }

        /// <summary>
        /// Gets or sets the results of the currently
        /// selected test sample
        /// </summary>
        public Weight LeftWeight2
        {
            get
            {
                if (CurrentSample == null)
                {
                    return new Weight(0, Unit.Unknown);
                }
                else return CurrentSample.LeftWeight2;
            }
        }

        /// <summary>
        /// Gets or sets the results of the currently
        /// selected test sample
        /// </summary>
        public Weight LeftWeight3
        {
            get
            {
                if (CurrentSample == null)
                {
                    return new Weight(0, Unit.Unknown);
                }
                else return CurrentSample.LeftWeight3;
            }
        }

        /// <summary>
        /// Gets or sets the results of the currently
        /// selected test sample
        /// </summary>
        public Weight RightWeight4
        {
            get
            {
                if (CurrentSample == null)
                {
                    return new Weight(0, Unit.Unknown);
                }
                else return CurrentSample.RightWeight4;
            }
        }

                /// <summary>
        /// Gets or sets the results of the currently
        /// selected test sample
        /// </summary>
        public Weight RightWeight5
        {
            get
            {
                if (CurrentSample == null)
                {
                    return new Weight(0, Unit.Unknown);
                }
                else return CurrentSample.RightWeight5;
            }
        }

        /// <summary>
        /// Gets or sets the results of the currently
        /// selected test sample
        /// </summary>
        public Direction LeftScrew
        {
            get
            {
                if (CurrentSample == null)
                {
                    return Direction.None;
                }
                else return CurrentSample.LeftScrew;
            }
        }

        /// <summary>
        /// Gets or sets the results of the currently
        /// selected test sample
        /// </summary>
        public Direction RightScrew
        {
            get
            {
                if (CurrentSample == null)
                {
                    return Direction.None;
                }
                else return CurrentSample.RightScrew;
            }
        }

        /// <summary>
        /// Gets or sets the state of the currently active test sample.
        /// </summary>
        public LevelSensitivityAdjustmentState TestState
        {
            get
            {
                // Like the other accessors, falls back to the initial state once the samples
                // are cleared or SampleIndex is out of range.
                if (CurrentSample == null)
                {
                    return LevelSensitivityAdjustmentState.Initial;
                }
                else return CurrentSample.TestState;
            }
        }

        /// <summary>
        /// Gets or sets the currently applied sample weight
        /// </summary>
        public LevelSensitivityAdjustmentPosition WeightPosition
        {
            get
            {
                if (CurrentSample == null)
                {
                    return LevelSensitivityAdjustmentPosition.None;
                }
                else return CurrentSample.WeightPosition;
            }
            set
            {
                // Writes through CurrentSample without a null check; it throws after
                // ClearAllSamples or with an out-of-range index.
                CurrentSample.WeightPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the current sample being examined / observed / measured.
        /// </summary>
        public LevelSensitivityAdjustmentSample CurrentSample
        {
            get
            {
                LevelSensitivityAdjustmentSample sample;
                if (Samples != null)
                {
                    if (Samples.Count > 0)
                    {
                        // A negative or too-large SampleIndex is caught here and yields null
                        // rather than an exception, so callers see "no sample" instead of a crash.
                        try
                        {
                            sample = Samples[SampleIndex];

                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            sample = null;
                        }

                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

                return sample;
            }
        }

        /// <summary>
        /// Gets or sets the index of the current (active) test point sample
        /// such that the object may reference any stored samples by index.
        /// </summary>
        public int SampleIndex { get; set; }

        /// <summary>
        /// Gets the number of captured weight samples.
        /// </summary>
        public int NumberOfSamples
        {
            get
            {
                if (Samples != null)
                {
                    return Samples.Count;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets or sets a property which indicates if the 
        /// weight samples are being captured manually or
        /// are being automatically detected.
        /// </summary>
        public bool ManualMode
        {
            get;
            set;
        }


        /// <summary>
        /// Creates a new instance of the object.
        /// </summary>
        public LevelSensitivityAdjustmentResult()
        {
            // The list must exist before AddNewSample, which adds to it without a null check.
            Samples = new List<LevelSensitivityAdjustmentSample>();

            AddNewSample();
			
			ManualMode = false;
        }

        /// <summary>
        /// Method to switch from one sample to another
        /// </summary>
        /// <param name="index"></param>
        public void GoToSample(int index)
        {
            // Any value is accepted; with two samples, GoToSample(5) makes CurrentSample null and
            // the guarded getters return their defaults.
            SampleIndex = index;
        }

        /// <summary>
        /// Adds a new sample to the collection to
        /// store results and results for the next
        /// test point.
        /// </summary>
        public void AddNewSample()
        {
            // New samples start with all five weights marked Unknown, screws at None and the state
            // Initial.
            Samples.Add(new LevelSensitivityAdjustmentSample());
        }

        /// <summary>
        /// Method to store a weight for one of the five locations.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="weight"></param>
        public void SetSampleWeight(LevelSensitivityAdjustmentPosition position, Weight weight)
        {
            // Writes always go to the last sample, not to SampleIndex, so reads and writes differ
            // when an earlier sample is selected. With an empty list, Count - 1 is -1 and the
            // indexer throws.
            switch (position)
            {
                case LevelSensitivityAdjustmentPosition.CenterWeight1:
                    // Positions outside the five listed cases are ignored silently.
                    Samples[Samples.Count - 1].CenterWeight1 = weight;
                    break;
                case LevelSensitivityAdjustmentPosition.LeftWeight2:
                    Samples[Samples.Count - 1].LeftWeight2 = weight;
                    break;
                case LevelSensitivityAdjustmentPosition.LeftWeight3:
                    Samples[Samples.Count - 1].LeftWeight3 = weight;
                    break;
                case LevelSensitivityAdjustmentPosition.RightWeight4:
                    Samples[Samples.Count - 1].RightWeight4 = weight;
                    break;
                case LevelSensitivityAdjustmentPosition.RightWeight5:
                    Samples[Samples.Count - 1].RightWeight5 = weight;
                    break;
            }
        }

        /// <summary>
        /// Method to store the result (screw directions) for the 
        /// left and right outerness after the 5-capture has been completed.
        /// </summary>
        /// <param name="Left"></param>
        /// <param name="Right"></param>
        public void SetResults(Direction Left, Direction Right)
        {
            // Like SetSampleWeight, this targets the last sample and throws if ClearAllSamples has
            // emptied the list.
            Samples[Samples.Count - 1].RightScrew = Right;
            Samples[Samples.Count - 1].LeftScrew = Left;
        }

        /// <summary>
        /// Method to update the status of the test sample.
        /// </summary>
        /// <param name="state"></param>
        public void SetState(LevelSensitivityAdjustmentState state)
        {
            Samples[Samples.Count - 1].TestState = state;
        }

        /// <summary>
        /// Method to destory the  collection of samples.
        /// </summary>
        public void ClearAllSamples()
        {
            if (Samples != null)
            {
                // After this the list is empty, so SetSampleWeight, SetResults and SetState throw
                // until AddNewSample runs again.
                Samples.Clear();
            }
        }

        /// <summary>
        /// Routing to handle the individual test position
        /// samples after being tested.
        /// </summary>
        /// <param name="Position"></param>
        /// <returns></returns>
        public string GetWeightValueFromSample(LevelSensitivityAdjustmentPosition Position)
        {
            // Each of the five positions gives its own sample; any other
            // value, including None, gives an empty string.
            switch (Position)
            {
                case LevelSensitivityAdjustmentPosition.CenterWeight1:
                    // An Unknown status means the position has not been weighed yet, so the
                    // display shows a blank instead of a zero.
                    if (CenterWeight1.Status == WeightStatus.Unknown) return string.Empty;
                    else return CenterWeight1.ToString(false);

                case LevelSensitivityAdjustmentPosition.LeftWeight2:
                    if (LeftWeight2.Status == WeightStatus.Unknown) return string.Empty;
                    else return LeftWeight2.ToString(false);

                case LevelSensitivityAdjustmentPosition.LeftWeight3:
                    if (LeftWeight3.Status == WeightStatus.Unknown) return string.Empty;
                    else return LeftWeight3.ToString(false);

                case LevelSensitivityAdjustmentPosition.RightWeight4:
                    if (RightWeight4.Status == WeightStatus.Unknown) return string.Empty;
                    else return RightWeight4.ToString(false);

                case LevelSensitivityAdjustmentPosition.RightWeight5:
                    if (RightWeight5.Status == WeightStatus.Unknown) return string.Empty;
                    else return RightWeight5.ToString(false);


                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// The class which holds the values for each
        /// of the samples one may store.
        /// </summary>
        public class LevelSensitivityAdjustmentSample
        {
            /// <summary>
            /// Gets or sets the absolute weight value (non outerness)
            /// center weight #1.
            /// </summary>
            public Weight CenterWeight1
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the absolute weight value (non outerness)
            /// left weight #2.
            /// </summary>
            public Weight LeftWeight2
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the absolute weight value (non outerness)
            /// left weight #3.
            /// </summary>
            public Weight LeftWeight3
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the absolute weight value (non outerness)
            /// right weight #4.
            /// </summary>
            public Weight RightWeight4
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the absolute weight value (non outerness)
            /// right weight #5.
            /// </summary>
            public Weight RightWeight5
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the right side screw direction
            /// </summary>
            public Direction RightScrew
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the left side screw direction
            /// </summary>
            public Direction LeftScrew
            {
                get;
                set;
            }

            /// <summary>
            /// Creates a new instance of the class
            /// </summary>
            public LevelSensitivityAdjustmentSample()
            {
                // Every weight starts as Unknown so GetWeightValueFromSample can tell a captured
                // position from an empty one.
                CenterWeight1 = new Weight();
                CenterWeight1.Status = WeightStatus.Unknown;

                LeftWeight2 = new Weight();
                LeftWeight2.Status = WeightStatus.Unknown;

                LeftWeight3 = new Weight();
                LeftWeight3.Status = WeightStatus.Unknown;

                RightWeight4 = new Weight();
                RightWeight4.Status = WeightStatus.Unknown;

                RightWeight5 = new Weight();
                RightWeight5.Status = WeightStatus.Unknown;

                LeftScrew = Direction.None;

                RightScrew = Direction.None;

                TestState = LevelSensitivityAdjustmentState.Initial;


            }

            /// <summary>
            /// Gets or sets a property which indicates which
            /// position the rider (wieght) was placed at when the
            /// value was captured.
            /// </summary>
            public LevelSensitivityAdjustmentPosition WeightPosition
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the current test state/stage of the sample.
            /// </summary>
            public LevelSensitivityAdjustmentState TestState
            {
                get;
                set;
            }
        }

    }
}
