/*
 * Runs the comparator linearity test screen. It starts a linearity activity through the
 * application service, reacts to the activity's notifications, and turns the shared result into an
 * HTML table in the embedded browser, into result labels, and, on OK, into report and certificate
 * entries. Control runs from Start or Initialize, which start the service, to
 * OnServiceNotification, which redraws the screen and starts a one-shot timer. The timer's tick
 * shows the weighing prompt and either advances the activity or cancels it. Next sends the test
 * weight, stabilization time and specification to the activity's Start function before the first
 * Continue. The result object, the shared settings and two display-tracking fields carry state
 * between these steps.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using PRIRONOR.Lars.Usp41Certificate;
using DevExpress.XtraEditors;
using DevExpress.Utils;

using Statistics = PRIRONOR.DevicePackage.Kernel.Statistics;
using PRIRONOR.Lars.Core;
using LARSII.Language;
using LARSII.Properties;

namespace LARSII.Modules
{
    public partial class CCLinearity : TestModuleBase, ICCFunction
    {
        /// <summary>
        /// Shown, after formatting, for a reading whose Valid flag is false, and for a difference,
        /// mean-corrected difference or deviation list that has no entry yet for the current group.
        /// </summary>
        private const double DefaultValue = 0.0;

        /// <summary>
        /// Latest linearity result, taken from the notification data. It is reassigned on every
        /// notification, so it is null whenever that data is not a linearity result. The table, the
        /// labels, the certificate and the OK handling all read it.
        /// </summary>
        private PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTestResult result;

        /// <summary>
        /// Settings object passed in through the constructor. It holds the test status read by
        /// Start and Status, the input values shown on Init, and the Pass/Fail/Na text written
        /// during certificate export.
        /// </summary>
        private CCSettings settings;

        /// <summary>
        /// Written only by DisplayOutput2. It is true at the start and after a complete preload,
        /// load, preload group has been drawn, and false while the last drawn group is incomplete.
        /// It decides whether a trailing row for the next preload step is added.
        /// </summary>
        private bool startNewGroup = false;
        /// <summary>
        /// Index of the preload step that the trailing table row announces. DisplayOutput2
        /// overwrites it with group number plus one for each group that has readings. A value of -1
        /// with no readings suppresses the trailing row, and 0 lets the first preload step show
        /// before any reading exists.
        /// </summary>
        private int lastPreloadIndex = 0;

        /// <summary>
        /// Certificate that receives the linearity entry through AddLinearityTestToXML when OK is
        /// pressed.
        /// </summary>
        private CCCertificate certificate;

        /// <summary>
        /// When any arguments are given, args[0] must be the settings and args[1] the certificate;
        /// a missing second argument or a wrong type throws. With no arguments both fields stay
        /// null, and any later member that reads them fails.
        /// </summary>
        public CCLinearity(params object[] args)
        {
            InitializeComponent();

            // Links the designer buttons to the base class's Next, OK, Undo and Reset button
            // properties.
            this.NextButton = this.buttonNext;
            this.OKButton = this.buttonOK;
            this.UndoButton = this.buttonUndo;
            this.ResetButton = this.buttonReset;

            if (args.Length > 0)
            {
                this.settings = (CCSettings)args[0];
                this.certificate = (CCCertificate)args[1];
            }

            // Stays false until OK has stored the result.
            this.ResultAddedToReport = false;
        }


        /// <summary>
        /// Becomes true only after OnOKButtonClick has stored the result in the service report and
        /// the certificate. Callers can read it to tell whether this test's result was committed.
        /// </summary>
        public bool ResultAddedToReport { get; set; }

        /// <summary>
        /// Starts a fresh test. It stops any pending prompt, clears the controls, enters the wait
        /// state, marks the status Initialize, writes a header-only table, and starts the linearity
        /// service before calling its parameterless Execute. When base initialization fails it
        /// returns false and does nothing else.
        /// </summary>
        public override bool Initialize()
        {
            // Stopped first so that a tick left over from an earlier run cannot show a weighing
            // prompt against the new activity.
            this.timer1.Stop();

            if (base.Initialize())
            {
                Reset();

                this.SetWaitState(true);

                this.Started = false;
                // Start reads this shared status to decide whether to ask before repeating.
                this.settings.LinearityTestStatus = CCTestStatus.Initialize;

                this.InitializeDisplay();

                // The direct cast throws if the service started for CC_Linearity is not a
                // ComparatorLinearityTest.
                this.Activity = (PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTest)LarsApplication.Instance.StartService(this, LarsServiceId.CC_Linearity);

                this.Activity.Execute();
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports the status kept in the shared settings rather than asking the activity. It
        /// therefore reflects what Initialize, the notifications and OK recorded.
        /// </summary>
        public CCTestStatus Status()
        {
            return this.settings.LinearityTestStatus;
        }

        /// <summary>
        /// A status of None always initializes. Otherwise, with a live activity, a finished test
        /// asks the user before repeating, and any other status restarts at once. With no activity
        /// (after End) and a status other than None, nothing happens.
        /// </summary>
        public void Start()
        {
            if (this.Status() == CCTestStatus.None)
            {
                this.Initialize();
            }
            else
            {
                if (this.Activity != null)
                {
                    if (this.settings.LinearityTestStatus == CCTestStatus.Done)
                    {
                        // Only Yes restarts; No keeps the finished result on screen.
                        DialogResult result = PromptRepeatTest();

                        if (result == DialogResult.Yes)
                        {
                            this.Initialize();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        this.Initialize();
                    }
                }
            }
        }

        /// <summary>
        /// Ends the running service and detaches the notification handler. Removing a new delegate
        /// instance works because delegate equality compares target and method. Clearing Activity
        /// means Start will only initialize again when the status is None.
        /// </summary>
        public void End()
        {
            if (this.Activity != null)
            {
                LarsApplication.Instance.EndCurrentService();
                LarsApplication.Instance.ServiceNotify -= new ServiceNotification(OnServiceNotification);

                this.Activity = null;

                // OK is disabled because nothing can be committed without an activity.
                this.buttonOK.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the screen to its pre-start look: Next shows the Start caption and is enabled,
        /// the other three buttons are disabled, the result labels are blank and the input fields
        /// are locked. It is called from Initialize, on OnReset, and on an undo that leaves no
        /// readings.
        /// </summary>
        protected override void Reset()
        {
            this.buttonNext.Text = LanguageHelper.GetCaption("buttonStart");

            this.senSensitivityOffsetValue.Text = string.Empty;
            this.linTestResultStatus.Text = "----";
            this.pictureBox2.Image = null;

            this.buttonNext.Enabled = true;
            this.buttonUndo.Enabled = false;
            this.buttonReset.Enabled = false;
            this.buttonOK.Enabled = false;

            this.EnableUserControls(false);
        }


        /// <summary>
        /// Handles every activity notification. It stores the result data and then acts by state.
        /// Busy and Done with a result return true after scheduling the timer; other states, and a
        /// null result, go on to the base handler.
        /// </summary>
        protected override bool OnServiceNotification(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
        {
            // The as cast gives null when the data is not a linearity result. The Busy/Done branch
            // checks for that before using it.
            this.result = e.Result.Data as PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTestResult;

            switch (e.Result.State)
            {
                case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Init:
                    // Init fills all three unit labels with the comparator's weighing unit and the
                    // input fields with the stored weight, stabilization time and specification.
                    // The values sent to Start on the first Next therefore come from the settings.
                    this.linTestWeightUnit.Text = this.settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                    this.linTargetUnit.Text = this.settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                    this.senSensitivityOffsetUnit.Text = this.settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                    this.linTestWeightValue.Text = this.settings.LinearityTestWeight;
                    this.linStabTimeValue.Text = this.settings.LinearityStabilizationTime.ToString();
                    this.linTargetValue.Text = this.settings.LinearitySpecification;
                    break;

                case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Error:
                    // With Err_CustomError, codes -1000 and -1001 go to the generic handler. Any
                    // other custom code is read as a FunctionError and moves focus to the field to
                    // correct. Unlisted values show nothing.
                    if (e.Result.Error == PRIRONOR.DevicePackage.Kernel.DevicePackageError.Err_CustomError)
                    {
                        if (e.Result.CustomError == -1000 || e.Result.CustomError == -1001)
                        {
                            this.HandleErrorEvent(e);
                        }
                        else
                        {
                            switch ((PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTest.FunctionError)e.Result.CustomError)
                            {
                                case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTest.FunctionError.TEST_WEIGHT_INVALID:
                                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_NOMINALWEIGHTINVALID"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    // Focus moves to the field whose value the activity rejected.
                                    // The stabilization time text is also selected so it can be
                                    // retyped directly.
                                    this.ActiveControl = this.linTestWeightValue;
                                    break;
                                case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTest.FunctionError.INVALID_STAB_TIME:
                                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDP_INVALIDSTABTIME"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.ActiveControl = this.linStabTimeValue;
                                    this.linStabTimeValue.SelectAll();
                                    break;
                                case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTest.FunctionError.INVALID_TARGET:
                                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_REPEATABILITYTARGETINVALID"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.ActiveControl = this.linTargetValue;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Errors that are not custom go to the generic handler, and Next is
                        // enabled again so the user can retry.
                        this.HandleErrorEvent(e);

                        this.buttonNext.Enabled = true;
                    }
                    break;

                case PRIRONOR.DevicePackage.Kernel.ActivityEventState.OnReset:

                    this.Reset();

                    this.lastPreloadIndex = -1; //reset the last Preload Step index here also

                    // With the index at -1, DisplayOutput2 adds no trailing next-preload row when
                    // the result has no readings, because the index is only overwritten for groups
                    // that have readings.
                    this.DisplayOutput();

                    // Set back to 0 so the next render announces the first preload step again.
                    this.lastPreloadIndex = 0;

                    this.UpdateControls();

                    this.settings.LinearityTestStatus = CCTestStatus.Initialize; //replace existing result
                    // Clearing Started makes the next Next click send Start with the field values
                    // again.
                    this.Started = false;
                    break;


                case PRIRONOR.DevicePackage.Kernel.ActivityEventState.OnUndo:
                    // After an undo that leaves readings, Undo and Reset stay available. With none
                    // left, the screen returns to its pre-start state and Started is cleared, so
                    // the next Next begins with Start. The labels and table are redrawn in both
                    // cases.
                    if (this.result.WeightValues.Count > 0)
                    {
                        this.buttonUndo.Enabled = true;
                        this.buttonReset.Enabled = true;
                    }
                    else
                    {
                        this.lastPreloadIndex = -1; //reset the last Preload Step index here also
                        this.Started = false;
                        this.Reset();
                    }

                    this.DisplayOutput();
                    this.UpdateControls();
                    break;

                case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Busy:
                // Busy and Done share the redraw and timer logic and differ only in the two state
                // checks below.
                case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Done:
                    PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTest activity;

                    if (this.result != null)
                    {
                        // The first Busy or Done notification that carries a result marks the test
                        // as running: Next gets its Next caption and the shared status becomes
                        // Busy.
                        if (!this.Started)
                        {
                            this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
                            this.Started = true;
                            this.settings.LinearityTestStatus = CCTestStatus.Busy;
                        }
                        

                        // Labels are refreshed before the table is rebuilt.
                        this.UpdateControls();
                        this.DisplayOutput();

                        //reset the browser scroll to bottom
                        if (this.webBrowser1.Document.Body != null)
                        {
                            this.webBrowser1.Document.Window.ScrollTo(0, this.webBrowser1.Document.Body.ScrollRectangle.Height);
                        }

                        // On Busy, the activity's draft shield method is called with true and OK
                        // stays disabled. The matching call with false happens when the user
                        // clicks Continue in the timer's prompt.
                        if (e.Result.State == PRIRONOR.DevicePackage.Kernel.ActivityEventState.Busy)
                        {
                            activity = this.Activity as PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTest;
                            if (activity != null)
                            {
                                activity.SetPositionOfDraftShield(true);
                            }
                            this.buttonOK.Enabled = false;
                        }

                        // On Done, completion is recorded in the shared status and OK is enabled
                        // so the result can be committed.
                        if (e.Result.State == PRIRONOR.DevicePackage.Kernel.ActivityEventState.Done)
                        {
                            this.settings.LinearityTestStatus = CCTestStatus.Done;
                            this.buttonOK.Enabled = true;
                        }

                        // A Windows Forms timer ticks through the message loop, so the prompt or
                        // the completion message appears only after this handler has returned. The
                        // tick stops the timer, so it fires once per notification.
                        timer1.Start();

                        return true;
                    }

                    break;
            }

            return base.OnServiceNotification(sender, e);
        }
        
        /// <summary>
        /// Next either starts or advances the test. Before the start it sends the three field texts
        /// to the activity's Start function, stops if that returns false, and then issues Continue.
        /// After the start it issues Continue, or asks about repeating when the activity is done or
        /// gone. Valid input locks the fields, and the base handler runs last unless the method
        /// returned early.
        /// </summary>
        protected override void OnNextButtonClick(object sender, EventArgs e)
        {
            bool validInput = false;

            // Each click restarts trailing-row tracking at the first preload step, and
            // DisplayOutput2 moves it forward as groups are drawn.
            this.lastPreloadIndex = 0; //Start at 0 index

            if (!this.Started)
            {
                // The activity's Start function receives the weight, stabilization time and
                // specification in this order. A false return leaves Started unchanged, so the
                // next click tries Start again.
                if (!this.Activity.Execute((PRIRONOR.DevicePackage.Kernel.DevicePackageFunction)SupportedFunction.Start, this.linTestWeightValue.Text, this.linStabTimeValue.Text, this.linTargetValue.Text))
                {
                    return;
                }

                // The result of Continue decides below whether the input fields are locked.
                validInput = this.Activity.Execute((PRIRONOR.DevicePackage.Kernel.DevicePackageFunction)SupportedFunction.Continue);

                this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");

                // Copies the as-found/as-left choice from the settings onto the result. This
                // requires that a notification has already set the result.
                this.result.AsFoundAsLeft = this.settings.DoAsfoundAsLeft;
            }
            else
            {
                if (this.Activity != null)
                {
                    // A finished test is not continued. Yes resets through the base reset handler
                    // and clears the activity's Done flag so the new run is not treated as
                    // finished. Either answer ends the click here, without the base handler.
                    if (this.Activity.Result.State == PRIRONOR.DevicePackage.Kernel.ActivityEventState.Done)
                    {
                        DialogResult resultRepeat = PromptRepeatTest();

                        if (resultRepeat == DialogResult.Yes)
                        {
                            this.OnResetButtonClick(sender, e);

                            this.Activity.Done = false;
                        }

                        return;
                    }
                    else
                    {
                        // During a run, each click asks the activity to continue with the next
                        // step.
                        validInput = this.Activity.Execute((PRIRONOR.DevicePackage.Kernel.DevicePackageFunction)SupportedFunction.Continue);
                    }
                }
                else
                {
                    // With no activity left, Yes starts a whole new test through Initialize.
                    DialogResult result = PromptRepeatTest();

                    if (result == DialogResult.Yes)
                    {
                        this.Initialize();
                    }

                    return;
                }
            }

            // The fields are locked only when the activity accepted the step.
            if (validInput)
            {
                this.EnableUserControls(false);
            }

            base.OnNextButtonClick(sender, e);
        }

        /// <summary>
        /// Shows the localized question about repeating a completed linearity test with Yes and No
        /// buttons, and returns the user's answer.
        /// </summary>
        protected DialogResult PromptRepeatTest()
        {
            DialogResult result = XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_MSG_LINTESTCOMPLETECONFIRM"),
                LanguageHelper.LarsII, MessageBoxButtons.YesNo);

            return result;
        }

        /// <summary>
        /// Commits the result only while the activity reports Started. The result goes into the
        /// service report as a locked data item and is added to the certificate. Afterwards all
        /// four buttons are disabled, the shared status is Done and ResultAddedToReport is true.
        /// </summary>
        protected override void OnOKButtonClick(object sender, EventArgs e)
        {
            if (this.Activity.Started)
            {
                DialogResult result = DialogResult.Yes;

                if (result == DialogResult.Yes)
                {
                    // new DateTime() equals DateTime.MinValue, which means no end time was
                    // recorded, so the commit time is used. An end time already set is kept.
                    if (this.result.EndDateTime == new DateTime())
                    {
                        this.result.EndDateTime = DateTime.Now;
                    }

                    // The Locked state is passed with the result under the CC_Linearity_Result
                    // identifier.
                    PRIRONOR.DevicePackage.Kernel.DataItem di = new PRIRONOR.DevicePackage.Kernel.DataItem(
                        PRIRONOR.Lars.Core.LarsDataID.CC_Linearity_Result,
                        this.result,
                        PRIRONOR.DevicePackage.Kernel.DataItemState.Locked);

                    LARSII.ServiceReport.Instance.Update(di);

                    this.AddLinearityResultToCertificate();
                    
                    this.buttonNext.Enabled = false;
                    this.buttonUndo.Enabled = false;
                    this.buttonReset.Enabled = false;
                    this.buttonOK.Enabled = false;

                    this.settings.LinearityTestStatus = CCTestStatus.Done;

                    this.ResultAddedToReport = true;
                }
                else if (result == DialogResult.No)
                {
                    this.settings.LinearityTestStatus = CCTestStatus.Initialize;

                    this.ResultAddedToReport = false;
                }
            }
        }

        /// <summary>
        /// Replaces the designer captions with localized text. Here Next gets the plain Next
        /// caption, while Reset gives it the Start caption.
        /// </summary>
        protected override void TranslateControls()
        {
            this.linTargetLabel.Text = LanguageHelper.GetCaption("IDS_UI_SPECIFICATION");
            this.linStabTimeLabel.Text = LanguageHelper.GetCaption("IDS_STABTIME");
            this.linTestWeightLabel.Text = LanguageHelper.GetCaption("IDS_UI_TESTWEIGHT");
            this.linTestResultLabel.Text = LanguageHelper.GetCaption("IDS_UI_TESTRESULT");
            this.linLinearityDeviationLabel.Text = LanguageHelper.GetCaption("IDS_UI_LINDEVIATION");

            this.buttonUndo.Text = LanguageHelper.GetCaption("buttonUndo");
            this.buttonReset.Text = LanguageHelper.GetCaption("buttonReset");
            this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
            this.buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
        }

        /// <summary>
        /// Builds the certificate's linearity entry from the result and hands it to the
        /// certificate. It also records Pass or Fail in the settings when linearity is selected
        /// there, and Na otherwise.
        /// </summary>
        private void AddLinearityResultToCertificate()
        {
            MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTest test = new MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTest();

            // Test load and readings use NER decimals, while the deviation and the specification
            // use one more. With NER = 3 the formats are F3 and F4, so 1.23456 becomes 1.235 and
            // 1.2346.
            string format = "F" + this.result.NER.ToString();
            string formatR = "F" + (this.result.NER + 1).ToString();

            test.Order = string.Empty;
            // Only the first test weight is written as the test load.
            test.TestLoad = this.result.TestWeights[0].Value.ToString(format);
            test.StabilizationTimeLin = this.result.StabilizationTime.ToString();

            test.LinearityReadings = new MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTestLinearityReadings();

            test.LinearityReadings.LinearityFinalResult = this.result.LinearityDeviation.ToString(formatR);
            test.LinearityReadings.ResultLinearity = this.result.Passed == true ? "Pass" : "Fail";
            test.LinearityReadings.SpecsLinearity = this.result.ManufacturerSpecification.ToString(formatR);

            if (this.settings.DoLinearity)
            {
                this.settings.LinearityResult = this.result.Passed == true ? "Pass" : "Fail";
            }
            else
            {
                this.settings.LinearityResult = "Na";
            }

            // Each weighing takes five reading slots: the preload step, the first preload-only
            // reading, the reading with the reference weight, the second preload-only reading, and
            // a slot that holds only the deviation. With 5 weighings that makes 25 slots. Every
            // slot is created first so that no element is null.
            int total = this.result.NumberOfWeighings * 5;
            test.LinearityReadings.LinearityReading = new MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTestLinearityReadingsLinearityReading[total];

            for (int i = 0; i < total; i++)
            {
                test.LinearityReadings.LinearityReading[i] = new MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTestLinearityReadingsLinearityReading();
            }

            // linearityCounter moves through WeightValues three at a time while rep moves through
            // the slots five at a time. For weighing i = 2, WeightValues[3], [4] and [5] fill
            // slots 6 to 8, with the preload in slot 5 and the deviation in slot 9. Each weighing
            // needs a preload step, three readings and a deviation, otherwise the indexing throws.
            int linearityCounter = 0;
            int rep = 0;
            for (int i = 1; i <= this.result.NumberOfWeighings; i++)
            {
                test.LinearityReadings.LinearityReading[rep].TestPoint = "Preload" + i.ToString();
                test.LinearityReadings.LinearityReading[rep].Value = this.result.PreloadStep[i - 1].Value.ToString(format);
                test.LinearityReadings.LinearityReading[rep].ValueGotFocus = "true";

                rep++;

                test.LinearityReadings.LinearityReading[rep].TestPoint = "PreloadReading" + i.ToString() + ".1";
                test.LinearityReadings.LinearityReading[rep].Value = this.result.WeightValues[linearityCounter].Value.ToString(format);
                test.LinearityReadings.LinearityReading[rep].ValueGotFocus = "true";

                rep++;
                linearityCounter++;

                test.LinearityReadings.LinearityReading[rep].TestPoint = "Load" + i.ToString();
                test.LinearityReadings.LinearityReading[rep].Value = this.result.WeightValues[linearityCounter].Value.ToString(format);
                test.LinearityReadings.LinearityReading[rep].ValueGotFocus = "true";

                rep++;
                linearityCounter++;

                test.LinearityReadings.LinearityReading[rep].TestPoint = "PreloadReading" + i.ToString() + ".2";
                test.LinearityReadings.LinearityReading[rep].Value = this.result.WeightValues[linearityCounter].Value.ToString(format);
                test.LinearityReadings.LinearityReading[rep].ValueGotFocus = "true";

                rep++;
                linearityCounter++;

                // The deviation slot has only LinDeviation1 set; its TestPoint, Value and
                // ValueGotFocus stay unset.
                test.LinearityReadings.LinearityReading[rep].LinDeviation1 = this.result.Deviation[i - 1].ToString(formatR);

                rep++;
            }

            this.certificate.AddLinearityTestToXML(test);
        }

        private void OnStart(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes only the styled header row of the eight-column table, so an empty table shows
        /// before any reading arrives. DisplayOutput2 later replaces the whole document.
        /// </summary>
        private void InitializeDisplay()
        {
            string output = "<html>\r\n<body>\r\n";

            output += "<style>\r\n";
            output += "body,td {font-family:Tahoma,Arial; font-size:9pt;}\r\n";
            output += "</style>";

            output += "<table border=\"0\" cellspacing=\"1\" cellpadding=\"2\" width=\"100%\" style=\"table-layout:fixed\">";
            output += "<col width=\"40\" align=\"left\" />";

            // Table header
            output += "<tr bgcolor=\"#AAAAAA\">\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Nr.";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Preload";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Preload Only";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "With Ref. Weight";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Difference";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Mean Corrected Difference";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Deviation";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Timestamp";
            output += "</td>\r\n";

            output += "</tr>\r\n";

            this.webBrowser1.DocumentText = output;
        }
        
        /// <summary>
        /// Every redraw goes through DisplayOutput2, which rebuilds the whole table from the
        /// result.
        /// </summary>
        private void DisplayOutput()
        {
            this.DisplayOutput2();

            return;
        }

        private void DisplayOutput1()
        {
            string output = "<html>\r\n<body>\r\n";

            output += "<style>\r\n";
            output += "body,td {font-family:Tahoma,Arial; font-size:9pt;}\r\n";
            output += "</style>";

            output += "<table border=\"0\" cellspacing=\"1\" cellpadding=\"2\" width=\"100%\" style=\"table-layout:fixed\">";
            output += "<col width=\"40\" align=\"left\" />";

            // Table header
            output += "<tr bgcolor=\"#AAAAAA\">\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Nr.";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Preload Step";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "With Preload Weight";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "With Reference Weight";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Difference";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Mean Corrected Difference";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Deviation";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Timestamp";
            output += "</td>\r\n";

            output += "</tr>\r\n";

            if (this.result != null)
            {
                bool printReference = true;
                bool printStep = true;

                int displayDifference = 0;
                int displayMCDifference = 0;
                int displayDeviation = 0;

                int i = -1;

                List<PRIRONOR.DevicePackage.DataTypes.Weight> list = new List<PRIRONOR.DevicePackage.DataTypes.Weight>(3);

                for (int rep = 0; rep < this.result.NumberOfWeighings; rep++)
                {
                    printStep = true;
                    printReference = true;
                    
                    list.Clear();

                    if (this.result.WeightValues.Count > rep * 3)
                        list.Add(this.result.WeightValues[rep * 3]);
                    if (this.result.WeightValues.Count > (rep * 3 + 1))
                        list.Add(this.result.WeightValues[rep * 3 + 1]);
                    if (this.result.WeightValues.Count > (rep * 3 + 2))
                        list.Add(this.result.WeightValues[rep * 3 + 2]);

                    if (list.Count < 1)
                        break;

                    for (int k = 1; k <= list.Count; k++)
                    {
                        output += "<tr>\r\n";

                        output += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                        if (printStep == false)
                        {
                            output += string.Empty;
                        }
                        else
                        {
                            output += (rep + 1).ToString();
                        }
                        
                        output += "</td>\r\n";


                        output += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                        if (printStep == true)
                        {
                            printStep = false;

                            PRIRONOR.DevicePackage.DataTypes.Weight preloadValue = this.result.PreloadStep[rep];
                            if (preloadValue != null)
                            {
                                output += preloadValue.ToString(false);
                            }
                            else
                            {
                                output += string.Empty;
                            }
                        }
                        else
                        {
                            output += string.Empty;
                        }

                        output += "</td>\r\n";

                        output += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";

                        if (printReference == true)
                        {
                            PRIRONOR.DevicePackage.DataTypes.Weight preloadValue = list[k - 1];
                            if (preloadValue != null)
                            {
                                int ndp = preloadValue.Precision;
                                output += preloadValue.ToString(false);
                            }
                            else
                            {
                                output += string.Empty;
                            }
                            
                        }
                        else
                        {
                            output += string.Empty;
                        }

                        output += "</td>\r\n";

                        output += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";

                        if (printReference == false)
                        {
                            PRIRONOR.DevicePackage.DataTypes.Weight preloadValue = list[k - 1];
                            if (preloadValue != null)
                            {
                                int ndp = preloadValue.Precision;
                                output += preloadValue.ToString(false);
                            }
                            else
                            {
                                output += string.Empty;
                            }
                        }
                        else
                        {
                            output += string.Empty;
                        }

                        output += "</td>\r\n";

                        output += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                        if (k == 3) // This has to be done once a set of preload, load, preload
                        {
                            if (displayDifference < this.result.Difference.Count)
                            {
                                double d = this.result.Difference[displayDifference++];
                                output += Statistics.Format(d, this.result.NER);
                            }
                            else
                            {
                                output += string.Empty;
                            }
                        }
                        else
                        {
                            output += string.Empty;
                        }
                        
                        output += "</td>\r\n";


                        output += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                        if (k == 3) // This has to be done once a set of preload, load, preload
                        {
                            if (displayMCDifference < this.result.MeanCorrectedDifference.Count)
                            {
                                double d = this.result.MeanCorrectedDifference[displayMCDifference++];
                                output += Statistics.Format(d, this.result.NER + 1);
                            }
                            else
                            {
                                output += string.Empty;
                            }
                        }
                        else
                        {
                            output += string.Empty;
                        }

                        output += "</td>\r\n";

                        output += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                        if (k == 3) // This has to be done once a set of preload, load, preload
                        {
                            if (displayDeviation < this.result.Deviation.Count)
                            {
                                double d = this.result.Deviation[displayDeviation++];
                                output += Statistics.Format(d, this.result.NER + 1);
                            }
                            else
                            {
                                output += string.Empty;
                            }
                        }
                        else
                        {
                            output += string.Empty;
                        }
                        
                        output += "</td>\r\n";

                        output += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                        if (this.result.TimeStamps.Count > k - 1 + rep)
                        {
                            output += this.result.TimeStamps[k - 1 + rep].ToLongTimeString();
                        }
                        else
                        {
                            output += string.Empty;
                        }
                        
                        output += "</td>\r\n";

                        if (printReference == true)
                        {
                            printReference = false;
                            if (k > 2)
                            {
                                i++;
                            }
                        }
                        else
                        {
                            printReference = true;
                        }

                        
                        output += "</tr>\r\n";
                    }
                }
            }

            output += "</table>";
            output += "</body>\r\n</html>";

            this.webBrowser1.DocumentText = output;

            if (this.webBrowser1.Document.Body != null)
            {
                this.webBrowser1.Document.Window.ScrollTo(0, this.webBrowser1.Document.Body.ScrollRectangle.Height);
            }
        }

        /// <summary>
        /// Rebuilds the table from the result. WeightValues is read in groups of three per
        /// weighing: index 3g is the first preload-only reading, 3g+1 the reading with the
        /// reference weight, and 3g+2 the second preload-only reading, each on its own row.
        /// Timestamps are used one per row, in order. Readings are formatted with NER - 1,
        /// differences with NER, and mean-corrected differences and deviations with NER + 1.
        /// </summary>
        private void DisplayOutput2()
        {
            string output = "<html>\r\n<body>\r\n";

            output += "<style>\r\n";
            output += "body,td {font-family:Tahoma,Arial; font-size:9pt;}\r\n";
            output += "</style>";

            output += "<table border=\"0\" cellspacing=\"1\" cellpadding=\"2\" width=\"100%\" style=\"table-layout:fixed\">";
            output += "<col width=\"40\" align=\"left\" />";

            // Table header
            output += "<tr bgcolor=\"#AAAAAA\">\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Nr.";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Preload Step";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "With Preload Weight";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "With Reference Weight";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Difference";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Mean Corrected Difference";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Deviation";
            output += "</td>\r\n";

            output += "<td valign=\"top\">\r\n";
            output += "Timestamp";
            output += "</td>\r\n";

            output += "</tr>\r\n";
            
            // weightIndex starts at 1 and differenceIndex at 2, and both move by 3 per group to
            // the reference reading and the second preload-only reading. The difference,
            // mean-corrected and deviation cursors move by one for each completed group.
            int weightIndex = 1;

            int differenceIndex = 2;
            int timestampIndex = 0;
            int diffIndex = 0;
            int meanCorrectedDiffIndex = 0;
            int deviationIndex = 0;

            // NumberOfWeighings caps the number of groups, but the table stops earlier at the
            // first group that has no readings.
            int numberOfWeighings = this.result.NumberOfWeighings;

            //first sequence starts by default 
            this.startNewGroup = true;

            // Points at the first preload-only reading of each group: 0, 3, 6 and so on.
            int resultRowCounter = 0;

            for (int groupCounter = 0; groupCounter < numberOfWeighings; groupCounter++)
            {
                List<PRIRONOR.DevicePackage.DataTypes.Weight> list = new List<PRIRONOR.DevicePackage.DataTypes.Weight>(3);
                list.Clear();

                // Collects only the readings this group already has. With 7 readings, group index
                // 2 gets just WeightValues[6]. An empty group ends the table, since later groups
                // have no readings either.
                if (this.result.WeightValues.Count > groupCounter * 3)
                    list.Add(this.result.WeightValues[groupCounter * 3]);
                if (this.result.WeightValues.Count > (groupCounter * 3 + 1))
                    list.Add(this.result.WeightValues[groupCounter * 3 + 1]);
                if (this.result.WeightValues.Count > (groupCounter * 3 + 2))
                    list.Add(this.result.WeightValues[groupCounter * 3 + 2]);

                if (list.Count < 1)
                    break;

                // Each of the three rows is drawn only when the group has that many readings, so a
                // partly measured group shows just its first rows.
                for (int rowCounter = 0; rowCounter < 3; rowCounter++)
                {
                    output += "<tr>";

                    if (rowCounter == 0)
                    {
                        if (list.Count <= 0)
                            break;

                        double d = 0.0;
                        string formatedValue;

                        formatedValue = (groupCounter + 1).ToString();
                        output += this.AddRowToDisplay(0, formatedValue);

                        // A preload step or reading flagged invalid appears as zero instead of its
                        // stored value.
                        d = this.result.PreloadStep[groupCounter].Valid ? this.result.PreloadStep[groupCounter].Value : DefaultValue;
                        formatedValue = Statistics.Format(d, this.result.NER - 1);
                        output += this.AddRowToDisplay(1, formatedValue);

                        // Records that the step after this group comes next. Once the group is
                        // complete, the trailing row announces that step. After the last group the
                        // value equals NumberOfWeighings, which is out of range, so no trailing
                        // row follows.
                        this.lastPreloadIndex = groupCounter + 1;

                        d = this.result.WeightValues[resultRowCounter].Valid ? this.result.WeightValues[resultRowCounter].Value : DefaultValue;
                        formatedValue = Statistics.Format(d, this.result.NER - 1);
                        resultRowCounter += 3;
                        output += this.AddRowToDisplay(2, formatedValue);

                        formatedValue = string.Empty;
                        output += this.AddRowToDisplay(3, formatedValue);

                        formatedValue = string.Empty;
                        output += this.AddRowToDisplay(4, formatedValue);

                        formatedValue = string.Empty;
                        output += this.AddRowToDisplay(5, formatedValue);

                        formatedValue = string.Empty;
                        output += this.AddRowToDisplay(6, formatedValue);

                        // Each drawn row takes the next timestamp, so row order and timestamp
                        // order must match.
                        formatedValue = this.result.TimeStamps[timestampIndex++].ToLongTimeString();
                        output += this.AddRowToDisplay(7, formatedValue);
                        // The group is still incomplete after this row, so no trailing row is due
                        // yet.
                        this.startNewGroup = false;
                    }
                    else if (rowCounter == 1)
                    {
                        if (list.Count <= 1)
                            break;

                        output += this.AddRowToDisplay(0, string.Empty);
                        output += this.AddRowToDisplay(1, string.Empty);
                        output += this.AddRowToDisplay(2, string.Empty);

                        // weightIndex equals 3g+1 here, the reading with the reference weight, and
                        // it goes in the With Reference Weight column.
                        double d = this.result.WeightValues[weightIndex].Valid == true ? this.result.WeightValues[weightIndex].Value : DefaultValue;

                        string formatedValue;
                        formatedValue = Statistics.Format(d, this.result.NER - 1);
                        weightIndex += 3;
                        output += this.AddRowToDisplay(3, formatedValue);

                        formatedValue = string.Empty;
                        output += this.AddRowToDisplay(4, formatedValue);

                        formatedValue = string.Empty;
                        output += this.AddRowToDisplay(5, formatedValue);

                        formatedValue = string.Empty;
                        output += this.AddRowToDisplay(6, formatedValue);

                        formatedValue = this.result.TimeStamps[timestampIndex++].ToLongTimeString();
                        output += this.AddRowToDisplay(7, formatedValue);
                        this.startNewGroup = false;
                    }
                    else if (rowCounter == 2)
                    {
                        if (list.Count <= 2)
                            break;

                        output += this.AddRowToDisplay(0, string.Empty);
                        output += this.AddRowToDisplay(1, string.Empty);

                        // differenceIndex equals 3g+2, the second preload-only reading, and it
                        // goes back in the With Preload Weight column on the same row as the
                        // group's results.
                        double d = this.result.WeightValues[differenceIndex].Valid == true ? this.result.WeightValues[differenceIndex].Value : DefaultValue;
                        string formatedValue = Statistics.Format(d, this.result.NER - 1);

                        differenceIndex += 3;

                        output += this.AddRowToDisplay(2, formatedValue);

                        output += this.AddRowToDisplay(3, string.Empty);

                        // When a result list is shorter than the number of completed groups, the
                        // missing entry shows as zero and its cursor does not move.
                        d = this.result.Difference.Count > diffIndex ? this.result.Difference[diffIndex++] : DefaultValue;

                        formatedValue = Statistics.Format(d, this.result.NER);

                        output += this.AddRowToDisplay(4, formatedValue);

                        d = this.result.MeanCorrectedDifference.Count > meanCorrectedDiffIndex ? this.result.MeanCorrectedDifference[meanCorrectedDiffIndex++] : DefaultValue;

                        formatedValue = Statistics.Format(d, this.result.NER + 1);
                        output += this.AddRowToDisplay(5, formatedValue);

                        d = this.result.Deviation.Count > deviationIndex ? this.result.Deviation[deviationIndex++] : DefaultValue;

                        formatedValue = Statistics.Format(d, this.result.NER + 1);
                        output += this.AddRowToDisplay(6, formatedValue);

                        formatedValue = this.result.TimeStamps[timestampIndex++].ToLongTimeString();
                        output += this.AddRowToDisplay(7, formatedValue);
                        // A full group has been drawn, so the next preload step may be announced.
                        this.startNewGroup = true;
                    }

                    output += "</tr>";
                }
            }

            // The trailing row appears only after a complete group, or with no readings at all
            // since startNewGroup starts true, and only while the index names an existing step.
            // With 5 weighings and 6 readings, groups 1 and 2 are drawn, the index is 2, and a row
            // numbered 3 shows PreloadStep[2]. With 7 readings the third group is incomplete, so
            // no trailing row is added.
            if (this.startNewGroup && this.lastPreloadIndex >= 0 && lastPreloadIndex <= (this.result.NumberOfWeighings - 1))
            {
                //check to see if the preload step is valid
                int lastValidPreloadIndex = this.lastPreloadIndex;

                // A null entry adds no row. Unlike the rows above, the stored Value is shown
                // without checking Valid.
                if (this.result.PreloadStep[this.lastPreloadIndex] != null)
                {
                    output += "<tr>";

                    output += this.AddRowToDisplay(0, (lastValidPreloadIndex + 1).ToString());

                    double d = this.result.PreloadStep[this.lastPreloadIndex].Value;
                    string formatedValue = Statistics.Format(d, this.result.NER - 1);

                    output += this.AddRowToDisplay(1, formatedValue);

                    //columns 3-8 are empty
                    output += this.AddRowToDisplay(2, string.Empty);
                    output += this.AddRowToDisplay(3, string.Empty);
                    output += this.AddRowToDisplay(4, string.Empty);
                    output += this.AddRowToDisplay(5, string.Empty);
                    output += this.AddRowToDisplay(6, string.Empty);
                    output += this.AddRowToDisplay(7, string.Empty);

                    output += "</tr>";
                }

            }

            output += "</table>";

            output += "</body>\r\n</html>";

            // Setting DocumentText replaces the previous table entirely.
            this.webBrowser1.DocumentText = output;

            // Scrolls to the bottom only if the body is already available. The timer tick scrolls
            // again after the handler returns.
            if (this.webBrowser1.Document.Body != null)
            {
                this.webBrowser1.Document.Window.ScrollTo(0, this.webBrowser1.Document.Body.ScrollRectangle.Height);
            }
        }
        
        /// <summary>
        /// Returns one bordered table cell holding the text. The column number does not position
        /// the cell, so callers must add cells in column order 0 to 7. A number outside that range
        /// gives an empty string.
        /// </summary>
        private string AddRowToDisplay(int column, string text)
        {
            string addString = string.Empty;

            for (int u = 0; u < 8; u++)
            {
                if (column == u)
                {
                    addString += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">";
                    addString += text;
                    addString += "</td>";
                }
            }

            return addString;
        }

        /// <summary>
        /// Once at least one difference exists, shows the linearity deviation text and the
        /// localized pass/fail caption and icon. Before that, it restores the placeholders that
        /// Reset uses.
        /// </summary>
        private void UpdateControls()
        {
            if (this.result.Difference.Count > 0)
            {
                // The false argument is passed unchanged to the result's own string formatting.
                this.senSensitivityOffsetValue.Text = this.result.GetLinearityDeviationAsString(false);
                this.linTestResultStatus.Text = this.result.Passed == true ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
                this.pictureBox2.Image = this.result.Passed == true ? Resources.Passed_16x16 : Resources.Failed_16x16;
            }
            else
            {
                this.senSensitivityOffsetValue.Text = string.Empty;
                this.linTestResultStatus.Text = "----";
                this.pictureBox2.Image = null;
            }
        }

        /// <summary>
        /// Enables or disables the three input fields together.
        /// </summary>
        private void EnableUserControls(bool enable)
        {
            this.linTestWeightValue.Enabled = enable;
            this.linStabTimeValue.Enabled = enable;
            this.linTargetValue.Enabled = enable;
        }

        /// <summary>
        /// Load handler. OK stays disabled until a Done notification or the completion tick enables
        /// it.
        /// </summary>
        private void CCRepeatabilityABA_Load(object sender, EventArgs e)
        {
            this.buttonOK.Enabled = false;
        }

        /// <summary>
        /// Runs once after each Busy or Done notification. When the activity is done, it shows the
        /// completion message, leaves the wait state, offers a new test through Next and enables
        /// OK. Otherwise it shows the weighing prompt for the result's state and then either
        /// advances or cancels the activity.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Stopped at once so the tick acts only once until the next notification restarts the
            // timer.
            this.timer1.Stop();

            //reset the browser scroll to bottom
            if (this.webBrowser1.Document.Body != null)
            {
                this.webBrowser1.Document.Window.ScrollTo(0, this.webBrowser1.Document.Body.ScrollRectangle.Height);
            }

            // The Done flag is checked before any prompt, so a finished test never shows the
            // weighing dialog.
            if (this.Activity.Done == true)
            {
                XtraMessageBox.Show(LanguageHelper.GetCaption("IDS_MSG_TESTCOMPLETED"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.SetWaitState(false);
                this.buttonNext.Text = LanguageHelper.GetCaption("buttonNewTest");
                // With the result state set to Done, the next Next click asks about repeating
                // instead of continuing.
                this.Activity.Result.State = PRIRONOR.DevicePackage.Kernel.ActivityEventState.Done;

                this.buttonUndo.Enabled = false;
                this.buttonReset.Enabled = false;
                this.buttonOK.Enabled = true;

                return;
            }

            // The dialog is created for each step and disposed after it closes.
            WeighComPrompt dlg = new WeighComPrompt(true);

            dlg.Text = LanguageHelper.GetCaption("testComparatorLinearity");

            PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTest activity = this.Activity as PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityTest;

            // Continue in the dialog calls the draft shield method with false, the counterpart of
            // the true call made on each Busy notification.
            dlg.ContinueButtonClicked += delegate (object newSender, EventArgs myE)
            {
                if (activity != null)
                {
                    activity.SetPositionOfDraftShield(false);
                }
            };

            // The dialog's stabilization time is parsed from the field text, which the field's
            // mask limits to digits.
            dlg.StabilizationTime = int.Parse(this.linStabTimeValue.Text);

            // The prompt depends on the result's state. The preload state asks to remove all
            // weights before any reading, and to load the next preload weights after that. The
            // load state asks for the reference weight, and the remove state asks to take it off.
            // Any other state leaves the prompt text unset.
            switch (this.result.State)
            {
                case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityState.LINEARITYSTATE_PRELOADS:
                    if (this.result.WeightValues.Count == 0)
                    {
                        dlg.SetPrompt("Remove all weights and click Continue.");
                    }
                    else
                    {
                        dlg.SetPrompt("Load the next preload weights and click Continue.");
                    }
                    break;

                case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityState.LINEARITYSTATE_LOAD:
                    dlg.SetPrompt("Load the reference weight and click Continue.");
                    break;

                case PRIRONOR.Lars.Core.Tests.ComparatorCalibration.ComparatorLinearityState.LINEARITYSTATE_REMOVEWEIGHT:
                    dlg.SetPrompt("Remove the reference weight and click Continue.");
                    break;

            }

            // Closing with Cancel executes the Cancel function with false, enables Next again and
            // leaves the wait state.
            if (dlg.ShowDialog(this) == DialogResult.Cancel)
            {
                this.Activity.Execute((PRIRONOR.DevicePackage.Kernel.DevicePackageFunction)SupportedFunction.Cancel, false);

                this.buttonNext.Enabled = true;

                this.SetWaitState(false);
            }
            else
            {
                // Any other close first moves the activity to its next state and then executes the
                // Cancel function with true.
                activity.SetStateToNextValue();
                this.Activity.Execute((PRIRONOR.DevicePackage.Kernel.DevicePackageFunction)SupportedFunction.Cancel, true);
            }

            dlg.Dispose();

            // OK is disabled after every prompt, whichever button closed it.
            this.buttonOK.Enabled = false;
        }
    }
}
