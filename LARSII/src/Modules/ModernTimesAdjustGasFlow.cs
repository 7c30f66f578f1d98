/*
 * Walks the user through a two-point gas flow adjustment, with Step as its only state. Start moves
 * Step from 0 to 1, each successful Apply raises it by one up to 3, and Save returns it to 0. Each
 * button handler passes the returned error to Report, which shows the error or an optional success
 * message and then calls ShowStep. This way the label and the enabled buttons always follow Step.
 * A call that fails leaves Step unchanged, so the same button can be tried again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using inMotionService;
using LARSII.Language;
using PRIRONOR.ModernTimes;

namespace LARSII.Modules
{
    /// <summary>
    /// Two-point adjustment of the KF gas flow sensor through ModernTimesTest: the autosampler
    /// sets the low, then the high flow; at each the user enters what an external flow meter
    /// shows; Save stores the adjustment in the autosampler.
    /// </summary>
    public class ModernTimesAdjustGasFlow : LarsModuleBase
    {
        /// <summary>Adjustment point being measured: 0 not started, 1 low flow, 2 high flow, 3 both done.</summary>
        public int Step { get; private set; }

        private PanelControl panelCommands;
        private SimpleButton buttonCancelMT;
        private SimpleButton buttonStart;
        private SimpleButton buttonApply;
        private SimpleButton buttonSave;
        private SpinEdit spinEditValue;
        private LabelControl labelText;

        public ModernTimesAdjustGasFlow()
        {
            InitializeComponent();
            CancelButton = buttonCancelMT;
            Initialize();
            ShowStep();
        }

        /// <summary>Resets the sensor adjustment and sets the low flow.</summary>
        public InMotionError Start()
        {
            InMotionError error = ModernTimesTest.Instance.StartGasFlowAdjustment(0);
            if (!error.isSet())
                error = ModernTimesTest.Instance.StartGasFlowAdjustment(1);
            // If either call fails, Step goes back to 0, so Apply and Save stay disabled.
            Step = error.isSet() ? 0 : 1;
            return error;
        }

        /// <summary>Takes the flow the meter shows at the current point and sets the next point.</summary>
        public InMotionError Apply(float measured)
        {
            InMotionError error = ModernTimesTest.Instance.PerformGasFlowAdjustment(Step, measured);
            // Starting at Step 1, Apply(12.5) sends point 1 with 12.5, sets point 2 and makes Step
            // 2. The next Apply sends point 2 and makes Step 3 without setting another point.
            if (!error.isSet() && Step == 1)
                error = ModernTimesTest.Instance.StartGasFlowAdjustment(2);
            if (!error.isSet())
                Step++;
            return error;
        }

        /// <summary>Stores the adjustment of both points in the autosampler and stops the gas flow.</summary>
        public InMotionError Save()
        {
            InMotionError error = ModernTimesTest.Instance.SaveGasFlowAdjustment();
            if (!error.isSet())
            {
                ModernTimesTest.Instance.StopGasFlow();
                // If the save fails, Step stays 3, so Save stays enabled for another try.
                Step = 0;
            }
            return error;
        }

        private void Report(InMotionError error, string success)
        {
            if (error.isSet())
                XtraMessageBox.Show(this, ModernTimesTest.Instance.FormatInMotionError(error), LanguageHelper.LarsII, MessageBoxButtons.OK);
            else if (success != null)
                XtraMessageBox.Show(this, success, LanguageHelper.LarsII, MessageBoxButtons.OK);
            ShowStep();
        }

        private void ShowStep()
        {
            // Steps 1 and 2 share one prompt. At Step 3 the label is empty and only Save is left.
            labelText.Text = Step == 0 ? ModernTimesFunction.messages[12] : Step < 3 ? ModernTimesFunction.messages[13] : string.Empty;
            buttonApply.Enabled = Step == 1 || Step == 2;
            buttonSave.Enabled = Step == 3;
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            Report(Start(), null);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            Report(Apply((float)spinEditValue.Value), null);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            Report(Save(), ModernTimesFunction.messages[14]);
        }

        public override void Close(ModuleCloseMethod method)
        {
            // The flow is stopped on every close, whether or not an adjustment was started or
            // saved.
            ModernTimesTest.Instance.StopGasFlow();
            base.Close(method);
        }

        private void InitializeComponent()
        {
            panelCommands = new PanelControl();
            buttonCancelMT = new SimpleButton();
            buttonStart = new SimpleButton();
            buttonApply = new SimpleButton();
            buttonSave = new SimpleButton();
            spinEditValue = new SpinEdit();
            labelText = new LabelControl();
            SuspendLayout();
            panelCommands.Dock = DockStyle.Left;
            panelCommands.Size = new Size(101, 441);
            panelCommands.Controls.Add(buttonCancelMT);
            buttonCancelMT.Image = global::LARSII.Properties.Resources.Failed_16x16;
            buttonCancelMT.Location = new Point(11, 11);
            buttonCancelMT.Size = new Size(75, 48);
            buttonCancelMT.Text = "Close";
            labelText.Location = new Point(120, 20);
            buttonStart.Image = global::LARSII.Properties.Resources.Indicator_Green_24x24;
            buttonStart.Location = new Point(120, 50);
            buttonStart.Size = new Size(80, 35);
            buttonStart.Text = "start";
            buttonStart.Click += new EventHandler(buttonStart_Click);
            spinEditValue.Location = new Point(220, 58);
            spinEditValue.Size = new Size(89, 20);
            spinEditValue.Properties.Increment = .1M;
            spinEditValue.Properties.MinValue = 0;
            spinEditValue.Properties.MaxValue = 300;
            buttonApply.Location = new Point(320, 50);
            buttonApply.Size = new Size(80, 35);
            buttonApply.Text = "Next";
            buttonApply.Click += new EventHandler(buttonApply_Click);
            buttonSave.Image = global::LARSII.Properties.Resources.Save_16x16;
            buttonSave.Location = new Point(410, 50);
            buttonSave.Size = new Size(80, 35);
            buttonSave.Text = "Save";
            buttonSave.Click += new EventHandler(buttonSave_Click);
            Controls.Add(labelText);
            Controls.Add(buttonSave);
            Controls.Add(buttonApply);
            Controls.Add(spinEditValue);
            Controls.Add(buttonStart);
            Controls.Add(panelCommands);
            Name = "ModernTimesAdjustGasFlow";
            Size = new Size(602, 441);
            ResumeLayout(false);
        }
    }
}
