using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data.CellData
{
    /// <summary>
    /// Class to get the Cell data file from the server
    /// </summary>
    public class GetCellData : Activity
    {
        #region Private members

        /// <summary>
        /// Trailing backslash matters: the file name is appended directly, giving e.g.
        /// Data\CellData\name.
        /// </summary>
        private const string CELLDATAPATH = @"Data\CellData\";

        #endregion

        #region Constructors

        public GetCellData()
        { }

        #endregion

        #region Public methods

        /// <summary>
        /// Execute the activity.
        /// </summary>
        ///  <param name="args"></param>
        public override bool Execute(params object[] args)
        {
            // Runs the download only on the first call; later calls return true without touching
            // the server again.
            if (Result.Initialized == false)
            {           
                //the args should contains the filename of the cell data file
                //and the fullpath, which is used for download

                if (args.Length != 2)
                    return false;

                string fileName = args[0] as string;
                string downloadPath = args[1] as string;
                // The remote path is always the fixed folder prefix plus the bare file name, so
                // the file name must not carry its own folder.
                DsmService.Instance.ArmClient.DownloadSpecificFile(ServiceTools.Lars2, downloadPath, CELLDATAPATH + fileName);

                Result.Initialized = true;
            }
            return true;
        }

        #endregion
    }
}
