/*
 * Reads data from the connected device through a modal wizard and refreshes the status-bar
 * captions, and wires ribbon items to modules, tools dialogs and timers. The two read methods may
 * be called from timer threads and marshal themselves onto the UI thread. They close any open
 * module, run the wizard, then read DeviceManager.Instance.CurrentDevice to choose the
 * balance-type and mode captions. Most module handlers run the workflow, device and open-module
 * checks in that order and stop at the first failure. balanceDisplayStartTimer is created once and
 * reused, and restartAfterESD is shared with the ESD handler.
 */
using System;
using System.Diagnostics;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views.Widget;

using PRIRONOR.Workflow;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using DevExpress.LookAndFeel;
using PRIRONOR.Lars.Core;
using LARSII.Language;
using DevExpress.XtraBars;
using System.Threading;
using LARSII.Wizard;

namespace LARSII
{
    public partial class MainForm : RibbonForm
    {
         /// <summary>
         /// Runs as a System.Timers Elapsed handler, so it usually starts on a thread-pool thread.
         /// The wizard gets a switch-mode panel and then a get-data panel, added in that order.
         /// </summary>
         private void SwitchModeAndReadData(object sender, System.Timers.ElapsedEventArgs e)
        {
             // Invoke rather than BeginInvoke makes the timer thread wait until the whole
             // UI-thread run returns, including the modal dialog below.
             if (this.InvokeRequired)
             {
                 this.Invoke(new DelSwitchModeAndReadData(this.SwitchModeAndReadData), new object[] { sender, e });
                 return;
             }

            try
            {
                // Any open module is asked to close before the wizard starts.
                this.CloseOpenedModule();
                IdentifyDeviceAndGetData idGetData = new IdentifyDeviceAndGetData();

                WizardController wizardID = new WizardController();
                wizardID = new WizardController();
                wizardID.SetForm(idGetData);

                wizardID.AddPanel(new LARSII.Modules.SwitchModeModule(wizardID, true, true));
                wizardID.AddPanel(new LARSII.Modules.GetDataModule(wizardID));

                wizardID.StartWizard();    
                idGetData.Text = "Read Data";
                // ShowDialog blocks until the wizard form closes, so the checks below see the
                // device state the wizard left behind.
                idGetData.ShowDialog(this);

                // With no current device after the wizard, both status captions keep their
                // previous text.
                if (DeviceManager.Instance.CurrentDevice != null)
                {
                    string deviceTypeName = DeviceManager.Instance.GetDeviceTypeName();
                    ShowItemsOnLevel();
                    statusBalanceType.Caption = LanguageHelper.GetCaption(statusBalanceType.Name) + deviceTypeName;
                    // Wxc and Ultramicro cassettes use caption item 2, Precision uses item 1, and
                    // Gradient uses a fixed text. Felis, Wxs and Andes leave the mode caption
                    // unchanged, and every other platform gets item 1.
                    if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Wxc)
                    {
                        statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 2);
                    }
                    else  if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Taurus)
                    {
                        // The data block is cast to TaurusData. If the cast fails, the exception
                        // goes to the catch below, and the balance-type caption set above stays
                        // updated.
                        PRIRONOR.DevicePackage.Devices.Taurus.CassetteType cassetteType = ((PRIRONOR.DevicePackage.Devices.Taurus.TaurusData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).ActiveCassette;
                        // A cassette type outside the three cases leaves the mode caption as it
                        // was.
                        switch (cassetteType)
                        {
                            case PRIRONOR.DevicePackage.Devices.Taurus.CassetteType.Gradient:
                                statusMode.Caption = "Mode:TypeDef";
                                break;

                            case PRIRONOR.DevicePackage.Devices.Taurus.CassetteType.Precision:
                                statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 1);
                                break;

                            case PRIRONOR.DevicePackage.Devices.Taurus.CassetteType.Ultramicro:
                                statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 2);
                                break;
                        }

                    }
                    else if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Felis && DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Wxs && DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Andes)
                    {
                        statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 1); // Normal State
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged and the exception is swallowed, so nothing reaches
                // the timer thread.
                ErrorLogger.Instance.LogError(ex.Message);
            } 
        }

         /// <summary>
         /// Same flow as SwitchModeAndReadData, but the wizard holds only the get-data panel and
         /// does no mode switch. DaVinciServiceModeCheck_Updated's 500 ms switchModeTimer calls
         /// this method when the reported service mode disagrees with ServiceModeStatus.
         /// </summary>
         private void ReadData(object sender, System.Timers.ElapsedEventArgs e)
         {
             if (this.InvokeRequired)
             {
                 this.Invoke(new DelReadData(this.ReadData), new object[] { sender, e });
                 return;
             }

             try
             {
                 this.CloseOpenedModule();
                 IdentifyDeviceAndGetData idGetData = new IdentifyDeviceAndGetData();

                 WizardController wizardID = new WizardController();
                 wizardID = new WizardController();
                 wizardID.SetForm(idGetData);

                 wizardID.AddPanel(new LARSII.Modules.GetDataModule(wizardID));

                 wizardID.StartWizard();
                 idGetData.Text = "Read Data";
                 idGetData.ShowDialog(this);

                 if (DeviceManager.Instance.CurrentDevice != null)
                 {
                     string deviceTypeName = DeviceManager.Instance.GetDeviceTypeName();
                     ShowItemsOnLevel();
                     statusBalanceType.Caption = LanguageHelper.GetCaption(statusBalanceType.Name) + deviceTypeName;
                     if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Wxc)
                     {
                         statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 2);
                     }
                     else if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Taurus)
                     {
                         PRIRONOR.DevicePackage.Devices.Taurus.CassetteType cassetteType = ((PRIRONOR.DevicePackage.Devices.Taurus.TaurusData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).ActiveCassette;
                         switch (cassetteType)
                         {
                             case PRIRONOR.DevicePackage.Devices.Taurus.CassetteType.Gradient:
                                 statusMode.Caption = "Mode:TypeDef";
                                 break;

                             case PRIRONOR.DevicePackage.Devices.Taurus.CassetteType.Precision:
                                 statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 1);
                                 break;

                             case PRIRONOR.DevicePackage.Devices.Taurus.CassetteType.Ultramicro:
                                 statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 2);
                                 break;
                         }

                     }
                     else if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Felis && DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Wxs && DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Andes)
                     {
                         statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 1); // Normal State
                     }
                 }
             }
             catch (Exception ex)
             {
                 ErrorLogger.Instance.LogError(ex.Message);
             }
         }

        /// <summary>
        /// Acts only while the module page is visible or an activity is running. It returns
        /// nothing, so callers carry on whether or not the module agreed to close.
        /// </summary>
        private void CloseOpenedModule()
        {
            if (pageModule.PageVisible || LarsApplication.Instance.Activity != null)
            {
                ILarsModule module = lastModuleShown as ILarsModule;
                if (module != null)
                {
                    // Clears the flag that dataESD_ItemClick sets, before the ESD module is closed
                    // here.
                    if (module is LARSII.Modules.ESDTest)
                        this.restartAfterESD = false;
                    module.Close(ModuleCloseMethod.TabClosed);
                    LARSII.Modules.LarsModuleBase baseModule = module as LARSII.Modules.LarsModuleBase;
                    if (baseModule != null && baseModule.CanClose == false)
                        return;
                }
            }
        }

        /// <summary>
        /// Each check that fails makes the handler return without opening anything. The second
        /// argument to ShowModule is a ';'-separated descriptor.
        /// </summary>
        private void dataPrepareForCalibration_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice())
                return;

            if (!CheckOpenModule())
                return;

            ShowModule(new LARSII.Modules.Rallara.PrepareForCalibration(), "{0}: {1};dataPage;PrepareForCalibration");
        }

        private void dataSetWeighingSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice())
                return;

            if (!CheckOpenModule())
                return;

            ShowModule(new LARSII.Modules.Rallara.WeighingSettingsServiceProfile(), "{0}: {1};dataPage;ServiceProfileWeighingSettings");  
        }

        private void adjustLevelSensitivity_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice())
                return;

            if (!CheckOpenModule())
                return;

            ShowModule(new LARSII.Modules.LevelSensitivity(), "{0}: {1};adjustPage;LevelSensitivityAdjustment");
        }

        /// <summary>
        /// Can be called from any thread. Invoke blocks the caller until the UI thread has set
        /// Enabled.
        /// </summary>
        public void EnableStatusConnect(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new delEnableStatusConnect(this.EnableStatusConnect), new object[] {enable});
                return;
            }
            statusConnect.Enabled = enable;
        }

        #region Test terminal
        /// <summary>
        /// The clicked item's name goes both into the module and into the last descriptor field.
        /// Every ribbon item wired to this handler therefore opens a terminal keyed by its own
        /// name.
        /// </summary>
        private void TestTerminal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice())
                return;

            if (!CheckOpenModule())
                return;

            ShowModule(new LARSII.Modules.TestTerminal(e.Item.Name), "{0}: {1};testPage;" + e.Item.Name);
        }

        #endregion Test terminal

        private void AdjustRotationPosition_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passing false makes the callee run the active-workflow check itself.
            ModernTimesRotationPositionAdjustmentModule(false);
        }

        private void AdjustGasFlow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ModernTimesGasFlowAdjustmentModule(false);
        }

        private void DSMtest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowDSMTestForm();
        }

        /// <summary>
        /// Opens modal and centered on the screen, not on the main form.
        /// </summary>
        private void ShowDSMTestForm()
        {
            DSMTestForm form = new DSMTestForm();
            form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            form.ShowDialog(this);
        }

        
        #region Tools

        private void toolAutoUpdatePackage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The using block disposes the form once the modal dialog returns. No owner window is
            // passed.
            using (AutoPayloadUpdateForm form = new AutoPayloadUpdateForm())
            {
                form.ShowDialog();
            }

        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(this, "This is a test.", "Test", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }
        #endregion

        private void adjustHeightStop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens with no workflow, device or open-module check.
            ShowModule(new LARSII.Modules.HeightStopAdjust(), "{0}: {1};adjustPage;HeightStopAdjustment");
        }

        private void toolsHoover_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        { 
            // The device check is skipped, so this tool opens even with no device connected.
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckOpenModule())
                return;

            ShowModule(new LARSII.Modules.ToolsHoover(), "{0}: Hoover;toolsPage");
        }

        private void OpenBalanceDisplayIfOEM()
        {
            // The value is read before the try block, so a failure here reaches the caller. Null
            // data becomes an empty string, which matches no prefix.
            string letweid = (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.LETWEID).Data ?? string.Empty).ToString();
            try
            {
                string deviceTypeName = DeviceManager.Instance.GetDeviceTypeName();
                // Starts the timer for an OEM device, or when the value starts with "LO.003" and
                // the type name starts with WXS or WXT. For example, "LO.003" with "WXS205" starts
                // it, while "LO.003" with "XS205" does not.
                if (DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice() || (letweid.StartsWith("LO.003") && (deviceTypeName.StartsWith("WXS") || deviceTypeName.StartsWith("WXT"))))
                {
                    StartBalanceDisplayStartTimer();
                }
            }
            catch
            {
            }
        }

        private void StartBalanceDisplayStartTimer()
        {
            // The timer is created and subscribed only once, so repeated calls restart the same
            // timer without adding more handlers.
            if (this.balanceDisplayStartTimer == null)
            {
                this.balanceDisplayStartTimer = new System.Timers.Timer();
                // With the default AutoReset, the timer would fire every 500 ms; the Elapsed
                // handler stops it to get a single delayed call.
                this.balanceDisplayStartTimer.Interval = 500;
                this.balanceDisplayStartTimer.Elapsed += new System.Timers.ElapsedEventHandler(BalanceDisplayStartTimer_Elapsed);
            }
            this.balanceDisplayStartTimer.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread 500 ms after Start.
        /// </summary>
        private void BalanceDisplayStartTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first makes each Start produce one firing.
            this.balanceDisplayStartTimer.Stop();

            // The rate is saved to user settings before the display opens.
            Properties.Settings.Default.BalanceDisplayUpdateRate = 1000;
            Properties.Settings.Default.Save();

            // Passes null event arguments, so the click handler cannot rely on e here.
            HomeBalanceDisplay_ItemClick(this, null);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
