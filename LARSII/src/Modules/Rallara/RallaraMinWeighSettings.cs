/*
 * Shows and edits a list of MinWeighData entries, one per tare point, in a DevExpress user
 * control. Choosing a count in the tare-number combo resizes the list object the caller passed in,
 * then drops and rebuilds the two-way bindings between the editors and the entries that now exist.
 * SetUnits fills the three unit combos, and a change in one of them converts that point's tare,
 * minimum weight and smallest net weight into the new unit. ValidateMinWeighData reads the list
 * and compares each point with the capacity, which the constructors convert to grams. It returns
 * localized messages and clears a caller-supplied flag when loading must be blocked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using LARSII.Language;

namespace LARSII.Modules.Rallara
{
    /// <summary>
    /// Editor for up to three minimum-weighing tare points of one tolerance profile. Entry 0 of the
    /// list holds the shared certificate ID, accuracy, safety and expansion factors, and these are
    /// copied to the other entries.
    /// </summary>
    public class RallaraMinWeighSettings : LarsModuleBase
    {
        /// <summary>
        /// The list object handed in by the constructor. The count handler adds and removes entries
        /// on it, and every binding, validation step and unit conversion reads it by index.
        /// </summary>
        List<MinWeighData> listMinWeighData;
        /// <summary>
        /// Capacity, put into grams by both constructors. It is the upper bound for tare plus
        /// minimum weight, and for smallest net weight, in ValidateMinWeighData.
        /// </summary>
        Weight maxWeightInGrams;

        /// <summary>
        /// Stamped onto every entry the count handler creates, and returned unchanged by
        /// GetLinkedToleranceProfileID.
        /// </summary>
        int toleranceProfileID;

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected DevExpress.XtraEditors.TextEdit txtEditRallaraExpansionFactor;
        protected DevExpress.XtraEditors.TextEdit txtEditRallaraSafetyFactor;
        protected DevExpress.XtraEditors.LabelControl lblRallaraAccuracy;
        protected DevExpress.XtraEditors.ComboBoxEdit cmbBoxEditRallaraNumberOfTares;
        protected DevExpress.XtraEditors.LabelControl lblRallaraNumOfTares;
        protected DevExpress.XtraEditors.LabelControl lblRallaraAccuracyPercent;
        protected DevExpress.XtraEditors.LabelControl lblRallaraExpansionFactor;
        protected DevExpress.XtraEditors.LabelControl lblRallaraSafetyFactor;
        protected DevExpress.XtraEditors.TextEdit txtEditRallaraAccuracy;
        protected System.Windows.Forms.GroupBox grpBoxRallaraTare3;
        protected DevExpress.XtraEditors.TextEdit txtEditRallaraTare3;
        protected DevExpress.XtraEditors.LabelControl lblRallaraTareUnit3;
        protected DevExpress.XtraEditors.LabelControl lblRallaraSmallNetWeight3;
        protected DevExpress.XtraEditors.LabelControl lblRallaraMinWeightUnit3;
        protected DevExpress.XtraEditors.LabelControl lblRallaraMinWeight3;
        protected DevExpress.XtraEditors.LabelControl lblRallaraTare3;
        protected DevExpress.XtraEditors.TextEdit txtEditRallaraMinWeight3;
        protected DevExpress.XtraEditors.TextEdit txtEditRallaraSmallNetWeight3;
        protected System.Windows.Forms.GroupBox grpBoxRallaraTare2;
        protected DevExpress.XtraEditors.TextEdit txtEditRallaraSmallNetWeight2;
        protected DevExpress.XtraEditors.TextEdit txtEditRallaraTare2;
        protected DevExpress.XtraEditors.LabelControl lblRallaraTareUnit2;
        protected DevExpress.XtraEditors.LabelControl lblRallaraSmallNetWeight2;
        protected DevExpress.XtraEditors.LabelControl lblRallaraMinWeightUnit2;
        protected DevExpress.XtraEditors.LabelControl lblRallaraMinWeight2;
        protected DevExpress.XtraEditors.LabelControl lblRallaraTare2;
        protected DevExpress.XtraEditors.TextEdit txtEditRallaraMinWeight2;
        protected System.Windows.Forms.GroupBox grpBoxRallaraTare1;
        protected DevExpress.XtraEditors.LabelControl lblRallaraTareUnit1;
        protected DevExpress.XtraEditors.TextEdit txtEditRallaraTare1;
        protected DevExpress.XtraEditors.LabelControl lblRallaraSmallNetWeight1;
        protected DevExpress.XtraEditors.TextEdit txtEditRallaraMinWeight1;
        protected DevExpress.XtraEditors.LabelControl lblRallaraMinWeightUnit1;
        protected DevExpress.XtraEditors.LabelControl lblRallaraTare1;
        protected DevExpress.XtraEditors.LabelControl lblRallaraMinWeight1;
        protected DevExpress.XtraEditors.TextEdit txtEditRallaraSmallNetWeight1;

        protected LabelControl lblRallaraMWCertID;
        private TextEdit txtEditRallaraMWCertID;
        /// <summary>
        /// Holds the certificate ID, accuracy, safety factor and expansion factor editors.
        /// Validation scans only this panel's direct children for empty text, so the count combo,
        /// which sits on the control itself, is not part of that check.
        /// </summary>
        private Panel pnlBoxRallaraMWDescription;
        /// <summary>
        /// The unit combos are not data-bound. SetUnits fills them, and their SelectedIndexChanged
        /// handler writes the chosen unit into the matching entry.
        /// </summary>
        private ComboBoxEdit cmbEditSmallestNetWeightUnit1;
        private ComboBoxEdit cmbEditSmallestNetWeightUnit3;
        private ComboBoxEdit cmbEditSmallestNetWeightUnit2;

        /// <summary>
        /// Takes the profile ID from entry 0 and binds the editors through the count selection. It
        /// then converts capacity and finally locks everything except the minimum weight fields.
        /// </summary>
        public RallaraMinWeighSettings(List<MinWeighData> minWeighData, Weight maxWeight)
        {
            // Creates the controls and wires the count and unit combo handlers. The SelectedItem
            // assignment below depends on that wiring to reach StartBinding.
            InitializeComponent();

            // The field refers to the caller's list, so entries added or removed by the count
            // handler show up in the caller's list as well.
            listMinWeighData = minWeighData;
            toleranceProfileID = listMinWeighData[0].ToleranceProfileID;
            // StartBinding is only reached through the count handler, so this assignment is what
            // binds the fields to the list. The list must hold at least one entry, because entry 0
            // is read above.
            cmbBoxEditRallaraNumberOfTares.SelectedItem = listMinWeighData.Count.ToString();

            maxWeightInGrams = maxWeight;
            // Capacity is held in grams so that validation can compare it directly with the
            // Get...InGram values of each point.
            maxWeightInGrams.ChangeToUnit(Unit.Gram);

            // This must run after the count has been selected. The count handler sets the
            // description panel's Enabled from the count, so disabling before it would be undone.
            DisableItemsForCalibrationEdit();
        }

        /// <summary>
        /// The handler adds and removes entries on this same list object, so the caller's list
        /// reflects the chosen number of tares.
        /// </summary>
        public RallaraMinWeighSettings(int toleranceProfileID, ref List<MinWeighData> minWeighData, Weight maxWeight)
        {
            InitializeComponent();

            listMinWeighData = minWeighData;
            // Unlike the other constructor, this one does not read entry 0, so the list may be
            // empty. With zero entries, "0" is selected, nothing is bound and the description
            // panel stays disabled.
            this.toleranceProfileID = toleranceProfileID;
            // No calibration lock follows in this constructor, so the count, unit, tare and
            // smallest net weight editors all stay editable.
            cmbBoxEditRallaraNumberOfTares.SelectedItem = listMinWeighData.Count.ToString();

            maxWeightInGrams = maxWeight;
            maxWeightInGrams.ChangeToUnit(Unit.Gram);
        }

        /// <summary>
        /// Binds the editors to the entries that exist, up to three. Each binding uses
        /// OnPropertyChanged, so typing writes into the entry at once. Because MinWeighData raises
        /// PropertyChanged, code changes to an entry also show in its bound editor.
        /// RemoveDataBindings has to run first, since WinForms throws when a second binding targets
        /// the same Text property of one control.
        /// </summary>
        private void StartBinding()
        {
            // All groups start disabled so that any point beyond the list's count stays disabled.
            // Each block below enables only its own group.
            grpBoxRallaraTare1.Enabled = false;
            grpBoxRallaraTare2.Enabled = false;
            grpBoxRallaraTare3.Enabled = false;

            if (listMinWeighData.Count > 0)
            {
                // Only entry 0 is watched, because the shared fields are bound only to entry 0.
                listMinWeighData[0].PropertyChanged += new PropertyChangedEventHandler(RallaraMinWeighSettings_PropertyChanged);

                grpBoxRallaraTare1.Enabled = true;

                txtEditRallaraAccuracy.DataBindings.Add("Text", listMinWeighData[0], "Accuracy", false, DataSourceUpdateMode.OnPropertyChanged);
                txtEditRallaraAccuracy.Text = listMinWeighData[0].Accuracy.ToString();
                txtEditRallaraSafetyFactor.DataBindings.Add("Text", listMinWeighData[0], "SafetyFactor", false, DataSourceUpdateMode.OnPropertyChanged);
                txtEditRallaraSafetyFactor.Text = listMinWeighData[0].SafetyFactor.ToString();
                txtEditRallaraExpansionFactor.DataBindings.Add("Text", listMinWeighData[0], "ExpansionFactor", false, DataSourceUpdateMode.OnPropertyChanged);
                txtEditRallaraExpansionFactor.Text = listMinWeighData[0].ExpansionFactor.ToString();
                txtEditRallaraMWCertID.DataBindings.Add("Text", listMinWeighData[0], "CertificateID", false, DataSourceUpdateMode.OnPropertyChanged);
                txtEditRallaraMWCertID.Text = listMinWeighData[0].CertificateID;
                
                // Per point, only the three values and the two unit labels are bound. The unit
                // combo stays unbound, so a unit change reaches the labels through the entry's
                // TareUnit and MinWeighUnit properties.
                txtEditRallaraSmallNetWeight1.DataBindings.Add("Text", listMinWeighData[0], "SmallestNetWeight", false, DataSourceUpdateMode.OnPropertyChanged);
                txtEditRallaraTare1.DataBindings.Add("Text", listMinWeighData[0], "TareValue", false, DataSourceUpdateMode.OnPropertyChanged);
                txtEditRallaraMinWeight1.DataBindings.Add("Text", listMinWeighData[0], "MinWeighValue", false, DataSourceUpdateMode.OnPropertyChanged);
                lblRallaraMinWeightUnit1.DataBindings.Add("Text", listMinWeighData[0], "MinWeighUnit", false, DataSourceUpdateMode.OnPropertyChanged);
                lblRallaraTareUnit1.DataBindings.Add("Text", listMinWeighData[0], "TareUnit", false, DataSourceUpdateMode.OnPropertyChanged);
            }

            // Entries 1 and 2 get no bindings for the shared fields. Those fields reach them only
            // through the PropertyChanged handler or when the count handler creates them.
            if (listMinWeighData.Count > 1)
            {
                grpBoxRallaraTare2.Enabled = true;

                txtEditRallaraSmallNetWeight2.DataBindings.Add("Text", listMinWeighData[1], "SmallestNetWeight", false, DataSourceUpdateMode.OnPropertyChanged);
                txtEditRallaraTare2.DataBindings.Add("Text", listMinWeighData[1], "TareValue", false, DataSourceUpdateMode.OnPropertyChanged);
                txtEditRallaraMinWeight2.DataBindings.Add("Text", listMinWeighData[1], "MinWeighValue", false, DataSourceUpdateMode.OnPropertyChanged);
                lblRallaraMinWeightUnit2.DataBindings.Add("Text", listMinWeighData[1], "MinWeighUnit", false, DataSourceUpdateMode.OnPropertyChanged);
                lblRallaraTareUnit2.DataBindings.Add("Text", listMinWeighData[1], "TareUnit", false, DataSourceUpdateMode.OnPropertyChanged);

            }

            // A list longer than three entries binds only the first three. Later entries have no
            // editors here.
            if (listMinWeighData.Count > 2)
            {
                grpBoxRallaraTare3.Enabled = true;

                txtEditRallaraSmallNetWeight3.DataBindings.Add("Text", listMinWeighData[2], "SmallestNetWeight", false, DataSourceUpdateMode.OnPropertyChanged);
                txtEditRallaraTare3.DataBindings.Add("Text", listMinWeighData[2], "TareValue", false, DataSourceUpdateMode.OnPropertyChanged);
                txtEditRallaraMinWeight3.DataBindings.Add("Text", listMinWeighData[2], "MinWeighValue", false, DataSourceUpdateMode.OnPropertyChanged);
                lblRallaraMinWeightUnit3.DataBindings.Add("Text", listMinWeighData[2], "MinWeighUnit", false, DataSourceUpdateMode.OnPropertyChanged);
                lblRallaraTareUnit3.DataBindings.Add("Text", listMinWeighData[2], "TareUnit", false, DataSourceUpdateMode.OnPropertyChanged);

            }
        }

        /// <summary>
        /// Any change to one of the four shared values copies all four from entry 0 to entries 1
        /// and up. The loop starts at 1 so that entry 0 is not written back to itself.
        /// </summary>
        void RallaraMinWeighSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only entry 0 is ever subscribed, so sender is entry 0 and acts as the source of the
            // copied values.
            MinWeighData minWeighData = (MinWeighData)sender;

            // Edits to per-point values such as TareValue or SmallestNetWeight match none of these
            // names and copy nothing.
            if (e.PropertyName == "CertificateID" ||
                e.PropertyName == "Accuracy" ||
                e.PropertyName == "SafetyFactor" ||
                e.PropertyName == "ExpansionFactor")
            {
                for (int i = 1; i < listMinWeighData.Count; i++)
                {
                    // Assigning to entries 1 and up raises their own PropertyChanged, but this
                    // handler is not attached to them, so the copy does not recurse.
                    listMinWeighData[i].CertificateID = minWeighData.CertificateID;
                    listMinWeighData[i].Accuracy = minWeighData.Accuracy;
                    listMinWeighData[i].SafetyFactor = minWeighData.SafetyFactor;
                    listMinWeighData[i].ExpansionFactor = minWeighData.ExpansionFactor;
                }
            }
        }

        /// <summary>
        /// This removes Unit.Unknown from the caller's list itself. At least one other unit must
        /// remain, or Items[0] below throws.
        /// </summary>
        public void SetUnits(List<Unit> units)
        {
            // The number of tares must already be selected, or SelectedItem is null here.
            int numOfPoints = int.Parse(cmbBoxEditRallaraNumberOfTares.SelectedItem.ToString());

            // Clearing first keeps repeated calls from stacking duplicate units in the combos.
            cmbEditSmallestNetWeightUnit1.Properties.Items.Clear();
            cmbEditSmallestNetWeightUnit2.Properties.Items.Clear();
            cmbEditSmallestNetWeightUnit3.Properties.Items.Clear();

            if (units.Contains(Unit.Unknown))
            {
                units.Remove(Unit.Unknown);
            }

            // One list feeds all three combos, so every point offers the same units.
            cmbEditSmallestNetWeightUnit1.Properties.Items.AddRange(units);
            cmbEditSmallestNetWeightUnit2.Properties.Items.AddRange(units);
            cmbEditSmallestNetWeightUnit3.Properties.Items.AddRange(units);

            // Setting SelectedItem raises SelectedIndexChanged, so the unit handler runs for every
            // point that has an entry. Example with one tare: combo 1 selects entry 0's stored
            // unit, while combos 2 and 3 take Items[0] and have their labels set by hand. If an
            // existing entry's unit is not offered, selecting Items[0] makes the handler convert
            // that entry's values into the first unit.
            if (numOfPoints > 0 && cmbEditSmallestNetWeightUnit1.Properties.Items.Contains(listMinWeighData[0].SmallestNetWeightUnit))
            {
                cmbEditSmallestNetWeightUnit1.SelectedItem = listMinWeighData[0].SmallestNetWeightUnit;
            }
            else
            {
                // A point with no entry, or a stored unit not in the list, falls back to the first
                // unit. The unit labels are set by hand here because an absent point has no
                // bindings.
                cmbEditSmallestNetWeightUnit1.SelectedItem = cmbEditSmallestNetWeightUnit1.Properties.Items[0];
                lblRallaraTareUnit1.Text = cmbEditSmallestNetWeightUnit1.SelectedItem.ToString();
                lblRallaraMinWeightUnit1.Text = cmbEditSmallestNetWeightUnit1.SelectedItem.ToString();
            }

            if (numOfPoints > 1 && cmbEditSmallestNetWeightUnit2.Properties.Items.Contains(listMinWeighData[1].SmallestNetWeightUnit))
            {
                cmbEditSmallestNetWeightUnit2.SelectedItem = listMinWeighData[1].SmallestNetWeightUnit;
            }
            else
            {
                cmbEditSmallestNetWeightUnit2.SelectedItem = cmbEditSmallestNetWeightUnit2.Properties.Items[0];
                lblRallaraTareUnit2.Text = cmbEditSmallestNetWeightUnit2.SelectedItem.ToString();
                lblRallaraMinWeightUnit2.Text = cmbEditSmallestNetWeightUnit2.SelectedItem.ToString();
            }

            if (numOfPoints > 2 && cmbEditSmallestNetWeightUnit3.Properties.Items.Contains(listMinWeighData[2].SmallestNetWeightUnit))
            {
                cmbEditSmallestNetWeightUnit3.SelectedItem = listMinWeighData[2].SmallestNetWeightUnit;
            }
            else
            {
                cmbEditSmallestNetWeightUnit3.SelectedItem = cmbEditSmallestNetWeightUnit3.Properties.Items[0];
                lblRallaraTareUnit3.Text = cmbEditSmallestNetWeightUnit3.SelectedItem.ToString();
                lblRallaraMinWeightUnit3.Text = cmbEditSmallestNetWeightUnit3.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// This must run before the list is resized, so no binding is left pointing at an entry
        /// that gets removed. Removing with a new delegate works because delegates compare equal by
        /// target and method.
        /// </summary>
        private void RemoveDataBindings()
        {
            // Clearing the bindings of a control that has none does nothing, so all nineteen
            // editors and labels are cleared whatever the current count.
            txtEditRallaraAccuracy.DataBindings.Clear();
            txtEditRallaraSafetyFactor.DataBindings.Clear();
            txtEditRallaraExpansionFactor.DataBindings.Clear();
            txtEditRallaraMWCertID.DataBindings.Clear();

            txtEditRallaraSmallNetWeight1.DataBindings.Clear();
            txtEditRallaraTare1.DataBindings.Clear();
            txtEditRallaraMinWeight1.DataBindings.Clear();
            lblRallaraMinWeightUnit1.DataBindings.Clear();
            lblRallaraTareUnit1.DataBindings.Clear();

            txtEditRallaraSmallNetWeight2.DataBindings.Clear();
            txtEditRallaraTare2.DataBindings.Clear();
            txtEditRallaraMinWeight2.DataBindings.Clear();
            lblRallaraMinWeightUnit2.DataBindings.Clear();
            lblRallaraTareUnit2.DataBindings.Clear();

            txtEditRallaraSmallNetWeight3.DataBindings.Clear();
            txtEditRallaraTare3.DataBindings.Clear();
            txtEditRallaraMinWeight3.DataBindings.Clear();
            lblRallaraMinWeightUnit3.DataBindings.Clear();
            lblRallaraTareUnit3.DataBindings.Clear();

            // The guard avoids indexing an empty list. Removing a handler that is not subscribed
            // has no effect, so calling this twice in a row raises no error.
            if (listMinWeighData.Count > 0)
            {
                listMinWeighData[0].PropertyChanged -= new PropertyChangedEventHandler(RallaraMinWeighSettings_PropertyChanged);
            }
        }

        /// <summary>
        /// The steps run in order: enable the groups, drop the old bindings, resize the list, then
        /// rebind. StartBinding enables each group again only if its entry exists.
        /// </summary>
        private void CmbBoxEditRallaraNumberOfTares_SelectedValueChanged(object sender, EventArgs e)
        {
            // The combo holds only the strings "0" to "3", and its text editor is disabled, so
            // this parse gets the target count.
            int numOfPoints = int.Parse(cmbBoxEditRallaraNumberOfTares.SelectedItem.ToString());

            // The shared-value panel is usable only when at least one point exists. The first
            // constructor disables it again afterwards for calibration edit.
            pnlBoxRallaraMWDescription.Enabled = (numOfPoints > 0);

            grpBoxRallaraTare1.Enabled = (numOfPoints > 0);
            grpBoxRallaraTare2.Enabled = (numOfPoints > 1);
            grpBoxRallaraTare3.Enabled = (numOfPoints > 2);

            RemoveDataBindings();

            // Example: with one entry and "3" selected, this loop adds two entries with Index 2
            // and 3. They copy entry 0's shared values and take their units from combos 2 and 3.
            while (listMinWeighData.Count < numOfPoints)
            {
                MinWeighData minWeighData = new MinWeighData();
                minWeighData.ToleranceProfileID = toleranceProfileID;
                // Index is 1-based. Validation shows it in the per-tare heading.
                minWeighData.Index = listMinWeighData.Count + 1;

                // New entries start with the shared values of entry 0. The PropertyChanged handler
                // only copies on a later change.
                if (listMinWeighData.Count > 0)
                {
                    minWeighData.CertificateID = listMinWeighData[0].CertificateID;
                    minWeighData.Accuracy = listMinWeighData[0].Accuracy;
                    minWeighData.SafetyFactor = listMinWeighData[0].SafetyFactor;
                    minWeighData.ExpansionFactor = listMinWeighData[0].ExpansionFactor;
                }

                Unit unit;

                // Count here is the slot being filled, so slot 0 takes its unit from combo 1. Gram
                // is used only past the third slot.
                switch (listMinWeighData.Count)
                {
                    case 0:
                        // This is null if SetUnits has not yet filled the combo.
                        unit = cmbEditSmallestNetWeightUnit1.SelectedItem as Unit;
                        break;
                    case 1:
                        unit = cmbEditSmallestNetWeightUnit2.SelectedItem as Unit;
                        break;
                    case 2:
                        unit = cmbEditSmallestNetWeightUnit3.SelectedItem as Unit;
                        break;
                    default:
                        unit = Unit.Gram;
                        break;
                }

                // A new point gets one unit for all three of its values, which is the same rule
                // the unit handler keeps when the unit changes.
                minWeighData.SmallestNetWeightUnit = unit;
                minWeighData.TareUnit = unit;
                minWeighData.MinWeighUnit = unit;

                listMinWeighData.Add(minWeighData);
            }

            // Trailing entries are dropped. Selecting "0" empties the list.
            while (listMinWeighData.Count > numOfPoints)
            {
                listMinWeighData.RemoveAt(listMinWeighData.Count - 1);
            }

            // Rebinding also subscribes entry 0 again, whether it is the old entry or one just
            // created because the list was empty.
            StartBinding();
        }

        /// <summary>
        /// enableLoad is only ever set to false, so the caller must start it as true. An empty list
        /// returns no messages and leaves enableLoad untouched.
        /// </summary>
        public List<string> ValidateMinWeighData(ref bool enableLoad)
        {
            // Messages are collected in display order. Shared-value errors come first, under one
            // heading, and then one block per failing point.
            List<string> errorMessages = new List<string>();

            if (listMinWeighData.Count == 0)
                return errorMessages;
            
            //Empty value...
            foreach (Control control in pnlBoxRallaraMWDescription.Controls)
            {
                // Labels in the panel are skipped. The loop stops at the first empty editor, so at
                // most one empty-value message is added, and focus moves to that editor.
                if (control is TextEdit || control is ComboBoxEdit)
                {
                    if (string.IsNullOrEmpty(control.Text))
                    {
                        errorMessages.Add(LanguageHelper.GetCaption("ValidationMessagesNullEmpty"));
                        control.Focus();
                        break;
                    }
                }
            }

            // The shared limits are checked on entry 0 only, because the other entries mirror it.
            // The limits are inclusive: certificate ID at most 32 characters, expansion factor
            // 1–5, safety factor 1–10, accuracy 0.01–10.
            if (listMinWeighData[0].CertificateID.Length > 32)
            {
                enableLoad = false;
                errorMessages.Add(LanguageHelper.GetCaption("MinWeighCertID32CharsMax"));
            }

            // Example: an expansion factor of 0.5 or 5.1 fails, while 1.0 and 5.0 pass.
            if (listMinWeighData[0].ExpansionFactor < 1.0m ||
                 listMinWeighData[0].ExpansionFactor > 5.0m)
            {
                enableLoad = false;
                errorMessages.Add(LanguageHelper.GetCaption("MinWeighEFOutOfRange"));
            }

            if (listMinWeighData[0].SafetyFactor < 1.0m ||
                listMinWeighData[0].SafetyFactor > 10.0m)
            {
                enableLoad = false;
                errorMessages.Add(LanguageHelper.GetCaption("MinWeighSFOutOfRange"));
            }

            if (listMinWeighData[0].Accuracy < 0.01m ||
                listMinWeighData[0].Accuracy > 10.0m)
            {
                enableLoad = false;
                errorMessages.Add(LanguageHelper.GetCaption("MinWeighACCOutOfRange"));
            }

            // The heading is inserted once, above all shared-value errors. This also blocks
            // loading when only the empty-field check failed.
            if (errorMessages.Count > 0)
            {
                enableLoad = false;
                errorMessages.Insert(0, LanguageHelper.GetCaption("ValidationMessagesMWWarning"));
            }

            // Each point's messages go into their own list first, so that the point heading can be
            // placed in front of them only when there is something to report.
            foreach (var minWeighData in listMinWeighData)
            {
                List<string> tempList = new List<string>();

                // Tare plus minimum weight must fit within capacity. Example: with a 220 g
                // capacity, a 200 g tare and a 25 g minimum weight make 225 g and fail.
                if (minWeighData.GetTareValueInGram() + minWeighData.GetMinWeighValueInGram() > System.Convert.ToDecimal(maxWeightInGrams.Value))
                {
                    enableLoad = false;
                    tempList.Add(LanguageHelper.GetCaption("MinWeighTarePlusMWOverMaxCapacity"));

                }

                if (minWeighData.GetSmallestNetWeightInGram() > System.Convert.ToDecimal(maxWeightInGrams.Value))
                {
                    enableLoad = false;
                    tempList.Add(LanguageHelper.GetCaption("MinWeighSNWOverMaxCapacity"));
                }

                // A minimum weight of exactly zero fails here as well as a negative one.
                if (minWeighData.GetMinWeighValueInGram() <= 0.0m)
                {
                    enableLoad = false;
                    tempList.Add(LanguageHelper.GetCaption("MinWeighMWIsZeroOrLess"));
                }

                // A negative smallest net weight adds two messages: the general control-limit
                // message and the specific one.
                if (minWeighData.GetSmallestNetWeightInGram() < 0.0m)
                {
                    enableLoad = false;
                    tempList.Add(LanguageHelper.GetCaption("MinWeighControlLimitNotAchieved"));
                    tempList.Add(LanguageHelper.GetCaption("MinWeighSNWLessThanZero"));
                }

                // A negative smallest net weight has already added the control-limit message, so
                // Contains keeps it from appearing twice.
                if (minWeighData.GetSmallestNetWeightInGram() < minWeighData.GetMinWeighValueInGram())
                {

                    if (!tempList.Contains(LanguageHelper.GetCaption("MinWeighControlLimitNotAchieved")))
                    {
                        enableLoad = false;
                        tempList.Add(LanguageHelper.GetCaption("MinWeighControlLimitNotAchieved"));
                    }

                    enableLoad = false;
                    tempList.Add(LanguageHelper.GetCaption("MinWeighSNWLessThanMW"));
                }
                
                // This is only a warning and does not clear enableLoad. Example: smallest net
                // weight 10 g with safety factor 2 gives 5 g, which is below a 6 g minimum weight
                // and warns. The zero test avoids a decimal division by zero.
                if (minWeighData.SafetyFactor != 0 &&
                    minWeighData.GetSmallestNetWeightInGram() / minWeighData.SafetyFactor < minWeighData.GetMinWeighValueInGram())
                {
                    tempList.Add(LanguageHelper.GetCaption("MinWeighWarningLimitNotAchieved"));
                    tempList.Add(LanguageHelper.GetCaption("MinWeighSNWoverSFLessThanMW"));
                }

                // The heading is formatted with the entry's 1-based Index. Example: a point with
                // Index 2 and one failure, after earlier messages, adds a blank line, then the
                // "tare 2" heading, then the message.
                if (tempList.Count > 0)
                {
                    tempList.Insert(0, string.Format(LanguageHelper.GetCaption("ValidationMessagesMWTareWarning"), minWeighData.Index));
                    
                    // A blank line separates this tare's block only when messages come before it.
                    if (errorMessages.Count > 0)
                    {
                        tempList.Insert(0, string.Empty);
                    }
                }

                // An empty tempList adds nothing, so points that pass every check leave no trace
                // in the result.
                errorMessages.AddRange(tempList);
            }

            return errorMessages;
        }

        /// <summary>
        /// Returns the ID from construction. Resizing the list or editing entries does not change
        /// it.
        /// </summary>
        public int GetLinkedToleranceProfileID()
        {
            return toleranceProfileID;
        }

        /// <summary>
        /// Converts the three values of one point from its old unit to the newly chosen unit, and
        /// gives all three the same unit. Example: 0.5 g becomes 500 mg.
        /// </summary>
        private void CmbEditSmallestNetWeightUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the three unit combos are wired to this handler, so sender is always one of
            // them.
            ComboBoxEdit tempControl = sender as ComboBoxEdit;

            Unit oldUnit = Unit.Unknown;
            Unit newUnit = Unit.Unknown;

            // The point index comes from the last character of the combo's name ("...Unit2" gives
            // index 1). Renaming a combo breaks this.
            int index = int.Parse(tempControl.Name.Substring(tempControl.Name.Length - 1, 1));
            // Converts the 1-based suffix to a list index. Example: "...Unit3" gives 2.
            index--;

            // A combo whose tare point has no entry only changes its selection. No data is
            // touched.
            if (listMinWeighData.Count > index)
            {
                oldUnit = listMinWeighData[index].SmallestNetWeightUnit;
                // newUnit is the combo's current selection. oldUnit is the unit the entry's values
                // are still stored in.
                newUnit = tempControl.SelectedItem as Unit;

                // The bound unit labels follow these property changes, so the labels update before
                // the values are converted.
                listMinWeighData[index].SmallestNetWeightUnit = newUnit;
                listMinWeighData[index].MinWeighUnit = newUnit;
                listMinWeighData[index].TareUnit = newUnit;

                // oldUnit was read before the entry's units were overwritten, so these weights
                // still describe the values as they were entered.
                Weight tempSmallestNetWeight = new Weight(System.Convert.ToDouble(listMinWeighData[index].SmallestNetWeight), oldUnit);
                Weight tempMinWeighValue = new Weight(System.Convert.ToDouble(listMinWeighData[index].MinWeighValue), oldUnit);
                Weight tempMinWeighTare = new Weight(System.Convert.ToDouble(listMinWeighData[index].TareValue), oldUnit);

                tempSmallestNetWeight.ChangeToUnit(newUnit);
                tempMinWeighValue.ChangeToUnit(newUnit);
                tempMinWeighTare.ChangeToUnit(newUnit);

                listMinWeighData[index].SmallestNetWeight = System.Convert.ToDecimal(tempSmallestNetWeight.Value);
                listMinWeighData[index].MinWeighValue = System.Convert.ToDecimal(tempMinWeighValue.Value);
                listMinWeighData[index].TareValue = System.Convert.ToDecimal(tempMinWeighTare.Value);
            }
        }

        /// <summary>
        /// In calibration edit, the shared values, the count, the units, the smallest net weights
        /// and the tares are locked. The minimum weight fields stay editable.
        /// </summary>
        private void DisableItemsForCalibrationEdit()
        {
            // Disabling the panel also disables the four shared-value editors inside it, so entry
            // 0's shared values cannot change in this mode.
            pnlBoxRallaraMWDescription.Enabled = false;

            // With the count combo locked, the user cannot resize the list after construction.
            cmbBoxEditRallaraNumberOfTares.Enabled = false;
            // With the unit combos locked, the conversion handler is reached only from code such
            // as SetUnits.
            cmbEditSmallestNetWeightUnit1.Enabled = false;
            cmbEditSmallestNetWeightUnit2.Enabled = false;
            cmbEditSmallestNetWeightUnit3.Enabled = false;

            txtEditRallaraSmallNetWeight1.Enabled = false;
            txtEditRallaraSmallNetWeight2.Enabled = false;
            txtEditRallaraSmallNetWeight3.Enabled = false;

            // The minimum weight boxes are left out of this list, so they remain the only editable
            // values.
            txtEditRallaraTare1.Enabled = false;
            txtEditRallaraTare2.Enabled = false;
            txtEditRallaraTare3.Enabled = false;
        }

        /// <summary>
        /// Selecting "0" runs the count handler, which empties the list and disables every group.
        /// </summary>
        public void UpdateCalibrationUnlinked()
        {
            cmbBoxEditRallaraNumberOfTares.SelectedItem = "0";
        }

        #region EditMenu

        /// <summary>
        /// A focused nested module handles the copy itself. Otherwise only a focused TextBox is
        /// served, and any other focused control does nothing. Paste and cut follow the same rule.
        /// </summary>
        public override void ApplyCopyToActiveControl()
        {
            // ActiveControl is the focused child of this control. A nested module gets the call so
            // that it can resolve its own focused child.
            LarsModuleBase tempLarsModuleBase = ActiveControl as LarsModuleBase;

            if (tempLarsModuleBase != null)
            {
                tempLarsModuleBase.ApplyCopyToActiveControl();
            }
            else
            {
                TextBox tempTextBox = ActiveControl as TextBox;

                if (tempTextBox != null)
                {
                    tempTextBox.Copy();
                }
            }
        }

        public override void ApplyPasteToActiveControl()
        {
            LarsModuleBase tempLarsModuleBase = ActiveControl as LarsModuleBase;

            if (tempLarsModuleBase != null)
            {
                tempLarsModuleBase.ApplyPasteToActiveControl();
            }
            else
            {
                TextBox tempTextBox = ActiveControl as TextBox;

                if (tempTextBox != null)
                {
                    tempTextBox.Paste();
                }
            }
        }

        public override void ApplyCutToActiveControl()
        {
            LarsModuleBase tempLarsModuleBase = ActiveControl as LarsModuleBase;

            if (tempLarsModuleBase != null)
            {
                tempLarsModuleBase.ApplyCutToActiveControl();
            }
            else
            {
                TextBox tempTextBox = ActiveControl as TextBox;

                if (tempTextBox != null)
                {
                    tempTextBox.Cut();
                }
            }
        }

        #endregion

        /// <summary>
        /// The components container goes first, then the bindings and the entry-0 subscription,
        /// then the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Entry 0 belongs to the caller's list and can outlive this control. Unsubscribing
            // keeps its PropertyChanged event from still pointing at this disposed control.
            if (disposing && listMinWeighData != null)
            {
                RemoveDataBindings();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The shared editors go into the description panel and each point's
        /// editors into its own group box. The count combo gets the items "0" to "3", and the count
        /// combo's SelectedValueChanged and each unit combo's SelectedIndexChanged are hooked to
        /// the handlers above. The unit labels start as "g" until bindings or SetUnits replace
        /// their text.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtEditRallaraExpansionFactor = new DevExpress.XtraEditors.TextEdit();
            this.txtEditRallaraSafetyFactor = new DevExpress.XtraEditors.TextEdit();
            this.lblRallaraAccuracy = new DevExpress.XtraEditors.LabelControl();
            this.cmbBoxEditRallaraNumberOfTares = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblRallaraNumOfTares = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraAccuracyPercent = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraExpansionFactor = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraSafetyFactor = new DevExpress.XtraEditors.LabelControl();
            this.txtEditRallaraAccuracy = new DevExpress.XtraEditors.TextEdit();
            this.grpBoxRallaraTare3 = new System.Windows.Forms.GroupBox();
            this.cmbEditSmallestNetWeightUnit3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtEditRallaraTare3 = new DevExpress.XtraEditors.TextEdit();
            this.lblRallaraTareUnit3 = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraSmallNetWeight3 = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraMinWeightUnit3 = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraMinWeight3 = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraTare3 = new DevExpress.XtraEditors.LabelControl();
            this.txtEditRallaraMinWeight3 = new DevExpress.XtraEditors.TextEdit();
            this.txtEditRallaraSmallNetWeight3 = new DevExpress.XtraEditors.TextEdit();
            this.grpBoxRallaraTare2 = new System.Windows.Forms.GroupBox();
            this.cmbEditSmallestNetWeightUnit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtEditRallaraSmallNetWeight2 = new DevExpress.XtraEditors.TextEdit();
            this.txtEditRallaraTare2 = new DevExpress.XtraEditors.TextEdit();
            this.lblRallaraTareUnit2 = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraSmallNetWeight2 = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraMinWeightUnit2 = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraMinWeight2 = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraTare2 = new DevExpress.XtraEditors.LabelControl();
            this.txtEditRallaraMinWeight2 = new DevExpress.XtraEditors.TextEdit();
            this.grpBoxRallaraTare1 = new System.Windows.Forms.GroupBox();
            this.cmbEditSmallestNetWeightUnit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblRallaraTareUnit1 = new DevExpress.XtraEditors.LabelControl();
            this.txtEditRallaraTare1 = new DevExpress.XtraEditors.TextEdit();
            this.lblRallaraSmallNetWeight1 = new DevExpress.XtraEditors.LabelControl();
            this.txtEditRallaraMinWeight1 = new DevExpress.XtraEditors.TextEdit();
            this.lblRallaraMinWeightUnit1 = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraTare1 = new DevExpress.XtraEditors.LabelControl();
            this.lblRallaraMinWeight1 = new DevExpress.XtraEditors.LabelControl();
            this.txtEditRallaraSmallNetWeight1 = new DevExpress.XtraEditors.TextEdit();
            this.lblRallaraMWCertID = new DevExpress.XtraEditors.LabelControl();
            this.txtEditRallaraMWCertID = new DevExpress.XtraEditors.TextEdit();
            this.pnlBoxRallaraMWDescription = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraExpansionFactor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraSafetyFactor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBoxEditRallaraNumberOfTares.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraAccuracy.Properties)).BeginInit();
            this.grpBoxRallaraTare3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEditSmallestNetWeightUnit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraTare3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraMinWeight3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraSmallNetWeight3.Properties)).BeginInit();
            this.grpBoxRallaraTare2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEditSmallestNetWeightUnit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraSmallNetWeight2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraTare2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraMinWeight2.Properties)).BeginInit();
            this.grpBoxRallaraTare1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEditSmallestNetWeightUnit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraTare1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraMinWeight1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraSmallNetWeight1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraMWCertID.Properties)).BeginInit();
            this.pnlBoxRallaraMWDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtEditRallaraExpansionFactor
            // 
            this.txtEditRallaraExpansionFactor.EditValue = "";
            this.txtEditRallaraExpansionFactor.Location = new System.Drawing.Point(184, 87);
            this.txtEditRallaraExpansionFactor.Name = "txtEditRallaraExpansionFactor";
            this.txtEditRallaraExpansionFactor.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraExpansionFactor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraExpansionFactor.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditRallaraExpansionFactor.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Black;
            this.txtEditRallaraExpansionFactor.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditRallaraExpansionFactor.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtEditRallaraExpansionFactor.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraExpansionFactor.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraExpansionFactor.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraExpansionFactor.TabIndex = 8;
            // 
            // txtEditRallaraSafetyFactor
            // 
            this.txtEditRallaraSafetyFactor.EditValue = "";
            this.txtEditRallaraSafetyFactor.Location = new System.Drawing.Point(184, 61);
            this.txtEditRallaraSafetyFactor.Name = "txtEditRallaraSafetyFactor";
            this.txtEditRallaraSafetyFactor.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraSafetyFactor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraSafetyFactor.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditRallaraSafetyFactor.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Black;
            this.txtEditRallaraSafetyFactor.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditRallaraSafetyFactor.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtEditRallaraSafetyFactor.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraSafetyFactor.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraSafetyFactor.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraSafetyFactor.TabIndex = 7;
            // 
            // lblRallaraAccuracy
            // 
            this.lblRallaraAccuracy.Location = new System.Drawing.Point(22, 38);
            this.lblRallaraAccuracy.Name = "lblRallaraAccuracy";
            this.lblRallaraAccuracy.Size = new System.Drawing.Size(44, 13);
            this.lblRallaraAccuracy.TabIndex = 1;
            this.lblRallaraAccuracy.Text = "Accuracy";
            // 
            // cmbBoxEditRallaraNumberOfTares
            // 
            this.cmbBoxEditRallaraNumberOfTares.EditValue = "";
            this.cmbBoxEditRallaraNumberOfTares.Location = new System.Drawing.Point(184, 137);
            this.cmbBoxEditRallaraNumberOfTares.Name = "cmbBoxEditRallaraNumberOfTares";
            this.cmbBoxEditRallaraNumberOfTares.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cmbBoxEditRallaraNumberOfTares.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cmbBoxEditRallaraNumberOfTares.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbBoxEditRallaraNumberOfTares.Properties.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cmbBoxEditRallaraNumberOfTares.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbBoxEditRallaraNumberOfTares.Size = new System.Drawing.Size(65, 20);
            this.cmbBoxEditRallaraNumberOfTares.TabIndex = 2;
            this.cmbBoxEditRallaraNumberOfTares.SelectedValueChanged += new System.EventHandler(this.CmbBoxEditRallaraNumberOfTares_SelectedValueChanged);
            // 
            // lblRallaraNumOfTares
            // 
            this.lblRallaraNumOfTares.Location = new System.Drawing.Point(22, 140);
            this.lblRallaraNumOfTares.Name = "lblRallaraNumOfTares";
            this.lblRallaraNumOfTares.Size = new System.Drawing.Size(80, 13);
            this.lblRallaraNumOfTares.TabIndex = 1;
            this.lblRallaraNumOfTares.Text = "Number of Tares";
            // 
            // lblRallaraAccuracyPercent
            // 
            this.lblRallaraAccuracyPercent.Location = new System.Drawing.Point(295, 38);
            this.lblRallaraAccuracyPercent.Name = "lblRallaraAccuracyPercent";
            this.lblRallaraAccuracyPercent.Size = new System.Drawing.Size(11, 13);
            this.lblRallaraAccuracyPercent.TabIndex = 6;
            this.lblRallaraAccuracyPercent.Text = "%";
            // 
            // lblRallaraExpansionFactor
            // 
            this.lblRallaraExpansionFactor.Location = new System.Drawing.Point(22, 90);
            this.lblRallaraExpansionFactor.Name = "lblRallaraExpansionFactor";
            this.lblRallaraExpansionFactor.Size = new System.Drawing.Size(83, 13);
            this.lblRallaraExpansionFactor.TabIndex = 3;
            this.lblRallaraExpansionFactor.Text = "Expansion Factor";
            // 
            // lblRallaraSafetyFactor
            // 
            this.lblRallaraSafetyFactor.Location = new System.Drawing.Point(22, 64);
            this.lblRallaraSafetyFactor.Name = "lblRallaraSafetyFactor";
            this.lblRallaraSafetyFactor.Size = new System.Drawing.Size(66, 13);
            this.lblRallaraSafetyFactor.TabIndex = 2;
            this.lblRallaraSafetyFactor.Text = "Safety Factor";
            // 
            // txtEditRallaraAccuracy
            // 
            this.txtEditRallaraAccuracy.EditValue = "";
            this.txtEditRallaraAccuracy.Location = new System.Drawing.Point(184, 35);
            this.txtEditRallaraAccuracy.Name = "txtEditRallaraAccuracy";
            this.txtEditRallaraAccuracy.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraAccuracy.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraAccuracy.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditRallaraAccuracy.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Black;
            this.txtEditRallaraAccuracy.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditRallaraAccuracy.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtEditRallaraAccuracy.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraAccuracy.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraAccuracy.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraAccuracy.TabIndex = 5;
            // 
            // grpBoxRallaraTare3
            // 
            this.grpBoxRallaraTare3.Controls.Add(this.cmbEditSmallestNetWeightUnit3);
            this.grpBoxRallaraTare3.Controls.Add(this.txtEditRallaraTare3);
            this.grpBoxRallaraTare3.Controls.Add(this.lblRallaraTareUnit3);
            this.grpBoxRallaraTare3.Controls.Add(this.lblRallaraSmallNetWeight3);
            this.grpBoxRallaraTare3.Controls.Add(this.lblRallaraMinWeightUnit3);
            this.grpBoxRallaraTare3.Controls.Add(this.lblRallaraMinWeight3);
            this.grpBoxRallaraTare3.Controls.Add(this.lblRallaraTare3);
            this.grpBoxRallaraTare3.Controls.Add(this.txtEditRallaraMinWeight3);
            this.grpBoxRallaraTare3.Controls.Add(this.txtEditRallaraSmallNetWeight3);
            this.grpBoxRallaraTare3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxRallaraTare3.Location = new System.Drawing.Point(724, 175);
            this.grpBoxRallaraTare3.Name = "grpBoxRallaraTare3";
            this.grpBoxRallaraTare3.Size = new System.Drawing.Size(345, 105);
            this.grpBoxRallaraTare3.TabIndex = 5;
            this.grpBoxRallaraTare3.TabStop = false;
            this.grpBoxRallaraTare3.Text = "Tare 3";
            // 
            // cmbEditSmallestNetWeightUnit3
            // 
            this.cmbEditSmallestNetWeightUnit3.Location = new System.Drawing.Point(278, 21);
            this.cmbEditSmallestNetWeightUnit3.Name = "cmbEditSmallestNetWeightUnit3";
            this.cmbEditSmallestNetWeightUnit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbEditSmallestNetWeightUnit3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbEditSmallestNetWeightUnit3.Size = new System.Drawing.Size(55, 20);
            this.cmbEditSmallestNetWeightUnit3.TabIndex = 4;
            this.cmbEditSmallestNetWeightUnit3.SelectedIndexChanged += new System.EventHandler(this.CmbEditSmallestNetWeightUnit_SelectedIndexChanged);
            // 
            // txtEditRallaraTare3
            // 
            this.txtEditRallaraTare3.EditValue = "";
            this.txtEditRallaraTare3.Location = new System.Drawing.Point(167, 47);
            this.txtEditRallaraTare3.Name = "txtEditRallaraTare3";
            this.txtEditRallaraTare3.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraTare3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraTare3.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditRallaraTare3.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditRallaraTare3.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraTare3.TabIndex = 5;
            // 
            // lblRallaraTareUnit3
            // 
            this.lblRallaraTareUnit3.Location = new System.Drawing.Point(280, 50);
            this.lblRallaraTareUnit3.Name = "lblRallaraTareUnit3";
            this.lblRallaraTareUnit3.Size = new System.Drawing.Size(6, 13);
            this.lblRallaraTareUnit3.TabIndex = 6;
            this.lblRallaraTareUnit3.Text = "g";
            // 
            // lblRallaraSmallNetWeight3
            // 
            this.lblRallaraSmallNetWeight3.Location = new System.Drawing.Point(18, 24);
            this.lblRallaraSmallNetWeight3.Name = "lblRallaraSmallNetWeight3";
            this.lblRallaraSmallNetWeight3.Size = new System.Drawing.Size(96, 13);
            this.lblRallaraSmallNetWeight3.TabIndex = 0;
            this.lblRallaraSmallNetWeight3.Text = "Smallest Net Weight";
            // 
            // lblRallaraMinWeightUnit3
            // 
            this.lblRallaraMinWeightUnit3.Location = new System.Drawing.Point(280, 76);
            this.lblRallaraMinWeightUnit3.Name = "lblRallaraMinWeightUnit3";
            this.lblRallaraMinWeightUnit3.Size = new System.Drawing.Size(6, 13);
            this.lblRallaraMinWeightUnit3.TabIndex = 8;
            this.lblRallaraMinWeightUnit3.Text = "g";
            // 
            // lblRallaraMinWeight3
            // 
            this.lblRallaraMinWeight3.Location = new System.Drawing.Point(18, 76);
            this.lblRallaraMinWeight3.Name = "lblRallaraMinWeight3";
            this.lblRallaraMinWeight3.Size = new System.Drawing.Size(77, 13);
            this.lblRallaraMinWeight3.TabIndex = 2;
            this.lblRallaraMinWeight3.Text = "Minimum Weight";
            // 
            // lblRallaraTare3
            // 
            this.lblRallaraTare3.Location = new System.Drawing.Point(18, 50);
            this.lblRallaraTare3.Name = "lblRallaraTare3";
            this.lblRallaraTare3.Size = new System.Drawing.Size(22, 13);
            this.lblRallaraTare3.TabIndex = 1;
            this.lblRallaraTare3.Text = "Tare";
            // 
            // txtEditRallaraMinWeight3
            // 
            this.txtEditRallaraMinWeight3.EditValue = "";
            this.txtEditRallaraMinWeight3.Location = new System.Drawing.Point(167, 73);
            this.txtEditRallaraMinWeight3.Name = "txtEditRallaraMinWeight3";
            this.txtEditRallaraMinWeight3.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraMinWeight3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraMinWeight3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraMinWeight3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraMinWeight3.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraMinWeight3.TabIndex = 7;
            // 
            // txtEditRallaraSmallNetWeight3
            // 
            this.txtEditRallaraSmallNetWeight3.EditValue = "";
            this.txtEditRallaraSmallNetWeight3.Location = new System.Drawing.Point(167, 21);
            this.txtEditRallaraSmallNetWeight3.Name = "txtEditRallaraSmallNetWeight3";
            this.txtEditRallaraSmallNetWeight3.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraSmallNetWeight3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraSmallNetWeight3.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditRallaraSmallNetWeight3.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditRallaraSmallNetWeight3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraSmallNetWeight3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraSmallNetWeight3.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraSmallNetWeight3.TabIndex = 3;
            // 
            // grpBoxRallaraTare2
            // 
            this.grpBoxRallaraTare2.Controls.Add(this.cmbEditSmallestNetWeightUnit2);
            this.grpBoxRallaraTare2.Controls.Add(this.txtEditRallaraSmallNetWeight2);
            this.grpBoxRallaraTare2.Controls.Add(this.txtEditRallaraTare2);
            this.grpBoxRallaraTare2.Controls.Add(this.lblRallaraTareUnit2);
            this.grpBoxRallaraTare2.Controls.Add(this.lblRallaraSmallNetWeight2);
            this.grpBoxRallaraTare2.Controls.Add(this.lblRallaraMinWeightUnit2);
            this.grpBoxRallaraTare2.Controls.Add(this.lblRallaraMinWeight2);
            this.grpBoxRallaraTare2.Controls.Add(this.lblRallaraTare2);
            this.grpBoxRallaraTare2.Controls.Add(this.txtEditRallaraMinWeight2);
            this.grpBoxRallaraTare2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxRallaraTare2.Location = new System.Drawing.Point(367, 175);
            this.grpBoxRallaraTare2.Name = "grpBoxRallaraTare2";
            this.grpBoxRallaraTare2.Size = new System.Drawing.Size(345, 105);
            this.grpBoxRallaraTare2.TabIndex = 4;
            this.grpBoxRallaraTare2.TabStop = false;
            this.grpBoxRallaraTare2.Text = "Tare 2";
            // 
            // cmbEditSmallestNetWeightUnit2
            // 
            this.cmbEditSmallestNetWeightUnit2.Location = new System.Drawing.Point(278, 20);
            this.cmbEditSmallestNetWeightUnit2.Name = "cmbEditSmallestNetWeightUnit2";
            this.cmbEditSmallestNetWeightUnit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbEditSmallestNetWeightUnit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbEditSmallestNetWeightUnit2.Size = new System.Drawing.Size(55, 20);
            this.cmbEditSmallestNetWeightUnit2.TabIndex = 4;
            this.cmbEditSmallestNetWeightUnit2.SelectedIndexChanged += new System.EventHandler(this.CmbEditSmallestNetWeightUnit_SelectedIndexChanged);
            // 
            // txtEditRallaraSmallNetWeight2
            // 
            this.txtEditRallaraSmallNetWeight2.EditValue = "";
            this.txtEditRallaraSmallNetWeight2.Location = new System.Drawing.Point(167, 20);
            this.txtEditRallaraSmallNetWeight2.Name = "txtEditRallaraSmallNetWeight2";
            this.txtEditRallaraSmallNetWeight2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraSmallNetWeight2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraSmallNetWeight2.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditRallaraSmallNetWeight2.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditRallaraSmallNetWeight2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraSmallNetWeight2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraSmallNetWeight2.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraSmallNetWeight2.TabIndex = 3;
            // 
            // txtEditRallaraTare2
            // 
            this.txtEditRallaraTare2.EditValue = "";
            this.txtEditRallaraTare2.Location = new System.Drawing.Point(167, 47);
            this.txtEditRallaraTare2.Name = "txtEditRallaraTare2";
            this.txtEditRallaraTare2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraTare2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraTare2.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditRallaraTare2.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditRallaraTare2.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraTare2.TabIndex = 5;
            // 
            // lblRallaraTareUnit2
            // 
            this.lblRallaraTareUnit2.Location = new System.Drawing.Point(280, 50);
            this.lblRallaraTareUnit2.Name = "lblRallaraTareUnit2";
            this.lblRallaraTareUnit2.Size = new System.Drawing.Size(6, 13);
            this.lblRallaraTareUnit2.TabIndex = 6;
            this.lblRallaraTareUnit2.Text = "g";
            // 
            // lblRallaraSmallNetWeight2
            // 
            this.lblRallaraSmallNetWeight2.Location = new System.Drawing.Point(19, 24);
            this.lblRallaraSmallNetWeight2.Name = "lblRallaraSmallNetWeight2";
            this.lblRallaraSmallNetWeight2.Size = new System.Drawing.Size(96, 13);
            this.lblRallaraSmallNetWeight2.TabIndex = 0;
            this.lblRallaraSmallNetWeight2.Text = "Smallest Net Weight";
            // 
            // lblRallaraMinWeightUnit2
            // 
            this.lblRallaraMinWeightUnit2.Location = new System.Drawing.Point(280, 76);
            this.lblRallaraMinWeightUnit2.Name = "lblRallaraMinWeightUnit2";
            this.lblRallaraMinWeightUnit2.Size = new System.Drawing.Size(6, 13);
            this.lblRallaraMinWeightUnit2.TabIndex = 8;
            this.lblRallaraMinWeightUnit2.Text = "g";
            // 
            // lblRallaraMinWeight2
            // 
            this.lblRallaraMinWeight2.Location = new System.Drawing.Point(19, 76);
            this.lblRallaraMinWeight2.Name = "lblRallaraMinWeight2";
            this.lblRallaraMinWeight2.Size = new System.Drawing.Size(77, 13);
            this.lblRallaraMinWeight2.TabIndex = 2;
            this.lblRallaraMinWeight2.Text = "Minimum Weight";
            // 
            // lblRallaraTare2
            // 
            this.lblRallaraTare2.Location = new System.Drawing.Point(19, 50);
            this.lblRallaraTare2.Name = "lblRallaraTare2";
            this.lblRallaraTare2.Size = new System.Drawing.Size(22, 13);
            this.lblRallaraTare2.TabIndex = 1;
            this.lblRallaraTare2.Text = "Tare";
            // 
            // txtEditRallaraMinWeight2
            // 
            this.txtEditRallaraMinWeight2.EditValue = "";
            this.txtEditRallaraMinWeight2.Location = new System.Drawing.Point(167, 73);
            this.txtEditRallaraMinWeight2.Name = "txtEditRallaraMinWeight2";
            this.txtEditRallaraMinWeight2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraMinWeight2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraMinWeight2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraMinWeight2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraMinWeight2.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraMinWeight2.TabIndex = 7;
            // 
            // grpBoxRallaraTare1
            // 
            this.grpBoxRallaraTare1.Controls.Add(this.cmbEditSmallestNetWeightUnit1);
            this.grpBoxRallaraTare1.Controls.Add(this.lblRallaraTareUnit1);
            this.grpBoxRallaraTare1.Controls.Add(this.txtEditRallaraTare1);
            this.grpBoxRallaraTare1.Controls.Add(this.lblRallaraSmallNetWeight1);
            this.grpBoxRallaraTare1.Controls.Add(this.txtEditRallaraMinWeight1);
            this.grpBoxRallaraTare1.Controls.Add(this.lblRallaraMinWeightUnit1);
            this.grpBoxRallaraTare1.Controls.Add(this.lblRallaraTare1);
            this.grpBoxRallaraTare1.Controls.Add(this.lblRallaraMinWeight1);
            this.grpBoxRallaraTare1.Controls.Add(this.txtEditRallaraSmallNetWeight1);
            this.grpBoxRallaraTare1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxRallaraTare1.Location = new System.Drawing.Point(11, 175);
            this.grpBoxRallaraTare1.Name = "grpBoxRallaraTare1";
            this.grpBoxRallaraTare1.Size = new System.Drawing.Size(345, 105);
            this.grpBoxRallaraTare1.TabIndex = 3;
            this.grpBoxRallaraTare1.TabStop = false;
            this.grpBoxRallaraTare1.Text = "Tare 1";
            // 
            // cmbEditSmallestNetWeightUnit1
            // 
            this.cmbEditSmallestNetWeightUnit1.Location = new System.Drawing.Point(278, 21);
            this.cmbEditSmallestNetWeightUnit1.Name = "cmbEditSmallestNetWeightUnit1";
            this.cmbEditSmallestNetWeightUnit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbEditSmallestNetWeightUnit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbEditSmallestNetWeightUnit1.Size = new System.Drawing.Size(55, 20);
            this.cmbEditSmallestNetWeightUnit1.TabIndex = 4;
            this.cmbEditSmallestNetWeightUnit1.SelectedIndexChanged += new System.EventHandler(this.CmbEditSmallestNetWeightUnit_SelectedIndexChanged);
            // 
            // lblRallaraTareUnit1
            // 
            this.lblRallaraTareUnit1.Location = new System.Drawing.Point(280, 50);
            this.lblRallaraTareUnit1.Name = "lblRallaraTareUnit1";
            this.lblRallaraTareUnit1.Size = new System.Drawing.Size(6, 13);
            this.lblRallaraTareUnit1.TabIndex = 6;
            this.lblRallaraTareUnit1.Text = "g";
            // 
            // txtEditRallaraTare1
            // 
            this.txtEditRallaraTare1.EditValue = "";
            this.txtEditRallaraTare1.Location = new System.Drawing.Point(167, 47);
            this.txtEditRallaraTare1.Name = "txtEditRallaraTare1";
            this.txtEditRallaraTare1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraTare1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraTare1.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraTare1.TabIndex = 5;
            // 
            // lblRallaraSmallNetWeight1
            // 
            this.lblRallaraSmallNetWeight1.Location = new System.Drawing.Point(18, 24);
            this.lblRallaraSmallNetWeight1.Name = "lblRallaraSmallNetWeight1";
            this.lblRallaraSmallNetWeight1.Size = new System.Drawing.Size(96, 13);
            this.lblRallaraSmallNetWeight1.TabIndex = 0;
            this.lblRallaraSmallNetWeight1.Text = "Smallest Net Weight";
            // 
            // txtEditRallaraMinWeight1
            // 
            this.txtEditRallaraMinWeight1.EditValue = "";
            this.txtEditRallaraMinWeight1.Location = new System.Drawing.Point(167, 73);
            this.txtEditRallaraMinWeight1.Name = "txtEditRallaraMinWeight1";
            this.txtEditRallaraMinWeight1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraMinWeight1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraMinWeight1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraMinWeight1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraMinWeight1.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraMinWeight1.TabIndex = 7;
            // 
            // lblRallaraMinWeightUnit1
            // 
            this.lblRallaraMinWeightUnit1.Location = new System.Drawing.Point(280, 76);
            this.lblRallaraMinWeightUnit1.Name = "lblRallaraMinWeightUnit1";
            this.lblRallaraMinWeightUnit1.Size = new System.Drawing.Size(6, 13);
            this.lblRallaraMinWeightUnit1.TabIndex = 8;
            this.lblRallaraMinWeightUnit1.Text = "g";
            // 
            // lblRallaraTare1
            // 
            this.lblRallaraTare1.Location = new System.Drawing.Point(18, 50);
            this.lblRallaraTare1.Name = "lblRallaraTare1";
            this.lblRallaraTare1.Size = new System.Drawing.Size(22, 13);
            this.lblRallaraTare1.TabIndex = 1;
            this.lblRallaraTare1.Text = "Tare";
            // 
            // lblRallaraMinWeight1
            // 
            this.lblRallaraMinWeight1.Location = new System.Drawing.Point(18, 76);
            this.lblRallaraMinWeight1.Name = "lblRallaraMinWeight1";
            this.lblRallaraMinWeight1.Size = new System.Drawing.Size(77, 13);
            this.lblRallaraMinWeight1.TabIndex = 2;
            this.lblRallaraMinWeight1.Text = "Minimum Weight";
            // 
            // txtEditRallaraSmallNetWeight1
            // 
            this.txtEditRallaraSmallNetWeight1.EditValue = "";
            this.txtEditRallaraSmallNetWeight1.Location = new System.Drawing.Point(167, 21);
            this.txtEditRallaraSmallNetWeight1.Name = "txtEditRallaraSmallNetWeight1";
            this.txtEditRallaraSmallNetWeight1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditRallaraSmallNetWeight1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEditRallaraSmallNetWeight1.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditRallaraSmallNetWeight1.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditRallaraSmallNetWeight1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraSmallNetWeight1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditRallaraSmallNetWeight1.Size = new System.Drawing.Size(105, 20);
            this.txtEditRallaraSmallNetWeight1.TabIndex = 3;
            // 
            // lblRallaraMWCertID
            // 
            this.lblRallaraMWCertID.Location = new System.Drawing.Point(22, 12);
            this.lblRallaraMWCertID.Name = "lblRallaraMWCertID";
            this.lblRallaraMWCertID.Size = new System.Drawing.Size(113, 13);
            this.lblRallaraMWCertID.TabIndex = 0;
            this.lblRallaraMWCertID.Text = "MinWeigh Certificate ID";
            // 
            // txtEditRallaraMWCertID
            // 
            this.txtEditRallaraMWCertID.EditValue = "";
            this.txtEditRallaraMWCertID.Location = new System.Drawing.Point(184, 9);
            this.txtEditRallaraMWCertID.Name = "txtEditRallaraMWCertID";
            this.txtEditRallaraMWCertID.Size = new System.Drawing.Size(157, 20);
            this.txtEditRallaraMWCertID.TabIndex = 4;
            // 
            // pnlBoxRallaraMWDescription
            // 
            this.pnlBoxRallaraMWDescription.Controls.Add(this.lblRallaraAccuracy);
            this.pnlBoxRallaraMWDescription.Controls.Add(this.lblRallaraMWCertID);
            this.pnlBoxRallaraMWDescription.Controls.Add(this.txtEditRallaraMWCertID);
            this.pnlBoxRallaraMWDescription.Controls.Add(this.lblRallaraAccuracyPercent);
            this.pnlBoxRallaraMWDescription.Controls.Add(this.txtEditRallaraAccuracy);
            this.pnlBoxRallaraMWDescription.Controls.Add(this.txtEditRallaraSafetyFactor);
            this.pnlBoxRallaraMWDescription.Controls.Add(this.lblRallaraExpansionFactor);
            this.pnlBoxRallaraMWDescription.Controls.Add(this.lblRallaraSafetyFactor);
            this.pnlBoxRallaraMWDescription.Controls.Add(this.txtEditRallaraExpansionFactor);
            this.pnlBoxRallaraMWDescription.Location = new System.Drawing.Point(0, 15);
            this.pnlBoxRallaraMWDescription.Name = "pnlBoxRallaraMWDescription";
            this.pnlBoxRallaraMWDescription.Size = new System.Drawing.Size(369, 116);
            this.pnlBoxRallaraMWDescription.TabIndex = 0;
            // 
            // RallaraMinWeighSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(922, 294);
            this.Controls.Add(this.pnlBoxRallaraMWDescription);
            this.Controls.Add(this.cmbBoxEditRallaraNumberOfTares);
            this.Controls.Add(this.lblRallaraNumOfTares);
            this.Controls.Add(this.grpBoxRallaraTare3);
            this.Controls.Add(this.grpBoxRallaraTare2);
            this.Controls.Add(this.grpBoxRallaraTare1);
            this.Name = "RallaraMinWeighSettings";
            this.Size = new System.Drawing.Size(1081, 294);
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraExpansionFactor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraSafetyFactor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBoxEditRallaraNumberOfTares.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraAccuracy.Properties)).EndInit();
            this.grpBoxRallaraTare3.ResumeLayout(false);
            this.grpBoxRallaraTare3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEditSmallestNetWeightUnit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraTare3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraMinWeight3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraSmallNetWeight3.Properties)).EndInit();
            this.grpBoxRallaraTare2.ResumeLayout(false);
            this.grpBoxRallaraTare2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEditSmallestNetWeightUnit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraSmallNetWeight2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraTare2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraMinWeight2.Properties)).EndInit();
            this.grpBoxRallaraTare1.ResumeLayout(false);
            this.grpBoxRallaraTare1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEditSmallestNetWeightUnit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraTare1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraMinWeight1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraSmallNetWeight1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditRallaraMWCertID.Properties)).EndInit();
            this.pnlBoxRallaraMWDescription.ResumeLayout(false);
            this.pnlBoxRallaraMWDescription.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
