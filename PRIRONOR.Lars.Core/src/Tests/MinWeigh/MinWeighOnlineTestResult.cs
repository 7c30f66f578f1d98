using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Holds five sets of settings and test data, selected by CurrentIndex.
    /// </summary>
    public class MinWeighOnlineTestResult
    {
        #region Members

        MinWeighSettings[] minWeighSettingsArray;
        TestDataCollection[] testDataCollectionArray;
        #endregion Members

        #region Properties

        /// <summary>
        /// Running tare statistics for the online test.
        /// </summary>
        public TareStatistics TareStatistics { get; set; }

        /// <summary>
        /// à Flag to indicate the unlock status of Tare 1.
        /// </summary>
        public bool Tare1Active { get; set; }

        /// <summary>
        /// à Flag to indicate the unlock status of Tare 2.
        /// </summary>
        public bool Tare2Active { get; set; }

        /// <summary>
        /// à Flag to indicate the unlock status of Tare 3.
        /// </summary>
        public bool Tare3Active { get; set; }

        /// <summary>
        /// à Holds wheather the tare has already been unlocked during this test run (true) or not (false).
        /// </summary>
        private bool[] settingsWereUnlocked = new bool[3];

        /// <summary>
        /// Must stay in 0 to 4, otherwise MinWeighSettings throws.
        /// </summary>
        public int CurrentIndex { get; set; }


        public MinWeighSettings MinWeighSettings
        {
            get { return this.minWeighSettingsArray[this.CurrentIndex]; }
        }

        public TestDataCollection TestDataCollection
        {
            // Returns the collection selected by CurrentIndex.
            get { return this.testDataCollectionArray[this.CurrentIndex]; }
        }

        public MinWeighInfo MinWeighInfo { get; internal set; }

        #endregion Properties

        #region Methods

        public MinWeighOnlineTestResult()
        {
            this.minWeighSettingsArray = new MinWeighSettings[5];

            this.minWeighSettingsArray[0] = new MinWeighSettings(true);
            this.minWeighSettingsArray[0].Reset();

            this.minWeighSettingsArray[1] = new MinWeighSettings(true);
            this.minWeighSettingsArray[1].Reset();

            this.minWeighSettingsArray[2] = new MinWeighSettings(true);
            this.minWeighSettingsArray[2].Reset();

            this.minWeighSettingsArray[3] = new MinWeighSettings(true);
            this.minWeighSettingsArray[3].Reset();

            this.minWeighSettingsArray[4] = new MinWeighSettings(true);
            this.minWeighSettingsArray[4].Reset();


            this.testDataCollectionArray = new TestDataCollection[5];

            this.testDataCollectionArray[0] = new TestDataCollection();
            this.testDataCollectionArray[1] = new TestDataCollection();
            this.testDataCollectionArray[2] = new TestDataCollection();
            this.testDataCollectionArray[3] = new TestDataCollection();
            this.testDataCollectionArray[4] = new TestDataCollection();

            this.MinWeighInfo = new MinWeighInfo();
        }

        /// <summary>
        /// Throws IndexOutOfRangeException for a TareGroup value outside 0 to 2.
        /// </summary>
        public void SetSettingsWereUnlocked(TareGroup tareGroup, bool value)
        {
            this.settingsWereUnlocked[(int)tareGroup] = value;
        }

        public bool GetSettingsWereUnlocked(TareGroup tareGroup)
        {
            return this.settingsWereUnlocked[(int)tareGroup];
        }

        #endregion
    }
}
