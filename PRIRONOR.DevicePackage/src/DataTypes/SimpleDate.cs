/*
 * Stores a day, month and year as plain integers with no range checks, parses them from
 * fixed-position text and prints them in one of three layouts chosen by Format. Parse always
 * returns an instance in the default day-month-year layout, whatever order the input used.
 */
using System;
using System.Linq;

namespace PRIRONOR.DevicePackage.DataTypes
{
    public class SimpleDate
    {
        #region Properties

        public int Day
        { get; set; }

        public int Month
        { get; set; }

        public int Year
        { get; set; }

        public OutputFormat Format
        { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SimpleDate()
        {
            // Both constructors set DayMonthYear explicitly; without this, Format would hold
            // MonthDayYear, the enum's zero value.
            this.Format = OutputFormat.DayMonthYear;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="month">The month</param>
        /// <param name="year">The year</param>
        public SimpleDate(int day, int month, int year)
        {
            this.Format = OutputFormat.DayMonthYear;

            this.Day = day;
            this.Month = month;
            this.Year = year;
        }

#endregion

        #region Methods

        /// <summary>
        /// Parses date from the specified string.
        /// </summary>
        /// <param name="date">The string from which to parse.</param>
        /// <returns></returns>
        public static SimpleDate Parse(string date)
        {
            // Check Format
            bool isFmtDay_Month_Year = date.IndexOf('.') > 0;

            // day_1 ends up as the day and day_2 as the month. A '.' after the first character
            // selects day-first order, so 05.03.2021 gives day 5, month 3, year 2021. Any other
            // input is read month-first, so 03/05/2021 gives the same date. Day and month must be
            // two digits at positions 0-1 and 3-4, and the year is everything from position 6;
            // shorter or non-numeric parts throw from Substring or int.Parse.
            int day_1 = 0;
            int day_2 = 0;
            int year = 0;

            // Set the day
            if (isFmtDay_Month_Year)
            {
                day_1 = int.Parse(date.Substring(0, 2));
            }
            else
            {
                day_2 = int.Parse(date.Substring(0, 2));
            }

            // Set month
            if (isFmtDay_Month_Year)
            {
                day_2 = int.Parse(date.Substring(3, 2));
            }
            else
            {
                day_1 = int.Parse(date.Substring(3, 2));
            }

            // Set the year.
            year = int.Parse(date.Substring(6));

            // Create simple date object.
            return new SimpleDate(day_1, day_2, year);
        }

        /// <summary>
        /// Returns a string representation of the date.
        /// </summary>
        public override string ToString()
        {
            // Day and month are not zero-padded, so 5 March 2021 prints as 5.3.2021 or 3/5/2021; a
            // Format outside the three enum values returns an empty string.
            string strDate = string.Empty;

            switch (this.Format)
            {
                case OutputFormat.DayMonthYear:
                    strDate = string.Format("{0}.{1}.{2}", this.Day, this.Month, this.Year);
                    break;

                case OutputFormat.MonthDayYear:                
                    strDate = string.Format("{0}/{1}/{2}", this.Month, this.Day, this.Year);
                    break;

                case OutputFormat.YearMonthDay:
                    strDate = string.Format("{0}.{1}.{2}", this.Year, this.Month, this.Day);
                    break;
            }

            return strDate;
        }

        #endregion

        #region Support Data Types

        public enum OutputFormat
        {
            MonthDayYear = 0,
            DayMonthYear = 1,
            YearMonthDay = 2
        }
        #endregion
    }
}
