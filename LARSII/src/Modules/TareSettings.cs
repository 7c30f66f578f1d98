/*
 * Builds a WinForms settings panel for a minimum-weight test and binds every editor two-way to a
 * shared MinWeighSettings object. The editors sit on tabs for test parameters, three tare groups,
 * the validity period and the balance configuration. The constructor has to run in a fixed order:
 * reset the settings, create the controls, translate the combo items, bind, then preselect a test
 * type. The validation methods read the bound values back from Settings. When they find an invalid
 * entry, they switch to its tab, focus its editor and show a warning box. Changes to the number of
 * tares are passed on to the host through NumberOfTaresChanged.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LARSII.Language;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.ModernTimes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LARSII.Modules
{
    public partial class TareSettings : LarsModuleBase
    {
        private bool dateIsCancelled;
        private bool messageIsShown;
        /// <summary>
        /// Backing field for the LastActiveControls property; nothing else in this class reads or
        /// writes it directly.
        /// </summary>
        private DevExpress.XtraEditors.BaseControl[] lastActiveControls;

        #region Designer controls
        protected XtraScrollableControl xtraScrollableControlSettings;
        protected XtraTabControl xtraTabSettings;
        protected XtraTabPage settingsTabTestParameters;
        protected XtraScrollableControl xtraScrollableControl4;
        protected ComboBoxEdit comboBoxEditNumberOfTares;
        protected LabelControl mTSNumOfTares;
        protected LabelControl mTSTestCycles;
        protected ComboBoxEdit comboBoxEditTestCycles;
        protected LabelControl labelControl26;
        protected LabelControl mTSRelativeError;
        protected ComboBoxEdit comboBoxEditRelativeError;
        protected LabelControl mTSExpansionFactor;
        protected ComboBoxEdit comboBoxEditExpansionFactor;
        protected ComboBoxEdit comboBoxEditTestType;
        protected LabelControl mTSTestType;
        protected Glass.GlassButton mTSTestParamGlass;
        protected XtraTabPage settingsTabTare1;
        protected XtraScrollableControl xtraScrollableControl5;
        protected LabelControl unitLabel2;
        protected LabelControl unitLabel1;
        protected TextEdit textEditTare1MinWeight;
        protected TextEdit textEditTare1Tare;
        protected LabelControl mTare1MinWeight;
        protected LabelControl mTSTare1Less;
        protected Glass.GlassButton mTSTare1Glass;
        protected XtraTabPage settingsTabTare2;
        protected XtraScrollableControl xtraScrollableControl6;
        protected LabelControl unitLabel4;
        protected LabelControl unitLabel3;
        protected TextEdit textEditTare2MinWeight;
        protected TextEdit textEditTare2Tare;
        protected LabelControl mTare2MinWeight;
        protected LabelControl mTSTare2Less;
        protected Glass.GlassButton mTSTare2Glass;
        protected XtraTabPage settingsTabTare3;
        protected XtraScrollableControl xtraScrollableControl7;
        protected LabelControl unitLabel6;
        protected LabelControl unitLabel5;
        protected TextEdit textEditTare3MinWeight;
        protected TextEdit textEditTare3Tare;
        protected LabelControl mTare3MinWeight;
        protected LabelControl mTSTare3Less;
        protected Glass.GlassButton mTSTare3Glass;
        protected XtraTabPage settingsTabPeriodOfValidity;
        protected XtraScrollableControl xtraScrollableControl8;
        protected DateEdit dateEditExpiryDate;
        protected DateEdit dateEditTestDate;
        protected LabelControl mTSExpiryDate;
        protected LabelControl mTSTestDate;
        protected Glass.GlassButton mTSPeriodOfValidityGlass;
        protected XtraTabPage settingsTabBalanceConfiguration;
        protected XtraScrollableControl xtraScrollableControl3;
        protected ComboBoxEdit comboBoxEditRepeatability;
        protected LabelControl labelRepeatability;
        protected ComboBoxEdit comboBoxEditScalesPan;
        protected LabelControl labelScalesPan;
        protected ComboBoxEdit comboBoxEditDoorway;
        protected LabelControl labelDoorway;
        protected ComboBoxEdit comboBoxEditDeltaDisplayDD;
        protected LabelControl labelDeltaDisplayDD;
        protected ComboBoxEdit comboBoxEditReadabilityD;
        protected LabelControl labelReadabilityD;
        protected ComboBoxEdit comboBoxEditRange;
        protected LabelControl labelRange;
        protected ComboBoxEdit comboBoxEditIntegrationTime;
        protected LabelControl labelIntegrationTime;
        protected ComboBoxEdit comboBoxEditReadabilityFine;
        protected LabelControl labelReadabilityFine;
        protected ComboBoxEdit comboBoxEditASD;
        protected LabelControl labelASD;
        protected ComboBoxEdit comboBoxEditVibrationAdapter;
        protected LabelControl labelVibrationAdapter;
        protected ComboBoxEdit comboBoxEditWeighingProcess;
        protected LabelControl labelWeighingProcess;
        protected MemoEdit memoEditNotes;
        protected LabelControl labelNotes;
        protected ComboBoxEdit comboBoxEditReadability;
        protected LabelControl labelReadability;
        protected ComboBoxEdit comboBoxEditShelfDraftShield;
        protected LabelControl labelShelfDraftShield;
        protected ComboBoxEdit comboBoxEditInnerDraftShield;
        protected LabelControl labelInnerDraftShield;
        protected ComboBoxEdit comboBoxEditAutoZero;
        protected LabelControl labelAutoZero;
        protected ComboBoxEdit comboBoxEditValueRelease;
        protected LabelControl labelValueRelease;
        protected ComboBoxEdit comboBoxEditEnvironment;
        protected LabelControl labelEnvironment;
        protected TextEdit textEditSerialNumber;
        protected TextEdit textEditBalance;
        protected ComboBoxEdit comboBoxEditWeighingMode;
        protected LabelControl labelWeighingMode;
        protected LabelControl labelUnit;
        protected ComboBoxEdit comboBoxEditUnit;
        protected LabelControl labelBalanceFamily;
        protected ComboBoxEdit comboBoxEditBalanceFamily;
        protected LabelControl labelSerialNumber;
        protected LabelControl labelBalance;
        protected Glass.GlassButton mTSBalanceConfigGlass;
        protected CheckButton checkButtonSettingsUnlock;
        protected TextEdit textEditMethodName;
        protected LabelControl mTSMethodName;
        protected TextEdit textEditTerminalType;
        protected TextEdit textEditBridgeType;
        protected TextEdit textEditBridgeSerial;
        protected TextEdit textEditTerminalSerial;
        protected LabelControl labelSerial;
        protected LabelControl labelType;
        protected LabelControl labelTerminal;
        protected LabelControl labelBridge;
        protected ComboBoxEdit comboBoxEditAsLeftAsFound;
        protected LabelControl mTSAsFoundAsLeft;
        protected TextEdit textEditManufacturer;
        protected LabelControl labelManufacturer;
        protected SimpleButton btnGetData;
        protected LabelControl labelControlHint;
        private IContainer components;
        #endregion

        #region Events
        /// <summary>
        /// Raised by NumberOfTaresChangedEventHandler, which the designer wires to the
        /// number-of-tares editor, so a host can add or remove tare tabs.
        /// </summary>
        public event EventHandler NumberOfTaresChanged;
        public event EventHandler SettingsLockChanged;
        #endregion

        /// <summary>
        /// Chains to the single-argument constructor first, so all controls, bindings and the test
        /// type preselection exist before the test data collection is stored.
        /// </summary>
        public TareSettings(MinWeighSettings settings, TestDataCollection testDataCollection)
            : this(settings)
        {
            Initialize();
            TestDataCollection = testDataCollection;
        }

        public TareSettings(MinWeighSettings settings)
        {
            // Settings is assigned and reset before InitializeComponent and InitializeBinding, so
            // the bindings created later read the values as they stand after Reset.
            Initialize();
            Settings = settings;
            Settings.Reset();
            
            InitializeComponent();

            // The MinWeigh test type is only offered when the technician is allowed service
            // reports; otherwise the combo holds only the items the designer puts there.
            if (PRIRONOR.Lars.Core.DSMTools.Technician.Instance.ServiceReportMinWeighAllowed)
                comboBoxEditTestType.Properties.Items.Add(new MinWeighTestType(TestType.MinWeigh, "MinWeigh"));

            // Both date editors format with the saved application culture and use the mask as
            // their display format, so shown and typed dates follow the same pattern.
            dateEditExpiryDate.Properties.Mask.Culture = LarsApplication.SavedCultureInfo;
            dateEditExpiryDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            dateEditTestDate.Properties.Mask.Culture = LarsApplication.SavedCultureInfo;
            dateEditTestDate.Properties.Mask.UseMaskAsDisplayFormat = true;

            // Items are translated before InitializeBinding runs, so the bindings push their
            // initial values into lists that already hold their items.
            TranslateComboBoxEditItems();

            // Positionierung der SerialNumber gerade ziehen
            labelSerialNumber.Location = new Point(labelSerialNumber.Location.X, textEditBalance.Location.Y + 27);
            // Puts the serial number label and editor on one row 27 pixels below the balance
            // editor; with the balance editor at Y = 40, both land at Y = 67.
            textEditSerialNumber.Location = new Point(textEditSerialNumber.Location.X, textEditBalance.Location.Y + 27);

            // Starts with the single serial number visible and the terminal and bridge fields
            // hidden.
            ToggleTerminalBridgeOptions(false);

            InitializeBinding();
            InitializeBalanceFamily();

            // -1 is set before index 0 is chosen and is not a valid combo index, so it cannot
            // match any real selection.
            LastSelectedTestType = -1;
            // Only offline mode preselects the first test type; in online mode the combo keeps
            // whatever state the bindings gave it.
            if (!Settings.OnLineMode)
            {
                comboBoxEditTestType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Exposes the scrollable container that holds all tabs, so a host can place the whole
        /// panel in its own layout.
        /// </summary>
        public XtraScrollableControl TareSettingsPage {
            get { return xtraScrollableControlSettings; }
        }

        public bool Locked {
            // Returns the checked state of checkButtonSettingsUnlock directly.
            get { return checkButtonSettingsUnlock.Checked; }
        }

        protected MinWeighSettings Settings { get; set; }

        protected TestDataCollection TestDataCollection { get; set; }

        protected BaseControl[] LastActiveControls
        {
            get { return lastActiveControls; }
            set { lastActiveControls = value; }
        }


        protected int LastSelectedTestType { get; set; }
        protected bool DoNotProcess { get; set; }


        /// <summary>
        /// Eleven slots, each null until it is assigned an array of member names.
        /// </summary>
        string[][] balanceFamilyMembers = new string[11][];

        #region InitializeIt

        protected void InitializeBinding()
        {
            // The static value lists of MinWeighSettings are refilled with translated captions
            // before the string-valued bindings below are created, so the SelectedItem bindings
            // work with the same captions the combos show. Being static, these lists are shared by
            // every instance.
            MinWeighSettings.UpdateWeighingModeList(LanguageHelper.GetItemsInCaption("weighingModeItems2"));
            MinWeighSettings.UpdateEnvironmentList(LanguageHelper.GetItemsInCaption("environmentItems1"));
            MinWeighSettings.UpdateValueReleaseList(LanguageHelper.GetItemsInCaption("comboBoxEditValueRelease"));
            MinWeighSettings.UpdateAutoZeroList(LanguageHelper.GetItemsInCaption("autoZeroItems2"));

            // Testparameter
            textEditMethodName.DataBindings.Add("Text", Settings, "MethodName");
            // SelectedIndex bindings tie the combo position to the settings property, so the item
            // order in each combo must match the values that property expects.
            comboBoxEditAsLeftAsFound.DataBindings.Add("SelectedIndex", Settings, "AsFoundAsLeft");
            comboBoxEditExpansionFactor.DataBindings.Add("SelectedIndex", Settings, "ExpansionFactor");
            comboBoxEditRelativeError.DataBindings.Add("EditValue", Settings, "RelativeError");
            comboBoxEditTestCycles.DataBindings.Add("SelectedIndex", Settings, "TestCycles");
            comboBoxEditNumberOfTares.DataBindings.Add("SelectedIndex", Settings, "NumberOfTares");

            // Gültigkeit
            dateEditTestDate.DataBindings.Add("EditValue", Settings, "ValidityTestDate");
            dateEditExpiryDate.DataBindings.Add("EditValue", Settings, "ValidityExpiryDate");

            // Waagenkonfiguration
            textEditBalance.DataBindings.Add("Text", Settings, "Balance");
            textEditSerialNumber.DataBindings.Add("Text", Settings, "Serial");
            textEditTerminalType.DataBindings.Add("Text", Settings, "TerminalType");
            textEditTerminalSerial.DataBindings.Add("Text", Settings, "TerminalSerial");
            textEditBridgeType.DataBindings.Add("Text", Settings, "BridgeType");
            textEditBridgeSerial.DataBindings.Add("Text", Settings, "BridgeSerial");
            textEditManufacturer.DataBindings.Add("Text", Settings, "Manufacturer");
            memoEditNotes.DataBindings.Add("Text", Settings, "Notes");

            comboBoxEditBalanceFamily.DataBindings.Add("SelectedIndex", Settings, "BalanceFamily");
            comboBoxEditUnit.DataBindings.Add("EditValue", Settings, "Unit");
            //
            // Note: Caption in ComboBoxEdit ist am Anfang "Unknown".
            // Erst nach Auswahl wird die Caption überschrieben.
            comboBoxEditWeighingMode.DataBindings.Add("SelectedItem", Settings, "WeighingModeStringValue", true, DataSourceUpdateMode.OnValidation, "Unknown");

            // These string bindings enable formatting, write back only when the editor validates,
            // and show "Unknown" when the settings value is null.
            comboBoxEditEnvironment.DataBindings.Add("SelectedItem", Settings, "EnvironmentStringValue", true, DataSourceUpdateMode.OnValidation, "Unknown");
            comboBoxEditValueRelease.DataBindings.Add("SelectedItem", Settings, "ValueReleaseStringValue", true, DataSourceUpdateMode.OnValidation, "Unknown");
            comboBoxEditAutoZero.DataBindings.Add("SelectedItem", Settings, "AutoZeroStringValue", true, DataSourceUpdateMode.OnValidation, "Unknown");
            comboBoxEditInnerDraftShield.DataBindings.Add("SelectedIndex", Settings, "InnerDraftShield");
            comboBoxEditShelfDraftShield.DataBindings.Add("SelectedIndex", Settings, "ShelfDraftShield");
            comboBoxEditReadability.DataBindings.Add("SelectedItem", Settings, "ReadabilityStringValue", true, DataSourceUpdateMode.OnValidation, "Unknown");
            comboBoxEditWeighingProcess.DataBindings.Add("SelectedIndex", Settings, "WeighingProcess");
            comboBoxEditVibrationAdapter.DataBindings.Add("SelectedIndex", Settings, "VibrationAdapter");
            comboBoxEditASD.DataBindings.Add("SelectedIndex", Settings, "ASD");
            comboBoxEditReadabilityFine.DataBindings.Add("SelectedIndex", Settings, "ReadabilityFine");
            comboBoxEditIntegrationTime.DataBindings.Add("SelectedIndex", Settings, "IntegrationTime");
            comboBoxEditRange.DataBindings.Add("SelectedIndex", Settings, "Range");
            comboBoxEditReadabilityD.DataBindings.Add("SelectedIndex", Settings, "ReadabilityD");
            comboBoxEditDeltaDisplayDD.DataBindings.Add("SelectedIndex", Settings, "DeltaDisplayDD");
            comboBoxEditDoorway.DataBindings.Add("SelectedIndex", Settings, "Doorway");
            comboBoxEditScalesPan.DataBindings.Add("SelectedIndex", Settings, "ScalesPan");
            comboBoxEditRepeatability.DataBindings.Add("SelectedIndex", Settings, "Repeatability");
            
            // Einheit in den Labels setzen
            unitLabel1.DataBindings.Add("Text", Settings, "Unit");
            // All six unit labels follow the single Unit property, which comboBoxEditUnit also
            // edits, so changing the unit relabels every tare tab at once.
            unitLabel2.DataBindings.Add("Text", Settings, "Unit");
            unitLabel3.DataBindings.Add("Text", Settings, "Unit");
            unitLabel4.DataBindings.Add("Text", Settings, "Unit");
            unitLabel5.DataBindings.Add("Text", Settings, "Unit");
            unitLabel6.DataBindings.Add("Text", Settings, "Unit");

            // Tara- und Mindestgewichtswerte
            CreateTextEditControlBinding(textEditTare1Tare, "Text", Settings, "TareValue1");
            // Tare and minimum-weight editors are bound through CreateTextEditControlBinding
            // instead of a plain DataBindings.Add call.
            CreateTextEditControlBinding(textEditTare2Tare, "Text", Settings, "TareValue2");
            CreateTextEditControlBinding(textEditTare3Tare, "Text", Settings, "TareValue3");
            CreateTextEditControlBinding(textEditTare1MinWeight, "Text", Settings, "MinWeighValue1");
            CreateTextEditControlBinding(textEditTare2MinWeight, "Text", Settings, "MinWeighValue2");
            CreateTextEditControlBinding(textEditTare3MinWeight, "Text", Settings, "MinWeighValue3");
        }


        #endregion

        #region Events in the designer

        protected void NumberOfTaresChangedEventHandler(object sender, EventArgs e)
        {
            // Forwards the designer event with its original sender and arguments, and does nothing
            // when no one has subscribed.
            if (NumberOfTaresChanged != null)
                NumberOfTaresChanged(sender, e);
        }

        #endregion

        /// <summary>
        /// The single serial number fields and the terminal/bridge fields always get opposite
        /// visibility: true shows the terminal and bridge type and serial fields, false shows only
        /// the serial number.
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
        /// Checks that tare values rise from one group to the next, and reports only the first
        /// violation it finds. NumberOfTares is bound to a combo index, so 0 skips every check and
        /// returns true; 2 also compares tare 3 with tare 2.
        /// </summary>
        public bool IsTareValuesValid()
        {
            bool ret = true;

            TextEdit cc = null;

            if (Settings.NumberOfTares >= 1)
            {
                // A comparison only happens when both tares are positive; zero or negative tares
                // pass. With TareValue1 = 10 and TareValue2 = 8, the Tare 2 tab is selected and
                // the method returns false. With TareValue2 = 12, the tare 3 branch is checked
                // next.
                if (Settings.TareValue1 > 0 && Settings.TareValue2 > 0 && Settings.TareValue2 <= Settings.TareValue1)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabTare2;
                    cc = textEditTare2Tare;
                    ret = false;
                }
                else if (Settings.NumberOfTares == 2 && Settings.TareValue2 > 0 && Settings.TareValue3 > 0 && Settings.TareValue3 <= Settings.TareValue2)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabTare3;
                    cc = textEditTare3Tare;
                    ret = false;
                }
            } 
            
            // Every branch that sets ret to false also sets cc, so the editor to focus is known
            // here.
            if (!ret)
            {
                cc.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDS_M_S_ERROR_BIG"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return ret;
        }

        /// <summary>
        /// Prüft auf gültigkeit.
        /// </summary>
        public bool IsTareMinWeighValueValid(TareGroup tareGroup)
        {
            // correctedMinimumValue stays 0 unless the MinWeigh branch finds a value below the
            // minimum, so other failures show 0 as the minimum in the message.
            bool isValid = true;
            double correctedMinimumValue = 0;
            string name = string.Empty;

            // These fixed labels fill the warning text; Tare3 and any other group value fall to
            // "Tare 3".
            switch (tareGroup)
            {
                case TareGroup.Tare1: name = "Tare 1"; break;
                case TareGroup.Tare2: name = "Tare 2"; break;
                default: name = "Tare 3"; break;
            }

            TextEdit cc = null;

            // A negative tare is checked first and takes priority, so its minimum weight is not
            // examined in the same call.
            if (Settings.GetTareValue(tareGroup) < 0)
            {
                cc = tareGroup == TareGroup.Tare1 ? textEditTare1Tare : tareGroup == TareGroup.Tare2 ? textEditTare2Tare : textEditTare3Tare;                
            }
            else if (Settings.TestType == (int) TestType.MinWeigh)
            {               
                // For a MinWeigh test, the entry must reach MinimumValueForMinWeigh for this
                // group. With a minimum of 0.5 and an entry of 0.3, correctedMinimumValue becomes
                // 0.5 and the warning shows 0.5 as the lowest allowed value.
                if (Settings.GetMinWeighValue(tareGroup) < Convert.ToDouble(MinimumValueForMinWeigh(tareGroup)))
                {
                    correctedMinimumValue = Convert.ToDouble(MinimumValueForMinWeigh(tareGroup));
                    cc = tareGroup == TareGroup.Tare1 ? textEditTare1MinWeight : tareGroup == TareGroup.Tare2 ? textEditTare2MinWeight : textEditTare3MinWeight;                  
                }
            }
            else
            {
                // Checken, ob der eingegebene Wert 0 ist, dann mit einer Info abbrechen. Grund ist, dass die Eingaben sonst nur gelöscht werden.
                if (Settings.GetMinWeighValue(tareGroup) == 0)
                {
                    // For other test types, a zero minimum weight takes its own path: the tab and
                    // editor are selected, ID_MSG_MINWEIGHTINVALID is shown with only the tare
                    // name, and the method returns at once without reaching the shared reporting
                    // step below.
                    xtraTabSettings.SelectedTabPage = tareGroup == TareGroup.Tare1 ? settingsTabTare1 : tareGroup == TareGroup.Tare2 ? settingsTabTare2 : settingsTabTare3;
                    cc = tareGroup == TareGroup.Tare1 ? textEditTare1MinWeight : tareGroup == TareGroup.Tare2 ? textEditTare2MinWeight : textEditTare3MinWeight;
                    cc.Focus();
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, string.Format(LanguageHelper.GetCaption("ID_MSG_MINWEIGHTINVALID"), name), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            } 
            
            // Shared reporting step for a negative tare and for a too-low MinWeigh value: cc tells
            // which editor failed, and its tab is chosen from tareGroup.
            if (cc != null)
            {
                // Selektion macht hier keinen Sinn (zumindestens nicht immer), daher vielleicht besser 
                // über ein Nachrichtenfenster signalisieren.
                xtraTabSettings.SelectedTabPage = tareGroup == TareGroup.Tare1 ? settingsTabTare1 : tareGroup == TareGroup.Tare2 ? settingsTabTare2 : settingsTabTare3;
               
                // Focus is set before the modal box opens, so the offending editor is active once
                // the user dismisses the warning.
                cc.Focus();

                // The message receives the tare name and the corrected minimum, formatted with
                // Statistics.FloatingPointToString.
                var text = string.Format(LanguageHelper.GetCaption("ID_MSG_MINWEIGHTINVALIDMINIS"), name, Statistics.FloatingPointToString(correctedMinimumValue));

                DevExpress.XtraEditors.XtraMessageBox.Show(this, text, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                isValid = false;
            }

            // True only when no branch chose an editor to flag.
            return isValid;
        }
    }
}
