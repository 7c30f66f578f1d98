namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// command configuration
    /// </summary>
    public class CommandConfiguration
    {
        /// <summary>
        /// restoreable
        /// </summary>
        public bool Restoreable { get; set; }

        /// <summary>
        /// command
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// restore command
        /// </summary>
        public string RestoreCommand { get; set; }

        /// <summary>
        /// restore data
        /// </summary>
        public object RestoreData { get; set; }

        /// <summary>
        /// parameterless constructor
        /// </summary>
        public CommandConfiguration()
        {
            // RestoreData is left null by both constructors.
            this.Command = string.Empty;
            this.Restoreable = false;
            // Restoreable starts false with an empty restore command; the second constructor takes
            // its values unchecked, nulls included.
            this.RestoreCommand = string.Empty;
        }

        /// <summary>
        /// constructor with values
        /// </summary>
        /// <param name="command">command</param>
        /// <param name="restoreable">restoreable</param>
        /// <param name="restoreCommand">restore command</param>
        public CommandConfiguration(string command, bool restoreable, string restoreCommand)
        {
            this.Command = command;
            this.Restoreable = restoreable;
            this.RestoreCommand = restoreCommand;
        }
    }
}
