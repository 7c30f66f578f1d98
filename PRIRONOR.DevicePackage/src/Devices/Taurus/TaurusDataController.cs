using System;

using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.TypeDefinition;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.DevicePackage.Devices.Taurus
{
  /// <summary>
  /// 터우러스의 장비 자료 컨트롤러 정의.
  /// </summary>
  public class TaurusDataController : DeviceDataController
  {
    #region 필드

    /// <summary>
    /// Counts the device-type replies received since the last device-type inquiry.
    /// GetData_ProcessResponse uses it to tell the three replies apart. It is reset to 0 when a new
    /// inquiry starts and again after the third reply.
    /// </summary>
    private int deviceTypeResponseCounter;          // 장비 종류 및 기종 코드를 나타내는 응답 횟수 카운터.

    /// <summary>
    /// 작동 슬레이브 객체.
    /// </summary>
    private Activity tdnrSlave;

    #endregion

    #region 생성자/소멸자

    /// <summary>
    /// Creates a <see cref="TaurusDataController" /> class's instance.
    /// </summary>
    public TaurusDataController()
      : base()
    {
      // 장비 자료에 대해 터우러스의 자료 블록을 할당하여 제공.
      this.DeviceDataBlock = new TaurusData();
    }

    #endregion

    #region IDataController member overriding

    /// <summary>
    /// Gets a PendingCommand instance to read data.
    /// </summary>
    /// <param name="id">Data ID for the command.</param>
    /// <returns>PendingCommand instance.</returns>
    public override PendingCommand GetCommandToReadData(DataID id)
    {
      CommandID commandID = CommandID.None;
      CommandArgs args = null;

      // Each data ID is mapped to the device command that reads it. The three device-type IDs
      // share one inquiry, because the device answers that inquiry with several replies.
      switch (id)
      {
        // 장비종류 및 기종, S/W 버전.
        case DataID.TDNR:
        case DataID.TypeBalance:
        case DataID.SoftwareVersion:
          // The counter restarts before the inquiry is queued. Without this, a sequence left
          // half-finished would shift the order, and a version string could be stored as the type.
          deviceTypeResponseCounter = 0;

          commandID = CommandID.InquireDeviceType;
          break;

        // 일련번호.
        case DataID.SNR:
        case DataID.SNRBalance:
          commandID = CommandID.InquireSerialNumber;
          break;

        // 운전시간 조회.
        case DataID.InquirePowerUpTime:
          commandID = CommandID.InquirePowerUpTime;
          break;

        // 생산일자.
        case DataID.ProductionDate:
          commandID = CommandID.GetProductionDate;
          break;

        // 일련번호. (체결된 브릿지 칩)
        case DataID.SNRBridge: // 무시!
          // No command is mapped here, so commandID stays None and the call ends in
          // NotSupportedException.
          break;

        // 일련번호. (체결된 터미널 칩)
        case DataID.SNRTerminal: // 무시!
          break;
      }

      // Only IDs that map to a command get a PendingCommand. Every other ID, including unlisted
      // ones, throws.
      if (commandID != CommandID.None)
        return new PendingCommand(commandID, args);

      throw new NotSupportedException("No command for the DataID." + id.ToString() + ".");
    }

    /// <summary>
    /// Gets a PendingCommand instance to write data.
    /// </summary>
    /// <param name="id">Data ID for the command.</param>
    /// <param name="args">Arguments for the command.</param>
    /// <returns>PendingCommand instance.</returns>
    public override PendingCommand GetCommandToWriteData(DataID id, params object[] args)
    {
      CommandID commandID = CommandID.None;
      CommandArgs commandArgs = null;

      // CurrentDataItem is set before the branch, so it changes even when the call ends up
      // throwing.
      this.CurrentDataItem = id;
      switch (id)
      {
        case DataID.SNR:
        case DataID.SNRBalance:
          // The command depends on the cassette recorded in the data block. Any cassette other
          // than SER or STD leaves commandID at None, and the call throws after commandArgs has
          // been built.
          switch (((TaurusData)this.DeviceDataBlock).ActiveCassette)
          {
            case CassetteType.Cassette_SER:
              commandID = CommandID.SetSerialNumber;
              break;

            case CassetteType.Cassette_STD:
              // On a standard cassette, a serial number that starts with a letter uses the
              // old-format command. One that starts with anything else, such as a digit, uses the
              // new-format command. An empty string throws IndexOutOfRangeException here.
              if (Char.IsLetter(((String)args[0])[0]))
              {
                commandID = CommandID.SetOldSerialNumber;
              }
              else
              {
                commandID = CommandID.SetNewSerialNumber;
              }
              break;

            default:
              break;
          }
          // The first argument must be the serial-number string. It is cast without a check, so a
          // missing or non-string argument throws.
          commandArgs = new CommandArgs((String)args[0]);
          break;

        default:
          break;
      }

      if (commandID != CommandID.None)
        return new PendingCommand(commandID, commandArgs);

      throw new InvalidOperationException("No command to write the data.");
    }

    /// <summary>
    /// Gets a ResponseType to process a response for the GetData command.
    /// </summary>
    /// <param name="id">Data ID for the command sent.</param>
    /// <param name="result">CommandResult instance which contains the response.</param>
    /// <param name="dataResult">DataResult reference to be updated.</param>
    /// <returns>ResponseType instance.</returns>
    public override ResponseType GetData_ProcessResponse(DataID id, CommandResult result,
      ref DataResult dataResult)
    {
      // 공백 문자열일 경우 처리 안 됨 으로...
      if (result.RawData.Trim().Length < 1)
        return ResponseType.NotProcessed;
      // Logical and syntax errors are reported as unprocessed, so the caller does not get an
      // exception and nothing is stored.
      if (result.Status == ResponseStatus.LogicalError || result.Status == ResponseStatus.SyntaxError)
        return ResponseType.NotProcessed;

      // The reply's own command ID overrides the requested ID. An InquireSerialNumber reply is always
      // treated as a balance serial number, and an InquireDeviceType reply is a device-type reply whose
      // meaning depends on its position.
      switch (result.ID)
      {
        case (int)CommandID.InquireSerialNumber:
          id = DataID.SNRBalance;
          break;

        case (int)CommandID.InquireDeviceType:
          // 장비종류 및 기종 응답 순서에 따라 자료 구분.
          deviceTypeResponseCounter++;
          // The three replies to one device-type inquiry arrive in a fixed order. The 1st is the
          // software version, the 2nd is the balance type, and the 3rd is the TDNR, after which
          // the counter resets. A 4th reply without a new inquiry is impossible, because the reset
          // makes it count as the 1st again.
          switch (deviceTypeResponseCounter)
          {
            case 1:
              id = DataID.SoftwareVersion;
              break;

            case 2:
              id = DataID.TypeBalance;
              break;

            case 3:
              id = DataID.TDNR;
              deviceTypeResponseCounter = 0;
              break;

            default:
              break;
          }
          break;

        default:
          break;
      }

      // The resolved ID, not the one passed in by the caller, decides where the value is stored.
      this.CurrentDataItem = id;
      switch (id)
      {
        case DataID.SoftwareVersion:
            // Fall...

        case DataID.TypeBalance:
          // S/W 버전 및 장비 기종.
          dataResult.DataItem = new DataItem(this.CurrentDataItem, result.Items[0].Item);
          this.DeviceDataBlock.SetData(this.CurrentDataItem, dataResult.DataItem.Data);
          // The version and type are intermediate results, so the caller keeps reading until the
          // TDNR reply arrives as final data.
          return ResponseType.IntermediateData;

        case DataID.TDNR:
            // Fall...

        case DataID.SNR:
            // Fall...

        case DataID.SNRBalance:
          // Get the serial number.
          // NOTE: The response data of 'SNR', 'SNRBalance' shows "SNR   : xxxxxxxxx".
          string sn = result.Items[0].Item;
          // Only serial-number replies carry the "SNR   : " label. The TDNR reply is stored as it
          // is. For example, "SNR   : 123456789" becomes "123456789".
          if (id == DataID.SNR || id == DataID.SNRBalance)
          {
            // "SNR   : " 제거.
            if (sn.StartsWith("SNR   : "))
              sn = sn.Substring("SNR   : ".Length);
          }

          dataResult.DataItem = new DataItem(this.CurrentDataItem, sn);
          this.DeviceDataBlock.SetData(this.CurrentDataItem, dataResult.DataItem.Data);
          return ResponseType.FinalData;

        // Items 2 to 5 of the reply hold the four numeric fields of the running time. Int32.Parse
        // throws if any of them is missing or not numeric.
        case DataID.InquirePowerUpTime:
          // Get the power-up time.
          OperatingTime ot = new OperatingTime(
            Int32.Parse(result.Items[2].Item),
            Int32.Parse(result.Items[3].Item),
            Int32.Parse(result.Items[4].Item),
            Int32.Parse(result.Items[5].Item)
            );

          // 운전시간 적용.
          dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, ot);
          return ResponseType.FinalData;

        case DataID.ProductionDate:
          // Get the production date.
          ProductionDate pd = new ProductionDate(
            Int32.Parse(result.Items[2].Item),
            Int32.Parse(result.Items[3].Item),
            Int32.Parse(result.Items[4].Item));

          // The date is marked valid after parsing only. The three numbers are not range-checked
          // here.
          pd.IsValid = true;
          dataResult.DataItem = this.DeviceDataBlock.SetData(this.CurrentDataItem, pd);
          return ResponseType.FinalData;

        case DataID.SNRBridge: // Fall...
        case DataID.SNRTerminal: // Fall...
          // Bridge and terminal serial numbers, and any other ID, fall through to NotProcessed.
          break;
      }

      return ResponseType.NotProcessed;
    }

    #region IDataController member overriding – data getter

    /// <summary>
    /// Creates a GetDataActivity instance according to the data ID.
    /// </summary>
    /// <param name="dataID">DataID instance.</param>
    /// <returns>GetDataActivity instance.</returns>
    public override GetDataActivity CreateDataGetter(DataID dataID)
    {
      // 메인 작동 개체 생성.
      return new GetDataActivity(dataID);
    }

    #endregion

    #region IDataController member overriding – TD

    /// <summary>
    /// Loads the TD.
    /// </summary>
    /// <param name="typeDef">Type definition to be processed.</param>
    /// <param name="updatedEventHandler">UpdatedEventHandler instance to be added.</param>
    /// <returns><b>true</b>, if successfully completed; otherwise, <b>false</b></returns>
    public override bool LoadTDNR(TD typeDef, EventHandler<UpdatedEventArgs> updatedEventHandler)
    {
      // 완료 핸들러 적용.
      if (updatedEventHandler != null)
        this.TdnrUpdatedEventHandler += updatedEventHandler;

      #region 슬레이브 작동 실행
      
      // 슬레이브 객체 생성.
      tdnrSlave = new TaurusTDLoader();
      // 슬레이브 갱신 핸들러 연결.
      tdnrSlave.Updated += new ActivityUpdatedEventHandler(TDNRSlave_Updated);
      // 슬레이브 실행.
      return tdnrSlave.Execute();

      #endregion
    }

    /// <summary>
    /// 터우러스 기종 번호 및 일련번호 입력용 정의 자료를 적재할 슬레이브 작동 갱신 핸들러.
    /// </summary>
    /// <param name="sender">Kernel.Activity instance.</param>
    /// <param name="e">UpdatedEventArgs instance which contains event data.</param>
    private void TDNRSlave_Updated(object sender, UpdatedEventArgs e)
    {
      // 슬레이브 작동 객체.
      if (tdnrSlave != null)
      {
        // 1. 종료 상태 자료 처리.
        ActivityResult ar = e.Result;
        // The slave's result is translated into a fresh result, so the handler never receives the
        // slave's own object. A successful run is reported as a successful empty command reply.
        ActivityResult dar = new ActivityResult();
        switch (ar.State)
        {
          case ActivityEventState.Done:
            CommandResult cr = new CommandResult(String.Empty);
            cr.Status = ResponseStatus.Success;
            dar.Data = cr;
            dar.State = ActivityEventState.Done;
            dar.Success = true;
            break;

          case ActivityEventState.Error:
            dar.State = ActivityEventState.Error;
            dar.Error = ar.Error;
            break;

          // A timeout, like any unhandled state, is reported as an error with an unknown-error
          // code.
          case ActivityEventState.TimedOut:
          default:
            dar.State = ActivityEventState.Error;
            dar.Error = DevicePackageError.Err_Unknown;
            break;
        }

        // 2. 슬레이브 갱신 핸들러 연결 해제 & 슬레이브 종료.
        tdnrSlave.Updated -= TDNRSlave_Updated;
        // The slave is unsubscribed before End(), so its termination cannot call this handler a
        // second time.
        tdnrSlave.End();

        // 3. 완료 핸들러 분기.
        if (this.TdnrUpdatedEventHandler != null)
        {
          // 핸들러 처리.
          this.TdnrUpdatedEventHandler(this, new UpdatedEventArgs(dar));
          // 핸들러 한 번만 실행할 수 있도록... 해지.
          if (this.TdnrUpdatedEventHandler != null)
          {
            // null이 아닌 대상만 핸들러 전제... 핸들러 잔존 시키지 않도록~!
            Delegate[] delegates = this.TdnrUpdatedEventHandler.GetInvocationList();
            // Every subscriber is removed after one call. This makes the completion handler
            // one-shot, so a later LoadTDNR cannot also call handlers added by earlier calls.
            foreach (Delegate d in delegates)
              this.TdnrUpdatedEventHandler -= d as EventHandler<UpdatedEventArgs>;
          }
        }
      }
    }

    #endregion

    #endregion
  }
}
