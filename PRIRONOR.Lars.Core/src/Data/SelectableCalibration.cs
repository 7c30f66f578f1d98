/*
 * Runs a two-step calibration exchange with the device through one ExecuteCommand. The first
 * Execute clears the protocol flags, subscribes to the command's updates and asks for the
 * selectable calibration status. The handler turns that reply into a SelectableCalibrationResult
 * of permission flags and reports Complete. Later Execute calls send a user calibration for the
 * integer in args[1], and that reply is reported as Successful. End closes the command before
 * ending the base activity.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Data
{
    public class SelectableCalibration : Activity
    {
        /// <summary>
        /// A single command object serves both requests, and its CommandID tells the handler which
        /// request a reply belongs to.
        /// </summary>
        ExecuteCommand command;

        public SelectableCalibration()
        {
            command = new ExecuteCommand();            
        }

        public override bool Execute(params object[] args)
        {
            bool executeOK = true;
             
            if (!Result.Initialized)
            {
                if(DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();  
                }
              
                // The handler is subscribed only on the first call, so it is attached once and
                // also receives the later user calibration replies.
                command.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);                
                executeOK = command.Execute(CommandID.SELECTABLE_CALIBRATION, null);

                Result.Initialized = true;
            }
            else
            {
                // args[1] must be a boxed int, because any other type makes the cast throw.
                object arg = args[1];
                int serialNumber = (int)arg;
                executeOK = command.Execute(CommandID.USER_CALIBRATION, new CommandArgs(serialNumber));
            }

            return executeOK;
        }

        public override void End()
        {            
            command.End();
            base.End();
        }

        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            CommandResult result = (CommandResult)e.Result.Data;
            // A reply without CommandResult data is ignored, and no update is raised.
            if (result != null)
            {
                SelectableCalibrationResult activityResult = new SelectableCalibrationResult();

                int parsedStatusInt;
                switch (result.Status)
                {
                    case ResponseStatus.Complete:
                        {
                            if(command.CommandID == CommandID.SELECTABLE_CALIBRATION)
                            {
                                // Item 2 holds a decimal bit mask. For example, 37 (0x25) sets
                                // ExternalCalibrationPermissible, FACTPermissible and
                                // CalibrationStatusExternal and leaves the other five flags false.
                                parsedStatusInt = int.Parse(result.Items[2].Item);
                                activityResult.ExternalCalibrationPermissible           = !((parsedStatusInt & 0x1) == 0);                            
                                activityResult.InternalCalibrationPermissible           = !((parsedStatusInt & 0x2) == 0);
                                activityResult.FACTPermissible                          = !((parsedStatusInt & 0x4) == 0);
                                activityResult.FACTSwitchOnOff                          = !((parsedStatusInt & 0x8) == 0);
                                activityResult.FACTStatusActive                         = !((parsedStatusInt & 0x10) == 0);
                                activityResult.CalibrationStatusExternal                = !((parsedStatusInt & 0x20) == 0);
                                activityResult.PowerOnFactActive                        = !((parsedStatusInt & 0x40) == 0);
                                activityResult.TimeCalibrationPermissible               = !((parsedStatusInt & 128) == 0);

                                Result.State = ActivityEventState.Complete;
                            }
                            else
                            {
                                // A completed user calibration leaves every flag false and only
                                // signals success.
                                Result.State = ActivityEventState.Successful;
                            }
                            break;
                        }
                    case ResponseStatus.Error:
                    default:
                        {
                            // Every status other than Complete, including partial replies, ends in
                            // Error.
                            Result.State = ActivityEventState.Error;
                            break;
                        }
                }

                // The result object is published even on error, with all flags false.
                Result.Data = activityResult;

                Update();
            }
        }
    }
}
