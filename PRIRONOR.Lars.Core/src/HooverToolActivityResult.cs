using PRIRONOR.DevicePackage.Kernel;
using System;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// This is the class providing the Result Implementation for Hoover Tool activity. This will be 
    /// assigned to each returned Event object to convey the result.
    /// </summary>
    public class HooverToolActivityResult : ActivityResult
    {
        #region Public Members

        /// <summary>
        /// Property for Hoover Tool start time
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Property for Hoover Tool end time
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Property for hoovering mode
        /// </summary>
        public HooverMode Mode { get; set; }

        /// <summary>
        /// Property for hoovering action status
        /// </summary>
        public HooverActivityAction Status { get; set; }

        /// <summary>
        /// Maintained outside this class and compared with the checkpoints by the sequences.
        /// </summary>
        public int TimeElapsedInSeconds { get; set; }

        /// <summary>
        /// Total planned run time in seconds, including any start delay.
        /// </summary>
        public int DurationInSeconds { get; set; }

        /// <summary>
        /// Property for current cycle
        /// </summary>
        public int CurrentCycle { get; set; }

        /// <summary>
        /// Property for total number of cycles
        /// </summary>
        public int TotalCycle { get; set; }

        public String MessageLog { get; set; }

        #endregion
        #region Constructors/Destructor

        /// <summary>
        /// Constructor for HooverToolActivityResult to provide initialization of hooving mode.
        /// </summary>
        /// <param name="inMode">Mode used for hoovering</param>
        public HooverToolActivityResult(HooverMode inMode)
        {
            Mode = inMode;
        }

        #endregion

        #region Public Methods

        public String GetTimeLeftAsString()
        {
            string timeToDisplay = "00:00:00";

            // Negative if elapsed time passes the duration; the initial default is always
            // overwritten.
            timeToDisplay = TimeSpan.FromSeconds(DurationInSeconds - TimeElapsedInSeconds).ToString();

            return timeToDisplay;
        }

        public String GetCycleStatusAsString()
        {
            // For example, "2 of 5".
            return CurrentCycle.ToString() + " of " + TotalCycle.ToString();
        }

        #endregion
    }
}
