/*
 * Menu and ribbon click handlers for the main form that check preconditions and then open service,
 * adjustment, data and test modules through ShowModule. Most handlers first abort if
 * CheckIfWorkflowIsActive reports true, then require CheckCurrentDevice (or a device-specific
 * connection check) and CheckOpenModule to pass. Two one-shot System.Timers timers poll or
 * reconnect in the background, and the Galileo poll restarts itself from its own Elapsed handler
 * until it is stopped. A received-string monitor queries the device's project status and starts a
 * short timer that calls ReadData when the reported service mode differs from DeviceManager's.
 */
using DevExpress.XtraWaitForm;
using DevExpress.XtraEditors;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Forms;
using LARSII;
using LARSII.Language;
using LARSII.Modules;
using LARSII.Modules.Rallara;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Adjustment;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.Maintenance;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.ModernTimes;
using DevExpress.XtraTab;

namespace LARSII
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Service Functions

        /// <summary>
        /// Opens the SmartSample module. It returns the ShowModule result, or null when a
        /// precondition fails or no data option board is found.
        /// </summary>
        private ILarsModule ModernTimesRFIDReaderModule(bool workflowactive)
        {
            // A caller passing true is already inside a workflow, so the active-workflow check is
            // skipped; menu handlers pass false so that the check applies.
            if (!workflowactive)
            {
                if (CheckIfWorkflowIsActive())
                {
                    return null;
                }
            }
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule())
                return null;
            // The board check runs only after the device connection and open-module checks have
            // passed.
            if (ModernTimesTest.Instance.IsDataOptionBoardAvailable())
                return ShowModule(new ModernTimesModule(ModernTimesTestType.SmartSample), "  SmartSample;");
            else
            {
                // The message is the two captions joined with no separator, and the method returns
                // null without opening anything.
                MessageBox.Show(LanguageHelper.GetCaption("ID_MSG_IMNODATAOPTIONBOARDDETECTED") +
                                       LanguageHelper.GetCaption("ID_MSG_IMTESTCANNOTBEPERFORMED"));
                return null;
            }
        }

        /// <summary>
        /// Uses the same guard sequence as the RFID reader method but needs no data option board.
        /// It returns the rack drive and arm adjustment module.
        /// </summary>
        private ILarsModule ModernTimesArmAdjustmentModule(bool workflowactive)
        {
            if (!workflowactive)
            {
                if (CheckIfWorkflowIsActive())
                {
                    return null;
                }
            }
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule())
                return null;

            return ShowModule(new ModernTimesAdjustRackArm(), "  Rack Drive and Arm Adjustment;");

        }

        /// <summary>
        /// Same guard sequence; returns the tower adjustment module or null.
        /// </summary>
        private ILarsModule ModernTimesTowerAdjustmentModule(bool workflowactive)
        {
            if (!workflowactive)
            {
                if (CheckIfWorkflowIsActive())
                {
                    return null;
                }
            }
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule())
                return null;

            return ShowModule(new ModernTimesAdjustTower(), "  Tower Adjustment;");

        }

        /// <summary>
        /// Same guard sequence; returns the rotation position adjustment module or null.
        /// </summary>
        private ILarsModule ModernTimesRotationPositionAdjustmentModule(bool workflowactive)
        {
            if (!workflowactive)
            {
                if (CheckIfWorkflowIsActive())
                {
                    return null;
                }
            }
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule())
                return null;

            return ShowModule(new ModernTimesAdjustRotationPosition(), "  Rotation Position Adjustment;");
        }

        /// <summary>
        /// Same guard sequence; returns the gas flow adjustment module or null.
        /// </summary>
        private ILarsModule ModernTimesGasFlowAdjustmentModule(bool workflowactive)
        {
            if (!workflowactive)
            {
                if (CheckIfWorkflowIsActive())
                {
                    return null;
                }
            }
            if (!CheckModernTimesDeviceConnected() || !CheckOpenModule())
                return null;

            return ShowModule(new ModernTimesAdjustGasFlow(), "  Gas Flow Adjustment;");
        }

        /// <summary>
        /// Shows a status light for the current adjustment target. The test type and index choose a
        /// slot in values, and that slot's value chooses the icon colour.
        /// </summary>
        public void ShowDiagnosticIcon(ModernTimesTestType testType, int index, int[] values)
        {
            // Slot layout used below: 0 is the rack drive, 1 and 2 are towers A and B, and 3 and 4
            // are the tower A and B arms, so values needs at least five entries for the arm cases.
            int i = 0;

            switch (testType)
            {
                case ModernTimesTestType.AutoTowerAdjustment:
                case ModernTimesTestType.SemiAutoTowerAdjustment:
                    // Any index other than 0 is treated as tower B, so index 1 and index 7 both
                    // read values[2].
                    if (index == 0)
                    {
                        panelDiagnosticIcon.Visible = true;
                        labelDiagnosticDevice.Text = "Tower A";
                        i = 1;
                    }
                    else
                    {
                        panelDiagnosticIcon.Visible = true;
                        labelDiagnosticDevice.Text = "Tower B";
                        i = 2;
                    }
                    break;

                case ModernTimesTestType.AutoTowerArmAdjustment:
                case ModernTimesTestType.SemiAutoTowerArmAdjustment:
                    if (index == 0)
                    {
                        panelDiagnosticIcon.Visible = true;
                        labelDiagnosticDevice.Text = "Tower A Arm";
                        i = 3;
                    }
                    else
                    {
                        panelDiagnosticIcon.Visible = true;
                        labelDiagnosticDevice.Text = "Tower B Arm";
                        i = 4;
                    }
                    break;

                case ModernTimesTestType.RackDriveMotorAdjustment:
                    panelDiagnosticIcon.Visible = true;
                    labelDiagnosticDevice.Text = "Rack Drive";
                    i = 0;
                    break;              

                // Test types not listed above hide the panel and return before values is read, so
                // values may be null or short in that case.
                default:
                    panelDiagnosticIcon.Visible = false;
                    labelDiagnosticDevice.Text = string.Empty;
                    pbIcon.Image = Properties.Resources.Indicator_Gray_32x32;
                    return;
            }

            // Example: SemiAutoTowerArmAdjustment with index 0 reads values[3], and a value of -1
            // there shows the red icon.
            switch (values[i])
            {
                case -1:
                    pbIcon.Image = Properties.Resources.Indicator_Red_32x32;
                    break;
                case 0:
                    pbIcon.Image = Properties.Resources.Indicator_Gray_32x32;
                    break;
                case 1:
                    pbIcon.Image = Properties.Resources.Indicator_Green_32x32;
                    break;
                // Any value other than -1 or 1 is shown gray, the same as 0.
                default:
                    pbIcon.Image = Properties.Resources.Indicator_Gray_32x32;
                    break;
            }
        }

        /// <summary>
        /// Sends the reset mechanics command synchronously under a wait cursor and reports the
        /// outcome in a message box.
        /// </summary>
        private void ManualOpsResetMechs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bool success = true;
            string message = string.Empty;
            
            Cursor.Current = Cursors.WaitCursor;
            // success starts true, so after the AND it equals the command's return value.
            success &= ModernTimesTest.Instance.ResetMechanics();
            Cursor.Current = Cursors.Default;
            if (success)
            {
                message = "Reset mechanics successful.";
            }
            else
            {
                message = "Error encountered on reset mechanics command.";
            }
            // The icon follows the same flag as the text: Information on success, Error on
            // failure.
            XtraMessageBox.Show(this.ParentForm, message, LanguageHelper.LarsII, MessageBoxButtons.OK, success ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        /// <summary>
        /// Erase-data handler that uses the standard guard sequence: no active workflow, a current
        /// device and an open-module check.
        /// </summary>
        private void DataEraseData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            // The caption is passed unformatted; its placeholders and semicolon-separated parts
            // are left to ShowModule.
            ShowModule(new EraseData(), "{0}: Initialize PCB;dataPage");
        }
        private void DataBalanceFilterSettingsOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            ShowModule(new BalanceFilterModule(), "{0}: Balance Filter Settings Online;dataPage");

        }
        /// <summary>
        /// The offline filter settings need no current device here, so only the active-workflow
        /// check applies before the module opens.
        /// </summary>
        private void DataBalanceFilterSettingsOffline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            // ShowModule is called directly after the workflow check, without the CheckOpenModule
            // call that the online variant makes.
            ShowModule(new BalanceFilterOffline(), "{0}: Balance Filter Settings Offline;dataPage");
        }
		
        /// <summary>
        /// The settings report needs no current device, only the workflow and open-module checks.
        /// </summary>
        private void DataBalanceSettingsReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (!CheckOpenModule())
                return;

            ShowModule(new BalanceSettingsReport(), "{0}: Balance Settings Report;dataPage");
        }
        /// <summary>
        /// Entry from the menu, so workflowactive is false and the active-workflow check runs.
        /// </summary>
        private void AxisAdjustRackDriveArm_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ModernTimesArmAdjustmentModule(false);
        }
        /// <summary>
        /// Entry from the menu, so workflowactive is false and the active-workflow check runs.
        /// </summary>
        private void AxisAdjustTower_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ModernTimesTowerAdjustmentModule(false);
        }
        /// <summary>
        /// Opens the comparator calibration report only once all four tolerance tables are present.
        /// A missing table is loaded or edited first.
        /// </summary>
        private void TestButtonComparatorCalibrationCertificate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!this.CheckOpenModule())
            {
                return;
            }

            if (!this.PrepareDeviceInfoForTests())
            {
                return;
            }

            // Short-circuit order: EditOrLoadToleranceData runs only when the table is missing,
            // and a false result from it stops the whole handler.
            if (!ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.TOLERANCE_REPEATABILITY) && !this.EditOrLoadToleranceData("LARSTestRepeatability"))
            {
                return;
            }
            // The tables are checked in a fixed order: repeatability, eccentricity, sensitivity,
            // linearity. The first one that cannot be supplied ends the sequence, and later ones
            // are not prompted.
            if (!ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.TOLERANCE_ECCENTRICITY) && !this.EditOrLoadToleranceData("LARSTestComparatorEccentricity"))
            {
                return;
            }
            if (!ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.TOLERANCE_SENSITIVITY) && !this.EditOrLoadToleranceData("LARSTestSensitivity"))
            {
                return;
            }
            if (!ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.TOLERANCE_LINEARITY) && !this.EditOrLoadToleranceData("LARSTestLinearityDiff"))
            {
                return;
            }

            // Reached only after every tolerance table is available. The balance display is opened
            // after the module is shown.
            this.ShowModule(new CCModule(), "{0}: Comparator Calibration Report;testPage");
            this.OpenBalanceDisplayIfOEM();
        }
        
        /// <summary>
        /// The four CAL linearization handlers differ only in the LinearizationTypes value and the
        /// last caption part. Each of them opens the balance display afterwards.
        /// </summary>
        private void AdjustLinCalHyst3Pt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            ShowModule(new AdjustLinGeneralRainbow2(LinearizationTypes.CALHYST3PT), "{0}: {1};adjustPage;linCalHyst3Pt");
            OpenBalanceDisplayIfOEM();
        }
        private void AdjustLinCalHyst5Pt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            ShowModule(new AdjustLinGeneralRainbow2(LinearizationTypes.CALHYST5PT), "{0}: {1};adjustPage;linCalHyst5Pt");
            OpenBalanceDisplayIfOEM();
        }
        private void AdjustLinCal3Pt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            ShowModule(new AdjustLinGeneralRainbow2(LinearizationTypes.CAL3PT), "{0}: {1};adjustPage;linCal3Pt");
            OpenBalanceDisplayIfOEM();
        }
        private void AdjustLinCal5Pt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            ShowModule(new AdjustLinGeneralRainbow2(LinearizationTypes.CAL5PT), "{0}: {1};adjustPage;linCal5Pt");
            OpenBalanceDisplayIfOEM();
        }

        /// <summary>
        /// Hides the tolerance profile block and hides password reset for some device types.
        /// </summary>
        private void ShowItemsForMarcoPoloPlus(DevExpress.XtraBars.BarItemVisibility basic, DevExpress.XtraBars.BarItemVisibility standard, DevExpress.XtraBars.BarItemVisibility expert)
        {
            this.dataToleranceProfileBlock.Visible = false;

            // A null data value becomes an empty string, so the comparison below works without a
            // null check on Data.
            string deviceType = (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(PRIRONOR.DevicePackage.Kernel.DataID.DATA_DEVICE_TYPE_ID).Data ?? string.Empty).ToString();
            // An empty or "ES" device type hides password reset. Any other type leaves its
            // visibility as it was, because this method never sets it visible.
            if (deviceType == string.Empty || deviceType == "ES")
            {
                maintainPasswordReset.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }
        /// <summary>
        /// This handler skips the active-workflow check that most other handlers make.
        /// </summary>
        private void dataESD_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            ShowModule(new ESDTest(), "{0}: Set ElectroStatic Detection Mode;dataPage");
            // The restart flag is set only after the device and open-module checks have passed and
            // ShowModule has been called.
            this.restartAfterESD = true;
        }
        /// <summary>
        /// Like the ESD handler, this one opens the module without checking for an active workflow.
        /// </summary>
        private void toolsEnableGWP_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            ShowModule(new LARSII.Modules.Rallara.EnableGWP(), "{0}: Enable GWP Approved mode;maintainPage");          
        }
        
        #endregion
        #region Reconnect Balance

        /// <summary>
        /// Arms a one-shot, one-second timer that calls WaitTimer_Elapsed, and sets
        /// resetServiceReport first.
        /// </summary>
        public void ReconnectBalance()
        {
            resetServiceReport = true;
            // Each call creates a new timer and replaces the field's reference.
            reconnectTimer = new System.Timers.Timer();
            // AutoReset false means WaitTimer_Elapsed fires once per call.
            reconnectTimer.AutoReset = false;
            reconnectTimer.Interval = 1000;
            reconnectTimer.Elapsed -= new ElapsedEventHandler(WaitTimer_Elapsed);
            reconnectTimer.Elapsed += new ElapsedEventHandler(WaitTimer_Elapsed);
            reconnectTimer.Start();
        }

        #endregion

        #region IDEAL only, Adjust Channel Zero
        /// <summary>
        /// Sets the module's mode to AdjustZero before ShowModule receives it, then opens the
        /// balance display.
        /// </summary>
        private void adjustZero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            AdjustStandard module = new AdjustStandard();
            module.Mode = AdjustmentTypes.AdjustZero;
            ShowModule(module, "{0}: {1};adjustPage;adjustZero");

            OpenBalanceDisplayIfOEM();
        }
        #endregion
		
		#region WPFLASHTOOL

        /// <summary>
        /// Fires only while the form has focus. It marshals itself to the UI thread, then checks
        /// focus and captures there.
        /// </summary>
        private void screenshottimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The handler re-queues itself on the UI thread with the same arguments. The second
            // pass sees InvokeRequired as false and carries on.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ElapsedEventHandler(screenshottimer_Elapsed), sender, e);
                return;
            }

            // Nothing is captured while another window has focus, and the timer is left running.
            if (!this.ContainsFocus) return;

            GetScreenShot();
        }

        /// <summary>
        /// Captures the form's screen area to a PNG file whose name depends on the visible page,
        /// then confirms with a message box.
        /// </summary>
        public void GetScreenShot()
        {
            if (this.InvokeRequired)
            {
                // Marshals to the UI thread through BeginInvoke, so a call from another thread
                // returns before the capture happens.
                this.BeginInvoke(new delScreenshot(GetScreenShot));
                return;
            }
            // The screenshot timer is stopped and is not restarted in this method.
            if (screenshottimer != null)
                screenshottimer.Stop();

            // The bitmap has the full form size, but the copied region is smaller. Example: an
            // 800x600 form copies 786x565 pixels from screen point (X+7, Y+29) into the top-left,
            // and the right and bottom strips stay empty.
            System.Drawing.Bitmap screenShot = new System.Drawing.Bitmap(this.Width, this.Height);
            System.Drawing.Graphics gfxScreenShot = System.Drawing.Graphics.FromImage(screenShot);
            gfxScreenShot.CopyFromScreen(
                this.Location.X + 7,
                this.Location.Y + 29,
                0, 0, new System.Drawing.Size(this.Size.Width - 14, this.Size.Height - 35), System.Drawing.CopyPixelOperation.SourceCopy);
            gfxScreenShot.Dispose();
            string screenshotfilename = string.Empty;
            if (!Directory.Exists(@"C:\_test\screenshots"))
                Directory.CreateDirectory(@"C:\_test\screenshots");

            // The timestamp has one-second resolution, so two captures of the same page within one
            // second get the same file name.
            string timestamp = DateTime.Now.ToString("MMddyyyy_HHmmss");
            // An active module page takes priority and names the file after lastModuleShown.
            // Otherwise the selected tab decides, with "undefined" as the fallback.
            if (pageModule.PageVisible && LarsApplication.Instance.Activity != null)
            {
                screenshotfilename = @"C:\_test\screenshots\" + this.lastModuleShown.Name + "_" + timestamp + ".PNG";
            }
            else if (this.tabContent.SelectedTabPage == this.pageTerminal)
            {
                screenshotfilename = @"C:\_test\screenshots\Terminal_" + timestamp + ".PNG";
            }
            else if (this.tabContent.SelectedTabPage == this.pageOutput)
            {
                screenshotfilename = @"C:\_test\screenshots\ServiceReport_" + timestamp + ".PNG";
            }
            else if (this.tabContent.SelectedTabPage == this.pageDeviceInterface)
            {
                screenshotfilename = @"C:\_test\screenshots\DeviceInterface_" + timestamp + ".PNG";
            }
            else
            {
                screenshotfilename = @"C:\_test\screenshots\undefined_" + timestamp + ".PNG";
            }

            // The bitmap is disposed only after Save returns.
            screenShot.Save(screenshotfilename, System.Drawing.Imaging.ImageFormat.Png);
            screenShot.Dispose();

            MessageBox.Show("Screenshot captured.");
        }

        #endregion

        #region MT-SICS Galileo
        /// <summary>
        /// Opens the Galileo module; the returned module is not used here.
        /// </summary>
        private void GalileoTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GalileoTestModule();
        }
        /// <summary>
        /// Only acts while ModernTimesTest reports a connection. It releases the USB link first and
        /// then reopens the DeviceManager interface connection.
        /// </summary>
        public void DisconnectInMotion()
        {
            if (ModernTimesTest.Instance.Connected)
            {
                Console.WriteLine("MainForm.DisconnectInMotion()");
                ModernTimesTest.Instance.DisconnectUSB();
                DeviceManager.Instance.Interface.OpenConnection();
            }
        }
        /// <summary>
        /// Picks a device name from the saved DeviceType setting and appends it as the last caption
        /// part for the module.
        /// </summary>
        private ILarsModule GalileoTestModule()
        {
            string devName = string.Empty;
            if (!CheckGalileoDeviceConnected())
                return null;

            // The name comes from application settings, not from the connected device, except in
            // the refractometer case, which also reads GalileoInstance.
            DeviceType devType = Properties.Settings.Default.DeviceType;
            if (devType == DeviceType.Galileo)
                devName = "Galileo";
            else if (devType == DeviceType.Titrator)
                devName = "Titrator";
            else if (devType == DeviceType.DandRefractometer)
            {
                // The InstrumentFamily substrings are tested in order, and the first match wins. A
                // family matching none of the three gets the generic name.
                if (GalileoInstance.InstrumentFamily.Contains("Excellence")) { devName = "Density_and_Refractometry_Excellence"; }
                else if (GalileoInstance.InstrumentFamily.Contains("2Go")) { devName = "Density2Go"; }
                else if (GalileoInstance.InstrumentFamily.Contains("EasyPlus")) { devName = "EasyPlus_Density_and_Refractometry"; }
                else { devName = "Density_and_Refractometry"; }               
            }
            else
                devName = "Unknown";

            // Returns null earlier if CheckGalileoDeviceConnected fails; otherwise returns the
            // ShowModule result.
            return ShowModule(new GalileoModule(), "{0}: {1};ServicePage;" + devName);
        }
        /// <summary>
        /// Starts the Galileo poll. The timer is one-shot, but its Elapsed handler re-arms it, so
        /// it ticks about every five seconds until StopGalileoTimer clears the field.
        /// </summary>
        public void StartGalileo()
        {
            // A new timer replaces the field on every call.
            galileoTimer = new System.Timers.Timer(5000);
            galileoTimer.AutoReset = false;

            galileoTimer.Elapsed += galileoTimer_Elapsed;
            galileoTimer.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread, since no SynchronizingObject is set. Each tick probes the
        /// connection, tears it down when it is lost or the probe throws, and re-arms itself
        /// otherwise.
        /// </summary>
        private void galileoTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The handler is removed here and added back in finally, which keeps exactly one
            // subscription across each tick.
            galileoTimer.Elapsed -= galileoTimer_Elapsed;
            try
            {
                // Querying the service state while connected sends any communication exception to
                // the catch block.
                if (this.GalileoInstance.Connected)
                {
                    string service = PRIRONOR.Lars.Core.Tests.Galileo.Instance.GetServiceState().ToString();
                }
                else
                {
                    // The timer is stopped and cleared first, so the finally block does not
                    // restart it. The Galileo link is then dropped and the DeviceManager interface
                    // is reopened.
                    StopGalileoTimer();
                    this.GalileoInstance.Disconnect();
                    PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.OpenConnection();
                }

            }
            catch
            {
                StopGalileoTimer();
                this.GalileoInstance.Disconnect();
                PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.OpenConnection();

                // SelectedFunction is assigned before DisplayErrorMessage is called.
                SelectedFunction = "GALILEO";
                DisplayErrorMessage();
            }
            finally
            {
                // galileoTimer is null only after StopGalileoTimer, so a healthy tick re-arms the
                // timer and a disconnect or exception ends the polling.
                if (galileoTimer != null)
                {
                    galileoTimer.Elapsed += galileoTimer_Elapsed;
                    galileoTimer.Start();
                }
            }
        }

        /// <summary>
        /// Only acts when connected. It leaves service, closes the session and disconnects, in that
        /// order. The poll timer is not touched here.
        /// </summary>
        public void DisconnectGalileo()
        {
            if (GalileoInstance.Connected)
            {
                Console.WriteLine("MainForm.DisconnectGalileo()");

                this.GalileoInstance.LeaveService();
                this.GalileoInstance.CloseSession();
                this.GalileoInstance.Disconnect();
            }
        }

        /// <summary>
        /// Nulling the field is what stops galileoTimer_Elapsed from re-arming the timer in its
        /// finally block.
        /// </summary>
        private void StopGalileoTimer()
        {
            if (galileoTimer != null)
            {
                galileoTimer.Stop();
                galileoTimer = null;
            }
        }

        #endregion
        #region Device Helper Methods

        /// <summary>
        /// Returns false when there is no current device, before the type name is looked up.
        /// </summary>
        private bool IsDeviceANA()
        {
            return (DeviceManager.Instance.CurrentDevice != null && DSMInfo.IsDeviceANA(DeviceManager.Instance.GetDeviceTypeName()));
        }

        /// <summary>
        /// Decides whether the comparator calibration certificate applies. The model number is
        /// checked first, and the device type name only when the model does not match.
        /// </summary>
        private bool IsComparatorCalibrationCertificateVisible()
        {
            bool show = true;
            string deviceTypeName = DeviceManager.Instance.GetDeviceTypeName();
            // CurrentDevice must be set here, because this method does not check it for null. A
            // null Data becomes an empty string, which matches none of the entries and falls
            // through to the type-name test.
            string model = (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DATA_MODEL_NUMBER_ID).Data ?? string.Empty).ToString();
            // Four model prefixes plus a list of exact model codes hide the certificate.
            // Otherwise, a device type name starting with HR, HB or PL also hides it. Example:
            // model "MP.123" gives false; model "AB.000" with type name "XS" gives true.
            if (model.StartsWith("MP.") || model.StartsWith("PB.") || model.StartsWith("PL.") || model.StartsWith("TE.") ||
                model.Equals("AB.T00") || model.Equals("AT.R00") || model.Equals("AV.H00") || model.Equals("BF.000") || model.Equals("CB.H00") || model.Equals("CU.000") ||
                model.Equals("FF.000") || model.Equals("FB.000") || model.Equals("HB.T00") || model.Equals("KP.000") || model.Equals("MC.000") || model.Equals("WK.T00") ||
                model.Equals("WM.T00") || model.Equals("WP.000") || model.Equals("WS.000"))
            {
                show = false;
            }
            else if (deviceTypeName.StartsWith("HR") || deviceTypeName.StartsWith("HB") || deviceTypeName.StartsWith("PL"))
            {
                show = false;
            }
            else
            {
                show = true;
            }

            return show;
        }

        /// <summary>
        /// Determines if the given device is either an AT.T00/LOT/LO5/LORIG or MA./DA./DV.
        /// </summary>
        private bool IsMassComparatorBalance(PRIRONOR.DevicePackage.Devices.Device theDevice)
        {
            // see if the device is an AT.T00/LOT/LO5/LORIG etc.
            bool isSpecialMassComparator = false;
            // The model number decides whether theDevice itself can be classified.
            DataItem modelItem = theDevice.GetDataFromDataBlock(DataID.DATA_MODEL_NUMBER_ID);
            // A model number is present, so the device is matched against the prefix list below.
            if (modelItem.Data != null)
            {
                // Entries are matched with StartsWith, so "AT.T00" also matches longer models that
                // begin with it. The list also includes "DP.".
                string[] specialMassComparators = new string[] { "AT.T00", "LO.", "MA.", "DA.", "DV.", "DP."};
                foreach (string item in specialMassComparators)
                {
                    if (modelItem.Data.ToString().StartsWith(item))
                    {
                        isSpecialMassComparator = true;
                        break;
                    }
                }
            }
            else
            {
                // its a virtual device being added, so we have to check the master device type as well
                string masterDevType = PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.MasterDeviceType;
                // In the null-model case the check reads CurrentDevice's master type, not
                // theDevice's, and matches the prefixes PR and UM.
                string[] specialMassComparators = new string[] { "PR", "UM" };
                foreach (string item in specialMassComparators)
                {
                    if (masterDevType.StartsWith(item))
                    {
                        isSpecialMassComparator = true;
                        break;
                    }
                }
            }

            return isSpecialMassComparator;
        }

        #endregion
        #region LARS Command Handlers

        /// <summary>
        /// Ends any earlier command and, while the interface is connected, starts an ExecuteCommand
        /// for StdSetupMassUnit whose progress goes to command_Updated.
        /// </summary>
        private void homeDisconnect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckOpenModule())
                return;


            // The previous command is ended even when no new one is started, and the field then
            // still refers to the ended command.
            if (command != null)
            {
                command.End();
            }

            if (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.Connected)
            {
                command = new PRIRONOR.DevicePackage.Task.ExecuteCommand();
                command.Updated += new PRIRONOR.DevicePackage.Kernel.ActivityUpdatedEventHandler(command_Updated);
                // Runs only while DeviceManager's interface is connected; otherwise the handler
                // does nothing after ending the old command.
                command.Execute(PRIRONOR.DevicePackage.Kernel.CommandID.StdSetupMassUnit, null);
            }
        }
        #endregion

        /// <summary>
        /// The INT/EXT full-scale linearization handlers use the same guards as the CAL variants
        /// but do not open the balance display afterwards.
        /// </summary>
        private void adjustLin3PtInternal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            // Internal three-point full-scale linearization uses LinearizationTypes.INT_FS3PT.
            ShowModule(new AdjustLinGeneralRainbow2(LinearizationTypes.INT_FS3PT), "{0}: {1};adjustPage;lin3PtInternal");           
        }
        private void adjustLin3PtExternal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            // External three-point variant: the only difference is LinearizationTypes.EXT_FS3PT
            // and the caption part.
            ShowModule(new AdjustLinGeneralRainbow2(LinearizationTypes.EXT_FS3PT), "{0}: {1};adjustPage;lin3PtExternal");
        }
        private void adjustLin5PtExternal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            // External five-point variant: the only difference is LinearizationTypes.EXT_FS5PT and
            // the caption part.
            ShowModule(new AdjustLinGeneralRainbow2(LinearizationTypes.EXT_FS5PT), "{0}: {1};adjustPage;lin5PtExternal");
        }

        /// <summary>
        /// Standard guard sequence, then the calibration manager opens on the data page.
        /// </summary>
        private void toolsManageCalibration_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            ShowModule(new CalibrationManager(), "{0}: {1};dataPage;calibrationManager");
        }

        /// <summary>
        /// Standard guard sequence, then the tolerance profile manager opens on the data page.
        /// </summary>
        private void toolsManageToleranceProfile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            ShowModule(new ToleranceProfileManager(), "{0}: {1};dataPage;toleranceProfileManager");
        }

        /// <summary>
        /// Opens DeviceHistory in service-history mode after the standard guards.
        /// </summary>
        private void serviceHistory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }
            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            ShowModule(new DeviceHistory(DeviceHistoryMode.SERVICE_HISTORY), "{0}: Service History;toolsHistory");
        }

        /// <summary>
        /// Opens the password key module with no workflow, device or open-module check.
        /// </summary>
        private void maintainCreatePasswordKey_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowModule(new RallaraPasswordReset(), "{0}: {1};maintainPage;CreatePasswordKey");
            
        }

        #region DaVinci deactivate service mode
        /// <summary>
        /// Each call adds another StringReceived subscription, so calling it twice runs the monitor
        /// twice per received string.
        /// </summary>
        private void StartMonitoringForDaVinciDeactivateServiceMode()
        {
            DeviceManager.Instance.Interface.StringReceived += new StringReceivedHandler(DaVinciDeactivateServiceModeMonitor_Updated);
        }

        /// <summary>
        /// Watches incoming strings. While service mode is on and the current service is not
        /// excluded, a string starting with "I4" triggers a project-status query.
        /// </summary>
        private void DaVinciDeactivateServiceModeMonitor_Updated(object sender, StringReceivedEventArgs e)
        {
            // Strings starting with "XM1070" return before any other test.
            if (e.ReceivedString.StartsWith("XM1070"))
            {
                return;
            }
            // The query runs only if all of these hold: the string starts with "I4", DeviceManager
            // reports service mode, a service is current (not NULLID), and that service is not one
            // of the seven listed. Example: "I4 ..." during another service starts the query.
            if (e.ReceivedString.StartsWith("I4") && DeviceManager.Instance.ServiceModeStatus && LarsApplication.Instance.CurrentService != LarsServiceId.NULLID
                && LarsApplication.Instance.CurrentService != LarsServiceId.ADVANCED_MAINTENANCE
                && LarsApplication.Instance.CurrentService != LarsServiceId.SERVICE_PREADJUSTMENT
                && LarsApplication.Instance.CurrentService != LarsServiceId.SERVICE_REPORT
                && LarsApplication.Instance.CurrentService != LarsServiceId.EXTEND_FUNCTIONS_ACTIVATE_GWP

                && LarsApplication.Instance.CurrentService != LarsServiceId.DECODE_ADVANCED_MAINTENANCE
                && LarsApplication.Instance.CurrentService != LarsServiceId.DECODE_SERVICE_PREADJUSTMENT
                && LarsApplication.Instance.CurrentService != LarsServiceId.DECODE_SERVICE_REPORT)
            {


                // The command object is created once and then reused for every later query.
                if (daVinciServiceModeCheck == null)
                {
                    daVinciServiceModeCheck = new ExecuteCommand(CommandID.CMD_ID_GET_PROJECT_STATUS, null);
                }
                // The Updated handler is added before each Execute and removes itself on its first
                // update, so each query is handled once.
                daVinciServiceModeCheck.Updated += new ActivityUpdatedEventHandler(DaVinciServiceModeCheck_Updated);
                daVinciServiceModeCheck.Execute();
            }
            return;
        }

        /// <summary>
        /// Compares the device's reported service mode with DeviceManager's flag and, when they
        /// differ, schedules ReadData 500 ms later.
        /// </summary>
        private void DaVinciServiceModeCheck_Updated(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
        {
            // The as-cast yields null if the data is not a CommandResult, and the ID check on the
            // next lines expects a CommandResult.
            PRIRONOR.DevicePackage.Kernel.CommandResult result = e.Result.Data as PRIRONOR.DevicePackage.Kernel.CommandResult;
            // Unsubscribes right away, before the result is inspected, so a later Execute needs
            // the monitor to subscribe again.
            daVinciServiceModeCheck.Updated -= DaVinciServiceModeCheck_Updated;
            if (result.ID == (int)CommandID.CMD_ID_GET_PROJECT_STATUS)
            {
                if (result.Status != ResponseStatus.IGNORED)
                {
                    bool serMode = false;
                    // "0" means off and "2" means on. Any other value leaves serMode false.
                    switch (result.Items[(int)SignalBoard.C4I_GET_PROJCT_STATUS_CMD_RESP_SERVICE_MODE].Item)
                    {
                        case "0":
                            serMode = false;
                            break;

                        case "2":
                            serMode = true;
                            break;
                    }

                    // Example: the device reports "2" while ServiceModeStatus is false, so the
                    // timer starts and ReadData runs after 500 ms. Matching values do nothing.
                    if (DeviceManager.Instance.ServiceModeStatus != serMode)
                    {
                        // The timer is created and wired to ReadData only once and reused
                        // afterwards. AutoReset false gives one ReadData call per Start.
                        if (switchModeTimer == null)
                        {
                            switchModeTimer = new System.Timers.Timer();
                            switchModeTimer.AutoReset = false;
                            switchModeTimer.Interval = 500;
                            switchModeTimer.Elapsed -= new System.Timers.ElapsedEventHandler(ReadData);
                            switchModeTimer.Elapsed += new System.Timers.ElapsedEventHandler(ReadData);
                        }
                        // Calling Start on a timer that is already running does not queue a second
                        // ReadData call.
                        switchModeTimer.Start();
                    }
                }
            }
        }
        #endregion

    }
}
