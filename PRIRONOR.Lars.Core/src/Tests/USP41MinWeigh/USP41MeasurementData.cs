/*
 * Holds one row of a weighing check and computes its outcome. A row is either a tare/load pair,
 * whose difference is load minus tare, or a linearity point, whose reading is compared with a
 * reference (CMV when given, else the load) within a tolerance of 0.05 % of the load. Setters
 * raise change notifications through the base class, and clearing any input to null also clears
 * Difference. Results are recomputed only when UpdateDifference or UpdateDifferenceLinearity is
 * called.
 */
using System;
using System.ComponentModel;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public class USP41MeasurementData : USP41PropertyChangedNotification
    {
        private int number;
        private Double? tare;
        private Double? load;
        private Double? difference;
        private Double? cmv;
        private Double? reading;
        private Double? tolerance;
        private Boolean? passed;
        /// <summary>
        /// Set by the linearity constructor; in UpdateDifferenceLinearity it picks CMV instead of
        /// load as the reference.
        /// </summary>
        public Boolean useCMV;

        /// <summary>
        /// Tare/load row; Difference stays null until UpdateDifference runs.
        /// </summary>
        public USP41MeasurementData(int number, Double? tare, Double? load)
        {
            this.number = number;
            this.tare = tare;
            this.load = load;
            this.difference = null;
        }

        /// <summary>
        /// Linearity row: reading starts as cmv when one is given (useCMV true), else as load
        /// (useCMV false).
        /// </summary>
        public USP41MeasurementData(int number, Double load, Double? cmv)
        {
            this.number = number;
            this.tare = null;
            this.load = load;
            this.cmv = cmv;
            if (cmv != null) { this.useCMV = true; this.reading = cmv; }
            else { this.useCMV = false; this.reading = load; }
        }

        public int Number { get { return number; } }

        public Double? Tare
        {
            get { return tare; }
            set
            {
                // Setting null also resets Difference and notifies it, so the shown difference
                // never refers to a removed input. Setting a value does not recompute Difference;
                // the other setters follow the same rule.
                SetPropertyValue<Double?>("Tare", ref tare, value);
                if (value == null)
                {
                    difference = null;
                    NotifyPropertyChanged(new PropertyChangedEventArgs("Difference"));
                }
            }
        }

        public Double? Load
        {
            get { return load; }
            set 
            {
                SetPropertyValue<Double?>("Load", ref load, value);
                if (value == null)
                {
                    difference = null;
                    NotifyPropertyChanged(new PropertyChangedEventArgs("Difference"));
                }
            }
        }

        public Double? Difference { get { return difference; } }

        public Double? CMV
        {
            get { return cmv; }
            set
            {
                SetPropertyValue<Double?>("CMV", ref cmv, value);
                if (value == null)
                {
                    difference = null;
                    NotifyPropertyChanged(new PropertyChangedEventArgs("Difference"));
                }
            }
        }
        public Double? Reading
        {
            get { return reading; }
            set
            {
                SetPropertyValue<Double?>("Reading", ref reading, value);
                if (value == null)
                {
                    difference = null;
                    NotifyPropertyChanged(new PropertyChangedEventArgs("Difference"));
                }
            }
        }
        public Double? Tolerance
        {
            get { return tolerance; }
            set
            {
                SetPropertyValue<Double?>("Tolerance", ref tolerance, value);
                if (value == null)
                {
                    difference = null;
                    NotifyPropertyChanged(new PropertyChangedEventArgs("Difference"));
                }
            }
        }

        public Boolean? Passed { get { return passed; } }

        /// <summary>
        /// Returns a check mark for a pass, a cross for a fail and null while the result is
        /// undecided.
        /// </summary>
        public String PassedAsString
        {
            get
            {
                if (passed == null)
                    return null;
                else
                    return passed == true ? "✔" : "✖";
            }
        }

        /// <summary>
        /// For example, tare 10.0 and load 10.5 give 0.5. Difference is notified even when its
        /// value is unchanged.
        /// </summary>
        public void UpdateDifference()
        {
            if (tare == null || load == null)
            {
                difference = null;
            }
            else
            {
                difference = load - tare;
            }
            NotifyPropertyChanged(new PropertyChangedEventArgs("Difference"));
        }
        /// <summary>
        /// Tolerance is load × 0.0005 in both branches. For example, load 100 gives 0.05, so a
        /// reading of 100.03 against a reference of 100.00 differs by 0.03 and passes. With CMV, a
        /// null reading yields a null difference and a null Passed.
        /// </summary>
        public void UpdateDifferenceLinearity()
        {
            try
            {
                if (useCMV)
                {
                    if (cmv == null || load == null)
                    {
                        difference = null;
                        passed = null;
                    }
                    else
                    {
                        difference = reading - cmv;
                        tolerance = load * 0.0005;
                        if (difference == null)
                            passed = null;
                        else
                            passed = Math.Abs(difference.Value) <= tolerance;
                    }

                }
                else
                {
                    if (reading == null || load == null)
                    {
                        difference = null;
                        passed = null;
                    }
                    else
                    {
                        difference = reading - load;
                        tolerance = load * 0.0005;
                        passed = Math.Abs(difference.Value) <= tolerance;
                    }
                }
                // The fields were set directly, bypassing the setters, so the three notifications
                // are raised here together. If an exception is caught, none of them is raised.
                NotifyPropertyChanged(new PropertyChangedEventArgs("Difference"));
                NotifyPropertyChanged(new PropertyChangedEventArgs("Tolerance"));
                NotifyPropertyChanged(new PropertyChangedEventArgs("Passed"));
            }
            catch
            { }

        }
    }
}
