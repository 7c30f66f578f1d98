using System;
using System.Linq;

namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Simple unit of interchange of information between instrument software and devices.
    /// Devices dynamically generate DataItems  when authenrticated requests are coming.
    /// The customer software convert DataItems from the device into widget "tokens" that are visualized
    /// and interpret in a way appropriate for GUI model.
    /// 
    /// In other places expression "data point" means the same what DataItem means.
    /// </summary>
    public class DataItem
    {
        /// <summary>
        /// Data identifier
        /// </summary>
        public DataID ID { get; set; }
        /// <summary>
        /// Data itself
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// Might be one of the following:
        ///         present - there are data in the Data parameter
        ///         not available - the device/driver didn't provide value
        ///         broken - the device reported error or problem with communication happened
        /// </summary>
        public DataItemState Status { get; set; }
        /// <summary>
        /// Obsolete. We are not in C.
        /// </summary>
        public DevicePackageError Error { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="id">identifier</param>
        /// <param name="data">data</param>
        /// <param name="state">state</param>
        public DataItem(DataID id, object data, DataItemState state)
        {
            ID = id;
            Data = data;
            Status = state;
            // Error is always reset to Err_None here; only the parameterless constructor skips
            // this.
            Error = DevicePackageError.Err_None;
        }

        /// <summary>
        /// A value given without a state is taken as present.
        /// </summary>
        public DataItem(DataID id, object data) : this(id, data, DataItemState.Present)
        { }

        /// <summary>
        /// An id alone means no value: Data is null and the state is NotAvailable.
        /// </summary>
        public DataItem(DataID id) : this(id, null, DataItemState.NotAvailable)
        { }

        /// <summary>
        /// Leaves every property at its type default, including Status and Error, so callers must
        /// set them before the item is read.
        /// </summary>
        public DataItem()
        { }
    }
}
