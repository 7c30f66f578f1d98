namespace LARSII.Modules
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using PRIRONOR.Lars.Core.Tests.MinWeigh;

    /// <summary>
    /// The designer part of BalanceFilterSettings: the constructor, the controls and their
    /// bindings to the MinWeighSettings that PrepareSettingsForOutput reads.
    /// </summary>
    public partial class BalanceFilterSettings
    {
        private System.ComponentModel.IContainer components = null;
        private TextEdit textEditSerialNumber;
        private TextEdit textEditBridgeSerial;
        private TextEdit textEditTerminalSerial;
        private TextEdit textEditTerminalType;
        private TextEdit textEditBridgeType;
        private TextEdit textEditBalance;
        private TextEdit textEditManufacturer;
        private LabelControl labelSerialNumber;
        private LabelControl labelBridgeSerial;
        private LabelControl labelTerminalSerial;
        private LabelControl labelTerminalType;
        private LabelControl labelBridgeType;
        private LabelControl labelBalance;
        private LabelControl labelManufacturer;
        private SimpleButton btnGetData;
        private LabelControl labelBalanceFamily;
        private ComboBoxEdit comboBoxEditBalanceFamily;
        private LabelControl labelUnit;
        private ComboBoxEdit comboBoxEditUnit;
        private LabelControl labelWeighingMode;
        private ComboBoxEdit comboBoxEditWeighingMode;
        private LabelControl labelEnvironment;
        private ComboBoxEdit comboBoxEditEnvironment;
        private LabelControl labelValueRelease;
        private ComboBoxEdit comboBoxEditValueRelease;
        private LabelControl labelAutoZero;
        private ComboBoxEdit comboBoxEditAutoZero;
        private LabelControl labelInnerDraftShield;
        private ComboBoxEdit comboBoxEditInnerDraftShield;
        private LabelControl labelShelfDraftShield;
        private ComboBoxEdit comboBoxEditShelfDraftShield;
        private LabelControl labelReadability;
        private ComboBoxEdit comboBoxEditReadability;
        private LabelControl labelWeighingProcess;
        private ComboBoxEdit comboBoxEditWeighingProcess;
        private LabelControl labelVibrationAdapter;
        private ComboBoxEdit comboBoxEditVibrationAdapter;
        private LabelControl labelASD;
        private ComboBoxEdit comboBoxEditASD;
        private LabelControl labelReadabilityFine;
        private ComboBoxEdit comboBoxEditReadabilityFine;
        private LabelControl labelIntegrationTime;
        private ComboBoxEdit comboBoxEditIntegrationTime;
        private LabelControl labelRange;
        private ComboBoxEdit comboBoxEditRange;
        private LabelControl labelReadabilityD;
        private ComboBoxEdit comboBoxEditReadabilityD;
        private LabelControl labelDeltaDisplayDD;
        private ComboBoxEdit comboBoxEditDeltaDisplayDD;
        private LabelControl labelDoorway;
        private ComboBoxEdit comboBoxEditDoorway;
        private LabelControl labelScalesPan;
        private ComboBoxEdit comboBoxEditScalesPan;
        private LabelControl labelRepeatability;
        private ComboBoxEdit comboBoxEditRepeatability;
        private ComboBoxEdit comboBoxEditExpansionFactor;
        private ComboBoxEdit comboBoxEditRelativeError;
        private ComboBoxEdit comboBoxEditTestCycles;
        private LabelControl labelNotes;
        private MemoEdit memoEditNotes;

        public BalanceFilterSettings()
        {
            this.Settings = new MinWeighSettings(false);
            this.currentSettings = new CurrentFilter();
            this.InitializeComponent();
            this.AllAvailableFilters = Filter.LoadAll();
            this.InitializeBalanceFamily(this.AllAvailableFilters);
            this.TranslateComboBoxEditItems();
            this.UpdateBalanceConfigurationPage();
        }

        private void InitializeComponent()
        {
            this.textEditSerialNumber = new TextEdit();
            this.labelSerialNumber = new LabelControl();
            this.textEditBridgeSerial = new TextEdit();
            this.labelBridgeSerial = new LabelControl();
            this.textEditTerminalSerial = new TextEdit();
            this.labelTerminalSerial = new LabelControl();
            this.textEditTerminalType = new TextEdit();
            this.labelTerminalType = new LabelControl();
            this.textEditBridgeType = new TextEdit();
            this.labelBridgeType = new LabelControl();
            this.textEditBalance = new TextEdit();
            this.labelBalance = new LabelControl();
            this.textEditManufacturer = new TextEdit();
            this.labelManufacturer = new LabelControl();
            this.btnGetData = new SimpleButton();
            this.labelBalanceFamily = new LabelControl();
            this.comboBoxEditBalanceFamily = new ComboBoxEdit();
            this.labelUnit = new LabelControl();
            this.comboBoxEditUnit = new ComboBoxEdit();
            this.labelWeighingMode = new LabelControl();
            this.comboBoxEditWeighingMode = new ComboBoxEdit();
            this.labelEnvironment = new LabelControl();
            this.comboBoxEditEnvironment = new ComboBoxEdit();
            this.labelValueRelease = new LabelControl();
            this.comboBoxEditValueRelease = new ComboBoxEdit();
            this.labelAutoZero = new LabelControl();
            this.comboBoxEditAutoZero = new ComboBoxEdit();
            this.labelInnerDraftShield = new LabelControl();
            this.comboBoxEditInnerDraftShield = new ComboBoxEdit();
            this.labelShelfDraftShield = new LabelControl();
            this.comboBoxEditShelfDraftShield = new ComboBoxEdit();
            this.labelReadability = new LabelControl();
            this.comboBoxEditReadability = new ComboBoxEdit();
            this.labelWeighingProcess = new LabelControl();
            this.comboBoxEditWeighingProcess = new ComboBoxEdit();
            this.labelVibrationAdapter = new LabelControl();
            this.comboBoxEditVibrationAdapter = new ComboBoxEdit();
            this.labelASD = new LabelControl();
            this.comboBoxEditASD = new ComboBoxEdit();
            this.labelReadabilityFine = new LabelControl();
            this.comboBoxEditReadabilityFine = new ComboBoxEdit();
            this.labelIntegrationTime = new LabelControl();
            this.comboBoxEditIntegrationTime = new ComboBoxEdit();
            this.labelRange = new LabelControl();
            this.comboBoxEditRange = new ComboBoxEdit();
            this.labelReadabilityD = new LabelControl();
            this.comboBoxEditReadabilityD = new ComboBoxEdit();
            this.labelDeltaDisplayDD = new LabelControl();
            this.comboBoxEditDeltaDisplayDD = new ComboBoxEdit();
            this.labelDoorway = new LabelControl();
            this.comboBoxEditDoorway = new ComboBoxEdit();
            this.labelScalesPan = new LabelControl();
            this.comboBoxEditScalesPan = new ComboBoxEdit();
            this.labelRepeatability = new LabelControl();
            this.comboBoxEditRepeatability = new ComboBoxEdit();
            this.comboBoxEditExpansionFactor = new ComboBoxEdit();
            this.comboBoxEditRelativeError = new ComboBoxEdit();
            this.comboBoxEditTestCycles = new ComboBoxEdit();
            this.labelNotes = new LabelControl();
            this.memoEditNotes = new MemoEdit();
            this.SuspendLayout();
            // 
            // labelSerialNumber, textEditSerialNumber
            // 
            this.labelSerialNumber.Location = new System.Drawing.Point(10, 13);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Text = "Serial Number";
            this.textEditSerialNumber.Location = new System.Drawing.Point(200, 10);
            this.textEditSerialNumber.Name = "textEditSerialNumber";
            this.textEditSerialNumber.Size = new System.Drawing.Size(200, 20);
            this.btnGetData.Location = new System.Drawing.Point(410, 8);
            this.btnGetData.Name = "btnGetData";
            this.btnGetData.Size = new System.Drawing.Size(90, 24);
            this.btnGetData.Text = "Get Data";
            this.btnGetData.Click += new System.EventHandler(this.BtnGetData_Click);
            // 
            // labelBridgeSerial, textEditBridgeSerial
            // 
            this.labelBridgeSerial.Location = new System.Drawing.Point(10, 40);
            this.labelBridgeSerial.Name = "labelBridgeSerial";
            this.labelBridgeSerial.Text = "Bridge Serial Number";
            this.textEditBridgeSerial.Location = new System.Drawing.Point(200, 37);
            this.textEditBridgeSerial.Name = "textEditBridgeSerial";
            this.textEditBridgeSerial.Size = new System.Drawing.Size(200, 20);
            this.textEditBridgeSerial.Properties.ReadOnly = true;
            // 
            // labelTerminalSerial, textEditTerminalSerial
            // 
            this.labelTerminalSerial.Location = new System.Drawing.Point(10, 67);
            this.labelTerminalSerial.Name = "labelTerminalSerial";
            this.labelTerminalSerial.Text = "Terminal Serial Number";
            this.textEditTerminalSerial.Location = new System.Drawing.Point(200, 64);
            this.textEditTerminalSerial.Name = "textEditTerminalSerial";
            this.textEditTerminalSerial.Size = new System.Drawing.Size(200, 20);
            this.textEditTerminalSerial.Properties.ReadOnly = true;
            // 
            // labelTerminalType, textEditTerminalType
            // 
            this.labelTerminalType.Location = new System.Drawing.Point(10, 94);
            this.labelTerminalType.Name = "labelTerminalType";
            this.labelTerminalType.Text = "Terminal Type";
            this.textEditTerminalType.Location = new System.Drawing.Point(200, 91);
            this.textEditTerminalType.Name = "textEditTerminalType";
            this.textEditTerminalType.Size = new System.Drawing.Size(200, 20);
            this.textEditTerminalType.Properties.ReadOnly = true;
            this.textEditTerminalType.DataBindings.Add("Text", this.Settings, "TerminalType", false, DataSourceUpdateMode.OnPropertyChanged);
            // 
            // labelBridgeType, textEditBridgeType
            // 
            this.labelBridgeType.Location = new System.Drawing.Point(10, 121);
            this.labelBridgeType.Name = "labelBridgeType";
            this.labelBridgeType.Text = "Bridge Type";
            this.textEditBridgeType.Location = new System.Drawing.Point(200, 118);
            this.textEditBridgeType.Name = "textEditBridgeType";
            this.textEditBridgeType.Size = new System.Drawing.Size(200, 20);
            this.textEditBridgeType.Properties.ReadOnly = true;
            this.textEditBridgeType.DataBindings.Add("Text", this.Settings, "BridgeType", false, DataSourceUpdateMode.OnPropertyChanged);
            // The bridge and terminal fields are filled by nothing here; shown, the settings could never go
            // to the report (PrepareSettingsForOutput asks each field shown for a value), so they stay hidden.
            this.labelBridgeSerial.Visible = this.textEditBridgeSerial.Visible = false;
            this.labelTerminalSerial.Visible = this.textEditTerminalSerial.Visible = false;
            this.labelTerminalType.Visible = this.textEditTerminalType.Visible = false;
            this.labelBridgeType.Visible = this.textEditBridgeType.Visible = false;
            // 
            // labelBalance, textEditBalance
            // 
            this.labelBalance.Location = new System.Drawing.Point(10, 148);
            this.labelBalance.Name = "labelBalance";
            this.labelBalance.Text = "Balance Type";
            this.textEditBalance.Location = new System.Drawing.Point(200, 145);
            this.textEditBalance.Name = "textEditBalance";
            this.textEditBalance.Size = new System.Drawing.Size(200, 20);
            this.textEditBalance.Properties.ReadOnly = true;
            this.textEditBalance.DataBindings.Add("Text", this.Settings, "Balance", false, DataSourceUpdateMode.OnPropertyChanged);
            // 
            // labelManufacturer, textEditManufacturer
            // 
            this.labelManufacturer.Location = new System.Drawing.Point(10, 175);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Text = "Manufacturer";
            this.textEditManufacturer.Location = new System.Drawing.Point(200, 172);
            this.textEditManufacturer.Name = "textEditManufacturer";
            this.textEditManufacturer.Size = new System.Drawing.Size(200, 20);
            this.textEditManufacturer.Properties.ReadOnly = true;
            // 
            // labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit and the settings
            // below them are stacked under textEditManufacturer by ToggleBalanceConfigurationPageControls.
            // 
            this.labelBalanceFamily.Location = new System.Drawing.Point(10, 202);
            this.labelBalanceFamily.Name = "labelBalanceFamily";
            this.labelBalanceFamily.Text = "Filter";
            this.comboBoxEditBalanceFamily.Location = new System.Drawing.Point(200, 199);
            this.comboBoxEditBalanceFamily.Name = "comboBoxEditBalanceFamily";
            this.comboBoxEditBalanceFamily.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditBalanceFamily.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditBalanceFamily.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditBalanceFamily_SelectedIndexChanged);
            this.labelUnit.Location = new System.Drawing.Point(10, 229);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Text = "Unit";
            this.comboBoxEditUnit.Location = new System.Drawing.Point(200, 226);
            this.comboBoxEditUnit.Name = "comboBoxEditUnit";
            this.comboBoxEditUnit.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditUnit.DataBindings.Add("EditValue", this.Settings, "Unit", true, DataSourceUpdateMode.OnPropertyChanged, null);
            this.labelWeighingMode.Location = new System.Drawing.Point(10, 256);
            this.labelWeighingMode.Name = "labelWeighingMode";
            this.labelWeighingMode.Text = "Weighing Mode";
            this.comboBoxEditWeighingMode.Location = new System.Drawing.Point(200, 253);
            this.comboBoxEditWeighingMode.Name = "comboBoxEditWeighingMode";
            this.comboBoxEditWeighingMode.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditWeighingMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditWeighingMode.DataBindings.Add("SelectedIndex", this.Settings, "WeighingMode", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelEnvironment.Location = new System.Drawing.Point(10, 283);
            this.labelEnvironment.Name = "labelEnvironment";
            this.labelEnvironment.Text = "Environment";
            this.comboBoxEditEnvironment.Location = new System.Drawing.Point(200, 280);
            this.comboBoxEditEnvironment.Name = "comboBoxEditEnvironment";
            this.comboBoxEditEnvironment.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditEnvironment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditEnvironment.DataBindings.Add("SelectedIndex", this.Settings, "Environment", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelValueRelease.Location = new System.Drawing.Point(10, 310);
            this.labelValueRelease.Name = "labelValueRelease";
            this.labelValueRelease.Text = "Value Release";
            this.comboBoxEditValueRelease.Location = new System.Drawing.Point(200, 307);
            this.comboBoxEditValueRelease.Name = "comboBoxEditValueRelease";
            this.comboBoxEditValueRelease.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditValueRelease.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditValueRelease.DataBindings.Add("SelectedIndex", this.Settings, "ValueRelease", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelAutoZero.Location = new System.Drawing.Point(10, 337);
            this.labelAutoZero.Name = "labelAutoZero";
            this.labelAutoZero.Text = "Auto Zero";
            this.comboBoxEditAutoZero.Location = new System.Drawing.Point(200, 334);
            this.comboBoxEditAutoZero.Name = "comboBoxEditAutoZero";
            this.comboBoxEditAutoZero.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditAutoZero.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAutoZero.DataBindings.Add("SelectedIndex", this.Settings, "AutoZero", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelInnerDraftShield.Location = new System.Drawing.Point(10, 364);
            this.labelInnerDraftShield.Name = "labelInnerDraftShield";
            this.labelInnerDraftShield.Text = "Inner Draft Shield";
            this.comboBoxEditInnerDraftShield.Location = new System.Drawing.Point(200, 361);
            this.comboBoxEditInnerDraftShield.Name = "comboBoxEditInnerDraftShield";
            this.comboBoxEditInnerDraftShield.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditInnerDraftShield.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditInnerDraftShield.DataBindings.Add("SelectedIndex", this.Settings, "InnerDraftShield", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelShelfDraftShield.Location = new System.Drawing.Point(10, 391);
            this.labelShelfDraftShield.Name = "labelShelfDraftShield";
            this.labelShelfDraftShield.Text = "Shelf Draft Shield";
            this.comboBoxEditShelfDraftShield.Location = new System.Drawing.Point(200, 388);
            this.comboBoxEditShelfDraftShield.Name = "comboBoxEditShelfDraftShield";
            this.comboBoxEditShelfDraftShield.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditShelfDraftShield.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditShelfDraftShield.DataBindings.Add("SelectedIndex", this.Settings, "ShelfDraftShield", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelReadability.Location = new System.Drawing.Point(10, 418);
            this.labelReadability.Name = "labelReadability";
            this.labelReadability.Text = "Readability";
            this.comboBoxEditReadability.Location = new System.Drawing.Point(200, 415);
            this.comboBoxEditReadability.Name = "comboBoxEditReadability";
            this.comboBoxEditReadability.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditReadability.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditReadability.DataBindings.Add("SelectedIndex", this.Settings, "Readability", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelWeighingProcess.Location = new System.Drawing.Point(10, 445);
            this.labelWeighingProcess.Name = "labelWeighingProcess";
            this.labelWeighingProcess.Text = "Weighing Process";
            this.comboBoxEditWeighingProcess.Location = new System.Drawing.Point(200, 442);
            this.comboBoxEditWeighingProcess.Name = "comboBoxEditWeighingProcess";
            this.comboBoxEditWeighingProcess.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditWeighingProcess.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditWeighingProcess.DataBindings.Add("SelectedIndex", this.Settings, "WeighingProcess", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelVibrationAdapter.Location = new System.Drawing.Point(10, 472);
            this.labelVibrationAdapter.Name = "labelVibrationAdapter";
            this.labelVibrationAdapter.Text = "Vibration Adapter";
            this.comboBoxEditVibrationAdapter.Location = new System.Drawing.Point(200, 469);
            this.comboBoxEditVibrationAdapter.Name = "comboBoxEditVibrationAdapter";
            this.comboBoxEditVibrationAdapter.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditVibrationAdapter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditVibrationAdapter.DataBindings.Add("SelectedIndex", this.Settings, "VibrationAdapter", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelASD.Location = new System.Drawing.Point(10, 499);
            this.labelASD.Name = "labelASD";
            this.labelASD.Text = "ASD";
            this.comboBoxEditASD.Location = new System.Drawing.Point(200, 496);
            this.comboBoxEditASD.Name = "comboBoxEditASD";
            this.comboBoxEditASD.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditASD.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditASD.DataBindings.Add("SelectedIndex", this.Settings, "ASD", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelReadabilityFine.Location = new System.Drawing.Point(10, 526);
            this.labelReadabilityFine.Name = "labelReadabilityFine";
            this.labelReadabilityFine.Text = "Readability Fine";
            this.comboBoxEditReadabilityFine.Location = new System.Drawing.Point(200, 523);
            this.comboBoxEditReadabilityFine.Name = "comboBoxEditReadabilityFine";
            this.comboBoxEditReadabilityFine.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditReadabilityFine.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditReadabilityFine.DataBindings.Add("SelectedIndex", this.Settings, "ReadabilityFine", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelIntegrationTime.Location = new System.Drawing.Point(10, 553);
            this.labelIntegrationTime.Name = "labelIntegrationTime";
            this.labelIntegrationTime.Text = "Integration Time";
            this.comboBoxEditIntegrationTime.Location = new System.Drawing.Point(200, 550);
            this.comboBoxEditIntegrationTime.Name = "comboBoxEditIntegrationTime";
            this.comboBoxEditIntegrationTime.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditIntegrationTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditIntegrationTime.DataBindings.Add("SelectedIndex", this.Settings, "IntegrationTime", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelRange.Location = new System.Drawing.Point(10, 580);
            this.labelRange.Name = "labelRange";
            this.labelRange.Text = "Range";
            this.comboBoxEditRange.Location = new System.Drawing.Point(200, 577);
            this.comboBoxEditRange.Name = "comboBoxEditRange";
            this.comboBoxEditRange.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditRange.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditRange.DataBindings.Add("SelectedIndex", this.Settings, "Range", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelReadabilityD.Location = new System.Drawing.Point(10, 607);
            this.labelReadabilityD.Name = "labelReadabilityD";
            this.labelReadabilityD.Text = "Readability D";
            this.comboBoxEditReadabilityD.Location = new System.Drawing.Point(200, 604);
            this.comboBoxEditReadabilityD.Name = "comboBoxEditReadabilityD";
            this.comboBoxEditReadabilityD.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditReadabilityD.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditReadabilityD.DataBindings.Add("SelectedIndex", this.Settings, "ReadabilityD", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelDeltaDisplayDD.Location = new System.Drawing.Point(10, 634);
            this.labelDeltaDisplayDD.Name = "labelDeltaDisplayDD";
            this.labelDeltaDisplayDD.Text = "Delta Display DD";
            this.comboBoxEditDeltaDisplayDD.Location = new System.Drawing.Point(200, 631);
            this.comboBoxEditDeltaDisplayDD.Name = "comboBoxEditDeltaDisplayDD";
            this.comboBoxEditDeltaDisplayDD.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditDeltaDisplayDD.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditDeltaDisplayDD.DataBindings.Add("SelectedIndex", this.Settings, "DeltaDisplayDD", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelDoorway.Location = new System.Drawing.Point(10, 661);
            this.labelDoorway.Name = "labelDoorway";
            this.labelDoorway.Text = "Doorway";
            this.comboBoxEditDoorway.Location = new System.Drawing.Point(200, 658);
            this.comboBoxEditDoorway.Name = "comboBoxEditDoorway";
            this.comboBoxEditDoorway.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditDoorway.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditDoorway.DataBindings.Add("SelectedIndex", this.Settings, "DoorWay", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelScalesPan.Location = new System.Drawing.Point(10, 688);
            this.labelScalesPan.Name = "labelScalesPan";
            this.labelScalesPan.Text = "Scales Pan";
            this.comboBoxEditScalesPan.Location = new System.Drawing.Point(200, 685);
            this.comboBoxEditScalesPan.Name = "comboBoxEditScalesPan";
            this.comboBoxEditScalesPan.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditScalesPan.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditScalesPan.DataBindings.Add("SelectedIndex", this.Settings, "ScalesPan", false, DataSourceUpdateMode.OnPropertyChanged);
            this.labelRepeatability.Location = new System.Drawing.Point(10, 715);
            this.labelRepeatability.Name = "labelRepeatability";
            this.labelRepeatability.Text = "Repeatability";
            this.comboBoxEditRepeatability.Location = new System.Drawing.Point(200, 712);
            this.comboBoxEditRepeatability.Name = "comboBoxEditRepeatability";
            this.comboBoxEditRepeatability.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditRepeatability.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditRepeatability.DataBindings.Add("SelectedIndex", this.Settings, "Repeatability", false, DataSourceUpdateMode.OnPropertyChanged);
            this.comboBoxEditExpansionFactor.Name = "comboBoxEditExpansionFactor";
            this.comboBoxEditExpansionFactor.Visible = false;
            this.comboBoxEditRelativeError.Name = "comboBoxEditRelativeError";
            this.comboBoxEditRelativeError.Visible = false;
            this.comboBoxEditTestCycles.Name = "comboBoxEditTestCycles";
            this.comboBoxEditTestCycles.Visible = false;
            this.labelNotes.Location = new System.Drawing.Point(10, 742);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Text = "Notes";
            this.memoEditNotes.Location = new System.Drawing.Point(200, 739);
            this.memoEditNotes.Name = "memoEditNotes";
            this.memoEditNotes.Size = new System.Drawing.Size(300, 60);
            this.memoEditNotes.DataBindings.Add("Text", this.Settings, "Notes", false, DataSourceUpdateMode.OnPropertyChanged);
            // 
            // BalanceFilterSettings
            // 
            this.AutoScroll = true;
            this.Controls.AddRange(new Control[] {
                this.textEditSerialNumber,
                this.textEditBridgeSerial,
                this.textEditTerminalSerial,
                this.textEditTerminalType,
                this.textEditBridgeType,
                this.textEditBalance,
                this.textEditManufacturer,
                this.labelSerialNumber,
                this.labelBridgeSerial,
                this.labelTerminalSerial,
                this.labelTerminalType,
                this.labelBridgeType,
                this.labelBalance,
                this.labelManufacturer,
                this.btnGetData,
                this.labelBalanceFamily,
                this.comboBoxEditBalanceFamily,
                this.labelUnit,
                this.comboBoxEditUnit,
                this.labelWeighingMode,
                this.comboBoxEditWeighingMode,
                this.labelEnvironment,
                this.comboBoxEditEnvironment,
                this.labelValueRelease,
                this.comboBoxEditValueRelease,
                this.labelAutoZero,
                this.comboBoxEditAutoZero,
                this.labelInnerDraftShield,
                this.comboBoxEditInnerDraftShield,
                this.labelShelfDraftShield,
                this.comboBoxEditShelfDraftShield,
                this.labelReadability,
                this.comboBoxEditReadability,
                this.labelWeighingProcess,
                this.comboBoxEditWeighingProcess,
                this.labelVibrationAdapter,
                this.comboBoxEditVibrationAdapter,
                this.labelASD,
                this.comboBoxEditASD,
                this.labelReadabilityFine,
                this.comboBoxEditReadabilityFine,
                this.labelIntegrationTime,
                this.comboBoxEditIntegrationTime,
                this.labelRange,
                this.comboBoxEditRange,
                this.labelReadabilityD,
                this.comboBoxEditReadabilityD,
                this.labelDeltaDisplayDD,
                this.comboBoxEditDeltaDisplayDD,
                this.labelDoorway,
                this.comboBoxEditDoorway,
                this.labelScalesPan,
                this.comboBoxEditScalesPan,
                this.labelRepeatability,
                this.comboBoxEditRepeatability,
                this.comboBoxEditExpansionFactor,
                this.comboBoxEditRelativeError,
                this.comboBoxEditTestCycles,
                this.labelNotes,
                this.memoEditNotes});
            this.Name = "BalanceFilterSettings";
            this.Size = new System.Drawing.Size(520, 819);
            this.ResumeLayout(false);
        }
    }
}
