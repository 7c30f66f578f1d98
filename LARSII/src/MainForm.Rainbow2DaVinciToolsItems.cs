/*
 * Sets which ribbon pages and bar items of the main form are shown, from three visibility tiers
 * (basic, standard, expert) and from what the connected device reports about itself.
 * ShowItemsForRainbow2 applies defaults and then overrides them by the prefix of the device's DDE
 * text, service mode and device type name. ShowItemsForDaVinci changes items only for DV. devices.
 * ShowToolsItems handles the tools page and the download items by platform. All three write the
 * form's shared ribbon fields, so whichever assignment runs last decides an item's state, and the
 * order of calls and of steps matters.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;

using LARSII;
using LARSII.Language;
using PRIRONOR.ModernTimes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Events;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;


namespace LARSII
{
	/// <summary>
	/// This is the main window. It acts as the main frame.
	/// </summary>
	public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
	{
        #region show/hide menu items on rainbow1/2
        /// <summary>
        /// Each tier argument is applied as given to the items of that level: an item assigned
        /// expert is shown only when the caller passes Always for expert. Defaults are set first
        /// and the prefix blocks below override them. The WS., CU., WM., KP. and LO.003 prefixes
        /// cannot match the same string, so at most one of those blocks applies.
        /// </summary>
        private void ShowItemsForRainbow2(DevExpress.XtraBars.BarItemVisibility basic, DevExpress.XtraBars.BarItemVisibility standard, DevExpress.XtraBars.BarItemVisibility expert)
		{
			// Ribbon pages take a bool rather than a BarItemVisibility, so the page is shown only
			// when the standard tier is Always; any other standard value hides it.
			dataPage.Visible = (DevExpress.XtraBars.BarItemVisibility.Always == standard);
			dataPageModify.Visible = (DevExpress.XtraBars.BarItemVisibility.Always == standard);
			workflowPageTasks.Visible = (DevExpress.XtraBars.BarItemVisibility.Always == standard);
			homeShowHistories.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			homeProtectMode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			maintainDefaultLanguage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			maintainServiceProvider.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			maintainPasswordReset.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			maintainLoadFirmware.Visibility = standard;
			maintainLoadBalanceSoftware.Visibility = standard;
			maintainLoadTerminalSoftware.Visibility = standard;
			maintainLaunchELoader.Visibility = standard;
			maintainLastServiceDate.Visibility = basic;
			maintainNextServiceDate.Visibility = basic;
			maintainServiceInterval.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			dataTypeDefinition.Visibility = standard;
			dataUnits.Visibility = standard;
			dataUnit1.Visibility = standard;
			dataUnit2.Visibility = standard;
			dataSerialNumber.Visibility = expert;
			dataCell.Visibility = standard;
			dataBalanceFilterSettings.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			dataClearCounters.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			dataSelectableCalibration.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			dataProductConfiguration.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			adjustSensor.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			adjustLinearity.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			adjustEccentricity.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			adjustStandard.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// The three copy items must take their originals' visibility before adjustSensitivity
			// is forced to Never on the next lines. External and Internal are not changed in this
			// method, so their copies simply mirror them.
			adjustSensitivityCopy.Visibility = adjustSensitivity.Visibility;
			adjustSensitivityExternalCopy.Visibility = adjustSensitivityExternal.Visibility;
			adjustSensitivityInternalCopy.Visibility = adjustSensitivityInternal.Visibility;
			adjustSensitivity.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// Hidden by default; only the LO.003 tower branch shows it again.
			ribbonPageComparators.Visible = false;

			// The door items are hidden for every device type except KP., which sets them back to
			// Always.
			testDoors.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

			toolsDownloadData.Visibility = standard;
			statusDoorOpen.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			statusDoorClose.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			
			// When tolerance editing is not allowed, dataTolerances is left as it was and is not
			// forced hidden.
			if (allowEditTolerances)
				dataTolerances.Visibility = standard;

			// special cases for restricted functionality for special device types.
			string ddeName = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(PRIRONOR.DevicePackage.Kernel.DataID.DataID_DDE).Data == null ? string.Empty : DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(PRIRONOR.DevicePackage.Kernel.DataID.DataID_DDE).Data.ToString();
			// CurrentDevice is read without a null check, so a device must be present here. A null
			// DDE value becomes an empty string, none of the prefix checks match, and only the
			// defaults above apply.
			if (DeviceManager.Instance.ServiceModeStatus)
			{
				// WF., WC. and WM. devices get adjustStandard instead of hysteresis linear
				// calibration; every other device in service mode gets the hysteresis item.
				if (ddeName.StartsWith("WF.") || ddeName.StartsWith("WC.") || ddeName.StartsWith("WM."))
				{
					adjustLinCalHyst.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					adjustStandard.Visibility = standard;
				}
				else
					adjustLinCalHyst.Visibility = standard;
				// Linear calibration and zero are shown in service mode regardless of prefix, but
				// the WS., CU., WM. and KP. blocks below hide them again.
				adjustLinCal.Visibility = standard;
				adjustZero.Visibility = standard;
			}
			else
			{
				adjustLinCalHyst.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustLinCal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustZero.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}
			// Moves language, service provider, password reset and histories to the basic tier and
			// firmware loading and the data page to expert. The calibration items opened in
			// service mode above are hidden again, whether or not service mode is on.
			if (ddeName.StartsWith("WS."))
			{
				maintainDefaultLanguage.Visibility = basic;
				maintainServiceProvider.Visibility = basic;
				maintainPasswordReset.Visibility = basic;
				homeShowHistories.Visibility = basic;
				maintainLoadFirmware.Visibility = expert;
				dataPage.Visible = (DevExpress.XtraBars.BarItemVisibility.Always == expert);
				dataUnits.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				dataBalanceFilterSettings.Visibility = expert;
				adjustEccentricity.Visibility = expert;
				adjustSensitivity.Visibility = standard;
				// Hidden here and shown again inside the service-mode branch below, so outside
				// service mode the external sensitivity adjustment stays hidden.
				adjustSensitivityExternal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustSensitivityCopy.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustLinCalHyst.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustLinCal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustZero.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				if (DeviceManager.Instance.ServiceModeStatus)
				{
					// Protection mode, linearity, external sensitivity, standard adjustment and
					// the sensor adjustment are available only in service mode.
					homeProtectMode.Visibility = standard;
					adjustLinearity.Visibility = standard;
					adjustSensitivityExternal.Visibility = standard;
					adjustStandard.Visibility = standard;
					adjustSensor.Visibility = expert;
				}
			}
			// Follows the WS. rules and also shows the battery expiry date at basic tier. It does
			// not hide adjustSensitivityExternal outside service mode, so that item keeps its
			// earlier state.
			if (ddeName.StartsWith("CU."))
			{
				maintainBatteryExpDate.Visibility = basic;
				maintainDefaultLanguage.Visibility = basic;
				maintainServiceProvider.Visibility = basic;
				maintainPasswordReset.Visibility = basic;
				homeShowHistories.Visibility = basic;
				maintainLoadFirmware.Visibility = expert;
				dataPage.Visible = (DevExpress.XtraBars.BarItemVisibility.Always == expert);
				dataUnits.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				dataBalanceFilterSettings.Visibility = expert;
				adjustEccentricity.Visibility = expert;
				adjustSensitivity.Visibility = standard;
				adjustSensitivityCopy.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustLinCalHyst.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustLinCal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustZero.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				if (DeviceManager.Instance.ServiceModeStatus)
				{
					homeProtectMode.Visibility = standard;
					adjustLinearity.Visibility = standard;
					adjustSensitivityExternal.Visibility = standard;
					adjustStandard.Visibility = standard;
					adjustSensor.Visibility = expert;
				}
			}
			// WM. also matched at the service-mode check above, so adjustStandard is already set
			// there. Here the next service date is hidden, and service mode adds no protection
			// mode or sensor adjustment.
			if (ddeName.StartsWith("WM."))
			{
				maintainLoadFirmware.Visibility = expert;
				maintainNextServiceDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				dataPage.Visible = (DevExpress.XtraBars.BarItemVisibility.Always == expert);
				dataUnits.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				dataBalanceFilterSettings.Visibility = expert;
				adjustEccentricity.Visibility = expert;
				adjustSensitivity.Visibility = standard;
				adjustSensitivityCopy.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustLinCalHyst.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustLinCal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustZero.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				if (DeviceManager.Instance.ServiceModeStatus)
				{
					adjustLinearity.Visibility = standard;
					adjustSensitivityExternal.Visibility = standard;
					adjustStandard.Visibility = standard;
				}
			}
			// KP. devices hide all three service-date items and show counters, selectable
			// calibration and product configuration at expert tier.
			if (ddeName.StartsWith("KP."))
			{
				maintainLastServiceDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				maintainNextServiceDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				maintainServiceInterval.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				maintainDefaultLanguage.Visibility = basic;
				maintainServiceProvider.Visibility = basic;
				maintainPasswordReset.Visibility = basic;
				homeShowHistories.Visibility = basic;
				maintainLoadFirmware.Visibility = expert;
				dataPage.Visible = (DevExpress.XtraBars.BarItemVisibility.Always == expert);
				dataClearCounters.Visibility = expert;
				dataSelectableCalibration.Visibility = expert;
				dataProductConfiguration.Visibility = expert;
				dataBalanceFilterSettings.Visibility = expert;
				adjustEccentricity.Visibility = expert;
				adjustSensitivity.Visibility = standard;
				adjustSensitivityExternal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustSensitivityCopy.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustLinCalHyst.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustLinCal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				adjustZero.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				// The door test and door status items are shown as Always whatever tier the caller
				// passes.
				testDoors.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				statusDoorOpen.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				statusDoorClose.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				if (DeviceManager.Instance.ServiceModeStatus)
				{
					homeProtectMode.Visibility = standard;
					adjustLinearity.Visibility = standard;
					adjustSensitivityExternal.Visibility = standard;
					adjustStandard.Visibility = standard;
				}
			}
			// The type name is read for every device but used only in the LO.003 branch.
			string deviceType = DeviceManager.Instance.GetDeviceTypeName();
			// special case: tower
			if (ddeName.StartsWith("LO.003"))
			{
				// LO.003 devices whose type name starts with neither WXS nor WXT keep the defaults
				// above.
				if (deviceType.StartsWith("WXS") || deviceType.StartsWith("WXT"))
				{
					maintainDefaultLanguage.Visibility = basic;
					maintainServiceProvider.Visibility = basic;
					maintainPasswordReset.Visibility = basic;
					homeShowHistories.Visibility = basic;
					maintainLoadFirmware.Visibility = expert;
					dataPage.Visible = (DevExpress.XtraBars.BarItemVisibility.Always == expert);
					dataUnits.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					dataBalanceFilterSettings.Visibility = expert;
					// WXTS205DU also starts with WXT, so it reaches this point and additionally
					// loses the system numbers item.
					if (deviceType.StartsWith("WXTS205DU"))
					{
						dataSystemNumbers.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					}
					adjustEccentricity.Visibility = expert;
					adjustSensitivity.Visibility = standard;
					adjustSensitivityExternal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					adjustSensitivityCopy.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					adjustLinCalHyst.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					adjustLinCal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					adjustZero.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

					// Tower devices swap pages: comparators are shown and the Hoover tools page is
					// hidden.
					ribbonPageComparators.Visible = true;
					toolsPageHoover.Visible = false;

					if (DeviceManager.Instance.ServiceModeStatus)
					{
						homeProtectMode.Visibility = standard;
						adjustLinearity.Visibility = standard;
						adjustSensitivityExternal.Visibility = standard;
						adjustStandard.Visibility = standard;
						adjustSensor.Visibility = expert;
					}
				}
			}

		}
		#endregion
		#region show/hide menu items on daVinci
		/// <summary>
		/// Nothing changes unless the DDE text starts with DV., so other devices keep what the
		/// other methods set. Many items are forced to Always or Never here regardless of the tiers
		/// passed in.
		/// </summary>
		private void ShowItemsForDaVinci(DevExpress.XtraBars.BarItemVisibility visibilityBasic, DevExpress.XtraBars.BarItemVisibility visibilityStandard, DevExpress.XtraBars.BarItemVisibility visibilityExpert)
		{
			DataItem item = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(PRIRONOR.DevicePackage.Kernel.DataID.DataID_DDE);
			if (item.Data != null && item.Data.ToString().StartsWith("DV."))
			{
				homeDisconnect.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				maintainUserData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				maintainLoadFirmware.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;								
				homeShowHistAdmin.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				dataEraseData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				dataProductConfiguration.Visibility = visibilityExpert;
				// The cell item is reused for loading data on these devices, so its caption is
				// replaced with the localized LoadData text.
				dataCell.Caption = LanguageHelper.GetCaption("LoadData");
				dataTolerances.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                maintainPasswordReset.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				maintainServiceInterval.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				maintainLastServiceDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				maintainNextServiceDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				linearization3Pt.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				linearization5Pt.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				generalLinearization.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				dataPage.Visible = true;
				dataToleranceProfileBlock.Visible = true;
				MaintainCreatePasswordKey.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				dataServiceProfile.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				dataManageCalibration.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				dataManageToleranceProfile.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				testDoorOpen.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				testDoorOpenLeft.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				testDoorOpenRight.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				testDoorOpenTop.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				statusDoorOpen.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				statusDoorOpenLeft.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				statusDoorOpenRight.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				statusDoorOpenTop.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

				testPageTerminal.Visible = true;
				// Unlike the bar items, the page is a bool and is shown only when the standard
				// tier is Always.
				toolsPageHoover.Visible = (visibilityStandard == DevExpress.XtraBars.BarItemVisibility.Always);

				
				serviceHistory.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;



				// The linearity, 3-point, 5-point and standard adjustments open only in service
				// mode. Outside it they keep whatever state they had before this method ran.
				adjustSensitivity.Visibility = visibilityStandard;
				if (DeviceManager.Instance.ServiceModeStatus)
				{
					adjustLinearity.Visibility = visibilityStandard;
					adjustLin3PtInternal.Visibility = visibilityStandard;
					adjustLin3PtExternal.Visibility =  visibilityStandard;
					adjustLin5PtExternal.Visibility = visibilityStandard;
					adjustStandard.Visibility = visibilityStandard;
					// The DV.1 and DV.2 branches exclude each other; for DV.1 the internal 3-point
					// linearity is hidden when the type definition's raw text matches this exact
					// string. typeDefinitionItem.Data is cast to CommandResult with a direct cast, so any other
					// type throws.
					if (item.Data.ToString().StartsWith("DV.1"))
					{
						// The type definition is read only for DV.1 and only while in service
						// mode.
						DataItem typeDefinitionItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(PRIRONOR.DevicePackage.Kernel.DataID.DataID_TypeDefinition);
						if (typeDefinitionItem.Data != null)
						{
							CommandResult result = (CommandResult)typeDefinitionItem.Data;
							if (result.RawData == "XP0931 A 7 1")
							{
								adjustLin3PtInternal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
							}
						}
					}
					else if (item.Data.ToString().StartsWith("DV.2"))
					{						
						// Height stop adjustment exists only for DV.2 and only at expert tier.
						adjustHeightStop.Visibility = visibilityExpert;
					}

					homeProtectMode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;	
					adjustSensor.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				}

				// The history submenu's links are cleared before being rebuilt in this fixed
				// order, so running this method again does not add duplicate links.
				homeShowHistories.ItemLinks.Clear();
				homeShowHistories.AddItem(homeShowHistUser);
				homeShowHistories.AddItem(homeShowHistService);
				homeShowHistories.AddItem(serviceHistory);
				homeShowHistories.AddItem(homeShowHistTerminal);
				homeShowHistories.AddItem(homeShowHistBridge);
				homeShowHistories.AddItem(homeShowHistAdmin);
				homeShowHistories.AddItem(userTempAdjustHistoryment);
				homeShowHistories.AddItem(servicetempAdjusmentHistory);
				homeShowHistories.AddItem(userTempTestHistory);
				// DV.2 hides the terminal and bridge histories, but their links stay in the
				// rebuilt menu.
				if (item.Data.ToString().StartsWith("DV.2"))
				{
					homeShowHistTerminal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					homeShowHistBridge.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				}
			}
		}
		#endregion
		#region show/hide menu items on tools
		/// <summary>
		/// The device check treats a missing device the same as any platform other than
		/// RainbowDigital2P. For RainbowDigital2P both download items are left unchanged here, so
		/// their state comes from elsewhere, for example ShowItemsForRainbow2.
		/// </summary>
		private void ShowToolsItems(DevExpress.XtraBars.BarItemVisibility visibilityBasic, DevExpress.XtraBars.BarItemVisibility visibilityStandard, DevExpress.XtraBars.BarItemVisibility visibilityExpert)
		{
			toolsPage.Visible = true;
			toolsPageConfiguration.Visible = true;
			toolsDeviceInterface.Visibility = visibilityBasic;
			if (DeviceManager.Instance.CurrentDevice == null || (DeviceManager.Instance.CurrentDevice != null && DeviceManager.Instance.CurrentDevice.Platform != Platforms.RainbowDigital2P))
			{
				// Downloading normally needs the expert tier. Printer-type Rainbow and Rainbow1P
				// devices lower this to standard below. For example, with standard Always and
				// expert Never, a WP. device shows the download items and any other device hides
				// them.
				toolsDownloadData.Visibility = visibilityExpert;
				statusDownloadData.Visibility = visibilityExpert;
				if (DeviceManager.Instance.CurrentDevice != null)
				{
					// Only Rainbow and Rainbow1P devices are checked for the WP., WF. and WC.
					// prefixes; other platforms keep the expert setting.
					if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.Rainbow || DeviceManager.Instance.CurrentDevice.Platform == Platforms.Rainbow1P)
					{
						if (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(PRIRONOR.DevicePackage.Kernel.DataID.DataID_DDE).Data != null)
						{
							if (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(PRIRONOR.DevicePackage.Kernel.DataID.DataID_DDE).Data.ToString().StartsWith("WP.") ||
								DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(PRIRONOR.DevicePackage.Kernel.DataID.DataID_DDE).Data.ToString().StartsWith("WF.") ||
								DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(PRIRONOR.DevicePackage.Kernel.DataID.DataID_DDE).Data.ToString().StartsWith("WC."))
							{
								toolsDownloadData.Visibility = visibilityStandard;   // restricted functionality for printer types
								statusDownloadData.Visibility = visibilityStandard;
							}
						}
					}
				}
			}
			// The language menu and each of its four entries follow the basic tier.
			toolsLanguage.Visibility = visibilityBasic;
			toolsLanguageEnglish.Visibility = visibilityBasic;
			toolsLanguageDeutsch.Visibility = visibilityBasic;
			toolsLanguageFrancais.Visibility = visibilityBasic;
			toolsLanguageEspanol.Visibility = visibilityBasic;
			// This runs last so that a connected ModernTimesTest hides the download status item
			// whatever the platform and tier logic above decided.
			if (ModernTimesTest.Instance.Connected)
			{
				statusDownloadData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}
		}
		#endregion
	}
}
