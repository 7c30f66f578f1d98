using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LARSII.Language;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.Tests;

namespace LARSII.Modules.Rallara
{
    /// <summary>
    /// User control to load, create and delete a calibration for a Rallara/Compact
    /// balance.
    /// </summary>
    public partial class CalibrationEdit : LarsModuleBase
    {
        private CalibrationData calibrationData = null;
        private List<MinWeighData> listAllMinWeighData;
        private List<RallaraMinWeighSettings> listMinWeighSettingsTab = null;
        private WeighingSettings oldWeighingSettings = null;

        //Tab pages
        private CalibrationEditInfo tabCalibrationInfo = null;
        private CalibrationEditWeighingSettings tabWeighingSettings = null;
        private RallaraLoadDelete tabLoadCalibration = null;
        private RallaraLoadDelete tabDeleteCalibration = null;

        private bool oldWeighingSettingsAreDifferentFromNew;

        private Weight maxWeight = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationEdit"/> class.
        /// </summary>
        /// <param name="inCalibrationData">The calibration data.</param>
        /// <param name="inListMinWeighData">All MinWeigh data of all LinkedToleranceProfiles.</param>
        /// <param name="inMaxWeight">The capacity of the balance.</param>
        /// <param name="inCertificateIDList">The ID list of all certificates.</param>
        /// <param name="inServiceWeighingSettings">If there is no Calibration the ServiceWeighingSettings are used to calculate MinWeighData.</param>
        public CalibrationEdit( CalibrationData inCalibrationData, 
                                List<MinWeighData> inListMinWeighData, 
                                Weight inMaxWeight, 
                                List<string> inCertificateIDList, 
                                WeighingSettings inServiceWeighingSettings )
        {            
            InitializeComponent();

            calibrationData = inCalibrationData;
            listAllMinWeighData = inListMinWeighData;
            maxWeight = inMaxWeight;
            // This copy is taken before Initialize passes calibrationData by reference to the
            // tabs, so it keeps the weighing settings as they were received.
            oldWeighingSettings = new WeighingSettings(calibrationData.WeighingSettings);

            Initialize(inCertificateIDList, inServiceWeighingSettings);
        }

        /// <summary>
        /// Gets the calibration data.
        /// </summary>
        /// <value>
        /// The calibration data.
        /// </value>
        public CalibrationData CalData
        {
            get
            {
                return calibrationData;
            }
        }

        /// <summary>
        /// Gets the minimum weigh data list.
        /// </summary>
        /// <value>
        /// The minimum weigh data list.
        /// </value>
        public List<MinWeighData> MinWeiDataList
        {
            get
            {
                return listAllMinWeighData;
            }
        }

        /// <summary>
        /// Initialize the tab pages.
        /// </summary>
        private void Initialize( List<string> inCertificateIDList, 
                                 WeighingSettings inServiceWeighingSettings )
        {
            #region Tabs Calibration info, Weighing settings and Load/Delete

            // Both tabs get calibrationData by reference, and their edits are what
            // OnBtnLoadClicked later sends to the device.
            tabCalibrationInfo = new CalibrationEditInfo( ref calibrationData, inCertificateIDList );
            tabCalibrationInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabCalibrationInfo.Dock = DockStyle.Fill;
            tabPageCalInfo.Controls.Add(tabCalibrationInfo);

            tabWeighingSettings = new CalibrationEditWeighingSettings( ref calibrationData, inServiceWeighingSettings );
            tabWeighingSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabWeighingSettings.Dock = DockStyle.Fill;
            tabPageWeighSettings.Controls.Add(tabWeighingSettings);

            #endregion

            #region Create MinWeigh Tabs

            // Create List to place all MinWeigh data of same type (for mulit range balance)
            List<MinWeighData> listMinWeigh = new List<MinWeighData>();

            listMinWeighSettingsTab = new List<RallaraMinWeighSettings>();

            // If the list is empty, no MinWeigh tab is created and listMinWeighSettingsTab stays
            // empty. Load validation then checks only the info and weighing settings.
            foreach (MinWeighData minWeighData in listAllMinWeighData)
            {
                // An entry starts a new group whenever its Index is not larger than the current
                // group's count. Index values 1,2,1,2,3 give two groups: [1,2] and [1,2,3]. Each
                // group becomes one MinWeigh tab, so the data must arrive ordered by range within
                // each tolerance profile.
                if (listMinWeigh.Count < minWeighData.Index)
                {
                    listMinWeigh.Add(minWeighData);
                }
                else
                {
                    // Create Tab for old List because index is smaller
                    CreateMinWeighTab(listMinWeigh);
                    listMinWeigh = new List<MinWeighData>();
                    listMinWeigh.Add(minWeighData);
                }

                // Create Tab if last data value is reached
                if (listAllMinWeighData.IndexOf(minWeighData) == ( listAllMinWeighData.Count - 1))
                {
                    // The group still being built when the last entry is reached has no later
                    // entry to close it, so its tab is created here.
                    CreateMinWeighTab(listMinWeigh);
                }
            }

            #endregion

            #region Create Load/Delete Tabs

            // MinWeigh pages are appended after the designer pages. Moving Load and Delete to the
            // end keeps them after every tolerance profile tab, with Load before Delete.
            CalibrationEditTab.TabPages.Move(CalibrationEditTab.TabPages.Count, tabPageLoad);
            CalibrationEditTab.TabPages.Move(CalibrationEditTab.TabPages.Count, tabpageDelete);

            tabLoadCalibration = new RallaraLoadDelete(false);
            tabLoadCalibration.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabLoadCalibration.Dock = DockStyle.Fill;
            tabLoadCalibration.BtnLoadDeleteClicked += OnBtnLoadClicked;
            tabPageLoad.Controls.Add(tabLoadCalibration);

            tabDeleteCalibration = new RallaraLoadDelete(true);
            tabDeleteCalibration.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabDeleteCalibration.Dock = DockStyle.Fill;
            tabDeleteCalibration.BtnLoadDeleteClicked += OnBtnDeleteClicked;
            tabpageDelete.Controls.Add(tabDeleteCalibration);

            #endregion
        }

        /// <summary>
        /// Sets a new calibration data to device.
        /// </summary>
        private void OnBtnLoadClicked( object sender, EventArgs e )
        {
            // Weighing settings differences in LTPs were already shown while checking MinWeighData

            if (oldWeighingSettingsAreDifferentFromNew)
            {
                // Only Yes continues. No and Cancel both stop the load and disable the Load button
                // again.
                DialogResult result = XtraMessageBox.Show(this,
                                                          LanguageHelper.GetCaption("LoadCalibrationWeighingSettingsChanged"),
                                                          LanguageHelper.LarsII,
                                                          MessageBoxButtons.YesNoCancel,
                                                          MessageBoxIcon.Warning);

                if (result == DialogResult.No || result == DialogResult.Cancel)
                {
                    tabLoadCalibration.UpdateButtonAndMessage(false, null);
                    return;
                }
            }

            // The load is sent as one command, after validation and, if the weighing settings
            // changed, after the user confirms.
            LarsApplication.Instance.Activity.Execute(DevicePackageFunction.SetCalibrationData, calibrationData);
        }

        /// <summary>
        /// Deletes a calibration from the device.
        /// </summary>
        private void OnBtnDeleteClicked(object sender, EventArgs e)
        {
            // Get calibration ID
            LarsApplication.Instance.Activity.Execute(DevicePackageFunction.DeleteCalibration, calibrationData.CalibrationID);
        }

        /// <summary>
        /// Creates the Min weigh tab.
        /// </summary>
        /// <param name="inListMinWeigh">The in list min weigh.</param>
        private void CreateMinWeighTab( List<MinWeighData> inListMinWeigh )
        {
            RallaraMinWeighSettings tabMinWeighSettings = new RallaraMinWeighSettings(inListMinWeigh, maxWeight);
            tabMinWeighSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabMinWeighSettings.Dock = DockStyle.Fill;

            // Create new tab
            DevExpress.XtraTab.XtraTabPage tabNewMWSettings = new DevExpress.XtraTab.XtraTabPage();            
            // The list is never empty here, because every group gets an entry before its tab is
            // created. The first entry's ToleranceProfileID names the whole page.
            tabNewMWSettings.Name = string.Format("tabMinWeigh{0}", inListMinWeigh[0].ToleranceProfileID);
            tabNewMWSettings.Text = string.Format(LanguageHelper.GetCaption("CalibrationMWTabText"), inListMinWeigh[0].ToleranceProfileID);

            tabNewMWSettings.Controls.Add(tabMinWeighSettings);
            CalibrationEditTab.TabPages.Add(tabNewMWSettings);

            // Add all Controls in List in tab to keep reference in List
            listMinWeighSettingsTab.Add(tabMinWeighSettings);

            // Update units inside UI
            List<Unit> unitList = new List<Unit>();

            foreach (MinWeighData minWeightData in inListMinWeigh)
            {
                unitList.Add(minWeightData.SmallestNetWeightUnit);
            }

            // Ranges of one profile can share a unit, so duplicates are removed before the unit
            // choice is filled.
            unitList = unitList.Distinct().ToList();

            tabMinWeighSettings.SetUnits(unitList);
        }

        /// <summary>
        /// Called when the selected page in the tab control is changed.
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The ChangedEventArgs to be passed along with the event</param>
        private void CalibrationEditTab_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Validation runs each time the Load or Delete page is opened, so the button state and
            // messages reflect edits made on the other tabs.
            if (e.Page == this.tabPageLoad) {
                ValidateLoadCalibrationData();
            } else if (e.Page == this.tabpageDelete) {
                ValidateDeleteCalibrationData();
            }
        }

        /// <summary>
        /// Checks if calibration can be deleted.
        /// </summary>
        private void ValidateDeleteCalibrationData()
        {
            List<string> validationMsg = new List<string>();
            bool enableButton;

            // A calibration that is still linked to any tolerance profile cannot be deleted, so
            // the button stays off and the reason is shown.
            if (calibrationData.ListLinkedToleranceProfiles.Count > 0)
            {
                validationMsg.Add(LanguageHelper.GetCaption("ValidationMessagesCalibrationIsLinked"));
                enableButton = false;
            }
            else
            {
                enableButton = true;
            }

            tabDeleteCalibration.UpdateButtonAndMessage(enableButton, validationMsg);
        }

        /// <summary>
        /// Checks if calibration can be loaded.
        /// </summary>
        private void ValidateLoadCalibrationData()
        {
            // Validate calibration info data
            List<string> validationMsg = new List<string>();
            bool enableButton = true;

            validationMsg.AddRange(tabCalibrationInfo.ValidateCalibrationInfo());
            // Only calibration info errors disable the button at this point. Weighing settings
            // messages below are added as text but leave enableButton unchanged.
            enableButton = (validationMsg.Count == 0);

            // Validate weighing settings
            string validateWeighingSettings = tabWeighingSettings.ValidateWeighingSettings();

            // Add weighing settings to validation message
            if (validateWeighingSettings != string.Empty)
            {
                // If validation message already exists place empty line
                if (validationMsg.Count > 0)
                {
                    // Starts the weighing settings text on a new line when info messages are
                    // already listed.
                    validateWeighingSettings = "\n" + validateWeighingSettings;
                }

                validationMsg.Add(validateWeighingSettings);
            }

            // Validate min weigh data data
            foreach (RallaraMinWeighSettings tabSettings in listMinWeighSettingsTab)
            {
                // enableButton carries the earlier result into each profile check, and any tab can
                // set it to false. Once false, it stays false for the remaining tabs.
                List<string> minWeighValidation = tabSettings.ValidateMinWeighData(ref enableButton);                

                // Check validation message to add to top message
                if (minWeighValidation.Count > 0)
                {
                    // If validation message already exists place empty line
                    if (validationMsg.Count > 0)
                    {
                        validationMsg.Add(string.Empty);
                    }

                    // Add validation for overview
                    minWeighValidation.Insert(0, string.Empty);
                    validationMsg.Add(string.Format(LanguageHelper.GetCaption("ValidationMessagesCalibrationMWWarning"),
                        tabSettings.GetLinkedToleranceProfileID()));

                    validationMsg.AddRange(minWeighValidation);                    
                }
            }

            // When loading is blocked, a blank line and a closing notice are added below all other
            // messages.
            if (enableButton == false)
            {
                validationMsg.Add(string.Empty);
                validationMsg.Add(LanguageHelper.GetCaption("CalibrationCannotBeLoaded"));
            }
                                                 
            tabLoadCalibration.UpdateButtonAndMessage(enableButton, validationMsg);

            // This matches only an entry equal to the whole caption text. The flag is set only
            // while loading is allowed, and each validation clears it first.
            oldWeighingSettingsAreDifferentFromNew = false;
            if (enableButton && validationMsg.Contains(LanguageHelper.GetCaption("CalibrationWeighingSettingsChanged")))
            {
                oldWeighingSettingsAreDifferentFromNew = true;
            }
        }

        /// <summary>
        /// Prepares device for calibration.
        /// </summary>
        public void PrepareBalanceForCalibration()
        {
            // Weighing settings are sent only while the current activity is exactly a
            // CalibrationManagerTest. A null activity or any other activity type leaves the device
            // unchanged.
            if (LarsApplication.Instance.Activity != null && 
                LarsApplication.Instance.Activity.GetType() == typeof(CalibrationManagerTest))
            {
                LarsApplication.Instance.Activity.Execute(DevicePackageFunction.SetWeighingSettings, calibrationData.WeighingSettings);
            }
        }

        /// <summary>
        /// Applies the "Copy to Clipboard" function to the focused UI control.
        /// </summary>
        public override void ApplyCopyToActiveControl()
        {
            // A nested module handles copy first. Otherwise only a plain TextBox is served, and
            // other focused controls are ignored.
            var subModule = ActiveControl as LarsModuleBase;

            // Let the sub module handle the copy function if there is one.
            if (subModule != null)
            {
                subModule.ApplyCopyToActiveControl();
            }
            else
            {
                var currentTextBox = ActiveControl as TextBox;

                if (currentTextBox != null)
                {
                    currentTextBox.Copy();
                }
            }
        }

        /// <summary>
        /// Applies the "Paste From Clipboard" function to the focused UI control.
        /// </summary>
        public override void ApplyPasteToActiveControl()
        {
            // Paste uses the same routing as copy: a nested module first, then a plain TextBox.
            var subModule = ActiveControl as LarsModuleBase;

            // Let the sub module handle the paste function if there is one.
            if (subModule != null)
            {
                subModule.ApplyPasteToActiveControl();
            }
            else
            {
                var currentTextBox = ActiveControl as TextBox;

                if (currentTextBox != null)
                {
                    currentTextBox.Paste();
                }
            }
        }

        /// <summary>
        /// Applies the "Cut To Clipboard" function to the focused UI control.
        /// </summary>
        public override void ApplyCutToActiveControl()
        {
            // Cut uses the same routing as copy: a nested module first, then a plain TextBox.
            var subModule = ActiveControl as LarsModuleBase;

            // Let the sub module handle the cut function if there is one.
            if (subModule != null)
            {
                subModule.ApplyCutToActiveControl();
            }
            else
            {
                var currentTextBox = ActiveControl as TextBox;

                if (currentTextBox != null)
                {
                    currentTextBox.Cut();
                }
            }
        }
    }
}
