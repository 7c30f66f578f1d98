using System;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Task
{
    public class DeviceDataChangedEventArgs : EventArgs
    {
        private DataItem dataItem;
        /// <summary>
        /// Gets the data item.
        /// </summary>
        /// <value>The data item.</value>
        public DataItem DataItem
        {
            get
            {
                return dataItem;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDataChangedEventArgs"/> class.
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        public DeviceDataChangedEventArgs(DataItem dataItem)
        {
            // The item is fixed at construction because DataItem has no setter, though the
            // referenced object can still be changed.
            this.dataItem = dataItem;
        }
    }
}
