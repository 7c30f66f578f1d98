namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Class used to describe results returned by Activity.GetData
    /// </summary>
    public class DataResult
    {
        /// <summary>
        /// Gets or sets the data item.
        /// </summary>
        /// <value>The data item.</value>
        public DataItem DataItem { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [no more response for last command].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [no more response for last command]; otherwise, <c>false</c>.
        /// </value>
        public bool NoMoreResponseForLastCommand { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to [resend last command].
        /// </summary>
        /// <value><c>true</c> if [resend last command]; otherwise, <c>false</c>.</value>
        public bool ResendLastCommand { get; set; }
        /// <summary>
        /// Leaves DataItem null; callers assign it, as SetDataActivity does.
        /// </summary>
        public DataResult()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DataResult"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="status">The status.</param>
        /// <param name="data">The data.</param>
        /// <param name="final">if set to <c>true</c> [final].</param>
        public DataResult(DataID id, DataItemState status, object data, bool final)
        {
            // Builds a fresh DataItem. The final flag marks that the last command will send no
            // more responses.
            DataItem = new DataItem();
            DataItem.ID = id;
            DataItem.Data = data;
            DataItem.Status = status;
            this.NoMoreResponseForLastCommand = final;
        }
    }
}
