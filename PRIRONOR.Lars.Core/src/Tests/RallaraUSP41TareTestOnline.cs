using System.Runtime.CompilerServices;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Variant that never sends authentication or Cancel; Custom_1 runs the state machine locally.
    /// </summary>
    public class RallaraUSP41TareTestOnline : USP41MinWeigh.USP41TareTestOnline
    {
        public override bool Execute(params object[] args)
        {
            if (!this.Result.Initialized)
            {
                return base.Execute(args);
            }
            else
            {
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Custom_1)
                {
                    // Setting state 0 and calling the handler directly sends Cancel right away, so
                    // authentication is skipped for every device type.
                    this.myState = 0;
                    // The empty ActivityResult carries no CommandResult; state 0 does not read it.
                    Command_Updated(this, new UpdatedEventArgs(new ActivityResult()));
                }
                


                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Custom_2)
                {
                    // fetch the weight value
                    if (args.Length > 1 && (bool)args[1] == false)
                    {
                        // xtr4: we don"t care for the door in this case (tare will not work anyway)
                        // this is for use in the EventManager_WeightValueReceived where we will not fetch weight over and over
                        SetPositionOfDraftShield(false);
                        // Same weight fetch as the base class; passing false leaves out the
                        // repeated fetch.
                        GetWeight(false);
                    }
                    else
                    {
                        GetWeight();
                    }
                }

                if ((DevicePackageFunction)args[0] == DevicePackageFunction.RecalledDataBlockEvent)
                {
                    // The recalled data block is accepted on the device whatever the state is.
                    myCommand.Execute(CommandID.AcceptDataBlock);
                }
            }

            return true;
        }
    }
}
