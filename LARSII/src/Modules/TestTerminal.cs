/*
 * Hosts the terminal test screen. On load it starts the terminal test service and executes it with
 * no arguments, and the Start button executes it again with the button identifier given to the
 * constructor. Service notifications drive the display: the Execute state disables Start and marks
 * the module as started, and any final state shows an outcome message and turns Cancel into a Done
 * button. Close uses that Done caption to tell a finished test from an interrupted one, and writes
 * the result to the service report when the test was started.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;

using LARSII.Language;

namespace LARSII.Modules
{
    public class TestTerminal : LarsModuleBase
    {
        /// <summary>
        /// Identifier passed in from the constructor and sent as the only argument when Start is
        /// clicked.
        /// </summary>
        string testButtonPressed = string.Empty;
        /// <summary>
        /// Filled in Close from the activity's result data, just before it is reported.
        /// </summary>
        private TerminalTestResult testResult;

        public TestTerminal(string buttonPressed)
            : base()
        {
            InitializeComponent();
            // buttonCancel serves as the module's cancel button; its caption later doubles as the
            // finished marker read in Close.
            this.CancelButton = buttonCancel;
            testButtonPressed = buttonPressed;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            switch (e.Result.State)
            {
                case ActivityEventState.Begin:
                    break;
                // Started is set only here, and Close saves a result only when it is true. The
                // service reports the test under way as InProgress (= Execute).
                case ActivityEventState.Execute:
                    buttonStart.Enabled = false;
                    ttMessageLabel.Text = LanguageHelper.GetCaption("terminalTestFollowInstruction");
                    Started = true;
                    break;
                // The terminal test service (PRIRONOR.Lars.Core Tests.TerminalTest) ends with Passed or Failed.
                case ActivityEventState.End:
                case ActivityEventState.Aborted:
                case ActivityEventState.Passed:
                case ActivityEventState.Failed:
                    string resultText = string.Empty;
                    // For the failure codes, an error box is shown and resultText stays empty, so
                    // the label is cleared.
                    switch (e.Result.Error)
                    {
                        case DevicePackageError.ConditionalTimeout:
                            resultText = LanguageHelper.GetCaption("terminalTestTimeout");
                            break;
                        case DevicePackageError.Success:
                            resultText = LanguageHelper.GetCaption("terminalTestSuccessful");
                            break;
                        case DevicePackageError.UserCancelled:
                            resultText = LanguageHelper.GetCaption("terminalTestCancelled");
                            break;
                        case DevicePackageError.TerminalTestLowStable:
                            resultText = LanguageHelper.GetCaption("terminalTestFailed");
                            break;
                        case DevicePackageError.Failed:
                        case DevicePackageError.FailedCableFault:
                        case DevicePackageError.FailedNotExecuting:
                            ShowError(LanguageHelper.GetCaption("msgErrorNotExecute"));
                            break;
                    }
                    // Any error code not listed in the switch also leaves the label empty, without
                    // an error box.
                    ttMessageLabel.Text = resultText;
                    // The Done caption is the marker Close compares against, so every final state,
                    // including Aborted and Failed, counts as finished there.
                    this.buttonCancel.Text = LanguageHelper.GetCaption("buttonDone");
                    this.buttonCancel.Image = LARSII.Properties.Resources.Passed_16x16;
                    break;
                case ActivityEventState.Update:
                    break;
            }

            // Always reports the notification as handled, whatever the state.
            return true;
        }

        private void TestTerminal_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }

        public override bool Initialize()
        {
            if (base.Initialize())
            {
                // The service is started only after base initialization succeeds. It then receives
                // a first Execute with no arguments, before the user presses Start.
                Activity = LarsApplication.Instance.StartService(this, LarsServiceId.IDL_BBTERMINALTEST);

                Activity.Execute(new object[] { });
                return true;
            }
            return false;
        }

        private void ButtonStart_Click(object sender, EventArgs e)
        {
            // Sends the stored button identifier as the single Execute argument.
            Activity.Execute(new object[] { testButtonPressed });
        }

        public override void Close(ModuleCloseMethod method)
        {
            if (Started)
            {
                testResult = Activity.Result.Data as TerminalTestResult;
                // The caption is still not Done when no final-state notification arrived. In that
                // case the run is stamped with the current time as its end and recorded as
                // cancelled by the user.
                if (this.buttonCancel.Text != LanguageHelper.GetCaption("buttonDone"))
                {
                    testResult.EndDateTime = DateTime.Now;
                    Activity.Result.Error = DevicePackageError.UserCancelled;
                }

                DataItem item = new DataItem(DataID.DaVinciTerminalTest, testResult);
                // The item carries the activity's error code, which is UserCancelled in the
                // interrupted case above.
                item.Error = Activity.Result.Error;
                ServiceReport.Instance.Update(item);
            }
            // The base close runs whether or not a result was reported.
            base.Close(method);
        }

        #region Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonStart;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private Label ttMessageLabel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a left command panel holding Start and Cancel beside the message label, and
        /// hooks Start's click and the control's Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonStart = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.ttMessageLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonStart);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0,0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 286);
            this.panelCommands.TabIndex = 11;
            // 
            // buttonStart
            // 
            this.buttonStart.Image = LARSII.Properties.Resources.Next_16x16;
            this.buttonStart.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonStart.Location = new System.Drawing.Point(11, 11);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 48);
            this.buttonStart.TabIndex = 6;
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.ButtonStart_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            // 
            // ttMessageLabel
            // 
            this.ttMessageLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ttMessageLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttMessageLabel.Location = new System.Drawing.Point(146, 45);
            this.ttMessageLabel.Name = "ttMessageLabel";
            this.ttMessageLabel.Size = new System.Drawing.Size(181, 102);
            this.ttMessageLabel.TabIndex = 12;
            this.ttMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // 
            this.Controls.Add(this.ttMessageLabel);
            this.Controls.Add(this.panelCommands);
            this.Name = "TestTerminal";
            this.Size = new System.Drawing.Size(468, 286);
            this.Load += new System.EventHandler(this.TestTerminal_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
            #endregion
        }
    }
}
