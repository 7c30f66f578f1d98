/*
 * Runs an automatic linearity and hysteresis adjustment as an activity driven by an
 * ExecuteCommand. The first Execute call chooses a path by base platform: on BHD it starts the
 * command only when the silo lock string has '1' in its third position, on Taurus only when the
 * C4000 cassette is active, and in any other case it finishes with an error. Command responses
 * arrive in Command_Updated, which turns them into activity state updates or errors. Later Execute
 * calls on Taurus forward the operator's Done and OK as further commands. End stops the command
 * and, on Taurus, sends a reset string.
 */
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Taurus;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Adjustment
{
	public class FineAdjustment
        : AdjustmentBase
	{
        /// <summary>
        /// Set only on the Taurus start path, so End sends its reset string only after a Taurus
        /// start.
        /// </summary>
        bool resetOnExit = false;

        /// <summary>
        /// Created on the first Execute and reused for every later send, including BHD resends and
        /// the Taurus Done and OK steps; End clears it.
        /// </summary>
        ExecuteCommand command;

        /// <summary>
        /// Counts how often the BHD command has been sent. It is set to 1 on the first send so the
        /// timeout handler can cap resends.
        /// </summary>
        int timesCommandSent = 0;

        public FineAdjustment()
            : base()
        {
        }

        public override void End()
        {
            // The command is ended before the platform reset and before base.End.
            if (command != null)
            {
                command.End();
                command = null;
            }
            if (DeviceContext.BasePlatform == Platforms.Taurus && resetOnExit)
            {
                DeviceContext.Interface.Send("%X4");
            }

            base.End();
        }

        void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult r = e.Result.Data as CommandResult;
            if (r != null)
            {
                switch (r.Status)
                {
                    // Busy is ignored, so the activity keeps its current state until a final
                    // response arrives.
                    case ResponseStatus.Busy:
                        break;
                    case ResponseStatus.Success:
                        // On Taurus a success leaves the activity Running, since the Done and OK
                        // steps follow through Execute; other platforms report Waiting.
                        if (DeviceContext.Platform == Platforms.Taurus)
                        {
                            Update(ActivityEventState.Running);
                        }
                        else
                        {
                            Update(ActivityEventState.Waiting);
                        }
                        break;
                    case ResponseStatus.Error:
                        Result.Error = DevicePackageError.Execution;
                        Update(ActivityEventState.Finished);
                        break;
                    case ResponseStatus.Timeout:
                        // A BHD timeout resends the command until it has been sent three times in
                        // total, since the count starts at 1. Further timeouts, and timeouts on
                        // other platforms, finish the activity with an execution error.
                        if (DeviceContext.BasePlatform == Platforms.BHD && timesCommandSent < 2)
                        {
                            timesCommandSent++;
                            command.Execute(CommandID.AutomaticAdjustLinearityAndHysteresis, null);
                        }
                        else
                        {
                            Result.Error = DevicePackageError.Execution;
                            Update(ActivityEventState.Finished);
                        }
                        break;
                    // Any status not listed above finishes with an Unknown error.
                    default:
                        Result.Error = DevicePackageError.Unknown;
                        Update(ActivityEventState.Finished);
                        break;
                }
            }
        }

        public override bool Execute(params object[] args)
        {
            // The first call starts the adjustment and later calls only relay operator input. The
            // start paths return without calling base.Execute.
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null) DeviceContext.Protocol.ResetFlags();

                if (DeviceContext.BasePlatform == Platforms.BHD)
                {
                    // Only a '1' in the third character of the silo lock string starts the BHD
                    // adjustment. Anything else, including missing data, falls through to the
                    // NoImplementation error below.
                    DataItem item = DeviceContext.GetDataFromDataBlock(DataID.SiloLocks);
                    if (item != null)
                    {
                        string silos = item.Data as string;
                        if (silos != null && silos[2] == '1')
                        {
                            timesCommandSent = 1;
                            command = new ExecuteCommand();
                            command.Updated += new ActivityUpdatedEventHandler(Command_Updated);
                            command.Execute(CommandID.AutomaticAdjustLinearityAndHysteresis, null);
                            Result.Initialized = true;
                            return true;
                        }
                    }
                }
                else if (DeviceContext.BasePlatform == Platforms.Taurus)
                {
                    TaurusData data = (TaurusData)DeviceContext.GetDataBlock();
                    // Any cassette other than C4000 finishes with Incomplete before anything is
                    // sent.
                    if (data.ActiveCassette != CassetteType.C4000)
                    {
                        Result.Error = DevicePackageError.Incomplete;
                        Update(ActivityEventState.Finished);
                        return false;
                    }
                    resetOnExit = true;
                    command = new ExecuteCommand();
                    command.Updated += new ActivityUpdatedEventHandler(Command_Updated);
                    command.Execute(CommandID.AutomaticAdjustLinearityAndHysteresis, null);
                    Result.Initialized = true;
                    return true;
                }
                Result.Error = DevicePackageError.NoImplementation;
                Update(ActivityEventState.Finished);
                return false;
            }
            else
            {
                // This check uses Platform, while the start path used BasePlatform. Here args[0]
                // is expected to be a DevicePackageFunction: Done sends the adjustment step and OK
                // accepts it, each leaving the activity Waiting.
                if (DeviceContext.Platform == Platforms.Taurus)
                {
                    if ((DevicePackageFunction)args[0] == DevicePackageFunction.Done)
                    {
                        command.Execute(CommandID.Automatic_Linearty_And_Hysteresis_Adjustment, null);
                        Update(ActivityEventState.Waiting);
                    }
                    if ((DevicePackageFunction)args[0] == DevicePackageFunction.OK)
                    {
                        command.Execute(CommandID.Accept_Automatic_Linearty_And_Hysteresis_Adjustment, null);
                        Update(ActivityEventState.Waiting);
                    }
                }
            }
            return base.Execute(args);
        }
	}
}
