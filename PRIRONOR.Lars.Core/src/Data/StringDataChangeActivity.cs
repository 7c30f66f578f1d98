/*
 * Changes one string data item on the device through a child SetDataActivity. The first Execute
 * creates that writer, subscribes to its Updated event and marks Result initialized. Later calls
 * forward DataID and a value to it. Each writer report is copied into this activity's Result and
 * passed on to listeners with Update.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Changes one string item of the device's data: the first Execute prepares the writer,
    /// a later Execute(DevicePackageFunction.Update, value) writes the value for DataID.
    /// </summary>
    public class StringDataChangeActivity : Activity
    {
        private SetDataActivity dataWriter;

        public DataID DataID { get; set; }

        protected SetDataActivity DataWriter
        {
            get { return dataWriter; }
        }

        /// <summary>
        /// The value the device's data block holds for DataID.
        /// </summary>
        public virtual string CurrentSetting
        {
            get
            {
                DataItem item = DeviceContext.GetDataFromDataBlock(DataID);
                // Returns an empty string when the block has no item for DataID or the item holds
                // no data.
                return item != null && item.Data != null ? item.Data.ToString() : string.Empty;
            }
        }

        public override void End()
        {
            if (dataWriter != null)
            {
                // The writer is null until the first Execute has run.
                dataWriter.End();
            }
            base.End();
        }

        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                dataWriter = new SetDataActivity();
                dataWriter.Updated += OnDataWriterUpdatedEventHandler;
                Result.Initialized = true;
                return true;
            }
            // Needs at least two arguments, with a DevicePackageFunction first; otherwise nothing
            // is written and false is returned.
            if (args.Length > 1 && (DevicePackageFunction)args[0] == DevicePackageFunction.Update)
            {
                return dataWriter.Execute(DataID, args[1]);
            }
            return false;
        }

        protected virtual void OnDataWriterUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            Result.State = e.Result.State;
            Result.Error = e.Result.Error;
            DataResult dataResult = e.Result.Data as DataResult;
            if (dataResult != null)
            {
                // When the report carries no DataResult, Result.Data keeps its earlier value.
                Result.Data = new StringChangeActivityResult(dataResult.DataItem);
            }
            Update();
        }
    }
}
