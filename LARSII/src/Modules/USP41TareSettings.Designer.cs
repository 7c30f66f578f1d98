namespace LARSII.Modules
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using DevExpress.XtraEditors.DXErrorProvider;
	using PRIRONOR.Lars.Usp41Certificate;
	using System.Messaging;
	using DevExpress.XtraEditors.Repository;
	using File = System.IO.File;

	public partial class USP41TareSettings : LarsModuleBase
	{
		/// <summary>
		///  Initializes the screen layout.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USP41TareSettings));
            this.xtraScrollableControlSettings = new DevExpress.XtraEditors.XtraScrollableControl();
            this.xtraTabSettings = new DevExpress.XtraTab.XtraTabControl();
            this.settingsTabBalanceConfiguration = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl3 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.labelControlTerminalSerialNumber = new DevExpress.XtraEditors.LabelControl();
            this.textEditTerminalSerialNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControlTerminalModel = new DevExpress.XtraEditors.LabelControl();
            this.labelControlHint = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTerminalAssetNumber = new DevExpress.XtraEditors.LabelControl();
            this.textEditTerminalModel = new DevExpress.XtraEditors.TextEdit();
            this.textEditTerminalAssetNumber = new DevExpress.XtraEditors.TextEdit();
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
            this.settingsTabTestParameters = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl4 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.checkEditUseCMV = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlWeightSet = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditWeightSet = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupBoxTestSelection = new System.Windows.Forms.GroupBox();
            this.comboBoxEditLinearityTestPoints = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlNoOfTP = new DevExpress.XtraEditors.LabelControl();
            this.checkEditSensitivity = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditLinearity = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditEccentricity = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRepeatability = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditAsLeftAsFound = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mTSAsFoundAsLeft = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditNumberOfTares = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mTSNumOfTares = new DevExpress.XtraEditors.LabelControl();
            this.mTSTestCycles = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditTestCycles = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.mTSRelativeError = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditRelativeError = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mTSExpansionFactor = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditExpansionFactor = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mTSTestParamGlass = new Glass.GlassButton();
            this.settingsTabTest = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl5 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.labelHint1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxTare3 = new System.Windows.Forms.GroupBox();
            this.textEditTare3TargetSmallest = new DevExpress.XtraEditors.TextEdit();
            this.unitLabel9 = new DevExpress.XtraEditors.LabelControl();
            this.textEditTareVesselDesc3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControltvd3 = new DevExpress.XtraEditors.LabelControl();
            this.textEditTareVesselID3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControltvid3 = new DevExpress.XtraEditors.LabelControl();
            this.mTare3TargetSmallest = new DevExpress.XtraEditors.LabelControl();
            this.checkEditTareVesselUsed3 = new DevExpress.XtraEditors.CheckEdit();
            this.unitLabel6 = new DevExpress.XtraEditors.LabelControl();
            this.mTare3MinWeight = new DevExpress.XtraEditors.LabelControl();
            this.unitLabel5 = new DevExpress.XtraEditors.LabelControl();
            this.mTSTare3Less = new DevExpress.XtraEditors.LabelControl();
            this.textEditTare3MinWeight = new DevExpress.XtraEditors.TextEdit();
            this.textEditTare3Tare = new DevExpress.XtraEditors.TextEdit();
            this.groupBoxTare2 = new System.Windows.Forms.GroupBox();
            this.textEditTare2TargetSmallest = new DevExpress.XtraEditors.TextEdit();
            this.unitLabel8 = new DevExpress.XtraEditors.LabelControl();
            this.textEditTareVesselDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControltvd2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditTareVesselID2 = new DevExpress.XtraEditors.TextEdit();
            this.mTare2TargetSmallest = new DevExpress.XtraEditors.LabelControl();
            this.labelControltvid2 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditTareVesselUsed2 = new DevExpress.XtraEditors.CheckEdit();
            this.unitLabel4 = new DevExpress.XtraEditors.LabelControl();
            this.unitLabel3 = new DevExpress.XtraEditors.LabelControl();
            this.mTare2MinWeight = new DevExpress.XtraEditors.LabelControl();
            this.mTSTare2Less = new DevExpress.XtraEditors.LabelControl();
            this.textEditTare2MinWeight = new DevExpress.XtraEditors.TextEdit();
            this.textEditTare2Tare = new DevExpress.XtraEditors.TextEdit();
            this.groupBoxTare1 = new System.Windows.Forms.GroupBox();
            this.unitLabel7 = new DevExpress.XtraEditors.LabelControl();
            this.textEditTareVesselDesc1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControltvd1 = new DevExpress.XtraEditors.LabelControl();
            this.textEditTare1TargetSmallest = new DevExpress.XtraEditors.TextEdit();
            this.textEditTareVesselID1 = new DevExpress.XtraEditors.TextEdit();
            this.mTare1TargetSmallest = new DevExpress.XtraEditors.LabelControl();
            this.labelControltvid1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditTareVesselUsed1 = new DevExpress.XtraEditors.CheckEdit();
            this.textEditTare1MinWeight = new DevExpress.XtraEditors.TextEdit();
            this.unitLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.mTSTare1Less = new DevExpress.XtraEditors.LabelControl();
            this.unitLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.mTare1MinWeight = new DevExpress.XtraEditors.LabelControl();
            this.textEditTare1Tare = new DevExpress.XtraEditors.TextEdit();
            this.mTSTare1GlassTest = new Glass.GlassButton();
            this.checkButtonSettingsUnlock = new DevExpress.XtraEditors.CheckButton();
            this.textEditMethodName = new DevExpress.XtraEditors.TextEdit();
            this.mTSMethodName = new DevExpress.XtraEditors.LabelControl();
            this.xtraScrollableControlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabSettings)).BeginInit();
            this.xtraTabSettings.SuspendLayout();
            this.settingsTabBalanceConfiguration.SuspendLayout();
            this.xtraScrollableControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalModel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalAssetNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditManufacturer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBridgeSerial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBridgeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalSerial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRepeatability.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAutoZero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditValueRelease.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEnvironment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWeighingMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBalanceFamily.Properties)).BeginInit();
            this.settingsTabTestParameters.SuspendLayout();
            this.xtraScrollableControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseCMV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWeightSet.Properties)).BeginInit();
            this.groupBoxTestSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLinearityTestPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSensitivity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLinearity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEccentricity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRepeatability.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAsLeftAsFound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNumberOfTares.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTestCycles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRelativeError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditExpansionFactor.Properties)).BeginInit();
            this.settingsTabTest.SuspendLayout();
            this.xtraScrollableControl5.SuspendLayout();
            this.groupBoxTare3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare3TargetSmallest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselDesc3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselID3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTareVesselUsed3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare3MinWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare3Tare.Properties)).BeginInit();
            this.groupBoxTare2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare2TargetSmallest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselID2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTareVesselUsed2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare2MinWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare2Tare.Properties)).BeginInit();
            this.groupBoxTare1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselDesc1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare1TargetSmallest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselID1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTareVesselUsed1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare1MinWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare1Tare.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMethodName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraScrollableControlSettings
            // 
            this.xtraScrollableControlSettings.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControlSettings.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControlSettings.AutoScrollMinSize = new System.Drawing.Size(609, 316);
            this.xtraScrollableControlSettings.Controls.Add(this.xtraTabSettings);
            this.xtraScrollableControlSettings.Controls.Add(this.checkButtonSettingsUnlock);
            this.xtraScrollableControlSettings.Controls.Add(this.textEditMethodName);
            this.xtraScrollableControlSettings.Controls.Add(this.mTSMethodName);
            this.xtraScrollableControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControlSettings.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControlSettings.Name = "xtraScrollableControlSettings";
            this.xtraScrollableControlSettings.Size = new System.Drawing.Size(1064, 649);
            this.xtraScrollableControlSettings.TabIndex = 1;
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
            this.xtraTabSettings.SelectedTabPage = this.settingsTabBalanceConfiguration;
            this.xtraTabSettings.Size = new System.Drawing.Size(1061, 604);
            this.xtraTabSettings.TabIndex = 3;
            this.xtraTabSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.settingsTabBalanceConfiguration,
            this.settingsTabTestParameters,
            this.settingsTabTest});
            this.xtraTabSettings.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.XtraTabSettings_SelectedPageChanged);
            // 
            // settingsTabBalanceConfiguration
            // 
            this.settingsTabBalanceConfiguration.Controls.Add(this.xtraScrollableControl3);
            this.settingsTabBalanceConfiguration.Controls.Add(this.mTSBalanceConfigGlass);
            this.settingsTabBalanceConfiguration.Name = "settingsTabBalanceConfiguration";
            this.settingsTabBalanceConfiguration.Padding = new System.Windows.Forms.Padding(8);
            this.settingsTabBalanceConfiguration.Size = new System.Drawing.Size(936, 597);
            this.settingsTabBalanceConfiguration.Text = "Balance Configuration";
            // 
            // xtraScrollableControl3
            // 
            this.xtraScrollableControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl3.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl3.AutoScrollMinSize = new System.Drawing.Size(449, 340);
            this.xtraScrollableControl3.Controls.Add(this.labelControlTerminalSerialNumber);
            this.xtraScrollableControl3.Controls.Add(this.textEditTerminalSerialNumber);
            this.xtraScrollableControl3.Controls.Add(this.labelControlTerminalModel);
            this.xtraScrollableControl3.Controls.Add(this.labelControlHint);
            this.xtraScrollableControl3.Controls.Add(this.labelControlTerminalAssetNumber);
            this.xtraScrollableControl3.Controls.Add(this.textEditTerminalModel);
            this.xtraScrollableControl3.Controls.Add(this.textEditTerminalAssetNumber);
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
            this.xtraScrollableControl3.Size = new System.Drawing.Size(920, 549);
            this.xtraScrollableControl3.TabIndex = 1;
            // 
            // labelControlTerminalSerialNumber
            // 
            this.labelControlTerminalSerialNumber.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlTerminalSerialNumber.Appearance.Options.UseFont = true;
            this.labelControlTerminalSerialNumber.Location = new System.Drawing.Point(26, 217);
            this.labelControlTerminalSerialNumber.Name = "labelControlTerminalSerialNumber";
            this.labelControlTerminalSerialNumber.Size = new System.Drawing.Size(109, 13);
            this.labelControlTerminalSerialNumber.TabIndex = 18;
            this.labelControlTerminalSerialNumber.Text = "Terminal Serial Number";
            // 
            // textEditTerminalSerialNumber
            // 
            this.textEditTerminalSerialNumber.Location = new System.Drawing.Point(187, 214);
            this.textEditTerminalSerialNumber.Name = "textEditTerminalSerialNumber";
            this.textEditTerminalSerialNumber.Properties.MaxLength = 20;
            this.textEditTerminalSerialNumber.Size = new System.Drawing.Size(195, 20);
            this.textEditTerminalSerialNumber.TabIndex = 19;
            // 
            // labelControlTerminalModel
            // 
            this.labelControlTerminalModel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlTerminalModel.Appearance.Options.UseFont = true;
            this.labelControlTerminalModel.Location = new System.Drawing.Point(26, 191);
            this.labelControlTerminalModel.Name = "labelControlTerminalModel";
            this.labelControlTerminalModel.Size = new System.Drawing.Size(71, 13);
            this.labelControlTerminalModel.TabIndex = 16;
            this.labelControlTerminalModel.Text = "Terminal Model";
            // 
            // labelControlHint
            // 
            this.labelControlHint.Appearance.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.labelControlHint.Appearance.Options.UseForeColor = true;
            this.labelControlHint.Location = new System.Drawing.Point(25, 7);
            this.labelControlHint.Name = "labelControlHint";
            this.labelControlHint.Size = new System.Drawing.Size(0, 13);
            this.labelControlHint.TabIndex = 0;
            // 
            // labelControlTerminalAssetNumber
            // 
            this.labelControlTerminalAssetNumber.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlTerminalAssetNumber.Appearance.Options.UseFont = true;
            this.labelControlTerminalAssetNumber.Location = new System.Drawing.Point(26, 165);
            this.labelControlTerminalAssetNumber.Name = "labelControlTerminalAssetNumber";
            this.labelControlTerminalAssetNumber.Size = new System.Drawing.Size(110, 13);
            this.labelControlTerminalAssetNumber.TabIndex = 14;
            this.labelControlTerminalAssetNumber.Text = "Terminal Asset Number";
            // 
            // textEditTerminalModel
            // 
            this.textEditTerminalModel.Location = new System.Drawing.Point(187, 188);
            this.textEditTerminalModel.Name = "textEditTerminalModel";
            this.textEditTerminalModel.Properties.MaxLength = 20;
            this.textEditTerminalModel.Size = new System.Drawing.Size(195, 20);
            this.textEditTerminalModel.TabIndex = 17;
            // 
            // textEditTerminalAssetNumber
            // 
            this.textEditTerminalAssetNumber.Location = new System.Drawing.Point(187, 162);
            this.textEditTerminalAssetNumber.Name = "textEditTerminalAssetNumber";
            this.textEditTerminalAssetNumber.Properties.MaxLength = 20;
            this.textEditTerminalAssetNumber.Size = new System.Drawing.Size(195, 20);
            this.textEditTerminalAssetNumber.TabIndex = 15;
            // 
            // btnGetData
            // 
            this.btnGetData.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.btnGetData.ImageLocation = DevExpress.XtraEditors.ImageLocation.BottomCenter;
            this.btnGetData.Location = new System.Drawing.Point(388, 30);
            this.btnGetData.Name = "btnGetData";
            this.btnGetData.Size = new System.Drawing.Size(97, 52);
            this.btnGetData.TabIndex = 3;
            this.btnGetData.Text = "Get Data";
            this.btnGetData.Click += new System.EventHandler(this.BtnGetData_Click);
            // 
            // textEditManufacturer
            // 
            this.textEditManufacturer.Location = new System.Drawing.Point(187, 240);
            this.textEditManufacturer.Name = "textEditManufacturer";
            this.textEditManufacturer.Size = new System.Drawing.Size(195, 20);
            this.textEditManufacturer.TabIndex = 21;
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.Location = new System.Drawing.Point(26, 243);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new System.Drawing.Size(65, 13);
            this.labelManufacturer.TabIndex = 20;
            this.labelManufacturer.Text = "Manufacturer";
            // 
            // labelBridge
            // 
            this.labelBridge.Appearance.Options.UseTextOptions = true;
            this.labelBridge.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelBridge.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelBridge.Location = new System.Drawing.Point(289, 91);
            this.labelBridge.Name = "labelBridge";
            this.labelBridge.Size = new System.Drawing.Size(94, 13);
            this.labelBridge.TabIndex = 7;
            this.labelBridge.Text = "Bridge";
            this.labelBridge.Visible = false;
            // 
            // labelTerminal
            // 
            this.labelTerminal.Appearance.Options.UseTextOptions = true;
            this.labelTerminal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelTerminal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelTerminal.Location = new System.Drawing.Point(189, 91);
            this.labelTerminal.Name = "labelTerminal";
            this.labelTerminal.Size = new System.Drawing.Size(94, 13);
            this.labelTerminal.TabIndex = 6;
            this.labelTerminal.Text = "Terminal";
            this.labelTerminal.Visible = false;
            // 
            // labelSerial
            // 
            this.labelSerial.Location = new System.Drawing.Point(26, 139);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(26, 13);
            this.labelSerial.TabIndex = 11;
            this.labelSerial.Text = "Serial";
            this.labelSerial.Visible = false;
            // 
            // labelType
            // 
            this.labelType.Location = new System.Drawing.Point(26, 113);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(24, 13);
            this.labelType.TabIndex = 8;
            this.labelType.Text = "Type";
            this.labelType.Visible = false;
            // 
            // textEditBridgeSerial
            // 
            this.textEditBridgeSerial.Location = new System.Drawing.Point(288, 136);
            this.textEditBridgeSerial.Name = "textEditBridgeSerial";
            this.textEditBridgeSerial.Size = new System.Drawing.Size(94, 20);
            this.textEditBridgeSerial.TabIndex = 13;
            this.textEditBridgeSerial.Visible = false;
            // 
            // textEditBridgeType
            // 
            this.textEditBridgeType.Location = new System.Drawing.Point(288, 110);
            this.textEditBridgeType.Name = "textEditBridgeType";
            this.textEditBridgeType.Size = new System.Drawing.Size(94, 20);
            this.textEditBridgeType.TabIndex = 10;
            this.textEditBridgeType.Visible = false;
            // 
            // textEditTerminalSerial
            // 
            this.textEditTerminalSerial.Location = new System.Drawing.Point(187, 136);
            this.textEditTerminalSerial.Name = "textEditTerminalSerial";
            this.textEditTerminalSerial.Size = new System.Drawing.Size(94, 20);
            this.textEditTerminalSerial.TabIndex = 12;
            this.textEditTerminalSerial.Visible = false;
            // 
            // textEditTerminalType
            // 
            this.textEditTerminalType.Location = new System.Drawing.Point(187, 110);
            this.textEditTerminalType.Name = "textEditTerminalType";
            this.textEditTerminalType.Size = new System.Drawing.Size(94, 20);
            this.textEditTerminalType.TabIndex = 9;
            this.textEditTerminalType.Visible = false;
            // 
            // comboBoxEditRepeatability
            // 
            this.comboBoxEditRepeatability.EditValue = "";
            this.comboBoxEditRepeatability.Location = new System.Drawing.Point(187, 861);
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
            this.labelRepeatability.Location = new System.Drawing.Point(26, 864);
            this.labelRepeatability.Name = "labelRepeatability";
            this.labelRepeatability.Size = new System.Drawing.Size(63, 13);
            this.labelRepeatability.TabIndex = 58;
            this.labelRepeatability.Text = "Repeatability";
            this.labelRepeatability.Visible = false;
            // 
            // comboBoxEditDeltaDisplayDD
            // 
            this.comboBoxEditDeltaDisplayDD.EditValue = "";
            this.comboBoxEditDeltaDisplayDD.Location = new System.Drawing.Point(187, 783);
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
            this.labelDeltaDisplayDD.Location = new System.Drawing.Point(26, 786);
            this.labelDeltaDisplayDD.Name = "labelDeltaDisplayDD";
            this.labelDeltaDisplayDD.Size = new System.Drawing.Size(81, 13);
            this.labelDeltaDisplayDD.TabIndex = 52;
            this.labelDeltaDisplayDD.Text = "Delta Display dd.";
            this.labelDeltaDisplayDD.Visible = false;
            // 
            // comboBoxEditReadabilityD
            // 
            this.comboBoxEditReadabilityD.EditValue = "";
            this.comboBoxEditReadabilityD.Location = new System.Drawing.Point(187, 757);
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
            this.labelReadabilityD.Location = new System.Drawing.Point(26, 760);
            this.labelReadabilityD.Name = "labelReadabilityD";
            this.labelReadabilityD.Size = new System.Drawing.Size(66, 13);
            this.labelReadabilityD.TabIndex = 50;
            this.labelReadabilityD.Text = "Readability d.";
            this.labelReadabilityD.Visible = false;
            // 
            // comboBoxEditRange
            // 
            this.comboBoxEditRange.EditValue = "";
            this.comboBoxEditRange.Location = new System.Drawing.Point(187, 731);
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
            this.labelRange.Location = new System.Drawing.Point(26, 734);
            this.labelRange.Name = "labelRange";
            this.labelRange.Size = new System.Drawing.Size(31, 13);
            this.labelRange.TabIndex = 48;
            this.labelRange.Text = "Range";
            this.labelRange.Visible = false;
            // 
            // comboBoxEditIntegrationTime
            // 
            this.comboBoxEditIntegrationTime.EditValue = "";
            this.comboBoxEditIntegrationTime.Location = new System.Drawing.Point(187, 705);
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
            this.labelIntegrationTime.Location = new System.Drawing.Point(26, 708);
            this.labelIntegrationTime.Name = "labelIntegrationTime";
            this.labelIntegrationTime.Size = new System.Drawing.Size(77, 13);
            this.labelIntegrationTime.TabIndex = 46;
            this.labelIntegrationTime.Text = "Integration time";
            this.labelIntegrationTime.Visible = false;
            // 
            // comboBoxEditReadabilityFine
            // 
            this.comboBoxEditReadabilityFine.EditValue = "";
            this.comboBoxEditReadabilityFine.Location = new System.Drawing.Point(187, 679);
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
            this.labelReadabilityFine.Location = new System.Drawing.Point(26, 682);
            this.labelReadabilityFine.Name = "labelReadabilityFine";
            this.labelReadabilityFine.Size = new System.Drawing.Size(74, 13);
            this.labelReadabilityFine.TabIndex = 44;
            this.labelReadabilityFine.Text = "Readability fine";
            this.labelReadabilityFine.Visible = false;
            // 
            // comboBoxEditASD
            // 
            this.comboBoxEditASD.EditValue = "";
            this.comboBoxEditASD.Location = new System.Drawing.Point(187, 653);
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
            this.labelASD.Location = new System.Drawing.Point(26, 656);
            this.labelASD.Name = "labelASD";
            this.labelASD.Size = new System.Drawing.Size(20, 13);
            this.labelASD.TabIndex = 42;
            this.labelASD.Text = "ASD";
            this.labelASD.Visible = false;
            // 
            // comboBoxEditVibrationAdapter
            // 
            this.comboBoxEditVibrationAdapter.EditValue = "";
            this.comboBoxEditVibrationAdapter.Location = new System.Drawing.Point(187, 627);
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
            this.labelVibrationAdapter.Location = new System.Drawing.Point(26, 630);
            this.labelVibrationAdapter.Name = "labelVibrationAdapter";
            this.labelVibrationAdapter.Size = new System.Drawing.Size(84, 13);
            this.labelVibrationAdapter.TabIndex = 40;
            this.labelVibrationAdapter.Text = "Vibration Adapter";
            this.labelVibrationAdapter.Visible = false;
            // 
            // comboBoxEditWeighingProcess
            // 
            this.comboBoxEditWeighingProcess.EditValue = "";
            this.comboBoxEditWeighingProcess.Location = new System.Drawing.Point(187, 601);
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
            this.labelWeighingProcess.Location = new System.Drawing.Point(26, 604);
            this.labelWeighingProcess.Name = "labelWeighingProcess";
            this.labelWeighingProcess.Size = new System.Drawing.Size(84, 13);
            this.labelWeighingProcess.TabIndex = 38;
            this.labelWeighingProcess.Text = "Weighing Process";
            this.labelWeighingProcess.Visible = false;
            // 
            // memoEditNotes
            // 
            this.memoEditNotes.Location = new System.Drawing.Point(187, 510);
            this.memoEditNotes.Name = "memoEditNotes";
            this.memoEditNotes.Size = new System.Drawing.Size(195, 85);
            this.memoEditNotes.TabIndex = 37;
            this.memoEditNotes.Visible = false;
            // 
            // labelNotes
            // 
            this.labelNotes.Location = new System.Drawing.Point(26, 513);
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
            this.comboBoxEditReadability.Location = new System.Drawing.Point(187, 483);
            this.comboBoxEditReadability.Name = "comboBoxEditReadability";
            this.comboBoxEditReadability.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditReadability.Properties.Items.AddRange(new object[] {
            "1d",
            "2d",
            "5d",
            "10d",
            "100d",
            "1000d"});
            this.comboBoxEditReadability.Properties.NullText = "Unknown";
            this.comboBoxEditReadability.Properties.ReadOnly = true;
            this.comboBoxEditReadability.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditReadability.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditReadability.TabIndex = 35;
            this.comboBoxEditReadability.Visible = false;
            // 
            // labelReadability
            // 
            this.labelReadability.Location = new System.Drawing.Point(26, 486);
            this.labelReadability.Name = "labelReadability";
            this.labelReadability.Size = new System.Drawing.Size(53, 13);
            this.labelReadability.TabIndex = 34;
            this.labelReadability.Text = "Readability";
            this.labelReadability.Visible = false;
            // 
            // comboBoxEditAutoZero
            // 
            this.comboBoxEditAutoZero.EditValue = "";
            this.comboBoxEditAutoZero.Location = new System.Drawing.Point(187, 402);
            this.comboBoxEditAutoZero.Name = "comboBoxEditAutoZero";
            this.comboBoxEditAutoZero.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAutoZero.Properties.NullText = "Unknown";
            this.comboBoxEditAutoZero.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAutoZero.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditAutoZero.TabIndex = 33;
            this.comboBoxEditAutoZero.Visible = false;
            // 
            // labelAutoZero
            // 
            this.labelAutoZero.Location = new System.Drawing.Point(26, 405);
            this.labelAutoZero.Name = "labelAutoZero";
            this.labelAutoZero.Size = new System.Drawing.Size(48, 13);
            this.labelAutoZero.TabIndex = 32;
            this.labelAutoZero.Text = "Auto Zero";
            this.labelAutoZero.Visible = false;
            // 
            // comboBoxEditValueRelease
            // 
            this.comboBoxEditValueRelease.EditValue = "";
            this.comboBoxEditValueRelease.Location = new System.Drawing.Point(187, 375);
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
            this.comboBoxEditValueRelease.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditValueRelease.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditValueRelease.TabIndex = 31;
            this.comboBoxEditValueRelease.Visible = false;
            // 
            // labelValueRelease
            // 
            this.labelValueRelease.Location = new System.Drawing.Point(26, 378);
            this.labelValueRelease.Name = "labelValueRelease";
            this.labelValueRelease.Size = new System.Drawing.Size(67, 13);
            this.labelValueRelease.TabIndex = 30;
            this.labelValueRelease.Text = "Value Release";
            this.labelValueRelease.Visible = false;
            // 
            // comboBoxEditEnvironment
            // 
            this.comboBoxEditEnvironment.EditValue = "";
            this.comboBoxEditEnvironment.Location = new System.Drawing.Point(187, 348);
            this.comboBoxEditEnvironment.Name = "comboBoxEditEnvironment";
            this.comboBoxEditEnvironment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditEnvironment.Properties.NullText = "Unknown";
            this.comboBoxEditEnvironment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditEnvironment.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditEnvironment.TabIndex = 29;
            this.comboBoxEditEnvironment.Visible = false;
            // 
            // labelEnvironment
            // 
            this.labelEnvironment.Location = new System.Drawing.Point(26, 351);
            this.labelEnvironment.Name = "labelEnvironment";
            this.labelEnvironment.Size = new System.Drawing.Size(60, 13);
            this.labelEnvironment.TabIndex = 28;
            this.labelEnvironment.Text = "Environment";
            this.labelEnvironment.Visible = false;
            // 
            // textEditSerialNumber
            // 
            this.textEditSerialNumber.Location = new System.Drawing.Point(187, 36);
            this.textEditSerialNumber.Name = "textEditSerialNumber";
            this.textEditSerialNumber.Size = new System.Drawing.Size(195, 20);
            this.textEditSerialNumber.TabIndex = 2;
            // 
            // textEditBalance
            // 
            this.textEditBalance.Location = new System.Drawing.Point(187, 62);
            this.textEditBalance.Name = "textEditBalance";
            this.textEditBalance.Size = new System.Drawing.Size(195, 20);
            this.textEditBalance.TabIndex = 5;
            // 
            // comboBoxEditWeighingMode
            // 
            this.comboBoxEditWeighingMode.EditValue = "";
            this.comboBoxEditWeighingMode.Location = new System.Drawing.Point(187, 321);
            this.comboBoxEditWeighingMode.Name = "comboBoxEditWeighingMode";
            this.comboBoxEditWeighingMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditWeighingMode.Properties.NullText = "Unknown";
            this.comboBoxEditWeighingMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditWeighingMode.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditWeighingMode.TabIndex = 27;
            this.comboBoxEditWeighingMode.Visible = false;
            // 
            // labelWeighingMode
            // 
            this.labelWeighingMode.Location = new System.Drawing.Point(26, 324);
            this.labelWeighingMode.Name = "labelWeighingMode";
            this.labelWeighingMode.Size = new System.Drawing.Size(73, 13);
            this.labelWeighingMode.TabIndex = 26;
            this.labelWeighingMode.Text = "Weighing Mode";
            this.labelWeighingMode.Visible = false;
            // 
            // labelUnit
            // 
            this.labelUnit.Location = new System.Drawing.Point(26, 297);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(19, 13);
            this.labelUnit.TabIndex = 24;
            this.labelUnit.Text = "Unit";
            this.labelUnit.Visible = false;
            // 
            // comboBoxEditUnit
            // 
            this.comboBoxEditUnit.EditValue = "";
            this.comboBoxEditUnit.Location = new System.Drawing.Point(187, 294);
            this.comboBoxEditUnit.Name = "comboBoxEditUnit";
            this.comboBoxEditUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditUnit.Properties.NullText = "Unknown";
            this.comboBoxEditUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditUnit.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditUnit.TabIndex = 25;
            this.comboBoxEditUnit.Visible = false;
            // 
            // labelBalanceFamily
            // 
            this.labelBalanceFamily.Location = new System.Drawing.Point(26, 270);
            this.labelBalanceFamily.Name = "labelBalanceFamily";
            this.labelBalanceFamily.Size = new System.Drawing.Size(70, 13);
            this.labelBalanceFamily.TabIndex = 22;
            this.labelBalanceFamily.Text = "Balance Family";
            // 
            // comboBoxEditBalanceFamily
            // 
            this.comboBoxEditBalanceFamily.EditValue = "AX SW-Vers >= 2.0";
            this.comboBoxEditBalanceFamily.Location = new System.Drawing.Point(187, 267);
            this.comboBoxEditBalanceFamily.Name = "comboBoxEditBalanceFamily";
            this.comboBoxEditBalanceFamily.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditBalanceFamily.Properties.DropDownRows = 13;
            this.comboBoxEditBalanceFamily.Properties.NullText = "Unknown";
            this.comboBoxEditBalanceFamily.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditBalanceFamily.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditBalanceFamily.TabIndex = 23;
            this.comboBoxEditBalanceFamily.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditBalanceFamily_SelectedIndexChanged);
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.Location = new System.Drawing.Point(26, 39);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(66, 13);
            this.labelSerialNumber.TabIndex = 1;
            this.labelSerialNumber.Text = "Serial Number";
            // 
            // labelBalance
            // 
            this.labelBalance.Location = new System.Drawing.Point(26, 65);
            this.labelBalance.Name = "labelBalance";
            this.labelBalance.Size = new System.Drawing.Size(37, 13);
            this.labelBalance.TabIndex = 4;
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
            this.mTSBalanceConfigGlass.Size = new System.Drawing.Size(920, 32);
            this.mTSBalanceConfigGlass.TabIndex = 0;
            this.mTSBalanceConfigGlass.Text = "Balance Configuration";
            this.mTSBalanceConfigGlass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingsTabTestParameters
            // 
            this.settingsTabTestParameters.Controls.Add(this.xtraScrollableControl4);
            this.settingsTabTestParameters.Controls.Add(this.mTSTestParamGlass);
            this.settingsTabTestParameters.Name = "settingsTabTestParameters";
            this.settingsTabTestParameters.Padding = new System.Windows.Forms.Padding(8);
            this.settingsTabTestParameters.Size = new System.Drawing.Size(935, 597);
            this.settingsTabTestParameters.Text = "Test Parameters";
            // 
            // xtraScrollableControl4
            // 
            this.xtraScrollableControl4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl4.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl4.AutoScrollMinSize = new System.Drawing.Size(449, 207);
            this.xtraScrollableControl4.Controls.Add(this.checkEditUseCMV);
            this.xtraScrollableControl4.Controls.Add(this.labelControlWeightSet);
            this.xtraScrollableControl4.Controls.Add(this.comboBoxEditWeightSet);
            this.xtraScrollableControl4.Controls.Add(this.groupBoxTestSelection);
            this.xtraScrollableControl4.Controls.Add(this.comboBoxEditAsLeftAsFound);
            this.xtraScrollableControl4.Controls.Add(this.mTSAsFoundAsLeft);
            this.xtraScrollableControl4.Controls.Add(this.comboBoxEditNumberOfTares);
            this.xtraScrollableControl4.Controls.Add(this.mTSNumOfTares);
            this.xtraScrollableControl4.Controls.Add(this.mTSTestCycles);
            this.xtraScrollableControl4.Controls.Add(this.comboBoxEditTestCycles);
            this.xtraScrollableControl4.Controls.Add(this.labelControl26);
            this.xtraScrollableControl4.Controls.Add(this.mTSRelativeError);
            this.xtraScrollableControl4.Controls.Add(this.comboBoxEditRelativeError);
            this.xtraScrollableControl4.Controls.Add(this.mTSExpansionFactor);
            this.xtraScrollableControl4.Controls.Add(this.comboBoxEditExpansionFactor);
            this.xtraScrollableControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl4.Location = new System.Drawing.Point(8, 40);
            this.xtraScrollableControl4.Name = "xtraScrollableControl4";
            this.xtraScrollableControl4.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl4.Size = new System.Drawing.Size(919, 549);
            this.xtraScrollableControl4.TabIndex = 1;
            // 
            // checkEditUseCMV
            // 
            this.checkEditUseCMV.Location = new System.Drawing.Point(23, 420);
            this.checkEditUseCMV.Name = "checkEditUseCMV";
            this.checkEditUseCMV.Properties.Caption = "  Use Conventional Mass Value (CMV)";
            this.checkEditUseCMV.Size = new System.Drawing.Size(229, 18);
            this.checkEditUseCMV.TabIndex = 14;
            this.checkEditUseCMV.CheckedChanged += new System.EventHandler(this.CheckEditUseCMV_CheckedChanged);
            // 
            // labelControlWeightSet
            // 
            this.labelControlWeightSet.Location = new System.Drawing.Point(193, 394);
            this.labelControlWeightSet.Name = "labelControlWeightSet";
            this.labelControlWeightSet.Size = new System.Drawing.Size(53, 13);
            this.labelControlWeightSet.TabIndex = 13;
            this.labelControlWeightSet.Text = "Weight Set";
            // 
            // comboBoxEditWeightSet
            // 
            this.comboBoxEditWeightSet.EditValue = "";
            this.comboBoxEditWeightSet.Location = new System.Drawing.Point(25, 391);
            this.comboBoxEditWeightSet.Name = "comboBoxEditWeightSet";
            this.comboBoxEditWeightSet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditWeightSet.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditWeightSet.Size = new System.Drawing.Size(162, 20);
            this.comboBoxEditWeightSet.TabIndex = 12;
            this.comboBoxEditWeightSet.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditWeightSet_SelectedIndexChanged);
            this.comboBoxEditWeightSet.Click += new System.EventHandler(this.ComboBoxEditWeightSet_Click);
            // 
            // groupBoxTestSelection
            // 
            this.groupBoxTestSelection.Controls.Add(this.comboBoxEditLinearityTestPoints);
            this.groupBoxTestSelection.Controls.Add(this.labelControlNoOfTP);
            this.groupBoxTestSelection.Controls.Add(this.checkEditSensitivity);
            this.groupBoxTestSelection.Controls.Add(this.checkEditLinearity);
            this.groupBoxTestSelection.Controls.Add(this.checkEditEccentricity);
            this.groupBoxTestSelection.Controls.Add(this.checkEditRepeatability);
            this.groupBoxTestSelection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxTestSelection.Location = new System.Drawing.Point(12, 183);
            this.groupBoxTestSelection.Name = "groupBoxTestSelection";
            this.groupBoxTestSelection.Size = new System.Drawing.Size(240, 181);
            this.groupBoxTestSelection.TabIndex = 11;
            this.groupBoxTestSelection.TabStop = false;
            this.groupBoxTestSelection.Text = "Accuracy Test Selection";
            // 
            // comboBoxEditLinearityTestPoints
            // 
            this.comboBoxEditLinearityTestPoints.EditValue = "";
            this.comboBoxEditLinearityTestPoints.Enabled = false;
            this.comboBoxEditLinearityTestPoints.Location = new System.Drawing.Point(45, 113);
            this.comboBoxEditLinearityTestPoints.Name = "comboBoxEditLinearityTestPoints";
            this.comboBoxEditLinearityTestPoints.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditLinearityTestPoints.Properties.Items.AddRange(new object[] {
            "",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxEditLinearityTestPoints.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditLinearityTestPoints.Size = new System.Drawing.Size(53, 20);
            this.comboBoxEditLinearityTestPoints.TabIndex = 3;
            // 
            // labelControlNoOfTP
            // 
            this.labelControlNoOfTP.Location = new System.Drawing.Point(104, 116);
            this.labelControlNoOfTP.Name = "labelControlNoOfTP";
            this.labelControlNoOfTP.Size = new System.Drawing.Size(86, 13);
            this.labelControlNoOfTP.TabIndex = 4;
            this.labelControlNoOfTP.Text = "No. of Test Points";
            // 
            // checkEditSensitivity
            // 
            this.checkEditSensitivity.EditValue = true;
            this.checkEditSensitivity.Enabled = false;
            this.checkEditSensitivity.Location = new System.Drawing.Point(18, 145);
            this.checkEditSensitivity.Name = "checkEditSensitivity";
            this.checkEditSensitivity.Properties.Caption = "  Sensitivity";
            this.checkEditSensitivity.Size = new System.Drawing.Size(99, 18);
            this.checkEditSensitivity.TabIndex = 5;
            // 
            // checkEditLinearity
            // 
            this.checkEditLinearity.EditValue = true;
            this.checkEditLinearity.Location = new System.Drawing.Point(18, 89);
            this.checkEditLinearity.Name = "checkEditLinearity";
            this.checkEditLinearity.Properties.Caption = "  Linearity";
            this.checkEditLinearity.Size = new System.Drawing.Size(99, 18);
            this.checkEditLinearity.TabIndex = 2;
            this.checkEditLinearity.CheckedChanged += new System.EventHandler(this.CheckEditLinearity_CheckedChanged);
            this.checkEditLinearity.Click += new System.EventHandler(this.CheckEditLinearity_Click);
            // 
            // checkEditEccentricity
            // 
            this.checkEditEccentricity.Location = new System.Drawing.Point(18, 60);
            this.checkEditEccentricity.Name = "checkEditEccentricity";
            this.checkEditEccentricity.Properties.Caption = "  Eccentricity";
            this.checkEditEccentricity.Size = new System.Drawing.Size(99, 18);
            this.checkEditEccentricity.TabIndex = 1;
            this.checkEditEccentricity.CheckedChanged += new System.EventHandler(this.CheckEditEccentricity_CheckedChanged);
            // 
            // checkEditRepeatability
            // 
            this.checkEditRepeatability.EditValue = true;
            this.checkEditRepeatability.Enabled = false;
            this.checkEditRepeatability.Location = new System.Drawing.Point(18, 31);
            this.checkEditRepeatability.Name = "checkEditRepeatability";
            this.checkEditRepeatability.Properties.Caption = "  Repeatability";
            this.checkEditRepeatability.Size = new System.Drawing.Size(99, 18);
            this.checkEditRepeatability.TabIndex = 0;
            // 
            // comboBoxEditAsLeftAsFound
            // 
            this.comboBoxEditAsLeftAsFound.EditValue = "As found";
            this.comboBoxEditAsLeftAsFound.Location = new System.Drawing.Point(187, 13);
            this.comboBoxEditAsLeftAsFound.Name = "comboBoxEditAsLeftAsFound";
            this.comboBoxEditAsLeftAsFound.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAsLeftAsFound.Properties.Items.AddRange(new object[] {
            "As found",
            "As left"});
            this.comboBoxEditAsLeftAsFound.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAsLeftAsFound.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditAsLeftAsFound.TabIndex = 1;
            // 
            // mTSAsFoundAsLeft
            // 
            this.mTSAsFoundAsLeft.Location = new System.Drawing.Point(25, 16);
            this.mTSAsFoundAsLeft.Name = "mTSAsFoundAsLeft";
            this.mTSAsFoundAsLeft.Size = new System.Drawing.Size(89, 13);
            this.mTSAsFoundAsLeft.TabIndex = 0;
            this.mTSAsFoundAsLeft.Text = "As Found / As Left";
            // 
            // comboBoxEditNumberOfTares
            // 
            this.comboBoxEditNumberOfTares.EditValue = "1";
            this.comboBoxEditNumberOfTares.Location = new System.Drawing.Point(187, 119);
            this.comboBoxEditNumberOfTares.Name = "comboBoxEditNumberOfTares";
            this.comboBoxEditNumberOfTares.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditNumberOfTares.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.comboBoxEditNumberOfTares.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditNumberOfTares.Size = new System.Drawing.Size(65, 20);
            this.comboBoxEditNumberOfTares.TabIndex = 10;
            this.comboBoxEditNumberOfTares.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditNumberOfTares_SelectedIndexChanged);
            // 
            // mTSNumOfTares
            // 
            this.mTSNumOfTares.Location = new System.Drawing.Point(25, 122);
            this.mTSNumOfTares.Name = "mTSNumOfTares";
            this.mTSNumOfTares.Size = new System.Drawing.Size(80, 13);
            this.mTSNumOfTares.TabIndex = 9;
            this.mTSNumOfTares.Text = "Number of Tares";
            // 
            // mTSTestCycles
            // 
            this.mTSTestCycles.Location = new System.Drawing.Point(25, 96);
            this.mTSTestCycles.Name = "mTSTestCycles";
            this.mTSTestCycles.Size = new System.Drawing.Size(55, 13);
            this.mTSTestCycles.TabIndex = 7;
            this.mTSTestCycles.Text = "Test Cycles";
            // 
            // comboBoxEditTestCycles
            // 
            this.comboBoxEditTestCycles.EditValue = "10";
            this.comboBoxEditTestCycles.Location = new System.Drawing.Point(187, 93);
            this.comboBoxEditTestCycles.Name = "comboBoxEditTestCycles";
            this.comboBoxEditTestCycles.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditTestCycles.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxEditTestCycles.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditTestCycles.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditTestCycles.TabIndex = 8;
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(293, 69);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(11, 13);
            this.labelControl26.TabIndex = 6;
            this.labelControl26.Text = "%";
            // 
            // mTSRelativeError
            // 
            this.mTSRelativeError.Location = new System.Drawing.Point(25, 69);
            this.mTSRelativeError.Name = "mTSRelativeError";
            this.mTSRelativeError.Size = new System.Drawing.Size(66, 13);
            this.mTSRelativeError.TabIndex = 4;
            this.mTSRelativeError.Text = "Relative Error";
            // 
            // comboBoxEditRelativeError
            // 
            this.comboBoxEditRelativeError.EditValue = "0.10";
            this.comboBoxEditRelativeError.Location = new System.Drawing.Point(187, 66);
            this.comboBoxEditRelativeError.Name = "comboBoxEditRelativeError";
            this.comboBoxEditRelativeError.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditRelativeError.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.comboBoxEditRelativeError.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.comboBoxEditRelativeError.Properties.Items.AddRange(new object[] {
            "0.10"});
            this.comboBoxEditRelativeError.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditRelativeError.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditRelativeError.TabIndex = 5;
            this.comboBoxEditRelativeError.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.TareMinWeightFormatEditValue);
            this.comboBoxEditRelativeError.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            this.comboBoxEditRelativeError.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPressForDecimalInput);
            // 
            // mTSExpansionFactor
            // 
            this.mTSExpansionFactor.Location = new System.Drawing.Point(25, 42);
            this.mTSExpansionFactor.Name = "mTSExpansionFactor";
            this.mTSExpansionFactor.Size = new System.Drawing.Size(83, 13);
            this.mTSExpansionFactor.TabIndex = 2;
            this.mTSExpansionFactor.Text = "Expansion Factor";
            // 
            // comboBoxEditExpansionFactor
            // 
            this.comboBoxEditExpansionFactor.EditValue = "2-s";
            this.comboBoxEditExpansionFactor.Location = new System.Drawing.Point(187, 39);
            this.comboBoxEditExpansionFactor.Name = "comboBoxEditExpansionFactor";
            this.comboBoxEditExpansionFactor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditExpansionFactor.Properties.Items.AddRange(new object[] {
            "2-s"});
            this.comboBoxEditExpansionFactor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditExpansionFactor.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditExpansionFactor.TabIndex = 3;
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
            this.mTSTestParamGlass.Size = new System.Drawing.Size(919, 32);
            this.mTSTestParamGlass.TabIndex = 0;
            this.mTSTestParamGlass.Text = "Test Parameters";
            this.mTSTestParamGlass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingsTabTest
            // 
            this.settingsTabTest.Controls.Add(this.xtraScrollableControl5);
            this.settingsTabTest.Controls.Add(this.mTSTare1GlassTest);
            this.settingsTabTest.Name = "settingsTabTest";
            this.settingsTabTest.Padding = new System.Windows.Forms.Padding(8);
            this.settingsTabTest.Size = new System.Drawing.Size(935, 597);
            this.settingsTabTest.Text = "Test";
            // 
            // xtraScrollableControl5
            // 
            this.xtraScrollableControl5.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl5.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl5.AutoScrollMinSize = new System.Drawing.Size(449, 207);
            this.xtraScrollableControl5.Controls.Add(this.labelHint1);
            this.xtraScrollableControl5.Controls.Add(this.groupBoxTare3);
            this.xtraScrollableControl5.Controls.Add(this.groupBoxTare2);
            this.xtraScrollableControl5.Controls.Add(this.groupBoxTare1);
            this.xtraScrollableControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl5.Location = new System.Drawing.Point(8, 40);
            this.xtraScrollableControl5.Name = "xtraScrollableControl5";
            this.xtraScrollableControl5.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl5.Size = new System.Drawing.Size(919, 549);
            this.xtraScrollableControl5.TabIndex = 13;
            // 
            // labelHint1
            // 
            this.labelHint1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelHint1.Appearance.Options.UseForeColor = true;
            this.labelHint1.Location = new System.Drawing.Point(19, 230);
            this.labelHint1.Name = "labelHint1";
            this.labelHint1.Size = new System.Drawing.Size(368, 13);
            this.labelHint1.TabIndex = 22;
            this.labelHint1.Text = "* This is the actual test load which is used to carry out the repeatability test." +
    "";
            // 
            // groupBoxTare3
            // 
            this.groupBoxTare3.Controls.Add(this.textEditTare3TargetSmallest);
            this.groupBoxTare3.Controls.Add(this.unitLabel9);
            this.groupBoxTare3.Controls.Add(this.textEditTareVesselDesc3);
            this.groupBoxTare3.Controls.Add(this.labelControltvd3);
            this.groupBoxTare3.Controls.Add(this.textEditTareVesselID3);
            this.groupBoxTare3.Controls.Add(this.labelControltvid3);
            this.groupBoxTare3.Controls.Add(this.mTare3TargetSmallest);
            this.groupBoxTare3.Controls.Add(this.checkEditTareVesselUsed3);
            this.groupBoxTare3.Controls.Add(this.unitLabel6);
            this.groupBoxTare3.Controls.Add(this.mTare3MinWeight);
            this.groupBoxTare3.Controls.Add(this.unitLabel5);
            this.groupBoxTare3.Controls.Add(this.mTSTare3Less);
            this.groupBoxTare3.Controls.Add(this.textEditTare3MinWeight);
            this.groupBoxTare3.Controls.Add(this.textEditTare3Tare);
            this.groupBoxTare3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxTare3.Location = new System.Drawing.Point(613, 11);
            this.groupBoxTare3.Name = "groupBoxTare3";
            this.groupBoxTare3.Size = new System.Drawing.Size(295, 203);
            this.groupBoxTare3.TabIndex = 21;
            this.groupBoxTare3.TabStop = false;
            this.groupBoxTare3.Text = "Tare 3";
            // 
            // textEditTare3TargetSmallest
            // 
            this.textEditTare3TargetSmallest.Location = new System.Drawing.Point(167, 47);
            this.textEditTare3TargetSmallest.Name = "textEditTare3TargetSmallest";
            this.textEditTare3TargetSmallest.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditTare3TargetSmallest.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditTare3TargetSmallest.Size = new System.Drawing.Size(105, 20);
            this.textEditTare3TargetSmallest.TabIndex = 38;
            // 
            // unitLabel9
            // 
            this.unitLabel9.Location = new System.Drawing.Point(278, 50);
            this.unitLabel9.Name = "unitLabel9";
            this.unitLabel9.Size = new System.Drawing.Size(6, 13);
            this.unitLabel9.TabIndex = 43;
            this.unitLabel9.Text = "g";
            // 
            // textEditTareVesselDesc3
            // 
            this.textEditTareVesselDesc3.Location = new System.Drawing.Point(137, 168);
            this.textEditTareVesselDesc3.Name = "textEditTareVesselDesc3";
            this.textEditTareVesselDesc3.Properties.MaxLength = 50;
            this.textEditTareVesselDesc3.Size = new System.Drawing.Size(145, 20);
            this.textEditTareVesselDesc3.TabIndex = 41;
            // 
            // labelControltvd3
            // 
            this.labelControltvd3.Location = new System.Drawing.Point(18, 171);
            this.labelControltvd3.Name = "labelControltvd3";
            this.labelControltvd3.Size = new System.Drawing.Size(115, 13);
            this.labelControltvd3.TabIndex = 40;
            this.labelControltvd3.Text = "Tare Vessel Description:";
            // 
            // textEditTareVesselID3
            // 
            this.textEditTareVesselID3.Location = new System.Drawing.Point(137, 141);
            this.textEditTareVesselID3.Name = "textEditTareVesselID3";
            this.textEditTareVesselID3.Properties.MaxLength = 25;
            this.textEditTareVesselID3.Size = new System.Drawing.Size(145, 20);
            this.textEditTareVesselID3.TabIndex = 39;
            // 
            // labelControltvid3
            // 
            this.labelControltvid3.Location = new System.Drawing.Point(18, 144);
            this.labelControltvid3.Name = "labelControltvid3";
            this.labelControltvid3.Size = new System.Drawing.Size(73, 13);
            this.labelControltvid3.TabIndex = 38;
            this.labelControltvid3.Text = "Tare Vessel ID:";
            // 
            // mTare3TargetSmallest
            // 
            this.mTare3TargetSmallest.Location = new System.Drawing.Point(18, 50);
            this.mTare3TargetSmallest.Name = "mTare3TargetSmallest";
            this.mTare3TargetSmallest.Size = new System.Drawing.Size(131, 13);
            this.mTare3TargetSmallest.TabIndex = 36;
            this.mTare3TargetSmallest.Text = "Target Smallest Net Weight";
            // 
            // checkEditTareVesselUsed3
            // 
            this.checkEditTareVesselUsed3.Location = new System.Drawing.Point(18, 114);
            this.checkEditTareVesselUsed3.Name = "checkEditTareVesselUsed3";
            this.checkEditTareVesselUsed3.Properties.Caption = "Tare Vessel Used";
            this.checkEditTareVesselUsed3.Size = new System.Drawing.Size(129, 18);
            this.checkEditTareVesselUsed3.TabIndex = 37;
            this.checkEditTareVesselUsed3.CheckedChanged += new System.EventHandler(this.CheckEditTareVesselUsed3_CheckedChanged);
            // 
            // unitLabel6
            // 
            this.unitLabel6.Location = new System.Drawing.Point(278, 76);
            this.unitLabel6.Name = "unitLabel6";
            this.unitLabel6.Size = new System.Drawing.Size(6, 13);
            this.unitLabel6.TabIndex = 36;
            this.unitLabel6.Text = "g";
            // 
            // mTare3MinWeight
            // 
            this.mTare3MinWeight.Location = new System.Drawing.Point(18, 76);
            this.mTare3MinWeight.Name = "mTare3MinWeight";
            this.mTare3MinWeight.Size = new System.Drawing.Size(56, 13);
            this.mTare3MinWeight.TabIndex = 32;
            this.mTare3MinWeight.Text = "Test Load *";
            // 
            // unitLabel5
            // 
            this.unitLabel5.Location = new System.Drawing.Point(278, 24);
            this.unitLabel5.Name = "unitLabel5";
            this.unitLabel5.Size = new System.Drawing.Size(6, 13);
            this.unitLabel5.TabIndex = 35;
            this.unitLabel5.Text = "g";
            // 
            // mTSTare3Less
            // 
            this.mTSTare3Less.Location = new System.Drawing.Point(18, 24);
            this.mTSTare3Less.Name = "mTSTare3Less";
            this.mTSTare3Less.Size = new System.Drawing.Size(41, 13);
            this.mTSTare3Less.TabIndex = 31;
            this.mTSTare3Less.Text = "Tare <=";
            // 
            // textEditTare3MinWeight
            // 
            this.textEditTare3MinWeight.Location = new System.Drawing.Point(167, 73);
            this.textEditTare3MinWeight.Name = "textEditTare3MinWeight";
            this.textEditTare3MinWeight.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditTare3MinWeight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditTare3MinWeight.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare3MinWeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare3MinWeight.Size = new System.Drawing.Size(105, 20);
            this.textEditTare3MinWeight.TabIndex = 34;
            this.textEditTare3MinWeight.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.TareMinWeightFormatEditValue);
            this.textEditTare3MinWeight.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            this.textEditTare3MinWeight.Leave += new System.EventHandler(this.TextEditTareMinWeight_Leave);
            this.textEditTare3MinWeight.Enter += new System.EventHandler(this.TextEditTareMinWeight_Enter);
            this.textEditTare3MinWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPressForDecimalInput);
            // 
            // textEditTare3Tare
            // 
            this.textEditTare3Tare.Location = new System.Drawing.Point(167, 21);
            this.textEditTare3Tare.Name = "textEditTare3Tare";
            this.textEditTare3Tare.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditTare3Tare.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditTare3Tare.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare3Tare.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare3Tare.Size = new System.Drawing.Size(105, 20);
            this.textEditTare3Tare.TabIndex = 33;
            this.textEditTare3Tare.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.TareMinWeightFormatEditValue);
            this.textEditTare3Tare.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            this.textEditTare3Tare.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.TextEdit_EditValueChanging);
            this.textEditTare3Tare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPressForDecimalInput);
            // 
            // groupBoxTare2
            // 
            this.groupBoxTare2.Controls.Add(this.textEditTare2TargetSmallest);
            this.groupBoxTare2.Controls.Add(this.unitLabel8);
            this.groupBoxTare2.Controls.Add(this.textEditTareVesselDesc2);
            this.groupBoxTare2.Controls.Add(this.labelControltvd2);
            this.groupBoxTare2.Controls.Add(this.textEditTareVesselID2);
            this.groupBoxTare2.Controls.Add(this.mTare2TargetSmallest);
            this.groupBoxTare2.Controls.Add(this.labelControltvid2);
            this.groupBoxTare2.Controls.Add(this.checkEditTareVesselUsed2);
            this.groupBoxTare2.Controls.Add(this.unitLabel4);
            this.groupBoxTare2.Controls.Add(this.unitLabel3);
            this.groupBoxTare2.Controls.Add(this.mTare2MinWeight);
            this.groupBoxTare2.Controls.Add(this.mTSTare2Less);
            this.groupBoxTare2.Controls.Add(this.textEditTare2MinWeight);
            this.groupBoxTare2.Controls.Add(this.textEditTare2Tare);
            this.groupBoxTare2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxTare2.Location = new System.Drawing.Point(312, 11);
            this.groupBoxTare2.Name = "groupBoxTare2";
            this.groupBoxTare2.Size = new System.Drawing.Size(295, 203);
            this.groupBoxTare2.TabIndex = 20;
            this.groupBoxTare2.TabStop = false;
            this.groupBoxTare2.Text = "Tare 2";
            // 
            // textEditTare2TargetSmallest
            // 
            this.textEditTare2TargetSmallest.Location = new System.Drawing.Point(167, 47);
            this.textEditTare2TargetSmallest.Name = "textEditTare2TargetSmallest";
            this.textEditTare2TargetSmallest.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditTare2TargetSmallest.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditTare2TargetSmallest.Size = new System.Drawing.Size(105, 20);
            this.textEditTare2TargetSmallest.TabIndex = 27;
            // 
            // unitLabel8
            // 
            this.unitLabel8.Location = new System.Drawing.Point(278, 50);
            this.unitLabel8.Name = "unitLabel8";
            this.unitLabel8.Size = new System.Drawing.Size(6, 13);
            this.unitLabel8.TabIndex = 37;
            this.unitLabel8.Text = "g";
            // 
            // textEditTareVesselDesc2
            // 
            this.textEditTareVesselDesc2.Location = new System.Drawing.Point(137, 168);
            this.textEditTareVesselDesc2.Name = "textEditTareVesselDesc2";
            this.textEditTareVesselDesc2.Properties.MaxLength = 50;
            this.textEditTareVesselDesc2.Size = new System.Drawing.Size(145, 20);
            this.textEditTareVesselDesc2.TabIndex = 35;
            // 
            // labelControltvd2
            // 
            this.labelControltvd2.Location = new System.Drawing.Point(19, 171);
            this.labelControltvd2.Name = "labelControltvd2";
            this.labelControltvd2.Size = new System.Drawing.Size(115, 13);
            this.labelControltvd2.TabIndex = 34;
            this.labelControltvd2.Text = "Tare Vessel Description:";
            // 
            // textEditTareVesselID2
            // 
            this.textEditTareVesselID2.Location = new System.Drawing.Point(137, 141);
            this.textEditTareVesselID2.Name = "textEditTareVesselID2";
            this.textEditTareVesselID2.Properties.MaxLength = 25;
            this.textEditTareVesselID2.Size = new System.Drawing.Size(145, 20);
            this.textEditTareVesselID2.TabIndex = 33;
            // 
            // mTare2TargetSmallest
            // 
            this.mTare2TargetSmallest.Location = new System.Drawing.Point(19, 50);
            this.mTare2TargetSmallest.Name = "mTare2TargetSmallest";
            this.mTare2TargetSmallest.Size = new System.Drawing.Size(131, 13);
            this.mTare2TargetSmallest.TabIndex = 25;
            this.mTare2TargetSmallest.Text = "Target Smallest Net Weight";
            // 
            // labelControltvid2
            // 
            this.labelControltvid2.Location = new System.Drawing.Point(19, 144);
            this.labelControltvid2.Name = "labelControltvid2";
            this.labelControltvid2.Size = new System.Drawing.Size(73, 13);
            this.labelControltvid2.TabIndex = 32;
            this.labelControltvid2.Text = "Tare Vessel ID:";
            // 
            // checkEditTareVesselUsed2
            // 
            this.checkEditTareVesselUsed2.Location = new System.Drawing.Point(19, 114);
            this.checkEditTareVesselUsed2.Name = "checkEditTareVesselUsed2";
            this.checkEditTareVesselUsed2.Properties.Caption = "Tare Vessel Used";
            this.checkEditTareVesselUsed2.Size = new System.Drawing.Size(129, 18);
            this.checkEditTareVesselUsed2.TabIndex = 31;
            this.checkEditTareVesselUsed2.CheckedChanged += new System.EventHandler(this.CheckEditTareVesselUsed2_CheckedChanged);
            // 
            // unitLabel4
            // 
            this.unitLabel4.Location = new System.Drawing.Point(278, 76);
            this.unitLabel4.Name = "unitLabel4";
            this.unitLabel4.Size = new System.Drawing.Size(6, 13);
            this.unitLabel4.TabIndex = 30;
            this.unitLabel4.Text = "g";
            // 
            // unitLabel3
            // 
            this.unitLabel3.Location = new System.Drawing.Point(278, 24);
            this.unitLabel3.Name = "unitLabel3";
            this.unitLabel3.Size = new System.Drawing.Size(6, 13);
            this.unitLabel3.TabIndex = 29;
            this.unitLabel3.Text = "g";
            // 
            // mTare2MinWeight
            // 
            this.mTare2MinWeight.Location = new System.Drawing.Point(19, 76);
            this.mTare2MinWeight.Name = "mTare2MinWeight";
            this.mTare2MinWeight.Size = new System.Drawing.Size(56, 13);
            this.mTare2MinWeight.TabIndex = 26;
            this.mTare2MinWeight.Text = "Test Load *";
            // 
            // mTSTare2Less
            // 
            this.mTSTare2Less.Location = new System.Drawing.Point(19, 24);
            this.mTSTare2Less.Name = "mTSTare2Less";
            this.mTSTare2Less.Size = new System.Drawing.Size(41, 13);
            this.mTSTare2Less.TabIndex = 25;
            this.mTSTare2Less.Text = "Tare <=";
            // 
            // textEditTare2MinWeight
            // 
            this.textEditTare2MinWeight.Location = new System.Drawing.Point(167, 73);
            this.textEditTare2MinWeight.Name = "textEditTare2MinWeight";
            this.textEditTare2MinWeight.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditTare2MinWeight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditTare2MinWeight.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare2MinWeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare2MinWeight.Size = new System.Drawing.Size(105, 20);
            this.textEditTare2MinWeight.TabIndex = 28;
            this.textEditTare2MinWeight.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.TareMinWeightFormatEditValue);
            this.textEditTare2MinWeight.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            this.textEditTare2MinWeight.Leave += new System.EventHandler(this.TextEditTareMinWeight_Leave);
            this.textEditTare2MinWeight.Enter += new System.EventHandler(this.TextEditTareMinWeight_Enter);
            this.textEditTare2MinWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPressForDecimalInput);
            // 
            // textEditTare2Tare
            // 
            this.textEditTare2Tare.Location = new System.Drawing.Point(167, 21);
            this.textEditTare2Tare.Name = "textEditTare2Tare";
            this.textEditTare2Tare.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditTare2Tare.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditTare2Tare.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare2Tare.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare2Tare.Size = new System.Drawing.Size(105, 20);
            this.textEditTare2Tare.TabIndex = 27;
            this.textEditTare2Tare.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.TareMinWeightFormatEditValue);
            this.textEditTare2Tare.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            this.textEditTare2Tare.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.TextEdit_EditValueChanging);
            this.textEditTare2Tare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPressForDecimalInput);
            // 
            // groupBoxTare1
            // 
            this.groupBoxTare1.Controls.Add(this.unitLabel7);
            this.groupBoxTare1.Controls.Add(this.textEditTareVesselDesc1);
            this.groupBoxTare1.Controls.Add(this.labelControltvd1);
            this.groupBoxTare1.Controls.Add(this.textEditTare1TargetSmallest);
            this.groupBoxTare1.Controls.Add(this.textEditTareVesselID1);
            this.groupBoxTare1.Controls.Add(this.mTare1TargetSmallest);
            this.groupBoxTare1.Controls.Add(this.labelControltvid1);
            this.groupBoxTare1.Controls.Add(this.checkEditTareVesselUsed1);
            this.groupBoxTare1.Controls.Add(this.textEditTare1MinWeight);
            this.groupBoxTare1.Controls.Add(this.unitLabel2);
            this.groupBoxTare1.Controls.Add(this.mTSTare1Less);
            this.groupBoxTare1.Controls.Add(this.unitLabel1);
            this.groupBoxTare1.Controls.Add(this.mTare1MinWeight);
            this.groupBoxTare1.Controls.Add(this.textEditTare1Tare);
            this.groupBoxTare1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxTare1.Location = new System.Drawing.Point(11, 11);
            this.groupBoxTare1.Name = "groupBoxTare1";
            this.groupBoxTare1.Size = new System.Drawing.Size(295, 203);
            this.groupBoxTare1.TabIndex = 19;
            this.groupBoxTare1.TabStop = false;
            this.groupBoxTare1.Text = "Tare 1";
            // 
            // unitLabel7
            // 
            this.unitLabel7.Location = new System.Drawing.Point(278, 50);
            this.unitLabel7.Name = "unitLabel7";
            this.unitLabel7.Size = new System.Drawing.Size(6, 13);
            this.unitLabel7.TabIndex = 26;
            this.unitLabel7.Text = "g";
            // 
            // textEditTareVesselDesc1
            // 
            this.textEditTareVesselDesc1.Location = new System.Drawing.Point(137, 168);
            this.textEditTareVesselDesc1.Name = "textEditTareVesselDesc1";
            this.textEditTareVesselDesc1.Properties.MaxLength = 50;
            this.textEditTareVesselDesc1.Size = new System.Drawing.Size(145, 20);
            this.textEditTareVesselDesc1.TabIndex = 23;
            // 
            // labelControltvd1
            // 
            this.labelControltvd1.Location = new System.Drawing.Point(18, 171);
            this.labelControltvd1.Name = "labelControltvd1";
            this.labelControltvd1.Size = new System.Drawing.Size(115, 13);
            this.labelControltvd1.TabIndex = 22;
            this.labelControltvd1.Text = "Tare Vessel Description:";
            // 
            // textEditTare1TargetSmallest
            // 
            this.textEditTare1TargetSmallest.Location = new System.Drawing.Point(167, 47);
            this.textEditTare1TargetSmallest.Name = "textEditTare1TargetSmallest";
            this.textEditTare1TargetSmallest.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditTare1TargetSmallest.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditTare1TargetSmallest.Size = new System.Drawing.Size(105, 20);
            this.textEditTare1TargetSmallest.TabIndex = 25;
            // 
            // textEditTareVesselID1
            // 
            this.textEditTareVesselID1.Location = new System.Drawing.Point(137, 141);
            this.textEditTareVesselID1.Name = "textEditTareVesselID1";
            this.textEditTareVesselID1.Properties.MaxLength = 25;
            this.textEditTareVesselID1.Size = new System.Drawing.Size(145, 20);
            this.textEditTareVesselID1.TabIndex = 21;
            // 
            // mTare1TargetSmallest
            // 
            this.mTare1TargetSmallest.Location = new System.Drawing.Point(18, 50);
            this.mTare1TargetSmallest.Name = "mTare1TargetSmallest";
            this.mTare1TargetSmallest.Size = new System.Drawing.Size(131, 13);
            this.mTare1TargetSmallest.TabIndex = 24;
            this.mTare1TargetSmallest.Text = "Target Smallest Net Weight";
            // 
            // labelControltvid1
            // 
            this.labelControltvid1.Location = new System.Drawing.Point(18, 144);
            this.labelControltvid1.Name = "labelControltvid1";
            this.labelControltvid1.Size = new System.Drawing.Size(73, 13);
            this.labelControltvid1.TabIndex = 20;
            this.labelControltvid1.Text = "Tare Vessel ID:";
            // 
            // checkEditTareVesselUsed1
            // 
            this.checkEditTareVesselUsed1.Location = new System.Drawing.Point(18, 114);
            this.checkEditTareVesselUsed1.Name = "checkEditTareVesselUsed1";
            this.checkEditTareVesselUsed1.Properties.Caption = "Tare Vessel Used";
            this.checkEditTareVesselUsed1.Size = new System.Drawing.Size(129, 18);
            this.checkEditTareVesselUsed1.TabIndex = 19;
            this.checkEditTareVesselUsed1.CheckedChanged += new System.EventHandler(this.CheckEditTareVesselUsed1_CheckedChanged);
            // 
            // textEditTare1MinWeight
            // 
            this.textEditTare1MinWeight.Location = new System.Drawing.Point(167, 73);
            this.textEditTare1MinWeight.Name = "textEditTare1MinWeight";
            this.textEditTare1MinWeight.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditTare1MinWeight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditTare1MinWeight.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare1MinWeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare1MinWeight.Size = new System.Drawing.Size(105, 20);
            this.textEditTare1MinWeight.TabIndex = 16;
            this.textEditTare1MinWeight.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.TareMinWeightFormatEditValue);
            this.textEditTare1MinWeight.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            this.textEditTare1MinWeight.Leave += new System.EventHandler(this.TextEditTareMinWeight_Leave);
            this.textEditTare1MinWeight.Enter += new System.EventHandler(this.TextEditTareMinWeight_Enter);
            this.textEditTare1MinWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPressForDecimalInput);
            // 
            // unitLabel2
            // 
            this.unitLabel2.Location = new System.Drawing.Point(278, 76);
            this.unitLabel2.Name = "unitLabel2";
            this.unitLabel2.Size = new System.Drawing.Size(6, 13);
            this.unitLabel2.TabIndex = 18;
            this.unitLabel2.Text = "g";
            // 
            // mTSTare1Less
            // 
            this.mTSTare1Less.Location = new System.Drawing.Point(18, 24);
            this.mTSTare1Less.Name = "mTSTare1Less";
            this.mTSTare1Less.Size = new System.Drawing.Size(41, 13);
            this.mTSTare1Less.TabIndex = 11;
            this.mTSTare1Less.Text = "Tare <=";
            // 
            // unitLabel1
            // 
            this.unitLabel1.Location = new System.Drawing.Point(278, 24);
            this.unitLabel1.Name = "unitLabel1";
            this.unitLabel1.Size = new System.Drawing.Size(6, 13);
            this.unitLabel1.TabIndex = 17;
            this.unitLabel1.Text = "g";
            // 
            // mTare1MinWeight
            // 
            this.mTare1MinWeight.Location = new System.Drawing.Point(18, 76);
            this.mTare1MinWeight.Name = "mTare1MinWeight";
            this.mTare1MinWeight.Size = new System.Drawing.Size(56, 13);
            this.mTare1MinWeight.TabIndex = 14;
            this.mTare1MinWeight.Text = "Test Load *";
            // 
            // textEditTare1Tare
            // 
            this.textEditTare1Tare.Location = new System.Drawing.Point(167, 21);
            this.textEditTare1Tare.Name = "textEditTare1Tare";
            this.textEditTare1Tare.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditTare1Tare.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditTare1Tare.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare1Tare.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditTare1Tare.Size = new System.Drawing.Size(105, 20);
            this.textEditTare1Tare.TabIndex = 15;
            this.textEditTare1Tare.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.TareMinWeightFormatEditValue);
            this.textEditTare1Tare.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            this.textEditTare1Tare.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.TextEdit_EditValueChanging);
            this.textEditTare1Tare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPressForDecimalInput);
            // 
            // mTSTare1GlassTest
            // 
            this.mTSTare1GlassTest.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSTare1GlassTest.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTSTare1GlassTest.Enabled = false;
            this.mTSTare1GlassTest.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.mTSTare1GlassTest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mTSTare1GlassTest.GlowColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mTSTare1GlassTest.InnerBorderColor = System.Drawing.Color.White;
            this.mTSTare1GlassTest.Location = new System.Drawing.Point(8, 8);
            this.mTSTare1GlassTest.Name = "mTSTare1GlassTest";
            this.mTSTare1GlassTest.OuterBorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mTSTare1GlassTest.Size = new System.Drawing.Size(919, 32);
            this.mTSTare1GlassTest.TabIndex = 12;
            this.mTSTare1GlassTest.Text = "Test";
            this.mTSTare1GlassTest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkButtonSettingsUnlock
            // 
            this.checkButtonSettingsUnlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkButtonSettingsUnlock.Image = ((System.Drawing.Image)(resources.GetObject("checkButtonSettingsUnlock.Image")));
            this.checkButtonSettingsUnlock.Location = new System.Drawing.Point(920, 3);
            this.checkButtonSettingsUnlock.Name = "checkButtonSettingsUnlock";
            this.checkButtonSettingsUnlock.Size = new System.Drawing.Size(135, 23);
            this.checkButtonSettingsUnlock.TabIndex = 7;
            this.checkButtonSettingsUnlock.Text = "Settings Unlocked";
            this.checkButtonSettingsUnlock.CheckedChanged += new System.EventHandler(this.CheckButtonSettingsLock_CheckedChanged);
            // 
            // textEditMethodName
            // 
            this.textEditMethodName.EditValue = "";
            this.textEditMethodName.Location = new System.Drawing.Point(119, 3);
            this.textEditMethodName.Name = "textEditMethodName";
            this.textEditMethodName.Size = new System.Drawing.Size(199, 20);
            this.textEditMethodName.TabIndex = 1;
            // 
            // mTSMethodName
            // 
            this.mTSMethodName.Location = new System.Drawing.Point(3, 6);
            this.mTSMethodName.Name = "mTSMethodName";
            this.mTSMethodName.Size = new System.Drawing.Size(66, 13);
            this.mTSMethodName.TabIndex = 0;
            this.mTSMethodName.Text = "Method Name";
            // 
            // USP41TareSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControlSettings);
            this.Name = "USP41TareSettings";
            this.Size = new System.Drawing.Size(1064, 649);
            this.xtraScrollableControlSettings.ResumeLayout(false);
            this.xtraScrollableControlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabSettings)).EndInit();
            this.xtraTabSettings.ResumeLayout(false);
            this.settingsTabBalanceConfiguration.ResumeLayout(false);
            this.xtraScrollableControl3.ResumeLayout(false);
            this.xtraScrollableControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalModel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalAssetNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditManufacturer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBridgeSerial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBridgeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalSerial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTerminalType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRepeatability.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAutoZero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditValueRelease.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEnvironment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWeighingMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditBalanceFamily.Properties)).EndInit();
            this.settingsTabTestParameters.ResumeLayout(false);
            this.xtraScrollableControl4.ResumeLayout(false);
            this.xtraScrollableControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseCMV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWeightSet.Properties)).EndInit();
            this.groupBoxTestSelection.ResumeLayout(false);
            this.groupBoxTestSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLinearityTestPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSensitivity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLinearity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEccentricity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRepeatability.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAsLeftAsFound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNumberOfTares.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTestCycles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditRelativeError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditExpansionFactor.Properties)).EndInit();
            this.settingsTabTest.ResumeLayout(false);
            this.xtraScrollableControl5.ResumeLayout(false);
            this.xtraScrollableControl5.PerformLayout();
            this.groupBoxTare3.ResumeLayout(false);
            this.groupBoxTare3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare3TargetSmallest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselDesc3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselID3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTareVesselUsed3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare3MinWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare3Tare.Properties)).EndInit();
            this.groupBoxTare2.ResumeLayout(false);
            this.groupBoxTare2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare2TargetSmallest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselID2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTareVesselUsed2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare2MinWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare2Tare.Properties)).EndInit();
            this.groupBoxTare1.ResumeLayout(false);
            this.groupBoxTare1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselDesc1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare1TargetSmallest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTareVesselID1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTareVesselUsed1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare1MinWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTare1Tare.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMethodName.Properties)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
