/*
 * Runs a fan test as a device activity. The first Execute sends FanControl, and when that response
 * completes, Command_Updated moves state from 0 to 1 and sends FanATSet. From then on, each device
 * event that carries a speed sends FanSet. An error response sets DevNakReceived and raises an
 * Error update.
 */
using System.Diagnostics;
using PRIRONOR.DevicePackage.Kernel;
using Cmd = PRIRONOR.DevicePackage.Kernel.CommandID;
using DevFun = PRIRONOR.DevicePackage.Kernel.DevicePackageFunction;
using Error = PRIRONOR.DevicePackage.Kernel.DevicePackageError;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests
{
    public class FanTest : Activity
    {
        ExecuteCommand command;
	    /// <summary>
	    /// Stays 0 until the FanControl response completes, then 1; only state 1 lets Execute send
	    /// FanSet.
	    /// </summary>
	    int state;
	    int fanMode;
	
	    public FanTest()
        {
		    state = 0;
	    }

	    public override void End() {
		    if( command != null)
			    command.End();
		    base.End();
	    }
	    public override bool Execute(params object[] args)
	    {
            // Result.Initialized guards the one-time setup, so later calls only handle device
            // events.
            if (!this.Result.Initialized)
            {
                command = new ExecuteCommand();
                command.Updated += Command_Updated;
			    command.Execute(Cmd.FanControl, null);
			    this.Result.Initialized = true;
		    } 
            else if (state == 1 && args.Length > 1 && (DevFun)args[0] == (DevFun.DevEvent))
            {
			    int speed = (int)args[1];
			    // The speed is multiplied by ten, so a speed of 5 is sent as 50.
			    command.Execute( Cmd.FanSet, new CommandArgs( 1, speed * 10));
            }

		    // this method will be call again if msg of device event had come, so always returns true
            return true;
        }

        private void Command_Updated(object sender, UpdatedEventArgs e)
        {
		    CommandResult result = e.Result.Data as CommandResult;
            switch (result.Status)
            {
                case ResponseStatus.Completed :
                    switch (state)
                    {
                        case 0 : // response FRC.00
                            // Reads the third item of the FanControl response.
                            fanMode = int.Parse(result.Items[2].Item);
                            state++;
				            command.Execute( Cmd.FanATSet, new CommandArgs(0)); // auto off
						    break;
                        case 1 : // response FNC.01 after FRC.00+FNC.01 sent
						    break;
				    }
				    break;
			    case ResponseStatus.Error :
                    Result.Error = Error.DevNakReceived;
                    Update(ActivityEventState.Error);
				    break;
            }            
        }       
    }
}
