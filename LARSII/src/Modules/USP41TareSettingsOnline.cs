/*
 * Runs the online settings page of a USP41 minimum-weigh test with up to three tares. It starts a
 * LarsApplication service, fills the shared Settings object from the device data the service
 * reports, and rebuilds the balance configuration page to fit the balance family. StartFunction
 * calls Initialize, which subscribes OnServiceNotification and starts the service; EndFunction
 * ends the service and unsubscribes, so the two calls are expected in pairs. Notifications write
 * into Settings and testResult, and the data-bound editors and the lock checks read from them.
 * Choosing another method in the added combo clears every binding, switches Settings to that
 * method's object, rebinds and tells the activity to change method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LARSII.Language;

namespace LARSII.Modules
{
    /// <summary>
    /// Builds on the USP41TareSettings page and adds a method selector. In online mode the values
    /// come from the connected device through the service activity rather than only from what the
    /// user types.
    /// </summary>
    public class USP41TareSettingsOnline : USP41TareSettings, ILarsModule, IUSP41Function
    {
        /// <summary>
        /// Only closed and cleared here, when the service sends Start or reports
        /// BalanceControlInProgress. Both branches also re-enable the grandparent control.
        /// </summary>
        private SwitchModeForm childForm;
        /// <summary>
        /// Set by Initialize from StartService and cleared by EndFunction. Every Execute call and
        /// the TigrisMode check in the test type handler go through it, so it must be set before
        /// any of them run.
        /// </summary>
        public Activity Activity { get; set; }
        /// <summary>
        /// Created in code rather than by the designer so that it sits inside the settings scroll
        /// area. Changing its index switches the whole page to another method's settings.
        /// </summary>
        protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMethodSelect;
        /// <summary>
        /// True until the first Initialize call, which decides which Execute overload is used and
        /// whether the wait cursor is shown.
        /// </summary>
        protected bool firstTime;
        /// <summary>
        /// Zero-based index taken from the method combo. MinWeighInfo is given the one-based
        /// number, so index 2 becomes method 3.
        /// </summary>
        private int currentMethod = 0;
        /// <summary>
        /// Read once in the constructor from the device data block. The layout, the default family
        /// in Finished, the serial chosen in LoadedSettings and the serial rule in IsOKToLock all
        /// branch on this cached value.
        /// </summary>
        private bool isOEMDevice = false;
        /// <summary>
        /// Holds the per-method settings, the device information and the unlock flags for each tare
        /// group. Settings is taken from its MinWeighSettings again after every method change.
        /// </summary>
        protected USP41MinWeighOnlineTestResult testResult;

        /// <summary>
        /// Gives outer code access to the settings tab control that the base page owns.
        /// </summary>
        public DevExpress.XtraTab.XtraTabControl TabControl
        {
            get { return xtraTabSettings; }
        }

        /// <summary>
        /// The base page receives the settings and test data collection of the result passed in, so
        /// both start with the same objects. The constructor reads
        /// DeviceManager.Instance.CurrentDevice, so a device must already be selected.
        /// </summary>
        public USP41TareSettingsOnline(bool onlineMode, USP41MinWeighOnlineTestResult testResult, BindingList<TestWeightSet> weightSet, PRIRONOR.Lars.Usp41Certificate.UspCertificate uspCertificate) :
            base(onlineMode, testResult.MinWeighSettings, testResult.TestDataCollection, weightSet, uspCertificate)
        {
            firstTime = true;
            this.testResult = testResult;
            // Sets Settings to the same object the base received, so this class and the base start
            // on one instance.
            this.Settings = testResult.MinWeighSettings;

            comboBoxEditMethodSelect = new DevExpress.XtraEditors.ComboBoxEdit();
            // BeginInit and SuspendLayout are paired with EndInit and ResumeLayout below, so the
            // combo's properties and its placement are applied in one batch.
            comboBoxEditMethodSelect.Properties.BeginInit();
            xtraScrollableControlSettings.SuspendLayout();

            this.xtraScrollableControlSettings.Controls.Add(this.comboBoxEditMethodSelect);
            this.comboBoxEditMethodSelect.Location = new System.Drawing.Point(324, 3);
            this.comboBoxEditMethodSelect.Name = "comboBoxEditMethodSelect";
            this.comboBoxEditMethodSelect.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // These three entries map to indices 0, 1 and 2, which the method handler turns into
            // methods 1, 2 and 3.
            this.comboBoxEditMethodSelect.Properties.Items.AddRange(new object[] {
                        "Method 1",
                        "Method 2",
                        "Method 3"});
            // Hiding the text editor leaves a pick-only list, so the index can only be one of the
            // three entries.
            this.comboBoxEditMethodSelect.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditMethodSelect.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditMethodSelect.TabIndex = 9;
            this.comboBoxEditMethodSelect.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditMethodSelect_SelectedIndexChanged);
            // Index 0 makes Method 1 the starting selection.
            comboBoxEditMethodSelect.SelectedIndex = 0;

            comboBoxEditMethodSelect.Properties.EndInit();
            xtraScrollableControlSettings.ResumeLayout();

            this.textEditTare1MinWeight.Leave += new EventHandler(Edit_Leave);
            this.textEditTare1Tare.Leave += new EventHandler(Edit_Leave);
            // Removing before adding leaves exactly one subscription, even if this Settings
            // instance was already subscribed. Removing a handler that is not present does
            // nothing.
            this.Settings.PropertyChanged -= Settings_PropertyChanged;
            this.Settings.PropertyChanged += Settings_PropertyChanged;

            // Cached here so that later layout and validation code does not have to query the
            // device again.
            isOEMDevice = DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice();

            var data = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.BalanceFamily);
            string balanceFamily = (data.Data ?? string.Empty).ToString();

            var platform = DeviceManager.Instance.CurrentDevice.Platform;
        }

        /// <summary>
        /// Any change to a tare or min weight value recomputes the decimal places of all three
        /// groups. Only the two editors of the changed row are then repainted. Property names other
        /// than these six are ignored.
        /// </summary>
        private void Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case "TareValue1":
                case "MinWeighValue1":
                    SetDecimalPlaces();
                    // Control.Update repaints the areas that are already invalid, so the new
                    // format shows at once instead of on the next paint cycle.
                    this.textEditTare1Tare.Update();
                    this.textEditTare1MinWeight.Update();
                    break;

                case "TareValue2":
                case "MinWeighValue2":
                    SetDecimalPlaces();
                    this.textEditTare2Tare.Update();
                    this.textEditTare2MinWeight.Update();
                    break;

                case "TareValue3":
                case "MinWeighValue3":
                    SetDecimalPlaces();
                    this.textEditTare3Tare.Update();
                    this.textEditTare3MinWeight.Update();
                    break;
            }
        }

        /// <summary>
        /// Subscribes to service notifications, starts the USP41MinWeigh service and runs the
        /// activity with the current settings and device info. Only the first call shows the wait
        /// cursor; the LoadedSettings update or a handled settings error later resets it.
        /// </summary>
        public virtual void Initialize()
        {
            // The handler is in place before StartService runs, so notifications raised once the
            // service starts reach OnServiceNotification.
            LarsApplication.Instance.ServiceNotify += new ServiceNotification(OnServiceNotification);
            Activity = LarsApplication.Instance.StartService(this, LarsServiceId.USP41MinWeigh);
            if (firstTime)
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.UseWaitCursor = true;

                // Cleared before Execute, so every later call takes the else branch and keeps the
                // current method.
                firstTime = false;
                Activity.Execute(Settings, testResult.MinWeighInfo);
            }
            else
            {
                //true for not moving the pointer back to the first method
                Activity.Execute(Settings, testResult.MinWeighInfo, false);
            }
        }

        /// <summary>
        /// Overrides the base reaction with nothing. On this page the family is set from device
        /// notifications and Settings, not by the user's pick in that combo.
        /// </summary>
        protected override void OnComboBoxEditBalanceFamilySelectedIndexChanged()
        {
        }

        /// <summary>
        /// The combo index is stored as is, so index 0 means one tare, as the unlock code and
        /// IsOKToLock read it. The tare tabs are updated before the handler of the base page runs.
        /// </summary>
        protected override void OnNumberOfTaresChanged(object sender, EventArgs e)
        {
            this.Settings.NumberOfTares = this.comboBoxEditNumberOfTares.SelectedIndex;
            ToggleTareTabsState();
            this.NumberOfTaresChangedEventHandler(sender, e);
        }

        /// <summary>
        /// Clears the data bindings of every bound control on all tabs. The method switch calls
        /// this before Settings is replaced, so no control stays bound to the previous method's
        /// object. Windows Forms also rejects a second binding to the same control property, which
        /// InitializeBinding would otherwise add.
        /// </summary>
        protected void RemoveBindings()
        {
            this.textEditMethodName.DataBindings.Clear();
            this.comboBoxEditAsLeftAsFound.DataBindings.Clear();
            this.comboBoxEditTestCycles.DataBindings.Clear();
            this.comboBoxEditNumberOfTares.DataBindings.Clear();

            this.textEditBalance.DataBindings.Clear();
            this.textEditSerialNumber.DataBindings.Clear();
            this.textEditTerminalType.DataBindings.Clear();
            this.textEditTerminalSerial.DataBindings.Clear();
            this.textEditBridgeType.DataBindings.Clear();
            this.textEditBridgeSerial.DataBindings.Clear();
            this.textEditManufacturer.DataBindings.Clear();
            this.memoEditNotes.DataBindings.Clear();
            this.comboBoxEditBalanceFamily.DataBindings.Clear();
            this.comboBoxEditUnit.DataBindings.Clear();
            this.comboBoxEditWeighingMode.DataBindings.Clear();
            this.comboBoxEditEnvironment.DataBindings.Clear();
            this.comboBoxEditValueRelease.DataBindings.Clear();
            this.comboBoxEditAutoZero.DataBindings.Clear();
            this.comboBoxEditReadability.DataBindings.Clear();
            this.comboBoxEditWeighingProcess.DataBindings.Clear();
            this.comboBoxEditVibrationAdapter.DataBindings.Clear();
            this.comboBoxEditASD.DataBindings.Clear();
            this.comboBoxEditReadabilityFine.DataBindings.Clear();
            this.comboBoxEditIntegrationTime.DataBindings.Clear();
            this.comboBoxEditRange.DataBindings.Clear();
            this.comboBoxEditReadabilityD.DataBindings.Clear();
            this.comboBoxEditDeltaDisplayDD.DataBindings.Clear();
            this.comboBoxEditRepeatability.DataBindings.Clear();
            this.unitLabel1.DataBindings.Clear();
            this.unitLabel2.DataBindings.Clear();
            this.unitLabel3.DataBindings.Clear();
            this.unitLabel4.DataBindings.Clear();
            this.unitLabel5.DataBindings.Clear();
            this.unitLabel6.DataBindings.Clear();
            this.unitLabel7.DataBindings.Clear();
            this.unitLabel8.DataBindings.Clear();
            this.unitLabel9.DataBindings.Clear();

            this.textEditTare1Tare.DataBindings.Clear();
            this.textEditTare2Tare.DataBindings.Clear();
            this.textEditTare3Tare.DataBindings.Clear();
            this.textEditTare1MinWeight.DataBindings.Clear();
            this.textEditTare2MinWeight.DataBindings.Clear();
            this.textEditTare3MinWeight.DataBindings.Clear();
            this.textEditTare1TargetSmallest.DataBindings.Clear();
            this.textEditTare2TargetSmallest.DataBindings.Clear();
            this.textEditTare3TargetSmallest.DataBindings.Clear();
            this.checkEditTareVesselUsed1.DataBindings.Clear();
            this.checkEditTareVesselUsed2.DataBindings.Clear();
            this.checkEditTareVesselUsed3.DataBindings.Clear();
            this.textEditTareVesselID1.DataBindings.Clear();
            this.textEditTareVesselID2.DataBindings.Clear();
            this.textEditTareVesselID3.DataBindings.Clear();
            this.textEditTareVesselDesc1.DataBindings.Clear();
            this.textEditTareVesselDesc2.DataBindings.Clear();
            this.textEditTareVesselDesc3.DataBindings.Clear();
            this.checkEditRepeatability.DataBindings.Clear();
            this.checkEditEccentricity.DataBindings.Clear();
            this.checkEditLinearity.DataBindings.Clear();
            this.comboBoxEditLinearityTestPoints.DataBindings.Clear();
            this.comboBoxEditWeightSet.DataBindings.Clear();
        }

        /// <summary>
        /// Handles every event the service activity raises. Data is the loader object cast from the
        /// result; the Finished and Updated branches read it directly. The method returns true on
        /// every path, including the early return for the door error.
        /// </summary>
        protected bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            USP41LoadMinWeighSettings data = e.Result.Data as USP41LoadMinWeighSettings;
            string msg = string.Empty;

            Console.WriteLine("OnServiceNotification state: {0} *****", e.Result.State.ToString());

            // Status and Request are received but change nothing, and Finished, Updated, Error and
            // Question each update the page in their own way.
            switch (e.Result.State)
            {
                case ActivityEventState.Finished:
                    // In Tigris or MarcoPoloPlus mode the family is forced to TigrisGwp, the
                    // balance type and serial are copied into both Settings and the text boxes,
                    // and the method selector is hidden.
                    if (data.TigrisMode || data.MarcoPoloPlusMode)
                    {
                        this.Settings.BalanceFamily = (int)USP41BalanceFamilies.TigrisGwp;
                        // The chained assignment stores the value in Settings first and then shows
                        // the same string in the text box.
                        this.textEditBalance.Text =
                            Settings.Balance = data.BalanceType;
                        this.textEditSerialNumber.Text =
                            Settings.Serial = data.BalanceSerialNumber;
                        comboBoxEditMethodSelect.Visible = false;

                        UpdateBalanceConfigurationPage();
                    }
                    // UDT
                    else if (data.IsOEMDevice)
                    {
                        this.Settings.BalanceFamily = (int)USP41BalanceFamilies.brUnknown;
                        UpdateBalanceConfigurationPage();
                    }

                    // Applied in every Finished case, including the one where neither branch above
                    // ran.
                    textEditMethodName.Properties.MaxLength = (int)USP41StringLimits.MaxMethodNameLength;

                    break;

                case ActivityEventState.Updated:
                    switch (data.Message)
                    {
                        // Copies a full set of loaded values into Settings in a fixed order:
                        // family and page layout first, then the five weighing options, then tares
                        // and min weights, then formatting, identity fields, tare count and
                        // capacity. The cursor and the notify flag are restored only at the end.
                        case USP41LoadMinWeighSettingsMessage.LoadedSettings:
                            this.Settings.BalanceFamily = data.BalanceFamily;
                            // The family number is also used as the combo index, which assumes the
                            // combo items are in the same order as the family values.
                            this.comboBoxEditBalanceFamily.SelectedIndex = this.Settings.BalanceFamily;
                            UpdateBalanceConfigurationPage();

                            // NotifyOnPropertyChanged is true only while these five options are
                            // copied, false while the tare and min weight values below are
                            // written, and set true again at the end of this case.
                            this.Settings.NotifyOnPropertyChanged = true;
                            this.Settings.WeighingMode = testResult.MinWeighInfo.GetWeighingMode();
                            this.Settings.Environment = testResult.MinWeighInfo.GetEnvironment();
                            this.Settings.ValueRelease = testResult.MinWeighInfo.GetValueRelease();
                            this.Settings.AutoZero = testResult.MinWeighInfo.GetAutoZero();
                            this.Settings.Readability = testResult.MinWeighInfo.GetReadability();
                            this.Settings.NotifyOnPropertyChanged = false;

                            // An empty tare or min weight string becomes 0.0. Any other string is
                            // parsed with Utilities.NumberFormat instead of the current culture,
                            // and double.Parse throws FormatException if the text is not a number.
                            if (data.MinWeighInfo.GetTare1().Length > 0)
                                this.Settings.TareValue1 = double.Parse(data.MinWeighInfo.GetTare1(), Utilities.NumberFormat);
                            else
                                this.Settings.TareValue1 = 0.0;

                            if (data.MinWeighInfo.GetMinWeight1().Length > 0)
                                this.Settings.MinWeighValue1 = double.Parse(data.MinWeighInfo.GetMinWeight1(), Utilities.NumberFormat);
                            else
                                this.Settings.MinWeighValue1 = 0.0;

                            if (data.MinWeighInfo.GetTare2().Length > 0)
                                this.Settings.TareValue2 = double.Parse(data.MinWeighInfo.GetTare2(), Utilities.NumberFormat);
                            else
                                this.Settings.TareValue2 = 0.0;

                            if (data.MinWeighInfo.GetMinWeight2().Length > 0)
                                this.Settings.MinWeighValue2 = double.Parse(data.MinWeighInfo.GetMinWeight2(), Utilities.NumberFormat);
                            else
                                this.Settings.MinWeighValue2 = 0.0;

                            if (data.MinWeighInfo.GetTare3().Length > 0)
                                this.Settings.TareValue3 = double.Parse(data.MinWeighInfo.GetTare3(), Utilities.NumberFormat);
                            else
                                this.Settings.TareValue3 = 0.0;

                            if (data.MinWeighInfo.GetMinWeight3().Length > 0)
                                this.Settings.MinWeighValue3 = double.Parse(data.MinWeighInfo.GetMinWeight3(), Utilities.NumberFormat);
                            else
                                this.Settings.MinWeighValue3 = 0.0;

                            // Runs after all six values are in place, so every group's resolution
                            // is worked out from the final values.
                            SetDecimalPlaces();

                            textEditMethodName.Text = data.MinWeighInfo.GetMethodName();
                            textEditBalance.Text = data.BalanceType;

                            this.Settings.BridgeSerial = data.BridgeSNR;
                            this.Settings.BridgeType = data.BridgeType;
                            this.Settings.TerminalSerial = data.TerminalSNR;
                            this.Settings.TerminalType = data.TerminalType;
                            this.Settings.Balance = data.BalanceType;
                            this.Settings.Serial = data.BalanceSerialNumber;
                            // For an OEM device the bridge serial replaces the balance serial set
                            // on the line above.
                            if (isOEMDevice) {
                                this.Settings.Serial = this.Settings.BridgeSerial;
                            }
                            // A standard balance, in neither mode and not OEM, shows its identity
                            // in the terminal and bridge fields. The other cases show only the
                            // balance type and serial.
                            if (!data.TigrisMode && !data.MarcoPoloPlusMode && !data.IsOEMDevice)
                            {
                                this.textEditBridgeSerial.Text = this.Settings.BridgeSerial;
                                this.textEditTerminalSerial.Text = this.Settings.TerminalSerial;
                                this.textEditBridgeType.Text = this.Settings.BridgeType;
                                this.textEditTerminalType.Text = this.Settings.TerminalType;
                            }
                            else
                            {
                                this.textEditBalance.Text = this.Settings.Balance;
                                this.textEditSerialNumber.Text = this.Settings.Serial;
                            }

                            // For the MSMSD family the inner draft shield, shelf draft shield and
                            // scales pan settings are set to 0.
                            if (this.Settings.BalanceFamily == (int)USP41BalanceFamilies.MSMSD)
                            {
                                this.Settings.InnerDraftShield = 0;
                                this.Settings.ShelfDraftShield = 0;
                                this.Settings.ScalesPan = 0;
                            }

                            // The device reports a count and the combo holds a zero-based index,
                            // so 3 tares select index 2 and 1 tare selects index 0.
                            this.comboBoxEditNumberOfTares.SelectedIndex = data.MinWeighInfo.GetNumberOfTares() - 1;

                            this.Settings.MaximumCapacity = data.MaxCapacity;
                            this.Settings.ReadabilityUnit = data.ReadabilityUnit;

                            Cursor.Current = Cursors.Default;
                            Application.UseWaitCursor = false;
                            this.Settings.NotifyOnPropertyChanged = true;

                            break;

                        // Start closes a visible child form, re-enables the grandparent control
                        // and sets the BalanceControlInProgress flag in the device data block back
                        // to false.
                        case USP41LoadMinWeighSettingsMessage.Start:
                            if (childForm != null && childForm.Visible)
                            {
                                childForm.Close();
                                childForm = null;
                                this.Parent.Parent.Enabled = true;

                                this.Activity.DeviceContext.SetDataToDataBlock(DataID.BalanceControlInProgress, false);
                            }
                            break;
                        
                        // After the preset settings are loaded, Settings adjusts its own filter
                        // selection.
                        case USP41LoadMinWeighSettingsMessage.UpdateAfterLoadPreSettings:
                            this.SetupFilters();
                            break;

                        case USP41LoadMinWeighSettingsMessage.UpdateBalanceInfo:
                            UpdateBalanceConfigurationPage();
                            break;

                        default:
                            break;
                    }
                    break;

                case ActivityEventState.Status:
                    break;

                case ActivityEventState.Request:
                    break;

                // Only settings errors and BalanceControlInProgress are handled. Other error codes
                // leave the page unchanged.
                case ActivityEventState.Error:
                    switch (e.Result.Error)
                    {
                        case DevicePackageError.USP41MinWeighSettings:
                            {
                                // CustomError holds a USP41LoadMinWeighSettingsError for this
                                // error code, and CustomErrorArgs holds the strings used in each
                                // message.
                                USP41LoadMinWeighSettingsError error = (USP41LoadMinWeighSettingsError)e.Result.CustomError;
                                switch (error)
                                {
                                    // A serial not found in the balance table shows the serial in
                                    // the message and cancels the module.
                                    case USP41LoadMinWeighSettingsError.SNRNotFoundInBalanceTable:
                                        XtraMessageBox.Show(this, string.Format(LanguageHelper.GetCaption("IDP_SNRNOTFOUNDINDSMUSP41"), (string)e.Result.CustomErrorArgs[0]), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        this.Close(ModuleCloseMethod.Cancel);
                                        break;
                                    // Argument 0 is the unit on the display and argument 1 the
                                    // balance's unit. The module is cancelled after the message.
                                    case USP41LoadMinWeighSettingsError.UnitOfMeasureMismatch:
                                        msg = string.Format("The unit of measure defined in DSM must match the unit in the display ({0}). The unit of measure of your balance is {1}.", (string)e.Result.CustomErrorArgs[0], (string)e.Result.CustomErrorArgs[1]);
                                        XtraMessageBox.Show(this, msg, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        this.Close(ModuleCloseMethod.Cancel);
                                        break;
                                    // An unsupported min weigh feature only shows a message; the
                                    // module stays open.
                                    case USP41LoadMinWeighSettingsError.MinWeigh2Support:
                                        XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_NOSUPPORT"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        break;
                                    // A missing preset shows the unit from argument 0 and cancels
                                    // the module.
                                    case USP41LoadMinWeighSettingsError.NoPreset:
                                        msg = string.Format(LanguageHelper.GetCaption("IDP_MINW_SET_DEFUNIT"), (string)e.Result.CustomErrorArgs[0]);
                                        XtraMessageBox.Show(this, msg, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        this.Close(ModuleCloseMethod.Cancel);
                                        break;
                                    default:
                                        // The door-switch error shares the CustomError field and
                                        // is compared as an int. It returns at once, so the cursor
                                        // reset below does not run for it.
                                        if(e.Result.CustomError==(int)LarsError.SetDoorSwitchSettings)
                                        {
                                            XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_LARS_CANT_CONTROL_DOORS"), LanguageHelper.LarsII);
                                            return true;
                                        }
                                        break;
                                }
                                // Runs after each named settings error, including those that
                                // already cancelled the module.
                                Cursor.Current = Cursors.Default;
                                Application.UseWaitCursor = false;
                            }
                            break;

                        // Closes a visible child form and re-enables the grandparent control.
                        // Unlike the Start update, it does not reset the BalanceControlInProgress
                        // flag in the data block.
                        case DevicePackageError.BalanceControlInProgress:
                            if (childForm != null && childForm.Visible)
                            {
                                childForm.Close();
                                childForm = null;
                                this.Parent.Parent.Enabled = true;
                            }
                            break;
                    }
                    break;

                // UserData carries the user's answer back to the service. It starts as false and
                // becomes true only on OK; Cancel leaves it false and cancels the module.
                case ActivityEventState.Question:
                    e.Result.UserData = false;
                    var result = XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_CHANGEUNIT"), LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        e.Result.UserData = true;
                    }
                    else
                    {
                        this.Close(ModuleCloseMethod.Cancel);
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Lets Settings adjust its filter choices after the preset settings are loaded.
        /// </summary>
        private void SetupFilters()
        {
            Settings.AdjustFilterSelection();
        }

        private void BalanceChanged()
        {
        }

        /// <summary>
        /// Rebuilds the balance configuration tab for the current family. It moves the terminal
        /// rows, shows the family's own controls, fills the family's combo lists, sets which
        /// identity fields are enabled and visible, and stacks the remaining rows 27 pixels apart
        /// from the balance row. If the family combo has no ObjectCollection selected, or Settings
        /// is null, nothing changes apart from the hint text.
        /// </summary>
        protected override void UpdateBalanceConfigurationPage()
        {
            this.labelControlHint.Text = LanguageHelper.GetCaption("ID_MSG_GETDATATOVERIFYDEVICE");

            ObjectCollection collection = this.comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;

            // offsetY counts rows below the balance row. Labels are placed from baseY and editors
            // from startY, so each column keeps its own start.
            int offsetY = 0;
            int baseY = this.labelBalance.Location.Y;
            int startY = this.textEditBalance.Location.Y;

            if (collection != null && this.Settings != null)
            {
                // MSMSD, and brUnknown on a device that is not OEM, stack the terminal rows under
                // the terminal serial. This runs only when the manufacturer editor is not already
                // 27 pixels below that editor. With the terminal serial at Y = 100, the asset
                // number goes to 126, the model to 154, the terminal serial number to 181 and the
                // manufacturer to 208.
                if ((this.Settings.BalanceFamily == (int)USP41BalanceFamilies.MSMSD ||
                    (this.Settings.BalanceFamily == (int)USP41BalanceFamilies.brUnknown && !isOEMDevice)) &&
                    this.textEditManufacturer.Location.Y != this.textEditTerminalSerial.Location.Y + 27)
                {
                    labelControlTerminalAssetNumber.Location = new System.Drawing.Point(labelControlTerminalAssetNumber.Location.X, labelSerial.Location.Y + 26);
                    textEditTerminalAssetNumber.Location = new System.Drawing.Point(textEditTerminalAssetNumber.Location.X, textEditTerminalSerial.Location.Y + 26);
                    labelControlTerminalModel.Location = new System.Drawing.Point(labelControlTerminalModel.Location.X, labelControlTerminalAssetNumber.Location.Y + 28);
                    textEditTerminalModel.Location = new System.Drawing.Point(textEditTerminalModel.Location.X, textEditTerminalAssetNumber.Location.Y + 28);
                    labelControlTerminalSerialNumber.Location = new System.Drawing.Point(labelControlTerminalSerialNumber.Location.X, labelControlTerminalModel.Location.Y + 27);
                    textEditTerminalSerialNumber.Location = new System.Drawing.Point(textEditTerminalSerialNumber.Location.X, textEditTerminalModel.Location.Y + 27);
                    labelManufacturer.Location = new System.Drawing.Point(labelManufacturer.Location.X, textEditTerminalSerialNumber.Location.Y + 27);
                    textEditManufacturer.Location = new System.Drawing.Point(textEditManufacturer.Location.X, textEditTerminalSerialNumber.Location.Y + 27);

                    ToggleTerminalBridgeOptions(true);
                }
                else
                {
                    // Every other family stacks the same rows under the serial number label in
                    // 27-pixel steps. With that label at Y = 100, they land at 127, 154, 181 and
                    // 208.
                    if (this.textEditManufacturer.Location.Y != this.textEditSerialNumber.Location.Y + 27)
                    {
                        labelControlTerminalAssetNumber.Location = new System.Drawing.Point(labelControlTerminalAssetNumber.Location.X, labelSerialNumber.Location.Y + 27);
                        textEditTerminalAssetNumber.Location = new System.Drawing.Point(textEditTerminalAssetNumber.Location.X, labelSerialNumber.Location.Y + 27);
                        labelControlTerminalModel.Location = new System.Drawing.Point(labelControlTerminalModel.Location.X, labelControlTerminalAssetNumber.Location.Y + 27);
                        textEditTerminalModel.Location = new System.Drawing.Point(textEditTerminalModel.Location.X, textEditTerminalAssetNumber.Location.Y + 27);
                        labelControlTerminalSerialNumber.Location = new System.Drawing.Point(labelControlTerminalSerialNumber.Location.X, labelControlTerminalModel.Location.Y + 27);
                        textEditTerminalSerialNumber.Location = new System.Drawing.Point(textEditTerminalSerialNumber.Location.X, textEditTerminalModel.Location.Y + 27);
                        labelManufacturer.Location = new System.Drawing.Point(labelManufacturer.Location.X, textEditTerminalSerialNumber.Location.Y + 27);
                        textEditManufacturer.Location = new System.Drawing.Point(textEditManufacturer.Location.X, textEditTerminalSerialNumber.Location.Y + 27);

                        ToggleTerminalBridgeOptions(false);
                    }
                }

                // Items can be an array of controls, a unit list, or a named list for one combo.
                // The control array replaces the previously shown set: the old set is hidden
                // before the new one is placed and shown. An ObjectCollection whose name matches
                // none of the cases is skipped.
                foreach (var item in collection.Items)
                {
                    System.Type type = item.GetType();
                    if (type.Equals(typeof(BaseControl[])))
                    {
                        if (LastActiveControls != null)
                        {
                            ToggleBalanceConfigurationPageControls(LastActiveControls, false);
                        }
                        LastActiveControls = item as BaseControl[];
                        ToggleBalanceConfigurationPageControls(LastActiveControls, true);
                    }
                    else if (type.Equals(typeof(Unit[])))
                    {
                        UpdateComboBoxEditItems(this.comboBoxEditUnit.Properties.Items, item as Unit[]);
                    }
                    else if (type.Equals(typeof(ObjectCollection)))
                    {
                        ComboBoxItemCollection cbec = null;

                        switch ((item as ObjectCollection).Text)
                        {
                            case "ASD":
                                cbec = this.comboBoxEditASD.Properties.Items;
                                break;
                            case "WeighingProcess":
                                cbec = this.comboBoxEditWeighingProcess.Properties.Items;
                                break;
                            case "AutoZero":
                                cbec = this.comboBoxEditAutoZero.Properties.Items;
                                break;
                            case "Range":
                                cbec = this.comboBoxEditRange.Properties.Items;
                                break;
                            case "Repeatability":
                                cbec = this.comboBoxEditRepeatability.Properties.Items;
                                break;
                            case "Environment":
                                cbec = this.comboBoxEditEnvironment.Properties.Items;
                                break;
                            case "WeighingMode":
                                cbec = this.comboBoxEditWeighingMode.Properties.Items;
                                break;
                        }

                        if (cbec != null)
                        {
                            UpdateComboBoxEditItems(cbec, (item as ObjectCollection).Items);
                        }
                    }
                }

                // TigrisGwp, MarcoPoloPlusMarc3700 and brUnknown on an OEM device also hide the
                // family selector. In every family the unit, balance, serial, terminal and bridge
                // fields are disabled, because their values come from the device.
                if (this.Settings.BalanceFamily == (int)USP41BalanceFamilies.TigrisGwp ||
                    this.Settings.BalanceFamily == (int)USP41BalanceFamilies.MarcoPoloPlusMarc3700 ||
                    (this.Settings.BalanceFamily == (int)USP41BalanceFamilies.brUnknown && isOEMDevice))
                {
                    //Special case for DSM Not reading doors and unit
                    this.textEditBalance.Enabled = false;
                    this.textEditSerialNumber.Enabled = false;
                    this.comboBoxEditUnit.Enabled = false;

                    this.textEditBalance.Enabled = false;
                    this.textEditSerialNumber.Enabled = false;
                    this.textEditTerminalType.Enabled = false;
                    this.textEditBridgeType.Enabled = false;
                    this.textEditTerminalSerial.Enabled = false;
                    this.textEditBridgeSerial.Enabled = false;
                    this.labelBalanceFamily.Visible = false;
                    this.comboBoxEditBalanceFamily.Visible = false;
                }
                else
                {
                    this.comboBoxEditUnit.Enabled = false;

                    this.textEditBalance.Enabled = false;
                    this.textEditSerialNumber.Enabled = false;
                    this.textEditTerminalType.Enabled = false;
                    this.textEditBridgeType.Enabled = false;
                    this.textEditTerminalSerial.Enabled = false;
                    this.textEditBridgeSerial.Enabled = false;
                }
                this.labelBalance.Visible = true;
                this.textEditBalance.Visible = true;

                // In the same three family cases one serial row replaces the terminal and bridge
                // rows, and offsetY becomes 1, so the serial sits at baseY + 27. Other families
                // show the type and serial rows for terminal and bridge, and offsetY ends at 3.
                if (this.Settings.BalanceFamily == (int)USP41BalanceFamilies.TigrisGwp ||
                    this.Settings.BalanceFamily == (int)USP41BalanceFamilies.MarcoPoloPlusMarc3700 ||
                    (this.Settings.BalanceFamily == (int)USP41BalanceFamilies.brUnknown && isOEMDevice))
                {
                    this.labelTerminal.Visible = false;
                    this.labelBridge.Visible = false;

                    this.labelType.Visible = false;
                    this.textEditTerminalType.Visible = false;
                    this.textEditBridgeType.Visible = false;

                    this.labelSerial.Visible = false;
                    this.textEditTerminalSerial.Visible = false;
                    this.textEditBridgeSerial.Visible = false;

                    this.labelSerialNumber.Visible = true;
                    this.textEditSerialNumber.Visible = true;
                    offsetY++;
                    this.labelSerialNumber.Location = new Point(this.labelSerialNumber.Location.X, baseY + offsetY * 27);
                    this.textEditSerialNumber.Location = new Point(this.textEditSerialNumber.Location.X, startY + offsetY * 27);
                }
                else
                {
                    this.labelTerminal.Visible = true;
                    this.labelBridge.Visible = true;

                    offsetY++;
                    this.labelType.Visible = true;
                    this.textEditTerminalType.Visible = true;
                    this.textEditBridgeType.Visible = true;

                    offsetY++;
                    this.labelSerial.Visible = true;
                    this.textEditTerminalSerial.Visible = true;
                    this.textEditBridgeSerial.Visible = true;

                    offsetY++;
                    this.labelSerialNumber.Visible = false;
                    this.textEditSerialNumber.Visible = false;
                }
                // The family selector is hidden in every case at this point, whichever branch ran
                // above.
                this.labelBalanceFamily.Visible = false;
                this.comboBoxEditBalanceFamily.Visible = false;

                this.labelManufacturer.Visible = true;
                this.textEditManufacturer.Visible = true;

                this.btnGetData.Visible = true;

                // These increments do not move the asset number or model controls; they only push
                // down the manufacturer and the rows after it.
                offsetY++;
                this.labelControlTerminalAssetNumber.Visible = true;
                this.textEditTerminalAssetNumber.Visible = true;

                offsetY++;
                this.labelControlTerminalModel.Visible = true;
                this.textEditTerminalModel.Visible = true;

                offsetY++;
                // On the DF11 platform the terminal serial number row is hidden and takes no row.
                // For a Tigris-like family, offsetY is 5 with the row and 4 without it, so the
                // manufacturer lands at baseY + 135 or baseY + 108. A standard family gives baseY
                // + 189 or baseY + 162.
                if (DeviceManager.Instance.CurrentDevice != null && DeviceManager.Instance.CurrentDevice.Platform == PRIRONOR.DevicePackage.Devices.Platforms.DF11)
                {
                    this.labelControlTerminalSerialNumber.Visible = false;
                    this.textEditTerminalSerialNumber.Visible = false;
                }
                else
                {
                    this.labelControlTerminalSerialNumber.Visible = true;
                    this.textEditTerminalSerialNumber.Visible = true;
                    offsetY++;
                }
                this.labelManufacturer.Location = new Point(this.labelManufacturer.Location.X, baseY + offsetY * 27);
                this.textEditManufacturer.Location = new Point(this.textEditManufacturer.Location.X, startY + offsetY * 27);

                this.labelUnit.Visible = true;
                this.comboBoxEditUnit.Visible = true;
                offsetY++;
                this.labelUnit.Location = new Point(this.labelUnit.Location.X, baseY + offsetY * 27);
                this.comboBoxEditUnit.Location = new Point(this.comboBoxEditUnit.Location.X, startY + offsetY * 27);

                this.labelWeighingMode.Visible = true;
                this.comboBoxEditWeighingMode.Visible = true;
                offsetY++;
                // The weighing mode, environment, value release and auto zero rows take their X
                // from the unit label and unit combo, so all of them line up under the unit
                // column.
                this.labelWeighingMode.Location = new Point(this.labelUnit.Location.X, baseY + offsetY * 27);
                this.comboBoxEditWeighingMode.Location = new Point(this.comboBoxEditUnit.Location.X, startY + offsetY * 27);

                this.labelEnvironment.Visible = true;
                this.comboBoxEditEnvironment.Visible = true;
                offsetY++;
                this.labelEnvironment.Location = new Point(this.labelUnit.Location.X, baseY + offsetY * 27);
                this.comboBoxEditEnvironment.Location = new Point(this.comboBoxEditUnit.Location.X, startY + offsetY * 27);

                this.labelValueRelease.Visible = true;
                this.comboBoxEditValueRelease.Visible = true;
                offsetY++;
                this.labelValueRelease.Location = new Point(this.labelUnit.Location.X, baseY + offsetY * 27);
                this.comboBoxEditValueRelease.Location = new Point(this.comboBoxEditUnit.Location.X, startY + offsetY * 27);

                this.labelAutoZero.Visible = true;
                this.comboBoxEditAutoZero.Visible = true;
                offsetY++;
                this.labelAutoZero.Location = new Point(this.labelUnit.Location.X, baseY + offsetY * 27);
                this.comboBoxEditAutoZero.Location = new Point(this.comboBoxEditUnit.Location.X, startY + offsetY * 27);
                this.comboBoxEditUnit.Enabled = false;
                this.labelReadability.Visible = true;
                this.comboBoxEditReadability.Visible = true;
                offsetY++;
                // Readability keeps its own X and follows the same 27-pixel step.
                this.labelReadability.Location = new Point(this.labelReadability.Location.X, baseY + offsetY * 27);
                this.comboBoxEditReadability.Location = new Point(this.comboBoxEditReadability.Location.X, startY + offsetY * 27);

                this.labelNotes.Visible = true;
                this.memoEditNotes.Visible = true;
                offsetY++;
                this.labelNotes.Visible = false;
                this.memoEditNotes.Visible = false;

                // The tare count stays editable for every family.
                this.comboBoxEditNumberOfTares.Enabled = true;

                // The family combo index is compared directly with the MarcoPoloPlusMarc3700
                // value, which again assumes the items are in family order.
                if (this.comboBoxEditBalanceFamily.SelectedIndex == (int)USP41BalanceFamilies.MarcoPoloPlusMarc3700)
                {
                    UpdateModuleForMarcoPoloPlus();
                }
            }
        }

        /// <summary>
        /// Runs when the lock button changes. If the test type is undefined, it refuses and resets
        /// the button. Otherwise it syncs the family combo and lets the base decide. On a lock it
        /// stores the test parameters and sends them to the service; on an unlock it re-enables
        /// method selection and records which tare groups were opened.
        /// </summary>
        protected override bool OnSettingsLockChanged(object sender, EventArgs e)
        {
            // When the flag is set, the next call only clears it and returns true. The
            // undefined-test-type branch below sets it just before it unchecks the unlock button.
            if (this.DoNotProcess == true)
            {
                this.DoNotProcess = false;
                return true;
            }

            // Without a test type, the first tab is shown, the button is set back, and the method
            // returns false.
            if (this.Settings.TestType == (int)USP41TestTypes.Undefined)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_SELECTTESTTYPE"), LanguageHelper.LarsII);
                this.xtraTabSettings.SelectedTabPageIndex = 0;
                this.DoNotProcess = true;
                this.checkButtonSettingsUnlock.Checked = false;
                return false;
            }

            // The family combo is set from Settings before the base logic runs.
            this.comboBoxEditBalanceFamily.SelectedIndex = this.Settings.BalanceFamily;
            if (base.OnSettingsLockChanged(sender, e))
            {
                if (this.Settings.SettingsLocked == true)
                {
                    // The test cycle combo index is stored as the value, and the expansion factor
                    // is fixed at 1 for this test.
                    this.Settings.TestCycles = this.comboBoxEditTestCycles.SelectedIndex;
                    this.Settings.ExpansionFactor = 1;

                    // The relative error item can be a double, which is used as is, or a string,
                    // which is parsed with Utilities.NumberFormat.
                    if (comboBoxEditRelativeError.SelectedItem.GetType() == typeof(double))
                    {
                        this.Settings.RelativeError = (double)comboBoxEditRelativeError.SelectedItem;
                    }
                    if (this.comboBoxEditRelativeError.SelectedItem.GetType() == typeof(string))
                    {
                        this.Settings.RelativeError = double.Parse((string)comboBoxEditRelativeError.SelectedItem, Utilities.NumberFormat);
                    }

                    // Annual tests get 1 decimal place and Initial tests 2. Any other test type
                    // uses whatever Utilities.GetPrecision returns for the relative error value.
                    this.Settings.RelativeErrorDP = (Settings.TestType == (int)USP41TestTypes.Annual) ? 1 :
                        ((Settings.TestType == (int)USP41TestTypes.Initial) ? 2 :
                        Utilities.GetPrecision(Settings.RelativeError));

                    // Method switching is off while the settings are locked. The result of the
                    // service call becomes the return value.
                    this.comboBoxEditMethodSelect.Enabled = false;
                    return this.Activity.Execute(
                        USP41MinWeighFunction.LoadSetting,
                        USP41LoadMinWeighSettingsMessage.UpdaterelErrorDP);
                }
                else
                {
                    // On unlock the identity fields stay disabled, because their values come from
                    // the device, and the lock button is set back to unchecked.
                    this.textEditBalance.Enabled = false;
                    this.textEditSerialNumber.Enabled = false;
                    this.comboBoxEditUnit.Enabled = false;
                    this.textEditBridgeSerial.Enabled = false;
                    this.textEditTerminalSerial.Enabled = false;
                    this.textEditBridgeType.Enabled = false;
                    this.textEditTerminalType.Enabled = false;
                    this.checkButtonSettingsUnlock.Checked = false;

                    this.comboBoxEditMethodSelect.Enabled = true;
                    // Records which tare groups were unlocked. NumberOfTares is an index, so 0
                    // marks only BaseTare (group Tare1), 1 adds Tare2, and 2 adds Tare3.
                    testResult.SetSettingsWereUnlocked(USP41TareGroup.BaseTare, true);
                    if (Settings.NumberOfTares >= 1)
                        testResult.SetSettingsWereUnlocked(USP41TareGroup.Tare2, true);
                    if (Settings.NumberOfTares >= 2)
                        testResult.SetSettingsWereUnlocked(USP41TareGroup.Tare3, true);
                }
            }
            else
            {
                // When the base refuses the change, the balance, serial and unit fields are
                // disabled and the method returns false.
                this.textEditBalance.Enabled = false;
                this.textEditSerialNumber.Enabled = false;
                this.comboBoxEditUnit.Enabled = false;
            }

            return false;
        }

        private void Edit_Leave(object sender, EventArgs e)
        {
        }

        protected override void OnTareSettingsDecimalValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// NotifyOnPropertyChanged is true only while the base handler runs and false afterwards.
        /// In Tigris mode the method name typed in the box is copied into Settings, and the
        /// activity is treated as the settings loader to read that mode.
        /// </summary>
        protected override void OnComboBoxEditTestType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Settings.NotifyOnPropertyChanged = true;
            base.OnComboBoxEditTestType_SelectedIndexChanged(sender, e);
            this.Settings.NotifyOnPropertyChanged = false;
            if (((USP41LoadMinWeighSettings)this.Activity).TigrisMode)
                Settings.MethodName = textEditMethodName.Text;
        }

        /// <summary>
        /// Switches the page to another method's settings. Bindings are cleared before Settings
        /// changes, the change handler moves from the old object to the new one, and the controls
        /// are rebound before the service is told. With index 1, testResult.CurrentIndex becomes 1,
        /// MinWeighInfo gets method 2, and the service receives 1.
        /// </summary>
        private void ComboBoxEditMethodSelect_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Application.UseWaitCursor = true;
            RemoveBindings();
            currentMethod = comboBoxEditMethodSelect.SelectedIndex;
            testResult.CurrentIndex = currentMethod;
            testResult.MinWeighInfo.SetCurrentMethod(currentMethod + 1);
            Settings.PropertyChanged -= Settings_PropertyChanged;
            // testResult.MinWeighSettings is read only after CurrentIndex is set, so the object
            // taken is the one the result returns for the new index.
            Settings = testResult.MinWeighSettings;
            Settings.PropertyChanged += Settings_PropertyChanged;
            InitializeBinding();
            Activity.Execute(USP41MinWeighFunction.ChangeMethod, currentMethod, testResult.MinWeighSettings, testResult.MinWeighInfo);
            this.ActiveControl = textEditMethodName;
        }

        /// <summary>
        /// Lays out a family's controls as label and editor pairs, starting 54 pixels below the
        /// manufacturer editor. With the manufacturer at Y = 100, controls 1 and 2 go to 154 and
        /// controls 3 and 4 to 181. Hiding only sets Visible and keeps the positions. A null list
        /// does nothing.
        /// </summary>
        protected override void ToggleBalanceConfigurationPageControls(BaseControl[] controlList, bool visibleState)
        {
            if (controlList == null)
                return;
            int y = this.textEditManufacturer.Location.Y + 54;
            bool isSpacerNext = true;

            foreach (var item in controlList)
            {
                if (visibleState)
                {
                    item.Location = new Point(item.Location.X, y);
                    // The assignment flips the flag before the test, so y grows after every second
                    // control and both controls of a pair share one row.
                    if (isSpacerNext = !isSpacerNext)
                        y += 27;
                }
                item.Visible = visibleState;
            }
        }

        /// <summary>
        /// Checks the whole setup in a fixed order. At the first failure it shows a warning, moves
        /// to the tab holding the problem, focuses the control and returns false. Order: method
        /// name, balance, verified balance data, manufacturer, the family's serial, linearity
        /// points, weight set, each tare group, smallest net weights, and the family's combo
        /// selections.
        /// </summary>
        protected override bool IsOKToLock()
        {
            bool isOK = true;
            isOK &= (this.textEditMethodName.Text != string.Empty);
            if (!isOK)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textEditMethodName.Focus();
                return isOK;
            }

            // The balance box is refreshed from Settings first, so the check reads the stored
            // value rather than stale text.
            this.textEditBalance.Text = this.Settings.Balance;

            isOK &= (this.textEditBalance.Text != string.Empty);
            if (!isOK)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_M_SET_BALSNRNOTSET"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (this.xtraTabSettings.SelectedTabPage != this.settingsTabBalanceConfiguration)
                {
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabBalanceConfiguration;
                    this.textEditBalance.Focus();
                }
                else
                {
                    this.textEditBalance.Focus();
                }
                return isOK;
            }

            // The balance data must have been read and checked before locking; the message points
            // the user to the Get Data button.
            if (!this.Settings.MinWeighBalanceData.Valid)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_GETDATATOVERIFYDEVICE"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.xtraTabSettings.SelectedTabPage = this.settingsTabBalanceConfiguration;
                this.btnGetData.Focus();
                return false;
            }

            isOK &= (this.textEditManufacturer.Text != string.Empty);
            if (!isOK)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_MANUFACTURERDATAEMPTY"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (this.xtraTabSettings.SelectedTabPage != this.settingsTabBalanceConfiguration)
                {
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabBalanceConfiguration;
                    this.btnGetData.Focus();
                }
                else
                {
                    this.btnGetData.Focus();
                }
                return isOK;
            }

            // Identity boxes are refreshed from Settings before the serial check, so that check
            // reads the stored values.
            this.textEditSerialNumber.Text = this.Settings.Serial;
            this.textEditTerminalSerial.Text = this.Settings.TerminalSerial;
            this.textEditBridgeSerial.Text = this.Settings.BridgeSerial;
            this.textEditTerminalType.Text = this.Settings.TerminalType;
            this.textEditBridgeType.Text = this.Settings.BridgeType;
            this.textEditManufacturer.Text = this.Settings.Manufacturer;

            // The families that show one serial row need the balance serial. The others need the
            // terminal serial.
            if (this.Settings.BalanceFamily == (int)USP41BalanceFamilies.TigrisGwp ||
                this.Settings.BalanceFamily == (int)USP41BalanceFamilies.MarcoPoloPlusMarc3700 ||
                (this.Settings.BalanceFamily == (int)USP41BalanceFamilies.brUnknown && isOEMDevice))
            {
                isOK &= (this.textEditSerialNumber.Text != string.Empty);
            }
            else
            {
                isOK &= (this.textEditTerminalSerial.Text != string.Empty);
            }

            if (!isOK)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_M_SET_BALSNRNOTSET"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (this.xtraTabSettings.SelectedTabPage != this.settingsTabBalanceConfiguration)
                {
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabBalanceConfiguration;
                }
                return isOK;
            }

            if (this.Settings.DoLinearity == true)
            {
                // Assigned rather than combined, but every earlier failure already returned, so
                // isOK was true here. Linearity needs at least 2 points.
                isOK = (this.Settings.LinearityPoints > 1);
                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_LINEARITY2TO10POINTSONLY"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTestParameters;
                    this.comboBoxEditLinearityTestPoints.Enabled = true;
                    this.comboBoxEditLinearityTestPoints.Focus();
                    return isOK;
                }
            }

            isOK &= (Settings.WeightSetNumber != string.Empty);
            if (!isOK)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_WS_SELECTWEIGHTSET"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.xtraTabSettings.SelectedTabPage = this.settingsTabTestParameters;
                this.comboBoxEditWeightSet.Focus();
                return isOK;
            }

            // Capacity is a decimal and is cast to double for the comparisons, because the tare
            // values are doubles.
            decimal maxLoad = this.Settings.GetMaximumCapacity();

            // Each group's checks run once NumberOfTares reaches that group's value. Tare plus min
            // weight must fit within capacity: tare 50 and min weight 20 against capacity 60 gives
            // 70, which fails.
            if (this.Settings.NumberOfTares >= (int)USP41TareGroup.BaseTare)
            {
                isOK &= (this.Settings.TareValue1 + this.Settings.MinWeighValue1 <= (double)maxLoad);

                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TAREPLUSMINWEIGHTMAXLOAD"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare1MinWeight.Focus();
                    return isOK;
                }

                // The smallest net weight must not exceed capacity. The tare must not be negative,
                // and the min weight must be strictly above zero, so 0.0 fails.
                isOK &= (this.Settings.SmallestNetWeight1 <= (double)maxLoad);

                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_T1SMALLESTNETWEIGHTLTEMAXLOAD"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare1TargetSmallest.Focus();
                    return isOK;
                }

                isOK &= (this.Settings.TareValue1 >= 0.0);

                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TARECANNOTBELESSTHANZERO") + this.Settings.Unit.ToString(), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare1Tare.Focus();
                    return isOK;
                }

                isOK &= (this.Settings.MinWeighValue1 > 0.0);

                if (!isOK)
                {
                    string msg = LanguageHelper.GetCaption("ID_MSG_MINWEIGHTCANNOTBEZERO") + this.Settings.Unit.ToString();
                    XtraMessageBox.Show(this, msg, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare1MinWeight.Focus();
                    return isOK;
                }
            }

            if (this.Settings.NumberOfTares >= (int)USP41TareGroup.Tare2)
            {
                // Tare 2 must be strictly greater than tare 1: 10 and 10 fail, while 10 and 10.5
                // pass.
                isOK &= (this.Settings.TareValue1 < this.Settings.TareValue2);

                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_RULETARE1LESSTHANTARE2"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    this.textEditTare2Tare.Focus();
                    return isOK;
                }

                isOK &= (this.Settings.SmallestNetWeight2 <= (double)maxLoad);

                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_T2SMALLESTNETWEIGHTLTEMAXLOAD"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare2TargetSmallest.Focus();
                    return isOK;
                }

                isOK &= (this.Settings.TareValue2 + this.Settings.MinWeighValue2 <= (double)maxLoad);
                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TAREPLUSMINWEIGHTMAXLOAD"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare2MinWeight.Focus();
                    return isOK;
                }

                isOK &= (this.Settings.TareValue2 >= 0.0);
                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TARECANNOTBELESSTHANZERO") + this.Settings.Unit.ToString(), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare2Tare.Focus();
                    return isOK;
                }

                isOK &= (this.Settings.MinWeighValue2 > 0.0);
                if (!isOK)
                {
                    string msg = LanguageHelper.GetCaption("ID_MSG_MINWEIGHTCANNOTBEZERO") + this.Settings.Unit.ToString();
                    XtraMessageBox.Show(this, msg, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare2MinWeight.Focus();
                    return isOK;
                }
            }

            if (this.Settings.NumberOfTares >= (int)USP41TareGroup.Tare3)
            {
                // With three tares the values must rise strictly: 5, 10 and 10 fail on the second
                // comparison.
                isOK &= (this.Settings.TareValue1 < this.Settings.TareValue2 && this.Settings.TareValue2 < this.Settings.TareValue3);

                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_RULETARE1LTTARE2LTTARE3"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    xtraTabSettings.SelectedTabPage = settingsTabTest;
                    this.textEditTare3Tare.Focus();
                    return isOK;
                }

                isOK &= (this.Settings.SmallestNetWeight3 <= (double)maxLoad);

                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_T3SMALLESTNETWEIGHTLTEMAXLOAD"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare3TargetSmallest.Focus();
                    return isOK;
                }

                isOK &= (this.Settings.TareValue3 + this.Settings.MinWeighValue3 <= (double)maxLoad);
                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TAREPLUSMINWEIGHTMAXLOAD"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare3MinWeight.Focus();
                    return isOK;
                }

                isOK &= (this.Settings.TareValue3 >= 0.0);
                if (!isOK)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_TARECANNOTBELESSTHANZERO") + this.Settings.Unit.ToString(), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare3Tare.Focus();
                    return isOK;
                }

                isOK &= (this.Settings.MinWeighValue3 > 0.0);
                if (!isOK)
                {
                    string msg = LanguageHelper.GetCaption("ID_MSG_MINWEIGHTCANNOTBEZERO") + this.Settings.Unit.ToString();
                    XtraMessageBox.Show(this, msg, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.xtraTabSettings.SelectedTabPage = this.settingsTabTest;
                    this.textEditTare3MinWeight.Focus();
                    return isOK;
                }
            }

            // Gathers every group whose smallest net weight is zero or less, or above capacity,
            // into one message. Capacity overruns already returned above, so in practice only
            // values at or below zero reach this. If groups 1 and 3 have 0, the text starts with
            // "For Tare1, Tare3, " followed by the caption, and the method returns false.
            string one = string.Empty;
            string two = string.Empty;
            string three = string.Empty;

            if (this.Settings.NumberOfTares >= (int)USP41TareGroup.BaseTare)
            {
                if (this.Settings.SmallestNetWeight1 <= 0 || this.Settings.SmallestNetWeight1 > (double)this.Settings.GetMaximumCapacity())
                    one = "Tare1, ";
            }
            if (this.Settings.NumberOfTares >= (int)USP41TareGroup.Tare2)
            {
                if (this.Settings.SmallestNetWeight2 <= 0 || this.Settings.SmallestNetWeight2 > (double)this.Settings.GetMaximumCapacity())
                    two = "Tare2, ";
            }
            if (this.Settings.NumberOfTares >= (int)USP41TareGroup.Tare3)
            {
                if (this.Settings.SmallestNetWeight3 <= 0 || this.Settings.SmallestNetWeight3 > (double)this.Settings.GetMaximumCapacity())
                    three = "Tare3, ";
            }
            if (one.Length > 0 || two.Length > 0 || three.Length > 0)
            {
                var text = string.Format("For {0}{1}{2}\r\n", one, two, three);
                text += "\r\n" + LanguageHelper.GetCaption("ID_MSG_SMALLESTNETWEIGHTNVALID");
                XtraMessageBox.Show(this, text, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Every combo among the family's controls must have a selection. An index of -1 blocks
            // locking, and so does a family not selected.
            ObjectCollection collection = this.comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;
            if (collection == null)
                isOK = false;
            else
            foreach (var item in collection.Items)
            {
                System.Type type = item.GetType();
                if (type.Equals(typeof(BaseControl[])))
                {
                    BaseControl[] controlList = item as BaseControl[];
                    foreach (var temp in controlList)
                    {
                        ComboBoxEdit cbe = temp as ComboBoxEdit;
                        if (cbe != null)
                        {
                            isOK &= (cbe.SelectedIndex >= 0);
                            if (!isOK)
                            {
                                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.xtraTabSettings.SelectedTabPage = this.settingsTabBalanceConfiguration;
                                cbe.Focus();
                                return isOK;
                            }
                        }
                    }
                }
            }
            // isOK can only be false here when no family is selected, because a combo without a
            // selection returns inside the loop.
            if (!isOK)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return isOK;
        }

        /// <summary>
        /// Each tare row uses the resolution of its own group: row 1 BaseTare, row 2 Tare2, row 3
        /// Tare3. The result becomes a fixed-point format, for example resolution 4 gives "F4" and
        /// shows 12.3457.
        /// </summary>
        private void SetDecimalPlaces()
        {
            // Settings first stores the tare and min weight decimal places for each group. The
            // editors then get the same resolution.
            this.Settings.SetTareDecimalPlaces(this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.BaseTare), USP41TareGroup.BaseTare);
            this.Settings.SetMinWeightDecimalPlaces(this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.BaseTare), USP41TareGroup.BaseTare);

            this.Settings.SetTareDecimalPlaces(this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare2), USP41TareGroup.Tare2);
            this.Settings.SetMinWeightDecimalPlaces(this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare2), USP41TareGroup.Tare2);

            this.Settings.SetTareDecimalPlaces(this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare3), USP41TareGroup.Tare3);
            this.Settings.SetMinWeightDecimalPlaces(this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare3), USP41TareGroup.Tare3);

            // The display and edit formats are set alike, so a value keeps the same number of
            // decimals while it is being edited.
            this.textEditTare1Tare.Properties.DisplayFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.BaseTare).ToString();
            this.textEditTare1Tare.Properties.EditFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.BaseTare).ToString();
            this.textEditTare1MinWeight.Properties.DisplayFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.BaseTare).ToString();
            this.textEditTare1MinWeight.Properties.EditFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.BaseTare).ToString();

            this.textEditTare2Tare.Properties.DisplayFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare2).ToString();
            this.textEditTare2Tare.Properties.EditFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare2).ToString();
            this.textEditTare2MinWeight.Properties.DisplayFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare2).ToString();
            this.textEditTare2MinWeight.Properties.EditFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare2).ToString();

            this.textEditTare3Tare.Properties.DisplayFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare3).ToString();
            this.textEditTare3Tare.Properties.EditFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare3).ToString();
            this.textEditTare3MinWeight.Properties.DisplayFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare3).ToString();
            this.textEditTare3MinWeight.Properties.EditFormat.FormatString = "F" + this.Settings.GetResolutionForTareAndMinWeight(USP41TareGroup.Tare3).ToString();
        }

        public event ModuleClosedNotification ModuleClosed;

        /// <summary>
        /// Delegates to the USP41MinWeighModule three parents up. The cast needs that exact parent
        /// chain, or it throws InvalidCastException.
        /// </summary>
        public virtual void Close(ModuleCloseMethod method)
        {
            ((USP41MinWeighModule)this.Parent.Parent.Parent).Close(method);
        }

        /// <summary>
        /// Escape cancels the module the same way the error paths do.
        /// </summary>
        public void ProcessEscapeKey()
        {
            this.Close(ModuleCloseMethod.Cancel);
        }

        /// <summary>
        /// Acts only when the active control is a Windows Forms TextBox. Any other active control
        /// is left as it is. Paste and cut below follow the same rule.
        /// </summary>
        public virtual void ApplyCopyToActiveControl()
        {
            TextBox tb = this.ActiveControl as TextBox;

            if (tb != null)
            {
                tb.Copy();
            }
        }

        public virtual void ApplyPasteToActiveControl()
        {
            TextBox tb = this.ActiveControl as TextBox;

            if (tb != null)
            {
                tb.Paste();
            }
        }

        public virtual void ApplyCutToActiveControl()
        {
            TextBox tb = this.ActiveControl as TextBox;

            if (tb != null)
            {
                tb.Cut();
            }
        }

        /// <summary>
        /// Forwards help requests to OnHelpRequested, which does nothing here; a subclass can
        /// override it.
        /// </summary>
        private void LARSModuleBase_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.OnHelpRequested(sender, hlpevent);
        }

        public virtual void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
        }

        /// <summary>
        /// Starts the service through Initialize and then sets the help page reference for this
        /// function.
        /// </summary>
        public void StartFunction()
        {
            this.Initialize();
            LanguageHelper.HelpReference = "lars3u7d.htm";
        }

        /// <summary>
        /// Does nothing when no activity is running, so a second call has no effect. Unsubscribing
        /// with a new delegate for the same method removes the handler Initialize added, because
        /// delegates for the same target and method are equal.
        /// </summary>
        public void EndFunction()
        {
            if (this.Activity != null)
            {
                LarsApplication.Instance.EndCurrentService();
                LarsApplication.Instance.ServiceNotify -= new ServiceNotification(OnServiceNotification);

                this.Activity = null;
            }
        }

        /// <summary>
        /// Uses the balance serial when its box is visible, which depends on the family layout
        /// above; otherwise it uses the bridge serial. An empty serial shows an error and stops
        /// before GetBalanceData is called.
        /// </summary>
        protected override void ProcessGetDataButtonClick()
        {
            string serialNumber = string.Empty;

            if (textEditSerialNumber.Visible)
            {
                serialNumber = textEditSerialNumber.Text;
            }
            else
            {
                serialNumber = textEditBridgeSerial.Text;
            }

            if (serialNumber.Length == 0)
            {
                XtraMessageBox.Show(LanguageHelper.GetCaption("IDP_SETSERIALNUMBER"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            GetBalanceData(serialNumber, true);
        }

    }
}
