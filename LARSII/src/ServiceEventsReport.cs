/*
 * Builds plain-text service reports about changes made to a connected device, such as min-weigh
 * settings, calibration data, tolerance profiles, dates, counters and loaded data. Each public
 * WriteReport method captures the current time, builds a name from the technician ID, the
 * timestamp and a DailyFileCounter number, and assembles CRLF-separated contents. It then hands
 * both to WriteReport_ServiceEventsFile and increments the counter afterwards. That method saves
 * the text under the application-data folder, reads the device serial to find a DSM customer,
 * queues the file for upload and records a ServiceEvent. Failures are logged through ErrorLogger
 * and turned into eResult codes rather than thrown.
 */
using LARSII.Modules;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace LARSII
{
    public class ServiceEventsReport
    {
        // singleton ServiceEventsReport
        private static object syncLock = new object();
        /// <summary>
        /// Created lazily by Instance and then shared for the life of the process; the class keeps
        /// no other state, so all calls on it are independent.
        /// </summary>
        private static ServiceEventsReport instance;
        public static ServiceEventsReport Instance
        {
            get
            {
                // Double-checked locking: the unlocked test skips the lock once the instance
                // exists, and the second test inside the lock stops two threads that both saw null
                // from each creating an instance.
                if (instance == null)
                {
                    lock (syncLock)
                    {
                        if (instance == null)
                        {
                            instance = new ServiceEventsReport();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns the roaming application-data folder with four nested folders ending in
        /// ServiceEvents appended; the folder is not created here, which is
        /// EnsureServiceEventsPathExists' job.
        /// </summary>
        private string GetServiceEventsPathDestination()
        {
            string strServiceEventsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // The separator is added by hand because Path.Combine is given only the sub-folder
            // names, not the application-data root.
            strServiceEventsFolder += Path.DirectorySeparatorChar + Path.Combine("Synerex Alnolor", "DSM", "Lars II", "ServiceEvents");

            return strServiceEventsFolder;
        }

        /// <summary>
        /// Status codes for the write path: NONE (0) means success and every other member is a
        /// specific failure. ESEP_ codes come from EnsureServiceEventsPathExists and WR_SEFLR_
        /// codes from the local file write. Members after NONE are numbered implicitly in
        /// declaration order, so inserting one shifts the value of every member after it.
        /// </summary>
        private enum eResult
        {
            NONE = 0,
            ESEP_EXCEPTION_UNAUTHORIZEDACCESS,
            ESEP_EXCEPTION_ARGUMENTNULL,
            ESEP_EXCEPTION_ARGUMENT,
            ESEP_EXCEPTION_PATHTOOLONG,
            ESEP_EXCEPTION_DIRECTORYNOTFOUND,
            ESEP_EXCEPTION_IO,
            ESEP_EXCEPTION_NOTSUPPORTED,
            WR_SEFLR_EXCEPTION_UNAUTHORIZEDACCESS,
            WR_SEFLR_EXCEPTION_ARGUMENTNULL,
            WR_SEFLR_EXCEPTION_ARGUMENT,
            WR_SEFLR_EXCEPTION_PATHTOOLONG,
            WR_SEFLR_EXCEPTION_DIRECTORYNOTFOUND,
            WR_SEFLR_EXCEPTION_IO,
            WR_SEFLR_EXCEPTION_NOTSUPPORTED,
            WR_SEFLR_EXCEPTION_SECURITY,
            RTDCF_EXCEPTION_ARGUMENTNULL,
            RTDCF_EXCEPTION_ARGUMENT,
            RTDCF_EXCEPTION_PATHTOOLONG,
            RTDCF_EXCEPTION_DIRECTORYNOTFOUND,
            RTDCF_EXCEPTION_FILENOTFOUND,
            RTDCF_EXCEPTION_IO,
            RTDCF_EXCEPTION_UNAUTHORIZEDACCESS,
            RTDCF_EXCEPTION_NOTSUPPORTED,
            RTDCF_EXCEPTION_SECURITY,
            ADDFILETOUPLOADQ_FAIL,
            ADDSERVICEEVENT_FAIL
        };

        /// <summary>
        /// Creates the folder only when Directory.Exists reports it missing, so an existing folder
        /// gives NONE without touching the file system further. Each expected exception is logged
        /// with its stack trace and mapped to its own ESEP_ code; any other exception propagates to
        /// the caller.
        /// </summary>
        private eResult EnsureServiceEventsPathExists(string folder)
        {
            eResult returnValue = eResult.NONE;
            if (!Directory.Exists(folder))
            {
                // The catch order matters: ArgumentNullException derives from ArgumentException,
                // and PathTooLongException and DirectoryNotFoundException derive from IOException.
                // The compiler rejects a base-class catch placed before one of its derived
                // classes.
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                    returnValue = eResult.ESEP_EXCEPTION_UNAUTHORIZEDACCESS;
                }
                catch (System.ArgumentNullException ex)
                {
                    ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                    returnValue = eResult.ESEP_EXCEPTION_ARGUMENTNULL;
                }
                catch (System.ArgumentException ex)
                {
                    ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                    returnValue = eResult.ESEP_EXCEPTION_ARGUMENT;
                }
                catch (System.IO.PathTooLongException ex)
                {
                    ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                    returnValue = eResult.ESEP_EXCEPTION_PATHTOOLONG;
                }
                catch (System.IO.DirectoryNotFoundException ex)
                {
                    ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                    returnValue = eResult.ESEP_EXCEPTION_DIRECTORYNOTFOUND;
                }
                catch (System.IO.IOException ex)
                {
                    ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                    returnValue = eResult.ESEP_EXCEPTION_IO;
                }
                catch (System.NotSupportedException ex)
                {
                    ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                    returnValue = eResult.ESEP_EXCEPTION_NOTSUPPORTED;
                }
            }
            return returnValue;
        }

        // Read the serial number and device type of the device that is connected and build the file name from them
        private int GetFilenameSerialModel(ref string filename, ref string strSerial, ref string strModel)
        {
            int nResult = 0; // success

            // Read the serial number of the device that is connected and update filename
            PRIRONOR.DevicePackage.Devices.Device dev = DeviceManager.Instance.CurrentDevice;
            DataItem dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.SerialNo);
            // Falls through up to four serial-number data IDs in turn; each later read happens
            // only when the previous item's Status is not OK, so the first OK item wins.
            if (dataItem.Status != DataItemState.OK)
            {
                // No 244 serial number try and read from new 2xx serial number
                dataItem = dev.GetDataFromDataBlock(DataID.FullSerialNumber_7Pos);
            }
            if (dataItem.Status != DataItemState.OK)
            {
                // No new serial number try and read old serial number
                dataItem = dev.GetDataFromDataBlock(DataID.SerialNumberV3);
            }
            if (dataItem.Status != DataItemState.OK)
            {
                // No old serial number yet try to read even older serial number value
                dataItem = dev.GetDataFromDataBlock(DataID.SerialNo2);
            }
            // When none of the four reads is OK, filename and strSerial keep whatever the caller
            // passed in, which for WriteReport_ServiceEventsFile is an empty string.
            if (dataItem.Status == DataItemState.OK)
            {
                filename = (string)dataItem.Data;
                strSerial = (string)dataItem.Data;
            }

            // Read the device type and update filename
            dataItem = dev.GetDataFromDataBlock(DataID.DeviceTypeCommon);
            // The device type uses the same fall-through pattern over four data IDs, starting from
            // the common device type and ending with the V3 one.
            if (dataItem.Status != DataItemState.OK)
            {
                // No device type yet try and read other device type
                dataItem = dev.GetDataFromDataBlock(DataID.DeviceType);
            }
            if (dataItem.Status != DataItemState.OK)
            {
                // Still no device type try and read face device type
                dataItem = dev.GetDataFromDataBlock(DataID.ID_currentFacePlate);
            }
            if (dataItem.Status != DataItemState.OK)
            {
                // Still no device type try and read other device type
                dataItem = dev.GetDataFromDataBlock(DataID.DeviceTypeV3);
            }
            if (dataItem.Status == DataItemState.OK)
            {
                // The model is appended even when no serial was found: a model "X" with no serial
                // gives "_X", and a serial "123" with model "X" gives "123_X".
                filename = filename + "_" + (string)dataItem.Data;
                strModel = (string)dataItem.Data;
            }
            // nResult is never changed after it is set to 0, so the method always returns 0 and
            // missing data shows only as unchanged ref values.
            return nResult;
        }

        // This function will write the report (passed in as strContents) to the local service events folder,
        // queue the file for upload and record a service event for the connected device in DSM
        // returns a value from the enum eResult: NONE(0) is success, positive numbers are specific errors
        private eResult WriteReport_ServiceEventsFile(string strFile, string strContents, string strEvent, int nFileCounter, DateTime dtime)
        {
            // Create the file path and ensure the directory exists for that path
            string strPath = GetServiceEventsPathDestination();
            // A folder that cannot be created is not fatal: the failure is already logged, and the
            // report is still written, just to a different location.
            if (EnsureServiceEventsPathExists(strPath) != eResult.NONE)
            {
                // With an empty folder, strFullPath becomes the separator followed by the file
                // name, which on Windows resolves to the root of the current drive.
                strPath = string.Empty; // if can't create folder revert to simple filename and will be in root level of c
            }
            string strFullPath = strPath + Path.DirectorySeparatorChar + strFile;

            // Run the local report file write function
            eResult returnValue = WriteReport_ServiceEventsFileLocalReport(strFullPath, strContents);
            // Device lookup, upload and event recording happen only after the local write
            // succeeds, because the upload queue is given the local file path.
            if (returnValue == eResult.NONE)
            {
                // Get the Serial and Model of currently connected device from the filename
                string strSerial = string.Empty;
                string strModel = string.Empty;
                string strData = string.Empty;
                // strSerial feeds both the customer lookup and the event's SerialNumber; it stays
                // empty when no serial data item reads OK.
                GetFilenameSerialModel(ref strData, ref strSerial, ref strModel);

                string strCustomerID = string.Empty;
                // When SelectDevice returns false (no match, cancelled dialog or no device
                // picked), nothing is queued or recorded, and returnValue stays NONE because the
                // local file was written.
                if (SelectDevice(strSerial, ref strCustomerID))
                {
                    // Upload .txt file to ServiceEvents folder
                    bool rslt = true;
                    string strFolderName = "ServiceEvents";
                    // The ServiceEvent is recorded only if queueing succeeds, so a failed queue
                    // returns ADDFILETOUPLOADQ_FAIL and no event is created.
                    rslt = DsmService.AddFileToUploadQueue(strFullPath, strFolderName);
                    if (!rslt)
                    {
                        returnValue = eResult.ADDFILETOUPLOADQ_FAIL;
                        ErrorLogger.Instance.LogError("Error: WriteRep_ServEvFileLocRep AddFileToUploadQueue\r\n");
                    }
                    else
                    {
                        // The event's File is a backslash-separated remote path built
                        // independently of Path.DirectorySeparatorChar. Because strFolderName is
                        // set to "ServiceEvents" just above, the second branch runs, and a file
                        // "a.txt" becomes "Lars2\ServiceEvents\a.txt".
                        string strPath2 = "Lars2\\";
                        ServiceEvent newEvent = new ServiceEvent();
                        newEvent.CustomerId = strCustomerID;
                        newEvent.DocumentLocation = "";
                        newEvent.EventName = strEvent;
                        if (strFolderName == string.Empty)
                        {
                            newEvent.File = strPath2 + strFile;
                        }
                        else
                        {
                            newEvent.File = strPath2 + strFolderName + "\\" + strFile;
                        }
                        newEvent.SerialNumber = strSerial;
                        newEvent.Result = true;
                        newEvent.TechnicianId = DSMInfo.TechnicianID;
                        // The event carries the same dtime the caller used in the file name
                        // prefix, so the file name and the event timestamp agree to the minute.
                        newEvent.TimeStamp = dtime;
                        rslt = DsmService.AddServiceEvent(newEvent.CustomerId, newEvent.SerialNumber, newEvent, true);
                        if (!rslt)
                        {
                            returnValue = eResult.ADDSERVICEEVENT_FAIL;
                            ErrorLogger.Instance.LogError("Error: WriteRep_ServEvFileLocRep AddServiceEvent\r\n");
                        }
                    }
                }
            }
            // The result is NONE on full success, or the first failing stage's code: a local-write
            // code, ADDFILETOUPLOADQ_FAIL or ADDSERVICEEVENT_FAIL.
            return returnValue;
        }

        // Function to write the report contents to the given local file path
        private eResult WriteReport_ServiceEventsFileLocalReport(string strFullFilePath, string strContents)
        {
            eResult returnValue = eResult.NONE;
            // File.WriteAllText creates the file or overwrites an existing one with the same name.
            // Each listed exception is logged and mapped to a WR_SEFLR_ code, with derived
            // exception types caught before their base types.
            try
            {
                // Call File.WriteAllText to write it localy
                File.WriteAllText(strFullFilePath, strContents);
            }
            catch (System.ArgumentNullException ex)
            {
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                returnValue = eResult.WR_SEFLR_EXCEPTION_ARGUMENTNULL;
            }
            catch (System.ArgumentException ex)
            {
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                returnValue = eResult.WR_SEFLR_EXCEPTION_ARGUMENT;
            }
            catch (System.IO.PathTooLongException ex)
            {
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                returnValue = eResult.WR_SEFLR_EXCEPTION_PATHTOOLONG;
            }
            catch (System.IO.DirectoryNotFoundException ex)
            {
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                returnValue = eResult.WR_SEFLR_EXCEPTION_DIRECTORYNOTFOUND;
            }
            catch (System.IO.IOException ex)
            {
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                returnValue = eResult.WR_SEFLR_EXCEPTION_IO;
            }
            catch (System.UnauthorizedAccessException ex)
            {
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                returnValue = eResult.WR_SEFLR_EXCEPTION_UNAUTHORIZEDACCESS;
            }
            catch (System.NotSupportedException ex)
            {
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                returnValue = eResult.WR_SEFLR_EXCEPTION_NOTSUPPORTED;
            }
            catch (System.Security.SecurityException ex)
            {
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                returnValue = eResult.WR_SEFLR_EXCEPTION_SECURITY;
            }
            return returnValue;
        }

        /// <summary>
        /// Finds the DSM device record for a serial number and returns its CustomerId through the
        /// ref parameter; strCustomerID is changed only when the result is true.
        /// </summary>
        private bool SelectDevice(string serialNumber, ref string strCustomerID)
        {
            bool retVal = false;

            // A null list and an empty list both give false without showing any UI.
            List<PRIRONOR.Lars.Core.ArmService.Device> listDevices = DSMInfo.GetListOfDevices(serialNumber);
            if (listDevices != null)
            {
                PRIRONOR.Lars.Core.ArmService.Device device = null;
                // A single match is taken without asking the user.
                if (listDevices.Count == 1)
                {
                    device = listDevices[0];
                    retVal = true;
                }
                else if (listDevices.Count > 1)
                {
                    // With more than one match, a modal dialog blocks until the user picks a
                    // device; the using block disposes the form once the choice has been read.
                    using (SelectDeviceFromList selectDeviceForm = new SelectDeviceFromList(listDevices))
                    {
                    selectDeviceForm.RemoveCancelAbility();
                    selectDeviceForm.Text = "Write Service Events Report - Select Device";
                    // A Cancel result leaves device null, so the check below keeps retVal false;
                    // an OK result with no SelectedDevice also ends as false.
                    if (selectDeviceForm.ShowDialog() == DialogResult.Cancel)
                    {
                        retVal = false;
                    }
                    else
                    {
                        device = selectDeviceForm.SelectedDevice;
                    }
                    }
                }
                if (device != null)
                {
                    strCustomerID = device.CustomerId;
                    retVal = true;
                }
            }

            return retVal;
        }

        private string GetFilenamePrefix(DateTime dtime)
        {
            // Produces "TechnicianID-ddMMyyyy-HHmm-", with a two-digit day and month, a four-digit
            // year and a 24-hour time. Callers append the daily counter and a suffix to it; the
            // trailing dash separates the prefix from the counter.
            string strResult = DSMInfo.TechnicianID + "-" + dtime.ToString("ddMMyyyy-HHmm") + "-";
            return strResult;
        }

        /// <summary>
        /// Reports the min-weigh settings that were loaded. Every public report method follows the
        /// same order: read the counter, write the report, and only then increment the counter, so
        /// each report on a day gets the next number.
        /// </summary>
        public void WriteReport_MinWeighloaded(MinWeighOnlineTestResult mwoTestresult)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            // Captured once so that the file name prefix and the ServiceEvent timestamp come from
            // the same instant.
            DateTime dtime = DateTime.Now;

            // New filename with DSM information: TechID-Date-Time-Counter-load-MinWeigh.txt
            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-load-MinWeigh.txt";

            // Generate the string of contents that are to be written to the report file...
            MinWeighSettings MWsettings = mwoTestresult.MinWeighSettings;
            string strContents = "Expansion Factor \"" + MWsettings.GetExpansionFactorString(MWsettings.ExpansionFactor) + "\"\r\n";

            string strFormat = string.Empty;
            // Builds a .NET numeric format string from the configured decimal places. For example,
            // RelativeErrorDP 2 gives "N2", which renders 0.5 as "0.50" using the current
            // culture's separators.
            strFormat = "N" + MWsettings.RelativeErrorDP;

            strContents += "Relative error \"" + MWsettings.RelativeError.ToString(strFormat) + "%\"\r\n";
            // "D" is the culture's long date pattern, so the text of this line depends on the
            // machine's regional settings.
            strContents += "Expiry date \"" + MWsettings.ValidityExpiryDate.ToString("D") + "\"\r\n";
            strContents += "Minimum Weight Method \"" + MWsettings.MethodName.ToString() + "\"\r\n";
            strContents += "Tare 1 " + MWsettings.TareValue1.ToString() + " " + MWsettings.Unit.ToString() + "\r\n";
            strContents += "Smallest Net Weight of Tare 1 " + MWsettings.MinWeighValue1.ToString() + " " + MWsettings.Unit.ToString() + "\r\n";
            strContents += "Tare 2 " + MWsettings.TareValue2.ToString() + " " + MWsettings.Unit.ToString() + "\r\n";
            strContents += "Smallest Net Weight of Tare 2 " + MWsettings.MinWeighValue2.ToString() + " " + MWsettings.Unit.ToString() + "\r\n";
            strContents += "Tare 3 " + MWsettings.TareValue3.ToString() + " " + MWsettings.Unit.ToString() + "\r\n";
            strContents += "Smallest Net Weight of Tare 3 " + MWsettings.MinWeighValue3.ToString() + " " + MWsettings.Unit.ToString() + "\r\n";
            // A status line is written for each of methods 1 to 3 except the current method. For
            // example, mCurrentMethod 2 writes lines for methods 1 and 3, each marked active when
            // that method's name is non-empty.
            if (mwoTestresult.MinWeighInfo.mCurrentMethod != 1)
            {
                strContents += "Method 1 " + (mwoTestresult.MinWeighInfo.mMethodeName1.Length == 0 ? "No Minweigh Active" : "Minweigh Active") + "\r\n";
            }
            if (mwoTestresult.MinWeighInfo.mCurrentMethod != 2)
            {
                strContents += "Method 2 " + (mwoTestresult.MinWeighInfo.mMethodeName2.Length == 0 ? "No Minweigh Active" : "Minweigh Active") + "\r\n";
            }
            if (mwoTestresult.MinWeighInfo.mCurrentMethod != 3)
            {
                strContents += "Method 3 " + (mwoTestresult.MinWeighInfo.mMethodeName3.Length == 0 ? "No Minweigh Active" : "Minweigh Active") + "\r\n";
            }

            // The eResult returned is not checked here. The counter is incremented even when the
            // write fails, so a failed report still uses up its number.
            WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: MinWeigh Download", DFC.GetCounterNumber(), dtime);
            DFC.IncrementCounterFile();
        }

        /// <summary>
        /// Works like the MinWeigh report but adds the USP41 test options: sensitivity is always
        /// written as "yes", while eccentricity, linearity, weight set and CMV come from the
        /// settings.
        /// </summary>
        public void WriteReport_USP41loaded(USP41MinWeighOnlineTestResult mwoTestresult)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            DateTime dtime = DateTime.Now;

            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-load-USP41.txt";

            // Generate the string of contents that are to be written to the report file...
            USP41MinWeighSettings mwsettings = mwoTestresult.MinWeighSettings;
            string strContents = "Expansion Factor \"" + mwsettings.GetExpansionFactorString(mwsettings.ExpansionFactor) + "\"\r\n";

            string strFormat = string.Empty;
            strFormat = "N" + mwsettings.RelativeErrorDP;

            strContents += "Relative error \"" + mwsettings.RelativeError.ToString(strFormat) + "%\"\r\n";

            // This line is fixed text and does not read any setting.
            strContents += "Sensitivity test yes\r\n";

            strContents += "Eccentricity test " + (mwsettings.DoEccentricity ? "yes" : "no") + "\r\n";
            strContents += "Linearity test " + (mwsettings.DoLinearity ? "yes" : "no") + "\r\n";
            strContents += "Number of linearity test points " + mwsettings.LinearityPoints.ToString() + "\r\n";

            strContents += "Weight set " + mwsettings.WeightSetNumber + "\r\n";
            strContents += "Use CMV " + (mwsettings.UseCMV ? "yes" : "no") + "\r\n";
            strContents += "Expiry date \"" + mwsettings.ValidityExpiryDate.ToString("D") + "\"\r\n";
            strContents += "Minimum Weight Method \"" + mwsettings.MethodName.ToString() + "\"\r\n";
            strContents += "Tare 1 " + mwsettings.TareValue1.ToString() + " " + mwsettings.Unit.ToString() + "\r\n";
            strContents += "Smallest Net Weight of Tare 1 " + mwsettings.MinWeighValue1.ToString() + " " + mwsettings.Unit.ToString() + "\r\n";
            strContents += "Tare 2 " + mwsettings.TareValue2.ToString() + " " + mwsettings.Unit.ToString() + "\r\n";
            strContents += "Smallest Net Weight of Tare 2 " + mwsettings.MinWeighValue2.ToString() + " " + mwsettings.Unit.ToString() + "\r\n";
            strContents += "Tare 3 " + mwsettings.TareValue3.ToString() + " " + mwsettings.Unit.ToString() + "\r\n";
            strContents += "Smallest Net Weight of Tare 3 " + mwsettings.MinWeighValue3.ToString() + " " + mwsettings.Unit.ToString() + "\r\n";
            if (mwoTestresult.MinWeighInfo.mCurrentMethod != 1)
            {
                strContents += "Method 1 " + (mwoTestresult.MinWeighInfo.mMethodeName1.Length == 0 ? "No Minweigh Active" : "Minweigh Active") + "\r\n";
            }
            if (mwoTestresult.MinWeighInfo.mCurrentMethod != 2)
            {
                strContents += "Method 2 " + (mwoTestresult.MinWeighInfo.mMethodeName2.Length == 0 ? "No Minweigh Active" : "Minweigh Active") + "\r\n";
            }
            if (mwoTestresult.MinWeighInfo.mCurrentMethod != 3)
            {
                strContents += "Method 3 " + (mwoTestresult.MinWeighInfo.mMethodeName3.Length == 0 ? "No Minweigh Active" : "Minweigh Active") + "\r\n";
            }

            WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: USP41 Download", DFC.GetCounterNumber(), dtime);
            DFC.IncrementCounterFile();
        }

        /// <summary>
        /// Convenience overload that passes a null min-weigh list, so the report has no Minimum
        /// Weight lines.
        /// </summary>
        public void WriteReport_Calibrationdatamanaged(CalibrationData cdParam, CommandID cmdID) => WriteReport_Calibrationdatamanaged(cdParam, null, cmdID);

        /// <summary>
        /// Reports a calibration record that was written to or deleted from the device. "d" formats
        /// dates with the culture's short date pattern, unlike the fixed dd.MM.yyyy format used in
        /// the tolerance profile report.
        /// </summary>
        public void WriteReport_Calibrationdatamanaged(CalibrationData cdParam, List<MinWeighData> mwdList, CommandID cmdID)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            DateTime dtime = DateTime.Now;

            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-load-CalibrationData.txt";

            // Generate the string of contents that are to be written to the report file...
            string strContents = "New data\r\n";
            strContents += "Calibration ID \"" + cdParam.CalibrationID.ToString() + "\"\r\n";
            strContents += "Certificate Name \"" + cdParam.Description + "\"\r\n";
            strContents += "Calibration Date \"" + cdParam.CalibrationDate.ToString("d") + "\"\r\n";
            strContents += "Next Calibration Date \"" + cdParam.NextCalibrationDate.ToString("d") + "\"\r\n";
            strContents += "Validity \"" + cdParam.Validity.ToString() + "\"\r\n\r\n";

            strContents += "Weighing Settings\r\n";
            strContents += "Weighing Mode \"" + cdParam.WeighingSettings.WeighingMode.GetDescription() + "\"\r\n";
            strContents += "Environment \"" + cdParam.WeighingSettings.WeighingEnvironment.GetDescription() + "\"\r\n";
            strContents += "Value Release \"" + cdParam.WeighingSettings.ValueRelease.GetDescription() + "\"\r\n";
            strContents += "Auto Zero \"" + cdParam.WeighingSettings.AutoZero.ToString() + "\"\r\n";
            strContents += "Readability \"" + cdParam.WeighingSettings.Readability.GetDescription() + "\"\r\n";

            string strMinWDs = string.Empty;
            // A null list is allowed and simply adds nothing; each entry adds one Minimum Weight
            // line preceded by a blank line.
            if (mwdList != null)
            {
                foreach (MinWeighData mwd in mwdList)
                {
                    strMinWDs += "\r\n" + "Minimum Weight \"" + mwd.MinWeighValue.ToString() + " " + mwd.MinWeighUnit + "\"" + "\r\n";
                }
            }
            strContents += strMinWDs;

            // Only WriteIntoCBData and DeleteIntoCBData add a load/delete status; any other
            // command ID leaves the report without those two lines.
            switch (cmdID)
            {
                case CommandID.WriteIntoCBData:
                    strContents += "\r\nLoad successfully \"Yes\"\r\nDeleted \"No\"\r\n";
                    break;
                case CommandID.DeleteIntoCBData:
                    strContents += "\r\nLoad successfully \"No\"\r\nDeleted \"Yes\"\r\n";
                    break;
            }
            WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: Load Calibration", DFC.GetCounterNumber(), dtime);
            DFC.IncrementCounterFile();
        }

        /// <summary>
        /// Reports a tolerance profile change together with its allowed units, an optional linked
        /// calibration and its min-weigh tares. listAllowedUnits and mwdList are dereferenced
        /// directly, so both must be non-null.
        /// </summary>
        public void WriteReport_Toleranceprofilemanaged(ToleranceProfileData tpdParam, CalibrationData cdParam, List<string> listAllowedUnits, List<MinWeighData> mwdList, CommandID cmdID)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            DateTime dtime = DateTime.Now;
            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-load-ToleranceProfile.txt";

            // Generate the string of contents that are to be written to the report file...
            string strContents = "Tolerance Profile ID \"" + tpdParam.ProfileID.ToString() + "\"\r\nName \"" + tpdParam.Name + "\"\r\nIs Default \"" + tpdParam.IsDefault.ToString() + "\"\r\nAllowed units\r\n";
            foreach (string strUnit in listAllowedUnits)
            {
                strContents += "\t" + strUnit + "\r\n";
            }
            // cdParam is read only when the profile links to a calibration (CalibrationID not 0),
            // so a caller may pass a null cdParam for an unlinked profile.
            if (tpdParam.CalibrationID != 0)
            {
                strContents += "\r\nLink Calibration\r\nName \"" + cdParam.Description + "\"\r\nCalibration ID \"" + cdParam.CalibrationID.ToString() + "\"\r\nCalibration Date \"" + cdParam.CalibrationDate.ToString("dd.MM.yyyy") + "\"\r\nNext Calibration Date \"" + cdParam.NextCalibrationDate.ToString("dd.MM.yyyy") + "\"\r\n";
            }
            strContents += "\r\nWeighing Settings\r\nWeighing Mode \"" + tpdParam.WeighingSettings.WeighingMode.ToString() + "\"\r\nEnvironment \"" + tpdParam.WeighingSettings.WeighingEnvironment.ToString() + "\"\r\nValue Release \"" + tpdParam.WeighingSettings.ValueRelease.ToString() + "\"\r\nAuto Zero \"" + tpdParam.WeighingSettings.AutoZero.ToString() + "\"\r\nReadability \"" + tpdParam.WeighingSettings.Readability.GetDescription() + "\"\r\n";
            // The certificate, accuracy, safety factor and expansion factor are taken from the
            // first entry alone. The tare count is the list length, so three entries give "Number
            // of Tares \"3\"".
            if (mwdList.Count > 0)
            {
                strContents += "\r\nMinimum Weight\r\nMinimum Weight Certificate ID \"" + mwdList[0].CertificateID.ToString() + "\"\r\nAccuracy \"" + mwdList[0].Accuracy.ToString() + "\"\r\nSafety Factor \"" + mwdList[0].SafetyFactor.ToString() + "\"\r\nExpansion Factor \"" + mwdList[0].ExpansionFactor.ToString() + "\"\r\nNumber of Tares \"" + mwdList.Count.ToString() + "\"\r\n";
                string strTareMWs = string.Empty;
                // Tares are numbered from 1 in list order, each with its smallest net weight, tare
                // value and minimum weight in their own units.
                for (int mwCount = 0; mwCount < mwdList.Count; mwCount++)
                {
                    strTareMWs += "\r\nTare " + (mwCount + 1).ToString() + "\r\nSmallest Net Weight \"" + mwdList[mwCount].SmallestNetWeight.ToString() + " " + mwdList[mwCount].SmallestNetWeightUnit + "\"\r\nTare \"" + mwdList[mwCount].TareValue.ToString() + " " + mwdList[mwCount].TareUnit + "\"\r\nMinimum Weight \"" + mwdList[mwCount].MinWeighValue.ToString() + " " + mwdList[mwCount].MinWeighUnit + "\"\r\n";
                }
                strContents += strTareMWs;
            }
            // Three command IDs count as a successful load and one as a delete; any other ID adds
            // no status lines.
            switch (cmdID)
            {
                case CommandID.WriteIntoToleranceProfil:
                case CommandID.SetToleranceProfileAsActiv:
                case CommandID.CMD_MT_SELECT_TOLERANCE_PROFILE:
                    strContents += "\r\nLoad successfully \"Yes\"\r\nDeleted \"No\"\r\n";
                    break;
                case CommandID.DeleteIntoToleranceProfil:
                    strContents += "\r\nLoad successfully \"No\"\r\nDeleted \"Yes\"\r\n";
                    break;
            }

            WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: Load Tolerance Profile", DFC.GetCounterNumber(), dtime);
            DFC.IncrementCounterFile();
        }

        public void WriteReport_Nextservicedatechanged(DateTime dateParam)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            DateTime dtime = DateTime.Now;
            // The fixed dd.MM.yyyy format keeps the date independent of culture, and the same
            // string appears in both the file name and the contents.
            string strNSDate = dateParam.ToString("dd.MM.yyyy");
            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-load-NextServiceDate-" + strNSDate + ".txt";
            string strContents = "Next service date \"" + strNSDate + "\"";

            WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: Load Next Service", DFC.GetCounterNumber(), dtime);
            DFC.IncrementCounterFile();
        }

        public void WriteReport_ServiceIntervalWorkingHours(int nParam)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            DateTime dtime = DateTime.Now;
            // The hours value becomes part of the file name as well as the contents, so a
            // different value gives a different file for the same minute and counter.
            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-load-WorkingHours-" + nParam + ".txt";
            string strContents = "Working hours set to \"" + nParam + "\"";

            WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: Load service interval working hours", DFC.GetCounterNumber(), dtime);
            DFC.IncrementCounterFile();
        }

        /// <summary>
        /// Puts strParam directly into the file name. Characters not allowed in paths make
        /// WriteAllText throw, which comes back as a WR_SEFLR_ code, and no upload or event
        /// follows.
        /// </summary>
        public void WriteReport_TDNRloaded(string strParam)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            DateTime dtime = DateTime.Now;
            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-load-TDNR-" + strParam + ".txt";
            string strContents = "TDNR Number \"" + strParam + "\"";

            WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: Load TDNR", DFC.GetCounterNumber(), dtime);
            DFC.IncrementCounterFile();
        }

        /// <summary>
        /// Same pattern as the next-service-date report, with the battery exchange date in both the
        /// name and the contents.
        /// </summary>
        public void WriteReport_Batteryexpiredatechanged(DateTime dateParam)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            DateTime dtime = DateTime.Now;
            string strNSDate = dateParam.ToString("dd.MM.yyyy");
            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-load-BatteryExpireDate-" + strNSDate + ".txt";
            string strContents = "Next battery exchange date \"" + strNSDate + "\"";

            WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: Load Battery Expire Date", DFC.GetCounterNumber(), dtime);
            DFC.IncrementCounterFile();
        }

        /// <summary>
        /// The parameter appears only in the contents; the file name has a fixed suffix, so the
        /// counter and timestamp alone keep names apart.
        /// </summary>
        public void WriteReport_Productconditionfileloaded(string strParam)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            DateTime dtime = DateTime.Now;
            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-load-ProductConditionFile.txt";
            string strContents = "Product condition file \"" + strParam + "\"";

            WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: Load product condition file", DFC.GetCounterNumber(), dtime);
            DFC.IncrementCounterFile();
        }

        /// <summary>
        /// Same shape as the product condition report: strParam goes only into the contents, after
        /// a fixed label.
        /// </summary>
        public void WriteReport_Celldataloaded(string strParam)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            DateTime dtime = DateTime.Now;
            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-load-CellData.txt";
            string strContents = "Cell data \"" + strParam + "\"";

            WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: Load cell data", DFC.GetCounterNumber(), dtime);
            DFC.IncrementCounterFile();
        }

        /// <summary>
        /// strParam is the analogue PCB ID and appears only in the contents, not in the file name.
        /// </summary>
        public void WriteReport_AnalogPCBdataloaded(string strParam)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            DateTime dtime = DateTime.Now;
            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-load-AnalogueData.txt";
            string strContents = "Analogue data loaded for Analogue PCB ID \"" + strParam + "\"";

            WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: Load Analog Adjustment", DFC.GetCounterNumber(), dtime);
            DFC.IncrementCounterFile();
        }

        /// <summary>
        /// Writes one "Counter Reset" line per name in listCounters; a null list would throw when
        /// the foreach starts.
        /// </summary>
        public void WriteReport_Counterreset(List<string> listCounters)
        {
            DailyFileCounter DFC = new DailyFileCounter();
            DateTime dtime = DateTime.Now;
            string strFilename = GetFilenamePrefix(dtime) + DFC.GetCounterNumberString() + "-reset-counters.txt";
            string strContents = string.Empty;
            foreach (string strCounterResetted in listCounters)
            {
                strContents += "Counter Reset \"" + strCounterResetted + "\"\r\n";
            }

            // An empty list gives empty contents, so no file is written, queued or recorded as an
            // event.
            if (strContents.Length > 0)
            {
                WriteReport_ServiceEventsFile(strFilename, strContents, "LARS: Counter Reset", DFC.GetCounterNumber(), dtime);
            }
            // The counter is still incremented when nothing was written, so an empty reset uses up
            // a daily number.
            DFC.IncrementCounterFile();
        }
    }
}
