/*
 * Data block that registers a single item, TypeBalance, giving it one empty DataItem when the
 * object is constructed.
 */
using System.Collections.Generic;

using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.Generic
{
    public class GenericData : DeviceDataBlock
    {
        private DataID[] dataID = new DataID[] { DataID.TypeBalance };
       
        public GenericData()
        {
            DataBlock = new Dictionary<DataID, DataItem>();
            foreach (DataID id in dataID) DataBlock.Add(id, new DataItem(id));
        }
    }
}
