/*
 * Hosts an embedded USP41Certificate in a panel and drives a balance load service that writes the
 * USP41 settings into the balance, with or without certificate output. StartFunction hands the
 * certificate its settings and test data, starts the service and sets the buttons through Display.
 * Each load button saves which buttons were enabled in a bit mask, disables both and executes
 * BnLoad. OnServiceNotification then follows the service's messages: it shows a restart wait
 * dialog while the parent form is disabled, and on LoadSuccess it restores the buttons and, on the
 * certificate path only, writes the text file and certificate. EndFunction ends the service and
 * drops the notification handler.
 */
namespace LARSII.Modules
{
    using DevExpress.XtraEditors;
    using LARSII;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
    using PRIRONOR.Lars.Usp41Certificate;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Online panel for loading the USP41 settings into the connected balance, alone or with the
    /// USP41 certificate. It reacts to the load service's notifications to show the
    /// restart wait dialog and restore the buttons.
    /// </summary>
    public class USP41CertificateOnline : LarsModuleBase, IUSP41Function
    {
        private USP41MinWeighOnlineTestResult testResult;
        private USP41TestDataCollection testDataCollection;
        private USP41Certificate tareCertificate;
        /// <summary>
        /// True when the load was started by the load-only button. On LoadSuccess it suppresses the
        /// min weigh text file and the certificate.
        /// </summary>
        private bool mbLoadEx;
        private SwitchModeForm childForm;
        /// <summary>
        /// Bit mask of the buttons that were enabled before a load: 1 for the certificate button, 2
        /// for load-only. With both enabled it holds 3. It is read back only in the LoadSuccess
        /// case, which then resets it to 0.
        /// </summary>
        private int enableButtonAfterRestart = 0;
        private const int enableCertificate = 1;
        private const int enableDataLoad = 2;
        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton buttonLoadWithCertificate;
        private DevExpress.XtraEditors.LabelControl labelLoadWithCert;
        private DevExpress.XtraEditors.SimpleButton buttonLoadOnly;
        private DevExpress.XtraEditors.LabelControl labelLoadOnly;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;

        /// <summary>
        /// Raised with this control as sender and the same arguments whenever the embedded
        /// certificate raises CertificateOfflineClosed.
        /// </summary>
        public event ModuleClosedNotification CertificateOnlineClosed;

        public USP41CertificateOnline(USP41MinWeighOnlineTestResult testResult, USP41TestDataCollection testDataCollection, UspCertificate uspCertificate)
        {
            this.testResult = testResult;
            this.testDataCollection = testDataCollection;
            InitializeComponent();


            // The embedded certificate shares the test result and data collection passed in here.
            // StartFunction later replaces its settings and collection.
            tareCertificate = new USP41Certificate(testResult, testDataCollection, uspCertificate);
            // A certificate sent to the DSM closes the online certificate too.
            tareCertificate.CertificateOfflineClosed += new ModuleClosedNotification(this.TareCertificate_CertificateOfflineClosed);

            tareCertificate.IsOnLineMode = true;

            panelControl2.SuspendLayout();
            panelControl2.Controls.Add(tareCertificate);
            panelControl2.ResumeLayout();
        }

        #region Onlinevorgang
        private void ButtonLoadOnly_Click(object sender, EventArgs e)
        {
            // The mask is rebuilt from zero on each click, so bits from an earlier load do not
            // carry over.
            this.enableButtonAfterRestart = 0;
            if (this.buttonLoadWithCertificate.Enabled)
            {
                this.enableButtonAfterRestart |= USP41CertificateOnline.enableCertificate;
            }
            if (this.buttonLoadOnly.Enabled)
            {
                this.enableButtonAfterRestart |= USP41CertificateOnline.enableDataLoad;
            }
                 

            // Both buttons stay disabled while the load runs, so a second BnLoad cannot be
            // started. They come back only through the LoadSuccess notification.
            this.buttonLoadWithCertificate.Enabled = false;
            this.buttonLoadOnly.Enabled = false;
             mbLoadEx = true;
             Activity.Execute(DevicePackageFunction.BnLoad);
        }

        private void ButtonLoadWithCertificate_Click(object sender, EventArgs e)
        {
            // At least one weight item must be chosen in the certificate. If none is, the message
            // is shown and the buttons and mask are left untouched.
            if ( tareCertificate.NumberOfWeightItems == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_CHOOSENUMWEIGHTSETS"), LanguageHelper.LarsII);
                return;
            }
            this.enableButtonAfterRestart = 0;
            if (this.buttonLoadWithCertificate.Enabled)
            {
                this.enableButtonAfterRestart |= USP41CertificateOnline.enableCertificate;
            }
            if (this.buttonLoadOnly.Enabled)
            {
                this.enableButtonAfterRestart |= USP41CertificateOnline.enableDataLoad;
            }
            this.buttonLoadWithCertificate.Enabled = false;
            this.buttonLoadOnly.Enabled = false;

            mbLoadEx = false;
            Activity.Execute(DevicePackageFunction.BnLoad);
        }

        /// <summary>
        /// Scans the collection from last to first and returns true at the first passed entry of
        /// the given tare group. It returns false for a null collection or when nothing matches.
        /// </summary>
        private bool TestPassed ( USP41TareGroup tareGroup )
        {
            if (this.testDataCollection != null)
            {
                for (int i = this.testDataCollection.Count - 1; i >= 0; i--)
                {
                    if (this.testDataCollection.ListOfTestData[i].TestStatus == USP41TestStatus.Passed && this.testDataCollection.ListOfTestData[i].TareGroup == tareGroup)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Changes the buttons only when at least one of the three tares is active; otherwise they
        /// keep their disabled designer state. Because loadOnlyAllowedAfterTests is true, load-only
        /// is always enabled when a tare is active. The certificate button needs AcceptedTestCount
        /// &gt; 0. Example: only tare 2 active with 0 accepted tests enables load-only alone; with
        /// 2 accepted tests both buttons are enabled.
        /// </summary>
        private void Display()
        {
            bool loadOnlyAllowedAfterTests = true;
            bool anyTareActive = false;
            USP41MinWeighSettings minWeighSettings = this.testResult.MinWeighSettings;
            if (this.testResult.Tare1Active)
            {
                anyTareActive = true;
            }
            if (this.testResult.Tare2Active)
            {
                anyTareActive = true;
            }
            if (this.testResult.Tare3Active)
            {
                anyTareActive = true;
            }
            if (anyTareActive)
            {
                this.buttonLoadWithCertificate.Enabled = false;
                if (this.testResult.TareStatistics.AcceptedTestCount > 0 && !loadOnlyAllowedAfterTests)
                {
                    this.buttonLoadOnly.Enabled = false;
                }
                else
                {
                    this.buttonLoadOnly.Enabled = true;
                }
                if (this.testResult.TareStatistics.AcceptedTestCount > 0)
                {
                    this.buttonLoadWithCertificate.Enabled = true;
                }
            }
        }

        #endregion

        public override void Close(ModuleCloseMethod method)
        {
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // The local variable hides the Activity property. If the running service is not the
            // load service, the method returns false without calling the base handler.
            USP41LoadDataIntoBalance Activity = this.Activity as USP41LoadDataIntoBalance;
            if (Activity == null)
                return false;
            switch (e.Result.State)
            {
                case ActivityEventState.Finished:
                    switch (Activity.Message)
                    {
                        case USP41LoadDataIntoBalance.USP41LoadDataMessage.WaitForRestart:
                            // The wait dialog is modeless and owned by the parent form, which
                            // stays disabled until EndRestart enables it again.
                            childForm = new SwitchModeForm(LanguageHelper.GetCaption("IDS_WAITFORRESTART"));
                            childForm.StartPosition = FormStartPosition.CenterScreen;
                            childForm.Text = LanguageHelper.GetCaption("ID_LBL_RESTART");
                            childForm.Show(ParentForm);
                            ParentForm.Enabled = false;
                            break;
                        case USP41LoadDataIntoBalance.USP41LoadDataMessage.EndRestart:
                            // The dialog is closed only while it is still visible. It is nulled so
                            // a later EndRestart does not touch it again.
                            if (childForm != null && childForm.Visible) {
                                childForm.Close();
                                childForm = null;
                            }
                            ParentForm.Enabled = true;
                            break;
                        case USP41LoadDataIntoBalance.USP41LoadDataMessage.SwitchToServiceMode:
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDS_MINW_LOAD_UNLOCK"), LanguageHelper.LarsII);
                            break;
                        case USP41LoadDataIntoBalance.USP41LoadDataMessage.LoadSuccess:
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_LOAD_SUCCESS"), LanguageHelper.LarsII);
                            // Re-enables exactly the buttons that were enabled when the load
                            // started.
                            if ((this.enableButtonAfterRestart & USP41CertificateOnline.enableCertificate) != 0)
                                this.buttonLoadWithCertificate.Enabled = true;
                            if ((this.enableButtonAfterRestart & USP41CertificateOnline.enableDataLoad) != 0)
                                this.buttonLoadOnly.Enabled = true;
                            this.enableButtonAfterRestart = 0;
                            // Only the certificate path writes the text file and then the
                            // certificate. The report below is written on both paths.
                            if (!mbLoadEx)
                                tareCertificate.CreateMinWeighTextFile();

                            if (!mbLoadEx)
                                tareCertificate.GenerateCertificate();

                            ServiceEventsReport.Instance.WriteReport_USP41loaded(testResult);
                             
                            break;
                    }
                    break;
                case ActivityEventState.Error:
                    DevicePackageError error = e.Result.Error;
                    // A door lock failure is reported here and the notification counts as handled,
                    // so the base handler never sees it. All other errors fall through to the base
                    // handler.
                    if (error == DevicePackageError.ACCESS_CANCELLED && e.Result.CustomError == DeviceCustomError.ERROR_LARSII_CANT_LOCK_DOORS)
                    {
                        XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("ID_LARS_CANT_CONTROL_DOORS"), LanguageHelper.LarsII);
                        return true;
                    }
                    break;
            }
            return base.OnServiceNotification(sender, e);
        }

        public override bool Initialize()
        {
            if (base.Initialize())
            {
                // The service is started and given the test result only when the base
                // initialization succeeds.
                Activity = LarsApplication.Instance.StartService(this, LarsServiceId.USP41TareCertificateOnline);
                Activity.Execute(testResult);
                return true;
            }
            return false;
        }


        #region IUSP41Function Members

        public void StartFunction()
        {
            // The certificate must receive its settings and the result's data collection before
            // Start. The field is replaced too, so TestPassed reads the same collection. After
            // that the service is started and Display sets the buttons.
            tareCertificate.SetSettings(testResult.MinWeighSettings);
            testDataCollection = testResult.TestDataCollection;
            tareCertificate.SetTestDataCollection(testDataCollection);
            tareCertificate.Start();

            Initialize();
            Display();
            LanguageHelper.HelpReference = "lars7fox.htm";
        }

        public void EndFunction()
        {
            // A null Activity means the service was never started or has already ended, so a
            // second call does nothing.
            if (Activity != null)
            {
                LarsApplication.Instance.EndCurrentService();
            
                // Unsubscribing stops later service notifications from reaching this module after
                // it has ended.
                LarsApplication.Instance.ServiceNotify -= OnServiceNotification;
                Activity = null;
            }
        }
        #endregion

        private void TareCertificate_CertificateOfflineClosed(object sender, ModuleClosedEventArgs e)
        {
            if (this.CertificateOnlineClosed != null)
            {
                this.CertificateOnlineClosed(this, e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.buttonLoadWithCertificate = new DevExpress.XtraEditors.SimpleButton();
            this.labelLoadWithCert = new DevExpress.XtraEditors.LabelControl();
            this.buttonLoadOnly = new DevExpress.XtraEditors.SimpleButton();
            this.labelLoadOnly = new DevExpress.XtraEditors.LabelControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.buttonLoadWithCertificate);
            this.panelControl1.Controls.Add(this.labelLoadWithCert);
            this.panelControl1.Controls.Add(this.buttonLoadOnly);
            this.panelControl1.Controls.Add(this.labelLoadOnly);
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(8);
            this.panelControl1.Size = new System.Drawing.Size(378, 141);
            this.panelControl1.TabIndex = 9;
            // 
            // buttonLoadWithCertificate
            // 
            this.buttonLoadWithCertificate.Enabled = false;
            this.buttonLoadWithCertificate.Location = new System.Drawing.Point(3, 15);
            this.buttonLoadWithCertificate.Name = "buttonLoadWithCertificate";
            this.buttonLoadWithCertificate.Size = new System.Drawing.Size(100, 23);
            this.buttonLoadWithCertificate.TabIndex = 11;
            this.buttonLoadWithCertificate.Text = "Load/Certificate";
            this.buttonLoadWithCertificate.Click += new System.EventHandler(this.ButtonLoadWithCertificate_Click);
            // 
            // labelLoadWithCert
            // 
            this.labelLoadWithCert.Appearance.ForeColor = System.Drawing.Color.Green;
            this.labelLoadWithCert.Appearance.Options.UseForeColor = true;
            this.labelLoadWithCert.Location = new System.Drawing.Point(7, 43);
            this.labelLoadWithCert.Name = "labelLoadWithCert";
            this.labelLoadWithCert.Size = new System.Drawing.Size(215, 13);
            this.labelLoadWithCert.TabIndex = 10;
            this.labelLoadWithCert.Text = "Load data into balance and create the USP41 certificate";
            // 
            // buttonLoadOnly
            // 
            this.buttonLoadOnly.Enabled = false;
            this.buttonLoadOnly.Location = new System.Drawing.Point(3, 81);
            this.buttonLoadOnly.Name = "buttonLoadOnly";
            this.buttonLoadOnly.Size = new System.Drawing.Size(100, 23);
            this.buttonLoadOnly.TabIndex = 9;
            this.buttonLoadOnly.Text = "Load";
            this.buttonLoadOnly.Click += new System.EventHandler(this.ButtonLoadOnly_Click);
            // 
            // labelLoadOnly
            // 
            this.labelLoadOnly.Appearance.ForeColor = System.Drawing.Color.Green;
            this.labelLoadOnly.Appearance.Options.UseForeColor = true;
            this.labelLoadOnly.Location = new System.Drawing.Point(3, 110);
            this.labelLoadOnly.Name = "labelLoadOnly";
            this.labelLoadOnly.Size = new System.Drawing.Size(333, 13);
            this.labelLoadOnly.TabIndex = 8;
            this.labelLoadOnly.Text = "Load data into balance without certificate (no measurement required)";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.panelControl2);
            this.xtraScrollableControl1.Controls.Add(this.panelControl1);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(480, 480);
            this.xtraScrollableControl1.TabIndex = 10;
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Location = new System.Drawing.Point(0, 141);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Padding = new System.Windows.Forms.Padding(8);
            this.panelControl2.Size = new System.Drawing.Size(378, 336);
            this.panelControl2.TabIndex = 10;
            // 
            // TareCertificateOnline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "USP41CertificateOnline";
            this.Size = new System.Drawing.Size(480, 480);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
