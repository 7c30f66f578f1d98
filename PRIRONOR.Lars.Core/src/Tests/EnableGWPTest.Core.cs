/*
 * Runs the ENABLE_GWP_TEST command as an activity and turns its replies into activity updates. The
 * first Execute creates the command, subscribes to its replies and sends the command without
 * arguments. Each later Execute with SET and a value resends it with that value. Every reply goes
 * through Command_Updated, which publishes the third reply item on success or an error code
 * otherwise.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
    public class EnableGWPTest : Activity
    {
        /// <summary>
        /// Created on the first Execute; End skips it if Execute never ran.
        /// </summary>
        ExecuteCommand command;

        public EnableGWPTest() { }

        public override void End()
        {
            if (command != null) command.End();

            base.End();
        }

        public override bool Execute(params object[] args)
        {
            int state;

            if (!Result.Initialized)
            {
                command = new ExecuteCommand();
                command.Updated += Command_Updated;
                command.Execute(Commands.ENABLE_GWP_TEST, null);
                Result.Initialized = true;
            }
            else
            {
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.SET)
                {
                    // SET without a value sends nothing and still returns true.
                    if (args.Length > 1)
                    {
                        // Convert.ToInt32 accepts any convertible value, so both 1 and "1" send
                        // state 1.
                        state = System.Convert.ToInt32(args[1]);
                        command.Execute(Commands.ENABLE_GWP_TEST, new CommandArgs(state));
                    }
                }
            }

            return true;
        }

        void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult CommandResult = e.Result.Data as CommandResult;

            switch (CommandResult.Status)
            {
                // If the Command.Items property isn't necessary to transform the data, because this
                // implementation does it. 
                case ResponseStatus.success:
                    // A successful reply must carry at least three items; it is reported as
                    // RUNNING rather than Completed.
                    Result.Data = CommandResult.Items[2].Item;
                    Update(ActivityEventState.RUNNING);
                    break;

                case ResponseStatus.read_only:
                    Result.Error = DevicePackageError.ERR_READ_ONLY;
                    Update(ActivityEventState.Error);
                    break;

                case ResponseStatus.timeout:
                    Result.Error = DevicePackageError.ERR_TIMEOUT;
                    Update(ActivityEventState.Error);
                    break;

                default:
                    Result.Error = DevicePackageError.FAILURE;
                    Update(ActivityEventState.Error);
                    break;
            }
        }
    }
}
