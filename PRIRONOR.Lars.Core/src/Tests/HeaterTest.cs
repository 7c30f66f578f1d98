/*
 * Drives a heater test. The first Execute call starts a device temperature reading and publishes a
 * HeaterTestResult. Later Execute calls switch the heater on at a user-given target temperature,
 * or switch it off. Command replies and temperature readings arrive through the two event
 * handlers, which update the shared result and raise activity updates. End stops the reader and
 * sends a heater deactivation before releasing the command object.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Tests
{
    public class HeaterTest : Activity
    {
        #region Variables

        HeaterTestResult heaterTestResult;
        DeviceTemperature deviceTemperature;
        ExecuteCommand executeCommand;
        #endregion

        #region Constructors

        public HeaterTest()
            : base()
        {
            heaterTestResult = new HeaterTestResult();
        }
        #endregion
        #region Methods

        public override void End()
        {
            if (deviceTemperature != null)
            {
                deviceTemperature.End();
                deviceTemperature = null;
            }

            if (executeCommand != null)
            {
                // A deactivation request is sent whenever the test ends after initialization,
                // before the command object is ended and released.
                executeCommand.Execute(CommandID.ExtTestHeaterDeactivation);
                executeCommand.End();
                executeCommand = null;
            }
            base.End();
        }

        public override bool Execute(params object[] args)
        {
            bool result = true;

            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                    DeviceContext.Protocol.ResetFlags();

                executeCommand = new ExecuteCommand();
                executeCommand.Updated += new ActivityUpdatedEventHandler(CommandUpdatedEventHandler);

                deviceTemperature = new DeviceTemperature();
                deviceTemperature.TakeCellTemperature = false;
                deviceTemperature.Updated += new ActivityUpdatedEventHandler(DeviceTemperature_Updated);
                deviceTemperature.Execute();

                Result.Data = heaterTestResult;
                Result.State = ActivityEventState.Idle;
                Update();
                Result.Initialized = true;
                return result;
            }

            // Later calls expect args[0] to be a DevicePackageFunction; for UserPressedKey,
            // args[1] must be a boxed bool and, when it is true, args[2] a boxed double, since
            // unboxing to another type throws InvalidCastException.
            if ((DevicePackageFunction)args[0] == DevicePackageFunction.UserPressedKey)
            {
                if ((bool)args[1] == true)
                {
                    heaterTestResult.TargetTemperature = (double)args[2];
                    // The target is stored before sending so that the result shows the requested
                    // value; the second command argument is always 0.
                    executeCommand.Execute(CommandID.ExtTestHeaterActivation, new CommandArgs(heaterTestResult.TargetTemperature, 0 ));
                }
                else
                {
                    executeCommand.Execute(CommandID.ExtTestHeaterDeactivation);
                }
            }
            return result;
        }

        private void CommandUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;
            if (commandResult != null)
            {
                switch (commandResult.Status)
                {
                    case ResponseStatus.Accepted:
                        // Activated flips on every accepted reply, whether that reply answers an
                        // activation or a deactivation; for example, activate then deactivate,
                        // both accepted, leaves it false.
                        if (heaterTestResult.Activated == false)
                            heaterTestResult.Activated = true;
                        else
                            heaterTestResult.Activated = false;

                        Update(ActivityEventState.Updated);
                        break;
                    case ResponseStatus.Error:
                        Result.Error = DevicePackageError.CommandNotAccepted;
                        Update(ActivityEventState.Failure);
                        break;
                    default:
                        break;
                }
            }
        }

        private void DeviceTemperature_Updated(object sender, UpdatedEventArgs e)
        {
            // The temperature reader reports each reading as Completed.
            if (e.Result.State == ActivityEventState.Completed)
            {
                // Each reading replaces the stored temperature result and is passed on as Success,
                // so listeners get one Success per reading.
                heaterTestResult.DeviceTemperatureResult = e.Result.Data as DeviceTemperatureResult;
                Update(ActivityEventState.Success);
            }
        }
        #endregion
    }
}
