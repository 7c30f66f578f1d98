namespace LARSII
{
    using System.Drawing;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;

    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region

        private void InitializeComponentPart3()
        {
            // 
            // adjustLin5PtExternal
            // 
            adjustLin5PtExternal.Name = "adjustLin5PtExternal";
            adjustLin5PtExternal.ItemClick += this.adjustLin5PtExternal_ItemClick;

            // 
            // dataServiceIcon
            // 
            this.dataServiceIcon.Caption = "Service Icon";
            this.dataServiceIcon.Id = 146;
            this.dataServiceIcon.ImageIndex = 13;
            this.dataServiceIcon.LargeImageIndex = 13;
            this.dataServiceIcon.Name = "dataServiceIcon";
            this.dataServiceIcon.ItemClick += this.DataServiceIcon_ItemClick;
            // 
            // testInternalWeightDialog
            // 
            this.testInternalWeightDialog.Caption = "Internal Weight Dialog";
            this.testInternalWeightDialog.Id = 147;
            this.testInternalWeightDialog.ImageIndex = 54;
            this.testInternalWeightDialog.LargeImageIndex = 54;
            this.testInternalWeightDialog.Name = "testInternalWeightDialog";
            this.testInternalWeightDialog.ItemClick += this.TestInternalWeight_ItemClick;
            // 
            // maintainServiceInterval
            // 
            this.maintainServiceInterval.Caption = "Service Interval";
            this.maintainServiceInterval.Id = 148;
            this.maintainServiceInterval.ImageIndex = 88;
            this.maintainServiceInterval.LargeImageIndex = 89;
            this.maintainServiceInterval.Name = "maintainServiceInterval";
            this.maintainServiceInterval.ItemClick += this.MaintainServiceInterval_ItemClick;
            //
            // toolsDownloadData
            //
            this.toolsDownloadData.Caption = "Download Data";
            this.toolsDownloadData.Id = 149;
            this.toolsDownloadData.ImageIndex = 43;
            this.toolsDownloadData.LargeImageIndex = 43;
            this.toolsDownloadData.Name = "toolsDownloadData";
            this.toolsDownloadData.ItemClick += this.ToolsDownloadData_ItemClick;
            // 
            // dataProductConfiguration
            // 
            this.dataProductConfiguration.Caption = "Product Configuration";
            this.dataProductConfiguration.Id = 150;
            this.dataProductConfiguration.ImageIndex = 43;
            this.dataProductConfiguration.LargeImageIndex = 43;
            this.dataProductConfiguration.Name = "dataProductConfiguration";
            this.dataProductConfiguration.ItemClick +=
                this.DataProductConfiguration_ItemClick;
            // 
            // dataTolerances
            // 
            this.dataTolerances.Caption = "Test Parameters";
            this.dataTolerances.Id = 151;
            this.dataTolerances.ImageIndex = 23;
            this.dataTolerances.LargeImageIndex = 23;
            this.dataTolerances.Name = "dataTolerances";
            this.dataTolerances.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.dataTolerances.ItemClick +=
                this.DataTolerances_ItemClick;
            // 
            // maintainEnterComment
            // 
            this.maintainEnterComment.Caption = "Enter Comment";
            this.maintainEnterComment.Id = 152;
            this.maintainEnterComment.ImageIndex = 89;
            this.maintainEnterComment.LargeImageIndex = 90;
            this.maintainEnterComment.Name = "maintainEnterComment";
            this.maintainEnterComment.Visibility = BarItemVisibility.Never;
            this.maintainEnterComment.ItemClick +=
                this.MaintainEnterComment_ItemClick;
            // 
            // writeServiceData
            // 
            this.writeServiceData.Caption = "Write Service Data";
            this.writeServiceData.Id = 153;
            this.writeServiceData.ImageIndex = 90;
            this.writeServiceData.LargeImageIndex = 91;
            this.writeServiceData.Name = "writeServiceData";
            this.writeServiceData.Visibility = BarItemVisibility.Never;
            this.writeServiceData.ItemClick +=
                this.MaintainWriteServiceData_ItemClick;
            // 
            // maintainLoadFirmware
            // 
            this.maintainLoadFirmware.Caption = "Load Firmware";
            this.maintainLoadFirmware.Id = 154;
            this.maintainLoadFirmware.ImageIndex = 41;
            this.maintainLoadFirmware.LargeImageIndex = 41;
            this.maintainLoadFirmware.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[]
                    {
                        new DevExpress.XtraBars.LinkPersistInfo(this.maintainLoadBalanceSoftware),
                        new DevExpress.XtraBars.LinkPersistInfo(
                            this.maintainLoadTerminalSoftware),
                        new DevExpress.XtraBars.LinkPersistInfo(
                            this.maintainLoadLV12Software),
                        new DevExpress.XtraBars.LinkPersistInfo(this.maintainLaunchELoader)
                    });
            this.maintainLoadFirmware.Name = "maintainLoadFirmware";
            // 
            // maintainLoadBalanceSoftware
            // 
            this.maintainLoadBalanceSoftware.Caption = "Balance";
            this.maintainLoadBalanceSoftware.Id = 156;
            this.maintainLoadBalanceSoftware.ImageIndex = 97;
            this.maintainLoadBalanceSoftware.Name = "maintainLoadBalanceSoftware";
            this.maintainLoadBalanceSoftware.ItemClick +=
                this.MaintainLoadBalanceSoftware_ItemClick;
            // 
            // maintainLoadTerminalSoftware
            // 
            this.maintainLoadTerminalSoftware.Caption = "Terminal";
            this.maintainLoadTerminalSoftware.Id = 157;
            this.maintainLoadTerminalSoftware.ImageIndex = 98;
            this.maintainLoadTerminalSoftware.Name = "maintainLoadTerminalSoftware";
            this.maintainLoadTerminalSoftware.ItemClick +=
                this.MaintainLoadTerminalSoftware_ItemClick;
            // 
            // maintainLoadLV12Software
            // 
            this.maintainLoadLV12Software.Caption = "LV12";
            this.maintainLoadLV12Software.Id = 399;
            this.maintainLoadLV12Software.ImageIndex = 147;
            this.maintainLoadLV12Software.Name = "maintainLoadLV12Software";
            this.maintainLoadLV12Software.ItemClick +=
                this.MaintainLoadLV12Software_ItemClick;
            // 
            // maintainLaunchELoader
            // 
            this.maintainLaunchELoader.Caption = "e-Loader";
            this.maintainLaunchELoader.Id = 158;
            this.maintainLaunchELoader.ImageIndex = 99;
            this.maintainLaunchELoader.Name = "maintainLaunchELoader";
            this.maintainLaunchELoader.ItemClick +=
                this.MaintainLoadFirmware_ItemClick;
            // 
            // testCalibrationMotorUp
            // 
            this.testCalibrationMotorUp.Alignment = BarItemLinkAlignment.Right;
            this.testCalibrationMotorUp.Caption = "Calibration Motor Up";
            this.testCalibrationMotorUp.Id = 160;
            this.testCalibrationMotorUp.ImageIndex = 66;
            this.testCalibrationMotorUp.LargeImageIndex = 66;
            this.testCalibrationMotorUp.Name = "testCalibrationMotorUp";
            this.testCalibrationMotorUp.ItemClick +=
                this.TestCalibrationMotorUp_ItemClick;
            // 
            // statusCalibrationMotorUp
            // 
            this.statusCalibrationMotorUp.Alignment = BarItemLinkAlignment.Right;
            this.statusCalibrationMotorUp.Caption = "Calibration Motor Up";
            this.statusCalibrationMotorUp.Id = 161;
            this.statusCalibrationMotorUp.ImageIndex = 66;
            this.statusCalibrationMotorUp.LargeImageIndex = 66;
            this.statusCalibrationMotorUp.Name = "statusCalibrationMotorUp";
            this.statusCalibrationMotorUp.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;

            var tempSuperToolTip = new SuperToolTip();
            var tempToolTipTitle = new ToolTipTitleItem();

            this.statusCalibrationMotorUp.SuperTip = tempSuperToolTip;
            tempToolTipTitle.Text = "Calibration Motor Up";
            tempSuperToolTip.Items.Add(tempToolTipTitle);

            this.statusCalibrationMotorUp.ItemClick +=
                this.TestCalibrationMotorUp_ItemClick;
            // 
            // testDoorClose
            // 
            this.testDoorClose.Alignment = BarItemLinkAlignment.Right;
            this.testDoorClose.Caption = "Door Close";
            this.testDoorClose.Id = 162;
            this.testDoorClose.ImageIndex = 67;
            this.testDoorClose.LargeImageIndex = 67;
            this.testDoorClose.Name = "testDoorClose";
            this.testDoorClose.ItemClick += this.DoorClose_ItemClick;
            // 
            // statusDoorClose
            // 
            this.statusDoorClose.Alignment = BarItemLinkAlignment.Right;
            this.statusDoorClose.Caption = "Door Close";
            this.statusDoorClose.Id = 163;
            this.statusDoorClose.ImageIndex = 67;
            this.statusDoorClose.LargeImageIndex = 67;
            this.statusDoorClose.Name = "statusDoorClose";
            this.statusDoorClose.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;

            var tempSuperToolTip2 = new SuperToolTip();
            var tempToolTipTitle2 = new ToolTipTitleItem();

            this.statusDoorClose.SuperTip = tempSuperToolTip2;
            tempToolTipTitle2.Text = "Door Close";
            tempSuperToolTip2.Items.Add(tempToolTipTitle2);

            this.statusDoorClose.ItemClick += this.DoorClose_ItemClick;
            // 
            // statusConnectBalance
            //
            this.statusConnectBalance.Id = 165;
            this.statusConnectBalance.ImageIndex = 0;
            this.statusConnectBalance.Name = "statusConnectBalance";

            var tempSuperToolTip3 = new SuperToolTip();
            var tempToolTipTitle3 = new ToolTipTitleItem();

            this.statusConnectBalance.SuperTip = tempSuperToolTip3;
            tempToolTipTitle3.Text = "Connect";
            tempSuperToolTip3.Items.Add(tempToolTipTitle3);

            this.statusConnectBalance.ItemClick += this.HomeConnect_ItemClick;
            // 
            // testWeighComRepeatability
            // 
            this.testWeighComRepeatability.Caption = "Repeatability ABA";
            this.testWeighComRepeatability.Id = 170;
            this.testWeighComRepeatability.Name = "testWeighComRepeatability";
            this.testWeighComRepeatability.ItemClick +=
                this.TestWeighComRepeatability_ItemClick;
            // 
            // testButtonComparatorRepeatabilityABA
            // 
            this.testButtonComparatorRepeatabilityABA.Caption = "Repeatability ABA";
            this.testButtonComparatorRepeatabilityABA.Id = 182;
            this.testButtonComparatorRepeatabilityABA.ImageIndex = 48;
            this.testButtonComparatorRepeatabilityABA.LargeImageIndex = 48;
            this.testButtonComparatorRepeatabilityABA.Name = "testButtonComparatorRepeatabilityABA";
            this.testButtonComparatorRepeatabilityABA.ItemClick +=
                this.TestComparatorRepeatabilityABA_ItemClick;
            // 
            // testComparatorEccentricity
            // 
            this.testComparatorEccentricity.Caption = "Eccentricity";
            this.testComparatorEccentricity.Id = 183;
            this.testComparatorEccentricity.ImageIndex = 102;
            this.testComparatorEccentricity.LargeImageIndex = 94;
            this.testComparatorEccentricity.Name = "testComparatorEccentricity";
            this.testComparatorEccentricity.ItemClick +=
                this.TestComparatorEccentricity_ItemClick;
            // 
            // testButtonEccentricity
            // 
            this.testButtonEccentricity.Caption = "Eccentricity";
            this.testButtonEccentricity.Id = 184;
            this.testButtonEccentricity.ImageIndex = 57;
            this.testButtonEccentricity.LargeImageIndex = 57;
            this.testButtonEccentricity.Name = "testButtonEccentricity";
            this.testButtonEccentricity.ItemClick +=
                this.TestEccentricity_ItemClick;
            // 
            // internalRepeatability
            // 
            this.internalRepeatability.Caption = "Repeatability Internal";
            this.internalRepeatability.Id = 185;
            this.internalRepeatability.ImageIndex = 75;
            this.internalRepeatability.LargeImageIndex = 75;
            this.internalRepeatability.Name = "internalRepeatability";
            this.internalRepeatability.ItemClick +=
                this.ComparatorInternalRepeatability_ItemClick;
            // 
            // testRepeatability
            // 
            this.testRepeatability.Caption = "Repeatability";
            this.testRepeatability.Id = 186;
            this.testRepeatability.ImageIndex = 58;
            this.testRepeatability.LargeImageIndex = 58;
            this.testRepeatability.Name = "testRepeatability";
            this.testRepeatability.ItemClick +=
                this.TestRepeatability_ItemClick;
            // 
            // adjustTemperatureCalibration
            // 
            this.adjustTemperatureCalibration.Caption =
                "Temperature Calibration";
            this.adjustTemperatureCalibration.Id = 188;
            this.adjustTemperatureCalibration.ImageIndex = 64;
            this.adjustTemperatureCalibration.LargeImageIndex = 64;
            this.adjustTemperatureCalibration.Name =
                "adjustTemperatureCalibration";
            this.adjustTemperatureCalibration.ItemClick +=
                this.AdjustTemperatureCalibration_ItemClick;
            // 
            // internalCalibration
            // 
            this.internalCalibration.Caption = "Internal Calibration";
            this.internalCalibration.Id = 194;
            this.internalCalibration.ImageIndex = 104;
            this.internalCalibration.LargeImageIndex = 96;
            this.internalCalibration.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[]
                    {
                        new DevExpress.XtraBars.LinkPersistInfo(this.testCalibrationMotorDown),
                        new DevExpress.XtraBars.LinkPersistInfo(this.testCalibrationMotorUp),
                        new DevExpress.XtraBars.LinkPersistInfo(
                            this.testInternalWeightDialog),
                        new DevExpress.XtraBars.LinkPersistInfo(this.internalRepeatability)
                    });
            this.internalCalibration.Name = "internalCalibration";
            // 
            // testDoors
            // 
            this.testDoors.Caption = "Door Operations";
            this.testDoors.Id = 195;
            this.testDoors.ImageIndex = 103;
            this.testDoors.LargeImageIndex = 95;
            this.testDoors.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[]
                    {
                        new DevExpress.XtraBars.LinkPersistInfo(this.testDoorOpen),
                        new DevExpress.XtraBars.LinkPersistInfo(this.testDoorOpenLeft),
                        new DevExpress.XtraBars.LinkPersistInfo(this.testDoorOpenTop),
                        new DevExpress.XtraBars.LinkPersistInfo(this.testDoorOpenRight),
                        new DevExpress.XtraBars.LinkPersistInfo(this.testDoorClose)
                    });
            this.testDoors.Name = "testDoors";
            // 
            // testDoorOpenTop
            // 
            this.testDoorOpenTop.Caption = "Door Open Top";
            this.testDoorOpenTop.Id = 377;
            this.testDoorOpenTop.ImageIndex = 157;
            this.testDoorOpenTop.LargeImageIndex = 147;
            this.testDoorOpenTop.Name = "testDoorOpenTop";
            this.testDoorOpenTop.ItemClick += testDoorOpenTop_ItemClick;
            // 
            // testFFSensor
            // 
            this.testFFSensor.Caption = "Heating Unit Diagnose";
            this.testFFSensor.Id = 196;
            this.testFFSensor.ImageIndex = 115;
            this.testFFSensor.LargeImageIndex = 106;
            this.testFFSensor.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[]
                    {
                        new DevExpress.XtraBars.LinkPersistInfo(this.testHeaterTest),
                        new DevExpress.XtraBars.LinkPersistInfo(this.fanTest)
                    });
            this.testFFSensor.Name = "testFFSensor";
            // 
            // testHeaterTest
            // 
            this.testHeaterTest.Caption = "Heater Diagnose";
            this.testHeaterTest.Id = 195;
            this.testHeaterTest.ImageIndex = 62;
            this.testHeaterTest.Name = "testHeaterTest";
            this.testHeaterTest.ItemClick +=
                this.TestHeaterTest_ItemClick;
            // 
            // fanTest
            // 
            this.fanTest.Caption = "Fan Diagnose";
            this.fanTest.Id = 196;
            this.fanTest.ImageIndex = 106;
            this.fanTest.Name = "fanTest";
            this.fanTest.ItemClick += this.FanTest_ItemClick;
            //
            // testFFTerminal
            //
            this.testFFTerminal.Caption = "Terminal Test";
            this.testFFTerminal.Id = 199;
            this.testFFTerminal.ImageIndex = 116;
            this.testFFTerminal.LargeImageIndex = 107;
            this.testFFTerminal.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[]
                    {
                        new DevExpress.XtraBars.LinkPersistInfo(
                            this.touchCalibration),
                        new DevExpress.XtraBars.LinkPersistInfo(this.buzzerTest),
                        new DevExpress.XtraBars.LinkPersistInfo(this.screenTest),
                        new DevExpress.XtraBars.LinkPersistInfo(this.backlightTest),
                        new DevExpress.XtraBars.LinkPersistInfo(this.massStorageTest)
                    });
            this.testFFTerminal.Name = "testFFTerminal";
            // 
            // touchCalibration
            // 
            this.touchCalibration.Caption = "Touch Adjustment";
            this.touchCalibration.Id = 198;
            this.touchCalibration.ImageIndex = 114;
            this.touchCalibration.Name = "touchCalibration";
            this.touchCalibration.ItemClick +=
                this.TouchCalibration_ItemClick;
            // 
            // buzzerTest
            //
            this.buzzerTest.Caption = "Buzzer Test";
            this.buzzerTest.Id = 199;
            this.buzzerTest.ImageIndex = 107;
            this.buzzerTest.Name = "buzzerTest";
            this.buzzerTest.ItemClick +=
                this.BuzzerTest_ItemClick;
            // 
            // screenTest
            //
            this.screenTest.Caption = "Screen Test";
            this.screenTest.Id = 200;
            this.screenTest.ImageIndex = 111;
            this.screenTest.Name = "screenTest";
            this.screenTest.ItemClick +=
                this.ScreenTest_ItemClick;
            // 
            // backlightTest
            // 
            this.backlightTest.Caption = "Backlight Test";
            this.backlightTest.Id = 201;
            this.backlightTest.ImageIndex = 109;
            this.backlightTest.Name = "backlightTest";
            this.backlightTest.ItemClick +=
                this.BacklightTest_ItemClick;
            // 
            // massStorageTest
            // 
            this.massStorageTest.Caption = "Mass Storage Device";
            this.massStorageTest.Id = 202;
            this.massStorageTest.ImageIndex = 113;
            this.massStorageTest.Name = "massStorageTest";
            this.massStorageTest.ItemClick +=
                this.MassStorageTest_ItemClick;
            // 
            // toolsTestWeightSet
            // 
            this.toolsTestWeightSet.Caption = "Weight Set";
            this.toolsTestWeightSet.Id = 225;
            this.toolsTestWeightSet.ImageIndex = 24;
            this.toolsTestWeightSet.LargeImageIndex = 24;
            this.toolsTestWeightSet.Name = "toolsTestWeightSet";
            this.toolsTestWeightSet.ItemClick +=
                this.ToolsTestWeightSet_ItemClick;
            // 
            // testUSP41
            // 
            this.testUSP41.Caption = "USP<41>";
            this.testUSP41.Id = 226;
            this.testUSP41.ImageIndex = 61;
            this.testUSP41.LargeImageIndex = 61;
            this.testUSP41.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[]
                    {
                        new DevExpress.XtraBars.LinkPersistInfo(this.testUspOnline),
                        new DevExpress.XtraBars.LinkPersistInfo(this.testUspOffline)
                    });
            this.testUSP41.Name = "testUSP41";
            // 
            // testUspOnline
            // 
            this.testUspOnline.Caption = "Online";
            this.testUspOnline.Id = 227;
            this.testUspOnline.ImageIndex = 77;
            this.testUspOnline.LargeImageIndex = 77;
            this.testUspOnline.Name = "testUspOnline";
            this.testUspOnline.ItemClick +=
                this.TestUspOnline_ItemClick;
            // 
            // testUspOffline
            //
            this.testUspOffline.Caption = "Offline";
            this.testUspOffline.Id = 228;
            this.testUspOffline.ImageIndex = 78;
            this.testUspOffline.LargeImageIndex = 78;
            this.testUspOffline.Name = "testUspOffline";
            this.testUspOffline.ItemClick += this.TestUspOffline_ItemClick;
            // 
            // ModernTimesPowerSupply
            //
            this.ModernTimesPowerSupply.Caption = "Power Supply";
            this.ModernTimesPowerSupply.Id = 229;
            this.ModernTimesPowerSupply.ImageIndex = 121;
            this.ModernTimesPowerSupply.LargeImageIndex = 112;
            this.ModernTimesPowerSupply.Name = "ModernTimesPowerSupply";
            this.ModernTimesPowerSupply.ItemClick +=
                this.ModernTimesPowerSupply_ItemClick;
            // 
            // USB
            // 
            this.ModernTimesUSB.Caption = "USB";
            this.ModernTimesUSB.Id = 230;
            this.ModernTimesUSB.ImageIndex = 125;
            this.ModernTimesUSB.LargeImageIndex = 116;
            this.ModernTimesUSB.Name = "ModernTimesUSB";
            this.ModernTimesUSB.ItemClick +=
                this.ModernTimesUSB_ItemClick;
            // 
            // ModernTimesLEDStatusIndicator
            // 
            this.ModernTimesLEDStatusIndicator.Caption = "LED Status Indicator";
            this.ModernTimesLEDStatusIndicator.Id = 231;
            this.ModernTimesLEDStatusIndicator.ImageIndex = 120;
            this.ModernTimesLEDStatusIndicator.LargeImageIndex = 111;
            this.ModernTimesLEDStatusIndicator.Name = "ModernTimesLEDStatusIndicator";
            this.ModernTimesLEDStatusIndicator.ItemClick +=
                this.ModernTimesLEDStatusIndicator_ItemClick;
            // 
            // RackDrive
            // 
            this.ModernTimesRackDrive.Caption = "Rack Drive";
            this.ModernTimesRackDrive.Id = 232;
            this.ModernTimesRackDrive.ImageIndex = 131;
            this.ModernTimesRackDrive.LargeImageIndex = 121;
            this.ModernTimesRackDrive.Name = "ModernTimesRackDrive";
            this.ModernTimesRackDrive.ItemClick +=
                this.ModernTimesRackDrive_ItemClick;
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "barButtonItem5";
            this.barButtonItem5.Id = 233;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "barButtonItem6";
            this.barButtonItem6.Id = 234;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // Tower
            // 
            this.ModernTimesTower.Caption = "Tower";
            this.ModernTimesTower.Id = 235;
            this.ModernTimesTower.ImageIndex = 126;
            this.ModernTimesTower.LargeImageIndex = 117;
            this.ModernTimesTower.Name = "ModernTimesTower";
            this.ModernTimesTower.ItemClick += this.ModernTimesTower_ItemClick;
            // 
            // Arm
            // 
            this.ModernTimesArm.Caption = "Arm";
            this.ModernTimesArm.Id = 236;
            this.ModernTimesArm.ImageIndex = 127;
            this.ModernTimesArm.LargeImageIndex = 118;
            this.ModernTimesArm.Name = "ModernTimesArm";
            this.ModernTimesArm.ItemClick +=
                this.ModernTimesArm_ItemClick;
            // 
            // RackDetection
            // 
            this.ModernTimesRackDetection.Caption = "Rack Detection";
            this.ModernTimesRackDetection.Id = 237;
            this.ModernTimesRackDetection.ImageIndex = 130;
            this.ModernTimesRackDetection.LargeImageIndex = 109;
            this.ModernTimesRackDetection.Name = "ModernTimesRackDetection";
            this.ModernTimesRackDetection.ItemClick +=
                this.ModernTimesRackDetection_ItemClick;
            // 
            // BeakerDetection
            // 
            this.ModernTimesBeakerDetection.Caption = "Beaker Detection";
            this.ModernTimesBeakerDetection.Id = 238;
            this.ModernTimesBeakerDetection.ImageIndex = 119;
            this.ModernTimesBeakerDetection.LargeImageIndex = 122;
            this.ModernTimesBeakerDetection.Name = "ModernTimesBeakerDetection";
            this.ModernTimesBeakerDetection.ItemClick +=
                this.ModernTimesBeakerDetection_ItemClick;
            // 
            // SmartSensTowerLift
            // 
            this.ModernTimesSmartSensTowerLift.Caption = "SmartSens Tower Lift";
            this.ModernTimesSmartSensTowerLift.Id = 239;
            this.ModernTimesSmartSensTowerLift.ImageIndex = 123;
            this.ModernTimesSmartSensTowerLift.LargeImageIndex = 114;
            this.ModernTimesSmartSensTowerLift.Name = "ModernTimesSmartSensTowerLift";
            this.ModernTimesSmartSensTowerLift.ItemClick +=
                this.ModernTimesSmartSensTowerLift_ItemClick;
            // 
            // Stirrer
            // 
            this.ModernTimesStirrer.Caption = "Stirrer";
            this.ModernTimesStirrer.Id = 240;
            this.ModernTimesStirrer.ImageIndex = 124;
            this.ModernTimesStirrer.LargeImageIndex = 115;
            this.ModernTimesStirrer.Name = "ModernTimesStirrer";
            this.ModernTimesStirrer.ItemClick +=
                this.ModernTimesStirrer_ItemClick;
            // 
            // Pump
            // 
            this.ModernTimesPump.Caption = "Pump";
            this.ModernTimesPump.Id = 241;
            this.ModernTimesPump.ImageIndex = 129;
            this.ModernTimesPump.LargeImageIndex = 120;
            this.ModernTimesPump.Name = "ModernTimesPump";
            this.ModernTimesPump.ItemClick +=
                this.ModernTimesPump_ItemClick;
            // 
            // CoverUp
            // 
            this.ModernTimesCoverUp.Caption = "Cover Up";
            this.ModernTimesCoverUp.Id = 242;
            this.ModernTimesCoverUp.ImageIndex = 128;
            this.ModernTimesCoverUp.LargeImageIndex = 119;
            this.ModernTimesCoverUp.Name = "ModernTimesCoverUp";
            this.ModernTimesCoverUp.ItemClick +=
                this.ModernTimesCoverUp_ItemClick;
            // 
            // BarCodeReader
            // 
            this.ModernTimesBarCodeReader.Caption = "Barcode Reader";
            this.ModernTimesBarCodeReader.Id = 243;
            this.ModernTimesBarCodeReader.ImageIndex = 117;
            this.ModernTimesBarCodeReader.LargeImageIndex = 108;
            this.ModernTimesBarCodeReader.Name = "ModernTimesBarCodeReader";
            this.ModernTimesBarCodeReader.ItemClick +=
                this.ModernTimesBarCodeReader_ItemClick;
            // 
            // RFIDReader
            // 
            this.ModernTimesRFIDReader.Caption = "SmartSample";
            this.ModernTimesRFIDReader.Id = 244;
            this.ModernTimesRFIDReader.ImageIndex = 122;
            this.ModernTimesRFIDReader.LargeImageIndex = 113;
            this.ModernTimesRFIDReader.Name = "ModernTimesRFIDReader";
            this.ModernTimesRFIDReader.ItemClick +=
                this.ModernTimesRFIDReader_ItemClick;
            // 
            // Diagnostics
            // 
            this.ModernTimesDiagnostics.Caption = "Diagnostics";
            this.ModernTimesDiagnostics.Id = 245;
            this.ModernTimesDiagnostics.ImageIndex = 118;
            this.ModernTimesDiagnostics.LargeImageIndex = 110;
            this.ModernTimesDiagnostics.Name = "ModernTimesDiagnostics";
            this.ModernTimesDiagnostics.ItemClick +=
                this.ModernTimesDiagnostics_ItemClick;
            // 
            // manualOpsPumpStir
            // 
            this.manualOpsPumpStir.Caption = "Pump/Stirrer";
            this.manualOpsPumpStir.Id = 246;
            this.manualOpsPumpStir.ImageIndex = 22;
            this.manualOpsPumpStir.LargeImageIndex = 22;
            this.manualOpsPumpStir.Name = "manualOpsPumpStir";
            this.manualOpsPumpStir.ItemClick +=
                this.ManualOpsPumpStir_ItemClick;
            // 
            // manualOpsMechanics
            // 
            this.manualOpsMechanics.Caption = "Mechanics";
            this.manualOpsMechanics.Id = 247;
            this.manualOpsMechanics.ImageIndex = 22;
            this.manualOpsMechanics.LargeImageIndex = 22;
            this.manualOpsMechanics.Name = "manualOpsMechanics";
            this.manualOpsMechanics.ItemClick +=
                this.ManualOpsMechanics_ItemClick;
            // 
            // manualOpsResetMechs
            // 
            this.manualOpsResetMechs.Caption = "Reset Mechanics";
            this.manualOpsResetMechs.Id = 248;
            this.manualOpsResetMechs.ImageIndex = 110;
            this.manualOpsResetMechs.LargeImageIndex = 98;
            this.manualOpsResetMechs.Name = "manualOpsResetMechs";
            this.manualOpsResetMechs.ItemClick +=
                this.ManualOpsResetMechs_ItemClick;
            // 
            // dataEraseData
            // 
            this.dataEraseData.Caption = "Initialize PCB";
            this.dataEraseData.Id = 249;
            this.dataEraseData.ImageIndex = 132;
            this.dataEraseData.LargeImageIndex = 123;
            this.dataEraseData.Name = "dataEraseData";
            this.dataEraseData.ItemClick +=
                this.DataEraseData_ItemClick;
            // 
            // dataBalanceFilterSettings
            // 
            this.dataBalanceFilterSettings.Caption = "Report Balance Filter Settings";
            this.dataBalanceFilterSettings.Id = 263;
            this.dataBalanceFilterSettings.ImageIndex = 22;
            this.dataBalanceFilterSettings.LargeImageIndex = 22;
            this.dataBalanceFilterSettings.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.dataBalanceFilterSettingsOnline), new DevExpress.XtraBars.LinkPersistInfo(this.dataBalanceFilterSettingsOffline) });
            this.dataBalanceFilterSettings.Name = "dataBalanceFilterSettings";
            // 
            // dataBalanceFilterSettingsOnline
            // 
            this.dataBalanceFilterSettingsOnline.Caption = "Online";
            this.dataBalanceFilterSettingsOnline.Id = 265;
            this.dataBalanceFilterSettingsOnline.ImageIndex = 77;
            this.dataBalanceFilterSettingsOnline.LargeImageIndex = 77;
            this.dataBalanceFilterSettingsOnline.Name = "dataBalanceFilterSettingsOnline";
            this.dataBalanceFilterSettingsOnline.ItemClick +=
                this.DataBalanceFilterSettingsOnline_ItemClick;
            // 
            // dataBalanceFilterSettingsOffline
            // 
            this.dataBalanceFilterSettingsOffline.Caption = "Offline";
            this.dataBalanceFilterSettingsOffline.Id = 266;
            this.dataBalanceFilterSettingsOffline.ImageIndex = 78;
            this.dataBalanceFilterSettingsOffline.LargeImageIndex = 78;
            this.dataBalanceFilterSettingsOffline.Name = "dataBalanceFilterSettingsOffline";
            this.dataBalanceFilterSettingsOffline.ItemClick +=
                this.DataBalanceFilterSettingsOffline_ItemClick;
            // 
            // AxisAdjustRackDriveArm
            // 
            this.AxisAdjustRackDriveArm.Caption = "Rack Drive && Arm";
            this.AxisAdjustRackDriveArm.Id = 272;
            this.AxisAdjustRackDriveArm.ImageIndex = 133;
            this.AxisAdjustRackDriveArm.LargeImageIndex = 124;
            this.AxisAdjustRackDriveArm.Name = "AxisAdjustRackDriveArm";
            this.AxisAdjustRackDriveArm.ItemClick +=
                this.AxisAdjustRackDriveArm_ItemClick;
            // 
            // AxisAdjustTower
            // 
            this.AxisAdjustTower.Caption = "Tower";
            this.AxisAdjustTower.Id = 273;
            this.AxisAdjustTower.ImageIndex = 134;
            this.AxisAdjustTower.LargeImageIndex = 125;
            this.AxisAdjustTower.Name = "AxisAdjustTower";
            this.AxisAdjustTower.ItemClick +=
                this.AxisAdjustTower_ItemClick;
            // 
            // testButtonComparatorCalibrationCertificate
            // 
            this.testButtonComparatorCalibrationCertificate.Caption =
                "Calibration Report";
            this.testButtonComparatorCalibrationCertificate.Id = 274;
            this.testButtonComparatorCalibrationCertificate.ImageIndex = 135;
            this.testButtonComparatorCalibrationCertificate.LargeImageIndex =
                126;
            this.testButtonComparatorCalibrationCertificate.Name =
                "testButtonComparatorCalibrationCertificate";
            this.testButtonComparatorCalibrationCertificate.ItemClick +=
                this.TestButtonComparatorCalibrationCertificate_ItemClick;
            // 
            // adjustLinCalHyst
            // 
            this.adjustLinCalHyst.Caption = "Lin, Cal, Hyst\r\n";
            this.adjustLinCalHyst.Id = 275;
            this.adjustLinCalHyst.ImageIndex = 70;
            this.adjustLinCalHyst.LargeImageIndex = 70;
            this.adjustLinCalHyst.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[]
                    {
                        new DevExpress.XtraBars.LinkPersistInfo(this.adjustLinCalHyst3Pt),
                        new DevExpress.XtraBars.LinkPersistInfo(this.adjustLinCalHyst5Pt)
                    });
            this.adjustLinCalHyst.Name = "adjustLinCalHyst";
            // 
            // adjustLinCalHyst3Pt
            // 
            this.adjustLinCalHyst3Pt.Caption = "3 Pt";
            this.adjustLinCalHyst3Pt.Id = 277;
            this.adjustLinCalHyst3Pt.ImageIndex = 91;
            this.adjustLinCalHyst3Pt.LargeImageIndex = 92;
            this.adjustLinCalHyst3Pt.Name = "adjustLinCalHyst3Pt";
            this.adjustLinCalHyst3Pt.ItemClick +=
                this.AdjustLinCalHyst3Pt_ItemClick;
            // 
            // adjustLinCalHyst5Pt
            // 
            this.adjustLinCalHyst5Pt.Caption = "5 Pt";
            this.adjustLinCalHyst5Pt.Id = 278;
            this.adjustLinCalHyst5Pt.ImageIndex = 92;
            this.adjustLinCalHyst5Pt.LargeImageIndex = 93;
            this.adjustLinCalHyst5Pt.Name = "adjustLinCalHyst5Pt";
            this.adjustLinCalHyst5Pt.ItemClick += this.AdjustLinCalHyst5Pt_ItemClick;
            // 
            // adjustLinCal
            // 
            this.adjustLinCal.Caption = "Lin, Cal";
            this.adjustLinCal.Id = 279;
            this.adjustLinCal.ImageIndex = 70;
            this.adjustLinCal.LargeImageIndex = 70;
            this.adjustLinCal.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[]
                    {
                        new DevExpress.XtraBars.LinkPersistInfo(this.adjustLinCal3Pt),
                        new DevExpress.XtraBars.LinkPersistInfo(this.adjustLinCal5Pt)
                    });
            this.adjustLinCal.Name = "adjustLinCal";
            // 
            // adjustLinCal3Pt
            // 
            this.adjustLinCal3Pt.Caption = "3 Pt";
            this.adjustLinCal3Pt.Id = 280;
            this.adjustLinCal3Pt.ImageIndex = 91;
            this.adjustLinCal3Pt.LargeImageIndex = 92;
            this.adjustLinCal3Pt.Name = "adjustLinCal3Pt";
            this.adjustLinCal3Pt.ItemClick +=
                this.AdjustLinCal3Pt_ItemClick;
            // 
            // adjustLinCal5Pt
            // 
            this.adjustLinCal5Pt.Caption = "5 Pt";
            this.adjustLinCal5Pt.Id = 281;
            this.adjustLinCal5Pt.ImageIndex = 92;
            this.adjustLinCal5Pt.LargeImageIndex = 93;
            this.adjustLinCal5Pt.Name = "adjustLinCal5Pt";
            this.adjustLinCal5Pt.ItemClick += this.AdjustLinCal5Pt_ItemClick;
            // 
            // dataESD
            // 
            this.dataESD.Caption = "Set ESD Mode";
            this.dataESD.Id = 282;
            this.dataESD.ImageIndex = 137;
            this.dataESD.LargeImageIndex = 128;
            this.dataESD.Name = "dataESD";
            this.dataESD.ItemClick += this.dataESD_ItemClick;
            // 
            // adjustZero
            // 
            this.adjustZero.Caption = "Zero\r\nAdjustment";
            this.adjustZero.Id = 283;
            this.adjustZero.ImageIndex = 2;
            this.adjustZero.LargeImageIndex = 2;
            this.adjustZero.Name = "adjustZero";
            this.adjustZero.ItemClick += this.adjustZero_ItemClick;
            // 
            // Screenshot
            // 
            this.toolsScreenshot.Id = 290;
            this.toolsScreenshot.Name = "toolsScreenshot";
            // 
            // Galileo
            // 
            this.GalileoTest.Caption = "Service";
            this.GalileoTest.Id = 291;
            this.GalileoTest.ImageIndex = 138;
            this.GalileoTest.LargeImageIndex = 129;
            this.GalileoTest.Name = "GalileoTest";
            this.GalileoTest.ItemClick += this.GalileoTest_ItemClick;
            // 
            // adjustSensitivityCopy
            //
            this.adjustSensitivityCopy.Caption = "Sensitivity";
            this.adjustSensitivityCopy.Id = 294;
            this.adjustSensitivityCopy.ImageIndex = 71;
            this.adjustSensitivityCopy.LargeImageIndex = 71;
            this.adjustSensitivityCopy.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[]
                    {
                        new DevExpress.XtraBars.LinkPersistInfo(
                            this.adjustSensitivityInternalCopy),
                        new DevExpress.XtraBars.LinkPersistInfo(
                            this.adjustSensitivityExternalCopy)
                    });
            this.adjustSensitivityCopy.Name = "adjustSensitivityCopy";
            // 
            // adjustSensitivityInternalCopy
            // 
            this.adjustSensitivityInternalCopy.Caption = "Internal";
            this.adjustSensitivityInternalCopy.Id = 295;
            this.adjustSensitivityInternalCopy.ImageIndex = 75;
            this.adjustSensitivityInternalCopy.LargeImageIndex = 75;
            this.adjustSensitivityInternalCopy.Name = "adjustSensitivityInternalCopy";
            this.adjustSensitivityInternalCopy.ItemClick +=
                this.AdjustSensitivityInternal_ItemClick;
            // 
            // adjustSensitivityExternalCopy
            // 
            this.adjustSensitivityExternalCopy.Caption = "External";
            this.adjustSensitivityExternalCopy.Id = 296;
            this.adjustSensitivityExternalCopy.ImageIndex = 76;
            this.adjustSensitivityExternalCopy.LargeImageIndex = 76;
            this.adjustSensitivityExternalCopy.Name = "adjustSensitivityExternalCopy";
            this.adjustSensitivityExternalCopy.ItemClick +=
                this.AdjustSensitivityExternal_ItemClick;
            // 
            // homeDisconnect
            // 
            this.homeDisconnect.Caption = "Disconnect";
            this.homeDisconnect.Id = 297;
            this.homeDisconnect.ImageIndex = 139;
            this.homeDisconnect.LargeImageIndex = 130;
            this.homeDisconnect.Name = "homeDisconnect";
            this.homeDisconnect.ItemClick += this.homeDisconnect_ItemClick;
            // 
            // maintainEnableGWP
            // 
            this.maintainEnableGWP.Caption = "Enable GWP Approved";
            this.maintainEnableGWP.Id = 298;
            this.maintainEnableGWP.ImageIndex = 142;
            this.maintainEnableGWP.LargeImageIndex = 133;
            this.maintainEnableGWP.Name = "maintainEnableGWP";
            this.maintainEnableGWP.ItemClick += this.toolsEnableGWP_ItemClick;
            // 
            // dataManageCalibration
            // 
            this.dataManageCalibration.Caption = "Manage Calibration";
            this.dataManageCalibration.Id = 303;
            this.dataManageCalibration.ImageIndex = 141;
            this.dataManageCalibration.LargeImageIndex = 132;
            this.dataManageCalibration.Name = "dataManageCalibration";
            this.dataManageCalibration.ItemClick += this.toolsManageCalibration_ItemClick;
            // 
            // dataManageToleranceProfile
            // 
            this.dataManageToleranceProfile.Caption = "Manage Tolerance Profile";
            this.dataManageToleranceProfile.Id = 304;
            this.dataManageToleranceProfile.ImageIndex = 144;
            this.dataManageToleranceProfile.LargeImageIndex = 135;
            this.dataManageToleranceProfile.Name = "dataManageToleranceProfile";
            this.dataManageToleranceProfile.ItemClick +=
                this.toolsManageToleranceProfile_ItemClick;
            // 
            // MaintainCreatePasswordKey
            // 
            this.MaintainCreatePasswordKey.Caption = "Create Password Key";
            this.MaintainCreatePasswordKey.Id = 306;
            this.MaintainCreatePasswordKey.ImageIndex = 158;
            this.MaintainCreatePasswordKey.LargeImageIndex = 148;
            this.MaintainCreatePasswordKey.Name = "MaintainCreatePasswordKey";
            this.MaintainCreatePasswordKey.ItemClick += this.maintainCreatePasswordKey_ItemClick;
            // 
            // ServiceProfile
            // 
            this.dataServiceProfile.Caption = "Service Profile";
            this.dataServiceProfile.Id = 308;
            this.dataServiceProfile.ImageIndex = 145;
            this.dataServiceProfile.LargeImageIndex = 136;
            this.dataServiceProfile.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[]
                    {
                        new DevExpress.XtraBars.LinkPersistInfo(
                            this.dataPrepareForCalibration),
                        new DevExpress.XtraBars.LinkPersistInfo(
                            this.dataSetWeighingSettings)
                    });
            this.dataServiceProfile.Name = "dataServiceProfile";
            //  
            // dataPrepareForCalibration
            // 
            this.dataPrepareForCalibration.Caption = "Prepare for Calibration";
            this.dataPrepareForCalibration.Id = 310;
            this.dataPrepareForCalibration.ImageIndex = 22;
            this.dataPrepareForCalibration.LargeImageIndex = 22;
            this.dataPrepareForCalibration.Name = "dataPrepareForCalibration";
            this.dataPrepareForCalibration.ItemClick +=
                this.dataPrepareForCalibration_ItemClick;
            // 
            // dataSetWeighingSettings
            // 
            this.dataSetWeighingSettings.Caption = "Set Weighing Settings";
            this.dataSetWeighingSettings.Id = 311;
            this.dataSetWeighingSettings.ImageIndex = 22;
            this.dataSetWeighingSettings.LargeImageIndex = 22;
            this.dataSetWeighingSettings.Name = "dataSetWeighingSettings";
            this.dataSetWeighingSettings.ItemClick +=
                this.dataSetWeighingSettings_ItemClick;
            // 
            // adjustLevelSensitivity
            // 
            this.adjustLevelSensitivity.Caption = "Level Sensitivity";
            this.adjustLevelSensitivity.Id = 312;
            this.adjustLevelSensitivity.ImageIndex = 22;
            this.adjustLevelSensitivity.LargeImageIndex = 22;
            this.adjustLevelSensitivity.Name = "adjustLevelSensitivity";
            this.adjustLevelSensitivity.ItemClick +=
                this.adjustLevelSensitivity_ItemClick;
            // 
            // ModernTimesOven
            // 
            this.ModernTimesOven.Caption = "Oven";
            this.ModernTimesOven.Id = 314;
            this.ModernTimesOven.ImageIndex = 152;
            this.ModernTimesOven.LargeImageIndex = 142;
            this.ModernTimesOven.Name = "ModernTimesOven";
            this.ModernTimesOven.ItemClick +=
                this.ModernTimesOven_ItemClick;
            // 
            // ModernTimesGasFlow
            // 
            this.ModernTimesGasFlow.Caption = "Gas Flow";
            this.ModernTimesGasFlow.Id = 315;
            this.ModernTimesGasFlow.ImageIndex = 150;
            this.ModernTimesGasFlow.LargeImageIndex = 140;
            this.ModernTimesGasFlow.Name = "ModernTimesGasFlow";
            this.ModernTimesGasFlow.ItemClick +=
                this.ModernTimesGasFlow_ItemClick;
            // 
            // ManualOpsOvenFan
            // 
            this.ManualOpsOvenFan.Caption = "Oven Fan";
            this.ManualOpsOvenFan.Id = 322;
            this.ManualOpsOvenFan.ImageIndex = 149;
            this.ManualOpsOvenFan.LargeImageIndex = 139;
            this.ManualOpsOvenFan.Name = "ManualOpsOvenFan";
            this.ManualOpsOvenFan.ItemClick += this.ManualOpsOvenFan_ItemClick;
            // 
            // ManualOpsStopValve
            // 
            this.ManualOpsStopValve.Caption = "Stop Valve";
            this.ManualOpsStopValve.Id = 323;
            this.ManualOpsStopValve.ImageIndex = 153;
        }
        #endregion
    }
}
