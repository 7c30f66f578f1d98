using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// Switches the protection of the device's service menu on or off.
    /// </summary>
    public class ProtectServiceMenu : SetDataActivity
    {
        public ProtectServiceMenu(bool protect)
            : base(DataID.ProtectServiceMenu)
        {
            DataValue = protect;
        }
    }
}
