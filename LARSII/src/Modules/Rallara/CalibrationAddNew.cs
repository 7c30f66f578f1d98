/*
 * Hosts the three-tab page used to create a calibration. The info editor and the weighing-settings
 * editor both receive the same CalibrationData, and the load page sends that object to the
 * terminal. The constructor builds the tabs, creates the shared data with a new WeighingSettings
 * built from the passed one, then adds the child controls. Switching to the Load tab runs the info
 * page's validation and enables the load button only when no messages come back. Copy, paste and
 * cut are forwarded to the active child.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;

namespace LARSII.Modules.Rallara
{
    public class CalibrationAddNew : LarsModuleBase
    {
        private CalibrationAddNew_Info newData;
        private RallaraWeighingSettings newWeighing;
        /// <summary>
        /// The single calibration record given to both editor pages and to the load command;
        /// CalData returns this same object.
        /// </summary>
        private CalibrationData data;
        private RallaraLoadDelete load;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl CalibrationAddNewTab;
        private DevExpress.XtraTab.XtraTabPage tabCalibrationInfo;
        private DevExpress.XtraTab.XtraTabPage tabWeighingSettings;
        private DevExpress.XtraTab.XtraTabPage tabLoad;

        public CalibrationAddNew(List<String> inCertificateIDList, WeighingSettings inServiceWeighingSettings)
        {
            // Must run first, because InitializeUI adds children to tab pages that exist only
            // after the designer code has built them.
            InitializeComponent();
            data = new CalibrationData();
            data.WeighingSettings = new WeighingSettings(inServiceWeighingSettings);
            InitializeUI(inCertificateIDList);
        }

        public CalibrationData CalData
        {
            get { return this.data; }
        }

        private void InitializeUI(List<String> inCertificateIDList)
        {
            // Each guard stops a child from being created and added a second time if this method
            // runs again.
            if (newData == null)
            {
                newData = new CalibrationAddNew_Info(ref data, inCertificateIDList);
                newData.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                newData.Dock = System.Windows.Forms.DockStyle.Fill;

                this.tabCalibrationInfo.Controls.Add(newData);
            }

            if (newWeighing == null)
            {
                newWeighing = new RallaraWeighingSettings(ref data);
                newWeighing.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                newWeighing.Dock = System.Windows.Forms.DockStyle.Fill;

                this.tabWeighingSettings.Controls.Add(newWeighing);
            }

            if (load == null)
            {
                // This child gets no calibration data; it acts only through its button event,
                // which is routed to OnBtnLoadClicked.
                load = new RallaraLoadDelete(false);
                load.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                load.Dock = System.Windows.Forms.DockStyle.Fill;

                load.BtnLoadDeleteClicked += OnBtnLoadClicked;

                this.tabLoad.Controls.Add(load);
            }
        }

        private void OnBtnLoadClicked(object sender, EventArgs e)
        {
            // Sends data as it stands at click time; editor values reach data only when their
            // editor validates, because the bindings use OnValidation.
            LarsApplication.Instance.Activity.Execute(DevicePackageFunction.LoadCalibrationFileToTerminal, data);
        }

        private void CalibrationAddNewTab_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Validation runs only when the Load tab is entered, so the button state reflects the
            // info page at that moment and is not refreshed while Load stays open.
            if (e.Page == tabLoad)
            {
                List<String> validationMessages = GetValidationMessages();
                bool loadButtonEnabled = false;

                // With errors, a blank line and a closing caption follow the messages and the
                // button stays disabled; with no errors the empty list is passed and the button is
                // enabled. Example: one empty-field message plus its header gives four lines
                // shown.
                if (validationMessages.Count > 0)
                {
                    loadButtonEnabled = false;
                    validationMessages.Add(String.Empty);
                    validationMessages.Add(Language.LanguageHelper.GetCaption("CalibrationCannotBeLoaded"));
                }
                else
                {
                    loadButtonEnabled = true;
                }

                load.UpdateButtonAndMessage(loadButtonEnabled, validationMessages);
            }
        }

        private List<String> GetValidationMessages()
        {
            return newData.ValidateCalibrationInfo();
        }

        #region CLIPBOARD HANDLER

        public override void ApplyCopyToActiveControl()
        {
            // A nested module such as the info page handles the command itself so it can reach its
            // own focused control; otherwise only a plain TextBox is served and any other active
            // control is ignored.
            LarsModuleBase controlToCopy = this.ActiveControl as LarsModuleBase;
            if (controlToCopy != null)
            {
                controlToCopy.ApplyCopyToActiveControl();
                return;
            }

            TextBox tempTextBox = this.ActiveControl as TextBox;
            if (tempTextBox != null)
            {
                tempTextBox.Copy();
            }
        }

        public override void ApplyPasteToActiveControl()
        {
            LarsModuleBase controlToPaste = this.ActiveControl as LarsModuleBase;
            if (controlToPaste != null)
            {
                controlToPaste.ApplyPasteToActiveControl();
                return;
            }

            TextBox tempTextBox = this.ActiveControl as TextBox;
            if (tempTextBox != null)
            {
                tempTextBox.Paste();
            }
        }

        public override void ApplyCutToActiveControl()
        {
            LarsModuleBase controlToCut = this.ActiveControl as LarsModuleBase;
            if (controlToCut != null)
            {
                controlToCut.ApplyCutToActiveControl();
                return;
            }

            TextBox tempTextBox = this.ActiveControl as TextBox;
            if (tempTextBox != null)
            {
                tempTextBox.Cut();
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region < WINDOWS FORM DESIGNER GENERATED CODING >

        /// <summary>
        /// The tab control starts on the info page, and its SelectedPageChanged handler is wired
        /// here, which is what triggers validation when the user moves to Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.CalibrationAddNewTab = new DevExpress.XtraTab.XtraTabControl();
            this.tabCalibrationInfo = new DevExpress.XtraTab.XtraTabPage();
            this.tabWeighingSettings = new DevExpress.XtraTab.XtraTabPage();
            this.tabLoad = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.CalibrationAddNewTab)).BeginInit();
            this.CalibrationAddNewTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // CalibrationAddNewTab
            // 
            this.CalibrationAddNewTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CalibrationAddNewTab.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.CalibrationAddNewTab.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.CalibrationAddNewTab.Location = new System.Drawing.Point(0, 0);
            this.CalibrationAddNewTab.Name = "CalibrationAddNewTab";
            this.CalibrationAddNewTab.SelectedTabPage = this.tabCalibrationInfo;
            this.CalibrationAddNewTab.Size = new System.Drawing.Size(1030, 450);
            this.CalibrationAddNewTab.TabIndex = 0;
            this.CalibrationAddNewTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabCalibrationInfo,
            this.tabWeighingSettings,
            this.tabLoad});
            this.CalibrationAddNewTab.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.CalibrationAddNewTab_SelectedPageChanged);
            // 
            // tabCalibrationInfo
            // 
            this.tabCalibrationInfo.Name = "tabCalibrationInfo";
            this.tabCalibrationInfo.Size = new System.Drawing.Size(924, 443);
            this.tabCalibrationInfo.Text = "Calibration Info";
            // 
            // tabWeighingSettings
            // 
            this.tabWeighingSettings.Name = "tabWeighingSettings";
            this.tabWeighingSettings.Size = new System.Drawing.Size(924, 443);
            this.tabWeighingSettings.Text = "Weighing Settings";
            // 
            // tabLoad
            // 
            this.tabLoad.Name = "tabLoad";
            this.tabLoad.Size = new System.Drawing.Size(924, 443);
            this.tabLoad.Text = "Load";
            // 
            // CalibrationAddNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CalibrationAddNewTab);
            this.Name = "CalibrationAddNew";
            this.Size = new System.Drawing.Size(1030, 450);
            ((System.ComponentModel.ISupportInitialize)(this.CalibrationAddNewTab)).EndInit();
            this.CalibrationAddNewTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
