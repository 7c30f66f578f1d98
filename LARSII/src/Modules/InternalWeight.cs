/*
 * A DevExpress WinForms module lets the user choose which of a balance's internal weights are
 * loaded: none, all, the first or the second. Initialize disables the choices and starts a
 * one-shot timer, and the timer's tick starts the internal weight service and executes it. The
 * service reports back through OnServiceNotification, which shows localized status captions,
 * selects the balance's current setting and enables the choices that fit the reported weight
 * count. A user's change of selection sends SetInternalWeights with the chosen item index through
 * the same Activity. The originalSetting field is shared by the notification and selection
 * handlers so that only changes made by the user reach the balance; failures either show a warning
 * and close the module, show nothing, or show a generic error message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using LARSII.Language;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Registrator;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ColorPickEditControl;
using System.Diagnostics;

using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.DevicePackage.Kernel;

namespace LARSII.Modules
{
    // *******************************************************************
    // *******************************************************************
    // *******************************************************************
    //  IW 	         MODULE
    // -------------------------------------------------------------------
    public class InternalWeight : LarsModuleBase
    {
        /// <summary>
        /// Last setting known to be on the balance, as an index into radioGroup1's items.
        /// </summary>
        int originalSetting;

        #region Initialization
        public InternalWeight()
        {
            // InitializeComponent must run first, because it creates buttonCancel; before that
            // call the field is null and CancelButton would receive null.
            InitializeComponent();
            CancelButton = buttonCancel;
        }

        #endregion
        #region Event Handlers
        private void InternalWeight_Load(object sender, EventArgs e)
        {
            // Setup runs on Load, so the controls exist before ChangeUI touches the radio items or
            // the timer starts the service.
            Initialize();
        }
        public override bool Initialize()
        {
            if (base.Initialize())
            {
                // Choices stay disabled until the balance reports how many weights it has.
                ChangeUI(false, 0);
                // The service is started from a 100 ms tick instead of directly from Load.
                Timer.Interval = 100;
                Timer.Tick += new EventHandler(Timer_Tick);
                Timer.Start();
                return true;
            }
            // When base initialization fails, no handler is attached and no service is started, so
            // the module stays idle with its designer state.
            return false;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the tick fires only once and the service is started a single time.
            Timer.Stop();
            // Activity is kept so that RadioGroup1_SelectedIndexChanged can later send
            // SetInternalWeights through the same service.
            Activity = LarsApplication.Instance.StartService(this, LarsServiceId.InternalWeightService);
            Activity.Execute();
        }

        /// <summary>
        /// Disabling clears all four items. Enabling only ever turns items on: 2 weights enables
        /// all four, 1 enables None and All, and any other count leaves items as they are.
        /// </summary>
        private void ChangeUI(bool enable, int weights)
        {
            if (enable)
            {
                // For example, a balance reporting one weight gets None and All enabled, while
                // First and Second stay disabled from the earlier ChangeUI(false, 0).
                switch(weights)
                {
                    case 2:
                        radioGroup1.Properties.Items[0].Enabled = true;
                        radioGroup1.Properties.Items[1].Enabled = true;
                        radioGroup1.Properties.Items[2].Enabled = true;
                        radioGroup1.Properties.Items[3].Enabled = true;
                        break;
                    case 1:
                        radioGroup1.Properties.Items[0].Enabled = true;
                        radioGroup1.Properties.Items[1].Enabled = true;
                        break;
                    // A count of 0, or a count above 2, changes nothing, so items disabled by
                    // Initialize remain disabled.
                    default:
                        break;
                }


            }
            else
            {
                radioGroup1.Properties.Items[0].Enabled = false;
                radioGroup1.Properties.Items[1].Enabled = false;
                radioGroup1.Properties.Items[2].Enabled = false;
                radioGroup1.Properties.Items[3].Enabled = false;
            }
        }

        #endregion
        #region Service Notification Override
        /// <summary>
        /// The balance status arrives via CommencedExecution, which loads the current setting and
        /// enables the choices that fit the weight count.
        /// </summary>
        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // The CommencedExecution branch and the mechanism-error branch of Failed both read
            // res, so for those states Data must be an InternalWeightTestResult.
            InternalWeightTestResult res = e.Result.Data as InternalWeightTestResult;
            switch (e.Result.State)
            {
                case ActivityEventState.CommencedExecution:
                // Only the three listed statuses set a caption; any other status leaves the
                // previous status text in place.
                switch (res.Status)
                {
                    case PRIRONOR.Lars.Core.Tests.InternalWeightTestStatus.StatusIsRead:
                        iwStatusText.Text = LanguageHelper.GetCaption("IDS_UI_STATUSREAD");
                        break;
                    case PRIRONOR.Lars.Core.Tests.InternalWeightTestStatus.NoInternalWeightsFound:
                        iwStatusText.Text = LanguageHelper.GetCaption("IDS_UI_NOINTERNALWEIGHTS");
                        break;
                    case PRIRONOR.Lars.Core.Tests.InternalWeightTestStatus.UnexpectedNumberOfInternalWeightsFound:
                        iwStatusText.Text = LanguageHelper.GetCaption("IDS_UI_UNEXPECTEDNUMBEROFINTWEIGHTS");
                        break;
                }
                    // Assign before SelectedIndex so the change handler sees equal values and does
                    // not send the balance's own setting back to it.
                    originalSetting = res.CurrentSetting;
                    radioGroup1.SelectedIndex = originalSetting;
                    // Selection is applied before enabling, so the reported index is shown even
                    // when its item stays disabled, for example CurrentSetting 3 with one weight
                    // reported.
                    ChangeUI(true, res.NumberOfInternalWeights);
                    break;
                // Completed and Verified only update the status caption; the selection and the
                // enabled items are left as they are.
                case ActivityEventState.Completed:
                    iwStatusText.Text = LanguageHelper.GetCaption("IDS_UI_WEIGHTSAREREMOVED");
                    break;
                case ActivityEventState.Verified:
                    iwStatusText.Text =  LanguageHelper.GetCaption("IDS_UI_NEWSTATUSSET");
                    break;
                case ActivityEventState.Failed:
                    // The balance's mechanism error or an unknown status shows a warning and closes
                    // the module. That error with any other status shows nothing and leaves the module
                    // open. The break skips the generic error message below.
                    if (e.Result.Error == DevicePackageError.CalibrationMechanismError)
                    {
                        switch (res.Status)
                        {
                            case PRIRONOR.Lars.Core.Tests.InternalWeightTestStatus.ErrorCallingBalance:
                                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDS_UI_BALANCEREPORTEDCALERROR"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // The warning box is modal, so the module closes only after the
                                // user dismisses it.
                                Close(ModuleCloseMethod.Cancel); 
                                break;
                            case PRIRONOR.Lars.Core.Tests.InternalWeightTestStatus.UnexpectedError:
                                // The balance's own status is inserted into the caption's format
                                // placeholder.
                                string message = string.Format(LanguageHelper.GetCaption("IDS_UI_BALANCEREPORTEDUNEXPECTEDERROR"), res.StatusFromBalance);
                                 XtraMessageBox.Show(this, message, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Close(ModuleCloseMethod.Cancel); 
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                    // Blocks the notifying thread for 500 ms before the error message is shown.
                    Thread.Sleep(500);
                    // Reached for every Failed result whose error is not the calibration mechanism
                    // error; the error value itself chooses the message shown.
                    ShowErrorMessage(e.Result.Error);
                    break;
            }

            // Every notification returns true, including states that no case handles, which pass
            // through without any change.
            return true;
        }



        /// <summary>
        /// Picking First after a reported setting of 1 makes the indexes differ, so originalSetting
        /// becomes 2 and 2 is sent to the balance.
        /// </summary>
        private void RadioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Programmatic selection, as in OnServiceNotification, also raises this event; the
            // comparison keeps those changes from becoming SetInternalWeights calls.
            if (this.originalSetting != this.radioGroup1.SelectedIndex)
            {
                // Updated before Execute so that a repeated event for the same index does not send
                // the command again.
                this.originalSetting = this.radioGroup1.SelectedIndex;
                // The item index is the setting value: 0 None, 1 All, 2 First, 3 Second, matching
                // the designer item order and CurrentSetting.
                Activity.Execute(DevicePackageFunction.SetInternalWeights, radioGroup1.SelectedIndex);
            }
        }

        #endregion

        #region Disposing and InitializeComponent

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, and only when the
        /// container exists; the base class then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.iwStatusText = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 283);
            this.panelCommands.TabIndex = 12;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(11, 11);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            // 
            // groupControl1
            // 
            this.groupControl1.Appearance.ForeColor = System.Drawing.SystemColors.MenuText;
            this.groupControl1.Appearance.Options.UseForeColor = true;
            this.groupControl1.Controls.Add(this.radioGroup1);
            this.groupControl1.Location = new System.Drawing.Point(119, 75);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(198, 158);
            this.groupControl1.TabIndex = 14;
            this.groupControl1.Text = "Weights Loaded";
            // 
            // radioGroup1
            // 
            this.radioGroup1.Location = new System.Drawing.Point(16, 32);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "None"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "First"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Second")});
            this.radioGroup1.Size = new System.Drawing.Size(166, 109);
            this.radioGroup1.TabIndex = 0;
            this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.RadioGroup1_SelectedIndexChanged);
            // 
            // iwStatusText
            // 
            this.iwStatusText.Appearance.Options.UseTextOptions = true;
            this.iwStatusText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.iwStatusText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.iwStatusText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.iwStatusText.Location = new System.Drawing.Point(119, 11);
            this.iwStatusText.Name = "iwStatusText";
            this.iwStatusText.Size = new System.Drawing.Size(198, 48);
            this.iwStatusText.TabIndex = 15;
            // 
            // InternalWeight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iwStatusText);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "InternalWeight";
            this.Size = new System.Drawing.Size(333, 283);
            this.Load += new System.EventHandler(this.InternalWeight_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        /// <summary>
        /// The item order None, All, First, Second is the numeric setting exchanged with the
        /// balance, so reordering the items changes the values that are sent and read.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        #endregion

        /// <summary>
        /// Shows the localized status captions chosen in OnServiceNotification; it wraps its text
        /// and grows vertically to fit longer messages.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl iwStatusText;

    }
}
