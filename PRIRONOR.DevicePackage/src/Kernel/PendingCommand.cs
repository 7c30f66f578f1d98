namespace PRIRONOR.DevicePackage.Kernel
{
    public class PendingCommand
    {
        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>The command.</value>
        public CommandID Command { get; set; }
        /// <summary>
        /// Gets or sets the arguments.
        /// </summary>
        /// <value>The arguments.</value>
        public CommandArgs Args { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="PendingCommand"/> class.
        /// </summary>
        /// <param name="cmd">The command.</param>
        /// <param name="args">The arguments.</param>
        public PendingCommand(CommandID cmd) : this(cmd, null)
        {
        }

        public PendingCommand(CommandID cmd, CommandArgs args)
        {
            // Pairs a command ID with its arguments. SetDataActivity passes both unchanged to
            // ExecuteCommand.Execute.
            this.Command = cmd;
            this.Args = args;
        }
    }
}
