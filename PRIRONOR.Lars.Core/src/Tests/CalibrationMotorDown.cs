/*
 * Drives a calibration motor with one device command and reports the outcome through this
 * activity's Update calls. The first Execute builds the ExecuteCommand and subscribes to it. After
 * that, every Execute branches on BasePlatform. On ApolloTSw and EGRW it starts a fresh 2000 ms
 * Timeout and sends CommandCalMotorDown; on other platforms it sends CommandSetInternalCalState
 * with argument 1. Command updates and timer expiry both lead to Update, and End releases the
 * command, the data reader and the timer. CalibrationMotorUp follows the same flow with its own
 * command, argument 0 and the opposite polled value.
 */
using System;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Support class for calibration.
    /// </summary>
    public class CalibrationMotorDown : Activity
    {
        /// <summary>
        /// Time-out value before state is determined.
        /// </summary>
        private const int MillisecondsBeforeReadingState = 2000;

        /// <summary>
        /// Command
        /// </summary>
        private ExecuteCommand command;

        /// <summary>
        /// Get data
        /// </summary>
        private GetDataActivity getData;

        /// <summary>
        /// Time-out
        /// </summary>
        private Timeout timeout;

        /// <summary>
        /// Reading motor state counter.
        /// </summary>
        private int counter = 0;

        /// <summary>
        /// Calibration motor down.
        /// </summary>
        public CalibrationMotorDown() : base()
        {
        }

        /// <summary>
        /// Execute
        /// </summary>
        public override bool Execute(params Object[] args)
        {
            // Only creating the command is guarded here. The platform branch below runs on every
            // call, so each Execute sends the command again.
            if (this.Result.Initialized == false)
            {
                if (this.DeviceContext.Protocol != null)
                {
                    this.DeviceContext.Protocol.ResetFlags();
                }

                this.command = new ExecuteCommand();
                this.command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedEventHandler);

                this.Result.Initialized = true;
            }

            // On these platforms completion is signalled by the timer expiring, not by reading
            // state back from the device.
            if (this.DeviceContext.BasePlatform == Platforms.ApolloTSw || this.DeviceContext.BasePlatform == Platforms.EGRW)
            {
                // A repeated Execute first unsubscribes and deletes the previous timer, so an
                // earlier timer cannot raise a second completion.
                if (this.timeout != null)
                {
                    this.timeout.TimeoutHandler -= new TimeoutEventHandler(this.TimeoutEventHandler);
                    this.timeout.DeleteTimeout();
                }

                this.timeout = Timeout.CreateTimeout(MillisecondsBeforeReadingState, "calmotordown");
                this.timeout.TimeoutHandler += new TimeoutEventHandler(this.TimeoutEventHandler);
                this.timeout.StartTimeout();

                return this.command.Execute(CommandID.CommandCalMotorDown, null);
            }
            else
            {
                return this.command.Execute(CommandID.CommandSetInternalCalState, new CommandArgs(1));
            }
        }

        /// <summary>
        /// End()
        /// </summary>
        public override void End()
        {
            // The command and the data reader are ended and then set to null, so a repeated End
            // skips them. The timer handler is detached before the timer is deleted, so no expiry
            // arrives after End.
            if (this.command != null)
            {
                this.command.End();
                this.command = null;
            }

            if (this.getData != null)
            {
                this.getData.End();
                this.getData = null;
            }

            if (this.timeout != null)
            {
                this.timeout.TimeoutHandler -= new TimeoutEventHandler(this.TimeoutEventHandler);
                this.timeout.DeleteTimeout();
            }

            base.End();
        }

        #region private methods

        /// <summary>
        /// GetData in the end of command Updated event handler.
        /// </summary>
        /// <param name="sender">caller object</param>
        /// <param name="e">event arguments</param>
        private void GetDataUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // Keeps polling while the read value is false. Each false reading restarts the timer
            // while counter, which is compared before it is incremented, is below 10. For example,
            // with counter at 0 the first false reading restarts the timer and counter becomes 1.
            // The eleventh false reading sees 10, stops retrying and passes that result on as it
            // is.
            switch (e.Result.State)
            {
                case ActivityEventState.COMPLETED:
                    bool value = (bool)((DataResult)e.Result.Data).DataItem.Data;

                    if (value == false)
                    {
                        if (counter++ < 10)
                        {
                            this.timeout.StartTimeout();
                            return;
                        }
                    }
                    // Replacing Result with the reader's result hands its data and COMPLETED state
                    // to listeners.
                    this.Result = e.Result;
                    this.Update();
                    break;
                default:
                    this.Result.State = ActivityEventState.FAILED;
                    this.Update();
                    break;
            }
        }

        /// <summary>
        /// End of command Updated event handler.
        /// </summary>
        /// <param name="sender">caller object</param>
        /// <param name="e">event arguments</param>
        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // On COMPLETED the command is ended and released before the activity reports
            // COMPLETED. STARTED and EXECUTING are interim states and are ignored. Any other state
            // becomes FAILED.
            switch (e.Result.State)
            {
                case ActivityEventState.COMPLETED:
                    this.command.End();
                    this.command = null;
                    this.Update(ActivityEventState.COMPLETED);
                    break;
                case ActivityEventState.STARTED:
                case ActivityEventState.EXECUTING:
                    break;
                default:
                    this.Result.State = ActivityEventState.FAILED;
                    this.Update();
                    break;
            }
        }

        /// <summary>
        /// Timeout handler.
        /// </summary>
        /// <param name="sender">caller</param>
        /// <param name="e">event data</param>
        private void TimeoutEventHandler(object sender, TimeoutEventArgs e)
        {
            // The timer is stopped first so it does not fire again while this expiry is handled.
            // On ApolloTSw and EGRW a DataResult marked DONE with the value true is built locally
            // and reported as COMPLETED, without reading the device.
            this.timeout.StopTimeOut();

            if (this.DeviceContext.BasePlatform == Platforms.ApolloTSw || this.DeviceContext.BasePlatform == Platforms.EGRW)
            {
                this.Result.Data = new DataResult(DataID.EventState, DataItemState.DONE, true, true);
                this.Update(ActivityEventState.COMPLETED);
            }
            else
            {
                this.getData.Execute();
            }
        }

        #endregion
    }
}
