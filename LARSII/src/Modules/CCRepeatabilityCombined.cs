/*
 * Drives a combined repeatability test on a comparator. The screen reads its input values from the
 * shared CCSettings, sends them to the activity on the first Next, and then follows the activity's
 * notifications. Each notification replaces the result field, and OnServiceNotification repaints
 * the HTML readings table and the standard deviation and pass/fail labels from it. A Completed
 * notification starts timer1, whose tick shows the WeighComPrompt dialog for the next load and
 * requests a weight, or announces the end of the test once the activity is Done. The Started flag
 * and settings.RepeatabilityCombinedTestStatus together decide whether Next starts, steps or
 * repeats the test, and CCModule reads that status to choose between Initialize and Start. OK
 * writes the result to the service report and adds an as-found entry to the shared certificate.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using DevExpress.XtraBars;
using DevExpress.XtraWizard;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using LARSII;
using LARSII.Language;
using LARSII.Properties;

using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Workflow;

namespace LARSII.Modules
{
	/// <summary>
	/// Screen that drives a RepeatabilityCombinedTest activity through alternating A and B loads.
	/// It shows each reading in the browser table and, on OK, writes the result to the report and
	/// the certificate.
	/// </summary>
	public class CCRepeatabilityCombined : TestModuleBase, ICCFunction
	{
		private SimpleButton buttonUndo;
		private SimpleButton buttonReset;
		private SimpleButton buttonNext;
		private SimpleButton buttonOK;
	    private XtraScrollableControl xtraScrollableControl1;
		/// <summary>
		/// Shows the readings table as an HTML page that InitializeDisplay and DisplayOutput each
		/// replace as a whole.
		/// </summary>
		private System.Windows.Forms.WebBrowser webBrowser1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private const double DefaultValue = 0;
		private PictureBox pictureBox2;
		private LabelControl ccTestResultABALabel;
		private LabelControl ccStdevABALabel;
		private LabelControl ccStdevAbsLabel;
		private LabelControl wcBalanceLabel;
		private TextEdit wcBalanceValue;
		private TextEdit wcStabTimeValue;
		private LabelControl wcStabTimeLabel;
		private TextEdit wcNominalWeighValue;
		private LabelControl wcNominalLabel;
		private TextEdit wcTargetRepAbsValue;
		private LabelControl wcTargetRepAbsLabel;
        private TextEdit wcNumberOfWeighingsValue;
        private LabelControl wcNumberOfWeighingsLabel;
		private LabelControl wcStdevABAUnit;
		private LabelControl ccStdDevABAValue;
		private Label wcTargetRepAbsUnit;
		private Label wcStabTimeUnit;
		private Label wcNominalWeightUnit;
		/// <summary>
		/// Moves the operator prompt out of the notification handler. It is started by a Completed
		/// notification that has a result, and stopped in Initialize and at the start of each tick.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private LabelControl ccTestResultABAStatus;
		private LabelControl ccStdDevAbsValue;
		private LabelControl wcStDevAbsUnit;
		private LabelControl ccTestResultAbsLabel;
		/// <summary>
		/// Latest result from the activity, replaced by every notification and null when a
		/// notification carries other data. The display, OK and certificate code all read it.
		/// </summary>
		private PRIRONOR.Lars.Core.Tests.RepeatabilityCombinedTestResult	result = null;
		/// <summary>
		/// Shared with the other calibration pages. It supplies the input values and holds this
		/// test's status and overall result.
		/// </summary>
		private CCSettings	settings  = null;
        /// <summary>
        /// Shared certificate to which OK adds the as-found repeatability entry.
        /// </summary>
        private CCCertificate certificate = null;
		private PictureBox pictureBox1;
		private LabelControl ccTestResultAbsStatus;
        private Label wcTargetRepABAUnit;
        private TextEdit wcTargetRepABAValue;
        private LabelControl wcTargetRepABALabel;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// args[0] must be a CCSettings and args[1] a CCCertificate. With no arguments, both stay
        /// null, and Initialize, Status and the certificate step all read them.
        /// </summary>
        public CCRepeatabilityCombined(params object[] args)
		{
			InitializeComponent();
			// The designer attaches no click handlers to these four buttons, and they are handed
			// to the base class here.
			NextButton = buttonNext;
			OKButton = buttonOK;
			UndoButton = buttonUndo;
			ResetButton = buttonReset;

			// With exactly one argument, args[1] throws IndexOutOfRangeException, and a wrong type
			// in either slot throws InvalidCastException.
			if (args.Length > 0)
			{
				this.settings = (CCSettings)args[0];
                this.certificate = (CCCertificate)args[1];
			}
            ResultAddedToReport = false;
		}

        /// <summary>
        /// Becomes true once OK has written the result to the report and the certificate.
        /// </summary>
        public Boolean ResultAddedToReport { get; set; }

        /// <summary>
        /// Starts a new activity for this page, after resetting the screen, the Started flag and
        /// the shared status. When the base Initialize fails, only the timer stop takes effect.
        /// </summary>
        public override bool Initialize()
		{
			// Stops a pending tick so it cannot prompt for a weighing against the activity being
			// replaced.
			timer1.Stop();

			if (base.Initialize())
			{
				// Reset runs before the new activity is started, so Next shows the start caption
				// and the other buttons are off while the first notification is pending.
				Reset();
				this.SetWaitState(true);
				Started = false;
				// Status Initialize makes CCModule call Initialize again, instead of Start, the
				// next time this tab is entered.
				settings.RepeatabilityCombinedTestStatus = CCTestStatus.Initialize;
                // The header-only table is shown before Execute, so the first repaint starts from
                // an empty table.
                InitializeDisplay();
				// The cast throws InvalidCastException if this service id starts an activity of
				// another type.
				Activity = (PRIRONOR.Lars.Core.Tests.RepeatabilityCombinedTest)LarsApplication.Instance.StartService(this, (LarsServiceId)SACScalesServices.BALANCERESULTSREPCOMBI);
                // This first Execute produces the Initialize or Updated notification that fills
                // the input fields.
                Activity.Execute();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the status from the shared settings, so CCModule and this page see the same value.
		/// </summary>
		public CCTestStatus Status()
		{
			return settings.RepeatabilityCombinedTestStatus;
		}

		public void Start()
		{
			// Initialize starts fresh, Done asks before repeating, and any other state restarts
			// without asking. With no activity and a status other than Initialize, nothing
			// happens.
			if (settings.RepeatabilityCombinedTestStatus == CCTestStatus.Initialize)
			{
				Initialize();
			}
			else if (Activity != null)
			{
				if (settings.RepeatabilityCombinedTestStatus == CCTestStatus.Done)
				{
					DialogResult dlgResult = PromptRepeatTest();
					if (dlgResult == DialogResult.Yes)
					{
						Initialize();
					}
				}
				else
				{
					Initialize();
				}
			}
		}

		/// <summary>
		/// Called by CCModule when its tab is left or the host closes. It also disables OK, so a
		/// result cannot be written after the activity is gone.
		/// </summary>
		public void End()
		{
			if (Activity != null)
			{
				// Guarded by Activity, so a second call does nothing. The -= removes the handler
				// because delegates compare equal by target and method.
				LarsApplication.Instance.EndCurrentService();
				LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
				Activity = null;
				buttonOK.Enabled = false;
			}
		}

		/// <summary>
		/// Returns to the pre-start layout: only Next is enabled, it shows the start caption, and
		/// the input fields are locked.
		/// </summary>
		protected override void Reset()
		{
			// The first Completed notification and the first Next press change this caption back
			// to Next.
			buttonNext.Text = LanguageHelper.GetCaption("buttonStart");
			buttonNext.Enabled = true;
			buttonUndo.Enabled = false;
			buttonReset.Enabled = false;
			buttonOK.Enabled = false;
            EnableUserControls(false);
		}

		/// <summary>
		/// Only the Completed branch with a result returns without calling the base handler. Every
		/// other case breaks and falls through to it.
		/// </summary>
		protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
		{
			// The result is replaced on every notification. The Initialize and Running_Completed
			// branches use it without a null check, so their data has to be a
			// RepeatabilityCombinedTestResult.
			result = e.Result.Data as PRIRONOR.Lars.Core.Tests.RepeatabilityCombinedTestResult;

			switch (e.Result.State)
			{
                case ActivityEventState.Initialize:
                // The service (PRIRONOR.Lars.Core RepeatabilityCombinedTest) announces its start with Updated.
                case ActivityEventState.Updated:
                    // All five unit labels take the comparator weighing unit, replacing the
                    // designer's placeholder texts.
                    wcNominalWeightUnit.Text = settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                    wcTargetRepAbsUnit.Text = settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                    wcTargetRepABAUnit.Text = settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                    wcStDevAbsUnit.Text = settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                    wcStdevABAUnit.Text = settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                    wcBalanceValue.Text = result.Balance;
                    wcBalanceValue.Text = settings.CCOnlineTestResult.ComparatorWeighSettings.Balance;
                    // The parameter fields are filled from the shared settings rather than from
                    // the result.
                    wcNominalWeighValue.Text = settings.ABANominalWeight;
                    wcStabTimeValue.Text = settings.ABAStabilizationTime.ToString();
                    wcTargetRepABAValue.Text = settings.ABATargetRepeatability;
                    wcTargetRepAbsValue.Text = settings.AbsTargetRepeatability;
                    wcNumberOfWeighingsValue.Text = settings.ABANumberOfWeighings.ToString();
                    break;

                case ActivityEventState.Error:
					// For Err_CustomError, the custom codes -1000 and -1001 go to the generic
					// handler, and every other code is read as a FunctionError. A FunctionError not
					// listed below shows nothing.
					if (e.Result.Error == DevicePackageError.Err_CustomError)
					{
						if (e.Result.CustomError == -1000 || e.Result.CustomError == -1001)
						{
							HandleErrorEvent(e);
						}
						else
						{
							switch ((PRIRONOR.Lars.Core.Tests.RepeatabilityCombinedTest.FunctionError)e.Result.CustomError)
							{
								case RepeatabilityCombinedTest.FunctionError.NominalLoadInvalid:
									// Each listed error shows its message and moves focus to the
									// field holding the rejected value. The typed text is left for
									// the operator to correct.
									XtraMessageBox.Show(ParentForm,
										LanguageHelper.GetCaption("ID_MSG_NOMINALWEIGHTINVALID"),
										LanguageHelper.LarsII,
										MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		
									this.ActiveControl = this.wcNominalWeighValue;
									break;

								case RepeatabilityCombinedTest.FunctionError.InvalidStabTime:
									XtraMessageBox.Show(ParentForm,
										LanguageHelper.GetCaption("IDP_INVALIDSTABTIME"), 
										LanguageHelper.LarsII,
										MessageBoxButtons.OK, 
										MessageBoxIcon.Asterisk);
		
									this.ActiveControl = this.wcStabTimeValue;
									// SelectAll lets the operator overtype the stabilization time
									// in one go.
									wcStabTimeValue.SelectAll();
									break;

								case RepeatabilityCombinedTest.FunctionError.InvalidTargetRepABS:
								   XtraMessageBox.Show(ParentForm,
										LanguageHelper.GetCaption("ID_MSG_REPEATABILITYTARGETINVALID"),
										LanguageHelper.LarsII,
										MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		
									this.ActiveControl = this.wcTargetRepAbsValue;
									break;

								case RepeatabilityCombinedTest.FunctionError.InvalidTargetRepABA:
									// Uses the same message as the absolute target, so the focused
									// field is what tells the operator which target is meant.
									XtraMessageBox.Show(ParentForm,
										LanguageHelper.GetCaption("ID_MSG_REPEATABILITYTARGETINVALID"),
										LanguageHelper.LarsII,
										MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		
									this.ActiveControl = this.wcTargetRepABAValue;
									break;

								case RepeatabilityCombinedTest.FunctionError.NumberOfWeighingsInvalid:
                                    XtraMessageBox.Show(ParentForm,
										LanguageHelper.GetCaption("ID_MSG_NUMWEIGHINGSINVALID"),
										LanguageHelper.LarsII,
										MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									this.ActiveControl = this.wcNumberOfWeighingsValue;
									break;
							}
						}
					}
					else
					{
						// Next is re-enabled so the operator can try the step again after the
						// error message.
						HandleErrorEvent(e);
						buttonNext.Enabled = true;
					}
					break;

				case ActivityEventState.Aborted:
				// The service answers Reset with Started.
				case ActivityEventState.Started:
					Reset();
					// DisplayOutput and UpdateControls read result here as well, and
					// UpdateControls has no null check. Aborted and Started therefore have to
					// carry a RepeatabilityCombinedTestResult too.
					DisplayOutput();
					UpdateControls();
					// Going back to Initialize with Started cleared makes the next press of Next
					// send NominalLoad and Begin again.
					settings.RepeatabilityCombinedTestStatus = CCTestStatus.Initialize;
					Started = false;
					break;

				case ActivityEventState.Running_Completed:
					// Undo and Reset are enabled while at least one reading is held.
					if (this.result.WeightValues.Count > 0)
					{
						buttonUndo.Enabled  = true;
						buttonReset.Enabled = true;
					}
					else
					{
						// With no readings left, the screen returns to its pre-start state so Next
						// begins a fresh test.
						Started = false;
						Reset();
					}
					// The table and labels are repainted whether readings remain or not.
					DisplayOutput();
					UpdateControls();
					break;

				case ActivityEventState.Completed:
					// A Completed notification without a result skips all of this and goes to the
					// base handler.
					if (result != null)
					{
						// Runs once per test. The caption changes from start to next, and the
						// status becomes Busy.
						if (Started == false)
						{
							buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
							// From here on, Started routes each Next press to the Execute-only
							// path of OnNextButtonClick.
							Started = true;
							settings.RepeatabilityCombinedTestStatus = CCTestStatus.Busy;
						}
						UpdateControls();
						DisplayOutput();
						// Body is null until the page has loaded. Scrolling to the full height
						// keeps the newest row in view.
						if (webBrowser1.Document.Body != null)
						{
							webBrowser1.Document.Window.ScrollTo(0, webBrowser1.Document.Body.ScrollRectangle.Height);
						}

						// The draft shield is moved with true only on Started. The prompt's
						// Continue handler passes false.
						if (e.Result.State == ActivityEventState.Started)
						{
							RepeatabilityCombinedTest rcTest = Activity as RepeatabilityCombinedTest;

							if (rcTest != null)
							{
								rcTest.SetPositionOfDraftShield(true);
							}
						}

						if (e.Result.State == ActivityEventState.Completed)
						{
							settings.RepeatabilityCombinedTestStatus = CCTestStatus.Done;
						}

						// The operator prompt is a modal dialog, so it is deferred to the timer
						// instead of shown inside this notification. Returning true skips the base
						// handling. The designer sets no Interval, so the WinForms default of 100
						// ms applies.
						timer1.Start();
						return true;
					}
					break;
			}

            return base.OnServiceNotification(sender, e);
		}

		/// <summary>
		/// Takes one of three paths. Before the first start it sends the parameters and starts the
		/// test. While running, it steps the test or offers a repeat. With no activity, it offers a
		/// fresh start.
		/// </summary>
		protected override void OnNextButtonClick(object sender, EventArgs e)
		{
			// executed stays false on the repeat paths, which return before it is read.
			bool executed = false;

			if (Started == false)
			{
				// NominalLoad validates and takes the typed values. On false, nothing else runs,
				// and the error notification has already shown the message and focused the field.
				if (!Activity.Execute(DevicePackageFunction.SetParameters, this.wcNominalWeighValue.Text, 
					this.wcStabTimeValue.Text,this.wcTargetRepABAValue.Text, this.wcTargetRepAbsValue.Text, this.wcNumberOfWeighingsValue.Text))
				{
					return;
				}
                // Execute after the parameters starts the measurement, and its Completed
                // notification starts the timer that prompts for the first load.
                executed = Activity.Execute(DevicePackageFunction.Execute);

				// Set here as well as in the first Completed notification, so the caption changes
				// even before the activity answers.
				buttonNext.Text = LanguageHelper.GetCaption("buttonNext");

				// result has to be set by a notification by this point, since it is dereferenced
				// directly.
				result.AsFoundAsLeft = settings.DoAsfoundAsLeft;
			}
			else if (Activity != null)
			{
				// A finished run is only restarted after the operator answers Yes. No leaves the
				// screen as it is.
				if (Activity.Result.State == ActivityEventState.Completed)
				{
					DialogResult dlgResult = PromptRepeatTest();
					if (dlgResult == DialogResult.Yes)
					{
						// Done is cleared after the reset so the timer tick does not report the
						// previous run as finished.
						OnResetButtonClick(sender, e);
						Activity.Done = false;
					}

					return;
				}

				// Otherwise each press asks the activity for its next step.
				executed = Activity.Execute(DevicePackageFunction.Execute);
			}
			else
			{
				// Activity is null after End, so Yes builds a new activity through Initialize.
				DialogResult dlgResult = PromptRepeatTest();
				if (dlgResult == DialogResult.Yes)
				{    
					Initialize();
				}
				return;
			}

			// The inputs are locked only when the activity accepted the command, so a rejected
			// start leaves them editable.
			if (executed)
			{
				EnableUserControls(false);
			}

			// Only the two paths that ran a command reach the base handler.
			base.OnNextButtonClick(sender,e);
		}

		/// <summary>
		/// The caller acts only on Yes, and any other answer leaves the test as it is.
		/// </summary>
		protected DialogResult PromptRepeatTest()
		{
			 return XtraMessageBox.Show(ParentForm,
                   LanguageHelper.GetCaption("ID_MSG_REPCOMBCOMPLETECONFIRM"),
                   LanguageHelper.LarsII,
                   MessageBoxButtons.YesNo);
		}

		protected override void OnOKButtonClick(object sender, EventArgs e)
		{
			// Nothing is written unless the activity has been started.
			if (Activity.Started)
			{
				DialogResult dlgResult = DialogResult.Yes;

				if (dlgResult == DialogResult.Yes)
				{
					// An end time already set by the test is kept. The current time is used only
					// when none is set.
					if (result.EndDateTime == default(DateTime))
					{
						result.EndDateTime = DateTime.Now;
					}

					// Wraps the result as a completed TestResult item for the service report.
					PRIRONOR.DevicePackage.Kernel.DataItem di = new PRIRONOR.DevicePackage.Kernel.DataItem(DataID.TestResult,
                        result, PRIRONOR.DevicePackage.Kernel.DataItemState.Completed);
						
					// The report is updated before the certificate entry is built.
					ServiceReport.Instance.Update(di);

					// add to certificate
					AddRepeatabilityCombinedResultToCertificate();
					
					// All buttons are disabled so the same result cannot be added to the report a
					// second time.
					buttonNext.Enabled = false;
					buttonUndo.Enabled = false;
					buttonReset.Enabled = false;
					buttonOK.Enabled = false;
                    ResultAddedToReport = true;
					// Done makes a later Start ask before repeating the test.
					settings.RepeatabilityCombinedTestStatus = CCTestStatus.Done;
				}
				else if (dlgResult == DialogResult.No)
				{
                    ResultAddedToReport = false;
					settings.RepeatabilityCombinedTestStatus = CCTestStatus.Initialize;
				}
			}
		}

		/// <summary>
		/// Cancel goes through the Reset button so it follows exactly the path of an operator
		/// pressing Reset.
		/// </summary>
		protected override void OnCancelButtonClick(object sender, EventArgs e)
		{
			this.ResetButton.PerformClick();
		}

		protected override void TranslateControls()
		{
			// Labels and button captions come from the language helper by key, and the designer
			// texts are only defaults.
			ccTestResultAbsLabel.Text		= LanguageHelper.GetCaption("IDS_UI_TESTRESULTREPABS");
			ccTestResultABALabel.Text		= LanguageHelper.GetCaption("IDS_UI_TESTRESULTREPABA");
			ccStdevAbsLabel.Text			= LanguageHelper.GetCaption("IDS_REPORT_STDEVABS");
			ccStdevABALabel.Text			= LanguageHelper.GetCaption("IDS_REPORT_STDEVABA");
			wcTargetRepAbsLabel.Text		= LanguageHelper.GetCaption("IDS_TARGETABS");
			wcTargetRepABALabel.Text		= LanguageHelper.GetCaption("IDS_TARGETABA");
			wcStabTimeLabel.Text			= LanguageHelper.GetCaption("IDS_STABTIME");
			wcNominalLabel.Text				= LanguageHelper.GetCaption("IDS_NOMINALWEIGHT");
			wcNumberOfWeighingsLabel.Text	= LanguageHelper.GetCaption("IDS_UI_NROFWEIGHINGS");
			wcBalanceLabel.Text				= LanguageHelper.GetCaption("labelBalance");

			buttonUndo.Text = LanguageHelper.GetCaption("buttonUndo");
			buttonReset.Text = LanguageHelper.GetCaption("buttonReset");
			// Next always gets the Next caption here, whatever state the test is in.
			buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
			buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
		}

		/// <summary>
		/// Builds one as-found entry from result and hands it to the shared certificate. result
		/// must be set, and NumberOfWeighings must agree with the readings and deviations it holds.
		/// </summary>
		private void AddRepeatabilityCombinedResultToCertificate()
		{
            MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTest asFoundTest
                = new MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTest();

			string strPrecision = "F" + result.Precision.ToString();	// for number formatting
			// Rounds the deviations to NER decimals before the decimal conversion. With NER = 5, a
			// value of 0.012345678 becomes 0.01235. Both ToString and Convert.ToDecimal use the
			// current culture, so the decimal separator matches.
			string strNer       = "F" + result.NER.ToString();			// for number formatting

			// Order is always 1 in this method.
			asFoundTest.Order								= "1";
            // Reference weight, NER, precision and the pass flags all come from the result. Only
            // the overall result below reads settings.
            asFoundTest.TestLoadCombi						= Convert.ToDecimal(result.ReferenceWeight.Value);
            // Convert.ToByte throws OverflowException for values outside 0 to 255.
            asFoundTest.StabilizationTimeCombi				= Convert.ToByte(result.StabilizationTime);
            asFoundTest.StandardDeviationCombi				= Convert.ToDecimal(result.StdDevAbsolute.ToString(strNer));
            asFoundTest.StandardDeviationCombiABA			= Convert.ToDecimal(result.StdDevABA.ToString(strNer));
            asFoundTest.SpecsCombi							= Convert.ToDecimal(result.TargetRepeatabilityAbsolute.ToString(strNer));
            asFoundTest.SpecsCombiABA						= Convert.ToDecimal(result.TargetRepeatabilityABA.ToString(strNer));
            // Each measure gets its own Pass or Fail text, independent of the overall result set
            // below.
            asFoundTest.ResultCombi							= result.PassedAbs ? "Pass" : "Fail";
            asFoundTest.ResultCombiABA						= result.PassedABA ? "Pass" : "Fail";

			// The overall result passes only when both the absolute and the ABA measure pass. When
			// DoRepeatability is not 1, it is recorded as "Na" whatever the readings were.
			if (settings.DoRepeatability == (int)PRIRONOR.Lars.Core.Tests.ComparatorCalibration.RepeatabilityType.Combined)
			{
				settings.RepeatablityCombinedResult				= (result.PassedAbs && result.PassedABA) ? "Pass" : "Fail";
			}
			else
			{
				settings.RepeatablityCombinedResult				= "Na";
			}

			// Each weighing adds a B row and a second A row to the single opening A row, so N
			// weighings give 2N+1 rows. For N = 3 the rows are 1A1, 1B, 1A2, 2B, 2A2, 3B, 3A2,
			// using four A readings, three B readings, and zero and absolute deviation indexes 0
			// to 6, equal to the row position.
			int numberOfTestPoints = result.NumberOfWeighings * 2 + 1;
            asFoundTest.RepeatabilityCombiReadings = new MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTestRepeatabilityCombiReadings();
            asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading = new MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTestRepeatabilityCombiReadingsRepeatabilityCombiReading[numberOfTestPoints];
            // Every row object is created first so the loop below can fill the rows by index.
            for (int x = 0; x < numberOfTestPoints; x++)
            {
                asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[x] = new MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTestRepeatabilityCombiReadingsRepeatabilityCombiReading();
            }
            // certIndex counts certificate rows, and resIndex counts weighings and selects the A
            // and B reading pair.
            int certIndex = 0;
            int resIndex = 0;
            // Row 0 takes the opening A reading, with the zero reading and absolute deviation at
            // index 0.
            asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].TestPoint = "1A1";
            asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueNoLoad = Convert.ToDecimal(result.GetReadingZero(resIndex).ToString(false));
			asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueLoad = Convert.ToDecimal(result.GetReadingA(resIndex).ToString(false));
            asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueDeviation = Convert.ToDecimal(result.DeviationAbsolute[resIndex].ToString(strNer));
            asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueGotFocus = true;

			certIndex++;

			// test points
			// ABAB
			try
			{
				// Each pass fills the B row and the following A row of one weighing. certIndex
				// therefore grows by two per pass and ends at 2N+1.
				while (resIndex < result.NumberOfWeighings)
				{
					// The certificate has only the fields DeviationCombiABA1 to
					// DeviationCombiABA10. From the eleventh weighing on, no ABA deviation is
					// written, but reading rows are still filled.
					switch (resIndex)
					{
						case 0:
                                // DeviationABA is read at the current resIndex, so the first
                                // weighing fills DeviationCombiABA1 from index 0.
                                asFoundTest.RepeatabilityCombiReadings.DeviationCombiABA1		= Convert.ToDecimal(result.DeviationABA[0].ToString(strNer));
							break;

						case 1:
                                asFoundTest.RepeatabilityCombiReadings.DeviationCombiABA2		= Convert.ToDecimal(result.DeviationABA[1].ToString(strNer));
							break;

						case 2:
                                asFoundTest.RepeatabilityCombiReadings.DeviationCombiABA3		= Convert.ToDecimal(result.DeviationABA[2].ToString(strNer));
							break;

						case 3:
                                asFoundTest.RepeatabilityCombiReadings.DeviationCombiABA4		= Convert.ToDecimal(result.DeviationABA[3].ToString(strNer));
							break;	
					
						case 4:
                                asFoundTest.RepeatabilityCombiReadings.DeviationCombiABA5		= Convert.ToDecimal(result.DeviationABA[4].ToString(strNer));
							break;
					
						case 5:
                                asFoundTest.RepeatabilityCombiReadings.DeviationCombiABA6		= Convert.ToDecimal(result.DeviationABA[5].ToString(strNer));
							break;
					
						case 6:
                                asFoundTest.RepeatabilityCombiReadings.DeviationCombiABA7		= Convert.ToDecimal(result.DeviationABA[6].ToString(strNer));
							break;

						case 7:
                                asFoundTest.RepeatabilityCombiReadings.DeviationCombiABA8		= Convert.ToDecimal(result.DeviationABA[7].ToString(strNer));
							break;

						case 8:
                                asFoundTest.RepeatabilityCombiReadings.DeviationCombiABA9		= Convert.ToDecimal(result.DeviationABA[8].ToString(strNer));
							break;	
					
						case 9:
                                asFoundTest.RepeatabilityCombiReadings.DeviationCombiABA10		= Convert.ToDecimal(result.DeviationABA[9].ToString(strNer));
							break;
					}
								
                    // B rows use the odd zero and deviation indexes: resIndex 0 reads index 1, and
                    // resIndex 1 reads index 3.
                    asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].TestPoint			= (resIndex + 1).ToString() + "B";
                    asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueNoLoad			= Convert.ToDecimal(result.GetReadingZero(resIndex * 2 + 1).ToString(false));
					asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueLoad			= Convert.ToDecimal(result.GetReadingB(resIndex).ToString(false));
					asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueDeviation	= Convert.ToDecimal(result.DeviationAbsolute[resIndex * 2 + 1].ToString(strNer));
					asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueGotFocus		= true;
					certIndex++;

                    asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].TestPoint			= (resIndex + 1).ToString() + "A" + "2";
					// resIndex advances before the second A row is filled. With resIndex going
					// from 0 to 1, row 1A2 reads A(1) and index 2.
					resIndex++;
                    asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueNoLoad			= Convert.ToDecimal(result.GetReadingZero( resIndex *2).ToString(false));
					asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueLoad			= Convert.ToDecimal(result.GetReadingA(resIndex).ToString(false));
					asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueDeviation	= Convert.ToDecimal(result.DeviationAbsolute[resIndex * 2].ToString(strNer));
					asFoundTest.RepeatabilityCombiReadings.RepeatabilityCombiReading[certIndex].ValueGotFocus		= true;
					certIndex++;
				}
			}
			catch{}

			// now add to certificate
			this.certificate.AddRepeatabilityCombiTestToXML(asFoundTest);
		}

		/// <summary>
		/// In this class it is only ever called with false.
		/// </summary>
		private void EnableUserControls(bool enable)
		{
			wcBalanceValue.Enabled				= enable;
			wcNominalWeighValue.Enabled			= enable;
			wcStabTimeValue.Enabled				= enable;
			wcTargetRepAbsValue.Enabled			= enable;
			wcNumberOfWeighingsValue.Enabled	= enable;
		}

		private void CCRepeatabilityABA_Load(object sender, EventArgs e)
		{
			// OK starts disabled whenever the control loads.
			buttonOK.Enabled = false;
		}

		/// <summary>
		/// Runs on the UI thread after a Completed notification. It either announces the end of the
		/// test, or prompts for the next load and then requests a weight.
		/// </summary>
		private void Timer1_Tick(object sender, EventArgs e)
		{
			// The timer is stopped first because a modal dialog keeps pumping messages, and a
			// running timer would tick again and stack prompts.
			timer1.Stop();

			if (webBrowser1.Document.Body != null)
			{
				webBrowser1.Document.Window.ScrollTo(0, webBrowser1.Document.Body.ScrollRectangle.Height);
			}

			// Once the activity reports Done, the tick announces completion instead of prompting.
			if (Activity.Done)
			{
				XtraMessageBox.Show(LanguageHelper.GetCaption("IDS_MSG_TESTCOMPLETED"), LanguageHelper.LarsII,
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				this.SetWaitState(false);
				// Next now reads as a new-test button, and its next press goes to the repeat
				// prompt.
				this.buttonNext.Text = LanguageHelper.GetCaption("buttonNewTest");
				// Forcing Completed here makes the next press of Next take the repeat-test prompt
				// in OnNextButtonClick rather than measuring again.
				Activity.Result.State = ActivityEventState.Completed;
				buttonUndo.Enabled  = false;
				buttonReset.Enabled = false;
				return;
			}
			else
			{
				// A new prompt is built on every tick and disposed as soon as it closes.
				WeighComPrompt pdlg = new WeighComPrompt(true);
				pdlg.Text = LanguageHelper.GetCaption("testComparatorRepCombined");
				// rcTest is captured by the Continue handler and used again below to advance the
				// state. It is null if the activity has another type.
				var rcTest = Activity as RepeatabilityCombinedTest;
				pdlg.ContinueButtonClicked += delegate (Object newSender, EventArgs myE)
				{
					rcTest.SetPositionOfDraftShield(false);
				};
				// Int32.Parse throws FormatException on text that is not a whole number, including
				// the empty text the [0-9]* mask lets through.
				pdlg.StabilizationTime = Int32.Parse(wcStabTimeValue.Text);

				// Prepare states ask for the weight to be removed, and Reading states ask for
				// weight A or B. Any other state leaves the prompt text unset.
				switch (result.State)
				{
					case RepeatabilityCombinedState.PrepareReadingA:
					case RepeatabilityCombinedState.PrepareReadingB:
						pdlg.SetPrompt(LanguageHelper.GetCaption("IDS_REMOVEWEIGHT"));
						break;

					case RepeatabilityCombinedState.ReadingA:
						pdlg.SetPrompt(LanguageHelper.GetCaption("IDS_LOADWEIGHTA"));
						break;

					case RepeatabilityCombinedState.ReadingB:
						pdlg.SetPrompt(LanguageHelper.GetCaption("IDS_LOADWEIGHTB"));
						break;
				}

				// Cancelling the prompt does not advance the test state. Next is re-enabled so the
				// same step can be retried.
				DialogResult dlgResult = pdlg.ShowDialog(this);
				pdlg.Dispose();
				if (dlgResult == DialogResult.Cancel)
				{
					Activity.Execute(DevicePackageFunction.GetWeight, false);
					buttonNext.Enabled = true;
					this.SetWaitState(false);
					return;
				}

				rcTest.SetStateToNextValue();
			}

			// Reached only after the operator confirms the prompt. The finished and cancelled
			// paths return before it.
			Activity.Execute(DevicePackageFunction.GetWeight, true);	
		}

		private void OnStart(object sender, EventArgs e)
		{
		}
		
        /// <summary>
        /// Writes the header of the reading table only. It must stay in step with the header
        /// DisplayOutput rebuilds.
        /// </summary>
        private void InitializeDisplay()
		{
			string html = "<html>\r\n<body>\r\n";
			html += "<style>\r\n";
			html += "body,td {font-family:Tahoma,Arial; font-size:9pt;}\r\n";
			html += "</style>";
			html += "<table border=\"0\" cellspacing=\"1\" cellpadding=\"2\" width=\"100%\" style=\"table-layout:fixed\">";
			html += "<col width=\"40\" align=\"left\" />";
			html += "<tr bgcolor=\"#AAAAAA\">\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "Nr.";
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "Without Weight";
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "A Reading"; 
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "B Reading";
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "Difference Absolute";
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "Difference ABA";
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "Timestamp";
			html += "</td>\r\n";
			html += "</tr>\r\n";
			// Setting DocumentText replaces the whole page, so earlier rows disappear.
			webBrowser1.DocumentText = html;
		}

		/// <summary>
		/// Rebuilds the whole table from the current result on each call instead of appending rows.
		/// </summary>
		private void DisplayOutput()
		{
			string html = "<html>\r\n<body>\r\n";
			html += "<style>\r\n";
			html += "body,td {font-family:Tahoma,Arial; font-size:9pt;}\r\n";
			html += "</style>";
			html += "<table border=\"0\" cellspacing=\"1\" cellpadding=\"2\" width=\"100%\" style=\"table-layout:fixed\">";
			html += "<col width=\"40\" align=\"left\" />";
			html += "<tr bgcolor=\"#AAAAAA\">\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "Nr.";
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "Without Weight";
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "A Reading"; 
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "B Reading";
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "Difference Absolute";
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "Difference ABA";
			html += "</td>\r\n";
			html += "<td valign=\"top\">\r\n";
			html += "Timestamp";
			html += "</td>\r\n";
			html += "</tr>\r\n";

			// With no result, only the header row is written.
			if (result != null)
			{
				// isA alternates with every row and counter supplies the weighing number.
				// ABADiffCount and stampCount walk their lists in row order.
				bool	isA			= true;
				int		ABADiffCount= 0;
				int		stampCount	= 0;
				int		counter		= -1;
                for (int n = 0; n < result.WeightValues.Count; n++)
                {
                    html += "<tr>\r\n";
                    // Stops after half the readings, rounded up. With 7 values, n runs 0 to 3 and
                    // gives 4 rows.
                    if (n >= result.WeightValues.Count / 2.0)
                    {
                        break;
                    }

                    html += "<td style=\"align;center\">\r\n";
                    // Row labels come out as 1A, 1B, 1A, 2B, 2A, 3B, 3A, matching the certificate
                    // rows. The counter starts at -1 so the first A and first B both show 1, and
                    // it only advances after an A row from n = 2 on.
                    if (counter < 0)
                    {
                        html += "1";
                        counter++;
                    }
                    else
                    {
                        html += (counter + 1).ToString();
                    }

                    if (isA)
                    {
                        html += "A";
                    }
                    else
                    {
                        html += "B";
                    }
                        
                    html += "</td>\r\n";

                    html += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                    // Zero readings are indexed by row position n, the same index the certificate
                    // uses for them.
                    Weight weightZero = result.GetReadingZero(n);
                    if (weightZero != null)
                    {
                        int pres = weightZero.Precision;
                        html += weightZero.ToString(false);
                    }
                    else
                    {
                        html += String.Empty;
                    }
                    html += "</td>\r\n";

                    html += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                    if (isA)
                    {
                        // A rows are the even n and B rows the odd n, so n / 2 picks the pair.
                        // A(0), B(0), A(1), B(1) are read for n = 0 to 3.
                        Weight WeightA = result.GetReadingA(n / 2);
                        if (WeightA != null)
                        {
                            int pres = WeightA.Precision;
                            html += WeightA.ToString(false);
                        }
                        else
                        {
                            html += String.Empty;
                        }
                    }
                    else
                    {
                        html += String.Empty;
                    }
                    html += "</td>\r\n";

                    html += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                    // B readings fill the fourth column, and A rows leave it empty.
                    if (isA)
                    {
                        html += String.Empty;
                    }
                    else
                    {
                        Weight WeightB = result.GetReadingB(n / 2);
                        if (WeightB != null)
                        {
                            int pres = WeightB.Precision;
                            html += WeightB.ToString(false);
                        }
                        else
                        {
                            html += String.Empty;
                        }
                    }
                    html += "</td>\r\n";

                    html += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                    // Rows past the deviations already computed get an empty cell, so a partly
                    // measured run still renders.
                    if (n < result.DeviationAbsolute.Count)
                    {
                        // Absolute deviations are indexed by row, the same layout the certificate
                        // uses.
                        double fDifference = result.DeviationAbsolute[n];
                        html += Statistics.Format(fDifference, result.Precision + 1);	// stdev uses precision + 1
                    }
                    html += "</td>\r\n";

                    html += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                    // An ABA deviation needs A, B, A, so the first one is shown on the second A
                    // row (n = 2) and then on every later A row. ABADiffCount steps through
                    // DeviationABA in that order.
                    if (n % 2 == 0 && n > 1)
                    {
                        // A row past the available ABA deviations gets an empty cell.
                        if (ABADiffCount < result.DeviationABA.Count)
                        {
                            // ABADiffCount grows only when a value is shown, so the n = 2 row
                            // shows DeviationABA[0] and the n = 4 row shows DeviationABA[1].
                            double fDifference = result.DeviationABA[ABADiffCount++];
                            html += Statistics.Format(fDifference, result.Precision + 1);	// stdev uses precision + 1
                        }
                        else
                        {
                            html += String.Empty;
                        }
                    }
                    else
                    {
                        html += String.Empty;
                    }
                    html += "</td>\r\n";

                    html += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                    if (n < result.TimeStamps.Count)
                    {
                        // stampCount is incremented on every row that passes this check, so it
                        // stays equal to n.
                        html += result.TimeStamps[stampCount++].ToLongTimeString();
                    }
                    html += "</td>\r\n";

                    // now change to B or back to A
                    if (isA)
                    {
                        isA = false;
                        if (n > 1)
                        {
                            counter++;
                        }
                    }
                    else
                    {
                        isA = true;
                    }

                    html += "</tr>\r\n";
                }
			}

			html += "</table>";
			html += "</body>\r\n</html>";
			webBrowser1.DocumentText = html;

			// Setting DocumentText loads asynchronously, so Body here may still be the previous
			// page or null. The timer tick scrolls again later.
			if (webBrowser1.Document.Body != null)
			{
				webBrowser1.Document.Window.ScrollTo(0, webBrowser1.Document.Body.ScrollRectangle.Height);
			}
		}

		/// <summary>
		/// Reads result without a null check, so it must only run after a notification has set it.
		/// </summary>
		private void UpdateControls()
		{
			// Both standard deviation texts come from the result even before any reading exists.
			ccStdDevAbsValue.Text = result.GetStdDeviationAbsAsString(false);
			ccStdDevABAValue.Text = result.GetStdDeviationABAAsString(false);

			// Pass and fail are shown only once readings exist. Before that, the status reads
			// "----" with no icon.
			if (result.WeightValues.Count > 0)
            {
                // The absolute and ABA results are judged separately, so one can pass while the
                // other fails.
                ccTestResultAbsStatus.Text = result.PassedAbs ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
                ccTestResultABAStatus.Text = result.PassedABA ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
                pictureBox1.Image = result.PassedAbs ? Resources.Passed_16x16 : Resources.Failed_16x16;
                pictureBox2.Image = result.PassedABA ? Resources.Passed_16x16 : Resources.Failed_16x16;
            }
			else
			{
                ccTestResultAbsStatus.Text = "----";
                ccTestResultABAStatus.Text = "----";
                pictureBox1.Image = null;
                pictureBox2.Image = null;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Disposing components also disposes timer1, which the designer created inside that
		/// container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Designer layout. Every input field starts disabled, and timer1 gets only its Tick
		/// handler.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.buttonUndo = new DevExpress.XtraEditors.SimpleButton();
            this.buttonReset = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNext = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.wcTargetRepABAUnit = new System.Windows.Forms.Label();
            this.wcTargetRepABAValue = new DevExpress.XtraEditors.TextEdit();
            this.wcTargetRepABALabel = new DevExpress.XtraEditors.LabelControl();
            this.wcTargetRepAbsUnit = new System.Windows.Forms.Label();
            this.wcStabTimeUnit = new System.Windows.Forms.Label();
            this.wcNominalWeightUnit = new System.Windows.Forms.Label();
            this.wcNumberOfWeighingsValue = new DevExpress.XtraEditors.TextEdit();
            this.wcNumberOfWeighingsLabel = new DevExpress.XtraEditors.LabelControl();
            this.wcTargetRepAbsValue = new DevExpress.XtraEditors.TextEdit();
            this.wcTargetRepAbsLabel = new DevExpress.XtraEditors.LabelControl();
            this.wcStabTimeValue = new DevExpress.XtraEditors.TextEdit();
            this.wcNominalWeighValue = new DevExpress.XtraEditors.TextEdit();
            this.wcStabTimeLabel = new DevExpress.XtraEditors.LabelControl();
            this.wcBalanceValue = new DevExpress.XtraEditors.TextEdit();
            this.wcNominalLabel = new DevExpress.XtraEditors.LabelControl();
            this.wcBalanceLabel = new DevExpress.XtraEditors.LabelControl();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ccTestResultAbsStatus = new DevExpress.XtraEditors.LabelControl();
            this.ccTestResultAbsLabel = new DevExpress.XtraEditors.LabelControl();
            this.wcStDevAbsUnit = new DevExpress.XtraEditors.LabelControl();
            this.ccTestResultABAStatus = new DevExpress.XtraEditors.LabelControl();
            this.ccStdDevAbsValue = new DevExpress.XtraEditors.LabelControl();
            this.wcStdevABAUnit = new DevExpress.XtraEditors.LabelControl();
            this.ccStdDevABAValue = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ccTestResultABALabel = new DevExpress.XtraEditors.LabelControl();
            this.ccStdevABALabel = new DevExpress.XtraEditors.LabelControl();
            this.ccStdevAbsLabel = new DevExpress.XtraEditors.LabelControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wcTargetRepABAValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcNumberOfWeighingsValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcTargetRepAbsValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcStabTimeValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcNominalWeighValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcBalanceValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonUndo
            // 
            this.buttonUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonUndo.Location = new System.Drawing.Point(96, 15);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(75, 21);
            this.buttonUndo.TabIndex = 10;
            this.buttonUndo.Text = "Undo";
            // 
            // buttonReset
            // 
            this.buttonReset.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonReset.Location = new System.Drawing.Point(177, 15);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 21);
            this.buttonReset.TabIndex = 9;
            this.buttonReset.Text = "Reset";
            // 
            // buttonNext
            // 
            this.buttonNext.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonNext.Location = new System.Drawing.Point(15, 15);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 21);
            this.buttonNext.TabIndex = 8;
            this.buttonNext.Text = "Next";
            // 
            // buttonOK
            // 
            this.buttonOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonOK.Location = new System.Drawing.Point(258, 15);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 21);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.wcTargetRepABAUnit);
            this.xtraScrollableControl1.Controls.Add(this.wcTargetRepABAValue);
            this.xtraScrollableControl1.Controls.Add(this.wcTargetRepABALabel);
            this.xtraScrollableControl1.Controls.Add(this.buttonOK);
            this.xtraScrollableControl1.Controls.Add(this.buttonReset);
            this.xtraScrollableControl1.Controls.Add(this.buttonUndo);
            this.xtraScrollableControl1.Controls.Add(this.wcTargetRepAbsUnit);
            this.xtraScrollableControl1.Controls.Add(this.wcStabTimeUnit);
            this.xtraScrollableControl1.Controls.Add(this.buttonNext);
            this.xtraScrollableControl1.Controls.Add(this.wcNominalWeightUnit);
            this.xtraScrollableControl1.Controls.Add(this.wcNumberOfWeighingsValue);
            this.xtraScrollableControl1.Controls.Add(this.wcNumberOfWeighingsLabel);
            this.xtraScrollableControl1.Controls.Add(this.wcTargetRepAbsValue);
            this.xtraScrollableControl1.Controls.Add(this.wcTargetRepAbsLabel);
            this.xtraScrollableControl1.Controls.Add(this.wcStabTimeValue);
            this.xtraScrollableControl1.Controls.Add(this.wcNominalWeighValue);
            this.xtraScrollableControl1.Controls.Add(this.wcStabTimeLabel);
            this.xtraScrollableControl1.Controls.Add(this.wcBalanceValue);
            this.xtraScrollableControl1.Controls.Add(this.wcNominalLabel);
            this.xtraScrollableControl1.Controls.Add(this.wcBalanceLabel);
            this.xtraScrollableControl1.Controls.Add(this.webBrowser1);
            this.xtraScrollableControl1.Controls.Add(this.panelControl1);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl1.Size = new System.Drawing.Size(626, 602);
            this.xtraScrollableControl1.TabIndex = 17;
            // 
            // wcTargetRepABAUnit
            // 
            this.wcTargetRepABAUnit.AutoSize = true;
            this.wcTargetRepABAUnit.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcTargetRepABAUnit.Location = new System.Drawing.Point(562, 133);
            this.wcTargetRepABAUnit.Name = "wcTargetRepABAUnit";
            this.wcTargetRepABAUnit.Size = new System.Drawing.Size(13, 13);
            this.wcTargetRepABAUnit.TabIndex = 73;
            this.wcTargetRepABAUnit.Text = "g";
            // 
            // wcTargetRepABAValue
            // 
            this.wcTargetRepABAValue.Enabled = false;
            this.wcTargetRepABAValue.Location = new System.Drawing.Point(429, 128);
            this.wcTargetRepABAValue.Name = "wcTargetRepABAValue";
            this.wcTargetRepABAValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.wcTargetRepABAValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcTargetRepABAValue.Properties.Appearance.Options.UseBackColor = true;
            this.wcTargetRepABAValue.Properties.Appearance.Options.UseForeColor = true;
            this.wcTargetRepABAValue.Properties.Mask.EditMask = "[0-9]*.[0-9]*";
            this.wcTargetRepABAValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.wcTargetRepABAValue.Size = new System.Drawing.Size(130, 20);
            this.wcTargetRepABAValue.TabIndex = 72;
            // 
            // wcTargetRepABALabel
            // 
            this.wcTargetRepABALabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.wcTargetRepABALabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcTargetRepABALabel.Appearance.Options.UseBorderColor = true;
            this.wcTargetRepABALabel.Appearance.Options.UseForeColor = true;
            this.wcTargetRepABALabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.wcTargetRepABALabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.wcTargetRepABALabel.Location = new System.Drawing.Point(12, 127);
            this.wcTargetRepABALabel.Name = "wcTargetRepABALabel";
            this.wcTargetRepABALabel.Padding = new System.Windows.Forms.Padding(6);
            this.wcTargetRepABALabel.Size = new System.Drawing.Size(599, 22);
            this.wcTargetRepABALabel.TabIndex = 71;
            this.wcTargetRepABALabel.Text = "Target ABA Repeatability";
            // 
            // wcTargetRepAbsUnit
            // 
            this.wcTargetRepAbsUnit.AutoSize = true;
            this.wcTargetRepAbsUnit.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcTargetRepAbsUnit.Location = new System.Drawing.Point(562, 155);
            this.wcTargetRepAbsUnit.Name = "wcTargetRepAbsUnit";
            this.wcTargetRepAbsUnit.Size = new System.Drawing.Size(13, 13);
            this.wcTargetRepAbsUnit.TabIndex = 70;
            this.wcTargetRepAbsUnit.Text = "g";
            // 
            // wcStabTimeUnit
            // 
            this.wcStabTimeUnit.AutoSize = true;
            this.wcStabTimeUnit.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcStabTimeUnit.Location = new System.Drawing.Point(562, 110);
            this.wcStabTimeUnit.Name = "wcStabTimeUnit";
            this.wcStabTimeUnit.Size = new System.Drawing.Size(23, 13);
            this.wcStabTimeUnit.TabIndex = 69;
            this.wcStabTimeUnit.Text = "sec";
            // 
            // wcNominalWeightUnit
            // 
            this.wcNominalWeightUnit.AutoSize = true;
            this.wcNominalWeightUnit.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcNominalWeightUnit.Location = new System.Drawing.Point(562, 88);
            this.wcNominalWeightUnit.Name = "wcNominalWeightUnit";
            this.wcNominalWeightUnit.Size = new System.Drawing.Size(29, 13);
            this.wcNominalWeightUnit.TabIndex = 68;
            this.wcNominalWeightUnit.Text = "baht";
            // 
            // wcNumberOfWeighingsValue
            // 
            this.wcNumberOfWeighingsValue.Enabled = false;
            this.wcNumberOfWeighingsValue.Location = new System.Drawing.Point(429, 172);
            this.wcNumberOfWeighingsValue.Name = "wcNumberOfWeighingsValue";
            this.wcNumberOfWeighingsValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.wcNumberOfWeighingsValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcNumberOfWeighingsValue.Properties.Appearance.Options.UseBackColor = true;
            this.wcNumberOfWeighingsValue.Properties.Appearance.Options.UseForeColor = true;
            this.wcNumberOfWeighingsValue.Properties.Mask.EditMask = "[0-9]*.[0-9]*";
            this.wcNumberOfWeighingsValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.wcNumberOfWeighingsValue.Size = new System.Drawing.Size(130, 20);
            this.wcNumberOfWeighingsValue.TabIndex = 67;
            // 
            // wcNumberOfWeighingsLabel
            // 
            this.wcNumberOfWeighingsLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.wcNumberOfWeighingsLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcNumberOfWeighingsLabel.Appearance.Options.UseBorderColor = true;
            this.wcNumberOfWeighingsLabel.Appearance.Options.UseForeColor = true;
            this.wcNumberOfWeighingsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.wcNumberOfWeighingsLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.wcNumberOfWeighingsLabel.Location = new System.Drawing.Point(12, 171);
            this.wcNumberOfWeighingsLabel.Name = "wcNumberOfWeighingsLabel";
            this.wcNumberOfWeighingsLabel.Padding = new System.Windows.Forms.Padding(6);
            this.wcNumberOfWeighingsLabel.Size = new System.Drawing.Size(599, 22);
            this.wcNumberOfWeighingsLabel.TabIndex = 66;
            this.wcNumberOfWeighingsLabel.Text = "Number of weighings";
            // 
            // wcTargetRepAbsValue
            // 
            this.wcTargetRepAbsValue.Enabled = false;
            this.wcTargetRepAbsValue.Location = new System.Drawing.Point(429, 150);
            this.wcTargetRepAbsValue.Name = "wcTargetRepAbsValue";
            this.wcTargetRepAbsValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.wcTargetRepAbsValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcTargetRepAbsValue.Properties.Appearance.Options.UseBackColor = true;
            this.wcTargetRepAbsValue.Properties.Appearance.Options.UseForeColor = true;
            this.wcTargetRepAbsValue.Properties.Mask.EditMask = "[0-9]*.[0-9]*";
            this.wcTargetRepAbsValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.wcTargetRepAbsValue.Size = new System.Drawing.Size(130, 20);
            this.wcTargetRepAbsValue.TabIndex = 60;
            // 
            // wcTargetRepAbsLabel
            // 
            this.wcTargetRepAbsLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.wcTargetRepAbsLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcTargetRepAbsLabel.Appearance.Options.UseBorderColor = true;
            this.wcTargetRepAbsLabel.Appearance.Options.UseForeColor = true;
            this.wcTargetRepAbsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.wcTargetRepAbsLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.wcTargetRepAbsLabel.Location = new System.Drawing.Point(12, 149);
            this.wcTargetRepAbsLabel.Name = "wcTargetRepAbsLabel";
            this.wcTargetRepAbsLabel.Padding = new System.Windows.Forms.Padding(6);
            this.wcTargetRepAbsLabel.Size = new System.Drawing.Size(599, 22);
            this.wcTargetRepAbsLabel.TabIndex = 59;
            this.wcTargetRepAbsLabel.Text = "Target Absolute Repeatability";
            // 
            // wcStabTimeValue
            // 
            this.wcStabTimeValue.Enabled = false;
            this.wcStabTimeValue.Location = new System.Drawing.Point(429, 106);
            this.wcStabTimeValue.Name = "wcStabTimeValue";
            this.wcStabTimeValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.wcStabTimeValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcStabTimeValue.Properties.Appearance.Options.UseBackColor = true;
            this.wcStabTimeValue.Properties.Appearance.Options.UseForeColor = true;
            this.wcStabTimeValue.Properties.Mask.EditMask = "[0-9]*";
            this.wcStabTimeValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.wcStabTimeValue.Size = new System.Drawing.Size(130, 20);
            this.wcStabTimeValue.TabIndex = 59;
            // 
            // wcNominalWeighValue
            // 
            this.wcNominalWeighValue.Enabled = false;
            this.wcNominalWeighValue.Location = new System.Drawing.Point(429, 84);
            this.wcNominalWeighValue.Name = "wcNominalWeighValue";
            this.wcNominalWeighValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.wcNominalWeighValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcNominalWeighValue.Properties.Appearance.Options.UseBackColor = true;
            this.wcNominalWeighValue.Properties.Appearance.Options.UseForeColor = true;
            this.wcNominalWeighValue.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            this.wcNominalWeighValue.Properties.Mask.EditMask = "[0-9]*.[0-9]*";
            this.wcNominalWeighValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.wcNominalWeighValue.Size = new System.Drawing.Size(130, 20);
            this.wcNominalWeighValue.TabIndex = 58;
            // 
            // wcStabTimeLabel
            // 
            this.wcStabTimeLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.wcStabTimeLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcStabTimeLabel.Appearance.Options.UseBorderColor = true;
            this.wcStabTimeLabel.Appearance.Options.UseForeColor = true;
            this.wcStabTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.wcStabTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.wcStabTimeLabel.Location = new System.Drawing.Point(12, 105);
            this.wcStabTimeLabel.Name = "wcStabTimeLabel";
            this.wcStabTimeLabel.Padding = new System.Windows.Forms.Padding(6);
            this.wcStabTimeLabel.Size = new System.Drawing.Size(599, 22);
            this.wcStabTimeLabel.TabIndex = 56;
            this.wcStabTimeLabel.Text = "Stabilization Time";
            // 
            // wcBalanceValue
            // 
            this.wcBalanceValue.Enabled = false;
            this.wcBalanceValue.Location = new System.Drawing.Point(429, 62);
            this.wcBalanceValue.Name = "wcBalanceValue";
            this.wcBalanceValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.wcBalanceValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcBalanceValue.Properties.Appearance.Options.UseBackColor = true;
            this.wcBalanceValue.Properties.Appearance.Options.UseForeColor = true;
            this.wcBalanceValue.Size = new System.Drawing.Size(180, 20);
            this.wcBalanceValue.TabIndex = 57;
            // 
            // wcNominalLabel
            // 
            this.wcNominalLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.wcNominalLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcNominalLabel.Appearance.Options.UseBorderColor = true;
            this.wcNominalLabel.Appearance.Options.UseForeColor = true;
            this.wcNominalLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.wcNominalLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.wcNominalLabel.Location = new System.Drawing.Point(12, 83);
            this.wcNominalLabel.Name = "wcNominalLabel";
            this.wcNominalLabel.Padding = new System.Windows.Forms.Padding(6);
            this.wcNominalLabel.Size = new System.Drawing.Size(599, 22);
            this.wcNominalLabel.TabIndex = 56;
            this.wcNominalLabel.Text = "Nominal Weight";
            // 
            // wcBalanceLabel
            // 
            this.wcBalanceLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.wcBalanceLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.wcBalanceLabel.Appearance.Options.UseBorderColor = true;
            this.wcBalanceLabel.Appearance.Options.UseForeColor = true;
            this.wcBalanceLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.wcBalanceLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.wcBalanceLabel.Location = new System.Drawing.Point(12, 61);
            this.wcBalanceLabel.Name = "wcBalanceLabel";
            this.wcBalanceLabel.Padding = new System.Windows.Forms.Padding(6);
            this.wcBalanceLabel.Size = new System.Drawing.Size(599, 22);
            this.wcBalanceLabel.TabIndex = 56;
            this.wcBalanceLabel.Text = "Balance";
            // 
            // webBrowser1
            // 
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(11, 200);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(600, 300);
            this.webBrowser1.TabIndex = 55;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelControl1.Appearance.BackColor2 = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pictureBox1);
            this.panelControl1.Controls.Add(this.ccTestResultAbsStatus);
            this.panelControl1.Controls.Add(this.ccTestResultAbsLabel);
            this.panelControl1.Controls.Add(this.wcStDevAbsUnit);
            this.panelControl1.Controls.Add(this.ccTestResultABAStatus);
            this.panelControl1.Controls.Add(this.ccStdDevAbsValue);
            this.panelControl1.Controls.Add(this.wcStdevABAUnit);
            this.panelControl1.Controls.Add(this.ccStdDevABAValue);
            this.panelControl1.Controls.Add(this.pictureBox2);
            this.panelControl1.Controls.Add(this.ccTestResultABALabel);
            this.panelControl1.Controls.Add(this.ccStdevABALabel);
            this.panelControl1.Controls.Add(this.ccStdevAbsLabel);
            this.panelControl1.Location = new System.Drawing.Point(12, 505);
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(8);
            this.panelControl1.Size = new System.Drawing.Size(599, 85);
            this.panelControl1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.pictureBox1.Location = new System.Drawing.Point(561, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            // 
            // ccTestResultAbsStatus
            // 
            this.ccTestResultAbsStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ccTestResultAbsStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ccTestResultAbsStatus.Appearance.Options.UseForeColor = true;
            this.ccTestResultAbsStatus.Appearance.Options.UseTextOptions = true;
            this.ccTestResultAbsStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ccTestResultAbsStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.ccTestResultAbsStatus.Location = new System.Drawing.Point(505, 26);
            this.ccTestResultAbsStatus.Name = "ccTestResultAbsStatus";
            this.ccTestResultAbsStatus.Size = new System.Drawing.Size(50, 13);
            this.ccTestResultAbsStatus.TabIndex = 26;
            this.ccTestResultAbsStatus.Text = "----";
            // 
            // ccTestResultAbsLabel
            // 
            this.ccTestResultAbsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccTestResultAbsLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.ccTestResultAbsLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ccTestResultAbsLabel.Appearance.Options.UseBorderColor = true;
            this.ccTestResultAbsLabel.Appearance.Options.UseForeColor = true;
            this.ccTestResultAbsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.ccTestResultAbsLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ccTestResultAbsLabel.Location = new System.Drawing.Point(1, 21);
            this.ccTestResultAbsLabel.Name = "ccTestResultAbsLabel";
            this.ccTestResultAbsLabel.Padding = new System.Windows.Forms.Padding(6);
            this.ccTestResultAbsLabel.Size = new System.Drawing.Size(599, 22);
            this.ccTestResultAbsLabel.TabIndex = 25;
            this.ccTestResultAbsLabel.Text = "Test Result (Absolute)";
            // 
            // wcStDevAbsUnit
            // 
            this.wcStDevAbsUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.wcStDevAbsUnit.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.wcStDevAbsUnit.Appearance.Options.UseForeColor = true;
            this.wcStDevAbsUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.wcStDevAbsUnit.Location = new System.Drawing.Point(566, 5);
            this.wcStDevAbsUnit.Name = "wcStDevAbsUnit";
            this.wcStDevAbsUnit.Size = new System.Drawing.Size(22, 13);
            this.wcStDevAbsUnit.TabIndex = 24;
            this.wcStDevAbsUnit.Text = "kg";
            // 
            // ccTestResultABAStatus
            // 
            this.ccTestResultABAStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ccTestResultABAStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ccTestResultABAStatus.Appearance.Options.UseForeColor = true;
            this.ccTestResultABAStatus.Appearance.Options.UseTextOptions = true;
            this.ccTestResultABAStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ccTestResultABAStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.ccTestResultABAStatus.Location = new System.Drawing.Point(505, 68);
            this.ccTestResultABAStatus.Name = "ccTestResultABAStatus";
            this.ccTestResultABAStatus.Size = new System.Drawing.Size(50, 13);
            this.ccTestResultABAStatus.TabIndex = 18;
            this.ccTestResultABAStatus.Text = "----";
            // 
            // ccStdDevAbsValue
            // 
            this.ccStdDevAbsValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ccStdDevAbsValue.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ccStdDevAbsValue.Appearance.Options.UseForeColor = true;
            this.ccStdDevAbsValue.Appearance.Options.UseTextOptions = true;
            this.ccStdDevAbsValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ccStdDevAbsValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.ccStdDevAbsValue.Location = new System.Drawing.Point(503, 5);
            this.ccStdDevAbsValue.Name = "ccStdDevAbsValue";
            this.ccStdDevAbsValue.Size = new System.Drawing.Size(60, 13);
            this.ccStdDevAbsValue.TabIndex = 14;
            this.ccStdDevAbsValue.Text = "0.0000000";
            // 
            // wcStdevABAUnit
            // 
            this.wcStdevABAUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.wcStdevABAUnit.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.wcStdevABAUnit.Appearance.Options.UseForeColor = true;
            this.wcStdevABAUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.wcStdevABAUnit.Location = new System.Drawing.Point(566, 47);
            this.wcStdevABAUnit.Name = "wcStdevABAUnit";
            this.wcStdevABAUnit.Size = new System.Drawing.Size(22, 13);
            this.wcStdevABAUnit.TabIndex = 13;
            this.wcStdevABAUnit.Text = "kg";
            // 
            // ccStdDevABAValue
            // 
            this.ccStdDevABAValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ccStdDevABAValue.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ccStdDevABAValue.Appearance.Options.UseForeColor = true;
            this.ccStdDevABAValue.Appearance.Options.UseTextOptions = true;
            this.ccStdDevABAValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ccStdDevABAValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.ccStdDevABAValue.Location = new System.Drawing.Point(503, 47);
            this.ccStdDevABAValue.Name = "ccStdDevABAValue";
            this.ccStdDevABAValue.Size = new System.Drawing.Size(60, 13);
            this.ccStdDevABAValue.TabIndex = 12;
            this.ccStdDevABAValue.Text = "0.0000000";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.pictureBox2.Location = new System.Drawing.Point(561, 66);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // ccTestResultABALabel
            // 
            this.ccTestResultABALabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccTestResultABALabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.ccTestResultABALabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ccTestResultABALabel.Appearance.Options.UseBorderColor = true;
            this.ccTestResultABALabel.Appearance.Options.UseForeColor = true;
            this.ccTestResultABALabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.ccTestResultABALabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ccTestResultABALabel.Location = new System.Drawing.Point(1, 63);
            this.ccTestResultABALabel.Name = "ccTestResultABALabel";
            this.ccTestResultABALabel.Padding = new System.Windows.Forms.Padding(6);
            this.ccTestResultABALabel.Size = new System.Drawing.Size(599, 22);
            this.ccTestResultABALabel.TabIndex = 3;
            this.ccTestResultABALabel.Text = "Test Result (ABA)";
            // 
            // ccStdevABALabel
            // 
            this.ccStdevABALabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccStdevABALabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.ccStdevABALabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ccStdevABALabel.Appearance.Options.UseBorderColor = true;
            this.ccStdevABALabel.Appearance.Options.UseForeColor = true;
            this.ccStdevABALabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.ccStdevABALabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ccStdevABALabel.Location = new System.Drawing.Point(1, 42);
            this.ccStdevABALabel.Name = "ccStdevABALabel";
            this.ccStdevABALabel.Padding = new System.Windows.Forms.Padding(6);
            this.ccStdevABALabel.Size = new System.Drawing.Size(599, 22);
            this.ccStdevABALabel.TabIndex = 2;
            this.ccStdevABALabel.Text = "Std. Deviation (ABA)";
            // 
            // ccStdevAbsLabel
            // 
            this.ccStdevAbsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccStdevAbsLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.ccStdevAbsLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ccStdevAbsLabel.Appearance.Options.UseBorderColor = true;
            this.ccStdevAbsLabel.Appearance.Options.UseForeColor = true;
            this.ccStdevAbsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.ccStdevAbsLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ccStdevAbsLabel.Location = new System.Drawing.Point(1, 0);
            this.ccStdevAbsLabel.Name = "ccStdevAbsLabel";
            this.ccStdevAbsLabel.Padding = new System.Windows.Forms.Padding(6);
            this.ccStdevAbsLabel.Size = new System.Drawing.Size(599, 22);
            this.ccStdevAbsLabel.TabIndex = 1;
            this.ccStdevAbsLabel.Text = "Std. Deviation (Absolute)";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // CCRepeatabilityCombined
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "CCRepeatabilityCombined";
            this.Size = new System.Drawing.Size(626, 602);
            this.Load += new System.EventHandler(this.CCRepeatabilityABA_Load);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wcTargetRepABAValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcNumberOfWeighingsValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcTargetRepAbsValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcStabTimeValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcNominalWeighValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wcBalanceValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
