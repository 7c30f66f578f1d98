namespace LARSII
{
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;

    public partial class MainForm
    {


        #region Component Designer generated code

        /// <summary>
        /// Initialisiert alle Komponenten des Designers.
        /// </summary>
        private void InitializeComponentPart2()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            // 
            // adjustSensor
            // 
            this.adjustSensor.Name = "adjustSensor";
            this.adjustSensor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AdjustSensor_ItemClick);
            // 
            // adjustFine
            // 
            this.adjustFine.Caption = "Fine Adjustment";
            this.adjustFine.Id = 40;
            this.adjustFine.ImageIndex = 72;
            this.adjustFine.LargeImageIndex = 72;
            this.adjustFine.Name = "adjustFine";
            this.adjustFine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AdjustFine_ItemClick);
            // 
            // adjustCombi
            // 
            this.adjustCombi.Caption = "Weighing Module Combi Adjustment";
            this.adjustCombi.Id = 41;
            this.adjustCombi.ImageIndex = 74;
            this.adjustCombi.LargeImageIndex = 74;
            this.adjustCombi.Name = "adjustCombi";
            this.adjustCombi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AdjustCombi_ItemClick);
            // 
            // testStandardEccentricity
            // 
            this.testStandardEccentricity.Caption = "Standard";
            this.testStandardEccentricity.Id = 105;
            this.testStandardEccentricity.ImageIndex = 57;
            this.testStandardEccentricity.LargeImageIndex = 57;
            this.testStandardEccentricity.Name = "testStandardEccentricity";
            this.testStandardEccentricity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TestStandardEccentricity_ItemClick);
            // 
            // testSensitivity
            // 
            this.testSensitivity.Caption = "Sensitivity";
            this.testSensitivity.Id = 44;
            this.testSensitivity.ImageIndex = 59;
            this.testSensitivity.LargeImageIndex = 59;
            this.testSensitivity.Name = "testSensitivity";
            this.testSensitivity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TestSensitivity_ItemClick);
            // 
            // testLinearityAbsolute
            // 
            this.testLinearityAbsolute.Caption = "Absolute";
            this.testLinearityAbsolute.Id = 45;
            this.testLinearityAbsolute.ImageIndex = 84;
            this.testLinearityAbsolute.LargeImageIndex = 84;
            this.testLinearityAbsolute.Name = "testLinearityAbsolute";
            this.testLinearityAbsolute.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TestLinearityAbsolute_ItemClick);
            // 
            // testLinearityDifferential
            // 
            this.testLinearityDifferential.Caption = "Differential";
            this.testLinearityDifferential.Id = 46;
            this.testLinearityDifferential.ImageIndex = 83;
            this.testLinearityDifferential.LargeImageIndex = 83;
            this.testLinearityDifferential.Name = "testLinearityDifferential";
            this.testLinearityDifferential.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TestLinearityDifferential_ItemClick);
            // 
            // testDeviceTemp
            // 
            this.testDeviceTemp.Caption = "Device Temperature";
            this.testDeviceTemp.Id = 47;
            this.testDeviceTemp.ImageIndex = 62;
            this.testDeviceTemp.LargeImageIndex = 62;
            this.testDeviceTemp.Name = "testDeviceTemp";
            this.testDeviceTemp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TestDeviceTemp_ItemClick);
            // 
            // testComparator
            // 
            this.testComparator.Caption = "Repeatability ABA";
            this.testComparator.Id = 110;
            this.testComparator.ImageIndex = 63;
            this.testComparator.LargeImageIndex = 63;
            this.testComparator.Name = "testComparator";
            this.testComparator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TestComparator_ItemClick);
            // 
            // testCalibrationMotorDown
            // 
            this.testCalibrationMotorDown.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.testCalibrationMotorDown.Caption = "Calibration Motor Down";
            this.testCalibrationMotorDown.Id = 49;
            this.testCalibrationMotorDown.ImageIndex = 65;
            this.testCalibrationMotorDown.LargeImageIndex = 65;
            this.testCalibrationMotorDown.Name = "testCalibrationMotorDown";
            this.testCalibrationMotorDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TestCalibrationMotorDown_ItemClick);
            // 
            // testDoorOpen
            // 
            this.testDoorOpen.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.testDoorOpen.Caption = "Door Open";
            this.testDoorOpen.Id = 51;
            this.testDoorOpen.ImageIndex = 68;
            this.testDoorOpen.LargeImageIndex = 68;
            this.testDoorOpen.Name = "testDoorOpen";
            this.testDoorOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DoorOpen_ItemClick);
            // 
            // testDoorOpenLeft
            // 
            this.testDoorOpenLeft.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.testDoorOpenLeft.Caption = "Door Open Left";
            this.testDoorOpenLeft.Id = 51;
            this.testDoorOpenLeft.ImageIndex = 146;
            this.testDoorOpenLeft.LargeImageIndex = 137;
            this.testDoorOpenLeft.Name = "testDoorOpenLeft";
            this.testDoorOpenLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.testDoorOpenLeft_ItemClick);
            // 
            // testDoorOpenRight
            // 
            this.testDoorOpenRight.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.testDoorOpenRight.Caption = "Door Open Right";
            this.testDoorOpenRight.Id = 51;
            this.testDoorOpenRight.ImageIndex = 68;
            this.testDoorOpenRight.LargeImageIndex = 68;
            this.testDoorOpenRight.Name = "testDoorOpenRight";
            this.testDoorOpenRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.testDoorOpenRight_ItemClick);
            // 
            // testMinWeighOffline
            // 
            this.testMinWeighOffline.Caption = "Offline";
            this.testMinWeighOffline.Id = 53;
            this.testMinWeighOffline.ImageIndex = 78;
            this.testMinWeighOffline.LargeImageIndex = 78;
            this.testMinWeighOffline.Name = "testMinWeighOffline";
            this.testMinWeighOffline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TestMinWeighOffline_ItemClick);
            // 
            // testMinWeighOnline
            // 
            this.testMinWeighOnline.Caption = "Online";
            this.testMinWeighOnline.Id = 54;
            this.testMinWeighOnline.ImageIndex = 77;
            this.testMinWeighOnline.LargeImageIndex = 77;
            this.testMinWeighOnline.Name = "testMinWeighOnline";
            this.testMinWeighOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TestMinWeighOnline_ItemClick);
            // 
            // testTempCalibration
            // 
            this.testTempCalibration.Caption = "Temperature Calibration";
            this.testTempCalibration.Id = 55;
            this.testTempCalibration.ImageIndex = 64;
            this.testTempCalibration.LargeImageIndex = 64;
            this.testTempCalibration.Name = "testTempCalibration";
            // 
            // dataClearTempData
            // 
            this.dataClearTempData.Caption = "Clear Temp. Cal. Data";
            this.dataClearTempData.Id = 56;
            this.dataClearTempData.ImageIndex = 52;
            this.dataClearTempData.LargeImageIndex = 52;
            this.dataClearTempData.Name = "dataClearTempData";
            this.dataClearTempData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataClearTempData_ItemClick);
            // 
            // toolsDeviceInterface
            // 
            this.toolsDeviceInterface.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.toolsDeviceInterface.Caption = "Device Interface";
            this.toolsDeviceInterface.Id = 57;
            this.toolsDeviceInterface.ImageIndex = 44;
            this.toolsDeviceInterface.LargeImageIndex = 44;
            this.toolsDeviceInterface.Name = "toolsDeviceInterface";
            this.toolsDeviceInterface.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolsDeviceInterface_ItemClick);
            // 
            // toolsLiveUpdate
            // 
            this.toolsLiveUpdate.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.toolsLiveUpdate.Caption = "Live Update";
            this.toolsLiveUpdate.Id = 58;
            this.toolsLiveUpdate.ImageIndex = 43;
            this.toolsLiveUpdate.LargeImageIndex = 43;
            this.toolsLiveUpdate.Name = "toolsLiveUpdate";
            this.toolsLiveUpdate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.toolsLiveUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolsLiveUpdate_ItemClick);
            // 
            // toolsHistory
            // 
            this.toolsHistory.Caption = "History";
            this.toolsHistory.Id = 61;
            this.toolsHistory.ImageIndex = 32;
            this.toolsHistory.LargeImageIndex = 32;
            this.toolsHistory.Name = "toolsHistory";
            this.toolsHistory.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.toolsHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolsHistory_ItemClick);
            // 
            // toolsTestEquipment
            // 
            this.toolsTestEquipment.Caption = "Test Equipment";
            this.toolsTestEquipment.Id = 62;
            this.toolsTestEquipment.ImageIndex = 45;
            this.toolsTestEquipment.LargeImageIndex = 45;
            this.toolsTestEquipment.Name = "toolsTestEquipment";
            this.toolsTestEquipment.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.toolsTestEquipment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolsTestEquipment_ItemClick);
            // 
            // statusLink
            // 
            this.statusLink.Caption = "Link: Disconnected";
            this.statusLink.Id = 63;
            this.statusLink.Name = "statusLink";
            this.statusLink.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // statusBalanceType
            // 
            this.statusBalanceType.Caption = "Device Type: ";
            this.statusBalanceType.Id = 64;
            this.statusBalanceType.Name = "statusBalanceType";
            this.statusBalanceType.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // statusMode
            // 
            this.statusMode.Caption = "Mode: ";
            this.statusMode.Id = 65;
            this.statusMode.Name = "statusMode";
            this.statusMode.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // statusUserLevel
            // 
            this.statusUserLevel.Caption = "User Level: Basic";
            this.statusUserLevel.Id = 66;
            this.statusUserLevel.Name = "statusUserLevel";
            this.statusUserLevel.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // statusConnect
            // 
            this.statusConnect.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.statusConnect.Caption = "Connect";
            this.statusConnect.Id = 67;
            this.statusConnect.ImageIndex = 3;
            this.statusConnect.LargeImageIndex = 3;
            this.statusConnect.Name = "statusConnect";
            this.statusConnect.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem1.Text = "Connect";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.statusConnect.SuperTip = superToolTip1;
            this.statusConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.QuickConnectDisconnect_ItemClick);
            // 
            // homeSwitchMode
            // 
            this.homeSwitchMode.Caption = "Switch Mode";
            this.homeSwitchMode.Id = 73;
            this.homeSwitchMode.ImageIndex = 33;
            this.homeSwitchMode.LargeImageIndex = 33;
            this.homeSwitchMode.Name = "homeSwitchMode";
            this.homeSwitchMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeSwitchMode_ItemClick);
            // 
            // homeCut
            // 
            this.homeCut.Caption = "Cut";
            this.homeCut.Id = 74;
            this.homeCut.ImageIndex = 5;
            this.homeCut.LargeImageIndex = 5;
            this.homeCut.Name = "homeCut";
            this.homeCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeCut_ItemClick);
            // 
            // testLinearity
            // 
            this.testLinearity.Caption = "Linearity";
            this.testLinearity.Id = 78;
            this.testLinearity.ImageIndex = 60;
            this.testLinearity.LargeImageIndex = 60;
            this.testLinearity.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.testLinearityAbsolute),
            new DevExpress.XtraBars.LinkPersistInfo(this.testLinearityDifferential)});
            this.testLinearity.Name = "testLinearity";
            // 
            // testMinWeigh
            // 
            this.testMinWeigh.Caption = "MinWeigh";
            this.testMinWeigh.Id = 80;
            this.testMinWeigh.ImageIndex = 61;
            this.testMinWeigh.LargeImageIndex = 61;
            this.testMinWeigh.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.testMinWeighOnline),
            new DevExpress.XtraBars.LinkPersistInfo(this.testMinWeighOffline)});
            this.testMinWeigh.Name = "testMinWeigh";
            // 
            // adjustSensitivity
            // 
            this.adjustSensitivity.Caption = "Sensitivity";
            this.adjustSensitivity.Id = 82;
            this.adjustSensitivity.ImageIndex = 71;
            this.adjustSensitivity.LargeImageIndex = 71;
            this.adjustSensitivity.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.adjustSensitivityInternal),
            new DevExpress.XtraBars.LinkPersistInfo(this.adjustSensitivityExternal)});
            this.adjustSensitivity.Name = "adjustSensitivity";
            // 
            // dataClearCounters
            // 
            this.dataClearCounters.Caption = "Clear Counters";
            this.dataClearCounters.Id = 83;
            this.dataClearCounters.ImageIndex = 49;
            this.dataClearCounters.LargeImageIndex = 49;
            this.dataClearCounters.Name = "dataClearCounters";
            this.dataClearCounters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataClearCounters_ItemClick);
            // 
            // headerChangeUILevel
            // 
            this.headerChangeUILevel.Caption = "Change UI Level";
            this.headerChangeUILevel.Description = "Change UI level depending on type of user.";
            this.headerChangeUILevel.Hint = "Change UI Level";
            this.headerChangeUILevel.Id = 85;
            this.headerChangeUILevel.ImageIndex = 26;
            this.headerChangeUILevel.LargeImageIndex = 26;
            this.headerChangeUILevel.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.levelUIBasic),
            new DevExpress.XtraBars.LinkPersistInfo(this.levelUIStandard),
            new DevExpress.XtraBars.LinkPersistInfo(this.levelUIExpert)});
            this.headerChangeUILevel.Name = "headerChangeUILevel";
            // 
            // levelUIBasic
            // 
            this.levelUIBasic.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.levelUIBasic.Caption = "Basic";
            this.levelUIBasic.Down = true;
            this.levelUIBasic.Id = 87;
            this.levelUIBasic.Name = "levelUIBasic";
            this.levelUIBasic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LevelUIBasic_ItemClick);
            // 
            // levelUIStandard
            // 
            this.levelUIStandard.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.levelUIStandard.Caption = "Standard";
            this.levelUIStandard.Id = 88;
            this.levelUIStandard.Name = "levelUIStandard";
            this.levelUIStandard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LevelUIStandard_ItemClick);
            // 
            // levelUIExpert
            // 
            this.levelUIExpert.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.levelUIExpert.Caption = "Expert";
            this.levelUIExpert.Id = 89;
            this.levelUIExpert.Name = "levelUIExpert";
            this.levelUIExpert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LevelUIExpert_ItemClick);
            // 
            // workflowMainPCBExchange
            // 
            this.workflowMainPCBExchange.Caption = "Main PCB Exchange";
            this.workflowMainPCBExchange.Id = 92;
            this.workflowMainPCBExchange.ImageIndex = 0;
            this.workflowMainPCBExchange.LargeImageIndex = 0;
            this.workflowMainPCBExchange.Name = "workflowMainPCBExchange";
            this.workflowMainPCBExchange.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // workflowTerminalPCBExchange
            // 
            this.workflowTerminalPCBExchange.Caption = "Terminal PCB Exchange";
            this.workflowTerminalPCBExchange.Id = 93;
            this.workflowTerminalPCBExchange.ImageIndex = 0;
            this.workflowTerminalPCBExchange.LargeImageIndex = 0;
            this.workflowTerminalPCBExchange.Name = "workflowTerminalPCBExchange";
            this.workflowTerminalPCBExchange.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // workflowCellExchange
            // 
            this.workflowCellExchange.Caption = "Cell Exchange";
            this.workflowCellExchange.Id = 94;
            this.workflowCellExchange.ImageIndex = 0;
            this.workflowCellExchange.LargeImageIndex = 0;
            this.workflowCellExchange.Name = "workflowCellExchange";
            this.workflowCellExchange.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // workflowBatteryExchange
            // 
            this.workflowBatteryExchange.Caption = "Battery Exchange";
            this.workflowBatteryExchange.Id = 95;
            this.workflowBatteryExchange.ImageIndex = 0;
            this.workflowBatteryExchange.LargeImageIndex = 0;
            this.workflowBatteryExchange.Name = "workflowBatteryExchange";
            this.workflowBatteryExchange.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // workflowFirmwareUpdate
            // 
            this.workflowFirmwareUpdate.Caption = "Firmware Update";
            this.workflowFirmwareUpdate.Id = 96;
            this.workflowFirmwareUpdate.ImageIndex = 0;
            this.workflowFirmwareUpdate.LargeImageIndex = 0;
            this.workflowFirmwareUpdate.Name = "workflowFirmwareUpdate";
            this.workflowFirmwareUpdate.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // workflowPerformCheck
            // 
            this.workflowPerformCheck.Caption = "Performance Check";
            this.workflowPerformCheck.Id = 97;
            this.workflowPerformCheck.ImageIndex = 0;
            this.workflowPerformCheck.LargeImageIndex = 0;
            this.workflowPerformCheck.Name = "workflowPerformCheck";
            this.workflowPerformCheck.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // workflowWriteServiceData
            // 
            this.workflowWriteServiceData.Caption = "Write Service Data";
            this.workflowWriteServiceData.Id = 98;
            this.workflowWriteServiceData.ImageIndex = 0;
            this.workflowWriteServiceData.LargeImageIndex = 0;
            this.workflowWriteServiceData.Name = "workflowWriteServiceData";
            this.workflowWriteServiceData.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // workflowLevelSensorExchange
            // 
            this.workflowLevelSensorExchange.Caption = "Level Sensor Exchange";
            this.workflowLevelSensorExchange.Id = 99;
            this.workflowLevelSensorExchange.ImageIndex = 0;
            this.workflowLevelSensorExchange.LargeImageIndex = 0;
            this.workflowLevelSensorExchange.Name = "workflowLevelSensorExchange";
            this.workflowLevelSensorExchange.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // workflowBugFix
            // 
            this.workflowBugFix.Caption = "Bug Fix";
            this.workflowBugFix.Id = 100;
            this.workflowBugFix.ImageIndex = 0;
            this.workflowBugFix.LargeImageIndex = 0;
            this.workflowBugFix.Name = "workflowBugFix";
            this.workflowBugFix.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // workflowDeviceRestoration
            // 
            this.workflowDeviceRestoration.Caption = "Device Restoration";
            this.workflowDeviceRestoration.Id = 101;
            this.workflowDeviceRestoration.ImageIndex = 0;
            this.workflowDeviceRestoration.LargeImageIndex = 0;
            this.workflowDeviceRestoration.Name = "workflowDeviceRestoration";
            this.workflowDeviceRestoration.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // workflowSaveConfig
            // 
            this.workflowSaveConfig.Caption = "Save Configuration";
            this.workflowSaveConfig.Id = 102;
            this.workflowSaveConfig.ImageIndex = 0;
            this.workflowSaveConfig.LargeImageIndex = 0;
            this.workflowSaveConfig.Name = "workflowSaveConfig";
            this.workflowSaveConfig.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // workflowDiagnostics
            // 
            this.workflowDiagnostics.Caption = "Diagnostics";
            this.workflowDiagnostics.Id = 103;
            this.workflowDiagnostics.ImageIndex = 0;
            this.workflowDiagnostics.LargeImageIndex = 0;
            this.workflowDiagnostics.Name = "workflowDiagnostics";
            this.workflowDiagnostics.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // maintainPasswordReset
            // 
            this.maintainPasswordReset.Caption = "Password Reset";
            this.maintainPasswordReset.Id = 104;
            this.maintainPasswordReset.ImageIndex = 39;
            this.maintainPasswordReset.LargeImageIndex = 39;
            this.maintainPasswordReset.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.maintainPassResetAdmin),
            new DevExpress.XtraBars.LinkPersistInfo(this.maintainPassResetTerminal),
            new DevExpress.XtraBars.LinkPersistInfo(this.maintainPassResetBridge),
            new DevExpress.XtraBars.LinkPersistInfo(this.maintainPassUserReset)});
            this.maintainPasswordReset.Name = "maintainPasswordReset";
            // 
            // maintainPassResetAdmin
            // 
            this.maintainPassResetAdmin.Caption = "Administrator";
            this.maintainPassResetAdmin.Id = 105;
            this.maintainPassResetAdmin.ImageIndex = 79;
            this.maintainPassResetAdmin.LargeImageIndex = 79;
            this.maintainPassResetAdmin.Name = "maintainPassResetAdmin";
            this.maintainPassResetAdmin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MaintainPassResetAdmin_ItemClick);
            // 
            // maintainPassResetTerminal
            // 
            this.maintainPassResetTerminal.Caption = "e-Loader Terminal";
            this.maintainPassResetTerminal.Id = 106;
            this.maintainPassResetTerminal.ImageIndex = 27;
            this.maintainPassResetTerminal.LargeImageIndex = 27;
            this.maintainPassResetTerminal.Name = "maintainPassResetTerminal";
            this.maintainPassResetTerminal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MaintainPassResetTerminal_ItemClick);
            // 
            // maintainPassResetBridge
            // 
            this.maintainPassResetBridge.Caption = "e-Loader Bridge";
            this.maintainPassResetBridge.Id = 107;
            this.maintainPassResetBridge.ImageIndex = 80;
            this.maintainPassResetBridge.LargeImageIndex = 80;
            this.maintainPassResetBridge.Name = "maintainPassResetBridge";
            this.maintainPassResetBridge.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MaintainPassResetBridge_ItemClick);
            // 
            // maintainPassUserReset
            // 
            this.maintainPassUserReset.Caption = "User password";
            this.maintainPassUserReset.Id = 159;
            this.maintainPassUserReset.ImageIndex = 26;
            this.maintainPassUserReset.Name = "maintainPassUserReset";
            this.maintainPassUserReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MaintainPassUserReset_ItemClick);
            // 
            // homeShowHistories
            // 
            this.homeShowHistories.Caption = "Show Histories";
            this.homeShowHistories.Id = 109;
            this.homeShowHistories.ImageIndex = 32;
            this.homeShowHistories.LargeImageIndex = 32;
            this.homeShowHistories.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.homeShowHistService),
            new DevExpress.XtraBars.LinkPersistInfo(this.homeShowHistUser),
            new DevExpress.XtraBars.LinkPersistInfo(this.homeShowHistTerminal),
            new DevExpress.XtraBars.LinkPersistInfo(this.homeShowHistBridge),
            new DevExpress.XtraBars.LinkPersistInfo(this.homeShowHistAdmin),
            new LinkPersistInfo(this.userTempAdjustHistoryment),
            new LinkPersistInfo(this.servicetempAdjusmentHistory),
            new LinkPersistInfo(this.userTempTestHistory),
                                                new LinkPersistInfo(this.serviceHistory)});
            this.homeShowHistories.Name = "homeShowHistories";
            // 
            // homeShowHistService
            // 
            this.homeShowHistService.Caption = "Service Calibration";
            this.homeShowHistService.Id = 115;
            this.homeShowHistService.ImageIndex = 22;
            this.homeShowHistService.LargeImageIndex = 22;
            this.homeShowHistService.Name = "homeShowHistService";
            this.homeShowHistService.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeShowHistService_ItemClick);
            // 
            // homeShowHistUser
            // 
            this.homeShowHistUser.Caption = "User Calibration";
            this.homeShowHistUser.Id = 116;
            this.homeShowHistUser.ImageIndex = 26;
            this.homeShowHistUser.LargeImageIndex = 26;
            this.homeShowHistUser.Name = "homeShowHistUser";
            this.homeShowHistUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeShowHistUser_ItemClick);
            // 
            // homeShowHistTerminal
            // 
            this.homeShowHistTerminal.Caption = "Terminal Firmware";
            this.homeShowHistTerminal.Id = 117;
            this.homeShowHistTerminal.ImageIndex = 27;
            this.homeShowHistTerminal.LargeImageIndex = 27;
            this.homeShowHistTerminal.Name = "homeShowHistTerminal";
            this.homeShowHistTerminal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeShowHistTerminal_ItemClick);
            // 
            // homeShowHistBridge
            // 
            this.homeShowHistBridge.Caption = "Bridge Firmware";
            this.homeShowHistBridge.Id = 118;
            this.homeShowHistBridge.ImageIndex = 80;
            this.homeShowHistBridge.LargeImageIndex = 80;
            this.homeShowHistBridge.Name = "homeShowHistBridge";
            this.homeShowHistBridge.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeShowHistBridge_ItemClick);
            // 
            // homeShowHistAdmin
            // 
            this.homeShowHistAdmin.Caption = "Administrator";
            this.homeShowHistAdmin.Id = 119;
            this.homeShowHistAdmin.ImageIndex = 79;
            this.homeShowHistAdmin.LargeImageIndex = 79;
            this.homeShowHistAdmin.Name = "homeShowHistAdmin";
            this.homeShowHistAdmin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HomeShowHistAdmin_ItemClick);
            // 
            // userTempAdjustHistoryment
            // 
            this.userTempAdjustHistoryment.Caption = "User Temp. Adjustment";
            this.userTempAdjustHistoryment.Id = 189;
            this.userTempAdjustHistoryment.ImageIndex = 64;
            this.userTempAdjustHistoryment.Name = "userTempAdjustHistoryment";
            this.userTempAdjustHistoryment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UserTempAdjustHistoryment_ItemClick);
            // 
            // servicetempAdjusmentHistory
            // 
            this.servicetempAdjusmentHistory.Caption = "Service Temp. Adjustment";
            this.servicetempAdjusmentHistory.Id = 190;
            this.servicetempAdjusmentHistory.ImageIndex = 105;
            this.servicetempAdjusmentHistory.Name = "servicetempAdjusmentHistory";
            this.servicetempAdjusmentHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ServicetempAdjusmentHistory_ItemClick);
            // 
            // userTempTestHistory
            // 
            this.userTempTestHistory.Caption = "User Temp. Test";
            this.userTempTestHistory.Id = 191;
            this.userTempTestHistory.ImageIndex = 62;
            this.userTempTestHistory.Name = "userTempTestHistory";
            this.userTempTestHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UserTempTestHistory_ItemClick);
            // 
            // serviceHistory
            // 
            this.serviceHistory.Caption = "Service History";
            this.serviceHistory.Id = 305;
            this.serviceHistory.ImageIndex = 79;
            this.serviceHistory.Name = "serviceHistory";
            this.serviceHistory.ItemClick += new ItemClickEventHandler(this.serviceHistory_ItemClick);
            // 
            // maintainUserData
            // 
            this.maintainUserData.Caption = "User Data";
            this.maintainUserData.Id = 120;
            this.maintainUserData.ImageIndex = 6;
            this.maintainUserData.LargeImageIndex = 6;
            this.maintainUserData.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.maintainUserDataRestore),
            new DevExpress.XtraBars.LinkPersistInfo(this.maintainUserDataBackup)});
            this.maintainUserData.Name = "maintainUserData";
            // 
            // maintainUserDataRestore
            // 
            this.maintainUserDataRestore.Caption = "Restore";
            this.maintainUserDataRestore.Id = 121;
            this.maintainUserDataRestore.ImageIndex = 81;
            this.maintainUserDataRestore.LargeImageIndex = 81;
            this.maintainUserDataRestore.Name = "maintainUserDataRestore";
            this.maintainUserDataRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MaintainUserDataRestore_ItemClick);
            // 
            // maintainUserDataBackup
            // 
            this.maintainUserDataBackup.Caption = "Backup";
            this.maintainUserDataBackup.Id = 122;
            this.maintainUserDataBackup.ImageIndex = 82;
            this.maintainUserDataBackup.LargeImageIndex = 82;
            this.maintainUserDataBackup.Name = "maintainUserDataBackup";
            this.maintainUserDataBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MaintainUserDataBackup_ItemClick);
            // 
            // toolsLanguage
            // 
            this.toolsLanguage.Caption = "Language";
            this.toolsLanguage.Id = 123;
            this.toolsLanguage.ImageIndex = 42;
            this.toolsLanguage.LargeImageIndex = 42;
            this.toolsLanguage.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.toolsLanguageEnglish),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolsLanguageDeutsch),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolsLanguageFrancais),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolsLanguageEspanol)});
            this.toolsLanguage.Name = "toolsLanguage";
            // 
            // toolsLanguageEnglish
            // 
            this.toolsLanguageEnglish.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.toolsLanguageEnglish.Caption = "English";
            this.toolsLanguageEnglish.Down = true;
            this.toolsLanguageEnglish.Id = 124;
            this.toolsLanguageEnglish.ImageIndex = 94;
            this.toolsLanguageEnglish.Name = "toolsLanguageEnglish";
            this.toolsLanguageEnglish.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolsLanguage_ItemClick);
            // 
            // toolsLanguageDeutsch
            // 
            this.toolsLanguageDeutsch.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.toolsLanguageDeutsch.Caption = "Deutsch";
            this.toolsLanguageDeutsch.Id = 125;
            this.toolsLanguageDeutsch.ImageIndex = 93;
            this.toolsLanguageDeutsch.Name = "toolsLanguageDeutsch";
            this.toolsLanguageDeutsch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolsLanguage_ItemClick);
            // 
            // toolsLanguageFrancais
            // 
            this.toolsLanguageFrancais.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.toolsLanguageFrancais.Caption = "Francais";
            this.toolsLanguageFrancais.Id = 126;
            this.toolsLanguageFrancais.ImageIndex = 96;
            this.toolsLanguageFrancais.Name = "toolsLanguageFrancais";
            this.toolsLanguageFrancais.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolsLanguage_ItemClick);
            // 
            // toolsLanguageEspanol
            // 
            this.toolsLanguageEspanol.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.toolsLanguageEspanol.Caption = "Espanol";
            this.toolsLanguageEspanol.Id = 127;
            this.toolsLanguageEspanol.ImageIndex = 95;
            this.toolsLanguageEspanol.Name = "toolsLanguageEspanol";
            this.toolsLanguageEspanol.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolsLanguage_ItemClick);
            // 
            // statusCalibrationMotorDown
            // 
            this.statusCalibrationMotorDown.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.statusCalibrationMotorDown.Caption = "Calibration Motor Down";
            this.statusCalibrationMotorDown.Id = 128;
            this.statusCalibrationMotorDown.ImageIndex = 65;
            this.statusCalibrationMotorDown.LargeImageIndex = 65;
            this.statusCalibrationMotorDown.Name = "statusCalibrationMotorDown";
            this.statusCalibrationMotorDown.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem2.Text = "Calibration Motor Down";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.statusCalibrationMotorDown.SuperTip = superToolTip2;
            this.statusCalibrationMotorDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TestCalibrationMotorDown_ItemClick);
            // 
            // statusDoorOpen
            // 
            this.statusDoorOpen.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.statusDoorOpen.Caption = "Door Open";
            this.statusDoorOpen.Id = 129;
            this.statusDoorOpen.ImageIndex = 68;
            this.statusDoorOpen.LargeImageIndex = 68;
            this.statusDoorOpen.Name = "statusDoorOpen";
            this.statusDoorOpen.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem4.Text = "Door Open";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.statusDoorOpen.SuperTip = superToolTip4;
            this.statusDoorOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DoorOpen_ItemClick);
            // 
            // statusDoorOpenLeft
            // 
            this.statusDoorOpenLeft.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.statusDoorOpenLeft.Caption = "Door Open Left";
            this.statusDoorOpenLeft.Id = 129;
            this.statusDoorOpenLeft.ImageIndex = 146;
            this.statusDoorOpenLeft.LargeImageIndex = 137;
            this.statusDoorOpenLeft.Name = "statusDoorOpenLeft";
            this.statusDoorOpenLeft.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem5.Text = "Door Open Left";
            superToolTip6.Items.Add(toolTipTitleItem5);
            this.statusDoorOpenLeft.SuperTip = superToolTip6;
            this.statusDoorOpenLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.testDoorOpenLeft_ItemClick);
            // 
            // statusDoorOpenRight
            // 
            this.statusDoorOpenRight.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.statusDoorOpenRight.Caption = "Door Open Right";
            this.statusDoorOpenRight.Id = 129;
            this.statusDoorOpenRight.ImageIndex = 68;
            this.statusDoorOpenRight.LargeImageIndex = 68;
            this.statusDoorOpenRight.Name = "statusDoorOpenRight";
            this.statusDoorOpenRight.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem6.Text = "Door Open Right";
            superToolTip7.Items.Add(toolTipTitleItem6);
            this.statusDoorOpenRight.SuperTip = superToolTip7;
            this.statusDoorOpenRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.testDoorOpenRight_ItemClick);
            // 
            // statusDeviceInterface
            // 
            this.statusDeviceInterface.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.statusDeviceInterface.Caption = "Device Interface";
            this.statusDeviceInterface.Id = 130;
            this.statusDeviceInterface.ImageIndex = 44;
            this.statusDeviceInterface.LargeImageIndex = 44;
            this.statusDeviceInterface.Name = "statusDeviceInterface";
            this.statusDeviceInterface.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem7.Text = "Device Interface";
            superToolTip8.Items.Add(toolTipTitleItem7);
            this.statusDeviceInterface.SuperTip = superToolTip8;
            this.statusDeviceInterface.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolsDeviceInterface_ItemClick);
            // 
            // statusDownloadData
            // 
            this.statusDownloadData.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.statusDownloadData.Caption = "Download Data";
            this.statusDownloadData.Id = 131;
            this.statusDownloadData.ImageIndex = 43;
            this.statusDownloadData.LargeImageIndex = 43;
            this.statusDownloadData.Name = "statusDownloadData";
            this.statusDownloadData.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            toolTipTitleItem15.Text = "Download Data";
            superToolTip15.Items.Add(toolTipTitleItem15);
            this.statusDownloadData.SuperTip = superToolTip15;
            this.statusDownloadData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolsDownloadData_ItemClick);
            // 
            // statusConnection
            // 
            this.statusConnection.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.statusConnection.Caption = "COM1 : 9600 : 8-N-1 : XonXoff";
            this.statusConnection.Id = 133;
            this.statusConnection.Name = "statusConnection";
            this.statusConnection.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // dataSelectableCalibration
            // 
            this.dataSelectableCalibration.Caption = "Selectable Calibration";
            this.dataSelectableCalibration.Id = 134;
            this.dataSelectableCalibration.ImageIndex = 33;
            this.dataSelectableCalibration.LargeImageIndex = 33;
            this.dataSelectableCalibration.Name = "dataSelectableCalibration";
            this.dataSelectableCalibration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DataSelectableCalibration_ItemClick);
            // 
            // dataUnits
            // 
            this.dataUnits.Caption = "Units";
            this.dataUnits.Id = 139;
            this.dataUnits.ImageIndex = 85;
            this.dataUnits.LargeImageIndex = 86;
            this.dataUnits.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.dataUnit1),
            new DevExpress.XtraBars.LinkPersistInfo(this.dataUnit2)});
            this.dataUnits.Name = "dataUnits";
            this.dataUnits.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // dataUnit1
            // 
            this.dataUnit1.Caption = "Unit 1";
            this.dataUnit1.Id = 140;
            this.dataUnit1.ImageIndex = 100;
            this.dataUnit1.Name = "dataUnit1";
            this.dataUnit1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectableUnit1_ItemClick);
            // 
            // dataUnit2
            // 
            this.dataUnit2.Caption = "Unit 2";
            this.dataUnit2.Id = 141;
            this.dataUnit2.ImageIndex = 101;
            this.dataUnit2.Name = "dataUnit2";
            this.dataUnit2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectableUnits2_ItemClick);
            // 
            // adjustLinearity
            // 
            this.adjustLinearity.Caption = "Linearization";
            this.adjustLinearity.Id = 142;
            this.adjustLinearity.ImageIndex = 70;
            this.adjustLinearity.LargeImageIndex = 70;
            this.adjustLinearity.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.linearization3Pt),
            new DevExpress.XtraBars.LinkPersistInfo(this.linearization5Pt),
            new DevExpress.XtraBars.LinkPersistInfo(this.generalLinearization),
            new DevExpress.XtraBars.LinkPersistInfo(this.adjustLin3PtInternal),
            new DevExpress.XtraBars.LinkPersistInfo(this.adjustLin3PtExternal),
            new DevExpress.XtraBars.LinkPersistInfo(this.adjustLin5PtExternal)});
            this.adjustLinearity.Name = "adjustLinearity";
            // 
            // linearization3Pt
            // 
            this.linearization3Pt.Caption = "Linearization 3Pt";
            this.linearization3Pt.Id = 143;
            this.linearization3Pt.ImageIndex = 91;
            this.linearization3Pt.LargeImageIndex = 92;
            this.linearization3Pt.Name = "linearization3Pt";
            this.linearization3Pt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Linearization3Pt_ItemClick);
            // 
            // linearization5Pt
            // 
            this.linearization5Pt.Caption = "Linearization 5Pt";
            this.linearization5Pt.Id = 144;
            this.linearization5Pt.ImageIndex = 92;
            this.linearization5Pt.LargeImageIndex = 93;
            this.linearization5Pt.Name = "linearization5Pt";
            this.linearization5Pt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Linearization5Pt_ItemClick);
            // 
            // generalLinearization
            // 
            this.generalLinearization.Caption = "General Linearization";
            this.generalLinearization.Id = 145;
            this.generalLinearization.ImageIndex = 70;
            this.generalLinearization.LargeImageIndex = 70;
            this.generalLinearization.Name = "generalLinearization";
            this.generalLinearization.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.GeneralLinearization_ItemClick);
            // 
            // adjustLin3PtInternal
            // 
            this.adjustLin3PtInternal.Caption = "3Pt Internal";
            this.adjustLin3PtInternal.Id = 299;
            this.adjustLin3PtInternal.ImageIndex = 91;
            this.adjustLin3PtInternal.LargeImageIndex = 92;
            this.adjustLin3PtInternal.Name = "adjustLin3PtInternal";
            this.adjustLin3PtInternal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.adjustLin3PtInternal_ItemClick);
            // 
            // adjustLin3PtExternal
            // 
            this.adjustLin3PtExternal.Caption = "3Pt External";
            this.adjustLin3PtExternal.Id = 300;
            this.adjustLin3PtExternal.ImageIndex = 91;
            this.adjustLin3PtExternal.LargeImageIndex = 92;
            this.adjustLin3PtExternal.Name = "adjustLin3PtExternal";
            this.adjustLin3PtExternal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.adjustLin3PtExternal_ItemClick);
            // 
            // adjustLin5PtExternal
            // 
            this.adjustLin5PtExternal.Caption = "5Pt External";
            this.adjustLin5PtExternal.Id = 301;
            this.adjustLin5PtExternal.ImageIndex = 92;
            this.adjustLin5PtExternal.LargeImageIndex = 93;
        }



        #endregion
    }
}
