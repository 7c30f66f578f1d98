/*
 * Builds an automatic update package on a removable drive through a four-page wizard: the user
 * picks a target drive or folder and a firmware zip, and the form then creates an
 * AutomaticUpdatePayload folder there, copies the zip into it and extracts it. Drive choices come
 * from a WMI query of USB disks when the selection page opens, and Windows device-change messages
 * keep them current afterwards. The check for existing folders and their deletion run on the UI
 * thread, while folder creation, copy and extraction run in backgroundWorker1's DoWork. Each step
 * returns a WizardError instead of throwing, and progress and the final code return to the UI
 * through ProgressChanged and RunWorkerCompleted. The IsCanceled flag is shared by both threads so
 * the extraction loop can stop early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using PRIRONOR.DevicePackage.Kernel;
using DevExpress.XtraWizard;

namespace LARSII
{
    public class AutoPayloadUpdateForm : Form
    {
        /// <summary>
        /// Windows device-change codes: WM_DEVICECHANGE carries DBT_DEVICEARRIVAL or
        /// DBT_DEVICEREMOVECOMPLETE in WParam, and DBT_DEVTYP_VOLUME marks a logical-volume
        /// broadcast in the header's device type field.
        /// </summary>
        private const int WM_DEVICECHANGE = 537; //0x219
        private const int DBT_DEVICEARRIVAL = 32768; // 0x8000
        private const int DBT_DEVICEREMOVECOMPLETE = 32772; // 0x8004
        private const int DBT_DEVTYP_VOLUME = 2;

        /// <summary>
        /// Set on the UI thread by wizardControl1_CancelClick and read on the worker thread by
        /// ExtractToFolder and later by backgroundWorker1_RunWorkerCompleted; nothing resets it, so
        /// once it is raised the next completion closes the form.
        /// </summary>
        private bool IsCanceled = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button Browse;
        private System.Windows.Forms.ListBox listBox1;
        private DevExpress.XtraWizard.WizardPage wizardPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button BrowseFirmware;
        private System.Windows.Forms.TextBox textBoxFirmware;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        public AutoPayloadUpdateForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls the base handler first so normal message processing is unaffected, then reacts
        /// only to WM_DEVICECHANGE. It adds or removes volume entries in listBox1 as drives are
        /// plugged in or pulled, and re-evaluates the Next button after each change.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            switch (m.Msg)
            {
                case WM_DEVICECHANGE:
                    switch ((int)m.WParam)
                    {
                        // A device was arrived. 
                        case DBT_DEVICEARRIVAL:
                            {// Check whether it's a volume
                                // Offset 4 of the DEV_BROADCAST_HDR that LParam points to holds
                                // the device type. It is read before the full structure is
                                // marshaled because only volume broadcasts have the
                                // DevBroadcastVolume layout.
                                int devType = Marshal.ReadInt32(m.LParam, 4);
                                if (devType == DBT_DEVTYP_VOLUME)
                                {
                                    DevBroadcastVolume vol;
                                    vol = (DevBroadcastVolume)Marshal.PtrToStructure(m.LParam, typeof(DevBroadcastVolume));
                                    // The mask has one bit per drive letter, and FindMaskLetter
                                    // turns its lowest set bit into the letter; for example, a
                                    // mask of 16 gives 'E'.
                                    char szDrive = FindMaskLetter(vol.Mask);
                                    DriveInfo drive = new DriveInfo(szDrive.ToString());
                                    // A newly arrived volume may not be mounted yet, so only a
                                    // ready drive is listed; reading VolumeLabel on a drive that
                                    // is not ready throws.
                                    if (drive.IsReady)
                                    {
                                        string name = szDrive + ":";
                                        AddDriveToComboBox(name, drive.VolumeLabel);
                                        EnableNextButton();
                                    }
                                }
                            }
                            break;

                        // A device was removed. 
                        case DBT_DEVICEREMOVECOMPLETE:
                            {// Check whether it's a volume
                                int devType = Marshal.ReadInt32(m.LParam, 4);
                                if (devType == DBT_DEVTYP_VOLUME)
                                {
                                    DevBroadcastVolume vol;
                                    vol = (DevBroadcastVolume)Marshal.PtrToStructure(m.LParam, typeof(DevBroadcastVolume));
                                    // No DriveInfo is built on removal because the drive is
                                    // already gone; only the letter from the mask is used to find
                                    // the matching entry.
                                    char szDrive = FindMaskLetter(vol.Mask);
                                    string name = szDrive + ":";
                                    RemoveFromComboBox(name);

                                    // Removing the selected entry can leave nothing selected,
                                    // which turns Next off.
                                    EnableNextButton();
                                }
                            }
                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Lets the user target any folder instead of a detected USB drive. The chosen path is
        /// shown in a message box, then inserted at the top of the list and selected. Such an entry
        /// has no parentheses, so GetDriveFromListbox later returns empty and the raw path is used
        /// as the destination.
        /// </summary>
        private void Browse_Click(object sender, EventArgs e)
        {
            DialogResult result = folderBrowserDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                MessageBox.Show(folderBrowserDialog1.SelectedPath);
                // insert item at the top of the combox
                listBox1.Items.Insert(0, folderBrowserDialog1.SelectedPath);

                // select the new item added
                listBox1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Stores the chosen firmware zip path. Setting Text fires textBoxFirmware_TextChanged,
        /// which re-checks whether Next may be enabled.
        /// </summary>
        private void BrowseFirmware_Click(object sender, EventArgs e)
        {
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                textBoxFirmware.Text = openFileDialog1.FileName;
            }
        }

        private void wizardPage1_Enter(object sender, EventArgs e)
        {

        }

        private void wizardControl1_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {

        }

        /// <summary>
        /// Intercepts Cancel only while the worker is running. It requests cancellation, blocks a
        /// second cancel, raises the shared IsCanceled flag and keeps the form open;
        /// RunWorkerCompleted then closes the form once the worker has returned. When the worker is
        /// idle the event passes through unchanged.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
                wizardPage2.AllowCancel = false;
                Cursor.Current = Cursors.WaitCursor;
                IsCanceled = true;

                // prevent closing the form until the background thread is complete
                e.Cancel = true;

                //show user that it is being canceled
                label1.Text += "\nCanceled. Please wait a bit.";
            }

        }

        private void wizardControl1_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {

        }

        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Drives the wizard page by page. Entering the selection page re-enumerates USB drives,
        /// entering the progress page starts the package process at once, and entering the
        /// completion page locks Back and Cancel.
        /// </summary>
        private void wizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (e.Page == wizardPage1)
            {
                Cursor.Current = Cursors.WaitCursor;
                EnumerateUSBDrives();
                Cursor.Current = Cursors.Default;
                EnableNextButton();
            }
            else if (e.Page == wizardPage2)
            {
                // Don't allow the user to back up until finished.
                wizardPage2.AllowBack = false;
                // Next stays off until RunWorkerCompleted sees WizardError.NONE; only some of its
                // failure paths turn Back on again.
                wizardPage2.AllowNext = false;
                // start steps
                string strDrive = GetDriveFromListbox(listBox1.Text);
                // For a detected drive the list text looks like 'LABEL (E:)', and the part in
                // parentheses is used. For a browsed folder such as 'D:\' the trailing backslash
                // is trimmed, so that appending '\AutomaticUpdatePayload' does not produce a
                // doubled separator.
                StartThreeStepProcess(string.IsNullOrEmpty(strDrive) ? listBox1.Text.TrimEnd('\\') : strDrive);
            }
            else if (e.Page == completionWizardPage1)
            {
                // Don't allow the user to back up until finished.
                completionWizardPage1.AllowBack = false;
                completionWizardPage1.AllowCancel = false;
            }
        }

        private void wizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
        }

        private void wizardControl1_Validating(object sender, CancelEventArgs e)
        {

        }

        private void wizardPage2_Enter(object sender, EventArgs e)
        {

        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Next on the selection page follows whether any list entry is selected; unlike
            // EnableNextButton, this does not look at the firmware path.
            wizardPage1.AllowNext = (listBox1.SelectedIndex > -1);
        }

        #region Errors
        /// <summary>
        /// Result codes that each step returns instead of throwing. The STEPn prefix tells which
        /// step failed, and the _DD_ group comes from DeleteDirectory. RunWorkerCompleted groups
        /// them by step to choose the message it shows.
        /// </summary>
        private enum WizardError
        {
            NONE = 0,
            STEP1_FOLDERALREADYEXISTS = 1,
            STEP1_DIRECTORYNOTFOUNDEXCEPTION = 2,
            STEP1_PATHTOOLONGEXCEPTION = 3,
            STEP1_IOEXCEPTION = 4,
            STEP1_UNAUTHORIZEDACCESSEXCEPTION = 5,
            STEP1_ARGUMENTNULLEXCEPTION = 6,
            STEP1_ARGUMENTEXCEPTION = 7,
            STEP1_NOTSUPPORTEDEXCEPTION = 8,
            STEP1_DD_DIRECTORYNOTFOUNDEXCEPTION = 9,
            STEP1_DD_PATHTOOLONGEXCEPTION = 10,
            STEP1_DD_IOEXCEPTION = 11,
            STEP1_DD_UNAUTHORIZEDACCESSEXCEPTION = 12,
            STEP1_DD_ARGUMENTNULLEXCEPTION = 13,
            STEP1_DD_ARGUMENTEXCEPTION = 14,
            STEP2_SOURCEFILENOTEXIST = 15,
            STEP2_ARGUMENTEXCEPTION = 16,
            STEP2_ARGUMENTNULLEXCEPTION = 17,
            STEP2_IOEXCEPTION = 18,
            STEP2_FILENOTFOUNDEXCEPTION = 19,
            STEP2_DIRECTORYNOTFOUNDEXCEPTION = 20,
            STEP2_PATHTOOLONGEXCEPTION = 21,
            STEP2_UNAUTHORIZEDACCESSEXCEPTION = 22,
            STEP2_NOTSUPPORTEDEXCEPTION = 23,
            STEP3_ARGUMENTEXCEPTION = 24,
            STEP3_ARGUMENTNULLEXCEPTION = 25,
            STEP3_DIRECTORYNOTFOUNDEXCEPTION = 26,
            STEP3_FILENOTFOUNDEXCEPTION = 27,
            STEP3_IOEXCEPTION = 28,
            STEP3_NOTSUPPORTEDEXCEPTION = 29,
            STEP3_PATHTOOLONGEXCEPTION = 30,
            STEP3_UNAUTHORIZEDACCESSEXCEPTION = 31,
            STEP3_INVALIDDATAEXCEPTION = 32
        }
        #endregion

        #region Progress
        /// <summary>
        /// Tags passed as the user state of ReportProgress. ProgressChanged sets the bar to an
        /// absolute value and appends a status line only for FOLDERCREATED_COPYINGZIP at 10 and
        /// ZIPCOPIED_EXTRACTING at 30. FOLDERCREATED and untagged reports are added to the bar as
        /// increments.
        /// </summary>
        private enum WizardUserState
        {
            NONE = 0,
            FOLDERCREATED = 1,
            FOLDERCREATED_COPYINGZIP = 2,
            ZIPCOPIED_EXTRACTING = 3
        }
        #endregion

        /// <summary>
        /// Resets the progress display, then runs the folder check on the UI thread, since that
        /// check may show a dialog and delete folders. Only on success does it hand the work to
        /// backgroundWorker1, passing a list whose index 0 is the payload folder and index 1 the
        /// firmware zip path; DoWork reads them in that order. The Installer path is used here only
        /// for the existence check, and ExtractToFolder rebuilds it as a sibling of the payload
        /// folder. The method returns the WizardError cast to int.
        /// </summary>
        private int StartThreeStepProcess(string strUSBDrive)
        {
            WizardError wizerr = WizardError.NONE;
            Cursor.Current = Cursors.WaitCursor;
            // default progress bar
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
            progressBar1.Value = 0;
            label1.Text = "Creating Package...";
            label1.Update();

            // set folder paths
            string strNewFolderPath = strUSBDrive + @"\AutomaticUpdatePayload";
            string strNewFolderPath2 = strUSBDrive + @"\Installer";
            string ZipFile = textBoxFirmware.Text;

            wizerr = Step1_CheckFolder(strNewFolderPath, strNewFolderPath2);
            if (wizerr == WizardError.NONE)
            {
                List<string> args = new List<string>();
                args.Add(strNewFolderPath);
                args.Add(ZipFile);

                backgroundWorker1.RunWorkerAsync(argument: args);
            }
            else if (wizerr != WizardError.STEP1_FOLDERALREADYEXISTS)
            {
                // STEP1_FOLDERALREADYEXISTS means the user chose Cancel in the overwrite dialog
                // and the form is already closing, so it gets no error box.
                MessageBox.Show("Cannot create folder in the destination " + strNewFolderPath + " (" + wizerr.ToString() + ")", wizardPage2.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                label1.Text += " failed!\n\nPress Back to select another destination.\nPress Cancel to close the Wizard.";
            }

            return (int)wizerr;
        }

        /// <summary>
        /// Runs on the UI thread before the worker starts. If either target folder exists, the user
        /// confirms replacement in an AutoUPMsgBox, and on confirmation both folders are deleted
        /// with their contents. DeleteDirectory's results are not inspected. When only one of the
        /// two folders exists, deleting the other logs STEP1_DD_DIRECTORYNOTFOUNDEXCEPTION, and
        /// this step still returns NONE.
        /// </summary>
        private WizardError Step1_CheckFolder(string strNewFolderPath, string strNewFolderPath2)
        {
            WizardError wizerr = WizardError.NONE;
            //set progress bar to 5 percent
            progressBar1.Value = 5;
            if ((Directory.Exists(strNewFolderPath))||(Directory.Exists(strNewFolderPath2)))
            {
                DialogResult result = DialogResult.None;
                AutoUPMsgBox AutoUPMB = new AutoUPMsgBox();
                AutoUPMB.Text = wizardPage2.Text;
                AutoUPMB.MessageText = "The folders \"AutomaticUpdatePlayload\" and \"Installer\" already exist.\nThe folder will be replaced when you continue.";
                result = AutoUPMB.ShowDialog();
                if (result == DialogResult.Cancel)
                {
                    // Close is requested before returning, and the STEP1_FOLDERALREADYEXISTS code
                    // tells StartThreeStepProcess neither to start the worker nor to show an
                    // error.
                    Close();
                    wizerr = WizardError.STEP1_FOLDERALREADYEXISTS;
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                    DeleteDirectory(strNewFolderPath, true);
                    DeleteDirectory(strNewFolderPath2, true);
                }
            }
            
            return wizerr;
        }
        /// <summary>
        /// Runs on the worker thread, and CreateDirectory also succeeds when the folder already
        /// exists. Each exception type maps to its own STEP1 code and is logged. The catch order
        /// matters: DirectoryNotFoundException and PathTooLongException derive from IOException,
        /// and ArgumentNullException derives from ArgumentException, so the base-type handlers must
        /// come after them.
        /// </summary>
        private WizardError Step1_CreateFolder(string strNewFolderPath)
        {
            WizardError wizerr = WizardError.NONE;

            try
            {
                Directory.CreateDirectory(strNewFolderPath);

                //report progress with user state FOLDERCREATED
                this.backgroundWorker1.ReportProgress(10, WizardUserState.FOLDERCREATED);
            }
            catch (DirectoryNotFoundException)
            {
                wizerr = WizardError.STEP1_DIRECTORYNOTFOUNDEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            catch (PathTooLongException)
            {
                wizerr = WizardError.STEP1_PATHTOOLONGEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            catch (IOException)
            {
                wizerr = WizardError.STEP1_IOEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            catch (UnauthorizedAccessException)
            {
                wizerr = WizardError.STEP1_UNAUTHORIZEDACCESSEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            catch (ArgumentNullException)
            {
                wizerr = WizardError.STEP1_ARGUMENTNULLEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            catch (ArgumentException)
            {
                wizerr = WizardError.STEP1_ARGUMENTEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            catch (NotSupportedException)
            {
                wizerr = WizardError.STEP1_NOTSUPPORTEDEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }

            return wizerr;
        }

        /// <summary>
        /// Copies the firmware zip into the payload folder under its original file name,
        /// overwriting any earlier copy. A missing source is caught up front as
        /// STEP2_SOURCEFILENOTEXIST. Exceptions from the copy map to STEP2 codes, with derived
        /// types caught before their base types.
        /// </summary>
        private WizardError Step2_CopyZipFileToFolder(string strNewFolderPath, string ZipFile, string ZipFilename)
        {
            WizardError wizerr = WizardError.NONE;

            string strFolderPath = strNewFolderPath;
            string strFilePath = ZipFile;

            //Get the path of newly added file on USB drive
            string strDestinationFilePath = Path.Combine(strFolderPath, ZipFilename);

            if (!File.Exists(strFilePath))
            {//original file copy error
                wizerr = WizardError.STEP2_SOURCEFILENOTEXIST;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            else
            {
                try
                {
                    //Copy the file and overwrite if exists is 'true'
                    File.Copy(strFilePath, strDestinationFilePath, true);

                    // The report is untagged, so ProgressChanged adds 20 to the current value (10
                    // becomes 30) just before DoWork sets 30 outright.
                    this.backgroundWorker1.ReportProgress(20);
                }
                catch (FileNotFoundException)
                {
                    wizerr = WizardError.STEP2_FILENOTFOUNDEXCEPTION;
                    ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
                }
                catch (DirectoryNotFoundException)
                {
                    wizerr = WizardError.STEP2_DIRECTORYNOTFOUNDEXCEPTION;
                    ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
                }
                catch (PathTooLongException)
                {
                    wizerr = WizardError.STEP2_PATHTOOLONGEXCEPTION;
                    ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
                }
                catch (IOException)
                {
                    wizerr = WizardError.STEP2_IOEXCEPTION;
                    ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
                }
                catch (UnauthorizedAccessException)
                {
                    wizerr = WizardError.STEP2_UNAUTHORIZEDACCESSEXCEPTION;
                    ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
                }
                catch (ArgumentNullException)
                {
                    wizerr = WizardError.STEP2_ARGUMENTNULLEXCEPTION;
                    ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
                }
                catch (ArgumentException)
                {
                    wizerr = WizardError.STEP2_ARGUMENTEXCEPTION;
                    ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
                }
                catch (NotSupportedException)
                {
                    wizerr = WizardError.STEP2_NOTSUPPORTEDEXCEPTION;
                    ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
                }
            }

            return wizerr;
        }

        /// <summary>
        /// Rebuilds listBox1 from the WMI query, giving each entry the form 'LABEL (E:)' that
        /// GetDriveFromListbox and RemoveFromComboBox parse. When the query fails or finds nothing,
        /// the existing entries are left in place. Null slots in the returned array are skipped.
        /// </summary>
        private void EnumerateUSBDrives()
        {
            // Get list of USB sticks
            string[] strUSBDrives = getLogicalUsbDisks();

            if (strUSBDrives != null && strUSBDrives.Count() > 0)
            {
                // select none
                listBox1.SelectedIndex = -1;
                // clear combobox
                listBox1.Items.Clear();

                // get list of computer drives
                DriveInfo[] drives = DriveInfo.GetDrives();
                string strVolumeLabel = string.Empty;

                // enumerate the USB sticks to the drop-down list
                foreach (string usbdrv in strUSBDrives)
                {
                    if (usbdrv != null)
                    {
                        strVolumeLabel = string.Empty;
                        // The drive is matched on its first two characters, such as 'E:', because
                        // DriveInfo names carry a trailing backslash. When there is no match the
                        // label stays empty and the entry reads ' (E:)'.
                        DriveInfo driveInfo = Array.Find(drives, element => element.Name.StartsWith((usbdrv).Substring(0, 2)));
                        if (driveInfo != null)
                        {
                            strVolumeLabel = driveInfo.VolumeLabel;
                        }
                        listBox1.Items.Add(strVolumeLabel + " (" + usbdrv + ")");
                    }
                }
            }
            // The caller re-evaluates Next after this returns, so selecting here does not change
            // the button by itself.
            if (listBox1.Items.Count > 0)
            {
                listBox1.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Retrieves the USB Disk   drive logical drive letter
        /// </summary>
        /// <returns>string</returns>
        public string[] getLogicalUsbDisks()
        {
            // Walks WMI from USB disk drives to their partitions, then to the logical disks on
            // those partitions, and collects each logical disk's Name. The array starts with one
            // slot per USB disk and grows by one whenever the volumes outnumber the slots; when a
            // disk has no volume, trailing slots stay null. Any exception from the queries is
            // written to the console and turns into a null result.
            int index = 0;
            Console.WriteLine("getLogical");
            string[] logicals;
            try
            {
                // Search string to list all partitions
                ManagementObjectCollection logicalDrives = new ManagementObjectSearcher("SELECT Caption, DeviceID, Name FROM Win32_DiskDrive WHERE InterfaceType='USB'").Get() ;
                logicals = new string[logicalDrives.Count];

                //Enumerate Logical Disks
                foreach (ManagementObject disk in logicalDrives)
                {
                    // ASSOCIATORS OF follows the Win32_DiskDriveToDiskPartition association to get
                    // this drive's partitions, with the DeviceID inserted into the query text as
                    // it is.
                    ManagementObjectCollection partitions = new ManagementObjectSearcher(@"ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + disk["DeviceID"] + @"'} WHERE AssocClass = Win32_DiskDriveToDiskPartition").Get();

                    //enumerate partitions
                    foreach (ManagementObject partition in partitions)
                    {

                        //enumerate volume label and names searches for partitions of the USB Stick
                        ManagementObjectCollection logdisks = new ManagementObjectSearcher(
                            @"ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partition["DeviceID"] + @"'} WHERE AssocClass = Win32_LogicalDiskToPartition").Get();

                        foreach (ManagementObject logical in logdisks)
                        {
                            if (index >= logicals.Length)
                                Array.Resize(ref logicals, index + 1);
                            logicals[index] = logical["Name"].ToString();
                            index++;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.ToString());
                return null;
            }

            return logicals;
        }

        /// <summary>
        /// Appends a newly arrived volume in the same 'LABEL (E:)' form that EnumerateUSBDrives
        /// uses, then selects it.
        /// </summary>
        private void AddDriveToComboBox(string strName, string strLabel)
        {
            int indx;
            indx = listBox1.Items.Add(strLabel + " (" + strName + ")");
            listBox1.SelectedIndex = indx;
        }

        /// <summary>
        /// Removes the first entry whose text contains the drive name, such as 'E:'. The loop ends
        /// after that removal rather than continuing over a collection that has just changed.
        /// </summary>
        private void RemoveFromComboBox(string strName)
        {
            foreach (string i in listBox1.Items)
            {
                if (i.IndexOf(strName) != -1)
                {
                    listBox1.Items.Remove(i);
                    break;
                }
            }
        }


        /// <summary>
        /// Next on the selection page needs both a selected destination and a non-empty firmware
        /// path. The path itself is not checked here, so a missing file shows up later as
        /// STEP2_SOURCEFILENOTEXIST.
        /// </summary>
        private void EnableNextButton()
        {
            bool bData = (listBox1.SelectedIndex > -1);
            bool bFirmware = (!(string.IsNullOrEmpty(textBoxFirmware.Text)));

            wizardPage1.AllowNext = (bData && bFirmware);

        }

        /// <summary>
        /// Returns the letter of the lowest set bit in a drive mask, with bit 0 standing for A. For
        /// 0x14 (C and E) the loop stops at index 2 and returns 'C'. A mask with none of the low 26
        /// bits set runs the loop to 26 and returns a space.
        /// </summary>
        private char FindMaskLetter(int nMask)
        {
            int index = 0;
            for (index = 0; index < 26; index++)
            {
                if ((nMask & 1) != 0)
                    break;
                nMask = nMask >> 1;
            }

            const string szDiskMaskName = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            char szUsbDrive = ' ';

            if (index < 26)
                szUsbDrive = szDiskMaskName[index];

            return szUsbDrive;
        }

        /// <summary>
        /// Returns the text between the first '(' and the ')' after it, for example 'E:' from
        /// 'USBSTICK (E:)'. Text without '(' gives an empty string, which the caller treats as a
        /// plain folder path.
        /// </summary>
        private string GetDriveFromListbox(string strText)
        {
            string strUSB = string.Empty;

            //parse the string selected from the dropdown list
            int intPos1 = strText.IndexOf('(');
            if (intPos1 > -1)
            {
                int intPos2 = strText.IndexOf(')', intPos1);
                strUSB = strText.Substring(intPos1 + 1, intPos2 - intPos1 - 1);
            }

            return strUSB;
        }

        private void textBoxFirmware_TextChanged(object sender, EventArgs e)
        {
            EnableNextButton();
        }

        /// <summary>
        /// Worker-thread body: creates the payload folder, copies the zip into it and extracts it,
        /// stopping at the first step that returns an error. Tagged progress reports make the UI
        /// show 10 after folder creation and 30 before extraction. On every path that does not
        /// throw, the result is a tuple of the last WizardError and the payload folder, which
        /// RunWorkerCompleted unpacks.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs ea)
        {
            List<string> args = (List<string>)ea.Argument;
            string strNewFolderPath = args[0];
            string ZipFile = args[1];
            // The copy keeps the original file name, so extraction opens that same name inside the
            // payload folder.
            string ZipFilename = System.IO.Path.GetFileName(ZipFile);

            WizardError wizerr = Step1_CreateFolder(strNewFolderPath);
            if (wizerr == WizardError.NONE)
            {
                this.backgroundWorker1.ReportProgress(10, userState: WizardUserState.FOLDERCREATED_COPYINGZIP);

                wizerr = Step2_CopyZipFileToFolder(strNewFolderPath, ZipFile,  ZipFilename);
                if (wizerr == WizardError.NONE)
                {
                    this.backgroundWorker1.ReportProgress(30, userState: WizardUserState.ZIPCOPIED_EXTRACTING);
                    //extract zip file
                    string strZipFilePath = Path.Combine(strNewFolderPath, ZipFilename);
                    // ExtractZip takes the archive path first and the target folder second; the
                    // archive is extracted into the same payload folder it was copied to.
                    wizerr = ExtractZip(strZipFilePath, strNewFolderPath);
                }
            }
            Tuple<WizardError, string> tup = new Tuple<WizardError, string>(wizerr, strNewFolderPath);
            ea.Result = tup;
        }

        /// <summary>
        /// Runs on the UI thread. The two tagged milestones set the bar outright and append a
        /// status line. Every other report is treated as an increment and applied only if it keeps
        /// the bar within its maximum; at 93, for example, a report of 10 is dropped because 103
        /// exceeds 100.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if ((e.ProgressPercentage == 10) && WizardUserState.FOLDERCREATED_COPYINGZIP.Equals(e.UserState))
            {
                label1.Text += "\nFolder created.\nCopying zip file...";
                label1.Update();
                this.progressBar1.Value = e.ProgressPercentage;
            }
            else if ((e.ProgressPercentage == 30) && WizardUserState.ZIPCOPIED_EXTRACTING.Equals(e.UserState))
            {
                label1.Text += "\nZip copied.\nExtracting zip file...";
                label1.Update();
                this.progressBar1.Value = e.ProgressPercentage;
            }
            else
            {
                if (this.progressBar1.Value + e.ProgressPercentage <= this.progressBar1.Maximum)
                    this.progressBar1.Value += e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Runs on the UI thread once DoWork ends. An exception that escaped DoWork is logged; the
        /// form then closes if cancellation was requested, or otherwise shows the failure and
        /// enables Back. Without an exception, a cancellation closes the form, and otherwise the
        /// tuple's WizardError picks the outcome. Success enables Next and fills the bar. Step 1
        /// and step 2 failures show an error box, with Back re-enabled only for step 2. Step 3
        /// failures show an error box without changing buttons.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reading e.Result when Error is set throws, so this check must come first. In that
            // case the error is reported and Back is enabled.
            if (e.Error != null)
            {
                Cursor.Current = Cursors.Default;
                ErrorLogger.Instance.LogError("Error:AUP-" + e.Error.ToString() + "\r\n");
                if (IsCanceled)
                {
                    this.Close();
                    return;
                }
                label1.Text += " failed!\n\nPress Back to select another destination.\nPress Cancel to close the Wizard.";
                MessageBox.Show("Cannot create package (" + e.Error.Message + ")", wizardPage2.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                wizardPage2.AllowBack = true;
                return;
            }
            // DoWork never sets Cancel on its event args, so e.Cancelled stays false and a user
            // cancel is seen through IsCanceled; by then the extraction loop has already stopped
            // early.
            if (e.Cancelled || IsCanceled)
            {
                Cursor.Current = Cursors.Default;
                this.Close();
            }
            else
            {
                Tuple<WizardError, string> tup = (Tuple<WizardError, string>)e.Result;
                WizardError wizerr = tup.Item1;
                string strNewFolderPath = tup.Item2;

                switch (wizerr)
                {
                    case WizardError.NONE:
                        {
                            label1.Text += "\nZip extracted.\nPackage created!\n\nPress the Next button.";
                            wizardPage2.AllowNext = true;
                            wizardPage2.AllowCancel = false;
                            Cursor.Current = Cursors.Default;
                            // Forced to 100 because integer division in the per-entry share can
                            // leave the bar short; three entries get 23 points each and stop at
                            // 99.
                            progressBar1.Value = 100;
                        }
                        break;
                    case WizardError.STEP1_DIRECTORYNOTFOUNDEXCEPTION:
                    case WizardError.STEP1_PATHTOOLONGEXCEPTION:
                    case WizardError.STEP1_IOEXCEPTION:
                    case WizardError.STEP1_UNAUTHORIZEDACCESSEXCEPTION:
                    case WizardError.STEP1_ARGUMENTNULLEXCEPTION:
                    case WizardError.STEP1_ARGUMENTEXCEPTION:
                    case WizardError.STEP1_NOTSUPPORTEDEXCEPTION:
                        {
                            label1.Text += " failed!\n\nPress Back to select another destination.\nPress Cancel to close the Wizard.";
                            MessageBox.Show("Cannot create folder in the destination " + strNewFolderPath + " (" + wizerr.ToString() + ")", wizardPage2.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    case WizardError.STEP2_SOURCEFILENOTEXIST:
                    case WizardError.STEP2_ARGUMENTEXCEPTION:
                    case WizardError.STEP2_ARGUMENTNULLEXCEPTION:
                    case WizardError.STEP2_IOEXCEPTION:
                    case WizardError.STEP2_FILENOTFOUNDEXCEPTION:
                    case WizardError.STEP2_DIRECTORYNOTFOUNDEXCEPTION:
                    case WizardError.STEP2_PATHTOOLONGEXCEPTION:
                    case WizardError.STEP2_UNAUTHORIZEDACCESSEXCEPTION:
                    case WizardError.STEP2_NOTSUPPORTEDEXCEPTION:
                        {
                            label1.Text += " failed!\n\nPress Back to select another destination.\nPress Cancel to close the Wizard.";
                            MessageBox.Show("Cannot copy zipfile to the destination " + strNewFolderPath + " (" + wizerr.ToString() + ")", wizardPage2.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            wizardPage2.AllowBack = true;
                        }
                        break;
                    case WizardError.STEP3_ARGUMENTEXCEPTION:
                    case WizardError.STEP3_ARGUMENTNULLEXCEPTION:
                    case WizardError.STEP3_DIRECTORYNOTFOUNDEXCEPTION:
                    case WizardError.STEP3_FILENOTFOUNDEXCEPTION:
                    case WizardError.STEP3_IOEXCEPTION:
                    case WizardError.STEP3_NOTSUPPORTEDEXCEPTION:
                    case WizardError.STEP3_PATHTOOLONGEXCEPTION:
                    case WizardError.STEP3_UNAUTHORIZEDACCESSEXCEPTION:
                    case WizardError.STEP3_INVALIDDATAEXCEPTION:
                        {
                            label1.Text += "\nCannot extract zip file.";
                            MessageBox.Show("Cannot extract zipfile (" + wizerr.ToString() + ")", wizardPage2.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Cursor.Current = Cursors.Default;
                        }
                        break;
                    case WizardError.STEP1_FOLDERALREADYEXISTS:
                    case WizardError.STEP1_DD_DIRECTORYNOTFOUNDEXCEPTION:
                    case WizardError.STEP1_DD_PATHTOOLONGEXCEPTION:
                    case WizardError.STEP1_DD_IOEXCEPTION:
                    case WizardError.STEP1_DD_UNAUTHORIZEDACCESSEXCEPTION:
                    case WizardError.STEP1_DD_ARGUMENTNULLEXCEPTION:
                    case WizardError.STEP1_DD_ARGUMENTEXCEPTION:
                    // Any code not listed above ends here with no message and no button change.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Wraps the extraction so that each expected exception becomes a STEP3 code, logged
        /// together with the exception text. InvalidDataException covers an archive that cannot be
        /// read as a zip, and derived types are caught before IOException and ArgumentException.
        /// Any other exception type escapes to DoWork and arrives as e.Error in RunWorkerCompleted.
        /// </summary>
        private WizardError ExtractZip(string destZipFile, string strZipFilePath)
        {
            WizardError wizerr = WizardError.NONE;

            try
            {
                ExtractToFolder(destZipFile, strZipFilePath);
            }
            catch (DirectoryNotFoundException dnfe)
            {
                wizerr = WizardError.STEP3_DIRECTORYNOTFOUNDEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + dnfe.ToString() + "\r\n");
            }
            catch (PathTooLongException ptle)
            {
                wizerr = WizardError.STEP3_PATHTOOLONGEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + ptle.ToString() + "\r\n");
            }
            catch (FileNotFoundException fnfe)
            {
                wizerr = WizardError.STEP3_FILENOTFOUNDEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + fnfe.ToString() + "\r\n");
            }
            catch (IOException ioe)
            {
                wizerr = WizardError.STEP3_IOEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + ioe.ToString() + "\r\n");
            }
            catch (UnauthorizedAccessException uaae)
            {
                wizerr = WizardError.STEP3_UNAUTHORIZEDACCESSEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + uaae.ToString() + "\r\n");
            }
            catch (ArgumentNullException ane)
            {
                wizerr = WizardError.STEP3_ARGUMENTNULLEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + ane.ToString() + "\r\n");
            }
            catch (ArgumentException ae)
            {
                wizerr = WizardError.STEP3_ARGUMENTEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + ae.ToString() + "\r\n");
            }
            catch (NotSupportedException nse)
            {
                wizerr = WizardError.STEP3_NOTSUPPORTEDEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + nse.ToString() + "\r\n");
            }
            catch (InvalidDataException ide)
            {
                wizerr = WizardError.STEP3_INVALIDDATAEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + ide.ToString() + "\r\n");
            }
            return wizerr;
        }

        /// <summary>
        /// Deletes a folder, recursively when deleteContents is true, and returns a STEP1_DD code
        /// instead of throwing. A folder that does not exist yields
        /// STEP1_DD_DIRECTORYNOTFOUNDEXCEPTION.
        /// </summary>
        private WizardError DeleteDirectory(string strDirectoryPath, bool deleteContents)
        {
            WizardError wizerr = WizardError.NONE;
            try
            {
                Directory.Delete(strDirectoryPath, recursive: deleteContents);
            }
            catch (DirectoryNotFoundException)
            {
                wizerr = WizardError.STEP1_DD_DIRECTORYNOTFOUNDEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            catch (PathTooLongException)
            {
                wizerr = WizardError.STEP1_DD_PATHTOOLONGEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            catch (IOException)
            {
                wizerr = WizardError.STEP1_DD_IOEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            catch (UnauthorizedAccessException)
            {
                wizerr = WizardError.STEP1_DD_UNAUTHORIZEDACCESSEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            catch (ArgumentNullException)
            {
                wizerr = WizardError.STEP1_DD_ARGUMENTNULLEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }
            catch (ArgumentException)
            {
                wizerr = WizardError.STEP1_DD_ARGUMENTEXCEPTION;
                ErrorLogger.Instance.LogError("Error:AUP-" + wizerr.ToString() + "\r\n");
            }

            return wizerr;
        }

        /// <summary>
        /// Opens the archive read-only for the extraction and disposes it afterwards. Overwrite is
        /// passed as false, so a file already present at a target path makes ExtractToFile throw an
        /// IOException; Step1_CheckFolder clears the folders beforehand to avoid this.
        /// </summary>
        private void ExtractToFolder(string source, string destinationDirectoryName)
        {
            using (ZipArchive sourceZipArch = ZipFile.OpenRead(source))
            {
                ExtractToFolder(source, sourceZipArch, destinationDirectoryName, false);
            }
        }

        /// <summary>
        /// Extracts the outer archive entry by entry into the payload folder, spreading the
        /// progress bar's remaining 70 points over the entries. Entries whose path starts with
        /// 'Package' are skipped. An inner archive with the same name as the source file is opened
        /// in place, and only its items directly under 'Installer' are written to an Installer
        /// folder beside the payload folder. Cancellation is checked before each entry, so it takes
        /// effect between entries and not in the middle of one.
        /// </summary>
        private void ExtractToFolder(string strSource, ZipArchive sourceZipArch, string destinationDirectoryName, bool overwrite)
        {
            if (sourceZipArch == null)
                throw new ArgumentNullException(sourceZipArch.ToString());

            if (destinationDirectoryName == null)
                throw new ArgumentNullException(destinationDirectoryName.ToString());

            DirectoryInfo di = Directory.CreateDirectory(destinationDirectoryName);
            string destinationDirectoryFullPath = di.FullName;

            //variables for progress bar
            int intpercDone = 30;
            int intTotalItems = sourceZipArch.Entries.Count();
            // Progress stands at 30 after the copy, so each entry gets (100 - 30) / count points;
            // 7 entries give 10 each. An empty archive gives 0, and the loop reports nothing.
            int intpercItem = (intTotalItems > 0) ? (100 - intpercDone) / intTotalItems : 0;

            foreach (ZipArchiveEntry entry in sourceZipArch.Entries)
            {
                if ((IsCanceled == true) || backgroundWorker1.CancellationPending)
                {
                    break;
                }

                //EXTRACT RAW FILES
                string fileDestinationPath = Path.GetFullPath(Path.Combine(destinationDirectoryFullPath, entry.FullName));

                // Guards against entry names such as '../x' that would resolve outside the payload
                // folder: the resolved full path must begin with the destination's full path,
                // compared case-insensitively.
                if (!fileDestinationPath.StartsWith(destinationDirectoryFullPath, StringComparison.OrdinalIgnoreCase))
                    throw new IOException("Extracting Zip entry would have resulted in a file outside the specified destination directory.");

                // An entry whose name ends in a separator has an empty file name and stands for a
                // directory, which must carry no data.
                if (Path.GetFileName(fileDestinationPath).Length == 0)
                {
                    // If it is a directory:
                    if (entry.Length != 0)
                        throw new IOException("Zip entry name ends in directory separator character but contains data.");


                    // Entries under 'Package' are neither created nor extracted, yet they still
                    // count toward progress below.
                    if (!entry.FullName.StartsWith("Package"))
                    {//create folder that doesnt start with package name
                        Directory.CreateDirectory(fileDestinationPath);
                    }

                }
                else
                {
                    // If it is a file:
                    // Create containing directory:
                    string sourceFileName = Path.GetFileName(strSource);
                    // The match is on file name only, so the inner archive may sit in any folder
                    // of the outer one, but its name must equal the name of the zip the user
                    // picked.
                    if (entry.Name == sourceFileName)//unpack the downloaded onto the Installer folder
                    {
                        //Define the Destination folder
                        // destinationDirectoryName = Example strNewFolderPath = d:/AutomaticUpdatePayload
                        string installerDestinationDirectoryName = Path.Combine(Path.GetDirectoryName(destinationDirectoryName), "Installer");

                        //Extract the Downloaded.zip into separate folders.
                        using (Stream packageFile = entry.Open())
                        using (ZipArchive zippackageFile = new ZipArchive(packageFile))
                        {
                        // A first pass counts the inner 'Installer' items so the per-item share
                        // can be recomputed over the larger total. If the inner archive is the
                        // first of 4 entries and holds 6 such items, the total becomes 10 and each
                        // item gets 70 / 10 = 7 points.
                        int installerFileCount = 0;
                        foreach (ZipArchiveEntry fileEntry in zippackageFile.Entries)
                        {
                            // GetDirectoryName returns exactly 'Installer' only for items directly
                            // inside a top-level Installer folder, including that folder's own
                            // entry; deeper items are ignored.
                            if (Path.GetDirectoryName(fileEntry.FullName) == "Installer")
                            {
                                installerFileCount++;
                            }
                        }
                        //variables for progress bar
                        intTotalItems = intTotalItems + installerFileCount;
                        intpercItem = (100 - intpercDone) / intTotalItems;

                        foreach (ZipArchiveEntry fileEntry in zippackageFile.Entries)
                        {
                            if (Path.GetDirectoryName(fileEntry.FullName) == "Installer")
                            {
                                if (Path.GetFileName(fileEntry.FullName).Length == 0)
                                {//Create Directory
                                    if (fileEntry.Length != 0)
                                        throw new IOException("Zip entry name ends in directory separator character but contains data.");

                                    Directory.CreateDirectory(installerDestinationDirectoryName);
                                }
                                else
                                {
                                    Directory.CreateDirectory(installerDestinationDirectoryName);

                                    // Files are written under their bare name, flat inside the
                                    // Installer folder.
                                    string fileName = Path.Combine(installerDestinationDirectoryName, fileEntry.Name);
                                    fileEntry.ExtractToFile(fileName, overwrite);
                                }
                                //Report Progress
                                backgroundWorker1.ReportProgress(intpercItem);
                                // Each installer item advances the share and lowers the remaining
                                // count, using the same bookkeeping as the outer entries below.
                                intpercDone = intpercDone + intpercItem;
                                intTotalItems--;
                            }
                        }
                        }
                    }
                    else
                    {
                        // Ordinary files are written to their relative path in the payload folder,
                        // with parent folders created first, unless they live under 'Package'.
                        if (!entry.FullName.StartsWith("Package"))
                        {//create folder that doesnt start with package name
                            Directory.CreateDirectory(Path.GetDirectoryName(fileDestinationPath));
                            entry.ExtractToFile(fileDestinationPath, overwrite);

                        }
                    }
                }

                //Report Progress
                backgroundWorker1.ReportProgress(intpercItem);
                // This runs for every outer entry, including skipped 'Package' entries and the
                // inner archive itself, and ProgressChanged adds each reported share to the bar.
                intpercDone = intpercDone + intpercItem;
                intTotalItems--;
            }
        }

        /// <summary>
        /// Disposes the designer-tracked components together with the form when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-generated layout. Page order comes from Pages.AddRange: welcome, drive and
        /// firmware selection, progress, completion; SelectedPageChanged keys its logic to
        /// wizardPage1 and wizardPage2. backgroundWorker1 is set to report progress and to accept
        /// cancellation, which ReportProgress and CancelAsync require. Its three events are wired
        /// to the DoWork, ProgressChanged and RunWorkerCompleted handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.BrowseFirmware = new System.Windows.Forms.Button();
            this.textBoxFirmware = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Browse = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage2);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage1,
            this.wizardPage2,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(575, 293);
            this.wizardControl1.UseCancelButton = false;
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_PrevClick);
            this.wizardControl1.Validating += new System.ComponentModel.CancelEventHandler(this.wizardControl1_Validating);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.IntroductionText = "This wizard will create an auto upgrade package on a USB flash drive";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(358, 137);
            this.welcomeWizardPage1.Text = "Welcome to the Update Package Creation wizard";
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.groupBox2);
            this.wizardPage1.Controls.Add(this.groupBox1);
            this.wizardPage1.DescriptionText = "Browse to the memory stick. Select Firmware you want to create the auto update package.";
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(543, 148);
            this.wizardPage1.Text = "USB Stick";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.BrowseFirmware);
            this.groupBox2.Controls.Add(this.textBoxFirmware);
            this.groupBox2.Location = new System.Drawing.Point(2, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(537, 49);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Firmware";
            // 
            // BrowseFirmware
            // 
            this.BrowseFirmware.Location = new System.Drawing.Point(352, 17);
            this.BrowseFirmware.Name = "BrowseFirmware";
            this.BrowseFirmware.Size = new System.Drawing.Size(75, 23);
            this.BrowseFirmware.TabIndex = 1;
            this.BrowseFirmware.Text = "Browse Firmware";
            this.BrowseFirmware.UseVisualStyleBackColor = false;
            this.BrowseFirmware.Click += new System.EventHandler(this.BrowseFirmware_Click);
            // 
            // textBoxFirmware
            // 
            this.textBoxFirmware.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxFirmware.HideSelection = false;
            this.textBoxFirmware.Location = new System.Drawing.Point(6, 19);
            this.textBoxFirmware.Name = "textBoxFirmware";
            this.textBoxFirmware.Size = new System.Drawing.Size(340, 20);
            this.textBoxFirmware.TabIndex = 0;
            this.textBoxFirmware.TextChanged += new System.EventHandler(this.textBoxFirmware_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Browse);
            this.groupBox1.Controls.Add(this.listBox1);
            this.groupBox1.Location = new System.Drawing.Point(2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(537, 95);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "USB Device";
            // 
            // Browse
            // 
            this.Browse.Location = new System.Drawing.Point(352, 19);
            this.Browse.Name = "Browse";
            this.Browse.Size = new System.Drawing.Size(75, 23);
            this.Browse.TabIndex = 1;
            this.Browse.Text = "Browse";
            this.Browse.UseVisualStyleBackColor = true;
            this.Browse.Click += new System.EventHandler(this.Browse_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(6, 19);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(340, 69);
            this.listBox1.TabIndex = 0;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.FinishText = "You have successfully completed the wizard\r\n\r\nTo install the package:\r\n1. Power Off the device.\r\n2. Plug in the USB stick.\r\n3. Power On the device.\r\n\r\nThe installation will start automatically.";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(358, 160);
            this.completionWizardPage1.Text = "Creation Successful!";
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.label1);
            this.wizardPage2.Controls.Add(this.progressBar1);
            this.wizardPage2.DescriptionText = "Please wait while the package is copied to the USB flash drive";
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(543, 148);
            this.wizardPage2.Text = "Copying Package to USB";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(513, 115);
            this.label1.TabIndex = 1;
            this.label1.Text = "...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(7, 7);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(522, 17);
            this.progressBar1.TabIndex = 0;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // AutoPayloadUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 293);
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AutoPayloadUpdateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Update Package";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
