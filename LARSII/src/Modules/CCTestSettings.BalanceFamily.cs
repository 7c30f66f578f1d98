/*
 * Fills the balance-family combo box with one setup per family and converts the tolerance table's
 * gram values into the chosen display unit for Settings. It also maps a model's family text, or
 * its technology-version prefix, to a BalanceFamily value. Each setup lists the controls to show,
 * the units offered and the option lists. The remaining handlers copy test choices from checkboxes
 * and combo boxes into Settings and enable the matching tabs. Weighing parameters are read with
 * the combo's position cast to BalanceFamily, so the order in which families are added decides
 * which enum value is used.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;

namespace LARSII.Modules
{
    public partial class CCTestSettings : LarsModuleBase
    {
        /// <summary>
        /// Takes the reference weight and tolerance of the repeatability, eccentricity, sensitivity
        /// and linearity entries in ToleranceTable.Instance.ModelParams and stores each one,
        /// converted, as a string in Settings. Every value is turned into text and then parsed
        /// again by ConvertToDisplayUnit, so a value that fails to parse throws out of this method.
        /// </summary>
        private void ConvertWeightValuesToDisplayUnit( Unit toUnit )
        {
            // Every source value below is read as grams, whatever unit is currently displayed.
            Unit fromUnit = Unit.Gram;
            Settings.ABANominalWeight = ConvertToDisplayUnit( ToleranceTable.Instance.ModelParams.Repeatability.ReferenceWeight.ToString(), fromUnit, toUnit );
            // The ABA target uses the dedicated Rep5ABATolWtValuePlus value when it is present and
            // falls back to the general repeatability tolerance when it is null. The absolute
            // target always takes the general tolerance, so both targets are equal in the fallback
            // case.
            if( ToleranceTable.Instance.ModelParams.Repeatability.Rep5ABATolWtValuePlus != null )
            {
                Settings.ABATargetRepeatability = ConvertToDisplayUnit( ToleranceTable.Instance.ModelParams.Repeatability.Rep5ABATolWtValuePlus.ToString(), fromUnit, toUnit );
            }
            else
            {
                Settings.ABATargetRepeatability = ConvertToDisplayUnit( ToleranceTable.Instance.ModelParams.Repeatability.Tolerance.ToString(), fromUnit, toUnit );
            }
            Settings.AbsTargetRepeatability = ConvertToDisplayUnit( ToleranceTable.Instance.ModelParams.Repeatability.Tolerance.ToString(), fromUnit, toUnit );
            Settings.EccentricityTestWeight = ConvertToDisplayUnit( ToleranceTable.Instance.ModelParams.Eccentricity.ReferenceWeight.ToString(), fromUnit, toUnit );
            Settings.EccentricitySpecification = ConvertToDisplayUnit( ToleranceTable.Instance.ModelParams.Eccentricity.Tolerance.ToString(), fromUnit, toUnit );
            Settings.SensitivityRefWeightNominal = ConvertToDisplayUnit( ToleranceTable.Instance.ModelParams.Sensitivity.ReferenceWeight.ToString(), fromUnit, toUnit );
            Settings.SensitivitySpecification = ConvertToDisplayUnit( ToleranceTable.Instance.ModelParams.Sensitivity.Tolerance.ToString(), fromUnit, toUnit );
            Settings.LinearityTestWeight = ConvertToDisplayUnit( ToleranceTable.Instance.ModelParams.Linearity.ReferenceWeight.ToString(), fromUnit, toUnit );
            Settings.LinearitySpecification = ConvertToDisplayUnit( ToleranceTable.Instance.ModelParams.Linearity.Tolerance.ToString(), fromUnit, toUnit );
        }

        /// <summary>
        /// Parses the text with the kernel NumberFormat, builds a Weight in fromUnit and converts
        /// it in place with ChangeToUnit before reading Value. For example, "1.5" in grams
        /// converted to milligrams gives 1500, returned as "1500". Unreadable text makes
        /// double.Parse throw a FormatException.
        /// </summary>
        private string ConvertToDisplayUnit( string value, Unit fromUnit, Unit toUnit )
        {
            Weight toValue = new Weight( double.Parse( value, PRIRONOR.DevicePackage.Kernel.Utilities.NumberFormat ), fromUnit );
            toValue.ChangeToUnit( toUnit );

            // Formatting through decimal keeps very small results in plain notation: the double
            // 0.00001 would print as "1E-05", while the decimal prints "0.00001".
            // Convert.ToDecimal keeps at most 15 significant digits and throws on NaN or on values
            // beyond decimal's range.
            return Convert.ToDecimal( toValue.Value ).ToString();
        }

        /// <summary>
        /// Passes the lock change on with the original sender and arguments. The null-conditional
        /// call makes it a no-op when nobody has subscribed.
        /// </summary>
        private void SettingsLockChangedEventHandler( object sender, EventArgs e )
        {
            SettingsLockChanged?.Invoke( sender, e );
        }

        /// <summary>
        /// Each ObjectCollection pairs a display text with an object array. The first element is
        /// the set of controls shown for that family and the second is the unit list for the unit
        /// combo. Any further elements are that family's option item lists, whose number and order
        /// differ from entry to entry. Entries get their index from the order of the Add calls, and
        /// that index is later cast to BalanceFamily.
        /// </summary>
        private void InitializeBalanceFamily()
        {
            try
            {
                // First entry, index 0, and so the default selected at the end of this method.
                // Here the auto-zero list comes before the environment and weighing-mode lists,
                // unlike the next entry, so whatever reads these arrays must know each family's
                // layout.
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "AX SW-Vers >= 2.0",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingMode, comboBoxEditWeighingMode, labelEnvironment, comboBoxEditEnvironment, labelValueRelease, comboBoxEditValueRelease, labelAutoZero, comboBoxEditAutoZero, labelInnerDraftShield, comboBoxEditInnerDraftShield, labelReadability, comboBoxEditReadability, labelNotes, memoEditNotes }, new[] { Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M }, autoZeroItems1, environmentItems1, weighingModeItems1 } ) );
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "AT/MT/UMT",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingProcess, comboBoxEditWeighingProcess, labelVibrationAdapter, comboBoxEditVibrationAdapter, labelASD, comboBoxEditASD, labelAutoZero, comboBoxEditAutoZero, labelInnerDraftShield, comboBoxEditInnerDraftShield, labelReadabilityFine, comboBoxEditReadabilityFine, labelNotes, memoEditNotes }, new[] { Unit.Gram, Unit.Milligram, Unit.Microgram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.CM, Unit.Momme }, asdItems1, weighingProcessItems1, autoZeroItems1 } ) );
                // This family offers a single unit, so the unit combo holds only grams.
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "AJ/PJ",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelIntegrationTime, comboBoxEditIntegrationTime, labelASD, comboBoxEditASD, labelNotes, memoEditNotes }, new[] { Unit.Gram }, asdItems2 } ) );
                // No option item lists follow the unit list, so only the listed controls and units
                // are set up for this family.
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "AB/PB",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelVibrationAdapter, comboBoxEditVibrationAdapter, labelNotes, memoEditNotes }, new[] { Unit.Gram, Unit.Kilogram, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Momme, Unit.M, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael } } ) );
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "AE",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelIntegrationTime, comboBoxEditIntegrationTime, labelASD, comboBoxEditASD, labelRange, comboBoxEditRange, labelNotes, memoEditNotes }, new[] { Unit.Gram }, asdItems3, rangeItems1 } ) );
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "AM/PM",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingProcess, comboBoxEditWeighingProcess, labelVibrationAdapter, comboBoxEditVibrationAdapter, labelASD, comboBoxEditASD, labelAutoZero, comboBoxEditAutoZero, labelReadabilityD, comboBoxEditReadabilityD, labelDeltaDisplayDD, comboBoxEditDeltaDisplayDD, labelNotes, memoEditNotes }, new[] { Unit.Gram, Unit.Kilogram, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.Tael, Unit.PennyWeight, Unit.Carat, Unit.CM, Unit.K }, asdItems2, weighingProcessItems1, autoZeroItems1 } ) );
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "AB-S/PB-S",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingProcess, comboBoxEditWeighingProcess, labelAutoZero, comboBoxEditAutoZero, labelNotes, memoEditNotes }, new[] { Unit.Gram, Unit.Kilogram, Unit.Milligram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Pound, Unit.Momme, Unit.CL, Unit.M }, weighingProcessItems2, autoZeroItems2 } ) );
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "AG/PG-S",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingProcess, comboBoxEditWeighingProcess, labelVibrationAdapter, comboBoxEditVibrationAdapter, labelRepeatability, comboBoxEditRepeatability, labelAutoZero, comboBoxEditAutoZero, labelInnerDraftShield, comboBoxEditInnerDraftShield, labelRange, comboBoxEditRange, labelNotes, memoEditNotes }, new[] { Unit.Gram, Unit.Milligram, Unit.Kilogram, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Momme, Unit.M }, weighingProcessItems1, autoZeroItems1, rangeItems2, repeatabilityItems1 } ) );
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "PR/SR",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingProcess, comboBoxEditWeighingProcess, labelVibrationAdapter, comboBoxEditVibrationAdapter, labelRepeatability, comboBoxEditRepeatability, labelAutoZero, comboBoxEditAutoZero, labelNotes, memoEditNotes }, new[] { Unit.Gram, Unit.Kilogram, Unit.Milligram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Momme, Unit.Pound, Unit.Mesghal }, weighingProcessItems1, autoZeroItems1, repeatabilityItems2 } ) );
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "MP/MS/ML",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelEnvironment, comboBoxEditEnvironment, labelAutoZero, comboBoxEditAutoZero, labelNotes, memoEditNotes }, new[] { Unit.Gram, Unit.Kilogram, Unit.Milligram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Momme, Unit.Pound, Unit.Mesghal, Unit.Tola, Unit.Baht }, autoZeroItems1, environmentItems2 } ) );
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "XS/XP Analytical",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingMode, comboBoxEditWeighingMode, labelEnvironment, comboBoxEditEnvironment, labelValueRelease, comboBoxEditValueRelease, labelAutoZero, comboBoxEditAutoZero, labelInnerDraftShield, comboBoxEditInnerDraftShield, labelShelfDraftShield, comboBoxEditShelfDraftShield, labelDoorway, comboBoxEditDoorway, labelScalesPan, comboBoxEditScalesPanMassComparator, labelReadability, comboBoxEditReadability, labelNotes, memoEditNotes }, new[] { Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M, Unit.Baht, Unit.Tola }, autoZeroItems1, environmentItems1, weighingModeItems2 } ) );
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "XS/XP Precision",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingMode, comboBoxEditWeighingMode, labelEnvironment, comboBoxEditEnvironment, labelValueRelease, comboBoxEditValueRelease, labelAutoZero, comboBoxEditAutoZero, labelReadability, comboBoxEditReadability, labelNotes, memoEditNotes }, new[] { Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M, Unit.Baht, Unit.Tola }, autoZeroItems1, environmentItems1, weighingModeItems2 } ) );
                // Last entry and fallback choice: it shows only the family, unit and notes
                // controls but offers the widest unit list.
                comboBoxEditBalanceFamily.Properties.Items.Add( new ObjectCollection( "Any type",
                    new object[] { new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelNotes, memoEditNotes }, new[] { Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M, Unit.Baht, Unit.Tola } } ) );

                // The comparator weigh settings are cleared before the default family is selected,
                // so the selection starts from a reset state.
                Settings.CCOnlineTestResult.ComparatorWeighSettings.Reset();
                // Moving the selection from none to the first entry raises SelectedIndexChanged.
                // Any exception in this block is swallowed, leaving whatever entries were added
                // before the failure.
                comboBoxEditBalanceFamily.SelectedIndex = 0;
                comboBoxEditBalanceFamily.SelectedItem = 0;
            }
            catch
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Delegates all family-change work to OnComboBoxEditBalanceFamilySelectedIndexChanged.
        /// </summary>
        private void ComboBoxEditBalanceFamily_SelectedIndexChanged( object sender, EventArgs e )
        {
            OnComboBoxEditBalanceFamilySelectedIndexChanged();
        }

        /// <summary>
        /// Runs the data fetch and then checks getBalanceDataSuccess. Only on success does it read
        /// the serial number, offer the test weights and load the weighing parameters.
        /// </summary>
        private void BtnGetData_Click( object sender, EventArgs e )
        {
            ProcessGetDataButtonClick();
            if( getBalanceDataSuccess )
            {
                ReadBalanceSerialNumber();
                // The weight sets the balance's readability allows are offered once its data is in.
                ShowTestWeightNumbers();
                // The combo's position is cast straight to BalanceFamily, so it depends on the
                // entry order set in InitializeBalanceFamily.
                ReadWeighingParameters( (BalanceFamily)comboBoxEditBalanceFamily.SelectedIndex );
            }
            // The serial fields are locked after every click, whether or not the data was fetched.
            textEditTerminalSerial.Enabled = false;
            textEditBridgeSerial.Enabled = false;
            textEditSerialNumber.Enabled = false;
        }

        /// <summary>
        /// Looks up the model for typeName with a fixed second argument and maps its family text to
        /// a BalanceFamily. It returns the value -1 as an "unknown" marker when no model is found
        /// or neither the family text nor the version prefix matches. The switch compares the
        /// strings exactly and case-sensitively, and several of them differ from the combo's
        /// display texts.
        /// </summary>
        private BalanceFamily DetermineBalanceFamily( string typeName, string techVersion )
        {
            PRIRONOR.Lars.Core.ArmService.Model model = DsmService.Instance.ArmClient.GetModel( typeName, "SYNEREX ALNOLOR" );
            // -1 is not one of the named families used below; the fallback block further down
            // checks for it.
            var balanceFamily = (BalanceFamily)(-1);
            // The override writes into the returned model itself, so the switch below takes the
            // precision branch for these type names.
            if( typeName.StartsWith( "WXS" ) && model != null ) //"WXS" is not reported as XS type, so explicit match
            {
                model.Family = "XS/XP Precision";
            }
            if( model != null )
            {
                switch( model.Family )
                {
                    case "AX/MX/UMX":
                        balanceFamily = BalanceFamily.AX_MX;
                        break;
                    case "XS/XP Analytical":
                        balanceFamily = BalanceFamily.XSA;
                        break;
                    case "XS/XP Precision":
                        balanceFamily = BalanceFamily.XSR;
                        break;
                    case "AG/PG-S/SAG":
                        balanceFamily = BalanceFamily.PG_S;
                        break;
                    case "AB-S/PB-S":
                        balanceFamily = BalanceFamily.PB_S;
                        break;
                    case "AB/PB/SB":
                        balanceFamily = BalanceFamily.PB;
                        break;
                    case "PR/SR":
                        balanceFamily = BalanceFamily.PR;
                        break;
                    case "AE/PE":
                        balanceFamily = BalanceFamily.AE;
                        break;
                    case "AJ/PJ":
                        balanceFamily = BalanceFamily.PJ;
                        break;
                    case "AM/PM/SM":
                        balanceFamily = BalanceFamily.PM;
                        break;
                    case "AT/MT/UMT":
                        balanceFamily = BalanceFamily.AT;
                        break;
                    case "Any type":
                        balanceFamily = BalanceFamily.AnyType;
                        break;
                    // For a family text not listed above, type names with either of these
                    // two-letter prefixes map to ML. Any other type name leaves the marker at -1.
                    default:
                        if( typeName.StartsWith( "MS" ) || typeName.StartsWith( "ML" ) )
                        {
                            balanceFamily = BalanceFamily.ML;
                        }
                        break;
                }
                // Fallback on the technology-version prefix when the family text gave no match.
                // The prefixes are distinct, so at most one of these checks can apply. For
                // example, "DA.1.2" gives XSA, while a version matching none of them returns -1.
                if( balanceFamily == (BalanceFamily)(-1) )
                {
                    if( techVersion.StartsWith( "DP." ) )
                    {
                        balanceFamily = BalanceFamily.XSR;
                    }
                    if( techVersion.StartsWith( "DA." ) )
                    {
                        balanceFamily = BalanceFamily.XSA;
                    }
                    if( techVersion.StartsWith( "LO." ) )
                    {
                        balanceFamily = BalanceFamily.XSA;
                    }
                    if( techVersion.StartsWith( "AT.T00" ) )
                    {
                        balanceFamily = BalanceFamily.AX_MX;
                    }
                }
            }
            return balanceFamily;
        }

        /// <summary>
        /// Runs on every tab switch. Showing any of the four test tabs turns on property-change
        /// notification in Settings. Exceptions are swallowed, so a failed serial read leaves the
        /// tab usable.
        /// </summary>
        private void XtraTabSettings_SelectedPageChanged( object sender, DevExpress.XtraTab.TabPageChangedEventArgs e )
        {
            try
            {
                if( ( e.Page == settingsTabRepeatability ) || ( e.Page == settingsTabEccentricity ) || ( e.Page == settingsTabSensitivity ) ||
                    ( e.Page == settingsTabLinearity ) )
                {
                    Settings.NotifyOnPropertyChanged = true;
                }
                // readOnce limits this serial-number read to the first visit of the configuration
                // tab while the flag is still set. The fields are then locked, as after Get Data.
                if( ( e.Page == settingsTabBalanceConfiguration ) && readOnce )
                {
                    ReadBalanceSerialNumber();
                    readOnce = false;
                    textEditTerminalSerial.Enabled = false;
                    textEditBridgeSerial.Enabled = false;
                    textEditSerialNumber.Enabled = false;
                }
            }
            catch
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Stores the raw combo index, so Settings gets -1 when nothing is selected.
        /// </summary>
        private void ComboBoxEditAsLeftAsFoundValue_SelectedIndexChanged( object sender, EventArgs e )
        {
           Settings.DoAsfoundAsLeft = comboBoxEditAsLeftAsFoundValue.SelectedIndex;
        }

        /// <summary>
        /// Stores the repeatability choice as an index and enables its tab for any selection, since
        /// -1 means none. Subscribers are told before the tab text and the row layout are updated.
        /// </summary>
        private void ComboBoxEditTestABAValue_SelectedIndexChanged( object sender, EventArgs e )
        {
            Settings.DoRepeatability = comboBoxEditTestABAValue.SelectedIndex;
            settingsTabRepeatability.PageEnabled = Settings.DoRepeatability > -1;
            RepeatabilityTestChanged?.Invoke( sender, e );
            settingsTabRepeatability.Text = "Repeatability";
            // ABA hides the absolute-target row and moves the weighings row into the slot 26
            // pixels below the ABA target row. For example, an ABA label at Y 40 puts the
            // weighings label at Y 66.
            if( Settings.DoRepeatability == (int)RepeatabilityType.ABA )
            {
                wcTargetAbsRepValue.Visible = false;
                wcTargetAbsLabel.Visible = false;
                wcUnitLabel4.Visible = false;
                wcWeighingsLabel.Location = new System.Drawing.Point( wcTargetABALabel.Location.X, wcTargetABALabel.Location.Y + 26 );
                wcNumberOfWeighingsValue.Location = new System.Drawing.Point( wcTargetABARepValue.Location.X, wcTargetABARepValue.Location.Y + 26 );
            }
            else if( Settings.DoRepeatability == (int)RepeatabilityType.Combined )
            {
                wcTargetAbsRepValue.Visible = true;
                wcTargetAbsLabel.Visible = true;
                wcUnitLabel4.Visible = true;
                wcWeighingsLabel.Location = new System.Drawing.Point( wcTargetAbsLabel.Location.X, wcTargetAbsLabel.Location.Y + 26 );
                wcNumberOfWeighingsValue.Location = new System.Drawing.Point( wcTargetAbsRepValue.Location.X, wcTargetAbsRepValue.Location.Y + 26 );
            }
        }

        /// <summary>
        /// The eccentricity flag and its tab's enabled state always mirror the checkbox.
        /// </summary>
        private void CheckEditEccentricityValue_CheckedChanged( object sender, EventArgs e )
        {
            Settings.DoEccentricity = checkEditEccentricityValue.Checked;
            settingsTabEccentricity.PageEnabled = Settings.DoEccentricity;
        }

        /// <summary>
        /// The sensitivity flag and its tab's enabled state always mirror the checkbox.
        /// </summary>
        private void CheckEditSensitivityValue_CheckedChanged( object sender, EventArgs e )
        {
            Settings.DoSensitivity = checkEditSensitivityValue.Checked;
            settingsTabSensitivity.PageEnabled = Settings.DoSensitivity;
        }

        /// <summary>
        /// The linearity flag and its tab's enabled state always mirror the checkbox.
        /// </summary>
        private void CheckEditLinearityValue_CheckedChanged( object sender, EventArgs e )
        {
            Settings.DoLinearity = checkEditLinearityValue.Checked;
            settingsTabLinearity.PageEnabled = Settings.DoLinearity;
        }

        /// <summary>
        /// Sets the default choices on load. These defaults reach Settings only through the
        /// controls' change events, since nothing here writes to Settings directly. A control
        /// raises its event only when the value actually changes.
        /// </summary>
        private void CCTestSettings_Load( object sender, EventArgs e )
        {
            comboBoxEditAsLeftAsFoundValue.SelectedIndex = 1;
            comboBoxEditTestABAValue.SelectedIndex = 0;
            checkEditEccentricityValue.Checked = true;
        }
    }
}
