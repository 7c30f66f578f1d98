/*
 * Base for per-device data stores keyed by DataID. A subclass fills DataBlock with one DataItem
 * per supported ID, and reads and writes then go through GetData and the SetData overloads, which
 * never add new keys. Helpers built on top read specific entries: TechVersion to recognise device
 * families by prefix, and AdjustBlocksInterest to test block numbers. A static check classifies
 * serial number strings.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices
{
    public abstract class DeviceDataBlock
    {
        #region Properties

        public long ID
        { get; set; }

        /// <summary>
        /// Not created here; a subclass must assign it before GetData, SetData, SetStatus or
        /// IsInterest are called, since each dereferences it.
        /// </summary>
        public Dictionary<DataID, DataItem> DataBlock
        { get; set; }

        public DeviceDataBlock()
        {
            // The block's ID is the local clock reading in ticks at the moment of construction.
            this.ID = DateTime.Now.Ticks;
        }

        #endregion

        #region Methods


        public virtual DataItem GetData(DataID id)
        {
            DataItem item = null;

            // A missing key and a key stored with a null item both come back as a new item with
            // status NotAvailable, so callers never get null from this method.
            this.DataBlock.TryGetValue(id, out item);

            if (item == null)
                return new DataItem(id, null, DataItemState.NotAvailable);
            else
                return item;
        }

        public virtual DataItem SetData(DataID id, DataItem item)
        {
            // Check the validity of parameters.
            if(item != null && id == item.ID)
            {
                // Validate data exist.
                if(this.DataBlock.ContainsKey(id))
                {
                    this.DataBlock[id] = item;

                    return this.DataBlock[id];
                }
            }

            return null;
        }

        public virtual DataItem SetData(DataID id, object value)
        {
            // Create new data item.
            DataItem item = new DataItem(id);

            // Validate data exist.
            if (this.DataBlock.ContainsKey(id))
            {
                // Get existing data item.
                item = this.DataBlock[id];

                // Update the data item
                item.ID = id;

                // Set the data
                if (value != null)
                {
                    // check if string
                    if (value.GetType() == typeof(string))
                    {
                        // One leading and one trailing double quote are stripped, so a value
                        // wrapped in quotes is stored without them, and a lone quote character
                        // becomes an empty string.
                        string s = value as string;
                        if(s.StartsWith("\""))
                            s = s.Substring(1);
                        if(s.EndsWith("\""))
                            s = s.Substring(0, s.Length - 1);
                        item.Data = s;
                    }
                    else
                    {
                        item.Data = value;
                    }

                    // Set item state
                    if (item.Data.ToString() == string.Empty)
                        item.Status = DataItemState.Absent;
                    else
                        item.Status = DataItemState.Present;

                }
                else
                {
                    item.Data = null;
                    item.Status = DataItemState.Absent;
                }
                
                // Update item
                this.DataBlock[id] = item;
            }

            // Retrun status.
            return item;
        }

        public bool IsOEMDevice()
        {
            DataItem item = GetData(DataID.TechVersion);
            
            // Only a Present TechVersion is examined. GetData is virtual, so a subclass override
            // supplies the item, and its Data must be a string or the cast throws.
            if(item.Status == DataItemState.Present)
            {
                string s = (string)item.Data;
                if(s.StartsWith("WP."))   // Popcorn
                    return true;
                if(s.StartsWith("WF."))   // Axowp 
                    return true;
                if(s.StartsWith("WC."))   // Cube 
                    return true;
                if(s.StartsWith("WK."))
                    return true;
                if(s.StartsWith("WM."))   // Super Black
                    return true;
                if(s.StartsWith("WS."))   // Wonkel
                    return true;
                if(s.StartsWith("CU."))   // Rallara 
                    return true;
                if(s.StartsWith("KP."))   // KP - Chinese OEM 
                    return true;

                // Reached only when no two-letter prefix above matched. The device type name is
                // fetched here and matters only for tech version LO.003, which counts as OEM when
                // that name starts with WXS or WXT.
                string type = DeviceManager.Instance.GetDeviceTypeName();
                if(s.StartsWith("LO.003"))
                {
                    if (type.StartsWith("WXS") || type.StartsWith("WXT"))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Set the data item status.
        /// </summary>
        /// <param name="id">Item id.</param>
        /// <param name="status">Status.</param>
        public void SetStatus(DataID id, DataItemState status)
        {
            // Validate data exist.
            if (this.DataBlock.ContainsKey(id))
            {
                // Clears the stored data as well as setting the status; keys not in DataBlock are
                // ignored.
                DataItem item = this.DataBlock[id];

                item.Data = null;
                item.Status = status;

                this.DataBlock[id] = item;
            }
        }

        /// <summary>
        /// Check if the specified block is interesting block
        /// </summary>
        /// <param name="block">block to check</param>
        /// <returns></returns>
        public bool IsInterest(int block)
        {
            // AdjustBlocksInterest must hold a List<int>, as stored by
            // LotusData.InitCurrentInterestBlockList; when it is not Present, every block is
            // reported as not of interest.
            DataItem item = GetData(DataID.AdjustBlocksInterest);

            if (item.Status == DataItemState.Present)
            {
                List<int> blockList = (List<int>)item.Data;
                for (int index = 0; index < blockList.Count; index++)
                {
                    if (blockList[index] == block)
                        return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Checks the format of a serial number.
        /// </summary>
        /// <param name="lpszSNR">Serial number of the device.</param>
        /// <returns></returns>
        public static DevicePackageError CheckSNRINRTaurusEisberg(string lpszSNR)
        {
            // Check the presence of the serial number
            if (lpszSNR == string.Empty)
                return DevicePackageError.Err_INR_Cdddddd;

            // check if check character at the beginning
            int n;

            // With a letter or space first, every later character must be a digit or a space, and
            // the result depends on length. A123456 gives Err_None, while a leading space with
            // seven characters gives Err_SNR_EisbergOkTaurusNot. A12345 also gives
            // Err_SNR_EisbergOkTaurusNot, and A1234567 gives Err_INR_Cdddddd.
            if(char.IsLetter(lpszSNR[0]) || lpszSNR[0] == ' ')
            {
                // TAURUS /EISBERG LOTUS 
                for(n = 1 ; n < lpszSNR.Length ; ++n)
                {
                    if (!char.IsDigit(lpszSNR[n]) && lpszSNR[n] != ' ')
                        return DevicePackageError.Err_INR_Cdddddd;
                }
                if(lpszSNR.Length < 7)
                    return DevicePackageError.Err_SNR_EisbergOkTaurusNot;
                
                if(lpszSNR.Length == 7)
                {
                    if (lpszSNR[0] == ' ')
                        return DevicePackageError.Err_SNR_EisbergOkTaurusNot;

                    return DevicePackageError.Err_None;
                }
                    

                return DevicePackageError.Err_INR_Cdddddd;
            }

            // LOTUS

            // Check length
            if(lpszSNR.Length != 10)
                return DevicePackageError.Err_INR_Cdddddd;

            // Check the serial character set
            for(n=0 ; n<10 ; ++n)
            {
                // Any other string must be exactly ten digits, such as 1234567890, and even then
                // yields Err_SNR_TaurusOkLotusNot rather than Err_None.
                if (!char.IsDigit(lpszSNR[n]))
                    return DevicePackageError.Err_INR_Cdddddd;
            }

            return DevicePackageError.Err_SNR_TaurusOkLotusNot;
        }

        #endregion
    }
}
