/*
 * Reads the device's service interval and the operating hours since the last service, and writes a
 * new interval with an optional hours reset, through a core service activity. Initialize, or
 * StartFunction for a hosting combo, starts the activity and runs it once without arguments. Its
 * Started result fills the spin editor and the hours label. Load, or Run, stores the entered
 * values in the shared ServiceIntervalData and runs the activity again with a flag mask and the
 * interval text. The Finished notification reads the stored reset flag, so Load has to come before
 * it.
 */
namespace LARSII.Modules
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Maintenance;

    /// <summary>
    /// The working-hours panel of ServiceIntervalCombo: shows the service interval in hours and the
    /// hours since the last service, and writes a new interval and/or resets the hours, through
    /// the core ServiceInterval activity.
    /// </summary>
    public class ServiceInterval : LarsModuleBase, IServiceIntervalFunction
    {
        /// <summary>
        /// When the hosting combo passes this object in, both share it. It keeps the values of the
        /// last Load, which the Finished case reads back.
        /// </summary>
        private readonly ServiceIntervalData data;
        private SimpleButton buttonLoad;
        private PanelControl panelCommands;
        private LabelControl labelInterval;
        private SpinEdit spinInterval;
        private LabelControl labelHours;
        private LabelControl labelHoursValue;
        private CheckEdit checkResetHours;

        /// <summary>
        /// args[0] is the combo-hosted flag, args[1] the ServiceIntervalData shared with the combo.
        /// </summary>
        public ServiceInterval(params object[] args)
        {
            // With fewer than two arguments the panel uses its own data object. A second argument
            // of another type throws InvalidCastException on the cast.
            this.data = args.Length > 1 ? (ServiceIntervalData)args[1] : new ServiceIntervalData();
            this.InitializeComponent();
        }

        public override bool Initialize()
        {
            if (base.Initialize())
            {
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.ServiceInterval);
                // Running without arguments only reads; the values come back in the Started
                // notification.
                this.Activity.Execute();
                return true;
            }
            return false;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            switch (e.Result.State)
            {
                case ActivityEventState.Started:
                    ServiceIntervalResult result = (ServiceIntervalResult)e.Result.Data;
                    this.spinInterval.Value = result.ServiceIntervalHours;
                    this.labelHoursValue.Text = result.OperatingHoursSinceLastService.ToString();
                    return true;

                case ActivityEventState.InProgress:
                    // Any other progress payload is ignored but still counts as handled.
                    DataItem item = e.Result.Data as DataItem;
                    if (item != null)
                    {
                        ServiceReport.Instance.Update(item);
                    }
                    return true;

                case ActivityEventState.Finished:
                    // The flag comes from the last Load, not from the current checkbox, so
                    // toggling the box afterwards does not change what is shown here.
                    if (this.data.ResetHoursValue)
                    {
                        this.labelHoursValue.Text = "0";
                    }
                    return true;
            }
            return base.OnServiceNotification(sender, e);
        }

        /// <summary>
        /// Flag 1 writes the interval, flag 2 resets the hours since the last service.
        /// </summary>
        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            this.data.WorkingHoursNewValue = this.spinInterval.Value;
            this.data.ResetHoursValue = this.checkResetHours.Checked;
            // Bit 1 is always set, so the interval is written every time. With Reset checked the
            // mask is 1 | 2 = 3, otherwise it is 1.
            int flags = 1 | (this.data.ResetHoursValue ? 2 : 0);
            // The cast drops the fraction toward zero, so 1250.9 is sent as "1250".
            this.Activity.Execute(DevicePackageFunction.Function, flags, ((int)this.data.WorkingHoursNewValue).ToString());
        }

        protected override void TranslateControls()
        {
            this.buttonLoad.Text = LanguageHelper.GetCaption("buttonLoad");
        }

        #region IServiceIntervalFunction Members

        public void StartFunction()
        {
            this.Initialize();
            LanguageHelper.SetHelpReferenceToDefault();
        }

        /// <summary>
        /// Clearing Activity makes a second call do nothing.
        /// </summary>
        public void EndFunction()
        {
            if (this.Activity != null)
            {
                LarsApplication.Instance.EndCurrentService();
                LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
                this.Activity = null;
            }
        }

        /// <summary>
        /// The arguments are ignored; this acts like pressing Load.
        /// </summary>
        public void Run(params object[] args)
        {
            this.ButtonLoad_Click(this, EventArgs.Empty);
        }

        #endregion

        private void InitializeComponent()
        {
            this.buttonLoad = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.labelInterval = new LabelControl();
            this.spinInterval = new SpinEdit();
            this.labelHours = new LabelControl();
            this.labelHoursValue = new LabelControl();
            this.checkResetHours = new CheckEdit();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonLoad.Location = new System.Drawing.Point(11, 11);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 48);
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new EventHandler(this.ButtonLoad_Click);
            // 
            // panelCommands
            // 
            this.panelCommands.Controls.Add(this.buttonLoad);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new System.Drawing.Size(101, 130);
            // 
            // labelInterval, spinInterval, labelHours, labelHoursValue, checkResetHours
            // 
            this.labelInterval.Location = new System.Drawing.Point(115, 14);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(150, 19);
            this.labelInterval.Text = "Service interval (h)";
            this.spinInterval.Location = new System.Drawing.Point(270, 11);
            this.spinInterval.Name = "spinInterval";
            this.spinInterval.Properties.MaxValue = 100000;
            this.spinInterval.Size = new System.Drawing.Size(120, 25);
            this.labelHours.Location = new System.Drawing.Point(115, 46);
            this.labelHours.Name = "labelHours";
            this.labelHours.Size = new System.Drawing.Size(150, 19);
            this.labelHours.Text = "Hours since service";
            this.labelHoursValue.Location = new System.Drawing.Point(270, 46);
            this.labelHoursValue.Name = "labelHoursValue";
            this.labelHoursValue.Size = new System.Drawing.Size(120, 19);
            this.labelHoursValue.Text = "-----";
            this.checkResetHours.Location = new System.Drawing.Point(270, 72);
            this.checkResetHours.Name = "checkResetHours";
            this.checkResetHours.Properties.Caption = "Reset";
            this.checkResetHours.Size = new System.Drawing.Size(120, 19);
            // 
            // ServiceInterval
            // 
            this.Controls.Add(this.labelInterval);
            this.Controls.Add(this.spinInterval);
            this.Controls.Add(this.labelHours);
            this.Controls.Add(this.labelHoursValue);
            this.Controls.Add(this.checkResetHours);
            this.Controls.Add(this.panelCommands);
            this.Name = "ServiceInterval";
            this.Size = new System.Drawing.Size(400, 130);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
