using System.Collections.Generic;

namespace PRIRONOR.DevicePackage.Kernel
{
    public struct ResponseItem
    {
        /// <summary>
        /// The identifier
        /// </summary>
        public int ID;
        /// <summary>
        /// The item
        /// </summary>
        public string Item;
        /// <summary>
        /// The status
        /// </summary>
        public DataItemState Status;
        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseItem"/> struct.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="item">The item.</param>
        /// <param name="state">The state.</param>
        public ResponseItem(int id, string item, DataItemState state)
        {
            // ID, text and state of one parsed item. As a struct it is copied on read from a list,
            // so a changed element must be written back.
            this.ID = id;
            this.Item = item;
            this.Status = state;
        }
    }
    /// <summary>
    /// List of ResponseItem with no extra members; CommandResult.Items uses this type.
    /// </summary>
    public class ResponseItems : List<ResponseItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseItems"/> class.
        /// </summary>
        public ResponseItems()
            : base()
        {
        }
    }
}
