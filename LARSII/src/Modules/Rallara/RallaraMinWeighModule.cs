/*
 * Replaces the minimum-weigh module's tab contents with Rallara-specific controls when the module
 * loads, and starts and stops those controls as the user moves between tabs. On load, the settings
 * page, the three tare pages and the certificate page are emptied. Each is then filled with one
 * docked control built from the shared testResult, and the certificate control also receives
 * testDataCollection. On each tab change, the control leaving view is ended before the control
 * entering view is started.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraWizard;

using PRIRONOR.Lars.Core.Tests.MinWeigh;
using LARSII.Modules.Rallara.RallaraMinWeighModules;
using DevExpress.XtraTab;

namespace LARSII.Modules.Rallara
{
    class RallaraMinWeighModule : LARSII.Modules.MinWeighModule
    {
        public RallaraMinWeighModule()
        {
        }
        /// <summary>
        /// The tabs are built here rather than in the empty constructor, so testResult and
        /// testDataCollection are read when the module loads.
        /// </summary>
        protected override void MinWeighModule_Load(object sender, EventArgs e)
        {
            InitializeTabs();
        }
        void InitializeTabs()
        {
            // Controls.Add appends, so the pages are emptied first; otherwise any control already
            // on a page would stay at index 0, and the tab-change handler would start and end that
            // control instead.
            pageSettings.Controls.Clear();
            pageTare1.Controls.Clear();
            pageTare2.Controls.Clear();
            pageTare3.Controls.Clear();
            pageCertificate.Controls.Clear();
          
            /// Init Tare Settings Page
            pageTareSettings = new RallaraTareSettingsOnline(testResult);
            pageTareSettings.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            pageTareSettings.Dock = DockStyle.Fill;
            // Subscribing here sends tare-count and settings-lock changes from the new settings
            // control to the handlers overridden below.
            pageTareSettings.NumberOfTaresChanged += new EventHandler(PageTareSettings_NumberOfTaresChanged);
            pageTareSettings.SettingsLockChanged += new EventHandler(PageTareSettings_SettingsLockChanged);
            this.pageSettings.Controls.Add(this.pageTareSettings);

            // Tare Certificates 
            pageTareCertificate = new RallaraTareCertificate(testResult, testDataCollection);
            pageTareCertificate.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            pageTareCertificate.Dock = DockStyle.Fill;
            this.pageCertificate.Controls.Add(this.pageTareCertificate);

            /// Tare Tests
            pageTareTest = new RallaraTareTestOnline[3];
            pageTareTest[(int)TareGroup.TareGroup1] = new RallaraTareTestOnline(TareGroup.TareGroup1, testResult);
            pageTareTest[(int)TareGroup.TareGroup2] = new RallaraTareTestOnline(TareGroup.TareGroup2, testResult);
            pageTareTest[(int)TareGroup.TareGroup3] = new RallaraTareTestOnline(TareGroup.TareGroup3, testResult);

            pageTareTest[(int)TareGroup.TareGroup1].Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            pageTareTest[(int)TareGroup.TareGroup1].Dock = DockStyle.Fill;
            pageTareTest[(int)TareGroup.TareGroup2].Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            pageTareTest[(int)TareGroup.TareGroup2].Dock = DockStyle.Fill;
            pageTareTest[(int)TareGroup.TareGroup3].Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            pageTareTest[(int)TareGroup.TareGroup3].Dock = DockStyle.Fill;

            this.pageTare1.Controls.Add(this.pageTareTest[(int)TareGroup.TareGroup1]);
            this.pageTare2.Controls.Add(this.pageTareTest[(int)TareGroup.TareGroup2]);
            this.pageTare3.Controls.Add(this.pageTareTest[(int)TareGroup.TareGroup3]);

            // The activation page stays in the tab control but is not shown.
            pageActivate.PageVisible = false;
        }

        /// <summary>
        /// Only the first control of each page is checked, and pages whose first control is not an
        /// IOnlineMinWeighFunction are passed over; for example, moving from Tare 1 to Tare 2 calls
        /// End on the Tare 1 control, then Start on the Tare 2 control.
        /// </summary>
        protected override void TabMinWeigh_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            IOnlineMinWeighFunction Function;
            Function = e.PrevPage.Controls[0] as IOnlineMinWeighFunction;
            if (Function != null)
            {
                Function.End();
            }

            Function = e.Page.Controls[0] as IOnlineMinWeighFunction;
            if (Function != null)
            {
                Function.Start();
            }
        }

        /// <summary>
        /// Both overrides forward unchanged to the base handlers, so tare-count and lock changes
        /// behave as in the base module.
        /// </summary>
        protected override void PageTareSettings_NumberOfTaresChanged(object sender, EventArgs e)
        {
            base.PageTareSettings_NumberOfTaresChanged(sender, e);
        }
        protected override void PageTareSettings_SettingsLockChanged(object sender, EventArgs e)
        {
            base.PageTareSettings_SettingsLockChanged(sender, e);
        }
    }
}
