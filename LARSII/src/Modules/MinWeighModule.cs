/*
 * Hosts a tabbed control whose activation, settings, three tare test pages and certificate page
 * all share one MinWeighOnlineTestResult built in the constructor. On load the tabs are hidden,
 * the module subscribes to the device interface and sends "M07", and OnStringReceived advances
 * initState through the replies: it either switches the device out of service mode through
 * SwitchToUserMode while a child form is shown, or starts a one-second Timeout. When that Timeout
 * fires, Timeout_Timeout closes the child form, unsubscribes, and shows the tabs and starts the
 * activation page, except on MClass26. SelectedPageChanging refuses tab moves that break the tare
 * rules, and SelectedPageChanged calls End on the page left and Start on the page entered. Close
 * ends every page, raises ModuleClosed, resends the M07 value captured at load, and tears down the
 * timeout and subscription.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LARSII.Language;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using Timeout = PRIRONOR.DevicePackage.Kernel.Timeout;

namespace LARSII.Modules
{
    public partial class MinWeighModule : LarsModuleBase, ILarsModule
    {
        #region PRIVATE ATTRIBUTES
        #region Child Controls
        /// <summary>
        /// Shown on the first tab; Timeout_Timeout calls its Start once initialization finishes,
        /// and the Cancel button calls its Close.
        /// </summary>
        protected MinWeightActivate pageMinWeighActivate;
        protected TareSettingsOnline pageTareSettings;
        /// <summary>
        /// Index 0, 1 and 2 map to TareGroup Min1, Min2 and Min3 and to pageTare1, pageTare2 and
        /// pageTare3 in the same order.
        /// </summary>
        protected TareTestOnline[] pageTareTest;
        protected TareCertificateOnline pageTareCertificate;
        #endregion
        #region inMotion Settings
        /// <summary>
        /// Set in the constructor to the same object as testResult.TestDataCollection and also
        /// handed to the certificate page.
        /// </summary>
        protected PRIRONOR.Lars.Core.Tests.MinWeigh.TestDataCollection testDataCollection;
        /// <summary>
        /// The single result object passed to the settings page, all three tare pages and the
        /// certificate page, so values entered on one page are read by the others.
        /// </summary>
        protected MinWeighOnlineTestResult testResult;
        #endregion
        #region State
        /// <summary>
        /// Last known Checked state of the settings lock button, kept so the handler can spot the
        /// change from locked to unlocked.
        /// </summary>
        private bool pageTareSettingsIsLocked = false;
        #endregion
        #endregion
        #region PROTECTED ATTRIBUTES
        /// <summary>
        /// Values used: 0 waits for the reply to "M07", 1 follows that reply after "M07 0" is sent,
        /// 2 waits while leaving service mode, 3 follows "XM0000 4713" on MClass18, and 4 waits for
        /// the timeout; states 3 and 4 ignore further strings.
        /// </summary>
        protected int initState = 0;
        /// <summary>
        /// Holds the whole reply that started with "M07" in state 0; stays empty if none arrived,
        /// and Close reads it.
        /// </summary>
        protected string m07Response = string.Empty;
        #endregion
        #region PRIVATE ATTRIBUTES
        #region Worker Threads
        /// <summary>
        /// Created either in OnStringReceived, where an existing one is reused, or anew in
        /// SwitchToUserMode; its expiry runs Timeout_Timeout, which completes initialization.
        /// </summary>
        private Timeout timeout = null;
        #endregion
        #region Forms
        /// <summary>
        /// Non-null only between ShowHideChildForm(true) and a successful ShowHideChildForm(false).
        /// </summary>
        private SwitchModeForm childForm = null;
        #endregion
        #endregion
        #region Constructor, Destructor
        public MinWeighModule()
        {
            LARSII.DataGridViewElements.DataGridViewNumericUpDownCell.ResetPaintingNumericUpDown();
            // Create Test and Test Result
            this.testResult = new MinWeighOnlineTestResult();
            // When ModelParams is null, the balance data keeps whatever defaults
            // MinWeighOnlineTestResult gives it.
            var modelParams = ToleranceTable.Instance.ModelParams;
            if (modelParams != null)
            {
                // CurrentIndex is set before each write, so the same model capacities and
                // resolutions are written once for each of the indices 0, 1 and 2.
                for (int i = 0; i < 3; i++)
                {
                    this.testResult.CurrentIndex = i;
                    this.testResult.MinWeighSettings.MinWeighBalanceData.RangeType = modelParams.RangeType;
                    this.testResult.MinWeighSettings.MinWeighBalanceData.MaxCapacity1 = modelParams.Capacity1;
                    this.testResult.MinWeighSettings.MinWeighBalanceData.MaxCapacity2 = modelParams.Capacity2;
                    this.testResult.MinWeighSettings.MinWeighBalanceData.Repeatability1 = modelParams.Resolution1;
                    this.testResult.MinWeighSettings.MinWeighBalanceData.Repeatability2 = modelParams.Resolution2;
                }
                // Put back to index 0 so later code starts from the first set.
                this.testResult.CurrentIndex = 0;
            }
            this.testDataCollection = this.testResult.TestDataCollection;
            // Create Pages
            this.pageMinWeighActivate = new MinWeightActivate();
            // The pages are built before Initialize because Initialize adds them to the tab pages.
            this.pageTareSettings = new TareSettingsOnline(this.testResult);
            this.pageTareTest = new TareTestOnline[3] { new TareTestOnline(TareGroup.Min1, this.testResult), 
                                                        new TareTestOnline(TareGroup.Min2, this.testResult), 
                                                        new TareTestOnline(TareGroup.Min3, this.testResult) };
            this.pageTareCertificate = new TareCertificateOnline(this.testResult, this.testDataCollection);
            // Initialize the TabPages
            this.Initialize();
            // Special scope for mClass M3
            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.MClass3)
            {
                // Tab 0 is pageActivate; its caption depends on the base platform, and it can only
                // be set after Initialize has created tabMinWeigh.
                this.tabMinWeigh.TabPages[0].Text = LanguageHelper.GetCaption("tabActivate");                              
            }
            else 
            {
                this.tabMinWeigh.TabPages[0].Text = LanguageHelper.GetCaption("tabMethods");            
            }
            // Runs after Initialize has disabled the three tare pages, and enables those covered
            // by NumberOfTares + 1.
            this.ToggleTarePageState();
            // EventHandlers - Tare Settings
            this.pageTareSettings.NumberOfTaresChanged += new EventHandler(PageTareSettings_NumberOfTaresChanged);
            // Both handlers are attached after the first ToggleTarePageState, so that call cannot
            // trigger them.
            this.pageTareSettings.SettingsLockChanged += new EventHandler(PageTareSettings_SettingsLockChanged);
        }
        #endregion
        #region Implementing ILarsModule
        #region Events
        /// <summary>
        /// Raised from Close after every page has been ended and the module hidden.
        /// </summary>
        public event ModuleClosedNotification ModuleClosed;
        #endregion
        #region Methods
        /// <summary>
        /// Ends every hosted page before hiding the module and notifying listeners, then talks to
        /// the device and releases the timeout and the receive subscription.
        /// </summary>
        public void Close(ModuleCloseMethod method)
        {
            this.pageMinWeighActivate.End();
            this.pageTareSettings.End();
            this.pageTareTest[0].End();
            this.pageTareTest[1].End();
            this.pageTareTest[2].End();
            this.pageTareCertificate.End();
            (this.ParentForm as MainForm).HideModule();
            // Nothing is raised when no listener is attached.
            if (this.ModuleClosed != null)
            {
                this.ModuleClosed(this, new ModuleClosedEventArgs(method));
            }
            // Example: a captured reply "M07 A 1" gives Substring(5) = " 1", so "M07 1" is sent; a
            // reply with any other prefix sends nothing.
            if (this.m07Response != string.Empty && this.m07Response.StartsWith("M07 A"))
            {
                DeviceManager.Instance.CurrentDevice.Interface.Send("M07" + this.m07Response.Substring("M07 A".Length));
            }
            // The timeout is null if initialization never created one.
            if (this.timeout != null)
            {
                this.timeout.TimeoutHandler -= new TimeoutEventHandler(this.Timeout_Timeout);
                this.timeout.DeleteTimeout();
            }

            // Timeout_Timeout may already have removed this handler; removing it a second time has
            // no effect.
            DeviceManager.Instance.CurrentDevice.Interface.StringReceived -= OnStringReceived;
        }
        #endregion // Methods
        #endregion // Implementing ILarsModule
        #region PUBLIC Methods
        /// <summary>
        /// Same close path as the Cancel button, except that pageMinWeighActivate.Close is not
        /// called first.
        /// </summary>
        public void ProcessEscapeKey()
        {
            Close(ModuleCloseMethod.Cancel);
        }
        /// <summary>
        /// Valid indices are 0 to 2; any other value throws IndexOutOfRangeException.
        /// </summary>
        public TareTestOnline GetPageTareTest(int index)
        {
            return this.pageTareTest[index];
        }
        /// <summary>
        /// Calls InitializeComponent, so it runs once, from the constructor, before any code
        /// touches tabMinWeigh or its pages.
        /// </summary>
        public void Initialize()
        {
            this.InitializeComponent();
            // Add the pages to the tabpages
            this.pageActivate.Controls.Add(this.pageMinWeighActivate);
            this.pageSettings.Controls.Add(this.pageTareSettings);
            this.pageTare1.Controls.Add(this.pageTareTest[0]);
            this.pageTare2.Controls.Add(this.pageTareTest[1]);
            this.pageTare3.Controls.Add(this.pageTareTest[2]);
            this.pageCertificate.Controls.Add(this.pageTareCertificate);
            // Assign the Anchor and Dock Styles
            this.pageMinWeighActivate.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            // Each hosted page fills its tab page, so it resizes with the module.
            this.pageMinWeighActivate.Dock = DockStyle.Fill;

            this.pageTareSettings.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.pageTareSettings.Dock = DockStyle.Fill;

            this.pageTareTest[0].Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.pageTareTest[0].Dock = DockStyle.Fill;        
            this.pageTareTest[1].Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.pageTareTest[1].Dock = DockStyle.Fill;        
            this.pageTareTest[2].Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.pageTareTest[2].Dock = DockStyle.Fill;

            this.pageTareCertificate.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.pageTareCertificate.Dock = DockStyle.Fill;

            // Disable the TabPages
            this.pageTare1.PageEnabled = false;
            // The tare pages start disabled; ToggleTarePageState then enables the ones that are in
            // use.
            this.pageTare2.PageEnabled = false;
            this.pageTare3.PageEnabled = false;
        }
        #endregion
        #region PRIVATE Methods
        /// <summary>
        /// Derives the enabled tare pages from NumberOfTares + 1 and mirrors each result into the
        /// matching TareNActive flag. Example: NumberOfTares 1 gives 2, so Tare 1 and Tare 2 are
        /// enabled and Tare 3 is disabled; with NumberOfTares 0 only Tare 1 is enabled.
        /// </summary>
        private void ToggleTarePageState()
        {
            int numberOfTests = this.testResult.MinWeighSettings.NumberOfTares + 1;
            pageTare1.PageEnabled = numberOfTests >= 1;
            this.testResult.Tare1Active = pageTare1.PageEnabled;
            pageTare2.PageEnabled = numberOfTests >= 2;
            this.testResult.Tare2Active = pageTare2.PageEnabled;
            pageTare3.PageEnabled = numberOfTests >= 3;
            this.testResult.Tare3Active = pageTare3.PageEnabled;
        }
        /// <summary>
        /// Ignores any sender that is not a CheckButton, leaving the stored lock state unchanged.
        /// </summary>
        protected virtual void PageTareSettings_SettingsLockChanged(object sender, EventArgs e)
        {
            CheckButton b = sender as CheckButton;
            if (b != null)
            {
                // Only the change from locked to unlocked discards data; locking again, or an
                // unchecked event while already unlocked, keeps every result.
                if (this.pageTareSettingsIsLocked && !b.Checked)
                {
                    // when the lock of the settings is released, invalidate the test data, and also the tests!
                    this.testResult.TestDataCollection.InvalidateAllTestData();
                    for (int ndx = 0; ndx < 3; ++ndx)
                    {
                        this.pageTareTest[ndx].InvalidateTest();
                    }
                }
                // Stored after the comparison so the next event compares against this one.
                this.pageTareSettingsIsLocked = b.Checked;
            }
        }
        protected virtual void PageTareSettings_NumberOfTaresChanged(object sender, EventArgs e)
        {
            this.ToggleTarePageState();
        }
        private void TabMinWeigh_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // Leaving a tare page is refused until its cycle is complete, and then no later check
            // runs. Otherwise later checks may still cancel but never re-allow.
            if (e.PrevPage == this.pageTare1 || e.PrevPage == this.pageTare2 || e.PrevPage == this.pageTare3)
            {
                if (this.testResult.TestDataCollection.IsTareTestCycleComplete == true)
                {
                    e.Cancel = false;
                }
                else
                {
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_TARECYCLEINCOMPLETE"), LanguageHelper.LarsII);
                    e.Cancel = true;
                    return;
                }
            }
            // Entering Tare 1 needs TareValue1 >= 0 and MinWeighValue1 > 0; for example, tare 0
            // with min-weigh 0 is refused, and the settings page's inner tab control is moved to
            // its index 1.
            if (e.Page == this.pageTare1)
            {
                if (this.testResult.MinWeighSettings.TareValue1 < 0 ||
                    this.testResult.MinWeighSettings.MinWeighValue1 <= 0)
                {
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_TAREMINWEIGHINVALID"), LanguageHelper.LarsII);
                    this.pageTareSettings.TabControl.SelectedTabPageIndex = 1;
                    e.Cancel = true;
                    return;
                }
            }
            // Verify that the Tare and MinWeigh values of Tare are correct before switching.
            if (this.pageTareSettings.IsTareValuesValid() == false)
            {
                // This check runs for every target page, so invalid tare values block even a move
                // to Activate or Settings.
                e.Cancel = true;
                return;
            }
            // Make sure the Tare Settings are locked
            if (e.Page == this.pageTare1 || e.Page == this.pageTare2 || e.Page == this.pageTare3 
                || e.Page == this.pageCertificate)
            {
                // This branch cancels without returning, so the min-weigh check below still runs;
                // Settings is then requested as the selected page instead.
                if (!this.pageTareSettings.Locked)
                {
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_MINW_TARA_NOTLOCKED"), LanguageHelper.LarsII);
                    e.Cancel = true;
                    this.tabMinWeigh.SelectedTabPage = this.pageSettings;
                }
            }
            // Make sure that the minweigh values are valid
            if (e.Page != this.pageCertificate && e.Page != this.pageSettings && e.Page != this.pageActivate)
            {
                // Only the three tare pages reach this point, so any page other than Tare 1 or
                // Tare 2 maps to Min3.
                if (!this.pageTareSettings.IsTareMinWeighValueValid((e.Page == this.pageTare1 ? TareGroup.Min1 : e.Page == this.pageTare2 ? TareGroup.Min2 : TareGroup.Min3)))
                {
                    e.Cancel = true;
                    this.tabMinWeigh.SelectedTabPage = this.pageSettings;
                }
            }
        }
        #endregion
        #region Overrides
        /// <summary>
        /// Routes Copy to a nested LarsModuleBase first, then to the TextBox at Controls[1] of a
        /// numeric up-down editing control, then to a plain TextBox; any other active control is
        /// ignored.
        /// </summary>
        public override void ApplyCopyToActiveControl()
        {
            var control = this.ActiveControl as LarsModuleBase;
            if (control != null)
            {
                control.ApplyCopyToActiveControl();
                return;
            }
            var editingControl = this.ActiveControl as LARSII.DataGridViewElements.DataGridViewNumericUpDownEditingControl;
            if (editingControl != null)
            {
                (editingControl.Controls[1] as TextBox).Copy();
                return;
            }
            TextBox c = this.ActiveControl as TextBox;
            if (c != null)
                c.Copy();
        }

        /// <summary>
        /// Uses the same routing as copy; for the up-down editor, the pasted text is written back
        /// to the editing control.
        /// </summary>
        public override void ApplyPasteToActiveControl()
        {
            var control = this.ActiveControl as LarsModuleBase;
            if (control != null)
            {
                control.ApplyPasteToActiveControl();
                return;
            }
            var editingControl = this.ActiveControl as LARSII.DataGridViewElements.DataGridViewNumericUpDownEditingControl;
            if (editingControl != null)
            {
                TextBox textBox = editingControl.Controls[1] as TextBox;
                textBox.Paste();
                // Without this step the editing control's Text would not show the text pasted into
                // its inner TextBox.
                editingControl.Text = textBox.Text;
                return;
            }
            TextBox c = this.ActiveControl as TextBox;
            if (c != null)
                c.Paste();
        }

        /// <summary>
        /// Routed the same way as paste; after the cut, the remaining text is copied back to the
        /// editing control.
        /// </summary>
        public override void ApplyCutToActiveControl()
        {
            var control = this.ActiveControl as LarsModuleBase;
            if (control != null)
            {
                control.ApplyCutToActiveControl();
                return;
            }
            var editingControl = this.ActiveControl as LARSII.DataGridViewElements.DataGridViewNumericUpDownEditingControl;
            if (editingControl != null)
            {
                TextBox textBox = editingControl.Controls[1] as TextBox;
                textBox.Cut();
                editingControl.Text = textBox.Text;
                return;
            }
            TextBox c = this.ActiveControl as TextBox;
            if (c != null)
                c.Cut();
        }
        #endregion // Overrides
        #region EventHandlers
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // The activation page is closed with Cancel before the module runs its own Close.
            this.pageMinWeighActivate.Close(ModuleCloseMethod.Cancel);
            Close(ModuleCloseMethod.Cancel);
        }
        #region inMotionService
        /// <summary>
        /// Lets ShowHideChildForm marshal itself onto the UI thread with Invoke.
        /// </summary>
        private delegate bool DelShowChildForm(bool show);

        /// <summary>
        /// Drives initState from each device string; calls that touch the UI go through helpers
        /// that use Invoke when InvokeRequired. Strings starting with "XD11" are dropped in every
        /// state.
        /// </summary>
        private void OnStringReceived(object sender, StringReceivedEventArgs e)
        {
            if (e.ReceivedString.StartsWith("XD11"))
            {
                return;
            }
            switch (initState)
            {
                case 0:
                    // Only a first reply starting with "M07" is stored; the module then asks for
                    // "M07 0" and waits in state 1.
                    if (e.ReceivedString.StartsWith("M07"))
                    {
                        initState = 1;
                        m07Response = e.ReceivedString;
                        // Received OIML Version now send next command ...
                        DeviceManager.Instance.CurrentDevice.Interface.Send("M07 0");
                    }
                    else if (DeviceManager.Instance.ServiceModeStatus)
                    {
                        // The device is in service mode, so it must be switched out of it before
                        // the tabs are shown.
                        initState = 2;
                        this.SwitchToUserMode();
                    }
                    else
                    {
                        initState = 4;
                        if (this.timeout == null)
                        {
                            // CreateTimeout(1) makes a timer that is stopped right away;
                            // StartTimeout(1000) below arms it, whether it is new or reused.
                            this.timeout = Timeout.CreateTimeout(1);
                            this.timeout.TimeoutHandler += new TimeoutEventHandler(this.Timeout_Timeout);
                            timeout.StopTimeOut();
                        }
                        timeout.StartTimeout(1000);
                    }
                    break;
                // Whatever string follows "M07 0" takes the same service-mode or timeout path as a
                // non-M07 reply in state 0.
                case 1:
                    // Since second Wait Entry process not belongs to 1.3 ...
                    if (DeviceManager.Instance.ServiceModeStatus)
                    {
                        initState = 2;
                        this.SwitchToUserMode();
                    }
                    else
                    {
                        initState = 4;
                        if (this.timeout == null)
                        {
                            this.timeout = Timeout.CreateTimeout(1);
                            this.timeout.TimeoutHandler += new TimeoutEventHandler(this.Timeout_Timeout);
                            timeout.StopTimeOut();
                        }
                        timeout.StartTimeout(1000);
                    }
                    break;
                case 2:
                    // Replies are split on spaces; the first token picks the case and the second
                    // is read only for XP0600.
                    var receivedStrings = e.ReceivedString.Split(' ');
                    switch (receivedStrings[0])
                    {
                        case "XP0600":
                            // On MClass3, an "XP0600 A" reply clears service mode and moves to
                            // state 4; the 10 s timeout started in SwitchToUserMode then finishes
                            // the wait.
                            if (receivedStrings[1] == "A")
                            {
                                if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.MClass3)
                                {
                                    // Switch service mode off ...
                                    DeviceManager.Instance.ServiceModeStatus = false;
                                    initState = 4;
                                }
                            }
                            break;
                        case "I4":
                            // On MClass18, an "I4" reply clears service mode, moves to state 3 and
                            // sends "XM0000 4713"; other platforms ignore I4.
                            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.MClass18)
                            {
                                DeviceManager.Instance.ServiceModeStatus = false;
                                initState = 3;
                                // Only send Service Mode Switch for Platforms with service mode and LARS M ...
                                DeviceManager.Instance.CurrentDevice.Interface.Send("XM0000 4713");
                            }
                            break;
                    }
                    break;
                // States 3 and 4 take no action on received strings.
                default:
                    return;
            }
        }
        protected virtual void MinWeighModule_Load(object sender, EventArgs e)
        {
            // Resets the state machine and hides the tabs until Timeout_Timeout shows them again.
            this.initState = 0;
            ShowHideTabMinWeigh(false);
            // The subscription comes before "M07" is sent, so the reply can be caught.
            DeviceManager.Instance.CurrentDevice.Interface.StringReceived += OnStringReceived;
            DeviceManager.Instance.CurrentDevice.Interface.Send("M07");
        }
        /// <summary>
        /// Creates a new timeout, shows the child form and, once that form is shown, sends the mode
        /// command and waits up to 10 s for Timeout_Timeout. MClass3 always sends "XP0600 0"; other
        /// platforms send "XP0600 0" while ServiceModeStatus is set and "XM0014" otherwise.
        /// </summary>
        protected virtual void SwitchToUserMode()
        {
            Device device = DeviceManager.Instance.CurrentDevice;
            this.timeout = Timeout.CreateTimeout(1);
            // Removing the handler before adding it leaves exactly one subscription on this
            // timeout instance.
            this.timeout.TimeoutHandler -= new TimeoutEventHandler(this.Timeout_Timeout);
            this.timeout.TimeoutHandler += new TimeoutEventHandler(this.Timeout_Timeout);
            timeout.StopTimeOut();
            if (this.ShowHideChildForm(true))
            {
                if (device.BasePlatform == Platforms.MClass3)
                {
                    // Send Not Config service mode OFF ...
                    device.Interface.Send("XP0600 0");
                    // Wait 10 seconds for answer ...
                    timeout.StartTimeout(10000);
                }
                else
                {
                    if (DeviceManager.Instance.ServiceModeStatus)
                    {
                        // Switch to Service Mode and back!
                        device.Interface.Send("XP0600 0");
                    }
                    else
                    {
                        // Switch to Service Mode and back!
                        device.Interface.Send("XM0014");
                    }

                    Console.WriteLine("timeout start: {0}", DateTime.Now.ToLongTimeString());
                    timeout.StartTimeout(10000);
                }
            }
        }
        /// <summary>
        /// Returns true when the form is shown, when a visible form is closed, or when there is no
        /// form; returns false only when a form exists but is not visible. The log line is written
        /// before marshalling, so a call from another thread logs twice.
        /// </summary>
        private bool ShowHideChildForm(bool show)
        {
            Console.WriteLine("{0} - {1}", show.ToString(), DateTime.Now.ToLongTimeString());
            ErrorLogger.Instance.LogError(string.Format("MinWeighModule.DelShowChildForm(): {0} - {1}", show.ToString(),
                DateTime.Now.ToLongTimeString()));
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke(new DelShowChildForm(this.ShowHideChildForm), show);
            }
            if (show)
            {
                this.childForm = new SwitchModeForm();
                this.childForm.StartPosition = FormStartPosition.CenterScreen;
                this.childForm.Show(this.ParentForm);
                // Disables the control two levels above this module while the form is open; the
                // close branch enables it again.
                base.Parent.Parent.Enabled = false;
                return true;
            }
            else if (this.childForm != null)
            {
                if (this.childForm.Visible)
                {
                    this.childForm.Close();
                    this.childForm = null;
                    base.Parent.Parent.Enabled = true;
                    // Closing the form after the mode switch also sets SUNLabelsCertificateEnabled
                    // to false on the device.
                    DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(DataID.SUNLabelsCertificateEnabled, false);
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Each tab page holds one hosted control at Controls[0], added in Initialize; End is
        /// called on the control left and Start on the control entered, if they implement
        /// IOnlineMinWeighFunction.
        /// </summary>
        protected virtual void TabMinWeigh_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Invoke the ending method on the control of the tab page loosing focus
            Control c = e.PrevPage.Controls[0];
            IOnlineMinWeighFunction f = c as IOnlineMinWeighFunction;
            if (f != null)
            {
                f.End();
            }
            // Invoke the starting method on the control of the tab page receiving focus
            c = e.Page.Controls[0];
            f = c as IOnlineMinWeighFunction;
            if (f != null)
            {
                f.Start();
            }
        }

        private delegate void DelShowHideTabMinWeigh(bool show);
        /// <summary>
        /// Marshals onto the UI thread, because the caller may be the timeout or receive thread.
        /// </summary>
        private void ShowHideTabMinWeigh(bool show)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DelShowHideTabMinWeigh(this.ShowHideTabMinWeigh), show);
                return;
            }
            this.tabMinWeigh.Visible = show;
        }
        /// <summary>
        /// Unsubscribes and stops the timer so this handler runs once per timeout, then continues
        /// only if ShowHideChildForm(false) reports success.
        /// </summary>
        protected virtual void Timeout_Timeout(object sender, TimeoutEventArgs e)
        {
            if (this.timeout != null)
            {
                this.timeout.TimeoutHandler -= new TimeoutEventHandler(this.Timeout_Timeout);
                this.timeout.StopTimeOut();
            }
            if (this.ShowHideChildForm(false))
            {
                // Device strings are no longer handled after this point, so initState stops
                // changing.
                DeviceManager.Instance.CurrentDevice.Interface.StringReceived -= OnStringReceived;
                // For devices without user mode don't show minw tabpages ...
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.MClass26)
                {
                    // This check reads Platform rather than BasePlatform; MClass26 leaves the tabs
                    // hidden and the activation page not started.
                    return;
                }
                this.ShowHideTabMinWeigh(true);
                // Starts the activation page only after the tabs are visible.
                this.pageMinWeighActivate.Start();
            }
        }
        #endregion // inMotionService
        #endregion // EventHandlers
    }
}
