/*
 * Extends the Lotus data model with extra data items and picks a different set of adjustment
 * blocks when the tech version marks the unit as FireFox. The constructor registers six extra
 * items, each starting with an empty collection of the type its data will hold.
 * InitCurrentInterestBlockList checks the tech version first, so TechVersion must already be
 * present for the FireFox set to be chosen.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices.Lotus;

namespace PRIRONOR.DevicePackage.Devices.FireFox
{
    public class FireFoxData : LotusData
    {
        public FireFoxData()
        {
            DataBlock.Add(DataID.TotalDoorCycles, new DataItem(DataID.TotalDoorCycles, new List<object>()));
            // Unlike the list-backed items, MAC_Address holds a dictionary from int keys to lists
            // of strings.
            DataBlock.Add(DataID.MAC_Address, new DataItem(DataID.MAC_Address, new Dictionary<int, List<string>>()));
            DataBlock.Add(DataID.LampWorkingHours, new DataItem(DataID.LampWorkingHours, new List<object>()));
            DataBlock.Add(DataID.Report_InitialUserTempAdjustmentHistory, new DataItem(DataID.Report_InitialUserTempAdjustmentHistory, new List<string>()));
            DataBlock.Add(DataID.Report_InitialUserTempTestHistory, new DataItem(DataID.Report_InitialUserTempTestHistory, new List<string>()));
            DataBlock.Add(DataID.GetSmartCalAdjustmentData, new DataItem(DataID.GetSmartCalAdjustmentData, new List<string>()));
        }

        private bool IsFireFox()
        {
            // The item's Data is cast to string, so only text tech versions are checked. For
            // example, "FF.12" or "FB.3" returns true, while any other prefix or a missing item
            // returns false.
            DataItem dataItem = GetData(DataID.TechVersion);
            if (dataItem.Status == DataItemState.Present)
            {
                string TechCode = (string)dataItem.Data;
                if (TechCode.StartsWith("FF.") || TechCode.StartsWith("FB."))
                {
                    return true;
                }
            }
            return false;
        }

        public override void InitCurrentInterestBlockList()
        {
            if (IsFireFox())
            {
                // In this branch the block numbers 1, 7, 16, 8, 9 are stored in that order under
                // AdjustBlocksInterest, and the Lotus list is not built.
                List<int> interestBlocks = new List<int>();
                interestBlocks.Add(1);
                interestBlocks.Add(7);
                interestBlocks.Add(16);
                interestBlocks.Add(8);
                interestBlocks.Add(9);
                SetData(DataID.AdjustBlocksInterest, interestBlocks);
            }
            else
            {
                // Covers any unit whose tech version is missing or lacks either prefix.
                base.InitCurrentInterestBlockList();
            }

        }


    }
}
