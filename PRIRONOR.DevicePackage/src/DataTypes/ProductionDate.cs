using System;
using System.Globalization;

namespace PRIRONOR.DevicePackage.DataTypes
{
    /// <summary>
    /// Date decoded from a serial number; IsValid tells whether decoding succeeded.
    /// </summary>
    public class ProductionDate : SimpleDate
    {
        #region Properties

        public bool IsValid
        { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor, Default
        /// </summary>
        public ProductionDate()
        {
            this.IsValid = false;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="day">The day.</param>
        /// <param name="month">The month</param>
        /// <param name="year">The year</param>
        public ProductionDate(int day, int month, int year)
            : base(day, month, year)
        {
            this.IsValid = false;
        }

        /// <summary>
        /// Constuctor. Calculates the production date from the supplied serial number.
        /// </summary>
        /// <param name="serialNumber">Serial numer.</param>
        public ProductionDate(string serialNumber)
        {
            // Initialize values
            this.Year = 99;
            // 99 in every field marks an undecoded date if the constructor returns early.
            this.Month = 99;
            this.Day = 99;
            this.IsValid = false;


            DecodedSerialNumber serial;

            // Try to decode serial
            try
            {
                // Any decoding exception leaves the date at 99.99.99 and invalid.
                serial = new DecodedSerialNumber(serialNumber);
            }
            catch
            {
                return;
            }
            
            // Validate the serial decoding
            if (serial.ProductionYear == "Unknown" || serial.ProductionWeek == "Unknown")
                return;

            // Get week and year
            int week = Int32.Parse(serial.ProductionWeek);
            // Both values must be numeric here, since only the "Unknown" text is screened out
            // above.
            int year = Int32.Parse(serial.ProductionYear);
            // Weeks above 53 are rejected, since an ISO year has at most 53 weeks.
            if (week > 53)  
                return;

            // First day of the year
            DateTime date = new DateTime(year, 1, 1);
            // Moves to the Thursday of the week holding 1 January (Sunday counts as 0, so 4 - 0 =
            // 4 days on), since that Thursday decides which year owns the week.
            int day = 4 - (int)date.DayOfWeek;

            // Calculate the day of the week
            date = date.AddDays(day);

            // Get normailzed first week
            CultureInfo CurrentCulture = CultureInfo.CurrentCulture;
            System.Globalization.Calendar calendar = CurrentCulture.Calendar;
            // Week number of that Thursday under the first-four-day rule with Monday start.
            int FirstWeek = calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

            // Check the fist week
            if (FirstWeek <= 1)
                week -= 1;

            // Adding 7 times the amount of weeks
            date = date.AddDays(week * 7);

            // Go back three days until we get to the week day.
            date = date.AddDays(-3);

            // Example: year 2021, week 10. 1 January is a Friday (5), so day = -1 gives Thursday
            // 31 December 2020, week 53; week stays 10, +70 days gives 11 March, -3 gives Monday 8
            // March 2021.
            this.Year = date.Year;
            this.Month = date.Month;
            this.Day = date.Day;

            // Set time valid
            this.IsValid = true;
        }

        #endregion
    }
}
