/*
 * Looks up a balance by serial number in the device database, checks its location and, optionally,
 * that its model and unit match the current settings. It then loads min-weigh balance data into
 * Settings and copies model and manufacturer into the bound editors. The other handlers keep form
 * controls and Settings in step: weight sets are filtered by accuracy class according to the
 * resolution for the minimum tare group, and CMV use is forced for E2 sets. The linearity point
 * count is saved to user settings, and tare vessel fields are enabled per checkbox. The clipboard
 * overrides act only on a standard TextBox.
 */
using DevExpress.XtraEditors;
using LARSII;
using LARSII.Language;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LARSII.Modules {
  public partial class USP41TareSettings : LarsModuleBase {
    // methods:

    /**
     * Read Balance Model and Manufacturer data from standard DSM and use it
     * as default (to avoid double data entry)
     */
    protected bool GetBalanceData(string snr, bool checkCurrentDevice) {
      try {
        // A null or empty list takes the else branch, which warns that the serial number was not
        // found and returns false.
        List<Device> devices = DSMInfo.GetListOfDevices(snr);
        Device device = null;
        if (devices != null && devices.Count > 0) {
          // The dialog is created for any non-empty list but shown only when several devices
          // match. Cancelling returns false before Settings.Device is touched.
          using (SelectDeviceFromList selectDevice = new SelectDeviceFromList(devices)) {
          if (devices.Count > 1) {
            if (selectDevice.ShowDialog() == DialogResult.Cancel) {
              return false;
            }
            device = selectDevice.SelectedDevice;
          } else if (devices.Count == 1) {
            device = devices[0];
          }
          }
        } else {
            XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("IDP_SNRNOTFOUNDINDSM"), snr), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
        // device stays null if the dialog closes without a selection; that case reaches the final
        // return false without any message.
        if (device != null) {
          // DSM building/room/floor set?
          if ((device.Building == null) ||
              ((device.Building != null) && (device.Building.Length == 0))) {
            if ((device.Room == null) ||
                ((device.Room != null) && (device.Room.Length == 0))) {
              if ((device.Floor == null) ||
                  ((device.Floor != null) && (device.Floor.Length == 0))) {
                XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_BLDGROOMFLOORUNDEFINEDINDSM"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
              }
            }
          }
          // Assigned before the consistency checks, so a later false return still leaves this
          // device in Settings.
          Settings.Device = device;
          if (checkCurrentDevice) {
            // An empty Settings.Balance skips the model comparison. A non-empty one must equal the
            // device's ModelName exactly.
            if ((Settings.Balance.Length > 0) && (device.ModelName != Settings.Balance)) {
              XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("ID_MSG_SERIALNUMBERASSIGNEDTODIFFDEV"), device.SerialNumber, device.ModelName), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              return false;
            }
            // Only gram or milligram is accepted as the configured unit. The device's
            // UnitOfMeasure string must then equal Settings.Unit.ToString() exactly.
            if ((Settings.Unit != Unit.Gram) && (Settings.Unit != Unit.Milligram)) {
              XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("IDP_MINW_SET_DEFUNIT"), Settings.Unit), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              return false;
            }
            string unit = device.DeviceConfigurationWeighingData.UnitOfMeasure;
            if (unit != Settings.Unit.ToString()) {
              XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("IDP_MINW_SET_DSMUNIT"), Settings.Unit, unit), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              return false;
            }
          }
          // Cleared first so values from an earlier lookup are not mixed with this device's. Any
          // exception from the lookup is reported as "no data" and returns false.
          Settings.MinWeighBalanceData.Clear();
          int minWeighRes = -1;
          try {
            minWeighRes = DSMInfo.GetMinWeighBalanceData(device, Settings.MinWeighBalanceData);
          } catch {
            XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("IDP_SNRFOUNDNODATAINDSM"), snr), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
          }
          // Result 2 and result 1 are rejected with their own messages. Any other return value is
          // treated as success.
          if (minWeighRes == 2) { // serial number not found in DSM
            XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("IDP_SNRNOTFOUNDINDSM"), snr), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
          } else if (minWeighRes == 1) { // device found, but not defined
            XtraMessageBox.Show(string.Format(LanguageHelper.GetCaption("ID_MSG_SERIALNUMBERNOMODELCONFIG"), snr), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
          } else { // set model and manufacturer data
            textEditBalance.Text = Settings.MinWeighBalanceData.ModelName;
            // WriteValue commits the assigned text to the bound data source right away rather than
            // waiting for validation. It is skipped when the editor has no Text binding.
            if (textEditBalance.DataBindings["Text"] != null) {
              textEditBalance.DataBindings["Text"].WriteValue();
            }
            textEditManufacturer.Text = Settings.MinWeighBalanceData.Manufacturer;
            if (textEditManufacturer.DataBindings["Text"] != null) {
              textEditManufacturer.DataBindings["Text"].WriteValue();
            }
            return true;
          }
        }
        return false;
      } catch (Exception ex) {
        XtraMessageBox.Show(ex.Message, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
        return false;
      }
    }

    /// <summary>
    /// Fetches the model for the type name under a fixed manufacturer string and maps its Family
    /// text to the enum. A null model gives None, and so does an unmatched family that is not an
    /// MS/ML name.
    /// </summary>
    private BalanceFamily DetermineBalanceFamily(string typeName) {
      Model model = DsmService.Instance.ArmClient.GetModel(typeName, "SYNEREX ALNOLOR");
      BalanceFamily type = BalanceFamily.None;
      // Names starting with "WXS" are forced into the XS/XP Precision family whatever the service
      // reports. This changes the returned model object itself.
      if (model != null && typeName.StartsWith("WXS")) {
        model.Family = "XS/XP Precision";
      }
      if (model != null) {
        if (model.Family == "AX/MX/UMX") {
          type = BalanceFamily.AX_MX_UMX;
        } else if (model.Family == "XS/XP Analytical") {
          type = BalanceFamily.XS_XP_Analytical;
        } else if (model.Family == "XS/XP Precision") {
          type = BalanceFamily.XS_XP_Precision;
        } else if (model.Family == "AG/PG-S/SAG") {
          type = BalanceFamily.AG_PG_SAG;
        } else if (model.Family == "AB-S/PB-S") {
          type = BalanceFamily.AB_PBS;
        } else if (model.Family == "AB/PB/SB") {
          type = BalanceFamily.AB_PB_SB;
        } else if (model.Family == "PR/SR") {
          type = BalanceFamily.PR_SR;
        } else if (model.Family == "AE/PE") {
          type = BalanceFamily.AE_PE;
        } else if (model.Family == "AJ/PJ") {
          type = BalanceFamily.AJ_PJ;
        } else if (model.Family == "AM/PM/SM") {
          type = BalanceFamily.AM_PM_SM;
        } else if (model.Family == "AT/MT/UMT") {
          type = BalanceFamily.AT_MT_UMT;
        } else if (model.Family == "Any type") {
          type = BalanceFamily.AnyType;
        } else if (typeName.StartsWith("MS") || typeName.StartsWith("ML")) {
          type = BalanceFamily.MS_ML;
          if (typeName.Contains("T")) {
            type = BalanceFamily.MS_ML_T;
          }
        }
      }
      return type;
    }

    private void XtraTabSettings_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
      // Notification is switched on when the test page is selected. Leaving the page does not
      // switch it off.
      if (e.Page == settingsTabTest) {
        (Settings as USP41PropertyChangedNotification).NotifyOnPropertyChanged = true;
      }
    }
    private void ShowTestWeightNumbers() {
      // Resets the weight set choice and CMV use before refilling the list, so a selection made
      // under an earlier resolution cannot survive.
      int res = Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Minimum);
      comboBoxEditWeightSet.Properties.Items.Clear();
      Settings.WeightSetNumber = string.Empty;
      comboBoxEditWeightSet.EditValue = string.Empty;
      Settings.UseCMV = false;
      checkEditUseCMV.Checked = false;
      checkEditUseCMV.Enabled = true;

      // The class lists nest: s1 includes s2, and s0 includes s1. A lower resolution value
      // therefore admits more classes.
      List<string> s2 = new List<string> { "E2", "ASTM 0", "ASTM 1" };
      List<string> s1 = new List<string> { "F1", "ASTM 2", "ASTM 3" };
      s1.AddRange(s2);
      List<string> s0 = new List<string> { "F2", "ASTM 4", "ASTM 5", "ASTM 6"};
      s0.AddRange(s1);
      foreach (TestWeightSet twset in weightSet) {
        // For example, res 7 lists only E2/ASTM 0/ASTM 1 sets, res 5 adds F1/ASTM 2/ASTM 3, and
        // res 3 or any lower value, negatives included, also adds F2 and ASTM 4 to 6.
        if (res >= 6) { // show 1mg
          if (s2.Contains(twset.Class)) {
            comboBoxEditWeightSet.Properties.Items.Add(twset.WeightSetNumber);
          }
        } else if (res >= 4) { // show 10ug
          if (s1.Contains(twset.Class)) {
            comboBoxEditWeightSet.Properties.Items.Add(twset.WeightSetNumber);
          }
        } else if (res <= 3) { // show 0.1ug
          if (s0.Contains(twset.Class)) {
            comboBoxEditWeightSet.Properties.Items.Add(twset.WeightSetNumber);
          }
        }
      }
    }
    private void ComboBoxEditWeightSet_SelectedIndexChanged(object sender, EventArgs e) {
      // The class and CMV completeness are looked up from the selected set number's text.
      string twClass = TestWeight.GetClass(comboBoxEditWeightSet.Text);
      bool cmvComplete = TestWeight.IsCMVComplete(comboBoxEditWeightSet.Text);
      checkEditUseCMV.Enabled = cmvComplete;
      // E2 sets require complete CMV. An incomplete one clears the selection, while a complete one
      // forces UseCMV on and locks the checkbox.
      if (twClass == "E2") {
        if (!cmvComplete) {
          XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_WEIGHTSETINCOMPLETECMV"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          comboBoxEditWeightSet.EditValue = string.Empty;
          Settings.WeightSetNumber = string.Empty;
        } else {
          checkEditUseCMV.Checked = true;
          checkEditUseCMV.Enabled = false;
        }
      } else {
        // Other classes start with CMV off and let the user opt in only when CMV is complete. The
        // checkbox change reaches Settings.UseCMV through its CheckedChanged handler.
        checkEditUseCMV.Checked = false;
        checkEditUseCMV.Enabled = cmvComplete;
      }
    }
    private void CheckEditLinearity_Click(object sender, EventArgs e) {
    }
    private void CheckEditLinearity_CheckedChanged(object sender, EventArgs e) {
    }
    private void ComboBoxEditLinearityTestPoints_SelectedIndexChanged(object sender, EventArgs e) {
      // Returns early on empty text. SelectedItem is cast to int, so the combo items must be boxed
      // integers.
      if (comboBoxEditLinearityTestPoints.Text.Length < 1)
        return;
      Settings.LinearityPoints = (int)comboBoxEditLinearityTestPoints.SelectedItem;
      // Also saved to application settings so the choice persists into later sessions.
      LARSII.Properties.Settings.Default.Usp41LinearityPoints = (int)comboBoxEditLinearityTestPoints.SelectedItem;
      LARSII.Properties.Settings.Default.Save();
    }
    private void CheckEditEccentricity_CheckedChanged(object sender, EventArgs e) {
    }
    private void CheckEditTareVesselUsed1_CheckedChanged(object sender, EventArgs e) {
      // ID and description fields are usable only while their vessel checkbox is ticked; vessels 2
      // and 3 follow the same rule.
      textEditTareVesselID1.Enabled = checkEditTareVesselUsed1.Checked;
      textEditTareVesselDesc1.Enabled = checkEditTareVesselUsed1.Checked;
    }
    private void CheckEditTareVesselUsed2_CheckedChanged(object sender, EventArgs e) {
      textEditTareVesselID2.Enabled = checkEditTareVesselUsed2.Checked;
      textEditTareVesselDesc2.Enabled = checkEditTareVesselUsed2.Checked;
    }
    private void CheckEditTareVesselUsed3_CheckedChanged(object sender, EventArgs e) {
      textEditTareVesselID3.Enabled = checkEditTareVesselUsed3.Checked;
      textEditTareVesselDesc3.Enabled = checkEditTareVesselUsed3.Checked;
    }
    private void ComboBoxEditWeightSet_Click(object sender, EventArgs e) {
      // An empty list means no test weight set matched, or none has been loaded. The user is told
      // and sent back to the first tab page.
      if (comboBoxEditWeightSet.Properties.Items.Count == 0) {
        XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_UNABLETOREADACCURACY"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
        xtraTabSettings.SelectedTabPageIndex = 0;
      }
    }
    private void CheckEditUseCMV_CheckedChanged(object sender, EventArgs e) {
      Settings.UseCMV = checkEditUseCMV.Checked;
    }
    private void TextEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
      TextEdit editor = sender as TextEdit;
      string name = editor.Name;
      // An emptied editor is given "0" instead, so the bound value never becomes an empty string.
      if ((editor != null) && ((string)e.NewValue == string.Empty)) {
        e.NewValue = "0";
      }
    }
    private void TextEditTareMinWeight_Enter(object sender, EventArgs e) {
      // The hint is visible only while the tare minimum weight editor has focus.
      labelHint1.Visible = true;
    }
    private void TextEditTareMinWeight_Leave(object sender, EventArgs e) {
      labelHint1.Visible = false;
    }
    // overrides:

    public override void ApplyCopyToActiveControl() {
      // Acts only when the active control is a WinForms TextBox; for any other control the call
      // does nothing. Paste and cut below follow the same rule.
      TextBox box = ActiveControl as TextBox;
      if (box != null) {
        box.Copy();
      }
      return;
    }

    public override void ApplyPasteToActiveControl() {
      TextBox box = ActiveControl as TextBox;
      if (box != null) {
        box.Paste();
      }
    }

    public override void ApplyCutToActiveControl() {
      TextBox box = ActiveControl as TextBox;
      if (box != null) {
        box.Cut();
      }
      return;
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // Designer components are released only on an explicit dispose, not from a finalizer.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }    // end of class

}    // end of namespace
