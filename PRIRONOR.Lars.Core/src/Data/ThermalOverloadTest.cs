/*
 * Runs a thermal overload test through an ExecuteCommand for TestSensor, and maps the command
 * status to the activity outcome and TestError. The first Execute call creates and subscribes the
 * command. A Measure call writes "@" to the device interface, and any other call starts the test.
 * CommandUpdatedHandler sets Done for every listed status and reports Completed or Failed,
 * handling NotOk differently on each platform.
 */
namespace PRIRONOR.Lars.Core.Data
{
    #region Import declarations
    using System;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.Task;
    using PRIRONOR.DevicePackage.IO;
    using PRIRONOR.DevicePackage.Devices;
    #endregion

    /// <summary>
    /// Activity class that performs the thermal overload test.
    /// </summary>
    public class ThermalOverloadTest : Activity
    {
        #region Private member variables
        private ThermalOverloadTestResult activityResult;
        private ExecuteCommand command;
        #endregion

        #region Constructors                
        public ThermalOverloadTest()
        {
            this.activityResult = new ThermalOverloadTestResult();
            this.Result.Data = activityResult;
        }
        #endregion

        #region Public methods                
        [Traceable(ExecuteOption.ActivityFilter)]
        public override Boolean Execute(params Object[] args)
        {
            if (!this.Result.Initialized)
            {
                if (this.DeviceContext.Protocol != null)
                {
                    this.DeviceContext.Protocol.ResetFlags();
                }

                // No Initialized event is raised here, and no platform is refused.
                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(this.CommandUpdatedHandler);
                this.Result.Initialized = true;
            }

            if (args.Length > 0 && (DevicePackageFunction)args[0] == DevicePackageFunction.Measure)
            {
                // Measure sends "@" directly on the interface, not through the command, and sends
                // it twice when the base platform is Lars.
                this.DeviceContext.Interface.Send("@");
            
                if (DeviceContext.BasePlatform == Platforms.Lars  )
                {
                    this.DeviceContext.Interface.Send("@");
                }
            }
            else
            {
                // Any call that is not Measure runs TestSensor, including the first call and a
                // call with no arguments.
                command.Execute(CommandID.TestSensor, null);
            }    

            return true;
        }

        [Traceable(TraceOption.IDWithMessage)]
        public override void End()
        {
            // Ends the command before the base End.
            if (this.command != null)
            {
                this.command.End();
            }
            base.End();
        }
        #endregion

        #region Private methods
        [Traceable(TraceOption.IDWithMessage)]
        private void CommandUpdatedHandler(Object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;

            // Every listed status sets Done. ConnectionFailure, Aborted and Failure each map to a
            // different Result.Error; an unlisted status changes nothing.
            switch (commandResult.Status) 
            {
                case ResponseStatus.ConnectionFailure:
                  
                    this.Done = true;
                    this.Result.Error = DevicePackageError.ConnectionDisconnected;
                    this.Update(ActivityEventState.Failed);
                    break;

                case ResponseStatus.Success:

                    this.Done = true;
                    this.Update(ActivityEventState.Completed);
                    break;

                case ResponseStatus.Aborted:

                    this.Done = true;
                    this.Result.Error = DevicePackageError.UserCancel;
                    this.Update(ActivityEventState.Failed);
                    break;

                case ResponseStatus.Failure:

                    this.Done = true;
                    this.Result.Error = DevicePackageError.FileFormatError;
                    this.Update(ActivityEventState.Failed);
                    break;

                case ResponseStatus.NotOk:
                {
                    this.Done = true;
                    // TestError starts at None; LarsII and Lars950 treat every NotOk as high
                    // temperature on the sensor.
                    activityResult.TestError = ThermalOverloadTestError.None;

                    if (DeviceContext.Platform == Platforms.LarsII || DeviceContext.Platform == Platforms.Lars950)
                    {                      
                        activityResult.TestError = ThermalOverloadTestError.HighTemperatureOnSensor;
                    }

                    if (DeviceContext.Platform == Platforms.LarsPlusHeater)
                    {
                        // On LarsPlusHeater the custom error picks the outcome: 0 and 1 fail with
                        // a Result.Error and return; 2 and 3 set TestError. Any other value leaves
                        // TestError at None.
                        switch (commandResult.CustomError)
                        {
                            case 0:     //Status that the communication port is not working
                                this.Result.Error = DevicePackageError.ConnectionDisconnected;
                                this.Update(ActivityEventState.Failed);
                                return;

                            case 1:     //A status has been received, we should not be here atall.
                                this.Result.Error = DevicePackageError.NotAvailable;
                                this.Update(ActivityEventState.Failed);
                                return;

                            case 2:     //High temperatures
                                activityResult.TestError = ThermalOverloadTestError.HighTemperatureOnSensor;
                                break;
                           
                            case 3:    //Communication but do not have the state
                                activityResult.TestError = ThermalOverloadTestError.ThermalOverloadSwitchNotOk;
                                break;
                        }
                    }

                    // A test fault fails the activity with NoError and leaves the reason in
                    // TestError. When TestError stays None, NotOk raises no event at all, though
                    // Done is set.
                    if (activityResult.TestError != ThermalOverloadTestError.None)
                    {
                        this.Result.Error = DevicePackageError.NoError;
                        this.Update(ActivityEventState.Failed);
                    }

                    break;
                }
            }
        }
        #endregion
    }
}
