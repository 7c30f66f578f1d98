/*
 * Declares two task properties for derived classes: the controller's current DataControllerTask
 * and the task kept as StateAfterUnlock.
 */
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.Tigris
{
    public partial class TigrisDataController : DeviceDataController
    {
        #region StateMachine Implementation

        protected DataControllerTask StateAfterUnlock { get; set; }
        protected DataControllerTask CurrentState { get; set; }

        #endregion
    }
}
