namespace LARSII.Modules.Rallara
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using PRIRONOR.DevicePackage;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Data;
    using PRIRONOR.Lars.Core.Tests;
    using LARSII.Language;

    /// <summary>
    /// Module for displaying the tolerance profile manager
    /// </summary>
    public partial class ToleranceProfileManager : TestModuleBase
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ToleranceProfileManager"/> class.
        /// </summary>
        public ToleranceProfileManager()
        {
            InitializeComponent();
        }

        #endregion

        #region methods

        /// <summary>
        /// Initializes the module
        /// </summary>
        /// <returns>True if successfully</returns>
        public override bool Initialize()
        {
            // The wait state is cleared once the service reports Accepted and the pages are
            // built.
            SetWaitState(true);
            if (base.Initialize() == true)
            {
                // The service's progress comes back through OnServiceNotification.
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.RallaraToleranceProfile);
                this.Activity.Execute();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called when a service notification arrives
        /// </summary>
        /// <param name="sender">The object that triggered the event</param>
        /// <param name="e">UpdatedEventArgs instance</param>
        /// <returns>Success</returns>
        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // Only the End and Error branches use this; for Accepted the data is a
            // DaVinciManagerTestResult instead.
            CommandResult cmdResult = e.Result.Data as CommandResult;

            switch (e.Result.State)
            {
                case ActivityEventState.Accepted:
                    DaVinciManagerTestResult result = e.Result.Data as DaVinciManagerTestResult;
                    InitializeTabPages(result);
                    SetWaitState(false);
                    break;
                case ActivityEventState.End:
                    var cmdId = (CommandID)(cmdResult.ID);
                    switch (cmdId)
                    {
                        case CommandID.CMD_MT_DELETE_TOLERANCE_PROFILE:
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("ToleranceProfileDeleted"), LanguageHelper.LarsII, MessageBoxButtons.OK);
                            WriteServiceEventReport(cmdId);
                            break;
                        case CommandID.CMD_MT_SELECT_TOLERANCE_PROFILE:
                        case CommandID.CMD_MT_SELECT_TP_AND_DESELECT_OTHERS:
                        // A profile with min-weigh entries is loaded once its last entry is.
                        case CommandID.DefAppWeighingTolerances:
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("ToleranceProfileLoaded"), LanguageHelper.LarsII, MessageBoxButtons.OK);
                            // Both select commands are recorded under
                            // CMD_MT_SELECT_TOLERANCE_PROFILE, so the report logs a single kind of
                            // load action.
                            WriteServiceEventReport(CommandID.CMD_MT_SELECT_TOLERANCE_PROFILE);
                            break;
                        case CommandID.CMD_MT_TOLERANCE_PROFILE:
                            // Doesn't do anything for the moment
                            break;
                    }                    
                    // Every completed command closes the module after its message, including
                    // CMD_MT_TOLERANCE_PROFILE and any ID not listed above.
                    this.Close(ModuleCloseMethod.Ok);
                    break;
                case ActivityEventState.Error:
                    if ((CommandID)cmdResult.ID == CommandID.CMD_MT_DELETE_TOLERANCE_PROFILE)
                    {
                        XtraMessageBox.Show(this, LanguageHelper.GetCaption("ToleranceProfileDeleteFail"), LanguageHelper.LarsII, MessageBoxButtons.OK);
                    }
                    else if ((CommandID)cmdResult.ID == CommandID.CMD_MT_SELECT_TOLERANCE_PROFILE)
                    {
                        string[] splitMessage;
                        string message = null;
                        // The balance's reply may carry its own text in double quotes. The part
                        // between the first and second quote is shown, so a reply such as ERR
                        // "Name in use" shows Name in use. Without a quote, message stays null and
                        // the generic caption is shown.
                        if (cmdResult.RawData.Contains("\""))
                        {
                            var seps = new char[] { '"' };
                            splitMessage = cmdResult.RawData.Split(seps);
                            message = splitMessage[1].Trim(seps);
                        }

                        XtraMessageBox.Show(this, message ?? LanguageHelper.GetCaption("ToleranceProfileLoadFail"), LanguageHelper.LarsII, MessageBoxButtons.OK);
                    }
                    else
                    {
                        // Errors for any other command, including
                        // CMD_MT_SELECT_TP_AND_DESELECT_OTHERS, get the generic error display.
                        this.ShowErrorMessage(e.Result.Error);
                    }
                    break;
                default:
                    // Returning false tells the caller that this state was not handled here.
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Method writes the report file according to the delete/select action
        /// </summary>
        /// <param name="cmdID">Balance command id with reference to toleranceprofile</param>
        private void WriteServiceEventReport(CommandID cmdID)
        {
            // The report describes the profile on the selected tab. Only a page whose first
            // control is a ToleranceStandard writes one, so nothing is written from the summary
            // page.
            XtraTabPage page = tabToleranceProfileManager.SelectedTabPage;
            if (page.Controls[0] is ToleranceStandard)
            {
                var toleranceStandard = (ToleranceStandard)page.Controls[0];
                var uniTsUnits = toleranceStandard.GetAllowedUnitsStringList();
                ServiceEventsReport.Instance.WriteReport_Toleranceprofilemanaged(toleranceStandard.TolProfData, toleranceStandard.GetLinkedCalibration(),
                    uniTsUnits, toleranceStandard.MinWeiDataList, cmdID);
            }
        }

        /// <summary>
        /// Creates the actual ToleranceProfile tabs and adds them to the tabcontrol.
        /// </summary>
        /// <param name="testResult">Balance data container</param>
        private void InitializeTabPages(DaVinciManagerTestResult testResult)
        {
            // Service notifications can arrive on another thread, and controls may only be changed
            // on the UI thread, so the call is re-posted there.
            if (this.InvokeRequired)
            {
                this.Invoke(new DelInitializeTabPages(InitializeTabPages), new object[] { testResult });
                return;
            }

            // this function creates the controls tolerancestandard for all profiles. must be created before compatible check takes place
            // in the constructor of tolerancestandard, so cant put that in the data gathering function unfortunately
            List<ToleranceProfileData> toleranceProfilList = testResult.ListToleranceProfileData;
            List<CalibrationData> toleranceCalibrationList = testResult.ListCalibrationData;
            List<MinWeighData> toleranceMinWeighDataList = testResult.ListMinWeighData;
            Weight balanceCapacity = new Weight(testResult.MaxWeight, testResult.MaxWeightUnit);
            WeighingSettings balanceMetricWeiSettings = new WeighingSettings(testResult.ServiceWeighingSettings);
            uint balanceSupportedUnits = testResult.BalanceSelectableUnits;

            // The min-weigh flag is set on the shared profile objects before the summary and
            // profile pages are built from this list.
            foreach (ToleranceProfileData toleranceProData in toleranceProfilList)
            {
                if (testResult.GetMinWeighDataOfToleranceProfile(toleranceProData.ProfileID).Count > 0)
                {
                    toleranceProData.HasMinWeigh = true;
                }
            }

            // page 1 - summary
            var toleranceSummaryControl = new ToleranceSummary(toleranceProfilList);
            toleranceSummaryControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            toleranceSummaryControl.Dock = DockStyle.Fill;
            pageSummary.Controls.Add(toleranceSummaryControl);

            // page 1++ - tolerance profiles           
            foreach (ToleranceProfileData toleProfileData in toleranceProfilList)
            {
                // A fresh list is built for each profile, so removing this profile's name does not
                // affect the lists given to the other profiles.
                var toleranceNames = GetListToleranceProfileNames(toleranceProfilList);
                // remove itself, since it can be renamed
                toleranceNames.Remove(toleProfileData.Name.ToUpper());

                List<MinWeighData> profileMinWeighList = testResult.GetMinWeighDataOfToleranceProfile(toleProfileData.ProfileID);
                var tolStandardControl = new ToleranceStandard(toleProfileData, toleranceCalibrationList, profileMinWeighList,
                    balanceCapacity, toleranceNames, balanceSupportedUnits);
                tolStandardControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                tolStandardControl.Dock = DockStyle.Fill;

                var page = new XtraTabPage();
                // Gives each page a unique name per profile, e.g. ProfileID 3 gives "pageEdit3".
                page.Name = string.Format("pageEdit{0}", toleProfileData.ProfileID);
                page.Text = toleProfileData.Name;
                page.Controls.Add(tolStandardControl);
                this.tabToleranceProfileManager.TabPages.Add(page);
                // Only the tab text is marked, e.g. "Default" becomes "*Default"; the control
                // keeps the plain name.
                if (toleProfileData.IsDefault)
                {
                    string dftIdentifier = "*";
                    page.Text = dftIdentifier + page.Text;
                }
            }

            // page 2 - new tolerance profile
            var toleranceNamesForNew = GetListToleranceProfileNames(toleranceProfilList);
            var newToleranceStandardControl = new ToleranceStandard(toleranceCalibrationList,
                balanceCapacity, toleranceNamesForNew, balanceSupportedUnits, balanceMetricWeiSettings);
            newToleranceStandardControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            newToleranceStandardControl.Dock = DockStyle.Fill;

            this.pageAddToleranceProfile.Controls.Add(newToleranceStandardControl);
            // The designer adds this page directly after the summary, so it is moved behind the
            // profile pages. The tab order becomes summary, profiles, add.
            this.tabToleranceProfileManager.TabPages.Move(this.tabToleranceProfileManager.TabPages.Count, this.pageAddToleranceProfile);
        }

        /// <summary>
        /// The form is loaded and initialized
        /// </summary>
        /// <param name="sender">Object triggered the event</param>
        /// <param name="e">EventArgs instance</param>
        private void ToleranceProfileManager_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }

        /// <summary>
        /// Tabpage is changed
        /// </summary>
        /// <param name="sender">Object triggered the event</param>
        /// <param name="e">EventArgs instance</param>
        private void TabToleranceProfileManager_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // Leaving any page other than the summary asks for confirmation, because edits on that
            // page would be left behind. Cancel keeps the user on the current page.
            if (e.PrevPage != this.pageSummary)
            {
                var result = XtraMessageBox.Show(this, LanguageHelper.GetCaption("WarningSwitchTab"), LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Get's list of all tolerance profile names for checking dublicates
        /// </summary>
        /// <param name="inToleranceProfilList">Lars tolerance profile data</param>
        /// <returns>List of all Names as string</returns>
        private List<string> GetListToleranceProfileNames(List<ToleranceProfileData> inToleranceProfilList)
        {
            List<string> returnlistOfNames = new List<string>();
            foreach (ToleranceProfileData toleranceProData in inToleranceProfilList)
            {
                // Names are stored in upper case to match the case-insensitive duplicate check.
                returnlistOfNames.Add(toleranceProData.Name.ToUpper());
            }

            return returnlistOfNames;
        }

        /// <summary>
        /// Cancel button is clicked
        /// </summary>
        /// <param name="sender">Object triggered the event</param>
        /// <param name="e">EventArgs instance</param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Closing from any page other than the summary asks for the same confirmation. Cancel
            // leaves the module open.
            if (this.tabToleranceProfileManager.SelectedTabPage != this.pageSummary)
            {
                var result = XtraMessageBox.Show(this, LanguageHelper.GetCaption("WarningCloseManager"), LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            this.Close(ModuleCloseMethod.Ok);
        }

        /// <summary>
        /// Applies the copy-action to the active control.
        /// </summary>
        public override void ApplyCopyToActiveControl()
        {
            // A nested module handles the action itself. Otherwise only a plain TextBox is served,
            // and other controls ignore the action.
            LarsModuleBase ctrl = this.ActiveControl as LarsModuleBase;
            if (ctrl != null)
            {
                ctrl.ApplyCopyToActiveControl();
            }
            else
            {
                TextBox txtBox = this.ActiveControl as TextBox;
                if (txtBox != null)
                {
                    txtBox.Copy();
                }
            }
        }

        /// <summary>
        /// Applies the paste-action to the active control.
        /// </summary>
        public override void ApplyPasteToActiveControl()
        {
            LarsModuleBase ctrl = this.ActiveControl as LarsModuleBase;
            if (ctrl != null)
            {
                ctrl.ApplyPasteToActiveControl();
            }
            else
            {
                TextBox txtBox = this.ActiveControl as TextBox;
                if (txtBox != null)
                {
                    txtBox.Paste();
                }
            }
        }

        /// <summary>
        /// Applies the cut-action to the active control.
        /// </summary>
        public override void ApplyCutToActiveControl()
        {
            LarsModuleBase ctrl = this.ActiveControl as LarsModuleBase;
            if (ctrl != null)
            {
                ctrl.ApplyCutToActiveControl();
            }
            else
            {
                TextBox txtBox = this.ActiveControl as TextBox;
                if (txtBox != null)
                {
                    txtBox.Cut();
                }
            }
        }
       #endregion
    }
}
