/*
 * Sets which ribbon pages and bar items of the main form are shown for three device families. The
 * methods only assign Visible or Visibility, so any item a method leaves alone keeps the state it
 * had before the call. The choices depend on a few runtime queries: the device type name from
 * DeviceManager.Instance, the board checks on ModernTimesTest.Instance, and the service mode flag.
 * Several page flags are computed from item visibilities set earlier in the same method, so the
 * order of steps matters.
 */
using System.Windows.Forms;
using DevExpress.Data.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LARSII.Properties;
using LARSII.Wizard;
using PRIRONOR.ModernTimes;
using PRIRONOR.DevicePackage.Devices;

namespace LARSII
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        /// <summary>
        /// precision meter use for performing calibration, other modules shall not have acess to controls
        /// </summary>
        private void ShowItemsForPhMeter()
        {
            // Hides the workflow, adjustment and test pages and the weight-set tools, leaving only
            // the maintenance and data items below.
            workflowPage.Visible = false;
            adjustPage.Visible = false;
            testPage.Visible = false;
            toolsWeightSet.Visible = false;

            // The modify page is shown with the last service date, while the password key item is
            // always hidden for this device.
            maintainPageModify.Visible = true;
            maintainLastServiceDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            MaintainCreatePasswordKey.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            // The name is compared exactly and case-sensitively. For any other name,
            // maintainNextServiceDate is not assigned at all, so it keeps whatever visibility an
            // earlier call gave it rather than being hidden.
            string DeviceName = DeviceManager.Instance.GetDeviceTypeName();
            if (DeviceName == "SevenExcellence")
            {
                maintainNextServiceDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            // The add-ons page is hidden unconditionally for this device family.
            maintainPageAddOns.Visible = false;

            // Of the data items handled here, only the serial number is made visible, and the
            // other four are hidden.
            dataSerialNumber.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            dataTypeDefinition.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataESD.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataBalanceFilterSettings.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataBalanceSettingsReport.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        private void ShowItemsForModernTimes()
        {
            // Hides the clipboard group and the home items for mode switching, protect mode,
            // terminal and balance display.
            homePageClipboard.Visible = false;
            homeSwitchMode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            homeProtectMode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            homeTerminal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            homeBalanceDisplay.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            // The maintenance page stays visible, but only the last and next service dates and the
            // service provider are shown. Every other maintenance item handled here is hidden.
            maintainPageModify.Visible = true;
            maintainLastServiceDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            maintainNextServiceDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            maintainBatteryExpDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            maintainDefaultLanguage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            maintainServiceProvider.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            maintainPasswordReset.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            maintainServiceInterval.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            writeServiceData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            homeShowHistories.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            maintainUserData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            maintainEnterComment.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            maintainLoadBalanceSoftware.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            maintainLoadTerminalSoftware.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;


            // Hides the data items handled here, and then the analyzer page, before the
            // ModernTimes-specific pages are turned on further down.
            dataTypeDefinition.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataCell.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataSystemNumbers.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataINR.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataClearCounters.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataSelectableCalibration.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataUnits.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataServiceIcon.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            dataProductConfiguration.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataTolerances.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataBalanceFilterSettings.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            dataPageAnalyzer.Visible = false;

            // Hides the adjustment page and each test page, including the comparators page.
            adjustPage.Visible = false;

            testPageTasks.Visible = false;

            testPageMinWeigh.Visible = false;

            testPageUSP41.Visible = false;

            ribbonPageComparators.Visible = false;

            testPageCommands.Visible = false;

            testPageFireFox.Visible = false;

            // Hides the download, live update, history and test equipment tools and the weight-set
            // group.
            toolsDownloadData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            toolsLiveUpdate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            toolsHistory.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            toolsTestEquipment.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            toolsWeightSet.Visible = false;
 
            // Hides the three language entries that are handled here.
            toolsLanguageDeutsch.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            toolsLanguageEspanol.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            toolsLanguageFrancais.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            // These diagnostic, drive, sensor, peripheral and manual pages are shown regardless of
            // which boards are fitted.
            ModernTimesDiagnostics.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            ModernTimesBase.Visible = true;
            ModernTimesDrives.Visible = true;
            ModernTimesSensors.Visible = true;
            ModernTimesPeripherals.Visible = true;
            manualOperationsPage.Visible = true;
            manualAdjustmentPage.Visible = true;

            // The KF function board decides between two opposite sets of items: oven, gas flow and
            // related manual operations when it is present, and arm, tower lift, cover and RFID
            // reader when it is absent.
            if (ModernTimesTest.Instance.IsKfFunctionBoardPresent())
            {
                ModernTimesKF.Visible = true;
                ModernTimesOven.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                ModernTimesGasFlow.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                ManualOpsOvenFan.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                ManualOpsHeatingTube.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                ManualOpsAirPump.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                ManualOpsStopValve.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                ModernTimesArm.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                ModernTimesSmartSensTowerLift.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                ModernTimesCoverUp.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                ModernTimesRFIDReader.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                // Rotation position and gas flow adjustment are offered only together with the KF
                // board.
                AdjustRotationPosition.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                AdjustGasFlow.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                ModernTimesKF.Visible = false;
                ModernTimesOven.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                ModernTimesGasFlow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                ManualOpsOvenFan.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                ManualOpsHeatingTube.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                ManualOpsAirPump.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                ManualOpsStopValve.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                // Without the KF board, the tower lift item is set to Always here, which on its
                // own later makes the options page visible.
                ModernTimesArm.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                ModernTimesSmartSensTowerLift.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                ModernTimesCoverUp.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                ModernTimesRFIDReader.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                AdjustRotationPosition.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                AdjustGasFlow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                // The bar code reader is assigned only in this branch, and the two checks below
                // can override it.
                ModernTimesBarCodeReader.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }

            // Runs the board check again to settle the bar code reader. With the KF board and no
            // data option board it ends Never. If a data option board is present it ends Always,
            // whatever the KF result. With neither board it stays Always from the else branch.
            if (ModernTimesTest.Instance.IsKfFunctionBoardPresent())
            {
                ModernTimesBarCodeReader.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            if (ModernTimesTest.Instance.IsDataOptionBoardAvailable())
            {
                ModernTimesBarCodeReader.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }

            // Must run after the bar code decisions. With the KF board present and no data option
            // board, all three items are Never and the options page is hidden. Without the KF
            // board, the tower lift alone makes the page visible.
            ModernTimesOptions.Visible = ModernTimesSmartSensTowerLift.Visibility == DevExpress.XtraBars.BarItemVisibility.Always || ModernTimesCoverUp.Visibility == DevExpress.XtraBars.BarItemVisibility.Always || ModernTimesBarCodeReader.Visibility == DevExpress.XtraBars.BarItemVisibility.Always;
        }

        /// <summary>
        /// The caller passes the visibility for each tier. The standard value goes to the
        /// linearization and external sensitivity items, but only in service mode, and the expert
        /// value goes to the software loading and eccentricity items.
        /// </summary>
        private void ShowItemsForBricFighter(DevExpress.XtraBars.BarItemVisibility basic, DevExpress.XtraBars.BarItemVisibility standard, DevExpress.XtraBars.BarItemVisibility expert)
        {
            // These items are hidden for this family whatever tier is passed in.
            homeProtectMode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            maintainBatteryExpDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            maintainDefaultLanguage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            maintainPasswordReset.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            maintainUserData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            // All three loader items take the expert value, so the check below reduces to whether
            // expert is Always.
            maintainLoadBalanceSoftware.Visibility = expert;
            maintainLoadTerminalSoftware.Visibility = expert;
            maintainLaunchELoader.Visibility = expert;

            // Example: if expert is Never, none of the three items is Always, so the firmware item
            // is Never and the add-ons page is hidden on the next line.
            if (maintainLoadBalanceSoftware.Visibility == DevExpress.XtraBars.BarItemVisibility.Always || maintainLoadTerminalSoftware.Visibility == DevExpress.XtraBars.BarItemVisibility.Always || maintainLaunchELoader.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
            {
                maintainLoadFirmware.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                maintainLoadFirmware.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            maintainPageAddOns.Visible = maintainLoadFirmware.Visibility == DevExpress.XtraBars.BarItemVisibility.Always;

            homeShowHistories.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataProductConfiguration.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

            dataPageAnalyzer.Visible = true;
            dataUnderloadLimit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            dataThermalOverload.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // Outside service mode, the three clear items are not assigned and keep their earlier
            // visibility rather than being hidden.
            if (DeviceManager.Instance.ServiceModeStatus == true)
            {
                dataClearTempData.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                dataClearTempCount.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                dataClearWeightCount.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            // The analyzer page ends visible only if a clear item is Always, which overrides the
            // true set just above. Outside service mode, the result therefore depends on the state
            // left by earlier calls.
            dataPageAnalyzer.Visible = dataClearTempData.Visibility == DevExpress.XtraBars.BarItemVisibility.Always || dataClearTempCount.Visibility == DevExpress.XtraBars.BarItemVisibility.Always || dataClearWeightCount.Visibility == DevExpress.XtraBars.BarItemVisibility.Always;

            // Standard, sensor and internal sensitivity adjustment are always hidden for this
            // family.
            adjustStandard.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            adjustSensor.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            adjustSensitivityInternal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // The standard tier is applied only in service mode. Otherwise these five items keep
            // their previous visibility.
            if (DeviceManager.Instance.ServiceModeStatus == true)
            {
                adjustLinearity.Visibility = standard;
                linearization3Pt.Visibility = standard;
                linearization5Pt.Visibility = standard;
                generalLinearization.Visibility = standard;
                adjustSensitivityExternal.Visibility = standard;
            }

            // Eccentricity follows the expert tier whether or not service mode is on.
            adjustEccentricity.Visibility = expert;

            // Mirrors external sensitivity, so it has to follow the service mode block that may
            // set that item.
            adjustSensitivity.Visibility = adjustSensitivityExternal.Visibility;
            // Only four items are checked here; 5-point and general linearization are not.
            // Example: service mode off, those items previously Never, and expert Always gives a
            // visible page through eccentricity alone.
            adjustPage.Visible = adjustLinearity.Visibility == DevExpress.XtraBars.BarItemVisibility.Always || linearization3Pt.Visibility == DevExpress.XtraBars.BarItemVisibility.Always || adjustSensitivityExternal.Visibility == DevExpress.XtraBars.BarItemVisibility.Always || adjustEccentricity.Visibility == DevExpress.XtraBars.BarItemVisibility.Always;

            // Both minimum weight and USP pages are shown, but only with their offline items.
            // Sensitivity testing stays hidden.
            testSensitivity.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            testPageMinWeigh.Visible = true;
            testMinWeighOffline.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            testMinWeighOnline.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            testPageUSP41.Visible = true;
            testUspOffline.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            testUspOnline.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            // Comparators and the test page hidden below stay off for this family, while device
            // temperature testing is shown.
            ribbonPageComparators.Visible = false;

            testDoors.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            testDeviceTemp.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            internalCalibration.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            testPageFireFox.Visible = false;

            // The calibration motor and door status items are hidden for this family.
            statusCalibrationMotorDown.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            statusCalibrationMotorUp.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            statusDoorOpen.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            statusDoorClose.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }
    }
}
