/*
 * Reads a device's history counters and resets the ones a caller selects, stepping through the
 * counters one at a time. The first Execute publishes the counter values already cached in the
 * device's data block, then starts a read pass that fetches each counter in turn through
 * GetDataActivity. A later Execute with Activate and a non-zero bit mask starts a reset pass that
 * sends one ExecuteCommand per selected counter; when it ends, a read-back pass fetches the new
 * values. The current step is kept in activityResult.HistoryResetMode and advanced by
 * GoToNextCounter from each command, read or timeout callback, while the function field tells
 * those callbacks which pass is running.
 */
using System;
using System.Diagnostics;


using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;
namespace PRIRONOR.Lars.Core.Data
{

    /// <summary>
    /// ResetCounter Activity
    /// </summary>
    public class HistoryReset:Activity
    {
        /// <summary>
        /// The one reset command in flight; each new reset ends the previous command before
        /// replacing it, and End ends it too.
        /// </summary>
        private ExecuteCommand command;

        //dataActity
        private GetDataActivity dataGetter;

        //function to call
        private DevicePackageFunction function;
        /// <summary>
        /// Holds both the values published to listeners and the working state of the sequence: the
        /// caller's Flags mask and the HistoryResetMode of the counter being handled now.
        /// </summary>
        private HistoryResetResult activityResult;

        //the device that we are temporarly connected
        private Device myDevice;
        /// <summary>
        /// Paces the steps that issue nothing: when a counter is skipped or has nothing to read,
        /// the timer's expiry moves the sequence on, so each such counter costs one timeout period.
        /// </summary>
        private Timeout timeout;

        /// <summary>
        /// Lets the initial read pass start at most once for each instance.
        /// </summary>
        bool firstRead;

        /// <summary>
        /// Constructor
        /// </summary>
        public HistoryReset()
        {

            // Captured once, so the cached values read in Execute come from the device that was
            // current at construction; GetDataActivityUpdatedHandler instead writes to whichever
            // device is current when a read finishes.
            myDevice = DeviceManager.Instance.CurrentDevice;
            firstRead = true;

        }

        /// <summary>
        /// Execute Hook
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public override bool Execute(params object[] args)
        {
            // The first call builds the snapshot and starts reading; every later call is treated
            // as a request to reset counters.
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                    DeviceContext.Protocol.ResetFlags();

                activityResult = new HistoryResetResult();
                // An empty key-press counter is reported as -1, while the other counters below
                // keep whatever the new HistoryResetResult holds when empty, so -1 is the only
                // explicit marker of a missing value.
                DataItem item = myDevice.GetDataFromDataBlock(DataID.NumberOfKeyPresses);
                if (item.Status != DataItemState.Empty)
                {
                    activityResult.NumberOfKeyPresses = (int)item.Data;
                }
                else
                {
                    activityResult.NumberOfKeyPresses = -1;
                }
                item = myDevice.GetDataFromDataBlock(DataID.CalibrationWeightMovements);
                if (item.Status != DataItemState.Empty)
                {
                    activityResult.NumberOfCalibrationWeightMovements = (int)item.Data;
                }
                item = myDevice.GetDataFromDataBlock(DataID.OperatingTime);
                if (item.Status != DataItemState.Empty)
                {
                    activityResult.TotalOperatingTime = (OperatingTime)item.Data;
                }
                item = myDevice.GetDataFromDataBlock(DataID.LoadWeighed);
                if (item.Status != DataItemState.Empty)
                {
                    activityResult.TotalLoadWeighed = (Weight)item.Data;
                }
                item = myDevice.GetDataFromDataBlock(DataID.Weighings);
                if (item.Status != DataItemState.Empty)
                {
                    activityResult.TotalNumberOfWeighings = (int)item.Data;
                }
                item = myDevice.GetDataFromDataBlock(DataID.BacklightOperatingTime);
                if (item.Status != DataItemState.Empty)
                {
                    activityResult.TotalBacklightOperatingTime = (OperatingTime)item.Data;
                }


                // The cached snapshot is published as Completed before any fresh read, so
                // listeners get values at once; the reads that follow report each fetched item
                // separately with ReadingData.
                Result.Data = activityResult;


                Result.State = ActivityEventState.Completed;
                Update();

                // The timer is created stopped and is started only where a step has nothing to
                // send or read.
                timeout = Timeout.CreateTimeout(200, "historyReset"); ;
                timeout.StopTimeOut();
                timeout.TimeoutHandler += new TimeoutEventHandler(TimeoutEventHandler);

                // The read pass begins at KeyPress, the first mode in GoToNextCounter's order.
                if (firstRead)
                {
                    activityResult.HistoryResetMode = HistoryResetMode.KeyPress;
                    ReadSelectedCounters();
                    firstRead = false;
                }
                Result.Initialized = true;
                return true;
            }
            else
            {
                // args[0] selects the request; only Activate is acted on, and it expects args[1]
                // to be the int bit mask of counters to reset.
                if (args.Length > 0)
                {
                    if ((DevicePackageFunction)args[0] == DevicePackageFunction.Activate)
                    {
                        // Bit 0x01 selects key presses, 0x02 calibration weight movements, 0x04
                        // both operating time and operating hours since last service, 0x08 load
                        // weighed, 0x10 weighings and 0x20 backlight operating time, as tested in
                        // ResetSelectedCounters.
                        activityResult.Flags = (int)args[1];
                        // A zero mask selects no counter, so it is rejected with an input error
                        // before any stepping starts.
                        if (activityResult.Flags == 0)
                        {
                            Result.State = ActivityEventState.Error;
                            Result.Error = DevicePackageError.NoDevicePackageErrorOnInputParams;
                            Update();

                        }
                        else
                        {
                            // ResetCounter tells the callbacks to send reset commands rather than
                            // reads; GoToNextCounter switches it to Deactivate after the last
                            // counter.
                            function = DevicePackageFunction.ResetCounter;
                            activityResult.HistoryResetMode = HistoryResetMode.KeyPress;
                            // The ReadingData update sent here carries no counter value.
                            Result.Data = null;
                            Result.State = ActivityEventState.ReadingData;
                            Update();
                            ResetSelectedCounters();
                        }

                    }
                }
            }

            return true;

            
        }

        /// <summary>
        /// Starts one read for the counter named by the current mode; the reply arrives in
        /// GetDataActivityUpdatedHandler, which advances the mode and calls back here for the next
        /// counter.
        /// </summary>
        private void ReadSelectedCounters()
        {
            // DataID.None marks a mode with no counter to read; HistoryResetMode.None lands here
            // and starts the timeout instead of a read.
            DataID readItem = DataID.None;
            switch (activityResult.HistoryResetMode)
            {
                case HistoryResetMode.KeyPress:
                    readItem = DataID.NumberOfKeyPresses;
                    break;
                case HistoryResetMode.CalibrationWeightMovements:
                    readItem = DataID.CalibrationWeightMovements;
                    break;
                case HistoryResetMode.OperatingTime:
                    readItem = DataID.OperatingTime;
                    break;

                case HistoryResetMode.OperatingHoursSinceLastService:
                    readItem = DataID.OperatingHoursSinceLastService;
                    break;

                case HistoryResetMode.LoadWeighed:
                    readItem = DataID.LoadWeighed;
                    break;

                case HistoryResetMode.Weighings:
                    readItem = DataID.Weighings;
                    break;

                case HistoryResetMode.BacklightOperatingTime:
                    readItem = DataID.BacklightOperatingTime;
                    break;
            }

            if (readItem != DataID.None)
            {
                // Only one reader runs at a time: the previous one is ended before its replacement
                // is created.
                if (dataGetter != null)
                {
                    dataGetter.End();
                    dataGetter = null;
                }

                dataGetter = new GetDataActivity(readItem);
                dataGetter.Updated += new ActivityUpdatedEventHandler(GetDataActivityUpdatedHandler);
                dataGetter.Execute();
            }
            else
            {
                timeout.StartTimeout();
            }

        }


        /// <summary>
        /// Sends the reset command for the current mode when that mode's bit is set in Flags, and
        /// returns the command's Execute result; the reply arrives in CommandUpdatedEventHandler.
        /// Otherwise it starts the timer and returns true. Example: Flags 0x09 resets key presses;
        /// then the 0x02 and 0x04 tests fail, so calibration, operating time and operating hours
        /// are each passed over on a timeout; then load weighed is reset.
        /// </summary>
        private bool ResetSelectedCounters()
        {
            switch (activityResult.HistoryResetMode)
            {
                case HistoryResetMode.KeyPress:
                    if ((activityResult.Flags & 0x01) != 0)
                    {
                        if (command != null)
                        {
                            command.End();
                            command = null;
                        }
                        command = new ExecuteCommand();
                        command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
                        // Returning here keeps the timer below from starting while a command is
                        // pending.
                        return command.Execute(CommandID.ResetTotalNumberOfKeyPresses, null);
                    }
                    break;

                case HistoryResetMode.CalibrationWeightMovements:
                    if ((activityResult.Flags & 0x02) != 0)
                    {
                        if (command != null)
                        {
                            command.End();
                            command = null;
                        }
                        command = new ExecuteCommand();
                        command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
                        return command.Execute(CommandID.ResetTotalNumberOfCalibrationWeightMovements, null);
                    }
                    break;

                case HistoryResetMode.OperatingTime:
                    if ((activityResult.Flags & 0x04) != 0)
                    {
                        if (command != null)
                        {
                            command.End();
                            command = null;
                        }
                        command = new ExecuteCommand();
                        command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
                        return command.Execute(CommandID.ResetTotalOperatingTime, null);
                    }
                    break;
                // This mode tests bit 0x04, the same bit as OperatingTime, so one bit selects both
                // resets.
                case HistoryResetMode.OperatingHoursSinceLastService:
                    if ((activityResult.Flags & 0x04) != 0)
                    {
                        if (command != null)
                        {
                            command.End();
                            command = null;
                        }
                        command = new ExecuteCommand();
                        command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
                        return command.Execute(CommandID.ResetOperatingHoursSinceLastService, null);
                    }
                    break;

                case HistoryResetMode.LoadWeighed:
                    if ((activityResult.Flags & 0x08) != 0)
                    {
                        if (command != null)
                        {
                            command.End();
                            command = null;
                        }
                        command = new ExecuteCommand();
                        command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
                        return command.Execute(CommandID.ResetTotalLoadWeighed, null);
                    }
                    break;

                case HistoryResetMode.Weighings:
                    if ((activityResult.Flags & 0x10) != 0)
                    {
                        if (command != null)
                        {
                            command.End();
                            command = null;
                        }
                        command = new ExecuteCommand();
                        command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
                        return command.Execute(CommandID.ResetTotalNumberofWeighings, null);
                    }
                    break;

                case HistoryResetMode.BacklightOperatingTime:
                    if ((activityResult.Flags & 0x20) != 0)
                    {
                        if (command != null)
                        {
                            command.End();
                            command = null;
                        }
                        command = new ExecuteCommand();
                        command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
                        return command.Execute(CommandID.ResetTotalBacklightOperatingTime, null);
                    }
                    break;
            }

            //no command no hangup
            if (timeout != null)
                timeout.StartTimeout();

            return true;
        }

        /// <summary>
        /// End hook
        /// </summary>
        public override void End()
        {

            // Tears down the timer, any pending command and any reader before the base End; each
            // field is nulled, so a second End skips it.
            if (timeout != null)
            {
                timeout.DeleteTimeout();
                timeout = null;
            }

            if (command != null)
            {
                command.End();
                command = null;
            }

            if (dataGetter != null)
            {
                dataGetter.End();
                dataGetter = null;
            }

            base.End();
        }


        

        /// <summary>
        /// Moves HistoryResetMode along a fixed order: KeyPress, CalibrationWeightMovements,
        /// OperatingTime, OperatingHoursSinceLastService, LoadWeighed, Weighings,
        /// BacklightOperatingTime, then None. From None it does nothing. Leaving the last counter
        /// also decides how the pass ends, based on function.
        /// </summary>
        private void GoToNextCounter()
        {
            switch (activityResult.HistoryResetMode)
            {
                case HistoryResetMode.KeyPress:
                    {
                        activityResult.HistoryResetMode = HistoryResetMode.CalibrationWeightMovements;
                    }
                    break;

                case HistoryResetMode.CalibrationWeightMovements:
                    {
                        activityResult.HistoryResetMode = HistoryResetMode.OperatingTime;
                        break;
                    }

                case HistoryResetMode.OperatingTime:
                    {
                        activityResult.HistoryResetMode = HistoryResetMode.OperatingHoursSinceLastService;
                        break;
                    }
                case HistoryResetMode.OperatingHoursSinceLastService:
                    {
                        activityResult.HistoryResetMode = HistoryResetMode.LoadWeighed;
                        break;
                    }


                case HistoryResetMode.LoadWeighed:
                    {
                        activityResult.HistoryResetMode = HistoryResetMode.Weighings;
                        break;
                    }

                case HistoryResetMode.Weighings:
                    {
                        activityResult.HistoryResetMode = HistoryResetMode.BacklightOperatingTime;
                        break;
                    }

                case HistoryResetMode.BacklightOperatingTime:
                    {
                        //no next tab
                        activityResult.HistoryResetMode = HistoryResetMode.None;
                        if (command != null)
                        {
                            command.End();
                            command = null;
                        }

                        // Deactivate marks the read-back pass that follows a reset, and its end is
                        // reported as the activity's success.
                        if (function == DevicePackageFunction.Deactivate)
                        {
                            activityResult.HistoryResetMode = HistoryResetMode.None;
                            Result.State = ActivityEventState.Successfull;
                            Update();
                        }
                        else if (function == DevicePackageFunction.ResetCounter)
                        {
                            //finished all the counters now read
                            function = DevicePackageFunction.Deactivate;
                            // Restarting at KeyPress with function now Deactivate makes the
                            // caller's next step a read, which begins the read-back pass.
                            activityResult.HistoryResetMode = HistoryResetMode.KeyPress;
                        }
                        else
                        {
                            // Any other function value ends a read pass with Completed.
                            Result.State = ActivityEventState.Completed;
                            Update();
                        }

                        break;
                    }
            }
        }


        /// <summary>
        /// Runs when a step issued nothing: it moves to the next counter and resumes whichever pass
        /// function names.
        /// </summary>
        private void TimeoutEventHandler(object sender, TimeoutEventArgs e)
        {
            timeout.StopTimeOut();
            GoToNextCounter();
            // HistoryResetMode.None means the sequence has finished and nothing more is
            // issued.
            if (activityResult.HistoryResetMode != HistoryResetMode.None)
            {
                if (function == DevicePackageFunction.ResetCounter)
                    ResetSelectedCounters();
                else
                    ReadSelectedCounters();
            }


        }

        /// <summary>
        /// Execute command updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandUpdatedEventHandler(Object sender, UpdatedEventArgs e)
        {
            // The command reports its outcome through Data as a CommandResult.
            CommandResult commandResult = e.Result.Data as CommandResult;

            switch (commandResult.Status)
            {

                //conversation successful
                case ResponseStatus.Success:
                    {
                        // After a successful reset the next counter is handled. When the last one
                        // was reset, GoToNextCounter has already set function to Deactivate and
                        // mode to KeyPress, so the Deactivate branch starts the read-back pass.
                        GoToNextCounter();

                        if (function == DevicePackageFunction.ResetCounter)
                            ResetSelectedCounters();
                        else if (function == DevicePackageFunction.Deactivate)
                            ReadSelectedCounters();
                    }
                    break;

                //unkown command
                case ResponseStatus.ErrorUnknownCommand:
                    {
                        {
                            // The keying-only device error is set only for an unknown key-press
                            // reset on the two listed revision strings. In every other case Update
                            // reports the state unchanged, and no further command, read or timer
                            // is started.
                            if (commandResult.ID == (int)CommandID.ResetTotalNumberOfKeyPresses)
                            {
                                DataItem item = myDevice.GetDataFromDataBlock(DataID.ApplicationRevisionNumber);

                                if (item.Data != null)
                                {
                                    if (item.Data.ToString() == "MP.004" || item.Data.ToString() == "MP.005")
                                    {
                                        Result.State = ActivityEventState.Error;
                                        Result.Error = DevicePackageError.NoErrorCommandOnDeviceOnlyKeying;
                                    }
                                }
                            }

                            Update();
                        }

                        break;
                    }

                // Any other status ends the sequence with the default error.
                default:
                    {
                        Result.Error = DevicePackageError.NoerrorDefault;
                        Result.State = ActivityEventState.Error;
                        Update();
                        break;
                    }
            }

        }

        /// <summary>
        /// DataInstance updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GetDataActivityUpdatedHandler(object sender, UpdatedEventArgs e)
        {
            // A finished read is written back to the device's data block and published as that
            // counter's item before the sequence moves on.
            if (e.Result.State == ActivityEventState.Done)
            {
                DataResult dataResult = e.Result.Data as DataResult;
                if (dataResult != null)
                {
                    if (dataResult.DataItem != null)
                    {
                        DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(dataResult.DataItem.ID, dataResult.DataItem.Data);

                        Result.Data = dataResult.DataItem;
                        Result.State = ActivityEventState.ReadingData;
                        Update();
                    }

                }

                GoToNextCounter();

                // None after the last mode means the pass is complete, and no further read is
                // started; nor once a reset pass, started on the pass's Completed, owns the modes.
                if(activityResult.HistoryResetMode != HistoryResetMode.None && function != DevicePackageFunction.ResetCounter)
                    ReadSelectedCounters();
            }

            // A failed read skips that counter and reads the next one; if that leaves the mode at
            // None, ReadSelectedCounters only starts the timer, whose handler then issues nothing.
            if (e.Result.State == ActivityEventState.Error)
            {
                GoToNextCounter();
                ReadSelectedCounters();
            }
        }
    }

    /// <summary>
    /// Carries the counter snapshot to listeners, together with the request mask and the current
    /// step of the sequence.
    /// </summary>
    public class HistoryResetResult
    {
        /// <summary>
        /// Gets the flags
        /// </summary>
        public int Flags { get; set; }

        /// <summary>
        /// Number of key presses since last reset
        /// </summary>
        public int NumberOfKeyPresses { get; set; }

        /// <summary>
        /// Number of calibration weight movements since last reset
        /// </summary>
        public int NumberOfCalibrationWeightMovements { get; set; }

        /// <summary>
        /// Total operating time since last reset
        /// </summary>
        public OperatingTime TotalOperatingTime { get; set; }

        /// <summary>
        /// Total load weighed since last reset
        /// </summary>
        public Weight TotalLoadWeighed { get; set; }

        /// <summary>
        /// Total number of weighing since last reset
        /// </summary>
        public int TotalNumberOfWeighings { get; set; }

        /// <summary>
        /// Total time in weighing range 2 (High resolution range) since last reset
        /// </summary>
        public OperatingTime TotalBacklightOperatingTime { get; set; }

        /// <summary>
        /// Gets or sets history reset mode
        /// </summary>
        public HistoryResetMode HistoryResetMode { get; set; }

    }


    /// <summary>
    /// Names each counter step; GoToNextCounter defines their order, and ResetSelectedCounters
    /// tests Flags with its own literal bits rather than these values.
    /// </summary>
    public enum HistoryResetMode
    {
        /// <summary>
        /// Marks no counter; stepping stops here, and ReadSelectedCounters starts the timer instead
        /// of a read.
        /// </summary>
        None = 0,

        // Reset key press counters
        KeyPress = 0x01,

        // Reset number of calibration weight movements
        CalibrationWeightMovements = 0x02,

        // Reset total operating time in minutes,  
        OperatingTime = 0x04,

        //ResetOperatingHoursSinceLastService
        OperatingHoursSinceLastService = 0x05,

        // Reset total load weighed
        LoadWeighed = 0x08,

        // Reset number of weighing
        Weighings = 0x10,

        // Reset time in weighing range 2
        BacklightOperatingTime = 0x20,
    }
}
