/*
 * Lays out, enables and validates the controls of a settings module for tare and minimum-weight
 * tests, and filters what may be typed into its numeric fields. The controls specific to a balance
 * family come from the family combo box: its selected item is an ObjectCollection whose
 * BaseControl[] entries are shown, laid out, enabled and checked here. IsOKToLock runs one fixed
 * chain of checks against the shared Settings object, from method name, balance and identification
 * through device data, unit, linearity, weight set, each tare group, smallest net weights and the
 * family combos. On the first failure it shows a warning, switches xtraTabSettings to the page
 * holding the bad field, focuses that field and returns false. The smaller tare validators, the
 * keystroke filter and the binding helper each work alone and return or attach their result
 * without calling one another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using LARSII.Language;
using PRIRONOR.Lars.Usp41Certificate;

namespace LARSII.Modules
{
    public partial class USP41TareSettings : LarsModuleBase
    {
        /// <summary>
        /// Toggles the balance configuration page controls.
        /// </summary>
        /// <param name="controlList">The control list.</param>
        /// <param name="visibleState">if set to <c>true</c> [visible state].</param>
        protected virtual void ToggleBalanceConfigurationPageControls(BaseControl[] controlList, bool visibleState)
        {
            // With no list there is nothing to move or show, so the method leaves every control as
            // it is.
            if (controlList == null)
            {
                return;
            }

            // Family controls are laid out two per row, starting one 27-pixel row below the
            // manufacturer field; with the manufacturer at Y=100 the first pair lands at 127 and
            // the second pair at 154.
            int newPointY = textEditManufacturer.Location.Y + 27;
            // Starts true so that the first flip below makes it false, which keeps the first two
            // controls on the same row.
            bool nextRow = true;

            foreach (BaseControl control in controlList)
            {
                // Update the selectedIndex for the combo boxes
                if (visibleState)
                {
                    // The exact type test matches ComboBoxEdit itself and no subclass; the family
                    // selector and read-only boxes keep their selection, while the others are
                    // cleared to -1 so the user must choose again, which IsOKToLock later demands
                    // through SelectedIndex >= 0.
                    if (control.GetType().Equals(typeof(ComboBoxEdit)) && control.Name != "comboBoxEditBalanceFamily" && !(control as ComboBoxEdit).Properties.ReadOnly)
                    {
                        (control as ComboBoxEdit).SelectedIndex = -1;
                        FormControlWriteValue(control, "SelectedIndex");
                    }

                    // Only shown controls are moved and their X position is kept; hidden controls
                    // keep their last location.
                    control.Location = new Point(control.Location.X, newPointY);

                    // The assignment flips nextRow and then tests the new value: the first control
                    // turns it false and stays on the row, the second turns it true and moves Y
                    // down by one row.
                    if (nextRow = !nextRow)
                    {
                        newPointY += 27;
                    }
                }

                // Visibility is set for every control, including those skipped by the combo reset
                // above.
                control.Visible = visibleState;
            }
        }

        /// <summary>
        /// Toggles the tare tabs state.
        /// </summary>
        protected void ToggleTareTabsState()
        {
            // SelectedIndex is zero-based, so index 0 means one tare and enables only the first
            // group; with no selection (-1) the count is 0 and all three groups are disabled.
            int numTares = comboBoxEditNumberOfTares.SelectedIndex + 1;
            groupBoxTare1.Enabled = numTares >= 1;
            groupBoxTare2.Enabled = numTares >= 2;
            groupBoxTare3.Enabled = numTares >= 3;
        }

        /// <summary>
        /// Toggles the accuracy test tabs.
        /// </summary>
        protected void ToggleAccuracyTestTabs()
        {
        }

        /// <summary>
        /// Determines whether [is OK to lock].
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsOKToLock()
        {
            // Checks run in a fixed order, and each failure returns at once after its warning, tab
            // switch and focus, so the user is told about only one problem at a time. Only the
            // final family check lets a false value fall through to the closing message.
            bool OKToLock = true;

            // check that the method name is not unknown
            OKToLock &= textEditMethodName.Text != string.Empty;
            if (!OKToLock)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textEditMethodName.Focus();
                return OKToLock;
            }

            // check that the Balance serial number is valid
            textEditBalance.Text = Settings.Balance;
            // The field is refreshed from Settings first, so the control and the test both read
            // the stored balance value.
            OKToLock &= textEditBalance.Text != string.Empty;
            if (!OKToLock)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_M_SET_BALSNRNOTSET"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Both branches focus the balance field; the tab is changed only when a different
                // page is showing.
                if (xtraTabSettings.SelectedTabPage != settingsTabBalanceConfiguration)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                    textEditBalance.Focus();
                }
                else
                {
                    textEditBalance.Focus();
                }

                return OKToLock;
            }

            // The Identification Page checks
            textEditSerialNumber.Text = Settings.Serial;
            textEditTerminalSerial.Text = Settings.TerminalSerial;
            textEditBridgeSerial.Text = Settings.BridgeSerial;
            textEditTerminalType.Text = Settings.TerminalType;
            textEditBridgeType.Text = Settings.BridgeType;
            textEditManufacturer.Text = Settings.Manufacturer;

            // For the XS_XP_Analytical family all four fields (bridge serial and type, terminal
            // serial and type) must be filled. For any other family one of the general, bridge or
            // terminal serial numbers is enough. The fields tested here were just refreshed from
            // Settings.
            if (Settings.BalanceFamily == (int)BalanceFamily.XS_XP_Analytical)
            {
                OKToLock &= textEditBridgeSerial.Text != string.Empty
                    && textEditBridgeType.Text != string.Empty
                    && textEditTerminalSerial.Text != string.Empty
                    && textEditTerminalType.Text != string.Empty;
            }
            else
            {
                OKToLock &= textEditSerialNumber.Text != string.Empty
                    || textEditBridgeSerial.Text != string.Empty
                    || textEditTerminalSerial.Text != string.Empty;
            }

            if (!OKToLock)
            {
                // Uses the same caption as the balance check, and focus goes to the general serial
                // field for every family.
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_M_SET_BALSNRNOTSET"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                if (xtraTabSettings.SelectedTabPage != settingsTabBalanceConfiguration)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                    textEditSerialNumber.Focus();
                }
                else
                {
                    textEditSerialNumber.Focus();
                }

                return OKToLock;
            }

            // Without valid balance data read from the device the user is sent to the Get Data
            // button; this returns false directly instead of going through OKToLock.
            if (!Settings.MinWeighBalanceData.Valid)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_GETDATATOVERIFYDEVICE"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                btnGetData.Focus();
                return false;
            }

            // The device unit and the test unit are compared by their string forms and must match
            // exactly.
            if (Settings.Device.DeviceConfigurationWeighingData.UnitOfMeasure.ToString() != Settings.Unit.ToString())
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("testunitmustbesametodsmunit"), LanguageHelper.LarsII,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

                xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                comboBoxEditUnit.Focus();

                return false;
            }

            // Check if Linearity was checked and test points are valid
            if (Settings.DoLinearity)
            {
                // Only tested when linearity is selected; a point count of 0 or 1 fails. The combo
                // is enabled before it is focused so that it can take the focus.
                OKToLock &= Settings.LinearityPoints > 1;
                if (!OKToLock)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_LINEARITY2TO10POINTSONLY"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    xtraTabSettings.SelectedTabPage = settingsTabTestParameters;
                    comboBoxEditLinearityTestPoints.Enabled = true;
                    comboBoxEditLinearityTestPoints.Focus();
                    return OKToLock;
                }
            }

            // An empty weight set number stops the lock and sends the user to the weight set
            // combo.
            OKToLock &= Settings.WeightSetNumber != string.Empty;
            if (!OKToLock)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_WS_SELECTWEIGHTSET"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                xtraTabSettings.SelectedTabPage = settingsTabTestParameters;
                comboBoxEditWeightSet.Focus();

                return OKToLock;
            }

            // Tare and Minimum Net Weight test preparation operations
            decimal maxCapacity = Settings.GetMaximumCapacity();

            // NumberOfTares is zero-based like the tare combo index, so 0 means one tare and this
            // first block runs whenever the count is not negative. For each tare group the tare
            // must be at least 0, the min weigh value must be above 0, and their sum must not
            // exceed the maximum capacity.
            if (Settings.NumberOfTares >= 0)
            {
                // Check that the tare1 is not less than zero
                OKToLock &= Settings.TareValue1 >= 0;
                if (!OKToLock)
                {
                    // The unit text is appended to the caption, so the message ends with the
                    // current test unit.
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TARECANNOTBELESSTHANZERO") + Settings.Unit.ToString(), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    textEditTare1Tare.Focus();

                    return OKToLock;
                }

                OKToLock &= Settings.MinWeighValue1 > 0;
                if (!OKToLock)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_MINWEIGHTCANNOTBEZERO") + Settings.Unit.ToString(), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    textEditTare1MinWeight.Focus();

                    return OKToLock;
                }
                // Check that the sum of tare1 and min weight 1 is not greater than scale full capacity
                OKToLock &= Settings.TareValue1 + Settings.MinWeighValue1 <= (double)maxCapacity;
                // With a maximum capacity of 220, a tare of 200 and a min weigh value of 25 give
                // 225, which fails; a min weigh value of 20 gives exactly 220 and passes.
                if (!OKToLock)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TAREPLUSMINWEIGHTMAXLOAD"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    textEditTare1MinWeight.Focus();
                    return OKToLock;
                }
            }

            // The second group adds a strict order rule: tare1 must be below tare2, so equal
            // values fail.
            if (Settings.NumberOfTares >= 1)
            {
                // Check that the tare2 is not less than zero
                OKToLock &= Settings.TareValue2 >= 0;
                if (!OKToLock)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TARECANNOTBELESSTHANZERO") + Settings.Unit.ToString(), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    textEditTare2Tare.Focus();

                    return OKToLock;
                }

                // Check that the min weigh value 2 is greater than zero
                OKToLock &= Settings.MinWeighValue2 > 0;
                if (!OKToLock)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_MINWEIGHTCANNOTBEZERO") + Settings.Unit.ToString(), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    textEditTare2MinWeight.Focus();

                    return OKToLock;
                }
                // Check that tare1 is less than tare2
                OKToLock &= Settings.TareValue1 < Settings.TareValue2;
                // Focus goes to the second tare field, the later value of the pair that broke the
                // order.
                if (!OKToLock)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_RULETARE1LESSTHANTARE2"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    textEditTare2Tare.Focus();

                    return OKToLock;
                }
                // Check that the sum of tare2 and min weight 2 is not greater than scale full capacity
                OKToLock &= Settings.TareValue2 + Settings.MinWeighValue2 <= (double)maxCapacity;
                if (!OKToLock)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TAREPLUSMINWEIGHTMAXLOAD"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    textEditTare2MinWeight.Focus();
                    return OKToLock;
                }
            }

            // The third group checks the whole chain tare1 < tare2 < tare3 again, so one message
            // covers both comparisons.
            if (Settings.NumberOfTares >= 2)
            {
                // Check that the tare3 is not less than zero
                OKToLock &= Settings.TareValue3 >= 0;
                if (!OKToLock)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TARECANNOTBELESSTHANZERO") + Settings.Unit.ToString(), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    textEditTare3Tare.Focus();

                    return OKToLock;
                }

                // Check that the min weigh value 3 is greater than zero
                OKToLock &= Settings.MinWeighValue3 > 0;
                if (!OKToLock)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_MINWEIGHTCANNOTBEZERO") + Settings.Unit.ToString(), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    textEditTare3MinWeight.Focus();

                    return OKToLock;
                }

                // Check that tare1 is less than tare2 and tare2 should be less than tare3
                OKToLock &= Settings.TareValue1 < Settings.TareValue2 && Settings.TareValue2 < Settings.TareValue3;
                if (!OKToLock)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_RULETARE1LTTARE2LTTARE3"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    textEditTare3Tare.Focus();
                    return OKToLock;
                }
                // Check that the sum of tare3 and min weight 3 is not greater than scale full capacity
                OKToLock &= Settings.TareValue3 + Settings.MinWeighValue3 <= (double)maxCapacity;
                if (!OKToLock)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TAREPLUSMINWEIGHTMAXLOAD"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    textEditTare3MinWeight.Focus();
                    return OKToLock;
                }
            }

            // Smallest net weight test to see if it is valid
            string tare1 = string.Empty, tare2 = string.Empty, tare3 = string.Empty;
            // Unlike the checks above, these smallest net weight checks do not stop at the first
            // failure: each failing group adds its label, and one combined message lists them all.
            // A value fails when it is 0 or less, or above the maximum capacity.
            if (Settings.NumberOfTares >= 0)
            {
                if (Settings.SmallestNetWeight1 <= 0 || Settings.SmallestNetWeight1 > (double)Settings.GetMaximumCapacity())
                {
                    tare1 = "Tare1, ";
                }
            }
            if (Settings.NumberOfTares >= 1)
            {
                if (Settings.SmallestNetWeight2 <= 0 || Settings.SmallestNetWeight2 > (double)Settings.GetMaximumCapacity())
                {
                    tare2 = "Tare2, ";
                }
            }
            if (Settings.NumberOfTares >= 2)
            {
                if (Settings.SmallestNetWeight3 <= 0 || Settings.SmallestNetWeight3 > (double)Settings.GetMaximumCapacity())
                {
                    tare3 = "Tare3, ";
                }
            }
            if (tare1.Length > 0 || tare2.Length > 0 || tare3.Length > 0)
            {
                // With NumberOfTares 2 and only SmallestNetWeight2 at 0, the text reads "For
                // Tare2, " followed by a blank line and the caption. This path shows an
                // Information icon and changes neither tab nor focus.
                string msg = string.Format("For {0}{1}{2}\r\n", tare1, tare2, tare3);
                msg += "\r\n" + LanguageHelper.GetCaption("ID_MSG_SMALLESTNETWEIGHTNVALID");
                XtraMessageBox.Show(this, msg, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Each balance family item holds its own control arrays; every enabled combo box in
            // them must have a selection before locking. With no family selected there is no
            // collection, and locking is refused.
            ObjectCollection controlCollection = comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;
            // Without a selected family there is no collection; OKToLock becomes false and is
            // reported by the closing message below.
            if (controlCollection == null)
                OKToLock = false;
            else
            foreach (object item in controlCollection.Items)
            {
                // Only items whose type is exactly BaseControl[] are examined; any other item in
                // the collection is skipped.
                Type type = item.GetType();
                if (type.Equals(typeof(BaseControl[])))
                {
                    BaseControl[] controlList = item as BaseControl[];
                    foreach (BaseControl control in controlList)
                    {
                        // The as-cast also matches subclasses of ComboBoxEdit. SelectedIndex is
                        // read from every combo found, with no test of Enabled or ReadOnly.
                        ComboBoxEdit comboControl = control as ComboBoxEdit;
                        if (comboControl != null)
                        {
                            OKToLock &= comboControl.SelectedIndex >= 0;
                            if (!OKToLock)
                            {
                                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                                comboControl.Focus();
                                return OKToLock;
                            }
                        }
                    }
                }
            }

            // By this point a false value can only come from a missing family collection, because
            // every other failure has already returned.
            if (!OKToLock)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // True here means every check in the chain passed.
            return OKToLock;
        }

        /// <summary>
        /// Enables the test parameters page controls.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        private void EnableTestParametersPageControls(bool enabled)
        {
            checkEditEccentricity.Enabled = enabled;
            checkEditLinearity.Enabled = enabled;
            // The linearity points combo needs both the page enabled and linearity checked.
            comboBoxEditLinearityTestPoints.Enabled = checkEditLinearity.Checked && enabled;
            comboBoxEditWeightSet.Enabled = enabled;
            checkEditUseCMV.Enabled = enabled;
            textEditTare1Tare.Enabled = enabled;
            textEditTare1MinWeight.Enabled = enabled;
            textEditTare2Tare.Enabled = enabled;
            textEditTare2MinWeight.Enabled = enabled;
            textEditTare3Tare.Enabled = enabled;
            textEditTare3MinWeight.Enabled = enabled;
            textEditTare1TargetSmallest.Enabled = enabled;
            textEditTare2TargetSmallest.Enabled = enabled;
            textEditTare3TargetSmallest.Enabled = enabled;
            comboBoxEditNumberOfTares.Enabled = enabled;

            // The vessel check box follows only whether the tare value is non-zero, not the
            // enabled flag; the vessel ID and description also need that box checked.
            checkEditTareVesselUsed1.Enabled = Settings.TareValue1 != 0;
            textEditTareVesselID1.Enabled = checkEditTareVesselUsed1.Checked && enabled;
            textEditTareVesselDesc1.Enabled = checkEditTareVesselUsed1.Checked && enabled;

            // Vessel controls for tares 2 and 3 are updated only when those tares exist; otherwise
            // they keep their previous state.
            if (Settings.NumberOfTares > 0)
            {
                checkEditTareVesselUsed2.Enabled = Settings.TareValue2 != 0;
                textEditTareVesselID2.Enabled = checkEditTareVesselUsed2.Checked && enabled;
                textEditTareVesselDesc2.Enabled = checkEditTareVesselUsed2.Checked && enabled;
            }
            if (Settings.NumberOfTares > 1)
            {
                checkEditTareVesselUsed3.Enabled = Settings.TareValue3 != 0;
                textEditTareVesselID3.Enabled = checkEditTareVesselUsed3.Checked && enabled;
                textEditTareVesselDesc3.Enabled = checkEditTareVesselUsed3.Checked && enabled;
            }

            // This overrides the earlier assignment, so the CMV check box ends up enabled exactly
            // when the weight set's class string is not "E2", whatever the enabled flag says.
            checkEditUseCMV.Enabled = TestWeight.GetClass(Settings.WeightSetNumber) != "E2";

            textEditMethodName.Enabled = enabled;
            comboBoxEditAsLeftAsFound.Enabled = enabled;
            
            // Reset the cotrols based on the scale type
            if (comboBoxEditBalanceFamily.SelectedIndex == 12)
            {
                // Runs after every other assignment so the settings it makes are not overwritten
                // by the lines above.
                this.UpdateModuleForMarcoPoloPlus();
            }
        }

        /// <summary>
        /// Enables or disables the balance configuration page. Which identification fields are
        /// affected depends on the family, in line with the rule IsOKToLock applies to them.
        /// </summary>
        protected virtual void EnableBalanceConfigurationPageControls(bool enabled)
        {
            textEditBalance.Enabled = enabled;
            textEditManufacturer.Enabled = enabled;
            textEditTerminalAssetNumber.Enabled = enabled;
            textEditTerminalModel.Enabled = enabled;
            textEditTerminalSerialNumber.Enabled = enabled;

            // Fields that belong to the other branch keep whatever state they had before.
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

            // Family-specific combos are toggled only when a family is selected, and only when
            // they are exactly of type ComboBoxEdit and not read-only.
            ObjectCollection controlCollection = comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;
            if (controlCollection != null)
            {
                foreach (object item in controlCollection.Items)
                {
                    Type type = item.GetType();
                    if (type.Equals(typeof(BaseControl[])))
                    {
                        BaseControl[] controlList = item as BaseControl[];
                        foreach (BaseControl control in controlList)
                        {
                            Type controlType = control.GetType();
                            if (controlType.Equals(typeof(ComboBoxEdit)) && !(control as ComboBoxEdit).Properties.ReadOnly)
                            {
                                (control as ComboBoxEdit).Enabled = enabled;
                            }
                        }
                    }
                }

                // Set after the family loop, so for the AJ_PJ and AE families the unit combo stays
                // disabled even when the page is enabled.
                if (enabled)
                {
                    if (Settings.BalanceFamily == (int)BalanceFamily.AJ_PJ ||
                        Settings.BalanceFamily == (int)BalanceFamily.AE)
                    {
                        comboBoxEditUnit.Enabled = false;
                    }
                }

                // The Get Data button is toggled only when a family is selected; otherwise it
                // keeps its previous state.
                btnGetData.Enabled = enabled;
            }
        }

        /// <summary>
        /// Checks that the tare values are in ascending order.
        /// </summary>
        /// <returns></returns>
        public bool IsTareValuesValid()
        {
            // Checks only adjacent pairs in which both tares are above 0, so zero tares are
            // skipped; tare1=10 with tare2=5 fails and focuses tare2, while tare1=10 with tare2=0
            // passes. The tare2/tare3 pair is tested only when the first pair passes and
            // NumberOfTares is exactly 2.
            bool tareValuesValid = true;
            TextEdit tareEditControl = null;

            if (Settings.NumberOfTares >= 1)
            {
                if (Settings.TareValue1 > 0 && Settings.TareValue2 > 0 && Settings.TareValue2 <= Settings.TareValue1)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    tareEditControl = textEditTare2Tare;
                    tareValuesValid = false;
                }
                else if (Settings.NumberOfTares == 2 && Settings.TareValue2 > 0 && Settings.TareValue3 > 0 && Settings.TareValue3 <= Settings.TareValue2)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    tareEditControl = textEditTare3Tare;
                    tareValuesValid = false;
                }
            }

            if (!tareValuesValid)
            {
                // tareEditControl is always set on each path that marks the values invalid, so
                // focusing it here is safe.
                tareEditControl.Focus();
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDS_M_S_ERROR_BIG"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return tareValuesValid;
        }

        /// <summary>
        /// Minimums the value for min weigh.
        /// </summary>
        /// <param name="tareGroup">The tare group.</param>
        /// <returns>Min weigh test weight based on range type.</returns>
        private double MinimumValueForMinWeigh(USP41TareGroup tareGroup)
        {
            // For any test type other than Repeatability the minimum is 0.
            double minWeigh = 0;

            if (Settings.TestType == (int)USP41TestType.Repeatability)
            {
                minWeigh = Settings.GetPoint41dBasedOnRangeType(tareGroup);
            }

            return minWeigh;
        }


        /// <summary>
        /// Is the value of the min weigh test weight valid.
        /// </summary>
        /// <param name="tareGroup">The tare group.</param>
        /// <returns>True if the value is valid, otherwise false.</returns>
        public bool IsTareMinWeighValueValid(USP41TareGroup tareGroup)
        {
            // One tare group is checked in three cases. A negative tare flags the tare field.
            // Under Repeatability, a min weigh value below the computed minimum flags the min
            // weigh field. Under any other test type, a min weigh value of exactly 0 is rejected
            // at once with its own message. Tare2 and Tare1 select their own edits, and any other
            // group selects the Tare3 edits.
            bool isValid = true;
            double minimumValue = 0;
            TextEdit textEdit = null;

            if (Settings.GetTareValue(tareGroup) < 0)
            {
                textEdit = tareGroup == USP41TareGroup.Tare2 ? textEditTare2Tare :
                    tareGroup == USP41TareGroup.Tare1 ? textEditTare1Tare : textEditTare3Tare;
            }
            else if (Settings.TestType == (int)USP41TestType.Repeatability)
            {
                if (Settings.GetMinWeighValue(tareGroup) < MinimumValueForMinWeigh(tareGroup))
                {
                    minimumValue = MinimumValueForMinWeigh(tareGroup);
                    textEdit = tareGroup == USP41TareGroup.Tare2 ? textEditTare2MinWeight :
                        tareGroup == USP41TareGroup.Tare1 ? textEditTare1MinWeight : textEditTare3MinWeight;
                }
            }
            else
            {
                if (Settings.GetMinWeighValue(tareGroup) == 0)
                {
                    // Only this branch switches to the test page before focusing; the shared path
                    // below does not change the tab.
                    xtraTabSettings.SelectedTabPage = settingsTabTest;

                    textEdit = tareGroup == USP41TareGroup.Tare2 ? textEditTare2MinWeight :
                        tareGroup == USP41TareGroup.Tare1 ? textEditTare1MinWeight : textEditTare3MinWeight;

                    textEdit.Focus();

                    XtraMessageBox.Show(this,
                          string.Format("Invalid input."),
                          LanguageHelper.LarsII,
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Warning);

                    return false;
                }
            }

            // Used by the negative-tare and Repeatability cases. The caption is formatted with
            // minimumValue, which stays 0 in the negative-tare case.
            if (textEdit != null)
            {
                textEdit.Focus();
                XtraMessageBox.Show(this,
                      string.Format(LanguageHelper.GetCaption("ID_MSG_INVALIDTESTWEIGHTVALUE"),
                      Statistics.FloatingPointToString(minimumValue)),
                      LanguageHelper.LarsII,
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Warning);

                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Determines whether [is decimal char input valid] [the specified char input].
        /// The char input is also validated to be appropriate with the decimal and groupseparator symbols
        /// </summary>
        /// <param name="charInput">The char input.</param>
        /// <param name="currentText">The current text.</param>
        /// <param name="selectionStart">The selection start.</param>
        /// <param name="selectionLength">Length of the selection.</param>
        /// <param name="selectedText">The selected text.</param>
        /// <returns>
        ///   <c>true</c> if [is decimal char input valid] [the specified char input]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsDecimalCharInputValid(char charInput, string currentText, int selectionStart, int selectionLength, string selectedText)
        {
            // Get the decimal seperator from the number format list
            char decimaSeparator = PRIRONOR.DevicePackage.Kernel.Utilities.NumberFormat.NumberDecimalSeparator[0];
            // Only the first character of each separator string is used, and the group separator
            // is taken from the currency setting.
            char groupSeparator = PRIRONOR.DevicePackage.Kernel.Utilities.NumberFormat.CurrencyGroupSeparator[0];

            // Remove the grouping separators for validity checks, moving the selection to match
            int separatorsBefore = currentText.Substring(0, selectionStart).Split(groupSeparator).Length - 1;
            int separatorsSelected = currentText.Substring(selectionStart, selectionLength).Split(groupSeparator).Length - 1;
            currentText = currentText.Replace(groupSeparator.ToString(), string.Empty);
            selectionStart -= separatorsBefore;
            selectionLength -= separatorsSelected;

            // Backspace is always allowed, before any content check.
            if (charInput == '\b')
            {
                // backspace
                return true;
            }
            else if ((charInput >= '0' && charInput <= '9') ||
                     (charInput == decimaSeparator || charInput == '-'))
            {
                // allows only the numeric characters or the decimal separator characters
                // or the negative operator sign character

                // check that the minus sign does not occur anywhere but at the beginning
                if (charInput == '-' && selectionStart != 0)
                {
                    // The minus sign is accepted only at position 0 of the text without
                    // separators; a second leading minus is rejected by the parse below.
                    return false;
                }

                // remove the deleted characters
                if (selectionLength > 0)
                {
                    // Builds the text as it would look after the keystroke: the selection is
                    // replaced by the typed character.
                    currentText = currentText.Remove(selectionStart, selectionLength);
                }
                currentText = currentText.Insert(selectionStart, charInput.ToString());

                // classic case .25 where the user starts with the decimal separator
                // so we make it 0.25
                if (currentText[0] == decimaSeparator && currentText.Length < 2)
                {
                    // The text holds at least the inserted character, so index 0 exists; a lone
                    // separator such as "." becomes "0." so that it parses.
                    currentText = "0" + currentText;
                }

                // classic case to allow the user to just enter a minus sign instead of -0
                if (currentText[0] == '-' && currentText.Length < 2)
                {
                    // A lone "-" becomes "-0" so that it parses and the user can go on typing.
                    currentText = currentText + "0";
                }

                // All inputs should be valid in the respect of double format
                try
                {
                    // The whole prospective text must parse as a decimal in the shared number
                    // format; for example "1.2.3" fails and the keystroke is rejected.
                    Convert.ToDecimal(currentText, PRIRONOR.DevicePackage.Kernel.Utilities.NumberFormat);
                }
                catch
                {
                    return false;
                }

                // Any other character, including the group separator itself and letters, falls
                // through to the final false.
                return true;
            }

            // If control reaches here it means there is nothing to permit the user input
            return false;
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
            // Only controls whose type is exactly TextEdit get a binding; any other control is
            // left unbound without notice. Only the Format event is handled, before the binding is
            // added to the control.
            if (control.GetType().Equals(typeof(TextEdit)))
            {
                System.Windows.Forms.Binding binding = new System.Windows.Forms.Binding(propertyName, dataSource, dataMember);

                // When the data is written to the control
                binding.Format += new ConvertEventHandler(OnTextEditFormat);


                (control as BaseControl).DataBindings.Add(binding);
            }
        }
    }
}
