/*
 * Holds the cursor state shared by the Tigris read and parse methods (the adjust-block index and
 * count, and the cell-ID call counter) and starts the controller with a new TigrisData block.
 */
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.Tigris
{
    public partial class TigrisDataController : DeviceDataController
    {
        #region Private Fields

        private int specialBlockNumber;
        private int maxSpecialBlocks;
        private int getCellIdCounter;

        #endregion

        #region Constructor

        public TigrisDataController()
        {
            DeviceDataBlock = new TigrisData();
        }

        #endregion
    }
}
