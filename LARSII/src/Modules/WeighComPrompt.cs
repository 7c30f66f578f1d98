/*
 * A prompt window asks the operator to act and then waits for a stabilization period before it
 * closes with OK; Cancel closes it with Cancel. Clicking Continue first raises
 * ContinueButtonClicked, then either closes at once or starts timer1 to fill the progress bar.
 * Countdown mode starts timer1 at load instead and shows the remaining time as mm:ss. Timer1_Tick
 * serves every mode and picks its branch from countdownMode and the bar style. StabilizationTime,
 * AutoContinue and MarqueeMode are read once ticking begins, so they need to be set before the
 * form is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PRIRONOR.Lars.Core;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using DevExpress.XtraEditors;

namespace LARSII.Modules
{
	public class WeighComPrompt : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Set only by the two-argument constructor, so the one-argument constructor always leaves
		/// it false.
		/// </summary>
		private bool countdownMode;
		/// <summary>
		/// Countdown and marquee ticks decrement this field, so StabilizationTime returns the
		/// remaining seconds once ticking starts.
		/// </summary>
		private int stabilizationTimeInSeconds;

		public PRIRONOR.DevicePackage.Devices.Device DeviceContext { get; set; }
		public bool AutoContinue { get; set; }

		public int StabilizationTime
		{
			get { return stabilizationTimeInSeconds; }
			set { stabilizationTimeInSeconds = value; }
		}

		public int Interval
		{
			// The progress-bar arithmetic assumes the Windows Forms default of 100 ms per tick.
			// Countdown mode overwrites this value with 1000 in Load.
			get { return timer1.Interval; }
			set { timer1.Interval = value; }
		}

		public bool MarqueeMode
		{
			// True switches the bar to marquee and false keeps or restores the block style.
			set { myProgressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; }
		}

		public WeighComPrompt(bool showDoorControls)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			buttonOpenDoor.Visible = showDoorControls;
			buttonCloseDoor.Visible = showDoorControls;
			buttonOpenDoorLeft.Visible = showDoorControls;
			buttonOpenDoorTop.Visible = showDoorControls;

			// On any other platform the left and top door buttons stay hidden, even when door
			// controls are requested.
			if (DeviceManager.Instance.CurrentDevice.Platform != Platforms.Lars_II_Hat_Advance)
			{
				buttonOpenDoorLeft.Visible = false;
				buttonOpenDoorTop.Visible = false;				
			}			
		}

		/// <summary>
		/// Contructor with support for doors and optionally run in numeric countdown mode.
		/// </summary>
		/// <param name="countdownMode">Show a minute countdown instead of the progress bar.</param>
		/// <param name="showDoorControls">Show the open and close door buttons.</param>
		public WeighComPrompt(bool countdownMode, bool showDoorControls)
		{
			this.countdownMode = countdownMode;
			InitializeComponent();

			buttonOpenDoor.Visible = showDoorControls;
			buttonCloseDoor.Visible = showDoorControls;
			// This constructor hides the left and top door buttons on every platform.
			buttonOpenDoorLeft.Visible = false;
			buttonOpenDoorTop.Visible = false;
		}

		private void ButtonContinue_Click(Object sender, EventArgs e)
		{
			// Subscribers run while the form is still open and before any timing starts.
			if (cd != null)
			{
				cd(this, e);
			}

			if (StabilizationTime == 0)
			{
				DialogResult = DialogResult.OK;
				Close();
				return;
			}

			buttonContinue.Enabled = false;
			myProgressBar.Value = 0;
			// For example, StabilizationTime 5 gives Maximum 50, and 50 ticks of 100 ms make 5
			// seconds.
			myProgressBar.Maximum = StabilizationTime * 10; // 100 milliseconds per tick
			timer1.Start();
		}

		private void ButtonCancel_Click(Object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void Timer1_Tick(Object sender, EventArgs e)
		{
			if (countdownMode)
			{
				// if gui counter = 0, close and return to previous activity
				if (stabilizationTimeInSeconds == 0)
				{
					timer1.Stop();
					DialogResult = DialogResult.OK;
					Close();
				}
				
				// Each one-second tick takes one second off and redraws the label, for example 125
				// becomes 124 and shows "02:04".
				stabilizationTimeInSeconds--;

				var minutes = stabilizationTimeInSeconds / 60;
				var seconds = stabilizationTimeInSeconds % 60;


				wcpCountdown.Text = string.Format("{0:00}:{1:00}", minutes, seconds);

				if (stabilizationTimeInSeconds == 0)
				{
					timer1.Stop();
					DialogResult = DialogResult.OK;
					Close();					
				}
			}
			else
			{
				// A marquee bar has no value to advance, so the remaining-time field is
				// decremented once per tick, and the form closes when it reaches zero or below.
				if (myProgressBar.Style == ProgressBarStyle.Marquee)
				{
					stabilizationTimeInSeconds--;

					if (stabilizationTimeInSeconds <= 0)
					{
						timer1.Stop();
						DialogResult = DialogResult.OK;
						Close();
					}
				}
				else
				{
					// The bar is incremented before the comparison, so the form closes on the tick
					// that reaches the Maximum set when timing began.
					if (++myProgressBar.Value == StabilizationTime * 10)
					{
						timer1.Stop();
						DialogResult = DialogResult.OK;
						Close();
					}
				}
			}
		}

		public void SetPrompt(string prompt)
		{
			myPrompt.Text = prompt;
		}

		private void WeighComPrompt_Load(Object sender, EventArgs e)
		{
			SetPromptLocation(this.Owner);
			
			if (countdownMode)
			{
				wcpCountdown.Visible = true;
				myProgressBar.Visible = false;
				buttonContinue.Enabled = false;

				// This replaces whatever Interval the caller set.
				timer1.Interval = 1000; // 1 second intervals
				timer1.Start();
			}
			else
			{
				wcpCountdown.Visible = false;
				myProgressBar.Visible = true;
				buttonContinue.Enabled = true;
				if (AutoContinue)
				{
					buttonContinue.Enabled = false;
					myProgressBar.Value = 0;
					myProgressBar.Maximum = StabilizationTime * 10; // 100 milliseconds per tick
					timer1.Start();
				}
			}
		}

		public delegate void ContinueClickedHandler(object sender, EventArgs e);
		/// <summary>
		/// Backing delegate for the custom event accessors. Dispose walks its invocation list to
		/// detach every subscriber.
		/// </summary>
		private ContinueClickedHandler cd;
		public event ContinueClickedHandler ContinueButtonClicked
		{
			add
			{
				cd = (ContinueClickedHandler)System.Delegate.Combine(cd, value);
			}
			remove
			{
				cd = (ContinueClickedHandler)System.Delegate.Remove(cd, value);
			}
		}

		/// <summary>
		/// Buttons pass 2 for left and 3 for top. What these values mean is decided by the
		/// implementing activity.
		/// </summary>
		private void DoorControlHandler(bool open, int position)
		{
			// Nothing happens if the current activity does not implement ISupportManualDoor.
			if (LarsApplication.Instance.Activity is ISupportManualDoor iSupportManualDoor)
			{
				iSupportManualDoor.SetPositionOfDraftShield(open, position);
			}
		}
		private void DoorControlHandler(bool open)
		{
			if (LarsApplication.Instance.Activity is ISupportManualDoor iSupportManualDoor)
			{
				iSupportManualDoor.SetPositionOfDraftShield(open, true);
			}
		}

		private void ButtonOpenDoor_Click(object sender, EventArgs e)
		{
			DoorControlHandler(true);
		}

		private void ButtonOpenDoorLeft_Click(object sender, EventArgs e)
		{
			DoorControlHandler(true, 2);
		}

		private void ButtonCloseDoor_Click(object sender, EventArgs e)
		{
			DoorControlHandler(false);
		}

		private void ButtonOpenDoorTop_Click(object sender, EventArgs e)
		{
			DoorControlHandler(true, 3);
		}

		/// <summary>
		/// Places the form 50 pixels in from the owner's top-right corner and then pulls it back
		/// inside the primary screen's working area. For example, with the owner at (0,0), owner
		/// width 1000 and form width 400, the result is x = 1000 - 400 - 50 = 550 and y = 50.
		/// </summary>
		public void SetPromptLocation(object owner)
		{
			// A non-MainForm owner fails the cast, and a null owner throws on Location. Both
			// exceptions are swallowed, and the form keeps its designer location of (100,100).
			try
			{
				var ownerForm = (MainForm)owner;

				Point location = ownerForm.Location;
				Size size = ownerForm.Size;

				var pad = 50;

				var x = location.X + size.Width - Size.Width - pad;
				var y = location.Y + pad;

				
				var screen = Screen.PrimaryScreen.WorkingArea;
				if (x + Size.Width > screen.Right)
				{
					x = screen.Right - Size.Width - pad;
				}

				if (y + Size.Height + pad > screen.Bottom)
				{
					y = screen.Bottom - Size.Height - pad;
				}

				var pos = new Point(x, y);

				Location = pos;
			}
			catch
			{
				// form loads in Windows Designer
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

			// Removes each subscriber so no handlers stay attached after disposal.
			if (cd != null)
			{
				foreach (var del in cd.GetInvocationList())
				{
					ContinueButtonClicked -= del as ContinueClickedHandler;
				}
			}

			base.Dispose( disposing );
		}
#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LARSII.Modules.WeighComPrompt));
			this.myPrompt = new System.Windows.Forms.Label();
			this.buttonContinue = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.myProgressBar = new System.Windows.Forms.ProgressBar();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.wcpCountdown = new DevExpress.XtraEditors.LabelControl();
			this.buttonOpenDoorLeft = new System.Windows.Forms.Button();
			this.buttonCloseDoor = new System.Windows.Forms.Button();
			this.buttonOpenDoor = new System.Windows.Forms.Button();
			this.buttonOpenDoorTop = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// myPrompt
			// 
			this.myPrompt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.myPrompt.ForeColor = System.Drawing.Color.SteelBlue;
			this.myPrompt.Location = new System.Drawing.Point(13, 13);
			this.myPrompt.Name = "myPrompt";
			this.myPrompt.Size = new System.Drawing.Size(363, 52);
			this.myPrompt.TabIndex = 0;
			this.myPrompt.Text = "Remove test weight, load it again and click \"Continue\"";
			// 
			// buttonContinue
			// 
			this.buttonContinue.AutoSize = true;
			this.buttonContinue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonContinue.Location = new System.Drawing.Point(127, 106);
			this.buttonContinue.Name = "buttonContinue";
			this.buttonContinue.Size = new System.Drawing.Size(60, 23);
			this.buttonContinue.TabIndex = 1;
			this.buttonContinue.Text = "Continue";
			this.buttonContinue.UseVisualStyleBackColor = true;
			this.buttonContinue.Click += new System.EventHandler(this.ButtonContinue_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonCancel.Location = new System.Drawing.Point(208, 106);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(49, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// myProgressBar
			// 
			this.myProgressBar.Location = new System.Drawing.Point(10, 79);
			this.myProgressBar.Name = "myProgressBar";
			this.myProgressBar.Size = new System.Drawing.Size(366, 10);
			this.myProgressBar.TabIndex = 3;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			// 
			// wcpCountdown
			// 
			this.wcpCountdown.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wcpCountdown.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.wcpCountdown.Appearance.Options.UseFont = true;
			this.wcpCountdown.Appearance.Options.UseForeColor = true;
			this.wcpCountdown.Appearance.Options.UseTextOptions = true;
			this.wcpCountdown.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.wcpCountdown.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.wcpCountdown.Location = new System.Drawing.Point(148, 54);
			this.wcpCountdown.Name = "wcpCountdown";
			this.wcpCountdown.Size = new System.Drawing.Size(111, 26);
			this.wcpCountdown.TabIndex = 46;
			this.wcpCountdown.Text = "0:00";
			// 
			// buttonOpenDoorLeft
			// 
			this.buttonOpenDoorLeft.FlatAppearance.BorderSize = 0;
			this.buttonOpenDoorLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOpenDoorLeft.Image = global::LARSII.Properties.Resources.Test_Door_Open_Right_16x16;
			this.buttonOpenDoorLeft.Location = new System.Drawing.Point(293, 106);
			this.buttonOpenDoorLeft.Name = "buttonOpenDoorLeft";
			this.buttonOpenDoorLeft.Size = new System.Drawing.Size(19, 23);
			this.buttonOpenDoorLeft.TabIndex = 51;
			this.buttonOpenDoorLeft.UseVisualStyleBackColor = true;
			this.buttonOpenDoorLeft.Click += new System.EventHandler(this.ButtonOpenDoorLeft_Click);
			// 
			// buttonCloseDoor
			// 
			this.buttonCloseDoor.FlatAppearance.BorderSize = 0;
			this.buttonCloseDoor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCloseDoor.Image = ((System.Drawing.Image)(resources.GetObject("buttonCloseDoor.Image")));
			this.buttonCloseDoor.Location = new System.Drawing.Point(365, 106);
			this.buttonCloseDoor.Name = "buttonCloseDoor";
			this.buttonCloseDoor.Size = new System.Drawing.Size(16, 23);
			this.buttonCloseDoor.TabIndex = 50;
			this.buttonCloseDoor.UseVisualStyleBackColor = true;
			this.buttonCloseDoor.Click += new System.EventHandler(this.ButtonCloseDoor_Click);
			// 
			// buttonOpenDoor
			// 
			this.buttonOpenDoor.FlatAppearance.BorderSize = 0;
			this.buttonOpenDoor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOpenDoor.Image = ((System.Drawing.Image)(resources.GetObject("buttonOpenDoor.Image")));
			this.buttonOpenDoor.Location = new System.Drawing.Point(343, 106);
			this.buttonOpenDoor.Name = "buttonOpenDoor";
			this.buttonOpenDoor.Size = new System.Drawing.Size(19, 23);
			this.buttonOpenDoor.TabIndex = 49;
			this.buttonOpenDoor.UseVisualStyleBackColor = true;
			this.buttonOpenDoor.Click += new System.EventHandler(this.ButtonOpenDoor_Click);
			// 
			// buttonOpenDoorTop
			// 
			this.buttonOpenDoorTop.FlatAppearance.BorderSize = 0;
			this.buttonOpenDoorTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOpenDoorTop.Image = global::LARSII.Properties.Resources.top_door_16;
			this.buttonOpenDoorTop.Location = new System.Drawing.Point(318, 106);
			this.buttonOpenDoorTop.Name = "buttonOpenDoorTop";
			this.buttonOpenDoorTop.Size = new System.Drawing.Size(19, 23);
			this.buttonOpenDoorTop.TabIndex = 52;
			this.buttonOpenDoorTop.UseVisualStyleBackColor = true;
			this.buttonOpenDoorTop.Click += new System.EventHandler(this.ButtonOpenDoorTop_Click);
			// 
			// WeighComPrompt
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(396, 134);
			this.ControlBox = false;
			this.Controls.Add(this.buttonOpenDoorTop);
			this.Controls.Add(this.buttonOpenDoorLeft);
			this.Controls.Add(this.buttonCloseDoor);
			this.Controls.Add(this.buttonOpenDoor);
			this.Controls.Add(this.wcpCountdown);
			this.Controls.Add(this.myProgressBar);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonContinue);
			this.Controls.Add(this.myPrompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Location = new System.Drawing.Point(100, 100);
			this.Name = "WeighComPrompt";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Lars II - Repeatability ABA";
			this.Load += new System.EventHandler(this.WeighComPrompt_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label myPrompt;
		private System.Windows.Forms.Button buttonContinue;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ProgressBar myProgressBar;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraEditors.LabelControl wcpCountdown;
		private System.Windows.Forms.Button buttonOpenDoor;
		private System.Windows.Forms.Button buttonCloseDoor;
		private System.Windows.Forms.Button buttonOpenDoorLeft;
		private System.Windows.Forms.Button buttonOpenDoorTop;
	}
}
