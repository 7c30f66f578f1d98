namespace PRIRONOR.DevicePackage.Kernel
{
    public class CommandResult
    {
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public int ID { get; set; }
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public ResponseStatus Status { get; set; }
        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>The items.</value>
        public ResponseItems Items { get; set; }
        /// <summary>
        /// Gets or sets the raw data.
        /// </summary>
        /// <value>The raw data.</value>
        public string RawData { get; set; }
        /// <summary>
        /// Gets or sets the custom error.
        /// </summary>
        /// <value>The custom error.</value>
        public int CustomError { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandResult"/> class.
        /// </summary>
        /// <param name="response">The response.</param>
        public CommandResult(string response)
        {
            // Only RawData is set here. Status, Items, ID and CustomError keep their defaults
            // until assigned, so Items can be null.
            this.RawData = response;
        }
    }
}
