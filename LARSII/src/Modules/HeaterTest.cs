/*
 * Runs a heater test through a service and shows its progress. After load, Initialize arms a timer
 * whose first tick starts the service and executes it. Service notifications then show the
 * measured temperature and switch the button and trackbar between idle and active. The Start
 * button sends either the trackbar target or a switch-off, depending on the last state the service
 * reported.
 */
using System;
using System.Windows.Forms;
using LARSII.Language;
using DevExpress.LookAndFeel;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;


namespace LARSII.Modules {
    public partial class HeaterTest : LarsModuleBase {
        /// <summary>
        /// Mirrors the Activated flag from the last Updated notification, not the last click, so
        /// ButtonStart_Click asks the service for the opposite of what it last reported.
        /// </summary>
        Boolean started = false;

        public HeaterTest() {
            InitializeComponent();
            this.CancelButton = this.buttonCancel;
        }

        public override bool Initialize() {
            if (base.Initialize()) {
                this.Timer.Interval = 100;
                this.Timer.Tick += new EventHandler(Timer_Tick);
                this.Timer.Start();
                return true;
            }
            return false;
        }

        void Timer_Tick(object sender, EventArgs e) {
            // Stopping first makes the tick fire once, so the service starts a single time, about
            // 100 ms after Initialize; Activity stays unset until then.
            this.Timer.Stop();
            this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.FireFoxHeaterTest);
            this.Activity.Execute();
        }

        private void HeaterTest_Load(object sender, EventArgs e) {
            this.Initialize();
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e) {
            HeaterTestResult result = e.Result.Data as HeaterTestResult;
            switch(e.Result.State) {
                case ActivityEventState.Success:
                    // Success carries a reading, formatted to the resolution the result reports.
                    this.tempTemperature.Text = Statistics.Format(result.DeviceTemperatureResult.Temperature, result.DeviceTemperatureResult.Resolution);
                    this.tempTemperature.Text += " °C";
                    break;
                case ActivityEventState.Updated:
                    // While active, the trackbar is locked so the target cannot change during the
                    // run.
                    if(result.Activated) {
                        this.trackBarControl.Enabled = false;
                        this.buttonStart.Text = LanguageHelper.GetCaption("buttonStop");
                        this.started = true;
                        this.buttonStart.Image = global::LARSII.Properties.Resources.Abort_16x16;
                    }
                    else {
                        this.trackBarControl.Enabled = true;
                        this.buttonStart.Text = LanguageHelper.GetCaption("buttonStart");
                        this.started = false;
                        this.buttonStart.Image = global::LARSII.Properties.Resources.Next_16x16;
                    }
                    break;
                // Done and all other states go to the base handler; only Success and Updated
                // return true and skip it.
                case ActivityEventState.Done:
                    return base.OnServiceNotification(sender, e);
                default:
                    // Let UI protection test errors
                    return base.OnServiceNotification(sender, e);
            }
            // Escape UI Protection
            return true;
        }

        private void TrackBarControl_EditValueChanged(object sender, EventArgs e) {
            // For example, trackbar value 75 shows "75 °C".
            this.currentTemp.Text = this.trackBarControl.Value + " °C";
        }

        private void ButtonStart_Click(object sender, EventArgs e) {
            // The integer trackbar value is turned into text and parsed with
            // Utilities.NumberFormat, so 120 is sent as 120.0.
            if(!this.started)
                this.Activity.Execute((DevicePackageFunction)HeaterTestFunctions.SetActive, true, Double.Parse(this.trackBarControl.Value.ToString(), Utilities.NumberFormat));
            else
                this.Activity.Execute((DevicePackageFunction)HeaterTestFunctions.SetActive, false);
        }
    }
}
