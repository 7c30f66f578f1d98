/*
 * Holds an elapsed time as days, hours, minutes and seconds and formats it as colon-separated
 * text. The constructor used decides the layout once: the two-argument form zeroes minutes and
 * seconds and prints only days and hours.
 */
using System;

namespace PRIRONOR.DevicePackage.DataTypes
{
    public class OperatingTime
    {
        #region Properties

        public int Days { get; set; }

        public int Hours { get; set; }

        public int Minutes { get; set; }

        public int Seconds { get; set; }

        #endregion

        #region Constructor

        public OperatingTime(int days, int hours)
        {
            this.Days = days;
            this.Hours = hours;

            this.Minutes = 0;
            this.Seconds = 0;

            this.withMinutesAndSeconds = false;
        }

        public OperatingTime(int days, int hours, int minutes, int seconds)
        {
            this.Days = days;
            this.Hours = hours;

            this.Minutes = minutes;
            this.Seconds = seconds;

            this.withMinutesAndSeconds = true;
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Hours, minutes and seconds are padded to two digits but days are not: (3, 5) gives
            // 3:05 and (3, 5, 7, 9) gives 3:05:07:09.
            if (!this.withMinutesAndSeconds)
                return String.Format("{0}:{1:00}", this.Days, this.Hours);
            else
                return String.Format("{0}:{1:00}:{2:00}:{3:00}", this.Days, this.Hours, this.Minutes, this.Seconds);
        }
        #endregion

        #region privates

        /// <summary>
        /// Fixed at construction, so later assigning Minutes or Seconds does not switch a two-field
        /// instance to the four-field layout.
        /// </summary>
        private bool withMinutesAndSeconds;

        #endregion
    }
}
