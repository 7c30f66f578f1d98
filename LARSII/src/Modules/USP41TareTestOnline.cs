/*
 * Runs an online tare test on a form: through a device activity service it zeros the balance,
 * reads a pre-tare value, tares, collects a series of load readings into TareTestStatistics, then
 * asks the user to accept, shows pass or fail and the calculated minimum weight, and calls
 * AddTestToUspCertificate. StartFunction subscribes OnServiceNotification and starts the service,
 * and EndFunction must later undo both. Device notifications land in OnServiceNotification, which
 * stores each reading and calls back into PerformTareTestTask. PerformTareTestTask is the step
 * machine, driven by button presses, by a one-shot timer and by those notifications. The steps
 * share the statistics status, LastButtonPressed, the Start/Next/Accept button caption and the
 * flags getWeight, wasReset, weightNotAccepted and alreadySet.
 */
using DevExpress.XtraEditors;
using LARSII.Language;
using LARSII.Properties;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using PRIRONOR.Lars.Usp41Certificate;

namespace LARSII.Modules
{
    public class USP41TareTestOnline : LARSII.Modules.USP41TareTest, ILarsModule, IUSP41Function
    {
        /// <summary>
        /// When true, the next PerformTareTestTask call on an existing measurement list only
        /// reissues ResetTare and returns. It is set by InitTareTest and by the
        /// NonResettableDeviceDataChanged error.
        /// </summary>
        private bool wasReset;
        /// <summary>
        /// Guards the one-time copy of Settings into TestData.Settings at the start of a run. It is
        /// cleared again only when a new test is started from the Finished state.
        /// </summary>
        private bool alreadySet;
        /// <summary>
        /// Set by the Busy, Overload and Underload errors. On the next step it stops a new
        /// measurement row from being added and stops ToleranceLimitReached from forcing the
        /// Testing state. PerformTareTestTask clears it after one use.
        /// </summary>
        private bool weightNotAccepted = false;

        /// <summary>
        /// Holds this tare group's settings and data collection, and receives TareTestStatistics
        /// when a result is accepted.
        /// </summary>
        protected USP41MinWeighOnlineTestResult testResult;

        /// <summary>
        /// One-shot timer (AutoReset false) that simulates a Start/Next press after a reading.
        /// Every Start is preceded by attaching NextAction_Elapsed, which detaches itself when it
        /// fires, so handlers do not pile up.
        /// </summary>
        private System.Timers.Timer NextAction = new System.Timers.Timer();
        /// <summary>
        /// Timer delay in milliseconds used when checkBoxQuantos is checked.
        /// </summary>
        private double delayForQuantosLoadUnload = 5000;
        /// <summary>
        /// Timer delay in milliseconds used otherwise, so that in manual mode the next step follows
        /// almost at once.
        /// </summary>
        private double delayForManualProcess = 10;

        /// <summary>
        /// Lets PerformTareTestTask marshal itself onto the UI thread through Control.Invoke.
        /// </summary>
        private delegate void delPerformTareTestTask();

        /// <summary>
        /// When true, a Start/Next press in PerformTareTestTask asks the device for a weight. The
        /// Stable notification clears it around its own call so that no duplicate read is issued.
        /// </summary>
        private bool getWeight;

        /// <summary>
        /// Localized guide texts indexed by step. PerformTareTestTask indexes it by the
        /// USP41TareStatus value, so the list order has to match that enum.
        /// </summary>
        private ArrayList testGuide;
        /// <summary>
        /// Guide text saved while the "waiting for stable value" message is shown; the next service
        /// notification puts it back.
        /// </summary>
        private string tempMessageGuide;

        public event ModuleClosedNotification ModuleClosed;

        #region constructor
        /// <summary>
        /// Indexes testGuide, so testGuide must already be filled (InitTareTest does this) or this
        /// throws. The timer starts disabled with the longer delay.
        /// </summary>
        public USP41TareTestOnline(USP41TareGroup tareGroup, USP41MinWeighOnlineTestResult testResult, UspCertificate uspCertificate)
            : base(tareGroup, testResult.MinWeighSettings, testResult.TestDataCollection, uspCertificate)
        {
            this.testResult = testResult;
            this.testResult.TareStatistics = this.TareTestStatistics;
            base.Settings.NotifyOnPropertyChanged = true;
            this.getWeight = true;
            this.ttControlTestGuide.Text = this.testGuide[0].ToString();

            this.NextAction.Interval = this.delayForQuantosLoadUnload;
            this.NextAction.AutoReset = false;
            this.NextAction.Enabled = false;
        }

        /// <summary>
        /// Runs on a thread-pool thread, because the timer has no synchronizing object.
        /// PerformTareTestTask therefore marshals itself to the UI thread. Setting
        /// LastButtonPressed makes the step behave like a Start/Next click, which is what triggers
        /// the next weight read.
        /// </summary>
        private void NextAction_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Detach before acting so the handler attached at the next Start is the only one.
            this.NextAction.Elapsed -= new ElapsedEventHandler(NextAction_Elapsed);
            this.NextAction.Stop();
            LastButtonPressed = USP41TestButton.StartNextAcceptButton;
            PerformTareTestTask();
        }
        #endregion //constructor

        #region ILarsModule Members
        /// <summary>
        /// Set by StartFunction and cleared by EndFunction. Every Execute call in this class
        /// assumes it is non-null.
        /// </summary>
        protected PRIRONOR.DevicePackage.Kernel.Activity Activity { get; set; }

        public virtual void Close(ModuleCloseMethod method)
        {
        }

        /// <summary>
        /// Close is virtual with an empty body here, so Escape takes effect only where Close is
        /// overridden.
        /// </summary>
        public void ProcessEscapeKey()
        {
            Close(ModuleCloseMethod.Cancel);
        }

        #region Copy/Cut/Paste
        public virtual void ApplyCopyToActiveControl()
        {
            // The as-cast yields null for any control that is not a TextBox, so copy, cut and
            // paste do nothing on other controls.
            TextBox textBox = ActiveControl as TextBox;
            if (textBox != null)
                textBox.Copy();
        }
        public virtual void ApplyPasteToActiveControl()
        {
            TextBox textBox = ActiveControl as TextBox;
            if (textBox != null)
                textBox.Paste();
        }
        public virtual void ApplyCutToActiveControl()
        {
            TextBox textBox = ActiveControl as TextBox;
            if (textBox != null)
                textBox.Cut();
        }

        #endregion // Copy/Cut/Paste

        #endregion

        #region ITodoFunction Members
        /// <summary>
        /// Copies the tare weight, minimum weight, smallest net weight and decimal places for the
        /// selected tare group into the labels, then starts the service. A group whose settings
        /// were unlocked gets getWeight turned back on, and its unlocked flag is cleared so this
        /// happens once per unlock.
        /// </summary>
        public virtual void StartFunction()
        {
            LanguageHelper.HelpReference = "lars71gz.htm";

            this.Settings = testResult.MinWeighSettings;
            this.TestDataCollection = testResult.TestDataCollection;

            double tareWeight = 0;
            double minWeight = 0;
            string smallestNetWeight = String.Empty;
            int decimalPlacesMinWeight = 0;
            switch (this.TareGroup)
            {
                case USP41TareGroup.Tare1:
                    tareWeight = this.Settings.TareValue1;
                    minWeight = this.Settings.MinWeighValue1;
                    smallestNetWeight = this.Settings.SmallestNetWeight1AsString;
                    decimalPlacesMinWeight = this.Settings.GetMinWeightDecimalPlaces(USP41TareGroup.Tare1);
                    if (testResult.GetSettingsWereUnlocked(USP41TareGroup.Tare1))
                    {
                        this.getWeight = true;
                        testResult.SetSettingsWereUnlocked(USP41TareGroup.Tare1, false);
                    }
                    break;

                case USP41TareGroup.Tare2:
                    tareWeight = this.Settings.TareValue2;
                    minWeight = this.Settings.MinWeighValue2;
                    smallestNetWeight = this.Settings.SmallestNetWeight2AsString;
                    decimalPlacesMinWeight = this.Settings.GetMinWeightDecimalPlaces(USP41TareGroup.Tare2);
                    if (testResult.GetSettingsWereUnlocked(USP41TareGroup.Tare2))
                    {
                        this.getWeight = true;
                        testResult.SetSettingsWereUnlocked(USP41TareGroup.Tare2, false);
                    }
                    break;

                case USP41TareGroup.Tare3:
                    tareWeight = this.Settings.TareValue3;
                    minWeight = this.Settings.MinWeighValue3;
                    smallestNetWeight = this.Settings.SmallestNetWeight3AsString;
                    decimalPlacesMinWeight = this.Settings.GetMinWeightDecimalPlaces(USP41TareGroup.Tare3);
                    if (testResult.GetSettingsWereUnlocked(USP41TareGroup.Tare3))
                    {
                        this.getWeight = true;
                        testResult.SetSettingsWereUnlocked(USP41TareGroup.Tare3, false);
                    }
                    break;
            }

            // The inner Format builds the format string, and the outer one applies it: with 3
            // decimal places the pattern is "{0:F3} {1}", so 10.5 in unit g shows "10.500 g".
            this.labelControlTestTareWeight.Text = string.Format(string.Format("{{0:F{0}}} {{1}}", decimalPlacesMinWeight), tareWeight, Settings.Unit);
            this.labelControlTestMinWeight.Text = string.Format(string.Format("{{0:F{0}}} {{1}}", decimalPlacesMinWeight), minWeight, Settings.Unit);

            // An empty smallest net weight string is shown as "---" instead of a bare unit.
            if (smallestNetWeight == String.Empty)
                this.labelControlSmallestNetWeight.Text = "---";
            else
                this.labelControlSmallestNetWeight.Text = String.Format("{0} {1}", smallestNetWeight, Settings.Unit);

            // Two decimals, e.g. 0.1 shows as "0.10 %".
            labelControlMaxPermissibleRelErr.Text = String.Format("{0:F2} %", Settings.RelativeError);

            // Subscribe before StartService and Execute so that notifications raised by the first
            // Execute are not missed.
            LarsApplication.Instance.ServiceNotify += new PRIRONOR.Lars.Core.ServiceNotification(OnServiceNotification);
            this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.USP41TareTest);
            this.Activity.Execute(this.Settings, TareGroup, testResult);
        }

        /// <summary>
        /// The null check makes a second call, or a call without StartFunction, do nothing.
        /// Removing a new delegate instance works because delegates compare equal by target and
        /// method.
        /// </summary>
        public void EndFunction()
        {
            if (this.Activity != null)
            {
                LarsApplication.Instance.EndCurrentService();
                LarsApplication.Instance.ServiceNotify -= new PRIRONOR.Lars.Core.ServiceNotification(OnServiceNotification);
                this.Activity = null;
            }
        }
        #endregion // ITodoFunction Members

        /// <summary>
        /// Clears ToleranceLimitReached, then checks whether every sample row is used (Count equals
        /// MaxSampleCount) and the last row has a load. If so, it switches the button to Accept and
        /// shows guide step 5. Otherwise it enables Undo/Abort unless checkBoxQuantos is checked.
        /// Both paths return true.
        /// </summary>
        protected bool ValidateMinWeight(double value)
        {
            PRIRONOR.DevicePackage.DataTypes.ToleranceLimit to = new ToleranceLimit();

            ToleranceLimitReached = false;

            if (TareTestStatistics.Status == USP41TareStatus.Testing && TareTestStatistics.Count == TareTestStatistics.MaxSampleCount)
            {
                if (TareTestStatistics.GetLoad(TareTestStatistics.MaxSampleCount-1).HasValue)
                {
                    buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonAccept");
                    ttControlTestGuide.Text = this.testGuide[5].ToString();
                    return true;
                }

            }

            if (!checkBoxQuantos.Checked)
                EnableDisableTestButtons(true);

            return true;
        }


        /// <summary>
        /// handle notifications from USP41 Test that require updating the user interface
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // Null when the notification carries no Weight, which is checked only in the
            // ValueUpdated case.
            PRIRONOR.DevicePackage.DataTypes.Weight weight = e.Result.Data as PRIRONOR.DevicePackage.DataTypes.Weight;

            // Restores the guide text replaced by the "waiting for stable value" message in
            // PerformTareTestTask.
            if (!string.IsNullOrEmpty(tempMessageGuide))
            {
                ttControlTestGuide.Text = tempMessageGuide;
                tempMessageGuide = string.Empty;
            }

            Console.WriteLine("e.Result.State=[{0}]", e.Result.State.ToString());
            switch (e.Result.State)
            {
                case ActivityEventState.Stable:
                    // getWeight is false during this call so PerformTareTestTask does not issue
                    // its own read; one ReadWeightValue is then sent here instead.
                    getWeight = false;
                    PerformTareTestTask();
                    getWeight = true;
                    Activity.Execute(DevicePackageFunction.ReadWeightValue);
                    break;

                case ActivityEventState.WeighingActivityInProgress:
                    buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonNext");
                    buttonStartNextAccept.Enabled = true;
                    buttonReset.Enabled = true;
                    ttControlTestGuide.Text = this.testGuide[1].ToString();
                    break;

                case ActivityEventState.ErrorOccured:
                    switch (e.Result.Error)
                    {
                        // These errors set weightNotAccepted, so the next step neither adds a
                        // measurement row nor forces the Testing state from ToleranceLimitReached.
                        case DevicePackageError.Busy:
                            XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_ERRORUNSTABLE"), LanguageHelper.LarsII);
                            weightNotAccepted = true;
                            break;
                        case DevicePackageError.NonResettableDeviceDataChanged:
                            XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_ERRORUNSTABLE"), LanguageHelper.LarsII);
                            if (!Activity.Started)
                            {
                                this.ttControlTestGuide.Text = this.testGuide[0].ToString();
                                this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonStart");
                            }
                            // Forces the next PerformTareTestTask call to zero the balance again
                            // before doing anything else.
                            this.wasReset = true;
                            break;

                        case DevicePackageError.Overload:
                            XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_ERROROVERLOAD"), LanguageHelper.LarsII);
                            this.weightNotAccepted = true;
                            break;
                        case DevicePackageError.Underload:
                            XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_ERRORUNDERLOAD"), LanguageHelper.LarsII);
                            this.weightNotAccepted = true;
                            break;

                        case DevicePackageError.CustomError:
                            if (e.Result.CustomError == PRIRONOR.DevicePackage.Kernel.CustomError.CanNotControlDoors)
                            {
                                XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_LARS_CANT_CONTROL_DOORS"), LanguageHelper.LarsII);
                                // Returns early, so the door error leaves the buttons in whatever
                                // state they had. Every other error falls through to re-enable
                                // Start/Next, Reset and checkBoxQuantos.
                                return true;
                            }
                            break;
                    }
                    EnableNextButtonAndSetFocus();
                    checkBoxQuantos.Enabled = true;
                    break;

                case ActivityEventState.ValueUpdated:
                    {
                        if (weight == null)
                            return false;

                        // Readings adopt the device's precision for both display and stored test
                        // data.
                        this.DecimalPlaces = TestData.DecimalPlaces = weight.Precision;

                        Console.WriteLine("this.TareTestStatistics.Status=[{0}]", this.TareTestStatistics.Status.ToString());
                        switch (TareTestStatistics.Status)
                        {

                            case USP41TareStatus.PreTare:
                                // After a reset in checkBoxQuantos mode, the pending reading is
                                // ignored and the UI returns to the first guide step.
                                if (checkBoxQuantos.Checked && LastButtonPressed == USP41TestButton.ResetButton)
                                {
                                    EnableNextButtonAndSetFocus();
                                    checkBoxQuantos.Enabled = true;
                                    ttControlTestGuide.Text = testGuide[0].ToString();
                                    break;
                                }
                                this.Settings.GetTareValue(this.TareGroup);
                                // The pre-tare value is formatted to the current decimal places
                                // and parsed back, so it is stored already rounded to the
                                // displayed precision. The device is then told to tare, which
                                // leads to the TareReady reading.
                                this.TareTestStatistics.PreTare = double.Parse(Statistics.Format(weight.Value, this.DecimalPlaces), Utilities.NumberFormat);
                                Activity.Execute(DevicePackageFunction.Tare);
                                break;

                            case USP41TareStatus.TareReady:
                                // The tare reading goes into the last row, created by
                                // TareTestStatistics.New() in PerformTareTestTask.
                                this.TareTestStatistics.SetTare(this.TareTestStatistics.Count - 1, weight.Value);
                                if (checkBoxQuantos.Checked)
                                {
                                    // In checkBoxQuantos mode the next step is started
                                    // automatically after the load/unload delay instead of waiting
                                    // for a click.
                                    this.NextAction.Interval = delayForQuantosLoadUnload;
                                    this.NextAction.Elapsed += new ElapsedEventHandler(NextAction_Elapsed);
                                    this.NextAction.Start();
                                    break;
                                }
                                EnableNextButtonAndSetFocus();
                                EnableDisableTestButtons(true);
                                break;

                            case USP41TareStatus.Testing:
                                // A load reading: store it in the last row, update that row's
                                // difference, then either finish the series or schedule the next
                                // step.
                                if (ValidateMinWeight(weight.Value))
                                {
                                    if (this.TareTestStatistics.Count == 0)
                                    {
                                        TestData.Settings.Point41d = Settings.GetPoint41dBasedOnRangeType(TestData.TareGroup);
                                        this.TareTestStatistics.SetPoint4dOfBalance(TestData.Settings.Point41d);
                                    }
                                    dataGridViewTare.CurrentCell = this.dataGridViewTare.Rows[TareTestStatistics.Count - 1].Cells["ColumnLoad"];
                                    ((LARSII.DataGridViewElements.DataGridViewNumericUpDownCell)dataGridViewTare.CurrentCell).DecimalPlaces = DecimalPlaces;

                                    TareTestStatistics.SetLoad(TareTestStatistics.Count - 1, weight.Value);
                                    TareTestStatistics.ListOfMeasurements[TareTestStatistics.ListOfMeasurements.Count - 1].UpdateDifference();

                                    // ToleranceLimitReached keeps the run in Testing even when the
                                    // statistics report Ready, so more samples are taken.
                                    USP41TareStatus testStatusNow = ToleranceLimitReached ? USP41TareStatus.Testing : TareTestStatistics.Status;

                                    // The series is complete: the process is locked, the button
                                    // becomes Accept and getWeight is cleared so the next click
                                    // does not read the balance.
                                    if (testStatusNow == USP41TareStatus.Ready)
                                    {
                                        this.TareTestStatistics.LockProcess();
                                        int index = 5;
                                        this.ttControlTestGuide.Text = this.testGuide[index].ToString();

                                        this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonAccept");
                                        this.labelControlTestStatus.Text = LanguageHelper.GetCaption("buttonDone");

                                        this.getWeight = false;
                                    }

                                    if (checkBoxQuantos.Checked)
                                        NextAction.Interval = delayForQuantosLoadUnload;
                                    else
                                        NextAction.Interval = delayForManualProcess;

                                    // While the series is not complete, the next step is scheduled
                                    // by the timer, 5000 ms with checkBoxQuantos and 10 ms
                                    // without. A complete series waits for the user to click
                                    // Accept.
                                    if (testStatusNow != USP41TareStatus.Ready)
                                    {
                                        this.NextAction.Elapsed += new ElapsedEventHandler(NextAction_Elapsed);
                                        this.NextAction.Start();
                                    }
                                    else
                                    {
                                        EnableNextButtonAndSetFocus();
                                        EnableDisableTestButtons(true);
                                    }
                                }
                                else
                                {
                                    this.ttControlTestGuide.Text = this.testGuide[2].ToString();
                                }
                                // After a reset in checkBoxQuantos mode, Start/Next, Reset and the
                                // checkbox are made usable again so the user can continue by hand.
                                if (checkBoxQuantos.Checked && LastButtonPressed == USP41TestButton.ResetButton)
                                {
                                    EnableNextButtonAndSetFocus();
                                    checkBoxQuantos.Enabled = true;
                                    break;
                                }
                                break;

                            case USP41TareStatus.Finished:
                                // Only an aborted test resets the UI here. Other Finished readings
                                // change nothing.
                                if (this.TestData.TestStatus == USP41TestStatus.Aborted)
                                {
                                    EnableNextButtonAndSetFocus();
                                    checkBoxQuantos.Enabled = true;
                                    ttControlTestGuide.Text = testGuide[0].ToString();
                                }
                                break;

                        }
                    }
                    break;

                case  ActivityEventState.Activated:
                    break;

                case ActivityEventState.Saved:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Resets the UI and statistics to the initial state. The guide texts are loaded only once.
        /// wasReset makes the next step on an existing measurement list zero the balance first.
        /// </summary>
        public override void InitTareTest()
        {
            if (this.testGuide == null)
            {
                this.testGuide = LanguageHelper.GetItemsInCaption("ttTestGuideOnline");
            }
            this.ttControlTestGuide.Text = this.testGuide[0].ToString();
            this.labelControlTestStatus.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControlTestStatus.Text = LanguageHelper.GetCaption("IDS_MINW_TARA_TESTSTS_R");
            this.pictureEditTestStatus.Image = null;
            this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonStart");
            this.buttonUndo.Enabled = false;
            this.buttonAbort.Enabled = false;
            this.labelMinimumWeightValue.Text = "---";

            LastButtonPressed = USP41TestButton.None;

            TareTestStatistics.Clear();
            ToleranceLimitReached = false;
            this.wasReset = true;
            this.buttonReset.Enabled = true;

            if (testResult != null)
            {
                Settings = testResult.MinWeighSettings;
            }

            TestDataCollection.IsTareTestCycleComplete = true;

        }

        /// <summary>
        /// Steps the statistics back one entry, adjusts the button caption and Undo/Abort to the
        /// state left behind, then reruns PerformTareTestTask as an Undo press. In TareReady,
        /// Undo/Abort stay off when Count is below LastUndoableTest or zero.
        /// </summary>
        protected override void OnButtonUndo()
        {
            ToleranceLimitReached = false;

            this.TareTestStatistics.Undo();

            USP41TareStatus statusAfterUndo = TareTestStatistics.Status;

            switch(statusAfterUndo)
            {
                case USP41TareStatus.Empty:
                case USP41TareStatus.PreTare:
                    this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonStart");
                    EnableDisableTestButtons(false);
                    break;

                default:
                    this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonNext");
                    if (statusAfterUndo == USP41TareStatus.TareReady)
                    {
                        if (TareTestStatistics.Count < LastUndoableTest || TareTestStatistics.Count == 0)
                            EnableDisableTestButtons(false);
                    }
                    break;
            }

            //If ToleranceLimitReached is = TRUE and there is a tare inside the grid, the DecimalPlaces will be replaced by the incorrect value
            //in the method PerformTareTest when ToleranceLimitReached turns to true. To avoid this, we need to set the correct decimal place value.
            DecimalPlaces = GetDecimalPlacesFromTestData(); 

            LastButtonPressed = USP41TestButton.UndoButton;
            // With LastButtonPressed set to Undo, PerformTareTestTask shows the guide for the
            // state being returned to and does not request a weight.
            PerformTareTestTask();

            // Landing on TareReady clicks Undo again to step back one more entry. PerformClick
            // raises Click only while the button can be selected, so it does nothing if Undo was
            // disabled above or in PerformTareTestTask.
            if(statusAfterUndo == USP41TareStatus.TareReady)
                buttonUndo.PerformClick();

        }

        /// <summary>
        /// Decides the next step from the Start/Next/Accept caption, the statistics status and
        /// LastButtonPressed. A null measurement list sets up a new run and zeros the balance.
        /// Otherwise the status selects the guide step, optionally adds a row, handles acceptance
        /// or a new test, and finally requests a weight when getWeight is set and Start/Next was
        /// pressed.
        /// </summary>
        protected override void PerformTareTestTask()
        {
            // Timer and service callbacks can arrive off the UI thread, and every control access
            // below needs the UI thread.
            if (InvokeRequired)
            {
                this.Invoke(new delPerformTareTestTask(PerformTareTestTask), null);
                return;
            }

            // The step is recognized by the localized caption. Starting a run is refused once
            // TareTestTotalCount reaches 10 while this group's repeatability status is Done or
            // NotDone.
            if (buttonStartNextAccept.Text == LanguageHelper.GetCaption("buttonStart") || buttonStartNextAccept.Text == LanguageHelper.GetCaption("buttonNewTest"))
            {
                if (testResult.MinWeighSettings.TareTestTotalCount >= 10 )
                {
                    if (Settings.RepeatabilityTestStatus[(int)TareGroup] == USP41AccuracyTestStatus.Done || Settings.RepeatabilityTestStatus[(int)TareGroup] == USP41AccuracyTestStatus.NotDone)
                    {
                        XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_MAXIMUMTARETESTIS10"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }

            // No measurement list yet: create a new data set and bind it. Then zero the balance
            // with buttons disabled until the device reports back.
            if (this.TareTestStatistics.ListOfMeasurements == null)
            {
                TestDataCollection.IsTareTestCycleComplete = false;
                Settings.RepeatabilityTestStatus[(int)TareGroup] = USP41AccuracyTestStatus.NotDone;
                if (checkBoxQuantos.Checked)
                {
                    checkBoxQuantos.Enabled = false;
                    buttonAbort.Enabled = true;
                }
                TestDataCollection.IsCollectionDirty = true;

                labelControlTestTareWeight.DataBindings.Clear();
                labelControlTestMinWeight.DataBindings.Clear();
                labelControlSmallestNetWeight.DataBindings.Clear();

                this.TestData = this.TestDataCollection.CreateNewSetOfData(this.TareGroup, this.Settings);
                this.TestData.DecimalPlaces = this.Settings.GetDecimalPlaces(this.TareGroup);
                this.DecimalPlaces = this.TestData.DecimalPlaces;
                this.TestStatus = this.TestData.TestStatus;

                ToleranceLimitReached = false;
                // One row more than the configured cycles, e.g. 10 test cycles give 11 rows, one
                // of which is the row that holds the tare reading.
                TareTestStatistics.MaxSampleCount = Settings.TestCycles + 1;
                TareTestStatistics.ExpansionFactor = Settings.ExpansionFactor + 1;
                TareTestStatistics.ListOfMeasurements = this.TestData.MeasurementData;
                TareTestStatistics.ReferenceWeight = Settings.GetMinWeighValue(TareGroup);

                dataGridViewTare.AutoGenerateColumns = false;
                // The grid shows the measurement list directly, so SetTare and SetLoad become
                // visible in it.
                dataGridViewTare.DataSource = TareTestStatistics.ListOfMeasurements;

                this.DecimalPlaces = this.TestData.DecimalPlaces;
                WaitingToStartNew = false;

                wasReset = false;
                Activity.Execute(DevicePackageFunction.ResetTare);

                this.buttonStartNextAccept.Enabled = false;
                this.buttonReset.Enabled = false;
                this.ttControlTestGuide.Text = LanguageHelper.GetCaption("ID_MSG_ZEROINGBALANCE");
                TareTestStatistics.SetPoint4dOfBalance(TestData.Settings.GetPoint41dBasedOnRangeType(TestData.TareGroup));
                if (this.TareGroup == USP41TareGroup.Tare1)
                {
                    TareTestStatistics.SmallestNetWeight = this.Settings.SmallestNetWeight1;
                }
                else if (this.TareGroup == USP41TareGroup.Tare2)
                {
                    TareTestStatistics.SmallestNetWeight = this.Settings.SmallestNetWeight2;
                }
                else if (this.TareGroup == USP41TareGroup.Tare3)
                {
                    TareTestStatistics.SmallestNetWeight = this.Settings.SmallestNetWeight3;
                }
            }
            else

            {
                TestDataCollection.IsTareTestCycleComplete = false;

                // On the first step of a run, TestData keeps a clone of the settings, so later
                // edits to Settings do not change this run's stored data.
                if (TareTestStatistics.Count <= 0 && !this.alreadySet)
                {
                    this.alreadySet = true;
                    this.TestData.Settings = this.Settings.Clone();
                    this.TareTestStatistics.TestType = this.TestData.Settings.TestType;
                    this.TareTestStatistics.SetPoint4dOfBalance(TestData.Settings.GetPoint41dBasedOnRangeType(TestData.TareGroup));
                }

                if (wasReset)
                {
                    this.buttonReset.Enabled = false;
                    wasReset = false;
                    this.getWeight = true;
                    Activity.Execute(DevicePackageFunction.ResetTare);

                    this.ttControlTestGuide.Text = LanguageHelper.GetCaption("ID_MSG_ZEROINGBALANCE");
                    return;
                }

                // ToleranceLimitReached forces Testing unless the last reading was rejected by a
                // device error. The enum value then doubles as the guide index, e.g. Testing shows
                // testGuide[(int)USP41TareStatus.Testing].
                USP41TareStatus status = ((this.ToleranceLimitReached && !weightNotAccepted) ? USP41TareStatus.Testing : this.TareTestStatistics.Status);
                int index = (int)status;

                switch (status)
                {
                    case USP41TareStatus.PreTare:
                        this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonNext");
                        this.TareTestStatistics.PreTareCanBeZero = true;
                        break;

                    case USP41TareStatus.TareReady:
                        // A new row is added only on a forward step with an accepted weight. After
                        // Undo, the guide for Testing is shown instead.
                        if (LastButtonPressed != USP41TestButton.UndoButton)
                        {
                            if (!weightNotAccepted)
                                this.TareTestStatistics.New();
                        }
                        else
                            index = (int)USP41TareStatus.Testing;
                        break;

                    case USP41TareStatus.Testing:
                        // After Undo in Testing, the TareReady guide is shown and getWeight is
                        // re-armed so the next click reads the balance again.
                        if (LastButtonPressed == USP41TestButton.UndoButton)
                        {
                            getWeight = true;
                            index = (int)USP41TareStatus.TareReady;
                        }
                        if (LastButtonPressed == USP41TestButton.StartNextAcceptButton)
                        {
                            this.getWeight = true;
                        }
                        dataGridViewTare.CurrentCell = this.dataGridViewTare.Rows[TareTestStatistics.Count-1].Cells["ColumnLoad"];
                        break;

                    // Index 5 is the guide step also used when the series is complete. It makes
                    // the button read Accept below.
                    case USP41TareStatus.Ready:
                        this.TareTestStatistics.LockProcess();
                        index = 5;
                        break;
                    
                    case USP41TareStatus.Finished:

                        {
                            checkBoxQuantos.Enabled = true;
                            string msg;
                            // The first click in Finished asks for acceptance. After acceptance
                            // WaitingToStartNew is true, and the next click starts a new test
                            // instead.
                            if (!WaitingToStartNew)
                            {
                                msg = LanguageHelper.GetCaption("msgAskContinue");
                                if (Settings.TestType == (int)USP41TestType.Repeatability && TareTestStatistics.DeviationLessThan4D)
                                    msg = LanguageHelper.GetCaption("ID_MSG_RESULTBELOWSTDEVUSP41");
                                if (XtraMessageBox.Show(this, msg, LanguageHelper.LarsII, MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    // Pass or fail and the minimum weight are evaluated only when
                                    // the last sample row holds a load; the red or green label is
                                    // shown only for the Repeatability test type.
                                    if (TareTestStatistics.ListOfMeasurements[this.TareTestStatistics.MaxSampleCount - 1].Load.HasValue)
                                    {
                                        if (!MinWeighPassed())
                                        {
                                            this.TestStatus = USP41TestStatus.Failed;
                                            if (Settings.TestType == (int)USP41TestType.Repeatability)
                                            {
                                                this.labelControlTestStatus.Appearance.ForeColor = System.Drawing.Color.Red;
                                                this.labelControlTestStatus.Text = LanguageHelper.GetCaption("ttFailed");
                                                this.pictureEditTestStatus.Image = Resources.Failed_16x16;
                                            }
                                        }
                                        else
                                        {
                                            this.TestStatus = USP41TestStatus.Passed;
                                            if (Settings.TestType == (int)USP41TestType.Repeatability)
                                            {
                                                this.labelControlTestStatus.Appearance.ForeColor = System.Drawing.Color.Green;
                                                this.labelControlTestStatus.Text = LanguageHelper.GetCaption("ttPassed");
                                                this.pictureEditTestStatus.Image = Resources.Passed_16x16;
                                            }
                                        }
                                        string unitText = Settings.Unit == null ? String.Empty : Settings.Unit.ToString();
                                        // The calculated minimum weight, derived with the
                                        // configured relative error, is shown to 3 significant
                                        // figures with the unit, or with no unit text if Unit is
                                        // null.
                                        this.labelMinimumWeightValue.Text = SignificantFigures.Format(TareTestStatistics.GetCalcMinWeight(Settings.RelativeError), 3) + " " + unitText;
                                        
                                    }
                                    this.TareTestStatistics.AcceptResult();
                                    this.testResult.TareStatistics = this.TareTestStatistics;

                                    // Marking the group Done feeds the 10-test limit check at the
                                    // start of this method.
                                    Settings.RepeatabilityTestStatus[(int)TareGroup] = USP41AccuracyTestStatus.Done;
                                    Settings.RepeatabilityAtLeastOneDone[(int)TareGroup] = true;
                                    TestData.TestStatus = TestStatus;
                                    TestData.Settings.Notes = Settings.Notes;
                                    TestData.DecimalPlaces = DecimalPlaces;

                                    TestDataCollection.GetStatusOfTest(TareGroup);
                                    this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonNewTest");
                                    EnableDisableTestButtons(false);
                                    buttonReset.Enabled = false;
                                    WaitingToStartNew = true;
                                    AddTestToUspCertificate();
                                    index = (int)USP41TareStatus.Ready;
                                    TestDataCollection.IsTareTestCycleComplete = true;
                                }
                                else
                                {
                                    // Cancel leaves the result unaccepted and shows the Accept
                                    // guide step again.
                                    index = 5;
                                }
                            }
                            else
                            {
                                // Starting a new test rebinds the weight labels to Settings, using
                                // property names offset by the tare group, and resets flags and
                                // statistics. It shows the first guide step and returns before the
                                // common tail, so no weight is requested.
                                TestData.Settings = testResult.MinWeighSettings.Clone();
                                this.CreateControlBinding(this.labelControlTestTareWeight, "Text", Settings, TareMinWeighPropertyNames[(int)TareGroup + 21]);
                                this.CreateControlBinding(this.labelControlTestMinWeight, "Text", Settings, TareMinWeighPropertyNames[(int)TareGroup + 24]);
                                this.CreateControlBinding(this.labelControlSmallestNetWeight, "Text", Settings, TareMinWeighPropertyNames[(int)TareGroup + 18]);

                                WaitingToStartNew = false;
                                this.alreadySet = false;
                                this.labelControlTestStatus.Appearance.ForeColor = System.Drawing.Color.Blue;
                                this.labelControlTestStatus.Text = LanguageHelper.GetCaption("IDS_MINW_TARA_TESTSTS_R");
                                this.labelMinimumWeightValue.Text = "---";

                                this.pictureEditTestStatus.Image = null;
                                TareTestStatistics.StartNewProcess();
                                dataGridViewTare.DataSource = USP41TareTest.DummyData;
                                this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonStartNextAccept");
                                buttonReset.Enabled = true;
                                this.getWeight = true;
                                index = (int)USP41TareStatus.Empty;
                                this.ttControlTestGuide.Text = this.testGuide[index].ToString();
                                this.weightNotAccepted = false;
                                return;
                            }
                        }
                        break;
                }

                // A rejected weight affects only the one step that follows it.
                this.weightNotAccepted = false;

                this.ttControlTestGuide.Text = this.testGuide[index].ToString();
                if (index == 5)
                    this.buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonAccept");

                // Only a Start/Next press, or the timer standing in for one, with getWeight set
                // reads the balance. Buttons stay disabled until the reading's notification, and
                // Abort stays available only with checkBoxQuantos.
                if (getWeight && LastButtonPressed == USP41TestButton.StartNextAcceptButton)
                {
                    this.buttonStartNextAccept.Enabled = false;
                    this.buttonReset.Enabled = false;
                    EnableDisableTestButtons(false);
                    this.buttonAbort.Enabled = checkBoxQuantos.Checked;
                    if (this.TareTestStatistics.Status == USP41TareStatus.PreTare)
                        Activity.Execute(DevicePackageFunction.ReadWeightValue, false);
                    else
                    {
                        // The current guide is saved so OnServiceNotification can restore it when
                        // the stable value arrives.
                        this.tempMessageGuide = this.ttControlTestGuide.Text;
                        this.ttControlTestGuide.Text = LanguageHelper.GetCaption("ID_MSG_WAITINGSTABLEVALUE");
                        Activity.Execute(DevicePackageFunction.ReadWeightValue);
                    }
                }

                if (LastButtonPressed == USP41TestButton.UndoButton)
                {
                    // With fewer than two measurements left in Testing there is nothing more to
                    // undo.
                    if (this.TareTestStatistics.ListOfMeasurements.Count < 2 &&
                        status == USP41TareStatus.Testing)
                        buttonUndo.Enabled = false;

                    if (status != USP41TareStatus.Testing)
                    {
                        dataGridViewTare.CurrentCell = dataGridViewTare.Rows[TareTestStatistics.Count - 1].Cells["ColumnLoad"];
                    }
                }

            }
        }

        /// <summary>
        /// Setting ActiveControl as well as calling Focus makes Enter act on Start/Next even when
        /// the form is not yet focused.
        /// </summary>
        private void EnableNextButtonAndSetFocus()
        {
            buttonStartNextAccept.Enabled = true;
            buttonReset.Enabled = true;
            buttonStartNextAccept.Focus();
            ActiveControl = buttonStartNextAccept;
        }

        /// <summary>
        /// Enabling happens only once the first row has a load, so there is something to undo or
        /// abort. Disabling turns both off unconditionally.
        /// </summary>
        private void EnableDisableTestButtons(bool enable)
        {
            if (enable)
            {
                if (TareTestStatistics.ListOfMeasurements != null)
                {
                    if (TareTestStatistics.ListOfMeasurements.Count > 0)
                    {
                        if (TareTestStatistics.ListOfMeasurements[0].Load.HasValue)
                        {
                            buttonUndo.Enabled = true;
                            buttonAbort.Enabled = true;
                        }
                    }
                }
            }
            else
            {
                buttonUndo.Enabled = false;
                buttonAbort.Enabled = false;
            }
        }

        /// <summary>
        /// Waits for ms milliseconds while pumping UI messages so clicks are still handled. It
        /// returns false as soon as Reset is detected, and true after the full wait.
        /// </summary>
        private bool WaitMilliseconds(double ms)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Reset();
            stopWatch.Start();

            while (stopWatch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(1);
                if (LastButtonPressed == USP41TestButton.ResetButton)
                    return false;
            }

            stopWatch.Stop();
            stopWatch = null;

            return true;
        }
        
    }
}
