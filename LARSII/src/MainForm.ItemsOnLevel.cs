/*
 * Applies a user skill level to the main form's ribbon. It saves the level, turns it into three
 * visibility values, and then runs a long chain of device rules that show or hide single bar items
 * and whole ribbon pages. The rules look at the current device's platform, base platform, type
 * name, device-name data item and service-mode status. The level sets show (Standard and above),
 * showEngineer (Expert and Special) and showRibbonPage, while showBasic is always Always. The
 * rules run in a fixed order, so a later assignment overwrites an earlier one, and each page or
 * group takes its visibility from its items as they stand when its check runs. pH meters take a
 * short path and return early; with no device or a virtual one, the device rules are skipped.
 */
using System;
using System.Windows.Forms;

using LARSII.Language;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns.Serialization;

using PRIRONOR.Workflow;

using PRIRONOR.ModernTimes;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices.Taurus;

using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.DSMTools;


using DevExpress.XtraBars;
using DevExpress.XtraWizard;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using System.Messaging;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Net.Sockets;
using System.IO.Compression;
using System.Management;
using System.Runtime.Serialization.Formatters;


namespace LARSII
{
	public partial class MainForm : RibbonForm
	{
        
        #region Execute of ribbon items

        /// <summary>
        /// Called with a SkillSet value cast to int; any value other than Standard, Expert or
        /// Special is handled as the basic level. The method returns nothing. Its whole effect is
        /// on the stored setting, the status caption, the level toggles and the Visibility or
        /// Visible of ribbon items, groups and pages. Most items are only switched in the branch
        /// that concerns them, so an item that no branch touches keeps the value it had before that
        /// point.
        /// </summary>
        private void ShowItemsOnLevel(int level) 
        {
            // save chown level
            if (IsDeviceANA())
            {
                // ANA devices store their level in a separate setting, so the level chosen for ANA
                // devices and the level for other devices are kept apart and never overwrite each
                // other.
                Properties.Settings.Default.User_Level_ANA = level;
            }
            else
            {
                Properties.Settings.Default.User_Level = level;
            }
            // The setting is saved before any ribbon item is touched, so the chosen level is
            // stored even if a later step throws.
            Properties.Settings.Default.Save();

            // show stays Never unless the level is Standard, Expert or Special, so items given
            // show are hidden at the basic level. For example, Standard sets show to Always but
            // leaves showEngineer at Never.
            BarItemVisibility show = BarItemVisibility.Never;
            // Only Expert and Special turn this on, so items given showEngineer appear at those
            // two levels only.
            BarItemVisibility showEngineer = BarItemVisibility.Never;
            // Only Expert and Special set this. It drives the Visible flag of workflowPageTasks
            // and dataPageAnalyzer, which take a bool rather than a BarItemVisibility.
            bool showRibbonPage = false;
            bool showTestRepeatabilityMenu = true;
            // Snapshot of the current device. It may be null, and the non-null, non-virtual check
            // before the device rules sends that case to the tolerance branch at the end. Later
            // code reads both this local and DeviceManager.Instance.CurrentDevice, and the two
            // refer to the same device while it is not changed during the call.
            Device device = DeviceManager.Instance.CurrentDevice;
            // Reused for every data-block lookup below. Each lookup overwrites it, so each check
            // must read it right after its own GetDataFromDataBlock call.
            DataItem dataItem = null;
            // Items assigned showBasic are shown at every level, including basic.
            BarItemVisibility showBasic = BarItemVisibility.Always;

            // Read once and used for prefix, suffix and exact matches such as "HR83", "MS" or an
            // ending of "/A". The "WMH" and "WXS"/"WXT" checks further down call GetDeviceTypeName
            // again instead of using this value.
            string currentType = DeviceManager.Instance.GetDeviceTypeName();

            // Picks the three visibility values and the status text from the level. For example,
            // Expert turns show, showEngineer and showRibbonPage all on, while any number that is
            // not one of the three named cases falls to default and leaves all three off.
            switch (level)
            {
                // items of the "standard" ribbon page of all devices
                case (int)SkillSet.Standard:
                    show = BarItemVisibility.Always;
                    // The number passed differs per level: 1 for basic, 2 for Standard, 3 for
                    // Expert and 4 for Special. All four branches pass the status item's own Name.
                    statusUserLevel.Caption = LanguageHelper.UseItemInCaption(statusUserLevel.Name, 2);
                    this.headerChangeUILevel.Hint = "Standard UI";

                    // The three toggles are kept in step by hand. Exactly one of them is pressed
                    // for basic, Standard and Expert.
                    this.levelUIStandard.Down = true;
                    this.levelUIBasic.Down = false;
                    this.levelUIExpert.Down = false;
                    break;

                // items of the "expert" ribbon page of all devices (Low actions)
                case (int)SkillSet.Expert:
                    showEngineer = BarItemVisibility.Always;				
                    showRibbonPage = true;
                    show = BarItemVisibility.Always;
                    statusUserLevel.Caption = LanguageHelper.UseItemInCaption(statusUserLevel.Name, 3);
                    this.headerChangeUILevel.Hint = "Expert UI";

                    this.levelUIStandard.Down = false;
                    this.levelUIBasic.Down = false;
                    this.levelUIExpert.Down = true;
                    break;

                // items of the "special" ribbon page of all devices (Engineer actions)
                case (int)SkillSet.Special:
                    showEngineer = BarItemVisibility.Always;
                    showRibbonPage = true;
                    show = BarItemVisibility.Always;
                    statusUserLevel.Caption = LanguageHelper.UseItemInCaption(statusUserLevel.Name, 4);
                    this.headerChangeUILevel.Hint = "Special UI";

                    // For Special, all three toggles are released. The status caption and the hint
                    // still name the level.
                    this.levelUIStandard.Down = false;
                    this.levelUIBasic.Down = false;
                    this.levelUIExpert.Down = false;
                    break;
                
                // items of the "basic" ribbon page of all devices (BEGINNER actions)
                default:
                    // The default branch leaves show, showEngineer and showRibbonPage at their
                    // starting values. So at this level only showBasic items and fixed Always
                    // assignments appear.
                    statusUserLevel.Caption = LanguageHelper.UseItemInCaption(statusUserLevel.Name, 1);
                    this.headerChangeUILevel.Hint = "Basic UI";

                    this.levelUIStandard.Down = false;
                    this.levelUIBasic.Down = true;
					this.levelUIExpert.Down = false;
                    break;
            }

            // Called after the level values are known and before every device rule. Any item set
            // later in this method overrides what this call set.
            InitMenuItems(show, showEngineer);

			// This runs before the device check, so these offline test items follow the
			// technician's report permissions even with no device or a virtual one.
			if (Technician.Instance.ServiceReportMinWeighAllowed || Technician.Instance.ServiceReportUSPAllowed)
			{
                // With either report permission, the min weigh items are shown at every level,
                // because showBasic is Always.
                testMinWeighOffline.Visibility = showBasic;
                testMinWeigh.Visibility = showBasic;
                // The page flag is copied from the item set just above. Because showBasic is
                // Always, the page ends up visible whenever this branch runs.
                this.testPageMinWeigh.Visible = this.testMinWeigh.Visibility == BarItemVisibility.Always;
			}

            if (Technician.Instance.ServiceReportUSP41Allowed)
            {
                // The USP41 items follow their own permission, independent of the two min weigh
                // permissions above.
                testUspOffline.Visibility = showBasic;
                testUSP41.Visibility = showBasic;
                this.testPageUSP41.Visible = this.testUSP41.Visibility == BarItemVisibility.Always;
            }

			// only if user logged in
            if (DeviceManager.Instance.CurrentDevice != null)
            {
                // LoadLV12 (manual off, critical error detected), feature in work
                maintainLoadLV12Software.Visibility = BarItemVisibility.Never;

                // Workflow for PhMeter
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.PhMeter)
                {
                    // pH meters get their own item set plus the tools items, then the method
                    // returns. The balance rules below, the later tools call and
                    // InitializeAvailableModulesForWorkflows are not reached on this path.
                    this.ShowItemsForPhMeter();
                    this.ShowToolsItems(showBasic,show,showEngineer);
                    statusDeviceInterface.Visibility = BarItemVisibility.Always;
                    this.statusDownloadData.Visibility = BarItemVisibility.Never;
                    this.homeBalanceDisplay.Visibility = BarItemVisibility.Never;
                    return;
                }
            }

            // Workflow for BalanceGroup
            // activate tasks workflow
            if (this.workflowPageTasks.ItemLinks.Count > 0)
            {
                // The tasks group is updated only when it has item links; an empty group keeps its
                // previous Visible value. When showRibbonPage is false (basic and Standard), a
                // group with links is hidden.
                this.workflowPageTasks.Visible = showRibbonPage;
            }
            if (this.workflowPageTasks.Visible)
            {
                // The workflow page is only switched on here, never off, so a hidden tasks group
                // leaves the page as it was.
                this.workflowPage.Visible = true;
            }
            // The device rules run only for a connected device that is not virtual. Any other case
            // goes to the else-if at the end, which handles only tolerances.
            if (device != null && !device.Virtual)
            {
                //Change BRiC Filter Mode 
                if (device.BasePlatform == Platforms.Bridge || device.BasePlatform == Platforms.Force)
                {
                    // The mode switch is shown at every level for both base platforms. Protect
                    // mode below is limited to Bridge and depends on service mode.
                    this.homeSwitchMode.Visibility = showBasic;

                    if (device.BasePlatform == Platforms.Bridge)
                    {
                        // Disable Protect for XBRIC 
                        if (DeviceManager.Instance.ServiceModeStatus)
                        {
                            // In service mode, protect mode follows show, so it appears from
                            // Standard upwards. Outside service mode it is hidden at every level.
                            this.homeProtectMode.Visibility = show;
                        }
                        else
                        {
                            this.homeProtectMode.Visibility = BarItemVisibility.Never;
                        }
                    }                           
                }

                // The last service date is offered for every base platform except TaurusScale. The
                // type rules further down can still hide it.
                if (device.BasePlatform != Platforms.TaurusScale)
                {
                    // not used by Taurus
                    this.maintainLastServiceDate.Visibility = showBasic;
                }

                //In all cases if next service data is NULL then we block functionality of use
                dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.NextServiceDate);
                // The next service date item is considered only when the device has that data
                // item. A null or NonExistent result leaves the item untouched.
                if (dataItem != null && dataItem.Status != DataItemState.NonExistent)
                {
                    dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DeviceName);
                    // dataItem now holds the device name, not the date. A name starting with "BF."
                    // or any platform other than XMSXPR shows the item, so on XMSXPR only "BF."
                    // names get it.
                    if (dataItem.Data != null && dataItem.Data.ToString().StartsWith("BF."))
                    {
                        this.maintainNextServiceDate.Visibility = showBasic;
                    }

                    //XMS Changes
                    if (device.Platform != Platforms.XMSXPR)
                    {
                        this.maintainNextServiceDate.Visibility = showBasic;
                    }
                }

                dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.BatteryExpiryDate);
                // Unlike the next service date check, this one needs both a non-null value and an
                // existing data item before the battery expiry item is shown.
                if (dataItem.Data != null && dataItem.Status != DataItemState.NonExistent)
                {
                    this.maintainBatteryExpDate.Visibility = showBasic;
                }

                if (device.BasePlatform == Platforms.Bridge)
                {
                    // Default language and service provider are offered on Bridge base platforms
                    // only, at every level.
                    this.maintainDefaultLanguage.Visibility = showBasic;
                    this.maintainServiceProvider.Visibility = showBasic;
                }

                if (device.BasePlatform == Platforms.Bridge)
                {
                    dataItem = device.GetDataFromDataBlock(DataID.DeviceName);
                    // Names starting with "FB" hide the admin password reset. Every other Bridge
                    // device shows it, including one with a null name.
                    if (dataItem.Data != null && dataItem.Data.ToString().StartsWith("FB"))
                    {
                        this.maintainPassResetAdmin.Visibility = BarItemVisibility.Never;
                    }
                    else
                    {
                        this.maintainPassResetAdmin.Visibility = showBasic;
                    }

                    //XMS Changes
                    if (device.Platform != Platforms.XMSXPR)
                    {
                        // The terminal reset is skipped on XMSXPR, while the bridge reset below is
                        // shown on every Bridge device.
                        this.maintainPassResetTerminal.Visibility = showBasic;
                    }
                    
                    this.maintainPassResetBridge.Visibility = showBasic;
                }

                if (device.BasePlatform == Platforms.Bridge && currentType.StartsWith("X"))
                {
                    // For Bridge types starting with "X", the service interval replaces the last
                    // and next service dates set above. This rule comes after those settings, so
                    // it wins. dataEraseData still needs Expert or Special.
                    this.dataEraseData.Visibility = showEngineer;
                    this.maintainServiceInterval.Visibility = BarItemVisibility.Always;
                    this.maintainLastServiceDate.Visibility = BarItemVisibility.Never;
                    this.maintainNextServiceDate.Visibility = BarItemVisibility.Never;
                    this.dataServiceIcon.Visibility = BarItemVisibility.Never;
                }

                //Activate reset passowrd for other GOBI Boost
                if (device.IsGobiBoost() || device.IsGobiF())
                {
                    // Only these two exact type names get the user password reset, and only from
                    // Standard upwards because it uses show.
                    if (currentType == "HR83" || currentType == "HG-F")
                    {
                        this.maintainPassUserReset.Visibility = show;
                    }
                }

                //Enter Password tool available if it is Admin or GEO/BAL device.
                if (this.maintainPassResetAdmin.Visibility == BarItemVisibility.Always ||
                    this.maintainPassResetTerminal.Visibility == BarItemVisibility.Always ||
                    this.maintainPassResetBridge.Visibility == BarItemVisibility.Always ||
                    this.maintainPassUserReset.Visibility == BarItemVisibility.Always)
                {
                    // The combined password reset entry is shown when any of its four sub-items is
                    // Always. It is not switched off here when none is, and the MP name rule near
                    // the end can still hide it.
                    this.maintainPasswordReset.Visibility = BarItemVisibility.Always;
                }

                //XMS Changes
                if (device.Platform == Platforms.XMSXPR)
                {
                    // On XMSXPR the interval also replaces the service dates, but here it follows
                    // show, so it is hidden at the basic level.
                    this.maintainServiceInterval.Visibility = show;
                    this.maintainLastServiceDate.Visibility = BarItemVisibility.Never;
                    this.maintainNextServiceDate.Visibility = BarItemVisibility.Never;
                    this.dataServiceIcon.Visibility = BarItemVisibility.Never;
                }

                if (currentType.StartsWith("MS") || currentType.StartsWith("ML") || currentType.StartsWith("ME"))
                {
                    // These type prefixes show the interval at every level, overwriting whatever
                    // the Bridge "X" and XMSXPR rules above set for the same items.
                    this.maintainServiceInterval.Visibility = BarItemVisibility.Always;
                    this.maintainLastServiceDate.Visibility = BarItemVisibility.Never;
                    this.maintainNextServiceDate.Visibility = BarItemVisibility.Never;
                    this.dataServiceIcon.Visibility = BarItemVisibility.Never;
                }

                if (currentType.StartsWith("HE"))
                {
                    // HE types come last among the service rules and reverse the choice: both
                    // dates shown, interval hidden.
                    this.maintainServiceInterval.Visibility = BarItemVisibility.Never;
                    this.maintainLastServiceDate.Visibility = BarItemVisibility.Always;
                    this.maintainNextServiceDate.Visibility = BarItemVisibility.Always;
                    this.dataServiceIcon.Visibility = BarItemVisibility.Never;
                }

                // Activate modify page
                if (this.maintainLastServiceDate.Visibility == BarItemVisibility.Always ||
                    this.maintainNextServiceDate.Visibility == BarItemVisibility.Always ||
                    this.maintainBatteryExpDate.Visibility == BarItemVisibility.Always ||
                    this.maintainDefaultLanguage.Visibility == BarItemVisibility.Always ||
                    this.maintainServiceProvider.Visibility == BarItemVisibility.Always ||
                    this.MaintainCreatePasswordKey.Visibility == BarItemVisibility.Always ||
                    this.maintainPasswordReset.Visibility == BarItemVisibility.Always ||
                    this.maintainPassResetAdmin.Visibility == BarItemVisibility.Always ||
                    this.maintainPassResetTerminal.Visibility == BarItemVisibility.Always ||
                    this.maintainPassResetBridge.Visibility == BarItemVisibility.Always ||
                    this.maintainPassUserReset.Visibility == BarItemVisibility.Always ||
                    this.maintainServiceInterval.Visibility == BarItemVisibility.Always ||
                    this.writeServiceData.Visibility == BarItemVisibility.Always)
                {
                    // Set only when an item listed is Always at this point. Items changed later in
                    // this method, such as the password key or the MP password resets, do not
                    // re-evaluate this group.
                    this.maintainPageModify.Visible = true;
                }

                if (device.BasePlatform == Platforms.Bridge)
                {
                    // Bridge base platforms show all six history items at every level.
                    this.homeShowHistories.Visibility = showBasic;
                    this.homeShowHistService.Visibility = showBasic;
                    this.homeShowHistUser.Visibility = showBasic;
                    this.homeShowHistTerminal.Visibility = showBasic;
                    this.homeShowHistBridge.Visibility = showBasic;
                    this.homeShowHistAdmin.Visibility = showBasic;
                }
                // The user data items are shown on every real device at every level. TaurusScale
                // devices without the Delta80 cassette hide maintainUserData again near the end.
                this.maintainUserDataRestore.Visibility = showBasic;
                this.maintainUserDataBackup.Visibility = showBasic;
                this.maintainUserData.Visibility = showBasic;

                //Load load0 and load(x)
                if (device.BasePlatform == Platforms.SynerexScale || device.BasePlatform == Platforms.TaurusScale)
                {
                    // Synerex and Taurus base platforms never show firmware loading here.
                    this.maintainLoadFirmware.Visibility = BarItemVisibility.Never;
                }
                //XMS Changes
                this.testCalibrationMotorDown.Visibility = showBasic;
                this.testCalibrationMotorUp.Visibility = showBasic;
                this.statusCalibrationMotorDown.Visibility = showBasic;
                this.statusCalibrationMotorUp.Visibility = showBasic;

                // The four motor items were just shown for every device. The XMSBRS base platform
                // turns them all off again, and Taurus without Delta80 hides them later as well.
                if (device.BasePlatform == Platforms.XMSBRS)
                {
                    this.testCalibrationMotorDown.Visibility = BarItemVisibility.Never;
                    this.testCalibrationMotorUp.Visibility = BarItemVisibility.Never;
                    this.statusCalibrationMotorDown.Visibility = BarItemVisibility.Never;
                    this.statusCalibrationMotorUp.Visibility = BarItemVisibility.Never;
                }

                if (this.homeShowHistories.Visibility == BarItemVisibility.Always ||
                    this.maintainUserData.Visibility == BarItemVisibility.Always ||
                    this.maintainLoadFirmware.Visibility == BarItemVisibility.Always ||
                    this.maintainEnterComment.Visibility == BarItemVisibility.Always)
                {
                    // The add-ons group depends on histories, user data, firmware loading and
                    // comment entry. Firmware loading was hidden for Synerex and Taurus above, and
                    // maintainEnterComment is read here but not set in this method.
                    this.maintainPageAddOns.Visible = true;
                }

                // activate maintain ribbon page
                if (this.maintainPageModify.Visible || this.maintainPageAddOns.Visible)
                {
                    // The maintain page follows its two groups but is only switched on here. The
                    // XMSBRS and Taurus rules below can still hide it.
                    this.maintainPage.Visible = true;
                }

                //XMS Changes
                if (device.BasePlatform == Platforms.XMSBRS)
                {
                    // On XMSBRS, only HR73 and HR83 keep the maintain page, with the password key
                    // item shown and the add-ons group hidden. Every other XMSBRS type loses the
                    // whole page, even if a group above switched it on.
                    if (currentType == "HR73" || currentType == "HR83")
                    {
                        this.maintainLastServiceDate.Visibility = BarItemVisibility.Never;
                        this.MaintainCreatePasswordKey.Visibility = BarItemVisibility.Always;
                        this.maintainPageAddOns.Visible = false;
                        this.maintainPage.Visible = true;
                    }
                    else
                    {
                        this.maintainPage.Visible = false;
                    }
                }
                
                // activate data ribbon page
                if (device.Platform == Platforms.TaurusScale)
                {
                    // This checks Platform rather than BasePlatform, unlike most Taurus rules in
                    // this method; the INR item needs Expert or Special.
                    this.dataINR.Visibility = showEngineer;
                }

                // Type definition and cell data are shown on every real device at Expert and
                // Special. The Taurus cassette rules later narrow this down.
                this.dataTypeDefinition.Visibility = showEngineer;
                this.dataCell.Visibility = showEngineer;

                dataItem = device.GetDataFromDataBlock(DataID.SystemNumbers);
                if (dataItem != null && dataItem.Status != DataItemState.NonExistent)
                {
                    // System numbers appear only when the device has that data item, and only at
                    // Expert or Special.
                    this.dataSystemNumbers.Visibility = showEngineer;
                }

                //XMS Changes
                if (device.Platform == Platforms.XMSXPR)
                {
                    // These counter, calibration and unit items are for XMSXPR only and need
                    // Expert or Special.
                    this.dataClearCounters.Visibility = showEngineer;
                    this.dataSelectableCalibration.Visibility = showEngineer;
                    this.dataUnits.Visibility = showEngineer;
                    this.dataUnit1.Visibility = showEngineer;
                    this.dataUnit2.Visibility = showEngineer;
                }
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.XMSXPR) 
                {
                    this.dataProductConfiguration.Visibility = showEngineer;
                }

                if (allowEditTolerances)
                {
                    // allowEditTolerances is a field of the form. The same flag is checked in the
                    // branch for missing or virtual devices, so tolerances can appear without a
                    // real device.
                    this.dataTolerances.Visibility = showEngineer;
                }

                if (device.BasePlatform == Platforms.Bridge)
                {
                    if (DeviceManager.Instance.ServiceModeStatus)
                    {
                        // In service mode, sensor adjustment is offered at Expert and Special,
                        // then withdrawn for names starting with "DA.", "DP." or "MP.". Outside
                        // service mode the item is not touched here. The ?? string.Empty below
                        // stops ToString from being called on a null name.
                        this.adjustSensor.Visibility = showEngineer;
                        // Readout ESD
                        string deviceName = (device.GetDataFromDataBlock(DataID.DeviceName).Data ?? string.Empty).ToString();
                        if (deviceName.StartsWith("DA.") ||
                                deviceName.StartsWith("DP.") ||
                                deviceName.StartsWith("MP."))
                        {
                            this.adjustSensor.Visibility = BarItemVisibility.Never;
                        }
                        // ESD is shown at every level, but only in service mode and only for names
                        // starting with "DA.000". All other Bridge devices hide it.
                        if (deviceName.StartsWith("DA.000"))
                        {
                            this.dataESD.Visibility = BarItemVisibility.Always;
                        }
                        else
                        {
                            this.dataESD.Visibility = BarItemVisibility.Never;
                        }
                    }
                    else
                    {
                        this.dataESD.Visibility = BarItemVisibility.Never;
                    }
                }

                // activate maintain ribbon page
                if (this.dataSerialNumber.Visibility == BarItemVisibility.Always ||
                    this.dataTypeDefinition.Visibility == BarItemVisibility.Always ||
                    this.dataCell.Visibility == BarItemVisibility.Always ||
                    this.dataSystemNumbers.Visibility == BarItemVisibility.Always ||
                    this.dataINR.Visibility == BarItemVisibility.Always ||
                    this.dataClearCounters.Visibility == BarItemVisibility.Always ||
                    this.dataSelectableCalibration.Visibility == BarItemVisibility.Always ||
                    this.dataUnits.Visibility == BarItemVisibility.Always ||
                    this.dataServiceIcon.Visibility == BarItemVisibility.Always ||
                    this.dataProductConfiguration.Visibility == BarItemVisibility.Always ||
                    this.dataTolerances.Visibility == BarItemVisibility.Always ||
                    this.dataESD.Visibility == BarItemVisibility.Always)
                {
                    // The data modify group is only switched on here, based on the item values at
                    // this point. Later rules for "FF." and "FB." names and for Taurus at Expert
                    // set the data page directly instead.
                    this.dataPageModify.Visible = true;
                }

                //LVSE changes
                if (device.Platform == Platforms.Quintix || device.Platform == Platforms.CubisAnalytical || device.Platform == Platforms.Cubis|| device.Platform == Platforms.Cubis2)
                {
                    // For these four platforms the analyzer items need Expert or Special, and the
                    // group follows showRibbonPage, so it is hidden at basic and Standard.
                    this.dataUnderloadLimit.Visibility = showEngineer;
                    this.dataThermalOverload.Visibility = showEngineer;
                    this.dataClearTempData.Visibility = showEngineer;
                    this.dataClearTempCount.Visibility = showEngineer;
                    this.dataClearWeightCount.Visibility = showEngineer;
                    this.dataPageAnalyzer.Visible = showRibbonPage;
                }

                //If Cubis 2 in standard service mode, hide analyzer tab
                if ((device.Platform == Platforms.Cubis2) && (!DeviceManager.Instance.ServiceModeStatus))
                {
                    // Cubis2 outside service mode hides the analyzer items and group at every
                    // level, overriding the block above. For example, Cubis2 at Expert sets the
                    // items to Always there and back to Never here.
                    this.dataUnderloadLimit.Visibility = BarItemVisibility.Never;
                    this.dataThermalOverload.Visibility = BarItemVisibility.Never;
                    this.dataClearTempData.Visibility = BarItemVisibility.Never;
                    this.dataClearTempCount.Visibility = BarItemVisibility.Never;
                    this.dataClearWeightCount.Visibility = BarItemVisibility.Never;
                    this.dataPageAnalyzer.Visible = false;
                }

                if (this.dataPageModify.Visible || this.dataPageAnalyzer.Visible)
                {
                    // Either data group switches the data page on. The XMSBRS rule below hides the
                    // page anyway.
                    this.dataPage.Visible = true;
                }

                //XMS Changes
                if (device.BasePlatform == Platforms.XMSBRS)
                {
                    this.dataPage.Visible = false;
                }

                // Activate Adjustment page
                if (DeviceManager.Instance.ServiceModeStatus)
                {
                    if (device.Platform != Platforms.TaurusScale)
                    {
                        // These adjustments need service mode and follow show, so they appear from
                        // Standard upwards. TaurusScale skips linearity, and only Bridge gets
                        // general linearization.
                        this.adjustLinearity.Visibility = show;
                    }
                    this.linearization3Pt.Visibility = show;
                    this.linearization5Pt.Visibility = show;
                    if (device.BasePlatform == Platforms.Bridge)
                    {
                        this.generalLinearization.Visibility = show;
                    }
                }
                // allow internal adjust for Hood
                if (device.BasePlatform == Platforms.TaurusScale
                    && ((TaurusData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).ActiveCassette != CassetteType.Delta80)
                {
                    // The cast expects a TaurusScale base platform to carry a TaurusData block;
                    // any other block type throws InvalidCastException. Any cassette other than
                    // Delta80 hides internal sensitivity. Every other device gets show here, with
                    // or without service mode.
                    this.adjustSensitivityInternal.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    this.adjustSensitivityInternal.Visibility = show;
                }
                
                //XMS Changes
                if (DeviceManager.Instance.ServiceModeStatus
                     && device.BasePlatform != Platforms.TaurusScale)
                {
                    // External sensitivity needs service mode and a base platform other than
                    // TaurusScale; otherwise it keeps its earlier value.
                    this.adjustSensitivityExternal.Visibility = show;
                }
                
                if (this.adjustSensitivityInternal.Visibility == BarItemVisibility.Always || this.adjustSensitivityExternal.Visibility == BarItemVisibility.Always)
                {
                    // The parent sensitivity entry mirrors its two children and, unlike most
                    // items, is set to Never when neither child is Always. Example: at Standard,
                    // on a device other than Taurus, internal gets show = Always, so the parent is
                    // Always.
                    this.adjustSensitivity.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    this.adjustSensitivity.Visibility = BarItemVisibility.Never;
                }

                if (DeviceManager.Instance.ServiceModeStatus)
                {
                    // Standard adjustment needs service mode and follows show. Taurus without
                    // Delta80 then hides it, even in service mode.
                    this.adjustStandard.Visibility = show;
                }
                if (device.BasePlatform == Platforms.TaurusScale &&
                    ((TaurusData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).ActiveCassette != CassetteType.Delta80)
                {
                    this.adjustStandard.Visibility = BarItemVisibility.Never;
                }

                //LVSE changes, excluding cubis family
                if (DeviceManager.Instance.ServiceModeStatus)
                {
                    if (device.BasePlatform == Platforms.SynerexScale || device.BasePlatform == Platforms.TaurusScale)
                    {
                        // In service mode, Synerex and Taurus base platforms get fine adjustment
                        // at Expert or Special, except for the four listed type names. The
                        // cassette rules further down can hide it again.
                        if (!(currentType == "HR83") 
                            && !(currentType == "HR73") 
                            && !(currentType == "HG63") 
                            && !(currentType == "HG53")) //Except GBF
                        {
                            this.adjustFine.Visibility = showEngineer;
                        }
                    }
                }

                //Hood blends
                if (DeviceManager.Instance.ServiceModeStatus
                    && DeviceManager.Instance.GetDeviceTypeName().StartsWith("WMH"))
                {
                    // Type names starting with "WMH" get the combined adjustment in service mode
                    // at Expert or Special.
                    this.adjustCombi.Visibility = showEngineer;
                }
                
                if (device.BasePlatform == Platforms.XMSBRS)
                {
                    // XMSBRS drops linearity, sensitivity and standard adjustment after all the
                    // rules above, so the check below sees only the remaining items.
                    this.adjustLinearity.Visibility = BarItemVisibility.Never;
                    this.adjustSensitivity.Visibility = BarItemVisibility.Never;
                    this.adjustStandard.Visibility = BarItemVisibility.Never;
                }


                //Anyone of the Services bar item should be visible to enable the Adjust tab.
                if (this.adjustEccentricity.Visibility == BarItemVisibility.Always ||
                    this.adjustLinearity.Visibility == BarItemVisibility.Always ||
                    this.adjustSensitivity.Visibility == BarItemVisibility.Always ||
                    this.adjustStandard.Visibility == BarItemVisibility.Always ||
                    this.adjustFine.Visibility == BarItemVisibility.Always ||
                    this.adjustSensor.Visibility == BarItemVisibility.Always ||
                    this.adjustCombi.Visibility == BarItemVisibility.Always ||
                    this.adjustLinCalHyst.Visibility == BarItemVisibility.Always ||
                    this.adjustLinCal.Visibility == BarItemVisibility.Always|| 
                    this.adjustLevelSensitivity.Visibility == BarItemVisibility.Always)
                {
                    // Switched on when any listed item is Always. adjustEccentricity,
                    // adjustLinCalHyst and adjustLinCal are read here but not set in this method.
                    // The level sensitivity rule near the end can also force this group and the
                    // page on.
                    this.adjustPageTasks.Visible = true;
                }

                // activate adjustment tasks group
                if (this.adjustPageTasks.Visible)
                {
                    this.adjustPage.Visible = true;
                }

                // The online min weigh and USP tests need both the permission and a Force or
                // Bridge base platform, unlike the offline items set before the device check.
                // XMSBRS hides both online items later.
                if (Technician.Instance.ServiceReportMinWeighAllowed || Technician.Instance.ServiceReportUSPAllowed)
                {
                    if (device.BasePlatform == Platforms.Force || device.BasePlatform == Platforms.Bridge)
                    {
                        testMinWeighOnline.Visibility = showBasic;
                    }
                }

                if (Technician.Instance.ServiceReportUSP41Allowed)
                {
                    if (device.BasePlatform == Platforms.Force || device.BasePlatform == Platforms.Bridge)
                    {
                        testUspOnline.Visibility = showBasic;
                    }
                }

                if (device.Platform != Platforms.TaurusScale)
                {
                    // The device temperature test is shown for every platform except TaurusScale,
                    // and XMSBRS hides it again below.
                    this.testDeviceTemp.Visibility = showBasic;
                }

                // Activate test tasks ribbonpage
                if (this.testButtonEccentricity.Visibility == BarItemVisibility.Always ||
                    this.testRepeatabilityMenu.Visibility == BarItemVisibility.Always ||
                    this.testSensitivity.Visibility == BarItemVisibility.Always ||
                    this.testLinearity.Visibility == BarItemVisibility.Always ||
                    this.testDeviceTemp.Visibility == BarItemVisibility.Always ||
                    this.testComparator.Visibility == BarItemVisibility.Always)
                {
                    // testButtonEccentricity, testRepeatabilityMenu, testSensitivity,
                    // testLinearity and testComparator are read here but not set in this method,
                    // so their values come from before this point.
                    this.testPageTasks.Visible = true;
                }

                testComparatorEccentricity.Visibility = showBasic;
                testButtonComparatorRepeatabilityABA.Visibility = showBasic;

                if (!IsComparatorCalibrationCertificateVisible())
                {
                    // The calibration certificate is offered at Expert or Special only when
                    // IsComparatorCalibrationCertificateVisible allows it; otherwise it is hidden
                    // at every level.
                    this.testButtonComparatorCalibrationCertificate.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    this.testButtonComparatorCalibrationCertificate.Visibility = showEngineer;
                }

                if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.TaurusScale
                    && DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.SynerexScale)
                {													
                    // Internal repeatability is shown for every base platform except Taurus and
                    // Synerex.
                    this.internalRepeatability.Visibility = showBasic;
                }

                if (this.testCalibrationMotorDown.Visibility == BarItemVisibility.Always ||
                    this.testCalibrationMotorUp.Visibility == BarItemVisibility.Always ||
                    this.testInternalWeightDialog.Visibility == BarItemVisibility.Always ||
                    this.internalRepeatability.Visibility == BarItemVisibility.Always)
                {
                    // This check runs before testInternalWeightDialog is set further down, so it
                    // sees that item's earlier value. The motor and repeatability items were
                    // already set above.
                    this.internalCalibration.Visibility = BarItemVisibility.Always;
                }

                if (showTestRepeatabilityMenu && IsMassComparatorBalance(device))
                {
                    if (this.testButtonComparatorRepeatabilityABA.Visibility == BarItemVisibility.Always ||
                    this.testComparatorEccentricity.Visibility == BarItemVisibility.Always ||
                    this.testButtonComparatorCalibrationCertificate.Visibility == BarItemVisibility.Always)
                    {
                        // The eccentricity and ABA items were set to showBasic just above, so a
                        // mass comparator balance always gets this page. Every other device has it
                        // hidden.
                        this.ribbonPageComparators.Visible = true;
                    }
                    else
                    {
                        this.ribbonPageComparators.Visible = false;
                    }
                }
                else
                {
                    this.ribbonPageComparators.Visible = false;
                }
                if (device.Platform != Platforms.XMSBRS)
                {
                    // Door and internal weight items are shown for every platform except XMSBRS.
                    // This check uses Platform, while most XMSBRS rules use BasePlatform.
                    this.testInternalWeightDialog.Visibility = showBasic;

                    this.testDoorOpen.Visibility = showBasic;
                    this.testDoorClose.Visibility = showBasic;
                    this.statusDoorOpen.Visibility = showBasic;
                    this.statusDoorClose.Visibility = showBasic;
                }
                dataItem = device.GetDataFromDataBlock(DataID.DeviceName);
                if (dataItem.Data != null)
                {
                    string devicename = dataItem.Data.ToString();

                    if (devicename.StartsWith("LO.003") || devicename.StartsWith("CU.000"))
                    {
                        // Names starting with "LO.003" or "CU.000" lose the door items, even
                        // though they were shown just above.
                        this.testDoorOpen.Visibility = BarItemVisibility.Never;
                        this.testDoorClose.Visibility = BarItemVisibility.Never;
                        this.statusDoorOpen.Visibility = BarItemVisibility.Never;
                        this.statusDoorClose.Visibility = BarItemVisibility.Never;
                    }
                }

                if (this.testDoorOpen.Visibility == BarItemVisibility.Always ||
                    this.testDoorClose.Visibility == BarItemVisibility.Always)
                {
                    // The doors entry is switched on when either door command is visible; it is
                    // not switched off here.
                    this.testDoors.Visibility = BarItemVisibility.Always;
                }
            
                if (this.testCalibrationMotorDown.Visibility == BarItemVisibility.Always ||
                    this.testCalibrationMotorUp.Visibility == BarItemVisibility.Always ||
                    this.testInternalWeightDialog.Visibility == BarItemVisibility.Always ||
                    this.testDoors.Visibility == BarItemVisibility.Always)
                {
                    // The command group follows its items, but the XMSBRS rule directly below
                    // hides it regardless.
                    this.testPageCommands.Visible = true;
                }

                if (device.BasePlatform == Platforms.XMSBRS)
                {
                    this.testPageCommands.Visible = false;
                    this.testDeviceTemp.Visibility = BarItemVisibility.Never;
                    this.testMinWeighOnline.Visibility = BarItemVisibility.Never;
                    this.testUspOnline.Visibility = BarItemVisibility.Never;
                }


                // activate test ribbon page
                if (this.testPageTasks.Visible ||
                    this.testPageFireFox.Visible ||
                    this.testPageCommands.Visible)
                {
                    // The test page switches on from any of its groups. testPageFireFox is set
                    // later, in the FireFox branch, so this check sees that group's earlier value.
                    this.testPage.Visible = true;
                }

                if (device.BasePlatform == Platforms.TaurusScale)
                {
                    // Taurus cassettes: Delta40 hides the whole data page and fine adjustment.
                    // Delta160 keeps only type definition among these data items and hides fine
                    // adjustment. Other cassettes change nothing here.
                    TaurusData td = ((TaurusData)DeviceManager.Instance.CurrentDevice.GetDataBlock());

                    //adjustments	

                    if (td.ActiveCassette == CassetteType.Delta40)
                    {
                        this.dataPage.Visible = false;
                        this.adjustFine.Visibility = BarItemVisibility.Never;
                    }
                    else if (td.ActiveCassette == CassetteType.Delta160)
                    {
                        this.dataSerialNumber.Visibility = BarItemVisibility.Never;
                        this.dataTypeDefinition.Visibility = showEngineer;
                        this.dataCell.Visibility = BarItemVisibility.Never;
                        this.dataINR.Visibility = BarItemVisibility.Never;
                        this.adjustFine.Visibility = BarItemVisibility.Never;
                    }
                }

                if (device.Platform == Platforms.FireFox)
                {
                    // The FireFox platform shows temperature adjustment, its test group and the
                    // three temperature histories at every level, and hides admin history and
                    // protect mode. Product configuration is offered to Expert and Special unless
                    // the type ends in "/A" or "/M".
                    this.adjustTemperatureCalibration.Visibility = BarItemVisibility.Always;
                    this.testPageFireFox.Visible = true;
                    this.homeShowHistAdmin.Visibility = BarItemVisibility.Never;
                    this.homeProtectMode.Visibility = BarItemVisibility.Never;
                    this.userTempAdjustHistoryment.Visibility = BarItemVisibility.Always;
                    this.servicetempAdjusmentHistory.Visibility = BarItemVisibility.Always;
                    this.userTempTestHistory.Visibility = BarItemVisibility.Always;
                    
                    // hide dataProductConfiguration                           
                    if (!currentType.EndsWith("/A") && !currentType.EndsWith("/M"))
                        this.dataProductConfiguration.Visibility = showEngineer;
  
                }
                else
                {
                    // Every platform other than FireFox hides the three temperature history items.
                    this.userTempAdjustHistoryment.Visibility = BarItemVisibility.Never;
                    this.servicetempAdjusmentHistory.Visibility = BarItemVisibility.Never;
                    this.userTempTestHistory.Visibility = BarItemVisibility.Never;
                }

                // Change items for certain device platform
                if (device.BasePlatform == Platforms.Bridge)
                {
                    dataItem = device.GetDataFromDataBlock(DataID.DeviceName);
                    if (dataItem.Data != null && dataItem.Data.ToString().StartsWith("BF."))
                    {
                        // Bridge names starting with "BF." get their own item set from
                        // ShowItemsForBricFighter, which is given the three level values.
                        this.ShowItemsForBricFighter(showBasic,show,showEngineer);
                    }

                    if (dataItem.Data != null)
                    {
                        if (dataItem.Data.ToString().StartsWith("FF.") ||
                             dataItem.Data.ToString().StartsWith("FB."))
                        {
                            // Names starting with "FF." or "FB." show clear counters at every
                            // level and force the data page and its modify group on, bypassing the
                            // group checks above.
                            this.dataClearCounters.Visibility = showBasic;
                            this.dataPage.Visible = true;
                            this.dataPageModify.Visible = true;
                        }
                    }
                }

                if (currentType.StartsWith("XP") || currentType.StartsWith("XS"))
                {
                    this.dataBalanceFilterSettingsOffline.Visibility = showEngineer;
                    this.dataBalanceFilterSettingsOnline.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    this.dataBalanceFilterSettingsOffline.Visibility = showEngineer;
                    this.dataBalanceFilterSettingsOnline.Visibility = BarItemVisibility.Never;
                }
                // The parent entry is Always when either child is, otherwise Never. Here offline
                // follows showEngineer and online is Never, so the parent appears at Expert and
                // Special only.
                this.dataBalanceFilterSettings.Visibility = this.dataBalanceFilterSettingsOffline.Visibility == BarItemVisibility.Always || this.dataBalanceFilterSettingsOnline.Visibility == BarItemVisibility.Always ? BarItemVisibility.Always : BarItemVisibility.Never;


                // Items for Rainbow2 based balances
                if (DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice())
                {
                    // Devices whose data block reports IsOEMDevice get the Rainbow2 item set,
                    // called after the generic rules above.
                    this.ShowItemsForRainbow2(showBasic, show, showEngineer);
                }

                //Items for MarcoPolo Plus (J)
                if (device.BasePlatform == Platforms.Bridge && device.Platform == Platforms.XMSXPR)
                {
                    dataItem = device.GetDataFromDataBlock(DataID.DeviceName);
                    if (dataItem.Data != null && dataItem.Data.ToString().StartsWith("MP.004"))
                    {
                        // For "MP.004" on an XMSXPR Bridge device, filter settings are shown at
                        // every level through the offline entry, overriding the showEngineer value
                        // set above.
                        this.ShowItemsForMarcoPoloPlus(showBasic, show, showEngineer);
                        this.dataBalanceFilterSettings.Visibility = BarItemVisibility.Always;
                        this.dataBalanceFilterSettingsOnline.Visibility = BarItemVisibility.Never;
                        this.dataBalanceFilterSettingsOffline.Visibility = BarItemVisibility.Always;
                    }
                    //MAINTAIN PASSWORD RESET REMOVAL OF ADMIN/TERMINAL FOR USER/BRIDGE LOGIN
                    if (dataItem.Data != null && dataItem.Data.ToString().StartsWith("MP"))
                    {
                        // Any name starting with "MP" hides the bridge reset and the combined
                        // reset. The maintain modify group, decided earlier, is not re-evaluated.
                        this.maintainPassResetBridge.Visibility = BarItemVisibility.Never;
                        this.maintainPasswordReset.Visibility = BarItemVisibility.Never;
                    }
                }


                // Items for Taurus
                
                if (device.BasePlatform == Platforms.TaurusScale)
                {
                    //Hide menu for unlocking user account in FACT mode
                    if (((TaurusData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).ActiveCassette != CassetteType.Delta80)
                    {
                        //Menu on device used instead
                        this.maintainUserData.Visibility = BarItemVisibility.Never;
                    
                        //Adjustments						
                        this.maintainPageAddOns.Visible = false;
                        // Taurus without the Delta80 cassette hides the maintain page outright,
                        // together with the motor, internal weight and internal calibration items,
                        // at every level.
                        this.maintainPage.Visible = false;
                        
                        this.testCalibrationMotorDown.Visibility = BarItemVisibility.Never;
                        this.testCalibrationMotorUp.Visibility = BarItemVisibility.Never;
                        this.statusCalibrationMotorDown.Visibility = BarItemVisibility.Never;
                        this.statusCalibrationMotorUp.Visibility = BarItemVisibility.Never;
                        this.testInternalWeightDialog.Visibility = BarItemVisibility.Never;
                        this.internalCalibration.Visibility = BarItemVisibility.Never;

                        //Device data

                        if (level == (int)SkillSet.Expert)
                        {
                            // This applies only at Expert, not at Special. Of these data items
                            // only filter settings stay visible, and the data page is forced on
                            // even though Delta40 hid it above.
                            this.dataSerialNumber.Visibility = BarItemVisibility.Never;
                            this.dataTypeDefinition.Visibility = BarItemVisibility.Never;
                            this.dataCell.Visibility = BarItemVisibility.Never;
                            this.dataINR.Visibility = BarItemVisibility.Never;
                            this.dataBalanceFilterSettingsOffline.Visibility = BarItemVisibility.Always;
                            this.dataBalanceFilterSettings.Visibility = BarItemVisibility.Always;
                            this.dataPage.Visible = true;
                        }
                    }
                    if (((TaurusData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).ActiveCassette == CassetteType.Delta80)
                    {
                        // Delta80 hides the maintain modify group and the internal weight dialog,
                        // but leaves the maintain page as it was decided above.
                        this.maintainPageModify.Visible = false;
                        this.testInternalWeightDialog.Visibility = BarItemVisibility.Never;
                    }
                }

                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.DaVinci)
                {
                    // DaVinci devices get their own item set, which is given the three level
                    // values; every other device takes the else branch.
                    this.ShowItemsForDaVinci(showBasic, show, showEngineer);
                }
                else
                {
                    // Reset caption for DaVinci device
                    this.homeShowHistUser.Caption = LanguageHelper.GetCaption("toolsUserCalibration");
                    this.dataCell.Caption = LanguageHelper.GetCaption("dataCell");
                    // testDoorOpen follows testDoorClose, so it stays consistent with the door
                    // platform and name checks above.
                    this.testDoorOpen.Visibility = this.testDoorClose.Visibility;
                }

                // activate tools ribbon page for HyperBalls

                dataItem = device.GetDataFromDataBlock(DataID.DeviceName);
                if (dataItem.Data != null)
                {
                    string dataItemStr = dataItem.Data.ToString();

                    if (dataItemStr == "DA.000" ||
                        dataItemStr == "DP.000" ||
                        dataItemStr == "LO.000" ||
                        dataItemStr == "LO.001" ||
                        dataItemStr == "LO.002" ||
                        dataItemStr == "LO.003" ||
                        dataItemStr == "LO.004" ||
                        dataItemStr == "MA.000" ||
                        dataItemStr == "MA.001" ||
                        dataItemStr == "MA.002" ||
                        dataItemStr == "MA.003")
                    {
                        // For these exact names the Hoover tools group follows show: visible from
                        // Standard upwards, hidden at basic. Other names leave it unchanged. Names
                        // are compared exactly here, not by prefix.
                        this.toolsPageHoover.Visible = show == BarItemVisibility.Always;
                    }

                    if (dataItemStr == "MP.004")
                    {
                        // The exact name "MP.004" shows the password key item at every level. This
                        // happens after the maintain modify group was decided.
                        this.MaintainCreatePasswordKey.Visibility = BarItemVisibility.Always;
                    }

                }

                //XMS Changes
                dataItem = device.GetDataFromDataBlock(DataID.DeviceName);
                if (dataItem.Data != null)
                {
                    if (dataItem.Data.ToString().StartsWith("LO.003") || dataItem.Data.ToString().StartsWith("CU.000"))
                    {
                        // This repeats the "LO.003" and "CU.000" door rule after the DaVinci
                        // branch and the helper calls. For these names, testDoors and both door
                        // status items end hidden whatever ran in between.
                        this.testDoors.Visibility = BarItemVisibility.Never;
                        this.statusDoorOpen.Visibility = BarItemVisibility.Never;
                        this.statusDoorClose.Visibility = BarItemVisibility.Never;
                    }
                }

                string devicetype = DeviceManager.Instance.GetDeviceTypeName();
                // The ?? keeps ToString off a null name. For "LO.003" names with a type starting
                // with "WXS" or "WXT", the Hoover group is hidden, overriding the show-based value
                // set just above.
                string currentDeviceName = ((DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.DeviceName).Data ?? string.Empty).ToString());
                if (currentDeviceName.StartsWith("LO.003"))
                {
                    if (devicetype.StartsWith("WXS") || devicetype.StartsWith("WXT")) 
                    {
                        this.toolsPageHoover.Visible = false;
                    }
                }


                dataItem = device.GetDataFromDataBlock(DataID.DeviceName);
                if (dataItem.Data != null &&
                    (dataItem.Data.ToString().StartsWith("AT.T00") || dataItem.Data.ToString().StartsWith("LO.000") || dataItem.Data.ToString().StartsWith("DA.000") || dataItem.Data.ToString().StartsWith("DP.000") || dataItem.Data.ToString().StartsWith("DV.")))
                {
                    // Level sensitivity is shown at every level for these name prefixes. It forces
                    // the adjust page and tasks group on, even on XMSBRS or when no other adjust
                    // item is visible.
                    this.adjustLevelSensitivity.Visibility = BarItemVisibility.Always;
                    this.adjustPage.Visible = true;
                    this.adjustPageTasks.Visible = true;
                }
                else if (currentType.StartsWith("AG") || 
                            currentType.StartsWith("AT") || 
                            currentType.StartsWith("QD") || 
                            currentType.StartsWith("UMX") || 
                            currentType.StartsWith("MX") || 
                            currentType.StartsWith("XSE") || 
                            currentType.EndsWith("/A") || 
                            currentType.EndsWith("/M")) //LABHoodA/M
                {
                    // The same applies to these type prefixes and to types ending in "/A" or "/M".
                    // For example, a type starting with "XSE" gets it, while one starting with
                    // "XP" does not.
                    this.adjustLevelSensitivity.Visibility = BarItemVisibility.Always;
                    this.adjustPage.Visible = true;
                    this.adjustPageTasks.Visible = true;
                }
                else
                {
                    // All other devices hide level sensitivity, but the adjust page and tasks
                    // group keep whatever the earlier check gave them.
                    this.adjustLevelSensitivity.Visibility = BarItemVisibility.Never;
                }

                dataItem = device.GetDataFromDataBlock(DataID.DeviceName);
                if (dataItem.Data != null)
                {
                    if (dataItem.Data.ToString().StartsWith("CU.000") && !DeviceManager.Instance.ServiceModeStatus)
                    {
                        // Names starting with "CU.000" outside service mode swap internal
                        // sensitivity for external. adjustSensitivity itself is not re-evaluated
                        // after this change.
                        this.adjustSensitivityInternal.Visibility = BarItemVisibility.Never;
                        this.adjustSensitivityExternal.Visibility = BarItemVisibility.Always;
                    }
                }
            }
            else if (allowEditTolerances)
            {
                // Non-admin users allow to edit/modify tolerances
                this.dataTolerances.Visibility = showEngineer;
            }

            // the tools page irrespective of the device, visible if valid user logged in
            this.ShowToolsItems(showBasic,show,showEngineer);                
            // showBasic is Always, so the interface status is shown on every path that reaches
            // here. The tools items above and the workflow modules below also run for missing or
            // virtual devices.
            statusDeviceInterface.Visibility = showBasic;

            // Acitve/Deactivate ribbon items of workflow module
            InitializeAvailableModulesForWorkflows();
        }
        #endregion
        
	}
}
