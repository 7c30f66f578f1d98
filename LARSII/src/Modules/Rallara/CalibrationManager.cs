using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core.Tests;
using LARSII.Language;

namespace LARSII.Modules.Rallara
{
    /// <summary>
    /// Interface to load, edit, delete and calibrate Calibrations
    /// </summary>
    public partial class CalibrationManager : LarsModuleBase
    {
        #region LarsModuleBase Implementation
        /// <summary>
        /// The CalibrationManger is loaded
        /// </summary>
        public CalibrationManager()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the CalibrationManager before it is loaded
        /// </summary>
        /// <returns>True, when the initialization was successfull<para/>
        /// otherwise False</returns>
        public override bool Initialize()
        {
            // The service only starts here and returns at once. The calibration data arrives later
            // through OnServiceNotification, so true means the request was sent, not that the tabs
            // exist.
            if (!base.Initialize())
                return false;

            // Get the required informations...                     
            this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.RallaraCalibration);
            this.Activity.Execute();
            
            return true;           
        }

        /// <summary>
        /// Handles the result, that is send back from the Calibration
        /// Executor
        /// </summary>
        /// <param name="sender">The sender is always 'null'</param>
        /// <param name="e">The event arguments</param>
        /// <returns>True, if the result could be displayed correctly<para/>
        /// otherwise False</returns>
        protected override bool OnServiceNotification(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
        {
            // Only Accepted, Finished, EndOfDialog and Error count as handled. Any other state
            // returns false.
            switch (e.Result.State)
            {
                case ActivityEventState.Accepted:
                    {
                        // DaVinciManagerTestResult contains the calibrations, tolerance profiles and ranges
                        DaVinciManagerTestResult testResult = e.Result.Data as DaVinciManagerTestResult;
                        // Data must be a DaVinciManagerTestResult here; the "as" cast yields null
                        // for any other type.
                        InitializeTabPages(testResult);
                        return true;
                    }
                case ActivityEventState.Finished:
                    {
                        // The abort message appears only while the summary page is selected. On
                        // any other page the abort is taken silently and the module stays open.
                        if (this.tabCalibrationManger.SelectedTabPage.Equals(this.pageSelect))
                            XtraMessageBox.Show(
                                this,
                                LARSII.Language.LanguageHelper.GetCaption("ServiceWeighingSettingsUpdated"),
                                LARSII.Language.LanguageHelper.LarsII,
                                MessageBoxButtons.OK);

                        return true;
                    }
                case ActivityEventState.EndOfDialog:
                    {
                        var cmdResult = e.Result.Data as CommandResult;
                        // Data must be a CommandResult. A completed command other than load or
                        // delete shows no message and writes no report, yet the module still
                        // closes with Ok.
                        switch ((CommandID)cmdResult.ID)
                        {
                            case CommandID.ApplyCalibration:
                                XtraMessageBox.Show(
                                    this,
                                    LARSII.Language.LanguageHelper.GetCaption("CalibrationLoaded"),
                                    LARSII.Language.LanguageHelper.LarsII, 
                                    MessageBoxButtons.OK);

                                // The report must be written before Close, since it reads the
                                // control on the currently selected tab.
                                WriteServiceEventReport(CommandID.WriteIntoCBData);
                                break;
                            case CommandID.CancelCalibration:
                                XtraMessageBox.Show(
                                    this,
                                    LARSII.Language.LanguageHelper.GetCaption("CalibrationDeleted"),
                                    LARSII.Language.LanguageHelper.LarsII,
                                    MessageBoxButtons.OK);

                                WriteServiceEventReport(CommandID.DeleteIntoCBData);
                                break;
                        }                        

                        Close(ModuleCloseMethod.Ok);

                        return true;
                    }
                case ActivityEventState.Error:
                    {
                        // && binds tighter than ||, so a raw reply of exactly "XM1074 I" alone
                        // takes the no-permission path. The Items.Count > 2 check keeps Items[1]
                        // and Items[2] in range.
                        CommandResult commandResult = (e.Result.Data as CommandResult);

                        // if command fails, check if user has permission to write in memory
                        if (commandResult.Items.Count > 2 && commandResult.CustomError == 4 && commandResult.Items[1].Item == "E" && commandResult.Items[2].Item == "4" && commandResult.RawData.Contains("User has no permission") || commandResult.RawData == "XM1074 I")
                        {
                            XtraMessageBox.Show(
                                this,
                                LanguageHelper.GetCaption("CalibrationAddEditErrorNoPermission"),
                                LanguageHelper.LarsII,
                                MessageBoxButtons.OK);

                            // Only the no-permission case closes the module. Other errors leave it
                            // open so the technician can retry.
                            Close(ModuleCloseMethod.Cancel);
                        }
                        else
                        {
                            ShowErrorMessage(e.Result.Error);
                        }

                        return true;
                    }

                default:
                    return false;
            }
        }

        /// <summary>
        /// Write a report about the new or edited certificate data.
        /// </summary>
        /// <param name="cmdId">The command id</param>
        private void WriteServiceEventReport(CommandID cmdId)
        {
            // The selected page must hold at least one control. Edit pages report their
            // minimum-weigh data as well; the add page reports calibration data only. A page
            // holding neither control writes nothing.
            var tabPage = tabCalibrationManger.SelectedTabPage;

            // Case an existing calibration has been edited
            if (tabPage.Controls[0] is CalibrationEdit)
            {
                CalibrationEdit calEdit = (CalibrationEdit)tabPage.Controls[0];

                ServiceEventsReport.Instance
                    .WriteReport_Calibrationdatamanaged(calEdit.CalData, calEdit.MinWeiDataList, cmdId);
            }

            // Case new calibration data was added
            if (tabPage.Controls[0] is CalibrationAddNew)
            {
                CalibrationAddNew calEdit = (CalibrationAddNew)tabPage.Controls[0];

                ServiceEventsReport.Instance
                    .WriteReport_Calibrationdatamanaged(calEdit.CalData, cmdId);
            }
        }
        #endregion

        #region Do GUI relevant Stuff
        
        /// <summary>
        /// Initializes the Tab Pages. It pincipally creates an Summary Overview with all available
        /// calibrations and for each existing calibration there will exist an indipended tab page in which
        /// all calibration relevant data and the whole editing stuff is displayed.
        /// </summary>
        /// <param name="testResult">The result with the calibrations to display and edit</param>
        private void InitializeTabPages(DaVinciManagerTestResult testResult)
        {
            // Service notifications may arrive off the UI thread. Invoke reruns this method on the
            // control's thread and blocks until it returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new DelInitializeTabPages(InitializeTabPages), testResult);
            }
            else
            {
                List<CalibrationData> listofCalibration = testResult.ListCalibrationData;
                List<MinWeighData> listofMinWeighData = testResult.ListMinWeighData;
                Weight maxWeightOfLast100calibrations
                    = new Weight(testResult.MaxWeight, testResult.MaxWeightUnit);
                WeighingSettings serviceWeiSettings = new WeighingSettings(testResult.ServiceWeighingSettings);
                // The add page gets the certificate ID of every existing calibration.
                List<string> allCertIDs = GetCertificateIDList(listofCalibration);

                // Overview with all calibrations is no longer needed cause all info wiil be shown in the pageLoadSettings 
                pageSelect.PageVisible = false;  
      
                #region Create Add new Calibration page
           
                CalibrationAddNew addNewCalibraion = new CalibrationAddNew(allCertIDs, serviceWeiSettings);
                addNewCalibraion.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right));
                addNewCalibraion.Dock = DockStyle.Fill;
                // The add page fills the designer's "Add New Calibration" page, so it always sits
                // next to the edit tabs.
                this.pageLoadSettings.Controls.Add(addNewCalibraion);

                #endregion

                #region Create Edit Calibration pages
                
                CalibrationEdit calibrationEdit = null;
                XtraTabPage pageCalibration = null;

                foreach (CalibrationData listItem in listofCalibration)
                {
                    // A fresh list is built on every pass, so each edit page holds its own list
                    // without the IDs removed for earlier pages. With certificates A, B and C, the
                    // page for B gets [A, C]. Remove drops only the first match, so a duplicated
                    // ID stays in the list once.
                    allCertIDs = GetCertificateIDList(listofCalibration);
                    allCertIDs.Remove(listItem.CertificateID);
                    // Each page gets only the minimum-weigh entries of the tolerance profiles
                    // linked to its calibration.
                    calibrationEdit = new CalibrationEdit(listItem, GetCalibrationMinWeighData(listofMinWeighData, listItem),
                        maxWeightOfLast100calibrations, allCertIDs, serviceWeiSettings);
                    calibrationEdit.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right));
                    calibrationEdit.Dock = DockStyle.Fill;

                    pageCalibration = new XtraTabPage();
                    // Page names come from CalibrationID, so each tab's name is unique only while
                    // calibration IDs are unique. Tab text comes from Description.
                    pageCalibration.Name = String.Format("pageEdit{0}", listItem.CalibrationID);
                    pageCalibration.Text = listItem.Description;
                    pageCalibration.Controls.Add(calibrationEdit);
                    this.tabCalibrationManger.TabPages.Add(pageCalibration);
                }
                // Move the Add new Calibration page to the end of the list
                this.tabCalibrationManger.TabPages.Move(this.tabCalibrationManger.TabPages.Count, pageLoadSettings);

                #endregion
            }
        }

        /// <summary>
        /// Closes the Manager
        /// </summary>
        /// <param name="method">
        /// The method to close with
        /// </param>
        public override void Close(ModuleCloseMethod method)
        {
            base.Close(method);
        }

        /// <summary>
        /// loading manager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalibrationManager_Load(object sender, EventArgs e)
        {


            // The result of Initialize is not checked, so a failed base initialization leaves the
            // module open without tabs.
            this.Initialize();

        }

        private void tabCalibrationManger_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // Leaving any page except the summary asks for confirmation. Cancel keeps the current
            // page, and SelectedPageChanged does not fire.
            if (e.PrevPage != this.pageSelect)
            {
                if (XtraMessageBox.Show(this, LanguageHelper.GetCaption("WarningSwitchTab"),
                    LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }                
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The close warning is shown only when a page other than the summary is selected.
            if (this.tabCalibrationManger.SelectedTabPage != this.pageSelect)
            {
                if (XtraMessageBox.Show(this, LanguageHelper.GetCaption("WarningCloseManager"),
                    LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
            }
            this.Close(ModuleCloseMethod.Cancel);
        }

        /// <summary>
        /// Keeps entries whose ToleranceProfileID is in the calibration's linked profiles, in input
        /// order. Profiles 1 and 3 linked to entries for 1, 2 and 3 give the entries for 1 and 3.
        /// No linked profiles give an empty list.
        /// </summary>
        private List<MinWeighData> GetCalibrationMinWeighData(List<MinWeighData> inAllMinWeighData, CalibrationData inCalibration)
        {
            List<MinWeighData> listOfMinWeighData = new List<MinWeighData>();
            foreach (MinWeighData minWeightData in inAllMinWeighData)
            {
                if (inCalibration.ListLinkedToleranceProfiles.Contains(minWeightData.ToleranceProfileID))
                listOfMinWeighData.Add(minWeightData);
            }
            return listOfMinWeighData;
        }

        private void tabCalibrationManger_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The exact type comparison skips subclasses of CalibrationEdit. Only the first
            // matching control prepares the balance.
            foreach(Control cntr in this.tabCalibrationManger.SelectedTabPage.Controls)
            {
                if (cntr.GetType() == typeof(CalibrationEdit))
                {
                    // Prepare the balance for calibration, cause Lars2 has no internal weight
                    ((CalibrationEdit)cntr).PrepareBalanceForCalibration();
                    break;
                }
            }
        }

        /// <summary>
        /// Get all existing Certificate IDs.
        /// </summary>
        /// <param name="inCalibrationList">The calibration list</param>
        /// <returns>A list with all available Certificate ID's<para/>
        /// or an empty list when no Calibrations are available</returns>
        private List<string> GetCertificateIDList(List<CalibrationData> inCalibrationList)
        {
            // Keeps input order, duplicates and null IDs, one entry per calibration.
            List<string> allIds = new List<string>();
            foreach (CalibrationData calData in inCalibrationList)
            {
                allIds.Add(calData.CertificateID);
            }
            return allIds;
        }
        #endregion

        #region Clipboard Handling
        public override void ApplyCopyToActiveControl()
        {
            // Forwards to a nested module or a plain TextBox. Any other active control ignores the
            // command.
            if (this.ActiveControl is LarsModuleBase)
            {
                LarsModuleBase ctrl = (LarsModuleBase)this.ActiveControl;
                ctrl.ApplyCopyToActiveControl();
            }
            else if (this.ActiveControl is TextBox)
            {
                ((TextBox)this.ActiveControl).Copy();
            }
        }

        public override void ApplyPasteToActiveControl()
        {
            if (this.ActiveControl is LarsModuleBase)
            {
                LarsModuleBase ctrl = (LarsModuleBase)this.ActiveControl;
                ctrl.ApplyPasteToActiveControl();
            }
            else if (this.ActiveControl is TextBox)
            {
                ((TextBox)this.ActiveControl).Paste();
            }
        }

        public override void ApplyCutToActiveControl()
        {
            if (this.ActiveControl is LarsModuleBase)
            {
                LarsModuleBase ctrl = (LarsModuleBase)this.ActiveControl;
                ctrl.ApplyCutToActiveControl();
            }
            else if (this.ActiveControl is TextBox)
            {
                ((TextBox)this.ActiveControl).Cut();
            }
        }
        #endregion

        #region Private delegates
        /// <summary>
        /// Initializes the summary tabpage
        /// </summary>
        /// <param name="result">List of calibration
        /// </param>
        private delegate void DelInitializeTabPages(DaVinciManagerTestResult result);
        #endregion
    }
}
