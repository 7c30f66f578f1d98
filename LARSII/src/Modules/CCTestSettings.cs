/*
 * Runs the settings page of a comparator calibration. Editors are bound to the shared CCSettings
 * and to its ComparatorWeighSettings. The balance-family combo's selected item carries the control
 * lists and option lists that the page shows. Get Data looks the serial number up through DSMInfo,
 * fills the balance data and selects the family. A family change goes through
 * UpdateBalanceConfigurationPage, which re-lays the page. Locking runs IsOKToLock's checks and
 * hands the settings to ServiceReport; unlocking after a finished test asks first, then resets the
 * tests and the certificate.
 */
using System;
using DevExpress.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using LARSII.Language;
using LARSII.Modules;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using System.Xml.Schema;
using DevExpress.XtraEditors.Repository;
using LARSII.Properties;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;
using PRIRONOR.Lars.Core.ArmService;

namespace LARSII.Modules
{
    public partial class CCTestSettings : LarsModuleBase
    {
        private readonly CCCertificate certificate;
        private bool readOnce = true;
        /// <summary>
        /// Set by ProcessGetDataButtonClick to the outcome of the latest Get Data: true only when
        /// GetBalanceData returned true.
        /// </summary>
        private bool getBalanceDataSuccess;
        private bool enableUnit;
        private Unit displayUnit;
        private string cmd;
        private string value;
        private readonly Queue<CommandID> param = new Queue<CommandID>();
        private readonly PRIRONOR.DevicePackage.Task.ExecuteCommand command = new PRIRONOR.DevicePackage.Task.ExecuteCommand();
        /// <summary>
        /// Read once in the constructor from Data/WeightSet.xml under the application's data root,
        /// before any editor exists.
        /// </summary>
        private readonly System.ComponentModel.BindingList<PRIRONOR.Lars.Core.TestWeightSet> weightSet;

        public event EventHandler SettingsLockChanged;
        public event EventHandler RepeatabilityTestChanged;

        /// <summary>
        /// Settings page of the comparator calibration: the settings are shared with the test pages,
        /// and unlocking them starts a new certificate.
        /// </summary>
        public CCTestSettings(CCSettings settings, CCCertificate certificate)
        {
            this.Settings = settings;
            this.certificate = certificate;
            // The weight sets are loaded before InitializeComponent runs, so they are in place
            // when the designer-created editors are set up.
            this.weightSet = PRIRONOR.Lars.Core.TestWeight.ReadWeightSets(System.IO.Path.Combine(PRIRONOR.Lars.Core.LarsApplication.DataFolderRoot, "Data", "WeightSet.xml"));
            InitializeComponent();
            TranslateComboBoxEditItems();
            InitializeBalanceFamily();
            LoadTestParametersFromToleranceTable();
            // Bindings come after the family list and the tolerance table's values, which the
            // editors then show.
            InitializeBinding();
            // InitializeTests runs last here and again on every unlock in OnSettingsLockChanged,
            // so it must tolerate being called on an already initialised page.
            InitializeTests();
        }

        /// <summary>
        /// Shared with the test pages; every test-parameter editor below is bound to a property of
        /// this object.
        /// </summary>
        protected CCSettings Settings { get; set; }

        /// <summary>
        /// The family control list currently shown. UpdateBalanceConfigurationPage hides it before
        /// it shows the next family's list, so only one list is visible at a time.
        /// </summary>
        protected BaseControl[] LastActiveControls { get; set; }

        /// <summary>
        /// Raised when an unlock is declined, just before the lock button is checked again.
        /// </summary>
        protected bool DoNotProcess { get; set; }

        /// <summary>
        /// Binds the editors whose values are read back from the settings: the balance's identity
        /// (IsOKToLock reloads the editors from it, the certificate and the report print it), its
        /// family, the test values (the tolerance table fills them, the test pages read them), the
        /// weight set and the pan shape.
        /// </summary>
        protected void InitializeBinding()
        {
            // The bindings below hold this ComparatorWeighSettings instance itself, not a path to
            // it.
            ComparatorWeighSettings weighSettings = Settings.CCOnlineTestResult.ComparatorWeighSettings;

            // Balance and manufacturer come from Get Data, which writes their bindings itself; the
            // serial numbers and types are read from the connected balance into disabled editors,
            // so those bindings follow every change.
            textEditBalance.DataBindings.Add("Text", weighSettings, "Balance");
            textEditManufacturer.DataBindings.Add("Text", weighSettings, "Manufacturer");
            textEditSerialNumber.DataBindings.Add("Text", weighSettings, "Serial", true, DataSourceUpdateMode.OnPropertyChanged);
            textEditTerminalType.DataBindings.Add("Text", weighSettings, "TerminalType", true, DataSourceUpdateMode.OnPropertyChanged);
            textEditTerminalSerial.DataBindings.Add("Text", weighSettings, "TerminalSerial", true, DataSourceUpdateMode.OnPropertyChanged);
            textEditBridgeType.DataBindings.Add("Text", weighSettings, "BridgeType", true, DataSourceUpdateMode.OnPropertyChanged);
            textEditBridgeSerial.DataBindings.Add("Text", weighSettings, "BridgeSerial", true, DataSourceUpdateMode.OnPropertyChanged);
            // The SelectedIndex is bound to an int, so the combo's item order has to follow the
            // BalanceFamily numbering. ProcessGetDataButtonClick and IsOKToLock both cast that
            // enum to and from this index.
            comboBoxEditBalanceFamily.DataBindings.Add("SelectedIndex", weighSettings, "BalanceFamily");

            // Testparameter
            comboBoxEditWeightSet.DataBindings.Add("EditValue", Settings, "WeightSet", true, DataSourceUpdateMode.OnPropertyChanged);
            wcNominalWeighValue.DataBindings.Add("Text", Settings, "ABANominalWeight");
            wcStabTimeValue.DataBindings.Add("Text", Settings, "ABAStabilizationTime");
            wcTargetABARepValue.DataBindings.Add("Text", Settings, "ABATargetRepeatability");
            wcTargetAbsRepValue.DataBindings.Add("Text", Settings, "AbsTargetRepeatability");
            wcNumberOfWeighingsValue.DataBindings.Add("Text", Settings, "ABANumberOfWeighings");
            EccTestWeightValue.DataBindings.Add("Text", Settings, "EccentricityTestWeight");
            EccStabilizationValue.DataBindings.Add("Text", Settings, "EccentricityStabilizationTime");
            EccSpecificationValue.DataBindings.Add("Text", Settings, "EccentricitySpecification");
            comboBoxEditPanShape.DataBindings.Add("EditValue", Settings, "EccentricityPanShape", true, DataSourceUpdateMode.OnPropertyChanged);
            tsRefWeightNominalValue.DataBindings.Add("Text", Settings, "SensitivityRefWeightNominal");
            tsRefWeightConventionalValue.DataBindings.Add("Text", Settings, "SensitivityRefWeightConventional");
            tsSpecificationValue.DataBindings.Add("Text", Settings, "SensitivitySpecification");
            SenStabilizationValue.DataBindings.Add("Text", Settings, "SensitivityStabilizationTime");
            tlTestWeightValue.DataBindings.Add("Text", Settings, "LinearityTestWeight");
            tlSpecificationValue.DataBindings.Add("Text", Settings, "LinearitySpecification");
            LinStabilizationValue.DataBindings.Add("Text", Settings, "LinearityStabilizationTime");
        }

        #region UI Handles

        /// <summary>
        /// The single serial editor and the terminal/bridge group are shown exclusively. With true,
        /// the four terminal/bridge editors and their labels appear and the serial-number label and
        /// editor hide; false does the reverse.
        /// </summary>
        protected void ToggleTerminalBridgeOptions(bool visibleState)
        {
            labelSerialNumber.Visible = !visibleState;
            textEditSerialNumber.Visible = !visibleState;
            labelTerminal.Visible = visibleState;
            labelBridge.Visible = visibleState;
            labelType.Visible = visibleState;
            labelSerial.Visible = visibleState;
            textEditTerminalType.Visible = visibleState;
            textEditBridgeType.Visible = visibleState;
            textEditTerminalSerial.Visible = visibleState;
            textEditBridgeSerial.Visible = visibleState;


        }

        /// <summary>
        /// Re-lays the balance page for the selected family, fills the family's option combos and
        /// resets the draft-shield, pan and unit choices. With no family item selected, only the
        /// hint text changes.
        /// </summary>
        protected virtual void UpdateBalanceConfigurationPage()
        {
            labelControlHint.Text = LanguageHelper.GetCaption("ID_MSG_CLICKGETDATA");

          

            // Force writing to Settings.CCOnlineTestResult.ComparatorWeighSettings.BalanceFamily
                ObjectCollection balanceFamily = comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;
            if (balanceFamily == null)
                return;

                if (comboBoxEditBalanceFamily.DataBindings["SelectedIndex"] != null)
                    comboBoxEditBalanceFamily.DataBindings["SelectedIndex"].WriteValue();

                Type type;
                ComboBoxItemCollection comboBoxItemCollection;
                // Show Terminal bridge info
                if (balanceFamily.Text.Equals("XS/XP Analytical") && textEditManufacturer.Location != new System.Drawing.Point(textEditManufacturer.Location.X, this.textEditTerminalSerial.Location.Y + 27))
                {
                    this.labelManufacturer.Location = new System.Drawing.Point(this.labelManufacturer.Location.X, this.textEditTerminalSerial.Location.Y + 27);
                    this.textEditManufacturer.Location = new System.Drawing.Point(this.textEditManufacturer.Location.X, this.textEditTerminalSerial.Location.Y + 27);
                    ToggleTerminalBridgeOptions(visibleState: true);
                    this.textEditTerminalSerial.Text = this.Settings.CCOnlineTestResult.ComparatorWeighSettings.TerminalSerial;
                    this.textEditBridgeSerial.Enabled = true;
                    // In the terminal/bridge layout the balance's serial number doubles as the
                    // bridge serial. It is written both to the editor and to BridgeSerial.
                    this.textEditBridgeSerial.Text = this.Settings.CCOnlineTestResult.ComparatorWeighSettings.BridgeSerial = this.Settings.CCOnlineTestResult.ComparatorWeighSettings.Serial;
                }
                else if (balanceFamily.Text.Equals("XS/XP Precision") && (textEditManufacturer.Location != new System.Drawing.Point(textEditManufacturer.Location.X, this.textEditTerminalSerial.Location.Y + 27)))
                {
                    // A Precision family gets the terminal/bridge layout only when the balance
                    // name starts with "XSR"; otherwise the layout stays as it was.
                    if (this.Settings.CCOnlineTestResult.ComparatorWeighSettings.Balance.StartsWith("XSR"))
                    {
                        this.labelManufacturer.Location = new System.Drawing.Point(this.labelManufacturer.Location.X, this.textEditTerminalSerial.Location.Y + 27);
                        this.textEditManufacturer.Location = new System.Drawing.Point(this.textEditManufacturer.Location.X, this.textEditTerminalSerial.Location.Y + 27);
                        ToggleTerminalBridgeOptions(visibleState: true);
                        this.textEditTerminalSerial.Text = this.Settings.CCOnlineTestResult.ComparatorWeighSettings.TerminalSerial;
                        this.textEditBridgeSerial.Enabled = true;
                        this.textEditBridgeSerial.Text = this.Settings.CCOnlineTestResult.ComparatorWeighSettings.BridgeSerial = this.Settings.CCOnlineTestResult.ComparatorWeighSettings.Serial;
                    }
                }
                else if (textEditManufacturer.Location != new Point(textEditManufacturer.Location.X, this.textEditBalance.Location.Y + 27))
                {
                    this.labelManufacturer.Location = new System.Drawing.Point(this.labelManufacturer.Location.X, this.textEditSerialNumber.Location.Y + 27);
                    this.textEditManufacturer.Location = new System.Drawing.Point(this.textEditManufacturer.Location.X, this.textEditSerialNumber.Location.Y + 27);
                    ToggleTerminalBridgeOptions(visibleState: false);
                }

                // A family item mixes two kinds of entries. A BaseControl[] is the family's
                // control list to show. An ObjectCollection is an option list, whose Text names
                // the combo it fills.
                foreach (object item in balanceFamily.Items)
                {
                    type = item.GetType();
                    if (type.Equals(typeof(BaseControl[])))
                    {
                        if (this.LastActiveControls != null)
                            ToggleBalanceConfigurationPageControls(this.LastActiveControls, visibleState: false);
                        // Showing a list through ToggleBalanceConfigurationPageControls clears the
                        // selection of its editable combos. The user must then pick them again
                        // before IsOKToLock lets the settings lock.
                        this.LastActiveControls = (item as BaseControl[]);
                        ToggleBalanceConfigurationPageControls(this.LastActiveControls, visibleState: true);
                    }
                    else if (type.Equals(typeof(ObjectCollection)))
                    {
                        comboBoxItemCollection = null;
                        switch (((ObjectCollection)item).Text)
                        {
                            case "ASD":
                                comboBoxItemCollection = comboBoxEditASD.Properties.Items;
                                break;
                            case "WeighingProcess":
                                comboBoxItemCollection = comboBoxEditWeighingProcess.Properties.Items;
                                break;
                            case "AutoZero":
                                comboBoxItemCollection = comboBoxEditAutoZero.Properties.Items;
                                break;
                            case "Range":
                                comboBoxItemCollection = comboBoxEditRange.Properties.Items;
                                break;
                            case "Repeatability":
                                comboBoxItemCollection = comboBoxEditRepeatability.Properties.Items;
                                break;
                            case "Environment":
                                comboBoxItemCollection = comboBoxEditEnvironment.Properties.Items;
                                break;
                            case "WeighingMode":
                                comboBoxItemCollection = comboBoxEditWeighingMode.Properties.Items;
                                break;
                        }
                        // An option list whose Text matches none of the names above is skipped.
                        if (comboBoxItemCollection != null)
                            UpdateComboBoxEditItems(comboBoxItemCollection, ((ObjectCollection)item).Items);
                    }
                }

                // Only the Analytical family preselects the first entry; every other family leaves
                // the combo empty (index -1). The value is then written through the binding at
                // once.
                comboBoxEditInnerDraftShield.SelectedIndex = balanceFamily.Text.Equals("XS/XP Analytical") ? 0 : -1;
                // Manual update of binding...buggy component its me?
                this.FormControlWriteValue(comboBoxEditInnerDraftShield, "SelectedIndex");

                comboBoxEditShelfDraftShield.SelectedIndex = balanceFamily.Text.Equals("XS/XP Analytical") ? 0 : -1;
                // Manual update of binding...buggy component its me?
                this.FormControlWriteValue(comboBoxEditShelfDraftShield, "SelectedIndex");

                comboBoxEditScalesPanMassComparator.SelectedIndex = balanceFamily.Text.Equals("XS/XP Analytical") ? 0 : -1;
                // Manual update of binding...buggy component its me?
                this.FormControlWriteValue(comboBoxEditScalesPanMassComparator, "SelectedIndex");


                // AJ/PJ and AE keep the unit already stored. Every other family clears the stored
                // unit and enables the unit combo so that a unit is picked again.
                if (balanceFamily.Text.Equals("AJ/PJ") || balanceFamily.Text.Equals("AE"))
                {
                    // Suppress update of unit.
                }
                else
                {
                    this.Settings.CCOnlineTestResult.ComparatorWeighSettings.Unit = null;
                    comboBoxEditUnit.Enabled = true;
                }
            

        }

        /// <summary>
        /// Pushes the control's current property value into its bound source now. Nothing happens
        /// when no binding exists for that property name.
        /// </summary>
        protected void FormControlWriteValue(Control control, string propertyName)
        {
            if (control.DataBindings[propertyName] != null)
                control.DataBindings[propertyName].WriteValue();
        }

        /// <summary>
        /// Replaces the combo's items with the given collection. EndUpdate sits in finally, so the
        /// editor leaves update mode even when Clear or AddRange throws; a null item collection is
        /// ignored.
        /// </summary>
        protected void UpdateComboBoxEditItems(ComboBoxItemCollection comboBoxItemCollection, ICollection collection)
        {
            if (comboBoxItemCollection != null)
            {
                try
                {
                    comboBoxItemCollection.BeginUpdate();
                    comboBoxItemCollection.Clear();
                    comboBoxItemCollection.AddRange(collection);
                }
                finally
                {
                    comboBoxItemCollection.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Shows or hides a family's controls. When showing, each editable combo other than the
        /// family combo is reset to no selection and written through. The controls are then stacked
        /// two to a row, below the manufacturer row.
        /// </summary>
        protected virtual void ToggleBalanceConfigurationPageControls(BaseControl[] controlList, bool visibleState)
        {
            if (controlList == null)
                return;

            int nextY = textEditManufacturer.Location.Y + 27;
            bool toggleY = true;
            foreach (BaseControl control in controlList)
            {
                if (visibleState)
                {
                    if (control.GetType().Equals(typeof(DevExpress.XtraEditors.ComboBoxEdit)) && control.Name != "comboBoxEditBalanceFamily" && !((DevExpress.XtraEditors.ComboBoxEdit)control).Properties.ReadOnly)
                    {
                        ((DevExpress.XtraEditors.ComboBoxEdit)control).SelectedIndex = -1;
                        this.FormControlWriteValue(control, "SelectedIndex");
                    }
                    
                    control.Location = new System.Drawing.Point(control.Location.X, nextY);
                    // The assignment flips toggleY, and only every second control advances the
                    // row. With the manufacturer at Y=100, controls 1 and 2 land at 127, controls
                    // 3 and 4 at 154, and so on.
                    if (toggleY = !toggleY)
                        nextY += 27;
                }
                control.Visible = visibleState;
            }
        }

        /// <summary>
        /// DoRepeatability holds a repeatability type, with -1 meaning none. The other three tests
        /// are plain flags.
        /// </summary>
        protected void ToggleTestTabsState()
        {
            settingsTabRepeatability.PageEnabled = Settings.DoRepeatability > -1;
            settingsTabEccentricity.PageEnabled = Settings.DoEccentricity;
            settingsTabSensitivity.PageEnabled = Settings.DoSensitivity;
            settingsTabLinearity.PageEnabled = Settings.DoLinearity;
        }

        /// <summary>
        /// Runs the lock checks in a fixed order: balance name, serial numbers, Get Data result,
        /// chosen tests and their parameters, weight set, then the family's controls. The first
        /// failure shows a message, opens the relevant tab, focuses the editor and returns false.
        /// </summary>
        protected virtual bool IsOKToLock()
        {
            bool isOkToLock = true;

            // The editors are reloaded from the stored settings first, so the checks read what Get
            // Data stored, not leftover typed text.
            textEditBalance.Text = Settings.CCOnlineTestResult.ComparatorWeighSettings.Balance;
            isOkToLock &= textEditBalance.Text != string.Empty;
            if (!isOkToLock)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_M_SET_BALSNRNOTSET"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (xtraTabSettings.SelectedTabPage != settingsTabBalanceConfiguration)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                    textEditBalance.Focus();
                }
                else
                    textEditBalance.Focus();
                return isOkToLock;
            }

            textEditSerialNumber.Text = Settings.CCOnlineTestResult.ComparatorWeighSettings.Serial;
            textEditTerminalSerial.Text = Settings.CCOnlineTestResult.ComparatorWeighSettings.TerminalSerial;
            textEditBridgeSerial.Text = Settings.CCOnlineTestResult.ComparatorWeighSettings.BridgeSerial;
            textEditTerminalType.Text = Settings.CCOnlineTestResult.ComparatorWeighSettings.TerminalType;
            textEditBridgeType.Text = Settings.CCOnlineTestResult.ComparatorWeighSettings.BridgeType;
            textEditManufacturer.Text = Settings.CCOnlineTestResult.ComparatorWeighSettings.Manufacturer;
            // These families need all four terminal and bridge fields. Any other family passes
            // with any one of the three serial numbers filled.
            if (Settings.CCOnlineTestResult.ComparatorWeighSettings.BalanceFamily == (int)BalanceFamily.XPR_XPE_TerminalBridge ||
                (Settings.CCOnlineTestResult.ComparatorWeighSettings.BalanceFamily == (int)BalanceFamily.XSR_XPR_TerminalBridge &&
                    Settings.CCOnlineTestResult.ComparatorWeighSettings.Balance.StartsWith("XSR")))
            {
                isOkToLock &=
                           textEditBridgeSerial.Text != string.Empty &&
                           textEditBridgeType.Text != string.Empty &&
                           textEditTerminalSerial.Text != string.Empty &&
                           textEditTerminalType.Text != string.Empty;
            }
            else
            {
                isOkToLock &=
                           textEditSerialNumber.Text != string.Empty
                           || textEditBridgeSerial.Text != string.Empty
                           || textEditTerminalSerial.Text != string.Empty;
            }
            if (!isOkToLock)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_M_SET_BALSNRNOTSET"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (xtraTabSettings.SelectedTabPage != settingsTabBalanceConfiguration)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                    textEditSerialNumber.Focus();
                }
                else
                    textEditSerialNumber.Focus();
                return isOkToLock;
            }

            // Get Data fills ComparatorBalanceData through GetBalanceData. Until that data reports
            // Valid, locking is refused.
            if (!Settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.Valid)
            {
                XtraMessageBox.Show(this, "Please click 'Get Data' to verify the device with DSM.", LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                this.btnGetData.Focus();
                return false;
            }

            // At least one test must be chosen. Each chosen test's parameters are then checked in
            // turn, and the first that fails ends the check.
            if (Settings.DoRepeatability > -1 || Settings.DoEccentricity || Settings.DoSensitivity || Settings.DoLinearity)
            {

                if (Settings.DoRepeatability > -1)
                {
                    isOkToLock &= CheckParametersRepeatabilityABA();
                    if (!isOkToLock)
                        return false;
                }
                if (Settings.DoEccentricity)
                {
                    isOkToLock &= CheckParametersEccentricity();
                    if (!isOkToLock)
                        return false;
                }
                if (Settings.DoSensitivity)
                {
                    isOkToLock &= CheckParametersSensitivity();
                    if (!isOkToLock)
                        return false;
                }
                if (Settings.DoLinearity)
                {
                    isOkToLock &= CheckParametersLinearity();
                    if (!isOkToLock)
                        return false;
                }

                // A weight set is required only when some test is chosen; with no test chosen, the
                // branch below refuses the lock anyway.
                if (Settings.WeightSet == null)
                {
                    XtraMessageBox.Show(this, "Please select a weight set.", LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    xtraTabSettings.SelectedTabPage = settingsTabTestParameters;
                    comboBoxEditWeightSet.Focus();
                    return false;
                }
            }
            else
            {
                XtraMessageBox.Show(this, "Please select the test(s) to perform.", LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                xtraTabSettings.SelectedTabPage = settingsTabTestParameters;
                return false;
            }




            ObjectCollection comboBoxItem = comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;
            Type type;
            BaseControl[] controls;

            // Every combo box in the family's control lists must have a selection, and every plain
            // TextEdit must be filled; the exact type comparison leaves out subclasses of
            // TextEdit. With no family selected, locking is refused.
            if (comboBoxItem == null)
                isOkToLock = false;
            else
            foreach (object item in comboBoxItem.Items)
            {
                type = item.GetType();
                if (type.Equals(typeof(BaseControl[])))
                {
                    controls = item as BaseControl[];
                    foreach (BaseControl control in controls)
                    {
                        // This test accepts any ComboBoxEdit, including read-only ones, which keep
                        // the selection they had when the list was shown.
                        if (control as ComboBoxEdit != null)
                        {
                            isOkToLock &= (control as ComboBoxEdit).SelectedIndex >= 0;
                            if (!isOkToLock)
                            {
                                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                                (control as ComboBoxEdit).Focus();
                                return false;
                            }
                        }
                        if (control.GetType().Equals(typeof(TextEdit)))
                        {
                            isOkToLock &= control.Text != string.Empty;
                            if (!isOkToLock)
                            {
                                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                                control.Focus();
                                return false;
                            }
                        }
                    }
                }
            }

            // isOkToLock can only be false here when no family item is selected, because each
            // other failure has already returned.
            if (!isOkToLock)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Every path that reaches this point, pass or fail, ends on the test-parameters tab.
            xtraTabSettings.SelectedTabPage = settingsTabTestParameters;


            return isOkToLock;
        }

        /// <summary>
        /// Handles Get Data. It takes the serial number from whichever serial editor the current
        /// layout shows, looks the device up through GetBalanceData and selects the family that
        /// DetermineBalanceFamily derives. It records the outcome in getBalanceDataSuccess.
        /// </summary>
        protected virtual void ProcessGetDataButtonClick()
        {
            string snr = String.Empty;

            // In the terminal/bridge layout the single serial editor is hidden, and the bridge
            // serial is used instead.
            if (textEditSerialNumber.Visible)
                snr = textEditSerialNumber.Text;
            else
                snr = textEditBridgeSerial.Text;
            if (snr.Length == 0)
            {
                XtraMessageBox.Show("Please enter the serial number.", @"LARS II", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Focus moves only to the single serial editor; in the terminal/bridge layout the
                // message alone is shown.
                if (textEditSerialNumber.Visible)
                    textEditSerialNumber.Focus();

                return;
            }

            if (this.GetBalanceData(snr, false))
            {
                BalanceFamily balanceFamily = BalanceFamily.Invalid;
                string balanceFamilyStr = string.Empty;

                // The sub-family number is read from the connected device's data block. A null
                // value becomes an empty string before it is passed on.
                DataItem balanceFamilyDataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DataID_P9_V16_SubFamilyNr);

                if (balanceFamilyDataItem.Data != null)
                    balanceFamilyStr = balanceFamilyDataItem.Data.ToString();

                balanceFamily = this.DetermineBalanceFamily(Settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.ModelName, balanceFamilyStr);
                if (balanceFamily != BalanceFamily.Invalid)
                {
                    // The enum value is used directly as the combo index, which raises the family
                    // change and relays the page. The family is then locked to what the device
                    // reported.
                    comboBoxEditBalanceFamily.SelectedIndex = (int)balanceFamily;
                    this.comboBoxEditBalanceFamily.Enabled = false;
                }
                else
                {
                    // An unrecognised model falls back to Custom. The family stays selectable only
                    // for the one manufacturer string named here.
                    comboBoxEditBalanceFamily.SelectedIndex = (int)BalanceFamily.Custom;
                    if (Settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.Manufacturer != "Synerex Alnolor")
                        this.comboBoxEditBalanceFamily.Enabled = false;
                    else
                        this.comboBoxEditBalanceFamily.Enabled = true;
                }

                // Only the AJ/PJ family opens the auto-zero combo for editing.
                if (balanceFamily == BalanceFamily.AJ_PJ)
                    this.comboBoxEditAutoZero.Properties.ReadOnly = false;

                getBalanceDataSuccess = true;
            }
            else
            {
                getBalanceDataSuccess = false;
            }


        }

        /// <summary>
        /// Finds the device for a serial number through DSMInfo, lets the user choose when several
        /// match, and fills ComparatorBalanceData. It copies model name and manufacturer into their
        /// editors and stores the device. It returns false after showing a message on any failure,
        /// a cancelled choice or no device.
        /// </summary>
        protected bool GetBalanceData(string snr, bool checkCurrentDevice)
        {

            try
            {
                List<PRIRONOR.Lars.Core.ArmService.Device> deviceList = DSMInfo.GetListOfDevices(snr);
                PRIRONOR.Lars.Core.ArmService.Device device = null;


                if (deviceList != null && deviceList.Count > 0)
                {
                    // The selection form is created for any non-empty list but shown only when
                    // more than one device matches. A single match is taken directly, and Cancel
                    // ends the lookup with false.
                    using (SelectDeviceFromList selectDeviceForm = new SelectDeviceFromList(deviceList))
                    {
                    if (deviceList.Count > 1)
                    {
                        selectDeviceForm.Text = "Comparator Calibration Report - Select Device";
                        if (selectDeviceForm.ShowDialog() == DialogResult.Cancel)
                            return false;
                        device = selectDeviceForm.SelectedDevice;
                    }
                    else if (deviceList.Count == 1)
                        device = deviceList[0];
                    }
                }
                else
                {
                    XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("IDP_SNRNOTFOUNDINDSMCOMPARATOR"), snr), @"LARS II", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                if (device != null)
                {
                    if (checkCurrentDevice)
                    {
                        // With checkCurrentDevice set and a balance already stored, a device whose
                        // model name differs from the stored balance is rejected. An empty stored
                        // name skips this test.
                        if (this.Settings.CCOnlineTestResult.ComparatorWeighSettings.Balance.Length > 0 && (device.ModelName != this.Settings.CCOnlineTestResult.ComparatorWeighSettings.Balance))
                        {
                            XtraMessageBox.Show(string.Format("The device with Serial Number '{0}' is assigned to a different device ({1}) in DSM.\n\nPlease check the device in DSM.", device.SerialNumber, device.ModelName), @"LARS II", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                    // The data is cleared before the lookup, so a failed lookup leaves nothing
                    // from an earlier balance behind.
                    Settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.Clear();
                    int result = -1;
                    // This inner catch turns any failure of the lookup itself into the "no data"
                    // message, rather than the generic handler below.
                    try
                    {
                        result = DSMInfo.GetMinWeighBalanceData(device, Settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData);
                    }
                    catch
                    {
                        XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("IDP_SNRFOUNDNODATAINDSM"), snr), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // Code 2 is reported as a serial number not found and code 1 as a missing
                    // model configuration. Any other code continues.
                    if (result == 2)
                    {
                        XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("IDP_SNRNOTFOUNDINDSMCOMPARATOR"), snr), @"LARS II", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else if (result == 1)
                    {
                        XtraMessageBox.Show(string.Format("The device with serial number {0} was found in the database but the model configuration is missing.\nPlease check the device in DSM.", snr), @"LARS II", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // These bindings use the default update mode, so a value set in code would not
                    // reach the settings until the editor validates. WriteValue pushes it now.
                    textEditBalance.EditValue = Settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.ModelName;
                    if (textEditBalance.DataBindings["Text"] != null)
                        textEditBalance.DataBindings["Text"].WriteValue();
                    textEditManufacturer.EditValue = Settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.Manufacturer;
                    if (textEditManufacturer.DataBindings["Text"] != null)
                        textEditManufacturer.DataBindings["Text"].WriteValue();

                    // The device is stored only after all checks pass, together with the model
                    // name and manufacturer written above.
                    Settings.CCOnlineTestResult.ComparatorWeighSettings.Device = device;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, @"LARS II", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                return false;
            }

        }
        /// <summary>
        /// Applies a change of the lock button, where checked means locked. It returns false when
        /// the change is refused, either because the lock checks fail or because the user declines
        /// an unlock, and true otherwise.
        /// </summary>
        protected virtual bool OnSettingsLockChanged(object sender, EventArgs e)
        {
            bool unlockSettings = false;

            if (checkButtonSettingsUnlock.Checked)
            {
                // A failed check puts the button back to unlocked and leaves the page editors as
                // they were.
                if (!IsOKToLock())
                {
                    checkButtonSettingsUnlock.Checked = false;
                    return false;
                }
            }

            if (checkButtonSettingsUnlock.Checked)
            {
                this.checkButtonSettingsUnlock.Image = Resources.Protect_16x16;
                checkButtonSettingsUnlock.Text = LanguageHelper.GetCaption("checkButtonSettingsLock");
                Settings.CCOnlineTestResult.ComparatorWeighSettings.SettingsLocked = true;
                SettingsLockChangedEventHandler(sender, e);
                // Locking hands this settings object to ServiceReport and raises the lock-change
                // handler.
                ServiceReport.Instance.CCSettings = Settings;

            }
            else
            {
                // The reset warning appears only when a chosen test already has status Done.
                // Repeatability is checked against the status of the type chosen: ABA or Combined.
                if ((Settings.DoRepeatability == (int)RepeatabilityType.ABA && Settings.RepeatabilityABATestStatus == CCTestStatus.Done) ||
                    (Settings.DoRepeatability == (int)RepeatabilityType.Combined && Settings.RepeatabilityCombinedTestStatus == CCTestStatus.Done) ||
                    (Settings.DoEccentricity && Settings.EccentricityTestStatus == CCTestStatus.Done) ||
                    (Settings.DoSensitivity && Settings.SensitivityTestStatus == CCTestStatus.Done) ||
                    (Settings.DoLinearity && Settings.LinearityTestStatus == CCTestStatus.Done))
                {

                    if (XtraMessageBox.Show(this, "Unlocking the settings at this point will reset all tests. Do you want to unlock the settings?", LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        // Declining keeps the settings locked. DoNotProcess is set before the
                        // button is checked again, and the method returns false without touching
                        // the page editors.
                        DoNotProcess = true;
                        checkButtonSettingsUnlock.Checked = true;
                        return false;
                    }
                    unlockSettings = true;
                }
                else
                {
                    unlockSettings = true;
                }

                // Unlocking resets the tests, marks the calibration as not added to ServiceReport
                // and reinitialises the certificate when one was given.
                if (unlockSettings)
                {
                    this.checkButtonSettingsUnlock.Image = Resources.Unprotect_16x16;
                    checkButtonSettingsUnlock.Text = LanguageHelper.GetCaption("checkButtonSettingsUnlock");
                    Settings.CCOnlineTestResult.ComparatorWeighSettings.SettingsLocked = false;
                    // Clear repeatability tests and certificate
                    this.InitializeTests();
                    SettingsLockChangedEventHandler(sender, e);
                    ServiceReport.Instance.ComparatorCalibrationIsAdded = false;

                    if (certificate != null)
                        certificate.InitializeCertificate();
                }
            }

            // The two settings pages are editable only while the settings are unlocked.
            EnableBalanceConfigurationPageControls(!checkButtonSettingsUnlock.Checked);
            EnableTestParametersPageControls(!checkButtonSettingsUnlock.Checked);


            return true;
        }
        /// <summary>
        /// A family change, whether picked by hand or set by Get Data, re-lays the balance page.
        /// </summary>
        protected virtual void OnComboBoxEditBalanceFamilySelectedIndexChanged()
        {
            UpdateBalanceConfigurationPage();
        }

        #endregion
        /// <summary>
        /// Refills the pan-shape combo with every PanShapeEnum value except undef, in the enum's
        /// declared order.
        /// </summary>
        private void ListPanShapes()
        {
            comboBoxEditPanShape.Properties.Items.Clear();
            Array panShapes = System.Enum.GetValues(typeof(PanShapeEnum));
            foreach (PanShapeEnum panShape in panShapes)
            {
                if (panShape != PanShapeEnum.undef)
                {
                    comboBoxEditPanShape.Properties.Items.Add(panShape);
                }
            }
        }
        private void WriteCompleted(IAsyncResult res)
        {
        }
    }
}
