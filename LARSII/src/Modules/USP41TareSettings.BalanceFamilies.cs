/*
 * Builds the list of balance families that drives the tare settings page, then reshapes the page
 * each time a family is picked. InitializeBalanceFamily adds fourteen entries to
 * comboBoxEditBalanceFamily. Each entry holds a caption and an array: the controls to show, the
 * allowed units, and zero or more named option lists. UpdateBalanceConfigurationPage reads the
 * selected entry and walks that array to toggle controls and refill the unit and option combo
 * boxes through UpdateComboBoxEditItems. It also restacks the terminal fields and applies
 * per-family rules to units, notes and tares. LastActiveControls carries the shown control set
 * from one call to the next, and Settings is read and written along the way.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;

using LARSII.Language;
using LARSII.Properties;

namespace LARSII.Modules
{
    /// <summary>
    /// UMT/MT/AT/Terminal Tare Settings Module.
    /// Compatible with USP41.
    /// </summary>
    public partial class USP41TareSettings : LarsModuleBase
    {
        /// <summary>
        /// Initializes the balance family settings.
        /// </summary>
        private void InitializeBalanceFamily()
        {
            #region Fill comboBoxEditBalanceFamily
            // This one array instance is shared by the first twelve entries. So when
            // UpdateBalanceConfigurationPage moves between those families, LastActiveControls is
            // switched off and back on as the same array.
            BaseControl[] controlArrayAQ = { labelUnit, comboBoxEditUnit, labelReadability, comboBoxEditReadability, labelNotes, memoEditNotes };

            // Entry layout that UpdateBalanceConfigurationPage relies on: element 0 is a
            // BaseControl[], element 1 is a Unit[], and any later elements are only used if their
            // runtime type is exactly ObjectCollection, matched by their Text. Entries are
            // addressed by position (Settings.BalanceFamily and the index 12 check), so inserting
            // or reordering entries shifts the meaning of stored indices.
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AX SW-Vers >= 2.0", new object[] {
                    controlArrayAQ,
                    new Unit[] {
                            Unit.Gram,
                            Unit.Kilogram,
                            Unit.Ton,
                            Unit.Milligram,
                            Unit.Microgram,
                            Unit.Carat,
                            Unit.Newton,
                            Unit.Pound,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.Grain,
                            Unit.PennyWeight,
                            Unit.Momme,
                            Unit.Mesghal,
                            Unit.HongKongTael,
                            Unit.SingaporeTael,
                            Unit.TaiwanTael,
                            Unit.Tical,
                            Unit.CM,
                            Unit.M
                    },
                    autoZeroItems1,
                    environmentItems1,
                    weighingModeItems1}));
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AT/MT/UMT", new object[] {
                    controlArrayAQ,
                    new Unit[] {
                            Unit.Gram,
                            Unit.Milligram,
                            Unit.Microgram,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.HongKongTael,
                            Unit.SingaporeTael,
                            Unit.TaiwanTael,
                            Unit.Grain,
                            Unit.PennyWeight,
                            Unit.Carat,
                            Unit.CM,
                            Unit.Momme
                    },
                    asdItems1,
                    weighingProcessItems1,
                    autoZeroItems1}));
            // Only grams are offered here; UpdateBalanceConfigurationPage also fixes the unit
            // editor to Gram and disables it for this caption.
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AJ/PJ", new object[] {
                    controlArrayAQ,
                    new Unit[] { Unit.Gram },
                    asdItems2}));
            // No option lists follow the unit array, so no option combo box is refilled for this
            // family and each keeps the items it already had.
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AB/PB", new object[] {
                    controlArrayAQ,
                    new Unit[] {
                            Unit.Gram,
                            Unit.Kilogram,
                            Unit.Pound,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.Grain,
                            Unit.PennyWeight,
                            Unit.Carat,
                            Unit.Momme,
                            Unit.M,
                            Unit.HongKongTael,
                            Unit.SingaporeTael,
                            Unit.TaiwanTael
                    }}));
            // Like AJ/PJ, this caption is matched by text in UpdateBalanceConfigurationPage, which
            // locks the unit to Gram.
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AE", new object[] {
                    controlArrayAQ,
                    new Unit[] { Unit.Gram},
                    asdItems3,
                    rangeItems1}));
            // This family lists Unit.Tael and Unit.K, which the others do not.
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AM/PM", new object[] {
                    controlArrayAQ,
                    new Unit[] {
                            Unit.Gram,
                            Unit.Kilogram,
                            Unit.Pound,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.Grain,
                            Unit.Tael,
                            Unit.PennyWeight,
                            Unit.Carat,
                            Unit.CM,
                            Unit.K
                    },
                    asdItems2,
                    weighingProcessItems1,
                    autoZeroItems1}));
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AB-S/PB-S", new object[] {
                    controlArrayAQ,
                    new Unit[] {
                            Unit.Gram,
                            Unit.Kilogram,
                            Unit.Milligram,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.HongKongTael,
                            Unit.SingaporeTael,
                            Unit.TaiwanTael,
                            Unit.Grain,
                            Unit.PennyWeight,
                            Unit.Carat,
                            Unit.Pound,
                            Unit.Momme,
                            Unit.CL,
                            Unit.M
                    },
                    weighingProcessItems2,
                    autoZeroItems2}));
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AG/PG-S", new object[] {
                    controlArrayAQ,
                    new Unit[] {
                            Unit.Gram,
                            Unit.Milligram,
                            Unit.Kilogram,
                            Unit.Pound,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.HongKongTael,
                            Unit.SingaporeTael,
                            Unit.TaiwanTael,
                            Unit.Grain,
                            Unit.PennyWeight,
                            Unit.Carat,
                            Unit.Momme,
                            Unit.M
                    },
                    weighingProcessItems1,
                    autoZeroItems1,
                    rangeItems2,
                    repeatabilityItems1}));
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("PR/SR", new object[] {
                    controlArrayAQ,
                    new Unit[] {
                            Unit.Gram,
                            Unit.Kilogram,
                            Unit.Milligram,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.HongKongTael,
                            Unit.SingaporeTael,
                            Unit.TaiwanTael,
                            Unit.Grain,
                            Unit.PennyWeight,
                            Unit.Carat,
                            Unit.Momme,
                            Unit.Pound,
                            Unit.Mesghal
                    },
                    weighingProcessItems1,
                    autoZeroItems1,
                    repeatabilityItems2}));
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("MP/MS/ML", new object[] {
                    controlArrayAQ,
                    new Unit[] {
                            Unit.Gram,
                            Unit.Kilogram,
                            Unit.Milligram,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.HongKongTael,
                            Unit.SingaporeTael,
                            Unit.TaiwanTael,
                            Unit.Grain,
                            Unit.PennyWeight,
                            Unit.Carat,
                            Unit.Momme,
                            Unit.Pound,
                            Unit.Mesghal,
                            Unit.Tola,
                            Unit.Baht
                    },
                    autoZeroItems1,
                    environmentItems2}));
            // The Analytical and Precision entries carry identical arrays. They differ only in
            // caption, which UpdateBalanceConfigurationPage compares to decide the terminal and
            // bridge layout.
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("XS/XP Analytical", new object[] {
                    controlArrayAQ,
                    new Unit[] {
                            Unit.Gram,
                            Unit.Kilogram,
                            Unit.Ton,
                            Unit.Milligram,
                            Unit.Microgram,
                            Unit.Carat,
                            Unit.Newton,
                            Unit.Pound,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.Grain,
                            Unit.PennyWeight,
                            Unit.Momme,
                            Unit.Mesghal,
                            Unit.HongKongTael,
                            Unit.SingaporeTael,
                            Unit.TaiwanTael,
                            Unit.Tical,
                            Unit.CM,
                            Unit.M,
                            Unit.Baht,
                            Unit.Tola
                    },
                    autoZeroItems1,
                    environmentItems1,
                    weighingModeItems2}));
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("XS/XP Precision", new object[] {
                    controlArrayAQ,
                    new Unit[] {
                            Unit.Gram,
                            Unit.Kilogram,
                            Unit.Ton,
                            Unit.Milligram,
                            Unit.Microgram,
                            Unit.Carat,
                            Unit.Newton,
                            Unit.Pound,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.Grain,
                            Unit.PennyWeight,
                            Unit.Momme,
                            Unit.Mesghal,
                            Unit.HongKongTael,
                            Unit.SingaporeTael,
                            Unit.TaiwanTael,
                            Unit.Tical,
                            Unit.CM,
                            Unit.M,
                            Unit.Baht,
                            Unit.Tola
                    },
                    autoZeroItems1,
                    environmentItems1,
                    weighingModeItems2}));
            // Index 12 (the thirteenth entry added) has its own control set, adding weighing mode,
            // environment, value release and auto zero. Selecting this index triggers
            // UpdateModuleForMarcoPoloPlus.
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("MS-TS/ML-T/ME-T", new object[] {
                    new BaseControl[] { labelUnit, comboBoxEditUnit, labelWeighingMode, comboBoxEditWeighingMode, labelEnvironment, comboBoxEditEnvironment, labelValueRelease, comboBoxEditValueRelease, labelAutoZero, comboBoxEditAutoZero, labelNotes, memoEditNotes },
                    new Unit[] {
                            Unit.Gram,
                            Unit.Kilogram,
                            Unit.Ton,
                            Unit.Milligram,
                            Unit.Microgram,
                            Unit.Carat,
                            Unit.Newton,
                            Unit.Pound,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.Grain,
                            Unit.PennyWeight,
                            Unit.Momme,
                            Unit.Mesghal,
                            Unit.HongKongTael,
                            Unit.SingaporeTael,
                            Unit.TaiwanTael,
                            Unit.Tical,
                            Unit.CM,
                            Unit.M,
                            Unit.Baht,
                            Unit.Tola
                    },
                    autoZeroItems1,
                    environmentItems2,
                    weighingModeItems3}));
            // Index 13, the last entry: only unit and notes controls and no option lists.
            comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("Any type", new object[] {
                    new BaseControl[] { labelUnit, comboBoxEditUnit, labelNotes, memoEditNotes },
                    new Unit[] {
                            Unit.Gram,
                            Unit.Kilogram,
                            Unit.Ton,
                            Unit.Milligram,
                            Unit.Microgram,
                            Unit.Carat,
                            Unit.Newton,
                            Unit.Pound,
                            Unit.Ounce,
                            Unit.TroyOunce,
                            Unit.Grain,
                            Unit.PennyWeight,
                            Unit.Momme,
                            Unit.Mesghal,
                            Unit.HongKongTael,
                            Unit.SingaporeTael,
                            Unit.TaiwanTael,
                            Unit.Tical,
                            Unit.CM,
                            Unit.M,
                            Unit.Baht,
                            Unit.Tola
                    }}));
            #endregion

            // The selection made at the end of this method reads Settings.BalanceFamily after this
            // call.
            Settings.Reset();
            // These three editors start disabled, whatever family is chosen next.
            comboBoxEditExpansionFactor.Enabled = false;
            comboBoxEditRelativeError.Enabled = false;
            comboBoxEditTestCycles.Enabled = false;
            // A first selection is made before the selector is hidden; the final selection below
            // then replaces it with the stored index.
            comboBoxEditBalanceFamily.SelectedIndex = 0;
            // Called after a family has been selected, so it sees index 0 rather than no
            // selection.
            ToggleTareTabsState();
            #region Show/Hide Obsolete Controls
            // The family selector is hidden, so the user cannot pick a family here; the choice
            // comes only from Settings.BalanceFamily below.
            labelBalanceFamily.Visible = false;
            comboBoxEditBalanceFamily.Visible = false;
            #endregion

            //* Init
            comboBoxEditBalanceFamily.SelectedItem = comboBoxEditBalanceFamily.Properties.Items[Settings.BalanceFamily];
        }

        /// <summary>
        /// Switches between two layouts. With true, the terminal and bridge labels and their type
        /// and serial text edits are shown and the serial number label and text edit are hidden.
        /// With false, the reverse holds.
        /// </summary>
        protected void ToggleTerminalBridgeOptions(bool visibleState)
        {
            // Hide UW fields
            labelSerialNumber.Visible = !visibleState;
            textEditSerialNumber.Visible = !visibleState;

            labelTerminal.Visible = visibleState;
            labelBridge.Visible = visibleState;
            labelType.Visible = visibleState;
            labelSerial.Visible = visibleState;
            textEditTerminalType.Visible = visibleState;
            textEditBridgeType.Visible = visibleState;
            textEditTerminalSerial.Visible = visibleState;
            textEditBridgeSerial.Visible = visibleState;
        }

        /// <summary>
        /// Updates the balance configuration page.
        /// </summary>
        protected virtual void UpdateBalanceConfigurationPage()
        {
            #region Update Hint
            // The hint is set before the null check, so it is updated even when no family is
            // selected.
            labelControlHint.Text = LanguageHelper.GetCaption("IDS_UI_MWTYPESNR");
            #endregion

            // The cast yields null when nothing is selected or the item is not an
            // ObjectCollection, and the method then stops with the page otherwise unchanged.
            var collection = comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;

            if (collection == null)
            {
                return;
            }

            #region Refresh ComboBoxEdit
            // Pushes the current SelectedIndex to its bound data source, if one exists, before the
            // page is rebuilt from that selection.
            if (comboBoxEditBalanceFamily.DataBindings["SelectedIndex"] != null) comboBoxEditBalanceFamily.DataBindings["SelectedIndex"].WriteValue();
            #endregion

            // Optional Terminal S/N
            if ((collection.Text.Equals("XS/XP Analytical") || (collection.Text.Equals("XS/XP Precision") && textEditBalance.Text.StartsWith("XSR")))
                && (textEditManufacturer.Location.Y != textEditTerminalSerial.Location.Y + 27))
            {
                // The eight moves must stay in this order, because each line reads the Location of
                // a control placed by the line before. The asset number sits 26 below the serial
                // row, the model 28 below that, and the serial number and manufacturer 27 apart.
                // So textEditManufacturer ends at textEditTerminalSerial.Y + 26 + 28 + 27 + 27,
                // which is 108 below it.
                labelControlTerminalAssetNumber.Location = new Point(labelControlTerminalAssetNumber.Location.X, labelSerial.Location.Y + 26);
                textEditTerminalAssetNumber.Location = new Point(textEditTerminalAssetNumber.Location.X, textEditTerminalSerial.Location.Y + 26);
                labelControlTerminalModel.Location = new Point(labelControlTerminalModel.Location.X, labelControlTerminalAssetNumber.Location.Y + 28);
                textEditTerminalModel.Location = new Point(textEditTerminalModel.Location.X, textEditTerminalAssetNumber.Location.Y + 28);
                labelControlTerminalSerialNumber.Location = new Point(labelControlTerminalSerialNumber.Location.X, labelControlTerminalModel.Location.Y + 27);
                textEditTerminalSerialNumber.Location = new Point(textEditTerminalSerialNumber.Location.X, textEditTerminalModel.Location.Y + 27);
                labelManufacturer.Location = new Point(labelManufacturer.Location.X, textEditTerminalSerialNumber.Location.Y + 27);
                textEditManufacturer.Location = new Point(textEditManufacturer.Location.X, textEditTerminalSerialNumber.Location.Y + 27);

                // Shows the separate terminal and bridge serial fields and hides the single serial
                // number field.
                ToggleTerminalBridgeOptions(true);

                textEditTerminalSerial.Text = Settings.TerminalSerial;
                textEditBridgeSerial.Enabled = true;
                // The chained assignment copies Settings.Serial into Settings.BridgeSerial first,
                // then shows that same value in the bridge serial box.
                textEditBridgeSerial.Text = Settings.BridgeSerial = Settings.Serial;
            }
            else
            {
                // Runs the restack only while textEditManufacturer's Y differs from
                // textEditBalance.Y + 27.
                if ((textEditManufacturer.Location.Y != textEditBalance.Location.Y + 27))
                {
                    // Same chain as the other branch, with a uniform step of 27 starting just
                    // below textEditBalance. Here the manufacturer ends 4 × 27 = 108 below the
                    // balance field.
                    labelControlTerminalAssetNumber.Location = new Point(labelControlTerminalAssetNumber.Location.X, textEditBalance.Location.Y + 27);
                    textEditTerminalAssetNumber.Location = new Point(textEditTerminalAssetNumber.Location.X, textEditBalance.Location.Y + 27);
                    labelControlTerminalModel.Location = new Point(labelControlTerminalModel.Location.X, labelControlTerminalAssetNumber.Location.Y + 27);
                    textEditTerminalModel.Location = new Point(textEditTerminalModel.Location.X, textEditTerminalAssetNumber.Location.Y + 27);
                    labelControlTerminalSerialNumber.Location = new Point(labelControlTerminalSerialNumber.Location.X, labelControlTerminalModel.Location.Y + 27);
                    textEditTerminalSerialNumber.Location = new Point(textEditTerminalSerialNumber.Location.X, textEditTerminalModel.Location.Y + 27);
                    labelManufacturer.Location = new Point(labelManufacturer.Location.X, textEditTerminalSerialNumber.Location.Y + 27);
                    textEditManufacturer.Location = new Point(textEditManufacturer.Location.X, textEditTerminalSerialNumber.Location.Y + 27);

                    // Reached only when this restack runs, so the serial number and
                    // terminal/bridge fields are toggled together with the layout.
                    ToggleTerminalBridgeOptions(false);
                }
            }

            #region Update Combo Boxes
            // Dispatches each element of the entry's array on its exact runtime type; a subclass
            // or any other type matches none of the branches and is skipped.
            foreach (var item in collection.Items)
            {
                var type = item.GetType();
                if (type.Equals(typeof(BaseControl[])))
                {
                    // The previous control set is switched off before the new one is switched on.
                    // Controls found in both arrays therefore end up in the on state.
                    if (LastActiveControls != null) ToggleBalanceConfigurationPageControls(LastActiveControls, false);
                    LastActiveControls = item as BaseControl[];
                    ToggleBalanceConfigurationPageControls(LastActiveControls, true);
                    continue;
                }

                if (type.Equals(typeof(Unit[])))
                {
                    // Replaces, rather than appends to, the unit choices with this family's list.
                    UpdateComboBoxEditItems(comboBoxEditUnit.Properties.Items, item as Unit[]);
                    continue;
                }

                if (type.Equals(typeof(ObjectCollection)))
                {
                    // Stays null for any caption not named in the switch, and such a list is then
                    // ignored.
                    DevExpress.XtraEditors.Controls.ComboBoxItemCollection comboBoxItemCollection = null;
                    switch ((item as ObjectCollection).Text)
                    {
                        case "ASD":
                            comboBoxItemCollection = comboBoxEditASD.Properties.Items;
                            break;

                        case "WeighingProcess":
                            comboBoxItemCollection = comboBoxEditWeighingProcess.Properties.Items;
                            break;

                        case "AutoZero":
                            comboBoxItemCollection = comboBoxEditAutoZero.Properties.Items;
                            break;

                        case "Range":
                            comboBoxItemCollection = comboBoxEditRange.Properties.Items;
                            break;

                        case "Repeatability":
                            comboBoxItemCollection = comboBoxEditRepeatability.Properties.Items;
                            break;

                        case "Environment":
                            comboBoxItemCollection = comboBoxEditEnvironment.Properties.Items;
                            break;

                        case "WeighingMode":
                            comboBoxItemCollection = comboBoxEditWeighingMode.Properties.Items;
                            break;
                    }

                    // If Item from list above, update.
                    if (comboBoxItemCollection != null) UpdateComboBoxEditItems(comboBoxItemCollection, (item as ObjectCollection).Items);
                }
            }
            #endregion

            // Fixed Units
            if (collection.Text.Equals("AJ/PJ") || collection.Text.Equals("AE"))
            {
                // The unit is set to Gram and written straight to its binding, because the
                // disabled editor cannot be changed by the user afterwards.
                comboBoxEditUnit.EditValue = Unit.Gram;
                FormControlWriteValue(comboBoxEditUnit, "EditValue");
                comboBoxEditUnit.Enabled = false;
            }
            else
            {
                Settings.Unit = null;
                comboBoxEditUnit.Enabled = true;
            }

            // Unit: grams always
            Settings.Unit = Unit.Gram;

            // Notes
            labelNotes.Visible = false;
            // Runs after the loop, so the notes label and memo end up hidden even though every
            // control array above lists them.
            memoEditNotes.Visible = false;

            // Re-enabled for every family here, because UpdateModuleForMarcoPoloPlus below
            // disables it again for index 12 and the state would otherwise carry over to the next
            // family.
            comboBoxEditNumberOfTares.Enabled = true;

            // Marco Polo Plus special
            if (comboBoxEditBalanceFamily.SelectedIndex == 12)
            {
                // Example: with the list built in InitializeBalanceFamily, index 12 is the
                // "MS-TS/ML-T/ME-T" entry.
                UpdateModuleForMarcoPoloPlus();
            }

            // Terminal S/N not required for UW bridge, XPR and XSR balances
            if ((DeviceManager.Instance.CurrentDevice != null && DeviceManager.Instance.CurrentDevice.Platform == Platforms.UWBridge)
                || textEditBalance.Text.StartsWith("XPR") || textEditBalance.Text.StartsWith("XSR"))
            {
                // The CurrentDevice null check comes first, so Platform is only read when a device
                // exists. The XPR and XSR prefix tests are made on the balance text independently
                // of the device.
                labelControlTerminalSerialNumber.Visible = false;
                textEditTerminalSerialNumber.Visible = false;
            }
            else
            {
                labelControlTerminalSerialNumber.Visible = true;
                textEditTerminalSerialNumber.Visible = true;
            }
        }

        /// <summary>
        /// Updates the module for marco polo plus.
        /// </summary>
        protected void UpdateModuleForMarcoPoloPlus()
        {
            // Forces the first tare-count choice and locks it. UpdateBalanceConfigurationPage
            // re-enables this editor on its next run before any later call here.
            comboBoxEditNumberOfTares.SelectedIndex = 0;
            comboBoxEditNumberOfTares.Enabled = false;

            // The three tare values are cleared both on screen and in Settings, so the display and
            // the stored values agree at zero.
            textEditTare1Tare.Text = "0";
            textEditTare2Tare.Text = "0";
            textEditTare3Tare.Text = "0";
            Settings.TareValue1 = 0;
            Settings.TareValue2 = 0;
            Settings.TareValue3 = 0;
            // Only the first tare text box is disabled; the second and third stay enabled.
            textEditTare1Tare.Enabled = false;
        }

        /// <summary>
        /// Form controls write value.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected void FormControlWriteValue(Control control, string propertyName)
        {
            // Writes only when a binding exists for that property name; otherwise the call does
            // nothing and the data source keeps its old value.
            if (control.DataBindings[propertyName] != null) control.DataBindings[propertyName].WriteValue();
        }

        /// <summary>
        /// Updates the combo box edit items.
        /// </summary>
        /// <param name="comboBoxItemCollection">The combo box item collection.</param>
        /// <param name="collection">The collection.</param>
        protected void UpdateComboBoxEditItems(DevExpress.XtraEditors.Controls.ComboBoxItemCollection comboBoxItemCollection, System.Collections.ICollection collection)
        {
            // A null target collection makes the call a no-op. The source collection is passed to
            // AddRange as given, without a null check.
            if (comboBoxItemCollection != null)
            {
                try
                {
                    // Clear runs before AddRange, so the combo box ends up holding only the new
                    // list. Batching the change between BeginUpdate and EndUpdate avoids a refresh
                    // for every added item.
                    comboBoxItemCollection.BeginUpdate();
                    comboBoxItemCollection.Clear();
                    comboBoxItemCollection.AddRange(collection);
                }
                finally
                {
                    // EndUpdate sits in finally, so the collection leaves update mode even if
                    // Clear or AddRange throws.
                    comboBoxItemCollection.EndUpdate();
                }
            }
        }
    }
}
