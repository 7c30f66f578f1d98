using System;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Activity that reads and resets the counters of a Firefox balance.
    /// </summary>
    public class FirefoxClearCounters : Activity
    {
        #region Private members

        private ExecuteCommand command = null;
        private DevicePackageFunction function;
        private FirefoxClearCountersResult activityResult = null;
        private Device myDevice;
        private bool WriteMode = false;

        #endregion

        public FirefoxClearCounters() : base() { }

        /// <summary>
        /// First call resets protocol flags, reads all five counters one after another and returns;
        /// later calls carry the device function, plus a counter flag mask when writing.
        /// </summary>
        public override bool Execute(params object[] args){
            //initialize for a request
            if (Result.Initialized == false)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                activityResult = new FirefoxClearCountersResult();
                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
                Result.Data = activityResult;                
                Result.Initialized = true;
                WriteMode = false;
                
                //set flags to run through each counter
                activityResult.Flags = 0x1F;

                //trigger first activity for reading a counter
                ReadData();

                return true;
            }

            //activity has already been initialized
            if (args.Length >= 0)
            {
                //if there are 2 args, the first one is the command ID, while the second one is the flag of the counter
                if (args.Length > 1)
                {
                    // Once set, write mode stays on for the life of this activity.
                    WriteMode = true;
                    // args[1] must be a boxed int of counter bits, e.g. 0x03 resets door cycles
                    // and lamp hours only.
                    activityResult.Flags = (int)args[1];
                }

                function = (DevicePackageFunction)args[0];
            }
            switch (function)
            {
                case DevicePackageFunction.Ready:
                    if (WriteMode)
                    {
                        WriteData();
                    }
                    else
                    {
                        ReadData();
                    }
                    break;
                default:
                    break;
            }

            return true;
        }

        public override void End()
        {
            if (command != null)
            {
                command.End();
                command = null;
            }

            base.End();
        }

        /// <summary>
        /// Function to read the counter data according to the counter flags, which are removed one by one after read
        /// </summary>
        private void ReadData()
        {
            //when no flag is remaining end or write mode
            if (activityResult.Flags == 0)
            {
                activityResult.Mode = FirefoxClearCountersResultMode.None;
                Update(ActivityEventState.Idle);
                return;
            }

            //checks for every flag
            if ((activityResult.Flags & 0x01) == 0x01)
            {
                //door cycles flag
                activityResult.Flags &= ~0x01;
                activityResult.Mode = FirefoxClearCountersResultMode.DoorCycles;
                command.Execute(CommandID.DoorCyclesCounter, null);
                return;
            }

            if ((activityResult.Flags & 0x02) == 0x02)
            {
                //working hours flag
                activityResult.Flags &= ~0x02;
                activityResult.Mode = FirefoxClearCountersResultMode.LampWorkingHours;
                command.Execute(CommandID.LampWorkingHours, null);
                return;
            }

            if ((activityResult.Flags & 0x04) == 0x04)
            {
                //number of calibration weight moves flag
                activityResult.Flags &= ~0x04;
                activityResult.Mode = FirefoxClearCountersResultMode.NumberOfCalibrationWeightMovements;
                command.Execute(CommandID.NumberofCalWeightMovements, null);
                return;
            }

            if ((activityResult.Flags & 0x08) == 0x08)
            {
                //load weighed flag
                activityResult.Flags &= ~0x08;
                activityResult.Mode = FirefoxClearCountersResultMode.LoadWeighed;
                command.Execute(CommandID.TotalLoadWeighed, null);
                return;
            }

            if ((activityResult.Flags & 0x10) == 0x10)
            {
                //number of counts flag
                activityResult.Flags &= ~0x10;
                activityResult.Mode = FirefoxClearCountersResultMode.NumberofWeighings;
                command.Execute(CommandID.CounterforLoadedWeighed, null);
                return;
            }
        }

        /// <summary>
        /// Function to reset the counter according to the flag, which is removed after resetting succesfully
        /// </summary>
        private void WriteData()
        {
            //exit when no flag remaining
            if (activityResult.Flags == 0)
            {
                activityResult.Mode = FirefoxClearCountersResultMode.None;
                Update(ActivityEventState.Completed);
                return;
            }

            if ((activityResult.Flags & 0x01) == 0x01)
            {
                //door cycles flag
                activityResult.Flags &= ~0x01;
                activityResult.Mode = FirefoxClearCountersResultMode.DoorCycles;
                // Door cycles and lamp hours are reset by sending 0; the other three reset
                // commands take no argument.
                command.Execute(CommandID.CsetDoorCycles, new CommandArgs(0));
                return;
            }

            if ((activityResult.Flags & 0x02) == 0x02)
            {
                //working hours flag
                activityResult.Flags &= ~0x02;
                activityResult.Mode = FirefoxClearCountersResultMode.LampWorkingHours;
                command.Execute(CommandID.CsetLampWorkingHours, new CommandArgs(0));
                return;
            }

            if ((activityResult.Flags & 0x04) == 0x04)
            {
                //number of calibration weight moves flag
                activityResult.Flags &= ~0x04;
                activityResult.Mode = FirefoxClearCountersResultMode.NumberOfCalibrationWeightMovements;
                command.Execute(CommandID.CsetNumberofCalibrations, null);
                return;
            }

            if ((activityResult.Flags & 0x08) == 0x08)
            {
                //load weighed flag
                activityResult.Flags &= ~0x08;
                activityResult.Mode = FirefoxClearCountersResultMode.LoadWeighed;
                command.Execute(CommandID.CsetLoadWeighed, null);
                return;
            }

            if ((activityResult.Flags & 0x10) == 0x10)
            {
                //number of weighings flag
                activityResult.Flags &= ~0x10;
                activityResult.Mode = FirefoxClearCountersResultMode.NumberofWeighings;
                command.Execute(CommandID.CsetNumberofCounts, null);
                return;
            }
        }

        /// <summary>
        /// Event handling method of reacting to the counter read or write commands events.
        /// </summary>
        private void CommandUpdatedEventHandler(Object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;
            // Assumes every update carries a CommandResult; any other data would raise a null
            // reference here.
            ResponseStatus commandReply = commandResult.Status;

            switch (commandReply)
            {
                case ResponseStatus.Success:
                    activityResult.Response = commandResult.RawData;

                    if (WriteMode)
                    {
                        Update(ActivityEventState.DataChangesAccepted);
                    }
                    else
                    {
                        Update(ActivityEventState.UsageDataChanged);
                    }

                    // Re-entering Execute with Ready moves on to the next flagged counter,
                    // continuing the chain.
                    Execute(DevicePackageFunction.Ready);
                    break;

                case ResponseStatus.Error:
                    activityResult.Response = commandResult.RawData;
                    if (WriteMode)
                    {
                        Result.Error = DevicePackageError.SetDataNotSuccessful;
                    }
                    else
                    {
                        Result.Error = DevicePackageError.GetDataNotSuccessful;
                    }

                    Update(ActivityEventState.ErrorOccurred);
                    // After an error the chain still continues with the next counter.
                    Execute(DevicePackageFunction.Ready);
                    break;

                default:
                    // An unexpected status stops the chain since Execute is not called again.
                    Result.Error = DevicePackageError.Unexpected;
                    Update(ActivityEventState.ErrorOccurred);
                    break;
            }
        }
    }
}
