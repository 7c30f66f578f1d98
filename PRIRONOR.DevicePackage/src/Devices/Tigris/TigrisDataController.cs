namespace PRIRONOR.DevicePackage.Devices.Tigris
{
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.IO;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.Task;
    using PRIRONOR.DevicePackage.TypeDefinition;

    public partial class TigrisDataController : DeviceDataController
    {
    }
}
