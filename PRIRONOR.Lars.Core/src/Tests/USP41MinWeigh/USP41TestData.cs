using System.ComponentModel;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Holds one min-weigh test run for a single tare group. Status changes raise PropertyChanged
    /// so the owning USP41TestDataCollection can track passed runs and certificate eligibility.
    /// </summary>
    public class USP41TestData : USP41PropertyChangedNotification
    {
        // holds the min. weight settings associated with this instance of test data.
        USP41MinWeighSettings settings;

        // holds the status of the test: pass/fail, etc.
        USP41TestStatus testStatus;

        // identifies the tare group associated with this set of test data.
        USP41TareGroup tareGroup;

        // holds the number of this test.
        int testNumber;

        // required properties for a certificate of test.
        string observation;
        string actionTaken;
        string remarks;

        // holds the actual data captured.
        BindingList<USP41MeasurementData> measurementData;

        // Constructor.
        public USP41TestData(USP41TareGroup tareGroup, int testNumber, USP41MinWeighSettings settings)
        {
            // initialize the private members.
            this.testStatus = USP41TestStatus.Unknown;
            this.tareGroup = tareGroup;
            this.testNumber = testNumber;
            // do a deep copy of the settings, so they won't be changed afterwards by some other component.
            this.settings = settings.Clone();

            // initialize the test data.
            InitializeTestData(settings);
        }

        // gets/sets the settings.
        public USP41MinWeighSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        // gets/sets the test status.
        public USP41TestStatus TestStatus
        {
            get { return testStatus; }
            // The collection handler matches the name "TestStatus" exactly, so renaming this
            // string stops pass and certificate tracking.
            set { SetPropertyValue<USP41TestStatus>("TestStatus", ref testStatus, value); }
        }

        // gets the tare group.
        public USP41TareGroup TareGroup
        {
            get { return tareGroup; }
        }

        // gets the test number.
        public int TestNumber
        {
            get { return testNumber; }
        }

        // gets/sets the tare value.
        public double Tare
        {
            // Values are looked up per tare group, so each run reads only its own group's entry in
            // the copied settings.
            get { return settings.GetTareValue(tareGroup); }
            set { settings.SetTareValue(tareGroup, value); NotifyPropertyChanged("Tare"); }
        }

        // gets/sets the min. weight value.
        public double MinWeight
        {
            get { return settings.GetMinWeighValue(tareGroup); }
            set { settings.SetMinWeighValue(tareGroup, value); NotifyPropertyChanged("MinWeight"); }
        }

        // gets the smallest net weight value.
        public double SmallestNetWeight
        {
            get { return Settings.GetSmallestNetWeight(tareGroup); }
            set { settings.SetSmallestNetWeight(tareGroup, value); NotifyPropertyChanged("SmallestNetWeight"); }
        }

        // gets/sets the observation about this test.
        public string Observation
        {
            get { return observation; }
            set { SetPropertyValue<string>("Observation", ref observation, value); }
        }

        // gets/sets the action taken about this test.
        public string ActionTaken
        {
            get { return actionTaken; }
            set { SetPropertyValue<string>("ActionTaken", ref actionTaken, value); }
        }

        // gets/sets the remarks about this test.
        public string Remarks
        {
            get { return remarks; }
            set { SetPropertyValue<string>("Remarks", ref remarks, value); }
        }

        // gets the measurement data.
        public BindingList<USP41MeasurementData> MeasurementData
        {
            get { return measurementData; }
        }

        // gets/sets the decimal places.
        public int DecimalPlaces { get; set; }

        // initializes the current set of data for a new test.
        public void InitializeTestData(USP41MinWeighSettings settings)
        {
            // default to reasonable values.
            observation = "NA";
            actionTaken = "NA";
            remarks = "NA";

            // initialize the list of measurement data.
            measurementData = new BindingList<USP41MeasurementData>();
        }
    }
}
