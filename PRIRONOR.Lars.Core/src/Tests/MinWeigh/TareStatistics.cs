/*
 * Collects tare/load measurement pairs and derives their statistics: minimum, maximum, mean,
 * sample standard deviation and a relative error scaled by ExpansionFactor. The measurement list
 * is attached from outside and watched through its ListChanged event, so the figures are
 * recomputed whenever an entry's Difference changes. Status is recomputed on every read from the
 * pre-tare flags, the lock and the last entry, and tells callers which input comes next. The USP
 * and minimum-weight helpers read the stored figures, so they reflect the last recomputation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    [Serializable]
    public class TareStatistics : PropertyChangedNotification
    {
        #region FIELDS

        /// <summary>
        /// Null until a list is attached; Count reports -1 in that state, which tells "no list"
        /// apart from an empty one.
        /// </summary>
        private BindingList<MeasurementData> listOfMeasurements;

        private double min;

        private double max;

        private double mean;

        private double standardDeviation;

        private bool deviationLessThan4D;

        private double relativeError;

        private double preTare;

        private TareStatus status;

        private int maxSampleCount;

        private int acceptedTestCount;

        /// <summary>
        /// Blocks New, SetTare and SetLoad; cleared by UnlockProcess, Undo and Clear.
        /// </summary>
        private bool processLocked;

        /// <summary>
        /// Static, so the counter is shared by every instance; ResetTestCounter returns it to 0.
        /// </summary>
        private static int testCounter;

        private double point4dOfBalance;

        #endregion

        #region CONSTRUCTORS

        public TareStatistics()
        {
            listOfMeasurements = null;

            // Default limit 10 tares
            this.maxSampleCount = 10;

            // Only AcceptResult raises this; Clear and StartNewProcess leave it unchanged.
            this.acceptedTestCount = 0;
        }

        #endregion

        #region PROPERTIES

        public int Count
        {
            get
            {
                if (this.listOfMeasurements == null)
                {
                    return -1;
                }

                return this.listOfMeasurements.Count;
            }
        }

        public double Min
        {
            get { return this.min; }
        }

        public double Max
        {
            get { return this.max; }
        }

        public double Mean
        {
            get
            {
                // A recomputation with no valid entries divides 0 by 0 and stores NaN; callers see
                // 0 instead.
                if (double.IsNaN(this.mean))
                {
                    return 0;
                }
                return this.mean;
            }
        }

        public double StandardDeviation
        {
            get { return this.standardDeviation; }
        }

        public double RelativeError
        {
            get { return this.relativeError; }
        }

        public int ExpansionFactor { get; set; }

        public int TestType { get; set; }

        public bool DeviationLessThan4D
        {
            get { return this.deviationLessThan4D; }
        }

        public double Point4dOfBalance
        {
            get { return this.point4dOfBalance; }
        }

        public double ReferenceWeight { get; set; }

        public BindingList<MeasurementData> ListOfMeasurements
        {
            get { return this.listOfMeasurements; }
            set
            {
                if (this.listOfMeasurements != null)
                {
                    this.listOfMeasurements.ListChanged -= ListOfMeasurements_ListChanged;
                }

                this.listOfMeasurements = value;
                // A non-empty list is evaluated at once, and the handler keeps the statistics
                // current when Difference changes later. The previous list is unsubscribed first.
                if (this.listOfMeasurements != null)
                {
                    if (this.listOfMeasurements.Count > 0)
                    {
                        this.Update();
                    }

                    this.listOfMeasurements.ListChanged += new ListChangedEventHandler(ListOfMeasurements_ListChanged);
                }
            }
        }

        /// <summary>
        /// Recomputed on every read, so it reflects the list and flags at that moment.
        /// </summary>
        public TareStatus Status
        {
            get
            {
                this.UpdateStatus();
                return this.status;
            }
        }

        [DefaultValue(10)]
        public int MaxSampleCount
        {
            get
            {
                return this.maxSampleCount;
            }
            set
            {
                this.SetPropertyValue("MaxSampleCount", ref this.maxSampleCount, value);
            }
        }

        public int AcceptedTestCount
        {
            get { return this.acceptedTestCount; }
        }

        public double PreTare
        {
            get { return this.preTare; }
            set
            {
                // Any assignment, including 0, marks the pre-tare as set.
                this.PreTareHasBeenSet = true;
                this.SetPropertyValue("PreTare", ref this.preTare, value);
            }
        }

        public bool PreTareCanBeZero { get; set; }

        public bool PreTareHasBeenSet { get; set; }
        #endregion

        #region METHODS

        public static void ResetTestCounter()
        {
            TareStatistics.testCounter = 0;
        }

        private static int GetNextTestCount()
        {
            // Pre-increments, so the first call after a reset returns 1.
            return TareStatistics.testCounter = TareStatistics.testCounter + 1;
        }

        public void AcceptResult()
        {
            this.acceptedTestCount++;
        }

        private void UpdateStatus()
        {
            // Idle remains only when no list is attached and the process is not locked.
            this.status = TareStatus.Idle;

            // Checked before the lock, so an empty list with a zero pre-tare that may not be zero
            // reports WaitingForPreTare even while locked.
            if (this.listOfMeasurements != null && this.listOfMeasurements.Count == 0 && this.preTare == 0 && !this.PreTareCanBeZero)
            {
                this.status = TareStatus.WaitingForPreTare;
                return;
            }

            if (this.processLocked)
            {
                this.status = TareStatus.ProcessIsLocked;
                return;
            }

            if (this.listOfMeasurements != null)
            {
                if (!this.PreTareHasBeenSet)
                {
                    this.status = TareStatus.WaitingForPreTare;
                    return;
                }

                // Default once the pre-tare is set; the checks below refine it from the last entry
                // only.
                this.status = TareStatus.WaitingForTare;

                MeasurementData measurementData = null;
                if (this.listOfMeasurements.Count > 0)
                {
                    measurementData = this.listOfMeasurements.Last();
                }

                if (measurementData != null)
                {
                    // The limit counts only when the last entry holds both values, so a full list
                    // whose last entry still lacks a load reports WaitingForLoad.
                    if (this.Count == this.maxSampleCount &&
                        measurementData.Tare != null && measurementData.Load != null)
                    {
                        this.status = TareStatus.SampleLimitReached;
                        return;
                    }

                    if (measurementData.Tare != null && measurementData.Load == null)
                    {
                        this.status = TareStatus.WaitingForLoad;
                    }
                }
            }
        }

        private void Update()
        {
            double sum1 = 0;
            double sum2 = 0;
            double min = 0;
            double max = 0;
            double mean;
            double deviation;
            double relativeError;

            int numOfValidElements = 0;
            double element;

            double measuredDeviation = 0;

            // The sums build a sample standard deviation in one pass, e.g. Differences 10.0, 10.2,
            // 9.8 give sum1 = 30, sum2 = 300.08, (300.08 − 900/3)/2 = 0.04 and a deviation of 0.2.
            foreach (MeasurementData testData in this.listOfMeasurements)
            {
                if (testData.Difference == null)
                {
                    // Stops at the first entry without a Difference, so only the leading run of
                    // complete entries is counted.
                    break;
                }

                element = (double)(testData as MeasurementData).Difference;

                numOfValidElements++;
                sum1 += element;
                sum2 += (element * element);

                if (numOfValidElements == 1)
                {
                    min = element;
                    max = element;
                }
                else
                {
                    if (min > element)
                    {
                        min = element;
                    }

                    if (max < element)
                    {
                        max = element;
                    }
                }
            }

            mean = sum1 / numOfValidElements;

            bool deviationLess4D = false;
            deviation = 0.0;

            if (numOfValidElements > 1)
            {
                // Abs keeps rounding error in sum2 − sum1²/n from making the root of a negative
                // number.
                deviation = Math.Sqrt(Math.Abs(sum2 - sum1 * sum1 / numOfValidElements) / (numOfValidElements - 1));
                measuredDeviation = deviation;

                if (measuredDeviation < this.Point4dOfBalance)
                {
                    // For test type 2 a deviation below Point4dOfBalance is raised to that value
                    // for the relative error only; StandardDeviation still gets the measured
                    // value.
                    if (this.TestType == 2) measuredDeviation = this.Point4dOfBalance;
                    deviationLess4D = true;
                }
                else
                {
                    deviationLess4D = false;
                }
            }

            // Deviation × ExpansionFactor × 100 / mean, e.g. deviation 0.2, ExpansionFactor 2,
            // mean 10 give 0.2 × 200 / 10 = 4.
            relativeError = (numOfValidElements == 0) ? 0 : ((this.TestType == 2) ? measuredDeviation : deviation) * (this.ExpansionFactor * 100) / mean;

            this.SetPropertyValue("Mean", ref this.mean, mean);
            this.SetPropertyValue("Min", ref this.min, min);
            this.SetPropertyValue("Max", ref this.max, max);
            this.SetPropertyValue("StandardDeviation", ref this.standardDeviation, deviation, true);
            this.SetPropertyValue("DeviationLessThan4D", ref this.deviationLessThan4D, deviationLess4D, true);
            this.SetPropertyValue("RelativeError", ref this.relativeError, relativeError, true);
        }

        public void Clear()
        {
            if (this.listOfMeasurements != null)
            {
                // Clearing the list raises a reset, not an ItemChanged, so the handler does not
                // recompute and the statistics are zeroed explicitly below.
                this.listOfMeasurements.Clear();
            }

            this.PreTare = 0d;
            this.processLocked = false;
            this.PreTareCanBeZero = false;
            // Must follow the PreTare assignment, whose setter marks the pre-tare as set.
            this.PreTareHasBeenSet = false;

            this.SetPropertyValue("Mean", ref this.mean, 0, true);
            this.SetPropertyValue("Min", ref this.min, 0, true);
            this.SetPropertyValue("Max", ref this.max, 0, true);
            this.SetPropertyValue("StandardDeviation", ref this.standardDeviation, 0, true);
            this.SetPropertyValue("DeviationLessThan4D", ref this.deviationLessThan4D, false, true);
            this.SetPropertyValue("RelativeError", ref this.relativeError, 0, true);

            NotifyPropertyChanged(new PropertyChangedEventArgs("Count"));
        }

        public void Undo()
        {
            if (this.processLocked) this.processLocked = false;

            // Steps back one input: a set load is removed first, otherwise the whole last entry
            // goes, even if it holds a tare.
            if (this.listOfMeasurements.Count > 0)
            {
                int index = this.listOfMeasurements.Count - 1;
                if (this.listOfMeasurements[index].Load != null)
                {
                    this.listOfMeasurements[index].Load = null;
                }
                else
                {
                    this.listOfMeasurements.Remove(this.listOfMeasurements[index]);
                }
            }
            else if (this.preTare > 0 || this.PreTareCanBeZero)
            {
                this.PreTare = 0;
                this.PreTareCanBeZero = false;
            }

            this.UpdateStatus();
        }

        public void LockProcess()
        {
            this.processLocked = true;
        }

        public void UnlockProcess()
        {
            this.processLocked = false;
        }

        public void StartNewProcess()
        {
            if (this.listOfMeasurements != null)
            {
                // Detached before the list is dropped, so the old list keeps its entries and no
                // longer drives these statistics; Clear then only resets the figures and flags.
                this.listOfMeasurements.ListChanged -= ListOfMeasurements_ListChanged;
            }

            this.listOfMeasurements = null;
            this.Clear();
        }

        public int New()
        {
            // Ignored when locked or full; the current count is returned either way.
            if (!this.processLocked && this.Count < this.maxSampleCount)
            {
                // The new entry gets the 1-based number Count + 1 and no tare or load.
                this.listOfMeasurements.Add(new MeasurementData(this.listOfMeasurements.Count + 1, null, null));
                NotifyPropertyChanged(new PropertyChangedEventArgs("Count"));
            }

            return this.listOfMeasurements.Count;
        }

        public void SetTare(int index, double? value)
        {
            // Writes are ignored while locked; reads through GetTare and GetLoad are not.
            if (!this.processLocked && this.listOfMeasurements.Count > 0 && index < this.listOfMeasurements.Count)
            {
                this.listOfMeasurements[index].Tare = value;
            }
        }

        public double? GetTare(int index)
        {
            if (this.listOfMeasurements.Count > 0 && index < this.listOfMeasurements.Count)
            {
                return this.listOfMeasurements[index].Tare;
            }

            return null;
        }

        public void SetLoad(int index, double? value)
        {
            if (!this.processLocked && this.listOfMeasurements.Count > 0 && index < this.listOfMeasurements.Count)
            {
                this.listOfMeasurements[index].Load = value;
            }
        }

        public double? GetLoad(int index)
        {
            if (this.listOfMeasurements.Count > 0 && index < this.listOfMeasurements.Count)
            {
                return this.listOfMeasurements[index].Load;
            }

            return null;
        }

        public void SetPoint4dOfBalance(double value)
        {
            this.SetPropertyValue("RoundingErrorPoint4d", ref this.point4dOfBalance, value, true);
        }

        public double GetUSPFactor()
        {
            double uspFactor = 0;

            double msMeasHDiff = this.standardDeviation;
            // For test type 2 with a deviation below Point4dOfBalance, that value stands in for
            // the deviation, as in the relative error.
            if (this.TestType == 2 && this.deviationLessThan4D)
            {
                msMeasHDiff = this.Point4dOfBalance;
            }

            // ExpansionFactor × deviation / ReferenceWeight, e.g. 2 × 0.2 / 20 = 0.02.
            uspFactor = this.ExpansionFactor * msMeasHDiff;
            uspFactor /= this.ReferenceWeight;

            return uspFactor;
        }

        public double GetUSPAccuracyRounded()
        {
            int dummy1 = 0;
            double dummy2 = 0d;

            return this.GetUSPAccuracyRounded(ref dummy1, ref dummy2);
        }

        public double GetUSPAccuracyRounded(ref int nks, ref double limit)
        {
            double uspAccuracyRounded = 0;
            double uspAccuracy = 0;

            limit = 0;
            nks = 0;

            double uspRoundingFactor = 0;

            // Test type 0 rounds to one decimal, type 1 to two and any other to a whole number;
            // limit is only passed back to the caller.
            switch (this.TestType)
            {
                case 0:
                    limit = 0.149;
                    nks = 1;
                    break;

                case 1:
                    limit = 0.1;
                    nks = 2;
                    break;

                default:
                    limit = 0;
                    nks = 0;
                    break;
            }

            uspAccuracy = this.RelativeError;
            uspRoundingFactor = Math.Pow(10, nks);
            // Rounds half up by adding 0.5 and truncating, e.g. RelativeError 0.1234 with type 1
            // gives 12.34 + 0.5 = 12.84, truncated to 12, so 0.12.
            int uspIntermediateResult = (int)(uspAccuracy * uspRoundingFactor + 0.5);
            uspAccuracy = uspIntermediateResult / uspRoundingFactor;
            uspAccuracyRounded = uspAccuracy;

            return uspAccuracyRounded;
        }

        public double GetCalcMinWeight(double relativeErrorLimit)
        {
            double minWeight = 0;

            // A mean of 0 yields 0.
            if (this.mean == 0)
            {
                return minWeight;
            }

            double msMeasHDiff = this.standardDeviation;
            if (this.TestType == 2 && this.deviationLessThan4D)
            {
                msMeasHDiff = this.Point4dOfBalance;
            }

            // Deviation × ExpansionFactor × 100 / limit, e.g. 0.2 × 200 / 0.1 = 400.
            minWeight = msMeasHDiff * (this.ExpansionFactor * 100d) / relativeErrorLimit;

            return minWeight;
        }

        public void ForceStatisticDataChangedNotification()
        {
            // Raises change notices for all statistics without recomputing them, using the same
            // names the setters use.
            this.NotifyPropertyChanged("Count");
            this.NotifyPropertyChanged("Mean");
            this.NotifyPropertyChanged("Min");
            this.NotifyPropertyChanged("Max");
            this.NotifyPropertyChanged("StandardDeviation");
            this.NotifyPropertyChanged("DeviationLessThan4D");
            this.NotifyPropertyChanged("RelativeError");
            this.NotifyPropertyChanged("RoundingErrorPoint4d");
        }

        #endregion

        #region EVENTS

        private void ListOfMeasurements_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only a Difference change on an existing item recomputes; adding or removing items
            // does not.
            if (ListChangedType.ItemChanged == e.ListChangedType)
            {
                if (e.PropertyDescriptor.Name == "Difference")
                {
                    this.Update();
                }
            }
        }

        #endregion
    }
}
