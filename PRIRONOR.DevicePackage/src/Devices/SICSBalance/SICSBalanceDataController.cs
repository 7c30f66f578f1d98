/*
 * Turns SICS balance data ids into read commands and parses their replies into the SICSBalanceData
 * created in the constructor. Each read is one command answered by one reply, so every processed
 * reply ends with FinalData. SoftwareVersion and TDNR share one inquiry and differ only in which
 * words of the quoted reply text they keep.
 */
using System;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices.SICSBalance;
using PRIRONOR.DevicePackage.TypeDefinition;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.DevicePackage.Devices.SICSBalance
{
  public class SICSBalanceDataController : DeviceDataController
  {
    public SICSBalanceDataController() : base()
    {
      DeviceDataBlock = new SICSBalanceData();
    }

    // This function returns the command to issue
    public override PendingCommand GetCommandToReadData(DataID id)
    {
      CommandID command = CommandID.None;
      CommandArgs cmdArgs = null;

      // Ids without a case keep CommandID.None and end in NotImplementedException, so only the six
      // listed ids can be read.
      switch (id)
      {
        case DataID.TypeBalance:
          command = CommandID.InquireDeviceData; break;
        case DataID.SNR:
          command = CommandID.InquireSerialNumber; break;
        case DataID.TDNR:
        case DataID.SoftwareVersion:
          command = CommandID.InquireDeviceSWVersionAndTDNR; break;
        case DataID.InquirePowerUpTime:
          command = CommandID.InquirePowerUpTime; break;
        case DataID.ProductionDate:
          command = CommandID.GetProductionDate; break;
      }

      if (command != CommandID.None)
        return new PendingCommand(command, cmdArgs);
      throw new System.NotImplementedException();
    }

    public override GetDataActivity CreateDataGetter(DataID dataID)
    {
      // No device-specific setup: a plain GetDataActivity for the given id.
      return (new GetDataActivity(dataID));
    }

    // This function processes the response from the device.
    public override ResponseType GetData_ProcessResponse(DataID id, CommandResult result, ref DataResult dataResult)
    {
        // A reply with any status other than Success is returned as NotProcessed before
        // CurrentDataItem changes.
        if (result.Status != ResponseStatus.Success)
            return (ResponseType.NotProcessed);

      CurrentDataItem = id;
      string type = string.Empty;
      string[] strings = null;

      switch (CurrentDataItem)
      {
        case DataID.TypeBalance:
          // Split to allow the year stamp to be removed.
          type = result.Items[2].Item;
          // Remove surrounding quotes
          type = type.Trim('\"');
          // Only the first space-separated word is kept, so a quoted "ABC-12 extra" becomes
          // ABC-12.
          type = type.Split(' ')[0];
          dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, type);
          break;
        case DataID.SNR:
          dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, result.Items[2].Item);
          break;
        case DataID.SoftwareVersion:
          type = result.Items[2].Item;
          // Remove surrounding quotes
          type = type.Trim('\"');
          // With three or more words the first two are kept, so "X 1.1-05 D" gives "X 1.1-05".
          // With fewer words only the first is kept, so "X 1.1-05" gives "X".
          strings = type.Split(' ');
          // Format: SICS; 1.1-xx yyyy-mm-dd, with yyyy-mm-dd being optional
          // If both paramaters were given, join them again.
          if (strings.Length > 2)
            dataResult.DataItem = DeviceDataBlock.SetData(DataID.SoftwareVersion, strings[0] + " " + strings[1]);
          else
            dataResult.DataItem = DeviceDataBlock.SetData(DataID.SoftwareVersion, strings[0]);
          break;
        case DataID.TDNR:
          type = result.Items[2].Item;
          // Remove surrounding quotes
          type = type.Trim('\"');
          strings = type.Split(' ');
          // Format: v1.1-xx TDNR, with TDNR being optional until the balance is configured.
          if (strings.Length > 2)
            dataResult.DataItem = DeviceDataBlock.SetData(DataID.TDNR, strings[2]);
          else if (strings.Length > 1)
            dataResult.DataItem = DeviceDataBlock.SetData(DataID.TDNR, strings[1]);
          else  // No TDNR configured yet.
            dataResult.DataItem = DeviceDataBlock.SetData(DataID.TDNR, string.Empty);
          break;
        case DataID.InquirePowerUpTime:
          // Items 2 to 5 are parsed as integers and passed to OperatingTime in that order.
          dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem,
            new OperatingTime(Int32.Parse(result.Items[2].Item), Int32.Parse(result.Items[3].Item), Int32.Parse(result.Items[4].Item), Int32.Parse(result.Items[5].Item)));
          break;
        case DataID.ProductionDate:
          ProductionDate pdate = new ProductionDate(Int32.Parse(result.Items[2].Item),
                                                    Int32.Parse(result.Items[3].Item),
                                                    Int32.Parse(result.Items[4].Item));
          pdate.IsValid = true;   // YYYY-MM-DD format is business validated.
          dataResult.DataItem = DeviceDataBlock.SetData(CurrentDataItem, pdate);
          break;
      }

      // An id with no case still returns FinalData without storing anything.
      return ResponseType.FinalData;
    }
  }
}
