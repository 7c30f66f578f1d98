#define TRACE
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Net.Sockets;
using System.Resources;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.Maintenance;
using PRIRONOR.ModernTimes;
using LARSII.Language;
using LARSII.Modules;
using LARSII.Properties;

namespace LARSII
{
	/// <summary> 
	/// Der ist die Hauptform.
	/// Das Starten des Programm LARSII starten Form.
	/// </summary> 
	public partial class MainForm : RibbonForm
	{
		#region private methods

		/// <summary>
		/// Widens the page margins stored for browser printing so that none is smaller than what
		/// the default printer can print, or smaller than a 0.25 inch floor when the printer
		/// reports a near-zero printable offset.
		/// </summary>
		private void AdjustPageMargins()
		{
			Microsoft.Win32.RegistryKey key = null;
			try
			{
				// Margins here are in inches, and PrintableArea is in hundredths of an inch, so a
				// PrintableArea.X of 18 becomes 0.18 and falls below this floor.
				double thresholdMeas = 0.25;
				// Get available printing area:
				System.Drawing.Printing.PrinterSettings localPrinterSettings = new System.Drawing.Printing.PrinterSettings();
				// Only the default printer's page settings are used, so margins follow whichever
				// printer is the default when this runs.
				System.Drawing.Printing.PageSettings pSettings = localPrinterSettings.DefaultPageSettings;

				// Check printer support (step 1):
				double pageMarginLeft = Math.Round(pSettings.PrintableArea.X / 100.0, 5);
				// The left offset also stands in for the right, and the top offset for the bottom;
				// PrintableArea offsets are only read for the left and top edges.
				double pageMarginTop = Math.Round(pSettings.PrintableArea.Y / 100.0, 5);

				// Get the registry entry for browser print settings:
				key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\MICROSOFT\\Internet Explorer\\PageSetup", true);
				// A missing key makes this throw, and a missing value converts to 0; the empty
				// catch covers the first case, and the floors below cover the second.
				double marginBottom = Convert.ToDouble(key.GetValue("margin_bottom"), CultureInfo.InvariantCulture);
				double marginTop = Convert.ToDouble(key.GetValue("margin_top"), CultureInfo.InvariantCulture);
				double marginLeft = Convert.ToDouble(key.GetValue("margin_left"), CultureInfo.InvariantCulture);
				double marginRight = Convert.ToDouble(key.GetValue("margin_right"), CultureInfo.InvariantCulture);

				// Check printer support (step 2):
				if ((pageMarginLeft < thresholdMeas) || (pageMarginTop < thresholdMeas))
				{
					// Force page margins to thresholdMeas (typical laser printer):
					if (marginBottom < thresholdMeas) marginBottom = thresholdMeas;
					// Margins are only ever raised, never lowered, so a user's wider setting
					// stays. With the floor at 0.25, a stored 0.1 becomes 0.25 and a stored 0.75
					// is kept.
					if (marginTop < thresholdMeas) marginTop = thresholdMeas;
					if (marginLeft < thresholdMeas) marginLeft = thresholdMeas;
					if (marginRight < thresholdMeas) marginRight = thresholdMeas;
				}
				else
				{
					// Force page margins to printer support values:
					if (marginBottom < pageMarginTop) marginBottom = pageMarginTop;
					// The bottom margin is compared with the top offset because only the top and
					// left offsets are known.
					if (marginTop < pageMarginTop) marginTop = pageMarginTop;
					if (marginLeft < pageMarginLeft) marginLeft = pageMarginLeft;
					if (marginRight < pageMarginLeft) marginRight = pageMarginLeft;
				}
				// Save updated registry entry:
				key.SetValue("margin_bottom", marginBottom.ToString(CultureInfo.InvariantCulture));
				key.SetValue("margin_top", marginTop.ToString(CultureInfo.InvariantCulture));
				key.SetValue("margin_left", marginLeft.ToString(CultureInfo.InvariantCulture));
				key.SetValue("margin_right", marginRight.ToString(CultureInfo.InvariantCulture));
			}
			catch // In case of any error -> do nothing, we couldn't change the setting
			{
			}
			finally
			{
				if (key != null) key.Close();
			}
		}
		#endregion

		#region private events

		/// <summary>
		/// send LARS II Down, close the application
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			//Check if a workflow is currently executing, and whether it can be canceled...
			if (workflowList != null && workflowList.Parent != null && workflowList.CanClose() == false)
			{
				// Closing is stopped while a shown workflow refuses to close, so nothing below
				// runs and no settings are saved.
				e.Cancel = true;
				return;
			}

			// A false result, for example when the user cancels saving the report, also keeps the
			// window open.
			if (!SaveServiceReportIfModified())
			{
				e.Cancel = true;
				return;
			}
			// check if we are in service mode
			if (DeviceManager.Instance.CurrentDevice != null && DeviceManager.Instance.ServiceModeStatus == true)
			{
				// Only NewE and UMT base platforms are asked about service mode, and the
				// "SevenCompact pH" master type is skipped, so those devices close without the
				// prompt.
				if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.NewE || 
					DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.UMT)
                {
					if(DeviceManager.Instance.CurrentDevice.MasterDeviceType != "SevenCompact pH")
                    {
						DialogResult leaveServiceModeAnswer = XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_LEAVESERVICEMODE"),
							LanguageHelper.LarsII, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

						// If we are in service mode let cancel, it will be useful to set positions
						if (leaveServiceModeAnswer == DialogResult.Cancel)
						{
							// Cancel keeps the window open and the device in service mode.
							e.Cancel = true;
							return;
						}

						// leave service mode
						else if (leaveServiceModeAnswer == DialogResult.Yes)
						{
							// Sent only on Yes; No closes the tool and leaves the device in
							// service mode.
							DeviceManager.Instance.CurrentDevice.SendThroughInterface("XP0600 0");
						}
					}
				}
            }

			//Disconnect from Mio Mover via In-Motion service, if connected...
			DisconnectInMotion();

			//disconnect from DSM Bridge or Terminal
			DisconnectGalileo();
			
			// Saved before the size, so the next start can restore the state and the normal bounds
			// separately.
			Settings.Default.WindowState = WindowState.ToString();

			//Check window state
			if (WindowState == FormWindowState.Normal)
			{
				Settings.Default.WindowWidth = Width;
				Settings.Default.WindowHeight = Height;
				Settings.Default.WindowLocationX = Location.X;
				Settings.Default.WindowLocationY = Location.Y;
			}
			else
			{
				// When maximized or minimized, Width and Location describe that state;
				// RestoreBounds holds the normal-window size and position to restore later.
				Settings.Default.WindowWidth = RestoreBounds.Size.Width;
				Settings.Default.WindowHeight = RestoreBounds.Size.Height;
				Settings.Default.WindowLocationX = RestoreBounds.Location.X;
				Settings.Default.WindowLocationY = RestoreBounds.Location.Y;
			}
			Settings.Default.Save();
		}

		/// <summary>
		/// linearization from 3 points
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Linearization3Pt_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Every module entry below uses the same three guards in this order: no running
			// workflow, a current device, and permission to replace the open module. Each guard is
			// expected to inform the user itself, so the handler just returns.
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			// NewE and NewD1 to NewD3 share one message, and FSM gets another; every other
			// platform opens the module.
			if (DeviceManager.Instance.GetDevicePlatform() == Platforms.NewE ||
				DeviceManager.Instance.GetDevicePlatform() == Platforms.NewD1 ||
				DeviceManager.Instance.GetDevicePlatform() == Platforms.NewD2 ||
				DeviceManager.Instance.GetDevicePlatform() == Platforms.NewD3)
			{
				//no 3 pt adjustment are available for Galileo!
				XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgGeneral_Lin"), LanguageHelper.LarsII,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else if (DeviceManager.Instance.GetDevicePlatform() == Platforms.FSM)
			{
				//no 3 pt adjustment are available for Mio Move DSM!
				XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgErrorNotExecute"), LanguageHelper.LarsII,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				// The format string is split on ';' into the title and the ribbon page; {0} and
				// {1} are filled from the resources.
				ShowModule(new AdjustLinGeneral(LinearizationTypes.ThreePoint), "{0}: {1};adjustPage;linearization3Pt");
				OpenBalanceDisplayIfOEM();
			}
		}

		/// <summary>
		/// linearization from 5 points
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Linearization5Pt_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			if (DeviceManager.Instance.GetDevicePlatform() == Platforms.NewE ||
				DeviceManager.Instance.GetDevicePlatform() == Platforms.NewD1 ||
				DeviceManager.Instance.GetDevicePlatform() == Platforms.NewD2 ||
				DeviceManager.Instance.GetDevicePlatform() == Platforms.NewD3)
			{
				//no 5 pt adjustment are available for Galileo!
				XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgGeneral_Lin"), LanguageHelper.LarsII,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else if (DeviceManager.Instance.GetDevicePlatform() == Platforms.FSM3)
			{
				//no 5 pt adjustment are available for MIO3!
				XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgErrorNotExecute"), LanguageHelper.LarsII,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				// On NewE, 5-point is only offered when the terminal type reads "5-Pt"; a missing
				// data item or value lets the module open.
				if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.NewE)
				{
					DataItem eTerminalType = DeviceManager.Instance.CurrentDevice.GetDataBlock().GetData(DataID.ConfigIdElTermType);
					if (eTerminalType != null && eTerminalType.Data != null && eTerminalType.Data.ToString() != "5-Pt")
					{
						//no 5 Pt adjustment are available for this terminal type!
						XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgGeneral_Lin"), LanguageHelper.LarsII,
								MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}
				ShowModule(new AdjustLinGeneral(LinearizationTypes.FivePoint), "{0}: {1};adjustPage;linearization5Pt");
				OpenBalanceDisplayIfOEM();
			}
		}

		private void GeneralLinearization_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			ShowModule(new AdjustLinGeneral(LinearizationTypes.General), "{0}: {1};adjustPage;generalLinearization");
			OpenBalanceDisplayIfOEM();
		}

		/// <summary>
		/// par 3.2.1.2.13 - test comparator load point
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TestComparator_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			ShowModule(new WeighComRepeatabilityABA(), "{0}: Repeatability ABA;testPage");
			OpenBalanceDisplayIfOEM();
		}

		private void WebBrowserKeyDown(object sender, HtmlElementEventArgs e)
		{
			// Written to the trace because TRACE is defined at the top of the file.
			Trace.WriteLine(string.Format("{0}+{1}", e.CtrlKeyPressed, e.KeyPressedCode));

			// Handle Ctrl+C here
			if (e.CtrlKeyPressed && e.KeyPressedCode == (int)Keys.C)
			{
				// The copy is done here because the hosted browser is
				// otherwise left to handle Ctrl+C itself, and ReturnValue marks the key as
				// handled.
				webBrowser1.Document.ExecCommand("Copy", false, null);
				e.ReturnValue = true;
			}
		}

		/// <summary>
		/// Par 3.2.2.2.5 Combi Adjustment
		/// </summary>
		private void AdjustCombi_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			ShowModule(new WeighModuleCombiAdjustment(), "{0}: {1};adjustPage;adjustCombi");
		}

		/// <summary>
		/// Par 3.2.3.4 data service Icon
		/// </summary>
		private void DataServiceIcon_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			ShowModule(new ServiceIcon(), "{0}: Service Icon;dataPage");

		}

		/// <summary>
		/// Par 3.1.7 Internal Weight
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TestInternalWeight_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			ShowModule(new InternalWeight(), "{0}: Internal Weight;testPage");
		}

		/// <summary>
		/// PAR 3.2.3.3 Maintain Service Interval
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MaintainServiceInterval_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			ShowModule(new ServiceIntervalCombo(DeviceManager.Instance.CurrentDevice), "{0}: Service Interval;maintainPage");
		}

		// the EventHandler
		private void ToolsLanguage_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The cast assumes the click came through the ribbon bar manager and that its
			// PressedLink holds the language button.
			RibbonBarManager bManager = (RibbonBarManager)sender;
			BarButtonItem item = (BarButtonItem)bManager.PressedLink.Item;
			int pressedElement = -1;
			int itemIndexOfCurrentLanguage = -1;
			// True when switching must be refused: a workflow is running, or the open module
			// may not be left.
			bool switchRefused = CheckIfWorkflowIsActive();
			if (!switchRefused)
			{
				switchRefused = !CheckOpenModule();
			}

			// All buttons are unchecked first, and one is then re-checked, so exactly one language
			// stays marked.
			for (int i = 0; i < toolsLanguage.ItemLinks.Count; i++)
			{
				BarButtonItem bitem = (BarButtonItem)toolsLanguage.ItemLinks[i].Item;

				//find index of current language
				if (LanguageHelper.CurrentLanguage == (string)bitem.Tag)
				{
					itemIndexOfCurrentLanguage = i;
				}

				//uncheck all
				bitem.Down = false;

				if (!switchRefused && item.Name == bitem.Name)
				{
					// If the language file fails to load, nothing is checked here and the previous
					// language is re-checked below.
					if (LanguageHelper.LoadLanguageXML(item.Name))
					{
						LanguageHelper.TranslateControls(this);

						//mark item as checked
						bitem.Down = true;

						//remember item as checked
						pressedElement = i;
					}
				}
			}

			//do we have checked an item?
			if (pressedElement == -1)
			{
				//check old item
				BarButtonItem checkedItem = (BarButtonItem)toolsLanguage.ItemLinks[itemIndexOfCurrentLanguage].Item;
				// This depends on some button's Tag matching the current language; otherwise the
				// index stays -1.
				checkedItem.Down = true;
			}

			if (!switchRefused)
			{
				// Captions and the setting are only refreshed after a switch was allowed.
				UpdateStatusBarStrings();

				//remember selected language
				Settings.Default.Language = LanguageHelper.CurrentLanguage;
				Settings.Default.Save();
			}
		}

		private void MainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// A shown module sets its own help reference, so the form-specific choices below apply
			// only when the module page is not in front.
			if (!pageModule.PageVisible || tabContent.SelectedTabPage != pageModule)
			{
				if (Form.ActiveForm == null)
				{
					LanguageHelper.SetHelpReferenceToDefault();
				}
				else if (Form.ActiveForm.GetType() == typeof(BalanceDisplay))
				{
					//Balance Display Form
					LanguageHelper.HelpReference = "lars1kl2.htm";
				}
				else if (Form.ActiveForm.GetType() == typeof(ConnectWizardForm))
				{
					//Connection Assistent Form
					LanguageHelper.HelpReference = "lars2yw5.htm";
				}
				else if (Form.ActiveForm.GetType() == typeof(EnterDeviceTypeForm))
				{
					//EnterDeviceType Form
					LanguageHelper.HelpReference = "lars2kc7.htm"; 
				}
				else if (pageTerminal.PageVisible)
				{
					//Terminal Form
					LanguageHelper.HelpReference = "lars6t16.htm";
				}
				else if (pageDeviceInterface.PageVisible)
				{
					//DeviceInterface form
					LanguageHelper.HelpReference = "lars4ysz.htm";
				}
				else if (LarsApplication.Instance.Activity == null || (LarsApplication.Instance.Activity.GetType() != typeof(ClearPasswordAndId) && 
					LarsApplication.Instance.Activity.GetType() != typeof(ClearELoaderBridgePassword) && LarsApplication.Instance.Activity.GetType() != typeof(ClearELoaderTerminalPassword) &&
					LarsApplication.Instance.Activity.GetType() != typeof(DownloadData)))
				{
					//show header help
					LanguageHelper.SetHelpReferenceToDefault();
				}
			}

			LanguageHelper.ShowLanguageHelp(this);
		}

		/// <summary>
		/// The user wants to show the help
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void HeaderHelp_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Non-LarsModuleBase modules other than MinWeighModule get the default help, unless
			// one of the password-clear activities is running or no activity is active.
			if (pageModule.PageVisible && tabContent.SelectedTabPage == pageModule)
			{
				LarsModuleBase module = lastModuleShown as LarsModuleBase;
				if (module == null && lastModuleShown.GetType() != typeof(MinWeighModule) && LarsApplication.Instance.Activity != null && 
					LarsApplication.Instance.Activity.GetType() != typeof(ClearPasswordAndId) && 
					LarsApplication.Instance.Activity.GetType() != typeof(ClearELoaderBridgePassword) && LarsApplication.Instance.Activity.GetType() != typeof(ClearELoaderTerminalPassword))
				{
					// if last module isn't a Device Test Stand, we want to see the general header help
					LanguageHelper.SetHelpReferenceToDefault();
				}
			}
			else if (Form.ActiveForm != null && Form.ActiveForm.GetType() == typeof(BalanceDisplay))
			{
				//BalanceDisplay form
				LanguageHelper.HelpReference = "lars1kl2.htm";
			}
			else if (Form.ActiveForm != null && Form.ActiveForm.GetType() == typeof(ConnectWizardForm))
			{
				//Connect assistent
				LanguageHelper.HelpReference = "lars2yw5.htm"; 
			}
			else if (pageTerminal.PageVisible)
			{
				//Terminal form
				LanguageHelper.HelpReference = "lars6t16.htm";
			}
			else if (pageDeviceInterface.PageVisible)
			{
				//DeviceInterface form
				LanguageHelper.HelpReference = "lars4ysz.htm";
			}
			else
			{
				//Header help
				LanguageHelper.SetHelpReferenceToDefault();
			}

			LanguageHelper.ShowLanguageHelp(this);
		}

		#endregion private events

		#region private methods

		/// <summary>
		/// add languages from language files
		/// </summary>
		private void FillLanguageItems()
		{
			Dictionary<string, BarButtonItem> LanguageCaptionButtonMapping = new Dictionary<string, BarButtonItem>();
			LanguageCaptionButtonMapping.Add("English", toolsLanguageEnglish);
			LanguageCaptionButtonMapping.Add("German", toolsLanguageDeutsch);
			LanguageCaptionButtonMapping.Add("French", toolsLanguageFrancais);
			LanguageCaptionButtonMapping.Add("Spanish", toolsLanguageEspanol);

			// if no languagefiles are available, hide languagecontainer
			if (languageXMLs.Count == 0)
			{
				// With no language files the menu is hidden and the current language is neither
				// marked nor applied.
				toolsLanguage.Visibility = BarItemVisibility.Never;
				return;
			}

			toolsLanguage.Visibility = BarItemVisibility.Always;

			//Fill languages
			foreach (string language in languageXMLs)
			{
				BarButtonItem item = null;

				//Check if language is mapped (English/German/French/Spanish are mapped)
				if (LanguageCaptionButtonMapping.ContainsKey(language))
				{
					// The four built-in buttons are reused; any other language file gets a new
					// button wired to the same handler.
					item = LanguageCaptionButtonMapping[language];
				}
				else
				{
					//Create new language entry
					item = new BarButtonItem();
					item.ItemClick += new ItemClickEventHandler(ToolsLanguage_ItemClick);
					ribbonMain.Items.Add(item);
					toolsLanguage.ItemLinks.Add(item);
				}

				item.ButtonStyle = BarButtonStyle.Check;
				item.Caption = language;
				// Name is both the file name passed to LoadLanguageXML and the key matched in the
				// click handler.
				item.Name = language;

				if (language == LanguageHelper.CurrentLanguage)
				{
					item.Down = true;
					// Translation runs during filling, so it happens once when the current
					// language is reached in the list.
					LanguageHelper.TranslateControls(this);
				}

				// save name of language file in Tag-Property, we need this later...
				item.Tag = language;
			}
		}

		/// <summary>
		/// change the tooltip of the status bar-button
		/// </summary>
		/// <param name="button">barbutton that must be changed</param>
		/// <param name="toolTip">text of superToolTip</param>
		private void ChangeToolTip(BarButtonItem button, string toolTip)
		{
			// An empty text keeps the previous tooltip instead of clearing it.
			if (toolTip == String.Empty)
			{
				return;
			}

			button.SuperTip.Items.Clear();
			button.SuperTip.Items.AddTitle(toolTip);
		}

		/// <summary>
		/// change the tooltip of the status bar-button
		/// </summary>
		/// <param name="button">barbutton that must be changed</param>
		/// <param name="title">title of superToolTip</param>
		/// <param name="toolTip">text of superToolTip</param>
		private void ChangeToolTip(BarButtonItem button, string title, string toolTip)
		{
			// Both parts must be non-empty, otherwise the old tooltip stays.
			if (title == String.Empty || toolTip == string.Empty)
			{
				return;
			}

			button.SuperTip.Items.Clear();
			button.SuperTip.Items.AddTitle(title);
			button.SuperTip.Items.Add(toolTip);
		}


		private void UpdateStatusBarStrings()
		{
			// GetCaption picks an item index 0 or 1, while UseItemInCaption uses 1 or 2; a
			// disabled connection maps to 0 and to 2.
			int connectItem = statusConnection.Enabled ? 1 : 0;
			int linkItem = statusConnection.Enabled ? 1 : 2;
			statusConnect.Caption = LanguageHelper.GetCaption(statusConnect.Name, connectItem);
			statusLink.Caption = LanguageHelper.UseItemInCaption(statusLink.Name, linkItem);

			int modeItem = DeviceManager.Instance.ServiceModeStatus == true ? 1 : 2;
			statusMode.Caption = LanguageHelper.UseItemInCaption(statusMode.Name, modeItem);

			string lbtype = DeviceManager.Instance.GetDeviceTypeName();
			statusBalanceType.Caption = LanguageHelper.GetCaption(statusBalanceType.Name) + lbtype;

			// The user level is 1 by default, 2 for Standard and 3 for Expert.
			int userlevel = 1;
			if (levelUIStandard.Down)
			{
				userlevel = 2;
			}
			else if (levelUIExpert.Down)
			{
				userlevel = 3;
			}
			statusUserLevel.Caption = LanguageHelper.UseItemInCaption(statusUserLevel.Name, userlevel);

			string caption = LanguageHelper.FormatNamesInResource(moduleTitle);
			labelTitle.Text 	= caption;
			// The tab shows only the text after the first ':'; "Device: Internal Weight" gives
			// "Internal Weight". Without a ':' IndexOf gives -1 and the whole caption is used.
			pageModule.Text		= caption.Substring(caption.IndexOf(':') + 1).Trim();

			int protectModeItem = (homeProtectMode.ImageIndex == 25) ? 1 : 0;			
			homeProtectMode.Caption = LanguageHelper.GetCaption(homeProtectMode.Name, protectModeItem);
			
			//Update supertip's
			ChangeToolTip(statusCalibrationMotorUp, LanguageHelper.GetCaption(statusCalibrationMotorUp.Name));
			ChangeToolTip(statusCalibrationMotorDown, LanguageHelper.GetCaption(statusCalibrationMotorDown.Name));
			ChangeToolTip(statusDoorOpen, LanguageHelper.GetCaption(statusDoorOpen.Name));
			ChangeToolTip(statusDoorClose, LanguageHelper.GetCaption(statusDoorClose.Name));
			ChangeToolTip(statusDoorOpenLeft, LanguageHelper.GetCaption(statusDoorOpenLeft.Name));
			ChangeToolTip(statusDoorOpenRight, LanguageHelper.GetCaption(statusDoorOpenRight.Name));
			ChangeToolTip(statusDoorOpenTop, LanguageHelper.GetCaption(statusDoorOpenTop.Name));
			ChangeToolTip(statusDeviceInterface, LanguageHelper.GetCaption(statusDeviceInterface.Name));
			// This runs after statusConnect.Caption was set above, so the tooltip shows the new
			// language.
			ChangeToolTip(statusConnect, statusConnect.Caption);
			ChangeToolTip(statusDownloadData, LanguageHelper.GetCaption(statusDownloadData.Name));

            if (DeviceManager.Instance.Interface != null)
            {
                // Over the Galileo or ModernTimes link, the interface name plus "(USB)" is shown
                // instead of its ToString text.
                if (GalileoInstance.Connected || ModernTimesTest.Instance.Connected)
                {
                    statusConnection.Caption = DeviceManager.Instance.Interface.Name + ": (USB)";
                }
                else
                {
                    statusConnection.Caption = DeviceManager.Instance.Interface.ToString();
                }
            }
		}

        private Bitmap GetModuleIcon()
        {
            return Resources.Module_48x48;
        }

		private void DataUnderloadLimit_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			// The help reference is set before the module opens, so F1 inside it opens this page.
			LanguageHelper.HelpReference = "lars4e7q.htm";

			ShowModule(new DryerFunctionsModule(DryerFunction.UnderloadLimit), "{0}: Set Underload Limit;dataPage");
		}

		private void DataThermalOverload_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			LanguageHelper.HelpReference = "lars1enq.htm";

			ShowModule(new DryerFunctionsModule(DryerFunction.ThermalOverload), "{0}: Test Thermal Overload;dataPage");
		}

		/// <summary>
		/// Par 3.2.2.2.8 Fine Adjustment
		/// </summary>
		private void AdjustFine_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			// The same two checks run a second time, so the user can be asked twice.
			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			// XPW balances use the AdjustFine module instead of the fine-adjustment service.
			if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.XPW)
			{
				//NOTE:
				//this is a special adjustment for XPW balances, I know it's pretty ugly already it here... :-(
				ShowModule(new AdjustFine(), "{0}: Fine Adjustment;adjustPage");
				return;
			}

			// Par. 3.2.2.2.8			
			Activity activity = LarsApplication.Instance.StartService(this, LarsServiceId.FineAdjustment);

			// The handler is added before Execute, so no early notification is missed.
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(delegate(Object mySender, UpdatedEventArgs myE) {
				switch (myE.Result.State)
				{
					case ActivityEventState.Completed:
					case ActivityEventState.Error:
						Cursor.Current = Cursors.Default;
						// On completion or error every ServiceNotify subscriber is removed,
						// including this one and any others, so later services start without a
						// subscriber.
						Delegate[] delegateitems = LarsApplication.Instance.GetServiceNotifyInvocationList();
						foreach (Delegate delegateitem in delegateitems)
						{
							LarsApplication.Instance.ServiceNotify -= delegateitem as ServiceNotification;
						}
						// The service ends before the error box, so the message is modal but the
						// service is already closed.
						LarsApplication.Instance.EndCurrentService();
						activity = null;

						if (myE.Result.State == ActivityEventState.Error)
						{
							XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgErrorNotExecute"), LanguageHelper.LarsII);
						}
						break;
				}

				// Every state, including intermediate ones, returns true.
				return true;
			});

			// Start activity ...
			activity.Execute();
		}
		
		private void ToolsDownloadData_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			// This needs no current device, unlike the module entries, and its dialog is modal.
			using (DownDataForm dialog = new DownDataForm())
			{
				LanguageHelper.HelpReference = "larscelldl.htm";
				dialog.ShowDialog();
			}
		}

		private void DataProductConfiguration_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckIfWorkflowIsActive())
			{
				return;
			}

			if (!CheckCurrentDevice())
			{
				return;
			}

			if (!CheckOpenModule())
			{
				return;
			}

			ShowModule(new Modules.ProductConfiguration(), "{0}: Product Configuration;dataPage");
		}
		#endregion private methods
	}
}
