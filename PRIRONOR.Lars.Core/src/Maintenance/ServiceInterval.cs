/*
 * Reads the service interval and the operating hours since the last service on the first Execute.
 * On a later Function call it resets the items chosen by bit flags, in two steps tracked in
 * ServiceIntervalMode: first the interval write for bit 1, then a zero write of the operating
 * hours for bit 2. A step whose bit is clear is skipped by starting a short timeout, and the
 * timeout handler then moves to the next step. A finished write moves on through the writer's
 * update handler instead.
 */
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class ServiceInterval : Activity
    {
        SetDataActivity dataWriter;
        /// <summary>
        /// Set to Reset by the Function call; the timeout handler continues the sequence only in
        /// this state.
        /// </summary>
        DevicePackageFunction function;
        ServiceIntervalResult activityResult;
        Timeout timeout;

        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                activityResult = new ServiceIntervalResult();

                // Load service interval
                DataItem data = DeviceContext.GetDataFromDataBlock(DataID.ServiceInterval);
                // Any item that is not NotSupported is cast to int, so a supported item is
                // expected to carry an int value.
                if (data.Status != DataItemState.NotSupported)
                {
                    activityResult.ServiceIntervalHours = (int)data.Data;
                }

                // Load operating time since last service
                data = DeviceContext.GetDataFromDataBlock(DataID.OperatingHoursSinceService);
                if (data.Status != DataItemState.NotSupported)
                {
                    activityResult.OperatingHoursSinceLastService = (int)data.Data;
                }

                Result.Data = activityResult;
                Result.State = ActivityEventState.Started;
                Update();

                dataWriter = new SetDataActivity();
                dataWriter.Updated += DataWriter_Updated;

                // Created stopped, so it fires only after ResetSelectedItems starts it for a
                // skipped step.
                timeout = Timeout.CreateTimeout(200, "serviceinterval");
                timeout.StopTimeOut();
                timeout.TimeoutHandler += TimeoutEventHandler;

                Result.Initialized = true;
            }
            else
            {
                // args[0] must be DevicePackageFunction.Function and args[1] the int flags; when
                // bit 1 is set, args[2] must be the new interval as a string.
                if (args.Length > 0 && (DevicePackageFunction)args[0] == DevicePackageFunction.Function)
                {
                    activityResult.Flags = (int)args[1];
                    // Flags of 0 select nothing and end the activity with InvalidActivity.
                    if (activityResult.Flags == 0)
                    {
                        Result.Error = DevicePackageError.InvalidActivity;
                        Update(ActivityEventState.Error);
                    }
                    else
                    {
                        if ((activityResult.Flags & 1) != 0)
                        {
                            try
                            {
                                // A string that int.Parse rejects, or an args[2] that is not a
                                // string, ends the activity with NoSupported and returns false.
                                activityResult.ServiceIntervalHours = int.Parse((string)args[2]);
                            }
                            catch
                            {
                                Result.Error = DevicePackageError.NoSupported;
                                Update(ActivityEventState.Error);
                                return false;
                            }
                        }

                        // The sequence always starts at the interval step; with flags 2 that step
                        // is skipped by the timeout and only the operating hours are written.
                        function = DevicePackageFunction.Reset;
                        activityResult.ServiceIntervalMode = ServiceIntervalMode.ServiceInterval;
                        Result.Data = null;
                        Result.State = ActivityEventState.InProgress;
                        Update();
                        ResetSelectedItems();
                    }
                }
            }

            return true;
        }

        void DataWriter_Updated(object sender, UpdatedEventArgs e)
        {
            var dataResult = e.Result.Data as DataResult;

            if (dataResult != null)
            {
                // Success
                Result.Data = dataResult.DataItem;
            }

            switch (e.Result.State)
            {
                case ActivityEventState.Finished:
                    // A finished interval write keeps the state InProgress, while the operating
                    // hours write reports Finished.
                    if (activityResult.ServiceIntervalMode == ServiceIntervalMode.ServiceInterval)
                    {
                        // Not done. There is still more to write and return
                        Result.State = ActivityEventState.InProgress;
                    }
                    else
                    {
                        Result.State = ActivityEventState.Finished;
                    }

                    break;
                case ActivityEventState.Error:
                    Result.State = ActivityEventState.Error;
                    Result.Error = e.Result.Error;
                    break;
                // Processing and any other state are treated as a generic error.
                case ActivityEventState.Processing:
                default:
                    Result.State = ActivityEventState.Error;
                    Result.Error = DevicePackageError.Generic;
                    break;
            }

            if (Result.State == ActivityEventState.Error)
            {
                Update(ActivityEventState.Error);
                return;
            }

            // Moves one step on and starts the next write or skip timeout; with flags 3 this gives
            // the interval write, the zero-hour write, then Finished.
            GoToNextItem();
            ResetSelectedItems();
        }

        /// <summary>
        /// Issues the write for the current step when its flag bit is set; otherwise, including in
        /// mode None, starts the timeout.
        /// </summary>
        void ResetSelectedItems()
        {
            switch (activityResult.ServiceIntervalMode)
            {
                case ServiceIntervalMode.ServiceInterval:
                    if ((activityResult.Flags & 1) != 0)
                    {
                        dataWriter.Execute(DataID.ServiceInterval, activityResult.ServiceIntervalHours);
                        return;
                    }

                    break;

                case ServiceIntervalMode.OperatingTimeSinceLastService:
                    if ((activityResult.Flags & 2) != 0)
                    {
                        // The operating hours counter is reset by writing 0.
                        dataWriter.Execute(DataID.OperatingHoursSinceService, 0);
                        return;
                    }

                    break;
            }

            if (timeout != null)
            {
                timeout.StartTimeout();
            }
        }

        public override void End()
        {
            if (timeout != null)
            {
                timeout.DeleteTimeout();
                timeout = null;
            }

            if (dataWriter != null)
            {
                dataWriter.End();
                dataWriter = null;
            }

            base.End();
        }

        void GoToNextItem()
        {
            // ServiceInterval moves to OperatingTimeSinceLastService with an InProgress update,
            // that step moves to None with Finished, and None is left unchanged.
            switch (activityResult.ServiceIntervalMode)
            {
                case ServiceIntervalMode.ServiceInterval:
                    activityResult.ServiceIntervalMode = ServiceIntervalMode.OperatingTimeSinceLastService;
                    Update(ActivityEventState.InProgress);
                    break;

                case ServiceIntervalMode.OperatingTimeSinceLastService:
                    activityResult.ServiceIntervalMode = ServiceIntervalMode.None;
                    Result.State = ActivityEventState.Finished;
                    Update(ActivityEventState.Finished);
                    break;
            }
        }

        void TimeoutEventHandler(object sender, TimeoutEventArgs e)
        {
            // Stopped first so the timeout fires once for each skipped step.
            timeout.StopTimeOut();
            GoToNextItem();

            if ((activityResult.ServiceIntervalMode != ServiceIntervalMode.None) &&
                (function == DevicePackageFunction.Reset))
            {
                ResetSelectedItems();
            }
        }
    }
}
