/*
 * Builds the shared layout of the activity screens and drives one core service through them. Load
 * calls Initialize, which starts the service through LarsApplication and sends the first Execute
 * with StartArguments. Next marks the screen Started and lets the subclass send a step. Each
 * notification is checked for errors and may replace ResultData before the subclass renders it. OK
 * writes ResultData to the report only if a run was started.
 */
namespace LARSII.Modules
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;

    /// <summary>
    /// Common screen of the adjustment and test pages: a command panel on the left (next, undo,
    /// reset, OK, cancel), on the right a prompt, the entry fields of the screen, the result lines
    /// and the pass/fail line. Once loaded, the screen starts its core service, and every
    /// notification of it is shown through ShowResult. OK writes the last result to the service
    /// report.
    /// </summary>
    public abstract class ActivityModuleBase : TestModuleBase
    {
        protected PanelControl panelCommands;
        protected SimpleButton buttonNext;
        protected SimpleButton buttonUndo;
        protected SimpleButton buttonReset;
        protected SimpleButton buttonOK;
        protected SimpleButton buttonCancel;
        protected XtraScrollableControl panelResult;
        protected LabelControl labelPrompt;
        protected PanelControl panelParameters;
        protected ListBoxControl listResults;
        protected LabelControl labelResult;
        protected PictureBox pictureResult;
        private IContainer components;

        protected ActivityModuleBase()
        {
            // The buttons are created inside InitializeComponent, so it must run before they are
            // handed to the base properties; otherwise the base class would get nulls.
            this.InitializeComponent();
            this.NextButton = this.buttonNext;
            this.UndoButton = this.buttonUndo;
            this.ResetButton = this.buttonReset;
            this.OKButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
        }

        /// <summary>The core service the screen runs.</summary>
        protected abstract LarsServiceId ServiceId { get; }

        /// <summary>Arguments of the first Execute, which loads the parameters of the service.</summary>
        protected virtual object[] StartArguments
        {
            // Returns a new empty array on each call, so the first Execute gets no arguments
            // unless a subclass overrides this.
            get { return new object[0]; }
        }

        /// <summary>Where OK writes the result in the service report; None writes nothing.</summary>
        protected virtual DataID ReportID
        {
            get { return DataID.None; }
        }

        /// <summary>Caption key of the question that asks to add the result to the report.</summary>
        protected virtual string ReportQuestion
        {
            get { return "IDS_APPENDOUTPUT"; }
        }

        /// <summary>
        /// False for a page of a larger module, which starts its service when the page is entered.
        /// </summary>
        protected virtual bool StartsOnLoad
        {
            get { return true; }
        }

        /// <summary>The last result the service posted.</summary>
        protected object ResultData { get; set; }

        /// <summary>Sends the next step to the service. Returns false when nothing was sent.</summary>
        protected abstract bool OnNext();

        /// <summary>Shows a notification of the service.</summary>
        protected abstract void ShowResult(UpdatedEventArgs e);

        /// <summary>
        /// Replaces every line in the result list; called with no arguments, it just empties the
        /// list.
        /// </summary>
        protected void SetLines(params string[] lines)
        {
            this.listResults.Items.Clear();
            foreach (string line in lines)
            {
                this.listResults.Items.Add(line);
            }
        }

        protected void ShowPassed(bool passed)
        {
            // The caption, color and icon are all chosen from one flag, so the three always agree.
            this.labelResult.Text = LanguageHelper.GetCaption(passed ? "ttPassed" : "ttFailed");
            this.labelResult.ForeColor = passed ? Color.Green : Color.Red;
            this.pictureResult.Image = passed ? Properties.Resources.Passed_16x16 : Properties.Resources.Failed_16x16;
        }

        protected void ClearPassed()
        {
            // Restores the same placeholder text that InitializeComponent sets and removes the
            // icon.
            this.labelResult.Text = "----";
            this.pictureResult.Image = null;
        }

        /// <summary>Adds an entry field with its caption to the parameter panel.</summary>
        protected TextEdit AddParameter(string captionKey, string name)
        {
            // Each field adds two controls, a label and an edit, so Count / 2 is the number of
            // rows already added. Example: after two fields, Count is 4, so top = 4 + 2 * 26 = 56;
            // the label goes at y 59, the edit at x 200, and the panel grows to 84.
            int top = 4 + this.panelParameters.Controls.Count / 2 * 26;
            LabelControl label = new LabelControl();
            label.Location = new Point(4, top + 3);
            label.Name = name + "Label";
            label.Text = LanguageHelper.GetCaption(captionKey);
            TextEdit edit = new TextEdit();
            edit.Location = new Point(200, top);
            edit.Name = name;
            edit.Size = new Size(120, 20);
            this.panelParameters.Controls.Add(label);
            this.panelParameters.Controls.Add(edit);
            // The panel starts at height 0, so it takes no space until a field is added.
            this.panelParameters.Height = top + 28;
            return edit;
        }

        public override bool Initialize()
        {
            // If the base refuses, no service is started and Next stays as it was.
            if (!base.Initialize())
            {
                return false;
            }
            // The service runs as soon as the screen is shown, so a workflow finds it started.
            this.Activity = LarsApplication.Instance.StartService(this, this.ServiceId);
            // Without a service, Next is disabled. The Load handler ignores the false result, so
            // the screen still shows.
            if (this.Activity == null)
            {
                this.buttonNext.Enabled = false;
                return false;
            }
            // A start the service refuses is reported through its notification.
            this.Activity.Execute(this.StartArguments);
            return true;
        }

        protected override void OnNextButtonClick(object sender, EventArgs e)
        {
            // The base handler runs first; Started is then set even if OnNext ends up sending
            // nothing.
            base.OnNextButtonClick(sender, e);
            this.Started = true;
            if (!this.OnNext())
            {
                // When OnNext sent nothing, no notification will follow, so the wait state is
                // cleared here.
                this.SetWaitState(false);
            }
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            base.OnServiceNotification(sender, e);
            // An error is shown only for an Error or Failed state that carries an error code.
            // HandleErrorEvent gets the first chance, and an unhandled code is shown after the
            // generic caption. Processing still continues to ShowResult.
            if ((e.Result.State == ActivityEventState.Error || e.Result.State == ActivityEventState.Failed)
                && e.Result.Error != DevicePackageError.None)
            {
                if (!this.HandleErrorEvent(e))
                {
                    this.labelPrompt.Text = LanguageHelper.GetCaption("IDP_ERRORUNKNOWN") + " (" + e.Result.Error + ")";
                }
            }
            // The adjustments post the balance's display (XD11) inside their run; it is no result.
            if (e.Result.State == ActivityEventState.InsideSubactivity)
            {
                return true;
            }
            // A notification without data keeps the earlier result, so a later status message does
            // not clear what OK would report.
            if (e.Result.Data != null)
            {
                this.ResultData = e.Result.Data;
            }
            this.ShowResult(e);
            return true;
        }

        protected override void OnOKButtonClick(object sender, EventArgs e)
        {
            // Next started the run (the adjustments' services don't mark their activity started).
            if (this.ReportID != DataID.None && this.ResultData != null && this.Activity != null && this.Started)
            {
                // Asked only when a report slot is set, a result exists and a run was started.
                // Cancel keeps the screen open, No closes without writing, and Yes writes the
                // result as a test item before closing.
                DialogResult answer = XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption(this.ReportQuestion),
                    LanguageHelper.LarsII, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (answer == DialogResult.Cancel)
                {
                    return;
                }
                if (answer == DialogResult.Yes)
                {
                    ServiceReport.Instance.Update(new DataItem(this.ReportID, this.ResultData, DataItemState.Test));
                }
            }
            // Reached after Yes or No, or directly when the report conditions are not met.
            this.Close(ModuleCloseMethod.Ok);
        }

        protected override void TranslateControls()
        {
            // Only the command buttons are captioned here; the prompt and results are set by the
            // subclasses.
            this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
            this.buttonUndo.Text = LanguageHelper.GetCaption("buttonUndo");
            this.buttonReset.Text = LanguageHelper.GetCaption("buttonReset");
            this.buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void ActivityModuleBase_Load(object sender, EventArgs e)
        {
            // A page that starts its service on entry leaves Initialize to the owning module.
            if (this.StartsOnLoad)
            {
                this.Initialize();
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

        /// <summary>
        /// Every button is 0x4b by 0x30 pixels at x 11; the tops passed in step by 0x36, the button
        /// height plus a gap of 6.
        /// </summary>
        private SimpleButton CreateButton(string name, int top, Image image)
        {
            SimpleButton button = new SimpleButton();
            button.Location = new Point(11, top);
            button.Name = name;
            button.Size = new Size(0x4b, 0x30);
            button.Image = image;
            button.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.panelCommands.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Docked controls are laid out from the last one added. labelResult therefore takes the
        /// bottom edge, pictureResult sits above it, labelPrompt takes the top with panelParameters
        /// below it, and listResults fills the rest. Likewise panelCommands is docked left before
        /// panelResult fills, so changing the Add order changes the layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panelCommands = new PanelControl();
            this.panelResult = new XtraScrollableControl();
            this.labelPrompt = new LabelControl();
            this.panelParameters = new PanelControl();
            this.listResults = new ListBoxControl();
            this.labelResult = new LabelControl();
            this.pictureResult = new PictureBox();
            ((ISupportInitialize)this.panelCommands).BeginInit();
            this.panelCommands.SuspendLayout();
            this.panelResult.SuspendLayout();
            this.SuspendLayout();
            this.panelCommands.Appearance.BackColor = Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = BorderStyles.NoBorder;
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new Padding(8);
            this.panelCommands.Size = new Size(0x65, 0x160);
            this.buttonNext = this.CreateButton("buttonNext", 11, Properties.Resources.Next_16x16);
            this.buttonUndo = this.CreateButton("buttonUndo", 0x41, Properties.Resources.Reset_16x16);
            this.buttonReset = this.CreateButton("buttonReset", 0x77, Properties.Resources.Reset_16x16);
            this.buttonOK = this.CreateButton("buttonOK", 0xad, Properties.Resources.Passed_16x16);
            this.buttonCancel = this.CreateButton("buttonCancel", 0xe3, Properties.Resources.Failed_16x16);
            this.labelPrompt.Appearance.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelPrompt.Appearance.ForeColor = Color.SteelBlue;
            this.labelPrompt.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelPrompt.Dock = DockStyle.Top;
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new Size(0x194, 0x28);
            this.panelParameters.BorderStyle = BorderStyles.NoBorder;
            this.panelParameters.Dock = DockStyle.Top;
            this.panelParameters.Name = "panelParameters";
            this.panelParameters.Size = new Size(0x194, 0);
            this.listResults.Dock = DockStyle.Fill;
            this.listResults.Font = new Font("Courier New", 9f);
            this.listResults.Name = "listResults";
            this.labelResult.Appearance.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelResult.Dock = DockStyle.Bottom;
            this.labelResult.Name = "labelResult";
            this.labelResult.Text = "----";
            this.pictureResult.Dock = DockStyle.Bottom;
            this.pictureResult.Name = "pictureResult";
            this.pictureResult.Size = new Size(0x194, 0x14);
            this.pictureResult.SizeMode = PictureBoxSizeMode.CenterImage;
            this.panelResult.Controls.Add(this.listResults);
            this.panelResult.Controls.Add(this.panelParameters);
            this.panelResult.Controls.Add(this.labelPrompt);
            this.panelResult.Controls.Add(this.pictureResult);
            this.panelResult.Controls.Add(this.labelResult);
            this.panelResult.Dock = DockStyle.Fill;
            this.panelResult.Name = "panelResult";
            this.panelResult.Padding = new Padding(8);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelResult);
            this.Controls.Add(this.panelCommands);
            this.Name = "ActivityModuleBase";
            this.Size = new Size(0x1f9, 0x160);
            this.Load += new EventHandler(this.ActivityModuleBase_Load);
            ((ISupportInitialize)this.panelCommands).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.panelResult.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
