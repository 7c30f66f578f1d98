/*
 * Holds one numbered measurement: a tare and a load reading, either of which may be absent, plus
 * their difference. Clearing either reading clears the difference at once and raises a change
 * notice for Difference. Setting a reading to a value does not recompute the difference; callers
 * call UpdateDifference for that.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public class MeasurementData : PropertyChangedNotification
    {
        public MeasurementData(int number, double? tare, double? load)
        {
            this.number = number;
            this.tare = tare;
            this.load = load;
            this.difference = null;
        }

        public int Number
        {
            get { return number; }
        }

        public double? Tare
        {
            get { return tare; }
            set
            {
                SetPropertyValue(nameof(Tare), ref this.tare, value);
                // Only a null value clears Difference here. A new non-null reading leaves the old
                // Difference in place until UpdateDifference runs.
                if (!value.HasValue)
                {
                    this.difference = null;
                    NotifyPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Difference)));
                }
            }
        }

        public double? Load
        {
            get { return load; }
            set
            {
                SetPropertyValue(nameof(Load), ref this.load, value);
                if (!value.HasValue)
                {
                    this.difference = null;
                    NotifyPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Difference)));
                }
            }
        }

        public double? Difference
        {
            get { return difference; }
        }

        public void UpdateDifference()
        {
            // If either reading is missing the result is null; otherwise it is load minus tare.
            // For example, tare 10.0 and load 12.5 give 2.5.
            if (!this.tare.HasValue || !this.load.HasValue)
            {
                this.difference = null;
            }
            else
            {
                this.difference = this.load - this.tare;
            }

            NotifyPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Difference)));
        }

        private readonly int number;
        private double? tare;
        private double? load;
        private double? difference;
    }
}
