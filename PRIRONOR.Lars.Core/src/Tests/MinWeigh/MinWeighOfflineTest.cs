/*
 * Declares a test step with no behaviour beyond TestBase, and a result class that starts out
 * holding a MinWeighSettings created with false.
 */
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Carries no behaviour of its own beyond TestBase.
    /// </summary>
    public class MinWeighOfflineTest: TestBase
    {
        public MinWeighOfflineTest()
            : base()
        { }
    }
    
    public class MinWeighOfflineTestResult
    {
        public MinWeighSettings MinWeighSettings { get; set; }

         public MinWeighOfflineTestResult()
            : base()
        {
            // Creating the settings here means MinWeighSettings is not null right after
            // construction.
            this.MinWeighSettings = new MinWeighSettings(false);
        }
    }
}
