/*
 * Runs the tare step of an online minimum-weigh test as a small command state machine. The first
 * Execute call only stores the settings, tare group and online result passed as args[0..2] and
 * creates the command, and later calls pick an action from args[0]. Loading a weight sends
 * SetFunctionMode then EditLoadFilter, or only EditLoadFilter on OEM devices. Each command
 * response arrives in Command_Updated, which advances myState until a response starting with "T"
 * completes the tare. Weight readings come back separately through OnGetWeightUpdatedEvent.
 */
using System;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public class TareTestOnline : TestBase
    {
        #region FIELDS
        // fields

        private TareGroup tareGroup;
        protected MinWeighSettings settings;
        private MinWeighOnlineTestResult mwOnlineTestResult;

        #endregion

        #region PROPERTIES
        protected ExecuteCommand myCommand;
        /// <summary>
        /// Step of the command sequence: -1 before any load, 0 after SetFunctionMode was sent, 1
        /// after EditLoadFilter was sent, 2 while waiting for the tare response.
        /// </summary>
        protected int myState;
        #endregion

        #region Constructor
        public TareTestOnline()
            : base(GetWeightMode.StableInDisplayUnit, false)
        {

        }
        #endregion

        #region Methods
        public override void End()
        {
            if (myCommand != null)
            {
                myCommand.End();
                myCommand = null;
            }

            base.End();
        }

        public override bool Execute(params object[] args)
        {

            if (!Result.Initialized)
            {
                Started = false;
                myCommand = new ExecuteCommand();
                myCommand.Updated += new ActivityUpdatedEventHandler(Command_Updated);

                settings = (MinWeighSettings)args[0];
                tareGroup = (TareGroup)args[1];
                mwOnlineTestResult = (MinWeighOnlineTestResult)args[2];

                myState = -1;

                base.Execute(false);

                Result.Initialized = true;

            }
            else
            {
                quantosAutoMode = settings.QuantosAutoMode;

                if ((DevicePackageFunction)args[0] == DevicePackageFunction.LoadWeight)
                {
                    if (!(DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice()))
                    {
                        myState = 0;
                        // The function mode sent is one more than the current index, so index 0
                        // selects mode 1.
                        myCommand.Execute(CommandID.SetFunctionMode, new CommandArgs((mwOnlineTestResult.CurrentIndex + 1)));
                    }
                    else
                    {
                        myState = 1;
                        myCommand.Execute(CommandID.EditLoadFilter, null);
                    }
                }

                // GetWeight
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.GetWeight)
                {
                    // A second argument of false first calls SetPositionOfDraftShield(false) and
                    // then GetWeight(false); a missing or true second argument uses the plain
                    // GetWeight().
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
                    myCommand.Execute(CommandID.Tare, null);
                }


            }
            return true;
        }

        protected void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult result = (e.Result.Data as CommandResult);
            // Responses that arrive while myState is -1 match no case and are ignored.
            switch (myState)
            {
                // The SetFunctionMode response is not checked; the sequence moves on to the load
                // filter whatever its status.
                case 0:
                    myState = 1;
                    myCommand.Execute(CommandID.EditLoadFilter, null);
                    break;
                case 1:
                    if (result.Status != ResponseStatus.Error)
                    {
                        myState = 2;
                        Started = true;
                        Update(ActivityEventState.Tare);
                    }
                    else
                    {
                        Started = false;
                        Result.Error = DevicePackageError.LoadFilterError;
                        Update(ActivityEventState.Error);
                    }
                    break;
                case 2:
                    // Responses not starting with "T" are skipped and the state stays 2, so the
                    // activity keeps waiting for the tare reply.
                    if (result.RawData.StartsWith("T"))
                    {
                        Result.Data = e.Result.Data;
                        Update(ActivityEventState.Idle);
                    }
                    break;
            }
        }

        protected override void OnPrepareTestEnd()
        {
        }

        protected override void OnGetWeightUpdatedEvent(Object sender, UpdatedEventArgs e)
        {
            // Updates that are neither a Weight nor an error state are ignored.
            Weight weight = e.Result.Data as Weight;
            if (weight != null)
            {
                Result.Data = weight;
                Update(ActivityEventState.Success);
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
