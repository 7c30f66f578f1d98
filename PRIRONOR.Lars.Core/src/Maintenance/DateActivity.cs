/*
 * Reads a date from the device data block, offers a proposed replacement date, then writes a date
 * chosen by the caller back to the device. The first Execute looks up DataID, picks a
 * platform-specific writer, and builds a DateDataResult holding the current value and a NewDate of
 * today plus YearOffset years. It then reports Complete. The second Execute passes the date from
 * args[1] to the writer, whose update handler records the write in the local data block and
 * reports success or error. BatteryExpirationDate is the concrete case for the battery date, with
 * a five-year offset.
 */
using System;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices.Vulkan;
using PRIRONOR.Lars.Core.Data;
using Devices = PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class DateActivityBase : Activity
    {        
        /// <summary>
        /// Holds the date last sent to the writer, so the handler can store the same value in the
        /// data block.
        /// </summary>
        DateTime date = default(DateTime);
        DataID dataID;
        int yearOffset = 0;
        
        /// <summary>
        /// Created only when the data item exists, and End checks for null because the first
        /// Execute may stop before creating it.
        /// </summary>
        SetDataActivity dataWriter;
        
        DateDataResult dateDataResult;
        
	    public DataID DataID
	    {
		    get
		    {
			    return dataID;
		    }
		    set
		    {
			    dataID = value;
		    }
	    }

        public int YearOffset
        {
            get
            {
                return yearOffset;
            }
            set
            {
                yearOffset = value;
            }
        }

        public DateActivityBase()
            : base()
        {
        }
       
        public override void End()
        {            
            if (dataWriter != null)
            {
                dataWriter.End();
            }
            base.End();
        }

        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                DataItem item = DeviceContext.GetDataFromDataBlock(DataID);
                if (item.Status != DataItemState.NoData)
                {                  
                    // These four platforms use VulkanSetData, and every other platform uses the
                    // generic SetDataActivity.
                    if (DeviceContext.Platform == Devices.Platforms.VWP ||
                        DeviceContext.Platform == Devices.Platforms.Continental ||
                        DeviceContext.Platform == Devices.Platforms.Osprey ||
                        DeviceContext.Platform == Devices.Platforms.OspreyXP )
                    {
                        dataWriter = new VulkanSetData();
                    }
                    else
                    {
                        dataWriter = new SetDataActivity();
                    }
                    dataWriter.Updated += new ActivityUpdatedEventHandler(DataWriterUpdatedEventHandler);

                    // A stored DateTime is carried into the result, while a string or any other
                    // type leaves the result's current date at its default.
                    if (item.Data.GetType() == typeof(DateTime))
                    {
                        dateDataResult = new DateDataResult((DateTime)item.Data);
                    }
                    else
                    {
                        // A string that fails Utilities.CheckDate raises an
                        // INPUT_OUT_OF_RANGE_ERROR update carrying the raw value as data.
                        if ((item.Data.GetType() == typeof(string)) && (!Utilities.CheckDate((string)item.Data)))
                        {
                            Result.Error = DevicePackageError.INPUT_OUT_OF_RANGE_ERROR;
                            Result.Data = item.Data;
                            Update(ActivityEventState.Error);
                        }
                        dateDataResult = new DateDataResult();
                    }
                    // With YearOffset 5, the proposed date is today's date five years ahead, and
                    // the caller may send it or another date back.
                    dateDataResult.NewDate = DateTime.Today.AddYears(YearOffset);

                    Result.Data = dateDataResult;

                    Update(ActivityEventState.Complete);
                }
                // A missing item reports GENERAL_MEMORY_ERROR with the DataID as data and leaves
                // Result.Initialized false, so the next Execute repeats the lookup.
                if (item.Status == DataItemState.NoData)
                {
                    Result.Error = DevicePackageError.GENERAL_MEMORY_ERROR;
                    Result.Data = DataID;
                    Update(ActivityEventState.Error);
                    return false;
                }
                Result.Initialized = true;
            }
            else
            {
                // args[1] must be a boxed DateTime, and default(DateTime) counts as no date
                // chosen, so it is rejected without any write.
                date = (DateTime)args[1];
                
                if( date == default(DateTime))
                {
                    Result.Error = DevicePackageError.DEC_STATE_ERROR;
                    Update(ActivityEventState.Error);
                    return false;
                }
                
                return dataWriter.Execute(DataID, date);
            }

            return true;
        }

        private void DataWriterUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            DataResult dataResult = (DataResult)e.Result.Data;
            // The handler republishes the original DateDataResult rather than the writer's
            // DataResult.
            Result.Data = dateDataResult;

            switch (e.Result.State)
            {
                case ActivityEventState.Done:
                    {
                        Result.State = ActivityEventState.Successful;                        
                        // The local data block is updated only after the device confirms the
                        // write, and the value returned by SetDataToDataBlock becomes the result's
                        // Data.
                        dateDataResult.Data = DeviceContext.SetDataToDataBlock(DataID, date);
                        break;
                    }
                case ActivityEventState.Error:
                    {
                        Result.State = e.Result.State;
                        Result.Error = e.Result.Error;                        
                        break;
                    }
                default:
                    {
                        Result.State = ActivityEventState.Error;
                        // Any writer state other than Done or Error is reported as an unknown
                        // error.
                        Result.Error = DevicePackageError.UNKOWN;
                        break;
                    }
            }

            Update();
        }
    }

    public class BatteryExpirationDate : DateActivityBase
    {
        public BatteryExpirationDate() : base()
        {            
            DataID = DataID.BATTERY_DATE;
            YearOffset = 5;

        }        
    }
}
