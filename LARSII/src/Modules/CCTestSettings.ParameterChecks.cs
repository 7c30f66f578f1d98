/*
 * Validates the parameters typed on the comparator calibration test tabs, switches which editors
 * the user may change, refreshes the translated combo-box texts, and seeds the test settings from
 * the tolerance table. Each CheckParameters method first selects its own tab, then checks its
 * fields in a fixed order and stops at the first failure with a message and focus on that field.
 * The enable methods and the loader read the shared Settings object and ToleranceTable.Instance.
 * The sensitivity conventional-weight field depends on the same WeightClass "*" rule in the
 * checks, the enable logic and the loader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using LARSII.Language;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;

namespace LARSII.Modules
{
    public partial class CCTestSettings : LarsModuleBase
    {
        #region Check Parameters

        /// <summary>
        /// Serves both the ABA and the Combined repeatability test. It checks the nominal weight,
        /// the stabilization time, the ABA target (ABA or Combined), the absolute target (Combined
        /// only) and the number of weighings, and returns true only if all of them pass.
        /// </summary>
        private bool CheckParametersRepeatabilityABA()
        {
            // Any DoRepeatability value other than ABA gets the "Combined" label, so it is used
            // only in message text.
            string TestName = Settings.DoRepeatability == (int)RepeatabilityType.ABA
                ? "Repeatability ABA"
                : "Repeatability Combined";
            double tmpDouble = 0;
            int tmpInt = 0;
            bool bNoProblemFound = true;

            // The tab is selected before any message so that the editor receiving focus after a
            // failure is on the visible page.
            xtraTabSettings.SelectedTabPage = settingsTabRepeatability;

            // The 1e-012 threshold rejects zero and negative values: "0" or "-2" fails, "0.5"
            // passes; text that is not a number fails TryParse.
            if (!double.TryParse(wcNominalWeighValue.Text, out tmpDouble))
                bNoProblemFound = false;
            else if (tmpDouble < 1e-012)
                bNoProblemFound = false;

            // bNoProblemFound is never reset to true, but every failure returns at once, so it is
            // still true at each later check.
            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(this, "RepeatabilityABA - The nominal weight is invalid", LanguageHelper.LarsII,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                wcNominalWeighValue.Focus();
                return false;
            }

            // Inclusive range 1 to 90: "0" and "91" fail, and "2.5" fails because it must parse as
            // an int.
            if (!int.TryParse(wcStabTimeValue.Text, out tmpInt))
                bNoProblemFound = false;
            else if (tmpInt < 1 || tmpInt > 90)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(this, TestName + " - " + LanguageHelper.GetCaption("IDP_INVALIDSTABTIME"),
                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                wcStabTimeValue.Focus();
                return false;
            }

            // When DoRepeatability is neither ABA nor Combined, the target is not parsed and the
            // flag stays true.
            if (Settings.DoRepeatability == (int)RepeatabilityType.ABA ||
                Settings.DoRepeatability == (int)RepeatabilityType.Combined)
            {
                if (!double.TryParse(wcTargetABARepValue.Text, out tmpDouble))
                    bNoProblemFound = false;
                else if (tmpDouble < 1e-012)
                    bNoProblemFound = false;
            }

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(this, TestName + " - The repeatability target is invalid", LanguageHelper.LarsII,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                wcTargetABARepValue.Focus();
                return false;
            }

            // The absolute target is required only for the Combined test, in addition to the ABA
            // target checked above.
            if (Settings.DoRepeatability == (int)RepeatabilityType.Combined)
            {
                if (!double.TryParse(wcTargetAbsRepValue.Text, out tmpDouble))
                    bNoProblemFound = false;
                else if (tmpDouble < 1e-012)
                    bNoProblemFound = false;
            }

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(this, TestName + " - The repeatability target is invalid", LanguageHelper.LarsII,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                wcTargetAbsRepValue.Focus();
                return false;
            }

            // Inclusive range 5 to 10, matching the limits named in the message; "4" or "11"
            // fails.
            if (!int.TryParse(wcNumberOfWeighingsValue.Text, out tmpInt))
                bNoProblemFound = false;
            else if (tmpInt < 5 || tmpInt > 10)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(this,
                    TestName + " - The number of weighings is invalid. Please enter a number from 5-10.",
                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                wcNumberOfWeighingsValue.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the eccentricity test weight, specification and stabilization time, then the
        /// test-pan choice and, when index 0 is chosen, the pan shape. It returns false at the
        /// first failure.
        /// </summary>
        private bool CheckParametersEccentricity()
        {
            double tmpDouble = 0;
            int tmpInt = 0;
            bool bNoProblemFound = true;

            xtraTabSettings.SelectedTabPage = settingsTabEccentricity;

            if (!double.TryParse(EccTestWeightValue.Text, out tmpDouble))
                bNoProblemFound = false;
            else if (tmpDouble < 1e-012)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                // The eccentricity, sensitivity and linearity messages are owned by ParentForm,
                // while the repeatability messages use this control.
                XtraMessageBox.Show(ParentForm, "Eccentricity - " + LanguageHelper.GetCaption("IDS_MSG_ENTERREFWEIGHT"),
                    LanguageHelper.LarsII);
                EccTestWeightValue.Focus();
                return false;
            }

            if (!double.TryParse(EccSpecificationValue.Text, out tmpDouble))
                bNoProblemFound = false;
            else if (tmpDouble < 1e-012)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(ParentForm, "Eccentricity - " + LanguageHelper.GetCaption("IDS_MSG_ENTERSPEC"),
                    LanguageHelper.LarsII);
                EccSpecificationValue.Focus();
                return false;
            }

            // Same 1 to 90 integer range as the repeatability stabilization time.
            if (!int.TryParse(EccStabilizationValue.Text, out tmpInt))
                bNoProblemFound = false;
            else if (tmpInt < 1 || tmpInt > 90)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(ParentForm,
                    "Eccentricity - " + LanguageHelper.GetCaption("IDP_INVALIDSTABTIME"),
                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                EccStabilizationValue.Focus();
                return false;
            }

            // SelectedIndex is negative while no radio item is chosen, so the user must answer
            // either way.
            if (radioGroupTestPanUsed.SelectedIndex < 0)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(ParentForm, "Eccentricity - Please select if a test Pan was used.",
                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                radioGroupTestPanUsed.Focus();
                return false;
            }

            // Check for Test Pan Shape 
            if (radioGroupTestPanUsed.SelectedIndex == 0 && comboBoxEditPanShape.SelectedIndex < 0)
                bNoProblemFound = false;

            // The pan shape is required only when radio index 0 is selected; focus goes back to
            // the radio group, not to the shape combo.
            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(ParentForm, "Eccentricity - Please select the Pan shape used.",
                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                radioGroupTestPanUsed.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the sensitivity nominal weight, the conventional weight (only for "*" weight
        /// classes), the specification and the stabilization time, returning false at the first
        /// failure.
        /// </summary>
        private bool CheckParametersSensitivity()
        {
            double tmpDouble = 0;
            bool bNoProblemFound = true;

            xtraTabSettings.SelectedTabPage = settingsTabSensitivity;

            if (!double.TryParse(tsRefWeightNominalValue.Text, out tmpDouble))
                bNoProblemFound = false;
            else if (tmpDouble < 1e-012)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(ParentForm, "Sensitivity - Invalid Nominal Weight value", LanguageHelper.LarsII);
                tsRefWeightNominalValue.Focus();
                return false;
            }

            // The conventional weight is validated only when the tolerance table's sensitivity
            // weight class contains "*". The same condition enables that field in
            // EnableTestParametersPageControls and LoadTestParametersFromToleranceTable.
            if (ToleranceTable.Instance.ModelParams.Sensitivity.WeightClass.Contains("*"))
            {
                if (!double.TryParse(tsRefWeightConventionalValue.Text, out tmpDouble))
                    bNoProblemFound = false;
                else if (tmpDouble < 1e-012)
                    bNoProblemFound = false;

                if (!bNoProblemFound)
                {
                    XtraMessageBox.Show(ParentForm, "Sensitivity - Invalid Conventional Weight value",
                        LanguageHelper.LarsII);
                    tsRefWeightConventionalValue.Focus();
                    return false;
                }
            }

            if (!double.TryParse(tsSpecificationValue.Text, out tmpDouble))
                bNoProblemFound = false;
            else if (tmpDouble < 1e-012)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(ParentForm, "Sensitivity - Invalid Specification value", LanguageHelper.LarsII);
                tsSpecificationValue.Focus();
                return false;
            }

            // Unlike the repeatability and eccentricity checks, this time is parsed as a double:
            // "2.5" passes, "0" and "90.5" fail, and "90" passes.
            if (!double.TryParse(SenStabilizationValue.Text, out tmpDouble))
                bNoProblemFound = false;
            else if (tmpDouble < 1e-012 || tmpDouble > 90)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(ParentForm, "Sensitivity - Invalid Stabilization time value", LanguageHelper.LarsII);
                SenStabilizationValue.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the linearity test weight for a positive number and then against a window of 10%
        /// to 50% of the balance's first maximum capacity. It then checks the specification and the
        /// stabilization time.
        /// </summary>
        private bool CheckParametersLinearity()
        {
            double tmpDouble = 0;
            bool bNoProblemFound = true;

            xtraTabSettings.SelectedTabPage = settingsTabLinearity;

            if (!double.TryParse(tlTestWeightValue.Text, out tmpDouble))
                bNoProblemFound = false;
            else if (tmpDouble < 1e-012)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(ParentForm, "Linearity - Invalid Test Weight value", LanguageHelper.LarsII);
                tlTestWeightValue.Focus();
                return false;
            }

            // The capacity is built as a Weight in grams and converted to displayUnit, so the
            // bounds are in the same unit as the typed test weight.
            decimal tmpMaxCapacity =
                Settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.MaxCapacity1;
            Weight WMaxCapacity = new Weight(Convert.ToDouble(tmpMaxCapacity), Unit.Gram);
            WMaxCapacity.ChangeToUnit(displayUnit);

            decimal tmpTextEditValue = 0.0M;
            // Worked example: a capacity of 200 g shown in grams gives a minimum of 20 and a
            // maximum of 100, so 150 fails with the maximum-load message and 50 passes.
            decimal tmpMinWeight = Convert.ToDecimal(WMaxCapacity.Value) / 10M;
            decimal tmpMaxWeight = Convert.ToDecimal(WMaxCapacity.Value) / 2M;

            // The text is parsed again as decimal to compare with the decimal bounds. With default
            // number styles decimal parsing rejects exponent notation, so "1e2" passes the double
            // check above but fails here.
            if (!decimal.TryParse(tlTestWeightValue.Text, out tmpTextEditValue))
            {
                XtraMessageBox.Show(ParentForm, "Linearity - Invalid Test Weight value", LanguageHelper.LarsII);
                tlTestWeightValue.Focus();
                return false;
            }

            if (tmpTextEditValue < tmpMinWeight)
            {
                // The message is built from a translated format string with the minimum load and
                // the unit name as its arguments.
                XtraMessageBox.Show(ParentForm,
                    string.Format(LanguageHelper.GetCaption("ID_MSG_MINIMUMLOADIS"), tmpMinWeight,
                        WMaxCapacity.Unit.ToString()), LanguageHelper.LarsII);
                tlTestWeightValue.Focus();
                return false;
            }

            if (tmpTextEditValue > tmpMaxWeight)
            {
                XtraMessageBox.Show(ParentForm,
                    string.Format(LanguageHelper.GetCaption("ID_MSG_MAXIMUMLOADIS"), tmpMaxWeight,
                        WMaxCapacity.Unit.ToString()), LanguageHelper.LarsII);
                tlTestWeightValue.Focus();
                return false;
            }

            if (!double.TryParse(tlSpecificationValue.Text, out tmpDouble))
                bNoProblemFound = false;
            else if (tmpDouble < 1e-012)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(ParentForm, "Linearity - Invalid Specification value", LanguageHelper.LarsII);
                tlSpecificationValue.Focus();
                return false;
            }

            // Same double-based rule as the sensitivity stabilization time: greater than zero and
            // at most 90.
            if (!double.TryParse(LinStabilizationValue.Text, out tmpDouble))
                bNoProblemFound = false;
            else if (tmpDouble < 1e-012 || tmpDouble > 90)
                bNoProblemFound = false;

            if (!bNoProblemFound)
            {
                XtraMessageBox.Show(ParentForm, "Linearity - Invalid Stabilization time value", LanguageHelper.LarsII);
                LinStabilizationValue.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Enables or disables the test-parameter editors on every enabled tab except the balance
        /// configuration tab. It then re-runs the test-pan handler when enabling.
        /// </summary>
        private void EnableTestParametersPageControls(bool enabled)
        {
            foreach (XtraTabPage page in xtraTabSettings.TabPages)
            {
                // Disabled pages are skipped, and the balance configuration page is matched by
                // name without regard to case.
                if (!page.PageEnabled || page.Name.ToUpper().Equals("SETTINGSTABBALANCECONFIGURATION"))
                    continue;

                foreach (Control conScroll in page.Controls)
                {
                    // Only editors placed directly inside an XtraScrollableControl on the page are
                    // reached. Controls placed directly on the page or nested deeper are left as
                    // they are.
                    if (conScroll.GetType() != typeof(XtraScrollableControl))
                        continue;

                    foreach (Control control in conScroll.Controls)
                    {
                        // Exact type comparison means that a class derived from these editor types
                        // is not matched and keeps its state.
                        if (control.GetType() != typeof(TextEdit) &&
                            control.GetType() != typeof(ComboBoxEdit) &&
                            control.GetType() != typeof(CheckEdit) &&
                            control.GetType() != typeof(RadioGroup))
                            continue;

                        // The conventional-weight field is left untouched when no sensitivity
                        // parameters exist. Without a "*" weight class it is forced off even when
                        // enabled is true.
                        if (control.Name == "tsRefWeightConventionalValue")
                        {
                            if (ToleranceTable.Instance.ModelParams.Sensitivity == null)
                                continue;

                            if (ToleranceTable.Instance.ModelParams.Sensitivity.WeightClass.Contains("*"))
                                control.Enabled = enabled;
                            else
                                control.Enabled = false;
                        }
                        else
                            control.Enabled = enabled;
                    }
                }
            }

            // A blanket enable ignores the test-pan selection. Calling the handler with a
            // placeholder sender and args re-applies whatever state it derives from the current
            // selection.
            if (enabled)
                RadioGroupTestPanUsed_SelectedIndexChanged(new object(), new EventArgs());
        }

        /// <summary>
        /// Toggles the balance identification editors and the controls listed for the selected
        /// balance family, then locks the family combo and sets the get-data button.
        /// </summary>
        private void EnableBalanceConfigurationPageControls(bool enabled)
        {
            textEditBalance.Enabled = enabled;
            textEditManufacturer.Enabled = enabled;
            // Terminal and bridge type are toggled only for the ReferenceMonoSensor family; for
            // other families they keep their current state.
            if (Settings.CCOnlineTestResult.ComparatorWeighSettings.BalanceFamily ==
                (int)BalanceFamily.ReferenceMonoSensor)
            {
                textEditTerminalType.Enabled = enabled;
                textEditBridgeType.Enabled = enabled;
            }

            // The selected family item is expected to be an ObjectCollection. If it is not, the
            // method returns here, and the family combo and btnGetData keep their previous state.
            ObjectCollection itemColl = comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;

            if (itemColl == null)
                return;

            foreach (object item in itemColl.Items)
            {
                Type itemType = item.GetType();
                // Only items whose type is exactly BaseControl[] are treated as control lists;
                // other items in the collection are ignored.
                if (!itemType.Equals(typeof(BaseControl[])))
                    continue;

                var controlSet = item as BaseControl[];
                if (controlSet == null)
                    continue;

                foreach (BaseControl ctrl in controlSet)
                {
                    var ctrlType = ctrl.GetType();

                    if (ctrlType.Equals(typeof(ComboBoxEdit)))
                    {
                        // Read-only combos keep their enabled state, so they stay as configured
                        // whatever value enabled has.
                        if (!(ctrl as ComboBoxEdit).Properties.ReadOnly)
                            (ctrl as ComboBoxEdit).Enabled = enabled;
                    }

                    if (ctrlType.Equals(typeof(TextEdit)))
                    {
                        var test = ((TextEdit)ctrl).Name;
                        // Of the text editors in the list, only these two names are toggled; other
                        // text editors are left as they are.
                        if (test == "textEditInstrumentType" || test == "textEditClass")
                            ((TextEdit)ctrl).Enabled = enabled;
                    }
                }
            }

            // Once reached, the family combo is disabled whether enabled is true or false, so the
            // family cannot be changed from here.
            comboBoxEditBalanceFamily.Enabled = false;

            btnGetData.Enabled = enabled;
        }

        /// <summary>
        /// Sets the translated "unknown" text shown by each combo when it has no selection, and
        /// reloads each item list from its language caption.
        /// </summary>
        private void TranslateComboBoxEditItems()
        {
            comboBoxEditRepeatability.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditScalesPanMassComparator.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditDoorway.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditDeltaDisplayDD.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditReadabilityD.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditRange.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditIntegrationTime.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditReadabilityFine.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditASD.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditVibrationAdapter.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditWeighingProcess.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditReadability.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditShelfDraftShield.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditInnerDraftShield.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditAutoZero.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditValueRelease.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditEnvironment.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditWeighingMode.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");
            comboBoxEditBalanceFamily.Properties.NullText = LanguageHelper.GetCaption("staticUnknown");

            // Clearing before AddRange makes a repeated call, such as after a language change,
            // replace the items instead of appending a second copy.
            weighingModeItems1.Items.Clear();
            weighingModeItems1.Items.AddRange(LanguageHelper.GetItemsInCaption("weighingModeItems1"));

            weighingModeItems2.Items.Clear();
            weighingModeItems2.Items.AddRange(LanguageHelper.GetItemsInCaption("weighingModeItems2"));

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

        /// <summary>
        /// Forwards the lock change first, then, if the unlock button is now checked, writes the
        /// weighing parameters for the selected balance family.
        /// </summary>
        private void CheckButtonSettingsLock_CheckedChanged(object sender, EventArgs e)
        {
            OnSettingsLockChanged(sender, e);
            if (checkButtonSettingsUnlock.Checked)
            {
                // The cast relies on the combo's item order matching the BalanceFamily numbering.
                WriteWeighingParameters((BalanceFamily)comboBoxEditBalanceFamily.SelectedIndex);
            }
        }

        /// <summary>
        /// Puts all five test statuses back to Initialize, covering both repeatability variants,
        /// eccentricity, sensitivity and linearity.
        /// </summary>
        private void InitializeTests()
        {
            Settings.RepeatabilityABATestStatus = CCTestStatus.Initialize;
            Settings.RepeatabilityCombinedTestStatus = CCTestStatus.Initialize;
            Settings.EccentricityTestStatus = CCTestStatus.Initialize;
            Settings.SensitivityTestStatus = CCTestStatus.Initialize;
            Settings.LinearityTestStatus = CCTestStatus.Initialize;
        }

        /// <summary>
        /// Resets every test setting to a default, then overwrites the values for each section
        /// present in the tolerance table. It also sets up the conventional-weight editor for the
        /// sensitivity weight class.
        /// </summary>
        private void LoadTestParametersFromToleranceTable()
        {
            // Defaults: As Found, ABA repeatability, the other tests off and zero values. A
            // section missing from the table leaves zeros that the CheckParameters methods reject
            // (weight below 1e-012, stabilization below 1, fewer than 5 weighings).
            Settings.DoAsfoundAsLeft = (int)AsfoundAsLeftTypes.AsFound;
            Settings.DoRepeatability = (int)RepeatabilityType.ABA;
            Settings.DoEccentricity = false;
            Settings.DoSensitivity = false;
            Settings.DoLinearity = false;

            Settings.ABANominalWeight = "0";
            Settings.ABAStabilizationTime = 0;
            Settings.ABATargetRepeatability = "0";
            Settings.AbsTargetRepeatability = "0";
            Settings.ABANumberOfWeighings = 0;

            Settings.EccentricityTestWeight = "0";
            Settings.EccentricityStabilizationTime = 0;
            Settings.EccentricitySpecification = "0";

            Settings.SensitivityRefWeightNominal = "0";
            Settings.SensitivityRefWeightConventional = "0";
            Settings.SensitivitySpecification = "0";
            Settings.SensitivityStabilizationTime = 0;

            Settings.LinearityTestWeight = "0";
            Settings.LinearitySpecification = "0";
            Settings.LinearityStabilizationTime = 0;

            if (ToleranceTable.Instance.ModelParams.Repeatability != null)
            {
                // The ABA nominal weight is stored as text, like the other weights and targets,
                // and is parsed again by the checks.
                Settings.ABANominalWeight = ToleranceTable.Instance.ModelParams.Repeatability.Rep5ABARefWtValue.ToString();

                // A fixed 5 weighings, the lowest count CheckParametersRepeatabilityABA accepts.
                Settings.ABANumberOfWeighings = 5;

                // The stabilization time of every test comes from this one repeatability value.
                // Each later section checks Repeatability for null again because it may be absent
                // while that section is present.
                if (ToleranceTable.Instance.ModelParams.Repeatability.McStabilisationTimeValue != null)
                    Settings.ABAStabilizationTime =
                        Convert.ToInt32(ToleranceTable.Instance.ModelParams.Repeatability.McStabilisationTimeValue);
                else
                    Settings.ABAStabilizationTime = 0;

                // The ABA target prefers Rep5ABATolWtValuePlus and falls back to the general
                // tolerance when that value is null.
                if (ToleranceTable.Instance.ModelParams.Repeatability.Rep5ABATolWtValuePlus != null)
                    Settings.ABATargetRepeatability =
                        ToleranceTable.Instance.ModelParams.Repeatability.Rep5ABATolWtValuePlus.ToString();
                else
                    Settings.ABATargetRepeatability = ToleranceTable.Instance.ModelParams.Repeatability.Tolerance.ToString();

                // The absolute target always takes the general repeatability tolerance.
                Settings.AbsTargetRepeatability = ToleranceTable.Instance.ModelParams.Repeatability.Tolerance.ToString();
            }

            if (ToleranceTable.Instance.ModelParams.Eccentricity != null)
            {
                // Eccentricity takes its test weight and specification from its own section and
                // its stabilization time from the repeatability section.
                Settings.EccentricityTestWeight = ToleranceTable.Instance.ModelParams.Eccentricity.ReferenceWeight.ToString();

                if (ToleranceTable.Instance.ModelParams.Repeatability != null &&
                    ToleranceTable.Instance.ModelParams.Repeatability.McStabilisationTimeValue != null)
                    Settings.EccentricityStabilizationTime =
                        Convert.ToInt32(ToleranceTable.Instance.ModelParams.Repeatability.McStabilisationTimeValue);
                else
                    Settings.EccentricityStabilizationTime = 0;
                Settings.EccentricitySpecification = ToleranceTable.Instance.ModelParams.Eccentricity.Tolerance.ToString();
            }

            // Sensitivity also sets up the conventional-weight editor and label here, besides the
            // settings.
            if (ToleranceTable.Instance.ModelParams.Sensitivity != null)
            {
                Settings.SensitivityRefWeightNominal = ToleranceTable.Instance.ModelParams.Sensitivity.ReferenceWeight.ToString();
                Settings.SensitivitySpecification = ToleranceTable.Instance.ModelParams.Sensitivity.Tolerance.ToString();
                if (ToleranceTable.Instance.ModelParams.Repeatability != null &&
                    ToleranceTable.Instance.ModelParams.Repeatability.McStabilisationTimeValue != null)
                    Settings.SensitivityStabilizationTime =
                        Convert.ToInt32(ToleranceTable.Instance.ModelParams.Repeatability.McStabilisationTimeValue);
                else
                    Settings.SensitivityStabilizationTime = 0;

                // A "*" weight class enables the conventional field, adds the asterisk to its
                // label, and restores the default colours with Color.Empty.
                if (ToleranceTable.Instance.ModelParams.Sensitivity.WeightClass.Contains("*"))
                {
                    tsRefWeightConventionalValue.Enabled = true;
                    tsRefWeightConvLabel.Text = "Ref. Weight (Conventional)* :";
                    tsRefWeightConventionalValue.BackColor = Color.Empty;
                    tsRefWeightConvLabel.ForeColor = Color.Empty;
                }
                else
                {
                    tsRefWeightConventionalValue.Enabled = false;
                    tsRefWeightConvLabel.Text = "Ref. Weight (Conventional) :";
                    // The grey colours are set in this branch and reverted in the other one when
                    // a later table enables the field.
                    tsRefWeightConventionalValue.BackColor = Color.LightGray;
                    tsRefWeightConvLabel.ForeColor = Color.Gray;
                }
            }

            // Linearity takes its test weight and specification from its own section and its
            // stabilization time from the repeatability section.
            if (ToleranceTable.Instance.ModelParams.Linearity != null)
            {
                Settings.LinearityTestWeight = ToleranceTable.Instance.ModelParams.Linearity.ReferenceWeight.ToString();
                Settings.LinearitySpecification = ToleranceTable.Instance.ModelParams.Linearity.Tolerance.ToString();
                if (ToleranceTable.Instance.ModelParams.Repeatability != null &&
                    ToleranceTable.Instance.ModelParams.Repeatability.McStabilisationTimeValue != null)
                    Settings.LinearityStabilizationTime =
                        Convert.ToInt32(ToleranceTable.Instance.ModelParams.Repeatability.McStabilisationTimeValue);
                else
                    Settings.LinearityStabilizationTime = 0;
            }
        }

        #endregion
    }
}
