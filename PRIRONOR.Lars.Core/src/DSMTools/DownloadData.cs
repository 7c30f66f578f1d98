/*
 * Activity that downloads one kind of per-device data file (load cell data, analog board data or a
 * product condition file) from remote folders through DsmService.Instance.ArmClient into folders
 * under LarsApplication.DataFolderRoot. Execute picks the kind from its flags, and each download
 * method runs the same chain: check the connection, list a remote folder derived from the serial
 * number, pick the newest matching file by sorted name, request it with DownloadSpecificFile,
 * start the transfers and write an activity log entry. Progress goes out through
 * activityResult.DownloadDataResultState with Update(InProgress); failures set Result.Error and
 * send Update(Error). The remote folder fields are shared state written by the listing step and
 * read by the queueing step, so listing must come first.
 */
using PRIRONOR.DevicePackage.Kernel;
using System;
using System.Collections.Generic;

namespace PRIRONOR.Lars.Core.DSMTools
{
    public class DownloadData : Activity
    {
        #region Enums

        /// <summary>
        /// Kind of data; GetRemoteDataPath uses it to pick the remote base folder.
        /// </summary>
        private enum eDownloadDataType
        {
            CELL = 0,
            ANALOG = 1,
            PRODUCTCFG = 2

        }

        /// <summary>
        /// Picks between the two remote folder layouts; cell data and product condition files are
        /// looked up in NEW first and in OLD as fallback.
        /// </summary>
        private enum eFile_OldNew
        {
            OLD = 0,
            NEW = 1

        }

        #endregion

        //DSM SERVICE -- DEFINITE STRINGS
        private const string Remote_CellDataPath_old = "Data\\CellData";
        private const string Remote_AnalogPCBAC_old = "Data\\ProductSpecificData\\AnalogPCBAC";
        private const string Remote_ProductConfigPath_old = "Data\\General\\ProductConditionFiles";

		private const string Remote_CellDataPath_new = "Data\\ProductSpecificData\\CellData";
		/// <summary>
		/// The old and new analog constants hold the same text, so the layout choice does not
		/// change where analog data is looked up.
		/// </summary>
		private const string Remote_AnalogPCBAC_new = "Data\\ProductSpecificData\\AnalogPCBAC";
		private const string Remote_ProductConfigPath_new = "Data\\ProductSpecificData\\ActualProductCondition";

		/// <summary>
		/// Local folders use the platform separator and begin and end with it, e.g. \Data\CellData\
		/// on Windows, because they are pasted between LarsApplication.DataFolderRoot and a file
		/// name without Path.Combine. Remote paths use backslashes on every platform.
		/// </summary>
		private static readonly string Local_CellDataPath = System.IO.Path.DirectorySeparatorChar + System.IO.Path.Combine("Data", "CellData") + System.IO.Path.DirectorySeparatorChar;
        private static readonly string Local_AnalogPCBAC = System.IO.Path.DirectorySeparatorChar + System.IO.Path.Combine("Data", "AnalogPCBAC") + System.IO.Path.DirectorySeparatorChar;
        private static readonly string Local_ProductConfigPath = System.IO.Path.DirectorySeparatorChar + System.IO.Path.Combine("Data", "General", "ProductConditionFiles") + System.IO.Path.DirectorySeparatorChar;

        //Private Properties
        private DownloadDataResult activityResult;
		private List<string> cellDataFiles;
		private List<string> analogBoardDataFiles;
		private List<string> productConfigurationFiles;
		private string deviceSerialNumber;
        private DSMInterface.DSMService.DSMService myService;

        private string errorMessage;

        //DSM SERVICE -- USE STRINGS
        private string serviceToolName = "Lars II";
        /// <summary>
        /// These hold the folder last listed for each kind; the queueing methods build the remote
        /// file name from them, so a listing must run before its queueing step.
        /// </summary>
        private string remoteCellDataPath = Remote_CellDataPath_old;
        private string remoteAnalogBoardDataPath = Remote_AnalogPCBAC_old;
        private string remoteProductConfigPath = Remote_ProductConfigPath_old;
        private string localCellDataPath = Local_CellDataPath;
        private string localAnalogBoardDataPath = Local_AnalogPCBAC;
        private string localProductionConfigPath = Local_ProductConfigPath;

        /// <summary>
        /// Result.Data points at activityResult so callers reading the result see the file names
        /// and progress state written during a download.
        /// </summary>
        public DownloadData()
        {
            myService = new DSMInterface.DSMService.DSMService();
            activityResult = new DownloadDataResult();
            Result.Data = activityResult;
        }

        public override void End()
        {
            base.End();
        }

        public  override bool Execute(params object[] args)
        {
            // The first call only binds Result.Data again and marks the result initialized; no
            // download happens until a later call.
            if(!Result.Initialized)
            {
                // Make sure reference to Data object is not lost.
                Result.Data = activityResult;
                Result.Initialized = true;
                return true;
            }

            // For DownloadData, args[1] to args[3] are the cell, analog and product-configuration
            // flags as bool and args[4] is the serial number as string; other types make the casts
            // below throw InvalidCastException.
            DevicePackageFunction funcType = (DevicePackageFunction)args[0];
            if (DevicePackageFunction.DownloadData == funcType)
            {
                if (args.Length < 5)
                {
                    throw new ArgumentException("Not enough arguments.");
                }

                // Resets the remote folders before every download; each download method then
                // replaces its own folder through GetRemoteDataPath.
                remoteCellDataPath = Remote_CellDataPath_new;
				remoteAnalogBoardDataPath = Remote_AnalogPCBAC_old;
				remoteProductConfigPath = Remote_ProductConfigPath_new;
				localCellDataPath = Local_CellDataPath;
				localAnalogBoardDataPath = Local_AnalogPCBAC;
				localProductionConfigPath = Local_ProductConfigPath;


				activityResult.DownloadCellData = (bool)args[1];
				activityResult.DownloadAnalogBoardData = (bool)args[2];
				activityResult.DownloadProductConfiguration = (bool)args[3];
				deviceSerialNumber = (string)args[4];

                // Only the first set flag, in the order cell, analog board, product configuration,
                // is carried out in this call; with none set the call reports DoesntMake.
                if (activityResult.DownloadCellData)
                {
                    DownloadCellData(deviceSerialNumber);
                }
                else if (activityResult.DownloadAnalogBoardData)
                {
                    DownloadAnalogBoardData(deviceSerialNumber);
                }
                else if (activityResult.DownloadProductConfiguration)
                {
                    DownloadProductConfigurationFile(deviceSerialNumber);
                }
                else
                {
                    Result.Error = DevicePackageError.DoesntMake;
                    Update(ActivityEventState.Error);
                    return false;
                }

            }
            // False is returned after a download attempt as well; success or failure reaches the
            // caller through Update and Result.Error.
            return false;
        }

        /// <summary>
        /// Takes four characters of the serial as the remote subfolder: from index 2 when the
        /// serial starts with a digit, else from index 0. E.g. 1234567890 gives 3456 and B123456789
        /// gives B123. An empty serial, or one too short for the substring, throws.
        /// </summary>
        private string GetSubFolderFromSerial(string serial)
        {
            string retVal = string.Empty;
            if (Char.IsNumber(serial[0]))
	        {
		        retVal = serial.Substring(2,4);
	        }
	        else
	        {
		        retVal = serial.Substring(0,4);
	        }	

            return retVal;
        }

        /// <summary>
        /// Joins the base folder for the data kind and layout with the serial subfolder, e.g. CELL,
        /// NEW and 1234567890 give Data\ProductSpecificData\CellData\3456. ANALOG ignores the
        /// layout and always uses the old constant.
        /// </summary>
        private string GetRemoteDataPath(eDownloadDataType eDataType, eFile_OldNew eOldNew, string serialNum)
        {
            string remotePath = string.Empty;
            string subFolderFromSerial = GetSubFolderFromSerial(serialNum);

            switch(eDataType)
            {
			case eDownloadDataType.CELL:
				if (eFile_OldNew.OLD == eOldNew)
					remotePath = Remote_CellDataPath_old + "\\" + subFolderFromSerial;
				else
					remotePath = Remote_CellDataPath_new + "\\" + subFolderFromSerial;
				break;
			case eDownloadDataType.ANALOG:
                remotePath = Remote_AnalogPCBAC_old + "\\" + subFolderFromSerial;
                break;

            case eDownloadDataType.PRODUCTCFG:
                if(eFile_OldNew.OLD == eOldNew)
                    remotePath = Remote_ProductConfigPath_old + "\\" + subFolderFromSerial;
                else
                    remotePath = Remote_ProductConfigPath_new + "\\" + subFolderFromSerial;
                break;
            }

            return remotePath;
        }

        /// <summary>
        /// Only a name that appears exactly in the latest cell listing is requested; the transfer
        /// itself is started later by StartDSMTransfer.
        /// </summary>
        private bool AddCellDataFileToQueue(string CellDataFileName)
        {
            string dsmToolsTempDir = string.Empty;
            string localFilename = string.Empty;
            string remoteFilename = string.Empty;

            activityResult.DownloadDataResultState = DownloadDataResultState.SearchingForFile;
            Update(ActivityEventState.InProgress);

            if (cellDataFiles.IndexOf(CellDataFileName) > -1)
            {
				localFilename = LarsApplication.DataFolderRoot + localCellDataPath + CellDataFileName;
				remoteFilename = remoteCellDataPath + "\\" + CellDataFileName;

                // This call is not inside a try block, so an exception from DownloadSpecificFile
                // leaves this method and Execute without setting Result.Error.
                DsmService.Instance.ArmClient.DownloadSpecificFile(ArmService.ServiceTools.Lars2, localFilename, remoteFilename);
            }
            else
            {
                Result.Error = DevicePackageError.CouldNotFindCellDataFile;
                Update(ActivityEventState.Error);
                return false;
            }



            return true;
        }

        // Transfers Files
        private bool StartDSMTransfer(bool cellDataDownload)
        {
            string errorMessage = string.Empty;

            activityResult.DownloadDataResultState = DownloadDataResultState.AddingToQueue;
            Update(ActivityEventState.InProgress);

            try
            {
                DsmService.Instance.ArmClient.StartDsmTransfers();
            }
            catch (Exception ex)
            {
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                if (cellDataDownload)
                    Result.Error = DevicePackageError.CouldNotFindCellDataFile;
                else
                    Result.Error = DevicePackageError.DownloadProductCondFilesFailedFileNotAvailable;
                Update(ActivityEventState.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks in the new cell-data folder for the newest LoadCell file of this serial; if none
        /// is found, it lists the old folder and assumes the name serial.txt, which
        /// AddCellDataFileToQueue then checks against that listing. E.g. serial 1234567890 falls
        /// back to 1234567890.txt in Data\CellData\3456.
        /// </summary>
        private bool DownloadCellData(string serialNum)
        {

            if (!CheckDSMConnection())
                return false;

            remoteCellDataPath = GetRemoteDataPath(eDownloadDataType.CELL, eFile_OldNew.NEW, serialNum);

			// Shared with AddCellDataFileToQueue, which checks the chosen name against whatever
			// listing this list holds last.
			cellDataFiles = new List<string>();

            if (FillFileList(cellDataFiles, remoteCellDataPath))
                activityResult.CellDataFileName = GetMatchingCellDataFilename(serialNum, ref cellDataFiles);

            if (string.IsNullOrEmpty(activityResult.CellDataFileName))
            {
                remoteCellDataPath = GetRemoteDataPath(eDownloadDataType.CELL, eFile_OldNew.OLD, serialNum);
                if (FillFileList(cellDataFiles, remoteCellDataPath))
                    activityResult.CellDataFileName = serialNum + ".txt";
                else
                    return false;
            }

			if (!AddCellDataFileToQueue(activityResult.CellDataFileName))
				return false;

			if (!StartDSMTransfer(true))
                return false;

            DsmService.Instance.ArmClient.WriteActivityLog(ArmService.ServiceTools.Lars2, "Downloaded " + activityResult.CellDataFileName, "Download Data", false);
            // With DownloadProductConfiguration also set, this method sends no Complete update.
            if (!activityResult.DownloadProductConfiguration)
                Update(ActivityEventState.Complete);
            return true;
        }

        /// <summary>
        /// Keeps files that contain -LoadCell- and start with the serial number and returns the
        /// newest of them by name, or an empty string when none match. Only the prefix is checked,
        /// so for serial 123 both 123-LoadCell-a and 1234-LoadCell-a match.
        /// </summary>
        private string GetMatchingCellDataFilename(string serialNumber, ref List<string> listFiles)
        {
            int pos = -1;
            List<string> oldSerialNumberFiles = new List<string>();

            foreach (string file in listFiles)
            {
                pos = file.IndexOf("-LoadCell-");
                if (pos > -1)
                {
                    if (true == file.StartsWith(serialNumber))
                        oldSerialNumberFiles.Add(file);
                }
            }


            string latestFile = string.Empty;
            if (oldSerialNumberFiles.Count > 0)
            {
                latestFile = GetLatestFile(oldSerialNumberFiles);
            }
            return latestFile;
        }

        /// <summary>
        /// Returns the file with the latest timestamp. It is assumed that the files all have the same
        /// filename and timestamp is in the filename with format "yyyyMMddHHmmss", so the
        /// alphabetically last file is the latest one.
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        private string GetLatestFile(List<string> files)
        {
            // Sorts a copy with the default string comparer, so the caller's list order is kept;
            // an empty list throws, which callers avoid by checking the count first.
            List<string> sortedFiles = new List<string>(files);
            sortedFiles.Sort();
            return sortedFiles[sortedFiles.Count - 1];
        }

        /// <summary>
        /// Appends matches to MatchingFiles without clearing it and always returns true. The prefix
        /// is activityResult.ProductConfigurationFileName, which DownloadProductConfigurationFile
        /// sets to the serial number. OLD names must contain ActualProductCondition_ with the text
        /// after it starting with the prefix; NEW names must contain -Device- and start with the
        /// prefix.
        /// </summary>
        private bool GetMatchingSerialNumberFiles(eFile_OldNew eOldNew, ref List<string> listFiles, ref List<string> MatchingFiles)
        {
            int pos = -1;
            string prdConfigFilename = string.Empty;
            if ((listFiles != null) && (listFiles.Count > 0))
            {
                if(eFile_OldNew.OLD == eOldNew)
                {
                    foreach (string file in listFiles)
                    {
                        pos = file.IndexOf("ActualProductCondition_");
                        if (pos > -1)
                        {
                            // E.g. with prefix 1234, X_ActualProductCondition_1234_a.txt leaves
                            // 1234_a.txt here and matches.
                            prdConfigFilename = file.Substring(pos + "ActualProductCondition_".Length);
                            if (true == prdConfigFilename.StartsWith(activityResult.ProductConfigurationFileName))
                            {
                                MatchingFiles.Add(file);
                            }
                        }
                    }
                }
                else if(eFile_OldNew.NEW == eOldNew)
                {
                    foreach (string file in listFiles)
                    {
						pos = file.IndexOf("-Device-");
						if (pos > -1)
						{
                            if (true == file.StartsWith(activityResult.ProductConfigurationFileName))
                            {
                                MatchingFiles.Add(file);
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Picks the newest matching name, stores it in ProductConfigurationFileName in place of
        /// the serial, and requests it from remoteProductConfigPath, the folder that was listed
        /// last. An empty list or a failing request sets the product condition error.
        /// </summary>
        private bool AddProductConditionFileToQueue(ref List<string> files)
        {
            string dsmToolsTempDir = string.Empty;
            string localFilename = string.Empty;
            string remoteFilename = string.Empty;

            activityResult.DownloadDataResultState = DownloadDataResultState.SearchingForFile;
            Update(ActivityEventState.InProgress);

            if (files.Count > 0)
            {
                activityResult.ProductConfigurationFileName = GetLatestFile(files);

                localFilename = LarsApplication.DataFolderRoot + localProductionConfigPath + activityResult.ProductConfigurationFileName;
                remoteFilename = remoteProductConfigPath + "\\" + activityResult.ProductConfigurationFileName;

                try
                {
                    DsmService.Instance.ArmClient.DownloadSpecificFile(ArmService.ServiceTools.Lars2, localFilename, remoteFilename);
                }
                catch (Exception ex)
                {
                    ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                    Result.Error = DevicePackageError.DownloadProductCondFilesFailedFileNotAvailable;
                    Update(ActivityEventState.Error);
                    return false;
                }
            }
            else
            {
                Result.Error = DevicePackageError.DownloadProductCondFilesFailedFileNotAvailable;
                Update(ActivityEventState.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries the new folder first and the old one only when the new listing fails or has no
        /// match. The fallback listing reuses productConfigurationFiles, which is how FillFileList
        /// picks the product condition error code.
        /// </summary>
        private bool DownloadProductConfigurationFile(string serialNum)
        {
            if (!CheckDSMConnection())
                return false;


            // Must be set before GetMatchingSerialNumberFiles, which reads this field as the
            // serial prefix; AddProductConditionFileToQueue later replaces it with the chosen file
            // name.
            activityResult.ProductConfigurationFileName = serialNum;

            productConfigurationFiles = new List<string>();
            List<string> matchingFiles = new List<string>();

            remoteProductConfigPath = GetRemoteDataPath(eDownloadDataType.PRODUCTCFG, eFile_OldNew.NEW, serialNum);

            if (FillFileList(productConfigurationFiles, remoteProductConfigPath))
                GetMatchingSerialNumberFiles(eFile_OldNew.NEW, ref productConfigurationFiles, ref matchingFiles);

            if (matchingFiles.Count == 0)
            {
                remoteProductConfigPath = GetRemoteDataPath(eDownloadDataType.PRODUCTCFG, eFile_OldNew.OLD, serialNum);
                if (FillFileList(productConfigurationFiles, remoteProductConfigPath))
                    GetMatchingSerialNumberFiles(eFile_OldNew.OLD, ref productConfigurationFiles, ref matchingFiles);
            }

            if (!AddProductConditionFileToQueue(ref matchingFiles))
                return false;

            if (!StartDSMTransfer(false))
                return false;

            DsmService.Instance.ArmClient.WriteActivityLog(ArmService.ServiceTools.Lars2, "Downloaded " + activityResult.ProductConfigurationFileName, "Download Data", false);
            Update(ActivityEventState.Complete);
            return true;
        }

        /// <summary>
        /// Analog data is looked up only in the old layout. A failed listing reports
        /// CouldNotFindCellDataFile, because FillFileList recognizes only the product list.
        /// </summary>
        private bool DownloadAnalogBoardData(string serialNum)
        {
            if (!CheckDSMConnection())
                return false;

            // Holds the prefix serial-SP-AnalogPCBAC- until AddAnalogBoardDataFileToQueue filters
            // by it and replaces it with the newest matching name.
            activityResult.AnalogBoardDataFileName = serialNum + "-SP-AnalogPCBAC-";
            analogBoardDataFiles = new List<string>();

            remoteAnalogBoardDataPath = GetRemoteDataPath(eDownloadDataType.ANALOG, eFile_OldNew.OLD, serialNum);

            if (!FillFileList(analogBoardDataFiles, remoteAnalogBoardDataPath))
                return false;

            if (!AddAnalogBoardDataFileToQueue())
                return false;

            if (!StartDSMTransfer(false))
                return false;

            DsmService.Instance.ArmClient.WriteActivityLog(ArmService.ServiceTools.Lars2, "Downloaded " + activityResult.AnalogBoardDataFileName, "Download Data", false);
            Update(ActivityEventState.Complete);
            return true;
        }

        /// <summary>
        /// Matching is a plain prefix test on the names listed last; the newest match by sorted
        /// name is requested from remoteAnalogBoardDataPath. No match or a failing request reports
        /// the product condition error code.
        /// </summary>
        private bool AddAnalogBoardDataFileToQueue()
        {
            List<string> matchingFiles = new List<string>();
            string dsmToolsTempDir = string.Empty;
            string localFilename = string.Empty;
            string remoteFilename = string.Empty;
            string analogFile = string.Empty;

            activityResult.DownloadDataResultState = DownloadDataResultState.SearchingForFile;
            Update(ActivityEventState.InProgress);

            if ((analogBoardDataFiles != null) && (analogBoardDataFiles.Count > 0))
            {
                foreach (string file in analogBoardDataFiles)
                {
                    if (file.StartsWith(activityResult.AnalogBoardDataFileName))
                    {
                        matchingFiles.Add(file);
                    }
                }
            }

            if (matchingFiles.Count > 0)
            {
                activityResult.AnalogBoardDataFileName = GetLatestFile(matchingFiles);

                localFilename = LarsApplication.DataFolderRoot + localAnalogBoardDataPath + activityResult.AnalogBoardDataFileName;
                remoteFilename = remoteAnalogBoardDataPath + "\\" + activityResult.AnalogBoardDataFileName;

                try
                {
                    DsmService.Instance.ArmClient.DownloadSpecificFile(ArmService.ServiceTools.Lars2, localFilename, remoteFilename);
                }
                catch (Exception ex)
                {
                    ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                    Result.Error = DevicePackageError.DownloadProductCondFilesFailedFileNotAvailable;
                    Update(ActivityEventState.Error);
                    return false;
                }
            }
            else
            {
                Result.Error = DevicePackageError.DownloadProductCondFilesFailedFileNotAvailable;
                Update(ActivityEventState.Error);
                return false;
            }


            return true;
        }

        /// <summary>
        /// Asks up to three times, with no wait between attempts, and returns on the first
        /// connected answer. After three failures it sets Result.Error with CustomError 1 and
        /// reports Error.
        /// </summary>
        private bool CheckDSMConnection()
        {
            int retryCounter = 0;

            activityResult.DownloadDataResultState = DownloadDataResultState.CheckingForConnection;
            Update(ActivityEventState.InProgress);

            while (retryCounter++ < 3)
            {
                if (DsmService.Instance.ArmClient.IsDsmConnected())
                    return true;
            }

            Result.Error = DevicePackageError.CancelRestoreFactoryDefaultScaleSetup;
            Result.CustomError = 1;
            Update(ActivityEventState.Error);
            return false;
        }

        /// <summary>
        /// On success the caller's list is emptied and refilled in place, so the shared list fields
        /// see the new names. On failure the list keeps its old content, and the error code depends
        /// on whether the list is productConfigurationFiles itself (a reference comparison); every
        /// other list gets CouldNotFindCellDataFile.
        /// </summary>
        private bool FillFileList(List<string> fileList, string remotePath)
        {
            List<string> tempFileList = null;

            activityResult.DownloadDataResultState = DownloadDataResultState.GettingFileList;
            Update(ActivityEventState.InProgress);

            try
            {
                tempFileList = new List<string>(DsmService.Instance.ArmClient.GetDirectoryContents(ArmService.ServiceTools.Lars2, remotePath));
            }
            catch(Exception ex)
            {
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                if (fileList == productConfigurationFiles)
                {
                    Result.Error = DevicePackageError.DownloadProductCondFilesFailedFileNotAvailable;
                }
                else
                {
                    Result.Error = DevicePackageError.CouldNotFindCellDataFile;
                }
                Update(ActivityEventState.Error);
                return false;
            }

            fileList.Clear();
            fileList.InsertRange(0, tempFileList);

            return true;
        }
    }
}
