using System.Collections.ObjectModel;
using System.ComponentModel;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Keeps every run plus at most one passed run per tare group. Certificate availability is
    /// derived only from status changes of runs created through CreateNewSetOfData.
    /// </summary>
    public class USP41TestDataCollection : USP41PropertyChangedNotification
    {
        // contains a reference to all of the test data collected.
        Collection<USP41TestData> listOfTestData;

        // contains a reference to the three passed tests, one for each group.
        USP41TestData[] passedTestData = new USP41TestData[3];

        // used to determine if a certificate can be produced.
        bool canProduceCertificate;

        // used to keep track of test count.
        int testCounter;

        // Constructor.
        public USP41TestDataCollection()
        {
            canProduceCertificate = false;

            IsCollectionDirty = false;

            // by default, we don't need to do a tare test cycle before any tests are done, especially not after a
            // cancelled run.
            IsTareTestCycleComplete = true;

            testCounter = 0;
        }

        // gets the list of test data.
        public Collection<USP41TestData> ListOfTestData
        {
            get { return listOfTestData; }
        }

        // gets the count of how many data is in the collection now.
        public int Count
        {
            get { return (listOfTestData == null) ? 0 : listOfTestData.Count; }
        }

        // gets if a certificate can be produced.
        public bool CanProduceCertificate
        {
            get { return canProduceCertificate; }
        }

        // gets/sets if the test data collection is dirty.
        public bool IsCollectionDirty { get; set; }

        // gets/sets if the tare test cycle is complete.
        public bool IsTareTestCycleComplete { get; set; }

        // creates a new set of data.
        public USP41TestData CreateNewSetOfData(USP41TareGroup tareGroup, USP41MinWeighSettings settings)
        {
            // create the list of test data, if necessary.
            if (listOfTestData == null) listOfTestData = new Collection<USP41TestData>();

            // create the new set of test data and add it to the list.
            USP41TestData testData = new USP41TestData(tareGroup, ++testCounter, settings);
            // Numbers come from testCounter, which InvalidateAllTestData and Remove do not reset.
            // Numbers therefore keep rising and are not reused within one collection.
            if (testData != null) listOfTestData.Add(testData);
            // This subscription is what makes passes and certificate eligibility tracked. Runs
            // added to ListOfTestData any other way are not watched.
            testData.PropertyChanged += TestData_PropertyChanged;

            // return the new test data.
            return testData;
        }

        // determines if the specified tare group has passed.
        public bool GetStatusOfTest(USP41TareGroup tareGroup)
        {
            // True only while a passed run is held for the group. A later pass replaces it, and
            // InvalidateAllTestData clears it.
            return (passedTestData[(int)tareGroup] == null) ? false : true;
        }

        // invalidates all test data currently collected.
        public void InvalidateAllTestData()
        {
            // mark all the passed test data as failed.
            for (int i = 0; i < 3; ++i)
            {
                if (passedTestData[i] != null)
                {
                    // Setting Failed re-enters TestData_PropertyChanged. canProduceCertificate is
                    // cleared below, once the list has been emptied.
                    passedTestData[i].TestStatus = USP41TestStatus.Failed;
                    passedTestData[i] = null;
                }
            }

            // remove the list of test data.
            if (listOfTestData != null) listOfTestData.Clear();

            if (canProduceCertificate)
            {
                canProduceCertificate = false;
                NotifyPropertyChanged("CanProduceCertificate");
            }
        }

        public void Remove(USP41TestData testData)
        {
            if (testData != null)
            {
                // Only the list entry is removed. If this run is the held pass for its group,
                // passedTestData keeps referring to it and the handler stays subscribed.
                ListOfTestData.Remove(testData);
            }
        }

        // determines if at least one test has been conducted for the specified tare group.
        public bool AtLeastOneTestCompleted(USP41TareGroup tareGroup)
        {
            bool ret = false;

            // sanity check.
            if (listOfTestData == null) return false;

            // walk the list and see if at least one test was done for the specified group.
            foreach (USP41TestData testData in listOfTestData)
            {
                if (testData.TareGroup == tareGroup)
                {
                    // Unknown and Aborted runs don't count; only a finished Passed or Failed
                    // result does.
                    if (testData.TestStatus == USP41TestStatus.Failed || testData.TestStatus == USP41TestStatus.Passed)
                    {
                        ret = true; break;
                    }
                }
            }

            return ret;
        }

        // event handler to detect when a test data has changed.
        private void TestData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // get a reference to the test data.
            USP41TestData testData = sender as USP41TestData;

            int index = (int)testData.TareGroup;

            // sanity check.
            if (testData != null && e.PropertyName == "TestStatus")
            {
                // if we have a test status change and the test passed then replace the passed test data
                // for the current tare group.
                if (testData.TestStatus == USP41TestStatus.Passed)
                {
                    // The previous pass is demoted first so that one run per group is Passed at a
                    // time. This nested status set re-enters this handler with Failed.
                    if (passedTestData[index] != null && passedTestData[index] != testData) passedTestData[index].TestStatus = USP41TestStatus.Failed;
                    passedTestData[index] = testData;
                }
                else if (passedTestData[index] == testData)
                    passedTestData[index] = null;

                // check if we can produce a certificate, we need at least one full
                // piece of test for the range 50<=g; we won't print the other tests to encourage the users
                // to carry out tests in ideal conditions.
                if (testData.TareGroup == USP41TareGroup.GroupI && testData.TestStatus != USP41TestStatus.Unknown
                    && testData.TestStatus != USP41TestStatus.Aborted && canProduceCertificate == false)
                {
                    canProduceCertificate = true;
                    NotifyPropertyChanged("CanProduceCertificate");
                }
            }
        }
    }
}
