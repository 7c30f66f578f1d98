/*
 * Runs a comparator sensitivity test on one screen and shows its readings as they arrive.
 * Initialize resets the controls and starts the sensitivity-test service through LarsApplication.
 * Each service notification arrives in OnServiceNotification, which stores the latest
 * ComparatorSensitivityTestResult in result, refreshes the labels and the HTML readings table, and
 * starts timer1. Timer1_Tick then either reports that the test is complete or shows a
 * WeighComPrompt for the next weighing step, and moves the service on with Stop. Next sends the
 * four field values through Config and then Start, and OK writes result to the service report and
 * the certificate. The shared CCSettings object holds the test status (Unknown, Initialize, Busy,
 * Done) that Start, Status and other callers read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.DXErrorProvider;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;


using DevExpress.XtraEditors;

using LARSII.Language;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;
using DevExpress.XtraEditors.Mask;

namespace LARSII.Modules {
    /// <summary>
    /// Start, End and Status are declared with new rather than override, so they are reached
    /// through this type or ICCFunction, not by virtual dispatch from a TestModuleBase reference.
    /// </summary>
    public class CCSensitivity : TestModuleBase, ICCFunction {
        #region Members
        private const double DefaultValue = 0.0;
        /// <summary>
        /// Holds the latest result from the service and is replaced on every notification. The
        /// table, the labels, OK, the certificate builder and the timer prompt all read it, so it
        /// can be null after a notification that carries no sensitivity data.
        /// </summary>
        private ComparatorSensitivityTestResult result;
        /// <summary>
        /// Shared settings object that supplies the field defaults, the As Found/As Left mode and
        /// the test status that Start, Status and callers outside this class read.
        /// </summary>
        private CCSettings settings;
        /// <summary>
        /// Certificate that AddSensitivityResultToCertificate appends the sensitivity node to when
        /// OK is pressed.
        /// </summary>
        private CCCertificate certificate;
        #endregion

        /// <summary>
        /// Becomes true once OK has saved the result to the report and the certificate.
        /// </summary>
        public bool ResultAddedToReport { get; set; }


        #region Constructors & Destructors
        /// <summary>
        /// Hands the designer buttons to the base class properties so that the base handlers
        /// enable, disable and react to these same controls.
        /// </summary>
        public CCSensitivity(params object[] args) {
            InitializeComponent();
            NextButton = buttonNext;
            OKButton = buttonOK;
            UndoButton = buttonUndo;
            ResetButton = buttonReset;
            // When args are passed, both settings (args[0]) and certificate (args[1]) are
            // required. Without args, both stay null, and the members below that use them cannot
            // run.
            if (args.Length > 0) {
                // Passing a single argument makes args[1] throw IndexOutOfRangeException. An
                // argument of another type makes its cast throw InvalidCastException.
                this.settings = (CCSettings)args[0];
                this.certificate = (CCCertificate)args[1];
            }
            ResultAddedToReport = false;
        }
        #endregion

        #region Public Methods
        // TestModuleBase overriden methods
        /// <see cref="TestModuleBase.Initialize"/>
        public override bool Initialize() {
            // Stopping the timer first keeps a pending prompt from a previous run from appearing
            // over the new one.
            timer1.Stop();
            // When the base refuses, nothing below runs and false is returned, which leaves the
            // previous status and display as they were.
            if (base.Initialize()) {
                // Reset restores the Start caption and locks the input fields, Undo, Reset and OK
                // before the new run.
                Reset();
                // The wait state stays on until Timer1_Tick sees the test done or the operator
                // cancels a prompt.
                base.SetWaitState(true);
                // Started false makes the first result notification switch the caption and set
                // Busy, and makes the next Next click send Config first.
                Started = false;
                // Initialize, rather than Unknown, lets Start tell a prepared screen from one that
                // was never opened.
                this.settings.SensitivityTestStatus = CCTestStatus.Initialize;
                InitializeDisplay();
                // The service is started only after the display and status are reset, because its
                // notifications write into these controls.
                Activity = (ComparatorSensitivityTest)LarsApplication.Instance.StartService(this, LarsServiceId.ServiceSensitivityTest);
                // The first call on the new service passes no function, unlike the Config, Start
                // and Stop calls elsewhere.
                Activity.Execute();
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Get the current status of test execution.
        /// </summary>
        /// <returns></returns>
        new public CCTestStatus Status() {
            // Reads the shared settings directly, so it reflects changes made by Initialize, the
            // notification handler and OK.
            return settings.SensitivityTestStatus;
        }
        /// <summary>
        /// Starts Test
        /// </summary>
        /// <see cref="Modules.ICCFunction.Start"/>
        new public void Start() {
            // Unknown status means the test was never initialised, as happens when it is launched
            // from the toolbar.
            if (this.settings.SensitivityTestStatus == CCTestStatus.Unknown) {
                // implies that toolbar button was pressed
                this.Initialize();
            } else {
                if (Activity != null) {
                    // A completed test is restarted only after the operator confirms. Any other
                    // state restarts at once. With no Activity and a known status, nothing
                    // happens.
                    if (settings.SensitivityTestStatus == CCTestStatus.Done) {
                        // This local result hides the field of the same name. Only the dialog
                        // answer is read.
                        System.Windows.Forms.DialogResult result = PromptRepeatTest();
                        if (result == DialogResult.Yes) {
                            this.Initialize();
                        }
                    } else {
                        this.Initialize();
                    }
                }
            }
        }
        /// <summary>
        /// De-initializes certificate
        /// </summary>
        /// <see cref="Modules.ICCFunction.End"/>
        new public void End() {
            // Unsubscribing and clearing Activity together make the next Next click take the
            // re-initialise path.
            if (Activity != null) {
                // The service is ended before the handler is unsubscribed, so a notification
                // raised synchronously while it ends is still handled here.
                LarsApplication.Instance.EndCurrentService();
                LarsApplication.Instance.ServiceNotify -= OnServiceNotification;
                Activity = null;
                // The status in settings is left unchanged, so Start afterwards follows whatever
                // status the test had reached.
                buttonOK.Enabled = false;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The readings table is not cleared here. DisplayOutput or InitializeDisplay redraws it.
        /// </summary>
        protected override void Reset() {
            // Start is the caption before the first result. The first result notification switches
            // it to Next.
            buttonNext.Text = LanguageHelper.GetCaption("buttonStart");
            senSensitivityOffsetValue.Text = string.Empty;
            senTestResultStatus.Text = "----";
            // With the image cleared, the designer's default icon does not show before any verdict
            // exists.
            pictureBox2.Image = null;
            buttonNext.Enabled = true;
            buttonUndo.Enabled = false;
            buttonReset.Enabled = false;
            buttonOK.Enabled = false;
            // This class only ever calls EnableUserControls with false.
            EnableUserControls(false);
        }
        /// <summary>
        /// Processes service notification from MasterService.
        /// </summary>
        /// <see cref="TestModuleBase.OnServiceNotification"/>
        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e) {
            // Every notification replaces result. For states that carry no
            // ComparatorSensitivityTestResult, it becomes null.
            result = e.Result.Data as ComparatorSensitivityTestResult;
            switch (e.Result.State) {
                case ActivityEventState.InProgress:
                case ActivityEventState.Completed:
                    if (result != null) {
                        // Only the first result notification after a (re)start switches the
                        // caption to Next and marks the status Busy.
                        if (!Started) {
                            buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
                            Started = true;
                            settings.SensitivityTestStatus = CCTestStatus.Busy;
                        }
                        // UpdateControls and DisplayOutput both read the result just stored, so
                        // they must run after the assignment above.
                        UpdateControls();
                        DisplayOutput();
                        // Body is null until the browser has loaded the page that DisplayOutput
                        // just wrote. In that case only the later scroll in Timer1_Tick applies.
                        if (webBrowser1.Document.Body != null) {
                            webBrowser1.Document.Window.ScrollTo(0, webBrowser1.Document.Body.ScrollRectangle.Height);
                        }

                        // InProgress means the test is waiting for the operator's next step. OK stays
                        // disabled until the test completes.
                        if (e.Result.State == ActivityEventState.InProgress) {
                            // The cast gives null when Activity is of another type, and the
                            // draft-shield call is then skipped.
                            ComparatorSensitivityTest test = Activity as ComparatorSensitivityTest;
                            if (test != null) {
                                test.SetPositionOfDraftShield(true);
                            }

                            buttonOK.Enabled = false;
                        }

                        // Completed is the end of the test (see Timer1_Tick). It is the only
                        // place besides OK that marks the status Done.
                        if (e.Result.State == ActivityEventState.Completed) {
                            settings.SensitivityTestStatus = CCTestStatus.Done;
                            buttonOK.Enabled = true;
                        }

                        // The prompt is shown from the timer tick, not here, so the modal dialog
                        // opens only after this notification handler has returned.
                        timer1.Start();

                        return true;
                    }
                    // A result state that carries no sensitivity data falls through to the base
                    // handler.
                    break;


                case ActivityEventState.Settings:
                    // The comparator's weight unit from the online test result labels all four
                    // value fields. The target unit may be blanked again below in As Found mode.
                    senNominalWeightUnit.Text = this.settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                    this.senTargetUnit.Text = this.settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                    this.senSensitivityOffsetUnit.Text = this.settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                    this.senConventionalWeightUnit.Text = this.settings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();

                    // Every Settings notification refills the fields from settings and overwrites
                    // any text already in them.
                    this.senNominalWeightValue.Text = settings.SensitivityRefWeightNominal;
                    this.senConventionalWeightValue.Text = settings.SensitivityRefWeightConventional;
                    // The stabilization time is shown through its ToString text, which Timer1_Tick
                    // later parses back with int.Parse.
                    this.senStabTimeValue.Text = settings.SensitivityStabilizationTime.ToString();
                    this.senTargetValue.Text = settings.SensitivitySpecification;

                    if (ToleranceTable.Instance.ModelParams.Sensitivity != null) {
                        // A "*" in the model's weight class adds a star to the conventional-weight
                        // label. The field is locked whenever the tolerance table supplies
                        // sensitivity parameters.
                        if (ToleranceTable.Instance.ModelParams.Sensitivity.WeightClass.Contains("*")) {
                            // These fixed English texts replace the translated caption that
                            // TranslateControls sets on this label.
                            this.senConventionalWeightLabel.Text = "Ref. Weight (Conventional)* :";
                        }
                        else {
                            this.senConventionalWeightLabel.Text = "Ref. Weight (Conventional) :";
                        }
                        this.senConventionalWeightValue.Enabled = false;
                    }

                    // check if test should not do As Found As Left
                    if (this.settings.DoAsfoundAsLeft == (int)AsfoundAsLeftTypes.AsFound) {
                        // Next still sends this "N/A" text to Config as the specification
                        // argument.
                        this.senTargetValue.Text = "N/A";
                        this.senTargetUnit.Text = string.Empty;
                    }
                    break;

                case ActivityEventState.Error:
                    if (e.Result.Error == DevicePackageError.InvalidSetting) {
                        // These two custom errors go to the generic handler. Every other
                        // InvalidSetting code is read as a FunctionError, and focus moves to the
                        // field that needs correcting.
                        if (e.Result.CustomError == ComparatorSensitivityTest.CustomErrorStabilizationFailure ||
                            e.Result.CustomError == ComparatorSensitivityTest.CustomErrorWeightSettingCompareFailure) {
                            HandleErrorEvent(e);
                        } else {
                            // The cast assumes each remaining CustomError value matches a
                            // FunctionError member. A code with no case here shows no message and
                            // leaves focus unchanged.
                            switch ((ComparatorSensitivityTest.FunctionError)e.Result.CustomError) {
                                case ComparatorSensitivityTest.FunctionError.NominalWeightInvalid:
                                    XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_MSG_NOMINALWEIGHTINVALID"), LanguageHelper.LarsII,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.ActiveControl = this.senNominalWeightValue;
                                    break;

                                case ComparatorSensitivityTest.FunctionError.ConventionalWeightIsEmpty:
                                    XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_MSG_ENTERCONVENTIONALVALUE"), LanguageHelper.LarsII,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.ActiveControl = this.senConventionalWeightValue;
                                    break;

                                case ComparatorSensitivityTest.FunctionError.StabilizationTimeIsEmpty:
                                    XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_INVALIDSTABTIME"), LanguageHelper.LarsII,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.ActiveControl = this.senStabTimeValue;
                                    // SelectAll lets the operator type over the rejected time at
                                    // once.
                                    this.senStabTimeValue.SelectAll();
                                    break;

                                case ComparatorSensitivityTest.FunctionError.SpecificationIsEmpty:
                                    XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_MSG_REPEATABILITYTARGETINVALID"), LanguageHelper.LarsII,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.ActiveControl = this.senTargetValue;
                                    break;
                            }
                        }
                    } else {
                        // After any other error, Next is re-enabled so the operator can retry the
                        // step.
                        HandleErrorEvent(e);
                        buttonNext.Enabled = true;
                    }

                    break;

                // Termination returns the screen to its not-started state, so the next Next click
                // sends a fresh Config.
                case ActivityEventState.Terminated:
                    this.Reset();
                    // When this notification carried no sensitivity data, result is null and
                    // DisplayOutput draws only the header row.
                    this.DisplayOutput();
                    this.UpdateControls();
                    // With status Initialize and Activity still set, a later Start call
                    // re-initialises without asking the operator.
                    this.settings.SensitivityTestStatus = CCTestStatus.Initialize;
                    Started = false;
                    break;

                case ActivityEventState.Cancel:
                    // Undo and Reset make sense only once readings exist. With none, the screen
                    // falls back to not started.
                    if (result.WeightValues.Count > 0) {
                        buttonUndo.Enabled = true;
                        buttonReset.Enabled = true;
                    } else {
                        this.Started = false;
                        this.Reset();
                    }

                    // The table and labels are redrawn in both branches, so they match the
                    // readings left after the cancel.
                    this.DisplayOutput();
                    this.UpdateControls();

                    break;

                default:
                    break;
            }
            // Result-bearing InProgress and Completed notifications return true above and never reach
            // this base call. All other notifications do.
            return base.OnServiceNotification(sender, e);
        }

        /// <summary>
        /// Next has three roles: a first press sends Config and Start, a press during the test
        /// sends Start again, and a press after completion or End offers a repeat.
        /// </summary>
        protected override void OnNextButtonClick(object sender, EventArgs e) {
            // Records whether Start was accepted, because the input fields are locked only in that
            // case.
            bool executed = false;
            if (Started == false && Activity != null) {
                // Config receives the four field texts. If it refuses them, Start is never issued
                // and the screen stays not started.
                if (!Activity.Execute(DevicePackageFunction.Config, senNominalWeightValue.Text, senConventionalWeightValue.Text,
                                     senStabTimeValue.Text, senTargetValue.Text)) {
                    return;
                }
                executed = Activity.Execute(DevicePackageFunction.Start);
                this.buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
                // result must already hold the object from an earlier notification, since it is
                // written to here, not created.
                this.result.AsFoundAsLeft = this.settings.DoAsfoundAsLeft;
            } else {
                if (Activity != null) {
                    // Completed means the previous test finished. Next then offers a repeat, and Yes
                    // resets through the base handler and clears Done.
                    if (Activity.Result.State == ActivityEventState.Completed) {
                        System.Windows.Forms.DialogResult result = PromptRepeatTest();
                        if (result == DialogResult.Yes) {
                            // This calls the base reset handler directly. Activity is kept, and
                            // the Next caption is not changed here.
                            base.OnResetButtonClick(sender, e);
                            // Clearing Done stops Timer1_Tick from reporting completion again on
                            // the next tick.
                            Activity.Done = false;
                        }
                        return;
                    }
                    // A press during the test asks the running service to continue with Start.
                    executed = Activity.Execute(DevicePackageFunction.Start);
                } else {
                    // Activity is null after End, so Next offers to re-initialise the whole test
                    // instead of continuing it.
                    System.Windows.Forms.DialogResult result = PromptRepeatTest();
                    if (result == DialogResult.Yes) {
                        this.Initialize();
                    }
                    return;
                }
            }
            if (executed) {
                EnableUserControls(false);
            }
            // The base handler runs on every path that reaches this line, including when Start was
            // refused.
            base.OnNextButtonClick(sender, e);
        }

        /// <summary>
        /// Start, Next and the Next path without an Activity all use this prompt. It returns the
        /// Yes or No answer from a two-button box owned by ParentForm.
        /// </summary>
        protected DialogResult PromptRepeatTest() {
            return XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDS_MSG_SENSTESTCOMPLETECONFIRM"), LanguageHelper.LarsII, MessageBoxButtons.YesNo);
        }

        protected override void OnOKButtonClick(object sender, System.EventArgs e) {
            // Nothing is saved unless the service has started.
            if (Activity.Started == false)
                return;

            DialogResult r = DialogResult.Yes;
            if (r == DialogResult.Yes) {
                // save result
                if (result.EndDateTime == DateTime.MinValue) {
                    // An end time already set by the service is kept. Only the default
                    // DateTime.MinValue is replaced with the local time.
                    result.EndDateTime = DateTime.Now;
                }
                // Wraps the whole result object as a Result data item in the Set state for the
                // report.
                DataItem dataItem = new DataItem(DataID.Result, result, DataItemState.Set);
                // The service report is updated before the certificate. Afterwards every button is
                // locked, so the same result is not saved twice.
                ServiceReport.Instance.Update(dataItem);

                // Builds and appends the certificate node. This also writes the verdict text into
                // settings.SensitivityResult.
                AddSensitivityResultToCertificate();

                buttonNext.Enabled = false;
                buttonUndo.Enabled = false;
                buttonReset.Enabled = false;
                buttonOK.Enabled = false;
                settings.SensitivityTestStatus = CCTestStatus.Done;
                this.ResultAddedToReport = true;
            } else if (r == DialogResult.No) {
                settings.SensitivityTestStatus = CCTestStatus.Initialize;
                this.ResultAddedToReport = false;
            }
        }

        /// <summary>
        /// Reapplies the translated captions. A later Settings notification replaces the
        /// conventional-weight label set here whenever the tolerance table supplies sensitivity
        /// parameters.
        /// </summary>
        protected override void TranslateControls() {
            this.senTargetLabel.Text = LanguageHelper.GetCaption("IDS_UI_SPECIFICATION");
            this.senStabTimeLabel.Text = LanguageHelper.GetCaption("IDS_STABTIME");
            this.senNominalWeightLabel.Text = LanguageHelper.GetCaption("IDS_NOMINALWEIGHT");
            this.senConventionalWeightLabel.Text = LanguageHelper.GetCaption("IDS_UI_REFWEIGHTCONVENTIONALSTAR");
            this.senTestResultLabel.Text = LanguageHelper.GetCaption("IDS_UI_TESTRESULT");
            this.senSensitivityOffsetLabel.Text = LanguageHelper.GetCaption("IDS_SENSITIVITYOFFSET");
            buttonUndo.Text = LanguageHelper.GetCaption("buttonUndo");
            buttonReset.Text = LanguageHelper.GetCaption("buttonReset");
            buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
            buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
        }

        /// <summary>
        /// Copies the reference-weight settings, the offset, the specification, the verdict and the
        /// first three readings into a new certificate node, then passes it to the certificate's
        /// AddSensitivityTestToXML.
        /// </summary>
        private void AddSensitivityResultToCertificate() {
            MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFound certSensitivity =
                new MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFound();

            // Standard fixed-point format with NER decimals. For example, NER = 3 gives "F3", so
            // 0.0123456 becomes "0.012" before conversion to decimal. Formatting and parsing both
            // use the current culture, so the round trip stays consistent.
            string basic = "F" + result.NER;

            // Both weights are converted from their settings strings using the current culture. An
            // empty or non-numeric string throws FormatException here, before anything is added to
            // the certificate.
            certSensitivity.TestLoad = Convert.ToDecimal(settings.SensitivityRefWeightNominal);
            certSensitivity.Cmv = Convert.ToDecimal(settings.SensitivityRefWeightConventional);
            // Convert.ToByte accepts only 0 to 255. A longer stabilization time throws
            // OverflowException here.
            certSensitivity.StabilizationTimeSe = Convert.ToByte(settings.SensitivityStabilizationTime);
            // The offset and the specification use the same NER-based format as the readings, so
            // every decimal in the node has the same number of decimals.
            certSensitivity.SensitivityOffset = Convert.ToDecimal(result.SensitivityOffset.ToString(basic));
            certSensitivity.SpecsSensitivity = Convert.ToDecimal(result.ManufacturerSpecification.ToString(basic));
            // When As Found/As Left is off, both the certificate and the settings get "N/A".
            // Otherwise the certificate stores "true"/"false" while the settings store
            // "Pass"/"Fail".
            if (this.settings.DoAsfoundAsLeft == (int)AsfoundAsLeftTypes.AsFound) {
                certSensitivity.ResultSensitivity = "N/A";
                this.settings.SensitivityResult = "N/A";
            } else {
                certSensitivity.ResultSensitivity = result.Passed ? "true" : "false";
                this.settings.SensitivityResult = result.Passed ? "Pass" : "Fail";
            }

            // The certificate always receives exactly three readings, taken from WeightValues[0]
            // to [2]. The result must hold at least three values, or indexing throws.
            certSensitivity.SensitivityReading = new MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFoundSensitivityReading[3];

            certSensitivity.SensitivityReading[0] = new MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFoundSensitivityReading();
            // Each reading gets an empty TestPoint and ValueGotFocus set to true. Only Value
            // differs between the three.
            certSensitivity.SensitivityReading[0].TestPoint = string.Empty;
            certSensitivity.SensitivityReading[0].Value = Convert.ToDecimal(result.WeightValues[0].Value.ToString(basic));
            certSensitivity.SensitivityReading[0].ValueGotFocus = true;

            certSensitivity.SensitivityReading[1] = new MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFoundSensitivityReading();
            certSensitivity.SensitivityReading[1].TestPoint = string.Empty;
            certSensitivity.SensitivityReading[1].Value = Convert.ToDecimal(result.WeightValues[1].Value.ToString(basic));
            certSensitivity.SensitivityReading[1].ValueGotFocus = true;

            certSensitivity.SensitivityReading[2] = new MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFoundSensitivityReading();
            certSensitivity.SensitivityReading[2].TestPoint = string.Empty;
            certSensitivity.SensitivityReading[2].Value = Convert.ToDecimal(result.WeightValues[2].Value.ToString(basic));
            certSensitivity.SensitivityReading[2].ValueGotFocus = true;

            // The node type built here is the same whatever the DoAsfoundAsLeft mode is. Only
            // ResultSensitivity changes with the mode.
            this.certificate.AddSensitivityTestToXML(certSensitivity);
        }
        #endregion

        #region Event Handlers
        // control events
        private void OnStart(object sender, System.EventArgs e) {
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Draws only the header row, shown before the first result arrives.
        /// </summary>
        private void InitializeDisplay() {
            // The header captions here use the test-weights text, while DisplayOutput uses the
            // reference-weights text, so the headings change once results arrive.
            string table = "<html>\r\n<body>\r\n";
            table += "<style>\r\n";
            table += "body,td {font-family:Tahoma,Arial; font-size:9pt;}\r\n";
            table += "</style>";
            table += "<table border=\"0\" cellspacing=\"1\" cellpadding=\"2\" width=\"100%\" style=\"table-layout:fixed\">";
            table += "<tr bgcolor=\"#AAAAAA\">\r\n";
            table += "<td valign=\"top\">\r\n";
            table += LanguageHelper.GetCaption("IDS_WITHOUT") + " " + LanguageHelper.GetCaption("IDS_TESTWEIGHTS");
            table += "</td>\r\n";
            table += "<td valign=\"top\">\r\n";
            table += LanguageHelper.GetCaption("IDS_WITH") + " " + LanguageHelper.GetCaption("IDS_TESTWEIGHTS");
            table += "</td>\r\n";
            table += "<td valign=\"top\">\r\n";
            table += LanguageHelper.GetCaption("IDS_DIFFERENCE");
            table += "</td>\r\n";
            table += "<td valign=\"top\">\r\n";
            // The Timestamp heading is fixed English text in both tables, not a translated
            // caption.
            table += "Timestamp";
            table += "</td>\r\n";
            table += "</tr>\r\n";
            webBrowser1.DocumentText = table;
        }

        /// <summary>
        /// Rebuilds the whole page from result on each call. It draws a header row, then one row
        /// for each weight value with reading A or B, any difference, and that row's time.
        /// </summary>
        private void DisplayOutput() {
            string table = "<html>\r\n<body>\r\n";
            table += "<style>\r\n";
            table += "body,td {font-family:Tahoma,Arial; font-size:9pt;}\r\n";
            table += "</style>";
            table += "<table border=\"0\" cellspacing=\"1\" cellpadding=\"2\" width=\"100%\" style=\"table-layout:fixed\">";
            table += "<tr bgcolor=\"#AAAAAA\">\r\n";
            table += "<td valign=\"top\">\r\n";
            table += LanguageHelper.GetCaption("IDS_WITHOUT") + " " + LanguageHelper.GetCaption("IDS_REFWEIGHTS");
            table += "</td>\r\n";
            table += "<td valign=\"top\">\r\n";
            table += LanguageHelper.GetCaption("IDS_WITH") + " " + LanguageHelper.GetCaption("IDS_REFWEIGHTS");
            table += "</td>\r\n";
            table += "<td valign=\"top\">\r\n";
            table += LanguageHelper.GetCaption("IDS_DIFFERENCE");
            table += "</td>\r\n";
            table += "<td valign=\"top\">\r\n";
            table += "Timestamp";
            table += "</td>\r\n";
            table += "</tr>\r\n";

            // When there is no result, only the header row and the closing tags are written.
            if (result != null) {
                // True on even rows, which hold A readings. It flips after every row.
                bool comma = true;
                // Counts the differences already printed, so each one appears once and in order.
                int index = 0;
                int count = -1;

                // Rows alternate between the two readings of a pair. Even i shows reading A
                // (without weights) and odd i shows reading B (with weights), both taken at pair
                // index i / 2. With five values the rows are A0, B0, A1, B1, A2. TimeStamps must
                // hold at least as many entries as WeightValues.
                for (int i = 0; i < result.WeightValues.Count; ++i) {
                    table += "<tr>\r\n";
                    table += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                    if (comma) {
                        // Integer division maps rows 0, 2 and 4 to pairs 0, 1 and 2 for reading A.
                        Weight reading = result.GetReadingA(i / 2);
                        int printPrecision = reading.Precision;
                        if (reading != null) {
                            table += reading.ToString(false);
                        } else {
                            table += string.Empty;
                        }
                    } else {
                        table += string.Empty;
                    }
                    table += "</td>\r\n";
                    table += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                    if (!comma) {
                        // Rows 1 and 3 map to pairs 0 and 1 for reading B.
                        Weight reading = result.GetReadingB(i / 2);
                        int printPrecision = reading.Precision;
                        if (reading != null) {
                            table += reading.ToString(false);
                        } else {
                            table += string.Empty;
                        }

                    } else {
                        table += string.Empty;
                    }
                    table += "</td>\r\n";
                    table += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                    // A difference is printed only on even rows from i = 2 on, and
                    // result.Difference is consumed in order. With five values, Difference[0]
                    // lands on the A1 row and Difference[1] on the A2 row, so each difference sits
                    // beside the empty reading that closes its A-B-A group.
                    if ((i % 2 == 0) && (i > 1)) {
                        if (index < result.Difference.Count) {
                            double value = result.Difference[index++];
                            // Formats the difference with result.NER, the same value that sets the
                            // certificate's precision.
                            table += Statistics.Format(value, result.NER);
                        } else {
                            table += string.Empty;
                        }
                    } else {
                        table += string.Empty;
                    }
                    table += "</td>\r\n";
                    table += "<td style=\"border-color: black; border-style:solid; border-width: 1;\">\r\n";
                    // Shown in the current culture's long time format, with one timestamp for each
                    // weight value.
                    table += result.TimeStamps[i].ToLongTimeString();
                    table += "</td>\r\n";
                    if (comma) {
                        comma = false;
                        if (i > 1) {
                            count = count + 1;
                        }
                    } else {
                        comma = true;
                    }
                    table += "</tr>\r\n";
                }
            }
            table += "</table>";
            table += "</body>\r\n";
            table += "</html>";
            // Setting DocumentText replaces the whole page, which is why every call rebuilds all
            // the rows.
            webBrowser1.DocumentText = table;
            if (webBrowser1.Document.Body != null) {
                webBrowser1.Document.Window.ScrollTo(0, webBrowser1.Document.Body.ScrollRectangle.Height);
            }

        }

        private void UpdateControls() {
            // Offset and verdict appear only once at least one difference exists. A pass/fail
            // verdict and icon are shown only when DoAsfoundAsLeft is 1.
            if (result.Difference.Count > 0) {
                // The offset text comes already formatted from the result.
                this.senSensitivityOffsetValue.Text = result.GetSensitivityOffsetAsString(); ;
                // A mode value of 1 shows the pass/fail text and icon. Any other value shows N/A.
                if (this.settings.DoAsfoundAsLeft == 1) {
                    this.senTestResultStatus.Text = result.Passed ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
                    pictureBox2.Image = result.Passed ? Properties.Resources.Passed_16x16 : Properties.Resources.Failed_16x16;
                } else {
                    // The trailing spaces are part of the text and pad the right-aligned label.
                    this.senTestResultStatus.Text = "N/A   ";
                }
            } else {
                this.senSensitivityOffsetValue.Text = string.Empty;
                this.senTestResultStatus.Text = "----";
                // Clearing the image hides the icon until a verdict exists.
                pictureBox2.Image = null;
            }
        }

        /// <summary>
        /// The conventional-weight field is left out on purpose. Its enabled state is set by the
        /// Settings notification.
        /// </summary>
        private void EnableUserControls(bool enable) {
            // All three fields are set together to the same state.
            this.senNominalWeightValue.Enabled = enable;
            this.senStabTimeValue.Enabled = enable;
            this.senTargetValue.Enabled = enable;
        }

        #endregion

        /// <summary>
        /// OK starts disabled and is enabled only when a test completes.
        /// </summary>
        private void CCRepeatabilityABA_Load(object sender, EventArgs e) {
            this.buttonOK.Enabled = false;
        }

        private void Timer1_Tick(object sender, EventArgs e) {
            // The timer is restarted after every InProgress or Completed result, so it stops itself
            // first. Only one prompt dialog is then open at a time, and the next notification
            // re-arms it.
            timer1.Stop();

            // Assigning DocumentText loads the page asynchronously, so the scroll done right after
            // rendering may find no body yet. Scrolling again here, after the tick delay, brings
            // the newest row into view.
            if (this.webBrowser1.Document.Body != null) {
                this.webBrowser1.Document.Window.ScrollTo(0, this.webBrowser1.Document.Body.ScrollRectangle.Height);
            }

            // Done comes from the service. A Yes answer after pressing Next clears it again.
            if (Activity.Done) {
                XtraMessageBox.Show(LanguageHelper.GetCaption("IDS_MSG_TESTCOMPLETED"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Leaving the wait state here ends the one that Initialize began.
                SetWaitState(false);
                // After this caption change, the next Next click goes to the repeat prompt.
                buttonNext.Text = LanguageHelper.GetCaption("buttonNewTest");
                // Forcing the state to Completed is how a finished test is recognised elsewhere. The
                // notification handler then marks the status Done and enables OK, and a later Next
                // click offers to repeat the test instead of stepping on.
                Activity.Result.State = ActivityEventState.Completed;
                buttonUndo.Enabled = false;
                buttonReset.Enabled = false;
                buttonOK.Enabled = true;
                // Returning here skips the OK disable at the end of the method, so OK stays
                // enabled for saving.
                return;
            } else {
                // The prompt form is disposed when the modal dialog closes.
                using (WeighComPrompt testStatusForm = new WeighComPrompt(true)) {
                    testStatusForm.Text = LanguageHelper.GetCaption("testComparatorSensitivity");

                    // The Continue delegate and SetStateToNextValue both use this cast, so the
                    // prompt path needs Activity to be a ComparatorSensitivityTest.
                    ComparatorSensitivityTest activity = Activity as ComparatorSensitivityTest;
                    // Continue in the prompt calls SetPositionOfDraftShield(false), the
                    // counterpart of the true call made when an InProgress notification arrives.
                    testStatusForm.ContinueButtonClicked += delegate (object newSender, EventArgs myE) {
                        activity.SetPositionOfDraftShield(false);
                    };

                    // The stabilization field accepts digits only through its mask. Its text is
                    // parsed here as whole seconds for the prompt.
                    testStatusForm.StabilizationTime = int.Parse(senStabTimeValue.Text);

                    // The prompt text follows the step that result reports. Any other state leaves
                    // the prompt without text.
                    switch (result.State) {
                        case ComparatorSensitivityState.SensitivityTestStepCollectEmptyReading:
                            if (result.WeightValues.Count == 0) {
                                testStatusForm.SetPrompt(LanguageHelper.GetCaption("IDS_REMOVEWEIGHT"));
                            } else {
                                testStatusForm.SetPrompt(LanguageHelper.GetCaption("IDS_REMOVEWEIGHT"));
                            }
                            break;

                        case ComparatorSensitivityState.SensitivityTestStepCollectLoadedReading:
                            testStatusForm.SetPrompt(LanguageHelper.GetCaption("IDS_LOADTESTWEIGHT"));
                            break;
                    }

                    // Cancel stops the current step with false and hands control back to the Next
                    // button. Any other close first advances the test state and then stops with
                    // true. The state must be advanced before this Stop call.
                    if (testStatusForm.ShowDialog(this) == DialogResult.Cancel) {
                        // On this path the test state is not advanced before Stop(false).
                        Activity.Execute(DevicePackageFunction.Stop, false);
                        this.buttonNext.Enabled = true;
                        // Ending the wait state lets the operator use the screen again after the
                        // cancel.
                        base.SetWaitState(false);
                    }
                    else {
                        activity.SetStateToNextValue();
                        Activity.Execute(DevicePackageFunction.Stop, true);
                    }
                }
            }
            // Reached after every prompt, so OK stays disabled while the test is still running.
            this.buttonOK.Enabled = false;
        }

        #region Designer
        /// <summary>
        /// Container that owns timer1. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton buttonUndo;
        private DevExpress.XtraEditors.SimpleButton buttonReset;
        private DevExpress.XtraEditors.SimpleButton buttonNext;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl senTestResultStatus;
        private DevExpress.XtraEditors.LabelControl senTestResultLabel;
        private DevExpress.XtraEditors.LabelControl senSensitivityOffsetLabel;
        private DevExpress.XtraEditors.LabelControl senSensitivityOffsetValue;
        private DevExpress.XtraEditors.LabelControl senSensitivityOffsetUnit;
        private DevExpress.XtraEditors.LabelControl senStabTimeLabel;
        private DevExpress.XtraEditors.TextEdit senStabTimeValue;
        private System.Windows.Forms.Label senStabTimeUnit;
        private DevExpress.XtraEditors.LabelControl senNominalWeightLabel;
        private DevExpress.XtraEditors.TextEdit senNominalWeightValue;
        private System.Windows.Forms.Label senNominalWeightUnit;
        private DevExpress.XtraEditors.LabelControl senTargetLabel;
        private DevExpress.XtraEditors.TextEdit senTargetValue;
        private System.Windows.Forms.Label senTargetUnit;
        /// <summary>
        /// No Interval is set in InitializeComponent, so the Windows Forms Timer default of 100 ms
        /// applies to Timer1_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label senConventionalWeightUnit;
        private DevExpress.XtraEditors.LabelControl senConventionalWeightLabel;
        private DevExpress.XtraEditors.TextEdit senConventionalWeightValue;

        /// <summary>
        /// Disposes the component container, which includes timer1, and then lets the base dispose
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with all four input fields disabled. The nominal, conventional and
        /// stabilization fields use the digit-only mask [0-9]*, and the specification field uses a
        /// digits-dot-digits mask. The Settings notification overwrites the weight unit labels,
        /// while the seconds label keeps its designer text.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.buttonUndo = new DevExpress.XtraEditors.SimpleButton();
            this.buttonReset = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNext = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.senConventionalWeightValue = new DevExpress.XtraEditors.TextEdit();
            this.senConventionalWeightUnit = new System.Windows.Forms.Label();
            this.senConventionalWeightLabel = new DevExpress.XtraEditors.LabelControl();
            this.senTargetUnit = new System.Windows.Forms.Label();
            this.senStabTimeUnit = new System.Windows.Forms.Label();
            this.senNominalWeightUnit = new System.Windows.Forms.Label();
            this.senTargetValue = new DevExpress.XtraEditors.TextEdit();
            this.senTargetLabel = new DevExpress.XtraEditors.LabelControl();
            this.senStabTimeValue = new DevExpress.XtraEditors.TextEdit();
            this.senNominalWeightValue = new DevExpress.XtraEditors.TextEdit();
            this.senStabTimeLabel = new DevExpress.XtraEditors.LabelControl();
            this.senNominalWeightLabel = new DevExpress.XtraEditors.LabelControl();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.senSensitivityOffsetUnit = new DevExpress.XtraEditors.LabelControl();
            this.senTestResultStatus = new DevExpress.XtraEditors.LabelControl();
            this.senSensitivityOffsetValue = new DevExpress.XtraEditors.LabelControl();
            this.senTestResultLabel = new DevExpress.XtraEditors.LabelControl();
            this.senSensitivityOffsetLabel = new DevExpress.XtraEditors.LabelControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.senConventionalWeightValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.senTargetValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.senStabTimeValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.senNominalWeightValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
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
            this.xtraScrollableControl1.Controls.Add(this.senConventionalWeightValue);
            this.xtraScrollableControl1.Controls.Add(this.senConventionalWeightUnit);
            this.xtraScrollableControl1.Controls.Add(this.senConventionalWeightLabel);
            this.xtraScrollableControl1.Controls.Add(this.buttonOK);
            this.xtraScrollableControl1.Controls.Add(this.buttonReset);
            this.xtraScrollableControl1.Controls.Add(this.buttonUndo);
            this.xtraScrollableControl1.Controls.Add(this.senTargetUnit);
            this.xtraScrollableControl1.Controls.Add(this.senStabTimeUnit);
            this.xtraScrollableControl1.Controls.Add(this.buttonNext);
            this.xtraScrollableControl1.Controls.Add(this.senNominalWeightUnit);
            this.xtraScrollableControl1.Controls.Add(this.senTargetValue);
            this.xtraScrollableControl1.Controls.Add(this.senTargetLabel);
            this.xtraScrollableControl1.Controls.Add(this.senStabTimeValue);
            this.xtraScrollableControl1.Controls.Add(this.senNominalWeightValue);
            this.xtraScrollableControl1.Controls.Add(this.senStabTimeLabel);
            this.xtraScrollableControl1.Controls.Add(this.senNominalWeightLabel);
            this.xtraScrollableControl1.Controls.Add(this.webBrowser1);
            this.xtraScrollableControl1.Controls.Add(this.panelControl1);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl1.Size = new System.Drawing.Size(631, 342);
            this.xtraScrollableControl1.TabIndex = 17;
            // 
            // senConventionalWeightValue
            // 
            this.senConventionalWeightValue.Enabled = false;
            this.senConventionalWeightValue.Location = new System.Drawing.Point(429, 84);
            this.senConventionalWeightValue.Name = "senConventionalWeightValue";
            this.senConventionalWeightValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.senConventionalWeightValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.senConventionalWeightValue.Properties.Appearance.Options.UseBackColor = true;
            this.senConventionalWeightValue.Properties.Appearance.Options.UseForeColor = true;
            this.senConventionalWeightValue.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            this.senConventionalWeightValue.Properties.Mask.EditMask = "[0-9]*";
            this.senConventionalWeightValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.senConventionalWeightValue.Size = new System.Drawing.Size(130, 20);
            this.senConventionalWeightValue.TabIndex = 75;
            // 
            // senConventionalWeightUnit
            // 
            this.senConventionalWeightUnit.AutoSize = true;
            this.senConventionalWeightUnit.ForeColor = System.Drawing.Color.SteelBlue;
            this.senConventionalWeightUnit.Location = new System.Drawing.Point(562, 88);
            this.senConventionalWeightUnit.Name = "senConventionalWeightUnit";
            this.senConventionalWeightUnit.Size = new System.Drawing.Size(29, 13);
            this.senConventionalWeightUnit.TabIndex = 74;
            this.senConventionalWeightUnit.Text = "baht";
            // 
            // senConventionalWeightLabel
            // 
            this.senConventionalWeightLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.senConventionalWeightLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.senConventionalWeightLabel.Appearance.Options.UseBorderColor = true;
            this.senConventionalWeightLabel.Appearance.Options.UseForeColor = true;
            this.senConventionalWeightLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.senConventionalWeightLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.senConventionalWeightLabel.Location = new System.Drawing.Point(12, 83);
            this.senConventionalWeightLabel.Name = "senConventionalWeightLabel";
            this.senConventionalWeightLabel.Padding = new System.Windows.Forms.Padding(6);
            this.senConventionalWeightLabel.Size = new System.Drawing.Size(599, 22);
            this.senConventionalWeightLabel.TabIndex = 72;
            this.senConventionalWeightLabel.Text = "Conventional Weight";
            // 
            // senTargetUnit
            // 
            this.senTargetUnit.AutoSize = true;
            this.senTargetUnit.ForeColor = System.Drawing.Color.SteelBlue;
            this.senTargetUnit.Location = new System.Drawing.Point(562, 133);
            this.senTargetUnit.Name = "senTargetUnit";
            this.senTargetUnit.Size = new System.Drawing.Size(13, 13);
            this.senTargetUnit.TabIndex = 70;
            this.senTargetUnit.Text = "g";
            // 
            // senStabTimeUnit
            // 
            this.senStabTimeUnit.AutoSize = true;
            this.senStabTimeUnit.ForeColor = System.Drawing.Color.SteelBlue;
            this.senStabTimeUnit.Location = new System.Drawing.Point(562, 110);
            this.senStabTimeUnit.Name = "senStabTimeUnit";
            this.senStabTimeUnit.Size = new System.Drawing.Size(23, 13);
            this.senStabTimeUnit.TabIndex = 69;
            this.senStabTimeUnit.Text = "sec";
            // 
            // senNominalWeightUnit
            // 
            this.senNominalWeightUnit.AutoSize = true;
            this.senNominalWeightUnit.ForeColor = System.Drawing.Color.SteelBlue;
            this.senNominalWeightUnit.Location = new System.Drawing.Point(562, 66);
            this.senNominalWeightUnit.Name = "senNominalWeightUnit";
            this.senNominalWeightUnit.Size = new System.Drawing.Size(29, 13);
            this.senNominalWeightUnit.TabIndex = 68;
            this.senNominalWeightUnit.Text = "baht";
            // 
            // senTargetValue
            // 
            this.senTargetValue.Enabled = false;
            this.senTargetValue.Location = new System.Drawing.Point(429, 128);
            this.senTargetValue.Name = "senTargetValue";
            this.senTargetValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.senTargetValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.senTargetValue.Properties.Appearance.Options.UseBackColor = true;
            this.senTargetValue.Properties.Appearance.Options.UseForeColor = true;
            this.senTargetValue.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
            this.senTargetValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.senTargetValue.Size = new System.Drawing.Size(130, 20);
            this.senTargetValue.TabIndex = 60;
            // 
            // senTargetLabel
            // 
            this.senTargetLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.senTargetLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.senTargetLabel.Appearance.Options.UseBorderColor = true;
            this.senTargetLabel.Appearance.Options.UseForeColor = true;
            this.senTargetLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.senTargetLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.senTargetLabel.Location = new System.Drawing.Point(12, 127);
            this.senTargetLabel.Name = "senTargetLabel";
            this.senTargetLabel.Padding = new System.Windows.Forms.Padding(6);
            this.senTargetLabel.Size = new System.Drawing.Size(599, 22);
            this.senTargetLabel.TabIndex = 59;
            this.senTargetLabel.Text = "Specifications";
            // 
            // senStabTimeValue
            // 
            this.senStabTimeValue.Enabled = false;
            this.senStabTimeValue.Location = new System.Drawing.Point(429, 106);
            this.senStabTimeValue.Name = "senStabTimeValue";
            this.senStabTimeValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.senStabTimeValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.senStabTimeValue.Properties.Appearance.Options.UseBackColor = true;
            this.senStabTimeValue.Properties.Appearance.Options.UseForeColor = true;
            this.senStabTimeValue.Properties.Mask.EditMask = "[0-9]*";
            this.senStabTimeValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.senStabTimeValue.Size = new System.Drawing.Size(130, 20);
            this.senStabTimeValue.TabIndex = 59;
            // 
            // senNominalWeightValue
            // 
            this.senNominalWeightValue.Enabled = false;
            this.senNominalWeightValue.Location = new System.Drawing.Point(429, 62);
            this.senNominalWeightValue.Name = "senNominalWeightValue";
            this.senNominalWeightValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.senNominalWeightValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.senNominalWeightValue.Properties.Appearance.Options.UseBackColor = true;
            this.senNominalWeightValue.Properties.Appearance.Options.UseForeColor = true;
            this.senNominalWeightValue.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            this.senNominalWeightValue.Properties.Mask.EditMask = "[0-9]*";
            this.senNominalWeightValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.senNominalWeightValue.Size = new System.Drawing.Size(130, 20);
            this.senNominalWeightValue.TabIndex = 58;
            // 
            // senStabTimeLabel
            // 
            this.senStabTimeLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.senStabTimeLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.senStabTimeLabel.Appearance.Options.UseBorderColor = true;
            this.senStabTimeLabel.Appearance.Options.UseForeColor = true;
            this.senStabTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.senStabTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.senStabTimeLabel.Location = new System.Drawing.Point(12, 105);
            this.senStabTimeLabel.Name = "senStabTimeLabel";
            this.senStabTimeLabel.Padding = new System.Windows.Forms.Padding(6);
            this.senStabTimeLabel.Size = new System.Drawing.Size(599, 22);
            this.senStabTimeLabel.TabIndex = 56;
            this.senStabTimeLabel.Text = "Stabilization Time";
            // 
            // senNominalWeightLabel
            // 
            this.senNominalWeightLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.senNominalWeightLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.senNominalWeightLabel.Appearance.Options.UseBorderColor = true;
            this.senNominalWeightLabel.Appearance.Options.UseForeColor = true;
            this.senNominalWeightLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.senNominalWeightLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.senNominalWeightLabel.Location = new System.Drawing.Point(12, 61);
            this.senNominalWeightLabel.Name = "senNominalWeightLabel";
            this.senNominalWeightLabel.Padding = new System.Windows.Forms.Padding(6);
            this.senNominalWeightLabel.Size = new System.Drawing.Size(599, 22);
            this.senNominalWeightLabel.TabIndex = 56;
            this.senNominalWeightLabel.Text = "Nominal Weight";
            // 
            // webBrowser1
            // 
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(11, 154);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(600, 120);
            this.webBrowser1.TabIndex = 55;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelControl1.Appearance.BackColor2 = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pictureBox2);
            this.panelControl1.Controls.Add(this.senSensitivityOffsetUnit);
            this.panelControl1.Controls.Add(this.senTestResultStatus);
            this.panelControl1.Controls.Add(this.senSensitivityOffsetValue);
            this.panelControl1.Controls.Add(this.senTestResultLabel);
            this.panelControl1.Controls.Add(this.senSensitivityOffsetLabel);
            this.panelControl1.Location = new System.Drawing.Point(11, 282);
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(8);
            this.panelControl1.Size = new System.Drawing.Size(599, 45);
            this.panelControl1.TabIndex = 0;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = Properties.Resources.Passed_16x16;
            this.pictureBox2.Location = new System.Drawing.Point(567, 26);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // senSensitivityOffsetUnit
            // 
            this.senSensitivityOffsetUnit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.senSensitivityOffsetUnit.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.senSensitivityOffsetUnit.Appearance.Options.UseForeColor = true;
            this.senSensitivityOffsetUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.senSensitivityOffsetUnit.Location = new System.Drawing.Point(564, 5);
            this.senSensitivityOffsetUnit.Name = "senSensitivityOffsetUnit";
            this.senSensitivityOffsetUnit.Size = new System.Drawing.Size(22, 13);
            this.senSensitivityOffsetUnit.TabIndex = 10;
            this.senSensitivityOffsetUnit.Text = "kg";
            // 
            // senTestResultStatus
            // 
            this.senTestResultStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.senTestResultStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.senTestResultStatus.Appearance.Options.UseForeColor = true;
            this.senTestResultStatus.Appearance.Options.UseTextOptions = true;
            this.senTestResultStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.senTestResultStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.senTestResultStatus.Location = new System.Drawing.Point(423, 27);
            this.senTestResultStatus.Name = "senTestResultStatus";
            this.senTestResultStatus.Size = new System.Drawing.Size(140, 13);
            this.senTestResultStatus.TabIndex = 9;
            this.senTestResultStatus.Text = "----";
            // 
            // senSensitivityOffsetValue
            // 
            this.senSensitivityOffsetValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.senSensitivityOffsetValue.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.senSensitivityOffsetValue.Appearance.Options.UseForeColor = true;
            this.senSensitivityOffsetValue.Appearance.Options.UseTextOptions = true;
            this.senSensitivityOffsetValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.senSensitivityOffsetValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.senSensitivityOffsetValue.Location = new System.Drawing.Point(418, 5);
            this.senSensitivityOffsetValue.Name = "senSensitivityOffsetValue";
            this.senSensitivityOffsetValue.Size = new System.Drawing.Size(140, 13);
            this.senSensitivityOffsetValue.TabIndex = 9;
            this.senSensitivityOffsetValue.Text = "0.0";
            // 
            // senTestResultLabel
            // 
            this.senTestResultLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.senTestResultLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.senTestResultLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.senTestResultLabel.Appearance.Options.UseBorderColor = true;
            this.senTestResultLabel.Appearance.Options.UseForeColor = true;
            this.senTestResultLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.senTestResultLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.senTestResultLabel.Location = new System.Drawing.Point(1, 22);
            this.senTestResultLabel.Name = "senTestResultLabel";
            this.senTestResultLabel.Padding = new System.Windows.Forms.Padding(6);
            this.senTestResultLabel.Size = new System.Drawing.Size(599, 22);
            this.senTestResultLabel.TabIndex = 5;
            this.senTestResultLabel.Text = "Test Result";
            // 
            // senSensitivityOffsetLabel
            // 
            this.senSensitivityOffsetLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.senSensitivityOffsetLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.senSensitivityOffsetLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.senSensitivityOffsetLabel.Appearance.Options.UseBorderColor = true;
            this.senSensitivityOffsetLabel.Appearance.Options.UseForeColor = true;
            this.senSensitivityOffsetLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.senSensitivityOffsetLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.senSensitivityOffsetLabel.Location = new System.Drawing.Point(1, 1);
            this.senSensitivityOffsetLabel.Name = "senSensitivityOffsetLabel";
            this.senSensitivityOffsetLabel.Padding = new System.Windows.Forms.Padding(6);
            this.senSensitivityOffsetLabel.Size = new System.Drawing.Size(599, 22);
            this.senSensitivityOffsetLabel.TabIndex = 2;
            this.senSensitivityOffsetLabel.Text = "Sensitivity Offset";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // CCSensitivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "CCSensitivity";
            this.Size = new System.Drawing.Size(631, 342);
            this.Load += new System.EventHandler(this.CCRepeatabilityABA_Load);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.senConventionalWeightValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.senTargetValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.senStabTimeValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.senNominalWeightValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
