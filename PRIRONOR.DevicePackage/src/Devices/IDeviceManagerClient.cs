namespace PRIRONOR.DevicePackage.Devices
{
    /// <summary>
    /// A client registered with the DeviceManager.
    /// </summary>
    public interface IDeviceManagerClient
    {
    }
}
