/*
 * Loads a firmware file onto a balance, a terminal or an LV12 device through the FlashLoader
 * service activity, with a screen whose controls depend on the mode given to the constructor. The
 * Load handler lays out the controls for that mode, starts the service into Activity and runs it
 * once. The Load, Flash?, Clear RAM and Check Connection buttons each hand one function to
 * Activity.Execute, and the Load, Flash? and Clear RAM handlers lock the controls through
 * SetWaitState when the request is accepted. Progress and outcomes come back through
 * OnServiceNotification, which updates the status label and progress bar, shows captioned
 * messages, unlocks the controls and may close the module. The eventStart flag, set and cleared
 * only by SetWaitState, tells QueryCanClose whether a closing Cancel must first be confirmed.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Maintenance;
using LARSII.Language;

namespace LARSII.Modules
{
    /// <summary>
    ///     This module is used to load applications on balances or terminals.
    /// </summary>
    public partial class FlashLoaderModule : LarsModuleBase, ISupportQueryCanCloseModule
    {
        /// <summary>
        /// Chooses the flash function in ButtonLoad_Click, the control layout in the Load handler,
        /// the file filter in BrowseForMotFile and which extra button SetWaitState toggles; the
        /// constructor always overwrites the Terminal default.
        /// </summary>
        private enumFlashLoadMode terminalMode = enumFlashLoadMode.Terminal;

        /// <summary>
        /// The mode is stored before InitializeComponent, and the Load handler that reads it runs
        /// only after construction.
        /// </summary>
        public FlashLoaderModule(enumFlashLoadMode mode)
        {
            terminalMode = mode;
            InitializeComponent ();
        }

        /// <summary>
        /// Maps the mode to a flash function and a starting status kind and asks the running
        /// activity to load the file named in motFileName, with timer1 passed along.
        /// </summary>
        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            // These defaults match the Terminal case, so a mode value outside the three named ones
            // loads like Terminal: LoadTerminalFlash with CatchBalanceBootMonitor.
            FlashLoader.FlashFunction fn = FlashLoader.FlashFunction.LoadTerminalFlash;
            FlashLoader.FlashStatus kind = FlashLoader.FlashStatus.CatchBalanceBootMonitor;
            switch (terminalMode)
            {
                case enumFlashLoadMode.Terminal:
                    fn = FlashLoader.FlashFunction.LoadTerminalFlash;
                    break;
                case enumFlashLoadMode.Balance:
                    fn = FlashLoader.FlashFunction.LoadBalanceFlash;
                    break;
                case enumFlashLoadMode.LV12:
                    fn = FlashLoader.FlashFunction.LoadLV12Flash;
                    // Only LV12 changes the status kind; Terminal and Balance keep CatchBalanceBootMonitor.
                    kind = FlashLoader.FlashStatus.LV12UnlockXP;
                    break;
                default:
                    break;
            }

            // Controls are locked only when Activity.Execute accepts the request, so a rejected
            // start leaves the screen usable. The path is taken from motFileName as typed or
            // browsed, and it is not checked here; a missing file comes back as MotFileDoesNotExist.
            if (Activity.Execute(fn, kind, motFileName.Text, timer1))
            {
                SetWaitState(true);
            }
        }

        /// <summary>
        /// timer1 is disposed before the base close, which stops it from firing after the module
        /// closes; status connect on the parent MainForm is turned back on last.
        /// </summary>
        public override void Close(ModuleCloseMethod method)
        {
            timer1.Dispose();
            base.Close(method);
            ((MainForm)ParentForm).EnableStatusConnect(true);
        }

        /// <summary>
        /// Sets up the progress bar and instruction text only when the base initialization
        /// succeeds. The 0 to 100 range is provisional, since a Start notification for a load
        /// replaces Maximum with the activity's ProgressMax.
        /// </summary>
        public override bool Initialize()
        {
            if (base.Initialize())
            {
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 100;

                // The instruction caption is set here, but the LV12 layout hides the label later
                // in the Load handler.
                labelInstruction.Text = LanguageHelper.GetCaption ("IDS_FLASHINSTR");

                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Runs in order: Initialize, the mode-specific layout, and then starting the FlashLoader
        /// service. Every button handler uses Activity, so they depend on this handler having run
        /// first.
        /// </summary>
        private void FlashLoaderModule_Load(object sender, EventArgs e)
        {
            Initialize();

            switch (terminalMode)
            {
                case enumFlashLoadMode.Terminal:
                    SerialInterface serialIntf = (SerialInterface)DeviceManager.Instance.Interface;
                    labelSettings.Visible = true;
                    // Shows three fixed lines, "Baudrate: 9600", "Parity: 8bit/none" and
                    // "Handshake: none", built from constants in the format call.
                    labelSettings.Text = string.Format(
                        "Baudrate: {0}" + "\r\n" +
                        "Parity: {1}/{2}" + "\r\n" +
                        "Handshake: {3}"
                        , 9600
                        , "8bit"
                        , "none"
                        , "none");
                    // Terminal mode starts with only Load enabled among the step buttons, and the
                    // LV12 connection check is hidden.
                    buttonClearRam.Enabled = false;
                    buttonFlash.Enabled = false;
                    buttonCheckLV12Connect.Visible = false;
                    buttonCheckLV12Connect.Enabled = false;
                    break;

                // Balance mode keeps the designer layout for Flash?, Clear RAM and Load, and hides
                // only the settings text and the LV12 check.
                case enumFlashLoadMode.Balance:
                    labelSettings.Visible = false;
                    buttonCheckLV12Connect.Visible = false;
                    buttonCheckLV12Connect.Enabled = false;
                    break;

                case enumFlashLoadMode.LV12:
                    labelSettings.Visible = false;
                    labelNumber.Visible = false;
                    labelInstruction.Visible = false;
                    buttonClearRam.Visible = false;
                    buttonClearRam.Enabled = false;
                    buttonFlash.Visible = false;
                    buttonFlash.Enabled = false;
                    // The check button takes the hidden Clear RAM button's place; with the
                    // designer values it moves from (23, 199) to (23, 228), beside Load.
                    buttonCheckLV12Connect.Left = buttonClearRam.Left;
                    buttonCheckLV12Connect.Top = buttonClearRam.Top;
                    buttonCheckLV12Connect.Enabled = true;
                    break;
            }

            // The service is started only after the layout is final, and the handle it returns is
            // the Activity that every later Execute call and notification refers to.
            Activity = LarsApplication.Instance.StartService (this, LarsServiceId.FlashLoader);
            Activity.Execute ();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            Close(ModuleCloseMethod.Ok);
        }

        /// <summary>
        /// Closes with Cancel only when QueryCanClose allows it, so an idle module closes at once
        /// and a busy one asks first.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            if (QueryCanClose())
            {
                Close(ModuleCloseMethod.Cancel);
            }
        }


        /// <summary>
        /// Dispatches each service notification by its state, using the FlashLoader object carried
        /// in e.Result.Data to tell which function and status it concerns. Every path returns true.
        /// </summary>
        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            FlashLoader result = e.Result.Data as FlashLoader;

            switch (e.Result.State)
            {
                // Start resets the progress range for the three load functions; NONE only shows
                // the idle caption.
                case ActivityEventState.Start:
                    switch (result.Function)
                    {
                        case FlashLoader.FlashFunction.NONE:
                            labelCurrentStatus.Text = LanguageHelper.GetCaption("IDS_FLASHST_NIL");
                            break;
                        case FlashLoader.FlashFunction.LoadTerminalFlash:
                        case FlashLoader.FlashFunction.LoadBalanceFlash:
                        case FlashLoader.FlashFunction.LoadLV12Flash:
                            // Progress values in later Active notifications are measured against
                            // this maximum, for example 37 of a ProgressMax of 250.
                            progressBar1.Maximum = result.ActivityResult.ProgressMax;
                            break;
                        default:
                            break;
                    }
                    break;

                // Each Active notification switches status connect off on MainForm; the Aborted
                // and Finished branches switch it back on.
                case ActivityEventState.Active:
                    if (result != null)
                    {
                        ((MainForm)ParentForm).EnableStatusConnect(false);

                        switch (result.Function)
                        {
                            case FlashLoader.FlashFunction.LoadTerminalFlash:
                            case FlashLoader.FlashFunction.LoadBalanceFlash:
                            case FlashLoader.FlashFunction.LoadLV12Flash:

                                switch (result.Status)
                                {
                                    case FlashLoader.FlashStatus.CatchBalanceBootMonitor:
                                    case FlashLoader.FlashStatus.CatchTerminalBootMonitor:
                                        labelCurrentStatus.Text = LanguageHelper.GetCaption("IDS_CATCHBOOTMONITOR");
                                        break;

                                    case FlashLoader.FlashStatus.LoadingBalance:
                                        // A progress value below 1 shows the loading caption and
                                        // leaves the bar alone; from 1 up only the bar moves.
                                        // ProgressBar throws ArgumentOutOfRangeException for a
                                        // Value outside Minimum and Maximum, so Progress must stay
                                        // within the range set at Start.
                                        if (result.ActivityResult.Progress < 1)
                                        {
                                            labelCurrentStatus.Text = LanguageHelper.GetCaption ("IDS_LOADAPPDATA");
                                        }
                                        else
                                        {
                                            progressBar1.Value = result.ActivityResult.Progress;
                                        }
                                        break;

                                    case FlashLoader.FlashStatus.CLEAR_FLASH:
                                        labelCurrentStatus.Text = LanguageHelper.GetCaption ("IDS_CLEARFLASH");
                                        break;

                                    case FlashLoader.FlashStatus.WaitForPM2_2000_A:
                                        labelCurrentStatus.Text = LanguageHelper.GetCaption ("IDS_UI_FINISHING");
                                        break;

                                    // Both statuses share the communication-test caption; status
                                    // values not listed leave the label as it was.
                                    case FlashLoader.FlashStatus.WaitForXP3103_A_Safety:
                                    case FlashLoader.FlashStatus.LV12StartBootMon:
                                        labelCurrentStatus.Text = LanguageHelper.GetCaption ("IDS_TESTCOMMUNICATION");
                                        break;

                                    default:
                                        break;
                                }
                                break;

                            default:
                                break;
                        }
                    }
                    break;

                // Aborted carries the outcome of a finished function. IsFlash and ClearRam show a
                // message and keep the module open, IDENTIFY_BALANCE is silent, the load functions
                // report success and close with Ok, and the connection check only changes the
                // button text.
                case ActivityEventState.Aborted:
                    switch (result.Function)
                    {
                        case FlashLoader.FlashFunction.IsFlash:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_HASFLASH"), LanguageHelper.LarsII);
                            break;

                        case FlashLoader.FlashFunction.IDENTIFY_BALANCE:
                            break;

                        case FlashLoader.FlashFunction.ClearRam:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDS_MSG_RAMCLEARED"), LanguageHelper.LarsII);
                            break;

                        case FlashLoader.FlashFunction.LoadBalanceFlash:
                        case FlashLoader.FlashFunction.LoadTerminalFlash:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_LOADAPPOK"), LanguageHelper.LarsII);
                            this.Close(ModuleCloseMethod.Ok);
                            break;

                        case FlashLoader.FlashFunction.LoadLV12Flash:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_LOADLV12OK"), LanguageHelper.LarsII);
                            this.Close(ModuleCloseMethod.Ok);
                            break;

                        case FlashLoader.FlashFunction.CHECK_LV12_CONNECT:
                            // This text stays until the next click on the button, which resets it
                            // before starting a new check.
                            buttonCheckLV12Connect.Text = "Check Connection -> OK";
                            break;

                        default:
                            break;
                    }
                    // Runs for every finished function, including loads that have just closed the
                    // module. Status connect was disabled by Active notifications.
                    SetWaitState(false);
                    ((MainForm)ParentForm).EnableStatusConnect(true);
                    break;

                case ActivityEventState.Cancel:
                    break;

                // Finished carries an error code. Most codes show a captioned message and unlock
                // the controls; codes not listed show nothing and leave the controls as they are,
                // but status connect is switched on in every case.
                case ActivityEventState.Finished:
                    switch (e.Result.Error)
                    {
                        case DevicePackageError.CHECSUM_ERROR:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_ERRORIDENT"), LanguageHelper.LarsII);
                            SetWaitState(false);
                            break;

                        case DevicePackageError.TIMEOUT_ERROR:
                            // A timeout of the LV12 connection check is shown on the button
                            // itself; a timeout of any other function gets a message box.
                            if (result.Function == FlashLoader.FlashFunction.CHECK_LV12_CONNECT)
                            {
                                buttonCheckLV12Connect.Text = "Check Connection -> Not OK";
                            }
                            else
                            {
                                XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_TOVERTIMEOUT"), LanguageHelper.LarsII);
                            }
                            SetWaitState(false);
                            break;

                        case DevicePackageError.INVALID_RESPONSE:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_ERRORNOAPPINBAL"), LanguageHelper.LarsII);
                            SetWaitState(false);
                            break;

                        case DevicePackageError.NoSlaveDetected:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption ("IDP_ERRORNOSLAVECHANNEL"), LanguageHelper.LarsII);
                            SetWaitState(false);
                            break;

                        case DevicePackageError.MotFileDoesNotExist:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_FILECANNOTOPEN"), LanguageHelper.LarsII);
                            SetWaitState(false);
                            break;

                        case DevicePackageError.NOT_CONNECTED:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_ERRORNOBALANCE"), LanguageHelper.LarsII);
                            SetWaitState(false);
                            break;

                        // The custom error decides the reaction. NO_FLASH_IMAGE answers an IsFlash
                        // request that found no image, USER_CANCELLED closes the module with
                        // Cancel, and any other value shows nothing; the controls are unlocked in
                        // all three cases.
                        case DevicePackageError.NO_INFORMATION_AVAILABLE:
                            switch (e.Result.CustomError)
                            {
                                case CustomError.NO_FLASH_IMAGE:
                                    XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_HASNOFLASH"), LanguageHelper.LarsII);
                                    break;
                                case CustomError.USER_CANCELLED:
                                    this.Close(ModuleCloseMethod.Cancel);
                                    break;
                            }
                            SetWaitState(false);
                            break;

                        case DevicePackageError.MotFileCannotBeOpenend:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDS_MSG_MOTFILECANNOTBEREAD"), LanguageHelper.LarsII);
                            SetWaitState(false);
                            break;

                        case DevicePackageError.HardwareIdentifierMismatch:
                        case DevicePackageError.UNKNOWN_ERROR:
                            // These two codes produce a message and unlock the controls only when
                            // the status is WaitForPM2_2000_A. Otherwise only status connect is re-enabled.
                            if (result.Status == FlashLoader.FlashStatus.WaitForPM2_2000_A)
                            {
                                XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDS_MSG_RAMCANNOTBECLEARED"), LanguageHelper.LarsII);
                                SetWaitState(false);
                            }
                            break;

                        case DevicePackageError.ACTIVITY_EXECUTE_FAILED:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("msgErrorNotExecute"), LanguageHelper.LarsII);
                            SetWaitState(false);
                            break;

                        case DevicePackageError.NoResponse:
                            // NoResponse is reported as a load that completed but whose restart
                            // did not. Balance and LV12 get one message. Terminal gets the success
                            // message and then the no-restart message. The module closes in both
                            // cases.
                            if ((result.Function == FlashLoader.FlashFunction.LoadBalanceFlash)  // balance single controlller sw (SENSul)
                                || (result.Function == FlashLoader.FlashFunction.LoadLV12Flash))
                            {
                                XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_LOADAPPOKNORESTART"), LanguageHelper.LarsII);
                            }
                            else
                            {
                                XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_LOADAPPOK"), LanguageHelper.LarsII);
                                XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_ERRORNORESTART"), LanguageHelper.LarsII);
                            }
                            this.Close(ModuleCloseMethod.Ok);
                            break;

                        case DevicePackageError.NO_AUTORUN:
                            XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_ERRORNOTERMINAL"), LanguageHelper.LarsII);
                            SetWaitState(false);
                            break;

                        default:
                            break;
                    }
                    ((MainForm)ParentForm).EnableStatusConnect(true);
                    break;

                // Cancel, Timeout and Dispose notifications are ignored here.
                case ActivityEventState.Timeout:
                    break;

                case ActivityEventState.Dispose:
                    break;

                // Attribute asks the user whether to load anyway and writes the answer back into
                // e.Result.UserData: true for Yes and false for any other result.
                case ActivityEventState.Attribute:
                    DialogResult r = XtraMessageBox.Show(
                        base.ParentForm,
                        LanguageHelper.GetCaption("IDP_APPLOADANYWAY"),
                        LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (r == DialogResult.Yes)
                    {
                        e.Result.UserData = true;
                    }
                    else
                    {
                        e.Result.UserData = false;
                    }
                    break;

                default:
                    break;
            }

            return true;
        }


        /// <summary>
        /// Opens a file dialog for the application file and writes the chosen path into
        /// motFileName; cancelling the dialog leaves the text unchanged. Terminal mode uses the
        /// second filter caption and the other modes use the first.
        /// </summary>
        private void BrowseForMotFile()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            string Filter = string.Empty;
            if (terminalMode == enumFlashLoadMode.Terminal)
            {
                Filter = LanguageHelper.GetCaption("IDS_APPFILEFILTER2");
            }
            else
            {
                Filter = LanguageHelper.GetCaption("IDS_APPFILEFILTER1");
            }
            // Builds a two-entry filter, for example "A (*.mot)|*.mot;|B (*.*)|*.*" when the
            // captions are A and B, so .mot files come first and any file can still be chosen.
            Filter += " (*.mot)|*.mot;|";
            Filter += LanguageHelper.GetCaption("IDS_ALLFILEFILTER");
            Filter += @" (*.*)|*.*";
            openFileDialog1.Filter = Filter;
            openFileDialog1.Title = @"Open";
            // The dialog accepts only existing files, but text typed straight into motFileName is
            // not checked.
            openFileDialog1.CheckFileExists = true;
            try
            {
                // The start folder is the DSM installation path plus Lars II\Data\BalanceSW, with
                // a separator added only when missing: "C:\DSM" and "C:\DSM\" both become
                // "C:\DSM\Lars II\Data\BalanceSW".
                openFileDialog1.InitialDirectory= PRIRONOR.Lars.Core.DSMTools.DSMInfo.GetDSMInstallationPath();
                if (!openFileDialog1.InitialDirectory.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    openFileDialog1.InitialDirectory += System.IO.Path.DirectorySeparatorChar;
                }
                openFileDialog1.InitialDirectory += System.IO.Path.Combine("Lars II", "Data", "BalanceSW");
            }
            catch
            {
                // Any exception while working out the folder falls back to an empty
                // InitialDirectory, and the dialog then picks its own starting folder.
                openFileDialog1.InitialDirectory = string.Empty;
            }
            //Show the dialog.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                motFileName.Text = openFileDialog1.FileName;
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            BrowseForMotFile();
        }

        /// <summary>
        /// The button inside the filename editor opens the same dialog as the Browse... button.
        /// </summary>
        private void MotFileName_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            BrowseForMotFile();
        }

        /// <summary>
        /// Clear RAM takes a DevicePackageFunction rather than a FlashLoader function. Its success
        /// comes back as an Aborted notification for ClearRam, and a failure while the status is
        /// WaitForPM2_2000_A as a Finished error.
        /// </summary>
        private void ButtonClearRam_Click(object sender, EventArgs e)
        {
            if (Activity.Execute(DevicePackageFunction.ClearRam))
            {
                SetWaitState(true);
                labelCurrentStatus.Text = LanguageHelper.GetCaption("ID_MSG_CLEARINGRAM");
                // Clearing reports no progress, so the bar runs as a marquee until
                // SetWaitState(false) restores Blocks.
                progressBar1.Style = ProgressBarStyle.Marquee;
            }
        }

        /// <summary>
        /// True from SetWaitState(true) until SetWaitState(false); QueryCanClose reads it to decide
        /// whether to ask before closing.
        /// </summary>
        private bool eventStart;
        /// <summary>
        /// Locks or unlocks the step buttons and cursors as one unit. The mode-dependent button is
        /// the connection check in LV12 mode and Clear RAM in the others. Unlocking also resets the
        /// status caption and returns the bar to Blocks at 0, and it enables Flash? and Load in
        /// every mode.
        /// </summary>
        private void SetWaitState(bool waiting)
        {
            if (waiting)
            {
                eventStart = true;
                buttonCancel.Cursor = System.Windows.Forms.Cursors.AppStarting;
                buttonFlash.Enabled = false;
                if (terminalMode == enumFlashLoadMode.LV12)
                {
                    buttonCheckLV12Connect.Enabled = false;
                }
                else
                {
                    buttonClearRam.Enabled = false;
                }
                buttonLoad.Enabled = false;
                Cursor = Cursors.WaitCursor;
            }
            else
            {
                eventStart = false;
                labelCurrentStatus.Text = LanguageHelper.GetCaption("IDS_FLASHST_NIL");
                buttonCancel.Cursor = System.Windows.Forms.Cursors.Default;
                buttonFlash.Enabled = true;
                if (terminalMode == enumFlashLoadMode.LV12)
                {
                    buttonCheckLV12Connect.Enabled = true;
                }
                else
                {
                    buttonClearRam.Enabled = true;
                }
                buttonLoad.Enabled = true;
                Cursor = Cursors.Default;
                progressBar1.Style = ProgressBarStyle.Blocks;
                progressBar1.Value = 0;
            }
        }

        /// <summary>
        /// Asks whether the device already holds a flash image. A Yes arrives as an Aborted IsFlash
        /// notification and a No as NO_FLASH_IMAGE under NO_INFORMATION_AVAILABLE.
        /// </summary>
        private void ButtonFlash_Click(object sender, EventArgs e)
        {
            if (Activity.Execute(DevicePackageFunction.IsFlash))
            {
                SetWaitState(true);
            }
        }

        /// <summary>
        /// Allows closing at once when no operation is running. While one runs it shows a
        /// Yes/No/Cancel box with No as the default button, and only Yes allows the close.
        /// </summary>
        public bool QueryCanClose()
        {
            if (eventStart)
            {
                if (XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_LOADINGFIRMNOTCOMPLETE"),
                    LanguageHelper.LarsII,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The text is reset first so that an earlier "-&gt; OK" or "-&gt; Not OK" does not stay on
        /// screen while the new check runs.
        /// </summary>
        private void CheckLV12Connect_Click(object sender, EventArgs e)
        {
            this.buttonCheckLV12Connect.Text = "Check Connection";
            // This does not call SetWaitState, so the other buttons stay enabled during the check.
            // The result arrives as an Aborted or a TIMEOUT_ERROR notification.
            Activity.Execute(FlashLoader.FlashFunction.CHECK_LV12_CONNECT);
        }
    }
}
