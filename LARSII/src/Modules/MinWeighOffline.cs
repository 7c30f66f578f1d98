using System;
using System.Windows.Forms;
using LARSII.Language;
using PRIRONOR.Lars.Core.Tests.MinWeigh;

// ReSharper disable once CheckNamespace
namespace LARSII.Modules
{
	/// <summary>
	/// Offline Min Weigh module
	/// </summary>
	public class MinWeighOffline : LarsModuleBase, ILarsModule
	{
		/// <summary>
		/// The min weigh activation page.
		/// </summary>
		private MinWeightActivate pageMinWeighActivate;

		/// <summary>
		/// The tare settings page.
		/// </summary>
		private TareSettings pageTareSettings;

		/// <summary>
		/// The tare test pages.
		/// </summary>
		private TareTest[] pageTareTest;

		/// <summary>
		/// The tare certificate page.
		/// </summary>
		private TareCertificate pageTareCertificate;

		/// <summary>
		/// The collected test data.
		/// </summary>
		private TestDataCollection testDataCollection;

		/// <summary>
		/// The test result.
		/// </summary>
		private MinWeighOfflineTestResult testResult;

		/// <summary>
		/// Keep the locked state.
		/// </summary>
		private bool pageTareSettingsIsLocked;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.PanelControl panelCommands;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;
		private DevExpress.XtraTab.XtraTabControl tabMinWeigh;
		private DevExpress.XtraTab.XtraTabPage pageTare1;
		private DevExpress.XtraTab.XtraTabPage pageSettings;
		private DevExpress.XtraTab.XtraTabPage pageTare2;
		private DevExpress.XtraTab.XtraTabPage pageTare3;
		private DevExpress.XtraTab.XtraTabPage pageCertificate;

		/// <summary>
		/// Creates a new instance of <see cref="MinWeighOffline"/>.
		/// </summary>
		public MinWeighOffline()
		{
			DataGridViewElements.DataGridViewNumericUpDownCell.ResetPaintingNumericUpDown();

			this.testResult = new MinWeighOfflineTestResult();
			this.testDataCollection = new TestDataCollection();
			this.pageMinWeighActivate = new MinWeightActivate();

			// The settings page, the three test pages and the certificate are all built from the
			// same testResult settings and test data collection.
			this.pageTareSettings = new TareSettings(this.testResult.MinWeighSettings, this.testDataCollection);

			this.pageTareTest = new TareTest[]
				{
					new TareTest(TareGroup.Tare1, this.testResult.MinWeighSettings, this.testDataCollection), new TareTest(TareGroup.Tare2, this.testResult.MinWeighSettings, this.testDataCollection), new TareTest(TareGroup.Tare3, this.testResult.MinWeighSettings, this.testDataCollection)
				};

			this.pageTareCertificate = new TareCertificate(this.testResult.MinWeighSettings, this.testDataCollection);

			this.pageTareSettingsIsLocked = false;

			// Initialize must run first because it creates the tab pages that ToggleTarePageState
			// enables.
			this.Initialize();
			// This overrides the disabled state set in Initialize with the state implied by the
			// current number of tares.
			this.ToggleTarePageState();

			// Handlers are attached only after the initial page state has been set.
			this.pageTareSettings.NumberOfTaresChanged += this.PageTareSettings_NumberOfTaresChanged;
			this.pageTareSettings.SettingsLockChanged += this.PageTareSettings_SettingsLockChanged;
		}

		/// <summary>
		/// Occurs when the module is closed.
		/// </summary>
		public event ModuleClosedNotification ModuleClosed;

		/// <summary>
		/// Closes the module with the given method.
		/// </summary>
		public void Close(ModuleCloseMethod method)
		{
			// request the MainForm module showing the main menu
			((MainForm)ParentForm).HideModule();

			if (this.ModuleClosed != null)
			{
				// inform the MainForm via event that the module is complete
				this.ModuleClosed(this, new ModuleClosedEventArgs(method));
			}
		}

		/// <summary>
		/// Processes pressing of the 'Escape' key.
		/// </summary>
		public void ProcessEscapeKey()
		{
			this.Close(ModuleCloseMethod.Cancel);
		}

		public void Initialize()
		{
			this.InitializeComponent();

			this.pageSettings.Controls.Add(this.pageTareSettings.TareSettingsPage);
			this.pageTare1.Controls.Add(this.pageTareTest[0].TareTestPage);
			this.pageTare2.Controls.Add(this.pageTareTest[1].TareTestPage);
			this.pageTare3.Controls.Add(this.pageTareTest[2].TareTestPage);
			this.pageCertificate.Controls.Add(this.pageTareCertificate.TareCertificatePage);

			// Disable the tare test pages until the number of tares has been set in the Tare Settings page.
			this.pageTare1.PageEnabled = false;
			this.pageTare2.PageEnabled = false;
			this.pageTare3.PageEnabled = false;
		}

		/// <summary>
		/// Toggle the enabled state of the TestPages so that the correct number are available.
		/// </summary>
		private void ToggleTarePageState()
		{
			// Tare1 to Tare3 are enabled for a value of at least 1, 2 and 3 respectively.
			int maxTareIndex = this.testResult.MinWeighSettings.NumberOfTares + 1;

			this.pageTare1.PageEnabled = maxTareIndex >= 1;
			this.pageTare2.PageEnabled = maxTareIndex >= 2;
			this.pageTare3.PageEnabled = maxTareIndex >= 3;
		}

		/// <summary>
		/// Handle any change in the lock state of the tare settings.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void PageTareSettings_SettingsLockChanged(object sender, EventArgs e)
		{
			var checkButton = sender as DevExpress.XtraEditors.CheckButton;
			if (checkButton != null)
			{
				// Test data is discarded only on a locked-to-unlocked transition; locking, or an
				// unchanged state, keeps it.
				if (this.pageTareSettingsIsLocked && !checkButton.Checked)
				{
					// The tare settings have been unlocked
					this.testDataCollection.InvalidateAllTestData();
					// Reset after invalidating so the cleared collection is not left marked dirty.
					this.testDataCollection.IsCollectionDirty = false;

					// Clear all of the Tare Test page data and setup as is new.
					for (int i = 0; i < 3; i++)
					{
						this.pageTareTest[i].InvalidateTest();
					}
				}

				// The previous state must be read above before this update, otherwise an unlock
				// cannot be detected. Senders other than a CheckButton leave it unchanged.
				this.pageTareSettingsIsLocked = checkButton.Checked;
			}
		}

		/// <summary>
		/// Handle a change in the number of tares.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void PageTareSettings_NumberOfTaresChanged(object sender, EventArgs e)
		{
			this.ToggleTarePageState();
		}

		/// <summary>
		/// Handle page changing to disallow this while the user has not filled in the tare settings
		/// to the required state.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DevExpress.XtraTab.TabPageChangingEventArgs"/> instance containing the event data.</param>
		private void TabMinWeigh_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
		{
			// Checks run in this order for every page change, including a change back to Settings:
			// invalid tare values cancel silently, then unlocked settings cancel with a warning.
			if (!this.pageTareSettings.IsTareValuesValid())
			{
				e.Cancel = true;
				return;
			}

			if (!this.pageTareSettings.Locked)
			{
				DevExpress.XtraEditors.XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_MINW_TARA_NOTLOCKED"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				e.Cancel = true;
				return;
			}

			// Only the three tare test pages need a tare-specific check; Settings and Certificate
			// pass once the values are valid and locked.
			if (e.Page != this.pageCertificate && e.Page != this.pageSettings)
			{
				// Any page that is neither Tare 1 nor Tare 2 maps to Tare3 here.
				TareGroup tareGroup = e.Page == this.pageTare1 ? TareGroup.Tare1 : ((e.Page == this.pageTare2) ? TareGroup.Tare2 : TareGroup.Tare3);
				if (!this.pageTareSettings.IsTareMinWeighValueValid(tareGroup))
				{
					e.Cancel = true;
					// Redirecting inside the Changing handler starts a new change to Settings,
					// which skips the tare-specific check above.
					this.tabMinWeigh.SelectedTabPage = this.pageSettings;
				}
			}
		}

		/// <summary>
		/// Copy selected text to clipboard.
		/// </summary>
		public override void ApplyCopyToActiveControl()
		{
			// Forward code to active page if we're on a child page that supports the action.
			LarsModuleBase moduleBase = this.ActiveControl as LarsModuleBase;
			// A child module that handles clipboard actions itself takes precedence over the local
			// handling below.
			if (moduleBase != null)
			{
				moduleBase.ApplyCopyToActiveControl();
			}
			else
			{
				// QU 42801
				var numericUpDownEditingControl = this.ActiveControl as DataGridViewElements.DataGridViewNumericUpDownEditingControl;
				if (numericUpDownEditingControl != null)
				{
					((TextBox)numericUpDownEditingControl.Controls[1]).Copy();
				}
				else
				{
					// a text box e.g. in main dialog use this
					var textBox = this.ActiveControl as TextBox;
					if (textBox != null)
					{
						// copy the selected text from the textBox to the clipboard
						textBox.Copy();
					}
				}
			}
		}

		/// <summary>
		/// Paste selected text from the clipboard.
		/// </summary>
		public override void ApplyPasteToActiveControl()
		{
			// Forward code to active page if we're on a child page that supports the action.
			LarsModuleBase moduleBase = this.ActiveControl as LarsModuleBase;
			if (moduleBase != null)
			{
				moduleBase.ApplyPasteToActiveControl();
			}
			else
			{
				// QU 42801
				DataGridViewElements.DataGridViewNumericUpDownEditingControl numericUpDownEditingControl = this.ActiveControl as DataGridViewElements.DataGridViewNumericUpDownEditingControl;
				if (numericUpDownEditingControl != null)
				{
					// The second child control of the numeric editing control is its text box.
					TextBox innerTextBox = numericUpDownEditingControl.Controls[1] as TextBox;
					innerTextBox.Paste();
					// Copying the text back passes the pasted value on to the editing control.
					numericUpDownEditingControl.Text = innerTextBox.Text;
				}
				else
				{
					// a text box e.g. in main dialog use this
					var textBox = this.ActiveControl as TextBox;
					if (textBox != null)
					{
						// paste the text from clipboard into the textBox
						textBox.Paste();
					}
				}
			}
		}

		/// <summary>
		/// Cut selected text from the form and place it on the clipboard
		/// </summary>
		public override void ApplyCutToActiveControl()
		{
			LarsModuleBase moduleBase = this.ActiveControl as LarsModuleBase;
			if (moduleBase != null)
			{
				moduleBase.ApplyCutToActiveControl();
			}
			else
			{
				// QU 42801
				DataGridViewElements.DataGridViewNumericUpDownEditingControl numericUpDownEditingControl = this.ActiveControl as DataGridViewElements.DataGridViewNumericUpDownEditingControl;
				if (numericUpDownEditingControl != null)
				{
					TextBox innerTextBox = numericUpDownEditingControl.Controls[1] as TextBox;
					innerTextBox.Cut();
					// Copying the text back passes the shortened value on to the editing control.
					numericUpDownEditingControl.Text = innerTextBox.Text;
				}
				else
				{
					// Text box in dialog e.g. comment might need this
					var textBox = this.ActiveControl as TextBox;
					if (textBox != null)
					{
						textBox.Cut();
					}
				}
			}
		}

		/// <summary>
		/// Handles the Click event of the ButtonCancel control.
		/// </summary>
		/// <param name="sender">The <see cref="System.Object"/> instance containing the event data.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Close(ModuleCloseMethod.Cancel);
		}

		/// <summary>
		/// Clean up any component resources.
		/// </summary>
		/// <param name="disposing">Indicates if managed objects should be disposed.</param>
		protected override void Dispose(bool disposing)
		{
			// Clean up all components
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelCommands = new DevExpress.XtraEditors.PanelControl();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.tabMinWeigh = new DevExpress.XtraTab.XtraTabControl();
			this.pageTare1 = new DevExpress.XtraTab.XtraTabPage();
			this.pageSettings = new DevExpress.XtraTab.XtraTabPage();
			this.pageTare2 = new DevExpress.XtraTab.XtraTabPage();
			this.pageTare3 = new DevExpress.XtraTab.XtraTabPage();
			this.pageCertificate = new DevExpress.XtraTab.XtraTabPage();
			((System.ComponentModel.ISupportInitialize)this.panelCommands).BeginInit();
			this.panelCommands.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.tabMinWeigh).BeginInit();
			this.tabMinWeigh.SuspendLayout();
			this.SuspendLayout();

			// panelCommands
			this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
			this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
			this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelCommands.Appearance.Options.UseBackColor = true;
			this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCommands.Controls.Add(this.buttonCancel);
			this.panelCommands.Dock = DockStyle.Left;
			this.panelCommands.Location = new System.Drawing.Point(8, 8);
			this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Padding = new Padding(8);
			this.panelCommands.Size = new System.Drawing.Size(101, 531);
			this.panelCommands.TabIndex = 18;

			// buttonCancel
			this.buttonCancel.Cursor = Cursors.Default;
			this.buttonCancel.Image = LARSII.Properties.Resources.Failed_16x16;
			this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.buttonCancel.Location = new System.Drawing.Point(11, 16);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 48);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);

			// tabMinWeigh
			this.tabMinWeigh.Dock = DockStyle.Fill;
			this.tabMinWeigh.Location = new System.Drawing.Point(109, 8);
			this.tabMinWeigh.Name = "tabMinWeigh";
			this.tabMinWeigh.SelectedTabPage = this.pageTare1;
			this.tabMinWeigh.Size = new System.Drawing.Size(533, 531);
			this.tabMinWeigh.TabIndex = 19;
			this.tabMinWeigh.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.pageSettings, this.pageTare1, this.pageTare2, this.pageTare3, this.pageCertificate });
			this.tabMinWeigh.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.TabMinWeigh_SelectedPageChanging);

			// pageTare1
			this.pageTare1.Name = "pageTare1";
			this.pageTare1.Padding = new Padding(8);
			this.pageTare1.Size = new System.Drawing.Size(526, 503);
			this.pageTare1.Text = "Tare 1";

			// pageSettings
			this.pageSettings.Name = "pageSettings";
			this.pageSettings.Padding = new Padding(8);
			this.pageSettings.Size = new System.Drawing.Size(526, 503);
			this.pageSettings.Text = "Settings";

			// pageTare2
			this.pageTare2.Name = "pageTare2";
			this.pageTare2.Padding = new Padding(8);
			this.pageTare2.Size = new System.Drawing.Size(526, 503);
			this.pageTare2.Text = "Tare 2";

			// pageTare3
			this.pageTare3.Name = "pageTare3";
			this.pageTare3.Padding = new Padding(8);
			this.pageTare3.Size = new System.Drawing.Size(526, 503);
			this.pageTare3.Text = "Tare 3";

			// pageCertificate
			this.pageCertificate.Name = "pageCertificate";
			this.pageCertificate.Padding = new Padding(8);
			this.pageCertificate.Size = new System.Drawing.Size(526, 503);
			this.pageCertificate.Text = "Certificate";

			// MinWeighOffline
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tabMinWeigh);
			this.Controls.Add(this.panelCommands);
			this.Name = "MinWeighOffline";
			this.Padding = new Padding(8);
			this.Size = new System.Drawing.Size(650, 547);
			((System.ComponentModel.ISupportInitialize)this.panelCommands).EndInit();
			this.panelCommands.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.tabMinWeigh).EndInit();
			this.tabMinWeigh.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
