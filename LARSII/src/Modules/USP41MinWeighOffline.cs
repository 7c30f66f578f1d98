/*
 * Hosts a tabbed workflow with a settings page, up to three tare test pages, eccentricity,
 * linearity or sensitivity pages, and a certificate page. The constructor builds every page around
 * one shared settings object, one test data collection and one certificate, so results entered on
 * one page are visible to the others. The tab-changing handler enforces the order: settings must
 * be locked, then tare groups are completed in sequence, the user confirms the move to accuracy
 * testing, and the selected accuracy tests must pass before the certificate starts. Unlocking the
 * settings again resets all of that progress, and closing ends the linearity and sensitivity
 * functions before the ModuleClosed event is raised.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LARSII.Language;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using PRIRONOR.Lars.Usp41Certificate;

namespace LARSII.Modules
{
    public partial class USP41MinWeighOffline : LarsModuleBase, ILarsModule
    {
        #region Private Variables

        // Instances of the tabs

        // Settings Tab
        USP41TareSettings pageTareSettings;

        // Tare Pages
        USP41TareTest[] pageTareTest = new USP41TareTest[3];

        // Eccentricity
        USP41TestEccentricity moduleTestEccentricity;

        // Linearity
        USP41TestLinearity moduleTestLinearity;

        // Sensitivity
        USP41TestLinearity moduleTestSensitivity;

        // Certificate
        USP41Certificate pageTareCertificate;

        // Test Data Collection
        USP41TestDataCollection testDataCollection;

        // Test Result Object
        USP41MinWeighOfflineTestResult testResult;

        /// <summary>
        /// Last lock state seen by PageTareSettings_SettingsLockChanged, used to detect a change
        /// from locked to unlocked.
        /// </summary>
        bool pageTareSettingsIsLocked = false;

        /// <summary>
        /// Result objects handed to the accuracy modules; InvalidateAccuracyTestData clears the
        /// linearity and sensitivity measurement lists.
        /// </summary>
        USP41EccentricityTestResult eccentricityTestResult;
        USP41LinearityAbsoluteTestResult linearityTestResult;
        USP41LinearityAbsoluteTestResult sensitivityTestResult;

        /// <summary>
        /// Loaded once in the constructor and shared by the settings, linearity and sensitivity
        /// pages.
        /// </summary>
        BindingList<TestWeightSet> WeightSet;

        /// <summary>
        /// Single certificate instance passed to every page, so all pages write into the same
        /// certificate.
        /// </summary>
        UspCertificate uspCertificate;

        /// <summary>
        /// True once the user has confirmed the prompt to proceed to accuracy testing; the prompt
        /// is not shown again until this is reset.
        /// </summary>
        bool proceedToAccuracyTest = false;
        /// <summary>
        /// Not assigned anywhere in this class, so it keeps its default false and every page is
        /// created in offline mode.
        /// </summary>
        bool onlineMode;
        #endregion

        #region Constructor
        /// <summary>
        /// The page objects must exist before Initialize runs, because Initialize places their
        /// controls on the designer tab pages. The event handlers are attached only after the
        /// designer controls exist.
        /// </summary>
        public USP41MinWeighOffline()
        {
            // Reset GetFormatedText boolean on on DataGridViewNumericUpDownCell
            LARSII.DataGridViewElements.DataGridViewNumericUpDownCell.ResetPaintingNumericUpDown();

            testResult = new USP41MinWeighOfflineTestResult();
            testResult.MinWeighSettings.OnlineMode = onlineMode;

            testDataCollection = new USP41TestDataCollection();
            uspCertificate = new PRIRONOR.Lars.Usp41Certificate.UspCertificate();

            eccentricityTestResult = new USP41EccentricityTestResult();
            linearityTestResult = new USP41LinearityAbsoluteTestResult();
            sensitivityTestResult = new USP41LinearityAbsoluteTestResult();
            // The weight sets are read from Data/WeightSet.xml under the application data root.
            WeightSet = PRIRONOR.Lars.Core.TestWeight.ReadWeightSets(System.IO.Path.Combine(LarsApplication.DataFolderRoot, "Data", "WeightSet.xml"));

            // Init repeatability flags
            testResult.MinWeighSettings.RepeatabilityAtLeastOneDone = new bool[3];

            // Create settings page
            pageTareSettings = new USP41TareSettings(onlineMode, testResult.MinWeighSettings, testDataCollection, WeightSet, uspCertificate);

            // Create 3 Tare Pages
            pageTareTest[0] = new USP41TareTest(USP41TareGroup.MainTare, testResult.MinWeighSettings, testDataCollection, uspCertificate);
            // Each tare page gets its own tare group but the same settings, data collection and
            // certificate, so completion is tracked centrally per group.
            pageTareTest[1] = new USP41TareTest(USP41TareGroup.Tare2, testResult.MinWeighSettings, testDataCollection, uspCertificate);
            pageTareTest[2] = new USP41TareTest(USP41TareGroup.Tare3, testResult.MinWeighSettings, testDataCollection, uspCertificate);

            // Add eccentricity page
            moduleTestEccentricity = new USP41TestEccentricity(new object[] { onlineMode, testResult.MinWeighSettings, eccentricityTestResult, uspCertificate });
            moduleTestEccentricity.ComInterfaceRequiredNotRequired = true;

            // Add linearity page
            moduleTestLinearity = new USP41TestLinearity(new object[] { onlineMode, testResult.MinWeighSettings, linearityTestResult, WeightSet, uspCertificate });
            moduleTestLinearity.ComInterfaceRequiredNotRequired = true;

            // Add sensitivity page
            moduleTestSensitivity = new USP41TestLinearity(new object[] { onlineMode, testResult.MinWeighSettings, sensitivityTestResult, WeightSet, uspCertificate });
            moduleTestSensitivity.ComInterfaceRequiredNotRequired = true;

            // Create certificate page
            pageTareCertificate = new USP41Certificate(testResult.MinWeighSettings, testDataCollection, uspCertificate);
            // Closing the certificate page closes this whole module with the same close method.
            pageTareCertificate.CertificateOfflineClosed += new ModuleClosedNotification(PageTareCertificate_CertificateClosed);

            // Starts unlocked, so the first lock only records state and does not invalidate
            // anything.
            pageTareSettingsIsLocked = false;

            // show user interface
            Initialize();

            // Runs after Initialize has disabled all tare pages and re-enables them from the
            // current NumberOfTares.
            ToggleTarePageState();

            pageTareSettings.NumberOfTaresChanged += new EventHandler(PageTareSettings_NumberOfTaresChanged);
            pageTareSettings.SettingsLockChanged += new EventHandler(PageTareSettings_SettingsLockChanged);
            pageTareSettings.AccuracyTestSelectionChanged += new EventHandler(PageTareSettings_AccuracyTestSelectionChanged);

            // Brings the accuracy pages in line with the current selection, since the handler only
            // reacts to later changes.
            AccuracyTestSelectionChanged();
        }

        void PageTareCertificate_CertificateClosed(object sender, ModuleClosedEventArgs e)
        {
            Close(e.Method);
        } 
        #endregion

        #region ILarsModule
        public event ModuleClosedNotification ModuleClosed;

        /// <summary>
        /// Only the linearity and sensitivity modules are ended here. The parent form must be a
        /// MainForm; the cast fails otherwise.
        /// </summary>
        public void Close(ModuleCloseMethod method)
        {
            moduleTestLinearity.EndFunction();
            moduleTestSensitivity.EndFunction();

            ((MainForm)ParentForm).HideModule();
            // The event has no subscribers until a host attaches one, so the null check prevents a
            // NullReferenceException.
            if (ModuleClosed != null)
            {
                ModuleClosed(this, new ModuleClosedEventArgs(method));
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Escape is treated the same as the Cancel button.
        /// </summary>
        public void ProcessEscapeKey()
        {
            Close(ModuleCloseMethod.Cancel);
        }

        /// <summary>
        /// InitializeComponent must run first because the designer tab pages are null until it
        /// creates them.
        /// </summary>
        public void Initialize()
        {
            // Call designer function to layout default items
            InitializeComponent();

            // Add settings page
            pageSettings.Controls.Add(pageTareSettings.TareSettingsPage);

            // Add Tare pages
            pageTare1.Controls.Add(pageTareTest[0].TareTestPage);
            pageTare2.Controls.Add(pageTareTest[1].TareTestPage);
            pageTare3.Controls.Add(pageTareTest[2].TareTestPage);

            // Add linearity page            
            pageLinearity.Controls.Add(moduleTestLinearity);
            moduleTestLinearity.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            // Fill docking makes the module take the whole area of its tab page.
            moduleTestLinearity.Dock = DockStyle.Fill;

            // Add Eccentricity page
            pageEccentricity.Controls.Add(moduleTestEccentricity);
            moduleTestEccentricity.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            moduleTestEccentricity.Dock = DockStyle.Fill;

            // Add sensitivity page
            pageSensitivity.Controls.Add(moduleTestSensitivity);
            moduleTestSensitivity.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            moduleTestSensitivity.Dock = DockStyle.Fill;

            // Add certificate page
            pageCertificate.Controls.Add(pageTareCertificate.TareCertificatePage);

            // Tare pages will be enabled by event from page settings
            // default hide all tare pages

            pageTare1.PageEnabled = false;
            // All tare pages start disabled; ToggleTarePageState enables the right number
            // afterwards.
            pageTare2.PageEnabled = false;
            pageTare3.PageEnabled = false;
        }

        /// <summary>
        /// Maps the zero-based NumberOfTares to a count of enabled pages. For example,
        /// NumberOfTares = 1 gives numTares = 2, which enables Tare 1 and Tare 2 and disables Tare
        /// 3. Tare 1 is enabled for any value of 0 or more.
        /// </summary>
        private void ToggleTarePageState() 
        {
            int numTares;

            // NumberOfTares ranges from 0 to 2, we need number between 1 to 3
            numTares = testResult.MinWeighSettings.NumberOfTares + 1;
            pageTare1.PageEnabled = numTares >= 1;
            pageTare2.PageEnabled = numTares >= 2;
            pageTare3.PageEnabled = numTares >= 3;
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Ignores senders that are not a CheckButton, without updating the stored lock state.
        /// Locking only records the new state. A change from locked to unlocked discards all tare
        /// and accuracy results, because they depend on the settings that can now be edited.
        /// </summary>
        void PageTareSettings_SettingsLockChanged(object sender, EventArgs e)
        {
            CheckButton button = sender as CheckButton;
            if (button != null)
            {
                if (pageTareSettingsIsLocked == true && button.Checked == false)
                {
                    // The dirty flag is cleared after invalidation so the empty collection is not
                    // treated as having unsaved changes.
                    testDataCollection.InvalidateAllTestData();
                    testDataCollection.IsCollectionDirty = false;

                    // Loops over all three tare pages whatever NumberOfTares is, so disabled tare
                    // groups are reset as well.
                    for (int index = 0; index < 3; index++)
                    {
                        pageTareTest[index].InvalidateTest();
                        testResult.MinWeighSettings.RepeatabilityTestStatus[index] = USP41AccuracyTestStatus.NotTested;
                    }

                    InvalidateAccuracyTestData();
                    // Forces the proceed-to-accuracy prompt to appear again after the settings are
                    // re-locked.
                    proceedToAccuracyTest = false;
                    testResult.MinWeighSettings.USP41CertificateCreated = false;
                }

                // Recorded last so that the comparison above sees the previous state.
                pageTareSettingsIsLocked = button.Checked;
            }
        }

        /// <summary>
        /// Resets the linearity, eccentricity and sensitivity statuses to NotTested. For
        /// eccentricity only the status is reset here.
        /// </summary>
        private void InvalidateAccuracyTestData()
        {
            linearityTestResult.ListOfMeasurements.Clear();
            testResult.MinWeighSettings.LinearityTestStatus = USP41AccuracyTestStatus.NotTested;
            testResult.MinWeighSettings.EccentricityTestStatus = USP41AccuracyTestStatus.NotTested;
            testResult.MinWeighSettings.SensitivityTestStatus = USP41AccuracyTestStatus.NotTested; 
            sensitivityTestResult.ListOfMeasurements.Clear();
            testResult.MinWeighSettings.SensitivityTestStatus = USP41AccuracyTestStatus.NotTested;
        }

        void PageTareSettings_NumberOfTaresChanged(object sender, EventArgs e)
        {
            ToggleTarePageState();
        }

        /// <summary>
        /// Every time user click on new page, check if the settings are locked and the required tests are completed.
        /// If not, send back to the page that isn't completed.
        /// 
        /// If page is Certificate, check if all page is closed, if not send back to which page isn't closed.
        /// </summary>
        private void TabMinWeigh_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // While the settings are unlocked, every tab change is cancelled, including a move to
            // the settings page itself.
            if (pageTareSettings.Locked == false)
            {
                XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDS_MINW_TARA_NOTLOCKED"), LanguageHelper.LarsII,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                e.Cancel = true;
                return;
            }

            bool proceed;

            // Tare 2 is reachable only after the main tare has at least one completed test.
            // Otherwise the user is sent back to Tare 1 and the message is formatted with 1.
            if (e.Page.Name == "pageTare2")
            {
                proceed = true;

                if (testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.MainTare) == false)
                {
                    proceedToAccuracyTest = false;
                    proceed = false;
                }

                if (proceed == false)
                {
                    XtraMessageBox.Show(ParentForm, String.Format(LanguageHelper.GetCaption("ID_MSG_COMPLETETARETESTTOPROCEED"), 1),
                        LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    tabMinWeigh.SelectedTabPage = this.pageTare1;
                    return;
                }
            }

            // Checks the tare groups in order and reports the first incomplete one. For example,
            // if the main tare is done but Tare 2 is not, tareNum = 2 and the user is redirected
            // to pageTare2.
            if (e.Page.Name == "pageTare3")
            {
                proceed = true;
                int tareNum = 0;
                XtraTabPage page = null;

                if (testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.MainTare) == false)
                {
                    proceedToAccuracyTest = false;
                    proceed = false;
                    tareNum = 1;
                    page = this.pageTare1;
                }

                if (proceed == true && testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.Tare2) == false)
                {
                    proceedToAccuracyTest = false;
                    proceed = false;
                    page = this.pageTare2;
                    tareNum = 2;
                }

                if (proceed == false)
                {
                    XtraMessageBox.Show(ParentForm, String.Format(LanguageHelper.GetCaption("ID_MSG_COMPLETETARETESTTOPROCEED"), tareNum),
                        LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    tabMinWeigh.SelectedTabPage = page;
                    return;
                }
            }

            // Every tab page received one control in Initialize, so Controls[0] exists. The tare
            // groups this requires depend on NumberOfTares: with 0 only the main tare, with 1 the
            // main tare and Tare 2, and with 2 all three.
            if (e.Page.Controls[0] is IUSP41Function)
            {
                proceed = true;

                XtraTabPage page = null;

                int tareNum = 0;

                if (testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.MainTare) == false)
                {
                    proceed = false;
                    page = this.pageTare1;
                    tareNum = 1;
                }

                // NumberOfTares > 0 means at least two tare groups are configured, so Tare 2 must
                // also have a completed test.
                if (proceed == true && testResult.MinWeighSettings.NumberOfTares > 0 &&
                    testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.Tare2) == false)
                {
                    proceed = false;
                    page = this.pageTare2;
                    tareNum = 2;
                }

                if (proceed == true && testResult.MinWeighSettings.NumberOfTares > 1 &&
                    testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.Tare3) == false)
                {
                    proceed = false;
                    page = this.pageTare3;
                    tareNum = 3;
                }

                if (proceed == false)
                {
                    XtraMessageBox.Show(ParentForm, String.Format(LanguageHelper.GetCaption("ID_MSG_COMPLETETARETESTTODOACCURACY"), tareNum),
                        LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    tabMinWeigh.SelectedTabPage = page;
                    return;
                }

                // The confirmation is asked only once per lock cycle. Answering No cancels the
                // change and leaves proceedToAccuracyTest false, so the prompt returns on the next
                // attempt.
                if (proceedToAccuracyTest == false)
                {
                    if (XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_MSG_PROCEEDTOACCURACYTEST"), LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }

                    proceedToAccuracyTest = true;
                }
            }

            // The certificate needs the required tare groups and then passed accuracy tests.
            // Eccentricity counts only when selected, and exactly one of linearity or sensitivity
            // is required, matching the pages enabled in AccuracyTestSelectionChanged. A test not
            // yet completed blocks; a completed one goes on the certificate passed or failed.
            if (e.Page == this.pageCertificate)
            {
                proceed = true;

                XtraTabPage page = null;

                int tareNum = 0;

                if (testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.MainTare) == false)
                {
                    proceed = false;
                    page = this.pageTare1;
                    tareNum = 1;
                }
                // Same tare-group requirements as for accuracy pages, but reported with the
                // certificate-specific message.
                if (proceed == true && testResult.MinWeighSettings.NumberOfTares > 0
                    && testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.Tare2) == false)
                {
                    proceed = false;
                    page = this.pageTare2;
                    tareNum = 2;
                }

                if (proceed == true && testResult.MinWeighSettings.NumberOfTares > 1
                    && testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.Tare3) == false)
                {
                    proceed = false;
                    page = this.pageTare3;
                    tareNum = 3;
                }

                if (proceed == false)
                {
                    XtraMessageBox.Show(ParentForm, String.Format(LanguageHelper.GetCaption("ID_MSG_COMPLETETARETESTTOCERT"), tareNum),
                        LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    tabMinWeigh.SelectedTabPage = page;
                    return;
                }

                // Each required accuracy test must have the status Passed. Any other status,
                // including NotTested, cancels the change and redirects the user to that test's
                // page.
                if (proceed)
                {
                    if (testResult.MinWeighSettings.DoEccentricity == true &&
                        testResult.MinWeighSettings.EccentricityTestStatus != USP41AccuracyTestStatus.Passed)
                    {
                        proceed = false;
                        page = this.pageEccentricity;
                    }
                    
                    if (proceed == true && testResult.MinWeighSettings.DoLinearity == true &&
                        testResult.MinWeighSettings.LinearityTestStatus != USP41AccuracyTestStatus.Passed)
                    {
                        proceed = false;
                        page = this.pageLinearity;
                    }

                    // With DoLinearity false, sensitivity is the required test, which matches the
                    // pages enabled in AccuracyTestSelectionChanged.
                    if (proceed == true && testResult.MinWeighSettings.DoLinearity == false &&
                        testResult.MinWeighSettings.SensitivityTestStatus != USP41AccuracyTestStatus.Passed)
                    {
                        proceed = false;
                        page = this.pageSensitivity;
                    }
                }

                if (proceed == false)
                {
                    // Unlike the tare messages, this message takes no tare number.
                    XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_MSG_COMPLETEACCURACYTOCERT"),
                        LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    tabMinWeigh.SelectedTabPage = page;
                    return;
                }

                // The certificate is started only after every check above has passed.
                pageTareCertificate.Start();
            }

            // Reached only when no check cancelled the change, so the function of the target
            // page's module is started only on pages the user is allowed to open.
            if (e.Page.Controls[0] is IUSP41Function)
            {
                IUSP41Function function = e.Page.Controls[0] as IUSP41Function;
                if (function != null)
                    function.StartFunction();

            }
        }

        void PageTareSettings_AccuracyTestSelectionChanged(object sender, EventArgs e)
        {
            AccuracyTestSelectionChanged();
        }

        /// <summary>
        /// Linearity and sensitivity are mutually exclusive, and exactly one of them is enabled.
        /// Eccentricity is enabled independently of both.
        /// </summary>
        private void AccuracyTestSelectionChanged()
        {
            pageEccentricity.PageEnabled = testResult.MinWeighSettings.DoEccentricity;
            pageLinearity.PageEnabled = testResult.MinWeighSettings.DoLinearity;
            pageSensitivity.PageEnabled = !testResult.MinWeighSettings.DoLinearity;   
        }

        #endregion

        #region Copy & Paste

        /// <summary>
        /// Dispatch order: a nested module handles the copy itself, then the numeric up-down
        /// editor's inner TextBox at Controls[1], then a plain TextBox. Any other active control
        /// does nothing.
        /// </summary>
        public override void ApplyCopyToActiveControl()
        {
            // module?
            LarsModuleBase module = ActiveControl as LarsModuleBase;
            if (module != null)
            {
                module.ApplyCopyToActiveControl();
                return;
            }

            // DataGridViewNumericUpDownEditingControl?
            LARSII.DataGridViewElements.DataGridViewNumericUpDownEditingControl editingControl 
                = ActiveControl as LARSII.DataGridViewElements.DataGridViewNumericUpDownEditingControl;
            if (editingControl != null)
            {
                ((TextBox)editingControl.Controls[1]).Copy();
                return;
            }

            // TextBox?
            TextBox textBox = ActiveControl as TextBox;
            if (textBox != null)
            {
                textBox.Copy();
                return;
            }
        }

        public override void ApplyPasteToActiveControl()
        {
            // module?
            LarsModuleBase module = ActiveControl as LarsModuleBase;
            if (module != null)
            {
                module.ApplyPasteToActiveControl();
                return;
            }

            // DataGridViewNumericUpDownEditingControl?
            LARSII.DataGridViewElements.DataGridViewNumericUpDownEditingControl editingControl 
                = ActiveControl as LARSII.DataGridViewElements.DataGridViewNumericUpDownEditingControl;
            if (editingControl != null)
            {
                TextBox tb = editingControl.Controls[1] as TextBox;
                tb.Paste();
                // After pasting, the inner TextBox text is copied back to the editing control so
                // the cell sees the new value. Copy leaves the text unchanged and needs no such
                // step.
                editingControl.Text = tb.Text;
                return;
            }

            // TextBox?
            TextBox textBox = ActiveControl as TextBox;
            if (textBox != null)
            {
                textBox.Paste();
                return;
            }
        }

        public override void ApplyCutToActiveControl()
        {
            // module?
            LarsModuleBase module = ActiveControl as LarsModuleBase;
            if (module != null)
            {
                module.ApplyCutToActiveControl();
                return;
            }

            // DataGridViewNumericUpDownEditingControl?
            LARSII.DataGridViewElements.DataGridViewNumericUpDownEditingControl editingControl 
                = ActiveControl as LARSII.DataGridViewElements.DataGridViewNumericUpDownEditingControl;
            if (editingControl != null)
            {
                TextBox tb = editingControl.Controls[1] as TextBox;
                tb.Cut();
                // Same write-back as for paste, because cutting removes text from the inner
                // TextBox.
                editingControl.Text = tb.Text;
                return;
            }

            // TextBox?
            TextBox textBox = ActiveControl as TextBox;
            if (textBox != null)
            {
                textBox.Cut();
                return;
            }
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Closes the whole module with Cancel, the same way as the Escape key.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close(ModuleCloseMethod.Cancel);
        } 
        #endregion
    }
}
