/*
 * One CCSettings and one CCCertificate are created here and passed to every page's constructor.
 * The settings page's SettingsLockChanged and RepeatabilityTestChanged events both re-run
 * EnablePages, which reads the lock and the chosen tests from those settings. The page whose tab
 * is selected is held in activePage. A tab change ends it and then initializes or starts the new
 * one, depending on its Status, and Close ends it before the base close runs. The settings tab is
 * never held there.
 */
namespace LARSII.Modules
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using LARSII.Language;

    /// <summary>
    /// Comparator calibration report: one page for the settings of the comparator and the tests,
    /// one for each test (repeatability, eccentricity, sensitivity, linearity) and one for the
    /// certificate. The test pages open once the settings are locked, each only when its test is
    /// chosen; entering a page starts its test, leaving it ends it. All pages share one set of
    /// settings and one certificate.
    /// </summary>
    public class CCModule : LarsModuleBase
    {
        private readonly CCSettings settings;
        private readonly CCCertificate certificate;
        private readonly CCTestSettings pageSettings;
        private XtraTabControl tabControl;
        private XtraTabPage tabSettings;
        private XtraTabPage tabRepeatability;
        private XtraTabPage tabEccentricity;
        private XtraTabPage tabSensitivity;
        private XtraTabPage tabLinearity;
        private XtraTabPage tabCertificate;
        private PanelControl panelCommands;
        private SimpleButton buttonClose;
        private ICCFunction activePage;

        public CCModule()
        {
            this.settings = new CCSettings();
            // The certificate is created before every page because each page takes it in its
            // constructor.
            this.certificate = new CCCertificate(this.settings);
            this.pageSettings = new CCTestSettings(this.settings, this.certificate);
            this.InitializeComponent();
            // Each content control becomes the only child of its tab, which FunctionOf relies on
            // when it reads Controls[0].
            this.AddPage(this.tabSettings, this.pageSettings);
            this.AddPage(this.tabRepeatability, new CCRepeatabilityCombined(this.settings, this.certificate));
            this.AddPage(this.tabEccentricity, new CCEccentricity(this.settings, this.certificate));
            this.AddPage(this.tabSensitivity, new CCSensitivity(this.settings, this.certificate));
            this.AddPage(this.tabLinearity, new CCLinearity(this.settings, this.certificate));
            this.AddPage(this.tabCertificate, this.certificate);
            this.pageSettings.SettingsLockChanged += new EventHandler(this.PageSettings_Changed);
            this.pageSettings.RepeatabilityTestChanged += new EventHandler(this.PageSettings_Changed);
            this.CancelButton = this.buttonClose;
            // Run once here so the tabs match the initial settings before any change event fires.
            this.EnablePages();
        }

        private void AddPage(XtraTabPage page, Control content)
        {
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
        }

        private static ICCFunction FunctionOf(XtraTabPage page)
        {
            // Returns null for a null or empty page and for content that does not implement
            // ICCFunction.
            return page != null && page.Controls.Count > 0 ? page.Controls[0] as ICCFunction : null;
        }

        /// <summary>
        /// The test pages follow the lock of the settings and the tests chosen in them.
        /// </summary>
        private void EnablePages()
        {
            // A missing test result or missing weigh settings counts as unlocked, which disables
            // every test tab and the certificate tab.
            bool locked = this.settings.CCOnlineTestResult != null && this.settings.CCOnlineTestResult.ComparatorWeighSettings != null
                && this.settings.CCOnlineTestResult.ComparatorWeighSettings.SettingsLocked;
            // Any DoRepeatability value above -1 enables the repeatability tab.
            this.tabRepeatability.PageEnabled = locked && this.settings.DoRepeatability > -1;
            this.tabEccentricity.PageEnabled = locked && this.settings.DoEccentricity;
            this.tabSensitivity.PageEnabled = locked && this.settings.DoSensitivity;
            this.tabLinearity.PageEnabled = locked && this.settings.DoLinearity;
            this.tabCertificate.PageEnabled = locked;
        }

        private void PageSettings_Changed(object sender, EventArgs e)
        {
            this.EnablePages();
        }

        private void TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (this.activePage != null)
            {
                this.activePage.End();
            }
            // Entering the settings tab leaves activePage null, so nothing is ended when that tab
            // is left again.
            this.activePage = e.Page == this.tabSettings ? null : FunctionOf(e.Page);
            if (this.activePage != null)
            {
                // A test not begun yet holds the status the settings page gives every test (Initialize);
                // its page begins it as its own Start does for a test launched on its own.
                if (this.activePage.Status() == CCTestStatus.Initialize)
                    ((LarsModuleBase)this.activePage).Initialize();
                else
                    this.activePage.Start();
            }
        }

        public override void Close(ModuleCloseMethod method)
        {
            if (this.activePage != null)
            {
                this.activePage.End();
                // Cleared so a tab change after the close does not end the same page a second
                // time.
                this.activePage = null;
            }
            base.Close(method);
        }

        private void CCModule_Load(object sender, EventArgs e)
        {
            // Only the host is initialized here, and each page is started when its tab is entered.
            this.Initialize();
        }

        protected override void TranslateControls()
        {
            this.buttonClose.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void InitializeComponent()
        {
            this.tabControl = new XtraTabControl();
            this.tabSettings = new XtraTabPage();
            this.tabRepeatability = new XtraTabPage();
            this.tabEccentricity = new XtraTabPage();
            this.tabSensitivity = new XtraTabPage();
            this.tabLinearity = new XtraTabPage();
            this.tabCertificate = new XtraTabPage();
            this.panelCommands = new PanelControl();
            this.buttonClose = new SimpleButton();
            this.SuspendLayout();
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Text = "Settings";
            this.tabRepeatability.Name = "tabRepeatability";
            this.tabRepeatability.Text = "Repeatability";
            this.tabEccentricity.Name = "tabEccentricity";
            this.tabEccentricity.Text = LanguageHelper.GetCaption("testComparatorEccentricity");
            this.tabSensitivity.Name = "tabSensitivity";
            this.tabSensitivity.Text = "Sensitivity";
            this.tabLinearity.Name = "tabLinearity";
            this.tabLinearity.Text = LanguageHelper.GetCaption("testComparatorLinearity");
            this.tabCertificate.Name = "tabCertificate";
            this.tabCertificate.Text = "Certificate";
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.TabPages.AddRange(new XtraTabPage[] { this.tabSettings, this.tabRepeatability, this.tabEccentricity,
                this.tabSensitivity, this.tabLinearity, this.tabCertificate });
            this.tabControl.SelectedPageChanged += new TabPageChangedEventHandler(this.TabControl_SelectedPageChanged);
            this.buttonClose.Dock = DockStyle.Right;
            this.buttonClose.Image = Properties.Resources.Failed_16x16;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x4b, 0x1c);
            this.panelCommands.Controls.Add(this.buttonClose);
            this.panelCommands.Dock = DockStyle.Bottom;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new Size(0x280, 0x20);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelCommands);
            this.Load += new EventHandler(this.CCModule_Load);
            this.Name = "CCModule";
            this.Size = new Size(0x280, 0x1e0);
            this.ResumeLayout(false);
        }
    }
}
