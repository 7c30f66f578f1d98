/*
 * Runs a screen that guides an inclination sensor adjustment through a device service. On load it
 * starts the service and runs it. Every service notification replaces adjustmentResult, and
 * replies and final states call Display, which maps the reported InclinometerState onto the mode
 * and state texts, which buttons are enabled, the sensor picture and whether that picture blinks.
 * Adjust, Next and the Illumination radio group send commands back through Activity, and the
 * designer's 500 ms timer alternates the picture with an empty frame while blinking is on. On
 * closing, Close turns the last result into a final adjustment state and reports it once Adjust
 * has been clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LARSII.Language;
using LARSII.Properties;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Adjustment;

using PRIRONOR.DevicePackage.Devices;



namespace LARSII.Modules
{
	public partial class InclinationSensor : LarsModuleBase, ISupportQueryCanCloseModule
	{
		/// <summary>
		/// Read by Timer1_Tick on every tick; only Blink sets it.
		/// </summary>
		private bool blinking = false;
		/// <summary>
		/// The frame Timer1_Tick puts back on alternate ticks while blinking.
		/// </summary>
		private Image lastImage = null;
		/// <summary>
		/// Tells Timer1_Tick which half of the blink cycle is showing: true means the empty frame
		/// is up and lastImage comes next.
		/// </summary>
		private bool usingEmptyImage = false;

        /// <summary>
        /// Null until the first service notification, then replaced by each one. The "as" cast
        /// gives null when the data is of another type, and Close then takes its synthesizing
        /// branch.
        /// </summary>
        private InclinationSensorAdjustmentResult adjustmentResult = null;
        /// <summary>
        /// Set only by AdjustButton_Click. Close writes to the service report only when this is
        /// true, so a screen opened and closed without Adjust reports nothing.
        /// </summary>
        private bool adjustStarted = false;
		
		#region Constructor / Destructor

		public InclinationSensor()
		{
			InitializeComponent();

            // The designer gives buttonCancel no Click handler; it is handed to the base class
            // here instead.
            CancelButton = buttonCancel;
		}
		#endregion

		#region Public methods
		public bool QueryCanClose()
		{
			ActivityResult ar = new ActivityResult();
            // ar.Data is read right after Execute, so the call must have filled it by then; a null
            // or non-bool value would make the cast throw. When the state is false the method
            // returns true without asking.
            Activity.Execute(PRIRONOR.DevicePackage.Kernel.DevicePackageFunction.GetState, 1, ar);
            if ((bool)ar.Data)
            {
                DialogResult dr = XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_INCLINO_ABORT"), LanguageHelper.LarsII, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				// Only Yes sends Abort and lets the module close. No or Cancel keeps the module
				// open.
				if (dr != DialogResult.Yes)
				{
					return false;
				}
                // Abort is sent only after the user answers Yes, just before closing is allowed.
                Activity.Execute(PRIRONOR.DevicePackage.Kernel.DevicePackageFunction.Abort, null);
			}
			return true;
		}

		public override void Close(ModuleCloseMethod method)
		{
            // Three paths: an existing result may be rewritten and then reported; a missing result
            // is synthesized as Cancelled; either is reported only if Adjust was clicked. Example:
            // State Started, InclinometerState NotLevel, Cancel pressed gives State Cancelled and
            // method Ok.
            if (adjustmentResult != null)
            {
                // Only states -2 and -1 are rewritten. A result ending levelled or
                // FinishedSuccessfully becomes 7, or -11 on Cancel. Any other measured state
                // becomes -11 and the close is treated as Ok.
                if (adjustmentResult.State == (int)AdjustmentStates.None || adjustmentResult.State == (int)AdjustmentStates.Started)
                {
                    if (adjustmentResult.InclinometerState == InclinometerState.FinishedSuccessfully || adjustmentResult.InclinometerState == InclinometerState.Normal_Levelled)
                    {
                        if (method == ModuleCloseMethod.Cancel)
                        {
                            adjustmentResult.State = (int)AdjustmentStates.Cancelled;
                        }
                        else
                        {
                            adjustmentResult.State = (int)AdjustmentStates.Completed;
                        }
                    }
                    else if (adjustmentResult.InclinometerState != InclinometerState.NotMeasured)
                    {
                        // Classified as Success yet it was aborted by the user, so it should be Not Necessary at any case
                        adjustmentResult.State = (int)AdjustmentStates.Cancelled;
                        // The changed method is what base.Close receives at the end.
                        method = ModuleCloseMethod.Ok;
                    }
                }

                // A result still in State None is never reported, even after Adjust.
                if (adjustmentResult.State != (int)AdjustmentStates.None && adjustStarted == true)
                {
                    DataItem di = new PRIRONOR.DevicePackage.Kernel.DataItem(PRIRONOR.DevicePackage.Kernel.DataID.InclinationSensorAdjustmentResult, adjustmentResult, DataItemState.Finished);
                    ServiceReport.Instance.Update(di);
                }
            }
            else
            {
                // No result arrived from the service, so an inclinometer result marked Cancelled
                // stands in for the report.
                adjustmentResult = new InclinationSensorAdjustmentResult();
                adjustmentResult.AdjustmentType = AdjustmentTypes.Inclinometer;
                adjustmentResult.State = (int)AdjustmentStates.Cancelled;

                if (adjustStarted == true)
                {
                    DataItem di = new PRIRONOR.DevicePackage.Kernel.DataItem(PRIRONOR.DevicePackage.Kernel.DataID.InclinationSensorAdjustmentResult, adjustmentResult, DataItemState.Finished);
                    ServiceReport.Instance.Update(di);
                }
            }

			base.Close(method);
		}

		protected override void OnCancelButtonClick(object sender, EventArgs e)
		{
			// Close runs only when QueryCanClose agrees, so a running adjustment is aborted or
			// kept before any result is rewritten.
			if(QueryCanClose())
				Close(ModuleCloseMethod.Cancel);
		}
        #endregion

		#region Private Methods

		/// <summary>
		/// The image set just before this call is kept and saved as the frame to blink, even while
		/// already blinking.
		/// </summary>
		private void Blink(bool blink)
		{
			if (blink == true)
			{
				this.timer1.Enabled = true;
				// Whatever Display just assigned becomes the frame to restore.
				this.lastImage = this.mIDB.Image;
			}
			else
			{
				this.timer1.Enabled = false;
                this.lastImage = null;
			}
			// Resetting this makes the next tick show the empty frame first: with false,
			// Timer1_Tick sets Inclination_Empty and flips it to true.
			this.usingEmptyImage = false;
			this.blinking = blink;
		}

        private void ShowLight()
        {
            // mStBmLight is the larger picture placed behind mIDB.
            this.mStBmLight.Visible = true;
        }

        private void HideLight()
        {
            this.mStBmLight.Visible = false;
        }

		private void Display()
		{
            // Reads adjustmentResult without a null check, so it must run only after a
            // notification has set it.
            switch (this.adjustmentResult.InclinometerState)
			{
                case InclinometerState.NotMeasured:                        // 0.	-- Breitensensor ist nicht gmessen und nicht eingeschaltet
                    // Dont stop adjusting in this case. Change the icon when having selected "On" or "Off"
                    if (this.adjustmentResult.Function == InclinometerFunction.TurnOn)
                    {
                        this.ShowLight();
                        // These early returns leave texts, buttons and mIDB untouched and skip the
                        // empty-image fallback at the end.
                        return;
                    }
                    else if (this.adjustmentResult.Function == InclinometerFunction.TurnOff)
                    {
                        this.HideLight();
                        return;
                    }
                    else
                    {
                        this.mStStrMode.Text = string.Empty;
                        this.mEdStrState.Text = string.Empty;
                        this.mBnNext.Enabled = false;
                        this.mBnAdjust.Enabled = false;
                        mIDB.Image = Resources.Inclination_Empty;
						this.Blink(false);
                    }
					break;

				case InclinometerState.Normal_Levelled:                   // 1.	Breitensensor ist gmessen und eingeschaltet und nicht angehoben
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_NORMAL_MODE");
					this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_INCLINO_OK_LEVELLED");
                    this.mBnNext.Enabled = false;
                    this.mBnAdjust.Enabled = true;
                    mIDB.Image = Resources.Inclination_Center;
					this.Blink(false);
                    // A fixed English literal, not a caption; it stays until TranslateControls or
                    // AdjustButton_Click sets the caption again.
                    this.buttonCancel.Text = "Close";
					break;

				case InclinometerState.NotLevel:                          // 2.	- Breitensensor ist gmessen und eingeschaltet und angehoben
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_NORMAL_MODE");
					this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_INCLINO_OK_NOTLEVELLED");
                    this.mBnNext.Enabled = false;
                    this.mBnAdjust.Enabled = true;
                    mIDB.Image = Resources.Inclination_Inclined;
					this.Blink(false);
					break;

				case InclinometerState.Measure:							// 3.	-- Messung läuft
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_NORMAL_MODE");
					this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_ST_WAIT");
					this.mBnNext.Enabled = false;
					this.mBnAdjust.Enabled = false;
					mIDB.Image = Resources.Inclination_Wait;
					this.Blink(false);
					break;

				case InclinometerState.Error:                             // 4. -- Breitensensor ist nicht ordentlich am Gerät angeschlossen
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_NORMAL_MODE");
					this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_INCLINO_NOTOK_ERROR");
					this.mBnNext.Enabled = false;
					this.mBnAdjust.Enabled = true;
					mIDB.Image = Resources.Inclination_Error;
					this.Blink(false);
                    // Error and Input lock both illumination choices; only the Level2 case enables
                    // them again.
                    this.mRdGrpIllumination.Properties.Items[0].Value = false;
                    this.mRdGrpIllumination.Properties.Items[0].Enabled = false;
                    this.mRdGrpIllumination.Properties.Items[1].Value = true;
                    this.mRdGrpIllumination.Properties.Items[1].Enabled = false;
					break;

                case InclinometerState.Input:
                    this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_ADJUST_MODE");
                    this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_ST_WAIT");
                    this.mBnNext.Enabled = false;
                    this.mBnAdjust.Enabled = false;
                    mIDB.Image = Resources.Inclination_Wait;
                    this.Blink(false);
                    this.mRdGrpIllumination.Properties.Items[0].Value = false;
                    this.mRdGrpIllumination.Properties.Items[0].Enabled = false;
                    this.mRdGrpIllumination.Properties.Items[1].Value = true;
                    this.mRdGrpIllumination.Properties.Items[1].Enabled = false;
                    break;

				case InclinometerState.InputLog:
				case InclinometerState.InputElog:					// 6./7. – Breitensensor wird abgeglichen (5% - Messung)
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_ADJUST_MODE");
					this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_ST_WAIT");
					this.mBnNext.Enabled = false;
					this.mBnAdjust.Enabled = false;
					mIDB.Image = Resources.Inclination_Wait;
					this.Blink(false);
					// The light is shown here without changing the radio group's selection.
					this.ShowLight();
					break;

				case InclinometerState.Balance:					// 8. -- Breitensensor wird ausbalanciert
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_ADJUST_MODE");
                    this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_INCLINE_BALANCE");
					this.mBnNext.Enabled = true;
					this.mBnAdjust.Enabled = false;

					// When Display runs again while blinking, Blink saves the frame set here
					// as the one to blink.
					if (this.mIDB.Image != Resources.Inclination_RearRight)
					{
						mIDB.Image = Resources.Inclination_RearRight;
					}
					else
					{
						mIDB.Image = Resources.Inclination_Empty;
					}

					this.Blink(true);
					break;

				case InclinometerState.BalanceN:					// 9. - Ausbalanciert
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_ADJUST_MODE");
					this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_ST_WAIT");
					this.mBnNext.Enabled = false;
					this.mBnAdjust.Enabled = false;
					mIDB.Image = Resources.Inclination_Wait;
					this.Blink(false);
					break;

				case InclinometerState.BalanceFinished:			// 10.	 -- Breitensensor wird waagerecht gestellt
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_ADJUST_MODE");
					this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_LEVEL_BALANCE");
					this.mBnNext.Enabled = true;
					this.mBnAdjust.Enabled = false;
					
					// Same toggle as the Balance case, using Inclination_Center as the frame.
					if (this.mIDB.Image != Resources.Inclination_Center)
					{
						mIDB.Image = Resources.Inclination_Center;
					}
					else
					{
						mIDB.Image = Resources.Inclination_Empty;
					}

					this.Blink(true);
					break;


				case InclinometerState.Level4:						// 11.	-- Breitensensor wird waagerecht gestellt (in Waage)
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_ADJUST_MODE");
					this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_ST_WAIT");
					this.mBnNext.Enabled = false;
					this.mBnAdjust.Enabled = false;
					mIDB.Image = Resources.Inclination_Wait;
					this.Blink(false);
					break;


				case InclinometerState.Level2:						// 12.	 -- Messung auf Zwischeninterval
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_ADJUST_MODE");
					this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_ST_WAIT");
					this.mBnNext.Enabled = false;
					this.mBnAdjust.Enabled = false;
					mIDB.Image = Resources.Inclination_Wait;
					this.Blink(false);
                    this.mRdGrpIllumination.Properties.Items[0].Enabled = true;
                    this.mRdGrpIllumination.Properties.Items[1].Enabled = true;

					this.HideLight();
					break;

				case InclinometerState.FinishedSuccessfully:				// 13.	-- es stimmt alles, Messevorgang super abgeschlossen
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_ADJUST_MODE");
					this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_FINISHED_SUCC");
					this.mBnNext.Enabled = false;
					this.mBnAdjust.Enabled = true;
					mIDB.Image = Resources.Inclination_Success;
					this.Blink(false);
					break;

				case InclinometerState.FinishedUnsuccessfully:			// 14.	-- Messung nicht erfolgreich
					this.mStStrMode.Text = LanguageHelper.GetCaption("IDS_ADJUST_MODE");
					this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_FINISHED_NO_SUCC");
					// After a failed adjustment both Next and Adjust stay available.
					this.mBnNext.Enabled = true;
					this.mBnAdjust.Enabled = true;
					mIDB.Image = Resources.Inclination_Error;
					this.Blink(false);
					break;
			}
			
			// Cases that set no picture, or a state this switch does not list, still end with the
			// empty frame instead of no picture.
			if(mIDB.Image == null)
			{
				mIDB.Image = Resources.Inclination_Empty;
			}
		}
		#endregion


		#region OnServiceNotification
		protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
		{
            // Replaced before the switch, so Display and the error handling below always read this
            // notification's data.
            this.adjustmentResult = e.Result.Data as InclinationSensorAdjustmentResult;

            ActivityEventState typeOfNotification = e.Result.State;

            switch (typeOfNotification)
            {
                case ActivityEventState.Started:
                    mIDB.Image = Resources.Inclination_Wait;
                    // Clearing the selection raises the change handler, but index -1 matches
                    // neither branch there, so no command is sent.
                    mRdGrpIllumination.SelectedIndex = -1;
                    this.mEdStrState.Text = LanguageHelper.GetCaption("IDS_ST_WAIT");
                    break;

                
                case ActivityEventState.Replied:
                    // Display runs before the error checks, so the screen shows the reported state
                    // even when a message box follows.
                    this.Display();

                    switch (e.Result.Error)
                    {
                        case DevicePackageError.InclinoSensorNotConnected:
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDS_NO_INCLINO_SENSOR"), LanguageHelper.LarsII);

                            // Close leaves Failed as it is, because it rewrites only None and
                            // Started; the result is reported only if Adjust was clicked.
                            this.adjustmentResult.State = (int)AdjustmentStates.Failed;
                            this.Close( ModuleCloseMethod.Cancel);
                            break;
                        case DevicePackageError.InclinoSensorAdjusterrCmd:
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_INCLINO_ADJUST_ERROR"), LanguageHelper.LarsII);
                            break;
                        case DevicePackageError.DeviceUnrecognizedRespose:
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("mSTUnknownErr"), LanguageHelper.LarsII);
                            break;
                        default:
                            // Errors not handled here go to the base class.
                            base.OnServiceNotification(sender, e);
                            break;
                    }
                    
                    break;
                // The service reports its failures (a step or the adjustment that failed) as Failed.
                case ActivityEventState.Failed:
                case ActivityEventState.Finished:
                    // Failed and Finished share one rendering; only a successful finish renames
                    // Cancel to Close.
                    this.Display();

                    if (this.adjustmentResult.InclinometerState == InclinometerState.FinishedSuccessfully)
                    {
                        this.buttonCancel.Text = "Close";
                    }

                    break;
            }

			// Every notification is reported as handled, whatever its state or error.
			return true;
		}
       
		#endregion

		#region Event handling
		private void InclinationSensor_Load(object sender, EventArgs e)
		{
			this.Initialize();
			// The light stays hidden until a reply or an illumination choice shows it.
			this.HideLight();
			// The service's first Execute starts polling the sensor's state while the screen is open.
			this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.InclinationSensorAdjustment);
			this.Activity.Execute();
		}

		private void RadioGroup2_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Index 0 is Off and 1 is On, as the designer adds them; any other index sends
            // nothing.
            if (this.mRdGrpIllumination.SelectedIndex == 0 )
            {
                this.HideLight();
                Activity.Execute(PRIRONOR.DevicePackage.Kernel.DevicePackageFunction.UseInclinoSensor, InclinometerFunction.TurnOff);
            }

            if (this.mRdGrpIllumination.SelectedIndex == 1 )
            {
                this.ShowLight();
                Activity.Execute(PRIRONOR.DevicePackage.Kernel.DevicePackageFunction.UseInclinoSensor, InclinometerFunction.TurnOn);
            }
		}

		private void AdjustButton_Click(object sender, EventArgs e)
		{
            ActivityResult ar = new ActivityResult();
            // Set before any check, so Close reports even when the prompts below stop the
            // adjustment.
            adjustStarted = true; // an adjustment it's always counted once we clic on ADJUST!
            // Argument 0 here, where QueryCanClose passes 1; a false answer leads to the warnings
            // below.
            Activity.Execute(DevicePackageFunction.GetState, 0, ar);
			if (!(bool)ar.Data)
            {
                string caption = string.Empty;

                // Only these three platforms check the programming code; on others a false state
                // goes straight to the Yes/No/Cancel prompt.
                if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.Ufo1 ||
                    DeviceManager.Instance.CurrentDevice.Platform == Platforms.Ufo2 ||
                    DeviceManager.Instance.CurrentDevice.Platform == Platforms.R32)
                {
                    // A null programming code becomes an empty string, so StartsWith is false and
                    // the general prompt follows.
                    string progCode = (DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ProgrammingCode).Data ?? string.Empty).ToString();
                    if(progCode.StartsWith("MP.004"))
                    {
                        caption = LanguageHelper.GetCaption("IDP_INCLINO_SW_ERROR_MSTS");
                        XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_INCLINO_SW_ERROR_MSTS"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        // This path closes the screen as Cancel with no prompt to continue.
                        Close(ModuleCloseMethod.Cancel);
                        return;
                    }
                }

				DialogResult dr = XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_INCLINO_SW_ERROR"), LanguageHelper.LarsII, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				// No and Cancel both return without sending the balance command.
				if (dr != DialogResult.Yes)
                    return;
            }

            // Restores the localized caption, replacing the "Close" literal that Display or a
            // finished notification may have set.
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
            // Starts the manual balance; the service then reports the following states, which
            // Display renders.
            Activity.Execute(DevicePackageFunction.UseInclinoSensor, InclinometerFunction.DisplayBalanceManual);
		}

		private void Timer1_Tick(object sender, EventArgs e)
		{
			// Ticks while not blinking do nothing; Blink(false) also stops the timer.
			if (this.blinking == true)
			{
				if (this.usingEmptyImage == true)
				{
					// With the 500 ms interval, the saved frame and the empty frame each show for
					// one tick, a full cycle taking one second.
					this.mIDB.Image = this.lastImage;
					this.usingEmptyImage = false;
				}
				else
				{
					this.mIDB.Image = Resources.Inclination_Empty;
					this.usingEmptyImage = true;
				}
			}
		}

		private void NextButton_Click(object sender, EventArgs e)
		{
			// Next is enabled only in the Balance, BalanceFinished and FinishedUnsuccessfully
			// states, so this advances the balance step from there.
			Activity.Execute(DevicePackageFunction.InclinationSensorBalanceNext);
		}
        #endregion

        #region Translation
        protected override void TranslateControls()
        {
			// Each control gets its caption by the same key name, except the Next and Cancel
			// buttons.
			this.mGrpIllumination.Text		= LanguageHelper.GetCaption("mGrpIllumination");
			this.mStStrMode.Text				= LanguageHelper.GetCaption("mStStrMode");
			this.mBnNext.Text					= LanguageHelper.GetCaption("buttonNext");
			this.mBnAdjust.Text				= LanguageHelper.GetCaption("mBnAdjust");
			// This also overwrites any "Close" text set by Display.
			this.buttonCancel.Text				= LanguageHelper.GetCaption("buttonCancel");
        }
        #endregion
    }
}
