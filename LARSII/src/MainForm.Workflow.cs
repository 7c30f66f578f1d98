#region using Statements

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Messaging;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;


using PRIRONOR.DevicePackage.Devices.Tigris;

using PRIRONOR.Lars.Core;

using PRIRONOR.Workflow;
using DevExpress.XtraBars;
using PRIRONOR.ModernTimes;


#endregion

namespace LARSII
{
	/// <summary>
	/// LARS Main Form
	/// This form contains the 'Dock Panels' that contain user controls that can be 'Showen'.
	/// </summary>
    
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Executes a selected Workflow item.
        /// When a user clicks a workflow item the following process starts:
        /// 1. Check if new item is applicable for the active device.
        /// 2. Create a Workflow controller object and ask it 'what-if-then' questions.
        /// </summary>
        /// <param name="sender">The clicked item</param>
        /// <param name="e">Not used</param>
        private void WorkFlowItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // With ModernTimes connected, the device and open-module checks are skipped,
                // because there may be no device at all. The balance name then stays empty or
                // becomes "MODERNTIMES".
                if (ModernTimesTest.Instance.Connected)
                {
                    //OK
                }
                else
                {
                    if (!CheckCurrentDevice()) return;
                    if (!CheckOpenModule()) return;
                }

                //Get the item that was clicked
                WorkflowItem item = e.Item.Tag as WorkflowItem;

                //Get the balance type name
                string balance = string.Empty;

                // A real device takes priority over the ModernTimes connection. "MODERNTIMES" is
                // only used when no device is current, and it matches only workflows that list it
                // exactly.
                if (DeviceManager.Instance.CurrentDevice != null)
                {
                    balance = DeviceManager.Instance.GetDeviceTypeName();
                }
                else if (ModernTimesTest.Instance.Connected)
                {
                    balance = "MODERNTIMES";
                }

                //When starting a workflow we goto a new page. Therefore make sure that other items are not active anymore.
                //Always start a workflow from the same page, but first check if workflow
                if (!WorkflowIsApplicableToBalance(item, balance))
                {
                    //Warn that the active device is not listed for this workflow
                    string strMessage = string.Format("This connected device [{0}] is not listed as a compatible unit for this workflow [{1}].", balance,item.ID);
                    DevExpress.XtraEditors.XtraMessageBox.Show(this,strMessage ,Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    //Workflow cancelled
                    return;
                }

                // If a workflow is already shown and its current step refuses to close, the new
                // workflow is not started. The old one stays on screen untouched.
                if (!RefreshWorkflowDisplay()) return;

                if (item != null)
                {
                    // A new list is built for every start. The previous one was removed from the
                    // panel by RefreshWorkflowDisplay.
                    workflowList = new WorkflowList();
                    workflowList.Dock = DockStyle.Fill;
                    workflowList.LinkLabelClicked += new EventHandler<LinkLabelClickedEventArgs>(WorkflowList_LabelClicked);
                    workflowList.CloseClicked += new EventHandler(WorkflowPanel_ClosingPanel);
                    workflowList.Finished += new EventHandler(WorkflowFinished);
                    // The report flag is reset here, so each started workflow is written to the
                    // service report once. Finishing it and later closing it must not add it
                    // twice.
                    workflowaddedtoservicereport = false;

                    foreach (WorkflowTask task in item.Tasks)
                        workflowList.AddWorkflowTask(task);

                    //Add the controller to the panel that contains the tasks
                    panelWorkflowList.SuspendLayout();
                    panelWorkflowList.Controls.Add(workflowList);
                    panelWorkflowList.ResumeLayout();

                    //Show the panel titled with the description of this workflow
                    workflowPanel.Text = item.WorkflowDescription;
                    workflowPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                    workflowPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
                    workflowPanel.Size = new Size(300, 300);

                    Invalidate(true);
                    //workflow is active
                    workflowIsActive = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure while starting is only logged. The user sees no message, and the
                // panel may be left partly set up.
                ErrorLogger.Instance.LogError("Error starting the workflow: " + ex.Message);
            }
        }

        /// <summary>
        /// Checks that a workflow can be applied. Controllers may use wildcards to allow a specified class of balance.
        /// </summary>
        /// <param name="item">The workflow</param>
        /// <param name="balance">The balance to check</param>
        /// <returns>True if workflow can be applied to the balance</returns>
        private bool WorkflowIsApplicableToBalance(WorkflowItem item, string balance)
        {
            //convert for comparison purposes
            string compareWithBalance = balance.ToUpper();

            string platform = string.Empty;
            string version = string.Empty;

            bool applicable = false;

            //if empty targets all LARS devices
            if (item.SupportedDevices.Length < 1)
            {
                if (ModernTimesTest.Instance.Connected)
                {
                    return false;
                }

                return true;
            }

            //Compare active device to a list of supported types
            string[] devices = item.SupportedDevices.Split(new char[] { ';' });

            // Entries are checked in order and the first match wins. An exact match is tried
            // first, then the dashed pattern form, then the family-prefix form.
            foreach (string thisdevice in devices)
            {
                // The balance name is upper-cased but the list entries are compared as written. An
                // entry must be upper case to match exactly.
                if (compareWithBalance == thisdevice)
                {
                    return true;
                }

                //if device contains '-'
                if (thisdevice.Contains("-"))
                {
                    if (!compareWithBalance.Contains("-")) continue;

                    // The version part keeps the leading '-', so the pattern's suffix always
                    // starts with a dash. This is why a balance name without a dash is skipped
                    // just above.
                    platform = thisdevice.Substring(0, thisdevice.IndexOf("-"));
                    version = thisdevice.Substring(thisdevice.IndexOf("-"));

                    //Create reg exp to see if device matches
                    string regExpString = string.Format(@"^({0})\d+.*{1}$", platform, version);

                    //Compare
                    if (!Regex.IsMatch(compareWithBalance, regExpString)) continue;

                    //We found a match
                    return true;
                }
                else
                {
                    //if doesn't contain '-' compare only first part for family
                    if (!compareWithBalance.Contains("-"))
                    {
                        platform = thisdevice;

                        // An entry without a dash is a family prefix. "AB" matches "AB205" and
                        // "AB2000", but only for balance names that have no dash. A dashed name
                        // such as "AB205-X" never matches a plain family entry.
                        string regExpString = string.Format(@"^{0}\d+", platform);
                        if (Regex.IsMatch(compareWithBalance, regExpString))
                        {
                            return true;
                        }
                    }
                }
            }

            return applicable;
        }

        /// <summary>
        /// Refreshes the workflow display and return true if workflowPanel visibility is true
        /// </summary>
        /// <returns>True if workflowPanel Visibility is true</returns>
        private bool RefreshWorkflowDisplay()
        {
            //If the form is active we need to close the panel
            if (workflowPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
            {
                // The old workflow is recorded in the service report before its list is removed
                // from the panel.
                if (workflowList.CanClose())
                {
                    AddWorkflowToServiceReport();
                    workflowList.Parent.Controls.Clear();
                    return true;
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a workflow to the workflow menu
        /// This allows application new workflows to be dynamically added
        /// </summary>
        /// <param name="workflow">THe workflow to add</param>
        private void AddWorkflowToWorkflowsMenu(WorkflowItem workflow)
        {
            workflowItems.Add(workflow);

            BarButtonItem item = new BarButtonItem();

            item.Caption = workflow.WorkflowDescription;
            // Every dynamically added workflow button gets the same Id. Buttons are told apart by
            // Tag and Name, not by Id.
            item.Id = 92;
            item.ImageIndex = 0;
            item.LargeImageIndex = 0;
            item.Name = "workflowItem" + this.workflowPageTasks.ItemLinks.Count.ToString("0:00");
            
            item.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            
            // The click handler reads the WorkflowItem back from Tag, so Tag must hold the
            // workflow object.
            item.Tag = workflow;
            item.ItemClick += new ItemClickEventHandler(WorkFlowItem_ItemClick);

            item.SuperTip = new DevExpress.Utils.SuperToolTip();
            item.SuperTip.MaxWidth = 150;

            //Without supported devices the workflow is not device specific
            if (workflow.SupportedDevices.Length < 1)
            {
                ChangeToolTip(item, "Device Types", "Non specific");
            }
            else
            {
                ChangeToolTip(item, "Device Types", workflow.SupportedDevices.Replace(";", ", "));
            }

            this.workflowPageTasks.ItemLinks.Add(item);
        }

        /// <summary>
        /// Adds a workflow to the service report (if a report task is done using the workflow)
        /// </summary>
        private void AddWorkflowToServiceReport()
        {
            //Only needed once per session
            if (workflowaddedtoservicereport) return;

            //Get an overview of all workflow tasks
            List<string> summary = workflowList.ListAllTasks();
            //Insert the description of the workflow
            summary.Insert(0, this.workflowPanel.Text);

            //Create data item
            DataItem dItem = new DataItem(DataID.WorkflowListData, summary);

            //Add to service report
            ServiceReport.Instance.Update(dItem);

            //Done
            workflowaddedtoservicereport = true;
        }

        /// <summary>
        /// Executes workflow '3pt linearisation'
        /// </summary>
        private void DoLinearisation3pt(WorkflowTask task)
        {
            // currentTask is set before the platform checks. The value therefore remains even when
            // the step is refused, and WorkflowTask_ModuleCompleted later reports against it.
            currentTask = task;

            // BLN13-family platforms have no 3-point linearization command. Such a device gets a
            // message and no module is shown. Use DoLinearisationGen for them.
            if (DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13 || DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13_2 || DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13_2_PEG
                || DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13_APM)
            {
                //Some targets do not support linearization commands. Quit.
                DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("msgErrorNotExecute"), LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (DeviceManager.Instance.GetDevicePlatform() == Platforms.PANTHER)
            {
                //Some targets do not support linearization commands. Quit.
                DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("msgErrorNotExecute"), LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                ILarsModule module = ShowModule(new Modules.AdjustLinGeneral(LinearizationTypes.ThreePoint, true), "{0}: {1};adjustPage;linearization3Pt");

                // ShowModule can return null, for example when the module is not shown. In that
                // case the workflow step is never marked complete by this handler.
                if (module != null)
                    module.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
            }
        }

        /// <summary>
        /// Executes workflow '5pt linearisation'
        /// </summary>
        private void DoLinearisation5pt(WorkflowTask task)
        {
            currentTask = task;

            if (DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13 || DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13_2 || DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13_2_PEG
                || DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13_APM)
            {
                //Some targets do not support linearization commands. Quit.
                DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("msgErrorNotExecute"), LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (DeviceManager.Instance.GetDevicePlatform() == Platforms.PANTHER)
            {
                //Some targets do not support linearization commands. Quit.
                DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("msgErrorNotExecute"), LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                ILarsModule module = ShowModule(new Modules.AdjustLinGeneral(LinearizationTypes.FivePoint, true), "{0}: {1};adjustPage;linearization5Pt");

                if (module != null)
                    module.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
            }
        }

        /// <summary>
        /// Executes workflow 'general linearisation'
        /// </summary>
        private void DoLinearisationGen(WorkflowTask task)
        {
            currentTask = task;

            // For the BLN13 family the general form (LinearizationTypes.None) replaces the
            // point-based linearization. Other platforms, except PANTHER, fall back to 3-point.
            if (DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13 || DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13_2 || DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13_2_PEG
                || DeviceManager.Instance.GetDevicePlatform() == Platforms.BLN13_APM)
            {
                //Some targets do not support linearization commands. Use the general linearization instead.
                currentTask = task;

                ILarsModule module = ShowModule(new Modules.AdjustLinGeneral(LinearizationTypes.None, true), "{0}: {1};adjustPage;generalLinearization");

                if (module != null)
                    module.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
            }
            else if (DeviceManager.Instance.GetDevicePlatform() == Platforms.PANTHER)
            {
                //Some targets do not support linearization commands. Quit.
                DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("msgErrorNotExecute"), LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                ILarsModule module = ShowModule(new Modules.AdjustLinGeneral(LinearizationTypes.ThreePoint, true), "{0}: {1};adjustPage;adjustLinearity");

                if (module != null)
                    module.ModuleClosed += new ModuleClosedNotification(this.WorkflowTask_ModuleCompleted);
            }
        }

        /// <summary>
        /// Edit Tolerance values
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void DataTolerances_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            ShowToleranceEditor();
        }

        /// <summary>
        /// Create a comment in the service report
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void MaintainEnterComment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice()) return;
            if (!CheckOpenModule()) return;
            
            ShowModule(new Modules.EnterCommentModule(), "{0}: Enter Comment;maintainPage");
        }

        /// <summary>
        /// Write service data to the device
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void MaintainWriteServiceData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice()) return;
            if (!CheckOpenModule()) return;

            ShowModule(new Modules.WriteServiceDataModule(), "{0}: Write Service Data;maintainPage");
        }


        /// <summary>
        /// Update BALANCE software
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void MaintainLoadBalanceSoftware_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;

            // BLN13 devices are loaded through the external e-Loader instead of the built-in flash
            // loader. A null CurrentDevice goes to the COM-port path.
            if (DeviceManager.Instance.CurrentDevice != null && DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.BLN13)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Start e-Loader?", LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    CallELoader();
                }
            }
            else
            {
                // The flash loader talks over the open interface, so it is only offered while the
                // port is connected.
                if (DeviceManager.Instance.Interface.Connected)
                {
                    ShowModule(new Modules.FlashLoaderModule(Modules.FlashLoaderModule.enumFlashLoadMode.Balance), "{0}: Load Balance Firmware;maintainPage");
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, "The COM port is not open.", LARSII.Language.LanguageHelper.LarsII);
                }
            }
        }

        /// <summary>
        /// Update TERMINAL software
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void MaintainLoadTerminalSoftware_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;

            if (DeviceManager.Instance.CurrentDevice != null && DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.BLN13)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Start e-Loader?", LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    CallELoader();
                }
            }
            else
            {
                if (DeviceManager.Instance.Interface.Connected)
                {
                    ShowModule(new Modules.FlashLoaderModule(Modules.FlashLoaderModule.enumFlashLoadMode.Terminal), "{0}: Load Terminal Firmware;maintainPage");
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, "The COM port is not open.", LARSII.Language.LanguageHelper.LarsII);
                }
            }
        }

        private void MaintainLoadLV12Software_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;

            ShowModule(new Modules.FlashLoaderModule(Modules.FlashLoaderModule.enumFlashLoadMode.LV12), "{0}: Load LV12 Firmware;maintainPage");
        }

        /// <summary>
        /// Clear User Password
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void MaintainPassUserReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckCurrentDevice()) return;
            if (!CheckOpenModule()) return;

            ShowModule(new Modules.ClearUserPassword(), "{0}: Clear User Password;maintainPage");
        }

        /// <summary>
        /// Do a Online Min Weigh test
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void TestMinWeighOnline_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckOpenModule()) return;

            //Close device command instance to prevent conflicts with Online module
            if (command != null)
            {
                command.End();
            }

            // Rallara_CX is tested on Platform, not BasePlatform. It uses its own module and skips
            // the status query below.
            if (DeviceManager.Instance.CurrentDevice != null && DeviceManager.Instance.CurrentDevice.Platform == Platforms.Rallara_CX)
            {
                //Execute command was added in EO232 update for Rallara. So some balances may not support this.
                if (DeviceManager.Instance.ServiceModeStatus) SwitchModeAndReadData(sender, null);

                //Load the Rallara Minweigh module
                ShowModule(new Modules.Rallara.RallaraMinWeighModule(), "{0}: Minweigh-Online;testPage");
                return;
            }
            if (!CheckCurrentDevice()) return;

            SelectedFunction = "MINWEIGH";
            command = new ExecuteCommand();
            command.Updated += new ActivityUpdatedEventHandler(command_Updated);

            // CurrentDevice has been checked above before it is dereferenced here.
            if (DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice())
            {
                // OEM devices answer a different status command. Both replies are handled by the
                // same branch in command_Updated.
                command.Execute(CommandID.ReadStatus2, null);
            }
            else
            {
                command.Execute(CommandID.ReadStatusSpecialFunctions, null);
            }
        }

        private void command_Updated(object sender, UpdatedEventArgs e)
        {
            if (!(e.Result.Data is CommandResult))
                return;
            CommandResult commandResult = e.Result.Data as CommandResult;

            // The status replies of the minweigh and USP starts. A failed Tigris system-info reply
            // is treated like a failed status query. It marks the feature unavailable but still
            // starts the timer, so the user gets the error message.
            if (commandResult.ID == (int)CommandID.ReadStatusSpecialFunctions || commandResult.ID == (int)CommandID.ReadStatus2 || commandResult.ID == (int)CommandID.CHECK_SERVICE_MODE || commandResult.ID == (int)CommandID.CHECK_STATUS_PARAMETERS || (commandResult.ID == (int)CommandID.SystemInfoTigris && commandResult.Status == ResponseStatus.Failure))
            {
                if (commandResult.Status == ResponseStatus.Failure)
                    MinWeighOrUSPAvailable = false;
                else if (commandResult.Status == ResponseStatus.Successful)
                    MinWeighOrUSPAvailable = true;
                else if (commandResult.Status == ResponseStatus.Successful_0)
                    MinWeighOrUSPAvailable = true;

                // Duplo Tigris devices are treated as supporting minweigh whatever the status
                // reply said.
                if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Tigris && ((TigrisData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).IsDuplo())
                    MinWeighOrUSPAvailable = true;

                // The 10 ms timer moves the next step off the command callback. Timer_Elapsed runs
                // on a thread-pool thread, which is why the methods it calls marshal to the UI
                // thread with Invoke.
                minweighstarttimer = new System.Timers.Timer(10);
                minweighstarttimer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
                minweighstarttimer.Start();
                // Unsubscribing after the first status reply stops later command results from
                // starting the test again.
                command.Updated -= command_Updated;
            }


            if (commandResult.ID == (int)CommandID.StdSetupMassUnit)
            {
                if (commandResult.Status == ResponseStatus.Successful)
                    DeviceManager.Instance.CloseInterface();
                command.Updated -= command_Updated;
            }
        }

        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopped before anything else, so the 10 ms interval does not fire a second time
            // while the dialogs are open.
            minweighstarttimer.Stop();
            if (MinWeighOrUSPAvailable)
            {
                // SelectedFunction picks the test. It must be set before the status command is
                // sent, as TestMinWeighOnline_ItemClick does with "MINWEIGH".
                if (SelectedFunction == "MINWEIGH")
                    TestMinWeighOnline();
                else if (SelectedFunction == "USP")
                    TestUspOnline();
            }
            else
            {
                DisplayErrorMessage();
            }
        }

        private void DisplayErrorMessage()
        {
            // This can be called from the timer thread. Message boxes have to be shown on the UI
            // thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new delDisplayErrorMessage(DisplayErrorMessage), new object[] { });
            }
            else
            {
                if (SelectedFunction == "MINWEIGH")
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("mSTMinWeighNotSupport"), LARSII.Language.LanguageHelper.LarsII);
                else if (SelectedFunction == "USP")
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("mSTMinWeighUSPNotSupport"), LARSII.Language.LanguageHelper.LarsII);
                else if (SelectedFunction == "GALILEO")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("ID_MSG_DEVDISCONNECTED"), LARSII.Language.LanguageHelper.LarsII);
                    ((Modules.GalileoModule)lastModuleShown).Close(ModuleCloseMethod.Cancel);
                }
            }         
        }

        private void TestMinWeighOnline()
        {
            if (this.InvokeRequired)
            {
                Console.WriteLine("***********Invoke TestMinWeighOnline***********");
                this.Invoke(new delTestMinWeighOnline(TestMinWeighOnline), new object[] { });
            }
            else
            {
                if (CheckIfWorkflowIsActive()) return;
                if (!CheckOpenModule()) return;

                // In service mode the device is first switched out of it and re-read by the
                // wizard, because the minweigh test runs in the normal mode. The status bar is
                // then refreshed from the result.
                if (DeviceManager.Instance.ServiceModeStatus)
                {
                    IdentifyDeviceAndGetData getdata = new IdentifyDeviceAndGetData();
                    Wizard.WizardController wizard = new Wizard.WizardController();
                    wizard = new Wizard.WizardController();
                    wizard.SetForm(getdata);
                    wizard.AddPanel(new Modules.SwitchModeModule(wizard, true, true));
                    wizard.AddPanel(new Modules.GetDataModule(wizard));
                    wizard.StartWizard();
                    getdata.Visible = false;

                    getdata.ShowDialog(this);

                    // The wizard may end with no device, for example after a failed switch. In
                    // that case the status bar is cleared and no test module is opened.
                    if (DeviceManager.Instance.CurrentDevice != null)
                    {
                        string balance = DeviceManager.Instance.GetDeviceTypeName();
                        statusBalanceType.Caption = LARSII.Language.LanguageHelper.GetCaption(statusBalanceType.Name) + balance;
                    }
                    else
                    {
                        statusBalanceType.Caption = LARSII.Language.LanguageHelper.GetCaption(statusBalanceType.Name);
                        statusMode.Caption = "Mode:";
                    }
                    ShowItemsOnLevel();
                }

                if (DeviceManager.Instance.CurrentDevice != null)
                {
                    // Tigris devices only support this test on Duplo models.
                    if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Tigris && ((TigrisData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).IsDuplo() == false)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("msgErrorNotExecute"), LARSII.Language.LanguageHelper.LarsII);
                        return;
                    }

                    ShowModule(new Modules.MinWeighModule(), "{0}: Minweigh-Online;testPage");

                    // This notification subscription opens the balance display once the device has
                    // received the minweigh command. The handler removes itself after that first
                    // success.
                    LarsApplication.Instance.ServiceNotify += new ServiceNotification(MinWeighAndUSPInitializedNotification);
                }
            }
        }

        private bool MinWeighAndUSPInitializedNotification(object mySender, UpdatedEventArgs myEventArgs)
        {
            // The same handler serves the minweigh and USP41 tests. It is told apart by the exact
            // runtime type of the sender.
            if (mySender.GetType() == typeof(PRIRONOR.Lars.Core.Tests.MinWeigh.MinWeighActivate))
            {
                if (myEventArgs.Result.State == ActivityEventState.Request)
                {
                    PRIRONOR.Lars.Core.Tests.MinWeigh.MinWeighActivateResult Result = myEventArgs.Result.Data as PRIRONOR.Lars.Core.Tests.MinWeigh.MinWeighActivateResult;

                    //This is the sign that communication has been established
                    if (Result.Message == PRIRONOR.Lars.Core.Tests.MinWeigh.MinWeighMessage.MinWeighCommandSent)
                    {
                        OpenBalanceDisplayIfOEM();
                        //Only use once, then clear
                        LarsApplication.Instance.ServiceNotify -= new ServiceNotification(MinWeighAndUSPInitializedNotification);
                    }
                }
            }
            else if (mySender.GetType() == typeof(PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41MinWeighActivate))
            {
                if (myEventArgs.Result.State == ActivityEventState.Request)
                {
                    PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41MinWeighActivateResult Result = myEventArgs.Result.Data as PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41MinWeighActivateResult;

                    //This is the sign that communication has been established
                    if (Result.Message == PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41MinWeighMessage.Usp41CommandSent)
                    {
                        OpenBalanceDisplayIfOEM();
                        //Only use once, then clear
                        LarsApplication.Instance.ServiceNotify -= new ServiceNotification(MinWeighAndUSPInitializedNotification);
                    }
                }
            }

            // The handler always returns true, whatever the sender or state.
            return true;
        }

        /// <summary>
        /// Restarts the balance display when the min weigh module is closed.
        /// </summary>
        private void MinWeighOnline_ModuleClosed(object sender, ModuleClosedEventArgs e)
        {
            if (LarsApplication.Instance.BalanceDisplay != null)
                LarsApplication.Instance.BalanceDisplay.StartBalanceDisplayAfterInterrupt();
            ((ILarsModule)sender).ModuleClosed -= new ModuleClosedNotification(MinWeighOnline_ModuleClosed);
        }

        /// <summary>
        /// Open a service report
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void FileOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            // The report is saved or discarded before anything is reset. Cancelling the save
            // leaves the current session untouched.
            if (!CheckOpenModule(false)) return;
            if (!SaveServiceReportIfModified()) return;

            // The device, report and application state are all cleared before the dialog opens.
            // Cancelling the dialog still leaves an empty session.
            DeviceManager.Instance.Reset();
            this.statusConnection.Enabled = false;

            ServiceReport.Reset();
            LarsApplication.Instance.Reset();

            //Update the status bar
            UpdateStatusBarStrings();

            //Retrieve a report
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Service report (*.xml)|*.xml;|All files (*.*)|*.*";
            openFileDialog.Title = "Open";
            // A missing file name is not rejected by the dialog. It is left to
            // OpenServiceReportFile to handle.
            openFileDialog.CheckFileExists = false;
            openFileDialog.InitialDirectory = System.IO.Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport");

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // A report opened from a file is view-only. Tolerance editing is turned off and
                // read-only mode is set.
                allowEditTolerances = false;

                ShowItemsOnLevel();
                ServiceReport.Instance.OpenServiceReportFile(openFileDialog.FileName);

                readOnlyMode = true;
            }

            statusMode.Caption = "Mode:";
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            RestoreWindow();
        }

        private void TestWeighComRepeatability_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckOpenModule()) return;
            if (!PrepareDeviceInfoForTests()) return;

            ShowModule(new Modules.WeighComRepeatabilityABA(), "{0}: Repeatability ABA;testPage");
        }

        private void WorkflowPanel_ClosingPanel(object sender, EventArgs e)
        {
            // This overload lets the list's Close button go through the same can-close logic as
            // the dock panel's own close.
            WorkflowPanel_ClosingPanel(sender, new DevExpress.XtraBars.Docking.DockPanelCancelEventArgs(workflowPanel));
        }

        private void WorkflowFinished(object sender, EventArgs e)
        {
            AddWorkflowToServiceReport();
        }

        private void WorkflowPanel_ClosingPanel(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            if (workflowList.CanClose())
            {
                AddWorkflowToServiceReport();

                // The list may already have been removed from its parent, for example by
                // RefreshWorkflowDisplay, so Parent can be null here.
                if (workflowList.Parent != null)
                {
                    workflowList.Parent.Controls.Clear();
                }

                workflowPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                reconnectTimer.Stop();

                workflowIsActive = false;

            }
            else
                e.Cancel = true; // workflow step cannot be left.
        }

        private void TestComparatorRepeatabilityABA_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive()) return;
            if (!CheckOpenModule()) return;
            if (!PrepareDeviceInfoForTests()) return;

            ShowModule(new Modules.WeighComRepeatabilityABA(), "{0}: Repeatability ABA;testPage");
            // Both repeatability items open the same ABA module. Only this one also opens the
            // balance display for OEM devices.
            OpenBalanceDisplayIfOEM();
        }
    }

}
