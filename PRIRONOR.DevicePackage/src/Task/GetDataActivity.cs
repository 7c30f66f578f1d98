/*
 * Reads one data item from a device. The device supplies the command for the current DataID, an
 * ExecuteCommand runs it, and each update from that command goes back through the device's
 * response parser. Execute ends any earlier command and builds a fresh ExecuteCommand wired to
 * this activity's handler. OnCommandUpdatedEvent then reports Busy while the device says
 * intermediate data is still coming, and Done once it reports any other response type.
 */
namespace PRIRONOR.DevicePackage.Task
{
    using System;
    using PRIRONOR.DevicePackage.IO;
    using PRIRONOR.DevicePackage.Devices;
    using PRIRONOR.DevicePackage.Kernel;

    public class GetDataActivity : Activity
    {
        private Device myDevice;
        private DataID dataID;
        /// <summary>
        /// Command and arguments the device returned for dataID in the last Execute, kept so that a
        /// Retry update can resend exactly the same request.
        /// </summary>
        private PendingCommand pendingCommand;
        ExecuteCommand command;

        public ExecuteCommand Command
        {
            get { return command; }
        }

        public PRIRONOR.DevicePackage.Kernel.DataID DataID
        {
            get { return dataID; }
            set { dataID = value; }
        }

        /// <summary>
        /// When true, Error updates from the command do not put this activity into the Error state
        /// through the first branch of OnCommandUpdatedEvent.
        /// </summary>
        public bool DoNotReportError { get; set; }

        public Device Device
        {
            get { return myDevice; }
            set
            {
                myDevice = value;
                // The command is created only in Execute, which passes this device on to it.
                if (command != null)
                {
                    command.Device = value;
                }
            }
        }

        public GetDataActivity(DataID deviceDataID)
        {
            // The device defaults to the manager's current device at construction time; setting
            // Device before Execute changes which device builds the read command and parses its
            // responses.
            myDevice = DeviceManager.Instance.CurrentDevice;
            dataID = deviceDataID;
            DoNotReportError = false;
        }

        protected virtual void OnCommandUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            if (e.Result.State == ActivityEventState.Error && !DoNotReportError)
            {
                Result = e.Result;
                Update(ActivityEventState.Error);
                return;
            }
            if (e.Result.State == ActivityEventState.Retry)
            {
                command.Execute(pendingCommand.Command, pendingCommand.Args);
                return;
            }
            // Next updates carry no response to parse, so they return without notifying listeners
            // of this activity.
            if (e.Result.State == ActivityEventState.Next)
                return;
            CommandResult res = (CommandResult)e.Result.Data;
            ResponseType resType;
            DataResult dataRes = new DataResult();
            resType = myDevice.ProcessResponseFromGetDataCommand(dataID, res, ref dataRes);
            // Each parsed response gets a fresh DataResult and is reported as Busy; any response
            // type other than IntermediateData marks that result as the last one for the command
            // and switches the state to Done.
            Result.State = ActivityEventState.Busy;
            if (resType != ResponseType.IntermediateData)
            {
                dataRes.NoMoreResponseForLastCommand = true;
                Result.State = ActivityEventState.Done;
            }
            Result.Data = dataRes;
            Update();
        }

        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            OnCommandUpdatedEvent(sender, e);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void End()
        {
            if (command != null)
            {
                command.End();
            }
            base.End();
        }

        public override bool Execute(params System.Object[] args)
        {
            // A repeated Execute ends and drops the previous command before building a new one, so
            // responses from the old command no longer reach this activity's handler.
            if (command != null)
            {
                command.End();
                command = null;
            }
            pendingCommand = myDevice.GetCommandToReadData(dataID);
            command = new ExecuteCommand();
            command.Device = myDevice;
            command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);
            return command.Execute(pendingCommand.Command, pendingCommand.Args);
        }
    }
}
