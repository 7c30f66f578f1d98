using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core
{
  /// <summary>
  /// Hoover Balance Parameters
  /// </summary>
  public class HooverBalanceParams
  {
    /// <summary>
    /// Gets or sets Hoover balance frequency
    /// </summary>
    public int Frequency { get; set; }
    /// <summary>
    /// Gets or sets Hoover balance RampLength
    /// </summary>
    public int RampLength { get; set; }
    /// <summary>
    /// Gets or sets Hoover balance RampsToSum
    /// </summary>
    public int RampsToSum { get; set; }
    /// <summary>
    /// Gets or sets Hoover balance ScaleFactor
    /// </summary>
    public int ScaleFactor { get; set; }
    /// <summary>
    /// Gets or sets Hoover balance SamplesPerSecond
    /// </summary>
    public double SamplesPerSecond { get; set; }
    /// <summary>
    /// Gets or sets Hoover balance Channels
    /// </summary>
    public int Channels { get; set; }
    /// <summary>
    /// Gets or sets bool for if using old or new Hoover implementation
    /// </summary>    
    public bool OldImplementation { get; set; }

    /// <summary>
    /// Initializes a new instance of the HooverBalanceParams class
    /// </summary>
    public HooverBalanceParams()
    {
    }

    /// <summary>
    /// Initializes a new instance of the HooverBalanceParams class
    /// </summary>
    public HooverBalanceParams(PRIRONOR.DevicePackage.Kernel.ResponseItems items)
    {
      // Items 0 and 1 are not used; the parse throws if any of items 2 to 6 is not a number.
      this.Frequency = int.Parse(items[2].Item);
      this.RampLength = int.Parse(items[3].Item);
      this.RampsToSum = int.Parse(items[4].Item);
      this.ScaleFactor = int.Parse(items[5].Item);
      // Item 6 holds the sample period, so a value of 0.002 gives 500 samples per second.
      this.SamplesPerSecond = 1.0 / double.Parse(items[6].Item, Utilities.NumberFormat);

      // If there is a response item at index seven, it must be a new balance, no older balance has more than
      // three channels.
      if (items[7].Item != null)
      {
        this.Channels = int.Parse(items[7].Item);
        this.OldImplementation = false;
      }
      else
      {
        // 7 sets bits 0 to 2, which gives three channels and a frame of 3 * 3 + 2 = 11 bytes.
        this.Channels = 7;
        this.OldImplementation = true;
      }
    }

  }

  /// <summary>
  /// Hoover Base
  /// </summary>
  public class HooverBase:Activity
  {
    /// <summary>
    /// execute command
    /// </summary>
    protected ExecuteCommand command;

    /// <summary>
    /// starting time start
    /// </summary>
    private Timeout startHooveringTimeout;

    /// <summary>
    /// time out duration
    /// </summary>
    private Timeout durationTimeout;

    /// <summary>
    /// serial interface object.
    /// </summary>
    private SerialInterfaceParams savedParams;

    /// <summary>
    /// result init
    /// </summary>
    protected HooverToolActivityResult hooverToolResult;

    /// <summary>
    /// activity reading the EAROM
    /// </summary>
    private Activity hooverReadEAROMActivity;

    /// <summary>
    /// writer
    /// </summary>
    private HooverWriter hooverWriter;

    /// <summary>
    /// get hoover user info
    /// </summary>
    private HooverUserInput userInput;

    /// <summary>
    /// length
    /// </summary>
    private int length;

    /// <summary>
    /// balance parameters
    /// </summary>
    private HooverBalanceParams balanceParams;

    /// <summary>
    /// frame size
    /// </summary>
    private int frameSize;

    /// <summary>
    /// unprocessed data
    /// </summary>
    private byte[] unprocessedData;

    /// <summary>
    /// data received
    /// </summary>
    private int receivedDataCounter;

    /// <summary>
    /// Initializes a new instance of the HooverBase class
    /// </summary>
    /// <param name="inUserInput">user input for hoover tool</param>
    /// <param name="inBalanceParams">Parameters for the balance</param>
    public HooverBase(HooverUserInput inUserInput, HooverBalanceParams inBalanceParams)
    {
      this.userInput = inUserInput;
      this.hooverToolResult = new HooverToolActivityResult(this.userInput.Mode);
      this.hooverToolResult.DurationInSeconds = this.userInput.DurationInMinutes * 60;
      this.Result = new ActivityResult();
      this.balanceParams = inBalanceParams;
      this.length = 0;
      // The writer is opened and the header is written at construction, so the output file exists
      // even if Execute is never called.
      this.hooverWriter = new HooverWriter(this.userInput.FilePath);
      this.hooverWriter.Open();
      this.WriteInitialHooverInfo();

      this.command = new ExecuteCommand();
      this.command.Updated += new ActivityUpdatedEventHandler(this.Command_Updated);
      // This copy of the active serial settings is what both sides return to when streaming stops.
      this.savedParams = new SerialInterfaceParams(InterfaceParamsManager.Instance.ActiveParams);

      // Start up timeout
      this.startHooveringTimeout = Timeout.CreateTimeout(500, "HooverTool-StartHoovering");
      this.startHooveringTimeout.TimeoutHandler += new TimeoutEventHandler(this.StartHooveringTimeout_EventHandler);
      // The timers are created and stopped at once, so they run only when the command flow starts
      // them.
      this.startHooveringTimeout.StopTimeOut();

      // Duration timer
      this.durationTimeout = Timeout.CreateTimeout(100, "HooverTool-Duration");
      this.durationTimeout.TimeoutHandler += new TimeoutEventHandler(this.DurationTimeout_EventHandler);
      this.durationTimeout.StopTimeOut();

      this.Result.Initialized = true;

      // counter
      this.receivedDataCounter = 0;
    }

    /// <summary>
    /// clean all components
    /// </summary>
    public override void End()
    {
      if (this.startHooveringTimeout != null)
      {
        this.startHooveringTimeout.StopTimeOut();
        this.startHooveringTimeout.TimeoutHandler -= new TimeoutEventHandler(this.StartHooveringTimeout_EventHandler);
        this.startHooveringTimeout.DeleteTimeout();
        this.startHooveringTimeout = null;
      }

      if (this.durationTimeout != null)
      {
        this.durationTimeout.StopTimeOut();
        this.durationTimeout.TimeoutHandler -= new TimeoutEventHandler(this.DurationTimeout_EventHandler);
        this.durationTimeout.DeleteTimeout();
        this.durationTimeout = null;
      }

      if (this.command != null)
      {
        this.command.End();
      }

      // The stream stops feeding the writer before it is closed: a screen closed while recording ends the
      // activity before the stop's replies have come back.
      DeviceManager.Instance.Interface.HooverDataReceived -= new HooverDataReceivedHandler(this.OnHooverDataReceived);
      // The writer is closed without a null check; it is always set by the constructor.
      this.hooverWriter.Close();

      base.End();
    }

    /// <summary>
    /// Execute the hoover tool activity
    /// </summary>
    /// <param name="args">Takes a HooverActivityAction as parameter</param>
    /// <returns>Returns true if success</returns>
    public override bool Execute(params object[] args)
    {
      // args[0] must be a HooverActivityAction, otherwise the cast throws.
      this.hooverToolResult.Status = (HooverActivityAction)args[0];
      this.Result.Data = this.hooverToolResult;
      this.Update(ActivityEventState.DataAvailable);

      if (this.hooverToolResult.Status == HooverActivityAction.Start)
      {
        string logMessage = string.Empty;
        logMessage = "Starting hoover process";
        this.ShowMessageInLog(logMessage);
        this.hooverReadEAROMActivity = new HooverReadEAROM();
        this.hooverReadEAROMActivity.Updated += new ActivityUpdatedEventHandler(this.HooverReadEAROMActivityEventHandler);
        logMessage = "Reading EAROM...";
        this.ShowMessageInLog(logMessage);
        this.hooverReadEAROMActivity.Execute();
      }
      else if ((this.hooverToolResult.Status == HooverActivityAction.Stop) || (this.hooverToolResult.Status == HooverActivityAction.End))
      {
        // Stop the hoovering ones more, we can't use the isFinished since that also ends the activity  
        this.StopHoovering();
      }

      return true;
    }

    /// <summary>
    /// Command updated command start updates
    /// </summary>
    /// <param name="sender">previous activity type</param>
    /// <param name="e">activity properties</param>
    protected virtual void Command_Updated(object sender, UpdatedEventArgs e)
    {
      ActivityResult result = e.Result;
      CommandResult cmdRes = result.Data as CommandResult;

      CommandID commandId = (CommandID)cmdRes.ID;
      switch (commandId)
      {
        case CommandID.OpenHooverComm:
          if (cmdRes.Status == ResponseStatus.Ready)
          {
            // Start the hoovering
            if (this.hooverToolResult.Status == HooverActivityAction.Start)
            {
              // The device has already acknowledged the new baud rate, so this side is reopened at
              // 115200 and subscribes to stream data. The 500 ms timeout then gives the link time
              // before the start command.
              this.ChangeLarsBaudRate(this.hooverToolResult.Status);
              this.startHooveringTimeout.StartTimeout();
            }
            else if ((this.hooverToolResult.Status == HooverActivityAction.Stop) || (this.hooverToolResult.Status == HooverActivityAction.End))
            {
              // Stop path: this side returns to the saved settings and unsubscribes, and the
              // activity then ends.
              this.ChangeLarsBaudRate(this.hooverToolResult.Status);

              string logMessage = string.Empty;
              if (this.IsFinished())
              {
                logMessage = "Hoovering finished";
              }
              else
              {
                logMessage = "Hoovering stopped";
              }

              this.ShowMessageInLog(logMessage);
              this.Result.Data = this.hooverToolResult;
              this.Update(ActivityEventState.ActivityEnded);
            }
          }
          break;
        case CommandID.StartStopHoovering:
          if (cmdRes.Status == ResponseStatus.Started)
          {
            // Start the duration timeout and update the userinterface that the hoover process has started
            this.Result.Data = this.hooverToolResult;
            // ActivityEnded signals to the user interface that streaming is running; the recording
            // itself continues.
            this.Update(ActivityEventState.ActivityEnded);
            // StartTime is set only on this reply, so IsFinished and the elapsed time depend on
            // the start having been confirmed.
            this.hooverToolResult.StartTime = DateTime.Now;
            this.durationTimeout.StartTimeout();
          }
          else if (cmdRes.Status == ResponseStatus.Ready)
          {
            // When we stop the hoovering, lift the internal weights
            this.InternalWeightsUp(false);
          }
          break;
        case CommandID.SetInternalWeights:
          if ((this.hooverToolResult.Status == HooverActivityAction.Stop) || (this.hooverToolResult.Status == HooverActivityAction.End))
          {
            this.command.Execute(CommandID.ReadWeightsWithStatus, null);
          }
          break;
        case CommandID.ReadWeightsWithStatus:
          if (cmdRes.Status == ResponseStatus.Ready)
          {
            // Only a four-item reply is evaluated; item 3 is the device state.
            if (cmdRes.Items.Count == 4)
            {
              // When it's ready and we get the weigh stable value, change the baud rate back to what it was before
              int deviceState = int.Parse(cmdRes.Items[3].Item);
              switch (deviceState)
              {
                case 0:
                case 1:
                case 2:
                case 3:
                  // States 0 to 3 let the baud rate be reverted, states 4 to 8 wait without
                  // acting, and state 9 polls again.
                  this.ChangeDeviceBaudRate(this.hooverToolResult.Status);
                  break;
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                  break;
                case 9:
                  this.command.Execute(CommandID.ReadWeightsWithStatus, null);
                  break;
                default:
                  break;
              }
            }
          }
          break;
      }
    }

    /// <summary>
    /// Places the internal weights onto the balance
    /// </summary>
    protected void InternalWeightsDown(bool showMessageLog = true)
    {
      string logMessage;
      if (showMessageLog)
      {
        logMessage = "Placed internal weight on pan";
        this.ShowMessageInLog(logMessage);
      }
      this.command.Execute(CommandID.SetInternalWeights, new CommandArgs(1));
    }

    /// <summary>
    /// Lifts the internal weights from the balance
    /// </summary>
    protected void InternalWeightsUp(bool showMessageLog = true)
    {
      string logMessage;
      if (showMessageLog)
      {
        logMessage = "Lifted internal weight from pan";
        this.ShowMessageInLog(logMessage);
      }
      this.command.Execute(CommandID.SetInternalWeights, new CommandArgs(0));
    }

    /// <summary>
    /// Start Hoovering
    /// </summary>
    public virtual void StartHoovering()
    {
      // Monitor hoover replies and log them down
      DeviceManager.Instance.Interface.MonitorHooverReplies(true);

      CommandArgs hooverArgs = null;
      if (!this.balanceParams.OldImplementation)
      {
        // Newer balances take the channel bit mask as a second argument; older ones take none.
        hooverArgs = new CommandArgs(1, this.balanceParams.Channels);
      }
      else
      {
        hooverArgs = new CommandArgs(1, null);
      }
      this.command.Execute(CommandID.StartStopHoovering, hooverArgs);
    }

    /// <summary>
    /// Stop Hoovering
    /// </summary>
    public virtual void StopHoovering()
    {
      // The duration timer is stopped before the stop command, so the stop is not triggered a
      // second time.
      this.durationTimeout.StopTimeOut();
      if (this.hooverToolResult.Status == HooverActivityAction.Start)
      {
        this.hooverToolResult.Status = HooverActivityAction.Stop;
      }
      this.command.Execute(CommandID.StartStopHoovering, new CommandArgs(0, null));  // Want no Stop confirmation
    }

    /// <summary>
    /// waiting time from start hooving
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">activity object</param>
    private void StartHooveringTimeout_EventHandler(object sender, TimeoutEventArgs e)
    {
      this.startHooveringTimeout.StopTimeOut();
      string logMessage = "Hoovering started";
      this.ShowMessageInLog(logMessage);
      this.StartHoovering();
    }

    /// <summary>
    /// Duration time from making a hoover work
    /// </summary>
    /// <param name="sender">calling methods</param>
    /// <param name="e">activity object</param>
    private void DurationTimeout_EventHandler(object sender, TimeoutEventArgs e)
    {
      if (this.IsFinished())
      {
        this.durationTimeout.StopTimeOut();
        // This re-enters Execute with Stop, which calls StopHoovering.
        this.Execute(HooverActivityAction.Stop);
      }

      // Progress is reported on every 100 ms tick, including the tick that stops the recording.
      this.hooverToolResult.TimeElapsedInSeconds = this.GetTimeElapsedInSeconds();
      this.Result.Data = this.hooverToolResult;
      this.Update(ActivityEventState.DataAvailableMedium);
    }

    /// <summary>
    /// Change device back to saved values
    /// </summary>
    /// <param name="function">hoover status</param>
    private void ChangeDeviceBaudRate(HooverActivityAction function)
    {
      if (function == HooverActivityAction.Start)
      {
        this.command.Execute(CommandID.OpenHooverComm, new CommandArgs(115200));
      }
      else
      {
        this.command.Execute(CommandID.OpenHooverComm, new CommandArgs(this.savedParams.BaudRate));
      }
    }

    /// <summary>
    /// Change LARS back to saved values
    /// </summary>
    /// <param name="function">hoover status</param>
    private void ChangeLarsBaudRate(HooverActivityAction function)
    {
      if (function == HooverActivityAction.Start)
      {
        SerialInterfaceParams newParams = new SerialInterfaceParams(this.savedParams);
        newParams.BaudRate = 115200;
        newParams.DataBits = 8;
        newParams.Parity = Parity.None;
        newParams.StopBits = StopBits.One;
        newParams.HandShake = Handshake.None;
        newParams.DtrEnable = false;
        DeviceManager.Instance.CloseInterface();
        DeviceManager.Instance.Interface.ConfigureInterface(newParams);
        DeviceManager.Instance.Interface.OpenConnection();
        DeviceManager.Instance.Interface.HooverDataReceived += new HooverDataReceivedHandler(this.OnHooverDataReceived);
      }
      else
      {
        DeviceManager.Instance.CloseInterface();
        DeviceManager.Instance.Interface.ConfigureInterface(this.savedParams);
        DeviceManager.Instance.Interface.OpenConnection();
        DeviceManager.Instance.Interface.HooverDataReceived -= new HooverDataReceivedHandler(this.OnHooverDataReceived);
      }
    }

    /// <summary>
    /// Check if finished
    /// </summary>
    /// <returns>true if hoover is finished</returns>
    private bool IsFinished()
    {
      if (this.GetTimeElapsedInSeconds() >= this.hooverToolResult.DurationInSeconds)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Get in seconds how much time elapsed
    /// </summary>
    /// <returns>time elapsed in seconds</returns>
    private int GetTimeElapsedInSeconds()
    {
      // The value is rounded to whole seconds, so 89.6 s counts as 90 and can meet the duration
      // half a second early.
      return Convert.ToInt32((DateTime.Now - this.hooverToolResult.StartTime).TotalSeconds);
    }

    /// <summary>
    /// handling a hoover task
    /// </summary>
    /// <param name="sender">calling methods</param>
    /// <param name="e">activity object</param>
    private void HooverReadEAROMActivityEventHandler(object sender, UpdatedEventArgs e)
    {
      ActivityResult readingData = e.Result;
      if (readingData.State == ActivityEventState.Done)
      {
        List<string> data = (List<string>)readingData.Data;
        this.hooverReadEAROMActivity.End();
        this.hooverReadEAROMActivity = null;
        this.WriteEaromData(data);
        string logMessage = "Reading EAROM done";
        this.ShowMessageInLog(logMessage);
        // The status here is Start, so the device is switched to 115200 baud.
        this.ChangeDeviceBaudRate(this.hooverToolResult.Status);
      }
    }

    /// <summary>
    /// Write the initial information down to the file
    /// </summary>
    private void WriteInitialHooverInfo()
    {
      this.length += this.hooverWriter.StoreTextlines("DateTime: " + DateTime.Now.ToString() + "\r\n");
      Assembly asm = Assembly.GetAssembly(typeof(LarsApplication));
      this.length += this.hooverWriter.StoreTextlines("ToolName: LARS2 version " + asm.GetName().Version.ToString());
      this.length += this.hooverWriter.StoreTextlines("Balance: " + DeviceManager.Instance.GetDeviceTypeName());
      this.length += this.hooverWriter.StoreTextlines("SerialNo: " + DeviceManager.Instance.GetDeviceSerialNumber());
      this.length += this.hooverWriter.StoreTextlines("TDNR: " + this.GetTDNR());

      this.length += this.hooverWriter.StoreTextlines("Room: " + this.userInput.Room);
      this.length += this.hooverWriter.StoreTextlines("Floor: " + this.userInput.Floor);
      this.length += this.hooverWriter.StoreTextlines("Building: " + this.userInput.Building);
      this.length += this.hooverWriter.StoreTextlines("City: " + this.userInput.City);
      this.length += this.hooverWriter.StoreTextlines("Country: " + this.userInput.Country);
    }

    /// <summary>
    /// Get TDNR
    /// </summary>
    /// <returns>device number</returns>
    private string GetTDNR()
    {
      string deviceNumber = string.Empty;
      DataItem diVal;
      // The first source that reports Ok is used, trying device number, then material number, then
      // TDNR; if none does, the result is an empty string.
      diVal = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DeviceNumber);
      if (diVal.Status != DataItemState.Ok)
      {
        diVal = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.MaterialNumberOfDevice);
      }
      if (diVal.Status != DataItemState.Ok)
      {
        diVal = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.TDNRNumberOfDevice);
      }
      if (diVal.Status == DataItemState.Ok)
      {
        deviceNumber = diVal.Data.ToString();
      }
      return deviceNumber;
    }

    /// <summary>
    /// Write Eearom data to a file
    /// </summary>
    /// <param name="inEaromData">device data</param>
    private void WriteEaromData(List<string> inEaromData)
    {
      this.length += this.hooverWriter.StoreTextlines("EAROM:");
      this.length += this.hooverWriter.StoreTextlines(inEaromData);
      this.length += this.hooverWriter.StoreTextlines("EndEAROM");
      // Each enabled channel takes 3 bytes and there are 2 more bytes per frame, the last one
      // being the checksum; five channels give 5 * 3 + 2 = 17.
      this.frameSize = (int)GetNumberOfSetBits(this.balanceParams.Channels) * 3 + 2;

      string unit = string.Empty;
      for (uint i = 0; i < GetNumberOfSetBits(this.balanceParams.Channels); ++i)
      {
        unit += " 3";
      }

      this.length += this.hooverWriter.StoreTextlines("NumberFormat:" + unit);
      this.length += this.hooverWriter.StoreTextlines("SamplesPerSecond: " + this.balanceParams.SamplesPerSecond);
      this.length += this.hooverWriter.StoreTextlines("ScaleFactor: " + this.balanceParams.ScaleFactor);
      this.length += this.hooverWriter.StoreTextlines("RampLength: " + this.balanceParams.RampLength);
      this.length += this.hooverWriter.StoreTextlines("RampsToSum: " + this.balanceParams.RampsToSum);
      // With three channels this is 0; with fewer channels it is negative.
      this.length += this.hooverWriter.StoreTextlines("MultiPart: " + ((int)GetNumberOfSetBits(this.balanceParams.Channels) - 3));

      // An 11-byte frame means three channels, from which a second temperature label is assumed.
      if (frameSize >= 11)
      {
        // Two temperature sensors
        unit = "\"Weight\"" + "\t" + "\"Temp1\" " + "\"Temp2\"";
      }
      else
      {
        // One temperature sensor
        unit = "\"Weight\"" + "\t" + "\"Temp1\"";
      }

      // The start value is never below the end value, so this loop body does not run.
      for (int i = (int)GetNumberOfSetBits(this.balanceParams.Channels); i < (int)(GetNumberOfSetBits(this.balanceParams.Channels) - 3); ++i)
      {
        unit = unit + unit + "\t" + " NA";
      }

      this.length += this.hooverWriter.StoreTextlines("Labels: " + unit);
      this.length += this.hooverWriter.StoreTextRaw("DataV7:");
      // The length of this blank line is not added, unlike the others.
      this.hooverWriter.StoreTextlines(string.Empty);
    }

    /// <summary>
    /// Gets number of set bits
    /// </summary>
    /// <param name="i">ID</param>
    /// <returns>returns number of set bits</returns>
    private uint GetNumberOfSetBitsOld(ulong i)
    {
      i = i - ((i >> 1) & 0x5555555555555555UL);
      i = (i & 0x3333333333333333UL) + ((i >> 2) & 0x3333333333333333UL);
      return (uint)((((i + (i >> 4)) & 0xF0F0F0F0F0F0F0FUL) * 0x101010101010101UL) >> 56);
    }

    /// <summary>
    /// Gets number of set bits
    /// </summary>
    /// <param name="inChannels">Input channels</param>
    /// <returns>returns number of set bits</returns>
    private uint GetNumberOfSetBits(int inChannels)
    {
      uint numberOfSetBits = 0;
      for (int i = 0; i < 8; ++i)
      {
        if ((inChannels & (1 << i)) == (1 << i))
        {
          numberOfSetBits++;
        }
      }
      return numberOfSetBits;
    }

    /// <summary>
    /// Event handling for the hoover data received
    /// </summary>
    /// <param name="sender">Port that sent this update</param>
    /// <param name="e">Event arguments that include the data contents</param>
    private void OnHooverDataReceived(object sender, ByteArrayReceivedEventArgs e)
    {
      //// Handle incoming data
      byte[] dataFrame = null;

      // Bytes left over from the previous callback are placed first, so a frame split across two
      // reads is put back together.
      if (this.unprocessedData != null)
      {
        dataFrame = new byte[this.unprocessedData.Length + e.ReceivedByteArray.Length];
        this.unprocessedData.CopyTo(dataFrame, 0);
        e.ReceivedByteArray.CopyTo(dataFrame, this.unprocessedData.Length);
        this.unprocessedData = null;
      }
      else
      {
        dataFrame = e.ReceivedByteArray;
      }

      //// Do while we still have data in the frame and it's bigger than the frame size
      while (dataFrame.Length >= this.frameSize)
      {
        //// First check that the checksum for this frame is correct
        if (this.CheckChecksum(dataFrame))
        {
          //// It's correct, store it and move pointers accordingly
          this.hooverWriter.Write(dataFrame, 0, this.frameSize);
          byte[] newDataFrame = new byte[dataFrame.Length - this.frameSize];
          Array.Copy(dataFrame, this.frameSize, newDataFrame, 0, newDataFrame.Length);
          dataFrame = newDataFrame;
        }
        else
        {
          //// Checksum wasn't correct, try to skip forward 
          byte[] newDataFrame = null;
          int readPointer = this.TryToFindFrame(dataFrame);
          // An offset of 0 means no valid frame begins within the next frameSize - 1 bytes; a
          // whole frame's worth of bytes is then dropped.
          if (readPointer > 0)
          {
            //// Found a correct frame
            string logMessage = "Warning: Checksum wrong, could recover after skipping " + readPointer + " bytes";
            this.ShowMessageInLog(logMessage);
            newDataFrame = new byte[dataFrame.Length - readPointer];
            Array.Copy(dataFrame, readPointer, newDataFrame, 0, newDataFrame.Length);
            dataFrame = newDataFrame;
          }
          else
          {
            //// Oh well, skip this frame forward
            string logMessage = "Warning: Checksum wrong, could not recover, looking for frame boundaries";
            this.ShowMessageInLog(logMessage);
            newDataFrame = new byte[dataFrame.Length - this.frameSize];
            Array.Copy(dataFrame, this.frameSize, newDataFrame, 0, newDataFrame.Length);
            dataFrame = newDataFrame;
          }          
        }
      }

      // The buffer keeps the remainder of up to frameSize - 1 bytes, so it never grows past one
      // frame plus the next read.
      if ((dataFrame != null) && (dataFrame.Length > 0))
      {
        //// We have leftover data, need to save it in case it's ending another frame
        this.unprocessedData = dataFrame;
      }
    }

    /// <summary>
    /// Try to look for a frame
    /// </summary>
    /// <param name="arr">Byte Array for the hoover data</param>
    /// <returns>Location for the wanted frame</returns>
    private int TryToFindFrame(byte[] arr)
    {
      for (int i = 1; i < this.frameSize; ++i)
      {
        if (this.CheckChecksum(arr, i))
        {
          return i;
        }
      }
      return 0;
    }

    /// <summary>
    /// check for all checksums
    /// </summary>
    /// <param name="arr">Byte Array for the hoover data</param>
    /// <returns> returns bool for the checksum found </returns>
    public bool CheckChecksum(byte[] arr)
    {
      return CheckChecksum(arr, 0);
    }

    /// <summary>
    /// Handling the checksum for one frame
    /// </summary>
    /// <param name="arr">Array with raw data</param>
    /// <param name="offset">Validation of check sum for given frame</param>
    /// <returns>Returns true if one checksum found</returns>
    private bool CheckChecksum(byte[] arr, int offset)
    {
      byte sum = 0;
      if (arr.Length >= this.frameSize + offset)
      {
        for (int i = 0; i < this.frameSize - 1; ++i)
        {
          sum += arr[i + offset];
        }
        // The last byte of a frame must be the two's complement of the byte sum of the other
        // bytes, so all frame bytes sum to 0 mod 256. For example, a sum of 0x30 requires 0xD0.
        if ((256 - sum) % 256 == arr[this.frameSize - 1 + offset])
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Shows a message in the log
    /// </summary>
    /// <param name="inMessage">information holder</param>
    protected void ShowMessageInLog(string inMessage)
    {
      this.hooverToolResult.MessageLog = inMessage;
      this.Result.Data = this.hooverToolResult;
      this.Update(ActivityEventState.LogMessage);
    }
  }
}
