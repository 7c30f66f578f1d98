/*
 * GenericDevice is a single shared Device instance created lazily through Instance. It uses the
 * shared GenericProtocol, the interface DeviceManager holds when the instance is first created,
 * and its own GenericData as the data block instead of a controller's.
 */
namespace PRIRONOR.DevicePackage.Devices.Generic
{
    public sealed class GenericDevice : Device
    {
        private static GenericDevice instance;
        private GenericData genericData;

        private static object syncLock = new object();

        public static GenericDevice Instance
        {
            get
            {
                if (instance == null)
                {
                    // The second null check inside the lock makes sure only one instance is built
                    // when threads race on first access.
                    lock (syncLock)
                    {
                        if (instance == null)
                        {
                            instance = new GenericDevice();
                        }
                    }
                }
                return instance;
            }
        }

        private GenericDevice()
        {
            Protocol = GenericProtocol.Instance;
            Interface = DeviceManager.Instance.Interface;
            genericData = new GenericData();
        }

        public override DeviceDataBlock GetDataBlock()
        {
            return genericData;
        }

    }
}
