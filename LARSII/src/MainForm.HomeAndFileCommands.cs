/*
 * Handles the main ribbon's Home, File and Maintain commands. Most click handlers first refuse to
 * run while a workflow is active, then require an open port, a current device and no open module
 * before showing a module, a wizard or a dialog. Reading data takes one of three paths, depending
 * on which connection is live, and puts its results into the shared ServiceReport singleton. The
 * save, save-as and print handlers then write that report to disk or print it. Device data events
 * keep the protect-mode button and the status bar in step with the device, and some maintenance
 * commands hand the device to an external loader process until it exits.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Maintenance;
using PRIRONOR.Lance.Platform.Services;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Taurus;
using PRIRONOR.DevicePackage.Kernel;
using System.Diagnostics;
using System.Threading;
using LARSII.Wizard;
using LARSII.Language;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

namespace LARSII
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        # region Helper methods

        #region Check open Module
        /// <summary>
        /// Shorthand that also applies the read-only check, so a command is refused while a service
        /// report is only being viewed.
        /// </summary>
        private bool CheckOpenModule()
        {
            return CheckOpenModule(true);
        }
        private bool CheckOpenModule(bool checkReadOnlyMode)
        {
            // The checks run in a fixed order and stop at the first blocker, so the user sees only
            // one message per click.
            if (checkReadOnlyMode && readOnlyMode)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_VIEWINGSERVICEREPORT"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (pageModule.PageVisible)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgCloseOpenModule"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // A running activity blocks the command without any message, unlike the other
            // blockers.
            if (LarsApplication.Instance.Activity != null)
                return false;

            // When allowTerminalSpy is set, an open terminal page does not block a module;
            // otherwise the terminal has to be closed first.
            if (!allowTerminalSpy && pageTerminal.PageVisible)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgCloseTermWindow"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }
        #endregion

        #region CheckIfWorkflowIsActive
        /// <summary>
        /// The sense is the reverse of the other Check methods: true means the caller must stop,
        /// because a workflow is running and the user has already been told.
        /// </summary>
        private bool CheckIfWorkflowIsActive()
        {
            if (workflowIsActive)
            {
                XtraMessageBox.Show(this, "A workflow is currently in use. Please finish or cancel the workflow before using the LARS menu.", LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }
            return false;
        }
        #endregion

        #region Home Show History - Service

        /// <summary>
        /// The four history handlers differ only in the DeviceHistoryMode they pass and the caption
        /// format handed to ShowModule.
        /// </summary>
        private void HomeShowHistService_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (CheckCurrentDevice() && CheckOpenModule())
                ShowModule(new LARSII.Modules.DeviceHistory(DeviceHistoryMode.Service), "{0}: {1};toolsHistory;homeShowHistService");
        }



        private void HomeShowHistUser_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (CheckCurrentDevice() && CheckOpenModule())
                ShowModule(new LARSII.Modules.DeviceHistory(DeviceHistoryMode.User), "{0}: User Calibration;toolsHistory");
        }

        private void HomeShowHistTerminal_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (CheckCurrentDevice() && CheckOpenModule())
                ShowModule(new LARSII.Modules.DeviceHistory(DeviceHistoryMode.Terminal), "{0}: {1};toolsHistory;homeShowHistTerminal");
        }

        private void HomeShowHistBridge_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (CheckCurrentDevice() && CheckOpenModule())
                ShowModule(new LARSII.Modules.DeviceHistory(DeviceHistoryMode.BridgeInformation), "{0}: {1};toolsHistory;homeShowHistBridge");
        }
        #endregion

        #region FileExit
        private void FileExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Check Current Device
        /// <summary>
        /// The port is checked before the device, so a closed port is reported even when a device
        /// object is still held.
        /// </summary>
        private bool CheckCurrentDevice()
        {
            if (!DeviceManager.Instance.Interface.Connected)
            {
                XtraMessageBox.Show("The serial communication port is closed. Please open it first.",
                    LanguageHelper.LarsII);
                return false;
            }

            if (DeviceManager.Instance.CurrentDevice == null)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgErrorNoBalance"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Unlike CheckGalileoDeviceConnected, this check shows no message, so the caller has to
        /// report a missing connection itself.
        /// </summary>
        private bool CheckModernTimesDeviceConnected()
        {
            return PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected;
        }
        private bool CheckGalileoDeviceConnected()
        {
            if (GalileoInstance.Connected == false)
            {
                XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_RECONNECTUSB"), LanguageHelper.LarsII);
                return false;
            }
            return true;
        }
        #endregion

        #region Home Selectable Unit 1 / 2
        /// <summary>
        /// The two selectable-unit handlers differ only in the index passed to SelectableUnits, 0
        /// for the first unit and 1 for the second, and in the caption format.
        /// </summary>
        private void SelectableUnit1_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (CheckCurrentDevice() && CheckOpenModule())
            {
                ShowModule(new LARSII.Modules.SelectableUnits(0), "{0}: {1};dataPage;barButtonItem1");
            }
        }

        private void SelectableUnits2_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (CheckCurrentDevice() && CheckOpenModule())
            {
                ShowModule(new LARSII.Modules.SelectableUnits(1), "{0}: {1};dataPage;barButtonItem2");
            }
        }

        /// <summary>
        /// Keeps the ribbon and status bar in line with values the device reports; data IDs other
        /// than the two handled here are ignored.
        /// </summary>
        private void DeviceDataChangedEventHandler(object sender, DeviceDataChangedEventArgs e)
        {
            switch (e.DataItem.ID)
            {
                case DataID.PROTECTION_MODE_OFF_SET:
                    // The cast assumes the item's Data holds a bool, and any other type throws
                    // here.
                    if ((bool)e.DataItem.Data == true)
                    {
                        this.homeProtectMode.Down = true;
                        // HomeProtectMode_ItemClick reads image index 25 back as the protected
                        // state, so these image indexes and the Down flag must change together.
                        this.homeProtectMode.ImageIndex = 25;
                        this.homeProtectMode.LargeImageIndex = 25;
                        this.homeProtectMode.Caption = LanguageHelper.GetCaption(this.homeProtectMode.Name, 1);
                    }
                    else
                    {
                        this.homeProtectMode.Down = false;
                        this.homeProtectMode.ImageIndex = 37;
                        this.homeProtectMode.LargeImageIndex = 37;
                        this.homeProtectMode.Caption = LanguageHelper.GetCaption(this.homeProtectMode.Name, 0);
                    }
                    break;
                case DataID.SERVICE_MODE_ACTIVE:
                    if ((bool)e.DataItem.Data == true)
                    {
                        this.statusMode.Caption = LanguageHelper.UseItemInCaption(this.statusMode.Name, 1);
                        // DeviceManager.ServiceModeStatus is shared state, so it is updated
                        // alongside the caption rather than left to the caption alone.
                        DeviceManager.Instance.ServiceModeStatus = true;
                    }
                    else
                    {
                        this.statusMode.Caption = LanguageHelper.UseItemInCaption(this.statusMode.Name, 2);
                        DeviceManager.Instance.ServiceModeStatus = false;
                    }
                    break;
                case DataID.USER_MODE_ACTIVE:
                    break;
            }
        }

        #endregion

        #endregion

        #region "Home"

        private delegate void DelHomeReadData_ItemClick(object sender, ItemClickEventArgs e);

        /// <summary>
        /// Chooses a read path by connection, in priority order: the ModernTimes USB test, then the
        /// Galileo USB device, then the serial device through the read-data wizard.
        /// </summary>
        private void HomeReadData_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected)
            {
                HomeReadDataForModernTimes();
            }
            else if (GalileoInstance.Connected)
            {
                // A failed read leaves instrumentInfo null after the error box, so nothing reaches
                // the service report.
                InstrumentInfo instrumentInfo = null;

                try
                {
                    instrumentInfo = GalileoInstance.GetInstrumentInfo();
                }
                catch
                {
                    instrumentInfo = null;
                    XtraMessageBox.Show(this, "Unable to read data from USB device.", LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (instrumentInfo != null)
                {
                    // The same InstrumentInfo object is stored as the data of both the
                    // serial-number item and the software-version item.
                    DataItem diSN = new DataItem(DataID.CASSETTE_SERIALNO, instrumentInfo, DataItemState.Received);
                    ServiceReport.Instance.Update(diSN);

                    DataItem diSw = new DataItem(DataID.CASSETTE_SWVERSION, instrumentInfo, DataItemState.Received);
                    ServiceReport.Instance.Update(diSw);
                }
            }
            else
            {
                // Only the serial path needs the current-device and open-module checks; the two
                // USB paths rely on their own connection flags.
                if (!CheckCurrentDevice() || !CheckOpenModule())
                    return;

                IdentifyDeviceAndGetData get_data_wizard_panel = new IdentifyDeviceAndGetData();

                WizardController wizard = new WizardController();
                wizard = new WizardController();
                wizard.SetForm(get_data_wizard_panel);
                wizard.AddPanel(new LARSII.Modules.GetDataModule(wizard));

                wizard.StartWizard();

                get_data_wizard_panel.Text = "Read Data";

                // ShowDialog is modal, so the status bar updates below run only after the wizard
                // is closed.
                get_data_wizard_panel.ShowDialog(this);

                // A null CurrentDevice here means the wizard did not identify a device, and the
                // status bar is left as it was.
                if (DeviceManager.Instance.CurrentDevice != null)
                {
                    string deviceTypeName = DeviceManager.Instance.GetDeviceTypeName();
                    ShowItemsOnLevel();

                    this.statusBalanceType.Caption = LanguageHelper.GetCaption(this.statusBalanceType.Name) + deviceTypeName;

                    if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Titan)
                    {
                        this.statusMode.Caption = LanguageHelper.UseItemInCaption(this.statusMode.Name, 2);
                    }
                    else if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Taurus)
                    {
                        // Taurus devices report their mode through the active cassette of their
                        // data block; a cassette type not listed in the switch leaves the caption
                        // unchanged.
                        CassetteType mode = ((TaurusData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).ActiveCassette;

                        switch (mode)
                        {
                            case CassetteType.TypeDef:
                                this.statusMode.Caption = "Mode:TypeDef";
                                break;
                            case CassetteType.Precision:
                                this.statusMode.Caption = LanguageHelper.UseItemInCaption(this.statusMode.Name, 1);
                                break;
                            case CassetteType.Service:
                                this.statusMode.Caption = LanguageHelper.UseItemInCaption(this.statusMode.Name, 2);
                                break;
                        }
                    }
                    else if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Centaur &&
                        DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.GalileoBasic &&
                        DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.ModernTimes)
                    {
                        this.statusMode.Caption = LanguageHelper.UseItemInCaption(this.statusMode.Name, 1);
                    }
                }
            }
        }

        #region ReadData For ModernTimes

        /// <summary>
        /// Each step runs only while success is still true, and msg holds the text for the latest
        /// step tried, so the error box names the failing step. For example, if GetInstrumentInfo
        /// returns false, diagnostics are skipped and the message is the USB read error. If
        /// RunDiagnostics returns false, the diagnostics message is shown.
        /// </summary>
        private bool HomeReadDataForModernTimes()
        {
            string msg = string.Empty;
            bool success = true;

            success &= (PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected);
            msg = "Device is not connected.";

            if (success)
            {
                success &= PRIRONOR.ModernTimes.ModernTimesTest.Instance.GetInstrumentInfo();
                msg = "Unable to read data from USB device.";
            }

            // A step can return true while its result object reports success as false; the data is
            // then left out of the report, but the method does not count this as a failure.
            if (success && PRIRONOR.ModernTimes.ModernTimesTest.Instance.InstrumentInfo.success)
            {
                Modules.ModernTimesFunction.AddInstrumentInfoToServiceReport();
                msg = string.Empty;
            }

            if (success)
            {
                success &= PRIRONOR.ModernTimes.ModernTimesTest.Instance.RunDiagnostics();
                msg = "Error encountered while running diagnostics.";
            }

            if (success && PRIRONOR.ModernTimes.ModernTimesTest.Instance.DiagnosticsResult.success)
            {
                Modules.ModernTimesFunction.AddDiagnosticsResultToServiceReport();
                msg = string.Empty;
            }

            if (!success)
            {
                XtraMessageBox.Show(this.ParentForm, msg, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return success;
        }

        #endregion

        #region Home DataSelectableCalibration_ItemClick
        private void DataSelectableCalibration_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (CheckCurrentDevice() && CheckOpenModule())
            {
                ShowModule(new LARSII.Modules.SelectableCalibrationModule(), "{0}: {1};dataPage;dataSelectableCalibration");
            }
        }
        #endregion

        #endregion Home

        #region Save Report Methods

        /// <summary>
        /// With no file name set, the user picks one and cancelling saves nothing; with a name
        /// already set, the report's date and version are renewed and the report is output again
        /// before it is written over the same file.
        /// </summary>
        private void SaveServiceReport()
        {
            if (ServiceReport.Instance.FileName == null || ServiceReport.Instance.FileName == string.Empty)
            {
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.InitialDirectory = System.IO.Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport");
                saveDialog.Filter = "LARS service report (*.xml)|*.xml|All files (*.*)|*.*";
                saveDialog.FilterIndex = 0;
                saveDialog.FileName = ServiceReport.Instance.SuggestedFileName;

                this.Refresh();
                this.Refresh();

                if (saveDialog.ShowDialog(this) == DialogResult.OK)
                {
                    ServiceReport.Instance.FileName = saveDialog.FileName;
                }
                else
                {
                    return;
                }
            }
            else
            {
                ServiceReport.Instance.RenewDateAndVersionOnserviceReport();
                ServiceReport.Instance.OutputToWindow(null);
            }
            ServiceReport.Instance.Save();
        }

        #endregion

        #region FileSave
        private void FileSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A report with no child elements is refused, so an empty report is never written.
            if (ServiceReport.Instance.GetXMLDocumentChildrenCount() < 1)
            {
                MessageBox.Show(LanguageHelper.GetCaption("ID_MSG_REPORTCANNOTBESAVED"));
                return;
            }

            this.SaveServiceReport();
        }
        #endregion

        #region FileSaveAs
        /// <summary>
        /// Unlike FileSave, this handler always asks for a name, and the new name replaces
        /// ServiceReport.FileName, so later plain saves go to the new file.
        /// </summary>
        private void FileSaveAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ServiceReport.Instance.GetXMLDocumentChildrenCount() < 1)
            {
                MessageBox.Show(LanguageHelper.GetCaption("ID_MSG_REPORTCANNOTBESAVED"));
                return;
            }

            SaveFileDialog saveDialog = new SaveFileDialog();

            saveDialog.InitialDirectory = System.IO.Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport");
            saveDialog.Filter = "Lars service report (*.xml)|*.xml|All files (*.*)|*.*";
            saveDialog.FilterIndex = 0;
            saveDialog.FileName = ServiceReport.Instance.SuggestedFileName;

            this.Refresh();
            this.Refresh();

            // Cancelling the dialog keeps the old file name and writes nothing.
            if (saveDialog.ShowDialog(this) == DialogResult.OK)
            {
                ServiceReport.Instance.FileName = saveDialog.FileName;
            }
            else
            {
                return;
            }
            ServiceReport.Instance.Save();
            this.Refresh();

        }

        #endregion

        #region HomeCopy_ItemClick
        /// <summary>
        /// Copy goes to the first target that applies: the shown module when the module page is
        /// selected, then a focused WebBrowser, then the terminal page.
        /// </summary>
        private void HomeCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (pageModule.PageVisible && tabContent.SelectedTabPage == pageModule)
            {
                // lastModuleShown may be a control that is not a LarsModuleBase; in that case the
                // module page is skipped and the later targets are tried.
                LARSII.Modules.LarsModuleBase module = lastModuleShown as LARSII.Modules.LarsModuleBase;

                if (module != null)
                {
                    module.ApplyCopyToActiveControl();
                    return;
                }
            }

            System.Windows.Forms.WebBrowser wb = this.ActiveControl as System.Windows.Forms.WebBrowser;

            if (wb != null)
            {
                // A WebBrowser has no copy method of its own, so the copy command is run on its
                // HTML document.
                wb.Document.ExecCommand("Copy", false, null);
                return;
            }

            if (pageTerminal.PageVisible && tabContent.SelectedTabPage == pageTerminal)
            {
                terminalModule.ApplyCopyToActiveControl();
            }
        }
        #endregion

        #region HomePaste_ItemClick
        /// <summary>
        /// Paste and Cut follow the same order as Copy, but without the WebBrowser step.
        /// </summary>
        private void HomePaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (pageModule.PageVisible && tabContent.SelectedTabPage == pageModule)
            {
                LARSII.Modules.LarsModuleBase module = lastModuleShown as LARSII.Modules.LarsModuleBase;

                if (module != null)
                {
                    module.ApplyPasteToActiveControl();
                    return;
                }
            }
            if (pageTerminal.PageVisible && tabContent.SelectedTabPage == pageTerminal)
            {
                terminalModule.ApplyPasteToActiveControl();
            }
        }
        #endregion

        #region Hom_Cut_ItemClick
        private void HomeCut_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (pageModule.PageVisible && tabContent.SelectedTabPage == pageModule)
            {
                LARSII.Modules.LarsModuleBase module = lastModuleShown as LARSII.Modules.LarsModuleBase;

                if (module != null)
                {
                    module.ApplyCutToActiveControl();
                    return;
                }
            }
            if (pageTerminal.PageVisible && tabContent.SelectedTabPage == pageTerminal)
            {
                terminalModule.ApplyCutToActiveControl();
            }
        }
        #endregion


        private void FilePrintSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The page setup dialog belongs to the report's WebBrowser control.
            ServiceReport.Instance.WebBrowser.ShowPageSetupDialog();
        }

        /// <summary>
        /// Prints the service report shown in the web browser, with margins the printer can
        /// print and the report name and page numbers in header and footer; the user's own header
        /// and footer are written back afterwards.
        /// </summary>
        private void FilePrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The header and footer are replaced before the print dialog opens and restored in the
            // finally block, so a failing print still writes back the user's values.
            AdjustPageMargins();
            MainForm_PrintTemplateInstantiation(sender);
            try
            {
                ServiceReport.Instance.WebBrowser.ShowPrintDialog();
            }
            finally
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\MICROSOFT\Internet Explorer\PageSetup");
                // A header or footer that was missing before printing is written back as an empty
                // string instead of being left absent.
                key.SetValue("header", origHeader ?? string.Empty);
                key.SetValue("footer", origFooter ?? string.Empty);
                key.Close();
            }
        }

        #region HomeProtectMode_ItemClick

        /// <summary>
        /// The protect-mode dialog decides the final button state. If the dialog is cancelled, the
        /// state from before the click is put back, which undoes any toggle the click itself made.
        /// </summary>
        private void HomeProtectMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (CheckCurrentDevice() && CheckOpenModule())
            {
                // Image index 25 is the one DeviceDataChangedEventHandler sets when the device
                // reports the flag as true, so it serves as the current protected state.
                bool inProtectedMode = this.homeProtectMode.ImageIndex == 25;
                LARSII.Modules.ProtectMenuModule module = new LARSII.Modules.ProtectMenuModule();

                if (module.ShowDialog() == DialogResult.OK)
                {
                    homeProtectMode.Down = module.Protected;
                }
                else
                {
                    homeProtectMode.Down = inProtectedMode;
                }
            }
        }
        #endregion

        #region Balance Display
        #region HomeBalanceDisplay_ItemClick

        /// <summary>
        /// Unhooks itself and clears the field, so the next click opens a new balance display
        /// instead of reusing a closed one.
        /// </summary>
        private void OnBalanceDisplayClosed(object sender, System.EventArgs e)
        {
            balanceDisplayModule.Closed -= OnBalanceDisplayClosed;
            balanceDisplayModule = null;
        }

        /// <summary>
        /// May be called from another thread, in which case the call is marshalled to the UI thread
        /// first.
        /// </summary>
        private void HomeBalanceDisplay_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.InvokeRequired == true)
            {
                Invoke(new DelHomeBalanceDisplay_ItemClick(HomeBalanceDisplay_ItemClick), new object[] { sender, e });
            }
            else
            {
                // Only one balance display exists at a time; clicking while one is open does
                // nothing.
                if (balanceDisplayModule == null)
                {
                    // A null event argument means the call came from code rather than the ribbon,
                    // and the help reference is then left unchanged.
                    if (e != null)
                    {
                        LanguageHelper.HelpReference = "lars1kl2.htm";
                    }

                    balanceDisplayModule = new LARSII.Modules.BalanceDisplay();
                    balanceDisplayModule.Closed += OnBalanceDisplayClosed;

                    bool modal = balanceDisplayModule.Modal;

                    // The display is shown modeless and owned by this form, so the main window
                    // stays usable.
                    balanceDisplayModule.Show(this);
                }
            }
        }
        #endregion
        #endregion

        #region "Maintain User Config"

        #region CheckIfELoaderIsRunning
        /// <summary>
        /// Compares every running process name with "ELO2" exactly; ProcessName has no file
        /// extension, and the comparison is case-sensitive.
        /// </summary>
        private bool CheckEloaderIsRunning()
        {
            Process[] processCollection = Process.GetProcesses();

            foreach (Process p in processCollection)
            {
                if (p.ProcessName == "ELO2")
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Call E-Loader

        /// <summary>
        /// The loader path is looked up on each call in this order: the App Paths registry entry,
        /// then the saved setting, then a file dialog. A path found through the registry is saved
        /// as the new setting, and a stale saved path is cleared before the user is asked.
        /// </summary>
        private void CallELoader()
        {
            string pathToELoader = string.Empty;

            if (pathToELoader == null || pathToELoader == string.Empty)
            {
                Microsoft.Win32.RegistryKey curKey = Microsoft.Win32.Registry.LocalMachine;

                curKey = curKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\elo2.exe");

                if (curKey != null)
                {
                    object defValue = curKey.GetValue(string.Empty);
                    curKey.Close();

                    // The App Paths key's unnamed default value holds the executable path.
                    pathToELoader = defValue.ToString();
                }

                if (File.Exists(pathToELoader))
                {
                    Properties.Settings.Default.Path_To_eLoader = pathToELoader;
                    Properties.Settings.Default.Save();
                }
                else if (!File.Exists(Properties.Settings.Default.Path_To_eLoader))
                {
                    Properties.Settings.Default.Path_To_eLoader = string.Empty;
                    Properties.Settings.Default.Save();

                    OpenFileDialog openDialog = new OpenFileDialog();
                    openDialog.Title = "Locate e-Loader (ELO2.exe)";
                    openDialog.Filter = "Exe files (*.exe)|*.exe";
                    openDialog.FilterIndex = 0;
                    openDialog.FileName = "ELO2.EXE";

                    if (openDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        pathToELoader = Properties.Settings.Default.Path_To_eLoader = openDialog.FileName;
                        Properties.Settings.Default.Save();
                    }
                    else
                        pathToELoader = string.Empty;
                }
                else
                    pathToELoader = Properties.Settings.Default.Path_To_eLoader;
            }

            if (pathToELoader != string.Empty)
            {
                try
                {
                    // The device connection is dropped before the loader runs; the null event
                    // argument marks the call as coming from code.
                    QuickConnectDisconnect_ItemClick(this, null);

                    Process[] myEloaders = Process.GetProcessesByName("ELO2");

                    // If a loader is already running, this attaches to its first instance and
                    // brings its window forward instead of starting a second one.
                    if (myEloaders.Length > 0)
                    {
                        myEloaders[0].EnableRaisingEvents = true;
                        myEloaders[0].Exited += EloaderFinished;
                        // The form stays disabled until EloaderFinished runs on loader exit, so
                        // the user cannot send commands to the device in the meantime.
                        EnableGUI(false);

                        SwitchToThisWindow(myEloaders[0].MainWindowHandle, true);
                    }
                    else
                    {
                        Process proc = new Process();
                        proc.StartInfo.FileName = pathToELoader;
                        proc.EnableRaisingEvents = true;
                        proc.Exited += EloaderFinished;
                        EnableGUI(false);

                        proc.Start();
                    }
                }
                catch (Exception exec)
                {
                    PRIRONOR.DevicePackage.Kernel.ErrorLogger.Instance.LogError("Unable to execute e-Loader II: " + exec.Message);
                    EnableGUI(true);
                    ReconnectToDevice();
                }
            }
        }

        /// <summary>
        /// Runs when the loader process exits, which Process raises on a thread-pool thread. That
        /// is why the form calls below go through Invoke.
        /// </summary>
        private void EloaderFinished(object sender, EventArgs e)
        {
            try
            {
                System.Threading.Thread.Sleep(750); //Wait a little, to combat USB disconnect shenanigans

                // Reports the loader run to the workflow as a module closed with Ok.
                WorkflowTask_ModuleCompleted(sender, new ModuleClosedEventArgs(ModuleCloseMethod.Ok));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Placed in finally, so the form is enabled again, brought forward and offered a
                // reconnect even if the workflow step throws.
                EnableGUI(true);

                if (this.InvokeRequired)
                {
                    DelegateCallback cb = new DelegateCallback(this.Activate);
                    this.Invoke(cb);

                    cb = new DelegateCallback(ReconnectToDevice);
                    this.Invoke(cb);
                }
                else
                {
                    this.Activate();

                    ReconnectToDevice();
                }

            }
        }

        /// <summary>
        /// The device state is reset before asking. Yes schedules a reconnect; No clears the device
        /// captions and goes back to the Home page.
        /// </summary>
        private void ReconnectToDevice()
        {
            DeviceManager.Instance.Reset();

            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Device is not connected. Do you want to reconnect the device?", LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The append question is asked only when the report already has content. Answering
                // No sets resetServiceReport, and an empty report leaves the flag as it was.
                if (ServiceReport.Instance.GetXMLDocumentChildrenCount() > 0)
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Do you want to append the Service Report?", LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        resetServiceReport = true;
                    }
                    else
                    {
                        resetServiceReport = false;
                    }
                }

                this.reconnectTimer = new System.Timers.Timer();
                // A one-shot timer: WaitTimer_Elapsed runs once, about 500 ms later, on a
                // thread-pool thread.
                this.reconnectTimer.AutoReset = false;
                this.reconnectTimer.Interval = 500;
                this.reconnectTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.WaitTimer_Elapsed);
                this.reconnectTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.WaitTimer_Elapsed);
                this.reconnectTimer.Start();
            }
            else
            {
                // With no reconnect, the user may clear a report that has content; an empty report
                // is left alone without asking.
                if (ServiceReport.Instance.GetXMLDocumentChildrenCount() > 0)
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Do you want to reset the Service Report?", LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ServiceReport.Reset();
                    }
                }

                ShowItemsOnLevel();
                this.ribbonMain.SelectedPage = this.homePage;

                this.statusBalanceType.Caption = LanguageHelper.GetCaption(this.statusBalanceType.Name);
                this.statusMode.Caption = "Mode:";
            }
        }

        /// <summary>
        /// Enables or disables the whole form, and can be called from the loader's exit thread as
        /// well as the UI thread.
        /// </summary>
        private void EnableGUI(bool enable)
        {
            if (this.InvokeRequired == true)
                Invoke(new DelEnableGUI(EnableGUI), enable);
            else
                this.Enabled = enable;
        }
        #endregion

        #region MaintainUserDataRestore_ItemClick
        /// <summary>
        /// Loader-based platforms restore through the external loader after a confirmation; Taurus,
        /// Titan, Centaur and Platinum use the UserConfiguration module; any other platform gets a
        /// not-executable message.
        /// </summary>
        private void MaintainUserDataRestore_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (CheckCurrentDevice() && CheckOpenModule())
            {
                switch (DeviceManager.Instance.GetDevicePlatform())
                {
                    case Platforms.Galileo:
                    case Platforms.ModernTimes:
                    case Platforms.Rainier:
                    case Platforms.SmartOne:
                    case Platforms.Sartorius:
                    case Platforms.IdealR:
                        {
                            if (XtraMessageBox.Show(this, "Start e-Loader?", LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                            {
                                CallELoader();
                            }
                            break;
                        }
                    case Platforms.Taurus:
                    case Platforms.Titan:
                    case Platforms.Centaur:
                    case Platforms.Platinum:
                        {
                            // False selects restore here; the backup handler passes true.
                            ShowModule(new LARSII.Modules.UserConfiguration(false), "{0}: {1};maintainPage;maintainUserDataRestore");
                            break;
                        }
                    default:
                        {
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgErrorNotExecute"), LanguageHelper.LarsII);
                            break;
                        }
                }
            }

        }
        #endregion

        #region MaintainUserDataBackup_ItemClick
        /// <summary>
        /// Same platform split as the restore handler, with UserConfiguration built for backup.
        /// </summary>
        private void MaintainUserDataBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (CheckCurrentDevice() && CheckOpenModule())
            {
                switch (DeviceManager.Instance.GetDevicePlatform())
                {
                    case Platforms.Galileo:
                    case Platforms.ModernTimes:
                    case Platforms.Rainier:
                    case Platforms.SmartOne:
                    case Platforms.Sartorius:
                    case Platforms.IdealR:
                        {
                            if (XtraMessageBox.Show(this, "Start e-Loader?", LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                            {
                                CallELoader();
                            }
                            break;
                        }
                    case Platforms.Taurus:
                    case Platforms.Titan:
                    case Platforms.Centaur:
                    case Platforms.Platinum:
                        {
                            ShowModule(new LARSII.Modules.UserConfiguration(true), "{0}: {1};maintainPage;maintainUserDataBackup");
                            break;
                        }
                    default:
                        {
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgErrorNotExecute"), LanguageHelper.LarsII);
                            break;
                        }
                }
            }
        }
        #endregion
        #endregion

        #region Tools Show History - Admin Changes

        /// <summary>
        /// Uses a fixed caption in its format string, as the user history handler does, instead of
        /// a caption looked up by item name.
        /// </summary>
        private void HomeShowHistAdmin_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (CheckCurrentDevice() && CheckOpenModule())
                ShowModule(new LARSII.Modules.DeviceHistory(DeviceHistoryMode.AdminChanges), "{0}: Admin Changes;toolsHistory");
        }
        #endregion

        /// <summary>
        /// Saves the current header and footer into origHeader and origFooter, then writes the
        /// report's values. It must be called before the print dialog, and FilePrint_ItemClick
        /// restores the saved values afterwards.
        /// </summary>
        private void MainForm_PrintTemplateInstantiation(object sender)
        {
            Microsoft.Win32.RegistryKey key = null;

            // CreateSubKey opens the key, or creates it if it does not exist yet, so the writes
            // below always have a key.
            key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\MICROSOFT\Internet Explorer\PageSetup");
            origHeader = (string)key.GetValue("header");
            origFooter = (string)key.GetValue("footer");
            key.SetValue("footer", "&d&bPage&p of &P");
            // The header carries the report's suggested file name, so each printed page names the
            // report.
            key.SetValue("header", "Service Report &b" + ServiceReport.Instance.SuggestedFileName);
            key.Close();

        }
    }
}
