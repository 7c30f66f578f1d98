namespace LARSII.Modules
{
    using System;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;

    /// <summary>
    /// Fan diagnosis of a moisture analyzer (core FanTest): the automatic fan control is switched
    /// off, then Next sets the fan to the speed chosen on the track bar (0 to 10, in steps of 10 %).
    /// </summary>
    public class FanTest : ActivityModuleBase
    {
        private TrackBarControl trackBarSpeed;

        public FanTest()
        {
            this.trackBarSpeed = new TrackBarControl();
            this.trackBarSpeed.Location = new System.Drawing.Point(4, 4);
            this.trackBarSpeed.Name = "trackBarSpeed";
            this.trackBarSpeed.Properties.Maximum = 10;
            this.trackBarSpeed.Size = new System.Drawing.Size(300, 45);
            this.panelParameters.Controls.Add(this.trackBarSpeed);
            this.panelParameters.Height = 50;
            this.buttonUndo.Visible = false;
            this.buttonReset.Visible = false;
            this.buttonOK.Visible = false;
        }

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.FireFoxFanTest; }
        }

        protected override bool OnNext()
        {
            bool sent = this.Activity.Execute(DevicePackageFunction.DevEvent, this.trackBarSpeed.Value);
            this.labelPrompt.Text = LanguageHelper.GetCaption("fanTest") + ": " + (this.trackBarSpeed.Value * 10) + " %";
            this.SetWaitState(false);
            return sent;
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
        }
    }
}
