/*
 * Runs a three-tab device service wizard, from entering the technician name to saving the device's
 * reports. User clicks in OnNextButtonClick and ticks of a one-second polling timer set
 * result.InternalState and then call Activity.Execute. OnServiceNotification handles each step's
 * outcome: it records items in ServiceReport, moves between tabs, writes fetched report bytes to
 * disk, or shows an error and closes. Both paths share the Galileo singleton, the last received
 * result, and the serviceStartedFlag and executeOnce flags, which together gate the move from the
 * service tab to the report list. Close stops polling, ends the device session and reopens the
 * shared interface connection.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using PRIRONOR.Lance.Platform.Services;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using LARSII.Language;
using DevExpress.XtraEditors;
using System.IO;
using System.Timers;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.IO;
using LARSII.Properties;


namespace LARSII.Modules
{
    /// <summary>
    /// Wizard page with three tabs: technician name, running service, and reports. Each step is
    /// driven by setting result.InternalState and then calling Activity.Execute.
    /// </summary>
    public class GalileoModule : TestModuleBase
    {
        #region Winform Objects
        /// <summary>
        /// Shared singleton that the UI thread and the timer thread both read, for state, flags,
        /// device info and fetched report data.
        /// </summary>
        private PRIRONOR.Lars.Core.Tests.Galileo GalileoInstance;
        /// <summary>
        /// Set only by OnServiceNotification. Its InternalState tells the activity which step the
        /// next Execute call runs.
        /// </summary>
        private PRIRONOR.Lars.Core.Tests.GalileoTestResult result;
        /// <summary>
        /// Null means polling is stopped. The Elapsed handler checks this field in its finally
        /// block to decide whether to re-arm.
        /// </summary>
        private System.Timers.Timer timerServiceState = null;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        #endregion
        /// <summary>
        /// Delegates that Invoke uses to re-enter the matching method on the UI thread when it is
        /// called from the timer thread.
        /// </summary>
        private delegate void delDisplayErrorMessage(string msg);
        private delegate void delDisplayStatus();
        private delegate void delEnableTabPage(int index);

        /// <summary>
        /// Cleared on the first Active tick after the service starts, so the report list is
        /// requested only once.
        /// </summary>
        private bool executeOnce = true;
        /// <summary>
        /// Set by the StartService notification and cleared when the session is seen as lost.
        /// Polling moves to the report list only while it is true.
        /// </summary>
        private bool serviceStartedFlag;

        #region Public methods




        /// <summary>
        /// The button fields must exist before their locations are saved, so InitializeComponent
        /// runs before nextLoc and CancelLoc are read.
        /// </summary>
        public GalileoModule()
        {
            GalileoInstance = Galileo.Instance;
            InitializeComponent();
            NextButton = buttonNext;
            CancelButton = buttonCancel;

            // Save the buttons starting positions
            nextLoc = this.buttonNext.Location;
            // Reads (11, 70) from InitializeComponent. EnableTabPage moves Cancel up to nextLoc
            // (11, 11) on tab 1 and puts it back here on tab 2.
            CancelLoc = this.buttonCancel.Location;

            serviceStartedFlag = false;

        }

        public override void Close(ModuleCloseMethod method)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The short timeout keeps the teardown calls below from blocking long on a device that
            // no longer answers.
            GalileoInstance.SetTimeout(1);
            // Stopping first sets the timer field to null, so a tick that is already running does
            // not re-arm while the session is being torn down.
            StopPollingServiceStatus();
            // Leaving the service and closing the session are skipped when the device reported an
            // error. Each call has its own try, so one failure does not skip the next.
            if (GalileoInstance.ErrorSet == false)
            {
                try
                {
                    GalileoInstance.LeaveService();
                }
                catch { }

                try
                {
                    GalileoInstance.CloseSession();
                }
                catch { }
            }
            try
            {
                // After the device connection is dropped, the shared interface is reopened for
                // other modules.
                GalileoInstance.Disconnect();
            }
            catch (Exception ex)
            {
                // Failures here are only logged, and the method goes on to reopen the interface
                // anyway.
                Console.WriteLine("  *** GalileoModule.Close(): Disconnect failed: {0}", ex.Message);
            }
            try
            {
                // Runs whether or not Disconnect succeeded.
                PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.OpenConnection();
            }
            catch (Exception ex)
            {
                Console.WriteLine("  *** GalileoModule.Close(): OpenConnection failed: {0}", ex.Message);
            }
            Cursor.Current = Cursors.Default;
            // The base always receives Cancel, whatever method was passed in.
            base.Close(ModuleCloseMethod.Cancel);
        }

        /// <summary>
        /// Returns false without starting the service when the base initialization fails. Otherwise
        /// it starts the activity and returns true.
        /// </summary>
        public override bool Initialize()
        {
            // Must be set before base.Initialize, which runs with it.
            ComInterfaceRequiredNotRequired = true;
            if (!base.Initialize())
                return false;

            // Execute read module info activity
            Activity = LarsApplication.Instance.StartService(this, LarsServiceId.GalileoService);
            // The first Execute starts the activity. Its Queued notification begins the state
            // polling.
            Activity.Execute();

            // The Execute call's outcome arrives later through OnServiceNotification and is not
            // reflected in this return value.
            return true;
        }


        #endregion

        /// <summary>
        /// Initialization runs on the Load event rather than in the constructor. Tab 0 is enabled
        /// whatever Initialize returns.
        /// </summary>
        private void GalileoModule_Load(object sender, EventArgs e)
        {
            Initialize();
            EnableTabPage(0);

        }

        #region Private methods
        private void DisplayStatus()
        {
            if (InvokeRequired)
            {
                // Invoke waits until the UI thread has run the call, so the timer tick does not
                // continue until the text is set.
                Invoke(new delDisplayStatus(DisplayStatus));
                return;
            }
            // teServiceState is hidden in the designer, so this text is only seen if the control
            // is made visible.
            this.teServiceState.Text = GalileoInstance.State.ToString();
        }

        /// <summary>
        /// Only the chosen tab is enabled, so the user cannot jump between steps.
        /// </summary>
        private void EnableTabPage(int index)
        {
            if (InvokeRequired)
            {
                // Called both from notifications and from the timer thread through the polling
                // handler.
                Invoke(new delEnableTabPage(EnableTabPage), new object[] { index });
                return;
            }
            for (int x = 0; x < xtraTabControl1.TabPages.Count; x++)
            {
                if (x == index)
                {
                    xtraTabControl1.TabPages[x].PageEnabled = true;
                }
                else
                {
                    xtraTabControl1.TabPages[x].PageEnabled = false;
                }
            }
            // Selected once enabled: the tab control refuses a disabled page.
            this.xtraTabControl1.SelectedTabPage = xtraTabControl1.TabPages[index];

            // During service the Next button is hidden, and Cancel moves into its saved slot.
            if (index == 1)
            {
                this.buttonNext.Visible = false;
                this.buttonCancel.Location = nextLoc;
            }

            // Next becomes "Save Reports" only when the list already holds entries. Otherwise it
            // stays as set for tab 1.
            if (index == 2)
            {
                if (this.listBoxReports.Items.Count > 0)
                {
                    this.buttonNext.Visible = true;

                    this.buttonNext.Location = nextLoc;
                    this.buttonNext.Text = "Save Reports";
                    this.buttonNext.Image = LARSII.Properties.Resources.Save_16x16;

                    this.buttonCancel.Location = CancelLoc;
                    this.buttonCancel.Image = LARSII.Properties.Resources.Passed_16x16;
                    // CancelButton was set to buttonCancel in the constructor, so this relabels
                    // the same button that was just moved.
                    this.CancelButton.Text = LanguageHelper.GetCaption("buttonDone");
                }

            }
        }

        #endregion
        #region Protected methods

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // The base handler runs first, before result is replaced.
            base.OnServiceNotification(sender, e);

            // Each notification replaces result. OnNextButtonClick and the polling handler set
            // InternalState on whichever result arrived last.
            result = e.Result.Data as GalileoTestResult;
            string errorText = string.Empty;
            switch (e.Result.State)
            {
                case ActivityEventState.Queued:
                case ActivityEventState.Accepted:
                    // Polling starts as soon as the activity is queued or accepted, before any
                    // step has run, so the state display begins early.
                    StartPollingServiceStatus();
                    break;

                case ActivityEventState.Executing:
                case ActivityEventState.Success:
                    // The inner switch acts on the step that just reported progress or success.
                    switch (result.InternalState)
                    {
                        // A successful connection needs no UI change. The wizard stays on tab 0.
                        case GalileoTestState.ConnectDevice:
                            break;

                        case GalileoTestState.ReadDeviceInfo:
                            // The device info is stored as a verified item. SaveTestReports later
                            // reads the same InstrumentInfo to build its folder name.
                            DataItem devInfo = new DataItem(DataID.Socket_DevInfo);
                            devInfo.Status = DataItemState.Verified;
                            devInfo.Data = GalileoInstance.InstrumentInfo;
                            ServiceReport.Instance.Update(devInfo);
                            break;

                        case GalileoTestState.StartService:
                            DataItem tech = new DataItem(DataID.Socket_Techname);
                            tech.Status = DataItemState.Verified;
                            tech.Data = GalileoInstance.TechnicianName;
                            ServiceReport.Instance.Update(tech);
                            // Tab 1 is enabled from here, and Next is hidden while the service
                            // runs.
                            EnableTabPage(1);
                            // Polling only moves on to the report list once this flag is set.
                            serviceStartedFlag = true;
                            break;

                        case GalileoTestState.GetListOfAvailReports:
                            DisplayListOfReports(GalileoInstance.ListOfReports);
                            break;

                        case GalileoTestState.GectReport:
                            // Called once for each report the activity fetches. UserData holds the
                            // report's file name.
                            SaveTestReports((string)e.Result.UserData, GalileoInstance.Report);
                            // textBoxPath and textEdit1 are hidden in the designer, so these
                            // values are kept but not normally shown.
                            this.textBoxPath.Text = GalileoInstance.ReportPath;
                            this.textEdit1.Text = GalileoInstance.ReportDump;
                            break;
                    }
                    break;

                // The step that failed picks the caption. Steps not listed leave errorText empty,
                // so only the exception message appears.
                case ActivityEventState.Error:
                    switch (result.InternalState)
                    {
                        case GalileoTestState.ConnectDevice:
                            // Only this caption takes an argument: the shared interface's name.
                            errorText = string.Format(LanguageHelper.GetCaption("ID_MSG_CANNOTCONNECTDEV"),
                                PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.Name);
                            break;

                        case GalileoTestState.ReadDeviceInfo:
                            errorText = string.Format(LanguageHelper.GetCaption("ID_MSG_CANNOTREADDEVINFO"));
                            break;

                        case GalileoTestState.SetTechname:
                            errorText = string.Format(LanguageHelper.GetCaption("ID_MSG_CANNOTSETTECHNAME"));
                            break;

                        case GalileoTestState.StartService:
                            errorText = string.Format(LanguageHelper.GetCaption("ID_MSG_CANNOTSTARTSERVICE"));
                            break;

                        case GalileoTestState.EndService:
                            errorText = string.Format(LanguageHelper.GetCaption("ID_MSG_CANNOTENDSERVICE"));
                            break;

                        case GalileoTestState.GetListOfAvailReports:
                            errorText = string.Format(LanguageHelper.GetCaption("ID_MSG_CANNOTGETLISTREPORTS"));
                            break;

                        case GalileoTestState.GectReport:
                            errorText = string.Format(LanguageHelper.GetCaption("ID_MSG_CANNOTGETREPORTS"));
                            break;
                    }
                    this.Cursor = Cursors.Default;
                    // The device's exception text comes first, followed by the step-specific
                    // caption. The module then closes.
                    XtraMessageBox.Show(ParentForm, result.ExceptionMessage + "\r\n" + errorText, LanguageHelper.LarsII, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Close runs the full teardown. ErrorSet then decides whether LeaveService and
                    // CloseSession are attempted.
                    Close(ModuleCloseMethod.Cancel);
                    break;

                case ActivityEventState.Completed:
                case ActivityEventState.EndOfDialog:
                    this.Cursor = Cursors.Default;
                    // Marks the whole Galileo service as verified in the report, with the value
                    // true.
                    DataItem final = new DataItem(DataID.Service_Galileo, true, PRIRONOR.DevicePackage.Kernel.DataItemState.Verified);
                    ServiceReport.Instance.Update(final);


                    // Upload the device reports.
                    DeviceType deviceType = Settings.Default.DeviceType;
                    // Uploading happens only after every requested report has been fetched and
                    // saved.
                    ServiceReport.Instance.UploadDeviceReports(deviceType);

                    // Shown with this control as owner, unlike the error boxes, which use
                    // ParentForm.
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_ALLREPORTSAVED"), LanguageHelper.LarsII);
                    break;
            }
            return true;
        }

        private void StartPollingServiceStatus()
        {
            // A one-shot timer of 1000 ms, re-armed by its own handler.
            timerServiceState = new System.Timers.Timer(1000);
            timerServiceState.AutoReset = false;
            timerServiceState.Elapsed += new ElapsedEventHandler(timerServiceState_Elapsed);
            timerServiceState.Start();
            // Set after the timer starts. Ticks before any device update therefore read Ready.
            GalileoInstance.State = PRIRONOR.Lance.Platform.Services.ServiceState.Ready;
        }

        private void StopPollingServiceStatus()
        {
            // Nulling the field matters, because Stop alone would be undone when the running
            // handler's finally block re-arms the timer.
            if (timerServiceState != null)
            {
                timerServiceState.Stop();
                timerServiceState = null;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so every UI update goes through the Invoke-marshalling
        /// helpers. The timer is one-shot (AutoReset false). The handler unhooks itself while it
        /// runs and re-arms in finally, so ticks never overlap and each pause of one second starts
        /// after the previous tick ends.
        /// </summary>
        private void timerServiceState_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Removed while the tick runs and added back in finally, so the handler is never
            // attached more than once.
            timerServiceState.Elapsed -= new ElapsedEventHandler(timerServiceState_Elapsed);
            try
            {
                // Connected is checked before anything else, so a dropped connection ends polling
                // instead of being reported through State.
                if (GalileoInstance.Connected)
                {

                    // State is read once, so the log, the display and both checks below all see
                    // the same value.
                    ServiceState state = GalileoInstance.State;

                    Console.WriteLine("  *** GalileoModule.timerServiceState_Elapsed(): GalileoInstance.State=[{0}][{1}]", 
                        state.ToString(), DateTime.Now.ToString("HH:mm:ss.fff"));
                    DisplayStatus();

                    // An Active state reported before the StartService notification is ignored,
                    // because the flag is still false.
                    if (serviceStartedFlag == true && state == PRIRONOR.Lance.Platform.Services.ServiceState.Active)
                    {
                        // The report list is requested only once per module instance. Later Active
                        // ticks would otherwise append the list again.
                        if (this.executeOnce == true)
                        {
                            this.executeOnce = false;
                            // The state must be set before Execute, because the activity runs the
                            // step named by InternalState.
                            result.InternalState = GalileoTestState.GetListOfAvailReports;
                            Activity.Execute();
                            // Called from the timer thread. EnableTabPage marshals to the UI
                            // thread and shows Save Reports only if entries already exist.
                            EnableTabPage(2);

                        }

                    }

                    // With Flags above 8 and the state Disabled, the session is treated as lost.
                    // The flag is cleared and the module closes through DisplayErrorMessage.
                    if (GalileoInstance.Flags > 8 && state == ServiceState.Disabled)
                    {
                        serviceStartedFlag = false;
                        string msg = LanguageHelper.GetCaption("ID_MSG_DEVDISCONNECTED");
                        // DisplayErrorMessage ends in Close, which calls StopPollingServiceStatus.
                        // The timer field is then null, so finally does not re-arm.
                        DisplayErrorMessage(msg);
                    }

                }
                else
                {
                    // Polling stops once the device is no longer connected. This sets the timer to
                    // null, so the finally block below does not restart it.
                    StopPollingServiceStatus();
                }
            }
            catch { }
            finally
            {
                // A null timer means StopPollingServiceStatus ran, during this tick or from Close.
                // In that case polling stays stopped.
                if (timerServiceState != null)
                {
                    timerServiceState.Elapsed += new ElapsedEventHandler(timerServiceState_Elapsed);
                    timerServiceState.Start();
                }
            }
        }

        /// <summary>
        /// Invoke is synchronous, so the calling timer thread waits until the message box is
        /// dismissed and Close has run.
        /// </summary>
        private void DisplayErrorMessage(string msg)
        {
            if (InvokeRequired)
            {
                // The message is passed through as the single argument of the marshalled call.
                Invoke(new delDisplayErrorMessage(DisplayErrorMessage), new object[] { msg });
                return;
            }
            XtraMessageBox.Show(ParentForm, msg, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
            Close(ModuleCloseMethod.Cancel);
        }

        /// <summary>
        /// Fills the list shown on tab 2 and records the same array in ServiceReport under
        /// Socket_ListOfReports.
        /// </summary>
        private void DisplayListOfReports(string[] ListOfReports)
        {
            DataItem listOfReports = new DataItem(DataID.Socket_ListOfReports);
            // Items are appended, not replaced. Repeated calls would duplicate entries.
            foreach (string st in ListOfReports)
            {
                this.listBoxReports.Items.Add(st);
            }

            // labelCountDebug is also hidden in the designer, so this keeps it hidden.
            this.labelCountDebug.Visible = false;
            // An index of -1 leaves no report selected.
            this.listBoxReports.SelectedIndex = -1;

            listOfReports.Data = ListOfReports;
            ServiceReport.Instance.Update(listOfReports);
        }

        /// <summary>
        /// Returns false when the resolved target lies outside the instrument folder. Otherwise it
        /// writes the bytes and returns true.
        /// </summary>
        private bool SaveTestReports(string filename, byte[] data)
        {
            // The trailing separator lets the instrument folder name be appended directly to give
            // a subfolder of ServiceReport.
            string path = Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport") + Path.DirectorySeparatorChar;
            string instrumentData = string.Empty;

            // The folder name is serial_family_type_DDMMYYYY, built from the first module's
            // serial. InstrumentInfo must therefore list at least one module.
            instrumentData += PRIRONOR.Lars.Core.Tests.Galileo.Instance.InstrumentInfo.modules[0].moduleSerialNumber + "_";
            instrumentData += PRIRONOR.Lars.Core.Tests.Galileo.Instance.InstrumentInfo.instrumentFamily + "_";
            instrumentData += PRIRONOR.Lars.Core.Tests.Galileo.Instance.InstrumentInfo.instrumentType + "_";
            // D2 pads single digits, so day 5 gives "05". The year is appended without padding.
            instrumentData += System.DateTime.Now.Day.ToString("D2") + System.DateTime.Now.Month.ToString("D2") + System.DateTime.Now.Year.ToString();

            // Names longer than 80 characters are cut to their first 79 before being made
            // file-safe.
            if (instrumentData.Length > 80)
            {
                // For example, an 85-character name is cut to 79. A name of exactly 80 is kept
                // whole.
                instrumentData = instrumentData.Substring(0, 79);
            }

            // The length cut happens before this conversion, so the 80 limit applies to the raw
            // name.
            instrumentData = Utilities.ConvertToSafeFileName(instrumentData);
            path += instrumentData;
            // Every report saved on the same day for the same instrument goes into this one
            // folder.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // The trailing separator matters. Without it, a sibling folder such as "...\X2" would
            // pass a prefix test for "...\X".
            string folder = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // filename comes from the activity's UserData and may contain ".." or a rooted path.
            // GetFullPath resolves it. For example, "..\y" under folder
            // "C:\LARS_II\ServiceReport\X\" becomes "C:\LARS_II\ServiceReport\y". That fails the
            // check, so nothing is written.
            string target = Path.GetFullPath(Path.Combine(folder, filename));
            // Case is ignored, so a resolved path that differs from folder only in letter case
            // still passes.
            if (!target.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // From here on, path holds the full file path rather than the folder.
            path = target;

            // Overwrites any existing file with the same name.
            File.WriteAllBytes(path, data);

            return true;
        }
        

        /// <summary>
        /// Each tab index has its own branch, following the order in which InitializeComponent
        /// added the tab pages: 0 name, 1 service, 2 reports.
        /// </summary>
        protected override void OnNextButtonClick(object sender, EventArgs e)
        {
            if (this.xtraTabControl1.SelectedTabPageIndex == 0)
            {
                // An empty name blocks the step. Whitespace alone passes.
                if (this.teTechnicianName.Text.Length < 1)
                {
                    XtraMessageBox.Show(this, "Please enter the Technician's name.", 
                        LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Sends the technician name. A later StartService notification moves the wizard to
                // tab 1.
                result.InternalState = GalileoTestState.SetTechname;

                // The typed name is passed unchanged, with no trimming, as the single argument.
                object[] args = new object[] { teTechnicianName.Text };
                Activity.Execute(args);

            }

            else if (this.xtraTabControl1.SelectedTabPageIndex == 1)
            {
                // Tab 1 waits for the poll to see the service Active. Next does nothing here.
                return;
            }

            else if (this.xtraTabControl1.SelectedTabPageIndex == 2)
            {

                // Every listed report is requested, and the list box allows no selection.
                System.Collections.Generic.List<String> reports = new List<string>();
                // Items are the strings added by DisplayListOfReports, so the cast to String holds
                // for them.
                foreach (String report in this.listBoxReports.Items)
                {
                    reports.Add(report);
                }

                if (reports.Count < 1)
                {
                    XtraMessageBox.Show(this, "No reports to save.", LanguageHelper.LarsII, 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                DeviceType deviceType = Settings.Default.DeviceType;


                // The wait cursor stays until an Error, Completed or EndOfDialog notification
                // resets it.
                this.Cursor = Cursors.WaitCursor;
                result.InternalState = GalileoTestState.GectReport;

                // The activity receives the device type first and then the report names. It
                // reports each fetched report through a separate GectReport notification.
                object[] args = new object[] { deviceType, reports };
                Activity.Execute(args);

            }
        }

        /// <summary>
        /// Only forwards to the base, so cancelling follows the base behaviour and not this class's
        /// Close teardown.
        /// </summary>
        protected override void OnCancelButtonClick(object sender, EventArgs e)
        {
            base.OnCancelButtonClick(sender, e);

        }


        /// <summary>
        /// Does nothing, so captions keep the designer text, apart from the Done caption set in
        /// EnableTabPage.
        /// </summary>
        protected override void TranslateControls()
        {
        }


        /// <summary>
        /// Overriding without calling the base means this control does not raise its MouseClick
        /// event.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {

        }



        #endregion
        #region Winform Code

        /// <summary>
        /// Disposes the designer's component container, then lets the base dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private TextEdit teServiceState;
        private LabelControl lblIcon;
        private SimpleButton buttonNext;
        private LabelControl labelControlss;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage TabPageTechName;
        private LabelControl labelTechName;
        private TextEdit teTechnicianName;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabPage TabPageService;
        private LabelControl labelService;
        private DevExpress.XtraTab.XtraTabPage TabPageReports;
        private ListBoxControl listBoxReports;
        private LabelControl labellistofreports;
        private TextBox textBoxPath;
        private MemoEdit textEdit1;


        /// <summary>
        /// Both points start empty and are filled by the constructor from the designer positions.
        /// </summary>
        private Point nextLoc = new Point();
        private Point CancelLoc = new Point();
        private LabelControl labelCountDebug;

        /// <summary>
        /// Builds the layout. The command panel is docked left, with Next above Cancel, and the
        /// scrollable area fills the rest. State, path and dump controls start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonNext = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.labelCountDebug = new DevExpress.XtraEditors.LabelControl();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.labelControlss = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageTechName = new DevExpress.XtraTab.XtraTabPage();
            this.labelTechName = new DevExpress.XtraEditors.LabelControl();
            this.teTechnicianName = new DevExpress.XtraEditors.TextEdit();
            this.TabPageService = new DevExpress.XtraTab.XtraTabPage();
            this.labelService = new DevExpress.XtraEditors.LabelControl();
            this.TabPageReports = new DevExpress.XtraTab.XtraTabPage();
            this.listBoxReports = new DevExpress.XtraEditors.ListBoxControl();
            this.labellistofreports = new DevExpress.XtraEditors.LabelControl();
            this.lblIcon = new DevExpress.XtraEditors.LabelControl();
            this.teServiceState = new DevExpress.XtraEditors.TextEdit();
            this.textEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.TabPageTechName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teTechnicianName.Properties)).BeginInit();
            this.TabPageService.SuspendLayout();
            this.TabPageReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teServiceState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonNext);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 511);
            this.panelCommands.TabIndex = 14;
            // 
            // buttonNext
            // 
            this.buttonNext.Image = LARSII.Properties.Resources.Next_16x16;
            this.buttonNext.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonNext.Location = new System.Drawing.Point(11, 11);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 48);
            this.buttonNext.TabIndex = 8;
            this.buttonNext.Text = "Next";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(11, 70);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Done";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.labelCountDebug);
            this.xtraScrollableControl1.Controls.Add(this.textBoxPath);
            this.xtraScrollableControl1.Controls.Add(this.labelControlss);
            this.xtraScrollableControl1.Controls.Add(this.xtraTabControl1);
            this.xtraScrollableControl1.Controls.Add(this.lblIcon);
            this.xtraScrollableControl1.Controls.Add(this.teServiceState);
            this.xtraScrollableControl1.Controls.Add(this.textEdit1);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(529, 511);
            this.xtraScrollableControl1.TabIndex = 22;
            // 
            // labelCountDebug
            // 
            this.labelCountDebug.Location = new System.Drawing.Point(14, 326);
            this.labelCountDebug.Name = "labelCountDebug";
            this.labelCountDebug.Size = new System.Drawing.Size(58, 13);
            this.labelCountDebug.TabIndex = 10;
            this.labelCountDebug.Text = "Total count:";
            this.labelCountDebug.Visible = false;
            // 
            // textBoxPath
            // 
            this.textBoxPath.Location = new System.Drawing.Point(16, 396);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.Size = new System.Drawing.Size(486, 21);
            this.textBoxPath.TabIndex = 21;
            this.textBoxPath.Visible = false;
            // 
            // labelControlss
            // 
            this.labelControlss.Location = new System.Drawing.Point(16, 341);
            this.labelControlss.Name = "labelControlss";
            this.labelControlss.Size = new System.Drawing.Size(68, 13);
            this.labelControlss.TabIndex = 20;
            this.labelControlss.Text = "Service State:";
            this.labelControlss.Visible = false;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(14, 14);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.TabPageTechName;
            this.xtraTabControl1.Size = new System.Drawing.Size(493, 311);
            this.xtraTabControl1.TabIndex = 19;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageTechName,
            this.TabPageService,
            this.TabPageReports});
            // 
            // TabPageTechName
            // 
            this.TabPageTechName.Controls.Add(this.labelTechName);
            this.TabPageTechName.Controls.Add(this.teTechnicianName);
            this.TabPageTechName.Name = "TabPageTechName";
            this.TabPageTechName.Size = new System.Drawing.Size(487, 283);
            this.TabPageTechName.Text = "Technician Name";
            // 
            // labelTechName
            // 
            this.labelTechName.Location = new System.Drawing.Point(15, 15);
            this.labelTechName.Name = "labelTechName";
            this.labelTechName.Size = new System.Drawing.Size(151, 13);
            this.labelTechName.TabIndex = 0;
            this.labelTechName.Text = "Enter Service Technician Name:";
            // 
            // teTechnicianName
            // 
            this.teTechnicianName.Location = new System.Drawing.Point(15, 34);
            this.teTechnicianName.Name = "teTechnicianName";
            this.teTechnicianName.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.teTechnicianName.Properties.Appearance.Options.UseBackColor = true;
            this.teTechnicianName.Size = new System.Drawing.Size(176, 20);
            this.teTechnicianName.TabIndex = 4;
            // 
            // TabPageService
            // 
            this.TabPageService.Controls.Add(this.labelService);
            this.TabPageService.Name = "TabPageService";
            this.TabPageService.Size = new System.Drawing.Size(487, 283);
            this.TabPageService.Text = "Service";
            // 
            // labelService
            // 
            this.labelService.Location = new System.Drawing.Point(15, 15);
            this.labelService.Name = "labelService";
            this.labelService.Size = new System.Drawing.Size(172, 13);
            this.labelService.TabIndex = 1;
            this.labelService.Text = "Service is carried out on the device.";
            // 
            // TabPageReports
            // 
            this.TabPageReports.Controls.Add(this.listBoxReports);
            this.TabPageReports.Controls.Add(this.labellistofreports);
            this.TabPageReports.Name = "TabPageReports";
            this.TabPageReports.Size = new System.Drawing.Size(487, 283);
            this.TabPageReports.Text = "Reports";
            // 
            // listBoxReports
            // 
            this.listBoxReports.Cursor = System.Windows.Forms.Cursors.Default;
            this.listBoxReports.Location = new System.Drawing.Point(15, 34);
            this.listBoxReports.Name = "listBoxReports";
            this.listBoxReports.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxReports.Size = new System.Drawing.Size(438, 234);
            this.listBoxReports.TabIndex = 9;
            // 
            // labellistofreports
            // 
            this.labellistofreports.Location = new System.Drawing.Point(15, 15);
            this.labellistofreports.Name = "labellistofreports";
            this.labellistofreports.Size = new System.Drawing.Size(187, 13);
            this.labellistofreports.TabIndex = 2;
            this.labellistofreports.Text = "List of executed reports on the device:";
            // 
            // lblIcon
            // 
            this.lblIcon.Location = new System.Drawing.Point(167, 278);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.Size = new System.Drawing.Size(0, 13);
            this.lblIcon.TabIndex = 17;
            // 
            // teServiceState
            // 
            this.teServiceState.Enabled = false;
            this.teServiceState.Location = new System.Drawing.Point(16, 360);
            this.teServiceState.Name = "teServiceState";
            this.teServiceState.Size = new System.Drawing.Size(150, 20);
            this.teServiceState.TabIndex = 6;
            this.teServiceState.Visible = false;
            // 
            // textEdit1
            // 
            this.textEdit1.EditValue = "";
            this.textEdit1.Location = new System.Drawing.Point(16, 424);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(486, 72);
            this.textEdit1.TabIndex = 22;
            this.textEdit1.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 40F;
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 25F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Measured Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.FillWeight = 25F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Criterion / Tolerance";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.FillWeight = 10F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Passed";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // GalileoModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "GalileoModule";
            this.Size = new System.Drawing.Size(630, 511);
            this.Load += new System.EventHandler(this.GalileoModule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.TabPageTechName.ResumeLayout(false);
            this.TabPageTechName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teTechnicianName.Properties)).EndInit();
            this.TabPageService.ResumeLayout(false);
            this.TabPageService.PerformLayout();
            this.TabPageReports.ResumeLayout(false);
            this.TabPageReports.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teServiceState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
