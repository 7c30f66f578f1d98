/*
 * Shows and hides the module and device-interface tab pages, and handles ribbon clicks for skill
 * level, user/service mode switching, the calibration motor, doors, quick connect and saving the
 * service report. ShowModule first asks CheckOpenModule whether the current module may be left. It
 * then swaps the control kept in lastModuleShown inside panelModule, sets a help reference from
 * the module's exact type and selects pageModule. Motor and door actions follow one sequence:
 * StartService on LarsApplication, attach an anonymous ServiceNotify handler, then Execute. When a
 * final state arrives, the handler detaches every ServiceNotify subscriber and ends the service.
 * Mode switching runs a two-panel wizard in a modal dialog, then refreshes the status bar and the
 * ribbon items through ShowItemsOnLevel.
 */
using System;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Devices;

namespace LARSII
{
    partial class MainForm
    {
        /// <summary>
        /// Creates the device interface module only on the first call and reuses it afterwards, so
        /// its ModuleClosed handler is attached once and translation runs once. Every call,
        /// including the first, then makes pageDeviceInterface visible and selects it.
        /// </summary>
        private void ShowDeviceInterfacePage()
        {
            // Check if user interface is created once.
            if (deviceInterfaceModule == null)
            {
                deviceInterfaceModule = new Modules.DeviceInterface();
                deviceInterfaceModule.ModuleClosed += new ModuleClosedNotification(DeviceInterface_ModuleClosed);

                // Layout is suspended while the control is added, docked and translated, so the
                // panel lays itself out once at ResumeLayout instead of after each change.
                panelDeviceInterface.SuspendLayout();
                panelDeviceInterface.Controls.Add(deviceInterfaceModule);
                deviceInterfaceModule.Dock = DockStyle.Fill;
                // Translation runs after the module is in the panel, so it covers the module's
                // whole control tree as it will be displayed.
                LARSII.Language.LanguageHelper.TranslateControls(deviceInterfaceModule);
                panelDeviceInterface.ResumeLayout();
            }
            // HideDeviceInterface only clears PageVisible, so the module created above stays in
            // its panel and appears again here unchanged.
            this.pageDeviceInterface.PageVisible = true;
            this.tabContent.SelectedTabPage = pageDeviceInterface;
        }

        /// <summary>
        /// Returns null and changes nothing when CheckOpenModule refuses to leave the current
        /// module. Otherwise it removes the previous control, sets the help reference, adds and
        /// translates the new module, and selects pageModule. The result is the module cast with
        /// as, so it is also null when the shown control does not implement ILarsModule, even
        /// though it has been displayed.
        /// </summary>
        private ILarsModule ShowModule(Control module, string title)
        {
            // Handle module change requests.
            if (!CheckOpenModule())
                return null;

            // Remove last module.
            if (lastModuleShown != null)
            {
                // The previous control is only taken out of the panel, not disposed, and
                // lastModuleShown is overwritten further down.
                panelModule.Controls.Remove(lastModuleShown);
            }

            // GetType() equality matches only the exact runtime type, so a subclass of a listed
            // module falls through to the default help reference at the end. A
            // DryerFunctionsModule hits a branch that sets nothing, so it keeps whatever help
            // reference was active before it.
            if (module.GetType() == typeof(Modules.AdjustEccentricity))
            {
                Language.LanguageHelper.HelpReference = "lars4z08.htm";
            }
            else if (module.GetType() == typeof(Modules.AdjustFine))
            {
                Language.LanguageHelper.HelpReference = "lars17p0.htm";
            }
            else if (module.GetType() == typeof(Modules.AdjustLinGeneral))
            {
                Language.LanguageHelper.HelpReference = "lars7n8l.htm";
            }
            else if (module.GetType() == typeof(Modules.AdjustStandard))
            {
                Language.LanguageHelper.HelpReference = "lars252q.htm";
            }
            else if (module.GetType() == typeof(Modules.BatteryExpire))
            {
                // BatteryExpire, LastServiceDate, NextServiceDate, ServiceProvider and
                // WriteServiceDataModule all share this one help reference.
                Language.LanguageHelper.HelpReference = "lars5qpg.htm";
            }
            else if (module.GetType() == typeof(Modules.CellData) || module.GetType() == typeof(Modules.TigrisCellData))
            {
                // Two module types map to one help page here, the only branch testing two types in
                // one condition.
                Language.LanguageHelper.HelpReference = "lars86sw.htm";
            }
            else if (module.GetType() == typeof(Modules.ClearUserPassword))
            {
                Language.LanguageHelper.HelpReference = "lars8j05.htm";
            }
            else if (module.GetType() == typeof(Modules.DeviceHistory))
            {
                Language.LanguageHelper.HelpReference = "lars9tcz.htm";
            }
            else if (module.GetType() == typeof(Modules.DeviceInterface))
            {
                Language.LanguageHelper.HelpReference = "lars4ysz.htm";
            }
            else if (module.GetType() == typeof(DownDataForm))
            {
                // DownDataForm is matched without the Modules prefix, unlike the other types in
                // this chain.
                Language.LanguageHelper.HelpReference = "larscelldl.htm";
            }
            else if (module.GetType() == typeof(Modules.DryerFunctionsModule))
            {
            }
            else if (module.GetType() == typeof(Modules.FlashLoaderModule))
            {
                Language.LanguageHelper.HelpReference = "lars7hwz.htm";
            }
            else if (module.GetType() == typeof(Modules.InclinationSensor))
            {
                Language.LanguageHelper.HelpReference = "lars9fg9.htm";
            }
            else if (module.GetType() == typeof(Modules.InternalWeight))
            {
                Language.LanguageHelper.HelpReference = "lars7egj.htm";
            }
            else if (module.GetType() == typeof(Modules.LastServiceDate))
            {
                Language.LanguageHelper.HelpReference = "lars5qpg.htm";
            }
            else if (module.GetType() == typeof(Modules.FlashLoaderModule))
            {
                Language.LanguageHelper.HelpReference = "lars7hwz.htm";
            }
            else if (module.GetType() == typeof(Modules.MinWeighModule))
            {
                // MinWeighModule and MinWeighOffline point to the same help page.
                Language.LanguageHelper.HelpReference = "lars7ca1.htm";
            }
            else if (module.GetType() == typeof(Modules.MinWeighOffline))
            {
                Language.LanguageHelper.HelpReference = "lars7ca1.htm";
            }
            else if (module.GetType() == typeof(Modules.MinWeightActivate))
            {
                Language.LanguageHelper.HelpReference = "lars6oft.htm";
            }
            else if (module.GetType() == typeof(Modules.NextServiceDate))
            {
                Language.LanguageHelper.HelpReference = "lars5qpg.htm";
            }
            else if (module.GetType() == typeof(Modules.SerialNumber))
            {
                Language.LanguageHelper.HelpReference = "lars3rce.htm";
            }
            else if (module.GetType() == typeof(Modules.ServiceProvider))
            {
                Language.LanguageHelper.HelpReference = "lars5qpg.htm";
            }
            else if (module.GetType() == typeof(Modules.SystemNumbersModule))
            {
                Language.LanguageHelper.HelpReference = "lars5rjr.htm";
            }
            else if (module.GetType() == typeof(Modules.Temperature))
            {
                Language.LanguageHelper.HelpReference = "lars4vky.htm";
            }
            else if (module.GetType() == typeof(Modules.Terminal))
            {
                Language.LanguageHelper.HelpReference = "lars6t16.htm";
            }
            else if (module.GetType() == typeof(Modules.TestEccentricity))
            {
                Language.LanguageHelper.HelpReference = "lars9x8a.htm";
            }
            else if (module.GetType() == typeof(Modules.TestLinearityAbsolute))
            {
                Language.LanguageHelper.HelpReference = "lars73qr.htm";
            }
            else if (module.GetType() == typeof(Modules.TestLinearityDifferential))
            {
                Language.LanguageHelper.HelpReference = "lars10ry.htm";
            }
            else if (module.GetType() == typeof(Modules.TestRepeatability))
            {
                Language.LanguageHelper.HelpReference = "lars1ni0.htm";
            }
            else if (module.GetType() == typeof(Modules.TestSensitivity))
            {
                Language.LanguageHelper.HelpReference = "lars608o.htm";
            }
            else if (module.GetType() == typeof(Modules.TypeDefinition))
            {
                Language.LanguageHelper.HelpReference = "lars7jlj.htm";
            }
            else if (module.GetType() == typeof(Modules.UserConfiguration))
            {
                Language.LanguageHelper.HelpReference = "lars2hip.htm";
            }
            else if (module.GetType() == typeof(Modules.WeighComRepeatabilityABA))
            {
                // WeighComRepeatabilityABA shares the help page of TestRepeatability.
                Language.LanguageHelper.HelpReference = "lars1ni0.htm";
            }
            else if (module.GetType() == typeof(Modules.WeighModuleCombiAdjustment))
            {
                Language.LanguageHelper.HelpReference = "lars8wvt.htm";
            }
            else if (module.GetType() == typeof(Modules.WriteServiceDataModule))
            {
                Language.LanguageHelper.HelpReference = "lars5qpg.htm";
            }
            else
                Language.LanguageHelper.SetHelpReferenceToDefault();

            // lastModuleShown and moduleTitle keep the module and the unformatted title. The
            // parameter title is then reused to hold the formatted text used for display.
            lastModuleShown = module;
            moduleTitle = title;
            title = LARSII.Language.LanguageHelper.FormatNamesInResource(moduleTitle);

            panelModule.SuspendLayout();
            panelModule.Controls.Add(module);
            module.Dock = DockStyle.Fill;
            labelTitle.Text = title;

            // The cast requires every module passed to ShowModule to derive from ContainerControl.
            // A plain Control makes it throw after the control was already added to panelModule
            // and recorded in lastModuleShown.
            LARSII.Language.LanguageHelper.TranslateControls((ContainerControl)module);

            // The tab keeps only the text after the first colon, trimmed: "Test: Repeatability"
            // becomes "Repeatability". With no colon, IndexOf returns -1, so Substring(0) keeps
            // the whole title.
            pageModule.Text = title.Substring(title.IndexOf(':') + 1).Trim();

            panelModule.ResumeLayout();

            this.pageModule.PageVisible = true;
            this.tabContent.SelectedTabPage = pageModule;
            // The as cast never throws; callers must handle a null result both for a refused
            // module change and for a module without ILarsModule.
            return module as ILarsModule;
        }

        /// <summary>
        /// Hides the page but keeps deviceInterfaceModule alive in its panel, so
        /// ShowDeviceInterfacePage can bring it back without recreating it. The help reference
        /// returns to the default.
        /// </summary>
        public void HideDeviceInterface()
        {
            this.pageDeviceInterface.PageVisible = false;
            Language.LanguageHelper.SetHelpReferenceToDefault();
        }

        /// <summary>
        /// Hide Module Tab Page
        /// </summary>
        public void HideModule()
        {
            // Only hides the page and resets help. lastModuleShown keeps its reference, so the
            // next ShowModule call removes it from panelModule before adding the new module.
            this.pageModule.PageVisible = false;
            this.pageModule.Controls.Remove(lastModuleShown);
            Language.LanguageHelper.SetHelpReferenceToDefault();
        }

        #region Level 

        /// <summary>
        /// Level Basic
        /// </summary>
        private void LevelUIBasic_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The three level buttons act as one exclusive group: a click clears Down on the other
            // two and leaves the clicked button's own state untouched. The skill level goes to
            // ShowItemsOnLevel as an int cast from the SkillSet enum.
            this.levelUIStandard.Down = false;
            this.levelUIExpert.Down = false;
            ShowItemsOnLevel((int)PRIRONOR.Lars.Core.DSMTools.SkillSet.Basic);
        }

        /// <summary>
        /// Level Standard
        /// </summary>
        private void LevelUIStandard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same pattern as the Basic handler, with Standard as the level passed on.
            this.levelUIBasic.Down = false;
            this.levelUIExpert.Down = false;
            ShowItemsOnLevel((int)PRIRONOR.Lars.Core.DSMTools.SkillSet.Standard);
        }

        /// <summary>
        /// Level Expert
        /// </summary>
        private void LevelUIExpert_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same pattern, passing Expert.
            this.levelUIBasic.Down = false;
            this.levelUIStandard.Down = false;
            ShowItemsOnLevel((int)PRIRONOR.Lars.Core.DSMTools.SkillSet.Expert);
        }

        /// <summary>
        /// Level All
        /// </summary>
        private void BarButtonItem73_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Clears all three level buttons, because SkillSet.Special has no button of its own
            // among them.
            this.levelUIBasic.Down = false;
            this.levelUIStandard.Down = false;
            this.levelUIExpert.Down = false;
            ShowItemsOnLevel((int)PRIRONOR.Lars.Core.DSMTools.SkillSet.Special);
        }

        #endregion

        #region Event Handler Functions

        /// <summary>
        /// Home -> Service Task -> Switch Mode
        /// </summary>
        private void HomeSwitchMode_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // true asks HomeSwitchMode to toggle between modes rather than keep the current one.
            HomeSwitchMode(true);
        }

        /// <summary>
        /// Toggle or set mode.
        /// </summary>
        /// <param name="toggle">true: Toggle mode, false: keep mode</param>
        private void HomeSwitchMode(bool toggle)
        {
            // preserveData becomes true only when the user answers No. It is passed negated to
            // SwitchModeModule, and it also skips adding begin information to the report at the
            // end.
            bool preserveData = false;
            // All three checks run before the report question, so no dialog appears while a
            // workflow is active, without a device, or when the open module refuses to close.
            if (CheckIfWorkflowIsActive())
                return;

            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            // Yes leaves the report as it is and preserveData false. No resets the report first
            // and sets preserveData true. Cancel returns before any wizard is built.
            DialogResult appendAnswer = DevExpress.XtraEditors.XtraMessageBox.Show(this, "Do you want to append the Service Report?", Language.LanguageHelper.LarsII, MessageBoxButtons.YesNoCancel);
            if (appendAnswer == DialogResult.Cancel)
                return;
            else if (appendAnswer == DialogResult.Yes)
            {
            }
            else if (appendAnswer == DialogResult.No)
            {
                ServiceReport.Reset();
                preserveData = true;
            }

            // Create a new wizard interface.
            IdentifyDeviceAndGetData configureDevice = new IdentifyDeviceAndGetData();
            // Panels run in the order they are added: SwitchModeModule first, then GetDataModule
            // reads data for the resulting mode.
            Wizard.WizardController wizCtrl = new Wizard.WizardController();
            wizCtrl = new LARSII.Wizard.WizardController();
            wizCtrl.SetForm(configureDevice);
            // The third argument is true after Yes and false after No.
            wizCtrl.AddPanel(new Modules.SwitchModeModule(wizCtrl, toggle, !preserveData));
            wizCtrl.AddPanel(new Modules.GetDataModule(wizCtrl));

            // Start wizard
            wizCtrl.StartWizard();
            // ShowDialog throws on a form that is already visible, so Visible is cleared after
            // StartWizard and before the modal call. ShowDialog then blocks until the dialog
            // closes, so the code below sees the result of both panels.
            configureDevice.Visible = false;
            configureDevice.ShowDialog(this);   // Perform all actions

            // With a current device, the balance type caption gets the device type name appended.
            // Without one, both status captions fall back to their plain text and the interface is
            // closed.
            if (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice != null)
            {
                string balanceType = PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.GetDeviceTypeName();

                // Update Status Bar:
                this.statusBalanceType.Caption = Language.LanguageHelper.GetCaption(statusBalanceType.Name) + balanceType;
            }
            else
            {
                // Update Mode Bar:
                this.statusBalanceType.Caption = Language.LanguageHelper.GetCaption(statusBalanceType.Name);
                // The mode caption is a fixed literal here rather than a caption looked up through
                // LanguageHelper.
                this.statusMode.Caption = "Mode:";
                PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CloseInterface();
            }

            // Update service mode.
            ShowItemsOnLevel();

            // Begin information is added only on the Yes path, where the existing report was kept.
            // After No, the report was reset and gets no begin entry here.
            if (!preserveData)
            {
                PRIRONOR.DevicePackage.Kernel.DataItem addBeginInfo = new PRIRONOR.DevicePackage.Kernel.DataItem(PRIRONOR.DevicePackage.Kernel.DataID.BeginInformation);
                ServiceReport.Instance.Update(addBeginInfo);
            }

        }

        /// <summary>
        /// Debug information to see all visible controls that can get triggered.
        /// </summary>
        private void ListAvailableMenu()
        {
            // Writes a text file under C:\Lars_II listing every visible ribbon group and item,
            // followed by the visible status bar items. The file name is built from device type,
            // mode, user level and a local timestamp. If building it fails, for example with no
            // current device, a fallback name is used and the file starts with a no-device line.
            System.IO.TextWriter w = null;
            // lastGroup is reset so that ListSubMenu writes the first page heading again in this
            // new file.
            lastGroup = string.Empty;

            string filenameStr = string.Empty;
            // Local time formatted as yyyyMMdd-HHmmss. It is computed before the try, so the
            // fallback file name below can use it as well.
            string dateFormat = string.Format("{0}", DateTime.UtcNow.ToLocalTime().ToString("yyyyMMdd-HHmmss"));

            try
            {
                // Try to get device status.
                filenameStr += PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.MasterDeviceType + "_";
                // With a device connected in service mode at Expert level, the name before
                // escaping reads <type>_Service_Expert-<timestamp>.
                filenameStr += (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.ServiceModeStatus ? "Service" : "User") + "_";

                string level = string.Empty;
                // A User_Level other than Basic, Standard or Expert, such as Special, leaves level
                // empty and gives a name like <type>_User_-<timestamp>.
                switch (LARSII.Properties.Settings.Default.User_Level)
                {
                    case (int)PRIRONOR.Lars.Core.DSMTools.SkillSet.Basic:
                        level = "Basic";
                        break;
                    case (int)PRIRONOR.Lars.Core.DSMTools.SkillSet.Standard:
                        level = "Standard";
                        break;
                    case (int)PRIRONOR.Lars.Core.DSMTools.SkillSet.Expert:
                        level = "Expert";
                        break;
                }

                filenameStr += level;
                filenameStr += "-" + dateFormat;

                // Escape all invalid file characters.
                filenameStr = Utilities.ConvertToSafeFileName(filenameStr);

                // The writer is opened by the last statement of the try, so any earlier failure
                // leaves w null. Encoding.Default writes in the system's ANSI code page.
                w = new System.IO.StreamWriter(@"C:\Lars_II\" + filenameStr + ".txt", false, System.Text.Encoding.Default);
            }
            catch
            {
                // The writer is assigned by the try's final statement, so reaching this catch
                // means it was never opened and the fallback name is used. If this constructor
                // also throws, the exception leaves the method.
                if (w == null)  // Preserve writer if opened before exception was thrown
                    w = new System.IO.StreamWriter(@"C:\Lars_II\ListAvailableMenu-" + dateFormat + ".txt", false, System.Text.Encoding.Default);

                w.WriteLine("*** no device connected ***");
            }

            // Pages are listed in a fixed order and only while visible; each group's own Visible
            // flag is checked again inside ListSubMenu.
            try
            {
                // Listing all visible controls according to the current mode.
                if (this.homePage.Visible)
                {
                    ListSubMenu(w, this.homePageClipboard);
                    ListSubMenu(w, this.homePageDevice);
                }
                if (this.workflowPage.Visible)
                {
                    ListSubMenu(w, this.workflowPageTasks);
                }
                if (this.maintainPage.Visible)
                {
                    ListSubMenu(w, this.maintainPageModify);
                    ListSubMenu(w, this.maintainPageAddOns);
                }
                if (this.dataPage.Visible)
                {
                    ListSubMenu(w, this.dataPageModify);
                    ListSubMenu(w, this.dataPageAnalyzer);
                    ListSubMenu(w, this.dataToleranceProfileBlock);
                }
                if (this.adjustPage.Visible)
                {
                    ListSubMenu(w, this.adjustPageTasks);
                }
                if (this.testPage.Visible)
                {
                    ListSubMenu(w, this.testPageTasks);
                    ListSubMenu(w, this.testPageMinWeigh);
                    ListSubMenu(w, this.testPageUSP41);
                    ListSubMenu(w, this.ribbonPageComparators);
                    ListSubMenu(w, this.testPageCommands);
                    ListSubMenu(w, this.testPageFireFox);
                }
                if (this.toolsPage.Visible)
                {
                    ListSubMenu(w, this.toolsPageConfiguration);
                    ListSubMenu(w, this.toolsWeightSet);
                    ListSubMenu(w, this.toolsPageAutoUpdate);
                }
                if (this.manualOperationsPage.Visible)
                {
                    ListSubMenu(w, this.manualOps);
                }
                if (this.manualAdjustmentPage.Visible)
                {
                    ListSubMenu(w, this.AxisAdjustment);
                }

                // Status bar items count only with BarItemVisibility.Always. Any other visibility
                // value leaves them out of the list.
                if (this.statusCalibrationMotorDown.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    w.WriteLine("        " + "Calibration Motor Down");
                }
                if (this.statusCalibrationMotorUp.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    w.WriteLine("        " + "Calibration Motor Up");
                }
                if (this.statusDoorOpen.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    w.WriteLine("        " + "Door Open");
                }
                if (this.statusDoorClose.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    w.WriteLine("        " + "Door Close");
                }
                if (this.statusDoorOpenLeft.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    w.WriteLine("        " + "Door Open Left");
                }
                if (this.statusDoorOpenRight.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    w.WriteLine("        " + "Door Open Right");
                }
                if (this.statusDoorOpenTop.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    w.WriteLine("        " + "Door Open Top");
                }
                if (this.statusDeviceInterface.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    w.WriteLine("        " + "Device Interface");
                }
                if (this.statusDownloadData.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    w.WriteLine("        " + "Download Data");
                }

                // The writer is closed on both paths. An exception while listing stops the listing
                // early, but lines already written stay in the file.
                w.Close();
            }
            catch
            {
                w.Close();
            }
        }

        /// <summary>
        /// Export all menu items visible for the given ribbon page.
        /// </summary>
        /// <param name="writer">Stream writer.</param>
        /// <param name="ribbonPageGroup">Ribbon page group.</param>
        private void ListSubMenu(System.IO.TextWriter writer, DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup)
        {
            // Invisible groups are skipped entirely. The page heading is written only when it
            // differs from lastGroup, so two groups of one page listed in a row give one heading
            // line followed by two group lines.
            if (ribbonPageGroup.Visible)
            {
                if (lastGroup != ribbonPageGroup.Page.Text)
                {
                    lastGroup = ribbonPageGroup.Page.Text;
                    writer.WriteLine(ribbonPageGroup.Page.Text);
                }

                // Control is visible, write it to the list.
                writer.WriteLine("    " + ribbonPageGroup.Text);

                // Entries that are not a BarItemLink are skipped. Indentation shows depth: four
                // spaces for a group, eight for its items and twelve for sub-menu entries.
                foreach (object entry in ribbonPageGroup.ItemLinks)
                {
                    if (entry is DevExpress.XtraBars.BarItemLink)
                    {
                        DevExpress.XtraBars.BarItemLink link = (DevExpress.XtraBars.BarItemLink)entry;

                        if (link.Item.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                        {
                            // Control is visible, write it to the list.
                            writer.WriteLine("        " + link.Item.Caption);
                        }

                        // Check all subitems that have been added.
                        if (link.Item is DevExpress.XtraBars.BarSubItem)
                        {
                            // A sub-menu's entries are listed only when the sub-menu itself is
                            // Always visible, and only one level deep. Entries that are sub-menus
                            // themselves are not opened further.
                            DevExpress.XtraBars.BarSubItem sub = (DevExpress.XtraBars.BarSubItem)link.Item;
                            if (sub.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                            {
                                foreach (DevExpress.XtraBars.BarItemLink sublink in sub.ItemLinks)
                                {
                                    if (sublink.Item.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                                    {
                                        // Control is visible, write it to the list.
                                        writer.WriteLine("            " + sublink.Item.Caption);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update mode submenu items.
        /// </summary>
        /// <param name="Mode">Mode (User/Service).</param>
        private bool HomeSwitchMode(PRIRONOR.Lars.Core.LarsServiceId Mode)
        {
            // Sets an explicit user or service mode without the report question. It returns false
            // only for any other Mode or when the device or module checks fail; once the wizard
            // has run, both branches below set true. Unlike HomeSwitchMode(bool), it skips the
            // workflow check, does not close the interface when no device remains and adds no
            // begin information.
            bool ret = false;

            if (Mode != PRIRONOR.Lars.Core.LarsServiceId.UserMode && Mode != PRIRONOR.Lars.Core.LarsServiceId.ServiceMode)
                return ret;

            if (!CheckCurrentDevice() || !CheckOpenModule())
                return ret;

            // Create a new wizard interface.
            IdentifyDeviceAndGetData configureDevice = new IdentifyDeviceAndGetData();
            Wizard.WizardController wizCtrl = new Wizard.WizardController();
            wizCtrl = new LARSII.Wizard.WizardController();
            wizCtrl.SetForm(configureDevice);
            // SwitchModeModule receives the target mode itself instead of a toggle flag and a
            // report flag.
            wizCtrl.AddPanel(new Modules.SwitchModeModule(wizCtrl, Mode));
            wizCtrl.AddPanel(new Modules.GetDataModule(wizCtrl));

            // Start wizard
            wizCtrl.StartWizard();
            // Same modal sequence as in HomeSwitchMode(bool): the form is hidden before
            // ShowDialog, which returns only when the wizard closes it.
            configureDevice.Visible = false;
            configureDevice.ShowDialog(this);   // Perform all actions

            if (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice != null)
            {
                string balanceType = PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.GetDeviceTypeName();

                // Update Status Bar:
                this.statusBalanceType.Caption = Language.LanguageHelper.GetCaption(statusBalanceType.Name) + balanceType;

                ret = true;
            }
            else
            {
                // Update Mode Bar:
                this.statusBalanceType.Caption = Language.LanguageHelper.GetCaption(statusBalanceType.Name);
                // The return value is true here as well, so a caller cannot tell from it whether a
                // device is still present after the switch.
                this.statusMode.Caption = "Mode:";

                ret = true;
            }

            // Update service mode.
            ShowItemsOnLevel();

            return ret;
        }

        /// <summary>
        /// Move calibration motor down.
        /// </summary>
        private void TestCalibrationMotorDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // CalibrationMotorDown repeats this workflow check itself, so both entry points are
            // guarded even if called directly.
            if (CheckIfWorkflowIsActive())
                return;

            CalibrationMotorDown(true);
        }

        /// <summary>
        /// Move calibration motor up.
        /// </summary>
        private void TestCalibrationMotorUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckIfWorkflowIsActive())
                return;

            // false selects CalMotorUp inside CalibrationMotorDown.
            CalibrationMotorDown(false);
        }

        /// <summary>
        /// Handle calibration motor.
        /// </summary>
        /// <param name="down">Down (true) / Up (false).</param>
        private void CalibrationMotorDown(bool down)
        {
            // Returns early while a workflow is active, while a motor request is still running, or
            // when the device or module checks fail. calMotorDownIsRunning is set only after all
            // checks pass, so a refused check leaves it false.
            if (CheckIfWorkflowIsActive())
                return;

            if (calMotorDownIsRunning)
                return;

            if (!CheckCurrentDevice() || !CheckOpenModule())
                return;

            // Ensure that the next action is not issued before the running action is over.
            calMotorDownIsRunning = true;

            // One method serves both directions; the flag only picks the service id that is sent.
            PRIRONOR.Lars.Core.LarsServiceId id = down ? PRIRONOR.Lars.Core.LarsServiceId.CalMotorDown : PRIRONOR.Lars.Core.LarsServiceId.CalMotorUp;

            // The handler is attached between StartService and Execute, so it is in place before
            // the request goes out.
            PRIRONOR.DevicePackage.Kernel.Activity menuActivity = PRIRONOR.Lars.Core.LarsApplication.Instance.StartService(this, id);
            // The anonymous handler stays subscribed across intermediate notifications and returns
            // true for every state.
            PRIRONOR.Lars.Core.LarsApplication.Instance.ServiceNotify += delegate(object mySender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs myE)
            {
                switch (myE.Result.State)
                {
                    case PRIRONOR.DevicePackage.Kernel.ActivityEventState.DataUpdateComplete:
                        // DataUpdateComplete switches to the wait cursor; every state other than
                        // this one and the two final states is ignored.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        break;

                    case PRIRONOR.DevicePackage.Kernel.ActivityEventState.ExecuteFault:
                    case PRIRONOR.DevicePackage.Kernel.ActivityEventState.ExecuteSuccessful:
                        try
                        {
                            // Fault and success share the same cleanup. Only the message at the
                            // end depends on which of the two arrived.
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            // Cleanup
                            Delegate[] invocationList = PRIRONOR.Lars.Core.LarsApplication.Instance.GetServiceNotifyInvocationList();
                            if (invocationList != null)
                            {
                                foreach (Delegate delg in invocationList)
                                {
                                    PRIRONOR.Lars.Core.LarsApplication.Instance.ServiceNotify -= delg as PRIRONOR.Lars.Core.ServiceNotification;
                                }
                            }
                            // menuActivity is the captured local, so clearing it means a later
                            // final notification reaching this handler will not end the service a
                            // second time.
                            if (menuActivity != null)
                            {
                                PRIRONOR.Lars.Core.LarsApplication.Instance.EndCurrentService();
                                menuActivity = null;
                            }

                            // Unlock next action
                            calMotorDownIsRunning = false;

                            // Show if data failed (do at end)
                            if (myE.Result.State == PRIRONOR.DevicePackage.Kernel.ActivityEventState.ExecuteFault)
                            {
                                // The error message comes after unsubscribing and unlocking, so
                                // neither the lock nor the handler is held while the modal box is
                                // open.
                                DevExpress.XtraEditors.XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("msgErrorNotExecute"), LARSII.Language.LanguageHelper.LarsII);
                            }
                        }
                        catch
                        {
                            // Cleanup
                            Delegate[] invocationList = PRIRONOR.Lars.Core.LarsApplication.Instance.GetServiceNotifyInvocationList();
                            // Any exception in the cleanup or the message box leads here. The same
                            // cleanup is repeated and the lock released, so the motor buttons are
                            // not left blocked; the exception itself is swallowed.
                            if (invocationList != null)
                            {
                                foreach (Delegate delg in invocationList)
                                {
                                    PRIRONOR.Lars.Core.LarsApplication.Instance.ServiceNotify -= delg as PRIRONOR.Lars.Core.ServiceNotification;
                                }
                            }
                            if (menuActivity != null)
                            {
                                PRIRONOR.Lars.Core.LarsApplication.Instance.EndCurrentService();
                                menuActivity = null;
                            }

                            // Unlock next action
                            calMotorDownIsRunning = false;
                        }
                        break;
                }

                return true;
            };

            // Execute sends the request; results come back only through the handler above, which
            // also releases calMotorDownIsRunning.
            menuActivity.Execute();  // Send askID
        }

        /// <summary>
        /// Open door.
        /// </summary>
        private void DoorOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes no position, so the argument-less Execute is used unless an activity takes
            // over door handling.
            DoorOpen(true);
        }

        /// <summary>
        /// Close door.
        /// </summary>
        private void DoorClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same as the open handler, with open set to false.
            DoorOpen(false);
        }

        /// <summary>
        /// Open/close door.
        /// </summary>
        private void DoorOpen(bool open, int? position)
        {
            // Only the device check runs unconditionally. CheckOpenModule is reached only when a
            // module page is visible, the running activity does not handle doors, and the shown
            // module is not MinWeighOffline.
            if (!CheckCurrentDevice())
                return;

            // When a module page is open and the running activity implements ISupportManualDoor,
            // the request goes to that activity and no door service is started.
            if (pageModule.PageVisible)
            {
                // Check if running activity is ready to be responsible of handling manual door handling.
                PRIRONOR.Lars.Core.ISupportManualDoor support = PRIRONOR.Lars.Core.LarsApplication.Instance.Activity as PRIRONOR.Lars.Core.ISupportManualDoor;
                if (support != null)
                {
                    // On Platforms.Polluks_Windows the position is forwarded, with null becoming
                    // 0. On other platforms the second argument is true and position is not used.
                    if (DeviceManager.Instance.GetDevicePlatform() == Platforms.Polluks_Windows)
                    {
                        support.SetPositionOfDraftShield(open, position ?? 0);
                        return;
                    }
                    else
                    {
                        support.SetPositionOfDraftShield(open, true);
                        return;
                    }
                }
                else if (lastModuleShown.Name != "MinWeighOffline")
                {
                    // CheckOpenModule(true) may refuse and end the request. For MinWeighOffline
                    // this check is skipped, so the module stays open while the door service runs.
                    if (!CheckOpenModule(true))
                        return;
                }
            }

            PRIRONOR.Lars.Core.LarsServiceId id = open ? PRIRONOR.Lars.Core.LarsServiceId.DoorOpen : PRIRONOR.Lars.Core.LarsServiceId.DoorClose;

            // Follows the same start, subscribe and execute sequence as CalibrationMotorDown,
            // without a running flag.
            PRIRONOR.DevicePackage.Kernel.Activity menuActivity = PRIRONOR.Lars.Core.LarsApplication.Instance.StartService(this, id);
            PRIRONOR.Lars.Core.LarsApplication.Instance.ServiceNotify += delegate(object mySender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs myE)
            {
                switch (myE.Result.State)
                {
                    case PRIRONOR.DevicePackage.Kernel.ActivityEventState.ExecuteFault:
                        // Abort, unsupported-command and unsupported-by-device errors show a
                        // door-specific message when MinWeighOffline is shown and the general
                        // failure message otherwise. NotReadyOrBusy and ERROR_NOT_IMPLEMENTED both
                        // show msgTOverTimeout; any other error shows nothing but still gets
                        // cleanup.
                        if (myE.Result.Error == PRIRONOR.DevicePackage.Kernel.ErrorCollection.ERROR_LARSCOMPROTOCOL_AbortSequence
                        || myE.Result.Error == PRIRONOR.DevicePackage.Kernel.ErrorCollection.ERROR_LARSCOMPROTOCOL_UnsupportedCommand
                        || myE.Result.Error == PRIRONOR.DevicePackage.Kernel.ErrorCollection.ERROR_LARSCOMPROTOCOL_UnsupportedByDevice)
                        {
                            if (lastModuleShown != null && lastModuleShown.Name == "MinWeighOffline")
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("ID_LARS_CANT_CONTROL_DOORS"), LARSII.Language.LanguageHelper.LarsII);
                            }
                            else
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("msgErrorNotExecute"), LARSII.Language.LanguageHelper.LarsII);
                            }
                        }
                        else if (myE.Result.Error == PRIRONOR.DevicePackage.Kernel.ErrorCollection.ERROR_LARSCOMPROTOCOL_NotReadyOrBusy)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("msgTOverTimeout"), LARSII.Language.LanguageHelper.LarsII);
                        }
                        else if (myE.Result.Error == PRIRONOR.DevicePackage.Kernel.ErrorCollection.ERROR_NOT_IMPLEMENTED)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("msgTOverTimeout"), LARSII.Language.LanguageHelper.LarsII);
                        }

                        // Cleanup
                        Delegate[] faultInvocationList = PRIRONOR.Lars.Core.LarsApplication.Instance.GetServiceNotifyInvocationList();
                        // Cleanup detaches every ServiceNotify subscriber and ends the current
                        // service, the same as on success.
                        foreach (Delegate del in faultInvocationList)
                        {
                            PRIRONOR.Lars.Core.LarsApplication.Instance.ServiceNotify -= del as PRIRONOR.Lars.Core.ServiceNotification;
                        }
                        PRIRONOR.Lars.Core.LarsApplication.Instance.EndCurrentService();
                        menuActivity = null;

                        break;

                    case PRIRONOR.DevicePackage.Kernel.ActivityEventState.ExecuteSuccessful:
                        // Cleanup
                        Delegate[] successInvocationList = PRIRONOR.Lars.Core.LarsApplication.Instance.GetServiceNotifyInvocationList();
                        // Success shows no message; it only detaches every ServiceNotify
                        // subscriber and ends the service.
                        foreach (Delegate del in successInvocationList)
                        {
                            PRIRONOR.Lars.Core.LarsApplication.Instance.ServiceNotify -= del as PRIRONOR.Lars.Core.ServiceNotification;
                        }
                        PRIRONOR.Lars.Core.LarsApplication.Instance.EndCurrentService();
                        menuActivity = null;
                        break;

                    // Intermediate states leave the handler attached until a final state arrives.
                    default:
                        break;
                }

                return true;
            };

            // For a nullable int, comparing with null and HasValue are the same test. For example,
            // the left-door button passes 2, which reaches Execute as its argument.
            if (position != null && position.HasValue)
            {
                menuActivity.Execute(position);  // Send askID, add door position as argument
            }
            else
            {
                menuActivity.Execute();  // Send askID
            }
        }

        private void DoorOpen(bool open)
        {
            // Used by the plain open and close buttons. The null position leads to the
            // argument-less Execute, or to 0 on the Polluks_Windows manual-door path.
            DoorOpen(open, null);
        }

        #region multifamily doors
        private void testDoorOpenLeft_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The left, right and top buttons pass positions 2, 1 and 3. The value reaches the
            // device unchanged, or SetPositionOfDraftShield when an activity handles doors on that
            // platform.
            DoorOpen(true, 2);
        }

        private void testDoorOpenRight_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DoorOpen(true, 1);
        }

        private void testDoorOpenTop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DoorOpen(true, 3);
        }

        #endregion

        #region Quick Connect Handling

        /// <summary>
        /// Quick Connect/Disconnect
        /// </summary>
        private void QuickConnectDisconnect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Checked in order: the device manager interface, then ModernTimesTest, then
            // GalileoInstance. The first one connected is disconnected; if none is connected, a
            // new connection is opened.
            if (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.Connected)
            {
                // Disconnect device.
                
				PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CloseInterface();
               
                // A reconnect is requested only when a device with a defined platform is current
                // after closing. The next connect then calls ReconnectToDevice.
                if (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice != null && PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.Platform != Platforms.Undefined)
                {
                    reconnectDeviceRequired = true;
                }
            }
            else if (PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected)
            {
                // These branches always request a reconnect. They disconnect their own link first
                // and then close the device manager interface.
                DisconnectInMotion();
                PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CloseInterface();
                reconnectDeviceRequired = true;
            }
            else if (GalileoInstance.Connected)
            {
                DisconnectGalileo();
                PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CloseInterface();
                reconnectDeviceRequired = true;
            }
            else
            {
                // Ensure that COM port is initialized before use.
                InitializeInterface();

                // Connect device.
                PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.OpenConnection();

                // A failed open shows a message and skips the reconnect below, so a pending
                // reconnect request is kept for the next connect.
                if (!PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.Connected)
                {
                    // The error text is the caption followed by the interface's ToString output.
                    string error = LARSII.Language.LanguageHelper.GetCaption("msgSerialPortFail") + PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.ToString();
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, error, Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The flag is cleared before ReconnectToDevice runs, so each disconnect leads to
                // one reconnect attempt, whatever its outcome.
                if (reconnectDeviceRequired)
                {
                    reconnectDeviceRequired = false;
                    ReconnectToDevice();
                }
            }
        }

        #endregion

        /// <summary>
        /// Saves service report to upload only folder
        /// </summary>
        private void SaveServiceReportToUploadOnly()
        {
            // The path is DataFolderRoot\ServiceReport\UploadOnly. CreateDirectory also creates
            // any missing parent folders.
            string path = System.IO.Path.Combine(PRIRONOR.Lars.Core.LarsApplication.DataFolderRoot, "ServiceReport", "UploadOnly");

            try
            {
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
            }
            catch (Exception exc)
            {
                // If the folder cannot be created, the error is logged and nothing is saved; the
                // report's FileName is left as it was.
                PRIRONOR.DevicePackage.Kernel.ErrorLogger.Instance.LogError("Error creating UploadOnly folder:" + exc.Message);
                return;
            }

            // FileName is set on the shared ServiceReport instance, so later saves of that
            // instance also go to UploadOnly unless FileName is assigned again.
            ServiceReport.Instance.FileName = System.IO.Path.Combine(path, ServiceReport.Instance.SuggestedFileName);
            ServiceReport.Instance.Save(); 
        }

        #endregion
    }
}
