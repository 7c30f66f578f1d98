/*
 * Runs an operator-driven off-centre loading test on a mass comparator and shows its readings in
 * an HTML table. Initialize clears the last result, starts the comparator eccentricity service and
 * executes it. The service reports back through OnServiceNotification, which replaces the result,
 * updates the buttons and the shared status in settings, and starts a short timer. Timer1_Tick
 * then shows either the next load-position prompt or the completion message, and sends the
 * operator's answer back to the activity. Next clicks start the run through OnStart or request
 * captures, and OK writes the finished result to the service report and to the certificate XML.
 */
namespace LARSII.Modules
{
	using DevExpress.XtraEditors;
	using LARSII;
	using LARSII.Language;
	using PRIRONOR.DevicePackage;
	using PRIRONOR.DevicePackage.DataTypes;
	using PRIRONOR.DevicePackage.Kernel;
	using PRIRONOR.Lars.Core;
	using PRIRONOR.Lars.Core.Tests;
	using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;
	using PRIRONOR.Lars.Usp41Certificate;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	/// <summary>
	/// Test module for the off-centre loading test of a mass comparator. It starts the comparator
	/// eccentricity service, reacts to its notifications and prompts the operator for each
	/// position. On OK it writes the result to the service report and the certificate.
	/// </summary>
	public class CCEccentricity : TestModuleBase, ICCFunction
	{
		private const double DefaultValue = 0.0;
		/// <summary>
		/// Latest result from the service. Each notification replaces it and Initialize clears it;
		/// DisplayOutput, Timer1_Tick, OK and the certificate builder read it.
		/// </summary>
		private ComparatorEccentricityTestResult result;
		/// <summary>
		/// Supplied by the caller. It holds the configured test weight, specification,
		/// stabilization time and pan options, and the EccentricityTestStatus that this class moves
		/// through Initialize, Busy and Done and that Status returns.
		/// </summary>
		private CCSettings settings;
		/// <summary>
		/// Receives the eccentricity test section when OK is clicked.
		/// </summary>
		private CCCertificate certificate;
		/// <summary>
		/// Owns timer1 and is disposed in Dispose.
		/// </summary>
		private IContainer components;
		private SimpleButton buttonUndo;
		private SimpleButton buttonReset;
		private SimpleButton buttonNext;
		private SimpleButton buttonOK;
		private LabelControl cclTestResultStatus;
		private LabelControl cclMaxDeviationValue;
		private LabelControl cclMaxDeviationLabel;
		private LabelControl cclTestResultLabel;
		private PictureBox pictureBox2;
		private PanelControl panelControl1;
		private XtraScrollableControl xtraScrollableControl1;
		private WebBrowser webBrowser1;
		private LabelControl teSpecificationUnit;
		private TextEdit ccTestWeightValue;
		private LabelControl teTestWeightUnit;
		private TextEdit ccSpecificationValue;
		private LabelControl ccSpecificationLabel;
		private LabelControl ccTestWeightLabel;
		private LabelControl labelControl20;
		private TextEdit ccBalanceValue;
		private LabelControl ccBalanceLabel;
		private TextEdit ccStabilizationTimeValue;
		private LabelControl ccStabilizationTimeUnit;
		private LabelControl ccStabilizationTimeLabel;
		/// <summary>
		/// Fires 10 ms after a capture notification starts it, and its handler stops it at once, so
		/// each capture gives exactly one tick.
		/// </summary>
		private Timer timer1;
		/// <summary>
		/// Read-only display of the pan shape from settings; it is filled when the service reports
		/// its Initialize state.
		/// </summary>
		private TextEdit textEditPanShape;
		private TextEdit textEditUseTestPan;
		private LabelControl labelPanShape;
		private LabelControl labelUseTestPan;

		/// <summary>
		/// When args is not empty, args[0] must be a CCSettings and args[1] a CCCertificate, so a
		/// single argument throws. Without args, settings stays null and Initialize and Status
		/// throw when called.
		/// </summary>
		public CCEccentricity(params object[] args)
		{
			// The designer call must come first, because it creates the buttons that the next four
			// lines hand to the base class.
			this.InitializeComponent();
			// The base class works through these properties. ResetButton, for example, is the
			// button that OnCancelButtonClick clicks.
			this.NextButton = this.buttonNext;
			this.OKButton = this.buttonOK;
			this.UndoButton = this.buttonUndo;
			this.ResetButton = this.buttonReset;
			if (args.Length > 0)
			{
				this.settings = (CCSettings)args[0];
				this.certificate = (CCCertificate)args[1];
			}
			// OK is the only place that sets this to true.
			this.ResultAddedToReport = false;
		}

		/// <summary>
		/// Set true only after OK has written the result to the report.
		/// </summary>
		public bool ResultAddedToReport
		{
			get;
			set;
		}

		/// <summary>
		/// Returns false when base.Initialize fails; the timer is stopped and the result is cleared
		/// either way. On success it resets the form, starts and executes the service and returns
		/// true.
		/// </summary>
		public override bool Initialize()
		{
			// The timer is stopped before the result is cleared, so a pending tick cannot prompt
			// against a discarded run.
			this.timer1.Stop();
			// With the result cleared, the DisplayOutput call below draws the nine position rows
			// with no readings until the service sends data.
			this.result = null;
			if (base.Initialize())
			{
				this.Reset();
				// The wait state is left in Timer1_Tick, when the test finishes or the operator
				// cancels a prompt.
				base.SetWaitState(true);
				// Started false makes the first Next click go through OnStart and not request a
				// capture.
				base.Started = false;
				// Status reports Initialize from here until OnStart or a capture notification
				// moves it to Busy.
				this.settings.EccentricityTestStatus = CCTestStatus.Initialize;
				// The operator cannot edit the stabilization time. The Initialize notification
				// fills it from settings, and OnStart and Timer1_Tick read its text.
				this.ccStabilizationTimeValue.Enabled = false;
				this.DisplayOutput();
				// The returned activity becomes base.Activity. End, the Next handler, the OK
				// handler and Timer1_Tick all work through it.
				base.Activity = PRIRONOR.Lars.Core.LarsApplication.Instance.StartService(this, PRIRONOR.Lars.Core.LarsServiceId.ComparatorEccentricityTest);
				base.Activity.Execute(new object[1] { true });
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the shared status that Initialize, the notification handler, OnStart and OK write.
		/// </summary>
		public CCTestStatus Status()
		{
			return this.settings.EccentricityTestStatus;
		}

		/// <summary>
		/// With no activity the call does nothing, unless the status is NotApplicable. A finished
		/// test restarts only after the operator confirms.
		/// </summary>
		public void Start()
		{
			// NotApplicable starts a test even when no activity exists, because Initialize creates
			// one.
			if (this.settings.EccentricityTestStatus == CCTestStatus.NotApplicable)
			{
				this.Initialize();
			}
			else
			{
				if (base.Activity == null)
				{
					return;
				}
				// A finished test is restarted only on Yes. On No the finished result and status
				// stay as they are.
				if (this.settings.EccentricityTestStatus == CCTestStatus.Done)
				{
					DialogResult dialogResult = this.PromptRepeatTest();
					if (dialogResult == DialogResult.Yes)
					{
						this.Initialize();
					}
				}
				else
				{
					// Any other status, such as Initialize or Busy, restarts at once without
					// asking. The readings taken so far are discarded because Initialize clears
					// the result.
					this.Initialize();
				}
			}
		}

		/// <summary>
		/// Acts only while an activity exists: it ends the service, unsubscribes from its
		/// notifications and disables OK.
		/// </summary>
		public void End()
		{
			if (base.Activity != null)
			{
				// The service is ended before the handler is detached. Setting Activity to null
				// afterwards makes Start return early and sends the next Next click to its
				// repeat-test branch.
				PRIRONOR.Lars.Core.LarsApplication.Instance.EndCurrentService();
				PRIRONOR.Lars.Core.LarsApplication.Instance.ServiceNotify -= new PRIRONOR.Lars.Core.ServiceNotification(this.OnServiceNotification);
				base.Activity = null;
				this.buttonOK.Enabled = false;
			}
		}

		/// <summary>
		/// Restores the buttons and summary labels to the not-started state. The result and the
		/// readings table are left as they are.
		/// </summary>
		protected override void Reset()
		{
			// The caption goes back to Start. TranslateControls had set it to Next.
			this.buttonNext.Text = LanguageHelper.GetCaption("buttonStart");
			this.cclMaxDeviationValue.Text = string.Empty;
			// DisplayOutput also writes these four dashes when a result has no readings.
			this.cclTestResultStatus.Text = "----";
			this.pictureBox2.Image = null;
			this.buttonNext.Enabled = true;
			this.buttonUndo.Enabled = false;
			this.buttonReset.Enabled = false;
			this.buttonOK.Enabled = false;
		}

		protected override bool OnServiceNotification(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
		{
			// The base handler sees every notification, whatever type its data has.
			base.OnServiceNotification(sender, e);
			// The field is overwritten on every notification and becomes null when the data is of
			// another type. Such notifications fall through without touching the form.
			this.result = e.Result.Data as ComparatorEccentricityTestResult;
			if (this.result != null)
			{
				switch (e.Result.State)
				{
					case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Initialize:
						// The Initialize state copies the configured values into the read-only
						// fields. One unit fills both the test weight unit and the specification
						// unit.
						this.ccBalanceValue.Text = this.settings.CCOnlineTestResult.ComparatorWeighSettings.Balance;
						this.teTestWeightUnit.Text = this.settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
						this.teSpecificationUnit.Text = this.settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
						this.ccSpecificationValue.Text = this.settings.EccentricitySpecification;
						this.ccTestWeightValue.Text = this.settings.EccentricityTestWeight;
						// Timer1_Tick later parses this text with int.Parse, so it has to be a
						// whole number.
						this.ccStabilizationTimeValue.Text = this.settings.EccentricityStabilizationTime.ToString();
						this.textEditUseTestPan.Text = this.settings.EccentricityUsePan ? "Yes" : "No";
						this.textEditPanShape.Text = this.settings.EccentricityPanShape.ToString();
						// A pan shape of none shows as blank instead of the enum name.
						if (this.settings.EccentricityPanShape == PanShapeEnum.none)
						{
							this.textEditPanShape.Text = string.Empty;
						}
						break;
					case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Error:
						// Error handling is left entirely to the base class.
						base.HandleErrorEvent(e);
						break;
					case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Cancelled:
					// The service (PRIRONOR.Lars.Core ComparatorEccentricityTest) answers Reset with Retry.
					case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Retry:
						// Cancel and Retry both return the form to the not-started state. The
						// readings table is redrawn from whatever result this notification
						// carried.
						this.Reset();
						this.DisplayOutput();
						this.settings.EccentricityTestStatus = CCTestStatus.Initialize;
						base.Started = false;
						break;
					case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Data:
						// An empty list means every reading has been undone, so the form returns
						// to its not-started state.
						if (this.result.WeightValues.Count > 0)
						{
							this.buttonUndo.Enabled = true;
							this.buttonReset.Enabled = true;
						}
						else
						{
							base.Started = false;
							this.Reset();
							this.buttonNext.Text = LanguageHelper.GetCaption("buttonStart");
							this.buttonOK.Enabled = false;
						}
						this.DisplayOutput();
						break;
					case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Capture:
					case PRIRONOR.DevicePackage.Kernel.ActivityEventState.StableCapture:
						if (this.result != null)
						{
							// Started true means the next Next click requests a capture and does
							// not call OnStart again.
							base.Started = true;
							this.settings.EccentricityTestStatus = CCTestStatus.Busy;
							// OK stays disabled during the run; the StableCapture branch below
							// enables it.
							this.buttonOK.Enabled = false;
							this.buttonUndo.Enabled = true;
							this.buttonReset.Enabled = true;
							this.DisplayOutput();
							// The caption changes from Start to Next once the first reading is in.
							if (this.result.WeightValues.Count == 1)
							{
								this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
							}
							// StableCapture marks the final reading. The status becomes Done and
							// Activity.Done is set, and Timer1_Tick reads that to show the
							// completion message instead of the next position prompt. A plain
							// Capture moves the draft shield before the next prompt.
							if (e.Result.State == PRIRONOR.DevicePackage.Kernel.ActivityEventState.StableCapture)
							{
								this.settings.EccentricityTestStatus = CCTestStatus.Done;
								base.Activity.Done = true;
								this.buttonOK.Enabled = true;
							}
							else
							{
								// When the activity is not a ComparatorEccentricityTest, the cast
								// gives null and the draft shield step is skipped.
								ComparatorEccentricityTest eccentricityTest = base.Activity as ComparatorEccentricityTest;
								if (eccentricityTest != null)
								{
									eccentricityTest.SetPositionOfDraftShield(true);
								}
							}
							// The timer defers the operator prompt to Timer1_Tick, so the modal
							// dialog opens after this notification handler has returned rather
							// than inside it. With a 10 ms interval it fires almost at once and
							// then stops itself.
							this.timer1.Start();
							return true;
						}
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// The method has three branches. Before the start it calls OnStart; once started with an
		/// activity it captures or offers a repeat; once started without an activity, that is after
		/// End, it offers a new test through Initialize.
		/// </summary>
		protected override void OnNextButtonClick(object sender, EventArgs e)
		{
			if (!base.Started)
			{
				this.OnStart();
				// This reads result, so a service notification carrying a result must arrive
				// before the first Next click. The flag is copied whether or not OnStart
				// succeeded.
				this.result.AsFoundAsLeft = this.settings.DoAsfoundAsLeft;
			}
			else if (base.Activity != null)
			{
				// After the last reading, Next offers a new test. On Yes the base reset runs and
				// Done is cleared, so Timer1_Tick prompts for positions again.
				if (base.Activity.Result.State == PRIRONOR.DevicePackage.Kernel.ActivityEventState.StableCapture)
				{
					DialogResult dialogResult = this.PromptRepeatTest();
					if (dialogResult == DialogResult.Yes)
					{
						base.OnResetButtonClick(sender, e);
						base.Activity.Done = false;
					}
					return;
				}
				// The new reading comes back later as a Capture or StableCapture notification, and
				// that notification advances the form.
				base.Activity.Execute(new object[1] { DevicePackageFunction.Capture });
			}
			else
			{
				DialogResult dialogResult = this.PromptRepeatTest();
				if (dialogResult == DialogResult.Yes)
				{
					// Initialize starts a new service, because End has already cleared the old
					// activity.
					this.Initialize();
				}
				return;
			}
			// The base handler runs only after a start attempt or a capture request, never after
			// one of the repeat prompts.
			base.OnNextButtonClick(sender, e);
		}

		/// <summary>
		/// A Yes/No question. Every caller acts only on Yes.
		/// </summary>
		protected DialogResult PromptRepeatTest()
		{
			return XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDS_MSG_ECCTESTCOMPLETECONFIRM"), LanguageHelper.LarsII, MessageBoxButtons.YesNo);
		}

		/// <summary>
		/// Does nothing unless the activity has started, and base.Activity must not be null when OK
		/// is clicked.
		/// </summary>
		protected override void OnOKButtonClick(object sender, EventArgs e)
		{
			if (base.Activity.Started)
			{
				DialogResult dialogResult = DialogResult.Yes;
				if (dialogResult == DialogResult.Yes)
				{
					// An end time that is already set is kept.
					if (this.result.EndDateTime == default(DateTime))
					{
						this.result.EndDateTime = DateTime.Now;
					}
					// The result goes to the service report first, then to the certificate. After
					// that all buttons are disabled and the status is Done.
					DataItem value = new DataItem(DataID.EccentricityTestResult, this.result, DataItemState.Ready);
					ServiceReport.Instance.Update(value);
					this.AddEccentricityResultToCertificate();
					this.buttonNext.Enabled = false;
					this.buttonUndo.Enabled = false;
					this.buttonReset.Enabled = false;
					this.buttonOK.Enabled = false;
					// Callers can read this flag to see that the result reached the report.
					this.ResultAddedToReport = true;
					this.settings.EccentricityTestStatus = CCTestStatus.Done;
				}
				else if (dialogResult == DialogResult.No)
				{
					this.ResultAddedToReport = false;
					this.settings.EccentricityTestStatus = CCTestStatus.Initialize;
				}
			}
		}

		/// <summary>
		/// Cancel behaves exactly as a click on the reset button.
		/// </summary>
		protected override void OnCancelButtonClick(object sender, EventArgs e)
		{
			this.ResetButton.PerformClick();
		}

		/// <summary>
		/// Next gets its Next caption here. Reset, which Initialize calls, replaces it with the
		/// Start caption.
		/// </summary>
		protected override void TranslateControls()
		{
			this.buttonUndo.Text = LanguageHelper.GetCaption("buttonUndo");
			this.buttonReset.Text = LanguageHelper.GetCaption("buttonReset");
			this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
			this.buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
			this.ccStabilizationTimeLabel.Text = LanguageHelper.GetCaption("IDS_UI_STABTIME");
			this.ccBalanceLabel.Text = LanguageHelper.GetCaption("labelBalance");
			this.labelControl20.Text = LanguageHelper.GetCaption("ttMeasurements");
			this.ccSpecificationLabel.Text = LanguageHelper.GetCaption("IDS_UI_SPECIFICATION");
			this.ccTestWeightLabel.Text = LanguageHelper.GetCaption("IDS_UI_TESTWEIGHT");
			this.cclTestResultLabel.Text = LanguageHelper.GetCaption("IDS_UI_TESTRESULT");
			this.cclMaxDeviationLabel.Text = LanguageHelper.GetCaption("IDS_MAXDEVIATION");
		}

		// generate the XML required by the USP41 certificate generation.
		private void AddEccentricityResultToCertificate()
		{
			const string reportUncertainty = "F{0}";
			const string resultRounding = "F{0}";
			// Readings get Precision decimals and deviations get one more. With Precision 4, a
			// reading is written with "F4", e.g. 100.0001, and a deviation with "F5", e.g.
			// 0.00012.
			string uncertaintyFormat = string.Format(reportUncertainty, this.result.Precision);
			string resultFormat = string.Format(resultRounding, this.result.Precision + 1);

			// Get instances of the object model to simplify XML generation:
			// - MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTest represents the test metadata like specifications, balance, and so on
			// - MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTestEccentricityReading represents the test readings.
			MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTest test = new MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTest();

			// Order is written as an empty string.
			test.Order = string.Empty;
			test.TestLoadECC = this.settings.EccentricityTestWeight;
			// The stabilization time comes from the result here, while the form shows the value
			// from settings.
			test.StabilizationTimeECC = this.result.StabilizationTime.ToString();
			// The two flags use different casing. TestPan is True or False, and ResultEccentricity
			// below is true or false.
			test.TestPan = this.settings.EccentricityUsePan ? "True" : "False";
			test.PanShape = this.settings.EccentricityPanShape.ToString();
			// With Precision 4, a MaxDifference of 0.00012 is written as "0.00012".
			test.EccentricityFinalResult = this.result.MaxDifference.ToString(resultFormat);
			test.SpecsEccentricity = this.result.GetSpecificationAsString();
			test.ResultEccentricity = this.result.Passed ? "true" : "false";

			// Save the result in the settings.
			if (this.settings.DoEccentricity)
			{
				// The settings summary reads Na whenever DoEccentricity is false, even though the
				// certificate still receives the full test.
				this.settings.EccentricityResult = this.result.Passed ? "Pass" : "Fail";
			}
			else
			{
				this.settings.EccentricityResult = "Na";
			}

			// one entry for each of the nine readings and each of the four deviations.
			const int eccentricityReadingCount = 13;
			// The thirteen slots hold one group per corner. The left front group is centre,
			// corner, centre, deviation; the others are corner, centre, deviation. Readings 0 to 8
			// fill slots 0, 1, 2, 4, 5, 7, 8, 10 and 11, and deviations 0 to 3 fill slots 3, 6, 9
			// and 12. WeightValues must hold at least nine entries and Difference at least four,
			// or the indexing below throws.
			test.EccentricityReadings = new MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTestEccentricityReading[eccentricityReadingCount];
			// Every slot gets its own object first, so the deviation slots have no TestPoint or
			// Value and carry only their deviation field.
			for (int i = 0; i < eccentricityReadingCount; i++)
			{
				test.EccentricityReadings[i] = new MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTestEccentricityReading();
			}
			test.EccentricityReadings[0].TestPoint = "CenterLF1";
			test.EccentricityReadings[0].Value = this.result.WeightValues[0].Value.ToString(uncertaintyFormat);
			test.EccentricityReadings[0].ValueGotFocus = "true";

			test.EccentricityReadings[1].TestPoint = "LeftFront";
			test.EccentricityReadings[1].Value = this.result.WeightValues[1].Value.ToString(uncertaintyFormat);
			test.EccentricityReadings[1].ValueGotFocus = "true";

			test.EccentricityReadings[2].TestPoint = "CenterLF2";
			test.EccentricityReadings[2].Value = this.result.WeightValues[2].Value.ToString(uncertaintyFormat);
			test.EccentricityReadings[2].ValueGotFocus = "true";

			// Each deviation slot sets only the field named for its corner. LF takes
			// Difference[0], LR Difference[1], RR Difference[2] and RF Difference[3].
			test.EccentricityReadings[3].DeviationEccentricityLF = this.result.Difference[0].ToString(resultFormat);

			test.EccentricityReadings[4].TestPoint = "LeftRear";
			test.EccentricityReadings[4].Value = this.result.WeightValues[3].Value.ToString(uncertaintyFormat);
			test.EccentricityReadings[4].ValueGotFocus = "true";

			test.EccentricityReadings[5].TestPoint = "CenterLR2";
			test.EccentricityReadings[5].Value = this.result.WeightValues[4].Value.ToString(uncertaintyFormat);
			test.EccentricityReadings[5].ValueGotFocus = "true";

			test.EccentricityReadings[6].DeviationEccentricityLR = this.result.Difference[1].ToString(resultFormat);

			test.EccentricityReadings[7].TestPoint = "RightRear";
			test.EccentricityReadings[7].Value = this.result.WeightValues[5].Value.ToString(uncertaintyFormat);
			test.EccentricityReadings[7].ValueGotFocus = "true";

			test.EccentricityReadings[8].TestPoint = "CenterRR2";
			test.EccentricityReadings[8].Value = this.result.WeightValues[6].Value.ToString(uncertaintyFormat);
			test.EccentricityReadings[8].ValueGotFocus = "true";

			test.EccentricityReadings[9].DeviationEccentricityRR = this.result.Difference[2].ToString(resultFormat);

			test.EccentricityReadings[10].TestPoint = "RightFront";
			test.EccentricityReadings[10].Value = this.result.WeightValues[7].Value.ToString(uncertaintyFormat);
			test.EccentricityReadings[10].ValueGotFocus = "true";

			test.EccentricityReadings[11].TestPoint = "CenterRF2";
			test.EccentricityReadings[11].Value = this.result.WeightValues[8].Value.ToString(uncertaintyFormat);
			test.EccentricityReadings[11].ValueGotFocus = "true";

			test.EccentricityReadings[12].DeviationEccentricityRF = this.result.Difference[3].ToString(resultFormat);

			// The test is handed to the certificate only after all thirteen slots are filled.
			this.certificate.AddEccentricityTestToXML(test);
		}

		/// <summary>
		/// OK starts disabled. It is enabled only by a StableCapture notification or by the
		/// completion branch of Timer1_Tick.
		/// </summary>
		private void CCEccentricity_Load(object sender, EventArgs e)
		{
			this.buttonOK.Enabled = false;
		}

		/// <summary>
		/// One-shot handler: it stops the timer and scrolls the table to the last row. It then
		/// shows either the completion message or the prompt for the next load position.
		/// </summary>
		private void Timer1_Tick(object sender, EventArgs e)
		{
			this.timer1.Stop();
			if (this.webBrowser1.Document.Body != null)
			{
				this.webBrowser1.Document.Window.ScrollTo(0, this.webBrowser1.Document.Body.ScrollRectangle.Height);
			}
			// Done is set by the StableCapture notification and cleared when the operator repeats
			// the test from Next.
			if (base.Activity.Done)
			{
				XtraMessageBox.Show(LanguageHelper.GetCaption("IDS_MSG_TESTCOMPLETED"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// Ends the wait state that Initialize entered.
				base.SetWaitState(false);
				this.buttonNext.Text = LanguageHelper.GetCaption("buttonNewTest");
				// Forcing the state to StableCapture makes the next Next click ask whether to
				// repeat the test instead of capturing again.
				base.Activity.Result.State = PRIRONOR.DevicePackage.Kernel.ActivityEventState.StableCapture;
				this.buttonUndo.Enabled = false;
				this.buttonReset.Enabled = false;
				this.buttonOK.Enabled = true;
			}
			else
			{
				// Each tick creates a new prompt and disposes of it after its dialog closes.
				WeighComPrompt weighComPrompt = new WeighComPrompt(true);
				weighComPrompt.Text = LanguageHelper.GetCaption("testComparatorEccentricity");
				// Continue sets the draft shield with false, after a plain Capture set it with
				// true.
				weighComPrompt.ContinueButtonClicked += delegate(object newSender, EventArgs myE)
				{
					((ComparatorEccentricityTest)base.Activity).SetPositionOfDraftShield(false);
				};
				// int.Parse throws when the stabilization field is empty or beyond int range. Its
				// mask accepts only digits, but it also accepts no digits at all.
				weighComPrompt.StabilizationTime = int.Parse(this.ccStabilizationTimeValue.Text);
				// This is always false here, so only the corner prompts are used and the rotated
				// captions are never chosen.
				bool positionRotatedClockwiseYes = false;
				// The caption depends on the result's state. A state not listed here leaves the
				// prompt text unset.
				switch (this.result.State)
				{
					// The initial state and all four centre states prompt for the centre position.
					case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityState.Center1:
					case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityState.Center2:
					case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityState.Center3:
					case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityState.Center4:
					case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityState.Initialize:
						weighComPrompt.SetPrompt(LanguageHelper.GetCaption("IDS_MSG_CENTER"));
						break;
					case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityState.Left:
						if (positionRotatedClockwiseYes)
						{
							weighComPrompt.SetPrompt(LanguageHelper.GetCaption("IDS_MSG_BACK"));
						}
						else
						{
							weighComPrompt.SetPrompt(LanguageHelper.GetCaption("IDS_MSG_LEFTFRONT"));
						}
						break;
					case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityState.Rear:
						if (positionRotatedClockwiseYes)
						{
							weighComPrompt.SetPrompt(LanguageHelper.GetCaption("IDS_MSG_RIGHT"));
						}
						else
						{
							weighComPrompt.SetPrompt(LanguageHelper.GetCaption("IDS_MSG_LEFTREAR"));
						}
						break;
					case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityState.Right:
						if (positionRotatedClockwiseYes)
						{
							weighComPrompt.SetPrompt(LanguageHelper.GetCaption("IDS_MSG_FRONT"));
						}
						else
						{
							weighComPrompt.SetPrompt(LanguageHelper.GetCaption("IDS_MSG_RIGHTREAR"));
						}
						break;
					case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorEccentricityState.Front:
						if (positionRotatedClockwiseYes)
						{
							weighComPrompt.SetPrompt(LanguageHelper.GetCaption("IDS_MSG_LEFT"));
						}
						else
						{
							weighComPrompt.SetPrompt(LanguageHelper.GetCaption("IDS_MSG_RIGHTFRONT"));
						}
						break;
				}
				// The prompt gets the activity's device context. The stabilization time was set
				// above.
				weighComPrompt.DeviceContext = base.Activity.DeviceContext;
				// Both outcomes send Cancel to the activity; the second argument is false when the
				// operator cancels the dialog and true when they continue. Only a dialog cancel
				// re-enables Next and leaves the wait state.
				if (weighComPrompt.ShowDialog(this) == DialogResult.Cancel)
				{
					base.Activity.Execute(new object[2]
					{
						DevicePackageFunction.Cancel,
						false
					});
					this.buttonNext.Enabled = true;
					base.SetWaitState(false);
				}
				else
				{
					base.Activity.Execute(new object[2]
					{
						DevicePackageFunction.Cancel,
						true
					});
				}
				weighComPrompt.Dispose();
				// OK is disabled after every position prompt; only the completion branch enables
				// it.
				this.buttonOK.Enabled = false;
			}
		}

		/// <summary>
		/// Checks run in order: test weight, then specification. Then the activity is initialised
		/// with stabilization time, test weight, specification and pan shape. In manual entry mode
		/// a rejected Initialize shows no message and leaves the status unchanged; otherwise the
		/// rejection is reported as an invalid stabilization time.
		/// </summary>
		private void OnStart()
		{
			if (this.ccTestWeightValue.Text.Length == 0)
			{
				XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDS_MSG_ENTERREFWEIGHT"), LanguageHelper.LarsII);
				base.ParentForm.ActiveControl = this.ccTestWeightValue;
			}
			else if (this.ccSpecificationValue.Text.Length == 0)
			{
				XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDS_MSG_ENTERSPEC"), LanguageHelper.LarsII);
				base.ParentForm.ActiveControl = this.ccSpecificationValue;
			}
			else if (base.ManualEntry)
			{
				// When manual entry succeeds, the status is left as it was; the Busy status is set
				// later by a capture notification.
				if (base.Activity.Execute(new object[] { DevicePackageFunction.Initialize, this.ccStabilizationTimeValue.Text, this.ccTestWeightValue.Text, this.ccSpecificationValue.Text, this.settings.EccentricityPanShape }))
				{
					this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
					base.Started = true;
				}
			}
			else if (base.Activity.Execute(new object[] { DevicePackageFunction.Initialize, this.ccStabilizationTimeValue.Text, this.ccTestWeightValue.Text, this.ccSpecificationValue.Text, this.settings.EccentricityPanShape }))
			{
				this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
				// Here the status becomes Busy at once. In manual mode it waits for the first
				// capture notification.
				base.Started = true;
				this.settings.EccentricityTestStatus = CCTestStatus.Busy;
			}
			else
			{
				XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDP_INVALIDSTABTIME"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// Focus moves to the stabilization field with its text selected.
				base.ActiveControl = this.ccStabilizationTimeValue;
				this.ccStabilizationTimeValue.SelectAll();
			}
		}

		/// <summary>
		/// Rebuilds the readings table as HTML and refreshes the max deviation and pass/fail labels
		/// from the current result. With no result, the rows show only numbers and positions.
		/// </summary>
		private void DisplayOutput()
		{
			// The page is rebuilt from scratch as one string on every call.
			string text = "<html>\r\n<body>\r\n";
			text += "<style>\r\n";
			text += "body,td {font-family:Tahoma,Arial; font-size:9pt;}\r\n";
			text += "</style>";
			text += "<table border=\"0\" cellspacing=\"1\" cellpadding=\"2\" width=\"100%\" style=\"table-layout:fixed\">";
			text += "<col width=\"40\" align=\"left\" />";
			text += "<tr bgcolor=\"#AAAAAA\">\r\n";
			text += "<td valign=\"top\">\r\n";
			text += "Nr.";
			text += "</td>\r\n";
			text += "<td valign=\"top\">\r\n";
			text += LanguageHelper.GetCaption("IDS_POSITION");
			text += "</td>\r\n";
			text += "<td valign=\"top\">\r\n";
			text += "Displayed Value";
			text += "</td>\r\n";
			text += "<td valign=\"top\">\r\n";
			text += LanguageHelper.GetCaption("IDS_DEVIATION");
			text += "</td>\r\n";
			text += "<td valign=\"top\">\r\n";
			text += LanguageHelper.GetCaption("IDS_TIMESTAMP");
			text += "</td>\r\n";
			text += "</tr>\r\n";
			// Counts the deviations already shown, so the four deviation cells take Difference
			// entries in order.
			int differenceIndex = 0;
			// This is always false, so every position cell uses the corner captions.
			bool positionRotatedClockwiseYes = false;
			// Nine rows alternate centre and corner. Even indices are centre readings; odd indices
			// 1, 3, 5 and 7 are the left front, left rear, right rear and right front corners.
			for (int i = 0; i < 9; i++)
			{
				text += "<tr>\r\n";
				text += "<td style=\"align;center\">\r\n";
				text += (i + 1).ToString();
				text += "<td>";
				switch (i)
				{
					case 1:
						text += (positionRotatedClockwiseYes ? LanguageHelper.GetCaption("IDS_REPORT_BACK") : LanguageHelper.GetCaption("IDS_REPORT_LEFTFRONT"));
						break;
					case 3:
						text += (positionRotatedClockwiseYes ? LanguageHelper.GetCaption("IDS_REPORT_RIGHT") : LanguageHelper.GetCaption("IDS_REPORT_LEFTREAR"));
						break;
					case 5:
						text += (positionRotatedClockwiseYes ? LanguageHelper.GetCaption("IDS_REPORT_FRONT") : LanguageHelper.GetCaption("IDS_REPORT_RIGHTREAR"));
						break;
					case 7:
						text += (positionRotatedClockwiseYes ? LanguageHelper.GetCaption("IDS_REPORT_LEFT") : LanguageHelper.GetCaption("IDS_REPORT_RIGHTFRONT"));
						break;
					default:
						text += LanguageHelper.GetCaption("IDS_REPORT_CENTER");
						break;
				}
				text += "</td>\r\n";
				// Rows without a reading get only the number and position cells. For example,
				// after three readings, rows 4 to 9 have no value, deviation or time cells.
				if (this.result != null && i < this.result.WeightValues.Count)
				{
					text += "<td>\r\n";
					if (i % 2 == 0)
					{
						Weight weight = this.result.WeightValues[i];
						if (weight != null)
						{
							text += weight.ToString(false);
						}
						else
						{
							text += string.Empty;
						}
					}
					else
					{
						Weight cornerWeight = this.result.WeightValues[i];
						if (cornerWeight != null)
						{
							text += cornerWeight.ToString(false);
						}
						else
						{
							text += string.Empty;
						}
					}
					text += "</td>\r\n";
					// A deviation appears only on the centre rows that follow a corner, i = 2, 4,
					// 6 and 8, and Difference is consumed in order. For example, row i = 4 shows
					// Difference[1].
					if (i % 2 == 0 && i > 1)
					{
						// A centre row that follows a corner gets an empty deviation cell until
						// its Difference entry exists.
						if (differenceIndex < this.result.Difference.Count)
						{
							double difference = this.result.Difference[differenceIndex];
							// The magnitudes are compared exactly, so every deviation that ties
							// the maximum is highlighted.
							if (Math.Abs(difference) == Math.Abs(this.result.MaxDifference))
							{
								text += "<td style=\"background-color:#ff0000\">\r\n";
							}
							else
							{
								text += "<td>\r\n";
							}
							// The index moves forward only after a cell has been written, so a
							// missing entry does not shift the later rows.
							text += this.result.GetDifferenceAsString(differenceIndex++);
							text += "</td>\r\n";
						}
						else
						{
							text += "<td>\r\n";
							text += string.Empty;
							text += "</td>\r\n";
						}
					}
					else
					{
						text += "<td>\r\n";
						text += string.Empty;
						text += "</td>\r\n";
					}
					text += "<td>";
					// TimeStamps must have an entry for every reading shown.
					text += this.result.TimeStamps[i].ToLongTimeString();
					text += "</td>\r\n";
				}
				text += "</tr>\r\n";
				// The summary labels are refreshed on each of the nine passes with the same
				// values, so the last pass decides what they show.
				if (this.result != null)
				{
					// The max deviation text is set even when there are no readings, while the
					// pass/fail label then falls back to four dashes.
					this.cclMaxDeviationValue.Text = this.result.GetMaxDifferenceAsString();
					if (this.result.WeightValues.Count > 0)
					{
						this.cclTestResultStatus.Text = (this.result.Passed ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed"));
						this.pictureBox2.Image = (this.result.Passed ? Properties.Resources.Passed_16x16 : Properties.Resources.Failed_16x16);
					}
					else
					{
						this.cclTestResultStatus.Text = "----";
						this.pictureBox2.Image = null;
					}
				}
			}
			text += "</table>";
			text += "</body>\r\n</html>";
			// Assigning DocumentText replaces the whole page with the new table.
			this.webBrowser1.DocumentText = text;
			// DocumentText loads asynchronously, so Body may still be missing or belong to the
			// previous page here. Timer1_Tick scrolls to the end again after each capture.
			if (this.webBrowser1.Document.Body != null)
			{
				this.webBrowser1.Document.Window.ScrollTo(0, this.webBrowser1.Document.Body.ScrollRectangle.Height);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds timer1, so disposing of it stops and releases the timer before the
			// base control is disposed.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.buttonUndo = new DevExpress.XtraEditors.SimpleButton();
			this.buttonReset = new DevExpress.XtraEditors.SimpleButton();
			this.buttonNext = new DevExpress.XtraEditors.SimpleButton();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.cclTestResultStatus = new DevExpress.XtraEditors.LabelControl();
			this.cclMaxDeviationValue = new DevExpress.XtraEditors.LabelControl();
			this.cclMaxDeviationLabel = new DevExpress.XtraEditors.LabelControl();
			this.cclTestResultLabel = new DevExpress.XtraEditors.LabelControl();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
			this.textEditPanShape = new DevExpress.XtraEditors.TextEdit();
			this.textEditUseTestPan = new DevExpress.XtraEditors.TextEdit();
			this.labelPanShape = new DevExpress.XtraEditors.LabelControl();
			this.labelUseTestPan = new DevExpress.XtraEditors.LabelControl();
			this.ccStabilizationTimeValue = new DevExpress.XtraEditors.TextEdit();
			this.ccStabilizationTimeUnit = new DevExpress.XtraEditors.LabelControl();
			this.ccStabilizationTimeLabel = new DevExpress.XtraEditors.LabelControl();
			this.ccBalanceValue = new DevExpress.XtraEditors.TextEdit();
			this.ccBalanceLabel = new DevExpress.XtraEditors.LabelControl();
			this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
			this.teSpecificationUnit = new DevExpress.XtraEditors.LabelControl();
			this.ccTestWeightValue = new DevExpress.XtraEditors.TextEdit();
			this.teTestWeightUnit = new DevExpress.XtraEditors.LabelControl();
			this.ccSpecificationValue = new DevExpress.XtraEditors.TextEdit();
			this.ccSpecificationLabel = new DevExpress.XtraEditors.LabelControl();
			this.ccTestWeightLabel = new DevExpress.XtraEditors.LabelControl();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.xtraScrollableControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditPanShape.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditUseTestPan.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ccStabilizationTimeValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ccBalanceValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ccTestWeightValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ccSpecificationValue.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonUndo
			// 
			this.buttonUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.buttonUndo.Location = new System.Drawing.Point(96, 15);
			this.buttonUndo.Name = "buttonUndo";
			this.buttonUndo.Size = new System.Drawing.Size(75, 21);
			this.buttonUndo.TabIndex = 10;
			this.buttonUndo.Text = "Undo";
			// 
			// buttonReset
			// 
			this.buttonReset.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.buttonReset.Location = new System.Drawing.Point(177, 15);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(75, 21);
			this.buttonReset.TabIndex = 9;
			this.buttonReset.Text = "Reset";
			// 
			// buttonNext
			// 
			this.buttonNext.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.buttonNext.Location = new System.Drawing.Point(15, 15);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(75, 21);
			this.buttonNext.TabIndex = 8;
			this.buttonNext.Text = "Next";
			// 
			// buttonOK
			// 
			this.buttonOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.buttonOK.Location = new System.Drawing.Point(258, 15);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 21);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			// 
			// cclTestResultStatus
			// 
			this.cclTestResultStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cclTestResultStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.cclTestResultStatus.Appearance.Options.UseForeColor = true;
			this.cclTestResultStatus.Appearance.Options.UseTextOptions = true;
			this.cclTestResultStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.cclTestResultStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.cclTestResultStatus.Location = new System.Drawing.Point(428, 26);
			this.cclTestResultStatus.Name = "cclTestResultStatus";
			this.cclTestResultStatus.Size = new System.Drawing.Size(140, 13);
			this.cclTestResultStatus.TabIndex = 9;
			this.cclTestResultStatus.Text = "----";
			// 
			// cclMaxDeviationValue
			// 
			this.cclMaxDeviationValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cclMaxDeviationValue.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.cclMaxDeviationValue.Appearance.Options.UseForeColor = true;
			this.cclMaxDeviationValue.Appearance.Options.UseTextOptions = true;
			this.cclMaxDeviationValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.cclMaxDeviationValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.cclMaxDeviationValue.Location = new System.Drawing.Point(449, 6);
			this.cclMaxDeviationValue.Name = "cclMaxDeviationValue";
			this.cclMaxDeviationValue.Size = new System.Drawing.Size(140, 13);
			this.cclMaxDeviationValue.TabIndex = 9;
			this.cclMaxDeviationValue.Text = "0.0 g";
			// 
			// cclMaxDeviationLabel
			// 
			this.cclMaxDeviationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cclMaxDeviationLabel.Appearance.BorderColor = System.Drawing.Color.White;
			this.cclMaxDeviationLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.cclMaxDeviationLabel.Appearance.Options.UseBorderColor = true;
			this.cclMaxDeviationLabel.Appearance.Options.UseForeColor = true;
			this.cclMaxDeviationLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.cclMaxDeviationLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.cclMaxDeviationLabel.Location = new System.Drawing.Point(1, 1);
			this.cclMaxDeviationLabel.Name = "cclMaxDeviationLabel";
			this.cclMaxDeviationLabel.Padding = new System.Windows.Forms.Padding(6);
			this.cclMaxDeviationLabel.Size = new System.Drawing.Size(599, 22);
			this.cclMaxDeviationLabel.TabIndex = 3;
			this.cclMaxDeviationLabel.Text = "Max Deviation";
			// 
			// cclTestResultLabel
			// 
			this.cclTestResultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cclTestResultLabel.Appearance.BorderColor = System.Drawing.Color.White;
			this.cclTestResultLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.cclTestResultLabel.Appearance.Options.UseBorderColor = true;
			this.cclTestResultLabel.Appearance.Options.UseForeColor = true;
			this.cclTestResultLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.cclTestResultLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.cclTestResultLabel.Location = new System.Drawing.Point(1, 22);
			this.cclTestResultLabel.Name = "cclTestResultLabel";
			this.cclTestResultLabel.Padding = new System.Windows.Forms.Padding(6);
			this.cclTestResultLabel.Size = new System.Drawing.Size(599, 22);
			this.cclTestResultLabel.TabIndex = 5;
			this.cclTestResultLabel.Text = "Test Result";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = global::LARSII.Properties.Resources.Passed_16x16;
			this.pictureBox2.Location = new System.Drawing.Point(573, 26);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 16);
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panelControl1.Appearance.BackColor2 = System.Drawing.Color.White;
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.pictureBox2);
			this.panelControl1.Controls.Add(this.cclTestResultStatus);
			this.panelControl1.Controls.Add(this.cclMaxDeviationValue);
			this.panelControl1.Controls.Add(this.cclTestResultLabel);
			this.panelControl1.Controls.Add(this.cclMaxDeviationLabel);
			this.panelControl1.Location = new System.Drawing.Point(10, 475);
			this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControl1.LookAndFeel.UseWindowsXPTheme = true;
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Padding = new System.Windows.Forms.Padding(8);
			this.panelControl1.Size = new System.Drawing.Size(599, 45);
			this.panelControl1.TabIndex = 0;
			// 
			// xtraScrollableControl1
			// 
			this.xtraScrollableControl1.Controls.Add(this.textEditPanShape);
			this.xtraScrollableControl1.Controls.Add(this.textEditUseTestPan);
			this.xtraScrollableControl1.Controls.Add(this.labelPanShape);
			this.xtraScrollableControl1.Controls.Add(this.labelUseTestPan);
			this.xtraScrollableControl1.Controls.Add(this.buttonOK);
			this.xtraScrollableControl1.Controls.Add(this.buttonReset);
			this.xtraScrollableControl1.Controls.Add(this.buttonUndo);
			this.xtraScrollableControl1.Controls.Add(this.ccStabilizationTimeValue);
			this.xtraScrollableControl1.Controls.Add(this.ccStabilizationTimeUnit);
			this.xtraScrollableControl1.Controls.Add(this.buttonNext);
			this.xtraScrollableControl1.Controls.Add(this.ccStabilizationTimeLabel);
			this.xtraScrollableControl1.Controls.Add(this.ccBalanceValue);
			this.xtraScrollableControl1.Controls.Add(this.ccBalanceLabel);
			this.xtraScrollableControl1.Controls.Add(this.labelControl20);
			this.xtraScrollableControl1.Controls.Add(this.teSpecificationUnit);
			this.xtraScrollableControl1.Controls.Add(this.ccTestWeightValue);
			this.xtraScrollableControl1.Controls.Add(this.teTestWeightUnit);
			this.xtraScrollableControl1.Controls.Add(this.ccSpecificationValue);
			this.xtraScrollableControl1.Controls.Add(this.ccSpecificationLabel);
			this.xtraScrollableControl1.Controls.Add(this.ccTestWeightLabel);
			this.xtraScrollableControl1.Controls.Add(this.webBrowser1);
			this.xtraScrollableControl1.Controls.Add(this.panelControl1);
			this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
			this.xtraScrollableControl1.Size = new System.Drawing.Size(628, 542);
			this.xtraScrollableControl1.TabIndex = 19;
			// 
			// textEditPanShape
			// 
			this.textEditPanShape.EditValue = "";
			this.textEditPanShape.Enabled = false;
			this.textEditPanShape.Location = new System.Drawing.Point(429, 172);
			this.textEditPanShape.Name = "textEditPanShape";
			this.textEditPanShape.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.textEditPanShape.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.textEditPanShape.Properties.Appearance.Options.UseBackColor = true;
			this.textEditPanShape.Properties.Appearance.Options.UseForeColor = true;
			this.textEditPanShape.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.textEditPanShape.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
			this.textEditPanShape.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEditPanShape.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.textEditPanShape.Size = new System.Drawing.Size(130, 20);
			this.textEditPanShape.TabIndex = 73;
			// 
			// textEditUseTestPan
			// 
			this.textEditUseTestPan.EditValue = "";
			this.textEditUseTestPan.Enabled = false;
			this.textEditUseTestPan.Location = new System.Drawing.Point(429, 150);
			this.textEditUseTestPan.Name = "textEditUseTestPan";
			this.textEditUseTestPan.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.textEditUseTestPan.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.textEditUseTestPan.Properties.Appearance.Options.UseBackColor = true;
			this.textEditUseTestPan.Properties.Appearance.Options.UseForeColor = true;
			this.textEditUseTestPan.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.textEditUseTestPan.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
			this.textEditUseTestPan.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEditUseTestPan.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.textEditUseTestPan.Size = new System.Drawing.Size(130, 20);
			this.textEditUseTestPan.TabIndex = 72;
			// 
			// labelPanShape
			// 
			this.labelPanShape.Appearance.BorderColor = System.Drawing.Color.White;
			this.labelPanShape.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.labelPanShape.Appearance.Options.UseBorderColor = true;
			this.labelPanShape.Appearance.Options.UseForeColor = true;
			this.labelPanShape.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelPanShape.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.labelPanShape.Location = new System.Drawing.Point(12, 171);
			this.labelPanShape.Name = "labelPanShape";
			this.labelPanShape.Padding = new System.Windows.Forms.Padding(6);
			this.labelPanShape.Size = new System.Drawing.Size(599, 22);
			this.labelPanShape.TabIndex = 71;
			this.labelPanShape.Text = "Pan Shape:";
			// 
			// labelUseTestPan
			// 
			this.labelUseTestPan.Appearance.BorderColor = System.Drawing.Color.White;
			this.labelUseTestPan.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.labelUseTestPan.Appearance.Options.UseBorderColor = true;
			this.labelUseTestPan.Appearance.Options.UseForeColor = true;
			this.labelUseTestPan.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelUseTestPan.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.labelUseTestPan.Location = new System.Drawing.Point(12, 149);
			this.labelUseTestPan.Name = "labelUseTestPan";
			this.labelUseTestPan.Padding = new System.Windows.Forms.Padding(6);
			this.labelUseTestPan.Size = new System.Drawing.Size(599, 22);
			this.labelUseTestPan.TabIndex = 70;
			this.labelUseTestPan.Text = "Use Test Pan:";
			// 
			// ccStabilizationTimeValue
			// 
			this.ccStabilizationTimeValue.EditValue = "";
			this.ccStabilizationTimeValue.Enabled = false;
			this.ccStabilizationTimeValue.Location = new System.Drawing.Point(429, 106);
			this.ccStabilizationTimeValue.Name = "ccStabilizationTimeValue";
			this.ccStabilizationTimeValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.ccStabilizationTimeValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.ccStabilizationTimeValue.Properties.Appearance.Options.UseBackColor = true;
			this.ccStabilizationTimeValue.Properties.Appearance.Options.UseForeColor = true;
			this.ccStabilizationTimeValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.ccStabilizationTimeValue.Properties.Mask.EditMask = "[0-9]*";
			this.ccStabilizationTimeValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.ccStabilizationTimeValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ccStabilizationTimeValue.Size = new System.Drawing.Size(130, 20);
			this.ccStabilizationTimeValue.TabIndex = 69;
			// 
			// ccStabilizationTimeUnit
			// 
			this.ccStabilizationTimeUnit.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.ccStabilizationTimeUnit.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.ccStabilizationTimeUnit.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ccStabilizationTimeUnit.Appearance.Options.UseBackColor = true;
			this.ccStabilizationTimeUnit.Appearance.Options.UseForeColor = true;
			this.ccStabilizationTimeUnit.Appearance.Options.UseImageAlign = true;
			this.ccStabilizationTimeUnit.Appearance.Options.UseTextOptions = true;
			this.ccStabilizationTimeUnit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ccStabilizationTimeUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.ccStabilizationTimeUnit.Location = new System.Drawing.Point(565, 110);
			this.ccStabilizationTimeUnit.Name = "ccStabilizationTimeUnit";
			this.ccStabilizationTimeUnit.Size = new System.Drawing.Size(23, 13);
			this.ccStabilizationTimeUnit.TabIndex = 68;
			this.ccStabilizationTimeUnit.Text = "sec";
			// 
			// ccStabilizationTimeLabel
			// 
			this.ccStabilizationTimeLabel.Appearance.BorderColor = System.Drawing.Color.White;
			this.ccStabilizationTimeLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.ccStabilizationTimeLabel.Appearance.Options.UseBorderColor = true;
			this.ccStabilizationTimeLabel.Appearance.Options.UseForeColor = true;
			this.ccStabilizationTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.ccStabilizationTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.ccStabilizationTimeLabel.Location = new System.Drawing.Point(12, 105);
			this.ccStabilizationTimeLabel.Name = "ccStabilizationTimeLabel";
			this.ccStabilizationTimeLabel.Padding = new System.Windows.Forms.Padding(6);
			this.ccStabilizationTimeLabel.Size = new System.Drawing.Size(599, 22);
			this.ccStabilizationTimeLabel.TabIndex = 67;
			this.ccStabilizationTimeLabel.Text = "Stabilization Time:";
			// 
			// ccBalanceValue
			// 
			this.ccBalanceValue.EditValue = "";
			this.ccBalanceValue.Enabled = false;
			this.ccBalanceValue.Location = new System.Drawing.Point(429, 62);
			this.ccBalanceValue.Name = "ccBalanceValue";
			this.ccBalanceValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.ccBalanceValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.ccBalanceValue.Properties.Appearance.Options.UseBackColor = true;
			this.ccBalanceValue.Properties.Appearance.Options.UseForeColor = true;
			this.ccBalanceValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.ccBalanceValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ccBalanceValue.Size = new System.Drawing.Size(180, 20);
			this.ccBalanceValue.TabIndex = 66;
			// 
			// ccBalanceLabel
			// 
			this.ccBalanceLabel.Appearance.BorderColor = System.Drawing.Color.White;
			this.ccBalanceLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.ccBalanceLabel.Appearance.Options.UseBorderColor = true;
			this.ccBalanceLabel.Appearance.Options.UseForeColor = true;
			this.ccBalanceLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.ccBalanceLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.ccBalanceLabel.Location = new System.Drawing.Point(12, 61);
			this.ccBalanceLabel.Name = "ccBalanceLabel";
			this.ccBalanceLabel.Padding = new System.Windows.Forms.Padding(6);
			this.ccBalanceLabel.Size = new System.Drawing.Size(599, 22);
			this.ccBalanceLabel.TabIndex = 64;
			this.ccBalanceLabel.Text = "Balance";
			// 
			// labelControl20
			// 
			this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelControl20.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.labelControl20.Appearance.Options.UseFont = true;
			this.labelControl20.Appearance.Options.UseForeColor = true;
			this.labelControl20.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl20.Location = new System.Drawing.Point(12, 218);
			this.labelControl20.Name = "labelControl20";
			this.labelControl20.Size = new System.Drawing.Size(134, 10);
			this.labelControl20.TabIndex = 63;
			this.labelControl20.Text = "Measurements";
			// 
			// teSpecificationUnit
			// 
			this.teSpecificationUnit.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.teSpecificationUnit.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.teSpecificationUnit.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.teSpecificationUnit.Appearance.Options.UseBackColor = true;
			this.teSpecificationUnit.Appearance.Options.UseForeColor = true;
			this.teSpecificationUnit.Appearance.Options.UseImageAlign = true;
			this.teSpecificationUnit.Appearance.Options.UseTextOptions = true;
			this.teSpecificationUnit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.teSpecificationUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.teSpecificationUnit.Location = new System.Drawing.Point(565, 133);
			this.teSpecificationUnit.Name = "teSpecificationUnit";
			this.teSpecificationUnit.Size = new System.Drawing.Size(23, 13);
			this.teSpecificationUnit.TabIndex = 62;
			this.teSpecificationUnit.Text = "g";
			// 
			// ccTestWeightValue
			// 
			this.ccTestWeightValue.EditValue = "";
			this.ccTestWeightValue.Enabled = false;
			this.ccTestWeightValue.Location = new System.Drawing.Point(429, 84);
			this.ccTestWeightValue.Name = "ccTestWeightValue";
			this.ccTestWeightValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.ccTestWeightValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.ccTestWeightValue.Properties.Appearance.Options.UseBackColor = true;
			this.ccTestWeightValue.Properties.Appearance.Options.UseForeColor = true;
			this.ccTestWeightValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.ccTestWeightValue.Properties.Mask.EditMask = "[0-9]*";
			this.ccTestWeightValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.ccTestWeightValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ccTestWeightValue.Size = new System.Drawing.Size(130, 20);
			this.ccTestWeightValue.TabIndex = 61;
			// 
			// teTestWeightUnit
			// 
			this.teTestWeightUnit.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.teTestWeightUnit.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.teTestWeightUnit.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.teTestWeightUnit.Appearance.Options.UseBackColor = true;
			this.teTestWeightUnit.Appearance.Options.UseForeColor = true;
			this.teTestWeightUnit.Appearance.Options.UseImageAlign = true;
			this.teTestWeightUnit.Appearance.Options.UseTextOptions = true;
			this.teTestWeightUnit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.teTestWeightUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.teTestWeightUnit.Location = new System.Drawing.Point(565, 88);
			this.teTestWeightUnit.Name = "teTestWeightUnit";
			this.teTestWeightUnit.Size = new System.Drawing.Size(23, 13);
			this.teTestWeightUnit.TabIndex = 60;
			this.teTestWeightUnit.Text = "baht";
			// 
			// ccSpecificationValue
			// 
			this.ccSpecificationValue.EditValue = "";
			this.ccSpecificationValue.Enabled = false;
			this.ccSpecificationValue.Location = new System.Drawing.Point(429, 128);
			this.ccSpecificationValue.Name = "ccSpecificationValue";
			this.ccSpecificationValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.ccSpecificationValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.ccSpecificationValue.Properties.Appearance.Options.UseBackColor = true;
			this.ccSpecificationValue.Properties.Appearance.Options.UseForeColor = true;
			this.ccSpecificationValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.ccSpecificationValue.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
			this.ccSpecificationValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.ccSpecificationValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ccSpecificationValue.Size = new System.Drawing.Size(130, 20);
			this.ccSpecificationValue.TabIndex = 59;
			// 
			// ccSpecificationLabel
			// 
			this.ccSpecificationLabel.Appearance.BorderColor = System.Drawing.Color.White;
			this.ccSpecificationLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.ccSpecificationLabel.Appearance.Options.UseBorderColor = true;
			this.ccSpecificationLabel.Appearance.Options.UseForeColor = true;
			this.ccSpecificationLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.ccSpecificationLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.ccSpecificationLabel.Location = new System.Drawing.Point(12, 127);
			this.ccSpecificationLabel.Name = "ccSpecificationLabel";
			this.ccSpecificationLabel.Padding = new System.Windows.Forms.Padding(6);
			this.ccSpecificationLabel.Size = new System.Drawing.Size(599, 22);
			this.ccSpecificationLabel.TabIndex = 58;
			this.ccSpecificationLabel.Text = "Specification:";
			// 
			// ccTestWeightLabel
			// 
			this.ccTestWeightLabel.Appearance.BorderColor = System.Drawing.Color.White;
			this.ccTestWeightLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.ccTestWeightLabel.Appearance.Options.UseBorderColor = true;
			this.ccTestWeightLabel.Appearance.Options.UseForeColor = true;
			this.ccTestWeightLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.ccTestWeightLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.ccTestWeightLabel.Location = new System.Drawing.Point(12, 83);
			this.ccTestWeightLabel.Name = "ccTestWeightLabel";
			this.ccTestWeightLabel.Padding = new System.Windows.Forms.Padding(6);
			this.ccTestWeightLabel.Size = new System.Drawing.Size(599, 22);
			this.ccTestWeightLabel.TabIndex = 57;
			this.ccTestWeightLabel.Text = "Test Weight:";
			// 
			// webBrowser1
			// 
			this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser1.Location = new System.Drawing.Point(11, 234);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(600, 235);
			this.webBrowser1.TabIndex = 55;
			// 
			// timer1
			// 
			this.timer1.Interval = 10;
			this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			// 
			// CCEccentricity
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraScrollableControl1);
			this.Name = "CCEccentricity";
			this.Size = new System.Drawing.Size(628, 542);
			this.Load += new System.EventHandler(this.CCEccentricity_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.xtraScrollableControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditPanShape.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditUseTestPan.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ccStabilizationTimeValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ccBalanceValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ccTestWeightValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ccSpecificationValue.Properties)).EndInit();
			this.ResumeLayout(false);

        }

		#endregion
	}
}
