/*
 * Drives the balance configuration tab of the tare settings form and keeps its controls, the bound
 * Settings object and device data in step. Changing the balance family reads the selected
 * ObjectCollection, whose items are control arrays, unit arrays and named option lists. From it
 * the code swaps the visible family controls, lays them out in rows and refills the option combo
 * boxes. Get Data looks up the serial number through DSMInfo, stores the device's min-weigh data
 * and picks a family from the model name; IsOKToLock checks all of this before the settings may be
 * locked. LastActiveControls, DoNotProcess and LastSelectedTestType carry state between calls.
 * Decimal-place counts typed into tare, min-weight and relative-error fields are stored in
 * Settings, and the binding Format handler reads them back.
 */
namespace LARSII.Modules
{
    #region Namespace imports

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using LARSII.Language;
    using LARSII.Properties;
    using PRIRONOR.DevicePackage.DataTypes;
    using static PRIRONOR.DevicePackage.Kernel.Utilities;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.ArmService;
    using PRIRONOR.Lars.Core.DSMTools;
    using PRIRONOR.Lars.Core.Tests.MinWeigh;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Management;
    using System.Resources;
    using System.Windows.Forms;

    #endregion

    public partial class TareSettings
    {
        #region Private & protected Methods

        /// <summary>
        /// Updates the balance configuration page.
        /// </summary>
        protected virtual void UpdateBalanceConfigurationPage()
        {
            labelControlHint.Text = LanguageHelper.GetCaption("IDS_UI_MWTYPESNR");
            // The family item bundles everything the page needs for that family; when nothing or a
            // non-ObjectCollection is selected the whole page update is skipped.
            ObjectCollection item = this.comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;

            if (item != null)
            {
                // The ControlBindingsCollection indexer returns null when the property is not
                // bound, so the write-back only runs for a bound combo; it pushes the new family
                // index into Settings before the rest of the page is rebuilt.
                if (comboBoxEditBalanceFamily.DataBindings["SelectedIndex"] != null)
                {
                    comboBoxEditBalanceFamily.DataBindings["SelectedIndex"].WriteValue();
                }

                // Special case for the terminal.
                // Actually XS Bal with XSR Terminal doesn't fit any family.
                // No more than once
                if ((item.Text.Equals("XS/XP Analytical") || (item.Text.Equals("XS/XP Precision") && textEditBalance.Text.StartsWith("XSR")))
                    && textEditManufacturer.Location.Y != this.textEditTerminalSerial.Location.Y + 27)
                {
                    // The Y comparison in the condition makes the move and the terminal/bridge
                    // toggle happen only when the manufacturer row is not already in place, so
                    // repeated family changes do not keep shifting or resetting it. Rows are 27
                    // pixels apart throughout this file.
                    labelManufacturer.Location = new System.Drawing.Point(labelManufacturer.Location.X, textEditTerminalSerial.Location.Y + 27);
                    textEditManufacturer.Location = new System.Drawing.Point(textEditManufacturer.Location.X, textEditTerminalSerial.Location.Y + 27);
                    ToggleTerminalBridgeOptions(true);
                    textEditTerminalSerial.Text = Settings.TerminalSerial;
                    textEditBridgeSerial.Enabled = true;
                    // The chained assignment copies the stored balance serial into
                    // Settings.BridgeSerial and shows it in the bridge serial edit.
                    textEditBridgeSerial.Text = Settings.BridgeSerial = Settings.Serial;
                }
                else
                {
                    // No more than once
                    if (textEditManufacturer.Location.Y != this.textEditBalance.Location.Y + 27)
                    {
                        // Other families put the manufacturer row back under the serial number
                        // edit and hide the terminal/bridge options; the Y guard again limits this
                        // to the first change.
                        labelManufacturer.Location = new System.Drawing.Point(labelManufacturer.Location.X, textEditSerialNumber.Location.Y + 27);
                        textEditManufacturer.Location = new System.Drawing.Point(textEditManufacturer.Location.X, textEditSerialNumber.Location.Y + 27);
                        ToggleTerminalBridgeOptions(false);
                    }
                }

                Type dataType;
                ComboBoxItemCollection collection;

                // Processing order is important for updating the list of product categories!
                foreach (object o in item.Items)
                {
                    // Items are dispatched on their exact runtime type via Type.Equals, so an item
                    // whose type only derives from one of these types is ignored.
                    dataType = o.GetType();

                    // A control array replaces the previous family's controls: the old set is
                    // hidden first, then the new set is shown and laid out. LastActiveControls
                    // remembers which set to hide on the next family change.
                    if (dataType.Equals(typeof(BaseControl[])))
                    {
                        if (this.LastActiveControls != null)
                        {
                            ToggleBalanceConfigurationPageControls(this.LastActiveControls, false);
                        }

                        this.LastActiveControls = o as BaseControl[];
                        ToggleBalanceConfigurationPageControls(this.LastActiveControls, true);
                    }
                    else 
                        if (dataType.Equals(typeof(Unit[])))
                    {
                        // A Unit array becomes the complete list of units the user may choose for
                        // this family.
                        this.UpdateComboBoxEditItems(this.comboBoxEditUnit.Properties.Items, o as Unit[]);
                    }
                    else
                        if (dataType.Equals(typeof(ObjectCollection)))
                    {
                        // Reset for each nested collection, so one whose Text matches none of the
                        // cases leaves every combo box unchanged.
                        collection = null;

                        // The nested collection's Text selects which option combo box receives its
                        // items, so these strings must match the texts used when the family items
                        // are built.
                        switch (((ObjectCollection)o).Text)
                        {
                            case "ASD":
                                collection = this.comboBoxEditASD.Properties.Items;
                                break;
                            case "WeighingProcess":
                                collection = this.comboBoxEditWeighingProcess.Properties.Items;
                                break;
                            case "AutoZero":
                                collection = this.comboBoxEditAutoZero.Properties.Items;
                                break;
                            case "Range":
                                collection = this.comboBoxEditRange.Properties.Items;
                                break;
                            case "Repeatability":
                                collection = this.comboBoxEditRepeatability.Properties.Items;
                                break;
                            case "Environment":
                                collection = this.comboBoxEditEnvironment.Properties.Items;
                                break;
                            case "WeighingMode":
                                collection = this.comboBoxEditWeighingMode.Properties.Items;
                                break;
                        }

                        if (collection != null)
                        {
                            this.UpdateComboBoxEditItems(collection, ((ObjectCollection)o).Items);
                        }
                    }
                }  // eo collection items parsing

                {
                    // Special case for the terminal. Page 192 from XP Service Manual.
                    // Actually XS Bal with XSR Terminal doesn't fit any family.
                    int selectedIndex = item.Text.Equals("XS/XP Analytical") ? 0 : -1;

                    // Index 0 is preselected only for "XS/XP Analytical"; every other family gets
                    // -1, which means no selection. The same index goes to all three combos, and
                    // each one is written back to its binding.
                    comboBoxEditInnerDraftShield.SelectedIndex = selectedIndex;
                    FormControlWriteValue(this.comboBoxEditInnerDraftShield, "SelectedIndex");

                    comboBoxEditShelfDraftShield.SelectedIndex = selectedIndex;
                    FormControlWriteValue(this.comboBoxEditShelfDraftShield, "SelectedIndex");

                    comboBoxEditScalesPan.SelectedIndex = selectedIndex;
                    FormControlWriteValue(this.comboBoxEditScalesPan, "SelectedIndex");

                    // Only these two family texts force the unit to Gram and lock the unit combo.
                    if (item.Text.Equals("AJ/PJ") || item.Text.Equals("AE"))
                    {
                        //From the service manual, range 10.7 of the instrument
                        //AE balances and PJ/AJ balances have values in gram only
                        comboBoxEditUnit.EditValue = Unit.Gram;
                        FormControlWriteValue(this.comboBoxEditUnit, "EditValue");
                        this.comboBoxEditUnit.Enabled = false;
                    }
                    else
                    {
                        // For every other family the stored unit is cleared and the combo is
                        // unlocked, so a unit has to be chosen again.
                        Settings.Unit = null;
                        this.comboBoxEditUnit.Enabled = true;
                    }

                    // Re-enabled on every family change, because UpdateModuleForMarcoPoloPlus
                    // disables it and would otherwise leave it locked after switching to another
                    // family.
                    this.comboBoxEditNumberOfTares.Enabled = true;

                    // Special case for the MarcoPolo: it has only one tare! Page 176 of XP & XS-Series Service Manual
                    if (comboBoxEditBalanceFamily.SelectedIndex == (int)BalanceFamily.MarcoPoloPlus)
                    {
                        // The combo's SelectedIndex is compared with a BalanceFamily value, so the
                        // order of the family combo items must match the enum values.
                        UpdateModuleForMarcoPoloPlus();
                    }
                }

            }  // eo selected item != null
        }

        /// <summary>
        /// Updates the module for marco polo plus.
        /// </summary>
        protected void UpdateModuleForMarcoPoloPlus()
        {
            // Index 0 stands for one tare, because ToggleTareTabsState adds 1 to the index.
            comboBoxEditNumberOfTares.SelectedIndex = 0;
            this.comboBoxEditNumberOfTares.Enabled = false;

            // All three tare texts and stored tare values are set to zero, so no tare value from a
            // previous family remains.
            this.textEditTare1Tare.Text = "0";
            this.textEditTare2Tare.Text = "0";
            this.textEditTare3Tare.Text = "0";

            Settings.TareValue1 = 0;
            Settings.TareValue2 = 0;
            Settings.TareValue3 = 0;

            // Only the first tare edit is disabled here.
            this.textEditTare1Tare.Enabled = false;
        }

        /// <summary>
        /// Forms the control write value.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected void FormControlWriteValue(Control control, string propertyName)
        {
            // Writing a value into a control from code does not by itself push it into the bound
            // data source, so callers use this after setting SelectedIndex or EditValue
            // programmatically. A property with no binding is skipped.
            if (control.DataBindings[propertyName] != null)
            {
                control.DataBindings[propertyName].WriteValue();
            }
        }

        /// <summary>
        /// Updates the combo box edit items.
        /// </summary>
        /// <param name="comboBoxItemCollection">The combo box item collection.</param>
        /// <param name="collection">The collection.</param>
        protected void UpdateComboBoxEditItems(ComboBoxItemCollection comboBoxItemCollection,
            ICollection collection)
        {
            // A null target list is ignored. Clear before AddRange replaces the list instead of
            // appending to it. BeginUpdate/EndUpdate batch the change, and the finally block runs
            // EndUpdate even if AddRange throws.
            if (comboBoxItemCollection != null)
            {
                try
                {
                    comboBoxItemCollection.BeginUpdate();
                    comboBoxItemCollection.Clear();
                    comboBoxItemCollection.AddRange(collection);
                }
                finally
                {
                    comboBoxItemCollection.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Toggles the balance configuration page controls.
        /// </summary>
        /// <param name="controlList">The control list.</param>
        /// <param name="visibleState">if set to <c>true</c> [visible state].</param>
        protected virtual void ToggleBalanceConfigurationPageControls(BaseControl[] controlList, bool visibleState)
        {
            // A null list is a no-op, so callers may pass LastActiveControls before any family has
            // been shown.
            if (controlList == null)
            {
                return;
            }

            // Layout starts one row below the manufacturer edit, so the manufacturer row has to be
            // moved first; UpdateBalanceConfigurationPage does that before it calls this method.
            int targetPositionY = this.textEditManufacturer.Location.Y + 27;
            // The flag flips on every visible control, and Y advances after every second one.
            // Trace from Y0 with controls A, B, C, D: A at Y0 and the flag becomes false; B at Y0
            // and the flag becomes true, so Y moves to Y0+27; C and D then share Y0+27.
            bool targetPositionChangeSignal = true;

            foreach (BaseControl control in controlList)
            {
                if (visibleState)
                {
                    // ComboBoxEdits are clered only once when the balance family is changed!
                    if (control.GetType().Equals(typeof(ComboBoxEdit))
                        && control.Name != "comboBoxEditBalanceFamily"
                        && !(control as ComboBoxEdit).Properties.ReadOnly)
                    {
                        (control as ComboBoxEdit).SelectedIndex = -1;
                        FormControlWriteValue(control, "SelectedIndex");
                    }

                    control.Location = new System.Drawing.Point(control.Location.X, targetPositionY);

                    // New position Y is only incremented every two controls, because in each tablepanel
                    // (1 column, 2 rows) there are controls on the right column and controls for the left column
                    if (targetPositionChangeSignal = !targetPositionChangeSignal)
                    {
                        targetPositionY += 27;
                    }
                }

                // Hiding a control neither moves it nor clears its value.
                control.Visible = visibleState;
            }  // eo control parsing
        }

        /// <summary>
        /// Toggles the tare tabs state.
        /// </summary>
        protected void ToggleTareTabsState()
        {
            // SelectedIndex -1 (nothing selected) gives 0 tares and disables all three tabs; index
            // 2 gives 3 tares and enables all of them.
            int numberOfTares = comboBoxEditNumberOfTares.SelectedIndex + 1;

            settingsTabTare1.PageEnabled = numberOfTares >= 1;
            settingsTabTare2.PageEnabled = numberOfTares >= 2;
            settingsTabTare3.PageEnabled = numberOfTares >= 3;
        }

        /// <summary>
        /// Determines whether this instance is ok to lock.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance is ok to lock; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool IsOKToLock()
        {
            // Checks run in a fixed order. Most failures show one warning, switch to the tab
            // holding the problem, focus the offending control and return at once.
            bool toReturn = true;

            toReturn &= textEditMethodName.Text != string.Empty;
            if (!toReturn)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"),
                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textEditMethodName.Focus();
                return toReturn;
            }

            // The balance edit is first refreshed from Settings.Balance, so the check applies to
            // the stored model name rather than to unsaved text.
            this.textEditBalance.Text = Settings.Balance;
            toReturn &= textEditBalance.Text != string.Empty;
            if (!toReturn)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_M_SET_BALSNRNOTSET"),
                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (xtraTabSettings.SelectedTabPage != settingsTabBalanceConfiguration)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                    textEditBalance.Focus();
                }
                else
                {
                    textEditBalance.Focus();
                }
                return toReturn;
            }


            // The serial, terminal, bridge and manufacturer edits are also refreshed from Settings
            // before they are checked.
            textEditSerialNumber.Text = Settings.Serial;
            textEditTerminalSerial.Text = Settings.TerminalSerial;
            textEditBridgeSerial.Text = Settings.BridgeSerial;
            textEditTerminalType.Text = Settings.TerminalType;
            textEditBridgeType.Text = Settings.BridgeType;
            textEditManufacturer.Text = Settings.Manufacturer;

            // The XsTerminal family needs all four bridge and terminal fields; any other family
            // needs at least one of the balance, bridge or terminal serials.
            if (Settings.BalanceFamily == (int)BalanceFamily.XsTerminal)
            {
                toReturn &= textEditBridgeSerial.Text != string.Empty && textEditBridgeType.Text != string.Empty && textEditTerminalSerial.Text != string.Empty && textEditTerminalType.Text != string.Empty;
            }
            else
            {
                toReturn &= textEditSerialNumber.Text != string.Empty || textEditBridgeSerial.Text != string.Empty || textEditTerminalSerial.Text != string.Empty;
            }
            if (!toReturn)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_M_SET_BALSNRNOTSET"),
                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (xtraTabSettings.SelectedTabPage != settingsTabBalanceConfiguration)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                    textEditSerialNumber.Focus();
                }
                else
                {
                    textEditSerialNumber.Focus();
                }
                return toReturn;
            }

            // Valid device data is required, which comes from Get Data (GetBalanceData); when it
            // is missing the user is sent back to the Get Data button.
            if (!Settings.MinWeighBalanceData.Valid)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_GETDATATOVERIFYDEVICE"),
                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                btnGetData.Focus();
                return false;
            }

            // Every ComboBoxEdit among the current family's controls must have a selection; the
            // first one still at -1 is reported and focused.
            ObjectCollection collection = comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;
            Type dataType = null;

            // Parse balance family items
            foreach (object o in collection.Items)
            {
                dataType = o.GetType();

                if (dataType.Equals(typeof(BaseControl[])))
                {
                    BaseControl[] controlArray = o as BaseControl[];

                    // Parse balance family controls
                    foreach (BaseControl control in controlArray)
                    {
                        ComboBoxEdit comboControl = control as ComboBoxEdit;

                        if (comboControl != null)
                        {
                            toReturn &= comboControl.SelectedIndex >= 0;

                            if (!toReturn)
                            {
                                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"),
                                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                                comboControl.Focus();
                                return toReturn;
                            }
                        }
                    }  // eo balancefamily control parsing
                }
            }  // eo balance family properties parsing

            if (!toReturn)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"),
                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // This is a plain assignment, so the result from here on depends only on the test type
            // and the tare checks. A missing test type shows its message but does not return; the
            // result stays false because the loop below can only set it to false.
            toReturn = Settings.TestType > -1;
            if (!toReturn)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_SELECTTESTTYPE"),
                    LanguageHelper.LarsII);
                xtraTabSettings.SelectedTabPage = settingsTabTestParameters;
                comboBoxEditTestType.Focus();
            }

            // Checks tare groups 0 up to the number-of-tares index, so only as many tares as are
            // configured are checked. The cast assumes TareGroup values 0, 1 and 2.
            for (int i = 0; i <= comboBoxEditNumberOfTares.SelectedIndex; i++)
            {
                if (!IsTareMinWeighValueValid((TareGroup)i))
                {
                    toReturn = false;
                    break;
                }
            }  // eo TARE check
            return toReturn;
        }

        /// <summary>
        /// Creates the text edit control binding.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="dataMember">The data member.</param>
        protected void CreateTextEditControlBinding(object control, string propertyName, object dataSource, string dataMember)
        {
            // Only controls of exact type TextEdit get the binding; any other object is skipped
            // silently. The Format handler makes bound values display with the decimal places
            // stored for that field.
            if (control.GetType().Equals(typeof(TextEdit)))
            {
                System.Windows.Forms.Binding binding = new System.Windows.Forms.Binding(propertyName, dataSource, dataMember);
                binding.Format += new ConvertEventHandler(this.OnTextEditFormat);
                (control as BaseControl).DataBindings.Add(binding);
            }
        }

        /// <summary>
        /// Processes the get data button click.
        /// </summary>
        protected virtual void ProcessGetDataButtonClick()
        {
            // The serial is read from the balance serial edit when it is visible, and otherwise
            // from the bridge serial edit.
            string serialNumber = String.Empty;

            if (textEditSerialNumber.Visible)
            {
                serialNumber = textEditSerialNumber.Text;
            }
            else
            {
                serialNumber = textEditBridgeSerial.Text;
            }

            // An empty serial shows a warning and stops; focus is set only when the balance serial
            // edit is the one on screen.
            if (serialNumber.Length == 0)
            {
                XtraMessageBox.Show(
                    LanguageHelper.GetCaption("ID_MSG_ENTERSERIALNUMBER"),
                    LanguageHelper.LarsII,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                if (textEditSerialNumber.Visible)
                {
                    textEditSerialNumber.Focus();
                }
                return;
            }

            // checkCurrentDevice is false here, so a device of any model is accepted and
            // overwrites the stored device data.
            if (GetBalanceData(serialNumber, false))
            {
                // check if model is known
                BalanceFamily balanceFamily = DetermineBalanceFamily(Settings.MinWeighBalanceData.ModelName);
                if (balanceFamily != BalanceFamily.Unknown)
                {
                    // The BalanceFamily value is used directly as the combo index. A recognised
                    // family locks the family combo so it stays tied to the device.
                    comboBoxEditBalanceFamily.SelectedIndex = (int)balanceFamily;
                    this.comboBoxEditBalanceFamily.Enabled = false;
                }
                else
                {
                    // An unrecognised model falls back to this family. The combo stays editable
                    // only when the manufacturer is exactly "Synerex Alnolor".
                    comboBoxEditBalanceFamily.SelectedIndex = (int)BalanceFamily.UnSupportedMetterAlnolor;
                    if (Settings.MinWeighBalanceData.Manufacturer != "Synerex Alnolor")
                    {
                        comboBoxEditBalanceFamily.Enabled = false;
                    }
                    else
                    {
                        comboBoxEditBalanceFamily.Enabled = true;
                    }

                }

                // The serial is written back into the edit it was read from.
                if (textEditSerialNumber.Visible)
                {
                    this.textEditSerialNumber.Text = serialNumber;
                }
                else
                {
                    this.textEditBridgeSerial.Text = serialNumber;
                }
            }
        }

        /// <summary>
        /// Gets the balance data.
        /// </summary>
        /// <param name="snr">The Serial number.</param>
        /// <param name="checkCurrentDevice">if set to <c>true</c> [check current device].</param>
        /// <returns></returns>
        protected bool GetBalanceData(string snr, bool checkCurrentDevice)
        {
            try
            {
                // DSMInfo may return several devices for one serial. In that case the user picks
                // one in a dialog, and Cancel aborts with false. A single match is used directly;
                // a null or empty list shows the not-found message and returns false.
                List<Device> deviceList = DSMInfo.GetListOfDevices(snr);
                Device device = null;
                SelectDeviceFromList selectDevice;
                if (deviceList != null && deviceList.Count > 0)
                {
                    // The using block disposes the selection dialog whether it was shown or not.
                    using (selectDevice = new SelectDeviceFromList(deviceList))
                    {
                        if (deviceList.Count > 1)
                        {
                            if (selectDevice.ShowDialog() == DialogResult.Cancel)
                            {
                                return false;
                            }

                            device = selectDevice.SelectedDevice;
                        }
                        else if (deviceList.Count == 1)
                        {
                            device = deviceList[0];
                        }
                    }
                }
                else
                {
                    XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("IDP_SNRNOTFOUNDINDSM"), snr), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // device stays null only when the dialog closed without Cancel but with no
                // SelectedDevice; that case returns false without a message.
                if (device != null)
                {
                    // When checking against the current device, a stored non-empty model name that
                    // differs from the found device's model is rejected, so the settings cannot be
                    // moved to a balance of another model.
                    if (checkCurrentDevice && Settings.Balance.Length > 0 && device.ModelName != Settings.Balance)
                    {
                        XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("ID_MSG_SNDIFFDEVICE"),
                            device.SerialNumber, device.ModelName), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    else
                    {
                        // The stored data is cleared before the fetch, so a failed fetch does not
                        // leave values of a previously fetched device in it.
                        Settings.MinWeighBalanceData.Clear();
                        // Result codes: 2 reports the serial as not found, 1 reports missing model
                        // configuration, and any other value counts as success. An exception
                        // during the fetch reports that the serial was found without data.
                        int getDataResult = -1;
                        try
                        {
                            getDataResult = DSMInfo.GetMinWeighBalanceData(device, Settings.MinWeighBalanceData);
                        }
                        catch
                        {
                            XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("IDP_SNRFOUNDNODATAINDSM"), snr), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        if (getDataResult == 2)
                        {
                            XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("IDP_SNRNOTFOUNDINDSM"), snr), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        else if (getDataResult == 1)
                        {
                            XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("ID_MSG_SNMODELCONFMISSING"), snr), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }

                        // Model name and manufacturer are copied into their edits and pushed
                        // through the bindings, where present, so Settings matches what is
                        // displayed.
                        textEditBalance.Text = Settings.MinWeighBalanceData.ModelName;
                        if (textEditBalance.DataBindings["Text"] != null)
                        {
                            textEditBalance.DataBindings["Text"].WriteValue();
                        }
                        textEditManufacturer.Text = Settings.MinWeighBalanceData.Manufacturer;
                        if (textEditManufacturer.DataBindings["Text"] != null)
                        {
                            textEditManufacturer.DataBindings["Text"].WriteValue();
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Any other exception is shown to the user, logged with its stack trace, and
                // turned into false.
                XtraMessageBox.Show(exc.Message, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                PRIRONOR.DevicePackage.Kernel.ErrorLogger.Instance.LogError(exc.Message + "\r\n" + exc.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Called when balance configuration page lock state changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual bool OnSettingsLockChanged(object sender, EventArgs e)
        {
            // DoNotProcess is set just before this method flips the check button itself. The
            // CheckedChanged event raised by that flip is absorbed here once and the flag is
            // reset.
            if (this.DoNotProcess)
            {
                this.DoNotProcess = false;
                return true;
            }

            // Checked means the user is locking. If validation fails, the button is set back to
            // unchecked, and DoNotProcess keeps that reversal from being treated as a new request.
            if (this.checkButtonSettingsUnlock.Checked && !this.IsOKToLock())
            {
                this.DoNotProcess = true;
                this.checkButtonSettingsUnlock.Checked = false;
                return false;
            }

            if (this.checkButtonSettingsUnlock.Checked)
            {
                this.checkButtonSettingsUnlock.Image = LARSII.Properties.Resources.Protect_16x16;
                this.checkButtonSettingsUnlock.Text = LanguageHelper.GetCaption("checkButtonSettingsLock");
                Settings.SettingsLocked = true;
                // Locking updates the icon, caption and Settings.SettingsLocked, then raises
                // SettingsLockChanged for listeners outside this form.
                this.SettingsLockChanged.Invoke(sender, e);
            }
            else
            {
                // Unlocking locked settings while collected test data is non-empty and dirty asks
                // for confirmation. Cancel sets the button back to checked under DoNotProcess and
                // returns false.
                if (Settings.SettingsLocked && !(TestDataCollection == null) && (TestDataCollection.Count > 0) && (TestDataCollection.IsCollectionDirty) && XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_UNLOCKWARN"), LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    this.DoNotProcess = true;
                    this.checkButtonSettingsUnlock.Checked = true;
                    return false;
                }
                
                this.checkButtonSettingsUnlock.Image = LARSII.Properties.Resources.Unprotect_16x16;
                this.checkButtonSettingsUnlock.Text = LanguageHelper.GetCaption("checkButtonSettingsUnlock");
                Settings.SettingsLocked = false;
                this.SettingsLockChanged.Invoke(sender, e);
            }

            // Both pages become editable exactly when the settings are unlocked.
            this.EnableBalanceConfigurationPageControls(!this.checkButtonSettingsUnlock.Checked);
            this.EnableTestParametersPageControls(!this.checkButtonSettingsUnlock.Checked);

            return true;
        }

        /// <summary>
        /// Called when balance family combobox selected index changed.
        /// </summary>
        protected virtual void OnComboBoxEditBalanceFamilySelectedIndexChanged()
        {
            this.UpdateBalanceConfigurationPage();
        }

        /// <summary>
        /// Called when numbers of taress changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OnNumberOfTaresChanged(object sender, EventArgs e)
        {
            // Unlike FormControlWriteValue there is no null check here, so the number-of-tares
            // combo must have a SelectedIndex binding.
            comboBoxEditNumberOfTares.DataBindings["SelectedIndex"].WriteValue();

            this.ToggleTareTabsState();
            // The tare tabs are updated before NumberOfTaresChangedEventHandler runs, so that
            // handler already sees the new tab states.
            this.NumberOfTaresChangedEventHandler(sender, e);
        }

        /// <summary>
        /// Called when combobox edit test type selected index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OnComboBoxEditTestType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any decimal format left on the relative error field is cleared before the test type
            // is applied.
            this.comboBoxEditRelativeError.Properties.DisplayFormat.FormatString = String.Empty;
            this.comboBoxEditRelativeError.Properties.EditFormat.FormatString = String.Empty;

            // The selected item must be a MinWeighTestType; its numeric TestType is stored in
            // Settings straight away.
            int selectedTestType = (int)(comboBoxEditTestType.SelectedItem as MinWeighTestType).TestType;
            Settings.TestType = selectedTestType;
            int selectedItem = 1;

            // Test types numbered below MinWeigh get relative error index 0 with the three related
            // edits disabled. MinWeigh and higher types get index 1 with them enabled. Defaults
            // are applied only when the type differs from LastSelectedTestType, so selecting the
            // same type again keeps the user's values.
            if (selectedTestType < (int)TestType.MinWeigh)
            {
                selectedItem = 0;
                if (selectedTestType != LastSelectedTestType)
                {
                    // Defaults for these types are expansion factor 2 and 9 cycles. The method
                    // name becomes "USP" only when it was empty or still the MinWeigh default, so
                    // a name the user typed is kept.
                    Settings.ExpansionFactor = 2;
                    Settings.TestCycles = 9;
                    if (Settings.MethodName == "MinWeigh"
                        || Settings.MethodName == string.Empty)
                    {
                        Settings.MethodName = "USP";
                    }
                }
            }
            else if (selectedTestType == (int)TestType.MinWeigh)
            {
                if (selectedTestType != LastSelectedTestType)
                {
                    // MinWeigh uses expansion factor 1 and 9 cycles, and it swaps the "USP"
                    // default (or an empty name) for "MinWeigh". Types above MinWeigh get no
                    // defaults.
                    Settings.ExpansionFactor = 1;
                    Settings.TestCycles = 9;
                    if (Settings.MethodName == "USP"
                        || Settings.MethodName == string.Empty)
                    {
                        Settings.MethodName = "MinWeigh";
                    }
                }
            }

            this.comboBoxEditRelativeError.SelectedIndex = selectedItem;
            // The relative error combo is written back through its EditValue binding.
            FormControlWriteValue(this.comboBoxEditRelativeError, "EditValue");

            // The chained assignment enables or disables relative error, test cycles and expansion
            // factor together.
            this.comboBoxEditRelativeError.Enabled = this.comboBoxEditTestCycles.Enabled = comboBoxEditExpansionFactor.Enabled = selectedItem > 0;

            // Remembered so the next change can tell whether the type really changed.
            LastSelectedTestType = selectedTestType;
        }

        /// <summary>
        /// Called when tare settings decimal value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OnTareSettingsDecimalValueChanged(object sender, EventArgs e)
        {
            TextEdit editControl = sender as TextEdit;

            if (editControl != null)
            {
                // Upper-casing lets a lower-case 'e' exponent be found as well. Only the first
                // character of the number format's decimal separator is used.
                string strToCheck = editControl.Text.ToUpper();
                char decimalSeparator = NumberFormat.NumberDecimalSeparator[0];

                int iPosCollection = strToCheck.LastIndexOf(decimalSeparator);
                int iPosExa = strToCheck.LastIndexOf('E');

                int decimalPlaces = 0;

                // A missing separator, or one in the first position (for example ".5"), leaves 0
                // decimal places.
                if (iPosCollection > 0)
                {
                    if (iPosExa > 0)
                    {
                        // The text after 'E' is read together with its sign; an exponent that is
                        // not complete yet counts as 0. Example: "1.25E-03" gives separator 1,
                        // E at 4, exponent -3, so 4 - 1 - 1 + 3 = 5 decimal places.
                        int exponent;
                        Int32.TryParse(strToCheck.Substring(iPosExa + 1), out exponent);
                        decimalPlaces = iPosExa - iPosCollection - 1 - exponent;
                        // A positive exponent can push the count below zero; "1.2E+05" gives 4 - 1
                        // - 1 - 5 = -3, which is raised to 0.
                        if (decimalPlaces < 0)
                        {
                            decimalPlaces = 0;
                        }
                    }
                    else
                    {
                        // Without an exponent the count is the number of characters after the
                        // separator; "12.345" has the separator at 2 and length 6, so 6 - 2 - 1 =
                        // 3.
                        decimalPlaces = editControl.Text.Length - iPosCollection - 1;
                    }
                }

                // The count becomes a fixed-point format, so 3 gives "F3" for both display and
                // editing.
                editControl.Properties.DisplayFormat.FormatString = "F" + decimalPlaces;
                editControl.Properties.EditFormat.FormatString = "F" + decimalPlaces;

                if (editControl.Name.Contains("textEditTare"))
                {
                    // "textEditTare" is 12 characters long, so the character at index 12 is the
                    // tare number; "textEditTare2MinWeight" yields 2, which becomes TareGroup
                    // value 1.
                    TareGroup tareGroup = (TareGroup)(Int32.Parse(editControl.Name.Substring(12, 1)) - 1); // Tare group

                    // Names containing "MinWeight" store min-weight decimal places; all other tare
                    // fields store tare decimal places.
                    if (editControl.Name.Contains("MinWeight"))
                    {
                        Settings.SetMinWeightDecimalPlaces(decimalPlaces, tareGroup);
                    }
                    else
                    {
                        Settings.SetTareDecimalPlaces(decimalPlaces, tareGroup);
                    }
                }
                else
                    if (editControl.Name == this.comboBoxEditRelativeError.Name)
                {
                    // For the relative error field, Min test types always use 1 decimal place and
                    // USP always uses 2; only other types take the count the user typed.
                    Settings.RelativeErrorDP = (Settings.TestType == (int)TestType.Min) ? 1 : (Settings.TestType == (int)TestType.USP) ? 2 : decimalPlaces;
                }
            }
        }

        /// <summary>
        /// Handles the Format event of the textEdit control.
        /// </summary>
        private void OnTextEditFormat(object sender, ConvertEventArgs e)
        {
            // The sender of a Format event is the Binding, whose Control is the bound TextEdit.
            TextEdit control = (sender as System.Windows.Forms.Binding).Control as TextEdit;

            if (control != null)
            {
                // Controls with any other name fall through with 0, which formats them as whole
                // numbers.
                int decimalPlaces = 0;
                switch (control.Name)
                {
                    case "textEditTare1Tare":
                        decimalPlaces = Settings.GetTareDecimalPlaces(TareGroup.One);
                        break;
                    case "textEditTare2Tare":
                        decimalPlaces = Settings.GetTareDecimalPlaces(TareGroup.Two);
                        break;
                    case "textEditTare3Tare":
                        decimalPlaces = Settings.GetTareDecimalPlaces(TareGroup.Three);
                        break;
                    case "textEditTare1MinWeight":
                        // Min-weight fields are shown with one more decimal place than the stored
                        // count.
                        decimalPlaces = Settings.GetMinWeightDecimalPlaces(TareGroup.One) + 1;
                        break;
                    case "textEditTare2MinWeight":
                        decimalPlaces = Settings.GetMinWeightDecimalPlaces(TareGroup.Two) + 1;
                        break;
                    case "textEditTare3MinWeight":
                        decimalPlaces = Settings.GetMinWeightDecimalPlaces(TareGroup.Three) + 1;
                        break;
                }

                // The inner Format turns the escaped braces into a pattern such as "{0:F2}", and
                // the outer Format applies it; with 2 places a value of 1.5 is shown as "1.50".
                e.Value = string.Format(string.Format("{{0:F{0}}}", decimalPlaces), e.Value);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Handles the CheckedChanged event of the checkButtonSettingsLock control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CheckButtonSettingsLock_CheckedChanged(object sender, EventArgs e)
        {
            // On the period-of-validity tab the expiry date is committed first. If no date is set
            // (DateTime.MinValue), the lock or unlock request is not processed at all.
            bool isPeriodOfValidityTab = false;
            if (this.xtraTabSettings.SelectedTabPage == this.settingsTabPeriodOfValidity)
            {
                // Update TimeExpiry
                DateEditExpiryDate_Leave(dateEditExpiryDate, e);

                // Check whether no date is selected
                isPeriodOfValidityTab = (this.dateEditExpiryDate.DateTime == DateTime.MinValue);
            }

            if (!isPeriodOfValidityTab)
            {
                // The result is not used here; OnSettingsLockChanged resets the button itself when
                // it refuses.
                this.OnSettingsLockChanged(sender, e);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the comboBoxEditBalanceFamily control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ComboBoxEditBalanceFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These handlers only forward to the protected virtual methods, so a derived form can
            // change the behaviour by overriding them.
            this.OnComboBoxEditBalanceFamilySelectedIndexChanged();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the ComboBoxEditNumberOfTares control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ComboBoxEditNumberOfTares_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnNumberOfTaresChanged(sender, e);
        }

        /// <summary>
        /// Handles the ComboBoxEditTestType_SelectedIndexChanged event of the ComboBoxEditTestType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ComboBoxEditTestType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnComboBoxEditTestType_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Handles the tare settings EditValueChanged Event of the controls.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void TareSettingsDecimalValueChanged(object sender, EventArgs e)
        {
            this.OnTareSettingsDecimalValueChanged(sender, e);
        }

        /// <summary>
        /// Handles the format edit value of minweight value textfield, in order to change a value defined with a comma as decimal place delimiter
        /// to a value with a dot (".") as decimal place delimiter (danish localization etc.).
        /// </summary>
        /// <param name="sender">see <see cref="ConvertEditValueEventHandler"/></param>
        /// <param name="e">see <see cref="ConvertEditValueEventHandler"/></param>
        private void TareMinWeightFormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            string editValueString = e.Value as string;

            // Null or empty input is left as it is.
            if (editValueString != null && editValueString.Length > 0)
            {
                // Commas are replaced by dots and the text is then parsed with NumberFormat, so
                // "0,5" becomes "0.5" before it is converted to a decimal.
                editValueString = editValueString.Replace(',', '.');
                try
                {
                    e.Value = Convert.ToDecimal(editValueString, NumberFormat);
                }
                catch
                {
                    // If parsing fails, e.Value keeps the original string and the event is left
                    // marked as not handled.
                    e.Handled = false;
                }
            }
        }

        #endregion
    }
}
