/*
 * Runs a minimum weighing test as a tabbed wizard with pages for activation, settings, up to three
 * tare tests, eccentricity, linearity or sensitivity, and a certificate. The constructor builds
 * one test result and one certificate object and hands the same instances to every page control,
 * so all pages read and write shared data; Initialize then places the controls into the tab pages.
 * On Load the tabs are hidden while OnStringReceived runs a small handshake state machine with the
 * device, and when the timeout fires the tabs are shown and the activation page is started.
 * SelectedPageChanging blocks navigation until settings are locked, tare tests are done and
 * accuracy tests are complete, while SelectedPageChanged ends the function of the page being left
 * and starts the function of the page being entered. Close ends every page, notifies listeners,
 * may send a stored M07 setting back to the device and unhooks the timeout and the receive
 * handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using LARSII.DataGridViewElements;
using LARSII.Language;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.DevicePackage.Devices;
using LARSII.Properties;
using PRIRONOR.Lars.Usp41Certificate;

namespace LARSII.Modules
{
	/// <summary>
	///	Form to run a USP 41 minimum weigh tests
	/// </summary>
	public partial class USP41MinWeighModule : LarsModuleBase, ILarsModule
	{
		private USP41MinWeightActivate pageMinWeighActivate;
		protected USP41TareSettingsOnline pageTareSettings;
		/// <summary>
		/// Three tare test pages, filled in the order Tare1, Tare2, Tare3; Initialize puts index 0,
		/// 1 and 2 into pageTare1, pageTare2 and pageTare3.
		/// </summary>
		protected USP41TareTestOnline[] pageTareTest;
		protected USP41CertificateOnline pageTareCertificate;
		protected USP41TestDataCollection testDataCollection;
		protected USP41MinWeighOnlineTestResult testResult;
		
		private USP41TestEccentricity pageTestEccentricity;
		private USP41TestLinearity pageTestLinearity;
		/// <summary>
		/// Uses the same control type as the linearity page but has its own result object,
		/// sensitivityTestResult, so the two pages never share measurements.
		/// </summary>
		private USP41TestLinearity pageTestSensitivity;

		private USP41EccentricityTestResult eccentricityTestResult;
		private USP41LinearityAbsoluteTestResult linearityTestResult;
		private USP41LinearityAbsoluteTestResult sensitivityTestResult;

		/// <summary>
		/// First device reply starting with "M07", stored in handshake state 0. Close sends it back
		/// only if it starts with "M07 A"; it stays empty if no such reply arrived.
		/// </summary>
		private string m07Response = string.Empty;

		/// <summary>
		/// Last Checked state of the settings lock button seen by
		/// PageTareSettings_SettingsLockChanged; only a change from true to false invalidates test
		/// data.
		/// </summary>
		private bool pageTareSettingsIsLocked = false;

		/// <summary>
		/// Indicates if the modul is running in online or offline mode.
		/// </summary>
		protected bool onlineMode = true;

		/// <summary>
		/// Handshake state for OnStringReceived: 0 waits for the M07 reply, 1 follows the sent "M07
		/// 0", 2 waits for replies to the mode switch, 3 follows the sent "XM0000" on PUP, and 4
		/// waits for the timeout. States 3 and 4 have no case, so received strings are ignored in
		/// those states.
		/// </summary>
		private int initState = 0;
		
		/// <summary>
		/// Created lazily in OnStringReceived or replaced in SwitchToUserMode; when it expires,
		/// Timeout_Timeout ends the handshake.
		/// </summary>
		private Timeout timeout;
		/// <summary>
		/// Modal-looking form shown while the device switches mode; ShowHideChildForm sets it and
		/// clears it.
		/// </summary>
		private SwitchModeForm childForm;

		/// <summary>
		/// The list contains all weignts, which are used during one minimum weight
		/// test procedure. It is a combination of selected weights from <c>WeightSetList</c>.
		/// May be empty initially.
		/// </summary>
		protected BindingList<TestWeightSet> WeightSet;

		/// <summary>
		/// USP 41 Certificate.
		/// </summary>
		protected UspCertificate uspCertificate;

		/// <summary>
		/// Proceed to accuracy test.
		/// </summary>
		private bool proceedToAccuracyTest = false;
		/// <summary>
		/// Delegate for async call of ShowChildForm method.
		/// </summary>
		private delegate bool DelShowChildForm(bool show);

		/// <summary>
		/// Delegate for async call of ShowHideTabMinWeigh method.
		/// </summary>
		private delegate void DelShowHideTabMinWeigh(bool show);


		/// <summary>
		/// Order matters: the result and the pages must exist before Initialize adds them to tab
		/// pages, and Initialize must run before tabMinWeigh is used, because InitializeComponent
		/// creates it.
		/// </summary>
		public USP41MinWeighModule()
		{
			/// called in order to hide the spin and arrows from being displayed on the tare test grid cells
			DataGridViewNumericUpDownCell.ResetPaintingNumericUpDown();
			this.testResult = new USP41MinWeighOnlineTestResult();
			
			ModelParams modelParams = ToleranceTable.Instance.ModelParams;
			if (modelParams != null)
			{
				// CurrentIndex is set to 0, 1 and 2 before MinWeighSettings is written, so the
				// model's range type, capacities and resolutions are written while each tare group
				// index is current. If the model parameters are null, the settings keep their
				// defaults.
				for (int tareGroup = 0; tareGroup < 3; tareGroup++)
				{
					this.testResult.CurrentIndex = tareGroup;
					this.testResult.MinWeighSettings.MinWeighBalanceData.RangeType = modelParams.RangeType;
					this.testResult.MinWeighSettings.MinWeighBalanceData.MaxCapacity1 = modelParams.Capacity1;
					this.testResult.MinWeighSettings.MinWeighBalanceData.MaxCapacity2 = modelParams.Capacity2;
					this.testResult.MinWeighSettings.MinWeighBalanceData.Repeatability1 = modelParams.Resolution1;
					this.testResult.MinWeighSettings.MinWeighBalanceData.Repeatability2 = modelParams.Resolution2;
					this.testResult.MinWeighSettings.OnlineMode = this.onlineMode;
				}
				// Resetting to 0 makes the first tare group current for everything that is built
				// below.
				testResult.CurrentIndex = 0;
			}

			uspCertificate = new UspCertificate();

			// One weight set list is read from Data/WeightSet.xml under the data folder root and
			// shared by the settings, linearity and sensitivity pages.
			WeightSet = TestWeight.ReadWeightSets(System.IO.Path.Combine(LarsApplication.DataFolderRoot, "Data", "WeightSet.xml"));
			eccentricityTestResult = new USP41EccentricityTestResult();
			linearityTestResult = new USP41LinearityAbsoluteTestResult();
			sensitivityTestResult = new USP41LinearityAbsoluteTestResult();
			// Taken from testResult rather than created, so the certificate page and the
			// navigation checks see the same collection the tare pages fill.
			testDataCollection = this.testResult.TestDataCollection;
			pageMinWeighActivate = new USP41MinWeightActivate();
			// Every page gets the same testResult and uspCertificate instances; data entered on
			// one page is visible to the others without copying.
			pageTareSettings = new USP41TareSettingsOnline(onlineMode, testResult, WeightSet, uspCertificate);
			pageTareTest = new USP41TareTestOnline[]
			{
				new USP41TareTestOnline(USP41TareGroup.Tare1, testResult, uspCertificate),
				new USP41TareTestOnline(USP41TareGroup.Tare2, testResult, uspCertificate),
				new USP41TareTestOnline(USP41TareGroup.Tare3, testResult, uspCertificate)
			};
			pageTestEccentricity = new USP41TestEccentricity(onlineMode, testResult.MinWeighSettings, eccentricityTestResult, uspCertificate, testResult);
			pageTestLinearity = new USP41TestLinearity(onlineMode, testResult.MinWeighSettings, linearityTestResult, WeightSet, uspCertificate, testResult);
			pageTestSensitivity = new USP41TestLinearity(onlineMode, testResult.MinWeighSettings, sensitivityTestResult, WeightSet, uspCertificate, testResult);
			pageTareCertificate = new USP41CertificateOnline(testResult, this.testDataCollection, uspCertificate);
			// When the certificate page reports it has closed, the whole module closes with Ok.
			pageTareCertificate.CertificateOnlineClosed += new ModuleClosedNotification(pageTareCertificate_CertificateOnlineClosed);
			Initialize();

			// The first tab caption depends on the device platform: RoyalDump uses the activate
			// caption, all others the methods caption.
			if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.RoyalDump)
			{
				tabMinWeigh.TabPages[0].Text = LanguageHelper.GetCaption("tabActivate");
			}
			else
			{
				tabMinWeigh.TabPages[0].Text = LanguageHelper.GetCaption("tabMethods");
			}

			// Must follow Initialize, which disables all three tare pages, so the enabled pages
			// match NumberOfTares from the start.
			ToggleTarePageState();
			pageTareSettings.NumberOfTaresChanged += new EventHandler(PageTareSettings_NumberOfTaresChanged);
			pageTareSettings.SettingsLockChanged += new EventHandler(PageTareSettings_SettingsLockChanged);
			pageTareSettings.AccuracyTestSelectionChanged += new EventHandler(PageTareSettings_AccuracyTestSelectionChanged);
			// Syncs the eccentricity, linearity and sensitivity pages with the current selection
			// before any event fires.
			this.AccuracyTestSelectionChanged();
			this.proceedToAccuracyTest = false;
		}

        protected void pageTareCertificate_CertificateOnlineClosed(object sender, ModuleClosedEventArgs e)
        {
            Close(ModuleCloseMethod.Ok);
        }
        
		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			// The activation page is closed with Cancel first, then the module itself goes through
			// the full Close sequence.
			pageMinWeighActivate.Close(ModuleCloseMethod.Cancel);
			Close(ModuleCloseMethod.Cancel);
		}

		public event ModuleClosedNotification ModuleClosed = null;

		/// <summary>
		/// Ends the function of every page, including pages that were never started, before hiding
		/// the module and raising ModuleClosed.
		/// </summary>
		public void Close(ModuleCloseMethod method)
		{
			this.pageMinWeighActivate.EndFunction();
			pageTareSettings.EndFunction();
			pageTareTest[0].EndFunction();
			pageTareTest[1].EndFunction();
			pageTareTest[2].EndFunction();
			pageTestEccentricity.EndFunction();
			pageTestLinearity.EndFunction();
			pageTestSensitivity.EndFunction();
			pageTareCertificate.EndFunction();


			((MainForm)this.ParentForm).HideModule();
			if (this.ModuleClosed != null)
			{
				this.ModuleClosed(this, new ModuleClosedEventArgs(method));
			}

			// Sends the stored reply back with the "M07 A" prefix replaced by "M07". Example: a
			// stored "M07 A 1" gives Substring(5) = " 1", so "M07 1" is sent.
			if (this.m07Response != string.Empty && this.m07Response.StartsWith("M07 A"))
			{
				DeviceManager.Instance.CurrentDevice.Interface.Send("M07" + this.m07Response.Substring("M07 A".Length));
			}

			// Unhooking the handler before deleting keeps a late expiry from restarting the
			// handshake after the module has closed.
			if (this.timeout != null)
			{
				this.timeout.TimeoutHandler -= this.Timeout_Timeout;
				this.timeout.DeleteTimeout();
			}
			DeviceManager.Instance.CurrentDevice.Interface.StringReceived -= this.OnStringReceived;
		}

		public void ProcessEscapeKey()
		{
			this.Close(ModuleCloseMethod.Cancel);
		}

		protected void PageTareSettings_AccuracyTestSelectionChanged(object sender, System.EventArgs e)
		{
			AccuracyTestSelectionChanged();
		}

		/// <summary>
		/// Linearity and sensitivity are mutually exclusive: exactly one of the two pages is
		/// enabled, chosen by DoLinearity. Eccentricity is enabled independently.
		/// </summary>
		private void AccuracyTestSelectionChanged()
		{
			pageEccentricity.PageEnabled = this.testResult.MinWeighSettings.DoEccentricity;
			pageLinearity.PageEnabled = this.testResult.MinWeighSettings.DoLinearity;
			pageSensitivity.PageEnabled = !this.testResult.MinWeighSettings.DoLinearity;
		}

		/// <summary>
		/// Valid indexes are 0 to 2, matching the three tare groups; any other value throws an
		/// index exception.
		/// </summary>
		public USP41TareTestOnline GetPageTareTest(int index)
		{
			return pageTareTest[index];
		}

		public void Initialize()
		{
			InitializeComponent();
			this.pageActivate.Controls.Add(pageMinWeighActivate);
			pageSettings.Controls.Add(pageTareSettings);
			pageTare1.Controls.Add(pageTareTest[0]);
			pageTare2.Controls.Add(pageTareTest[1]);
			pageTare3.Controls.Add(pageTareTest[2]);
			pageEccentricity.Controls.Add(pageTestEccentricity);
			pageLinearity.Controls.Add(pageTestLinearity);
			pageSensitivity.Controls.Add(pageTestSensitivity);
			pageCertificate.Controls.Add(pageTareCertificate);

			pageMinWeighActivate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pageMinWeighActivate.Dock = DockStyle.Fill;
			pageTareSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pageTareSettings.Dock = DockStyle.Fill;
			pageTareTest[0].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pageTareTest[0].Dock = DockStyle.Fill;
			pageTareTest[1].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pageTareTest[1].Dock = DockStyle.Fill;
			pageTareTest[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pageTareTest[2].Dock = DockStyle.Fill;

			pageEccentricity.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pageEccentricity.Dock = DockStyle.Fill;

			pageLinearity.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pageLinearity.Dock = DockStyle.Fill;

			pageSensitivity.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pageSensitivity.Dock = DockStyle.Fill;

			pageTareCertificate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pageTareCertificate.Dock = DockStyle.Fill;

			// Scrolling is moved from the inner tare control to the tab page: the control stops
			// scrolling, and the page scrolls with a minimum size equal to the control's size.
			pageTareTest[0].TareTestPage.AutoScroll = false;
			pageTare1.AutoScroll = true;
			pageTare1.AutoScrollMinSize = pageTareTest[0].Size;
			pageTareTest[1].TareTestPage.AutoScroll = false;
			pageTare2.AutoScroll = true;
			pageTare2.AutoScrollMinSize = pageTareTest[1].Size;
			pageTareTest[2].TareTestPage.AutoScroll = false;
			pageTare3.AutoScroll = true;
			pageTare3.AutoScrollMinSize = pageTareTest[2].Size;

			// All tare pages start disabled; ToggleTarePageState enables them according to
			// NumberOfTares.
			pageTare1.PageEnabled = false;
			pageTare2.PageEnabled = false;
			pageTare3.PageEnabled = false;
		}

		private void ToggleTarePageState()
		{
			// NumberOfTares counts from zero, so one is added. Example: NumberOfTares 1 gives 2,
			// which enables Tare1 and Tare2 and disables Tare3. Tare1 is enabled for any value of
			// 0 or more.
			int numberOfTares = testResult.MinWeighSettings.NumberOfTares + 1;

			pageTare1.PageEnabled = (numberOfTares >= 1) ? true : false;
			// Each Active flag mirrors its page's enabled state, so the result knows which tare
			// groups take part.
			this.testResult.Tare1Active = pageTare1.PageEnabled;
			pageTare2.PageEnabled = (numberOfTares >= 2) ? true : false;
			this.testResult.Tare2Active = pageTare2.PageEnabled;
			pageTare3.PageEnabled = (numberOfTares >= 3) ? true : false;
			this.testResult.Tare3Active = pageTare3.PageEnabled;
		}

        protected void PageTareSettings_SettingsLockChanged(object sender, System.EventArgs e)
        {
            // Only a CheckButton sender is handled; any other sender is ignored and the lock state
            // is not recorded.
            CheckButton button = sender as CheckButton;

            if (button != null)
            {
                // Unlocking settings that were locked discards everything measured under them: all
                // tare data, each tare page, all three repeatability statuses, accuracy data, the
                // accuracy prompt flag and the certificate flag.
                if (pageTareSettingsIsLocked && !button.Checked)
                {
                    testDataCollection.InvalidateAllTestData();
                    for (int i = 0; i < 3; i++)
                    {
                        pageTareTest[i].InvalidateTest();
                        testResult.MinWeighSettings.RepeatabilityTestStatus[i] = USP41AccuracyTestStatus.None;
                    }
                    InvalidateAccuracyTestData();
					proceedToAccuracyTest = false;
					this.testResult.MinWeighSettings.USP41CertificateCreated = false;
				}
				// Recorded on every change, so locking or a repeated state only updates the flag.
				pageTareSettingsIsLocked = button.Checked;
            }
        }
        private void InvalidateAccuracyTestData()
        {
            // Clears the linearity and sensitivity measurement lists and resets the linearity,
            // eccentricity and sensitivity statuses to None.
            this.linearityTestResult.ListOfMeasurements.Clear();
            this.testResult.MinWeighSettings.LinearityTestStatus = USP41AccuracyTestStatus.None;
            this.testResult.MinWeighSettings.EccentricityTestStatus = USP41AccuracyTestStatus.None;
            this.testResult.MinWeighSettings.SensitivityTestStatus = USP41AccuracyTestStatus.None;

            this.sensitivityTestResult.ListOfMeasurements.Clear();
			this.testResult.MinWeighSettings.SensitivityTestStatus = USP41AccuracyTestStatus.None;
		}

        protected void PageTareSettings_NumberOfTaresChanged(object sender, System.EventArgs e)
		{
			ToggleTarePageState();
		}

		/// <summary>
		/// changing a tab page to one of 4 specific ones
		/// is only possible under certain conditions
		/// these conditions depend on the test data
		/// the page to change into has
		/// </summary>
		private void TabMinWeigh_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
		{
			// Leaving any tare page requires a complete tare test cycle, whatever the target page,
			// including a return to settings.
			if (e.PrevPage == pageTare1 || e.PrevPage == pageTare2 || e.PrevPage == pageTare3)
			{
				if (this.testResult.TestDataCollection.IsTareTestCycleComplete)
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

			// Every page after Settings requires locked settings; otherwise the selection is
			// redirected to the settings page.
			if (e.Page == pageTare1 || e.Page == pageTare2 || e.Page == pageTare3 || e.Page == pageEccentricity ||
				e.Page == pageLinearity || e.Page == pageSensitivity || e.Page == pageCertificate)
			{
				if (!pageTareSettings.Locked)
				{
					XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_MINW_TARA_NOTLOCKED"), LanguageHelper.LarsII);
					tabMinWeigh.SelectedTabPage = this.pageSettings;
					e.Cancel = true;
					return;
				}
			}

			// Leaving an accuracy page is blocked until that page's own test status is Complete.
			if ((e.PrevPage == pageEccentricity && this.testResult.MinWeighSettings.EccentricityTestStatus != USP41AccuracyTestStatus.Complete) ||
				(e.PrevPage == pageLinearity && this.testResult.MinWeighSettings.LinearityTestStatus != USP41AccuracyTestStatus.Complete) ||
				(e.PrevPage == pageSensitivity && this.testResult.MinWeighSettings.SensitivityTestStatus != USP41AccuracyTestStatus.Complete))
			{
				XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_ACCURACYTESTNOTYETCOMPLETE"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
				e.Cancel = true;
				return;
			}

			if (e.Page == pageCertificate)
			{
				if ((e.PrevPage == pageEccentricity && this.testResult.MinWeighSettings.EccentricityTestStatus != USP41AccuracyTestStatus.Complete) ||
					(e.PrevPage == pageLinearity && this.testResult.MinWeighSettings.LinearityTestStatus != USP41AccuracyTestStatus.Complete) ||
					(e.PrevPage == pageSensitivity && this.testResult.MinWeighSettings.SensitivityTestStatus != USP41AccuracyTestStatus.Complete))
				{
					XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_ACCURACYTESTNOTYETCOMPLETE"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
					e.Cancel = true;
					return;
				}

				// RoyalDumpPlus demands here that every selected accuracy test is Complete before
				// the certificate. Every platform then goes on to the tare and accuracy checks
				// below.
				if (DeviceManager.Instance.GetDevicePlatform() == Platforms.RoyalDumpPlus)
				{
					if (((this.testResult.MinWeighSettings.DoEccentricity) && (this.testResult.MinWeighSettings.EccentricityTestStatus != USP41AccuracyTestStatus.Complete)) ||
						((this.testResult.MinWeighSettings.DoLinearity) && (this.testResult.MinWeighSettings.LinearityTestStatus != USP41AccuracyTestStatus.Complete)) ||
						((!this.testResult.MinWeighSettings.DoLinearity) &&
						 (this.testResult.MinWeighSettings.SensitivityTestStatus != USP41AccuracyTestStatus.Complete)))
					{
						XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_COMPLETEACCURACYTOCERT"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						e.Cancel = true;
						return;
					}
				}
			}


			// Tare 1 needs a tare value of at least 0 and a minimum weigh value above 0; otherwise
			// the settings page's inner tab at index 1 is selected.
			if (e.Page == pageTare1)
			{
				if (this.testResult.MinWeighSettings.TareValue1 < 0 || this.testResult.MinWeighSettings.MinWeighValue1 <= 0)
				{
					XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_TAREMINWEIGHINVALID"), LanguageHelper.LarsII);
					this.pageTareSettings.TabControl.SelectedTabPageIndex = 1;
					e.Cancel = true;
					return;
				}
			}

			// Applies to every target page, including Activate and Settings, and cancels without a
			// message of its own here.
			if (!this.pageTareSettings.IsTareValuesValid())
			{
				e.Cancel = true;
				return;
			}

			// Tare 2 needs at least one completed Tare1 test; the message gets the group's enum
			// value plus one as the page number.
			if (e.Page.Name == "pageTare2")
			{
				bool ok = true;
				if (!this.testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.Tare1))
				{
					ok = false;
				}

				if (!ok)
				{
					XtraMessageBox.Show(ParentForm, string.Format(LanguageHelper.GetCaption("ID_MSG_COMPLETETARETESTTOPROCEED"), (int)USP41TareGroup.Tare1 + 1),
						LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.Cancel = true;
					this.tabMinWeigh.SelectedTabPage = this.pageTare1;
					return;
				}
			}

			// Tare 3 checks Tare1 first, then Tare2, and sends the user to the first group without
			// a completed test.
			if (e.Page.Name == "pageTare3")
			{
				bool ok = true;
				int page = 0;
				XtraTabPage gotoPage = null;
				if (!this.testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.Tare1))
				{
					ok = false;
					page = (int)USP41TareGroup.Tare1 + 1;
					gotoPage = this.pageTare1;
				}

				if (ok && !this.testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.Tare2))
				{
					ok = false;
					gotoPage = this.pageTare2;
					page = (int)USP41TareGroup.Tare2 + 1;
				}

				if (!ok)
				{
					XtraMessageBox.Show(this.ParentForm, string.Format(LanguageHelper.GetCaption("ID_MSG_COMPLETETARETESTTOPROCEED"), page),
						LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.Cancel = true;
					this.tabMinWeigh.SelectedTabPage = gotoPage;
					return;
				}
			}

			// Accuracy pages and the certificate need a completed test in each active tare group.
			// Tare2 is checked only when NumberOfTares > 0 and Tare3 only when it is > 1; for
			// example, NumberOfTares 1 checks Tare1 and Tare2 but not Tare3.
			if (e.Page == pageEccentricity || e.Page == pageLinearity || e.Page == pageSensitivity || e.Page == pageCertificate)
			{
				bool ok = true;
				XtraTabPage gotoPage = null;
				int page = 0;
				if (!this.testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.Tare1))
				{
					ok = false;
					gotoPage = this.pageTare1;
					page = (int)USP41TareGroup.Tare1 + 1;
				}

				if (ok && this.testResult.MinWeighSettings.NumberOfTares > 0 && !this.testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.Tare2))
				{
					ok = false;
					gotoPage = this.pageTare2;
					page = (int)USP41TareGroup.Tare2 + 1;
				}

				if (ok && this.testResult.MinWeighSettings.NumberOfTares > 1 && !this.testDataCollection.AtLeastOneTestCompleted(USP41TareGroup.Tare3))
				{
					ok = false;
					gotoPage = this.pageTare3;
					page = (int)USP41TareGroup.Tare3 + 1;
				}

				if (!ok)
				{
					XtraMessageBox.Show(this.ParentForm, string.Format(LanguageHelper.GetCaption("ID_MSG_COMPLETETARETESTTODOACCURACY"), page),
						LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.Cancel = true;
					this.tabMinWeigh.SelectedTabPage = gotoPage;
					return;
				}
				else if (!this.proceedToAccuracyTest && e.Page != pageCertificate)
				{
					// Asked only on the first move into an accuracy page. A Yes sets the flag and
					// returns, so that change skips the check below, and later moves are not asked
					// again until settings are unlocked.
					if (XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_PROCEEDTOACCURACYTEST"), LanguageHelper.LarsII,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						e.Cancel = true;
						return;
					}

					this.proceedToAccuracyTest = true;
					return;
				}

				// On every platform, the certificate needs each selected accuracy test to be
				// Complete: eccentricity if chosen, and linearity or sensitivity depending on
				// DoLinearity.
				if ((e.PrevPage == pageEccentricity && this.testResult.MinWeighSettings.EccentricityTestStatus != USP41AccuracyTestStatus.Complete) ||
					(e.PrevPage == pageLinearity && this.testResult.MinWeighSettings.LinearityTestStatus != USP41AccuracyTestStatus.Complete) ||
					(e.PrevPage == pageSensitivity && this.testResult.MinWeighSettings.SensitivityTestStatus != USP41AccuracyTestStatus.Complete) ||
					(e.Page == pageCertificate && ((this.testResult.MinWeighSettings.DoEccentricity && this.testResult.MinWeighSettings.EccentricityTestStatus != USP41AccuracyTestStatus.Complete) ||
					(this.testResult.MinWeighSettings.DoLinearity && this.testResult.MinWeighSettings.LinearityTestStatus != USP41AccuracyTestStatus.Complete) ||
					(!this.testResult.MinWeighSettings.DoLinearity && this.testResult.MinWeighSettings.SensitivityTestStatus != USP41AccuracyTestStatus.Complete))))
				{
					XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_COMPLETEACCURACYTEST"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
					e.Cancel = true;
				}
			}
		}
		#region Clipboard actions
		/// <summary>
		/// Copy to active control.
		/// </summary>
		public override void ApplyCopyToActiveControl()
		{
			// A nested module that has focus handles the clipboard action itself.
			LarsModuleBase module = this.ActiveControl as LarsModuleBase;
			if (module != null)
			{
				module.ApplyCopyToActiveControl();
				return;
			}

			// For the numeric up/down cell editor, the text box is taken from the editor's
			// Controls at index 1.
			DataGridViewNumericUpDownEditingControl editingControl = this.ActiveControl as DataGridViewNumericUpDownEditingControl;
			if (editingControl != null)
			{
				((TextBox)editingControl.Controls[1]).Copy();
			}
			else
			{
				TextBox textBox = this.ActiveControl as TextBox;
				if (textBox != null)
				{
					textBox.Copy();
				}
			}
		}

		/// <summary>
		/// Paste to active control.
		/// </summary>
		public override void ApplyPasteToActiveControl()
		{
			LarsModuleBase module = this.ActiveControl as LarsModuleBase;
			if (module != null)
			{
				module.ApplyPasteToActiveControl();
				return;
			}

			DataGridViewNumericUpDownEditingControl editingControl = this.ActiveControl as DataGridViewNumericUpDownEditingControl;
			if (editingControl != null)
			{
				TextBox tb = editingControl.Controls[1] as TextBox;
				tb.Paste();
				// After pasting, the editor's Text is set from the inner text box so both hold the
				// pasted text.
				editingControl.Text = tb.Text;
			}
			else
			{
				TextBox textBox = this.ActiveControl as TextBox;
				if (textBox != null)
				{
					textBox.Paste();
				}
			}
		}

		/// <summary>
		/// Cut to active control.
		/// </summary>
		public override void ApplyCutToActiveControl()
		{
			LarsModuleBase module = this.ActiveControl as LarsModuleBase;
			if (module != null)
			{
				module.ApplyCutToActiveControl();
				return;
			}

			DataGridViewNumericUpDownEditingControl editingControl = this.ActiveControl as DataGridViewNumericUpDownEditingControl;
			if (editingControl != null)
			{
				((TextBox)editingControl.Controls[1]).Cut();
			}
			else
			{
				TextBox textBox = this.ActiveControl as TextBox;
				if (textBox != null)
				{
					textBox.Cut();
				}
			}

		}
		#endregion

        private void OnStringReceived(object sender, StringReceivedEventArgs e)
		{
			Console.WriteLine(">>>>>  OnStringReceived state = {0}", this.initState.ToString());
			// Strings starting with "XD11" are ignored in every state.
			if (e.ReceivedString.StartsWith("XD11"))
			{
				return;
			}

			switch (this.initState)
			{
				case 0:
					// Only the first reply starting with "M07" is stored; after "M07 0" is sent,
					// the next string of any kind moves the handshake on from state 1.
					if (e.ReceivedString.StartsWith("M07"))
					{
						this.initState = 1;
						this.m07Response = e.ReceivedString;
						DeviceManager.Instance.CurrentDevice.Interface.Send("M07 0");
						return;
					}

					// Any other first reply skips the M07 step. In service mode the device is
					// switched to user mode; otherwise the state goes to 4 and the handshake ends
					// when the timeout expires.
					if (DeviceManager.Instance.ServiceModeStatus)
					{
						initState = 2;
						this.SwitchToUserMode();
						return;
					}

					initState = 4;
					// The timeout is created and subscribed once and reused; it is stopped before
					// each start, and a start here waits 1000 ms.
					if (this.timeout == null)
					{
						this.timeout = Timeout.CreateTimeout(1);
						this.timeout.TimeoutHandler += this.Timeout_Timeout;
						this.timeout.StopTimeOut();
					}
					this.timeout.StartTimeout(1000);
					return;

				case 1:
					if (DeviceManager.Instance.ServiceModeStatus)
					{
						initState = 2;
						this.SwitchToUserMode();
						return;
					}

					initState = 4;
					if (this.timeout == null)
					{
						this.timeout = Timeout.CreateTimeout(1);
						this.timeout.TimeoutHandler += this.Timeout_Timeout;
						this.timeout.StopTimeOut();
					}
					this.timeout.StartTimeout(1000);
					return;

				case 2: // sendet XP0600
					// Split on spaces, so parms[0] is the command echo and parms[1] is its first
					// argument.
					string[] parms = e.ReceivedString.Split(' ');
					switch (parms[0])
					{
						case "XP0600":
							// On RoyalDump, a reply of "XP0600 A" clears the service flag; the 10
							// s timeout started in SwitchToUserMode then finishes the handshake.
							if (parms[1] == "A")
							{
								if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.RoyalDump)
								{
									// set Flag
									DeviceManager.Instance.ServiceModeStatus = false;
									this.initState = 4;
									return;
								}

							}
							break;

						// On PUP, a reply starting with "I4" clears the service flag and sends
						// XM0000. Other replies leave the state at 2.
						case "I4":
							if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.PUP)
							{
								// set Flag
								DeviceManager.Instance.ServiceModeStatus = false;
								this.initState = 3;
								//Diese Waage braucht eine Produktionsnummer, welche beim Start noch nicht auf jeder Waage vorhanden ist
								//Und damit beim Entwickeln der Waage auch verneint werden kann
								//Daher geben wir in XM0000 auch 4713 mit um so eine Produktionsnummer mitzugeben
								DeviceManager.Instance.CurrentDevice.Interface.Send("XM0000 4713");
							}
							break;
					}
					break;
			}
		}

        protected virtual void USP41MinWeighModule_Load(object sender, EventArgs e)
        {
            // The tabs stay hidden until Timeout_Timeout shows them. The handler is subscribed
            // before M07 is sent, so the reply cannot arrive unseen.
            this.initState = 0;
            ShowHideTabMinWeigh(false);
            DeviceManager.Instance.CurrentDevice.Interface.StringReceived += this.OnStringReceived;
            DeviceManager.Instance.CurrentDevice.Interface.Send("M07");
        }

		private void SwitchToUserMode()
		{
			PRIRONOR.DevicePackage.Devices.Device device = DeviceManager.Instance.CurrentDevice;
				
			// A new timeout replaces the field on each call; removing the handler before adding it
			// keeps it subscribed exactly once on that instance.
			this.timeout = Timeout.CreateTimeout(1);
			this.timeout.TimeoutHandler -= this.Timeout_Timeout;
			this.timeout.TimeoutHandler += this.Timeout_Timeout;
			this.timeout.StopTimeOut();

			// The mode-switch form is shown first; the command sent depends on the platform and
			// the service flag, and each path waits 10000 ms.
			if (ShowHideChildForm(true))
			{
				if (device.BasePlatform == Platforms.RoyalDump)
				{
					device.Interface.Send("XP0600 0");
					this.timeout.StartTimeout(10000);
				}
				else
				{
					if (DeviceManager.Instance.ServiceModeStatus)
					{
						device.Interface.Send("XP0600 0");
					}
					else
					{
						device.Interface.Send("XM0014");
					}
					Console.WriteLine("timeout start: {0}", DateTime.Now.ToLongTimeString());
					this.timeout.StartTimeout(10000);
				}
			}
		}

		private bool ShowHideChildForm(bool show)
		{
			Console.WriteLine("{0} - {1}", show.ToString(), DateTime.Now.ToLongTimeString());
			// Called from the device receive and timeout handlers, so the work is marshalled to
			// the UI thread and its result is returned through Invoke.
			if (this.InvokeRequired)
			{
				return (bool)this.Invoke(new DelShowChildForm(ShowHideChildForm), show);
			}
			else
			{
				if (show)
				{
					this.childForm = new SwitchModeForm();
					this.childForm.StartPosition = FormStartPosition.CenterScreen;
					this.childForm.Show(this.ParentForm);
					// While the mode-switch form is shown, the grandparent control is disabled so
					// the user cannot act on the module.
					this.Parent.Parent.Enabled = false;
					return true;
				}
				else
				{
					// Returns true if a visible form was closed, after re-enabling the grandparent
					// and clearing the BalanceInService data block, and also true if no form was
					// ever shown. It returns false only when a form exists but is not visible,
					// which stops Timeout_Timeout from going on.
					if (this.childForm != null)
					{
						if (this.childForm.Visible)
						{
							this.childForm.Close();
							this.childForm = null;
							this.Parent.Parent.Enabled = true;
							DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(DataID.BalanceInService, false);
							return true;
						}
					}
					else
					{
						return true;
					}
					return false;
				}
			}
		}

		private void TabMinWeigh_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			// Entering any tare test page refreshes the tare vessel bindings on all three tare
			// pages, not only on the one being entered.
			if (e.Page.Controls[0] is USP41TareTestOnline)
			{
				for (int i = 0; i < 3; i++)
				{
					pageTareTest[i].ResetBindingsForTareVessel();
				}
			}

			// Each tab page holds its page control at Controls[0], as added in Initialize; the
			// page being left is ended before the new one is started.
			IUSP41Function tmp = e.PrevPage.Controls[0] as IUSP41Function;
			if (tmp != null)
			{
				tmp.EndFunction();
			}

			tmp = e.Page.Controls[0] as IUSP41Function;
			if (tmp != null)
			{
				tmp.StartFunction();
			}
		}

		private void ShowHideTabMinWeigh(bool show)
		{
			if (this.InvokeRequired)
			{
				// Invoke marshals the call to the UI thread when it comes from a device or timeout
				// thread.
				this.Invoke(new DelShowHideTabMinWeigh(ShowHideTabMinWeigh), show);
			}
			else
			{
				this.tabMinWeigh.Visible = show;
			}
		}

		private void Timeout_Timeout(object sender, TimeoutEventArgs e)
		{
			if (this.timeout != null)
			{
				// The handler is removed and the timer stopped, so the expiry acts only once per
				// handshake.
				this.timeout.TimeoutHandler -= this.Timeout_Timeout;
				this.timeout.StopTimeOut();
			}

			Console.WriteLine("timeout end: {0}", DateTime.Now.ToLongTimeString());
			// On the non-service path no child form exists, so this is true and the module goes on
			// right after the 1000 ms wait.
			if (this.ShowHideChildForm(false))
			{
				// Device strings are no longer handled once the handshake is over; the tabs are
				// shown and the activation page starts its function.
				DeviceManager.Instance.CurrentDevice.Interface.StringReceived -= this.OnStringReceived;
				this.ShowHideTabMinWeigh(true);
				this.pageMinWeighActivate.StartFunction();
			}
		}
	}
}
