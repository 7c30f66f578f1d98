using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;

using PRIRONOR.Lars.Core;

using PRIRONOR.Lars.Core.Tests.MinWeigh;
using LARSII.Language;
using LARSII.Properties;

namespace LARSII.Modules
{
	/// <summary>
    /// Class that performs minweigh test in online mode
	/// </summary>
    public class TareTestOnline : TareTest, ILarsModule, IOnlineMinWeighFunction
	{
        private bool wasReset;
		private bool alreadySet;
        private bool weightNotAccepted;

        protected Activity Activity { get; set; }

        protected MinWeighOnlineTestResult testResult;

        private bool getWeight;

        ArrayList testGuide;

        /// <summary>
        /// Pause in milliseconds (5 s) given to the automatic loader between a tare reading and the
        /// next step when checkBoxQuantos is checked.
        /// </summary>
        private double delayForQuantosLoadUnload = 5000.0;

        string tempMessageGuide;
 
		/// <summary>
		/// Create new minweigh test.
		/// </summary>
        public TareTestOnline(TareGroup tareGroup, MinWeighOnlineTestResult testResult)
            : 
            base(tareGroup, testResult.MinWeighSettings, testResult.TestDataCollection)
		{
            weightNotAccepted = false;
            this.testResult = testResult;

            this.testResult.TareStatistics = TareTestStatistics;

            Settings.NotifyOnPropertyChanged = true;
            getWeight = true;

            ttControlTestGuide.Text = testGuide[0].ToString();
        }

        protected bool ValidateMinWeight(double value)
        {
            ToleranceLimit toleranceLimitReached = new ToleranceLimit();

            ToleranceLimitReached = false;

            if (TareTestStatistics.Status == TareStatus.SampleLoad &&
                TareTestStatistics.Count == TareTestStatistics.MaxSampleCount &&
                TareTestStatistics.GetLoad(TareTestStatistics.MaxSampleCount - 1).HasValue)
            {
                buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonAccept");
                ttControlTestGuide.Text = testGuide[5].ToString();
            }
            else if(!checkBoxQuantos.Checked)
                EnableDisableTestButtons(true);
            
            return true;
        }

        private void EnableNextButtonAndSetFocus()
        {
            buttonStartNextAccept.Enabled = true;
            buttonReset.Enabled = true;
            buttonStartNextAccept.Focus();
            this.ActiveControl = buttonStartNextAccept;
        }

        protected bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            Weight weight = e.Result.Data as Weight;

            // A guide text saved before "waiting for stable value" was shown is restored on the
            // next notification of any kind and then cleared, so it is restored only once.
            if(tempMessageGuide != null && !string.IsNullOrEmpty(tempMessageGuide)) 
            {
                ttControlTestGuide.Text = tempMessageGuide;
                tempMessageGuide = string.Empty;
            }

            double minTare;
            TareStatus tareStatus;
            int messageBoxResult;

            switch (e.Result.State)
            {
                case ActivityEventState.KeyPressed:

                    // getWeight is cleared while the key press drives the next step, so
                    // PerformTareTestTask does not also request a weight. The explicit GetWeight
                    // that follows then issues exactly one request.
                    getWeight = false;
                    TestButton lastButton = LastButtonPressed;
                    if (lastButton == TestButton.StartNextAcceptButton)
                        LastButtonPressed = TestButton.None;
                    PerformTareTestTask();
                    LastButtonPressed = lastButton;
                    getWeight = true;
                    Activity.Execute(DevicePackageFunction.GetWeight);

                    break;
                case ActivityEventState.Resetted:

                    buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonNext");
                    buttonStartNextAccept.Enabled = true;
                    buttonReset.Enabled = true;

                    ttControlTestGuide.Text = testGuide[1].ToString();

                    break;
                case ActivityEventState.Rejected:

                    switch (e.Result.Error)
                    {
                       
                        case DevicePackageError.NoMessageReceived:
                            {
                                XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_MSG_UNABLETOGETREPLY"), LanguageHelper.LarsII);
                                // weightNotAccepted makes the next PerformTareTestTask repeat the
                                // current step. It skips TareTestStatistics.New() and does not
                                // force SampleLoad from ToleranceLimitReached, and it is cleared
                                // after that pass.
                                weightNotAccepted = true;
                            }
                            break;
                        case DevicePackageError.WeightUnstable:
                            {
                                XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_ERRORUNSTABLE"), LanguageHelper.LarsII);
                                weightNotAccepted = true;
                            }
                            break;
                        case DevicePackageError.ResetUnstable:
                            {
                                XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_ERRORUNSTABLE"), LanguageHelper.LarsII);

                                if (!Activity.Started)
                                {
                                    ttControlTestGuide.Text = testGuide[0].ToString();
                                    buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonStart");
                                }

                                // Setting wasReset makes the next press of Start/Next zero the
                                // balance again before anything else, because the unstable zeroing
                                // left the balance unzeroed.
                                wasReset = true;
                            }
                            break;
                        case DevicePackageError.WeightOverload:
                            {
                                XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_ERROROVERLOAD"), LanguageHelper.LarsII);
                                weightNotAccepted = true;
                            }
                            break;
                        case DevicePackageError.WeightUnderload:
                            {
                                XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("IDP_ERRORUNDERLOAD"), LanguageHelper.LarsII);
                                weightNotAccepted = true;
                            }
                            break;
                        case DevicePackageError.DeviceSpecific:
                            // Only custom error -1001 is handled, and it returns early without
                            // re-enabling the buttons. Any other device-specific error falls
                            // through to the shared re-enable below without a message.
                            if (e.Result.CustomError == -1001)
                            {
                                XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_LARS_CANT_CONTROL_DOORS"), LanguageHelper.LarsII);
                                return true;
                            }
                            break;
                        case DevicePackageError.WeightNotAvailable:
                            {
                                XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_MSG_UNABLETOGETWEIGHT"), LanguageHelper.LarsII);
                                weightNotAccepted = true;
                            }
                            break;
                    }

                    // Every rejection, handled or not, gives control back to the user and lets the
                    // Quantos option be changed again.
                    EnableNextButtonAndSetFocus();
                    checkBoxQuantos.Enabled = true;

                    break;
                case ActivityEventState.Success:

                    if (weight == null)
                        return false;

                    // The precision reported by the balance overrides the configured decimal
                    // places for display and for the stored test data.
                    DecimalPlaces =
                    TestData.DecimalPlaces = weight.Precision;

                    switch (TareTestStatistics.Status)
                    {
                        case TareStatus.ConditionalSampleTare:
                            

                            // After a reset in Quantos mode the first reading is only the zeroing
                            // result. The sequence stops here and waits for the user to start
                            // again.
                            if(checkBoxQuantos.Checked && LastButtonPressed == TestButton.ResetButton)
                            {
                                EnableNextButtonAndSetFocus();
                                checkBoxQuantos.Enabled = true;
                                ttControlTestGuide.Text = testGuide[0].ToString();
                                break;
                            }

                            minTare = Settings.GetTareValue(TareGroup);

                            // The pre-tare must be at least the configured minimum tare for this
                            // tare group. Otherwise the user is told the value in the configured
                            // unit and the step is not advanced.
                            if (weight.Value < minTare)
                            {
                                XtraMessageBox.Show(this,
                                    string.Format(LanguageHelper.GetCaption("msgTareTooLittle"),
                                    Statistics.Format(minTare, DecimalPlaces), Settings.Unit.Text), LanguageHelper.LarsII);

                                EnableNextButtonAndSetFocus();
                                return false;
                            }

                            // The pre-tare is stored rounded to the displayed decimals by
                            // formatting and re-parsing. For example 12.34567 with 4 decimals is
                            // stored as 12.3457, so later arithmetic uses what the user saw.
                            TareTestStatistics.PreTare = double.Parse(Statistics.Format(weight.Value, DecimalPlaces), Utilities.NumberFormat);
                            
                            Activity.Execute(DevicePackageFunction.GetTaringWeight);
                           
                            break;
                        case TareStatus.SampleTare:

                            // Count is at least 1 here because PerformTareTestTask called New()
                            // before requesting the tare. The last row is the measurement being
                            // filled.
                            dataGridViewTare.CurrentCell = dataGridViewTare.Rows[TareTestStatistics.Count - 1].Cells["ColumnTare"];
                            ((DataGridViewElements.DataGridViewNumericUpDownCell)dataGridViewTare.CurrentCell).DecimalPlaces = DecimalPlaces;

                            TareTestStatistics.SetTare(TareTestStatistics.Count - 1, weight.Value);

                            if (checkBoxQuantos.Checked)
                            {
                                // In Quantos mode the loader is given time to place the load, then
                                // the next step runs as if Next had been pressed. A reset during
                                // the wait stops the sequence.
                                if (WaitMilliseconds(delayForQuantosLoadUnload))
                                {
                                    LastButtonPressed = TestButton.StartNextAcceptButton;
                                    PerformTareTestTask();
                                }
                                else
                                {
                                    EnableNextButtonAndSetFocus();
                                    checkBoxQuantos.Enabled = true;
                                }
                            }
                            else
                            {
                                EnableNextButtonAndSetFocus();
                                EnableDisableTestButtons(true);
                            }
                           
                            break;
                        case TareStatus.SampleLoad:

                            if (ValidateMinWeight(weight.Value))
                            {
                                // Point4d is derived from the balance's reported precision only
                                // when there are no measurements yet.
                                if (TareTestStatistics.Count == 0)
                                {
                                    TestData.Settings.Point4d = Settings.GetPoint4dBasedOnDecimals(DecimalPlaces); 
                                    TareTestStatistics.SetPoint4dOfBalance(TestData.Settings.Point4d);
                                }

                                dataGridViewTare.CurrentCell = dataGridViewTare.Rows[TareTestStatistics.Count - 1].Cells["ColumnLoad"];
                                ((DataGridViewElements.DataGridViewNumericUpDownCell)dataGridViewTare.CurrentCell).DecimalPlaces = DecimalPlaces;
                                TareTestStatistics.SetLoad(TareTestStatistics.Count - 1, weight.Value);

                                // The difference between load and tare of the newest measurement
                                // is recomputed right after its load is set.
                                TareTestStatistics.ListOfMeasurements[TareTestStatistics.ListOfMeasurements.Count - 1].UpdateDifference();
                                
                                // When the tolerance limit was reached the step is treated as
                                // SampleLoad again, so Complete is not reached even if the sample
                                // count was.
                                tareStatus = ( ToleranceLimitReached ) ? TareStatus.SampleLoad : TareTestStatistics.Status;
                                
                                if (tareStatus == TareStatus.Complete)
                                {
                                    // Reaching Complete locks the statistics and shows guide step
                                    // 5 with Accept. getWeight is cleared so the next press asks
                                    // to accept instead of reading a weight.
                                    TareTestStatistics.LockProcess();
                                    messageBoxResult = 5;
                                    ttControlTestGuide.Text = testGuide[messageBoxResult].ToString();
                                    buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonAccept");
                                    getWeight = false;
                                }
                                
                                // wait
                                if (checkBoxQuantos.Checked && (tareStatus != TareStatus.Complete))
                                {
                                    if (!WaitMilliseconds(delayForQuantosLoadUnload))
                                    {
                                        EnableNextButtonAndSetFocus();
                                        checkBoxQuantos.Enabled = true;
                                        break;
                                    }
                                }

                                EnableNextButtonAndSetFocus();
                                EnableDisableTestButtons(true);

                            }
                            else
                            {
                                var status = TareTestStatistics.Status;

                                dataGridViewTare.CurrentCell = dataGridViewTare.Rows[TareTestStatistics.Count - 1].Cells["ColumnTare"];

                                ttControlTestGuide.Text = testGuide[2].ToString();
                            }

                            // This also runs after a load that ValidateMinWeight did not accept.
                            // In Quantos mode it keeps the cycle going unless a reset was pressed.
                            if(checkBoxQuantos.Checked)
                            {
                                if (LastButtonPressed == TestButton.ResetButton)
                                {
                                    EnableNextButtonAndSetFocus();
                                    checkBoxQuantos.Enabled = true;
                                    break;
                                }

                                LastButtonPressed = TestButton.StartNextAcceptButton;
                                PerformTareTestTask();
                            }

                            break;
                        case TareStatus.Questions:

                            // A T4d-too-small status sends the user back to the start of the guide
                            // with the controls re-enabled.
                            if (TestData.TestStatus == TestStatus.T4dSetTooSmall) 
                            {
                                EnableNextButtonAndSetFocus();
                                checkBoxQuantos.Enabled = true;

                                ttControlTestGuide.Text = testGuide[0].ToString();

                                break;
                            }

                            break;

                    }
                    break;
                case ActivityEventState.Active:
                    break;
                case ActivityEventState.Completed:
                    break;
            }

            return true;
        }

		/// <summary>
		/// Start minweigh test online
		/// </summary>
		public override void InitTareTest()
		{
            // The guide captions are loaded once and reused. Index 0 is the start step, 1 is after
            // zeroing, 2 is tare, 5 is accept and 6 is accepted.
            if (testGuide == null) 
            {
                testGuide = LanguageHelper.GetItemsInCaption("ttTestGuideOnline");
            }

            ttControlTestGuide.Text = testGuide[0].ToString();
           	labelControlTestStatus.Appearance.ForeColor = Color.Blue;

            labelControlTestStatus.Text = LanguageHelper.GetCaption("IDS_MINW_TARA_TESTSTS_R");
			
            pictureEditTestStatus.Image = null;
			buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonStart");
			buttonUndo.Enabled = false;
			buttonAbort.Enabled = false;

			LastButtonPressed = TestButton.None;

            // Clearing the statistics sets ListOfMeasurements back to the null state, so the next
            // Start press takes the new-data branch of PerformTareTestTask.
            TareTestStatistics.Clear();

            var status = TareTestStatistics.Status;

            ToleranceLimitReached = false;

            // A freshly initialised test always zeroes the balance on its first cycle.
            wasReset = true;
            buttonReset.Enabled = true;

            if (testResult != null)
            {
                Settings = testResult.MinWeighSettings;
            }

            // The cycle counts as complete until the first step runs, so nothing half-done is
            // reported before the test starts.
            TestDataCollection.IsTareTestCycleComplete = true;
		}

		/// <summary>
		/// Undo the last measurement
		/// </summary>
		protected override void OnButtonUndo()
		{
            ToleranceLimitReached = false;

            TareTestStatistics.Undo();
			var status = TareTestStatistics.Status;

			switch (status)
			{
				case TareStatus.None:
				case TareStatus.ConditionalSampleTare:
					{
						buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonStart");
						EnableDisableTestButtons(false);
					}
					break;
				default:
					{
						buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonNext");

						if (status == TareStatus.SampleTare)
						{
							// Undo stays possible only while the sample count has not dropped
							// below LastUndoableTest and measurements are left.
							if ((TareTestStatistics.Count < LastUndoableTest) ||
								(TareTestStatistics.Count == 0))
							{
								EnableDisableTestButtons(false);
							}
						}
					}
					break;
			}

			// After undo the decimals are read back from the stored test data, because device
			// precision may have changed them.
			DecimalPlaces = GetDecimalPlacesFromTestData();
			LastButtonPressed = TestButton.UndoButton;
			// Running the task with UndoButton re-selects the grid cell and guide text for the
			// restored step. No weight is requested because that needs StartNextAcceptButton.
			PerformTareTestTask();
		}

		/// <summary>
		/// Perform the action according to the current status of the test
		/// </summary>
		protected override void PerformTareTestTask()
		{
            // Marks the cycle as in progress. Only acceptance of a result sets it back to
            // complete.
            TestDataCollection.IsTareTestCycleComplete = false;

            // A null measurement list means no data set exists yet. A new one is created, bound to
            // the grid and the balance is zeroed.
            if (TareTestStatistics.ListOfMeasurements == null)
            {
                if (checkBoxQuantos.Checked)
                {
                    checkBoxQuantos.Enabled = false;
                    buttonAbort.Enabled = true;
                }

                TestDataCollection.IsCollectionDirty = true;

                labelControlTestTareWeight.DataBindings.Clear();
                labelControlTestMinWeight.DataBindings.Clear();

                TestData = TestDataCollection.CreateNewSetOfData(TareGroup, Settings);
                TestData.DecimalPlaces = Settings.GetDecimalPlaces(TareGroup);

                DecimalPlaces = TestData.DecimalPlaces;
                TestStatus = TestData.TestStatus;
                ToleranceLimitReached = false;

                // TestCycles and ExpansionFactor are stored zero-based. For example TestCycles 10
                // gives MaxSampleCount 11 and ExpansionFactor 2 gives a factor of 3.
                TareTestStatistics.MaxSampleCount = Settings.TestCycles + 1;
                TareTestStatistics.ExpansionFactor = Settings.ExpansionFactor + 1;
                TareTestStatistics.ListOfMeasurements = TestData.MeasurementData;
                TareTestStatistics.ReferenceWeight = Settings.GetMinWeighValue(TareGroup);

                dataGridViewTare.DataSource = TareTestStatistics.ListOfMeasurements;
                DecimalPlaces = TestData.DecimalPlaces;
                WaitingToStartNew = false;

                wasReset = false;

                Activity.Execute(DevicePackageFunction.ResetBalance);
                buttonStartNextAccept.Enabled = false;
                buttonReset.Enabled = false;

                ttControlTestGuide.Text = LanguageHelper.GetCaption("ID_MSG_ZEROINGBALANCE");
                TareTestStatistics.SetPoint4dOfBalance(TestData.Settings.GetPoint4dBasedOnRangeType(TestData.TareGroup));
            }
            else
            {
                // alreadySet makes the settings snapshot into TestData happen only once. Later
                // settings edits do not change the data of the running test.
                if ((TareTestStatistics.Count <= 0) && (!alreadySet))
                {
                    alreadySet = true;

                    TestData.Settings = Settings.Clone();

                    TareTestStatistics.TestType = TestData.Settings.TestType;
                    TareTestStatistics.SetPoint4dOfBalance(TestData.Settings.GetPoint4dBasedOnRangeType(TestData.TareGroup));
                }
                
                // A pending reset always runs before any measurement step, and its Resetted
                // notification re-enables the buttons.
                if (wasReset)
                {
                    buttonStartNextAccept.Enabled = false;
                    buttonReset.Enabled = false;
                    wasReset = false;

                    getWeight = true;
                    Activity.Execute(DevicePackageFunction.ResetBalance);
                    

                    ttControlTestGuide.Text = LanguageHelper.GetCaption("ID_MSG_ZEROINGBALANCE");
                }
                else
                {
                    TareStatus status;

                    // Once the tolerance limit is reached, further loads are taken, unless the
                    // last reading was rejected.
                    if (ToleranceLimitReached && !weightNotAccepted)
                    {
                        status = TareStatus.SampleLoad;
                    }
                    else
                    {
                        status = TareTestStatistics.Status;
                    }

                    // The guide index starts as the numeric TareStatus value. Each case below may
                    // replace it with a specific step.
                    int messageBoxResult = (int)status;
                    string plsWait;

                    switch (status)
                    {
                        case TareStatus.ConditionalSampleTare:
                            {
                                buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonNext");
                                TareTestStatistics.PreTareCanBeZero = true;
                            }
                            break;
                        case TareStatus.SampleTare:
                            // A new measurement row is added only on a real forward step with an
                            // accepted reading. Undo instead goes back to the load cell of the
                            // existing row.
                            if (LastButtonPressed != TestButton.UndoButton)
                            {
                                if (!weightNotAccepted)
                                {
                                    TareTestStatistics.New();
                                }
                               
                            }
                            else
                            {
                                messageBoxResult = (int)TareStatus.SampleLoad;
                                dataGridViewTare.CurrentCell = dataGridViewTare.Rows[TareTestStatistics.Count - 1].Cells["ColumnLoad"];
                                break;
                            }

                            dataGridViewTare.CurrentCell = dataGridViewTare.Rows[TareTestStatistics.Count - 1].Cells["ColumnTare"];
                            break;
                        case TareStatus.SampleLoad:
                            
                            if (LastButtonPressed == TestButton.UndoButton)
                            {
                                getWeight = true;
                                messageBoxResult = (int)TareStatus.SampleTare;
                            }

                            // causes to get weight
                            if (LastButtonPressed == TestButton.StartNextAcceptButton)
                            {
                                getWeight = true;
                            }

                            dataGridViewTare.CurrentCell = dataGridViewTare.Rows[TareTestStatistics.Count - 1].Cells["ColumnLoad"];

                            break;
                        case TareStatus.Complete:
                            TareTestStatistics.LockProcess();
                            messageBoxResult = 5;
                            break;
                        case TareStatus.Questions:

                            checkBoxQuantos.Enabled = true;

                            // The first time Questions is reached the user is asked to accept.
                            // After acceptance the next press starts a new test instead.
                            if (!WaitingToStartNew)
                            {
                                plsWait = LanguageHelper.GetCaption("msgAskContinue");

                                // For test type 2 a deviation below 4 d is reported with its own
                                // question text.
                                if (Settings.TestType == (int)TestType.MinWeigh && TareTestStatistics.DeviationLessThan4D)
                                {
                                    plsWait = LanguageHelper.GetCaption("ID_MSG_RESULTBELOWSTDEVMW");
                                }

                                if (XtraMessageBox.Show(this,
                                    plsWait,
                                    LanguageHelper.LarsII,
                                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    TareTestStatistics.AcceptResult();

                                    testResult.TareStatistics = TareTestStatistics;

                                    textEditObservations.Enabled = false;
                                    textEditActionsTaken.Enabled = false;
                                    textEditRemarks.Enabled = false;

                                    // The result fields are copied into TestData only after the
                                    // user confirms acceptance.
                                    TestData.TestStatus = TestStatus;
                                    TestData.Observation = textEditObservations.Text;
                                    TestData.ActionTaken = textEditActionsTaken.Text;
                                    TestData.Remarks = textEditRemarks.Text;
                                    TestData.Settings.Notes = Settings.Notes;
                                    TestData.DecimalPlaces = DecimalPlaces;

                                    // The overall pass or fail shown comes from the whole
                                    // collection for this tare group, not only from this run.
                                    var testPassed = TestDataCollection.GetStatusOfTest(TareGroup);

                                    pictureEditStatusOfTest.EditValue = (testPassed) ? Resources.Passed_16x16 : Resources.Failed_16x16;

                                    buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonNewTest");
                                    EnableDisableTestButtons(false);
                                    buttonReset.Enabled = false;
                                    WaitingToStartNew = true;

                                    messageBoxResult = 6;

                                    TestDataCollection.IsTareTestCycleComplete = true;
                                }
                                else
                                {
                                    messageBoxResult = 5;
                                }
                            }
                            else
                            {
                                

                                // A new test works on a fresh copy of the stored settings, so
                                // edits do not touch the accepted data.
                                Settings = testResult.MinWeighSettings.Clone();

                                textEditObservations.Enabled = true;
                                textEditActionsTaken.Enabled = true;
                                textEditRemarks.Enabled = true;

                                textEditObservations.Text = "NA";
                                textEditActionsTaken.Text = "NA";
                                textEditRemarks.Text = "NA";

                                CreateControlBinding(labelControlTestTareWeight, "Text", Settings, TareMinWeighPropertyNames[(int)TareGroup]);
                                CreateControlBinding(labelControlTestMinWeight, "Text", Settings, TareMinWeighPropertyNames[(int)TareGroup + 3]);

                                WaitingToStartNew = false;
                                alreadySet = false;

                                labelControlTestStatus.Appearance.ForeColor = Color.Blue;
                                labelControlTestStatus.Text = LanguageHelper.GetCaption("IDS_MINW_TARA_TESTSTS_R");
                                pictureEditTestStatus.Image = null;

                                TareTestStatistics.StartNewProcess();

                                // The grid is switched to the placeholder rows until a new data
                                // set is created.
                                dataGridViewTare.DataSource = TareTest.DummyData;

                                buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonStartNextAccept");
                                buttonReset.Enabled = true;
                                
                                getWeight = true;
                                messageBoxResult = 0;

                                ttControlTestGuide.Text = testGuide[messageBoxResult].ToString();
                                weightNotAccepted = false;

                                // Returns early so the shared guide and weight request below do
                                // not run for the restart step.
                                return;
                            }
                            break;
                    }

                    weightNotAccepted = false;
                    
                    ttControlTestGuide.Text = testGuide[messageBoxResult].ToString();

                    if (messageBoxResult == 5)
                    {
                        buttonStartNextAccept.Text = LanguageHelper.GetCaption("buttonAccept");
                    }

                    // A weight is requested only on a Start/Next/Accept press with getWeight set.
                    // The pre-tare reading uses the GetWeight overload with false, and the other
                    // readings show a waiting text that the next notification replaces.
                    if (getWeight && LastButtonPressed == TestButton.StartNextAcceptButton)
                    {
                        buttonStartNextAccept.Enabled = false;
                        buttonReset.Enabled = false;
                        EnableDisableTestButtons(false);
                        buttonAbort.Enabled = checkBoxQuantos.Checked;

                        if (TareTestStatistics.Status == TareStatus.ConditionalSampleTare)
                        {
                            Activity.Execute(DevicePackageFunction.GetWeight, false);
                        }
                        else
                        {
                            tempMessageGuide = ttControlTestGuide.Text;
                            ttControlTestGuide.Text = LanguageHelper.GetCaption("ID_MSG_WAITINGSTABLEVALUE");

                            Activity.Execute(DevicePackageFunction.GetWeight);
                        }
                    }

                    if (LastButtonPressed == TestButton.UndoButton)
                    {
                        // Undo is disabled once fewer than two measurements remain while going
                        // back to a load.
                        if (TareTestStatistics.ListOfMeasurements.Count < 2 && status == TareStatus.SampleLoad)
                        {
                            buttonUndo.Enabled = false;
                        }

                        dataGridViewTare.CurrentCell = (status == TareStatus.SampleLoad) ?
                            dataGridViewTare.Rows[TareTestStatistics.Count - 1].Cells["ColumnTare"] :
                            dataGridViewTare.Rows[TareTestStatistics.Count - 1].Cells["ColumnLoad"]; ;
                    }

                }
                   
            }
            
		}

		/// <summary>
		/// Enable/disable test button
		/// </summary>
		/// <param name="enable">If true the buttons are freed to be used
		/// else they are not fre to press</param>
		private void EnableDisableTestButtons(bool enable)
		{
            if (enable)
            {
                // Undo and Abort are enabled only after the first row has a load. Disabling always
                // turns both off.
                if (TareTestStatistics.ListOfMeasurements != null && TareTestStatistics.ListOfMeasurements.Count > 0)
                {
                    if (TareTestStatistics.ListOfMeasurements[0].Load.HasValue)
                    {
                        buttonUndo.Enabled = true;
                        buttonAbort.Enabled = true;
                    }
                }
            }
            else
            {
                buttonUndo.Enabled = false;
                buttonAbort.Enabled = false;
            }
		}
        
#region ILarsModule Members

        /// <summary>
        /// Called to close the module
        /// </summary>
        /// <param name="method">The method to be used to close the module</param>
        public virtual void Close(ModuleCloseMethod method)
        {
        }

        /// <summary>
        /// Process the escape key (allow implementation to offer 'cancel' functionality 
        /// on current data processing, ex. search not yet executed)
        /// </summary>
        public void ProcessEscapeKey()
        {
            this.Close(ModuleCloseMethod.Cancel);
        }


        /// <summary>
        /// Apply copy command to active control (if supported)
        /// </summary>
        public virtual void ApplyCopyToActiveControl()
        {
            TextBox textbox = this.ActiveControl as TextBox;

            if (textbox != null)
            {
                textbox.Copy();
            }
        }

        /// <summary>
        /// Apply paste to active control (if supported)
        /// </summary>
        public virtual void ApplyPasteToActiveControl()
        {
            TextBox textbox = this.ActiveControl as TextBox;

            if (textbox != null)
            {
                textbox.Paste();
            }
        }

        /// <summary>
        /// Apply cut to active control (if supported)
        /// </summary>
        public virtual void ApplyCutToActiveControl()
        {
            TextBox textbox = this.ActiveControl as TextBox;

            if (textbox != null)
            {
                textbox.Cut();
            }
        }

        /// <summary>
        /// Start the module
        /// </summary>
        public virtual void Start()
        {
            LanguageHelper.HelpReference = "lars71gz.htm";

            if (TestData != null)
            {
                // A test already in progress keeps its settings snapshot. Otherwise the stored
                // settings are used.
                if (TareTestStatistics.ListOfMeasurements != null && TareTestStatistics.ListOfMeasurements.Count > 0)
                {
                    Settings = TestData.Settings; 
                }
                else
                {
                    Settings = testResult.MinWeighSettings;
                }
            }
            else
            {
                Settings = testResult.MinWeighSettings;
            }

            TestDataCollection = testResult.TestDataCollection;

            double tareValue = 0.0;
            double miWeighValue = 0.0;
            int miWeighDecimalPlaces = 0;

            switch (TareGroup)
            {
                case TareGroup.TareGroup1:

                    {
                        tareValue = Settings.TareValue1;
                        miWeighValue = Settings.MinWeighValue1;
                        miWeighDecimalPlaces = Settings.GetMinWeightDecimalPlaces(TareGroup.TareGroup1);

                        // If the settings of this group were unlocked since the last run, a
                        // reading is forced and the flag is consumed.
                        if (testResult.GetSettingsWereUnlocked(TareGroup.TareGroup1))
                        {
                            getWeight = true;
                            testResult.SetSettingsWereUnlocked(TareGroup.TareGroup1, false);
                        }
                    }
                    break;
                case TareGroup.TareGroup2:

                    {
                        tareValue = Settings.TareValue2;
                        miWeighValue = Settings.MinWeighValue2;
                        miWeighDecimalPlaces = Settings.GetMinWeightDecimalPlaces(TareGroup.TareGroup2);

                        if (testResult.GetSettingsWereUnlocked(TareGroup.TareGroup2))
                        {
                            getWeight = true;
                            testResult.SetSettingsWereUnlocked(TareGroup.TareGroup2, false);
                        }
                    }
                    break;
                case TareGroup.TareGroup3:

                    {
                        tareValue = Settings.TareValue3;
                        miWeighValue = Settings.MinWeighValue3;
                        miWeighDecimalPlaces = Settings.GetMinWeightDecimalPlaces(TareGroup.TareGroup3); 

                        if (testResult.GetSettingsWereUnlocked(TareGroup.TareGroup3))
                        {
                            getWeight = true;
                            testResult.SetSettingsWereUnlocked(TareGroup.TareGroup3, false);
                        }
                    }
                    break;
            }

            // Both limits use the minimum-weight decimals. For example 2 decimals and 10 g give
            // ">= 10.00 g".
            labelControlTestTareWeight.Text = string.Format(">= {0:F" + miWeighDecimalPlaces + "} {1}", tareValue, Settings.Unit);
            labelControlTestMinWeight.Text = string.Format("{0:F" + miWeighDecimalPlaces + "} {1}", miWeighValue, Settings.Unit);

            labelControlExpansionFactor.Text = (Settings.ExpansionFactor + 1).ToString() + "-s";
            labelControlMaxPermissibleRelErr.Text = Statistics.Format(Settings.RelativeError, Settings.RelativeErrorDP) + " %";

            // The handler must be subscribed before the service starts so that no early
            // notification is missed. End removes it.
            LarsApplication.Instance.ServiceNotify += new ServiceNotification(OnServiceNotification);
            Activity = LarsApplication.Instance.StartService(this, LarsServiceId.Tare);
            Activity.Execute(Settings, TareGroup, testResult);
        }

        /// <summary>
        /// End the module
        /// </summary>
        public void End()
        {
            if (Activity != null)
            {
                LarsApplication.Instance.EndCurrentService();
                LarsApplication.Instance.ServiceNotify -= new ServiceNotification(OnServiceNotification);
                Activity = null;
            }
        }

        private bool WaitMilliseconds(double ms)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Reset();
            stopWatch.Start();

            while (stopWatch.ElapsedMilliseconds < ms)
            {
                // DoEvents lets button clicks and device notifications run while this loop is
                // still on the stack. Handlers reached from here can re-enter
                // OnServiceNotification or PerformTareTestTask before the caller continues.
                Application.DoEvents();
                // The 1 ms sleep keeps the loop from spinning one core at full load between
                // message pumps.
                System.Threading.Thread.Sleep(1);

                // The reset check runs after DoEvents, so a reset click handled during this pass
                // is seen on the same iteration.
                if (LastButtonPressed == TestButton.ResetButton)
                {
                    return false;
                }
            }

            stopWatch.Stop();
            stopWatch = null;

            return true;
        }

       
        /// <summary>
        /// Raised when the module is closed
        /// </summary>
        public event ModuleClosedNotification ModuleClosed;
#endregion
	}
}
