/*
 * Changes how a tare test on this balance family starts: initialization is left to the base, but
 * loading a weight skips SetFunctionMode and the OEM check.
 */
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.Lars.Core.Data;

namespace PRIRONOR.Lars.Core.Tests
{
    public class RallaraTareTestOnline : TareTestOnline
    {
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                return base.Execute(args);
            }
            else
            {
                quantosAutoMode = settings.QuantosAutoMode;

                // Empty Load Filter
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.LoadWeight)
                {
                    myState = 0;
                    // Calls the handler directly with an empty result; in state 0 the handler
                    // ignores the result, sends EditLoadFilter and moves to state 1, so the
                    // sequence continues as it would after a real SetFunctionMode reply.
                    Command_Updated(this, new UpdatedEventArgs(new ActivityResult()));
                }

                // GetWeight
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.GetWeight)
                {
                    if ((args.Length > 1) && !((bool)args[1]))
                    {
                        SetPositionOfDraftShield(false);
                        GetWeight(false);
                    }
                    else
                    {
                        GetWeight();
                    }
                }

                if ((DevicePackageFunction)args[0] == DevicePackageFunction.ManuallyResetTare)
                {
                    // Tare is sent without changing myState, so its reply is handled by whichever
                    // case is current.
                    myCommand.Execute(CommandID.Tare, null);
                }
            }
            return true;
        }
    }
}
