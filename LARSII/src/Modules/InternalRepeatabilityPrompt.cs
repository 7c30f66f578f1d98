/*
 * Shows a modal prompt that either waits for the user to click Continue or counts down a set
 * number of seconds, and returns OK or Cancel to its caller. The caller picks the mode through the
 * constructor and sets StabilizationTime and the prompt text before the form loads. In countdown
 * mode, Load hides Continue and starts a one-second timer, and each tick lowers the count and
 * shows it as mm:ss.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using LARSII.Language;

namespace LARSII.Modules
{
	/// <summary>
	/// Summary description for WCPRepeatabilityPrompt.
	/// </summary>
	public class InternalRepeatabilityPrompt : XtraForm
	{
		#region class variables
        private DevExpress.XtraEditors.LabelControl wcpCountdown;
        private System.Windows.Forms.Button buttonContinue;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label myPrompt;
        private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// False with the parameterless constructor. The countdown label then stays hidden, the
		/// timer is not started on Load and the user closes the dialog with Continue.
		/// </summary>
		private bool countdownMode;

		/// <summary>
		/// Seconds left. It must be set before the form loads.
		/// </summary>
		private int stabilizationTimeInSeconds; 

		#endregion class variables

        private System.ComponentModel.IContainer components;

		#region Properties 
		public int StabilizationTime
		{
			get 
			{
				return stabilizationTimeInSeconds;
			}
			set 
			{
				stabilizationTimeInSeconds = value;
			}
		}

		#endregion Properties

        #region methods

		public InternalRepeatabilityPrompt()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Load reads the flag stored here to decide between the two modes.
        /// </summary>
        public InternalRepeatabilityPrompt(bool countdownMode)
        {
            this.countdownMode = countdownMode;
	
			InitializeComponent();
        }

		#region eventhandlers
		private void ButtonContinue_Click ( object sender, EventArgs e )
		{
			// A time of zero ends the dialog at once with OK and starts no timer.
			if ( StabilizationTime == 0 ) 
			{
                DialogResult = DialogResult.OK;
				Close();
				return;
			}
			timer1.Start();
		}

		private void ButtonCancel_Click ( object sender, EventArgs e )
		{
			// Cancel works at any point, including mid-countdown, and hands DialogResult.Cancel
			// back to the caller.
			DialogResult = DialogResult.Cancel;
			Close();
		}


		/// <summary>
		/// The count drops before it is shown, so 90 shows 01:29 on the first tick. The dialog
		/// closes with OK only when the count reaches exactly zero, so it must start at 1 or more.
		/// </summary>
		private void Timer1_Tick(object sender, EventArgs e)
		{
			if ( countdownMode )
			{
				stabilizationTimeInSeconds--;

				// For 125 seconds this gives 2 and 5, which the format pads to 02:05.
				int minute = stabilizationTimeInSeconds / 60;
				int second = stabilizationTimeInSeconds % 60;

				wcpCountdown.Text = String.Format("{0:00}:{1:00}", minute, second);

                if (stabilizationTimeInSeconds == 0)
                {
                    // The timer is stopped before closing so that no later tick runs against the
                    // closed form.
                    timer1.Stop();
                    DialogResult = DialogResult.OK;
                    Close();
                }
			}
		}

		#endregion eventhandlers

		/// <summary>
		/// Replaces the designer's default instruction text, so it must be called before the dialog
		/// is shown.
		/// </summary>
		public void SetPrompt(string prompt)
		{
			myPrompt.Text = prompt;
		}

		#endregion methods

		private void InternalRepeatabilityPrompt_Load(object sender, EventArgs e)
		{
			if(countdownMode)
			{
				wcpCountdown.Visible = true;
				buttonContinue.Visible = false;
				// One tick per second. The Windows Forms timer ticks on the UI thread, so the tick
				// handler can close the form.
				timer1.Interval = 1000;
				timer1.Start();
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wcpCountdown = new DevExpress.XtraEditors.LabelControl();
            this.buttonContinue = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.myPrompt = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // wcpCountdown
            // 
            this.wcpCountdown.Appearance.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle.Bold)),
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wcpCountdown.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcpCountdown.Appearance.Options.UseFont = true;
            this.wcpCountdown.Appearance.Options.UseForeColor = true;
            this.wcpCountdown.Appearance.Options.UseTextOptions = true;
            this.wcpCountdown.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.wcpCountdown.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.wcpCountdown.Location = new System.Drawing.Point(144, 73);
            this.wcpCountdown.Name = "wcpCountdown";
            this.wcpCountdown.Size = new System.Drawing.Size(111, 26);
            this.wcpCountdown.TabIndex = 50;
            this.wcpCountdown.Text = "0:00";
            this.wcpCountdown.Visible = false;
            // 
            // buttonContinue
            // 
            this.buttonContinue.Location = new System.Drawing.Point(83, 124);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.Size = new System.Drawing.Size(75, 23);
            this.buttonContinue.TabIndex = 49;
            this.buttonContinue.Text = "Continue";
            this.buttonContinue.UseVisualStyleBackColor = true;
            this.buttonContinue.Click += new System.EventHandler(this.ButtonContinue_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(164, 124);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 48;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // myPrompt
            // 
            this.myPrompt.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.myPrompt.ForeColor = System.Drawing.Color.SteelBlue;
            this.myPrompt.Location = new System.Drawing.Point(9, 31);
            this.myPrompt.Name = "myPrompt";
            this.myPrompt.Size = new System.Drawing.Size(385, 52);
            this.myPrompt.TabIndex = 47;
            this.myPrompt.Text = "Remove test weight, load it again and click \"Continue\"";
            // 
            // InternalRepeatabilityPrompt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 160);
            this.ControlBox = false;
            this.Controls.Add(this.wcpCountdown);
            this.Controls.Add(this.buttonContinue);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.myPrompt);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InternalRepeatabilityPrompt";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "InternalRepeatabilityPrompt";
            this.Load += new System.EventHandler(this.InternalRepeatabilityPrompt_Load);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
