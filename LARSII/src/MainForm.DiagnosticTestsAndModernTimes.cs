/*
 * Ribbon click handlers of the main form that open diagnostic, test, history, USP41 and
 * ModernTimes modules, plus a paint handler that draws a logo on the ribbon. Nearly every handler
 * runs a chain of guard checks, such as an active workflow, an open module, a current device or
 * tolerance data, and stops at the first one that fails before passing a new module and a caption
 * string to ShowModule. The ModernTimes tests go through helper methods that take a workflowactive
 * flag and return the shown ILarsModule, or null when a check or a hardware presence test fails.
 * The online USP41 path goes through the shared command field: the click either opens a Rallara
 * module at once or starts a device command, and TestUspOnline later continues on the UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Media;
using System.Management;
using System.Messaging;

using LARSII.Language;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraBars.Docking;

using PRIRONOR.ModernTimes;
using mtw = PRIRONOR.Workflow;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Task;



using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Maintenance;


using LARSII.Modules;
using LARSII.Modules.Rallara;

using LARSII.Wizard;

namespace LARSII
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region TestEccentricity_ItemClick
        /// <summary>
        /// The guards run in a fixed order and each returns early. CheckIfWorkflowIsActive
        /// returning true blocks the click, and then the open-module check and device preparation
        /// must both succeed before tolerance data is looked at.
        /// </summary>
        private void TestEccentricity_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckOpenModule()) return;
            if (!PrepareDeviceInfoForTests()) return;
            // Because of short-circuit evaluation, EditOrLoadToleranceData runs only when no
            // eccentricity tolerance data is available yet. The handler stops only if that call
            // also returns false, so data that is already present skips the prompt entirely.
            if (!ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.Eccentricity) && !this.EditOrLoadToleranceData("LARSTestEccentricity")) return;
            // The caption string is passed to ShowModule unchanged; its semicolon-separated parts
            // are handled there and in UpdateModuleLabel.
            this.ShowModule(new TestEccentricity(), "{0}: {1};testPage;testEccentricity");
            // Runs after ShowModule, so the balance display is opened only once the test module
            // has been requested.
            this.OpenBalanceDisplayIfOEM();
        }
        #endregion

        #region ComparatorInternalRepeatability_ItemClick
        /// <summary>
        /// Follows the same guard chain as the eccentricity test, passing its own key to
        /// EditOrLoadToleranceData, and it hands the form itself to the module's constructor.
        /// </summary>
        private void ComparatorInternalRepeatability_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckOpenModule()) return;
            if (!PrepareDeviceInfoForTests()) return;
            if (!ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.Eccentricity) && !this.EditOrLoadToleranceData("LARSTestInternalRepeatability")) return;
            this.ShowModule(new TestInternalRepeatability(this), "{0}: Internal Repeatability;testPage");
            this.OpenBalanceDisplayIfOEM();
        }
        #endregion

        #region TestRepeatability_ItemClick
        /// <summary>
        /// One handler serves two ribbon items, so the tolerance check for repeatability runs
        /// before the clicked item is told apart.
        /// </summary>
        private void TestRepeatability_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckOpenModule()) return;
            if (!PrepareDeviceInfoForTests()) return;
            if (!ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.Repeatability) && !EditOrLoadToleranceData("LARSTestRepeatability")) return;

            // The module is chosen by the ribbon item's Name. A name matching neither branch opens
            // no module, but the handler still reaches OpenBalanceDisplayIfOEM below.
            if (e.Item.Name == "testRepeatabilityStandard")
            {
                this.ShowModule(new TestRepeatability(), "{0}: External Repeatability Standard;testPage");
            }
            else if (e.Item.Name == "testRepeatabilityLowLoad")
            {
                this.ShowModule(new TestRepeatabilityLowLoad(), "{0}: External Repeatability Low Load;testPage");
            }
            // Runs for both repeatability variants and also when neither item name matched.
            this.OpenBalanceDisplayIfOEM();
        }
        #endregion

        #region AdjustTemperatureCalibration_ItemClick
        /// <summary>
        /// Unlike the test handlers, this one needs no tolerance data and does not open the balance
        /// display.
        /// </summary>
        private void AdjustTemperatureCalibration_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckOpenModule())
                return;
            if (!PrepareDeviceInfoForTests())
                return;
            this.ShowModule(new TemperatureCalibration(), "{0}: Temperature Calibration;adjustPage");
        }
        #endregion

        #region UserTempAdjustHistoryment_ItemClick
        /// <summary>
        /// History views only need a selected device, not prepared test data, so CheckCurrentDevice
        /// replaces PrepareDeviceInfoForTests here.
        /// </summary>
        private void UserTempAdjustHistoryment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            // With ||, CheckOpenModule is evaluated only after CheckCurrentDevice has passed, so a
            // missing device stops the handler before the open module is looked at.
            if (!CheckCurrentDevice() || !CheckOpenModule()) return;
            // The DeviceHistoryMode value alone decides which history the shared DeviceHistory
            // module shows.
            this.ShowModule(new DeviceHistory(DeviceHistoryMode.UserTempAdjustHistoryment), "{0}: User Temp. Adjustment;toolsHistory");
        }
        #endregion

        #region ServicetempAdjusmentHistory_ItemClick
        private void ServicetempAdjusmentHistory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice() || !CheckOpenModule()) return;
            this.ShowModule(new DeviceHistory(DeviceHistoryMode.ServiceTempAdjustHistoryment), "{0}: Service Temp. Adjustment;toolsHistory");
        }
        #endregion

        #region TestHeaterTest_ItemClick
        private void TestHeaterTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice() || !CheckOpenModule()) return;
            this.ShowModule(new HeaterTest(), "{0}: Heater Diagnose;testPage");
        }
        #endregion

        #region FanTest_ItemClick
        private void FanTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice() || !CheckOpenModule()) return;
            this.ShowModule(new FanTest(), "{0}: Fan Diagnose;testPage");
        }
        #endregion

        #region TouchCalibration_ItemClick
        /// <summary>
        /// The touch, buzzer, screen, backlight and mass storage handlers all build
        /// FireFoxDeviceTest from the clicked item's Name, so renaming one of those ribbon items
        /// changes what the module receives.
        /// </summary>
        private void TouchCalibration_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice() || !CheckOpenModule()) return;
            this.ShowModule(new FireFoxDeviceTest(e.Item.Name), "{0}: Touch Adjustment;testPage");
        }
        #endregion

        #region BuzzerTest_ItemClick
        private void BuzzerTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice() || !CheckOpenModule()) return;
            this.ShowModule(new FireFoxDeviceTest(e.Item.Name), "{0}: Buzzer Test;testPage");
        }
        #endregion

        #region ScreenTest_ItemClick
        private void ScreenTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice() || !CheckOpenModule()) return;
            this.ShowModule(new FireFoxDeviceTest(e.Item.Name), "{0}: Screen Test;testPage");
        }
        #endregion

        #region BacklightTest_ItemClick
        private void BacklightTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice() || !CheckOpenModule()) return;
            this.ShowModule(new FireFoxDeviceTest(e.Item.Name), "{0}: Backlight Test;testPage");
        }
        #endregion

        #region MassStorageTest_ItemClick
        private void MassStorageTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice() || !CheckOpenModule()) return;
            this.ShowModule(new FireFoxDeviceTest(e.Item.Name), "{0}: Mass Storage Device Test;testPage");
        }
        #endregion

        #region RibbonMain_Paint
        /// <summary>
        /// Places the logo at the right edge of the ribbon panel, unless the selected page's items
        /// reach past that spot, in which case the logo is pushed to the right of them.
        /// </summary>
        private void RibbonMain_Paint(object sender, PaintEventArgs e)
        {
            RibbonControl ribbon = sender as RibbonControl;
            RibbonViewInfo vi = ribbon.ViewInfo;
            int rightblocked = 0;
            // Collects the largest right edge of every item link in the visible groups of the
            // selected page. Hidden groups are skipped so they do not push the logo aside.
            for (int n = 0; n < vi.SelectedPage.Groups.Count; n++)
            {
                if (vi.SelectedPage.Groups[n].Visible)
                {
                    for (int i = 0; i < vi.SelectedPage.Groups[n].ItemLinks.Count; i++)
                    {
                        Rectangle rect = vi.SelectedPage.Groups[n].ItemLinks[i].Bounds;
                        rightblocked = Math.Max(rect.Right, rightblocked);
                    }
                }
            }
            // The logo is drawn in a fixed 168 by 90 pixel box.
            int logowidth = 168;
            Rectangle r = vi.Panel.Bounds;
            // Default position leaves a 3 pixel margin from the panel's right edge. For a panel
            // whose right edge is 1000, x = 1000 - 171 = 829.
            int x = r.Right - (logowidth + 3);
            // If items end at 900, past 829, x becomes 903, so the logo starts 3 pixels after the
            // last item even when that runs beyond the panel.
            if (rightblocked > x)
            {
                x = rightblocked + 3;
            }
            // Nothing is drawn while the ribbon is minimized or the form is 315 by 230 pixels or
            // smaller.
            if (!this.ribbonMain.Minimized && this.Size.Width > 315 && this.Size.Height > 230)
            {
                Rectangle rect = new Rectangle(x, vi.Panel.Bounds.Top + 1, logowidth, 90); // make the rectangle
                // The image is read from the embedded resource on every paint, and both the bitmap
                // and the stream are released right after drawing.
                Stream image = this.GetType().Assembly.GetManifestResourceStream(@"LARSII.Resources.MT_Logo.PNG");
                Bitmap logo = new Bitmap(image);
                e.Graphics.DrawImage(logo, rect);
                logo.Dispose();
                image.Close();
            }
        }
        #endregion

        #region UserTempTestHistory_ItemClick
        private void UserTempTestHistory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice() || !CheckOpenModule()) return;
            this.ShowModule(new DeviceHistory(DeviceHistoryMode.UserTempTestHistory), "{0}: User Temp. Test;toolsHistory");
        }
        #endregion

        #region MainForm_SizeChanged
        /// <summary>
        /// Refresh repaints the form and its child controls, so the ribbon paint handler recomputes
        /// the logo position and the size threshold for the new size.
        /// </summary>
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }
        #endregion

        #region UpdateModuleLabel
        /// <summary>
        /// Delegate used to marshal UpdateModuleLabel onto the UI thread.
        /// </summary>
        /// <summary>
        /// Sets the title label to the formatted label and the module page caption to the text
        /// after the first colon. With no colon, IndexOf returns -1, so the whole text is used.
        /// </summary>
        public void UpdateModuleLabel(string label)
        {
            // Invoke blocks until the call has run on the UI thread, and the early return keeps
            // the rest of the method from also running on the calling thread.
            if (this.InvokeRequired)
            {
                Invoke(new DelUpdateModuleLabel(this.UpdateModuleLabel), new object[] { label });
                return;
            }
            string caption = LanguageHelper.FormatNamesInResource(label);
            this.labelTitle.Text = caption;
            // For a formatted caption "Tests: Eccentricity", IndexOf returns 6, and the substring
            // from 7, once trimmed, gives the page text "Eccentricity".
            this.pageModule.Text = caption.Substring(caption.IndexOf(':') + 1).Trim();
        }
        #endregion

        #region ToolsTestWeightSet_ItemClick
        /// <summary>
        /// Opens the weight set module directly, without the workflow, open-module or device checks
        /// the other handlers run first.
        /// </summary>
        private void ToolsTestWeightSet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ShowModule(new WeightSetModule(), "{0}: Weight Set;toolsPage");
        }
        #endregion ToolsTestWeightSet_ItemClick

        #region TestUspOffline_ItemClick
        /// <summary>
        /// The offline USP41 module is opened without any device check.
        /// </summary>
        private void TestUspOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckOpenModule()) return;

            this.ShowModule(new USP41MinWeighOffline(), "{0}: USP41 MinWeigh-Offline;testPage");
        }
        #endregion TestUspOffline_ItemClick


        #region TestUspOnline_ItemClick
        /// <summary>
        /// Rallara devices open their own USP41 module directly. Every other device first runs a
        /// command whose completion, reported through command_Updated, is expected to continue in
        /// TestUspOnline.
        /// </summary>
        private void TestUspOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckOpenModule()) return;

            // The command field is shared across clicks, so a command left from an earlier click
            // is ended before a new one is created.
            if (this.command != null)
            {
                this.command.End();
            }
            if (DeviceManager.Instance.CurrentDevice != null &&
                DeviceManager.Instance.CurrentDevice.Platform == Platforms.Rallara)
            {
                // A Rallara device still in service mode is switched out and its data read before
                // the module opens.
                if (DeviceManager.Instance.ServiceModeStatus)
                {
                    // The click's sender is forwarded, with null event arguments, to the handler
                    // that switches mode and reads data, and this finishes before the Rallara
                    // module opens.
                    this.SwitchModeAndReadData(sender, null);
                }
                this.ShowModule(new RallaraUSP41Module(), "{0}: USP41 MinWeigh-Online;testPage");
                return;
            }
            // Reached only for devices that are not Rallara, or when there is no current device,
            // which this check then rejects.
            if (!CheckCurrentDevice()) return;
            // Recorded on the form before the command starts, so it is already set when the
            // command's Updated event fires.
            this.SelectedFunction = "USP";
            this.command = new ExecuteCommand();
            // A fresh ExecuteCommand is created for each click and its Updated event is wired to
            // command_Updated before Execute is called, so no update can be missed.
            this.command.Updated += new ActivityUpdatedEventHandler(command_Updated);
            // CurrentDevice has been checked above before it is dereferenced here.
            if (DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice())
            {
                // OEM devices start with a service mode check, while every other device starts
                // with a status parameter check.
                this.command.Execute(CommandID.CHECK_SERVICE_MODE, null);
            }
            else
            {
                this.command.Execute(CommandID.CHECK_STATUS_PARAMETERS, null);
            }
        }
        #endregion TestUspOnline_ItemClick

        #region TestUspOnline
        /// <summary>
        /// Can be called from a thread other than the UI thread, so it first moves itself onto the
        /// UI thread through the delTestUspOnline delegate.
        /// </summary>
        private void TestUspOnline()
        {
            if (this.InvokeRequired)
            {
                Invoke(new delTestUspOnline(this.TestUspOnline), new object[] {  });
                return;
            }
            // The workflow and open-module guards are checked again here, because this runs later
            // than the click and the form's state may have changed in between.
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckOpenModule()) return;

            // While the device is still in service mode, a wizard switches the mode and reads the
            // device data before the USP41 module is allowed to open.
            if (DeviceManager.Instance.ServiceModeStatus)
            {
                IdentifyDeviceAndGetData identifyForm = new IdentifyDeviceAndGetData();
                WizardController wizard = new WizardController();
                wizard.SetForm(identifyForm);
                wizard.AddPanel(new SwitchModeModule(wizard, true, true));
                wizard.AddPanel(new GetDataModule(wizard));
                wizard.StartWizard();
                // ShowDialog cannot show a form that is already visible as a modal dialog, so the
                // form is hidden first in case starting the wizard made it visible.
                identifyForm.Visible = false;
                identifyForm.ShowDialog(this);
                // The wizard can end with or without a device, so the status bar shows the device
                // type name or is reset to bare captions with an empty mode.
                if (DeviceManager.Instance.CurrentDevice != null)
                {
                    string deviceTypeName = DeviceManager.Instance.GetDeviceTypeName();
                    this.statusBalanceType.Caption = LanguageHelper.GetCaption(this.statusBalanceType.Name) + deviceTypeName;
                }
                else
                {
                    this.statusBalanceType.Caption = LanguageHelper.GetCaption(this.statusBalanceType.Name);
                    this.statusMode.Caption = "Mode:";
                }
                // Refreshes which ribbon items are shown now that the device or its mode may have
                // changed.
                this.ShowItemsOnLevel();
            }

            // If the wizard left no current device, the method ends here without opening a module.
            if (DeviceManager.Instance.CurrentDevice != null)
            {
                // Tigris-based devices can run this test only when their data block reports
                // IsDuplo; the others get an error message and no module.
                if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Tigris && !DeviceManager.Instance.CurrentDevice.GetDataBlock<PRIRONOR.DevicePackage.Devices.Tigris.TigrisData>().IsDuplo())
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgErrorNotExecute"), LanguageHelper.LarsII);
                    return;
                }

                this.ShowModule(new USP41MinWeighModule(), "{0}: USP41 MinWeigh-Online;testPage");
                // Subscribes to LarsApplication service notifications once the online module has
                // been shown.
                LarsApplication.Instance.ServiceNotify += new ServiceNotification(MinWeighAndUSPInitializedNotification);
            }
        }
        #endregion TestUspOnline

        #region ModernTimesDiagnostics_ItemClick
        /// <summary>
        /// Each ModernTimes click handler passes false, so its helper still applies the
        /// workflow-active check that a workflow caller can skip by passing true.
        /// </summary>
        private void ModernTimesDiagnostics_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesDiagnosticsModule(false);
        }
        #endregion 

        #region ModernTimesPowerSupply_ItemClick
        private void ModernTimesPowerSupply_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesPowerSupplyModule(false);
        }
        #endregion

        #region ModernTimesUSB_ItemClick
        private void ModernTimesUSB_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesUSBModule(false);
        }
        #endregion

        #region ModernTimesLEDStatusIndicator_ItemClick
        private void ModernTimesLEDStatusIndicator_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesLEDStatusIndicatorModule(false);
        }
        #endregion

        #region ModernTimesRackDrive_ItemClick
        private void ModernTimesRackDrive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesRackDriveModule(false);
            // The diagnostic icon is updated whether or not the module helper opened a module or
            // returned null.
            this.ShowDiagnosticIcon(ModernTimesTestType.RackDrive, 0, ModernTimesTest.Instance.IconsDisplay);
        }
        #endregion

        #region ModernTimesTower_ItemClick
        private void ModernTimesTower_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesTowerModule(false);
            this.ShowDiagnosticIcon(ModernTimesTestType.Tower, 0, ModernTimesTest.Instance.IconsDisplay);
        }
        #endregion

        #region ModernTimesArm_ItemClick
        private void ModernTimesArm_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesArmModule(false);
            this.ShowDiagnosticIcon(ModernTimesTestType.Arm, 0, ModernTimesTest.Instance.IconsDisplay);
        }
        #endregion 

        #region ModernTimesRackDetection_ItemClick
        private void ModernTimesRackDetection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesRackDetectionModule(false);
        }
        #endregion

        #region ModernTimesBeakerDetection_ItemClick
        private void ModernTimesBeakerDetection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesBeakerDetectionModule(false);
            // Beaker detection shows the Tower icon, matching its helper's tower presence check.
            this.ShowDiagnosticIcon(ModernTimesTestType.Tower, 0, ModernTimesTest.Instance.IconsDisplay);
        }
        #endregion

        #region ModernTimesSmartSensTowerLift_ItemClick
        private void ModernTimesSmartSensTowerLift_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesSmartSensTowerLiftModule(false);
            // The SmartSens tower lift shows the Arm icon, matching its helper's arm presence
            // check.
            this.ShowDiagnosticIcon(ModernTimesTestType.Arm, 0, ModernTimesTest.Instance.IconsDisplay);
        }
        #endregion

        #region ModernTimesStirrer_ItemClick
        private void ModernTimesStirrer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesStirrerModule(false);
        }
        #endregion

        #region ModernTimesPump_ItemClick
        private void ModernTimesPump_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesPumpModule(false);
        }
        #endregion

        #region ModernTimesCoverUp_ItemClick
        private void ModernTimesCoverUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesCoverUpModule(false);
        }
        #endregion

        #region ModernTimesBarCodeReader_ItemClick
        private void ModernTimesBarCodeReader_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesBarCodeReaderModule(false);
        }
        #endregion

        #region ModernTimesRFIDReader_ItemClick
        private void ModernTimesRFIDReader_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesRFIDReaderModule(false);
        }
        #endregion 

        #region ManualOpsPumpStir_ItemClick
        /// <summary>
        /// Manual operations require a connected ModernTimes device instead of the current-device
        /// checks used by the balance tests.
        /// </summary>
        private void ManualOpsPumpStir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return;
            this.ShowModule(new ModernTimesManualPumpStir(), "{0}: {1};manualOperations;manualPumpStirrer");
        }
        #endregion

        #region ManualOpsMechanics_ItemClick
        private void ManualOpsMechanics_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return;
            this.ShowModule(new ModernTimesManualMechanics(), "{0}: Mechanics;manualOperations");
        }
        #endregion

        #region ModernTimesOven_ItemClick
        private void ModernTimesOven_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesOvenModule(false);
        }
        #endregion 

        #region ModernTimesOvenModule
        /// <summary>
        /// Returns the module that ShowModule gives back, or null when a guard fails, so a caller
        /// can tell whether the oven test was opened.
        /// </summary>
        private ILarsModule ModernTimesOvenModule(bool workflowactive)
        {
            // Passing true skips only the workflow-active check; the device and open-module checks
            // still run.
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            // The ModernTimes captions start with spaces and hold no placeholder, unlike the "{0}:
            // ..." captions of the balance tests.
            return this.ShowModule(new ModernTimesTestKF(ModernTimesTestType.Oven), "  Oven;");
        }
        #endregion

        #region ModernTimesGasFlow_ItemClick
        private void ModernTimesGasFlow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ModernTimesGasFlowModule(false);
        }
        #endregion 

        #region ModernTimesGasFlowModule
        private ILarsModule ModernTimesGasFlowModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            return this.ShowModule(new ModernTimesTestKF(ModernTimesTestType.GasFlow), "  Gas Flow;");
        }
        #endregion

        #region ManualOpsOvenFan_ItemClick
        /// <summary>
        /// All four manual KF handlers share ModernTimesManualKF, and only the ModernTimesTestType
        /// and the caption's last part differ between them.
        /// </summary>
        private void ManualOpsOvenFan_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return;
            this.ShowModule(new ModernTimesManualKF(ModernTimesTestType.MtOvenFan), "{0}: {1};manualOperations;ovenFan");
        }
        #endregion

        #region ManualOpsStopValve_ItemClick
        private void ManualOpsStopValve_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return;
            this.ShowModule(new ModernTimesManualKF(ModernTimesTestType.StopValve), "{0}: {1};manualOperations;stopValve");
        }
        #endregion

        #region ManualOpsAirPump_ItemClick
        private void ManualOpsAirPump_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return;
            this.ShowModule(new ModernTimesManualKF(ModernTimesTestType.MtAirPump), "{0}: {1};manualOperations;airPump");
        }
        #endregion

        #region ManualOpsHeatingTube_ItemClick
        private void ManualOpsHeatingTube_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return;
            this.ShowModule(new ModernTimesManualKF(ModernTimesTestType.HeatingTube), "{0}: {1};manualOperations;heatingTube");
        }
        #endregion 

        #region ModernTimesModules
        #region ModernTimesDiagnosticsModule
        /// <summary>
        /// The diagnostics overview uses its own module class, while the tests further down share
        /// ModernTimesModule, told apart by the test type they pass.
        /// </summary>
        private ILarsModule ModernTimesDiagnosticsModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            return this.ShowModule(new LARSII.Modules.ModernTimesDiagnostics(), "  Diagnostics;");
        }
        #endregion

        #region ModernTimesPowerSupplyModule
        /// <summary>
        /// Same guard pattern as the other helpers: the workflow check is skipped when
        /// workflowactive is true, then device and module checks follow, and null is returned on
        /// failure.
        /// </summary>
        private ILarsModule ModernTimesPowerSupplyModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            return this.ShowModule(new ModernTimesModule (ModernTimesTestType.PowerSupply), "  Power Supply;");
        }
        #endregion
      
        #region ModernTimesUSBModule
        private ILarsModule ModernTimesUSBModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            return this.ShowModule(new ModernTimesModule(ModernTimesTestType.USB_Test), "  USB Test;");
        }
        #endregion 

        #region ModernTimesLEDStatusIndicatorModule
        private ILarsModule ModernTimesLEDStatusIndicatorModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            return this.ShowModule(new ModernTimesModule(ModernTimesTestType.LED_Status_Indicator), "  LED Status Indicator;");
        }
        #endregion

        #region ModernTimesRackDriveModule
        private ILarsModule ModernTimesRackDriveModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            return this.ShowModule(new ModernTimesModule(ModernTimesTestType.RackDrive), "  Rack Drive;");
        }
        #endregion 

        #region ModernTimesTowerModule
        /// <summary>
        /// Adds a hardware presence check after the usual guards, so the tower test opens only when
        /// at least one tower is detected.
        /// </summary>
        private ILarsModule ModernTimesTowerModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            // Either tower A or tower B is enough. With neither, the two captions are joined into
            // one message and null is returned.
            if (ModernTimesTest.Instance.IsTowerAPresent() || ModernTimesTest.Instance.IsTowerBPresent())
            {
                return this.ShowModule(new ModernTimesModule(ModernTimesTestType.Tower), "  Tower;");
            }
            else
            {
                MessageBox.Show(LanguageHelper.GetCaption("ID_MSG_IMNOTOWERDETECTED") + LanguageHelper.GetCaption("ID_MSG_IMTESTCANNOTBEPERFORMED"));
                return null;
            }
        }
        #endregion

        #region ModernTimesArmModule
        private ILarsModule ModernTimesArmModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            if (ModernTimesTest.Instance.IsArmAPresent() || ModernTimesTest.Instance.IsArmBPresent())
            {
                return this.ShowModule(new ModernTimesModule(ModernTimesTestType.Arm), "  Arm;");
            }
            else
            {
                MessageBox.Show(LanguageHelper.GetCaption("ID_MSG_IMNOARMDETECTED") + LanguageHelper.GetCaption("ID_MSG_IMTESTCANNOTBEPERFORMED"));
                return null;
            }
        }
        #endregion 

        #region ModernTimesRackDetectionModule
        /// <summary>
        /// Rack detection has no presence check of its own beyond the connected device.
        /// </summary>
        private ILarsModule ModernTimesRackDetectionModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            return this.ShowModule(new ModernTimesModule(ModernTimesTestType.Rack_Detection), "  Rack Detection;");
        }
        #endregion

        #region ModernTimesBeakerDetectionModule
        /// <summary>
        /// Needs a tower, so it uses the same tower A or B check and message as the tower test.
        /// </summary>
        private ILarsModule ModernTimesBeakerDetectionModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            if (ModernTimesTest.Instance.IsTowerAPresent() || ModernTimesTest.Instance.IsTowerBPresent())
            {
                return this.ShowModule(new ModernTimesModule(ModernTimesTestType.Beaker_Detection), "  Beaker Detection;");
            }
            else
            {
                MessageBox.Show(LanguageHelper.GetCaption("ID_MSG_IMNOTOWERDETECTED") + LanguageHelper.GetCaption("ID_MSG_IMTESTCANNOTBEPERFORMED"));
                return null;
            }
        }
        #endregion

        #region ModernTimesSmartSensTowerLiftModule
        /// <summary>
        /// Needs an arm, so it uses the same arm A or B check and message as the arm test.
        /// </summary>
        private ILarsModule ModernTimesSmartSensTowerLiftModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            if (ModernTimesTest.Instance.IsArmAPresent() || ModernTimesTest.Instance.IsArmBPresent())
            {
                return this.ShowModule(new ModernTimesModule(ModernTimesTestType.SmartSensTowerLift), "  SmartSens Tower Lift;");
            }
            else
            {
                MessageBox.Show(LanguageHelper.GetCaption("ID_MSG_IMNOARMDETECTED") + LanguageHelper.GetCaption("ID_MSG_IMTESTCANNOTBEPERFORMED"));
                return null;
            }
        }
        #endregion 

        #region ModernTimesStirrerModule
        /// <summary>
        /// The stirrer count must be at least 1. A count of 0 shows the no-stirrers message and
        /// returns null.
        /// </summary>
        private ILarsModule ModernTimesStirrerModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            if (ModernTimesTest.Instance.GetNrOfStirrers() > 0)
            {
                return this.ShowModule(new ModernTimesModule(ModernTimesTestType.Stirrer), "  Stirrer;");
            }
            else
            {
                MessageBox.Show(LanguageHelper.GetCaption("ID_MSG_IMNOSTIRRERSDETECTED") + LanguageHelper.GetCaption("ID_MSG_IMTESTCANNOTBEPERFORMED"));
                return null;
            }
        }
        #endregion

        #region ModernTimesPumpModule
        /// <summary>
        /// Opens the pump test only when GetNrOfPumps is above 0; otherwise it shows the no-pumps
        /// message and returns null.
        /// </summary>
        private ILarsModule ModernTimesPumpModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            if (ModernTimesTest.Instance.GetNrOfPumps() > 0)
            {
                return this.ShowModule(new ModernTimesModule(ModernTimesTestType.Pump), "  Pump;");
            }
            else
            {
                MessageBox.Show(LanguageHelper.GetCaption("ID_MSG_IMNOPUMPSDETECTED") + LanguageHelper.GetCaption("ID_MSG_IMTESTCANNOTBEPERFORMED"));
                return null;
            }
        }
        #endregion 

        #region ModernTimesCoverUpModule
        /// <summary>
        /// Requires at least one cover-up unit, so a count of 0 shows a message and returns null.
        /// </summary>
        private ILarsModule ModernTimesCoverUpModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            if (ModernTimesTest.Instance.GetNrOfCoverUps() > 0)
            {
                return this.ShowModule(new ModernTimesModule(ModernTimesTestType.Cover_Up), "  CoverUp;");
            }
            else
            {
                MessageBox.Show(LanguageHelper.GetCaption("ID_MSG_IMNOCOVERUPSDETECTED") + LanguageHelper.GetCaption("ID_MSG_IMTESTCANNOTBEPERFORMED"));
                return null;
            }
        }
        #endregion 

        #region ModernTimesBarCodeReaderModule
        /// <summary>
        /// The barcode reader test depends on the data option board, so its absence, not a reader
        /// count, is what blocks the test.
        /// </summary>
        private ILarsModule ModernTimesBarCodeReaderModule(bool workflowactive)
        {
            if (!workflowactive)
                if (CheckIfWorkflowIsActive()) return null;
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule()) return null;
            if (ModernTimesTest.Instance.IsDataOptionBoardAvailable())
            {
                return this.ShowModule(new ModernTimesModule(ModernTimesTestType.Barcode_Reader), "  Barcode Reader;");
            }
            else
            {
                MessageBox.Show(LanguageHelper.GetCaption("ID_MSG_IMNODATAOPTIONBOARDDETECTED") + LanguageHelper.GetCaption("ID_MSG_IMTESTCANNOTBEPERFORMED"));
                return null;
            }
        }
        #endregion 
      
        #endregion 
    }
}
