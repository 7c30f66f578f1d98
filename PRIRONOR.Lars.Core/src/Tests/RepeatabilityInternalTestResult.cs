/*
 * Records an internal repeatability test as a list of series, each a
 * RepeatabilityInternalTestSample whose readings alternate between unloaded and loaded values, and
 * turns them into means, standard deviations and formatted strings. AddNewSample creates a series,
 * advances currentSampleIndex and gives the new series the result's Unit and NER at that moment;
 * CurrentSample then points at the newest series. Callers append readings through WeightValues,
 * because its getter hands out the list itself, and they fill the two difference lists the same
 * way. IsDone and IsSeriesDone treat a series as finished once it holds 2 × NumberOfMeasurements +
 * 1 readings.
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
    #region Repeatability text class

        /// <summary>
        /// Provides all status information about an internal repeatability test
        /// </summary>
        public class RepeatabilityInternalTestResult : TestResult
        {
            /// <summary>
            /// One series of readings. Even positions of the weights list hold readings without the
            /// weight and odd positions hold readings with it. For NumberOfMeasurements = 3 a
            /// finished series has 7 readings: positions 0, 2, 4 and 6 are unloaded and 1, 3 and 5
            /// are loaded, so there is one more unloaded reading than loaded.
            /// </summary>
            public class RepeatabilityInternalTestSample
            {
                /// <summary>
                /// Unit and ner are set only in the constructor and used only by the two string
                /// getters, so a series keeps the formatting it was created with even if the owning
                /// result changes later.
                /// </summary>
                PRIRONOR.DevicePackage.DataTypes.Unit unit;
                List<double> difference;
                List<double> averageDifference;
                /// <summary>
                /// Set in the constructor and never reassigned; the statistics properties read it
                /// directly and rely on it being non-null.
                /// </summary>
                List<PRIRONOR.DevicePackage.DataTypes.Weight> weights;
                int ner;

                public DateTime StartDateTime { get; set; }

                /// <summary>
                /// Returns the live list, not a copy, so adding to it is how readings enter a
                /// series.
                /// </summary>
                public List<PRIRONOR.DevicePackage.DataTypes.Weight> WeightValues
                {
                    get
                    {
                        return weights;
                    }
                }

                public List<DateTime> SampleTimestamps { get; set; }

                /// <summary>
                /// Created on first access, so callers can fill it without a null check;
                /// PrepForRecalculation clears it through this getter.
                /// </summary>
                public List<double> Difference
                {
                    get
                    {
                        if (difference == null)
                        {
                            difference = new List<double>();
                        }
                        return difference;
                    }
                }

                public List<double> AverageDifference
                {
                    get
                    {
                        if (averageDifference == null)
                        {
                            averageDifference = new List<double>();
                        }
                        return averageDifference;
                    }
                }

                /// <summary>
                /// Averages the odd positions only, which are the loaded readings. With readings at
                /// positions 0 to 6 it averages positions 1, 3 and 5.
                /// </summary>
                public double MeanWithWeight
                {
                    get
                    {
                        List<double> x = new List<double>();
                        for (int i = 1; i < weights.Count; i += 2)
                        {
                            x.Add(weights[i].Value);
                        }
                        return PRIRONOR.DevicePackage.Kernel.Utilities.Average(x.ToArray());
                    }
                }

                /// <summary>
                /// Averages the even positions, including the closing unloaded reading of a
                /// finished series.
                /// </summary>
                public double MeanWithoutWeight
                {
                    get
                    {
                        List<double> x = new List<double>();
                        for (int i = 0; i < weights.Count; i += 2)
                        {
                            x.Add(weights[i].Value);
                        }
                        return PRIRONOR.DevicePackage.Kernel.Utilities.Average(x.ToArray());
                       
                    }
                }

                /// <summary>
                /// Built from AverageDifference, not from Difference; StdDeviationOfDifference uses
                /// the same source.
                /// </summary>
                public double MeanOfDifference
                {
                    get
                    {
                        List<double> x = new List<double>();
                        // Reads through the property, so the list is created if it was never
                        // touched.
                        for (int i = 0; i < AverageDifference.Count; i++)
                        {
                            x.Add(AverageDifference[i]);
                        }
                        return PRIRONOR.DevicePackage.Kernel.Utilities.Average(x.ToArray());
                    }
                }

                /// <summary>
                /// Uses the same odd-position selection as MeanWithWeight, passed to
                /// StandardDeviation instead of Average.
                /// </summary>
                public double StdDeviationWithWeight
                {
                    get
                    {
                        List<double> x = new List<double>();
                        for (int i = 1; i < weights.Count; i += 2)
                        {
                            x.Add(weights[i].Value);
                        }
                        return PRIRONOR.DevicePackage.Kernel.Utilities.StandardDeviation(x.ToArray());
                    }

                }
                public double StdDeviationWithoutWeight
                {
                    get
                    {
                        List<double> x = new List<double>();
                        for (int i = 0; i < weights.Count; i += 2)
                        {
                            x.Add(weights[i].Value);
                        }
                        return PRIRONOR.DevicePackage.Kernel.Utilities.StandardDeviation(x.ToArray());
                    }
                }

                public double StdDeviationOfDifference
                {
                    get
                    {
                        List<double> x = new List<double>();
                        // Same as MeanOfDifference: reads through the property.
                        for (int i = 0; i < AverageDifference.Count; i++)
                        {
                            x.Add(AverageDifference[i]);
                        }
                        return PRIRONOR.DevicePackage.Kernel.Utilities.StandardDeviation(x.ToArray());
                    }
                }

                /// <summary>
                /// Maps an unloaded reading number to its list position, so index 2 reads position
                /// 4. Returns null for a negative index, an empty list or a position past the end,
                /// so a series that is still being filled yields null rather than throwing.
                /// </summary>
                public PRIRONOR.DevicePackage.DataTypes.Weight GetReadingWithoutWeight(int index)
                {
                    if (index > -1 && WeightValues.Count > 0)
                    {
                        index *= 2; 
                        if (index < WeightValues.Count)
                        {
                            return WeightValues[index];
                        }
                    }

                    return null;
                }

                /// <summary>
                /// The position is 2 × index + 1, so index 2 reads position 5; returns null when
                /// the index is negative or that reading is not yet recorded.
                /// </summary>
                public PRIRONOR.DevicePackage.DataTypes.Weight GetReadingWithWeight(int index)
                {
                    if (index > -1)
                    {
                        index = (index * 2) + 1;
                        if (WeightValues.Count > index)
                        {
                            return WeightValues[index];
                        }
                    }
                    return null;
                }

                /// <summary>
                /// Formats one Difference with one decimal fewer than ner: ner 4 gives 3 places,
                /// and ner 0 or below gives 0. An index outside the list throws from the List
                /// indexer.
                /// </summary>
                public string GetDifferenceAsString(int index)
                {
                    int number = ner;
                    if (ner > 0)
                    {
                        number--;
                    }
                    else
                    {
                        number = 0;
                    }
                    return Statistics.Format(Difference[index], number) + " " + unit;
                }

                /// <summary>
                /// Uses the full ner, unlike GetDifferenceAsString.
                /// </summary>
                public string GetAverageDifferenceAsString(int index)
                {
                    return Statistics.Format(AverageDifference[index], ner) + " " + unit;
                }

                /// <summary>
                /// Starts with empty weight and timestamp lists; the two difference lists stay null
                /// until first read.
                /// </summary>
                public RepeatabilityInternalTestSample(PRIRONOR.DevicePackage.DataTypes.Unit unit, int ner)
                {
                    this.unit = unit;
                    this.ner = ner;
                    weights = new List<PRIRONOR.DevicePackage.DataTypes.Weight>();
                    SampleTimestamps = new List<DateTime>();
                }
            }

            /// <summary>
            /// Initializes a new instance of the RepeatabilityInternalTestResult class.
            /// </summary>
            public RepeatabilityInternalTestResult()
            {
                TestParameters = new TestParameters();
                // -1 means no series yet. AddNewSample raises it to 0 when the first series is
                // added, which keeps it equal to the last list position.
                currentSampleIndex = -1;
            }

            private List<RepeatabilityInternalTestSample> samples;
            private int currentSampleIndex;

            public int StartDelay { get; set; }
            public int NumberOfPreweighings { get; set; }
            public int NumberOfInternalWeights { get; set; }
            public int NumberOfMeasurements { get; set; }
            public int NumberOfSeries { get; set; }
            public int StabilizationTime { get; set; }
            public string Customer { get; set; }
            public string Remarks { get; set; }
            public int IndexOfWeight { get; set; }
            
            /// <summary>
            /// Null when there are no series or the index is outside the list; the catch turns an
            /// out-of-range index into null instead of an exception.
            /// </summary>
            public RepeatabilityInternalTestSample CurrentSample
            {
                get
                {
                    if (samples != null && samples.Count > 0)
                    {
                        try
                        {
                            return samples[currentSampleIndex];
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            return null;
                        }
                    }

                    return null;
                }
            }

            public int NumberOfSamples
            {
                get
                {
                    if (samples != null)
                    {
                        return samples.Count;
                    }

                    return 0;
                }
            }

            public RepeatabilityInternalState State { get; set; }

            /// <summary>
            /// The &amp;&amp; short-circuits, so the reading count of CurrentSample is checked only
            /// once the number of series equals NumberOfSeries. With NumberOfSeries 2 and
            /// NumberOfMeasurements 5, the test is done when the second series holds 11 readings.
            /// </summary>
            public bool IsDone
            {
                get
                {
                    return (NumberOfSamples == NumberOfSeries) && (CurrentSample.WeightValues.Count == ((NumberOfMeasurements * 2) +1));
                }
            }

            /// <summary>
            /// Checks series index against the same 2n + 1 count. The index itself is not
            /// range-checked, and when there are no series the method returns false.
            /// </summary>
            public bool IsSeriesDone(int index)
            {
                if (samples != null && samples.Count>0)
                {
                    return (samples[index].WeightValues.Count == ((NumberOfMeasurements *2)+1));
                }
                return false;
            }
            /// <summary>
            /// Clears only the current series' difference lists and leaves its readings intact, so
            /// the differences can be worked out again.
            /// </summary>
            public void PrepForRecalculation()
            {
                CurrentSample.Difference.Clear();
                CurrentSample.AverageDifference.Clear();
            }

            /// <summary>
            /// These formatters use the result's current NER and Unit, not the values stored in the
            /// series, and they index into samples directly.
            /// </summary>
            public string GetMeanWithoutWeight(int index)
            {
                return Statistics.Format(samples[index].MeanWithoutWeight, NER) + " " + Unit;
            }
            public string GetMeanWithWeight(int index)
            {
                return Statistics.Format(samples[index].MeanWithWeight, NER) + " " + Unit;
            }

            public string GetMeanOfDifference(int index)
            {
                return Statistics.Format(samples[index].MeanOfDifference, NER) + " " + Unit;
            }

            public string GetStdDeviationWithoutWeight(int index)
            {
                return Statistics.Format(samples[index].StdDeviationWithoutWeight, NER) + " " + Unit;
            }

            public string GetStdDeviationWithWeight(int index)
            {
                return Statistics.Format(samples[index].StdDeviationWithWeight, NER) + " " + Unit;
            }

            public string GetStdDeviationOfDifference(int index)
            {
                return Statistics.Format(samples[index].StdDeviationOfDifference, NER) + " " + Unit;
            }

            /// <summary>
            /// Increments the index before appending, so it matches the new series' position in the
            /// list.
            /// </summary>
            public void AddNewSample()
            {
                currentSampleIndex++;

                if (samples == null)
                {
                    samples = new List<RepeatabilityInternalTestSample>();
                }


                samples.Add(new RepeatabilityInternalTestSample(Unit, NER));
                
            }

            /// <summary>
            /// Returns null when index is at or past the number of series.
            /// </summary>
            public RepeatabilityInternalTestSample GetSample(int index)
            {
                if (index < samples.Count)
                {
                    return samples[index];
                }

                return null;

            }
        }

        

    #endregion
}
