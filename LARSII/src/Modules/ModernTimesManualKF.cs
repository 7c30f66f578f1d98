/*
 * Lets a user switch one KF oven part on and off by hand. The constructor fixes which part; the On
 * and Off buttons and closing the screen all go through Switch. Switch calls the matching enable
 * or disable method on ModernTimesTest, then either shows the device error or updates the state
 * label.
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
    /// Switches one part of the KF oven (oven fan, stop valve, air pump or heating tube) on and off
    /// by hand through ModernTimesTest. Closing the screen switches the part off.
    /// </summary>
    public class ModernTimesManualKF : LarsModuleBase
    {
        /// <summary>
        /// Set once by the constructor; every Switch call acts on this part.
        /// </summary>
        private readonly ModernTimesTestType part;

        private PanelControl panelCommands;
        private SimpleButton buttonCancelMT;
        private SimpleButton buttonOn;
        private SimpleButton buttonOff;
        private LabelControl labelState;

        public ModernTimesManualKF(ModernTimesTestType type)
        {
            part = type;
            InitializeComponent();
            CancelButton = buttonCancelMT;
            Initialize();
        }

        /// <summary>Switches the part on or off; the device's error, unset on success.</summary>
        public InMotionError Switch(bool on)
        {
            ModernTimesTest mt = ModernTimesTest.Instance;
            InMotionError error;
            switch (part)
            {
                case ModernTimesTestType.OvenFan: error = on ? mt.EnableOvenFan() : mt.DisableOvenFan(); break;
                case ModernTimesTestType.StopValve: error = on ? mt.EnableStopValve() : mt.DisableStopValve(); break;
                case ModernTimesTestType.AirPump: error = on ? mt.EnableAirPump() : mt.DisableAirPump(); break;
                // Any type other than the three named ones, HeatingTube included, drives the
                // heating tube.
                default: error = on ? mt.EnableHeatingTube() : mt.DisableHeatingTube(); break;
            }
            // On failure the label keeps its previous text, so it shows the last state the device
            // accepted.
            if (error.isSet())
                XtraMessageBox.Show(this, mt.FormatInMotionError(error), LanguageHelper.LarsII, MessageBoxButtons.OK);
            else
                labelState.Text = on ? "ON" : "OFF";
            return error;
        }

        private void buttonOn_Click(object sender, EventArgs e)
        {
            Switch(true);
        }

        private void buttonOff_Click(object sender, EventArgs e)
        {
            Switch(false);
        }

        public override void Close(ModuleCloseMethod method)
        {
            // Switching off before the base close keeps the part from being left running; if
            // switching off fails, the error box still appears before the screen closes.
            Switch(false);
            base.Close(method);
        }

        private void InitializeComponent()
        {
            panelCommands = new PanelControl();
            buttonCancelMT = new SimpleButton();
            buttonOn = new SimpleButton();
            buttonOff = new SimpleButton();
            labelState = new LabelControl();
            SuspendLayout();
            panelCommands.Dock = DockStyle.Left;
            panelCommands.Size = new Size(101, 441);
            panelCommands.Controls.Add(buttonCancelMT);
            buttonCancelMT.Image = global::LARSII.Properties.Resources.Failed_16x16;
            buttonCancelMT.Location = new Point(11, 11);
            buttonCancelMT.Size = new Size(75, 48);
            buttonCancelMT.Text = "Close";
            buttonOn.Image = global::LARSII.Properties.Resources.Indicator_Green_24x24;
            buttonOn.Location = new Point(120, 12);
            buttonOn.Size = new Size(80, 35);
            buttonOn.Text = "On";
            buttonOn.Click += new EventHandler(buttonOn_Click);
            buttonOff.Location = new Point(210, 12);
            buttonOff.Size = new Size(80, 35);
            buttonOff.Text = "Off";
            buttonOff.Click += new EventHandler(buttonOff_Click);
            labelState.Location = new Point(310, 23);
            labelState.Text = "OFF";
            Controls.Add(labelState);
            Controls.Add(buttonOff);
            Controls.Add(buttonOn);
            Controls.Add(panelCommands);
            Name = "ModernTimesManualKF";
            Size = new Size(602, 441);
            ResumeLayout(false);
        }
    }
}
