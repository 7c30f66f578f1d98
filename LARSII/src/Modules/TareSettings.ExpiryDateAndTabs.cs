/*
 * Supports the tare settings screen: it fills localized combo-box texts and item lists, guards the
 * expiry-date editor, maps a balance type name to a BalanceFamily, and routes clipboard commands.
 * The expiry-date Leave handler and the tab-changing handler share the dateIsCancelled and
 * messageIsShown flags. Through these flags, a declined prompt keeps the user on the
 * period-of-validity tab without showing the same message twice. Choosing a tare tab switches on
 * property-change notification for Settings.
 */
using DevExpress.XtraEditors;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using LARSII.Language;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.DSMTools;
using System;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace LARSII.Modules
{
	public partial class TareSettings : LarsModuleBase
	{
		/// <summary>
		/// Sets each combo box's NullText to the "staticUnknown" caption, which is what the box
		/// shows while it holds no value. It then rebuilds the shared item lists from their
		/// captions. Each list is cleared before AddRange, so calling this again replaces the items
		/// instead of appending a second copy.
		/// </summary>
		private void TranslateComboBoxEditItems()
		{
			this.comboBoxEditRepeatability.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditScalesPan.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditDoorway.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditDeltaDisplayDD.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditReadabilityD.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditRange.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditIntegrationTime.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditReadabilityFine.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditASD.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditVibrationAdapter.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditWeighingProcess.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditReadability.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditShelfDraftShield.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditInnerDraftShield.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditAutoZero.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditValueRelease.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditEnvironment.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditWeighingMode.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditUnit.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditBalanceFamily.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			// These item collections are static members of TareSettings, so refilling them changes
			// the lists seen by every TareSettings instance.
			TareSettings.weighingModeItems1.Items.Clear();
			TareSettings.weighingModeItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("weighingModeItems1"));
			TareSettings.weighingModeItems2.Items.Clear();
			TareSettings.weighingModeItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("weighingModeItems2"));
			TareSettings.weighingModeItems3.Items.Clear();
			TareSettings.weighingModeItems3.Items.AddRange(LanguageHelper.GetItemsInCaption("weighingModeItems3"));
			TareSettings.environmentItems1.Items.Clear();
			TareSettings.environmentItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("environmentItems1"));
			TareSettings.environmentItems2.Items.Clear();
			TareSettings.environmentItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("environmentItems2"));
			TareSettings.repeatabilityItems1.Items.Clear();
			TareSettings.repeatabilityItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("repeatabilityItems1"));
			TareSettings.repeatabilityItems2.Items.Clear();
			TareSettings.repeatabilityItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("repeatabilityItems2"));
			TareSettings.rangeItems1.Items.Clear();
			TareSettings.rangeItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("rangeItems1"));
			TareSettings.rangeItems2.Items.Clear();
			TareSettings.rangeItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("rangeItems2"));
			TareSettings.autoZeroItems1.Items.Clear();
			TareSettings.autoZeroItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("autoZeroItems1"));
			TareSettings.autoZeroItems2.Items.Clear();
			TareSettings.autoZeroItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("autoZeroItems2"));
			TareSettings.asdItems1.Items.Clear();
			TareSettings.asdItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("asdItems1"));
			TareSettings.asdItems2.Items.Clear();
			TareSettings.asdItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("asdItems2"));
			TareSettings.asdItems3.Items.Clear();
			TareSettings.asdItems3.Items.AddRange(LanguageHelper.GetItemsInCaption("asdItems3"));
		}

		private void DateEditExpiryDate_DateTimeChanged(object sender, EventArgs e)
		{
		}

		private void DateEditExpiryDate_InvalidValue_1(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			// Revert drops the invalid text and restores the editor's previous value instead of
			// keeping the bad input.
			e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.Revert;
		}

		private void DateEditExpiryDate_Leave(object sender, EventArgs e)
		{
			DateEdit dateEdit = sender as DateEdit;
			// A DateTime of DateTime.MinValue counts as no expiry date. Any other value clears the
			// cancelled state.
			if (dateEdit != null && dateEdit.DateTime == DateTime.MinValue)
			{
				if (XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_INVALIDEXPIRYSETTO390DAYS"), LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.OK)
				{
					// OK sets the expiry to exactly 390 days after Settings.ValidityTestDate.
					dateEdit.DateTime = this.Settings.ValidityTestDate.AddDays(390);
					this.dateIsCancelled = false;
				}
				else
				{
					// Both flags are set on Cancel. The tab-changing handler then blocks leaving
					// the tab without asking the same question again.
					this.dateIsCancelled = true;
					this.messageIsShown = true;
				}
			}
			else
			{
				this.dateIsCancelled = false;
			}
		}

		/// <summary>
		/// Acts only when leaving settingsTabPeriodOfValidity, and depends on the flags left by
		/// DateEditExpiryDate_Leave.
		/// </summary>
		private void XtraTabSettings_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
		{
			if (e.PrevPage == this.settingsTabPeriodOfValidity)
			{
				if (this.dateIsCancelled)
				{
					// The prompt was not shown yet on this path, so the user is asked here. OK
					// fixes the date and allows the switch, and Cancel keeps the current tab.
					if (!this.messageIsShown)
					{
						if (XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_INVALIDEXPIRYSETTO390DAYS"), LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.OK)
						{
							this.dateEditExpiryDate.DateTime = this.Settings.ValidityTestDate.AddDays(390);
							this.dateIsCancelled = false;
							e.Cancel = false;
						}
						else
						{
							e.Cancel = true;
						}
					}
					else
					{
						// The user already declined in the Leave handler, so the switch is blocked
						// silently. The flag is reset so the next attempt prompts again.
						this.messageIsShown = false;
						e.Cancel = true;
					}
				}
				else
				{
					e.Cancel = false;
				}
			}
		}

		/// <summary>
		/// Looks up the model for typeName and maps its Family string, by exact match, to a
		/// BalanceFamily. A null model gives UNDEFINED. A null or unrecognised family falls through
		/// to the MS/ML prefix rule below. A null typeName would throw at StartsWith.
		/// </summary>
		private BalanceFamily DetermineBalanceFamily(string typeName)
		{
			Model model = DsmService.Instance.ArmClient.GetModel(typeName, "SYNEREX ALNOLOR");
			BalanceFamily result = BalanceFamily.UNDEFINED;
			// For names starting with "WXS", the Family on the returned model object is
			// overwritten. Such models therefore always map to XX_Precision below, whatever family
			// the lookup gave.
			if (typeName.StartsWith("WXS") && model != null)
			{
				model.Family = "XS/XP Precision";
			}
			if (model != null)
			{
				string family;
				if ((family = model.Family) != null)
				{
					if (family == "AX/MX/UMX")
					{
						result = BalanceFamily.MX;
						return result;
					}
					if (family == "XS/XP Analytical")
					{
						result = BalanceFamily.XX_Analytical;
						return result;
					}
					if (family == "XS/XP Precision")
					{
						result = BalanceFamily.XX_Precision;
						return result;
					}
					if (family == "AG/PG-S/SAG")
					{
						result = BalanceFamily.PG_S;
						return result;
					}
					if (family == "AB-S/PB-S")
					{
						result = BalanceFamily.PB_S;
						return result;
					}
					if (family == "AB/PB/SB")
					{
						result = BalanceFamily.PB;
						return result;
					}
					if (family == "PR/SR")
					{
						result = BalanceFamily.PR;
						return result;
					}
					if (family == "AE/PE")
					{
						result = BalanceFamily.PE;
						return result;
					}
					if (family == "AJ/PJ")
					{
						result = BalanceFamily.PJ;
						return result;
					}
					if (family == "AM/PM/SM")
					{
						result = BalanceFamily.PM;
						return result;
					}
					if (family == "AT/MT/UMT")
					{
						result = BalanceFamily.MT;
						return result;
					}
					// The literal "????" family maps to UNKNOWN, which is different from the
					// UNDEFINED default.
					if (family == "????")
					{
						result = BalanceFamily.UNKNOWN;
						return result;
					}
					if (family == "Any type")
					{
						result = BalanceFamily.GENERAL;
						return result;
					}
				}
				// Reached only when no family string matched. For example, "MS204" gives MS, but
				// "MS204TS" contains a "T" anywhere in the name and gives UNKNOWN.
				if (typeName.StartsWith("MS") || typeName.StartsWith("ML"))
				{
					result = BalanceFamily.MS;
					if (typeName.Contains("T"))
					{
						result = BalanceFamily.UNKNOWN;
					}
				}
			}
			// Without a model, or without any matching rule, the result stays UNDEFINED.
			return result;
		}

		private void XtraTabSettings_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			// Notification is switched on when any of the three tare tabs is shown. Nothing here
			// switches it off again.
			if (e.Page == this.settingsTabTare1 || e.Page == this.settingsTabTare2 || e.Page == this.settingsTabTare3)
			{
				this.Settings.NotifyOnPropertyChanged = true;
			}
		}

		public override void ApplyCopyToActiveControl()
		{
			// Acts only when ActiveControl is a WinForms TextBox. For any other active control,
			// including a container that holds the focus, nothing happens. Paste and Cut below
			// follow the same rule.
			TextBox textBox = base.ActiveControl as TextBox;
			if (textBox != null)
			{
				textBox.Copy();
			}
		}

		public override void ApplyPasteToActiveControl()
		{
			TextBox textBox = base.ActiveControl as TextBox;
			if (textBox != null)
			{
				textBox.Paste();
			}
		}

		public override void ApplyCutToActiveControl()
		{
			TextBox textBox = base.ActiveControl as TextBox;
			if (textBox != null)
			{
				textBox.Cut();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The designer components are released only on an explicit dispose. base.Dispose runs
			// in both cases.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
