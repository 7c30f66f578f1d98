#region Imports

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using LARSII.Language;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.DevicePackage.DataTypes;

using DevExpress.Utils;
using DevExpress.XtraEditors;

#endregion

namespace LARSII.Modules.Rallara
{
    public partial class ToleranceProfileDescription : LarsModuleBase
    {
        #region Fields

        public ToleranceProfileData data { get; internal set; }
        private bool reentry = false;
        private uint PreviousValueUnits;
        private List<string> listOtherToleranceProfileNames;
        private bool isDefaultOldValue = false;
        private uint balanceSelectableUnits;
        #endregion

        #region Ctor

        public ToleranceProfileDescription(ref ToleranceProfileData tpd, List<string> inListToleranceProfileNames, uint balanceSelectableUnits)
        {
            InitializeComponent();
            data = tpd;
            // Captured before any handler writes to data, so it is the baseline for the "default
            // turned off" check in validation.
            isDefaultOldValue = tpd.IsDefault;
            listOtherToleranceProfileNames = inListToleranceProfileNames;
            this.balanceSelectableUnits = balanceSelectableUnits;

            // Data binding
            InitializeBinding();
            ListAllowedUnits(data.Units);
            cmbBoxIsDefault.SelectedItem = data.IsDefault == true ? "True" : "False";
        }
        #endregion

        #region Misc

        /// <summary>
        /// OnValidation pushes the text into data only when the editor validates, not on every
        /// keystroke.
        /// </summary>
        private void InitializeBinding()
        {
            // ProfileID
            txtEditTolProfID.DataBindings.Add("Text", data, "profileId", false, DataSourceUpdateMode.OnValidation);
            // Tolerance Profile Name
            txtEditTolName.DataBindings.Add("Text", data, "Name", false, DataSourceUpdateMode.OnValidation);
        }

        private void ListAllowedUnits(uint Units)
        {            
            // Items are built from AllUnits here, so this must run before SetEditValue and the
            // loop that enables items.
            chkCmbBoxAllowedUnits.Properties.SetFlags(typeof(AllUnits));
            chkCmbBoxAllowedUnits.SetEditValue(Units);            
            chkCmbBoxAllowedUnits.ForeColor = Color.White;
                                    
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in chkCmbBoxAllowedUnits.Properties.Items)
            {
                // An item stays enabled only if its bit already lies inside
                // balanceSelectableUnits. With 0b0101, a unit 0b0100 gives 0b0101 (enabled) and
                // 0b0010 gives 0b0111 (disabled).
                AllUnits unit = (AllUnits)item.Value;
                //This assures that the balanceSelectableUnits is not overridden.
                item.Enabled = ((balanceSelectableUnits | (UInt32)unit) == balanceSelectableUnits) ? true : false;
            }
        }

        //These routines are some workarounds to the extensive devexpress bugs related to the CheckedComboBoxEdit control
        private void chkCmbBoxAllowedUnits_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // Last value it totals the value for each property checked.
            DevExpress.XtraEditors.CheckedComboBoxEdit cmb = sender as DevExpress.XtraEditors.CheckedComboBoxEdit;
            // EditValue holds the checked flags combined into one value; it is stored only when
            // the popup closes.
            data.Units = Convert.ToUInt32(cmb.EditValue);
            Console.WriteLine("data.Units = " + data.Units);
        }

        #endregion

        #region Validation

        public List<string> ValidateToleranceProfileDescriptionInfo()
        {
            List<string> retlist = new List<string>();
            //Strings must not be empty
            foreach (Control control in this.Controls)
                if (control is TextEdit || control is ComboBoxEdit)
                    if (string.IsNullOrEmpty(control.Text))
                    {
                        //There is an empty string
                        retlist.Add(LanguageHelper.GetCaption("ValidationMessagesNullEmpty"));
                        control.Focus();
                        // Stop at the first empty control, so at most one empty message is added
                        // and focus goes to the first empty control in Controls order.
                        break;
                    }

            // Tolerance profile name must be 22 chars max
            if (data.Name.Length > 22)
            {
                // A name of exactly 22 characters passes.
                retlist.Add(LanguageHelper.GetCaption("ToleranceProfileName22CharsMax"));
            }

            // Does not allow any special chars other than the ones accepted
            
            Regex onlyAlphaNumeric = new Regex(@"[a-zA-Z0-9-: :]");
            // Each failing character adds its own message, so two such characters give two
            // entries.
            foreach (char ch in data.Name.ToCharArray())
            {
                Console.WriteLine(ch);
                if (!onlyAlphaNumeric.IsMatch(ch.ToString()))
                {
                    retlist.Add(LanguageHelper.GetCaption("ToleranceProfileNameAllowOnlyAlphaNumeric"));
                }
            }
            
            // Checks if ToleranceProfile name not unique
            if (listOtherToleranceProfileNames.Contains(data.Name.ToUpper()))
            {
                // Only the upper-cased name is looked up, so the list must hold the other names in
                // upper case.
                retlist.Add(LanguageHelper.GetCaption("ToleranceProfileNameMustBeUnique"));
            }

            // if it was IsDefault true then go to false
            if (!data.IsDefault && isDefaultOldValue)
                retlist.Add(LanguageHelper.GetCaption("ToleranceProfileDefaultError"));

            // The header goes first and only when there are errors; an empty list means the
            // profile is valid.
            if (retlist.Count > 0)
                retlist.Insert(0, LanguageHelper.GetCaption("ValidationMessagesTPWarning"));

            return retlist;
        }

        private void txtEditTolName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            Regex onlyAlphaNumeric = new Regex(@"[a-zA-Z0-9-: :]");

            if (!onlyAlphaNumeric.IsMatch(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
            // Backspace fails the pattern above, so this must come after it to let deletion
            // through.
            if (e.KeyChar == (Char)8)
            {
                e.Handled = false;
            }
        }

        private void cmbBoxIsDefault_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any selection other than "True" stores false.
            data.IsDefault = ((string)cmbBoxIsDefault.SelectedItem == "True");
        }
        #endregion

        private void txtEditTolName_EditValueChanged(object sender, EventArgs e)
        {
            // The editor text is left as typed so spaces can be entered between words; only the
            // stored name is trimmed.
            data.Name = txtEditTolName.Text.Trim();
        }

        /// <summary>
        /// Forwards to a nested module when one has focus; otherwise acts only when the focused
        /// control is a TextBox.
        /// </summary>
        public override void ApplyCopyToActiveControl()
        {
            // If one our composites (me) are the active control, ask them to Copy their active control, 
            // otherwise just copy this control.
            LarsModuleBase innerModule = ActiveControl as LarsModuleBase;
            if (innerModule != null)
            {
                innerModule.ApplyCopyToActiveControl();
            }
            else
            {
                TextBox control = ActiveControl as TextBox;
                if (control != null)
                {
                    control.Copy();
                }
            }
        }

        /// <summary>
        /// Same forwarding rule as ApplyCopyToActiveControl.
        /// </summary>
        public override void ApplyPasteToActiveControl()
        {
            // If one our composites (me) are the active control, ask them to Paste to their active control, 
            // otherwise just paste to this control.
            LarsModuleBase innerModule = ActiveControl as LarsModuleBase;
            if (innerModule != null)
            {
                innerModule.ApplyPasteToActiveControl();
            }
            else
            {
                TextBox control = ActiveControl as TextBox;
                if (control != null)
                {
                    control.Paste();
                }
            }
        }

        /// <summary>
        /// Same forwarding rule as ApplyCopyToActiveControl.
        /// </summary>
        public override void ApplyCutToActiveControl()
        {
            // If one our composites (me) are the active control, ask them to Cut their active control, 
            // otherwise just cut this control.
            LarsModuleBase innerModule = ActiveControl as LarsModuleBase;
            if (innerModule != null)
            {
                innerModule.ApplyCutToActiveControl();
            }
            else
            {
                TextBox control = ActiveControl as TextBox;
                if (control != null)
                {
                    control.Cut();
                }
            }
        }
    }
}
