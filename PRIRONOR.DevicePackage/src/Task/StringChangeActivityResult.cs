using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Task
{
    /// <summary>
    /// Structure used to return results from a StringChangeActivity
    /// </summary>
    public class StringChangeActivityResult
    {
        /// <summary>
        /// The current setting of the equates string
        /// </summary>
        public virtual string CurrentSetting { get; set; }
        /// <summary>
        /// The status of the desired operation
        /// </summary>
        public ResponseStatus Status { get; set; }

        public DataItem Data { get; set; }
        /// <summary>
        /// Leaves Data null and Status at its default. The other constructor sets only Data.
        /// </summary>
        public StringChangeActivityResult() { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        public StringChangeActivityResult(DataItem dataItem)
        {
            this.Data = dataItem;
        }
    }
}
