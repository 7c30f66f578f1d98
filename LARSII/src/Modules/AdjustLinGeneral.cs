/*
 * Drives a general 3-point or 5-point linearization service on the connected device, showing its
 * prompts and a timed status log, and files the calibration result to the service report before
 * the module closes. Initialize starts the service that matches linearizationType and executes it.
 * OnServiceNotification then receives every update, replaces calibrationResult, logs status rows
 * and shows the first word of the device prompt, while the Start and Weights buttons send commands
 * to the same Activity. Cancel and Close go through exitTimer_Tick, which waits for the result's
 * end temperature and level state before posting the report and calling the base Close. In
 * workflow mode, an AutomaticWorkflow error from the 3-point service restarts this module as a
 * 5-point linearization.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes; 
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Adjustment;
using LARSII.Language;

namespace LARSII.Modules
{
	public partial class AdjustLinGeneral : LarsModuleBase
	{
		#region Types and constants
		#endregion

		#region Member variables
		/// <summary>
		/// Replaced on every notification that is not display data, through an "as" cast, so it
		/// becomes null when the data is missing or of another type; the cancel and close paths
		/// test it for null.
		/// </summary>
		protected CalibrationResult calibrationResult = null;
		/// <summary>
		/// Polls during closing with Interval set to reportTimeout, so each tick is 10 ms apart.
		/// </summary>
		private System.Windows.Forms.Timer exitTimer = new System.Windows.Forms.Timer();
		protected LinearizationTypes linearizationType;
		/// <summary>
		/// Kept after an OK from the weights dialog so that the next opening of the dialog starts
		/// from the same values.
		/// </summary>
		private WeightWithDeviation weightAndDeviation = null;
		/// <summary>
		/// Cleared by the first Initiated, Updated or Request notification, so the automatic switch
		/// to 5-point only happens before the 3-point service has reported any progress.
		/// </summary>
		private bool switchToLin5 = true;
		private bool workflowActive;
		/// <summary>
		/// The module title is updated once, on the first progress notification, and then this is
		/// set false.
		/// </summary>
		protected bool changeTitle = true;
		/// <summary>
		/// Restored by Timer1_Tick on every other blink.
		/// </summary>
		private string promptCopy;
		private bool blink = false;        
        /// <summary>
        /// Set once the result has been posted to ServiceReport; Close closes directly when it is
        /// set, and otherwise defers closing to exitTimer.
        /// </summary>
        private bool reportAdded = false;
        private DataItem reportData;
        /// <summary>
        /// Used both as the exitTimer interval in milliseconds and as the step added to
        /// reportTimeoutTotal on each waiting tick.
        /// </summary>
        private int reportTimeout = 10;     // reportTimeout * 30 = 300 msec max timeout for report data
		private int reportTimeoutTotal = 0;
		/// <summary>
		/// Stored by Close and passed to base.Close when exitTimer_Tick finally closes the module.
		/// </summary>
		private ModuleCloseMethod method = ModuleCloseMethod.Ok;
		private bool cancelbuttonclicked = false;
		/// <summary>
		/// False in this class; when true, repeated statuses are not logged again and the
		/// notification data is read as a Rainbow2Result.
		/// </summary>
		protected bool isRainbow2 = false;


		#endregion

		#region Construction and destruction
		/// <summary>
		/// Hands buttonCancel to the base as its CancelButton, so that button's clicks reach
		/// OnCancelButtonClick.
		/// </summary>
		public AdjustLinGeneral(LinearizationTypes linearizationType)
		{
			InitializeComponent();
			this.linearizationType = linearizationType;
			CancelButton = buttonCancel;
		}

		/// <summary>
		/// workflowactive allows the AutomaticWorkflow error to switch a running 3-point
		/// linearization to 5-point.
		/// </summary>
		public AdjustLinGeneral(LinearizationTypes linearizationType, bool workflowactive)
			: this(linearizationType)
		{
			this.workflowActive = workflowactive;
			this.changeTitle = true;
			this.switchToLin5 = true;
		}
		#endregion

		#region Methods
		public AdjustmentTypes Mode
		{
			get;
			set;
		}

		#region Event handling
		/// <summary>
		/// Disabled here; only Initialize or a successful weights entry turn it on again.
		/// </summary>
		protected virtual void StartButton_Click(object sender, EventArgs e)
		{
			buttonStart.Enabled = false;
			// confirm Empty weigh: the 3-point service starts on EnterWeight, the 5-point one on Continue
			Activity.Execute(this.linearizationType == LinearizationTypes.LinearizationGeneral3Pt ? DevicePackageFunction.EnterWeight : DevicePackageFunction.Continue);
		}

        /// <summary>
        /// If the result is not in Confirm state, the running adjustment is cancelled, marked
        /// Canceled and queued for the report; in every case closing is then left to exitTimer.
        /// </summary>
        protected override void OnCancelButtonClick(object sender, EventArgs e)
        {
			if (calibrationResult != null)
			{
				if (calibrationResult.State != AdjustmentState.Complete)
				{
					// On XP2i-family platforms, an unfinished adjustment first shows the localized
					// tare-to-cancel notice.
					if (DeviceManager.Instance.CurrentDevice.Platform == Platforms.XP2i ||
						DeviceManager.Instance.CurrentDevice.Platform == Platforms.XP2iR2 ||
						DeviceManager.Instance.CurrentDevice.Platform == Platforms.XP2iR2 ||
						DeviceManager.Instance.CurrentDevice.Platform == Platforms.XP2i)
					{
						XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_TARETOCANCELCAL"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				if (calibrationResult.State != AdjustmentState.Confirm)
				{
					Activity.As<AdjustmentBase>().CancelAdjustment();
					calibrationResult.State = AdjustmentState.Canceled;
					reportData = new DataItem(DataID.AdjustLinGeneral_CalibrationResult_Value, calibrationResult, DataItemState.Queued);
				}
			}

            exitTimer.Interval = reportTimeout;
            // Removing the handler before adding it keeps a single subscription even when cancel
            // is pressed repeatedly.
            exitTimer.Tick -= new EventHandler(exitTimer_Tick);
            exitTimer.Tick += new EventHandler(exitTimer_Tick);
            exitTimer.Start();
        }

        /// <summary>
        /// With no result, the module closes at once as Cancel. Otherwise it waits until
        /// EndTemperature is set and EndLevelState is known, posts the report once if
        /// StartTemperature is set, and closes with the stored method. While waiting, 10 ms is
        /// added to reportTimeoutTotal per tick: tick 30 gives 300, tick 31 gives 310 &gt; 300, and
        /// from then on EndTemperature is forced to "n/a" and the level state is read from a bare
        /// "ES" command result.
        /// </summary>
        private void exitTimer_Tick(object sender, EventArgs e)
        { 
            if (calibrationResult == null)
            { 
                exitTimer.Tick -= new EventHandler(exitTimer_Tick);
                exitTimer.Stop();

                base.Close(ModuleCloseMethod.Cancel);
                return;
            }

            // wait until ES commands finishes (also check about empty levelstatus) before exiting
            if (calibrationResult.EndTemperature != null && calibrationResult.EndLevelState != LevelSensorState.Unknown)
            {
                if (calibrationResult.StartTemperature != null && !reportAdded)
                {
                    ServiceReport.Instance.Update(reportData);
                    reportAdded = true;
                }

                // The timer is stopped after this call; leaving it running would call Close again
                // on the next tick.
                base.Close(method);

                // stop the timer to stop calling the close-method 
                exitTimer.Tick -= new EventHandler(exitTimer_Tick);
                exitTimer.Stop();
            }
            else
            {
                reportTimeoutTotal += reportTimeout;

                if (reportTimeoutTotal > (reportTimeout * 30))
                {
                    calibrationResult.EndTemperature = "n/a";
                    calibrationResult.ReadLevelSensorStatus(false, new PRIRONOR.DevicePackage.Kernel.CommandResult("ES"));
                }
            }
        }

		/// <summary>
		/// Unless the report was already posted, the adjustment is cancelled, the report item is
		/// prepared and the real close is deferred to exitTimer_Tick. A negative close method marks
		/// the result Canceled, while Ok and other non-negative methods keep its state.
		/// </summary>
		public override void Close(ModuleCloseMethod method)
		{
			this.method = method;
            if (reportAdded == false)
            {
                Activity.As<AdjustmentBase>().CancelAdjustment();
                if (method < 0 && calibrationResult != null)
                {
                    calibrationResult.State = AdjustmentState.Canceled;
                }
                reportData = new DataItem(DataID.AdjustLinGeneral_CalibrationResult_Value, calibrationResult, DataItemState.Queued);
                exitTimer.Interval = reportTimeout;
                exitTimer.Tick -= new EventHandler(exitTimer_Tick);
                exitTimer.Tick += new EventHandler(exitTimer_Tick);
                exitTimer.Start();
            }
            else
				base.Close(method);
		}
        #endregion

        #region Service notification
        /// <summary>
        /// Every branch returns true. Balance display data only updates the big display text and
        /// does not touch calibrationResult.
        /// </summary>
        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
		{
			if (e.Result.Data != null && e.Result.Data.GetType() == typeof(BalanceDisplayData))
			{
				this.algDisplayText.Text = (e.Result.Data as BalanceDisplayData).MainDisplay;
				return true;
			}

			calibrationResult = e.Result.Data as CalibrationResult;
			string status = string.Empty;
            int icon = 0;

			switch (e.Result.State)
			{
			case ActivityEventState.None:
				this.Cursor = Cursors.Default;
				break;

			// Progress states share one path: update the title once, show a wait cursor while no
			// result exists, then log the status and show the prompt.
			case ActivityEventState.Initiated:
			case ActivityEventState.Updated: // the start of the five-point linearization (Linearization5Pt)
			case ActivityEventState.Request:
				switchToLin5 = false;
                if (changeTitle)
                {
                    switch (linearizationType)
                    {
                        case LinearizationTypes.LinearizationGeneral3Pt:
                            ((MainForm)ParentForm).UpdateModuleLabel("{0}: {1};adjustPage;linearization3Pt");
                            break;

                        case LinearizationTypes.LinearizationGeneral5Pt:
                            ((MainForm)ParentForm).UpdateModuleLabel("{0}: {1};adjustPage;linearization5Pt");
                            break;

                        default:
                            ((MainForm)ParentForm).UpdateModuleLabel("{0}: {1};adjustPage;generalLinearization");
                            break;
                    }

                    changeTitle = false;
                }

				if (e.Result.Data == null)
				{
					this.Cursor = Cursors.WaitCursor;
					return true; //CalibrationResult result is not available               
				}

				// For a freshly started adjustment with an empty prompt on the XP6i family, the
				// blink timer starts with a first delay of 1000 ms.
				if (calibrationResult.State == AdjustmentState.Started)
				{
					status = LanguageHelper.GetCaption("IDS_MSG_ADJUSTMENTSTARTED");
                    icon = 1;

					if (calibrationResult.Prompt == string.Empty)
					{
						if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.XP6i || DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.UMTXP6i || DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.UMTXP6c)
						{ 
                            timer1.Interval = 1000;
							timer1.Start();
						}
					}
				}
				
				// This range relies on the ordering of the AdjustmentState values. The previous
				// row gets the check icon, and the status asks to load the weight when
				// AdjustmentWeight > 0 (a prompt "200 g" gives "Load 200 g.") or to unload it
				// otherwise.
				if ((calibrationResult.State >= AdjustmentState.Reset) && (calibrationResult.State <= AdjustmentState.Finished))
				{
					if (calibrationResult.State >= AdjustmentState.Reset && algStatusListView.Items.Count > 0)
						algStatusListView.Items[algStatusListView.Items.Count - 1].ImageIndex = 1;

					if (calibrationResult.AdjustmentWeight > 0)
					{
						status = string.Format("Load {0}.", calibrationResult.Prompt);
						if (DeviceManager.Instance.GetDevicePlatform() == Platforms.EWTV2FundamentalPad)
                        {
							status = LanguageHelper.GetCaption("IDS_MSG_ADJUSTMENTINPROGRESS");
                        }
					}
					else
					{
						status = LanguageHelper.GetCaption("IDS_MSG_UNLOADWEIGHT");
					}

					// For Rainbow2, adjustment state "D" replaces the status with the
					// waiting-for-stable-value message.
					if (isRainbow2)
					{
						Rainbow2Result result = (e.Result.Data as Rainbow2Result);
						if (result.Rainbow2AdjState == "D")
							status = LanguageHelper.GetCaption("ID_MSG_WAITINGSTABLEVALUE");
					}
				}

				// avoid listing the same message again and again --> but don't do this in case of rainbow2
				string temp = string.Empty;
				// On an empty list the index is -1, which throws, and temp falls back to empty.
				try
				{
					temp = this.algStatusListView.Items[this.algStatusListView.Items.Count - 1].Text;
				}
				catch { temp = string.Empty; }

				// A row is added only when the status differs from the last row's text. For
				// Rainbow2 with rows present, empty statuses are skipped and a repeated status
				// resets the last row's icon to info (0).
				if (isRainbow2 == false || this.algStatusListView.Items.Count == 0)
				{
					if (temp != status)
					{
						this.algStatusListView.Items.Add(new ListViewItem(new string[] { status, DateTime.Now.ToLongTimeString() }, icon));
					}
				}
				else if (status != string.Empty)
				{
					if (temp != status)
					{
						this.algStatusListView.Items.Add(new ListViewItem(new string[] { status, DateTime.Now.ToLongTimeString() }, icon));
					}
					else
					{
						this.algStatusListView.Items[this.algStatusListView.Items.Count - 1].ImageIndex = 0;
					}
				}

				// Only the first space-separated word of the prompt is shown: "200.000 g" shows
				// "200.000"; a blank prompt shows dashes.
				if (calibrationResult.Prompt.Length > 0 && calibrationResult.Prompt.Trim().Length > 0)
				{
					string[] words = calibrationResult.Prompt.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					algDisplayText.Text = words[0];
				}
				else
				{
					algDisplayText.Text = "-------";
				}

				/* Keep a copy of the prompt for Blink */
				this.promptCopy = algDisplayText.Text;

				/* If we are asking to enter the weight -> get there the test weight and activate the Next button */
				if (e.Result.State == ActivityEventState.Request)
				{
					// Parses the shown word, so the change-weight checkbox is enabled only when
					// the requested weight is nonzero.
					Weight stepUnCheckedWeight = Weight.Parse(algDisplayText.Text);
					if (stepUnCheckedWeight.Value != 0)
					{
						this.algStepControlOptionalWeight.Enabled = true;
					}
					else
					{
						this.algStepControlOptionalWeight.Enabled = false;
					}
					buttonNextConfirm.Enabled = true;
				}
                break;

            // Without data only the cursor is reset. Otherwise the last row is checked and a
            // completed row is added.
            case ActivityEventState.Complete:
				if (e.Result.Data == null)
				{
					this.Cursor = Cursors.Default;
					return true; //CalibrationResult result is not available               
				}

				if (algStatusListView.Items.Count > 0)
				{
					algStatusListView.Items[algStatusListView.Items.Count - 1].ImageIndex = 1;
				}
				algStatusListView.Items.Add(new ListViewItem(new string[2] { LanguageHelper.GetCaption("IDS_MSG_LINCOMPLETED"), DateTime.Now.ToLongTimeString() }, 1));

                // On this path the result is posted and reportAdded is set before Close, so Close
                // closes directly instead of waiting on exitTimer.
                if (e.Result.Error != DevicePackageError.None || (e.Result.Error == DevicePackageError.None && calibrationResult.State == AdjustmentState.Confirm))
                {
                    algDisplayText.Text = string.Empty;
                    buttonCancel.Text = LanguageHelper.GetCaption("buttonClose");
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDP_LINSUCCESS"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					DataItem reportData = new DataItem(DataID.AdjustLinGeneral_CalibrationResult_Value, calibrationResult, DataItemState.Queued);
					ServiceReport.Instance.Update(reportData);
					reportAdded = true;
					Close(ModuleCloseMethod.Ok);
                }

                break;

            // Known errors pick a caption and the stop icon (3) and then fall through to the
            // shared logging below; AutomaticWorkflow and unknown errors return early.
            case ActivityEventState.Error:
				switch (e.Result.Error)
				{
				case DevicePackageError.UserAbortSerialCommunication:
					status = LanguageHelper.GetCaption("IDP_ERRORTIMEOUT");
					icon = 3;
					break;

				case DevicePackageError.UserHomeRequest:
					status = LanguageHelper.GetCaption("IDS_MSG_CANCELLED");
					icon = 3;
					break;

				case DevicePackageError.TooManyErrorsOccured:
				case (DevicePackageError)(int)PRIRONOR.Lars.Core.LarsError.ServiceOutOfWorkflow:
					status = LanguageHelper.GetCaption("IDP_ERRORMISSINGADJ");
					icon = 3;
					break;

				case DevicePackageError.WeightFloating:
					status = LanguageHelper.GetCaption("IDP_ERRORWEIGHTS");
					icon = 3;
					break;

				case DevicePackageError.TimeoutValueNotSet:
					status = LanguageHelper.GetCaption("IDP_STARTFROMMENU");
					icon = 3;
					break;

				case DevicePackageError.NoValidWeight:
					status = LanguageHelper.GetCaption("IDS_MSG_NOVALIDWEIGHT");
					icon = 3;
					break;

				case DevicePackageError.AutomaticWorkflow:
					// Ends the 3-point service and drops this handler, then Initialize starts the
					// 5-point service and the Start click sends Continue to it.
					if (this.workflowActive && sender is PRIRONOR.Lars.Core.Adjustment.Linearization3Pt && this.switchToLin5)
					{
						/* Clean up. Switch to Linearization5Pt. Start execution. */
						LarsApplication.Instance.EndCurrentService();
						LarsApplication.Instance.ServiceNotify -= new ServiceNotification(OnServiceNotification);

						this.linearizationType = LinearizationTypes.LinearizationGeneral5Pt;
						this.Initialize();
						buttonStart.PerformClick();
						return true;
					}
					else
					{
                        // With reportAdded set, any Close that follows closes directly instead of
                        // through exitTimer.
                        reportAdded = true; // if the workflow hasn't locked we must also need to set true... otherwise we get the lock
                        base.OnServiceNotification(sender, e); //let base class take care of termination
						return true;
					}

				default:
					/* A base class error occured */
					base.OnServiceNotification(sender, e);
					return true;
				}

				// The previous row gets the stop icon, the error row is added and the error is
				// also shown through ShowError.
				if (this.algStatusListView.Items.Count > 0)
					this.algStatusListView.Items[this.algStatusListView.Items.Count - 1].ImageIndex = 3;

				this.algStatusListView.Items.Add(new ListViewItem(new string[] { status, DateTime.Now.ToLongTimeString() }, icon));

				this.ShowError(status);

				if (calibrationResult != null)
				{
					// The report is posted at most once, for any unfinished result or for a
					// service started outside its workflow.
					if ((calibrationResult.State != AdjustmentState.Complete) || (e.Result.Error == (DevicePackageError)(int)PRIRONOR.Lars.Core.LarsError.ServiceOutOfWorkflow))
					{
						DataItem reportData = new DataItem(DataID.AdjustLinGeneral_CalibrationResult_Value, calibrationResult, DataItemState.Queued);
                        if (reportAdded == false)
                        {
							ServiceReport.Instance.Update(reportData);
                            reportAdded = true;
						}
					}
				}
				break;
			}
			return true;
		}
		#endregion
		#endregion
		#region Member functions

		/// <summary>
		/// Resets the log, display and buttons, then starts the service chosen by
		/// linearizationType; LinearizationGeneral uses the 5-point service. On XP2i a 3-point run
		/// moves Cancel into Start's place and Start into the hidden Weights button's place.
		/// </summary>
		public override bool Initialize()
		{
			if (base.Initialize())
			{
				this.algStatusListView.Items.Clear();
				this.algDisplayText.Text = string.Empty;
				this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
				this.buttonStart.Enabled = true;

				switch (this.linearizationType)
				{
				case LinearizationTypes.LinearizationGeneral3Pt:
					this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.LinearizationGeneral3Pt);
					if (Activity.DeviceContext.BasePlatform == Platforms.XP2i)
					{
						Point locationOfStartButton = this.buttonStart.Location;
						this.buttonCancel.Location = locationOfStartButton;

						Point locationOfWeightsButton = this.weightsButton.Location;
						this.buttonStart.Location = locationOfWeightsButton;

						this.weightsButton.Visible = false;
					}

					LanguageHelper.HelpReference = "lars7n8l.htm";
					break;

				case LinearizationTypes.LinearizationGeneral:
				case LinearizationTypes.LinearizationGeneral5Pt:
                    if (this.linearizationType == LinearizationTypes.LinearizationGeneral5Pt)
                        LanguageHelper.HelpReference = "lars7k8q.htm";
                    else
                        LanguageHelper.HelpReference = "lars7n8l.htm";
					this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.LinearizationGeneral5Pt);
					break;
				}

				// A 5-point run on XP2i needs test weights first: Start stays disabled until
				// WeightsButton_Click sends SetPoints successfully.
				if (this.linearizationType == LinearizationTypes.LinearizationGeneral5Pt && Activity.DeviceContext.BasePlatform == Platforms.XP2i)
				{
					this.weightsButton.Enabled = true;
					this.buttonStart.Enabled = false;
				}

				//Execute Service
				Activity.Execute(); //Adjustment is executed
				return true;
			}
			return false;
		}

		#region Event handling

		/// <summary>
		/// Initialize runs here, on Load, so the service starts only once the control is being
		/// shown; the reference-weight controls are hidden for general linearization.
		/// </summary>
		private void AdjustLinGeneral_Load(object sender, EventArgs e)
		{
			/* This module performs 3-Point and 5-Point general linearizations manually or in workflow mode. */

			this.Initialize();
			this.algRefWeightLabel.Visible = false;
			this.algRefWeightText.Visible = false;
			this.algRefWeightUnit.Visible = false;
			this.ActiveControl = algStatusListView;

			Cursor.Current = Cursors.WaitCursor;
		}

		/// <summary>
		/// Opens a four-entry weight and deviation dialog, filled with the previous entry when one
		/// exists. OK stores the values and sends SetPoints, enabling Start only if Execute
		/// succeeds; any other dialog result disables Start.
		/// </summary>
		private void WeightsButton_Click(object sender, EventArgs e)
		{
			using (WeightsWithDeviationForm weightForm = new WeightsWithDeviationForm(4, "Test Weights"))
			{
			if (this.weightAndDeviation != null)
			{
				weightForm.WeightValues = this.weightAndDeviation.Weights;
				weightForm.DeviationValues = this.weightAndDeviation.Deviations;
			}

			DialogResult retVal = weightForm.ShowDialog(this);
			if (retVal == DialogResult.OK)
			{
				this.weightAndDeviation = new WeightWithDeviation();
				this.weightAndDeviation.Weights = weightForm.WeightValues;
				this.weightAndDeviation.Deviations = weightForm.DeviationValues;

				bool success = Activity.Execute(DevicePackageFunction.SetPoints, this.weightAndDeviation);
                // if not succeeded no event -> no start button 
                if(success)
				    this.buttonStart.Enabled = true;
			}
			else
			{
				this.buttonStart.Enabled = false;
			}
			}
		}

		/// <summary>
		/// Restarts itself at 500 ms on every tick after the first 1000 ms delay. The display
		/// toggles between empty and promptCopy only while the adjustment does not report
		/// KnowsXD11; otherwise the tick only reschedules.
		/// </summary>
		private void Timer1_Tick(object sender, EventArgs e)
		{
			timer1.Stop();
			if (!Activity.As<AdjustmentBase>().KnowsXD11)
			{
				if (blink)
				{
					blink = false;
					algDisplayText.Text = string.Empty;
				}
				else
				{
					blink = true;
					algDisplayText.Text = promptCopy;
				}
			}
			timer1.Interval = 500;
			timer1.Start();
		}

		/// <summary>
		/// Empty here; buttonNextConfirm is hidden by default, though Request notifications enable
		/// it.
		/// </summary>
		protected virtual void NextConfirmButton_Click(object sender, EventArgs e)
		{
			// To be implemented in the derived classes.	
		}

		/// <summary>
		/// Empty here; the checkbox it belongs to is enabled only when the requested weight parses
		/// as nonzero.
		/// </summary>
		protected virtual void StepControlOptionalWeight_CheckedChanged(object sender, EventArgs e)
		{
			// To be implemented in the derived classes.	
		}
		#endregion
		#endregion
	}
}
