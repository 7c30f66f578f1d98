/*
 * Presents one tolerance profile as a tabbed editor: description, linked calibration, weighing
 * settings, MinWeigh entries, a Load page and a Delete page. One constructor edits a profile and
 * MinWeigh list handed in by the caller. The other builds a new profile from the balance's
 * selectable units and the service weighing settings, and hides the Delete page. Both constructors
 * then call Initialize, which passes the profile (by ref) and the MinWeigh list to the child
 * modules on each page. Tab events check the data before leaving the description page, validate
 * when the Load or Delete page opens, and refresh the units when the MinWeigh page opens. Load and
 * Delete clicks send the profile to the device through the application's activity.
 */
namespace LARSII.Modules.Rallara
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Form to manage the ToleranceProfile
    /// </summary>
    public class ToleranceStandard : LarsModuleBase
    {
        #region Member Variables

        /// <summary>
        /// Toleranceprofile Description
        /// </summary>
        private ToleranceProfileDescription tolProfileDescription;
        /// <summary>
        /// Rallara Weighingsettings
        /// </summary>
        private RallaraWeighingSettings rallaraWeighSettings;
        /// <summary>
        /// RallaraMinWeigh Settings
        /// </summary>
        private RallaraMinWeighSettings rallaraMinWeighSettings;
        /// <summary>
        /// Toleranceprofile Load
        /// </summary>
        private RallaraLoadDelete moduleLoad;
        /// <summary>
        /// Toleranceprofile Delete
        /// </summary>
        private RallaraLoadDelete moduleDelete;
        /// <summary>
        /// List of allowedunits per tolerance profile
        /// </summary>
        private List<Unit> AllowedUnits = new List<Unit>();
        /// <summary>
        /// Tolerance profile to be Loaded/Deleted
        /// </summary>
        private ToleranceProfileData toleranceProfileData;
        /// <summary>
        /// Calibrations the profile may link to. GetWeighingSettingsOfCalibration and
        /// GetLinkedCalibration search this list by CalibrationID.
        /// </summary>
        private List<CalibrationData> calibrationDataList;
        /// <summary>
        /// Mindweighdata to be Loaded/Deleted
        /// </summary>
        private List<MinWeighData> minweighDataList;
        /// <summary>
        /// Passed unchanged to the MinWeigh module when Initialize creates it.
        /// </summary>
        private Weight maxWeight;
        #endregion

        #region Designer Variables

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Its SelectedPageChanging and SelectedPageChanged events drive the checks and validation
        /// described in those handlers.
        /// </summary>
        private XtraTabControl ToleranceStandardTab;
        private XtraTabPage tabPageLinkCalibration;
        private XtraTabPage tabPageWeighSettings;
        private XtraTabPage tabPageDefineMinWeigh;
        /// <summary>
        /// Hidden by the create constructor. Initialize reads PageVisible to decide whether to
        /// build the Delete module.
        /// </summary>
        private XtraTabPage tabPageDelete;
        private XtraTabPage tabPageProfileDescription;
        private XtraTabPage tabPageLoad;
        #endregion

        /// <summary>
        /// Constructor to perform update tolerance profile from parent form
        /// </summary>
        public ToleranceStandard(ToleranceProfileData toleranceProfileData, List<CalibrationData> calibrationDataList, List<MinWeighData> minweighDataList, Weight maxWeight, List<string> toleranceProfileNamesList, uint balanceSelectableUnits)
        {
            // Must run first: the lines below and Initialize use the tab pages it creates.
            this.InitializeComponent();

            // The caller's objects are stored as they are. Initialize hands them to the child
            // modules, so TolProfData and MinWeiDataList give the caller whatever the modules
            // changed.
            this.toleranceProfileData = toleranceProfileData;
            this.minweighDataList = minweighDataList;
            this.maxWeight = maxWeight;
            this.calibrationDataList = calibrationDataList;

            // Runs after the fields are set, because every child module is built from them.
            this.Initialize(toleranceProfileNamesList, balanceSelectableUnits);
        }

        /// <summary>
        /// Constructor to create new tolerance profile from parent form
        /// </summary>
        public ToleranceStandard(List<CalibrationData> calibrationDataList, Weight maxWeight, List<string> toleranceProfileNamesList, uint balanceSelectableUnits, WeighingSettings serviceWeighingSettings)
        {
            this.InitializeComponent();

            // Must come before Initialize, which checks PageVisible. Otherwise a Delete module
            // would be built for a profile that does not exist yet.
            this.tabPageDelete.PageVisible = false;

            this.toleranceProfileData = new ToleranceProfileData();
            // A new profile starts with every unit the balance can select. The description page
            // can change this mask later.
            this.toleranceProfileData.Units = balanceSelectableUnits;

            // A separate WeighingSettings object is built from the service settings, so the
            // profile does not hold the caller's instance.
            this.toleranceProfileData.WeighingSettings = new WeighingSettings(serviceWeighingSettings);

            // A new profile starts with no MinWeigh entries.
            this.minweighDataList = new List<MinWeighData>();

            this.maxWeight = maxWeight;
            this.calibrationDataList = calibrationDataList;

            this.Initialize(toleranceProfileNamesList, balanceSelectableUnits);
        }

        /// <summary>
        /// Returns the same profile object the child modules work on, not a snapshot of it.
        /// </summary>
        public ToleranceProfileData TolProfData
        {
            get { return this.toleranceProfileData; }
        }

        /// <summary>
        /// Returns the list instance shared with the MinWeigh module.
        /// </summary>
        public List<MinWeighData> MinWeiDataList
        {
            get { return this.minweighDataList; }
        }

        /// <summary>
        /// Method to initialise the controls of the form
        /// </summary>
        private void Initialize(List<string> listToleranceProfileNames, uint balanceSelectableUnits)
        {
            // Tolerance Description tab
            // tp - ToleranceProfile
            this.tolProfileDescription = new ToleranceProfileDescription(ref this.toleranceProfileData, listToleranceProfileNames, balanceSelectableUnits);
            // Each page's module fills its tab page and resizes with it.
            this.tolProfileDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tolProfileDescription.Dock = DockStyle.Fill;
            this.tabPageProfileDescription.Controls.Add(this.tolProfileDescription);

            // Weighing settings tab
            this.rallaraWeighSettings = new RallaraWeighingSettings(ref this.toleranceProfileData);
            this.rallaraWeighSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rallaraWeighSettings.Dock = DockStyle.Fill;
            this.tabPageWeighSettings.Controls.Add(this.rallaraWeighSettings);

            // MinWeigh tab
            this.rallaraMinWeighSettings = new RallaraMinWeighSettings(this.toleranceProfileData.ProfileID, ref this.minweighDataList, this.maxWeight);
            this.rallaraMinWeighSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rallaraMinWeighSettings.Dock = DockStyle.Fill;
            this.tabPageDefineMinWeigh.Controls.Add(this.rallaraMinWeighSettings);
            // Sets the initial unit list from the profile's Units mask. SelectedPageChanged
            // rebuilds it each time the MinWeigh page opens, because Units can change on the
            // description page.
            this.rallaraMinWeighSettings.SetUnits(this.GetAllowedUnits(this.toleranceProfileData.Units));

            // Link Calibration tab
            ToleranceLinkCalibration moduleLinkCalibration = new ToleranceLinkCalibration(this.calibrationDataList, this.toleranceProfileData.CalibrationID);
            moduleLinkCalibration.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            moduleLinkCalibration.Dock = DockStyle.Fill;
            // Later changes of the linked calibration run the same handler that is called by hand
            // just below.
            moduleLinkCalibration.LinkedCalibrationIdChanged += this.ModuleLinkCalibration_LinkedCalibrationIdChanged;
            this.tabPageLinkCalibration.Controls.Add(moduleLinkCalibration);
            // Run once by hand to apply the starting link state (MinWeigh tab enabled, weighing
            // settings updated). It must stay after rallaraWeighSettings and rallaraMinWeighSettings
            // are created, because the handler uses both.
            this.ModuleLinkCalibration_LinkedCalibrationIdChanged(this, new LarsEventArgs(this.toleranceProfileData.CalibrationID));

            // Load tab
            this.moduleLoad = new RallaraLoadDelete(false);
            // The Load page is always built, whichever constructor ran. Its button state is set by
            // ValidateLoadToleranceProfileData.
            this.moduleLoad.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.moduleLoad.Dock = DockStyle.Fill;
            this.moduleLoad.BtnLoadDeleteClicked += this.ModuleLoad_BtnLoadDeleteClicked;
            this.tabPageLoad.Controls.Add(this.moduleLoad);

            // Delete tab
            if (this.tabPageDelete.PageVisible == true)
            {
                // Built only on the edit path. On the create path moduleDelete stays null, and the
                // Delete page that would use it is hidden.
                this.moduleDelete = new RallaraLoadDelete(true);
                this.moduleDelete.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.moduleDelete.Dock = DockStyle.Fill;
                this.moduleDelete.BtnLoadDeleteClicked += this.ModuleDelete_BtnLoadDeleteClicked;
                this.tabPageDelete.Controls.Add(this.moduleDelete);
            }
        }

        /// <summary>
        /// Method to handle a change of the linked calibration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleLinkCalibration_LinkedCalibrationIdChanged(object sender, LarsEventArgs e)
        {
            // The event data is turned into text and parsed. Text that is not an integer makes
            // int.Parse throw a FormatException. For example, data "3" sets CalibrationID to 3.
            this.toleranceProfileData.CalibrationID = int.Parse(e.Data.ToString());

            // A CalibrationID of 0 means no calibration is linked, so the MinWeigh page is
            // disabled. Any other value enables it.
            bool enabled = this.toleranceProfileData.CalibrationID == 0 ? false : true;
            this.tabPageDefineMinWeigh.PageEnabled = enabled;
            // Returns null when no calibration in the list has this ID. For ID 0 that is the usual
            // case. The weighing settings module receives the result and the ID as they are.
            WeighingSettings calibrationWeighingSettings = this.GetWeighingSettingsOfCalibration(this.toleranceProfileData.CalibrationID);
            this.rallaraWeighSettings.UpdateWeighingSettings(calibrationWeighingSettings, this.toleranceProfileData.CalibrationID);

            if (enabled == false)
            {
                // Only on unlinking is the MinWeigh module told that the calibration link is gone.
                // Linking a calibration does not call it.
                this.rallaraMinWeighSettings.UpdateCalibrationUnlinked();
            }
        }

        /// <summary>
        /// Method to handle Load button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleLoad_BtnLoadDeleteClicked(object sender, EventArgs e)
        {
            // Sends the shared profile and its MinWeigh list together as one load command. The
            // button that raises this event is enabled or disabled by
            // ValidateLoadToleranceProfileData.
            LarsApplication.Instance.Activity
                .Execute(
                    DevicePackageFunction.XM_LoadToleranceProfile,
                    this.toleranceProfileData,
                    this.minweighDataList);
        }

        /// <summary>
        /// Method to print messages to simulate the text received by the firmware
        /// </summary>
        private void DummyLoad()
        {
            // Writes to the console. The first line has "XM1071" and ten fields: profile ID, the
            // name in quotes, calibration ID, 1 or 0 for IsDefault, the units mask, then the five
            // weighing settings as integer enum values.
            Console.WriteLine("XM1071 {0} {1} {2} {3} {4} {5} {6} {7} {8} {9}",
                this.toleranceProfileData.ProfileID.ToString(),
                "\"" + this.toleranceProfileData.Name.ToString() + "\"",
                this.toleranceProfileData.CalibrationID.ToString(),
                this.toleranceProfileData.IsDefault ? "1" : "0",
                this.toleranceProfileData.Units.ToString(),
                (int)this.toleranceProfileData.WeighingSettings.WeighingMode,
                (int)this.toleranceProfileData.WeighingSettings.WeighingEnvironment,
                (int)this.toleranceProfileData.WeighingSettings.ValueRelease,
                (int)this.toleranceProfileData.WeighingSettings.AutoZero,
                (int)this.toleranceProfileData.WeighingSettings.Readability);
            // Reads entries 0 to 2, so the MinWeigh list needs at least three items, or indexing
            // throws ArgumentOutOfRangeException. Each "XM1075" line prints the 1-based position
            // i+1. Certificate, accuracy, safety factor and expansion factor always come from
            // entry 0. Type, tare and MinWeigh values come from entry i.
            for (int i = 0; i < 3; ++i)
            {
                Console.WriteLine("XM1075 {0} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10}",
                    this.minweighDataList[i].ToleranceProfileID.ToString(),
                    (i + 1),
                    (int)this.minweighDataList[i].Type,
                    "\"" + this.minweighDataList[0].CertificateID.ToString() + "\"",
                    this.minweighDataList[0].Accuracy.ToString(),
                    this.minweighDataList[0].SafetyFactor.ToString(),
                    this.minweighDataList[0].ExpansionFactor.ToString(),
                    this.minweighDataList[i].TareValue.ToString(), this.minweighDataList[i].TareUnit.ToString(),
                    this.minweighDataList[i].MinWeighValue.ToString(), this.minweighDataList[i].MinWeighUnit.ToString());
            }
        }

        /// <summary>
        /// Method to handle Delete button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModuleDelete_BtnLoadDeleteClicked(object sender, EventArgs e)
        {
            // Deleting needs only the profile ID, not the rest of the profile or the MinWeigh
            // list.
            LarsApplication.Instance.Activity
                .Execute(
                    DevicePackageFunction.XM_DeleteToleranceProfile,
                    this.toleranceProfileData.ProfileID);
        }

        /// <summary>
        /// Method to handle the selectedpagechanged of the tabcontrol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToleranceStandardTab_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Runs after the page change, so each visit to Load or Delete re-runs validation
            // against the current data before the user can press the button.
            if (e.Page == this.tabPageLoad)
            {
                this.ValidateLoadToleranceProfileData();
            }
            else if (e.Page == this.tabPageDelete)
            {
                this.ValidateDeleteToleranceProfileData();
            }
            else if (e.Page == this.tabPageDefineMinWeigh)
            {
                // Also stored in the AllowedUnits field, so the field holds the latest list shown
                // on the MinWeigh page.
                this.AllowedUnits = this.GetAllowedUnits(this.toleranceProfileData.Units);
                this.rallaraMinWeighSettings.SetUnits(this.AllowedUnits);
            }
        }

        /// <summary>
        /// Method to handle the navigation from the Loadtab
        /// checks and carries out all validations
        /// </summary>
        private void ValidateLoadToleranceProfileData()
        {
            List<string> validationMessages = new List<string>();
            bool allValidationSuccessful = true;
            validationMessages.AddRange(this.tolProfileDescription.ValidateToleranceProfileDescriptionInfo());
            // The flag starts true only when the description check returned no messages.
            allValidationSuccessful = (validationMessages.Count == 0);
            // The MinWeigh module gets the flag by ref and may change it. Its messages are kept
            // apart from the flag: it can return messages while the flag stays true, and then they
            // are shown with the Load button enabled.
            List<string> minwieghMsgValidaton = this.rallaraMinWeighSettings.ValidateMinWeighData(ref allValidationSuccessful);
            if (minwieghMsgValidaton.Count > 0)
            {
                // A blank line separates the two groups of messages only when both groups have
                // entries.
                if (validationMessages.Count > 0)
                {
                    validationMessages.Add(string.Empty);
                }

                validationMessages.AddRange(minwieghMsgValidaton);
            }

            // On failure, a blank line and a final "cannot be loaded" caption follow all other
            // messages.
            if (allValidationSuccessful == false)
            {
                validationMessages.Add(string.Empty);
                validationMessages.Add(Language.LanguageHelper.GetCaption("ToleranceProfileCannotBeLoaded"));
            }

            // The module sets its button and message text from the flag and the list.
            this.moduleLoad.UpdateButtonAndMessage(allValidationSuccessful, validationMessages);
        }

        /// <summary>
        /// Method to handle the navigation from the Deletetab
        /// checks and carries out all validations
        /// </summary>
        private void ValidateDeleteToleranceProfileData()
        {
            List<string> validationMessages = new List<string>();
            bool deleteToleranceProfile = false;
            // Every profile can be deleted except the default one. Exactly one message is shown
            // either way: a warning before deleting, or the reason the default cannot be deleted.
            if (this.toleranceProfileData.IsDefault == false)
            {
                validationMessages.Add(Language.LanguageHelper.GetCaption("ValidationMessagesToleranceProfileWarningDelete"));
                deleteToleranceProfile = true;
            }
            else
            {
                validationMessages.Add(Language.LanguageHelper.GetCaption("ValidationMessagesToleranceProfileDeleteDefault"));
                deleteToleranceProfile = false;
            }

            // moduleDelete is not null here, since the Delete page can only be selected on the
            // edit path, where Initialize built it.
            this.moduleDelete.UpdateButtonAndMessage(deleteToleranceProfile, validationMessages);
        }

        /// <summary>
        /// Finds out the weigh settings of the calibration data associated with the specified id.
        /// </summary>
        /// <param name="calibrationID">Calibration ID</param>
        private WeighingSettings GetWeighingSettingsOfCalibration(int calibrationID)
        {
            // A linear search that stops at the first match. It returns null when the list is
            // empty or has no such ID.
            WeighingSettings returnWeighingSettings = null;
            foreach (CalibrationData cd in this.calibrationDataList)
            {
                if (cd.CalibrationID == calibrationID)
                {
                    returnWeighingSettings = cd.WeighingSettings;
                    break;
                }
            }

            return returnWeighingSettings;
        }

        /// <summary>
        /// Method to get linked calibration
        /// </summary>
        public CalibrationData GetLinkedCalibration()
        {
            // A CalibrationID of 0 means unlinked, so the method returns null without searching.
            if (this.toleranceProfileData.CalibrationID == 0)
            {
                return null;
            }

            // List.Find returns the first match, or the type's default when nothing matches.
            CalibrationData linkedCalibrationData = calibrationDataList.Find(x => x.CalibrationID == this.toleranceProfileData.CalibrationID);
            return linkedCalibrationData;
        }

        /// <summary>
        /// Method to get allowedunits for the selected tolerance profile
        /// </summary>
        /// <param name="units"></param>
        private List<Unit> GetAllowedUnits(uint units)
        {
            // Walks all 32 bits of the mask, lowest bit first, and adds one Unit for each set bit,
            // in bit order. For example, units 0x5 has bits 0x1 and 0x4 set, so the result has two
            // units in that order. A mask of 0 gives an empty list.
            List<Unit> localAllowedUnits = new List<Unit>();
            uint i = 0X00000001;
            for (int pos = 0; pos < 32; pos++)
            {
                if ((units & i) > 0)
                {
                    // The value of the single set bit is cast to AllUnits. The text from
                    // GetDescription is then parsed into a Unit, so each enum value's description
                    // must be text that Unit.Parse accepts.
                    AllUnits currentUnit = (AllUnits)(int)(units & i);
                    string desc = currentUnit.GetDescription();
                    localAllowedUnits.Add(Unit.Parse(desc));
                }

                // Moves the test bit to the next position. After 32 steps every bit has been
                // tested.
                i <<= 1;
            }

            return localAllowedUnits;
        }

        /// <summary>
        /// Method to get allowedunits for the selected tolerance profile
        /// </summary>
        public List<string> GetAllowedUnitsStringList()
        {
            // Uses the same 32-bit walk as GetAllowedUnits, but reads the profile's current mask
            // and returns each unit as "Text, Name".
            uint units = this.toleranceProfileData.Units;
            List<string> localAllowedUnits = new List<string>();
            uint i = 0X00000001;
            for (int pos = 0; pos < 32; pos++)
            {
                if ((units & i) > 0)
                {
                    AllUnits currentUnit = (AllUnits)(int)(units & i);
                    var unit = Unit.Parse(currentUnit.GetDescription());
                    localAllowedUnits.Add(unit.Text + ", " + unit.Name);
                }

                i <<= 1;
            }

            return localAllowedUnits;
        }

        /// <summary>
        /// Method to handle before the selected page of the tab is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToleranceStandardTab_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // Runs before the page switches, and only when leaving the description page. Setting
            // e.Cancel keeps the user on that page.
            if (e.PrevPage == this.tabPageProfileDescription)
            {
                // An empty units mask shows a message and blocks leaving the page.
                if (this.toleranceProfileData.Units == 0)
                {
                    XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("AllowedUnitsCannotBeZero"), Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                    e.Cancel = true;
                }

                // When the mask is exactly 0x10000000, with only that one bit set, a different
                // message is shown and leaving is blocked. At most one of these two checks can
                // match, since the values differ.
                if (toleranceProfileData.Units == 0X10000000)
                {
                    XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("AtLeastOneNonCustomUnitAllowed"), Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Method to copy data to active control
        /// </summary>
        public override void ApplyCopyToActiveControl()
        {
            // A child module that is the active control handles the command itself. A TextBox
            // copies directly. Any other active control, or none, makes this do nothing.
            var control = this.ActiveControl as LarsModuleBase;
            if (control != null)
            {
                control.ApplyCopyToActiveControl();
                return;
            }

            var similarControl = this.ActiveControl as TextBox;
            if (similarControl != null)
            {
                similarControl.Copy();
            }
        }

        /// <summary>
        /// Method to paste data from active control
        /// </summary>
        public override void ApplyPasteToActiveControl()
        {
            // Paste is dispatched the same way as copy: to the active child module first, then to
            // a TextBox.
            var control = this.ActiveControl as LarsModuleBase;
            if (control != null)
            {
                control.ApplyPasteToActiveControl();
                return;
            }

            var similarControl = this.ActiveControl as TextBox;
            if (similarControl != null)
            {
                similarControl.Paste();
            }
        }

        /// <summary>
        /// Method to cut data from active control
        /// </summary>
        public override void ApplyCutToActiveControl()
        {
            // Cut is dispatched the same way as copy and paste.
            var control = this.ActiveControl as LarsModuleBase;
            if (control != null)
            {
                control.ApplyCutToActiveControl();
                return;
            }

            var similarControl = this.ActiveControl as TextBox;
            if (similarControl != null)
            {
                similarControl.Cut();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on explicit disposal. Base cleanup always
            // runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.ToleranceStandardTab = new XtraTabControl();
            this.tabPageProfileDescription = new XtraTabPage();
            this.tabPageLinkCalibration = new XtraTabPage();
            this.tabPageWeighSettings = new XtraTabPage();
            this.tabPageDefineMinWeigh = new XtraTabPage();
            this.tabPageLoad = new XtraTabPage();
            this.tabPageDelete = new XtraTabPage();
            ((ISupportInitialize)this.ToleranceStandardTab).BeginInit();
            this.ToleranceStandardTab.SuspendLayout();
            this.SuspendLayout();
            //
            // ToleranceStandardTab
            //
            this.ToleranceStandardTab.Dock = DockStyle.Fill;
            this.ToleranceStandardTab.HeaderLocation = TabHeaderLocation.Top;
            this.ToleranceStandardTab.HeaderOrientation = TabOrientation.Horizontal;
            this.ToleranceStandardTab.Location = new Point(0, 0);
            this.ToleranceStandardTab.Name = "ToleranceStandardTab";
            this.ToleranceStandardTab.SelectedTabPage = this.tabPageProfileDescription;
            this.ToleranceStandardTab.Size = new Size(1030, 450);
            this.ToleranceStandardTab.TabIndex = 0;
            this.ToleranceStandardTab.TabPages.AddRange(new XtraTabPage[]
            {
                this.tabPageProfileDescription,
                this.tabPageLinkCalibration,
                this.tabPageWeighSettings,
                this.tabPageDefineMinWeigh,
                this.tabPageLoad,
                this.tabPageDelete
            });
            this.ToleranceStandardTab.SelectedPageChanging += new TabPageChangingEventHandler(this.ToleranceStandardTab_SelectedPageChanging);
            this.ToleranceStandardTab.SelectedPageChanged += new TabPageChangedEventHandler(this.ToleranceStandardTab_SelectedPageChanged);
            //
            // tabPageProfileDescription
            //
            this.tabPageProfileDescription.Name = "tabPageProfileDescription";
            this.tabPageProfileDescription.Size = new Size(874, 443);
            this.tabPageProfileDescription.Text = "Tolerance Profile Description";
            //
            // tabPageLinkCalibration
            //
            this.tabPageLinkCalibration.Name = "tabPageLinkCalibration";
            this.tabPageLinkCalibration.Size = new Size(874, 443);
            this.tabPageLinkCalibration.Text = "Link Calibration";
            //
            // tabPageWeighSettings
            //
            this.tabPageWeighSettings.Name = "tabPageWeighSettings";
            this.tabPageWeighSettings.Size = new Size(874, 443);
            this.tabPageWeighSettings.Text = "Weighing Settings";
            //
            // tabPageDefineMinWeigh
            //
            this.tabPageDefineMinWeigh.Name = "tabPageDefineMinWeigh";
            this.tabPageDefineMinWeigh.Size = new Size(874, 443);
            this.tabPageDefineMinWeigh.Text = "Define MinWeigh";
            //
            // tabPageLoad
            //
            this.tabPageLoad.Name = "tabPageLoad";
            this.tabPageLoad.Size = new Size(874, 443);
            this.tabPageLoad.Text = "Load";
            //
            // tabPageDelete
            //
            this.tabPageDelete.Name = "tabPageDelete";
            this.tabPageDelete.Size = new Size(874, 443);
            this.tabPageDelete.Text = "Delete";
            //
            // ToleranceStandard
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ToleranceStandardTab);
            this.Name = "ToleranceStandard";
            this.Size = new Size(1030, 450);
            ((ISupportInitialize)this.ToleranceStandardTab).EndInit();
            this.ToleranceStandardTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
