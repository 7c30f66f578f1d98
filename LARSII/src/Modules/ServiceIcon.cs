/*
 * Queries the device for whether its service-due icon is on, shows the answer in a two-item radio
 * group, and writes the chosen state back when Set is clicked. Initialize starts the query
 * activity, and its results return through OnServiceNotification. ButtonSet_Click sends the
 * setting through that same Activity, so Initialize must have run first. Shown on its own, the
 * page initializes on Load and closes after a successful write. Hosted by a combo, the host drives
 * it through StartFunction and EndFunction instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LARSII.Language;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;

namespace LARSII.Modules
{
    /// <summary>
    /// Service page that queries whether the device's service-due icon is on and lets it be set on
    /// or off.
    /// </summary>
    public class ServiceIcon : LarsModuleBase, IServiceIntervalFunction
    {
        /// <summary>
        /// Chooses between stand-alone and combo-hosted behaviour; it stays false when the
        /// constructor gets no args.
        /// </summary>
        private bool startFromCombo;
        private ServiceIntervalData data;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonSet;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;

        public ServiceIcon(params object[] args)
        {
            // args are optional. When given, args[0] must be a bool and args[1] a
            // ServiceIntervalData, or the casts throw.
            if (args.Length > 0)
            {
                this.startFromCombo = (bool)args[0];
                this.data = (ServiceIntervalData)args[1];
            }

            InitializeComponent();

            // Hide the Cancel Button.
            buttonCancel.Visible = false;

            // Opened on its own, the page queries the device when shown; the combo calls
            // StartFunction instead.
            this.Load += (sender, e) => { if (!this.startFromCombo) this.Initialize(); };
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // Null when the result holds other data; it is read only in the Activity state.
            ServiceIconStatusResult data = e.Result.Data as ServiceIconStatusResult;

            switch (e.Result.State)
            {
                // In this state the result must be a ServiceIconStatusResult, or data is null and
                // reading EnabledStatus throws.
                case ActivityEventState.Completed:
                    // Index 0 is "Enabled" and 1 is "Disabled", matching the item order in
                    // InitializeComponent.
                    if ( data.EnabledStatus == true )
                        radioGroup1.SelectedIndex = 0;
                    else
                        radioGroup1.SelectedIndex = 1;
                    break;
                // Reported after ButtonSet_Click's write succeeds.
                case ActivityEventState.Successfull:
                    // Opened on its own, the page closes once the device took the setting.
                    if (!this.startFromCombo)
                    {
                        this.Close(ModuleCloseMethod.Ok);
                    }
                    break;
                default:
                    // Any other state goes to the base page, and its return value is passed
                    // through.
                    return base.OnServiceNotification(sender, e);
            }
            // Reached only for the two states handled above.
            return true;
        }

		public override bool Initialize()
		{
			// A service starts only if base initialization succeeds; otherwise Activity is not
			// touched and false is returned.
			if ( base.Initialize() )
			{
				// The query starts as soon as the page initializes, and the answer arrives through
				// OnServiceNotification.
				Activity = LarsApplication.Instance.StartService(this, LarsServiceId.QuerryServiceIcon);
                Activity.Execute();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Writes the setting through the same Activity that ran the query, so Initialize must have
		/// succeeded first.
		/// </summary>
		private void ButtonSet_Click(object sender, EventArgs e)
		{
            // Sends true only for "Enabled". "Disabled" or no selection (-1) sends false.
            Activity.Execute(DevicePackageFunction.Activate, (radioGroup1.SelectedIndex == 0));
		}

		/// <summary>
		/// Cancel is translated too, though the constructor hides it.
		/// </summary>
		protected override void TranslateControls()
		{
			buttonSet.Text = LanguageHelper.GetCaption("IDS_UI_SET");
            buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
		}

        #region interface IServiceIntervalFunction members

        public void StartFunction()
        {
            this.Initialize();

            // In combo mode the Set button takes the load caption, set after Initialize.
            this.buttonSet.Text = LanguageHelper.GetCaption("buttonLoad");

            // Clears the choice until the query result fills it in.
            this.radioGroup1.SelectedIndex = -1;

			// Reset the context help to default
			LanguageHelper.SetHelpReferenceToDefault();
        }

        public void EndFunction()
        {
            // A second call, or a call before StartFunction, does nothing because Activity is
            // null.
            if (Activity != null)
            {
                // The service is ended before notifications are unhooked and Activity is cleared.
                LarsApplication.Instance.EndCurrentService();
                // Stops further notifications from reaching this page once the service has ended.
                LarsApplication.Instance.ServiceNotify -= OnServiceNotification;

                Activity = null;
            }
        }

        /// <summary>
        /// Takes no action, and any args are ignored.
        /// </summary>
        public void Run(params object[] args)
        {
            
        }

        #endregion// interface IServiceIntervalFunction members

        /// <summary>
        /// Disposes the designer's component container, then hands off to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a left command panel holding Set and Cancel, and a scrollable area with the
        /// radio group. Items are added in the order Enabled, Disabled, which fixes the indexes
        /// read elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonSet = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonSet);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 232);
            this.panelCommands.TabIndex = 12;
            // 
            // buttonSet
            // 
            this.buttonSet.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonSet.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonSet.Location = new System.Drawing.Point(11, 11);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(75, 48);
            this.buttonSet.TabIndex = 6;
            this.buttonSet.Text = "Load";
            this.buttonSet.Click += new System.EventHandler(this.ButtonSet_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            // 
            // radioGroup1
            // 
            this.radioGroup1.Location = new System.Drawing.Point(11, 11);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Enabled"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Disabled")});
            this.radioGroup1.Size = new System.Drawing.Size(265, 48);
            this.radioGroup1.TabIndex = 13;
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.radioGroup1);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(409, 232);
            this.xtraScrollableControl1.TabIndex = 14;
            // 
            // ServiceIcon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "ServiceIcon";
            this.Size = new System.Drawing.Size(510, 232);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.xtraScrollableControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
