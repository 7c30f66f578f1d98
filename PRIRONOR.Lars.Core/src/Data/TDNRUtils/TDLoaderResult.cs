using System;

namespace PRIRONOR.Lars.Core.Data.TDNRUtils
{
    /// <summary>
    /// Progress report raised while a binary is loaded into a balance. Flags tells the receiver
    /// which of the other fields to act on.
    /// </summary>
    public class TDLoaderResult
    {

        /// <summary>
        /// Values used for the <see cref="Flags"/> property.
        /// </summary>
        public enum FlagValues
        {
            /// <summary>
            /// No flags.
            /// </summary>
            None = 0x00,

            /// <summary>
            /// Initialize the hardware progress bar.
            /// </summary>
            InitializeProgressBar = 0x01,

            /// <summary>
            /// Increment the value of the hardware progress bar.
            /// </summary>
            StepProgressBar = 0x02,

            /// <summary>
            /// Set the value of the hardware progress bar.
            /// </summary>
            SetProgressBar = 0x04,

            /// <summary>
            /// Display how many commands was unkown for this binary file.
            /// </summary>
            ShowUnknownCommands= 0x08,

            /// <summary>
            /// Display successfull download text for Tigris devices.
            /// </summary>
            ShowSuccessfulDownloadTigris = 0x10,

            /// <summary>
            /// Display successfull download text for Lotus devices. 
            /// </summary>
            ShowSuccessfulDownloadLotus = 0x20,

            /// <summary>
            /// Display successfull download text for other devices.
            /// </summary>
            ShowSuccessfulDownloadOthers = 0x40,

            /// <summary>
            /// Load is changing state (starting, Successfull download or unsuccessfull download)
            /// </summary>
            LoadStateChange = 0x80
        }

        /// <summary>
        /// Gets or sets the load state
        /// </summary>
        public TDLoaderStatus State { get; set; }

        /// <summary>
        /// Gets or sets the progress min
        /// </summary>
        public int ProgressMin { get; set; }

        /// <summary>
        /// Gets or sets the progress max
        /// </summary>
        public int ProgressMax { get; set; }

        /// <summary>
        /// Gets or sets the progress value
        /// </summary>
        public int Progress { get; set; }

        /// <summary>
        /// Gets or sets if the balance is disconnected after 
        /// a load
        /// </summary>
        public bool DisconnectBalance { get; set; }

        /// <summary>
        /// Gets or sets the flags
        /// </summary>
        public int Flags { get; set; }

        /// <summary>
        /// Gets or sets the unkown Tigtis commands after a load
        /// </summary>
        public int TigrisLotusUnkownCommands { get; set; }
    }

}
