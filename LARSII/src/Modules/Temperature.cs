/*
 * Shows live device temperature readings from a temperature test service and lets the user send
 * that service a new update rate. Loading the control calls Initialize, which sets the shared base
 * timer to fire after 100 ms; that tick starts the service and runs it with no arguments. Readings
 * and errors come back through OnServiceNotification, which writes the formatted value into the
 * large label or flags a rejected rate. The Set button sends a SET command with the typed rate on
 * the same Activity that the tick assigned.
 */
namespace LARSII.Modules
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using PRIRONOR.DevicePackage.Kernel;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class Temperature : LarsModuleBase
    {
        private SimpleButton buttonCancel;
        private SimpleButton buttonSet;
        private IContainer components;
        private LabelControl labelControl2;
        private PanelControl panelCommands;
        private LabelControl tempTemperature;
        private XtraScrollableControl xtraScrollableControl1;
        private TextEdit updateRate;

        public Temperature()
        {
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
        }

        private void ButtonSet_Click(object sender, EventArgs e)
        {
            // The digit mask still lets the box be left empty, so that case is caught before
            // parsing.
            if (this.updateRate.Text == string.Empty)
            {
                XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("IDP_ENTERINTEGER"), Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.ActiveControl = this.updateRate;
            }
            else
            {
                // Parse cannot fail here. The regex mask allows digits only, and the 8-character
                // cap keeps the value at or below 99,999,999, well inside int range. The 0–32000
                // range is not checked here; the service refuses it with E_OUTOFRANGE.
                this.Activity.Execute(new object[] { DevicePackageFunction.SET, int.Parse(this.updateRate.Text) });
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override bool Initialize()
        {
            // Only a successful base initialization arms the timer. On failure this returns false,
            // and since Timer_Tick is where the service gets started, no readings ever arrive.
            if (base.Initialize())
            {
                base.Timer.Interval = 100;
                base.Timer.Tick += new EventHandler(this.Timer_Tick);
                base.Timer.Start();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a left gradient command panel holding the rate box, Set and Cancel, and a
        /// scrollable area filling the rest that holds the large temperature label. The rate box
        /// takes digits only, through the regex mask with an 8-character limit. The Set click,
        /// rate-change check and Load handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraScrollableControl1 = new XtraScrollableControl();
            this.tempTemperature = new LabelControl();
            this.panelCommands = new PanelControl();
            this.labelControl2 = new LabelControl();
            this.buttonSet = new SimpleButton();
            this.updateRate = new TextEdit();
            this.buttonCancel = new SimpleButton();
            this.xtraScrollableControl1.SuspendLayout();
            ((ISupportInitialize)this.panelCommands).BeginInit(); this.panelCommands.SuspendLayout();
            ((ISupportInitialize)this.updateRate.Properties).BeginInit();
            base.SuspendLayout();
            this.xtraScrollableControl1.AutoScrollMinSize = new Size(0x163, 0x79);
            this.xtraScrollableControl1.Controls.Add(this.tempTemperature);
            this.xtraScrollableControl1.Dock = DockStyle.Fill;
            this.xtraScrollableControl1.Location = new Point(0x65, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new Padding(8);
            this.xtraScrollableControl1.Size = new Size(0x194, 0xb9);
            this.xtraScrollableControl1.TabIndex = 14;
            this.tempTemperature.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.tempTemperature.Appearance.Font = new Font("Arial", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.tempTemperature.Appearance.ForeColor = Color.SteelBlue;
            this.tempTemperature.Appearance.Options.UseFont = true;
            this.tempTemperature.Appearance.Options.UseForeColor = true;
            this.tempTemperature.Appearance.Options.UseTextOptions = true;
            this.tempTemperature.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.tempTemperature.AutoSizeMode = LabelAutoSizeMode.None;
            this.tempTemperature.Location = new Point(0, 0x2b);
            this.tempTemperature.Name = "tempTemperature";
            this.tempTemperature.Size = new Size(0x194, 0x5e);
            this.tempTemperature.TabIndex = 1;
            this.panelCommands.Appearance.BackColor = Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.labelControl2);
            this.panelCommands.Controls.Add(this.buttonSet);
            this.panelCommands.Controls.Add(this.updateRate);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Location = new Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new Padding(8);
            this.panelCommands.Size = new Size(0x65, 0xb9);
            this.panelCommands.TabIndex = 13;
            this.labelControl2.Appearance.ForeColor = Color.White;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new Point(12, 0x16);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(0x3e, 13);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Update rate:";
            this.buttonSet.Location = new Point(11, 0x3f);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new Size(0x4b, 0x17);
            this.buttonSet.TabIndex = 9;
            this.buttonSet.Text = "Set";
            this.buttonSet.Click += new EventHandler(this.ButtonSet_Click);
            this.updateRate.Location = new Point(12, 0x29);
            this.updateRate.Name = "updateRate";
            this.updateRate.Properties.Mask.EditMask = @"\d+";
            this.updateRate.Properties.Mask.MaskType = MaskType.RegEx;
            this.updateRate.Properties.MaxLength = 8;
            this.updateRate.Size = new Size(0x4a, 20);
            this.updateRate.TabIndex = 8;
            this.updateRate.EditValueChanging += new ChangingEventHandler(this.UpdateRate_EditValueChanging);
            this.buttonCancel.Image = Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonCancel.Location = new Point(11, 0x72);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x4b, 0x30);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.xtraScrollableControl1);
            base.Controls.Add(this.panelCommands);
            base.Name = "Temperature";
            base.Size = new Size(0x1f9, 0xb9);
            base.Load += new EventHandler(this.Temperature_Load);
            this.xtraScrollableControl1.ResumeLayout(false);
            ((ISupportInitialize)this.panelCommands).EndInit(); this.panelCommands.ResumeLayout(false);
            this.panelCommands.PerformLayout();
            ((ISupportInitialize)this.updateRate.Properties).EndInit();
            base.ResumeLayout(false);
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // The cast gives null when the payload is another type; only the Completed branch
            // reads it.
            PRIRONOR.Lars.Core.Tests.DeviceTemperatureResult data = e.Result.Data as PRIRONOR.Lars.Core.Tests.DeviceTemperatureResult;
            switch (e.Result.State)
            {
                // The reading is formatted with the resolution the service reports, and " °C" is
                // appended.
                case ActivityEventState.Completed:
                    // Each reading of the service.
                    this.tempTemperature.Text = Statistics.Format(data.Temperature, data.Resolution) + " °C";
                    break;

                case ActivityEventState.Error:
                    // Select the rejected value so the user can retype it at once.
                    if (e.Result.Error == ErrorCodes.E_OUTOFRANGE)
                    {
                        XtraMessageBox.Show(this.ParentForm, Language.LanguageHelper.GetCaption("IDS_MSG_ENTERVALUE0TO32000"), Language.LanguageHelper.LarsII);
                        this.updateRate.SelectAll();
                        this.ActiveControl = this.updateRate;
                    }
                    else
                    {
                        // Other errors and states go to the base handling.
                        return base.OnServiceNotification(sender, e);
                    }
                    break;

                default:
                    return base.OnServiceNotification(sender, e);
            }
            // Returning true marks the notification as handled here; the other paths return
            // whatever the base handling decides.
            return true;
        }

        protected override void TranslateControls()
        {
            // Replaces the designer's fixed English texts with captions from the language helper;
            // the Cancel caption is looked up under the control's own name.
            this.labelControl2.Text = Language.LanguageHelper.GetCaption("IDS_UI_UPDATERATE");
            this.buttonSet.Text = Language.LanguageHelper.GetCaption("IDS_UI_SET");
            this.buttonCancel.Text = Language.LanguageHelper.GetCaption("buttonCancel");
        }

        private void Temperature_Load(object sender, EventArgs e)
        {
            // Initialization runs on Load rather than in the constructor, so the timer and service
            // start only once the control is loaded.
            this.Initialize();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Stop first so the tick runs only once. The timer only defers starting the service
            // until after load; a repeating tick would start the service again every 100 ms.
            base.Timer.Stop();
            base.Activity = PRIRONOR.Lars.Core.LarsApplication.Instance.StartService(this, PRIRONOR.Lars.Core.LarsServiceId.TemperatureTestService);
            // Running with an empty argument list starts the readings; ButtonSet_Click later
            // reuses this Activity to send SET with a rate.
            base.Activity.Execute(new object[0]);
        }

        private void UpdateRate_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Second guard alongside MaxLength, so pasted or programmatic values over 8 digits are
            // refused with a beep.
            if (e.NewValue.ToString().Length > 8)
            {
                LARSII.Utilities.Beep();
                // For example, pasting 123456789 (nine characters) is cancelled, and the box keeps
                // its previous text.
                e.Cancel = true;
            }
        }
    }
}
