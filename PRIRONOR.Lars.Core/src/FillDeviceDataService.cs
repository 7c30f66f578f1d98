using System;
using System.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.Lars.Core;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// This activity gets the device's configuration for general settings (Setup mode), physical parameters (Physical parameters menu in Configuration mode),
    /// and service and calibration counters (Counters menu in Configuration mode).
    /// </summary>
    public class FillDeviceDataService : FillDeviceData
    {
        public FillDeviceDataService() : base() { }

        /// <summary>
        /// DevicePackage general event handler for DevicePackage event indicating that device communication has resulted in the
        /// retrieval of device commands.
        /// </summary>
        /// <param name="sender">Object that sent the event.</param>
        /// <param name="e"><see cref="UpdatedEventArgs"/> object containing activity result data.</param>
        protected override void GetDataUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            // On an error event the data is not inspected; the base handler still receives it.
            if (e.Result.State != ActivityEventState.Error)
            {

                DataResult GDR = (DataResult)e.Result.Data;

                // All three serial number items (device, weighing module and indicator) go through
                // the same authorization check.
                if (GDR.DataItem.ID == DataID.DataDeviceSerialNumber || GDR.DataItem.ID == DataID.DataDeviceSerialNumberWeighing
                    || GDR.DataItem.ID == DataID.DataDeviceSerialNumberIndicator)
                {
                    try
                    {
                        // An unauthorized serial number ends the activity with an error and skips
                        // the base handler, so no further device data is filled in.
                        if (ProductHierarchy.DeviceIsAuthorized((string)GDR.DataItem.Data) == false)
                        {
                            this.Result.Error = DevicePackageError.DeviceNotAuthorizedError;
                            Update(ActivityEventState.Error);
                            return;
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        this.Result.Error = DevicePackageError.Device_MT_SICS_XML_File_Not_Found;
                        Update(ActivityEventState.Error);
                        return;
                    }

                }
            }

            // Reached for every event that was not rejected above, including error events.
            base.GetDataUpdatedEventHandler(sender, e);
        }
    }
}
