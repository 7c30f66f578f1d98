/*
 * Online panel for the tare and minimum weight settings of a minimum weight test, filled from a
 * connected device instead of by hand. Initialize subscribes to the application's service
 * notifications and starts the MinimumWeightVerification service. OnServiceNotification then
 * copies balance identity, configuration and the three tare/minimum weight pairs from the device
 * into the shared Settings object and rebuilds the balance configuration page. The method selector
 * points Settings and TestDataCollection at the chosen entry of testResult, rebinds the controls
 * and tells the device. Locking validates, copies the test combos into Settings and sends
 * LockSetting; unlocking flags each active tare set in testResult. Start must run before End,
 * which ends the service and removes the subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.DevicePackage.Devices;
using LARSII.Language;

namespace LARSII.Modules
{
	/// <summary>
	/// Tare settings of the minimum weight test while connected to the device.
	/// </summary>
	public class TareSettingsOnline : TareSettings, ILarsModule, IOnlineMinWeighFunction
	{
		#region windows form designer generated code

		/// <summary>
		/// Method selector built in the constructor rather than by the designer. Its zero-based
		/// SelectedIndex becomes testResult.CurrentIndex, and the device is given that index plus
		/// one.
		/// </summary>
		protected DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMethodSelect;
		#endregion

		#region attributes
		/// <summary>
		/// Only closed and cleared here, when the device sends CloseDialog or a SettingLock error
		/// arrives; in both cases Parent.Parent is enabled again afterwards.
		/// </summary>
		private SwitchModeForm childForm;

		/// <summary>
		/// True until the first Initialize call. It selects the full Execute call with a wait
		/// cursor instead of the overload that passes false.
		/// </summary>
		protected bool firstTime;
		/// <summary>
		/// Zero-based index of the selected method, 0 to 2 for the three fixed combo items.
		/// </summary>
		private int currentMethod;
		/// <summary>
		/// Read once in the constructor. It decides whether the bridge serial is reported as the
		/// balance serial and which rows the configuration page shows.
		/// </summary>
		private bool isOEMDevice;

		/// <summary>
		/// Holds the settings and test data for every method; its MinWeighSettings and
		/// TestDataCollection follow CurrentIndex, which the method selector changes.
		/// </summary>
		protected MinWeighOnlineTestResult testResult;
		#endregion

		#region properties
		/// <summary>
		/// Assigned by Initialize from StartService and cleared by End. It is null before the first
		/// Initialize, so callers such as the method selector handler must tolerate that.
		/// </summary>
		public Activity Activity { get; set; }

		/// <summary>
		/// Exposes the inherited settings tab control through the ILarsModule side of this class.
		/// </summary>
		public XtraTabControl TabControl => xtraTabSettings;
		#endregion

		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public TareSettingsOnline(MinWeighOnlineTestResult testResult)
			: base(testResult.MinWeighSettings, testResult.TestDataCollection)
		{
			// Stays true until Initialize performs the first full load from the device.
			firstTime = true;
			this.testResult = testResult;
            // Settings is taken from the same testResult passed to the base, so the
            // PropertyChanged subscription below is attached to the current method's settings
            // object.
            Settings = testResult.MinWeighSettings;

            // The combo is created and configured in code, inside the BeginInit/EndInit and
            // SuspendLayout/ResumeLayout pairs below, and placed at (324, 3) in the scrollable
            // settings container.
            comboBoxEditMethodSelect = new ComboBoxEdit();

            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMethodSelect.Properties)).BeginInit();
            this.xtraScrollableControlSettings.SuspendLayout();

            // 
            // comboBoxEditMethodSelect
            // 
            this.xtraScrollableControlSettings.Controls.Add(this.comboBoxEditMethodSelect);
            this.comboBoxEditMethodSelect.Location = new System.Drawing.Point(324, 3);
            this.comboBoxEditMethodSelect.Name = "comboBoxEditMethodSelect";
            this.comboBoxEditMethodSelect.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // Three fixed entries. For example, picking "Method 2" gives index 1, so CurrentIndex
            // becomes 1 and SetCurrentMethod receives 2.
            this.comboBoxEditMethodSelect.Properties.Items.AddRange(new object[] {
            "Method 1",
            "Method 2",
            "Method 3"});
            // With the text editor disabled, the user can only pick one of the three items and
            // cannot type a value.
            this.comboBoxEditMethodSelect.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditMethodSelect.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditMethodSelect.TabIndex = 9;
            // The handler is attached before the initial index is set, so that assignment runs the
            // full rebinding path once during construction.
            this.comboBoxEditMethodSelect.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditMethodSelect_SelectedIndexChanged);
            // Setting the index after the handler is attached raises SelectedIndexChanged during
            // construction; the handler then skips Activity.Execute while Activity has not yet
            // been assigned by Initialize.
            this.comboBoxEditMethodSelect.SelectedIndex = 0;

            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMethodSelect.Properties)).EndInit();
            this.xtraScrollableControlSettings.ResumeLayout();


            textEditTare1MinWeight.Leave +=Edit_Leave;
            textEditTare1Tare.Leave += Edit_Leave;

            // Any change to a tare or minimum weight value on this Settings object recomputes
            // decimal places and repaints the matching pair of edits.
            Settings.PropertyChanged += Settings_PropertyChanged;

            // This requires a current device with a data controller when the panel is constructed,
            // because the chain is dereferenced without null checks.
            isOEMDevice = DeviceManager.Instance.CurrentDevice.DataController.DeviceDataBlock.IsOEMDevice();
        }

		/// <summary>
		/// Maps each tare or minimum weight property to its tare group; other property names are
		/// ignored. SetDecimalPlaces recomputes formats for all three groups, but only the changed
		/// group's two edits are forced to repaint with Update.
		/// </summary>
		private void Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "TareValue1":
				case "MinWeighValue1":
					SetDecimalPlaces();
					textEditTare1Tare.Update();
					textEditTare1MinWeight.Update();
					break;
				case "TareValue2":
				case "MinWeighValue2":
					SetDecimalPlaces();
					textEditTare2Tare.Update();
					textEditTare2MinWeight.Update();
					break;
				case "TareValue3":
				case "MinWeighValue3":
					SetDecimalPlaces();
					textEditTare3Tare.Update();
					textEditTare3MinWeight.Update();
					break;
			}
		}
		#endregion

		#region Class Methods


		#endregion

		#region Class Events

		/// <summary>
		/// Each call adds one ServiceNotify subscription and starts the service again; End removes
		/// one subscription, so Start and End have to be called in pairs. The handler is attached
		/// before StartService, so notifications raised while the service starts are handled too.
		/// </summary>
		public virtual void Initialize()
		{
			LarsApplication.Instance.ServiceNotify += OnServiceNotification;
			Activity = LarsApplication.Instance.StartService(this, LarsServiceId.MinimumWeightVerification);

			// Only the first call shows the wait cursor. It is cleared when SettingsLoaded arrives
			// or when a MinimumWeightVerificationError is handled, apart from custom error -1001.
			if (firstTime)
			{
				Cursor.Current = Cursors.WaitCursor;
				Application.UseWaitCursor = true;

				firstTime = false;
				Activity.Execute(Settings, testResult.MinWeighInfo);
			}
			else
			{
				Activity.Execute(Settings, testResult.MinWeighInfo,false);
			}
		}

		protected override void OnComboBoxEditBalanceFamilySelectedIndexChanged()
		{
            // Empty because Balance family combo wasn't unlocked for user modification on online mode.
		}

		/// <summary>
		/// The combo index is stored unchanged, so index 0 means one tare. The unlock code relies
		/// on this: NumberOfTares &gt; 0 enables tare set 2, and &gt; 1 enables tare set 3.
		/// </summary>
		protected override void OnNumberOfTaresChanged(object sender, EventArgs e)
		{
            Settings.NumberOfTares = comboBoxEditNumberOfTares.SelectedIndex;
			ToggleTareTabsState();
			NumberOfTaresChangedEventHandler(sender, e);
		}

		/// <summary>
		/// Clears the data bindings of every bound settings control before Settings is replaced.
		/// InitializeBinding can then attach them to the newly selected method's objects instead of
		/// adding bindings on top of the old ones.
		/// </summary>
		protected void RemoveBindings()
		{
            textEditMethodName.DataBindings.Clear();
            comboBoxEditAsLeftAsFound.DataBindings.Clear();
            comboBoxEditExpansionFactor.DataBindings.Clear();
            comboBoxEditRelativeError.DataBindings.Clear();
            comboBoxEditTestCycles.DataBindings.Clear();
            comboBoxEditNumberOfTares.DataBindings.Clear();
            dateEditTestDate.DataBindings.Clear();
            dateEditExpiryDate.DataBindings.Clear();

            textEditBalance.DataBindings.Clear();
            textEditSerialNumber.DataBindings.Clear();
            textEditTerminalType.DataBindings.Clear();
            textEditTerminalSerial.DataBindings.Clear();
            textEditBridgeType.DataBindings.Clear();
            textEditBridgeSerial.DataBindings.Clear();
            textEditManufacturer.DataBindings.Clear();
            memoEditNotes.DataBindings.Clear();

            comboBoxEditBalanceFamily.DataBindings.Clear();
            comboBoxEditUnit.DataBindings.Clear();
            comboBoxEditWeighingMode.DataBindings.Clear();
            comboBoxEditEnvironment.DataBindings.Clear();
            comboBoxEditValueRelease.DataBindings.Clear();
            comboBoxEditAutoZero.DataBindings.Clear();
            comboBoxEditInnerDraftShield.DataBindings.Clear();
            comboBoxEditShelfDraftShield.DataBindings.Clear();
            comboBoxEditReadability.DataBindings.Clear();
            comboBoxEditWeighingProcess.DataBindings.Clear();
            comboBoxEditVibrationAdapter.DataBindings.Clear();
            comboBoxEditASD.DataBindings.Clear();
            comboBoxEditReadabilityFine.DataBindings.Clear();
            comboBoxEditIntegrationTime.DataBindings.Clear();
            comboBoxEditRange.DataBindings.Clear();
            comboBoxEditReadabilityD.DataBindings.Clear();
            comboBoxEditDeltaDisplayDD.DataBindings.Clear();
            comboBoxEditDoorway.DataBindings.Clear();
            comboBoxEditScalesPan.DataBindings.Clear();
            comboBoxEditRepeatability.DataBindings.Clear();

            unitLabel1.DataBindings.Clear();
            unitLabel2.DataBindings.Clear();
            unitLabel3.DataBindings.Clear();
            unitLabel4.DataBindings.Clear();
            unitLabel5.DataBindings.Clear();
            unitLabel6.DataBindings.Clear();

            textEditTare1Tare.DataBindings.Clear();
            textEditTare2Tare.DataBindings.Clear();
            textEditTare3Tare.DataBindings.Clear();
            textEditTare1MinWeight.DataBindings.Clear();
            textEditTare2MinWeight.DataBindings.Clear();
            textEditTare3MinWeight.DataBindings.Clear();

		}

        /// <summary>
        /// Handles every notification of the started service and returns true on every path. For
        /// the Starting and Running states, e.Result.Data must be a LoadMinWeighSettings, because
        /// data is dereferenced there without a null check.
        /// </summary>
        protected virtual bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            LoadMinWeighSettings data = e.Result.Data as LoadMinWeighSettings;
            string title = string.Empty;

            Console.WriteLine("OnServiceNotification state: {0} *****", e.Result.State.ToString());

            switch (e.Result.State)
            {
                // Before any settings arrive, the balance family is fixed from the device kind.
                // The two standalone modes get AX_SWVersionTwoPointZeroHigher, take balance type
                // and serial directly and hide the method selector; an OEM device gets
                // XS_XP_Precision; otherwise the family is left as it is.
                case ActivityEventState.Starting:
                    {
                        if (data.TigrisMode || data.MarcoPoloPlusMode)
                        {
                            Settings.BalanceFamily = (int)BalanceFamily.AX_SWVersionTwoPointZeroHigher;
                            // A chained assignment: Settings.Balance is set first, and the same
                            // value then goes into the text box; the serial line below works the
                            // same way.
                            textEditBalance.Text = Settings.Balance = data.BalanceType;
                            textEditSerialNumber.Text = Settings.Serial = data.BalanceSerialNumber;
                            comboBoxEditMethodSelect.Visible = false;

                            UpdateBalanceConfigurationPage();
                        }
                        else if (data.IsOEMDevice)
                        {
                            Settings.BalanceFamily = (int)BalanceFamily.XS_XP_Precision;
                            UpdateBalanceConfigurationPage();
                        }

                        // The method name is limited to 20 characters in every Starting case,
                        // whatever the device kind.
                        textEditMethodName.Properties.MaxLength = 20;

                        break;
                    }
                // While running, the service reports progress through data.Message. Only the five
                // messages below are handled; any other message falls through without action.
                case ActivityEventState.Running:
                    {
                        switch (data.Message)
                        {
                            // The family is set in Settings and in the combo, and the page is laid
                            // out, before any values are filled, so the family-specific controls
                            // exist and are visible when their values arrive.
                            case LoadMinWeighSettingsMessage.SettingsLoaded:
                                {
                                    Settings.BalanceFamily = data.BalanceFamily;
                                    comboBoxEditBalanceFamily.SelectedIndex = Settings.BalanceFamily;
                                    UpdateBalanceConfigurationPage();
                                    // Notifications are on only while these five values are read
                                    // from testResult.MinWeighInfo; after that they are off again
                                    // for the tare values below.
                                    Settings.NotifyOnPropertyChanged = true;
                                    Settings.WeighingMode = testResult.MinWeighInfo.GetWeighingMode();
                                    Settings.Environment = testResult.MinWeighInfo.GetEnvironment();
                                    Settings.ValueRelease = testResult.MinWeighInfo.GetValueRelease();
                                    Settings.AutoZero = testResult.MinWeighInfo.GetAutoZero();
                                    Settings.Readability = testResult.MinWeighInfo.GetReadability();
                                    Settings.NotifyOnPropertyChanged = false;

                                    // Each of the six tare and minimum weight strings from the
                                    // device becomes 0 when empty; otherwise it is parsed with
                                    // Utilities.NumberFormat. Text that does not parse makes
                                    // Double.Parse throw, and nothing in this handler catches
                                    // that.
                                    if (data.MinWeighInfo.GetTare1().Length > 0)
                                    {
                                        Settings.TareValue1 = Double.Parse(data.MinWeighInfo.GetTare1(),
                                                                           Utilities.NumberFormat);
                                    }
                                    else
                                    {
                                        Settings.TareValue1 = 0;
                                    }
                                    if (data.MinWeighInfo.GetMinWeight1().Length > 0)
                                    {
                                        Settings.MinWeighValue1 = Double.Parse(data.MinWeighInfo.GetMinWeight1(),
                                                                               Utilities.NumberFormat);
                                    }
                                    else
                                    {
                                        Settings.MinWeighValue1 = 0;
                                    }
                                    if (data.MinWeighInfo.GetTare2().Length > 0)
                                    {
                                        Settings.TareValue2 = Double.Parse(data.MinWeighInfo.GetTare2(),
                                                                           Utilities.NumberFormat);
                                    }
                                    else
                                    {
                                        Settings.TareValue2 = 0;
                                    }
                                    if (data.MinWeighInfo.GetMinWeight2().Length > 0)
                                    {
                                        Settings.MinWeighValue2 = Double.Parse(data.MinWeighInfo.GetMinWeight2(),
                                                                               Utilities.NumberFormat);
                                    }
                                    else
                                    {
                                        Settings.MinWeighValue2 = 0;
                                    }
                                    if (data.MinWeighInfo.GetTare3().Length > 0)
                                    {
                                        Settings.TareValue3 = Double.Parse(data.MinWeighInfo.GetTare3(),
                                                                           Utilities.NumberFormat);
                                    }
                                    else
                                    {
                                        Settings.TareValue3 = 0;
                                    }
                                    if (data.MinWeighInfo.GetMinWeight3().Length > 0)
                                    {
                                        Settings.MinWeighValue3 = Double.Parse(data.MinWeighInfo.GetMinWeight3(),
                                                                               Utilities.NumberFormat);
                                    }
                                    else
                                    {
                                        Settings.MinWeighValue3 = 0;
                                    }

                                    // Runs after all six values are set, so the edit formats match
                                    // the resolutions for the loaded values.
                                    SetDecimalPlaces();

                                    textEditMethodName.Text = data.MinWeighInfo.GetMethodName();
                                    textEditBalance.Text = Settings.Balance;

                                    Settings.BridgeSerial = data.BridgeSNR;
                                    Settings.BridgeType = data.BridgeType;
                                    Settings.TerminalSerial = data.TerminalSNR;

                                    Settings.TerminalType = data.TerminalType;
                                    Settings.Balance = data.BalanceType;
                                    Settings.Serial = data.BalanceSerialNumber;

                                    if (isOEMDevice)
                                    {
                                        // Report Serial using the Panel serial ONLY, same as the DU.
                                        Settings.Serial = Settings.BridgeSerial;
                                    }

                                    // Ordinary bridge and terminal balances show the four
                                    // terminal/bridge fields. Standalone and OEM devices show only
                                    // balance type and serial number, matching the rows
                                    // UpdateBalanceConfigurationPage makes visible.
                                    if (!data.TigrisMode && !data.MarcoPoloPlusMode && !data.IsOEMDevice)
                                    {
                                        textEditBridgeSerial.Text = Settings.BridgeSerial;
                                        textEditTerminalSerial.Text = Settings.TerminalSerial;
                                        textEditBridgeType.Text = Settings.BridgeType;
                                        textEditTerminalType.Text = Settings.TerminalType;
                                    }
                                    else
                                    {
                                        textEditBalance.Text = Settings.Balance;
                                        textEditSerialNumber.Text = Settings.Serial;
                                    }

                                    // For the analytical family, the doorway combo is selected
                                    // only when DoorWay is above -2; the layout code hides the
                                    // doorway row under the same condition. The draft shields and
                                    // scales pan are reset to index 0.
                                    if (Settings.BalanceFamily == (int)BalanceFamily.XS_XP_Analytical)
                                    {
                                        if (Settings.DoorWay > -2)
                                            {
                                                comboBoxEditDoorway.SelectedIndex = Settings.DoorWay;
                                            }

                                        Settings.InnerDraftShield = 0;
                                        Settings.ShelfDraftShield = 0;
                                        Settings.ScalesPan = 0;
                                    }

                                    // The device counts tares from 1 and the combo counts from 0.
                                    // For example, 3 tares give index 2, and
                                    // OnNumberOfTaresChanged then stores 2 in
                                    // Settings.NumberOfTares.
                                    comboBoxEditNumberOfTares.SelectedIndex = data.MinWeighInfo.GetNumberOfTares() - 1;

                                    Settings.MaximumCapacity = data.MaxCapacity;
                                    Settings.ReadabilityUnit = data.ReadabilityUnit;

                                    comboBoxEditTestType.SelectedIndex = 0;

                                    // The stored relative error is selected only when the combo
                                    // already contains it; otherwise the current selection stays.
                                    if (comboBoxEditRelativeError.Properties.Items.Contains(testResult.MinWeighInfo.GetRelErr()))
                                    {
                                        comboBoxEditRelativeError.SelectedItem = testResult.MinWeighInfo.GetRelErr();
                                    }
                                    // The expansion factor is also 1-based. For example, SDF 2
                                    // selects index 1; a value of 0 or less leaves the current
                                    // selection.
                                    if (testResult.MinWeighInfo.GetSDF() > 0)
                                    {
                                        comboBoxEditExpansionFactor.SelectedIndex = testResult.MinWeighInfo.GetSDF() - 1;
                                    }

                                    // Ends the wait cursor started by the first Initialize call.
                                    Cursor.Current = Cursors.Default;
                                    Application.UseWaitCursor = false;

                                    break;
                                }
                            // Load cell updates need no action in this panel.
                            case LoadMinWeighSettingsMessage.UpdateLoadCellData:
                                {
                                    break;
                                }
                            // Only acts if the child form is still shown: it closes and clears the
                            // form, enables Parent.Parent, and then writes false to the device's
                            // CloseSwitchMode entry. If no form is visible, nothing is sent.
                            case LoadMinWeighSettingsMessage.CloseDialog:
                                {
                                    if (childForm != null && (childForm.Visible == true))
                                    {
                                        childForm.Close();
                                        childForm = null;

                                        Parent.Parent.Enabled = true;


                                        Activity.DeviceContext.SetDataToDataBlock(DataID.CloseSwitchMode, false);
                                    }

                                    break;
                                }
                            // Lets Settings recompute its filter selection through SetupFilters.
                            case LoadMinWeighSettingsMessage.UpdateFilters:
                                {
                                    SetupFilters();
                                    break;
                                }
                            case LoadMinWeighSettingsMessage.UpdateBalanceConfigurationPage:
                                {
                                    UpdateBalanceConfigurationPage();
                                    break;
                                }
                        }
                        break;
                    }
                // Finishing and Exception states are accepted without any action.
                case ActivityEventState.Finishing:
                    {
                        break;
                    }
                case ActivityEventState.Exception:
                    {
                        break;
                    }
                // Only MinimumWeightVerificationError and SettingLock are handled; any other error
                // is ignored here.
                case ActivityEventState.Error:
                    {
                        switch (e.Result.Error)
                        {
                            case DevicePackageError.MinimumWeightVerificationError:
                                {
                                    switch ((LoadMinWeighSettingsError)e.Result.CustomError)
                                    {
                                        // Unsupported devices only get an error box; the panel
                                        // stays open.
                                        case LoadMinWeighSettingsError.Notsupported:
                                            {
                                                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_NOSUPPORT"),
                                                                    LanguageHelper.LarsII, MessageBoxButtons.OK,
                                                                    MessageBoxIcon.Error);
                                                break;
                                            }
                                        // The first custom error argument must be a string; it is
                                        // inserted into the caption text before the module is
                                        // closed with Cancel.
                                        case LoadMinWeighSettingsError.DefaultUnitError:
                                            {
                                                title = String.Format(LanguageHelper.GetCaption("IDP_MINW_SET_DEFUNIT"),
                                                                      (string)e.Result.CustomErrorArgs[0]);
                                                XtraMessageBox.Show(this, title, LanguageHelper.LarsII, MessageBoxButtons.OK,
                                                                    MessageBoxIcon.Error);
                                                Close(ModuleCloseMethod.Cancel);
                                                break;
                                            }
                                        default:
                                            {
                                                // Custom error -1001 shows the door-control message
                                                // over the parent form and returns at once, before
                                                // the cursor reset below.
                                                if (e.Result.CustomError == -1001)
                                                {
                                                    XtraMessageBox.Show(ParentForm,
                                                                        LanguageHelper.GetCaption("ID_LARS_CANT_CONTROL_DOORS"),
                                                                        LanguageHelper.LarsII);
                                                    return true;
                                                }
                                                break;
                                            }
                                    }
                                    // The wait cursor from Initialize is cleared for every other
                                    // minimum weight error code handled above.
                                    Cursor.Current = Cursors.Default;
                                    Application.UseWaitCursor = false;
                                    break;
                                }
                            // Closes the child form the same way as CloseDialog, but without
                            // writing CloseSwitchMode to the device.
                            case DevicePackageError.SettingLock:
                                {
                                    if (childForm != null && (childForm.Visible == true))
                                    {
                                        childForm.Close();
                                        childForm = null;

                                        Parent.Parent.Enabled = true;
                                    }

                                    break;
                                }
                        }
                        break;
                    }
                // UserData carries the answer back to the service: false unless the user confirms
                // with OK. Cancel also closes the module.
                case ActivityEventState.ObjectEdited:
                    {
                        e.Result.UserData = false;
                        if (XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_CHANGEUNIT"),
                                                LanguageHelper.LarsII, MessageBoxButtons.OKCancel,
                                                MessageBoxIcon.Information) == DialogResult.OK)
                        {
                            e.Result.UserData = true;
                        }
                        else
                        {
                            Close(ModuleCloseMethod.Cancel);
                        }

                        break;
                    }
            }
            return true;
        }

		/// <summary>
		/// Filter choices are owned by Settings; this only triggers its recalculation.
		/// </summary>
		private void SetupFilters()
		{
			Settings.AdjustFilterSelection();
        }

        private void BalanceChanged()
        {
        }

		/// <summary>
		/// Rebuilds the balance configuration page for Settings.BalanceFamily. It stacks visible
		/// rows 27 pixels apart, counting from the balance row: the currentIndex counter gives each
		/// visible row its slot. The hint text is set even when the method returns early because no
		/// family item is selected or Settings is null.
		/// </summary>
		protected override void UpdateBalanceConfigurationPage()
		{
            labelControlHint.Text = "* Click 'Get Data' to verify with DSM.";

			var item = comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;
			if (item == null || Settings == null) return;
            
            int currentIndex = 0;
            int yLabel = labelBalance.Location.Y;
            int yText = textEditBalance.Location.Y;

            // The manufacturer row is moved first because ToggleBalanceConfigurationPageControls,
            // called in the loop below, places the family-specific controls 54 pixels below it.
            // The Y comparison skips the move and toggle when the row is already in place.
            if ((Settings.BalanceFamily == (int)BalanceFamily.XS_XP_Analytical || (Settings.BalanceFamily == (int)BalanceFamily.XS_XP_Precision && !isOEMDevice))
                && textEditManufacturer.Location.Y != (textEditTerminalSerial.Location.Y + 27))
            {
                labelManufacturer.Location = new System.Drawing.Point(labelManufacturer.Location.X, textEditTerminalSerial.Location.Y + 27);
                textEditManufacturer.Location = new System.Drawing.Point(textEditManufacturer.Location.X, textEditTerminalSerial.Location.Y + 27);
                ToggleTerminalBridgeOptions(true);
            }
            else if (textEditManufacturer.Location.Y != (textEditSerialNumber.Location.Y + 27))
            {
                labelManufacturer.Location = new System.Drawing.Point(labelManufacturer.Location.X, textEditSerialNumber.Location.Y + 27);
                textEditManufacturer.Location = new System.Drawing.Point(textEditManufacturer.Location.X, textEditSerialNumber.Location.Y + 27);
                ToggleTerminalBridgeOptions(false);
            }

            // Each entry of the family item configures one part of the page. A BaseControl[] hides
            // the previously active set and shows its own; a Unit[] fills the unit combo; a named
            // ObjectCollection fills the combo whose name matches, and unknown names are ignored.
            foreach (object o in item.Items)
            {
                var type = o.GetType();

                if (type.Equals(typeof(BaseControl[])))
                {
                    if (LastActiveControls != null)
                    {
                        ToggleBalanceConfigurationPageControls(LastActiveControls, false);
                    }
                    LastActiveControls = o as BaseControl[];

                    ToggleBalanceConfigurationPageControls(LastActiveControls, true);
                }
                else if (type.Equals(typeof(Unit[])))
                {
                    UpdateComboBoxEditItems(comboBoxEditUnit.Properties.Items, o as Unit[]);
                }
                else if (type.Equals(typeof(ObjectCollection)))
                {
                    DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = null;

                    switch (((ObjectCollection)o).Text)
                    {
                        case "ASD":
                            items = comboBoxEditASD.Properties.Items;
                            break;
                        case "WeighingProcess":
                            items = comboBoxEditWeighingProcess.Properties.Items;
                            break;

                        case "AutoZero":
                            items = comboBoxEditAutoZero.Properties.Items;
                            break;

                        case "Range":
                            items = comboBoxEditRange.Properties.Items;
                            break;

                        case "Repeatability":
                            items = comboBoxEditRepeatability.Properties.Items;
                            break;

                        case "Environment":
                            items = comboBoxEditEnvironment.Properties.Items;
                            break;

                        case "WeighingMode":
                            items = comboBoxEditWeighingMode.Properties.Items;
                            break;
                    }

                    if (items != null)
                    {
                        UpdateComboBoxEditItems(items, ((ObjectCollection)o).Items);
                    }
                }
            }

			//If standalone balance then can't change Serial #, we're not controlling the balance either
			if (Settings.BalanceFamily == (int)BalanceFamily.AX_SWVersionTwoPointZeroHigher || Settings.BalanceFamily == (int)BalanceFamily.MarcoPoloPlus)
			{
				textEditBalance.Enabled = false;
				textEditSerialNumber.Enabled = false;
                comboBoxEditUnit.Enabled = false;

                textEditBalance.Enabled = false;
                textEditSerialNumber.Enabled = false;
                textEditTerminalType.Enabled = false;
                textEditBridgeType.Enabled = false;
                textEditTerminalSerial.Enabled = false;
                textEditBridgeSerial.Enabled = false;

                labelBalanceFamily.Visible = false;
                comboBoxEditBalanceFamily.Visible = false;
			}
			else
			{
                comboBoxEditUnit.Enabled = false;

                textEditBalance.Enabled = false;
                textEditSerialNumber.Enabled = false;
                textEditTerminalType.Enabled = false;
                textEditBridgeType.Enabled = false;
                textEditTerminalSerial.Enabled = false;
                textEditBridgeSerial.Enabled = false;
			}

            labelBalance.Visible = true;
            textEditBalance.Visible = true;

            // Standalone balances and OEM precision balances use one serial number row at slot 1.
            // The other families show the three terminal/bridge rows at their existing positions
            // and only advance the counter to 3, so manufacturer lands at slot 2 in the first case
            // and slot 4 in the second.
            if (Settings.BalanceFamily == (int)BalanceFamily.AX_SWVersionTwoPointZeroHigher || Settings.BalanceFamily == (int)BalanceFamily.MarcoPoloPlus || (Settings.BalanceFamily == (int)BalanceFamily.XS_XP_Precision && isOEMDevice))
            {
                labelTerminal.Visible = false;
                labelBridge.Visible = false;


                labelType.Visible = false;
                textEditTerminalType.Visible = false;
                textEditBridgeType.Visible = false;

                labelSerial.Visible = false;
                textEditTerminalSerial.Visible = false;
                textEditBridgeSerial.Visible = false;


                labelSerialNumber.Visible = true;
                textEditSerialNumber.Visible = true;

                currentIndex++;

                labelSerialNumber.Location = new System.Drawing.Point(labelSerialNumber.Location.X, yLabel + currentIndex * 27);
                textEditSerialNumber.Location = new System.Drawing.Point(textEditSerialNumber.Location.X, yText + currentIndex * 27);
            }
            else
            {
                labelTerminal.Visible = true;
                labelBridge.Visible = true;

                currentIndex++;

                labelType.Visible = true;
                textEditTerminalType.Visible = true;
                textEditBridgeType.Visible = true;

                currentIndex++;

                labelSerial.Visible = true;
                textEditTerminalSerial.Visible = true;
                textEditBridgeSerial.Visible = true;

                currentIndex++;

                labelSerialNumber.Visible = false;
                textEditSerialNumber.Visible = false;
            }

            labelBalanceFamily.Visible = false;
            comboBoxEditBalanceFamily.Visible = false;

            labelManufacturer.Visible = true;
            textEditManufacturer.Visible = true;
            btnGetData.Visible = true;

            // The next rows go down one slot each. For a standalone family this gives manufacturer
            // slot 2, unit 3, weighing mode 4, environment 5, value release 6 and auto zero 7. The
            // extra label rows take their X from labelUnit and their editors from
            // comboBoxEditUnit, so all of them line up in the unit row's columns.
            currentIndex++;

            labelManufacturer.Location = new System.Drawing.Point(labelManufacturer.Location.X, yLabel + currentIndex * 27);
            textEditManufacturer.Location = new System.Drawing.Point(textEditManufacturer.Location.X, yText + currentIndex * 27);

            labelUnit.Visible = true;
            comboBoxEditUnit.Visible = true;

            currentIndex++;

            labelUnit.Location = new System.Drawing.Point(labelUnit.Location.X, yLabel + currentIndex * 27);
            comboBoxEditUnit.Location = new System.Drawing.Point(comboBoxEditUnit.Location.X, yText + currentIndex * 27);

            labelWeighingMode.Visible = true;
            comboBoxEditWeighingMode.Visible = true;

            currentIndex++;

            labelWeighingMode.Location = new System.Drawing.Point(labelUnit.Location.X, yLabel + currentIndex * 27);
            comboBoxEditWeighingMode.Location = new System.Drawing.Point(comboBoxEditUnit.Location.X, yText + currentIndex * 27);

            labelEnvironment.Visible = true;
            comboBoxEditEnvironment.Visible = true;

            currentIndex++;

            labelEnvironment.Location = new System.Drawing.Point(labelUnit.Location.X, yLabel + currentIndex * 27);
            comboBoxEditEnvironment.Location = new System.Drawing.Point(comboBoxEditUnit.Location.X, yText + currentIndex * 27);

            labelValueRelease.Visible = true;
            comboBoxEditValueRelease.Visible = true;

            currentIndex++;

            labelValueRelease.Location = new System.Drawing.Point(labelUnit.Location.X, yLabel + currentIndex * 27);
            comboBoxEditValueRelease.Location = new System.Drawing.Point(comboBoxEditUnit.Location.X, yText + currentIndex * 27);

            labelAutoZero.Visible = true;
            comboBoxEditAutoZero.Visible = true;

            currentIndex++;

            labelAutoZero.Location = new System.Drawing.Point(labelUnit.Location.X, yLabel + currentIndex * 27);
            comboBoxEditAutoZero.Location = new System.Drawing.Point(comboBoxEditUnit.Location.X, yText + currentIndex * 27);

            // The inner draft shield row is taken only by the analytical and AX families. For
            // analytical it lands at slot 10, after auto zero at 9.
            if (Settings.BalanceFamily == (int)BalanceFamily.XS_XP_Analytical || Settings.BalanceFamily == (int)BalanceFamily.AX_SWVersionTwoPointZeroHigher)
            {
                labelInnerDraftShield.Visible = true;
                comboBoxEditInnerDraftShield.Visible = true;

                currentIndex++;

                labelInnerDraftShield.Location = new System.Drawing.Point(labelUnit.Location.X, yLabel + currentIndex * 27);
                comboBoxEditInnerDraftShield.Location = new System.Drawing.Point(comboBoxEditUnit.Location.X, yText + currentIndex * 27);
            }
            else
            {
                labelInnerDraftShield.Visible = false;
                comboBoxEditInnerDraftShield.Visible = false;

                
            }

            // Analytical worked example: shelf draft shield slot 11; doorway slot 12 when DoorWay
            // is above -2, then scales pan 13, readability 14 and notes 15. With the doorway
            // hidden, it is parked at slot 11 and everything after it moves up by one.
            if (Settings.BalanceFamily == (int)BalanceFamily.XS_XP_Analytical)
            {
                labelShelfDraftShield.Visible = true;
                comboBoxEditShelfDraftShield.Visible = true;

                currentIndex++;

                labelShelfDraftShield.Location = new System.Drawing.Point(labelUnit.Location.X, yLabel + currentIndex * 27);
                comboBoxEditShelfDraftShield.Location = new System.Drawing.Point(comboBoxEditUnit.Location.X, yText + currentIndex * 27);

                if (Settings.DoorWay > -2)
                {
                    labelDoorway.Visible = true;
                    comboBoxEditDoorway.Visible = true;

                    currentIndex++;
                }
                else
                {
                    labelDoorway.Visible = false;
                    comboBoxEditDoorway.Visible = false;

                }

                labelDoorway.Location = new System.Drawing.Point(labelDoorway.Location.X, yLabel + currentIndex * 27);
                comboBoxEditDoorway.Location = new System.Drawing.Point(comboBoxEditDoorway.Location.X, yText + currentIndex * 27);

                labelScalesPan.Visible = true;
                comboBoxEditScalesPan.Visible = true;

                currentIndex++;

                labelScalesPan.Location = new System.Drawing.Point(labelScalesPan.Location.X, yLabel + currentIndex * 27);
                comboBoxEditScalesPan.Location = new System.Drawing.Point(comboBoxEditScalesPan.Location.X, yText + currentIndex * 27);
            }
            else
            {
                labelShelfDraftShield.Visible = false;
                comboBoxEditShelfDraftShield.Visible = false;

                labelDoorway.Visible = false;
                comboBoxEditDoorway.Visible = false;

                labelScalesPan.Visible = false;
                comboBoxEditScalesPan.Visible = false;
            }

            comboBoxEditUnit.Enabled = false;

            labelReadability.Visible = true;
            comboBoxEditReadability.Visible = true;

            currentIndex++;

            labelReadability.Location = new System.Drawing.Point(labelReadability.Location.X, yLabel + currentIndex * 27);
            comboBoxEditReadability.Location = new System.Drawing.Point(comboBoxEditReadability.Location.X, yText + currentIndex * 27);

            labelNotes.Visible = true;
            memoEditNotes.Visible = true;

            currentIndex++;

            labelNotes.Location = new System.Drawing.Point(labelNotes.Location.X, yLabel + currentIndex * 27);
            memoEditNotes.Location = new System.Drawing.Point(memoEditNotes.Location.X, yText + currentIndex * 27);

            // This compares the combo index with the enum value; they match because this class
            // sets the combo index from Settings.BalanceFamily.
            if (comboBoxEditBalanceFamily.SelectedIndex == (int)BalanceFamily.MarcoPoloPlus)
            {
                UpdateModuleForMarcoPoloPlus();
            }

		}

		/// <summary>
		/// Called when the unlock button changes. This method sets DoNotProcess just before it
		/// unchecks that button itself, so the next call is consumed once and returns true without
		/// validating. It returns the device's answer when locking, and false in the other cases.
		/// </summary>
		protected override bool OnSettingsLockChanged(object sender, EventArgs e)
		{ 
			if (DoNotProcess)
			{
				DoNotProcess = false;
				return true;
			}

			// An undefined test type cancels the change. The user is sent to the first tab and the
			// test type combo, and the button is reset.
			if (Settings.TestType == (int)TestType.undefined)
			{
				XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_SELECTTESTTYPE"), LanguageHelper.LarsII);
				xtraTabSettings.SelectedTabPageIndex = 0;
                comboBoxEditTestType.Enabled = true;
				ActiveControl = comboBoxEditTestType;
				DoNotProcess = true;
				checkButtonSettingsUnlock.Checked = false;
				return false;
			}
			
			// For the AX and analytical families, an inner draft shield still at -1 also cancels
			// the change and jumps to tab 5.
			if (Settings.BalanceFamily == (int)BalanceFamily.AX_SWVersionTwoPointZeroHigher || Settings.BalanceFamily == (int)BalanceFamily.XS_XP_Analytical)
			{
				if (Settings.InnerDraftShield == -1)
				{
					XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"), LanguageHelper.LarsII);
					xtraTabSettings.SelectedTabPageIndex = 5;
					comboBoxEditInnerDraftShield.Focus();
					DoNotProcess = true;
					checkButtonSettingsUnlock.Checked = false;
					return false;
				}
			}

			//Set it for Online
			comboBoxEditBalanceFamily.SelectedIndex = Settings.BalanceFamily;

			// The base class decides whether the lock state actually changed. Only then are the
			// values copied on lock, or the unlock flags recorded on unlock.
			if (base.OnSettingsLockChanged(sender, e))
			{
				if (Settings.SettingsLocked)
				{
                    Settings.TestCycles = comboBoxEditTestCycles.SelectedIndex;

                    Settings.TestType = (int)((MinWeighTestType)comboBoxEditTestType.SelectedItem).TestType;

                    Settings.ExpansionFactor = comboBoxEditExpansionFactor.SelectedIndex;
					
                    // The selected relative error may be a double or a string; any other type
                    // leaves Settings.RelativeError as it was. A null selection throws at GetType.
                    if (comboBoxEditRelativeError.SelectedItem.GetType() == typeof(double))
					{
						Settings.RelativeError = (double)comboBoxEditRelativeError.SelectedItem;
					}
					
					if (comboBoxEditRelativeError.SelectedItem.GetType() == typeof(System.String))
					{
						Settings.RelativeError = Double.Parse( ((String)comboBoxEditRelativeError.SelectedItem), Utilities.NumberFormat );
					}

					// The two rounded USP test types force 1 and 2 decimals. Every other type
					// takes the precision of the chosen relative error from
					// Utilities.GetPrecision.
					Settings.RelativeErrorDP = (Settings.TestType == (int)TestType.USPZeroPointOneRounded) ? 1 : ((Settings.TestType == (int)TestType.USPZeroPointOneZeroRounded) ? 2 : Utilities.GetPrecision(Settings.RelativeError));
					
                    comboBoxEditShelfDraftShield.Enabled = false;
                    comboBoxEditDoorway.Enabled = false;
                    comboBoxEditScalesPan.Enabled = false;

                    // Disable method selection
                    comboBoxEditMethodSelect.Enabled = false;
                    // Send the locked settings to the device.
                    return Activity.Execute(DevicePackageFunction.MinimumWeightVerification,
                                                    LoadMinWeighSettingsMessage.LockSetting);
				}
				else
				{
                    comboBoxEditShelfDraftShield.Enabled = true;
                    comboBoxEditDoorway.Enabled = true;
                    comboBoxEditScalesPan.Enabled = true;

                    textEditBalance.Enabled = false;
                    textEditSerialNumber.Enabled = false;
                    comboBoxEditUnit.Enabled = false;

                    textEditBridgeSerial.Enabled = false;
                    textEditTerminalSerial.Enabled = false;
                    textEditBridgeType.Enabled = false;
                    textEditTerminalType.Enabled = false;

                    checkButtonSettingsUnlock.Checked = false;
					
                    // Enable method selection
                    comboBoxEditMethodSelect.Enabled = true;

                    // Once we've unlocked the Tare Settings have to flag it and store this info in MinWeigh Results.
                    testResult.SetSettingsWereUnlocked(TareGroup.TareSet_1, true);
                    if(Settings.NumberOfTares > 0)
                        testResult.SetSettingsWereUnlocked(TareGroup.TareSet_2, true);

                    if (Settings.NumberOfTares > 1)
                        testResult.SetSettingsWereUnlocked(TareGroup.TareSet_3, true);
					
				}
			}
			else
			{
				textEditBalance.Enabled = false;
				textEditSerialNumber.Enabled = false;
				comboBoxEditUnit.Enabled = false;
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
		/// Expansion factor, relative error and test cycles are editable only for test types whose
		/// value is above 1. The cast of Activity to LoadMinWeighSettings assumes the service has
		/// started, so this handler must not fire before Initialize.
		/// </summary>
		protected override void OnComboBoxEditTestType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            Settings.TestType =(int) ((MinWeighTestType)comboBoxEditTestType.SelectedItem).TestType;
            comboBoxEditExpansionFactor.Enabled   = (Settings.TestType > 1);
            comboBoxEditRelativeError.Enabled     = (Settings.TestType > 1);
            comboBoxEditTestCycles.Enabled        = (Settings.TestType > 1);

			// Test types other than the three listed keep the current method name text, which is
			// still copied into Settings.MethodName.
			if( ((LoadMinWeighSettings)Activity).TigrisMode )
			{	
				//For Tigris always change method name when changing test type
				switch (((MinWeighTestType)comboBoxEditTestType.SelectedItem).TestType){
					case TestType.USPZeroPointOneRounded:
					case TestType.USPZeroPointOneZeroRounded:
						textEditMethodName.Text = "USP";
						break;
					case TestType.MinWeigh:
						textEditMethodName.Text = "MinWeigh";
						break;
				}
				Settings.MethodName = textEditMethodName.Text;
			}
		}

		/// <summary>
		/// The steps must run in this order: unbind, move testResult to the new index, re-read
		/// Settings and TestDataCollection, rebind, then notify the device. The wait cursor set
		/// here is not cleared in this method.
		/// </summary>
		private void ComboBoxEditMethodSelect_SelectedIndexChanged(object sender, System.EventArgs args)
		{
            Cursor.Current = Cursors.WaitCursor;
            Application.UseWaitCursor = true;
            RemoveBindings();

            currentMethod = comboBoxEditMethodSelect.SelectedIndex;

            testResult.CurrentIndex = currentMethod;
                
            // The device numbers methods from 1, so index 0 is sent as 1.
            testResult.MinWeighInfo.SetCurrentMethod(currentMethod + 1);

            // testResult.CurrentIndex was just changed, so MinWeighSettings and TestDataCollection
            // are read again here to pick up the settings and test data of the newly selected method.
            Settings = testResult.MinWeighSettings;
            TestDataCollection = testResult.TestDataCollection;

            InitializeBinding();

            // Skipped while Activity is null, as during construction, so only selections made
            // after Initialize reach the device.
            Activity?.Execute(DevicePackageFunction.ChangeCurrentMethod,
                                    currentMethod, testResult.MinWeighSettings, testResult.MinWeighInfo);

            ActiveControl = textEditMethodName;
		}

		/// <summary>
		/// Hiding only changes visibility; showing also moves the controls below the manufacturer
		/// row. Controls are placed in pairs on one row: with manufacturer at Y 100, controls 0 and
		/// 1 go to 154, controls 2 and 3 to 181, and control 4 to 208.
		/// </summary>
		protected override void ToggleBalanceConfigurationPageControls(BaseControl[] controlList, bool visibleState)
		{
			if (controlList == null) return;

			int yCoord = textEditManufacturer.Location.Y + 54;

			//we want to augment y by 27 for every two controls added, so track what is being passed in and augment y at the appropriate time.
			bool augment = true;

			foreach (BaseControl control in controlList)
			{
				if (visibleState)
				{
				    control.Location = new System.Drawing.Point(control.Location.X, yCoord);
				    // The assignment flips augment and tests its new value, so Y grows after every
				    // second visible control.
				    if (augment = !augment)
						yCoord += 27;
				}

				control.Visible = visibleState;
			}
		}


        /// <summary>
        /// Each check stops at the first failure with a warning and focus on the offending field.
        /// Order: method name, balance type, a valid Get Data result, manufacturer, the serial that
        /// matches the layout, then every family combo having a selection.
        /// </summary>
        protected override Boolean IsOKToLock()
        {
            bool isOk = true;
            isOk = isOk && (textEditMethodName.Text != string.Empty);
            if (!isOk)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"),
                                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textEditMethodName.Focus();
                return isOk;
            }
            
            // The balance box is refilled from Settings before it is checked, so the check
            // reflects the device data, not text typed by the user.
            textEditBalance.Text = Settings.Balance;
            isOk = isOk && (textEditBalance.Text != string.Empty);
            if (!isOk)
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
                return isOk;
            }

            // Without valid balance data from Get Data, locking is refused no matter which tab is
            // shown.
            if (!Settings.MinWeighBalanceData.Valid)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_GETDATATOVERIFYDEVICE"),
                                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                    btnGetData.Focus();
                return false;
            }

            isOk = isOk && (textEditManufacturer.Text != string.Empty);
            if (!isOk)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_MANUFACTURERDATAEMPTY"),
                                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (xtraTabSettings.SelectedTabPage != settingsTabBalanceConfiguration)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                    btnGetData.Focus();
                }
                else
                {
                    btnGetData.Focus();
                }
                return isOk;
            }

            // These fields are refreshed from Settings only after the manufacturer check, so that
            // check still tests the text currently shown.
            textEditSerialNumber.Text = Settings.Serial;
            textEditTerminalSerial.Text = Settings.TerminalSerial;
            textEditBridgeSerial.Text = Settings.BridgeSerial;
            textEditTerminalType.Text = Settings.TerminalType;
            textEditBridgeType.Text = Settings.BridgeType;
            textEditManufacturer.Text = Settings.Manufacturer;

            // The same family split as the layout: standalone and OEM precision balances need the
            // balance serial number, and the others need the terminal serial.
            if (Settings.BalanceFamily == (int)BalanceFamily.AX_SWVersionTwoPointZeroHigher || Settings.BalanceFamily == (int)BalanceFamily.MarcoPoloPlus || (Settings.BalanceFamily == (int)BalanceFamily.XS_XP_Precision && isOEMDevice))
            {
                isOk = isOk && (textEditSerialNumber.Text != string.Empty);
            }
            else
            {
                isOk = isOk && (textEditTerminalSerial.Text != string.Empty);
            }

            if (!isOk)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_M_SET_BALSNRNOTSET"),
                                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (xtraTabSettings.SelectedTabPage != settingsTabBalanceConfiguration)
                {
                    xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                }
                return isOk;
            }

            var item = comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;
            // With no family selected there is no item, and locking is refused.
            if (item == null)
                isOk = false;
            else
            foreach (object o in item.Items)
            {
                var type = o.GetType();

                if (type.Equals(typeof(BaseControl[])))
                {
                    var items = o as BaseControl[];
                    foreach (var i in items)
                    {
                        var combo = i as ComboBoxEdit;
                        if (combo != null)
                        {
                            isOk = isOk && (combo.SelectedIndex >= 0);
                            if (!isOk)
                            {
                                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"),
                                                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                xtraTabSettings.SelectedTabPage = settingsTabBalanceConfiguration;
                                combo.Focus();
                                return isOk;
                            }
                        }
                    }
                }
            }

            // Every other failure has already returned, so this message appears only when no
            // family item is selected.
            if (!isOk)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_MINW_SET_NOUNKNOWN"),
                                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return isOk;
        }

		/// <summary>
		/// Each tare group's resolution from Settings is used twice: as decimal places in Settings
		/// and as an "F" format on the display and edit formats. For example, a resolution of 3
		/// gives "F3", so 12.5 shows as 12.500, with the current culture's separator.
		/// </summary>
		private void SetDecimalPlaces()
		{
			Settings.SetTareDecimalPlaces(Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_1), TareGroup.TareSet_1);
			Settings.SetMinWeightDecimalPlaces(Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_1), TareGroup.TareSet_1);
			Settings.SetTareDecimalPlaces(Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_2), TareGroup.TareSet_2);
			Settings.SetMinWeightDecimalPlaces(Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_2), TareGroup.TareSet_2);
			Settings.SetTareDecimalPlaces(Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_3), TareGroup.TareSet_3);
			Settings.SetMinWeightDecimalPlaces(Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_3), TareGroup.TareSet_3);

			textEditTare1Tare.Properties.DisplayFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_1);
			textEditTare1Tare.Properties.EditFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_1);

			textEditTare1MinWeight.Properties.DisplayFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_1);
			textEditTare1MinWeight.Properties.EditFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_1);

			textEditTare2Tare.Properties.DisplayFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_2);
			textEditTare2Tare.Properties.EditFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_2);

			textEditTare2MinWeight.Properties.DisplayFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_2);
			textEditTare2MinWeight.Properties.EditFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_2);

			textEditTare3Tare.Properties.DisplayFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_3);
			textEditTare3Tare.Properties.EditFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_3);

			textEditTare3MinWeight.Properties.DisplayFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_3);
			textEditTare3MinWeight.Properties.EditFormat.FormatString = "F" + Settings.GetResolutionForTareAndMinWeight(TareGroup.TareSet_3);

        }
		#endregion

		#region ILarsModule Members
		//Raize when this form is closed
		public event ModuleClosedNotification ModuleClosed;
		
		/// <summary>
		/// The panel must sit exactly three parents below a MinWeighModule, otherwise the cast
		/// fails.
		/// </summary>
		public virtual void Close(ModuleCloseMethod method)
		{
			((MinWeighModule)Parent.Parent.Parent).Close(method);
		}
		
		/// <summary>
		/// Escape closes the module the same way as a cancel.
		/// </summary>
		public void ProcessEscapeKey()
		{
			Close(ModuleCloseMethod.Cancel);
		}
        	
		public virtual void ApplyCopyToActiveControl()
		{
			// Only acts when the focused control is a TextBox; any other control is ignored. Paste
			// and cut below follow the same rule.
			var textBox = ActiveControl as TextBox;
			if (textBox != null)
				textBox.Copy();
		}
		
		public virtual void ApplyPasteToActiveControl()
		{
			var textBox = ActiveControl as TextBox;
			if (textBox != null)
				textBox.Paste();
		}
		
		public virtual void ApplyCutToActiveControl()
		{
			var textBox = ActiveControl as TextBox;
			if (textBox != null)
				textBox.Cut();
		}
		
		/// <summary>
		/// Forwards help requests to the virtual OnHelpRequested, which is empty in this class.
		/// </summary>
		private void LARSModuleBase_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			OnHelpRequested(sender, hlpevent);
		}
		
		public virtual void OnHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
		}
		
		/// <summary>
		/// Initialize runs before the help reference is set, so each Start also re-subscribes to
		/// service notifications.
		/// </summary>
		public void Start() {

			Initialize();
            LanguageHelper.HelpReference = "lars3u7d.htm";
		}
		
		public void End()
		{
			// The guard makes a second End, or an End without Start, do nothing. A successful End
			// ends the service, detaches the handler and clears Activity.
			if (Activity != null)
			{

				LarsApplication.Instance.EndCurrentService();

				LarsApplication.Instance.ServiceNotify -= OnServiceNotification;
				Activity = null;
			}
		}

		#endregion

        protected override void ProcessGetDataButtonClick()
        {
            string setSerialNumber = string.Empty;
            Console.WriteLine("Serial Number: [{0}]", Settings.Serial);
            Console.WriteLine("Terminal Serial: [{0}]", Settings.TerminalSerial);
            Console.WriteLine("Bridge Serial: [{0}]", Settings.BridgeSerial);

            // The serial is taken from the field the layout shows: the balance serial for
            // standalone and OEM precision families, otherwise the bridge serial.
            if (textEditSerialNumber.Visible)
            {
                setSerialNumber = textEditSerialNumber.Text;
            }
            else
            {
                setSerialNumber = textEditBridgeSerial.Text;
            }

            if (setSerialNumber.Length == 0)
            {
                // user has not yet entered a SNR so pop up a message box asking him to
                XtraMessageBox.Show(LanguageHelper.GetCaption("IDP_SETSERIALNUMBER"),
                                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Decimal places are recomputed only when the balance data was fetched, because the
            // resolutions can change with the new balance data.
            if (GetBalanceData(setSerialNumber, true))
                SetDecimalPlaces();
        }
	}
}
