/*
 * Defines three USP41 minimum-weigh types. The offline test adds nothing to TestBase. The offline
 * result holds one settings object built with false. The online result holds five settings objects
 * and five data collections plus tare statistics, three tare-active flags and one unlock flag per
 * tare group. CurrentIndex chooses which settings object MinWeighSettings returns.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using System.ServiceModel;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public class USP41MinWeighOfflineTest : TestBase
    {
        public USP41MinWeighOfflineTest()
        {
        }
    }

    public class USP41MinWeighOfflineTestResult
    {
        public USP41MinWeighSettings MinWeighSettings { get; set; }

        public USP41MinWeighOfflineTestResult()
        {
            // Built with false, whereas every online settings object is built with true.
            MinWeighSettings = new USP41MinWeighSettings(false);
        }
    }

    public class USP41MinWeighOnlineTestResult
    {
        USP41MinWeighSettings[] minWeighSettingsArray;
        /// <summary>
        /// One flag per tare group, indexed by the enum's integer value, so only values 0 to 2 are
        /// in range.
        /// </summary>
        bool[] settingsWereUnlocked = new bool[3];

        USP41TestDataCollection[] testDataCollectionArray;

        public USP41TareStatistics TareStatistics { get; set; }
        public bool Tare1Active { get; set; }
        public bool Tare2Active { get; set; }
        public bool Tare3Active { get; set; }
        /// <summary>
        /// Selects the entry of minWeighSettingsArray, so it must stay between 0 and 4.
        /// </summary>
        public int CurrentIndex { get; set; }
        public USP41MinWeighSettings MinWeighSettings
        {
            get { return minWeighSettingsArray[CurrentIndex]; }
        }
        public USP41TestDataCollection TestDataCollection
        {
            get 
            { 
                // Returns the first collection whatever CurrentIndex is.
                return testDataCollectionArray[0];
            }
        }
        /// <summary>
        /// Can be replaced only from inside this assembly.
        /// </summary>
        public USP41MinWeighInfo MinWeighInfo { get; internal set; }
        public USP41MinWeighOnlineTestResult()
        {
            // Every settings object is created with true and reset straight away, so none starts
            // in its constructed state.
            minWeighSettingsArray = new USP41MinWeighSettings[5];
            minWeighSettingsArray[0] = new USP41MinWeighSettings(true);
            minWeighSettingsArray[0].Reset();
            minWeighSettingsArray[1] = new USP41MinWeighSettings(true);
            minWeighSettingsArray[1].Reset();
            minWeighSettingsArray[2] = new USP41MinWeighSettings(true);
            minWeighSettingsArray[2].Reset();
            minWeighSettingsArray[3] = new USP41MinWeighSettings(true);
            minWeighSettingsArray[3].Reset();
            minWeighSettingsArray[4] = new USP41MinWeighSettings(true);
            minWeighSettingsArray[4].Reset();

            testDataCollectionArray = new USP41TestDataCollection[5];
            testDataCollectionArray[0] = new USP41TestDataCollection();
            testDataCollectionArray[1] = new USP41TestDataCollection();
            testDataCollectionArray[2] = new USP41TestDataCollection();
            testDataCollectionArray[3] = new USP41TestDataCollection();
            testDataCollectionArray[4] = new USP41TestDataCollection();

            MinWeighInfo = new USP41MinWeighInfo();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tareGroup"></param>
        /// <param name="value"></param>
        public void SetSettingsWereUnlocked(USP41TareGroup tareGroup, bool value)
        {
            // A tare group value above 2 throws IndexOutOfRangeException here and in the getter.
            settingsWereUnlocked[(int)tareGroup] = value; 
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tareGroup"></param>
        /// <returns></returns>
        public bool GetSettingsWereUnlocked(USP41TareGroup tareGroup)
        {
            return settingsWereUnlocked[(int)tareGroup];
        }
    }
}
