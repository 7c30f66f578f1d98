/*
 * Data block for SICS balances. The constructor gives each of the six listed ids one empty
 * DataItem, so every entry exists before any value arrives.
 */
using System.Collections.Generic;

using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.SICSBalance
{
  public class SICSBalanceData : DeviceDataBlock
  {
    private DataID[] dataID = new DataID[] { 
      DataID.TypeBalance,
      DataID.SNR,
      DataID.SoftwareVersion,
      DataID.TDNR,
      DataID.InquirePowerUpTime,
      DataID.ProductionDate 
    };
     

    public SICSBalanceData()
    {
      DataBlock = new Dictionary<DataID, DataItem>();
      foreach (DataID id in dataID) DataBlock.Add(id, new DataItem(id));
    }
  }
}
