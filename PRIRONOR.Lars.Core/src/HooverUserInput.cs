using System;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Class for Hoover Tool input request from client.
    /// </summary>
    public class HooverUserInput
    {
        #region Public Members

        /// <summary>
        /// Property for Room name value
        /// </summary>
        public String Room { get; set; }

        /// <summary>
        /// Property for Floor value
        /// </summary>
        public String Floor { get; set; }

        /// <summary>
        /// Property for building name value
        /// </summary>
        public String Building { get; set; }

        /// <summary>
        /// Property for city name value
        /// </summary>
        public String City { get; set; }

        /// <summary>
        /// Property for country name value
        /// </summary>
        public String Country { get; set; }

        /// <summary>
        /// Property for file path name value
        /// </summary>
        public String FilePath { get; set; }

        /// <summary>
        /// Property for hoovering mode
        /// </summary>
        public HooverMode Mode { get; set; }

        /// <summary>
        /// Property for test duration in minutes
        /// </summary>
        public int DurationInMinutes { get; set; }

        /// <summary>
        /// Property for number of standard sequence repetitions
        /// </summary>
        public int Repetitions { get; set; }

        /// <summary>
        /// Property for start delay duration in minutes
        /// </summary>
        public int StartDelayInMinutes { get; set; }

        /// <summary>
        /// Property for fast mode on standard sequence
        /// </summary>
        public bool FastMode { get; set; }

        #endregion
    }
}
