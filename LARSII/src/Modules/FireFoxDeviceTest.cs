/*
 * Runs one device test, chosen by a mode string, through the device package service and reports
 * how it ended. The constructor stores the mode, and the form's Load event calls Initialize, which
 * starts the service and asks it to run the matching test. The service then reports progress
 * through OnServiceNotification. While the test is in progress, the buttons are disabled and a
 * timer makes the prompt label blink. When the test completes or fails with an external-process
 * error, the code shows a message, records the mode in the Service Report, and closes the module.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using LARSII.Language;
using PRIRONOR.Lars.Core;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.Tests;
using DevExpress.XtraWizard;
using WelcomeWizardPage = DevExpress.XtraWizard.WelcomeWizardPage;

namespace LARSII.Modules
{
	/// <summary>
	/// Summary description for FireFoxDeviceTest.
	/// </summary>
	public class FireFoxDeviceTest : LarsModuleBase
	{
        /// <summary>
        /// Owns timer1, which is created with this container, so disposing it also disposes the
        /// timer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.LabelControl deviceTestPrompt;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Selects the test in Initialize and the message in OnServiceNotification; only the five
        /// strings matched in those switches have any effect.
        /// </summary>
        private string mode;
        /// <summary>
        /// True while the prompt is showing its alternate green colour; Timer1_Tick flips it and
        /// the end states reset it to false.
        /// </summary>
        private bool highlight;

		public FireFoxDeviceTest(string mode)
		{

			// This call is required by the Windows Form Designer.
			this.InitializeComponent();

			// The mode must be set here, before Load runs Initialize, because Initialize switches
			// on it.
			this.highlight = false; 
			this.mode = mode;
			this.CancelButton = this.buttonCancel;
			this.OKButton = this.buttonOK;
		}

		/// <summary>
		/// Returns false only when the base initialization fails. An unmatched mode still returns
		/// true but starts no test, so no notification ever arrives.
		/// </summary>
		public override bool Initialize()
		{
			if (!base.Initialize())
				return false;

			// get the service interface
			this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.DevicePackage);

			switch (this.mode)
			{
				case "touchCalibration":
					this.Activity.Execute(DevicePackageFunction.TestsService, (int)FFProcess.TouchCalibration);	// start the Touch Screen Calibration test
					break;

				case "buzzerTest":
					this.Activity.Execute(DevicePackageFunction.TestsService, (int)FFProcess.BuzzerTest); // start the Buzzer test				
					break;

				case "screenTest":
					this.Activity.Execute(DevicePackageFunction.TestsService, (int)FFProcess.ScreenTest);	// start the Screen test
					break;

				case "backlightTest":
					this.Activity.Execute(DevicePackageFunction.TestsService, (int)FFProcess.BacklightTest);		// start the Backlight test
					break;

				case "massStorageTest":
					this.Activity.Execute(DevicePackageFunction.TestsService, (int)FFProcess.MassStorageTest);	// start the Mass Storage device test
					break;
			}
			// The timer is set to one second but stays stopped until the service reports
			// InProgress.
			this.timer1.Interval = 1000;
			this.timer1.Stop();
			return true;
		}

		/// <summary>
		/// Returns true for every state except an Abort or Failed whose error is not
		/// ExternalProcessFailure; those are passed to the base handler and its result is returned.
		/// </summary>
		protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
		{
            var testResult = e.Result.Data;

			string test = "";

			switch (e.Result.State)
			{
				// The buttons are disabled so the user cannot close the module while the test
				// runs; both end paths below close the module themselves.
				case ActivityEventState.InProgress:
					this.buttonCancel.Enabled = false;
					this.buttonOK.Enabled = false;
					this.timer1.Start();
					break;

				// The blinking is stopped and the label is restored to SteelBlue before the
				// message box blocks the UI.
				case ActivityEventState.Completed:
					this.highlight = false;
					this.deviceTestPrompt.Appearance.ForeColor = Color.SteelBlue;
					this.timer1.Stop();
					
					switch (mode)
					{
						case "touchCalibration":
							test = LanguageHelper.GetCaption("IDS_MSG_TOUCHCALSUCCESS");
							break;

						case "buzzerTest":
							test = LanguageHelper.GetCaption("IDS_MSG_BUZZERTESTSUCCESS");
							break;

						case "screenTest":
							test = LanguageHelper.GetCaption("IDS_MSG_SCREENTESTSUCCESS");
							break;

						case "backlightTest":
							test = LanguageHelper.GetCaption("IDS_MSG_BACKLIGHTTESTSUCCESS");
							break;

						case "massStorageTest":
							test = LanguageHelper.GetCaption("IDS_MSG_MASSSTORAGETESTSUCCESS");
							break;
					}
					// If the mode matched no case above, the message text is empty.
					XtraMessageBox.Show(test, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					// The Service Report receives the mode with no error set, which marks the test
					// as executed successfully.
					DataItem completed = new DataItem(DataID.FFTestExecuted, this.mode);
					ServiceReport.Instance.Update(completed);		// update the Service Report with the test results

					this.Close(ModuleCloseMethod.Ok);
					break;

				case ActivityEventState.Abort:
				case ActivityEventState.Failed:
					this.highlight = false;
					this.deviceTestPrompt.Appearance.ForeColor = Color.SteelBlue;
					this.timer1.Stop();

					// Only external-process failures are handled here. Any other error goes to the
					// base handler, skipping the report update and the Close below.
					if (e.Result.Error == DevicePackageError.ExternalProcessFailure)
					{
						switch (this.mode)
						{
							case "touchCalibration":
								// CustomError 1 means the process was terminated, 2 means the user
								// failed the test, and 3 means a timeout; any other value leaves
								// the message empty.
								switch (e.Result.CustomError)
								{
									case 1:		// process terminated
										test = LanguageHelper.GetCaption("IDS_MSG_PROCESSTERMINATED");
										break;

									case 2:		// failed by the user
										// For a user failure, the message joins the generic text
										// and a test-specific reason with a blank line between
										// them.
										test = LanguageHelper.GetCaption("IDS_MSG_TESTFAILEDBYUSER") + "\n\n" + LanguageHelper.GetCaption("IDS_MSG_TOUCHCALFAIL");
										break;

									case 3:		// time out
										test = LanguageHelper.GetCaption("msgTOverTimeout");
										break;
								}
								break;

							case "buzzerTest":
								switch (e.Result.CustomError)
								{
									case 1:		// process terminated
										test = LanguageHelper.GetCaption("IDS_MSG_PROCESSTERMINATED");
										break;

									case 2:		// failed by the user
										test = LanguageHelper.GetCaption("IDS_MSG_TESTFAILEDBYUSER") + "\n\n" + LanguageHelper.GetCaption("IDS_MSG_BUZZERDEFECT");
										break;

									case 3:		// time out
										test = LanguageHelper.GetCaption("msgTOverTimeout");
										break;
								}
								break;

							case "screenTest":
								switch (e.Result.CustomError)
								{
									case 1:		// process terminated
										test = LanguageHelper.GetCaption("IDS_MSG_PROCESSTERMINATED");
										break;

									case 2:		// failed by the user
										test = LanguageHelper.GetCaption("IDS_MSG_TESTFAILEDBYUSER") + "\n\n" + LanguageHelper.GetCaption("ID_MSG_IMGNOTDISPLAYEDCORRECTLY");
										break;

									case 3:		// time out
										test = LanguageHelper.GetCaption("msgTOverTimeout");
										break;
								}
								break;

							case "backlightTest":
								switch (e.Result.CustomError)
								{
									case 1:		// process terminated
										test = LanguageHelper.GetCaption("IDS_MSG_PROCESSTERMINATED");
										break;

									case 2:		// failed by the user
										test = LanguageHelper.GetCaption("IDS_MSG_TESTFAILEDBYUSER") + "\n\n" + LanguageHelper.GetCaption("IDS_MSG_BRIGHTNESSNOTCORRECT");
										break;

									case 3:		// time out
										test = LanguageHelper.GetCaption("msgTOverTimeout");
										break;
								}
								break;

							case "massStorageTest":
								switch (e.Result.CustomError)
								{
									case 1:		// process terminated
										test = LanguageHelper.GetCaption("IDS_MSG_PROCESSTERMINATED");
										break;

									case 2:		// failed by the user
										// The mass storage test has no specific reason, so only
										// the generic user-failure text is shown.
										test = LanguageHelper.GetCaption("IDS_MSG_TESTFAILEDBYUSER");
										break;

									case 3:		// time out
										test = LanguageHelper.GetCaption("msgTOverTimeout");
										break;
								}
								break;
						}
						XtraMessageBox.Show(test, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
						return base.OnServiceNotification (sender, e);

					// The failure item has the same ID and mode as the success item; only its
					// Error value tells the Service Report that the test failed.
					DataItem failed = new DataItem(DataID.FFTestExecuted, this.mode);
					failed.Error = DevicePackageError.ExternalProcessFailure;		// keep the failure info - it will be added to the Service Report
					ServiceReport.Instance.Update(failed);		// update the Service Report with the test results

					// Closes with Cancel, where success closes with Ok.
					this.Close(ModuleCloseMethod.Cancel);
					break;
			}

			return true;
		}

		private void FFDeviceTest_Load(object sender, EventArgs e)
		{
			// The return value is ignored, so a failed initialization leaves the form open with no
			// test running.
			this.Initialize();
		}

		/// <summary>
		/// Runs once a second while a test is in progress, switching the prompt between DarkGreen
		/// and SteelBlue, so one full blink takes two seconds.
		/// </summary>
		private void Timer1_Tick(object sender, EventArgs e)
		{
			if(!highlight)
			{
				highlight = true; 
				deviceTestPrompt.Appearance.ForeColor = Color.DarkGreen;
			}
			else
			{
				highlight = false; 
				deviceTestPrompt.Appearance.ForeColor = Color.SteelBlue;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// This also releases timer1, because the timer was registered in this
					// container.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelCommands = new DevExpress.XtraEditors.PanelControl();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.deviceTestPrompt = new DevExpress.XtraEditors.LabelControl();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
			this.panelCommands.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCommands
			// 
			this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
			this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
			this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelCommands.Appearance.Options.UseBackColor = true;
			this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCommands.Controls.Add(this.buttonOK);
			this.panelCommands.Controls.Add(this.buttonCancel);
			this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelCommands.Location = new System.Drawing.Point(0, 0);
			this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
			this.panelCommands.Size = new System.Drawing.Size(101, 219);
			this.panelCommands.TabIndex = 14;
			// 
			// buttonOK
			// 
			this.buttonOK.Image = global::LARSII.Properties.Resources.Passed_16x16;
			this.buttonOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.buttonOK.Location = new System.Drawing.Point(11, 11);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 48);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
			this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.buttonCancel.Location = new System.Drawing.Point(11, 65);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 48);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			// 
			// deviceTestPrompt
			// 
			this.deviceTestPrompt.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.deviceTestPrompt.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.deviceTestPrompt.Appearance.Options.UseFont = true;
			this.deviceTestPrompt.Appearance.Options.UseForeColor = true;
			this.deviceTestPrompt.Appearance.Options.UseTextOptions = true;
			this.deviceTestPrompt.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.deviceTestPrompt.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.deviceTestPrompt.Location = new System.Drawing.Point(161, 65);
			this.deviceTestPrompt.Name = "deviceTestPrompt";
			this.deviceTestPrompt.Size = new System.Drawing.Size(349, 48);
			this.deviceTestPrompt.TabIndex = 15;
			this.deviceTestPrompt.Text = "Please follow the instructions on the device display.";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			// 
			// FireFoxDeviceTest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.deviceTestPrompt);
			this.Controls.Add(this.panelCommands);
			this.Name = "FireFoxDeviceTest";
			this.Size = new System.Drawing.Size(563, 219);
			this.Load += new System.EventHandler(this.FFDeviceTest_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
			this.panelCommands.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
