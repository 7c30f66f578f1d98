/*
 * Handles the tare-settings form: it filters key presses in decimal text editors, builds the
 * balance-family list, and enables or disables controls according to Settings. A key press first
 * goes to ProcessKeyPressForDecimalInput, which applies a digit cap, toggles the sign and adjusts
 * the selection. It then asks IsDecimalCharInputValid, which applies the edit to a copy of the
 * text and tries to parse the result. Each balance-family entry bundles the label/editor pairs to
 * show, the allowed units and its option lists. EnableBalanceConfigurationPageControls reads those
 * back from the selected entry to switch editors on or off. InitializeBalanceFamily must reset
 * Settings before it selects the entry given by Settings.BalanceFamily.
 */
#region

using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using static PRIRONOR.DevicePackage.Kernel.Utilities;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using System.Windows.Forms;

#endregion

namespace LARSII.Modules
{
    public partial class TareSettings : LarsModuleBase
    {
        /// <summary>
        /// This method controls what input for the <paramref name="sender"/> is allowed based on decimal value constraints.
        /// </summary>
        /// <param name="sender">Object that was the target of keypress.</param>
        /// <param name="e"></param>
        /// <remarks>
        /// At most 10 digits are allowed if <paramref name="sender"/> is <see cref="comboBoxEditRelativeError"/>, 15 otherwise.
        /// The minus key toggles the sign; all other chars input is evaluated for decimal.
        /// </remarks>
        private void ProcessKeyPressForDecimalInput(object sender, KeyPressEventArgs e)
        {
            // Senders that are not TextEdit make the cast yield null, so the key passes through
            // with Handled left unchanged.
            TextEdit textEdit = sender as TextEdit;

            if (textEdit != null)
            {
                // 10 is a constant specific to the "Relative Error" field. 15 is used for all other fields.
                int maxNumberOfDigits = sender.Equals(comboBoxEditRelativeError) ? 10 : 15;

                // Only the first character of the culture's decimal separator string is used, both
                // here and in IsDecimalCharInputValid.
                char decimalSeparatorChar = NumberFormat.NumberDecimalSeparator[0];
                // Only the culture's decimal separator and '-' are stripped before the length
                // check. Group separators are not stripped here.
                string text = textEdit.Text.Replace(decimalSeparatorChar.ToString(), string.Empty);
                text = text.Replace("-", string.Empty);

                // The cap counts digits only, plus any other characters that were not stripped.
                // For example, with the limit of 10, "-12345.67890" strips to "1234567890" (length
                // 10), so every key except Backspace is refused. That includes keys that would
                // replace a selection and the '-' sign toggle.
                if (text.Length >= maxNumberOfDigits)
                {
                    // Keys.Back has the value 8, the same code as the '\b' character that a
                    // KeyPress reports for Backspace.
                    if (e.KeyChar == (int)Keys.Back)
                    {
                        e.Handled = false;
                        return;
                    }

                    e.Handled = true;
                    return;
                }

                // When the field is not empty, '-' toggles the sign wherever the caret is, and the
                // key itself is swallowed. For example, "12.5" becomes "-12.5", and pressing '-'
                // again gives "12.5". An empty field falls through to the later steps instead.
                if (e.KeyChar == '-' && textEdit.Text != string.Empty)
                {
                    if (textEdit.Text[0] == '-')
                    {
                        textEdit.Text = textEdit.Text.Remove(0, 1);
                    }
                    else
                    {
                        textEdit.Text = "-" + textEdit.Text;
                    }

                    e.Handled = true;
                    return;
                }

                // Moving the caret to the end means a separator typed into "-0" is added after the
                // zero, giving "-0.", rather than being inserted before it.
                if (textEdit.Text == "-0" && e.KeyChar == decimalSeparatorChar)
                {
                    textEdit.SelectionStart = textEdit.Text.Length;
                    textEdit.SelectionLength = 0;
                }

                // This also matches an empty field, because SelectionStart 0 and SelectionLength 0
                // both equal the length of the empty text.
                if (textEdit.SelectionStart == 0 && textEdit.SelectionLength == textEdit.Text.Length)
                {
                    // Typing the separator or '-' over a fully selected field first replaces the
                    // content with "0". For the separator, the caret is then placed after the
                    // zero, so the result is "0." and not a lone separator.
                    if (e.KeyChar == decimalSeparatorChar || e.KeyChar == '-')
                    {
                        textEdit.Text = "0";
                        textEdit.SelectionLength = 0;

                        if (e.KeyChar == decimalSeparatorChar)
                        {
                            textEdit.SelectionStart = 1;
                        }
                    }
                }

                // A valid character is left unhandled, so the editor inserts it itself. An invalid
                // one is swallowed. The check sees the text and selection as they are after the
                // adjustments above.
                e.Handled = !IsDecimalCharInputValid(e.KeyChar, textEdit.Text, textEdit.SelectionStart, textEdit.SelectionLength, textEdit.SelectedText);
            }
        }

        private void DateEditExpiryDate_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
        }

        /// <summary>
        /// Fills slots 0 to 10 of balanceFamilyMembers with model codes, one group per slot. The
        /// groups match the labels of the first eleven entries added in InitializeBalanceFamily,
        /// and the array must already have at least eleven slots.
        /// </summary>
        private void Initialize()
        {
            //set groups of family members
            balanceFamilyMembers[0] = new[] { "AX" };
            balanceFamilyMembers[1] = new[] { "AT", "MT", "UMT" };
            balanceFamilyMembers[2] = new[] { "AJ", "PJ" };
            balanceFamilyMembers[3] = new[] { "AB", "PB" };
            balanceFamilyMembers[4] = new[] { "AE" };
            balanceFamilyMembers[5] = new[] { "AM", "PM" };
            balanceFamilyMembers[6] = new[] { "AB-S", "PB-S" };
            balanceFamilyMembers[7] = new[] { "AG", "PG-S" };
            balanceFamilyMembers[8] = new[] { "PR", "SR" };
            balanceFamilyMembers[9] = new[] { "MP", "MS", "ML" };
            balanceFamilyMembers[10] = new[] { "XS", "XP" };
        }

        /// <summary>
        /// Delegates all Get Data work to ProcessGetDataButtonClick.
        /// </summary>
        private void BtnGetData_Click(object sender, EventArgs e)
        {
            ProcessGetDataButtonClick();
        }

        /// <summary>
        /// Forwards the lock change to whoever subscribed to SettingsLockChanged. Nothing is raised
        /// when there are no subscribers.
        /// </summary>
        private void SettingsLockChangedEventHandler(object sender, EventArgs e)
        {
            if (SettingsLockChanged != null)
            {
                // The original sender and arguments are passed on unchanged, so subscribers see
                // whichever object raised the change.
                SettingsLockChanged(sender, e);
            }
        }

        /// <summary>
        /// Every entry is an ObjectCollection with a display label and an object array. The array's
        /// first element is a BaseControl[] of label/editor pairs for that family, and its second
        /// is a Unit array of allowed units. The rest are option item lists. Positions matter:
        /// Settings.BalanceFamily and the index-12 check in EnableTestParametersPageControls refer
        /// to entries by their order here.
        /// </summary>
        private void InitializeBalanceFamily()
        {
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AX SW-Vers >= 2.0",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelWeighingMode, comboBoxEditWeighingMode,
                        labelEnvironment, comboBoxEditEnvironment,
                        labelValueRelease, comboBoxEditValueRelease,
                        labelAutoZero, comboBoxEditAutoZero,
                        labelInnerDraftShield, comboBoxEditInnerDraftShield,
                        labelReadability, comboBoxEditReadability,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton,
                        Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal,
                        Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M
                    },
                    autoZeroItems1,
                    environmentItems1,
                    weighingModeItems1
                }));

            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AT/MT/UMT",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelWeighingProcess, comboBoxEditWeighingProcess,
                        labelVibrationAdapter, comboBoxEditVibrationAdapter,
                        labelASD, comboBoxEditASD,
                        labelAutoZero, comboBoxEditAutoZero,
                        labelInnerDraftShield, comboBoxEditInnerDraftShield,
                        labelReadabilityFine, comboBoxEditReadabilityFine,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Milligram, Unit.Microgram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael,
                        Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.CM, Unit.Momme
                    },
                    asdItems1,
                    weighingProcessItems1,
                    autoZeroItems1
                }));

            // AJ/PJ and AE allow only grams. EnableBalanceConfigurationPageControls also keeps the
            // unit editor disabled for these two families.
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AJ/PJ",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelIntegrationTime, comboBoxEditIntegrationTime,
                        labelASD, comboBoxEditASD,
                        labelNotes, memoEditNotes
                    },
                    new[] { Unit.Gram },
                    asdItems2
                }));

            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AB/PB",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelVibrationAdapter, comboBoxEditVibrationAdapter,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Kilogram, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight,
                        Unit.Carat, Unit.Momme, Unit.M, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael
                    }
                }));

            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AE",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelIntegrationTime, comboBoxEditIntegrationTime,
                        labelASD, comboBoxEditASD,
                        labelRange, comboBoxEditRange,
                        labelNotes, memoEditNotes
                    },
                    new[] { Unit.Gram },
                    asdItems3,
                    rangeItems1
                }));

            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AM/PM",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelWeighingProcess, comboBoxEditWeighingProcess,
                        labelVibrationAdapter, comboBoxEditVibrationAdapter,
                        labelASD, comboBoxEditASD,
                        labelAutoZero, comboBoxEditAutoZero,
                        labelReadabilityD, comboBoxEditReadabilityD,
                        labelDeltaDisplayDD, comboBoxEditDeltaDisplayDD,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Kilogram, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.Tael,
                        Unit.PennyWeight, Unit.Carat, Unit.CM, Unit.K
                    },
                    asdItems2,
                    weighingProcessItems1,
                    autoZeroItems1
                }));

            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AB-S/PB-S",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelWeighingProcess, comboBoxEditWeighingProcess,
                        labelAutoZero, comboBoxEditAutoZero,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Kilogram, Unit.Milligram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael,
                        Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Pound,
                        Unit.Momme, Unit.CL, Unit.M
                    },
                    weighingProcessItems2, autoZeroItems2
                }));

            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AG/PG-S",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelWeighingProcess, comboBoxEditWeighingProcess,
                        labelVibrationAdapter, comboBoxEditVibrationAdapter,
                        labelRepeatability, comboBoxEditRepeatability,
                        labelAutoZero, comboBoxEditAutoZero,
                        labelInnerDraftShield, comboBoxEditInnerDraftShield,
                        labelRange, comboBoxEditRange,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Milligram, Unit.Kilogram, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael,
                        Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Momme, Unit.M
                    },
                    weighingProcessItems1, autoZeroItems1, rangeItems2, repeatabilityItems1
                }));

            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("PR/SR",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelWeighingProcess, comboBoxEditWeighingProcess,
                        labelVibrationAdapter, comboBoxEditVibrationAdapter,
                        labelRepeatability, comboBoxEditRepeatability,
                        labelAutoZero, comboBoxEditAutoZero,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Kilogram, Unit.Milligram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael,
                        Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Momme,
                        Unit.Pound, Unit.Mesghal
                    },
                    weighingProcessItems1, autoZeroItems1, repeatabilityItems2
                }));

            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("MP/MS/ML",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelEnvironment, comboBoxEditEnvironment,
                        labelAutoZero, comboBoxEditAutoZero,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Kilogram, Unit.Milligram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael,
                        Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Momme,
                        Unit.Pound, Unit.Mesghal, Unit.Tola, Unit.Baht
                    },
                    autoZeroItems1, environmentItems2
                }));

            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("XS/XP Analytical",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelWeighingMode, comboBoxEditWeighingMode,
                        labelEnvironment, comboBoxEditEnvironment,
                        labelValueRelease, comboBoxEditValueRelease,
                        labelAutoZero, comboBoxEditAutoZero,
                        labelInnerDraftShield, comboBoxEditInnerDraftShield,
                        labelShelfDraftShield, comboBoxEditShelfDraftShield,
                        labelDoorway, comboBoxEditDoorway,
                        labelScalesPan, comboBoxEditScalesPan,
                        labelReadability, comboBoxEditReadability,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton,
                        Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal,
                        Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M, Unit.Baht,
                        Unit.Tola
                    },
                    autoZeroItems1, environmentItems1, weighingModeItems2
                }));

            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("XS/XP Precision",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelWeighingMode, comboBoxEditWeighingMode,
                        labelEnvironment, comboBoxEditEnvironment,
                        labelValueRelease, comboBoxEditValueRelease,
                        labelAutoZero, comboBoxEditAutoZero,
                        labelReadability, comboBoxEditReadability,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton,
                        Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal,
                        Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M, Unit.Baht,
                        Unit.Tola
                    },
                    autoZeroItems1, environmentItems1, weighingModeItems2
                }));

            // With only the entries from this method in the list, this thirteenth entry sits at
            // index 12. EnableTestParametersPageControls checks that index before calling
            // UpdateModuleForMarcoPoloPlus.
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("MS-TS/ML-T/ME-T",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily,
                        labelUnit, comboBoxEditUnit,
                        labelWeighingMode, comboBoxEditWeighingMode,
                        labelEnvironment, comboBoxEditEnvironment,
                        labelValueRelease, comboBoxEditValueRelease,
                        labelAutoZero, comboBoxEditAutoZero,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton,
                        Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal,
                        Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M, Unit.Baht,
                        Unit.Tola
                    },
                    autoZeroItems1, environmentItems2, weighingModeItems3
                }));

            // This catch-all entry shows only the family, unit and notes editors, together with
            // the full unit list.
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("Any type",
                new object[]
                {
                    new BaseControl[]
                    {
                        labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit,
                        labelNotes, memoEditNotes
                    },
                    new[]
                    {
                        Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton,
                        Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal,
                        Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M, Unit.Baht,
                        Unit.Tola
                    }
                }));

            // Settings is reset before any selection, so the Settings.BalanceFamily read at the
            // end is the value after reset. These three editors stay disabled until
            // EnableTestParametersPageControls enables them for a test type at or above EMPE.
            Settings.Reset();
            comboBoxEditExpansionFactor.Enabled = false;
            comboBoxEditRelativeError.Enabled = false;
            comboBoxEditTestCycles.Enabled = false;
            // Index 0 is selected and the tabs are toggled before the final selection. The entry
            // chosen from Settings.BalanceFamily is applied last.
            comboBoxEditBalanceFamily.SelectedIndex = 0;

            ToggleTareTabsState();
            comboBoxEditBalanceFamily.SelectedItem = comboBoxEditBalanceFamily.Properties.Items[Settings.BalanceFamily];
        }

        /// <summary>
        /// Returns 0 for every test type except EMPE. For EMPE it returns the range-based point
        /// that Settings computes for the given tare group. This is an exact match, unlike the
        /// "below EMPE" test in EnableTestParametersPageControls.
        /// </summary>
        private double MinimumValueForMinWeigh(TareGroup tareGroup)
        {
            double value = 0;
            
            if (Settings.TestType == (int)TestType.EMPE)
            {
                value = Settings.GetPoint4dBasedOnRangeType(tareGroup);
            }

            return value;
        }

        private void EnableTestParametersPageControls(bool enabled)
        {
            // Note that the Balance Configuration setting must be gathered before processing test parameters page controls.
            comboBoxEditTestType.Enabled = enabled;
            // The test type and as-left/as-found editors follow the enabled argument directly.
            // Every control after the next check can be forced off.
            comboBoxEditAsLeftAsFound.Enabled = enabled;
            
            // Test types are compared by their integer enum values. For example, a request to
            // enable while Settings.TestType is below EMPE still leaves the method, tare and
            // expiry editors disabled.
            if (enabled && Settings.TestType < (int)TestType.EMPE)
            {
                enabled = false;
            }

            comboBoxEditExpansionFactor.Enabled = enabled;

            comboBoxEditRelativeError.Enabled = enabled;
            comboBoxEditTestCycles.Enabled = enabled;

            textEditMethodName.Enabled = enabled;

            textEditTare1Tare.Enabled = enabled;
            textEditTare1MinWeight.Enabled = enabled;
            textEditTare2Tare.Enabled = enabled;
            textEditTare2MinWeight.Enabled = enabled;
            textEditTare3Tare.Enabled = enabled;
            textEditTare3MinWeight.Enabled = enabled;
            comboBoxEditNumberOfTares.Enabled = enabled;
            dateEditExpiryDate.Enabled = enabled;

            // Index 12 is compared by position, so the call depends on the order of the entries
            // added in InitializeBalanceFamily.
            if (comboBoxEditBalanceFamily.SelectedIndex == 12)
            {
                UpdateModuleForMarcoPoloPlus();
            }
        }

        protected void EnableBalanceConfigurationPageControls(bool enabled)
        {
            textEditBalance.Enabled = enabled;
            textEditManufacturer.Enabled = enabled;
            // Only XS_XP_Analytical uses the terminal and bridge editors. Other families use the
            // single serial number editor. The editors of the branch not taken are left in their
            // current state.
            if (Settings.BalanceFamily == (int)BalanceFamily.XS_XP_Analytical)
            {
                textEditTerminalSerial.Enabled = enabled;
                textEditTerminalType.Enabled = enabled;
                textEditBridgeSerial.Enabled = enabled;
                textEditBridgeType.Enabled = enabled;
            }
            else
            {
                textEditSerialNumber.Enabled = enabled;
            }

            comboBoxEditBalanceFamily.Enabled = enabled;

            // A null selection or a non-ObjectCollection item skips the whole block, including the
            // Get Data button.
            ObjectCollection collection = comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;

            if (collection != null)
            {
                foreach (object item in collection.Items)
                {
                    Type typeOfItem = item.GetType();
                    // The exact type comparison picks out only the BaseControl[] element. The Unit
                    // array and the option lists in the same collection are skipped.
                    if (typeOfItem.Equals(typeof(BaseControl[])))
                    {
                        BaseControl[] baseControlArray = item as BaseControl[];

                        foreach (object tempObject in baseControlArray)
                        {
                            Type tempObjectType = tempObject.GetType();
                            // Only controls whose exact type is ComboBoxEdit are switched, so
                            // labels and memoEditNotes are untouched. Read-only combo boxes keep
                            // their current enabled state.
                            if (tempObjectType.Equals(typeof(ComboBoxEdit)) &&
                                !((tempObject as ComboBoxEdit).Properties).ReadOnly)
                            {
                                (tempObject as ComboBoxEdit).Enabled = enabled;
                            }
                        }
                    }
                }

                // This runs after the loop so it overrides the enabling of the unit editor that
                // the loop just did for these families.
                if (enabled)
                {
                    // The unit cannot be changed for these balance families.
                    if (Settings.BalanceFamily == (int)BalanceFamily.AJ_PJ || Settings.BalanceFamily == (int)BalanceFamily.AE)
                    {
                        comboBoxEditUnit.Enabled = false;
                    }
                }

                // The Get Data button follows the enabled argument only when a family entry is
                // selected.
                btnGetData.Enabled = enabled;
            }
        }

        /// <summary>
        /// Applies the proposed key to a copy of the text and accepts it only if the result parses
        /// as a decimal under NumberFormat. The editor's own text is never changed here.
        /// </summary>
        private bool IsDecimalCharInputValid(char charInput, string currentText, int selectionStart,
            int selectionLength, string selectedText)
        {
            char decimalSeparatorChar = NumberFormat.NumberDecimalSeparator[0];
            char currencyGroupSeparatorChar = NumberFormat.CurrencyGroupSeparator[0];

            // Backspace is always accepted here, without any parse check.
            if (charInput == (int)Keys.Back)
            {
                return true;
            }

            // Only digits, the decimal separator and '-' can pass. Any other character, including
            // a typed group separator, is refused at the end.
            if ((charInput >= '0' && charInput <= '9') || charInput == decimalSeparatorChar || charInput == '-')
            {
                // A minus is accepted only when the caret is at the start of the text.
                if (charInput == '-' && selectionStart != 0)
                {
                    return false;
                }

                // The selected range is removed before the insert, matching how the editor
                // replaces a selection when a key is typed.
                if (selectionLength > 0)
                {
                    currentText = currentText.Remove(selectionStart, selectionLength);
                }

                currentText = currentText.Insert(selectionStart, charInput.ToString());
                // Currency group separators are stripped so that grouped text still parses. The
                // number group separator is not stripped.
                currentText = currentText.Replace(currencyGroupSeparatorChar.ToString(), string.Empty);
                // A lone separator becomes "0." so that it parses. Indexing position 0 is possible
                // because the insert always adds a character.
                if (currentText[0] == decimalSeparatorChar && currentText.Length < 2)
                {
                    currentText = "0" + currentText;
                }

                // A lone minus becomes "-0" so that typing the sign first is allowed.
                if (currentText[0] == '-' && currentText.Length < 2)
                {
                    currentText = currentText + "0";
                }

                try
                {
                    // Any exception, whether a format error such as "1.2.3" (with '.' as the
                    // separator) or an overflow of the decimal range, rejects the key.
                    Convert.ToDecimal(currentText, NumberFormat);
                }
                catch
                {
                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
