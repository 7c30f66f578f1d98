/*
 * Holds the data read from a pH meter. The constructor gives each listed id one empty DataItem in
 * the dictionary. GetData never returns null, so callers such as IsPHMeter can test Status
 * directly.
 */
using System;
using System.Collections.Generic;

using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.PHMeter
{
    public class PHMeterData : DeviceDataBlock
    {
        private DataID[] dataID = new DataID[] { 
          DataID.Type,
          DataID.TypeOption,
          DataID.SNRTerminal,
          DataID.SNROption,
          DataID.SoftwareVersionTerminal,
          DataID.SoftwareVersionOption,
          DataID.LastServiceDate,
          DataID.NextServiceDate,
          DataID.TechVersion,
          DataID.ServiceMode,
          DataID.ProductionDate,
          DataID.InquirePowerUpTime
        };

        public PHMeterData()
        {
            DataBlock = new Dictionary<DataID, DataItem>();
            foreach (DataID id in dataID) DataBlock.Add(id, new DataItem(id));
        }

        /// <summary>
        /// An id that is not in the dictionary yields a new empty DataItem rather than null.
        /// </summary>
        public override DataItem GetData(DataID id)
        {
            DataItem dataItem = null;
            DataBlock.TryGetValue(id, out dataItem);
            if (dataItem == null) dataItem = new DataItem();
            return (dataItem);
        }

        public override DataItem SetData(DataID id, object value)
        {
            DataItem dataItem = new DataItem();

            dataItem = base.SetData(id, value);
            return (dataItem);
        }

        /// <summary>
        /// True only when TechVersion is Present and begins with "TF.". For example, "TF.2" gives
        /// true, while "AB.2" or a missing item gives false.
        /// </summary>
        public bool IsPHMeter()
        {
            DataItem dataItem = GetData(DataID.TechVersion);

            if (dataItem.Status == DataItemState.Present)
            {
                string techVersion = (string)dataItem.Data;

                if (techVersion.StartsWith("TF.")) return (true);
            }
 
            return (false);
        }
    }
}
