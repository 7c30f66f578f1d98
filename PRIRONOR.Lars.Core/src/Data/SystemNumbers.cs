/*
 * Reads the balance number and evaluation unit number from the device data block on the first
 * Execute, and on later calls writes both back through one SetDataActivity. The write is a
 * two-step chain: Execute sends the evaluation unit number, and the writer's update handler sends
 * the balance number once the first write reports back. The newData values and the
 * balanceNumberSent flag are shared by Execute and the handler, and both are reset on each write
 * request.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Read and write balance number and evaluation unit number
    /// </summary>
    public class SystemNumbers : Activity
    {
        /// <summary>
        /// Values to write, taken from args[1] of the latest write request; the update handler
        /// reads the balance number from here.
        /// </summary>
        SystemNumbersResult newData;
        SetDataActivity dataWriter;
        /// <summary>
        /// Stays false until the balance number write has been issued after a Finished report; it
        /// decides whether the next Finished ends the activity.
        /// </summary>
        bool balanceNumberSent;

        public SystemNumbers()
        {
        }

        public override void End()
        {
            // The writer exists only after the first Execute created it.
            if (dataWriter != null)
                dataWriter.End();
            base.End();
        }

        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                // data.Data ends up holding the last item read, the evaluation unit number, and
                // each string field is set only for a Valid item, staying null otherwise.
                SystemNumbersResult data = new SystemNumbersResult();
                data.Data = DeviceContext.GetDataFromDataBlock(DataID.BalanceNumber);

                if (data.Data.Status == DataItemState.Valid)
                {
                    data.BalanceNumber = (string)data.Data.Data;
                }

                data.Data = DeviceContext.GetDataFromDataBlock(DataID.EvaluationUnitNumber);
                if (data.Data.Status == DataItemState.Valid)
                {
                    data.EvaluationUnitNumber = (string)data.Data.Data;
                }

                Result.State = ActivityEventState.Started;
                Result.Data = data;
                Update();

                dataWriter = new SetDataActivity();
                dataWriter.Updated += DataWriterUpdatedEventHandler;

                Result.Initialized = true;
            }
            else
            {
                // Later calls expect a SystemNumbersResult at args[1]; the return value is the
                // writer's answer for the first write only.
                newData = args[1] as SystemNumbersResult;
                balanceNumberSent = false;
                return dataWriter.Execute(DataID.EvaluationUnitNumber, newData.EvaluationUnitNumber);
            }

            return true;
        }

        private void DataWriterUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            var evalData = (DataResult)e.Result.Data;
            var data = new SystemNumbersResult();

            // Each writer report replaces Result.Data with a fresh result that holds just the
            // written DataItem, so the numbers read at start are not carried along.
            Result.Data = data;
            Result.State = e.Result.State;
            switch (e.Result.State)
            {
                case ActivityEventState.InProgress:
                    data.Data = ((DataResult)e.Result.Data).DataItem;
                    // An InProgress report also issues the balance number write, without setting
                    // balanceNumberSent.
                    dataWriter.Execute(DataID.BalanceNumber, newData.BalanceNumber);
                    break;

                case ActivityEventState.Finished:
                    data.Data = ((DataResult)e.Result.Data).DataItem;
                    // The writer reports each single write as Finished; the first one is the
                    // evaluation unit number, so the balance number follows.
                    if (!balanceNumberSent)
                    {
                        balanceNumberSent = true;
                        Result.State = ActivityEventState.InProgress;
                        dataWriter.Execute(DataID.BalanceNumber, newData.BalanceNumber);
                        break;
                    }
                    Result.State = ActivityEventState.Finished;
                    break;

                // Any other writer state ends the activity with the writer's error.
                default:
                    Result.State = ActivityEventState.Error;
                    Result.Error = e.Result.Error;
                    break;
            }

            Update();
        }
    }
}
