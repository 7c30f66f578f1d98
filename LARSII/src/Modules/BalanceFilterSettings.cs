/*
 * Lets a user look up a balance by serial number and shows the setting editors that belong to its
 * filter family. InitializeBalanceFamily turns each Filter into one family-combo item that bundles
 * the editors, units and choice lists that family uses. Picking an item stores the index in
 * currentSettings and then calls UpdateBalanceConfigurationPage. The Get Data button runs
 * ProcessGetDataButtonClick, which calls GetBalanceData to fill Settings.MinWeighBalanceData, then
 * chooses the family with DetermineBalanceFamily or GetIndexForAnyType and sets getDataSuccessful.
 * AddSettingsToServiceReport refuses to post anything until that flag is set and
 * PrepareSettingsForOutput has succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using DevExpress.XtraEditors;
using System.Text.RegularExpressions;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.DSMTools;

namespace LARSII.Modules
{
    public partial class BalanceFilterSettings : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Shows or hides the given controls. When showing, it also clears their combo selections
        /// and stacks them in rows 27 pixels apart, starting one row below textEditManufacturer.
        /// Only the Y coordinate changes, so each control keeps its designer X position. Hidden
        /// controls are never moved.
        /// </summary>
        protected virtual void ToggleBalanceConfigurationPageControls(BaseControl[] controlList, bool visibleState)
        {
            // A null list means there is nothing to show or hide. An empty list simply runs no
            // loop iterations.
            if (controlList == null)
            {
                return;
            }

            // The layout is anchored to the manufacturer box. For example, if it sits at Y = 100,
            // the first pair goes at 127, the second pair at 154, and so on.
            Point firstLocation = textEditManufacturer.Location;
            int currentHeight = firstLocation.Y + 27;
            // Flips on every visible control so that two consecutive controls, a label and its
            // editor, share one row.
            bool firstControl = true;

            foreach (BaseControl control in controlList)
            {
                if (visibleState)
                {
                    // This is an exact type comparison, so controls that derive from ComboBoxEdit
                    // are neither cleared nor written back.
                    if (control.GetType().Equals(typeof(ComboBoxEdit)))
                    {
                        //do not reset Filter choice
                        if (control.Name != "comboBoxEditBalanceFamily" && !(control as ComboBoxEdit).Properties.ReadOnly)
                        {
                            (control as ComboBoxEdit).SelectedIndex = -1;
                            // Runs only after SelectedIndex is set to -1, so it receives the
                            // control and the property name for the cleared selection.
                            FormControlWriteValue(control, "SelectedIndex");
                        }
                    }
                    control.Location = new Point(control.Location.X, currentHeight);

                    // This is an assignment, not a comparison. The flag toggles first and then
                    // decides. The first control of a pair leaves it false and keeps the height.
                    // The second sets it true and advances the height by one row.
                    if (firstControl = !firstControl)
                    {
                        currentHeight += 27;
                    }
                }

                // Runs for every control in both modes, including the controls that were
                // repositioned above.
                control.Visible = visibleState;
            }
        }

        /// <summary>
        /// Reads the serial number from whichever serial box is visible and runs the device lookup.
        /// On success it chooses and locks the balance family and marks the data as fetched. A
        /// failed or cancelled lookup leaves getDataSuccessful unchanged.
        /// </summary>
        protected virtual void ProcessGetDataButtonClick()
        {
            string serialNumberToLookUp = string.Empty;

            // textEditBridgeSerial is the fallback whenever the main serial box is hidden.
            if (textEditSerialNumber.Visible)
            {
                serialNumberToLookUp = textEditSerialNumber.Text;
            }
            else
            {
                serialNumberToLookUp = textEditBridgeSerial.Text;
            }

            // Only the length is checked, so a serial made of spaces still goes on to the lookup.
            if (serialNumberToLookUp.Length == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                                                           LARSII.Language.LanguageHelper.GetCaption("IDS_UI_ENTERSNR"),
                                                           LARSII.Language.LanguageHelper.LarsII,
                                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Focus is moved only when the main serial box is the one on screen. The bridge
                // serial box is not focused.
                if (textEditSerialNumber.Visible)
                {
                    textEditSerialNumber.Focus();
                }

                return;
            }

            // Passes false for checkCurrentDevice, so the comparison against Settings.Balance in
            // GetBalanceData is skipped on this path.
            if (GetBalanceData(serialNumberToLookUp, false))
            {
                // Depends on GetBalanceData having just cleared and refilled
                // Settings.MinWeighBalanceData.
                int indexFilter = DetermineBalanceFamily(Settings.MinWeighBalanceData.ModelName);
                
                if (indexFilter >= 0)
                {
                    // The returned index is a position in AllAvailableFilters and is used directly
                    // as a combo index. The combo items must therefore be in the same order as
                    // that list.
                    comboBoxEditBalanceFamily.SelectedIndex = indexFilter;
                    comboBoxEditBalanceFamily.Enabled = false;
                }
                else
                {
                    // If no filter qualifies, GetIndexForAnyType returns -1, which leaves the
                    // family combo with no selection.
                    comboBoxEditBalanceFamily.SelectedIndex = GetIndexForAnyType();

                    // An exact, case-sensitive string comparison. Only this manufacturer value
                    // leaves the family combo editable after falling back to the catch-all family.
                    if (Settings.MinWeighBalanceData.Manufacturer != "Synerex Alnolor")
                    {
                        comboBoxEditBalanceFamily.Enabled = false;
                    }
                    else
                    {
                        comboBoxEditBalanceFamily.Enabled = true;
                    }
                }

                getDataSuccessful = true;
            }
        }

        /// <summary>
        /// Finds the device for a serial number, has the user pick one when the serial matches
        /// several, and loads its minimum-weight data into Settings.MinWeighBalanceData. It then
        /// copies the model name and manufacturer into the bound text boxes. Returns true only when
        /// all of these steps succeed. Every failure path returns false, and all except the dialog
        /// cancel and a null device show a warning first.
        /// </summary>
        protected bool GetBalanceData(string snr, bool checkCurrentDevice)
        {
            try
            {
                List<Device> listOfDevices = DSMInfo.GetListOfDevices(snr);
                Device device = null;

                // A null or empty result is treated as "serial not found". The method warns and
                // returns false.
                if (listOfDevices != null && listOfDevices.Count > 0)
                {
                    // The dialog is built even when there is only one device. The using block
                    // disposes it in every case.
                    using (SelectDeviceFromList selectFromListDialog = new SelectDeviceFromList(listOfDevices))
                    {
                    // With two or more matches the user must choose. Cancel aborts, and any other
                    // dialog result takes whatever SelectedDevice holds.
                    if (listOfDevices.Count > 1)
                    {
                        selectFromListDialog.Text = "Balance Filter Settings - Select Device";

                        if (selectFromListDialog.ShowDialog() == DialogResult.Cancel)
                        {
                            return false;
                        }

                        device = selectFromListDialog.SelectedDevice;
                    }
                    else if (listOfDevices.Count == 1)
                    {
                        device = listOfDevices[0];
                    }
                    }
                }
                else
                {
                    XtraMessageBox.Show(String.Format(
                                                      LARSII.Language.LanguageHelper.GetCaption("IDP_SNRNOTFOUNDINDSMBALANCEFILTER"),
                                                      snr),
                                        LARSII.Language.LanguageHelper.LarsII,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    return false;
                }

                // A null device, for example when the dialog closes without a selection, falls
                // through to the final return false with no message.
                if (device != null)
                {
                    // Applies only when the caller asks for it and Settings.Balance is non-empty.
                    // It rejects a device whose model differs from the balance already on record.
                    if (checkCurrentDevice && Settings.Balance.Length > 0 && device.ModelName != Settings.Balance)
                    {
                        XtraMessageBox.Show(String.Format(
                                                          LARSII.Language.LanguageHelper.GetCaption("ID_MSG_SNDIFFDEVICE"),
                                                          device.SerialNumber,
                                                          device.ModelName),
                                            LARSII.Language.LanguageHelper.LarsII,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        return false;
                    }

                    // Cleared first so that no values from an earlier lookup survive if the fetch
                    // fills only part of the object or throws.
                    Settings.MinWeighBalanceData.Clear();

                    int mwRetValue = -1;
                    // An exception from this call gets its own "found but no data" warning. Unlike
                    // the outer catch, it writes no log entry.
                    try
                    {
                        mwRetValue = DSMInfo.GetMinWeighBalanceData(device, Settings.MinWeighBalanceData);
                    }
                    catch
                    {
                        XtraMessageBox.Show(String.Format(
                                                          LARSII.Language.LanguageHelper.GetCaption("IDP_SNRFOUNDNODATAINDSM"),
                                                          snr),
                                            LARSII.Language.LanguageHelper.LarsII,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        return false;
                    }

                    // Only these two return codes count as failures. Any other value is accepted
                    // and the method goes on to fill the text boxes.
                    if (mwRetValue == (int)ModuleConnect.SnrNotFound)
                    {
                        XtraMessageBox.Show(String.Format(
                                                          LARSII.Language.LanguageHelper.GetCaption("IDP_SNRNOTFOUNDINDSM"),
                                                          snr),
                                            LARSII.Language.LanguageHelper.LarsII,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        return false;
                    }
                    else if (mwRetValue == (int)ModuleConnect.ModelConfigMissing)
                    {
                        XtraMessageBox.Show(String.Format(
                                                          LARSII.Language.LanguageHelper.GetCaption("ID_MSG_SNMODELCONFMISSING"),
                                                          snr),
                                            LARSII.Language.LanguageHelper.LarsII,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        return false;
                    }

                    // Setting Text alone does not reach the data source. WriteValue pushes the
                    // value through the binding at once. The DataBindings indexer returns null
                    // when no "Text" binding exists, so that case is checked.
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

                    return true;
                }

                return false;
            }
            catch (System.Exception e)
            {
                XtraMessageBox.Show(
                                    e.Message,
                                    LARSII.Language.LanguageHelper.LarsII,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);

                ErrorLogger.Instance.LogError(e.Message + "\r\n" + e.StackTrace);

                return false;
            }
        }

        /// <summary>
        /// A virtual hook so that derived controls can change what happens after the family
        /// changes. By default it rebuilds the configuration page.
        /// </summary>
        protected virtual void OnComboBoxEditBalanceFamilySelectedIndexChanged()
        {
            UpdateBalanceConfigurationPage();
        }

        #region Events
        //
        // Balance family choice has been changed
        //
        private void ComboBoxEditBalanceFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new index is stored in currentSettings before the page is rebuilt, so the
            // rebuild sees the current choice.
            currentSettings.SelectedIndex = comboBoxEditBalanceFamily.SelectedIndex;
            OnComboBoxEditBalanceFamilySelectedIndexChanged();
        }

        //
        // 'GetData' button click
        //
        private void BtnGetData_Click(object sender, EventArgs e)
        {
            ProcessGetDataButtonClick();
        }
        #endregion

        #region Init functions
        /// <summary>
        /// Adds one family-combo item per filter. Each item is an ObjectCollection named after the
        /// family, holding, in this order: the control array, the unit array, then one named choice
        /// list for each non-empty option list. The item at combo index i therefore matches
        /// filters[i]. Afterwards it resets Settings and disables three editors.
        /// </summary>
        private void InitializeBalanceFamily(List<Filter> filters)
        {
            foreach (Filter filter in filters)
            {
                string family = filter.Family;

                BaseControl[] controlList = GetControls(filter);
                Unit[] unitList = GetUnits(filter);
                ObjectCollection[] objectCollectionList = GetChoices(filter);

                List<object> containerList = new List<object>();
                containerList.Add(controlList);
                containerList.Add(unitList);

                foreach (ObjectCollection oc in objectCollectionList)
                {
                    containerList.Add(oc);
                }

                // The family string is the item's name. The payload keeps a fixed layout: controls
                // at position 0, units at position 1, and choice lists from position 2 onward.
                ObjectCollection customizedFilter = new ObjectCollection(family, containerList.ToArray());

                comboBoxEditBalanceFamily.Properties.Items.Add(customizedFilter);
            }

            // Runs once, after all families have been added, and not once per filter.
            Settings.Reset();

            // Unlike the editors in GetControls, these three are disabled here.
            comboBoxEditExpansionFactor.Enabled = false;
            comboBoxEditRelativeError.Enabled = false;
            comboBoxEditTestCycles.Enabled = false;
        }

        /// <summary>
        /// For each of the filter's 18 option lists that has entries, builds an ObjectCollection
        /// tagged with a fixed name and holding the items' Value strings. Empty lists produce
        /// nothing, so the result length varies by filter. Doorway and ScalesPan sit later here
        /// than in GetControls, so the n-th choice list does not line up with the n-th editor pair.
        /// </summary>
        private ObjectCollection[] GetChoices(Filter f)
        {
            List<string> list = new List<string>();
            List<ObjectCollection> collection = new List<ObjectCollection>();

            // weighingmode
            if (f.WeighingModes.Count > 0)
            {
                // One list is reused for every option. ToArray copies its strings into a new
                // array, so clearing it does not alter collections already built.
                list.Clear();

                foreach (WeighingMode item in f.WeighingModes)
                {
                    list.Add(item.Value);
                }

                // For example, two weighing modes with values A and B produce ("WeighingMode", [A,
                // B]).
                ObjectCollection oc = new ObjectCollection("WeighingMode", list.ToArray());
                collection.Add(oc);
            }

            // environment
            if (f.BalEnvironments.Count > 0)
            {
                list.Clear();

                foreach (BalEnvironment item in f.BalEnvironments)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("Environment", list.ToArray());
                collection.Add(oc);
            }

            // valuerelease
            if (f.ValueReleases.Count > 0)
            {
                list.Clear();

                foreach (ValueRelease item in f.ValueReleases)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("ValueRelease", list.ToArray());
                collection.Add(oc);
            }

            // autozero
            if (f.Autozeroes.Count > 0)
            {
                list.Clear();

                foreach (Autozero item in f.Autozeroes)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("AutoZero", list.ToArray());
                collection.Add(oc);
            }

            // innerdraftshield
            if (f.InnerDraftShields.Count > 0)
            {
                list.Clear();

                foreach (InnerDraftShield item in f.InnerDraftShields)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("InnerDraftShield", list.ToArray());
                collection.Add(oc);
            }

            // shelfdraftshield
            if (f.ShelfDraftShields.Count > 0)
            {
                list.Clear();

                foreach (ShelfDraftShield item in f.ShelfDraftShields)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("ShelfDraftShield", list.ToArray());
                collection.Add(oc);
            }

            // readability
            if (f.Readabilities.Count > 0)
            {
                list.Clear();

                foreach (Readability item in f.Readabilities)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("Readability", list.ToArray());
                collection.Add(oc);
            }

            // weighingprocess
            if (f.WeighingProcesses.Count > 0)
            {
                list.Clear();

                foreach (WeighingProcess item in f.WeighingProcesses)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("WeighingProcess", list.ToArray());
                collection.Add(oc);
            }

            // vibrationadapter
            if (f.VibrationAdapters.Count > 0)
            {
                list.Clear();

                foreach (VibrationAdapter item in f.VibrationAdapters)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("VibrationAdapter", list.ToArray());
                collection.Add(oc);
            }

            // asd
            if (f.ASDs.Count > 0)
            {
                list.Clear();

                foreach (ASD item in f.ASDs)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("ASD", list.ToArray());
                collection.Add(oc);
            }

            // readabilityfine
            if (f.ReadabilitiesFine.Count > 0)
            {
                list.Clear();

                foreach (ReadabilityFine item in f.ReadabilitiesFine)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("ReadabilityFine", list.ToArray());
                collection.Add(oc);
            }

            // integrationtime
            if (f.IntegrationTimes.Count > 0)
            {
                list.Clear();

                foreach (IntegrationTime item in f.IntegrationTimes)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("IntegrationTime", list.ToArray());
                collection.Add(oc);
            }

            // range
            if (f.Ranges.Count > 0)
            {
                list.Clear();

                foreach (Range item in f.Ranges)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("Range", list.ToArray());
                collection.Add(oc);
            }

            // readabilityd
            if (f.ReadabilitiesD.Count > 0)
            {
                list.Clear();

                foreach (ReadabilityD item in f.ReadabilitiesD)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("ReadabilityD", list.ToArray());
                collection.Add(oc);
            }

            // deltadisplaydd
            if (f.DeltaDisplaysDD.Count > 0)
            {
                list.Clear();

                foreach (DeltaDisplayDD item in f.DeltaDisplaysDD)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("DeltaDisplayDD", list.ToArray());
                collection.Add(oc);
            }

            // doorway
            if (f.Doorways.Count > 0)
            {
                list.Clear();

                foreach (Doorway item in f.Doorways)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("Doorway", list.ToArray());
                collection.Add(oc);
            }

            // scalespan
            if (f.ScalesPans.Count > 0)
            {
                list.Clear();

                foreach (ScalesPan item in f.ScalesPans)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("ScalesPan", list.ToArray());
                collection.Add(oc);
            }

            // repeatability
            if (f.Repeatabilities.Count > 0)
            {
                list.Clear();

                foreach (Repeatability item in f.Repeatabilities)
                {
                    list.Add(item.Value);
                }

                ObjectCollection oc = new ObjectCollection("Repeatability", list.ToArray());
                collection.Add(oc);
            }

            return collection.ToArray();
        }

        /// <summary>
        /// Parses every BalUnit value into a Unit, keeping the filter's order. An empty BalUnits
        /// list yields an empty array.
        /// </summary>
        private Unit[] GetUnits(Filter f)
        {
            List<Unit> list = new List<Unit>();

            foreach (BalUnit item in f.BalUnits)
            {
                // Trimmed first, so a value stored as " g " is parsed as "g".
                Unit unitNew = Unit.Parse(item.Value.Trim());
                list.Add(unitNew);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Lists the controls a family needs, as label-then-editor pairs. Family and unit come
        /// first, then one pair for each non-empty option list, and the notes pair last.
        /// ToggleBalanceConfigurationPageControls places each pair on one row, so adding a single
        /// control here would shift every row that follows.
        /// </summary>
        private BaseControl[] GetControls(Filter f)
        {
            List<BaseControl> list = new List<BaseControl>();

            // The family and unit pairs are added for every filter, whether or not BalUnits has
            // entries.
            list.Add(labelBalanceFamily);
            list.Add(comboBoxEditBalanceFamily);

            list.Add(labelUnit);
            list.Add(comboBoxEditUnit);

            if (f.WeighingModes.Count > 0)
            {
                list.Add(labelWeighingMode);
                list.Add(comboBoxEditWeighingMode);
            }

            if (f.BalEnvironments.Count > 0)
            {
                list.Add(labelEnvironment);
                list.Add(comboBoxEditEnvironment);
            }

            if (f.ValueReleases.Count > 0)
            {
                list.Add(labelValueRelease);
                list.Add(comboBoxEditValueRelease);
            }

            if (f.Autozeroes.Count > 0)
            {
                list.Add(labelAutoZero);
                list.Add(comboBoxEditAutoZero);
            }

            if (f.InnerDraftShields.Count > 0)
            {
                list.Add(labelInnerDraftShield);
                list.Add(comboBoxEditInnerDraftShield);
            }

            if (f.ShelfDraftShields.Count > 0)
            {
                list.Add(labelShelfDraftShield);
                list.Add(comboBoxEditShelfDraftShield);
            }

            if (f.Doorways.Count > 0)
            {
                list.Add(labelDoorway);
                list.Add(comboBoxEditDoorway);
            }

            if (f.ScalesPans.Count > 0)
            {
                list.Add(labelScalesPan);
                list.Add(comboBoxEditScalesPan);
            }

            if (f.Readabilities.Count > 0)
            {
                list.Add(labelReadability);
                list.Add(comboBoxEditReadability);
            }

            if (f.WeighingProcesses.Count > 0)
            {
                list.Add(labelWeighingProcess);
                list.Add(comboBoxEditWeighingProcess);
            }

            if (f.VibrationAdapters.Count > 0)
            {
                list.Add(labelVibrationAdapter);
                list.Add(comboBoxEditVibrationAdapter);
            }

            if (f.ASDs.Count > 0)
            {
                list.Add(labelASD);
                list.Add(comboBoxEditASD);
            }

            if (f.ReadabilitiesFine.Count > 0)
            {
                list.Add(labelReadabilityFine);
                list.Add(comboBoxEditReadabilityFine);
            }

            if (f.IntegrationTimes.Count > 0)
            {
                list.Add(labelIntegrationTime);
                list.Add(comboBoxEditIntegrationTime);
            }

            if (f.Ranges.Count > 0)
            {
                list.Add(labelRange);
                list.Add(comboBoxEditRange);
            }

            if (f.ReadabilitiesD.Count > 0)
            {
                list.Add(labelReadabilityD);
                list.Add(comboBoxEditReadabilityD);
            }

            if (f.DeltaDisplaysDD.Count > 0)
            {
                list.Add(labelDeltaDisplayDD);
                list.Add(comboBoxEditDeltaDisplayDD);
            }

            if (f.Repeatabilities.Count > 0)
            {
                list.Add(labelRepeatability);
                list.Add(comboBoxEditRepeatability);
            }

            if (f != null)
            {
                list.Add(labelNotes);
                list.Add(memoEditNotes);
            }

            return list.ToArray();
        }

        /// <summary>
        /// translate all combobox items
        /// </summary>
        private void TranslateComboBoxEditItems()
        {
            // NullText is what each combo displays when nothing is selected, set to the translated
            // "unknown" caption. All 20 combos here, including the family combo, use the same
            // caption key.
            comboBoxEditRepeatability.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditScalesPan.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditDoorway.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditDeltaDisplayDD.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditReadabilityD.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditRange.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditIntegrationTime.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditReadabilityFine.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditASD.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditVibrationAdapter.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditWeighingProcess.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditReadability.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditShelfDraftShield.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditInnerDraftShield.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditAutoZero.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditValueRelease.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditEnvironment.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditWeighingMode.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditUnit.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditBalanceFamily.Properties.NullText = LARSII.Language.LanguageHelper.GetCaption("staticUnknown");

            // Each item list is cleared before the translated items are added, so translating
            // again replaces the entries instead of appending duplicates.
            weighingModeItems1.Items.Clear();
            weighingModeItems1.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("weighingModeItems1"));
            weighingModeItems2.Items.Clear();
            weighingModeItems2.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("weighingModeItems2"));
            environmentItems1.Items.Clear();
            environmentItems1.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("environmentItems1"));
            environmentItems2.Items.Clear();
            environmentItems2.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("environmentItems2"));
            repeatabilityItems1.Items.Clear();
            repeatabilityItems1.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("repeatabilityItems1"));
            repeatabilityItems2.Items.Clear();
            repeatabilityItems2.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("repeatabilityItems2"));
            rangeItems1.Items.Clear();
            rangeItems1.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("rangeItems1"));
            rangeItems2.Items.Clear();
            rangeItems2.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("rangeItems2"));
            autoZeroItems1.Items.Clear();
            autoZeroItems1.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("autoZeroItems1"));
            autoZeroItems2.Items.Clear();
            autoZeroItems2.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("autoZeroItems2"));
            asdItems1.Items.Clear();
            asdItems1.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("asdItems1"));
            asdItems2.Items.Clear();
            asdItems2.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("asdItems2"));
            asdItems3.Items.Clear();
            asdItems3.Items.AddRange(LARSII.Language.LanguageHelper.GetItemsInCaption("asdItems3"));
        }
        #endregion

        /// <summary>
        /// Maps a model name to a position in AllAvailableFilters, or to -1 when nothing matches.
        /// It asks the ARM client for the model under a fixed manufacturer. If the model has a
        /// Family, it takes the first exact family match. Otherwise it matches the leading letters
        /// of the model name against the filter families.
        /// </summary>
        private int DetermineBalanceFamily(string typeName)
        {
            Model model = DsmService.Instance.ArmClient.GetModel(typeName, "SYNEREX ALNOLOR");
            // An unknown model is treated as family "Any type". That resolves only if a filter
            // family equals that text exactly, and returns -1 otherwise.
            if (model == null)
            {
                model = new Model();
                model.Family = "Any type";
            }

            // When Family is set but matches no filter, the method returns -1 at once and the
            // letter-prefix path is never tried.
            if (model.Family != null)
            {
                for (int i = 0; i < AllAvailableFilters.Count; i++)
                {
                    if (model.Family == AllAvailableFilters[i].Family)
                    {
                        return i;
                    }
                }
            }
            else
            {
                string stringPart = string.Empty;
                // Takes the first run of ASCII letters that starts at a word boundary. For
                // example, "XP205" gives "XP" and "AB 12" gives "AB". No letters means stringPart
                // stays empty.
                Regex regexChar = new Regex(@"\b[a-zA-Z]+");
                Match matchChar = regexChar.Match(typeName);

                if (matchChar.Success)
                {
                    stringPart = matchChar.Value;
                }

                // The search starts at index 2, so the first two filters are never chosen by
                // letter prefix.
                for (int i = 2; i < AllAvailableFilters.Count; i++)
                {
                    List<string> filterFamilies = new List<string>();
                    // A combined family string is split on '/' into alternatives. For example,
                    // "XP/XS" matches a prefix of either "XP" or "XS". The comparison is exact and
                    // case-sensitive.
                    if (AllAvailableFilters[i].Family.Contains("/"))
                    {
                        string[] splitFamilyString = AllAvailableFilters[i].Family.Split('/');
                        foreach (string family in splitFamilyString)
                        {
                            filterFamilies.Add(family);
                        }
                    }
                    else
                    {
                        filterFamilies.Add(AllAvailableFilters[i].Family);
                    }

                    if (filterFamilies.Contains(stringPart))
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns the index of the first filter whose GodoCode is "90", or -1 when no filter has
        /// it. ProcessGetDataButtonClick uses this as the fallback family.
        /// </summary>
        private int GetIndexForAnyType()
        {
            for (int i = 0; i < AllAvailableFilters.Count; i++)
            {
                if (AllAvailableFilters[i].GodoCode == "90")
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Posts the balance filter settings to the service report. It requires a successful Get
        /// Data since the control was loaded, and PrepareSettingsForOutput must fill the list and
        /// report success. Each failure shows a warning and returns false. Returns true only after
        /// the update call.
        /// </summary>
        public bool AddSettingsToServiceReport()
        {            
            List<string> settingsList = new List<string>();

            // Checked first, so nothing is prepared or posted until a lookup has succeeded.
            if (!getDataSuccessful)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("ID_MSG_CLICKGETDATA"),
                    LARSII.Language.LanguageHelper.LarsII,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!PrepareSettingsForOutput(settingsList))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"),
                    LARSII.Language.LanguageHelper.LarsII,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The list filled by PrepareSettingsForOutput becomes the payload of an Add entry
            // under the balance-filter data ID.
            DataItem dataItem = new DataItem((DataID)DataId.MinweighBalanceFilterSetting, settingsList, DataItemState.Add);
            ServiceReport.Instance.Update(dataItem);

            return true;
        }
    }
}
