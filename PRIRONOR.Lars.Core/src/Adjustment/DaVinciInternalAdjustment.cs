using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;

namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Internal adjustment for DaVinci balances; outside service mode the command depends on the
    /// number of built-in weights read from XE.
    /// </summary>
    public class DaVinciInternalAdjustment : InternalAdjustment
    {
        GetDataActivity getData = null;
        int numberOfBuiltInWeights;

        public DaVinciInternalAdjustment()
            : base()
        {
        }

        public override void End()
        {
            // Unhooks before ending so a late XE reply cannot restart Execute.
            if (getData != null)
            {
                getData.Updated -= GetDataUpdatedEventHandler;
                getData.End();
                getData = null;
            }

            base.End();
        }

        public override bool Execute(params object[] args)
        {
            if (!DeviceManager.Instance.ServiceModeStatus)
            {
                // First get XE (number of built in weights)
                DataItem XE = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.XE);
                if (XE.Status == DataItemState.Defined)
                {
                    // Only read outside service mode; in service mode the count stays 0 and the EX
                    // command is used.
                    numberOfBuiltInWeights = (int)XE.Data;
                }
                else
                {
                    // Data is undetermined -> Get Data
                    if (getData == null)
                    {
                        // Reads XE first; the handler calls Execute again, which then finds the
                        // value defined or goes on to the base run.
                        getData = new GetDataActivity(DataID.XE);
                        getData.Updated += GetDataUpdatedEventHandler;
                        return getData.Execute();
                    }
                }
            }

            // If data was already available or after we got it - just start adjustment command 
            return base.Execute(args);
        }

        protected override bool OnContinueAfterTryingXD11()
        {
            // We need parameter 1, since just having the command will fail
            // temperature measurements will not be included
            // Command failed if the command does not have the second parameter 'MASTERPASS' or second parameter is < 2
            CommandID InternalAdjustmentCommand = CommandID.Unknown;
            if (DeviceManager.Instance.ServiceModeStatus)
            {
                InternalAdjustmentCommand = CommandID.EX;
            }
            else
            {
                switch (numberOfBuiltInWeights)
                {
                    case 1:
                        InternalAdjustmentCommand = CommandID.I1;
                        break;
                    case 2:
                        InternalAdjustmentCommand = CommandID.I2;
                        break;
                    default:
                        InternalAdjustmentCommand = CommandID.EX;
                        break;
                }
            }
            // Every branch passes parameter 1.
            return ExecuteCommand(InternalAdjustmentCommand, new CommandArgs(1, null));
        }

        /// <summary>
        /// Runs Execute again on any update of the XE read; getData is not null then, so no second
        /// read starts.
        /// </summary>
        private void GetDataUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            Execute();
        }
    }
}
