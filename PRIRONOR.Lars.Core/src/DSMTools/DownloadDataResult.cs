/*
 * Carries a download request's three flags, the file names resolved for it and the current
 * progress state, which DownloadData fills and exposes through Result.Data.
 */
using PRIRONOR.DevicePackage.Kernel;
using System;

namespace PRIRONOR.Lars.Core.DSMTools
{
    public class DownloadDataResult : Activity
    {
        public Boolean DownloadCellData { get; set; }
        public Boolean DownloadAnalogBoardData { get; set; }
        public Boolean DownloadProductConfiguration { get; set; }

        public string CellDataFileName { get; set; }
        public string AnalogBoardDataFileName { get; set; }
        public string ProductConfigurationFileName { get; set; }

        public DownloadDataResultState DownloadDataResultState { get; set; }
    }
}
