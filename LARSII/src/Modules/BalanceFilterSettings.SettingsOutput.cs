/*
 * Builds the list of "label;value" lines that describes the balance setup chosen on this control,
 * and copies the chosen option strings onto currentSettings. PrepareSettingsForOutput takes the
 * Filter at currentSettings.SelectedIndex in AllAvailableFilters and clears both the list and the
 * option fields. It then checks each visible editor in a fixed order, adding one line per entry
 * and stopping with false at the first visible entry that is empty or unselected. Any exception
 * also gives false, so a caller should treat the list and currentSettings as incomplete unless the
 * result is true. Dispose releases the designer components before the base control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LARSII.Modules
{
    public partial class BalanceFilterSettings : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Fills the caller's list and returns true only when every visible required entry has a
        /// value. Each line joins a label and a value with a semicolon, for example "Serial
        /// Number;" followed by the serial text box contents. Lines appear in the order the checks
        /// run below, so a reader of the list that relies on position depends on this order.
        /// </summary>
        private bool PrepareSettingsForOutput(List<String> items)
        {
            try
            {
                // This check runs before the list is cleared, so a false result here leaves the
                // caller's list and currentSettings exactly as they were.
                if (currentSettings.SelectedIndex < 0)
                {
                    return false;
                }

                // The Filter chosen here supplies every option list that the Settings indexes
                // below refer to. Settings.Range, Settings.Readability and the others are
                // positions in these lists, not the values themselves.
                Filter f = this.AllAvailableFilters[currentSettings.SelectedIndex];

                // Clearing the list and the string fields means an option whose editor is hidden
                // ends as an empty string instead of keeping a value from an earlier call. A later
                // false return still leaves these fields cleared or partly filled.
                items.Clear();
                currentSettings.ASD = string.Empty;
                currentSettings.Autozero = string.Empty;
                currentSettings.BalEnvironment = string.Empty;
                currentSettings.BalUnit = string.Empty;
                currentSettings.DeltaDisplayDD = string.Empty;
                currentSettings.Doorway = string.Empty;
                currentSettings.InnerDraftShield = string.Empty;
                currentSettings.IntegrationTime = string.Empty;
                currentSettings.Range = string.Empty;
                currentSettings.Readability = string.Empty;
                currentSettings.ReadabilityD = string.Empty;
                currentSettings.ReadabilityFine = string.Empty;
                currentSettings.Repeatability = string.Empty;
                currentSettings.ScalesPan = string.Empty;
                currentSettings.ShelfDraftShield = string.Empty;
                currentSettings.ValueRelease = string.Empty;
                currentSettings.VibrationAdapter = string.Empty;
                currentSettings.WeighingMode = string.Empty;
                currentSettings.WeighingProcess = string.Empty;
                currentSettings.Notes = string.Empty;

                // The type and serial entries share one rule. A hidden editor is skipped, and a
                // visible editor with empty text ends the method with false. For the three type
                // entries the line written uses the matching Settings property, not the text box;
                // the text box only decides whether the line is added.
                if (this.textEditTerminalType.Visible)
                {
                    if (this.textEditTerminalType.Text.Length > 0)
                    {
                        items.Add("Terminal Type;" + this.Settings.TerminalType);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.textEditBridgeType.Visible)
                {
                    if (this.textEditBridgeType.Text.Length > 0)
                    {
                        items.Add("Bridge Type;" + this.Settings.BridgeType);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.textEditBalance.Visible)
                {
                    if (this.textEditBalance.Text.Length > 0)
                    {
                        items.Add("Balance Type;" + this.Settings.Balance);
                    }
                    else
                    {
                        return false;
                    }
                }

                // From the bridge serial number on, the value written is the text box contents.
                if (this.textEditBridgeSerial.Visible)
                {
                    if (this.textEditBridgeSerial.Text.Length > 0)
                    {
                        items.Add("Bridge Serial Number;" + this.textEditBridgeSerial.Text);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.textEditTerminalSerial.Visible)
                {
                    if (this.textEditTerminalSerial.Text.Length > 0)
                    {
                        items.Add("Terminal Serial Number;" + this.textEditTerminalSerial.Text);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.textEditSerialNumber.Visible)
                {
                    if (this.textEditSerialNumber.Text.Length > 0)
                    {
                        items.Add("Serial Number;" + this.textEditSerialNumber.Text);
                    }
                    else
                    {
                        return false;
                    }
                }

                // Unit is not tied to an editor's visibility, so a null Settings.Unit always ends
                // with false. When it is set, the same string goes both into the list line
                // (through concatenation) and into currentSettings.BalUnit, and the value is
                // echoed to the console.
                if (this.Settings.Unit != null)
                {
                    items.Add("Unit;" + this.Settings.Unit);

                    currentSettings.BalUnit = this.Settings.Unit.ToString();
                    Console.WriteLine("BalUnit : {0}", currentSettings.BalUnit);
                }
                else
                {
                    return false;
                }

                // The option combo boxes from here on share one rule. A hidden box is skipped, and
                // its currentSettings field stays empty. In a visible box, a negative Settings
                // index such as -1 ends with false. Otherwise the index selects an entry of the
                // matching list on f, and that entry's Value goes both into the list line and into
                // the matching currentSettings field. For example, Settings.Range = 2 adds
                // "Range;" followed by f.Ranges[2].Value. An index at or past the end of the list
                // throws, and the catch below turns that into false.
                if (this.comboBoxEditRange.Visible)
                {
                    if (this.Settings.Range >= 0)
                    {
                        items.Add("Range;" + f.Ranges[this.Settings.Range].Value);

                        currentSettings.Range = f.Ranges[this.Settings.Range].Value;
                        Console.WriteLine("Range : {0}", currentSettings.Range);
                    }
                    else
                    {
                        return false;
                    }
                }

                // Readability, Readability d and Readability Fine are three separate selections
                // with three separate lists on the filter, and each is checked on its own.
                if (this.comboBoxEditReadability.Visible)
                {
                    if (this.Settings.Readability >= 0)
                    {
                        items.Add("Readability;" + f.Readabilities[this.Settings.Readability].Value);

                        currentSettings.Readability = f.Readabilities[this.Settings.Readability].Value;
                        Console.WriteLine("Readability : {0}", currentSettings.Readability);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditDeltaDisplayDD.Visible)
                {
                    if (this.Settings.DeltaDisplayDD >= 0)
                    {
                        items.Add("Delta Display DD;" + f.DeltaDisplaysDD[this.Settings.DeltaDisplayDD].Value);

                        currentSettings.DeltaDisplayDD = f.DeltaDisplaysDD[this.Settings.DeltaDisplayDD].Value;
                        Console.WriteLine("DeltaDisplayDD : {0}", currentSettings.DeltaDisplayDD);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditReadabilityD.Visible)
                {
                    if (this.Settings.ReadabilityD >= 0)
                    {
                        items.Add("Readability d;" + f.ReadabilitiesD[this.Settings.ReadabilityD].Value);

                        currentSettings.ReadabilityD = f.ReadabilitiesD[this.Settings.ReadabilityD].Value;
                        Console.WriteLine("ReadabilityD : {0}", currentSettings.ReadabilityD);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditReadabilityFine.Visible)
                {
                    if (this.Settings.ReadabilityFine >= 0)
                    {
                        items.Add("Readability Fine;" + f.ReadabilitiesFine[this.Settings.ReadabilityFine].Value);

                        currentSettings.ReadabilityFine = f.ReadabilitiesFine[this.Settings.ReadabilityFine].Value;
                        Console.WriteLine("ReadabilityFine : {0}", currentSettings.ReadabilityFine);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditWeighingMode.Visible)
                {
                    if (this.Settings.WeighingMode >= 0)
                    {
                        items.Add("Weighing Mode;" + f.WeighingModes[this.Settings.WeighingMode].Value);

                        currentSettings.WeighingMode = f.WeighingModes[this.Settings.WeighingMode].Value;
                        Console.WriteLine("WeighingMode : {0}", currentSettings.WeighingMode);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditWeighingProcess.Visible)
                {
                    if (this.Settings.WeighingProcess >= 0)
                    {
                        items.Add("Weighing Process;" + f.WeighingProcesses[this.Settings.WeighingProcess].Value);

                        currentSettings.WeighingProcess = f.WeighingProcesses[this.Settings.WeighingProcess].Value;
                        Console.WriteLine("WeighingProcess : {0}", currentSettings.WeighingProcess);
                    }
                    else
                    {
                        return false;
                    }
                }

                // The list label here is "Environment", while the value is stored in
                // currentSettings.BalEnvironment and read from f.BalEnvironments.
                if (this.comboBoxEditEnvironment.Visible)
                {
                    if (this.Settings.Environment >= 0)
                    {
                        items.Add("Environment;" + f.BalEnvironments[this.Settings.Environment].Value);

                        currentSettings.BalEnvironment = f.BalEnvironments[this.Settings.Environment].Value;
                        Console.WriteLine("BalEnvironment : {0}", currentSettings.BalEnvironment);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditValueRelease.Visible)
                {
                    if (this.Settings.ValueRelease >= 0)
                    {
                        items.Add("Value Release;" + f.ValueReleases[this.Settings.ValueRelease].Value);

                        currentSettings.ValueRelease = f.ValueReleases[this.Settings.ValueRelease].Value;
                        Console.WriteLine("ValueRelease : {0}", currentSettings.ValueRelease);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditASD.Visible)
                {
                    if (this.Settings.ASD >= 0)
                    {
                        items.Add("ASD;" + f.ASDs[this.Settings.ASD].Value);

                        currentSettings.ASD = f.ASDs[this.Settings.ASD].Value;
                        Console.WriteLine("ASD : {0}", currentSettings.ASD);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditIntegrationTime.Visible)
                {
                    if (this.Settings.IntegrationTime >= 0)
                    {
                        items.Add("Integration Time;" + f.IntegrationTimes[this.Settings.IntegrationTime].Value);

                        currentSettings.IntegrationTime = f.IntegrationTimes[this.Settings.IntegrationTime].Value;
                        Console.WriteLine("IntegrationTime : {0}", currentSettings.IntegrationTime);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditRepeatability.Visible)
                {
                    if (this.Settings.Repeatability >= 0)
                    {
                        items.Add("Repeatability;" + f.Repeatabilities[this.Settings.Repeatability].Value);

                        currentSettings.Repeatability = f.Repeatabilities[this.Settings.Repeatability].Value;
                        Console.WriteLine("Repeatability : {0}", currentSettings.Repeatability);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditVibrationAdapter.Visible)
                {
                    if (this.Settings.VibrationAdapter >= 0)
                    {
                        items.Add("Vibration Adapter;" + f.VibrationAdapters[this.Settings.VibrationAdapter].Value);

                        currentSettings.VibrationAdapter = f.VibrationAdapters[this.Settings.VibrationAdapter].Value;
                        Console.WriteLine("VibrationAdapter : {0}", currentSettings.VibrationAdapter);
                    }
                    else
                    {
                        return false;
                    }
                }

                // The Settings property is AutoZero, but the filter list is Autozeroes and the
                // label and currentSettings field are "Autozero". The three spellings must stay
                // paired as shown.
                if (this.comboBoxEditAutoZero.Visible)
                {
                    if (this.Settings.AutoZero >= 0)
                    {
                        items.Add("Autozero;" + f.Autozeroes[this.Settings.AutoZero].Value);

                        currentSettings.Autozero = f.Autozeroes[this.Settings.AutoZero].Value;
                        Console.WriteLine("Autozero : {0}", currentSettings.Autozero);
                    }
                    else
                    {
                        return false;
                    }
                }

                // Settings.DoorWay indexes f.Doorways, and the result is stored in
                // currentSettings.Doorway.
                if (this.comboBoxEditDoorway.Visible)
                {
                    if (this.Settings.DoorWay >= 0)
                    {
                        items.Add("Doorway;" + f.Doorways[this.Settings.DoorWay].Value);

                        currentSettings.Doorway = f.Doorways[this.Settings.DoorWay].Value;
                        Console.WriteLine("Doorway : {0}", currentSettings.Doorway);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditInnerDraftShield.Visible)
                {
                    if (this.Settings.InnerDraftShield >= 0)
                    {
                        items.Add("Inner Draft Shield;" + f.InnerDraftShields[this.Settings.InnerDraftShield].Value);

                        currentSettings.InnerDraftShield = f.InnerDraftShields[this.Settings.InnerDraftShield].Value;
                        Console.WriteLine("InnerDraftShield : {0}", currentSettings.InnerDraftShield);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditShelfDraftShield.Visible)
                {
                    if (this.Settings.ShelfDraftShield >= 0)
                    {
                        items.Add("Shelf Draft Shield;" + f.ShelfDraftShields[this.Settings.ShelfDraftShield].Value);

                        currentSettings.ShelfDraftShield = f.ShelfDraftShields[this.Settings.ShelfDraftShield].Value;
                        Console.WriteLine("ShelfDraftShield : {0}", currentSettings.ShelfDraftShield);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (this.comboBoxEditScalesPan.Visible)
                {
                    if (this.Settings.ScalesPan >= 0)
                    {
                        items.Add("Scales Pan;" + f.ScalesPans[this.Settings.ScalesPan].Value);

                        currentSettings.ScalesPan = f.ScalesPans[this.Settings.ScalesPan].Value;
                        Console.WriteLine("ScalesPan : {0}", currentSettings.ScalesPan);
                    }
                    else
                    {
                        return false;
                    }
                }

                // Unlike the other entries, the notes line is added even when the memo text is
                // empty, so a visible memo box never causes a false return. Its label is "Memo".
                if (this.memoEditNotes.Visible)
                {
                    items.Add("Memo;" + this.memoEditNotes.Text);
                }
            }
            catch
            {
                // Any exception in the body lands here and gives false. This covers an index
                // outside a filter list, a SelectedIndex past the end of AllAvailableFilters, or a
                // missing list on the filter. By then the list and currentSettings may already
                // hold some of the new values.
                return false;
            }
            // Reached only when every visible entry passed its check, so the list holds one line
            // per visible entry, plus the unit line.
            return true;

        }


        private void checkButtonSettingsUnlock_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Follows the usual Control dispose pattern. The designer-owned components are released
        /// only on an explicit dispose and not from a finalizer, and the base call always runs so
        /// the DevExpress user control releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
