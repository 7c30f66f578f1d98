/*
 * Reads the balance's usage counters through a device service, shows each one as a check box with
 * a read-only value box, sends a bit mask of the checked counters to be reset, and records every
 * confirmed reset. Loading the control calls Initialize, which starts the service; the device's
 * replies arrive in OnServiceNotification, which fills in rows on UsageDataChanged, hides or
 * reports rows on ErrorOccurred, and on DataChangesAccepted zeroes a row, sets its success flag
 * and updates ServiceReport. The Reset button builds the mask and runs the same activity again. On
 * Finished the flags decide the confirmation message, WriteServiceEventReport turns them into a
 * list of captions, and the module closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PRIRONOR.Lars.Core;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core.Data;
using DevExpress.XtraEditors;
using LARSII.Language;
using LARSII.Properties;

namespace LARSII.Modules
{
    /// <summary>
    /// This service screen reads the balance usage counters, resets the ones the technician
    /// selects, and records each reset in the service report and the service events report.
    /// </summary>
    public class FirefoxClearCounters : LarsModuleBase
    {
        /// <summary>
        /// These five flags are shared state between the notification branches and the report. Each
        /// is set only in the DataChangesAccepted branch for its counter and is never cleared here.
        /// The Finished branch and WriteServiceEventReport both read them.
        /// </summary>
        private bool door_success;
        /// <summary>
        /// This flag belongs to the working-hours counter: the WorkingHours branch of
        /// DataChangesAccepted sets it.
        /// </summary>
        private bool lamp_success;
        private bool calibrationWeightMovements_success;
        private bool loadWeighed_success;
        private bool numberofWeighings_success;

        /// <summary>
        /// This is set only in the constructor and read only when the three weight-related values
        /// arrive. It defaults to false, and then those rows are hidden at that point. Until their
        /// values arrive, the rows keep the designer's default visibility.
        /// </summary>
        private bool hasInternalWeights;

        /// <summary>
        /// Dispose disposes this only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonReset;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        /// <summary>
        /// Each counter is a pair: a check box that marks it for reset and a disabled text box that
        /// shows its value. InitializeComponent lays the pairs out as rows.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditWorkingHours;
        private DevExpress.XtraEditors.CheckEdit checkEditDoorCycles;
        private DevExpress.XtraEditors.TextEdit textEditWorkingHours;
        private DevExpress.XtraEditors.TextEdit textEditDoorCycles;
        /// <summary>
        /// Only the Idle branch shows this label, when neither the door row nor the hours row is
        /// visible.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControlNotAvailable;
        private DevExpress.XtraEditors.TextEdit textEditNumberOfWeighings;
        private DevExpress.XtraEditors.CheckEdit checkEditNumberOfWeighings;
        private DevExpress.XtraEditors.TextEdit textEditLoadedWeight;
        private DevExpress.XtraEditors.CheckEdit checkEditLoadedWeight;
        private DevExpress.XtraEditors.TextEdit textEditCalibrationWeightMovements;
        private DevExpress.XtraEditors.CheckEdit checkEditCalibrationWeightMovements;

        /// <summary>
        /// Builds the controls, hides the door and hours rows and the label, and decides
        /// hasInternalWeights before the service is started. DeviceManager.Instance.CurrentDevice
        /// must already be set when this control is constructed.
        /// </summary>
        public FirefoxClearCounters()
        {
            InitializeComponent();

            // This is assigned after InitializeComponent because buttonCancel does not exist
            // before that call. InitializeComponent attaches no Click handler to buttonCancel.
            this.CancelButton = buttonCancel;

            // The door and hours rows stay hidden until the device reports a value for them in a
            // Success notification.
            checkEditDoorCycles.Visible = false;
            checkEditWorkingHours.Visible = false;
            textEditDoorCycles.Visible = false;
            textEditWorkingHours.Visible = false;
            // The label's visibility is left for the Idle branch to decide.
            labelControlNotAvailable.Visible = false;

            // A non-null Data is cast straight to int, so the data block is expected to hold an
            // integer count for this ID.
            DataItem calWeightMoveData = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.CalibrationWeightMovements);
            // A missing value counts as having internal weights, and only a count of zero hides
            // the calibration-movement, loaded-weight and weighings rows.
            if (calWeightMoveData.Data == null || (calWeightMoveData.Data != null && (int)calWeightMoveData.Data > 0))
            {
                // For example, a reported count of 3 sets the flag, while 0 or -2 leaves it false.
                hasInternalWeights = true;
            }
        }


        /// <summary>
        /// Returns false without starting anything when the base initialization fails. Otherwise it
        /// stores the started service in Activity, which ButtonStart_Click reuses for the reset
        /// request, and returns true.
        /// </summary>
        public override bool Initialize()
        {
            if (base.Initialize())
            {
                // This first Execute passes no mask. ButtonStart_Click later sends the selected
                // counters.
                Activity = LarsApplication.Instance.StartService(this, LarsServiceId.FirefoxClearCounters);
                Activity.Execute();

                return true;
            }

            return false;
        }

        /// <summary>
        /// InitializeComponent wires this handler to Load. The result of Initialize is not checked
        /// here.
        /// </summary>
        private void FirefoxClearCounters_Load(object sender, EventArgs e)
        {
            // Loading the control starts the counter service through Initialize.
            Initialize();
        }

        /// <summary>
        /// Handles each state the counter service reports and returns true for every one of them. A
        /// single notification concerns one counter, named by res.Mode, so each branch tests the
        /// mode once per counter. The as cast yields null when the result data is of another type.
        /// The Idle branch is the only one that does not read res.
        /// </summary>
        protected override bool OnServiceNotification(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
        {
            // res is read by every state except Started.
            FirefoxClearCountersResult res = e.Result.Data as FirefoxClearCountersResult;

            // Writes each incoming state name to the console, which shows the order in which
            // notifications arrive.
            Console.WriteLine("--> {0}", e.Result.State.ToString());

            // States that are not listed here fall through the switch with no effect.
            switch (e.Result.State)
            {
                case ActivityEventState.Idle:
                    // The door and hours rows start hidden, so Started shows the not-available
                    // label and disables Reset unless a Success has already made one of them
                    // visible.
                    if (!checkEditDoorCycles.Visible && !checkEditWorkingHours.Visible)
                    {
                        labelControlNotAvailable.Visible = true;
                        labelControlNotAvailable.Text = LanguageHelper.GetCaption("NOTAVAILABLE");
                        // Nothing in this control enables buttonReset again after this point.
                        buttonReset.Enabled = false;
                    }
                    break;
                // Replies are split on single spaces with String.Split(' '). Every space therefore
                // counts when the token positions below are taken.
                case ActivityEventState.UsageDataChanged:
                    if (res.Mode == FirefoxClearCountersResultMode.DoorCycles)  //Door cycle
                    {
                        checkEditDoorCycles.Visible = true;
                        // Once a row is visible, a later Idle no longer shows the not-available
                        // label.
                        textEditDoorCycles.Visible = true;

                        // The counter value is the third space-separated token, so a response of
                        // "A B 1234" shows "1234". With fewer tokens the row shows zero.
                        string[] response = res.Response.Split(' ');
                        if (response.Length > 2)
                        {
                            textEditDoorCycles.Text = response[2];
                        }
                        else
                        {
                            // The fallback text matches the "0" the row shows after a reset.
                            textEditDoorCycles.Text = "0";
                        }
                    }

                    if (res.Mode == FirefoxClearCountersResultMode.WorkingHours)  //Working hours
                    {
                        checkEditWorkingHours.Visible = true;
                        // This makes the hours row visible, so Idle also leaves the label hidden
                        // from now on.
                        textEditWorkingHours.Visible = true;

                        string[] response = res.Response.Split(' ');
                        if (response.Length > 2)
                        {
                            // Hours and minutes are the third and fourth tokens, so "A B 12 30"
                            // shows "12 : 30".
                            textEditWorkingHours.Text = response[2] + " : " + response[3];
                        }
                        else
                        {
                            // Without a value the hours box shows "00 : 00", which differs from
                            // the "0:00" text written after a reset.
                            textEditWorkingHours.Text = "00 : 00";
                        }
                    }

                    if (res.Mode == FirefoxClearCountersResultMode.CalibrationWeightMovements)  //CalibrationWeightMovements
                    {
                        // The weight-related rows are shown only on balances with internal
                        // weights, but their text is filled in either way.
                        checkEditCalibrationWeightMovements.Visible = hasInternalWeights;
                        textEditCalibrationWeightMovements.Visible = hasInternalWeights;

                        string[] response = res.Response.Split(' ');
                        if (response.Length > 2)
                        {
                            textEditCalibrationWeightMovements.Text = response[2];
                        }
                        else
                        {
                            textEditCalibrationWeightMovements.Text = "0";
                        }
                    }

                    if (res.Mode == FirefoxClearCountersResultMode.LoadWeighed)  //LoadWeighed
                    {
                        checkEditLoadedWeight.Visible = hasInternalWeights;
                        // As with calibration movements, the loaded-weight row is shown only when
                        // hasInternalWeights is true.
                        textEditLoadedWeight.Visible = hasInternalWeights;

                        string[] response = res.Response.Split(' ');
                        if (response.Length > 2)
                        {
                            // The amount is parsed with Utilities.NumberFormat and the unit comes
                            // from the fourth token. For example, "A B 12.5 g" becomes a 12.5 g
                            // Weight.
                            Weight wDest = new Weight(double.Parse(response[2], Utilities.NumberFormat), Unit.Parse(response[3]));
                            textEditLoadedWeight.Text = wDest.ToString();
                        }
                        else
                        {
                            // A reply with no value shows the zero weight parsed from "0 g". The
                            // DataChangesAccepted branch shows the same text after a reset.
                            Weight wDest = Weight.Parse("0 g");
                            textEditLoadedWeight.Text = wDest.ToString();
                        }
                    }

                    if (res.Mode == FirefoxClearCountersResultMode.NoOfWeighings)  //NoOfWeighings
                    {
                        checkEditNumberOfWeighings.Visible = hasInternalWeights;
                        // The weighings row follows the same hasInternalWeights rule as the other
                        // two weight-related rows.
                        textEditNumberOfWeighings.Visible = hasInternalWeights;

                        string[] response = res.Response.Split(' ');
                        if (response.Length > 2)
                        {
                            textEditNumberOfWeighings.Text = response[2];
                        }
                        else
                        {
                            textEditNumberOfWeighings.Text = "0";
                        }
                    }

                    break;
                case ActivityEventState.Finished:
                    {
                        // The confirmation only appears when at least one counter was reset. The
                        // report call below still runs either way.
                        if (door_success || lamp_success || calibrationWeightMovements_success || loadWeighed_success || numberofWeighings_success)
                        {
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDS_MSG_COUNTERSRESET"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        // The report is written before Close because it reads the checkbox
                        // captions from this control.
                        WriteServiceEventReport();

                        // Close(ModuleCloseMethod.Ok) runs on every Finished, whether or not any
                        // counter was reset.
                        Close(ModuleCloseMethod.Ok);

                        break;
                    }
                // The branch is chosen by e.Result.Error, and res.Mode again names the counter
                // concerned. Error codes that are not listed reach default and change nothing.
                case ActivityEventState.ErrorOccurred:
                    // strError starts empty and is set only for the door and hours modes.
                    string strError = string.Empty;
                    switch (e.Result.Error)
                    {
                        // This only hides the door and hours rows. The weight-related rows are not
                        // touched.
                        case DevicePackageError.CounterReset_NotAvailable:
                            {
                                if (res.Mode == FirefoxClearCountersResultMode.DoorCycles)  //Door cycle
                                {
                                    checkEditDoorCycles.Visible = false;
                                    textEditDoorCycles.Visible = false;
                                }

                                if (res.Mode == FirefoxClearCountersResultMode.WorkingHours)  //Working hours
                                {
                                    checkEditWorkingHours.Visible = false;
                                    textEditWorkingHours.Visible = false;
                                }
                                break;
                            }
                        // This error gets no message and leaves the rows unchanged.
                        case DevicePackageError.CounterReset_Door_Failed:
                            {
                                break;
                            }
                        // This is the only error that shows a message. The mode picks its text:
                        // UNABLETORESETDOORCYCLES for door cycles and UNABLETORESETLAMPHOURS for
                        // working hours.
                        case DevicePackageError.CounterReset_CouldNotReset_Door:
                            {
                                if (res.Mode == FirefoxClearCountersResultMode.DoorCycles)  //Door cycle
                                {
                                    strError = LanguageHelper.GetCaption("UNABLETORESETDOORCYCLES");
                                }

                                if (res.Mode == FirefoxClearCountersResultMode.WorkingHours)  //Working hours
                                {
                                    strError = LanguageHelper.GetCaption("UNABLETORESETLAMPHOURS");
                                }

                                XtraMessageBox.Show(this, strError, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                break;
                            }
                        default:
                            break;

                    }
                    break;
                // Each accepted counter goes through the same three steps: clear its check box,
                // show zero and set its flag. It then writes a ServiceReport entry under that
                // counter's DataID.
                case ActivityEventState.DataChangesAccepted:
                    {
                        if (res.Mode == FirefoxClearCountersResultMode.DoorCycles)  //Door cycle
                        {
                            // Each Notification confirms one counter. Unchecking its box keeps a
                            // second press of Reset from clearing it again, and the success flag
                            // decides what goes into the final message and report.
                            this.checkEditDoorCycles.Checked = false;
                            this.textEditDoorCycles.Text = "0"; //Reset to "0"
                            door_success = true;

                            List<object> list_door = new List<object>();
                            list_door.Add("0");    //Clear counters
                            list_door.Add(DateTime.Now);
                            // The door entry stores the value "0" and the time of the reset.
                            DataItem data_door = new DataItem(DataID.ClearCountersDCycle, list_door);
                            ServiceReport.Instance.Update(data_door);
                        }

                        if (res.Mode == FirefoxClearCountersResultMode.WorkingHours)  //Working hours
                        {
                            this.checkEditWorkingHours.Checked = false;
                            // This box shows "0:00" after a reset, while the fallback when reading
                            // shows "00 : 00".
                            this.textEditWorkingHours.Text = "0:00"; //Reset to "0"
                            lamp_success = true;

                            // The hours entry carries an extra "00" minutes slot before the time,
                            // so it has three items where the door entry has two.
                            List<object> list_hours = new List<object>();
                            list_hours.Add("0");    //Clear counters
                            list_hours.Add("00");   // added minutes in the service event report
                            list_hours.Add(DateTime.Now);
                            DataItem data_hours = new DataItem(DataID.ClearCountersOHours, list_hours);
                            ServiceReport.Instance.Update(data_hours);
                        }

                        if (res.Mode == FirefoxClearCountersResultMode.CalibrationWeightMovements)  //CalibrationWeightMovements
                        {
                            this.checkEditCalibrationWeightMovements.Checked = false;
                            this.textEditCalibrationWeightMovements.Text = "0"; //Reset to "0"
                            calibrationWeightMovements_success = true;

                            // Unlike the door and hours entries, this entry passes a plain string
                            // rather than a list.
                            string list_calWeightMovement = "0";
                            // This entry is only the value, with no time stamp.
                            DataItem data_calWeightMovements = new DataItem(DataID.ClearCountersCalibrationWeightMovements, list_calWeightMovement);
                            ServiceReport.Instance.Update(data_calWeightMovements);
                        }

                        if (res.Mode == FirefoxClearCountersResultMode.LoadWeighed)  //LoadWeighed
                        {
                            // The same "0 g" text goes into both the box and the report entry.
                            Weight wDest = Weight.Parse("0 g");
                            this.checkEditLoadedWeight.Checked = false;
                            this.textEditLoadedWeight.Text = wDest.ToString(); //Reset to "0"
                            loadWeighed_success = true;

                            // The report stores the text of the zero Weight, so it matches what
                            // the box shows.
                            string list_loadWeighed = wDest.ToString();
                            DataItem data_loadWeighed = new DataItem(DataID.ClearCountersLoadWeighed, list_loadWeighed);
                            ServiceReport.Instance.Update(data_loadWeighed);
                        }

                        if (res.Mode == FirefoxClearCountersResultMode.NoOfWeighings)  //NoOfWeighings
                        {
                            this.checkEditNumberOfWeighings.Checked = false;
                            this.textEditNumberOfWeighings.Text = "0"; //Reset to "0"
                            numberofWeighings_success = true;

                            string list_noOfWeighings = "0";
                            // This entry is filed under DataID.NumberOfWeighings rather than a
                            // ClearCounters ID like the other four.
                            DataItem data_noOfWeighings = new DataItem(DataID.NumberOfWeighings, list_noOfWeighings);
                            ServiceReport.Instance.Update(data_noOfWeighings);
                        }

                        break;
                    }
            }

            // The result is true whatever the state or error was.
            return true;
        }

        /// <summary>
        /// Wired to buttonReset.Click. This handler turns the checked boxes into a mask and sends
        /// it on the Activity that Initialize started. Activity must therefore be set before the
        /// button is pressed.
        /// </summary>
        private void ButtonStart_Click(object sender, EventArgs e)
        {
            // The whole control stays disabled while the reset runs, and it is only re-enabled
            // here on an empty selection. Otherwise the Finished notification closes the module.
            Enabled = false;

            // Each checked counter sets one bit: door cycles 0x01, working hours 0x02, calibration
            // weight movements 0x04, loaded weight 0x08, number of weighings 0x10. Door cycles
            // plus weighings gives 0x11, which is 17.
            int p = 0;

            // Hidden rows are never checked by the technician, so in practice only visible
            // counters add their bit.
            p |= checkEditDoorCycles.Checked ? 0x01 : 0;
            p |= checkEditWorkingHours.Checked ? 0x02 : 0;
            p |= checkEditCalibrationWeightMovements.Checked ? 0x04 : 0;
            p |= checkEditLoadedWeight.Checked ? 0x08 : 0;
            p |= checkEditNumberOfWeighings.Checked ? 0x10 : 0;

            // A zero mask never reaches the device, and the control is enabled again so the
            // technician can pick a counter.
            if (p == 0)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_NOITEMSELECTED"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Enabled = true;
                return;
            }

            // The mask is sent with DevicePackageFunction.Ready. For example, checking working
            // hours and loaded weight sends 0x0A, which is 10. The replies are handled by
            // OnServiceNotification.
            Activity.Execute(DevicePackageFunction.Ready, p);
        }

        protected override void TranslateControls()
        {
            // Only the door and hours captions are translated here, and those are the texts that
            // end up in the service event.
            this.checkEditDoorCycles.Text = LanguageHelper.GetCaption("TOTALDOORCYCLES");
            this.checkEditWorkingHours.Text = LanguageHelper.GetCaption("TOTALLAMPHOURS");
            this.buttonReset.Text = LanguageHelper.GetCaption("buttonReset");
            // The cancel button takes the buttonClose caption, so it reads as a close button.
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonClose");
        }

        /// <summary>
        /// Collects the Text of each reset counter's check box and passes the list to
        /// ServiceEventsReport in one call. For example, if only door cycles and weighings were
        /// reset, the list has two items, with the door caption first.
        /// </summary>
        private void WriteServiceEventReport()
        {
            // The list starts empty on every call, so the report reflects only the flags as they
            // stand now.
            List<string> result = new List<string>();

            // The report lists the captions of the reset counters in a fixed order: door, hours,
            // calibration movements, loaded weight, weighings.
            if (door_success)
            {
                result.Add(this.checkEditDoorCycles.Text);   //Door Cycles information
            }
            if (lamp_success)
            {
                result.Add(this.checkEditWorkingHours.Text);
            }

            if (calibrationWeightMovements_success)
            {
                result.Add(this.checkEditCalibrationWeightMovements.Text);
            }
            if (loadWeighed_success)
            {
                result.Add(this.checkEditLoadedWeight.Text);
            }
            if (numberofWeighings_success)
            {
                result.Add(this.checkEditNumberOfWeighings.Text);
            }

            // No service event is written when nothing was reset.
            if (result.Count > 0)
            {
                // the service event should be automatically generated here.
                ServiceEventsReport.Instance.WriteReport_Counterreset(result);
            }
        }
        #region " Windows Form Designer generated code "/// <summary> Clean up any resources being used. </summary>
        /// <summary>
        /// The components container is released only on an explicit dispose. The base class is
        /// always called afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the command buttons in panelCommands docked on the left, and the counter rows in
        /// a scrollable area that fills the rest. The rows sit 32 pixels apart from y=25 to y=153,
        /// with check boxes at x=21 and value boxes at x=274. The value boxes are disabled, so the
        /// counts cannot be edited. It also wires buttonReset.Click to ButtonStart_Click and Load
        /// to FirefoxClearCounters_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonReset = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.textEditNumberOfWeighings = new DevExpress.XtraEditors.TextEdit();
            this.checkEditNumberOfWeighings = new DevExpress.XtraEditors.CheckEdit();
            this.textEditLoadedWeight = new DevExpress.XtraEditors.TextEdit();
            this.checkEditLoadedWeight = new DevExpress.XtraEditors.CheckEdit();
            this.textEditCalibrationWeightMovements = new DevExpress.XtraEditors.TextEdit();
            this.checkEditCalibrationWeightMovements = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlNotAvailable = new DevExpress.XtraEditors.LabelControl();
            this.textEditWorkingHours = new DevExpress.XtraEditors.TextEdit();
            this.textEditDoorCycles = new DevExpress.XtraEditors.TextEdit();
            this.checkEditWorkingHours = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDoorCycles = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumberOfWeighings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNumberOfWeighings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLoadedWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLoadedWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCalibrationWeightMovements.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCalibrationWeightMovements.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWorkingHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDoorCycles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWorkingHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDoorCycles.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonReset);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 325);
            this.panelCommands.TabIndex = 11;
            // 
            // buttonReset
            // 
            this.buttonReset.Image = global::LARSII.Properties.Resources.Reset_16x16;
            this.buttonReset.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonReset.Location = new System.Drawing.Point(11, 11);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 48);
            this.buttonReset.TabIndex = 6;
            this.buttonReset.Text = "Reset";
            this.buttonReset.Click += new System.EventHandler(this.ButtonStart_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.AutoScrollMinSize = new System.Drawing.Size(271, 291);
            this.xtraScrollableControl1.Controls.Add(this.textEditNumberOfWeighings);
            this.xtraScrollableControl1.Controls.Add(this.checkEditNumberOfWeighings);
            this.xtraScrollableControl1.Controls.Add(this.textEditLoadedWeight);
            this.xtraScrollableControl1.Controls.Add(this.checkEditLoadedWeight);
            this.xtraScrollableControl1.Controls.Add(this.textEditCalibrationWeightMovements);
            this.xtraScrollableControl1.Controls.Add(this.checkEditCalibrationWeightMovements);
            this.xtraScrollableControl1.Controls.Add(this.labelControlNotAvailable);
            this.xtraScrollableControl1.Controls.Add(this.textEditWorkingHours);
            this.xtraScrollableControl1.Controls.Add(this.textEditDoorCycles);
            this.xtraScrollableControl1.Controls.Add(this.checkEditWorkingHours);
            this.xtraScrollableControl1.Controls.Add(this.checkEditDoorCycles);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl1.Size = new System.Drawing.Size(407, 325);
            this.xtraScrollableControl1.TabIndex = 13;
            // 
            // textEditNumberOfWeighings
            // 
            this.textEditNumberOfWeighings.Enabled = false;
            this.textEditNumberOfWeighings.Location = new System.Drawing.Point(274, 153);
            this.textEditNumberOfWeighings.Name = "textEditNumberOfWeighings";
            this.textEditNumberOfWeighings.Size = new System.Drawing.Size(100, 20);
            this.textEditNumberOfWeighings.TabIndex = 15;
            // 
            // checkEditNumberOfWeighings
            // 
            this.checkEditNumberOfWeighings.Location = new System.Drawing.Point(21, 153);
            this.checkEditNumberOfWeighings.Name = "checkEditNumberOfWeighings";
            this.checkEditNumberOfWeighings.Properties.Caption = "Total Number of Weighings";
            this.checkEditNumberOfWeighings.Size = new System.Drawing.Size(210, 19);
            this.checkEditNumberOfWeighings.TabIndex = 14;
            // 
            // textEditLoadedWeight
            // 
            this.textEditLoadedWeight.Enabled = false;
            this.textEditLoadedWeight.Location = new System.Drawing.Point(274, 121);
            this.textEditLoadedWeight.Name = "textEditLoadedWeight";
            this.textEditLoadedWeight.Size = new System.Drawing.Size(100, 20);
            this.textEditLoadedWeight.TabIndex = 13;
            // 
            // checkEditLoadedWeight
            // 
            this.checkEditLoadedWeight.Location = new System.Drawing.Point(21, 121);
            this.checkEditLoadedWeight.Name = "checkEditLoadedWeight";
            this.checkEditLoadedWeight.Properties.Caption = "Total Loaded Weight";
            this.checkEditLoadedWeight.Size = new System.Drawing.Size(210, 19);
            this.checkEditLoadedWeight.TabIndex = 12;
            // 
            // textEditCalibrationWeightMovements
            // 
            this.textEditCalibrationWeightMovements.Enabled = false;
            this.textEditCalibrationWeightMovements.Location = new System.Drawing.Point(274, 89);
            this.textEditCalibrationWeightMovements.Name = "textEditCalibrationWeightMovements";
            this.textEditCalibrationWeightMovements.Size = new System.Drawing.Size(100, 20);
            this.textEditCalibrationWeightMovements.TabIndex = 11;
            // 
            // checkEditCalibrationWeightMovements
            // 
            this.checkEditCalibrationWeightMovements.Location = new System.Drawing.Point(21, 89);
            this.checkEditCalibrationWeightMovements.Name = "checkEditCalibrationWeightMovements";
            this.checkEditCalibrationWeightMovements.Properties.Caption = "No. of Cal. Weight Movements";
            this.checkEditCalibrationWeightMovements.Size = new System.Drawing.Size(247, 19);
            this.checkEditCalibrationWeightMovements.TabIndex = 10;
            // 
            // labelControlNotAvailable
            // 
            this.labelControlNotAvailable.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlNotAvailable.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControlNotAvailable.Appearance.Options.UseFont = true;
            this.labelControlNotAvailable.Appearance.Options.UseForeColor = true;
            this.labelControlNotAvailable.Location = new System.Drawing.Point(39, 42);
            this.labelControlNotAvailable.Name = "labelControlNotAvailable";
            this.labelControlNotAvailable.Size = new System.Drawing.Size(78, 16);
            this.labelControlNotAvailable.TabIndex = 9;
            this.labelControlNotAvailable.Text = "Not Available!";
            // 
            // textEditWorkingHours
            // 
            this.textEditWorkingHours.Enabled = false;
            this.textEditWorkingHours.Location = new System.Drawing.Point(274, 57);
            this.textEditWorkingHours.Name = "textEditWorkingHours";
            this.textEditWorkingHours.Size = new System.Drawing.Size(100, 20);
            this.textEditWorkingHours.TabIndex = 8;
            // 
            // textEditDoorCycles
            // 
            this.textEditDoorCycles.Enabled = false;
            this.textEditDoorCycles.Location = new System.Drawing.Point(274, 25);
            this.textEditDoorCycles.Name = "textEditDoorCycles";
            this.textEditDoorCycles.Size = new System.Drawing.Size(100, 20);
            this.textEditDoorCycles.TabIndex = 7;
            // 
            // checkEditWorkingHours
            // 
            this.checkEditWorkingHours.Location = new System.Drawing.Point(21, 57);
            this.checkEditWorkingHours.Name = "checkEditWorkingHours";
            this.checkEditWorkingHours.Properties.Caption = "Total Working Hours of Heater";
            this.checkEditWorkingHours.Size = new System.Drawing.Size(210, 19);
            this.checkEditWorkingHours.TabIndex = 2;
            // 
            // checkEditDoorCycles
            // 
            this.checkEditDoorCycles.Location = new System.Drawing.Point(21, 25);
            this.checkEditDoorCycles.Name = "checkEditDoorCycles";
            this.checkEditDoorCycles.Properties.Caption = "Total Number of Door Cycles";
            this.checkEditDoorCycles.Size = new System.Drawing.Size(210, 19);
            this.checkEditDoorCycles.TabIndex = 1;
            // 
            // FirefoxClearCounters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "FirefoxClearCounters";
            this.Size = new System.Drawing.Size(508, 325);
            this.Load += new System.EventHandler(this.FirefoxClearCounters_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumberOfWeighings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNumberOfWeighings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLoadedWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLoadedWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCalibrationWeightMovements.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCalibrationWeightMovements.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWorkingHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDoorCycles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWorkingHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDoorCycles.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
