/*
 * Reads the service technician and, where supported, eight service provider strings on the first
 * Execute, then on a Function call writes them back one at a time through a SetDataActivity. The
 * writer's update handler copies each finished write into the device data block in quotes and, on
 * three platforms, starts the next provider write. Execute and the handler share the dataWritten
 * counter: it is 0 while the technician is being written and otherwise one past the index of the
 * last provider sent.
 */
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class ServiceProviderActivity : Activity
    {
        /// <summary>
        /// Device captured at construction; this instance does not see later changes of the current
        /// device.
        /// </summary>
        Device myDevice;
        SetDataActivity dataWriter;
        int dataWritten;
        ServiceProviderData serviceProviderData;

        public ServiceProviderActivity()
        {
            myDevice = DeviceManager.Instance.CurrentDevice;
        }

        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                dataWritten = 0;

                serviceProviderData = new ServiceProviderData();

                DataItem data = myDevice.GetDataFromDataBlock(DataID.ServiceTechnician);
                if (data.Status == DataItemState.Valid)
                {
                    // TECHNICIAN
                    serviceProviderData.ServiceTechnician = (string)data.Data;
                    serviceProviderData.ServiceTechnicianSupported = true;
                }

                // A NotSupported technician fails the first Execute without marking it
                // initialized; any other non-Valid state continues with the technician flagged
                // unsupported.
                if (data.Status == DataItemState.NotSupported)
                {
                    Update(ActivityEventState.Error);
                    return false;
                }

                // SERVICE PROVIDER - Not all platforms supports this id
                data = myDevice.GetDataFromDataBlock(DataID.ServiceProvider1);

                if (data.Status != DataItemState.NotSupported)
                {
                    serviceProviderData.ServiceProviderSupported = true;
                    serviceProviderData.ServiceProvider = new string[8];
                    for (int i = 0; i < 8; i++)
                    {
                        // Provider ids are consecutive, so ServiceProvider1 + i covers slots 0 to
                        // 7; their data is cast to string without a status check.
                        data = myDevice.GetDataFromDataBlock(DataID.ServiceProvider1 + i);
                        serviceProviderData.ServiceProvider[i] = (string)data.Data;
                    }
                }
                else
                {
                    serviceProviderData.ServiceProviderSupported = false;
                }

                Result.Data = serviceProviderData;
                Result.State = ActivityEventState.Started;
                Update();
                Result.Initialized = true;
            }
            else
            {
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Function)
                {
                    serviceProviderData = (ServiceProviderData)args[1];

                    dataWriter = new SetDataActivity();
                    dataWriter.Updated += DataWriter_Updated;

                    if (serviceProviderData.ServiceTechnicianSupported)
                    {
                        // When the technician is supported it is written first and dataWritten
                        // stays 0; the providers then follow from the handler.
                        return dataWriter.Execute(DataID.ServiceTechnician, serviceProviderData.ServiceTechnician.AddEscapeSequenceToDoubleQuote());
                    }
                    else if (DeviceContext.Platform == Platforms.Tcs3)
                    {
                        // Without technician support, only the Tcs3 platform starts with provider
                        // 0, and the post-increment leaves dataWritten at 1.
                        return dataWriter.Execute(DataID.ServiceProvider1 + dataWritten, serviceProviderData.ServiceProvider[dataWritten++].AddEscapeSequenceToDoubleQuote());
                    }

                    return false;
                }
            }

            return true;
        }

        void DataWriter_Updated(object sender, UpdatedEventArgs e)
        {
            var writeResult = (DataResult)e.Result.Data;
            Result.Data = serviceProviderData;

            switch (e.Result.State)
            {
                case ActivityEventState.Finished:
                    Result.State = ActivityEventState.InProgress;

                    // dataWritten below 1 means the technician was the write just finished;
                    // otherwise index dataWritten - 1 is the provider just written.
                    if (dataWritten < 1)
                    {
                        writeResult.DataItem = myDevice.SetDataToDataBlock(DataID.ServiceTechnician, serviceProviderData.ServiceTechnician.EncloseInQuotes());
                    }
                    else
                    {
                        if (serviceProviderData.ServiceProviderSupported)
                        {
                            writeResult.DataItem = myDevice.SetDataToDataBlock(DataID.ServiceProvider1 + dataWritten - 1, serviceProviderData.ServiceProvider[dataWritten - 1].EncloseInQuotes());
                        }
                    }

                    // Returning without Update hides the intermediate writes; a Tcs3 device with
                    // both kinds supported makes nine writes, the technician then providers 0 to
                    // 7, and reports Finished once.
                    if ((DeviceManager.Instance.GetDevicePlatform() == Platforms.Tcs3) 
                        || (DeviceManager.Instance.GetDevicePlatform() == Platforms.HandUnit)
                        || (DeviceManager.Instance.GetDevicePlatform() == Platforms.DistributorHitAdapter))
                    {
                        // Check if more data needs writing
                        if (serviceProviderData.ServiceProviderSupported && (dataWritten < 8))
                        {
                            dataWriter.Execute(DataID.ServiceProvider1 + dataWritten, serviceProviderData.ServiceProvider[dataWritten++].AddEscapeSequenceToDoubleQuote());
                            return;
                        }
                    }

                    Result.State = ActivityEventState.Finished;
                    break;

                case ActivityEventState.Error:
                    Result.State = ActivityEventState.Error;
                    Result.Error = e.Result.Error;
                    break;
            }
           
            // Writer states other than Finished and Error send the current state again together
            // with the data.
            Update();
        }

        public override void End()
        {
            if (dataWriter != null)
            {
                dataWriter.End();
            }

            base.End();
        }
    }

    /// <summary>
    /// ServiceProvider holds eight strings when the activity reads them and is left unset when
    /// providers are unsupported.
    /// </summary>
    public class ServiceProviderData
    {
        public bool ServiceProviderSupported { get; set; }

        public bool ServiceTechnicianSupported { get; set; }

        public string[] ServiceProvider { get; set; }

        public string ServiceTechnician { get; set; }
    }
}
