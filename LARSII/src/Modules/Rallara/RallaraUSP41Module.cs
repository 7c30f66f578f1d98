/*
 * Adapts the USP 41 minimum-weigh test module by swapping the inherited tare settings, certificate
 * and three tare test pages for their Rallara versions while keeping the base module's shared test
 * result, weight set and certificate data. All swapping happens in the constructor, before the
 * form loads. Each new page fills its host tab, and the three tare test tabs scroll as a whole. On
 * load, the activation page is hidden.
 */
using System;

namespace LARSII.Modules.Rallara
{
    public class RallaraUSP41Module : USP41MinWeighModule
    {
        public RallaraUSP41Module()
        {
            // The host tab is emptied first so that only the replacement settings page is shown.
            this.pageSettings.Controls.Clear();

            // The base handlers are detached from the old settings page and attached to the new
            // one, so the module still reacts to changes in tare count, settings lock and
            // accuracy-test selection.
            this.pageTareSettings.NumberOfTaresChanged -= new EventHandler(PageTareSettings_NumberOfTaresChanged);
            this.pageTareSettings.SettingsLockChanged -= new EventHandler(PageTareSettings_SettingsLockChanged);
            this.pageTareSettings.AccuracyTestSelectionChanged -= new EventHandler(PageTareSettings_AccuracyTestSelectionChanged);
            this.pageTareSettings = new RallaraUSP41TareSettingsOnline(this.onlineMode, this.testResult, this.WeightSet, this.uspCertificate);
            this.pageTareSettings.NumberOfTaresChanged += new EventHandler(PageTareSettings_NumberOfTaresChanged);
            this.pageTareSettings.SettingsLockChanged += new EventHandler(PageTareSettings_SettingsLockChanged);
            this.pageTareSettings.AccuracyTestSelectionChanged += new EventHandler(PageTareSettings_AccuracyTestSelectionChanged);
            this.pageTareSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pageTareSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageSettings.Controls.Add(pageTareSettings);

            this.pageCertificate.Controls.Clear();
            // The local variable below shadows the field, so this.pageTareCertificate still refers
            // to the base instance after this constructor; the Rallara certificate is reachable
            // only through the tab's controls.
            this.pageTareCertificate.CertificateOnlineClosed -= new LARSII.ModuleClosedNotification(this.pageTareCertificate_CertificateOnlineClosed);
            RallaraUSP41Certificate pageTareCertificate = new RallaraUSP41Certificate(this.testResult, this.testDataCollection, this.uspCertificate);
            pageTareCertificate.IsOnLineMode = true;
            // This certificate's offline-close event is routed to the same handler the base module
            // used for online close.
            pageTareCertificate.CertificateOfflineClosed += new ModuleClosedNotification(pageTareCertificate_CertificateOnlineClosed);
            pageTareCertificate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pageTareCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCertificate.Controls.Add(pageTareCertificate);


            this.pageTare1.Controls.Clear();
            this.pageTare2.Controls.Clear();
            this.pageTare3.Controls.Clear();

            // Index 0, 1 and 2 hold the low, middle and high range tests and go onto pageTare1,
            // pageTare2 and pageTare3 in that order.
            this.pageTareTest = new RallaraUSP41TareTestOnline[] {
                new RallaraUSP41TareTestOnline(PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41TareGroup.LowRange, this.testResult, this.uspCertificate),
                new RallaraUSP41TareTestOnline(PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41TareGroup.MiddleRange, this.testResult, this.uspCertificate),
                new RallaraUSP41TareTestOnline(PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41TareGroup.HighRange, this.testResult, this.uspCertificate)  };

            this.pageTareTest[0].Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pageTareTest[0].Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageTareTest[1].Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pageTareTest[1].Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageTareTest[2].Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pageTareTest[2].Dock = System.Windows.Forms.DockStyle.Fill;

            this.pageTare1.Controls.Add(this.pageTareTest[0]);
            this.pageTare2.Controls.Add(this.pageTareTest[1]);
            this.pageTare3.Controls.Add(this.pageTareTest[2]);
            // Inner scrolling is turned off and the host tab scrolls instead, with its minimum
            // scroll size taken from the test control's size at this point, after docking and
            // adding.
            this.pageTareTest[0].TareTestPage.AutoScroll = false;
            this.pageTare1.AutoScroll = true;
            this.pageTare1.AutoScrollMinSize = this.pageTareTest[0].Size;

            this.pageTareTest[1].TareTestPage.AutoScroll = false;
            this.pageTare2.AutoScroll = true;
            this.pageTare2.AutoScrollMinSize = this.pageTareTest[1].Size;

            this.pageTareTest[2].TareTestPage.AutoScroll = false;
            this.pageTare3.AutoScroll = true;
            this.pageTare3.AutoScrollMinSize = this.pageTareTest[2].Size;
        }

        /// <summary>
        /// The base load handler is not called, so hiding the activation page is the only thing
        /// that runs on load.
        /// </summary>
        protected override void USP41MinWeighModule_Load(object sender, EventArgs e)
        {
            this.pageActivate.PageVisible = false;
        }
    }
}
