/*
 * Runs the online tare step of a USP41 min-weigh test as a small state machine over one
 * ExecuteCommand. The first Execute stores the settings, tare group and online test result from
 * args[0] to args[2], sets myState to -1 and starts the base weighing. A later Custom_1 call on a
 * non-OEM device authenticates the user for entry CurrentIndex+1 and then cancels, while on an OEM
 * device it cancels directly. A cancel reply that is not a Failure moves to state 2 and reports
 * Started. In state 2, replies starting with T are passed on as ModifiedData, and weights
 * requested with Custom_2 arrive through OnGetWeightUpdatedEvent.
 */
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public class USP41TareTestOnline : TestBase
    {
        #region Fields
        private USP41TareGroup tareGroup;
        private USP41MinWeighSettings settings;
        private USP41MinWeighOnlineTestResult mwOnlineTestResult;

        /// <summary>
        /// Protected so a subclass can send commands and set myState itself, as
        /// RallaraUSP41TareTestOnline does.
        /// </summary>
        protected ExecuteCommand myCommand;
        
        /// <summary>
        /// Set to -1 on the first call, so replies match no case until a step is set. Step 0 awaits
        /// the authentication reply, step 1 the cancel reply, and in step 2 the test runs.
        /// </summary>
        protected int myState;
        #endregion // Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="USP41TareTestOnline"/> class.
        /// </summary>
        public USP41TareTestOnline()
            : base(GetWeightMode.StableInDisplayUnit, false)
        {
        }

        /// <summary>
        /// End
        /// </summary>
        public override void End()
        {
            // Nulled after ending, so a repeated End does not end the command again.
            if (myCommand != null)
            {
                myCommand.End();
                myCommand = null;
            }
          
            base.End();
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns>True when the task started, false when the task could not be started.</returns>
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                // Started stays false until a cancel reply arrives that is not a Failure.
                Started = false;

                myCommand = new ExecuteCommand();
                myCommand.Updated += Command_Updated;

                // save arguments
                settings = (USP41MinWeighSettings)args[0];
                tareGroup = (USP41TareGroup)args[1];
                mwOnlineTestResult = (USP41MinWeighOnlineTestResult)args[2];

                // With -1, Command_Updated ignores replies until Custom_1 chooses a step.
                myState = -1;

                base.Execute(false);

                // Marked initialized only after the base has started, so every later Execute is
                // read as a function call.
                Result.Initialized = true;
            }
            else {
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Custom_1)
                {
                    if (!(DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice()))
                    {
                        // OEM connection for XTR4 must not have "user auth./LXE/LNE/VTA"
                        // user authentifizieren/LXE/LNE/VTA
                        myState = 0;
                        // The device gets the 1-based entry number: CurrentIndex 0 sends 1.
                        myCommand.Execute(CommandID.USP41UserAuthentification, new CommandArgs(mwOnlineTestResult.CurrentIndex + 1));
                    }
                    else
                    {
                        // cancel
                        myState = 1;
                        myCommand.Execute(CommandID.Cancel);
                    }
                }

                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Custom_2)
                {
                    // fetch the weight value
                    if (args.Length > 1 && (bool)args[1] == false)
                    {
                        // xtr4: we don"t care for the door in this case (tare will not work anyway)
                        // this is for use in the EventManager_WeightValueReceived where we will not fetch weight over and over
                        SetPositionOfDraftShield(false);
                        GetWeight(false);
                    }
                    else
                    {
                        GetWeight();
                    }
                }

                if ((DevicePackageFunction)args[0] == DevicePackageFunction.RecalledDataBlockEvent)
                {
                    // A recalled data block is accepted on the device.
                    myCommand.Execute(CommandID.AcceptDataBlock);
                }
            }

            return true;
        }
        
        #region protected methods

        /// <summary>
        /// Commands the updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatedEventArgs"/> instance containing the event data.</param>
        protected void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult commandResult = e.Result.Data as CommandResult;
            // Each reply advances one step. Only step 1 checks the reply's status; step 0 sends
            // the cancel whatever the authentication reply was.
            switch (myState)
            {
                case 0:
                    // 1. user auth/lxe/lve/vta
                    myState = 1;
                    myCommand.Execute(CommandID.Cancel);
                    break;
                case 1:
                    // 2. cancel
                    if (commandResult.Status != ResponseStatus.Failure)
                    {
                        myState = 2;
                        Started = true;
                        Update(ActivityEventState.Started);
                    }
                    else
                    {
                        Started = false;
                        Result.Error = DevicePackageError.MLTester_WrongTestStep;
                        Update(ActivityEventState.Error);
                    }
                   
                    break;

                case 2:
                    // Only replies whose raw text starts with T are passed on; other replies in
                    // this step are dropped.
                    if (commandResult.RawData.StartsWith("T"))
                    {
                        Result.Data = e.Result.Data;
                        Update(ActivityEventState.ModifiedData);
                    }

                    break;
            }
        }
        #endregion

        #region Private methods
        protected override void OnPrepareTestEnd()
        {

        }

        /// <summary>
        /// A Weight result is reported as Updated. A non-weight result counts only if its state is
        /// Error, in which case its error codes and custom args are copied over; anything else is
        /// ignored.
        /// </summary>
        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            Weight currentWeight = e.Result.Data as Weight;

            // get sampleWeight on success
            if (currentWeight != null)
            {
                Result.Data = currentWeight;
                Update(ActivityEventState.Updated);
            }
            else if (e.Result.State == ActivityEventState.Error)
            {
                Result.Error = e.Result.Error;
                Result.CustomError = e.Result.CustomError;
                Result.SetCustomErrorArgs(e.Result.CustomErrorArgs);
                Update(ActivityEventState.Error);
            }
        }
        #endregion
    }
}
