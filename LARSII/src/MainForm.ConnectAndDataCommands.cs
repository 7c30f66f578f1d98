/*
 * Handles the ribbon commands of the main form that connect to a device and open the data, tools
 * and adjustment modules. ConnectToDevice is the central path. It moves onto the UI thread and
 * offers to save a modified service report. It then resets device and application state and runs
 * the connect wizard. Finally it sets status captions, toolbar and visible items for whichever
 * connection succeeded: a device in DeviceManager, a ModernTimes test or Galileo. Most click
 * handlers return early while a workflow is active, then check the device or open modules before
 * calling ShowModule with a title of the form caption;page;item. The type definition and Tigris
 * cell modules attach a close handler that, on OK, resets the device and can start a reconnect
 * through a one-shot 500 ms timer, with resetServiceReport carrying the user's choice.
 */
using System;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System.Timers;
using LARSII.Language;
using LARSII.Modules;
using LARSII.Properties;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.Tests;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Devices.Taurus;
using PRIRONOR.DevicePackage.Kernel;

using PRIRONOR.ModernTimes;
using DevExpress.XtraBars.Docking;

namespace LARSII
{
    /// <summary>
    /// Interface between the application and the user
    /// </summary>
    public partial class MainForm : RibbonForm
    {

        /// <summary>
        /// Check the service report
        /// </summary>
        /// <returns>returns false if the user wants to cancel</returns>
        private bool SaveServiceReportIfModified()
        {
            // When the report has no unsaved changes, no dialog is shown and the method returns
            // true, so callers go straight on.
            if (ServiceReport.Instance.Modified)
            {
                // Yes saves the report normally and No still stores it through
                // SaveServiceReportToUploadOnly. Cancel is the only answer that makes the method
                // return false.
                DialogResult save = XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgSaveServiceReport"), LanguageHelper.LarsII, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                switch (save)
                {
                    case DialogResult.Yes:
                        SaveServiceReport();
                        break;
                    case DialogResult.No:
                        SaveServiceReportToUploadOnly();
                        break;
                    case DialogResult.Cancel:
                        return false;
                }
            }
            return true;
        }



        /// <summary>
        /// Connect to the device
        /// </summary>
        private void ConnectToDevice(bool resetServiceReport)
        {
            // A call from a non-UI thread is re-dispatched to the UI thread with Invoke and the
            // same argument, because everything below touches controls and shows modal dialogs.
            if (InvokeRequired)
            {
                Invoke(new DelConnectToDevice(ConnectToDevice), new object[] { resetServiceReport });
                return;
            }
            if (!CheckOpenModule(false)) // connect even if only TerminalForm is open
            {
                return;
            }

            // Only a connect that resets the report asks about saving, and cancelling abandons the
            // connect. If restartAfterESD is set, the flag is cleared and the caption, device
            // manager, application state, tolerance editing and ribbon are reset as well.
            if (resetServiceReport && !SaveServiceReportIfModified())
            {
                if (restartAfterESD)
                {
                    restartAfterESD = false;
                    statusBalanceType.Caption = LanguageHelper.GetCaption(statusBalanceType.Name);
                    DeviceManager.Instance.Reset();
                    LarsApplication.Instance.Reset();
                    allowEditTolerances = false;
                    ShowItemsOnLevel();
                }
                return;
            }

            // clear status bar if user has selected to cancel the query on new version
            statusBalanceType.Caption = LanguageHelper.GetCaption(statusBalanceType.Name);

            // Every existing connection is torn down before the wizard runs: the device manager is
            // reset, the InMotion and Galileo sessions are disconnected and the interface is
            // reinitialised. The report is cleared only when asked, so a connect without reset
            // keeps earlier results.
            DeviceManager.Instance.Reset();
            DisconnectInMotion();
            DisconnectGalileo();
            InitializeInterface();
            if (resetServiceReport)
            {
                ServiceReport.Reset();
            }
            LarsApplication.Instance.Reset();
            allowEditTolerances = false;
            ShowItemsOnLevel();

            // The wizard runs modally and its dialog result is ignored. Its outcome is read
            // afterwards from DeviceManager, ModernTimesTest and Galileo, which decide the branch
            // taken below.
            new ConnectWizardForm { Visible = false }.ShowDialog(this);

            // For any device type other than Serial, Ethernet or SerialAuto, whatever the wizard
            // left in DeviceManager is reset before CurrentDevice is tested.
            if (Settings.Default.DeviceType != DeviceType.Serial
                && Settings.Default.DeviceType != DeviceType.Ethernet
                && Settings.Default.DeviceType != DeviceType.SerialAuto)
            {
                DeviceManager.Instance.Reset();
            }

            readOnlyMode = false;

            // Device branch: it resolves a type name, sets the master type, handles tolerances and
            // sets status, mode and toolbar for the platform. Platform-specific checks follow at
            // the end.
            if (DeviceManager.Instance.CurrentDevice != null)
            {
                string deviceTypeName = DeviceManager.Instance.GetDeviceTypeName();
                // With no type name available, the user must enter one. On OK the name is written
                // through DeviceManager. On Taurus the data block DeviceType entry is read, and
                // written only if it reads back ERROR_NOT_SET. The last data item obtained is
                // stored in the service report.
                if (deviceTypeName == string.Empty)
                {
                    EnterDeviceTypeForm devTypeForm = new EnterDeviceTypeForm(false);
                    if (devTypeForm.ShowDialog(this) == DialogResult.OK)
                    {
                        deviceTypeName = devTypeForm.DeviceType;
                        var dataItem = DeviceManager.Instance.SetDeviceTypeName(deviceTypeName);

                        if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Taurus)
                        {
                            dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DeviceType);
                            if (dataItem.Error == ERROR_CODES.ERROR_NOT_SET)
                                dataItem = DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(DataID.DeviceType, deviceTypeName);
                        }
                        ServiceReport.Instance.Update(dataItem);
                    }
                    else
                    {
                        // Cancelling the type entry undoes the connection: the device is reset,
                        // the report is reset if requested, tolerance editing is disabled and the
                        // ribbon is refreshed. The method returns before any platform setup.
                        DeviceManager.Instance.Reset();
                        if (resetServiceReport)
                        {
                            ServiceReport.Reset();
                        }
                        allowEditTolerances = false;
                        ShowItemsOnLevel();

                        // clear status bar if user has selected to cancel the query on new version
                        statusBalanceType.Caption = LanguageHelper.GetCaption(statusBalanceType.Name);

                        return;
                    }
                }

                // An empty string from the lookup means no master is listed, so the device type
                // itself becomes the master.
                string masterDevice = SlaveMasterToleranceTable.Instance.GetMasterDeviceName(deviceTypeName);
                if (masterDevice == string.Empty)
                {
                    masterDevice = deviceTypeName;
                }

                DeviceManager.Instance.CurrentDevice.MasterDeviceType = masterDevice;

                // Devices on the ModernTimes platform skip tolerance handling entirely. For all
                // others TriggerUpdate is set before tolerance data may be edited or loaded.
                if (DeviceManager.Instance.CurrentDevice.Platform != Platforms.ModernTimes)
                {
                    ToleranceTable.Instance.TriggerUpdate = true;

                    // Check tolerance only when NOT connected to Galileo.
                    if (!ToleranceTable.Instance.IsGODOTDataAvailable)
                    {
                        EditOrLoadToleranceData(string.Empty);
                    }
                }



                // Mode
                if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Excellence)
                {
                    // The mode caption item depends on the platform. Excellence uses item 2 and
                    // Taurus follows its active cassette. Every platform except Sigma, Sigma2000
                    // and Pluto uses item 1; those three leave the caption as it was.
                    statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 2);
                }
                else if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Taurus)
                {
                    // The data block is cast to TaurusData here. A cassette other than TypeDef,
                    // ModeWBB or ModeBB matches no case and leaves the caption unchanged.
                    var taurusDataBlock = (TaurusData)DeviceManager.Instance.CurrentDevice.GetDataBlock();
                    switch (taurusDataBlock.ActiveCassette)
                    {
                        case CassetteType.TypeDef:
                            statusMode.Caption = "Mode:TypeDef";
                            break;
                        case CassetteType.ModeWBB:
                            statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 1);
                            break;
                        case CassetteType.ModeBB:
                            statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 2);
                            break;
                    }
                }
                else if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Sigma
                    && DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Sigma2000
                    && DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Pluto)
                {
                    statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, 1);
                }

                // A new Linearity data item, built with only its ID, is passed to the service
                // report for this connection.
                var dataItemLinearity = new DataItem(DataID.Linearity);
                ServiceReport.Instance.Update(dataItemLinearity);

                ShowItemsOnLevel();

                // The status shows the localized label followed by the resolved type name, which
                // may be the one the user just entered.
                statusBalanceType.Caption = LanguageHelper.GetCaption(statusBalanceType.Name) + deviceTypeName;

                // The quick-access toolbar is rebuilt with exactly New, Open, Save and Print. The
                // ModernTimes branch keeps only Print.
                ribbonMain.Toolbar.ItemLinks.Clear();
                ribbonMain.Toolbar.ItemLinks.Add(fileNew);
                ribbonMain.Toolbar.ItemLinks.Add(fileOpen);
                ribbonMain.Toolbar.ItemLinks.Add(fileSave);
                ribbonMain.Toolbar.ItemLinks.Add(filePrint);



                // Trident and Mercury are tested with Platform, while the mode caption above uses
                // BasePlatform.
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.Trident)
                {
                    StartMonitoringForDaVinciDeactivateServiceMode();
                }

                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.Mercury)
                {
                    // The event log must come back as a List of strings. The check applies only to
                    // a non-empty list that has no entry exactly equal to "ES".
                    var event_codes = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.EventLog).Data as List<String>;

                    if ((event_codes != null) && (event_codes.Count > 0) && (!(event_codes.Contains("ES"))))
                    {
                        // The last space-separated token of each entry is parsed as a decimal, and
                        // the dialog appears only when every one is zero. For example, "A 0" and
                        // "B 0.0" both give 0 and qualify, while adding "C 12.5" suppresses the
                        // dialog. A non-numeric last token makes Decimal.Parse throw
                        // FormatException.
                        if (event_codes.All(x => Decimal.Parse(x.Split(' ').Last(), NumberStyles.Float) == 0))
                        {
                            //Wide open - due to empty load cell - want to display a message and give user the option to go to calibration selection
                            //or to continue anyway

                            XtraMessageBoxArgs args = new XtraMessageBoxArgs { };
                            // The Showing handler relabels the OK and Cancel buttons with the
                            // localized Proceed and Cancel captions just before the box appears.
                            args.Showing += delegate(object sender, XtraMessageShowingArgs e)
                            {
                                e.Buttons[DialogResult.OK].Text = LanguageHelper.GetCaption("buttonProceed");
                                e.Buttons[DialogResult.Cancel].Text = LanguageHelper.GetCaption("buttonCancel");

                            };
                            args.Text = LanguageHelper.GetCaption("IDP_TEMPCONTROLPARAMETERMISSING");
                            args.Caption = LARSII.Language.LanguageHelper.LarsII;
                            args.Buttons = new System.Windows.Forms.DialogResult[]
							{
						    System.Windows.Forms.DialogResult.OK,
						    System.Windows.Forms.DialogResult.Cancel
							};
                            args.Icon = System.Drawing.SystemIcons.Warning;
                            DialogResult result = XtraMessageBox.Show(args);

                            // Proceeding opens product configuration only for the L1L2 and
                            // L3ServicePoint skill sets. Any other skill set gets a stop message
                            // and nothing is opened. Cancel does nothing.
                            if (result == DialogResult.OK)
                            {
                                if (
                                    !(Technician.Instance.Skillset == SkillSet.L1L2
                                    || Technician.Instance.Skillset == SkillSet.L3ServicePoint)
                                    )
                                {
                                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDP_TEMPMISSINGUSERRIGHTS"),
                                            LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                                else
                                {

                                    // The click handler is called directly with a null
                                    // ItemClickEventArgs, so it must not read its event argument.
                                    DataProductConfiguration_ItemClick(this, null);
                                }
                            }


                        }
                    }

                }



            }
            else if (ModernTimesTest.Instance.Connected)
            {
                // ModernTimes branch: the ribbon is forced to the Expert level with the
                // ModernTimes items and a Print-only toolbar. The connection-completed
                // notification is raised by hand before workflow modules are initialised.
                ShowItemsOnLevel((int)SkillSet.Expert);
                ShowItemsForModernTimes();
                ribbonMain.Toolbar.ItemLinks.Clear();
                ribbonMain.Toolbar.ItemLinks.Add(filePrint);
             

                OnInterfaceConnectionCompleted(new object(), new InterfaceConnectionStateChangedArgs(true));


                this.InitializeAvailableModulesForWorkflows();


                // The level is written to persisted settings, not only to the UI, so it is still
                // Expert on the next start.
                Settings.Default.User_Level = (int)SkillSet.Expert;
                Settings.Default.Save();

                // With the level persisted as Expert, the three level buttons are disabled so the
                // level cannot be changed from the ribbon.
                levelUIBasic.Enabled = false;
                levelUIStandard.Enabled = false;
                levelUIExpert.Enabled = false;
                // Here the status shows the configured DeviceType setting, not a name read from a
                // device. The mode caption is emptied.
                statusBalanceType.Caption = LanguageHelper.GetCaption("statusBalanceType") + Settings.Default.DeviceType;
                statusMode.Caption = string.Empty;
            }
            else if (Galileo.Instance.Connected)
            {
                // Galileo branch: like the ModernTimes one, it shows Expert items, raises
                // connection completed, persists Expert and clears the mode caption. It leaves the
                // toolbar and level buttons untouched and finally starts the Galileo session.
                ShowItemsOnLevel((int)SkillSet.Expert);
                ShowItemsForGalileo();

                OnInterfaceConnectionCompleted(new object(), new InterfaceConnectionStateChangedArgs(true));


                Settings.Default.User_Level = (int)SkillSet.Expert;
                Settings.Default.Save();

                statusBalanceType.Caption = LanguageHelper.GetCaption("statusBalanceType") + Settings.Default.DeviceType;
                statusMode.Caption = string.Empty;

                this.StartGalileo();
            }
            else
            {
                // Nothing connected: when a reset was requested, the report is cleared and the
                // device interface is closed.
                if (resetServiceReport)
                {
                    ServiceReport.Reset();
                    // fix of Remedy5445139
                    DeviceManager.Instance.CloseInterface();
                }
            }


            var asn = ServiceReport.Instance.SuggestedFileName;

        }

        /// <summary>
        /// Limits the ribbon to the Home and Tools pages for Galileo. Tools keeps only Device
        /// Interface. Home keeps the clipboard items, Connect, Read Data and the Galileo test, and
        /// hides mode switching, protection, terminal, balance display and ModernTimes diagnostics.
        /// </summary>
        private void ShowItemsForGalileo()
        {
            #region buttons on toolbar
            //Pages
            workflowPage.Visible = false;
            maintainPage.Visible = false;
            dataPage.Visible = false;
            adjustPage.Visible = false;
            testPage.Visible = false;
            manualOperationsPage.Visible = false;
            manualAdjustmentPage.Visible = false;
            toolsPage.Visible = true;


            // Vanished Pages
            toolsDeviceInterface.Visibility = BarItemVisibility.Always;
            toolsDownloadData.Visibility = BarItemVisibility.Never;
            toolsLiveUpdate.Visibility = BarItemVisibility.Never;
            toolsLanguage.Visibility = BarItemVisibility.Never;
            toolsHistory.Visibility = BarItemVisibility.Never;
            toolsTestEquipment.Visibility = BarItemVisibility.Never;
            toolsWeightSet.Visible = false;


            //Home Page
            homePage.Visible = true;
            homeSwitchMode.Visibility = BarItemVisibility.Never;
            homeProtectMode.Visibility = BarItemVisibility.Never;
            homeTerminal.Visibility = BarItemVisibility.Never;
            homeBalanceDisplay.Visibility = BarItemVisibility.Never;
            ModernTimesDiagnostics.Visibility = BarItemVisibility.Never;
            homeCut.Visibility = BarItemVisibility.Always;
            homeCopy.Visibility = BarItemVisibility.Always;
            homePaste.Visibility = BarItemVisibility.Always;
            homeConnect.Visibility = BarItemVisibility.Always;
            homeReadData.Visibility = BarItemVisibility.Always;
            GalileoTest.Visibility = BarItemVisibility.Always;
            #endregion
        }



        /// <summary>
        /// Connecting is refused while a workflow runs or the balance display is open. Otherwise it
        /// connects with a service report reset, which first offers to save the current report.
        /// </summary>
        private void HomeConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (CheckIfBalanceDisplayIsOpen())
            {
                return;
            }

            ConnectToDevice(true);
        }

        /// <summary>
        /// Returns true, after telling the user, whenever a balance display module exists. Callers
        /// treat true as a reason to stop.
        /// </summary>
        private bool CheckIfBalanceDisplayIsOpen()
        {
            if (balanceDisplayModule != null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, LanguageHelper.GetCaption("Connect_BalanceDisplayError"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return true;
            }
            return false;
        }

        private void HomeTerminal_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unless terminal spying is allowed, the terminal cannot be opened while a module page
            // is visible.
            if (!allowTerminalSpy && pageModule.PageVisible)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgCloseOpenModule"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            LanguageHelper.HelpReference = "lars6t16.htm";

            // A visible terminal window is brought to the front. Otherwise the docked terminal tab
            // is selected if it is shown, or the terminal is floated.
            if (!terminalForm.Visible)
            {
                if (!pageTerminal.PageVisible)
                {
                    FloatTerminal(false, false);
                }
                else
                {
                    tabContent.SelectedTabPage = pageTerminal;
                }
            }
            else
            {
                terminalForm.Activate();
            }
        }

        private void TestMinWeighOffline_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            // Minweigh offline needs no device or open-module check; only an active workflow
            // blocks it.
            ShowModule(new MinWeighOffline(), "{0}: Minweigh-Offline;testPage");
        }

        private void AdjustSensor_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            // The inclination sensor adjustment needs a current device and no other open module.
            if (!CheckCurrentDevice() || !CheckOpenModule())
            {
                return;
            }
            ShowModule(new InclinationSensor(), "{0}: {1};adjustPage;adjustSensor");
        }

        void DataTypeDefinition_ModuleClosed(object sender, ModuleClosedEventArgs e)
        {
            // Only an OK close resets the device manager and offers a reconnect. Any other close
            // method just unsubscribes at the end.
            if (e.Method == ModuleCloseMethod.Ok)
            {
                DeviceManager.Instance.Reset();
                if (XtraMessageBox.Show(this, "Device is not connected. Do you want to reconnect the device?",
                    LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // With the balance display open the reconnect is abandoned. The handler
                    // unsubscribes here because this return skips the unsubscribe at the end.
                    if (CheckIfBalanceDisplayIsOpen())
                    {
                        ((TypeDefinition)sender).ModuleClosed -= new ModuleClosedNotification(DataTypeDefinition_ModuleClosed);
                        return;
                    }
                    if (XtraMessageBox.Show(this, "Do you want to reset the Service Report?",
                        LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The two branches differ only in resetServiceReport. ConnectToDevice is
                        // not called here; a fresh one-shot 500 ms timer fires WaitTimer_Elapsed
                        // once, after this handler has returned, and the flag carries the answer
                        // there.
                        resetServiceReport = true;
                        reconnectTimer = new System.Timers.Timer();
                        reconnectTimer.AutoReset = false;
                        reconnectTimer.Interval = 500;
                        reconnectTimer.Elapsed -= new ElapsedEventHandler(WaitTimer_Elapsed);
                        reconnectTimer.Elapsed += new ElapsedEventHandler(WaitTimer_Elapsed);
                        reconnectTimer.Start();
                    }
                    else
                    {
                        resetServiceReport = false;
                        reconnectTimer = new System.Timers.Timer();
                        reconnectTimer.AutoReset = false;
                        reconnectTimer.Interval = 500;
                        reconnectTimer.Elapsed -= new ElapsedEventHandler(WaitTimer_Elapsed);
                        reconnectTimer.Elapsed += new ElapsedEventHandler(WaitTimer_Elapsed);
                        reconnectTimer.Start();
                    }
                }
                else
                {
                    // Declining the reconnect leaves the form disconnected: the report is
                    // optionally reset, the ribbon is refreshed, the Home page is selected and the
                    // status captions are cleared.
                    if (XtraMessageBox.Show(this, "Do you want to reset the Service Report?", LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ServiceReport.Reset();
                    }
                    ShowItemsOnLevel();
                    ribbonMain.SelectedPage = homePage;
                    statusBalanceType.Caption = LanguageHelper.GetCaption(statusBalanceType.Name);
                    statusMode.Caption = "Mode:";
                }
            }
            ((TypeDefinition)sender).ModuleClosed -= new ModuleClosedNotification(DataTypeDefinition_ModuleClosed);
        }

        private void DataTypeDefinition_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (!CheckOpenModule())
            {
                return;
            }

            // The close handler is attached to lastModuleShown after ShowModule, so an OK close
            // can trigger the reconnect prompts.
            ShowModule(new TypeDefinition(), "{0}: {1};dataPage;dataTypeDefinition");
            ((ILarsModule)lastModuleShown).ModuleClosed += new ModuleClosedNotification(DataTypeDefinition_ModuleClosed);
        }

        private void ToolsDeviceInterface_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            // The device interface page is blocked only by an active workflow.
            ShowDeviceInterfacePage();
        }

        private void ToolsLiveUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            // Live update, test equipment and history need no device check. The history title
            // names homePage as its page, not toolsPage.
            ShowModule(new LiveUpdate(), "{0}: {1};toolsPage;toolsLiveUpdate");
        }

        private void ToolsTestEquipment_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            ShowModule(new TestEquipment(), "{0}: {1};toolsPage;toolsTestEquipment");
        }

        private void ToolsHistory_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            ShowModule(new History(), "{0}: {1};homePage;toolsHistory");
        }

        void DataCell_ModuleClosed(object sender, ModuleClosedEventArgs e)
        {
            // The handler unsubscribes first, casting the sender by platform. A Jupiter device
            // means CellData and any other means TigrisCellData, so the cast relies on
            // CurrentDevice still being set and matching the closed module.
            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Jupiter)
            {
                ((CellData)sender).ModuleClosed -= new ModuleClosedNotification(DataCell_ModuleClosed);
            }
            else
            {
                ((TigrisCellData)sender).ModuleClosed -= new ModuleClosedNotification(DataCell_ModuleClosed);
            }

            // A reconnect is offered only on an OK close outside an active workflow. Unlike the
            // type definition handler, no balance display check is made before the timer starts.
            if (e.Method == ModuleCloseMethod.Ok && !workflowIsActive)
            {

                DeviceManager.Instance.Reset();
                if (XtraMessageBox.Show(this, "Device is not connected. Do you want to reconnect the device?",
                    LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {

                    if (XtraMessageBox.Show(this, "Do you want to reset the Service Report?",
                        LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // As in DataTypeDefinition_ModuleClosed, both answers start the same
                        // one-shot 500 ms timer. Only resetServiceReport differs.
                        resetServiceReport = true;
                        reconnectTimer = new System.Timers.Timer();
                        reconnectTimer.AutoReset = false;
                        reconnectTimer.Interval = 500;
                        reconnectTimer.Elapsed -= new ElapsedEventHandler(WaitTimer_Elapsed);
                        reconnectTimer.Elapsed += new ElapsedEventHandler(WaitTimer_Elapsed);
                        reconnectTimer.Start();
                    }
                    else
                    {
                        resetServiceReport = false;
                        reconnectTimer = new System.Timers.Timer();
                        reconnectTimer.AutoReset = false;
                        reconnectTimer.Interval = 500;
                        reconnectTimer.Elapsed -= new ElapsedEventHandler(WaitTimer_Elapsed);
                        reconnectTimer.Elapsed += new ElapsedEventHandler(WaitTimer_Elapsed);
                        reconnectTimer.Start();
                    }
                }
                else
                {
                    // Declining the reconnect restores the disconnected ribbon and status
                    // captions, with an optional service report reset.
                    if (XtraMessageBox.Show(this, "Do you want to reset the Service Report?",
                            LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ServiceReport.Reset();
                    }
                    ShowItemsOnLevel();
                    ribbonMain.SelectedPage = homePage;
                    statusBalanceType.Caption = LanguageHelper.GetCaption(statusBalanceType.Name);
                    statusMode.Caption = "Mode:";
                }
            }
        }

        private void DataCell_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            if (!CheckCurrentDevice() || !CheckOpenModule())
            {
                return;
            }

            // Jupiter opens CellData and Taurus the sticker module, and neither gets a close
            // handler. Every other platform opens TigrisCellData, which triggers the reconnect
            // logic on an OK close.
            if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Jupiter)
            {
                ShowModule(new CellData(), "{0}: {1};dataPage;dataCell");
            }
            else if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Taurus)
            {
                ShowModule(new TaurusStickerModule(), "{0}: {1};dataPage;dataCell");
            }
            else
            {
                // Without service mode, Trident and Sigma or Sigma2000 devices get a localized
                // message and the module is not opened. Other platforms open it regardless.
                if (!DeviceManager.Instance.ServiceModeStatus)
                {
                    if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.Trident)
                    {
                        XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_LOADCD_SERVICEMODE_DAVINCI"), LanguageHelper.LarsII);
                        return;
                    }
                    else if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Sigma || DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Sigma2000)
                    {
                        XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_LOADCD_SERVICEMODE"), LanguageHelper.LarsII);
                        return;
                    }
                }
                // The module title format is caption;page;item. Trident shows the combined
                // cell-and-analog-board item.
                string title = "{0}: {1};dataPage;";

                // The platform comes from GetDevicePlatform here. A Trident device yields "{0}:
                // {1};dataPage;dataCellAndAnalogBoard" and any other "{0}: {1};dataPage;dataCell".
                if (DeviceManager.Instance.GetDevicePlatform() == Platforms.Trident)
                {
                    title += "dataCellAndAnalogBoard";
                }
                else
                {
                    title += "dataCell";
                }


                ShowModule(new TigrisCellData(), title);

                ((ILarsModule)lastModuleShown).ModuleClosed += new ModuleClosedNotification(DataCell_ModuleClosed);
            }
        }

        private void DataSerialNumber_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            // The serial number module is told whether a ModernTimes test is connected. No device
            // or open-module check is made first.
            ShowModule(new SerialNumber(ModernTimesTest.Instance.Connected), "{0}: {1};dataPage;dataSerialNumber");
        }

        private void DataINR_ItemClick(object sender, ItemClickEventArgs e)
        {
            XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgNotImplemented"), LanguageHelper.LarsII,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void DataSystemNumbers_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
            {
                return;
            }

            // System numbers need a current device and no other open module before the module is
            // shown.
            if (!CheckCurrentDevice() || !CheckOpenModule())
            {
                return;
            }

            ShowModule(new SystemNumbersModule(), "{0}: {1};dataPage;dataSystemNumbers");
        }
    }
}
