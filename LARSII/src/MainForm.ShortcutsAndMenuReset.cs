/*
 * Handles the main form's hidden keyboard shortcuts and resets the ribbon to its baseline
 * visibility. ProcessCmdKey consumes key-down messages for Escape on the module tab, Ctrl+D
 * (toggle communications logging) and Ctrl+Shift+T (product hierarchy editor). ProcessDialogKey
 * reacts to Ctrl+Q, Ctrl+Alt+T and Ctrl+Alt+S but still passes those keys on to the base class.
 * ShowToleranceEditor opens the test parameters module and, once it closes with Ok, can chain into
 * a follow-up test or adjustment module. ShowItemsOnLevel saves the technician's skill levels to
 * settings and then picks the one that matches the connected device type, while InitMenuItems
 * resets ribbon pages and items from two visibility values.
 */
using System;
using System.Windows.Forms;
using System.IO.Compression;
using System.Linq.Expressions;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard;
using DevExpress.Utils;

using PRIRONOR.Lars.Core;
using LARSII.Language;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage;

namespace LARSII
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Intercepts keys before normal control handling, and the LinkDemand requires callers in
        /// the link chain to hold unmanaged-code permission. Each handled shortcut returns true so
        /// the key does not reach the focused control or the base class, and any other key falls
        /// through to base.ProcessCmdKey.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Escape is forwarded only when the module tab is both visible and selected, and
            // otherwise falls through to the base handling. The first control in panelModule must
            // be an ILarsModule, because the cast and the index below assume a loaded module.
            if (pageModule.PageVisible && (tabContent.SelectedTabPage == pageModule)
                && (msg.Msg == (int)ProcessCmdKeyLimits.WM_KEYDOWN) && (keyData == Keys.Escape))
            {
                ((ILarsModule)panelModule.Controls[0]).ProcessEscapeKey();
                return(true);
            }
            // Ctrl+D flips the shared Logger's active flag, so pressing it twice returns logging
            // to its previous state.
            if ((msg.Msg == (int)ProcessCmdKeyLimits.WM_KEYDOWN) 
                && (keyData == (Keys.D|Keys.Control)))
            {
                Logger.Instance.LogActive = !Logger.Instance.LogActive;
                // The log file path is set under the data folder before the logger is registered
                // as a trace client. Turning logging off only unregisters the client, so the last
                // path remains on the logger.
                if (Logger.Instance.LogActive == true)
                {
                    Logger.Instance.LogCommFileName = System.IO.Path.Combine(LarsApplication.DataFolderRoot, "LarsComm.Log");
                    DeviceManager.Instance.Interface.AddTraceClient(Logger.Instance);
                }
                else
                    DeviceManager.Instance.Interface.RemoveTraceClient(Logger.Instance);
                // The message is built from the flag's new value, so it reports the state the
                // toggle just produced.
                XtraMessageBox.Show(this, Logger.Instance.LogActive ? "Communications logging is now active." : "Communications logging is now stopped.",
                    LanguageHelper.LarsII);
                return(true);
            }
            // Ctrl+Shift+T opens the product hierarchy editor modally, and the using block
            // disposes the dialog once ShowDialog returns.
            if ((msg.Msg == (int)ProcessCmdKeyLimits.WM_KEYDOWN) 
                && (keyData == (Keys.T|Keys.Control | Keys.Shift)))
            {
                using (Tools.ProductHierarchyEditor pre = new LARSII.Tools.ProductHierarchyEditor())
                    pre.ShowDialog();
                return(true);
            }

            return base.ProcessCmdKey (ref msg, keyData);
        }

        /// <summary>
        /// Opens the test parameters module without a follow-up action, because the empty string
        /// keeps the overload below from subscribing to ModuleClosed.
        /// </summary>
        private void ShowToleranceEditor()
        {
            ShowToleranceEditor(string.Empty);
        }

        /// <summary>
        /// nextAction selects the module to open after the parameters module closes with Ok. Its
        /// accepted values are the case labels below, and any other non-empty value subscribes a
        /// handler that then does nothing.
        /// </summary>
        private void ShowToleranceEditor(string nextAction)
        {
            string folder = LarsApplication.DataFolderRoot;
            // With no current device, the method shows a warning and returns before any module is
            // created, so nothing is subscribed.
            if (DeviceManager.Instance.CurrentDevice == null)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgErrorNoBalance"), LanguageHelper.LarsII,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            // The parameters module is built for the connected device's type name and master
            // device type, and ShowModule must return the shown module because the handler is
            // attached to its result.
            ILarsModule parameters = ShowModule(new Modules.TestParametersModule(DeviceManager.Instance.GetDeviceTypeName(), DeviceManager.Instance.CurrentDevice.MasterDeviceType), 
                "{0}: Test Parameters;dataPage");

            // The handler is only attached when a follow-up is requested. It runs after the user
            // closes the parameters module, and any close method other than Ok ends the chain
            // without opening anything.
            if (nextAction != string.Empty)
                parameters.ModuleClosed += new ModuleClosedNotification((mySender, myE) =>
                    {
                        if (myE.Method == ModuleCloseMethod.Ok)
                        {
                            switch (nextAction)
                            {
                                // The segments after the first semicolon in each caption string
                                // name ribbon items of this form, here adjustPage and
                                // adjustEccentricity, which InitMenuItems also sets.
                                case "LARSAdjustEccentricity":
                                    ShowModule(new LARSII.Modules.AdjustEccentricity(), 
                                        "{0}: {1};adjustPage;adjustEccentricity");
                                    break;

                                case "LARSTestEccentricity":
                                    ShowModule(new LARSII.Modules.TestEccentricity(),
                                    "{0}: {1};testPage;testEccentricity");
                                    break;

                                // The absolute and differential linearity cases pass three caption
                                // segments after the page name, so their format strings carry a
                                // {2} placeholder.
                                case "LARSTestLinearityAbs":
                                    ShowModule(new LARSII.Modules.TestLinearityAbsolute(),
                                    "{0}: {1}-{2};testPage;testLinearity;testLinearityAbsolute");
                                    break;

                                case "LARSTestLinearityDiff":
                                    ShowModule(new LARSII.Modules.TestLinearityDifferential(),
                                    "{0}: {1}-{2};testPage;testLinearity;testLinearityDifferential");
                                    break;

                                case "LARSTestRepeatability":
                                    ShowModule(new LARSII.Modules.TestRepeatability(),
                                        "{0}: {1};testPage;testRepeatability");
                                    break;

                                case "LARSTestSensitivity":
                                    ShowModule(new LARSII.Modules.TestSensitivity(),
                                        "{0}: {1};testPage;testSensitivity");
                                    break;

                                case "LARSTestComparatorEccentricity":
                                    ShowModule(new LARSII.Modules.ComparatorCornerLoad(),
                                        "{0}: {1};testPage;testComparatorEccentricity");
                                    break;

                                // Unlike the other cases, this caption has fixed text in place of
                                // a {1} placeholder and names only the test page.
                                case "LARSTestInternalRepeatability":
                                    ShowModule(new LARSII.Modules.TestInternalRepeatability(),
                                        "{0}: Internal Repeatability;testPage");
                                    break;
                            }
                        }
                    });
        }

        /// <summary>
        /// Unlike ProcessCmdKey, these shortcuts never return true, so each key is still passed to
        /// base.ProcessDialogKey after its action runs.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Ctrl+Q turns on terminal spy mode. This method only ever turns the flag and the mode
            // on.
            if (keyData == (Keys.Q|Keys.Control))
            {
                allowTerminalSpy = true;
                terminalModule.SpyMode = true;
            }

            // Ctrl+Alt+T opens the tolerance editor with no follow-up module, and it still shows
            // the no-device warning when nothing is connected.
            if (keyData == (Keys.T|Keys.Control | Keys.Alt))
            {
                ShowToleranceEditor();
            }


            // Ctrl+Alt+S makes the UI-level header item permanently visible. InitMenuItems does
            // not touch this item, so a later menu reset keeps it visible.
            if (keyData == (Keys.S|Keys.Control | Keys.Alt))
            {
                headerChangeUILevel.Visibility = BarItemVisibility.Always;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Both skill levels are written to user settings and saved before one is chosen, so the
        /// stored values always match the current technician even when only one of them is used.
        /// </summary>
        private void ShowItemsOnLevel()
        {
            SkillSet user_level = Technician.Instance.Skillset;
            SkillSet user_level_ana = Technician.Instance.SkillsetANA;
            Properties.Settings.Default.User_Level = (int)user_level;
            Properties.Settings.Default.User_Level_ANA = (int)user_level_ana;
            Properties.Settings.Default.Save();

            // The level is read back from settings as an int. For example, when IsDeviceANA() is
            // true, SkillsetANA is stored in User_Level_ANA and that value is passed to the
            // overload, so the plain Skillset is ignored.
            int user_level_to_use = 0;
            if (IsDeviceANA())
                user_level_to_use = Properties.Settings.Default.User_Level_ANA;
            else
                user_level_to_use = Properties.Settings.Default.User_Level;
            ShowItemsOnLevel(user_level_to_use);
        }

        /// <summary>
        /// Sets the baseline visibility of every ribbon page and item this method handles.
        /// visibilityStandard only affects testPageTasks, while visibilityExpert drives the expert
        /// pages and items, and most device-specific items are forced to Never regardless of either
        /// argument.
        /// </summary>
        public void InitMenuItems(BarItemVisibility visibilityStandard, BarItemVisibility visibilityExpert)
        {
            homePage.Visible = true;
            homePageClipboard.Visible = true;
            homePaste.Visibility = BarItemVisibility.Always;
            homeCut.Visibility = BarItemVisibility.Always;
            homeCopy.Visibility = BarItemVisibility.Always;

            // Connect is shown and Disconnect hidden, which is the ribbon's disconnected state
            // whatever the current device is.
            homePageDevice.Visible = true;
            homeConnect.Visibility = BarItemVisibility.Always;
            homeDisconnect.Visibility = BarItemVisibility.Never;
            homeReadData.Visibility = BarItemVisibility.Always;
            homeSwitchMode.Visibility = BarItemVisibility.Never;
            homeProtectMode.Visibility = BarItemVisibility.Never;
            homeTerminal.Visibility = BarItemVisibility.Always;
            homeBalanceDisplay.Visibility = BarItemVisibility.Always;
            GalileoTest.Visibility = BarItemVisibility.Never;

            workflowPage.Visible = false;
            workflowPageTasks.Visible = false;
            // A connected ModernTimes device always gets the maintenance page. For any other
            // device, or when none is connected, the page follows the expert visibility only.
            if (DeviceManager.Instance.CurrentDevice != null && DeviceManager.Instance.CurrentDevice.Platform == PRIRONOR.DevicePackage.Devices.Platforms.ModernTimes)
                maintainPage.Visible = true;
            else
                maintainPage.Visible = visibilityExpert == BarItemVisibility.Always;
            maintainLastServiceDate.Visibility = BarItemVisibility.Never;
            maintainNextServiceDate.Visibility = BarItemVisibility.Never;
            maintainBatteryExpDate.Visibility = BarItemVisibility.Never;
            maintainDefaultLanguage.Visibility = BarItemVisibility.Never;
            maintainServiceProvider.Visibility = BarItemVisibility.Never;
            maintainPasswordReset.Visibility = BarItemVisibility.Never;
            maintainPassResetAdmin.Visibility = BarItemVisibility.Never;
            maintainPassResetTerminal.Visibility = BarItemVisibility.Never;
            maintainPassResetBridge.Visibility = BarItemVisibility.Never;
            maintainPassUserReset.Visibility = BarItemVisibility.Never;
            maintainServiceInterval.Visibility = BarItemVisibility.Never;
            writeServiceData.Visibility = BarItemVisibility.Never;
            // Pages and groups take a bool Visible, so the expert BarItemVisibility is turned into
            // a bool by comparing it with Always, and any other value hides the page.
            maintainPageAddOns.Visible = visibilityExpert == BarItemVisibility.Always;
            homeShowHistories.Visibility = BarItemVisibility.Never;
            homeShowHistService.Visibility = BarItemVisibility.Never;
            homeShowHistUser.Visibility = BarItemVisibility.Never;
            homeShowHistTerminal.Visibility = BarItemVisibility.Never;
            homeShowHistBridge.Visibility = BarItemVisibility.Never;
            homeShowHistAdmin.Visibility = BarItemVisibility.Never;
            maintainUserData.Visibility = BarItemVisibility.Never;
            maintainUserDataRestore.Visibility = BarItemVisibility.Never;
            maintainUserDataBackup.Visibility = BarItemVisibility.Never;
            maintainLoadFirmware.Visibility = visibilityExpert;
            maintainLoadBalanceSoftware.Visibility = visibilityExpert;
            maintainLoadTerminalSoftware.Visibility = visibilityExpert;
            maintainLoadLV12Software.Visibility = BarItemVisibility.Always;
            maintainLaunchELoader.Visibility = visibilityExpert;
            maintainEnterComment.Visibility = BarItemVisibility.Never;
            maintainEnableGWP.Visibility = BarItemVisibility.Never;


            // The history menu's links are cleared before being added again, so repeated calls to
            // this method do not pile up duplicate entries.
            homeShowHistories.ItemLinks.Clear();
            homeShowHistories.AddItem(homeShowHistService);
            homeShowHistories.AddItem(homeShowHistUser);
            homeShowHistories.AddItem(homeShowHistTerminal);
            homeShowHistories.AddItem(homeShowHistBridge);
            homeShowHistories.AddItem(homeShowHistAdmin);
            homeShowHistories.AddItem(userTempAdjustHistoryment);
            homeShowHistories.AddItem(servicetempAdjusmentHistory);
            homeShowHistories.AddItem(userTempTestHistory);
            homeShowHistories.AddItem(serviceHistory);

            // These page settings are assigned again in the platform check below, which has the
            // final say over them.
            dataPage.Visible = visibilityExpert == BarItemVisibility.Always;
            dataPageModify.Visible = visibilityExpert == BarItemVisibility.Always;
            dataSerialNumber.Visibility = visibilityExpert;
            dataTypeDefinition.Visibility = visibilityExpert;
            dataCell.Visibility = BarItemVisibility.Never;
            dataSystemNumbers.Visibility = BarItemVisibility.Never;
            dataINR.Visibility = BarItemVisibility.Never;
            dataClearCounters.Visibility = BarItemVisibility.Never;
            dataSelectableCalibration.Visibility = BarItemVisibility.Never;
            dataUnits.Visibility = BarItemVisibility.Never;
            dataUnit1.Visibility = BarItemVisibility.Never;
            dataUnit2.Visibility = BarItemVisibility.Never;
            dataServiceIcon.Visibility = BarItemVisibility.Never;
            dataProductConfiguration.Visibility = BarItemVisibility.Never;
            dataTolerances.Visibility = BarItemVisibility.Never;
            dataPageAnalyzer.Visible = false;
            dataUnderloadLimit.Visibility = BarItemVisibility.Never;
            dataThermalOverload.Visibility = BarItemVisibility.Never;
            dataClearTempData.Visibility = BarItemVisibility.Never;
            dataClearTempCount.Visibility = BarItemVisibility.Never;
            dataClearWeightCount.Visibility = BarItemVisibility.Never;
            dataEraseData.Visibility = BarItemVisibility.Never;
            dataBalanceFilterSettingsOffline.Visibility = visibilityExpert;
            dataBalanceFilterSettingsOnline.Visibility = BarItemVisibility.Never;
            dataBalanceFilterSettings.Visibility = visibilityExpert;

            // A null device takes the else branch, so with nothing connected the data page and
            // settings report are shown just as for Semi_Micro. For example, with visibilityExpert
            // set to Never and no device, dataPage is still visible.
            if (DeviceManager.Instance.CurrentDevice != null && 
                DeviceManager.Instance.CurrentDevice.Platform != PRIRONOR.DevicePackage.Devices.Platforms.Semi_Micro)
            {
                dataPage.Visible = visibilityExpert == BarItemVisibility.Always;
                dataPageModify.Visible = visibilityExpert == BarItemVisibility.Always;
                dataBalanceSettingsReport.Visibility = BarItemVisibility.Never;
            }
            else
            {
                dataPage.Visible = true;
                dataPageModify.Visible = true;
                dataBalanceSettingsReport.Visibility = BarItemVisibility.Always;
            }
            dataESD.Visibility = BarItemVisibility.Never;

            // The adjust page and its eccentricity item follow expert visibility, and every other
            // adjustment item starts hidden.
            adjustPage.Visible = visibilityExpert == BarItemVisibility.Always;
            adjustPageTasks.Visible = visibilityExpert == BarItemVisibility.Always;
            adjustEccentricity.Visibility = visibilityExpert;
            adjustLinearity.Visibility = BarItemVisibility.Never;
            linearization3Pt.Visibility = BarItemVisibility.Never;
            linearization5Pt.Visibility = BarItemVisibility.Never;
            generalLinearization.Visibility = BarItemVisibility.Never;
            adjustSensitivity.Visibility = BarItemVisibility.Never;
            adjustSensitivityInternal.Visibility = BarItemVisibility.Never;
            adjustSensitivityExternal.Visibility = BarItemVisibility.Never;
            adjustSensitivityCopy.Visibility = BarItemVisibility.Never;
            adjustSensitivityInternalCopy.Visibility = BarItemVisibility.Never;
            adjustSensitivityExternalCopy.Visibility = BarItemVisibility.Never;
            adjustStandard.Visibility = BarItemVisibility.Never;
            adjustFine.Visibility = BarItemVisibility.Never;
            adjustSensor.Visibility = BarItemVisibility.Never;
            adjustCombi.Visibility = BarItemVisibility.Never;
            adjustLevelSensitivity.Visibility = BarItemVisibility.Never;
            adjustHeightStop.Visibility = BarItemVisibility.Never;


            // The test page is always shown, but only its task group depends on the standard
            // visibility. The eccentricity, sensitivity and linearity tests are always visible
            // within it.
            testPage.Visible = true;
            testPageTerminal.Visible = false;
            testPageTasks.Visible = visibilityStandard == BarItemVisibility.Always;
            testPageMinWeigh.Visible = false;
            testPageUSP41.Visible = false;
            ribbonPageComparators.Visible = false;
            testButtonComparatorCalibrationCertificate.Visibility = BarItemVisibility.Never;
            testButtonEccentricity.Visibility = BarItemVisibility.Always;
            testRepeatability.Visibility = BarItemVisibility.Never;
            // The plain repeatability item is hidden while its menu form stays visible, so
            // repeatability is reached through the menu.
            testRepeatabilityMenu.Visibility = BarItemVisibility.Always;
            testSensitivity.Visibility = BarItemVisibility.Always;
            testLinearity.Visibility = BarItemVisibility.Always;
            testLinearityAbsolute.Visibility = BarItemVisibility.Always;
            testLinearityDifferential.Visibility = BarItemVisibility.Always;
            testMinWeigh.Visibility = BarItemVisibility.Never;
            testMinWeighOnline.Visibility = BarItemVisibility.Never;
            testUspOnline.Visibility = BarItemVisibility.Never;
            testMinWeighOffline.Visibility = BarItemVisibility.Never;
            testUSP41.Visibility = BarItemVisibility.Never;
            testUspOffline.Visibility = BarItemVisibility.Never;
            testUspOnline.Visibility = BarItemVisibility.Never;
            testDeviceTemp.Visibility = BarItemVisibility.Never;
            testComparator.Visibility = BarItemVisibility.Never;
            testPageFireFox.Visible = true;
            testTempCalibration.Visibility = BarItemVisibility.Never;
            testPageCommands.Visible = false;
            internalCalibration.Visibility = BarItemVisibility.Never;
            testCalibrationMotorDown.Visibility = BarItemVisibility.Never;
            testCalibrationMotorUp.Visibility = BarItemVisibility.Never;
            testInternalWeightDialog.Visibility = BarItemVisibility.Never;
            testDoors.Visibility = BarItemVisibility.Never;
            testDoorOpen.Visibility = BarItemVisibility.Never;
            testDoorClose.Visibility = BarItemVisibility.Never;

            // The tools page and configuration group start hidden while the weight set group is
            // marked visible.
            toolsPage.Visible = false;
            toolsPageConfiguration.Visible = false;
            toolsWeightSet.Visible = true;
            toolsDeviceInterface.Visibility = BarItemVisibility.Never;
            toolsDownloadData.Visibility = BarItemVisibility.Never;
            toolsLiveUpdate.Visibility = BarItemVisibility.Never;
            toolsLanguage.Visibility = BarItemVisibility.Never;
            toolsLanguageEnglish.Visibility = BarItemVisibility.Never;
            toolsLanguageDeutsch.Visibility = BarItemVisibility.Never;
            toolsLanguageFrancais.Visibility = BarItemVisibility.Never;
            toolsLanguageEspanol.Visibility = BarItemVisibility.Never;
            toolsHistory.Visibility = BarItemVisibility.Never;
            toolsTestEquipment.Visibility = BarItemVisibility.Never;
            toolsPageHoover.Visible = false;
            toolsPageAutoUpdate.Visible = false;
            dataToleranceProfileBlock.Visible = false;
            statusCalibrationMotorDown.Visibility = BarItemVisibility.Never;
            statusCalibrationMotorUp.Visibility = BarItemVisibility.Never;
            statusDoorOpen.Visibility = BarItemVisibility.Never;
            statusDoorClose.Visibility = BarItemVisibility.Never;
            // The password key item is the only maintenance-related item shown unconditionally in
            // this block.
            MaintainCreatePasswordKey.Visibility = BarItemVisibility.Always;
            dataServiceProfile.Visibility = BarItemVisibility.Never;
            dataManageCalibration.Visibility = BarItemVisibility.Never;
            dataManageToleranceProfile.Visibility = BarItemVisibility.Never;
            statusDoorOpenLeft.Visibility = BarItemVisibility.Never;
            statusDoorOpenRight.Visibility = BarItemVisibility.Never;
            statusDoorOpenTop.Visibility = BarItemVisibility.Never;
            testDoorOpenLeft.Visibility = BarItemVisibility.Never;
            testDoorOpenRight.Visibility = BarItemVisibility.Never;
            testDoorOpenTop.Visibility = BarItemVisibility.Never;
            serviceHistory.Visibility = BarItemVisibility.Never;
            statusDeviceInterface.Visibility = BarItemVisibility.Never;
            statusDownloadData.Visibility = BarItemVisibility.Never;
            internalRepeatability.Visibility = BarItemVisibility.Never;
            testPageFireFox.Visible = false;
            adjustTemperatureCalibration.Visibility = BarItemVisibility.Never;
            // All ModernTimes diagnostic groups start hidden here, even on a ModernTimes device
            // whose maintenance page was made visible above.
            ModernTimesDiagnostics.Visibility = BarItemVisibility.Never;
            ModernTimesBase.Visible = false;
            ModernTimesDrives.Visible = false;
            ModernTimesSensors.Visible = false;
            ModernTimesPeripherals.Visible = false;
            ModernTimesOptions.Visible = false;
            ModernTimesKF.Visible = false;
            // The manual operation and adjustment pages and the remaining linearization and zero
            // adjustment items close the reset hidden.
            manualOperationsPage.Visible = false;
            manualAdjustmentPage.Visible = false;
            adjustLinCalHyst.Visibility = BarItemVisibility.Never;
            adjustLinCal.Visibility = BarItemVisibility.Never;
            adjustZero.Visibility = BarItemVisibility.Never;
            adjustLin3PtInternal.Visibility = BarItemVisibility.Never;
            adjustLin3PtExternal.Visibility = BarItemVisibility.Never;
            adjustLin5PtExternal.Visibility = BarItemVisibility.Never;
        }
    }
}
