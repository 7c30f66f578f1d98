/*
 * Builds a settings page for a USP41 minimum-weighing test and binds its controls to a
 * USP41MinWeighSettings instance. Construction runs in a fixed order: fill the balance-family
 * table, store the arguments, reset the settings, create the controls, populate the family list
 * (online or offline), attach the bindings, apply defaults, then fill the linearity-points list.
 * The Settings object is shared: it is the source for every data binding and also raises the
 * PropertyChanged notifications this class listens to. Changes to test selection, tare count and
 * lock state are passed on to the host through three public events.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LARSII.Language;
using System.ComponentModel;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Usp41Certificate;

namespace LARSII.Modules
{
    public partial class USP41TareSettings : LarsModuleBase
    {
        #region "Properties"

        /// <summary>
        /// Source for every control binding made in InitializeBinding. Its PropertyChanged event
        /// drives OnNotifySettingsPropertyChanged, so replacing it after construction would leave
        /// the controls bound to the old instance.
        /// </summary>
        protected USP41MinWeighSettings Settings { get; set; }

        /// <summary>
        /// Only the constructor that takes a test data collection assigns this. With the shorter
        /// constructor it stays null.
        /// </summary>
        protected USP41TestDataCollection TestDataCollection { get; set; }

        /// <summary>
        /// Gets and sets the backing array itself, so callers share the same array instance rather
        /// than a copy.
        /// </summary>
        protected BaseControl[] LastActiveControls
        {
            get { return lastActiveControls; }
            set { lastActiveControls = value; }
        }

        /// <summary>
        /// Raised from NumberOfTaresChangedEventHandler with that handler's own sender and
        /// arguments.
        /// </summary>
        public event EventHandler NumberOfTaresChanged;
        /// <summary>
        /// Raised from SettingsLockChangedEventHandler with that handler's own sender and
        /// arguments.
        /// </summary>
        public event EventHandler SettingsLockChanged;
        /// <summary>
        /// Raised from OnNotifySettingsPropertyChanged whenever DoEccentricity or DoLinearity
        /// changes on Settings.
        /// </summary>
        public event EventHandler TestSelectionChanged;

        /// <summary>
        /// The constructor sets this to -1 after ResetSettings has run, so it starts apart from the
        /// Repeatability value written to Settings.TestType.
        /// </summary>
        protected int LastSelectedTestType { get; set; }
        /// <summary>
        /// When true, no on-change events will be executed. 
        /// </summary>
        protected bool DoNotProcess { get; set; }

        #endregion

        #region "Private member variables "

        /// <summary>
        /// String array containing all balance families
        /// </summary>
        string[][] balanceFamilyMembers = new string[11][];

        /// <summary>
        /// Stored from the constructor argument as given.
        /// </summary>
        private UspCertificate uspCertificate;

        #endregion

        /// <summary>
        /// Backing field for LastActiveControls.
        /// </summary>
        private DevExpress.XtraEditors.BaseControl[] lastActiveControls;


        /// <summary>
        /// Chooses which balance-family initializer the constructor calls. When true, ResetSettings
        /// also leaves Settings.MethodName unchanged.
        /// </summary>
        private bool onlineMode;
        /// <summary>
        /// Weight-set list handed in by the caller and kept as given.
        /// </summary>
        private BindingList<TestWeightSet> weightSet;

        #region "Controls"

        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlSettings;
        protected DevExpress.XtraTab.XtraTabControl xtraTabSettings;
        protected DevExpress.XtraTab.XtraTabPage settingsTabTestParameters;
        protected DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl4;
        /// <summary>
        /// Its SelectedIndex is bound to Settings.NumberOfTares, so the first item stands for index
        /// 0.
        /// </summary>
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditNumberOfTares;
        protected DevExpress.XtraEditors.LabelControl mTSNumOfTares;
        protected DevExpress.XtraEditors.LabelControl mTSTestCycles;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditTestCycles;
        protected DevExpress.XtraEditors.LabelControl labelControl26;
        protected DevExpress.XtraEditors.LabelControl mTSRelativeError;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRelativeError;
        protected DevExpress.XtraEditors.LabelControl mTSExpansionFactor;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditExpansionFactor;
        protected Glass.GlassButton mTSTestParamGlass;
        protected DevExpress.XtraTab.XtraTabPage settingsTabTest;
        protected DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl5;
        protected DevExpress.XtraEditors.LabelControl unitLabel2;
        protected DevExpress.XtraEditors.LabelControl unitLabel1;
        protected DevExpress.XtraEditors.TextEdit textEditTare1MinWeight;
        protected DevExpress.XtraEditors.TextEdit textEditTare1Tare;
        protected DevExpress.XtraEditors.LabelControl mTare1MinWeight;
        protected DevExpress.XtraEditors.LabelControl mTSTare1Less;
        protected Glass.GlassButton mTSTare1GlassTest;
        protected DevExpress.XtraTab.XtraTabPage settingsTabBalanceConfiguration;
        protected DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl3;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRepeatability;
        protected DevExpress.XtraEditors.LabelControl labelRepeatability;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeltaDisplayDD;
        protected DevExpress.XtraEditors.LabelControl labelDeltaDisplayDD;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditReadabilityD;
        protected DevExpress.XtraEditors.LabelControl labelReadabilityD;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRange;
        protected DevExpress.XtraEditors.LabelControl labelRange;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditIntegrationTime;
        protected DevExpress.XtraEditors.LabelControl labelIntegrationTime;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditReadabilityFine;
        protected DevExpress.XtraEditors.LabelControl labelReadabilityFine;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditASD;
        protected DevExpress.XtraEditors.LabelControl labelASD;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditVibrationAdapter;
        protected DevExpress.XtraEditors.LabelControl labelVibrationAdapter;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditWeighingProcess;
        protected DevExpress.XtraEditors.LabelControl labelWeighingProcess;
        protected DevExpress.XtraEditors.MemoEdit memoEditNotes;
        protected DevExpress.XtraEditors.LabelControl labelNotes;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditReadability;
        protected DevExpress.XtraEditors.LabelControl labelReadability;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAutoZero;
        protected DevExpress.XtraEditors.LabelControl labelAutoZero;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditValueRelease;
        protected DevExpress.XtraEditors.LabelControl labelValueRelease;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEnvironment;
        protected DevExpress.XtraEditors.LabelControl labelEnvironment;
        protected DevExpress.XtraEditors.TextEdit textEditSerialNumber;
        protected DevExpress.XtraEditors.TextEdit textEditBalance;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditWeighingMode;
        protected DevExpress.XtraEditors.LabelControl labelWeighingMode;
        protected DevExpress.XtraEditors.LabelControl labelUnit;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditUnit;
        protected DevExpress.XtraEditors.LabelControl labelBalanceFamily;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditBalanceFamily;
        protected DevExpress.XtraEditors.LabelControl labelSerialNumber;
        protected DevExpress.XtraEditors.LabelControl labelBalance;
        protected Glass.GlassButton mTSBalanceConfigGlass;
        /// <summary>
        /// The Locked property reads this button's Checked state directly.
        /// </summary>
        protected DevExpress.XtraEditors.CheckButton checkButtonSettingsUnlock;
        protected DevExpress.XtraEditors.TextEdit textEditMethodName;
        protected DevExpress.XtraEditors.LabelControl mTSMethodName;
        protected DevExpress.XtraEditors.TextEdit textEditTerminalType;
        protected DevExpress.XtraEditors.TextEdit textEditBridgeType;
        protected DevExpress.XtraEditors.TextEdit textEditBridgeSerial;
        protected DevExpress.XtraEditors.TextEdit textEditTerminalSerial;
        protected DevExpress.XtraEditors.LabelControl labelSerial;
        protected DevExpress.XtraEditors.LabelControl labelType;
        protected DevExpress.XtraEditors.LabelControl labelTerminal;
        protected DevExpress.XtraEditors.LabelControl labelBridge;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAsLeftAsFound;
        protected DevExpress.XtraEditors.LabelControl mTSAsFoundAsLeft;
        protected DevExpress.XtraEditors.TextEdit textEditManufacturer;
        protected DevExpress.XtraEditors.LabelControl labelManufacturer;
        protected DevExpress.XtraEditors.SimpleButton btnGetData;
        protected DevExpress.XtraEditors.LabelControl labelControlHint;
        protected DevExpress.XtraEditors.LabelControl labelControlTerminalSerialNumber;
        protected DevExpress.XtraEditors.LabelControl labelControlTerminalModel;
        protected DevExpress.XtraEditors.TextEdit textEditTerminalSerialNumber;
        protected DevExpress.XtraEditors.TextEdit textEditTerminalModel;
        protected DevExpress.XtraEditors.TextEdit textEditTerminalAssetNumber;
        protected DevExpress.XtraEditors.LabelControl labelControlTerminalAssetNumber;
        protected System.Windows.Forms.GroupBox groupBoxTestSelection;
        protected DevExpress.XtraEditors.CheckEdit checkEditRepeatability;
        protected DevExpress.XtraEditors.CheckEdit checkEditEccentricity;
        protected DevExpress.XtraEditors.CheckEdit checkEditLinearity;
        protected DevExpress.XtraEditors.CheckEdit checkEditSensitivity;
        /// <summary>
        /// The constructor refills this with the integers 2 to 10. Its EditValue is bound to
        /// LinearityPoints and its Enabled state to DoLinearity.
        /// </summary>
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLinearityTestPoints;
        protected DevExpress.XtraEditors.LabelControl labelControlNoOfTP;
        protected DevExpress.XtraEditors.CheckEdit checkEditUseCMV;
        protected DevExpress.XtraEditors.LabelControl labelControlWeightSet;
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditWeightSet;
        protected System.Windows.Forms.GroupBox groupBoxTare1;
        protected System.Windows.Forms.GroupBox groupBoxTare3;
        protected DevExpress.XtraEditors.LabelControl unitLabel6;
        protected DevExpress.XtraEditors.LabelControl mTare3MinWeight;
        protected DevExpress.XtraEditors.LabelControl unitLabel5;
        protected DevExpress.XtraEditors.LabelControl mTSTare3Less;
        protected DevExpress.XtraEditors.TextEdit textEditTare3MinWeight;
        protected DevExpress.XtraEditors.TextEdit textEditTare3Tare;
        protected System.Windows.Forms.GroupBox groupBoxTare2;
        protected DevExpress.XtraEditors.LabelControl unitLabel4;
        protected DevExpress.XtraEditors.LabelControl unitLabel3;
        protected DevExpress.XtraEditors.LabelControl mTare2MinWeight;
        protected DevExpress.XtraEditors.LabelControl mTSTare2Less;
        protected DevExpress.XtraEditors.TextEdit textEditTare2MinWeight;
        protected DevExpress.XtraEditors.TextEdit textEditTare2Tare;
        /// <summary>
        /// The three tare-vessel check boxes are bound to UseTareVessel1 to UseTareVessel3.
        /// </summary>
        protected DevExpress.XtraEditors.CheckEdit checkEditTareVesselUsed1;
        /// <summary>
        /// The vessel ID and description boxes stay bound but are disabled by ResetSettings, so
        /// they show values without allowing edits.
        /// </summary>
        protected DevExpress.XtraEditors.TextEdit textEditTareVesselDesc1;
        protected DevExpress.XtraEditors.LabelControl labelControltvd1;
        protected DevExpress.XtraEditors.TextEdit textEditTareVesselID1;
        protected DevExpress.XtraEditors.LabelControl labelControltvid1;
        protected DevExpress.XtraEditors.TextEdit textEditTareVesselDesc3;
        protected DevExpress.XtraEditors.LabelControl labelControltvd3;
        protected DevExpress.XtraEditors.TextEdit textEditTareVesselID3;
        protected DevExpress.XtraEditors.LabelControl labelControltvid3;
        protected DevExpress.XtraEditors.CheckEdit checkEditTareVesselUsed3;
        protected DevExpress.XtraEditors.TextEdit textEditTareVesselDesc2;
        protected DevExpress.XtraEditors.LabelControl labelControltvd2;
        protected DevExpress.XtraEditors.TextEdit textEditTareVesselID2;
        protected DevExpress.XtraEditors.LabelControl labelControltvid2;
        protected DevExpress.XtraEditors.CheckEdit checkEditTareVesselUsed2;
        protected DevExpress.XtraEditors.LabelControl unitLabel9;
        protected DevExpress.XtraEditors.LabelControl mTare3TargetSmallest;
        protected DevExpress.XtraEditors.LabelControl unitLabel8;
        protected DevExpress.XtraEditors.LabelControl mTare2TargetSmallest;
        protected DevExpress.XtraEditors.LabelControl unitLabel7;
        protected DevExpress.XtraEditors.TextEdit textEditTare1TargetSmallest;
        protected DevExpress.XtraEditors.LabelControl mTare1TargetSmallest;
        /// <summary>
        /// Private and hidden at the end of the constructor.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelHint1;
        protected DevExpress.XtraEditors.TextEdit textEditTare3TargetSmallest;
        protected DevExpress.XtraEditors.TextEdit textEditTare2TargetSmallest;

        #endregion

        #region "Construtors"

        /// <summary>
        /// Settings.Reset runs before InitializeComponent and InitializeBinding, so the controls
        /// are first bound to reset values. Any step that touches a control has to come after
        /// InitializeComponent.
        /// </summary>
        public USP41TareSettings(bool onlineMode, USP41MinWeighSettings settings, BindingList<TestWeightSet> weightSet,
            UspCertificate uspCertificate)
        {
            // Fills balanceFamilyMembers before anything else runs, including the family
            // initializers called further down.
            Initialize();
            this.onlineMode = onlineMode;
            this.Settings = settings;
            this.weightSet = weightSet;
            this.uspCertificate = uspCertificate;
            // Resets the caller's settings object in place. The caller's instance is the one that
            // gets changed.
            Settings.Reset();
            InitializeComponent();

            TranslateComboBoxEditItems();

            // Moves the Balance label and text box 27 pixels below the serial-number label and
            // keeps their X positions. For example, a serial label at Y = 100 puts both at Y =
            // 127.
            labelBalance.Location = new System.Drawing.Point(labelBalance.Location.X, labelSerialNumber.Location.Y + 27);
            textEditBalance.Location = new System.Drawing.Point(textEditBalance.Location.X,
                labelSerialNumber.Location.Y + 27);
            // Called with false before the family setup and the bindings are created.
            ToggleTerminalBridgeOptions(false);

            // The online flag chooses between the two family initializers.
            if (this.onlineMode)
                InitializeBalanceFamilyOnline();
            else
                InitializeBalanceFamily();

            // Must run after InitializeComponent, because it adds bindings to the controls that
            // call creates.
            InitializeBinding();

            // Initial properties
            ResetSettings();
            LastSelectedTestType = -1;

            // Clearing first means only the nine values below are offered.
            comboBoxEditLinearityTestPoints.Properties.Items.Clear();
            // Adds boxed int values 2 to 10, nine items in all. A later SelectedItem lookup
            // matches only a value equal to one of these ints.
            for (int i = 2; i <= 10; i++)
                comboBoxEditLinearityTestPoints.Properties.Items.Add(i);

            // Subscribed after the list is filled but before the stored default is selected, so
            // the assignment on the next line can raise this handler.
            this.comboBoxEditLinearityTestPoints.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditLinearityTestPoints_SelectedIndexChanged);

            // Selects the saved Usp41LinearityPoints value. A value outside 2 to 10, or of a type
            // unequal to int, matches no item.
            comboBoxEditLinearityTestPoints.SelectedItem = LARSII.Properties.Settings.Default.Usp41LinearityPoints;

            // Hidden on every construction path.
            labelHint1.Visible = false;


        }

        /// <summary>
        /// Applies the fixed defaults. The constructor calls it after the bindings exist, so the
        /// writes here happen while the controls are already bound to Settings.
        /// </summary>
        protected void ResetSettings()
        {
            // Set Method Name to a fixed value
            if (!onlineMode)
                Settings.MethodName = "USP41";

            // Always starts at the Repeatability test type.
            Settings.TestType = (int)USP41TestType.Repeatability;

            // Copy values for the selected tests from the fixed setting
            AccuracyTestSelection.Instance.GetTechnicianSettings();
            Settings.DoEccentricity = AccuracyTestSelection.Instance.EccentricitySelected;
            Settings.DoLinearity = AccuracyTestSelection.Instance.LinearitySelected;
            // CMV use is switched off on every reset, whatever the technician settings hold.
            Settings.UseCMV = false;

            // Disable all the textboxes for information only
            textEditTareVesselDesc1.Enabled = false;
            textEditTareVesselID1.Enabled = false;
            textEditTareVesselDesc2.Enabled = false;
            textEditTareVesselID2.Enabled = false;
            textEditTareVesselDesc3.Enabled = false;
            textEditTareVesselID3.Enabled = false;
        }

        /// <summary>
        /// Creates all static actions and things on the settings form.
        /// </summary>
        private void Initialize()
        {
            // The outer array was declared with exactly eleven slots, and indexes 0 to 10 are all
            // filled here. Adding a family means enlarging that declaration too.
            balanceFamilyMembers[0] = new string[] { "AX" };
            balanceFamilyMembers[1] = new string[] { "AT", "MT", "UMT" };
            balanceFamilyMembers[2] = new string[] { "AJ", "PJ" };
            balanceFamilyMembers[3] = new string[] { "AB", "PB" };
            balanceFamilyMembers[4] = new string[] { "AE" };
            balanceFamilyMembers[5] = new string[] { "AM", "PM" };
            balanceFamilyMembers[6] = new string[] { "AB-S", "PB-S" };
            balanceFamilyMembers[7] = new string[] { "AG", "PG-S" };
            balanceFamilyMembers[8] = new string[] { "PR", "SR" };
            balanceFamilyMembers[9] = new string[] { "MP", "MS", "ML" };
            balanceFamilyMembers[10] = new string[] { "XS", "XP" };
        }

        /// <summary>
        /// OPTIONAL: Initialize GUI with data from the repeatability test.
        /// Load an existing controll and data erlier entered into UI.
        /// </summary>
        /// <param name="settings">Settings used for the test</param>
        /// <param name="testDataCollection">Data entered in the GUI</param>
        public USP41TareSettings(bool onlineMode, USP41MinWeighSettings settings,
            USP41TestDataCollection testDataCollection, BindingList<TestWeightSet> weightSet, UspCertificate uspCertificate)
            : this(onlineMode, settings, weightSet, uspCertificate)
        {
            // Runs after the chained constructor has already called Initialize, so the table is
            // rebuilt with the same contents.
            Initialize();
            // Assigned only after the chained constructor has finished, so nothing that runs
            // during that constructor sees this value.
            this.TestDataCollection = testDataCollection;
        }

        #endregion

        /// <summary>
        /// Exposes the outer scrollable container so a host can place the whole settings page.
        /// </summary>
        public XtraScrollableControl TareSettingsPage
        {
            get { return xtraScrollableControlSettings; }
        }

        /// <summary>
        /// Ask if lock checkbox should be checked or not.
        /// </summary>
        public bool Locked
        {
            // Returns the check button's live state. Nothing is cached.
            get { return checkButtonSettingsUnlock.Checked; }
        }

        #region "Properöy setting and data binding methods"

        protected void InitializeBinding()
        {
            // The four static option lists are loaded with translated captions before the
            // StringValue bindings below are created.
            USP41MinWeighSettings.UpdateWeighingModeList(LanguageHelper.GetItemsInCaption("weighingModeItems2"));
            USP41MinWeighSettings.UpdateEnvironmentList(LanguageHelper.GetItemsInCaption("environmentItems1"));
            USP41MinWeighSettings.UpdateValueReleaseList(LanguageHelper.GetItemsInCaption("comboBoxEditValueRelease"));
            USP41MinWeighSettings.UpdateAutoZeroList(LanguageHelper.GetItemsInCaption("autoZeroItems2"));


            // Plain text boxes bind Text to a string property using the default update mode.
            textEditMethodName.DataBindings.Add("Text", Settings, "MethodName");
            comboBoxEditAsLeftAsFound.DataBindings.Add("SelectedIndex", Settings, "AsFoundAsLeft");
            comboBoxEditTestCycles.DataBindings.Add("SelectedIndex", Settings, "TestCycles");
            comboBoxEditNumberOfTares.DataBindings.Add("SelectedIndex", Settings, "NumberOfTares");
            textEditBalance.DataBindings.Add("Text", Settings, "Balance");
            textEditSerialNumber.DataBindings.Add("Text", Settings, "Serial");
            textEditTerminalType.DataBindings.Add("Text", Settings, "TerminalType");
            textEditTerminalSerial.DataBindings.Add("Text", Settings, "TerminalSerial");
            textEditBridgeType.DataBindings.Add("Text", Settings, "BridgeType");
            textEditBridgeSerial.DataBindings.Add("Text", Settings, "BridgeSerial");
            textEditManufacturer.DataBindings.Add("Text", Settings, "Manufacturer");
            memoEditNotes.DataBindings.Add("Text", Settings, "Notes");

            // Index-bound combos store the selected position, not the item, in the Settings
            // property.
            comboBoxEditBalanceFamily.DataBindings.Add("SelectedIndex", Settings, "BalanceFamily");
            comboBoxEditUnit.DataBindings.Add("EditValue", Settings, "Unit");

            // These four combos bind SelectedItem to string-valued properties, so the stored text
            // has to equal one of the combo's items to be shown as selected.
            comboBoxEditWeighingMode.DataBindings.Add("SelectedItem", Settings, "WeighingModeStringValue");
            comboBoxEditEnvironment.DataBindings.Add("SelectedItem", Settings, "EnvironmentStringValue");
            comboBoxEditValueRelease.DataBindings.Add("SelectedItem", Settings, "ValueReleaseStringValue");
            comboBoxEditAutoZero.DataBindings.Add("SelectedItem", Settings, "AutoZeroStringValue");
            comboBoxEditReadability.DataBindings.Add("SelectedItem", Settings, "ReadabilityStringValue");
            comboBoxEditWeighingProcess.DataBindings.Add("SelectedIndex", Settings, "WeighingProcess");
            comboBoxEditVibrationAdapter.DataBindings.Add("SelectedIndex", Settings, "VibrationAdapter");
            comboBoxEditASD.DataBindings.Add("SelectedIndex", Settings, "ASD");
            comboBoxEditReadabilityFine.DataBindings.Add("SelectedIndex", Settings, "ReadabilityFine");
            comboBoxEditIntegrationTime.DataBindings.Add("SelectedIndex", Settings, "IntegrationTime");
            comboBoxEditRange.DataBindings.Add("SelectedIndex", Settings, "Range");
            comboBoxEditReadabilityD.DataBindings.Add("SelectedIndex", Settings, "ReadabilityD");
            comboBoxEditDeltaDisplayDD.DataBindings.Add("SelectedIndex", Settings, "DeltaDisplayDD");
            comboBoxEditRepeatability.DataBindings.Add("SelectedIndex", Settings, "Repeatability");

            // All nine unit labels are bound to the same Unit property, so they change together
            // whenever Settings.Unit changes.
            unitLabel1.DataBindings.Add("Text", Settings, "Unit");
            unitLabel2.DataBindings.Add("Text", Settings, "Unit");
            unitLabel3.DataBindings.Add("Text", Settings, "Unit");
            unitLabel4.DataBindings.Add("Text", Settings, "Unit");
            unitLabel5.DataBindings.Add("Text", Settings, "Unit");
            unitLabel6.DataBindings.Add("Text", Settings, "Unit");
            unitLabel7.DataBindings.Add("Text", Settings, "Unit");
            unitLabel8.DataBindings.Add("Text", Settings, "Unit");
            unitLabel9.DataBindings.Add("Text", Settings, "Unit");

            // Tare, minimum-weight and smallest-net-weight boxes, three of each, are bound to
            // their AsString properties through CreateTextEditControlBinding.
            CreateTextEditControlBinding(textEditTare1Tare, "Text", Settings, "TareValue1AsString");
            CreateTextEditControlBinding(textEditTare2Tare, "Text", Settings, "TareValue2AsString");
            CreateTextEditControlBinding(textEditTare3Tare, "Text", Settings, "TareValue3AsString");
            CreateTextEditControlBinding(textEditTare1MinWeight, "Text", Settings, "MinWeighValue1AsString");
            CreateTextEditControlBinding(textEditTare2MinWeight, "Text", Settings, "MinWeighValue2AsString");
            CreateTextEditControlBinding(textEditTare3MinWeight, "Text", Settings, "MinWeighValue3AsString");
            CreateTextEditControlBinding(textEditTare1TargetSmallest, "Text", Settings, "SmallestNetWeight1AsString");
            CreateTextEditControlBinding(textEditTare2TargetSmallest, "Text", Settings, "SmallestNetWeight2AsString");
            CreateTextEditControlBinding(textEditTare3TargetSmallest, "Text", Settings, "SmallestNetWeight3AsString");

            // Vessel check boxes bind Checked with the default update mode.
            checkEditTareVesselUsed1.DataBindings.Add("Checked", Settings, "UseTareVessel1");
            checkEditTareVesselUsed2.DataBindings.Add("Checked", Settings, "UseTareVessel2");
            checkEditTareVesselUsed3.DataBindings.Add("Checked", Settings, "UseTareVessel3");
            CreateTextEditControlBinding(textEditTareVesselID1, "Text", Settings, "TareVesselID1");
            CreateTextEditControlBinding(textEditTareVesselID2, "Text", Settings, "TareVesselID2");
            CreateTextEditControlBinding(textEditTareVesselID3, "Text", Settings, "TareVesselID3");
            CreateTextEditControlBinding(textEditTareVesselDesc1, "Text", Settings, "TareVesselDescription1");
            CreateTextEditControlBinding(textEditTareVesselDesc2, "Text", Settings, "TareVesselDescription2");
            CreateTextEditControlBinding(textEditTareVesselDesc3, "Text", Settings, "TareVesselDescription3");

            // The Repeatability box uses the default binding. Only the Eccentricity and Linearity
            // boxes below write on every change.
            checkEditRepeatability.DataBindings.Add("Checked", Settings, "DoRepeatability");
            // OnPropertyChanged writes to Settings as soon as the box toggles, instead of the
            // WinForms default of waiting for validation. This lets the change handler react at
            // once.
            checkEditEccentricity.DataBindings.Add("Checked", Settings, "DoEccentricity", true,
                DataSourceUpdateMode.OnPropertyChanged);
            checkEditLinearity.DataBindings.Add("Checked", Settings, "DoLinearity", true,
                DataSourceUpdateMode.OnPropertyChanged);
            // This combo has two bindings: EditValue to the point count, and Enabled to
            // DoLinearity. The change handler also sets Enabled directly.
            comboBoxEditLinearityTestPoints.DataBindings.Add("EditValue", Settings, "LinearityPoints");
            comboBoxEditLinearityTestPoints.DataBindings.Add("Enabled", Settings, "DoLinearity");
            comboBoxEditWeightSet.DataBindings.Add("EditValue", Settings, "WeightSetNumber");

            // Set only after every binding is attached.
            Settings.NotifyOnPropertyChanged = true;

            // Removing before adding keeps a single subscription even if InitializeBinding runs
            // more than once.
            Settings.PropertyChanged -= OnNotifySettingsPropertyChanged;
            Settings.PropertyChanged += OnNotifySettingsPropertyChanged;
        }


        /// <summary>
        /// Reacts to only two property names. Any other property change passes through with no
        /// effect.
        /// </summary>
        private void OnNotifySettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An eccentricity change is passed on with a fresh EventArgs rather than the
            // property-change arguments.
            if (e.PropertyName == "DoEccentricity")
            {
                if (TestSelectionChanged != null)
                {
                    TestSelectionChanged(sender, new EventArgs());
                }
            }

            // A linearity change first updates the point-count combo, then notifies listeners.
            if (e.PropertyName == "DoLinearity")
            {
                // The combo is enabled exactly when DoLinearity is true.
                if (Settings.DoLinearity)
                {
                    comboBoxEditLinearityTestPoints.Enabled = true;
                }
                else
                {
                    comboBoxEditLinearityTestPoints.Enabled = false;
                }

                // Without subscribers, neither the event nor the message below happens.
                if (TestSelectionChanged != null)
                {
                    // Unlike the eccentricity case, this passes on the original
                    // PropertyChangedEventArgs, so listeners can read the property name.
                    TestSelectionChanged(sender, e);

                    // The information message appears only when linearity is switched on and
                    // someone is subscribed.
                    if (Settings.DoLinearity)
                    {
                        XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_LINEARITYINCLUDESENSITIVITY"),
                            LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }


            }
        }

        /// <summary>
        /// Handle link to settings method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void NumberOfTaresChangedEventHandler(Object sender, EventArgs e)
        {
            // Checking for null avoids an exception when no host has subscribed.
            if (NumberOfTaresChanged != null)
            {
                NumberOfTaresChanged(sender, e);
            }

        }

        private void SettingsLockChangedEventHandler(Object sender, EventArgs e)
        {
            // Passes the lock change on with the original sender and arguments, and only when
            // someone is subscribed.
            if (SettingsLockChanged != null)
            {
                SettingsLockChanged(sender, e);
            }
        }
        #endregion


    }
}
