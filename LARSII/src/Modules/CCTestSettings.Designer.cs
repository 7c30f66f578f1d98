namespace LARSII.Modules {
    partial class CCTestSettings {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CCTestSettings));
            this.xtraScrollableControlSettings = new DevExpress.XtraEditors.XtraScrollableControl();
            this.checkButtonSettingsUnlock = new DevExpress.XtraEditors.CheckButton();
            this.xtraTabSettings = new DevExpress.XtraTab.XtraTabControl();
            this.settingsTabTestParameters = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl4 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditWeightSet = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelWeightSet = new DevExpress.XtraEditors.LabelControl();
            this.checkEditLinearityValue = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSensitivityValue = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditEccentricityValue = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditAsLeftAsFoundValue = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mTSAsFoundAsLeftLabel = new DevExpress.XtraEditors.LabelControl();
            this.mTSLinearityLabel = new DevExpress.XtraEditors.LabelControl();
            this.mTSEccentricityLabel = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditTestABAValue = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mTSRepeatabilityABALabel = new DevExpress.XtraEditors.LabelControl();
            this.mTSSensitivityLabel = new DevExpress.XtraEditors.LabelControl();
            this.mTSTestParamGlass = new Glass.GlassButton();
            this.settingsTabBalanceConfiguration = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl3 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.textEditInstrumentType = new DevExpress.XtraEditors.TextEdit();
            this.labelInstrumentType = new DevExpress.XtraEditors.LabelControl();
            this.textEditClass = new DevExpress.XtraEditors.TextEdit();
            this.labelClass = new DevExpress.XtraEditors.LabelControl();
            this.labelControlHint = new DevExpress.XtraEditors.LabelControl();
            this.btnGetData = new DevExpress.XtraEditors.SimpleButton();
            this.textEditManufacturer = new DevExpress.XtraEditors.TextEdit();
            this.labelManufacturer = new DevExpress.XtraEditors.LabelControl();
            this.labelBridge = new DevExpress.XtraEditors.LabelControl();
            this.labelTerminal = new DevExpress.XtraEditors.LabelControl();
            this.labelSerial = new DevExpress.XtraEditors.LabelControl();
            this.labelType = new DevExpress.XtraEditors.LabelControl();
            this.textEditBridgeSerial = new DevExpress.XtraEditors.TextEdit();
            this.textEditBridgeType = new DevExpress.XtraEditors.TextEdit();
            this.textEditTerminalSerial = new DevExpress.XtraEditors.TextEdit();
            this.textEditTerminalType = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditRepeatability = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelRepeatability = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditScalesPanMassComparator = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelScalesPan = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditDoorway = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDoorway = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditDeltaDisplayDD = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDeltaDisplayDD = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditReadabilityD = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelReadabilityD = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditRange = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelRange = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditIntegrationTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelIntegrationTime = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditReadabilityFine = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelReadabilityFine = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditASD = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelASD = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditVibrationAdapter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelVibrationAdapter = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditWeighingProcess = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelWeighingProcess = new DevExpress.XtraEditors.LabelControl();
            this.memoEditNotes = new DevExpress.XtraEditors.MemoEdit();
            this.labelNotes = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditReadability = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelReadability = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditShelfDraftShield = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelShelfDraftShield = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditInnerDraftShield = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelInnerDraftShield = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditAutoZero = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelAutoZero = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditValueRelease = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelValueRelease = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditEnvironment = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelEnvironment = new DevExpress.XtraEditors.LabelControl();
            this.textEditSerialNumber = new DevExpress.XtraEditors.TextEdit();
            this.textEditBalance = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditWeighingMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelWeighingMode = new DevExpress.XtraEditors.LabelControl();
            this.labelUnit = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelBalanceFamily = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditBalanceFamily = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelSerialNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelBalance = new DevExpress.XtraEditors.LabelControl();
            this.mTSBalanceConfigGlass = new Glass.GlassButton();
            this.settingsTabRepeatability = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl5 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.wcUnitLabel4 = new DevExpress.XtraEditors.LabelControl();
            this.wcTargetAbsLabel = new DevExpress.XtraEditors.LabelControl();
            this.wcTargetAbsRepValue = new DevExpress.XtraEditors.TextEdit();
            this.wcUnitLabel3 = new DevExpress.XtraEditors.LabelControl();
            this.wcWeighingsLabel = new DevExpress.XtraEditors.LabelControl();
            this.wcTargetABALabel = new DevExpress.XtraEditors.LabelControl();
            this.wcStabilizationLabel = new DevExpress.XtraEditors.LabelControl();
            this.wcNominalLabel = new DevExpress.XtraEditors.LabelControl();
            this.wcNumberOfWeighingsValue = new DevExpress.XtraEditors.TextEdit();
            this.wcTargetABARepValue = new DevExpress.XtraEditors.TextEdit();
            this.wcStabTimeValue = new DevExpress.XtraEditors.TextEdit();
            this.wcNominalWeighValue = new DevExpress.XtraEditors.TextEdit();
            this.wcUnitLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.wcUnitLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.mTSRepeatabilityGlass = new Glass.GlassButton();
            this.settingsTabEccentricity = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl6 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.radioGroupTestPanUsed = new DevExpress.XtraEditors.RadioGroup();
            this.comboBoxEditPanShape = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelUsePan = new DevExpress.XtraEditors.LabelControl();
            this.eccUnitLabel3 = new DevExpress.XtraEditors.LabelControl();
            this.EccSpecificationLabel = new DevExpress.XtraEditors.LabelControl();
            this.EccStabilizationLabel = new DevExpress.XtraEditors.LabelControl();
            this.EccTestWeightLabel = new DevExpress.XtraEditors.LabelControl();
            this.EccSpecificationValue = new DevExpress.XtraEditors.TextEdit();
            this.EccStabilizationValue = new DevExpress.XtraEditors.TextEdit();
            this.EccTestWeightValue = new DevExpress.XtraEditors.TextEdit();
            this.eccUnitLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.eccUnitLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.mTSEccentricityGlass = new Glass.GlassButton();
            this.settingsTabSensitivity = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl8 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.senStabilizationLabel = new DevExpress.XtraEditors.LabelControl();
            this.SenStabilizationValue = new DevExpress.XtraEditors.TextEdit();
            this.senStabilizationUnit = new DevExpress.XtraEditors.LabelControl();
            this.tsUnitLabel3 = new DevExpress.XtraEditors.LabelControl();
            this.tsSpecificationLabel = new DevExpress.XtraEditors.LabelControl();
            this.tsRefWeightConvLabel = new DevExpress.XtraEditors.LabelControl();
            this.tsRefWeightNomLabel = new DevExpress.XtraEditors.LabelControl();
            this.tsSpecificationValue = new DevExpress.XtraEditors.TextEdit();
            this.tsRefWeightConventionalValue = new DevExpress.XtraEditors.TextEdit();
            this.tsRefWeightNominalValue = new DevExpress.XtraEditors.TextEdit();
            this.tsUnitLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.tsUnitLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.mTSSensitivityGlass = new Glass.GlassButton();
            this.settingsTabLinearity = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl7 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.LinStabilizationValue = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tlUnitLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.tlSpecificationLabel = new DevExpress.XtraEditors.LabelControl();
            this.tlTestWeightLabel = new DevExpress.XtraEditors.LabelControl();
            this.tlSpecificationValue = new DevExpress.XtraEditors.TextEdit();
            this.tlTestWeightValue = new DevExpress.XtraEditors.TextEdit();
            this.tlUnitLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.mTSLinearityGlass = new Glass.GlassButton();
            this.xtraScrollableControlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabSettings)).BeginInit();
            this.xtraTabSettings.SuspendLayout();
            this.settingsTabTestParameters.SuspendLayout();
            this.xtraScrollableControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWeightSet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLinearityValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSensitivityValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEccentricityValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAsLeftAsFoundValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTestABAValue.Properties)).BeginInit();
            this.settingsTabBalanceConfiguration.SuspendLayout();
            this.xtraScrollableControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInstrumentType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditClass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditManufacturer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBridgeSerial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBridgeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalSerial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRepeatability.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditScalesPanMassComparator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDoorway.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeltaDisplayDD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditReadabilityD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditIntegrationTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditReadabilityFine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditASD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditVibrationAdapter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWeighingProcess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditReadability.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditShelfDraftShield.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditInnerDraftShield.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAutoZero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditValueRelease.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEnvironment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWeighingMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBalanceFamily.Properties)).BeginInit();
            this.settingsTabRepeatability.SuspendLayout();
            this.xtraScrollableControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wcTargetAbsRepValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcNumberOfWeighingsValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcTargetABARepValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcStabTimeValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcNominalWeighValue.Properties)).BeginInit();
            this.settingsTabEccentricity.SuspendLayout();
            this.xtraScrollableControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTestPanUsed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPanShape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EccSpecificationValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EccStabilizationValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EccTestWeightValue.Properties)).BeginInit();
            this.settingsTabSensitivity.SuspendLayout();
            this.xtraScrollableControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SenStabilizationValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsSpecificationValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsRefWeightConventionalValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsRefWeightNominalValue.Properties)).BeginInit();
            this.settingsTabLinearity.SuspendLayout();
            this.xtraScrollableControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LinStabilizationValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlSpecificationValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlTestWeightValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraScrollableControlSettings
            // 
            this.xtraScrollableControlSettings.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControlSettings.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControlSettings.AutoScrollMinSize = new System.Drawing.Size(609, 316);
            this.xtraScrollableControlSettings.Controls.Add(this.checkButtonSettingsUnlock);
            this.xtraScrollableControlSettings.Controls.Add(this.xtraTabSettings);
            this.xtraScrollableControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControlSettings.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControlSettings.Name = "xtraScrollableControlSettings";
            this.xtraScrollableControlSettings.Size = new System.Drawing.Size(646, 499);
            this.xtraScrollableControlSettings.TabIndex = 1;
            // 
            // checkButtonSettingsUnlock
            // 
            this.checkButtonSettingsUnlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkButtonSettingsUnlock.Image = ((System.Drawing.Image)(resources.GetObject("checkButtonSettingsUnlock.Image")));
            this.checkButtonSettingsUnlock.Location = new System.Drawing.Point(502, 3);
            this.checkButtonSettingsUnlock.Name = "checkButtonSettingsUnlock";
            this.checkButtonSettingsUnlock.Size = new System.Drawing.Size(135, 23);
            this.checkButtonSettingsUnlock.TabIndex = 8;
            this.checkButtonSettingsUnlock.Text = "Settings Unlocked";
            this.checkButtonSettingsUnlock.CheckedChanged += new System.EventHandler(this.CheckButtonSettingsLock_CheckedChanged);
            // 
            // xtraTabSettings
            // 
            this.xtraTabSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabSettings.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.xtraTabSettings.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.xtraTabSettings.Location = new System.Drawing.Point(0, 33);
            this.xtraTabSettings.Name = "xtraTabSettings";
            this.xtraTabSettings.SelectedTabPage = this.settingsTabTestParameters;
            this.xtraTabSettings.Size = new System.Drawing.Size(643, 454);
            this.xtraTabSettings.TabIndex = 8;
            this.xtraTabSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.settingsTabTestParameters,
            this.settingsTabBalanceConfiguration,
            this.settingsTabRepeatability,
            this.settingsTabEccentricity,
            this.settingsTabSensitivity,
            this.settingsTabLinearity});
            this.xtraTabSettings.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.XtraTabSettings_SelectedPageChanged);
            // 
            // settingsTabTestParameters
            // 
            this.settingsTabTestParameters.Controls.Add(this.xtraScrollableControl4);
            this.settingsTabTestParameters.Controls.Add(this.mTSTestParamGlass);
            this.settingsTabTestParameters.Name = "settingsTabTestParameters";
            this.settingsTabTestParameters.Padding = new System.Windows.Forms.Padding(8);
            this.settingsTabTestParameters.Size = new System.Drawing.Size(518, 448);
            this.settingsTabTestParameters.Text = "Test Parameters";
            // 
            // xtraScrollableControl4
            // 
            this.xtraScrollableControl4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl4.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl4.AutoScrollMinSize = new System.Drawing.Size(449, 207);
            this.xtraScrollableControl4.Controls.Add(this.labelControl1);
            this.xtraScrollableControl4.Controls.Add(this.comboBoxEditWeightSet);
            this.xtraScrollableControl4.Controls.Add(this.labelWeightSet);
            this.xtraScrollableControl4.Controls.Add(this.checkEditLinearityValue);
            this.xtraScrollableControl4.Controls.Add(this.checkEditSensitivityValue);
            this.xtraScrollableControl4.Controls.Add(this.checkEditEccentricityValue);
            this.xtraScrollableControl4.Controls.Add(this.comboBoxEditAsLeftAsFoundValue);
            this.xtraScrollableControl4.Controls.Add(this.mTSAsFoundAsLeftLabel);
            this.xtraScrollableControl4.Controls.Add(this.mTSLinearityLabel);
            this.xtraScrollableControl4.Controls.Add(this.mTSEccentricityLabel);
            this.xtraScrollableControl4.Controls.Add(this.comboBoxEditTestABAValue);
            this.xtraScrollableControl4.Controls.Add(this.mTSRepeatabilityABALabel);
            this.xtraScrollableControl4.Controls.Add(this.mTSSensitivityLabel);
            this.xtraScrollableControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl4.Location = new System.Drawing.Point(8, 40);
            this.xtraScrollableControl4.Name = "xtraScrollableControl4";
            this.xtraScrollableControl4.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl4.Size = new System.Drawing.Size(502, 400);
            this.xtraScrollableControl4.TabIndex = 12;
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl1.Location = new System.Drawing.Point(25, 175);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(357, 1);
            this.labelControl1.TabIndex = 32;
            this.labelControl1.Text = "labelControl1";
            // 
            // comboBoxEditWeightSet
            // 
            this.comboBoxEditWeightSet.Location = new System.Drawing.Point(187, 198);
            this.comboBoxEditWeightSet.Name = "comboBoxEditWeightSet";
            this.comboBoxEditWeightSet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditWeightSet.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditWeightSet.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditWeightSet.TabIndex = 28;
            // 
            // labelWeightSet
            // 
            this.labelWeightSet.Location = new System.Drawing.Point(25, 201);
            this.labelWeightSet.Name = "labelWeightSet";
            this.labelWeightSet.Size = new System.Drawing.Size(53, 13);
            this.labelWeightSet.TabIndex = 27;
            this.labelWeightSet.Text = "Weight Set";
            // 
            // checkEditLinearityValue
            // 
            this.checkEditLinearityValue.Location = new System.Drawing.Point(187, 127);
            this.checkEditLinearityValue.Name = "checkEditLinearityValue";
            this.checkEditLinearityValue.Properties.Caption = "";
            this.checkEditLinearityValue.Size = new System.Drawing.Size(75, 19);
            this.checkEditLinearityValue.TabIndex = 26;
            this.checkEditLinearityValue.CheckedChanged += new System.EventHandler(this.CheckEditLinearityValue_CheckedChanged);
            // 
            // checkEditSensitivityValue
            // 
            this.checkEditSensitivityValue.Location = new System.Drawing.Point(187, 98);
            this.checkEditSensitivityValue.Name = "checkEditSensitivityValue";
            this.checkEditSensitivityValue.Properties.Caption = "";
            this.checkEditSensitivityValue.Size = new System.Drawing.Size(75, 19);
            this.checkEditSensitivityValue.TabIndex = 25;
            this.checkEditSensitivityValue.CheckedChanged += new System.EventHandler(this.CheckEditSensitivityValue_CheckedChanged);
            // 
            // checkEditEccentricityValue
            // 
            this.checkEditEccentricityValue.Location = new System.Drawing.Point(187, 69);
            this.checkEditEccentricityValue.Name = "checkEditEccentricityValue";
            this.checkEditEccentricityValue.Properties.Caption = "";
            this.checkEditEccentricityValue.Size = new System.Drawing.Size(75, 19);
            this.checkEditEccentricityValue.TabIndex = 24;
            this.checkEditEccentricityValue.CheckedChanged += new System.EventHandler(this.CheckEditEccentricityValue_CheckedChanged);
            // 
            // comboBoxEditAsLeftAsFoundValue
            // 
            this.comboBoxEditAsLeftAsFoundValue.Location = new System.Drawing.Point(187, 13);
            this.comboBoxEditAsLeftAsFoundValue.Name = "comboBoxEditAsLeftAsFoundValue";
            this.comboBoxEditAsLeftAsFoundValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAsLeftAsFoundValue.Properties.Items.AddRange(new object[] {
            "As found",
            "As left"});
            this.comboBoxEditAsLeftAsFoundValue.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAsLeftAsFoundValue.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditAsLeftAsFoundValue.TabIndex = 23;
            this.comboBoxEditAsLeftAsFoundValue.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditAsLeftAsFoundValue_SelectedIndexChanged);
            // 
            // mTSAsFoundAsLeftLabel
            // 
            this.mTSAsFoundAsLeftLabel.Location = new System.Drawing.Point(25, 16);
            this.mTSAsFoundAsLeftLabel.Name = "mTSAsFoundAsLeftLabel";
            this.mTSAsFoundAsLeftLabel.Size = new System.Drawing.Size(89, 13);
            this.mTSAsFoundAsLeftLabel.TabIndex = 22;
            this.mTSAsFoundAsLeftLabel.Text = "As Found / As Left";
            // 
            // mTSLinearityLabel
            // 
            this.mTSLinearityLabel.Location = new System.Drawing.Point(25, 130);
            this.mTSLinearityLabel.Name = "mTSLinearityLabel";
            this.mTSLinearityLabel.Size = new System.Drawing.Size(41, 13);
            this.mTSLinearityLabel.TabIndex = 19;
            this.mTSLinearityLabel.Text = "Linearity";
            // 
            // mTSEccentricityLabel
            // 
            this.mTSEccentricityLabel.Location = new System.Drawing.Point(25, 72);
            this.mTSEccentricityLabel.Name = "mTSEccentricityLabel";
            this.mTSEccentricityLabel.Size = new System.Drawing.Size(55, 13);
            this.mTSEccentricityLabel.TabIndex = 14;
            this.mTSEccentricityLabel.Text = "Eccentricity";
            // 
            // comboBoxEditTestABAValue
            // 
            this.comboBoxEditTestABAValue.EditValue = "";
            this.comboBoxEditTestABAValue.Location = new System.Drawing.Point(187, 41);
            this.comboBoxEditTestABAValue.Name = "comboBoxEditTestABAValue";
            this.comboBoxEditTestABAValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditTestABAValue.Properties.Items.AddRange(new object[] {
            "ABA",
            "Combined"});
            this.comboBoxEditTestABAValue.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditTestABAValue.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditTestABAValue.TabIndex = 12;
            this.comboBoxEditTestABAValue.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditTestABAValue_SelectedIndexChanged);
            // 
            // mTSRepeatabilityABALabel
            // 
            this.mTSRepeatabilityABALabel.Location = new System.Drawing.Point(25, 44);
            this.mTSRepeatabilityABALabel.Name = "mTSRepeatabilityABALabel";
            this.mTSRepeatabilityABALabel.Size = new System.Drawing.Size(63, 13);
            this.mTSRepeatabilityABALabel.TabIndex = 11;
            this.mTSRepeatabilityABALabel.Text = "Repeatability";
            // 
            // mTSSensitivityLabel
            // 
            this.mTSSensitivityLabel.Location = new System.Drawing.Point(25, 101);
            this.mTSSensitivityLabel.Name = "mTSSensitivityLabel";
            this.mTSSensitivityLabel.Size = new System.Drawing.Size(49, 13);
            this.mTSSensitivityLabel.TabIndex = 16;
            this.mTSSensitivityLabel.Text = "Sensitivity";
            // 
            // mTSTestParamGlass
            // 
            this.mTSTestParamGlass.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSTestParamGlass.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTSTestParamGlass.Enabled = false;
            this.mTSTestParamGlass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mTSTestParamGlass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mTSTestParamGlass.GlowColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mTSTestParamGlass.InnerBorderColor = System.Drawing.Color.White;
            this.mTSTestParamGlass.Location = new System.Drawing.Point(8, 8);
            this.mTSTestParamGlass.Name = "mTSTestParamGlass";
            this.mTSTestParamGlass.OuterBorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSTestParamGlass.Size = new System.Drawing.Size(502, 32);
            this.mTSTestParamGlass.TabIndex = 11;
            this.mTSTestParamGlass.Text = "Test Parameters";
            this.mTSTestParamGlass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingsTabBalanceConfiguration
            // 
            this.settingsTabBalanceConfiguration.Controls.Add(this.xtraScrollableControl3);
            this.settingsTabBalanceConfiguration.Controls.Add(this.mTSBalanceConfigGlass);
            this.settingsTabBalanceConfiguration.Name = "settingsTabBalanceConfiguration";
            this.settingsTabBalanceConfiguration.Padding = new System.Windows.Forms.Padding(8);
            this.settingsTabBalanceConfiguration.Size = new System.Drawing.Size(518, 448);
            this.settingsTabBalanceConfiguration.Text = "Balance Configuration";
            // 
            // xtraScrollableControl3
            // 
            this.xtraScrollableControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl3.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl3.AutoScrollMinSize = new System.Drawing.Size(449, 340);
            this.xtraScrollableControl3.Controls.Add(this.textEditInstrumentType);
            this.xtraScrollableControl3.Controls.Add(this.labelInstrumentType);
            this.xtraScrollableControl3.Controls.Add(this.textEditClass);
            this.xtraScrollableControl3.Controls.Add(this.labelClass);
            this.xtraScrollableControl3.Controls.Add(this.labelControlHint);
            this.xtraScrollableControl3.Controls.Add(this.btnGetData);
            this.xtraScrollableControl3.Controls.Add(this.textEditManufacturer);
            this.xtraScrollableControl3.Controls.Add(this.labelManufacturer);
            this.xtraScrollableControl3.Controls.Add(this.labelBridge);
            this.xtraScrollableControl3.Controls.Add(this.labelTerminal);
            this.xtraScrollableControl3.Controls.Add(this.labelSerial);
            this.xtraScrollableControl3.Controls.Add(this.labelType);
            this.xtraScrollableControl3.Controls.Add(this.textEditBridgeSerial);
            this.xtraScrollableControl3.Controls.Add(this.textEditBridgeType);
            this.xtraScrollableControl3.Controls.Add(this.textEditTerminalSerial);
            this.xtraScrollableControl3.Controls.Add(this.textEditTerminalType);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditRepeatability);
            this.xtraScrollableControl3.Controls.Add(this.labelRepeatability);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditScalesPanMassComparator);
            this.xtraScrollableControl3.Controls.Add(this.labelScalesPan);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditDoorway);
            this.xtraScrollableControl3.Controls.Add(this.labelDoorway);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditDeltaDisplayDD);
            this.xtraScrollableControl3.Controls.Add(this.labelDeltaDisplayDD);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditReadabilityD);
            this.xtraScrollableControl3.Controls.Add(this.labelReadabilityD);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditRange);
            this.xtraScrollableControl3.Controls.Add(this.labelRange);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditIntegrationTime);
            this.xtraScrollableControl3.Controls.Add(this.labelIntegrationTime);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditReadabilityFine);
            this.xtraScrollableControl3.Controls.Add(this.labelReadabilityFine);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditASD);
            this.xtraScrollableControl3.Controls.Add(this.labelASD);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditVibrationAdapter);
            this.xtraScrollableControl3.Controls.Add(this.labelVibrationAdapter);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditWeighingProcess);
            this.xtraScrollableControl3.Controls.Add(this.labelWeighingProcess);
            this.xtraScrollableControl3.Controls.Add(this.memoEditNotes);
            this.xtraScrollableControl3.Controls.Add(this.labelNotes);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditReadability);
            this.xtraScrollableControl3.Controls.Add(this.labelReadability);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditShelfDraftShield);
            this.xtraScrollableControl3.Controls.Add(this.labelShelfDraftShield);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditInnerDraftShield);
            this.xtraScrollableControl3.Controls.Add(this.labelInnerDraftShield);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditAutoZero);
            this.xtraScrollableControl3.Controls.Add(this.labelAutoZero);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditValueRelease);
            this.xtraScrollableControl3.Controls.Add(this.labelValueRelease);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditEnvironment);
            this.xtraScrollableControl3.Controls.Add(this.labelEnvironment);
            this.xtraScrollableControl3.Controls.Add(this.textEditSerialNumber);
            this.xtraScrollableControl3.Controls.Add(this.textEditBalance);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditWeighingMode);
            this.xtraScrollableControl3.Controls.Add(this.labelWeighingMode);
            this.xtraScrollableControl3.Controls.Add(this.labelUnit);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditUnit);
            this.xtraScrollableControl3.Controls.Add(this.labelBalanceFamily);
            this.xtraScrollableControl3.Controls.Add(this.comboBoxEditBalanceFamily);
            this.xtraScrollableControl3.Controls.Add(this.labelSerialNumber);
            this.xtraScrollableControl3.Controls.Add(this.labelBalance);
            this.xtraScrollableControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl3.Location = new System.Drawing.Point(8, 40);
            this.xtraScrollableControl3.Name = "xtraScrollableControl3";
            this.xtraScrollableControl3.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl3.Size = new System.Drawing.Size(502, 400);
            this.xtraScrollableControl3.TabIndex = 14;
            // 
            // textEditInstrumentType
            // 
            this.textEditInstrumentType.Location = new System.Drawing.Point(188, 243);
            this.textEditInstrumentType.Name = "textEditInstrumentType";
            this.textEditInstrumentType.Properties.MaxLength = 25;
            this.textEditInstrumentType.Size = new System.Drawing.Size(195, 20);
            this.textEditInstrumentType.TabIndex = 75;
            this.textEditInstrumentType.Visible = false;
            // 
            // labelInstrumentType
            // 
            this.labelInstrumentType.Location = new System.Drawing.Point(26, 246);
            this.labelInstrumentType.Name = "labelInstrumentType";
            this.labelInstrumentType.Size = new System.Drawing.Size(80, 13);
            this.labelInstrumentType.TabIndex = 74;
            this.labelInstrumentType.Text = "Instrument Type";
            this.labelInstrumentType.Visible = false;
            // 
            // textEditClass
            // 
            this.textEditClass.Location = new System.Drawing.Point(188, 216);
            this.textEditClass.Name = "textEditClass";
            this.textEditClass.Properties.MaxLength = 25;
            this.textEditClass.Size = new System.Drawing.Size(195, 20);
            this.textEditClass.TabIndex = 73;
            this.textEditClass.Visible = false;
            // 
            // labelClass
            // 
            this.labelClass.Location = new System.Drawing.Point(26, 219);
            this.labelClass.Name = "labelClass";
            this.labelClass.Size = new System.Drawing.Size(25, 13);
            this.labelClass.TabIndex = 72;
            this.labelClass.Text = "Class";
            this.labelClass.Visible = false;
            // 
            // labelControlHint
            // 
            this.labelControlHint.Appearance.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.labelControlHint.Appearance.Options.UseForeColor = true;
            this.labelControlHint.Location = new System.Drawing.Point(25, 7);
            this.labelControlHint.Name = "labelControlHint";
            this.labelControlHint.Size = new System.Drawing.Size(0, 13);
            this.labelControlHint.TabIndex = 71;
            // 
            // btnGetData
            // 
            this.btnGetData.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.btnGetData.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnGetData.Location = new System.Drawing.Point(388, 30);
            this.btnGetData.Name = "btnGetData";
            this.btnGetData.Size = new System.Drawing.Size(97, 52);
            this.btnGetData.TabIndex = 70;
            this.btnGetData.Text = "Get Data";
            this.btnGetData.Click += new System.EventHandler(this.BtnGetData_Click);
            // 
            // textEditManufacturer
            // 
            this.textEditManufacturer.Location = new System.Drawing.Point(187, 163);
            this.textEditManufacturer.Name = "textEditManufacturer";
            this.textEditManufacturer.Size = new System.Drawing.Size(195, 20);
            this.textEditManufacturer.TabIndex = 69;
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.Location = new System.Drawing.Point(25, 166);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new System.Drawing.Size(65, 13);
            this.labelManufacturer.TabIndex = 68;
            this.labelManufacturer.Text = "Manufacturer";
            // 
            // labelBridge
            // 
            this.labelBridge.Appearance.Options.UseTextOptions = true;
            this.labelBridge.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelBridge.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelBridge.Location = new System.Drawing.Point(288, 59);
            this.labelBridge.Name = "labelBridge";
            this.labelBridge.Size = new System.Drawing.Size(94, 13);
            this.labelBridge.TabIndex = 67;
            this.labelBridge.Text = "Bridge";
            this.labelBridge.Visible = false;
            // 
            // labelTerminal
            // 
            this.labelTerminal.Appearance.Options.UseTextOptions = true;
            this.labelTerminal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelTerminal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTerminal.Location = new System.Drawing.Point(188, 59);
            this.labelTerminal.Name = "labelTerminal";
            this.labelTerminal.Size = new System.Drawing.Size(94, 13);
            this.labelTerminal.TabIndex = 66;
            this.labelTerminal.Text = "Terminal";
            this.labelTerminal.Visible = false;
            // 
            // labelSerial
            // 
            this.labelSerial.Location = new System.Drawing.Point(26, 110);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(26, 13);
            this.labelSerial.TabIndex = 65;
            this.labelSerial.Text = "Serial";
            this.labelSerial.Visible = false;
            // 
            // labelType
            // 
            this.labelType.Location = new System.Drawing.Point(25, 83);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(24, 13);
            this.labelType.TabIndex = 64;
            this.labelType.Text = "Type";
            this.labelType.Visible = false;
            // 
            // textEditBridgeSerial
            // 
            this.textEditBridgeSerial.Location = new System.Drawing.Point(288, 107);
            this.textEditBridgeSerial.Name = "textEditBridgeSerial";
            this.textEditBridgeSerial.Size = new System.Drawing.Size(94, 20);
            this.textEditBridgeSerial.TabIndex = 63;
            this.textEditBridgeSerial.Visible = false;
            // 
            // textEditBridgeType
            // 
            this.textEditBridgeType.Location = new System.Drawing.Point(288, 80);
            this.textEditBridgeType.Name = "textEditBridgeType";
            this.textEditBridgeType.Size = new System.Drawing.Size(94, 20);
            this.textEditBridgeType.TabIndex = 61;
            this.textEditBridgeType.Visible = false;
            // 
            // textEditTerminalSerial
            // 
            this.textEditTerminalSerial.Location = new System.Drawing.Point(188, 107);
            this.textEditTerminalSerial.Name = "textEditTerminalSerial";
            this.textEditTerminalSerial.Size = new System.Drawing.Size(94, 20);
            this.textEditTerminalSerial.TabIndex = 62;
            this.textEditTerminalSerial.Visible = false;
            // 
            // textEditTerminalType
            // 
            this.textEditTerminalType.Location = new System.Drawing.Point(188, 80);
            this.textEditTerminalType.Name = "textEditTerminalType";
            this.textEditTerminalType.Size = new System.Drawing.Size(94, 20);
            this.textEditTerminalType.TabIndex = 60;
            this.textEditTerminalType.Visible = false;
            // 
            // comboBoxEditRepeatability
            // 
            this.comboBoxEditRepeatability.EditValue = "";
            this.comboBoxEditRepeatability.Location = new System.Drawing.Point(188, 835);
            this.comboBoxEditRepeatability.Name = "comboBoxEditRepeatability";
            this.comboBoxEditRepeatability.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRepeatability.Properties.NullText = "Unknown";
            this.comboBoxEditRepeatability.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditRepeatability.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditRepeatability.TabIndex = 59;
            this.comboBoxEditRepeatability.Visible = false;
            // 
            // labelRepeatability
            // 
            this.labelRepeatability.Location = new System.Drawing.Point(26, 838);
            this.labelRepeatability.Name = "labelRepeatability";
            this.labelRepeatability.Size = new System.Drawing.Size(63, 13);
            this.labelRepeatability.TabIndex = 58;
            this.labelRepeatability.Text = "Repeatability";
            this.labelRepeatability.Visible = false;
            // 
            // comboBoxEditScalesPanMassComparator
            // 
            this.comboBoxEditScalesPanMassComparator.EditValue = "";
            this.comboBoxEditScalesPanMassComparator.Location = new System.Drawing.Point(188, 809);
            this.comboBoxEditScalesPanMassComparator.Name = "comboBoxEditScalesPanMassComparator";
            this.comboBoxEditScalesPanMassComparator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditScalesPanMassComparator.Properties.Items.AddRange(new object[] {
            "Hanging pan",
            "Grid pan",
            "Solid pan",
            "LevelMatic",
            "SmartPan",
            "Hook pan"});
            this.comboBoxEditScalesPanMassComparator.Properties.NullText = "Unknown";
            this.comboBoxEditScalesPanMassComparator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditScalesPanMassComparator.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditScalesPanMassComparator.TabIndex = 57;
            this.comboBoxEditScalesPanMassComparator.Visible = false;
            // 
            // labelScalesPan
            // 
            this.labelScalesPan.Location = new System.Drawing.Point(26, 812);
            this.labelScalesPan.Name = "labelScalesPan";
            this.labelScalesPan.Size = new System.Drawing.Size(51, 13);
            this.labelScalesPan.TabIndex = 56;
            this.labelScalesPan.Text = "Scales pan";
            this.labelScalesPan.Visible = false;
            // 
            // comboBoxEditDoorway
            // 
            this.comboBoxEditDoorway.EditValue = "";
            this.comboBoxEditDoorway.Location = new System.Drawing.Point(188, 783);
            this.comboBoxEditDoorway.Name = "comboBoxEditDoorway";
            this.comboBoxEditDoorway.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDoorway.Properties.Items.AddRange(new object[] {
            "25%",
            "50%",
            "75%",
            "100%",
            "Not Applicable"});
            this.comboBoxEditDoorway.Properties.NullText = "Unknown";
            this.comboBoxEditDoorway.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditDoorway.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditDoorway.TabIndex = 55;
            this.comboBoxEditDoorway.Visible = false;
            // 
            // labelDoorway
            // 
            this.labelDoorway.Location = new System.Drawing.Point(26, 786);
            this.labelDoorway.Name = "labelDoorway";
            this.labelDoorway.Size = new System.Drawing.Size(43, 13);
            this.labelDoorway.TabIndex = 54;
            this.labelDoorway.Text = "Doorway";
            this.labelDoorway.Visible = false;
            // 
            // comboBoxEditDeltaDisplayDD
            // 
            this.comboBoxEditDeltaDisplayDD.EditValue = "";
            this.comboBoxEditDeltaDisplayDD.Location = new System.Drawing.Point(188, 757);
            this.comboBoxEditDeltaDisplayDD.Name = "comboBoxEditDeltaDisplayDD";
            this.comboBoxEditDeltaDisplayDD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDeltaDisplayDD.Properties.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.comboBoxEditDeltaDisplayDD.Properties.NullText = "Unknown";
            this.comboBoxEditDeltaDisplayDD.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditDeltaDisplayDD.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditDeltaDisplayDD.TabIndex = 53;
            this.comboBoxEditDeltaDisplayDD.Visible = false;
            // 
            // labelDeltaDisplayDD
            // 
            this.labelDeltaDisplayDD.Location = new System.Drawing.Point(26, 760);
            this.labelDeltaDisplayDD.Name = "labelDeltaDisplayDD";
            this.labelDeltaDisplayDD.Size = new System.Drawing.Size(81, 13);
            this.labelDeltaDisplayDD.TabIndex = 52;
            this.labelDeltaDisplayDD.Text = "Delta Display dd.";
            this.labelDeltaDisplayDD.Visible = false;
            // 
            // comboBoxEditReadabilityD
            // 
            this.comboBoxEditReadabilityD.EditValue = "";
            this.comboBoxEditReadabilityD.Location = new System.Drawing.Point(188, 731);
            this.comboBoxEditReadabilityD.Name = "comboBoxEditReadabilityD";
            this.comboBoxEditReadabilityD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditReadabilityD.Properties.Items.AddRange(new object[] {
            "0.1",
            "0.2",
            "0.5",
            "1",
            "2",
            "5",
            "10"});
            this.comboBoxEditReadabilityD.Properties.NullText = "Unknown";
            this.comboBoxEditReadabilityD.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditReadabilityD.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditReadabilityD.TabIndex = 51;
            this.comboBoxEditReadabilityD.Visible = false;
            // 
            // labelReadabilityD
            // 
            this.labelReadabilityD.Location = new System.Drawing.Point(26, 734);
            this.labelReadabilityD.Name = "labelReadabilityD";
            this.labelReadabilityD.Size = new System.Drawing.Size(66, 13);
            this.labelReadabilityD.TabIndex = 50;
            this.labelReadabilityD.Text = "Readability d.";
            this.labelReadabilityD.Visible = false;
            // 
            // comboBoxEditRange
            // 
            this.comboBoxEditRange.EditValue = "";
            this.comboBoxEditRange.Location = new System.Drawing.Point(188, 705);
            this.comboBoxEditRange.Name = "comboBoxEditRange";
            this.comboBoxEditRange.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRange.Properties.NullText = "Unknown";
            this.comboBoxEditRange.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditRange.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditRange.TabIndex = 49;
            this.comboBoxEditRange.Visible = false;
            // 
            // labelRange
            // 
            this.labelRange.Location = new System.Drawing.Point(26, 708);
            this.labelRange.Name = "labelRange";
            this.labelRange.Size = new System.Drawing.Size(31, 13);
            this.labelRange.TabIndex = 48;
            this.labelRange.Text = "Range";
            this.labelRange.Visible = false;
            // 
            // comboBoxEditIntegrationTime
            // 
            this.comboBoxEditIntegrationTime.EditValue = "";
            this.comboBoxEditIntegrationTime.Location = new System.Drawing.Point(188, 679);
            this.comboBoxEditIntegrationTime.Name = "comboBoxEditIntegrationTime";
            this.comboBoxEditIntegrationTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditIntegrationTime.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.comboBoxEditIntegrationTime.Properties.NullText = "Unknown";
            this.comboBoxEditIntegrationTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditIntegrationTime.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditIntegrationTime.TabIndex = 47;
            this.comboBoxEditIntegrationTime.Visible = false;
            // 
            // labelIntegrationTime
            // 
            this.labelIntegrationTime.Location = new System.Drawing.Point(26, 682);
            this.labelIntegrationTime.Name = "labelIntegrationTime";
            this.labelIntegrationTime.Size = new System.Drawing.Size(77, 13);
            this.labelIntegrationTime.TabIndex = 46;
            this.labelIntegrationTime.Text = "Integration time";
            this.labelIntegrationTime.Visible = false;
            // 
            // comboBoxEditReadabilityFine
            // 
            this.comboBoxEditReadabilityFine.EditValue = "";
            this.comboBoxEditReadabilityFine.Location = new System.Drawing.Point(188, 653);
            this.comboBoxEditReadabilityFine.Name = "comboBoxEditReadabilityFine";
            this.comboBoxEditReadabilityFine.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditReadabilityFine.Properties.Items.AddRange(new object[] {
            "Not available",
            "1dF",
            "2dF",
            "5dF",
            "10dF"});
            this.comboBoxEditReadabilityFine.Properties.NullText = "Unknown";
            this.comboBoxEditReadabilityFine.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditReadabilityFine.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditReadabilityFine.TabIndex = 45;
            this.comboBoxEditReadabilityFine.Visible = false;
            // 
            // labelReadabilityFine
            // 
            this.labelReadabilityFine.Location = new System.Drawing.Point(26, 656);
            this.labelReadabilityFine.Name = "labelReadabilityFine";
            this.labelReadabilityFine.Size = new System.Drawing.Size(74, 13);
            this.labelReadabilityFine.TabIndex = 44;
            this.labelReadabilityFine.Text = "Readability fine";
            this.labelReadabilityFine.Visible = false;
            // 
            // comboBoxEditASD
            // 
            this.comboBoxEditASD.EditValue = "";
            this.comboBoxEditASD.Location = new System.Drawing.Point(188, 627);
            this.comboBoxEditASD.Name = "comboBoxEditASD";
            this.comboBoxEditASD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditASD.Properties.NullText = "Unknown";
            this.comboBoxEditASD.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditASD.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditASD.TabIndex = 43;
            this.comboBoxEditASD.Visible = false;
            // 
            // labelASD
            // 
            this.labelASD.Location = new System.Drawing.Point(26, 630);
            this.labelASD.Name = "labelASD";
            this.labelASD.Size = new System.Drawing.Size(20, 13);
            this.labelASD.TabIndex = 42;
            this.labelASD.Text = "ASD";
            this.labelASD.Visible = false;
            // 
            // comboBoxEditVibrationAdapter
            // 
            this.comboBoxEditVibrationAdapter.EditValue = "";
            this.comboBoxEditVibrationAdapter.Location = new System.Drawing.Point(188, 601);
            this.comboBoxEditVibrationAdapter.Name = "comboBoxEditVibrationAdapter";
            this.comboBoxEditVibrationAdapter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditVibrationAdapter.Properties.Items.AddRange(new object[] {
            "Big    ",
            "Medium ",
            "Small  "});
            this.comboBoxEditVibrationAdapter.Properties.NullText = "Unknown";
            this.comboBoxEditVibrationAdapter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditVibrationAdapter.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditVibrationAdapter.TabIndex = 41;
            this.comboBoxEditVibrationAdapter.Visible = false;
            // 
            // labelVibrationAdapter
            // 
            this.labelVibrationAdapter.Location = new System.Drawing.Point(26, 604);
            this.labelVibrationAdapter.Name = "labelVibrationAdapter";
            this.labelVibrationAdapter.Size = new System.Drawing.Size(84, 13);
            this.labelVibrationAdapter.TabIndex = 40;
            this.labelVibrationAdapter.Text = "Vibration Adapter";
            this.labelVibrationAdapter.Visible = false;
            // 
            // comboBoxEditWeighingProcess
            // 
            this.comboBoxEditWeighingProcess.EditValue = "";
            this.comboBoxEditWeighingProcess.Location = new System.Drawing.Point(188, 574);
            this.comboBoxEditWeighingProcess.Name = "comboBoxEditWeighingProcess";
            this.comboBoxEditWeighingProcess.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditWeighingProcess.Properties.NullText = "Unknown";
            this.comboBoxEditWeighingProcess.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditWeighingProcess.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditWeighingProcess.TabIndex = 39;
            this.comboBoxEditWeighingProcess.Visible = false;
            // 
            // labelWeighingProcess
            // 
            this.labelWeighingProcess.Location = new System.Drawing.Point(26, 577);
            this.labelWeighingProcess.Name = "labelWeighingProcess";
            this.labelWeighingProcess.Size = new System.Drawing.Size(84, 13);
            this.labelWeighingProcess.TabIndex = 38;
            this.labelWeighingProcess.Text = "Weighing Process";
            this.labelWeighingProcess.Visible = false;
            // 
            // memoEditNotes
            // 
            this.memoEditNotes.Location = new System.Drawing.Point(188, 483);
            this.memoEditNotes.Name = "memoEditNotes";
            this.memoEditNotes.Size = new System.Drawing.Size(195, 85);
            this.memoEditNotes.TabIndex = 37;
            this.memoEditNotes.Visible = false;
            // 
            // labelNotes
            // 
            this.labelNotes.Location = new System.Drawing.Point(26, 486);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(28, 13);
            this.labelNotes.TabIndex = 36;
            this.labelNotes.Text = "Notes";
            this.labelNotes.Visible = false;
            // 
            // comboBoxEditReadability
            // 
            this.comboBoxEditReadability.EditValue = "1d";
            this.comboBoxEditReadability.Enabled = false;
            this.comboBoxEditReadability.Location = new System.Drawing.Point(188, 456);
            this.comboBoxEditReadability.Name = "comboBoxEditReadability";
            this.comboBoxEditReadability.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditReadability.Properties.Items.AddRange(new object[] {
            "1d"});
            this.comboBoxEditReadability.Properties.NullText = "Unknown";
            this.comboBoxEditReadability.Properties.ReadOnly = true;
            this.comboBoxEditReadability.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditReadability.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditReadability.TabIndex = 35;
            this.comboBoxEditReadability.Visible = false;
            // 
            // labelReadability
            // 
            this.labelReadability.Location = new System.Drawing.Point(26, 459);
            this.labelReadability.Name = "labelReadability";
            this.labelReadability.Size = new System.Drawing.Size(53, 13);
            this.labelReadability.TabIndex = 34;
            this.labelReadability.Text = "Readability";
            this.labelReadability.Visible = false;
            // 
            // comboBoxEditShelfDraftShield
            // 
            this.comboBoxEditShelfDraftShield.EditValue = "";
            this.comboBoxEditShelfDraftShield.Location = new System.Drawing.Point(188, 429);
            this.comboBoxEditShelfDraftShield.Name = "comboBoxEditShelfDraftShield";
            this.comboBoxEditShelfDraftShield.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditShelfDraftShield.Properties.Items.AddRange(new object[] {
            "No",
            "10.5",
            "10.0",
            "9.5",
            "9.0",
            "8.5",
            "8.0",
            "7.5",
            "7.0",
            "6.5",
            "6.0",
            "5.5",
            "5.0",
            "4.5",
            "4.0",
            "3.5",
            "3.0",
            "2.5",
            "2.0",
            "1.5",
            "1.0",
            "0.5",
            "0.0"});
            this.comboBoxEditShelfDraftShield.Properties.NullText = "Unknown";
            this.comboBoxEditShelfDraftShield.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditShelfDraftShield.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditShelfDraftShield.TabIndex = 33;
            this.comboBoxEditShelfDraftShield.Visible = false;
            // 
            // labelShelfDraftShield
            // 
            this.labelShelfDraftShield.Location = new System.Drawing.Point(26, 432);
            this.labelShelfDraftShield.Name = "labelShelfDraftShield";
            this.labelShelfDraftShield.Size = new System.Drawing.Size(83, 13);
            this.labelShelfDraftShield.TabIndex = 32;
            this.labelShelfDraftShield.Text = "Shelf Draft Shield";
            this.labelShelfDraftShield.Visible = false;
            // 
            // comboBoxEditInnerDraftShield
            // 
            this.comboBoxEditInnerDraftShield.EditValue = "";
            this.comboBoxEditInnerDraftShield.Location = new System.Drawing.Point(188, 402);
            this.comboBoxEditInnerDraftShield.Name = "comboBoxEditInnerDraftShield";
            this.comboBoxEditInnerDraftShield.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditInnerDraftShield.Properties.Items.AddRange(new object[] {
            "No",
            "Yes"});
            this.comboBoxEditInnerDraftShield.Properties.NullText = "Unknown";
            this.comboBoxEditInnerDraftShield.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditInnerDraftShield.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditInnerDraftShield.TabIndex = 31;
            this.comboBoxEditInnerDraftShield.Visible = false;
            // 
            // labelInnerDraftShield
            // 
            this.labelInnerDraftShield.Location = new System.Drawing.Point(26, 405);
            this.labelInnerDraftShield.Name = "labelInnerDraftShield";
            this.labelInnerDraftShield.Size = new System.Drawing.Size(85, 13);
            this.labelInnerDraftShield.TabIndex = 30;
            this.labelInnerDraftShield.Text = "Inner Draft Shield";
            this.labelInnerDraftShield.Visible = false;
            // 
            // comboBoxEditAutoZero
            // 
            this.comboBoxEditAutoZero.EditValue = "";
            this.comboBoxEditAutoZero.Location = new System.Drawing.Point(188, 376);
            this.comboBoxEditAutoZero.Name = "comboBoxEditAutoZero";
            this.comboBoxEditAutoZero.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAutoZero.Properties.NullText = "Unknown";
            this.comboBoxEditAutoZero.Properties.ReadOnly = true;
            this.comboBoxEditAutoZero.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAutoZero.Properties.PropertiesChanged += new System.EventHandler(this.comboBoxEditAutoZero_Properties_PropertiesChanged);
            this.comboBoxEditAutoZero.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditAutoZero.TabIndex = 29;
            this.comboBoxEditAutoZero.Visible = false;
            // 
            // labelAutoZero
            // 
            this.labelAutoZero.Location = new System.Drawing.Point(26, 379);
            this.labelAutoZero.Name = "labelAutoZero";
            this.labelAutoZero.Size = new System.Drawing.Size(48, 13);
            this.labelAutoZero.TabIndex = 28;
            this.labelAutoZero.Text = "Auto Zero";
            this.labelAutoZero.Visible = false;
            // 
            // comboBoxEditValueRelease
            // 
            this.comboBoxEditValueRelease.EditValue = "";
            this.comboBoxEditValueRelease.Location = new System.Drawing.Point(188, 349);
            this.comboBoxEditValueRelease.Name = "comboBoxEditValueRelease";
            this.comboBoxEditValueRelease.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditValueRelease.Properties.Items.AddRange(new object[] {
            "Very fast",
            "Fast",
            "Reliable + Fast",
            "Reliable",
            "Very reliable"});
            this.comboBoxEditValueRelease.Properties.NullText = "Unknown";
            this.comboBoxEditValueRelease.Properties.ReadOnly = true;
            this.comboBoxEditValueRelease.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditValueRelease.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditValueRelease.TabIndex = 27;
            this.comboBoxEditValueRelease.Visible = false;
            this.comboBoxEditValueRelease.PropertiesChanged += new System.EventHandler(this.comboBoxEditValueRelease_PropertiesChanged);
            // 
            // labelValueRelease
            // 
            this.labelValueRelease.Location = new System.Drawing.Point(26, 352);
            this.labelValueRelease.Name = "labelValueRelease";
            this.labelValueRelease.Size = new System.Drawing.Size(67, 13);
            this.labelValueRelease.TabIndex = 26;
            this.labelValueRelease.Text = "Value Release";
            this.labelValueRelease.Visible = false;
            // 
            // comboBoxEditEnvironment
            // 
            this.comboBoxEditEnvironment.EditValue = "";
            this.comboBoxEditEnvironment.Location = new System.Drawing.Point(188, 322);
            this.comboBoxEditEnvironment.Name = "comboBoxEditEnvironment";
            this.comboBoxEditEnvironment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditEnvironment.Properties.NullText = "Unknown";
            this.comboBoxEditEnvironment.Properties.ReadOnly = true;
            this.comboBoxEditEnvironment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditEnvironment.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditEnvironment.TabIndex = 25;
            this.comboBoxEditEnvironment.Visible = false;
            // 
            // labelEnvironment
            // 
            this.labelEnvironment.Location = new System.Drawing.Point(26, 325);
            this.labelEnvironment.Name = "labelEnvironment";
            this.labelEnvironment.Size = new System.Drawing.Size(60, 13);
            this.labelEnvironment.TabIndex = 24;
            this.labelEnvironment.Text = "Environment";
            this.labelEnvironment.Visible = false;
            // 
            // textEditSerialNumber
            // 
            this.textEditSerialNumber.Location = new System.Drawing.Point(187, 136);
            this.textEditSerialNumber.Name = "textEditSerialNumber";
            this.textEditSerialNumber.Size = new System.Drawing.Size(195, 20);
            this.textEditSerialNumber.TabIndex = 23;
            // 
            // textEditBalance
            // 
            this.textEditBalance.Location = new System.Drawing.Point(187, 32);
            this.textEditBalance.Name = "textEditBalance";
            this.textEditBalance.Size = new System.Drawing.Size(195, 20);
            this.textEditBalance.TabIndex = 22;
            // 
            // comboBoxEditWeighingMode
            // 
            this.comboBoxEditWeighingMode.EditValue = "";
            this.comboBoxEditWeighingMode.Location = new System.Drawing.Point(188, 296);
            this.comboBoxEditWeighingMode.Name = "comboBoxEditWeighingMode";
            this.comboBoxEditWeighingMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditWeighingMode.Properties.NullText = "Unknown";
            this.comboBoxEditWeighingMode.Properties.ReadOnly = true;
            this.comboBoxEditWeighingMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditWeighingMode.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditWeighingMode.TabIndex = 21;
            this.comboBoxEditWeighingMode.Visible = false;
            // 
            // labelWeighingMode
            // 
            this.labelWeighingMode.Location = new System.Drawing.Point(26, 299);
            this.labelWeighingMode.Name = "labelWeighingMode";
            this.labelWeighingMode.Size = new System.Drawing.Size(73, 13);
            this.labelWeighingMode.TabIndex = 20;
            this.labelWeighingMode.Text = "Weighing Mode";
            this.labelWeighingMode.Visible = false;
            // 
            // labelUnit
            // 
            this.labelUnit.Location = new System.Drawing.Point(28, 272);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(19, 13);
            this.labelUnit.TabIndex = 19;
            this.labelUnit.Text = "Unit";
            this.labelUnit.Visible = false;
            // 
            // comboBoxEditUnit
            // 
            this.comboBoxEditUnit.EditValue = "";
            this.comboBoxEditUnit.Location = new System.Drawing.Point(188, 269);
            this.comboBoxEditUnit.Name = "comboBoxEditUnit";
            this.comboBoxEditUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditUnit.Properties.NullText = "Unknown";
            this.comboBoxEditUnit.Properties.ReadOnly = true;
            this.comboBoxEditUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditUnit.Size = new System.Drawing.Size(90, 20);
            this.comboBoxEditUnit.TabIndex = 18;
            this.comboBoxEditUnit.Visible = false;
            this.comboBoxEditUnit.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditUnit_SelectedIndexChanged);
            // 
            // labelBalanceFamily
            // 
            this.labelBalanceFamily.Location = new System.Drawing.Point(25, 193);
            this.labelBalanceFamily.Name = "labelBalanceFamily";
            this.labelBalanceFamily.Size = new System.Drawing.Size(70, 13);
            this.labelBalanceFamily.TabIndex = 16;
            this.labelBalanceFamily.Text = "Balance Family";
            // 
            // comboBoxEditBalanceFamily
            // 
            this.comboBoxEditBalanceFamily.EditValue = "AX SW-Vers >= 2.0";
            this.comboBoxEditBalanceFamily.Location = new System.Drawing.Point(187, 190);
            this.comboBoxEditBalanceFamily.Name = "comboBoxEditBalanceFamily";
            this.comboBoxEditBalanceFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditBalanceFamily.Properties.DropDownRows = 13;
            this.comboBoxEditBalanceFamily.Properties.NullText = "Unknown";
            this.comboBoxEditBalanceFamily.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditBalanceFamily.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditBalanceFamily.TabIndex = 15;
            this.comboBoxEditBalanceFamily.Visible = false;
            this.comboBoxEditBalanceFamily.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditBalanceFamily_SelectedIndexChanged);
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.Location = new System.Drawing.Point(25, 139);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(66, 13);
            this.labelSerialNumber.TabIndex = 14;
            this.labelSerialNumber.Text = "Serial Number";
            // 
            // labelBalance
            // 
            this.labelBalance.Location = new System.Drawing.Point(25, 35);
            this.labelBalance.Name = "labelBalance";
            this.labelBalance.Size = new System.Drawing.Size(37, 13);
            this.labelBalance.TabIndex = 11;
            this.labelBalance.Text = "Balance";
            // 
            // mTSBalanceConfigGlass
            // 
            this.mTSBalanceConfigGlass.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSBalanceConfigGlass.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTSBalanceConfigGlass.Enabled = false;
            this.mTSBalanceConfigGlass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mTSBalanceConfigGlass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mTSBalanceConfigGlass.GlowColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mTSBalanceConfigGlass.InnerBorderColor = System.Drawing.Color.White;
            this.mTSBalanceConfigGlass.Location = new System.Drawing.Point(8, 8);
            this.mTSBalanceConfigGlass.Name = "mTSBalanceConfigGlass";
            this.mTSBalanceConfigGlass.OuterBorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSBalanceConfigGlass.Size = new System.Drawing.Size(502, 32);
            this.mTSBalanceConfigGlass.TabIndex = 13;
            this.mTSBalanceConfigGlass.Text = "Balance Configuration";
            this.mTSBalanceConfigGlass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingsTabRepeatability
            // 
            this.settingsTabRepeatability.Controls.Add(this.xtraScrollableControl5);
            this.settingsTabRepeatability.Controls.Add(this.mTSRepeatabilityGlass);
            this.settingsTabRepeatability.Name = "settingsTabRepeatability";
            this.settingsTabRepeatability.Padding = new System.Windows.Forms.Padding(8);
            this.settingsTabRepeatability.Size = new System.Drawing.Size(518, 448);
            this.settingsTabRepeatability.Text = "Repeatability";
            // 
            // xtraScrollableControl5
            // 
            this.xtraScrollableControl5.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl5.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl5.AutoScrollMinSize = new System.Drawing.Size(449, 207);
            this.xtraScrollableControl5.Controls.Add(this.wcUnitLabel4);
            this.xtraScrollableControl5.Controls.Add(this.wcTargetAbsLabel);
            this.xtraScrollableControl5.Controls.Add(this.wcTargetAbsRepValue);
            this.xtraScrollableControl5.Controls.Add(this.wcUnitLabel3);
            this.xtraScrollableControl5.Controls.Add(this.wcWeighingsLabel);
            this.xtraScrollableControl5.Controls.Add(this.wcTargetABALabel);
            this.xtraScrollableControl5.Controls.Add(this.wcStabilizationLabel);
            this.xtraScrollableControl5.Controls.Add(this.wcNominalLabel);
            this.xtraScrollableControl5.Controls.Add(this.wcNumberOfWeighingsValue);
            this.xtraScrollableControl5.Controls.Add(this.wcTargetABARepValue);
            this.xtraScrollableControl5.Controls.Add(this.wcStabTimeValue);
            this.xtraScrollableControl5.Controls.Add(this.wcNominalWeighValue);
            this.xtraScrollableControl5.Controls.Add(this.wcUnitLabel2);
            this.xtraScrollableControl5.Controls.Add(this.wcUnitLabel1);
            this.xtraScrollableControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl5.Location = new System.Drawing.Point(8, 40);
            this.xtraScrollableControl5.Name = "xtraScrollableControl5";
            this.xtraScrollableControl5.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl5.Size = new System.Drawing.Size(502, 400);
            this.xtraScrollableControl5.TabIndex = 13;
            // 
            // wcUnitLabel4
            // 
            this.wcUnitLabel4.Location = new System.Drawing.Point(349, 103);
            this.wcUnitLabel4.Name = "wcUnitLabel4";
            this.wcUnitLabel4.Size = new System.Drawing.Size(6, 13);
            this.wcUnitLabel4.TabIndex = 76;
            this.wcUnitLabel4.Text = "g";
            // 
            // wcTargetAbsLabel
            // 
            this.wcTargetAbsLabel.Location = new System.Drawing.Point(25, 103);
            this.wcTargetAbsLabel.Name = "wcTargetAbsLabel";
            this.wcTargetAbsLabel.Size = new System.Drawing.Size(143, 13);
            this.wcTargetAbsLabel.TabIndex = 75;
            this.wcTargetAbsLabel.Text = "Target Absolute Repeatability";
            // 
            // wcTargetAbsRepValue
            // 
            this.wcTargetAbsRepValue.Location = new System.Drawing.Point(187, 100);
            this.wcTargetAbsRepValue.Name = "wcTargetAbsRepValue";
            this.wcTargetAbsRepValue.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
            this.wcTargetAbsRepValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.wcTargetAbsRepValue.Size = new System.Drawing.Size(150, 20);
            this.wcTargetAbsRepValue.TabIndex = 74;
            // 
            // wcUnitLabel3
            // 
            this.wcUnitLabel3.Location = new System.Drawing.Point(349, 77);
            this.wcUnitLabel3.Name = "wcUnitLabel3";
            this.wcUnitLabel3.Size = new System.Drawing.Size(6, 13);
            this.wcUnitLabel3.TabIndex = 73;
            this.wcUnitLabel3.Text = "g";
            // 
            // wcWeighingsLabel
            // 
            this.wcWeighingsLabel.Location = new System.Drawing.Point(25, 129);
            this.wcWeighingsLabel.Name = "wcWeighingsLabel";
            this.wcWeighingsLabel.Size = new System.Drawing.Size(102, 13);
            this.wcWeighingsLabel.TabIndex = 72;
            this.wcWeighingsLabel.Text = "Number of Weighings";
            // 
            // wcTargetABALabel
            // 
            this.wcTargetABALabel.Location = new System.Drawing.Point(25, 77);
            this.wcTargetABALabel.Name = "wcTargetABALabel";
            this.wcTargetABALabel.Size = new System.Drawing.Size(121, 13);
            this.wcTargetABALabel.TabIndex = 71;
            this.wcTargetABALabel.Text = "Target ABA Repeatability";
            // 
            // wcStabilizationLabel
            // 
            this.wcStabilizationLabel.Location = new System.Drawing.Point(25, 52);
            this.wcStabilizationLabel.Name = "wcStabilizationLabel";
            this.wcStabilizationLabel.Size = new System.Drawing.Size(82, 13);
            this.wcStabilizationLabel.TabIndex = 70;
            this.wcStabilizationLabel.Text = "Stabilization Time";
            // 
            // wcNominalLabel
            // 
            this.wcNominalLabel.Location = new System.Drawing.Point(25, 25);
            this.wcNominalLabel.Name = "wcNominalLabel";
            this.wcNominalLabel.Size = new System.Drawing.Size(74, 13);
            this.wcNominalLabel.TabIndex = 69;
            this.wcNominalLabel.Text = "Nominal Weight";
            // 
            // wcNumberOfWeighingsValue
            // 
            this.wcNumberOfWeighingsValue.Location = new System.Drawing.Point(187, 126);
            this.wcNumberOfWeighingsValue.Name = "wcNumberOfWeighingsValue";
            this.wcNumberOfWeighingsValue.Properties.Mask.EditMask = "[0-9]*";
            this.wcNumberOfWeighingsValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.wcNumberOfWeighingsValue.Size = new System.Drawing.Size(150, 20);
            this.wcNumberOfWeighingsValue.TabIndex = 68;
            // 
            // wcTargetABARepValue
            // 
            this.wcTargetABARepValue.Location = new System.Drawing.Point(187, 74);
            this.wcTargetABARepValue.Name = "wcTargetABARepValue";
            this.wcTargetABARepValue.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
            this.wcTargetABARepValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.wcTargetABARepValue.Size = new System.Drawing.Size(150, 20);
            this.wcTargetABARepValue.TabIndex = 61;
            // 
            // wcStabTimeValue
            // 
            this.wcStabTimeValue.Location = new System.Drawing.Point(187, 48);
            this.wcStabTimeValue.Name = "wcStabTimeValue";
            this.wcStabTimeValue.Properties.Mask.EditMask = "[0-9]*";
            this.wcStabTimeValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.wcStabTimeValue.Size = new System.Drawing.Size(150, 20);
            this.wcStabTimeValue.TabIndex = 60;
            // 
            // wcNominalWeighValue
            // 
            this.wcNominalWeighValue.Location = new System.Drawing.Point(187, 22);
            this.wcNominalWeighValue.Name = "wcNominalWeighValue";
            this.wcNominalWeighValue.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
            this.wcNominalWeighValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.wcNominalWeighValue.Size = new System.Drawing.Size(150, 20);
            this.wcNominalWeighValue.TabIndex = 59;
            // 
            // wcUnitLabel2
            // 
            this.wcUnitLabel2.Location = new System.Drawing.Point(349, 51);
            this.wcUnitLabel2.Name = "wcUnitLabel2";
            this.wcUnitLabel2.Size = new System.Drawing.Size(16, 13);
            this.wcUnitLabel2.TabIndex = 18;
            this.wcUnitLabel2.Text = "sec";
            // 
            // wcUnitLabel1
            // 
            this.wcUnitLabel1.Location = new System.Drawing.Point(349, 25);
            this.wcUnitLabel1.Name = "wcUnitLabel1";
            this.wcUnitLabel1.Size = new System.Drawing.Size(6, 13);
            this.wcUnitLabel1.TabIndex = 17;
            this.wcUnitLabel1.Text = "g";
            // 
            // mTSRepeatabilityGlass
            // 
            this.mTSRepeatabilityGlass.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSRepeatabilityGlass.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTSRepeatabilityGlass.Enabled = false;
            this.mTSRepeatabilityGlass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mTSRepeatabilityGlass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mTSRepeatabilityGlass.GlowColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mTSRepeatabilityGlass.InnerBorderColor = System.Drawing.Color.White;
            this.mTSRepeatabilityGlass.Location = new System.Drawing.Point(8, 8);
            this.mTSRepeatabilityGlass.Name = "mTSRepeatabilityGlass";
            this.mTSRepeatabilityGlass.OuterBorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSRepeatabilityGlass.Size = new System.Drawing.Size(502, 32);
            this.mTSRepeatabilityGlass.TabIndex = 12;
            this.mTSRepeatabilityGlass.Text = "Repeatability";
            this.mTSRepeatabilityGlass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingsTabEccentricity
            // 
            this.settingsTabEccentricity.Controls.Add(this.xtraScrollableControl6);
            this.settingsTabEccentricity.Controls.Add(this.mTSEccentricityGlass);
            this.settingsTabEccentricity.Name = "settingsTabEccentricity";
            this.settingsTabEccentricity.Padding = new System.Windows.Forms.Padding(8);
            this.settingsTabEccentricity.Size = new System.Drawing.Size(518, 448);
            this.settingsTabEccentricity.Text = "Eccentricity";
            // 
            // xtraScrollableControl6
            // 
            this.xtraScrollableControl6.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl6.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl6.AutoScrollMinSize = new System.Drawing.Size(449, 207);
            this.xtraScrollableControl6.Controls.Add(this.radioGroupTestPanUsed);
            this.xtraScrollableControl6.Controls.Add(this.comboBoxEditPanShape);
            this.xtraScrollableControl6.Controls.Add(this.labelControl5);
            this.xtraScrollableControl6.Controls.Add(this.labelUsePan);
            this.xtraScrollableControl6.Controls.Add(this.eccUnitLabel3);
            this.xtraScrollableControl6.Controls.Add(this.EccSpecificationLabel);
            this.xtraScrollableControl6.Controls.Add(this.EccStabilizationLabel);
            this.xtraScrollableControl6.Controls.Add(this.EccTestWeightLabel);
            this.xtraScrollableControl6.Controls.Add(this.EccSpecificationValue);
            this.xtraScrollableControl6.Controls.Add(this.EccStabilizationValue);
            this.xtraScrollableControl6.Controls.Add(this.EccTestWeightValue);
            this.xtraScrollableControl6.Controls.Add(this.eccUnitLabel2);
            this.xtraScrollableControl6.Controls.Add(this.eccUnitLabel1);
            this.xtraScrollableControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl6.Location = new System.Drawing.Point(8, 40);
            this.xtraScrollableControl6.Name = "xtraScrollableControl6";
            this.xtraScrollableControl6.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl6.Size = new System.Drawing.Size(502, 400);
            this.xtraScrollableControl6.TabIndex = 14;
            // 
            // radioGroupTestPanUsed
            // 
            this.radioGroupTestPanUsed.Location = new System.Drawing.Point(187, 99);
            this.radioGroupTestPanUsed.Name = "radioGroupTestPanUsed";
            this.radioGroupTestPanUsed.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupTestPanUsed.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "No")});
            this.radioGroupTestPanUsed.Size = new System.Drawing.Size(100, 26);
            this.radioGroupTestPanUsed.TabIndex = 90;
            this.radioGroupTestPanUsed.SelectedIndexChanged += new System.EventHandler(this.RadioGroupTestPanUsed_SelectedIndexChanged);
            // 
            // comboBoxEditPanShape
            // 
            this.comboBoxEditPanShape.Location = new System.Drawing.Point(187, 130);
            this.comboBoxEditPanShape.Name = "comboBoxEditPanShape";
            this.comboBoxEditPanShape.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPanShape.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditPanShape.Size = new System.Drawing.Size(150, 20);
            this.comboBoxEditPanShape.TabIndex = 89;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(25, 133);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(51, 13);
            this.labelControl5.TabIndex = 86;
            this.labelControl5.Text = "Pan Shape";
            // 
            // labelUsePan
            // 
            this.labelUsePan.Location = new System.Drawing.Point(25, 105);
            this.labelUsePan.Name = "labelUsePan";
            this.labelUsePan.Size = new System.Drawing.Size(69, 13);
            this.labelUsePan.TabIndex = 85;
            this.labelUsePan.Text = "Test Pan Used";
            // 
            // eccUnitLabel3
            // 
            this.eccUnitLabel3.Location = new System.Drawing.Point(349, 77);
            this.eccUnitLabel3.Name = "eccUnitLabel3";
            this.eccUnitLabel3.Size = new System.Drawing.Size(6, 13);
            this.eccUnitLabel3.TabIndex = 84;
            this.eccUnitLabel3.Text = "g";
            // 
            // EccSpecificationLabel
            // 
            this.EccSpecificationLabel.Location = new System.Drawing.Point(25, 77);
            this.EccSpecificationLabel.Name = "EccSpecificationLabel";
            this.EccSpecificationLabel.Size = new System.Drawing.Size(60, 13);
            this.EccSpecificationLabel.TabIndex = 82;
            this.EccSpecificationLabel.Text = "Specification";
            // 
            // EccStabilizationLabel
            // 
            this.EccStabilizationLabel.Location = new System.Drawing.Point(25, 51);
            this.EccStabilizationLabel.Name = "EccStabilizationLabel";
            this.EccStabilizationLabel.Size = new System.Drawing.Size(82, 13);
            this.EccStabilizationLabel.TabIndex = 81;
            this.EccStabilizationLabel.Text = "Stabilization Time";
            // 
            // EccTestWeightLabel
            // 
            this.EccTestWeightLabel.Location = new System.Drawing.Point(25, 25);
            this.EccTestWeightLabel.Name = "EccTestWeightLabel";
            this.EccTestWeightLabel.Size = new System.Drawing.Size(58, 13);
            this.EccTestWeightLabel.TabIndex = 80;
            this.EccTestWeightLabel.Text = "Test Weight";
            // 
            // EccSpecificationValue
            // 
            this.EccSpecificationValue.Location = new System.Drawing.Point(187, 74);
            this.EccSpecificationValue.Name = "EccSpecificationValue";
            this.EccSpecificationValue.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
            this.EccSpecificationValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.EccSpecificationValue.Size = new System.Drawing.Size(150, 20);
            this.EccSpecificationValue.TabIndex = 78;
            // 
            // EccStabilizationValue
            // 
            this.EccStabilizationValue.Location = new System.Drawing.Point(187, 48);
            this.EccStabilizationValue.Name = "EccStabilizationValue";
            this.EccStabilizationValue.Properties.Mask.EditMask = "[0-9]*";
            this.EccStabilizationValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.EccStabilizationValue.Size = new System.Drawing.Size(150, 20);
            this.EccStabilizationValue.TabIndex = 77;
            // 
            // EccTestWeightValue
            // 
            this.EccTestWeightValue.Location = new System.Drawing.Point(187, 22);
            this.EccTestWeightValue.Name = "EccTestWeightValue";
            this.EccTestWeightValue.Properties.Mask.EditMask = "[0-9]*";
            this.EccTestWeightValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.EccTestWeightValue.Size = new System.Drawing.Size(150, 20);
            this.EccTestWeightValue.TabIndex = 76;
            // 
            // eccUnitLabel2
            // 
            this.eccUnitLabel2.Location = new System.Drawing.Point(349, 51);
            this.eccUnitLabel2.Name = "eccUnitLabel2";
            this.eccUnitLabel2.Size = new System.Drawing.Size(16, 13);
            this.eccUnitLabel2.TabIndex = 75;
            this.eccUnitLabel2.Text = "sec";
            // 
            // eccUnitLabel1
            // 
            this.eccUnitLabel1.Location = new System.Drawing.Point(349, 25);
            this.eccUnitLabel1.Name = "eccUnitLabel1";
            this.eccUnitLabel1.Size = new System.Drawing.Size(6, 13);
            this.eccUnitLabel1.TabIndex = 74;
            this.eccUnitLabel1.Text = "g";
            // 
            // mTSEccentricityGlass
            // 
            this.mTSEccentricityGlass.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSEccentricityGlass.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTSEccentricityGlass.Enabled = false;
            this.mTSEccentricityGlass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mTSEccentricityGlass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mTSEccentricityGlass.GlowColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mTSEccentricityGlass.InnerBorderColor = System.Drawing.Color.White;
            this.mTSEccentricityGlass.Location = new System.Drawing.Point(8, 8);
            this.mTSEccentricityGlass.Name = "mTSEccentricityGlass";
            this.mTSEccentricityGlass.OuterBorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSEccentricityGlass.Size = new System.Drawing.Size(502, 32);
            this.mTSEccentricityGlass.TabIndex = 13;
            this.mTSEccentricityGlass.Text = "Eccentricity";
            this.mTSEccentricityGlass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingsTabSensitivity
            // 
            this.settingsTabSensitivity.Controls.Add(this.xtraScrollableControl8);
            this.settingsTabSensitivity.Controls.Add(this.mTSSensitivityGlass);
            this.settingsTabSensitivity.Name = "settingsTabSensitivity";
            this.settingsTabSensitivity.Padding = new System.Windows.Forms.Padding(8);
            this.settingsTabSensitivity.Size = new System.Drawing.Size(518, 448);
            this.settingsTabSensitivity.Text = "Sensitivity";
            // 
            // xtraScrollableControl8
            // 
            this.xtraScrollableControl8.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl8.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl8.AutoScrollMinSize = new System.Drawing.Size(449, 207);
            this.xtraScrollableControl8.Controls.Add(this.senStabilizationLabel);
            this.xtraScrollableControl8.Controls.Add(this.SenStabilizationValue);
            this.xtraScrollableControl8.Controls.Add(this.senStabilizationUnit);
            this.xtraScrollableControl8.Controls.Add(this.tsUnitLabel3);
            this.xtraScrollableControl8.Controls.Add(this.tsSpecificationLabel);
            this.xtraScrollableControl8.Controls.Add(this.tsRefWeightConvLabel);
            this.xtraScrollableControl8.Controls.Add(this.tsRefWeightNomLabel);
            this.xtraScrollableControl8.Controls.Add(this.tsSpecificationValue);
            this.xtraScrollableControl8.Controls.Add(this.tsRefWeightConventionalValue);
            this.xtraScrollableControl8.Controls.Add(this.tsRefWeightNominalValue);
            this.xtraScrollableControl8.Controls.Add(this.tsUnitLabel2);
            this.xtraScrollableControl8.Controls.Add(this.tsUnitLabel1);
            this.xtraScrollableControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl8.Location = new System.Drawing.Point(8, 40);
            this.xtraScrollableControl8.Name = "xtraScrollableControl8";
            this.xtraScrollableControl8.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl8.Size = new System.Drawing.Size(502, 400);
            this.xtraScrollableControl8.TabIndex = 14;
            // 
            // senStabilizationLabel
            // 
            this.senStabilizationLabel.Location = new System.Drawing.Point(25, 77);
            this.senStabilizationLabel.Name = "senStabilizationLabel";
            this.senStabilizationLabel.Size = new System.Drawing.Size(82, 13);
            this.senStabilizationLabel.TabIndex = 96;
            this.senStabilizationLabel.Text = "Stabilization Time";
            // 
            // SenStabilizationValue
            // 
            this.SenStabilizationValue.Location = new System.Drawing.Point(187, 74);
            this.SenStabilizationValue.Name = "SenStabilizationValue";
            this.SenStabilizationValue.Properties.Mask.EditMask = "[0-9]*";
            this.SenStabilizationValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.SenStabilizationValue.Size = new System.Drawing.Size(150, 20);
            this.SenStabilizationValue.TabIndex = 95;
            // 
            // senStabilizationUnit
            // 
            this.senStabilizationUnit.Location = new System.Drawing.Point(349, 77);
            this.senStabilizationUnit.Name = "senStabilizationUnit";
            this.senStabilizationUnit.Size = new System.Drawing.Size(16, 13);
            this.senStabilizationUnit.TabIndex = 94;
            this.senStabilizationUnit.Text = "sec";
            // 
            // tsUnitLabel3
            // 
            this.tsUnitLabel3.Location = new System.Drawing.Point(349, 103);
            this.tsUnitLabel3.Name = "tsUnitLabel3";
            this.tsUnitLabel3.Size = new System.Drawing.Size(6, 13);
            this.tsUnitLabel3.TabIndex = 93;
            this.tsUnitLabel3.Text = "g";
            // 
            // tsSpecificationLabel
            // 
            this.tsSpecificationLabel.Location = new System.Drawing.Point(25, 103);
            this.tsSpecificationLabel.Name = "tsSpecificationLabel";
            this.tsSpecificationLabel.Size = new System.Drawing.Size(60, 13);
            this.tsSpecificationLabel.TabIndex = 92;
            this.tsSpecificationLabel.Text = "Specification";
            // 
            // tsRefWeightConvLabel
            // 
            this.tsRefWeightConvLabel.Location = new System.Drawing.Point(25, 51);
            this.tsRefWeightConvLabel.Name = "tsRefWeightConvLabel";
            this.tsRefWeightConvLabel.Size = new System.Drawing.Size(132, 13);
            this.tsRefWeightConvLabel.TabIndex = 91;
            this.tsRefWeightConvLabel.Text = "Ref. Weight (Conventional)";
            // 
            // tsRefWeightNomLabel
            // 
            this.tsRefWeightNomLabel.Location = new System.Drawing.Point(25, 25);
            this.tsRefWeightNomLabel.Name = "tsRefWeightNomLabel";
            this.tsRefWeightNomLabel.Size = new System.Drawing.Size(106, 13);
            this.tsRefWeightNomLabel.TabIndex = 90;
            this.tsRefWeightNomLabel.Text = "Ref. Weight (Nominal)";
            // 
            // tsSpecificationValue
            // 
            this.tsSpecificationValue.Location = new System.Drawing.Point(187, 100);
            this.tsSpecificationValue.Name = "tsSpecificationValue";
            this.tsSpecificationValue.Properties.DisplayFormat.FormatString = "0#.#";
            this.tsSpecificationValue.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
            this.tsSpecificationValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tsSpecificationValue.Size = new System.Drawing.Size(150, 20);
            this.tsSpecificationValue.TabIndex = 89;
            // 
            // tsRefWeightConventionalValue
            // 
            this.tsRefWeightConventionalValue.Location = new System.Drawing.Point(187, 48);
            this.tsRefWeightConventionalValue.Name = "tsRefWeightConventionalValue";
            this.tsRefWeightConventionalValue.Properties.Mask.EditMask = "[0-9]*\\.[0-9]{0,10}";
            this.tsRefWeightConventionalValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tsRefWeightConventionalValue.Size = new System.Drawing.Size(150, 20);
            this.tsRefWeightConventionalValue.TabIndex = 88;
            // 
            // tsRefWeightNominalValue
            // 
            this.tsRefWeightNominalValue.Location = new System.Drawing.Point(187, 22);
            this.tsRefWeightNominalValue.Name = "tsRefWeightNominalValue";
            this.tsRefWeightNominalValue.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
            this.tsRefWeightNominalValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tsRefWeightNominalValue.Size = new System.Drawing.Size(150, 20);
            this.tsRefWeightNominalValue.TabIndex = 87;
            // 
            // tsUnitLabel2
            // 
            this.tsUnitLabel2.Location = new System.Drawing.Point(349, 51);
            this.tsUnitLabel2.Name = "tsUnitLabel2";
            this.tsUnitLabel2.Size = new System.Drawing.Size(6, 13);
            this.tsUnitLabel2.TabIndex = 86;
            this.tsUnitLabel2.Text = "g";
            // 
            // tsUnitLabel1
            // 
            this.tsUnitLabel1.Location = new System.Drawing.Point(349, 25);
            this.tsUnitLabel1.Name = "tsUnitLabel1";
            this.tsUnitLabel1.Size = new System.Drawing.Size(6, 13);
            this.tsUnitLabel1.TabIndex = 85;
            this.tsUnitLabel1.Text = "g";
            // 
            // mTSSensitivityGlass
            // 
            this.mTSSensitivityGlass.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSSensitivityGlass.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTSSensitivityGlass.Enabled = false;
            this.mTSSensitivityGlass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mTSSensitivityGlass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mTSSensitivityGlass.GlowColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mTSSensitivityGlass.InnerBorderColor = System.Drawing.Color.White;
            this.mTSSensitivityGlass.Location = new System.Drawing.Point(8, 8);
            this.mTSSensitivityGlass.Name = "mTSSensitivityGlass";
            this.mTSSensitivityGlass.OuterBorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSSensitivityGlass.Size = new System.Drawing.Size(502, 32);
            this.mTSSensitivityGlass.TabIndex = 13;
            this.mTSSensitivityGlass.Text = "Sensitivity";
            this.mTSSensitivityGlass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingsTabLinearity
            // 
            this.settingsTabLinearity.Controls.Add(this.xtraScrollableControl7);
            this.settingsTabLinearity.Controls.Add(this.mTSLinearityGlass);
            this.settingsTabLinearity.Name = "settingsTabLinearity";
            this.settingsTabLinearity.Padding = new System.Windows.Forms.Padding(8);
            this.settingsTabLinearity.Size = new System.Drawing.Size(518, 448);
            this.settingsTabLinearity.Text = "Linearity";
            // 
            // xtraScrollableControl7
            // 
            this.xtraScrollableControl7.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl7.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl7.AutoScrollMinSize = new System.Drawing.Size(449, 207);
            this.xtraScrollableControl7.Controls.Add(this.labelControl3);
            this.xtraScrollableControl7.Controls.Add(this.LinStabilizationValue);
            this.xtraScrollableControl7.Controls.Add(this.labelControl4);
            this.xtraScrollableControl7.Controls.Add(this.tlUnitLabel2);
            this.xtraScrollableControl7.Controls.Add(this.tlSpecificationLabel);
            this.xtraScrollableControl7.Controls.Add(this.tlTestWeightLabel);
            this.xtraScrollableControl7.Controls.Add(this.tlSpecificationValue);
            this.xtraScrollableControl7.Controls.Add(this.tlTestWeightValue);
            this.xtraScrollableControl7.Controls.Add(this.tlUnitLabel1);
            this.xtraScrollableControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl7.Location = new System.Drawing.Point(8, 40);
            this.xtraScrollableControl7.Name = "xtraScrollableControl7";
            this.xtraScrollableControl7.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl7.Size = new System.Drawing.Size(502, 400);
            this.xtraScrollableControl7.TabIndex = 14;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(25, 51);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(82, 13);
            this.labelControl3.TabIndex = 96;
            this.labelControl3.Text = "Stabilization Time";
            // 
            // LinStabilizationValue
            // 
            this.LinStabilizationValue.Location = new System.Drawing.Point(187, 48);
            this.LinStabilizationValue.Name = "LinStabilizationValue";
            this.LinStabilizationValue.Properties.Mask.EditMask = "[0-9]*";
            this.LinStabilizationValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.LinStabilizationValue.Size = new System.Drawing.Size(150, 20);
            this.LinStabilizationValue.TabIndex = 95;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(349, 51);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(16, 13);
            this.labelControl4.TabIndex = 94;
            this.labelControl4.Text = "sec";
            // 
            // tlUnitLabel2
            // 
            this.tlUnitLabel2.Location = new System.Drawing.Point(349, 77);
            this.tlUnitLabel2.Name = "tlUnitLabel2";
            this.tlUnitLabel2.Size = new System.Drawing.Size(6, 13);
            this.tlUnitLabel2.TabIndex = 93;
            this.tlUnitLabel2.Text = "g";
            // 
            // tlSpecificationLabel
            // 
            this.tlSpecificationLabel.Location = new System.Drawing.Point(25, 77);
            this.tlSpecificationLabel.Name = "tlSpecificationLabel";
            this.tlSpecificationLabel.Size = new System.Drawing.Size(60, 13);
            this.tlSpecificationLabel.TabIndex = 92;
            this.tlSpecificationLabel.Text = "Specification";
            // 
            // tlTestWeightLabel
            // 
            this.tlTestWeightLabel.Location = new System.Drawing.Point(25, 25);
            this.tlTestWeightLabel.Name = "tlTestWeightLabel";
            this.tlTestWeightLabel.Size = new System.Drawing.Size(58, 13);
            this.tlTestWeightLabel.TabIndex = 90;
            this.tlTestWeightLabel.Text = "Test Weight";
            // 
            // tlSpecificationValue
            // 
            this.tlSpecificationValue.Location = new System.Drawing.Point(187, 74);
            this.tlSpecificationValue.Name = "tlSpecificationValue";
            this.tlSpecificationValue.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
            this.tlSpecificationValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tlSpecificationValue.Size = new System.Drawing.Size(150, 20);
            this.tlSpecificationValue.TabIndex = 89;
            // 
            // tlTestWeightValue
            // 
            this.tlTestWeightValue.Location = new System.Drawing.Point(187, 22);
            this.tlTestWeightValue.Name = "tlTestWeightValue";
            this.tlTestWeightValue.Properties.Mask.EditMask = "[0-9]*";
            this.tlTestWeightValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tlTestWeightValue.Size = new System.Drawing.Size(150, 20);
            this.tlTestWeightValue.TabIndex = 87;
            // 
            // tlUnitLabel1
            // 
            this.tlUnitLabel1.Location = new System.Drawing.Point(349, 25);
            this.tlUnitLabel1.Name = "tlUnitLabel1";
            this.tlUnitLabel1.Size = new System.Drawing.Size(6, 13);
            this.tlUnitLabel1.TabIndex = 85;
            this.tlUnitLabel1.Text = "g";
            // 
            // mTSLinearityGlass
            // 
            this.mTSLinearityGlass.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSLinearityGlass.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTSLinearityGlass.Enabled = false;
            this.mTSLinearityGlass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mTSLinearityGlass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mTSLinearityGlass.GlowColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mTSLinearityGlass.InnerBorderColor = System.Drawing.Color.White;
            this.mTSLinearityGlass.Location = new System.Drawing.Point(8, 8);
            this.mTSLinearityGlass.Name = "mTSLinearityGlass";
            this.mTSLinearityGlass.OuterBorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSLinearityGlass.Size = new System.Drawing.Size(502, 32);
            this.mTSLinearityGlass.TabIndex = 13;
            this.mTSLinearityGlass.Text = "Linearity";
            this.mTSLinearityGlass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CCTestSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControlSettings);
            this.Name = "CCTestSettings";
            this.Size = new System.Drawing.Size(646, 499);
            this.Load += new System.EventHandler(this.CCTestSettings_Load);
            this.xtraScrollableControlSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabSettings)).EndInit();
            this.xtraTabSettings.ResumeLayout(false);
            this.settingsTabTestParameters.ResumeLayout(false);
            this.xtraScrollableControl4.ResumeLayout(false);
            this.xtraScrollableControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWeightSet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLinearityValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSensitivityValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEccentricityValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAsLeftAsFoundValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTestABAValue.Properties)).EndInit();
            this.settingsTabBalanceConfiguration.ResumeLayout(false);
            this.xtraScrollableControl3.ResumeLayout(false);
            this.xtraScrollableControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInstrumentType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditClass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditManufacturer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBridgeSerial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBridgeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalSerial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRepeatability.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditScalesPanMassComparator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDoorway.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDeltaDisplayDD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditReadabilityD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditIntegrationTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditReadabilityFine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditASD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditVibrationAdapter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWeighingProcess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditReadability.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditShelfDraftShield.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditInnerDraftShield.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAutoZero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditValueRelease.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEnvironment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWeighingMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBalanceFamily.Properties)).EndInit();
            this.settingsTabRepeatability.ResumeLayout(false);
            this.xtraScrollableControl5.ResumeLayout(false);
            this.xtraScrollableControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wcTargetAbsRepValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcNumberOfWeighingsValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcTargetABARepValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcStabTimeValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcNominalWeighValue.Properties)).EndInit();
            this.settingsTabEccentricity.ResumeLayout(false);
            this.xtraScrollableControl6.ResumeLayout(false);
            this.xtraScrollableControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTestPanUsed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPanShape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EccSpecificationValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EccStabilizationValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EccTestWeightValue.Properties)).EndInit();
            this.settingsTabSensitivity.ResumeLayout(false);
            this.xtraScrollableControl8.ResumeLayout(false);
            this.xtraScrollableControl8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SenStabilizationValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsSpecificationValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsRefWeightConventionalValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsRefWeightNominalValue.Properties)).EndInit();
            this.settingsTabLinearity.ResumeLayout(false);
            this.xtraScrollableControl7.ResumeLayout(false);
            this.xtraScrollableControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LinStabilizationValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlSpecificationValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlTestWeightValue.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Designer controls
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlSettings;
        private DevExpress.XtraEditors.CheckButton checkButtonSettingsUnlock;
        private DevExpress.XtraTab.XtraTabControl xtraTabSettings;
        private DevExpress.XtraTab.XtraTabPage settingsTabTestParameters;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditWeightSet;
        private DevExpress.XtraEditors.LabelControl labelWeightSet;
        private DevExpress.XtraEditors.CheckEdit checkEditLinearityValue;
        private DevExpress.XtraEditors.CheckEdit checkEditSensitivityValue;
        private DevExpress.XtraEditors.CheckEdit checkEditEccentricityValue;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAsLeftAsFoundValue;
        private DevExpress.XtraEditors.LabelControl mTSAsFoundAsLeftLabel;
        private DevExpress.XtraEditors.LabelControl mTSLinearityLabel;
        private DevExpress.XtraEditors.LabelControl mTSEccentricityLabel;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditTestABAValue;
        private DevExpress.XtraEditors.LabelControl mTSRepeatabilityABALabel;
        private DevExpress.XtraEditors.LabelControl mTSSensitivityLabel;
        private Glass.GlassButton mTSTestParamGlass;
        private DevExpress.XtraTab.XtraTabPage settingsTabBalanceConfiguration;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl3;
        private DevExpress.XtraEditors.TextEdit textEditInstrumentType;
        private DevExpress.XtraEditors.LabelControl labelInstrumentType;
        private DevExpress.XtraEditors.TextEdit textEditClass;
        private DevExpress.XtraEditors.LabelControl labelClass;
        private DevExpress.XtraEditors.LabelControl labelControlHint;
        private DevExpress.XtraEditors.SimpleButton btnGetData;
        private DevExpress.XtraEditors.TextEdit textEditManufacturer;
        private DevExpress.XtraEditors.LabelControl labelManufacturer;
        private DevExpress.XtraEditors.LabelControl labelBridge;
        private DevExpress.XtraEditors.LabelControl labelTerminal;
        private DevExpress.XtraEditors.LabelControl labelSerial;
        private DevExpress.XtraEditors.LabelControl labelType;
        private DevExpress.XtraEditors.TextEdit textEditBridgeSerial;
        private DevExpress.XtraEditors.TextEdit textEditBridgeType;
        private DevExpress.XtraEditors.TextEdit textEditTerminalSerial;
        private DevExpress.XtraEditors.TextEdit textEditTerminalType;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRepeatability;
        private DevExpress.XtraEditors.LabelControl labelRepeatability;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditScalesPanMassComparator;
        private DevExpress.XtraEditors.LabelControl labelScalesPan;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDoorway;
        private DevExpress.XtraEditors.LabelControl labelDoorway;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDeltaDisplayDD;
        private DevExpress.XtraEditors.LabelControl labelDeltaDisplayDD;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditReadabilityD;
        private DevExpress.XtraEditors.LabelControl labelReadabilityD;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRange;
        private DevExpress.XtraEditors.LabelControl labelRange;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditIntegrationTime;
        private DevExpress.XtraEditors.LabelControl labelIntegrationTime;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditReadabilityFine;
        private DevExpress.XtraEditors.LabelControl labelReadabilityFine;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditASD;
        private DevExpress.XtraEditors.LabelControl labelASD;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditVibrationAdapter;
        private DevExpress.XtraEditors.LabelControl labelVibrationAdapter;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditWeighingProcess;
        private DevExpress.XtraEditors.LabelControl labelWeighingProcess;
        private DevExpress.XtraEditors.MemoEdit memoEditNotes;
        private DevExpress.XtraEditors.LabelControl labelNotes;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditReadability;
        private DevExpress.XtraEditors.LabelControl labelReadability;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditShelfDraftShield;
        private DevExpress.XtraEditors.LabelControl labelShelfDraftShield;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditInnerDraftShield;
        private DevExpress.XtraEditors.LabelControl labelInnerDraftShield;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAutoZero;
        private DevExpress.XtraEditors.LabelControl labelAutoZero;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditValueRelease;
        private DevExpress.XtraEditors.LabelControl labelValueRelease;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEnvironment;
        private DevExpress.XtraEditors.LabelControl labelEnvironment;
        private DevExpress.XtraEditors.TextEdit textEditSerialNumber;
        private DevExpress.XtraEditors.TextEdit textEditBalance;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditWeighingMode;
        private DevExpress.XtraEditors.LabelControl labelWeighingMode;
        private DevExpress.XtraEditors.LabelControl labelUnit;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditUnit;
        private DevExpress.XtraEditors.LabelControl labelBalanceFamily;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditBalanceFamily;
        private DevExpress.XtraEditors.LabelControl labelSerialNumber;
        private DevExpress.XtraEditors.LabelControl labelBalance;
        private Glass.GlassButton mTSBalanceConfigGlass;
        private DevExpress.XtraTab.XtraTabPage settingsTabRepeatability;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl5;
        private DevExpress.XtraEditors.LabelControl wcUnitLabel4;
        private DevExpress.XtraEditors.LabelControl wcTargetAbsLabel;
        private DevExpress.XtraEditors.TextEdit wcTargetAbsRepValue;
        private DevExpress.XtraEditors.LabelControl wcUnitLabel3;
        private DevExpress.XtraEditors.LabelControl wcWeighingsLabel;
        private DevExpress.XtraEditors.LabelControl wcTargetABALabel;
        private DevExpress.XtraEditors.LabelControl wcStabilizationLabel;
        private DevExpress.XtraEditors.LabelControl wcNominalLabel;
        private DevExpress.XtraEditors.TextEdit wcNumberOfWeighingsValue;
        private DevExpress.XtraEditors.TextEdit wcTargetABARepValue;
        private DevExpress.XtraEditors.TextEdit wcStabTimeValue;
        private DevExpress.XtraEditors.TextEdit wcNominalWeighValue;
        private DevExpress.XtraEditors.LabelControl wcUnitLabel2;
        private DevExpress.XtraEditors.LabelControl wcUnitLabel1;
        private Glass.GlassButton mTSRepeatabilityGlass;
        private DevExpress.XtraTab.XtraTabPage settingsTabEccentricity;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl6;
        private DevExpress.XtraEditors.RadioGroup radioGroupTestPanUsed;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPanShape;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelUsePan;
        private DevExpress.XtraEditors.LabelControl eccUnitLabel3;
        private DevExpress.XtraEditors.LabelControl EccSpecificationLabel;
        private DevExpress.XtraEditors.LabelControl EccStabilizationLabel;
        private DevExpress.XtraEditors.LabelControl EccTestWeightLabel;
        private DevExpress.XtraEditors.TextEdit EccSpecificationValue;
        private DevExpress.XtraEditors.TextEdit EccStabilizationValue;
        private DevExpress.XtraEditors.TextEdit EccTestWeightValue;
        private DevExpress.XtraEditors.LabelControl eccUnitLabel2;
        private DevExpress.XtraEditors.LabelControl eccUnitLabel1;
        private Glass.GlassButton mTSEccentricityGlass;
        private DevExpress.XtraTab.XtraTabPage settingsTabSensitivity;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl8;
        private DevExpress.XtraEditors.LabelControl senStabilizationLabel;
        private DevExpress.XtraEditors.TextEdit SenStabilizationValue;
        private DevExpress.XtraEditors.LabelControl senStabilizationUnit;
        private DevExpress.XtraEditors.LabelControl tsUnitLabel3;
        private DevExpress.XtraEditors.LabelControl tsSpecificationLabel;
        private DevExpress.XtraEditors.LabelControl tsRefWeightConvLabel;
        private DevExpress.XtraEditors.LabelControl tsRefWeightNomLabel;
        private DevExpress.XtraEditors.TextEdit tsSpecificationValue;
        private DevExpress.XtraEditors.TextEdit tsRefWeightConventionalValue;
        private DevExpress.XtraEditors.TextEdit tsRefWeightNominalValue;
        private DevExpress.XtraEditors.LabelControl tsUnitLabel2;
        private DevExpress.XtraEditors.LabelControl tsUnitLabel1;
        private Glass.GlassButton mTSSensitivityGlass;
        private DevExpress.XtraTab.XtraTabPage settingsTabLinearity;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl7;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit LinStabilizationValue;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl tlUnitLabel2;
        private DevExpress.XtraEditors.LabelControl tlSpecificationLabel;
        private DevExpress.XtraEditors.LabelControl tlTestWeightLabel;
        private DevExpress.XtraEditors.TextEdit tlSpecificationValue;
        private DevExpress.XtraEditors.TextEdit tlTestWeightValue;
        private DevExpress.XtraEditors.LabelControl tlUnitLabel1;
        private Glass.GlassButton mTSLinearityGlass;
        #endregion
    }
}
