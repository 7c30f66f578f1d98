namespace LARSII.Modules
{
    using System;
    using PRIRONOR.DevicePackage.Devices;
    using PRIRONOR.DevicePackage.Kernel;

    /// <summary>
    /// Balance filter settings of the connected device: its serial number is taken from the
    /// device and looked up in DSM at once; the rest is as in BalanceFilterOffline.
    /// </summary>
    public class BalanceFilterModule : BalanceFilterOffline
    {
        public BalanceFilterModule()
        {
            this.Name = "BalanceFilterModule";
            this.filterSettings.Settings.OnLineMode = true;
            this.Load += (sender, e) =>
            {
                DataItem serial = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.SERIAL_NUMBER);
                if (serial.Data != null)
                {
                    this.filterSettings.GetData(serial.Data.ToString().Trim('"'));
                }
            };
        }
    }
}
