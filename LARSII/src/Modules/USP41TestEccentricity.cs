/*
 * Runs the USP41 eccentricity test and writes its pass/fail result to the certificate. Online,
 * StartFunction initializes the service, each Next sends a tare, and ShowResult redraws the
 * readings from the shared result until the service reports Done. Offline, Next parses the typed
 * readings, computes each corner's deviation and keeps the largest. Both paths end in Finish,
 * which judges the largest deviation against the tolerance. EndFunction detaches from the service.
 */
namespace LARSII.Modules
{
    using System;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Tests;
    using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
    using PRIRONOR.Lars.Usp41Certificate;

    /// <summary>
    /// Eccentricity page of the USP41 test. Online (core USP41EccentricityTest) the balance weighs
    /// the test weight in the center and at each corner of the pan; offline the technician types
    /// the readings. The largest deviation must stay within the tolerance; the result goes to the
    /// USP41 certificate as found or as left.
    /// </summary>
    public class USP41TestEccentricity : ActivityModuleBase, IUSP41Function
    {
        /// <summary>
        /// Index 0 is the centre and 1 to 4 are corners. OnNext relies on this order to match the
        /// positions array it builds.
        /// </summary>
        private static readonly string[] Positions = { "Center", "1st corner", "2nd corner", "3rd corner", "4th corner" };

        private readonly bool onlineMode;
        private readonly USP41MinWeighSettings settings;
        private readonly USP41EccentricityTestResult testResult;
        private readonly UspCertificate uspCertificate;
        /// <summary>
        /// Created only offline. Online it stays null.
        /// </summary>
        private TextEdit[] textEditReadings;

        /// <param name="args">online flag, settings, eccentricity result, certificate, and online the online test result.</param>
        public USP41TestEccentricity(params object[] args)
        {
            this.onlineMode = (bool)args[0];
            this.settings = (USP41MinWeighSettings)args[1];
            this.testResult = (USP41EccentricityTestResult)args[2];
            this.uspCertificate = (UspCertificate)args[3];
            this.ResultData = this.testResult;
            this.buttonOK.Visible = false;
            this.buttonCancel.Visible = false;
            this.buttonReset.Visible = false;
            // Undo sends GoBack to the running activity, so it is shown only online.
            this.buttonUndo.Visible = this.onlineMode;
            if (!this.onlineMode)
            {
                this.textEditReadings = new TextEdit[Positions.Length];
                for (int i = 0; i < Positions.Length; i++)
                {
                    this.textEditReadings[i] = this.AddParameter(Positions[i], "textEditReading" + i);
                    // Hides corners the pan shape lacks. For example, a long pan has 2 corners, so
                    // fields 0 to 2 stay visible.
                    this.textEditReadings[i].Visible = i <= this.Corners;
                }
                // Offline no service starts the page (StartFunction skips Initialize), so Next is wired here.
                this.buttonNext.Click += new EventHandler(this.OnNextButtonClick);
            }
        }

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.USP41EccentricityTest; }
        }

        protected override object[] StartArguments
        {
            get { return new object[] { this.settings }; }
        }

        protected override bool StartsOnLoad
        {
            get { return false; }
        }

        /// <summary>Number of corners the pan shape has.</summary>
        private int Corners
        {
            get
            {
                // Any shape other than triangular or long counts as four corners.
                switch (this.settings.EccentricityPlatterShape)
                {
                    case PlatterShape.Triangular:
                        return 3;
                    case PlatterShape.Long:
                        return 2;
                    default:
                        return 4;
                }
            }
        }

        public void StartFunction()
        {
            // Set in both modes, and set before the online service is initialized.
            this.settings.EccentricityTestStatus = USP41AccuracyTestStatus.Started;
            if (this.onlineMode)
            {
                this.Initialize();
            }
        }

        public void EndFunction()
        {
            // The null check makes a second EndFunction call do nothing.
            if (this.onlineMode && this.Activity != null)
            {
                LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
                LarsApplication.Instance.EndCurrentService();
                this.Activity = null;
            }
        }

        protected override bool OnNext()
        {
            if (this.onlineMode)
            {
                // Online, Next only tares. Readings arrive through service notifications and
                // ShowResult.
                return this.Activity.Execute(DevicePackageFunction.TareCommand);
            }
            // Offline: the typed readings make one sample.
            Weight[] readings = new Weight[this.Corners + 1];
            try
            {
                for (int i = 0; i < readings.Length; i++)
                {
                    // The settings unit text is appended so each reading parses as a weight in
                    // that unit. If any field fails, the whole sample is discarded and nothing is
                    // stored.
                    readings[i] = Weight.Parse(this.textEditReadings[i].Text + " " + this.settings.Unit.Text);
                }
            }
            catch (FormatException)
            {
                XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_ENTRYISINVALID"), LanguageHelper.LarsII);
                return false;
            }
            USP41EccentricityTestPosition[] positions = { USP41EccentricityTestPosition.CenterWeight, USP41EccentricityTestPosition.FirstWeight,
                USP41EccentricityTestPosition.SecondWeight, USP41EccentricityTestPosition.ThirdWeight, USP41EccentricityTestPosition.FourthWeight };
            double tolerance;
            // If the specification text does not parse, the tolerance already in the test
            // parameters is kept.
            if (double.TryParse(this.settings.EccentricitySpecification, System.Globalization.NumberStyles.Float, Utilities.NumberFormat, out tolerance))
            {
                this.testResult.TestParameters.Tolerance = tolerance;
            }
            // The deviation is rounded to the readings' decimal places, as online to the centre weight's.
            this.testResult.Precision = readings[0].Precision;
            // Cleared before the loop so a repeated Next does not carry over an older maximum.
            this.testResult.MaxDeviationValue = 0;
            for (int i = 0; i < readings.Length; i++)
            {
                this.testResult.SetSampleWeight(positions[i], readings[i]);
                if (i > 0)
                {
                    // With a tare at the start, each corner reading is itself the deviation.
                    double deviation = this.settings.EccentricityUseTare ? readings[i].Value : (readings[i] - readings[0]).Value;
                    // Corner i is stored at i - 1, so the first corner goes to index 0.
                    this.testResult.Deviation[i - 1] = deviation;
                    // Compares magnitudes but keeps the sign. For example, -0.0004 replaces 0.0003
                    // and is stored as -0.0004.
                    if (Math.Abs(deviation) > Math.Abs(this.testResult.MaxDeviationValue))
                    {
                        this.testResult.MaxDeviationValue = deviation;
                    }
                }
            }
            this.testResult.State = USP41EccentricityTestState.Done;
            this.Finish();
            return false;
        }

        protected override void OnUndoButtonClick(object sender, EventArgs e)
        {
            this.Activity.Execute(DevicePackageFunction.GoBack);
        }

        protected override void ShowResult(UpdatedEventArgs e)
        {
            string[] lines = new string[Positions.Length + 1];
            for (int i = 0; i < Positions.Length; i++)
            {
                // Lists all five positions whatever the pan shape. The padding to 12 characters
                // aligns the weights after labels such as "1st corner".
                lines[i] = Positions[i].PadRight(12) + this.testResult.GetWeight(i);
            }
            lines[Positions.Length] = LanguageHelper.GetCaption("IDS_MAXDEVIATION") + ": " + this.testResult.GetEccentricLoadDeviation()
                + "  (" + LanguageHelper.GetCaption("IDS_UI_SPECIFICATION") + ": " + this.testResult.GetSpecificationAsString() + ")";
            this.SetLines(lines);
            this.labelPrompt.Text = LanguageHelper.GetCaption("IDS_LOADTESTWEIGHT") + " " + this.testResult.State;
            // The test is judged and saved only once the service reports Done.
            if (e.Result.State == ActivityEventState.Done)
            {
                this.Finish();
            }
        }

        /// <summary>Judges the finished test and puts it on the certificate.</summary>
        private void Finish()
        {
            // The limit is inclusive. For example, with a tolerance of 0.0005, a maximum of
            // -0.0005 passes.
            this.testResult.Passed = Math.Abs(this.testResult.MaxDeviationValue) <= this.testResult.TestParameters.Tolerance;
            this.ShowPassed(this.testResult.Passed);
            this.settings.EccentricityTestStatus = USP41AccuracyTestStatus.Completed;
            // A new certificate entry is built on every call, with only one of its two deviation
            // results set.
            EccentricityTestBase test = new EccentricityTestBase();
            ResultValuesType result = this.testResult.Passed ? ResultValuesType.Pass : ResultValuesType.Fail;
            // Every option other than AsFoundOnly writes the as-left result.
            if (this.uspCertificate.OptionsPerformed == OptionsPerformed.AsFoundOnly)
            {
                test.AsFoundDeviationResult = result;
            }
            else
            {
                test.AsLeftDeviationResult = result;
            }
            this.uspCertificate.SetEccentricityTest(test);
        }
    }
}
