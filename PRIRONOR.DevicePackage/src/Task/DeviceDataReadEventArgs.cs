/*
 * Carries one device read result to event handlers: a DataID, the value as an untyped object, a
 * validity flag and a Final flag, all settable after construction.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Task
{
    public class DeviceDataReadEventArgs : EventArgs
    {
        public DataID DataID { get; set; }
        public object DataValue { get; set; }
        public bool DataIsValid { get; set; }
        public bool Final { get; set; }

        public DeviceDataReadEventArgs(DataID id, bool valid, object data, bool final)
        {
            DataIsValid = valid;
            DataID = id;
            DataValue = data;
            Final = final;
        }
    }
}
