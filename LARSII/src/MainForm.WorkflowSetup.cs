/*
 * Decides which workflow modules may run, loads workflow definitions, and reacts when a module
 * started by a workflow task closes. InitializeAvailableModulesForWorkflows fills the
 * availableModule map from the ribbon's visible pages, groups and buttons, and
 * CheckIfModuleIsAvailable reads that map. InitializeWorkflows loads the XML workflow files found
 * beside the executable into the workflows menu and hides the workflow page when none load.
 * WorkflowTask_ModuleCompleted uses currentTask and workflowList to mark or unlock tasks, and
 * reopens the device connection when needed. After some successful modules it arms a one-shot
 * timer, and WaitTimer_Elapsed then reconnects using the shared resetServiceReport flag.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using LARSII.Modules;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Adjustment;
using PRIRONOR.ModernTimes;
using PRIRONOR.Workflow;

namespace LARSII
{
    public partial class MainForm : RibbonForm
    {
        private void InitializeAvailableModulesForWorkflows()
        {
            // preset all modules to disabled
            var fields = WorkflowItem.workflowcommands.maintainNone.GetType().GetFields();
            // Clearing first lets the method be called again to rebuild the map; without it, Add
            // would throw ArgumentException on keys that are already present.
            availableModule.Clear();

            foreach (var field in fields)
            {
                // Every public field name of the type of maintainNone becomes a key set to false,
                // so any module that the checks below do not switch on stays unavailable.
                availableModule.Add(field.Name, false);
            }

            // now manipulate the modules we explicitly want to remove
            if ((adjustPage.Visible) && (adjustPageTasks.Visible))
            {
                // adjust mode
                availableModule["LARSAdjustEccentricity"] = adjustEccentricity != null && BarItemVisibility.Always == adjustEccentricity.Visibility;
                availableModule["LARSAdjustLinearity"] = generalLinearization != null && BarItemVisibility.Always == generalLinearization.Visibility;

                availableModule["LARSAdjustLinearity3Pt"] = linearization3Pt != null && BarItemVisibility.Always == linearization3Pt.Visibility;
                availableModule["LARSAdjustLinearity5Pt"] = linearization5Pt != null && BarItemVisibility.Always == linearization5Pt.Visibility;

                // The three calibration entries all follow the single adjustStandard button.
                availableModule["LARSAdjustCalibrationStandard"] = adjustStandard != null && BarItemVisibility.Always == adjustStandard.Visibility;
                availableModule["LARSAdjustCalibrationInternal"] = adjustStandard != null && BarItemVisibility.Always == adjustStandard.Visibility;
                availableModule["LARSAdjustCalibrationExternal"] = adjustStandard != null && BarItemVisibility.Always == adjustStandard.Visibility;

                // The level sensor and inclination entries both follow adjustSensor.
                availableModule["LARSLevelSensorAdjustment"] = adjustSensor != null && BarItemVisibility.Always == adjustSensor.Visibility;
                availableModule["LARSInclinationSensor"] = adjustSensor != null && BarItemVisibility.Always == adjustSensor.Visibility;
                availableModule["LARSTemperatureCalibration"] = adjustTemperatureCalibration != null && BarItemVisibility.Always == adjustTemperatureCalibration.Visibility;
            }

            // Each block runs only when both the page and its group are visible; otherwise its
            // entries keep the false preset.
            if ((toolsPage.Visible) && (toolsPageConfiguration.Visible))
            {
                // settings mode

                availableModule["LARSDownloadData"] = toolsDownloadData != null && BarItemVisibility.Always == toolsDownloadData.Visibility;
            }

            if ((homePage.Visible) && (homePageDevice.Visible))
            {
                // Connecting to a device needs no button check, only the visible home page and
                // device group.
                availableModule["LARSConnectToDevice"] = true;

            // Service mode and user mode are both tied to the one switch-mode button.
            availableModule["LARSServiceMode"] = homeSwitchMode != null && BarItemVisibility.Always == homeSwitchMode.Visibility;
            availableModule["LARSUserMode"] = homeSwitchMode != null && BarItemVisibility.Always == homeSwitchMode.Visibility;
            }

            if ((maintainPage.Visible) && (maintainPageModify.Visible))
            {
                // enter data mode
            availableModule["LARSSetLastServiceDate"] = maintainLastServiceDate != null && BarItemVisibility.Always == maintainLastServiceDate.Visibility;
            availableModule["LARSSetNextServiceDate"] = maintainNextServiceDate != null && BarItemVisibility.Always == maintainNextServiceDate.Visibility;
            availableModule["LARSSetBatteryExpiryDate"] = maintainBatteryExpDate != null && BarItemVisibility.Always == maintainBatteryExpDate.Visibility;
            availableModule["LARSSetDeviceLanguage"] = maintainDefaultLanguage != null && BarItemVisibility.Always == maintainDefaultLanguage.Visibility;
            availableModule["LARSInputServiceProvider"] = maintainServiceProvider != null && BarItemVisibility.Always == maintainServiceProvider.Visibility;

            // Writing service data follows its own button, independent of the date and provider
            // buttons above.
            availableModule["LARSWriteServiceData"] = writeServiceData != null && BarItemVisibility.Always == writeServiceData.Visibility;
            }
            
            if ((maintainPage.Visible) && (maintainPageAddOns.Visible))
            {
            // Backup, restore and comment entries depend on the add-ons group rather than the
            // modify group.
            availableModule["LARSBackupUserData"] = maintainUserDataBackup != null && BarItemVisibility.Always == maintainUserDataBackup.Visibility;
            availableModule["LARSRestoreUserData"] = maintainUserDataRestore != null && BarItemVisibility.Always == maintainUserDataRestore.Visibility;
            availableModule["LARSEnterComment"] = maintainEnterComment != null && BarItemVisibility.Always == maintainEnterComment.Visibility;
            }

            if ((testPage.Visible) && (testPageTasks.Visible))
            {
            // Repeatability is tied to the menu item testRepeatabilityMenu rather than to a plain
            // button.
            availableModule["LARSTestEccentricity"] = testButtonEccentricity != null && BarItemVisibility.Always == testButtonEccentricity.Visibility;
            availableModule["LARSTestRepeatability"] = testRepeatabilityMenu != null && BarItemVisibility.Always == testRepeatabilityMenu.Visibility;
            availableModule["LARSTestLinearityAbs"] = testLinearityAbsolute != null && BarItemVisibility.Always == testLinearityAbsolute.Visibility;
                availableModule["LARSTestLinearityDiff"] = testLinearityDifferential != null && BarItemVisibility.Always == testLinearityDifferential.Visibility;
                availableModule["LARSTestSensitivity"] = testSensitivity != null && BarItemVisibility.Always == testSensitivity.Visibility;
            }

            if ((dataPage.Visible) && (dataPageModify.Visible))
            {
            // Each data entry follows its own button, for example LARSRestoreConfiguration follows
            // dataProductConfiguration.
            availableModule["LARSSetSerialNumber"] = dataSerialNumber != null && BarItemVisibility.Always == dataSerialNumber.Visibility;
            availableModule["LARSLoadTypeDefinitionData"] = dataTypeDefinition != null && BarItemVisibility.Always == dataTypeDefinition.Visibility;
            availableModule["LARSLoadCellParameters"] = dataCell != null && BarItemVisibility.Always == dataCell.Visibility;
            availableModule["LARSLoadSystemNumbers"] = dataSystemNumbers != null && BarItemVisibility.Always == dataSystemNumbers.Visibility;
            availableModule["LARSRestoreConfiguration"] = dataProductConfiguration != null && BarItemVisibility.Always == dataProductConfiguration.Visibility;
            }

            if ((dataPage.Visible) && (dataPageAnalyzer.Visible))
            {
            // Underload and thermal overload entries need the analyzer group of the data page.
            availableModule["LARSSetUnderloadLimit"] = dataUnderloadLimit != null && BarItemVisibility.Always == dataUnderloadLimit.Visibility;
            availableModule["LARSCheckThermalOverload"] = dataThermalOverload != null && BarItemVisibility.Always == dataThermalOverload.Visibility;
            }

            if ((manualOperationsPage.Visible) && (manualOps.Visible))
            {
                // All manual-operation entries become true together, gated only by the page and
                // the manualOps group.
                availableModule["LARSMTTDiagnostics"] = true;
                availableModule["LARSMTTReadData"] = true;
                availableModule["LARSMTTPowerSupply"] = true;
                availableModule["LARSMTTUSB"] = true;
                availableModule["LARSMTTLEDStatusIndicator"] = true;
                availableModule["LARSMTTRackDrive"] = true;
                availableModule["LARSMTTTower"] = true;
                availableModule["LARSMTTTowerArm"] = true;
                availableModule["LARSMTTRackDetection"] = true;
                availableModule["LARSMTTBeakerDetection"] = true;
                availableModule["LARSMTTSmartSensTower"] = true;
                availableModule["LARSMTTStirrer"] = true;
                availableModule["LARSMTTPump"] = true;
                availableModule["LARSMTTCoverUp"] = true;
                availableModule["LARSMTTBarcodeReader"] = true;
                availableModule["LARSMTTRFIDReader"] = true;
                availableModule["LARSMTTKFOven"] = true;
                availableModule["LARSMTTKFGasFlow"] = true;
            }

            // These are written last, so they are false whatever the ribbon shows.
            availableModule["LARSDiagnosticsDriftDetection"] = false;
            availableModule["LARSDiagnosticsPerformanceTest"] = false;
            availableModule["LARSIssueServiceReport"] = false;
            availableModule["LARSLoadDeviceData"] = false;
            availableModule["LARSRestoreDevice"] = false;
            availableModule["LARSSaveConfiguration"] = false;
            availableModule["LARSStartWorkflow"] = false;
            availableModule["LARSUpdateFirmware"] = false;
        }

        /// <summary>
        /// LARSAdjustLinearity is reported available even when the map holds false for it or is
        /// empty; any name missing from the map gives false.
        /// </summary>
        private bool CheckIfModuleIsAvailable(string module)
        {
            bool retValue = false;

            if (module == "LARSAdjustLinearity")
            {
                return true;
            }

            // TryGetValue sets retValue to the stored flag when the key exists, so the result is
            // exactly that flag.
            if (availableModule.TryGetValue(module, out retValue))
            {
                return retValue;
            }

            return false;
        }

        private void InitializeWorkflows()
        {
            // The folder of the program.
            var path = Path.GetDirectoryName(Application.ExecutablePath);
            string[] workflows;

            try
            {
                // GetFiles throws when the Data\Workflows folder is missing, and the catch below
                // then hides the page.
                workflows = System.IO.Directory.GetFiles(Path.Combine(path, "Data", "Workflows"), "*.xml");

                // i counts only workflows that loaded, so files for which LoadWorkflowFile returns
                // null are skipped and not counted.
                int i = 0;

                foreach (var workflow in workflows)
                {
                    var item = WorkflowItem.LoadWorkflowFile(workflow);

                    if (item != null)
                    {
                        i++;
                        this.AddWorkflowToWorkflowsMenu(item);
                    }
                }

                // For example, two XML files that both load as null leave i at 0, so the page is
                // hidden.
                if (i == 0)
                {
                    workflowPage.Visible = false;
                }

            }
            catch
            {
                // Any exception, including one from loading a file or adding a menu entry, hides
                // the whole page even if some entries were already added.
                workflowPage.Visible = false;
            }
        }
    
        /// <summary>
        /// Handles the close of a module launched by a workflow task and moves the workflow on
        /// according to the module type and the close method.
        /// </summary>
        private void WorkflowTask_ModuleCompleted(object sender, ModuleClosedEventArgs e)
        {
            LarsModuleBase module = sender as LarsModuleBase;

            if (module != null)
            {
                // Unsubscribing means this handler runs at most once for each subscription made on
                // the module.
                module.ModuleClosed -= WorkflowTask_ModuleCompleted;
            }

            // Task bookkeeping happens only while a task is active; with no task, control falls
            // through to the reconnect check at the end.
            if (currentTask != null)
            {
                // The connection is reopened only when neither the device interface nor
                // ModernTimesTest reports a connection.
                if (!DeviceManager.Instance.Interface.Connected && !ModernTimesTest.Instance.Connected)
                {
                    InitializeInterface();
                    DeviceManager.Instance.Interface.OpenConnection();
                }

                // handle special calls
                if ((sender is ModernTimesModule || sender is Modules.ModernTimesDiagnostics))
                {
                    // A ModernTimesDiagnostics sender that is not a ModernTimesModule casts to
                    // null here and is handled by the close-method branch.
                    ModernTimesModule moduleMTT = sender as ModernTimesModule;

                    // handle error on in motion calibration
                    if (moduleMTT != null && moduleMTT.TestType == ModernTimesTestType.notInMotion)
                    {
                        // A notInMotion test marks the task with false, false whatever the close
                        // method was.
                        workflowList.MarkInMotionTask(currentTask.TaskIndex, false, false);
                    }
                    else
                    {
                        if (e.Method == ModuleCloseMethod.Cancel)
                        {
                            // Cancel passes false, true and Ok passes true, false; any other close
                            // method leaves the task unmarked.
                            workflowList.MarkInMotionTask(currentTask.TaskIndex, false, true);
                        }
                        else if (e.Method == ModuleCloseMethod.Ok)
                        {
                            workflowList.MarkInMotionTask(currentTask.TaskIndex, true, false);
                        }
                    }

                    // Returning here skips the final reconnect check and keeps currentTask set.
                    return;
                }
                else switch (e.Method)
                    {
                        case ModuleCloseMethod.Cancel:
                            // Only an external AdjustStandard, UserConfiguration,
                            // InclinationSensor, DefaultLanguage or a null sender disables the
                            // next task on Cancel; other cancelled modules return with the list
                            // unchanged.
                            if ((sender is AdjustStandard && ((AdjustStandard)sender).Mode == AdjustmentTypes.External) || (sender is UserConfiguration || sender is InclinationSensor || sender is DefaultLanguage || sender == null))
                            {
                                // only successfully completed tasks will lead to the opportunity to continue
                                workflowList.EnableNextTask(currentTask.TaskIndex, false);
                            }
                            return;

                        case ModuleCloseMethod.Ok:

                            // After Ok from TypeDefinition or TigrisCellData, the service report
                            // is flagged for reset and a reconnect is scheduled instead of done at
                            // once.
                            if ((sender is TypeDefinition) || (sender is TigrisCellData))
                            {
                                // handle the cases, where the device has to switch itself back in service mode
                                // according to JIRA-2084 this requires a reset of the service report
                                resetServiceReport = true;
                                // we need to wait a defined amount of time, that the device is back in service mode
                                reconnectTimer = new System.Timers.Timer();
                                // With AutoReset false, Elapsed fires once, 750 milliseconds after
                                // Start.
                                reconnectTimer.AutoReset = false;
                                reconnectTimer.Interval = 750; // 500 milliseconds didn't work
                                reconnectTimer.Elapsed -= WaitTimer_Elapsed;
                                reconnectTimer.Elapsed += WaitTimer_Elapsed;
                                reconnectTimer.Start();
                            }
                            // done special calls

                            // handle normal calls
                            workflowList.EnableNextTask(currentTask.TaskIndex, true);
                            // Returning here skips the final reconnect block, so for the two types
                            // above reconnecting is left to the timer.
                            return;

                        default:
                            // Close methods other than Ok and Cancel end the task, and control
                            // then reaches the reconnect check below.
                            currentTask = null;
                            break;
                    }
            }

            // Unlike the check above, this one tests only the device interface and ignores
            // ModernTimesTest.
            if (!DeviceManager.Instance.Interface.Connected)
            {
                InitializeInterface();
                DeviceManager.Instance.Interface.OpenConnection();
            }
        }

        // handle special calls
        private void WaitTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            reconnectTimer.Stop();
            // Reconnects with the resetServiceReport flag that was set when TypeDefinition or
            // TigrisCellData closed with Ok, then refreshes the status bar.
            ConnectToDevice(this.resetServiceReport);
            this.UpdateStatusBarStrings();
            // restartAfterESD is cleared only after the reconnect and the status bar update have
            // been done.
            this.restartAfterESD = false;
        }
        // done special calls
    }
}
