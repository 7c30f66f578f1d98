/*
 * Sends the ElbEnterELoaderMode command and, once it finishes, a DeviceReset command, reporting
 * the outcome through the activity result. Each Execute ends any earlier command and timeout,
 * sends the enter-mode command and arms a 1000 timeout that an Application.Idle handler polls. The
 * command's update handler stops the timeout and then forwards either the final result or the
 * error.
 */
using System;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class ClearELoaderBridgePassword : Activity
    {
        ExecuteCommand command;
        /// <summary>
        /// Set once the enter-mode command has finished; a later error result carries this value in
        /// Result.Data.
        /// </summary>
        bool booMonitorActive;
        Timeout timeout;

        // Constructor
        public ClearELoaderBridgePassword()
        {
            // The Idle subscription lasts until End removes it, so End must be called to release
            // this instance from the application event.
            Application.Idle += Application_Idle;
        }

        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                Result.State = ActivityEventState.Started;
                Update();

                // Result.Data must already hold a bool before the first Execute; false reports
                // NoData and leaves the activity uninitialized, so the next call checks again.
                if(!(bool)Result.Data)
                {
                    Result.State = ActivityEventState.NoData;
                    Update();
                    return true;
                }

                Result.Initialized = true;
            }

            // Unsubscribing before End keeps reports from the old command away from this activity
            // when Execute is called again.
            if (command != null)
            {
                command.Updated -= CommandUpdatedEventHandler;
                command.End();
            }

            if (timeout != null)
            {
                timeout.DeleteTimeout();
                timeout = null;
            }

            command = new ExecuteCommand();
            command.Updated += CommandUpdatedEventHandler;
            if (command.Execute(CommandID.ElbEnterELoaderMode, null))
            {
                timeout = Timeout.CreateTimeout(1000);
                timeout.StartTimeout();
                return true;
            }

            return false;
        }

        public override void End()
        {
            Application.Idle -= Application_Idle;
            if (command != null)
            {
                command.End();
            }

            if (timeout != null)
            {
                timeout.DeleteTimeout();
                timeout = null;
            }

            base.End();
        }

        void Application_Idle(object sender, EventArgs e)
        {
            // Polled on every idle cycle; the error is reported only while a timeout exists and
            // has elapsed.
            if (timeout != null && timeout.HasElapsed() == 1)
            {
                Result.Error = DevicePackageError.CommunicationTimoutError;
                Update(ActivityEventState.Error);
            }
        }

        void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            if (timeout != null)
            {                
                timeout.StopTimeOut();
            }

            switch (e.Result.State)
            {
                case ActivityEventState.Finished:
                    CommandResult response = e.Result.Data as CommandResult;
                    if(response.ID == (int)CommandID.ElbEnterELoaderMode)
                    {
                        booMonitorActive = true;
                        // No new timeout is armed for the reset, so the one stopped above stays
                        // stopped.
                        command.Execute(CommandID.DeviceReset, new CommandArgs(string.Empty));
                    }
                    else
                    {
                        Result = e.Result;
                        Update();
                    }
                    break;

                case ActivityEventState.Error:
                    Result = e.Result;
                    Result.Data = booMonitorActive;
                    Update();
                    break;
            }
        }
    }
}
