using System.Collections.ObjectModel;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>Container for test data created in sequence.</summary>
    public class TestDataCollection : PropertyChangedNotification
    {
        #region Constructor...

        public TestDataCollection()
        {
            //Create an array of TestData items with the size of number of Tare-Groups.
            passedTestData = new TestData[TareGroupCount];
            IsCollectionDirty = false;
            IsTareTestCycleComplete = true;
            testCounter = 0;
        }

        #endregion //Constructor...

        #region Fields...

        private const int TareGroupCount = 3;

        private Collection<TestData> listOfTestData;
        private TestData[] passedTestData;
        private bool canProduceCertificate = false;
        private int testCounter;

        #endregion //Fields...

        #region Properties...

        public Collection<TestData> ListOfTestData { get { return listOfTestData; } }
        public int Count { get { return (listOfTestData != null ? listOfTestData.Count : 0); } }
        public bool CanProduceCertificate { get { return canProduceCertificate; } }

        public bool IsCollectionDirty { get; set; }
        public bool IsTareTestCycleComplete { get; set; }

        #endregion //Properties...

        #region Methods...

        /// <summary>Create a new place holder for Test Data</summary>
        /// <returns>A new instance of <see cref="TestData"/> which is added to the collection.</returns>
        public TestData CreateNewSetOfData(TareGroup tareGroup, MinWeighSettings settings)
        {
            if (listOfTestData == null) listOfTestData = new Collection<TestData>();

            // Pre-increment numbers the first run 1, and numbers are not reused after Remove.
            TestData _data = new TestData(tareGroup, ++testCounter, settings);

            if (_data != null)
                listOfTestData.Add(_data);

            // This subscription is what lets pass tracking and the certificate flag follow each
            // run's TestStatus.
            _data.PropertyChanged += TestData_PropertyChanged;
                
            return _data;
        }

        /// <summary>Indicates whether the current <see cref="TareGroup"/> has passed the test.</summary>
        public bool GetStatusOfTest(TareGroup tareGroup)
        {
            // The enum value is used as the array index, so the tare group must cast to 0 to 2.
            return passedTestData[(int)tareGroup] != null ? true : false;
        }

        /// <summary>Discard all pass information so far.</summary>
        public void InvalidateAllTestData()
        {
            for (int i = 0; i < TareGroupCount; i++)
            {
                if (passedTestData[i] != null)
                {
                    // Mark the run Failed before dropping the reference so it no longer reads as
                    // passed.
                    passedTestData[i].TestStatus = TestStatus.Failed;
                    passedTestData[i]            = null;
                }
            }
        }

        /// <summary>
        /// Removing a run also drops any pass recorded for it in passedTestData.
        /// </summary>
        public void Remove(TestData testData)
        {
            if (testData != null)
            {
                ListOfTestData.Remove(testData);
                testData.PropertyChanged -= TestData_PropertyChanged;
                if (passedTestData[(int)testData.TareGroup] == testData)
                    passedTestData[(int)testData.TareGroup] = null;
            }
        }

        #endregion //Methods...

        #region Event Handler...

        private void TestData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            TestData _test = sender as TestData;
            int _tare = (int)_test.TareGroup;
            if (_test != null)
            {
                if (e.PropertyName == "TestStatus")
                {
                    // A newer pass replaces the older one in the same tare group, and the older
                    // one is marked Failed, so at most one pass stands per group.
                    if (_test.TestStatus == TestStatus.Passed)
                    {
                        //If already another Test had been passed, invalidate the state and swap the references.
                        if (passedTestData[_tare] != null && passedTestData[_tare] != _test)
                            passedTestData[_tare].TestStatus = TestStatus.Failed;
                        //Even if the test has passed for this TareGroup, it must be aggregated.
                        passedTestData[_tare] = _test;
                    }
                    else if (passedTestData[_tare] == _test)
                        passedTestData[_tare] = null;

                    // Only a finished run in the first tare group counts: Unknown and Aborted are
                    // skipped, any other status qualifies. The flag is never cleared, not even by
                    // InvalidateAllTestData, so the notification fires at most once.
                    if (_test.TareGroup == TareGroup.Tare1        // Test must be performed with 100kg.
                        && _test.TestStatus != TestStatus.Unknown  // Reset the Status
                        && _test.TestStatus != TestStatus.Aborted  // We remain in the mode...
                        && !canProduceCertificate)                   // Only notify on the first change.
                    {
                        canProduceCertificate = true;
                        NotifyPropertyChanged("CanProduceCertificate");
                    }
                }
            }
        }

        #endregion //Event Handler...
    }
}
