using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Keeps running statistics over the Load values of a bound measurement list and reports the
    /// step the tare and load test is in. It raises change notifications for the UI through
    /// SetPropertyValue.
    /// </summary>
    public class USP41TareStatistics : USP41PropertyChangedNotification
    {
        private BindingList<USP41MeasurementData> listOfMeasurements;

        private double min;
        private double max;
        private double mean;
        private double standardDeviation;
        private bool deviationLessThan4D;
        private double relativeError;
        private double preTare;

        private USP41TareStatus status;
        private int maxSampleCount;
        private int acceptedTestCount;
        private bool processLocked;

        /// <summary>
        /// Static member used to increment the test counter.
        /// </summary>
        private static int testCounter;
        /// <summary>
        /// Threshold that Update compares the standard deviation against. It is set only through
        /// SetPoint4dOfBalance.
        /// </summary>
        private double point4dOfBalance;

        public USP41TareStatistics()
        {
            this.listOfMeasurements = null;
            this.maxSampleCount = 10;
            this.acceptedTestCount = 0;
        }

        #region INTERFACE PROPERTIES

        public int Count
        {
            get
            {
                if (this.listOfMeasurements == null)
                {
                    // -1 means no list is bound, which is different from a bound list with no
                    // items. New compares this value with maxSampleCount, so an unbound list
                    // passes that check.
                    return -1;
                }
                else
                {
                    return this.listOfMeasurements.Count;
                }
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
                // Update divides by zero readings when the first item has no Load, which makes the
                // mean NaN. That case is reported as 0.
                if (double.IsNaN(this.mean))
                {
                    return 0d;
                }
                else
                {
                    return this.mean;
                }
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

        /// <summary>
        /// Gets or sets the type of the test.
        /// </summary>
        /// <value>
        /// The type of the test.
        /// </value>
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

        /// <summary>
        /// Smallest net weight. Set this and don't use ReferenceWeight
        /// if there is no reference weight
        /// </summary>
        public double SmallestNetWeight{ get; set; }
        

        /// <summary>
        /// Gets or sets all measured values.
        /// </summary>
        /// <value>
        /// The list of measurements.
        /// </value>
        public BindingList<USP41MeasurementData> ListOfMeasurements
        {
            get
            {
                return this.listOfMeasurements;
            }
            // Statistics are recomputed only when the new list already has items. Later changes
            // come through ListChanged. The previous list is unsubscribed first.
            set
            {
                if (this.listOfMeasurements != null)
                {
                    this.listOfMeasurements.ListChanged -= new ListChangedEventHandler(this.ListOfMeasurements_ListChanged);
                }

                this.listOfMeasurements = value;
                if (this.listOfMeasurements != null)
                {
                    if (this.listOfMeasurements.Count > 0)
                    {
                        Update();
                    }
                    this.listOfMeasurements.ListChanged += new ListChangedEventHandler(this.ListOfMeasurements_ListChanged);
                }
            }
        }

        /// <summary>
        /// Reading this property recomputes the status on every get, so it always reflects the
        /// current list and lock state.
        /// </summary>
        public USP41TareStatus Status
        {
            get
            {
                this.UpdateStatus();
                return this.status;
            }
        }

        /// <summary>
        /// Gets or sets the maximum sample count for tare tests.
        /// </summary>
        /// <value>
        /// The maximum sample count.
        /// </value>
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
            get
            {
                return this.acceptedTestCount;
            }
            set
            {
                this.acceptedTestCount = value;
            }
        }

        public double PreTare
        {
            get
            {
                return this.preTare;
            }
            set
            {
                // The flag is set before the value, so even a PreTare of 0 counts as entered.
                // Clear and Undo therefore set it back to false explicitly after assigning 0.
                this.PreTareHasBeenSet = true;
                this.SetPropertyValue("PreTare", ref this.preTare, value);
            }
        }

        public bool PreTareCanBeZero { get; set; }

        public bool PreTareHasBeenSet { get; set; }

        #endregion

        #region INTERFACE OPERATIONS

        /// <summary>
        /// The counter is static and shared by every instance, so resetting it affects all of them.
        /// </summary>
        public static void ResetTestCounter()
        {
            USP41TareStatistics.testCounter = 0;
        }

        private static int GetNextTestCount()
        {
            return ++USP41TareStatistics.testCounter;
        }

        /// <summary>
        /// Accepts the result. Increases the accepted test count by 1.
        /// </summary>
        public void AcceptResult()
        {
            this.acceptedTestCount++;
        }

        /// <summary>
        /// Updates the status.
        /// </summary>
        private void UpdateStatus()
        {
            // The checks run in this order and the first match wins. An empty list waits for the
            // pre-tare before the lock is even looked at. A locked process comes next. Then a
            // missing pre-tare, the sample limit, and finally whether the last row still needs its
            // load. With no list bound the status stays Idle.
            this.status = USP41TareStatus.Idle;
            if (this.listOfMeasurements != null && this.listOfMeasurements.Count == 0 && !this.PreTareCanBeZero)
            {
                this.status = USP41TareStatus.WaitingForPreTare;
                return;
            }

            if (this.processLocked)
            {
                this.status = USP41TareStatus.ProcessIsLocked;
                return;
            }

            if (this.listOfMeasurements != null)
            {
                if (!this.PreTareHasBeenSet)
                {
                    this.status = USP41TareStatus.WaitingForPreTare;
                    return;
                }

                this.status = USP41TareStatus.WaitingForTare;

                USP41MeasurementData data = null;

                if (this.listOfMeasurements.Count > 0)
                {
                    data = this.listOfMeasurements.Last();
                }

                if (data != null)
                {
                    // The limit is reached only once the last sample has both a tare and a load. A
                    // row at the limit that is still missing its load keeps the status at
                    // WaitingForTare or WaitingForLoad.
                    if (this.Count == this.maxSampleCount && data.Tare != null && data.Load != null)
                    {
                        this.status = USP41TareStatus.SampleLimitReached;
                        return;
                    }

                    if (data.Tare != null)
                    {
                        if (data.Load == null)
                        {
                            this.status = USP41TareStatus.WaitingForLoad;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes mean, min, max and sample standard deviation from the leading rows that have
        /// a Load, and derives the relative error from them. The loop stops at the first row
        /// without a load, so any readings after that row are ignored.
        /// </summary>
        private void Update()
        {
            double sum = 0d;
            double sumOfSquare = 0d;
            double minimum = 0d;
            double maximum = 0d;
            double avg = 0d;
            double deviation = 0d;
            double relError = 0d;
            double load = 0d;

            int index = 0;
            bool dev_less_than_4d = false;

            foreach (USP41MeasurementData data in this.listOfMeasurements)
            {
                if (data.Load == null)
                {
                    break;
                }

                load = (double)data.Load;

                index++;
                sum += load;
                sumOfSquare += load * load;
                if (index == 1)
                {
                    minimum = load;
                    maximum = load;
                }
                else
                {
                    if (minimum > load)
                    {
                        minimum = load;
                    }

                    if (maximum < load)
                    {
                        maximum = load;
                    }
                }
            }

            // When index is 0 this divides by zero and gives NaN, which the Mean getter then
            // reports as 0.
            avg = sum / index;

            if (index > 1)
            {
                // Uses the one-pass form (sum of squares minus sum squared over n) divided by (n -
                // 1). Loads 1, 2 and 3 give 14 - 36/3 = 2, then 2/2 = 1, so the deviation is 1.
                // Abs stops rounding error from pushing the value slightly below zero before Sqrt.
                // The casts to decimal round to 16 places, but a value outside the decimal range
                // would throw OverflowException.
                double temp1 = Math.Abs(sumOfSquare - ((sum * sum) / index));
                double temp2 = (double)Math.Round((decimal)(temp1 / ((double)index - 1)), 16);
                deviation = (double)Math.Round((decimal)Math.Sqrt(temp2), 16);

                // This comparison runs only when there are two or more readings. With a single
                // reading the deviation stays 0 and the flag stays false.
                if (deviation < this.point4dOfBalance)
                {
                    dev_less_than_4d = true;
                }
                else
                {
                    dev_less_than_4d = false;
                }

            }


            // SmallestNetWeight is used when it is positive; otherwise ReferenceWeight is used. If
            // both are 0 the division below gives Infinity or NaN.
            var net = this.SmallestNetWeight >0 ? this.SmallestNetWeight : this.ReferenceWeight;
            

            if (dev_less_than_4d)
            {
                // Gives the relative error in percent as twice the spread over the net weight,
                // with the spread never below point4d. With point4d 0.00004 and net 0.1 the result
                // is 2 × 0.00004 × 100 / 0.1 = 0.08.
                relError = (2 * this.point4dOfBalance * 100) / net;
            }
            else
            {
                relError = (2 * deviation * 100) / net;
            }


            this.SetPropertyValue("Mean", ref this.mean, avg);
            this.SetPropertyValue("Min", ref this.min, minimum);
            this.SetPropertyValue("Max", ref this.max, maximum);
            // The trailing true argument is passed for the last three values but not for mean, min
            // and max. Its effect is decided in SetPropertyValue.
            this.SetPropertyValue("StandardDeviation", ref this.standardDeviation, deviation, true);
            this.SetPropertyValue("DeviationLessThan4D", ref this.deviationLessThan4D, dev_less_than_4d, true);
            this.SetPropertyValue("RelativeError", ref this.relativeError, relError, true);
        }

        /// <summary>
        /// Clears this instance. Removes measurements and resets all indicators.
        /// </summary>
        public void Clear()
        {

            // The list is cleared in place, so it stays bound and keeps its ListChanged handler.
            if (this.listOfMeasurements != null)
            {
                this.listOfMeasurements.Clear();
            }

            // Assigning PreTare sets PreTareHasBeenSet to true, so the flag has to be reset after
            // this line, not before it.
            this.PreTare = 0d;
            this.processLocked = false;
            this.PreTareCanBeZero = false;
            this.PreTareHasBeenSet = false;
            this.SetPropertyValue("Mean", ref this.mean, 0d, true);
            this.SetPropertyValue("Min", ref this.min, 0d, true);
            this.SetPropertyValue("Max", ref this.max, 0d, true);
            this.SetPropertyValue("StandardDeviation", ref this.standardDeviation, 0d, true);
            this.SetPropertyValue("DeviationLessThan4D", ref this.deviationLessThan4D, false, true);
            this.SetPropertyValue("RelativeError", ref this.relativeError, 0d, true);
            this.NotifyPropertyChanged(new PropertyChangedEventArgs("Count"));
        }

        /// <summary>
        /// Removes the last member of the measurement list. 
        /// Unlocks the statistics process, thus the last measured data can be overwritten.
        /// </summary>
        public void Undo()
        {

            if (this.processLocked)
            {
                this.processLocked = false;
            }

            // Takes back one step at a time: a load is erased first, and the row itself is removed
            // only once it has no load. This call throws if no list is bound.
            if (this.listOfMeasurements.Count > 0)
            {
                var index = this.listOfMeasurements.Count - 1;
                double? load = this.listOfMeasurements[index].Load;

                if (load != null)
                {
                    // Setting Load to null raises ItemChanged for Load, which makes Update
                    // recompute the statistics without this reading.
                    this.listOfMeasurements[index].Load = null;
                }
                else
                {
                    this.listOfMeasurements.Remove(this.listOfMeasurements[index]);
                }

                if (this.listOfMeasurements.Count == 0)
                {
                    this.PreTareCanBeZero = false;
                }
            }
            else
            {
                this.PreTare = 0d;
                this.PreTareCanBeZero = false;
            }

            this.UpdateStatus();
        }

        /// <summary>
        /// Locks the process. Prevents any new data to be added or any data to be changed.
        /// </summary>
        public void LockProcess()
        {
            this.processLocked = true;
        }

        /// <summary>
        /// Unlocks the process. Allows new data to be added.
        /// </summary>
        public void UnlockProcess()
        {
            this.processLocked = false;
        }

        /// <summary>
        /// Starts the new test. Clears the list of measurements.
        /// </summary>
        public void StartNewProcess()
        {
            // The list reference is dropped before Clear, so the old list is not emptied. Until a
            // new list is assigned, New, Undo and the get and set methods throw
            // NullReferenceException, while Status reports Idle.
            if (this.listOfMeasurements != null)
            {
                this.listOfMeasurements.ListChanged -= new ListChangedEventHandler(this.ListOfMeasurements_ListChanged);
            }

            this.listOfMeasurements = null;
            this.Clear();
        }

        /// <summary>
        /// Adds a new measurement data in the measurements list.
        /// </summary>
        /// <returns>the amount of total measurements after the addition.</returns>
        public int New()
        {
            if (!this.processLocked)
            {
                // When the process is locked or the limit is reached, nothing is added and the
                // current count is returned unchanged.
                if (this.Count < this.maxSampleCount)
                {
                    // Each new row gets the one-based position it will occupy and starts with no
                    // tare and no load.
                    this.listOfMeasurements.Add(new USP41MeasurementData(this.listOfMeasurements.Count + 1, null, null));

                    this.NotifyPropertyChanged(new PropertyChangedEventArgs("Count"));
                }
            }

            return this.listOfMeasurements.Count;
        }

        public void SetTare(int index, double? value)
        {
            if (!this.processLocked)
            {
                // Negative indexes are not rejected by this check and would throw from the list
                // indexer. The same applies to the other index-based accessors below.
                if (this.listOfMeasurements.Count > 0 && index < this.listOfMeasurements.Count)
                {
                    this.listOfMeasurements[index].Tare = value;
                }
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
            if (!this.processLocked)
            {
                if (this.listOfMeasurements.Count > 0 && index < this.listOfMeasurements.Count)
                {
                    this.listOfMeasurements[index].Load = value;
                }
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
            // Notifies under the name RoundingErrorPoint4d, not Point4dOfBalance, so bindings have
            // to use that name.
            this.SetPropertyValue("RoundingErrorPoint4d", ref this.point4dOfBalance, value, true);
        }

        /// <summary>
        /// Gets USP factor. Multiplies with this value the maximum load value to calculate the minimum weight.
        /// </summary>
        /// <returns>0 if a multiplier cannot be calculated</returns>
        public double GetUSPFactor()
        {
            double retVal = 0d;
            double deviation = this.standardDeviation;

            // Only test type 2 replaces a deviation below point4d with point4d itself.
            if (this.TestType == 2 && this.deviationLessThan4D)
            {
                deviation = this.Point4dOfBalance;
            }

            retVal = this.ExpansionFactor * deviation;

            // When ReferenceWeight is 0 the factor cannot be calculated and 0 is returned.
            if (this.ReferenceWeight == 0d)
            {
                return 0d;
            }

            retVal /= this.ReferenceWeight;
            return retVal;
        }

        /// <summary>
        /// Gets USP accuracy rounded replaces ROUNDED USPAccuracy
        /// </summary>
        /// <returns>0 if a accuracy cannot be calculated</returns>
        public double GetUSPAccuracyRounded()
        {
            int nks = 0;
            double limit = 0;

            return this.GetUSPAccuracyRounded(ref nks, ref limit);
        }


        /// <summary>
        /// Gets USP accuracy, scaled to limit*100 
        /// (first character before point, and limit digits behind point).
        /// </summary>
        /// <param name="nks">Counter for releavnt digits to calculate limit.</param>
        /// <param name="limit">Percentual limit value.</param>
        /// <returns>0 if a accuracy cannot be calculated</returns>
        public double GetUSPAccuracyRounded(ref int nks, ref double limit)
        {
            double retVal = 0d;
            double songe = 0d;

            limit = 0;
            nks = 0;

            double temp = 0d;
            // Type 0 compares against a limit of 0.149 and rounds to 1 decimal; type 1 uses 0.1
            // and 2 decimals. Any other type rounds to a whole number.
            switch (this.TestType)
            {
                case 0: // tp_ReferenceWeighing - Eichklasse 1
                    limit = 0.149d;
                    nks = 1;
                    break;
                case 1: // tp_AdjustmentTest - Eichklasse 2
                    limit = 0.1d;
                    nks = 2;
                    break;
                default:
                    limit = 0d;
                    nks = 0;
                    break;
            }

            songe = this.relativeError;

            // Round songe only considering criterion digit                
            temp = Math.Pow(10, nks);
            // Rounds half up by adding 0.5 and truncating: 0.149 with one decimal gives (int)1.99
            // = 1, so the result is 0.1. For negative values the truncation rounds toward zero
            // instead.
            int round = (int)(songe * temp + 0.5);
            songe = round / temp;

            retVal = songe;
            return retVal;
        }

        /// <summary>
        /// Gives the minimum mass as 2000 times the standard deviation
        /// (or times 0.4 d for test type 2 when the deviation is below it).
        /// </summary>
        /// <param name="relativeErrorLimit">Relative error limit, in percentage.</param>
        /// <returns>0 if the minimum mass cannot be calculated</returns>
        public double GetCalcMinWeight(double relativeErrorLimit)
        {
            double retVal = 0d;
            double songe = this.standardDeviation;

            if (this.TestType == 2 && this.deviationLessThan4D)
            {
                songe = this.Point4dOfBalance;
            }

            // The relativeErrorLimit argument is not used. The factor is fixed, so a deviation of
            // 0.00002 gives 2000 × 0.00002 = 0.04.
            retVal = 2000d * songe;

            return retVal;
        }

        /// <summary>
        /// Forces the statistic data changed notification.
        /// 
        /// Note: This method has been coded to issue notifications the moment the adapter is loaded
        /// and all the controls must have the correct data, the same data that is reflected in the
        /// measurement list grid
        /// </summary>
        public void ForceStatisticDataChangedNotification()
        {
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

        #region EVENT HANDLERS

        private void ListOfMeasurements_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only edits to Load trigger a recompute. Adding or removing rows does not, so their
            // effect on the statistics shows up only after the next Load change. This code reads
            // e.PropertyDescriptor without a null check.
            if (ListChangedType.ItemChanged == e.ListChangedType && e.PropertyDescriptor.Name == "Load")
            {
                Update();
            }
        }

        #endregion
    }
}
