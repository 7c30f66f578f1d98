/*
 * Holds one test of a tare group: its settings, status, the free-text observation, action and
 * remarks, and a list of tare/load measurement entries that other views can bind to. Tare and
 * MinWeight have no storage of their own: they read and write the per-group values in the settings
 * object, keyed by the tare group. The settings are cloned in the constructor, so those edits
 * reach the clone and not the caller's object.
 */
using System;
using System.ComponentModel;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Test data of a tare group: settings, status, remarks and the list of
    /// measurement data pairs { tare, load }.
    /// It is used mainly to share information between different controls or views
    /// </summary>
    [Serializable]
    public class TestData : PropertyChangedNotification
    {
        #region ATTRIBUTES

        private MinWeighSettings settings;

        private TestStatus testStatus;

        private TareGroup tareGroup;

        private int testNumber;

        private string observation;

        private string actionTaken;

        private string remarks;

        private BindingList<MeasurementData> measurementData;

        #endregion

        #region CONSTRUCTOR

        public TestData(TareGroup tareGroup, int testNumber, MinWeighSettings settings)
        {
            // Each test starts as Unknown until a status is assigned.
            this.testStatus = TestStatus.Unknown;

            this.tareGroup = tareGroup;
            this.testNumber = testNumber;

            // Cloned before the text fields and list are set up.
            this.settings = settings.Clone();

            InitializeTestData(settings);
        }
 
        #endregion

        #region PROPERTIES

        public MinWeighSettings Settings
        {
            get { return this.settings; }
            // Replacing the settings raises no change notice, although Tare and MinWeight then
            // read from the new object.
            set { this.settings = value; }
        }

        public TestStatus TestStatus
        {
            get { return this.testStatus; }
            set {  this.SetPropertyValue("TestStatus", ref this.testStatus, value); }
        }

        public TareGroup TareGroup { get { return this.tareGroup; } }

        public int TestNumber { get { return this.testNumber; } }

        public double Tare 
        { 
            get 
            {
                return this.settings.GetTareValue(this.tareGroup);
            }
            set 
            { 
                this.settings.SetTareValue(this.tareGroup, value);
                // No backing field to compare, so the notice is raised on every set.
                NotifyPropertyChanged("Tare");
            } 
        }

        public double MinWeight
        {
            get 
            { 
                return this.settings.GetMinWeighValue(this.tareGroup);
            }
            set
            { 
                this.settings.SetMinWeighValue(this.tareGroup, value);
                NotifyPropertyChanged("MinWeight");
            } 
        }

        public string Observation
        {
            get 
            { 
                return this.observation;
            }
            set 
            {
                this.SetPropertyValue("Observation", ref this.observation, value);
            } 
        }

        public string ActionTaken
        {
            get
            {
                return this.actionTaken;
            }
            set
            {
                this.SetPropertyValue("ActionTaken", ref this.actionTaken, value);
            }
        }

        public string Remarks
        {
            get
            {
                return this.remarks;
            }
            set
            {
                this.SetPropertyValue("Remarks", ref this.remarks, value);
            }
        }

        public BindingList<MeasurementData> MeasurementData { get { return this.measurementData; } }

        public int DecimalPlaces { get; set; }

        #endregion


        #region METHODS

        public void InitializeTestData(MinWeighSettings settings)
        {
            this.observation = "NA";
            this.actionTaken = "NA";
            this.remarks = "NA";
            // Each call replaces the list, so calling this again discards the measurements, while
            // holders of the old list keep it.
            this.measurementData = new BindingList<MeasurementData>();
        }

        #endregion
    }
}
