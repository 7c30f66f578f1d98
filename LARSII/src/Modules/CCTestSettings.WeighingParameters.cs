/*
 * Fills and edits the weighing part of the comparator test settings form: device identity fields,
 * per-family weighing parameters read from and written to the balance, the weighing unit list, the
 * test weight sets offered, and eccentricity pan options. Reading and writing both run as a queue
 * of command IDs held in param. A starter method fills param for the balance family, subscribes a
 * handler to command.Updated, then calls that handler once by hand. Each later handler call deals
 * with the last reply, sends the next queued command, and unsubscribes once param is empty. The
 * fields cmd and value carry a parsed reply from the read handler to SetToUI, which moves onto the
 * UI thread before touching controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Kernel;

using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;

namespace LARSII.Modules
{
  public partial class CCTestSettings : LarsModuleBase
  {
    #region CCTestSettings

    /// <summary>
    /// Shows identity data from the current device's data block, choosing each field by a fallback
    /// order; e.g. the balance box takes BALANCE_NUMBER, else BALANCE_TYPE, else an empty string.
    /// </summary>
    private void ReadBalanceSerialNumber()
    {
      // Weighing mode 不适用 MD seties instrument Controler
      comboBoxEditWeighingMode.Enabled = !(DeviceManager.Instance.GetDevicePlatform() == Platforms.QUANTOS);
      comboBoxEditEnvironment.Enabled = !(DeviceManager.Instance.GetDevicePlatform() == Platforms.QUANTOS);
      comboBoxEditValueRelease.Enabled = !(DeviceManager.Instance.GetDevicePlatform() == Platforms.QUANTOS);
      comboBoxEditAutoZero.Enabled = !(DeviceManager.Instance.GetDevicePlatform() == Platforms.QUANTOS);

      // A null Data marks a value to skip, so the branches below test Data before calling
      // ToString.
      DataItem balanceSerial = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.SERIAL_NUMBER);
      DataItem balanceNumber = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.BALANCE_NUMBER);
      DataItem balanceLockSerial = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.BRIDGE_LOCK_MODE_1_SERIAL);
      DataItem balanceLockNumber = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.BRIDGE_LOCK_MODE_1_NUMBER);
      DataItem terminalLockSerial = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.BRIDGE_LOCK_MODE_2_SERIAL);
      DataItem terminalLockType = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.BRIDGE_LOCK_MODE_2_NAME);
      DataItem terminalSerial = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ASSE_0070);
      DataItem softwareSerial = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.AREO0006);
      DataItem balanceType = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.BALANCE_TYPE);

      try
      {
        textEditBalance.EditValue = balanceNumber.Data != null ? balanceNumber.Data.ToString() : (balanceType.Data != null ? balanceType.Data.ToString() : String.Empty);

        // Serial number sources are tried in order: SERIAL_NUMBER, then AREO0006, then
        // BRIDGE_LOCK_MODE_1_SERIAL. Only the first non-null one is used, and if none is set the
        // serial box keeps its previous text.
        if (balanceSerial.Data != null)
        {
          textEditSerialNumber.EditValue = balanceSerial.Data.ToString();
          // On QUANTOS, balance and bridge type both come from BALANCE_TYPE, replacing the balance
          // text set above; a null BALANCE_TYPE here throws inside the try, so the terminal fields
          // below are then left unset.
          if (DeviceManager.Instance.GetDevicePlatform() == Platforms.QUANTOS)
          {
            textEditBalance.EditValue = balanceType.Data.ToString();
            textEditBridgeType.EditValue = balanceType.Data.ToString();
          }
        }
        else if (softwareSerial.Data != null)
        {
          textEditSerialNumber.EditValue = softwareSerial.Data.ToString();
        }
        else if (balanceLockSerial.Data != null)
        {
          textEditSerialNumber.EditValue = balanceLockSerial.Data.ToString();
          textEditBridgeType.EditValue = balanceLockNumber.Data != null ? balanceLockNumber.Data.ToString() : string.Empty;
        }

        // Terminal fields are filled regardless of which serial branch ran, from the second
        // lock-mode items.
        if (terminalLockSerial.Data != null)
        {
          textEditTerminalSerial.EditValue = terminalLockSerial.Data.ToString();
          textEditTerminalType.EditValue = terminalLockType.Data != null ? terminalLockType.Data.ToString() : string.Empty;
        }
      }
      catch { }
    }

    private void ReadWeighingParameters(BalanceFamily family)
    {
      // The read and write chains share this queue, so clearing drops anything left from a
      // previous chain.
      param.Clear();
      switch (family)
      {
        case BalanceFamily.XP:
          param.Enqueue(CommandID.AREO0003);
          param.Enqueue(CommandID.ASSE_0021);
          param.Enqueue(CommandID.FA_C);
          param.Enqueue(CommandID.CAUC_DESS_ATTI_M);
          break;

        case BalanceFamily.BD:
          param.Enqueue(CommandID.CAUC_DESS_ATTI_M);
          break;

        case BalanceFamily.D1:
          param.Enqueue(CommandID.CAUC_DESS_ATTI_M);
          break;

        case BalanceFamily.L:
          param.Enqueue(CommandID.CAUC_DESS_ATTI_M);
          break;

        case BalanceFamily.P:
          param.Enqueue(CommandID.ASSE_0021);
          param.Enqueue(CommandID.CAUC_DESS_ATTI_M);
          break;

        case BalanceFamily.MS:
          param.Enqueue(CommandID.AREO0003);
          param.Enqueue(CommandID.ASSE_0021);
          param.Enqueue(CommandID.FA_C);
          param.Enqueue(CommandID.CAUC_DESS_ATTI_M);
          break;

        case BalanceFamily.MD:
          param.Enqueue(CommandID.AREO0003);
          param.Enqueue(CommandID.ASSE_0021);
          param.Enqueue(CommandID.FA_C);
          param.Enqueue(CommandID.CAUC_DESS_ATTI_M);
          break;
        case BalanceFamily.J:
          break;
        case BalanceFamily.I:
          break;
      }
      // List available balance unit
      param.Enqueue(CommandID.AREO0004);
      // Subscribing before the first Execute lets the reply to the first command reach the
      // handler.
      command.Updated += new ActivityUpdatedEventHandler(this.Read_command_Updated);
      // When this result holds no CommandResult, the handler skips parsing and goes straight to
      // sending the first queued command.
      Read_command_Updated(new Object(), new UpdatedEventArgs(new ActivityResult()));
    }

    /// <summary>
    /// Handles each reply of the read chain. It splits RawData on spaces, may queue a follow-up
    /// command, pushes at most one parsed setting to the UI, then sends the next command or
    /// unsubscribes.
    /// </summary>
    private void Read_command_Updated(Object sender, UpdatedEventArgs e)
    {
      ResponseStatus result = ResponseStatus.NONE_RESPONSE;
      CommandResult data = e.Result.Data as CommandResult;

      if (data != null)
      {
        string[] strs = data.RawData.Split(' ');
        result = data.Status;
        // For unit replies with SUCCESS or DECODER status, the last token is parsed as the current
        // unit and passed on under the code "SIU".
        if (data.ID == (int)CommandID.AREO0004 || data.ID == (int)CommandID.M51)
        {
          if (result == ResponseStatus.SUCCESS || result == ResponseStatus.DECODER)
          {
            displayUnit = Unit.Parse(strs[strs.Length - 1]);
            cmd = "SIU";
            value = displayUnit.ToString();
          }
          else if (result == ResponseStatus.IO_ERROR)
          {
            // An IO_ERROR on AREO0004 queues M51 as a second try; an IO_ERROR on M51 queues
            // nothing, so this fallback happens once.
            if (data.ID == (int)CommandID.AREO0004) param.Enqueue(CommandID.M51);
          }
        }
        else if (data.ID == (int)CommandID.ASSE_0008 || data.ID == (int)CommandID.AREO0003 || data.ID == (int)CommandID.ASSE_0021 || data.ID == (int)CommandID.FA_C || data.ID == (int)CommandID.M08 || data.ID == (int)CommandID.CAUC_DESS_ATTI_M)
        {
          // Any status other than INVALID_VALUE clears cmd and value, so nothing reaches the UI.
          // Such a reply to FA_C also queues M08, whose reply comes back through this same branch.
          if (result != ResponseStatus.INVALID_VALUE)
          {
            cmd = null;
            value = null;
            if (data.ID == (int)CommandID.FA_C)
            {
              param.Enqueue(CommandID.M08);
            }
          }
          else
          {
            // For INVALID_VALUE the first token is the setting code. The value is the second token
            // when there are exactly two, else the last one; e.g. "M02 3" gives cmd "M02" and
            // value "3", and SetToUI then sets the environment combo to index 3.
            cmd = strs[0];
            value = (strs.Length == 2 ? strs[1] : strs[strs.Length - 1]);
          }
        }

        // Clearing after use keeps a later reply that sets neither field from pushing a stale
        // pair.
        if (cmd != null && value != null)
        {
          SetToUI(cmd, value);
          cmd = null;
          value = null;
        }
      }

      // A new delegate for the same method and target compares equal, so this removes the handler
      // added at the start and ends the chain.
      if (param.Count < 1)
      {
        command.Updated -= new ActivityUpdatedEventHandler(this.Read_command_Updated);
      }
      else
      {
        GetWeighingParameters();
      }
    }

    /// <summary>
    /// Drives the write chain the same way as the read handler: after each reply it sends the next
    /// queued setting, or unsubscribes once param is empty.
    /// </summary>
    private void Write_command_Updated(Object sender, UpdatedEventArgs e)
    {
      CommandResult data = e.Result.Data as CommandResult;
      if (data != null)
      {
        string[] strs = data.RawData.Split(' ');
        ResponseStatus result = data.Status;
      }

      if (param.Count < 1)
      {
        command.Updated -= new ActivityUpdatedEventHandler(this.Write_command_Updated);
      }
      else
      {
        SetWeighingParameters(value);
      }
    }

    // Get Weighing parameters one by one
    private void GetWeighingParameters()
    {
      // Starting at 0 gives the catch an ID to report even when Dequeue throws on an empty queue.
      CommandID id = 0;

      try
      {
        id = param.Dequeue();
        command.Execute(id, null);
      }
      catch
      {
        // If AREO0004 cannot be sent, ListAllowedUnits gets a mask with its low 21 bits set, so it
        // tries every value from 1 up to 1 << 20. The handler is unsubscribed here when nothing
        // else is queued.
        if (id == CommandID.AREO0004)
        {
          enableUnit = true;
          ListAllowedUnits(0x1FFFFF);
          if (param.Count < 1)
          {
            command.Updated -= new ActivityUpdatedEventHandler(this.Read_command_Updated);
          }
        }
        else
        {
          // Any other failure only shows a warning naming the command ID; this path does not send
          // the next queued command.
          XtraMessageBox.Show(this,
            String.Format(Language.LanguageHelper.GetCaption("ID_MSG_BALANCEDOESNOTSUPPORTCMD"), id.ToString()),
            Language.LanguageHelper.LarsII,
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning);
        }
      }
    }

    // Write
    private void SetWeighingParameters(string value)
    {
      // newValue stays -1 for IDs with no combo mapping, such as ASSE_0021 and CAUC_DESS_ATTI_M,
      // and that -1 is still sent.
      int newValue = -1;
      CommandID id = 0;

      // With an empty queue the method returns before anything is sent.
      if (param.Count > 0) id = param.Dequeue();
      else return;

      switch (id)
      {
        case CommandID.AREO0009:
          // Each setting is written as the selected combo index, the same number SetToUI reads
          // back; e.g. index 2 in the weighing mode combo sends AREO0009 with 2.
          newValue = comboBoxEditWeighingMode.SelectedIndex;
          break;
        case CommandID.ASSE_0009:
          newValue = comboBoxEditEnvironment.SelectedIndex;
          break;
        case CommandID.AREO0013:
          newValue = comboBoxEditAutoZero.SelectedIndex;
          break;
        case CommandID.BALANCE_VALUE_RELEASE_SETTING:
          newValue = comboBoxEditValueRelease.SelectedIndex;
          break;
        case CommandID.ASSE_0021:
          break;
        case CommandID.CAUC_DESS_ATTI_M:
          break;
      }
      command.Execute(id, new CommandArgs(newValue));
    }


    //Parser
    private delegate void Del_SetToUI(string cmd, string value);
    /// <summary>
    /// Maps a setting code to a control, with two codes per combo; e.g. "XM0010" and "M01" both set
    /// the weighing mode index. Codes not listed are ignored.
    /// </summary>
    private void SetToUI(string cmd, string value)
    {
      if (this.InvokeRequired)
      {                
        // Invoke re-enters this method on the UI thread and waits until it has run, because it may
        // be called from the thread that delivers command replies.
        this.Invoke(new Del_SetToUI(SetToUI), new object[] { cmd, value });        
      }
      else
      {
        Console.WriteLine("SetToUI:({0},{1})", cmd, value);
        switch (cmd)
        {
          case "XM0010":
          case "M01":
            comboBoxEditWeighingMode.SelectedIndex = Int32.Parse(value);
            break;
          case "XM0011":
          case "M02":
            comboBoxEditEnvironment.SelectedIndex = Int32.Parse(value);
            break;
          case "XM0013":
          case "M03":
            comboBoxEditAutoZero.SelectedIndex = Int32.Parse(value);
            break;
          case "SIU":
            // Adds the device's current unit and selects it; weight values are converted only when
            // that unit is not gram.
            comboBoxEditUnit.Properties.Items.Add(Unit.Parse(value));
            comboBoxEditUnit.SelectedIndex = 0;
            if (displayUnit != Unit.Gram) ConvertWeightValuesToDisplayUnit(displayUnit);
            break;
          case "XM0012":
          case "M29":
            comboBoxEditValueRelease.SelectedIndex = Int32.Parse(value);
            break;
          case "UX":
            // IndexOf gives -1 when the parsed unit is not in the list.
            int index = comboBoxEditUnit.Properties.Items.IndexOf(Unit.Parse(value));
            comboBoxEditUnit.SelectedIndex = index;
            break;
          default:
            break;
        }
      }
    }

    private void WriteWeighingParameters(BalanceFamily family)
    {
      param.Clear();
      switch (family)
      {
        case BalanceFamily.XP:
          param.Enqueue(CommandID.AREO0009);
          param.Enqueue(CommandID.ASSE_0009);
          param.Enqueue(CommandID.BALANCE_VALUE_RELEASE_SETTING);
          param.Enqueue(CommandID.AREO0013);
          break;

        case BalanceFamily.BD:
          param.Enqueue(CommandID.AREO0013);
          break;
        case BalanceFamily.D1:
          param.Enqueue(CommandID.AREO0013);
          break;
        case BalanceFamily.L:
          param.Enqueue(CommandID.AREO0013);
          break;
        case BalanceFamily.P:
          param.Enqueue(CommandID.ASSE_0009);
          param.Enqueue(CommandID.AREO0013);
          break;

        case BalanceFamily.MS:
          param.Enqueue(CommandID.AREO0009);
          param.Enqueue(CommandID.ASSE_0009);
          param.Enqueue(CommandID.BALANCE_VALUE_RELEASE_SETTING);
          param.Enqueue(CommandID.AREO0013);
          break;

        case BalanceFamily.MD:
          // An MD balance on QUANTOS gets no writes. Returning here also skips subscribing, in
          // line with the combos ReadBalanceSerialNumber disables on QUANTOS.
          if (DeviceManager.Instance.GetDevicePlatform() == Platforms.QUANTOS) return;

          param.Enqueue(CommandID.AREO0009);
          param.Enqueue(CommandID.ASSE_0009);
          param.Enqueue(CommandID.BALANCE_VALUE_RELEASE_SETTING);
          param.Enqueue(CommandID.AREO0013);
          break;

        case BalanceFamily.I:
          break;
        case BalanceFamily.J:
          break;

      }
      command.Updated += new ActivityUpdatedEventHandler(this.Write_command_Updated);
      Write_command_Updated(new Object(), new UpdatedEventArgs(new ActivityResult()));
    }

    private delegate void DelListAllowedUnits(uint units);
    /// <summary>
    /// Rebuilds the unit list from a bit mask: each set bit n becomes the AllUnits member with
    /// value 1 &lt;&lt; n, parsed by name into a Unit. Example: units = 5 sets bits 0 and 2, so the
    /// members valued 1 and 4 are added in that order.
    /// </summary>
    private void ListAllowedUnits(uint units)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new DelListAllowedUnits(ListAllowedUnits), new object[] { units });
      }
      else
      {
        // BitConverter gives 4 bytes, so the loop visits 32 bits, lowest bit first on a
        // little-endian machine.
        byte[] bytes = BitConverter.GetBytes(units);
        System.Collections.BitArray unitBits = new System.Collections.BitArray(bytes);
        int index = 0;
        comboBoxEditUnit.Properties.Items.Clear();
        foreach (bool bit in unitBits)
        {
          if (bit)
          {
            int unitValue = 1 << index;
            Unit u = Unit.Parse(Enum.Parse(typeof(AllUnits), unitValue.ToString()).ToString());
            comboBoxEditUnit.Properties.Items.Add(u);
          }
          index++;
        }
        // The unit combo becomes editable only after a list has been built.
        comboBoxEditUnit.Properties.ReadOnly = false;
      }
    }

    /// <summary>
    /// Converts the shown weights to the chosen unit and stores that unit in the online test
    /// settings. SelectedItem is cast straight to Unit, so the list must hold only Unit items.
    /// </summary>
    private void ComboBoxEditUnit_SelectedIndexChanged(object sender, EventArgs e)
    {
      Unit toDisplayUnit = (Unit)comboBoxEditUnit.SelectedItem;

      ConvertWeightValuesToDisplayUnit(toDisplayUnit);

      Settings.CCOnlineTestResult.ComparatorWeighSettings.Unit = toDisplayUnit;
    }

    /// <summary>
    /// Offers only weight sets whose class fits the balance readability, after clearing the current
    /// selection. The class lists nest: readability 6 or more allows E2, ASTM 0 and ASTM 1; 4 or 5
    /// adds F1, ASTM 2 and ASTM 3; 3 or less also adds F2 and ASTM 4 to 6. Example: readability 5
    /// offers a class F1 set but not an F2 one.
    /// </summary>
    private void ShowTestWeightNumbers()
    {
      int readability = Settings.CCOnlineTestResult.ComparatorWeighSettings.Readability;
      comboBoxEditWeightSet.Properties.Items.Clear();
      Settings.WeightSet = null;
      comboBoxEditWeightSet.EditValue = String.Empty;

      List<string> classASTM = new List<string>(new string[] {
        "E2", "ASTM 0", "ASTM 1" });

      List<string> classASTM3 = new List<string>(new string[] {
        "F1", "ASTM 2", "ASTM 3" });
      classASTM3.AddRange(classASTM);

      List<string> classASTM6 = new List<string>(new string[] {
        "F2", "ASTM 4", "ASTM 5", "ASTM 6" });
      classASTM6.AddRange(classASTM3);

      foreach (TestWeightSet set in weightSet)
      {
        if (readability >= 6)
        {
          if (classASTM.Contains(set.Class)) comboBoxEditWeightSet.Properties.Items.Add(set);
        }
        else if (readability >= 4)
        {
          if (classASTM3.Contains(set.Class)) comboBoxEditWeightSet.Properties.Items.Add(set);
        }
        else if (readability <= 3)
        {
          if (classASTM6.Contains(set.Class)) comboBoxEditWeightSet.Properties.Items.Add(set);
        }
      }
    }

    /// <summary>
    /// Index 0 means a pan is used, so the shape combo is filled and set to its first entry. Any
    /// other index disables the combo and stores PanShapeEnum.None. Exceptions in either path are
    /// swallowed.
    /// </summary>
    private void RadioGroupTestPanUsed_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        if (radioGroupTestPanUsed.SelectedIndex == 0)
        {
          Settings.EccentricityUsePan = true;
          comboBoxEditPanShape.Enabled = true;
          ListPanShapes();
          comboBoxEditPanShape.SelectedIndex = 0;
        }
        else
        {
          Settings.EccentricityUsePan = false;
          comboBoxEditPanShape.Enabled = false;
          Settings.EccentricityPanShape = PanShapeEnum.None;
        }
      }
      catch
      {
      }
    }

    private void comboBoxEditAutoZero_Properties_PropertiesChanged(object sender, EventArgs e)
    {
    }

    private void comboBoxEditValueRelease_PropertiesChanged(object sender, System.EventArgs e)
    {
    }

    #endregion

    #region accessories

    /// <summary>
    /// Copy, paste and cut act only when the focused control is a WinForms TextBox; any other
    /// focused control is left untouched.
    /// </summary>
    public override void ApplyCopyToActiveControl()
    {
      var txtActive = (ActiveControl as TextBox);
      if (txtActive != null)
        txtActive.Copy();
    }

    public override void ApplyPasteToActiveControl()
    {
      var txtActive = (ActiveControl as TextBox);
      if (txtActive != null)
        txtActive.Paste();
    }

    public override void ApplyCutToActiveControl()
    {
      var txtActive = (ActiveControl as TextBox);
      if (txtActive != null)
        txtActive.Cut();
    }

    #endregion

    /// <summary>
    /// Disposes the designer components only on an explicit dispose, then lets the base class
    /// release its own resources.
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
