/*
 * Handles the settings screen's user interaction: translated combo captions, locking and unlocking
 * the test settings, tare and decimal entry, the expiry date check, and fetching balance data.
 * Locking copies the current settings, the weight set and the terminal fields into uspCertificate,
 * then disables both settings pages. Unlocking re-enables them, after a warning if a finished
 * accuracy test would be affected. Decimal edits keep each tare group's stored decimal places in
 * step with what was typed. Fetching balance data looks up the balance by serial number, selects
 * its family, checks capacity and readability, then lists the usable weight sets.
 */
namespace LARSII.Modules
{
	using System;
	using System.Windows.Forms;
	using System.Reflection;
	using System.Resources;

	using PRIRONOR.Lars.Core;
	using PRIRONOR.Lars.Core.DSMTools;
	using PRIRONOR.Lars.Core.ArmService;
	using PRIRONOR.Lars.Core.Tests.MinWeigh;

	using LARSII.Language;

	using PRIRONOR.DevicePackage;
	using PRIRONOR.DevicePackage.Kernel;
	using static PRIRONOR.DevicePackage.Kernel.Utilities;

	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.DXErrorProvider;

	using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
	using PRIRONOR.Lars.Usp41Certificate;

	public partial class USP41TareSettings : LarsModuleBase
	{
		/// <summary>
		/// Adds no event storage of its own; subscribers are attached to and removed from
		/// TestSelectionChanged, so both names reach the same handlers.
		/// </summary>
		public event EventHandler AccuracyTestSelectionChanged
		{
			add { TestSelectionChanged += value; }
			remove { TestSelectionChanged -= value; }
		}

		/// <summary>
		/// Each item list is cleared before it is refilled, so calling this again, for example
		/// after a language change, replaces the entries instead of adding them twice.
		/// </summary>
		void TranslateComboBoxEditItems()
		{
			// NullText is what a combo shows when nothing is selected, so every option combo reads
			// as unknown until a value is chosen.
			this.comboBoxEditRepeatability.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditDeltaDisplayDD.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditReadabilityD.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditRange.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditIntegrationTime.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditReadabilityFine.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditASD.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditVibrationAdapter.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditWeighingProcess.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditReadability.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditAutoZero.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditValueRelease.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditEnvironment.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditWeighingMode.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditUnit.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
			this.comboBoxEditBalanceFamily.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");

			// The numbered lists are separate sets that are filled from separate captions; a
			// family can use weighingModeItems2 while another uses weighingModeItems1.
			weighingModeItems1.Items.Clear();
			weighingModeItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("weighingModeItems1"));
			weighingModeItems2.Items.Clear();
			weighingModeItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("weighingModeItems2"));
			weighingModeItems3.Items.Clear();
			weighingModeItems3.Items.AddRange(LanguageHelper.GetItemsInCaption("weighingModeItems3"));

			environmentItems1.Items.Clear();
			environmentItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("environmentItems1"));
			environmentItems2.Items.Clear();
			environmentItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("environmentItems2"));

			repeatabilityItems1.Items.Clear();
			repeatabilityItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("repeatabilityItems1"));
			repeatabilityItems2.Items.Clear();
			repeatabilityItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("repeatabilityItems2"));

			rangeItems1.Items.Clear();
			rangeItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("rangeItems1"));
			rangeItems2.Items.Clear();
			rangeItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("rangeItems2"));

			autoZeroItems1.Items.Clear();
			autoZeroItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("autoZeroItems1"));
			autoZeroItems2.Items.Clear();
			autoZeroItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("autoZeroItems2"));

			asdItems1.Items.Clear();
			asdItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("asdItems1"));
			asdItems2.Items.Clear();
			asdItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("asdItems2"));
			asdItems3.Items.Clear();
			asdItems3.Items.AddRange(LanguageHelper.GetItemsInCaption("asdItems3"));
		}

		private void OnTextEditFormat(object sender, ConvertEventArgs e)
		{
		}

		/// <summary>
		/// A checked button means the settings are being locked. The method returns false when the
		/// change is refused and the button has been put back, and true once the new lock state is
		/// applied and the pages are enabled or disabled to match.
		/// </summary>
		protected virtual bool OnSettingsLockChanged(object sender, EventArgs e)
		{
			// If IsOKToLock refuses, the button is unchecked again and nothing is copied into the
			// certificate.
			if (this.checkButtonSettingsUnlock.Checked && !this.IsOKToLock())
			{
				this.checkButtonSettingsUnlock.Checked = false;
				return false;
			}

			if (this.checkButtonSettingsUnlock.Checked)
			{
				// The certificate receives the executing assembly's version, the device, and the
				// customer fetched through the ARM client by the device's customer id.
				this.uspCertificate.ServiceToolVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
				this.uspCertificate.SetDevice(this.Settings.Device, "", "", Settings.TerminalSerial);

				PRIRONOR.Lars.Core.ArmService.Customer customer = DsmService.Instance.ArmClient.GetCustomerById(Settings.Device.CustomerId);
				this.uspCertificate.SetCustomer(customer);

				// The weight equipment record is assembled from lookups keyed by the selected
				// weight set number.
				WeightEquipment we = new WeightEquipment();
				we.EquipmentNumber = this.Settings.WeightSetNumber;
				we.Class = PRIRONOR.Lars.Core.TestWeight.GetClass(this.Settings.WeightSetNumber);
				we.CertificateNumber = PRIRONOR.Lars.Core.TestWeight.GetCertificateNumber(this.Settings.WeightSetNumber);

				DateTime dateTime;

				// Both dates must parse. If either fails, the user is warned, DoNotProcess is set
				// and the button is unchecked before the lock is abandoned.
				if (DateTime.TryParse(PRIRONOR.Lars.Core.TestWeight.GetDateOfIssue(this.Settings.WeightSetNumber), out dateTime))
					we.DateOfIssue = dateTime;
				else
				{
					XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_ENTERDATEOFISSUEINWEIGHTSET"),
						LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.DoNotProcess = true;
					this.checkButtonSettingsUnlock.Checked = false;

					return false;
				}

				if (DateTime.TryParse(PRIRONOR.Lars.Core.TestWeight.GetCalibrationDueDate(this.Settings.WeightSetNumber), out dateTime))
					we.CalibrationDue = dateTime;
				else
				{
					XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_ENTERCALIBRATIONDUEDATEINWS"),
						LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.DoNotProcess = true;
					this.checkButtonSettingsUnlock.Checked = false;

					return false;
				}

				we.WeightSetType = PRIRONOR.Lars.Core.TestWeight.GetWeightSetType(this.Settings.WeightSetNumber);
				this.uspCertificate.SaveSelectedWeights(we);

				// Empty terminal fields leave whatever the certificate's device already holds.
				if (this.textEditTerminalAssetNumber.Text.Length > 0)
					this.uspCertificate.Device.TerminalAssetNumber = this.textEditTerminalAssetNumber.Text;

				if (this.textEditTerminalModel.Text.Length > 0)
					this.uspCertificate.Device.TerminalModel = this.textEditTerminalModel.Text;

				if (this.textEditTerminalSerialNumber.Text.Length > 0)
					this.uspCertificate.Device.TerminalSerialNumber = this.textEditTerminalSerialNumber.Text;

				// Each test flag is set together with its Specified partner, so a test that is not
				// selected is also marked as not specified.
				if (this.checkEditEccentricity.Checked)
				{
					this.uspCertificate.SelectedAccuracyTests.EccentricityAccuracyTest = true;
					this.uspCertificate.SelectedAccuracyTests.EccentricityAccuracyTestSpecified = true;
				}
				else
				{
					this.uspCertificate.SelectedAccuracyTests.EccentricityAccuracyTest = false;
					this.uspCertificate.SelectedAccuracyTests.EccentricityAccuracyTestSpecified = false;
				}

				// Exactly one of error of indication and sensitivity is selected. A checked
				// linearity box picks error of indication; otherwise sensitivity is picked.
				if (this.checkEditLinearity.Checked)
				{
					this.uspCertificate.SelectedAccuracyTests.ErrorOfIndicationAccuracyTest = true;
					this.uspCertificate.SelectedAccuracyTests.ErrorOfIndicationAccuracyTestSpecified = true;
					this.uspCertificate.SelectedAccuracyTests.SensitivityAccuracyTest = false;
					this.uspCertificate.SelectedAccuracyTests.SensitivityAccuracyTestSpecified = false;
				}
				else
				{
					this.uspCertificate.SelectedAccuracyTests.ErrorOfIndicationAccuracyTest = false;
					this.uspCertificate.SelectedAccuracyTests.ErrorOfIndicationAccuracyTestSpecified = false;
					this.uspCertificate.SelectedAccuracyTests.SensitivityAccuracyTest = true;
					this.uspCertificate.SelectedAccuracyTests.SensitivityAccuracyTestSpecified = true;
				}
				
				// Index 0 maps to AsFound; any other index, including -1 when nothing is selected,
				// maps to AsLeft.
				if (this.comboBoxEditAsLeftAsFound.SelectedIndex == 0)
					this.uspCertificate.OptionsPerformed = PRIRONOR.Lars.Usp41Certificate.OptionsPerformed.AsFound;
				else
					this.uspCertificate.OptionsPerformed = PRIRONOR.Lars.Usp41Certificate.OptionsPerformed.AsLeft;

				this.uspCertificate.UseCmv = this.checkEditUseCMV.Checked;

				this.checkButtonSettingsUnlock.Image = Properties.Resources.Protect_16x16;
				this.checkButtonSettingsUnlock.Text = LanguageHelper.GetCaption("checkButtonSettingsLock");
				this.Settings.SettingsLocked = true;
				this.SettingsLockChanged.Invoke(sender, e);
			}
			else
			{
				// The warning appears only when all of these hold: the settings were locked,
				// collected test data exists and has changed, and the accuracy test matching the
				// current mode has a status other than NotDone. Cancel re-checks the button, so
				// the settings stay locked.
				if (this.Settings.SettingsLocked && this.TestDataCollection != null && this.TestDataCollection.Count > 0 && TestDataCollection.IsCollectionDirty && AccuracyTestIsDone())
					if (XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_UNLOCKWARN"),
						LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					{
						this.DoNotProcess = true;
						this.checkButtonSettingsUnlock.Checked = true;
						return false;
					}

				this.checkButtonSettingsUnlock.Image = Properties.Resources.Unprotect_16x16;
				this.checkButtonSettingsUnlock.Text = LanguageHelper.GetCaption("checkButtonSettingsUnlock");
				this.Settings.SettingsLocked = false;
				this.SettingsLockChanged.Invoke(sender, e);
			}

			// The configuration and test parameter pages are editable only while unlocked.
			this.EnableBalanceConfigurationPageControls(!this.checkButtonSettingsUnlock.Checked);
			this.EnableTestParametersPageControls(!this.checkButtonSettingsUnlock.Checked);

			return true;
		}

		/// <summary>
		/// Only one status is read, chosen by DoLinearity. With linearity on, only
		/// LinearityTestStatus counts; with it off, only SensitivityTestStatus counts. Any status
		/// other than NotDone counts as done.
		/// </summary>
		private bool AccuracyTestIsDone()
		{
			if (Settings.DoLinearity && Settings.LinearityTestStatus != PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41AccuracyTestStatus.NotDone
				|| !Settings.DoLinearity && Settings.SensitivityTestStatus != PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41AccuracyTestStatus.NotDone)
				return true;

			return false;
		}

		private void CheckButtonSettingsLock_CheckedChanged(object sender, EventArgs e)
		{
			OnSettingsLockChanged(sender, e);
		}

		protected virtual void OnComboBoxEditBalanceFamilySelectedIndexChanged()
		{
			UpdateBalanceConfigurationPage();
		}

		private void ComboBoxEditBalanceFamily_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnComboBoxEditBalanceFamilySelectedIndexChanged();
		}

		protected virtual void OnNumberOfTaresChanged(object sender, EventArgs e)
		{
			// WriteValue pushes the new index to the bound source immediately. ToggleTareTabsState
			// and the handlers invoked next therefore see the new tare count and not the previous
			// one.
			comboBoxEditNumberOfTares.DataBindings["SelectedIndex"].WriteValue();
			ToggleTareTabsState();

			NumberOfTaresChangedEventHandler(sender, e);
		}

		private void ComboBoxEditNumberOfTares_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnNumberOfTaresChanged(sender, e);
		}

		protected virtual void OnComboBoxEditTestType_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void ComboBoxEditTestType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnComboBoxEditTestType_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Counts the decimal places in the typed text, applies them as an "F" format to display
		/// and edit, and stores them for the tare group named in the control.
		/// </summary>
		protected virtual void OnTareSettingsDecimalValueChanged(object sender, EventArgs e)
		{
			TextEdit te = sender as TextEdit;

			if (te != null)
			{
				string text = te.Text.ToUpper();
				char separator = NumberFormat.NumberDecimalSeparator[0];
				int indexSeparator = text.LastIndexOf(separator);
				// The text is upper-cased first, so both 'e' and 'E' are found as the exponent
				// marker.
				int indexExponent = text.LastIndexOf('E');
				int decimalPlaces = 0;

				if (indexSeparator > 0)
				{
					if (indexExponent > 0)
					{
						int exponent;
						int.TryParse(text.Substring(indexExponent + 1), out exponent);
						// The exponent shifts the decimal point. For "1.2345E2" the separator is
						// at 1 and the E is at 6, giving 6 - 1 - 1 - 2 = 2, which matches 123.45.
						// A result below zero is raised to 0.
						decimalPlaces = (indexExponent - indexSeparator) - 1 - exponent;

						if (decimalPlaces < 0)
							decimalPlaces = 0;
					}
					else
						decimalPlaces = te.Text.Length - indexSeparator - 1;
				}

				te.Properties.DisplayFormat.FormatString = "F" + decimalPlaces;
				te.Properties.EditFormat.FormatString = "F" + decimalPlaces;

				if (te.Name.Contains("textEditTare"))
				{
					// "textEditTare" is 12 characters long, so index 12 is the group digit. For
					// "textEditTare2Tare" that digit is 2, which maps to group value 1.
					USP41TareGroup tareGroup = (USP41TareGroup)(int.Parse(te.Name.Substring(12, 1)) - 1);

					if (te.Name.Contains("MinWeight"))
						Settings.SetMinWeightDecimalPlaces(decimalPlaces, tareGroup);
					else
						Settings.SetTareDecimalPlaces(decimalPlaces, tareGroup);
				}
			}
		}

		/// <summary>
		/// For tares 1 to 3, a tare of zero turns off vessel use, clears the vessel ID and
		/// description, and disables the vessel checkbox. A non-zero tare enables the checkbox.
		/// Text that does not parse turns off vessel use and disables the checkbox, but keeps the
		/// ID and description. The decimal places are recomputed in every case.
		/// </summary>
		private void OnEditValueChanged(object sender, EventArgs e)
		{
			double dSetpoint = 0;
			string name = (sender as Control).Name;

			if (sender == this.textEditTare1Tare)
			{

				try
				{
					dSetpoint = Double.Parse(this.textEditTare1Tare.Text, NumberFormat);
					if (dSetpoint == 0)
					{
						this.Settings.UseTareVessel1 = false;
						this.Settings.TareVesselID1 = String.Empty;
						this.Settings.TareVesselDescription1 = String.Empty;
						this.checkEditTareVesselUsed1.Enabled = false;
					}
					else
					{
						this.checkEditTareVesselUsed1.Enabled = true;
					}
				}
				catch
				{
					this.Settings.UseTareVessel1 = false;
					this.checkEditTareVesselUsed1.Enabled = false;
				}
			}
			if (sender == this.textEditTare2Tare)
			{
				try
				{
					dSetpoint = Double.Parse(this.textEditTare2Tare.Text, NumberFormat);
					if (dSetpoint == 0)
					{
						this.Settings.UseTareVessel2 = false;
						this.Settings.TareVesselID2 = String.Empty;
						this.Settings.TareVesselDescription2 = String.Empty;
						this.checkEditTareVesselUsed2.Enabled = false;
					}
					else
					{
						this.checkEditTareVesselUsed2.Enabled = true;

					}
				}
				catch
				{
					this.Settings.UseTareVessel2 = false;
					this.checkEditTareVesselUsed2.Enabled = false;

				}
			}
			if (sender == this.textEditTare3Tare)
			{
				try
				{
					dSetpoint = Double.Parse(this.textEditTare3Tare.Text, NumberFormat);
					if (dSetpoint == 0)
					{
						this.Settings.UseTareVessel3 = false;
						this.Settings.TareVesselID3 = String.Empty;
						this.Settings.TareVesselDescription3 = String.Empty;
						this.checkEditTareVesselUsed3.Enabled = false;
					}
					else
					{
						this.checkEditTareVesselUsed3.Enabled = true;
					}
				}
				catch
				{
					this.Settings.UseTareVessel3 = false;
					this.checkEditTareVesselUsed3.Enabled = false;

				}
			}
			this.OnTareSettingsDecimalValueChanged(sender, e);
		}

		/// <summary>
		/// Commas become dots before Convert.ToDecimal reads the value with NumberFormat. Empty or
		/// null values are left unchanged. When conversion fails, e.Value keeps the string and
		/// e.Handled is set to false.
		/// </summary>
		private void TareMinWeightFormatEditValue(object sender, ConvertEditValueEventArgs e)
		{
			string value = e.Value as string;
			string name = (sender as Control).Name;

			if (value != null && value.Length > 0)
			{
				value = value.Replace(',', '.');
				try
				{
					e.Value = Convert.ToDecimal(value, NumberFormat);
				}
				catch (Exception)
				{
					e.Handled = false;
				}
			}
		}

		/// <summary>
		/// Limits the count of digits, ignoring the decimal separator and minus signs, to 10 for
		/// the relative error combo and 15 for other fields. At the limit only backspace (character
		/// 8) gets through.
		/// </summary>
		private void ProcessKeyPressForDecimalInput(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TextEdit te = sender as TextEdit;

			if (te != null)
			{
				int maxTextLength = (sender.Equals(this.comboBoxEditRelativeError)) ? 10 : 15;
				char decimalSeparator = NumberFormat.NumberDecimalSeparator[0];
				string text = te.Text.Replace(decimalSeparator.ToString(), string.Empty);

				text = text.Replace("-", string.Empty);

				if (text.Length >= maxTextLength)
				{
					if (e.KeyChar == 8)
						e.Handled = false;
					else
						e.Handled = true;

					return;
				}
				else
				{
					// The minus key toggles the sign of the whole text and is never inserted as a
					// character: "5" becomes "-5" and "-5" becomes "5".
					if (e.KeyChar == '-' && te.Text != string.Empty)
					{
						if (te.Text[0] == '-')
							te.Text = te.Text.Remove(0, 1);
						else
							te.Text = "-" + te.Text;

						e.Handled = true;
						return;
					}
					else
					{
						// On "-0", moving the caret to the end appends a typed separator after the
						// zero, so the text becomes "-0" followed by the separator.
						if (te.Text == "-0" && e.KeyChar == decimalSeparator)
						{
							te.SelectionStart = te.Text.Length;
							te.SelectionLength = 0;
						}
					}

					// When all the text is selected, a separator or minus key first replaces it
					// with "0". For a separator the caret is then placed after the zero, so typing
					// the separator starts a fraction after "0".
					if (te.SelectionStart == 0 && te.SelectionLength == te.Text.Length)
					{
						if (e.KeyChar == decimalSeparator || e.KeyChar == '-')
						{
							te.Text = "0";
							te.SelectionLength = 0;

							if (e.KeyChar == decimalSeparator)
								te.SelectionStart = 1;
						}
					}

					// Remaining keys are accepted or rejected by IsDecimalCharInputValid, based on
					// the text and the current selection.
					e.Handled = !IsDecimalCharInputValid(e.KeyChar, te.Text, te.SelectionStart, te.SelectionLength, te.SelectedText);
				}
			}
		}

		/// <summary>
		/// An unreadable date reaches this handler as DateTime.MinValue. Choosing OK sets the date
		/// to ValidityTestDate plus 390 days, and NoAction stops the editor from raising its own
		/// error. Focus returns to the editor whether the user chooses OK or Cancel.
		/// </summary>
		private void DateEditExpiryDate_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
		{
			DevExpress.XtraEditors.DateEdit de = sender as DevExpress.XtraEditors.DateEdit;

			if (de != null && de.DateTime == DateTime.MinValue)
			{
				if (XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_INVALIDEXPIRYSETTO390DAYS"),
					LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
				{
					de.DateTime = Settings.ValidityTestDate.AddDays(390);
					e.ExceptionMode = ExceptionMode.NoAction;
				}

				de.Focus();
			}
		}

		protected virtual void ProcessGetDataButtonClick()
		{
			string serial = String.Empty;

			// The serial is read from whichever serial field is visible, and it is written back to
			// that same field after a successful lookup.
			if (this.textEditSerialNumber.Visible)
				serial = this.textEditSerialNumber.Text;
			else
				serial = this.textEditBridgeSerial.Text;

			if (serial.Length == 0)
			{
				XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_ENTERSERIALNUMBER"),
					LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				if (this.textEditSerialNumber.Visible)
					this.textEditSerialNumber.Focus();

				return;
			}

			if (GetBalanceData(serial, false))
			{
				// The eccentricity page judges against the tolerance the online test takes from the
				// tolerance table, here for the model found under the serial number.
				ToleranceTable.Instance.SetSerialNumber(serial);
				if (ToleranceTable.Instance.GetModelParams(Settings.MinWeighBalanceData.ModelName) && ToleranceTable.Instance.ModelParams.Eccentricity != null)
					Settings.EccentricitySpecification = ToleranceTable.Instance.ModelParams.Eccentricity.Tolerance.ToString(NumberFormat);

				// The family combo is made visible while its index and enabled state are set, and
				// is then returned to its earlier visibility.
				BalanceFamily bf = DetermineBalanceFamily(Settings.MinWeighBalanceData.ModelName);
				bool state = this.comboBoxEditBalanceFamily.Visible;

				if (!state)
				{
					this.comboBoxEditBalanceFamily.Visible = true;
					this.labelBalanceFamily.Visible = true;
				}

				// A known family is selected and the combo locked. Otherwise NotInThisList is
				// selected, and the combo stays editable only for the single manufacturer name
				// compared below.
				if (bf != BalanceFamily.NotKnown)
				{
					comboBoxEditBalanceFamily.SelectedIndex = (int)bf;
					this.comboBoxEditBalanceFamily.Enabled = false;
				}
				else
				{
					comboBoxEditBalanceFamily.SelectedIndex = (int)BalanceFamily.NotInThisList;

					if (Settings.MinWeighBalanceData.Manufacturer != "Synerex Alnolor")
						this.comboBoxEditBalanceFamily.Enabled = false;
					else
						this.comboBoxEditBalanceFamily.Enabled = true;
				}

				this.comboBoxEditBalanceFamily.Visible = state;
				this.labelBalanceFamily.Visible = state;

				if (this.textEditSerialNumber.Visible)
					this.textEditSerialNumber.Text = serial;
				else
					this.textEditBridgeSerial.Text = serial;
			}
		}

		/// <summary>
		/// After the fetch, the device's weighing data is checked. If the data is missing, the
		/// method returns without a message. A capacity of zero or a D1 of zero shows an error and
		/// stops before any weight sets are listed.
		/// </summary>
		private void BtnGetData_Click(object sender, System.EventArgs e)
		{
			this.ProcessGetDataButtonClick();

			if (this.Settings.Device != null)
			{
				if (this.Settings.Device.DeviceConfigurationWeighingData == null)
					return;
				if (this.Settings.Device.DeviceConfigurationWeighingData.Capacity1 == 0)
				{
					// The capacity message is formatted with the device's unit of measure.
					string capInRange = string.Format(LanguageHelper.GetCaption("ID_MSG_CHECKMAXCAPINDSM"), Settings.Device.DeviceConfigurationWeighingData.UnitOfMeasure);

					XtraMessageBox.Show(capInRange, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (Settings.Device.DeviceConfigurationWeighingData.D1 == 0)
				{
					XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_CHECKREADABILITYINDSM"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			// In online mode, weight set numbers are shown whenever a device is present.
			if (this.onlineMode)
			{
				if (this.Settings.Device != null)
					this.ShowTestWeightNumbers();
			}
			else
			{
				// Show weight set only if device set is the same as serial number entered
				if (this.Settings.Device != null && this.Settings.Device.SerialNumber == this.Settings.Serial)
					ShowTestWeightNumbers();
			}

			// Warn if no weight set with the required accuracy class is available.
			if (this.Settings.Device != null && this.comboBoxEditWeightSet.Properties.Items.Count == 0)
				XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_NOWEIGHTSETWITHACCURACYCLASS"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
