/*
 * Routes a click on a workflow task label to the screen or action that carries out the task, and
 * reports back to the workflow when the task ends. The handler stores the clicked task in
 * currentTask and rejects actions the connected device does not offer. It then switches on the
 * task's LarsAction string. Most branches pass the CheckCurrentDevice and CheckOpenModule guards,
 * open a module through ShowModule or a Modern Times factory, and subscribe
 * WorkflowTask_ModuleCompleted to that module's ModuleClosed event so the workflow resumes when
 * the module closes. Branches that open no module call WorkflowTask_ModuleCompleted directly with
 * Ok or Cancel, or hand control to e-Loader, a mode switch or a reconnect.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using LARSII.Language;
using Microsoft.Win32;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;


using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;


using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Adjustment;
using PRIRONOR.Lars.Core.Data;

using LARSII.Modules;
using System.Security.Cryptography;

using PRIRONOR.Workflow;

using LarsCore = PRIRONOR.Lars.Core;
using ModernTimes = PRIRONOR.ModernTimes;
using MTWorkflow = PRIRONOR.Workflow;
using MTPackage = PRIRONOR.DevicePackage;
using MTKernel = PRIRONOR.DevicePackage.Kernel;


namespace LARSII
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region LabelClick

        /// <summary>
        /// Handles one label click and returns nothing; the workflow learns the outcome only
        /// through WorkflowTask_ModuleCompleted. That call happens either directly in a branch or
        /// later from a module's ModuleClosed event. Several exits report nothing from this method:
        /// a failed guard, the service-mode refusal for cell data, a failed tolerance load, the
        /// e-Loader route, a failed mode switch and the default case. A maintainer adding a case
        /// should decide which of these two completion styles it uses, so that the task is reported
        /// exactly once.
        /// </summary>
        private void WorkflowList_LabelClicked(object sender, LinkLabelClickedEventArgs e)
        {
            // Holds the module opened by the chosen branch. It stays null when the branch opens
            // nothing or the open yields null, and every ModuleClosed subscription below is
            // guarded on it being non-null.
            ILarsModule lastModule = null;

            // Assigned before the availability check, so currentTask already names the clicked
            // task on every path below, including the early cancel. The mode switch, reconnect and
            // Modern Times read-data branches set it back to null after they report completion.
            currentTask = e.WorkflowTask;

            // Compare available actions with connected analytical device
            if (!CheckIfModuleIsAvailable(e.WorkflowTask.LarsAction))
            {
                // Only feeds the message text: ServiceModeStatus true gives "Service" and false
                // gives "User".
                string strActiveMode = (MTPackage.Devices.DeviceManager.Instance.ServiceModeStatus) ? "Service" : "User";
                string strMsg;
                // Example: a task described as "Test Repeatability" in user mode gives "This
                // operation [Test Repeatability] is not available in User mode for this device
                // [...]", with the current device's MasterDeviceType in the last brackets.
                strMsg = string.Format("This operation [{0}] is not available in {1} mode for this device [{2}].", e.WorkflowTask.Description, strActiveMode, MTPackage.Devices.DeviceManager.Instance.CurrentDevice.MasterDeviceType);
                // The box is modal, so the cancel below is reported only after the user dismisses
                // it.
                XtraMessageBox.Show(this, strMsg, Language.LanguageHelper.LarsII);

                // Reports the unavailable task as cancelled, with a null sender, and returns. The
                // switch is therefore never reached for an action the device does not offer.
                WorkflowTask_ModuleCompleted(null, new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                return;
            }
            // Each case key is the exact LarsAction string of the workflow task. C# string
            // switches compare ordinally and are case-sensitive, so a key that differs only in
            // letter case falls to the default branch.
            switch (e.WorkflowTask.LarsAction)
            {
                #region adjust

                case "LARSAdjustCalibrationStandard":                    // Adjust calibration standard
                    {

                        // The two guards run in this order, and the second is skipped when the
                        // first fails. Either failure returns without a completion call from this
                        // method; the same pair recurs in most cases below.
                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // The standard, internal and external calibration cases build
                        // AdjustStandard with the same constructor argument. They differ only in
                        // Mode, in the page string given to ShowModule, and in what happens after
                        // the module is shown.
                        AdjustStandard adjustStandard = new AdjustStandard(true);
                        adjustStandard.Mode = AdjustmentTypes.Standard;
                        // The second ShowModule argument is one semicolon-separated string. Its
                        // first segment carries the format placeholders and the following segments
                        // are names such as adjustPage and adjustStandard; the other cases follow
                        // the same layout.
                        lastModule = ShowModule(adjustStandard, "{0}: {1};adjustPage;adjustStandard");

                        // This check runs after ShowModule. When LarsApplication has no Activity
                        // at this point, the task is cancelled at once with a null sender and the
                        // method returns before attaching ModuleClosed, so no second completion
                        // can come from this method's subscription.
                        if (LarsApplication.Instance.Activity == null)
                        {
                            WorkflowTask_ModuleCompleted(null, new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                            return;
                        }
                        else if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        // Reached only when an Activity exists. In that case completion comes
                        // solely from the ModuleClosed subscription, and only if ShowModule
                        // returned a module.
                        break;
                    }
                case "LARSAdjustCalibrationInternal":                    // Adjust calibration internal standard
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        AdjustStandard adjustStandard = new AdjustStandard(true);
                        adjustStandard.Mode = AdjustmentTypes.Internal;
                        // This page string has three placeholders ({0}: {1}-{2}) and four names
                        // after it, one level deeper than the standard calibration string.
                        lastModule = ShowModule(adjustStandard, "{0}: {1}-{2};adjustPage;adjustSensitivity;adjustSensitivityInternal");

                        // On these four platforms, as reported by CurrentDevice.Platform, the
                        // internal adjustment is reported as finished right after the module is
                        // shown.
                        if (MTPackage.Devices.DeviceManager.Instance.CurrentDevice.Platform == Platforms.XP1000 ||
                            MTPackage.Devices.DeviceManager.Instance.CurrentDevice.Platform == Platforms.XP1002 ||
                            MTPackage.Devices.DeviceManager.Instance.CurrentDevice.Platform == Platforms.XP2002 ||
                            MTPackage.Devices.DeviceManager.Instance.CurrentDevice.Platform == Platforms.XP3102)
                        {
                            // Ok is reported with the AdjustStandard instance as sender. The
                            // return skips the ModuleClosed subscription, so the workflow advances
                            // without waiting for the module to close.
                            WorkflowTask_ModuleCompleted(adjustStandard, new ModuleClosedEventArgs(ModuleCloseMethod.Ok));
                            return;
                        }

                        // Every other platform waits for the module's ModuleClosed event before
                        // completion is reported.
                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSAdjustCalibrationExternal":                    // Adjust calibration external
                    {
                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        AdjustStandard adjustStandard = new AdjustStandard(true);
                        adjustStandard.Mode = AdjustmentTypes.External;
                        // Neither the Activity check of the standard case nor the platform
                        // shortcut of the internal case applies here; completion depends only on
                        // ModuleClosed.
                        lastModule = ShowModule(adjustStandard, "{0}: {1}-{2};adjustPage;adjustSensitivity;adjustSensitivityExternal");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSAdjustEccentricity":                    // Adjust calibration eccentricity
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // The module is created inline in the ShowModule call because it needs no
                        // setup. The same open-and-subscribe pattern repeats for most cases below.
                        lastModule = ShowModule(new AdjustEccentricity(), "{0}: {1};adjustPage;adjustEccentricity");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
                        break;
                    }
                case "LARSLevelSensorAdjustment":                    // Level Sensor Adjustment
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // Opens the same InclinationSensor module with the same page string as the
                        // LARSInclinationSensor case further down, but without that case's master
                        // device type filter.
                        lastModule = ShowModule(new InclinationSensor(), "{0}: {1};adjustPage;adjustSensor");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }


                #endregion adjust

                #region maintain
                // Backup chooses its route from GetDevicePlatform rather than from
                // CurrentDevice.Platform. Four platforms get an in-app module, a longer list uses
                // the external e-Loader, Urus uses a manual procedure, and any other platform is
                // cancelled at once.
                case "LARSBackupUserData":                    // Backup user data
                    {
                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        MTPackage.Devices.Platforms l_GetDevicePlatform;
                        // The platform is read once into a local and then compared against the
                        // fixed lists, so each branch below sees the same value.
                        l_GetDevicePlatform = MTPackage.Devices.DeviceManager.Instance.GetDevicePlatform();

                        if (l_GetDevicePlatform == Platforms.XP1000 ||
                           l_GetDevicePlatform == Platforms.XP1002 ||
                           l_GetDevicePlatform == Platforms.XP2002 ||
                           l_GetDevicePlatform == Platforms.XP3102)
                        {
                            // The restore case below creates the same UserConfiguration type with
                            // false and a Restore page name. This is the only backup route that
                            // sets lastModule.
                            lastModule = ShowModule(new UserConfiguration(true), "{0}: {1};dataPage;maintainUserDataBackup");
                        }
                        else if (l_GetDevicePlatform == Platforms.XP2003 ||
                           l_GetDevicePlatform == Platforms.Polaris ||
                           l_GetDevicePlatform == Platforms.Proxima ||
                           l_GetDevicePlatform == Platforms.Terra ||
                           l_GetDevicePlatform == Platforms.Polaris2 ||
                           l_GetDevicePlatform == Platforms.Proxima2 ||
                           l_GetDevicePlatform == Platforms.Terra2 ||
                           l_GetDevicePlatform == Platforms.XP1003 ||
                           l_GetDevicePlatform == Platforms.Obelix ||
                           l_GetDevicePlatform == Platforms.Obelix_T ||
                           l_GetDevicePlatform == Platforms.Asterix ||
                           l_GetDevicePlatform == Platforms.Asterix_T ||
                           l_GetDevicePlatform == Platforms.Asterix_T_BASIC ||
                           l_GetDevicePlatform == Platforms.Asterix_BASIC ||
                           l_GetDevicePlatform == Platforms.Obelix_BASIC)
                        {
                            // Blocks until e-Loader is not running. Each pass shows a modal notice
                            // and then checks again, so the loop ends only when
                            // CheckEloaderIsRunning returns false; the user cannot leave it any
                            // other way.
                            while (CheckEloaderIsRunning())
                            {
                                XtraMessageBox.Show(this, "e-Loader is already running. Please close it before continuing.", Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                            // Yes starts e-Loader; No reports a cancel with a null sender.
                            if (XtraMessageBox.Show(this, "This step requires to run another program. Do you want to start e-Loader?", Language.LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                            {
                                XtraMessageBox.Show(this, "Remember!\r\n\r\nYou have to exit e-Loader to continue using LARS.", Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // The flag is set before CallELoader is entered. No completion is
                                // reported in this branch, so the task stays current with
                                // workflowCallEloader set to true.
                                workflowCallEloader = true;
                                CallELoader();
                            }
                            else
                                WorkflowTask_ModuleCompleted(null, new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                        }
                        else if (l_GetDevicePlatform == Platforms.Urus)
                        {
                            // The box has only an OK button. Only the OK result leads on to the
                            // success question; any other result reports a cancel with a new
                            // Object as sender.
                            if (XtraMessageBox.Show(this, "For FireFox devices, backup of user data can only be done manually. \r\n\r\nPlease perform the backup, and press 'OK' when done.\r\n\r\n", Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
                            {
                                // Three outcomes: success reports Ok; choosing to repeat reports
                                // Cancel with a new Object as sender; declining to repeat reports
                                // Cancel with a null sender. The two cancel calls differ only in
                                // their sender.
                                if (XtraMessageBox.Show(this, "Was the backup successful?", Language.LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                                    WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Ok));
                                else if (XtraMessageBox.Show(this, "Do you want to repeat the backup?", Language.LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                                    WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                                else
                                    WorkflowTask_ModuleCompleted(null, new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                            }
                            else
                                WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        }
                        else
                        {
                            // A platform that appears in none of the lists is cancelled at once,
                            // with a new Object as sender.
                            WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        }
                        // lastModule is non-null only after the UserConfiguration branch, so only
                        // that route waits for ModuleClosed; the e-Loader, Urus and fallback
                        // routes have already reported or deferred by this point.
                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSDownloadData":                     // Download data to cell
                    {
                        // Download uses a modal dialog rather than a module. This case runs
                        // without the device and open-module guards and never sets lastModule.
                        DownDataForm downDataForm = new DownDataForm();
                        // The help reference is set before ShowDialog, so it is already in place
                        // while the dialog is open.
                        Language.LanguageHelper.HelpReference = "larscelldl.htm";
                        DialogResult result = downDataForm.ShowDialog();

                        // Only DialogResult.Cancel counts as cancel; any other result, for example
                        // Abort or None, is reported as Ok. The form itself is the sender in both
                        // calls.
                        if (result == DialogResult.Cancel)
                            WorkflowTask_ModuleCompleted(downDataForm, new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                        else
                            WorkflowTask_ModuleCompleted(downDataForm, new ModuleClosedEventArgs(ModuleCloseMethod.Ok));

                        // Disposal comes after the completion call, so
                        // WorkflowTask_ModuleCompleted receives a form that has not yet been
                        // disposed.
                        downDataForm.Dispose();

                        break;
                    }

                case "LARSEnterComment":                    // Enter comment
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // This page string uses one placeholder and a fixed caption instead of a
                        // second placeholder; the Write Service Data case does the same.
                        lastModule = ShowModule(new EnterCommentModule(), "{0}: Enter Comment;maintainPage");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }

                case "LARSLoadCellParameters":                    // Cell data
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // Cell data chooses by BasePlatform, not by GetDevicePlatform as in backup
                        // and restore.
                        if (MTPackage.Devices.DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.XP1000)
                        {
                            // For an XP1000 base the module is shown and the method returns
                            // without subscribing ModuleClosed, so this method reports no
                            // completion for the task. The XP3002 branch does the same with
                            // TaurusStickerModule.
                            lastModule = ShowModule(new CellData(), "{0}: {1};dataPage;dataCell");
                            return;
                        }
                        else if (MTPackage.Devices.DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.XP3002)
                        {
                            lastModule = ShowModule(new TaurusStickerModule(), "{0}: {1};dataPage;dataCell");
                            return;
                        }
                        else if (MTPackage.Devices.DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.XP2003 || MTPackage.Devices.DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Asterix)
                        {
                            // XP2003 and Asterix bases additionally require service mode. When
                            // service mode is off, a localized caption is shown and the method
                            // returns with the task still current and no completion reported.
                            if (!MTPackage.Devices.DeviceManager.Instance.ServiceModeStatus)
                            {
                                XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("IDP_LOADCD_SERVICEMODE"), Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                                return;
                            }
                        }

                        // Reached by every other base platform, and by XP2003 or Asterix in
                        // service mode.
                        lastModule = ShowModule(new TigrisCellData(), "{0}: {1};dataPage;dataCell");
                        ((TigrisCellData)lastModuleShown).ModuleClosed += new ModuleClosedNotification(DataCell_ModuleClosed);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }

                case "LARSLoadTypeDefinitionData":                    // Type definition File
                    {
                        // Only the open-module check guards this case; no device check runs. When
                        // the check fails, the case breaks without reporting completion.
                        if (CheckOpenModule())
                        {
                            lastModule = ShowModule(new TypeDefinition(), "{0}: {1};dataPage;dataTypeDefinition");

                            if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
                        }
                        break;
                    }
                case "LARSRestoreConfiguration":
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // Same open-and-subscribe pattern; the module type is named through the
                        // Modules namespace prefix.
                        lastModule = ShowModule(new Modules.ProductConfiguration(), "{0}: {1};dataPage;dataProductConfiguration");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
                        break;
                    }
                // Restore mirrors backup branch for branch. Only the UserConfiguration argument,
                // the page name and the message wording differ.
                case "LARSRestoreUserData":                    // Restore user data
                    {
                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        MTPackage.Devices.Platforms l_GetDevicePlatform;

                        // As in backup, the platform comes from GetDevicePlatform and is read
                        // once.
                        l_GetDevicePlatform = MTPackage.Devices.DeviceManager.Instance.GetDevicePlatform();

                        if (l_GetDevicePlatform == Platforms.XP1000 ||
                          l_GetDevicePlatform == Platforms.XP1002 ||
                          l_GetDevicePlatform == Platforms.XP2002 ||
                          l_GetDevicePlatform == Platforms.XP3102)
                        {
                            // The in-app restore route for the same four platforms as in-app
                            // backup; it is the only restore route that sets lastModule.
                            lastModule = ShowModule(new UserConfiguration(false), "{0}: {1};dataPage;maintainUserDataRestore");
                        }
                        else if (l_GetDevicePlatform == Platforms.XP2003 ||
                          l_GetDevicePlatform == Platforms.Polaris ||
                          l_GetDevicePlatform == Platforms.Proxima ||
                          l_GetDevicePlatform == Platforms.Terra ||
                          l_GetDevicePlatform == Platforms.Polaris2 ||
                          l_GetDevicePlatform == Platforms.Proxima2 ||
                          l_GetDevicePlatform == Platforms.Terra2 ||
                          l_GetDevicePlatform == Platforms.XP1003 ||
                          l_GetDevicePlatform == Platforms.Obelix ||
                          l_GetDevicePlatform == Platforms.Obelix_T ||
                          l_GetDevicePlatform == Platforms.Asterix ||
                          l_GetDevicePlatform == Platforms.Asterix_T || l_GetDevicePlatform == Platforms.Asterix_T_BASIC || l_GetDevicePlatform == Platforms.Asterix_BASIC || l_GetDevicePlatform == Platforms.Obelix_BASIC)
                        {
                            // Same wait loop as in backup: it repeats the notice until
                            // CheckEloaderIsRunning returns false.
                            while (CheckEloaderIsRunning())
                            {
                                XtraMessageBox.Show(this, "e-Loader is already running. Please close it before continuing.", Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                            if (XtraMessageBox.Show(this, "This step requires to run another program. Do you want to start e-Loader?", Language.LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                            {
                                XtraMessageBox.Show(this, "Remember!\r\n\r\nYou have to exit e-Loader to continue using LARS.", Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // As in backup, the task stays current with no completion reported
                                // while e-Loader is in use.
                                workflowCallEloader = true;
                                CallELoader();
                            }
                            else
                                WorkflowTask_ModuleCompleted(null, new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                        }
                        else if (l_GetDevicePlatform == Platforms.Urus)
                        {
                            // Same three-way outcome as the manual backup path, with restore
                            // wording; the two cancel results again differ only in their sender.
                            if (XtraMessageBox.Show(this, "For FireFox devices, restore of user data can only be done manually. \r\n\r\nPlease perform the restore, and press 'OK' when done.\r\n\r\n", Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
                            {
                                if (XtraMessageBox.Show(this, "Was the restore successful?", Language.LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                                    WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Ok));
                                else if (XtraMessageBox.Show(this, "Do you want to repeat the restore?", Language.LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                                    WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                                else
                                    WorkflowTask_ModuleCompleted(null, new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                            }
                            else
                                WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                        }
                        else
                        {
                            // A platform in none of the lists is cancelled at once.
                            WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                        }
                        // Only the UserConfiguration route leaves lastModule set, so only that
                        // route waits for ModuleClosed.
                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSSetBatteryExpiryDate":                    // Battery Expiry Date
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // The battery, next service, last service and language cases below share
                        // one shape: both guards, one module, one page string on maintainPage, and
                        // completion on ModuleClosed.
                        lastModule = ShowModule(new BatteryExpire(), "{0}: {1};maintainPage;maintainBatteryExpDate");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSSetNextServiceDate":                    // Next Service Date
                    {
                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        lastModule = ShowModule(new NextServiceDate(), "{0}: {1};maintainPage;maintainNextServiceDate");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSSetLastServiceDate":                    // Last Service Date
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        lastModule = ShowModule(new LastServiceDate(), "{0}: {1};maintainPage;maintainLastServiceDate");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSSetDeviceLanguage":                    // Default language
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        lastModule = ShowModule(new DefaultLanguage(), "{0}: {1};maintainPage;maintainDefaultLanguage");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSWriteServiceData":
                    {
                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // Write Service Data gives a fixed caption instead of a second
                        // placeholder, like Enter Comment.
                        lastModule = ShowModule(new WriteServiceDataModule(), "{0}: Write Service Data;maintainPage");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
                        break;
                    }

                #endregion maintain

                #region test

                // The five test cases below differ only in the module type and the page string;
                // each depends entirely on ModuleClosed for completion.
                case "LARSTestRepeatability":                    // Test Repeatability
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        lastModule = ShowModule(new TestRepeatability(), "{0}: {1};testPage;testRepeatability");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSTestLinearityAbs":                    // Test Linearity Absolute
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // Both linearity tests use the three-placeholder format and nest their
                        // item name under testLinearity.
                        lastModule = ShowModule(new TestLinearityAbsolute(), "{0}: {1}-{2};testPage;testLinearity;testLinearityAbsolute");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSTestLinearityDiff":                    // Test Linearity Differential
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        lastModule = ShowModule(new TestLinearityDifferential(), "{0}: {1}-{2};testPage;testLinearity;testLinearityDifferential");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSTestSensitivity":                    // Test Sensitivity
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        lastModule = ShowModule(new TestSensitivity(), "{0}: {1};testPage;testSensitivity");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSTestEccentricity":                    // Test Eccentricity
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        lastModule = ShowModule(new TestEccentricity(), "{0}: {1};testPage;testEccentricity");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                #endregion test


                // Stacked labels fall through to one block, so all eight actions share a single
                // immediate cancel with a new Object as sender and no module is opened.
                case "LARSDiagnosticsDriftDetection":
                case "LARSDiagnosticsPerformanceTest":
                case "LARSIssueServiceReport":
                case "LARSLoadDeviceData":
                case "LARSRestoreDevice":
                case "LARSSaveConfiguration":
                case "LARSStartWorkflow":
                case "LARSUpdateFirmware":                    // Not handled here, cancel the task
                    {
                        WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                        break;
                    }
                case "LARSServiceMode":                    // Switch to service mode
                    {
                        // Any answer other than No proceeds; with YesNo buttons that means Yes.
                        if (XtraMessageBox.Show(this, "Switch to Service Mode?", Language.LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.No)
                        {
                            // Call new service mode switching function

                            if (HomeSwitchMode(LarsServiceId.LARS_SERVICE_REQ_SET_SERVICE_MODE))
                            {
                                // Completion is reported only when HomeSwitchMode returned true
                                // and a task is still current. When the switch fails, nothing is
                                // reported here and currentTask keeps the clicked task.
                                if (currentTask != null)
                                {
                                    WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Ok));
                                    // Cleared after the Ok report, so later code sees no current
                                    // task.
                                    currentTask = null;
                                }
                            }
                        }
                        else
                            WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSUserMode":                    // Switch to user mode
                    {
                        // User mode mirrors the service mode case. Only the prompt text and the
                        // LarsServiceId passed to HomeSwitchMode differ.
                        if (XtraMessageBox.Show(this, "Switch to User Mode?", Language.LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.No)
                        {
                            // Call new service mode switching function

                            if (HomeSwitchMode(LarsServiceId.LARS_SERVICE_REQ_SET_USER_MODE))
                            {
                                // As in the service mode case, Ok is reported only after a
                                // successful switch while a task is still current.
                                if (currentTask != null)
                                {
                                    WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Ok));
                                    currentTask = null;
                                }
                            }
                        }
                        else
                            WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                // Three labels share one block with the usual guards. The action string is then
                // tested again to pick the linearisation routine.
                case "LARSAdjustLinearity":                    // Adjust linearity (Generation 2)
                case "LARSAdjustLinearity3Pt":                    // Adjust linearity of 3 points
                case "LARSAdjustLinearity5Pt":                    // Adjust linearity of 5 points
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // The three tests run one after another, but the case labels let exactly
                        // one of them match. Each routine receives the workflow task itself; this
                        // block attaches no ModuleClosed handler and reports no completion.
                        if (e.WorkflowTask.LarsAction == "LARSAdjustLinearity") DoLinearisationGen(e.WorkflowTask);

                        if (e.WorkflowTask.LarsAction == "LARSAdjustLinearity3Pt") DoLinearisation3pt(e.WorkflowTask);
                        if (e.WorkflowTask.LarsAction == "LARSAdjustLinearity5Pt") DoLinearisation5pt(e.WorkflowTask);

                        break;
                    }

                case "LARSInputServiceProvider":                    // Service provider
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // Same open-and-subscribe pattern on maintainPage.
                        lastModule = ShowModule(new ServiceProvider(), "{0}: {1};maintainPage;maintainServiceProvider");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }
                case "LARSLoadSystemNumbers":        // System Numbers
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // Both SystemNumbersID and CellData2ID must be available on the device. If
                        // either is missing, the task is cancelled with a new SystemNumbersModule
                        // as sender, and that module is never shown.
                        if (MTPackage.Devices.DeviceManager.Instance.IsDataItemAvailable(DataID.SystemNumbersID) && MTPackage.Devices.DeviceManager.Instance.IsDataItemAvailable(DataID.CellData2ID))
                        {
                            lastModule = ShowModule(new SystemNumbersModule(), "{0}: {1};dataPage;dataSystemNumbers");

                            if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
                        }
                        else
                        {
                            WorkflowTask_ModuleCompleted(new SystemNumbersModule(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                        }
                        break;
                    }
                case "LARSSetSerialNumber":                    // Serial number
                    {
                        // Serial number runs without the device and open-module guards.
                        lastModule = ShowModule(new SerialNumber(), "{0}: {1};dataPage;dataSerialNumber");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }

                case "LARSCheckThermalOverload":                    // Test thermal overload
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        MTPackage.Devices.Platforms l_GetDevicePlatform;
                        // As in backup, the platform comes from GetDevicePlatform.
                        l_GetDevicePlatform = MTPackage.Devices.DeviceManager.Instance.GetDevicePlatform();

                        // Only these four platforms open the thermal overload check. Any other
                        // platform is cancelled with a new DryerFunctionsModule as sender that is
                        // never shown.
                        if (l_GetDevicePlatform == Platforms.XP1002 ||
                            l_GetDevicePlatform == Platforms.XP2002 ||
                            l_GetDevicePlatform == Platforms.XP3102 ||
                            l_GetDevicePlatform == Platforms.Terra2)
                        {
                            lastModule = ShowModule(new DryerFunctionsModule(DryerFunction.CheckThermalOverload), "{0}: Test Thermal Overload;dataPage");

                            if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
                        }
                        else
                        {
                            WorkflowTask_ModuleCompleted(new DryerFunctionsModule(DryerFunction.CheckThermalOverload), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                        }

                        break;
                    }

                case "LARSSetUnderloadLimit":                    // Set underload limit
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // Underload limit has no platform filter, unlike the thermal overload
                        // check above, but uses the same module type with a different
                        // DryerFunction value.
                        lastModule = ShowModule(new DryerFunctionsModule(DryerFunction.SetDryerUnderloadLimit), "{0}: Set Underload Limit;dataPage");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }

                case "LARSConnectToDevice":                    // Reconnect to device
                    {
                        // Any answer other than No reconnects. ConnectToDevice is called with
                        // false, and no result from it is tested here.
                        if (XtraMessageBox.Show(this, "Reconnect to the device?", Language.LanguageHelper.LarsII, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.No)
                        {
                            // Call new reconnect to the device
                            ConnectToDevice(false);
                            // Ok is reported whenever a task is still current after the call,
                            // whatever the reconnect did.
                            if (currentTask != null)
                            {
                                WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Ok));
                                // Cleared after the Ok report, as in the mode switch cases.
                                currentTask = null;
                            }
                        }
                        else
                            WorkflowTask_ModuleCompleted(new Object(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }

                case "LARSInclinationSensor":                    // Maintain Inclination sensor
                    {

                        if (!CheckCurrentDevice()) return;
                        if (!CheckOpenModule()) return;

                        // The decision rests on the MasterDeviceType string, not on a Platforms
                        // value.
                        string strMasterDeviceType = MTPackage.Devices.DeviceManager.Instance.CurrentDevice.MasterDeviceType;
                        bool bShowInclinationSensor = true;

                        // Example: "XP1102A" starts with "XP" and ^XP\d+ matches "XP1102", so the
                        // sensor is shown. A type such as "XPX" starts with "XP" but has no digit
                        // next, so it is not. The pattern is anchored only at the start, so
                        // trailing letters never affect the result.
                        if (strMasterDeviceType.StartsWith("XP"))
                        {
                            // XP1102A, XP3102, etc, but not XP2003
                            Match match = Regex.Match(strMasterDeviceType, @"^XP\d+");
                            bShowInclinationSensor = match.Success;
                        }
                        else if (strMasterDeviceType.StartsWith("HX"))
                        {
                            // HX1102A, HX3102
                            Match match = Regex.Match(strMasterDeviceType, @"^HX\d+");
                            bShowInclinationSensor = match.Success;
                        }
                        else
                        {
                            // Any type that starts with neither prefix never shows the sensor.
                            bShowInclinationSensor = false;
                        }

                        if (!bShowInclinationSensor) // XP2003
                        {
                            // The cancel uses a new InclinationSensor as sender that is never
                            // shown. break, not return, leaves through the end of the switch,
                            // which has the same effect because nothing follows it.
                            WorkflowTask_ModuleCompleted(new InclinationSensor(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                            break;
                        }

                        lastModule = ShowModule(new InclinationSensor(), "{0}: {1};adjustPage;adjustSensor");

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);

                        break;
                    }


                case "LARSTemperatureCalibration":                    // Temperature calibration
                    {

                        // This case skips CheckCurrentDevice and instead runs
                        // PrepareDeviceInfoForTests after the open-module check. Either failure
                        // returns without reporting completion.
                        if (!CheckOpenModule()) return;

                        if (!PrepareDeviceInfoForTests()) return;


                        // Only Urus continues. Every other platform is cancelled with a new
                        // TemperatureCalibration as sender.
                        if (MTPackage.Devices.DeviceManager.Instance.GetDevicePlatform() != MTPackage.Devices.Platforms.Urus)
                        {
                            WorkflowTask_ModuleCompleted(new TemperatureCalibration(), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                        }
                        else
                        {

                            // Load tolerance data
                            if (!ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.StabilityToleranceType))
                                if (!EditOrLoadToleranceData("LARSTestRepeatability"))
                                    return;

                            // Reached only when stability tolerance data was already present or
                            // EditOrLoadToleranceData succeeded with the repeatability key. If
                            // loading fails, the method returns before any module is shown and
                            // reports no completion.
                            lastModule = ShowModule(new TemperatureCalibration(), "{0}: Temperature Calibration;adjustPage");

                            if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        }

                        break;
                    }

                case "LARSMTTDiagnostics":                    // Modern Times
                    {
                        // Modern Times cases call a factory with true instead of ShowModule. A
                        // null result is reported as a cancel whose sender is a new
                        // ModernTimesModule of type Error; the cases down to Tower Adjustment
                        // repeat this.
                        lastModule = ModernTimesDiagnosticsModule(true);
                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTReadData":                    // Modern Times
                    {
                        // Read data opens no module; completion comes straight from the boolean
                        // result of the read.
                        bool readSucceeded = HomeReadDataForModernTimes();

                        if (readSucceeded == false)
                        {
                            // On failure the task is cancelled and currentTask is cleared, then
                            // the case ends.
                            WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                            currentTask = null;
                            break;
                        }

                        // if the TCW starts from dashboard, then the LARSII need to redirect to the TCW again.
                        if (currentTask != null)
                        {
                            // On success, Ok is reported only while a task is still current. The
                            // sender is a new Error-typed ModernTimesModule, the same kind as on
                            // failure, and currentTask is cleared afterwards.
                            WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Ok));
                            currentTask = null;
                        }

                        break;
                    }
                case "LARSMTTPowerSupply":
                    {
                        // Power supply, USB and LED status indicator show no diagnostic icon; they
                        // only open and subscribe.
                        lastModule = ModernTimesPowerSupplyModule(true);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTUSB":
                    {
                        lastModule = ModernTimesUSBModule(true);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTLEDStatusIndicator":
                    {
                        lastModule = ModernTimesLEDStatusIndicatorModule(true);
                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTRackDrive":
                    {
                        lastModule = ModernTimesRackDriveModule(true);

                        if (lastModule != null)
                        {
                            // The icon is shown only when the module was created, and before
                            // ModuleClosed is attached. It gets the test type, 0 and the shared
                            // IconsDisplay setting; the tower, tower arm, beaker detection and
                            // SmartSens tower cases do the same.
                            ShowDiagnosticIcon(ModernTimes.ModernTimesTestType.RackDrive, 0, ModernTimes.ModernTimesTest.Instance.IconsDisplay);
                            lastModule.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
                        }
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTTower":
                    {
                        lastModule = ModernTimesTowerModule(true);

                        if (lastModule != null)
                        {
                            ShowDiagnosticIcon(ModernTimes.ModernTimesTestType.Tower, 0, ModernTimes.ModernTimesTest.Instance.IconsDisplay);
                            lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        }
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTTowerArm":
                    {
                        lastModule = ModernTimesArmModule(true);

                        if (lastModule != null)
                        {
                            ShowDiagnosticIcon(ModernTimes.ModernTimesTestType.Arm, 0, ModernTimes.ModernTimesTest.Instance.IconsDisplay);
                            lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        }
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTRackDetection":
                    {
                        lastModule = ModernTimesRackDetectionModule(true);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTBeakerDetection":
                    {
                        lastModule = ModernTimesBeakerDetectionModule(true);

                        if (lastModule != null)
                        {
                            // This case passes the Tower test type to ShowDiagnosticIcon.
                            ShowDiagnosticIcon(ModernTimes.ModernTimesTestType.Tower, 0, ModernTimes.ModernTimesTest.Instance.IconsDisplay);
                            lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        }
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTSmartSensTower":
                    {
                        lastModule = ModernTimesSmartSensTowerLiftModule(true);
                        if (lastModule != null)
                        {
                            // This case passes the Arm test type to ShowDiagnosticIcon.
                            ShowDiagnosticIcon(ModernTimes.ModernTimesTestType.Arm, 0, ModernTimes.ModernTimesTest.Instance.IconsDisplay);
                            lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        }
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTStirrer":
                    {
                        // Stirrer, pump, cover, barcode reader, RFID reader and both adjustment
                        // cases show no icon; only the factory method differs between them.
                        lastModule = ModernTimesStirrerModule(true);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTPump":
                    {
                        lastModule = ModernTimesPumpModule(true);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTCoverUp":
                    {
                        lastModule = ModernTimesCoverUpModule(true);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTBarcodeReader":
                    {
                        lastModule = ModernTimesBarCodeReaderModule(true);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTRFIDReader":
                    {
                        lastModule = ModernTimesRFIDReaderModule(true);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }

                case "LARSMTTArmAdjustment":
                    {
                        lastModule = ModernTimesArmAdjustmentModule(true);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }

                case "LARSMTTTowerAdjustment":
                    {
                        lastModule = ModernTimesTowerAdjustmentModule(true);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Error), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));

                        break;
                    }
                case "LARSMTTKFOven":
                    {
                        lastModule = ModernTimesOvenModule(true);

                        // Oven and gas flow differ from the other Modern Times cases only in the
                        // failure sender: its ModernTimesModule is built with the Oven or GasFlow
                        // type instead of Error.
                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.Oven), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                        break;
                    }
                case "LARSMTTKFGasFlow":
                    {
                        lastModule = ModernTimesGasFlowModule(true);

                        if (lastModule != null) lastModule.ModuleClosed += new ModuleClosedNotification(WorkflowTask_ModuleCompleted);
                        else WorkflowTask_ModuleCompleted(new ModernTimesModule(ModernTimes.ModernTimesTestType.GasFlow), new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
                        break;
                    }
                default:
                    {
                        // An unknown action only shows a warning. No completion is reported, and
                        // currentTask keeps the clicked task.
                        XtraMessageBox.Show(this, "There is no available action for this item. Please check the workflow file.", Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    }
            }
        }

        #endregion LabelClick
    }


}
